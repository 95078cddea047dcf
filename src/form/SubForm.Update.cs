/*
 * Runs the per-frame input handling for every SubForm window type and sets up each type when it
 * opens. It also maps touch values onto the form's fields and draws the menu, config,
 * bottom-button, star, heart, furniture and explanation pieces. Update checks the wait_ countdown
 * and then calls Update1, which picks a handler by type_; types with no earlier match fall through
 * to Update3 when they are at or above TYPE_PUMPKIN. The fields select_, page_, page2_,
 * scrollValue_, frame_ and value1_ are shared by all types, and their meaning changes with type_.
 * Touch codes carry a field selector in the upper 16 bits and a value in the lower 16, which
 * GetTouchValue and SetTouchValue read and write. Init must run first, because it sets p_data and
 * builds menus_.
 */
namespace form {
public partial class SubForm : MyFormBase {
/// <summary>
/// Handles the remaining window types one branch per type_. It returns false only when
/// DispEnExplain has just pushed an explanation window. In that case the rest of the frame's input
/// is skipped. Otherwise it returns true, or the result of a Push or Pop where the branch returns
/// one directly.
/// </summary>
bool Update3() {
  FormManager formMan = FormManager.GetInstance();
  if (type_ == TYPE_PUMPKIN) {
    frame_++;
    // Each sell entry is an int[]: index 0 picks the food in apdat_.food_, and index 1 is the
    // stock left. The loop below checks that count and a purchase lowers it by one.
    int[] item = (int[])p_data.pumpkin_sellItem.ElementAt(select_);
    data.Food food = apdat_.food_[item[0]];
    if (DispEnExplain(null, food)) {
      return false;
    }
    // グレーアウトするかどうか
    // 何も品物の残りがないかどうか
    bool go_on = false;
    // Stops at the first entry whose stock is above zero. If no entry has stock left, the sales
    // window closes and the item event runs.
    for (int i = 0; i < p_data.pumpkin_sellItem.Size(); i++) {
      int[] d = (int[])p_data.pumpkin_sellItem.ElementAt(i);
      if (d[1] > 0) {
        go_on = true;
        break; //いつからか無駄なループが残ってたので抜ける,,,
      }
    }
    if (!go_on) {             
      formMan.Pop();//売り場を抜けて、店の再建設処理
      apdat_.ExecEvent(AppData.EVENT_PUMPKIN_ITEM0, null, null);
      return true;
    }
    //
    int num = p_data.pumpkin_sellItem.Size();
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
      // Adding num before the modulo keeps the operand non-negative, because C# % returns a
      // negative result for a negative left side. Example with num 5: select_ 0 and left gives
      // (0-1+5)%5 = 4.
      select_ = (select_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
      select_ = (select_ + 1) % num;
    }
    const int SHOW_MAX = 6;
    // These two checks keep select_ inside a six-row view. Example: scrollValue_ 0 and select_ 8
    // meets 0+6 <= 8, so scrollValue_ becomes 3 and rows 3 to 8 are shown.
    if (scrollValue_ > select_) {
      scrollValue_= select_;
    }
    if (scrollValue_ + SHOW_MAX <= select_) {
      scrollValue_ = select_ - SHOW_MAX + 1;            
    }
    // Accepts a fresh press of the select key or, only when DEBUG_CMD is on, the debug F1 key held
    // down.
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {//直接買い取り反映		
      int price = food.price_;
      if (item[1] == 0) {
        // ここには来ない			
      } else {
        // Each refusal pushes a dialog and returns before anything is deducted or decremented. One
        // is for save_.lngs[0] below the price, the other for a held count already at 99 or more.
        if (apdat_.save_.lngs[0] < price) {
          return Push(MakeDialog("資金が足りません"));
        }
        if (food.haveNum_ >= 99) {
          return Push(MakeDialog("それ以上所持できません"));
        }
        // Runs the buy event first, then SubMoney, then FindFood, then lowers the entry's stock
        // and clears the food's sellNew_ flag.
        apdat_.ExecEvent(AppData.EVENT_PUMPKIN_BUY, null, null);
        apdat_.SubMoney(price, 4);
        data.Food.FindFood(food);
        item[1] -= 1;
        food.sellNew_ = false;
      }        
    } else if (apdat_.IsPushSoftLabel(2)) {
      // Closes the window and switches the current form to the game form. It clears sellNew_ on
      // every food and runs the return event. Every new_ flag is cleared only after that event, so
      // the flags are still set while the event runs.
      formMan.Pop();
      //売り場を抜けて、店の再建設処理        
      //店内アイコン更新        
      formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
      for (int i = 0; i < apdat_.food_.Length; i++) {
        apdat_.food_[i].sellNew_ = false;
      }
      apdat_.ExecEvent(AppData.EVENT_RETURN_PUMPKI, null, null);
      for (int i = 0; i < apdat_.food_.Length; i++) {
        apdat_.food_[i].new_ = false;
      }
    }
  } else if (type_ == TYPE_RECIPE_GET) {
    frame_++;
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      formMan.Pop();
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
    }
  } else if (type_ == TYPE_RECIPE_DICTIONARY) {
    frame_++;
    // The recipe selection is kept in p_data rather than in this form, so it survives between
    // openings. It wraps through the ary1.Size() entries of ary1.
    int num = ary1.Size();
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
      p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
      p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ + 1) % num;
    }
    data.Recipe recipe =
      (data.Recipe)ary1.ElementAt(p_data.subWindow_recipeSelect_);
    // recipe.new_menu_ is used as an index into apdat_.menu_. The menu found there supplies the
    // English explanation.
    data.Menu menu = apdat_.menu_[recipe.new_menu_];
    if (DispEnExplain(menu, null)) {
      return false;
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      // New済を更新
      formMan.Pop();
      // Clears new_ only on recipes whose state_ is not 0. Recipes with state_ 0 keep their flag.
      // The select key and the back label both do the same clearing.
      for (int i = 0; i < apdat_.recipe_.Length; i++) {          
        if (apdat_.recipe_[i].state_ == 0) { continue; }
        apdat_.recipe_[i].new_ = false;          
      }
    } else if (apdat_.IsPushSoftLabel(2)) {
      // New済を更新
      formMan.Pop();
      for (int i = 0; i < apdat_.recipe_.Length; i++) {          
        if (apdat_.recipe_[i].state_ == 0) { continue; }
        apdat_.recipe_[i].new_ = false;          
      }      
    }
  } else if (type_ == TYPE_STORE_REPORT) {
    frame_++;
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      formMan.Pop();
    } else if (apdat_.IsPushSoftLabel(2)) {        
      formMan.Pop();
    }
  } else if (type_ == TYPE_STORE_INFO_TOP) {
    frame_++;
    // For this type, scrollValue_ holds the selection between frames. It is copied into select_
    // here and written back at the end of the branch.
    select_ = scrollValue_;
    // ページ選択
    int savePage = page_;
    int saveSelect = select_;
    // The pages are nowStoreNum + 1. Page 0 has four choices, and every later page stands for
    // store index page_ - 1 and has two choices.
    int num = p_data.nowStoreNum + 1;
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
      page_ = (page_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
      page_ = (page_ + 1) % num;
    }

    int numSelect = 4;
    if (page_ != 0) { numSelect = 2; }

    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
      select_ = (select_ - 1 + numSelect) % numSelect;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
      select_ = (select_ + 1) % numSelect;
    }
    // Resets a selection left over from page 0 that no longer fits on a two-choice store page.
    // Example: select_ 3 on page 0, then down to page 1 with no left or right press, so 3 >= 2 and
    // select_ becomes 0.
    if (select_ >= numSelect) {
      select_ = 0;
      scrollValue_ = 0;
    }
    // Store popularity is recomputed only when the page or the selection actually changed and
    // choice 0 is active on a store page. A frame with no input does not trigger it.
    if (savePage != page_ || saveSelect != select_) {
      if (select_ == 0 && page_ != 0) {
        data.Store.SetPopularEvaFromSubForm(page_ - 1);
      }
    }
    scrollValue_ = select_;
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      formMan.Pop();
      // On a store page, choice 1 moves the map to that store and redraws the game form. Choice 0
      // opens the store-info window for that store. On page 0 the window only closes.
      if (select_ == 1 && page_ != 0) {//店へ        
        apdat_.ChangeMap(page_ - 1);
        apdat_.frmGame_.SetAllDraw();
      } else if (select_ == 0 && page_ != 0) {//店の人気
        SubForm form = new SubForm(TYPE_STORE_INFO);
        formMan.Push(form);
        form.page_ = page_ - 1;//開くと今の店なので、このﾍﾟｰｼﾞの店に
      }
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
    }
  } else if (type_ == TYPE_GUEST_STOREEVA) {
    frame_++;
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      formMan.Pop();
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
    }
  } else if (type_ == TYPE_CHANGE_NOWSTOREINDEX) {
    // Runs for one frame only. The map changes only when value1_ is a valid index, is not the
    // current store, and names an existing store. The window closes in every case.
    if (value1_ < p_data.now_store.Length && value1_ >= 0 &&
      value1_ != apdat_.GetNowStoreIndex() && p_data.now_store[value1_] != null) {
      apdat_.ChangeMap(value1_);
      apdat_.frmGame_.SetAllDraw();
    }
    formMan.Pop();
  } else if (type_ == TYPE_CLERK_ALL) {
    frame_++;
    // ページ選択
    int num = 4;
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
      page_ = (page_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
      page_ = (page_ + 1) % num;
    }
    // ここまでページ選択

    num = p_data.clerks.Size();
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
      select_ = (select_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
      select_ = (select_ + 1) % num;
    }
    const int SHOW_MAX = 8;            
    if (scrollValue_ > select_) {
      scrollValue_ = select_;
    }
    if (scrollValue_ + SHOW_MAX <= select_) {
      scrollValue_ = select_ - SHOW_MAX + 1;
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      // Each entry in clerks is a boxed index into apdat_.clerkData_. The new info window gets
      // that clerk's id_, not its position in the list.
      int clerk = ((java.lang.JInteger)p_data.clerks.ElementAt(select_)).IntValue();
      data.ClerkData cd = apdat_.clerkData_[clerk];
      SubForm form = new SubForm(TYPE_CLERK_INFO_FROM_ALL);
      form.clerkData_index = cd.id_;
      return Push(form);
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
    }
  } else if (type_ == TYPE_STORE_POPULAR) {        
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      formMan.Pop();
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
    }
  } else if (type_ == TYPE_NEWGAME) {
    // A finished keyboard result is used only once. A non-empty text with inputID_ 1 becomes the
    // new game name, and keyboard_ is cleared whether or not the text was used.
    if (keyboard_ != null) {
      string c = keyboard_.resultText_;
      if (c != null && c.Length > 0) {				
        int id = keyboard_.inputID_;
        if (id == 1) {
          apdat_.frmTitle_.newGameName_ = c;
        }
      }
      keyboard_ = null;
    }
    // Three buttons wrap here: 0 opens the name panel, 1 does nothing, and 2 starts the game.
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
      select_ = (select_ - 1 + 3) % 3;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
      select_ = (select_ + 1) % 3;
    }
    //更新
    if (value1_ % 100 > 0) {
      value1_--;
    }
    int slot_selent_len = NEWGAME_BFORM_STR.Length;
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
      p_data.initMenuSelect_ = (p_data.initMenuSelect_ - 1 + slot_selent_len) % slot_selent_len;
      value1_ = p_data.initMenuSelect_ * (100 * 2) + (0 + 3);
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
      p_data.initMenuSelect_ = (p_data.initMenuSelect_ + 1 + slot_selent_len) % slot_selent_len;
      value1_ = p_data.initMenuSelect_ * (100 * 2) + (100 + 3);
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      if (select_ == 0) {
        // The name panel opens with the current name and a length limit of 7 * 2. It hands its
        // result to OnFinishMethod_SetNewGameName.
        panel.MainPanel namePanel = new panel.MainPanel("ﾚｽﾄﾗﾝの名前",
          apdat_.frmTitle_.newGameName_, 7 * 2);
        namePanel.Show(canvas_, OnFinishMethod_SetNewGameName);
      } else if (select_ == 1) {
        // 特になし
      } else if (select_ == 2) {
        // 開始
        try {
          // Starts a new game in the slot chosen on the title form with the entered name. It
          // switches to the game form and then runs the new-game event. If any of these throws,
          // save_ is set to null, the exception is logged when PRINT is on, and a failure dialog
          // is pushed.
          apdat_.NewGame((apdat_).frmTitle_.selectSave_, apdat_.frmTitle_.newGameName_);					
          formMan_.ChangeCurrentForm((apdat_).frmGame_, false);
          apdat_.ExecEvent(AppData.EVENT_NEWGAME);
        } catch (System.Exception e) {
          // せーぶが失敗してたらぬるぽが発生するので、続行返答させない
          apdat_.save_ = null;
          if (bririlin.common.cfg.Config.PRINT) {
            bririlin.unity.util.Log.Info(e);
          }
          apdat_.save_ = null;
          Push(MakeDialog("ゲーム開始に失敗しました"));
        }
      }
    } else if (apdat_.IsPushSoftLabel(2)) {
      // キャンセル
      result_ = -1;
      formMan.Pop();
    }
  } else if (type_ == TYPE_MENUPROVIDE_MAIN) {
    frame_++;
    // The sound plays once, when the animation reaches frame 50.
    if (frame_ == 50) {
      apdat_.PlaySe(13);
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      // The first select jumps frame_ to the last value in anime_menuProvide, and plays the sound
      // when frame_ has not yet passed 50. A select after the animation ends closes the window.
      if (frame_ < anime_menuProvide[anime_menuProvide.Length - 1]) {
        if (frame_ <= 50) {
          apdat_.PlaySe(13);
        }
        frame_ = anime_menuProvide[anime_menuProvide.Length - 1];
      } else {
        return formMan.Pop();
      }
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
    }
  } else if (type_ == TYPE_GET_MONEY) {
    // Runs for one frame only and then closes. A negative value1_ subtracts its size, so -300
    // becomes SubMoney(300, 4). A zero or positive value is added and shown in a popup message.
    if (value1_ < 0) {
      // subtract
      apdat_.SubMoney(-value1_, 4);
    } else {
      apdat_.AddMoney(value1_, 4);
      apdat_.AddPopupMessage(13, YEN("円", value1_));
    }
    formMan.Pop();
  } else if (type_ == TYPE_MENU_EXPLAIN || type_ == TYPE_FOOD_EXPLAIN) {
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
    (bririlin.common.cfg.Config.DEBUG_CMD &&
    canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      // Explanation windows close through the form's own Pop on either the select key or the back
      // label.
      Pop();
    } else if (apdat_.IsPushSoftLabel(2)) {
      Pop();
    }
  }
  return true;
}
/// <summary>
/// The left and right keys are exclusive here, so only one of them moves select_ in a frame. A num
/// of 0 or less returns at once, because % num would divide by zero.
/// </summary>
void ScrollControl(int num, int showMax) {
  if (num <= 0) { return; }
  if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
    select_ = (select_ - 1 + num) % num;
  } else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
    select_ = (select_ + 1) % num;
  }
  ScrollUpdate(num, showMax);
}
/// <summary>
/// Uses select_ as the row that must stay visible.
/// </summary>
public void ScrollUpdate(int num, int showMax) {
  ScrollUpdate(num, showMax, select_);
}
/// <summary>
/// Moves scrollValue_ just enough for value to fall inside showMax rows. Example: showMax 5,
/// scrollValue_ 0 and value 7 give scrollValue_ 3. A value below scrollValue_ becomes the new top
/// row.
/// </summary>
public void ScrollUpdate(int num, int showMax, int value) {
  if (num <= 0) { return; }
  if (value >= scrollValue_ + showMax) {
    scrollValue_ = value - (showMax - 1);
  }
  if (value < scrollValue_) {
    scrollValue_ = value;
  }
}
/// <summary>
/// Each call grows menus_ by exactly one {menuId, state} entry by copying into a new array. A
/// non-zero state greys the item and blocks selecting it in ordinary menus. In the save menu it
/// holds the slot number instead.
/// </summary>
void AddMenu(int menuId, int state) {
  if (menus_ == null) {
    menus_ = new int[0][];
  }
  int[][] a = new int[menus_.Length + 1][];
  if (menus_.Length > 0) {
    java.lang.JSystem.Arraycopy(menus_, 0, a, 0, menus_.Length);
  }
  a[a.Length - 1] = new int[] { menuId, state };
  menus_ = a;
}

    //-----------------------------------------------------
    // 初期化・更新の本体
    //-----------------------------------------------------
    public override bool Init()
    {
        // Each menu list is built only while menus_ is still null, so a list already supplied to
        // the form is kept. Every type finishes with the same window, store and clerk setup and
        // returns Init2's result.
        base.Init();
        p_data = PlayerData.GetInstance();
        SetSoftLabel();
        if (type_ == TYPE_MAIN_MENU && menus_ == null)
        {
            AddMenu(MENU_MENU, 0);
            AddMenu(MENU_LEADER, 0);
            AddMenu(MENU_PUMPKIN, 0);
            AddMenu(MENU_CLERKMANAGER, 0);
            AddMenu(MENU_INFO, 0);
            AddMenu(MENU_FOODSEARCH, 0);
            AddMenu(MENU_SYSTEM, 0);
        }
        else if (type_ == TYPE_MENU_MENU && menus_ == null)
        {
            AddMenu(MENU_MENUDVELOP, 0);
            AddMenu(MENU_MENUSET, 0);
            AddMenu(MENU_DICTONARY, 0);
        }
        else if (type_ == TYPE_INFO_MENU && menus_ == null)
        {
            AddMenu(MENU_STOREINFO, 0);
            AddMenu(MENU_AREA, 0);
            AddMenu(MENU_TARGET, 0);
            AddMenu(MENU_CLEARK_ALLINFO, 0);
        }
        else if (type_ == TYPE_SYSTEM_MENU && menus_ == null)
        {
            AddMenu(MENU_SAVE, 0);
            AddMenu(MENU_CONFIG, 0);
            AddMenu(MENU_TUTORIAL, 0);
            AddMenu(MENU_RANKING, 0);
            AddMenu(MENU_EXIT, 0);
        }
        else if (type_ == TYPE_CONFIG)
        {
            select_ = 0;
        }
        else if (type_ == TYPE_MANUAL)
        {
            page_ = 0;
            p_data.Init_manual();
            SetManualPage();
        }
        else if (type_ == TYPE_EVENT || type_ == TYPE_NEWS || type_ == TYPE_DIALOG_SYSTEM)
        {
            frame_ = 0;
            page_ = 0;
        }
        else if (type_ == TYPE_CLERK_INFO && ary2 == null)
        {
            ary2 = new java.util.Vector();
            ary2.AddElement(apdat_.clerkData_[clerkData_index]);
            SetClerkWindowData(type_);
        }
        else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT)
        {
            SetClerkWindowData(type_);
        }
        else if (type_ == TYPE_CLERK_JOBOFFER)
        {
            ary2 = new java.util.Vector();
            SetClerkJobOfferList();
            // If no job-offer candidates exist, the none event runs and the window removes itself
            // before any clerk data is set up.
            if (ary2.Size() == 0)
            {
                apdat_.ExecEvent(AppData.EVENT_JOBOFFER_NONE);
                return formMan_.Pop(this);
            }
            SetClerkWindowData(type_);
        }
        else if (type_ == TYPE_CLERK_MANAGER)
        {
            //店舗ごとの厨房・ホールと控室の一覧
            p_data.clerkM_menu.RemoveAllElements();
            // Fills clerkM_menu with one {0, index} entry for each existing store, then one final
            // {1, 0} entry.
            for (int i = 0; i < p_data.now_store.Length; i++)
            {
                if (p_data.now_store[i] != null)
                {
                    p_data.clerkM_menu.AddElement(new int[] { 0, i });
                }
            }
            p_data.clerkM_menu.AddElement(new int[] { 1, 0 });
            p_data.ClearCatchClerk();
            // The first-visit event runs only if it has not already run.
            if (!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_CM))
            {
                apdat_.ExecEvent(AppData.EVENT_FIRST_CM);
            }
        }
        InitMenuWindow();
        InitStoreWindow();
        InitClerk();
        return Init2();
    }

    public override bool Resume()
    {
        base.Resume();
        SetSoftLabel();
        ResumeClerk();
        return true;
    }

    // 種類ごとのソフトキー表示
    private void SetSoftLabel()
    {
        // softLabels_ is indexed by type_. Its two entries are indices into AppData.softLabels_
        // for the two soft keys set here.
        int[] labels = softLabels_[type_];
        SetSoftLabel(AppData.softLabels_[labels[0]], AppData.softLabels_[labels[1]], null, null);
    }

    public override bool Update()
    {
        // While wait_ is positive, the whole frame is used to count it down and no handler runs.
        // TYPE_WAIT closes on the first frame after the count reaches zero.
        base.Update();
        untilActiveHide_ = false;
        if (wait_ > 0)
        {
            wait_--;
            return true;
        }
        if (udArrowCnt > 0)
        {
            udArrowCnt--;
        }
        // Only these four types drive the sub-window effect each frame.
        if (type_ == TYPE_MENUSTREN_UP || type_ == TYPE_JOB_CHANGE || type_ == TYPE_NEW_DISH_INFO || type_ == TYPE_MENUPROVIDE_MAIN)
        {
            apdat_.UpdateEffectSubWin();
        }
        return Update1();
    }

    /// <summary>
    /// The order of the tests matters. A type that matches an earlier test never reaches Update3,
    /// even if its number is at or above TYPE_PUMPKIN. Save menus go to UpdateSave before the
    /// IsMenu test. Types that match nothing only count frames and close on the back label.
    /// </summary>
    bool Update1()
    {
        err_method = "Update1()";
        if (type_ == TYPE_TALK)
        {
            return UpdateTalk();
        }
        else if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU)
        {
            return UpdateDialog();
        }
        else if (type_ == TYPE_SAVE || type_ == TYPE_SAVE_MENU)
        {
            return UpdateSave();
        }
        else if (IsMenu())
        {
            return UpdateMenu();
        }
        else if (type_ == TYPE_EVENT)
        {
            // The first select finishes the text animation by jumping frame_ to
            // EVENTMSG_ANIME_TIME. The next select moves to the next page and restarts the
            // animation, and the select on the last page closes the window.
            frame_++;
            if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                if (frame_ < EVENTMSG_ANIME_TIME)
                {
                    frame_ = EVENTMSG_ANIME_TIME;
                }
                else if (page_ + 1 < eventTexts_.Length)
                {
                    page_++;
                    frame_ = 0;
                }
                else
                {
                    return Pop();
                }
            }
        }
        else if (type_ == TYPE_CONFIG)
        {
            return UpdateConfig();
        }
        else if (type_ == TYPE_MANUAL)
        {
            frame_++;
            int num = apdat_.manualTexts_.Length;
            // Updat_manual runs on every frame while the last page is shown. SetManualPage builds
            // no text layout for that page.
            if (page_ == num - 1)
            {
                p_data.Updat_manual();
            }
            if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                page_ = (page_ - 1 + num) % num;
                SetManualPage();
            }
            else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                page_ = (page_ + 1) % num;
                SetManualPage();
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
            {
                //最後のページで閉じる
                if (page_ == num - 1)
                {
                    return Pop();
                }
                page_++;
                SetManualPage();
            }
            else if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
        }
        else if (type_ == TYPE_NEWS)
        {
            frame_++;
            // Left and right change pages only when there is more than one page.
            if (pagesNum_ > 1 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
            {
                page_ = (page_ - 1 + pagesNum_) % pagesNum_;
            }
            else if (pagesNum_ > 1 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
            {
                page_ = (page_ + 1) % pagesNum_;
            }
            else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
        }
        else if (type_ == TYPE_WAIT)
        {
            //wait_を数え終えたら閉じる
            return Pop();
        }
        else if (type_ == TYPE_DIALOG_SYSTEM)
        {
            frame_++;
            // Input is ignored until frame_ reaches 3.
            if (frame_ >= 3 && (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || apdat_.IsPushSoftLabel(2)))
            {
                return Pop();
            }
        }
        else if (type_ == TYPE_CLEARPOINT)
        {
            Update_clearPoint();
        }
        else if (type_ == TYPE_GET_NEWMENU)
        {
            //窓 63, 64 と同じく、出し終えたら決定か戻るで閉じる
            frame_++;
            if (frame_ > anime_getTable[anime_getTable.Length - 1] && (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || apdat_.IsPushSoftLabel(2)))
            {
                return Pop();
            }
        }
        else if (type_ == TYPE_MAPCHANGE)
        {
            return UpdateMapChange();
        }
        else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT || type_ == TYPE_CLERK_JOBOFFER)
        {
            return UpdateClerkInfo();
        }
        else if (type_ == TYPE_AREA_INFO_FROM_M)
        {
            frame_++;
            p_data.Area_update(this);
            if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
        }
        else if (IsStoreWindow())
        {
            return UpdateStoreWindow();
        }
        else if (IsMenuWindow())
        {
            return UpdateMenuWindow();
        }
        else if (IsClerkWindow())
        {
            return UpdateClerk();
        }
        else if ((type_ >= TYPE_PUMPKIN && type_ != TYPE_MENUPROVIDE) || type_ == TYPE_CLERK_ALL)
        {
            return Update3();
        }
        else
        {
            //まだ更新の無い窓は戻るで閉じる
            frame_++;
            if (apdat_.IsPushSoftLabel(2))
            {
                return Pop();
            }
        }
        return true;
    }

    //-----------------------------------------------------
    // 会話
    //-----------------------------------------------------
    bool UpdateTalk()
    {
        // Each select shows the next entry of textAry_. Example with three texts: the third select
        // pushes textIdx_ to 3, which closes the talk window. If nextIndex_ is above 0, it then
        // pushes the follow-up talk with the same argument.
        frame_++;
        if (!canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
        {
            return true;
        }
        textIdx_++;
        if (textIdx_ < textAry_.Length)
        {
            textLay_.SetText(textAry_[textIdx_]);
            return true;
        }
        //最後のページで閉じて、続きの会話があれば出す
        formMan_.Pop();
        if (nextIndex_ > 0)
        {
            return formMan_.Push(MakeTalkForm(nextIndex_, talkArg_));
        }
        return true;
    }

    //-----------------------------------------------------
    // ダイアログ（呼んだフォームへ select_ を返す）
    //-----------------------------------------------------
    bool UpdateDialog()
    {
        // Returns the chosen button index through Pop, or -1 when cancelled.
        int num = selectButtons_.Length;
        if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
        {
            select_ = (select_ - 1 + num) % num;
        }
        else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
        {
            select_ = (select_ + 1) % num;
        }
        else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
        {
            return Pop(select_);
        }
        else if (apdat_.IsPushSoftLabel(2))
        {
            return Pop(-1);
        }
        return true;
    }

    //-----------------------------------------------------
    // メニュー
    //-----------------------------------------------------
    public bool IsMenu()
    {
        // Menu types are the range from TYPE_MAIN_MENU to TYPE_SYSTEM_MENU plus TYPE_SAVE_MENU.
        return (type_ >= TYPE_MAIN_MENU && type_ <= TYPE_SYSTEM_MENU) || type_ == TYPE_SAVE_MENU;
    }

    // システムダイアログの下でも表示を続ける窓か
    public bool IsSkipWindow()
    {
        return type_ != TYPE_TALK && type_ != TYPE_DIALOG_SYSTEM && type_ != TYPE_WAIT && !IsMenu();
    }

    bool UpdateMenu()
    {
        // A dialog result is handled before any menu input and then dropped. Only result 0, the
        // first button, on the exit dialog terminates the form manager.
        if (dialog_ != null)
        {
            int result = dialog_.result_;
            dialog_ = null;
            if (result == 0 && dialogId_ == MENU_EXIT)
            {
                return formMan_.Terminate();
            }
            return true;
        }
        int num = menus_.Length;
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
            // Greyed items, those with a non-zero state, are ignored when selected.
            if (menus_[select_][1] != 0)
            {
                return true;
            }
            return OpenMenu(menus_[select_][0]);
        }
        else if (type_ == TYPE_MAIN_MENU && apdat_.IsPushSoftLabel(3))
        {
            return Push(MakeSaveMenu());
        }
        else if (apdat_.IsPushSoftLabel(2))
        {
            return Pop();
        }
        return true;
    }

    // 項目が名前の窓を開く
    bool OpenMenu(int menuId)
    {
        // An id with no case leaves the menu open and returns true. The exit case stores dialogId_
        // first, so UpdateMenu can recognise the dialog's result on a later frame.
        switch (menuId)
        {
            case MENU_MENU:
                return Push(new SubForm(TYPE_MENU_MENU));
            case MENU_LEADER:
                return Push(new SubForm(TYPE_LEADER_STUDY));
            case MENU_PUMPKIN:
                return Push(new SubForm(TYPE_PUMPKIN));
            case MENU_CLERKMANAGER:
                return Push(new SubForm(TYPE_CLERK_MANAGER));
            case MENU_INFO:
                return Push(new SubForm(TYPE_INFO_MENU));
            case MENU_SYSTEM:
                return Push(new SubForm(TYPE_SYSTEM_MENU));
            case MENU_MENUDVELOP:
                return Push(new SubForm(TYPE_MENU_DEVELOP));
            case MENU_MENUSET:
                return Push(new SubForm(TYPE_MENU_SET));
            case MENU_STOREINFO:
                return Push(new SubForm(TYPE_STORE_INFO_TOP));
            case MENU_AREA:
                return Push(new SubForm(TYPE_AREA_INFO_FROM_M));
            case MENU_DICTONARY:
                return Push(new SubForm(TYPE_RECIPE_DICTIONARY));
            case MENU_TARGET:
                return Push(new SubForm(TYPE_GUEST_INFOALL));
            case MENU_CLEARK_ALLINFO:
                return Push(new SubForm(TYPE_CLERK_ALL));
            case MENU_SAVE:
                return Push(MakeSaveMenu());
            case MENU_CONFIG:
                return Push(new SubForm(TYPE_CONFIG));
            case MENU_TUTORIAL:
                return Push(new SubForm(TYPE_MANUAL));
            case MENU_RANKING:
                return Push(new RankForm());
            case MENU_EXIT:
                dialogId_ = MENU_EXIT;
                return Push("ゲームを終了しますか？", BUTTONSTR_HAI_IIE, 1);
            case MENU_FOODSEARCH:
                return Push(new SubForm(TYPE_FOODSEARCH_PLACE));
        }
        return true;
    }

    // style 0:メイン 1:サブ 2:店員
    void DrawMenu(Graphics g, int style)
    {
        // Style 0 draws 112x24 buttons at a 26-pixel pitch, starting at x 4 and y 24, so item 2
        // sits at y 76. Each button registers the touch code 0x20000 | i, which SetTouchValue
        // turns into a selection plus a select-key click.
        if (menus_ == null)
        {
            return;
        }
        int num = menus_.Length;
        if (style == 0)
        {
            int x = 4;
            int y = 24;
            for (int i = 0; i < num; i++)
            {
                int id = menus_[i][0];
                int iy = y + i * 26;
                if (select_ == i)
                {
                    g.SetColor(SC_WINDOW_SELECT);
                }
                else
                {
                    g.SetColor(SC_WINDOW_WHITE);
                }
                g.FillRect(x, iy, 112, 24);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawRect(x, iy, 112, 24);
                // An icon is drawn only for ids smaller than MENU_ICON.Length.
                if (id < MENU_ICON.Length)
                {
                    apdat_.DrawSeb(g, x + 3, iy + 4, apdat_.resCom_.seb[AppData.RESCOM_SEB_MENU_ICON], apdat_.resCom_.img[AppData.RESCOM_IMG_MENU_ICON], MENU_ICON[id]);
                }
                g.SetColor(select_ == i ? SC_MAINMENU_SELECT : SC_MAINMENU_NOTSELECT);
                if (menus_[i][1] != 0)
                {
                    g.SetColor(SC_WINDOW_GRAY);
                }
                g.DrawString(MENU_STR[id], x + 24, iy + 6);
                GameView.AddTouch(g, 3, x, iy, 112, 24, 0x20000 | i);
            }
            return;
        }
        string title = string.Empty;
        if (type_ == TYPE_MENU_MENU)
        {
            title = MENU_STR[MENU_MENU];
        }
        else if (type_ == TYPE_INFO_MENU)
        {
            title = MENU_STR[MENU_INFO];
        }
        else if (type_ == TYPE_SYSTEM_MENU)
        {
            title = MENU_STR[MENU_SYSTEM];
        }
        else if (type_ == TYPE_SAVE_MENU)
        {
            title = MENU_STR[MENU_SAVE];
        }
        else if (style == 2)
        {
            title = MENU_STR[MENU_CLERKMANAGER];
        }
        // The window height grows by 22 pixels per item. Five items give 28 + 110 + 16 = 154.
        int[] ret = DrawWindow(g, 150, 28 + num * 22 + 16, title, 6, 4, 4, 0, WNDFLAG_BOX);
        int left = ret[WNDRET_BOX_LEFT] + 4;
        int top = ret[WNDRET_BOX_TOP] - 8;
        int width = ret[WNDRET_BOX_RIGHT] - ret[WNDRET_BOX_LEFT] - 8;
        for (int i = 0; i < num; i++)
        {
            int iy = top + i * 22;
            if (select_ == i)
            {
                g.SetColor(SC_WINDOW_SELECT);
                g.FillRect(left, iy, width, 20);
            }
            string label;
            if (type_ == TYPE_SAVE_MENU)
            {
                //セーブのスロット
                label = LT("ｽﾛｯﾄ<0>", menus_[i][1] + 1);
                g.SetColor(SC_WINDOW_BLACK);
            }
            else
            {
                label = MENU_STR[menus_[i][0]];
                g.SetColor(menus_[i][1] != 0 ? SC_WINDOW_GRAY : SC_WINDOW_BLACK);
            }
            g.DrawString(label, 120, iy + 4, 2);
            GameView.AddTouch(g, 3, left, iy, width, 20, 0x20000 | i);
        }
    }

    //-----------------------------------------------------
    // 店員情報（0:能力 1:スキル 2～:経験職業）
    //-----------------------------------------------------
    bool UpdateClerkInfo()
    {
        // scrollValue_ is the info page: 0 is abilities, 1 is skills, and later pages list past
        // jobs six to a page. page2_ picks the clerk. Example: ary1.Size() 7 gives 2 + ((6/6)+1) =
        // 4 pages. Integer division truncates toward zero, so an empty ary1 still gives 3 pages.
        frame_++;
        int clerkNum = 1;
        if (type_ == TYPE_CLERK_SELECT)
        {
            clerkNum = p_data.clerks_stock.Size();
        }
        else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_JOBOFFER)
        {
            clerkNum = ary2.Size();
        }
        int pageNum = 2 + ((ary1.Size() - 1) / 6 + 1);
        if (type_ == TYPE_CLERK_JOBOFFER)
        {
            pageNum = 2;
        }
        if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
        {
            scrollValue_ = (scrollValue_ - 1 + pageNum) % pageNum;
        }
        else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
        {
            scrollValue_ = (scrollValue_ + 1) % pageNum;
        }
        else if (clerkNum > 1 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
        {
            page2_ = (page2_ - 1 + clerkNum) % clerkNum;
            SetClerkWindowData(type_);
        }
        else if (clerkNum > 1 && canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
        {
            page2_ = (page2_ + 1) % clerkNum;
            SetClerkWindowData(type_);
        }
        else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
        {
            // In a job offer, select hires the shown clerk through AddNewClerk. The window closes
            // and then the clerk-get event runs.
            if (type_ == TYPE_CLERK_JOBOFFER)
            {
                //採用して控室へ
                data.ClerkData clerk = (data.ClerkData)ary2.ElementAt(page2_);
                p_data.AddNewClerk(clerk.id_);
                Pop();
                apdat_.ExecEvent(AppData.EVENT_CLERKGET);
                return true;
            }
            // On page 0 of the clerk selection, select assigns the shown restroom clerk to the
            // store and closes. Other pages go to SelectClerkInfo with the current page.
            if (type_ == TYPE_CLERK_SELECT && scrollValue_ == 0)
            {
                //控室から店へ配属
                int index = ((JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                p_data.SetClerkRestroomToStore(apdat_.clerkData_[index]);
                return Pop();
            }
            return SelectClerkInfo(scrollValue_);
        }
        else if (apdat_.IsPushSoftLabel(17))
        {
            //転職：この店員の転職する
            return SelectClerkInfo(2);
        }
        else if (apdat_.IsPushSoftLabel(2))
        {
            return Pop();
        }
        return true;
    }

    //-----------------------------------------------------
    // 店舗の切替
    //-----------------------------------------------------
    bool UpdateMapChange()
    {
        // The do-while loops skip empty store slots. They rely on at least one non-null entry in
        // now_store.
        int num = p_data.now_store.Length;
        if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
        {
            do
            {
                page_ = (page_ - 1 + num) % num;
            }
            while (p_data.now_store[page_] == null);
        }
        else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
        {
            do
            {
                page_ = (page_ + 1) % num;
            }
            while (p_data.now_store[page_] == null);
        }
        else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT))
        {
            // The window closes first. The map changes only when a different store was picked.
            Pop();
            if (page_ != apdat_.GetNowStoreIndex())
            {
                apdat_.ChangeMap(page_);
                apdat_.frmGame_.SetAllDraw();
            }
        }
        else if (apdat_.IsPushSoftLabel(2))
        {
            return Pop();
        }
        return true;
    }

    //-----------------------------------------------------
    // 遊び方
    //-----------------------------------------------------
    void SetManualPage()
    {
        frame_ = 0;
        // The last page returns before building a text layout; that page is handled by
        // Updat_manual instead.
        if (page_ >= apdat_.manualTexts_.Length - 1)
        {
            return;
        }
        int widthExtra = 0;
        // Non-Japanese text gets a layout 40 pixels wider, 190 instead of 150.
        if (!Jp())
        {
            widthExtra = 40;
        }
        textLay_ = new TextLayout();
        textLay_.SetSize(150f + widthExtra, 112f);
        textLay_.SetSpeed(3000);
        textLay_.SetColor(SC_WINDOW_BLACK);
        textLay_.SetLineSpace(4);
        textLay_.SetText(apdat_.manualTexts_[page_]);
    }

    //-----------------------------------------------------
    // 設定
    //-----------------------------------------------------
    bool UpdateConfig()
    {
        // The Japanese or English config tables are chosen by Jp(). All later indices, including
        // which row is speed or orientation, come from the chosen set.
        int[] values = CONFIG_VALUES;
        int[] maxs = CONFIG_VALUE_MAX;
        bool[] reverse = CONFIG_VALUE_REVERSE;
        int speed = CONFIG_SPEED;
        int orientation = CONFIG_ORIENTATION;
        if (!Jp())
        {
            values = CONFIG_EN_VALUES;
            maxs = CONFIG_EN_VALUE_MAX;
            reverse = CONFIG_EN_VALUE_REVERSE;
            speed = CONFIG_EN_SPEED;
            orientation = CONFIG_EN_ORIENTATION;
        }
        int num = values.Length;
        int add = 0;
        // Left and right only set the step. An up or down press in the same frame wins, and the
        // value is not changed.
        if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT))
        {
            add = -1;
        }
        else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT))
        {
            add = 1;
        }
        if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP))
        {
            select_ = (select_ - 1 + num) % num;
        }
        else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN))
        {
            select_ = (select_ + 1) % num;
        }
        else if (add != 0)
        {
            int v = GetTouchValue(values[select_], 0);
            if (select_ == orientation)
            {
                // Orientation toggles between -1 and the app's current orientation.
                v = (v == -1) ? app_.GetOrientation() : -1;
            }
            else if (maxs[select_] > 2)
            {
                //音量
                v = AppData.Clamp(v + add, 0, maxs[select_] - 1);
            }
            else
            {
                // Two-valued rows flip whichever direction is pressed. For the speed row, the flip
                // is refused while sysSave_.ints[9] is 0 and (v + reverse) % 2 is 0. With reverse
                // set, v 1 gives (1+1) % 2 = 0 and is refused.
                v = (v + 1) % 2;
                //クリアするまで高速は選べない
                if (select_ == speed && apdat_.sysSave_.ints[9] == 0 && ((v + (reverse[select_] ? 1 : 0)) % 2) == 0)
                {
                    return true;
                }
            }
            SetTouchValue(values[select_], v);
        }
        else if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) || apdat_.IsPushSoftLabel(2))
        {
            // Leaving by select or back always saves the system settings before closing.
            apdat_.SaveSystem();
            return Pop();
        }
        return true;
    }

    /// <summary>
    /// Draws one 28-pixel row per setting. Rows with more than two values show a number plus two
    /// step touch areas. Other rows show one highlighted cell per option. A reversed row flips the
    /// stored 0 or 1 before it is displayed and when its touch value is built.
    /// </summary>
    private void DrawConfig_en(Graphics g)
    {
        int[] ret = DrawWindow(g, 210, 210, "設定", 4, 4, 39, 80, WNDFLAG_BOX);
        int x = ret[WNDRET_BOX_LEFT] + 10;
        int y = ret[WNDRET_BOX_TOP] + 10;
        int setValLeft = x + 75;
        int setValRight = ret[WNDRET_BOX_RIGHT] - 10;
        int gyo_height = 28;
        for (int i = 0; i < CONFIG_EN_NAMES.Length; i++)
        {
            if (select_ == i)
            {
                g.SetColor(159, 189, 255);
                g.FillRect(x - 1, y - 1, 70, 14);
            }
            int i2 = x + 30;
            GameView.AddTouch(g, 6, -120, y - 6, 120 + i2, gyo_height, (1 << 17) | i);
            g.SetColor(30, 30, 30);
            g.DrawString(LT(CONFIG_EN_NAMES[i]), x, y);
            int j = GetTouchValue(CONFIG_EN_VALUES[i], 0);
            if (CONFIG_EN_VALUE_REVERSE[i])
            {
                j = (j + 1) % 2;
            }
            if (CONFIG_EN_VALUE_MAX[i] > 2)
            {
                g.DrawString(string.Empty + j, (setValLeft + setValRight) / 2, y, 2);
                GameView.AddTouch(g, 21, i2, y - 6, setValLeft + 20 - i2, gyo_height, (1 << 17) | i, TouchOption.Create().ExtendValues(65552));
                GameView.AddTouch(g, 20, setValRight - 20, y - 6, 240, gyo_height, (1 << 17) | i, TouchOption.Create().ExtendValues(65554));
            }
            else
            {
                for (int j2 = 0; j2 < CONFIG_EN_VALUE_NAMES[i].Length; j2++)
                {
                    // range[0] and range[1] are used as the left and right edges of option j2's
                    // cell.
                    int[] range = apdat_.GetEvenlyDivisionArea(setValLeft, setValRight, 2, j2, 2);
                    // For orientation, option 0 is highlighted when the stored value is -1, and
                    // option 1 otherwise.
                    bool slcFlg = (i == CONFIG_EN_ORIENTATION) ? ((j2 == 0) == (j == -1)) : (j == j2);
                    if (slcFlg)
                    {
                        g.SetColor(159, 189, 255);
                        g.FillRect(range[0], y - 1, range[1] - range[0], 14);
                    }
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT(CONFIG_EN_VALUE_NAMES[i][j2]), (range[0] + range[1]) / 2, y, 2);
                    int tv;
                    if (i == CONFIG_EN_ORIENTATION)
                    {
                        tv = (j2 == 0) ? -1 : app_.GetOrientation();
                    }
                    else
                    {
                        tv = j2;
                        if (CONFIG_EN_VALUE_REVERSE[i])
                        {
                            tv = (tv + 1) % 2;
                        }
                    }
                    GameView.AddTouch(g, 6, range[0] - 2, y - 6, range[1] - range[0] + 4, gyo_height, Tv(CONFIG_EN_VALUES[i], tv), TouchOption.Create().ExtendValues((1 << 17) | i));
                }
            }
            y += gyo_height;
        }
        y = GetBoxFooterY(ret[WNDRET_BOX_BOTTOM]);
        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
        // Help text is shown only for the currency, BGM and SE rows.
        if (select_ == CONFIG_EN_CURRENCY)
        {
            g.DrawString(LT("金額の表示単位を設定します"), ret[WNDRET_BOX_LEFT] + 15, y, 17);
        }
        else if (select_ == CONFIG_EN_BGM || select_ == CONFIG_EN_SE)
        {
            g.DrawString(LT("ゲーム中のボリュームを設定します"), ret[WNDRET_BOX_LEFT] + 15, y, 17);
        }
    }

    private void DrawConfig_lang(Graphics g)
    {
        // Draws the config at font size 10 and restores the previous size afterward.
        PushFontSize(g, 10);
        DrawConfig_en(g);
        BackFontSize(g);
    }

    //-----------------------------------------------------
    // タッチの値
    //-----------------------------------------------------
    public override int GetTouchValue(int type, int index)
    {
        // The upper 16 bits choose the field. For 0x00100000, page2_ 2 and select_ 5 encode as
        // 205, which SetTouchValue splits back with / 100 and % 100. Any code not listed goes to
        // the base class.
        switch (type & unchecked((int)0xffff0000))
        {
            case 0x00020000:
            case 0x000e0000:
                return select_;
            case 0x000d0000:
            case 0x00110000:
                return page_;
            case 0x00100000:
                return page2_ * 100 + select_;
            case 0x00140000:
                return data.Menu.menuSet_storeIndex;
            case 0x00150000:
                return udArrowCnt;
            case 0x00160000:
            case 0x00170000:
                return 0;
        }
        return base.GetTouchValue(type, index);
    }

    public override void SetTouchValue(int type, int value)
    {
        // Only the lower 16 bits of value are used. Codes not listed here go to the base class.
        switch (type & unchecked((int)0xffff0000))
        {
            case 0x00020000:
                //行の選択（メニューとダイアログはそのまま決定）
                select_ = value & 0xffff;
                // For menus and dialogs, touching a row also clicks select, so the row is chosen
                // in the same touch.
                if (IsMenu() || type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU)
                {
                    canvas_.KeyClick(MyCanvasBase.KEY_SELECT);
                }
                break;
            case 0x000d0000:
                //店舗アイコン
                page_ = value & 0xffff;
                canvas_.KeyClick(MyCanvasBase.KEY_SELECT);
                break;
            case 0x000e0000:
                // In the menu-set and menu-select windows, this code sets the static menu-set slot
                // instead of select_.
                if (type_ == TYPE_MENU_SET || type_ == TYPE_GUESTOLDER_MENUSELECT)
                {
                    //ﾒﾆｭｰｾｯﾄの枠
                    data.Menu.menuSet_index = value & 0xffff;
                    break;
                }
                select_ = value & 0xffff;
                break;
            case 0x00100000:
                page2_ = (value & 0xffff) / 100;
                select_ = (value & 0xffff) % 100;
                break;
            // Changing page_ through this code also resets page2_ and select_ to 0.
            case 0x00110000:
                page_ = value & 0xffff;
                page2_ = 0;
                select_ = 0;
                break;
            case 0x00140000:
                //メニューセットの店舗
                data.Menu.menuSet_storeIndex = value & 0xffff;
                break;
            case 0x00150000:
                //上下矢印を出し直す
                udArrowCnt = value & 0xffff;
                break;
            case 0x00160000:
            case 0x00170000:
                //パブリッシャーのボタン（何もしない）
                break;
            default:
                base.SetTouchValue(type, value);
                break;
        }
    }

    //-----------------------------------------------------
    // 下部のボタン
    //-----------------------------------------------------
    void Draw_btmMsg(Graphics g, string str, int y)
    {
        // Centred at x 120, with a touch area that clicks the select key.
        Draw_btmMsg_touch(g, str, 120, y, true, true, -1);
    }

    void Draw_btmMsg(Graphics g, string str, int x, int y)
    {
        // Drawn at the given x with no touch area.
        Draw_btmMsg_touch(g, str, x, y, true, false, -2);
    }

    void Draw_btmMsg(Graphics g, string str, int y, bool active, bool touch)
    {
        Draw_btmMsg_touch(g, str, 120, y, active, touch, -1);
    }

    // index -1:決定キー -2:タッチなし それ以外:0x20000|index
    void Draw_btmMsg_touch(Graphics g, string str, int x, int y, bool active, bool touch, int index)
    {
        // The box is the text width plus 20, centred on x. Index -1 registers touch value 20, and
        // any other index except -2 registers 0x20000 | index. The touch area is the box enlarged
        // by DLGSEL_TRECT[0].
        Font font = g.GetFont(null);
        int w = font.StringWidth(LT(str)) + 20;
        int left = x - w / 2;
        g.SetColor(active ? SC_WINDOW_SELECT : SC_WINDOW_WHITE);
        g.FillRect(left, y - 1, w, 17);
        g.SetColor(SC_WINDOW_BLACK);
        g.DrawRect(left, y - 1, w, 17);
        g.DrawString(str, x, y + 2, 2);
        if (!touch || index == -2)
        {
            return;
        }
        int value = (index == -1) ? 20 : (0x20000 | index);
        GameView.AddTouch(g, 4, left + DLGSEL_TRECT[0][0], y - 1 + DLGSEL_TRECT[0][1], w + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3], value);
    }

    //-----------------------------------------------------
    // 星・ハート・家具
    //-----------------------------------------------------
    void Draw_star(Graphics g, int x, int y, int rank, int space)
    {
        // Draws rank stars, each offset by space pixels; a rank of 0 or less draws none.
        for (int i = 0; i < rank; i++)
        {
            apdat_.DrawSeb(g, x + i * space, y, apdat_.resCom_.seb[AppData.RESCOM_SEB_STAR00], apdat_.resCom_.img[AppData.RESCOM_IMG_STAR00], 0);
        }
    }

    public static void Draw_heart(Graphics g, int x, int y, int level)
    {
        Draw_heart(g, x, y, level, false);
    }

    // region true:地域人口 false:店舗人気
    public static void Draw_heart(Graphics g, int x, int y, int level, bool region)
    {
        // Uses frame 0 of the heart sprite for region population and frame 1 for store popularity.
        AppData apdat = AppData.GetInstance();
        //人気の無いところには出さない
        if (level <= 0)
        {
            return;
        }
        apdat.DrawSeb(g, x, y, apdat.resCom_.seb[AppData.RESCOM_SEB_HEART], apdat.resCom_.img[AppData.RESCOM_IMG_HEART], region ? 0 : 1);
    }

    void Draw_furnitureSet(Graphics g, int x, int y, FurnitureSet fs, game.SetMath s)
    {
        //テーブルと椅子
        int size = fs.setSize_;
        g.SetColor(Graphics.GetColorOfRGB(190, 140, 90));
        g.FillRect(x, y + 8, 16 * size, 16);
        g.SetColor(Graphics.GetColorOfRGB(120, 80, 40));
        g.DrawRect(x, y + 8, 16 * size, 16);
        for (int i = 0; i < size; i++)
        {
            g.FillRect(x + 16 * i + 4, y, 8, 6);
            g.FillRect(x + 16 * i + 4, y + 26, 8, 6);
        }
    }

    //-----------------------------------------------------
    // 英語の説明
    //-----------------------------------------------------
    void DrawEnExplainNotes(Graphics g, Menu menu, Food food)
    {
        // The explanation link is drawn only in non-Japanese mode and only when the menu's or
        // food's en_explain_ is not empty. The menu is used when it is non-null.
        if (Jp())
        {
            return;
        }
        string ex = (menu != null) ? menu.en_explain_ : food.en_explain_;
        if (StringEx.Length(ex) == 0)
        {
            return;
        }
        g.SetColor(SC_WINDOW_BLUE);
        g.DrawString(LT("#:説明"), 226, 44, 4);
        GameView.AddTouch(g, 3, 170, 36, 60, 20, 11);
    }

    void DrawEnExplainEf(Graphics g)
    {
        // Draws only on explanation windows while enExplainDispCnt is positive. The frame is
        // enlarged by the count on every side, so a count of 4 widens it by 8 pixels. It shrinks
        // by one each frame.
        if (enExplainDispCnt <= 0 || (type_ != TYPE_MENU_EXPLAIN && type_ != TYPE_FOOD_EXPLAIN))
        {
            return;
        }
        enExplainDispCnt--;
        g.SetColor(SC_WINDOW_SELECT);
        g.DrawRect(ENEXPLAIN_POS[0] - enExplainDispCnt, ENEXPLAIN_POS[1] - enExplainDispCnt, ENEXPLAIN_POS[2] + enExplainDispCnt * 2, ENEXPLAIN_POS[3] + enExplainDispCnt * 2);
    }

    // 説明を開いたら true
    bool DispEnExplain(Menu menu, Food food)
    {
        // #キーで説明
        if (Jp() || !canvas_.CheckKeyPulse(2048))
        {
            // Nothing opens in Japanese mode or without a fresh press of key 2048.
            return false;
        }
        string ex = (menu != null) ? menu.en_explain_ : food.en_explain_;
        if (StringEx.Length(ex) == 0)
        {
            return false;
        }
        // Opens a menu explanation when menu is non-null, or a food explanation otherwise, passing
        // that item's id_. It also starts a five-frame highlight.
        SubForm form = new SubForm((menu != null) ? TYPE_MENU_EXPLAIN : TYPE_FOOD_EXPLAIN, (menu != null) ? menu.id_ : food.id_);
        enExplainDispCnt = 5;
        Push(form);
        return true;
    }

    //-----------------------------------------------------
    // 描画の連結（どのピースも描かない窓）
    //-----------------------------------------------------
    private void _draw1_2(Graphics g)
    {
        // The menu graph, develop and select types draw through DrawMenuWindow. Every other type
        // continues to _draw2.
        if (type_ == TYPE_MENU_GRAPH || type_ == TYPE_MENU_DEVELOP || type_ == TYPE_MENU_DEVELOP_FINISH
            || type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT)
        {
            DrawMenuWindow(g);
        }
        else
        {
            _draw2(g);
        }
    }

    private void _draw2_1(Graphics g)
    {
        // The store-start, area-start, TV-news and mask-clerk types draw no window at all. Types
        // from TYPE_TABLE_CHANGE to TYPE_SETLAYOUT get a plain window plus the store window.
        // Everything else continues to _draw2_2.
        if (type_ == TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M)
        {
            p_data.Area_draw(g, this);
            GameView.AddTouch(4, 0x16, TouchOption.Create(2));
        }
        else if (type_ == TYPE_FOODSEARCH_MAIN)
        {
            DrawPlainWindow(g);
            p_data.Draw_fs(g);
        }
        else if (type_ == TYPE_STORE_START || type_ == TYPE_AREA_START || type_ == TYPE_TVNEWS || type_ == TYPE_MASKCLERK)
        {
            //窓を出さない演出
        }
        else if (type_ >= TYPE_TABLE_CHANGE && type_ <= TYPE_SETLAYOUT)
        {
            DrawPlainWindow(g);
            DrawStoreWindow(g);
        }
        else
        {
            _draw2_2(g);
        }
    }

    // 題名だけの窓（中身の描画はそれぞれの窓の仕事）
    void DrawPlainWindow(Graphics g)
    {
        // Types with no case keep an empty title. Every type gets the same 222x180 window and
        // inner box plus the same background touch entry.
        string title = string.Empty;
        switch (type_)
        {
            case TYPE_MENU_GRAPH:
                title = "ﾒﾆｭｰｸﾞﾗﾌ";
                break;
            case TYPE_MENU_DEVELOP:
            case TYPE_MENU_DEVELOP_FINISH:
            case TYPE_MDEV_MENU_SELECT:
                title = MENU_STR[MENU_MENUDVELOP];
                break;
            case TYPE_MENU_SELECT:
                title = "ﾒﾆｭｰ選択";
                break;
            case TYPE_TABLE_CHANGE:
                title = "ﾃｰﾌﾞﾙ変更";
                break;
            case TYPE_PAYSALARY:
            case TYPE_PAYSALARY_LIST:
                title = "給料";
                break;
            case TYPE_FOODSEARCH_PLACE:
            case TYPE_FOODSEARCH_MAIN:
            case TYPE_FOODSEARCH_LIST:
                title = MENU_STR[MENU_FOODSEARCH];
                break;
            case TYPE_STORE_INFO:
                title = MENU_STR[MENU_STOREINFO];
                break;
            case TYPE_GUEST_INFOALL:
                title = MENU_STR[MENU_TARGET];
                break;
            case TYPE_SETLAYOUT:
                title = "ﾘﾌｫｰﾑ";
                break;
        }
        apdat_.DrawWindow(g, 222, 180, 0, title);
        apdat_.DrawBox(g, 15, 60, 225, 200);
        GameView.AddTouch(4, 0x16, TouchOption.Create(2));
    }
}
}
