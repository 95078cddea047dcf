/*
 * Draws and drives a group of clerk and store windows inside SubForm. type_ picks the active
 * window, and fields such as page_, page2_, select_, scrollValue_, frame_, ary1 and ary2 keep its
 * state between calls. The drawing methods read p_data and apdat_ directly to paint an eight-axis
 * radar graph, monthly store bar graphs and an income/expense report. Most Update methods read
 * keys on each call and move between windows by pushing a new SubForm, or by popping through
 * formMan_ first so the new window replaces this one. A clerk being moved in the arrangement grid
 * stays in p_data's s1_ fields until it is placed, stocked or released.
 */
using System;

using game;
using main;
using bririlin;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
    public partial class SubForm : MyFormBase
    {

        /// <summary>
        /// Draws an eight-axis radar chart at (ox, oy), where MENUGRAPH_POINTPOS[0..7] are the
        /// outer vertices and entry 8 is the centre. Light gray spokes run from the centre to each
        /// vertex. A darker outline joins vertex i to vertex (i + 1) % 8, so the last edge closes
        /// back to vertex 0. Frames i + 8 of seb[57] are drawn at MENUGRAPH_RECTPOS[i]. The data
        /// polygon is drawn last so it sits on top of all of these.
        /// </summary>
        public void DrawGraph_menuElement(bririlin.unity.ui.Graphics g, int ox, int oy, int[
            ] param1, int[] param2, int frame)
        {
            // a is the last argument of every DrawLine call in this method, so changing it changes
            // every line here at once.
            int a = 1;
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(214, 214, 214));
            int num, num2, num3, num4;
            for (int i = 0; i < 8; i++)
            {
                num = ox + MENUGRAPH_POINTPOS[8][0];
                num2 = oy + MENUGRAPH_POINTPOS[8][1];
                num3 = ox + MENUGRAPH_POINTPOS[i][0];
                num4 = oy + MENUGRAPH_POINTPOS[i][1];
                g.DrawLine(num, num2, num3, num4, a);
            }
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(160, 160, 160));
            for (int i = 0; i < 8; i++)
            {
                num = ox + MENUGRAPH_POINTPOS[i][0];
                num2 = oy + MENUGRAPH_POINTPOS[i][1];
                num3 = ox + MENUGRAPH_POINTPOS[(i + 1) % 8][0];
                num4 = oy + MENUGRAPH_POINTPOS[(i + 1) % 8][1];
                g.DrawLine(num, num2, num3, num4, a);
            }
            for (int i = 0; i < 8; i++)
            {
                num = ox + MENUGRAPH_RECTPOS[i][0];
                num2 = oy + MENUGRAPH_RECTPOS[i][1];
                apdat_.DrawSeb(g, num, num2, apdat_.resCom_.seb[57], apdat_.
                    resCom_.img[82], i + 8);
            }
            {
                int num5, num6;
                int i = 0;
                for (; i < 8; i++)
                {
                    // Each axis value comes from RateConvert, given frame on the range 0 to 25 and
                    // the pair param1[i], param2[i]. num6 does the same for the next axis, so each
                    // edge has both of its ends.
                    num5 = game.GameUtil.RateConvert(frame, 0, 25, param1[i], param2
                        [i], true);
                    num6 = game.GameUtil.RateConvert(frame, 0, 25, param1[(i + 1)
                         % 8], param2[(i + 1) % 8], true);
                    // The axis value is then passed as a position on the 0 to 100 range between
                    // the centre coordinate and that axis's vertex coordinate, once for x and once
                    // for y.
                    num = ox + game.GameUtil.RateConvert(num5, 0, 100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS
                        [i][0], true);
                    num2 = oy + game.GameUtil.RateConvert(num5, 0, 100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS
                        [i][1], true);
                    num3 = ox + game.GameUtil.RateConvert(num6, 0, 100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS
                        [(i + 1) % 8][0], true);
                    num4 = oy + game.GameUtil.RateConvert(num6, 0, 100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS
                        [(i + 1) % 8][1], true);
                    // Each edge is drawn five times. Passes j = 4 down to 1 each add
                    // MENUGRAPH_OFF[j - 1] to both ends before drawing, so the offsets build up:
                    // pass 4 uses OFF[3], and pass 3 uses OFF[3] + OFF[2]. Pass 0 adds nothing, so
                    // the dark red line lands exactly on the j = 1 line and covers it.
                    for (int j = 4; j >= 0; j--)
                    {
                        if (j > 0)
                        {
                            num += MENUGRAPH_OFF[j - 1][0];
                            num2 += MENUGRAPH_OFF[j - 1][1];
                            num3 += MENUGRAPH_OFF[j - 1][0];
                            num4 += MENUGRAPH_OFF[j - 1][1];
                        }
                        if (j == 0)
                        {
                            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(199, 0, 46));
                        }
                        else
                        {
                            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 128, 100));
                        }
                        g.DrawLine(num, num2, num3, num4, a);
                    }
                }
            }
        }

        /// <summary>
        /// Fills ary1 with one pair {job index, level} for each entry of the clerk's job_lv_ above
        /// zero. The clerk comes from ary2 at page2_ for TYPE_CLERK_INFO and TYPE_CLERK_JOBOFFER,
        /// from p_data.clerks_stock at page2_ for TYPE_CLERK_SELECT, and from clerkData_index for
        /// the other two info types. Example: job_lv_ {0, 3, 0, 1} yields {1, 3} and {3, 1}.
        /// </summary>
        private void SetClerkWindowData(int type_)
        {
            // ary1 is replaced before anything else, so every early exit leaves an empty list
            // rather than the previous clerk's jobs.
            ary1 = new java.util.Vector();
            data.ClerkData clerkData = null;
            if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL)
            {
                if (type_ == TYPE_CLERK_INFO)
                {
                    clerkData = (data.ClerkData)ary2.ElementAt(page2_);
                }
                else
                {
                    clerkData = apdat_.clerkData_[clerkData_index];
                }
            }
            else
            {
                if (type_ == TYPE_CLERK_SELECT)
                {
                    // With no stocked clerks the select window has nobody to show. It is popped,
                    // the event is raised, and clerkData stays null, so the method returns with
                    // ary1 empty.
                    if (p_data.clerks_stock.Size() == 0)
                    {
                        formMan_.Pop();
                        apdat_.ExecEvent(AppData.EVENT_NONE_CLERKSTOCK, null, null);
                    }
                    else
                    {
                        int index = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue
                            ();
                        clerkData = apdat_.clerkData_[index];
                    }
                }
                else
                {
                    if (type_ == TYPE_CLERK_JOBOFFER)
                    {
                        clerkData = (data.ClerkData)ary2.ElementAt(page2_);
                    }
                }
            }
            // Reached with null for any type_ not handled above and for the empty-stock case.
            if (clerkData == null)
            {
                return;
            }
            for (int i = 0; i < clerkData.job_lv_.Length; i++)
            {
                if (clerkData.job_lv_[i] > 0)
                {
                    ary1.AddElement(new int[] { i, clerkData.job_lv_[i] });
                }
            }
        }

        /// <summary>
        /// Picks up to three clerks and appends them to ary2. ary2 is not cleared here, so entries
        /// already in it count as duplicates. Every clerk whose state_ is not 1 goes into the first
        /// clerk_r bucket whose flag bit is set; a clerk with none of those bits goes into no
        /// bucket. Each of the three draws picks a starting bucket by weight and takes a random
        /// clerk from the first usable bucket.
        /// </summary>
        public void SetClerkJobOfferList()
        {
            // Buckets are created on first use and emptied on later calls, so each call regroups
            // the clerks from scratch.
            for (int i = 0; i < clerk_r.Length; i++)
            {
                if (clerk_r[i]==null)
                {
                    clerk_r[i] = new java.util.Vector();
                }
                if (clerk_r[i].Size() > 0)
                {
                    clerk_r[i].RemoveAllElements();
                }
            }
            for (int i = 0; i < apdat_.clerkData_.Length; i++)
            {
                if (apdat_.clerkData_[i].state_ == 1)
                {
                    continue;
                }
                for (int j = 0; j < clerk_r.Length; j++)
                {
                    // In C#, + binds tighter than <<, so this tests 1 << (2 + j): bucket 0 uses
                    // bit 2 and bucket 1 uses bit 3. The break keeps a clerk in only its lowest
                    // matching bucket.
                    if (bririlin.unity.util.BitUtil.Check(apdat_.clerkData_[i].flag_, 1 << 2 + j))
                    {
                        clerk_r[j].AddElement(apdat_.clerkData_[i]);
                        break;
                    }
                }
            }
            // These are cumulative thresholds for a weighted pick. num2 becomes the index of the
            // first threshold above the draw. Example: a draw of 70 fails 60 and passes 85, so
            // num2 is 1; any draw below 60 gives 0.
            int[] array = new int[] { 60, 85, 95, 99, 100 };
            for (int i = 0; i < 3; i++)
            {
                // The last threshold is passed as the Random argument, so the draw and the
                // thresholds share one scale.
                int num = game.GameUtil.Random(array[array.Length - 1]);
                int num2 = 0;
                num2 = 0;
                for (; num2 < array.Length; num2++)
                {
                    if (num < array[num2])
                    {
                        break;
                    }
                }
                // Buckets are tried from num2 onward, wrapping with % clerk_r.Length, which also
                // covers a num2 past the bucket count. An empty bucket, or a pick already in ary2,
                // moves on to the next bucket instead of drawing again. A draw can therefore add
                // nobody, and the call can add fewer than three clerks.
                for (int j = 0; j < clerk_r.Length; j++)
                {
                    int num3 = (j + num2) % clerk_r.Length;
                    if (clerk_r[num3].Size() == 0)
                    {
                        continue;
                    }
                    data.ClerkData clerkData = (data.ClerkData)clerk_r[num3].ElementAt(game.GameUtil.
                        Random(clerk_r[num3].Size()));
                    if (ary2.IndexOf(clerkData) != -1)
                    {
                        continue;
                    }
                    ary2.AddElement(clerkData);
                    break;
                }
            }
        }

        /// <summary>
        /// Draws the income panel: a frame, a header, two clerk portraits, twelve monthly bars,
        /// yearly and monthly totals, and a footer. nowStore_index -1 stacks every existing store
        /// in each bar and adds a legend. Any other value shows that store alone, followed by a
        /// blue line built from its store number.
        /// </summary>
        public void Draw_storeIncomeGraph(bririlin.unity.ui.Graphics g, int nowStore_index)
        {
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(129, 187, 189));
            // Two nested outlines and a strip from y 135 to 147 frame the bar area. The bars grow
            // upward from y 136.
            g.DrawRect(40, 86, 161, 62);
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(205, 232, 232));
            g.DrawRect(41, 87, 159, 60);
            g.DrawRect(42, 135, 158, 12);
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
            g.DrawLine(18, 154, 222, 154, 1);
            g.DrawImage(apdat_.resCom_.img[46], 43, 136, 5, 39
                , 157, 10);
            int num, num2;
            if (nowStore_index == -1)
            {
                num2 = 64;
                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, num2, 2);
                }
                else
                {
                    PushFontSize(g, 10);
                    g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, num2 + 1, 2);
                    BackFontSize(g);
                }
                int x, y;
                // Both portraits read p_data.clerks at subWin_topClerkId and subWin_topClerkId +
                // 1, so the list must hold at least two entries from that index.
                data.ClerkData clerkData = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                    (p_data.subWin_topClerkId)).IntValue()];
                data.ClerkData clerkData2 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                    (p_data.subWin_topClerkId + 1)).IntValue()];
                // The clip keeps the portraits inside a 20-pixel strip around the header. PopClip
                // below undoes it, so the two calls must stay paired.
                g.ClipRect(0, num2 - 5, 240, 20, true);
                if (Jp())
                {
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 42, num2 + 26
                        , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 198, num2 + 26, clerkData2
                        .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
                }
                else
                {
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 36, num2 + 26
                        , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 204, num2 + 26, clerkData2
                        .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
                }
                g.PopClip();
                // Called before storeIncome, storeIncome_min and storeIncome_max are read for the
                // bars.
                p_data.SetStoreIncomeGraph(nowStore_index);
                num = 57;
                num2 = 136;
                // num3 is the smallest bar height passed to RateConvert: 2 when storeIncome_min is
                // not zero, otherwise 0. The largest is 48.
                int num3 = 0;
                if (p_data.storeIncome_min != 0)
                {
                    num3 = 2;
                }
                // Twelve columns sit 12 pixels apart starting at x 57. In each column every
                // existing store adds a segment on top of the previous one, because num5 moves up
                // by each segment's height.
                for (int i = 0; i < 12; i++)
                {
                    int num4 = num + i * 12;
                    int num5 = num2;
                    for (int j = 0; j < p_data.now_store.Length; j++)
                    {
                        if (p_data.now_store[j] == null)
                        {
                            continue;
                        }
                        int num6 = 0;
                        // num6 is the source x in img[65] for the store's piece: 0, 37 or 46, or
                        // 0, 18 or 27 when the language code is en-US. Each piece is 9 pixels
                        // wide.
                        if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                        {
                            if (j == 1)
                            {
                                num6 = 18;
                            }
                            else
                            {
                                if (j == 2)
                                {
                                    num6 = 27;
                                }
                            }
                        }
                        else
                        {
                            if (j == 1)
                            {
                                num6 = 37;
                            }
                            else
                            {
                                if (j == 2)
                                {
                                    num6 = 46;
                                }
                            }
                        }
                        // The absolute value is scaled, so a negative month still adds an upward
                        // segment here. Segments of zero height or less are skipped and leave num5
                        // unchanged.
                        int num7 = game.GameUtil.RateConvert(java.lang.JMath.Abs(p_data.storeIncome[j][i])
                            , p_data.storeIncome_min, p_data.storeIncome_max, num3, 48, false
                            );
                        if (num7 <= 0)
                        {
                            continue;
                        }
                        // Heights above 26 are drawn as two copies from the top of the image: a
                        // 26-row piece at the bottom and the remainder directly above it. Example:
                        // height 40 on base 136 fills rows 110 to 136, then 14 rows from 96 to
                        // 110.
                        if (num7 > 26)
                        {
                            g.DrawImage(apdat_.resCom_.img[65], num4, num5 - 26, num6
                                , 0, 9, 26);
                            g.DrawImage(apdat_.resCom_.img[65], num4, num5 - 26 - 
                                (num7 - 26), num6, 0, 9, num7 - 26);
                        }
                        else
                        {
                            g.DrawImage(apdat_.resCom_.img[65], num4, num5 - num7, num6, 0, 9
                                , num7);
                        }
                        num5 -= num7;
                    }
                }
                // num8 adds all twelve months of player_income for indices 0 to 2 without checking
                // now_store. num9 adds only the month at apdat_.save_.ints[2].
                int num8 = 0;
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 12; j++)
                    {
                        num8 += p_data.player_income[i][0][j][0];
                    }
                }
                int num9 = 0;
                for (int i = 0; i < 3; i++)
                {
                    num9 += p_data.player_income[i][0][apdat_.save_.ints[2]][0];
                }
                num2 = 163;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("年間売上", 29, num2);
                g.DrawString("月間売上", 29, num2 + 16);
                g.DrawString(YEN("円", num8), 207, num2, 4);
                g.DrawString(YEN("円", num9), 207, num2 + 16, 4);
                // Legend boxes sit at x 25 + i * 66, one for each existing store. They use the
                // same source x offsets as the bars, so each label matches its segments.
                for (int i = 0; i < 3; i++)
                {
                    if (p_data.now_store[i] == null)
                    {
                        continue;
                    }
                    x = 25 + i * 66;
                    y = 201;
                    g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
                    g.DrawRect(x, y, 58, 15);
                    int num10 = 0;
                    if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                    {
                        if (i == 1)
                        {
                            num10 = 18;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                num10 = 27;
                            }
                        }
                    }
                    else
                    {
                        if (i == 1)
                        {
                            num10 = 37;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                num10 = 46;
                            }
                        }
                    }
                    if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                    {
                        g.DrawImage(apdat_.resCom_.img[65], x + 6 - 1, y + 3, num10, 0, 9, 9
                            );
                    }
                    else
                    {
                        g.DrawImage(apdat_.resCom_.img[65], x + 6, y + 3, num10, 0, 9, 9);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    if (Jp())
                    {
                        g.DrawString(LT("<0>号店", (i + 1)), x + 20, y + 2);
                    }
                    else
                    {
                        PushFontSize(g, 9);
                        g.DrawString(LT("<0>号店", (i + 1)), x + 20 - 2, y + 2 + 1);
                        BackFontSize(g);
                    }
                }
                // The all-store drawing ends here. The single-store branch below repeats the
                // header and portraits, joining the store number and name with a tab for LT.
                return;
            }
            data.Store store = p_data.now_store[nowStore_index];
            num2 = 64;
            g.SetColor(SC_WINDOW_BLACK);
            if (Jp())
            {
                g.DrawString(LT("<0>号店 <1>", nowStore_index + 1 + "\t" + store.name_), 120, num2
                    , 2);
            }
            else
            {
                PushFontSize(g, 10);
                g.DrawString(LT("<0>号店 <1>", nowStore_index + 1 + "\t" + store.name_), 120, num2
                     + 1, 2);
                BackFontSize(g);
            }
            data.ClerkData clerkData3 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                (p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData clerkData4 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                (p_data.subWin_topClerkId + 1)).IntValue()];
            g.ClipRect(0, num2 - 5, 240, 20, true);
            if (Jp())
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, 42, num2 + 26
                    , clerkData3.id_, 13, 1, clerkData3.jobInfo_, false, clerkData3.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 198, num2 + 26, clerkData4
                    .id_, 13, 2, clerkData4.jobInfo_, false, clerkData4.job_);
            }
            else
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, 36, num2 + 26
                    , clerkData3.id_, 13, 1, clerkData3.jobInfo_, false, clerkData3.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 204, num2 + 26, clerkData4
                    .id_, 13, 2, clerkData4.jobInfo_, false, clerkData4.job_);
            }
            g.PopClip();
            p_data.SetStoreIncomeGraph(nowStore_index);
            num = 57;
            num2 = 136;
            int num11 = 0;
            if (p_data.storeIncome_min != 0)
            {
                num11 = 2;
            }
            for (int i = 0; i < 12; i++)
            {
                int num4 = num + i * 12;
                int num5 = num2;
                // In single-store mode the sign chooses the piece: source x 0 for months at or
                // above zero and 9 for negative months. The height still comes from the absolute
                // value.
                int num12 = game.GameUtil.RateConvert(java.lang.JMath.Abs(p_data.storeIncome[nowStore_index
                    ][i]), p_data.storeIncome_min, p_data.storeIncome_max, num11, 48,
                     true);
                if (p_data.storeIncome[nowStore_index][i] >= 0)
                {
                    if (num12 > 26)
                    {
                        g.DrawImage(apdat_.resCom_.img[65], num4, num5 - 26, 0, 
                            0, 9, 26);
                        g.DrawImage(apdat_.resCom_.img[65], num4, num5 - 26 - (
                            num12 - 26), 0, 0, 9, num12 - 26);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resCom_.img[65], num4, num5 - num12, 0, 0, 9, num12
                            );
                    }
                }
                else
                {
                    if (num12 > 26)
                    {
                        g.DrawImage(apdat_.resCom_.img[65], num4, num5 - 26, 9, 
                            0, 9, 26);
                        g.DrawImage(apdat_.resCom_.img[65], num4, num5 - 26 - (
                            num12 - 26), 9, 0, 9, num12 - 26);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resCom_.img[65], num4, num5 - num12, 9, 0, 9, num12
                            );
                    }
                }
            }
            // The yearly figure sums this store's twelve months. The monthly figure is read
            // directly at index apdat_.save_.ints[2].
            int num13 = 0;
            for (int i = 0; i < 12; i++)
            {
                num13 += p_data.player_income[nowStore_index][0][i][0];
            }
            num2 = 163;
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString("年間売上", 29, num2);
            g.DrawString("月間売上", 29, num2 + 16);
            g.DrawString(YEN("円", num13), 207, num2, 4);
            g.DrawString(YEN("円", p_data.player_income[nowStore_index][0][apdat_.save_.ints
                [2]][0]), 207, num2 + 16, 4);
            num2 = 203;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString(LT("タッチで<0>号店へ移動", (nowStore_index + 1)), 120, num2, 2);
        }

        /// <summary>
        /// Draws the report table for all stores: six rows, with income right-aligned at x 138,
        /// expense at x 220, and a visitor count below. select_ 2 gives the figures for the month
        /// at apdat_.save_.ints[2]. Any other value takes the else branch and sums all twelve
        /// months, though a heading is written only for 2 and 3.
        /// </summary>
        public void Draw_storeReport(bririlin.unity.ui.Graphics g)
        {
            int num = 64;
            g.SetColor(SC_WINDOW_BLACK);
            if (Jp())
            {
                g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, num, 2);
            }
            else
            {
                PushFontSize(g, 10);
                g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, num + 1, 2);
                BackFontSize(g);
            }
            data.ClerkData clerkData = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                (p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData clerkData2 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                (p_data.subWin_topClerkId + 1)).IntValue()];
            g.ClipRect(0, num - 5, 240, 20, true);
            if (Jp())
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, 42, num + 26
                    , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 198, num + 26, clerkData2
                    .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
            }
            else
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, 36, num + 26
                    , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 204, num + 26, clerkData2
                    .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
            }
            g.PopClip();
            num = 85;
            g.SetColor(SC_WINDOW_BLACK);
            if (Jp())
            {
                if (select_ == 2)
                {
                    g.DrawString("月間", 29, num);
                }
                else
                {
                    if (select_ == 3)
                    {
                        g.DrawString("年間", 29, num);
                    }
                }
                g.SetColor(SC_WINDOW_GRAY);
                g.DrawString("収入", 98, num);
                g.DrawString("支出", 174, num);
            }
            else
            {
                int a = 1;
                PushFontSize(g, 10);
                if (select_ == 2)
                {
                    g.DrawString("月間", 29, num + a);
                }
                else
                {
                    if (select_ == 3)
                    {
                        g.DrawString("年間", 29, num + a);
                    }
                }
                g.SetColor(SC_WINDOW_GRAY);
                g.DrawString("収入", 98, num + a);
                g.DrawString("支出", 174, num + a);
                BackFontSize(g);
            }
            num = 101;
            // Rows 0, 2, 3 and 4 read player_report with the row index as the first index. Row 1
            // instead totals player_income over the stores that exist. The last row shows the
            // running totals num3 and num4.
            string[] array = new string[] { "建設費", "店舗", "店員", "投資", "その他", "合計" };
            // num3 and num4 collect full yen amounts for the income and expense columns. num2 is
            // scratch space for the yearly sums.
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 200, 245));
            for (int i = 0; i < array.Length; i++)
            {
                // Divider lines sit 2 pixels above each row, at y 101 + i * 16 - 2.
                g.DrawLine(24, num + i * 16 - 2, 216, num + i * 16 - 2, 1);
            }
            if (select_ == 2)
            {
                PushFontSize(g, 10);
                int num5 = 0;
                if (En())
                {
                    num5 = 1;
                }
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == array.Length - 1)
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(array[i], 29, num + i * 16 + num5);
                        g.SetColor(SC_WINDOW_BLUE);
                        // Totals are divided by 10000 only once at the end, so they can differ
                        // from the sum of the shown rows. Example: two rows of 15000 each show 1
                        // under integer division, yet their total of 30000 shows 3.
                        g.DrawString(YEN("万", num3 / 10000), 138, num + i * 16 + num5, 4);
                        g.SetColor(SC_WINDOW_RED);
                        g.DrawString(YEN("万", num4 / 10000), 220, num + i * 16 + num5, 4);
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(array[i], 29, num + i * 16 + num5);
                        if (i == 1)
                        {
                            int num6 = 0;
                            int num7 = 0;
                            for (int j = 0; j < p_data.now_store.Length; j++)
                            {
                                if (p_data.now_store[j] == null)
                                {
                                    continue;
                                }
                                num6 += p_data.player_income[j][0][apdat_.save_.ints[2]][0];
                                num7 += p_data.player_income[j][0][apdat_.save_.ints[2]][1];
                            }
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString(YEN("万", num6 / 10000), 138, num + i * 16 + num5, 4);
                            num3 += num6;
                            g.SetColor(SC_WINDOW_RED);
                            g.DrawString(YEN("万", num7 / 10000), 220, num + i * 16 + num5, 4);
                            num4 += num7;
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString(YEN("万", p_data.player_report[i][0][apdat_.save_.ints
                                [2]][0] / 10000), 138, num + i * 16 + num5, 4);
                            num3 += p_data.player_report[i][0][apdat_.save_.ints[2]][0];
                            g.SetColor(SC_WINDOW_RED);
                            g.DrawString(YEN("万", p_data.player_report[i][0][apdat_.save_.ints
                                [2]][1] / 10000), 220, num + i * 16 + num5, 4);
                            num4 += p_data.player_report[i][0][apdat_.save_.ints[2]][1];
                        }
                    }
                }
                BackFontSize(g);
                num = 203;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("来客数", 48, num);
                int num8 = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (p_data.now_store[i] == null)
                    {
                        continue;
                    }
                    // Visitors are counted only for existing stores, and only at the one month
                    // index.
                    num8 += p_data.player_restComeNum[i][apdat_.save_.ints[2]];
                }
                g.DrawString(LT("<0>人", main.AppData.CommaSeparate(num8)), 194, num, 4);
            }
            else
            {
                int num9 = 0;
                if (En())
                {
                    num9 = 1;
                }
                PushFontSize(g, 10);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == array.Length - 1)
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(array[i], 29, num + i * 16 + num9);
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(YEN("万", num3 / 10000), 138, num + i * 16 + num9, 4);
                        g.SetColor(SC_WINDOW_RED);
                        g.DrawString(YEN("万", num4 / 10000), 220, num + i * 16 + num9, 4);
                    }
                    else
                    {
                        num2 = 0;
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(array[i], 29, num + i * 16 + num9);
                        if (i == 1)
                        {
                            int num6 = 0;
                            int num7 = 0;
                            for (int j = 0; j < p_data.now_store.Length; j++)
                            {
                                if (p_data.now_store[j] == null)
                                {
                                    continue;
                                }
                                // In the yearly view, row 1 adds every month of every existing
                                // store's player_income to both columns.
                                for (int k = 0; k < 12; k++)
                                {
                                    num6 += p_data.player_income[j][0][k][0];
                                    num7 += p_data.player_income[j][0][k][1];
                                }
                            }
                            g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString(YEN("万", num6 / 10000), 138, num + i * 16 + num9, 4);
                            num3 += num6;
                            g.SetColor(SC_WINDOW_RED);
                            g.DrawString(YEN("万", num7 / 10000), 220, num + i * 16 + num9, 4);
                            num4 += num7;
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_BLUE);
                            // num2 holds the income sum, is reset to 0, and then holds the expense
                            // sum, so the two columns never mix.
                            for (int j = 0; j < 12; j++)
                            {
                                num2 += p_data.player_report[i][0][j][0];
                            }
                            g.DrawString(YEN("万", num2 / 10000), 138, num + i * 16 + num9, 4);
                            num3 += num2;
                            num2 = 0;
                            g.SetColor(SC_WINDOW_RED);
                            for (int j = 0; j < 12; j++)
                            {
                                num2 += p_data.player_report[i][0][j][1];
                            }
                            g.DrawString(YEN("万", num2 / 10000), 220, num + i * 16 + num9, 4);
                            num4 += num2;
                        }
                    }
                }
                BackFontSize(g);
                num2 = 0;
                num = 203;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("来客数", 48, num);
                int num8 = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (p_data.now_store[i] == null)
                    {
                        continue;
                    }
                    // Yearly visitors add all twelve months for each existing store.
                    for (int j = 0; j < 12; j++)
                    {
                        num8 += p_data.player_restComeNum[i][j];
                    }
                }
                g.DrawString(LT("<0>人", main.AppData.CommaSeparate(num8)), 194, num, 4);
            }
        }

        //-----------------------------------------------------
        // 店員の窓（店員編成・転職・ｽｷﾙ・給料・食事支給）
        //-----------------------------------------------------
        bool IsClerkWindow()
        {
            // True when type_ is one of the ten clerk window types that UpdateClerk dispatches.
            return type_ == TYPE_CLERK_MANAGER || type_ == TYPE_CLERK_JOBSELECT || type_ == TYPE_CLERK_SKILL_SELECT
                || type_ == TYPE_PAYSALARY || type_ == TYPE_PAYSALARY_LIST || type_ == TYPE_JOB_CHANGE
                || type_ == TYPE_JOB_CHANGE_SETSKILL || type_ == TYPE_JOB_MASTER || type_ == TYPE_CLERK_LIST
                || type_ == TYPE_MENUPROVIDE;
        }

        void InitClerk()
        {
            // The job list is built first. If no listed job other than the clerk's current one is
            // marked possible, EVENT_JOBCHANGE_NOT is raised.
            if (type_ == TYPE_CLERK_JOBSELECT)
            {
                SetJobSelectList();
                //今の職業のほかに転職できる職業がない
                bool possible = false;
                for (int i = 0; i < ary1.Size(); i++)
                {
                    data.Job job = (data.Job)ary1.ElementAt(i);
                    // temp_possibleJobChange was written on the shared Job entries by
                    // SetJobSelectList just above, for this same clerk.
                    if (job.temp_possibleJobChange && job.id_ != apdat_.clerkData_[clerkData_index].job_.id_)
                    {
                        possible = true;
                    }
                }
                if (!possible)
                {
                    apdat_.ExecEvent(AppData.EVENT_JOBCHANGE_NOT);
                }
            }
            else if (type_ == TYPE_CLERK_SKILL_SELECT)
            {
                SetSkillSelectList();
            }
            else if (type_ == TYPE_CLERK_LIST)
            {
                //雇っている店員
                ary1 = new java.util.Vector();
                // ary1 holds the ClerkData of each hired clerk in p_data.clerks order.
                // UpdateClerk's list branch scrolls over it.
                for (int i = 0; i < p_data.clerks.Size(); i++)
                {
                    ary1.AddElement(apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt(i)).IntValue()]);
                }
            }
        }

        // 上の窓から戻ったとき、経験職業の一覧を作り直す
        void ResumeClerk()
        {
            // These four types are the ones SetClerkWindowData handles other than
            // TYPE_CLERK_JOBOFFER.
            if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT)
            {
                SetClerkWindowData(type_);
            }
        }

        bool UpdateClerk()
        {
            // frame_ counts calls and is increased before dispatch, so UpdateJobChange sees a
            // value one higher on each call.
            frame_++;
            if (type_ == TYPE_CLERK_MANAGER)
            {
                return UpdateClerkManager();
            }
            else if (type_ == TYPE_CLERK_JOBSELECT)
            {
                return UpdateJobSelect();
            }
            else if (type_ == TYPE_CLERK_SKILL_SELECT)
            {
                return UpdateSkillSelect();
            }
            else if (type_ == TYPE_JOB_CHANGE)
            {
                return UpdateJobChange();
            }
            else if (type_ == TYPE_JOB_CHANGE_SETSKILL)
            {
                // The slot cursor wraps over SKILL_SLOT entries. With 3 slots, UP from 0 gives (0
                // - 1 + 3) % 3 = 2.
                int num = data.ClerkData.SKILL_SLOT;
                if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
                {
                    select_ = (select_ - 1 + num) % num;
                }
                else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
                {
                    select_ = (select_ + 1) % num;
                }
                else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                {
                    // The chosen slot goes to the new form as its second constructor argument. The
                    // clerk index is copied so the skill list is built for the same clerk.
                    SubForm form = new SubForm(TYPE_CLERK_SKILL_SELECT, select_);
                    form.clerkData_index = clerkData_index;
                    return Push(form);
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    Pop();
                    apdat_.ExecEvent(AppData.EVENT_JOBCHANGE_SETSKILL);
                    return true;
                }
            }
            else if (type_ == TYPE_JOB_MASTER)
            {
                return UpdateJobMaster();
            }
            else if (type_ == TYPE_MENUPROVIDE)
            {
                return UpdateMenuProvide();
            }
            else
            {
                //給料・店員の一覧
                int num = (ary1 == null) ? 0 : ary1.Size();
                // The num > 0 guards keep the modulo from running on a null or empty list. SELECT
                // and soft label 2 still work in that case.
                if (num > 0 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
                {
                    scrollValue_ = (scrollValue_ - 1 + num) % num;
                }
                else if (num > 0 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
                {
                    scrollValue_ = (scrollValue_ + 1) % num;
                }
                else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                {
                    if (type_ == TYPE_PAYSALARY)
                    {
                        //支払いの窓を閉じて店員の一覧へ
                        formMan_.Pop();
                        return formMan_.Push(new SubForm(TYPE_CLERK_LIST));
                    }
                    return Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    return Pop();
                }
            }
            // Input that matches no branch keeps the window open.
            return true;
        }

        //-----------------------------------------------------
        // 店員情報の決定（0:食事支給 1:ｽｷﾙ変更 2～:転職）
        //-----------------------------------------------------
        bool SelectClerkInfo(int page)
        {
            // The clerk is read from the same source SetClerkWindowData uses for each type, so
            // page2_ must still point at the clerk being shown.
            data.ClerkData clerk;
            if (type_ == TYPE_CLERK_INFO)
            {
                clerk = (data.ClerkData)ary2.ElementAt(page2_);
            }
            else if (type_ == TYPE_CLERK_SELECT)
            {
                clerk = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue()];
            }
            else
            {
                clerk = apdat_.clerkData_[clerkData_index];
            }
            SubForm form;
            // Every page above 1 opens job select, not only page 2. Each new form gets clerk.id_
            // as its clerkData_index.
            if (page == 0)
            {
                form = new SubForm(TYPE_MENUPROVIDE);
            }
            else if (page == 1)
            {
                form = new SubForm(TYPE_CLERK_SKILL_SELECT, select_);
            }
            else
            {
                form = new SubForm(TYPE_CLERK_JOBSELECT);
            }
            form.clerkData_index = clerk.id_;
            return Push(form);
        }

        //-----------------------------------------------------
        // 店員編成
        // page_:左の一覧(clerkM_menu) page2_ 0:一覧 1:ｷｯﾁﾝ 2:ﾎｰﾙ 3:ﾎﾟｯﾌﾟｱｯﾌﾟ 5:控室
        //-----------------------------------------------------
        bool UpdateClerkManager()
        {
            // disp_menu is read before the page2_ checks, so page_ must be a valid clerkM_menu
            // index in every state, including the popup. disp_menu[0] == 0 marks the entry that
            // opens the kitchen grid, and disp_menu[1] is the now_store index.
            int[] disp_menu = (int[])p_data.clerkM_menu.ElementAt(page_);
            // carry is true while a clerk is held. Its origin is kept in p_data.s1_page, s1_page2
            // and s1_aryIndex, with s1_page -1 when it came from stock.
            bool carry = p_data.s1_clerkId != data.ClerkData.CLERK_NONE;
            if (page2_ == 3)
            {
                return UpdateClerkManagerPopup();
            }
            // In the left menu list, UP and DOWN wrap page_ and reset the grid scroll.
            if (page2_ == 0)
            {
                int menuNum = p_data.clerkM_menu.Size();
                if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
                {
                    page_ = (page_ - 1 + menuNum) % menuNum;
                    scrollValue_ = 0;
                }
                else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
                {
                    page_ = (page_ + 1) % menuNum;
                    scrollValue_ = 0;
                }
                else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
                {
                    select_ = 0;
                    scrollValue_ = 0;
                    // For entries other than the kitchen, a held clerk is sent to stock only if it
                    // came from a store slot; a clerk held from stock is simply released. With
                    // nothing held, a non-empty stock opens the stock grid.
                    if (disp_menu[0] == 0)
                    {
                        page2_ = 1;
                    }
                    else if (carry)
                    {
                        //控室に移動します
                        if (p_data.s1_page >= 0)
                        {
                            p_data.Proc_clerkStock(p_data.s1_page, p_data.s1_page2, p_data.s1_aryIndex, p_data.s1_clerkId);
                        }
                        p_data.ClearCatchClerk();
                    }
                    else if (p_data.clerks_stock.Size() > 0)
                    {
                        page2_ = 5;
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Soft label 2 first drops a held clerk, and closes the window only when
                    // nothing is held.
                    if (carry)
                    {
                        p_data.ClearCatchClerk();
                        return true;
                    }
                    return Pop();
                }
                return true;
            }

            // 枠の選択
            int[] slots = null;
            int num;
            // Stock and hall grids use 5 columns. The kitchen puts all its slots in one row by
            // setting cols to num.
            int cols = 5;
            data.Store st = null;
            if (page2_ == 5)
            {
                num = p_data.clerks_stock.Size();
            }
            else
            {
                // st stays null for the stock grid. The UP and DOWN branches below test page2_
                // before touching st, so st is only read for the kitchen or hall.
                st = p_data.now_store[disp_menu[1]];
                slots = (page2_ == 1) ? st.clerk_kitchen : st.clerk_hall;
                num = slots.Length;
                if (page2_ == 1)
                {
                    cols = num;
                }
            }
            // An empty grid returns straight to the menu list.
            if (num == 0)
            {
                page2_ = 0;
                select_ = 0;
                return true;
            }
            if (select_ >= num)
            {
                //配属して控室の人数が減った
                select_ = num - 1;
            }
            // LEFT at column 0 leaves the grid. RIGHT stops at the row end or at the last slot.
            // Example with 8 hall slots: select_ 4 cannot move right because 5 % 5 == 0, and
            // select_ 7 stops because 8 is not below num.
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                if (select_ % cols == 0)
                {
                    page2_ = 0;
                    select_ = 0;
                }
                else
                {
                    select_--;
                }
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                if (select_ + 1 < num && (select_ + 1) % cols != 0)
                {
                    select_++;
                }
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                // UP from the top hall row moves into the kitchen, keeping the column if it
                // exists: hall select_ 3 with 2 kitchen slots gives kitchen select_ 1. Because the
                // kitchen is a single row, DOWN there always moves to the hall when the hall has
                // slots.
                if (select_ >= cols)
                {
                    select_ -= cols;
                }
                else if (page2_ == 2 && st.clerk_kitchen.Length > 0)
                {
                    page2_ = 1;
                    select_ = System.Math.Min(select_, st.clerk_kitchen.Length - 1);
                }
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                if (select_ + cols < num)
                {
                    select_ += cols;
                }
                else if (page2_ == 1 && st.clerk_hall.Length > 0)
                {
                    page2_ = 2;
                    select_ = System.Math.Min(select_, st.clerk_hall.Length - 1);
                }
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // page -1 marks stock, matching the s1_page value stored when a stock clerk is
                // caught. A store slot may hold CLERK_NONE.
                int page = (page2_ == 5) ? -1 : disp_menu[1];
                int clerkId = (page2_ == 5) ? ((java.lang.JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue() : slots[select_];
                if (carry)
                {
                    //持っている店員を置く（同じ枠・控室どうしは置き直さない）
                    bool same = p_data.s1_page == page && p_data.s1_page2 == page2_ && p_data.s1_aryIndex == select_;
                    // same is true when the clerk is put back where it was taken, which only
                    // releases it. A change is made only when at least one side is a store slot,
                    // so stock to stock does nothing. An empty target slot still reaches
                    // Proc_clerkChange with CLERK_NONE as its id.
                    if (!same && (page >= 0 || p_data.s1_page >= 0))
                    {
                        p_data.Proc_clerkChange(page, page2_, select_, clerkId);
                    }
                    p_data.ClearCatchClerk();
                }
                else if (clerkId != data.ClerkData.CLERK_NONE)
                {
                    // Only an occupied slot can be picked up. The catch is recorded, and the popup
                    // (page2_ 3) opens with its cursor at 0.
                    p_data.s1_page = page;
                    p_data.s1_page2 = page2_;
                    p_data.s1_aryIndex = select_;
                    p_data.s1_clerkId = clerkId;
                    page2_ = 3;
                    select_ = 0;
                }
            }
            else if (apdat_.IsPushSoftLabel(14))
            {
                //能力：選んでいる店員の情報
                int clerkId = (page2_ == 5) ? ((java.lang.JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue() : slots[select_];
                if (clerkId != data.ClerkData.CLERK_NONE)
                {
                    SubForm form = new SubForm(TYPE_CLERK_INFO_FROM_MAIN);
                    form.clerkData_index = clerkId;
                    return Push(form);
                }
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                page2_ = 0;
                select_ = 0;
            }
            // Example: select_ 23 is row 4. With scrollValue_ 0, row 4 is past the last visible
            // row, so scrollValue_ becomes 1 and rows 1 to 4 show.
            if (page2_ == 5)
            {
                //控室は4段まで表示
                int row = select_ / 5;
                if (row < scrollValue_)
                {
                    scrollValue_ = row;
                }
                if (row >= scrollValue_ + 4)
                {
                    scrollValue_ = row - 3;
                }
            }
            return true;
        }

        // 入れ替え / 能力を見る / 控室へ
        bool UpdateClerkManagerPopup()
        {
            // Option 0 keeps holding the clerk, 1 views it, and 2 sends it to stock. A clerk
            // caught from stock gets only the first two options.
            int num = (p_data.s1_page2 == 5) ? 2 : 3;
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                select_ = (select_ - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % num;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // sel is saved before select_ is restored to the caught slot, so the grid reopens
                // on the clerk's own position whichever option is chosen.
                int sel = select_;
                int clerkId = p_data.s1_clerkId;
                page2_ = p_data.s1_page2;
                select_ = p_data.s1_aryIndex;
                if (sel == 0)
                {
                    //持ったまま枠の選択へ
                    return true;
                }
                // Only option 2 changes the arrangement. Options 1 and 2 then release the clerk.
                if (sel == 2)
                {
                    p_data.Proc_clerkStock(p_data.s1_page, p_data.s1_page2, p_data.s1_aryIndex, clerkId);
                }
                p_data.ClearCatchClerk();
                // A stock clerk is viewed in TYPE_CLERK_SELECT with page2_ set to its stock index,
                // which is the index that window reads from clerks_stock.
                if (sel == 1 && page2_ == 5)
                {
                    //控室の店員は配属できる窓で
                    SubForm form = new SubForm(TYPE_CLERK_SELECT);
                    form.page2_ = select_;
                    return Push(form);
                }
                if (sel == 1)
                {
                    SubForm form = new SubForm(TYPE_CLERK_INFO_FROM_MAIN);
                    form.clerkData_index = clerkId;
                    return Push(form);
                }
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                // Cancel returns the cursor to the caught slot and releases the clerk.
                page2_ = p_data.s1_page2;
                select_ = p_data.s1_aryIndex;
                p_data.ClearCatchClerk();
            }
            return true;
        }

        //-----------------------------------------------------
        // 転職する（ary1:見つけた職業）
        //-----------------------------------------------------
        void SetJobSelectList()
        {
            // Lists each job the clerk may see: one whose state_ is STATE_FINDED, or one the clerk
            // has a level in. page_ ends on the clerk's current job, so the picker opens there.
            data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
            ary1 = new java.util.Vector();
            page_ = 0;
            // temp_possibleJobChange is stored on the shared entries of apdat_.job_, so it
            // reflects the clerk passed most recently and must be read right after this call. The
            // last test uses the current job's level: once that reaches 5, every listed job is
            // possible.
            for (int i = 0; i < apdat_.job_.Length; i++)
            {
                data.Job job = apdat_.job_[i];
                if (job.state_ != data.Job.STATE_FINDED && clerk.job_lv_[i] == 0)
                {
                    continue;
                }
                //経験した職業・見習い・今の職業を極めたときに転職できる
                job.temp_possibleJobChange = data.Job.JOBCHANGE_ALLOK || clerk.job_lv_[i] > 0
                    || BitUtil.Check(job.flag_, data.Job.FLAG_BASE) || clerk.job_lv_[clerk.job_.id_] >= 5;
                if (job.id_ == clerk.job_.id_)
                {
                    page_ = ary1.Size();
                }
                ary1.AddElement(job);
            }
        }

        bool UpdateJobSelect()
        {
            // ary1 must be non-empty here, because page_ wraps with % num.
            int num = ary1.Size();
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                page_ = (page_ - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                page_ = (page_ + 1) % num;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
                data.Job job = (data.Job)ary1.ElementAt(page_);
                // A possible job other than the current one replaces this window with
                // TYPE_JOB_CHANGE, carrying the clerk and job ids. A different job that is not
                // possible raises EVENT_TERMJOBCHANGE2. Picking the current job does nothing.
                if (job.id_ != clerk.job_.id_ && job.temp_possibleJobChange)
                {
                    SubForm form = new SubForm(TYPE_JOB_CHANGE);
                    form.clerkData_index = clerkData_index;
                    form.job_index = job.id_;
                    formMan_.Pop();
                    return formMan_.Push(form);
                }
                if (job.id_ != clerk.job_.id_)
                {
                    apdat_.ExecEvent(AppData.EVENT_TERMJOBCHANGE2);
                }
            }
            else if (apdat_.IsPushSoftLabel(9))
            {
                //説明：職業の固有ｽｷﾙ
                data.Job job = (data.Job)ary1.ElementAt(page_);
                // Only learn_skillId[0] is shown, and -1 marks a job without one. LT receives the
                // job name, skill name and explanation joined by tabs.
                if (job.learn_skillId[0] == -1)
                {
                    return Push(LT("<0><br>固有ｽｷﾙはありません", job.name_));
                }
                data.Skill skill = apdat_.skill_[job.learn_skillId[0]];
                return Push(LT("<0>の固有ｽｷﾙ<br><1><br><2>", job.name_ + "\t" + skill.dispName_ + "\t" + skill.explain_));
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
            return true;
        }

        //-----------------------------------------------------
        // 転職の演出（幕の中で服を替え、最後に能力を出す）
        //-----------------------------------------------------
        bool UpdateJobChange()
        {
            // The effect is driven by frame_, which UpdateClerk increases on each call. The last
            // entry of anime_jobChange is the frame where it ends.
            data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
            int last = anime_jobChange[anime_jobChange.Length - 1];
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // SELECT before the end jumps frame_ to the end. SELECT at or after the end
                // replaces this window with the skill slot window.
                if (frame_ < last)
                {
                    frame_ = last;
                }
                else
                {
                    //了解：続けてｽｷﾙの設定
                    SubForm form = new SubForm(TYPE_JOB_CHANGE_SETSKILL);
                    form.clerkData_index = clerkData_index;
                    formMan_.Pop();
                    return formMan_.Push(form);
                }
            }
            // The job is applied once frame_ reaches anime_jobChange[2]. The id check keeps SetJob
            // from running again on later frames.
            if (frame_ >= anime_jobChange[2] && clerk.job_.id_ != job_index)
            {
                clerk.SetJob(job_index);
            }
            // frame_ rises by one per call, so this equality holds in one call only, and the
            // display values are refreshed and the event raised once. A skip sets frame_ to last
            // earlier in the same call, so these checks still run in that call.
            if (frame_ == last)
            {
                clerk.SetDispValue();
                apdat_.ExecEvent(AppData.EVENT_JOBCHANGE);
            }
            return true;
        }

        //-----------------------------------------------------
        // 職業を極めた（転職する / このままにする）
        //-----------------------------------------------------
        bool UpdateJobMaster()
        {
            // Pages 0 and 1 show text. SELECT flushes textLay_ and advances, and page 2 shows the
            // two-choice prompt.
            if (page_ < 2)
            {
                if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                {
                    textLay_.Flush();
                    page_++;
                    select_ = 0;
                }
                return true;
            }
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP) || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)
                || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT) || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                // Any direction key toggles the choice, because 1 - select_ swaps 0 and 1.
                select_ = 1 - select_;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // Choice 0 replaces this window with job select for the same clerk. Choice 1 just
                // closes it.
                if (select_ == 0)
                {
                    SubForm form = new SubForm(TYPE_CLERK_JOBSELECT);
                    form.clerkData_index = clerkData_index;
                    formMan_.Pop();
                    return formMan_.Push(form);
                }
                return Pop();
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
            return true;
        }

        //-----------------------------------------------------
        // ｽｷﾙ選択（value1_:装備の枠 ary1:覚えたｽｷﾙ）
        //-----------------------------------------------------
        void SetSkillSelectList()
        {
            // ary1 gets the ids of all learned skills, boxed as JInteger, in id order. select_
            // starts on the skill equipped in slot value1_, or at 0 when that skill is not in the
            // list.
            data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
            ary1 = new java.util.Vector();
            select_ = 0;
            for (int i = 0; i < clerk.skill_learnState.Length; i++)
            {
                if (clerk.skill_learnState[i] == 0)
                {
                    continue;
                }
                if (i == clerk.skill_equipId[value1_])
                {
                    select_ = ary1.Size();
                }
                ary1.AddElement(new java.lang.JInteger(i));
            }
            // Six rows are visible, so the opening scroll puts the selection on the last visible
            // row: select_ 8 gives scrollValue_ 3 and shows rows 3 to 8.
            scrollValue_ = System.Math.Max(0, select_ - 5);
            textLay_ = new TextLayout();
            textLay_.SetSize(166f, 28f);
            textLay_.SetColor(SC_WINDOW_GRAY);
            textLay_.SetLineSpace(2);
            // page_ -1 matches no index, so the first UpdateSkillSelect call loads the
            // explanation.
            page_ = -1;
        }

        bool UpdateSkillSelect()
        {
            int num = ary1.Size();
            // Every action except soft label 2 checks num > 0, so a clerk with no learned skills
            // can only leave.
            if (num > 0 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                select_ = (select_ - 1 + num) % num;
            }
            else if (num > 0 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % num;
            }
            else if (num > 0 && canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                EquipSkill(apdat_.clerkData_[clerkData_index], value1_, ((java.lang.JInteger)ary1.ElementAt(select_)).IntValue());
                return Pop();
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
            // These two checks keep select_ inside the six rows that start at scrollValue_.
            if (scrollValue_ > select_)
            {
                scrollValue_ = select_;
            }
            if (scrollValue_ + 6 <= select_)
            {
                scrollValue_ = select_ - 5;
            }
            //選んでいるｽｷﾙの説明（page_:説明を出しているｽｷﾙ）
            if (num > 0 && page_ != select_)
            {
                // The explanation is reset only when the selection changes, so the text layout is
                // not reloaded on every call.
                page_ = select_;
                textLay_.SetText(apdat_.skill_[((java.lang.JInteger)ary1.ElementAt(select_)).IntValue()].explain_);
                textLay_.Flush();
            }
            return true;
        }

        // 枠にｽｷﾙを付ける（同じ種類が他の枠にあれば入れ替える）
        void EquipSkill(data.ClerkData clerk, int slot, int skillId)
        {
            // Any other slot holding a skill of the new skill's category receives the target
            // slot's old skill. Example: slots {A, B} with A in category 1; equipping C of
            // category 1 into slot 1 sets slot 0 to B and slot 1 to C, giving {B, C}. If the
            // target slot was SKILL_NONE, the clashing slot becomes SKILL_NONE.
            data.Skill skill = apdat_.skill_[skillId];
            for (int i = 0; i < clerk.skill_equipId.Length; i++)
            {
                int id = clerk.skill_equipId[i];
                if (i == slot || id == data.Skill.SKILL_NONE)
                {
                    continue;
                }
                if (apdat_.skill_[id].category_ == skill.category_)
                {
                    clerk.skill_equipId[i] = clerk.skill_equipId[slot];
                }
            }
            clerk.skill_equipId[slot] = skillId;
            clerk.SetDispValue();
        }

        //-----------------------------------------------------
        // 食事支給（店内ﾒﾆｭｰで選んだ料理をごちそうする）
        //-----------------------------------------------------
        bool UpdateMenuProvide()
        {
            // This method runs in two phases. The first call pushes a menu select dialog and keeps
            // it in dialog_. A later call with dialog_ set reads its result: a negative result
            // just closes this window, while any other result replaces it with
            // TYPE_MENUPROVIDE_MAIN carrying the clerk and menu ids.
            if (dialog_ != null)
            {
                //店内ﾒﾆｭｰで選んだ料理（戻るなら -1）
                int menuId = dialog_.result_;
                dialog_ = null;
                formMan_.Pop();
                if (menuId < 0)
                {
                    return true;
                }
                SubForm form = new SubForm(TYPE_MENUPROVIDE_MAIN);
                form.clerkData_index = clerkData_index;
                form.menu_index = menuId;
                return formMan_.Push(form);
            }
            data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
            // The clerk's own store is used when nowStoreIndex is 0 or above. Otherwise the store
            // index comes from apdat_.GetNowStoreIndex().
            int storeIndex = (clerk.nowStoreIndex >= 0) ? clerk.nowStoreIndex : apdat_.GetNowStoreIndex();
            int[] menu_set = p_data.now_store[storeIndex].menu_set;
            java.util.Vector menus = new java.util.Vector();
            for (int i = 0; i < menu_set.Length; i++)
            {
                if (menu_set[i] != data.Store.MENU_NONE)
                {
                    menus.AddElement(new java.lang.JInteger(menu_set[i]));
                }
            }
            // A store with no menu set closes this window and raises EVENT_MENUPROVIDE_MENU0
            // instead of opening the dialog.
            if (menus.Size() == 0)
            {
                formMan_.Pop();
                apdat_.ExecEvent(AppData.EVENT_MENUPROVIDE_MENU0);
                return true;
            }
            data.Menu.menuSet_storeIndex = storeIndex;
            dialog_ = new SubForm(TYPE_GUESTOLDER_MENUSELECT);
            return Push(dialog_);
        }
    }
}
