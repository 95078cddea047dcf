/*
 * Runs a timed negotiation minigame: each Update advances both characters' scripts, applies key
 * input to a favor value, and runs a recurring incoming attack that the player can block. The
 * round ends in a win, a loss or a give-up. Init must run first, since it sets favor_, schedules
 * the first attack and creates the two Human objects that Update, _draw and both DrawEffect
 * callbacks index into. End switches to STATE_END. Update then keeps animating for END_TIME
 * frames, pops the form and fires the stored result event. The public level fields are read every
 * frame, except initFavor_lv, which is read only in Init.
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
	/* 料理交渉ミニゲーム */
	public class MiniGameForm : MyFormBase {
		const int STATE_PLAY	= 0;
		const int STATE_END		= 1;

		const int CHARA_TARGET	= 0;	// 交渉相手（左）
		const int CHARA_PLAYER	= 1;	// こちら（右）

		const int FAVOR_RATE		= 100;	// 好感度Lv1あたりの値
		const int APPEAL_POINT		= 150;	// 決定キー1回で上がる好感度
		const int ATTACK_POINT		= 300;	// 攻撃が着弾した時に下がる好感度
		const int GUARD_BONUS		= 100;	// 攻撃を防いだ時のボーナス
		const int ATTACK_INTERVAL	= 60;	// 攻撃の間隔（難度で短くなる）
		const int END_TIME			= 40;	// 結果の表示時間

		const int CHARA_Y			= 150;
		/// <summary>
		/// Resting x of each character, indexed by CHARA_TARGET and CHARA_PLAYER; CHARA_START_X
		/// places them just outside each side of the 240-wide play area so they walk in.
		/// </summary>
		static readonly int[] CHARA_X = new int[] { 80, 160 };
		static readonly int[] CHARA_START_X = new int[] { -20, 260 };

		// デバッグメニューから変えられる設定
		public int target_lv = 0;				// 獲得難度Lv (0～9)
		public int initFavor_lv = 30;			// 初期ターゲット位置Lv (0～99)
		public int goal_lv = 80;				// ゴール位置Lv (0～99)
		public int GAME_LIMIT = 600;			// ゲーム時間（フレーム）
		public int ITEM_ENEMYCHARGE_TIME = 20;	// 攻撃の着弾までのﾌﾚｰﾑ

		int state_;
		int frame_;
		int time_;			// 経過フレーム
		int favor_;			// 好感度（Lv×FAVOR_RATE）
		int attackWait_;	// 次の攻撃まで
		int charge_;		// 攻撃の着弾まで（0なら攻撃なし）
		bool guard_;		// 今の攻撃を防いだか
		int result_event_;	// 終了時のイベント

		Human[] chara_ = new Human[2];

		public MiniGameForm() : base(AppData.FORMID_TEST) {
		}

		public override String ToString() {
			return "MiniGameForm:" + state_;
		}

		public override bool Init() {
			base.Init();
			state_ = STATE_PLAY;
			frame_ = 0;
			time_ = 0;
			// Favor is kept in level×100 units, so the default initFavor_lv of 30 starts the round
			// at 3000.
			favor_ = initFavor_lv * FAVOR_RATE;
			attackWait_ = GetAttackInterval();
			charge_ = 0;
			guard_ = false;

			int mapId = apdat_.GetNowStoreIndex();
			for (int i = 0; i < chara_.Length; i++) {
				Human human = new Human();
				if (i == CHARA_TARGET) {
					// The opponent is a customer with a random guest index; the player side is
					// JOB_CLERK with JOB_INFO_FLOOR.
					human.Init(i, mapId, Human.JOB_CUSTOMER, 0, GameUtil.Random(apdat_.guest_.Length));
				} else {
					human.Init(i, mapId, Human.JOB_CLERK, Human.JOB_INFO_FLOOR, 0);
				}
				human.pos.x_ = CHARA_START_X[i];
				human.pos.y_ = CHARA_Y;
				// The opponent gets direct 1 and the player direct 2; after walking in, the
				// opponent's wait command holds that direct for 30 frames.
				human.direct = (i == CHARA_TARGET) ? 1 : 2;
				// 入場して、相手は好感度で向きを変えながら待つ
				human.AddCommandMGMoveX(CHARA_X[i], (i == CHARA_TARGET) ? 4 : -4);
				if (i == CHARA_TARGET) {
					human.AddCommandMGWait(human.direct, 30);
				}
				chara_[i] = human;
			}
			// Clears leftover minigame effects so bubbles or icons from an earlier round are gone;
			// Finish clears them again on exit.
			apdat_.RemoveeEffect(AppData.EFF_FLG_MINIGAME);
			SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], AppData.softLabels_[AppData.SOFT_GIVEUP], null, null);
			// The first-minigame event runs only on the first entry.
			if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_MINIGAME)) {
				apdat_.ExecEvent(AppData.EVENT_FIRST_MINIGAME);
			}
			return true;
		}

		public override bool Finish() {
			apdat_.RemoveeEffect(AppData.EFF_FLG_MINIGAME);
			return base.Finish();
		}

		public override bool Update() {
			base.Update();
			// Counters wrap before overflow; End resets frame_ to 0, so it also times the result
			// display.
			frame_ = (frame_ + 1) % Int32.MaxValue;
			// Scripts run in both states, so the player's win jump still plays during the result
			// display.
			for (int i = 0; i < chara_.Length; i++) {
				chara_[i].frame = (chara_[i].frame + 1) % Int32.MaxValue;
				chara_[i].Script();
			}
			apdat_.UpdateEffect(AppData.EFF_FLG_MINIGAME);

			if (state_ == STATE_END) {
				// After END_TIME (40) frames the form pops itself, then fires the result event.
				if (frame_ >= END_TIME) {
					formMan_.Pop();
					apdat_.ExecEvent(result_event_);
				}
				return true;
			}

			// Give-up is checked before scoring, so this frame's other input is not counted.
			if (apdat_.IsPushSoftLabel(AppData.SOFT_GIVEUP)) {
				return End(AppData.EVENT_MINIGAME_GIVEUP);
			}
			// アピール
			if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) {
				// The appeal gain drops by 10 per difficulty level: 150 at level 0 and 60 at level
				// 9.
				favor_ += APPEAL_POINT - target_lv * 10;
				if (GameUtil.Random(3) == 0) {
					AddFukidashi(CHARA_TARGET, 2);
				}
			}
			// 攻撃
			if (charge_ > 0) {
				if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_DOWN) && !guard_) {
					guard_ = true;
					favor_ += GUARD_BONUS;
					apdat_.AddEffectBonusIcon(0, 20, AppData.RESMINIGAME_IMG_STAR00 + GameUtil.Random(2), CHARA_PLAYER, 0, -1);
					AddFukidashi(CHARA_PLAYER, 19);
				}
				charge_--;
				if (charge_ == 0) {
					if (!guard_) {
						// An unguarded hit costs 300 + 50×level, for example 750 (7.5 levels) at
						// level 9.
						favor_ -= ATTACK_POINT + target_lv * 50;
						AddFukidashi(CHARA_PLAYER, 15);
					}
					// A new wait is drawn whether or not the attack was guarded, so intervals are
					// measured from the moment each attack lands.
					attackWait_ = GetAttackInterval();
				}
			} else if (--attackWait_ <= 0) {
				charge_ = ITEM_ENEMYCHARGE_TIME;
				guard_ = false;
				AddFukidashi(CHARA_TARGET, 17);
			}
			// Clamped after all of this frame's changes to 0..9900 (levels 0–99), which the favor
			// bar uses as its full width.
			favor_ = AppData.Clamp(favor_, 0, 99 * FAVOR_RATE);

			time_++;
			// The win is tested before the time limit, so reaching the goal on the last frame
			// still wins; a goal_lv of 0 wins on the first frame.
			if (favor_ >= goal_lv * FAVOR_RATE) {
				apdat_.AddEffectBonusIcon(0, 30, AppData.RESMINIGAME_IMG_HEART, CHARA_TARGET, 0, -1);
				// こちらは喜んで跳ねる
				Human player = chara_[CHARA_PLAYER];
				// The script is cleared and the position snapped to the resting spot, so the jump
				// starts from the same place even if the player was still walking in.
				player.ClearScript();
				player.pos.x_ = CHARA_X[CHARA_PLAYER];
				player.pos.y_ = CHARA_Y;
				player.AddCommandMGMoveXJamp(CHARA_X[CHARA_PLAYER] - 20, -2, -11, 2);
				return End(AppData.EVENT_MINIGAME_WIN);
			}
			if (time_ >= GAME_LIMIT) {
				return End(AppData.EVENT_MINIGAME_LOSE);
			}
			return true;
		}

		private bool End(int eventId) {
			result_event_ = eventId;
			state_ = STATE_END;
			// Restarting frame_ times the END_TIME display; clearing charge_ hides the attack
			// warning, and both soft labels are blanked.
			frame_ = 0;
			charge_ = 0;
			apdat_.PlaySe((eventId == AppData.EVENT_MINIGAME_WIN) ? AppData.RESSOUND_SND_SE_FANFALE : AppData.RESSOUND_SND_SE_KANASHIMI);
			SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], AppData.softLabels_[AppData.SOFT_NONE], null, null);
			return true;
		}

		// 難度が上がると攻撃の間隔が短くなる
		private int GetAttackInterval() {
			// Random(20) adds 0..19, so level 0 gives 60–79 frames and level 9 gives 24–43.
			return ATTACK_INTERVAL - target_lv * 4 + GameUtil.Random(20);
		}

		private void AddFukidashi(int chara, int category) {
			// Picks a random line from the category's message list.
			int index = GameUtil.Random(Human.ef_fukiMessage[category].Length);
			apdat_.AddEffectHumanFukidashi(0, 30, category, index, 0, chara);
		}

		// 交渉相手の好感（ゴールまでの割合 0～100）
		public int GetEvaFavorImpress(int type) {
			// favor_ is level×100, so dividing by goal_lv gives a percentage: favor_ 4000 with
			// goal 80 gives 50. Max keeps a goal of 0 from dividing by zero.
			return AppData.Clamp(favor_ / System.Math.Max(goal_lv, 1), 0, 100);
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
			// Centers the 240×240 play area in the view; the finally block restores the origin
			// even if drawing throws.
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
			ResourceManager res = apdat_.resMinigame_;
			g.DrawImage(res.img[AppData.RESMINIGAME_IMG_NEGOTIATE_BACK], 0, 0);

			// 残り時間
			int rest = System.Math.Max(GAME_LIMIT - time_, 0);
			// The bar is 200 px when time is full. The label rounds up in steps of 20 frames, so
			// 600 frames left shows 30 and 1 frame left shows 1.
			g.DrawImage(res.img[AppData.RESMINIGAME_IMG_NEGOTIATE_TIMEBAR], 20, 8, 0, 0, 200 * rest / System.Math.Max(GAME_LIMIT, 1), 8);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(LT("残り<0>秒", (rest + 19) / 20), 120, 20, 2);

			// 人
			Human target = chara_[CHARA_TARGET];
			HumanManager.Draw_human(g, target, (int)target.pos.x_, (int)target.pos.y_);
			Human player = chara_[CHARA_PLAYER];
			ClerkData cd = apdat_.clerkData_[0];
			HumanManager.Draw_clerk(g, player, (int)player.pos.x_, (int)player.pos.y_, cd.id_, 0, player.direct, cd.jobInfo_, true, cd.job_);

			// 好感度バーとゴール
			int barX = 20, barY = 196, barW = 200;
			// The bar spans 200 px for 0..9900. The goal marker sits at goal_lv/99 of the bar, so
			// goal 80 gives x = 20 + 161 = 181.
			g.DrawImage(res.img[AppData.RESMINIGAME_IMG_NEGOTIATE_POWERBAR], barX, barY, 0, 0, barW * favor_ / (99 * FAVOR_RATE), 10);
			int goalX = barX + barW * goal_lv / 99;
			g.DrawImage(res.img[AppData.RESMINIGAME_IMG_NEGOTIATE_MONEY], goalX - 8, barY - 18);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(LT("好感度 <0>/<1>", (favor_ / FAVOR_RATE) + "\t" + goal_lv), 120, barY + 14, 2);

			// The warning appears only during play, and shows the guard text once the current
			// attack has been blocked.
			if (state_ == STATE_PLAY && charge_ > 0) {
				g.SetColor(SubForm.SC_WINDOW_RED);
				g.DrawString(guard_ ? "ガード!" : "攻撃が来る!", 120, 40, 2);
			}
			if (state_ == STATE_END) {
				// The default text covers give-up, since only the win and lose events get their
				// own text.
				string str = "あきらめました…";
				if (result_event_ == AppData.EVENT_MINIGAME_WIN) {
					g.DrawImage(res.img[AppData.RESMINIGAME_IMG_NEGOTIATE_GET], 120 - 30, 60);
					str = "交渉成立!";
				} else if (result_event_ == AppData.EVENT_MINIGAME_LOSE) {
					str = "時間切れ…";
				}
				g.SetColor(SubForm.SC_WINDOW_RED);
				g.DrawString(str, 120, 90, 2);
			}

			apdat_.DrawEffect(g, AppData.EFF_FLG_MINIGAME);
		}

		// 吹き出し（AppData.DrawEffect の 12）
		public void DrawEffect_fukidashi(Graphics g, int[] dat) {
			// A negative dat[1] skips drawing. dat[3] and dat[4] pick the bubble category and
			// line, and dat[6] picks the character it floats 70 px above.
			if (dat[1] < 0) {
				return;
			}
			Human human = chara_[dat[6]];
			string str = Language.LT(Human.ef_fukiMessage[dat[3]][dat[4]], "").Trim();
			apdat_.Draw_fukidashi(g, str, (int)human.pos.x_, (int)human.pos.y_ - 70);
		}

		// ボーナスアイコン（AppData.DrawEffect の 13）
		public void DrawEffect_bonusPt(Graphics g, int[] dat) {
			if (dat[1] < 0) {
				return;
			}
			// dat[4] picks the character, dat[3] the minigame image, and dat[5]/10000 shifts the
			// icon vertically from 60 px above the character.
			Human human = chara_[dat[4]];
			int x = (int)human.pos.x_;
			int y = (int)human.pos.y_ - 60 + dat[5] / 10000;
			g.DrawImage(apdat_.resMinigame_.img[dat[3]], x - 8, y - 8);
		}
	}
}
