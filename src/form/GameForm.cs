/*
 * Runs the store-business screen each frame. Update advances the clock, fires actions tied to
 * times of day, updates every open store's map and the people manager, then handles input; Draw
 * paints the current store's map, night shading, cursor, bars and the income report. Time is kept
 * in save_.ints[SAVEI_TIME] as a count within one WEEK_SECOND-long day, and game_sec is derived
 * from it as a 0..143 slot of ten minutes; each wrap of that count advances one month. pri_sec_
 * keeps the previous slot so ChThroughTimeJust fires each timed action once. Floors and walls are
 * cached in an offscreen image that is repainted only when the camera moves or SetAllDraw is
 * called.
 */
using System;
using java.lang;
using java.util;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using game;
using main;

namespace form
{
	/* 　ゲーム画面(お店の営業) */
	public class GameForm : MyFormBase
	{
		//===========================================================================================================
		// 画面
		//===========================================================================================================
		// マップを表示する領域(上部バーの下)
		public static int VIEW_X = 0;
		/// <summary>
		/// 16 is the top bar's height: Draw_topBar draws the bar at this height and night shading
		/// starts below it.
		/// </summary>
		public static int VIEW_Y = 16;
		public static int VIEW_W = 240;
		public static int VIEW_H = 224;
		// ゲーム画面全体
		public static int GAME_VIEW_W = 240;
		/// <summary>
		/// Replaced in Init by the view's game size when a view exists; the offscreen map image is
		/// sized from these two.
		/// </summary>
		public static int GAME_VIEW_H = 240;

		//===========================================================================================================
		// 時間(時刻は0～143 = 10分刻み、OPEN_TIME・CLOSE_TIMEのみ時)
		//===========================================================================================================
		public static int OPEN_TIME = 10;					// 開店時間
		public static int CLOSE_TIME = 22;					// 閉店時間
		/// <summary>
		/// Slots count ten minutes each, so 57 is 9:30: 57/6 = 9 hours and 3 tens of minutes.
		/// </summary>
		public static int CUSTOMER_APPEAR_START = 57;		// お客出現始まり 9:30
		public static int CUSTOMER_APPEAR_END = 126;		// お客出現終わり 21:00
		public static int CUSTOMER_PROCESSION_END = 129;	// お客行列終わり 21:30
		public static int CUSTOMER_RETURN_NIGHT = 138;		// お客退去:深夜 23:00
		/// <summary>
		/// Added to CLOSE_TIME*6 in ChBusinessNightHour, so 22:00 plus 6 slots is slot 138.
		/// </summary>
		public static int CUSTOMER_RETURN_TIME = 6;			// お客退去:閉店後の滞在時間 1:00
		public static int openSe_fadeInStart = 58;			// 開店前にBGMを止める時刻 9:40
		/// <summary>
		/// Counted in frames by openSeCnt_, not in slots; values below 1 are raised to 1.
		/// </summary>
		public static int openSe_bgmReStart = 100;			// BGMを止めてから再開するまでのフレーム数
		private const int MORNING_TIME = 36;				// 朝 6:00
		private const int EVENING_TIME = 108;				// 夕方 18:00
		private const int DAWN_TIME = 24;					// 朝方 4:00

		// 1:時間が進む 0:時間停止
		public static int FLG_PROCESSTIME = 1;

		// 収支報告(時刻)と表示の出入りフレーム数
		public static int KIT_REPORT_START = 6;
		/// <summary>
		/// KIT_REPORT_START and KIT_REPORT_END are slots (1:00 and 5:00); the _T pair are frame
		/// counts for the report window sliding in and out.
		/// </summary>
		public static int KIT_REPORT_END = 30;
		public static int KIT_REPORT_START_T = 10;
		public static int KIT_REPORT_END_T = 10;

		// 夜の暗さ
		public static int W_ALPHA1 = 110;	// 外の暗さ
		/// <summary>
		/// Alpha of the night shade: 110 at normal night, 160 when closed with nobody inside, 60 at
		/// dawn.
		/// </summary>
		public static int W_ALPHA2 = 160;	// お客0(閉店後)
		public static int W_ALPHA3 = 60;	// 朝方

		// メニューを開いている時の背景(r,g,b,a)
		public static int[] MENU_BACK = new int[] { 0, 0, 0, 96 };

		// デバッグ表示
		public static int SHOW_FPS = 0;
		public static int SHOW_MEMORY = 0;
		public static int SHOW_PDTIME = 0;
		public static int SHOW_CHUUSER = 0;

		// スクロール時にオフスクリーンをずらして使う
		public static int DISP_COPAREA = 1;

		// カーソル情報 0,1:カーソルの画面座標 2:テーブル番号 3:お客の番号 4:カーソル下の種類(0なし 1お客 2テーブル)
		public static int[] c_data = new int[5];

		//===========================================================================================================
		// ソフトラベル
		//===========================================================================================================
		static readonly int[] softLabels_ = new int[] { AppData.SOFT_NONE, AppData.SOFT_MENU };

		//===========================================================================================================
		// 状態
		//===========================================================================================================
		public int game_sec;			// 今の時刻(0～143)
		/// <summary>
		/// Slot of the previous frame, set in ProcTime before time advances; ChThroughTimeJust
		/// compares it with game_sec.
		/// </summary>
		private int pri_sec_;			// 1フレーム前の時刻

		// 上部バーの表示中の値(-1で作り直し)
		public int offYear_ = -1;
		/// <summary>
		/// Setting the cached values to -1 makes Draw_topBar rebuild that text on its next call.
		/// </summary>
		public int offMonth_ = -1;
		public int offHour_ = -1;
		public int offSeason_ = -1;
		public long offMoney_ = -1;
		private string topDate_ = String.Empty;
		private string topHour_ = String.Empty;
		private string topSeason_ = String.Empty;
		private string topMoney_ = String.Empty;

		private PlayerData p_data;
		private int frame_;

		// マップのオフスクリーン
		private Image imgMap_;
		/// <summary>
		/// Offscreen map graphics; offCamX_ and offCamY_ hold the camera position the cached image
		/// was drawn for.
		/// </summary>
		private Graphics graMap_;
		private bool allDraw_;
		private int offCamX_;
		private int offCamY_;
		/// <summary>
		/// GetDarkState returns 0..15, so -1 makes the first Update trigger a full redraw.
		/// </summary>
		private int offDark_ = -1;
		/// <summary>
		/// Sizes of the strips exposed by a shift, ordered top, right, bottom, left for
		/// Map.Draw_offscreen2.
		/// </summary>
		private int[] drawRect_ = new int[4];

		private int[] screen_pos = new int[2];
		private int[] camera_pos = new int[2];
		private int[] address_ = new int[2];

		// 開店前のBGM
		private int openSeCnt_;

		// 収支報告
		private int reportCnt_;
		/// <summary>
		/// True once KIT_REPORT_END has passed and the report is sliding out.
		/// </summary>
		private bool reportEnd_;

		// FPS表示
		private long fpsTime_;
		private int fpsCnt_;
		private int fps_;

		private static readonly string[] SEASON_STR = new string[] { "春", "夏", "秋", "冬" };

		public GameForm() : base(AppData.FORMID_GAME)
		{
		}

		public override String ToString()
		{
			return "GameForm:" + game_sec;
		}

		public override bool Init()
		{
			base.Init();
			p_data = PlayerData.GetInstance();
			// Created once and kept on AppData, so later Init calls reuse the same Test.
			if (apdat_.test_ == null) {
				apdat_.test_ = new Test();
			}

			if (view_ != null) {
				GAME_VIEW_W = view_.GetGameWidth();
				GAME_VIEW_H = view_.GetGameHeight();
			}

			// Rebuilds game_sec from the saved time; pri_sec_ is set equal, so ChThroughTimeJust
			// reports nothing until time moves.
			SetGameSec();
			SetAllDraw();
			// Forces the top bar text to rebuild for the loaded save.
			offYear_ = -1;
			offMonth_ = -1;
			offHour_ = -1;
			offSeason_ = -1;
			offMoney_ = -1;
			openSeCnt_ = 0;
			reportEnd_ = false;
			SetSoftLabel();

			// 店内BGM
			int bgm = p_data.bgmId_;
			// A saved BGM id equal to the title track becomes the first main track; any other id
			// plays as saved.
			if (bgm == AppData.RESSOUND_SND_BGM_TITLE) {
				bgm = AppData.RESSOUND_SND_BGM_MAIN1;
			}
			apdat_.PlayBgm(bgm);

			// カーソルの初期位置はマップの中央
			Camera camera = apdat_.camera;
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			// An all-zero address and cell is treated as unset and moved to the map centre,
			// including a cursor truly placed at that corner.
			if (camera.cursor_address[0] == 0 && camera.cursor_address[1] == 0 && camera.cursor_cell[0] == 0 && camera.cursor_cell[1] == 0) {
				camera.cursor_address[0] = map.MAP_WIDTH / 2;
				camera.cursor_address[1] = map.MAP_HEIGHT / 2;
			}
			// カメラをカーソルに合わせる
			SetCursorScreenPos();
			// The camera jumps straight to the cursor here; during play Update_cursor closes a
			// quarter of the gap each frame.
			Camera.pos.x_ = c_data[0];
			Camera.pos.y_ = c_data[1];
			return true;
		}

		public override bool Resume()
		{
			SetSoftLabel();
			// Relabels the soft keys and repaints the whole offscreen map when this form returns
			// to the top.
			SetAllDraw();
			return true;
		}

		public override bool Finish()
		{
			base.Finish();
			if (graMap_ != null) {
				// imgMap_ becomes null, so Draw_offscreen recreates both the image and its
				// graphics on the next draw.
				graMap_.Dispose(true);
			}
			graMap_ = null;
			imgMap_ = null;
			return true;
		}

		private void SetSoftLabel()
		{
			//店が二つ以上なら左は店舗の切替
			int left = (p_data.nowStoreNum > 1) ? AppData.SOFT_CHANGEMAP : softLabels_[0];
			SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[softLabels_[1]], null, null);
		}

		//===========================================================================================================
		// 時間
		//===========================================================================================================
		public int GetGameSec()
		{
			return game_sec;
		}

		// save_.ints[SAVEI_TIME](0～WEEK_SECOND)から時刻を作り直す
		public void SetGameSec()
		{
			// Scales the saved time to slot 0..143; half of WEEK_SECOND gives slot 72, which is
			// 12:00, and the clamp keeps exactly WEEK_SECOND at 143.
			game_sec = AppData.Clamp(apdat_.save_.ints[AppData.SAVEI_TIME] * 144 / AppData.WEEK_SECOND, 0, 143);
			pri_sec_ = game_sec;
			offHour_ = -1;
		}

		// 営業時間
		public bool ChBusinessHour()
		{
			// OPEN_TIME and CLOSE_TIME are hours, so with 10 and 22 this covers slots 60 to 131.
			return OPEN_TIME * 6 <= game_sec && game_sec < CLOSE_TIME * 6;
		}

		// 閉店後に滞在時間を過ぎたか深夜になった(行列のお客が帰る)
		public bool ChBusinessNightHour()
		{
			// True from 23:00 until opening, or from closing plus CUSTOMER_RETURN_TIME until
			// opening; with the current values both ranges start at slot 138.
			if (ChAmongTime(CUSTOMER_RETURN_NIGHT, OPEN_TIME * 6)) {
				return true;
			}
			return ChAmongTime((CLOSE_TIME * 6 + CUSTOMER_RETURN_TIME) % 144, OPEN_TIME * 6);
		}

		// 明るい時間(店員が出勤する)
		public bool ChDaytime()
		{
			return MORNING_TIME <= game_sec && game_sec < EVENING_TIME;
		}

		public bool ChCustomerAppearTime()
		{
			return ChAmongTime(CUSTOMER_APPEAR_START, CUSTOMER_APPEAR_END);
		}

		// 通行人の出る時間
		public bool ChPasserAppearTime()
		{
			return ChAmongTime(MORNING_TIME, CUSTOMER_RETURN_NIGHT);
		}

		// 入口に行列を作れる時間
		public bool ChCustomerProcessionTime()
		{
			return ChAmongTime(CUSTOMER_APPEAR_START, CUSTOMER_PROCESSION_END);
		}

		// 時刻がstart以上end未満(24:00をまたいでもよい)
		public bool ChAmongTime(int start, int end)
		{
			return ChAmongTime(start, end, game_sec);
		}

		/// <summary>
		/// Half-open range; when start &gt; end it wraps midnight, e.g. 138 to 60 is true for
		/// 138..143 and 0..59, and start == end is empty.
		/// </summary>
		private static bool ChAmongTime(int start, int end, int sec)
		{
			if (start <= end) {
				return start <= sec && sec < end;
			}
			return start <= sec || sec < end;
		}

		// このフレームで時刻がtimeを過ぎた
		public bool ChThroughTimeJust(int time)
		{
			// No movement this frame means nothing was passed, even when game_sec equals time.
			if (pri_sec_ == game_sec) {
				return false;
			}
			// Shifts the range by one so the slot just reached counts and the old one does not:
			// moving from 59 to 61 fires for 60 and 61 but not 59, and the wrap at 144 is handled
			// by ChAmongTime.
			return ChAmongTime((pri_sec_ + 1) % 144, (game_sec + 1) % 144, time % 144);
		}

		// 時間を進める
		private void ProcTime()
		{
			// Updated even while time is stopped, so a paused clock reports no passed times.
			pri_sec_ = game_sec;
			if (FLG_PROCESSTIME == 0) {
				return;
			}
			int add;
			// The step per frame depends on the period: business hours, after closing, before
			// 6:00, or 6:00 until opening.
			if (ChBusinessHour()) {
				add = AppData.FRAME_TIME1;
			} else if (game_sec >= CLOSE_TIME * 6) {
				add = AppData.FRAME_TIME2;
			} else if (game_sec < MORNING_TIME) {
				add = AppData.FRAME_TIME3;
			} else {
				add = AppData.FRAME_TIME4;
			}
			apdat_.save_.ints[AppData.SAVEI_TIME] += add;
			// The same step is passed to SubForm.Update_managePlan, keeping it in step with the
			// clock.
			SubForm.Update_managePlan(add);
			bool nextMonth = false;
			// Subtracting rather than zeroing keeps the overshoot in the new day.
			if (apdat_.save_.ints[AppData.SAVEI_TIME] >= AppData.WEEK_SECOND) {
				apdat_.save_.ints[AppData.SAVEI_TIME] -= AppData.WEEK_SECOND;
				nextMonth = true;
			}
			// SAVEI_WEEK is recomputed every frame from the time, scaled by ONE_DAY_WEEK /
			// WEEK_SECOND.
			apdat_.save_.ints[AppData.SAVEI_WEEK] = apdat_.save_.ints[AppData.SAVEI_TIME] * AppData.ONE_DAY_WEEK / AppData.WEEK_SECOND;
			game_sec = AppData.Clamp(apdat_.save_.ints[AppData.SAVEI_TIME] * 144 / AppData.WEEK_SECOND, 0, 143);
			// NextMonth runs after game_sec is updated, so anything it opens sees the new time.
			if (nextMonth) {
				NextMonth();
			}
		}

		// 月が変わる(1日が1ヵ月)
		private void NextMonth()
		{
			// 給料日
			int pay = p_data.GetSalaryPay();
			if (pay > 0) {
				// 今月働いてから控え室にいる店員の分も払ったか
				bool payRest = false;
				for (int i = 0; i < p_data.clerks_stock.Size(); i++) {
					if (apdat_.clerkData_[((JInteger)p_data.clerks_stock.ElementAt(i)).IntValue()].goWorkMonthNum_ != 0) {
						payRest = true;
						break;
					}
				}
				apdat_.SubMoney(pay, PlayerData.REPORT_CLERK);
				p_data.ResetClerkWorkMonthNum();
				// Once EVENT_SALARY_PAY has run, later paydays play EVENT_SALARY_PAY2.
				if (apdat_.CheckAlreadyEvent(AppData.EVENT_SALARY_PAY)) {
					apdat_.ExecEvent(AppData.EVENT_SALARY_PAY2, YEN("円", pay), null);
				} else {
					apdat_.ExecEvent(AppData.EVENT_SALARY_PAY, YEN("円", pay), null);
				}
				if (payRest) {
					apdat_.ExecEvent(AppData.EVENT_SALARY_PAY_REST);
				}
				// 給料の窓は給料日の会話の後
				apdat_.Push(new SubForm(SubForm.TYPE_PAYSALARY));
			}

			// 今月の収支(店の売上と建設費・店員・投資・その他)が赤字なら、初めての時に知らせる
			int nowMonth = apdat_.save_.ints[AppData.SAVEI_MONTH];
			// Adds income minus spending at [i][0][nowMonth] for every entry of both tables;
			// nowMonth is read before SAVEI_MONTH advances below.
			long balance = 0;
			for (int i = 0; i < p_data.player_income.Length; i++) {
				balance += p_data.player_income[i][0][nowMonth][0] - p_data.player_income[i][0][nowMonth][1];
			}
			for (int i = 0; i < p_data.player_report.Length; i++) {
				balance += p_data.player_report[i][0][nowMonth][0] - p_data.player_report[i][0][nowMonth][1];
			}
			if (balance < 0 && !apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_LOSS)) {
				apdat_.ExecEvent(AppData.EVENT_INIT_LOSS);
			}

			// Months run 0..11; rolling past 11 calls NextYear before SAVEI_MONTH is written, so
			// NextYear still sees the old month.
			int month = apdat_.save_.ints[AppData.SAVEI_MONTH] + 1;
			if (month >= 12) {
				month = 0;
				NextYear();
			}
			apdat_.save_.ints[AppData.SAVEI_MONTH] = month;
			// Clears the new month's visitor count for each entry before it begins.
			for (int i = 0; i < p_data.player_restComeNum.Length; i++) {
				p_data.player_restComeNum[i][month] = 0;
			}

			// 仕入れ
			for (int i = 0; i < p_data.now_store.Length; i++) {
				if (p_data.now_store[i] != null) {
					data.Menu.StockMenuSet(i, -1);
				}
			}
			offMonth_ = -1;

			// オートセーブ
			apdat_.SaveGame(true);
		}

		// 年が変わる
		private void NextYear()
		{
			// 年間売上
			long yearIncome = 0;
			// Counts only player_income, over every month, before MoveLastYear clears it.
			for (int i = 0; i < p_data.player_income.Length; i++) {
				for (int k = 0; k < p_data.player_income[i][0].Length; k++) {
					yearIncome += p_data.player_income[i][0][k][0] - p_data.player_income[i][0][k][1];
				}
			}
			if (yearIncome > p_data.player_yearhighIncome) {
				p_data.player_yearhighIncome = yearIncome;
			}

			// 今年の収支を去年へ
			MoveLastYear(p_data.player_income);
			MoveLastYear(p_data.player_report);

			apdat_.save_.ints[AppData.SAVEI_YEAR]++;
			offYear_ = -1;

			// エンディング
			if (apdat_.save_.ints[AppData.SAVEI_YEAR] >= AppData.ENDING_YEAR && apdat_.save_.ints[AppData.SAVEI_ENDING] == 0) {
				// Setting SAVEI_ENDING makes the ending run once; later years skip it.
				apdat_.save_.ints[AppData.SAVEI_ENDING] = 1;
				apdat_.sysSave_.ints[AppData.SYSSAVEI_OPEN_HIGHSPEED] = 1;
				p_data.SetClearPoint();
				Push(new SubForm(SubForm.TYPE_CLEARPOINT));
				apdat_.ExecEvent(AppData.EVENT_ED_1, apdat_.save_.strs[AppData.SAVES_NAME], null);
			}
		}

		/// <summary>
		/// [i][0] is this year and [i][1] last year; each value is copied to last year, then
		/// zeroed, so last year's arrays must be at least as long.
		/// </summary>
		private static void MoveLastYear(int[][][][] ary)
		{
			for (int i = 0; i < ary.Length; i++) {
				for (int k = 0; k < ary[i][0].Length; k++) {
					for (int l = 0; l < ary[i][0][k].Length; l++) {
						ary[i][1][k][l] = ary[i][0][k][l];
						ary[i][0][k][l] = 0;
					}
				}
			}
		}

		//===========================================================================================================
		// 更新
		//===========================================================================================================
		public override bool Update()
		{
			base.Update();
			// Nothing advances while another form is on top, so time stops under menus and
			// subscreens.
			if (!apdat_.IsTopForm(this)) {
				return true;
			}
			// The modulo wraps frame_ to 0 before it can overflow; Draw uses it for the cursor
			// bob.
			frame_ = (frame_ + 1) % Int32.MaxValue;

			// Soft labels are reset whenever the right label no longer matches what this form
			// sets.
			if (!AppData.softLabels_[softLabels_[1]].Equals(canvas_.GetSoftLabelR())) {
				SetSoftLabel();
			}

			// 時間
			ProcTime();
			// These run after ProcTime so their time checks see this frame's movement.
			Update_openSe();
			Update_open();
			Update_report();

			// 店と人
			Map[] maps = apdat_.GetMaps();
			// Every open store's map updates, not only the one on screen.
			for (int i = 0; i < p_data.now_store.Length; i++) {
				if (p_data.now_store[i] == null || maps[i] == null) {
					continue;
				}
				maps[i].Update();
			}
			apdat_.hm.Update();

			p_data.Update_studyKitchen();
			apdat_.UpdateEffect(AppData.EFF_FLG_GAME | AppData.EFF_FLG_GAME_MAPALL);
			apdat_.UpdatePassiveScript();

			// ポップアップと日数待ちのイベント
			apdat_.UpdatePopup();
			apdat_.UpdateDelayEvent();

			// 店の明かりが変わったらマップを描き直す
			int dark = GetDarkState(maps[apdat_.GetNowStoreIndex()]);
			// A change in any bit of GetDarkState triggers a full offscreen repaint.
			if (dark != offDark_) {
				offDark_ = dark;
				SetAllDraw();
			}

			// テスト機能
			if (apdat_.test_.Ch_mode()) {
				// In test mode the test tool takes input and the normal input below is skipped.
				apdat_.test_.Update();
				apdat_.test_.Update_controlMode();
				return true;
			}

			// 入力
			if (!apdat_.IsTopForm(this)) {
				// Checked again because calls above, such as NextMonth, can push a form during
				// this frame.
				return true;
			}
			if (Config.DEBUG_CMD && canvas_.CheckKeyPulse(MyCanvasBase.KEY_DEBUG_F1)) {
				return Push(new DebugForm());
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MENU)) {
				return Push(new SubForm(SubForm.TYPE_MAIN_MENU));
			}
			if (p_data.nowStoreNum > 1 && canvas_.CheckKeyPulse(MyCanvasBase.KEY_SOFT1)) {
				// 店舗の切替
				return Push(new SubForm(SubForm.TYPE_MAPCHANGE));
			}
			Update_cursor();
			if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) {
				// c_data[4] comes from Update_cursor: 1 opens the guest under the cursor, 2 the
				// table, 0 does nothing.
				if (c_data[4] == 1) {
					// お客さん情報
					SubForm sub = new SubForm(SubForm.TYPE_GUEST_INFO);
					sub.human_job = 0;
					sub.human_index = c_data[3];
					return Push(sub);
				} else if (c_data[4] == 2) {
					// テーブル情報
					SubForm sub = new SubForm(SubForm.TYPE_TABLE_INFO);
					sub.setMath_index = c_data[2];
					return Push(sub);
				}
			}
			p_data.Update_btmBar();
			return true;
		}

		// 開店前にBGMを止め、開店音の後に戻す
		private void Update_openSe()
		{
			// Fires once when 9:40 is passed; openSeCnt_ then restarts the BGM openSe_bgmReStart
			// frames later.
			if (ChThroughTimeJust(openSe_fadeInStart)) {
				if (apdat_.resSound_ != null && apdat_.resSound_.sound != null) {
					apdat_.resSound_.sound[p_data.bgmId_].Stop();
				}
				openSeCnt_ = AppData.ClampMin(openSe_bgmReStart, 1);
			}
			if (openSeCnt_ > 0) {
				openSeCnt_--;
				if (openSeCnt_ == 0) {
					apdat_.PlayBgm(p_data.bgmId_);
				}
			}
		}

		// 開店の時、ホール・キッチンに店員がいない店やメニューのない店を知らせる
		private void Update_open()
		{
			// Runs once as the clock passes opening time; popups number stores from 1, and each
			// introductory event plays only if it has not run before.
			if (!ChThroughTimeJust(OPEN_TIME * 6)) {
				return;
			}
			for (int i = 0; i < p_data.now_store.Length; i++) {
				Store st = p_data.now_store[i];
				if (st == null) {
					continue;
				}
				if (!ChAnyOther(st.clerk_hall, ClerkData.CLERK_NONE)) {
					apdat_.AddPopupMessage(AppData.PUPID_NONE_HALL, "" + (i + 1));
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_NONE_HALL)) {
						apdat_.ExecEvent(AppData.EVENT_INIT_NONE_HALL);
					}
				}
				if (!ChAnyOther(st.clerk_kitchen, ClerkData.CLERK_NONE)) {
					apdat_.AddPopupMessage(AppData.PUPID_NONE_KITCHEN, "" + (i + 1));
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_NONE_KITCHEN)) {
						apdat_.ExecEvent(AppData.EVENT_INIT_NONE_KITCHEN);
					}
				}
				if (!ChAnyOther(st.menu_set, Store.MENU_NONE)) {
					apdat_.AddPopupMessage(AppData.PUPID_NONE_MENU, "" + (i + 1));
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_NONE_MENU)) {
						apdat_.ExecEvent(AppData.EVENT_INIT_NONE_MENU);
					}
				}
			}
		}

		// ary に none 以外の値があるか
		public static bool ChAnyOther(int[] ary, int none)
		{
			// An empty array gives false, so a store with no slots counts as having none set.
			for (int i = 0; i < ary.Length; i++) {
				if (ary[i] != none) {
					return true;
				}
			}
			return false;
		}

		// 夜中の収支報告
		private void Update_report()
		{
			// Starts the report when 1:00 passes and SAVEI_REPORT is 0, resetting the counter to
			// the slide-in phase.
			if (apdat_.save_.ints[AppData.SAVEI_REPORT] == 0 && ChThroughTimeJust(KIT_REPORT_START)) {
				p_data.SetRestIncome();
				reportCnt_ = 0;
				reportEnd_ = false;
			}
			if (!p_data.report_flgDisp) {
				return;
			}
			// The counter runs while shown; passing KIT_REPORT_END restarts it for the slide-out,
			// and after KIT_REPORT_END_T frames the report hides.
			reportCnt_++;
			if (!reportEnd_ && ChThroughTimeJust(KIT_REPORT_END)) {
				reportEnd_ = true;
				reportCnt_ = 0;
			}
			if (reportEnd_ && reportCnt_ >= KIT_REPORT_END_T) {
				p_data.report_flgDisp = false;
				reportEnd_ = false;
			}
		}

		// カーソル移動(カメラが追いかける)
		private void Update_cursor()
		{
			Camera camera = apdat_.camera;
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			int dx = 0;
			int dy = 0;
			if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { dx = -1; }
			if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { dx = 1; }
			if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) { dy = -1; }
			if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) { dy = 1; }
			if (dx != 0 || dy != 0) {
				// Positions are counted in cells, address*DIV_NUM + cell, so a move across a
				// boundary carries into the address; if DIV_NUM is 4, address 3 cell 3 moving
				// right becomes address 4 cell 0.
				int cx = camera.cursor_address[0] * MoveNode.DIV_NUM + camera.cursor_cell[0] + dx;
				int cy = camera.cursor_address[1] * MoveNode.DIV_NUM + camera.cursor_cell[1] + dy;
				address_[0] = cx / MoveNode.DIV_NUM;
				address_[1] = cy / MoveNode.DIV_NUM;
				// Negatives are rejected first because integer division maps -1 to address 0,
				// which ChInMap would accept.
				if (cx >= 0 && cy >= 0 && map.ChInMap(address_)) {
					camera.cursor_address[0] = address_[0];
					camera.cursor_address[1] = address_[1];
					camera.cursor_cell[0] = cx % MoveNode.DIV_NUM;
					camera.cursor_cell[1] = cy % MoveNode.DIV_NUM;
				}
			}
			SetCursorScreenPos();

			// カメラ
			int camX = (int)Camera.pos.x_;
			int camY = (int)Camera.pos.y_;
			// The camera closes a quarter of the gap each frame and snaps once that quarter rounds
			// to 0; a gap of 10 shrinks to 8, 6, 5, 4, 3, then snaps.
			int nx = camX + (c_data[0] - camX) / 4;
			int ny = camY + (c_data[1] - camY) / 4;
			if (nx == camX) { nx = c_data[0]; }
			if (ny == camY) { ny = c_data[1]; }
			if (nx != camX || ny != camY) {
				// old_pos changes only when the camera actually moves.
				Camera.old_pos.x_ = Camera.pos.x_;
				Camera.old_pos.y_ = Camera.pos.y_;
				Camera.pos.x_ = nx;
				Camera.pos.y_ = ny;
			}

			// カーソルの下にあるもの
			c_data[4] = 0;
			c_data[3] = -1;
			// Squared distance starts at 400, so only people within 20 screen units count and the
			// nearest wins.
			int near = 20 * 20;
			java.util.Vector humans = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
			for (int i = 0; i < humans.Size(); i++) {
				Human human = (Human)humans.ElementAt(i);
				// Only people with job 0 and a data index are candidates.
				if (human.job != 0 || human.data_index == -1) {
					continue;
				}
				int hx = human.screen_pos[0] - c_data[0];
				int hy = human.screen_pos[1] - c_data[1];
				if (hx * hx + hy * hy < near) {
					near = hx * hx + hy * hy;
					c_data[3] = i;
				}
			}
			c_data[2] = map.ChInSetMath();
			// A person under the cursor takes priority over a table.
			if (c_data[3] != -1) {
				c_data[4] = 1;
			} else if (c_data[2] != -1) {
				c_data[4] = 2;
			}
		}

		private void SetCursorScreenPos()
		{
			Camera camera = apdat_.camera;
			// Packs the cell as row*DIV_NUM + column for ConvertAddressAndCellToScreen.
			int cell = camera.cursor_cell[1] * MoveNode.DIV_NUM + camera.cursor_cell[0];
			Camera.ConvertAddressAndCellToScreen(apdat_.GetNowStoreIndex(), camera.cursor_address[0], camera.cursor_address[1], cell, screen_pos);
			c_data[0] = screen_pos[0];
			c_data[1] = screen_pos[1];
		}

		// 店の明かりの状態
		private int GetDarkState(Map map)
		{
			// Bits: 1 daylight, 2 business hours, 4 customers inside, 8 shutter down.
			int dark = 0;
			if (ChDaytime()) { dark |= 1; }
			if (ChBusinessHour()) { dark |= 2; }
			if (map.ChCustomerInStore()) { dark |= 4; }
			if (BitUtil.Check(map.flag_, Map.FLG_SHUTTER)) { dark |= 8; }
			return dark;
		}

		// マップチップを暗く描くか
		public bool ChMapChipDark(ChipModel model, bool not_businessHour, bool not_instore, bool closeShutter)
		{
			// Daylight is never dark; at night a closed shutter always is, otherwise only when the
			// store is closed and nobody is inside.
			if (ChDaytime()) {
				return false;
			}
			if (closeShutter) {
				return true;
			}
			return not_businessHour && not_instore;
		}

		// マップ全体を描き直す
		public void SetAllDraw()
		{
			allDraw_ = true;
		}

		//===========================================================================================================
		// 描画
		//===========================================================================================================
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			int storeIndex = apdat_.GetNowStoreIndex();
			Map map = apdat_.GetMaps()[storeIndex];

			// Clears to black before the offscreen image and the layers above it are drawn.
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, GAME_VIEW_W, GAME_VIEW_H);

			// マップ(床などはオフスクリーン)
			Draw_offscreen(map);
			g.DrawImage(imgMap_, 0, 0);
			map.Draw_mapChip(g, false);
			map.Draw_setMath(g);
			apdat_.hm.Draw(g);
			apdat_.DrawGameObject(g);

			// 夜の暗さ
			if (!ChDaytime()) {
				// Dawn, 4:00 to 6:00, is checked first and uses the lightest shade; the shade
				// covers only the view below the top bar.
				int alpha = W_ALPHA1;
				if (ChAmongTime(DAWN_TIME, MORNING_TIME)) {
					alpha = W_ALPHA3;
				} else if (!ChBusinessHour() && !map.ChCustomerInStore()) {
					alpha = W_ALPHA2;
				}
				if (alpha > 0) {
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 40, alpha));
					g.FillRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
				}
			}

			apdat_.DrawEffect(g, AppData.EFF_FLG_GAME);

			// カーソル
			if (!apdat_.test_.Ch_mode()) {
				screen_pos[0] = c_data[0];
				screen_pos[1] = c_data[1];
				Camera.ConvertScreenToCamera(screen_pos, camera_pos);
				// Bobs the cursor one unit down for 10 of every 20 frames.
				int dy = (frame_ % 20 < 10) ? 0 : 1;
				apdat_.DrawSeb(g, camera_pos[0], camera_pos[1] + dy, apdat_.resCom_.seb[AppData.RESCOM_SEB_SELECT00], apdat_.resCom_.img[AppData.RESCOM_IMG_CUSSOR], 0);
			}

			// デバッグ表示
			if (Map.FLG_DEBUG_LINE_AND_POINT == 1) {
				map.TestDraw_MoveNode(g);
			}
			if (SHOW_CHUUSER == 1) {
				apdat_.hm.Draw_chUserTablePasent(g, storeIndex);
			}

			// 深夜研究と下部バー
			p_data.Draw_studyKitchen(g, 0, 0, false);
			apdat_.DrawEffect(g, AppData.EFF_FLG_GAME_MAPALL);
			p_data.Draw_btmBar(g);

			if (p_data.report_flgDisp) {
				Draw_report(g);
			}

			Draw_topBar(g);

			apdat_.DrawPopup(g);

			// テスト機能
			apdat_.test_.Test_adjustObjPos_draw(g);
			apdat_.test_.Draw_controlMode(g);
			apdat_.test_.Draw_controlMode2(g);

			Draw_debug(g);

			// メニューを開いている時の背景
			bririlin.unity.form.FormBase top = formMan_.GetTopForm();
			// When a menu SubForm is on top, the whole screen is dimmed with MENU_BACK; alpha 0
			// turns this off.
			if (top != this && top.GetId() == AppData.FORMID_SUB && ((SubForm)top).IsMenu() && MENU_BACK[3] > 0) {
				g.SetColor(Graphics.GetColorOfRGB(MENU_BACK[0], MENU_BACK[1], MENU_BACK[2], MENU_BACK[3]));
				g.FillRect(0, 0, GAME_VIEW_W, GAME_VIEW_H);
			}
		}

		// 床・壁などをオフスクリーンへ
		private void Draw_offscreen(Map map)
		{
			// Recreates the offscreen when it is missing or the game size has changed, forcing a
			// full repaint.
			if (imgMap_ == null || imgMap_.GetWidth() != GAME_VIEW_W || imgMap_.GetHeight() != GAME_VIEW_H) {
				if (graMap_ != null) {
					graMap_.Dispose(true);
				}
				imgMap_ = Image.CreateImage(GAME_VIEW_W, GAME_VIEW_H, Image.Format.RGB24, Image.Filter.Default);
				graMap_ = imgMap_.GetGraphics();
				allDraw_ = true;
			}
			int camX = (int)Camera.pos.x_;
			int camY = (int)Camera.pos.y_;
			int dx = camX - offCamX_;
			int dy = camY - offCamY_;
			// An unchanged camera with no pending full redraw keeps the cached image.
			if (!allDraw_ && dx == 0 && dy == 0) {
				return;
			}
			// Moves smaller than the view shift the cached image and repaint only the exposed
			// strips; dx 8 shifts it 8 left and asks for an 8-wide strip on the right, while
			// larger moves or DISP_COPAREA 0 repaint everything.
			if (!allDraw_ && DISP_COPAREA == 1 && JMath.Abs(dx) < VIEW_W && JMath.Abs(dy) < VIEW_H) {
				// ずらして、空いたところだけ描く
				graMap_.DrawImage(imgMap_, -dx, dy);
				drawRect_[0] = (dy > 0) ? dy : 0;
				drawRect_[1] = (dx > 0) ? dx : 0;
				drawRect_[2] = (dy < 0) ? -dy : 0;
				drawRect_[3] = (dx < 0) ? -dx : 0;
				map.Draw_offscreen2(graMap_, drawRect_);
			} else {
				graMap_.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
				graMap_.FillRect(0, 0, GAME_VIEW_W, GAME_VIEW_H);
				map.Draw_offscreen(graMap_);
			}
			// Game objects go into the offscreen after the floor in both branches.
			apdat_.DrawGameObject(graMap_);
			offCamX_ = camX;
			offCamY_ = camY;
			allDraw_ = false;
		}

		// 下部バーの背景
		public void Draw_btmBarParts(Graphics g, int type, int x, int y, int w)
		{
			Image back = apdat_.resCom_.img[AppData.RESCOM_IMG_BTM_BACK];
			Image sharp = apdat_.resCom_.img[AppData.RESCOM_IMG_BTM_SHARP];
			int sw = sharp.GetWidth();
			int bw = AppData.ClampMin(back.GetWidth(), 1);
			// Tiles the background between two end caps of width sw, cutting the last tile to fit;
			// bw is at least 1 so the loop always advances, and the right cap is drawn flipped.
			for (int dx = sw; dx < w - sw; dx += bw) {
				int len = AppData.Min(bw, w - sw - dx);
				g.DrawImage(back, x + dx, y, 0, 0, len, back.GetHeight());
			}
			g.DrawImage(sharp, x, y);
			g.SetFlipMode(1);
			g.DrawImage(sharp, x + w - sw, y);
			g.SetFlipMode(0);
		}

		// 上部バー(年・月・時刻・季節・所持金)
		private void Draw_topBar(Graphics g)
		{
			int year = apdat_.save_.ints[AppData.SAVEI_YEAR];
			int month = apdat_.save_.ints[AppData.SAVEI_MONTH];
			int season = apdat_.GetSeason(month);
			long money = apdat_.save_.lngs[AppData.SAVEL_MONEY];
			if (offYear_ != year || offMonth_ != month) {
				offYear_ = year;
				offMonth_ = month;
				// Year and month are stored from 0, so 1 is added for display.
				topDate_ = LT("<0>年", year + 1) + " " + LT("<0>月", month + 1);
			}
			if (offHour_ != game_sec) {
				offHour_ = game_sec;
				// Hour and tens of minutes without padding: slot 57 gives 9:30 and slot 5 gives
				// 0:50.
				topHour_ = (game_sec / 6) + ":" + (game_sec % 6) + "0";
			}
			if (offSeason_ != season) {
				offSeason_ = season;
				topSeason_ = LT(SEASON_STR[season]);
			}
			if (offMoney_ != money) {
				offMoney_ = money;
				topMoney_ = YEN("円", money);
			}

			g.DrawImage(apdat_.resCom_.img[AppData.RESCOM_IMG_TOP_BAR], 0, 0, 0, 0, GAME_VIEW_W, VIEW_Y);
			apdat_.DrawSeb(g, 4, 1, apdat_.resCom_.seb[AppData.RESCOM_SEB_TOP_MONTH], apdat_.resCom_.img[AppData.RESCOM_IMG_TOP_MONTH], month);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(topDate_, 20, 1);
			g.DrawString(topHour_, 100, 1);
			g.DrawString(topSeason_, 136, 1);
			g.DrawString(topMoney_, GAME_VIEW_W - 4, 1, Graphics.RIGHT);
		}

		// 収支報告(今年の月ごとの収支)
		private void Draw_report(Graphics g)
		{
			int h = 0;
			if (reportEnd_) {
				// GameUtil.RateConvert turns reportCnt_ into h, running from 100 toward 0 while
				// sliding in and from 0 toward 100 while sliding out; the window is pushed down by
				// h*2.
				h = GameUtil.RateConvert(reportCnt_, 0, KIT_REPORT_END_T, 0, 100, true);
			} else {
				h = GameUtil.RateConvert(reportCnt_, 0, KIT_REPORT_START_T, 100, 0, true);
			}
			int oy = h * 2;
			apdat_.DrawWindow(g, 216, 140, 0, "収支報告", oy);
			int baseX = 26;
			int baseY = 100 + oy + VIEW_Y / 2;
			// The scale is restIncome_max times the number of entries, at least 1; a month's bar
			// is at most 40 high, blue above the baseline for non-negative totals and red below
			// for losses.
			int max = AppData.ClampMin(p_data.restIncome_max * p_data.restIncome.Length, 1);
			long total = 0;
			for (int k = 0; k < 12; k++) {
				int sum = 0;
				for (int i = 0; i < p_data.restIncome.Length; i++) {
					// Adds month k of this year across every entry.
					sum += p_data.restIncome[i][0][k];
				}
				total += sum;
				int len = GameUtil.RateConvert(JMath.Abs(sum), 0, max, 0, 40, true);
				if (sum >= 0) {
					g.SetColor(Graphics.GetColorOfRGB(60, 100, 200));
					g.FillRect(baseX + k * 16, baseY - len, 10, len);
				} else {
					g.SetColor(Graphics.GetColorOfRGB(200, 60, 60));
					g.FillRect(baseX + k * 16, baseY, 10, len);
				}
			}
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawLine(baseX - 4, baseY, baseX + 12 * 16, baseY);
			g.DrawString(LT("<0>年", apdat_.save_.ints[AppData.SAVEI_YEAR] + 1), 30, baseY + 44);
			g.DrawString(YEN("円", total), 214, baseY + 44, Graphics.RIGHT);
		}

		// デバッグ表示
		private void Draw_debug(Graphics g)
		{
			int y = VIEW_Y + 2;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			if (SHOW_FPS == 1) {
				fpsCnt_++;
				long now = JSystem.CurrentTimeMillis();
				// Shows the number of draws counted over each span of at least one second.
				if (now - fpsTime_ >= 1000) {
					fps_ = fpsCnt_;
					fpsCnt_ = 0;
					fpsTime_ = now;
				}
				g.DrawString("FPS:" + fps_, 4, y);
				y += 14;
			}
			if (SHOW_MEMORY == 1) {
				// GC.GetTotalMemory(false) reports managed heap bytes without forcing a
				// collection.
				g.DrawString("MEM:" + (GC.GetTotalMemory(false) / 1024) + "K", 4, y);
				y += 14;
			}
			if (SHOW_PDTIME == 1) {
				HumanManager hm = apdat_.hm;
				g.DrawString("T:" + hm.PROCTIME_TASK + " H:" + hm.PROCTIME_HUMAN + " C:" + hm.PROCTIME_CLERK + " G:" + hm.PROCTIME_GROUP, 4, y);
			}
		}
	}
}
