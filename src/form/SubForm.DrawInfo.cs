/*
 * Draws the form's current state each frame; `type_` picks one of many layouts, including message
 * dialogs, menus, talk, event, manual, news, system dialog, store switcher, guest info and clerk
 * info. Each branch draws its window with `apdat_` helpers and the `Graphics` calls, then
 * registers touch regions through `GameView.AddTouch` so input can be matched to what was drawn.
 * Drawing stops early while `untilActiveHide_` is set, while `wait_` is positive, or when another
 * form covers this one. Layout comes from `page_`, `page2_`, `select_`, `scrollValue_` and
 * `frame_`; the clerk branch also writes `page_` itself. Types with no branch here fall through to
 * `_draw1_1`.
 */
using bririlin.common.util;
using bririlin.common.cfg;
using bririlin.unity.guiapp;
using bririlin.unity.math;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.form;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Called once per frame with the frame's Graphics. It reads form state and never changes
        /// it, except for `page_` in the clerk branch and the `err_method`/`err_line` markers.
        /// </summary>
        private void _draw(Graphics g)
        {
            // The image lookups and `sideButtonX` are read before the early returns below. Only
            // the main menu branch uses them. `sideButtonX` leaves 48 pixels at the right edge: on
            // a 240-wide game view it is 192, so a 43-wide button ends 5 pixels from the edge.
            bririlin.unity.ui.Image cssReset = apdat_.resCom_.img[205];
            int sideButtonX = view_.GetGameWidth() - 48;
            bririlin.unity.ui.Image deleteMemo = apdat_.resCom_.img[206];
            // `err_method` and `err_line` record how far drawing got. The `err_line` values such
            // as 205 or 2061 are checkpoints, not coordinates.
            err_method = "_draw()";
            // While the form is hidden until activation, or its wait counter is still running,
            // nothing is drawn and no touch regions are added for this frame.
            if ((untilActiveHide_ || wait_ > 0))
            {
                return;
            }
            bool skipWindowShown = false;
            FormBase topForm = formMan_.GetTopForm();
            if ((topForm.GetId() == 4) && ((((SubForm)topForm).type_ == TYPE_DIALOG_SYSTEM) && IsSkipWindow()))
            {
                skipWindowShown = true;
            }
            // A non-menu form that is not on top is drawn only in the skip-window case above.
            if(!IsMenu() && !skipWindowShown && !apdat_.IsTopForm(this)){
                return;
            }
            // A menu that is not on top stays visible under other menus. It is hidden when the top
            // form is a non-menu SubForm, for example a dialog.
            if((IsMenu() && !apdat_.IsTopForm(this))){
                bririlin.unity.form.FormBase form = formMan_.GetTopForm();
                if((form.GetId() == 4) && !((SubForm)form).IsMenu())
                {
                    return;
                }
            }
            // The current font is only used to measure the selection button labels so that every
            // button gets the same highlight width.
            bririlin.unity.ui.Font currentFont = g.GetFont(null);
            // Message, save and no-menu dialogs share one layout: a message window, a text box,
            // the wrapped message text, and a row of choice buttons.
            if((type_ == TYPE_DIALOG) || (type_ == TYPE_SAVE) || (type_ == TYPE_NO_MYMENU))
            {
                err_line = 205;
                apdat_.DrawWindow(g, 210, 110, 0, "メッセージ", -12);
                apdat_.DrawBox(g, 26, 90, 213, 148, -12);
                if(text_ != null)
                {
                    bririlin.unity.ui.TextLayout.Draw(g, text_, 26f, 105f, 187f, 32f,SC_WINDOW_BLACK, 6, 34);
                }
                err_line = 206;
                // For non-save dialogs the buttons are always drawn. For save dialogs they appear
                // only when `saveState_` is 2, the button array exists and a font was obtained.
                if((type_ != TYPE_SAVE) || ((saveState_ == 2) && (selectButtons_ != null) && (currentFont != null)))
                {
                    // The first pass finds the widest label. The extra 2 pixels keep the highlight
                    // from touching the text. Null entries are skipped in both passes but still
                    // count in `Length`, so they reserve a slot in the spacing.
                    float maxWidth = 0f;
                    err_line = 2061;
                    for(int i = 0; i < selectButtons_.Length; i++)
                    {
                        if(selectButtons_[i] == null)
                        {
                            continue;
                        }
                        float width = currentFont.StringWidthF(selectButtons_[i]);
                        if(maxWidth < width)
                        {
                            maxWidth = width;
                        }
                    }
                    maxWidth += 2f;
                    err_line = 2062;
                    int touchMarginW = 200;
                    int touchMarginH = 200;
                    for(int j = 0; j < selectButtons_.Length; j++)
                    {
                        if(selectButtons_[j] == null)
                        {
                            continue;
                        }
                        // Buttons are 72 pixels apart and centred on x = 120. With 2 buttons the
                        // first sits at 120 - 72/2 = 84 and the second at 156. With 3 buttons they
                        // sit at 48, 120 and 192.
                        int buttonX = (120 - ((selectButtons_.Length - 1) * 72)/2) + (j*72);
                        // Only the button at `select_` gets the highlight bar. The bar is
                        // `maxWidth` + 10 wide, starts 5 pixels left of the label's left
                        // half-width, and is 17 high from y = 152.
                        if(j == select_)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(((buttonX - (maxWidth / 2)) - 5), 152, (maxWidth + 10), 17);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(selectButtons_[j], (float)buttonX, 155, 2);
                        // The touch rectangle matches the highlight grown by
                        // `touchMarginW`/`touchMarginH`, which is 100 pixels on each side. For
                        // example, with `maxWidth` 40 and a button at 84, x = 84 - 20 - 5 - 100 =
                        // -41, y = 52, width 250 and height 217. The low bits of the id carry the
                        // button index j.
                        surface.GameView.AddTouch(g, 3, (int)(((buttonX - (maxWidth / 2)) - 5) - (touchMarginW / 2)), (152 - (touchMarginH / 2)), (int)((((maxWidth + 10) + touchMarginW))), (17 + touchMarginH), 0x20000 | j);
                    }
                }
                err_line = 207;
            }
            else{
                // The character dialog draws nothing here.
                if(type_ == TYPE_DIALOG_CHARA){
                    return;
                }else if(type_ == TYPE_MAIN_MENU){
                    // Every menu type calls `DrawMenu` with a layout argument (0 for the main
                    // menu, 2 for the clerk menu, 1 for the rest) and adds the same general touch
                    // entry with option 2.
                    DrawMenu(g, 0);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                    // The two side buttons of the main menu are optional. Each one is 43×43 and
                    // has its own touch id, 0x160000 or 0x170000. They stack at y = 80 and y = 130
                    // on the right edge.
                    if(GameDefines.isshowbutton){
                        g.DrawImage(cssReset, (float)sideButtonX, 80f);
                        surface.GameView.AddTouch(g, 4, sideButtonX, 80, 43, 43, 0x160000);
                    }
                    if(GameDefines.siteArr[1] == "1"){
                        g.DrawImage(deleteMemo, (float)sideButtonX, 130f);
                        surface.GameView.AddTouch(g, 4, sideButtonX, 130, 43, 43, 0x170000);
                    }
                }else if(type_ == TYPE_SETTING_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_MENU_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_CLERK_MENU){
                    DrawMenu(g, 2);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_ACTION_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_LIST_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_INFO_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_SYSTEM_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_SAVE_MENU){
                    DrawMenu(g, 1);
                    surface.GameView.AddTouch(4, 0x16, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_TALK){
                    // Talk window: message text from `textLay_`, a portrait at (193, 179), and the
                    // speaker's name at y = 164 (0xa4).
                    apdat_.DrawWindow(g, 0xca, 122, 0, "会話ウィンドウ", -12);
                    apdat_.DrawBox(g, 27, 82, 0xd6, 0x9f, -12);
                    g.DrawImage(apdat_.resCom_.img[41], 174f, 157f);
                    textLay_.Draw(g, 37f, 90f);
                    // In English, a smaller font is pushed for the name and the name moves down 1
                    // pixel. `PushFontSize` must be matched by the `BackFontSize` below, or the
                    // smaller size would leak into later drawing.
                    int nameOffsetY = 0;
                    if(En())
                    {
                        MyFormBase.PushFontSize(g, 10);
                        nameOffsetY = 1;
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    // `humanCharaIndex_` chooses the speaker. -1 and -2 are two fixed characters
                    // with their own sprites and name constants. Values below 1000 (0x3e8) index
                    // `guest_`. Values of 1000 and above index `clerkData_` after `% 1000`, so
                    // 1003 shows clerk 3.
                    if(humanCharaIndex_ == -1){
                        apdat_.DrawSeb(g, 193, 179, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
                        g.DrawString(HISHOKO_NAME, 84f, (float)(0xa4 + nameOffsetY));
                    }else if(humanCharaIndex_ == -2){
                        apdat_.DrawSeb(g, 193, 179, apdat_.resCom_.seb[65], apdat_.resCom_.img[0xc6], 0);
                        g.DrawString(PUMPKIN_NAME, 84f, (float)(0xa4 + nameOffsetY));
                    }else if(humanCharaIndex_ < 0x3e8){
                        data.Guest guest = apdat_.guest_[humanCharaIndex_ % 0x3e8];
                        game.HumanManager.Draw_human(g, tempDisp_human, 193, 179, guest.id_, 0, 2, false, null, 0);
                        g.DrawString(guest.name_, 84f, (float)(0xa4 + nameOffsetY));
                    }else{
                        data.ClerkData clerk = apdat_.clerkData_[humanCharaIndex_ % 0x3e8];
                        game.HumanManager.Draw_clerk(g, tempDisp_human, 193, 179, clerk.id_, 13, 2, clerk.jobInfo_, false, clerk.job_, clerk.sex_);
                        g.DrawString(clerk.name_, 84f, (float)(0xa4 + nameOffsetY));
                    }
                    if(En())
                    {
                        MyFormBase.BackFontSize(g);
                    }
                    surface.GameView.AddTouch(2);
                }else if(type_ == TYPE_EVENT){
                    // Event window. The event id for the current page chooses the banner image,
                    // the animation and the mood of the mini characters. Id 0 uses the first set
                    // and id 1 the second. Any other id gets the second banner, no animation and
                    // happy characters.
                    int eventId = eventIds_[page_];
                    apdat_.DrawWindow(g, 0xde, 170, 0, "イベント");
                    apdat_.DrawBox(g, 15, 0x8b, 0xe0, 0xca);
                    int dy = 67;
                    if(eventId == 0){
                        g.DrawImage(apdat_.resCom_.img[130], 30f, (float)dy);
                    }else{
                        g.DrawImage(apdat_.resCom_.img[0x83], 30f, (float)dy);
                    }
                    dy = 0x9f;
                    // The text area is clipped to a height that `RateConvert` derives from
                    // `frame_` with bounds 5–60 and 0–48. Text below the clip is not shown. Each
                    // `ClipRect(..., true)` here is matched by a `PopClip`.
                    int clipHeight = game.GameUtil.RateConvert(frame_, 5, 60, 0, 48, true);
                    g.ClipRect(0f, dy, 240f, clipHeight, true);
                    if(Jp())
                    {
                        bririlin.unity.ui.TextLayout.Draw(g, eventTexts_[page_], 28f, (float)dy, 182f, 49f,SC_WINDOW_BLACK, 6, 2);
                    }
                    else
                    {
                        bririlin.unity.ui.TextLayout.Draw(g, eventTexts_[page_], 28f, (float)dy, 182f, 46f, SC_WINDOW_BLACK, 6, 34);
                    }
                    g.PopClip();
                    dy = 67;
                    g.ClipRect(0f, dy, 240f, 79f, true);
                    // The animation advances one step every 2 frames and is clamped to the last
                    // entry of its offset table, so the sprite holds its final pose once the table
                    // runs out. For example, `frame_` 40 with a 10-entry table uses index 9.
                    int animIndex = frame_ / 2;
                    int animY;
                    if(eventId == 0){
                        if(animIndex > (EVENT_HAPPY_ANIME_OY.Length - 1))
                        {
                            animIndex = EVENT_HAPPY_ANIME_OY.Length - 1;
                        }
                        // Vertical positions are the table offset plus 148 (0x94). The sad version
                        // sits 3 pixels higher. Each animation draws two sprites side by side from
                        // frames 0 and 1 of the same set.
                        animY = EVENT_HAPPY_ANIME_OY[animIndex]+ 0x94;
                        apdat_.DrawSeb(g, 0x5f, animY, apdat_.resCom_.seb[59], apdat_.resCom_.img[0x84], 0);
                        apdat_.DrawSeb(g, 0x8f, animY, apdat_.resCom_.seb[59], apdat_.resCom_.img[0x84], 1);
                    }else if(eventId == 1){
                        if(animIndex > (EVENT_SAD_ANIME_OY.Length - 1))
                        {
                            animIndex = EVENT_SAD_ANIME_OY.Length - 1;
                        }
                        animY = (EVENT_SAD_ANIME_OY[animIndex]+ 0x94) - 3;
                        apdat_.DrawSeb(g, 0x5f, animY, apdat_.resCom_.seb[60], apdat_.resCom_.img[0x85], 0);
                        apdat_.DrawSeb(g, 0x8e, animY, apdat_.resCom_.seb[60], apdat_.resCom_.img[0x85], 1);
                    }
                    bool happy = true;
                    if(eventId == 1)
                    {
                        happy = false;
                    }
                    // Four mini characters stand at fixed x positions. `m / 2` gives 0, 0, 1, 1,
                    // so the left pair and the right pair each share that argument. All four share
                    // the happy or sad flag.
                    int[] charaXs = new int[] { 44, 65, 0xae, 0xc4 };
                    for(int m = 0; m < 4; m++){
                        p_data.Draw_miniChara(g, charaXs[m], 143, frame_, m / 2, happy);
                    }
                    surface.GameView.AddTouch(2);
                    g.PopClip();
                }else if(type_ == TYPE_CONFIG){
                    // The config screen has three layouts: Japanese, en-US, and every other
                    // language code.
                    if(MyFormBase.Jp())
                    {
                        DrawConfig_jp(g);
                    }
                    else if(bririlin.unity.util.Language.GetLanguageCode() == "en-US")
                    {
                        DrawConfig_en(g);
                    }
                    else
                    {
                        DrawConfig_lang(g);
                    }
                }else if(type_ == TYPE_MANUAL){
                    // Outside Japanese the window and text box grow by 40 pixels, split evenly so
                    // they stay centred. The box runs from x 17 to 223 instead of 37 to 203, and
                    // the text starts at 28 instead of 48.
                    int widthExtra = 0;
                    if(!Jp())
                    {
                        widthExtra = 40;
                    }
                    string title = "遊び方";
                    if(Jp())
                    {
                        // The title shows a 1-based page counter, for example "1/5" on the first
                        // of five manual pages.
                        apdat_.DrawWindow(g, 180 + widthExtra, 166, 0, title + " " + (this.page_ + 1) + "/" + apdat_.manualTexts_.Length);
                    }
                    else if(En())
                    {
                        apdat_.DrawWindow(g, 180 + widthExtra, 166, 0, MyFormBase.LT(title) + " " + (this.page_ + 1) + "/" + apdat_.manualTexts_.Length);
                    }
                    // The two page arrows are added as touch items with ids 0x10 and 0x12.
                    // `(frame_ % 20) / 5` steps 0, 1, 2, 3 and repeats every 20 frames, so the
                    // arrows move outward by up to 3 pixels. They also shift outward by half of
                    // `widthExtra`.
                    surface.GameView.AddTouch(g, 1, (44 - (((frame_ % 20) / 5)) - (widthExtra/2)), 56, apdat_.resCom_.seb[28], 3, 0x10);
                    surface.GameView.AddTouch(g, 1, (0xc1 + (((frame_ % 20) / 5)) + (widthExtra / 2)), 56, apdat_.resCom_.seb[28], 0, 0x12);
                    apdat_.DrawBox(g, 37 - (widthExtra / 2) , 60, 203 + (widthExtra/2), 197);
                    // The last manual page is an information page with fixed strings, a clipped
                    // picture and `p_data.Draw_manual`. Every earlier page draws the laid-out
                    // manual text.
                    if(page_ == (apdat_.manualTexts_.Length - 1)){
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString("このゲームについて", 120f, 80f, 2);
                        // Trial builds add a suffix to the translated title. Japanese joins it
                        // without a space and other languages put a space first.
                        if(!Config.TRIAL_VERSION){
                            g.DrawString("大盛グルメ食堂", 120f, 166f, 2);
                        }else if(MyFormBase.Jp()){
                            g.DrawString(MyFormBase.LT("大盛グルメ食堂") + "Lite", 120f, 166f, 2);
                        }else{
                            g.DrawString(MyFormBase.LT("大盛グルメ食堂") + " Lite", 120f, 166f, 2);
                        }
                        g.DrawString("(C)サンプル工房", 120f, 182f, 2);
                        g.ClipRect(39f, 101f, 162f, 46f, true);
                        // The picture is a 162×46 region of the minigame image taken from source
                        // offset (26, 27) and drawn inside the clip opened just before, which
                        // `PopClip` closes after `Draw_manual`.
                        g.DrawImage(apdat_.resMinigame_.img[10],  39f, 101f, 26, 27, 162, 46);
                        p_data.Draw_manual(g);
                        g.PopClip();
                    }else{
                        textLay_.Draw(g, (float)(48 - (widthExtra/2)), 80f);
                    }
                    surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_NEWS){
                    // News window with a 1-based "page/total" counter in the title and `name_`
                    // shown as a blue heading under the picture.
                    if(MyFormBase.Jp())
                    {
                        apdat_.DrawWindow(g, 194, 186, 0, "まんぷく新聞 " + (this.page_ + 1) + "/" + this.pagesNum_);
                    }
                    else if(En())
                    {
                        apdat_.DrawWindow(g, 194, 186, 0, MyFormBase.LT("まんぷく新聞 ")+ " " + (this.page_ + 1) + "/" + this.pagesNum_);
                    }
                    g.DrawImage(apdat_.resCom_.img[78], 35f, 59f);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(name_, 120f, 81f, 2);
                    // Page arrows appear only when there is more than one page. They use the same
                    // ids, 0x10 and 0x12, as the manual arrows.
                    if(pagesNum_ > 1){
                        surface.GameView.AddTouch(g, 1, (44 - ((frame_ % 20) / 5)), 46, apdat_.resCom_.seb[28], 3, 0x10);
                        surface.GameView.AddTouch(g, 1, (0xc1 + ((frame_ % 20) / 5)), 46, apdat_.resCom_.seb[28], 0, 0x12);
                    }
                    apdat_.DrawBox(g, 31, 82, 210, 0xd1);
                    // The third argument grows by 108 (18 × 6) per page: page 0 passes 0 and page
                    // 2 passes 216.
                    textLay_.Draw(g, 41f, 106f, (page_ * 18) * 6);
                    surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
                }else if((type_ == TYPE_WAIT) || (type_ == TYPE_ENDING)){
                    return;
                }else if(type_ == TYPE_CLEARPOINT){
                    Draw_clearPoint(g);
                    surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_DIALOG_SYSTEM){
                    // System dialog box. Its width comes from `RateConvert` on `frame_` with
                    // bounds 1–3 and 6–232, and the box stays centred on x = 120. At the full
                    // width of 232, boxX is 120 - 116 = 4, which matches the initial value.
                    int boxX = 4;
                    int top = 108;
                    int boxWidth = game.GameUtil.RateConvert(frame_, 1, 3, 6, 0xe8, true);
                    int boxHeight = 53;
                    boxX = 120 - (boxWidth / 2);
                    g.SetColor(Graphics.GetColorOfRGB(43, 37, 32));
                    // The border is built from the outside in. A dark outline has a bottom line at
                    // `top` + 51. Two lighter rectangles sit inset by 1 and 2 pixels, and the dark
                    // fill starts 3 pixels in.
                    g.DrawRect((float)boxX, (float)top, (float)(boxWidth - 1), (float)((boxHeight - 1) - 1));
                    g.DrawLine((float)boxX, (float)((top + boxHeight) - 2), (float)((boxX + boxWidth) - 1), (float)((top + boxHeight) - 2), 1f);
                    g.SetColor(Graphics.GetColorOfRGB(199, 184, 175));
                    g.DrawRect((float)(boxX + 1), (float)(top + 1), (float)(boxWidth - 3), (float)(boxHeight - 4));
                    g.SetColor(Graphics.GetColorOfRGB(0xa3, 150, 0x8d));
                    g.DrawRect((float)(boxX + 2), (float)(top + 2), (float)(boxWidth - 5), (float)(boxHeight - 6));
                    g.SetColor(Graphics.GetColorOfRGB(72, 61, 55));
                    g.FillRect((float)(boxX + 3), (float)(top + 3), (float)(boxWidth - 6), (float)(boxHeight - 7));
                    // Text and the blinking marker appear only from frame 3, when the width bounds
                    // used above have reached their end. The marker is shown for 30 of every 50
                    // frames.
                    if(frame_ >= 3)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(0xf1, 0xf1, 0xf1));
                        if(Jp())
                        {
                            g.DrawString2(text_, 120f, 135f, 2);
                        }
                        else
                        {
                            g.DrawString2(text_, 120f, 135f, 34);
                        }
                        if((frame_ % 50) < 30)
                        {
                            apdat_.DrawSeb(g, 0xdf, 0x94, apdat_.resCom_.seb[29], apdat_.resCom_.img[43], 0);
                        }
                    }
                    // This general touch entry with option 2 is also registered by the manual,
                    // news and clear-point branches.
                    surface.GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
                }else if(type_ == TYPE_TEST_BUILD){
                    return;
                }else if(type_ == TYPE_MAPCHANGE){
                    // The negated origin gives the visible left and top edges, so the band covers
                    // the view even when the graphics origin is translated. The band is 80 high
                    // and centred on (originY + VIEW_H) / 2.
                    int left = 0 - g.GetOriginX();
                    int originY = 0 - g.GetOriginY();
                    int visibleWidth = GameForm.VIEW_W;
                    int viewHeight = GameForm.VIEW_H;
                    int bandHeight = 80;
                    // The band is filled with a translucent colour (alpha 100) under the first
                    // render mode. The mode is then switched back before the opaque white edge
                    // lines are drawn.
                    g.SetRenderMode(0, 0xff, 0xff);
                    g.SetColor(Graphics.GetColorOfRGB(60, 60, 60, 100));
                    g.FillRect(left, ((originY + viewHeight) / 2) - (bandHeight / 2), visibleWidth, bandHeight);
                    g.SetRenderMode(0, 0xff, 0);
                    g.SetColor(Graphics.GetColorOfRGB(0xff, 0xff, 0xff));
                    g.DrawLine(left, ((originY + viewHeight) / 2) - (bandHeight / 2), visibleWidth, ((originY + viewHeight) / 2) - (bandHeight / 2), 1f);
                    g.DrawLine(left, ((originY + viewHeight) / 2) + (bandHeight / 2), visibleWidth, ((originY + viewHeight) / 2) + (bandHeight / 2), 1f);
                    // Icons are spaced by `storeCount`, which counts only non-null stores, so
                    // empty slots in `now_store` leave no gaps. `storeIndex` still identifies the
                    // store for the page check, the sprite frame and the touch id.
                    int storeCount = 0;
                    for(int storeIndex = 0; storeIndex < p_data.now_store.Length; storeIndex++)
                    {
                        if(p_data.now_store[storeIndex] == null)
                        {
                            continue;
                        }
                        int iconX = game.GameUtil.RateConvert(storeCount, -1, (p_data.nowStoreNum - 1) + 1, 0, 240, true);
                        // The store at `page_` is raised: its icon top sits 19 pixels above the
                        // band centre, against 10 for the others.
                        int iconY = ((originY + viewHeight) / 2) - 19;
                        if(storeIndex != page_)
                        {
                            iconY = ((originY + viewHeight) / 2) - 10;
                        }
                        // Selected and unselected icons differ only in colours. Both get a 38×38
                        // fill and three nested outlines.
                        if(storeIndex == page_)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(0xfc, 0xef, 0xc1));
                            g.FillRect((float)(iconX - 0x13), (float)iconY, 38f, 38f);
                            g.SetColor(Graphics.GetColorOfRGB(0xff, 0xb2, 0xff));
                            g.DrawRect((float)((iconX - 0x13) - 2), (float)(iconY - 2), 41f, 41f);
                            g.SetColor(Graphics.GetColorOfRGB(0xec, 0x73, 64));
                            g.DrawRect((float)((iconX - 0x13) - 1), (float)(iconY - 1), 39f, 39f);
                            g.SetColor(Graphics.GetColorOfRGB(0xf7, 0xc3, 170));
                            g.DrawRect((float)(iconX - 0x13), (float)iconY, 37f, 37f);
                            // The touch area is 98×98 (0x62). That is the 38-pixel icon plus 30
                            // pixels on every side. The low bits of the id carry `storeIndex`.
                            surface.GameView.AddTouch(g, 3, (iconX - 0x13) - 30, (iconY - 30), 0x62, 0x62, 0xd0000 | storeIndex);
                        }else{
                            g.SetColor(Graphics.GetColorOfRGB(240, 0xcf, 0x91));
                            g.FillRect((float)(iconX - 0x13), (float)iconY, 38f, 38f);
                            g.SetColor(Graphics.GetColorOfRGB(0xca, 81, 45));
                            g.DrawRect((float)((iconX - 0x13) - 2), (float)(iconY - 2), 41f, 41f);
                            g.SetColor(Graphics.GetColorOfRGB(0xe2, 0x93, 0x7b));
                            g.DrawRect((float)((iconX - 0x13) - 1), (float)(iconY - 1), 39f, 39f);
                            g.SetColor(Graphics.GetColorOfRGB(240, 0xcf, 0x91));
                            g.DrawRect((float)(iconX - 0x13), (float)iconY, 37f, 37f);
                            surface.GameView.AddTouch(g, 3, (iconX - 0x13) - 30, (iconY - 30), 0x62, 0x62, 0xd0000 | storeIndex);
                        }
                        apdat_.DrawSeb(g, iconX - 7, iconY + 3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], storeIndex);
                        // The two label sprites swap places outside Japanese. Frame 3 moves from x
                        // + 4 to x - 4, and the store's own frame moves from x - 10 to x + 12.
                        if(Jp())
                        {
                            apdat_.DrawSeb(g, (iconX + 4), (iconY + 32), apdat_.resCom_.seb[52], apdat_.resCom_.img[65], 3);
                            apdat_.DrawSeb(g, (iconX - 10), (iconY + 32), apdat_.resCom_.seb[52], apdat_.resCom_.img[65], storeIndex);
                        }
                        else
                        {
                            apdat_.DrawSeb(g, (iconX + 4) - 10 + 2, (iconY + 32) + 1, apdat_.resCom_.seb[52], apdat_.resCom_.img[65], 3);
                            apdat_.DrawSeb(g, ((iconX - 10) + 20) + 2, iconY + 32, apdat_.resCom_.seb[52], apdat_.resCom_.img[65], storeIndex);
                        }
                        // A cursor sprite is drawn to the right of the selected store only.
                        if(storeIndex == page_)
                        {
                            apdat_.resCom_.seb[30].Draw(g, (float)(iconX + 26), (float)(iconY + 0x13), apdat_.resCom_.img, -1);
                        }
                        storeCount++;
                    }
                }else if((type_ == TYPE_GUEST_INFO) || (type_ == TYPE_GUEST_INFO_FROM_G)){
                    // The guest window opened over a walking customer is 18 pixels taller. Its
                    // content is shifted with `offsetY` / 2 = -8, so the box starts at y 67
                    // instead of 75.
                    int offsetY = 0;
                    if(type_ == TYPE_GUEST_INFO)
                    {
                        apdat_.DrawWindow(g, 222, 153, 0, "お客さん情報", -12);
                        offsetY = -16;
                    }
                    else
                    {
                        apdat_.DrawWindow(g, 222, 135, 0, "お客さん情報", -12);
                    }
                    apdat_.DrawBox(g, 15, 75 + (offsetY / 2), 0xe0, (75 + (offsetY / 2)) + 98);
                    data.Guest guest = null;
                    // For a walking customer, the guest is found through the current store's human
                    // list at `human_index`. Only `human_job` 0 is looked up. If no human is found
                    // or it has no guest data (`data_index` -1), the frame ends after only the
                    // window and box are drawn.
                    if(type_ == TYPE_GUEST_INFO){
                        game.Human human = null;
                        if(human_job == 0){
                            java.util.Vector humans = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
                            human = (game.Human)humans.ElementAt(human_index);
                        }
                        if(human == null)
                        {
                            return;
                        }
                        if(human.data_index == -1)
                        {
                            return;
                        }
                        guest = apdat_.guest_[human.data_index];
                    }
                    else if(type_ == TYPE_GUEST_INFO_FROM_G)
                    {
                        // From the guest list, the guest is taken directly by `guest_index`.
                        guest = apdat_.guest_[guest_index];
                    }
                    int infoX = 18;
                    int infoY = 71 + (offsetY / 2);
                    // The generation icon and name are drawn only for generations below 6.
                    if(guest.generation_ < 6){
                        apdat_.DrawSeb(g, infoX, infoY, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], guest.generation_);
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(data.Generation.NAME[guest.generation_], (float)(infoX + 18), (float)(infoY + 2));
                    }
                    // The speech bubble around the score and message is drawn by hand. A light
                    // rectangle has offset edge lines, four diagonal corner strokes, and a small
                    // tail at x 76–80 under the bubble.
                    infoY = 91 + (offsetY / 2);
                    g.SetColor(Graphics.GetColorOfRGB(239, 237, 237));
                    g.DrawRect(19f, infoY, 200f, 37f);
                    g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
                    g.DrawLine(20f, infoY - 1, 218f, infoY - 1, 1f);
                    g.DrawLine(20f, infoY + 38, 218f, infoY + 38, 1f);
                    g.DrawLine(18f, infoY + 1, 18f, infoY + 36, 1f);
                    g.DrawLine(220f, infoY + 1, 220f, infoY + 36, 1f);
                    g.DrawLine(19f, (infoY + 1) + 1, 21f, (infoY - 1) + 1, 1f);
                    g.DrawLine(218f, (infoY - 1) + 1, 220f, (infoY + 1) + 1, 1f);
                    g.DrawLine(220f, infoY + 36, 218f, infoY + 38, 1f);
                    g.DrawLine(21f, infoY + 38, 19f, infoY + 36, 1f);
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                    g.FillRect(76f, infoY + 37, 3f, 6f);
                    g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
                    g.DrawLine(76f, infoY + 38, 76f, infoY + 42, 1f);
                    g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
                    g.DrawLine(77f, infoY + 42, 80f, infoY + 39, 1f);
                    g.SetColor(Graphics.GetColorOfRGB(223, 235, 239));
                    g.DrawLine(77f, (infoY + 42) - 1, 80f, (infoY + 39) - 1, 1f);
                    g.SetColor(Graphics.GetColorOfRGB(239, 237, 237));
                    g.DrawLine(77f, (infoY + 42) - 2, 80f, (infoY + 39) - 2, 1f);
                    infoX = 28;
                    infoY = 95 + (offsetY / 2);
                    g.SetColor(SC_WINDOW_BLUE);
                    // `LT` fills the `<0>` placeholder with the guest's best store score.
                    g.DrawString(MyFormBase.LT("お店に点をつけるなら <0>点…。", (long)guest.storeEva_highScore), (float)infoX, (float)infoY);
                    g.DrawString(GetGuestMessage(guest), (float)infoX, (float)(infoY + 16));
                    game.HumanManager.Draw_human(g, tempDisp_human, 65, infoY + 57, guest.id_, 0, 1, false, null, 0);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(guest.name_, 97f, (float)(infoY + 39));
                    infoY = 164 + (offsetY / 2);
                    // Outside Japanese these labels use font size 9 drawn 1 pixel lower, and the
                    // friend value moves from x 175 to 167. The pushed size is restored right
                    // after.
                    if(Jp())
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("食い気", 26f, (float)infoY);
                        g.DrawString("お友達", 130f, (float)infoY);
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(GetGuestEatMem(guest), 66f, (float)infoY);
                        g.DrawString(GetGuestFriendMem(guest), 175f, (float)infoY);
                    }
                    else
                    {
                        int lineOffset = 1;
                        MyFormBase.PushFontSize(g, 9);
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("食い気", 26f, (float)(infoY + lineOffset));
                        g.DrawString("お友達", 130f, (float)(infoY + lineOffset));
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(GetGuestEatMem(guest), 66f, (float)(infoY + lineOffset));
                        g.DrawString(GetGuestFriendMem(guest), 167f, (float)(infoY + lineOffset));
                        MyFormBase.BackFontSize(g);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    // The hint text under the info appears only in the walking-customer variant,
                    // at a fixed y of 180 that does not use `offsetY`.
                    if(type_ == TYPE_GUEST_INFO){
                        infoY = 180;
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("タッチすると追跡します", 120f, (float)infoY, 2);
                    }
                    surface.GameView.AddTouch(2);
                }else if((type_ == TYPE_CLERK_INFO) || (type_ == TYPE_CLERK_INFO_FROM_MAIN) || (type_ == TYPE_CLERK_INFO_FROM_ALL) || (type_ == TYPE_CLERK_SELECT) || (type_ == TYPE_CLERK_JOBOFFER)){
                    // Five clerk screen types share this layout, and `page_` is reloaded from
                    // `scrollValue_` every frame. Page 0 shows status, page 1 shows equipped
                    // skills, and pages from 2 show the job history six entries at a time.
                    page_ = scrollValue_;
                    data.ClerkData clerk = null;
                    // Each type finds the clerk in a different place. The main and all-clerk
                    // variants index `clerkData_` with `clerkData_index`. The info and job-offer
                    // variants take entry `page2_` of `ary2`. The select variant reads an integer
                    // from `clerks_stock` and uses it as a `clerkData_` index.
                    if((type_ == TYPE_CLERK_INFO_FROM_MAIN) || (type_ == TYPE_CLERK_INFO_FROM_ALL)){
                        clerk = apdat_.clerkData_[clerkData_index];
                        apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
                    }else if(type_ == TYPE_CLERK_INFO){
                        clerk = (data.ClerkData)ary2.ElementAt(page2_);
                        // When there is more than one clerk, the title gets a "page/total" counter
                        // (`LT` fills `<0>` and `<1>` from the tab-separated values) and left and
                        // right arrow touches. Ids 16 and 18 equal the 0x10 and 0x12 used
                        // elsewhere.
                        if(ary2.Size() > 1){
                            apdat_.DrawWindow(g, 222, 159, 0, MyFormBase.LT("店員情報 <0>/<1>", (page2_ + 1) + "\t" + ary2.Size()));
                            surface.GameView.AddTouch(g, 1, (49 - ((frame_ % 20) / 5)), 60, apdat_.resCom_.seb[28], 3, 16);
                            surface.GameView.AddTouch(g, 1, (188 + ((frame_ % 20) / 5)), 60, apdat_.resCom_.seb[28], 0, 18);
                        }else{
                            apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
                        }
                    }else if(type_ == TYPE_CLERK_SELECT){
                        int stockIndex = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                        clerk = apdat_.clerkData_[stockIndex];
                        if(p_data.clerks_stock.Size() == 1){
                            apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
                        }else{
                            apdat_.DrawWindow(g, 222, 159, 0, MyFormBase.LT("店員情報 <0>/<1>", (page2_ + 1) + "\t" + p_data.clerks_stock.Size()));
                            surface.GameView.AddTouch(g, 1, (49 - ((frame_ % 20) / 5)), 60, apdat_.resCom_.seb[28], 3, 16);
                            surface.GameView.AddTouch(g, 1, (188 + ((frame_ % 20) / 5)), 60, apdat_.resCom_.seb[28], 0, 18);
                        }
                    }else if(type_ == TYPE_CLERK_JOBOFFER){
                        clerk = (data.ClerkData)ary2.ElementAt(page2_);
                        if(ary2.Size() == 1){
                            apdat_.DrawWindow(g, 222, 159, 0, "求人募集");
                        }else{
                            apdat_.DrawWindow(g, 222, 159, 0, MyFormBase.LT("求人募集 <0>/<1>", (page2_ + 1) + "\t" + ary2.Size()));
                            surface.GameView.AddTouch(g, 1, (49 - ((frame_ % 20) / 5)), 60, apdat_.resCom_.seb[28], 3, 16);
                            surface.GameView.AddTouch(g, 1, (188 + ((frame_ % 20) / 5)), 60, apdat_.resCom_.seb[28], 0, 18);
                        }
                    }
                    // The header row on pages 0 and 1 is the clerk's name. A job-offer candidate
                    // shows only the name. An assigned clerk also gets the store icon and job
                    // info. An unassigned clerk gets the alternative label. Job-history pages show
                    // a centred title instead.
                    apdat_.DrawBox(g, 16, 79, 224, 177);
                    int nameY = 75;
                    if((page_ == 0) || (page_ == 1)){
                        if(type_ == TYPE_CLERK_JOBOFFER){
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(clerk.name_, 48f, (float)nameY);
                        }else if(clerk.nowStoreIndex != -1){
                            apdat_.DrawSeb(g, 23, nameY - 3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], clerk.nowStoreIndex);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(clerk.name_, 48f, (float)nameY);
                            if(Jp())
                            {
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString("担当", 147f, (float)nameY);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(data.ClerkData.JOBINFO_STR[clerk.jobInfo_], 183f, (float)nameY);
                            }
                            else
                            {
                                int lineOffset = 1;
                                MyFormBase.PushFontSize(g, 10);
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString("担当", 147f, (float)(nameY + lineOffset));
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(data.ClerkData.JOBINFO_STR[clerk.jobInfo_], 173f, (float)(nameY + lineOffset));
                                MyFormBase.BackFontSize(g);
                            }
                        }else{
                            // Outside Japanese the label is drawn smaller, 1 pixel lower and 10
                            // pixels further left.
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(clerk.name_, 48f, (float)nameY);
                            if(Jp())
                            {
                                g.DrawString("控室", 165f, (float)nameY);
                            }
                            else
                            {
                                int lineOffset = 1;
                                MyFormBase.PushFontSize(g, 10);
                                g.DrawString("控室", 155f, (float)(nameY + lineOffset));
                                MyFormBase.BackFontSize(g);
                            }
                        }
                    }else{
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString("経験職業の一覧", 120f, (float)nameY, 2);
                    }
                    // The bottom row depends on type and page. Job offers always show the hire
                    // message. Page 0 shows a count and a button. Page 1 shows a hint. History
                    // pages show the job change message.
                    if(type_ == TYPE_CLERK_JOBOFFER){
                        Draw_btmMsg(g, "タッチで採用する", 193);
                    }else if(page_ == 0){
                        g.SetColor(SC_WINDOW_BLACK);
                        // The count is the number of set bits among the low 12 bits of
                        // `goWorkMonthNum_`. For example, a value of 5 (binary 101) gives 2.
                        int workDays = 0;
                        for(int month = 0; month < 12; month++){
                            if(bririlin.unity.util.BitUtil.Check(clerk.goWorkMonthNum_, 1 << month))
                            {
                                workDays++;
                            }
                        }
                        if(Jp())
                        {
                            g.DrawString("今期", 24f, 195f);
                            g.DrawString("勤務", 96f, 195f);
                            g.DrawString(MyFormBase.LT("日", (long)workDays), 90f, 195f, 4);
                        }
                        else
                        {
                            int lineOffset = 1;
                            MyFormBase.PushFontSize(g, 9);
                            g.DrawString("今期", 17f, (float)(195 + lineOffset));
                            g.DrawString("勤務", 106f, (float)(195 + lineOffset));
                            g.DrawString(MyFormBase.LT("日", (long)workDays), 103f, (float)(195 + lineOffset), 4);
                            MyFormBase.BackFontSize(g);
                        }
                        // Both variants share the same button rectangle: the base 145, 191, 73, 17
                        // adjusted by `DLGSEL_TRECT[0]`. Touch id 20 is the same for both. Only
                        // the label differs.
                        if(type_ == TYPE_CLERK_SELECT)
                        {
                            Draw_btmMsg(g, "配属する", 181, 191);
                            surface.GameView.AddTouch(g, 4, 145 + DLGSEL_TRECT[0][0], 191 + DLGSEL_TRECT[0][1], 73 + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3], 20);
                        }
                        else
                        {
                            Draw_btmMsg(g, "食事支給", 181, 191);
                            surface.GameView.AddTouch(g, 4, 145 + DLGSEL_TRECT[0][0], 191 + DLGSEL_TRECT[0][1], 73 + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3], 20);
                        }
                    }else if(page_ == 1){
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("タッチでｽｷﾙを変更", 120f, 195f, 2);
                    }else{
                        Draw_btmMsg(g, "転職する", 193);
                    }
                    // The scroll bar's value is the last page index. Two fixed pages are followed
                    // by one page per six history entries. With 7 entries that is 2 + ((6 / 6) +
                    // 1) - 1 = 3: pages 2 and 3 hold entries 0–5 and 6.
                    apdat_.DrawVerticalScroll2(g, 225, 91, 4, 98, page_, 2 + (((ary1.Size() - 1) / 6) + 1) - 1, 1);
                    if(page_ == 0){
                        game.HumanManager.Draw_clerk(g, tempDisp_human, 66, 134, clerk.id_, 0, 1, clerk.jobInfo_, true, clerk.job_);
                        // A badge is drawn on the portrait when the current job's level is 5.
                        if(clerk.job_lv_[clerk.job_.id_] == 5)
                        {
                            apdat_.DrawSeb(g, 79, 125, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 1);
                        }
                        int paramX = 122;
                        int paramY;
                        int[] values = clerk.disp_v;
                        // Four parameter rows, 17 pixels apart. Each row has a label cell 40 wide
                        // and a bar of up to 49 pixels. Row 3 is scaled from 3–99; the other rows
                        // from 0–999. The numbers are drawn with 3 or 14 as their second argument.
                        for(int k = 0; k < 4; k++){
                            paramY = 97 + (k * 17);
                            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                            g.DrawRect(paramX, paramY, 91f, 16f);
                            g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                            g.FillRect(paramX + 1, paramY + 1, 40f, 15f);
                            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                            g.DrawLine((paramX + 1) + 40, paramY, (paramX + 1) + 40, paramY + 15, 1f);
                            g.SetColor(SC_WINDOW_BLUE);
                            if(Jp())
                            {
                                g.DrawString(data.ClerkData.PARAM_STR[k], (float)((paramX + 1) + 20), (float)(paramY + 3), 2);
                            }
                            else
                            {
                                int lineOffset = 1;
                                MyFormBase.PushFontSize(g, 9);
                                g.DrawString(data.ClerkData.PARAM_STR[k], (float)((paramX + 1) + 20), (float)((paramY + 3) + lineOffset), 2);
                                MyFormBase.BackFontSize(g);
                            }
                            int barWidth = 0;
                            if(k == 3){
                                barWidth = game.GameUtil.RateConvert(values[k], 3, 99, 0, 49, true);
                            }else{
                                barWidth = game.GameUtil.RateConvert(values[k], 0, 999, 0, 49, true);
                            }
                            g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
                            g.FillRect(paramX + 42, paramY + 1, barWidth, 15f);
                            g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
                            if(k == 3){
                                apdat_.DrawNumImage(g, 3, (long)values[k], paramX + 68, paramY + 4, 0, 2);
                            }else{
                                apdat_.DrawNumImage(g, 14, (long)values[k], paramX + 68, paramY + 4, 0, 2);
                            }
                        }
                        g.DrawImage(apdat_.resCom_.img[109], 41f, 137f);
                        paramX = 67;
                        paramY = 141;
                        // The energy frame is 3 pixels per `p_energy_` point plus 1 for the
                        // border, so 4 points gives 13 pixels. The fill is `now_energy_` mapped
                        // from 0–100000 onto 0–10 and then multiplied by 3, so it moves in 3-pixel
                        // steps inside that frame.
                        int energyWidth = (clerk.p_energy_ * 3) + 1;
                        g.DrawImage(apdat_.resCom_.img[50], (float)paramX, (float)paramY, 0, 0, energyWidth, 5);
                        int gaugeWidth = game.GameUtil.RateConvert(clerk.now_energy_, 0, 100000, 0, 10, true) * 3;
                        g.DrawImage(apdat_.resCom_.img[50], (float)(paramX + 1), (float)(paramY + 1), 1, 5, gaugeWidth, 3);
                        g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
                        g.DrawLine((paramX + energyWidth) - 1, paramY, (paramX + energyWidth) - 1, (paramY + 5) - 1, 1f);
                        paramX = 21;
                        paramY = 153;
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString("月給", (float)paramX, (float)paramY);
                        // Salary, then the job name and level on the next row, 18 pixels lower. In
                        // zh-CN the "Lv" text moves right by `UPARROW_ADDH`.
                        g.DrawString(MyFormBase.YEN("円", (long)clerk.salary_), (float)(paramX + 94), (float)paramY, 4);
                        paramY += 18;
                        g.DrawString(string.Empty + clerk.job_.name_, (float)paramX, (float)paramY);
                        int lvOffsetX = 0;
                        if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                        {
                            lvOffsetX = UPARROW_ADDH;
                        }
                        g.DrawString("Lv", (float)((paramX + 95) + lvOffsetX), (float)paramY);
                        apdat_.DrawNumImage(g, 3, (long)clerk.job_lv_[clerk.job_.id_], paramX + 110, paramY);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawRect(paramX - 2, paramY - 3, 201f, 17f);
                        g.DrawLine(paramX + 124, paramY - 3, paramX + 124, paramY + 16, 1f);
                        g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                        g.FillRect((paramX + 124) + 1, (paramY - 3) + 1, 74f, 16f);
                        // In zh-CN the experience label is drawn as bold text at size 8 instead of
                        // the image. Afterwards the font is set to the size a freshly created Font
                        // reported.
                        if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                        {
                            bririlin.unity.ui.Font expFont = new bririlin.unity.ui.Font();
                            int size = expFont.GetSize();
                            expFont.SetSize(8, true);
                            g.SetFont(expFont);
                            g.SetColor(0, 247, 154);
                            g.DrawStringBold("经验值", (float)(paramX + 130), (float)paramY, -16777216);
                            expFont.SetSize(size, true);
                            g.SetFont(expFont);
                        }
                        else
                        {
                            g.DrawImage(apdat_.resCom_.img[54], (float)(paramX + 130), (float)paramY);
                        }
                        g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
                        // At level 5, experience is shown and measured as 0.
                        int exp = clerk.job_exp_[clerk.job_.id_];
                        if(clerk.job_lv_[clerk.job_.id_] == 5)
                        {
                            exp = 0;
                        }
                        g.DrawString(string.Empty + exp, (float)(paramX + 197), (float)(paramY - 2), 4);
                        // The red part of the 68-pixel bar is `exp` scaled against the threshold
                        // stored in `exp_lv_` for the current level. The dark green rest starts
                        // where the red ends, so the two always add up to 68.
                        gaugeWidth = game.GameUtil.RateConvert(exp, 0, clerk.job_.exp_lv_[clerk.job_lv_[clerk.job_.id_]], 0, 68, true);
                        g.SetColor(Graphics.GetColorOfRGB(242, 17, 13));
                        g.FillRect(151f, 181f, gaugeWidth, 3f);
                        g.SetColor(Graphics.GetColorOfRGB(6, 85, 5));
                        g.FillRect(151 + gaugeWidth, 181f, 68 - gaugeWidth, 3f);
                    }else if(page_ == 1){
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString("装備スキル", 120f, 95f, 2);
                        // Three skill slots, 25 pixels apart from y = 108. In English they move 6
                        // pixels right.
                        int skillX = 49;
                        if(En())
                        {
                            skillX += 6;
                        }
                        for(int n = 0; n < 3; n++){
                            int rowY = 108 + (25 * n);
                            g.DrawImage(apdat_.resCom_.img[110], (float)skillX, (float)rowY, 56, 0, 145, 26);
                            int touchMargin = 40;
                            // Each slot's touch area is widened by 40 and starts 30 pixels left of
                            // the slot. The low bits of the id carry the slot number n.
                            surface.GameView.AddTouch(g, 27, (skillX - (touchMargin / 2)) - 10, rowY, 145 + touchMargin, 26, 0x20000 | n);
                            // The icon beside the first slot shows when the current job has a
                            // learnable skill (`learn_skillId[0]` is not -1).
                            if((n == 0) && (clerk.job_.learn_skillId[0] != -1))
                            {
                                g.DrawImage(apdat_.resCom_.img[90], 18f, (float)(rowY + 2));
                            }
                            // A slot with id -1 is empty and shows the gray label. Otherwise the
                            // skill's name and level are drawn.
                            int skillId = clerk.skill_equipId[n];
                            data.Skill skill = null;
                            if(skillId != -1)
                            {
                                skill = apdat_.skill_[skillId];
                            }
                            if(skill == null){
                                g.SetColor(SC_WINDOW_GRAY);
                                g.DrawString("設定なし", (float)(skillX + 52), (float)(rowY + 7), 2);
                            }else{
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString(skill.dispName_, (float)(skillX + 52), (float)(rowY + 7), 2);
                            }
                            if(skill != null){
                                g.SetColor(Graphics.GetColorOfRGB(227, 234, 237));
                                int fontSize = 0;
                                int lvOffsetY = 0;
                                int lvOffsetX = 0;
                                // In zh-CN, "Lv" is drawn with a size-8 font, 3 pixels lower and 3
                                // pixels left. The font is then replaced with one set to a fresh
                                // Font's size.
                                if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                                {
                                    bririlin.unity.ui.Font smallFont = new bririlin.unity.ui.Font();
                                    fontSize = smallFont.GetSize();
                                    smallFont.SetSize(8, true);
                                    g.SetFont(smallFont);
                                    lvOffsetY = 3;
                                    lvOffsetX = -3;
                                }
                                g.DrawString("Lv", (float)((skillX + 113) + lvOffsetX), (float)((rowY + 7) + lvOffsetY));
                                if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                                {
                                    bririlin.unity.ui.Font restoreFont = new bririlin.unity.ui.Font();
                                    restoreFont.SetSize(fontSize, true);
                                    g.SetFont(restoreFont);
                                }
                                apdat_.DrawNumImage(g, 3, (long)skill.lv_, (skillX + 113) + 14, rowY + 6);
                            }
                        }
                        g.SetColor(Graphics.GetColorOfRGB(242, 204, 198));
                        g.DrawLine(skillX - 1, 108f, skillX - 1, 183f, 1f);
                        // The slot cursor follows `select_` and is not drawn for job-offer
                        // candidates.
                        if(type_ != TYPE_CLERK_JOBOFFER)
                        {
                            apdat_.resCom_.seb[30].Draw(g, (float)(skillX + 150), (float)((113 + (25 * select_)) + 8), apdat_.resCom_.img, -1);
                        }
                    }else{
                        if(ary1 == null)
                        {
                            return;
                        }
                        // History pages start at `page_` 2. Cells are laid out in 2 columns 102
                        // pixels apart and 3 rows 31 pixels apart. On `page_` 3, `jobPage` is 1
                        // and cells show entries 6–11. The loop stops at the first index past the
                        // end of `ary1`.
                        int jobPage = page_ - 2;
                        for(int cell = 0; cell < 6; cell++){
                            int cellX = 19 + ((cell % 2) * 102);
                            int cellY = 93 + ((cell / 2) * 31);
                            int jobIndex = (jobPage * 6) + cell;
                            if(jobIndex >= ary1.Size())
                            {
                                break;
                            }
                            // Each history entry is an int array holding the job id in element 0
                            // and the level reached in element 1.
                            int[] entry = (int[])ary1.ElementAt(jobIndex);
                            data.Job job = apdat_.job_[entry[0]];
                            g.SetColor(Graphics.GetColorOfRGB(215, 215, 215));
                            g.DrawRect(cellX, cellY, 99f, 31f);
                            g.SetColor(Graphics.GetColorOfRGB(234, 207, 188));
                            g.DrawRect(cellX + 1, cellY + 1, 97f, 28f);
                            g.SetColor(Graphics.GetColorOfRGB(247, 210, 147));
                            g.DrawLine(cellX + 1, ((cellY + 1) + 28) + 1, ((cellX + 1) + 99) - 2, cellY + 30, 1f);
                            g.SetColor(Graphics.GetColorOfRGB(255, 252, 245));
                            g.FillRect(cellX + 2, cellY + 2, 96f, 14f);
                            g.SetColor(Graphics.GetColorOfRGB(254, 243, 233));
                            g.FillRect(cellX + 2, cellY + 17, 96f, 12f);
                            g.SetColor(Graphics.GetColorOfRGB(254, 241, 216));
                            g.DrawLine(cellX + 2, cellY + 16, (cellX + 2) + 95, cellY + 16, 1f);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(job.name_, (float)(cellX + 6), (float)(cellY + 3));
                            int fontSize = 0;
                            int lvOffsetY = 0;
                            int lvOffsetX = 0;
                            // Same zh-CN font handling as the skill rows: a smaller "Lv" label,
                            // then a font reset to a fresh Font's size.
                            if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                            {
                                bririlin.unity.ui.Font smallFont = new bririlin.unity.ui.Font();
                                fontSize = smallFont.GetSize();
                                smallFont.SetSize(8, true);
                                g.SetFont(smallFont);
                                lvOffsetY = 3;
                                lvOffsetX = -3;
                            }
                            g.DrawString("Lv", (float)((cellX + 70) + lvOffsetX), (float)((cellY + 18) + lvOffsetY));
                            if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
                            {
                                bririlin.unity.ui.Font restoreFont = new bririlin.unity.ui.Font();
                                restoreFont.SetSize(fontSize, true);
                                g.SetFont(restoreFont);
                            }
                            apdat_.DrawNumImage(g, 3, (long)entry[1], (cellX + 70) + 16, cellY + 17);
                        }
                    }
                }else{
                    // Every type not handled above is drawn by `_draw1_1`.
                    _draw1_1(g);
                }
            }
        }
       
    }
}
