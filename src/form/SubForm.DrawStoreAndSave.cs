/*
 * Draws the contents of several SubForm sub-window types and runs the save-slot flow. _draw3
 * branches on type_ and draws frame, touch areas and content for that one type, using the shared
 * fields select_, page_, scrollValue_, frame_ and value1_. Some branches hand the drawing to
 * Draw_storePopularBar, Draw_storeIncomeGraph or Draw_storeReport and return early. Saving is
 * split between factories and UpdateSave: MakeSaveMenu builds a two-row slot list, and a confirmed
 * dialog pushes the window from MakeSave. That window then steps saveState_ through 0, 1 and 2 on
 * successive updates, and finally pops twice to close itself and the list.
 */
namespace form
{
//-----------------------------------------------------
/// <summary>
/// サブウインドウの処理。
/// </summary>
//-----------------------------------------------------
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using data;
using game;
using java.lang;

public partial class SubForm : MyFormBase{

    /// <summary>
    /// Only the branch whose constant equals type_ runs, and a type not tested here draws nothing.
    /// The font is read once at entry, and its StringWidth results are later used to centre titles
    /// around x 120.
    /// </summary>
    private void _draw3(Graphics g)
    {
        Font font = g.GetFont();

        #region レシピ辞典
        // Recipe dictionary page. p_data.subWindow_recipeSelect_ indexes ary1, and the header
        // shows that index plus one beside ary1.Size(), joined by a tab. For example, index 0 of
        // 12 recipes passes 1 and 12.
        if (type_ == TYPE_RECIPE_DICTIONARY)
        {
            //------------------------------------
            // ウィンドウの表示
            //------------------------------------
            apdat_.DrawWindow(g, 222, 140, 0, LT("レシピ辞典 <0>/<1>", (p_data.subWindow_recipeSelect_ + 1) + "\t" + ary1.Size()));

            //-----------------------
            // 背景
            //-----------------------
            apdat_.DrawBox(g,12,87, 228,12+16*10);//customframe
            //矢印
            surface.GameView.AddTouch(
                g, 1, 49 - frame_ % 20 / 5, 70, apdat_.resCom_.seb[28], 3, 16);
            // Both arrows bob with frame_. frame_ % 20 / 5 cycles 0..3, holding each value for
            // five frames, so the left arrow's x runs 49, 48, 47, 46 and the right arrow's runs
            // 188 to 191.
            surface.GameView.AddTouch(
                g, 1, 162 + 26 + frame_ % 20 / 5, 70, apdat_.resCom_.seb[28], 0, 18);
            surface.GameView.AddTouch(2, TouchOption.Create(2));

            int xx, yy, x, y;
            // The element is cast to data.Recipe, so the cast throws if ary1 holds anything else
            // at this index. The index must also lie inside ary1.
            data.Recipe recipe =(data.Recipe) ary1.ElementAt(p_data.subWindow_recipeSelect_);
            // de_menu is the dish named in the title and counted at the bottom. option_menu is
            // shown as the first of the ingredient rows.
            data.Menu de_menu = apdat_.menu_[recipe.new_menu_];
            data.Menu option_menu = apdat_.menu_[recipe.menu_];
            data.Food foodA= null;
            data.Food foodB = null;
            // An index of -1 means the recipe has no such food. foodA or foodB then stays null,
            // and the row loop skips that row.
            if (recipe.foodA_ != -1)
            {
                foodA = apdat_.food_[recipe.foodA_];
            }
            if (recipe.foodB_ != -1)
            {
                foodB = apdat_.food_[recipe.foodB_];
            }
            int offset_y=1;
            //タイトル
            PushFontSize(g, 10);

            y = 81;
            string title = LT("<0>の作り方", de_menu.name_);
            // The title unit is a 16-pixel icon, a 2-pixel gap and the text, centred on x 120. A
            // 60-pixel title gives width 78, so the icon lands at x 81 and the text at x 99.
            int title_width = 18 + font.StringWidth(title);
            // Icons come from a sheet 15 cells wide of 16x16 cells. For example, icon_ 17 reads
            // source x 2*16 = 32 and y 1*16 = 16.
            g.DrawImage(apdat_.resCom_.img[112], 120 - title_width / 2,
                               y, de_menu.icon_ % 15 * 16, de_menu.icon_ / 15 * 16,
                              16, 16);
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(title, 120 - title_width / 2 + 16 + 2, y + 2 + offset_y);

            BackFontSize(g);

            // The Jp() layout puts the img[91] badge for a recipe with new_ set at fixed x 28. The
            // other layout puts it 26 pixels left of the title icon, so it follows the centred
            // title.
            if (recipe.new_)
            {   //すでに見つけているかどうか
                if (Jp())
                {
                    g.DrawImage(apdat_.resCom_.img[91], 28, y + 3);
                }
                else
                {
                    g.DrawImage(apdat_.resCom_.img[91], 120 - title_width / 2 - 26, y + 3);
                }
            }

            //選択メニュー

            xx = 31;
            y = 109;
            // Three rows sit 25 pixels apart, at y 109, 134 and 159. Row 0 is option_menu, row 1
            // is foodA and row 2 is foodB. A missing food leaves its slot empty instead of moving
            // later rows up.
            for (int i = 0; i < 3; i++)
            {
                yy = y + 25 * i;
                if (i == 1)
                {
                    // These skips happen before PushFontSize, so every push made in the loop is
                    // matched by the BackFontSize at the end of that iteration.
                    if (foodA == null) { continue; }
                }
                else if (i == 2)
                {
                    if (foodB == null) { continue; }
                }

                if (i != 0)
                {
                    // Rows after the first get a connector sprite 10 pixels above their own top
                    // (yy + 15 - 25). Row 2 draws it even when row 1 was skipped.
                    apdat_.DrawSeb(g, xx + 4, yy + 15 - 25, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                }

                bool have = false;
                if (i == 0)
                {
                    // The base dish counts as held whenever its state_ is nonzero. No quantity is
                    // checked.
                    if (option_menu.state_ != 0)
                    {
                        have = true;
                    }
                }
                else if (i == 1)
                {
                    // The held count starts from haveNum_ and adds one for each of the two
                    // PlayerData.menuDev_selectFood slots holding a food with the same id_. A food
                    // parked in a selection slot therefore still shows as held: haveNum_ 0 with
                    // both slots matching gives 2.
                    int num = foodA.haveNum_;
                    if (PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[0].id_ == foodA.id_)
                    {
                        num += 1;
                    }
                    if (PlayerData.menuDev_selectFood[1] != null && PlayerData.menuDev_selectFood[1].id_ == foodA.id_)
                    {
                        num += 1;
                    }

                    if (num > 0)
                    {
                        have = true;
                    }
                }
                else if (i == 2)
                {
                    // The same count as for foodA, applied to foodB.
                    int num = foodB.haveNum_;
                    if (PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[0].id_ == foodB.id_)
                    {
                        num += 1;
                    }
                    if (PlayerData.menuDev_selectFood[1] != null && PlayerData.menuDev_selectFood[1].id_ == foodB.id_)
                    {
                        num += 1;
                    }

                    if (num > 0)
                    {
                        have = true;
                    }
                }

                // Menu icons come from img[112] and food icons from img[111]. Both use the same
                // 15-column grid of 16-pixel cells.
                if (i == 0)
                {
                    g.DrawImage(apdat_.resCom_.img[112], xx, yy, option_menu.icon_ % 15*16, option_menu.icon_ / 15*16,
                       16, 16);
                }
                else if (i == 1)
                {
                    g.DrawImage(apdat_.resCom_.img[111], xx, yy, foodA.icon_ % 15 * 16, foodA.icon_ / 15 * 16,
                       16, 16);
                }
                else if (i == 2)
                {
                    g.DrawImage(apdat_.resCom_.img[111], xx, yy, foodB.icon_ % 15 * 16, foodB.icon_ / 15 * 16,
                       16, 16);
                }

                // The name colour follows have: blue when held, gray when not. The status text
                // after it uses blue or red.
                if (have)
                {
                    g.SetColor(SC_WINDOW_BLUE);
                }
                else
                {
                    g.SetColor(SC_WINDOW_GRAY);
                }
                PushFontSize(g, 11);
                if (i == 0)
                {
                    g.DrawString(option_menu.name_, xx + 16 + 2, yy + 2);
                }
                else if (i == 1)
                {
                    g.DrawString(foodA.name_, xx + 16 + 2, yy + 2);
                }
                else if (i == 2)
                {
                    g.DrawString(foodB.name_, xx + 16 + 2, yy + 2);
                }

                if (have)
                {
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("もってる", xx + 152, yy + 2, 2);
                }
                else
                {
                    g.SetColor(SC_WINDOW_RED);
                    g.DrawString("もってない", xx + 152, yy + 2, 2);
                }
                BackFontSize(g);
            }


            // The finished-dish count is de_menu.haveNum_ plus one for each entry in each store's
            // menu_set that equals de_menu.id_. Null store slots are skipped. For example,
            // haveNum_ 1 with the dish on two menu slots gives 3.
            int new_num = de_menu.haveNum_;
            for (int i = 0; i < p_data.now_store.Length; i++)
            {
                if (p_data.now_store[i] == null) { continue; }
                for (int j = 0; j < p_data.now_store[i].menu_set.Length; j++)
                {
                    if (p_data.now_store[i].menu_set[j] == de_menu.id_) { new_num++; }
                }
            }
            if (new_num > 0)
            {
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(LT("<0>個所持しています", new_num), 120, 187, 2);
            }
            else
            {
                g.SetColor(SC_WINDOW_RED);
                g.DrawString("完成品を所持していません", 120, 187, 2);
            }
            DrawEnExplainNotes(g, de_menu, null);
        }
        #endregion

        #region 食べた回数
        else if (type_ == TYPE_STORE_REPORT)
        {
            Draw_storeReport(g);
        }
        #endregion

        #region 店舗情報 トップ
        else if (type_ == TYPE_STORE_INFO_TOP)
        {
            // max is the number of sub-views the scroll bar spans: 4 on page 0 and 2 on other
            // pages. The bar receives max - 1 as its upper value.
            surface.GameView.AddTouch(2);
            int max = 4;
            if (page_ != 0)
            {
                max = 2;
            }

            // Pages run from 0 to nowStoreNum. Page 0 passes -1 to the income graph, and page n
            // passes store index n - 1. For example, nowStoreNum 2 on page 0 shows 1 of 3.
            int s_num = p_data.nowStoreNum + 1;

            apdat_.DrawWindow(g, 221, 160 + 16, 0, LT("店舗情報 <0>/<1>", (page_ + 1) + "\t" + s_num));
            apdat_.DrawBox(g, 16, 67, 223, 188);

            surface.GameView.AddTouch(
                 g, 1, 49 - frame_ % 20 / 5, 51, apdat_.resCom_.seb[28], 3, 16);
            surface.GameView.AddTouch(
                g, 1, 162 + 26 + frame_ % 20 / 5, 51, apdat_.resCom_.seb[28], 0, 18);

            // select_ picks the sub-view. 0 on a store page shows popularity bars for store page_
            // - 1, 1 shows the income graph, and 2 or 3 show the report. Each of these returns
            // after drawing the scroll bar, so only select_ 0 on page 0 reaches the summary below.
            if (select_ == 0 && page_ != 0)
            {
                Draw_storePopularBar(g, page_ - 1);
                apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, select_, max - 1, 1);
                return;
            }
            else if (select_ == 1)
            {
                if (page_ == 0) { Draw_storeIncomeGraph(g, -1); }
                else { Draw_storeIncomeGraph(g, page_ - 1); }
                apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, select_, max - 1, 1);
                return;
            }
            else if (select_ == 2 || select_ == 3)
            {
                Draw_storeReport(g);
                apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, select_, max - 1, 1);
                return;
            }


            //全店舗
            int x = 0, y = 0;
            y = 64;
            g.SetColor(SC_WINDOW_BLACK);
            if (Jp())
            {
                g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, y, 2);
                
            }
            else
            {
                PushFontSize(g, 10);
                g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, y + 1, 2);
                BackFontSize(g);
                
            }

            //店員2人
            ClerkData clerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            // The two clerks are the entries of p_data.clerks at subWin_topClerkId and the index
            // after it. The list therefore needs at least subWin_topClerkId + 2 entries.
            ClerkData clerk2 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];

            // The clip limits the clerk sprites to a 20-pixel band starting 5 pixels above the
            // title line. PopClip drops it once both sprites are drawn.
            g.ClipRect(0, y - 5, 240, 20, true);
            if (Jp())
            {
                game.HumanManager.Draw_clerk(
                    g, tempDisp_human, 42, y + 26, clerk.id_, 13, 1, clerk.jobInfo_, false, clerk.job_);

                game.HumanManager.Draw_clerk(
                    g, tempDisp_human, 198, y + 26, clerk2.id_, 13, 2, clerk2.jobInfo_, false, clerk2.job_);

            }
            else
            {
            game.HumanManager.Draw_clerk(
                g, tempDisp_human, 36, y + 26, clerk.id_, 13, 1, clerk.jobInfo_, false, clerk.job_);

            game.HumanManager.Draw_clerk(
                g, tempDisp_human, 204, y + 26, clerk2.id_, 13, 2, clerk2.jobInfo_, false, clerk2.job_);
            
            }
            g.PopClip();

            //創業
            x = 23;
            y = 87;
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(LT("創業 <0>年", apdat_.save_.ints[1] + 1), 120, y, 2);

            //年間最高売上
            y = 107;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("年間最高売上", 23, y, 1);
            g.SetColor(SC_WINDOW_BLACK);

            // The year's highest income sits one line below its label, placed against x 215.
            g.DrawString(YEN("円", p_data.player_yearhighIncome), 215, y + 18, 4);

            // Six storeInfoTop_param values fill a two-column panel. Values 0, 2 and 4 go at x 114
            // and values 1, 3 and 5 at x 216, in rows 16 pixels apart starting at y 150.
            if (Jp())
            {
            //panel
            y = 150;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("食材発見", 24, y, 1);
            g.DrawString("計画実行", 156, y, 2);
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(LT("<0>種", p_data.storeInfoTop_param[0]), 114, y, 4);
            g.DrawString(LT("<0>枚", p_data.storeInfoTop_param[1]), 216, y, 4);

            y = 166;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("ﾃｰﾌﾞﾙ発見", 24, y, 1);
            g.DrawString("ﾚｼﾋﾟ", 156, y, 2);
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(LT("<0>種", p_data.storeInfoTop_param[2]), 114, y, 4);
            g.DrawString(LT("<0>種", p_data.storeInfoTop_param[3]), 216, y, 4);

            y = 182;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("客層", 24, y, 1);
            g.DrawString("店員", 156, y, 2);
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(LT("<0>組", p_data.storeInfoTop_param[4]), 114, y, 4);
            g.DrawString(LT("<0>人", p_data.storeInfoTop_param[5]), 216, y, 4);
            }
            else
            {
                //panel
                int diff_y = 1;
                // The non-Jp layout moves every row down 1 pixel (diff_y) and the right-column
                // labels 24 pixels left (diff_x). The right-column labels are drawn with argument
                // 1 instead of 2.
                int diff_x = -24;

                y = 150 + diff_y;
                g.SetColor(SC_WINDOW_BLUE);
                // The first label alone is drawn at size 8 for en-US and size 10 for other
                // languages.
                if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                { 
                    PushFontSize(g, 8); 
                }
                else
                { 
                    PushFontSize(g, 10); 
                }
                g.DrawString("食材発見", 24, y+1, 1);
                // The first label's size is popped before size 10 is pushed for the rest of the
                // panel. The BackFontSize at the end of the block pops that second push.
                BackFontSize(g);
                PushFontSize(g, 10);
                g.DrawString("計画実行", 156 + diff_x, y, 1);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(LT("<0>種", p_data.storeInfoTop_param[0]), 114, y, 4);
                g.DrawString(LT("<0>枚", p_data.storeInfoTop_param[1]), 216, y, 4);

                y = 166 + diff_y;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("ﾃｰﾌﾞﾙ発見", 24, y, 1);
                g.DrawString("ﾚｼﾋﾟ", 156 + diff_x, y, 1);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(LT("<0>種", p_data.storeInfoTop_param[2]), 114, y, 4);
                g.DrawString(LT("<0>種", p_data.storeInfoTop_param[3]), 216, y, 4);

                y = 182 + diff_y;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("客層", 24, y, 1);
                g.DrawString("店員", 156 + diff_x, y, 1);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(LT("<0>組", p_data.storeInfoTop_param[4]), 114, y, 4);
                g.DrawString(LT("<0>人", p_data.storeInfoTop_param[5]), 216, y, 4);
                BackFontSize(g);
            }

            // The scroll bar is drawn with select_ as its position, so it shows which of the max
            // sub-views is active.
            apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, select_, max - 1, 1);
        }
        #endregion

        else if (type_ == TYPE_GUEST_STOREEVA)
        {
        }

        #region 店員一覧
        else if (type_ == TYPE_CLERK_ALL)
        {
            // The header always shows 4 as the page total. page_ 0 to 3 choose which columns the
            // rows show.
            apdat_.DrawWindow(g, 217, 159 + 16, 0, LT("店員一覧 <0>/4", (page_ + 1)));
            apdat_.DrawBox(g, 20, 69, 221, 205);//customframe

            //指標
            surface.GameView.AddTouch(
                g, 1, 49 - frame_ % 20 / 5, 52, apdat_.resCom_.seb[28], 3, 16);
            surface.GameView.AddTouch(
                g, 1, 162 + 26 + frame_ % 20 / 5, 52, apdat_.resCom_.seb[28], 0, 18);
            int xx, y, yy;
            // Despite its name, x_offset is added to y. It moves header and name text down 1 pixel
            // in the non-Jp layouts and stays 0 otherwise.
            int x_offset= 0;
            //タイトル
            y = 67;
            g.SetColor(SC_WINDOW_BLACK);
            // The column header positions are hand-tuned for each page, with separate sets for the
            // Jp() layout, en-US and other languages.
            if (page_ == 0)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[0][0], 60, y);
                    g.DrawString(CLERKALL_TOPNAME[0][1], 127, y);
                    g.DrawString(CLERKALL_TOPNAME[0][2], 178, y);
                }
                else
                {
                    if(bririlin.unity.util.Language.GetLanguageCode()=="en-US")
                    {
                        x_offset =1;
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[0][0], 54, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[0][1], 120, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[0][2], 172, y+x_offset);
                        BackFontSize(g);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[0][0], 54, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[0][1], 156, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[0][2], 210, y, 4);
                        BackFontSize(g);
                    }
                }
            }
            else if (page_ == 1)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[1][0], 52, y);
                    g.DrawString(CLERKALL_TOPNAME[1][1], 96, y);
                    g.DrawString(CLERKALL_TOPNAME[1][2], 161, y);
                }
                else
                {
                    if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                    {
                        x_offset =1;
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[1][0], 58, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[1][1], 105, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[1][2], 174, y+x_offset);
                        BackFontSize(g);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[1][0], 88, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[1][1], 135, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[1][2], 209, y, 4);
                        BackFontSize(g);
                    }
                
                }
            }
            else if (page_ == 2)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[2][0], 60, y);
                    g.DrawString(CLERKALL_TOPNAME[2][1], 143, y);
                }
                else
                {
                    // On page 2 the non-Jp layout keeps the Jp() x positions and has no separate
                    // en-US case.
                    x_offset =1;
                    PushFontSize(g, 10);
                    g.DrawString(CLERKALL_TOPNAME[2][0], 60, y+x_offset);
                    g.DrawString(CLERKALL_TOPNAME[2][1], 143, y+x_offset);
                    BackFontSize(g);
                }
            } 
            else if (page_ == 3)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[3][0], 57, y);
                    g.DrawString(CLERKALL_TOPNAME[3][1], 91, y);
                    g.DrawString(CLERKALL_TOPNAME[3][2], 160, y);
                }
                else
                {
                    if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                    {
                        x_offset =1;
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[3][0], 55, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[3][1], 88, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[3][2], 145, y+x_offset);
                        BackFontSize(g);

                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[3][0], 55, y+x_offset);
                        g.DrawString(CLERKALL_TOPNAME[3][1], 113, y+x_offset, 2);
                        g.DrawString(CLERKALL_TOPNAME[3][2], 185, y+x_offset, 4);
                        BackFontSize(g);
                    }
                }
            }

            //基本データ
            xx = 24;
            y = 85;
            // Up to 8 rows are shown, starting at scrollValue_. diff_i is the row's place in that
            // window, so its y is 85 + 16 * diff_i: scrollValue_ 3 and i 5 draw at y 117.
            for (int i = scrollValue_; i < p_data.clerks.Size(); i++)
            {
                int diff_i = i - scrollValue_;
                if (diff_i >= 8)
                {
                    break;
                }

                yy = y + 16 * diff_i;
                // select_ holds an absolute clerk index here, so it is compared with i, not
                // diff_i.
                if (select_ == i)
                {
                    g.SetColor(SC_WINDOW_SELECT);
                    g.FillRect(xx, yy, 190, 16);
                }
                // Each row registers a 190x16 touch area whose id ORs the row's clerk index i into
                // 131072.
                surface.GameView.AddTouch(g, 11, xx, yy, 190, 16, 131072 | i);

                ClerkData clerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(i)).IntValue()];
                // The clerk sprite is clipped to a 16x16 box at the row's left, so only its top
                // part shows as a face.
                g.ClipRect(xx + 3, yy, 16, 16, true);
                game.HumanManager.Draw_clerk(
                    g, tempDisp_human, xx + 11, yy + 27 + 2, clerk.id_, 13, 1, clerk.jobInfo_, false, clerk.job_);
                g.PopClip();
              
              
                // disp_v supplies the page 0 columns from entries 2 and 3 and the page 1 columns
                // from entries 0 and 1.
                int[] data = clerk.disp_v;
                if (page_ == 0)//雇
                {
                    g.SetColor(SC_WINDOW_BLACK);

                    if (Jp())
                    {
                        g.DrawString(clerk.name_, xx + 25, yy + 2);
                        apdat_.DrawNumImage(g, 6, data[2], xx + 121, yy + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, data[3], xx + 173, yy + 4, 0, 4);

                    }
                    else
                    {
                        x_offset = 1;
                        PushFontSize(g, 10);
                        g.DrawString(clerk.name_, xx + 25, yy + 2+x_offset);
                        BackFontSize(g);
                        // The non-Jp layout moves both numbers right by 10 and 8 pixels to fit the
                        // wider header text.
                        apdat_.DrawNumImage(g, 6, data[2], xx + 121 + 10, yy + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, data[3], xx + 173 + 8, yy + 4, 0, 4);
                    }

                }
                else if (page_ == 1)//LV
                {
                    if (Jp())
                    {
                        apdat_.DrawNumImage(g, 6, data[0], xx + 49, yy + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, data[1], xx + 92, yy + 4, 0, 4);
                        // The Jp() layout draws the salary as comma-grouped digits plus a sprite
                        // at x 195. The other layout uses DrawMoney_en at x 205.
                        apdat_.DrawNumImageComma(g, 6, clerk.salary_, 195, yy + 4, 0, 0, 4);
                        apdat_.DrawSeb(g, 195, yy + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
                    }
                    else
                    {
                        apdat_.DrawNumImage(g, 6, data[0], xx + 49 + 12, yy + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, data[1], xx + 92 + 16, yy + 4, 0, 4);
                        apdat_.DrawMoney_en(g, 6, clerk.salary_, 205, yy + 4, 0, 0, 4);
                    }
                }
                else if (page_ == 2)//年数
                {
                    int num = 0;
                    // The month count is the number of j in 0..11 for which BitUtil.Check passes
                    // with mask 1 << j on goWorkMonthNum_. Only the low 12 bits are ever tested.
                    for (int j = 0; j < 12; j++)
                    {
                        if (BitUtil.Check(clerk.goWorkMonthNum_, 1 << j))
                        {
                            num++;
                        }
                    }
                    apdat_.DrawNumImage(g, 6, num, xx + 52, yy + 4, 0, 4);


                    g.SetColor(SC_WINDOW_BLACK);
                    if (Jp())
                    {
                        g.DrawString("ヵ月", xx + 52, yy + 3);
                    }
                    else
                    {
                        g.DrawString("ヵ月", xx + 52 + 6, yy + 3);
                    }

                    if (Jp())
                    {
                        apdat_.DrawNumImageComma(g, 6, clerk.totalSalary_, 195, yy + 4, 0, 0, 4);
                        apdat_.DrawSeb(g, 195, yy + 4,
                         apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
                    }
                    else
                    {
                        apdat_.DrawMoney_en(g, 6, clerk.totalSalary_, 203, yy + 4, 0, 0, 4);
                    }
                }
                else if (page_ == 3)//仕事
                {
                    // The level shown is the one stored in job_lv_ for the clerk's current
                    // job_id_.
                    apdat_.DrawNumImage(g, 6, clerk.job_lv_[clerk.job_id_], xx + 48, yy + 4, 0, 4);
                    apdat_.DrawNumImage(g, 6, clerk.lvUp_num_, xx + 90, yy + 4, 0, 4);

                    g.SetColor(SC_WINDOW_BLACK);
                    // nowStoreIndex -1 shows the fixed room text. Any other value is shown plus
                    // one as a store number, so index 0 reads as store 1.
                    if (clerk.nowStoreIndex != -1)
                    {
                        g.DrawString(LT("<0>号店", clerk.nowStoreIndex + 1), xx + 148, yy + 3, 2);
                    }
                    else
                    {
                        g.DrawString("控室", xx + 148, yy + 3, 2);
                    }
                }
            }
            // The scroll bar spans clerk indices 0 to Size() - 1 with an 8-row window, matching
            // the loop's limit.
            apdat_.DrawVerticalScroll2(g, 222, 81, 4, 136, scrollValue_, p_data.clerks.Size() - 1, 8);

        }
        #endregion

        #region 売上
        else if (type_ == TYPE_STORE_POPULAR)
        {
            //-----------------------
            // 背景
            //-----------------------
            apdat_.DrawWindow(g, 221, 160 + 16, 0, "店舗情報");
            apdat_.DrawBox(g, 16, 67, 223, 188);//customframe
            // Draws only the popularity bars, for the store at nowStore_index. Unlike the
            // store-info page, it has no paging or sub-views.
            Draw_storePopularBar(g, nowStore_index);
            surface.GameView.AddTouch(2, TouchOption.Create(2));
        }
        #endregion

        #region 新規開店 MyFormBase.TYPE_NEWGAME
        else if (type_ == TYPE_NEWGAME)
        {
            apdat_.DrawWindow(g, 221, 159, 0, "新規開店");
            apdat_.DrawBox(g, 18, 76, 226, 103);
            apdat_.DrawBox(g, 18, 105, 226, 179);
		
		    int y, x, yy;
            y = 74;
            //タイトル
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString("開店の準備", 120, y, 2);
            // The two decoration sprites are clipped to an 18-pixel band from y 70. The non-Jp
            // layout spreads them 18 pixels further out on each side.
            g.ClipRect(0, 70, 240, 18, true);
            if(Jp())
            {
            apdat_.DrawSeb(g, 185, y + 23, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
            apdat_.DrawSeb(g, 56, y + 23, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], 1);
            }
            else
            {
                int offset_x = 18;
            apdat_.DrawSeb(g, 185 + offset_x, y + 23, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
            apdat_.DrawSeb(g, 56 - offset_x, y + 23, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], 1);
            }
            g.PopClip();
            
            y = 96;

            // The highlight depends on select_. The touch area below is registered regardless,
            // with the DLGSEL_TRECT[0] adjustments added to its base rectangle.
            if (select_ == 0)
            {
                g.SetColor(SC_WINDOW_SELECT);
                if (Jp())
                {
                    g.FillRect(117, y-2, 90, 17);
                }
                else
                {
                    g.FillRect(112, y-2, 90 + 10, 17);
                }
            }
            surface.GameView.AddTouch(g, 11, 117 + DLGSEL_TRECT[0][0], y - 2 + DLGSEL_TRECT[0][1], 90 + 16 + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3], 131072);

            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("お店の名前", 28, y);
            g.SetColor(SC_WINDOW_BLACK);
            // newGameName_ is the text OnFinishMethod_SetNewGameName stores from the name panel.
            g.DrawString(apdat_.frmTitle_.newGameName_, 162, y, 2);

            y = 96 + 26;

            g.SetColor(SC_WINDOW_BLUE);
            if (Jp())
            {
                g.DrawString("最初のﾒﾆｭｰ", 28, y);
            }
            else
            {
                PushFontSize(g,11);
                g.DrawString("最初のﾒﾆｭｰ", 28, y);
                BackFontSize(g);
            }

            // Arrows flank the first-menu choice, each with enlarged touch margins so they are
            // easier to hit.
            surface.GameView.AddTouch(
                g, 18, 111, y + 4, apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(30, 5, 20, 20));
            surface.GameView.AddTouch(
                g, 18, 212, y + 4, apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(5, 20, 20, 20));

            if (select_ == 1)
            {
                g.SetColor(SC_WINDOW_SELECT);
                g.FillRect(129, y - 2, 66, 17);
            }

            surface.GameView.AddTouch(
                g, 27, 119, y-2-5, 86, 27, 131073);

            g.SetColor(SC_WINDOW_BLACK);
            // initMenuSelect_ indexes NEWGAME_BFORM_STR directly, so it must stay inside that
            // array.
            g.DrawString(NEWGAME_BFORM_STR[p_data.initMenuSelect_], 162, y, 2);

            y = 141;
            //------------------------
            // ゲーム概要
            //------------------------
          int num = 0;
            // Shows at most three menus, in apdat_.menu_ order, whose flag_ passes BitUtil.Check
            // with bit 1 + initMenuSelect_. For example, initMenuSelect_ 0 tests mask 2.
            for (int i = 0; i < apdat_.menu_.Length; i++)
            {
                if (BitUtil.Check(apdat_.menu_[i].flag_, 1 << (1 + p_data.initMenuSelect_)))
                {
                    Menu menu = apdat_.menu_[i];
                    yy = y + 16 * num;

                    if (Jp())
                    {
                    g.DrawImage(
                        apdat_.resCom_.img[112], 81, yy,
                        menu.icon_ % 15 * 16, menu.icon_ / 15 * 16,
                        16, 16);

                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(menu.name_, 99, yy);
                    }
                    else
                    {
                        x = 77;
                        g.DrawImage(
                               apdat_.resCom_.img[112], x, yy,
                               menu.icon_ % 15 * 16, menu.icon_ / 15 * 16,
                               16, 16);

                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(menu.name_, x + 18, yy);                    
                    }
                    
                    num++;
                    if (num >= 3) { break; }
                }
            }
            
            y = 196;
            bool selected = false;
            if (select_ == 2) { selected = true; }

            yy = y - 2;
            string str = "ゲーム開始";
            // The button highlight is str_width + 16 wide and centred on 120. Its touch area is
            // enlarged by ex_x and ex_y, giving for a 60-pixel string x 68, width 116, y from yy -
            // 18 and height 46.
            int str_width = g.GetFont().StringWidth(str);
            if (selected)
            {
                g.SetColor(SC_WINDOW_SELECT);
                g.FillRect(120 - (str_width + 16) / 2, yy, str_width + 16, 16);
            }
            int ex_x = 40;
            int ex_y = 30;
            surface.GameView.AddTouch(
                      g, 11, 120 - (str_width + 16) / 2 + 6 - ex_x / 2, yy - 3 - ex_y / 2, str_width + 16 + ex_x, 16 + ex_y, 131074);

            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(str, 120, yy + 2, 2);

            // The seb[30] cursor is drawn beside the row chosen by select_, at the same y values
            // used for the rows above.
            if(select_==0)
            {
                y = 96;
                apdat_.resCom_.seb[30].Draw(g, 211, y + 6, apdat_.resCom_.img, -1);
            }
            else if(select_==1)
            {
                y = 122;
                apdat_.resCom_.seb[30].Draw(g, 200, y + 6, apdat_.resCom_.img, -1);
            }
            else if (select_ == 2)
            {
                y = 196;
                apdat_.resCom_.seb[30].Draw(g, 159, y + 6, apdat_.resCom_.img, -1);
            }

        }
        #endregion

        #region 料理提供（メニュー）
        else if (type_ == TYPE_MENUPROVIDE_MAIN)
        {
            // clerkData_index and menu_index are read as-is and must be valid indices into
            // clerkData_ and menu_.
            ClerkData clerk = apdat_.clerkData_[clerkData_index];
            Menu menu = apdat_.menu_[menu_index];

            apdat_.DrawWindow(g, 222, 169, 0, "イベント");
            apdat_.DrawBox(g, 15, 141, 224, 187);//customframe

            int x = 30, y = 71;
            //店員顔
            g.DrawImage(apdat_.resCom_.img[130], 30, y);
            game.HumanManager.Draw_clerk(
                g, tempDisp_human, 120, y + 71, clerk.id_, 13, 2, clerk.jobInfo_, false, clerk.job_);

            //料理
            int dish_x = 120; y = y + 71;

            // Speech-bubble timing: message 0 shows from anime_menuProvide_fuki[0] up to [1]. No
            // bubble shows from [1] to [2], and the result message shows from [2] on.
            if (frame_>= anime_menuProvide_fuki[0])
            {
                int sizeX_fuki = 60;
                y = 87;
                if (frame_ < anime_menuProvide_fuki[1])
                {
                    // The bubble is a left cap, a right cap and a 60-pixel middle slice read from
                    // img[37] at source x 36 - 30 = 6.
                    apdat_.DrawSeb(g, 120 - sizeX_fuki / 2 - 6, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[37], 0);
                    apdat_.DrawSeb(g, 120 + sizeX_fuki / 2, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[37], 1);
                    g.DrawImage(apdat_.resCom_.img[37], 120 - sizeX_fuki / 2, y,
                        36 - sizeX_fuki / 2, 0, sizeX_fuki, 21);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(LT(Menu.MENUPROVIDE_MEM[0]), 120, y + 3, 2);
                }
                else if (frame_ >= anime_menuProvide_fuki[2])
                {
                    apdat_.DrawSeb(g, 120 - sizeX_fuki / 2 - 6, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[37], 0);
                    apdat_.DrawSeb(g, 120 + sizeX_fuki / 2, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[37], 1);
                    g.DrawImage(apdat_.resCom_.img[37], 120 - sizeX_fuki / 2, y,
                        36 - sizeX_fuki / 2, 0, sizeX_fuki, 21);
                    g.SetColor(SC_WINDOW_BLACK);
                    int fuki_type = 1;
                    // The result message index depends on the amount MENUPROVIDE_UPPARAM[2]. Zero
                    // or below gives 1, 1 to 4 gives 2, and 5 or more gives 3.
                    if (Menu.MENUPROVIDE_UPPARAM[2]>0 && Menu.MENUPROVIDE_UPPARAM[2] < 5)
                    {
                        fuki_type = 2;
                    }
                    else if (Menu.MENUPROVIDE_UPPARAM[2] >= 5)
                    {
                        fuki_type = 3;
                    }
                    g.DrawString(LT(Menu.MENUPROVIDE_MEM[fuki_type]), 120, y + 3, 2);
                }
            }

            // Dish animation: frames 0 to 9 draw nothing and frames 62 and later draw no dish.
            if (frame_< 10)
            {
                
            }
            else if (frame_ < 50)
            {
                int tempA_frame = frame_ - 10;
                // Frames 10 to 49 pass frame_ - 10 to GameUtil.RateConvert with input range 0..30
                // and output range 93..135 to get the icon's y. Frame 25 gives input 15, the
                // midpoint.
                y = GameUtil.RateConvert(tempA_frame, 0, 30, 93, 135, true);
                g.DrawImage(apdat_.resCom_.img[112], 112, y - 16, menu.icon_ % 15*16, menu.icon_ / 15*16, 16, 16);
            }
            else if (frame_ < 62)
            {
                int tempA_frame = frame_ - 50;
                // Frames 50 to 61 cycle three sprite frames, each held 4 frames: 50–53 draw frame
                // 0, 54–57 frame 1 and 58–61 frame 2.
                int temp_num = tempA_frame % 12 / 4 ;
                apdat_.DrawSeb(g, 120, 127, apdat_.resCom_.seb[66],
                   apdat_.resCom_.img[84], temp_num);
            }


            y = 170;
            //お客さまの反応表示
            g.SetColor(SC_WINDOW_BLACK);
            // The lead-in text shows before anime_menuProvide[0] and the result from
            // anime_menuProvide[1] on. Frames between the two show no text.
            if (frame_ < anime_menuProvide[0])
            {
                g.DrawString(LT("<0>を", menu.name_), 120, y - 8, 2);
                g.DrawString("ごちそうしたところ…。", 120, y + 8, 2);
            }
            else if (frame_ >= anime_menuProvide[1])
            {
			    // MENUPROVIDE_UPPARAM[0] picks one of these four labels and [2] supplies the
			    // amount. The label is shown only when the amount is positive.
			    string[] param = new string[]{"EXP","魅力","速度","調理"};
                if (Menu.MENUPROVIDE_UPPARAM[2] > 0)
                {
                if (Jp())
                {
                    g.DrawString2(LT("<co=0064FF><0></co>が<1>ｱｯﾌﾟしました。", param[Menu.MENUPROVIDE_UPPARAM[0]] + "\t" + Menu.MENUPROVIDE_UPPARAM[2]), 120, y, 2);
                }
                else
                {
                    string tt1 = LT("<co=0064FF><0></co>", param[Menu.MENUPROVIDE_UPPARAM[0]]);
                    string tt2 = LT("が<0>ｱｯﾌﾟしました。", Menu.MENUPROVIDE_UPPARAM[2]);

                    // The visible width of tt1 is its measured width minus that of the bare colour
                    // tags. The two parts plus a 6-pixel gap are centred on 120, with tt1 anchored
                    // at the span's left edge and tt2 at its right.
                    int str_width = font.StringWidth(tt1) - font.StringWidth("<co=0064FF></co>");
                    int str_width2 = font.StringWidth(tt2);

                    int total_width = str_width + 6 + str_width2;

                    g.DrawString2(tt1, 120 - total_width/ 2, y, 1);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString2(tt2, 120 + total_width/ 2, y, 4);
                }
                }
                else
                {
                    g.DrawString2("効果はありませんでした…。", 120, y, 2);
                }
            }
            y = 202;
            bool end = false;
            // end becomes true once frame_ reaches the last entry of anime_menuProvide and is
            // passed as both flags of Draw_btmMsg.
            if (frame_>= anime_menuProvide[anime_menuProvide.Length - 1]) { end = true; }
            Draw_btmMsg(g, "了解", y - 2, end, end);

            //演出
            apdat_.DrawEffectSubWin(g);

        }
        #endregion

        #region メニュー説明
        else if (type_ == TYPE_MENU_EXPLAIN ||
                 type_ == TYPE_FOOD_EXPLAIN)
        {
            apdat_.DrawWindow(g, 222, 140, 0, "説明");
            apdat_.DrawBox(g, 12, 87, 228, 172);//customframe

            int x = 0;
            int y = 0;
            y = 81;
            // value1_ indexes apdat_.menu_ for TYPE_MENU_EXPLAIN and apdat_.food_ otherwise. The
            // title is centred with the same icon-plus-text width as the recipe title.
            if (type_ == TYPE_MENU_EXPLAIN)
            {
                Menu menu = apdat_.menu_[value1_];
                string str = menu.name_;
                int str_width = 18 + font.StringWidth(str);
                g.DrawImage(
                    apdat_.resCom_.img[112], 120 - str_width / 2,
                    y, menu.icon_ % 15*16, menu.icon_ / 15 * 16,
                    16, 16);

                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(str, 120 - str_width / 2 + 16 + 2, y + 2);

            }
            else
            {
                Food food = apdat_.food_[value1_];
                string str = food.name_;

                int str_width = 18 + font.StringWidth(str);
                g.DrawImage(
                    apdat_.resCom_.img[111], 120 - str_width / 2,
                    y, food.icon_ % 15 * 16, food.icon_ / 15 * 16,
                    16, 16);

                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(str, 120 - str_width / 2 + 16 + 2, y + 2);
            }

            // This needs the same two consecutive clerk entries as the store summary, starting at
            // subWin_topClerkId.
            ClerkData clerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            ClerkData clerk2 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];

            g.ClipRect(0, y - 5, 240, 23, true);
            game.HumanManager.Draw_clerk(
                g, tempDisp_human, 36, y + 26, clerk.id_, 13, 1, clerk.jobInfo_, false, clerk.job_);

            game.HumanManager.Draw_clerk(
                g, tempDisp_human, 204, y + 26, clerk2.id_, 13, 2, clerk2.jobInfo_, false, clerk2.job_);
            g.PopClip();

            x = ENEXPLAIN_POS[0];
            y = ENEXPLAIN_POS[1];
            int w = ENEXPLAIN_POS[2];
            int h = ENEXPLAIN_POS[3];
            // textLay_ is drawn at the ENEXPLAIN_POS origin, offset by 2 and 4 pixels.
            textLay_.Draw(g, x + 2, y + 4);
            this.Draw_btmMsg(g, "確認", 185, true, true);
        }
        #endregion
    }

    // タイトルのメニュー（TitleFormが並べて表示する）
    internal static readonly int[] TITLE_MENUS = new int[]
    {
        MENU_CONTINUE, MENU_NEWGAME, MENU_DELETE, MENU_TUTORIAL, MENU_RANKING, MENU_CONFIG, MENU_EXIT
    };

    internal static string GetMenuStr(int menuId)
    {
        // menuId indexes MENU_STR directly, so an id outside the array throws.
        return MENU_STR[menuId];
    }

    // 名前入力パネルの結果（空なら今の名前のまま）
    void OnFinishMethod_SetNewGameName(string text)
    {
        // A null text is treated the same as an empty one.
        if (text != null && text.Length > 0)
        {
            apdat_.frmTitle_.newGameName_ = text;
        }
    }

    // セーブのスロット選択（行は {MENU_SAVE, スロット}）
    public static SubForm MakeSaveMenu()
    {
        SubForm subForm = new SubForm(TYPE_SAVE_MENU);
        // The second element of each row is the slot number, which UpdateSave reads as
        // menus_[select_][1].
        subForm.AddMenu(MENU_SAVE, 0);
        subForm.AddMenu(MENU_SAVE, 1);
        return subForm;
    }

    // セーブ実行の窓（saveState_ 0:表示待ち 1:セーブ 2:結果）
    static SubForm MakeSave(int slot)
    {
        SubForm subForm = new SubForm(TYPE_SAVE, slot);
        // The text shows the slot plus one, so slot 0 reads as slot 1. UpdateSave reads the slot
        // back from value1_.
        subForm.InitDialog(LT("ｽﾛｯﾄ<0>にセーブしています…", slot + 1), string.Empty);
        subForm.saveState_ = 0;
        return subForm;
    }

    // TYPE_SAVE_MENU と TYPE_SAVE の更新
    bool UpdateSave()
    {
        FormManager formMan = FormManager.GetInstance();
        if (type_ == TYPE_SAVE_MENU)
        {
            // When dialog_ is still set on a later update, the confirmation has finished. Its
            // result is read once and dialog_ is cleared so it is not handled again. Result 0
            // pushes the save window for the selected slot, and any other result just returns to
            // the list.
            if (dialog_ != null)
            {
                int result = dialog_.result_;
                dialog_ = null;
                if (result == 0)
                {
                    return Push(MakeSave(menus_[select_][1]));
                }
                return true;
            }
            int num = menus_.Length;
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                // Adding num before the modulo keeps the index non-negative, so Up from row 0 of 2
                // wraps to row 1.
                select_ = (select_ - 1 + num) % num;
            }
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % num;
            }
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                dialog_ = MakeDialog(LT("ｽﾛｯﾄ<0>にセーブしますか？", menus_[select_][1] + 1), BUTTONSTR_HAI_IIE);
                return Push(dialog_);
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                // Soft label 2 leaves the slot list without saving.
                formMan.Pop();
            }
        }
        else if (type_ == TYPE_SAVE)
        {
            frame_++;
            // State 0 only advances to 1, so the save runs on the update after this window first
            // appears, not on its first update.
            if (saveState_ == 0)
            {
                saveState_ = 1;
            }
            else if (saveState_ == 1)
            {
                // currentSaveSlot_ is set before SaveGame is called and stays set even if the save
                // throws.
                main.AppData.currentSaveSlot_ = value1_;
                try
                {
                    apdat_.SaveGame();
                    text_ = LT("ｽﾛｯﾄ<0>にセーブしました", value1_ + 1);
                }
                catch (System.Exception e)
                {
                    // Failures are logged only when Config.PRINT is set, but the failure text is
                    // shown either way.
                    if (bririlin.common.cfg.Config.PRINT)
                    {
                        Log.Info(e);
                    }
                    text_ = "セーブに失敗しました";
                }
                // State 2 is reached whether the save succeeded or failed. text_ then holds the
                // matching result.
                saveState_ = 2;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || apdat_.IsPushSoftLabel(2))
            {
                // セーブの窓とスロット選択を閉じる
                formMan.Pop();
                // Input is checked only in state 2, so the window cannot be closed while the save
                // is pending. The two pops match the push made from the slot list.
                formMan.Pop();
            }
        }
        // Every path that does not return a Push result returns true.
        return true;
    }
}
}
