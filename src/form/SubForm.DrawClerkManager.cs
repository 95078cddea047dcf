/*
 * Draws the clerk-related screens of the sub-form, choosing a branch by type_. The branches are
 * the clerk manager (store and break-room slot grids, a detail panel and a context menu), the
 * job-change browser, the learned-skill list and the menu information page; any other type is
 * passed on to _draw1_2. Each branch reads player state from p_data and resources from apdat_, and
 * reads the form's paging fields page_, page2_, select_ and scrollValue_ without assigning them.
 * Touch regions are registered with GameView.AddTouch in the same pass that draws the items, often
 * with the item index OR'ed into the tag value, so hit areas follow what is drawn this frame. Each
 * PushFontSize is paired with BackFontSize, and each ClipRect with PopClip.
 */
using java.lang;
using data;
using game;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;

namespace form {

  /// <summary>
  /// サブフォーム
  /// </summary>
  public partial class SubForm : MyFormBase {


    #region 店員管理
    /// <summary>
    /// 店員管理
    /// </summary>
    private void _draw1_1(Graphics g) {

      // The position scratch variables all start at zero and are reassigned before each use below;
      // yoffset_ is shared by several loops as the current row's y.
      int dummy=0;
      int x_ = 0;
      int y_ = 0;
      int x2_ = 0;
      int yoffset_=dummy;
      x2_=dummy;
      y_=dummy;
      x_=dummy;


      // The font captured here is used only in the menu information branch, to measure text widths
      // for centring the non-Japanese stock line.
      Font font=g.GetFont();

      // Clerk manager: the left column lists stores and the break room, and the right side shows
      // the slots of whichever entry page_ points at.
      if(type_==TYPE_CLERK_MANAGER) {

        apdat_.DrawWindow(g, 222, 205, 0, "店員ﾏﾈｰｼﾞｬｰ");

        // 選択中の店員（仮）
        int[] disp_menu=(int[])(p_data.clerkM_menu.ElementAt(page_));
        // -1 means no clerk; it stays -1 when nothing is selected or the selected slot holds -1
        // (empty).
        int select_clerk=-1;

        // 選択中の店員
        if(disp_menu[0]==0&&disp_menu[1]<=2) {
          data.Store st=p_data.now_store[disp_menu[1]];
          if(page2_==1) {
            select_clerk=st.clerk_kitchen[select_];
          }
          else if(page2_==2) {
            select_clerk=st.clerk_hall[select_];
          }
        }
        else if(disp_menu[0]==1&&page2_!=0&&select_<p_data.clerks_stock.Size()) {
          select_clerk=((JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
        }


        // ﾒﾆｭｰ一覧
        x_=18;
        // Left menu frame: two 1-pixel outlines in different colours, then a fill inset by 2
        // pixels.
        y_=50;
        g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
        g.DrawRect(x_, y_, 53, 130);
        g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
        g.DrawRect(x_+1, y_+1, 51, 128);
        g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
        g.FillRect(x_+2, y_+2, 50, 127);


        // offsetY lifts the list so the first row sits at y 86-18=68; with space 12 each row steps
        // 16+12=28 pixels.
        int offsetX=0;	// selectFlag表示のための相対位置
        int offsetY=-18;
        int space=12;
        x_=46+offsetX;
        y_=86+offsetY;

        // Runs once per menu entry; OR with zero leaves the incremented counter unchanged.
        for(int i=0;i<p_data.clerkM_menu.Size();i=(i+1)|0) {
          disp_menu=(int[])(p_data.clerkM_menu.ElementAt(i));

          string str;
          if(disp_menu[0]==0) {
            // The label shows a 1-based store number: disp_menu {0,1} gives "2号店".
            str=LT("<0>号店", disp_menu[1]+1);
          }
          else {
            str="控室";
          }
          // Row y from the index, e.g. row 2 lands at 68+28*2=124.
          yoffset_=y_+(16+space)*i;

          // 日本語フォント拡大対応
          if(MyFormBase.Jp()==true) {

            // The current page_ row gets a pink 44x14 bar spanning x_-23 to x_+21 and white text;
            // the cursor sprite appears only on the base page (page2_==0).
            if(page_==i) {
              g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
              g.FillRect(x_-23, yoffset_-1, 44, 14);
              g.SetColor(SC_WINDOW_WHITE);
              g.DrawString(str, x_, yoffset_, Graphics.TOP|Graphics.HCENTER);

              // 基本ページならカーソル表示
              if(page2_==0)apdat_.resCom_.seb[31].Draw(g, x_-27, yoffset_+6, apdat_.resCom_.img, -1);

            }
            else {
              g.SetColor(SC_WINDOW_BLACK);
              g.DrawString(str, x_, yoffset_, Graphics.TOP|Graphics.HCENTER);
            }
          }
          // 日本語以外はフォント拡大
          else {

            // Non-Japanese store rows use font size 10 and a 1-pixel drop; the break-room row uses
            // size 8 and a 2-pixel drop.
            int y_offset=10;
            int dy=1;
            if(disp_menu[0]!=0) {
              y_offset=8;
              dy=2;
            }


            PushFontSize(g, y_offset);
            if(page_==i) {
              g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
              g.FillRect(x_-23, yoffset_-1, 44, 14);
              g.SetColor(SC_WINDOW_WHITE);
              g.DrawString(str, x_, yoffset_+dy, Graphics.TOP|Graphics.HCENTER);

              // 基本ページならカーソル表示
              if(page2_==0)apdat_.resCom_.seb[31].Draw(g, x_-27, yoffset_+6, apdat_.resCom_.img, -1);

            }
            else {
              g.SetColor(SC_WINDOW_BLACK);
              g.DrawString(str, x_, yoffset_+dy, Graphics.TOP|Graphics.HCENTER);
            }
            // Restores the font size pushed above so later text is unaffected.
            BackFontSize(g);
          }
          // Menu rows are not touchable while the context menu is open (page2_==3).
          if(page2_!=3) {
            int w2=50;
            int h2=10;
            // The hit area is widened by w2 and h2: 94x24 pixels, starting 55 pixels left of the
            // text centre; the low bits of the tag carry the row index i.
            GameView.AddTouch(g, 27, x_-23-w2/2-30, yoffset_-1-h2/2, 44+w2, 14+h2, 0x110000|(0+i));
          }

        }



        // 対象店舗
        disp_menu=(int[])(p_data.clerkM_menu.ElementAt(page_));
        // The kitchen panel is drawn only for store entries; it is one row of slots.
        if(disp_menu[0]==0) {
          x_=75;
          y_=50;
          g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
          g.DrawRect(x_, y_, 147, 51);
          g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
          g.DrawRect(x_+1, y_+1, 145, 49);
          g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
          g.FillRect(x_+2, y_+2, 144, 48);
          // The same header strip and DrawSeb frame pattern recur for the hall (frame 2) and break
          // room (frame 0) headers.
          g.DrawImage(apdat_.resCom_.img[100], x_+1, y_+1, 0, 0, 146, 17);
          apdat_.DrawSeb(g, x_+4, y_+3, apdat_.resCom_.seb[34], apdat_.resCom_.img[102], 1);
          data.Store st=p_data.now_store[disp_menu[1]];
          int[] clerk_=st.clerk_kitchen;


          int temp_x_=x_;
          y_=y_+21;


          // Kitchen slots sit 21 pixels apart from temp_x_+28, so slot 2 is at 75+28+42=145.
          for(int i=0;i<clerk_.Length;i=(i+1)|0) {
            apdat_.DrawSeb(g, temp_x_+16, y_+18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);


            x_=temp_x_+28+i*21;
            g.DrawImage(apdat_.resCom_.img[104], x_, y_);


            // 選択状態なら背景を変える
            if((page2_==1&&i==select_)||(page2_==3&&p_data.s1_page2==1&&i==p_data.s1_aryIndex)) {
              // A slot is highlighted when it is the cursor slot on the kitchen page, or when it
              // is the slot the context menu was opened from (s1_page2==1 and s1_aryIndex).
              g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
              g.FillRect(x_+1, y_+1, 18, 23);
            }
            if(page2_!=3) {
              int w2=20;
              int h2=20;
              // Tag offsets keep the groups apart: kitchen slots add 100 to the index, hall slots
              // 200 and break-room slots 500.
              GameView.AddTouch(g, 27, x_+1-w2/2, y_+1-h2/2, 18+w2, 23+h2, 0x100000|(100+i));
            }

            int clerk_index=clerk_[i];
            // -1 marks an empty slot, drawn with a placeholder image.
            if(clerk_index==-1) {
              g.DrawImage(apdat_.resCom_.img[103], x_+6, y_+5);
            }
            else {
              ClerkData clerkData=apdat_.clerkData_[clerk_index];
              // The slot under an open context menu draws its clerk 4 pixels higher inside a
              // taller clip that starts 24 pixels above the slot, so the raised sprite is not cut
              // off.
              if(page2_==3&&p_data.s1_page2==1&&i==p_data.s1_aryIndex) {
                g.ClipRect(x_, y_-24, 20, 41, true);
                HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27-4, clerkData.id_, 0, 1, 2, false, clerkData.job_);
                g.PopClip();
              }
              else if(page2_==1&&i==select_) {}
              else if(clerk_index==p_data.s1_clerkId) {
                // The carried clerk (s1_clerkId) blinks: visible while frame_%20 is 0 to 9, hidden
                // for 10 to 19. The cursor slot is skipped in this loop and drawn after it.
                if(frame_%20<10) {
                  g.ClipRect(x_, y_+1, 20, 16, true);
                  HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27, clerkData.id_, 0, 1, 2, false, clerkData.job_);
                  g.PopClip();
                }
              }
              else {
                // The 20x16 clip keeps the sprite inside the slot frame.
                g.ClipRect(x_, y_+1, 20, 16, true);
                HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27, clerkData.id_, 0, 1, 2, false, clerkData.job_);
                g.PopClip();
              }
              // Each occupied slot shows its clerk's lvUp_num_ below the sprite.
              apdat_.DrawNumImage(g, 7, clerkData.lvUp_num_, x_+10, y_+19, 1, 18);


              // 新ﾏｰｸ
              if(clerkData.new_) {
                g.DrawImage(apdat_.resCom_.img[91], x_-2, y_+17);
              }
            }



          }

          // The cursor slot is drawn after the loop so its raised sprite overlaps neighbouring
          // slots; select_ 3 gives x 75+28+63=166.
          if(page2_==1) {
            x_=temp_x_+28+select_*21;


            // The carried clerk takes priority as a preview of the drop; without one, the slot's
            // own occupant is shown.
            int index=p_data.s1_clerkId;
            if(p_data.s1_clerkId!=-1) {
              index=p_data.s1_clerkId;
            }
            else {
              index=clerk_[select_];
            }

            // 選択中の店員
            if(index!=-1) {
              ClerkData clerkData=apdat_.clerkData_[index];
              g.ClipRect(x_, y_-24, 20, 41, true);
              HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27-4, clerkData.id_, 0, 1, 2, false, clerkData.job_);
              // While carrying, img 98 is drawn over the raised clerk; otherwise the seb 32 cursor
              // is drawn.
              if(p_data.s1_clerkId!=-1) {
                g.DrawImage(apdat_.resCom_.img[98], x_+4, y_-13);
              }
              else {
                apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12, apdat_.resCom_.img, -1);
              }
              g.PopClip();
            }
            // 選択が店員じゃない場合
            // 新規追加用ｶｰｿﾙ
            else {
              // An empty cursor slot gets the cursor 4 pixels lower, since there is no raised
              // sprite.
              apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12+4, apdat_.resCom_.img, -1);
            }

          }
        }

        // 対象店舗（ホール側）
        if(disp_menu[0]==0) {
          x_=75;
          y_=103;
          g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
          g.DrawRect(x_, y_, 147, 77);
          g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
          g.DrawRect(x_+1, y_+1, 145, 75);
          g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
          g.FillRect(x_+2, y_+2, 144, 74);
          g.DrawImage(apdat_.resCom_.img[100], x_+1, y_+1, 0, 0, 146, 17);
          apdat_.DrawSeb(g, x_+4, y_+3, apdat_.resCom_.seb[34], apdat_.resCom_.img[102], 2);
          data.Store st=p_data.now_store[disp_menu[1]];
          int[] clerk_=st.clerk_hall;


          int temp_x_=x_;
          y_=y_+22;

          for(int i=0;i<clerk_.Length;i=(i+1)|0) {

            // Five slots per row, 27 pixels per row: hall slot 7 is column 2 (x 145) and row 1 (y
            // 103+21+27=151).
            x_=temp_x_+28+(i%5)*21;
            y_=103+21+(int)System.Math.Floor((float)i/5)*27;
            g.DrawImage(apdat_.resCom_.img[104], x_, y_);

            // 選択状態なら背景を変える
            if((page2_==2&&i==select_)||(page2_==3&&p_data.s1_page2==2&&i==p_data.s1_aryIndex)) {
              g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
              g.FillRect(x_+1, y_+1, 18, 23);
            }
            if(page2_!=3) {
              int w=20;
              int h=20;
              GameView.AddTouch(g, 27, x_+1-w/2, y_+1-h/2, 18+w, 23+h, 0x100000|(200+i));
            }

            int index=clerk_[i];
            // On the hall page the cursor slot takes the carried clerk's id, so an empty cursor
            // slot with a carried clerk is drawn as occupied.
            if(page2_==2&&i==select_&&p_data.s1_clerkId!=-1) {
              index=p_data.s1_clerkId;
            }

            // 店員なし
            if(index==-1) {
              g.DrawImage(apdat_.resCom_.img[103], x_+6, y_+5);

              // 新規用
              if(page2_==2&&i==select_) {
                apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12+4, apdat_.resCom_.img, -1);
              }
            }
            else {
              ClerkData clerkData=apdat_.clerkData_[index];
              // Every occupied hall slot uses the tall clip; the raise and blink cases mirror the
              // kitchen loop.
              g.ClipRect(x_, y_-24, 20, 41, true);
              if(page2_==3&&p_data.s1_page2==2&&i==p_data.s1_aryIndex) {
                HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27-4, clerkData.id_, 13, 1, 1, false, clerkData.job_);
              }
              else if(page2_==2&&i==select_) {}
              else if(index==p_data.s1_clerkId) {
                if(frame_%20<10) {
                  HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27, clerkData.id_, 13, 1, 1, false, clerkData.job_);
                }
              }
              else {
                HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27, clerkData.id_, 13, 1, 1, false, clerkData.job_);
              }
              g.PopClip();
              apdat_.DrawNumImage(g, 7, clerkData.lvUp_num_, x_+10, y_+19, 1, 18);


              // 新ﾏｰｸ
              if(clerkData.new_) {
                g.DrawImage(apdat_.resCom_.img[91], x_-2, y_+17);
              }

            }

            // 改行部分表示
            if(i%5==0) {
              // Drawn at the first slot of each row (i%5==0), plus once more after the loop at the
              // last row's y.
              apdat_.DrawSeb(g, temp_x_+16, y_+18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
            }

          }

          // 改行部分表示
          apdat_.DrawSeb(g, temp_x_+16, y_+18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);



          // Redraws the cursor hall slot on top; select_ 6 maps to column 1, row 1.
          if(page2_==2) {
            x_=temp_x_+28+(select_%5)*21;
            y_=103+21+(int)System.Math.Floor((float)select_/5)*27;


            // Same priority as the kitchen: the carried clerk is previewed, otherwise the slot's
            // occupant.
            int index=p_data.s1_clerkId;
            if(p_data.s1_clerkId!=-1) {
              index=p_data.s1_clerkId;
            }
            else {
              index=clerk_[select_];
            }

            // 選択中の店員
            if(index!=-1) {
              ClerkData clerkData=apdat_.clerkData_[index];
              g.ClipRect(x_, y_-24, 20, 41, true);
              HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27-4, clerkData.id_, 13, 1, 1, false, clerkData.job_);
              if(p_data.s1_clerkId!=-1) {
                g.DrawImage(apdat_.resCom_.img[98], x_+4, y_-13);
              }
              else {
                apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12, apdat_.resCom_.img, -1);
              }
              g.PopClip();
            }
            // 選択が店員じゃない場合
            // 新規追加用ｶｰｿﾙ
            else {
              apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12+4, apdat_.resCom_.img, -1);
            }



          }

        }

        // 控室
        if(disp_menu[0]==1) {
          // The break-room panel lists clerks_stock in a scrolling grid of five columns and four
          // visible rows.
          x_=75;
          y_=50;
          g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
          g.DrawRect(x_, y_, 147, 130);
          g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
          g.DrawRect(x_+1, y_+1, 145, 128);
          g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
          g.FillRect(x_+2, y_+2, 144, 127);


          // スクロール
          if(page2_!=3) {
            // The row count rounds up: 12 clerks give (12+4)/5=3 rows, with 4 rows visible. The
            // bar is hidden while the context menu is open.
            apdat_.DrawVerticalScroll3(g, 225, 71, 4, 107, scrollValue_, (p_data.clerks_stock.Size()+4)/5, 4);
          }


          g.DrawImage(apdat_.resCom_.img[100], x_+1, y_+1, 0, 0, 146, 17);
          apdat_.DrawSeb(g, x_+4, y_+3, apdat_.resCom_.seb[34], apdat_.resCom_.img[102], 0);

          int temp_x_=x_;

          for(int i=0;i<p_data.clerks_stock.Size();i=(i+1)|0) {
            // stockｽｸﾛｰﾙ分
            int disp_i=i-scrollValue_*5;
            if(disp_i<0)continue;
            if(disp_i>=20)break;


            // Stock entries are boxed JInteger clerk indices.
            int index=((JInteger)p_data.clerks_stock.ElementAt(i)).IntValue();


            x_=temp_x_+28+(disp_i%5)*21;
            y_=50+21+(int)System.Math.Floor((float)disp_i/5)*27;
            g.DrawImage(apdat_.resCom_.img[104], x_, y_);

            // 選択状態なら背景を変える
            if((page2_==5&&i==select_)||(page2_==3&&p_data.s1_page2==5&&i==p_data.s1_aryIndex)) {
              g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
              g.FillRect(x_+1, y_+1, 18, 23);
            }
            if(page2_!=3) {
              int w=20;
              int h=20;
              // The tag uses the full list index i, not the on-screen disp_i, so scrolling does
              // not change which entry a region refers to.
              GameView.AddTouch(g, 27, x_+1-w/2, y_+1-h/2, 18+w, 23+h, 0x100000|(500+i));
            }

            // 店員なし
            if(index==-1) {
              g.DrawImage(apdat_.resCom_.img[103], x_+6, y_+5);
              if(page2_==1&&i==select_) {
                apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12+4, apdat_.resCom_.img, -1);
              }
            }
            else {
              ClerkData clerkData=apdat_.clerkData_[index];
              g.ClipRect(x_, y_-24, 20, 41, true);
              if(page2_==3&&p_data.s1_page2==5&&i==p_data.s1_aryIndex) {
                // Break-room sprites pass the clerk's own jobInfo_ where the store panels pass
                // fixed values.
                HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27-4, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
              }
              else if(page2_==5&&i==select_) {}
              else {
                if(index==p_data.s1_clerkId) {
                  if(frame_%20<10) {
                    HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                  }

                }
                else {
                  HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                }
              }
              g.PopClip();
              apdat_.DrawNumImage(g, 7, clerkData.lvUp_num_, x_+10, y_+19, 1, 18);

              // 新ﾏｰｸ
              if(clerkData.new_) {
                g.DrawImage(apdat_.resCom_.img[91], x_-2, y_+17);
              }
            }

            // 改行部分表示
            if(i%5==0) {
              apdat_.DrawSeb(g, temp_x_+16, y_+18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
            }
          }

          // 店員をここに持ってきた（選択して外した）とき用
          if(page2_==5&&select_<p_data.clerks_stock.Size()) {

            int disp_i=select_-scrollValue_*5;
            if(disp_i>=0&&disp_i<20) {
              x_=temp_x_+28+(disp_i%5)*21;
              y_=50+21+(int)System.Math.Floor((float)disp_i/5)*27;

              int index=((JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
              ClerkData clerkData=apdat_.clerkData_[index];
              g.ClipRect(x_, y_-24, 20, 41, true);
              HumanManager.Draw_clerk(g, tempDisp_human, x_+11, y_+27-4, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
              if(p_data.s1_clerkId!=-1) {
                g.DrawImage(apdat_.resCom_.img[98], x_+4, y_-13);
              }
              else {
                apdat_.resCom_.seb[32].Draw(g, x_+12, y_-12, apdat_.resCom_.img, -1);
              }
              g.PopClip();

            }
          }
        }


        x_=107;
        y_=183;
        // 選択中の店員
        if(p_data.s1_clerkId!=-1&&page2_!=3) {

          x_=12;
          y_=183;
          int w=40;
          // The box is three nested outlines, a 28x39 portrait frame with a two-tone fill, and an
          // info strip on the right.
          g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
          g.DrawRect(x_, y_, w, 45);
          g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
          g.DrawRect(x_+1, y_+1, w-2, 43);
          g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
          g.DrawRect(x_+2, y_+2, w-4, 41);
          g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
          g.DrawRect(x_+3, y_+3, 28, 39);
          g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
          g.FillRect(x_+4, y_+4, 27, 7);
          g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
          g.FillRect(x_+4, y_+11, 27, 31);
          g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
          g.FillRect(x_+32, y_+3, 6, 40);

          if(p_data.s1_clerkId!=-1) {
            ClerkData clerkData=apdat_.clerkData_[p_data.s1_clerkId];

            apdat_.DrawSeb(g, x_+8, y_+5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
            // The level number is drawn 19 pixels right of the seb 7 label.
            apdat_.DrawNumImage(g, 7, clerkData.lvUp_num_, x_+8+19, y_+5, 1, 20);
            HumanManager.Draw_clerk(g, tempDisp_human, x_+8+10, y_+40, clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);


            // 新ﾏｰｸ
            if(clerkData.new_) {
              g.DrawImage(apdat_.resCom_.img[91], x_+5, y_+32);
            }
          }


          x_=57;
          y_=183;
          int w_=170;
          g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
          g.DrawRect(x_, y_, w_, 45);
          g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
          g.DrawRect(x_+1, y_+1, w_-2, 43);
          g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
          g.DrawRect(x_+2, y_+2, w_-4, 41);
          g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
          g.DrawRect(x_+3, y_+3, 28, 39);
          g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
          g.FillRect(x_+4, y_+4, 27, 7);
          g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
          g.FillRect(x_+4, y_+11, 27, 31);
          g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
          g.FillRect(x_+32, y_+3, w_-34, 40);


          // Stats are shown when a slot or stock clerk is selected, or when the context menu is
          // open with a carried clerk; with page2_ 3 the carried clerk always replaces the
          // selection.
          if(select_clerk!=-1||(p_data.s1_clerkId!=-1&&page2_==3)) {
            if(select_clerk==-1) {
              select_clerk=p_data.s1_clerkId;
            }
            if(page2_==3) {
              select_clerk=p_data.s1_clerkId;
            }

            x_=57;
            y_=183;
            ClerkData clerkData=apdat_.clerkData_[select_clerk];



            apdat_.DrawSeb(g, x_+8, y_+5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
            apdat_.DrawNumImage(g, 7, clerkData.lvUp_num_, x_+8+19, y_+5, 1, 20);
            HumanManager.Draw_clerk(g, tempDisp_human, x_+8+10, y_+40, clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);


            // 新ﾏｰｸ
            if(clerkData.new_) {
              g.DrawImage(apdat_.resCom_.img[91], x_+5, y_+32);
            }


            int[] param_=clerkData.disp_v;
            // Four parameters in a 2x2 grid: i 3 lands at column 1 (x_+36+77) and row 1
            // (y_+10+15).
            for(int i=0;i<4;i=(i+1)|0) {

              // 日本語表示拡大対応
              if(MyFormBase.Jp()==true) {
                x2_=x_+36+i%2*77;
                yoffset_=y_+10+(int)System.Math.Floor((float)i/2)*15;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(ClerkData.PARAM_STR[i], x2_, yoffset_, Graphics.LEFT);
                apdat_.DrawNumImage(g, 14, param_[i], x2_+52, yoffset_+2, 0, 4);
              }
              // 日本語以外は表示拡大する
              else {
                // Non-Japanese text is larger, so columns step 67 instead of 77 and numbers move
                // 10 pixels right.
                x2_=x_+36+i%2*67;
                yoffset_=y_+10+(int)System.Math.Floor((float)i/2)*15;
                g.SetColor(SC_WINDOW_BLUE);
                int dy=2;
                PushFontSize(g, 8);
                g.DrawString(ClerkData.PARAM_STR[i], x2_, yoffset_+dy, Graphics.LEFT);
                apdat_.DrawNumImage(g, 14, param_[i], x2_+52+10, yoffset_+2, 0, 4);
                BackFontSize(g);
              }
            }
          }
          else if(p_data.s1_clerkId!=-1) {
            x_=57;
            y_=183;
            g.DrawImage(apdat_.resCom_.img[103], x_+18-5, y_+40-12);

            if(page2_==0) {
              if(disp_menu[0]==0) {
                int storeIndex=disp_menu[1];
                g.SetColor(SC_WINDOW_BLACK);
                // The store number is 1-based, e.g. store index 0 reads "1号店に移動します。".
                g.DrawString(LT("<0>号店に移動します。", storeIndex+1), 95, 200);
              }
              else if(disp_menu[0]==1) {
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("控室に移動します。", 95, 200);
              }

            }
            else {
              g.SetColor(SC_WINDOW_BLACK);
              g.DrawString("タッチで配置できます。", 95, 200);
            }
          }
        }
        else {
          // Nothing carried: one box 198+17=215 pixels wide; its info strip is 181=215-34 wide,
          // matching the w_-34 used in the split layout.
          x_=12;
          y_=183;
          int w=198+17;

          g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
          g.DrawRect(x_, y_, w, 45);
          g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
          g.DrawRect(x_+1, y_+1, w-2, 43);
          g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
          g.DrawRect(x_+2, y_+2, w-4, 41);
          g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
          g.DrawRect(x_+3, y_+3, 28, 39);
          g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
          g.FillRect(x_+4, y_+4, 27, 7);
          g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
          g.FillRect(x_+4, y_+11, 27, 31);
          g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
          g.FillRect(x_+32, y_+3, 181, 40);



          // Same choice of clerk as the split layout, but text starts at x_+56 because this box
          // begins at x 12.
          if(select_clerk!=-1||(p_data.s1_clerkId!=-1&&page2_==3)) {
            if(select_clerk==-1) {
              select_clerk=p_data.s1_clerkId;
            }
            if(page2_==3) {
              select_clerk=p_data.s1_clerkId;
            }


            x_=12;
            y_=183;
            ClerkData clerkData=apdat_.clerkData_[select_clerk];


            apdat_.DrawSeb(g, x_+8, y_+5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
            apdat_.DrawNumImage(g, 7, clerkData.lvUp_num_, x_+8+19, y_+5, 1, 20);
            HumanManager.Draw_clerk(g, tempDisp_human, x_+8+10, y_+40, clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);


            // 新ﾏｰｸ
            if(clerkData.new_) {
              g.DrawImage(apdat_.resCom_.img[91], x_+5, y_+32);
            }



            int[] param_=clerkData.disp_v;

            for(int i=0;i<4;i=(i+1)|0) {


              // 日本語拡大非対応
              if(MyFormBase.Jp()==true) {
                x2_=x_+56+i%2*77;
                yoffset_=y_+10+(int)System.Math.Floor((float)i/2)*15;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(ClerkData.PARAM_STR[i], x2_, yoffset_, Graphics.LEFT);
                apdat_.DrawNumImage(g, 14, param_[i], x2_+52, yoffset_+2, 0, 4);
              }
              // 日本語以外は拡大
              else {

                int dy=1;

                PushFontSize(g, 10);
                // Non-Japanese labels move 7 pixels left and numbers 18 pixels right to fit font
                // size 10.
                x2_=x_+56-7+i%2*77;
                yoffset_=y_+10+(int)System.Math.Floor((float)i/2)*15;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(ClerkData.PARAM_STR[i], x2_, yoffset_+dy, Graphics.LEFT);
                apdat_.DrawNumImage(g, 14, param_[i], x2_+52+18, yoffset_+2, 0, 4);
                BackFontSize(g);
              }
            }
          }
          else if(page2_==0) {

            // On the base page of a store, checks whether it can be staffed. The kitchen must have
            // at least one slot other than -1, then the hall; the message comes from the first
            // check that fails.
            if(disp_menu[0]==0) {
              g.SetColor(SC_WINDOW_BLACK);

              // 店員編成できるかどうか調べてボトムメッセ出す
              string str=string.Empty;
              int storeIndex=disp_menu[1];

              // ｷｯﾁﾝ確認処理
              bool result=false;
              if(result==false) {
                // Stops at the first occupied kitchen slot.
                for(int i=0;i<p_data.now_store[storeIndex].clerk_kitchen.Length;i=(i+1)|0) {
                  if(p_data.now_store[storeIndex].clerk_kitchen[i]!=-1) {
                    result=true;
                    break;
                  }
                }
                if(result==false)str="ｷｯﾁﾝには誰もいません。";

              }
              // ﾎｰﾙ確認処理
              if(result==true) {
                // result is reset so that only hall occupancy decides the second check.
                result=false;
                for(int i=0;i<p_data.now_store[storeIndex].clerk_hall.Length;i=(i+1)|0) {
                  if(p_data.now_store[storeIndex].clerk_hall[i]!=-1) {
                    result=true;
                    break;
                  }
                }
                if(result==false)str="ﾎｰﾙには誰もいません。";

              }

              // Reached only when both the kitchen and the hall have someone.
              if(result==true)str="店員編成を行えます。";

              g.DrawString(str, 60, 200);
            }
            else if(disp_menu[0]==1) {
              g.SetColor(SC_WINDOW_BLACK);
              // The break room instead reports its headcount, with a separate message for zero.
              if(p_data.clerks_stock.Size()==0) {
                g.DrawString("控室に現在誰もいません。", 60, 200);
              }
              else {
                g.DrawString(LT("控室に現在<0>人います。", p_data.clerks_stock.Size()), 60, 200);
              }
            }
          }
        }

        if(p_data.s1_clerkId!=-1&&page2_!=3) {
          // Alternates frame 0 for six frames and frame 1 for six frames (frame_%12/6).
          int al=frame_%12/6;
          apdat_.DrawSeb(g, 55, 220, apdat_.resCom_.seb[36], apdat_.resCom_.img[99], al);
          g.DrawImage(apdat_.resCom_.img[97], 38, 196);
        }

        if(page2_==3) {
          // The context menu is placed from the source slot; break-room indices drop the scrolled
          // rows (scrollValue_*5) to get the on-screen position.
          int index=p_data.s1_aryIndex;
          if(disp_menu[0]==1) {
            index=p_data.s1_aryIndex-scrollValue_*5;
          }



          // Column offset of 21 pixels: index 7 is column 2, so x is 35+42=77.
          x_=35+index%5*21;


          // Kitchen menus open at y 81; hall menus at 134 plus 27 per row (index 6 gives 161);
          // break-room menus at 81 plus 27 per row.
          if(p_data.s1_page2==1) {
            y_=81;
          }
          else if(p_data.s1_page2==2) {
            y_=134+(int)System.Math.Floor((float)index/5)*27;
          }
          else if(p_data.s1_page2==5) {
            y_=81+(int)System.Math.Floor((float)index/5)*27;
          }



          // Three entries from a store slot; from the break room (s1_page2 5) only the first two
          // are drawn, so the outline is h*2+1=53 high instead of 79.
          string[] str={"入れ替え", "能力を見る", "控室へ"};
          int w=75;
          int h=26;
          int w2=80;
          int h2=40;

          g.SetColor(Graphics.GetColorOfRGB(122, 104, 92));
          if(p_data.s1_page2!=5) {
            g.DrawRect(x_, y_, w, h*3+1);
          }
          else {
            g.DrawRect(x_, y_, w, h*2+1);
          }


          int x2=x_;
          for(int i=0;i<str.Length;i=(i+1)|0) {
            yoffset_=y_+h*i;

            // For the third entry of a break-room menu, the border, fill, touch region and label
            // are all skipped.
            if(i>1&&p_data.s1_page2==5) {

            }
            else {
              g.SetColor(Graphics.GetColorOfRGB(97, 44, 12));
              g.DrawRect(x2+1, yoffset_+1, w-2, h-1);
            }

            if(i>1&&p_data.s1_page2==5) {

            }
            else {
              g.SetColor(Graphics.GetColorOfRGB(127, 56, 46));
              g.FillRect(x2+2, yoffset_+2, w-3, h-2);
            }
            if(i==select_) {
              g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
              g.FillRect(x2+2, yoffset_+3, w-3, h-4);
            }

            if(i>1&&p_data.s1_page2==5) {

            }
            else {
              // Hit area is the 72x22 entry grown by w2 and h2 to 152x62, with the entry index in
              // the tag's low bits.
              surface.GameView.AddTouch(g, 27, x2+2-w2/2, yoffset_+3-h2/2, w-3+w2, h-4+h2, 0x20000|i);
            }

            if(i>1&&p_data.s1_page2==5) {

            }
            else {
              g.SetColor(SC_WINDOW_WHITE);
              if(MyFormBase.Jp()==true) {

                g.DrawString(str[i], x2+(w/2-1), yoffset_+(h-12)/2+1, Graphics.TOP|Graphics.HCENTER);
              }
              else {
                // In other languages the third label is drawn at font size 11.
                if(i<=1) {
                  g.DrawString(str[i], x2+(w/2-1), yoffset_+(h-12)/2+1, Graphics.TOP|Graphics.HCENTER);
                }
                else {
                  int dy=0;
                  PushFontSize(g, 11);
                  g.DrawString(str[i], x2+(w/2-1), yoffset_+(h-12)/2+1+dy, Graphics.TOP|Graphics.HCENTER);
                  BackFontSize(g);
                }
              }
            }
          }


          GameView.AddTouch(4, 22, TouchOption.Create(2));
        }



      }
      else if(type_==TYPE_CLERK_JOBSELECT) {


        // Job change screen: ary1 holds Job objects and page_ picks the one shown, compared
        // against the clerk at clerkData_index.
        ClerkData clerkData=apdat_.clerkData_[clerkData_index];
        Job job=(Job)ary1.ElementAt(page_);


        // The page counter passes "page_+1", a tab, and the list size to LT: page_ 0 of 5 gives
        // "1\t5".
        apdat_.DrawWindow(g, 222, 170, 0, LT("転職する <0>/<1>", ""+(page_+1)+"\t"+ary1.Size()));

        apdat_.DrawBox(g, 34, 104, 212, 126);
        apdat_.DrawBox(g, 15, 128, 224, 187);

        y_=68;


        // nowStoreIndex -1 means the clerk is in the break room; otherwise the store icon frame
        // and the duty label from JOBINFO_STR are shown.
        if(clerkData.nowStoreIndex!=-1) {
          apdat_.DrawSeb(g, 23, y_-3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], clerkData.nowStoreIndex);
          g.SetColor(SC_WINDOW_BLACK);
          g.DrawString(clerkData.name_, 45+2, y_);
          g.SetColor(SC_WINDOW_BLUE);
          g.DrawString("担当", 45+102, y_);
          g.SetColor(SC_WINDOW_BLACK);
          g.DrawString(ClerkData.JOBINFO_STR[clerkData.jobInfo_], 45+138, y_);
        }
        else {
          g.SetColor(SC_WINDOW_BLACK);
          g.DrawString(clerkData.name_, 45+2, y_);

          // 日本語だけ表示位置補正
          if(MyFormBase.Jp()==true) {
            // The break-room label sits 18 pixels further right in Japanese.
            g.DrawString("控室", 45+120, y_);
          }
          else {
            g.DrawString("控室", 45+102, y_);
          }
        }


        // The bottom line states whether this is the current job, a job the clerk can take
        // (temp_possibleJobChange) or one whose conditions are unmet.
        if(clerkData.job_.id_==job.id_) {
          g.SetColor(SC_WINDOW_BLUE);
          g.DrawString("現在の職業です", 120, 202, Graphics.TOP|Graphics.HCENTER);
        }
        else {
          if(job.temp_possibleJobChange) {

            Draw_btmMsg(g, "タッチで職業を決定", 200, true, false);

          }
          else {
            g.SetColor(SC_WINDOW_RED);
            g.DrawString("条件を満たしていません", 120, 202, Graphics.TOP|Graphics.HCENTER);
          }

        }


        y_=104+8;
        int dressType=1;
        // dressType becomes 2 when BitUtil.Check finds bit 2 in job.flag_. The candidate job is
        // previewed at x 147 and the clerk's current look at x 90.
        if(BitUtil.Check(job.flag_, 2))dressType=2;
        HumanManager.Draw_clerk(g, tempDisp_human, 137+10, y_, -1, 13, 1, dressType, true, job, clerkData.sex_, clerkData.faceImgId_);

        // A marker is drawn when the clerk's level in this job is 5.
        if(clerkData.job_lv_[job.id_]==5) {
          apdat_.DrawSeb(g, 159, y_-9, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 1);
        }


        HumanManager.Draw_clerk(g, tempDisp_human, 90, y_, clerkData_index, 0, 1, clerkData.jobInfo_, true, clerkData.job_, clerkData.sex_);


        // frame_%42/14 cycles 0, 1, 2 every 14 frames; the dot at that position uses frame 3 and
        // the others frame 1, so the highlight walks left to right.
        int index=frame_%42/14;
        for(int i=0;i<3;i=(i+1)|0) {
          if(i==index) {
            apdat_.resCom_.seb[28].DrawFrame(g, 110+i*8, y_-13, apdat_.resCom_.img, 3, -1);
          }
          else {
            apdat_.resCom_.seb[28].DrawFrame(g, 110+i*8, y_-13, apdat_.resCom_.img, 1, -1);
          }
        }



        y_=112+9;

        y_=112+9;


        // Left and right arrow regions with margins extended outward (65 on the left side of the
        // left arrow, 65 on the right side of the right one).
        surface.GameView.AddTouch(g, 18, 50, y_+5, apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(65, 15, 45, 45));
        surface.GameView.AddTouch(g, 18, 199, y_+5, apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(15, 65, 45, 45));
        g.SetColor(SC_WINDOW_BLACK);
        g.DrawString(job.name_, 64, y_);

        // A job level of 0 shows an image instead of a "Lv" number.
        if(clerkData.job_lv_[job.id_]==0) {
          if(MyFormBase.Jp()==true) {
            g.DrawImage(apdat_.resCom_.img[75], 165, y_-2);
          }
          else {
            g.DrawImage(apdat_.resCom_.img[75], 165, y_-2+2);
          }
        }
        else {
          int dyOffset=0;
          int pxOffset=0;
          // 中国語なら調整
          if(Language.GetLanguageCode()=="zh-CN") {
            pxOffset=-12;
            dyOffset=2;
          }

          g.DrawString("Lv", 220-54+pxOffset, y_);
          apdat_.DrawNumImage(g, 3, clerkData.job_lv_[job.id_], 233-54, y_-1+dyOffset);
        }

        y_=184;
        g.SetColor(SC_WINDOW_BLACK);



        // 日本語は通常サイズ
        if(MyFormBase.Jp()==true) {
          g.DrawString("固有ｽｷﾙ", 21, y_);
          // A -1 first entry in learn_skillId means the job has no own skill.
          if(job.learn_skillId[0]==-1) {
            g.DrawString("なし", 120, y_, Graphics.TOP|Graphics.HCENTER);
          }
          else {
            g.DrawString(""+apdat_.skill_[job.learn_skillId[0]].dispName_, 120, y_, Graphics.TOP|Graphics.HCENTER);
          }
        }
        // 日本語以外は拡大
        else {

          x_=90;

          PushFontSize(g, 11);
          g.DrawString("固有ｽｷﾙ", 21, y_);
          if(job.learn_skillId[0]==-1) {
            g.DrawString("なし", x_, y_, Graphics.LEFT);
          }
          else {
            g.DrawString(""+apdat_.skill_[job.learn_skillId[0]].dispName_, x_, y_, Graphics.LEFT);
          }
          BackFontSize(g);
        }



        // 4種ﾊﾟﾗﾒｰﾀ
        int[] dispValue=clerkData.GetDispValue(job);
        // Four parameter bars in a 2x2 grid 99 pixels apart horizontally and 21 vertically: i 2 is
        // at x 21, y 165.
        for(int i=0;i<4;i=(i+1)|0) {

          x_=21+i%2*99;
          y_=144+(int)System.Math.Floor((float)i/2)*21;

          g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
          g.DrawRect(x_, y_, 91, 16);
          g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
          g.FillRect(x_+1, y_+1, 40, 15);
          g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
          g.DrawLine(x_+1+40, y_, x_+1+40, y_+15, 1);
          g.SetColor(SC_WINDOW_BLUE);
          if(MyFormBase.Jp()==true) {
            g.DrawString(ClerkData.PARAM_STR[i], x_+1+20, y_+3, Graphics.TOP|Graphics.HCENTER);
          }
          else {

            int dy=1;
            int fontSize=10;
            // The fourth label uses a smaller font size, 9 instead of 10, in non-Japanese text.
            if(i==3)fontSize=9;
            PushFontSize(g, fontSize);
            g.DrawString(ClerkData.PARAM_STR[i], x_+1+20, y_+3+dy, Graphics.TOP|Graphics.HCENTER);
            BackFontSize(g);
          }

          // Scales the displayed value from the 0..999 range to a bar of 0..49 pixels.
          int w=GameUtil.RateConvert(dispValue[i], 0, 999, 0, 49, true);
          g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
          g.FillRect(x_+42, y_+1, w, 15);
          g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
          // Marks from clerkParam_rate_: above 100 gives three, 80 to 100 two, 50 to 79 one, and
          // below 50 one mark of frame 15. A rate of 90 gives two marks.
          if(job.clerkParam_rate_[i]>100) {
            for(int j=0;j<3;j=(j+1)|0) {
              apdat_.DrawSeb(g, x_+51+j*10, y_+4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
            }

          }
          else if(job.clerkParam_rate_[i]>=80) {
            for(int j=0;j<2;j=(j+1)|0) {
              apdat_.DrawSeb(g, x_+51+j*10, y_+4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
            }
          }
          else if(job.clerkParam_rate_[i]>=50) {
            apdat_.DrawSeb(g, x_+51, y_+4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
          }
          else {
            apdat_.DrawSeb(g, x_+51, y_+4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 15);

          }
        }
      }


      else if(type_==TYPE_CLERK_SKILL_SELECT) {
        // Skill list: ary1 here holds boxed skill indices for the clerk at clerkData_index.
        ClerkData clerkData=apdat_.clerkData_[clerkData_index];

        apdat_.DrawWindow(g, 217, 185, 0, "ｽｷﾙ選択");
        apdat_.DrawBox(g, 19, 62, 220, 168);
        apdat_.DrawBox(g, 19, 170, 220, 211);



        y_=60;
        g.SetColor(SC_WINDOW_BLACK);
        g.DrawString(LT("<0>さんが習得したｽｷﾙ", clerkData.name_), 120, y_, Graphics.TOP|Graphics.HCENTER);

        g.SetColor(SC_WINDOW_GRAY);

        // 日本語以外は拡大処理
        if(MyFormBase.Jp()==true) {
          // textLay_ is drawn in the lower box; the non-Japanese path uses font 11 and starts
          // further left.
          textLay_.Draw(g, 47, 183);
        }
        else {
          PushFontSize(g, 11);
          textLay_.Draw(g, 29, 183);
          BackFontSize(g);
        }


        x_=38;
        y_=78;
        int h=16;
        for(int i=0;i<ary1.Size();i=(i+1)|0) {


          // Six visible rows. With scrollValue_ 2, entry 2 is the top row at y 78 and entry 8 ends
          // the loop.
          int disp_i=i-scrollValue_;
          if(disp_i<0)continue;
          if(disp_i>=6)break;

          int index=((JInteger)ary1.ElementAt(i)).IntValue();
          Skill s=apdat_.skill_[index];

          yoffset_=y_+h*disp_i;
          if(i==select_) {
            g.SetColor(SC_WINDOW_SELECT);
            g.FillRect(x_, yoffset_, 163, 16);
          }
          // Each row is 163x16 with side margins of 29 pixels; the tag carries the list index.
          surface.GameView.AddTouch(g, 11, x_, yoffset_, 163, 16, 0x20000|i, TouchOption.Create(16).Margin(29, 29, 0, 0));
          g.SetColor(SC_WINDOW_BLACK);
          g.DrawString(Skill.CATEGORY_NAME[s.category_], x_+4, yoffset_+2);


          // 中国語Lv表記対応用
          int szAdd=0;
          int posAdd=0;
          int posAdd2=0;
          // For Chinese, the size read from a new Font is kept in szAdd, "Lv" is drawn at size 8
          // shifted by 3 pixels, and that size is set back before the number.
          if(Language.GetLanguageCode()=="zh-CN") {

            Font font2=new Font();
            szAdd=font2.GetSize();

            font2.SetSize(8, true);
            g.SetFont(font2);

            posAdd=3;
            posAdd2=-3;
          }

          g.DrawString("Lv", x_+135+posAdd2, yoffset_+4+posAdd);

          if(Language.GetLanguageCode()=="zh-CN") {
            Font font2=new Font();
            font2.SetSize(szAdd, true);
            g.SetFont(font2);
          }

          apdat_.DrawNumImage(g, 3, s.lv_, x_+135+14, yoffset_+3);

        }
        // The scroll maximum is the last index, ary1.Size()-1, with 6 rows per view.
        apdat_.DrawVerticalScroll2(g, 221, 75, 4, 105, scrollValue_, ary1.Size()-1, 6);


        x_=210-90;
        y_=37;
        int h2=193;


        // With udArrowCnt 0, two plain 70x30 regions with the same tag are added at y 37 and y
        // 37+193=230; otherwise arrow sprites are registered instead.
        if(udArrowCnt==0) {
          GameView.AddTouch(g, 2, x_-25-5, y_, 70, 30, 0x1500C8, TouchOption.Create(2));
          GameView.AddTouch(g, 2, x_-25-5, y_+h2, 70, 30, 0x1500C8, TouchOption.Create(2));
        }
        else {
          GameView.AddTouch(g, 33, x_, y_+37, apdat_.resCom_.seb[28], 0, 17, TouchOption.Create().Margin(40, 40, 45, 0));
          GameView.AddTouch(g, 33, x_, y_+h2-23, apdat_.resCom_.seb[28], 1, 19, TouchOption.Create().Margin(40, 40, -5, 60));
        }

      }
      else if(type_==TYPE_MENU_INFO) {




        data.Menu menu=null;
        // The menu set and slot come from the static data.Menu.menuSet_storeIndex and
        // menuSet_index; a slot equal to MENUSET_TOPINDEX leaves menu null.
        int[] menu_set_=p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;

        if(menu_set_[data.Menu.menuSet_index]!=MENUSET_TOPINDEX) {
          menu=apdat_.menu_[menu_set_[data.Menu.menuSet_index]];
        }




        surface.GameView.AddTouch(2);

        apdat_.DrawWindow(g, 226, 167, 0, LT("ﾒﾆｭｰ情報 <0>/<1>", ""+(data.Menu.menuSet_index+1)+"\t"+menu_set_.Length));

        // (frame_%20)/5 runs 0 to 3, moving the left arrow left and the right arrow right for a
        // bobbing effect.
        surface.GameView.AddTouch(g, 1, 49-(frame_%20)/5, 55, apdat_.resCom_.seb[28], 3, 16);
        surface.GameView.AddTouch(g, 1, 188+(frame_%20)/5, 55, apdat_.resCom_.seb[28], 0, 18);


        x_=46;
        y_=74;

        // An unset slot shows only a notice and returns early, so the scroll bar below is not
        // drawn.
        if(menu==null) {
          g.SetColor(SC_WINDOW_BLACK);
          g.DrawString("設定なし", 120, y_+6, Graphics.TOP|Graphics.HCENTER);


          g.SetColor(SC_WINDOW_BLUE);
          g.DrawString("タッチで入れ替えができます", 120, 202-6, Graphics.TOP|Graphics.HCENTER);
          return;
        }

        // ﾒﾆｭｰ情報
        if(select_==0||select_==1||select_==2) {
          // Icons come from a sheet 15 icons wide with 16-pixel cells: icon 17 reads the cell at
          // (32,16).
          g.DrawImage(apdat_.resCom_.img[112], 41, 67, (menu.icon_%15)*16, (menu.icon_/15)*16, 16, 16);
          g.SetColor(SC_WINDOW_BLACK);
          g.DrawString(menu.name_, 59, 70);

          g.SetColor(SC_WINDOW_BLUE);
          g.DrawString("タッチで入れ替えができます", 120, 202, Graphics.TOP|Graphics.HCENTER);

          Draw_star(g, 189, 69, menu.rank_, 6);
        }

        if(select_==0) {

          apdat_.DrawBox(g, 10, 72, 223, 187);


          x_=32;
          y_=117;

          g.SetColor(SC_WINDOW_BLACK);
          // Three rows, price, taste and charm, each 17 pixels apart from y 96, with a grade mark
          // on the right.
          for(int i=0;i<3;i=(i+1)|0) {


            x_=54;
            y_=96+i*17;
            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
            g.DrawRect(x_, y_, 131, 16);
            g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
            g.FillRect(x_+1, y_+1, 40, 15);
            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
            g.DrawLine(x_+1+40, y_, x_+1+40, y_+15, 1);


            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
            g.DrawLine(x_+1+105, y_, x_+1+105, y_+15, 1);
            g.SetColor(Graphics.GetColorOfRGB(238, 172, 67));
            g.FillRect(x_+1+105+1, y_+1, 24, 15);


            g.SetColor(SC_WINDOW_BLUE);

            // 国判定
            if(MyFormBase.Jp()==true) {
              if(i==0) {
                g.DrawString("価格", x_+23, y_+3, Graphics.TOP|Graphics.HCENTER);
              }
              else if(i==1) {
                g.DrawString("味", x_+23, y_+3, Graphics.TOP|Graphics.HCENTER);
              }
              else if(i==2) {
                g.DrawString("魅力", x_+23, y_+3, Graphics.TOP|Graphics.HCENTER);
              }
            }
            // 日本語以外ならフォント拡大
            else {

              int dy=1;
              PushFontSize(g, 10);
              if(i==0) {
                g.DrawString("価格", x_+23, y_+3+dy, Graphics.TOP|Graphics.HCENTER);
              }
              else if(i==1) {
                g.DrawString("味", x_+23, y_+3+dy, Graphics.TOP|Graphics.HCENTER);
              }
              else if(i==2) {
                g.DrawString("魅力", x_+23, y_+3+dy, Graphics.TOP|Graphics.HCENTER);
              }
              BackFontSize(g);
            }

            int grade=0;
            if(i==0) {
              int p=menu.GetMenuPrice();
              // Estimated width is 8 pixels per digit plus 8: a price of 1200 gives 40, so the
              // text starts at x_+76-20.
              int len=java.lang.StringEx.Length(JString.ValueOf(p))*8+8;

              int posX=x_+76-len/2;

              // 日本語
              if(MyFormBase.Jp()==true) {
                // 価格
                apdat_.DrawNumImageComma(g, 14, p, posX, y_+3+1, 0, 0, 1);
                // The currency sign follows right after the digits.
                apdat_.DrawSeb(g, posX+java.lang.StringEx.Length(JString.ValueOf(p))*8, y_+3+1, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);

              }
              else {
                apdat_.DrawMoney_en(g, 14, (long)p, posX+java.lang.StringEx.Length(JString.ValueOf(p))*8, y_+3+1, 0, 0, 4);
              }


              grade=data.Menu.GetPriceGrade(menu.GetMenuPrice());
            }
            else if(i==1) {
              // Taste and charm are stored scaled and shown divided by 1000 with integer division.
              apdat_.DrawNumImage(g, 14, menu.menu_taste_/1000, x_+76, y_+3+1, 0, 2);
              grade=data.Menu.GetMenuPGrade(menu.menu_taste_);
            }
            else if(i==2) {
              apdat_.DrawNumImage(g, 14, menu.menu_charm_/1000, x_+76, y_+3+1, 0, 2);
              grade=data.Menu.GetMenuPGrade(menu.menu_charm_);
            }
            apdat_.DrawSeb(g, x_+120, y_+14+1, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);


          }




          // Counts menus held plus every slot in every non-null store set to this menu: haveNum_ 2
          // and 3 slots give l 5, shown as 5 held and 3 served.
          int l=menu.haveNum_;
          for(int i=0;i<p_data.now_store.Length;i=(i+1)|0) {
            if(p_data.now_store[i]==null)continue;
            for(int j=0;j<p_data.now_store[i].menu_set.Length;j=(j+1)|0) {
              if(p_data.now_store[i].menu_set[j]==menu.id_) {
                l=l+1;
              }
            }
          }


          if(MyFormBase.Jp()==true) {
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString(LT("<0>個所持", l), 102, 155, Graphics.TOP|Graphics.RIGHT);
            g.DrawString(LT("/ <0>個提供中", l-menu.haveNum_), 120-4, 155, Graphics.TOP|Graphics.LEFT);
          }
          else {

            string str1=LT("<0>個所持", l);
            string str2=LT("/ <0>個提供中", l-menu.haveNum_);
            // Centres the pair of strings around x 120: the first starts at 120-allLength/2 and
            // the second is right-aligned at 120+allLength/2, with 4 pixels between them.
            int str1_len=font.StringWidth(str1);
            int str2_len=font.StringWidth(str2);

            int ofsConma=4;
            int allLength=str1_len+ofsConma+str2_len;

            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString(LT("<0>個所持", l), 120-allLength/2, 155, Graphics.TOP|Graphics.LEFT);
            g.DrawString(LT("/ <0>個提供中", l-menu.haveNum_), 120+allLength/2, 155, Graphics.TOP|Graphics.RIGHT);


          }



          g.SetColor(SC_WINDOW_BLUE);
          g.DrawString("仕入れ/月", 59, 176+1);

          // Monthly supply cost, drawn with a comma and currency sign in Japanese and with
          // DrawMoney_en otherwise.
          int cost=menu.GetMenuCost();

          // 日本語合成
          if(MyFormBase.Jp()==true) {
            apdat_.DrawNumImageComma(g, 14, cost, 59+116, 178, 0, 0, 4);
            apdat_.DrawSeb(g, 59+117, 178, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
          }
          else {
            apdat_.DrawMoney_en(g, 14, (long)cost, 59+124, 178, 0, 0, 4);
          }


        }
        // 調理過程
        else if(select_==1) {

          apdat_.DrawBox(g, 10, 72, 130, 187);
          apdat_.DrawBox(g, 132, 72, 223, 187);


          x_=-6;
          y_=12;

          // Draws the element graph from the two PlayerData graph parameter arrays, with frame_
          // passed in.
          DrawGraph_menuElement(g, x_, y_, data.PlayerData.mdev_graphParam1, data.PlayerData.mdev_graphParam2, frame_);


          x_=140;
          y_=87;

          int[] value_ = menu.v_param_;
          // Eight element rows, 14 pixels apart from y 87.
          for(int i=0;i<8;i=(i+1)|0) {
            yoffset_=y_+14*i;

            apdat_.DrawSeb(g, x_-2, yoffset_, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], i);
            g.SetColor(SC_WINDOW_BLACK);

            // Number colour code from comparing mdev_graphParam2 with mdev_graphParam1: greater
            // gives 6, equal 14, smaller 12.
            int c=0;
            if(data.PlayerData.mdev_graphParam2[i]>data.PlayerData.mdev_graphParam1[i]) {
              c=6;

            }
            else if(data.PlayerData.mdev_graphParam2[i]==data.PlayerData.mdev_graphParam1[i]) {
              c=14;
            }
            else {
              c=12;
            }
            apdat_.DrawNumImage(g, c, value_[i], x_+77, yoffset_+1, 0, 4);

            // ﾘﾝｸ
            g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
            g.DrawRect(x_-6, yoffset_-1, 85, 13);

          }
        }
        else if(select_==2) {
          apdat_.DrawBox(g, 20, 89, 219, 181);
        }


        // The scroll bar reflects select_ over pages 0 to 1, one page per view.
        apdat_.DrawVerticalScroll2(g, 225, 84, 4, 115, select_, 1, 1);
      }
      else {
        // Every other form type is drawn by _draw1_2.
        _draw1_2(g);
      }
    }
    #endregion

  }
}
