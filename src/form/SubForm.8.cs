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

        public void DrawGraph_menuElement(bririlin.unity.ui.Graphics g, int ox, int oy, int[
            ] param1, int[] param2, int frame)
        {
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
                apdat_.DrawSeb(g, num, num2, apdat_.resCom_.seb[TYPE_FOODSEARCH_MAIN], apdat_.
                    resCom_.img[TYPE_RECIPE_DICTIONARY], i + 8);
            }
            {
                int num5, num6;
                int i = 0;
                for (; i < 8; i++)
                {
                    num5 = game.GameUtil.RateConvert(frame, 0, TYPE_GUEST_INFO_FROM_G, param1[i], param2
                        [i], true);
                    num6 = game.GameUtil.RateConvert(frame, 0, TYPE_GUEST_INFO_FROM_G, param1[(i + 1)
                         % 8], param2[(i + 1) % 8], true);
                    num = ox + game.GameUtil.RateConvert(num5, 0, 100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS
                        [i][0], true);
                    num2 = oy + game.GameUtil.RateConvert(num5, 0, 100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS
                        [i][1], true);
                    num3 = ox + game.GameUtil.RateConvert(num6, 0, 100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS
                        [(i + 1) % 8][0], true);
                    num4 = oy + game.GameUtil.RateConvert(num6, 0, 100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS
                        [(i + 1) % 8][1], true);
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
                            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(199, 0, TYPE_LEADER_STUDY2));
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

        private void SetClerkWindowData(int type_)
        {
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
                if (type_ == 30)
                {
                    if (p_data.clerks_stock.Size() == 0)
                    {
                        formMan_.Pop();
                        apdat_.ExecEvent(TYPE_LEADER_STUDY, null, null);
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

        public void SetClerkJobOfferList()
        {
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
                    if (bririlin.unity.util.BitUtil.Check(apdat_.clerkData_[i].flag_, 1 << 2 + j))
                    {
                        clerk_r[j].AddElement(apdat_.clerkData_[i]);
                        break;
                    }
                }
            }
            int[] array = new int[] { 60, TYPE_GUEST_STOREEVA, 95, MENUSET_TOPINDEX, 100 };
            for (int i = 0; i < 3; i++)
            {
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

        public void Draw_storeIncomeGraph(bririlin.unity.ui.Graphics g, int nowStore_index)
        {
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(129, 187, 189));
            g.DrawRect(40, 86, 161, 62);
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(205, 232, 232));
            g.DrawRect(41, 87, 159, 60);
            g.DrawRect(42, 135, 158, 12);
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
            g.DrawLine(18, 154, 222, 154, 1);
            g.DrawImage(apdat_.resCom_.img[TYPE_LEADER_STUDY2], 43, 136, 5, TYPE_MDEV_FOOD_SELECT
                , 157, 10);
            int num, num2;
            if (nowStore_index == -1)
            {
                num2 = TYPE_GET_GUEST;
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
                data.ClerkData clerkData = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                    (p_data.subWin_topClerkId)).IntValue()];
                data.ClerkData clerkData2 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt
                    (p_data.subWin_topClerkId + 1)).IntValue()];
                g.ClipRect(0, num2 - 5, 240, 20, true);
                if (Jp())
                {
                    game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_SELECT, num2 + TYPE_CLERK_INFO
                        , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 198, num2 + TYPE_CLERK_INFO, clerkData2
                        .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
                }
                else
                {
                    game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_DEVELOP, num2 + TYPE_CLERK_INFO
                        , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 204, num2 + TYPE_CLERK_INFO, clerkData2
                        .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
                }
                g.PopClip();
                p_data.SetStoreIncomeGraph(nowStore_index);
                num = TYPE_FOODSEARCH_MAIN;
                num2 = 136;
                int num3 = 0;
                if (p_data.storeIncome_min != 0)
                {
                    num3 = 2;
                }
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
                                    num6 = TYPE_CLERK_INFO_FROM_MAIN;
                                }
                            }
                        }
                        else
                        {
                            if (j == 1)
                            {
                                num6 = TYPE_MENU_DEVELOP_FINISH;
                            }
                            else
                            {
                                if (j == 2)
                                {
                                    num6 = TYPE_LEADER_STUDY2;
                                }
                            }
                        }
                        int num7 = game.GameUtil.RateConvert(java.lang.JMath.Abs(p_data.storeIncome[j][i])
                            , p_data.storeIncome_min, p_data.storeIncome_max, num3, TYPE_TABLE_CHANGE, false
                            );
                        if (num7 <= 0)
                        {
                            continue;
                        }
                        if (num7 > TYPE_CLERK_INFO)
                        {
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - TYPE_CLERK_INFO, num6
                                , 0, 9, TYPE_CLERK_INFO);
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - TYPE_CLERK_INFO - 
                                (num7 - TYPE_CLERK_INFO), num6, 0, 9, num7 - TYPE_CLERK_INFO);
                        }
                        else
                        {
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - num7, num6, 0, 9
                                , num7);
                        }
                        num5 -= num7;
                    }
                }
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
                for (int i = 0; i < 3; i++)
                {
                    if (p_data.now_store[i] == null)
                    {
                        continue;
                    }
                    x = TYPE_GUEST_INFO_FROM_G + i * TYPE_JOB_CHANGE;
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
                                num10 = TYPE_CLERK_INFO_FROM_MAIN;
                            }
                        }
                    }
                    else
                    {
                        if (i == 1)
                        {
                            num10 = TYPE_MENU_DEVELOP_FINISH;
                        }
                        else
                        {
                            if (i == 2)
                            {
                                num10 = TYPE_LEADER_STUDY2;
                            }
                        }
                    }
                    if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                    {
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], x + 6 - 1, y + 3, num10, 0, 9, 9
                            );
                    }
                    else
                    {
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], x + 6, y + 3, num10, 0, 9, 9);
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
                return;
            }
            data.Store store = p_data.now_store[nowStore_index];
            num2 = TYPE_GET_GUEST;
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
                game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_SELECT, num2 + TYPE_CLERK_INFO
                    , clerkData3.id_, 13, 1, clerkData3.jobInfo_, false, clerkData3.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 198, num2 + TYPE_CLERK_INFO, clerkData4
                    .id_, 13, 2, clerkData4.jobInfo_, false, clerkData4.job_);
            }
            else
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_DEVELOP, num2 + TYPE_CLERK_INFO
                    , clerkData3.id_, 13, 1, clerkData3.jobInfo_, false, clerkData3.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 204, num2 + TYPE_CLERK_INFO, clerkData4
                    .id_, 13, 2, clerkData4.jobInfo_, false, clerkData4.job_);
            }
            g.PopClip();
            p_data.SetStoreIncomeGraph(nowStore_index);
            num = TYPE_FOODSEARCH_MAIN;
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
                int num12 = game.GameUtil.RateConvert(java.lang.JMath.Abs(p_data.storeIncome[nowStore_index
                    ][i]), p_data.storeIncome_min, p_data.storeIncome_max, num11, TYPE_TABLE_CHANGE,
                     true);
                if (p_data.storeIncome[nowStore_index][i] >= 0)
                {
                    if (num12 > TYPE_CLERK_INFO)
                    {
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - TYPE_CLERK_INFO, 0, 
                            0, 9, TYPE_CLERK_INFO);
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - TYPE_CLERK_INFO - (
                            num12 - TYPE_CLERK_INFO), 0, 0, 9, num12 - TYPE_CLERK_INFO);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - num12, 0, 0, 9, num12
                            );
                    }
                }
                else
                {
                    if (num12 > TYPE_CLERK_INFO)
                    {
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - TYPE_CLERK_INFO, 9, 
                            0, 9, TYPE_CLERK_INFO);
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - TYPE_CLERK_INFO - (
                            num12 - TYPE_CLERK_INFO), 9, 0, 9, num12 - TYPE_CLERK_INFO);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], num4, num5 - num12, 9, 0, 9, num12
                            );
                    }
                }
            }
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

        public void Draw_storeReport(bririlin.unity.ui.Graphics g)
        {
            int num = TYPE_GET_GUEST;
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
                game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_SELECT, num + TYPE_CLERK_INFO
                    , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 198, num + TYPE_CLERK_INFO, clerkData2
                    .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
            }
            else
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_DEVELOP, num + TYPE_CLERK_INFO
                    , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 204, num + TYPE_CLERK_INFO, clerkData2
                    .id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
            }
            g.PopClip();
            num = TYPE_GUEST_STOREEVA;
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
            string[] array = new string[] { "建設費", "店舗", "店員", "投資", "その他", "合計" };
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 200, 245));
            for (int i = 0; i < array.Length; i++)
            {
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
                    for (int j = 0; j < 12; j++)
                    {
                        num8 += p_data.player_restComeNum[i][j];
                    }
                }
                g.DrawString(LT("<0>人", main.AppData.CommaSeparate(num8)), 194, num, 4);
            }
        }
    }
}
