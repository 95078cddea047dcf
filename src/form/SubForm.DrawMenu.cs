/*
 * Draws and updates the sub-windows that work on dishes: the strengthening result, the food and
 * chef lists, the per-store menu slots, the management plans, the table info, and the simpler dish
 * windows. InitMenuWindow prepares state shared through static fields, such as
 * data.Menu.menuSet_storeIndex, menuSet_index, subwin_disp and the PlayerData menuDev_* and
 * menu_stren values, before the window is first shown. Each frame, UpdateMenuWindow advances
 * frame_ and frame2_ and dispatches on type_ to a handler that reads keys, moves select_,
 * scrollValue_ and page_, and opens or closes child forms with Push and Pop. _draw2 and
 * DrawMenuWindow then render from that same state and register touch areas in the same pass. Child
 * windows write their choice back into the shared static fields, and the parent window reads them
 * on its next update.
 */
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace form
{
	public partial class SubForm : MyFormBase
	{
        /// <summary>
        /// Chooses the layout by type_. Each branch draws the window frame first, then its content,
        /// and registers touch regions with GameView.AddTouch while it draws, so the tappable areas
        /// follow the drawn positions. Types without a branch here go to _draw2_1.
        /// </summary>
        private void _draw2(Graphics g)
        {
            // Kept from before any font-size push, so StringWidth later measures with this font
            // when it centres the diff numbers and the compatibility text.
            Font mt = g.GetFont(null);
            // The strengthening result is animated by comparing frame_ with the ascending
            // thresholds in anime_strenFinish. Page 0 shows the before/after comparison, and page
            // 1 shows the eight-element graph.
            if (this.type_ == TYPE_MENUSTREN_UP)
            {
                if (MyFormBase.Jp())
                {
                    this.apdat_.DrawWindow(g, 222, 183, 0, "メニュー");
                }
                else
                {
                    this.apdat_.DrawWindow(g, 222, 183, 0, MyFormBase.LT("\uff92\uff86\uff6d\uff70"));
                }
                // menuStren_foodId is set by StartMenuStren just before it pushes this window, so
                // it names the food that was used.
                data.Food food = this.apdat_.food_[data.Menu.menuStren_foodId];
                data.Menu m = null;
                // The slot menu comes from the menu_set of the store and slot that were selected
                // in the menu-set window. MENUSET_TOPINDEX marks a slot with no dish.
                int n = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index];
                if (n != MENUSET_TOPINDEX)
                {
                    m = this.apdat_.menu_[n];
                }
                // The diffs compare the strengthened copy (menu_stren) with the slot dish as it
                // still is. Taste and charm are stored scaled by 1000 and are compared as whole
                // units: 12500 against 11999 gives 12 - 11 = 1, although the raw gap is only 501.
                int price_diff = data.PlayerData.menu_stren.GetMenuPrice() - m.GetMenuPrice();
                int taste_diff = (data.PlayerData.menu_stren.menu_taste_ / 1000) - (m.menu_taste_ / 1000);
                int charm_diff = (data.PlayerData.menu_stren.menu_charm_ / 1000) - (m.menu_charm_ / 1000);
                // The compatibility of this dish with this food is looked up by the two ids.
                // Below, values 0 and 1 turn off the value change, and values 0 and 4 add an extra
                // effect over the icon.
                int compat = data.Menu.COMPATIBILITY_MENUFOOD[m.id_][food.id_];
                if (this.page_ == 0)
                {
                    this.apdat_.DrawBox(g, 15, 50, 224, 194);
                }
                // ox and oy are scratch layout origins that are reassigned before each group of
                // drawing below.
                int ox = 0;
                int oy = 0;
                if (this.page_ == 0)
                {
                    g.DrawImage(this.apdat_.resCom_.img[73], 73f, 65f);
                    // Until anime_strenFinish[0], the dish icon is shown with the food-drop
                    // animation. From then on, only the static icon and stars are drawn.
                    if (this.frame_ < anime_strenFinish[0])
                    {
                        // Icons come from a sheet of 16-pixel cells, 15 per row. Icon 17 gives
                        // column 2, row 1, so the source rectangle starts at (32, 16).
                        g.DrawImage(this.apdat_.resCom_.img[112], 112f, 80f, m.icon_ % 15 * 16, m.icon_ / 15 * 16, 16, 16);
                        this.Draw_star(g, 131, 82, m.rank_, 6);
                        // Frames 0 to 4 add nothing, frames 5 to 24 drop the food icon, and frames
                        // 25 to 48 cycle an effect.
                        if (this.frame_ < 5)
                        {
                        }
                        else if (this.frame_ < 25)
                        {
                            int seek = this.frame_ - 5;
                            // RateConvert receives seek in the range 0..19 and the target range
                            // 64..96. The food is drawn 16 pixels above the returned value, so at
                            // seek 0 it sits at y 48.
                            int food_y = game.GameUtil.RateConvert(seek, 0, 19, 64, 96, true);
                            g.DrawImage(this.apdat_.resCom_.img[111], 112f, (float)(food_y - 16), food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
                        }
                        else if (this.frame_ < 49)
                        {
                            // The cycle repeats every 8 frames: frame_ % 8 of 0..7 times 3 / 8
                            // gives 0,0,0,1,1,1,2,2. At frame 28, (28-5+20) % 8 = 3, and 3*3/8 =
                            // 1.
                            int seek2 = (this.frame_ - 5 + 20) % 8 * 3 / 8;
                            this.apdat_.DrawSeb(g, 120, 88, this.apdat_.resCom_.seb[66], this.apdat_.resCom_.img[84], seek2);
                        }
                    }
                    else
                    {
                        g.DrawImage(this.apdat_.resCom_.img[112], 112f, 80f, m.icon_ % 15 * 16, m.icon_ / 15 * 16, 16, 16);
                        this.Draw_star(g, 131, 82, m.rank_, 6);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(m.name_, 119f, 101f, 2);
                    }
                    else
                    {
                        // PushFontSize must be paired with BackFontSize so that the smaller size
                        // does not carry over into later text.
                        MyFormBase.PushFontSize(g, 10);
                        g.DrawString(m.name_, 119f, 101f, 2);
                        MyFormBase.BackFontSize(g);
                    }
                    // change_vp is false when compatibility is 0 or 1, or when price, taste and
                    // charm are all unchanged. It is passed to Draw_miniChara to pick its
                    // reaction.
                    bool change_vp = true;
                    if ((compat == 0) || (compat == 1))
                    {
                        change_vp = false;
                    }
                    else if ((price_diff == 0) && (taste_diff == 0) && (charm_diff == 0))
                    {
                        change_vp = false;
                    }
                    // ofs first holds the y of the two mini characters. Later code reuses it for
                    // the effect bob and for the row y of the table.
                    int ofs = 132;
                    int[] taste_charm = new int[]
                    {
                        48,
                        192
                    };
                    // Two mini characters sit at x 48 and 192, and i2 % 2 tells Draw_miniChara
                    // which of the pair it is drawing.
                    for (int i2 = 0; i2 < taste_charm.Length; i2++)
                    {
                        int di = 0;
                        // Before anime_strenFinish[6], frame -1 and a true flag are passed. After
                        // it, the frame is counted from that threshold so that the reaction starts
                        // at 0.
                        if (this.frame_ < anime_strenFinish[6])
                        {
                            this.p_data.Draw_miniChara(g, taste_charm[i2], ofs, -1, i2 % 2, true);
                        }
                        else if (!change_vp || ((price_diff == 0) && (taste_diff == 0) && (charm_diff == 0)))
                        {
                            this.p_data.Draw_miniChara(g, taste_charm[i2], ofs, this.frame_ - anime_strenFinish[6], i2 % 2, change_vp);
                        }
                        else
                        {
                            this.p_data.Draw_miniChara(g, taste_charm[i2], ofs, this.frame_ - anime_strenFinish[6] - di, i2 % 2, change_vp);
                        }
                    }
                    if (this.frame_ >= anime_strenFinish[6])
                    {
                        // The effect frame is 0 for compatibility 4 and 1 for compatibility 0. It
                        // shifts 2 pixels down for the first 4 of every 19 frames: at frame_ 40,
                        // 40 % 19 = 2, so it is shifted.
                        if ((compat == 4) || (compat == 0))
                        {
                            int setPlus = 1;
                            if (compat == 4)
                            {
                                setPlus = 0;
                            }
                            int tmpFrame = this.frame_ % 19;
                            if (tmpFrame < 4)
                            {
                                ofs = 2;
                            }
                            else
                            {
                                ofs = 0;
                            }
                            this.apdat_.DrawSeb(g, 120, 73 + ofs, this.apdat_.resCom_.seb[68], this.apdat_.resCom_.img[89], setPlus);
                        }
                    }
                    // Three table rows, for price, taste and charm, sit at y 142, 161 and 180.
                    // Each row has a 56-pixel label cell, a divider at so+57, another at so+129,
                    // and an orange 57-pixel cell where the diff pops up.
                    for (int i2 = 0; i2 < 3; i2++)
                    {
                        int so = 26;
                        ofs = 142 + i2 * 19;
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawRect(so, ofs, 187f, 16f);
                        g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                        g.FillRect(so + 1, ofs + 1, 56f, 15f);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine(so + 1 + 56, ofs, so + 1 + 56, ofs + 15, 1f);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine(so + 1 + 128, ofs, so + 1 + 128, ofs + 15, 1f);
                        g.SetColor(Graphics.GetColorOfRGB(238, 172, 67));
                        g.FillRect(so + 1 + 128 + 1, ofs + 1, 57f, 15f);
                        g.SetColor(SC_WINDOW_BLUE);
                        if (MyFormBase.Jp())
                        {
                            if (i2 == 0)
                            {
                                g.DrawString("販売価格", (float)(so + 30), (float)(ofs + 3), 2);
                            }
                            else if (i2 == 1)
                            {
                                g.DrawString("味", (float)(so + 30), (float)(ofs + 3), 2);
                            }
                            else if (i2 == 2)
                            {
                                g.DrawString("魅力", (float)(so + 30), (float)(ofs + 3), 2);
                            }
                        }
                        else
                        {
                            // The smaller non-Japanese font is moved down 1 pixel so that it sits
                            // level in the 16-pixel row.
                            int stepjp = 1;
                            MyFormBase.PushFontSize(g, 10);
                            if (i2 == 0)
                            {
                                g.DrawString("販売価格", (float)(so + 30), (float)(ofs + 3 + stepjp), 2);
                            }
                            else if (i2 == 1)
                            {
                                g.DrawString("味", (float)(so + 30), (float)(ofs + 3 + stepjp), 2);
                            }
                            else if (i2 == 2)
                            {
                                g.DrawString("魅力", (float)(so + 30), (float)(ofs + 3 + stepjp), 2);
                            }
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    // The value columns hang from base (50, 145). The grade icons go at x 186, one
                    // per 19-pixel row, 12 pixels below the row top.
                    ox = 0;
                    oy = 0;
                    int base_x = 50;
                    int base_y = 145;
                    ox = base_x + 136;
                    oy = base_y;
                    int graph_r = 0;
                    // The grade icons have three phases: old grades before threshold [5], a slide
                    // between [5] and [6], and new grades afterwards.
                    if (this.frame_ < anime_strenFinish[5])
                    {
                        graph_r = data.Menu.GetPriceGrade(m.GetMenuPrice());
                        this.apdat_.DrawSeb(g, ox, oy + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        graph_r = data.Menu.GetMenuPGrade(m.menu_taste_);
                        this.apdat_.DrawSeb(g, ox, oy + 12 + 19, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        graph_r = data.Menu.GetMenuPGrade(m.menu_charm_);
                        this.apdat_.DrawSeb(g, ox, oy + 12 + 38, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                    }
                    else if (this.frame_ < anime_strenFinish[6])
                    {
                        // plus runs from 24 to 12 and ends 15 frames before threshold [6]. Only
                        // rows whose grade actually changes slide. They finish at offset 12, where
                        // the unchanged rows already sit.
                        int plus = game.GameUtil.RateConvert(this.frame_, anime_strenFinish[5], anime_strenFinish[6] - 15, 24, 12, true);
                        // Each row gets its own 20x12 clip, which is removed by the matching
                        // PopClip, so a sliding icon is cut off outside its own cell.
                        g.ClipRect(ox - 10, oy, 20f, 12f, true);
                        // The old price plus price_diff equals the menu_stren price, so this is
                        // the new price grade.
                        graph_r = data.Menu.GetPriceGrade(m.GetMenuPrice() + price_diff);
                        if (graph_r != data.Menu.GetPriceGrade(m.GetMenuPrice()))
                        {
                            this.apdat_.DrawSeb(g, ox, oy + plus, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        }
                        else
                        {
                            this.apdat_.DrawSeb(g, ox, oy + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        }
                        g.PopClip();
                        g.ClipRect(ox - 10, oy + 19, 20f, 12f, true);
                        // taste_diff * 1000 restores the scale but is built from whole units. With
                        // an old taste of 11999 and a diff of 1, the grade is taken for 12999, not
                        // for the exact strengthened value.
                        graph_r = data.Menu.GetMenuPGrade(m.menu_taste_ + taste_diff * 1000);
                        if (graph_r != data.Menu.GetMenuPGrade(m.menu_taste_))
                        {
                            this.apdat_.DrawSeb(g, ox, oy + 19 + plus, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        }
                        else
                        {
                            this.apdat_.DrawSeb(g, ox, oy + 19 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        }
                        g.PopClip();
                        g.ClipRect(ox - 10, oy + 38, 20f, 12f, true);
                        graph_r = data.Menu.GetMenuPGrade(m.menu_charm_ + charm_diff * 1000);
                        if (graph_r != data.Menu.GetMenuPGrade(m.menu_charm_))
                        {
                            this.apdat_.DrawSeb(g, ox, oy + 38 + plus, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        }
                        else
                        {
                            this.apdat_.DrawSeb(g, ox, oy + 38 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        }
                        g.PopClip();
                    }
                    else
                    {
                        graph_r = data.Menu.GetPriceGrade(m.GetMenuPrice() + price_diff);
                        this.apdat_.DrawSeb(g, ox, oy + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        graph_r = data.Menu.GetMenuPGrade(m.menu_taste_ + taste_diff * 1000);
                        this.apdat_.DrawSeb(g, ox, oy + 12 + 19, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                        graph_r = data.Menu.GetMenuPGrade(m.menu_charm_ + charm_diff * 1000);
                        this.apdat_.DrawSeb(g, ox, oy + 12 + 38, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], graph_r);
                    }
                    ox = base_x + 95;
                    oy = base_y + 19;
                    // Taste and charm show the old values until [2], count toward the new values
                    // until 10 frames before [3], and then hold the final value.
                    if (this.frame_ < anime_strenFinish[2])
                    {
                        this.apdat_.DrawNumImage(g, 6, (long)(m.menu_taste_ / 1000), ox, oy, 0, 4);
                        this.apdat_.DrawNumImage(g, 6, (long)(m.menu_charm_ / 1000), ox, oy + 19, 0, 4);
                    }
                    else if (this.frame_ < anime_strenFinish[3])
                    {
                        int taste = game.GameUtil.RateConvert(this.frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, m.menu_taste_ / 1000, m.menu_taste_ / 1000 + taste_diff, true);
                        int charm = game.GameUtil.RateConvert(this.frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, m.menu_charm_ / 1000, m.menu_charm_ / 1000 + charm_diff, true);
                        this.apdat_.DrawNumImage(g, 6, (long)taste, ox, oy, 0, 4);
                        this.apdat_.DrawNumImage(g, 6, (long)charm, ox, oy + 19, 0, 4);
                    }
                    else
                    {
                        this.apdat_.DrawNumImage(g, 6, (long)(m.menu_taste_ / 1000 + taste_diff), ox, oy, 0, 4);
                        this.apdat_.DrawNumImage(g, 6, (long)(m.menu_charm_ / 1000 + charm_diff), ox, oy + 19, 0, 4);
                    }
                    ox = base_x + 96;
                    oy = base_y;
                    // In Japanese, the price is drawn with commas plus an extra sprite at the same
                    // anchor. Other languages use DrawMoney_en, shifted 8 pixels right. Both
                    // follow the same three animation phases.
                    if (MyFormBase.Jp())
                    {
                        if (this.frame_ < anime_strenFinish[2])
                        {
                            this.apdat_.DrawNumImageComma(g, 6, m.GetMenuPrice(), ox - 9, oy, 0, 1, 4);
                        }
                        else if (this.frame_ < anime_strenFinish[3])
                        {
                            int menuPrice = game.GameUtil.RateConvert(this.frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, m.GetMenuPrice(), data.PlayerData.menu_stren.GetMenuPrice(), true);
                            this.apdat_.DrawNumImageComma(g, 6, menuPrice, ox - 9, oy, 0, 1, 4);
                        }
                        else
                        {
                            this.apdat_.DrawNumImageComma(g, 6, data.PlayerData.menu_stren.GetMenuPrice(), ox - 9, oy, 0, 1, 4);
                        }
                        this.apdat_.DrawSeb(g, ox - 9, oy, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
                    }
                    else if (this.frame_ < anime_strenFinish[2])
                    {
                        this.apdat_.DrawMoney_en(g, 6, (long)m.GetMenuPrice(), ox - 9 + 8, oy, 0, 0, 4);
                    }
                    else if (this.frame_ < anime_strenFinish[3])
                    {
                        int menuPrice = game.GameUtil.RateConvert(this.frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, m.GetMenuPrice(), data.PlayerData.menu_stren.GetMenuPrice(), true);
                        this.apdat_.DrawMoney_en(g, 6, (long)menuPrice, ox - 9 + 8, oy, 0, 0, 4);
                    }
                    else
                    {
                        this.apdat_.DrawMoney_en(g, 6, (long)data.PlayerData.menu_stren.GetMenuPrice(), ox - 9 + 8, oy, 0, 0, 4);
                    }
                    // After threshold [0], the three diff labels pop up in turn: price first,
                    // taste 10 frames later, charm 20 frames later. Each moves for endframe (12)
                    // frames and then rests.
                    if (this.frame_ >= anime_strenFinish[0])
                    {
                        int tmpx = 0;
                        int endframe = 12;
                        // SetVStop and SetAStop are given -5000 and half of endframe. d is the
                        // total of a per-frame velocity ax and acceleration ay after tmp_frame
                        // frames, and it is divided by 1000 to get pixels.
                        int ax = (int)game.GameUtil.SetVStop(-5000f, endframe / 2);
                        int ay = (int)game.GameUtil.SetAStop(-5000f, endframe / 2);
                        ox = 163;
                        int tmp_frame = this.frame_ - anime_strenFinish[0];
                        // Once a label has moved for 12 frames, tmp_frame is set to 0, so d
                        // becomes 0 and the label rests at its base y.
                        if (tmp_frame >= endframe)
                        {
                            tmp_frame = 0;
                        }
                        int d;
                        // A negative tmp_frame means the label's turn has not come yet, so it is
                        // not drawn.
                        if (tmp_frame >= 0)
                        {
                            // d = ax*t + ay*t(t+1)/2 is the displacement after t steps when
                            // velocity grows by ay on each step. At t = 0 it is 0.
                            d = ax * tmp_frame + ay * tmp_frame * (tmp_frame + 1) / 2;
                            // The width of the number text plus 9 is used to centre the number and
                            // its prefix sprite on ox 163. For negatives, 8 is removed because the
                            // string contains a minus sign while only the magnitude is drawn.
                            tmpx = mt.StringWidth(java.lang.JString.ValueOf(price_diff)) + 9;
                            if (price_diff < 0)
                            {
                                tmpx = tmpx - 8;
                            }
                            if (MyFormBase.Jp())
                            {
                                if (price_diff >= 0)
                                {
                                    // Non-negative and negative diffs use different number image
                                    // sets and different prefix sprites. The magnitude is drawn 10
                                    // pixels right of the sprite.
                                    this.apdat_.DrawNumImage(g, 6, (long)price_diff, ox - tmpx / 2 + 10, 145 + d / 1000, 0, 1);
                                    this.apdat_.DrawSeb(g, ox - tmpx / 2, 145 + d / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                                }
                                else
                                {
                                    this.apdat_.DrawNumImage(g, 12, (long)(-price_diff), ox - tmpx / 2 + 10, 145 + d / 1000, 0, 1);
                                    this.apdat_.DrawSeb(g, ox - tmpx / 2, 145 + d / 1000, this.apdat_.resCom_.seb[12], this.apdat_.resCom_.img[18], 11);
                                }
                            }
                            else
                            {
                                int cost_temp = price_diff;
                                // The flag in sysSave_.ints[14] only changes the width estimate.
                                // With it set, a diff of 1500 is measured as "15", so tmpx = 10 +
                                // 2*8 = 26.
                                bool div100 = main.AppData.GetInstance().sysSave_.ints[14] == 1;
                                if (div100)
                                {
                                    cost_temp = cost_temp / 100;
                                }
                                tmpx = 10 + java.lang.StringEx.Length(java.lang.JString.ValueOf(cost_temp)) * 8;
                                int hmargin = 2;
                                if (price_diff >= 0)
                                {
                                    this.apdat_.DrawMoney_en(g, 6, (long)price_diff, ox - tmpx / 2 + 10 + hmargin, 145 + d / 1000, 0, 0, 1, false);
                                    this.apdat_.DrawSeb(g, ox - tmpx / 2 + hmargin, 145 + d / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                                }
                                else
                                {
                                    this.apdat_.DrawMoney_en(g, 15, (long)(-price_diff), ox - tmpx / 2 + 10 + hmargin, 145 + d / 1000, 0, 0, 1, false);
                                    this.apdat_.DrawSeb(g, ox - tmpx / 2 + hmargin, 145 + d / 1000, this.apdat_.resCom_.seb[15], this.apdat_.resCom_.img[21], 15);
                                }
                            }
                        }
                        // Same as the price label, 10 frames later and one 19-pixel row lower (y
                        // 164).
                        tmp_frame = this.frame_ - anime_strenFinish[0] - 10;
                        if (tmp_frame >= endframe)
                        {
                            tmp_frame = 0;
                        }
                        if (tmp_frame >= 0)
                        {
                            d = ax * tmp_frame + ay * tmp_frame * (tmp_frame + 1) / 2;
                            tmpx = mt.StringWidth(java.lang.JString.ValueOf(taste_diff)) + 9;
                            if (taste_diff < 0)
                            {
                                tmpx = tmpx - 8;
                            }
                            if (taste_diff >= 0)
                            {
                                this.apdat_.DrawNumImage(g, 6, (long)taste_diff, ox - tmpx / 2 + 10, 164 + d / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, ox - tmpx / 2, 164 + d / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                            }
                            else
                            {
                                this.apdat_.DrawNumImage(g, 12, (long)(-taste_diff), ox - tmpx / 2 + 10, 164 + d / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, ox - tmpx / 2, 164 + d / 1000, this.apdat_.resCom_.seb[12], this.apdat_.resCom_.img[18], 11);
                            }
                        }
                        // Same again for charm, 20 frames after the price label, at y 183.
                        tmp_frame = this.frame_ - anime_strenFinish[0] - 20;
                        if (tmp_frame >= endframe)
                        {
                            tmp_frame = 0;
                        }
                        if (tmp_frame >= 0)
                        {
                            d = ax * tmp_frame + ay * tmp_frame * (tmp_frame + 1) / 2;
                            tmpx = mt.StringWidth(java.lang.JString.ValueOf(charm_diff)) + 9;
                            if (charm_diff < 0)
                            {
                                tmpx = tmpx - 8;
                            }
                            if (charm_diff >= 0)
                            {
                                this.apdat_.DrawNumImage(g, 6, (long)charm_diff, ox - tmpx / 2 + 10, 183 + d / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, ox - tmpx / 2, 183 + d / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                            }
                            else
                            {
                                this.apdat_.DrawNumImage(g, 12, (long)(-charm_diff), ox - tmpx / 2 + 10, 183 + d / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, ox - tmpx / 2, 183 + d / 1000, this.apdat_.resCom_.seb[12], this.apdat_.resCom_.img[18], 11);
                            }
                        }
                    }
                }
                else if (this.page_ == 1)
                {
                    // Page 1 draws the element graph from mdev_graphParam1 and mdev_graphParam2,
                    // which StartMenuStren set to the old and the strengthened dish. frame2_ is
                    // reset when the page is switched, so the graph animation restarts.
                    this.apdat_.DrawBox(g, 14, 71, 134, 186);
                    ox = -2;
                    oy = 11;
                    this.DrawGraph_menuElement(g, ox, oy, data.PlayerData.mdev_graphParam1, data.PlayerData.mdev_graphParam2, this.frame2_);
                    surface.GameView.AddTouch(g, 32, 19, 129, this.apdat_.resCom_.seb[28], 3, 851968, TouchOption.Create().Margin(50, 30, 30, 30));
                    this.apdat_.DrawBox(g, 136, 71, 227, 186);
                    ox = 144;
                    oy = 86;
                    // Eight rows of the strengthened parameters are shown. Each number's image set
                    // depends on whether the new graph value is above, equal to, or below the old
                    // one.
                    int[] graph_value = data.PlayerData.menu_stren.v_param_;
                    int i3 = 0;
                    while (i3 < 8)
                    {
                        int sepposy = oy + 14 * i3;
                        this.apdat_.DrawSeb(g, ox - 2, sepposy, this.apdat_.resCom_.seb[57], this.apdat_.resCom_.img[82], i3);
                        g.SetColor(SC_WINDOW_BLACK);
                        int graph_c = 0;
                        if (data.PlayerData.mdev_graphParam2[i3] > data.PlayerData.mdev_graphParam1[i3])
                        {
                            graph_c = 6;
                        }
                        else if (data.PlayerData.mdev_graphParam2[i3] == data.PlayerData.mdev_graphParam1[i3])
                        {
                            graph_c = 14;
                        }
                        else
                        {
                            graph_c = 12;
                        }
                        this.apdat_.DrawNumImage(g, graph_c, (long)graph_value[i3], ox + 77, sepposy + 1, 0, 4);
                        g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
                        g.DrawRect(ox - 6, sepposy - 1, 85f, 13f);
                        i3 = i3 + 1;
                    }
                }
                // The confirm button is active only from threshold [6]. A press before the last
                // threshold is handled in UpdateMenuStrenUp, which jumps the animation to its end.
                ox = 209;
                bool btm_active = false;
                if (this.frame_ >= anime_strenFinish[6])
                {
                    btm_active = true;
                }
                this.Draw_btmMsg(g, "了解", ox - 2, btm_active, btm_active);
                this.apdat_.DrawEffectSubWin(g);
            }
            else if ((this.type_ == TYPE_MDEV_FOOD_SELECT) || (this.type_ == TYPE_MENUSTREN_FOODSELECT))
            {
                int padding_y = 1;
                // The page counter is shown as current/total. The two values are passed to LT as
                // one tab-joined string for the placeholders <0> and <1>.
                this.apdat_.DrawWindow(g, 217, 160 + padding_y, 0, MyFormBase.LT("食材 <0>/<1>", (this.page_ + 1) + "\t" + data.Menu.subwin_disp.Length));
                // The side arrows bob outward: frame_ % 20 / 5 steps through 0..3. The left arrow
                // moves left by that amount and the right arrow moves right by it.
                surface.GameView.AddTouch(g, 1, 49 - this.frame_ % 20 / 5, 8 + (240 - (160 + padding_y)) / 2 + 12, this.apdat_.resCom_.seb[28], 3, 16);
                surface.GameView.AddTouch(g, 1, 188 + this.frame_ % 20 / 5, 8 + (240 - (160 + padding_y)) / 2 + 12, this.apdat_.resCom_.seb[28], 0, 18);
                this.apdat_.DrawBox(g, 20, 75 - padding_y / 2, 221, 75 - padding_y / 2 + 106);
                int plus_y = 74 - padding_y / 2;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(data.Menu.CATEGORY_F_NAME[data.Menu.subwin_categoryId[this.page_]], 30f, (float)plus_y, 1);
                g.SetColor(Graphics.GetColorOfRGB(203, 172, 127));
                g.DrawString(MyFormBase.LT("全 <0>種", (long)data.Menu.subwin_disp[this.page_].Size()), 173f, (float)plus_y);
                plus_y = 196 - padding_y / 2;
                data.Menu explan_menu = null;
                // Development explains compatibility against the dish chosen for development, and
                // strengthening explains it against the dish in the selected slot. Without a dish,
                // drawing stops here, before the list and the arrows.
                if (this.type_ == TYPE_MDEV_FOOD_SELECT)
                {
                    explan_menu = data.PlayerData.menuDev_selectMenu;
                }
                else if (this.type_ == TYPE_MENUSTREN_FOODSELECT)
                {
                    int nm = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index];
                    if (nm != MENUSET_TOPINDEX)
                    {
                        explan_menu = this.apdat_.menu_[nm];
                    }
                }
                if (explan_menu == null)
                {
                    return;
                }
                // -1 is the entry for removing the food, which SetFoodSelectList puts first on
                // development pages. It has no compatibility line.
                int fi = ((java.lang.JInteger)data.Menu.subwin_disp[this.page_].ElementAt(this.select_)).IntValue();
                if (fi == -1)
                {
                }
                else if (MyFormBase.Jp())
                {
                    data.Food food = this.apdat_.food_[fi];
                    g.SetColor(SC_WINDOW_BLACK);
                    string draw_text = MyFormBase.LT("<0>との相性：", explan_menu.name_);
                    // Compatibility of 1 or below, exactly 2, and above 2 each get their own hex
                    // colour inside a <co=...> tag that DrawString2 renders.
                    if (data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_] <= 1)
                    {
                        draw_text = draw_text + "<co=FF6419>" + data.Menu.MATCH_STR[data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_]] + "</co>";
                    }
                    else if (data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_] == 2)
                    {
                        draw_text = draw_text + "<co=5C331F>" + data.Menu.MATCH_STR[data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_]] + "</co>";
                    }
                    else
                    {
                        draw_text = draw_text + "<co=0064FF>" + data.Menu.MATCH_STR[data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_]] + "</co>";
                    }
                    g.DrawString2(draw_text, 120f, (float)plus_y, 2);
                }
                else
                {
                    MyFormBase.PushFontSize(g, 10);
                    int stepjp = 1;
                    data.Food food = this.apdat_.food_[fi];
                    g.SetColor(SC_WINDOW_BLACK);
                    string draw_text = MyFormBase.LT("<0>との相性：", explan_menu.name_);
                    int w1 = mt.StringWidth(draw_text);
                    string w2 = string.Empty;
                    if (data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_] <= 1)
                    {
                        w2 = "<co=FF6419>" + MyFormBase.LT(data.Menu.MATCH_STR[data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_]]) + "</co>";
                    }
                    else if (data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_] == 2)
                    {
                        w2 = "<co=5C331F>" + MyFormBase.LT(data.Menu.MATCH_STR[data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_]]) + "</co>";
                    }
                    else
                    {
                        w2 = "<co=0064FF>" + MyFormBase.LT(data.Menu.MATCH_STR[data.Menu.COMPATIBILITY_MENUFOOD[explan_menu.id_][food.id_]]) + "</co>";
                    }
                    // The width of an empty tag pair is taken off, so the markup characters do not
                    // count toward the visible width. The left and right pieces are then placed at
                    // the two edges of a span centred on x 120.
                    int w3 = mt.StringWidth(w2) - mt.StringWidth("<co=FF6419></co>");
                    int tmp_ox = w1 + w3;
                    g.DrawString2(draw_text, (float)(120 - tmp_ox / 2), (float)(plus_y + stepjp), 1);
                    g.DrawString2(w2, (float)(120 + tmp_ox / 2), (float)(plus_y + stepjp), 4);
                    MyFormBase.BackFontSize(g);
                }
                int ox = 30;
                plus_y = 91 - padding_y / 2;
                int i4 = 0;
                // Only six rows starting at scrollValue_ are drawn. With scrollValue_ 3, entries 3
                // to 8 appear at plus_y + 16*(i4-3), and the loop breaks at entry 9.
                for (; i4 < data.Menu.subwin_disp[this.page_].Size(); i4++)
                {
                    int tmp_i = i4 - this.scrollValue_;
                    if (tmp_i < 0)
                    {
                        continue;
                    }
                    if (tmp_i >= 6)
                    {
                        break;
                    }
                    int oy2 = plus_y + 16 * tmp_i;
                    int c = ((java.lang.JInteger)data.Menu.subwin_disp[this.page_].ElementAt(i4)).IntValue();
                    if (c == -1)
                    {
                        if (i4 == this.select_)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(ox + 19, oy2 + 1, 163f, 16f);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        if (MyFormBase.Jp())
                        {
                            g.DrawString("食材を外す", (float)(ox + 23), (float)(oy2 + 3));
                        }
                        else
                        {
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString("食材を外す", (float)(ox + 23), (float)(oy2 + 3 + 1));
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    else
                    {
                        data.Food food = this.apdat_.food_[c];
                        g.DrawImage(this.apdat_.resCom_.img[111], (float)ox, (float)oy2, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
                        if (i4 == this.select_)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(ox + 19, oy2 + 1, 163f, 16f);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        // Foods with none in hand are greyed but stay selectable. UpdateFoodSelect
                        // refuses them with a dialog.
                        if (food.haveNum_ <= 0)
                        {
                            g.SetColor(SC_WINDOW_GRAY);
                        }
                        if (MyFormBase.Jp())
                        {
                            g.DrawString(food.name_, (float)(ox + 23), (float)(oy2 + 3));
                        }
                        else
                        {
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(food.name_, (float)(ox + 23), (float)(oy2 + 3 + 1));
                            MyFormBase.BackFontSize(g);
                        }
                        this.Draw_star(g, ox + 109, oy2 + 3, food.star_, 6);
                        g.DrawString(MyFormBase.LT("<0>個", (long)food.haveNum_), (float)(ox + 178), (float)(oy2 + 3), 4);
                        if (food.new_)
                        {
                            g.DrawImage(this.apdat_.resCom_.img[91], (float)(ox - 4), (float)(oy2 + 8));
                        }
                    }
                    // The touch id ORs the entry index into 131072 (0x20000), the same form that
                    // the other lists here use for their rows.
                    surface.GameView.AddTouch(g, 11, ox + 19, oy2 + 1, 163, 16, 131072 | i4, TouchOption.Create(16).Margin(29, 29, 0, 0));
                }
                ox = 30;
                plus_y = 91 - padding_y / 2;
                // The scroll bar gets the last index (size - 1) and a window of six rows, which
                // matches the list drawn above.
                this.apdat_.DrawVerticalScroll2(g, ox + 192, plus_y - 3, 4, 105, this.scrollValue_, data.Menu.subwin_disp[this.page_].Size() - 1, 6);
                ox = 120;
                plus_y = 51 - padding_y / 2;
                int upArrowHei = 169;
                // When udArrowCnt is 0, two large plain touch regions are registered above and
                // below the list. Otherwise arrow sprites with touch margins are used.
                if (this.udArrowCnt == 0)
                {
                    TouchOption go = TouchOption.Create();
                    TouchOption go2 = TouchOption.Create();
                    surface.GameView.AddTouch(g, 2, ox - 25 - 5, plus_y, 70, 30, 1376456, go);
                    surface.GameView.AddTouch(g, 2, ox - 25 - 5, plus_y + upArrowHei, 70, 30, 1376456, go2);
                }
                else
                {
                    TouchOption go3 = TouchOption.Create();
                    TouchOption go4 = TouchOption.Create();
                    surface.GameView.AddTouch(g, 33, ox, plus_y + 37, this.apdat_.resCom_.seb[28], 0, 17, go3.Margin(40, 40, 45, 0));
                    surface.GameView.AddTouch(g, 33, ox, plus_y + upArrowHei - 23, this.apdat_.resCom_.seb[28], 1, 19, go4.Margin(40, 40, -15, 60));
                }
                // Extra notes for the highlighted food are drawn through DrawEnExplainNotes. The
                // removal entry (-1) has none.
                int fi2 = ((java.lang.JInteger)data.Menu.subwin_disp[this.page_].ElementAt(this.select_)).IntValue();
                if (fi2 != -1)
                {
                    data.Food food = this.apdat_.food_[fi2];
                    this.DrawEnExplainNotes(g, null, food);
                }
            }
            else if (this.type_ == TYPE_MDEV_CLERK_SELECT)
            {
                this.apdat_.DrawWindow(g, 217, 185, 0, "シェフ選択");
                this.apdat_.DrawBox(g, 20, 62, 221, 168);
                this.apdat_.DrawBox(g, 20, 170, 221, 211);
                int ox;
                int oy = 60;
                g.SetColor(SC_WINDOW_BLACK);
                if (MyFormBase.Jp())
                {
                    g.DrawString("料理人", 54f, (float)oy);
                    g.DrawString("回数", 132f, (float)oy);
                    g.DrawString("研究", 181f, (float)oy);
                }
                else
                {
                    int stepjp = 0;
                    MyFormBase.PushFontSize(g, 11);
                    g.DrawString("料理人", 54f, (float)(oy + stepjp));
                    g.DrawString("回数", 129f, (float)(oy + stepjp));
                    g.DrawString("研究", 172f, (float)(oy + stepjp));
                    MyFormBase.BackFontSize(g);
                }
                // subwin_disp[0] holds clerk ids, copied from p_data.clerks by InitMenuWindow, so
                // select_ indexes those ids.
                int clerk_id = ((java.lang.JInteger)data.Menu.subwin_disp[0].ElementAt(this.select_)).IntValue();
                data.ClerkData clerk = this.apdat_.clerkData_[clerk_id];
                oy = 187;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(clerk.job_.name_, 64f, (float)oy);
                int margin = 0;
                // Only for the zh-CN language code, the Lv label is moved right by UPARROW_ADDH.
                if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                {
                    margin = UPARROW_ADDH;
                }
                g.DrawString("Lv", (float)(159 + margin), (float)oy);
                this.apdat_.DrawNumImage(g, 3, (long)clerk.job_lv_[clerk.job_.id_], 174, oy, 0, 1);
                int[] clerk_v = clerk.disp_v;
                // Two stat boxes come from disp_v[2] and disp_v[3] with the labels PARAM_STR[2]
                // and [3]. i6 / 2 is 0 for both, so they share y 202 and sit at x 26 and 124.
                for (int i6 = 0; i6 < 2; i6++)
                {
                    int sox = 26 + i6 % 2 * 98;
                    int soy = 202 + i6 / 2 * 21;
                    g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                    g.DrawRect(sox, soy, 91f, 16f);
                    g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                    g.FillRect(sox + 1, soy + 1, 40f, 15f);
                    g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                    g.DrawLine(sox + 1 + 40, soy, sox + 1 + 40, soy + 15, 1f);
                    g.SetColor(SC_WINDOW_BLUE);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(data.ClerkData.PARAM_STR[i6 + 2], (float)(sox + 1 + 20), (float)(soy + 3), 2);
                    }
                    else
                    {
                        MyFormBase.PushFontSize(g, 10);
                        g.DrawString(data.ClerkData.PARAM_STR[i6 + 2], (float)(sox + 1 + 20), (float)(soy + 3 + 1), 2);
                        MyFormBase.BackFontSize(g);
                    }
                    int xx = 0;
                    if (i6 == 1)
                    {
                        // The bar width comes from RateConvert with target 0..49. The source range
                        // is 3..99 for the second stat and 0..999 for the first, so the two bars
                        // use different scales.
                        xx = game.GameUtil.RateConvert(clerk_v[3], 3, 99, 0, 49, true);
                    }
                    else
                    {
                        xx = game.GameUtil.RateConvert(clerk_v[2], 0, 999, 0, 49, true);
                    }
                    g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
                    g.FillRect(sox + 42, soy + 1, xx, 15f);
                    g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
                    g.DrawString(string.Empty + clerk_v[i6 + 2], (float)(sox + 68), (float)(soy + 3), 2);
                }
                ox = 24;
                oy = 78;
                for (int i8 = 0; i8 < data.Menu.subwin_disp[0].Size(); i8 = i8 + 1)
                {
                    int ty = i8 - this.scrollValue_;
                    if (ty < 0)
                    {
                        continue;
                    }
                    if (ty >= 6)
                    {
                        break;
                    }
                    // This uses the same six-row scroll window as the food list, with 17-pixel
                    // rows starting at y 78.
                    int row_y = oy + 17 * ty;
                    if (i8 == this.select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(ox, row_y, 190f, 16f);
                    }
                    surface.GameView.AddTouch(g, 11, ox, row_y, 190, 16, 131072 | i8, TouchOption.Create(16).Margin(29, 29, 0, 0));
                    int clerk_temp_id = ((java.lang.JInteger)data.Menu.subwin_disp[0].ElementAt(i8)).IntValue();
                    data.ClerkData temp_clerk = this.apdat_.clerkData_[clerk_temp_id];
                    // The clerk figure is drawn 27 pixels below the row top, inside a 16x16 clip,
                    // so only the part inside that square appears in the row.
                    g.ClipRect(ox + 3, row_y, 16f, 16f, true);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, ox + 11, row_y + 27, temp_clerk.id_, 13, 1, temp_clerk.jobInfo_, false, temp_clerk.job_);
                    g.PopClip();
                    g.SetColor(SC_WINDOW_BLACK);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(temp_clerk.name_, (float)(ox + 25), (float)(row_y + 2));
                    }
                    else
                    {
                        MyFormBase.PushFontSize(g, 10);
                        g.DrawString(temp_clerk.name_, (float)(ox + 25 - 2), (float)(row_y + 2 + 1));
                        MyFormBase.BackFontSize(g);
                    }
                    this.apdat_.DrawNumImage(g, 6, (long)temp_clerk.study_num_, ox + 125, row_y + 5, 0, 4);
                    // The last column repeats disp_v[3], the same value as the second stat bar
                    // above.
                    int study = temp_clerk.disp_v[3];
                    this.apdat_.DrawNumImage(g, 3, (long)study, ox + 178, row_y + 2, 0, 4);
                }
                g.SetColor(Graphics.GetColorOfRGB(234, 207, 188));
                g.DrawLine(123f, 75f, 123f, 177f, 1f);
                g.DrawLine(165f, 75f, 165f, 177f, 1f);
                ox = 24;
                oy = 78;
                this.apdat_.DrawVerticalScroll2(g, ox + 198, oy - 3, 4, 105, this.scrollValue_, data.Menu.subwin_disp[0].Size() - 1, 6);
                ox = 120;
                oy = 37;
                int upArrowHei = 192;
                if (this.udArrowCnt == 0)
                {
                    TouchOption t1 = TouchOption.Create(2);
                    TouchOption t2 = TouchOption.Create(2);
                    surface.GameView.AddTouch(g, 2, ox - 25 - 5, oy, 70, 30, 1376456, t1);
                    surface.GameView.AddTouch(g, 2, ox - 25 - 5, oy + upArrowHei - 30, 70, 60, 1376456, t2);
                }
                else
                {
                    TouchOption t1 = TouchOption.Create(2);
                    TouchOption t2 = TouchOption.Create(2);
                    surface.GameView.AddTouch(g, 33, ox, oy + 37, this.apdat_.resCom_.seb[28], 0, 17, t1.Margin(40, 40, 45, 0));
                    surface.GameView.AddTouch(g, 33, ox, oy + upArrowHei - 23, this.apdat_.resCom_.seb[28], 1, 19, t2.Margin(40, 40, 15, 60));
                }
            }
            else if ((this.type_ == TYPE_MENU_SET) || (this.type_ == TYPE_GUESTOLDER_MENUSELECT))
            {
                this.apdat_.DrawWindow(g, 228, 200, 0, "店内メニュー");
                this.apdat_.DrawBox(g, 9, 55, 231, 174);
                this.apdat_.DrawBox(g, 9, 176, 231, 217);
                int base_x;
                int base_y = 51;
                // When menuSet_index is MENUSET_TOPINDEX, the store header row is the selection
                // and gets the highlight. Otherwise, on page 0, the header becomes tappable.
                if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
                {
                    g.SetColor(SC_WINDOW_SELECT);
                    g.FillRect(60f, base_y, 120f, 16f);
                }
                else if (this.page_ == 0)
                {
                    surface.GameView.AddTouch(g, 10, 50, base_y, 140, 16, 917603);
                }
                int cell_x;
                int cell_y;
                // The previous and next store indexes wrap modulo the number of stores: with index
                // 0 and 3 stores, the previous one is (0-1+3)%3 = 2 and the next is 1. These
                // indexes are ORed into the touch ids.
                if ((this.p_data.nowStoreNum >= 2) && (this.page_ == 0))
                {
                    int margin2 = this.p_data.nowStoreNum;
                    surface.GameView.AddTouch(g, 32, 38, 57, this.apdat_.resCom_.seb[28], 3, 1310720 | (data.Menu.menuSet_storeIndex - 1 + margin2) % margin2, TouchOption.Create().Margin(50, 30, 30, 30));
                    surface.GameView.AddTouch(g, 32, 199, 57, this.apdat_.resCom_.seb[28], 0, 1310720 | (data.Menu.menuSet_storeIndex + 1 + margin2) % margin2, TouchOption.Create().Margin(30, 50, 30, 30));
                }
                g.SetColor(SC_WINDOW_BLACK);
                if (MyFormBase.Jp())
                {
                    g.DrawString(MyFormBase.LT("<0>号店", (long)(data.Menu.menuSet_storeIndex + 1)) + this.p_data.now_store[data.Menu.menuSet_storeIndex].name_, 120f, (float)(base_y + 2), 2);
                }
                else
                {
                    int stepjp = 1;
                    MyFormBase.PushFontSize(g, 10);
                    g.DrawString(MyFormBase.LT("<0>号店", (long)(data.Menu.menuSet_storeIndex + 1)) + " " + this.p_data.now_store[data.Menu.menuSet_storeIndex].name_, 120f, (float)(base_y + 2 + stepjp), 2);
                    MyFormBase.BackFontSize(g);
                }
                base_x = 20;
                base_y = 69;
                int num = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
                int[] menu_set = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
                int i9 = 0;
                while (i9 < num)
                {
                    // Slots form a grid 3 wide, 68 by 29 pixels apart. Slot 5 sits at (20+68*2,
                    // 69+29*1) = (156, 98).
                    cell_x = base_x + 68 * (i9 % 3);
                    cell_y = base_y + 29 * (i9 / 3);
                    g.SetColor(Graphics.GetColorOfRGB(236, 211, 206));
                    g.DrawRect(cell_x, cell_y, 65f, 27f);
                    if (this.page_ == 0)
                    {
                        // Empty slots get a touch area 10 pixels larger each way, shifted back 5
                        // pixels so the enlargement stays centred on the cell.
                        if (menu_set[i9] == MENUSET_TOPINDEX)
                        {
                            int menu_set_margin_r = 10;
                            int menu_set_margin_b = 10;
                            surface.GameView.AddTouch(g, 27, cell_x - menu_set_margin_r / 2, cell_y - menu_set_margin_b / 2, 65 + menu_set_margin_r, 27 + menu_set_margin_b, 917504 | i9);
                        }
                        else
                        {
                            surface.GameView.AddTouch(g, 10, cell_x, cell_y, 65, 27, 917504 | i9, TouchOption.Create(16).Margin(10, 10, 0, 0));
                        }
                    }
                    // Empty slots show a grey cell. Filled slots show the icon, stars, price and a
                    // new mark, with the selected slot highlighted behind them.
                    if (menu_set[i9] == MENUSET_TOPINDEX)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(220, 225, 228));
                        g.FillRect(cell_x + 1, cell_y + 1, 64f, 26f);
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        g.DrawString("設定なし", (float)(cell_x + 11), (float)(cell_y + 8));
                    }
                    else
                    {
                        data.Menu menu = this.apdat_.menu_[menu_set[i9]];
                        if (i9 == data.Menu.menuSet_index)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(cell_x, cell_y, 66f, 28f);
                        }
                        g.DrawImage(this.apdat_.resCom_.img[112], (float)(cell_x + 7), (float)(cell_y + 1), menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                        this.Draw_star(g, cell_x + 27, cell_y + 3, menu.rank_, 6);
                        if (MyFormBase.Jp())
                        {
                            this.apdat_.DrawNumImageComma(g, 14, menu.GetMenuPrice(), cell_x + 54, cell_y + 17, 0, 0, 4);
                            this.apdat_.DrawSeb(g, cell_x + 54, cell_y + 17, this.apdat_.resCom_.seb[14], this.apdat_.resCom_.img[20], 12);
                        }
                        else
                        {
                            this.apdat_.DrawMoney_en(g, 14, (long)menu.GetMenuPrice(), cell_x + 54 + 8, cell_y + 17, 0, 0, 4);
                        }
                        if (menu.new_)
                        {
                            g.DrawImage(this.apdat_.resCom_.img[91], (float)(cell_x + 3), (float)(cell_y + 13));
                        }
                    }
                    i9 = i9 + 1;
                }
                // The pointer sprite goes to the right of the selected cell, or 94 pixels right of
                // the grid's left edge when the header row is selected. It is drawn only outside
                // the popup.
                if (this.page_ == 0)
                {
                    if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
                    {
                        cell_x = base_x + 70;
                        cell_y = base_y - 21;
                        this.apdat_.resCom_.seb[30].Draw(g, (float)(cell_x + 66 + 28), (float)(cell_y + 11), this.apdat_.resCom_.img, -1);
                    }
                    else
                    {
                        cell_x = base_x + 68 * (data.Menu.menuSet_index % 3);
                        cell_y = base_y + 29 * (data.Menu.menuSet_index / 3);
                        this.apdat_.resCom_.seb[30].Draw(g, (float)(cell_x + 66), (float)(cell_y + 11), this.apdat_.resCom_.img, -1);
                    }
                }
                // The bottom panel describes the dish in the selected slot, with taste and charm
                // drawn as grade icons from GetMenuPGrade.
                if (data.Menu.menuSet_index != MENUSET_TOPINDEX)
                {
                    int[] cur_set = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
                    if (cur_set[data.Menu.menuSet_index] != MENUSET_TOPINDEX)
                    {
                        data.Menu menu = this.apdat_.menu_[cur_set[data.Menu.menuSet_index]];
                        base_x = 26;
                        base_y = 193;
                        g.DrawImage(this.apdat_.resCom_.img[112], (float)base_x, (float)base_y, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(menu.name_, (float)(base_x + 24), (float)(base_y + 2));
                        g.SetColor(SC_WINDOW_BLUE);
                        if (MyFormBase.Jp())
                        {
                            g.DrawString("味", 72f, 211f);
                            g.DrawString("魅力", 153f, 211f);
                        }
                        else
                        {
                            int stepjp = 1;
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString("味", 66f, (float)(211 + stepjp));
                            g.DrawString("魅力", 147f, (float)(211 + stepjp));
                            MyFormBase.BackFontSize(g);
                        }
                        int get_taste_charm = data.Menu.GetMenuPGrade(menu.menu_taste_);
                        this.apdat_.DrawSeb(g, 110, 223, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], get_taste_charm);
                        get_taste_charm = data.Menu.GetMenuPGrade(menu.menu_charm_);
                        this.apdat_.DrawSeb(g, 197, 223, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], get_taste_charm);
                    }
                }
                // The three-action popup opens below the selected cell. ex is how far its bottom,
                // in screen coordinates, passes VIEW_Y + VIEW_H. For example, with origin 20, posy
                // 185 and a limit of 260, ex is 20+185+78-260 = 23, so posy becomes 162.
                if (this.page_ == 1)
                {
                    int posx = 17 + 68 * (data.Menu.menuSet_index % 3);
                    int posy = 98 + 29 * (data.Menu.menuSet_index / 3);
                    int h = 75;
                    int plus = 26;
                    int ex = g.GetOriginY() + posy + plus * 3 - (GameForm.VIEW_Y + GameForm.VIEW_H);
                    if (ex > 0)
                    {
                        posy = posy - ex;
                    }
                    int o_x = posx;
                    int o_y = posy;
                    string[] str = new string[]
                    {
                        "強化する",
                        "入れ替え",
                        "能力を見る"
                    };
                    g.SetColor(Graphics.GetColorOfRGB(122, 104, 92));
                    g.DrawRect(o_x, o_y, h, plus * 3 + 1);
                    int i10 = 0;
                    while (i10 < str.Length)
                    {
                        int st_y = o_y + plus * i10;
                        g.SetColor(Graphics.GetColorOfRGB(97, 44, 12));
                        g.DrawRect(o_x + 1, st_y + 1, h - 2, plus - 1);
                        if (i10 == this.select_)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
                        }
                        else
                        {
                            g.SetColor(Graphics.GetColorOfRGB(127, 56, 46));
                        }
                        g.FillRect(o_x + 2, st_y + 2, h - 3, plus - 2);
                        int stepnowarea = 80;
                        int stepv2 = 40;
                        // Each action's touch area is 80 pixels wider and 40 pixels taller than
                        // its button, centred on it, and carries 131072 | i10.
                        surface.GameView.AddTouch(g, 27, o_x + 2 - stepnowarea / 2, st_y + 2 - stepv2 / 2, h - 3 + stepnowarea, plus - 2 + stepv2, 131072 | i10);
                        g.SetColor(SC_WINDOW_WHITE);
                        g.DrawString(str[i10], (float)(o_x + (h / 2 + 1)), (float)(st_y + (plus - 12) / 2 + 1), 2);
                        if (i10 == this.select_)
                        {
                            this.apdat_.resCom_.seb[30].Draw(g, (float)(o_x + h + 3), (float)(st_y + plus / 2 - 1), this.apdat_.resCom_.img, -1);
                        }
                        i10 = i10 + 1;
                    }
                    surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
                }
            }
            else if (this.type_ == TYPE_LEADER_STUDY)
            {
                this.apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
                this.apdat_.DrawBox(g, 9, 56, 227, 217);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("経営計画を指示", 120f, 53f, 2);
                int ofsx = 20;
                int ofsy = 72;
                // Each store takes a 51-pixel band. Null store entries are skipped but still use
                // their band, because py is based on the index.
                for (int i11 = 0; i11 < this.p_data.now_store.Length; i11++)
                {
                    data.Store st = this.p_data.now_store[i11];
                    if (st == null)
                    {
                        continue;
                    }
                    data.ManagePlan m2 = null;
                    if (st.acting_leaderInstructId_ != -1)
                    {
                        m2 = this.apdat_.mplan_[st.acting_leaderInstructId_];
                    }
                    int px = ofsx;
                    int py = ofsy + 51 * i11;
                    if (m2 != null)
                    {
                        // Plan icons are 20-pixel cells from a sheet 6 wide. Icon 8 gives column
                        // 2, row 1, at (40, 20).
                        g.DrawImage(this.apdat_.resCom_.img[79], (float)(px + 14), (float)(py + 14), m2.icon_ % 6 * 20, m2.icon_ / 6 * 20, 20, 20);
                    }
                    g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                    g.DrawLine(12f, py + 49, 225f, py + 49, 1f);
                    g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                    if (m2 != null)
                    {
                        g.DrawString(m2.name_, (float)(px + 24), (float)(py + 34), 2);
                    }
                    else
                    {
                        g.DrawString("設定なし", (float)(px + 24), (float)(py + 34), 2);
                    }
                    if (i11 == this.select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(px + 58, py, 143f, 17f);
                    }
                    if (m2 != null)
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(m2.name_, (float)(px + 132), (float)(py + 3), 2);
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_GRAY);
                        g.DrawString("設定なし", (float)(px + 132), (float)(py + 3), 2);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    if (m2 != null)
                    {
                        g.DrawString("実施中のこり", (float)(px + 77), (float)(py + 19));
                        // The remaining count is acting_cnt / 10800 + 1: 10799 shows 1 and 10800
                        // shows 2.
                        int tmp_hour = m2.acting_cnt / 10800 + 1;
                        g.DrawString(MyFormBase.LT("<0>日", (long)tmp_hour), (float)(px + 191), (float)(py + 19), 4);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("担当", (float)(px + 77), (float)(py + 35));
                    g.DrawString(MyFormBase.LT("<0>号店", (long)(i11 + 1)), (float)(px + 119), (float)(py + 35));
                }
            }
            else if (this.type_ == TYPE_LEADER_STUDY2)
            {
                this.apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
                this.apdat_.DrawBox(g, 9, 54, 227, 176);
                this.apdat_.DrawBox(g, 9, 178, 227, 216);
                // With no plans, only the frames are drawn, and the list, scroll bar and text are
                // skipped.
                if (this.ary1.Size() == 0)
                {
                    return;
                }
                int tmp_space;
                int tmp_y = 52;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("内容", 48f, (float)tmp_y);
                tmp_space = 13;
                tmp_y = 73;
                // The list starts at scrollValue_ and stops after five rows, 22 pixels apart from
                // y 73.
                int i12 = this.scrollValue_;
                for (; i12 < this.ary1.Size(); i12++)
                {
                    int tmpi = i12 - this.scrollValue_;
                    if (tmpi >= 5)
                    {
                        break;
                    }
                    data.ManagePlan m3 = (data.ManagePlan)this.ary1.ElementAt(i12);
                    int tmp_x = tmp_space;
                    int tmp_y2 = tmp_y + 22 * tmpi;
                    g.DrawImage(this.apdat_.resCom_.img[79], (float)tmp_space, (float)tmp_y2, m3.icon_ % 6 * 20, m3.icon_ / 6 * 20, 20, 20);
                    if (this.select_ == i12)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(tmp_space + 20, tmp_y2 + 2, 191f, 16f);
                    }
                    surface.GameView.AddTouch(g, 11, tmp_space + 20, tmp_y2 + 2, 191, 16, 131072 | i12, TouchOption.Create(16).Margin(10, 10, 0, 0));
                    MyFormBase.PushFontSize(g, 11);
                    // Task 12 shows its name together with p_data.extendable_num_.
                    if (m3.task_ == 12)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(MyFormBase.LT("<0> <1>回", m3.name_ + "\t" + this.p_data.extendable_num_), (float)(tmp_space + 20 + 2), (float)(tmp_y2 + 2 + 2));
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(m3.name_, (float)(tmp_space + 20 + 2), (float)(tmp_y2 + 2 + 2));
                    }
                    MyFormBase.BackFontSize(g);
                    MyFormBase.PushFontSize(g, 11);
                    // Tasks 11, 12, 2, 3 and 4 show temp_minCost_ followed by a trailing mark.
                    // Other tasks show cost_. Each cost is blue when save_.lngs[0] covers it and
                    // red when it does not.
                    if (m3.task_ == 11)
                    {
                        if (this.apdat_.save_.lngs[0] >= m3.temp_minCost_)
                        {
                            g.SetColor(SC_WINDOW_BLUE);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_RED);
                        }
                        g.DrawString(MyFormBase.YEN("円", (long)m3.temp_minCost_) + "〜", (float)(tmp_space + 204), (float)(tmp_y2 + 2 + 2), 4);
                    }
                    else if (m3.task_ == 12)
                    {
                        if (this.apdat_.save_.lngs[0] >= m3.temp_minCost_)
                        {
                            g.SetColor(SC_WINDOW_BLUE);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_RED);
                        }
                        g.DrawString(MyFormBase.YEN("円", (long)m3.temp_minCost_) + "〜", (float)(tmp_space + 204), (float)(tmp_y2 + 2 + 2), 4);
                    }
                    else if ((m3.task_ == 2) || (m3.task_ == 4) || (m3.task_ == 3) || (m3.task_ == 12))
                    {
                        if (this.apdat_.save_.lngs[0] >= m3.temp_minCost_)
                        {
                            g.SetColor(SC_WINDOW_BLUE);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_RED);
                        }
                        g.DrawString(MyFormBase.YEN("円", (long)m3.temp_minCost_) + "〜", (float)(tmp_space + 204), (float)(tmp_y2 + 2 + 2), 4);
                    }
                    else
                    {
                        if (this.apdat_.save_.lngs[0] >= m3.cost_)
                        {
                            g.SetColor(SC_WINDOW_BLUE);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_RED);
                        }
                        g.DrawString(MyFormBase.YEN("円", (long)m3.cost_), (float)(tmp_space + 204), (float)(tmp_y2 + 2 + 2), 4);
                    }
                    MyFormBase.BackFontSize(g);
                    if (m3.new_)
                    {
                        g.DrawImage(this.apdat_.resCom_.img[91], (float)(tmp_x - 2), (float)(tmp_y2 + 9));
                    }
                }
                // The scroll bar is given the last index and a five-row window, which matches the
                // loop above.
                this.apdat_.DrawVerticalScroll2(g, 228, 67, 4, 121, this.scrollValue_, this.ary1.Size() - 1, 5);
                g.SetColor(SC_WINDOW_BLACK);
                if (MyFormBase.Jp())
                {
                    this.textLay_.Draw(g, 9f, 190f);
                }
                else
                {
                    this.textLay_.SetAnchor(34);
                    this.textLay_.Draw(g, 9f, 190f);
                }
            }
            else if (this.type_ == TYPE_TABLE_INFO)
            {
                this.apdat_.DrawWindow(g, 216, 160, 0, "テーブル情報");
                int ox = 46;
                int oy = 74;
                this.apdat_.DrawBox(g, 19, oy, 116, 157);
                this.apdat_.DrawBox(g, 19, 158, 221, 181);
                this.apdat_.DrawBox(g, 119, oy, 221, 157);
                // The table is the setmath node at setMath_index on the current store's map.
                // Without a furniture set, only the frames are drawn.
                game.SetMath s = this.apdat_.GetMaps()[this.apdat_.GetNowStoreIndex()].setmath_node[this.setMath_index];
                data.FurnitureSet fs = s.furniture_set;
                if (fs == null)
                {
                    return;
                }
                oy = 73;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(fs.name_, 120f, (float)oy, 2);
                oy = 196;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("タッチで入れ替えができます", 120f, (float)oy, 2);
                ox = 77;
                oy = 101;
                g.ClipRect(22f, 89f, 91f, 62f, true);
                // The drawing origin inside the 91x62 clip is adjusted by set size: 1 gives (77,
                // 113), 2 gives (83, 105), 4 gives (70, 99), and other sizes keep (77, 101).
                if (fs.setSize_ == 1)
                {
                    oy = oy + 12;
                }
                else if (fs.setSize_ == 2)
                {
                    ox = ox + 6;
                    oy = oy + 4;
                }
                else if (fs.setSize_ == 4)
                {
                    ox = ox - 7;
                    oy = oy - 2;
                }
                this.Draw_furnitureSet(g, ox, oy, fs, s);
                g.PopClip();
                ox = 25;
                oy = 153;
                g.SetColor(SC_WINDOW_BLACK);
                if (MyFormBase.Jp())
                {
                    g.DrawString("ﾗﾝｸ", (float)ox, (float)oy);
                    this.Draw_star(g, ox + 21, oy - 1, fs.rank_, 13);
                }
                else
                {
                    int stepjp = -2;
                    MyFormBase.PushFontSize(g, 10);
                    g.DrawString("ﾗﾝｸ", (float)(ox + stepjp), (float)(oy + 1));
                    this.Draw_star(g, ox + 21 + 2, oy - 1, fs.rank_, 13);
                    MyFormBase.BackFontSize(g);
                }
                ox = 159;
                oy = 93;
                g.SetColor(SC_WINDOW_BLUE);
                if (MyFormBase.Jp())
                {
                    g.DrawString("人気", (float)ox, (float)oy);
                }
                else
                {
                    g.DrawString("人気", (float)(ox + 12), (float)oy, 2);
                }
                int[] gen_ary = data.FurnitureSet.GetGenerationAry(fs);
                // Up to three popularity rows are shown. Entries of -1 are skipped but keep their
                // 17-pixel slot, so a gap stays where they would be.
                for (int i13 = 0; i13 < 3; i13 = i13 + 1)
                {
                    if (gen_ary[i13] == -1)
                    {
                        continue;
                    }
                    int tmpy2 = 107 + 17 * i13;
                    g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                    g.DrawLine(121f, tmpy2, 218f, tmpy2, 1f);
                    g.DrawLine(121f, tmpy2 + 17, 218f, tmpy2 + 17, 1f);
                    g.DrawLine(180f, tmpy2, 180f, tmpy2 + 17 - 1, 1f);
                    this.apdat_.DrawSeb(g, 124, tmpy2 + 1, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], gen_ary[i13]);
                    g.SetColor(SC_WINDOW_BLACK);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(data.Generation.NAME[gen_ary[i13]], 141f, (float)(tmpy2 + 3));
                    }
                    else
                    {
                        MyFormBase.PushFontSize(g, 10);
                        g.DrawString(data.Generation.NAME[gen_ary[i13]], 141f, (float)(tmpy2 + 3 + 1));
                        MyFormBase.BackFontSize(g);
                    }
                    Draw_heart(g, 183, tmpy2 + 5, fs.popular_[gen_ary[i13]]);
                }
                g.SetColor(SC_WINDOW_BLACK);
                ox = 30;
                oy = 176;
                if (MyFormBase.Jp())
                {
                    g.DrawString(fs.explain_, (float)ox, (float)oy);
                }
                else
                {
                    MyFormBase.PushFontSize(g, 11);
                    g.DrawString(fs.explain_, (float)ox, (float)oy);
                    MyFormBase.BackFontSize(g);
                }
                surface.GameView.AddTouch(2, TouchOption.Create(2));
            }
            else
            {
                this._draw2_1(g);
            }
        }

        //-----------------------------------------------------
        // 料理の窓（ﾒﾆｭｰ情報・開発・ﾒﾆｭｰｾｯﾄ・強化・新しい料理）
        //-----------------------------------------------------
        bool IsMenuWindow()
        {
            // This relies on the TYPE_ constants from TYPE_MENU_INFO to TYPE_MENUSTREN_UP forming
            // one numeric range. Renumbering them changes which types count as dish windows.
            return (type_ >= TYPE_MENU_INFO && type_ <= TYPE_MENUSTREN_UP) || type_ == TYPE_NEW_DISH
                || type_ == TYPE_NEW_DISH_INFO || type_ == TYPE_GUESTOLDER_MENUSELECT;
        }

        // 開発の予約から、夜の開発が終わるまで
        static bool IsDeveloping()
        {
            // Any of the three study states counts as developing. UpdateMenuDevelop and
            // DrawMenuDevelop then lock the selection rows.
            return data.PlayerData.study_state == data.PlayerData.STATE_STUDY_REGISTWAIT
                || data.PlayerData.study_state == data.PlayerData.STATE_STUDY_ACTING
                || data.PlayerData.study_state == data.PlayerData.STATE_STUDY_STOP;
        }

        /// <summary>
        /// Returns the store's own array, not a copy, so writes through it (such as clearing a slot
        /// in UpdateMenuSet) change the store directly.
        /// </summary>
        int[] StoreMenuSet()
        {
            return p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
        }

        // ﾒﾆｭｰｾｯﾄで選んでいる枠の料理（設定なしなら null）
        data.Menu SlotMenu()
        {
            // Returns null both for an index past the end of the store's slots and for an empty
            // slot, so callers only need a null check.
            int[] set = StoreMenuSet();
            if (data.Menu.menuSet_index >= set.Length || set[data.Menu.menuSet_index] == MENUSET_TOPINDEX)
            {
                return null;
            }
            return apdat_.menu_[set[data.Menu.menuSet_index]];
        }

        /// <summary>
        /// Runs once when a dish window opens and prepares the shared state its update and draw
        /// code read. Non-dish types return at once.
        /// </summary>
        void InitMenuWindow()
        {
            if (!IsMenuWindow())
            {
                return;
            }
            // If the remembered store entry is null, the current store is used instead, so
            // StoreMenuSet has an array to read.
            if (p_data.now_store[data.Menu.menuSet_storeIndex] == null)
            {
                data.Menu.menuSet_storeIndex = apdat_.GetNowStoreIndex();
            }
            // A slot index carried over from a store with more slots is reset to 0 before menu
            // info reads it.
            if (type_ == TYPE_MENU_INFO && data.Menu.menuSet_index >= StoreMenuSet().Length)
            {
                data.Menu.menuSet_index = 0;
            }
            else if (type_ == TYPE_MENU_GRAPH)
            {
                // Passing the same dish as both old and new makes the graph show its values
                // without any change.
                p_data.SetMDevGraphParam(apdat_.menu_[menu_index], apdat_.menu_[menu_index]);
            }
            else if (type_ == TYPE_MENU_DEVELOP && !IsDeveloping())
            {
                //手元に無くなったものは選び直し
                if (data.PlayerData.menuDev_selectMenu != null && data.PlayerData.menuDev_selectMenu.state_ == 0)
                {
                    data.PlayerData.menuDev_selectMenu = null;
                }
                for (int i = 0; i < 2; i++)
                {
                    if (data.PlayerData.menuDev_selectFood[i] != null && FoodRest(data.PlayerData.menuDev_selectFood[i], i) <= 0)
                    {
                        data.PlayerData.menuDev_selectFood[i] = null;
                    }
                }
                if (data.PlayerData.menuDev_selectClerk == null || p_data.clerks.IndexOf(new JInteger(data.PlayerData.menuDev_selectClerk.id_)) < 0)
                {
                    data.PlayerData.menuDev_selectClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(0)).IntValue()];
                }
                if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_MDEV))
                {
                    apdat_.ExecEvent(AppData.EVENT_FIRST_MDEV);
                }
            }
            else if (type_ == TYPE_MENU_DEVELOP)
            {
                apdat_.ExecEvent(AppData.EVENT_MDEV_ING);
            }
            else if (type_ == TYPE_MENU_DEVELOP_FINISH)
            {
                //開発の成果を料理へ（開発していなければ閉じる）
                data.Menu menu = data.PlayerData.menuDev_selectMenu;
                // If no dish was being developed, the window closes straight away.
                if (menu == null)
                {
                    Pop();
                    return;
                }
                // before is filled from the dish with no foods before the dish is overwritten, so
                // it keeps the old state. The dish then takes the study points and
                // develFinsh_menu's parameters, and SetMenuParam recomputes it.
                data.Menu before = new data.Menu();
                data.Menu.CookStart_setValue(menu, before, null, null);
                menu.menu_taste_ = p_data.study_pt_taste;
                menu.menu_charm_ = p_data.study_pt_charm;
                JSystem.Arraycopy(data.PlayerData.develFinsh_menu.v_param_, 0, menu.v_param_, 0, data.Menu.V_PARAM_NUM);
                menu.SetMenuParam();
                // The graph and the chef comment both compare the old state with the finished
                // dish.
                p_data.SetMDevGraphParam(before, menu);
                p_data.SetMDevComment(before, menu);
            }
            else if (type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT)
            {
                //開発は見つけた料理すべて、入れ替えは手元にある料理
                ary1 = new java.util.Vector();
                for (int i = 0; i < apdat_.menu_.Length; i++)
                {
                    data.Menu m = apdat_.menu_[i];
                    // Development lists every dish whose state_ is not 0. Replacement lists only
                    // dishes with haveNum_ above 0.
                    if ((type_ == TYPE_MDEV_MENU_SELECT) ? (m.state_ != 0) : (m.haveNum_ > 0))
                    {
                        ary1.AddElement(m);
                        if (m == data.PlayerData.menuDev_selectMenu && type_ == TYPE_MDEV_MENU_SELECT)
                        {
                            // The current development dish is preselected, using its position in
                            // the filtered list.
                            select_ = ary1.Size() - 1;
                        }
                    }
                }
                p_data.flg_seeMenuSelectWindow = true;
                ScrollUpdate(ary1.Size(), 6);
            }
            else if (type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT)
            {
                // SetFoodSelectList also resets page_, select_ and scrollValue_ to 0.
                SetFoodSelectList();
                p_data.flg_seeMenuSelectWindow = true;
            }
            else if (type_ == TYPE_MDEV_CLERK_SELECT)
            {
                java.util.Vector v = new java.util.Vector();
                for (int i = 0; i < p_data.clerks.Size(); i++)
                {
                    v.AddElement(p_data.clerks.ElementAt(i));
                    // The chef already chosen is preselected by matching clerk ids.
                    if (data.PlayerData.menuDev_selectClerk != null && ((JInteger)p_data.clerks.ElementAt(i)).IntValue() == data.PlayerData.menuDev_selectClerk.id_)
                    {
                        select_ = i;
                    }
                }
                data.Menu.subwin_disp = new java.util.Vector[] { v };
                ScrollUpdate(v.Size(), 6);
            }
            else if (type_ == TYPE_MENU_SET || type_ == TYPE_GUESTOLDER_MENUSELECT)
            {
                // The menu-set window always opens on the current store, with its first slot
                // selected.
                data.Menu.menuSet_storeIndex = apdat_.GetNowStoreIndex();
                data.Menu.menuSet_index = 0;
                if (type_ == TYPE_MENU_SET && !apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_MSET))
                {
                    apdat_.ExecEvent(AppData.EVENT_FIRST_MSET);
                }
            }
            else if (type_ == TYPE_NEW_DISH_INFO)
            {
                //新しい料理は開発の味・魅力で仕上がる
                data.Recipe recipe = data.Recipe.GetNewRecipe(data.PlayerData.menuDev_selectMenu, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
                data.Menu menu = apdat_.menu_[recipe.new_menu_];
                menu.menu_taste_ = p_data.study_pt_taste;
                menu.menu_charm_ = p_data.study_pt_charm;
                menu.SetMenuParam();
                p_data.SetMDevGraphParam(data.PlayerData.menuDev_selectMenu, menu);
            }
        }

        // 食材の残り（開発のもう一方の枠で選んだ分を引く）
        int FoodRest(data.Food food, int slot)
        {
            // If the other development slot holds the same food, one unit is already promised.
            // With haveNum_ 1, the rest is 0, so one food fills both slots only when at least 2
            // are held.
            int rest = food.haveNum_;
            if (data.PlayerData.menuDev_selectFood[1 - slot] == food)
            {
                rest--;
            }
            return rest;
        }

        // 食材窓の一覧：見つけた食材を分類ごとのﾍﾟｰｼﾞに（分類はｱｲｺﾝの段）
        void SetFoodSelectList()
        {
            // Builds one page per food category. A food's category is the row of its icon on the
            // 15-wide sheet, capped by ClampMax at the last category: icon_ 37 gives row 2.
            int num = data.Menu.CATEGORY_F_NAME.Length;
            // Development pages start with a -1 entry for removing the food, so top is the number
            // of entries a page has before any food.
            int top = (type_ == TYPE_MDEV_FOOD_SELECT) ? 1 : 0;
            java.util.Vector pages = new java.util.Vector();
            java.util.Vector cats = new java.util.Vector();
            for (int c = 0; c < num; c++)
            {
                java.util.Vector v = new java.util.Vector();
                if (top == 1)
                {
                    v.AddElement(new JInteger(-1));
                }
                for (int i = 0; i < apdat_.food_.Length; i++)
                {
                    data.Food f = apdat_.food_[i];
                    if (f.state_ != 0 && AppData.ClampMax(f.icon_ / 15, num - 1) == c)
                    {
                        v.AddElement(new JInteger(i));
                    }
                }
                // A page is kept only if it holds a food beyond those first entries. On
                // development, if no category had any food, the last category is kept with only
                // the removal entry, so the list is never empty.
                if (v.Size() > top || (top == 1 && c == num - 1 && pages.Size() == 0))
                {
                    pages.AddElement(v);
                    cats.AddElement(new JInteger(c));
                }
            }
            // The pages and their category ids are stored in parallel arrays, so
            // subwin_categoryId[page_] names the header for subwin_disp[page_].
            data.Menu.subwin_disp = new java.util.Vector[pages.Size()];
            data.Menu.subwin_categoryId = new int[pages.Size()];
            for (int i = 0; i < pages.Size(); i++)
            {
                data.Menu.subwin_disp[i] = (java.util.Vector)pages.ElementAt(i);
                data.Menu.subwin_categoryId[i] = ((JInteger)cats.ElementAt(i)).IntValue();
            }
            page_ = 0;
            select_ = 0;
            scrollValue_ = 0;
        }

        bool UpdateMenuWindow()
        {
            // Both frame counters advance before the handler runs. Handlers reset frame_ or
            // frame2_ to restart an animation.
            frame_++;
            frame2_++;
            switch (type_)
            {
                case TYPE_MENU_INFO:
                    return UpdateMenuInfo();
                case TYPE_MENU_GRAPH:
                    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || apdat_.IsPushSoftLabel(2))
                    {
                        return Pop();
                    }
                    return true;
                case TYPE_MENU_DEVELOP:
                    return UpdateMenuDevelop();
                case TYPE_MENU_DEVELOP_FINISH:
                    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                    {
                        return Pop();
                    }
                    return true;
                case TYPE_MDEV_MENU_SELECT:
                case TYPE_MENU_SELECT:
                    return UpdateMenuSelect();
                case TYPE_MDEV_FOOD_SELECT:
                case TYPE_MENUSTREN_FOODSELECT:
                    return UpdateFoodSelect();
                case TYPE_MDEV_CLERK_SELECT:
                    return UpdateChefSelect();
                case TYPE_MENU_SET:
                case TYPE_GUESTOLDER_MENUSELECT:
                    return UpdateMenuSet();
                case TYPE_MENUSTREN_UP:
                    return UpdateMenuStrenUp();
                case TYPE_NEW_DISH:
                    return UpdateNewDish();
                case TYPE_NEW_DISH_INFO:
                    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT) || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
                    {
                        // page_ toggles between 0 and 1, and frame2_ restarts the page's
                        // animation.
                        page_ = 1 - page_;
                        frame2_ = 0;
                    }
                    else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                    {
                        return Pop();
                    }
                    return true;
            }
            return true;
        }

        //-----------------------------------------------------
        // ﾒﾆｭｰ情報（左右で枠、上下でﾍﾟｰｼﾞ、決定で入れ替え）
        //-----------------------------------------------------
        bool UpdateMenuInfo()
        {
            // Left and right wrap around the store's slots: with 6 slots, left from 0 goes to 5.
            // Up and down toggle select_ between the two pages and restart frame_.
            int num = StoreMenuSet().Length;
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                data.Menu.menuSet_index = (data.Menu.menuSet_index + 1) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP) || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = 1 - select_;
                frame_ = 0;
            }
            data.Menu menu = SlotMenu();
            if (menu != null)
            {
                // The graph parameters are refreshed every frame for the dish now in the slot.
                p_data.SetMDevGraphParam(menu, menu);
                // When DispEnExplain returns true, the rest of this frame's input is skipped.
                if (DispEnExplain(menu, null))
                {
                    return true;
                }
            }
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // On the second page, the confirm key opens the graph window for this dish.
                // Otherwise it opens the replacement list.
                if (select_ == 1 && menu != null)
                {
                    //調理過程のﾍﾟｰｼﾞはｸﾞﾗﾌを大きく
                    SubForm form = new SubForm(TYPE_MENU_GRAPH);
                    form.menu_index = menu.id_;
                    return Push(form);
                }
                return OpenMenuSelect();
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
            return true;
        }

        // 枠の料理を入れ替える窓（手元に料理が無ければ知らせる）
        bool OpenMenuSelect()
        {
            // Returns as soon as any dish is in hand. If none is, a notice dialog is pushed
            // instead of the list.
            for (int i = 0; i < apdat_.menu_.Length; i++)
            {
                if (apdat_.menu_[i].haveNum_ > 0)
                {
                    return Push(new SubForm(TYPE_MENU_SELECT));
                }
            }
            return Push(MakeDialog("入れ替えられるﾒﾆｭｰがありません"));
        }

        //-----------------------------------------------------
        // ﾒﾆｭｰ開発（料理・食材２つ・ｼｪﾌを選んで今夜から開発）
        //-----------------------------------------------------
        bool UpdateMenuDevelop()
        {
            // dialog_ holds the yes/no confirmation pushed below. It is cleared before the result
            // is used, so the answer is acted on only once. Result 0 starts development.
            if (dialog_ != null)
            {
                int result = dialog_.result_;
                dialog_ = null;
                if (result == 0)
                {
                    return StartDevelop();
                }
                return true;
            }
            if (apdat_.IsPushSoftLabel(19))
            {
                return Push(new SubForm(TYPE_RECIPE_DICTIONARY));
            }
            // Backing out also refreshes the new marks on dishes and foods through
            // ChMenuAndFoodNewMark.
            if (apdat_.IsPushSoftLabel(2))
            {
                p_data.ChMenuAndFoodNewMark();
                return Pop();
            }
            // While developing, the rows are locked and only closing is allowed.
            if (IsDeveloping())
            {
                if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                {
                    return Pop();
                }
                return true;
            }
            data.Menu menu = data.PlayerData.menuDev_selectMenu;
            if (menu != null)
            {
                // Each frame, the expected result is recomputed from the chosen dish and foods
                // into mdev_expect, and the graph compares it with the dish.
                data.Menu.CookStart_setValue(menu, p_data.mdev_expect, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
                p_data.SetMDevGraphParam(menu, p_data.mdev_expect);
            }
            // The rows are dish, food 1, food 2, chef and the start button at 4, and they wrap: up
            // from 0 goes to 4.
            const int ROW_NUM = 5;
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                select_ = (select_ - 1 + ROW_NUM) % ROW_NUM;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % ROW_NUM;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                if (select_ == 0)
                {
                    return Push(new SubForm(TYPE_MDEV_MENU_SELECT));
                }
                else if (select_ == 1 || select_ == 2)
                {
                    if (menu == null)
                    {
                        return Push(MakeDialog("先にﾒﾆｭｰを選びましょう"));
                    }
                    // The second argument tells the food list which development slot to fill: row
                    // 1 gives slot 0 and row 2 gives slot 1.
                    return Push(new SubForm(TYPE_MDEV_FOOD_SELECT, select_ - 1));
                }
                else if (select_ == 3)
                {
                    return Push(new SubForm(TYPE_MDEV_CLERK_SELECT));
                }
                if (menu == null)
                {
                    return Push(MakeDialog("先にﾒﾆｭｰを選びましょう"));
                }
                //どの店のｷｯﾁﾝにも店員がいなければ開発できない
                bool kitchen = false;
                // Development needs a store whose kitchen has a clerk other than CLERK_NONE, as
                // reported by ChAnyOther. If there is none, an event explains this and nothing
                // starts.
                for (int i = 0; i < p_data.now_store.Length; i++)
                {
                    if (p_data.now_store[i] != null && GameForm.ChAnyOther(p_data.now_store[i].clerk_kitchen, data.ClerkData.CLERK_NONE))
                    {
                        kitchen = true;
                    }
                }
                if (!kitchen)
                {
                    apdat_.ExecEvent(AppData.EVENT_KITNONE_NOMDEV);
                    return true;
                }
                // EVENT_DEVELOP_ABLE runs only after the no-kitchen event has been seen, and only
                // once.
                if (apdat_.CheckAlreadyEvent(AppData.EVENT_KITNONE_NOMDEV) && !apdat_.CheckAlreadyEvent(AppData.EVENT_DEVELOP_ABLE))
                {
                    apdat_.ExecEvent(AppData.EVENT_DEVELOP_ABLE);
                }
                return Push(LT("<0>の開発を始めますか？", menu.name_), BUTTONSTR_HAI_IIE);
            }
            return true;
        }

        // 食材を使い、夜の開発を予約する
        bool StartDevelop()
        {
            // One unit of each chosen food is used. An empty slot, which is null, uses nothing.
            for (int i = 0; i < 2; i++)
            {
                if (data.PlayerData.menuDev_selectFood[i] != null)
                {
                    data.PlayerData.menuDev_selectFood[i].haveNum_--;
                }
            }
            p_data.Start_developMenu(data.PlayerData.menuDev_selectMenu, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
            // The development speed is the chosen chef's study value. InitMenuWindow makes sure a
            // chef is chosen before this point.
            p_data.study_evaDevelSpeed = data.PlayerData.menuDev_selectClerk.GetEvaParam()[data.ClerkData.PARAM_STUDY];
            p_data.flg_studyEvent = false;
            p_data.ChMenuAndFoodNewMark();
            // formMan_ closes the development window and pushes the message, so the message
            // replaces the development window instead of stacking above it.
            formMan_.Pop();
            apdat_.ExecEvent(AppData.EVENT_MDEV_START);
            return formMan_.Push(MakeDialog(LT("今夜から<0>が開発します", data.PlayerData.menuDev_selectClerk.name_)));
        }

        //-----------------------------------------------------
        // 料理の一覧（開発する料理・枠へ入れる料理）
        //-----------------------------------------------------
        bool UpdateMenuSelect()
        {
            int num = ary1.Size();
            if (num == 0)
            {
                // With an empty list, only closing is possible.
                return (apdat_.IsPushSoftLabel(2) || canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT)) ? Pop() : true;
            }
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                select_ = (select_ - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % num;
            }
            // ScrollUpdate runs after select_ moves, keeping the selected row inside the six
            // visible rows.
            ScrollUpdate(num, 6);
            data.Menu menu = (data.Menu)ary1.ElementAt(select_);
            if (DispEnExplain(menu, null))
            {
                return true;
            }
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                if (type_ == TYPE_MDEV_MENU_SELECT)
                {
                    data.PlayerData.menuDev_selectMenu = menu;
                }
                else
                {
                    // In replacement mode, the dish goes into the store and slot chosen in the
                    // menu-set window, and StockMenuSet is called for the same store and slot.
                    data.Menu.SetMenuSet(p_data.now_store[data.Menu.menuSet_storeIndex], data.Menu.menuSet_index, menu);
                    data.Menu.StockMenuSet(data.Menu.menuSet_storeIndex, data.Menu.menuSet_index);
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
        // 食材の一覧（開発の食材 value1_:枠、強化の食材）
        //-----------------------------------------------------
        bool UpdateFoodSelect()
        {
            int pageNum = data.Menu.subwin_disp.Length;
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                // Changing the page resets the row and scroll position, because the pages have
                // different lengths.
                page_ = (page_ - 1 + pageNum) % pageNum;
                select_ = 0;
                scrollValue_ = 0;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                page_ = (page_ + 1) % pageNum;
                select_ = 0;
                scrollValue_ = 0;
            }
            java.util.Vector list = data.Menu.subwin_disp[page_];
            int num = list.Size();
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                select_ = (select_ - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % num;
            }
            ScrollUpdate(num, 6);
            // An empty page gives -1, the same value as the removal entry, so food is null in both
            // cases.
            int fi = (num == 0) ? -1 : ((JInteger)list.ElementAt(select_)).IntValue();
            data.Food food = (fi == -1) ? null : apdat_.food_[fi];
            if (food != null && DispEnExplain(null, food))
            {
                return true;
            }
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) && num > 0)
            {
                if (type_ == TYPE_MDEV_FOOD_SELECT)
                {
                    // value1_ is the development slot. Choosing the removal entry stores null,
                    // which clears the slot. A food is refused when FoodRest leaves nothing for
                    // this slot.
                    if (food != null && FoodRest(food, value1_) <= 0)
                    {
                        return Push(MakeDialog("その食材を持っていません"));
                    }
                    data.PlayerData.menuDev_selectFood[value1_] = food;
                    return Pop();
                }
                if (food == null || food.haveNum_ <= 0)
                {
                    return Push(MakeDialog("その食材を持っていません"));
                }
                // Strengthening needs a real food in hand, so the removal entry and foods with
                // none in hand are refused first.
                return StartMenuStren(food);
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
            return true;
        }

        // 食材をひとつ使って、枠の料理を強化する（結果は menu_stren、了解で反映）
        bool StartMenuStren(data.Food food)
        {
            // The food is used up at once. The result goes into menu_stren only, and the slot dish
            // keeps its values until the result window is confirmed. This list is reached only
            // from the popup of a filled slot.
            data.Menu m = SlotMenu();
            food.haveNum_--;
            data.Menu.menuStren_foodId = food.id_;
            data.Menu.CookStart_setValue(m, data.PlayerData.menu_stren, food, null);
            p_data.SetMDevGraphParam(m, data.PlayerData.menu_stren);
            // The food list is replaced by the result window, so closing the result goes straight
            // back to the menu-set window.
            formMan_.Pop();
            return formMan_.Push(new SubForm(TYPE_MENUSTREN_UP));
        }

        //-----------------------------------------------------
        // ｼｪﾌ選択
        //-----------------------------------------------------
        bool UpdateChefSelect()
        {
            java.util.Vector list = data.Menu.subwin_disp[0];
            int num = list.Size();
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                select_ = (select_ - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
            {
                select_ = (select_ + 1) % num;
            }
            ScrollUpdate(num, 6);
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // The list holds clerk ids, so the chosen id is mapped to its ClerkData.
                data.PlayerData.menuDev_selectClerk = apdat_.clerkData_[((JInteger)list.ElementAt(select_)).IntValue()];
                return Pop();
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
            return true;
        }

        //-----------------------------------------------------
        // ﾒﾆｭｰｾｯﾄ（店の切替・枠・強化する/入れ替え/能力を見る）
        // 注文のﾒﾆｭｰ選択は、選んだ料理の id を返す
        //-----------------------------------------------------
        bool UpdateMenuSet()
        {
            int[] set = StoreMenuSet();
            int num = set.Length;
            int index = data.Menu.menuSet_index;
            // Page 1 is the three-action popup. Up and down wrap over the three actions, and
            // confirm closes the popup before opening the action's window.
            if (page_ == 1)
            {
                //ﾎﾟｯﾌﾟｱｯﾌﾟ
                if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
                {
                    select_ = (select_ - 1 + 3) % 3;
                }
                else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
                {
                    select_ = (select_ + 1) % 3;
                }
                else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
                {
                    page_ = 0;
                    if (select_ == 0)
                    {
                        // Strengthening opens only if some found food is in hand, which also makes
                        // sure the food list has at least one page.
                        for (int i = 0; i < apdat_.food_.Length; i++)
                        {
                            if (apdat_.food_[i].state_ != 0 && apdat_.food_[i].haveNum_ > 0)
                            {
                                return Push(new SubForm(TYPE_MENUSTREN_FOODSELECT));
                            }
                        }
                        return Push(MakeDialog("食材を持っていません"));
                    }
                    else if (select_ == 1)
                    {
                        return OpenMenuSelect();
                    }
                    return Push(new SubForm(TYPE_MENU_INFO));
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    page_ = 0;
                }
                return true;
            }
            // On the header row, the store can be switched when there are two or more stores, and
            // down moves to slot 0. Other keys, including confirm, are ignored there.
            if (index == MENUSET_TOPINDEX)
            {
                //店の切替
                if (p_data.nowStoreNum >= 2)
                {
                    data.Menu.menuSet_storeIndex = p_data.SelectMoveStoreIndexUpDown(data.Menu.menuSet_storeIndex);
                }
                if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
                {
                    data.Menu.menuSet_index = 0;
                }
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                data.Menu.menuSet_index = (index - 1 + num) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                data.Menu.menuSet_index = (index + 1) % num;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
            {
                // Up from the first grid row (index below 3) goes to the header. Otherwise it
                // moves one row of 3 up.
                data.Menu.menuSet_index = (index < 3) ? MENUSET_TOPINDEX : index - 3;
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN) && index + 3 < num)
            {
                data.Menu.menuSet_index = index + 3;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // An empty slot opens the replacement list in the menu-set window, and does
                // nothing for a guest order. A filled slot either returns its dish id for a guest
                // order or opens the popup at its first action.
                if (set[index] == MENUSET_TOPINDEX)
                {
                    return (type_ == TYPE_MENU_SET) ? OpenMenuSelect() : true;
                }
                if (type_ == TYPE_GUESTOLDER_MENUSELECT)
                {
                    return Pop(set[index]);
                }
                page_ = 1;
                select_ = 0;
            }
            else if (type_ == TYPE_MENU_SET && apdat_.IsPushSoftLabel(8) && set[index] != MENUSET_TOPINDEX)
            {
                //外す
                apdat_.menu_[set[index]].haveNum_++;
                set[index] = data.Store.MENU_NONE;
            }
            if (apdat_.IsPushSoftLabel(2))
            {
                p_data.ChMenuAndFoodNewMark();
                // Closing also refreshes the new marks. A guest order closes with -1, so the
                // caller can tell that nothing was picked.
                return (type_ == TYPE_GUESTOLDER_MENUSELECT) ? Pop(-1) : Pop();
            }
            return true;
        }

        //-----------------------------------------------------
        // 強化の結果（演出を待って了解で料理へ反映）
        //-----------------------------------------------------
        bool UpdateMenuStrenUp()
        {
            // The last threshold marks the end of the result animation.
            int last = anime_strenFinish[anime_strenFinish.Length - 1];
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT) || canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                page_ = 1 - page_;
                frame2_ = 0;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // A confirm press before the animation ends only jumps frame_ to the end. The next
                // press applies the result.
                if (frame_ < last)
                {
                    frame_ = last;
                    return true;
                }
                // Only taste, charm and the V_PARAM_NUM parameters are copied from menu_stren into
                // the slot dish.
                data.Menu m = SlotMenu();
                m.menu_taste_ = data.PlayerData.menu_stren.menu_taste_;
                m.menu_charm_ = data.PlayerData.menu_stren.menu_charm_;
                JSystem.Arraycopy(data.PlayerData.menu_stren.v_param_, 0, m.v_param_, 0, data.Menu.V_PARAM_NUM);
                return Pop();
            }
            return true;
        }

        //-----------------------------------------------------
        // 新しい料理（ﾍﾟｰｼﾞ 0 文、1 料理が飛び出す、2 完成）
        //-----------------------------------------------------
        bool UpdateNewDish()
        {
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                // Pending text is flushed on every press. Page 2 closes the window. On page 1, a
                // press before frame 20 only skips to frame 20. Otherwise the page advances and
                // frame_ restarts.
                textLay_.Flush();
                if (page_ == 2)
                {
                    return Pop();
                }
                if (page_ == 1 && frame_ < 20)
                {
                    frame_ = 20;
                    return true;
                }
                page_++;
                frame_ = 0;
            }
            return true;
        }

        //-----------------------------------------------------
        // 描画の無かった料理の窓（ｸﾞﾗﾌ・開発・開発終了・料理の一覧）
        //-----------------------------------------------------
        void DrawMenuWindow(Graphics g)
        {
            // The shared plain frame is drawn first, and the content is chosen by type. Any type
            // not named here is drawn as the dish list.
            DrawPlainWindow(g);
            if (type_ == TYPE_MENU_GRAPH)
            {
                DrawMenuName(g, apdat_.menu_[menu_index], 20, 62);
                DrawMenuGraph(g, apdat_.menu_[menu_index].v_param_);
            }
            else if (type_ == TYPE_MENU_DEVELOP)
            {
                DrawMenuDevelop(g);
            }
            else if (type_ == TYPE_MENU_DEVELOP_FINISH)
            {
                data.Menu menu = data.PlayerData.menuDev_selectMenu;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("開発が終わりました", 120, 66, 2);
                DrawMenuName(g, menu, 20, 86);
                // The dish has already been overwritten by InitMenuWindow, so these are the values
                // after development.
                DrawTasteCharm(g, menu.menu_taste_, menu.menu_charm_, 110);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString2(p_data.shef_comment, 120, 140, 2);
                Draw_btmMsg(g, "了解", 178);
                GameView.AddTouch(2, TouchOption.Create(2));
            }
            else
            {
                DrawMenuList(g);
            }
        }

        void DrawMenuName(Graphics g, data.Menu menu, int x, int y)
        {
            // The icon uses the same 15-per-row sheet of 16-pixel cells. The name goes 20 pixels
            // to the right and the stars 140 pixels to the right.
            g.DrawImage(apdat_.resCom_.img[112], x, y, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(menu.name_, x + 20, y + 2);
            Draw_star(g, x + 140, y + 3, menu.rank_, 6);
        }

        void DrawTasteCharm(Graphics g, int taste, int charm, int y)
        {
            g.SetColor(SC_WINDOW_BLUE);
            // Values are stored scaled by 1000 and shown as whole units, so 12500 shows as 12.
            g.DrawString(LT("味 <0>", taste / 1000), 70, y, 2);
            g.DrawString(LT("魅力 <0>", charm / 1000), 170, y, 2);
        }

        // 8 要素のｸﾞﾗﾌと値
        void DrawMenuGraph(Graphics g, int[] values)
        {
            apdat_.DrawBox(g, 14, 81, 134, 196);
            // The graph uses the parameters that InitMenuWindow or UpdateMenuInfo last set, and
            // frame_ drives its animation.
            DrawGraph_menuElement(g, -2, 21, data.PlayerData.mdev_graphParam1, data.PlayerData.mdev_graphParam2, frame_);
            apdat_.DrawBox(g, 136, 81, 227, 196);
            for (int i = 0; i < data.Menu.V_PARAM_NUM; i++)
            {
                int y = 96 + 14 * i;
                apdat_.DrawSeb(g, 142, y, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], i);
                apdat_.DrawNumImage(g, 14, values[i], 221, y + 1, 0, 4);
            }
        }

        void DrawMenuDevelop(Graphics g)
        {
            string[] labels = new string[] { "ﾒﾆｭｰ", "食材1", "食材2", "ｼｪﾌ" };
            bool developing = IsDeveloping();
            data.Menu menu = data.PlayerData.menuDev_selectMenu;
            for (int i = 0; i < labels.Length; i++)
            {
                // Rows are 22 pixels apart from y 66. They are highlighted and tappable only while
                // not developing, with touch ids 0x20000 | row.
                int y = 66 + i * 22;
                if (!developing)
                {
                    if (i == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(20, y - 2, 200, 20);
                    }
                    GameView.AddTouch(g, 11, 20, y - 2, 200, 20, 0x20000 | i, TouchOption.Create(16));
                }
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(labels[i], 26, y + 2);
                // Empty rows show the same no-setting text that other windows here use for empty
                // slots.
                string name = "設定なし";
                if (i == 0 && menu != null)
                {
                    g.DrawImage(apdat_.resCom_.img[112], 70, y, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                    name = menu.name_;
                }
                else if ((i == 1 || i == 2) && data.PlayerData.menuDev_selectFood[i - 1] != null)
                {
                    data.Food food = data.PlayerData.menuDev_selectFood[i - 1];
                    g.DrawImage(apdat_.resCom_.img[111], 70, y, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
                    name = food.name_;
                }
                else if (i == 3 && data.PlayerData.menuDev_selectClerk != null)
                {
                    name = data.PlayerData.menuDev_selectClerk.name_;
                }
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(name, 90, y + 2);
            }
            // While developing, a status line replaces the comment and the start button.
            if (developing)
            {
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("開発中です", 120, 160, 2);
                return;
            }
            if (menu != null)
            {
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString2(p_data.GetMDevCommentUeito(), 120, 156, 2);
            }
            // The start button counts as selected when select_ is 4, the fifth row in
            // UpdateMenuDevelop.
            Draw_btmMsg_touch(g, "開発開始", 120, 178, select_ == 4, true, 4);
        }

        // 料理の一覧（開発する料理・手元の料理）
        void DrawMenuList(Graphics g)
        {
            int num = ary1.Size();
            g.SetColor(SC_WINDOW_BLACK);
            if (num == 0)
            {
                g.DrawString("ﾒﾆｭｰがありません", 120, 120, 2);
                return;
            }
            // Up to six rows, 20 pixels apart, are shown from scrollValue_. The count column
            // appears only for the replacement list.
            for (int i = scrollValue_; i < num && i < scrollValue_ + 6; i++)
            {
                data.Menu menu = (data.Menu)ary1.ElementAt(i);
                int y = 66 + (i - scrollValue_) * 20;
                if (i == select_)
                {
                    g.SetColor(SC_WINDOW_SELECT);
                    g.FillRect(38, y, 176, 18);
                }
                GameView.AddTouch(g, 11, 38, y, 176, 18, 0x20000 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
                g.DrawImage(apdat_.resCom_.img[112], 20, y + 1, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(menu.name_, 42, y + 3);
                Draw_star(g, 124, y + 4, menu.rank_, 6);
                if (type_ == TYPE_MENU_SELECT)
                {
                    g.DrawString(LT("<0>個", menu.haveNum_), 210, y + 3, 4);
                }
                if (menu.new_)
                {
                    g.DrawImage(apdat_.resCom_.img[91], 17, y + 9);
                }
            }
            apdat_.DrawVerticalScroll2(g, 220, 63, 4, 122, scrollValue_, num - 1, 6);
            // The selected dish's taste, charm and extra notes are shown under the list.
            data.Menu sel = (data.Menu)ary1.ElementAt(select_);
            DrawTasteCharm(g, sel.menu_taste_, sel.menu_charm_, 186);
            DrawEnExplainNotes(g, sel, null);
        }
    }
}
