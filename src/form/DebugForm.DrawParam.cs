/*
 * Draws one page of a debug settings menu onto a 240×240 area, picking the page by the integer
 * state_ (0 to 24) and marking the row whose index equals select_ with a "○" cursor. Each page
 * builds a table of label/value string pairs from static tuning fields in the game and data
 * classes and from DebugForm's own CH_ID_ and ch_ index fields. It then draws that table with a
 * loop that is the same on every page: labels at x=20, values at x=120, rows 14 pixels apart
 * starting at y=10. Several pages also call a preview helper after the table to show a customer,
 * clerk, chip model or speech balloon. Page 7 also rewrites the idle_p field before drawing, and
 * page 24 prints a configuration string split across several lines.
 */
using System;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.common.util;
using bririlin.common.io;
using game;


namespace form {
	public partial class DebugForm : MyFormBase {
		//---------------------------------------------------------------------------
		/*
		 *  描画処理
		 *  [引　数]Graphics: グラフィックスオブジェクト
		 *  [戻り値]なし
		 */
		//---------------------------------------------------------------------------
		public void Draw_param(bririlin.unity.ui.Graphics g) {
			//背景
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			// The whole 240×240 area is filled black on every call, so text from the previously
			// shown page does not remain under the new one; everything drawn after this is white
			// on black.
			g.FillRect(0, 0, 240, 240);

			//描画テスト
			if (state_ == 0) {
				// Page 0 holds general toggles and sound choices. Row 0 of every page is a header
				// that shows the current state_. Toggle rows index on_off with a flag value, so
				// each flag must stay inside on_off's bounds. openSe_fadeInStart is printed in
				// 10-minute units: 75 gives 75/6=12 and (75%6)*10=50, so "12:50".
				// openSe_bgmReStart uses /60 and %60 with no zero padding, so 125 shows as "2:5".
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"BGM再生", "" + main.AppData.SOUND_FILENAME[0][ch_bgmIndex]},
					new string[]{"SE再生", "" + main.AppData.SOUND_FILENAME[1][ch_seIndex]},
					new string[]{"openSe_ﾌｪｰﾄﾞｲﾝｽﾀｰﾄ", "　　　　　　" + GameForm.openSe_fadeInStart / 6 + ":" + (GameForm.openSe_fadeInStart % 6) * 10},
					new string[]{"openSe_bgm復帰", "　　　　　　" + GameForm.openSe_bgmReStart / 60 + ":" + (GameForm.openSe_bgmReStart % 60)},
					new string[]{"FPS", "　　　　" + on_off[GameForm.SHOW_FPS]},
					new string[]{"MEMORY", "　　　　" + on_off[GameForm.SHOW_MEMORY]},
					new string[]{"処理時間", "　　　　" + on_off[GameForm.SHOW_PDTIME]},
					new string[]{"テーブル占有率", "　　　　" + on_off[GameForm.SHOW_CHUUSER]},
					new string[]{"経路探索log_out", "　　　　"},
					new string[]{"ﾃｰﾌﾞﾙ利用時間の表示", "　　　　" + on_off[game.Map.FLG_DISP_TABLEUSETIME]},
					new string[]{"ﾃｰﾌﾞﾙ利用時間ﾘｾｯﾄ(決定)", "　　　　min=" + game.Map.TEMP_USETIME_MIN[(int)apdat_.GetNowStoreIndex()] + ", max=" + game.Map.TEMP_USETIME_MAX[(int)apdat_.GetNowStoreIndex()]},
					new string[]{"ゲストscript_ch", "　　　　" + apdat_.guest_[guest_index].name_},
					new string[]{"ゲストscript_ch2(決定)", "　　　　" + guest_script_index},
					new string[]{"bugCH_経営計画:新規出店３finishへ（決定）", "　　　　 "}
				};

				// Row i is drawn at y = 10 + i*14, so row 0 sits at y=10 and row 3 at y=52; with
				// 15 rows the last one lands at y=206, still inside the 240-pixel area.
				for (int i = 0; i < elements.Length; i++) {
					// The colour is set again before each row, even though nothing in the loop
					// changes it.
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					// The cursor is drawn only for the one row whose index equals select_; if
					// select_ is outside 0..Length-1 for this page, no cursor appears.
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

			} else if (state_ == 1) {
				// Page 1 shows cheat switches. Each value is on_off indexed by a CH_ID_ field, so
				// those fields act as small on/off indices into on_off.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"店員全て発見", "　　　　" + on_off[CH_ID_ALLFIND_CLERK]},
					new string[]{"家具全て発見", "　　　　" + on_off[CH_ID_ALLFIND_FSET]},
					new string[]{"食材探索場所全て発見", "　　　　" + on_off[CH_ID_ALLFIND_FS]},
					new string[]{"食材探索のお宝全て表示", "　　　　" + on_off[CH_ID_ALLFIND_FS_TRESURE]},
					new string[]{"ﾒﾆｭｰ全て発見", "　　　　" + on_off[CH_ID_ALLFIND_MENU]},
					new string[]{"食材全て所持", "　　　　" + on_off[CH_ID_ALLFIND_FOOD]},
					new string[]{"ｼﾞｮﾌﾞｽｷﾙ開放&転職可能", "　　　　" + on_off[CH_ID_ALLFIND_JOB]},
					new string[]{"ﾚｼﾋﾟ辞典全て発見", "　　　　" + on_off[CH_ID_RECIPE]},
					new string[]{"全ﾒﾆｭｰ在庫0", "　　　　" + on_off[CH_ID_ALLMENUSET_STOCK0]},
					new string[]{"ｹﾞｽﾄ全て発見", "　　　　" + on_off[CH_ID_ALLFIND_GUEST]},
					new string[]{"経営計画全てFREE", "　　　　" + on_off[CH_ID_MPLAN]},
					new string[]{"ゲスト評価ALL100", "　　　　" + on_off[CH_ID_GUESTALL100]},
					new string[]{"店員全員LVMAX", "　　　　" + on_off[CH_ID_CLERK_STRENGTH]},
					new string[]{"ずっと行列", "　　　　" + on_off[CH_ID_ADVERTISE]}
				};

				// Same row layout and cursor rule as page 0.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

			} else if (state_ == 2) {
				// Page 2: the task priority fields are stored in tenths and printed as whole/10
				// "." whole%10, so 15 shows as "×1.5" and 7 as "×0.7". The three layout rows show
				// CH_ID_LAYOUT[k] plus one over the size of the Vector at position k of ary1, for
				// example "3/8".
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"お客出現のテーブル占有率", "　　　　" + game.HumanManager.USERCH_LIMIT_PARSENT + "%"},
					new string[]{"店員ﾀｽｸ優先度_注文", "　　　　　×" + game.HumanManager.PRIORITY_LEVEL_OLDER / 10 + "." + game.HumanManager.PRIORITY_LEVEL_OLDER % 10},
					new string[]{"店員ﾀｽｸ優先度_配膳", "　　　　　×" + game.HumanManager.PRIORITY_LEVEL_CARRY / 10 + "." + game.HumanManager.PRIORITY_LEVEL_CARRY % 10},
					new string[]{"店員ﾀｽｸ優先度_レジ", "　　　　　×" + game.HumanManager.PRIORITY_LEVEL_REGI / 10 + "." + game.HumanManager.PRIORITY_LEVEL_REGI % 10},
					new string[]{"ﾚｲｱｳﾄ_floor", "　　　　" + (CH_ID_LAYOUT[0] + 1) + "/" + ((Vector)ary1.ElementAt(0)).Size()},
					new string[]{"ﾚｲｱｳﾄ_wall", "　　　　" + (CH_ID_LAYOUT[1] + 1) + "/" + ((Vector)ary1.ElementAt(1)).Size()},
					new string[]{"ﾚｲｱｳﾄ_regi", "　　　　" + (CH_ID_LAYOUT[2] + 1) + "/" + ((Vector)ary1.ElementAt(2)).Size()}
				};
				// Same row layout; the cursor y here goes through a double (10d) before the float
				// cast, which gives the same position as the other pages.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10d + i * 14));
					}
				}
			} else if (state_ == 3) {
				// Page 3 works on the store chosen by CH_ID_SELECTMAP, shown 1-based as "N号店".
				// That same value indexes evaAppear, APPEAR_RATE and APPEAR_NUM in p_data. Row 7
				// is an empty label that only adds vertical space.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"<<次の店舗へ>>", "　　　　" + (CH_ID_SELECTMAP + 1) + "号店"},
					new string[]{"出現間隔評価", "　　　　" + p_data.evaAppear[CH_ID_SELECTMAP] + "点"},
					new string[]{"出現間隔min", "　　　　" + data.PlayerData.APPEAR_RATE_MIN},
					new string[]{"出現間隔max", "　　　　" + data.PlayerData.APPEAR_RATE_MAX},
					new string[]{"出現人数min", "　　　　" + data.PlayerData.APPEAR_NUM_MIN},
					new string[]{"出現人数max", "　　　　" + data.PlayerData.APPEAR_NUM_MAX},
					new string[]{"", "　　　　"},
					new string[]{"現在_出現間隔", "　　　　" + p_data.APPEAR_RATE[CH_ID_SELECTMAP]},
					new string[]{"現在_出現人数", "　　　　" + p_data.APPEAR_NUM[CH_ID_SELECTMAP]}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 4) {
				// These three small lookup tables turn integer settings into labels. The game
				// fields used to index way and dire must be 0..2, and HUMAN_HOW_SIT must be 0 or 1
				// for how.
				string[] way = new string[]{"奥", "手前", "ﾗﾝﾀﾞﾑ"};
				string[] dire = new string[]{"左上", "右下", "ﾗﾝﾀﾞﾑ"};
				string[] how = new string[]{"手前から", "奥から"};
				// Page 4. Both the clerk-increase row and the clerk-decrease row display the same
				// number: the size of the Vector returned by apdat_.hm.GetClerks_s(0).
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"ラインとノードの表示", "　　　　" + on_off[game.Map.FLG_DEBUG_LINE_AND_POINT]},
					new string[]{"描画_テーブル", "　　　　" + on_off[game.SetMath.FLG_DRAW_TABLE]},
					new string[]{"お客のテーブルの入る方向", "　　　　" + dire[game.Human.HUMAN_USE_TABLEDIRECT]},
					new string[]{"お客の座るイスの指定", "　　　　" + way[game.Human.HUMAN_SIT_CHAIRID]},
					new string[]{"店員のｱｸｼｮﾝ位置指定", "　　　　" + dire[game.Human.CLERK_ACT_CHAIRID]},
					new string[]{"お客の出現RATE(決定+)", "　　　　" + game.HumanManager.APPEAR_RATE},
					new string[]{"通行人の出現RATE(決定+)", "　　　　" + game.HumanManager.APPEAR_RATE_PASSERBY},
					new string[]{"店員増加(決定)", "　　　　" + ((Vector)apdat_.hm.GetClerks_s(0)).Size()},
					new string[]{"店員減少(決定)", "　　　　" + ((Vector)apdat_.hm.GetClerks_s(0)).Size()},
					new string[]{"グループ人数MAX", "　　　　" + game.HumanManager.APPEAR_HUMAN_MAX},
					new string[]{"グループ人数の固定", "　　　　" + on_off[game.HumanManager.FLG_FIXGROUP_HUMANNUM]},
					new string[]{"イスに座る順番", "　　　　" + how[game.Human.HUMAN_HOW_SIT]},
					new string[]{"外の暗さ1", "　　　　" + GameForm.W_ALPHA1},
					new string[]{"外の暗さ2(お客0)", "　　　　" + GameForm.W_ALPHA2},
					new string[]{"外の暗さ3(朝方)", "　　　　" + GameForm.W_ALPHA3}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 5) {
				// Page 5 lists timing and spacing values as plain numbers, along with the hit-rect
				// display toggle.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"注文時間", "　　　　" + game.Human.CLERK_OLDER_WAIT},
					new string[]{"食事時間", "　　　　" + game.Human.HUMAN_EATING_TIME},
					new string[]{"料理時間", "　　　　" + game.Human.COOK_TIME_BASE},
					new string[]{"イス移動_x", "　　　　" + game.SetMath.CHAIR_MOVE_DIS[0]},
					new string[]{"イス移動_y", "　　　　" + game.SetMath.CHAIR_MOVE_DIS[1]},
					new string[]{"イス移動_time", "　　　　" + game.SetMath.CHAIR_MOVE_TIME},
					new string[]{"イス移動_引きwait", "　　　　" + game.SetMath.CHAIR_MOVE_WAIT},
					new string[]{"店内_列のSPACE", "　　　　" + game.Human.CHASE_SPACE},
					new string[]{"行列の最大人数", "　　　　" + game.Map.PROCESSION_MAX},
					new string[]{"ヒットRECTの表示", "　　　　" + on_off[game.Camera.FLG_DISPHITRECT]},
					new string[]{"カメラ当たり幅", "　　　　" + game.Camera.CAMERA_R_W},
					new string[]{"料理、ｺｯﾌﾟを置く間隔", "　　　　" + game.Human.DISH_INTERVAL},
					new string[]{"行列の間隔距離", "　　　　" + game.Map.PROCESSION_DIS}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 6) {
				// Page 6 shows schedule times in 10-minute units as value/6 ":" (value%6)*10. For
				// example, 140 becomes 23:20, and 3 becomes 0:30. The off-frame and speed values
				// are printed raw.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"深夜研究_出現受付st", "　　　　　　" + data.PlayerData.KIT_STUDY_START / 6 + ":" + (data.PlayerData.KIT_STUDY_START % 6) * 10},
					new string[]{"深夜研究_出現受付end", "　　　　　　" + data.PlayerData.KIT_STUDY_START2 / 6 + ":" + (data.PlayerData.KIT_STUDY_START2 % 6) * 10},
					new string[]{"深夜研究_店員退出時刻", "　　　　　　" + data.PlayerData.KIT_STUDY_END1 / 6 + ":" + (data.PlayerData.KIT_STUDY_END1 % 6) * 10},
					new string[]{"深夜研究_画面退出後のfout", "　　　　　　" + data.PlayerData.KIT_STUDY_D_OFFFRAME},
					new string[]{"深夜研究_画面speed", "　　　　　　" + data.PlayerData.KIT_STUDY_D_SPEED},
					new string[]{"収支報告_st", "　　　　　　" + GameForm.KIT_REPORT_START / 6 + ":" + (GameForm.KIT_REPORT_START % 6) * 10},
					new string[]{"収支報告_end", "　　　　　　" + GameForm.KIT_REPORT_END / 6 + ":" + (GameForm.KIT_REPORT_END % 6) * 10},
					new string[]{"収支報告_st_画面T", "　　　　　　" + GameForm.KIT_REPORT_START_T},
					new string[]{"収支報告_end_画面T", "　　　　　　" + GameForm.KIT_REPORT_END_T}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 7) {
				//パーセント算出用のためにﾊﾟﾗﾒｰﾀを調整
				idle_p[0] = game.Human.IDLE_PARAM[IDLE_MODE][0]; //最初の数値はそのまま
				// IDLE_PARAM rows hold running totals, and this turns one row into separate
				// weights by subtracting the total so far. For example, {10,30,45,60,100} becomes
				// {10,20,15,15,40}. The idle_p field is overwritten on every draw of this page and
				// must be at least as long as the row.
				int total = idle_p[0];
				for (int i = 1; i < game.Human.IDLE_PARAM[IDLE_MODE].Length; i++) {
					idle_p[i] = game.Human.IDLE_PARAM[IDLE_MODE][i] - total;
					total += idle_p[i];
				}
				//全抽選数（何もしない考慮済み）
				int max = 0;
				// max adds every idle_p entry, and it is used as the divisor for the percentages.
				// With the example above, max is 100, and the 15 weight shows as "15 (15%)"
				// because the integer arithmetic gives 15*100/100.
				for (int i = 0; i < idle_p.Length; i++) {
					max += idle_p[i];
				}

				// mode_name is indexed by IDLE_MODE, which also selects the IDLE_COMMON_WAIT and
				// IDLE_PARAM rows, so IDLE_MODE must be 0..2.
				string[] mode_name = new string[]{"注文まだ", "注文中", "料理まだ"};
				// The five action rows read idle_p[0] to idle_p[4], so idle_p needs at least five
				// entries. Each percentage is truncated by integer division.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"　　<< " + mode_name[IDLE_MODE] + " >>",  "　　　　"},
					new string[]{"共通のWAIT_min", "　　　　" + game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0]},
					new string[]{"共通のWAIT_max", "　　　　" + game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1]},
					new string[]{"左を向く", "　　　　" + idle_p[0]                                + " (" + (idle_p[0]                   * 100 / max) + "%)"},
					new string[]{"右を向く", "　　　　" + idle_p[1]                                + " (" + (idle_p[1]                   * 100 / max) + "%)"},
					new string[]{"ﾒﾆｭｰを開く", "　　　　" + idle_p[2]                               + " (" + (idle_p[2]                   * 100 / max) + "%)"},
					new string[]{"手を上げる", "　　　　" + idle_p[3]                                + " (" + (idle_p[3]                   * 100 / max) + "%)"},
					new string[]{"何もしない", "　　　　" + idle_p[4]                                + " (" + (idle_p[4]                   * 100 / max) + "%)"}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

			} else if (state_ == 8) {
				// hyouji holds two values in hundredths, printed in the last row as whole/100 "."
				// whole%100 with no zero padding: 250 shows as "2.50" and 205 as "2.5".
				int[] hyouji = ChHumanVSPos(CH_ID_SPEED);
				// Each speed parameter row shows the raw 0–100 value, then in parentheses the
				// result of GameUtil.RateConvert from the 0..100 range to SPEED_MIN..SPEED_MAX.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"ｽﾋﾟｰﾄﾞmin", "　　　　" + game.Human.SPEED_MIN},
					new string[]{"ｽﾋﾟｰﾄﾞmax", "　　　　" + game.Human.SPEED_MAX},
					new string[]{"お客速度ﾊﾟﾗﾒｰﾀ(0~100)", "　　　　" + game.Human.HUMAN_SP_VALUE + " (" + game.GameUtil.RateConvert(game.Human.HUMAN_SP_VALUE, (float)0, (float)100, game.Human.SPEED_MIN, game.Human.SPEED_MAX, true) + ")"},
					new string[]{"Hall速度ﾊﾟﾗﾒｰﾀ(0~100)", "　　　　" + game.Human.HALL_SP_VALUE + " (" + game.GameUtil.RateConvert(game.Human.HALL_SP_VALUE, (float)0, (float)100, game.Human.SPEED_MIN, game.Human.SPEED_MAX, true) + ")"},
					new string[]{"Kitchen速度ﾊﾟﾗﾒｰﾀ(0~100)", "　　　　" + game.Human.KIT_SP_VALUE + " (" + game.GameUtil.RateConvert(game.Human.KIT_SP_VALUE, (float)0, (float)100, game.Human.SPEED_MIN, game.Human.SPEED_MAX, true) + ")"},
					new string[]{"お客の移動ｽﾋﾟｰﾄﾞ_ﾃｰﾌﾞﾙ内", "　　　　" + game.Human.HUMAN_V_INTABLE},
					new string[]{"店員の移動ｽﾋﾟｰﾄ_ｱｲﾄﾞﾙﾀｲﾑ", "　　　　" + game.Human.CLERK_V_IDLE},
					new string[]{"店員:ｱｲﾄﾞﾙﾀｲﾑ中の分散値", "　　　　" + game.Human.CLERK_IDLE_DISPERSE},
					new string[]{"ｽﾋﾟｰﾄﾞ移動値のチェック(" + CH_ID_SPEED + ")", ""},
					new string[]{"", hyouji[0] / 100 + "." + (hyouji[0] % 100) + ", " + hyouji[1] / 100 + "." + (hyouji[1] % 100)}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 9) {
				// Page 9 has only the header and one energy value.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"元気加算ｽﾋﾟｰﾄﾞ", "　　　　" + game.Human.ENERGY_ADD}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 10) {
				// Page 10 lists effect timings and offsets from PlayerData as raw numbers.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"EXP_wait", "　　　　" + data.PlayerData.EFF_EXP_WAIT},
					new string[]{"EXP_上昇時間", "　　　　" + data.PlayerData.EFF_EXP_TIME1},
					new string[]{"EXP_停止時間", "　　　　" + data.PlayerData.EFF_EXP_TIME2},
					new string[]{"EXP_初期ｵﾌｾｯﾄY", "　　　　" + data.PlayerData.EFF_EXP_INITY},
					new string[]{"EXP_距離", "　　　　" + data.PlayerData.EFF_EXP_DIS},
					new string[]{"お店評価_wait", "　　　　" + data.PlayerData.EFF_STOREEVA_WAIT},
					new string[]{"お店評価_停止時間1", "　　　　" + data.PlayerData.EFF_STOREEVA_TIME1},
					new string[]{"お店評価_ﾒｰﾀｰ駆動時間", "　　　　" + data.PlayerData.EFF_STOREEVA_TIME2},
					new string[]{"お店評価_停止時間2", "　　　　" + data.PlayerData.EFF_STOREEVA_TIME3},
					new string[]{"お店評価_初期ｵﾌｾｯﾄY", "　　　　" + data.PlayerData.EFF_STOREEVA_INITY}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 11) {
				// Page 11 is like page 10, except that the meter distance EFF_GETEVE_DIS is
				// divided by 1000 before it is shown.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"元気値EF_wait", "　　　　" + data.PlayerData.EFF_GETENE_WAIT},
					new string[]{"元気値EF_停止時間1", "　　　　" + data.PlayerData.EFF_GETENE_TIME1},
					new string[]{"元気値EF_ﾒｰﾀｰ駆動時間", "　　　　" + data.PlayerData.EFF_GETENE_TIME2},
					new string[]{"元気値EF_停止時間2", "　　　　" + data.PlayerData.EFF_GETENE_TIME3},
					new string[]{"元気値EF_初期ｵﾌｾｯﾄY", "　　　　" + data.PlayerData.EFF_GETENE_INITY},
					new string[]{"元気値EF_ﾒｰﾀｰ駆動距離", "　　　　" + data.PlayerData.EFF_GETEVE_DIS/1000},
					new string[]{"LVUP_wait", "　　　　" + data.PlayerData.EFF_LVUP_WAIT},
					new string[]{"LVUP_上昇時間", "　　　　" + data.PlayerData.EFF_LVUP_TIME1},
					new string[]{"LVUP_停止時間", "　　　　" + data.PlayerData.EFF_LVUP_TIME2},
					new string[]{"LVUP_初期ｵﾌｾｯﾄY", "　　　　" + data.PlayerData.EFF_LVUP_INITY},
					new string[]{"LVUP_距離", "　　　　" + data.PlayerData.EFF_LVUP_DIS}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 12) {
				// Page 12 has a label with an empty value column.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"食材探索:攻略ゴール値", "　　　　"}
				};
				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

			} else if (state_ == 13) {
				// Page 13 shows the four bow wait values as plain numbers.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"注文後：おじぎ前のwait", "　　　　" + game.Human.WAIT_OLDER_PRI2},
					new string[]{"注文後：おじぎ後のwait", "　　　　" + game.Human.WAIT_OLDER_AFTER2},
					new string[]{"料理運び：おじぎ前のwait", "　　　　" + game.Human.WAIT_CAFINI_PRI},
					new string[]{"料理運び：おじぎ後のwait", "　　　　" + game.Human.WAIT_CAFINI_AFTER}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 14) {
				// index_name is indexed by CH_ID_BACK (0..2) and obj_name by CH_ID_OBJECT (0..1).
				string[] index_name = new string[]{"ﾏｯﾌﾟﾁｯﾌﾟ", "黒", "白"};
				string[] obj_name = new string[]{"なし", "イス"};
				// GetSebHuman maps the chosen motion id to an animation index. That index selects
				// the SEB_NAME label and the body and head offset rows, so it must be valid for
				// all three arrays.
				int way = GetSebHuman(CH_ID_MOTION);
				// temp_directName is read just after GetSebHuman, so the direction text shown is
				// whatever that field holds once the call has returned.
				string facty = temp_directName; //前向き
				// Each offset row holds x at [0] and y at [1]; the four body/head rows below print
				// them.
				int[] body_off = game.Human.body_off[way];
				int[] head_off = game.Human.head_off[way];

				// The customer row shows both the id and apdat_.guest_[CH_ID_CUSTOMER].name_, so
				// CH_ID_CUSTOMER must index guest_.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"お客id", "　　　　" + CH_ID_CUSTOMER + " :" + apdat_.guest_[CH_ID_CUSTOMER].name_},
					new string[]{"アニメーション", "　　　　" + game.Human.SEB_NAME[way] + facty},
					new string[]{"歩行アニメスピード", "　　　　" + game.Human.SEB_H_WALK_ASPEED},
					new string[]{"背景", "　　　　" + index_name[CH_ID_BACK]},
					new string[]{"body_x", "　　　　" + body_off[0]},
					new string[]{"body_y", "　　　　" + body_off[1]},
					new string[]{"head_x", "　　　　" + head_off[0]},
					new string[]{"head_y", "　　　　" + head_off[1]},
					new string[]{"アニメフラグ", "　　　　" + on_off[CH_ID_ANIME]},
					new string[]{"obj", "　　　　" + obj_name[CH_ID_OBJECT]}
				};

				// Same row layout and cursor rule; after the table, Draw_chHumanObj draws the
				// customer preview using the same four CH_ID_ values.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

				//人を表示する面
				Draw_chHumanObj(g, CH_ID_CUSTOMER, CH_ID_MOTION, CH_ID_BACK, CH_ID_OBJECT);
			} else if (state_ == 15) {
				// SEB_H_REGI_ANIME is shown as segments worked out from its three entries: [0],
				// then [1]-[0], then [2]-[1]-[0]. For {5,12,20}, the rows show 5, 7 and 3.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"レジ_手出すまで", "　　　　" + game.Human.SEB_H_REGI_ANIME[0]},
					new string[]{"レジ_手出し中", "　　　　" + (game.Human.SEB_H_REGI_ANIME[1] - game.Human.SEB_H_REGI_ANIME[0])},
					new string[]{"レジ_手出した後", "　　　　" + (game.Human.SEB_H_REGI_ANIME[2] - game.Human.SEB_H_REGI_ANIME[1] - game.Human.SEB_H_REGI_ANIME[0])}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 16) {
				// object_name is indexed by CH_ID_OBJECT_C, which must be 0..2.
				string[] index_name = new string[]{"ﾏｯﾌﾟﾁｯﾌﾟ", "黒", "白"};
				string[] object_name = new string[]{"なし", "料理", "料理(空)"}; //CH_ID_OBJECT_C:1:料理、2:料理（空）
				// GetSebClerk maps the clerk motion id to the animation index used for SEB_NAME
				// and the body/head offsets.
				int way = GetSebClerk(CH_ID_MOTION_C);
				string facty = temp_directName; //前向き
				int[] body_off = game.Human.body_off[way];
				int[] head_off = game.Human.head_off[way];
				// ex stays at {0,0} for every animation index other than 0 and 9.
				int[] ex = new int[]{0, 0}; //料理のｵﾌｾｯﾄ

				//座標算出
				if (way == 0) { //ﾌﾛｱ担当（ｷｯﾁﾝとの接合部）
					// For animation index 0, the tray offset row is CLERK_TRAY indexed directly by
					// the motion id.
					ex = game.Human.CLERK_TRAY[CH_ID_MOTION_C];
				} else if (way == 9) { //ﾌﾛｱ業務（※例外　レジ打ち時）
					// For animation index 9, CLERK_TRAY_REGI is indexed by the motion id minus 6.
					// For example, motion id 7 reads row 1.
					ex = game.Human.CLERK_TRAY_REGI[CH_ID_MOTION_C - 6];
				}


				// ys is indexed by CH_ID_CLERK_JOBINFO, so that value must be 0 or 1.
				string[] ys = new string[]{"ｷｯﾁﾝ", "ﾌﾛｱ"}; //配属
				// This table reads clerkData_ by CH_ID_CLERK and job_ by CH_ID_CLERK_JOB, so both
				// ids must be in range.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"店員id", "　　　　" + CH_ID_CLERK + " :" + apdat_.clerkData_[CH_ID_CLERK].name_},
					new string[]{"ｼﾞｮﾌﾞ", "　　　　" + apdat_.job_[CH_ID_CLERK_JOB].name_},
					new string[]{"配属", "　　　　" + ys[CH_ID_CLERK_JOBINFO]},
					new string[]{"アニメーション", "　　　　" + game.Human.SEB_NAME[way] + facty},
					new string[]{"歩行アニメスピード", "　　　　" + game.Human.SEB_C_WALK_ASPEED},
					new string[]{"背景", "　　　　" + index_name[CH_ID_BACK]},
					new string[]{"body_x", "　　　　" + body_off[0]},
					new string[]{"body_y", "　　　　" + body_off[1]},
					new string[]{"head_x", "　　　　" + head_off[0]},
					new string[]{"head_y", "　　　　" + head_off[1]},
					new string[]{"アニメフラグ", "　　　　" + on_off[CH_ID_ANIME]},
					new string[]{"obj", "　　　　" + object_name[CH_ID_OBJECT_C]},
					new string[]{"obj_x", "　　　　" + ex[0]},
					new string[]{"obj_y", "　　　　" + ex[1]},
					new string[]{"obj_上下", "　　　　" + on_off[CH_ID_TRAYUPDOWN]}
				};

				// Same row layout and cursor rule; after the table, Draw_chClerkObj draws the
				// clerk preview from the same ids.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

				//人を表示する面
				Draw_chClerkObj(g, CH_ID_CLERK, CH_ID_CLERK_JOB, CH_ID_CLERK_JOBINFO, CH_ID_MOTION_C, CH_ID_BACK, CH_ID_OBJECT_C);
			} else if (state_ == 17) {
				// Page 17 uses the same segment arithmetic as page 15, applied to SEB_C_BOW_ANIME.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"おじぎ_頭下げるまで", "　　　　" + game.Human.SEB_C_BOW_ANIME[0]},
					new string[]{"おじぎ_頭下げ中", "　　　　" + (game.Human.SEB_C_BOW_ANIME[1] - game.Human.SEB_C_BOW_ANIME[0])},
					new string[]{"おじぎ_頭下げた後", "　　　　" + (game.Human.SEB_C_BOW_ANIME[2] - game.Human.SEB_C_BOW_ANIME[1] - game.Human.SEB_C_BOW_ANIME[0])}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 18) {
				//描画部分
				string[] index_name = new string[]{"ﾏｯﾌﾟﾁｯﾌﾟ", "黒", "白"};
				// object_name is indexed by CH_ID_OBJECT_CK, which must be 0..2.
				string[] object_name = new string[]{"なし", "フライパン", "------"};
				// GetSebClerkKitchen provides the animation index for this kitchen page, and
				// temp_directName is read after it returns.
				int way = GetSebClerkKitchen(CH_ID_MOTION_CK);
				string facty = temp_directName; //前向き
				int[] body_off = game.Human.body_off[way];
				int[] head_off = game.Human.head_off[way];
				int[] ex = new int[]{0, 0}; //料理のｵﾌｾｯﾄ

				//座標算出
				if (way == 0) { //ﾌﾛｱ担当（ｷｯﾁﾝとの接合部）
					// For animation index 0, CLERK_TRAY is indexed directly by CH_ID_MOTION_CK.
					ex = game.Human.CLERK_TRAY[CH_ID_MOTION_CK];
				} else if (way == 9) { //ﾌﾛｱ業務（※例外　レジ打ち時）
					// For animation index 9, the offset here is 4 rather than the 6 used on page
					// 16. For example, motion id 5 reads CLERK_TRAY_REGI row 1.
					ex = game.Human.CLERK_TRAY_REGI[CH_ID_MOTION_CK - 4];
				}

				// This page shows only the numeric clerk id, without a name lookup.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"店員id", "　　　　" + CH_ID_CLERK},
					new string[]{"アニメーション", "　　　　" + game.Human.SEB_NAME[way] + facty},
					new string[]{"歩行アニメスピード", "　　　　" + game.Human.SEB_C_WALK_ASPEED},
					new string[]{"背景", "　　　　" + index_name[CH_ID_BACK]},
					new string[]{"body_x", "　　　　" + body_off[0]},
					new string[]{"body_y", "　　　　" + body_off[1]},
					new string[]{"head_x", "　　　　" + head_off[0]},
					new string[]{"head_y", "　　　　" + head_off[1]},
					new string[]{"アニメフラグ", "　　　　" + on_off[CH_ID_ANIME]},
					new string[]{"obj", "　　　　" + object_name[CH_ID_OBJECT_CK]},
					new string[]{"obj_x", "　　　　" + ex[0]},
					new string[]{"obj_y", "　　　　" + ex[1]},
					new string[]{"obj_上下", "　　　　" + on_off[CH_ID_TRAYUPDOWN]}
				};

				// Same row layout and cursor rule; Draw_chClerkKitchenObj then draws the kitchen
				// preview.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

				//人を表示する面
				Draw_chClerkKitchenObj(g, CH_ID_CLERK, CH_ID_MOTION_CK, CH_ID_BACK, CH_ID_OBJECT_CK);
			} else if (state_ == 19) {
				// Page 19 shows the same bow segments as page 17.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"おじぎ_頭下げるまで", "　　　　" + game.Human.SEB_C_BOW_ANIME[0]},
					new string[]{"おじぎ_頭下げ中", "　　　　" + (game.Human.SEB_C_BOW_ANIME[1] - game.Human.SEB_C_BOW_ANIME[0])},
					new string[]{"おじぎ_頭下げた後", "　　　　" + (game.Human.SEB_C_BOW_ANIME[2] - game.Human.SEB_C_BOW_ANIME[1] - game.Human.SEB_C_BOW_ANIME[0])}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

			} else if (state_ == 20) {
				// mode_name is indexed by Test.HUMAN_DISP_MODE, which must be 0..2.
				string[] mode_name = new string[]{"ｼﾝｸﾞﾙ", "後ろ追尾", "隊列"};
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"決定キーで操作モードスタート", "　　　　"},
					new string[]{"表示モード", "　　　　" + mode_name[game.Test.HUMAN_DISP_MODE]}
				};

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}
			} else if (state_ == 21) {
				// The name and depth_revise_ both come from commonChipModels_ at
				// CH_ID_CHIPMODEL_DEPATH.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", ""},
					new string[]{"チップモデル名", "　　　　" + apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].name_},
					new string[]{"depth", "　　　　" + apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].depth_revise_}
				};

				// Same row layout and cursor rule; Draw_chChipModel then draws the chosen model.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

				//テーブルを表示する
				Draw_chChipModel(g, CH_ID_CHIPMODEL_DEPATH);

			} else if (state_ == 22) {
				// The x/y offset row comes from Map.mapChip_offset, and the name and depth come
				// from changeChipModels_. Both are indexed by CH_ID_MAPCHIP_CHA_OFF, so that id
				// must be valid for both arrays.
				int[] os = game.Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　壁チェック"},
					new string[]{"チップモデル名", "　" + apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].name_},
					new string[]{"x", "　　　　" + os[0]},
					new string[]{"y", "　　　　" + os[1]},
					new string[]{"depth", "　　　　" + apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_}
				};

				// Same row layout and cursor rule; Draw_chChipModelCha then draws the model.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

				//テーブルを表示する
				Draw_chChipModelCha(g, CH_ID_MAPCHIP_CHA_OFF);

			} else if (state_ == 23) {
				//音声ﾁｪｯｸ
				string[] texts = bririlin.unity.util.StringUtil.Split(main.AppData.talks_[ch_talks], "\t");

				//食材説明チェック
				string menuEx = ch_menuExplain + ":" + apdat_.menu_[ch_menuExplain].name_;
				// The menu and food check texts start as "index:name", and a mark is added to the
				// front below.
				string foodEx = ch_foodExplain + ":" + apdat_.food_[ch_foodExplain].name_;
				// The mark depends on whether en_explain_ has any characters. A non-empty text
				// gets "○:" and an empty one gets "×:", giving for example "×:3:name".
				if (java.lang.StringEx.Length(apdat_.menu_[ch_menuExplain].en_explain_) > 0) {
					menuEx = "○:" + menuEx;
				} else {
					menuEx = "×:" + menuEx;
				}
				// The same ○/× rule is applied to the food entry.
				if (java.lang.StringEx.Length(apdat_.food_[ch_foodExplain].en_explain_) > 0) {
					foodEx = "○:" + foodEx;
				} else {
					foodEx = "×:" + foodEx;
				}

				// Page 23. The news, talk and popup rows show their indices one higher than
				// stored. The year and month rows show save_.ints[1] and ints[2] plus one. The
				// talk and event rows both print texts[0], the first tab-separated field of the
				// chosen talk.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　　　"},
					new string[]{"負荷チェック", "　　　" + on_off[flg_loadCheck]},
					new string[]{"ＦＰＳ表示", "　　　" + on_off[data.PlayerData.DEBUG_DISPFPS]},
					new string[]{"新聞チェック", "　　" + (ch_news + 1) + ":" + apdat_.newsTitles_[ch_news]},
					new string[]{"会話文チェック", "　　" + (ch_talks + 1) + ":" + texts[0]},
					new string[]{"ｲﾍﾞﾝﾄﾒｯｾｰｼﾞﾁｪｯｸ", "　　" + (ch_eventMsgs + 1) + ":" + texts[0]},
					new string[]{"ﾎﾟｯﾌﾟｱｯﾌﾟﾁｪｯｸ", "　　" + (ch_popUp + 1) + ":" + main.AppData.PUP_STR[ch_popUp]},
					new string[]{"ゲーム要素open", "　　" + on_off[ch_elements]},
					new string[]{"ﾒﾆｭｰ説明ﾁｪｯｸ", "　　" + menuEx},
					new string[]{"食材説明ﾁｪｯｸ", "　　" + foodEx},
					new string[]{"年", "　　" + (apdat_.save_.ints[1] + 1)},
					new string[]{"月", "　　" + (apdat_.save_.ints[2] + 1)},
					new string[]{"ﾒﾆｭｰのﾊﾟﾗﾒｰﾀMAX", "　　" + on_off[ch_menuParamMax]},
					new string[]{"フキダシ", "" + (fukiIndex_ + 1) + "/" + main.AppData.FUKIDASHI_MAX}
				};
				// The balloon preview is drawn at (200,200) before the table, so any table text
				// that overlaps it is drawn on top.
				main.AppData.draw_fukidashi_debug(g, 200, 200, fukiIndex_);

				// Same row layout and cursor rule.
				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}


			} else if (state_ == 24) {
				// Page 24 has only its header row; the rest of the page is the configuration
				// string below.
				string[][] elements = new string[][]{
					new string[]{"<< 次のページへ" + state_ + " >> ", "　　"}
				};

				for (int i = 0; i < elements.Length; i++) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
					g.DrawString(elements[i][0], (float)20, (float)(10 + i * 14));
					g.DrawString(elements[i][1], (float)120, (float)(10 + i * 14));
					if (select_ == i) {
						g.DrawString("○", (float)5, (float)(10 + i * 14));
					}
				}

				//パブリックキー
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				// The configuration string is printed in chunks of at most 35 characters, one
				// chunk per line, starting at y = ELEMENT_MAX. Each following line is 15 pixels
				// lower, so the third chunk sits at ELEMENT_MAX + 30.
				string str = bririlin.common.cfg.Config.BASE64_PUBLIC_KEY;
				int num = 0;
				int start = 0;
				// str itself never shrinks, so this condition only decides whether the loop starts
				// at all: an empty string draws nothing.
				while (java.lang.StringEx.Length(str) > 0) {
					// The chunk length comes from ClampMax applied to 35 and the number of
					// characters left after start; start then advances by that length.
					int limit = main.AppData.ClampMax(35, java.lang.StringEx.Length(str) - start);
					string cut = str.Substring(start, limit);
					int x = 5;
					int y = ELEMENT_MAX + num * 15;
					g.DrawString(cut, (float)x, (float)y);
					start += limit;
					num++;
					// Because the while condition never turns false for a non-empty str, this
					// check is what ends the loop once start has reached the end of the string.
					if (start >= java.lang.StringEx.Length(str)) break; //安全策
				}
			}
		}
	}
}
