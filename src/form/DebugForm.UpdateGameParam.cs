/*
 * Runs one input step of a paged debug menu that edits save data, store layout and global tuning
 * values. Update_gameParam branches on state_ to pick the page and on select_ to pick the row. Row
 * 0 of every page moves between the five pages. The other rows change fields of apdat_, p_data or
 * static flags on GameForm, SetMath, AppData, HumanManager and Test, using repeat-key checks. Some
 * actions redraw the game view or close the menu through formMan_.Pop(). Soft key 2 closes the
 * menu from any page.
 */
using data;
using game;
using java.lang;
using java.util;
using main;

namespace form
{
	public partial class DebugForm : MyFormBase
	{
		/// <summary>
		/// Returns the result of formMan_.Pop() when an action closes the menu, and true otherwise,
		/// including after a blocking dialog has been pushed. Every row is tested with its own if,
		/// not else-if, so each call runs at most the one row whose index equals select_.
		/// </summary>
		public bool Update_gameParam()
		{
			// Number of pages that row 0 cycles through; the state_ values 0 to 4 each have a
			// branch below.
			const int state_max = 5;
			// state_ is read only once, at the top of the if/else chain. A page change made on row
			// 0 during this call shows on the next call, and the rest of the current page's block
			// still runs.
			if (state_ == 0)
			{
				// Page 0 has 16 rows, and moving the cursor wraps around, so UP from row 0 goes to
				// row 15.
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) { select_ = (select_ - 1 + 16) % 16; }
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) { select_ = (select_ + 1 + 16) % 16; }
				// On every page, row 0 is the page selector. Changing pages happens only here, so
				// select_ is still 0 on the new page and never goes past that page's row count.
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { state_ = (state_ - 1 + state_max) % state_max; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { state_ = (state_ + 1) % state_max; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { state_ = (state_ + 1) % state_max; }
				}
				if (select_ == 1)
				{
					// ints[1] is kept within 0 to 100, one step per key repeat.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.save_.ints[1] = AppData.ClampMin(apdat_.save_.ints[1] - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.save_.ints[1] = AppData.ClampMax(apdat_.save_.ints[1] + 1, 100); }
				}
				if (select_ == 2)
				{
					// Adding 12 before taking the modulus keeps the result non-negative, so LEFT
					// from 0 wraps to 11.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.save_.ints[2] = (apdat_.save_.ints[2] - 1 + 12) % 12; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.save_.ints[2] = (apdat_.save_.ints[2] + 1 + 12) % 12; }
				}
				if (select_ == 3)
				{
					// Changes only the quotient of GetGameSec() by 6. The remainder is kept in
					// offset so the position inside the current step survives.
					int tn = apdat_.frmGame_.GetGameSec() / 6;
					int ts = tn;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { ts = (ts - 1 + 24) % 24; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { ts = (ts + 1 + 24) % 24; }
					if (tn != ts)
					{
						// Example: GetGameSec() is 75, so tn is 12 and offset is 3. RIGHT makes ts
						// 13, and the value passed on is 13*6+3 = 81. ts wraps within 0 to 23, so
						// the value stays between 0 and 143.
						int offset = apdat_.frmGame_.GetGameSec() % 6;
						// The new value is mapped from the range 0 to 144 onto 0 to 10800 and
						// stored in ints[4]. SetGameSec() is then called, so the frame and save
						// data agree again.
						apdat_.save_.ints[4] = GameUtil.RateConvert(ts * 6 + offset, 0, 144, 0, 10800, true);
						apdat_.frmGame_.SetGameSec();
					}
				}
				if (select_ == 4)
				{
					// LEFT and RIGHT move lngs[0] by 10000 and SELECT adds 1,000,000. The result
					// is clamped to 0 to 1,000,000,000 each time.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.save_.lngs[0] = AppData.ClampMin(apdat_.save_.lngs[0] - 10000L, 0L); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.save_.lngs[0] = AppData.ClampMax(apdat_.save_.lngs[0] + 10000L, 1000000000L); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_SELECT)) { apdat_.save_.lngs[0] = AppData.ClampMax(apdat_.save_.lngs[0] + 1000000L, 1000000000L); }
				}
				if (select_ == 5)
				{
					// 1 - x switches between 0 and 1, so LEFT and RIGHT do the same thing.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { HumanManager.FLG_HUMAN_APPEAR = 1 - HumanManager.FLG_HUMAN_APPEAR; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { HumanManager.FLG_HUMAN_APPEAR = 1 - HumanManager.FLG_HUMAN_APPEAR; }
				}
				if (select_ == 6)
				{
					// FUNITURESET_SELECT wraps over the entries of furnitureSet_v. Each entry is a
					// JInteger index into apdat_.furnitureSet_, or -1.
					int fn = furnitureSet_v.Size();
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { FUNITURESET_SELECT = (FUNITURESET_SELECT - 1 + fn) % fn;}
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { FUNITURESET_SELECT = (FUNITURESET_SELECT + 1 + fn) % fn; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
					{
						// The index -1 clears every node of the current store's map. Any other
						// value puts that one set on every node.
						int index = ((JInteger)furnitureSet_v.ElementAt(FUNITURESET_SELECT)).IntValue();
						Map map__ = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
						if (index == -1)
						{
							for (int i = 0; i < map__.setmath_node.Length; i++)
							{
								map__.setmath_node[i].RemoveFunitureSet(apdat_.GetNowStoreIndex());
							}
						}
						else
						{
							for (int i = 0; i < map__.setmath_node.Length; i++)
							{
								map__.setmath_node[i].SetFurnitureSet(apdat_.furnitureSet_[index]);
							}
						}
						// The map is redrawn after the nodes change, and then the debug menu
						// closes.
						apdat_.frmGame_.SetAllDraw();
						return formMan_.Pop();
					}
				}
				if (select_ == 7)
				{
					// Switches GameForm.DISP_COPAREA between 0 and 1.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.DISP_COPAREA = 1 - GameForm.DISP_COPAREA; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.DISP_COPAREA = 1 - GameForm.DISP_COPAREA; }
				}  
				if (select_ == 8)
				{
					// SetMath.REOLDER_RATE stays within 0 to 100.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { SetMath.REOLDER_RATE = AppData.ClampMin(SetMath.REOLDER_RATE - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { SetMath.REOLDER_RATE = AppData.ClampMax(SetMath.REOLDER_RATE + 1, 100); }
				}
				if (select_ == 9)
				{
					// The old value is kept so the full redraw runs only when the clamped value (0
					// to 2) has changed. A key press at a limit leaves it as it was and skips the
					// redraw.
					int tmp = CH_ID_CHMAPCHIP;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { CH_ID_CHMAPCHIP = AppData.ClampMin(CH_ID_CHMAPCHIP - 1, 0);}
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { CH_ID_CHMAPCHIP = AppData.ClampMax(CH_ID_CHMAPCHIP + 1, 2);}
					if (tmp != CH_ID_CHMAPCHIP)
					{
						apdat_.frmGame_.SetAllDraw();
					}
				}
				if (select_ == 10)
				{
					// Picks a store definition by wrapping over apdat_.store_. SELECT then places
					// it in a free slot of p_data.now_store.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { CH_ID_STOREINDEX = (CH_ID_STOREINDEX - 1 + apdat_.store_.Length) % apdat_.store_.Length; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { CH_ID_STOREINDEX = (CH_ID_STOREINDEX + 1 + apdat_.store_.Length) % apdat_.store_.Length; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
					{
						// Three open stores is the limit. The dialog is pushed, and returning true
						// keeps this menu open under it.
						if (p_data.nowStoreNum == 3)
						{
							Push(SubForm.MakeDialog("これ以上設置できません"));
							return true;
						}

						// Takes the first null slot. When no slot is null, index stays 0.
						int index = 0;
						for (int i = 0; i < p_data.now_store.Length; i++)
						{
							if (p_data.now_store[i] == null)
							{
								index = i;
								break;
							}
						}
						bool blank_flg = false;
						// Rejects a store whose id_ already matches an open one, so the same store
						// definition cannot be opened twice.
						for (int i = 0; i < p_data.now_store.Length; i++)
						{
							if (p_data.now_store[i] == null)
							{
								continue;
							}
							if (p_data.now_store[i].id_ == CH_ID_STOREINDEX)
							{
								blank_flg = true;
								break;
							}
						}
						if (blank_flg)
						{
							Push(SubForm.MakeDialog("すでに設置済みです"));
							return true;
						}

						// The order matters here. The store is added first, then its human
						// appearance data is set up for that slot, then the overall store
						// parameters are recalculated before the menu closes.
						p_data.AddNewStore(index, CH_ID_STOREINDEX, apdat_.store_[CH_ID_STOREINDEX].extend_num);
						p_data.SetHumanAppearData(index);
						p_data.RefreshStoreParam();
						return formMan_.Pop();
					}
				}
				if (select_ == 11)
				{
					// Wraps over the slots of now_store and uses the result directly as a slot in
					// now_store.
					int num = p_data.now_store.Length;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { CH_ID_STOREINDEX_EXTEND = (CH_ID_STOREINDEX_EXTEND - 1 + num) % num; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { CH_ID_STOREINDEX_EXTEND = (CH_ID_STOREINDEX_EXTEND + 1 + num) % num; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
					{
						data.Store cstore = p_data.now_store[CH_ID_STOREINDEX_EXTEND];
						if (cstore == null)
						{
							return true;
						}
						// Once extend_num reaches 2 the store cannot be extended further. The
						// dialog is shown and the menu stays open.
						if (cstore.extend_num == 2)
						{
							Push(SubForm.MakeDialog("これ以上増設できません"));
							return true;
						}
						// Same sequence as opening a store, with a full redraw added because the
						// store's map changes size or layout.
						p_data.ExtendStore(CH_ID_STOREINDEX_EXTEND);
						p_data.SetHumanAppearData(CH_ID_STOREINDEX_EXTEND);
						p_data.RefreshStoreParam();
						apdat_.frmGame_.SetAllDraw();
						return formMan_.Pop();
					}
				}
				if (select_ == 12)
				{
					// The fill-everything action runs on RIGHT or SELECT and does not close the
					// menu. It unlocks clerks, furniture sets and menus, then fills every open
					// store's empty nodes, clerk slots and menu slots.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT) || canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
					{
						// 店員を満タンにする
						CH_ID_STORE_TABLECLERK_FULL = 1;
						for (int i = 0; i < apdat_.clerkData_.Length; i++)
						{
							// Only clerks in state 0 are unlocked, moved to state 1, and added by
							// index to both p_data.clerks and p_data.clerks_stock. Clerks already
							// unlocked are left as they are.
							if (apdat_.clerkData_[i].state_ == 0)
							{
								apdat_.clerkData_[i].ChangeState(1);
								if (p_data.clerks.IndexOf(new JInteger(i)) == -1) p_data.clerks.AddElement(new JInteger(i));
								if (p_data.clerks_stock.IndexOf(new JInteger(i)) == -1) p_data.clerks_stock.AddElement(new JInteger(i));
							}
						}
						CH_ID_ALLFIND_CLERK = 1;
						// Works out which store each clerk belongs to before the per-store
						// placement below.
						p_data.SetClerkBelongStoreId();
						// 家具を満タンにする
						for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
						{
							// Only sets that are still in state 0 get unlocked, and their stock is
							// set to 99. Sets that were already unlocked keep their current
							// haveNum_.
							if (apdat_.furnitureSet_[i].state_ == 0)
							{
								apdat_.furnitureSet_[i].ChangeState(1);
								apdat_.furnitureSet_[i].haveNum_ = 99;
							}
						}
						CH_ID_ALLFIND_FSET = 1;
						// メニューを満タンにする
						for (int i = 0; i < apdat_.menu_.Length; i++)
						{
							// Every menu gets FindMenu and a stock of 50, whatever its earlier
							// state.
							data.Menu.FindMenu(apdat_.menu_[i]);
							apdat_.menu_[i].haveNum_ = 50;
						}
						CH_ID_ALLFIND_MENU = 1;
						// The map at index i is paired with now_store slot i, and empty slots are
						// skipped.
						for (int i = 0; i < p_data.now_store.Length; i++)
						{
							if (p_data.now_store[i] == null)
							{
								continue;
							}
							data.Store store___ = p_data.now_store[i];
							Map map__ = apdat_.GetMaps()[i];
							for (int j = 0; j < map__.setmath_node.Length; j++)
							{
								SetMath sm_node = map__.setmath_node[j];
								// A node that already has a furniture set keeps it, so running
								// this again only fills nodes that are still empty.
								if (sm_node.furniture_set != null)
								{
									continue;
								}
								// data[5] is turned into the setSize_ value a set must have: 0
								// becomes 1, 1 becomes 2, 2 becomes 4. Any other value is used
								// unchanged.
								int stype = sm_node.data[5];
								if (stype == 0)
								{
									stype= 1;
								}
								else if (stype == 1)
								{
									stype = 2;
								}
								else if (stype == 2)
								{
									stype = 4;
								}
								data.FurnitureSet tmp_setmath = null;
								for (int k = 0; k < apdat_.furnitureSet_.Length; k++)
								{
									// A candidate is skipped whenever GameUtil.Random(100) returns
									// below 60. A node can therefore stay empty even when a
									// matching set is in stock, and the chosen set differs from
									// run to run.
									if (GameUtil.Random(100) < 60)
									{
										continue;
									}
									if (stype == apdat_.furnitureSet_[k].setSize_ && apdat_.furnitureSet_[k].haveNum_ > 0)
									{
										tmp_setmath = apdat_.furnitureSet_[k];
										break;
									}
								}
								if (tmp_setmath != null)
								{
									sm_node.SetFurnitureSet(tmp_setmath);
									// One unit of the chosen set's stock is used for each node it
									// fills.
									tmp_setmath.haveNum_--;
								}
							}
							//-- 適当に店員を配置
							for (int j = 0; j < store___.clerk_kitchen.Length; j++)
							{
								// A slot holding -1 is empty and is filled. Filled slots are left
								// alone.
								if (store___.clerk_kitchen[j] != -1)
								{
									continue;
								}
								if (p_data.clerks_stock.Size() == 0)
								{
									break;
								}
								int k = 0;
								// Always takes the front of clerks_stock and removes it, so clerks
								// go out in the order they were added to the stock.
								int clerkid = ((JInteger)p_data.clerks_stock.ElementAt(k)).IntValue();
								p_data.clerks_stock.RemoveElementAt(k);
								store___.clerk_kitchen[j] = clerkid;
								// The job code passed to AddClerk, 2 for kitchen slots, matches
								// the jobInfo_ stored on the clerk. Hall slots use 1 in both
								// places.
								apdat_.hm.AddClerk(i, 2, clerkid);
								apdat_.clerkData_[clerkid].jobInfo_ = 2;
							}
							for (int j = 0; j < store___.clerk_hall.Length; j++)
							{
								if (store___.clerk_hall[j] != -1)
								{
									continue;
								}
								if (p_data.clerks_stock.Size() == 0)
								{
									break;
								}
								int k = 0;
								int clerkid = ((JInteger)p_data.clerks_stock.ElementAt(k)).IntValue();
								p_data.clerks_stock.RemoveElementAt(k);
								store___.clerk_hall[j] = clerkid;
								apdat_.hm.AddClerk(i, 1, clerkid);
								apdat_.clerkData_[clerkid].jobInfo_ = 1;
							}
							// Recalculated after this store's placement, so clerks just moved out
							// of stock are assigned to store i.
							p_data.SetClerkBelongStoreId();
							//-- 適当にメニューを配置
							for (int j = 0; j < store___.menu_set.Length; j++)
							{
								// Each menu slot gets a random menu, so the same menu can land in
								// more than one slot.
								data.Menu.SetMenuSet(store___, j, apdat_.menu_[GameUtil.Random(apdat_.menu_.Length)]);
							}

						}
						// Store parameters are refreshed once, after all stores have been filled.
						p_data.RefreshStoreParam();
					}
				}
				if (select_ == 13)
				{
					// Cycles over three fixed slot indexes, 0 to 2, without checking whether a
					// slot holds a store. SELECT removes that slot and closes the menu.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { CH_ID_STOREINDEX_REMOVE = (CH_ID_STOREINDEX_REMOVE - 1 + 3) % 3; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { CH_ID_STOREINDEX_REMOVE = (CH_ID_STOREINDEX_REMOVE + 1 + 3) % 3; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
					{
						p_data.RemoveStore(CH_ID_STOREINDEX_REMOVE);
						return formMan_.Pop();
					}
				}
				if (select_ == 14)
				{
					// Switches GameForm.FLG_PROCESSTIME between 0 and 1.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.FLG_PROCESSTIME = (GameForm.FLG_PROCESSTIME - 1 + 2) % 2; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.FLG_PROCESSTIME = (GameForm.FLG_PROCESSTIME + 1 + 2) % 2; }
				}
				if (select_ == 15)
				{
					// Switches game.Human.DISP_STOREEVA between 0 and 1.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { game.Human.DISP_STOREEVA = (game.Human.DISP_STOREEVA - 1 + 2) % 2; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { game.Human.DISP_STOREEVA = (game.Human.DISP_STOREEVA + 1 + 2) % 2; }
				}
				// Soft key 2 closes the menu. Every page ends with this same check.
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 1)
			{
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) { select_ = (select_ - 1 + 14) % 14; }
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) { select_ = (select_ + 1 + 14) % 14; }
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { state_ = (state_ - 1 + state_max) % state_max; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { state_ = (state_ + 1) % state_max; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { state_ = (state_ + 1) % state_max; }
				}
				if (select_ == 1)
				{
					// Each of the four DAY_SECOND rows works the same way. LEFT and RIGHT step by
					// 1, CLEAR and EDIT step by 10, and the value is clamped to 1 to 1000. The
					// lower limit of 1 keeps the divisor below from being zero.
					int tmp = AppData.DAY_SECOND1;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { AppData.DAY_SECOND1 = AppData.ClampMin(AppData.DAY_SECOND1 - 1, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { AppData.DAY_SECOND1 = AppData.ClampMax(AppData.DAY_SECOND1 + 1, 1000); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_CLEAR)) { AppData.DAY_SECOND1 = AppData.ClampMin(AppData.DAY_SECOND1 - 10, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_EDIT)) { AppData.DAY_SECOND1 = AppData.ClampMax(AppData.DAY_SECOND1 + 10, 1000); }
					// FRAME_TIME is recalculated only when the value has changed, using integer
					// division: 10800 / (DAY_SECOND*20). For example, 50 gives 10800/1000 = 10,
					// and 540 gives exactly 1.
					if (tmp != AppData.DAY_SECOND1) { AppData.FRAME_TIME1 = 180 * 60 / (AppData.DAY_SECOND1 * 20); }
				}
				if (select_ == 2)
				{
					int tmp = AppData.DAY_SECOND2;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { AppData.DAY_SECOND2 = AppData.ClampMin(AppData.DAY_SECOND2 - 1, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { AppData.DAY_SECOND2 = AppData.ClampMax(AppData.DAY_SECOND2 + 1, 1000); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_CLEAR)) { AppData.DAY_SECOND2 = AppData.ClampMin(AppData.DAY_SECOND2 - 10, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_EDIT)) { AppData.DAY_SECOND2 = AppData.ClampMax(AppData.DAY_SECOND2 + 10, 1000); }
					if (tmp != AppData.DAY_SECOND2) { AppData.FRAME_TIME2 = 180 * 60 / (AppData.DAY_SECOND2 * 20); }
				}
				if (select_ == 3)
				{
					int tmp = AppData.DAY_SECOND3;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { AppData.DAY_SECOND3 = AppData.ClampMin(AppData.DAY_SECOND3 - 1, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { AppData.DAY_SECOND3 = AppData.ClampMax(AppData.DAY_SECOND3 + 1, 1000); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_CLEAR)) { AppData.DAY_SECOND3 = AppData.ClampMin(AppData.DAY_SECOND3 - 10, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_EDIT)) { AppData.DAY_SECOND3 = AppData.ClampMax(AppData.DAY_SECOND3 + 10, 1000); }
					if (tmp != AppData.DAY_SECOND3) { AppData.FRAME_TIME3 = 180 * 60 / (AppData.DAY_SECOND3 * 20); }
				}
				if (select_ == 4)
				{
					int tmp = AppData.DAY_SECOND4;
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { AppData.DAY_SECOND4 = AppData.ClampMin(AppData.DAY_SECOND4 - 1, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { AppData.DAY_SECOND4 = AppData.ClampMax(AppData.DAY_SECOND4 + 1, 1000); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_CLEAR)) { AppData.DAY_SECOND4 = AppData.ClampMin(AppData.DAY_SECOND4 - 10, 1); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_EDIT)) { AppData.DAY_SECOND4 = AppData.ClampMax(AppData.DAY_SECOND4 + 10, 1000); }
					if (tmp != AppData.DAY_SECOND4) { AppData.FRAME_TIME4 = 180 * 60 / (AppData.DAY_SECOND4 * 20); }
				}
				if (select_ == 5)
				{
					// OPEN_TIME and CLOSE_TIME are each clamped to 0 to 24 on their own. Nothing
					// here keeps the opening value below the closing value.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.OPEN_TIME = AppData.ClampMin(GameForm.OPEN_TIME - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.OPEN_TIME = AppData.ClampMax(GameForm.OPEN_TIME + 1, 24); }
				}
				if (select_ == 6)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.CLOSE_TIME = AppData.ClampMin(GameForm.CLOSE_TIME - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.CLOSE_TIME = AppData.ClampMax(GameForm.CLOSE_TIME + 1, 24); }
				}
				if (select_ == 7)
				{
					// The customer start, end, procession and return-time rows are all clamped to
					// 0 to 180.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.CUSTOMER_APPEAR_START = AppData.ClampMin(GameForm.CUSTOMER_APPEAR_START - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.CUSTOMER_APPEAR_START = AppData.ClampMax(GameForm.CUSTOMER_APPEAR_START + 1, 180); }
				}
				if (select_ == 8)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.CUSTOMER_APPEAR_END = AppData.ClampMin(GameForm.CUSTOMER_APPEAR_END - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.CUSTOMER_APPEAR_END = AppData.ClampMax(GameForm.CUSTOMER_APPEAR_END + 1, 180); }
				}
				if (select_ == 9)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.CUSTOMER_PROCESSION_END = AppData.ClampMin(GameForm.CUSTOMER_PROCESSION_END - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.CUSTOMER_PROCESSION_END = AppData.ClampMax(GameForm.CUSTOMER_PROCESSION_END + 1, 180); }
				}
				if (select_ == 10)
				{
					// CUSTOMER_RETURN_NIGHT wraps within 0 to 143 instead of clamping.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.CUSTOMER_RETURN_NIGHT = (GameForm.CUSTOMER_RETURN_NIGHT - 1 + 144) % 144; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.CUSTOMER_RETURN_NIGHT = (GameForm.CUSTOMER_RETURN_NIGHT + 1 + 144) % 144; }
				}
				if (select_ == 11)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.CUSTOMER_RETURN_TIME = AppData.ClampMin(GameForm.CUSTOMER_RETURN_TIME - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.CUSTOMER_RETURN_TIME = AppData.ClampMax(GameForm.CUSTOMER_RETURN_TIME + 1, 180); }
				}
				if (select_ == 12)
				{
					// SetMath.REOLDER_PROHIBIT is clamped to 0 to 180.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { SetMath.REOLDER_PROHIBIT = AppData.ClampMin(SetMath.REOLDER_PROHIBIT - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { SetMath.REOLDER_PROHIBIT = AppData.ClampMax(SetMath.REOLDER_PROHIBIT + 1, 180); }
				}
				// Applies a preset to all four DAY_SECOND values from the current
				// CH_ID_VIRTUALTIME, then moves to the next preset. Presets 0 to 4 give 50 to 250
				// seconds, which makes FRAME_TIME 10, 5, 3, 2 and 2.
				if (select_ == 13 && canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
				{
					int tmp = CH_ID_VIRTUALTIME + 1;
					AppData.DAY_SECOND1 = 50 * tmp;
					AppData.DAY_SECOND2 = 50 * tmp;
					AppData.DAY_SECOND3 = 50 * tmp;
					AppData.DAY_SECOND4 = 50 * tmp;
					AppData.FRAME_TIME1 = 180 * 60 / (AppData.DAY_SECOND1 * 20);
					AppData.FRAME_TIME2 = 180 * 60 / (AppData.DAY_SECOND2 * 20);
					AppData.FRAME_TIME3 = 180 * 60 / (AppData.DAY_SECOND3 * 20);
					AppData.FRAME_TIME4 = 180 * 60 / (AppData.DAY_SECOND4 * 20);
					// Advances after the preset has been applied, so each SELECT applies the index
					// that was shown before the press.
					CH_ID_VIRTUALTIME = (CH_ID_VIRTUALTIME + 1) % 5;
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 2)
			{
				// Page 2 has five rows: the page selector and four MENU_BACK values.
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) { select_ = (select_ - 1 + 5) % 5; }
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) { select_ = (select_ + 1 + 5) % 5; }
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { state_ = (state_ - 1 + state_max) % state_max; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { state_ = (state_ + 1) % state_max; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { state_ = (state_ + 1) % state_max; }
				}
				if (select_ == 1)
				{
					// Each MENU_BACK value is clamped to 0 to 255.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.MENU_BACK[0] = AppData.ClampMin(GameForm.MENU_BACK[0] - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.MENU_BACK[0] = AppData.ClampMax(GameForm.MENU_BACK[0] + 1, 255); }
				}
				if (select_ == 2)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.MENU_BACK[1] = AppData.ClampMin(GameForm.MENU_BACK[1] - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.MENU_BACK[1] = AppData.ClampMax(GameForm.MENU_BACK[1] + 1, 255); }
				}
				if (select_ == 3)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.MENU_BACK[2] = AppData.ClampMin(GameForm.MENU_BACK[2] - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.MENU_BACK[2] = AppData.ClampMax(GameForm.MENU_BACK[2] + 1, 255); }
				}
				if (select_ == 4)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { GameForm.MENU_BACK[3] = AppData.ClampMin(GameForm.MENU_BACK[3] - 1, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { GameForm.MENU_BACK[3] = AppData.ClampMax(GameForm.MENU_BACK[3] + 1, 255); }
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 3)
			{
				// Page 3 has five rows: the page selector, three test values and the table option.
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) { select_ = (select_ - 1 + 5) % 5; }
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) { select_ = (select_ + 1 + 5) % 5; }
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { state_ = (state_ - 1 + state_max) % state_max; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { state_ = (state_ + 1) % state_max; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { state_ = (state_ + 1) % state_max; }
				}
				if (select_ == 1)
				{
					// The test values have no limits. SELECT resets them to 0.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { Test.TEST_VALUE1--; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { Test.TEST_VALUE1++; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { Test.TEST_VALUE1 = 0; }
				}
				if (select_ == 2)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { Test.TEST_VALUE2--; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { Test.TEST_VALUE2++; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { Test.TEST_VALUE2 = 0; }
				}
				if (select_ == 3)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { Test.TEST_VALUE3--; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { Test.TEST_VALUE3++; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { Test.TEST_VALUE3 = 0; }
				}
				if (select_ == 4)
				{
					// 2 - x switches between 0 and 2. A value of 1 would stay at 1.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { SetMath.FLG_TABLEOPT = 2 - SetMath.FLG_TABLEOPT; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { SetMath.FLG_TABLEOPT = 2 - SetMath.FLG_TABLEOPT; }
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			else if (state_ == 4)
			{
				// Page 4 has seven rows. Row 1 has no action.
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) { select_ = (select_ - 1 + 7) % 7; }
				if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) { select_ = (select_ + 1 + 7) % 7; }
				if (select_ == 0)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { state_ = (state_ - 1 + state_max) % state_max; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { state_ = (state_ + 1) % state_max; }
					if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) { state_ = (state_ + 1) % state_max; }
				}
				if (select_ == 1)
				{
				}
				if (select_ == 2)
				{
					// target_lv wraps within 0 to 9. initFavor_lv and goal_lv wrap within 0 to 99.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.frmMiniGame_.target_lv = (apdat_.frmMiniGame_.target_lv - 1 + 10) % 10; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.frmMiniGame_.target_lv = (apdat_.frmMiniGame_.target_lv + 1) % 10; }
				}
				if (select_ == 3)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.frmMiniGame_.initFavor_lv = (apdat_.frmMiniGame_.initFavor_lv - 1 + 100) % 100; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.frmMiniGame_.initFavor_lv = (apdat_.frmMiniGame_.initFavor_lv + 1) % 100; }
				}
				if (select_ == 4)
				{
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.frmMiniGame_.goal_lv = (apdat_.frmMiniGame_.goal_lv - 1 + 100) % 100; }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.frmMiniGame_.goal_lv = (apdat_.frmMiniGame_.goal_lv + 1) % 100; }
				}
				if (select_ == 5)
				{
					// GAME_LIMIT moves in steps of 10 within 0 to 10000.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.frmMiniGame_.GAME_LIMIT = AppData.ClampMin(apdat_.frmMiniGame_.GAME_LIMIT - 10, 0); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.frmMiniGame_.GAME_LIMIT = AppData.ClampMax(apdat_.frmMiniGame_.GAME_LIMIT + 10, 10000); }
				}
				if (select_ == 6)
				{
					// ITEM_ENEMYCHARGE_TIME is kept at 3 or above, and no higher than 10000.
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) { apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME = AppData.ClampMin(apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME - 1, 3); }
					if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) { apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME = AppData.ClampMax(apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME + 1, 10000); }
				}
				// Checked on every row of this page. SELECT closes this form and opens the
				// mini-game with the values set above. On row 0, this runs in the same call as the
				// page change made there.
				if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
				{
					Pop();
					Push(apdat_.frmMiniGame_);
					return true;
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					return formMan_.Pop();
				}
			}
			// Nothing closed the menu during this step, so it stays open.
			return true;
		}
	}
}
