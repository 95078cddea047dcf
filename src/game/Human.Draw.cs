/*
 * Queues and paints one guest or staff member each frame, choosing sprite cells and pixel offsets
 * from the current animation and frame counter. Draw(g, index) culls off-screen people, picks day
 * or night shading, calls SetDrawParam and queues the person plus any carried or cooking props
 * through InsertGameObject. SetDrawParam(seb) chooses hat, head and body images for a guest or a
 * clerk and passes them to the four-argument form, which fills the shared eleven-slot draw_param
 * array. Draw(g, x, y, layer_id) reads draw_param to paint body, head and hat in an order set by
 * layer_id, plus a satisfaction badge over guests. It therefore shows whatever the most recent
 * SetDrawParam call stored.
 */
using bririlin.unity.ui;

namespace game
{
	public partial class Human
	{
		/// <summary>
		/// Queues this person for the frame; index is passed through to InsertGameObject unchanged.
		/// Props are queued with this.id instead, and their layers are offsets from the person's
		/// own layer so they sort just in front of or behind the sprite.
		/// </summary>
		public void Draw(Graphics g, int index)
		{
			// While bit 1 of flag_ is set, nothing is queued at all, not even props.
			if (bririlin.unity.util.BitUtil.Check(this.flag_, 1))
			{
				return;
			}
			// disp_pos holds the screen position used for drawing. The static-render conversion
			// goes into a shared static buffer whose y becomes the sort layer, so it must be read
			// before another Human overwrites it.
			Camera.ConvertGlobalToCamera(this.pos, this.disp_pos);
			Camera.ConvertGlobalToCamera_staticRender(this.pos, Human.camera_pos_shadow_staticRender);
			// Culls against a 20 by 30 box whose bottom centre is the feet, from x-10 to x+10 and
			// from y-30 to y, so a person partly in view is still queued.
			if (!GameUtil.ChRectHitRect(this.disp_pos[0] - 10, this.disp_pos[1] - 30, 20, 30, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.GAME_VIEW_W, form.GameForm.GAME_VIEW_H, false))
			{
				return;
			}
			// depth_off is a one-frame nudge: it is added here and cleared straight away, so a
			// caller must set it again before every Draw that needs it.
			int layer = Human.camera_pos_shadow_staticRender[1] + 1 + this.depth_off;
			this.depth_off = 0;
			// Object type 1 for guests (job 0) and 2 for clerks (job 1); other jobs also fall back
			// to 1.
			int num = 1;
			if (this.job == 1)
			{
				num = 2;
			}
			bool darkImg = false;
			// Group members take the leader's flags so a whole party gets the same shading.
			int num2 = this.flag_;
			if (this.group != null && this.group.leader.id != this.id)
			{
				num2 = this.group.leader.flag_;
			}
			// With bit 32 set, shading follows business hours, and outside them bit 1 of the map's
			// flag_; otherwise it simply follows daytime.
			if (bririlin.unity.util.BitUtil.Check(num2, 32))
			{
				if (Human.apdat_.frmGame_.ChBusinessHour())
				{
					darkImg = false;
				}
				else
				{
					Map map = Human.apdat_.GetMaps()[this.map_id];
					if (bririlin.unity.util.BitUtil.Check(map.flag_, 1))
					{
						darkImg = false;
					}
					else
					{
						darkImg = true;
					}
				}
			}
			else if (Human.apdat_.frmGame_.ChDaytime())
			{
				darkImg = false;
			}
			else
			{
				darkImg = true;
			}
			// Refreshes draw_param for the current animation before anything reads it; the 0 or 1
			// result is passed on to InsertGameObject.
			int draw_param = this.SetDrawParam(this.GetSeb());
			Human.apdat_.InsertGameObject(num, index, layer, 0, 0, 0, this.disp_pos[0], this.disp_pos[1], darkImg, draw_param);
			if (this.job == 0)
			{
				if (bririlin.unity.util.BitUtil.Check(this.flag_, 8))
				{
					// Seated guest: the order memo is placed by seat and chair. When the table set
					// carries FLG_TRAY_DISH the seat count is treated as 1, so the offset comes
					// from the single-seat row.
					int seatIndex = this.GetSeatIndex();
					SetMath setMath = this.use_tableSetMath;
					int chairId = this.GetChairId();
					if (setMath.furniture_set != null)
					{
						int seatMax = this.GetSeatMax();
						if (bririlin.unity.util.BitUtil.Check(setMath.furniture_set.flag_, Human.FLG_TRAY_DISH))
						{
							seatMax = 1;
						}
						int[][][] objOffset = setMath.GetObjOffset(1, chairId, setMath.data[5]);
						// num3 is the depth offset from the table's object offset table, added to
						// the layer so the memo sorts with the table.
						int num3 = objOffset[seatMax][seatIndex][0];
						// Chairs 0 and 1 differ only in the frame passed (1 versus 0); any other
						// chairId queues no memo.
						if (chairId == 0)
						{
							Human.apdat_.InsertGameObject(9, this.id, layer + num3, 0, 0, 1, this.disp_pos[0] + Human.HUMAN_MENU[chairId][0], this.disp_pos[1] + Human.HUMAN_MENU[chairId][1], false);
						}
						else if (chairId == 1)
						{
							Human.apdat_.InsertGameObject(9, this.id, layer + num3, 0, 0, 0, this.disp_pos[0] + Human.HUMAN_MENU[chairId][0], this.disp_pos[1] + Human.HUMAN_MENU[chairId][1], false);
						}
					}
				}
				// Fire effect for a guest with dishes: frame % 12 / 4 cycles 0,1,2 every four
				// frames, e.g. frame 17 gives 5/4 = 1. It is placed using the head x
				// (draw_param[0]) and body y (draw_param[6]) just computed.
				if (this.dish_num > 0 && bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_FIRE))
				{
					int layer_off = this.frame % 12 / 4;
					int num4 = 24;
					Human.apdat_.InsertGameObject(6, this.id, layer - 1, 38, num4, layer_off, this.disp_pos[0] + this.draw_param[0], this.disp_pos[1] + this.draw_param[6], false);
				}
			}
			else if (this.job == 1)
			{
				// Clerk carrying a tray. Water wins over empty, and empty over dish, when several
				// tray bits are set.
				if (bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_TRAY_DISH) || bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_TRAY_WATER) || bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_TRAY_NOTHING))
				{
					int layer_off2 = 0;
					if (bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_TRAY_WATER))
					{
						layer_off2 = 1;
					}
					else if (bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_TRAY_NOTHING))
					{
						layer_off2 = 2;
					}
					else if (bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_TRAY_DISH))
					{
						// A dish tray picks its frame from the number of target seats: 1 gives 0,
						// 2 gives 4, 3 gives 5, so frames 1 to 3 are never used for dishes.
						int size = this.clerk_targetSmIndex.Size();
						if (size == 1)
						{
							layer_off2 = 0;
						}
						else
						{
							layer_off2 = 4 + (size - 2);
						}
					}
					int num5 = 20;
					int num6 = 2;
					// Tray bob of 0 or 1 pixel, switching every SEB_C_WALK_ASPEED frames. It stays
					// 0 when bit 2 of flag_ is clear (SetDrawParam freezes the frame on the same
					// bit) or during seb 13.
					int num7 = this.frame % (Human.SEB_C_WALK_ASPEED * 2) / Human.SEB_C_WALK_ASPEED;
					if (!bririlin.unity.util.BitUtil.Check(this.flag_, 2) || this.GetSeb() == 13)
					{
						num7 = 0;
					}
					int num8 = 1;
					// Facing direction 3 puts the tray one layer behind the person, otherwise one
					// layer in front.
					if (this.direct == 3)
					{
						num8 = -1;
					}
					Human.apdat_.InsertGameObject(9, this.id, layer + num8, num5, num6, layer_off2, this.disp_pos[0] + Human.CLERK_TRAY[this.direct][0], this.disp_pos[1] + (num7 + Human.CLERK_TRAY[this.direct][1]), false, draw_param);
				}
				else if (this.state == 19)
				{
					if (bririlin.unity.util.BitUtil.Check(this.flag_, Human.FLG_C_MEMO))
					{
						// The memo sorts behind the person for directions 0 and 3 and in front
						// otherwise; its frame is the direction.
						int num9 = 1;
						if (this.direct == 0 || this.direct == 3)
						{
							num9 = -1;
						}
						Human.apdat_.InsertGameObject(9, this.id, layer + num9, 21, 7, this.direct, this.disp_pos[0], this.disp_pos[1], false, 1);
					}
				}
				else if (this.state == 22 && this.GetSeb() == 9 && this.draw_param[9] == 1)
				{
					int layer_off3 = 0;
					int num10 = 20;
					int num11 = 2;
					int num12 = 11;
					// Register prop: 11 layers in front, or 4 behind when facing 0 or 3. It only
					// shows while the frame lies in the same window where SetDrawParam picks body
					// frame 1.
					if (this.direct == 0 || this.direct == 3)
					{
						num12 = -4;
					}
					Human.apdat_.InsertGameObject(9, this.id, layer + num12, num10, num11, layer_off3, this.disp_pos[0] + Human.CLERK_TRAY_REGI[this.direct][0], this.disp_pos[1] + Human.CLERK_TRAY_REGI[this.direct][1], false, draw_param);
				}
				else if (this.state == 20 && this.GetSeb() == 9 && this.draw_param[9] == 1)
				{
					// Same placement as the previous register case but with prop frame 2 instead
					// of 0.
					int layer_off4 = 2;
					int num13 = 20;
					int num14 = 2;
					int num15 = 11;
					if (this.direct == 0 || this.direct == 3)
					{
						num15 = -4;
					}
					Human.apdat_.InsertGameObject(9, this.id, layer + num15, num13, num14, layer_off4, this.disp_pos[0] + Human.CLERK_TRAY_REGI[this.direct][0], this.disp_pos[1] + Human.CLERK_TRAY_REGI[this.direct][1], false, draw_param);
				}
				else if (this.GetSeb() == 15)
				{
					if (this.seb_opt == 3)
					{
						// Frying: the pan alternates frames 1 and 2 and drops one pixel on odd
						// animation indices, so it moves with the head, which SetDrawParam also
						// shifts by kitAnimeIndex % 2.
						int kitAnimeIndex = Map.GetKitAnimeIndex(0, this.frame);
						int num16 = kitAnimeIndex % 2;
						Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_FRYPAN[2], 57, 44, kitAnimeIndex % 2 + 1, this.disp_pos[0] + Human.KITCHEN_FRYPAN[0], this.disp_pos[1] + Human.KITCHEN_FRYPAN[1] + num16, false, draw_param);
						if (kitAnimeIndex >= 4 && kitAnimeIndex <= 7)
						{
							Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_FRYPAN[2], 57, 44, 4, this.disp_pos[0] + Human.KITCHEN_FRYPAN[0] + 7, this.disp_pos[1] + Human.KITCHEN_FRYPAN[1] + 2 + num16, false, draw_param);
							// For animation indices 4 to 7 a second piece is drawn with a vertical
							// hop of -4, -8, -6, -2 pixels, rising and then falling back.
							int num17 = 0;
							if (kitAnimeIndex == 4)
							{
								num17 = -4;
							}
							else if (kitAnimeIndex == 5)
							{
								num17 = -8;
							}
							else if (kitAnimeIndex == 6)
							{
								num17 = -6;
							}
							else if (kitAnimeIndex == 7)
							{
								num17 = -2;
							}
							Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_FRYPAN[2], 57, 44, 3, this.disp_pos[0] + Human.KITCHEN_FRYPAN[0] + 7, this.disp_pos[1] + Human.KITCHEN_FRYPAN[1] + 2 + num17, false, draw_param);
						}
						int num18 = 0;
						// frame % 22 gives a 22-frame cycle: 0-5 stage 0, 6-11 stage 1, 12-15
						// stage 2, 16-21 stage 3.
						if (this.frame % 22 < 6)
						{
							num18 = 0;
						}
						else if (this.frame % 22 < 12)
						{
							num18 = 1;
						}
						else if (this.frame % 22 < 16)
						{
							num18 = 2;
						}
						else
						{
							num18 = 3;
						}
						// Stage 3 draws nothing, so this sprite disappears for 6 of every 22
						// frames; stages 0 to 2 rise with y = -9, -13, -17.
						if (num18 >= 0 && num18 <= 2)
						{
							int num19 = -9 + num18 * -4;
							Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_PAN[2] + -3, 61, 48, num18, this.disp_pos[0] + Human.KITCHEN_FRYPAN[0] + 10, this.disp_pos[1] + Human.KITCHEN_FRYPAN[1] + num19 + 11, false, draw_param);
						}
					}
					else if (this.seb_opt == 4)
					{
						int kitAnimeIndex2 = Map.GetKitAnimeIndex(1, this.frame);
						Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_PAN[2], 58, 45, kitAnimeIndex2 % 2 + 2, this.disp_pos[0] + Human.KITCHEN_PAN[0], this.disp_pos[1] + Human.KITCHEN_PAN[1], false, draw_param);
						// Same rising sprite as the frying case, driven here by the pan's own
						// animation index 0 to 2.
						if (kitAnimeIndex2 >= 0 && kitAnimeIndex2 <= 2)
						{
							int num20 = -9 + kitAnimeIndex2 * -4;
							Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_PAN[2] + -3, 61, 48, kitAnimeIndex2, this.disp_pos[0] + Human.KITCHEN_PAN[0], this.disp_pos[1] + Human.KITCHEN_PAN[1] + num20, false, draw_param);
						}
					}
					else if (this.seb_opt == 5)
					{
						int kitAnimeIndex3 = Map.GetKitAnimeIndex(2, this.frame);
						Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_WATER[2], 59, 46, kitAnimeIndex3 % 2, this.disp_pos[0] + Human.KITCHEN_WATER[0], this.disp_pos[1] + Human.KITCHEN_WATER[1], false, draw_param);
					}
					else if (this.seb_opt == 6)
					{
						int kitAnimeIndex4 = Map.GetKitAnimeIndex(3, this.frame);
						Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_VEGETABLE[2], 60, 47, kitAnimeIndex4 % 2, this.disp_pos[0] + Human.KITCHEN_VEGETABLE[0], this.disp_pos[1] + Human.KITCHEN_VEGETABLE[1], false, draw_param);
					}
				}
				else if (this.GetSeb() == 16 && this.seb_opt == 7)
				{
					// The animation index uses frame % 100, while the prop frame is frame / 100,
					// e.g. frame 250 gives frame 2. Indices 6 and 7 force frame 4 instead.
					int kitAnimeIndex5 = Map.GetKitAnimeIndex(4, this.frame % 100);
					int layer_off5 = this.frame / 100;
					if (kitAnimeIndex5 == 6 || kitAnimeIndex5 == 7)
					{
						layer_off5 = 4;
					}
					Human.apdat_.InsertGameObject(6, this.id, layer + Human.KITCHEN_PACK[2] + 1, 63, 50, layer_off5, this.disp_pos[0] + Human.KITCHEN_PACK[0] + -10, this.disp_pos[1] + Human.KITCHEN_PACK[1] + -6, false, draw_param);
				}
			}
		}

		/// <summary>
		/// Plain draw with no fade handling; same as passing fromZSort false.
		/// </summary>
		public void Draw(Graphics g, int x, int y, int layer_id)
		{
			this.Draw(g, x, y, layer_id, false);
		}
		/// <summary>
		/// Paints the sprites for the draw_param values already stored. Only callers passing
		/// fromZSort true get the fade-in.
		/// </summary>
		public void Draw(Graphics g, int x, int y, int layer_id, bool fromZSort)
		{
			// For the first 15 fade frames, fadeInFrame_ is mapped from 0..15 onto an alpha of
			// 0..255 and switched on here; the matching reset sits at the end of the method.
			if (fromZSort && this.fadeInFrame_ < 15)
			{
				int num = GameUtil.RateConvert(this.fadeInFrame_, 0, 15, 0, 255, true);
				g.SetRenderMode(1, num, 255 - num);
			}
			// Keeps the last painted position in effect_pos.
			this.effect_pos[0] = x;
			this.effect_pos[1] = y;
			// Body animation 20 first gets an extra copy of its frame 0, drawn from resHuman_
			// images, underneath everything else.
			if (this.draw_param[7] == 20)
			{
				Human.apdat_.DrawSeb(g, x + this.draw_param[5], y + this.draw_param[6], Human.apdat_.resHuman_.seb[this.draw_param[7]], Human.apdat_.resHuman_.img[this.draw_param[8]], 0);
			}
			// Layer 0 paints the body and then the head on top of it; layer 1 reverses the order
			// so the body covers the head. Guest bodies come from resGuestBody_ and staff bodies
			// from resHuman_.
			if (layer_id == 0)
			{
				if (this.job == 0)
				{
					Human.apdat_.DrawSeb(g, x + this.draw_param[5], y + this.draw_param[6], Human.apdat_.resHuman_.seb[this.draw_param[7]], Human.apdat_.resGuestBody_.img[this.draw_param[8]], this.draw_param[9]);
				}
				else
				{
					Human.apdat_.DrawSeb(g, x + this.draw_param[5], y + this.draw_param[6], Human.apdat_.resHuman_.seb[this.draw_param[7]], Human.apdat_.resHuman_.img[this.draw_param[8]], this.draw_param[9]);
				}
				Human.apdat_.DrawSeb(g, x + this.draw_param[0], y - 12 + this.draw_param[1], Human.apdat_.resHuman_.seb[this.draw_param[2]], Human.apdat_.resHuman_.img[this.draw_param[3]], this.draw_param[4]);
			}
			else if (layer_id == 1)
			{
				// Head is drawn 12 pixels above its stored offset, matching the layer 0 branch.
				Human.apdat_.DrawSeb(g, x + this.draw_param[0], y - 12 + this.draw_param[1], Human.apdat_.resHuman_.seb[this.draw_param[2]], Human.apdat_.resHuman_.img[this.draw_param[3]], this.draw_param[4]);
				if (this.job == 0)
				{
					Human.apdat_.DrawSeb(g, x + this.draw_param[5], y + this.draw_param[6], Human.apdat_.resHuman_.seb[this.draw_param[7]], Human.apdat_.resGuestBody_.img[this.draw_param[8]], this.draw_param[9]);
				}
				else
				{
					Human.apdat_.DrawSeb(g, x + this.draw_param[5], y + this.draw_param[6], Human.apdat_.resHuman_.seb[this.draw_param[7]], Human.apdat_.resHuman_.img[this.draw_param[8]], this.draw_param[9]);
				}
			}
			// A hat id of -1 means no hat; guests always get -1 from SetDrawParam(seb).
			if (this.draw_param[10] != -1)
			{
				int num2 = this.direct;
				int num3 = this.GetSeb();
				// The hat sheet has one 16-pixel column per direction. Animation 15 forces column
				// 0 and 16 forces column 2, matching the head frames those animations set.
				if (num3 == 15)
				{
					num2 = 0;
				}
				else if (num3 == 16)
				{
					num2 = 2;
				}
				Image image = Human.apdat_.resHuman_.img[this.draw_param[10]];
				int height = image.GetHeight();
				// Centres the 16-pixel hat on the head x and places its bottom 21 pixels above the
				// head offset, so taller images grow upward.
				g.DrawImage(image, (float)(x + this.draw_param[0] - 8), (float)(y + this.draw_param[6] - 21 + this.draw_param[1] - height), 16 * num2, 0, 16, height);
			}
			// The badge is only drawn while a management plan is set and the 48 by 25 box above
			// the person overlaps the view.
			if (this.managePlan_id_ != -1 && GameUtil.ChRectHitRect(x - 24, y - 25, 48, 25, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.VIEW_W, form.GameForm.VIEW_H, false))
			{
				// Only guests get the badge, and only while the top form's id is 2.
				if (form.FormManager.GetInstance().GetTopForm().GetId() == 2 && this.job == 0)
				{
					// The badge sits a fixed EFF_STOREEVA_INITY above the feet.
					int num4 = y - data.PlayerData.EFF_STOREEVA_INITY;
					Human.apdat_.DrawSeb(g, x, num4, Human.apdat_.resCom_.seb[42], Human.apdat_.resCom_.img[53], 0);
					int layer = 0;
					int cell_id = 0;
					// When guest_state is 3 only the frame, number and bar are drawn, without the
					// coloured back or the face.
					if (Human.p_data.guest_state != 3)
					{
						if (this.storeEva_guest >= 80)
						{
							layer = 3;
						}
						else
						{
							layer = 5;
						}
						Human.apdat_.DrawSeb(g, x - 20, num4 - 23, Human.apdat_.resCom_.seb[42], Human.apdat_.resCom_.img[53], layer);
						// Face cell from the score: 80 and up gives 0, 60-79 gives 1, 40-79 below
						// that gives 2, under 40 gives 3; e.g. 65 gives cell 1.
						if (this.storeEva_guest >= 80)
						{
							cell_id = 0;
						}
						else if (this.storeEva_guest >= 60)
						{
							cell_id = 1;
						}
						else if (this.storeEva_guest >= 40)
						{
							cell_id = 2;
						}
						else
						{
							cell_id = 3;
						}
						Human.apdat_.DrawSeb(g, x, num4 - 23 - 1, Human.apdat_.resCom_.seb[70], Human.apdat_.resCom_.img[94], cell_id);
					}
					int num5 = this.storeEva_guest;
					// Scores under 100 are drawn as digits; exactly 100 uses a single wider cell
					// shifted 16 pixels left; anything above 100 draws no number.
					if (num5 < 100)
					{
						Human.apdat_.DrawNumImage(g, 11, (long)num5, x + 8, num4 - 21, 0, 4);
					}
					else if (num5 == 100)
					{
						Human.apdat_.DrawSeb(g, x + 8 - 16, num4 - 21, Human.apdat_.resCom_.seb[11], Human.apdat_.resCom_.img[18], 12);
					}
					// Bar width scales the score from 0..100 onto 0..40 pixels, drawn from x-20,
					// so a full bar reaches x+20; it is a 2-pixel-high strip from (4, 31) of image
					// 53.
					int num6 = GameUtil.RateConvert(num5, 0, 100, 0, 40, true);
					g.DrawImage(Human.apdat_.resCom_.img[53], (float)(x - 20), (float)(num4 - 9), 4, 31, num6, 2);
				}
			}
			// Restores normal rendering only in the same case where the fade was switched on.
			if (fromZSort && this.fadeInFrame_ < 15)
			{
				g.SetRenderMode(0, 255, 0);
			}
		}

		public void Draw_test(Graphics g)
		{
		}

		/// <summary>
		/// Chooses hat, head and body images for this person and fills draw_param through the
		/// four-argument form. Guests use face_img and body_img with hat -1; clerks read their
		/// ClerkData entry by data_index.
		/// </summary>
		public int SetDrawParam(int seb)
		{
			int num = -1;
			int num2 = 0;
			int num3 = 0;
			if (this.job == 0)
			{
				num2 = this.face_img;
				num3 = this.body_img;
			}
			else if (this.job == 1)
			{
				data.ClerkData clerkData = Human.apdat_.clerkData_[this.data_index];
				bool flag = false;
				// Hall staff (job_info 1) test job flag bit 4 and everyone else bit 2; when the
				// bit is set the clerk wears their own body image.
				if (this.job_info == 1)
				{
					if (bririlin.unity.util.BitUtil.Check(clerkData.job_.flag_, 4))
					{
						flag = true;
					}
				}
				else if (bririlin.unity.util.BitUtil.Check(clerkData.job_.flag_, 2))
				{
					flag = true;
				}
				// Clerks always take hat and head from their own data; only the body, and
				// sometimes the face, change below.
				num = clerkData.human_img_[0];
				num2 = clerkData.human_img_[1];
				if (flag)
				{
					num3 = clerkData.human_img_[2];
				}
				else
				{
					// Without the own-body bit, the body comes from the base hall or kitchen job
					// for the clerk's sex.
					if (this.job_info == 1)
					{
						num3 = Human.apdat_.job_[data.Job.BASE_JOB_HALL].human_img_[clerkData.sex_][2];
					}
					else
					{
						num3 = Human.apdat_.job_[data.Job.BASE_JOB_KITCHEN].human_img_[clerkData.sex_][2];
					}
					// Job flag bit 8 or 0x10 swaps in faceImgId_ for the head, but only on this
					// base-body path.
					if (bririlin.unity.util.BitUtil.Check(clerkData.job_.flag_, 8) || bririlin.unity.util.BitUtil.Check(clerkData.job_.flag_, 0x10))
					{
						num2 = clerkData.faceImgId_;
					}
				}
			}
			return this.SetDrawParam(num, num2, num3, seb);
		}

		/// <summary>
		/// Fills draw_param for animation seb: head x, head y, head sheet (always 4), head image,
		/// head frame, body x, body y, body sheet, body image, body frame, hat id. An unlisted seb
		/// leaves offsets, sheets and frames at 0 and returns 0.
		/// </summary>
		public int SetDrawParam(int hat_id, int head_id, int body_id, int seb)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = body_id;
			int num5 = 0;
			int num6 = 0;
			int num7 = 0;
			int num8 = 0;
			int num9 = head_id;
			int num10 = 0;
			int num11 = this.frame;
			// With bit 2 of flag_ clear the frame counter is treated as 0, so every animation
			// holds its first pose.
			if (!bririlin.unity.util.BitUtil.Check(this.flag_, 2))
			{
				num11 = 0;
			}
			// The result is 0 unless a branch clears this flag; several back-facing poses return
			// 1.
			bool flag = true;
			if (seb == 0)
			{
				int num12 = Human.SEB_H_WALK_ASPEED;
				if (this.job == 1)
				{
					num12 = Human.SEB_C_WALK_ASPEED;
				}
				num4 = body_id;
				num3 = 0 + this.direct;
				// Walk: body frame cycles 0 to 3 every num12 ticks and the head bobs 0 or 1 pixel
				// every num12 ticks. With a speed of 5 and frame 17: 17 % 20 / 5 = 3 and 17 % 10 /
				// 5 = 1.
				num5 = num11 % (num12 * 4) / num12;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = this.direct;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1] + num11 % (num12 * 2) / num12;
			}
			else if (seb == 1)
			{
				num4 = body_id;
				num3 = 5;
				// Frames 2 and 3 alternate every 6 ticks for seb_opt 1, every 3 for 2, and every
				// 12 otherwise.
				if (this.seb_opt == 1)
				{
					num5 = num11 % 12 / 6 + 2;
				}
				else if (this.seb_opt == 2)
				{
					num5 = num11 % 6 / 3 + 2;
				}
				else
				{
					num5 = num11 % 24 / 12 + 2;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				num10 = 2;
				// On frame 3 the head switches to frame 7 and moves one pixel left.
				if (num5 == 3)
				{
					num10 = 7;
					num6--;
				}
			}
			else if (seb == 2)
			{
				num4 = body_id;
				num3 = 7;
				if (this.seb_opt == 1)
				{
					num5 = num11 % 12 / 6 + 2;
				}
				else if (this.seb_opt == 2)
				{
					num5 = num11 % 6 / 3 + 2;
				}
				else
				{
					num5 = num11 % 24 / 12 + 2;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				num10 = 0;
				if (num5 == 3)
				{
					num10 = 6;
					num6++;
				}
				// Mirrors the previous case with head frame 6 and a right shift, and returns 1.
				flag = false;
			}
			else if (seb == 3 || seb == 4)
			{
				num4 = body_id;
				num3 = 5;
				if (seb == 3)
				{
					num5 = 0;
				}
				if (seb == 4)
				{
					num5 = 1;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = 2;
				if (seb == 3)
				{
					num10 = this.direct;
				}
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				// Animation 3 keeps the walking head direction and adds one pixel for direction 1;
				// animation 4 fixes the head at frame 2.
				if (seb == 3 && this.direct == 1)
				{
					num6++;
				}
			}
			else if (seb == 6 || seb == 7)
			{
				num4 = body_id;
				num3 = 7;
				if (seb == 6)
				{
					num5 = 0;
				}
				if (seb == 7)
				{
					num5 = 1;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = 0;
				if (seb == 6)
				{
					num10 = this.direct;
				}
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				flag = false;
			}
			else if (seb == 5 || seb == 8)
			{
				num4 = body_id;
				num3 = 19;
				if (seb == 5)
				{
					num5 = 0;
				}
				if (seb == 8)
				{
					num5 = 1;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = 2;
				if (seb == 8)
				{
					num10 = 0;
				}
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				if (seb == 8)
				{
					flag = false;
				}
				if (seb == 5)
				{
					num6++;
				}
			}
			else if (seb == 9)
			{
				num4 = body_id;
				if (this.job_info == 1)
				{
					num3 = 31 + this.direct;
				}
				else
				{
					num3 = 8 + this.direct;
				}
				// Register pose: body frame 1 while frame % SEB_H_REGI_ANIME[2] lies in
				// [SEB_H_REGI_ANIME[0], SEB_H_REGI_ANIME[1]), frame 0 otherwise. The sheet is 31
				// plus direction for hall staff and 8 plus direction for others.
				int num13 = num11 % Human.SEB_H_REGI_ANIME[2];
				if (num13 >= 0 && num13 < Human.SEB_H_REGI_ANIME[0])
				{
					num5 = 0;
				}
				else if (num13 >= Human.SEB_H_REGI_ANIME[0] && num13 < Human.SEB_H_REGI_ANIME[1])
				{
					num5 = 1;
				}
				else
				{
					num5 = 0;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = this.direct;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				// During frame 1 the head is nudged one pixel toward the facing side, plus one
				// down for directions 0 and 3.
				if (num5 == 1)
				{
					if (this.direct == 0)
					{
						num6++;
						num7++;
					}
					else if (this.direct == 1)
					{
						num6++;
					}
					else if (this.direct == 2)
					{
						num6--;
					}
					else if (this.direct == 3)
					{
						num6--;
						num7++;
					}
				}
			}
			else if (seb == 10)
			{
				num4 = body_id;
				num3 = 12;
				if (this.direct == 3)
				{
					num3 = 13;
				}
				num5 = 1;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				// Bow: BOW_HEAD_F picks the lowered head while frame % SEB_C_BOW_ANIME[2] lies in
				// the bow window. Direction 3 uses sheet 13, shifts the head left and returns 1.
				int num14 = num11 % Human.SEB_C_BOW_ANIME[2];
				int num15 = 0;
				if (num14 >= Human.SEB_C_BOW_ANIME[0] && num14 < Human.SEB_C_BOW_ANIME[1])
				{
					num15 = 1;
				}
				num10 = Human.BOW_HEAD_F[this.direct][num15];
				if (num3 == 12)
				{
					num6 += 3;
					num7 += 4;
				}
				else if (num3 == 13)
				{
					num6 += -7;
					num7 += 2;
					flag = false;
				}
			}
			else if (seb == 11)
			{
				num4 = body_id;
				num3 = 18;
				// Cleaning cycle: num16 is three times the sum of the four phase lengths. The
				// first half uses frames 0 and 1 and the second half 2 and 3, each split by its
				// phase length within blocks of num16 / 6.
				int num16 = (Human.SEB_C_CELAN_ANIME[0] + Human.SEB_C_CELAN_ANIME[1] + Human.SEB_C_CELAN_ANIME[2] + Human.SEB_C_CELAN_ANIME[3]) * 3;
				int num17 = num11 % num16;
				int num18;
				if (num17 < num16 / 2)
				{
					// E.g. with four phases of 4: num16 = 48, blocks of 8; tick 5 gives frame 1,
					// tick 30 gives 30 % 8 = 6, not under 4, so frame 3.
					num18 = num17 % (num16 / 6);
					if (num18 < Human.SEB_C_CELAN_ANIME[0])
					{
						num5 = 0;
					}
					else
					{
						num5 = 1;
					}
				}
				else
				{
					num18 = num17 % (num16 / 6);
					if (num18 < Human.SEB_C_CELAN_ANIME[2])
					{
						num5 = 2;
					}
					else
					{
						num5 = 3;
					}
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				num10 = 1;
				if (num5 == 2 || num5 == 3)
				{
					num10 = 2;
				}
			}
			else if (seb == 12)
			{
				num4 = body_id;
				num3 = 6;
				num5 = 0;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = 2;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
			}
			else if (seb == 13)
			{
				num4 = body_id;
				num3 = 21;
				num5 = this.direct;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = this.direct;
				if (this.head_opt != 0 && this.state == 17)
				{
					// Turns the head by head_opt while in state 17; adding 4 keeps the result in 0
					// to 3, e.g. direction 0 with head_opt -1 gives 3.
					num10 = (num10 + this.head_opt + 4) % 4;
				}
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
			}
			else if (seb == 14)
			{
				num4 = body_id;
				num3 = 22;
				num5 = 0;
				if (this.direct == 3)
				{
					num5 = 1;
				}
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num10 = this.direct;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				// In state 19 a head_opt of 1 shows the lowered head once, then head_opt is reset
				// to 0, so this call changes the person's state as well as draw_param.
				if (this.head_opt == 1 && this.state == 19)
				{
					num10 = Human.BOW_HEAD_F[this.direct][1];
					if (this.direct == 1)
					{
						num6 += 2;
						num7 += 2;
					}
					else if (this.direct == 3)
					{
						num6 += -4;
						num7++;
					}
					this.head_opt = 0;
				}
			}
			else if (seb == 15)
			{
				num4 = body_id;
				num3 = 20;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				if (this.seb_opt == 3)
				{
					// Cooking: body frame alternates 1 and 2 with the kitchen animation, and the
					// head sits one pixel left and drops one pixel on odd indices to follow the
					// body.
					int kitAnimeIndex = Map.GetKitAnimeIndex(0, num11);
					num5 = kitAnimeIndex % 2 + 1;
					num6 = num + Human.head_off[seb][0] - 1;
					num7 = num2 + Human.head_off[seb][1] + kitAnimeIndex % 2 + 3;
				}
				else if (this.seb_opt == 4)
				{
					int kitAnimeIndex2 = Map.GetKitAnimeIndex(1, num11);
					num5 = kitAnimeIndex2 % 2 + 1;
					num6 = num + Human.head_off[seb][0] - 1;
					num7 = num2 + Human.head_off[seb][1] + kitAnimeIndex2 % 2 + 3;
				}
				else if (this.seb_opt == 5)
				{
					int kitAnimeIndex3 = Map.GetKitAnimeIndex(2, num11);
					num5 = kitAnimeIndex3 % 2 + 1;
					num6 = num + Human.head_off[seb][0] - 1;
					num7 = num2 + Human.head_off[seb][1] + kitAnimeIndex3 % 2 + 3;
				}
				else if (this.seb_opt == 6)
				{
					int kitAnimeIndex4 = Map.GetKitAnimeIndex(3, num11);
					num5 = kitAnimeIndex4 % 2 + 1;
					num6 = num + Human.head_off[seb][0] - 1;
					num7 = num2 + Human.head_off[seb][1] + kitAnimeIndex4 % 2 + 3;
				}
				else if (this.seb_opt == 7)
				{
					num5 = num11 % 6 / 3 + 2;
				}
				else if (this.seb_opt == 8)
				{
					num5 = num11 % 6 / 3 + 2;
				}
				num10 = 0;
			}
			else if (seb == 16)
			{
				num4 = body_id;
				num3 = 29;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				// Only seb_opt 7 animates here; any other option keeps body frame 0 and zero head
				// offsets.
				if (this.seb_opt == 7)
				{
					int kitAnimeIndex5 = Map.GetKitAnimeIndex(4, num11);
					num5 = kitAnimeIndex5 % 2;
					num6 = num + Human.head_off[seb][0];
					num7 = num2 + Human.head_off[seb][1];
					if (num5 == 1)
					{
						num6 += -1;
						num7++;
					}
				}
				num10 = 2;
			}
			else if (seb == 17)
			{
				num4 = body_id;
				num3 = 26;
				if (this.direct == 2)
				{
					num3 = 27;
				}
				data.PlayerData playerData = data.PlayerData.GetInstance();
				// The frame period comes from the player's study rank when it is 0 to 2 and falls
				// back to 4 otherwise; frames 0 and 1 alternate every num19 ticks.
				int num19 = 4;
				if (playerData.study_studyRank >= 0 && playerData.study_studyRank <= 2)
				{
					num19 = data.PlayerData.SSRANK_VALUE[playerData.study_studyRank][3];
				}
				num5 = num11 % (num19 * 2) / num19;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				num10 = this.direct;
			}
			else if (seb == 18)
			{
				num4 = body_id;
				if (this.job_info == 1)
				{
					num3 = 30;
				}
				else
				{
					num3 = 28;
				}
				num5 = 0;
				num = Human.body_off[seb][0];
				num2 = Human.body_off[seb][1];
				num8 = 4;
				num6 = num + Human.head_off[seb][0];
				num7 = num2 + Human.head_off[seb][1];
				num10 = 2;
			}
			// The slot order here is the layout the Draw overloads read back, so both must change
			// together.
			this.draw_param[0] = num6;
			this.draw_param[1] = num7;
			this.draw_param[2] = num8;
			this.draw_param[3] = num9;
			this.draw_param[4] = num10;
			this.draw_param[5] = num;
			this.draw_param[6] = num2;
			this.draw_param[7] = num3;
			this.draw_param[8] = num4;
			this.draw_param[9] = num5;
			this.draw_param[10] = hat_id;
			// Returns 0 for the poses that leave the flag set and 1 for those that cleared it;
			// Draw passes this to InsertGameObject.
			if (flag)
			{
				return 0;
			}
			return 1;
		}
	}
}
