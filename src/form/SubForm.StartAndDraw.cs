/*
 * Prepares and draws the sub-window whose kind is held in type_. Init2 branches on type_ and reads
 * the shared game data in apdat_ and p_data. Depending on the kind, it builds the candidate list
 * in ary1, fills cached values such as temp_minCost_ or storeInfoTop_param, sets up textLay_, and
 * fires one-time events guarded by CheckAlreadyEvent. When a kind has nothing to show, it pops the
 * form straight away and usually fires an explanatory event. Draw shifts the origin so that a
 * 240-wide design area is centred on larger screens, draws through _draw and DrawEnExplainEf, and
 * restores the origin in a finally block.
 */
using System;
using java.lang;
using Console = System.Console;
using java.io;
using java.util;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.io;
using bririlin.unity.font;
using bririlin.common.cfg;
using data;
using main;
using surface;

namespace form
{
	public partial class SubForm:MyFormBase
	{
		/// <summary>
		/// Returns true on most paths, including the early exits that call formMan_.Pop() and then
		/// return true. The layout branch returns the result of formMan_.Pop(), and the explain
		/// branches return the result of Pop(). Types whose branch is empty do nothing here.
		/// </summary>
		public bool Init2()
		{
			if (type_ == SubForm.TYPE_LEADER_STUDY2)
			{
				//まだ終わっていない経営案で、職業指導案を探す
				bool agree_clerkd = false;
				bool agree_t_clerkd = false;
				bool agree_bc_clerkd = false;
				
				// Unlike the other three flags, this one is set only from instructions already
				// acting in open stores, not from the plans with state_ 5 scanned below.
				bool finish_clerk = false;
				
				// Null store slots are skipped, and an acting_leaderInstructId_ of -1 is skipped
				// too; any other value is used directly as an index into mplan_.
				for (int i = 0; i < p_data.now_store.Length; i++)
				{
					if (p_data.now_store[i] == null)
						continue;
					if (p_data.now_store[i].acting_leaderInstructId_ == -1)
						continue;
					
					ManagePlan mplan = apdat_.mplan_[p_data.now_store[i].acting_leaderInstructId_];
					
					if (mplan.task_ == 4)
						agree_clerkd = true;
					if (mplan.task_ == 2)
						agree_t_clerkd = true;
					if (mplan.task_ == 12)
						agree_bc_clerkd = true;
					if (mplan.task_ == 3)
						finish_clerk = true;
				}
				//経営案の新規も
				for (int i = 0; i < apdat_.mplan_.Length; i++)
				{
					// Plans with state_ 5 count as already agreed, just like instructions
					// currently acting in a store.
					if (apdat_.mplan_[i].state_ != 5)
						continue;
					
					ManagePlan mplan = apdat_.mplan_[i];
					if (mplan.task_ == 4)
						agree_clerkd = true;
					if (mplan.task_ == 2)
						agree_t_clerkd = true;
					if (mplan.task_ == 12)
						agree_bc_clerkd = true;
				}
				
				bool select_agreePlan = false;
				if (agree_clerkd || agree_t_clerkd || agree_bc_clerkd || finish_clerk)
					select_agreePlan = true;
				
				if (select_agreePlan)
				{
					// The guard keeps EVENT_INIT_HOUSE_PLAN to a single run.
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_HOUSE_PLAN))
						apdat_.ExecEvent(AppData.EVENT_INIT_HOUSE_PLAN);
				}
				
				ary1 = new java.util.Vector();
				for (int i = 0; i < apdat_.mplan_.Length; i++)
				{
					ManagePlan mplan = apdat_.mplan_[i];
					
					//既に決まっている場合は、同種の案を除外する
					if (select_agreePlan)
					{
						if (mplan.task_ == 4)
							continue;
						if (mplan.task_ == 2)
							continue;
						if (mplan.task_ == 12)
							continue;
						if (mplan.task_ == 3)
							continue;
					}
					
					//遂行済み・実施中は対象外
					if (mplan.task_ == 12)
					{
						// Task 12 skips the state_ == 1 test that other tasks need and is kept
						// only while extendable_num_ is above zero.
						if (p_data.extendable_num_ <= 0)
							continue;
					}
					else
					{
						if (mplan.state_ != 1)
							continue;
					}
					
					//求人募集は、まだ雇っていない店員(clerk_r の組)がいる時だけ
					if (mplan.task_ == 0)
					{
						// Task 0 survives only if some clerk whose state_ is not 1 has one of the
						// bits 1<<2 through 1<<(1+clerk_r.Length) set; with a clerk_r length of 3
						// those are bits 4, 8 and 16.
						bool mina_exist = false;
						for (int j = 0; j < apdat_.clerkData_.Length; j++)
						{
							if (apdat_.clerkData_[j].state_ == 1)
								continue;
							
							for (int k = 0; k < clerk_r.Length; k++)
							{
								if (BitUtil.Check(apdat_.clerkData_[j].flag_, 1 << (2 + k)))
								{
									mina_exist = true;
									break;
								}
							}
							if (mina_exist)
								break;
						}
						if (!mina_exist)
							continue;
					}
					
					if (mplan.task_ == 4
					    || mplan.task_ == 2)
					{
						// Tasks 4 and 2 are dropped when their taskOpt_storeNumber_ points at an
						// empty slot 1 or 2; store number 0 is not checked.
						if (p_data.now_store[2] == null && mplan.taskOpt_storeNumber_ == 2)
							continue;
						if (p_data.now_store[1] == null && mplan.taskOpt_storeNumber_ == 1)
							continue;
					}
					
					ary1.AddElement(apdat_.mplan_[i]);
				}
				
				// With no candidates, the form pops itself, fires EVENT_PLAN0, and also fires the
				// first-plan event if it has not run yet.
				if (ary1.Size() == 0)
				{
					formMan_.Pop();
					apdat_.ExecEvent(AppData.EVENT_PLAN0);
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_MPLAN))
						apdat_.ExecEvent(AppData.EVENT_FIRST_MPLAN);
					return true;
				}
				
				// Fills temp_minCost_ for each listed plan as a reference cost; plans with task
				// codes not handled below keep whatever value they already held.
				for (int i = 0; i < ary1.Size(); i++)
				{
					ManagePlan mplan = (ManagePlan)(ary1.ElementAt(i));
					if (mplan.task_ == 3)
					{
						// The value starts at int.MaxValue and stays there if every store id is
						// already open.
						mplan.temp_minCost_ = int.MaxValue;
						for (int j = 0; j < apdat_.store_.Length; j++)
						{
							//既にあるか
							bool used = false;
							// Only the first nowStoreNum entries of now_store are compared by id_
							// to decide whether store j is already open.
							for (int k = 0; k < p_data.nowStoreNum; k++)
							{
								if (p_data.now_store[k].id_ == j)
								{
									used = true;
									break;
								}
							}
							if (used)
								continue;
							
							// Uses the cost at the store's current extend_num level.
							if (mplan.temp_minCost_ > apdat_.store_[j].cost_[apdat_.store_[j].extend_num])
								mplan.temp_minCost_ = apdat_.store_[j].cost_[apdat_.store_[j].extend_num];
						}
					}
					else if (mplan.task_ == 4)
					{
						mplan.temp_minCost_ = int.MaxValue;
						for (int j = 0; j < apdat_.store_.Length; j++)
						{
							//既にあるか
							bool used = false;
							for (int k = 0; k < p_data.nowStoreNum; k++)
							{
								if (p_data.now_store[k].id_ == j)
								{
									used = true;
									break;
								}
							}
							if (used)
								continue;
							
							// Same search as task 3, but the cost is halved by integer division,
							// so a cost of 1001 gives 500.
							if (mplan.temp_minCost_ > apdat_.store_[j].cost_[apdat_.store_[j].extend_num]/2)
								mplan.temp_minCost_ = apdat_.store_[j].cost_[apdat_.store_[j].extend_num]/2;
						}
					}
					else if (mplan.task_ == 12)
					{
						mplan.temp_minCost_ = int.MaxValue;
						for (int j = 0; j < apdat_.store_.Length; j++)
						{
							//既にあるか
							bool used = false;
							for (int k = 0; k < p_data.nowStoreNum; k++)
							{
								if (p_data.now_store[k].id_ == j)
								{
									used = true;
									break;
								}
							}
							// This test is inverted relative to tasks 3 and 4: only stores that
							// are already open are priced.
							if (!used)
								continue;
							
							// Prices the level indexed by ClampMax(extend_num + 1, 2) rather than
							// the current level.
							int nextExtend = main.AppData.ClampMax(apdat_.store_[j].extend_num + 1, 2);
							if (mplan.temp_minCost_ > apdat_.store_[j].cost_[nextExtend])
								mplan.temp_minCost_ = apdat_.store_[j].cost_[nextExtend];
						}
					}
					else if (mplan.task_ == 2)
					{
						//壁・天井・床の最安値の合計を参考値にする
						mplan.temp_minCost_ = 0;
						
						int min_wall = int.MaxValue;
						int min_ceiling = int.MaxValue;
						int min_floor = int.MaxValue;
						
						// Layouts with state_ 0 are skipped. Each layout counts toward at most one
						// category, tested in the order bit 2, bit 4, bit 8.
						for (int j = apdat_.layout_.Length - 1; j >= 0; j--)
						{
							if (apdat_.layout_[j].state_ == 0)
								continue;
							
							if (BitUtil.Check(apdat_.layout_[j].flag_, 2))
							{
								if (min_wall > apdat_.layout_[j].cost_)
									min_wall = apdat_.layout_[j].cost_;
							}
							else if (BitUtil.Check(apdat_.layout_[j].flag_, 4))
							{
								if (min_ceiling > apdat_.layout_[j].cost_)
									min_ceiling = apdat_.layout_[j].cost_;
							}
							else if (BitUtil.Check(apdat_.layout_[j].flag_, 8))
							{
								if (min_floor > apdat_.layout_[j].cost_)
									min_floor = apdat_.layout_[j].cost_;
							}
						}
						
						mplan.temp_minCost_ = min_wall + min_ceiling + min_floor;
					}
					else if (mplan.task_ == 11)
					{
						//かぼちゃメニューのうち最安値のものが参考値
						mplan.temp_minCost_ = int.MaxValue;
						// Each pumpkin_sellItem entry is an int[] whose element 0 is a food id.
						// The lowest food price_ wins, and an empty list leaves int.MaxValue.
						for (int j = 0; j < p_data.pumpkin_sellItem.Size(); j++)
						{
							int[] tem = (int[])p_data.pumpkin_sellItem.ElementAt(j);
							Food f = apdat_.food_[tem[0]];
							if (mplan.temp_minCost_ > f.price_)
								mplan.temp_minCost_ = f.price_;
						}
					}
				}
				
				// The first-plan event takes priority. The two-store event can run only on a later
				// opening, and only when exactly two stores are open.
				if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_MPLAN))
					apdat_.ExecEvent(AppData.EVENT_FIRST_MPLAN);
				else if (p_data.nowStoreNum == 2 && !apdat_.CheckAlreadyEvent(AppData.EVENT_2STORES_MPLAN))
					apdat_.ExecEvent(AppData.EVENT_2STORES_MPLAN);
				
				//テキストレイアウト
				ManagePlan mplan2 = (ManagePlan)(ary1.ElementAt(0));
				// ary1 is known to be non-empty here because of the early return above, so the
				// first plan's explain_ seeds a 218×38 text box.
				textLay_ = new TextLayout();
				textLay_.SetSize(218f, 38f);
				textLay_.SetSpeed(2000);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(4);
				textLay_.SetText(mplan2.explain_);
				textLay_.Flush();
			}
			else if (type_ == SubForm.TYPE_TABLE_INFO)
			{
			}
			else if (type_ == SubForm.TYPE_TABLE_CHANGE)
			{
				ary1 = new java.util.Vector();
				
				//今設置している家具などのsetMathが欲しい
				game.Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
				game.SetMath smath = map.setmath_node[setMath_index];
				// When the node already holds a furniture set, a -1 entry is placed at the head of
				// the list ahead of the catalogue indices.
				if (smath.furniture_set != null)
					ary1.AddElement(new JInteger(-1));
				
				//表示するFurnitureSetのテーブルサイズを偶数に矯正する
				int tableSize = smath.data[5] + 1;
				if (smath.data[5] == 2)
					tableSize = smath.data[5] + 2;
				
				for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
				{
					if (tableSize == apdat_.furnitureSet_[i].setSize_ && apdat_.furnitureSet_[i].state_ != 0)
					{
						ary1.AddElement(new JInteger(i));
					}
				}
				
				// The event receives tableSize as a string.
				if (ary1.Size() == 0)
				{
					formMan_.Pop();
					apdat_.ExecEvent(AppData.EVENT_NONE_TABLE, "" + tableSize);
					return true;
				}
				// A list holding only the -1 entry is treated the same as an empty one.
				if (ary1.Size() == 1)
				{
					int temp = ((JInteger)(ary1.ElementAt(0))).IntValue();
					if (temp == -1)
					{
						formMan_.Pop();
						apdat_.ExecEvent(AppData.EVENT_NONE_TABLE, "" + tableSize);
						return true;
					}
				}
				
				//現在配置している家具と同じ物が表示させている時は、開始位置を調整する
				if (smath.furniture_set != null)
				{
					// Adds to the existing select_ value without resetting it. It steps past the
					// -1 entry and past each set until one Equals the current furniture_set; with
					// no match, select_ grows by ary1.Size().
					for (int i = 0; i < ary1.Size(); i++)
					{
						int idx = ((JInteger)(ary1.ElementAt(i))).IntValue();
						if (idx == -1)
						{
							select_++;
						}
						else
						{
							FurnitureSet fs = apdat_.furnitureSet_[idx];
							if (smath.furniture_set.Equals(fs))
								break;
							select_++;
						}
					}
				}
				
				// haveNum_ on the current set is incremented on each Init2 call that finds a set
				// on the node.
				if (smath.furniture_set != null)
					smath.furniture_set.haveNum_ ++;
			}
			else if (type_ == SubForm.TYPE_STORE_START)
			{
			}
			else if (type_ == SubForm.TYPE_AREA_START)
			{
			}
			else if (type_ == SubForm.TYPE_TVNEWS)
			{
			}
			else if (type_ == SubForm.TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M)
			{
				// Only the variant reached from TYPE_AREA_INFO_FROM_M fires the first-area event.
				if (type_ == SubForm.TYPE_AREA_INFO_FROM_M)
				{
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_AREA))
						apdat_.ExecEvent(AppData.EVENT_FIRST_AREA);
				}
				
				// The open store at the current index supplies its id_ both as the area position
				// and as the initial page_.
				Store ns = p_data.now_store[apdat_.GetNowStoreIndex()];
				
				//開店店舗の位置に座標をセット
				p_data.Area_setPos(ns.id_);
				
				page_ = ns.id_;
			}
			else if (type_ == SubForm.TYPE_PAYSALARY)
			{
			}
			else if (type_ == SubForm.TYPE_PAYSALARY_LIST)
			{
				ary1 = new java.util.Vector();
			}
			else if (type_ == SubForm.TYPE_FOODSEARCH_PLACE)
			{
				// A false result from Init_fs closes the form before any list is built.
				if (!p_data.Init_fs())
				{
					//候補地が無い時は抜ける
					formMan_.Pop();
					return true;
				}
				
				ary1 = new java.util.Vector();
				bool gota_new = false;
				// Entries with state_ 0 are skipped, and each remaining entry's town_ is matched
				// against the id_ of an open store.
				for (int i = 0; i < apdat_.fs_.Length; i++)
				{
					if (apdat_.fs_[i].state_ == 0)
						continue;
					
					//お客様が存在する店舗と一致か
					bool fs_opend = false;
					int now_idx = -1;
					for (int j = 0; j < p_data.now_store.Length; j++)
					{
						if (p_data.now_store[j] == null)
							continue;
						
						if (p_data.now_store[j].id_ == apdat_.fs_[i].town_)
						{
							fs_opend = true;
							now_idx = j;
							break;
						}
					}
					if (now_idx == -1)
						continue;
					
					//料理人か給仕が最低一人存在しているか
					bool ok = false;
					{
						// A slot value of -1 means empty; a single filled kitchen or hall slot is
						// enough to keep the entry.
						for(int j=0;j<p_data.now_store[now_idx].clerk_kitchen.Length;j++)
						{
							if (ok)
								break;
							if (p_data.now_store[now_idx].clerk_kitchen[j] != -1)
								ok = true;
						}
						for(int j=0;j<p_data.now_store[now_idx].clerk_hall.Length;j++)
						{
							if (ok)
								break;
							if (p_data.now_store[now_idx].clerk_hall[j] != -1)
								ok = true;
						}
					}
					if (!ok)
						continue;
					
					if (fs_opend)
						ary1.AddElement(apdat_.fs_[i]);
					
					//NEWフラグ
					if (apdat_.fs_[i].new_)
						gota_new = true;
				}
				
				if (gota_new && !apdat_.CheckAlreadyEvent(AppData.EVENT_NEW_FS))
					apdat_.ExecEvent(AppData.EVENT_NEW_FS);
				
				// EVENT_FS_START runs on every opening and receives save_.strs[0].
				apdat_.ExecEvent(AppData.EVENT_FS_START, apdat_.save_.strs[0]);

				p_data.Update_subWinTopClerkId();
			}
			else if (type_ == SubForm.TYPE_FOODSEARCH_MAIN)
			{
				p_data.SetGetItem_fs();
				
				apdat_.PlayBgm(4);
			}
			else if (type_ == SubForm.TYPE_FOODSEARCH_LIST)
			{
			}
			else if (type_ == SubForm.TYPE_MASKCLERK)
			{
			}
			else if (type_ == TYPE_STORE_INFO)
			{
				// Starts on the current store's page and passes that index to
				// SetPopularEvaFromSubForm.
				page_ = apdat_.GetNowStoreIndex();
				Store.SetPopularEvaFromSubForm(page_);
			}
			else if (type_ == SubForm.TYPE_GUEST_INFOALL)
			{
				if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_GUESTINFO))
					apdat_.ExecEvent(AppData.EVENT_FIRST_GUESTINFO);
				
				select_ = MENUSET_TOPINDEX;
			}
			else if (type_ == SubForm.TYPE_SETLAYOUT)
			{
				// Without a store in the current slot, the method returns the result of
				// formMan_.Pop().
				Store s = p_data.now_store[apdat_.GetNowStoreIndex()];
				if (s == null)
				{
					return formMan_.Pop();
				}
				
				ary1 = new java.util.Vector();
				// Builds three sub-lists for i = 0, 1, 2, filtered by bits 2, 4 and 8.
				// reform_index[i] receives the position within each sub-list of the layout
				// matching the store's root_floor_, root_wall_ or root_regi_ respectively; if
				// several match, the last one wins.
				for (int i = 0; i < 3; i++)
				{
					java.util.Vector v = new java.util.Vector();
					for (int j = 0; j < apdat_.layout_.Length; j++)
					{
						if (apdat_.layout_[j].state_ == 0)
							continue;
						
						if (BitUtil.Check(apdat_.layout_[j].flag_, 1 << (1 + i)))
						{
							v.AddElement(apdat_.layout_[j]);
							
							if (apdat_.layout_[j].root_index_ == (i == 0 ? s.root_floor_ : i == 1 ? s.root_wall_ : s.root_regi_))
								p_data.reform_index[i] = v.Size() - 1;
						}
					}
					ary1.AddElement(v);
				}
			}
			else if (type_ == SubForm.TYPE_GET_TABLE)
			{
			}
			else if (type_ == SubForm.TYPE_GET_GUEST)
			{
				p_data.Init_miniChara();
			}
			else if (type_ == SubForm.TYPE_GET_NEWMENU)
			{
				p_data.Init_miniChara();
			}
			else if (type_ == SubForm.TYPE_JOB_CHANGE)
			{
			}
			else if (type_ == SubForm.TYPE_JOB_CHANGE_SETSKILL)
			{
			}
			else if (type_ == SubForm.TYPE_JOB_MASTER)
			{
				ClerkData cd = apdat_.clerkData_[clerkData_index];
				// Name and job name are passed as one tab-separated string filling placeholders
				// <0> and <1>.
				string msg = MyFormBase.LT("<po=cm><0>が…<br><1>をついに極めました", cd.name_ + "\t" + cd.job_.name_);
				
				textLay_ = new TextLayout();
				textLay_.SetSize(192f, 106f);
				textLay_.SetSpeed(3000);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(6);
				textLay_.SetText(msg);
			}
			else if (type_ == SubForm.TYPE_NEW_DISH)
			{
				//開発が終わると食材の選択は消えるので、できた料理を覚えておく
				menu_index = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]).new_menu_;
				string msg = "<po=cm>新しい料理を作ってましたが…";
				textLay_ = new TextLayout();
				textLay_.SetSize(192f, 106f);
				textLay_.SetSpeed(2000);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(6);
				textLay_.SetText(msg);
			}
			else if (type_ == SubForm.TYPE_NEW_DISH_INFO)
			{
				// The result is recomputed from the same development selection used by
				// TYPE_NEW_DISH.
				menu_index = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]).new_menu_;
				p_data.Update_subWinTopClerkId();
			}
			else if (type_ == SubForm.TYPE_CLERK_LIST)
			{
			}
			else if (type_ == SubForm.TYPE_REFORM)
			{
			}
			else if (type_ == SubForm.TYPE_STORE_NEWOPEN)
			{
			}
			else if (type_ == SubForm.TYPE_STORE_MOVE)
			{
			}
			else if (type_ == SubForm.TYPE_STORE_EXTEND)
			{
			}
			else if (type_ == SubForm.TYPE_MEDAL_INFO)
			{
			}
			else if (type_ == SubForm.TYPE_MEDAL_GET)
			{
			}
			else if (type_ == SubForm.TYPE_CLERK_JOBOFFER)
			{
			}
			else if (type_ == SubForm.TYPE_PUMPKIN)
			{
				//p_data.pumpkin_sellItem内の同じ料理idは、同じ料理idへまとめる
				for (int i = p_data.pumpkin_sellItem.Size() - 1; i >= 0; i--)
				{
					// Walks backwards and folds each entry into the nearest earlier entry with the
					// same food id. For example, (5,1),(7,2),(5,3) becomes (5,4),(7,2), with each
					// id kept at its first position and its counts summed.
					int[] tem = (int[])p_data.pumpkin_sellItem.ElementAt(i);
					bool del = false;
					for (int j = i - 1; j >= 0; j--)
					{
						int[] tem2 = (int[])p_data.pumpkin_sellItem.ElementAt(j);
						if (tem[0] == tem2[0])
						{
							del = true;
							
							tem2[1] += tem[1];
							break;
						}
					}
					if (del)
					{
						p_data.pumpkin_sellItem.RemoveElementAt(i);
					}
				}
				
				//個数
				bool finish = false;
				// The window stays open only if at least one merged count is positive; otherwise
				// it pops and fires EVENT_PUMPKIN_ITEM0_2.
				for (int i = 0; i < p_data.pumpkin_sellItem.Size(); i++)
				{
					int[] tem2 = (int[])p_data.pumpkin_sellItem.ElementAt(i);
					if (tem2[1] > 0)
					{
						finish = true;
						break;
					}
				}
				
				if (!finish)
				{
					formMan_.Pop();
					apdat_.ExecEvent(AppData.EVENT_PUMPKIN_ITEM0_2);
				}
				else
				{
					apdat_.ExecEvent(AppData.EVENT_PUMPKIN_WELCOME);
				}
			}
			else if (type_ == SubForm.TYPE_RECIPE_GET)
			{
			}
			else if (type_ == SubForm.TYPE_RECIPE_DICTIONARY)
			{
				ary1 = new java.util.Vector();
				for (int i = 0; i < apdat_.recipe_.Length; i++)
				{
					if (apdat_.recipe_[i].state_ != 0)
						ary1.AddElement(apdat_.recipe_[i]);
				}
				
				if (ary1.Size() == 0)
				{
					formMan_.Pop();
					apdat_.ExecEvent(AppData.EVENT_RECIPEDICTIONARY0);
					return true;
				}
				
				// Keeps the remembered recipe selection inside the rebuilt list; ary1 is non-empty
				// here, so the upper bound is at least 0.
				p_data.subWindow_recipeSelect_ = main.AppData.Clamp(p_data.subWindow_recipeSelect_, 0, ary1.Size() - 1);
				
				if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_RECIPE))
					apdat_.ExecEvent(AppData.EVENT_FIRST_RECIPE);
			}
			else if (type_ == SubForm.TYPE_STORE_REPORT)
			{
			}
			else if (type_ == SubForm.TYPE_STORE_INFO_TOP)
			{
				if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_STOREINFO))
					apdat_.ExecEvent(AppData.EVENT_FIRST_STOREINFO);
				
				p_data.Update_subWinTopClerkId();
				
				//1~6の件数をセット
				for (int i = 0; i < p_data.storeInfoTop_param.Length; i++)
				{
					// The six counters are reset and then recounted from food_, mplan_ (state_ 2
					// only), furnitureSet_, recipe_, guest_ and clerkData_, in that index order.
					p_data.storeInfoTop_param[i] = 0;
				}
				for (int i = 0; i < apdat_.food_.Length; i++)
				{
					if (apdat_.food_[i].state_ != 0)
						p_data.storeInfoTop_param[0] ++;
				}
				for (int i = 0; i < apdat_.mplan_.Length; i++)
				{
					if (apdat_.mplan_[i].state_ == 2)
						p_data.storeInfoTop_param[1] ++;
				}
				for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
				{
					if (apdat_.furnitureSet_[i].state_ != 0)
						p_data.storeInfoTop_param[2] ++;
				}
				for (int i = 0; i < apdat_.recipe_.Length; i++)
				{
					if (apdat_.recipe_[i].state_ != 0)
						p_data.storeInfoTop_param[3] ++;
				}
				for (int i = 0; i < apdat_.guest_.Length; i++)
				{
					if (apdat_.guest_[i].state_ != 0)
						p_data.storeInfoTop_param[4] ++;
				}
				for (int i = 0; i < apdat_.clerkData_.Length; i++)
				{
					if (apdat_.clerkData_[i].state_ != 0)
						p_data.storeInfoTop_param[5] ++;
				}
			}
			else if (type_ == SubForm.TYPE_GUEST_STOREEVA)
			{
			}
			else if (type_ == TYPE_CLERK_ALL)
			{
				if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_CLERKALL))
					apdat_.ExecEvent(AppData.EVENT_FIRST_CLERKALL);
			}
			else if (type_ == SubForm.TYPE_STORE_POPULAR)
			{
			}
			else if (type_ == SubForm.TYPE_NEWGAME)
			{
			}
			else if (type_ == TYPE_MENUPROVIDE)
			{
				if (!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_MENUPROVIDE))
					apdat_.ExecEvent(AppData.EVENT_INIT_MENUPROVIDE);
			}
			else if (type_ == TYPE_MENUPROVIDE_MAIN)
			{
				//スキル継承
				//menu_index: メニュー
				//clerkData_index: 店員
				
				data.Menu.SetMenuProvideData(apdat_.menu_[menu_index]);
				
				//今のスキル反映値。
				int[] tempBefore = new int[4];
				
				ClerkData make_clerk = apdat_.clerkData_[clerkData_index];
				// A snapshot of the first four disp_v values is taken before the change so the
				// gain can be measured after SetDispValue.
				for (int i = 0; i < tempBefore.Length; i++)
				{
					tempBefore[i] = make_clerk.disp_v[i];
				}
				
				if (data.Menu.MENUPROVIDE_UPPARAM[0] == 0)
				{
					// Kind 0 adds straight to exp_storage_, so the reported gain equals the raw
					// amount.
					make_clerk.exp_storage_ += data.Menu.MENUPROVIDE_UPPARAM[1];
					data.Menu.MENUPROVIDE_UPPARAM[2] = data.Menu.MENUPROVIDE_UPPARAM[1];
				}
				else
				{
					if (data.Menu.MENUPROVIDE_UPPARAM[0] == 1)
						make_clerk.bonus_up[1] += data.Menu.MENUPROVIDE_UPPARAM[1]; //補正値へ加算
					if (data.Menu.MENUPROVIDE_UPPARAM[0] == 2)
						make_clerk.bonus_up[0] += data.Menu.MENUPROVIDE_UPPARAM[1]; //補正値へ加算
					if (data.Menu.MENUPROVIDE_UPPARAM[0] == 3)
						make_clerk.bonus_up[2] += data.Menu.MENUPROVIDE_UPPARAM[1]; //補正値へ加算
					
					// Kinds 1, 2 and 3 raise bonus_up[1], [0] and [2]. The displayed value is
					// recomputed, and the gain is the difference in disp_v; for example, disp_v[1]
					// going from 10 to 13 reports 3.
					make_clerk.SetDispValue();
					
					if (data.Menu.MENUPROVIDE_UPPARAM[0] == 1)
						data.Menu.MENUPROVIDE_UPPARAM[2] = make_clerk.disp_v[1] - tempBefore[1];
					if (data.Menu.MENUPROVIDE_UPPARAM[0] == 2)
						data.Menu.MENUPROVIDE_UPPARAM[2] = make_clerk.disp_v[0] - tempBefore[0];
					if (data.Menu.MENUPROVIDE_UPPARAM[0] == 3)
						data.Menu.MENUPROVIDE_UPPARAM[2] = make_clerk.disp_v[2] - tempBefore[2];
				}
			}
			else if (type_ == SubForm.TYPE_MENU_EXPLAIN || type_ == SubForm.TYPE_FOOD_EXPLAIN)
			{
				p_data.Update_subWinTopClerkId();

				if (type_ == SubForm.TYPE_MENU_EXPLAIN)
				{
					data.Menu m = apdat_.menu_[value1_];
					// Entries with an empty en_explain_ close the window instead of showing a
					// blank box.
					if (StringEx.Length(m.en_explain_) == 0)
						return Pop();
					
					textLay_ = new TextLayout();
					// The text box is sized from elements 2 and 3 of ENEXPLAIN_POS.
					textLay_.SetSize(ENEXPLAIN_POS[2], ENEXPLAIN_POS[3]);
					textLay_.SetSpeed(2000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					textLay_.SetText(m.en_explain_);
					textLay_.Flush();
				}
				else if (type_ == SubForm.TYPE_FOOD_EXPLAIN)
				{
					Food m = apdat_.food_[value1_];
					if (StringEx.Length(m.en_explain_) == 0)
						return Pop();

					textLay_ = new TextLayout();
					textLay_.SetSize(ENEXPLAIN_POS[2], ENEXPLAIN_POS[3]);
					textLay_.SetSpeed(2000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					textLay_.SetText(m.en_explain_);
					textLay_.Flush();
				}
			}
			
			return true;
		}
		
		public override void Draw(Graphics g)
		{
			int x = x_, y = y_;

			// When the game area is wider or taller than 240, the 240-sized layout is centred. A
			// width of 320, for example, shifts x by 40.
			if (view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240)
			{
				bririlin.unity.form.FormBase f = formMan_.GetForm(0);
				int id = f.GetId();
				// No shift is applied while the form at index 0 has id 2 and this form is a menu.
				if (id == 2 && IsMenu())
				{
					//メニュー表示中は、座標のズレを直さない
				}
				else
				{
					x += (view_.GetGameWidth() - 240) / 2;
					y += (view_.GetGameHeight() - 240) / 2;
				}
			}
			
			// All drawing in _draw uses coordinates relative to this origin.
			g.SetOrigin(x, y);
			
			try
			{
				_draw(g);
				
				DrawEnExplainEf(g);
			}
			catch (System.Exception e)
			{
				// Logs the type and state only when DEBUG_CMD is set, then rethrows so the failure
				// still propagates.
				if (Config.DEBUG_CMD)
					Log.Info("■SubForm.java draw()でエラー発生 type_ = " + type_ + ", toString() = " + ToString());

				throw e;
			}
			finally
			{
				// The origin is reset even after an exception so that later forms draw from (0,
				// 0).
				g.SetOrigin(0, 0);
				
				// While touchInvalidTime_ is non-zero and less than 500 ms old, each frame clears
				// the touch component.
				if (touchInvalidTime_ != 0 && JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500L)
				{
					GameView.GetInstance().ClearTouchComponent();
				}
			}
		}
	}
}
