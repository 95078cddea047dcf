/*
 * Runs a Human's per-frame walking and its seating behaviour. Movement methods set goal_pos, then
 * either step pos themselves or hand off to Move_main, and the Proc_ methods return true once a
 * phase is done. Queue and formation targets come from the map's entrance and register lines and
 * from the group leader's position and facing. The sit and part methods walk into and out of a
 * chair one axis at a time, using state_index as the phase counter. The registration methods only
 * queue script commands, and the chair, eat and idle steps run later from that queue. The static
 * MOVE_DIS is scratch space that each call overwrites, so its values hold only within one call.
 */
using System;
using java.lang;
using java.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.util;
using main;

namespace game
{
	public partial class Human
	{
		/// <summary>
		/// Steps toward goal_pos but stops chase_space short, so a follower trails its target
		/// instead of landing on it. Each per-axis distance is reduced by the share that
		/// RateChA/RateChB give for chase_space. A negative result is clamped to zero so the
		/// follower waits rather than backing away.
		/// </summary>
		private void Move_chase(int chase_space)
		{
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			float num = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, (float)chase_space);
			float num2 = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, (float)chase_space);
			Human.MOVE_DIS.x_ -= num;
			Human.MOVE_DIS.z_ -= num2;
			if (Human.MOVE_DIS.x_ < 0f)
			{
				Human.MOVE_DIS.x_ = 0f;
			}
			if (Human.MOVE_DIS.z_ < 0f)
			{
				Human.MOVE_DIS.z_ = 0f;
			}
			// The step is 112% of HUMAN_V, capped at the larger remaining axis distance. For
			// example, with HUMAN_V 10 the step is 11.2, but it drops to 5 when at most 5 remains,
			// so the move never overshoots on that axis.
			float num3 = Human.HUMAN_V * 112f / 100f;
			float num4 = Human.MOVE_DIS.x_;
			if (num4 < Human.MOVE_DIS.z_)
			{
				num4 = Human.MOVE_DIS.z_;
			}
			if (num3 > num4)
			{
				num3 = num4;
			}
			this.v.x_ = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, num3);
			this.v.z_ = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, num3);
			// MOVE_DIS holds absolute distances, so the direction of each axis comes from
			// comparing goal_pos with pos.
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			this.pos.x_ += this.v.x_;
			this.pos.z_ += this.v.z_;
		}

		/// <summary>
		/// While the group member just ahead is in state 13, this member walks to its own formation
		/// slot. Otherwise it walks to the node. State 13 is set by Proc_registSitChair around the
		/// AddCommandMoveSubSit it queues for each non-leader.
		/// </summary>
		public bool Proc_moveSubSit(int moveNode_id)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			this.old_pos.Set(this.pos);
			MoveNode moveNode = map.move_node[moveNode_id];
			bool flag = false;
			// A group_older below 2 has no sub member ahead of it, so it always takes the node
			// path.
			if (this.group != null && this.group_older >= 2)
			{
				Human human = this.group.sub[this.group_older - 2];
				if (human.state == 13)
				{
					flag = true;
				}
			}
			bool result = false;
			if (flag)
			{
				Vector3D vector3D = this.group.pos_v[this.group_older - 1];
				this.goal_pos.x_ = vector3D.x_;
				this.goal_pos.z_ = vector3D.z_;
				// The slot-following path leaves result false, so the command does not finish
				// while the member ahead is still moving.
				this.Move_main(Human.HUMAN_V);
			}
			else
			{
				this.goal_pos.x_ = moveNode.global_pos.x_;
				this.goal_pos.z_ = moveNode.global_pos.z_;
				result = this.Move_main(Human.HUMAN_V);
				this.Move_updateMovePoint(moveNode, result);
			}
			return result;
		}

		/// <summary>
		/// True when there is no group or the leader has reached state 7, which lets a waiting
		/// member move on.
		/// </summary>
		public bool Proc_moveSubPart()
		{
			if (this.group == null)
			{
				return true;
			}
			if (this.group.leader.state == 7)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Picks a target from the map's position list for kitAnime_id. The list must not be empty:
		/// an empty list is logged and gives false.
		/// </summary>
		public bool Proc_moveKitAnimePos(int kitAnime_id)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int index = 0;
			float num = 3.40282347E+38f;
			if (map.kitanime_pos[kitAnime_id].Size() == 0)
			{
				Log.Info("■Human.java proc_moveKitAnimePos 設定ミス、位置座標が存在しません   kitAnime_id = " + kitAnime_id, null);
				return false;
			}
			// Id 5 always uses the first position. Other ids use the position nearest by
			// |dx|+|dz|. Because the test is strict, a tie keeps the earlier index.
			if (kitAnime_id == 5)
			{
				index = 0;
			}
			else
			{
				for (int i = 0; i < map.kitanime_pos[kitAnime_id].Size(); i++)
				{
					Vector3D vector3D = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(i);
					float num2 = JMath.Abs(vector3D.x_ - this.pos.x_) + JMath.Abs(vector3D.z_ - this.pos.z_);
					if (num > num2)
					{
						num = num2;
						index = i;
					}
				}
			}
			Vector3D vector3D2 = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(index);
			this.goal_pos.x_ = vector3D2.x_;
			this.goal_pos.z_ = vector3D2.z_;
			// A fixed screen offset for this id is converted to global space and added to the
			// chosen position.
			this.temp_mkitA_spos[0] = Map.kitanime_ospos[kitAnime_id][0];
			this.temp_mkitA_spos[1] = Map.kitanime_ospos[kitAnime_id][1];
			Camera.ConvertScreenToGlobal(this.temp_mkitA_spos, this.temp_mkitA_gpos);
			this.goal_pos.x_ += this.temp_mkitA_gpos.x_;
			this.goal_pos.z_ += this.temp_mkitA_gpos.z_;
			// For id 5, people are spread by id: an id % 3 of 0 shifts left by 200, 2 shifts right
			// by 200, and 1 stays centred.
			if (kitAnime_id == 5)
			{
				if (this.id % 3 == 0)
				{
					this.goal_pos.x_ += -200f;
				}
				if (this.id % 3 == 2)
				{
					this.goal_pos.x_ += 200f;
				}
			}
			float speed;
			if (kitAnime_id == 5)
			{
				speed = this.GetSpeed(0);
			}
			else
			{
				speed = this.GetSpeed(1);
			}
			bool flag = this.Move_main(speed);
			return flag;
		}

		/// <summary>
		/// Positions a group member outside the store. If the leader is in the entrance queue, the
		/// member takes a place in the line. If not, it holds its formation slot beside the leader.
		/// </summary>
		public void MoveSub_storeOut()
		{
			if (this.group == null)
			{
				return;
			}
			this.old_pos.Set(this.pos);
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int queueIndex = map.ps_entrance.IndexOf(this.group.leader);
			if (queueIndex != -1)
			{
				// Once the leader heads the queue and ChThroushEntrance allows it, the member sets
				// flag bit 2 and switches to the register queue in the same frame.
				if (queueIndex == 0 && map.ChThroushEntrance(this.group.leader.id))
				{
					this.flag_ = BitUtil.On(this.flag_, 2);
					this.MoveSub_storeIn();
				}
				else
				{
					int segment = 0;
					// The line slot counts the leader's queue place plus the member's order,
					// offset by 4.
					int slot = queueIndex + this.group_older + 4;
					// Walks line segments whose lengths are in ps_ent_param[i][0]. For example,
					// with lengths 3 and 5 and slot 6, the first segment is passed (6 > 3),
					// leaving slot 3 in segment 1. The last segment is never tested, so any extra
					// slots continue along it.
					for (int i = 0; i < map.ps_ent_param.Size() - 1; i++)
					{
						int[] segmentParam = (int[])map.ps_ent_param.ElementAt(i);
						int segmentLength = segmentParam[0];
						if (slot > segmentLength)
						{
							segment++;
							slot -= segmentLength;
						}
						else
						{
							break;
						}
					}
					Vector3D[] segmentPos = (Vector3D[])map.ps_ent_pos.ElementAt(segment);
					// The goal is the segment's start point plus its step vector (index 2) times
					// the slot.
					this.goal_pos.x_ = segmentPos[0].x_ + segmentPos[2].x_ * slot;
					this.goal_pos.z_ = segmentPos[0].z_ + segmentPos[2].z_ * slot;
					// Bit 2 stays on while walking the line and is cleared only on arrival, after
					// SetDirect faces the person between the segment's two nodes.
					this.flag_ = BitUtil.On(this.flag_, 2);
					bool arrived = this.Move_main(Human.HUMAN_V);
					int[] goalSegmentParam = (int[])map.ps_ent_param.ElementAt(segment);
					if (arrived)
					{
						Human.SetDirect(this, map.move_node[goalSegmentParam[1]].screen_pos, map.move_node[goalSegmentParam[2]].screen_pos);
						this.flag_ = BitUtil.Off(this.flag_, 2);
					}
				}
			}
			else
			{
				this.goal_pos.x_ = this.group.leader.pos.x_;
				this.goal_pos.z_ = this.group.leader.pos.z_;
				float num5 = 0f;
				float num6 = 0f;
				// The formation offset from INIT_DIS is turned by a quarter turn for each leader
				// direction: 0 gives (x, z), 1 gives (z, -x), 2 gives (-x, -z) and 3 gives (-z,
				// x). Any other direction leaves the offset at zero, so the target is the leader's
				// own position.
				if (this.group.leader.direct == 0)
				{
					num5 = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
					num6 = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
				}
				else if (this.group.leader.direct == 1)
				{
					num5 = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
					num6 = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
				}
				else if (this.group.leader.direct == 2)
				{
					num5 = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
					num6 = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
				}
				else if (this.group.leader.direct == 3)
				{
					num5 = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
					num6 = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
				}
				this.TMEP_GOAL_GSUB.x_ = this.goal_pos.x_ + num5;
				this.TMEP_GOAL_GSUB.z_ = this.goal_pos.z_ + num6;
				Human.MOVE_DIS.x_ = JMath.Abs(this.TMEP_GOAL_GSUB.x_ - this.pos.x_);
				Human.MOVE_DIS.z_ = JMath.Abs(this.TMEP_GOAL_GSUB.z_ - this.pos.z_);
				// The step is capped in the same way as in Move_chase, but at 115% so members can
				// catch up with a leader who is still moving.
				float num7 = Human.HUMAN_V * 115f / 100f;
				float num8 = Human.MOVE_DIS.x_;
				if (num8 < Human.MOVE_DIS.z_)
				{
					num8 = Human.MOVE_DIS.z_;
				}
				if (num7 > num8)
				{
					num7 = num8;
				}
				this.v.x_ = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, num7);
				this.v.z_ = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, num7);
				if (this.TMEP_GOAL_GSUB.x_ < this.pos.x_)
				{
					this.v.x_ *= -1f;
				}
				if (this.TMEP_GOAL_GSUB.z_ < this.pos.z_)
				{
					this.v.z_ *= -1f;
				}
				this.pos.x_ += this.v.x_;
				this.pos.z_ += this.v.z_;
			}
		}

		/// <summary>
		/// Same queue walk as MoveSub_storeOut, but along the register line. The slot has no offset
		/// here.
		/// </summary>
		public void MoveSub_storeIn()
		{
			if (this.group == null)
			{
				return;
			}
			this.old_pos.Set(this.pos);
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int queueIndex = map.ps_regi.IndexOf(this.group.leader);
			if (queueIndex != -1)
			{
				int segment = 0;
				int slot = queueIndex + this.group_older;
				for (int i = 0; i < map.ps_regi_param.Size() - 1; i++)
				{
					int[] segmentParam = (int[])map.ps_regi_param.ElementAt(i);
					int segmentLength = segmentParam[0];
					if (slot > segmentLength)
					{
						segment++;
						slot -= segmentLength;
					}
					else
					{
						break;
					}
				}
				Vector3D[] segmentPos = (Vector3D[])map.ps_regi_pos.ElementAt(segment);
				this.goal_pos.x_ = segmentPos[0].x_ + segmentPos[2].x_ * slot;
				this.goal_pos.z_ = segmentPos[0].z_ + segmentPos[2].z_ * slot;
				this.flag_ = BitUtil.On(this.flag_, 2);
				bool arrived = this.Move_main(Human.HUMAN_V);
				int[] goalSegmentParam = (int[])map.ps_regi_param.ElementAt(segment);
				if (arrived)
				{
					Human.SetDirect(this, map.move_node[goalSegmentParam[1]].screen_pos, map.move_node[goalSegmentParam[2]].screen_pos);
					this.flag_ = BitUtil.Off(this.flag_, 2);
				}
				return;
			}
			// Outside the register queue, a member with group_older of 1 or more follows the
			// group's pos_v slot. Order 0 instead chases the leader's position, staying
			// CHASE_SPACE back.
			if (this.group_older >= 1)
			{
				Vector3D vector3D = this.group.pos_v[this.group_older - 1];
				this.goal_pos.x_ = vector3D.x_;
				this.goal_pos.z_ = vector3D.z_;
				this.Move_main(Human.HUMAN_V);
			}
			else
			{
				this.goal_pos.x_ = this.group.leader.pos.x_;
				this.goal_pos.z_ = this.group.leader.pos.z_;
				this.Move_chase(Human.CHASE_SPACE);
			}
		}

		/// <summary>
		/// Only business_form 0 yields a line. The result is 0 for a state-1 person at an
		/// entrance-customer node, 1 for a state-7 person at a register-customer node, and -1
		/// otherwise.
		/// </summary>
		private int Move_getProcession(MoveNode mn)
		{
			if (this.business_form == 0 && this.state == 1 && mn.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_ENTRANCE_CUSTOMER)
			{
				return 0;
			}
			if (this.business_form == 0 && this.state == 7 && mn.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_REGI_CUSTOMER)
			{
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// Queues the sitting script on human, not on this. Leaders and solo customers walk
		/// straight to the table entrance, and so does anyone when this.job is 1.
		/// </summary>
		public void Proc_registSitChair(Human human, MoveNode tableEntrance_node)
		{
			human.state_index = 0;
			bool flag = false;
			int chairId = human.GetChairId();
			if (human.group != null)
			{
				Human human2 = human.group.leader;
				if (human.id != human2.id)
				{
					flag = true;
				}
			}
			if (!flag || this.job == 1)
			{
				human.AddCommandMove(tableEntrance_node.data[MoveNode.INFO_ID]);
			}
			else
			{
				// For the other group members, the old script is cleared and the move is bracketed
				// by states 13 and 14. This lets Proc_moveSubSit hold back the member behind until
				// this one has arrived.
				human.ClearScript();
				human.AddCommandChangeState(13);
				human.AddCommandMoveSubSit(tableEntrance_node.data[MoveNode.INFO_ID]);
				human.AddCommandChangeState(14);
			}
			human.AddCommandSitChair();
			// Chair 0 faces direction 2 and chair 1 faces direction 0. These are the same pairs
			// that Proc_eat and Proc_idle restore after a glance.
			if (chairId == 0)
			{
				human.AddCommandChangeDirect(2);
			}
			else if (chairId == 1)
			{
				human.AddCommandChangeDirect(0);
			}
			// The wait spans two chair movements plus the pause between them, less two frames.
			human.AddCommandWaitStop(SetMath.CHAIR_MOVE_TIME + SetMath.CHAIR_MOVE_WAIT + SetMath.CHAIR_MOVE_TIME - 2);
			if (human.job == 1)
			{
				human.AddCommandChangeSeb(12);
			}
			else
			{
				if (chairId == 0)
				{
					human.AddCommandChangeSeb(3);
				}
				else if (chairId == 1)
				{
					human.AddCommandChangeSeb(6);
				}
				if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[12])
				{
					this.AddCommandFukidashi(0, 12, GameUtil.Random(Human.ef_fukiMessage[12].Length));
				}
			}
		}

		/// <summary>
		/// Seats human at once with no walk to the entrance. FLG_KYABA is queued first, and any
		/// chair id other than 0 is treated as chair 1.
		/// </summary>
		public void Proc_registSitChair2(Human human)
		{
			human.state_index = 0;
			human.ClearScript();
			human.AddCommandFlagOn(Human.FLG_KYABA);
			human.AddCommandChangeSeb(0);
			int chairId = human.GetChairId();
			human.AddCommandSitChair();
			if (chairId == 0)
			{
				human.AddCommandChangeDirect(2);
				human.AddCommandChangeSeb(3);
			}
			else
			{
				human.AddCommandChangeDirect(0);
				human.AddCommandChangeSeb(6);
			}
		}

		/// <summary>
		/// In a group, members alternate sides starting from the leader's chair. For example, with
		/// the leader in chair 1, group_older 3 gives (1 + 3) % 2 = 0.
		/// </summary>
		public int GetChairId()
		{
			int num = 0;
			if (this.group != null)
			{
				Human human = this.group.leader;
				num = human.use_chairId;
				num += this.group_older;
				num %= 2;
			}
			else
			{
				num = this.use_chairId;
			}
			return num;
		}

		/// <summary>
		/// Recounts sit_num and returns the occupant count on this side minus one, which is the
		/// highest zero-based row.
		/// </summary>
		public int GetSeatMax()
		{
			this.Proc_setSitNum(this, this.sit_num);
			return this.sit_num[this.GetChairId()] - 1;
		}

		/// <summary>
		/// The row is group_older / 2 because the two sides are filled alternately. When no table
		/// or furniture is set, the code logs or skips and returns that row unchanged.
		/// </summary>
		public int GetSeatIndex()
		{
			SetMath setMath = this.use_tableSetMath;
			if (setMath == null)
			{
				Log.Info(string.Concat(new object[]
				{
					"★★★ エラー ★★★ Human.java getSeatIndex() sm == nullです job=",
					this.job,
					", job_info=",
					this.job_info,
					", state=",
					this.state
				}), null);
				return this.group_older / 2;
			}
			if (setMath.furniture_set == null)
			{
				return this.group_older / 2;
			}
			int num = this.GetSeatMax();
			// A tray-dish set always uses 1 as the row limit.
			if (BitUtil.Check(setMath.furniture_set.flag_, Human.FLG_TRAY_DISH))
			{
				num = 1;
			}
			int num2 = 1;
			// Entering from toTable_node[3] on a set whose data[5] is 1 or more mirrors the row.
			// For example, with max 2, group_older 0 gives row 2 and group_older 2 gives row 1.
			if (setMath.data[5] >= 1)
			{
				if (setMath.toTable_node[3].data[MoveNode.INFO_ID] == this.use_tableEntranceNode.data[MoveNode.INFO_ID])
				{
					num2 = -1;
				}
			}
			int num3 = this.group_older / 2;
			if (num2 == -1)
			{
				num3 = num - num3;
			}
			return num3;
		}

		/// <summary>
		/// Walks into the seat: z first in phase 0, then x in phase 1. It returns true on the frame
		/// x is reached, after starting the chair movement. state_index must be 0 when the walk
		/// begins, which the registration methods ensure.
		/// </summary>
		public bool Proc_sitChair()
		{
			this.old_pos.Set(this.pos);
			SetMath setMath = this.use_tableSetMath;
			if (setMath.furniture_set == null)
			{
				return false;
			}
			int[] set_off_ = setMath.furniture_set.set_off_;
			int num = setMath.data[5];
			Camera.ConvertAddressAndCellToGlobal(this.map_id, setMath.data[2], setMath.data[3], setMath.data[4], this.goal_pos);
			int chairId = this.GetChairId();
			if (this.job == 0)
			{
				// Customers count their own group, while job 1 counts the customer using the
				// table, so that the seat table lookups use that group's size.
				this.Proc_setSitNum(this, this.sit_num);
			}
			else if (this.job == 1)
			{
				this.Proc_setSitNum(setMath.GetUsingCustomer(), this.sit_num);
			}
			int num2 = this.group_older / 2;
			int num3 = 1;
			if (setMath.data[5] >= 1)
			{
				// Mirroring uses entrance node 3 for job 0 and node 1 for job 1.
				if (this.job == 0 && setMath.toTable_node[3].data[MoveNode.INFO_ID] == this.use_tableEntranceNode.data[MoveNode.INFO_ID])
				{
					num3 = -1;
				}
				if (this.job == 1 && setMath.toTable_node[1].data[MoveNode.INFO_ID] == this.use_tableEntranceNode.data[MoveNode.INFO_ID])
				{
					num3 = -1;
				}
			}
			int[][] array = Human.SEAT_EVAX;
			if (BitUtil.Check(this.flag_, Human.FLG_KYABA))
			{
				array = Human.SEAT_EVAX_KYABA;
			}
			int num4 = this.sit_num[chairId] - 1;
			if (BitUtil.Check(setMath.furniture_set.flag_, Human.FLG_TRAY_DISH))
			{
				num4 = 1;
			}
			// The x offset is the chair's base offset from set_off_ plus the SEAT_EVAX entry for
			// [row limit][row], with its sign flipped when mirrored. The value is scaled from
			// HFMEM_RATE units to the set's width in grid steps.
			int num5 = set_off_[6 + chairId * 2] + array[num4][num2] * num3;
			this.goal_pos.x_ += (float)GameUtil.RateConvert(num5, 0, Human.HFMEM_RATE, 0, Map.STEP_GW * SetMath.S_MATH[num][0], true);
			this.goal_pos.z_ += (float)GameUtil.RateConvert(set_off_[6 + chairId * 2 + 1], 0, Human.HFMEM_RATE, 0, Map.STEP_GH * SetMath.S_MATH[num][1], true);
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			// The speed per axis is the fixed HUMAN_V_INTABLE with no cap, so arrival is found by
			// the crossing test below.
			this.v.x_ = Human.HUMAN_V_INTABLE;
			this.v.z_ = Human.HUMAN_V_INTABLE;
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			if (this.state_index == 0)
			{
				this.pos.z_ += this.v.z_;
				// old_pos is taken at the start of each call. A product of 0 or less means this
				// frame reached or passed the goal, and the position is then snapped to it.
				if ((this.old_pos.z_ - this.goal_pos.z_) * (this.pos.z_ - this.goal_pos.z_) <= 0f)
				{
					this.pos.z_ = this.goal_pos.z_;
					this.state_index = 1;
				}
			}
			else if (this.state_index == 1)
			{
				this.pos.x_ += this.v.x_;
				if ((this.old_pos.x_ - this.goal_pos.x_) * (this.pos.x_ - this.goal_pos.x_) <= 0f)
				{
					this.pos.x_ = this.goal_pos.x_;
					this.state_index = 2;
					setMath.Start_chairMove(this.use_chairId);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fills sit_num[0..1] with the number of people on each side. Counting starts on the
		/// leader's chair and alternates for each sub member. For example, leader chair 1 with two
		/// subs gives [1, 2].
		/// </summary>
		public void Proc_setSitNum(Human human, int[] sit_num)
		{
			sit_num[0] = 0;
			sit_num[1] = 0;
			int chairId = human.GetChairId();
			int num = chairId;
			if (human.group == null)
			{
				sit_num[num]++;
				num = 1 - num;
			}
			else
			{
				Human human2 = human.group.leader;
				num = human2.use_chairId;
				sit_num[num]++;
				num = 1 - num;
				for (int i = 0; i < human.group.sub.Length; i++)
				{
					sit_num[num]++;
					num = 1 - num;
				}
			}
			// The flag checked is this person's FLG_KYABA, and when it is set one extra seat is
			// counted on side 0.
			if (BitUtil.Check(this.flag_, Human.FLG_KYABA))
			{
				sit_num[0]++;
			}
		}

		/// <summary>
		/// Queues leaving the chair: an optional balloon, FLG_KYABA cleared, pose 0 and a short
		/// wait, then the part-chair step. Non-leaders then enter state 12.
		/// </summary>
		public void Proc_registPartChair(Human human)
		{
			human.state_index = 0;
			if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[14])
			{
				human.AddCommandFukidashi(0, 14, GameUtil.Random(Human.ef_fukiMessage[14].Length));
			}
			human.AddCommandFlagOff(Human.FLG_KYABA);
			human.AddCommandChangeSeb(0);
			human.AddCommandWaitStop(2);
			human.AddCommandPartChair();
			if (human.group != null)
			{
				Human human2 = human.group.leader;
				if (human.id != human2.id)
				{
					human.AddCommandChangeState(12);
				}
			}
		}

		/// <summary>
		/// Reverse of Proc_sitChair, walking back to the table entrance node. Phase 0 starts the
		/// chair movement, phase 1 moves x and phase 2 moves z. It returns true when z arrives, and
		/// state_index is left at 2.
		/// </summary>
		public bool Proc_partChair()
		{
			this.old_pos.Set(this.pos);
			SetMath setMath = this.use_tableSetMath;
			MoveNode moveNode = this.use_tableEntranceNode;
			this.goal_pos.x_ = moveNode.global_pos.x_;
			this.goal_pos.z_ = moveNode.global_pos.z_;
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			this.v.x_ = Human.HUMAN_V_INTABLE;
			this.v.z_ = Human.HUMAN_V_INTABLE;
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			int chairId = this.GetChairId();
			if (this.state_index == 0)
			{
				setMath.Start_chairMove(chairId);
				this.state_index = 1;
			}
			else if (this.state_index == 1)
			{
				this.pos.x_ += this.v.x_;
				if ((this.old_pos.x_ - this.goal_pos.x_) * (this.pos.x_ - this.goal_pos.x_) <= 0f)
				{
					this.pos.x_ = this.goal_pos.x_;
					this.state_index = 2;
				}
			}
			else if (this.state_index == 2)
			{
				this.pos.z_ += this.v.z_;
				if ((this.old_pos.z_ - this.goal_pos.z_) * (this.pos.z_ - this.goal_pos.z_) <= 0f)
				{
					this.pos.z_ = this.goal_pos.z_;
					this.state_index = 2;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts frames until the animation length in slot 2 of the table is reached. The caller
		/// must reset frame before use.
		/// </summary>
		public bool Proc_regi(int flg_income)
		{
			this.frame++;
			return this.frame >= Human.SEB_H_REGI_ANIME[2];
		}

		public bool Proc_bow()
		{
			this.frame++;
			return this.frame >= Human.SEB_C_BOW_ANIME[2];
		}

		/// <summary>
		/// Picks one of two seated idle scripts by Random(2). Any other value would leave the
		/// script unchanged.
		/// </summary>
		public void Proc_ready()
		{
			int num = 2;
			int num2 = GameUtil.Random(num);
			if (num2 == 0)
			{
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else if (this.use_chairId == 1)
				{
					this.AddCommandChangeSeb(6);
				}
				this.AddCommandWait(GameUtil.Random(40) + 10);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(4);
				}
				else if (this.use_chairId == 1)
				{
					this.AddCommandChangeSeb(7);
				}
				// Flag 8 stays on only while the pose-4/7 wait runs, and is cleared before
				// returning to the base seated pose.
				this.AddCommandFlagOn(8);
				this.AddCommandWait(GameUtil.Random(100) + 160);
				this.AddCommandFlagOff(8);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else if (this.use_chairId == 1)
				{
					this.AddCommandChangeSeb(6);
				}
				this.AddCommandWait(5);
			}
			else if (num2 == 1)
			{
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else if (this.use_chairId == 1)
				{
					this.AddCommandChangeSeb(6);
				}
				this.AddCommandWait(GameUtil.Random(40) + 10);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeDirect(GameUtil.Random(1) * 2 + 1);
				}
				else if (this.use_chairId == 1)
				{
					this.AddCommandChangeDirect(GameUtil.Random(1) * 2 + 1);
				}
				this.AddCommandWait(GameUtil.Random(20) + 10);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else if (this.use_chairId == 1)
				{
					this.AddCommandChangeSeb(6);
				}
				this.AddCommandWait(5);
			}
		}

		/// <summary>
		/// EAT_PARAM[eat_mode] holds rising cumulative thresholds, and its last entry is the total.
		/// The choice is the number of thresholds at or below the roll. For example, with [10, 20,
		/// 50, 80, 100] a roll of 35 picks 2.
		/// </summary>
		public bool Proc_eat(int eat_mode)
		{
			int num = 0;
			int chairId = this.GetChairId();
			int roll = GameUtil.Random(Human.EAT_PARAM[eat_mode][Human.EAT_PARAM[eat_mode].Length - 1]);
			num = 0;
			while (num < Human.EAT_PARAM[eat_mode].Length && roll >= Human.EAT_PARAM[eat_mode][num])
			{
				num++;
			}
			// Choices 0 and 1 glance to direction 3 or 1 and then turn back to the chair's facing.
			// Choices 2 to 4 play the eating pose with variants 0, 1 and 2.
			if (num == 0)
			{
				this.AddCommandChangeDirect(3);
				this.AddCommandWait(GameUtil.Random(8) + 8);
				if (chairId == 0)
				{
					this.AddCommandChangeDirect(2);
				}
				else
				{
					this.AddCommandChangeDirect(0);
				}
			}
			else if (num == 1)
			{
				this.AddCommandChangeDirect(1);
				this.AddCommandWait(GameUtil.Random(8) + 8);
				if (chairId == 0)
				{
					this.AddCommandChangeDirect(2);
				}
				else
				{
					this.AddCommandChangeDirect(0);
				}
			}
			else if (num == 2)
			{
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(1);
				}
				else if (chairId == 1)
				{
					this.AddCommandChangeSeb(2);
				}
				this.AddCommandWait(GameUtil.Random(30) + 25);
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					this.AddCommandChangeSeb(6);
				}
			}
			else if (num == 3)
			{
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(1, 1);
				}
				else if (chairId == 1)
				{
					this.AddCommandChangeSeb(2, 1);
				}
				this.AddCommandWait(GameUtil.Random(30) + 25);
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					this.AddCommandChangeSeb(6);
				}
			}
			else if (num == 4)
			{
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(1, 2);
				}
				else if (chairId == 1)
				{
					this.AddCommandChangeSeb(2, 2);
				}
				this.AddCommandWait(GameUtil.Random(30) + 25);
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					this.AddCommandChangeSeb(6);
				}
			}
			// The next eat command is always queued, so eating repeats until something else
			// replaces the script.
			this.AddCommandEat(1);
			return true;
		}

		public bool Proc_idle(int idle_mode)
		{
			// Each idle round starts with a wait between the two bounds in
			// IDLE_COMMON_WAIT[idle_mode].
			this.AddCommandWait(GameUtil.Random(Human.IDLE_COMMON_WAIT[idle_mode][1] - Human.IDLE_COMMON_WAIT[idle_mode][0]) + Human.IDLE_COMMON_WAIT[idle_mode][0]);
			int num = 0;
			int chairId = this.GetChairId();
			int roll = GameUtil.Random(Human.IDLE_PARAM[idle_mode][Human.IDLE_PARAM[idle_mode].Length - 1]);
			num = 0;
			while (num < Human.IDLE_PARAM[idle_mode].Length && roll >= Human.IDLE_PARAM[idle_mode][num])
			{
				num++;
			}
			if (num == 0)
			{
				this.AddCommandChangeDirect(3);
				this.AddCommandWait(GameUtil.Random(10) + 12);
				if (chairId == 0)
				{
					this.AddCommandChangeDirect(2);
				}
				else
				{
					this.AddCommandChangeDirect(0);
				}
			}
			else if (num == 1)
			{
				this.AddCommandChangeDirect(1);
				this.AddCommandWait(GameUtil.Random(10) + 12);
				if (chairId == 0)
				{
					this.AddCommandChangeDirect(2);
				}
				else
				{
					this.AddCommandChangeDirect(0);
				}
			}
			else if (num == 2)
			{
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(4);
				}
				else
				{
					this.AddCommandChangeSeb(7);
				}
				this.AddCommandFlagOn(8);
				this.AddCommandWait(GameUtil.Random(Human.SCR_MAPFLAG_ON) + Human.SCR_MANUAL_RESET);
				this.AddCommandFlagOff(8);
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					this.AddCommandChangeSeb(6);
				}
			}
			else if (num == 3)
			{
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(5);
				}
				else
				{
					this.AddCommandChangeSeb(8);
				}
				this.AddCommandWait(GameUtil.Random(20) + 10);
				if (chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					this.AddCommandChangeSeb(6);
				}
			}
			// Queuing the same idle mode again keeps the idle loop going.
			this.AddCommandIdle(idle_mode);
			return true;
		}

		public bool Proc_idleClerk(int idle_mode)
		{
			// Mode 0 also grants experience and clears the flag bits in mask 1792. Because the
			// round ends by queuing mode 1, these happen only on rounds begun with mode 0.
			this.clerk_idleMode = idle_mode;
			if (idle_mode == 0)
			{
				data.PlayerData.GetInstance().GetExp(this, 0);
			}
			if (idle_mode == 0)
			{
				this.AddCommandFlagOff(1792);
				this.AddCommandWaitStop(5);
			}
			else
			{
				this.AddCommandWaitStop(GameUtil.Random(40) + Human.SCR_MANUAL_RESET);
			}
			int num = 0;
			int roll = GameUtil.Random(Human.IDLE_PARAM_CLERK[idle_mode][Human.IDLE_PARAM_CLERK[idle_mode].Length - 1]);
			num = 0;
			while (num < Human.IDLE_PARAM_CLERK[idle_mode].Length && roll >= Human.IDLE_PARAM_CLERK[idle_mode][num])
			{
				num++;
			}
			if (num == 0)
			{
				this.AddCommandWaitStop(GameUtil.Random(30) + 40);
			}
			else if (num == 1)
			{
				int num2 = 0;
				Map map = Human.apdat_.GetMaps()[this.map_id];
				Vector vector = map.GetMoveNodeInStore();
				bool flag = false;
				// Each in-store node is skipped with a chance set by CLERK_IDLE_DISPERSE out of
				// HFMEM_RATE. The first node whose route starts is given a route end chosen by
				// mode, and the loop stops there.
				for (int i = 0; i < vector.Size(); i++)
				{
					if (GameUtil.Random(Human.HFMEM_RATE) >= Human.CLERK_IDLE_DISPERSE)
					{
						num2++;
						MoveNode node = (MoveNode)vector.ElementAt(i);
						flag = Human.apdat_.hm.SetRouteStart(map, this, node, MoveNode.LINE_MOVE);
						if (flag)
						{
							if (idle_mode == 0)
							{
								Human.apdat_.hm.SetRouteEnd(map, this, 0);
							}
							else
							{
								Human.apdat_.hm.SetRouteEnd(map, this, 1);
							}
							break;
						}
					}
				}
			}
			else if (num == 2)
			{
				bool flag2 = false;
				MoveNode moveNode = this.moveNode_p1;
				// Takes the first neighbour that is a normal node joined by a line-move edge. If
				// there is none, the method returns false without queuing the next idle round.
				for (int j = 0; j < moveNode.edges_to.Size(); j++)
				{
					MoveNode moveNode2 = (MoveNode)moveNode.edges_to.ElementAt(j);
					if (moveNode2.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_NORMAL)
					{
						int[] array = (int[])moveNode.edges_toParam.ElementAt(j);
						if (array[0] == MoveNode.LINE_MOVE)
						{
							flag2 = true;
							this.AddCommandMoveOnSpeed(moveNode2.data[MoveNode.INFO_ID], 1);
							break;
						}
					}
				}
				if (!flag2)
				{
					return false;
				}
			}
			else if (num == 3)
			{
				this.AddCommandChangeSeb(11);
				this.AddCommandWait(GameUtil.Random(30) + 40);
				this.AddCommandChangeSeb(0);
			}
			// Queues the next clerk idle round in mode 1.
			this.AddCommandIdleClerk(1);
			return true;
		}
	}
}
