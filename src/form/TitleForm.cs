/*
 * Title screen: a top menu either pushes other forms or enters one of three slot-list states
 * (continue, new game, delete), where select_ picks a save row. Confirmation dialogs store their
 * purpose in dialogAction_ before being pushed, and ResultDialog acts on that value when the
 * result comes back. Save presence, names, money and dates are read from apdat_.sysSave_.
 * Separately from the menus, up to three decorative walkers cross the background, each a scripted
 * Human whose slot is freed again through ResetHobjExist.
 */
using System;
using java.lang;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using main;
using game;

namespace form
{
	/* タイトル画面 */
	public class TitleForm : MyFormBase {
		/// <summary>
		/// Each slot-list STATE_ value is one more than its TMENU_ entry; the back key and the
		/// slot-list title both rely on state_ - 1.
		/// </summary>
		const int STATE_TOP			= 0; // タイトルメニュー
		const int STATE_CONTINUE	= 1; // 続きから（スロット選択）
		const int STATE_NEWGAME		= 2; // 最初から（スロット選択）
		const int STATE_DELETE		= 3; // 削除する（スロット選択）

		// タイトルメニューの並び（SubForm.TITLE_MENUS）
		const int TMENU_CONTINUE	= 0;
		const int TMENU_NEWGAME		= 1;
		const int TMENU_DELETE		= 2;
		const int TMENU_MANUAL		= 3;
		const int TMENU_RANKING		= 4;
		const int TMENU_CONFIG		= 5;
		const int TMENU_EXIT		= 6;

		// 歩く人
		const int HOBJ_MAX = 3;
		const int HOBJ_SPEED = 2;

		// ソフトラベル設定
		static readonly int[][] softLabels_ = new int[][] {
			new int[] { 0, 0, }, //  0:TOP
			new int[] { 0, 2, }, //  1:CONTINUE
			new int[] { 0, 2, }, //  2:NEWGAME
			new int[] { 0, 2, }, //  3:DELETE
		};

		public ResourceManager resTitle_;
		public string newGameName_ = "まんぷく亭";
		/// <summary>
		/// Slot chosen for a new game, recorded whether or not that slot already holds data.
		/// </summary>
		public int selectSave_;

		int state_;
		int select_;
		int frame_;
		int dialogAction_;	// 0:なし 1:削除の確認 2:上書きの確認 3:終了の確認

		Human[] hobj_ = new Human[HOBJ_MAX];
		bool[] hobjExist_ = new bool[HOBJ_MAX];

		public TitleForm() : base(1) {
		}

		public override String ToString() {
			return "TitleForm:" + state_;
		}

		public override bool Init() {
			base.Init();
			for (int i = 0; i < HOBJ_MAX; i++) {
				hobjExist_[i] = false;
			}
			// Dropping any old dialog reference keeps a stale result from being handled after
			// re-entry.
			dialog_ = null;
			ChangeState(STATE_TOP);
			apdat_.PlayBgm(AppData.RESSOUND_SND_BGM_TITLE);
			return true;
		}

		/// <summary>
		/// Reapplies the current state's soft labels; state and selection stay as they were.
		/// </summary>
		public override bool Resume() {
			SetSoftLabel();
			return true;
		}

		public override bool Update() {
			base.Update();
			frame_ = (frame_ + 1) % Int32.MaxValue;
			UpdateHobj();
			// Walkers animate even under other forms, but input is handled only while this form is
			// on top.
			if (!apdat_.IsTopForm(this)) {
				return true;
			}
			// The reference is cleared before dispatch, so each result is handled exactly once.
			if (dialog_ != null) {
				int result = dialog_.result_;
				dialog_ = null;
				return ResultDialog(result);
			}
			if (state_ == STATE_TOP) {
				int num = SubForm.TITLE_MENUS.Length;
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
					// Wraps around, so pressing up from row 0 goes to the last entry.
					select_ = (select_ - 1 + num) % num;
				} else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
					select_ = (select_ + 1) % num;
				} else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) {
					return SelectMenu(select_);
				}
			} else {
				// A new game lists only the two manual slots; the other lists add the two
				// auto-saves as rows 2–3.
				int num = (state_ == STATE_NEWGAME) ? 2 : 4;
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
					select_ = (select_ - 1 + num) % num;
				} else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
					select_ = (select_ + 1) % num;
				} else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) {
					// Row 3, for example, maps to slot 1 of the auto-saves.
					return SelectSlot(select_ % 2, select_ >= 2);
				} else if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
					// Going back selects the menu entry that opened the list; STATE_DELETE (3)
					// returns with select_ 2, which is TMENU_DELETE. select_ is set after
					// ChangeState because ChangeState resets it to 0.
					int back = state_ - 1;
					ChangeState(STATE_TOP);
					select_ = back;
				}
			}
			return true;
		}

		private bool SelectMenu(int index) {
			switch (index) {
				case TMENU_CONTINUE:
					ChangeState(STATE_CONTINUE);
					break;
				case TMENU_NEWGAME:
					ChangeState(STATE_NEWGAME);
					break;
				case TMENU_DELETE:
					ChangeState(STATE_DELETE);
					break;
				case TMENU_MANUAL:
					return Push(new SubForm(SubForm.TYPE_MANUAL));
				case TMENU_RANKING:
					return Push(new RankForm());
				case TMENU_CONFIG:
					return Push(new SubForm(SubForm.TYPE_CONFIG));
				case TMENU_EXIT:
					// Tag 3 makes ResultDialog terminate when the dialog returns 0.
					dialogAction_ = 3;
					return Push("ゲームを終了しますか？", SubForm.BUTTONSTR_HAI_IIE, 1);
			}
			return true;
		}

		private bool SelectSlot(int slot, bool auto) {
			bool exist = ExistSave(slot, auto);
			if (state_ == STATE_CONTINUE) {
				if (!exist) {
					return Push(SubForm.MakeDialog("データがありません"));
				}
				// A failed load clears save_ and shows an error; only a successful load switches
				// to apdat_.frmGame_.
				try {
					apdat_.LoadGame(slot, auto);
				} catch (System.Exception e) {
					if (bririlin.common.cfg.Config.PRINT) {
						Log.Info(e);
					}
					apdat_.save_ = null;
					return Push(SubForm.MakeDialog("ロードに失敗しました"));
				}
				return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
			}
			if (state_ == STATE_NEWGAME) {
				selectSave_ = slot;
				if (exist) {
					dialogAction_ = 2;
					return Push(LT("ｽﾛｯﾄ<0>のデータを上書きしますか？", slot + 1), SubForm.BUTTONSTR_HAI_IIE, 1);
				}
				return Push(new SubForm(SubForm.TYPE_NEWGAME));
			}
			// STATE_DELETE
			if (!exist) {
				return Push(SubForm.MakeDialog("データがありません"));
			}
			dialogAction_ = 1;
			return Push(LT("<0>を削除しますか？", SlotName(slot, auto)), SubForm.BUTTONSTR_HAI_IIE, 1);
		}

		private bool ResultDialog(int result) {
			int action = dialogAction_;
			dialogAction_ = 0;
			// Only result 0 acts; any other value just clears the pending action.
			if (result != 0) {
				return true;
			}
			if (action == 1) {
				// select_ still holds the row chosen when the dialog opened, because input is
				// ignored while the dialog is on top.
				DeleteSave(select_ % 2, select_ >= 2);
				return Push(SubForm.MakeDialog("削除しました"));
			}
			if (action == 2) {
				return Push(new SubForm(SubForm.TYPE_NEWGAME));
			}
			if (action == 3) {
				return formMan_.Terminate();
			}
			return true;
		}

		// セーブされているかどうか（SaveGameがsysSave_に残す所持金で見る）
		private bool ExistSave(int slot, bool auto) {
			// Manual slots index from SYSSAVES_SAVE1_MONEY, and auto-saves sit 4 entries further
			// on. A null or empty money string means the row is empty.
			string money = apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_MONEY + slot + (auto ? 4 : 0)];
			return money != null && money.Length > 0;
		}

		private void DeleteSave(int slot, bool auto) {
			// Clears the row's date, name and money entries, then writes the system save.
			apdat_.sysSave_.ints[AppData.SYSSAVEI_SAVE1_DATE + slot + (auto ? 5 : 0)] = 0;
			apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_NAME + slot + (auto ? 4 : 0)] = string.Empty;
			apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_MONEY + slot + (auto ? 4 : 0)] = string.Empty;
			apdat_.SaveSystem();
		}

		private string SlotName(int slot, bool auto) {
			if (auto) {
				return LT("ｵｰﾄｾｰﾌﾞ<0>", slot + 1);
			}
			return LT("ｽﾛｯﾄ<0>", slot + 1);
		}

		// 歩く人（台本の最後でResetHobjExistが呼ばれる）
		private void UpdateHobj() {
			// Each free slot starts a walker with a 1 in 60 chance per frame; a new walker also
			// runs its first script step in the same frame.
			for (int i = 0; i < HOBJ_MAX; i++) {
				if (!hobjExist_[i]) {
					if (GameUtil.Random(60) != 0) {
						continue;
					}
					StartHobj(i);
				}
				Human human = hobj_[i];
				human.frame = (human.frame + 1) % Int32.MaxValue;
				human.Script();
			}
		}

		private void StartHobj(int index) {
			Human human = new Human();
			human.id = index;
			human.map_id = 0;
			human.job = Human.JOB_CUSTOMER;
			human.data_index = GameUtil.Random(apdat_.guest_.Length);
			Guest guest = apdat_.guest_[human.data_index];
			// Face and body images are picked at random from the chosen guest's lists.
			human.face_img = guest.face_[GameUtil.Random(guest.face_.Length)];
			human.body_img = guest.body_[GameUtil.Random(guest.body_.Length)];
			bool toRight = GameUtil.Random(2) == 0;
			// Walkers start just outside one side of the 240 area and cross to the other at 2 px
			// per frame. They walk on rows 190, 204 and 218 by index.
			human.pos.x_ = toRight ? -20 : 260;
			human.pos.y_ = 190 + index * 14;
			human.direct = toRight ? 1 : 2;
			human.AddCommandMGMoveX(toRight ? 260 : -20, toRight ? HOBJ_SPEED : -HOBJ_SPEED);
			// Passing the index lets the script's last command free this walker's slot.
			human.AddCommandTitleHObjAnimeReset(index);
			hobj_[index] = human;
			hobjExist_[index] = true;
		}

		public void ResetHobjExist(int id) {
			hobjExist_[id] = false;
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
			int offx = (view_.GetGameWidth() - 240) / 2;
			int offy = (view_.GetGameHeight() - 240) / 2;
			g.SetOrigin(offx, offy);
			try {
				_draw(g);
			} finally {
				g.SetOrigin(0, 0);
			}
		}

		private void _draw(Graphics g) {
			g.DrawImage(resTitle_.img[0], 0, 0);
			for (int i = 0; i < HOBJ_MAX; i++) {
				if (hobjExist_[i]) {
					HumanManager.Draw_human(g, hobj_[i], (int)hobj_[i].pos.x_, (int)hobj_[i].pos.y_);
				}
			}
			// Menus are drawn only while this form is on top.
			if (!apdat_.IsTopForm(this)) {
				return;
			}
			if (state_ == STATE_TOP) {
				int num = SubForm.TITLE_MENUS.Length;
				apdat_.DrawWindow(g, 120, num * 18 + 24, 0, null, -12);
				// Rows are 18 px apart and centered on y 120; with 7 entries the first row sits at
				// 120 - 63 = 57.
				int y = 120 - (num * 18) / 2;
				for (int i = 0; i < num; i++) {
					string str = SubForm.GetMenuStr(SubForm.TITLE_MENUS[i]);
					if (i == select_) {
						g.SetColor(SubForm.SC_WINDOW_SELECT);
						g.FillRect(70, y + i * 18 - 2, 100, 17);
					}
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(str, 120, y + i * 18, 2);
				}
				return;
			}
			// スロット一覧
			int slots = (state_ == STATE_NEWGAME) ? 2 : 4;
			// state_ - 1 picks the menu entry that opened this list as the window title.
			string title = SubForm.GetMenuStr(SubForm.TITLE_MENUS[state_ - 1]);
			apdat_.DrawWindow(g, 220, slots * 40 + 24, 0, title, -12);
			int top = 120 - (slots * 40) / 2 + 4;
			for (int i = 0; i < slots; i++) {
				int slot = i % 2;
				bool auto = i >= 2;
				int y = top + i * 40;
				if (i == select_) {
					g.SetColor(SubForm.SC_WINDOW_SELECT);
					g.FillRect(14, y - 2, 212, 38);
				}
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString(SlotName(slot, auto), 18, y);
				if (!ExistSave(slot, auto)) {
					g.SetColor(SubForm.SC_WINDOW_GRAY);
					g.DrawString("データなし", 120, y + 17, 2);
					continue;
				}
				// Year, month and week are packed as decimal digit pairs and shown one-based, so
				// 10203 shows year 2, month 3, week 4.
				int date = apdat_.sysSave_.ints[AppData.SYSSAVEI_SAVE1_DATE + slot + (auto ? 5 : 0)];
				string name = apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_NAME + slot + (auto ? 4 : 0)];
				long money = long.Parse(apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_MONEY + slot + (auto ? 4 : 0)]);
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(LT("<0>年 <1>月 <2>週", (date / 10000 + 1) + "\t" + (date / 100 % 100 + 1) + "\t" + (date % 100 + 1)), 222, y, 4);
				g.DrawString(name, 18, y + 17);
				g.DrawString(YEN("円", money), 222, y + 17, 4);
			}
		}

		/// <summary>
		/// Every state change moves the cursor to the first row and refreshes the soft labels.
		/// </summary>
		private void ChangeState(int state) {
			state_ = state;
			select_ = 0;
			SetSoftLabel();
		}

		private void SetSoftLabel() {
			int[] labels = softLabels_[state_];
			SetSoftLabel(AppData.softLabels_[labels[0]], AppData.softLabels_[labels[1]], null, null);
		}

		public override int GetTouchValue(int type, int index) {
			return 0;
		}

		public override void SetTouchValue(int type, int value) {
		}
	}
}
