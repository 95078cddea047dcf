/*
 * Keeps the game's timed screen effects, sounds, saved high scores, save-data upload, calendar
 * arithmetic, money bookkeeping, grid-neighbour lookups, array serialisation, sprite outlines, and
 * the event script runner with its delayed events and popup queue. Main-view effects live in
 * effect_ and sub-window effects in effect_subWin_; each entry is an int[] whose slot 0 is its
 * type, and update, remove and draw methods pick entries by that type. ExecEvent and ExecuteScript
 * turn ";"-separated script text into pushed SubForms, state changes and popup messages.
 * UpdateDelayEvent and UpdatePopup are driven every tick, and DrawPopup every frame, so queued
 * events and messages advance over time.
 */
using System;
using java.lang;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.util;
using bririlin.unity.form;
using data;
using form;
using game;
using java.io;
using bririlin.unity;

namespace main
{
	
	public partial class AppData
	{
		/// <summary>
		/// Moves every effect forward one tick when its type bit is set in flg_update. Each type
		/// keeps its own counter slot and end value, and the entry is dropped once the counter
		/// reaches the end. Types 7, 9 and 10, and any type above 17, match no branch and are left
		/// untouched.
		/// </summary>
		public void UpdateEffect(int flg_update)
		{
			// The loop runs from the end so that RemoveElementAt(i) only shifts entries that have
			// already been visited.
			for (int i = effect_.Size() - 1; i >= 0; i--)
			{
				int[] eff = (int[])effect_.ElementAt(i);
				// Selects by type bit: flg_update = 0b101 updates types 0 and 2 and skips every
				// other type.
				if (!BitUtil.Check(flg_update, 1 << eff[0]))
				{
					continue;
				}
				// Types 0 and 1 count up in slot 5 and share the fixed length EFF_INCOME_TIME, not
				// a per-entry end value.
				if (eff[0] == 0)
				{
					// 来客表示
					eff[5] += 1;
					if (eff[5] >= EFF_INCOME_TIME)
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 1)
				{
					// 來客エフェクト
					eff[5] += 1;
					if (eff[5] >= EFF_INCOME_TIME)
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 2)
				{
					// 開店
					eff[2] += 1;
					// For this type and types 11 and 14–17, slot 2 is the elapsed ticks and slot 3
					// is the entry's own length.
					if (eff[2] >= eff[3])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 3)
				{
					// エバ獲得
					eff[2] += 1;
					// The lifetime is the sum of the three PlayerData phase times, so each phase
					// constant changes how long the effect stays.
					if (eff[2] >= PlayerData.EFF_STOREEVA_TIME1 + PlayerData.EFF_STOREEVA_TIME2 + PlayerData.EFF_STOREEVA_TIME3)
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 4)
				{
					// エバ減
					eff[2] += 1;
					// Types 4 and 5 end after two stored phases: eff[3] + eff[4] ticks.
					if (eff[2] >= eff[3] + eff[4])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 5)
				{
					// エバ増
					eff[2] += 1;
					if (eff[2] >= eff[3] + eff[4])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 6)
				{
					// 利益獲得
					eff[2] += 1;
					if (eff[2] >= PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2 + PlayerData.EFF_GETENE_TIME3)
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 8)
				{
					// 評価プラス
					eff[7] += eff[8];
					// Slot 8 is added to slot 7 each tick, and slot 7 is not allowed to rise above
					// 0. Example: eff[7] = -6 and eff[8] = 2 give -4, -2, 0; on the next tick 2 >
					// 0 resets both to 0. After that eff[5] stops moving.
					if (eff[7] > 0)
					{
						eff[7] = 0;
						eff[8] = 0;
					}
					// Slot 5 is moved by the already-updated slot 7, so the first step above uses
					// -4 and not -6.
					eff[5] += eff[7];
					eff[2] += 1;
					if (eff[2] >= eff[3])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 11)
				{
					// 開店閉店
					eff[2] += 1;
					if (eff[2] >= eff[3])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 12)
				{
					// 閉店お知らせ
					eff[1] += 1;
					// This type counts in slot 1 against slot 2, unlike most types, which use
					// slots 2 and 3.
					if (eff[1] >= eff[2])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 13)
				{
					// ボーナスイベント
					if (eff[1] < EFF_BONUSICON_TIME2 - 4)
					{
						// The per-tick step is 200000 * eff[6] spread over the EFPOS_DATA[13]
						// entries. Example: eff[6] = 1 and 10 entries give 20000, plus the random
						// term computed next.
						int add = 200000 * eff[6];
						int addInc = add / EFPOS_DATA[13].Length;
						int y = eff[5];
						// The random term comes from GameUtil.RateConvert applied to a
						// GameUtil.Random(100) roll, with bounds -10000 and 10000.
						y += addInc + GameUtil.RateConvert(GameUtil.Random(100), 0, 99, -10000
							, 10000, true);
						eff[5] = y;
					}
					eff[1] += 1;
					if (eff[1] >= eff[2])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 14)
				{
					eff[2] += 1;
					if (eff[2] >= eff[3])
					{
						effect_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 15)
				{
					eff[2] += 1;
					if (eff[2] >= eff[3])
					{
						effect_.RemoveElementAt(i);
					}
				} 
				else if (eff[0] == 16)
				{
					eff[2] += 1;
					if (eff[2] >= eff[3])
					{
						effect_.RemoveElementAt(i);
					}
				}
                else if (eff[0] == 17)
                {
                    eff[2] += 1;
                    if (eff[2] >= eff[3])
                    {
                        effect_.RemoveElementAt(i);
                    }
                }
            }
		}
		
		/// <summary>
		/// Drops every effect whose type bit is set in flg_remove, whatever its counter. The loop
		/// runs backward so that removals do not skip entries.
		/// </summary>
		public void RemoveeEffect(int flg_remove)
		{
			for (int i = effect_.Size() - 1; i >= 0; i--)
			{
				int[] eff = (int[])effect_.ElementAt(i);
				if (!BitUtil.Check(flg_remove, 1 << eff[0]))
				{
					continue;
				}
				effect_.RemoveElementAt(i);
			}
		}
		
		/// <summary>
		/// Draws sub-window effects of types 16–19. Entries whose slot 1 is still negative are
		/// waiting out a start delay and are not drawn. Slot 5 holds y scaled by EVA_MAX and is
		/// divided down here; slot 4 is the plain x.
		/// </summary>
		public void DrawEffectSubWin(Graphics g)
		{
			int nowStoreIndex = GetNowStoreIndex();
			for (int i = 0; i < effect_subWin_.Size(); i++)
			{
				// 効果タイプ,はじめのフレーム,変化する間,変化のパーセント,x,y,移動量,加速度,決定値,+-値,1表示する0しない,先輩番号,その他の数値
				int[] eff = (int[])effect_subWin_.ElementAt(i);
				if (eff[0] == 16)
				{
					// 評価プラス
					if (eff[1] < 0)
					{
						continue;
					}
					// Slot 8 chooses what is drawn: 0 a food icon, 1 a menu icon, 2 a number. Slot
					// 9 is the food or menu index, or the number itself.
					if (eff[8] == 0)
					{
						//食材アイコンを表示
						data.Food f = food_[eff[9]];
						// Icon sheets have 15 icons of 16 px per row. Example: icon_ 17 reads
						// source (32, 16), and the icon is drawn 8 px up and left so it is centred
						// on x, y.
						g.DrawImage(resCom_.img[RESCOM_IMG_MENUDEV_FOODICON], eff[4] - 8, eff[5] / EVA_MAX - 8, f.icon_ % 15 * 16, f.icon_ / 15 * 16, 16, 16);
					}
					// メニューの場合
					else if (eff[8] == 1)
					{
						//メニューアイコンを表示
						data.Menu m = menu_[eff[9]];
						// メニューアイコンを描画
						g.DrawImage(resCom_.img[RESCOM_IMG_MENUDEV_DISHICON], eff[4] - 8, eff[5] / EVA_MAX - 8, m.icon_ % 15 * 16, m.icon_ / 15 * 16, 16, 16);
					}
					else if (eff[8] == 2)
					{
						if (!form.MyFormBase.Jp())
						{
							DrawMoney_en(g, 6, eff[9], eff[4], eff[5] / EVA_MAX - 5, 0, 0, 2);
						}
						else
						{
							// Digits are drawn from seb[6]. Frame 11 is drawn first, each digit
							// uses frame c - 48 (its numeric value), and frame 10 is drawn 2 px
							// left of any digit that follows a comma.
							string number = CommaSeparate(eff[9]);
							number = number.Substring(0, (number.Length) - (0));
							int add = 9;
							// The width counts digits only, not commas, so it is 9 + 8 px per
							// digit. Example: 12345 gives 49, so drawing starts 24 px left of x.
							add += ((string)(eff[9] + "")).Length * 8;
							int x = eff[4] - add / 2;
							int y = eff[5] / EVA_MAX - 5;
							resCom_.seb[6].DrawFrame(g, x, y, resCom_.img, 11, -1);
							x += 9;
							bool flg = false;
							for (int j = 0; j < number.Length; j++)
							{
								char c = number[j];
								if (c == ',')
								{
									flg = true;
								}
								else
								{
									resCom_.seb[6].DrawFrame(g, x, y, resCom_.img, c - 48, -1);
									if (flg)
									{
										resCom_.seb[6].DrawFrame(g, x - 2, y, resCom_.img, 10, -1);
										flg = false;
									}
									x += 8;
								}
							}
						}
					}
				}
				else if (eff[0] == 17)
				{
					//人数プラスを表示
					if (eff[1] < 0)
					{
						continue;
					}
					DrawSeb(g, eff[4] - 5, eff[5] / EVA_MAX - 10, resCom_.seb[41], resCom_.img[51], 0);
				}
				else if (eff[0] == 18)
				{
					// 満足度変化
					if (eff[1] < 0)
					{
						continue;
					}
					// Positive and negative values use different number and sign sprite sheets.
					// The sign is drawn wid + 8 px left of x. Example: -35 gives wid 16, so the
					// sign sits at x - 24.
					if (eff[9] >= 0)
					{
						int wid = ((eff[9] + "")).Length * 8;
						DrawNumImageComma(g, 6, eff[9], eff[4], eff[5] / EVA_MAX, 0, 1, 4);
						DrawSeb(g, eff[4] - wid - 8, eff[5] / EVA_MAX, resCom_.seb[6], resCom_.img[13], 14);
					}
					else
					{
						int wid = ((-eff[9] + "")).Length * 8;
						DrawNumImage(g, 12, -eff[9], eff[4], eff[5] / EVA_MAX, 0, 4);
						DrawSeb(g, eff[4] - wid - 8, eff[5] / EVA_MAX, resCom_.seb[12], resCom_.img[18], 11);
					}
				}
				else if (eff[0] == 19)
				{
					// 料金変化
					if (eff[1] < 0)
					{
						continue;
					}
					int v = eff[9];
					// When sysSave_.ints[14] is 1, the value is divided by 100 only to measure
					// width. Example: 12345 measures as 123, giving 24 px. DrawMoney_en still
					// receives the full eff[9].
					bool flg = GetInstance().sysSave_.ints[14] == 1;
					if (flg)
					{
						v /= 100;
					}
					int wid = (((System.Math.Abs(v) + "")).Length) * 8;
					if (v >= 0)
					{
						DrawMoney_en(g, 6, eff[9], eff[4], eff[5] / EVA_MAX, 0, 0, 4, false);
						DrawSeb(g, eff[4] - wid - 10 + 2, eff[5] / EVA_MAX, resCom_.seb[6], resCom_.img[13], 14);
					}
					else
					{
						DrawMoney_en(g, 15, -eff[9], eff[4], eff[5] / EVA_MAX, 0, 0, 4, false);
						DrawSeb(g, eff[4] - wid - 10 + 2, eff[5] / EVA_MAX, resCom_.seb[15], resCom_.img[21], 15);
					}
				}
			}
		}
		
		/// <summary>
		/// Advances sub-window effects of types 16–19 by one frame. Slot 1 starts negative as a
		/// delay and counts up. From 0, slot 6 (speed) and slot 5 (y) move until slot 1 equals slot
		/// 2. The entry is dropped at slot 2 + slot 3.
		/// </summary>
		public void UpdateEffectSubWin()
		{
			for (int i = effect_subWin_.Size() - 1; i >= 0; i--)
			{
				// 効果タイプ,はじめのフレーム,変化する間,変化のパーセント,x,y,移動量,加速度,決定値,+-値,1表示する0しない,先輩番号,その他の数値
				int[] eff = (int[])effect_subWin_.ElementAt(i);
				if (eff[0] == 16)
				{
					//評価プラス
					eff[1]++;
					if (eff[1] < 0)
					{
						continue;
					}
					// Speed is updated before position, so the acceleration in slot 7 already
					// applies to the first step.
					eff[6] += eff[7];
					eff[5] += eff[6];
					if (eff[1] == eff[2])
					{
						// At eff[2] the motion stops, and the effect holds still for eff[3] more
						// frames before removal.
						eff[6] = 0;
						eff[7] = 0;
					}
					if (eff[1] >= eff[2] + eff[3])
					{
						effect_subWin_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 17)
				{
					//人数プラス
					eff[1]++;
					if (eff[1] < 0)
					{
						continue;
					}
					// Type 17 moves at constant speed; its slot 7 is never read.
					eff[5] += eff[6];
					if (eff[1] == eff[2])
					{
						eff[6] = 0;
					}
					if (eff[1] >= eff[2] + eff[3])
					{
						effect_subWin_.RemoveElementAt(i);
					}
				}
				else if (eff[0] == 18 || eff[0] == 19)
				{
					// 満足度変化
					eff[1]++;
					if (eff[1] < 0)
					{
						continue;
					}
					eff[6] += eff[7];
					eff[5] += eff[6];
					// For types 18 and 19 only, slot 8 is a limit that y cannot pass. For type 16,
					// slot 8 instead selects the icon kind and is not a limit.
					if (eff[5] > eff[8])
					{
						eff[5] = eff[8];
					}
					if (eff[1] == eff[2])
					{
						eff[6] = 0;
						eff[7] = 0;
					}
					if (eff[1] >= eff[2] + eff[3])
					{
						effect_subWin_.RemoveElementAt(i);
					}
				}
			}
		}
		
		/// <summary>
		/// Works like RemoveeEffect, but on effect_subWin_.
		/// </summary>
		public void RemoveeEffectSubWin(int flg_remove)
		{
			for (int i = effect_subWin_.Size() - 1; i >= 0; i--)
			{
				int[] eff = (int[])effect_subWin_.ElementAt(i);
				if (!BitUtil.Check(flg_remove, 1 << eff[0]))
				{
					continue;
				}
				effect_subWin_.RemoveElementAt(i);
			}
		}
		
		/// <summary>
		/// Takes a zero-based month. Month + 1 from 3 to 5 gives 0, from 6 to 8 gives 1, and from 9
		/// to 11 gives 2. Everything else, including 12, 1, 2 and out-of-range input, gives 3.
		/// Example: month 11 gives 12, which gives 3.
		/// </summary>
		public int GetSeason(int month)
		{
			if (3 <= month + 1 && month + 1 <= 5)
			{
				return 0;
			}
			if (6 <= month + 1 && month + 1 <= 8)
			{
				return 1;
			}
			if (9 <= month + 1 && month + 1 <= 11)
			{
				return 2;
			}
			return 3;
		}
		
		/// <summary>
		/// Unboxes each element, so every element must be a JInteger. An empty vector yields an
		/// empty array.
		/// </summary>
		public int[] IntegerVectorToIntAry(java.util.Vector ary)
		{
			int[] returns = new int[ary.Size()];
			for (int i = 0; i < returns.Length; i++)
			{
				returns[i] = ((java.lang.JInteger)ary.ElementAt(i)).IntValue();
			}
			return returns;
		}
		
		/// <summary>
		/// Does nothing if sounds are not loaded, or if the requested track is already in state 2,
		/// which the code marks as playing. In the second case bgmId_ is left unchanged.
		/// </summary>
		public void PlayBgm(int bgm)
		{
			if (resSound_.sound == null)
			{
				return;
			}
			// 再生中
			if (resSound_.sound[bgm].GetState() == 2)
			{
				return;
			}
			// Stops any other BGM track that is playing, so at most one BGM track plays after the
			// call.
			for (int i = 0; i < BGM.Length; i++)
			{
				if (resSound_.sound[BGM[i]].GetState() == 2)
				{
					resSound_.sound[BGM[i]].Stop();
				}
			}
			SoundPlayer sp = SoundPlayer.GetInstance();
			sp.Play(resSound_.sound[bgm]);
			PlayerData.GetInstance().bgmId_ = bgm;
		}
		
		public void PlaySe(int se)
		{
			// Unlike PlayBgm, there is no check that resSound_.sound is loaded.
			SoundPlayer sp = SoundPlayer.GetInstance();
			sp.Play(resSound_.sound[se]);
		}

		public void PlayJingle(int jingle)
		{
			// The sound is registered with Main.SetJingle before it is played through the normal
			// effect path.
			Main.SetJingle(resSound_.sound[jingle], 20);
			PlaySe(jingle);
		}
		
		public string GetHttpErrorText()
		{
			string errorText = "通信を許可し電波状況" + "<br>を確認して下さい";
			// A message from Http, when there is one, replaces the default text asking the user to
			// allow communication and check reception.
			if (Http.GetErrorText() != null)
			{
				errorText = Http.GetErrorText();
			}
			return errorText;
		}
		
		public bool ShowNews(int id, string arg)
		{
			FormManager fm = FormManager.GetInstance();
			// Three forms are pushed in order: the news itself, a dialog announcing the new issue,
			// and the TV-news form. The return value is the result of the last push only.
			fm.Push(SubForm.MakeNews(id, arg));
			fm.Push(SubForm.MakeDialog("まんぷく新聞最新号" + "<br>が発行されました"));
			//ニュースの演出から
			return fm.Push(new SubForm(SubForm.TYPE_TVNEWS));
		}
		
		public long GetHighScore()
		{
			// sysSave_.lngs slots 0–3 hold, in order, the high score, the net high score, the
			// money high score and the net money high score.
			return sysSave_.lngs[0];
		}
		
		public void SetHighScore(long score)
		{
			sysSave_.lngs[0] = score;
		}
		
		public long GetNetHighScore()
		{
			return sysSave_.lngs[1];
		}
		
		public void SetNetHighScore(long score)
		{
			sysSave_.lngs[1] = score;
		}
		
		public long GetMoneyHighScore()
		{
			return sysSave_.lngs[2];
		}
		
		public void SetMoneyHighScore(long score)
		{
			sysSave_.lngs[2] = score;
		}
		
		public long GettMoneyNetHighScore()
		{
			return sysSave_.lngs[3];
		}
		
		public void SettMoneyNetHighScore(long score)
		{
			sysSave_.lngs[3] = score;
		}
		
		/// <summary>
		/// Defaults to type 0, which sends the current slot's save record.
		/// </summary>
		public void SendSaveData(string text)
		{
			SendSaveData(text, false);
		}
		
		public void SendSaveData(string text, bool scratchpad)
		{
			SendSaveData(text, scratchpad ? 1 : 0);
		}
		
		/// <summary>
		/// Runs its own blocking loop. State 0 draws a prompt and waits for the decide key. State 1
		/// reads the save bytes, splits them into chunks and posts each chunk. The send step is
		/// marked in `line` so that a failure can be logged.
		/// </summary>
		public void SendSaveData(string text, int type)
		{
			string date;
			string url;
			byte[][] data;
			string[] file;
			string[] index;
			int i;
			int line = 0;
			// Every upload text is prefixed with the platform and the app version.
			text = "dev=" + platform_ + "\nver" + APPLI_VERSION + "\n" + text;
			Canvas cv = Canvas.GetInstance();
			AppData appData = GetInstance();
			cv.SetSoftLabel(0, "");
			cv.SetSoftLabel(1, "");
			JCalendar gc = JCalendar.GetInstance();
			gc.SetTime(new JDate(JSystem.CurrentTimeMillis()));
			// Calendar fields 1, 2, 5, 11, 12 and 13 are year, zero-based month, day, hour, minute
			// and second. Each field is padded to two digits, so the stamp looks like
			// 2024.03.07_09.05.00.
			string year = "" + gc.Get(1);
			string month = "" + (gc.Get(2) + 1);
			if ( month.Length==(1))
			{
				month = "0" + month;
			}
			string day = "" + gc.Get(5);
			if ( day.Length==(1))
			{
				day = "0" + day;
			}
			string hour = "" + gc.Get(11);
			if ( hour.Length==(1))
			{
				hour = "0" + hour;
			}
			string minute = "" + gc.Get(12);
			if ( minute.Length==(1))
			{
				minute = "0" + minute;
			}
			string second = "" + gc.Get(13);
			if ( second.Length==(1))
			{
				second = "0" + second;
			}
			date = "" + year + "." + month + "." + day + "_" + hour + "." + minute + "." + second + "";
			bool sendCompany = false;
			sendState_ = 0;
			cv.ClearKeyBuffer();
			while (true)
			{
				cv.DecideKeyState();
				line = 1;
				try
				{
					if ( sendState_==(0))
					{
						Draw();
						if ( cv.CheckKeyPulse(1048576))
						{
							sendState_ = 1;
						}
					}
					else if ( sendState_==(1))
					{
						Draw();
						byte[] saveData = null;
						// Type 1 copies records 0 and 1 into a fixed 94208-byte buffer, with
						// record 1 starting at RSSYS_SIZE_SYSSAME. Type 2 concatenates scratchpads
						// 0 and 1 at their full sizes.
						if ( type==(1))
						{
							text += "\nscratchpad";
							saveData = new byte[94208];
							byte[] temp = null;
							RecordStore recordStore = RecordStore.OpenRecordStore(0);
							try
							{
								temp = recordStore.ReadRecord(0);
								JSystem.Arraycopy(temp, 0, saveData, 0, temp.Length);
								temp = recordStore.ReadRecord(1);
								JSystem.Arraycopy(temp, 0, saveData, RSSYS_SIZE_SYSSAME, temp.Length);
							}
							finally
							{
								recordStore.CloseRecordStore();
							}
						}
						else if ( type==(2))
						{
							text += "\nall-scratchpad";
							byte[] temp1 = ScratchPad.ReadByteArray(0, 0, ScratchPad.GetSPSize(0));
							byte[] temp2 = ScratchPad.ReadByteArray(1, 0, ScratchPad.GetSPSize(1));
							saveData = new byte[temp1.Length + temp2.Length];
							JSystem.Arraycopy(temp1, 0, saveData, 0, temp1.Length);
							JSystem.Arraycopy(temp2, 0, saveData, temp1.Length, temp2.Length);
						}
						else if ( type==(0))
						{
							RecordStore rs = null;
							try
							{
								rs = RecordStore.OpenRecordStore(0);
								// Reads the record for the current slot, which is stored one past
								// its zero-based slot number.
								saveData = RecordStore.ReadRecord(0, AppData.currentSaveSlot_+1);
								rs.CloseRecordStore();
								rs = null;
							}
							catch (System.Exception re)
							{
								if (rs != null)
								{
									try
									{
										rs.CloseRecordStore();
									}
									catch (System.Exception)
									{
									}
									rs = null;
								}
								// If the record read fails, the exception text is added to the
								// upload, and scratchpad 0 is sent instead.
								if (!sendCompany)
								{
									text += "\nRecordStore[" + re.ToString() + "]";
								}
								saveData = ScratchPad.ReadByteArray(0, 0, ScratchPad.GetSPSize(0));
								sendCompany = true;
							}
						}
						url = URL + "save.php?" + CGI_COMMON_QUERY + "&pid=" + 43 + "&ver=" + APPLI_VERSION + "";
						Log.Info("■AppData.java sendSaveData() url = " + url + ", data.length = " + saveData.Length);
						line = 2;
						// Each chunk is at most 51200 bytes, plus one slot for the info text.
						// Example: 120000 bytes gives 3 save chunks with index 0–2, so 4 posts in
						// all. Empty data gives only the info post.
						data = new byte[(saveData.Length + 51200 - 1) / 51200 + 1][];
						file = new string[data.Length];
						index = new string[file.Length];
						data[0] = StringEx.GetBytes((save_ != null ? save_.strs[0] : "") + "\n" + text);
						file[0] = "info";
						index[0] = "0";
						int dataIndex = 0;
						for (i = 0; i < data.Length - 1; i++)
						{
							int size = saveData.Length - dataIndex;
							if ( size>(51200))
							{
								size = 51200;
							}
							data[i + 1] = new byte[size];
							JSystem.Arraycopy(saveData, dataIndex, data[i + 1], 0, size);
							file[i + 1] = "save";
							index[i + 1] = "" + i;
							dataIndex += size;
						}
						line = 3;
						i = 0;
						while (i < data.Length)
						{
							Draw();
							try
							{
								// A failed post asks whether to retry. Result 8 leaves the method
								// without SaveSystem. Any other result re-posts the same chunk,
								// because i is not advanced.
								Post(url, file[i], index[i], date, data[i]);
							}
							catch (System.Exception)
							{
								Dialog waitDlg = new Dialog(3, "ｴﾗｰ");
								waitDlg.SetText("エラーが発生しました。リトライしますか？");
								if (waitDlg.Show() == 8)
								{
									return;
								}
								else
								{
									continue;
								}
							}
							i++;
						}
						line = 4;
						// システムセーブ
						SaveSystem();
						line = 5;
						// "送信を完了しました。"
						Dialog openDlg = new Dialog(0, "完了");
						openDlg.SetText("送信を完了しました。" + "<br>ご協力ありがとうございます。" + "<br>今後も本アプリを宜しくお願い致します。");
						openDlg.Show();
						break;
					}
					// Paces the loop at about ten iterations a second while waiting for the key.
					JThread.Sleep(1000/10);
				}
				catch (System.Exception)
				{
					// An error anywhere else offers a retry. Retrying in state 1 re-reads the data
					// and posts every chunk again from the first.
					Log.Info("error_line = " + line);
					Dialog waitDlg = new Dialog(3, "ｴﾗｰ");
					waitDlg.SetText("エラーが発生しました" + "<br>リトライしますか？");
					if (waitDlg.Show() == 8)
					{
						break;
					}
					else
					{
						continue;
					}
				}
			}
		}
		
		
		/// <exception cref="System.Exception"/>
		private void Draw()
		{
			string str;
			Canvas cv = Canvas.GetInstance();
			if (sendState_ == 0)
			{
				Graphics g = cv.BeginPaint();
				Font font = g.GetFont();
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 64));
				g.FillRect(0, 0, 240, 240);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				str = "決定キーを押すと送信を開始します。";
				g.DrawString(str, 120 - font.StringWidth(str) / 2, 100);
				cv.EndPaint();
				if (cv.CheckKeyPulse(1048576))
				{
					sendState_ = 1;
				}
			}
			else if (sendState_ == 1)
			{
				Graphics g = cv.BeginPaint();
				Font font = g.GetFont();
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 64));
				g.FillRect(0, 0, 240, 240);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				str = "セーブデータの送信中...";
				g.DrawString(str, 120 - font.StringWidth(str) / 2, 100);
				str = "電源キーを押さないでください。";
				g.DrawString(str, 120 - font.StringWidth(str) / 2, 100 + 16);
				cv.EndPaint();
			}
		}
		
		/// <exception cref="System.Exception"/>
		private void Post(string url, string file, string index, string date, byte[] data)
		{
			// The date is wrapped in parentheses in the query string.
			Http.Connect(url + "&file=" + file + "&index=" + index + "&date=(" + date + ")", data, true);
		}
		
		public int DateToTime(int year, int month, int day, int time)
		{
			// Converts day count × 86400 to seconds, then adds time. The result is an int, so it
			// wraps once the day count passes about 24855.
			return DateToDays(year, month, day) * 24 * 60 * 60 + time;
		}
		
		public int DateToDays(int year, int month, int week)
		{
			// Uses a game calendar of 4 seven-day weeks per month and 12 months per year, so 336
			// days per year. Example: year 2, month 3, week 1 gives 672 + 84 + 7 = 763.
			return year * 336 + month * 28 + week * 7;
		}

		public void DrawIcon(Graphics g, int x, int y, int icon)
		{
		}
		
		
		public long AddMoney(int add, int report_id)
		{
			return AddMoney(add, 0, report_id);
		}
		
		/// <summary>
		/// Adds to the money in save_.lngs[0]. The amount is tallied as income in this month's
		/// column 0: per store when report_id is -1, or in the given report row otherwise.
		/// save_.ints[2] is the month, as in the DateToDays calls.
		/// </summary>
		public long AddMoney(int add, int nowStore_index, int report_id)
		{
			save_.lngs[0] = Clamp(save_.lngs[0] + add, long.MinValue, long.MaxValue);
			// The money high score and its name in sysSave_.strs[1] are only updated while
			// save_.ints[14] is 0.
			if (save_.ints[14] == 0 && save_.lngs[0] > GetMoneyHighScore())
			{
				sysSave_.strs[1] = save_.strs[0];
				SetMoneyHighScore(save_.lngs[0]);
			}
			if (report_id == -1)
			{
				PlayerData.GetInstance().player_income[nowStore_index][0][save_.ints[2]][0] += add;
			}
			else
			{
				PlayerData.GetInstance().player_report[report_id][0][save_.ints[2]][0] += add;
			}
			return save_.lngs[0];
		}
		
		public long SubMoney(int sub, int report_id)
		{
			return SubMoney(sub, 0, report_id);
		}
		
		/// <summary>
		/// Mirrors AddMoney. The amount is tallied in column 1, and the high score is never
		/// touched.
		/// </summary>
		public long SubMoney(int sub, int nowStore_index, int report_id)
		{
			save_.lngs[0] = Clamp(save_.lngs[0] - sub, long.MinValue, long.MaxValue);
			if (report_id == -1)
			{
				PlayerData.GetInstance().player_income[nowStore_index][0][save_.ints[2]][1] += sub;
			}
			else
			{
				PlayerData.GetInstance().player_report[report_id][0][save_.ints[2]][1] += sub;
			}
			return save_.lngs[0];
		}
		
		/// <summary>
		/// Rotates (x, y) by dir quarter turns; any dir other than 0–2 is treated as 3. Example:
		/// (3, 1) with dir 1 gives (-1, 3). The shared rotatePoint_tmp array is returned, so the
		/// next call overwrites it.
		/// </summary>
		public int[] RotatePoint(int x, int y, int dir)
		{
			if (dir == 0)
			{
				rotatePoint_tmp[0] = x;
				rotatePoint_tmp[1] = y;
			}
			else if (dir == 1)
			{
				rotatePoint_tmp[0] = -y;
				rotatePoint_tmp[1] = x;
			}
			else if (dir == 2)
			{
				rotatePoint_tmp[0] = -x;
				rotatePoint_tmp[1] = -y;
			}
			else
			{
				rotatePoint_tmp[0] = y;
				rotatePoint_tmp[1] = -x;
			}
			return rotatePoint_tmp;
		}
		
		public void UpdatePassiveScript()
		{
		}
		
		/// <summary>
		/// Walks the forms from the top down and pops each SubForm (form id 4) that reports IsMenu.
		/// It always returns true.
		/// </summary>
		public bool RemoveAllMenuForms()
		{
			FormManager fm = FormManager.GetInstance();
			int n = fm.GetFormsNum();
			for (int i = n - 1; i >= 0; i--)
			{
				FormBase form = fm.GetForm(i);
				if (form.GetId() != 4)
				{
					continue;
				}
				SubForm subFm = (SubForm)form;
				if (subFm.IsMenu())
				{
					fm.Pop(subFm);
				}
			}
			return true;
		}
		
		public int[] GetNearNeighborNode(int[][][] nodeMap, int x, int y)
		{
			return GetNearNeighborNode(nodeMap, x, y, null);
		}
		
		/// <summary>
		/// Checks the DIRECT1 neighbours of (x, y) and returns the one with the lowest cost in
		/// node[0]; ties keep the earliest direction. If the priority array is a neighbour (same
		/// reference), it is returned at once. The result is null when no neighbour is in bounds.
		/// </summary>
		public int[] GetNearNeighborNode(int[][][] nodeMap, int x, int y, int[] priority)
		{
			int min = int.MaxValue;
			int[] minNode = null;
			for (int i = 0; i < DIRECT1.Length; i++)
			{
				int nx = x + DIRECT1[i][0];
				int ny = y + DIRECT1[i][1];
				// The width comes from row 0, so nodeMap is taken to be rectangular.
				if ( (ny<0 || (ny >= nodeMap.Length) || (nx<0 || (nx >= nodeMap[0].Length))))
				{
					continue;
				}
				int[] node = nodeMap[ny][nx];
				if (priority != null && node == priority)
				{
					return priority;
				}
				int cost = node[0];
				if (cost < min)
				{
					min = cost;
					minNode = node;
				}
			}
			return minNode;
		}
		
		/// <summary>
		/// Collects in-bound neighbours, except those with cost int.MaxValue. It then bubble-sorts
		/// them by ascending cost; the strict comparison keeps equal costs in DIRECT1 order.
		/// </summary>
		public int[][] GetNeighborNodeList(int[][][] nodeMap, int x, int y)
		{
			java.util.Vector vector = new java.util.Vector();
			for (int i = 0; i < DIRECT1.Length; i++)
			{
				int nx = x + DIRECT1[i][0];
				int ny = y + DIRECT1[i][1];
				if ( (ny<0 || (ny >= nodeMap.Length) || (nx<0 || (nx >= nodeMap[0].Length))))
				{
					continue;
				}
				int[] node = nodeMap[ny][nx];
				if ( (node[0]<int.MaxValue))
				{
					vector.AddElement(node);
				}
			}
			int[][] returns = new int[vector.Size()][];
			for (int i = 0; i < vector.Size(); i++)
			{
				returns[i] = (int[])vector.ElementAt(i);
			}
			for (int i = 0; i < returns.Length - 1; i++)
			{
				for (int j = returns.Length - 1; j > i; j--)
				{
					if ( (returns[j][0]<returns[j - 1][0]))
					{
						int[] tmp = returns[j];
						returns[j] = returns[j - 1];
						returns[j - 1] = tmp;
					}
				}
			}
			return returns;
		}

		//
		// カンマ区切りの文字列から配列を生成します。
		// 
		//@param src　入力文字列　val1,val2,...
		//@return int[]
		//
		public static int[] GetIntArray(string src)
		{
			// Example: "3,10,-2" gives {3, 10, -2}.
			string[] values = StringUtil.Split(src, ",");
			int[] returns = new int[values.Length];
			for (int i = 0; i < returns.Length; i++)
			{
				returns[i] = java.lang.JInteger.ParseInt(values[i]);
			}
			return returns;
		}

		//
		// 文字列から配列を生成します。
		// 
		//@param src　入力文字列　val1,val2,...&val1,val2,...&...
		//@return int[][]
		//
		public static int[][] GetInt2Array(string src)
		{
			// Rows are split on "&", so rows can differ in length. Example: "1,2&3" gives {{1, 2},
			// {3}}.
			string[] intLines = StringUtil.Split(src, "&");
			int[][] returns = new int[intLines.Length][];
			for (int i = 0; i < returns.Length; i++)
			{
				returns[i] = GetIntArray(intLines[i]);
			}
			return returns;
		}

		/// <summary>
		/// The format is the count as an int, then one byte per value (1 or 0). SbyteArrayToBoolean
		/// reads it back.
		/// </summary>
		public byte[] BooleanToByteArray(bool[] bools)
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			StreamUtil.WriteInt(os, bools.Length);
			for (int i = 0; i < bools.Length; i++)
			{
				StreamUtil.WriteByte(os, (sbyte)(bools[i] ? 1 : 0));
			}
			byte[] returns = os.ToByteArray();
			os.Close();
			return returns;
		}
		
		public bool[] SbyteArrayToBoolean(byte[] src)
		{
			return SbyteArrayToBoolean(src, -1);
		}
		
		/// <summary>
		/// A size of -1 uses the stored count. Otherwise it reads at most size values and leaves
		/// the rest false. Example: a stored count of 5 with size 8 leaves the last 3 false.
		/// </summary>
		public bool[] SbyteArrayToBoolean(byte[] src, int size)
		{
			ByteArrayInputStream @is = new ByteArrayInputStream(src);
			int length = StreamUtil.ReadInt(@is);
			if (size == -1)
			{
				size = length;
			}
			bool[] bools = new bool[size];
			for (int i = 0; i < length && i < bools.Length; i++)
			{
				bools[i] = (StreamUtil.ReadByte(@is) == 1);
			}
			@is.Close();
			return bools;
		}
		
		/// <summary>
		/// Uses the same layout as BooleanToByteArray, with an int per value.
		/// </summary>
		public byte[] IntToByteArray(int[] ints)
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			StreamUtil.WriteInt(os, ints.Length);
			for (int i = 0; i < ints.Length; i++)
			{
				StreamUtil.WriteInt(os, ints[i]);
			}
			byte[] returns = os.ToByteArray();
			os.Close();
			return returns;
		}
		
		public int[] SbyteArrayToInt(byte[] src)
		{
			return SbyteArrayToInt(src, -1);
		}
		
		/// <summary>
		/// Follows the same size rule as SbyteArrayToBoolean; unread slots stay 0.
		/// </summary>
		public int[] SbyteArrayToInt(byte[] src, int size)
		{
			ByteArrayInputStream @is = new ByteArrayInputStream(src);
			int length = StreamUtil.ReadInt(@is);
			if (size == -1)
			{
				size = length;
			}
			int[] ints = new int[size];
			for (int i = 0; i < length && i < ints.Length; i++)
			{
				ints[i] = StreamUtil.ReadInt(@is);
			}
			@is.Close();
			return ints;
		}
		
		public int FrameToMilliSecond(int frame)
		{
			// Multiplying before dividing keeps the remainder of frame / 20 from being lost.
			return EVA_MAX * frame / 20;
		}

		/// <summary>
		/// Builds an outline in two cached off-screen images. The images are re-created only when
		/// the sprite plus the border no longer fits. Example: bounds (-10, -20, 10, 0) with
		/// lineWidth 2 give a 24×24 buffer, pasted at (x - 12, y - 22).
		/// </summary>
		public void DrawOutline(Graphics g, int x, int y, Seb seb, Image[] images, int frame, int lineWidth, int color)
		{
			int[] bnd = seb.GetBoundingRect();
			int width = bnd[2] - bnd[0] + lineWidth * 2;
			int height = bnd[3] - bnd[1] + lineWidth * 2;
			if (imgOutline1_ != null)
			{
				if (imgOutline1_.GetWidth() < width || imgOutline1_.GetHeight() < height)
				{
					graOutline1_.Dispose(false);
					graOutline1_ = null;
					imgOutline1_.Dispose();
					imgOutline1_ = null;
					graOutline2_.Dispose(false);
					graOutline2_ = null;
					imgOutline2_.Dispose();
					imgOutline2_ = null;
				}
			}
			if (imgOutline1_ == null)
			{
				imgOutline1_ = Image.CreateImage(width, height, Image.Format.RGB24, Image.Filter.Default);
				graOutline1_ = imgOutline1_.GetGraphics();
				imgOutline2_ = Image.CreateImage(width, height, Image.Format.RGB24, Image.Filter.Default);
				graOutline2_ = imgOutline2_.GetGraphics();
			}
			graOutline1_.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			graOutline1_.FillRect(0, 0, imgOutline1_.GetWidth(), imgOutline1_.GetHeight());
			graOutline1_.SetRenderMode(0, 0, 0);
			// Draws the frame at the eight offsets around the centre, lineWidth apart, giving a
			// silhouette one border wider on every side.
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if ( i==(1)&&j==(1))
					{
						continue;
					}
					seb.DrawFrame(graOutline1_, j * lineWidth - bnd[0], i * lineWidth - bnd[1], images, frame, -1);
				}
			}
			graOutline1_.SetRenderMode(0, 255, 0);
			graOutline2_.SetColor(color);
			graOutline2_.FillRect(0, 0, imgOutline2_.GetWidth(), imgOutline2_.GetHeight());
			// The silhouette is laid over the colour fill, and the sprite is drawn unshifted on
			// top. Each SetRenderMode call changes how the draws after it combine.
			graOutline2_.SetRenderMode(2, 255, 255);
			graOutline2_.DrawImage(imgOutline1_, 0, 0, 0, 0, width, height);
			graOutline2_.SetRenderMode(0, 0, 0);
			seb.DrawFrame(graOutline2_, lineWidth - bnd[0], lineWidth - bnd[1], images, frame, -1);
			graOutline2_.SetRenderMode(0, 255, 0);
			// Pure black in the second image becomes transparent when it is pasted.
			imgOutline2_.SetTransparentColor(Graphics.GetColorOfRGB(0, 0, 0));
			imgOutline2_.SetTransparentEnabled(true);
			g.DrawImage(imgOutline2_, x + bnd[0] - lineWidth, y + bnd[1] - lineWidth, 0, 0, width, height);
		}

		//===========================================================================================================
		// イベント・スクリプト・ポップアップ
		//===========================================================================================================

		//ポップアップの文(PUPID_ の順。<0>,<1>… にタブ区切りの引数が入る)
		public static readonly string[] PUP_STR =
		{
			"<0>が<1>のｽｷﾙを覚えました",
			"<0>号店の<1>がLv<2>になりました",
			"<0>が<1>号店のｷｯﾁﾝに入りました",
			"<0>が<1>号店のﾎｰﾙに入りました",
			"<0>は控え室で待機します",
			"経営案「<0>」が追加されました",
			"維持費<0>を支払いました",
			"<0>が買えるようになりました",
			"<0>号店のｷｯﾁﾝに店員がいません",
			"<0>号店のﾎｰﾙに店員がいません",
			"<0>号店に出せるﾒﾆｭｰがありません",
			"食材「<0>」を手に入れました",
			"<0>のﾒﾆｭｰ開発ができるようになりました",
			"<0>を手に入れました",
			"内装「<0>」を手に入れました",
			"食材「<0>」を<1>個手に入れました",
			"食材「<0>」を1個手に入れました",
			"<0>の仕入れ先が見つかりました",
			"増築できる数が<0>増えました",
			"<0>は開発経験値を<1>得ました",
		};

		//先頭のポップアップを出している時間
		public int popupTime_;

		public SubForm ExecEvent(int id)
		{
			return ExecEvent(id, null, null);
		}

		public SubForm ExecEvent(int id, string arg)
		{
			return ExecEvent(id, arg, null);
		}

		/// <summary>
		/// events.txt のイベント id を起こす。回数を eventNum_ に数え、そのスクリプトを実行して、
		/// 最初に出る窓を返す(窓を開かないイベントは null)。
		/// </summary>
		public SubForm ExecEvent(int id, string arg, int[] values)
		{
			// The count is raised before the script runs, so CheckAlreadyEvent is already true for
			// this id while its own script executes.
			eventNum_[id]++;
			return ExecuteScript(eventData_[id].script_, true, arg, values, 0);
		}

		//イベント id が一度でも起きたか
		public bool CheckAlreadyEvent(int id)
		{
			return eventNum_[id] > 0;
		}

		public SubForm ExecuteScript(string script, bool disp, string arg, int[] values, int start)
		{
			return ExecuteScript(script, disp, arg, values, start, -1);
		}

		/*
		 * スクリプトの書式(events.txt, 客・食材探し・経営案の表のスクリプト欄)
		 *   コマンドを ";" で区切り、コマンド名と数の引数を半角空白で区切る。空のスクリプトは何もしない。
		 *   例: "talk 12;money 5000"
		 *   talk N     会話 talks_[N] を開く(guestId があればその客が話す)
		 *   event N    イベント窓 eventMsgs_[N] を開く
		 *   sys N      システムダイアログ systemMsgs_[N] を開く
		 *   news N     お知らせ N を出す(ShowNews。スクリプトのほかの窓の後に出る)
		 *   table N    家具セット N を一つ手に入れる(窓 63)
		 *   guest N    客 N が来店できるようになる(窓 64)
		 *   menu N     料理 N を手に入れる(窓 65)
		 *   recipe N   レシピ N を見つける(窓 81)
		 *   store N    店舗 N(0 から)を表示する(窓 86)
		 *   money N    N 円もらう、負なら払う(窓 91)
		 *   delay W E  W 週後にイベント E を起こす(delayEvents_)
		 *   mplan N    経営案 N を選べるようにする(ポップアップ PUPID_ADD_MPLAN)
		 *   layout N   内装 N を手に入れる(PUPID_ADD_LAYOUT)
		 *   build N    増築できる数を N 増やす(PUPID_ADD_BUILDPLUS)
		 *   food N M   食材 N を M 個(M を略すと 1 個)手に入れる(PUPID_ADD_FOOD, _1, _MUL)
		 *   buy N      食材 N の仕入れ先(かぼちゃ市場の品ぞろえ)を開く(PUPID_ADD_FOOD_BUYROOTE, 同じ品ぞろえの食材ごとに PUPID_ABLE_BUYFOOD)
		 *   mdev N     料理 N をメニュー開発できるようにする(PUPID_ABLE_MENUDEV)
		 * ポップアップだけのコマンドは窓を開かない。
		 * 数の引数 "$n" は values[n] になる。arg(タブ区切り)は窓の文の <0>,<1>… に入る。
		 * disp が false なら talk, event, sys, news は開かない(呼び出し側が自分の会話を出す)。
		 * start 番目のコマンドから実行する。窓はコマンドの順に出し、最初に出る窓を返す。
		 */
		public SubForm ExecuteScript(string script, bool disp, string arg, int[] values, int start, int guestId)
		{
			// Windows are collected first and pushed together after the loop, so the first element
			// is the first window in script order.
			Vector forms = new Vector();
			string[] cmds = StringUtil.Split(script, ";");
			for (int i = start; i < cmds.Length; i++)
			{
				if (StringEx.Length(cmds[i]) == 0)
				{
					continue;
				}
				string[] w = StringUtil.Split(cmds[i], " ");
				string cmd = w[0];
				// w[1] is read before the command name is checked, so every non-blank command
				// needs at least one argument.
				int n = ScriptNum(w[1], values);
				SubForm form = null;
				if (cmd == "talk" || cmd == "event" || cmd == "sys" || cmd == "news")
				{
					if (!disp)
					{
						continue;
					}
					if (cmd == "talk")
					{
						form = SubForm.MakeTalkForm(n, arg);
						if (guestId >= 0)
						{
							form.humanCharaIndex_ = guestId;
						}
					}
					else if (cmd == "event")
					{
						form = SubForm.MakeEvent(eventMsgs_[n], arg, n);
					}
					else if (cmd == "sys")
					{
						form = SubForm.MakeSystemDialog(n, arg);
					}
					else
					{
						// The news is pushed directly by ShowNews and never added to forms, so it
						// is never the returned window.
						ShowNews(n, arg);
						continue;
					}
				}
				else if (cmd == "table")
				{
					FurnitureSet fset = furnitureSet_[n];
					// The state only moves from 0, but haveNum_ grows on every call, so repeated
					// rewards stack.
					if (fset.state_ == 0)
					{
						fset.ChangeState(1);
					}
					fset.haveNum_++;
					form = new SubForm(SubForm.TYPE_GET_TABLE);
					form.furnitureSet_index = n;
				}
				else if (cmd == "guest")
				{
					if (guest_[n].state_ == 0)
					{
						guest_[n].ChangeState(1);
					}
					form = new SubForm(SubForm.TYPE_GET_GUEST);
					form.guest_index = n;
				}
				else if (cmd == "menu")
				{
					data.Menu.FindMenu(menu_[n]);
					form = new SubForm(SubForm.TYPE_GET_NEWMENU);
					form.menu_index = n;
				}
				else if (cmd == "recipe")
				{
					if (recipe_[n].state_ == Recipe.STATE_UNFINDED)
					{
						recipe_[n].ChangeState(Recipe.STATE_FINDED);
					}
					form = new SubForm(SubForm.TYPE_RECIPE_GET);
					form.recipe_index = n;
				}
				else if (cmd == "store")
				{
					form = new SubForm(SubForm.TYPE_CHANGE_NOWSTOREINDEX, n);
				}
				else if (cmd == "money")
				{
					form = new SubForm(SubForm.TYPE_GET_MONEY, n);
				}
				else if (cmd == "delay")
				{
					// The due day is today plus n weeks. Example: today 763 and "delay 2 5" queue
					// event 5 for day 777.
					delayEvents_.AddElement(new DelayEvent(ScriptNum(w[2], values), DateToDays(save_.ints[1], save_.ints[2], save_.ints[3]) + n * 7));
					continue;
				}
				else if (cmd == "mplan" || cmd == "layout" || cmd == "build" || cmd == "food" || cmd == "buy" || cmd == "mdev")
				{
					// Commands without a third word get a count of 1.
					ScriptReward(cmd, n, (w.Length > 2) ? ScriptNum(w[2], values) : 1);
					continue;
				}
				forms.AddElement(form);
			}
			//ゲーム画面のために続けて積んだ窓は積んだ順に出る
			for (int i = 0; i < forms.Size(); i++)
			{
				Push((SubForm)forms.ElementAt(i));
			}
			return (forms.Size() > 0) ? (SubForm)forms.ElementAt(0) : null;
		}

		//ポップアップで知らせる報酬(mplan, layout, build, food, buy, mdev)
		private void ScriptReward(string cmd, int n, int num)
		{
			// The plan is only marked found if it was unfound, but the popup is shown either way.
			if (cmd == "mplan")
			{
				if (mplan_[n].state_ == ManagePlan.STATE_UNFINDED)
				{
					mplan_[n].ChangeState(ManagePlan.STATE_FINDED);
				}
				AddPopupMessage(PUPID_ADD_MPLAN, mplan_[n].name_);
			}
			else if (cmd == "layout")
			{
				Layout layout = layout_[n];
				layout.state_ = Layout.STATE_FINDED;
				// The part label is floor if FLAG_FLOOR is set, else wall if FLAG_WALL is set,
				// else register. The number after it is root_index_ + 1.
				string part = BitUtil.Check(layout.flag_, Layout.FLAG_FLOOR) ? "床" : BitUtil.Check(layout.flag_, Layout.FLAG_WALL) ? "壁" : "レジ";
				AddPopupMessage(PUPID_ADD_LAYOUT, part + MyFormBase.LT("ﾀｲﾌﾟ<0>", layout.root_index_ + 1));
			}
			else if (cmd == "build")
			{
				data.PlayerData.GetInstance().extendable_num_ += n;
				AddPopupMessage(PUPID_ADD_BUILDPLUS, JString.ValueOf(n));
			}
			else if (cmd == "food")
			{
				Food food = food_[n];
				bool had = food.state_ != Food.STATE_UNFINDED;
				for (int i = 0; i < num; i++)
				{
					Food.FindFood(food);
				}
				// A count above 1 uses the multi-item message. Otherwise the food's earlier state
				// picks between the single-item and first-find messages. The args carry the name
				// and the count.
				AddPopupMessage((num > 1) ? PUPID_ADD_FOOD_MUL : had ? PUPID_ADD_FOOD_1 : PUPID_ADD_FOOD, food.name_ + "\t" + num);
			}
			else if (cmd == "buy")
			{
				//食材の flag_ の 1<<(1+i) が市場の品ぞろえ i
				data.PlayerData pdata = data.PlayerData.GetInstance();
				int open = 0;
				// Bits 1–8 of the food's flag_ map to lineups 0–7. Example: flag_ 0b110 covers
				// lineups 0 and 1; only lineups not yet in pumpkin_releaseFlg are opened.
				for (int i = 0; i < 8; i++)
				{
					if (BitUtil.Check(food_[n].flag_, 1 << (1 + i)) && !BitUtil.Check(pdata.pumpkin_releaseFlg, 1 << i))
					{
						open = BitUtil.On(open, 1 << i);
					}
				}
				if (open == 0)
				{
					// If every lineup was already open, no popup is added.
					return;
				}
				pdata.pumpkin_releaseFlg |= open;
				AddPopupMessage(PUPID_ADD_FOOD_BUYROOTE, food_[n].name_);
				for (int j = 0; j < food_.Length; j++)
				{
					// Shifting flag_ right by one lines each food's lineup bits up with open, so
					// every food in a newly opened lineup gets its own popup.
					if ((food_[j].flag_ >> 1 & open) != 0)
					{
						AddPopupMessage(PUPID_ABLE_BUYFOOD, food_[j].name_);
					}
				}
			}
			else if (cmd == "mdev")
			{
				data.Menu menu = menu_[n];
				// new_ and the found state are only set for an unfound menu, so an existing menu
				// keeps its flags.
				if (menu.state_ == data.Menu.STATE_UNFINDED)
				{
					menu.new_ = true;
					menu.state_ = data.Menu.STATE_FINDED;
				}
				AddPopupMessage(PUPID_ABLE_MENUDEV, menu.name_);
			}
		}

		private static int ScriptNum(string word, int[] values)
		{
			// "$2" reads values[2], so values must be non-null and long enough. Any other word is
			// parsed as a literal integer.
			if (word[0] == '$')
			{
				return values[JInteger.ParseInt(StringEx.SubstringJ(word, 1))];
			}
			return JInteger.ParseInt(word);
		}

		/// <summary>
		/// 日の来た delayEvents_ を起こす。ゲーム画面が更新ごとに呼ぶ。
		/// </summary>
		public void UpdateDelayEvent()
		{
			int today = DateToDays(save_.ints[1], save_.ints[2], save_.ints[3]);
			// i is not advanced after a removal, so the next event slides into slot i. Events due
			// on or before today all fire in one pass.
			for (int i = 0; i < delayEvents_.Size(); )
			{
				DelayEvent de = (DelayEvent)delayEvents_.ElementAt(i);
				if (de.day_ > today)
				{
					i++;
					continue;
				}
				delayEvents_.RemoveElementAt(i);
				// ExecEvent can queue new delays. A zero-week delay is due today and fires later
				// in the same loop.
				ExecEvent(de.eventId_);
			}
		}

		//ポップアップを積む(args はタブ区切りで PUP_STR[id] の <0>,<1>… に入る)
		public void AddPopupMessage(int id, string args)
		{
			// The args fill PUP_STR[id] through StringUtil.Replace before the message is queued.
			popupMessages_.AddElement(StringUtil.Replace(PUP_STR[id], args));
		}

		/// <summary>
		/// ポップアップを先頭から一つずつ POPUP_BASETIME フレーム出して消す。ゲーム画面が更新ごとに呼ぶ。
		/// </summary>
		public void UpdatePopup()
		{
			// With an empty queue the timer stays at 0, so the next message gets its full
			// POPUP_BASETIME ticks.
			if (popupMessages_.Size() == 0)
			{
				popupTime_ = 0;
				return;
			}
			popupTime_++;
			if (popupTime_ >= POPUP_BASETIME)
			{
				popupMessages_.RemoveElementAt(0);
				popupTime_ = 0;
			}
		}

		//先頭のポップアップを描く。ゲーム画面が描画ごとに呼ぶ。
		public void DrawPopup(Graphics g)
		{
			if (popupMessages_.Size() == 0)
			{
				return;
			}
			// Only the head message is drawn, in a 224-px box starting at x 8. The text x of 120
			// is the middle of that box.
			int y = 30 + GameForm.VIEW_Y / 2;
			DrawFillArcRect(g, 8, y, 224, 20, 4, 255, 250, 235, 199, 146, 105);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString((string)popupMessages_.ElementAt(0), 120f, (float)(y + 4), 2);
		}
	}
}
