/*
 * Saves, restores and steps one shop figure each frame. Serialize and Deserialize must write and
 * read the same fields in the same order and widths. References to groups, move nodes and table
 * set-maths are saved as indices, with -1 for null. Deserialize only stores those indices, so
 * Deserialize2 must run afterwards, once the groups and the map exist, to turn them back into
 * objects. Update runs the queued script first and falls through to the per-state logic only when
 * Script() returns false. It then picks speech bubbles and turns the figure to face its on-screen
 * movement.
 */
using UnityEngine;
using System;
namespace game
{
	public partial class Human
	{
		/// <summary>
		/// Values written as shorts are cast to 16 bits, so ids, indices and counts must fit in a
		/// short or they are truncated on save.
		/// </summary>
		public void Serialize(java.io.OutputStream os) 
		{
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)id);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)map_id);
			bririlin.unity.util.StreamUtil.WriteInt(os,frame);
			bririlin.unity.util.StreamUtil.WriteInt(os,fadeInFrame_);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)direct);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)seb);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)seb_opt);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)data_index);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)managePlan_id_);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)face_img);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)body_img);
			// The script queue is written as a count, then for each command its length followed by
			// its ints, so commands of any length survive a round trip.
			bririlin.unity.util.StreamUtil.WriteInt(os,script_.Size());
			for (int i=0; i<script_.Size(); i++)
			{
				int[] command=(int[])script_.ElementAt(i);
				bririlin.unity.util.StreamUtil.WriteInt(os,command.Length);
				for (int j=0; j<command.Length; j++)
				{
					bririlin.unity.util.StreamUtil.WriteInt(os,command[j]);
				}
			}
			bririlin.unity.util.StreamUtil.WriteVector3D(os,pos);
			bririlin.unity.util.StreamUtil.WriteVector3D(os,old_pos);
			bririlin.unity.util.StreamUtil.WriteVector3D(os,goal_pos);
			// The group is stored as its position in this map's group vector from hm.GetGrooup_s;
			// Deserialize2 later indexes a groups vector with it, so both vectors must keep the
			// same order.
			if (group == null)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os,-1);
			}
			else
			{
				java.util.Vector v=apdat_.hm.GetGrooup_s(map_id);
				bririlin.unity.util.StreamUtil.WriteInt(os,v.IndexOf(group));
			}
			bririlin.unity.util.StreamUtil.WriteInt(os,group_older);
			// Move nodes are saved by their INFO_ID rather than by reference, and Deserialize2
			// resolves them with map.GetObj.
			if (moveNode_p1 == null)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os,-1);
			}
			else
			{
				bririlin.unity.util.StreamUtil.WriteInt(os, moveNode_p1.data[MoveNode.INFO_ID]);
			}
			if (moveNode_p2 == null)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os,-1);
			}
			else
			{
				bririlin.unity.util.StreamUtil.WriteInt(os, moveNode_p2.data[MoveNode.INFO_ID]);
			}
			bririlin.unity.util.StreamUtil.WriteInt(os,line_data);
			bririlin.unity.util.StreamUtil.WriteInt(os,flag_);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)state);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)state_index);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)state_cnt);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)business_form);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)dish_num);
			bririlin.unity.util.StreamUtil.WriteInt(os,storeEva_guest);
			// Each order is written as two shorts, so older_menu entries are expected to be int
			// arrays of at least two elements.
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)older_menu.Size());
			for (int ui=0; ui<older_menu.Size(); ++ui)
			{
				int[] order=(int[])older_menu.ElementAt(ui);
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)order[0]);
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)order[1]);
			}
			// seb_opt appears here a second time; Deserialize reads it twice at the matching
			// points, so both writes must stay to keep the layout aligned.
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)seb_opt);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)job);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)job_info);
			// For the table set-math its index is saved, and for the entrance node its INFO_ID,
			// each as -1 when null.
			if (use_tableSetMath == null)
			{
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)- 1);
			}
			else
			{
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)use_tableSetMath.index);
			}
			if (use_tableEntranceNode == null)
			{
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)- 1);
			}
			else
			{
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)use_tableEntranceNode.data[MoveNode.INFO_ID]);
			}
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)use_tableEntranceDirect);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)use_chairId);
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)clerk_targetSmIndex.Size());
			for (int ui=0; ui<clerk_targetSmIndex.Size(); ++ui)
			{
				bririlin.unity.util.StreamUtil.WriteShort(os,(short)((java.lang.JInteger)clerk_targetSmIndex.ElementAt(ui)).IntValue());
			}
			bririlin.unity.util.StreamUtil.WriteShort(os,(short)clerk_idleMode);
			bririlin.unity.util.StreamUtil.WriteInt(os,eva_hall);
			bririlin.unity.util.StreamUtil.WriteInt(os,eva_hall_parsent);
			bririlin.unity.util.StreamUtil.WriteInt(os,appear_month);
		}
		/// <summary>
		/// Lists are filled with AddElement, so anything already in script_, older_menu or
		/// clerk_targetSmIndex stays in front of the loaded entries.
		/// </summary>
		public void Deserialize(java.io.InputStream stream) 
		{
			id=bririlin.unity.util.StreamUtil.ReadShort(stream);
			map_id=bririlin.unity.util.StreamUtil.ReadShort(stream);
			frame=bririlin.unity.util.StreamUtil.ReadInt(stream);
			fadeInFrame_=bririlin.unity.util.StreamUtil.ReadInt(stream);
			direct=bririlin.unity.util.StreamUtil.ReadShort(stream);
			seb=bririlin.unity.util.StreamUtil.ReadShort(stream);
			seb_opt=bririlin.unity.util.StreamUtil.ReadShort(stream);
			data_index=bririlin.unity.util.StreamUtil.ReadShort(stream);
			managePlan_id_=bririlin.unity.util.StreamUtil.ReadShort(stream);
			face_img=bririlin.unity.util.StreamUtil.ReadShort(stream);
			body_img=bririlin.unity.util.StreamUtil.ReadShort(stream);
			int size=bririlin.unity.util.StreamUtil.ReadInt(stream);
			for (int i=0; i<size; i++)
			{
				int sub_size=bririlin.unity.util.StreamUtil.ReadInt(stream);
				int[] sub_command=new int[sub_size];
				for (int j=0; j<sub_size; j++)
				{
					sub_command[j]=bririlin.unity.util.StreamUtil.ReadInt(stream);
				}
				script_.AddElement(sub_command);
			}
			// A save-wide flag chooses between two vector read formats; the three positions must
			// all use the same one.
			if (apdat_.save_.ints[16] == 1)
			{
				pos=bririlin.unity.util.StreamUtil.ReadVector3D_iOS_OLD(stream);
				old_pos=bririlin.unity.util.StreamUtil.ReadVector3D_iOS_OLD(stream);
				goal_pos=bririlin.unity.util.StreamUtil.ReadVector3D_iOS_OLD(stream);
			}
			else
			{
				pos=bririlin.unity.util.StreamUtil.ReadVector3D(stream);
				old_pos=bririlin.unity.util.StreamUtil.ReadVector3D(stream);
				goal_pos=bririlin.unity.util.StreamUtil.ReadVector3D(stream);
			}
			// These ids are only stored here and are turned back into objects by Deserialize2.
			group_id=bririlin.unity.util.StreamUtil.ReadInt(stream);
			group_older=bririlin.unity.util.StreamUtil.ReadInt(stream);
			mn_p1=bririlin.unity.util.StreamUtil.ReadInt(stream);
			mn_p2=bririlin.unity.util.StreamUtil.ReadInt(stream);
			line_data=bririlin.unity.util.StreamUtil.ReadInt(stream);
			flag_=bririlin.unity.util.StreamUtil.ReadInt(stream);
			state=bririlin.unity.util.StreamUtil.ReadShort(stream);
			state_index=bririlin.unity.util.StreamUtil.ReadShort(stream);
			state_cnt=bririlin.unity.util.StreamUtil.ReadShort(stream);
			business_form=bririlin.unity.util.StreamUtil.ReadShort(stream);
			dish_num=bririlin.unity.util.StreamUtil.ReadShort(stream);
			storeEva_guest=bririlin.unity.util.StreamUtil.ReadInt(stream);
			// The order count is read as a short, matching the short written by Serialize, whereas
			// the script count above is an int.
			size=bririlin.unity.util.StreamUtil.ReadShort(stream);
			for (int ui=0; ui<size; ++ui)
			{
				int[] order=new int[2];
				order[0]=bririlin.unity.util.StreamUtil.ReadShort(stream);
				order[1]=bririlin.unity.util.StreamUtil.ReadShort(stream);
				older_menu.AddElement(order);
			}
			seb_opt=bririlin.unity.util.StreamUtil.ReadShort(stream);
			job=bririlin.unity.util.StreamUtil.ReadShort(stream);
			job_info=bririlin.unity.util.StreamUtil.ReadShort(stream);
			use_smId=bririlin.unity.util.StreamUtil.ReadShort(stream);
			use_mnId=bririlin.unity.util.StreamUtil.ReadShort(stream);
			use_tableEntranceDirect=bririlin.unity.util.StreamUtil.ReadShort(stream);
			use_chairId=bririlin.unity.util.StreamUtil.ReadShort(stream);
			size=bririlin.unity.util.StreamUtil.ReadShort(stream);
			for (int ui=0; ui<size; ++ui)
			{
				clerk_targetSmIndex.AddElement(new java.lang.JInteger(bririlin.unity.util.StreamUtil.ReadShort(stream)));
			}
			clerk_idleMode=bririlin.unity.util.StreamUtil.ReadShort(stream);
			eva_hall=bririlin.unity.util.StreamUtil.ReadInt(stream);
			eva_hall_parsent=bririlin.unity.util.StreamUtil.ReadInt(stream);
			appear_month=bririlin.unity.util.StreamUtil.ReadInt(stream);
			// Rebuilds screen_pos from the loaded world position, so the first Update does not see
			// a false on-screen move.
			Camera.ConvertGlobalToScreen(pos,screen_pos);
		}
        /// <summary>
        /// Must run after Deserialize. It maps the stored ids back to objects: groups by index into
        /// the given vector, move nodes through map.GetObj, and the table set-math through
        /// map.setmath_node.
        /// </summary>
        public void Deserialize2(java.util.Vector groups, Map map)
		{
            p_data = data.PlayerData.GetInstance();
			// When the map has no groups the figure gets none, whatever group_id was loaded.
			if (groups.Size() == 0)
			{
				group=null;
			}
			else
			{

                    if ( group_id == -1 )
                    {
                        group = null;
                    }
                    else
                    {
                        group = (Group)groups.ElementAt(group_id);
                    }
			}
			if (mn_p1 == -1)
			{
				moveNode_p1=null;
			}
			else
			{
				moveNode_p1=map.GetObj( mn_p1 );
			}
			if (mn_p2 == -1)
			{
				moveNode_p2=null;
			}
			else
			{
				moveNode_p2=map.GetObj(mn_p2);
			}
			if (use_smId == -1)
			{
				use_tableSetMath=null;
			}
			else
			{
				use_tableSetMath=map.setmath_node[use_smId];
			}
			if (use_mnId == -1)
			{
				use_tableEntranceNode=null;
			}
			else
			{
				use_tableEntranceNode=map.GetObj(use_mnId);
			}
		}
		/// <summary>
		/// Returns true while the queued script handles this frame; in that case none of the state
		/// logic, energy gain, bubble or facing updates below run for the frame.
		/// </summary>
		public bool Update() 
		{
			// The counters wrap to 0 instead of overflowing: at int.MaxValue - 1, adding 1 and
			// taking the modulus gives 0.
			frame = (frame + 1) % int.MaxValue;
			fadeInFrame_ = (fadeInFrame_ + 1) % int.MaxValue;
			if (Script() == true)
            {
                return true;
            }
			Proc_chForceReturn();
            if (state == 1)
			{
				// At the night hour the queued script is dropped and state 9 is queued in its
				// place.
				if ((bool)apdat_.frmGame_.ChBusinessNightHour())
				{
					ClearScript();
					AddCommandChangeState(9);
				}
				Map m = apdat_.GetMaps()[map_id];
				java.util.Vector pos_table = m.ps_ent_pos;
				java.util.Vector param_table = m.ps_ent_param;
				// A figure not yet in the entrance queue works out the queue slot it would take
				// and checks whether that slot falls on its path.
				int pos_index = m.ps_entrance.IndexOf(this);
				if (pos_index == -1 && m.ps_entrance.Size() > 0)
				{
					int table_index=0;
					// The slot walks through segments. For each segment except the last whose
					// length is below the remaining count, it moves on one table entry and
					// subtracts that length. Example: with 3 queued the count is 7; lengths 5 and
					// 10 give 7 > 5, so the entry is 1 with 2 left, and 2 > 10 fails.
					int check_work = m.ps_entrance.Size() + 4;
					for (int ui=0; ui<param_table.Size() - 1; ++ui)
					{
						int [] param=(int[])param_table.ElementAt(ui);
						int eva_frame=param[0];
						if (check_work > eva_frame)
						{
							table_index++;
							check_work -= eva_frame;
						}
					}
					bririlin.unity.m3d4.util3d.Vector3D[] old_temp=(bririlin.unity.m3d4.util3d.Vector3D[])pos_table.ElementAt(table_index);
					
					// Goal = segment start + step vector * remaining count, using entries 0 and 2
					// of the segment's vector array.
					goal_pos.x_=(old_temp[0].x_ + old_temp[2].x_ * check_work);
					goal_pos.z_=(old_temp[0].z_ + old_temp[2].z_ * check_work);
					// The product of the distances to the two path nodes is zero or negative when
					// the goal x lies between them (inclusive). The figure then drops its script
					// and heads to the first customer entrance node.
					if (((goal_pos.x_ - moveNode_p1.global_pos.x_) * (goal_pos.x_ - moveNode_p2.global_pos.x_)) <= 0.0f)
					{
						ClearScript();
						java.util.Vector nodes=m.GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER,false);
						MoveNode node_temp=(MoveNode)nodes.ElementAt(0);
						AddCommandMove(node_temp.data[MoveNode.INFO_ID]);
					}
				}
			}
			else if (state == 4)
			{
				// Waits until the bow animation length plus the order wait have passed, then drops
				// the script and advances to the next state.
				state_cnt++;
				if (state_cnt >= SEB_C_BOW_ANIME[2] + CLERK_OLDER_WAIT)
				{
					ClearScript();
					AddCommandChangeNextState();
				}
			}
			else if (state == 19)
			{
				state_cnt++;
			}
			else if (state == 17)
			{
                // state_cnt cycles 0 to 119 and acts as a clock for the idle head movement.
                state_cnt = (state_cnt + 1) % 120;
                if ( head_optCnt > 0 )
                {
                    --head_optCnt;
                }
                // Once a head pose has run out, a new one is chosen by the clock window. The
                // windows alternate +1 and -1, and the odds grow from 1 to 3 to 5 in later
                // windows.
                if ( head_optCnt == 0 )
                {
                    head_opt = 0;

                    if (state_cnt < 20 )
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 1 )
                        {
                            head_opt = 1;
                        }
                    }
                    else
                        if (state_cnt < 40 )
                        {
                            if (GameUtil.Random(HFMEM_RATE) < 1 )
                            {
                                head_opt = -1;
                            }
                        }
                        else
                            if (state_cnt < 60 )
                            {
                                if (GameUtil.Random(HFMEM_RATE) < 3 )
                                {
                                    head_opt = 1;
                                }
                            }
                            else
                                if (state_cnt < 80 )
                                {
                                    if (GameUtil.Random(HFMEM_RATE) < 3 )
                                    {
                                        head_opt = -1;
                                    }
                                }
                                else
                                    if (state_cnt < HFMEM_RATE )
                                    {
                                        if (GameUtil.Random(HFMEM_RATE) < 5 )
                                        {
                                            head_opt = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (GameUtil.Random(HFMEM_RATE) < 5 )
                                        {
                                            head_opt = -1;
                                        }
                                    }
                    // A chosen pose is held for 6 frames plus GameUtil.Random(10), counted down by
                    // head_optCnt.
                    if (head_opt != 0 )
                    {
                        head_optCnt = GameUtil.Random(10) + 6;
                    }
                    if (head_opt == 0 )
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 1 )
                        {
                            // Turns one step left or right and wraps into 0 to 3. Example: with
                            // direct 2, Random(2)=0 gives (2-1+4)%4=1 and Random(2)=1 gives
                            // (2+1+4)%4=3.
                            direct = (direct + (GameUtil.Random(2) * 2) - 1 + 4) % 4;
                        }
                    }
                }
				// In idle mode 1 a bubble may be raised: category 24 during business hours,
				// category 26 in the rest of the daytime.
				if (clerk_idleMode == 1)
				{
					if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[24])
					{
						if ((bool)apdat_.frmGame_.ChBusinessHour())
						{
							Proc_registFukidashi(0,24,GameUtil.Random(ef_fukiMessage[24].Length));
						}
						else if ((bool)apdat_.frmGame_.ChDaytime())
						{
							Proc_registFukidashi(0,26,GameUtil.Random(ef_fukiMessage[26].Length));
						}
					}
				}
			}
			else if (state == 30)
			{
				if (clerk_idleMode == 0 || clerk_idleMode == 1)
				{
					if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[31])
					{
						if ((bool)apdat_.frmGame_.ChBusinessHour())
						{
							Proc_registFukidashi(0,31,GameUtil.Random(ef_fukiMessage[31].Length));
						}
						else if ((bool)apdat_.frmGame_.ChDaytime())
						{
							Proc_registFukidashi(0,31,GameUtil.Random(ef_fukiMessage[31].Length));
						}
                        
					}
				}
			}
			// In these working states the clerk checks its first target set-math. If the furniture
			// is gone, or the set-math is not in the state paired with this clerk state, the clerk
			// is sent back to state 17.
			if (state == 18 || state == 19 || state == 21 || state == 22 || state == 23 || state == 24 || state == 25)
			{
				Map m = apdat_.GetMaps()[map_id];
				// The check only runs when ChClerkTargetSmIndexSize() returns false, because
				// element 0 is read below.
				if ((bool)ChClerkTargetSmIndexSize() == false)
				{
					int target_smIndex =((java.lang.JInteger)(clerk_targetSmIndex.ElementAt(0))).IntValue();
					SetMath sm = m.setmath_node[target_smIndex];
					// This branch does not return; the state comparison below is skipped when
					// the furniture is gone, so the queued flag-off is kept.
					if (sm.furniture_set == null)
					{
						ClearScript();
						AddCommandFlagOff(768);
						AddCommandChangeState(17);
					}
					int check_state=0;
					if (state == 18)
					{
						check_state=2;
					}
					else if (state == 19)
					{
						check_state=4;
					}
					else if (state == 21)
					{
						check_state=4;
					}
					else if (state == 22)
					{
						check_state=4;
					}
					else if (state == 23)
					{
						check_state=7;
					}
					else if (state == 24)
					{
						check_state=8;
					}
					else if (state == 25)
					{
						check_state=9;
					}
					if (sm.furniture_set != null && sm.state != check_state)
					{
						ClearScript();
						AddCommandChangeState(17);
					}
				}
			}
			// && binds tighter than ||, so this means (state 17 with a non-zero idle mode) or
			// state 30.
			if (state == 17 && clerk_idleMode != 0 || state == 30)
			{
				if (job == 1)
				{
					data.ClerkData cd_temp=apdat_.clerkData_[data_index];
					int old_nowEnergy=cd_temp.now_energy_;
					// Energy is kept scaled by 10000 and capped at p_energy_ * 10000.
					cd_temp.now_energy_=main.AppData.ClampMax(cd_temp.now_energy_ + ENERGY_ADD,cd_temp.p_energy_ * 10000);
					// A smaller remainder after the add means a multiple of 10000 was crossed.
					// Example: 19990 plus 20 gives 20010, and 10 < 9990, so when save flag 12 is
					// set an effect shows the whole part, 2.
					if (cd_temp.now_energy_ % 10000 < old_nowEnergy % 10000)
					{
						if (apdat_.save_.ints[12] == 1)
						{
							apdat_.AddEffectGetEnergy(map_id,0,id,(cd_temp.now_energy_ / 10000));
						}
					}
				}
			}
			Update_fukidashi();
			// The old screen position is copied before the new one is computed, so the comparison
			// sees this frame's movement.
			screen_oldPos[0]=screen_pos[0];
			screen_oldPos[1]=screen_pos[1];
			Camera.ConvertGlobalToScreen(pos,screen_pos);
			if (screen_oldPos[0] != screen_pos[0] || screen_oldPos[1] != screen_pos[1])
			{
				SetDirect(this,screen_pos,screen_oldPos);
			}
			else
			{
				// In state 12 a figure that did not move on screen this frame has bit 2 of flag_
				// cleared.
				if (state == 12)
				{
					flag_=bririlin.unity.util.BitUtil.Off(flag_, 2);
				}
			}
			return false;
		}
		/// <summary>
		/// While a bubble is on cooldown only the countdown runs; otherwise at most one bubble is
		/// tried, in priority order.
		/// </summary>
		private void Update_fukidashi() 
		{
			if (flg_effect)
			{
				effect_wait--;
				if (effect_wait <= 0)
				{
					flg_effect=false;
					effect_wait=0;
				}
			}
			else
			{
				int message_index;
				// Bit 4 of flag_ takes priority with category 0. Next, a customer at a table with
				// set-math state 2, 3 or 4 tries category 4, 5 or 6 and stops on success.
				if ((bool)bririlin.unity.util.BitUtil.Check(flag_,4) == true && GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[0])
				{
					message_index=GameUtil.Random(ef_fukiMessage[0].Length);
					Proc_registFukidashi(0,0,message_index);
				}
				else
				{
					if (use_tableSetMath != null && job == 0)
					{
						if (use_tableSetMath.state == 2)
						{
							if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[4])
							{
								message_index=GameUtil.Random(ef_fukiMessage[4].Length);
								Proc_registFukidashi(0,4,message_index);
								return;
							}
						}
						else if (use_tableSetMath.state == 3)
						{
							if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[5])
							{
								message_index=GameUtil.Random(ef_fukiMessage[5].Length);
								Proc_registFukidashi(0,5,message_index);
								return;
							}
						}
						else if (use_tableSetMath.state == 4)
						{
							if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[6])
							{
								message_index=GameUtil.Random(ef_fukiMessage[6].Length);
								Proc_registFukidashi(0,6,message_index);
								return;
							}
						}
					}
					// Only figures with no orders reach these bubbles. With bit 2 off in state 1
					// or 11 they get category 3; otherwise customers in those states get a
					// seasonal category, 8 plus the season.
					if (older_menu.Size() == 0)
					{
						if ((bool)bririlin.unity.util.BitUtil.Check(flag_,2) == false && (state == 1 || state == 11))
						{
							if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[3])
							{
								message_index=GameUtil.Random(ef_fukiMessage[3].Length);
								Proc_registFukidashi(0,3,message_index);
							}
						}
						else if (job == 0)
						{
							if (state == 1 || state == 11)
							{
								if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[8])
								{
									int season=apdat_.GetSeason(apdat_.save_.ints[2]);
									message_index=GameUtil.Random(ef_fukiMessage[8 + season].Length);
									Proc_registFukidashi(0,8 + season,message_index);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// A bubble is refused while this figure, or any member or the leader of its group, still
		/// has one active, so a group shows only one at a time.
		/// </summary>
		public void Proc_registFukidashi(int wait,int fuki_category,int fuki_index) 
		{
			if (group != null)
			{
				if (group.leader.flg_effect)
				{
					return;
				}
				for (int i=0; i<group.sub.Length; i++)
				{
					if (group.sub[i].flg_effect)
					{
						return;
					}
				}
			}
			else
			{
				if (flg_effect == true)
				{
					return;
				}
			}
			int height=0;
			if (bririlin.unity.util.Language.Japanese())
			{
				// An out-of-range message index is clamped to the last entry of the category for
				// the current language.
				if (fuki_index >= ef_fukiMessage_seb[fuki_category].Length)
				{
					fuki_index=ef_fukiMessage_seb[fuki_category].Length - 1;
				}
				int[] sprite=apdat_.resCom_.seb[71].GetSprite(ef_fukiMessage_seb[fuki_category][fuki_index],0);
				// Element 4 of the sprite data for the chosen message is passed on as the bubble
				// height.
				height=sprite[4];
			}
			else
			{
				if (fuki_index >= ef_fukiMessage_seb_en[fuki_category].Length)
				{
					fuki_index=ef_fukiMessage_seb_en[fuki_category].Length - 1;
				}
                int[] sprite=apdat_.resCom_.seb[71].GetSprite(ef_fukiMessage_seb_en[fuki_category][fuki_index],0);
				height=sprite[4];
			}
			// Category 5 bubbles show for 12 frames and all others for 40. The cooldown is set to
			// 40 in every case.
			int time=40;
			if (fuki_category == 5)
			{
				time=12;
			}
			apdat_.AddEffectHumanFukidashi(map_id,wait,time,job,fuki_category,fuki_index,height,id);
			effect_wait=40;
			flg_effect=true;
		}
		/// <summary>
		/// Unlike Proc_registFukidashi, this ignores the group and sets the cooldown to the display
		/// time: 12 for category 5, 20 for category 21, 40 otherwise.
		/// </summary>
		public void Proc_registStudyFukidashi(int wait,int fuki_category,int fuki_index) 
		{
			if (flg_effect)
			{
				return;
			}
			int num_len=ef_fukidashiMessageLen[fuki_category][fuki_index];
			int time=40;
			if (fuki_category == 5)
			{
				time=12;
			}
			else if (fuki_category == 21)
			{
				time=20;
			}
			apdat_.AddEffectStudyFukidashi(map_id,wait,time,fuki_category,fuki_index,num_len);
			effect_wait=time;
			flg_effect=true;
		}
		/// <summary>
		/// Queues a turn, a short random wait of 2 plus GameUtil.Random(time / 3), then a mini-game
		/// wait whose mode depends on the favour score.
		/// </summary>
		public void Proc_setMGWait(int direct,int time) 
		{
			int second=time / 3;
			AddCommandChangeDirect(direct);
			AddCommandWait(2 + GameUtil.Random(second));

			// The direct parameter is reused. A larger favour score makes mode 1 more likely than
			// mode 2 for the final command.
			int puff=apdat_.frmMiniGame_.GetEvaFavorImpress(0);
			if (GameUtil.Random(HFMEM_RATE) < puff)
			{
				direct=1;
			}
			else
			{
				direct=2;
			}
			AddCommandMGWait(direct,time);
		}
		/// <summary>
		/// Moves by vx and snaps to the target when it is reached or passed. Example: 100 moving
		/// +10 toward 105 gives (100-105)*(110-105) = -25 ≤ 0, so x becomes 105 and the method
		/// returns true.
		/// </summary>
		public bool Proc_mgMoveX(int pos_x,int vx) 
		{
			float old_x=(float)pos.x_;
			pos.x_ += vx;
			if (((old_x - pos_x) * (pos.x_ - pos_x)) <= 0)
			{
				pos.x_=pos_x;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Each axis is stepped and snapped on its own, and the method returns true only when both
		/// sit exactly on the target.
		/// </summary>
		public bool Proc_mgMoveXY(int pos_x,int vx,int pos_y,int vy) 
		{
			float old_x=(float)pos.x_;
			pos.x_ += vx;
			if (((old_x - pos_x) * (pos.x_ - pos_x)) <= 0)
			{
				pos.x_=pos_x;
			}
			float old_y=(float)pos.y_;
			pos.y_ += vy;
			if (((old_y - pos_y) * (pos.y_ - pos_y)) <= 0)
			{
				pos.y_=pos_y;
			}
			if (pos.x_ == pos_x && pos.y_ == pos_y)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// y changes freely by vy, for example for a jump arc; only x is snapped, and only x
		/// decides the return value.
		/// </summary>
		public bool Proc_mgMoveXJamp(int pos_x,int vx,int vy) 
		{
			pos.y_ += vy;
			float old_x=pos.x_;
			pos.x_ += vx;
			if (((old_x - pos_x) * (pos.x_ - pos_x)) <= 0)
			{
				pos.x_=pos_x;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Runs one step of the food-search sequence for the clerk at data_index; type picks the
		/// step.
		/// </summary>
		public bool Proc_fsScript(int type, int wait, int data_index) 
		{
            p_data = data.PlayerData.GetInstance();
			// Returns false without acting while wait is negative.
			if (wait < 0)
			{
				wait++;
				return false;
			}
			// Starts the clerk's bar animation: the counter begins at -16 and the speed and
			// acceleration come from SetVStop/SetAStop(-4000, 5). Bit 1 of temp_flag is then set.
			if (type == 0)
			{
				data.ClerkData cd_temp=apdat_.clerkData_[data_index];
				p_data.fs_barAni_cnt[cd_temp.fs_barAni_index]=-16;
				p_data.fs_barAni_vy[cd_temp.fs_barAni_index]=(int)GameUtil.SetVStop(-4000,5);
				p_data.fs_barAni_ay[cd_temp.fs_barAni_index]=(int)GameUtil.SetAStop(-4000,5);
				cd_temp.temp_flag=bririlin.unity.util.BitUtil.On(cd_temp.temp_flag,1);
			}
			else if (type == 1)
			{
				data.PlayerData pd_temp=data.PlayerData.GetInstance();
				data.FoodSeach fs_temp=apdat_.fs_[pd_temp.selectFs_index];
				data.ClerkData cd_temp=apdat_.clerkData_[data_index];
				//上昇開始
				int target_y=110000;
				int vy=(int)GameUtil.SetVStop(-15000,6);
				int ay=(int)GameUtil.SetAStop(-15000,6);
				// The found item for this clerk is read from getFsItemData at the clerk's
				// fs_ary_index. Element 0 is the kind and element 1 the id or amount.
				int[] get_data=(int[])pd_temp.getFsItemData.ElementAt(cd_temp.fs_ary_index);
				apdat_.AddEffectFS(4,6,10,data.PlayerData.FS_POS[3],target_y,
					vy,ay,get_data[0],get_data[1]);
				//獲得ポイント計算
				int point=data.PlayerData.FS_GET_POINT;
				//スキル計算
				int sk_num=data.Skill.GetSkillEffect(3,cd_temp);
				// The skill level adds a bonus: SCR_MANUAL_RESET for level 1, HFMEM_RATE for level
				// 2 and twice that for level 3.
				if (sk_num > 0)
				{
					if (sk_num == 1)
					{
						point += SCR_MANUAL_RESET;
					}
					else if (sk_num == 2)
					{
						point += HFMEM_RATE;
					}
					else if (sk_num == 3)
					{
						point += HFMEM_RATE * 2;
					}
				}
				// The conquest meter is capped at its maximum. The treasure is granted once per
				// trip, only when the meter is exactly full and the conquest's first entry is not
				// 2.
				fs_temp.conquest[pd_temp.selectFs_conquestIndex][1]=main.AppData.ClampMax(fs_temp.conquest[pd_temp.selectFs_conquestIndex][1] + point,fs_temp.conquestMeterMax_);
				//トレジャー報酬地図チェック
				if (!pd_temp.fs_getTresure 
				    && fs_temp.conquest[pd_temp.selectFs_conquestIndex][1] == fs_temp.conquestMeterMax_ 
				    && fs_temp.conquest[pd_temp.selectFs_conquestIndex][0] != 2)
				{
					pd_temp.fs_getTresure=true;
					pd_temp.fs_state=1;
					pd_temp.fs_cnt2=0;
					pd_temp.fs_tresureGetHumanIndex=cd_temp.fs_barAni_index;
					// The treasure effect's frame value is 42000 divided by the second entry of
					// the animation table.
					int t_frame=42000 / data.PlayerData.FS_TRESURE_ANIME[1];
					apdat_.AddEffectFSTresure(data.PlayerData.FS_TRESURE_ANIME[0],data.PlayerData.FS_TRESURE_ANIME[1],data.PlayerData.FS_TRESURE_ANIME[2],
						data.PlayerData.FS_POS[3] - 5,88000,t_frame);
				}
				//見つけたアイテムの仕分け
				if (get_data[0] == 0)
				{
					// Kinds 0 and 1 each count one find, while kind 2 adds its amount, element 1,
					// to the running total.
					pd_temp.getFsItem_now[0]++;
				}
				else if (get_data[0] == 1)
				{
					pd_temp.getFsItem_now[1]++;
				}
				else if (get_data[0] == 2)
				{
					pd_temp.getFsItem_now[2] += get_data[1];
				}
				apdat_.PlaySe(13);
			}
			else if (type == 2)
			{
				data.ClerkData cd_temp=apdat_.clerkData_[data_index];
                // Sets the first text line to a line with the clerk's name and clears the second
                // line, resetting both counters.
                p_data.fs_str[0] = form.MyFormBase.LT("<0>さん…", cd_temp.name_);
				p_data.fs_strCnt[0]=0;
                p_data.fs_str[1] = String.Empty;
				p_data.fs_strCnt[1]=0;
			}
			else if (type == 3)
			{
				data.ClerkData cd_temp=apdat_.clerkData_[data_index];
				// Fills the second line by item kind, with a food name, a menu name or a money
				// amount. Its counter starts at -4, behind the first line's 0.
				int[] get_data=(int[])p_data.getFsItemData.ElementAt(cd_temp.fs_ary_index);
				if (get_data[0] == 0)
				{
					data.Food f_temp=apdat_.food_[get_data[1]];
                    p_data.fs_str[1] = form.MyFormBase.LT("食材 <co=0064FF><0></co>を発見!!", f_temp.name_);
				}
				else if (get_data[0] == 1)
				{
					data.Menu m_temp=apdat_.menu_[get_data[1]];
                    p_data.fs_str[1] = form.MyFormBase.LT("ﾒﾆｭｰ <co=0064FF><0></co>を発見!!", m_temp.name_);
				}
				else if (get_data[0] == 2)
				{
                    p_data.fs_str[1] = form.MyFormBase.LT("資金 <co=0064FF><0></co>を発見!!", form.MyFormBase.YEN("円", (long)get_data[1]));
				}
				p_data.fs_strCnt[1]=-4;
			}
			return true;
		}
	}

}
