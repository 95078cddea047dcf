/*
 * Runs one frame of input for a paged debug menu. state_ picks the page and select_ picks the row,
 * and each branch reads canvas_ key checks to step, toggle or trigger whatever sits under the
 * cursor. Most edits go straight into shared static fields on GameForm, game.Map, game.Human,
 * game.HumanManager, game.SetMath, game.Camera and data.PlayerData, or into live objects reached
 * through apdat_ and p_data, so the running game sees them at once. Row 0 of every page moves
 * state_ to another page. Every page also returns formMan_.Pop() when soft label 2 is pressed;
 * otherwise the method returns true. Some pages rebuild derived data after an edit: appear data,
 * chair-move data, procession data or the store drawing.
 */
namespace form {
public partial class DebugForm : MyFormBase {
	/// <summary>
	/// Reads input and changes state only; nothing here draws. The drawing side has to use the same
	/// page and row numbering that these branches assume.
	/// </summary>
	public bool Update_param() {
		// Page 0 has 15 rows: sound tests, overlay toggles, table-use display, guest script runs
		// and an event trigger.
		if(0 == state_) {
			// Key code 131072 moves select_ back one row and 524288 moves it forward. The row
			// count is added before % because C# % keeps the sign of the left operand. Going back
			// from row 0 gives (-1 + 15) % 15 = 14, and going forward from row 14 gives (15 + 15)
			// % 15 = 0.
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (15)) % (15);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (15)) % (15);
			}
			// Row 0 switches pages on every page. Codes 65536 and 262144 step state_ back and
			// forward through ELEMENT_MAX pages, and code 1048576 also steps forward. The page
			// only changes while select_ is 0, so each new page starts with its cursor on row 0,
			// which every page's row count can hold.
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Stepping back needs + ELEMENT_MAX so the result cannot go negative. Going
					// back from page 0 lands on page ELEMENT_MAX - 1.
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					// Stepping forward needs no added term, because state_ + 1 is never negative.
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// ch_bgmIndex wraps over the first list in SOUND_FILENAME. That list must not
					// be empty, because % by zero throws DivideByZeroException.
					ch_bgmIndex = ((ch_bgmIndex - 1) + (main.AppData.SOUND_FILENAME[0].Length)) % (main.AppData.SOUND_FILENAME[0].Length);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					ch_bgmIndex = ((ch_bgmIndex + 1) + (main.AppData.SOUND_FILENAME[0].Length)) % (main.AppData.SOUND_FILENAME[0].Length);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					// Code 1048576 plays the currently chosen BGM entry; only the left and right
					// codes change which entry that is.
					apdat_.PlayBgm(ch_bgmIndex);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// ch_seIndex wraps over the second list in SOUND_FILENAME, counting from 0
					// within that list.
					ch_seIndex = ((ch_seIndex - 1) + (main.AppData.SOUND_FILENAME[1].Length)) % (main.AppData.SOUND_FILENAME[1].Length);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					ch_seIndex = ((ch_seIndex + 1) + (main.AppData.SOUND_FILENAME[1].Length)) % (main.AppData.SOUND_FILENAME[1].Length);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					// PlaySe takes an index into one combined list where sound effects follow the
					// BGM entries, so the BGM count is added. With 10 BGM files, ch_seIndex 3
					// plays entry 13.
					apdat_.PlaySe(ch_seIndex + main.AppData.SOUND_FILENAME[0].Length);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Going down passes only through ClampMin with 0, and going up only through
					// ClampMax with 144. Each press is therefore checked against one bound only.
					GameForm.openSe_fadeInStart = main.AppData.ClampMin(GameForm.openSe_fadeInStart - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.openSe_fadeInStart = main.AppData.ClampMax(GameForm.openSe_fadeInStart + 1, 144);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Same pattern for openSe_bgmReStart, with 0 as the lower argument and 1440 as
					// the upper.
					GameForm.openSe_bgmReStart = main.AppData.ClampMin(GameForm.openSe_bgmReStart - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.openSe_bgmReStart = main.AppData.ClampMax(GameForm.openSe_bgmReStart + 1, 1440);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// 1 - x swaps 0 and 1 as long as the field holds one of those values. Both
					// codes do the same thing, so pressing both in one frame flips it twice and
					// leaves it unchanged.
					GameForm.SHOW_FPS = 1 - GameForm.SHOW_FPS;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.SHOW_FPS = 1 - GameForm.SHOW_FPS;
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.SHOW_MEMORY = 1 - GameForm.SHOW_MEMORY;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.SHOW_MEMORY = 1 - GameForm.SHOW_MEMORY;
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.SHOW_PDTIME = 1 - GameForm.SHOW_PDTIME;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.SHOW_PDTIME = 1 - GameForm.SHOW_PDTIME;
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.SHOW_CHUUSER = 1 - GameForm.SHOW_CHUUSER;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.SHOW_CHUUSER = 1 - GameForm.SHOW_CHUUSER;
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyPulse(1048576)) {
					// Code 1048576 runs RouteSeachOut on p_data once each time it reports the key;
					// no value is stored here.
					p_data.RouteSeachOut();
				}
			}
			if(10 == select_) {
				// The local a is the cycle length, so FLG_DISP_TABLEUSETIME runs 0, 1, 2 and then
				// back to 0.
				int a = 3;
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Map.FLG_DISP_TABLEUSETIME = ((game.Map.FLG_DISP_TABLEUSETIME - 1) + (a)) % (a);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Map.FLG_DISP_TABLEUSETIME = ((game.Map.FLG_DISP_TABLEUSETIME + 1) + (a)) % (a);
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyPulse(1048576)) {
					// Code 1048576 writes -1 into every TEMP_USETIME_MIN and TEMP_USETIME_MAX
					// slot. The loop runs to the MIN array's length and uses the same index into
					// MAX, so MAX must be at least as long.
					for(int a = 0;a < game.Map.TEMP_USETIME_MIN.Length;++a) {
						game.Map.TEMP_USETIME_MIN[a] = -1;
						game.Map.TEMP_USETIME_MAX[a] = -1;
					}
				}
			}
			if(12 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// guest_index picks which apdat_.guest_ entry row 13 will use. It wraps over
					// the guest count, so guest_ must not be empty.
					guest_index = ((guest_index - 1) + (apdat_.guest_.Length)) % (apdat_.guest_.Length);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					guest_index = ((guest_index + 1) + (apdat_.guest_.Length)) % (apdat_.guest_.Length);
				}
			}
			if(13 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// guest_script_index cycles 0 to 2 and indexes the chosen guest's execsScript_
					// array, which must therefore have at least three entries.
					guest_script_index = ((guest_script_index - 1) + (3)) % (3);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					guest_script_index = ((guest_script_index + 1) + (3)) % (3);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					data.Guest guest = apdat_.guest_[guest_index];
					// funcname starts as null, so the check below always passes and the function
					// name always comes from apdat_.save_.strs[0].
					string funcname = null;
					{
						if(null == funcname) {
							funcname = apdat_.save_.strs[0];
						}
					}
					// Runs the selected script of the selected guest, passing true, the function
					// name, null, 0 and the guest's id_ as the last argument.
					apdat_.ExecuteScript(guest.execsScript_[guest_script_index], true, funcname, null, 0, guest.id_);
				}
			}
			if(14 == select_) {
				if(canvas_.CheckKeyPulse(1048576)) {
					// Code 1048576 first runs event 76 through ExecEvent and then sets
					// mplan_[2].state_ to 2, in that order. mplan_ must have at least three
					// entries.
					apdat_.ExecEvent(76, null, null);
					apdat_.mplan_[2].state_ = 2;
				}
			}
			// Soft label 2 closes the form and returns whatever formMan_.Pop() returns. It is
			// checked after the row handling, so edits made earlier in this frame are already
			// applied.
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(1 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (15)) % (15);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (15)) % (15);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				// Rows on this page fire on code 1048576 or on the repeat check of code 262144.
				// Code 65536 does nothing here, so an unlock cannot be undone from this page.
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					{
						// Only clerks still in state 0 are moved to state 1; clerks already past 0
						// are left alone. The index i is appended to p_data.clerks and
						// clerks_stock under the IndexOf checks shown.
						for(int i = 0;i < apdat_.clerkData_.Length;++i) {
							if(0 == apdat_.clerkData_[i].state_) {
								apdat_.clerkData_[i].ChangeState(1);
								if(-1 == p_data.clerks.IndexOf(new JInteger(i))) {
									p_data.clerks.AddElement(new java.lang.JInteger(i));
								}
								if(-1 == p_data.clerks_stock.IndexOf(new JInteger(i))) {
									p_data.clerks_stock.AddElement(new java.lang.JInteger(i));
								}
							}
						}
					}
					// SetClerkBelongStoreId runs once, after every clerk has been changed, so it
					// sees the whole updated clerk set.
					CH_ID_ALLFIND_CLERK = 1;
					p_data.SetClerkBelongStoreId();
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					// Moves every furniture set still in state 0 to state 1; sets in any other
					// state are untouched.
					for(int i = 0;i < apdat_.furnitureSet_.Length;++i) {
						if(0 == apdat_.furnitureSet_[i].state_) {
							apdat_.furnitureSet_[i].ChangeState(1);
						}
					}
					CH_ID_ALLFIND_FSET = 1;
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					// Same pattern for the fs_ entries: only those in state 0 change.
					for(int i = 0;i < apdat_.fs_.Length;++i) {
						if(0 == apdat_.fs_[i].state_) {
							apdat_.fs_[i].ChangeState(1);
						}
					}
					CH_ID_ALLFIND_FS = 1;
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					// Sets the first column of every conquest row of every fs_ entry to 1,
					// whatever state the fs_ entry is in.
					for(int i = 0;i < apdat_.fs_.Length;++i) {
						for(int j = 0;j < apdat_.fs_[i].conquest.Length;++j) {
							apdat_.fs_[i].conquest[j][0] = 1;
						}
					}
					CH_ID_ALLFIND_FS_TRESURE = 1;
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.menu_.Length;++i) {
						// Each menu is passed to data.Menu.FindMenu one at a time, in array order.
						data.Menu.FindMenu(apdat_.menu_[i]);
					}
					CH_ID_ALLFIND_MENU = 1;
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.food_.Length;++i) {
						// Each food goes through FindFood, and then haveNum_ is overwritten with
						// 99, even if it was higher.
						data.Food.FindFood(apdat_.food_[i]);
						apdat_.food_[i].haveNum_ = 99;
					}
					CH_ID_ALLFIND_FOOD = 1;
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					// Jobs are moved to state 1 without checking their current state, unlike the
					// other unlock rows.
					for(int i = 0;i < apdat_.job_.Length;++i) {
						apdat_.job_[i].ChangeState(1);
					}
					for(int i = 0;i < apdat_.clerkData_.Length;++i) {
						data.ClerkData cd = apdat_.clerkData_[i];
						// Every skill_learnState entry of every clerk is set to 1. After that,
						// JOBCHANGE_ALLOK is raised for all job changes.
						for(int j = 0;j < cd.skill_learnState.Length;++j) {
							cd.skill_learnState[j] = 1;
						}
					}
					CH_ID_ALLFIND_JOB = 1;
					data.Job.JOBCHANGE_ALLOK = true;
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.recipe_.Length;++i) {
						if(0 == apdat_.recipe_[i].state_) {
							apdat_.recipe_[i].ChangeState(1);
						}
					}
					CH_ID_RECIPE = 1;
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					// now_store can contain null stores, and those are skipped. Inside a store,
					// slots whose menu_set is -1 are skipped, so only menu_stock entries at filled
					// slots become 0.
					for(int i = 0;i < p_data.now_store.Length;++i) {
						if(null == p_data.now_store[i]) {
							continue;
						}
						for(int j = 0;j < p_data.now_store[i].menu_set.Length;++j) {
							if(-1 == p_data.now_store[i].menu_set[j]) {
								continue;
							}
							p_data.now_store[i].menu_stock[j] = 0;
						}
					}
					CH_ID_ALLMENUSET_STOCK0 = 1;
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.guest_.Length;++i) {
						if(0 == apdat_.guest_[i].state_) {
							apdat_.guest_[i].ChangeState(1);
						}
					}
					// The generation loop stops at Length - 1, so the last generation_ entry is
					// never changed here. For 5 entries, indices 0 to 3 are checked.
					for(int i = 0;i < apdat_.generation_.Length - 1;++i) {
						if(0 == apdat_.generation_[i].state_) {
							apdat_.generation_[i].ChangeState(1);
						}
					}
					CH_ID_ALLFIND_GUEST = 1;
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.mplan_.Length;++i) {
						// Every mplan_ entry is moved to state 1 whatever its state.
						// extendable_num_ is then set to 99.
						apdat_.mplan_[i].ChangeState(1);
					}
					p_data.extendable_num_ = 99;
					CH_ID_MPLAN = 1;
				}
			}
			if(12 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.guest_.Length;++i) {
						data.Guest guest = apdat_.guest_[i];
						// Sets storeEva_highScore to 100 for every guest, overwriting any existing
						// score.
						guest.storeEva_highScore = 100;
					}
					CH_ID_GUESTALL100 = 1;
				}
			}
			if(13 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					for(int i = 0;i < apdat_.clerkData_.Length;++i) {
						for(int j = 0;j < apdat_.clerkData_[i].job_lv_.Length;++j) {
							// Every job level is set to 5 before SetClerkJobData and SetDispValue
							// run for that clerk, so both recompute from the new levels.
							apdat_.clerkData_[i].job_lv_[j] = 5;
						}
						apdat_.clerkData_[i].SetClerkJobData();
						apdat_.clerkData_[i].SetDispValue();
					}
					CH_ID_CLERK_STRENGTH = 1;
				}
			}
			if(14 == select_) {
				if(canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144)) {
					// Sets the three appearance statics first and then rebuilds appear data for
					// indices 0 to 2, so each rebuild uses the new values. Page 23 row 1 repeats
					// this same preset.
					game.HumanManager.USERCH_LIMIT_PARSENT = 160;
					data.PlayerData.APPEAR_RATE_MIN = 5;
					data.PlayerData.APPEAR_RATE_MAX = 5;
					for(int i = 0;i < 3;++i) {
						p_data.SetHumanAppearData(i);
					}
					CH_ID_ADVERTISE = 1;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(2 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (8)) % (8);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (8)) % (8);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// All four HumanManager values on rows 1 to 4 step by 1 and are passed through
					// ClampMin with 0 and ClampMax with 1000.
					game.HumanManager.USERCH_LIMIT_PARSENT = main.AppData.ClampMin(game.HumanManager.USERCH_LIMIT_PARSENT - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.USERCH_LIMIT_PARSENT = main.AppData.ClampMax(game.HumanManager.USERCH_LIMIT_PARSENT + 1, 1000);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.HumanManager.PRIORITY_LEVEL_OLDER = main.AppData.ClampMin(game.HumanManager.PRIORITY_LEVEL_OLDER - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.PRIORITY_LEVEL_OLDER = main.AppData.ClampMax(game.HumanManager.PRIORITY_LEVEL_OLDER + 1, 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.HumanManager.PRIORITY_LEVEL_CARRY = main.AppData.ClampMin(game.HumanManager.PRIORITY_LEVEL_CARRY - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.PRIORITY_LEVEL_CARRY = main.AppData.ClampMax(game.HumanManager.PRIORITY_LEVEL_CARRY + 1, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.HumanManager.PRIORITY_LEVEL_REGI = main.AppData.ClampMin(game.HumanManager.PRIORITY_LEVEL_REGI - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.PRIORITY_LEVEL_REGI = main.AppData.ClampMax(game.HumanManager.PRIORITY_LEVEL_REGI + 1, 1000);
				}
			}
			if(5 == select_) {
				// ary1 holds three layout vectors; the write-back below uses vector 0 for the
				// floor, 1 for the wall and 2 for the register. Row 5 cycles CH_ID_LAYOUT[0] over
				// vector 0's size, which must not be zero.
				int ary = ((java.util.Vector)ary1.ElementAt(0)).Size();
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_LAYOUT[0] = ((CH_ID_LAYOUT[0] - 1) + (ary)) % (ary);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						// Stepping forward needs no added size term because the value is never
						// negative.
						CH_ID_LAYOUT[0] = ((CH_ID_LAYOUT[0] + 1)) % (ary);
					}
				}
			}
			if(6 == select_) {
				int ary = ((java.util.Vector)ary1.ElementAt(1)).Size();
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_LAYOUT[1] = ((CH_ID_LAYOUT[1] - 1) + (ary)) % (ary);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_LAYOUT[1] = ((CH_ID_LAYOUT[1] + 1)) % (ary);
					}
				}
			}
			if(7 == select_) {
				int ary = ((java.util.Vector)ary1.ElementAt(2)).Size();
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_LAYOUT[2] = ((CH_ID_LAYOUT[2] - 1) + (ary)) % (ary);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_LAYOUT[2] = ((CH_ID_LAYOUT[2] + 1)) % (ary);
					}
				}
			}
			{
				// This block runs after the per-row steps, so the indices changed this frame are
				// already in CH_ID_LAYOUT when it reads them.
				if(5 <= select_ && 7 >= select_) {
					bool flg = false;
					// flg is raised by either code, so the write-back runs once even if both keys
					// are reported in the same frame.
					if(canvas_.CheckKeyRepeat(65536)) {
						flg = true;
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						flg = true;
					}
					if(true == flg) {
						// The store being edited is the one at apdat_.GetNowStoreIndex() in
						// p_data.now_store.
						data.Store store = p_data.now_store[apdat_.GetNowStoreIndex()];
						// All three layout choices are written back, not just the one that
						// changed. Moving the wall choice therefore also reapplies the current
						// floor and register choices.
						for(int i = 0;i < 3;++i) {
							java.util.Vector ary = (java.util.Vector)ary1.ElementAt(i);
							// Each element is cast to data.Layout, and its root_index_ is what
							// gets stored. The if blocks below route i = 0, 1 and 2 to
							// root_floor_, root_wall_ and root_regi_.
							data.Layout layout = (data.Layout)ary.ElementAt(CH_ID_LAYOUT[i]);
							{
								if(0 == i) {
									store.root_floor_ = layout.root_index_;
								}
							}
							{
								if(1 == i) {
									store.root_wall_ = layout.root_index_;
								}
							}
							{
								if(2 == i) {
									store.root_regi_ = layout.root_index_;
								}
							}
						}
						// SetAllDraw runs once after all three fields are set, so the store is
						// redrawn with a consistent combination.
						apdat_.frmGame_.SetAllDraw();
					}
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(3 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (15)) % (15);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (15)) % (15);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				// Runs on every frame while row 1 is selected, with no key check here. The current
				// CH_ID_SELECTMAP is passed in and the returned value is stored.
				CH_ID_SELECTMAP = p_data.SelectMoveStoreIndex(CH_ID_SELECTMAP);
			}
			// Row 2 has no handler on this page. The appearance rates on rows 3 and 4 move in
			// steps of 5, with 0 and 1000 as the bound arguments.
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.APPEAR_RATE_MIN = main.AppData.ClampMin(data.PlayerData.APPEAR_RATE_MIN - 5, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.APPEAR_RATE_MIN = main.AppData.ClampMax(data.PlayerData.APPEAR_RATE_MIN + 5, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.APPEAR_RATE_MAX = main.AppData.ClampMin(data.PlayerData.APPEAR_RATE_MAX - 5, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.APPEAR_RATE_MAX = main.AppData.ClampMax(data.PlayerData.APPEAR_RATE_MAX + 5, 1000);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The appearance counts on rows 5 and 6 move in steps of 1, with the same
					// bounds.
					data.PlayerData.APPEAR_NUM_MIN = main.AppData.ClampMin(data.PlayerData.APPEAR_NUM_MIN - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.APPEAR_NUM_MIN = main.AppData.ClampMax(data.PlayerData.APPEAR_NUM_MIN + 1, 1000);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.APPEAR_NUM_MAX = main.AppData.ClampMin(data.PlayerData.APPEAR_NUM_MAX - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.APPEAR_NUM_MAX = main.AppData.ClampMax(data.PlayerData.APPEAR_NUM_MAX + 1, 1000);
				}
			}
			// Appear data for indices 0 to 2 is rebuilt after any left or right press on this
			// page, whatever row is selected, including a page switch from row 0.
			if(canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)) {
				{
					for(int i = 0;i < 3;++i) {
						p_data.SetHumanAppearData(i);
					}
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(4 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (16)) % (16);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (16)) % (16);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Both debug drawing flags on rows 1 and 2 use the 1 - x swap, so they stay 0
					// or 1 as long as they start that way.
					game.Map.FLG_DEBUG_LINE_AND_POINT = 1 - game.Map.FLG_DEBUG_LINE_AND_POINT;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Map.FLG_DEBUG_LINE_AND_POINT = 1 - game.Map.FLG_DEBUG_LINE_AND_POINT;
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.SetMath.FLG_DRAW_TABLE = 1 - game.SetMath.FLG_DRAW_TABLE;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.SetMath.FLG_DRAW_TABLE = 1 - game.SetMath.FLG_DRAW_TABLE;
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Rows 3 to 5 each cycle their Human field through 0, 1 and 2 with wraparound.
					game.Human.HUMAN_USE_TABLEDIRECT = ((game.Human.HUMAN_USE_TABLEDIRECT - 1) + (3)) % (3);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HUMAN_USE_TABLEDIRECT = ((game.Human.HUMAN_USE_TABLEDIRECT + 1) + (3)) % (3);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.HUMAN_SIT_CHAIRID = ((game.Human.HUMAN_SIT_CHAIRID - 1) + (3)) % (3);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HUMAN_SIT_CHAIRID = ((game.Human.HUMAN_SIT_CHAIRID + 1) + (3)) % (3);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.CLERK_ACT_CHAIRID = ((game.Human.CLERK_ACT_CHAIRID - 1) + (3)) % (3);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.CLERK_ACT_CHAIRID = ((game.Human.CLERK_ACT_CHAIRID + 1) + (3)) % (3);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// APPEAR_RATE steps between the arguments 1 and 10000, and code 1048576 puts
					// it straight back to 5.
					game.HumanManager.APPEAR_RATE = main.AppData.ClampMin(game.HumanManager.APPEAR_RATE - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.APPEAR_RATE = main.AppData.ClampMax(game.HumanManager.APPEAR_RATE + 1, 10000);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					game.HumanManager.APPEAR_RATE = 5;
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The passerby rate works the same way: bound arguments 1 and 10000, and a
					// reset to 5 on code 1048576.
					game.HumanManager.APPEAR_RATE_PASSERBY = main.AppData.ClampMin(game.HumanManager.APPEAR_RATE_PASSERBY - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.APPEAR_RATE_PASSERBY = main.AppData.ClampMax(game.HumanManager.APPEAR_RATE_PASSERBY + 1, 10000);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					game.HumanManager.APPEAR_RATE_PASSERBY = 5;
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyPulse(1048576)) {
					{
						// Calls AddClerk once for each of indices 0 to 2, each with the arguments
						// 1 and 0.
						for(int i = 0;i < 3;++i) {
							apdat_.hm.AddClerk(i, 1, 0);
						}
					}
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyPulse(1048576)) {
					// Calls RemoveClerk for indices 0 to 2 with the argument 0, the counterpart of
					// the add on row 8.
					for(int i = 0;i < 3;++i) {
						apdat_.hm.RemoveClerk(i, 0);
					}
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The upper bound for APPEAR_HUMAN_MAX is one more than the length of
					// game.Group.INIT_DIS. With 4 entries, that is 5.
					game.HumanManager.APPEAR_HUMAN_MAX = main.AppData.ClampMin(game.HumanManager.APPEAR_HUMAN_MAX - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.APPEAR_HUMAN_MAX = main.AppData.ClampMax(game.HumanManager.APPEAR_HUMAN_MAX + 1, game.Group.INIT_DIS.Length + 1);
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.HumanManager.FLG_FIXGROUP_HUMANNUM = 1 - game.HumanManager.FLG_FIXGROUP_HUMANNUM;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.HumanManager.FLG_FIXGROUP_HUMANNUM = 1 - game.HumanManager.FLG_FIXGROUP_HUMANNUM;
				}
			}
			if(12 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// HUMAN_HOW_SIT cycles between 0 and 1.
					game.Human.HUMAN_HOW_SIT = ((game.Human.HUMAN_HOW_SIT - 1) + (2)) % (2);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HUMAN_HOW_SIT = ((game.Human.HUMAN_HOW_SIT + 1) + (2)) % (2);
				}
			}
			if(13 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Rows 13, 14 and 15 step W_ALPHA1, W_ALPHA2 and W_ALPHA3 with 0
					// and 255 as the bound arguments.
					GameForm.W_ALPHA1 = main.AppData.ClampMin(GameForm.W_ALPHA1 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.W_ALPHA1 = main.AppData.ClampMax(GameForm.W_ALPHA1 + 1, 255);
				}
			}
			if(14 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.W_ALPHA2 = main.AppData.ClampMin(GameForm.W_ALPHA2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.W_ALPHA2 = main.AppData.ClampMax(GameForm.W_ALPHA2 + 1, 255);
				}
			}
			if(15 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.W_ALPHA3 = main.AppData.ClampMin(GameForm.W_ALPHA3 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.W_ALPHA3 = main.AppData.ClampMax(GameForm.W_ALPHA3 + 1, 255);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(5 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (14)) % (14);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (14)) % (14);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Rows 1 to 3 step clerk wait, eating time and cooking base time with 1 and
					// 1000 as the bound arguments.
					game.Human.CLERK_OLDER_WAIT = main.AppData.ClampMin(game.Human.CLERK_OLDER_WAIT - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.CLERK_OLDER_WAIT = main.AppData.ClampMax(game.Human.CLERK_OLDER_WAIT + 1, 1000);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.HUMAN_EATING_TIME = main.AppData.ClampMin(game.Human.HUMAN_EATING_TIME - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HUMAN_EATING_TIME = main.AppData.ClampMax(game.Human.HUMAN_EATING_TIME + 1, 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.COOK_TIME_BASE = main.AppData.ClampMin(game.Human.COOK_TIME_BASE - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.COOK_TIME_BASE = main.AppData.ClampMax(game.Human.COOK_TIME_BASE + 1, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The two chair move distances on rows 4 and 5 range between the arguments
					// -100 and 100.
					game.SetMath.CHAIR_MOVE_DIS[0] = main.AppData.ClampMin(game.SetMath.CHAIR_MOVE_DIS[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.SetMath.CHAIR_MOVE_DIS[0] = main.AppData.ClampMax(game.SetMath.CHAIR_MOVE_DIS[0] + 1, 100);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.SetMath.CHAIR_MOVE_DIS[1] = main.AppData.ClampMin(game.SetMath.CHAIR_MOVE_DIS[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.SetMath.CHAIR_MOVE_DIS[1] = main.AppData.ClampMax(game.SetMath.CHAIR_MOVE_DIS[1] + 1, 100);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Chair move time and wait use 2 as the lower bound argument, not 1.
					game.SetMath.CHAIR_MOVE_TIME = main.AppData.ClampMin(game.SetMath.CHAIR_MOVE_TIME - 1, 2);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.SetMath.CHAIR_MOVE_TIME = main.AppData.ClampMax(game.SetMath.CHAIR_MOVE_TIME + 1, 100);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.SetMath.CHAIR_MOVE_WAIT = main.AppData.ClampMin(game.SetMath.CHAIR_MOVE_WAIT - 1, 2);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.SetMath.CHAIR_MOVE_WAIT = main.AppData.ClampMax(game.SetMath.CHAIR_MOVE_WAIT + 1, 100);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// CHASE_SPACE moves in steps of 10, with 0 and 10000 as the bound arguments.
					game.Human.CHASE_SPACE = main.AppData.ClampMin(game.Human.CHASE_SPACE - 10, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.CHASE_SPACE = main.AppData.ClampMax(game.Human.CHASE_SPACE + 10, 10000);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Map.PROCESSION_MAX = main.AppData.ClampMin(game.Map.PROCESSION_MAX - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Map.PROCESSION_MAX = main.AppData.ClampMax(game.Map.PROCESSION_MAX + 1, 10000);
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// FLG_DISPHITRECT uses the 1 - x swap; CAMERA_R_W and DISH_INTERVAL on rows 11
					// and 12 step with 1 and 10000 as bounds.
					game.Camera.FLG_DISPHITRECT = 1 - game.Camera.FLG_DISPHITRECT;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Camera.FLG_DISPHITRECT = 1 - game.Camera.FLG_DISPHITRECT;
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Camera.CAMERA_R_W = main.AppData.ClampMin(game.Camera.CAMERA_R_W - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Camera.CAMERA_R_W = main.AppData.ClampMax(game.Camera.CAMERA_R_W + 1, 10000);
				}
			}
			if(12 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.DISH_INTERVAL = main.AppData.ClampMin(game.Human.DISH_INTERVAL - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.DISH_INTERVAL = main.AppData.ClampMax(game.Human.DISH_INTERVAL + 1, 10000);
				}
			}
			if(13 == select_) {
				// The old PROCESSION_DIS is kept in a so the rebuild below runs only when the
				// value really changed. Pressing right at 10000 leaves it at 10000 after ClampMax,
				// so no rebuild happens.
				int a = game.Map.PROCESSION_DIS;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						game.Map.PROCESSION_DIS = main.AppData.ClampMin(game.Map.PROCESSION_DIS - 10, 0);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						game.Map.PROCESSION_DIS = main.AppData.ClampMax(game.Map.PROCESSION_DIS + 10, 10000);
					}
				}
				if(a != game.Map.PROCESSION_DIS) {
					// Only the current store's map is rebuilt, and for both procession indices 0
					// and 1, each using the new distance.
					game.Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					map.SetProcesstionData(0);
					map.SetProcesstionData(1);
				}
			}
			// Soft label 2 is checked before the chair rebuild, so closing the form returns
			// without running CreateChairMoveData.
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
			if(canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)) {
				// Any left or right press on a chair row (4 to 7) rebuilds the chair-move data
				// from the four SetMath values.
				if(4 == select_ || 5 == select_ || 6 == select_ || 7 == select_) {
					game.SetMath.CreateChairMoveData();
				}
			}
		}
		else if(6 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (10)) % (10);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (10)) % (10);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.KIT_STUDY_START = main.AppData.ClampMin(data.PlayerData.KIT_STUDY_START - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.KIT_STUDY_START = main.AppData.ClampMax(data.PlayerData.KIT_STUDY_START + 1, 1000);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.KIT_STUDY_START2 = main.AppData.ClampMin(data.PlayerData.KIT_STUDY_START2 - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.KIT_STUDY_START2 = main.AppData.ClampMax(data.PlayerData.KIT_STUDY_START2 + 1, 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.KIT_STUDY_END1 = main.AppData.ClampMin(data.PlayerData.KIT_STUDY_END1 - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.KIT_STUDY_END1 = main.AppData.ClampMax(data.PlayerData.KIT_STUDY_END1 + 1, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.KIT_STUDY_D_OFFFRAME = main.AppData.ClampMin(data.PlayerData.KIT_STUDY_D_OFFFRAME - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.KIT_STUDY_D_OFFFRAME = main.AppData.ClampMax(data.PlayerData.KIT_STUDY_D_OFFFRAME + 1, 1000);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.KIT_STUDY_D_SPEED = main.AppData.ClampMin(data.PlayerData.KIT_STUDY_D_SPEED - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.KIT_STUDY_D_SPEED = main.AppData.ClampMax(data.PlayerData.KIT_STUDY_D_SPEED + 1, 1000);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Rows 6 to 9 edit the report timings kept on GameForm rather than on
					// data.PlayerData.
					GameForm.KIT_REPORT_START = main.AppData.ClampMin(GameForm.KIT_REPORT_START - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.KIT_REPORT_START = main.AppData.ClampMax(GameForm.KIT_REPORT_START + 1, 1000);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.KIT_REPORT_END = main.AppData.ClampMin(GameForm.KIT_REPORT_END - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.KIT_REPORT_END = main.AppData.ClampMax(GameForm.KIT_REPORT_END + 1, 1000);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.KIT_REPORT_START_T = main.AppData.ClampMin(GameForm.KIT_REPORT_START_T - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.KIT_REPORT_START_T = main.AppData.ClampMax(GameForm.KIT_REPORT_START_T + 1, 1000);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					GameForm.KIT_REPORT_END_T = main.AppData.ClampMin(GameForm.KIT_REPORT_END_T - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					GameForm.KIT_REPORT_END_T = main.AppData.ClampMax(GameForm.KIT_REPORT_END_T + 1, 1000);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(7 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (9)) % (9);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (9)) % (9);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				// IDLE_MODE wraps over the number of IDLE_COMMON_WAIT rows. It also indexes
				// IDLE_PARAM, so both tables must have at least that many rows.
				int co = game.Human.IDLE_COMMON_WAIT.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						IDLE_MODE = ((IDLE_MODE - 1) + (co)) % (co);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						IDLE_MODE = ((IDLE_MODE + 1)) % (co);
					}
				}
			}
			// IDLE_PARAM rows hold running totals, and idle_p is rebuilt every frame as the gaps
			// between them. [10, 30, 60] becomes [10, 20, 30]: b starts at 10, then 30 - 10 = 20
			// and b = 30, then 60 - 30 = 30.
			idle_p[0] = game.Human.IDLE_PARAM[IDLE_MODE][0];
			int b = idle_p[0];
			for(int i = 1;i < game.Human.IDLE_PARAM[IDLE_MODE].Length;++i) {
				idle_p[i] = game.Human.IDLE_PARAM[IDLE_MODE][i] - b;
				b += idle_p[i];
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Rows 2 and 3 edit the two IDLE_COMMON_WAIT values of the current mode
					// directly, with 0 and 1000 as the bound arguments.
					game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0] = main.AppData.ClampMin(game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0] = main.AppData.ClampMax(game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0] + 1, 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1] = main.AppData.ClampMin(game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1] = main.AppData.ClampMax(game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1] + 1, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Rows 4 to 8 edit the gaps in idle_p[0] to idle_p[4], not the totals. idle_p
					// must have at least five entries.
					idle_p[0] = main.AppData.ClampMin(idle_p[0] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					idle_p[0] = main.AppData.ClampMax(idle_p[0] + 1, 1000);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					idle_p[1] = main.AppData.ClampMin(idle_p[1] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					idle_p[1] = main.AppData.ClampMax(idle_p[1] + 1, 1000);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					idle_p[2] = main.AppData.ClampMin(idle_p[2] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					idle_p[2] = main.AppData.ClampMax(idle_p[2] + 1, 1000);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					idle_p[3] = main.AppData.ClampMin(idle_p[3] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					idle_p[3] = main.AppData.ClampMax(idle_p[3] + 1, 1000);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					idle_p[4] = main.AppData.ClampMin(idle_p[4] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					idle_p[4] = main.AppData.ClampMax(idle_p[4] + 1, 1000);
				}
			}
			// Soft label 2 returns here, before the write-back below runs.
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
			if(canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)) {
				if(4 == select_ || 5 == select_ || 6 == select_ || 7 == select_) {
					game.SetMath.CreateChairMoveData();
				}
			}
			// Rebuilds the running totals from the gaps. With [10, 21, 30] the row becomes [10,
			// 31, 61], so changing one gap shifts every later total by the same amount.
			game.Human.IDLE_PARAM[IDLE_MODE][0] = idle_p[0];
			b = idle_p[0];
			for(int i = 1;i < game.Human.IDLE_PARAM[IDLE_MODE].Length;++i) {
				game.Human.IDLE_PARAM[IDLE_MODE][i] = idle_p[i] + b;
				b += idle_p[i];
			}
		}
		else if(8 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (10)) % (10);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (10)) % (10);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The speed bounds step by 5 with 0 and 1000 as the bound arguments; the sum
					// is cast to int before it is clamped.
					game.Human.SPEED_MIN = main.AppData.ClampMin((int) (game.Human.SPEED_MIN - 5), 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SPEED_MIN = main.AppData.ClampMax((int) (game.Human.SPEED_MIN + 5), 1000);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SPEED_MAX = main.AppData.ClampMin((int) (game.Human.SPEED_MAX - 5), 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SPEED_MAX = main.AppData.ClampMax((int) (game.Human.SPEED_MAX + 5), 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The three sp values and CLERK_IDLE_DISPERSE use 0 and 100 as the bound
					// arguments.
					game.Human.HUMAN_SP_VALUE = main.AppData.ClampMin(game.Human.HUMAN_SP_VALUE - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HUMAN_SP_VALUE = main.AppData.ClampMax(game.Human.HUMAN_SP_VALUE + 1, 100);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.HALL_SP_VALUE = main.AppData.ClampMin(game.Human.HALL_SP_VALUE - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HALL_SP_VALUE = main.AppData.ClampMax(game.Human.HALL_SP_VALUE + 1, 100);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.KIT_SP_VALUE = main.AppData.ClampMin(game.Human.KIT_SP_VALUE - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.KIT_SP_VALUE = main.AppData.ClampMax(game.Human.KIT_SP_VALUE + 1, 100);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// The two velocities step by 10 with 0 and 100000 as the bound arguments.
					game.Human.HUMAN_V_INTABLE = main.AppData.ClampMin((int) (game.Human.HUMAN_V_INTABLE - 10), 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.HUMAN_V_INTABLE = main.AppData.ClampMax((int) (game.Human.HUMAN_V_INTABLE + 10), 100000);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.CLERK_V_IDLE = main.AppData.ClampMin((int) (game.Human.CLERK_V_IDLE - 10), 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.CLERK_V_IDLE = main.AppData.ClampMax((int) (game.Human.CLERK_V_IDLE + 10), 100000);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.CLERK_IDLE_DISPERSE = main.AppData.ClampMin(game.Human.CLERK_IDLE_DISPERSE - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.CLERK_IDLE_DISPERSE = main.AppData.ClampMax(game.Human.CLERK_IDLE_DISPERSE + 1, 100);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_SPEED = main.AppData.ClampMin((int) (CH_ID_SPEED - 1), 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_SPEED = main.AppData.ClampMax((int) (CH_ID_SPEED + 1), 1000);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(9 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (2)) % (2);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (2)) % (2);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.ENERGY_ADD = main.AppData.ClampMin(game.Human.ENERGY_ADD - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.ENERGY_ADD = main.AppData.ClampMax(game.Human.ENERGY_ADD + 1, 1000);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(10 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (11)) % (11);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (11)) % (11);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_EXP_WAIT = main.AppData.ClampMin(data.PlayerData.EFF_EXP_WAIT - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_EXP_WAIT = main.AppData.ClampMax(data.PlayerData.EFF_EXP_WAIT + 1, 1000);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_EXP_TIME1 = main.AppData.ClampMin(data.PlayerData.EFF_EXP_TIME1 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_EXP_TIME1 = main.AppData.ClampMax(data.PlayerData.EFF_EXP_TIME1 + 1, 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_EXP_TIME2 = main.AppData.ClampMin(data.PlayerData.EFF_EXP_TIME2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_EXP_TIME2 = main.AppData.ClampMax(data.PlayerData.EFF_EXP_TIME2 + 1, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_EXP_INITY = main.AppData.ClampMin(data.PlayerData.EFF_EXP_INITY - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_EXP_INITY = main.AppData.ClampMax(data.PlayerData.EFF_EXP_INITY + 1, 1000);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_EXP_DIS = main.AppData.ClampMin(data.PlayerData.EFF_EXP_DIS - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_EXP_DIS = main.AppData.ClampMax(data.PlayerData.EFF_EXP_DIS + 1, 1000);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_STOREEVA_WAIT = main.AppData.ClampMin(data.PlayerData.EFF_STOREEVA_WAIT - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_STOREEVA_WAIT = main.AppData.ClampMax(data.PlayerData.EFF_STOREEVA_WAIT + 1, 1000);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_STOREEVA_TIME1 = main.AppData.ClampMin(data.PlayerData.EFF_STOREEVA_TIME1 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_STOREEVA_TIME1 = main.AppData.ClampMax(data.PlayerData.EFF_STOREEVA_TIME1 + 1, 1000);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_STOREEVA_TIME2 = main.AppData.ClampMin(data.PlayerData.EFF_STOREEVA_TIME2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_STOREEVA_TIME2 = main.AppData.ClampMax(data.PlayerData.EFF_STOREEVA_TIME2 + 1, 1000);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_STOREEVA_TIME3 = main.AppData.ClampMin(data.PlayerData.EFF_STOREEVA_TIME3 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_STOREEVA_TIME3 = main.AppData.ClampMax(data.PlayerData.EFF_STOREEVA_TIME3 + 1, 1000);
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_STOREEVA_INITY = main.AppData.ClampMin(data.PlayerData.EFF_STOREEVA_INITY - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_STOREEVA_INITY = main.AppData.ClampMax(data.PlayerData.EFF_STOREEVA_INITY + 1, 1000);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(11 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (12)) % (12);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (12)) % (12);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_GETENE_WAIT = main.AppData.ClampMin(data.PlayerData.EFF_GETENE_WAIT - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_GETENE_WAIT = main.AppData.ClampMax(data.PlayerData.EFF_GETENE_WAIT + 1, 1000);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_GETENE_TIME1 = main.AppData.ClampMin(data.PlayerData.EFF_GETENE_TIME1 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_GETENE_TIME1 = main.AppData.ClampMax(data.PlayerData.EFF_GETENE_TIME1 + 1, 1000);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_GETENE_TIME2 = main.AppData.ClampMin(data.PlayerData.EFF_GETENE_TIME2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_GETENE_TIME2 = main.AppData.ClampMax(data.PlayerData.EFF_GETENE_TIME2 + 1, 1000);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_GETENE_TIME3 = main.AppData.ClampMin(data.PlayerData.EFF_GETENE_TIME3 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_GETENE_TIME3 = main.AppData.ClampMax(data.PlayerData.EFF_GETENE_TIME3 + 1, 1000);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_GETENE_INITY = main.AppData.ClampMin(data.PlayerData.EFF_GETENE_INITY - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_GETENE_INITY = main.AppData.ClampMax(data.PlayerData.EFF_GETENE_INITY + 1, 1000);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// EFF_GETEVE_DIS moves in steps of 1000 and may go negative, with -1000000 and
					// 1000000 as the bound arguments.
					data.PlayerData.EFF_GETEVE_DIS = main.AppData.ClampMin(data.PlayerData.EFF_GETEVE_DIS - 1000, -1000000);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_GETEVE_DIS = main.AppData.ClampMax(data.PlayerData.EFF_GETEVE_DIS + 1000, 1000000);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_LVUP_WAIT = main.AppData.ClampMin(data.PlayerData.EFF_LVUP_WAIT - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_LVUP_WAIT = main.AppData.ClampMax(data.PlayerData.EFF_LVUP_WAIT + 1, 1000);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_LVUP_TIME1 = main.AppData.ClampMin(data.PlayerData.EFF_LVUP_TIME1 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_LVUP_TIME1 = main.AppData.ClampMax(data.PlayerData.EFF_LVUP_TIME1 + 1, 1000);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_LVUP_TIME2 = main.AppData.ClampMin(data.PlayerData.EFF_LVUP_TIME2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_LVUP_TIME2 = main.AppData.ClampMax(data.PlayerData.EFF_LVUP_TIME2 + 1, 1000);
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_LVUP_INITY = main.AppData.ClampMin(data.PlayerData.EFF_LVUP_INITY - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_LVUP_INITY = main.AppData.ClampMax(data.PlayerData.EFF_LVUP_INITY + 1, 1000);
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					data.PlayerData.EFF_LVUP_DIS = main.AppData.ClampMin(data.PlayerData.EFF_LVUP_DIS - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.EFF_LVUP_DIS = main.AppData.ClampMax(data.PlayerData.EFF_LVUP_DIS + 1, 1000);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(12 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (2)) % (2);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (2)) % (2);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(13 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (5)) % (5);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (5)) % (5);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.WAIT_OLDER_PRI2 = main.AppData.ClampMin(game.Human.WAIT_OLDER_PRI2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.WAIT_OLDER_PRI2 = main.AppData.ClampMax(game.Human.WAIT_OLDER_PRI2 + 1, 100);
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.WAIT_OLDER_AFTER2 = main.AppData.ClampMin(game.Human.WAIT_OLDER_AFTER2 - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.WAIT_OLDER_AFTER2 = main.AppData.ClampMax(game.Human.WAIT_OLDER_AFTER2 + 1, 100);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.WAIT_CAFINI_PRI = main.AppData.ClampMin(game.Human.WAIT_CAFINI_PRI - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.WAIT_CAFINI_PRI = main.AppData.ClampMax(game.Human.WAIT_CAFINI_PRI + 1, 100);
				}
			}
			if(4 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.WAIT_CAFINI_AFTER = main.AppData.ClampMin(game.Human.WAIT_CAFINI_AFTER - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.WAIT_CAFINI_AFTER = main.AppData.ClampMax(game.Human.WAIT_CAFINI_AFTER + 1, 100);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(PAGEOFF_ANIME == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (11)) % (11);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (11)) % (11);
			}
			// body and head are references to rows of the shared offset tables, so writes through
			// them change the tables directly. They are looked up before the row handling, so a
			// CH_ID_MOTION change applies from the next frame.
			int seb_hm = GetSebHuman(CH_ID_MOTION);
			int[] body = game.Human.body_off[seb_hm];
			int[] head = game.Human.head_off[seb_hm];
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				int glen = apdat_.guest_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						// CH_ID_CUSTOMER wraps over the guest count.
						CH_ID_CUSTOMER = ((CH_ID_CUSTOMER - 1) + (glen)) % (glen);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_CUSTOMER = ((CH_ID_CUSTOMER + 1)) % (glen);
					}
				}
			}
			if(2 == select_) {
				// hum_cnt gives 22 customer motions; GetSebHuman maps the chosen one to an offset
				// table row.
				int hum_cnt = 22;
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_MOTION = ((CH_ID_MOTION - 1) + (hum_cnt)) % (hum_cnt);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_MOTION = ((CH_ID_MOTION + 1)) % (hum_cnt);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_H_WALK_ASPEED = main.AppData.ClampMin(game.Human.SEB_H_WALK_ASPEED - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_H_WALK_ASPEED = main.AppData.ClampMax(game.Human.SEB_H_WALK_ASPEED + 1, 100);
				}
			}
			if(4 == select_) {
				int back_cnt = 3;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						// CH_ID_BACK cycles 0 to 2 and is shared with pages 16 and 18, so a change
						// here shows there too.
						CH_ID_BACK = ((CH_ID_BACK - 1) + (back_cnt)) % (back_cnt);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_BACK = ((CH_ID_BACK + 1)) % (back_cnt);
					}
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Body and head offsets on rows 5 to 8 range between the arguments -100 and
					// 100 on each axis.
					body[0] = main.AppData.ClampMin(body[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					body[0] = main.AppData.ClampMax(body[0] + 1, 100);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					body[1] = main.AppData.ClampMin(body[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					body[1] = main.AppData.ClampMax(body[1] + 1, 100);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					head[0] = main.AppData.ClampMin(head[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					head[0] = main.AppData.ClampMax(head[0] + 1, 100);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					head[1] = main.AppData.ClampMin(head[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					head[1] = main.AppData.ClampMax(head[1] + 1, 100);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// CH_ID_ANIME uses the 1 - x swap and is shared with pages 16 and 18.
					CH_ID_ANIME = 1 - CH_ID_ANIME;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_ANIME = 1 - CH_ID_ANIME;
				}
			}
			if(10 == select_) {
				// CH_ID_OBJECT cycles between 0 and 1.
				int size = 2;
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_OBJECT = ((CH_ID_OBJECT - 1) + (size)) % (size);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_OBJECT = ((CH_ID_OBJECT + 1)) % (size);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(15 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (4)) % (4);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (4)) % (4);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Row 1 moves [0] and [1] by one and [2] by two, so [1] - [0] stays the same
					// and [2] - [1] grows or shrinks by one. Right from [4, 8, 12] gives [5, 9,
					// 14]. No bounds are applied on this page.
					game.Human.SEB_H_REGI_ANIME[0]--;
					game.Human.SEB_H_REGI_ANIME[1]--;
					game.Human.SEB_H_REGI_ANIME[2] -= 2;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_H_REGI_ANIME[0]++;
					game.Human.SEB_H_REGI_ANIME[1]++;
					game.Human.SEB_H_REGI_ANIME[2] += 2;
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Row 2 moves [1] and [2] together, which changes only [1] - [0] and keeps [2]
					// - [1] the same.
					game.Human.SEB_H_REGI_ANIME[1]--;
					game.Human.SEB_H_REGI_ANIME[2] -= 1;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_H_REGI_ANIME[1]++;
					game.Human.SEB_H_REGI_ANIME[2] += 1;
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// Row 3 moves only [2], which changes only the last gap.
					game.Human.SEB_H_REGI_ANIME[2] -= 1;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_H_REGI_ANIME[2] += 1;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(16 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (16)) % (16);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (16)) % (16);
			}
			// The body and head rows are picked from CH_ID_MOTION_C before input is read, as on
			// the customer page.
			int seb_hm = GetSebClerk(CH_ID_MOTION_C);
			int[] body = game.Human.body_off[seb_hm];
			int[] head = game.Human.head_off[seb_hm];
			int[] tray = null;
			{
				// Only offset rows 0 and 9 have a tray table. For every other motion, tray stays
				// null and rows 13 and 14 do nothing.
				if(0 == seb_hm) {
					tray = game.Human.CLERK_TRAY[CH_ID_MOTION_C];
				}
			}
			{
				if(9 == seb_hm) {
					// CLERK_TRAY_REGI is indexed by the motion number minus 6.
					tray = game.Human.CLERK_TRAY_REGI[CH_ID_MOTION_C - 6];
				}
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				int slen = apdat_.clerkData_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						// CH_ID_CLERK wraps over the clerk count and is shared with page 18.
						CH_ID_CLERK = ((CH_ID_CLERK - 1) + (slen)) % (slen);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_CLERK = ((CH_ID_CLERK + 1)) % (slen);
					}
				}
			}
			if(2 == select_) {
				int job_num = apdat_.job_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						// CH_ID_CLERK_JOB wraps over apdat_.job_, and CH_ID_CLERK_JOBINFO on row 3
						// cycles between 0 and 1.
						CH_ID_CLERK_JOB = ((CH_ID_CLERK_JOB - 1) + (job_num)) % (job_num);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_CLERK_JOB = ((CH_ID_CLERK_JOB + 1)) % (job_num);
					}
				}
			}
			if(3 == select_) {
				int cjobinfo_cnt = 2;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_CLERK_JOBINFO = ((CH_ID_CLERK_JOBINFO - 1) + (cjobinfo_cnt))
						                      % (cjobinfo_cnt);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_CLERK_JOBINFO = ((CH_ID_CLERK_JOBINFO + 1)) % (cjobinfo_cnt);
					}
				}
			}
			if(4 == select_) {
				// hum_cnt gives 18 clerk motions to cycle through.
				int hum_cnt = 18;
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_MOTION_C = ((CH_ID_MOTION_C - 1) + (hum_cnt)) % (hum_cnt);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_MOTION_C = ((CH_ID_MOTION_C + 1)) % (hum_cnt);
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// SEB_C_WALK_ASPEED ranges between the arguments 1 and 100 and is also edited
					// on page 18.
					game.Human.SEB_C_WALK_ASPEED = main.AppData.ClampMin(game.Human.SEB_C_WALK_ASPEED - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_WALK_ASPEED = main.AppData.ClampMax(game.Human.SEB_C_WALK_ASPEED + 1, 100);
				}
			}
			if(6 == select_) {
				int back_cnt = 3;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_BACK = ((CH_ID_BACK - 1) + (back_cnt)) % (back_cnt);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_BACK = ((CH_ID_BACK + 1)) % (back_cnt);
					}
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					body[0] = main.AppData.ClampMin(body[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					body[0] = main.AppData.ClampMax(body[0] + 1, 100);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					body[1] = main.AppData.ClampMin(body[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					body[1] = main.AppData.ClampMax(body[1] + 1, 100);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					head[0] = main.AppData.ClampMin(head[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					head[0] = main.AppData.ClampMax(head[0] + 1, 100);
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					head[1] = main.AppData.ClampMin(head[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					head[1] = main.AppData.ClampMax(head[1] + 1, 100);
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_ANIME = 1 - CH_ID_ANIME;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_ANIME = 1 - CH_ID_ANIME;
				}
			}
			if(12 == select_) {
				int size = 3;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						// CH_ID_OBJECT_C cycles 0 to 2.
						CH_ID_OBJECT_C = ((CH_ID_OBJECT_C - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_OBJECT_C = ((CH_ID_OBJECT_C + 1)) % (size);
					}
				}
			}
			if(13 == select_) {
				// The tray offsets on rows 13 and 14 range between -100 and 100, and
				// only when a tray row exists for the current motion.
				if(null != tray) {
					if(canvas_.CheckKeyRepeat(65536)) {
						tray[0] = main.AppData.ClampMin(tray[0] - 1, -100);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						tray[0] = main.AppData.ClampMax(tray[0] + 1, 100);
					}
				}
			}
			if(14 == select_) {
				if(null != tray) {
					if(canvas_.CheckKeyRepeat(65536)) {
						tray[1] = main.AppData.ClampMin(tray[1] - 1, -100);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						tray[1] = main.AppData.ClampMax(tray[1] + 1, 100);
					}
				}
			}
			if(15 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// CH_ID_TRAYUPDOWN uses the 1 - x swap and is shared with page 18.
					CH_ID_TRAYUPDOWN = 1 - CH_ID_TRAYUPDOWN;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_TRAYUPDOWN = 1 - CH_ID_TRAYUPDOWN;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(17 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (4)) % (4);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (4)) % (4);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_BOW_ANIME[0] -= 1;
					game.Human.SEB_C_BOW_ANIME[1] -= 1;
					game.Human.SEB_C_BOW_ANIME[2] -= 2;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_BOW_ANIME[0] += 1;
					game.Human.SEB_C_BOW_ANIME[1] += 1;
					game.Human.SEB_C_BOW_ANIME[2] += 2;
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_BOW_ANIME[1] -= 1;
					game.Human.SEB_C_BOW_ANIME[2] -= 1;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_BOW_ANIME[1] += 1;
					game.Human.SEB_C_BOW_ANIME[2] += 1;
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_BOW_ANIME[2] -= 1;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_BOW_ANIME[2] += 1;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(18 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (14)) % (14);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (14)) % (14);
			}
			// GetSebClerkKitchen maps CH_ID_MOTION_CK to an offset table row. It is read before
			// the row handling, so a motion change applies next frame.
			int seb_hm = GetSebClerkKitchen(CH_ID_MOTION_CK);
			int[] body = game.Human.body_off[seb_hm];
			int[] head = game.Human.head_off[seb_hm];
			int[] tray = null;
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				int slen = apdat_.clerkData_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_CLERK = ((CH_ID_CLERK - 1) + (slen)) % (slen);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_CLERK = ((CH_ID_CLERK + 1)) % (slen);
					}
				}
			}
			if(2 == select_) {
				// hum_cnt gives 13 kitchen motions; CH_ID_OBJECT_CK on row 10 cycles 0 to 2.
				int hum_cnt = 13;
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_MOTION_CK = ((CH_ID_MOTION_CK - 1) + (hum_cnt)) % (hum_cnt);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_MOTION_CK = ((CH_ID_MOTION_CK + 1)) % (hum_cnt);
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_WALK_ASPEED = main.AppData.ClampMin(game.Human.SEB_C_WALK_ASPEED - 1, 1);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_WALK_ASPEED = main.AppData.ClampMax(game.Human.SEB_C_WALK_ASPEED + 1, 100);
				}
			}
			if(4 == select_) {
				int back_cnt = 3;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_BACK = ((CH_ID_BACK - 1) + (back_cnt)) % (back_cnt);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_BACK = ((CH_ID_BACK + 1)) % (back_cnt);
					}
				}
			}
			if(5 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					body[0] = main.AppData.ClampMin(body[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					body[0] = main.AppData.ClampMax(body[0] + 1, 100);
				}
			}
			if(6 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					body[1] = main.AppData.ClampMin(body[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					body[1] = main.AppData.ClampMax(body[1] + 1, 100);
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					head[0] = main.AppData.ClampMin(head[0] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					head[0] = main.AppData.ClampMax(head[0] + 1, 100);
				}
			}
			if(8 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					head[1] = main.AppData.ClampMin(head[1] - 1, -100);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					head[1] = main.AppData.ClampMax(head[1] + 1, 100);
				}
			}
			if(9 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_ANIME = 1 - CH_ID_ANIME;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_ANIME = 1 - CH_ID_ANIME;
				}
			}
			if(10 == select_) {
				int size = 3;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_OBJECT_CK = ((CH_ID_OBJECT_CK - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_OBJECT_CK = ((CH_ID_OBJECT_CK + 1)) % (size);
					}
				}
			}
			if(11 == select_) {
				if(null != tray) {
					if(canvas_.CheckKeyRepeat(65536)) {
						tray[0] = main.AppData.ClampMin(tray[0] - 1, -100);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						tray[0] = main.AppData.ClampMax(tray[0] + 1, 100);
					}
				}
			}
			if(12 == select_) {
				if(null != tray) {
					if(canvas_.CheckKeyRepeat(65536)) {
						tray[1] = main.AppData.ClampMin(tray[1] - 1, -100);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						tray[1] = main.AppData.ClampMax(tray[1] + 1, 100);
					}
				}
			}
			if(13 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					CH_ID_TRAYUPDOWN = 1 - CH_ID_TRAYUPDOWN;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					CH_ID_TRAYUPDOWN = 1 - CH_ID_TRAYUPDOWN;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(19 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (4)) % (4);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (4)) % (4);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_BOW_ANIME[0] -= 1;
					game.Human.SEB_C_BOW_ANIME[1] -= 1;
					game.Human.SEB_C_BOW_ANIME[2] -= 2;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_BOW_ANIME[0] += 1;
					game.Human.SEB_C_BOW_ANIME[1] += 1;
					game.Human.SEB_C_BOW_ANIME[2] += 2;
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_BOW_ANIME[1] -= 1;
					game.Human.SEB_C_BOW_ANIME[2] -= 1;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_BOW_ANIME[1] += 1;
					game.Human.SEB_C_BOW_ANIME[2] += 1;
				}
			}
			if(3 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					game.Human.SEB_C_BOW_ANIME[2] -= 1;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Human.SEB_C_BOW_ANIME[2] += 1;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(20 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (3)) % (3);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (3)) % (3);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				if(canvas_.CheckKeyPulse(1048576)) {
					// Starts test control mode and closes this form in the same frame, so no later
					// page handling runs.
					apdat_.test_.Start_controlMode();
					return formMan_.Pop();
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// HUMAN_DISP_MODE cycles 0 to 2.
					game.Test.HUMAN_DISP_MODE = ((game.Test.HUMAN_DISP_MODE - 1) + (3)) % (3);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					game.Test.HUMAN_DISP_MODE = ((game.Test.HUMAN_DISP_MODE + 1) + (3)) % (3);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(21 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (3)) % (3);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (3)) % (3);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				// CH_ID_CHIPMODEL_DEPATH wraps over commonChipModels_, which must not be empty.
				int size = apdat_.commonChipModels_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						CH_ID_CHIPMODEL_DEPATH = ((CH_ID_CHIPMODEL_DEPATH - 1) + (size))
						                         % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_CHIPMODEL_DEPATH = ((CH_ID_CHIPMODEL_DEPATH + 1)) % (size);
					}
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// depth_revise_ moves by 1 with no bounds.
					apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].depth_revise_--;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].depth_revise_++;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(22 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (5)) % (5);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (5)) % (5);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				int size = apdat_.changeChipModels_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						// CH_ID_MAPCHIP_CHA_OFF wraps over changeChipModels_. Rows 2 and 3 also
						// use it to index game.Map.mapChip_offset, so that table needs at least as
						// many rows.
						CH_ID_MAPCHIP_CHA_OFF = ((CH_ID_MAPCHIP_CHA_OFF - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						CH_ID_MAPCHIP_CHA_OFF = ((CH_ID_MAPCHIP_CHA_OFF + 1)) % (size);
					}
				}
			}
			if(2 == select_) {
				// ofs is a reference to the offset row, so ofs[0]-- and ofs[0]++ change the shared
				// table directly, with no bounds.
				int[] ofs = game.Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ofs[0]--;
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ofs[0]++;
					}
				}
			}
			if(3 == select_) {
				int[] ofs = game.Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ofs[1]--;
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ofs[1]++;
					}
				}
			}
			if(4 == select_) {
				// The depth is copied into a local, adjusted by either code, and written back only
				// if it differs. If both codes are reported in one frame, the value ends where it
				// started.
				int depth = apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_;
				if(canvas_.CheckKeyRepeat(65536)) {
					depth--;
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					depth++;
				}
				if(depth != apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_) {
					apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_ = depth;
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(23 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (14)) % (14);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (14)) % (14);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(1 == select_) {
				// The setup runs when flg_loadCheck changes. Nothing in this method sets it back
				// to 0, so once it is 1, later presses leave it unchanged and the block is
				// skipped.
				int old = flg_loadCheck;
				if(canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)
				        || canvas_.CheckKeyRepeat(1048576)) {
					flg_loadCheck = 1;
				}
				if(old != flg_loadCheck) {
					// The order matters: elements are turned on first, then store 3 is added and
					// extended twice with 1, store 4 is added and extended twice with 2, and the
					// clerk table is filled. The appearance preset from page 1 row 14
					// is applied last.
					CommandGameElementOn();
					AddNewStore(3);
					ExtendStore(1);
					ExtendStore(1);
					AddNewStore(4);
					ExtendStore(2);
					ExtendStore(2);
					SetFullClerkTable();
					game.HumanManager.USERCH_LIMIT_PARSENT = 160;
					data.PlayerData.APPEAR_RATE_MIN = 5;
					data.PlayerData.APPEAR_RATE_MAX = 5;
					for(int i = 0;i < 3;++i) {
						p_data.SetHumanAppearData(i);
					}
					CH_ID_ADVERTISE = 1;
				}
			}
			if(2 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// DEBUG_DISPFPS cycles 0 and 1; all three codes flip it.
					data.PlayerData.DEBUG_DISPFPS = ((data.PlayerData.DEBUG_DISPFPS - 1) + (2)) % (2);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					data.PlayerData.DEBUG_DISPFPS = ((data.PlayerData.DEBUG_DISPFPS + 1) + (2)) % (2);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					data.PlayerData.DEBUG_DISPFPS = ((data.PlayerData.DEBUG_DISPFPS + 1) + (2)) % (2);
				}
			}
			if(3 == select_) {
				// ch_news wraps over newsTitles_. On code 1048576, a news sub form for that index
				// is built with MakeNews and pushed.
				int size = apdat_.newsTitles_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ch_news = ((ch_news - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ch_news = ((ch_news + 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(1048576)) {
						apdat_.Push(SubForm.MakeNews(ch_news, null));
					}
				}
			}
			if(4 == select_) {
				int size = main.AppData.talks_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ch_talks = ((ch_talks - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ch_talks = ((ch_talks + 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyPulse(1048576)) {
						// Pushes a talk form for the chosen talks_ index with a fixed string
						// argument.
						SubForm subp = SubForm.MakeTalkForm(ch_talks, "<x>");
						apdat_.Push(subp);
					}
				}
			}
			if(5 == select_) {
				int size = apdat_.eventMsgs_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ch_eventMsgs = ((ch_eventMsgs - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ch_eventMsgs = ((ch_eventMsgs + 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyPulse(1048576)) {
						// Indices below 3 can be selected, but only indices 3 and up build and
						// push an event form. The form gets the message, a fixed string and the
						// index.
						if(ch_eventMsgs >= 3) {
							SubForm sub = SubForm.MakeEvent(apdat_.eventMsgs_[ch_eventMsgs],
							                                "<x>", ch_eventMsgs);
							apdat_.Push(sub);
						}
					}
				}
			}
			if(6 == select_) {
				int size = main.AppData.PUP_STR.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ch_popUp = ((ch_popUp - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ch_popUp = ((ch_popUp + 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyPulse(1048576)) {
						// Adds the chosen pop-up message with a fixed string argument, then calls
						// Pop.
						apdat_.AddPopupMessage(ch_popUp, "<x>");
						return Pop();
					}
				}
			}
			if(7 == select_) {
				if(canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)
				        || canvas_.CheckKeyRepeat(1048576)) {
					// ch_elements swaps 0 and 1. CommandGameElementOn runs only when it becomes 1;
					// going back to 0 runs nothing.
					ch_elements = 1 - ch_elements;
					if(1 == ch_elements) {
						CommandGameElementOn();
					}
				}
			}
			if(8 == select_) {
				int size = apdat_.menu_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ch_menuExplain = ((ch_menuExplain - 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ch_menuExplain = ((ch_menuExplain + 1) + (size)) % (size);
					}
					if(canvas_.CheckKeyRepeat(1048576)) {
						// A menu explanation form is pushed only when that menu's en_explain_ is
						// non-empty. The form is type 92, and the menu index goes in value1_.
						if(java.lang.StringEx.Length(apdat_.menu_[ch_menuExplain].en_explain_) > 0) {
							SubForm sub = new SubForm(92);
							sub.value1_ = ch_menuExplain;
							apdat_.Push(sub);
						}
					}
				}
			}
			if(9 == select_) {
				int foodexps = apdat_.food_.Length;
				{
					if(canvas_.CheckKeyRepeat(65536)) {
						ch_foodExplain = ((ch_foodExplain - 1) + (foodexps)) % (foodexps);
					}
					if(canvas_.CheckKeyRepeat(262144)) {
						ch_foodExplain = ((ch_foodExplain + 1) + (foodexps)) % (foodexps);
					}
					if(canvas_.CheckKeyRepeat(1048576)) {
						if(java.lang.StringEx.Length(apdat_.food_[ch_foodExplain].en_explain_) > 0) {
							// The same pattern for foods, using form type 93 and the food index.
							SubForm sub = new SubForm(93);
							sub.value1_ = ch_foodExplain;
							apdat_.Push(sub);
						}
					}
				}
			}
			if(10 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// save_.ints[1] steps with 0 and 100 as the bound arguments, and save_.ints[2]
					// on row 11 cycles 0 to 11.
					apdat_.save_.ints[1] = main.AppData.ClampMin(apdat_.save_.ints[1] - 1, 0);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					apdat_.save_.ints[1] = main.AppData.ClampMax(apdat_.save_.ints[1] + 1, 100);
				}
			}
			if(11 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					apdat_.save_.ints[2] = ((apdat_.save_.ints[2] - 1) + (12)) % (12);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					apdat_.save_.ints[2] = ((apdat_.save_.ints[2] + 1) + (12)) % (12);
				}
			}
			if(12 == select_) {
				if(canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)
				        || canvas_.CheckKeyRepeat(1048576)) {
					// ch_menuParamMax swaps 0 and 1. Only the change to 1 acts: it sets every
					// v_param_ entry of every menu to 100. SetInitParam and SetMenuParam run
					// inside the inner loop, once per parameter, not once per menu.
					ch_menuParamMax = 1 - ch_menuParamMax;
					if(1 == ch_menuParamMax) {
						for(int i = 0;i < apdat_.menu_.Length;++i) {
							data.Menu m = apdat_.menu_[i];
							for(int n = 0;n < m.v_param_.Length;++n) {
								m.v_param_[n] = 100;
								m.SetInitParam();
								m.SetMenuParam();
							}
						}
					}
				}
			}
			if(13 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					// fukiIndex_ wraps over FUKIDASHI_MAX.
					fukiIndex_ = ((fukiIndex_ - 1) + (main.AppData.FUKIDASHI_MAX))
					             % (main.AppData.FUKIDASHI_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					fukiIndex_ = ((fukiIndex_ + 1) + (main.AppData.FUKIDASHI_MAX))
					             % (main.AppData.FUKIDASHI_MAX);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		else if(24 == state_) {
			if(canvas_.CheckKeyRepeat(131072)) {
				select_ = ((select_ - 1) + (1)) % (1);
			}
			if(canvas_.CheckKeyRepeat(524288)) {
				select_ = ((select_ + 1) + (1)) % (1);
			}
			if(0 == select_) {
				if(canvas_.CheckKeyRepeat(65536)) {
					state_ = ((state_ - 1) + (ELEMENT_MAX)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyRepeat(262144)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
				if(canvas_.CheckKeyPulse(1048576)) {
					state_ = ((state_ + 1)) % (ELEMENT_MAX);
				}
			}
			if(apdat_.IsPushSoftLabel(2)) {
				return formMan_.Pop();
			}
		}
		// Returns true when soft label 2 was not pressed and no branch closed the form, so the
		// form stays open for the next frame.
		return true;
	}
}
}
