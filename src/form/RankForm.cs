/*
 * Shows the high-score window with two pages: clear points on page 0 and total assets on page 1.
 * Init fills charaList_ with up to five randomly ordered clerks whose state_ is 1, or with the
 * first two clerks when none qualify. Update turns pages on left and right key repeat and pops the
 * form on soft label 2. Draw moves the origin so _draw can work in a fixed 240-pixel layout.
 */
using System;
using java.lang;
using java.util;
using bririlin.common.log;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using data;
using main;
using game;

namespace form
{
	public class RankForm : MyFormBase {
		const int STATE_TOP = 0;
		
		/// <summary>
		/// These constants are not read in this class.
		/// </summary>
		const int RESEVENT_SEB_BG 			= 0;
		const int RESEVENT_SEB_CHARA		= 1;
		const int RESEVENT_SEB_BOX 			= 1;
		const int RESEVENT_SEB_MINIHAPPY	= 2;
		
		// ソフトラベル設定
		static readonly int[][] softLabels_ = new int[][] {
			new int[] { 0, 2, }, //  0:TOP
		};
			
		int frame_, frame2_;
		int page_;
		int chara_;
		int state_;
		
		ResourceManager resEvent_;
		
		/// <summary>
		/// Kept between openings of the form, so Init empties it before refilling.
		/// </summary>
		private Vector charaList_ = new Vector();
		
		public RankForm() : base(3) {
		}

		public override String ToString() {
			return "RankForm:" + state_;
		}
		
		public override bool Init() {
			base.Init();
			
			if (charaList_.Size() > 0) {
				charaList_.RemoveAllElements();
			}
			
			Vector atemp = new Vector();
			for (int i = 0; i < apdat_.clerkData_.Length; i++) {
				ClerkData worker = apdat_.clerkData_[i];
				if (worker.state_ == 1) {
					atemp.AddElement(worker);
				}
			}

			// Swaps each position with a random one, so the clerks chosen below differ between
			// openings.
			for (int i = 0; i < atemp.Size(); i++) {
				ClerkData temp = (ClerkData) atemp.ElementAt(i);
				
				int cIndex = GameUtil.Random(atemp.Size());
				if (cIndex == i) {
					continue;
				}
						
				atemp.SetElementAt(atemp.ElementAt(cIndex), i);
				atemp.SetElementAt(temp, cIndex);
			}
			
			for (int i = 0; i < atemp.Size(); i++) {
				charaList_.AddElement(atemp.ElementAt(i));
				// The cap of five matches the row width used when the clerks are drawn.
				if (charaList_.Size() >= 5) {
					break;
				}
			}
			
			if (charaList_.Size() == 0) {
				// 誰もいなかったので通常の主人公を入れておく
				charaList_.AddElement(apdat_.clerkData_[0]);
				charaList_.AddElement(apdat_.clerkData_[1]);
			}	
			
			ChangeState(STATE_TOP);
			return true;
		}

		public override bool Update() {
			frame_ = (frame_ + 1) % Int32.MaxValue;
			
			if(state_ == STATE_TOP)
			{
				if(canvas_.CheckKeyRepeat(65536))
				{
					// Adding 2 before the remainder keeps the result from going negative: page 0
					// goes to 1, and page 1 goes to 0.
					page_ = (page_ - 1 + 2) % 2;
				}
				else
				if(canvas_.CheckKeyRepeat(262144))
				{
					page_ = (page_ + 1) % 2;
				}
				else if (apdat_.IsPushSoftLabel(2)) {
					return formMan_.Pop();
				}
			}
			return true;
		}

		public override void Draw(Graphics g) {
			int offx = 0;
			int offy = 13;
			// Centres the 240-wide area in the game view, with an extra 13 pixels down. A 240 by
			// 240 view gives an origin of (0, 13).
			offx += (view_.GetGameWidth() - 240) / 2;
			offy += (view_.GetGameHeight() - 240) / 2;
			g.SetOrigin(offx, offy);
			try {
				_draw(g);
			} finally {
				// The finally block restores the origin even if _draw throws, so later drawing is
				// not shifted.
				g.SetOrigin(0, 0);
			}
		}
		
		private void _draw(Graphics g) {
			Font font		= g.GetFont(null);
			long hscore		= apdat_.GetNetHighScore();
			long otherScore	= apdat_.GetHighScore();
			if(page_ == 1)
			{
				// Page 1 uses the money scores, and the labels below follow page_.
				hscore		= apdat_.GettMoneyNetHighScore();
				otherScore	= apdat_.GetMoneyHighScore();
			}
			// TOP
				if (state_ == STATE_TOP) {
					
					if(En()) {
						apdat_.DrawWindow(g, 200, 170, 0, LT("ハイスコア") + " " + (page_ + 1) + "/" + 2, -12);
					} else {
						apdat_.DrawWindow(g, 200, 170, 0, "ハイスコア " + (page_ + 1) + "/" + 2, -12);
					}
					String hscore_s = "最高クリアポイント";
					if(page_ == 1)
					{
						hscore_s = LT("最高総資産額", 15);
					}

					if(Jp()) {
						apdat_.DrawWindow(g, 200, 170, 0, "ハイスコア " + (page_ + 1) + "/" + 2, -12);
					} else {
						apdat_.DrawWindow(g, 200, 170, 0, LT("ハイスコア") + " " + (page_ + 1) + "/" + 2, -12);
					}
					
					int ay	= 5;
					surface.GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 37 + ay, apdat_.resCom_.seb[28], 3, 16);
	            	surface.GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 37 + ay, apdat_.resCom_.seb[28], 0, 18);


					// タイトル部
					int y = -9;
					g.SetColor(Graphics.GetColorOfRGB(60, 100, 200)); 
					g.DrawString(hscore_s, 120 - font.StringWidth(hscore_s)/2, 68 + y);
					
					// 一位
					y = 76;
					g.DrawImage(apdat_.resCom_.img[130], 30, y + 2);
					// The name shown comes from the system-save string at the current page index.
					String name = apdat_.sysSave_.strs[page_];

					int len = AppData.ClampMax(charaList_.Size(), 5);
					int x = 0;
					
					int base_y = y + 51 + 26;
					int offset = 26;
					
					// A shared Human is created on first use; advancing its frame each draw
					// animates the clerks.
					if (SubForm.tempDisp_human == null) {
						SubForm.tempDisp_human = new Human();
					}
					
					SubForm.tempDisp_human.frame = (SubForm.tempDisp_human.frame + 1) % Int32.MaxValue;
					
					for (int i = 0; i < charaList_.Size(); i++) {
						ClerkData c = (ClerkData) charaList_.ElementAt(i);
						
						// Spreads the clerks 26 pixels apart, centred on 120: five clerks land at
						// x 68, 94, 120, 146 and 172.
						x = 120 - (len - 1) * offset / 2 + (offset * i); // 左で描画なので半分引く
						if (c.job_ == null) {
							// A clerk with no job_ gets NewGame first, because Draw_clerk is
							// passed job_.
							c.NewGame();
						}
						HumanManager.Draw_clerk(g, SubForm.tempDisp_human, x, base_y,
								c.id_, 0, 1, c.jobInfo_, true, c.job_);
					}

		            y = 72;
		            g.SetColor(Graphics.GetColorOfRGB(0, 0, 60)); 
		            g.DrawString(name, 120 - font.StringWidthF(name)/2, 94 + y);
		            
		            y = 68;
		            const String stxt = "ﾊｲｽｺｱ";
					
		            g.SetColor(Graphics.GetColorOfRGB(60, 100, 200)); 
		            g.DrawString(stxt, 58, 118 + y);
					
		            String s = String.Empty;
		            if(page_ == 0)
		            {
		            	// Page 0 uses UNI, so outside Japanese the "P" unit is dropped; page 1
		            	// uses YEN formatting.
		            	s = MyFormBase.UNI("P", otherScore);
		            }else if(page_ == 1)
		            {
		            	s = MyFormBase.YEN("円", otherScore);
		            }

		            g.SetColor(Graphics.GetColorOfRGB(200, 100, 60)); 
		            g.DrawString(s, 186 - font.StringWidth(s), 118 + y);
				}

		}

		public override bool Resume() {
			return true;
		}
		
		public override bool Finish() {
			// Disposes the event resources if they were loaded, and clears the reference so a
			// second Finish does nothing.
			if (resEvent_ != null) {
				resEvent_.Dispose();
			}
			resEvent_ = null;
			return true;
		}

		//
		// ステート切替
		//
		private void ChangeState(int state) {
			state_ = state;
			SetSoftLabel();
		}

		//
		// ソフトラベルをセット
		//
		private void SetSoftLabel() {
			int[] labels = softLabels_[state_];
			if (labels == null) {
				return;
			}
			
			int label0 = labels[0];
			int label1 = labels[1];
			SetSoftLabel(AppData.softLabels_[label0], AppData.softLabels_[label1], null, null);
		}
		
		/// <summary>
		/// Overrides the base mapping: every touch value reads as 0, and SetTouchValue ignores
		/// writes.
		/// </summary>
		public override int GetTouchValue(int type, int index) {
			return 0;
		}
			
		public override void SetTouchValue(int type, int value) {
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
