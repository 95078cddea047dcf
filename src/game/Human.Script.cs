/*
 * Runs a per-character command queue. Each AddCommand method builds an int array whose first
 * element is an opcode and passes it to AddCommand. AddCommand appends it to script_, or, while
 * Script is running a command, inserts it right after that command. Script works from the head of
 * the queue on each call. Instant commands are removed and the next one runs in the same call.
 * Commands that take several frames stay at the head until their Proc_ method reports completion.
 * Movement goes through Proc_move, GetSpeed, Move_main and Move_updateMovePoint, which share pos,
 * old_pos, goal_pos and the passed and passing move nodes.
 */
namespace game
{
	using System;
	using java.lang;
	using java.util;
	using bririlin.unity.m3d4.util3d;
	using bririlin.unity.util;
	using main;
	using data;

	/// <summary>
	/// キャラクター
	/// </summary>
	public partial class Human
	{
		/// <summary>
		/// スクリプトを実行する
		/// </summary>
		/// <returns> trueの場合キャラクターが消える </returns>
		public bool Script()
		{
			// The map is looked up once per call and shared by every command handled in this call.
			Map map = apdat_.GetMaps()[map_id];

			while (script_.Size() > 0)
			{
				// Index 1 is the slot right after the running head. Any AddCommand made while this
				// command runs lands there, and later additions follow in order. The finally block
				// sets it back to -1, so commands added outside Script are appended at the end.
				insertScriptIndex_ = 1;

				try
				{
					// This is the array stored in the queue itself, so in-place edits such as the
					// wait countdown or the jump velocity carry over to the next call.
					int[] script = GetFirstScript();

					int type = script[0];

					if (type == 0)
					{
						// Proc_move returns true on arrival. The command is then dropped and the
						// next one runs in the same call; otherwise control reaches the break and
						// movement resumes on the next call.
						if (Proc_move(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 1)
					{
						if (Proc_move(script[1], script[2]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 2)
					{
						// The route is set up and the command removed at once. Any commands these
						// calls add go right after the head and run next.
						apdat_.hm.SetRouteStart(map, this, map.move_node[script[1]], script[2]);
						apdat_.hm.SetRouteEnd(map, this);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 3)
					{
						if (Proc_moveSubSit(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 4)
					{
						if (Proc_moveSubPart())
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 5)
					{
						// Types 5 and 6 are not removed here. The command stays at the head and
						// the loop stops after the call.
						MoveSub_storeOut();
					}
					else if (type == 6)
					{
						// Bit 2 is the moving flag, as Proc_move's own comments name it.
						flag_ = BitUtil.On(flag_, 2);

						MoveSub_storeIn();
					}
					else if (type == 7)
					{
						if (Proc_moveKitAnimePos(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 8)
					{
						MoveNode toMoveNode = map.move_node[script[1]];

						//ワープする
						pos.x_ = toMoveNode.global_pos.x_;
						pos.z_ = toMoveNode.global_pos.z_;

						// Passing true records the node as both passed and passing, as if the
						// character had walked there.
						Move_updateMovePoint(toMoveNode, true);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 9)
					{
						// A third element of 1 comes from AddCommandWait with flg_disp false and
						// hides the character. Nothing in this branch shows it again.
						if (script[2] == 1) flg_disp = false;

						// The counter in the stored array counts down once per call. With a wait
						// of 3 it reads 2, then 1, then 0, and the command is removed on the third
						// call.
						script[1]--;
						if (script[1] <= 0)
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 10)
					{
						// This waits until the game clock reaches an absolute second; it is not a
						// relative delay.
						if (apdat_.frmGame_.GetGameSec() >= script[1])
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 11)
					{
						ChangeState(script[1]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 12)
					{
						PlayerData.ChangeStudyState(script[1]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 13)
					{
						ChangeNextState();

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 14)
					{
						// Another character on the same map, looked up by id, has its queue
						// emptied and its state advanced.
						Human human = apdat_.hm.GetHumanFromId(map_id, script[1]);
						human.ClearScript();
						human.ChangeNextState();

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 15)
					{
						if (ProcNextStateInit())
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 16)
					{
						// The command removes itself first. Then the group's sub members and the
						// group are taken off the map's lists. The leader is not removed here; the
						// true return tells the caller this character disappears.
						script_.RemoveElementAt(0);

						Vector humans_s = apdat_.hm.GetHumans_s(map_id);
						if (group != null)
						{
							for (int i = 0; i < group.sub.Length; i++)
							{
								humans_s.RemoveElement(group.sub[i]);
							}
							Vector groups_s = apdat_.hm.GetGrooup_s(map_id);
							groups_s.RemoveElement(group);
						}

						// This is the only path on which Script returns true.
						return true;
					}
					else if (type == 17)
					{
						// Type 17 removes itself but does not continue, so later commands wait for
						// the next call. Types 18, 19 and 21 also stop the loop this way.
						script_.RemoveElementAt(0);

						flag_ = BitUtil.On(flag_, 1);
					}
					else if (type == 18)
					{
						if (Proc_sitChair())
						{
							script_.RemoveElementAt(0);
						}
					}
					else if (type == 19)
					{
						if (group != null)
						{
							for (int i = 0; i < group.sub.Length; i++)
							{
								// Each sub member of the group is registered to sit using the same
								// move node.
								Proc_registSitChair(group.sub[i], map.move_node[script[1]]);
							}
						}

						script_.RemoveElementAt(0);
					}
					else if (type == 20)
					{
						if (Proc_partChair())
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 21)
					{
						if (group != null)
						{
							for (int i = 0; i < group.sub.Length; i++)
							{
								Proc_registPartChair(group.sub[i]);
							}
						}

						script_.RemoveElementAt(0);
					}
					else if (type == 22)
					{
						if (Proc_regi(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 25)
					{
						if (Proc_idle(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 26)
					{
						if (Proc_idleClerk(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 27)
					{
						if (Proc_idleKitchen(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 28)
					{
						if (Proc_idleKitStudy(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 23)
					{
						if (Proc_bow())
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 24)
					{
						if (Proc_eat(script[1]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == 29)
					{
						// The sprite set, its option, the frame and the head option are reset
						// together, and bit 2 is set.
						seb = script[1];
						seb_opt = script[2];
						frame = 0;
						head_opt = 0;

						//座標が変わるスクリプトで歩行画像に戻す（椅子を引かせる処理の内部で設定）を必ず入れてください

						flag_ = BitUtil.On(flag_, 2);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 30)
					{
						direct = script[1];

						// Syncing screen_oldPos with the current screen position means the turn
						// does not register as screen movement.
						Camera.ConvertGlobalToScreen(pos, screen_pos);
						screen_oldPos[0] = screen_pos[0];
						screen_oldPos[1] = screen_pos[1];

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 31)
					{
						Vector dishs = apdat_.hm.GetDishs(map_id);
						for (int i = 0; i < dishs.Size(); i++)
						{
							// Each dish entry is an int array: [0] is the table id, [1] is the
							// state and [2] is reset to 0 on change. Only the first match is
							// changed; with no match, nothing changes.
							int[] info = (int[])dishs.ElementAt(i);

							if (info[0] == script[1])
							{
								info[1] = script[2];
								info[2] = 0;
								break;
							}
						}

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 32)
					{
						// Type 32 replaces the whole flag word. Types 33 and 34 only set or clear
						// the given bits.
						flag_ = script[1];

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 33)
					{
						flag_ = BitUtil.On(flag_, script[1]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 34)
					{
						flag_ = BitUtil.Off(flag_, script[1]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_MAPFLAG_ON)
					{
						map.flag_ = BitUtil.On(map.flag_, script[1]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_MAPFLAG_OFF)
					{
						map.flag_ = BitUtil.Off(map.flag_, script[1]);

						// Clearing map flag bit 4 plays sound 5 and restarts the player's BGM, but
						// only if this map is the current store. A full redraw is requested either
						// way.
						if (script[1] == 4)
						{
							if (map_id == apdat_.GetNowStoreIndex())
							{
								apdat_.PlaySe(5);
								apdat_.PlayBgm(PlayerData.GetInstance().bgmId_);
							}
							apdat_.frmGame_.SetAllDraw();
						}

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_SETFRAME)
					{
						frame = script[1];

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_EFFECT)
					{
						// Ids 15 to 17 read script[5] and script[6], so they need the six-argument
						// AddCommandEffect overload. Other ids do nothing, but the command is
						// still removed.
						if (script[1] == 14)
						{
							apdat_.AddEffectKiraKira(script[2], script[3], script[4]);
						}
						else if (script[1] == 15)
						{
							apdat_.AddEffectMoney(script[2], script[3], script[4], script[5], script[6]);
						}
						else if (script[1] == 16)
						{
							apdat_.AddEffectDoron1(script[2], script[3], script[4], script[5], script[6]);
						}
						else if (script[1] == 17)
						{
							apdat_.AddEffectDoron2(script[2], script[3], script[4], script[5], script[6]);
						}

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_MONEY)
					{
						// The fifth element, the index argument of AddCommandMoney, picks the
						// operation: 0 adds money and any other value subtracts it.
						if (script[4] == 0)
						{
							apdat_.AddMoney(script[1], script[2], script[3]);
						}
						else
						{
							apdat_.SubMoney(script[1], script[2], script[3]);
						}
						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == 40)
					{
						if (Proc_decideClerkAct())
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == Human.SCR_SETMATH_CHANGESTATE)
					{
						SetMath sm = map.setmath_node[script[1]];
						sm.ChangeState(script[2]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_SETMATH_REGIST_TABLEOPT)
					{
						// The set-math id is stored last, at index 8. If that slot is null the
						// registration is skipped.
						SetMath sm = map.setmath_node[script[8]];
						if (sm != null)
						{
							sm.Proc_registDishParam(script[1], script[2], script[3], script[4], script[5], script[6], script[7]);
						}

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_FUKIDASHI)
					{
						Proc_registFukidashi(script[1], script[2], script[3]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_KITALL_FUKIDASHI)
					{
						// Only clerks of the store given in script[4] with job_info 2 are picked.
						// Each one gets the speech bubble with a chance of script[5] out of
						// Human.KITSTUDY_VX.
						Vector clrks = apdat_.hm.GetClerks_s(script[4]);
						for (int i = 0; i < clrks.Size(); i++)
						{
							Human human = (Human)clrks.ElementAt(i);

							if (human.job_info != 2) continue;

							if (GameUtil.Random(Human.KITSTUDY_VX) < script[5])
							{
								human.Proc_registFukidashi(script[1], script[2], script[3]);
							}
						}

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_KITACT_SETPARAM)
					{
						Proc_KitAnimeSetParam(script[1], script[2]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_CLERKALL_FUKIDASHI)
					{
						// This is the same roll as the branch above, but applied to every clerk of
						// that store, whatever its job_info.
						Vector clrks = apdat_.hm.GetClerks_s(script[4]);
						for (int i = 0; i < clrks.Size(); i++)
						{
							Human human = (Human)clrks.ElementAt(i);

							if (GameUtil.Random(Human.KITSTUDY_VX) < script[5])
							{
								human.Proc_registFukidashi(script[1], script[2], script[3]);
							}
						}

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_MINIGAME_WAIT)
					{
						Proc_setMGWait(script[1], script[2]);

						script_.RemoveElementAt(0);

						continue;
					}
					else if (type == Human.SCR_MINIGAME_MOVEPOS)
					{
						if (Proc_mgMoveX(script[1], script[2]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == Human.SCR_MINIGAME_MOVEPOS_XY)
					{
						if (Proc_mgMoveXY(script[1], script[2], script[3], script[4]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == Human.SCR_MANUAL_RESET)
					{
						// The command is removed before the reset call, so anything that call
						// queues is not removed along with it.
						script_.RemoveElementAt(0);
						PlayerData.GetInstance().SetManualScriptReset(this);
						continue;
					}
					else if (type == Human.SCR_MANUAL_DISH)
					{
						script_.RemoveElementAt(0);
						PlayerData.GetInstance().SetDishScript(script[1]);
						continue;
					}
					else if (type == Human.SCR_MINIGAME_MOVEPOS_JAMP)
					{
						// script[4] is added to the stored vertical speed before each step, so the
						// speed builds up over calls. For example, with vy -10 and ay 2, the first
						// call uses -8 and the next uses -6.
						script[3] += script[4];
						if (Proc_mgMoveXJamp(script[1], script[2], script[3]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == Human.SCR_FS_SCRIPT)
					{
						// script[2] holds the negated wait that AddCommandFSScript stored.
						if (Proc_fsScript(script[1], script[2], script[3]))
						{
							script_.RemoveElementAt(0);
							continue;
						}
					}
					else if (type == Human.SCR_CLERKADDEXP)
					{
						PlayerData.GetInstance().ClerkAddExp(script[1], this);
						script_.RemoveElementAt(0);
						continue;
					}
					else if (type == Human.SCR_TITLEANIMEHOBJ_RESET)
					{
						script_.RemoveElementAt(0);
						AppData.GetInstance().frmTitle_.ResetHobjExist(script[1]);
						continue;
					}

					// Reached when a multi-frame command is unfinished, for the types that do not
					// continue, and for unknown types. The command stays queued and the loop ends
					// until the next call.
					break;
				}
				finally
				{
					// The finally block runs even on the true return or on an exception, so later
					// AddCommand calls append again.
					insertScriptIndex_ = -1;
				}
			}

			// False means the character stays: the queue was emptied or is waiting on its head
			// command.
			return false;
		}

		/// <summary>
		/// スクリプトキューの先頭要素を返す
		/// </summary>
		/// <returns> スクリプトキューの先頭要素 </returns>
		public int[] GetFirstScript()
		{
			// Script only calls this while the queue is non-empty, so null is seen only by other
			// callers.
			if (script_.Size() == 0) return null;

			//先頭要素を返す
			return (int[])script_.FirstElement();
		}

		/// <summary>
		/// スクリプトを全て破棄する
		/// </summary>
		public void ClearScript()
		{
			script_.RemoveAllElements();

			// If the queue is cleared while Script is running a command, commands added after that
			// start at the front. Outside Script the index stays -1 and additions append.
			if (insertScriptIndex_ != -1) insertScriptIndex_ = 0;
		}

		/// <summary>
		/// ※//できた直後だとMoveNodeが空で１ループ後に移動点ノードの
		/// 移動設定をしているので注意！！
		/// </summary>
		/// <param name="moveNode_id"> </param>
		public void AddCommandMove(int moveNode_id)
		{
			// Opcode 0 moves at speed id 0, the normal speed.
			AddCommand(new int[]{0, moveNode_id});
		}
		public void AddCommandMoveOnSpeed(int moveNode_id, int speed_id)
		{
			AddCommand(new int[]{1, moveNode_id, speed_id});
		}
		public void AddCommandMoveSearch(int moveNode_id, int line_mode)
		{
			AddCommand(new int[]{2, moveNode_id, line_mode});
		}
		public void AddCommandMoveSubStoreOut()
		{
			AddCommand(new int[]{5});
		}
		public void AddCommandMoveSubStoreIn()
		{
			AddCommand(new int[]{6});
		}

		public void AddCommandMoveSubSit(int moveNode_id)
		{
			AddCommand(new int[]{3, moveNode_id});
		}

		public void AddCommandMoveSubPart()
		{
			AddCommand(new int[]{4});
		}

		public void AddCommandMoveKitAnimePos(int kitAnime_id)
		{
			AddCommand(new int[]{7, kitAnime_id});
		}

		public void AddCommandMoveNinja(int moveNode_id)
		{
			AddCommand(new int[]{8, moveNode_id});
		}

		public void AddCommandWait(int wait, bool flg_disp)
		{
			// The flag is stored inverted: visible becomes 0 and hidden becomes 1, matching the
			// check in Script.
			AddCommand(new int[]{9, wait, flg_disp ? 0 : 1});
		}

		public void AddCommandWait(int wait)
		{
			AddCommandWait(wait,true);
		}

		/// <summary>
		/// 元の状態を取り出す
		/// </summary>
		/// <param name="wait"> </param>
		public void AddCommandWaitStop(int wait)
		{
			// A clerk with job_info 1 waits showing sprite set 13, then returns to set 0. Any
			// other character drops moving bit 2 for the wait and sets it again afterwards; other
			// clerks also switch to set 0 first.
			if (job == 1)
			{
				if (job_info == 1)
				{
					AddCommandChangeSeb(13);
					AddCommandWait(wait, true);
					AddCommandChangeSeb(0);
				}
				else
				{
					AddCommandChangeSeb(0);
					AddCommandFlagOff(2);
					AddCommandWait(wait, true);
					AddCommandFlagOn(2);
				}
			}
			else
			{
				AddCommandFlagOff(2);
				AddCommandWait(wait, true);
				AddCommandFlagOn(2);
			}
		}
		public void AddCommandWaitUntilSec(int sec)
		{
			AddCommand(new int[]{10, sec});
		}

		public void AddCommandChangeNextState()
		{
			AddCommand(new int[]{13});
		}

		public void AddCommandChangeNextState(int human_id)
		{
			AddCommand(new int[]{14, human_id});
		}

		public void AddCommandChangeState(int state)
		{
			AddCommand(new int[]{11, state});
		}

		public void AddCommandChangeStudyState(int state)
		{
			AddCommand(new int[]{12, state});
		}

		public void AddCommandProcNextStateInit()
		{
			AddCommand(new int[]{15});
		}

		public void AddCommandStoreOut()
		{
			AddCommand(new int[]{16});
		}

		public void AddCommandStoreOutClerk()
		{
			AddCommand(new int[]{17});
		}

		public void AddCommandSitChair()
		{
			AddCommand(new int[]{18});
		}

		public void AddCommandSitChairGroup(int node_id)
		{
			AddCommand(new int[]{19, node_id});
		}

		public void AddCommandPartChair()
		{
			AddCommand(new int[]{20});
		}

		public void AddCommandPartChairGroup()
		{
			AddCommand(new int[]{21});
		}

		public void AddCommandRegi(bool flg_income)
		{
			AddCommand(new int[]{22, (flg_income ? 1 : 0)});
		}

		public void AddCommandBow()
		{
			AddCommand(new int[]{23});
		}

		public void AddCommandEat(int eat_mode)
		{
			AddCommand(new int[]{24, eat_mode});
		}

		public void AddCommandIdle(int idle_mode)
		{
			AddCommand(new int[]{25, idle_mode});
		}

		public void AddCommandIdleClerk(int idle_mode)
		{
			AddCommand(new int[]{26, idle_mode});
		}

		public void AddCommandIdleKitchen(int idle_mode)
		{
			AddCommand(new int[]{27, idle_mode});
		}

		public void AddCommandIdleKitStudy(int idle_mode)
		{
			AddCommand(new int[]{28, idle_mode});
		}

		public void AddCommandChangeSeb(int seb)
		{
			AddCommandChangeSeb(seb, 0);
		}

		public void AddCommandChangeSeb(int seb, int seb_opt)
		{
			AddCommand(new int[]{29, seb, seb_opt});
		}
		public void AddCommandChangeDirect(int direct)
		{
			AddCommand(new int[]{30, direct});
		}

		public void AddCommandChangeDishState(int dish_tableId, int next_state)
		{
			AddCommand(new int[]{31, dish_tableId, next_state});
		}

		public void AddCommandFlag(int flag)
		{
			AddCommand(new int[]{32, flag});
		}

		public void AddCommandFlagOn(int bits)
		{
			AddCommand(new int[]{33, bits});
		}

		public void AddCommandMapFlagOff(int bits)
		{
			AddCommand(new int[]{Human.SCR_MAPFLAG_OFF,bits});
		}

		public void AddCommandMapFlagOn(int bits)
		{
			AddCommand(new int[]{Human.SCR_MAPFLAG_ON, bits});
		}

		public void AddCommandFlagOff(int bits)
		{
			AddCommand(new int[]{34, bits});
		}

		public void AddCommandSetFrame(int frame)
		{
			AddCommand(new int[]{Human.SCR_SETFRAME, frame});
		}

		public void AddCommandEffect(int ef_id, int nowStore_index, int wait, int time)
		{
			AddCommand(new int[]{Human.SCR_EFFECT, ef_id, nowStore_index, wait, time});
		}
		public void AddCommandEffect(int ef_id, int nowStore_index, int wait, int time, int sx, int sy)
		{
			AddCommand(new int[]{Human.SCR_EFFECT, ef_id, nowStore_index, wait, time, sx, sy});
		}
		public void AddCommandMoney(int money, int nowStore_index, int report_id, int index)
		{
			AddCommand(new int[]{Human.SCR_MONEY, money, nowStore_index, report_id, index});
		}

		public void AddCommandDecideClerkAct()
		{
			AddCommand(new int[]{40});
		}

		public void AddCommandSetMathChageState(int setMathId, int scr_id)
		{
			AddCommand(new int[]{Human.SCR_SETMATH_CHANGESTATE, setMathId, scr_id});
		}

		/// <summary>
		/// お客側で使用するテーブル操作関数郡
		/// 基本椅子に座らせる
		/// 
		/// </summary>
		/// <param name="chair_id"> いす番号0,1 </param>
		public void AddCommandBaseSit(int chair_id)
		{
			//色々初期化する
			AddCommandFlagOff(8);
			// Chair 0 faces direction 2 with sprite set 3, and chair 1 faces direction 0 with set
			// 6. Any other id only clears flag 8.
			if (chair_id == 0)
			{
				AddCommandChangeDirect(2);
				//いす引かせ
				AddCommandChangeSeb(3);
			}
			else if (chair_id == 1)
			{
				AddCommandChangeDirect(0);
				//いす引かせ
				AddCommandChangeSeb(6);
			}
		}

		public void AddCommandRegistTableOpt(int talbe_opt, int menu_id, int older, int chair_id, int seat_max, int seat_index, int wait, int sm_id)
		{
			AddCommand(new int[]{Human.SCR_SETMATH_REGIST_TABLEOPT, talbe_opt, menu_id, older, chair_id, seat_max, seat_index, wait, sm_id});
		}

		public void AddCommandFukidashi(int wait, int fukidashi_category, int fuki_index)
		{
			AddCommand(new int[]{Human.SCR_FUKIDASHI, wait, fukidashi_category, fuki_index});
		}

		/// <param name="rate"> 分母1000 </param>
		public void AddCommandKitAllFukidashi(int wait, int fukidashi_category, int fuki_index, int nowStoreIndex, int rate)
		{
			AddCommand(new int[]{Human.SCR_KITALL_FUKIDASHI, wait, fukidashi_category, fuki_index, nowStoreIndex, rate});
		}

		public void AddCommandKitAnimeSetParam(int kitanime_id, int mode)
		{
			AddCommand(new int[]{Human.SCR_KITACT_SETPARAM, kitanime_id, mode});
		}

		public void AddCommandClerkAllFukidashi(int wait, int fukidashi_category, int fuki_index, int nowStoreIndex, int rate)
		{
			AddCommand(new int[]{Human.SCR_CLERKALL_FUKIDASHI, wait, fukidashi_category, fuki_index, nowStoreIndex, rate});
		}

		public void AddCommandMGWait(int direct, int time)
		{
			AddCommand(new int[]{SCR_MINIGAME_WAIT, direct, time});
		}

		public void AddCommandMGMoveX(int pos_x, int vx)
		{
			AddCommand(new int[]{Human.SCR_MINIGAME_MOVEPOS, pos_x, vx});
		}

		public void AddCommandMGMoveXY(int pos_x, int vx, int pos_y, int vy)
		{
			AddCommand(new int[]{Human.SCR_MINIGAME_MOVEPOS_XY, pos_x, vx, pos_y, vy});
		}

		public void AddCommandMGReset()
		{
			AddCommand(new int[]{Human.SCR_MANUAL_RESET});
		}

		public void AddCommandManualDish(int dish_icon)
		{
			AddCommand(new int[]{Human.SCR_MANUAL_DISH, dish_icon});
		}

		public void AddCommandMGMoveXJamp(int pos_x, int vx, int vy, int ay)
		{
			AddCommand(new int[]{Human.SCR_MINIGAME_MOVEPOS_JAMP, pos_x, vx, vy, ay});
		}

		public void AddCommandFSScript(int type, int wait, int data_index)
		{
			// The wait is stored negated.
			AddCommand(new int[]{Human.SCR_FS_SCRIPT, type, -wait, data_index});
		}

		public void AddCommandClerkAddExp(int type)
		{
			AddCommand(new int[]{Human.SCR_CLERKADDEXP, type});
		}

		public void AddCommandTitleHObjAnimeReset(int titleAnimeHobj_id)
		{
			AddCommand(new int[]{Human.SCR_TITLEANIMEHOBJ_RESET, titleAnimeHobj_id});
		}

		public void AddCommand(int[] script)
		{
			// While Script runs, each insert advances the index so several inserts keep their call
			// order. For example, adding A then B gives [head, A, B, rest].
			if (insertScriptIndex_ == -1)
			{
				script_.AddElement(script);
			}
			else
			{
				script_.InsertElementAt(script, insertScriptIndex_);
				insertScriptIndex_++;
			}
		}

		/// <summary>
		/// キャラクターを移動させる
		/// </summary>
		/// <param name="moveNode_id"> 移動点ID </param>
		public bool Proc_move(int moveNode_id)
		{
			return Proc_move(moveNode_id, 0);
		}
		public bool Proc_move(int moveNode_id, int speed_id)
		{
			//移動前処理

			Map map = apdat_.GetMaps()[map_id];

			// old_pos keeps the position from before this step. Move_main compares against it to
			// detect overshooting the goal.
			old_pos.Set(pos);

			MoveNode moveNode = map.move_node[moveNode_id];

			// Procession id 0 selects the entrance queue and 1 the register queue. A character in
			// state 10 skips queueing and walks normally.
			int procession_id = Move_getProcession(moveNode);
			if (procession_id != -1 && state != 10)
			{
				Vector data_1 = null;
				Vector data_2 = null;
				Vector data_3 = null;

				if (procession_id == 0)
				{
					data_1 = map.ps_entrance;
					data_2 = map.ps_ent_pos;
					data_3 = map.ps_ent_param;
				}
				else if (procession_id == 1)
				{
					data_1 = map.ps_regi;
					data_2 = map.ps_regi_pos;
					data_3 = map.ps_regi_param;
				}

				//行列にすでに登録されているか確認する
				int my_procession_index = -1;
				if (group == null)
				{
					my_procession_index = data_1.IndexOf(this);

					// If the character is not yet queued, there must be room for one more before
					// it is appended. When full, it is switched to state 9 and the command reports
					// done.
					if (my_procession_index == -1)
					{
						//列数オーバーチェック

						if (data_1.Size() + 1 >= Map.PROCESSION_MAX)
						{
							AddCommandChangeState(9);
							return true;
						}

						//登録する
						data_1.AddElement(this);
						my_procession_index = data_1.Size() - 1;
					}
				}
				else
				{
					my_procession_index = data_1.IndexOf(this);

					if (my_procession_index == -1)
					{
						// A group needs room for its leader and all sub members, appended together
						// right after the leader. For example, 3 already queued and a group of 3
						// needs 6 to be below PROCESSION_MAX.
						int member_length = 1 + group.sub.Length;

						//列数オーバーチェック
						if (data_1.Size() + member_length >= Map.PROCESSION_MAX)
						{
							AddCommandChangeState(9);
							return true;
						}

						//登録する
						data_1.AddElement(this);
						my_procession_index = data_1.Size() - 1;

						for (int i = 0; i < group.sub.Length; i++)
						{
							data_1.AddElement(group.sub[i]);
						}
					}
				}

				// At the sixth queue place or later in a queue other than the register, a one-time
				// event fires. It names the store's menu with the highest menu_charm_.
				if (my_procession_index >= 5 && procession_id != 1)
				{
					if (!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_PROCESSION))
					{
						Store ns = p_data.now_store[map_id];
						int value = 99;
						int rec = 0;
						for (int i = 0; i < ns.menu_set.Length; i++)
						{
							if (ns.menu_set[i] == 99) // 通常ではありえない
								continue;

							Menu m = apdat_.menu_[ns.menu_set[i]];
							// rec starts at 0, so only a charm above zero is picked, and ties keep
							// the earlier menu. If none qualifies, value stays 99 and no event
							// runs.
							if (rec < m.menu_charm_)
							{
								rec = m.menu_charm_;
								value = m.id_;
							}
						}
						if (value != 99)
						{
							apdat_.ExecEvent(AppData.EVENT_INIT_PROCESSION, apdat_.menu_[value].name_, null);
						}
					}
				}

				//座標を取得
				int route_base_index = 0;
				int route_index = my_procession_index;
				if(procession_id == 0)
				{
					// In the entrance queue, places are counted 4 further along the route than the
					// queue index.
					route_index += 4;
				}
				for (int i = 0; i < data_3.Size() - 1; i++)
				{
					int[] ch = (int[])data_3.ElementAt(i);
					//[0]:１セットに含まれる座標の数
					//[1]:中心地点となる移動点ノード
					//[2]:方向ベクトルとなる移動点ノード

					int ch_max = ch[0];

					// This walks the route segments, except the last. For example, with segment
					// sizes 5 and 8, index 7 exceeds 5 and becomes index 2 of segment 1. An index
					// equal to a segment's size stays in that segment.
					if (route_index > ch_max)
					{
						route_base_index++;
						route_index -= ch_max;
					}
					else
					{
						break;
					}
				}

				Vector3D[] route_d = (Vector3D[])data_2.ElementAt(route_base_index);

				// The goal is the segment's first point plus its step vector, route_d[2], times
				// the place index.
				goal_pos.x_ = route_d[0].x_ + route_d[2].x_ * route_index;
				goal_pos.z_ = route_d[0].z_ + route_d[2].z_ * route_index;


				int[] data_j = (int[])data_3.ElementAt(route_base_index);
				MoveNode center_mn = map.move_node[data_j[1]];

				// While queued, both the passed and passing nodes point at the segment's center
				// node.
				moveNode_p1 = center_mn;
				moveNode_p2 = center_mn;

				//通路側から入ってきた時の横断処理
				if (map.ChThroushEntrance(id) && my_procession_index == 0)
				{
					// The first in line who came in from the walkway side heads to the target node
					// itself, which is recorded as the passed node.
					goal_pos.x_ = moveNode.global_pos.x_;
					goal_pos.z_ = moveNode.global_pos.z_;

					//横断処理を行うMoveNodeに設定する
					moveNode_p1 = moveNode;
				}

				//移動中フラグをONにする
				flag_ = BitUtil.On(flag_, 2);

				//移動処理

				float v = GetSpeed(speed_id);

				bool ch_arrive = Move_main(v);

				int[] data_dire = (int[])data_3.ElementAt(route_base_index);

				if (ch_arrive)
				{
					// On arrival, the character faces from the segment's center node toward its
					// direction node, using their screen positions.
					SetDirect(this, map.move_node[data_dire[1]].screen_pos, map.move_node[data_dire[2]].screen_pos);
					//移動中フラグをOFFにする
					flag_ = BitUtil.Off(flag_, 2);
				}

				//移動点ノードに到着したか判定する
				if (ch_arrive)
				{
					if (procession_id == 0)
					{
						// At the entrance, only a character listed in one of the three chSeatHuman
						// slots can leave the queue, and only if Proc_decideSeat succeeds.
						if (id == map.chSeatHuman[0] || id == map.chSeatHuman[1] || id == map.chSeatHuman[2])
						{
							if (Proc_decideSeat())
							{
								return true;
							}
						}
					}
					else if (procession_id == 1 && my_procession_index == 0)
					{
						// At the head of the register queue, the first clerk in state 27 has its
						// queue cleared and is sent to state 28. The move completes only if such a
						// clerk exists.
						java.util.Vector v1 = apdat_.hm.GetClerks_s(map_id);
						for (int i = 0; i < v1.Size(); i++)
						{
							Human clk = (Human)v1.ElementAt(i);
							if (clk.state != 27) continue;
							clk.ClearScript();
							clk.AddCommandChangeState(28);
							return true;
						}
					}
				}

				//移動完了判定
				return false;
			}
			else
			{
				//通常の移動処理
				if (moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_MOVE)
				{
					// line_data is picked once while it is -1 and then reused. The character keeps
					// the same spot along the line between the node and its ln_pair.
					if (line_data == -1)
					{
						line_data = GameUtil.Random(101);
					}

					MoveNode mn2 = moveNode.ln_pair;

					// line_data, with its range of 0 to 100, and the coordinates of the two line
					// nodes are passed to GameUtil.RateConvert to place the goal on that line.
					goal_pos.x_ = GameUtil.RateConvert((float)line_data, 0f, 100f, moveNode.global_pos.x_, mn2.global_pos.x_, true);
					goal_pos.z_ = GameUtil.RateConvert((float)line_data, 0f, 100f, moveNode.global_pos.z_, mn2.global_pos.z_, true);
				}
				else
				{
					goal_pos.x_ = moveNode.global_pos.x_;
					goal_pos.z_ = moveNode.global_pos.z_;
				}

				float v = GetSpeed(speed_id);

				bool ch_arrive = Move_main(v);
				Move_updateMovePoint(moveNode, ch_arrive);

				//お客が到着したら「通常」状態に変更する
				if (ch_arrive)
				{
					if (state == 9 || state == 10)
					{
						// A customer in state 9 or 10 reaching a return, entrance or line-move
						// node has bit 32 cleared. Each sub member of its group is reset to state
						// 11.
						if (moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_RETURN || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_ENTRANCE_CUSTOMER || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_MOVE)
						{
							flag_ = BitUtil.Off(flag_, 32);
							if (group != null)
							{
								for (int i = 0; i < group.sub.Length; i++)
								{
									group.sub[i].ClearScript();
									group.sub[i].AddCommandChangeState(11);
								}
							}
						}
					}
				}

				//消える準備ができたら「消える」状態に変更する
				if (ch_arrive && state == 2)
				{
					// A state-2 character reaching a return or entrance node gets bit 32 set.
					if (moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_RETURN || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_ENTRANCE_CUSTOMER)
					{
						flag_ = BitUtil.On(flag_, 32);
					}
				}

				//移動完了判定
				if (ch_arrive)
				{
					return true;
				}

				return false;
			}
		}

		private float GetSpeed(int speed_id)
		{
			float ret = 0;
			if (speed_id == 0)
			{
				if (job == 0)
				{
					// Characters with job 0 use a fixed base speed of 180.
					ret = 180;

				}
				else
				{
					//接客者係
					ClerkData td = apdat_.clerkData_[data_index];
					// The skill effect is floored at 0 and weighted 40 against 60 for the first
					// evaluation parameter. The result is divided by HFMEM_RATE in integer math,
					// then mapped from 0 to 100 onto SPEED_MIN to SPEED_MAX.
					int mem = Skill.GetSkillEffect(2, td);
					if (mem < 0)
					{
						mem = 0;
					}
					// 速度は 60% + memの40%
					int[] agiarry = td.GetEvaParam();
					ret = GameUtil.RateConvert((float)((agiarry[0] * 60 + mem * 40) / HFMEM_RATE), 0f, 100f, Human.SPEED_MIN, Human.SPEED_MAX, true);
				}

				// Only a group's leader is scaled by leader_speedRate, and only at speed id 0.
				if (group != null && group.leader.id == id)
				{
					ret *= group.leader_speedRate;
				}
			}
			else if (speed_id == 1)
			{
				ret = Human.CLERK_V_IDLE;
			}

			// Speed ids other than 0 and 1 give 0.
			return ret;
		}

		/// <summary>
		/// 目的地へ向かって移動する
		/// </summary>
		/// <param name="speed"> 移動速度[maxスピード->指定速度] </param>
		/// <returns> 移動し終えたらTRUE </returns>
		private bool Move_main(float speed)
		{
			// The absolute distances on each axis let RateChA and RateChB split the speed between
			// x and z.
			MOVE_DIS.x_ = JMath.Abs(goal_pos.x_ - pos.x_);
			MOVE_DIS.z_ = JMath.Abs(goal_pos.z_ - pos.z_) * 1f;

			//移動ベクトル（対角線を基準に移動させる）
			v.x_ = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, speed);
			v.z_ = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, speed);

			//移動方向によって向きを調整する
			if (goal_pos.x_ < pos.x_) v.x_ = (v.x_) * -1;
			// Each axis component is flipped toward the goal, since the split gives non-negative
			// parts.
			if (goal_pos.z_ < pos.z_) v.z_ = (v.z_) * -1;

			//取得した移動ベクトル分座標を移動する
			pos.x_ += v.x_;
			pos.z_ += v.z_;

			//XZ座標のうちどちらかがすでに目的地を越えていたら補正する
			if ((old_pos.x_ - goal_pos.x_) * (pos.x_ - goal_pos.x_) <= 0) pos.x_ = goal_pos.x_;
			if ((old_pos.z_ - goal_pos.z_) * (pos.z_ - goal_pos.z_) <= 0) pos.z_ = goal_pos.z_;

			//到着しているかをチェック

			if (pos.x_ == goal_pos.x_ && pos.z_ == goal_pos.z_)
			{
				return true;
			}
			return false;
		}

		private void Move_updateMovePoint(MoveNode mn, bool ch_arrive)
		{
			//到着した場合、目的地の情報で通過済み情報、通過中情報を更新する

			if (ch_arrive)
			{
				// On arrival the node counts as both passed and passing. Before arrival only the
				// passing node changes.
				moveNode_p1 = mn;
				moveNode_p2 = mn;
			}
			//到着しなかった場合、目的地の情報で通過中情報のみ更新する
			else
			{
				moveNode_p2 = mn;
			}
		}
	}
}
