/*
 * Draws and runs several of SubForm's windows: a per-store popularity panel, the clear-point
 * results sequence, the settings screen, and the store-management windows (plan lists, area
 * choice, table swap, food search, guest list, interior layout). Each Update method reads key
 * pulses once per frame, moves select_, page_ or page2_, and pushes or pops forms through formMan_
 * and apdat_. A management plan is started by StartManagePlan, which links it to stores through
 * acting_leaderInstructId_. The static Update_managePlan counts it down from the game screen, and
 * EndManagePlan then finds those stores again, clears the links and pushes the follow-up window.
 * Update_clearPoint advances clearPoint_mode and clearPoint_cnt, and Draw_clearPoint renders
 * whatever those two values currently select.
 */
namespace form {
	using java.lang;

	using bririlin.unity.ui;
	using bririlin.unity.util;
	using bririlin.unity.surface;

	using game;
	using data;

	using main;

	public partial class SubForm : MyFormBase {

		/// <summary>
		/// Draws the popularity panel for the store in slot nowStore_index: a name header, two
		/// clerks in a clipped strip, six generation rows with stacked gauges and totals, the table
		/// frame and a two-box legend. The gauges read the static Store.generation_eva table, so
		/// they show whatever was last computed into it, for example by
		/// Store.SetPopularEvaFromSubForm.
		/// </summary>
		public void Draw_storePopularBar ( Graphics g, int nowStore_index ) {
			int ui, anc, ys;
			// now_store can hold null slots (UpdateLeaderStudy skips them), so this index has to
			// name an opened store or the member accesses below fail.
			Store s = p_data.now_store [nowStore_index];

			anc = 64;
			g.SetColor ( SC_WINDOW_BLACK );
			if ( Jp () ) {
				// The integer addition runs before the string concatenation, so slot 0 gives "1\t"
				// followed by the name; the tab separates the values that LT substitutes for <0>
				// and <1>.
				g.DrawString ( LT ( "<0>号店 <1>", nowStore_index + 1 + "\t" + s.name_ ), ui = 120, anc, 2 );
			} else {
				// For non-Japanese text the font drops to size 10 and the line moves 1 px down;
				// each PushFontSize here is paired with a BackFontSize so later text keeps the
				// previous size.
				PushFontSize ( g, 10 );
				g.DrawString ( LT ( "<0>号店 <1>", nowStore_index + 1 + "\t" + s.name_ ), ui = 120, anc + 1, 2 );
				BackFontSize ( g );
			}

			// 在籍(仮)
			ClerkData cd, cd2;
			// Takes two consecutive entries of p_data.clerks, starting at subWin_topClerkId, and
			// uses their boxed integers as indexes into clerkData_; the list needs at least
			// subWin_topClerkId + 2 entries.
			cd = apdat_.clerkData_ [ ( ( JInteger )p_data.clerks.ElementAt ( p_data.subWin_topClerkId ) ).IntValue () ];
			cd2 = apdat_.clerkData_ [ ( ( JInteger )p_data.clerks.ElementAt ( p_data.subWin_topClerkId + 1 ) ).IntValue () ];

			// Clips to a 240x20 band starting 5 px above anc, so the clerk sprites drawn lower, at
			// anc + 26, are cut to that strip; PopClip restores the earlier clip.
			g.ClipRect ( 0, anc - 5, 240, 20 );
			if ( Jp () ) {
				// Only the x positions differ between languages (42/198 against 36/204); the two
				// clerks also differ in the argument after the size, 1 for the left one and 2 for
				// the right one.
				HumanManager.Draw_clerk ( g, tempDisp_human, 42, anc + 26, cd.id_, 13, 1, cd.jobInfo_, false, cd.job_ );
				HumanManager.Draw_clerk ( g, tempDisp_human, 198, anc + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_ );
			} else {
				HumanManager.Draw_clerk ( g, tempDisp_human, 36, anc + 26, cd.id_, 13, 1, cd.jobInfo_, false, cd.job_ );
				HumanManager.Draw_clerk ( g, tempDisp_human, 204, anc + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_ );
			}
			g.PopClip ();

			//お客さんの人気
			anc = 82;
			g.SetColor ( SC_WINDOW_BLUE );
			g.DrawString ( "お客さんの人気", ui = 120, anc, 2 );
			anc = 95;

			// Six generation rows, each 17 px tall (6 + 5 + 6); row i starts at 96 + 17i, so the
			// last row (i = 5) starts at y 181.
			for ( int i = 0 ; i < 6 ; i++ ) {
				ys = anc + 1 + i * ( 6 + 5 + 6 );
				ui = 22;
				// Draws frame i of the BIGNUM sprite sheet as the row's leading icon.
				apdat_.DrawSeb ( g, ui, ys, apdat_.resCom_.seb [ ( int )COMCOM.SEB.BIGNUM ], apdat_.resCom_.img [ 77 ],
				           i );
				//横線
				g.SetColor ( Graphics.GetColorOfRGB ( 221, 190, 195 ) );
				g.DrawLine ( ui, ys + 16, ui + 194, ys + 16, 1 );

				ui = ui + 17;
				g.SetColor ( SC_WINDOW_BLACK );
				// 世代名
				if ( Jp () ) {
					g.DrawString ( Generation.NAME [ i ], ui, ys + 2 );
				} else {
					PushFontSize ( g, 10 );
					g.DrawString ( Generation.NAME [ i ], ui, ys + 2 );
					BackFontSize ( g );
				}
				ui = ui + 41;
				// ﾊｰﾄｱｲｺﾝ(地域人口)
				Draw_heart ( g, ui, ys + 1, 2, true );

				// ﾊｰﾄｱｲｺﾝ(店舗人気)
				Draw_heart ( g, ui + 4, ys + 1 + 7, 2, false );

				ui = ui + 14;
				g.SetColor ( Graphics.GetColorOfRGB ( 104, 23, 40 ) );
				//比率ｹﾞｰｼﾞ
				g.DrawRect ( ui, ys + 5, 91, 5 );

				//地域人口
				g.SetColor ( Graphics.GetColorOfRGB ( 46, 65, 46 ) );
				// Fills the full 90 px gauge in the dark colour first; the store-popularity and
				// remainder segments are painted over it from the left.
				g.FillRect ( ui + 2 - 1, ys + 5 + 1, 90, 4 );

				//店舗人気
				g.SetColor ( Graphics.GetColorOfRGB ( 170, 239, 170 ) );
				// Converts the first popularity value from the 0–100 range into a 0–90 pixel width
				// for the first segment.
				int tp = GameUtil.RateConvert ( Store.generation_eva [ i ] [ 0 ], 0, 100, 0, 90, true );
				g.FillRect ( ui + 2 - 1, ys + 5 + 1, tp, 4 );

				//残り
				g.SetColor ( Graphics.GetColorOfRGB ( 255, 154, 255 ) );
				// The second value is converted on its own, so the two widths can add up to more
				// than 90; the check below then trims the second one, e.g. tp 60 and no 50 become
				// 60 and 30, so the bar ends exactly at the frame.
				int no = GameUtil.RateConvert ( Store.generation_eva [ i ] [ 1 ], 0, 100, 0, 90, true );
				//合計が90を超える場合のｵｰﾊﾞｰ吸収
				if ( ( tp + no ) > 90 )
					no = 90 - tp;
				// The second segment starts where the first one ends (offset tp).
				g.FillRect ( ui + 2 - 1 + tp, ys + 5 + 1, no, 4 );

				// Skips past the gauge; the number drawn next is the raw sum of both values, which
				// is not trimmed like the bar widths.
				ui += 115 + 4;
				//ユーザ数
				apdat_.DrawNumImage ( g, 6, Store.generation_eva [ i ] [ 0 ] + Store.generation_eva [ i ] [ 1 ], ui, ys + 4 );
			}

			//表枠
			ui = 21;
			// The frame starts at the first row's anchor, and its height of 102 equals six rows of
			// 17 px.
			ys = anc;
			g.SetColor ( Graphics.GetColorOfRGB ( 221, 190, 195 ) );
			g.DrawRect ( ui, ys, 195, 102 );
			// This vertical divider, 57 px in, separates the icon and name column from the hearts
			// and gauges.
			g.DrawLine ( ui + 57, ys, ui + 57, ys + 102 - 1, 1 );

			//地域人口と店舗人気
			if ( Jp () ) {
				// The Japanese legend uses two fixed boxes at x 33 and x 134, each 74 px wide (109
				// - 35), with an 18 px tinted icon cell and a white text cell.
				ui = 33;
				ys = 202;
				g.SetColor ( Graphics.GetColorOfRGB ( 242, 221, 225 ) );
				g.DrawRect ( ui, ys, 109 - 35, 16 - 1 );
				g.FillRect ( ui + 1, ys + 1, 18, 16 - 2 );
				g.SetColor ( Graphics.GetColorOfRGB ( 255, 255, 255 ) );
				g.FillRect ( ui + 20 - 1, ys + 1, 55, 16 - 2 );

				// ﾊｰﾄｱｲｺﾝ(地域人口)
				Draw_heart ( g, ui + 5, ys + 4, 2, true );

				//テキスト描画
				g.SetColor ( SC_WINDOW_BLACK );
				g.DrawString ( "地域人口", ui + 22, ys + 2 );

				ui = 134;
				ys = 202;

				g.SetColor ( Graphics.GetColorOfRGB ( 242, 221, 225 ) );
				g.DrawRect ( ui, ys, 109 - 35, 16 - 1 );
				g.FillRect ( ui + 1, ys + 1, 18, 16 - 2 );
				g.SetColor ( Graphics.GetColorOfRGB ( 255, 255, 255 ) );
				g.FillRect ( ui + 20 - 1, ys + 1, 55, 16 - 2 );

				// ﾊｰﾄｱｲｺﾝ(店舗人気)
				Draw_heart ( g, ui + 5, ys + 4, 2, false );

				//テキスト描画
				g.SetColor ( SC_WINDOW_BLACK );
				g.DrawString ( "店舗人気", ui + 22, ys + 2 );
			} else {
				int ui2 = 2;
				PushFontSize ( g, 8 );
				string t1 = "地域人口";
				string t2 = "店舗人気";
				// Other languages size each box from the text width at font size 8: 20 px for the
				// icon part plus the text plus 2 px padding on each side.
				int w1 = 20 + g.GetFont ().StringWidth ( t1 ) + 2 * 2;
				int w2 = 20 + g.GetFont ().StringWidth ( t2 ) + 2 * 2;
				int w1b = w1;
				int w2b = w2;
				int wi3 = 15;
				// Centres both boxes around x 120 with a 12 px gap. Example: w1 60 and w2 70 give
				// a total of 142, so the first box starts at 49 and the second at 120 + 71 - 70 =
				// 121, which leaves 121 - 109 = 12 px between them.
				ui = 120 - ( w1 + w2 + 12 ) / 2;
				ys = 202;
				g.SetColor ( Graphics.GetColorOfRGB ( 242, 221, 225 ) );
				g.DrawRect ( ui, ys, w1b, wi3 );
				g.FillRect ( ui + 1, ys + 1, 18, wi3 - 1 );
				g.SetColor ( Graphics.GetColorOfRGB ( 255, 255, 255 ) );
				g.FillRect ( ui + 20, ys + 1, w1b - 19, wi3 - 1 );

				// ﾊｰﾄｱｲｺﾝ(地域人口)
				Draw_heart ( g, ui + 5, ys + 4, 2, true );

				//テキスト描画
				g.SetColor ( SC_WINDOW_BLACK );
				// ui2 moves the smaller text 2 px lower inside the box.
				g.DrawString ( t1, ui + 22, ys + 2 + ui2 );

				ui = 120 + ( w1 + w2 + 12 ) / 2 - w2;
				ys = 202;

				g.SetColor ( Graphics.GetColorOfRGB ( 242, 221, 225 ) );
				g.DrawRect ( ui, ys, w2b, wi3 );
				g.FillRect ( ui + 1, ys + 1, 18, wi3 - 1 );
				g.SetColor ( Graphics.GetColorOfRGB ( 255, 255, 255 ) );
				g.FillRect ( ui + 20, ys + 1, w2b - 19, wi3 - 1 );

				// ﾊｰﾄｱｲｺﾝ(店舗人気)
				Draw_heart ( g, ui + 5, ys + 4, 2, false );

				//テキスト描画
				g.SetColor ( SC_WINDOW_BLACK );
				g.DrawString ( t2, ui + 22, ys + 2 + ui2 );

				BackFontSize ( g );
			}
		}

		/// <summary>
		/// Picks an evaluation message by the guest's strongest element and an age band. Halving
		/// and capping the generation gives generations 0–1 → 0, 2–3 → 1 and 4 or more → 2. Because
		/// the comparison is strict, a tie keeps the earliest element, and if all values are zero
		/// or the array is empty the index stays 0.
		/// </summary>
		private string GetGuestMessage ( Guest guest ) {
			int generation = guest.generation_ / 2;
			if ( generation > 2 ) {
				generation = 2;
			}
			int i, eleIndex = 0, eleData = 0;
			for ( i = 0 ; i < guest.w_element_.Length ; i++ ) {
				if ( eleData < guest.w_element_ [ i ] ) {
					eleData = guest.w_element_ [ i ];
					eleIndex = i;
				}
			}
			return GUESTINFO_EVA_MEM [ eleIndex ] [ generation ];
		}
		private string GetGuestEatMem ( Guest guest ) {
			// Scales appetite_ from 0–100 onto the valid indexes of GUESTINFO_EAT_MEM, so a higher
			// appetite selects a later message.
			int index = GameUtil.RateConvert ( guest.appetite_, 0, 100, 0, GUESTINFO_EAT_MEM.Length - 1, true );
			return GUESTINFO_EAT_MEM [ index ];
		}
		private string GetGuestFriendMem ( Guest guest ) {
			// Same scaling as the appetite message, here applied to friend_ and
			// GUESTINFO_FRIEND_MEM.
			int index = GameUtil.RateConvert ( guest.friend_, 0, 100, 0, GUESTINFO_FRIEND_MEM.Length - 1, true );
			return GUESTINFO_FRIEND_MEM [ index ];
		}

		/// <summary>
		/// Clears the new_ mark on every furniture set listed in ary1 once the table list has been
		/// seen; -1 entries are the "clear away" row and have no set behind them.
		/// </summary>
		public void UpdateFSetNewMark () {
			for ( int i = 0 ; i < ary1.Size () ; i++ ) {
				int fsId = ( ( JInteger )ary1.ElementAt ( i ) ).IntValue ();
				if ( fsId == -1 ) {
					continue;
				}
				apdat_.furnitureSet_ [ fsId ].new_ = false;
			}
		}

		//ｸﾘｱﾎﾟｲﾝﾄ
		public void Update_clearPoint () {
			// The modulo keeps the counter below int.MaxValue, so the increment never overflows:
			// int.MaxValue - 1 plus 1 wraps to 0.
			frame_ = ( frame_ + 1 ) % int.MaxValue;

			// Each mode has its own animation length; the counter runs up to it, and the
			// transitions below only happen once it has been reached.
			if ( clearPoint_cnt < CLEARPOINT_ANIMETIME [ clearPoint_mode ] ) {
				clearPoint_cnt++;

				// In debug builds, holding key 64 jumps straight to the end of the current
				// animation.
				if ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState ( 64 ) ) {
					clearPoint_cnt = CLEARPOINT_ANIMETIME [ clearPoint_mode ];
				}

				// Adding in the frame where the count reaches its end means each item's points go
				// into the total exactly once: while mode 3 waits for a key, cnt is no longer
				// below the limit, and leaving the mode resets cnt to 0.
				if ( clearPoint_cnt == CLEARPOINT_ANIMETIME [ clearPoint_mode ] ) {
					// The chain only covers indexes 0–5 and adds clear_point[clearPoint_index][1];
					// any other index adds nothing.
					if ( clearPoint_mode == 3 ) {
						if ( clearPoint_index == 0 ) {
							clearPoint_score += p_data.clear_point [ 0 ] [ 1 ];
						} else if ( clearPoint_index == 1 ) {
							clearPoint_score += p_data.clear_point [ 1 ] [ 1 ];
						} else if ( clearPoint_index == 2 ) {
							clearPoint_score += p_data.clear_point [ 2 ] [ 1 ];
						} else if ( clearPoint_index == 3 ) {
							clearPoint_score += p_data.clear_point [ 3 ] [ 1 ];
						} else if ( clearPoint_index == 4 ) {
							clearPoint_score += p_data.clear_point [ 4 ] [ 1 ];
						} else if ( clearPoint_index == 5 ) {
							clearPoint_score += p_data.clear_point [ 5 ] [ 1 ];
						}
					}
				}
			}

			// Mode flow: 0 intro waits for key 1024*1024 → 1 item name and value → 2 "clear
			// points…" → 3 points added, waits for the key → 5 "next…" → back to 1 for the next
			// item; after the sixth item comes 4 (new high score) or 6 (end).
			if ( clearPoint_cnt >= CLEARPOINT_ANIMETIME [ clearPoint_mode ] ) {
				if ( clearPoint_mode == 0 ) {
					if ( canvas_.CheckKeyPulse ( 1024 * 1024 ) ) {
						clearPoint_cnt = 0;
						clearPoint_mode = 1;
					}
				} else if ( clearPoint_mode == 1 ) {
					clearPoint_cnt = 0;
					clearPoint_mode = 2;
				} else if ( clearPoint_mode == 2 ) {
					clearPoint_cnt = 0;
					clearPoint_mode = 3;
				} else if ( clearPoint_mode == 3 ) {
					if ( canvas_.CheckKeyPulse ( 1024 * 1024 ) ) {
						clearPoint_cnt = 0;
						// After the sixth item the index becomes 6, which selects the high-score
						// or end branch below.
						clearPoint_index++;
						clearPoint_mode = 5;
						if ( clearPoint_index < 6 ) {
							clearPoint_mode = 5;
						} else {
							if ( clearPoint_score > clearPoint_highScore ) {
								clearPoint_mode = 4;
							} else {
								clearPoint_mode = 6;
							}
						}
					}
				} else if ( clearPoint_mode == 4 ) {
					clearPoint_cnt = 0;
					clearPoint_mode = 6;

				} else if ( clearPoint_mode == 5 ) {
					clearPoint_cnt = 0;
					clearPoint_mode = 1;

				} else if ( clearPoint_mode == 6 ) {
					// Ending: closes this form, switches to BGM 1 and queues the ending event. A
					// score above the saved high score sets a trophy rank by thresholds: 100,000
					// or more → 4, 75,000 → 3, 50,000 → 2, anything lower → 1 (e.g. 80,000 → 3).
					// The rank, the score and save_.strs[0] are then copied into sysSave_.
					formMan_.Pop ();
					apdat_.PlayBgm ( 1 );

					apdat_.ExecEvent ( AppData.EVENT_ED_2, null, null );
					if ( clearPoint_score > clearPoint_highScore ) {
						if ( clearPoint_score >= 100000 ) {
							apdat_.sysSave_.ints [ 10 ] = 4;
						} else if ( clearPoint_score >= 75000 ) {
							apdat_.sysSave_.ints [ 10 ] = 3;
						} else if ( clearPoint_score >= 50000 ) {
							apdat_.sysSave_.ints [ 10 ] = 2;
						} else {
							apdat_.sysSave_.ints [ 10 ] = 1;
						}
						apdat_.ExecEvent ( AppData.EVENT_ED_HIGHSCORE_1, AppData.CommaSeparate ( clearPoint_score ) + "\t" + LT ( TROPHY_NAME [ apdat_.sysSave_.ints [ 10 ] ] ), null );
						apdat_.sysSave_.lngs [ 0 ] = clearPoint_score;
						apdat_.sysSave_.strs [ 0 ] = apdat_.save_.strs [ 0 ];
					} else {
						apdat_.ExecEvent ( AppData.EVENT_ED_HIGHSCORE_2, AppData.CommaSeparate ( clearPoint_score ), null );
					}
					// Mode 7 has no transition branch, so later calls only count frames; the check
					// at the top still indexes CLEARPOINT_ANIMETIME with 7 if this method runs
					// again.
					clearPoint_cnt = 0;
					clearPoint_mode = 7;

					// A failed system save is only logged; the high score already written into
					// sysSave_ stays in memory.
					try {
						apdat_.SaveSystem ();
					} catch ( System.Exception e ) {
						bririlin.unity.util.Log.Info ( e );
					}
				}
			}

		}

		//ｸﾘｱﾎﾟｲﾝﾄ
		public void Draw_clearPoint ( Graphics g ) {
			// The font taken here is used later to measure the number and the suffix when centring
			// the mode 3 line.
			Font tf = g.GetFont ();

			apdat_.DrawWindow ( g, 222, 155, 0, "ｸﾘｱﾎﾟｲﾝﾄ発表" );

			//窓の描画
			apdat_.DrawBox ( g, 17, 81, 224, 177 );

			// 人の絵
			int xx, yy;
			yy = 105;
			g.DrawImage ( apdat_.resCom_.img [ 130 ], 30, yy );

			//矢印
			apdat_.DrawBox ( g, 21, 97, 218, 149, -12 );

			//下矢印
			yy = 181;
			// During the high-score mode the two arrows animate: (frame_ % 6) * 2 < 6 holds for
			// frame_ % 6 in 0–2, so sprite frame 4 shows for three frames, then frame 3 for three.
			if ( clearPoint_mode == 4 ) {
				int cnt = 0;
				if ( ( ( frame_ % 6 ) * 2 ) < 6 ) {
					cnt = 1;
				}
				apdat_.DrawSeb ( g, 190, yy, apdat_.resCom_.seb [ ( int )COMCOM.SEB.SYMBOL ], apdat_.resCom_.img [ 200 ], cnt + 3 );
				apdat_.DrawSeb ( g, 51, yy, apdat_.resCom_.seb [ ( int )COMCOM.SEB.SYMBOL2 ], apdat_.resCom_.img [ 199 ], cnt + 3 );
			} else {
				apdat_.DrawSeb ( g, 190, yy, apdat_.resCom_.seb [ ( int )COMCOM.SEB.SYMBOL ], apdat_.resCom_.img [ 200 ], 0 );
				apdat_.DrawSeb ( g, 51, yy, apdat_.resCom_.seb [ ( int )COMCOM.SEB.SYMBOL2 ], apdat_.resCom_.img [ 199 ], 1 );
			}

			//人のセリフ
			if ( clearPoint_mode == 0 ) {
				// Dialogue lines appear in steps: the first after 15 frames, the second from
				// (length + 15) / 2; for a 45-frame mode the second line shows from frame 30.
				if ( clearPoint_cnt >= 15 ) {
					yy = 105;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( LT ( "それではさっそく" ), 120, yy, 2 );

					if ( clearPoint_cnt >= ( CLEARPOINT_ANIMETIME [ clearPoint_mode ] + 15 ) / 2 ) {
						yy += 22;
						g.DrawString ( LT ( "ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。" ), 120, yy, 2 );
					}
				}

				// Once the intro has finished, the helper icon blinks while it waits for the key,
				// showing when frame_ % 40 is 21–39, i.e. 19 of every 40 frames.
				if ( clearPoint_cnt == CLEARPOINT_ANIMETIME [ clearPoint_mode ] && ( frame_ % 40 ) > 20 ) {
					apdat_.DrawSeb ( g, 213, 179, apdat_.resCom_.seb [ ( int )COMCOM.SEB.CLERK_HELPER_ICON ], apdat_.resCom_.img [ 43 ], 0 );
				}
			} else if ( clearPoint_mode == 1 ) {
				if ( clearPoint_cnt >= 15 ) {
					yy = 105;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( PlayerData.CPOINT_STR [ clearPoint_index ] [ 0 ], 120, yy, 2 );

					if ( clearPoint_cnt >= ( CLEARPOINT_ANIMETIME [ clearPoint_mode ] + 15 ) / 2 ) {
						yy += 22;
						if ( clearPoint_index == 0 ) {
							// Item 0 is shown as a yen amount; the other items show a
							// comma-separated count followed by the unit label from
							// CPOINT_STR[index][1].
							g.DrawString ( LT ( "<0>", YEN ( "円", p_data.clear_point [ clearPoint_index ] [ 0 ] ) ), 120, yy, 2 );
						} else {
							g.DrawString ( LT ( "<0><1>", AppData.CommaSeparate ( p_data.clear_point [ clearPoint_index ] [ 0 ] ) + "\t" + LT ( PlayerData.CPOINT_STR [ clearPoint_index ] [ 1 ] ) ), 120, yy, 2 );
						}
					}
				}
			} else if ( clearPoint_mode == 2 ) {
				if ( clearPoint_cnt >= 15 ) {
					yy = 117;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( "ｸﾘｱﾎﾟｲﾝﾄに…", 120, yy, 2 );
				}
			} else if ( clearPoint_mode == 3 ) {
				if ( clearPoint_cnt >= 15 ) {
					// num stays empty if the index falls outside 0–5, and then only the suffix is
					// drawn.
					string num = string.Empty;
					if ( clearPoint_index == 0 ) {
						num = AppData.CommaSeparate ( p_data.clear_point [ 0 ] [ 1 ] );
					} else if ( clearPoint_index == 1 ) {
						num = AppData.CommaSeparate ( p_data.clear_point [ 1 ] [ 1 ] );
					} else if ( clearPoint_index == 2 ) {
						num = AppData.CommaSeparate ( p_data.clear_point [ 2 ] [ 1 ] );
					} else if ( clearPoint_index == 3 ) {
						num = AppData.CommaSeparate ( p_data.clear_point [ 3 ] [ 1 ] );
					} else if ( clearPoint_index == 4 ) {
						num = AppData.CommaSeparate ( p_data.clear_point [ 4 ] [ 1 ] );
					} else if ( clearPoint_index == 5 ) {
						num = AppData.CommaSeparate ( p_data.clear_point [ 5 ] [ 1 ] );
					}
					string tail = LT ( "点追加!!" );

					// Centres "number + 6 px gap + suffix" on x 120, using widths measured with
					// the font captured at the start of the method.
					xx = 120 - ( tf.StringWidth ( num ) + 6 + tf.StringWidth ( tail ) ) / 2;
					yy = 117;
					g.SetColor ( SC_WINDOW_BLUE );
					g.DrawString ( num, xx, yy );
					xx = xx + tf.StringWidth ( num ) + 6;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( tail, xx, yy );
				}

				if ( clearPoint_cnt == CLEARPOINT_ANIMETIME [ clearPoint_mode ] && ( frame_ % 40 ) > 20 ) {
					apdat_.DrawSeb ( g, 213, 179, apdat_.resCom_.seb [ ( int )COMCOM.SEB.CLERK_HELPER_ICON ], apdat_.resCom_.img [ 43 ], 0 );
				}
			} else if ( clearPoint_mode == 5 ) {
				if ( clearPoint_cnt >= 15 ) {
					yy = 117;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( "つづきまして…", 120, yy, 2 );
				}
			} else if ( clearPoint_mode == 6 ) {
				if ( clearPoint_cnt >= 15 ) {
					yy = 105;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( "ｸﾘｱﾎﾟｲﾝﾄの計算は", 120, yy, 2 );

					if ( clearPoint_cnt >= ( CLEARPOINT_ANIMETIME [ clearPoint_mode ] + 15 ) / 2 ) {
						yy += 22;
						g.DrawString ( "以上となります。", 120, yy, 2 );
					}
				}

				if ( clearPoint_cnt == CLEARPOINT_ANIMETIME [ clearPoint_mode ] && ( frame_ % 40 ) > 20 ) {
					apdat_.DrawSeb ( g, 213, 167, apdat_.resCom_.seb [ ( int )COMCOM.SEB.CLERK_HELPER_ICON ], apdat_.resCom_.img [ 43 ], 0 );
				}
			}

			//現在ﾎﾟｲﾝﾄ
			yy = 78;
			g.SetColor ( SC_WINDOW_BLACK );
			// Non-English text puts the label at x 93 with anchor flag 4; English puts it at x 33
			// with anchor flag 1.
			if ( !En () ) {
				g.DrawString ( "現在ﾎﾟｲﾝﾄ:", 93, yy, 4 );
			} else {
				g.DrawString ( "現在ﾎﾟｲﾝﾄ:", 33, yy, 1 );
			}
			g.DrawString ( LT ( "<0>点", AppData.CommaSeparate ( clearPoint_score ) ), 213, yy, 4 );

			//ﾊｲｽｺｱ
			yy = 192;
			g.SetColor ( SC_WINDOW_BLUE );
			g.DrawString ( "ﾊｲｽｺｱ  :", 93, yy, 4 );
			g.DrawString ( LT ( "<0>点", AppData.CommaSeparate ( clearPoint_highScore ) ), 213, yy, 4 );
		}

		/// <summary>
		/// Recomputes popularity for the current store, then looks for the first generation that is
		/// not yet flagged and whose two values add up to 50 or more. It sets that generation's bit
		/// (generation 3 → 1 &lt;&lt; 3 = 8) so it is reported only once, queues two events around
		/// a pushed store-popularity window and stops, so each call handles at most one generation.
		/// older swaps the order in which the two events are queued.
		/// </summary>
		public void ChGenePopularOver50 ( bool older ) {
			int index = apdat_.GetNowStoreIndex ();
			Store.SetPopularEvaFromSubForm ( index );
			for ( int i = 0 ; i < 6 ; i++ ) {
				//人気が50%を超えているか判定
				if ( BitUtil.Check ( p_data.flg_storePopularOver50, 1 << i ) ) {
					continue;
				}
				if ( ( Store.generation_eva [ i ] [ 0 ]
				       + Store.generation_eva [ i ] [ 1 ] ) >= 50 ) {
					p_data.flg_storePopularOver50 = BitUtil.On ( p_data.flg_storePopularOver50, 1 << i );
					//仕様書：最も年代の高い人気からUPした年代順
					//Executerへの追加は順序が逆転するため、
					//[利用する側からは]先に実行する側を後に追加
					if ( older ) {
						apdat_.ExecEvent ( AppData.EVENT_GENE_POPULAR_OVER50_1, ( index + 1 ) + "\t" + Generation.NAME [ i ], null );
						// The popup shows the current store, which is the same index used in the
						// event text.
						SubForm sub = new SubForm ( TYPE_STORE_POPULAR );
						sub.nowStore_index = apdat_.GetNowStoreIndex ();
						apdat_.Push ( sub );
						apdat_.ExecEvent ( AppData.EVENT_GENE_POPULAR_OVER50_2, ( index + 1 ) + "\t" + LT ( Generation.NAME [ i ] ), null );
					} else {
						apdat_.ExecEvent ( AppData.EVENT_GENE_POPULAR_OVER50_2, ( index + 1 ) + "\t" + LT ( Generation.NAME [ i ] ), null );
						SubForm sub = new SubForm ( TYPE_STORE_POPULAR );
						sub.nowStore_index = apdat_.GetNowStoreIndex ();
						apdat_.Push ( sub );
						apdat_.ExecEvent ( AppData.EVENT_GENE_POPULAR_OVER50_1, ( index + 1 ) + "\t" + Generation.NAME [ i ], null );
					}
					break;
				}
			}
		}

		//ｺﾝﾌｨｸﾞ画面
		private void DrawConfig_jp ( Graphics g ) {
			// Japanese settings screen: a 210x210 window whose rows are 24 px apart. Each row
			// registers touch areas that select the row ((1 << 17) | i) and set its value, and the
			// footer explains the selected row.
			int[] ret = DrawWindow ( g, 210, 210, "設定", 4, 4, 
				39, 80, WNDFLAG_BOX );

			int x = ret [ WNDRET_BOX_LEFT ] + 10;
			int y = ret [ WNDRET_BOX_TOP ] + 10;

			// 設定名から設定値までの長さ
			int setValLeft = x + 65;
			// 設定値の右端
			int setValRight = ret [ WNDRET_BOX_RIGHT ] - 15;

			//1行の高さ
			int gyo_height = 24;
			for ( int i = 0 ; i < CONFIG_NAMES.Length ; i++ ) {
				// The width of the highlight depends on the row in Japanese (36, 48 or 54 px);
				// other languages use a fixed 56 px.
				int metori = 36;
				if ( i == CONFIG_BGM || i == CONFIG_SE ) {
					metori = 54;
				} else if ( i == CONFIG_ORIENTATION ) {
					metori = 48;
				} else if ( i == CONFIG_REPORT ) {
					metori = 48;
				}

				if ( select_ == i ) {
					g.SetColor ( 159, 189, 255 );
					if ( Jp () ) {
						g.FillRect ( x - 1, y - 1, metori + 2, 14 );
					} else {
						g.FillRect ( x - 1, y - 1, 56, 14 );
					}
				}

				int i2 = x + 30;
				// This touch area covers the whole row from the left edge, so tapping anywhere on
				// it reports the row code (1 << 17) | i.
				surface.GameView.AddTouch ( g, 6, -120, y - 6, 120 + i2, 24, ( 1 << 17 ) | i );

				g.SetColor ( 30, 30, 30 );
				g.DrawString ( CONFIG_NAMES [ i ], x, y );
				// Reads the current value of the setting; for rows marked as reversed, (j + 1) % 2
				// flips 0 and 1 so the stored value and the displayed choice are mirrored.
				int j = GetTouchValue ( CONFIG_VALUES [ i ], 0 );
				if ( CONFIG_VALUE_REVERSE [ i ] ) {
					j = ( j + 1 ) % 2;
				}

				if ( i == CONFIG_BGM || i == CONFIG_SE ) {
					g.SetColor ( Graphics.GetColorOfRGB ( 30, 30, 30 ) );
					// Volume rows show the number to the left of the value area and add three
					// touch areas: decrease on the left, increase on the right, and a drag strip
					// between them that is 25 px narrower on each side.
					g.DrawString ( j, setValLeft - 12, y, 4 );

					// 減らす
					surface.GameView.AddTouch ( g, 21, i2, y - 6, setValLeft + 20 - i2,
					                    24, ( 1 << 17 ) | i, TouchOption.Create ().ExtendValues ( 65552 ) );
					// 増やす
					surface.GameView.AddTouch ( g, 20, setValRight - 20, y - 6, 240,
					                    24, ( 1 << 17 ) | i, TouchOption.Create ().ExtendValues ( 65554 ) );
					// ドラッグ
					// 小さすぎると、なかなか動かせないので端に
					surface.GameView.AddTouch ( g, 19, setValLeft + 25, y - 6, setValRight - setValLeft - 50,
					                    24, CONFIG_VALUES [ i ], TouchOption.Drag ( g.GetOriginX () + setValLeft + 25, g.GetOriginY (), setValRight - setValLeft - 50, 0, 6, 0 ).Flag ( 4 ).ExtendValues ( ( 1 << 17 ) | i ) );
				} else {
					for ( int j2 = 0 ; j2 < CONFIG_VALUE_NAMES [ i ].Length ; j2++ ) {
						// Splits the value area between setValLeft and setValRight into two equal
						// parts; j2 selects which part this choice is drawn in.
						int[] range = apdat_.GetEvenlyDivisionArea ( setValLeft, setValRight, 2, j2, 2 );
						bool slcFlg = false;

						// Orientation is stored as -1 for automatic and as a concrete orientation
						// value otherwise, so choice 1 is highlighted for any value other than -1.
						if ( i == CONFIG_ORIENTATION ) {
							if ( j2 == 0 && j == -1 ) {
								//　自動
								slcFlg = true;
							}
							if ( j2 == 1 && j != -1 ) {
								//　横固定
								slcFlg = true;
							}
						} else if ( j == j2 ) {
							slcFlg = true;
						}
						if ( slcFlg ) {
							g.SetColor ( 159, 189, 255 );
							g.FillRect ( range [ 0 ] + ( range [ 1 ] - range [ 0 ] ) / 2 - 26 - 1, y - 1, 54, 14 );
						}
						g.SetColor ( 30, 30, 30 );
						// When sysSave_.ints[9] is 0, speed choice 0 is greyed out, and the
						// continue below leaves it without a touch area.
						if ( i == CONFIG_SPEED && j2 == 0 && apdat_.sysSave_.ints [ 9 ] == 0 ) {
							g.SetColor ( 128, 128, 128 );
						}
						// With ADMOB_ENABLE the automatic orientation choice is only greyed out;
						// unlike the speed case it still gets a touch area.
						if ( GameDefines.ADMOB_ENABLE ) {
							if ( i == CONFIG_ORIENTATION && j2 == 0 ) {
								g.SetColor ( 128, 128, 128 );
							}
						}
						g.DrawString ( CONFIG_VALUE_NAMES [ i ] [ j2 ], range [ 0 ] + ( range [ 1 ] - range [ 0 ] ) / 2, y, 2 );

						if ( i == CONFIG_SPEED && j2 == 0 && apdat_.sysSave_.ints [ 9 ] == 0 ) {
							continue;
						}
						int tv;
						if ( i == CONFIG_ORIENTATION ) {
							if ( j2 == 0 ) {
								//　自動
								tv = -1;
							} else {
								//　向き固定
								tv = app_.GetOrientation ();
							}
						} else {
							tv = j2;
							if ( CONFIG_VALUE_REVERSE [ i ] ) {
								tv = ( tv + 1 ) % 2;
							}
						}
						// The first choice's touch area extends left to i2 and the second extends
						// right to 240, so together they cover the row from i2 to the right edge.
						if ( j2 == 0 ) {
							surface.GameView.AddTouch ( g, 6, i2, y - 6, range [ 1 ] + 2 - i2, 24,
							                    Tv ( CONFIG_VALUES [ i ], tv ), TouchOption.Create ().ExtendValues ( ( 1 << 17 ) | i ) );
						} else {
							surface.GameView.AddTouch ( g, 6, range [ 0 ] - 2, y - 6, 240, 24,
							                    Tv ( CONFIG_VALUES [ i ], tv ), TouchOption.Create ().ExtendValues ( ( 1 << 17 ) | i ) );
						}
					}
				}

				y += gyo_height;
			}

			//操作説明
			y = GetBoxFooterY ( ret [ WNDRET_BOX_BOTTOM ] );
			// The footer help text depends on the selected row; rows without a branch get no text.
			if ( select_ == CONFIG_REPORT ) {
				g.SetColor ( Graphics.GetColorOfRGB ( 30, 30, 30 ) );
				g.DrawString ( LT ( "ONにすると夜中に収支報告の" ), ret [ WNDRET_BOX_LEFT ] + 15, y, 17 );
				g.DrawString ( LT ( "表示がされます" ), ret [ WNDRET_BOX_LEFT ] + 15, y + 18, 17 );
			} else if ( select_ == CONFIG_QUALITY ) {
				g.SetColor ( Graphics.GetColorOfRGB ( 30, 30, 30 ) );
				g.DrawString ( "速度優先にすると一部の演出や", ret [ WNDRET_BOX_LEFT ] + 15, y, 17 );
				g.DrawString ( "表示が削除されます", ret [ WNDRET_BOX_LEFT ] + 15, y + 18, 17 );
			} else if ( select_ == CONFIG_SPEED ) {
				g.SetColor ( Graphics.GetColorOfRGB ( 30, 30, 30 ) );
				g.DrawString ( "ゲームの動作速度を変更します", ret [ WNDRET_BOX_LEFT ] + 15, y, 17 );
				g.SetColor ( Graphics.GetColorOfRGB ( 200, 0, 0 ) );
				g.DrawString ( "ｹﾞｰﾑをｸﾘｱすると変更できます", ret [ WNDRET_BOX_LEFT ] + 15, y + 18 );
			} else if ( select_ == CONFIG_BGM || select_ == CONFIG_SE ) {
				g.SetColor ( Graphics.GetColorOfRGB ( 30, 30, 30 ) );
				g.DrawString ( "ゲーム中のボリュームを", ret [ WNDRET_BOX_LEFT ] + 15, y, 17 );
				g.DrawString ( "設定します", ret [ WNDRET_BOX_LEFT ] + 15, y + 18, 17 );
			} else if ( select_ == CONFIG_ORIENTATION ) {
				if ( GameDefines.ADMOB_ENABLE ) {
					g.SetColor ( Graphics.GetColorOfRGB ( 200, 0, 0 ) );
					g.DrawString ( "横画面モードは", ret [ WNDRET_BOX_LEFT ] + 15, y, 17 );
					g.DrawString ( "正式版でご利用頂けます!!", ret [ WNDRET_BOX_LEFT ] + 15, y + 18, 17 );
				} else {
					g.SetColor ( Graphics.GetColorOfRGB ( 30, 30, 30 ) );
					g.DrawString ( "本体の向きに合わせて", ret [ WNDRET_BOX_LEFT ] + 15, y, 17 );
					g.DrawString ( "画面を回転するか設定します", ret [ WNDRET_BOX_LEFT ] + 15, y + 18, 17 );
				}
			}
		}
		//-----------------------------------------------------
		// 店・経営計画・テーブル・食材探し・お客さんの窓
		//-----------------------------------------------------
		//経営計画の実施期間（1日。のこりの表示 acting_cnt/WEEK_SECOND+1 が 1 になるよう 1 少なく）
		public const int MPLAN_ACTING_TIME = AppData.WEEK_SECOND - 1;
		//実施中の経営計画の状態
		public const int MPLAN_STATE_ACTING = 5;

		/// <summary>
		/// Returns true only for the listed window types; other types, including the clear-point,
		/// map-change and area-from-menu types set up in InitStoreWindow, return false.
		/// </summary>
		bool IsStoreWindow () {
			switch ( type_ ) {
				case TYPE_ENDING:
				case TYPE_GUEST_INFO:
				case TYPE_GUEST_INFO_FROM_G:
				case TYPE_LEADER_STUDY:
				case TYPE_LEADER_STUDY2:
				case TYPE_TABLE_INFO:
				case TYPE_TABLE_CHANGE:
				case TYPE_STORE_START:
				case TYPE_AREA_START:
				case TYPE_TVNEWS:
				case TYPE_AREA_INFO:
				case TYPE_FOODSEARCH_PLACE:
				case TYPE_FOODSEARCH_MAIN:
				case TYPE_FOODSEARCH_LIST:
				case TYPE_STORE_INFO:
				case TYPE_GUEST_INFOALL:
				case TYPE_SETLAYOUT:
				case TYPE_GET_TABLE:
				case TYPE_GET_GUEST:
				case TYPE_REFORM:
				case TYPE_STORE_NEWOPEN:
				case TYPE_STORE_MOVE:
				case TYPE_STORE_EXTEND:
				case TYPE_MEDAL_INFO:
				case TYPE_MEDAL_GET:
					return true;
			}
			return false;
		}

		/// <summary>
		/// One-time setup for each window type. The clear-point window loads the saved high score
		/// and zeroes the score, and the all-guests list fills ary1 with every guest whose state_
		/// is not 0.
		/// </summary>
		void InitStoreWindow () {
			if ( type_ == TYPE_CLEARPOINT ) {
				clearPoint_highScore = apdat_.sysSave_.lngs [ 0 ];
				clearPoint_score = 0;
			} else if ( type_ == TYPE_AREA_INFO_FROM_M ) {
				mplan_index = -1;
			} else if ( type_ == TYPE_MAPCHANGE ) {
				page_ = apdat_.GetNowStoreIndex ();
			} else if ( type_ == TYPE_LEADER_STUDY ) {
				select_ = apdat_.GetNowStoreIndex ();
			} else if ( type_ == TYPE_FOODSEARCH_PLACE ) {
				page2_ = 0;
			} else if ( type_ == TYPE_GUEST_INFOALL ) {
				ary1 = new java.util.Vector ();
				for ( int i = 0 ; i < apdat_.guest_.Length ; i++ ) {
					if ( apdat_.guest_ [ i ].state_ != 0 ) {
						ary1.AddElement ( apdat_.guest_ [ i ] );
					}
				}
			}
		}

		bool UpdateStoreWindow () {
			// frame_ counts the frames since this form started and times the fades and short
			// effects below.
			frame_ = ( frame_ + 1 ) % int.MaxValue;
			// ok is the select-key pulse and back is soft label 2; both are read once and passed
			// to the per-type handlers.
			bool ok = canvas_.CheckKeyPulse ( MyCanvasBase.KEY_SELECT );
			bool back = apdat_.IsPushSoftLabel ( 2 );
			switch ( type_ ) {
				case TYPE_LEADER_STUDY:
					return UpdateLeaderStudy ( ok, back );
				case TYPE_LEADER_STUDY2:
					return UpdateLeaderStudy2 ( ok, back );
				case TYPE_AREA_INFO:
					return UpdateAreaInfo ( ok, back );
				case TYPE_GUEST_INFO:
					if ( ok ) {
						//カーソルをお客さんの所へ
						Human human = ( Human )apdat_.hm.GetHumans_s ( apdat_.GetNowStoreIndex () ).ElementAt ( human_index );
						if ( human.moveNode_my != null ) {
							int cell = human.moveNode_my.data [ MoveNode.INFO_CELL ];
							apdat_.camera.cursor_address [ 0 ] = human.moveNode_my.data [ MoveNode.INFO_X ];
							apdat_.camera.cursor_address [ 1 ] = human.moveNode_my.data [ MoveNode.INFO_Y ];
							apdat_.camera.cursor_cell [ 0 ] = cell % MoveNode.DIV_NUM;
							apdat_.camera.cursor_cell [ 1 ] = cell / MoveNode.DIV_NUM;
						}
						return formMan_.Pop ();
					}
					break;
				case TYPE_TABLE_INFO:
					if ( ok ) {
						// Replaces the info window with the change window for the same table slot;
						// popping first keeps the info window from staying underneath.
						SubForm sub = new SubForm ( TYPE_TABLE_CHANGE );
						sub.setMath_index = setMath_index;
						formMan_.Pop ();
						return apdat_.Push ( sub );
					}
					break;
				case TYPE_TABLE_CHANGE:
					return UpdateTableChange ( ok, back );
				case TYPE_FOODSEARCH_PLACE:
					return UpdateFsPlace ( ok, back );
				case TYPE_FOODSEARCH_MAIN:
					// The food search advances every frame; once fs_end is 2, either key swaps to
					// the list of found items.
					p_data.Update_fs ();
					if ( p_data.fs_end == 2 && ( ok || back ) ) {
						formMan_.Pop ();
						return apdat_.Push ( new SubForm ( TYPE_FOODSEARCH_LIST ) );
					}
					return true;
				case TYPE_FOODSEARCH_LIST:
					if ( ok || back ) {
						//手に入れた物を反映する
						formMan_.Pop ();
						// The found items are applied after this window has been closed.
						p_data.End_fs ();
						apdat_.PlayBgm ( 1 );
					}
					return true;
				case TYPE_STORE_INFO:
					if ( canvas_.CheckKeyPulse ( MyCanvasBase.KEY_LEFT ) || canvas_.CheckKeyPulse ( MyCanvasBase.KEY_RIGHT ) ) {
						// Left and right cycle through stores via SelectMoveStoreIndexUpDown and
						// recompute the popularity table for the newly shown store.
						page_ = p_data.SelectMoveStoreIndexUpDown ( page_ );
						Store.SetPopularEvaFromSubForm ( page_ );
					}
					if ( ok || back ) {
						formMan_.Pop ();
						// The over-50 check on closing uses the store returned by
						// GetNowStoreIndex, not the page_ that was being viewed.
						ChGenePopularOver50 ( false );
						return true;
					}
					return true;
				case TYPE_GUEST_INFOALL:
					return UpdateGuestAll ( ok, back );
				case TYPE_SETLAYOUT:
					return UpdateSetLayout ( ok, back );
				case TYPE_REFORM:
				case TYPE_STORE_NEWOPEN:
				case TYPE_STORE_MOVE:
				case TYPE_STORE_EXTEND:
					//真っ暗な間に店を作り変える
					if ( frame_ == FADE_TIME_V + FADE_TIME_WAIT / 2 ) {
						DoStoreTask ();
					}
					if ( frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V ) {
						// A move only adds the area-start window, while a new opening adds both
						// the area-start and the store-start windows.
						formMan_.Pop ();
						//その地域に初めての店（新しい店は開店日の演出が先）
						if ( type_ == TYPE_STORE_NEWOPEN || type_ == TYPE_STORE_MOVE ) {
							formMan_.Push ( new SubForm ( TYPE_AREA_START ) );
						}
						if ( type_ == TYPE_STORE_NEWOPEN ) {
							formMan_.Push ( new SubForm ( TYPE_STORE_START ) );
						}
						return true;
					}
					return true;
				case TYPE_GET_TABLE:
				case TYPE_GET_GUEST:
					// The acquisition animation cannot be skipped; a key only closes the window
					// once frame_ is past the last keyframe in anime_getTable.
					if ( frame_ > anime_getTable [ anime_getTable.Length - 1 ] && ( ok || back ) ) {
						formMan_.Pop ();
						if ( type_ == TYPE_GET_TABLE && !apdat_.CheckAlreadyEvent ( AppData.EVENT_FIRST_SELECTMATH ) ) {
							apdat_.ExecEvent ( AppData.EVENT_FIRST_SELECTMATH );
						}
						return true;
					}
					return true;
				case TYPE_STORE_START:
				case TYPE_AREA_START:
				case TYPE_TVNEWS:
					//窓を出さない演出は少し待って閉じる
					if ( frame_ >= 40 || ok ) {
						// Closes after 40 frames, or earlier on ok.
						return formMan_.Pop ();
					}
					return true;
			}
			// Every other store-window type simply closes on ok or back.
			if ( ok || back ) {
				return formMan_.Pop ();
			}
			return true;
		}

		// 店舗ごとの経営計画
		bool UpdateLeaderStudy ( bool ok, bool back ) {
			// num counts every slot, including empty ones, so the loops step past null slots; e.g.
			// with 4 slots and select_ 0, up gives 3, and if slot 3 is empty it moves on to 2.
			int num = p_data.now_store.Length;
			if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_UP ) ) {
				do {
					select_ = ( select_ - 1 + num ) % num;
				} while ( p_data.now_store [ select_ ] == null );
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_DOWN ) ) {
				do {
					select_ = ( select_ + 1 ) % num;
				} while ( p_data.now_store [ select_ ] == null );
			} else if ( ok ) {
				// A store that already has an active plan cannot start another until EndManagePlan
				// clears its acting_leaderInstructId_.
				if ( p_data.now_store [ select_ ].acting_leaderInstructId_ != -1 ) {
					return Push ( MakeDialog ( "実施中の経営計画があります" ) );
				}
				SubForm sub = new SubForm ( TYPE_LEADER_STUDY2 );
				sub.nowStore_index = select_;
				return Push ( sub );
			} else if ( back ) {
				return formMan_.Pop ();
			}
			return true;
		}

		// 経営計画を選ぶ
		bool UpdateLeaderStudy2 ( bool ok, bool back ) {
			// ary1 holds the ManagePlan list; up and down wrap around it.
			int num = ary1.Size ();
			int old = select_;
			if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_UP ) ) {
				select_ = ( select_ - 1 + num ) % num;
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_DOWN ) ) {
				select_ = ( select_ + 1 ) % num;
			} else if ( back ) {
				return formMan_.Pop ();
			}
			// The explanation text and the scroll position are refreshed only when the selection
			// actually moved.
			if ( old != select_ ) {
				ScrollUpdate ( num, 5 );
				textLay_.SetText ( ( ( ManagePlan )ary1.ElementAt ( select_ ) ).explain_ );
				textLay_.Flush ();
			}
			if ( !ok ) {
				return true;
			}
			ManagePlan mplan = ( ManagePlan )ary1.ElementAt ( select_ );
			mplan.new_ = false;
			// Tasks 3, 4 and 12 (new store, move, extend in StartManagePlan's event table) need a
			// location, so the area window is opened with the plan id and the current store.
			if ( mplan.task_ == 3 || mplan.task_ == 4 || mplan.task_ == 12 ) {
				//場所を選ぶ
				SubForm sub = new SubForm ( TYPE_AREA_INFO );
				sub.mplan_index = mplan.id_;
				sub.nowStore_index = nowStore_index;
				return Push ( sub );
			}
			//内装がえは選んだ内装の値段を内装の窓で払う
			int cost = ( mplan.task_ == 2 ) ? 0 : ( mplan.task_ == 11 ) ? mplan.temp_minCost_ : mplan.cost_;
			// Money is held in save_.lngs[0]; if it is short, a dialog appears and nothing is
			// charged.
			if ( apdat_.save_.lngs [ 0 ] < cost ) {
				return Push ( MakeDialog ( "資金が足りません" ) );
			}
			apdat_.SubMoney ( cost, PlayerData.REPORT_MPLAN );
			StartManagePlan ( mplan, nowStore_index, -1 );
			// Pop(this) removes this plan window once the plan has started.
			return formMan_.Pop ( this );
		}

		// 出店・移転・増築の場所
		bool UpdateAreaInfo ( bool ok, bool back ) {
			// page_ indexes apdat_.store_ as the viewed area's store, and a confirmation only
			// counts while select_ is 0.
			p_data.Area_update ( this );
			if ( back ) {
				return formMan_.Pop ();
			}
			if ( !ok || select_ != 0 ) {
				return true;
			}
			ManagePlan mplan = apdat_.mplan_ [ mplan_index ];
			Store st = apdat_.store_ [ page_ ];
			// slot is the now_store row that already holds this area's store, or -1 if no store is
			// open there; the loop keeps the last match.
			int slot = -1;
			for ( int i = 0 ; i < p_data.now_store.Length ; i++ ) {
				if ( p_data.now_store [ i ] != null && p_data.now_store [ i ].id_ == st.id_ ) {
					slot = i;
				}
			}
			// Cost comes from the store's cost_ table at its current extend level; an extension
			// charges the next level and a move halves the price. E.g. at extend_num 1, opening
			// costs cost_[1], a move costs cost_[1] / 2 and an extension costs cost_[2].
			int cost = st.cost_ [ st.extend_num ];
			int row = nowStore_index;
			if ( mplan.task_ == 12 ) {
				// Extending needs a store that is already open, and stops at extend_num 2, which
				// keeps extend_num + 1 at 2 or below.
				if ( slot == -1 || st.extend_num >= 2 ) {
					apdat_.ExecEvent ( slot == -1 ? AppData.EVENT_EXTEND_STORENONE : AppData.EVENT_EXTEND_MAX );
					return true;
				}
				cost = st.cost_ [ st.extend_num + 1 ];
				row = slot;
			} else {
				// Opening or moving needs an area with none of the player's stores and no plan
				// already aimed at it.
				if ( slot != -1 || st.acting_leaderInstructId_ != -1 ) {
					return Push ( MakeDialog ( "ここには出店できません" ) );
				}
				// Opening also needs a free slot: nowStoreNum must be below the slot count.
				if ( mplan.task_ == 3 && p_data.nowStoreNum >= p_data.now_store.Length ) {
					return Push ( MakeDialog ( "これ以上出店できません" ) );
				}
				if ( mplan.task_ == 4 ) {
					cost /= 2;
				}
			}
			// row is the store that runs the plan: the current store for open or move, and the
			// extended store's own slot for an extension.
			if ( p_data.now_store [ row ].acting_leaderInstructId_ != -1 ) {
				return Push ( MakeDialog ( "実施中の経営計画があります" ) );
			}
			if ( apdat_.save_.lngs [ 0 ] < cost ) {
				return Push ( MakeDialog ( "資金が足りません" ) );
			}
			apdat_.SubMoney ( cost, PlayerData.REPORT_BUILD );
			if ( mplan.task_ == 12 ) {
				// One extension is used up at payment time, before the plan has finished.
				p_data.extendable_num_--;
			}
			// Two pops close this area window and the window beneath it.
			formMan_.Pop ();
			formMan_.Pop ();
			// For open or move the area's store becomes the linked target; an extension has no
			// separate target because row is already that store.
			StartManagePlan ( mplan, row, mplan.task_ == 12 ? -1 : page_ );
			return true;
		}

		// 経営計画を始める（target: 出店・移転先の店）
		void StartManagePlan ( ManagePlan mplan, int row, int target ) {
			// Marks the plan active, starts its countdown and links it to the store(s) by plan id;
			// EndManagePlan finds the stores again through acting_leaderInstructId_.
			mplan.state_ = MPLAN_STATE_ACTING;
			mplan.acting_cnt = MPLAN_ACTING_TIME;
			p_data.now_store [ row ].acting_leaderInstructId_ = mplan.id_;
			if ( target != -1 ) {
				apdat_.store_ [ target ].acting_leaderInstructId_ = mplan.id_;
			}
			apdat_.ExecEvent ( AppData.EVENT_LEADERINSTRUCT_START );
			// Pairs of (task, event); a task without a pair falls back to EVENT_LEADER_APPLY. E.g.
			// task 4 → EVENT_LEADER_MOVE, task 11 → EVENT_LEADER_APPLY.
			int [] kinds = { 0, AppData.EVENT_JOBOFFER_START, 1, AppData.EVENT_LEADER_GUEST, 2, AppData.EVENT_LEADER_REFORM_BEFOR, 3, AppData.EVENT_LEADER_NEWOPEN,
			                 4, AppData.EVENT_LEADER_MOVE, 12, AppData.EVENT_LEADER_EXTEND };
			int kind = AppData.EVENT_LEADER_APPLY;
			for ( int i = 0 ; i < kinds.Length ; i += 2 ) {
				if ( kinds [ i ] == mplan.task_ ) {
					kind = kinds [ i + 1 ];
				}
			}
			apdat_.ExecEvent ( kind );
		}

		// 実施中の経営計画を進める（ゲーム画面から毎フレーム）
		public static void Update_managePlan ( int add ) {
			// Static so the game screen can call it without a SubForm; each call subtracts add
			// from every active plan.
			AppData apdat = AppData.GetInstance ();
			for ( int i = 0 ; i < apdat.mplan_.Length ; i++ ) {
				ManagePlan mplan = apdat.mplan_ [ i ];
				if ( mplan.state_ != MPLAN_STATE_ACTING ) {
					continue;
				}
				mplan.acting_cnt -= add;
				// The count is clamped to 0 before the plan ends, e.g. 1 left with add 3 gives 0
				// and EndManagePlan.
				if ( mplan.acting_cnt <= 0 ) {
					mplan.acting_cnt = 0;
					EndManagePlan ( mplan );
				}
			}
		}

		// 経営計画が終わって、その仕事をする
		static void EndManagePlan ( ManagePlan mplan ) {
			AppData apdat = AppData.GetInstance ();
			// Clears the link on every now_store and store_ entry that carries this plan id; row
			// and target keep the last match.
			apdat.ExecEvent ( AppData.EVENT_LEADERINSTRUCT_END );
			PlayerData pdata = PlayerData.GetInstance ();
			int row = -1;
			for ( int i = 0 ; i < pdata.now_store.Length ; i++ ) {
				if ( pdata.now_store [ i ] != null && pdata.now_store [ i ].acting_leaderInstructId_ == mplan.id_ ) {
					pdata.now_store [ i ].acting_leaderInstructId_ = -1;
					row = i;
				}
			}
			int target = -1;
			for ( int i = 0 ; i < apdat.store_.Length ; i++ ) {
				if ( apdat.store_ [ i ].acting_leaderInstructId_ == mplan.id_ ) {
					apdat.store_ [ i ].acting_leaderInstructId_ = -1;
					target = i;
				}
			}
			//新規出店は店がすべて開いたら済み、招待はお客さんの来店まで済み、他はまた選べる
			mplan.state_ = ( ( mplan.task_ == 3 && pdata.nowStoreNum + 1 >= pdata.now_store.Length ) || mplan.task_ == 1 ) ? 2 : 1;
			// Without a linked running store there is no follow-up work to show.
			if ( row == -1 ) {
				return;
			}
			SubForm sub = null;
			if ( mplan.task_ == 3 && target != -1 ) {
				// The target store index is passed to the constructor for the rebuild window.
				sub = new SubForm ( TYPE_STORE_NEWOPEN, target );
			} else if ( mplan.task_ == 4 && target != -1 ) {
				sub = new SubForm ( TYPE_STORE_MOVE, target );
			} else if ( mplan.task_ == 12 ) {
				sub = new SubForm ( TYPE_STORE_EXTEND );
			} else if ( mplan.task_ == 2 ) {
				//内装を選ぶ店を表示する
				if ( row != apdat.GetNowStoreIndex () ) {
					// The interior is chosen for store row, and UpdateSetLayout works on the
					// displayed store, so the map is switched to it first.
					apdat.ChangeMap ( row );
					apdat.frmGame_.SetAllDraw ();
				}
				sub = new SubForm ( TYPE_SETLAYOUT );
			} else if ( mplan.task_ == 11 ) {
				//かぼちゃ市場に食材が並ぶ
				pdata.Update_pumpkinSellItem ();
				sub = new SubForm ( TYPE_PUMPKIN );
			} else if ( mplan.task_ == 0 ) {
				//求人を締め切り、応募してきた人の一覧を出す
				apdat.ExecEvent ( AppData.EVENT_JOBOFFER );
				if ( !apdat.CheckAlreadyEvent ( AppData.EVENT_INIT_FINISH_JOBOFFER ) ) {
					apdat.ExecEvent ( AppData.EVENT_INIT_FINISH_JOBOFFER );
				}
				sub = new SubForm ( TYPE_CLERK_JOBOFFER );
			} else if ( mplan.task_ == 1 ) {
				//招待したお客さんが来店し、お会計でスクリプトを実行する（PlayerData の GETEVA_TYPE_REGI）
				pdata.guest_task = mplan.id_;
				// The invite pushes no window; it changes the guest state and records the plan id
				// in guest_task.
				pdata.ChangeGuestState ( PlayerData.GUESTSTATE_PRI_APPEAR );
			} else if ( StringEx.Length ( mplan.execsScript_ ) > 0 ) {
				apdat.ExecuteScript ( mplan.execsScript_, true, ( string )null, ( int [] )null, 0 );
			}
			// The follow-up window learns which store it acts on and which plan triggered it.
			if ( sub != null ) {
				sub.nowStore_index = row;
				sub.mplan_index = mplan.id_;
				apdat.Push ( sub );
			}
		}

		// 暗転中の店の作り変え
		void DoStoreTask () {
			// slot starts as this window's store; a new opening replaces it with the first empty
			// slot.
			int slot = nowStore_index;
			if ( type_ == TYPE_REFORM ) {
				Store s = p_data.now_store [ slot ];
				// ary1 holds three Layout lists (floor, wall, register), and p_data.reform_index
				// picks the chosen entry in each; a category with an empty list keeps its current
				// look.
				for ( int i = 0 ; i < 3 ; i++ ) {
					java.util.Vector v = ( java.util.Vector )ary1.ElementAt ( i );
					if ( v.Size () == 0 ) {
						continue;
					}
					Layout layout = ( Layout )v.ElementAt ( p_data.reform_index [ i ] );
					if ( i == 0 ) {
						s.root_floor_ = layout.root_index_;
					} else if ( i == 1 ) {
						s.root_wall_ = layout.root_index_;
					} else {
						s.root_regi_ = layout.root_index_;
					}
				}
				apdat_.ExecEvent ( AppData.EVENT_LEADER_REFORM_AFTER );
			} else if ( type_ == TYPE_STORE_NEWOPEN ) {
				for ( int i = 0 ; i < p_data.now_store.Length ; i++ ) {
					if ( p_data.now_store [ i ] == null ) {
						slot = i;
						break;
					}
				}
				// The new store is added with id value1_ and that store's extend_num; the four
				// events follow in the order given in the comment below.
				p_data.AddNewStore ( slot, value1_, apdat_.store_ [ value1_ ].extend_num );
				//開店、店員、メニュー、新しい店へ の順
				apdat_.ExecEvent ( AppData.EVENT_NEWOPEN_END );
				apdat_.ExecEvent ( AppData.EVENT_NEWOPEN_CLERK );
				apdat_.ExecEvent ( AppData.EVENT_NEWOPEN_MENU );
				apdat_.ExecEvent ( AppData.EVENT_LETSGO_NEWSTORE );
			} else if ( type_ == TYPE_STORE_MOVE ) {
				p_data.MoveStore ( slot, value1_ );
				apdat_.ExecEvent ( AppData.EVENT_MOVE_END );
				apdat_.ExecEvent ( AppData.EVENT_MOVE_CLERK );
			} else if ( type_ == TYPE_STORE_EXTEND ) {
				p_data.ExtendStore ( slot );
				apdat_.ExecEvent ( AppData.EVENT_EXTEND_END );
			}
			// Opening, moving and extending change the store itself, so humans, store parameters
			// and tables are refreshed; an interior change only swaps visuals.
			if ( type_ != TYPE_REFORM ) {
				p_data.SetHumanAppearData ( slot );
				p_data.RefreshStoreParam ();
				apdat_.ChSetTable ();
			}
			// Shows the affected store and redraws the whole screen.
			apdat_.ChangeMap ( slot );
			apdat_.frmGame_.SetAllDraw ();
		}

		// テーブルの入れ替え（ary1: -1 片付ける, それ以外 FurnitureSet の番号）
		bool UpdateTableChange ( bool ok, bool back ) {
			// smath is the table slot being changed on the current store's map.
			int num = ary1.Size ();
			SetMath smath = apdat_.GetMaps () [ apdat_.GetNowStoreIndex () ].setmath_node [ setMath_index ];
			if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_UP ) ) {
				select_ = ( select_ - 1 + num ) % num;
				ScrollUpdate ( num, 5 );
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_DOWN ) ) {
				select_ = ( select_ + 1 ) % num;
				ScrollUpdate ( num, 5 );
			} else if ( ok ) {
				int idx = ( ( JInteger )ary1.ElementAt ( select_ ) ).IntValue ();
				if ( idx == -1 ) {
					smath.SetFurnitureSet ( null );
				} else {
					FurnitureSet fs = apdat_.furnitureSet_ [ idx ];
					// A set can only be placed while stock remains, and placing one uses up one
					// unit of stock.
					if ( fs.haveNum_ <= 0 ) {
						return Push ( MakeDialog ( "在庫がありません" ) );
					}
					fs.haveNum_--;
					smath.SetFurnitureSet ( fs );
				}
				UpdateFSetNewMark ();
				p_data.RefreshStoreParam ();
				apdat_.frmGame_.SetAllDraw ();
				return formMan_.Pop ();
			} else if ( back ) {
				//置いていたテーブルを戻す
				if ( smath.furniture_set != null ) {
					smath.furniture_set.haveNum_--;
				}
				UpdateFSetNewMark ();
				return formMan_.Pop ();
			}
			return true;
		}

		// 食材探しの場所（上下:場所 左右:地点）
		bool UpdateFsPlace ( bool ok, bool back ) {
			// An empty list closes the window at once, before ary1 is indexed.
			int num = ary1.Size ();
			if ( num == 0 ) {
				return formMan_.Pop ();
			}
			FoodSeach fs = ( FoodSeach )ary1.ElementAt ( select_ );
			// pnum is the number of points at the selected place; up and down reset page2_ to 0
			// because another place may have fewer points.
			int pnum = fs.conquest.Length;
			if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_UP ) ) {
				select_ = ( select_ - 1 + num ) % num;
				page2_ = 0;
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_DOWN ) ) {
				select_ = ( select_ + 1 ) % num;
				page2_ = 0;
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_LEFT ) ) {
				page2_ = ( page2_ - 1 + pnum ) % pnum;
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_RIGHT ) ) {
				page2_ = ( page2_ + 1 ) % pnum;
			} else if ( ok ) {
				p_data.selectFs_index = fs.id_;
				p_data.selectFs_conquestIndex = page2_;
				// A point's conquest state goes from 0 to 1 on its first visit; the list shows 2
				// as conquered and anything else as still being searched.
				if ( fs.conquest [ page2_ ] [ 0 ] == 0 ) {
					fs.conquest [ page2_ ] [ 0 ] = 1;
				}
				fs.new_ = false;
				formMan_.Pop ();
				// Closes this window, queues the departure events, then opens the running search
				// window.
				apdat_.ExecEvent ( AppData.EVENT_FS_GO );
				if ( !apdat_.CheckAlreadyEvent ( AppData.EVENT_FIRST_FRETURN_12 ) ) {
					apdat_.ExecEvent ( AppData.EVENT_FIRST_FRETURN_12 );
				}
				return apdat_.Push ( new SubForm ( TYPE_FOODSEARCH_MAIN ) );
			} else if ( back ) {
				formMan_.Pop ();
				apdat_.ExecEvent ( AppData.EVENT_FS_CANCELYES );
				return true;
			}
			return true;
		}

		// 客層一覧
		bool UpdateGuestAll ( bool ok, bool back ) {
			int num = ary1.Size ();
			// Pulls the selection back to 0 if the list has become shorter; the num > 0 checks
			// keep an empty list from doing a modulo by zero or reading an element.
			if ( select_ >= num ) {
				select_ = 0;
			}
			if ( num > 0 && canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_UP ) ) {
				select_ = ( select_ - 1 + num ) % num;
				ScrollUpdate ( num, 6 );
			} else if ( num > 0 && canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_DOWN ) ) {
				select_ = ( select_ + 1 ) % num;
				ScrollUpdate ( num, 6 );
			} else if ( num > 0 && ok ) {
				SubForm sub = new SubForm ( TYPE_GUEST_INFO_FROM_G );
				// Passes the guest's id_, not its position in the list.
				sub.guest_index = ( ( Guest )ary1.ElementAt ( select_ ) ).id_;
				return Push ( sub );
			} else if ( back ) {
				return formMan_.Pop ();
			}
			return true;
		}

		// 内装（上下:床・壁・レジ 左右:種類）
		bool UpdateSetLayout ( bool ok, bool back ) {
			// ary1 holds the three category lists and select_ picks the category; up uses (select_
			// + 2) % 3, i.e. minus one, so 0 → 2.
			java.util.Vector v = ( java.util.Vector )ary1.ElementAt ( select_ );
			int num = v.Size ();
			if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_UP ) ) {
				select_ = ( select_ + 2 ) % 3;
			} else if ( canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_DOWN ) ) {
				select_ = ( select_ + 1 ) % 3;
			} else if ( num > 0 && canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_LEFT ) ) {
				// Left and right wrap through the layouts of the chosen category.
				p_data.reform_index [ select_ ] = ( p_data.reform_index [ select_ ] - 1 + num ) % num;
			} else if ( num > 0 && canvas_.CheckKeyRepeat ( MyCanvasBase.KEY_RIGHT ) ) {
				p_data.reform_index [ select_ ] = ( p_data.reform_index [ select_ ] + 1 ) % num;
			} else if ( back ) {
				//張り替えずに戻る
				return formMan_.Pop ();
			} else if ( ok ) {
				//変える内装の値段を払い、暗転中に張り替える
				Store s = p_data.now_store [ apdat_.GetNowStoreIndex () ];
				// Compares each chosen layout with the store's current one and adds up the cost of
				// the changed categories only; if just the floor differs, the cost is that floor
				// layout's cost_.
				int [] now = { s.root_floor_, s.root_wall_, s.root_regi_ };
				int cost = 0;
				bool change = false;
				for ( int i = 0 ; i < 3 ; i++ ) {
					java.util.Vector lv = ( java.util.Vector )ary1.ElementAt ( i );
					if ( lv.Size () > 0 && ( ( Layout )lv.ElementAt ( p_data.reform_index [ i ] ) ).root_index_ != now [ i ] ) {
						cost += ( ( Layout )lv.ElementAt ( p_data.reform_index [ i ] ) ).cost_;
						change = true;
					}
				}
				if ( !change ) {
					// If nothing would change, an event is shown and the window stays open without
					// charging.
					apdat_.ExecEvent ( AppData.EVENT_SAME_REFORM );
					return true;
				}
				if ( apdat_.save_.lngs [ 0 ] < cost ) {
					return Push ( MakeDialog ( "資金が足りません" ) );
				}
				apdat_.SubMoney ( cost, PlayerData.REPORT_MPLAN );
				SubForm sub = new SubForm ( TYPE_REFORM );
				sub.nowStore_index = apdat_.GetNowStoreIndex ();
				// The rebuild window shares this ary1, so DoStoreTask reads the same lists
				// together with p_data.reform_index.
				sub.ary1 = ary1;
				formMan_.Pop ();
				return apdat_.Push ( sub );
			}
			return true;
		}

		//-----------------------------------------------------
		// 題名だけの窓の中身
		//-----------------------------------------------------
		void DrawStoreWindow ( Graphics g ) {
			g.SetColor ( SC_WINDOW_BLACK );
			if ( type_ == TYPE_TABLE_CHANGE ) {
				// Shows 5 rows of 26 px starting at scrollValue_, the same page size as the
				// ScrollUpdate(num, 5) calls.
				for ( int i = scrollValue_ ; i < ary1.Size () && i < scrollValue_ + 5 ; i++ ) {
					int y = 66 + ( i - scrollValue_ ) * 26;
					int idx = ( ( JInteger )ary1.ElementAt ( i ) ).IntValue ();
					DrawStoreRow ( g, y, i, 24 );
					g.SetColor ( SC_WINDOW_BLACK );
					if ( idx == -1 ) {
						g.DrawString ( "片付ける", 24, y + 6 );
						continue;
					}
					FurnitureSet fs = apdat_.furnitureSet_ [ idx ];
					g.DrawString ( fs.name_, 24, y + 6 );
					g.DrawString ( LT ( "<0>人", fs.capacity_ ), 150, y + 6, 4 );
					g.DrawString ( LT ( "のこり<0>", fs.haveNum_ ), 216, y + 6, 4 );
					if ( fs.new_ ) {
						g.DrawImage ( apdat_.resCom_.img [ 91 ], 16, y + 9 );
					}
				}
			} else if ( type_ == TYPE_FOODSEARCH_PLACE ) {
				// Draws at most 4 places, with no scrolling; the point label appears only on the
				// selected row.
				for ( int i = 0 ; i < ary1.Size () && i < 4 ; i++ ) {
					FoodSeach fs = ( FoodSeach )ary1.ElementAt ( i );
					int y = 66 + i * 26;
					DrawStoreRow ( g, y, i, 24 );
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( apdat_.store_ [ fs.town_ ].name_, 24, y + 6 );
					if ( i == select_ ) {
						int state = fs.conquest [ page2_ ] [ 0 ];
						g.DrawString ( LT ( "<0>地点 <1>", ( page2_ + 1 ) + "\t" + ( state == 2 ? LT ( "制覇" ) : LT ( "探索中" ) ) ), 216, y + 6, 4 );
					}
				}
				g.SetColor ( SC_WINDOW_BLUE );
				g.DrawString ( "お店の店員みんなで探します", 120, 178, 2 );
			} else if ( type_ == TYPE_FOODSEARCH_LIST ) {
				g.DrawString ( "手に入れた物", 120, 66, 2 );
				for ( int i = 0 ; i < p_data.getFsItemData.Size () && i < 6 ; i++ ) {
					int [] item = ( int [] )p_data.getFsItemData.ElementAt ( i );
					int y = 86 + i * 18;
					string str;
					if ( item [ 0 ] == PlayerData.FS_GETITME_ID_FOOD ) {
						str = apdat_.food_ [ item [ 1 ] ].name_;
					} else if ( item [ 0 ] == PlayerData.FS_GETITME_ID_MENU ) {
						str = apdat_.menu_ [ item [ 1 ] ].name_;
					} else {
						str = YEN ( "円", item [ 1 ] );
					}
					g.DrawString ( str, 120, y, 2 );
				}
			} else if ( type_ == TYPE_STORE_INFO ) {
				Store s = p_data.now_store [ page_ ];
				g.DrawString ( LT ( "<0>号店 <1>", ( page_ + 1 ) + "\t" + s.name_ ), 120, 66, 2 );
				g.DrawString ( s.scale_explain_ [ s.extend_num ], 120, 84, 2 );
				g.SetColor ( SC_WINDOW_BLUE );
				g.DrawString ( "人気", 24, 104 );
				for ( int i = 0 ; i < Generation.NAME.Length ; i++ ) {
					// Two columns 94 px apart and rows 18 px apart: i = 3 is drawn at dx 119, dy
					// 140.
					int dx = 25 + ( i % 2 ) * 94;
					int dy = 122 + ( i / 2 ) * 18;
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( Generation.NAME [ i ], dx, dy );
					// The number of hearts is the base popularity plus the skill bonus for that
					// generation.
					Draw_heart ( g, dx + 64, dy + 2, s.popular_ [ i ] + s.popular_skill_ [ i ], true );
				}
			} else if ( type_ == TYPE_GUEST_INFOALL ) {
				// Shows 6 rows of 22 px, the same page size as ScrollUpdate(num, 6).
				for ( int i = scrollValue_ ; i < ary1.Size () && i < scrollValue_ + 6 ; i++ ) {
					Guest guest = ( Guest )ary1.ElementAt ( i );
					int y = 66 + ( i - scrollValue_ ) * 22;
					DrawStoreRow ( g, y, i, 20 );
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( guest.name_, 24, y + 4 );
					// The generation name is skipped when generation_ is past the end of the name
					// table.
					if ( guest.generation_ < Generation.NAME.Length ) {
						g.DrawString ( Generation.NAME [ guest.generation_ ], 150, y + 4, 2 );
					}
					g.DrawString ( LT ( "<0>点", guest.storeEva_highScore ), 216, y + 4, 4 );
				}
			} else if ( type_ == TYPE_SETLAYOUT ) {
				string [] names = { "床", "壁", "レジ" };
				for ( int i = 0 ; i < 3 ; i++ ) {
					java.util.Vector v = ( java.util.Vector )ary1.ElementAt ( i );
					int y = 70 + i * 30;
					DrawStoreRow ( g, y, i, 24 );
					g.SetColor ( SC_WINDOW_BLACK );
					g.DrawString ( names [ i ], 24, y + 6 );
					if ( v.Size () == 0 ) {
						continue;
					}
					Layout layout = ( Layout )v.ElementAt ( p_data.reform_index [ i ] );
					g.DrawString ( LT ( "ﾀｲﾌﾟ<0>", layout.root_index_ + 1 ), 120, y + 6, 2 );
					g.DrawString ( YEN ( "円", layout.cost_ ), 216, y + 6, 4 );
				}
				g.SetColor ( SC_WINDOW_BLUE );
				g.DrawString ( "左右で選んで決定で張り替えます", 120, 178, 2 );
			}
		}

		// 選べる行（選択中は色付き）
		void DrawStoreRow ( Graphics g, int y, int i, int h ) {
			// Highlights the selected row in SC_WINDOW_SELECT.
			if ( i == select_ ) {
				g.SetColor ( SC_WINDOW_SELECT );
				g.FillRect ( 18, y, 204, h );
			}
			// Every row gets a touch area whatever the selection, reporting 0x20000 | i, the same
			// row code that the settings screen builds as (1 << 17) | i.
			GameView.AddTouch ( g, 3, 18, y, 204, h, 0x20000 | i );
		}
	}
}
