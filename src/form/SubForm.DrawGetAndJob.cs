/*
 * Draws one frame of the sub-window popup chosen by type_. It walks an if-else chain of type
 * constants and hands any type it does not match to _draw3. Each branch looks up its entry in the
 * apdat_ tables through an index field (furnitureSet_index, guest_index, menu_index,
 * clerkData_index, job_index or recipe_index) and paints the window, sprites and text onto the
 * shared Graphics g. Animation depends only on frame_ (and frame2_ for the graph), compared
 * against anime_getTable, anime_jobChange and the FADE_TIME constants. page_, select_ and
 * scrollValue_ choose the sub-page, the highlighted row and the list offset. Touch regions are
 * registered with surface.GameView.AddTouch in the same pass as the graphics they sit on.
 */
using System;
using data;
using game;
using java.lang;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using UnityEngine.UI;
using Object = System.Object;

namespace form
{
	public partial class SubForm:MyFormBase
	{

		/// <summary>
		/// The if-else chain is nested, so each call runs exactly one type branch, or _draw3 when
		/// no type matches. Nothing is returned, and the only state changed outside g is the set of
		/// touch entries added through GameView.
		/// </summary>
		private void _draw2_2(Graphics g)
		{
			// The position scratch variables all start at 0. Each branch reassigns them, and baseY
			// is reused for several sections within a single branch.
			int initial = 0;
			int baseX = initial;
			int rowY;
			int subPos = baseX;
			int baseY = baseX;
			int iconX = baseX;
			// font is read from g once, before any PushFontSize call. It is used only to measure
			// the width of the recipe title further down.
			Font font = g.GetFont(null);
			if (type_ == TYPE_GET_TABLE)
			{
				// The guest and new-menu branches make the same window and box calls, so these
				// three event popups share one frame layout.
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				data.FurnitureSet furnitureSet = apdat_.furnitureSet_[furnitureSet_index];
				iconX = 77;
				baseY = 72;
				g.DrawImage(apdat_.resCom_.img[130], 30f, (float) (baseY - 4));
				g.DrawImage(apdat_.resCom_.img[73], (float) iconX, (float) (baseY - 2));
				// After frame_ passes the last entry of anime_getTable, the two arrow sprites
				// switch between frames 3 and 4 using blink. Before that point they stay on fixed
				// frames 0 and 1.
				if (frame_ > anime_getTable[anime_getTable.Length - 1])
				{
					int blink = 0;
					// Operator precedence reads this as (frame_ % 6) * 2 < 6, which holds for
					// remainders 0 to 2. Frame 8 gives 2*2=4, so blink is 1. Frame 10 gives 4*2=8,
					// so blink is 0. The arrows change every three frames.
					if (frame_ % 6*2 < 6)
					{
						blink = 1;
					}
					apdat_.DrawSeb(g, iconX + 110, baseY + 69, apdat_.resCom_.seb[33],
						apdat_.resCom_.img[200], blink + 3);
					apdat_.DrawSeb(g, iconX - 22, baseY + 69, apdat_.resCom_.seb[62],
						apdat_.resCom_.img[199], blink + 3);
				}
				else
				{
					apdat_.DrawSeb(g, iconX + 110, baseY + 69, apdat_.resCom_.seb[33],
						apdat_.resCom_.img[200], 0);
					apdat_.DrawSeb(g, iconX - 22, baseY + 69, apdat_.resCom_.seb[62],
						apdat_.resCom_.img[199], 1);
				}
				// This clip keeps Draw_furnitureSet inside the icon area. PopClip straight after
				// it restores the earlier clip, so each ClipRect here must keep its matching
				// PopClip.
				g.ClipRect(82f, 73f, 82f, 67f, true);
				Draw_furnitureSet(g, iconX + 58, baseY + 20, furnitureSet, null);
				g.PopClip();

				baseY = 176;
				// The clip height comes from RateConvert, given frame_ over anime_getTable[0] to
				// [1] with bounds 0 and 13, one text line tall. The message is uncovered downward
				// from baseY as frame_ advances through that window.
				int revealHeight = game.GameUtil.RateConvert(frame_, anime_getTable[0], anime_getTable[1], 0, 13, true);
				g.SetColor(SC_WINDOW_BLACK);
				g.ClipRect(0f, baseY, 240f, revealHeight, true);
				// The two branches differ only in the template: the Japanese one has a space
				// between the name and を.
				if(Jp())
				{
					g.DrawString(LT("<0> を手に入れました", furnitureSet.name_), 120f, (float) baseY, 2);
				}
				else {
					g.DrawString(LT("<0>を手に入れました", furnitureSet.name_), 120f, (float) baseY, 2);
				}
				g.PopClip();
				surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
			}
			else
			{
				if (type_ == TYPE_GET_GUEST)
				{
					apdat_.DrawWindow(g, 222, 170, 0, "イベント");
					apdat_.DrawBox(g, 15, 139, 224, 202);

					data.Guest guest = apdat_.guest_[guest_index];
					iconX = 77;
					baseY = 72;
					g.DrawImage(apdat_.resCom_.img[130], 30f, (float) (baseY - 4));
					g.DrawImage(apdat_.resCom_.img[73], (float) iconX, (float) (baseY - 2));

					// animate is a local set to true, so once the intro window ends the mini
					// characters get the real elapsed frame count.
					bool animate = true;
					subPos = 143;
					int[] charaX = new int[]
						{54, 188};
					for (int i = 0; i < 2; i++)
					{
						int delay = 0;
						// Before anime_getTable[1] each mini character is drawn with frame -1.
						// After that it gets the frames elapsed since that point, and delay is 0.
						// For example, frame_ equal to anime_getTable[1] + 5 passes 5. The index i
						// gives x 54 or 188 and the 0/1 argument.
						if (frame_ < anime_getTable[1])
						{
							p_data.Draw_miniChara(g, charaX[i], subPos, -1, i%2, true);
						}
						else
						{
							p_data.Draw_miniChara(g, charaX[i], subPos, frame_ - anime_getTable[1] - delay, i%2, animate);
						}
					}
					// The guest figure is centred at x 120, 51 pixels below the icon row, and uses
					// the guest's id_.
					game.HumanManager.Draw_human(g, tempDisp_human, 120, baseY + 51, guest.id_, 0, 2, true, null, 0);


					baseY = 168;
					// The reveal bounds are 0 to 29, which covers two lines drawn at baseY and
					// baseY+16. The second line is uncovered only after the first.
					int revealHeight = game.GameUtil.RateConvert(frame_, anime_getTable[0], anime_getTable[1], 0, 29,
						true);
					g.SetColor(SC_WINDOW_BLACK);
					g.ClipRect(0f, baseY, 240f, revealHeight, true);
					g.DrawString(LT("<0>さんが", guest.name_), 120f, (float) baseY, 2);
					g.DrawString("来店できるようになりました。", 120f, (float) (baseY + 16), 2);
					g.PopClip();
					surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
				}
				else
				{
					if (type_ == TYPE_GET_NEWMENU)
					{
						apdat_.DrawWindow(g, 222, 170, 0, "イベント");
						apdat_.DrawBox(g, 15, 139, 224, 202);

						data.Menu menu = apdat_.menu_[menu_index];
						iconX = 77;
						baseY = 72;
						g.DrawImage(apdat_.resCom_.img[130], 30f, (float) (baseY - 4));
						g.DrawImage(apdat_.resCom_.img[73], (float) iconX, (float) (baseY - 2));

						bool animate = true;
						subPos = 143;
						int[] charaX = new int[]
							{54, 188};
						for (int i = 0; i < 2; i++)
						{
							int delay = 0;
							if (frame_ < anime_getTable[1])
							{
								p_data.Draw_miniChara(g, charaX[i], subPos, -1, i%2, true);
							}
							else
							{
								p_data.Draw_miniChara(g, charaX[i], subPos, frame_ - anime_getTable[1] - delay, i%2, animate);
							}
						}
						// Menu icons come from a sheet with 15 icons of 16 pixels per row. For
						// example, icon_ 17 takes source x 2*16=32 and y 1*16=16. Every menu and
						// food icon in this method uses the same arithmetic.
						g.DrawImage(apdat_.resCom_.img[112], 112f, (float) (baseY + 51 - 16),
							(int) (menu.icon_%15)*16, (int) (menu.icon_/15)*16, 16, 16);


						baseY = 168;
						int revealHeight = game.GameUtil.RateConvert(frame_, anime_getTable[0], anime_getTable[1], 0, 29,
							true);
						g.SetColor(SC_WINDOW_BLACK);
						g.ClipRect(0f, baseY, 240f, revealHeight, true);
						g.DrawString(LT("<0>を", menu.name_), 120f, (float) baseY, 2);
						g.DrawString("手に入れました。", 120f, (float) (baseY + 16), 2);
						g.PopClip();
						surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
					}
					else
					{
						if (type_ == TYPE_JOB_CHANGE)
						{
							// clerk supplies the figure and the starting values. job is read only
							// from anime_jobChange[4] on, when the status grid changes to the new
							// job's values.
							data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
							data.Job job = apdat_.job_[job_index];
							apdat_.DrawWindow(g, 222, 169, 0, "イベント");
							apdat_.DrawBox(g, 15, 141, 224, 187);
							baseX = 30;
							baseY = 71;
							g.DrawImage(apdat_.resCom_.img[130], 30f, (float) baseY);

							game.HumanManager.Draw_clerk(g, tempDisp_human, 120, baseY + 71, clerk.id_, 13, 2,
								clerk.jobInfo_, false, clerk.job_);

							// subPos 120 is the horizontal centre of the bar sprite. barWidth/2 =
							// 12 moves every piece 12 pixels left of it.
							subPos = 120;
							baseY += 71;
							int barWidth = 25;
							int barHeight = 29;
							// The bar animation runs in phases keyed on anime_jobChange: it grows
							// from [0] to [1], shakes at full height from [1] to [2], and shrinks
							// from [2] to [3].
							if (frame_ < anime_jobChange[0])
							{
							}
							else
							{
								if (frame_ < anime_jobChange[1])
								{
									// extend goes from 0 toward 22 across the window. The bar is
									// drawn as a 4-pixel base from source row 25, plus a top slice
									// 3+extend tall from source row 0. The top slice sits at
									// baseY-4-3-extend, so its bottom always meets the top of the
									// base.
									int extend = game.GameUtil.RateConvert(frame_, anime_jobChange[0], anime_jobChange[1], 0,
										22, true);
									g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2), (float) (baseY - 4), 0,
										25, 25, 4);
									g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2),
										(float) (baseY - 4 - 3 - extend), 0, 0, 25, 3 + extend);
								}
								else
								{
									if (frame_ < anime_jobChange[2])
									{
										// Each 25-frame cycle is cut into five steps of 5 frames.
										// For example, 7 frames into the phase gives 7%25/5 = 1,
										// so shakeX is -1. 17 frames gives 3, so shakeX is +1.
										// Steps 0, 2 and 4 leave the bar centred.
										int shakeStep = (frame_ - anime_jobChange[1])%25/5;
										int shakeX = 0;
										if (shakeStep == 1)
										{
											shakeX = -1;
										}
										else
										{
											if (shakeStep == 3)
											{
												shakeX = 1;
											}
										}
										// At full height the sprite has three pieces: a 4-pixel
										// base, a 3-pixel cap at baseY-29 and a 22-pixel body at
										// baseY-26 (3+22+4 = 29). Only the body is moved by
										// shakeX, so the cap and base stay still while the middle
										// wobbles.
										g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2), (float) (baseY - 4), 0,
											25, 25, 4);
										g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2),
											(float) (baseY - 29), 0, 0, 25, 3);
										g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2 + shakeX),
											(float) (baseY - 26), 0, 3, 25, 22);
									}
									else
									{
										if (frame_ < anime_jobChange[3])
										{
											// This is the same two-piece draw used while growing,
											// with the bounds reversed (22 to 0), so the bar
											// shrinks back into its base.
											int extend = game.GameUtil.RateConvert(frame_, anime_jobChange[2], anime_jobChange[3],
												22, 0, true);
											g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2), (float) (baseY - 4), 0,
												25, 25, 4);
											g.DrawImage(apdat_.resCom_.img[76], (float) (subPos - barWidth/2),
												(float) (baseY - 4 - 3 - extend), 0, 0, 25, 3 + extend);
										}
										else
										{
											if (frame_ < anime_jobChange[4])
											{
											}
										}
									}
								}
							}
							// The speech bubble appears from the midpoint of anime_jobChange[3]
							// and [4]. For example, 100 and 120 give frame 110.
							if (frame_ >= (anime_jobChange[3] + anime_jobChange[4])/2)
							{
								if (Jp())
								{

									// The Japanese bubble is built from two end caps (frames 0 and
									// 1 of seb[23]) and a 60-pixel middle slice taken from img[37]
									// at source x 36-30=6, all centred on x 120. Other languages
									// use Draw_fukidashi.
									int bubbleWidth = 60;
									baseY = 87;
									apdat_.DrawSeb(g, 120 - bubbleWidth/2 - 6, baseY, apdat_.resCom_.seb[23],
										apdat_.resCom_.img[37], 0);
									apdat_.DrawSeb(g, 120 + bubbleWidth/2, baseY, apdat_.resCom_.seb[23],
										apdat_.resCom_.img[37], 1);
									g.DrawImage(apdat_.resCom_.img[37], (float) (120 - bubbleWidth/2),
										(float) baseY, 36 - bubbleWidth/2, 0, bubbleWidth, 21);

									g.SetColor(SC_WINDOW_BLACK);
									g.DrawString("がんばるぞ", 120f, (float) (baseY + 3), 2);
								}
								else {
									baseY = 87;
									apdat_.Draw_fukidashi(g, "がんばるぞ", 120, baseY);
								}
							}

							baseY = 178;
							g.SetColor(SC_WINDOW_BLACK);
							// ステータスを表示するよ
							int[] values = clerk.disp_v_nonSkill;
							// Until anime_jobChange[4] the grid shows disp_v_nonSkill. From that
							// frame on it shows GetDispValue for the new job, so the values change
							// at that point.
							if (frame_ >= anime_jobChange[4])
							{
								values = clerk.GetDispValue(job);
							}
							// The four stats fill a 2x2 grid: i%2 picks the column (x 21 or 120)
							// and i/2 picks the row (y 157 or 178). For example, i=3 lands at
							// (120, 178). Each cell is a 91x16 frame with a 40-pixel label area
							// and a gauge after it.
							for (int i = 0; i < 4; i++)
							{
								subPos = 21 + i%2*99;
								baseY = 157 + i/2*21;
								g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
								g.DrawRect(subPos, baseY, 91f, 16f);
								g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
								g.FillRect(subPos + 1, baseY + 1, 40f, 15f);
								g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
								g.DrawLine(subPos + 1 + 40, baseY, subPos + 1 + 40, baseY + 15, 1f);
								g.SetColor(SC_WINDOW_BLUE);
								// Other languages draw the labels at size 10 (size 9 for the
								// fourth) and 1 pixel lower. Each PushFontSize is paired with
								// BackFontSize so the next cell starts from the earlier size.
								if(Jp())
								{
									g.DrawString(ClerkData.PARAM_STR[i], (float) (subPos + 1 + 20), (float) (baseY + 3), 2);
								}
								else {
									int offsetY = 1;
									int fontSize = 10;
									if (i == 3)
									{
										fontSize = 9;
									}
									PushFontSize(g, fontSize);
									g.DrawString(ClerkData.PARAM_STR[i], (float) (subPos + 1 + 20),
										(float) (baseY + 3 + offsetY), 2);
									BackFontSize(g);
								}
								int gauge = 0;
								// The fourth stat is scaled from the range 3..99 and the others
								// from 0..999. All of them map to a gauge width bounded by 0 and
								// 49 pixels, drawn at subPos+42.
								if (i == 3)
								{
									gauge = game.GameUtil.RateConvert(values[i], 3, 99, 0, 49, true);
								}
								else
								{
									gauge = game.GameUtil.RateConvert(values[i], 0, 999, 0, 49, true);
								}
								g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
								g.FillRect(subPos + 42, baseY + 1, gauge, 15f);
								g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
								// The numbers are drawn only after frame_ reaches the last entry
								// of anime_jobChange. Until then only the gauges show.
								if (frame_ >= anime_jobChange[anime_jobChange.Length - 1])
								{
									apdat_.DrawNumImage(g, 14, (long) values[i], subPos + 68, baseY + 4, 0, 2);
								}
							}

							baseY = 202;
							// The 了解 message is passed as inactive until the last animation frame
							// is reached, the same point at which the numbers appear.
							bool active = false;
							if (frame_ >= anime_jobChange[anime_jobChange.Length - 1])
							{
								active = true;
							}
							Draw_btmMsg(g, "了解", baseY - 2, active, active);

							apdat_.DrawEffectSubWin(g);
						}
						else
						{
							// This is the skill-slot screen for one clerk. select_ places the
							// cursor on one of the three slots.
							if (type_ == TYPE_JOB_CHANGE_SETSKILL)
							{
								data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
								apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
								apdat_.DrawBox(g, 16, 79, 224, 177);
								baseY = 75;
								// A nowStoreIndex of -1 means the clerk has no store. In that case
								// only the name and the 控室 label are drawn. Otherwise the store
								// icon is drawn using nowStoreIndex as the sprite frame, followed
								// by the job info string.
								if (clerk.nowStoreIndex != -1)
								{
									apdat_.DrawSeb(g, 23, baseY - 3, apdat_.resCom_.seb[55],
										apdat_.resCom_.img[70], clerk.nowStoreIndex);
									g.SetColor(SC_WINDOW_BLACK);
									g.DrawString(clerk.name_, 48f, (float) baseY);
									if(Jp()) {
										g.SetColor(SC_WINDOW_BLUE);
										g.DrawString("担当", 147f, (float) baseY);
										g.SetColor(SC_WINDOW_BLACK);
										g.DrawString(ClerkData.JOBINFO_STR[clerk.jobInfo_], 183f, (float) baseY);
									}
									else
									{
										int offsetY = 1;
										PushFontSize(g, 10);
										g.SetColor(SC_WINDOW_BLUE);
										g.DrawString("担当", 147f, (float) (baseY + offsetY));
										g.SetColor(SC_WINDOW_BLACK);
										g.DrawString(ClerkData.JOBINFO_STR[clerk.jobInfo_], 173f, (float) (baseY + offsetY));
										BackFontSize(g);
									}

								}
								else
								{
									g.SetColor(SC_WINDOW_BLACK);
									g.DrawString(clerk.name_, 48f, (float) baseY);
									if(Jp()) {
										g.DrawString("控室", 165f, (float) baseY);
									}
									else {
										int offsetY = 1;
										PushFontSize(g, 10);
										g.DrawString("控室", 155f, (float) (baseY + offsetY));
										BackFontSize(g);
									}
								}
								g.SetColor(SC_WINDOW_BLUE);
								g.DrawString("タッチでｽｷﾙを変更", 120f, 195f, 2);
								g.SetColor(SC_WINDOW_BLACK);
								g.DrawString("装備スキル", 120f, 95f, 2);
								subPos = 49;
								// English moves the slot column 7 pixels right. The final subPos
								// is also used for the divider line and the cursor x after the
								// loop.
								if (En())
								{
									subPos += 7;
								}
								for (int slot = 0; slot < 3; slot++)
								{
									// The slots are 25 pixels apart, at y 108, 133 and 158.
									baseY = 108 + 25*slot;
									g.DrawImage(apdat_.resCom_.img[110], (float) subPos, (float) baseY, 56, 0,
										145, 26);
									// The touch area is 40 pixels wider than the 145-pixel slot
									// image and starts 30 pixels to its left. Its value ORs the
									// slot index into 131072, so slots 0 to 2 register 131072,
									// 131073 and 131074.
									int touchMargin = 40;
									surface.GameView.AddTouch(g, 27, subPos - touchMargin/2 - 10, baseY, 145 + touchMargin,
										26, (131072 | slot));
									// skill_equipId holds -1 for an empty slot. skill then stays
									// null, and the slot shows 設定なし instead of a name and level.
									int skillId = clerk.skill_equipId[slot];
									data.Skill skill = null;
									if (skillId != -1)
									{
										skill = apdat_.skill_[skillId];
									}
									// The marker next to slot 0 depends on the clerk's job
									// (learn_skillId[0] not -1), not on the equipped skill.
									if (slot == 0 && clerk.job_.learn_skillId[0] != -1)
									{
										g.DrawImage(apdat_.resCom_.img[90], 18f, (float) (baseY + 2));
									}
									if (skill == null)
									{
										g.SetColor(SC_WINDOW_GRAY);
										g.DrawString("設定なし", (float) (subPos + 52), (float) (baseY + 7), 2);
									}
									else
									{
										g.SetColor(SC_WINDOW_BLACK);
										g.DrawString(skill.dispName_, (float) (subPos + 52), (float) (baseY + 7), 2);
									}
									if (skill != null)
									{
										int savedSize = 0;
										int offsetY = 0;
										int offsetX = 0;
										// For zh-CN the Lv label uses a new 8-point Font, moved 3
										// pixels left and 3 down. Afterwards a new Font sized to
										// savedSize, which was read from the first new Font before
										// it was resized, is set on g.
										if (Language.GetLanguageCode() == "zh-CN")
										{
											Font smallFont = new Font();
											savedSize = smallFont.GetSize();
											smallFont.SetSize(8, true);
											g.SetFont(smallFont);
											offsetY = 3;
											offsetX = -3;
										}
										g.SetColor(Graphics.GetColorOfRGB(227, 234, 237));
										g.DrawString("Lv", (float) (subPos + 113 + offsetX), (float) (baseY + 7 + offsetY));
										if (Language.GetLanguageCode() == "zh-CN")
										{
											Font normalFont = new Font();
											normalFont.SetSize(savedSize, true);
											g.SetFont(normalFont);
										}
										// The level digits start 14 pixels right of the Lv label.
										apdat_.DrawNumImage(g, 3, skill.lv_, subPos + 113 + 14, baseY + 6);
									}
								}
								g.SetColor(Graphics.GetColorOfRGB(242, 204, 198));

								g.DrawLine(subPos - 1, 108f, subPos - 1, 183f, 1f);
								// The cursor sits right of the slot images, at y 121 + 25*select_.
								// For example, select_ 2 gives 171.
								apdat_.resCom_.seb[30].Draw(g, (float) (subPos + 150), (float) (113 + 25*select_ + 8),
									apdat_.resCom_.img, -1);
							}
							else
							{
								if (type_ == TYPE_JOB_MASTER)
								{
									data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
									apdat_.DrawWindow(g, 222, 170, 0, "イベント");
									apdat_.DrawBox(g, 15, 139, 224, 202);

									baseX = 30;
									baseY = 67;
									g.DrawImage(apdat_.resCom_.img[130], 30f, (float) baseY);

									// frame_%12/6 alternates between sprite frames 0 (remainders 0
									// to 5) and 1 (remainders 6 to 11).
									int frameIndex = frame_%12/6;
									apdat_.DrawSeb(g, 120, baseY + 34, apdat_.resCom_.seb[58],
										apdat_.resCom_.img[71], frameIndex);
									game.HumanManager.Draw_clerk(g, tempDisp_human, 120, baseY + 71, clerk.id_, 13, 1,
										clerk.jobInfo_, false, clerk.job_);


									baseY = 176;
									g.SetColor(SC_WINDOW_BLACK);
									// Pages 0 and 1 show the textLay_ message. Any later page
									// shows the two choices instead.
									if (page_ == 0 || page_ == 1)
									{
										textLay_.Draw(g, 24f, 125f);
										surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
									}
									else
									{
										baseY = 168;
										// select_ 1 highlights このままにする. Any other value highlights
										// 転職する.
										bool accept = true;
										if (select_ == 1)
										{
											accept = false;
										}
										Draw_btmMsg_touch(g, "転職する", 120, baseY - 2, accept, accept, 0);
										Draw_btmMsg_touch(g, "このままにする", 120, baseY + 18 - 2, !accept, !accept, 1);
									}
								}
								else
								{
									// This is the menu-development scene with the clerk chosen in
									// PlayerData.menuDev_selectClerk. page_ decides whether the
									// clerk and icon rise in, hold, or drop back.
									if (type_ == TYPE_NEW_DISH)
									{
										apdat_.DrawWindow(g, 222, 170, 0, "イベント");
										apdat_.DrawBox(g, 15, 139, 224, 202);

										baseX = 30;
										baseY = 62;
										g.DrawImage(apdat_.resCom_.img[130], 30f, (float) (baseY + 5));
										g.DrawImage(apdat_.resCom_.img[73], 74f, (float) (baseY + 5 + 2));

										// On page 1, step rises from 0 to 10 over frames 0 to 10.
										// On page 2 the bounds are reversed. On other pages step
										// stays 0 and the clerk is drawn standing still with pose
										// 13.
										int step = 0;
										if (page_ == 1)
										{
											step = game.GameUtil.RateConvert(frame_, 0, 10, 0, 10, true);
										}
										else
										{
											if (page_ == 2)
											{
												step = game.GameUtil.RateConvert(frame_, 0, 10, 10, 0, true);
											}
										}
										int offset = 0;
										int velocity;
										int accel;
										if (step != 0)
										{
											offset = 0;
											velocity = (int) game.GameUtil.SetVStop(-8000, 10);
											accel = (int) game.GameUtil.SetAStop(-8000, 10);
											// offset is the sum of velocity + accel*k for k = 1 to
											// step, in thousandths of a pixel, so /1000 turns it
											// into pixels. Velocity and acceleration come from
											// SetVStop and SetAStop with -8000 over 10 steps.
											// While moving, the clerk uses pose 18.
											offset = velocity*step + accel*step*(step + 1)/2;
											game.HumanManager.Draw_clerk(g, tempDisp_human, 120,
												baseY + 71 + offset/1000, PlayerData.menuDev_selectClerk.id_, 18, 2,
												PlayerData.menuDev_selectClerk.jobInfo_, false, PlayerData.menuDev_selectClerk.job_);
										}
										else
										{
											game.HumanManager.Draw_clerk(g, tempDisp_human, 120, baseY + 71,
												PlayerData.menuDev_selectClerk.id_, 13, 2, PlayerData.menuDev_selectClerk.jobInfo_,
												false, PlayerData.menuDev_selectClerk.job_);
										}

										// On page 1 the menu icon starts only after frame 10, once
										// the clerk's step window has run out. On page 2 it is
										// drawn at the final step 10, so it stays in place.
										step = 0;
										if (page_ == 1)
										{
											step = AppData.ClampMax(frame_ - 10, 10);
										}
										else
										{
											if (page_ == 2)
											{
												step = 10;
											}
										}
										if (step > 0)
										{
											velocity = (int) game.GameUtil.SetVStop(-12000, 10);
											accel = (int) game.GameUtil.SetAStop(-12000, 10);
											offset = velocity*step + accel*step*(step + 1)/2;
											data.Menu menu = apdat_.menu_[menu_index];
											g.DrawImage(apdat_.resCom_.img[112], 112f, (float) (baseY + 26 + offset/1000),
												(int) (menu.icon_%15)*16, (int) (menu.icon_/15)*16, 16, 16);
										}
										if (page_ == 2)
										{
											// On page 2 frame_%28/7 runs through sprite frames 0
											// to 3, each held for 7 frames.
											step = frame_%28/7;
											apdat_.DrawSeb(g, 120, baseY + 36, apdat_.resCom_.seb[51],
												apdat_.resCom_.img[64], step);
										}

										// The prop row sits at x 129 and y baseY+66 = 128. Its
										// pieces are drawn relative to those values.
										subPos = 129;
										rowY = baseY + 43 + 23;
										g.DrawImage(apdat_.resCom_.img[122], (float) (subPos - 39), (float) (rowY - 10));
										apdat_.DrawSeb(g, subPos, rowY, apdat_.resCom_.seb[39],
											apdat_.resCom_.img[121], 0);
										apdat_.DrawSeb(g, subPos + 14, rowY, apdat_.resCom_.seb[38],
											apdat_.resCom_.img[120], 0);
										apdat_.DrawSeb(g, subPos + 14, rowY - 10, apdat_.resCom_.seb[38],
											apdat_.resCom_.img[120], 1);


										baseY = 176;
										g.SetColor(SC_WINDOW_BLACK);
										// The text layout is drawn at y 129, just below the prop
										// row.
										textLay_.Draw(g, 24f, 129f);
										surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
									}
									else
									{
										// 「新規メニューの完成!!」
										if (type_ == TYPE_NEW_DISH_INFO)
										{
											data.Menu menu = apdat_.menu_[menu_index];
											apdat_.DrawWindow(g, 222, 170, 0, "完成");
											// The two boxes are drawn only on page 0. Page 1 draws
											// its own boxes further down.
											if (page_ == 0)
											{
												apdat_.DrawBox(g, 15, 70, 224, 119);
												apdat_.DrawBox(g, 15, 120, 224, 187);
											}

											baseY = 67;
											g.SetColor(SC_WINDOW_BLACK);
											g.DrawString("新メニューの完成!!", 120f, (float) baseY, 2);

											data.ClerkData leftClerk;
											data.ClerkData rightClerk;
											// The two clerks are read from p_data.clerks at
											// subWin_topClerkId and the next index, as JInteger
											// indices into clerkData_. The list must therefore
											// hold at least subWin_topClerkId+2 entries.
											leftClerk = apdat_.clerkData_[((JInteger) p_data.clerks.ElementAt(p_data.subWin_topClerkId)).
												IntValue()];
											rightClerk = apdat_.clerkData_[
												((JInteger) p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
											// The clip is a 15-pixel strip starting at the heading
											// line, so only the top part of each clerk figure
											// shows beside the heading.
											g.ClipRect(0f, baseY, 240f, 15f, true);
											game.HumanManager.Draw_clerk(g, tempDisp_human, 42, baseY + 26,
												leftClerk.id_, 13, 1, leftClerk.jobInfo_, false, leftClerk.job_);
											game.HumanManager.Draw_clerk(g, tempDisp_human, 198, baseY + 26, rightClerk.id_, 13, 2,
												rightClerk.jobInfo_, false, rightClerk.job_);
											g.PopClip();

											if (page_ == 0)
											{
												// 新メニュー
												baseX = 30;
												baseY = 86;
												g.SetColor(Graphics.GetColorOfRGB(220, 225, 228));
												g.FillRect(baseX + 54, baseY + 9, 24f, 24f);
												g.DrawImage(apdat_.resCom_.img[112], (float) (baseX + 58), (float) (baseY + 13),
													(int) (menu.icon_%15)*16, (int) (menu.icon_/15)*16, 16, 16);
												g.SetColor(SC_WINDOW_BLACK);
												g.DrawString(menu.name_, 119f, (float) (baseY + 10));
												Draw_star(g, baseX + 87, baseY + 26, menu.rank_, 6);

												// This uses the same three-on, three-off blink as
												// the furniture popup, driving the paired arrows.
												int blink = 0;
												if (frame_%6*2 < 6)
												{
													blink = 1;
												}
												// カーソル
												apdat_.DrawSeb(g, baseX + 166, baseY + 41, apdat_.resCom_.seb[33],
													apdat_.resCom_.img[200], blink + 3);
												// Flip mode 1 is set only for the left arrow and
												// reset to 0 straight after, so the draws that
												// follow are not affected by it.
												g.SetFlipMode(1);
												apdat_.DrawSeb(g, baseX + 14, baseY + 41, apdat_.resCom_.seb[33],
													apdat_.resCom_.img[200], blink + 5);
												g.SetFlipMode(0);
												surface.GameView.AddTouch(g, 32, 223, 131,
													apdat_.resCom_.seb[28], 0, 851969,
													bririlin.unity.surface.TouchOption.Create().Margin(30, 50, 30, 30));

												baseX = 60;
												baseY = 141;
												g.SetColor(SC_WINDOW_BLUE);
												g.DrawString("販売価格", (float) baseX, (float) baseY, 2);
												g.DrawString("味", (float) baseX, (float) (baseY + 19), 2);
												g.DrawString("魅力", (float) baseX, (float) (baseY + 38), 2);
												g.SetColor(SC_WINDOW_BLACK);
												subPos = baseX + 140;
												rowY = baseY;
												// The price grade selects the sprite frame of
												// seb[43]. Taste and charm grades come from the
												// study points and appear 19 and 38 pixels lower.
												int grade = data.Menu.GetPriceGrade(menu.GetMenuPrice());
												// カーソル
												apdat_.DrawSeb(g, subPos, rowY + 12, apdat_.resCom_.seb[43],
													apdat_.resCom_.img[55], grade);

												grade = data.Menu.GetMenuPGrade(p_data.study_pt_taste);
												apdat_.DrawSeb(g, subPos, rowY + 12 + 19, apdat_.resCom_.seb[43],
													apdat_.resCom_.img[55], grade);
												grade = data.Menu.GetMenuPGrade(p_data.study_pt_charm);
												apdat_.DrawSeb(g, subPos, rowY + 12 + 38,
													apdat_.resCom_.seb[43], apdat_.resCom_.img[55],
													grade);

												// 数値
												subPos = baseX + 95;
												rowY = baseY + 19;
												// Study points are stored scaled by 1000. For
												// example, 12345 is displayed as 12.
												apdat_.DrawNumImage(g, 6, (p_data.study_pt_taste/1000), subPos, rowY, 0, 4);
												apdat_.DrawNumImage(g, 6, (p_data.study_pt_charm/1000), subPos, rowY + 19, 0, 4);

												subPos = baseX + 96;
												rowY = baseY;
												// Japanese draws the price with comma grouping and
												// adds yen sprite frame 12. Other languages call
												// DrawMoney_en at a position 8 pixels further right.
												if(Jp())
												{
													apdat_.DrawNumImageComma(g, 6, menu.GetMenuPrice(), subPos - 9, rowY, 0, 1, 4);
													apdat_.DrawSeb(g, subPos - 9, rowY, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
												}else {
													apdat_.DrawMoney_en(g,6,menu.GetMenuPrice(),subPos -9+8,rowY,0,0,4);
												}
											}
											else
											{
												if (page_ == 1)
												{
													// 材料ボックス
													apdat_.DrawBox(g, 14, 71, 134, 186);
													// グラフ
													baseX = -2;
													baseY = 11;
													// The graph animation is driven by frame2_, not
													// frame_. It compares mdev_graphParam1 with
													// mdev_graphParam2.
													DrawGraph_menuElement(g, baseX, baseY, PlayerData.mdev_graphParam1,
														PlayerData.mdev_graphParam2, frame2_);

													surface.GameView.AddTouch(g, 32, 19, 129,
														apdat_.resCom_.seb[28], 3, 851968,
														bririlin.unity.surface.TouchOption.Create().Margin(50, 30, 30, 30));
													apdat_.DrawBox(g, 136, 71, 227, 186);
													baseX = 144;
													baseY = 86;
													int[] values = menu.v_param_;
													for (int i = 0; i < 8; i++)
													{
														rowY = baseY + 14*i;
														apdat_.DrawSeb(g, baseX - 2, rowY, apdat_.resCom_.seb[57],
															apdat_.resCom_.img[82], i);
														g.SetColor(SC_WINDOW_BLACK);
														int numColor = 0;
														// Each of the eight parameters gets its digit colour
														// from comparing the two graph arrays. For example,
														// param2 5 against param1 3 gives colour 6, equal
														// values give 14, and a lower param2 gives 12.
														if (PlayerData.mdev_graphParam2[i] > PlayerData.mdev_graphParam1[i])
														{
															numColor = 6;
														}
														else
														{
															if (PlayerData.mdev_graphParam2[i] == PlayerData.mdev_graphParam1[i])
															{
																numColor = 14;
															}
															else
															{
																numColor = 12;
															}
														}
														apdat_.DrawNumImage(g, numColor, values[i], baseX + 77, rowY + 1, 0, 4);
														g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
														g.DrawRect(baseX - 6, rowY - 1, 85f, 13f);
													}
												}
											}

											baseY = 202;
											Draw_btmMsg(g, "了解", baseY - 2);

											apdat_.DrawEffectSubWin(g);
										}
										else
										{
											// This branch draws only clerk names, with no touch
											// regions.
											if (type_ == TYPE_CLERK_LIST)
											{
												apdat_.DrawWindow(g, 230, 192, 0, "給料");
												apdat_.DrawBox(g, 13, 65, 228, 199);

												baseX = 50;
												baseY = 50;
												// Every clerk from scrollValue_ to the end of ary1
												// is drawn, 16 pixels apart starting at y 50. For
												// example, scrollValue_ 2 puts entry 2 at y 50 and
												// entry 3 at y 66.
												for (int i = scrollValue_; i < ary1.Size(); i++)
												{
													int row = i - scrollValue_;
													data.ClerkData clerk = (data.ClerkData) ary1.ElementAt(i);
													rowY = baseY + 16*row;
													g.SetColor(SC_WINDOW_BLACK);
													g.DrawString(clerk.name_, (float) (baseX + 10), (float) rowY);
												}
											}
											else
											{
												// 画面遷移初めにフェードアウトするよ
												if (type_ == TYPE_REFORM)
												{
													// totalTime covers the fade-in, the hold and the
													// fade-out: FADE_TIME_V + FADE_TIME_WAIT +
													// FADE_TIME_V frames. Subtracting the graphics
													// origin places the rectangle at screen x 0 and
													// GameForm.VIEW_Y, so it covers the whole view.
													int totalTime = FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V;
													baseX = 0 - g.GetOriginX();
													baseY = GameForm.VIEW_Y - g.GetOriginY();
													int width = GameForm.VIEW_W;
													int height = GameForm.VIEW_H;
													int fadeMode = 1;
													// fadeMode is set to 1 just above, so the fade draws
													// black at the computed alpha. Alpha comes from
													// RateConvert over frames 0 to 30 with bounds 0 and
													// 255. Nothing is drawn while alpha is 0.
													if (frame_ <= FADE_TIME_V)
													{
														int alpha = game.GameUtil.RateConvert(frame_, 0, 30, 0, 255, true);
														if (alpha > 0)
														{
															// アルファを変更した座標の四角形を描写する
															if (fadeMode == 0)
															{
																g.SetRenderMode(2, alpha, 255);
																g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
																g.FillRect(baseX, baseY, width, height);
																g.SetRenderMode(0, 255, 0);
															}
															else
															{
																g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, alpha));
																g.FillRect(baseX, baseY, width, height);
																g.SetRenderMode(0, 255, 0);
															}
														}
													}
													else
													{
														// The last FADE_TIME_V frames before totalTime fade
														// out, with bounds 255 to 0. In this type every
														// other frame, including the hold and any frame at
														// or after totalTime, gets an opaque black fill.
														if (frame_ >= totalTime - FADE_TIME_V && frame_ < totalTime)
														{
															int alpha = game.GameUtil.RateConvert(frame_, totalTime - FADE_TIME_V, totalTime,
																255, 0, true);
															if (alpha > 0)
															{
																if (fadeMode == 0)
																{
																	g.SetRenderMode(2, alpha, 255);
																	g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
																	g.FillRect(baseX, baseY, width, height);
																	g.SetRenderMode(0, 255, 0);
																}
																else
																{
																	g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, alpha));
																	g.FillRect(baseX, baseY, width, height);
																	g.SetRenderMode(0, 255, 0);
																}
															}
														}
														else
														{
															g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
															g.FillRect(baseX, baseY, width, height);
														}
													}
												}
												else
												{
													// Opening, moving and extending a store use the same
													// timing as TYPE_REFORM. Here the hold is tested
													// explicitly, and once frame_ reaches totalTime
													// nothing is drawn.
													if (type_ == TYPE_STORE_NEWOPEN || type_ == TYPE_STORE_MOVE ||
													    type_ == TYPE_STORE_EXTEND)
													{
														int totalTime = FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V;
														baseX = 0 - g.GetOriginX();
														baseY = GameForm.VIEW_Y - g.GetOriginY();
														int width = GameForm.VIEW_W;
														int height = GameForm.VIEW_H;
														int fadeMode = 1;
														if (frame_ <= FADE_TIME_V)
														{
															int alpha = game.GameUtil.RateConvert(frame_, 0, 30, 0, 255, true);
															if (alpha > 0)
															{
																// 白(255,255,255)
																if (fadeMode == 0)
																{
																	g.SetRenderMode(2, alpha, 255);
																	g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
																	g.FillRect(baseX, baseY, width, height);
																	g.SetRenderMode(0, 255, 0);
																}
																else
																{
																	g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, alpha));
																	g.FillRect(baseX, baseY, width, height);
																	g.SetRenderMode(0, 255, 0);
																}
															}
														}
														else
														{
															if (frame_ > FADE_TIME_V && frame_ < totalTime - FADE_TIME_V)
															{
																g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
																g.FillRect(baseX, baseY, width, height);
															}
															else
															{
																if (frame_ >= totalTime - FADE_TIME_V && frame_ < totalTime)
																{
																	int alpha = game.GameUtil.RateConvert(frame_, totalTime - FADE_TIME_V,
																		totalTime, 255, 0, true);
																	if (alpha > 0)
																	{
																		// 白(255,255,255)
																		if (fadeMode == 0)
																		{
																			g.SetRenderMode(2, alpha, 255);
																			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
																			g.FillRect(baseX, baseY, width, height);
																			g.SetRenderMode(0, 255, 0);
																		}
																		else
																		{
																			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0, alpha));
																			g.FillRect(baseX, baseY, width, height);
																			g.SetRenderMode(0, 255, 0);
																		}
																	}
																}
																else
																{
																}
															}
														}
													}
													else
													{
														if (type_ == TYPE_MEDAL_GET)
														{
														}
														else
														{
															if (type_ == TYPE_CLERK_JOBOFFER)
															{
																// page_ is also the index into ary1, and the title
																// shows it counting from 1. For example, page_ 0
																// with 5 entries gives 1 and 5, joined by a tab into
																// the single argument for <0> and <1>.
																data.ClerkData clerk = (data.ClerkData) ary1.ElementAt(page_);
																data.Job job = clerk.job_;
																apdat_.DrawWindow(g, 222, 170, 0,
																	LT("求人募集 <0>/<1>", ((page_ + 1) + "\t" + ary1.Size())));
																apdat_.DrawBox(g, 34, 104, 212, 126);
																apdat_.DrawBox(g, 15, 128, 224, 187);

																// The two arrow touch regions move outward with
																// frame_%20/5 (0 to 3): the left one goes from x 49
																// to 46 and the right from 188 to 191. They register
																// values 16 and 18.
																surface.GameView.AddTouch(g, 1,
																	49 - frame_%20/5,
																	54, apdat_.resCom_.seb[28],
																	3, 16);
																surface.GameView.AddTouch(g, 1, 188 + frame_%20/5, 54,
																	apdat_.resCom_.seb[28], 0, 18);

																// 名前
																baseY = 121;
																g.SetColor(SC_WINDOW_BLACK);
																g.DrawString(clerk.name_, 120f, (float) baseY, 2);
																g.SetColor(SC_WINDOW_BLUE);
																g.DrawString("タッチで交渉開始", 120f, 202f, 2);
																baseY = 112;
																game.HumanManager.Draw_clerk(g, tempDisp_human, 120, baseY, clerk.id_, 13,
																	2, clerk.jobInfo_, false, clerk.job_, clerk.sex_);
																baseY = 184;
																// This uses the same 2x2 stat grid as the job-change
																// screen, starting at y 144. Values always come from
																// the clerk's current job, and the digits are drawn
																// as text.
																int[] values = clerk.GetDispValue(job);
																for (int i = 0; i < 4; i++)
																{
																	subPos = 21 + i%2*99;
																	baseY = 144 + i/2*21;
																	g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
																	g.DrawRect(subPos, baseY, 91f, 16f);
																	g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
																	g.FillRect(subPos + 1, baseY + 1, 40f, 15f);
																	g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
																	g.DrawLine(subPos + 1 + 40, baseY,
																		subPos + 1 + 40, baseY + 15, 1f);
																	g.SetColor(SC_WINDOW_BLUE);
																	g.DrawString(ClerkData.PARAM_STR[i], (float) (subPos + 1 + 20),
																		(float) (baseY + 3), 2);
																	// The ternaries apply the same scale as the
																	// job-change gauges: 3..99 for the fourth stat and
																	// 0..999 for the rest, mapped to a width bounded by
																	// 0 and 49.
																	int gauge = game.GameUtil.RateConvert(values[i], (i == 3) ? 3 : 0, (i == 3) ? 99 : 999, 0,
																		49, true);
																	g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
																	g.FillRect(subPos + 42, baseY + 1, gauge, 15f);
																	g.SetColor(Graphics.GetColorOfRGB(92, 51,
																		51));
																	g.DrawString(string.Empty + values[i], (float) (subPos + 68),
																		(float) (baseY + 3), 2);
																}
															}
															else
															{
																if (type_ == TYPE_PUMPKIN)
																{
																	apdat_.DrawWindow(g, 222, 165, 0, "パンプキン商会");
																	apdat_.DrawBox(g, 16, 75, 224, 177);
																	apdat_.DrawBox(g, 16, 178, 224, 200);
																	// The clip cuts a 16x18 window, so only that part of
																	// the frame-1 sprite drawn at (31, 95) shows beside
																	// the title.
																	g.ClipRect(23f, 68f, 16f, 18f, true);
																	apdat_.DrawSeb(g, 31, 95,
																		apdat_.resCom_.seb[65], apdat_.resCom_.img[198],
																		1);
																	g.PopClip();

																	baseY = 71;
																	g.SetColor(SC_WINDOW_BLACK);
																	if(Jp())
																	{
																		g.DrawString("名称", 51f, (float) baseY);
																		g.DrawString("残り", 118f, (float) baseY);
																		g.DrawString("価格", 179f, (float) baseY);
																	}
																	else {
																		g.DrawString("名称", 51f, (float) baseY);
																		g.DrawString("残り", 138f, (float) baseY);
																		g.DrawString("価格", 187f, (float) baseY);
																	}

																	// 商品一覧
																	baseX = 20;
																	baseY = 90;
																	// Rows before scrollValue_ are skipped and the loop
																	// stops after 6 visible rows. For example,
																	// scrollValue_ 2 shows entries 2 to 7 at y 90 to
																	// 170. Each entry is an int pair: a food index and
																	// the remaining count.
																	for (int i = 0; i < p_data.pumpkin_sellItem.Size(); i++)
																	{
																		// row is the on-screen position. The touch value ORs
																		// the list index i, not row, into 131072, so a touch
																		// identifies the entry even while scrolled.
																		int row = i - scrollValue_;
																		if (row < 0)
																		{
																			continue;
																		}
																		if (row >= 6)
																		{
																			break;
																		}
																		rowY = baseY + 16*row;
																		int[] item = (int[]) p_data.pumpkin_sellItem.ElementAt(i);
																		data.Food food = apdat_.food_[item[0]];
																		g.DrawImage(apdat_.resCom_.img[111], (float) baseX, (float) rowY,
																			(int) (food.icon_%15)*16, (int) (food.icon_/15)*16, 16, 16);
																		if (i == select_)
																		{
																			g.SetColor(SC_WINDOW_SELECT);
																			g.FillRect(baseX + 16, rowY, 183f, 16f);
																		}
																		surface.GameView.AddTouch(g, 11, baseX + 16, rowY, 183, 16,
																			(131072 | i), bririlin.unity.surface.TouchOption.Create(16)
																			.Margin(10, 10, 0, 0));
																		g.SetColor(SC_WINDOW_BLACK);
																		if(Jp())
																		{
																			g.DrawString(food.name_, (float) (baseX + 20), (float) (rowY + 2));
																		}
																		else {
																			PushFontSize(g,10);
																			g.DrawString(food.name_, (float) (baseX + 20), (float) (rowY + 2+1));
																			BackFontSize(g);
																		}
																		// A remaining count of 0 shows 品切れ in red in place
																		// of the count digits.
																		if (item[1] == 0)
																		{
																			g.SetColor(SC_WINDOW_RED);
																			if(Jp())
																			{
																				g.DrawString("品切れ", (float) (baseX + 118 + 9), (float) (rowY + 2),
																					4);
																			}else {
																				PushFontSize(g,10);
																				g.DrawString("品切れ", (float) (baseX + 118 + 9 -4 +12), (float) (rowY + 2+1),
																					2);
																				BackFontSize(g);
																			}
																		}
																		else
																		{
																			if(Jp())
																			{
																				apdat_.DrawNumImage(g, 14, item[1], baseX + 118 + 9, rowY + 4, 0, 4);
																			}else {
																				apdat_.DrawNumImage(g, 14, item[1], baseX + 118 + 9+12, rowY + 4, 0, 4);
																			}
																		}
																		g.SetColor(SC_WINDOW_BLACK);
																		if(Jp())
																		{
																			g.DrawString(YEN("円", food.price_), (float) (baseX + 188 + 9),
																				(float) (rowY + 2), 4);
																		}
																		else {
																			PushFontSize(g,10);
																			g.DrawString(YEN("円", food.price_), (float) (baseX + 188 + 9),
																				(float) (rowY + 2+1), 4);
																			BackFontSize(g);
																		}
																		// The marker at the left edge is drawn only for
																		// foods whose state_ is 0 and whose haveNum_ is 0.
																		if (food.state_ == 0 && food.haveNum_ == 0)
																		{
																			g.DrawImage(apdat_.resCom_.img[91],
																				(float) (baseX - 3), (float) (rowY + 6));
																		}
																	}
																	// The scroll bar gets size-1 as its maximum and 6 as
																	// the number of visible rows, matching the loop's
																	// window.
																	apdat_.DrawVerticalScroll2(g, 225, 87, 4, 103,
																		scrollValue_, (p_data.pumpkin_sellItem.Size() - 1), 6);
																	// The footer reads the entry at select_, so select_
																	// has to be a valid index into pumpkin_sellItem even
																	// when that row is scrolled out of view.
																	int[] selected = (int[]) p_data.pumpkin_sellItem.ElementAt(select_);
																	data.Food selectedFood = apdat_.food_[selected[0]];
																	baseY = 196;
																	g.SetColor(SC_WINDOW_BLACK);
																	g.DrawString(LT("<0>個所持しています", selectedFood.haveNum_), 120f, (float) baseY,
																		2);
																	DrawEnExplainNotes(g, null, selectedFood);
																}
																else
																{
																	if (type_ == TYPE_RECIPE_GET)
																	{
																		apdat_.DrawWindow(g, 222, 140, 0, "新規レシピ");
																		apdat_.DrawBox(g, 12, 87, 228, 172);

																		// 名称
																		data.Recipe recipe = apdat_.recipe_[recipe_index];
																		data.Menu newMenu = apdat_.menu_[recipe.new_menu_];
																		data.Menu baseMenu = apdat_.menu_[recipe.menu_];
																		data.Food foodA = null;
																		data.Food foodB = null;
																		// foodA_ and foodB_ use -1 for no ingredient. The
																		// food then stays null, and its row is skipped
																		// below.
																		if (recipe.foodA_ != -1)
																		{
																			foodA = apdat_.food_[recipe.foodA_];
																		}
																		if (recipe.foodB_ != -1)
																		{
																			foodB = apdat_.food_[recipe.foodB_];
																		}
																		int offsetY = 1;

																		PushFontSize(g, 10);
																		baseY = 81;
																		string title = LT("<0>の作り方", newMenu.name_);
																		// The title is centred on x 120 over the icon plus
																		// the text: 16 pixels of icon, a 2-pixel gap and the
																		// string width. The text begins 18 pixels after the
																		// icon's left edge.
																		int titleWidth = 18 + font.StringWidth(title);
																		g.DrawImage(apdat_.resCom_.img[112], (float) (120 - titleWidth/2), (float) baseY,
																			(int) (newMenu.icon_%15)*16, (int) (newMenu.icon_/15)*16, 16, 16);
																		g.SetColor(SC_WINDOW_BLACK);
																		g.DrawString(title, (float) (120 - titleWidth/2 + 16 + 2),
																			(float) (baseY + 2 + offsetY));
																		BackFontSize(g);

																		// Japanese puts the new marker at a fixed x 28.
																		// Other languages place it 26 pixels left of the
																		// centred title.
																		if (recipe.new_)
																		{
																			if(Jp())
																			{
																				g.DrawImage(apdat_.resCom_.img[91], 28f,
																					(float) (baseY + 3));
																			}else {
																				g.DrawImage(apdat_.resCom_.img[91], (float) (120 - titleWidth/2 - 26),
																					(float) (baseY + 3));
																			}
																		}


																		// 材料名
																		subPos = 31;
																		rowY = 109;
																		// Row 0 is the base menu and rows 1 and 2 are foodA
																		// and foodB, 25 pixels apart from y 109. A null food
																		// skips its row with continue, which also skips its
																		// + sign.
																		for (int i = 0; i < 3; i++)
																		{
																			baseY = rowY + 25*i;

																			if (i == 1)
																			{
																				if (foodA == null)
																				{
																					continue;
																				}
																			}
																			else
																			{
																				if (i == 2)
																				{
																					if (foodB == null)
																					{
																						continue;
																					}
																				}
																			}

																			// The + sign is drawn 10 pixels above each
																			// ingredient row, in the gap between it and the row
																			// before.
																			if (i != 0)
																			{
																				// +
																				apdat_.DrawSeb(g, subPos + 4,
																					baseY + 15 - 25,
																					apdat_.resCom_.seb[6],
																					apdat_.resCom_.img[13], 14);
																			}

																			// もっているか
																			bool owned = false;
																			if (i == 0)
																			{
																				// The base menu counts as owned whenever its state_
																				// is not 0.
																				if (baseMenu.state_ != 0)
																				{
																					owned = true;
																				}
																			}
																			else
																			{
																				if (i == 1)
																				{
																					// An ingredient counts as owned if it is in stock or
																					// is currently picked in either menuDev_selectFood
																					// slot. For example, haveNum_ 0 with slot 1 holding
																					// the same id gives count 1, so it counts as owned.
																					int count = foodA.haveNum_;
																					if (PlayerData.menuDev_selectFood[0] != null &&
																					    PlayerData.menuDev_selectFood[0].id_ == foodA.id_)
																					{
																						count++;
																					}
																					if (PlayerData.menuDev_selectFood[1] != null &&
																					    PlayerData.menuDev_selectFood[1].id_ == foodA.id_)
																					{
																						count++;
																					}
																					if (count > 0)
																					{
																						owned = true;
																					}
																				}
																				else
																				{
																					if (i == 2)
																					{
																						int count = foodB.haveNum_;
																						if (PlayerData.menuDev_selectFood[0] != null &&
																						    PlayerData.menuDev_selectFood[0].id_ == foodB.id_)
																						{
																							count++;
																						}
																						if (PlayerData.menuDev_selectFood[1] != null &&
																						    PlayerData.menuDev_selectFood[1].id_ == foodB.id_)
																						{
																							count++;
																						}
																						if (count > 0)
																						{
																							owned = true;
																						}
																					}
																				}
																			}


																			// メニュー
																			if (i == 0)
																			{
																				g.DrawImage(apdat_.resCom_.img[112], (float) subPos, (float) baseY,
																					(int) (baseMenu.icon_%15)*16, (int) (baseMenu.icon_/15)*16, 16,
																					16);
																			}
																			else
																			{
																				if (i == 1)
																				{
																					// 素材
																					g.DrawImage(apdat_.resCom_.img[111], (float) subPos,
																						(float) baseY, (int) (foodA.icon_%15)*16,
																						(int) (foodA.icon_/15)*16, 16, 16);
																				}
																				else
																				{
																					if (i == 2)
																					{
																						// 素材
																						g.DrawImage(apdat_.resCom_.img[111], (float) subPos,
																							(float) baseY, (int) (foodB.icon_%15)*16,
																							(int) (foodB.icon_/15)*16, 16, 16);
																					}
																				}
																			}

																			// Owned rows are drawn in blue and missing ones in
																			// gray. The status text after them uses blue or red.
																			if (owned)
																			{
																				g.SetColor(SC_WINDOW_BLUE);
																			}
																			else
																			{
																				g.SetColor(SC_WINDOW_GRAY);
																			}
																			if (i == 0)
																			{
																				g.DrawString(baseMenu.name_, (float) (subPos + 16 + 2), (float) (baseY + 2));
																			}
																			else
																			{
																				if (i == 1)
																				{
																					g.DrawString(foodA.name_, (float) (subPos + 16 + 2), (float) (baseY + 2));
																				}
																				else
																				{
																					if (i == 2)
																					{
																						g.DrawString(foodB.name_, (float) (subPos + 16 + 2),
																							(float) (baseY + 2));
																					}
																				}
																			}

																			if (owned)
																			{
																				g.SetColor(SC_WINDOW_BLUE);
																				g.DrawString("もってる", (float) (subPos + 152),
																					(float) (baseY + 2), 2);
																			}
																			else
																			{
																				g.SetColor(SC_WINDOW_RED);
																				g.DrawString("もってない", (float) (subPos + 152),
																					(float) (baseY + 2), 2);
																			}
																		}

																		baseY = 187;
																		Draw_btmMsg(g, "了解", baseY - 2);
																	}
																	else
																	{
																		// Any type not matched above is drawn by _draw3.
																		_draw3(g);
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
