/*
 * Draws scroll bars and sprite-based number strings, queues timed visual effects as int arrays,
 * and keeps a depth-sorted draw queue for map objects. Each effect entry starts with a kind code,
 * and most kinds store their wait as a negative counter, which DrawEffect treats as "not yet
 * visible". Each frame, DrawEffect walks effect_, filters entries by store index and by a bit per
 * kind, converts positions to camera space through the shared camera_pos and screen_pos arrays,
 * and draws each kind. InsertGameObject must fill gameObjects_ before DrawGameObject runs, because
 * drawing empties that queue. ChangeMap switches the current store and recenters the camera on
 * that store's map.
 */
namespace main
{
	using GameForm = form.GameForm;
	using FormBase = bririlin.unity.form.FormBase;
	using Balloon = bririlin.unity.ui.Balloon;
	using Font = bririlin.unity.ui.Font;
	using Graphics = bririlin.unity.ui.Graphics;
	using ResourceManager = bririlin.unity.ui.ResourceManager;
	using Vector3D = bririlin.unity.m3d4.util3d.Vector3D;
	using TouchOption = bririlin.unity.surface.TouchOption;
	using Language = bririlin.unity.util.Language;
	using BitUtil = bririlin.unity.util.BitUtil;
	using JString = java.lang.JString;
	using StringEx = java.lang.StringEx;
	using Human = game.Human;
	using Map = game.Map;

	public partial class AppData
	{
		/// <summary>
		/// Draws the track edges, then a thumb whose top and height are proportional to value and
		/// largeChange over maximum+1. Example: h=100, maximum=9, largeChange=3, value=2 gives
		/// y1=y+20 and h1=30.
		/// </summary>
		public void  DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			// Raising maximum to at least largeChange-1 keeps largeChange*h/(maximum+1) from
			// exceeding h. For example, maximum=1 and largeChange=5 become maximum=4, so the thumb
			// fills the track exactly.
			if (maximum < largeChange - 1)
			{
				maximum = largeChange - 1;
			}
			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			g.FillRect(x + 1, y, 1, h - 2);
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y, w, 1);
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y - 1 + h - 2, w, 1);
			// maximum can only be negative here when largeChange is 0 or less. Forcing it to 0
			// keeps maximum+1 from being 0 in the divisions below.
			if (maximum < 0)
				maximum = 0;
			int y1 = y + (value * h / (maximum + 1));
			int h1 = (largeChange * h / (maximum + 1));
			// When value+largeChange runs past maximum+1, the thumb is cut off at the track bottom
			// instead of drawing below it.
			if (y1 + h1 > y + h)
			{
				h1 = y + h - y1;
			}
			// Skips the thumb when it has no height, for example when largeChange is 0 or value
			// places it at or past the bottom.
			if (h1 <= 0)
				return ;
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y1, w, h1);
			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			// The four corner pixels of the thumb are repainted in the lighter track color.
			g.FillRect(x, y1, 1, 1);
			g.FillRect(x + w - 1, y1, 1, 1);
			g.FillRect(x, y1 + h1 - 1, 1, 1);
			g.FillRect(x + w - 1, y1 + h1 - 1, 1, 1);
		}
		/// <summary>
		/// Registers a touch area of kind 0xc over the bar, passing maximum+1 and largeChange as
		/// options. It draws nothing and does not read value.
		/// </summary>
		public void  DrawVerticalScroll2(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			surface.GameView.AddTouch(g, 0xc, x, y, w - 1, h, 0x40000, TouchOption.Create(new int[]{(maximum + 1), largeChange, 0x20000}));
		}
		/// <summary>
		/// Same touch registration as DrawVerticalScroll2, but with kind 0x1d. It first clamps
		/// maximum the way the drawing method does, then passes maximum itself rather than
		/// maximum+1.
		/// </summary>
		public void  DrawVerticalScroll3(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			if (maximum < largeChange - 1)
			{
				maximum = largeChange - 1;
			}
			surface.GameView.AddTouch(g, 0x1d, x, y, w - 1, h, 0x40000, TouchOption.Create(new int[]{(maximum), largeChange, 0x20000}));
		}
		/// <summary>
		/// Horizontal mirror of DrawVerticalScroll: the thumb's x and width come from value and
		/// largeChange over maximum+1. Example: w=80, maximum=7, largeChange=2, value=4 gives
		/// x1=x+40 and w1=20.
		/// </summary>
		public void  DrawHorizontallScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			if (maximum < largeChange - 1)
			{
				maximum = largeChange - 1;
			}
			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			g.FillRect(x, y + 1, w - 2, 1);
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y, 1, h);
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x - 1 + w - 2, y, 1, h);
			// As in the vertical bar, this avoids a zero divisor when largeChange is 0 or less.
			if (maximum < 0)
				maximum = 0;
			int x1 = x + (value * w / (maximum + 1));
			int w1 = (largeChange * w / (maximum + 1));
			if (x1 + w1 > x + w)
			{
				w1 = x + w - x1;
			}
			if (w1 <= 0)
				return ;
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x1, y, w1, h);
			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			g.FillRect(x1, y, 1, 1);
			g.FillRect(x1, y + h - 1, 1, 1);
			g.FillRect(x1 + w1 - 1, y, 1, 1);
			g.FillRect(x1 + w1 - 1, y + h - 1, 1, 1);
		}
		/// <summary>
		/// Shorter overloads fill in padding 0 and anchor 1, and empty header and footer strings.
		/// Only anchor bits 2 and 4 are tested, so anchor 1 leaves x as the left edge.
		/// </summary>
		public void  DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y)
		{
			DrawNumImage(g, seb, header, value, footer, x, y, 0, 1);
		}
		public void  DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y, int padding)
		{
			DrawNumImage(g, seb, header, value, footer, x, y, padding, 1);
		}
		public void  DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding, int anchor)
		{
			DrawNumImage(g, seb, "", value, "", x, y, padding, anchor);
		}
		public void  DrawNumImage(Graphics g, int seb, long value, int x, int y)
		{
			DrawNumImage(g, seb, "", value, "", x, y, 0, 1);
		}

		/// <summary>
		/// Draws header characters, the decimal digits of value, then footer characters, each as a
		/// sprite frame of seb set seb, stepping w+padding per glyph. The glyph width w is element
		/// 4 of frame 0's sprite data. Header and footer characters use frame c-'0', so only
		/// characters laid out in the sprite sheet after '0' make sense.
		/// </summary>
		public void  DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y, int padding, int anchor)
		{
			ResourceManager res = resCom_;
			int w = res.seb[seb].GetSprite(0, 0)[4];
			long digit = 1;
			long prop = 1;
			long v = value;
			// Counts digits and finds the highest power of ten. Example: value 4096 ends with
			// digit=4 and prop=1000; value 0 keeps digit=1 and prop=1, so a single 0 is drawn.
			while (v / 10 > 0)
			{
				v /= 10;
				prop *= 10;
				++digit;
			}
			long paddingSum = digit + StringEx.Length(header) + StringEx.Length(footer);
			// Total width is glyph count times (w+padding), minus the trailing padding. Example: 4
			// glyphs, w=8, padding=1 gives 35.
			paddingSum = paddingSum * (w + padding) - padding;
			// Anchor bit 2 centers the string on x and bit 4 right-aligns it; otherwise x is the
			// left edge.
			if (BitUtil.Check(anchor, 2))
			{
				x -= (int) (paddingSum / 2);
			}
			else if (BitUtil.Check(anchor, 4))
			{
				x -= (int) paddingSum;
			}
			for (int i = 0; i < StringEx.Length(header); i++)
			{
				char c = StringEx.CharAt(header, i);
				// A space advances the pen without drawing, so it acts as a blank slot of glyph
				// width.
				if (c != ' ')
					res.seb[seb].DrawFrame(g, x, y, res.img, c - '0', -1);
				x += w + padding;
			}
			v = value;
			// Takes digits from most significant down: v/prop gives the digit, v%=prop drops it,
			// and prop/=10 moves to the next. For 4096 the frames drawn are 4, 0, 9, 6.
			for (int i = 0; i < digit; i++)
			{
				res.seb[seb].DrawFrame(g, x, y, res.img, (int) (v / prop), - 1);
				v %= prop;
				prop /= 10;
				x += w + padding;
			}
			for (int i = 0; i < StringEx.Length(footer); i++)
			{
				char c = StringEx.CharAt(footer, i);
				if (c != ' ')
					res.seb[seb].DrawFrame(g, x, y, res.img, c - '0', -1);
				x += w + padding;
			}
		}
		/// <summary>
		/// Draws in_value with group separators from CommaSeparate, using 8-pixel digits from
		/// resCom_ and frame 10 as the comma mark. Unlike DrawNumImage, anchor is compared for
		/// equality (2 centers, 4 right-aligns) instead of bit-tested.
		/// </summary>
		public void  DrawNumImageComma(Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor)
		{
			// tag_SEB_NUM_BY is fixed at -1, so spade stays 0 and the substring below keeps the
			// whole separated string.
			int tag_SEB_NUM_BY = - 1;
			int spade = 0;
			if (tag_SEB_NUM_BY != - 1)
			{
				spade = tag_SEB_NUM_BY + 2 + (tag_SEB_NUM_BY + 2) / 3;
			}
			int paddingSum = 0;
			paddingSum += StringEx.Length(JString.ValueOf(in_value)) * 8;
			// One separator per full group of three after the first digit. Example: 1234567 has 7
			// characters, giving (7-1)/3=2 separators, so paddingSum is 7*8 + 2*comma_padding.
			int comma = (StringEx.Length(JString.ValueOf(in_value)) - 1) / 3;
			paddingSum += comma * comma_padding;
			if (anchor == 2)
			{
				x -= paddingSum / 2;
			}
			else if (anchor == 4)
			{
				x -= paddingSum;
			}
			//
			//  先にn桁目に記号を入れて置いて、有りの場合、元のdigitに-2する。(,で当たり前の様に2なのだが)
			//
			string str = CommaSeparate(in_value);
			str = StringEx.SubstringJ(str, 0, StringEx.Length(str) - spade);
			bool isComma = false;
			// A ',' sets a flag instead of drawing. The next digit is shifted right by
			// comma_padding, and the comma frame is drawn 2 pixels to the left of that digit.
			for (int i = 0; i < StringEx.Length(str); i++)
			{
				char c = StringEx.CharAt(str, i);
				if (c == ',')
					isComma = true;
				else
				{
					if (isComma)
						x += comma_padding;
					resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, c - '0', - 1);
					if (isComma)
					{
						resCom_.seb[seb].DrawFrame(g, x - 2, y, resCom_.img, 10, - 1);
						isComma = false;
					}
					x += 8;
				}
			}
		}
		/// <summary>
		/// Pushes form on top of the FormManager singleton's current form and returns the manager's
		/// result.
		/// </summary>
		public bool  Push(FormBase form)
		{
			form.FormManager fm = global::form.FormManager.GetInstance();
			return fm.Push(fm.GetCurrentForm(), form);
		}
		/// <summary>
		/// Kind 0 entry: {kind, store, x, y, amount, -wait}. Element 5 is the timer, and once it is
		/// non-negative DrawEffect uses it as a row index into EFPOS_DATA[0]. That table has
		/// EFF_INCOME_TIME rows, so the timer must stay within 0..19 while the entry is drawn.
		/// </summary>
		public void  AddEffectIncome(int nowStoreIndex, int x, int y, int value, int wait)
		{
			effect_.AddElement(new int[]{0, nowStoreIndex, x, y, value, - wait});
		}
		/// <summary>
		/// Kind 1 uses the same layout as kind 0, and DrawEffect also takes its offsets from
		/// EFPOS_DATA[0].
		/// </summary>
		public void  AddEffectOlder(int nowStoreIndex, int x, int y, int value, int wait)
		{
			effect_.AddElement(new int[]{1, nowStoreIndex, x, y, value, - wait});
		}
		/// <summary>
		/// Kind 2 entry. job 0 makes DrawEffect look up customer_id among customers; any other job
		/// looks it up among clerks. str_category and str_id index fukiMessage.
		/// </summary>
		public void  AddEffectHumanFukidashi(int nowStoreIndex, int wait, int time, int job, int str_category, int str_id, int str_w, int customer_id)
		{
			effect_.AddElement(new int[]{2, nowStoreIndex, - wait, time, job, str_category, str_id, str_w, customer_id});
		}
		/// <summary>
		/// Kind 3 entry. DrawEffect interpolates the displayed rate from pri_value to after_value
		/// over the EFF_STOREEVA time window.
		/// </summary>
		public void  AddEffectStoreEvaFukidashi(int nowStoreIndex, int wait, int customer_id, int pri_value, int after_value)
		{
			effect_.AddElement(new int[]{3, nowStoreIndex, - wait, customer_id, pri_value, after_value});
		}
		/// <summary>
		/// Kind 4 entry. vy and ay drive DrawEffect's offset vy*t + ay*t(t+1)/2, with t capped at
		/// time1. Example: vy=-2000, ay=100 and t=10 give -20000+5500=-14500, which is then divided
		/// by EVA_MAX.
		/// </summary>
		public void  AddEffectExp(int nowStoreIndex, int wait, int time1, int time2, int vy, int ay, int customer_id, int value)
		{
			effect_.AddElement(new int[]{4, nowStoreIndex, - wait, time1, time2, vy, ay, customer_id, value});
		}
		public void  AddEffectLvUp(int nowStoreIndex, int wait, int time1, int time2, int vy, int ay, int customer_id)
		{
			effect_.AddElement(new int[]{5, nowStoreIndex, - wait, time1, time2, vy, ay, customer_id});
		}
		/// <summary>
		/// vy and ay come from GameUtil.SetVStop and SetAStop for distance EFF_GETEVE_DIS over half
		/// of EFF_GETENE_TIME2. The start is delayed by an extra EFF_GETENE_WAIT.
		/// </summary>
		public void  AddEffectGetEnergy(int nowStoreIndex, int wait, int customer_id, int now_value)
		{
			int vy = (int) game.GameUtil.SetVStop(data.PlayerData.EFF_GETEVE_DIS, data.PlayerData.EFF_GETENE_TIME2 / 2);
			int ay = (int) game.GameUtil.SetAStop(data.PlayerData.EFF_GETEVE_DIS, data.PlayerData.EFF_GETENE_TIME2 / 2);
			effect_.AddElement(new int[]{6, nowStoreIndex, - wait - data.PlayerData.EFF_GETENE_WAIT, customer_id, now_value, vy, ay});
		}
		public void  AddEffectStudyB2(int nowStoreIndex, int wait, int TIME, int wait2, int icon, int DIS, int disp_value)
		{
			// Picks the balloon side from the kitchen clerk's x in pixel units and facing. Below
			// 33 it is left; below 60 it is left when facing 2 and below when facing 1; below 72
			// it is below when facing 2; anything else is right. Example: 65 facing 1 gives right.
			int direct = 0;
			int relativeKitX = (int) data.PlayerData.kitchen_clerk.pos.x_ / EVA_MAX;
			if (relativeKitX < 33 || (relativeKitX < 60 && data.PlayerData.kitchen_clerk.direct == 2))
			{
				direct = 0; // 吹き出し 左
			}
			else if (relativeKitX < 60 && data.PlayerData.kitchen_clerk.direct == 1)
			{
				direct = 1; // 吹き出し 下
			}
			else if (relativeKitX < 72 && data.PlayerData.kitchen_clerk.direct == 2)
			{
				direct = 1; // 吹き出し 下
			}
			else
			{
				direct = 2; // 吹き出し 右
			}
			int effX;
			if (direct == 0)
			{
				effX = 33000;
			}
			else if (direct == 1)
			{
				effX = 60000;
			}
			else
			{
				effX = 72000;
			}
			// effX and effY are kept multiplied by EVA_MAX, and DrawEffect divides them back when
			// drawing.
			effX += ((GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120) * EVA_MAX;
			int effY = (GameForm.VIEW_Y + GameForm.VIEW_H - 14) * EVA_MAX;
			// With a short soft-label area, the horizontal view offset is removed again and effY
			// comes from a fixed value divided by the scale rate.
			if (isSoftLabelSpaceShort())
			{
				effX += -(((GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120) * EVA_MAX);
				effY = (int) (226000f / getSoftLabelSpaceScaleRate());
			}
			DIS *= EVA_MAX;
			int ay = 0;
			int vy = (int) game.GameUtil.SetVStop(DIS, TIME);
			int power = (int) game.GameUtil.SetAStop(DIS, TIME);
			// Kind 8 entry. Element 3 is TIME+wait2, elements 4 and 5 are the position, 6 holds 0,
			// 7 the SetVStop result, 8 the SetAStop result, 9 the icon frame, and 10 the number
			// shown for icons 0 to 2.
			effect_.AddElement(new int[]{8, nowStoreIndex, - wait, TIME + wait2, effX, effY, ay, vy, power, icon, disp_value});
		}
		public void  AddEffectStudyFukidashi(int nowStoreIndex, int wait, int time, int str_category, int str_id, int str_w)
		{
			// Removes every existing kind 11 entry so only the newest LabB2 balloon remains. The
			// --i re-checks the slot that the removal shifted down.
			for (int i = 0; i < effect_.Size(); i++)
			{
				int[] dat = (int[]) (effect_.ElementAt(i));
				if (dat[0] == 11)
				{
					effect_.RemoveElement(dat);
					--i;
				}
			}
			effect_.AddElement(new int[]{11, nowStoreIndex, - wait, time, str_category, str_id, str_w});
		}
		/// <summary>
		/// Kind 12 entry has no store index: element 1 is the negative wait. It is drawn by
		/// frmMiniGame_.DrawEffect_fukidashi.
		/// </summary>
		public void  AddEffectHumanFukidashi(int wait, int time, int str_category, int str_id, int str_w, int customer_id)
		{
			effect_.AddElement(new int[]{12, - wait, time, str_category, str_id, str_w, customer_id});
		}
		/// <summary>
		/// Kind 13 entry, also without a store index, drawn by frmMiniGame_.DrawEffect_bonusPt.
		/// </summary>
		public void  AddEffectBonusIcon(int wait, int time, int icon_id, int customer_id, int ox, int direct)
		{
			effect_.AddElement(new int[]{13, - wait, time, icon_id, customer_id, ox, direct});
		}
		/// <summary>
		/// DrawEffect divides by time to pick the sparkle frame, so time must be non-zero.
		/// </summary>
		public void  AddEffectKiraKira(int nowStoreIndex, int wait, int time)
		{
			effect_.AddElement(new int[]{14, nowStoreIndex, - wait, time});
		}
		public void  AddEffectMoney(int nowStoreIndex, int wait, int time, int sx, int sy)
		{
			effect_.AddElement(new int[]{15, nowStoreIndex, - wait, time, sx, sy});
		}
		/// <summary>
		/// DrawEffect divides the timer by time/3, so time must be at least 3.
		/// </summary>
		public void  AddEffectDoron1(int nowStoreIndex, int wait, int time, int sx, int sy)
		{
			effect_.AddElement(new int[]{16, nowStoreIndex, - wait, time, sx, sy});
		}
		/// <summary>
		/// DrawEffect divides the timer by time/2, so time must be at least 2.
		/// </summary>
		public void  AddEffectDoron2(int nowStoreIndex, int wait, int time, int sx, int sy)
		{
			effect_.AddElement(new int[]{17, nowStoreIndex, - wait, time, sx, sy});
		}
		/// <summary>
		/// Goes into effect_subWin_, not effect_, so kind 16 here is unrelated to the kind 16 drawn
		/// by DrawEffect. The same applies to kinds 17 to 19 below.
		/// </summary>
		public void  AddEffectFS(int wait, int time1, int time2, int px, int py, int vy, int ay, int icon, int value)
		{
			effect_subWin_.AddElement(new int[]{16, - wait, time1, time2, px, py, vy, ay, icon, value});
		}
		public void  AddEffectFSTresure(int wait, int time1, int time2, int px, int py, int vy)
		{
			effect_subWin_.AddElement(new int[]{17, - wait, time1, time2, px, py, vy});
		}
		//
		// 3Dミニゲームの開発終了（配下のブランチの開発を終了したとき）時の演出。
		//
		public void  AddEffectMDevFinish(int wait, int time1, int time2, int px, int py, int vy, int ay, int bottom_py, int value)
		{
			effect_subWin_.AddElement(new int[]{18, - wait, time1, time2, px, py, vy, ay, bottom_py, value});
		}
		//
		// 3Dミニゲームの開発終了の演出中にエナを加算する演出。
		//  みんなにねぎらわれているところに些細なお礼をして、それがいつの間にやら積みあがって
		// いる様子をイメージ。
		//
		public void  AddEffectMDevFinishEnMoney(int wait, int time1, int time2, int px, int py, int vy, int ay, int bottom_py, int value)
		{
			effect_subWin_.AddElement(new int[]{19, - wait, time1, time2, px, py, vy, ay, bottom_py, value});
		}
		// デバッグ用関数
		public static void  draw_fukidashi_debug(Graphics g, int x, int y, int fukidashiId)
		{
			// Builds a balloon from the debug message table; the listed ids switch to the
			// alternate text color.
			string str = Language.LT(fukiMessageDebug[fukidashiId], "").Trim();
			Balloon fukidashi = new Balloon(str, -15972869);
			if (fukidashiId == RESCOM_IMG_GUEST_COMMENT || fukidashiId == 95 || fukidashiId == RESCOM_IMG_CONTEST_TABLE || fukidashiId == RESCOM_IMG_CHANGE || fukidashiId == 71) //SPドリンク以外
			{
				fukidashi.TextColor = -51144;
			}
			fukidashi.Draw(g, x, y);
		}
		/// <summary>
		/// Draws the effect_ entries whose kind bit (1 &lt;&lt; kind) is set in flg_draw, so
		/// callers can draw different kinds in separate passes. Entries are read, not advanced or
		/// removed.
		/// </summary>
		public void  DrawEffect(Graphics g, int flg_draw)
		{
			int nowIndex = GetNowStoreIndex();
			for (int i = 0; i < effect_.Size(); i++)
			{
				int[] dat = (int[]) (effect_.ElementAt(i));
				// With EFF_FLG_GAME set, entries belonging to other stores are skipped.
				if (BitUtil.Check(flg_draw, EFF_FLG_GAME))
				{
					if (dat[1] != nowIndex)
						continue;
				}
				if (!BitUtil.Check(flg_draw, 1 << dat[0]))
					continue;
				switch (dat[0])
				{
					case 0: 
					{
						// 金額報告
						if (dat[5] < 0)
							continue;
						// Adds the per-frame offset for frame dat[5]. Example: frame 3 uses rise
						// 20+3*2=26.
						screen_pos[0] = dat[2] + EFPOS_DATA[dat[0]][dat[5]][0];
						screen_pos[1] = dat[3] + EFPOS_DATA[dat[0]][dat[5]][1];
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						// Culls the 48x25 area above the point when it lies outside the game view.
						if (!game.GameUtil.ChRectHitRect(camera_pos[0] - 24, camera_pos[1] - 25, 48, 25, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))
							continue;
						if (!form.MyFormBase.Jp())
						{
							// 円以外
							DrawMoney_en(g, 6, dat[4], camera_pos[0], camera_pos[1], 0, 0, 2);
						}
						else
						{
							// 円
							int padding = -1;
							// padding is fixed at -1, so spade stays 0 and the whole separated
							// string is drawn.
							int spade = 0;
							if (padding != - 1)
							{
								spade = padding + 2 + (padding + 2) / 3;
							}
							// The width allows 9 pixels for the currency mark (frame 11) plus 8
							// per digit, centered on the point. Example: 1500 gives 41, so x
							// starts 20 pixels left.
							int width = 9;
							width += StringEx.Length(JString.ValueOf(dat[4])) * 8;
							int x = camera_pos[0] - width / 2;
							int y = camera_pos[1];
							string str = CommaSeparate(dat[4]);
							str = StringEx.SubstringJ(str, 0, StringEx.Length(str) - spade);
							resCom_.seb[6].DrawFrame(g, x, y, resCom_.img, 11, - 1);
							x += 9;
							bool isComma = false;
							for (int j = 0; j < StringEx.Length(str); j++)
							{
								char c = StringEx.CharAt(str, j);
								if (c == ',')
									isComma = true;
								else
								{
									resCom_.seb[6].DrawFrame(g, x, y, resCom_.img, c - '0', - 1);
									if (isComma)
									{
										resCom_.seb[6].DrawFrame(g, x - 2, y, resCom_.img, 10, - 1);
										isComma = false;
									}
									x += 8;
								}
							}
						}
						break;

					}
					case 1: 
					{
						// 利用者の行動評価
						if (dat[5] < 0)
							continue;
						screen_pos[0] = dat[2] + EFPOS_DATA[0][dat[5]][0];
						screen_pos[1] = dat[3] + EFPOS_DATA[0][dat[5]][1];
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						g.DrawString("" + dat[4], camera_pos[0], camera_pos[1]);
						break;

					}
					case 2: 
					{
						// 吹き出し（利用者、従業員）
						if (dat[2] < 0)
							continue;
						Human human = null;
						// Element 4 holds the job passed to AddEffectHumanFukidashi, which selects
						// the customer or clerk list.
						if (dat[4] == 0)
						{
							human = hm.GetHumanFromId(dat[1], dat[8]);
						}
						else
						{
							human = hm.GetClerkFromId(dat[1], dat[8]);
						}
						if (human == null)
							continue;
						// データがクリアされている可能性を確認
						screen_pos[0] = human.screen_pos[0];
						screen_pos[1] = human.screen_pos[1] + EFF_HUMANFUKIDASHI_INIY;
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						if (!game.GameUtil.ChRectHitRect(camera_pos[0] - 36, camera_pos[1] - 12, 72, 21, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))
							continue;

						string str = Language.LT(fukiMessage[dat[5]][dat[6]], "").Trim();
						Balloon fukidashi = new Balloon(str, -15972869);
						// Message categories 16 and 23 use the alternate text color.
						if (dat[5] == 16 || dat[5] == 23) //SPドリンク
						{
							fukidashi.TextColor = -51144;
						}
						fukidashi.Draw(g, camera_pos[0] + 2, camera_pos[1] + 15);
						break;

					}
					case 3: 
					{
						// 短期お客評価修正報告
						if (dat[2] < 0)
							continue;
						Human human = null;
						human = hm.GetHumanFromId(dat[1], dat[3]);
						if (human == null)
							continue;
						// データがクリアされている可能性を確認
						screen_pos[0] = human.screen_pos[0];
						screen_pos[1] = human.screen_pos[1] + data.PlayerData.EFF_STOREEVA_INITY;
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						if (!game.GameUtil.ChRectHitRect(camera_pos[0] - 24, camera_pos[1] - 25, 48, 25, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))
							continue;
						DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[42], resCom_.img[53], 0);
						// Interpolates the rate from dat[4] to dat[5] between EFF_STOREEVA_TIME1
						// and TIME1+TIME2 on the timer.
						int rate = game.GameUtil.RateConvert(dat[2], data.PlayerData.EFF_STOREEVA_TIME1, data.PlayerData.EFF_STOREEVA_TIME1 + data.PlayerData.EFF_STOREEVA_TIME2, dat[4], dat[5], true);
						// Below 100 the number is right-aligned (anchor 4) at the point; exactly
						// 100 uses sprite frame 12 instead; above 100 no number is drawn.
						if (rate < 100)
						{
							DrawNumImage(g, 11, rate, camera_pos[0] + 8, camera_pos[1] - 21, 0, 4);
						}
						else if (rate == 100)
						{
							DrawSeb(g, camera_pos[0] + 8 - 16, camera_pos[1] - 21, resCom_.seb[11], resCom_.img[18], 12);
						}
						// Maps the rate from 0..100 onto a gauge width of 0..40 pixels.
						int width = game.GameUtil.RateConvert(rate, 0, 100, 0, 40, true);
						g.DrawImage(resCom_.img[53], camera_pos[0] - 20, camera_pos[1] - 9, 4, 31, width, 2);
						break;

					}
					case 4: 
					{
						// エキスパートポイント増加報告
						if (dat[2] < 0)
							continue;
						Human human = null;
						human = hm.GetClerkFromId(dat[1], dat[7]);
						if (human == null)
							continue;
						// データがクリアされている可能性を確認
						screen_pos[0] = human.screen_pos[0];
						screen_pos[1] = human.screen_pos[1] + data.PlayerData.EFF_EXP_INITY;
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						if (!game.GameUtil.ChRectHitRect(camera_pos[0] - 24, camera_pos[1] - 25, 48, 25, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))
							continue;
						// Capping t at dat[3] freezes the rise once time1 ticks have passed.
						int t = dat[2];
						if (t > dat[3])
							t = dat[3];
						int move = (dat[5] * t) + (dat[6] * t * (t + 1) / 2);
						// Simplified Chinese draws the label as bold text instead of image 54. The
						// font size is restored afterwards so later text is unaffected.
						if (Language.GetLanguageCode() == "zh-CN")
						{
							Font defaultFont = new Font();
							int oldFontSize = defaultFont.GetSize();
							defaultFont.SetSize(8, true);
							g.SetFont(defaultFont);
							g.SetColor(0x00, 0xf7, 0x9a);
							g.DrawStringBold("经验值", camera_pos[0] - 14 - 10, camera_pos[1] - 8 + move / EVA_MAX - 3, -16777216);
							defaultFont.SetSize(oldFontSize, true);
							g.SetFont(defaultFont);

						}
						else
						{
							g.DrawImage(resCom_.img[54], camera_pos[0] - 14, camera_pos[1] - 8 + move / EVA_MAX);
						}
						DrawNumImage(g, 10, dat[8], camera_pos[0], camera_pos[1] - 10 + move / EVA_MAX);
						break;

					}
					case 5: 
					{
						// Lvアップマーク報告
						if (dat[2] < 0)
							continue;
						Human human = null;
						human = hm.GetClerkFromId(dat[1], dat[7]);
						if (human == null)
							continue;
						// データがクリアされている可能性を確認
						screen_pos[0] = human.screen_pos[0];
						screen_pos[1] = human.screen_pos[1] + data.PlayerData.EFF_LVUP_INITY;
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						if (!game.GameUtil.ChRectHitRect(camera_pos[0] - 15, camera_pos[1] - 15, 39, 15, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))
							continue;
						int t = dat[2];
						if (t > dat[3])
							t = dat[3];
						int move = (dat[5] * t) + (dat[6] * t * (t + 1) / 2);
						// Alternates frames every 6 ticks: timers 0 to 5 give 0, 6 to 11 give 1,
						// and 12 gives 0 again.
						int img_id = dat[2] % 12 / 6;
						DrawSeb(g, camera_pos[0], camera_pos[1] + move / EVA_MAX, resCom_.seb[58], resCom_.img[71], img_id);
						break;

					}
					case 6: 
					{
						// エナジーポイント増加報告
						if (dat[2] < 0)
							continue;
						Human human = null;
						human = hm.GetClerkFromId(dat[1], dat[3]);
						if (human == null)
							continue;
						// データがクリアされている可能性を確認
						screen_pos[0] = human.screen_pos[0];
						screen_pos[1] = human.screen_pos[1] + data.PlayerData.EFF_GETENE_INITY;
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						if (!game.GameUtil.ChRectHitRect(camera_pos[0] - 16, camera_pos[1] - 5, 31, 5, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))
							continue;
						data.ClerkData clerk = clerkData_[human.data_index];
						// EP上限を描画
						int ep_max_width = 1 + clerk.p_energy_ * 3;
						g.DrawImage(resCom_.img[50], camera_pos[0] - ep_max_width / 2, camera_pos[1], 0, 0, ep_max_width, 5);
						// EP増加パーセンテージ
						int rate = game.GameUtil.RateConvert(dat[2], data.PlayerData.EFF_GETENE_TIME1, data.PlayerData.EFF_GETENE_TIME1 + data.PlayerData.EFF_GETENE_TIME2, dat[4] - 1, dat[4], true);
						if (rate < 0)
							continue;
						// EPボーナス移動計算
						int move = 0;
						// Only inside the TIME2 window does the 3x3 bonus piece move by the vy/ay
						// formula. Outside it, only the filled part of the bar is drawn.
						if (dat[2] >= data.PlayerData.EFF_GETENE_TIME1 && dat[2] < data.PlayerData.EFF_GETENE_TIME1 + data.PlayerData.EFF_GETENE_TIME2)
						{
							int localtime = Clamp(dat[2], data.PlayerData.EFF_GETENE_TIME1, data.PlayerData.EFF_GETENE_TIME1 + data.PlayerData.EFF_GETENE_TIME2) - data.PlayerData.EFF_GETENE_TIME1;
							move = 0 + (dat[5] * localtime) + (dat[6] * localtime * (localtime + 1) / 2);
							// EP増加量を描画
							g.DrawImage(resCom_.img[50], camera_pos[0] - ep_max_width / 2 + 1, camera_pos[1] + 1, 1, 5, rate * 3, 3);
							g.DrawImage(resCom_.img[50], camera_pos[0] - ep_max_width / 2 + 1 + rate * 3, camera_pos[1] + 1 + (move / EVA_MAX), 1 + (rate * 3), 5, 3, 3);
						}
						else
						{
							g.DrawImage(resCom_.img[50], camera_pos[0] - ep_max_width / 2 + 1, camera_pos[1] + 1, 1, 5, rate * 3, 3);
						}
						// EP Sを描画
						g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
						// Marks the right end of the cap bar with a 5-pixel vertical line.
						g.DrawLine(camera_pos[0] - ep_max_width / 2 + ep_max_width - 1, camera_pos[1], camera_pos[0] - ep_max_width / 2 + ep_max_width - 1, camera_pos[1] + 4, 1);
						break;

					}
					case 7:
					case 8:
					case 9:
					{
						// 食材報告
						if (dat[2] < 0)
							continue;
						// Positions are stored multiplied by EVA_MAX and are divided back to
						// pixels here.
						DrawSeb(g, dat[4] / EVA_MAX, dat[5] / EVA_MAX, resCom_.seb[40], resCom_.img[125], dat[9]);
						// Only kind 8 with icons 0 to 2 shows a number. Positive values use sprite
						// set 6; otherwise the negated value is drawn with set 4, so DrawNumImage
						// receives a magnitude.
						if (dat[0] == 8 && dat[9] <= 2)
						{
							if (dat[10] > 0)
								DrawNumImage(g, 6, dat[10], dat[4] / EVA_MAX, dat[5] / EVA_MAX);
							else
								DrawNumImage(g, 4, (- dat[10]), dat[4] / EVA_MAX, dat[5] / EVA_MAX);
						}
						break;

					}
					case 10: 
					{
						// 経験（熟練度）増加報告
						if (dat[2] < 0)
							continue;
						if (dat[9] > 0)
							DrawNumImage(g, 6, dat[9], dat[5] / EVA_MAX, dat[6] / EVA_MAX);
						else
							DrawNumImage(g, 4, (- dat[9]), dat[5] / EVA_MAX, dat[6] / EVA_MAX);
						break;

					}
					case 11: 
					{
						// LabB2吹き出し
						Human human = data.PlayerData.kitchen_clerk;
						int relativeX = (GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120;
						// The balloon position is computed from the kitchen clerk before the wait
						// check.
						int x = (int) human.pos.x_ / EVA_MAX + relativeX;
						int y = GameForm.VIEW_Y + GameForm.VIEW_H - 3 - EFF_HUMANFUKIDASHI_INIY - 18 + 8;
						if (isSoftLabelSpaceShort())
						{
							x = (int) human.pos.x_ / EVA_MAX;
							y = 240;
						}
						if (dat[2] < 0)
							continue;
						int width = dat[6];
						// Up to 60 pixels wide, one centered slice is cut from the balloon image
						// starting at 36-width/2.
						if (width <= 60)
						{
							g.DrawImage(resCom_.img[37], x - width / 2, y, 36 - width / 2, 0, width, 21);
						}
						else
						{
							int width_temp = width;
							int dx = x - width / 2;
							// Wider balloons are tiled from 27-pixel slices starting at source x
							// 6. Example: width 70 tiles 27, 27 and 16. A 5-pixel center piece is
							// then drawn over the middle.
							do 
							{
								int dw = ClampMax(27, width_temp);
								g.DrawImage(resCom_.img[37], dx, y, 6, 0, dw, 21);
								dx += dw;
								width_temp -= dw;
							}
							while (width_temp > 0);
							g.DrawImage(resCom_.img[37], x - 2, y, 33, 0, 5, 21);
						}
						// 下吹き出し描画
						DrawSeb(g, x - width / 2 - 6, y, resCom_.seb[23], resCom_.img[37], 0);
						DrawSeb(g, x + width / 2, y, resCom_.seb[23], resCom_.img[37], 1);
						// メッセージ描画
						g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
						g.DrawString("" + Human.ef_fukiMessage[dat[4]][dat[5]], x, y + 3, 2);
						break;

					}
					case 12: 
					{
						// 吹き出し（研修台詞）報告
						frmMiniGame_.DrawEffect_fukidashi(g, dat);
						break;

					}
					case 13: 
					{
						// ボーナスアイコン報告
						frmMiniGame_.DrawEffect_bonusPt(g, dat);
						break;

					}
					case 14: 
					{
						// きらきら演出
						if (dat[2] < 0)
							continue;
						Map map = GetMaps()[dat[1]];
						Vector3D target = (Vector3D) map.kitanime_pos[5].ElementAt(0);
						game.Camera.ConvertGlobalToCamera(target, camera_pos);
						// Frame is dat[2]*4/dat[3] capped at 3. Example: dat[3]=20 and dat[2]=12
						// give 48/20=2.
						int frame = ClampMax(dat[2] * 4 / dat[3], 3);
						DrawSeb(g, camera_pos[0] + 3, camera_pos[1] - 8, resCom_.seb[51], resCom_.img[64], frame);
						break;

					}
					case 15: 
					{
						// エナ報酬演出
						if (dat[2] < 0)
							continue;
						screen_pos[0] = dat[4] - 18;
						screen_pos[1] = dat[5] + 20;
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						g.DrawImage(resCom_.img[66], camera_pos[0], camera_pos[1]);
						break;

					}
					case 16: 
					{
						// どーんエフェクト
						if (dat[2] < 0)
							continue;
						screen_pos[0] = dat[4];
						screen_pos[1] = dat[5];
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						// Divides the duration into thirds and caps the frame at 2. Example:
						// dat[3]=30 gives frame 0 for timers 0 to 9, 1 for 10 to 19, and 2 from
						// 20.
						int frame = dat[2] / (dat[3] / 3);
						if (frame >= 3)
							frame = 2;
						DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[67], resCom_.img[RESCOM_IMG_EF_DORON], frame);
						break;

					}
					case 17: 
					{
						// どーんエフェクトシャドー
						if (dat[2] < 0)
							continue;
						screen_pos[0] = dat[4];
						screen_pos[1] = dat[5];
						game.Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						int frame = dat[2] / (dat[3] / 2);
						if (frame >= 2)
							frame = 1;
						// Frame 0 maps to sprite 3 and frame 1 to sprite 0. With dat[3]=20 the
						// switch happens at timer 10.
						DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[67], resCom_.img[RESCOM_IMG_EF_DORON], 3 + frame * - 3);
						break;
					}
				} // switch
			} // for
		}
	
		//===========================================================================================================
		// シミュレーション・奥行き描画
		//===========================================================================================================

		/// <summary>店舗ごとのマップ</summary>
		public static game.Map[] maps_ = new game.Map[3];

		/// <summary>
		/// Scratch arrays kept as fields. DIRECT1 lists the neighbour offsets up, right, down, left
		/// as {x, y}.
		/// </summary>
		public int[] tmpInt4_ = new int[4];
		public int[] rotatePoint_tmp = new int[2];
		/// <summary>上下左右の隣</summary>
		public static readonly int[][] DIRECT1 = new int[][] { new int[] { 0, -1 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { -1, 0 } };

		/// <summary>
		/// Scratch buffers shared by DrawEffect and ChangeMap. A conversion overwrites camera_pos,
		/// so its values hold only until the next conversion.
		/// </summary>
		private int[] camera_pos = new int[2];
		private int[] screen_pos = new int[2];

		/// <summary>
		/// Both queues hold int[] entries whose element 0 is the kind code.
		/// </summary>
		public java.util.Vector effect_ = new java.util.Vector();
		public java.util.Vector effect_subWin_ = new java.util.Vector();

		// エフェクトの時間と位置
		public const int EFF_INCOME_TIME = 20;
		public const int EFF_BONUSICON_TIME2 = 24;
		public const int EFF_HUMANFUKIDASHI_INIY = 40;

		/// <summary>
		/// エフェクトのフレームごとの位置ずれ [エフェクト種類][フレーム] = {x, y}（スクリーン、上が＋）
		/// </summary>
		public static readonly int[][][] EFPOS_DATA = MakeEfPosData();

		/// <summary>
		/// Builds 14 kinds, all with empty rows except kinds 0 and 13. Kind 0 rises 20+2t for
		/// frames 0 to 7 (20 up to 34), then stays at 36. Kind 13 rises one pixel per frame.
		/// </summary>
		private static int[][][] MakeEfPosData()
		{
			int[][][] data = new int[14][][];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = new int[0][];
			}
			// 0 金額報告: はじめに浮き上がってから止まる
			data[0] = new int[EFF_INCOME_TIME][];
			for (int t = 0; t < EFF_INCOME_TIME; t++)
			{
				int rise = (t < 8) ? 20 + t * 2 : 36;
				data[0][t] = new int[] { 0, rise };
			}
			// 13 ボーナスアイコン
			data[13] = new int[EFF_BONUSICON_TIME2][];
			for (int t = 0; t < EFF_BONUSICON_TIME2; t++)
			{
				data[13][t] = new int[] { 0, t };
			}
			return data;
		}

		/// <summary>吹き出しの文字 [カテゴリ][番号]</summary>
		public static readonly string[][] fukiMessage = game.Human.ef_fukiMessage;

		/// <summary>
		/// Returns the static array itself, so changes made by callers are seen everywhere.
		/// </summary>
		public game.Map[] GetMaps()
		{
			return maps_;
		}

		public int GetNowStoreIndex()
		{
			return NOWSTORE_INDEX;
		}

		public void SetNowStoreIndex(int index)
		{
			NOWSTORE_INDEX = index;
		}

		/// <summary>
		/// 表示する店舗を変える（カーソルはその店のマップの中央へ）
		/// </summary>
		public void ChangeMap(int index)
		{
			// The store index is changed even when the map or camera is missing; in that case the
			// cursor and camera are left as they were.
			SetNowStoreIndex(index);
			game.Map map = maps_[index];
			if (map == null || camera == null)
			{
				return;
			}
			// Puts the cursor on the map's center address, at cell offset 0.
			camera.cursor_address[0] = map.MAP_WIDTH / 2;
			camera.cursor_address[1] = map.MAP_HEIGHT / 2;
			camera.cursor_cell[0] = 0;
			camera.cursor_cell[1] = 0;
			game.Camera.ConvertAddressToScreen(index, camera.cursor_address[0], camera.cursor_address[1], screen_pos);
			game.Camera.pos.x_ = screen_pos[0];
			game.Camera.pos.y_ = screen_pos[1];
			// old_pos is also set to the new position, so both hold the new center.
			game.Camera.old_pos.Set(game.Camera.pos);
		}

		/// <summary>
		/// テーブルのない置き場所に持っているテーブルを置く
		/// </summary>
		public void ChSetTable()
		{
			// Hands each existing store map to PlayerData.SetTable; null slots are skipped.
			for (int i = 0; i < maps_.Length; i++)
			{
				if (maps_[i] == null) continue;
				data.PlayerData.GetInstance().SetTable(maps_[i]);
			}
		}

		// 描画キュー {種類, id, 奥行き, a, b, フレーム, x, y, 暗い(1/0), パラメータ}
		private java.util.Vector gameObjects_ = new java.util.Vector();

		/// <summary>
		/// Overload that passes param 0.
		/// </summary>
		public void InsertGameObject(int type, int id, int depth, int a, int b, int frame, int x, int y, bool dark)
		{
			InsertGameObject(type, id, depth, a, b, frame, x, y, dark, 0);
		}

		/// <summary>
		/// 奥行き順に描くものを積む（奥行きの小さいものから描く、同じなら積んだ順）
		/// 種類 1 客, 2 店員(id はリストの番号, param はレイヤー), 3 マップチップ(a 画像, b seb),
		/// 4 家具, 5 自動ドア, 6・9・11 小物(a seb, b 画像), 10 料理アイコン(id), 12 照明
		/// </summary>
		public void InsertGameObject(int type, int id, int depth, int a, int b, int frame, int x, int y, bool dark, int param)
		{
			// Walks back from the end past entries that are deeper, then inserts. This keeps the
			// queue sorted by depth, with equal depths in insertion order. Example: depths
			// [1,3,3,5] plus a 3 puts the new entry at index 3, before the 5.
			int[] obj = new int[] { type, id, depth, a, b, frame, x, y, dark ? 1 : 0, param };
			int i = gameObjects_.Size();
			while (i > 0 && ((int[])gameObjects_.ElementAt(i - 1))[2] > depth)
			{
				i--;
			}
			gameObjects_.InsertElementAt(obj, i);
		}

		/// <summary>
		/// 積んだものを奥から描いてキューを空にする
		/// </summary>
		public void DrawGameObject(Graphics g)
		{
			// Entries are drawn in queue order, so smaller depths are painted first and later ones
			// cover them.
			int nowIndex = GetNowStoreIndex();
			for (int i = 0; i < gameObjects_.Size(); i++)
			{
				int[] obj = (int[])gameObjects_.ElementAt(i);
				int x = obj[6];
				int y = obj[7];
				switch (obj[0])
				{
					case 1:
					case 2:
					{
						java.util.Vector v = (obj[0] == 1) ? hm.GetHumans_s(nowIndex) : hm.GetClerks_s(nowIndex);
						// id indexes the current store's customer or clerk list; an out-of-range
						// id is skipped.
						if (obj[1] < 0 || obj[1] >= v.Size()) break;
						Human human = (Human)v.ElementAt(obj[1]);
						human.Draw(g, x, y, obj[9], true);
						break;
					}
					case 3:
					{
						// Uses the changed map-chip resources when they are loaded, otherwise the
						// common ones.
						ResourceManager res = (resChangeMapChip_ != null) ? resChangeMapChip_ : resCommanMapChip_;
						DrawSeb(g, x, y, ResSeb(res, obj[4]), ResImg(res, obj[3]), obj[5]);
						break;
					}
					case 4:
					{
						if (resFurniture_ == null) break;
						DrawSeb(g, x, y, ResSeb(resFurniture_, 0), ResImg(resFurniture_, obj[1]), obj[5]);
						break;
					}
					case 5:
					case 6:
					case 9:
					case 11:
					{
						DrawSeb(g, x, y, ResSeb(resCom_, obj[3]), ResImg(resCom_, obj[4]), obj[5]);
						break;
					}
					case 10:
					{
						bririlin.unity.ui.Image img = ResImg(resCom_, RESCOM_IMG_MENUDEV_DISHICON);
						if (img == null) break;
						// The dish icon sheet has 15 icons of 16x16 per row, drawn centered.
						// Example: id 17 reads from (32,16).
						g.DrawImage(img, x - 8, y - 8, obj[1] % 15 * 16, obj[1] / 15 * 16, 16, 16);
						break;
					}
					case 12:
					{
						// 照明は夜だけ光る
						if (frmGame_.ChDaytime()) break;
						g.SetColor(Graphics.GetColorOfRGB(255, 240, 160));
						g.FillRect(x - 1, y - 1, 3, 3);
						break;
					}
				}
			}
			// Empties the queue so the next frame starts with nothing queued.
			gameObjects_.RemoveAllElements();
		}

		/// <summary>
		/// Returns null for a missing manager, a missing array or an out-of-range index, instead of
		/// throwing.
		/// </summary>
		private static bririlin.unity.ui.Seb ResSeb(ResourceManager res, int index)
		{
			if (res == null || res.seb == null || index < 0 || index >= res.seb.Length) return null;
			return res.seb[index];
		}

		/// <summary>
		/// Same bounds-checked lookup as ResSeb, but for images.
		/// </summary>
		private static bririlin.unity.ui.Image ResImg(ResourceManager res, int index)
		{
			if (res == null || res.img == null || index < 0 || index >= res.img.Length) return null;
			return res.img[index];
		}
	}
}
