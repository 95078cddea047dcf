/*
 * Runs a debug menu: each update reads keys to move a cursor row (select_) and to switch among
 * four pages (state_), then opens the chosen screen by popping this form and pushing a SubForm
 * built from a fixed numeric id. Row 0 of every page cycles the page, and some rows also let
 * sideways keys step an index into AppData arrays that is handed to the new SubForm. Draw renders
 * one of three views picked by mode, then lays out touch regions and a boxed label along the
 * bottom. Update_window returns Push's or Pop's result when it leaves the menu, and true
 * otherwise.
 */
using data;
using bririlin.unity;
using bririlin.unity.surface;
using bririlin.unity.ui;
using surface;

namespace form
{
	public partial class DebugForm : MyFormBase
	{
		/// <summary>
		/// Each page branch first applies the vertical repeat keys, so the rest of the branch, in
		/// the same call, already sees the moved select_. At most one Push or Pop result is
		/// returned, because each launching row returns at once.
		/// </summary>
		public bool Update_window()
		{
			// Page count: state_ wraps within 0..3 both ways, e.g. stepping back from 0 gives (0 -
			// 1 + 4) % 4 = 3.
			int MODE_NUM = 4;
			if (state_ == 0)
			{
				// Page 0 has 16 rows; adding 16 before the modulo keeps the result non-negative,
				// so stepping back from row 0 gives (-1 + 16) % 16 = 15, and stepping on from 15
				// gives 0.
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + 16) % 16;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1 + 16) % 16;
				}
				// The page only changes while select_ is 0, so the row stays valid on the new page
				// even though pages have different row counts (16, 13, 16, 7). The repeat key
				// 262144 and the pulse key 1048576 both step forward, so if both fire in one call
				// the page moves by two.
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = (state_ - 1 + MODE_NUM) % MODE_NUM;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
				}
				// Sideways keys pick a clerk before opening sub-form 26. The wrap divides by
				// clerkData_.Length, so an empty array would throw here.
				if (select_ == 1)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						// With five clerks, stepping back from 0 gives (0 - 1 + 5) % 5 = 4.
						WIN_CLERKINDEX = (WIN_CLERKINDEX - 1 + apdat_.clerkData_.Length) % apdat_.clerkData_.Length;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						WIN_CLERKINDEX = (WIN_CLERKINDEX + 1) % apdat_.clerkData_.Length;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						// Pop runs before Push, so this form is taken off formMan_ before the
						// sub-form goes on; returning ends the update, so no later row check runs.
						formMan_.Pop();
						SubForm subform = new SubForm(26);
						// The sub-form receives the index chosen on this row, not a clerk object.
						subform.clerkData_index = WIN_CLERKINDEX;
						return Push(subform);
					}
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform2 = new SubForm(29);
					return Push(subform2);
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform3 = new SubForm(34);
					return Push(subform3);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform4 = new SubForm(35);
					return Push(subform4);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform5 = new SubForm(36);
					return Push(subform5);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform6 = new SubForm(37);
					return Push(subform6);
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform7 = new SubForm(38);
					return Push(subform7);
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform8 = new SubForm(39);
					return Push(subform8);
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform9 = new SubForm(41);
					return Push(subform9);
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform10 = new SubForm(56);
					return Push(subform10);
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform11 = new SubForm(57);
					return Push(subform11);
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform12 = new SubForm(59);
					return Push(subform12);
				}
				if (select_ == 13 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform13 = new SubForm(60);
					return Push(subform13);
				}
				if (select_ == 14 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform14 = new SubForm(61);
					return Push(subform14);
				}
				if (select_ == 15 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform15 = new SubForm(62);
					return Push(subform15);
				}
				// Soft label 2 closes the menu without opening anything, returning Pop's result.
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 1)
			{
				// Page 1 has 13 rows, so the wrap uses 13; the row-0 page switching matches page
				// 0.
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + 13) % 13;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1 + 13) % 13;
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = (state_ - 1 + MODE_NUM) % MODE_NUM;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
				}
				if (select_ == 1 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform = new SubForm(52);
					return Push(subform);
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform2 = new SubForm(45);
					return Push(subform2);
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform3 = new SubForm(46);
					return Push(subform3);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform4 = new SubForm(47);
					return Push(subform4);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform5 = new SubForm(48);
					return Push(subform5);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform6 = new SubForm(49);
					return Push(subform6);
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform7 = new SubForm(50);
					return Push(subform7);
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform8 = new SubForm(51);
					return Push(subform8);
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform9 = new SubForm(54);
					return Push(subform9);
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform10 = new SubForm(55);
					return Push(subform10);
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform11 = new SubForm(31);
					return Push(subform11);
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform12 = new SubForm(32);
					return Push(subform12);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 2)
			{
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + 16) % 16;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1 + 16) % 16;
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = (state_ - 1 + MODE_NUM) % MODE_NUM;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
				}
				if (select_ == 1)
				{
					// The length is read on every call, so the wrap follows the current size of
					// furnitureSet_; zero entries would make the modulo throw.
					int num = apdat_.furnitureSet_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						WIN_TABLE_INDEX = (WIN_TABLE_INDEX - 1 + num) % num;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						// Adding num before the modulo does not change the forward result: with 4
						// sets, (3 + 1 + 4) % 4 = 0.
						WIN_TABLE_INDEX = (WIN_TABLE_INDEX + 1 + num) % num;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						formMan_.Pop();
						SubForm subform = new SubForm(63);
						subform.furnitureSet_index = WIN_TABLE_INDEX;
						return Push(subform);
					}
				}
				if (select_ == 2)
				{
					// Same stepping as the furniture row, but over guest_, with the choice passed
					// as guest_index.
					int num2 = apdat_.guest_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						WIN_GUEST_INDEX = (WIN_GUEST_INDEX - 1 + num2) % num2;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						WIN_GUEST_INDEX = (WIN_GUEST_INDEX + 1 + num2) % num2;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						formMan_.Pop();
						SubForm subform2 = new SubForm(64);
						subform2.guest_index = WIN_GUEST_INDEX;
						return Push(subform2);
					}
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform3 = new SubForm(68);
					return Push(subform3);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					// Rows 4 and 5 pop the form and run an event with null arguments but do not
					// return, so the remaining row checks still run and the method ends with true.
					apdat_.ExecEvent(AppData.EVENT_TEST_EVENTMSG1, null, null);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					apdat_.ExecEvent(AppData.EVENT_TEST_EVENTMSG2, null, null);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform4 = new SubForm(71);
					return Push(subform4);
				}
				if (select_ == 7 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform5 = new SubForm(17);
					return Push(subform5);
				}
				if (select_ == 8 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform6 = new SubForm(76);
					return Push(subform6);
				}
				if (select_ == 9 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform7 = new SubForm(77);
					return Push(subform7);
				}
				if (select_ == 10 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform8 = new SubForm(78);
					return Push(subform8);
				}
				if (select_ == 11 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform9 = new SubForm(73);
					return Push(subform9);
				}
				if (select_ == 12 && canvas_.CheckKeyPulse(1048576))
				{
					// Before sub-form 69 opens, the selected menu and both food slots are
					// overwritten with fixed entries on every launch.
					data.PlayerData.menuDev_selectMenu = apdat_.menu_[5];
					data.PlayerData.menuDev_selectFood[0] = apdat_.food_[32];
					data.PlayerData.menuDev_selectFood[1] = apdat_.food_[18];
					// 開発の窓を開く前なら、ﾒﾆｭｰ開発と同じく最初の店員を料理人に
					if (data.PlayerData.menuDev_selectClerk == null)
					{
						// The first entry of p_data.clerks is unwrapped through JInteger.IntValue
						// and used as an index into clerkData_; because of the null check, a clerk
						// chosen earlier is kept.
						data.PlayerData.menuDev_selectClerk = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt(0)).IntValue()];
					}
					formMan_.Pop();
					SubForm subform10 = new SubForm(69);
					return Push(subform10);
				}
				if (select_ == 13 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform11 = new SubForm(66);
					return Push(subform11);
				}
				if (select_ == 14 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform12 = new SubForm(80);
					return Push(subform12);
				}
				if (select_ == 15 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform13 = new SubForm(82);
					return Push(subform13);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 3)
			{
				// Page 3 has 7 rows; row 5 here opens sub-form 17, the same id as row 7 on page 2.
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + 7) % 7;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1 + 7) % 7;
				}
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						state_ = (state_ - 1 + MODE_NUM) % MODE_NUM;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						state_ = (state_ + 1) % MODE_NUM;
					}
				}
				if (select_ == 1 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform = new SubForm(83);
					return Push(subform);
				}
				if (select_ == 2 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform2 = new SubForm(33);
					return Push(subform2);
				}
				if (select_ == 3 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform3 = new SubForm(24);
					return Push(subform3);
				}
				if (select_ == 4 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform4 = new SubForm(84);
					return Push(subform4);
				}
				if (select_ == 5 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform5 = new SubForm(17);
					return Push(subform5);
				}
				if (select_ == 6 && canvas_.CheckKeyPulse(1048576))
				{
					formMan_.Pop();
					SubForm subform6 = new SubForm(88);
					return Push(subform6);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			// Reached when no row launched or closed anything, including after the event rows on
			// page 2.
			return true;
		}

		/// <summary>
		/// Picks the view from mode rather than from state_; a mode outside 0..2 draws only the
		/// bottom controls.
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (mode == 0)
			{
				Draw_param(g);
			}
			else if (mode == 1)
			{
				Draw_gameParam(g);
			}
			else if (mode == 2)
			{
				Draw_window(g);
			}
			// Bottom baseline 20 pixels above the game height, e.g. 300 for a height of 320; every
			// control below is placed relative to it.
			int d = surface.GameView.GetInstance().GetGameHeight() - 20;
			// Four touch regions built from the image set seb[28] sit at x 20, 60, 100 and 140;
			// the third is raised 10 pixels, and each gets its own margins for its hit area.
			surface.GameView.AddTouch(g, 18, 20, d, apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(20, 5, 10, 10));
			surface.GameView.AddTouch(g, 33, 60, d, apdat_.resCom_.seb[28], 0, 17, TouchOption.Create().Margin(20, 20, 20, 24));
			surface.GameView.AddTouch(g, 33, 100, d - 10, apdat_.resCom_.seb[28], 1, 19, TouchOption.Create().Margin(20, 20, 24, 20));
			surface.GameView.AddTouch(g, 18, 140, d, apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(-23, 20, 10, 10));
			g.SetColor(SubForm.SC_WINDOW_GRAY);
			// A 60×30 box flush with the right edge whose top is 20 pixels above the baseline,
			// e.g. x 180 to 240 for a width of 240.
			g.FillRect((float)(surface.GameView.GetInstance().GetGameWidth() - 60), (float)(d - 20), 60f, 30f);
			g.SetColor(SubForm.SC_WINDOW_WHITE);
			// The label is drawn at the box's horizontal middle (width minus 30) and 11 pixels
			// below the box top.
			g.DrawString(LT("決定"), (float)(surface.GameView.GetInstance().GetGameWidth() - 30), (float)(d + 9 - 20), 2);
			// The touch area uses the same rectangle as the gray box, so a tap on the drawn box
			// registers.
			surface.GameView.AddTouch(g, 4, surface.GameView.GetInstance().GetGameWidth() - 60, d - 20, 60, 30);
		}
	}
}
