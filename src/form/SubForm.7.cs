namespace form {
public partial class SubForm : MyFormBase {
bool Update3() {
  FormManager formMan = FormManager.GetInstance();
  if (type_ == TYPE_PUMPKIN) {
    frame_++;
    int[] item = (int[])p_data.pumpkin_sellItem.ElementAt(select_);
    data.Food food = apdat_.food_[item[0]];
    if (DispEnExplain(null, food)) {
      return false;
    }
    // グレーアウトするかどうか
    // 何も品物の残りがないかどうか
    bool go_on = false;
    for (int i = 0; i < p_data.pumpkin_sellItem.Size(); i++) {
      int[] d = (int[])p_data.pumpkin_sellItem.ElementAt(i);
      if (d[1] > 0) {
        go_on = true;
        break; //いつからか無駄なループが残ってたので抜ける,,,
      }
    }
    if (!go_on) {             
      formMan.Pop();//売り場を抜けて、店の再建設処理
      apdat_.ExecEvent(72, null, null);
      return true;
    }
    //
    int num = p_data.pumpkin_sellItem.Size();
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
      select_ = (select_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
      select_ = (select_ + 1) % num;
    }
    const int SHOW_MAX = 6;
    if (scrollValue_ > select_) {
      scrollValue_= select_;
    }
    if (scrollValue_ + SHOW_MAX <= select_) {
      scrollValue_ = select_ - SHOW_MAX + 1;            
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {//直接買い取り反映		
      int price = food.price_;
      if (item[1] == 0) {
        // ここには来ない			
      } else {
        if (apdat_.save_.lngs[0] < price) {
          return Push(MakeDialog("資金が足りません"));
        }
        if (food.haveNum_ >= MENUSET_TOPINDEX) {
          return Push(MakeDialog("それ以上所持できません"));
        }
        apdat_.ExecEvent(71, null, null);
        apdat_.SubMoney(price, 4);
        data.Food.FindFood(food);
        item[1] -= 1;
        food.sellNew_ = false;
      }        
    } else if (apdat_.IsPushSoftLabel(2)) {
      formMan.Pop();
      //売り場を抜けて、店の再建設処理        
      //店内アイコン更新        
      formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
      for (int i = 0; i < apdat_.food_.Length; i++) {
        apdat_.food_[i].sellNew_ = false;
      }
      apdat_.ExecEvent(173, null, null);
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
    int num = ary1.Size();
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)) {
      p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ - 1 + num) % num;
    }
    if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)) {
      p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ + 1) % num;
    }
    data.Recipe recipe =
      (data.Recipe)ary1.ElementAt(p_data.subWindow_recipeSelect_);
    data.Menu menu = apdat_.menu_[recipe.new_menu_];
    if (DispEnExplain(menu, null)) {
      return false;
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      // New済を更新
      formMan.Pop();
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
    select_ = scrollValue_;
    // ページ選択
    int savePage = page_;
    int saveSelect = select_;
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
    if (select_ >= numSelect) {
      select_ = 0;
      scrollValue_ = 0;
    }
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
      if (select_ == 1 && page_ != 0) {//店へ        
        apdat_.ChangeMap(page_ - 1);
        apdat_.frmGame_.SetAllDraw();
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
        panel.MainPanel namePanel = new panel.MainPanel("ﾚｽﾄﾗﾝの名前",
          apdat_.frmTitle_.newGameName_, 7 * 2);
        namePanel.Show(canvas_, OnFinishMethod_SetNewGameName);
      } else if (select_ == 1) {
        // 特になし
      } else if (select_ == 2) {
        // 開始
        try {
          apdat_.NewGame((apdat_).frmTitle_.selectSave_, apdat_.frmTitle_.newGameName_);					
          formMan_.ChangeCurrentForm((apdat_).frmGame_, false);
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
    if (frame_ == TYPE_AREA_START) {
      apdat_.PlaySe(13);
    }
    if (canvas_.CheckKeyPulse(MyCanvasBase.KEY_SELECT) ||
      (bririlin.common.cfg.Config.DEBUG_CMD &&
      canvas_.CheckKeyState(MyCanvasBase.KEY_DEBUG_F1))) {
      if (frame_ < anime_menuProvide[anime_menuProvide.Length - 1]) {
        if (frame_ <= TYPE_AREA_START) {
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
      Pop();
    } else if (apdat_.IsPushSoftLabel(2)) {
      Pop();
    }
  }
  return true;
}
void ScrollControl(int num, int showMax) {
  if (num <= 0) { return; }
  if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)) {
    select_ = (select_ - 1 + num) % num;
  } else if (canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)) {
    select_ = (select_ + 1) % num;
  }
  ScrollUpdate(num, showMax);
}
public void ScrollUpdate(int num, int showMax) {
  ScrollUpdate(num, showMax, select_);
}
public void ScrollUpdate(int num, int showMax, int value) {
  if (num <= 0) { return; }
  if (value >= scrollValue_ + showMax) {
    scrollValue_ = value - (showMax - 1);
  }
  if (value < scrollValue_) {
    scrollValue_ = value;
  }
}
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
}
}
