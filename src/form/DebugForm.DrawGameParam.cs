/*
 * Draws and drives the debug screen of a partial form. Its pages are selected by state_, and the
 * row marked in each page comes from select_. Draw_gameParam and Draw_window list tuning values
 * and window entries as label/value rows. The Draw_ch* methods preview a single guest, clerk or
 * kitchen character at a fixed spot: each picks a sprite set and facing from a motion id through
 * the matching GetSeb* mapper, optionally draws a floor or backdrop and a prop, and then draws the
 * shared character object. The remaining members change live game data directly:
 * CommandGameElementOn unlocks content, and AddNewStore and ExtendStore change the player's stores
 * and refresh the derived store parameters after each change.
 */
using System;

using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using java.lang;

using game;
using data;
using form;
using main;

namespace form
{
	public partial class DebugForm : form.MyFormBase
	{
        /// <summary>
        /// Renders one page of tunable game values, chosen by state_ (0 to 4). Any other state_
        /// leaves only the black background. Every page is a string[][] of label/value pairs drawn
        /// with the same row layout.
        /// </summary>
        public void Draw_gameParam(Graphics g)
        {
            // Clears a 240x240 area to black first, so rows left over from the previous page or
            // frame do not show through.
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.FillRect(0, 0, 240, 240);	
            
            // Page 0 shows calendar, money, flags and store commands, and most of its values are
            // read live from save data and static flags.
            if( this.state_ == 0 ) {

                string mode_str = "全て:";
                // game
                if( FUNITURESET_SELECT == 0 ) {
                    // A selection of 0 shows the removal label. Any other value n shows
                    // furnitureSet_[n-1], so the selector is one-based over the furniture sets and
                    // has to stay within 0..furnitureSet_.Length.
                    mode_str = "撤去";
                } else {
                    mode_str = apdat_.furnitureSet_[FUNITURESET_SELECT-1].name_;
                }

                // The clock is formatted as time/6 hours and (time%6)*10 minutes, which treats
                // each unit as ten minutes. For example, 45 gives 45/6 = 7 and 45%6*10 = 30, so it
                // reads "7:30".
                int time = apdat_.frmGame_.GetGameSec();
                // CH_ID_STOREINDEX indexes apdat_.store_ directly with no range check, and
                // CH_ID_STOREINDEX_EXTEND does the same for p_data.now_store. An empty now_store
                // slot at that index throws when its name_ is read.
                data.Store               st  = apdat_.store_[CH_ID_STOREINDEX];                                              

                // Row 0 is the page header and carries the page number. Year and month are shown
                // one higher than the stored ints, so a stored 0 reads as 1. The on_off lookups
                // need flags of exactly 0 or 1, and the time-stop row indexes with 1 minus
                // FLG_PROCESSTIME, so it reads the opposite entry from the flag itself.
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:window" },

                    new string[] {"年"             ,  "　　"+(apdat_.save_.ints[1]+1) },
                    new string[] {"月"             ,  "　　"+(apdat_.save_.ints[2]+1) },
                    new string[] {"時刻"           ,  "　　"+(int)(time/6)+":"+(time%6 * 10) },
                    new string[] {"お金(決定+)"    ,  "　　"+main.AppData.CommaSeparate(apdat_.save_.lngs[0])+"万" },
                    new string[] {"人の出現フラグ"              ,  "　　"+on_off[game.HumanManager.FLG_HUMAN_APPEAR] },
                    new string[] {"家具の変更(決定)"            ,  "　　"+mode_str },
                    new string[] {"コピーエリアの使用"          , "　　　　"+on_off[GameForm.DISP_COPAREA] },
                    new string[] {"再オーダーの確率"            , "　　　　"+SetMath.REOLDER_RATE+"%" },
                    new string[] {"マップチップ変更"            , "　　　　"+CH_ID_CHMAPCHIP},
                    new string[] {"新規出店"                    , "　　　　"+st.name_},
                    new string[] {"増築"                        , "　　　　"+p_data.now_store[CH_ID_STOREINDEX_EXTEND].name_},
                    new string[] {"ﾃｰﾌﾞﾙ店員をFULL配置"    , "　　　　"+on_off[CH_ID_STORE_TABLECLERK_FULL] },
                    new string[] {"お店をたたむ"                , "　　　　"+" index:" +(CH_ID_STOREINDEX_REMOVE)},
                    new string[] {"時間停止"                    , "　　　　 "+on_off[1-GameForm.FLG_PROCESSTIME ] },
                    new string[] {"お店評価点の表示"            , "　　　　 "+on_off[ Human.DISP_STOREEVA] },
                    


                };

                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                // Rows sit 14 px apart starting at y=10, with labels at x=20 and values at x=120.
                // A "○" at x=5 marks the row equal to select_. For example, select_ 3 puts the
                // marker at y = 10 + 3*14 = 52. A select_ past the last row draws no marker.
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 
            // Page 1 lists the day-length settings and the time-of-day thresholds. Thresholds use
            // the same ten-minute units, but here they are formatted as hours, then the remainder
            // digit, then a literal "0": a value of 63 shows as "10:30".
            if( this.state_ == 1 ) {

                // game
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    " },
                    new string[] { "体感時間_営業中(4,6)"      , "　　　　　" +AppData.DAY_SECOND1 },
                    new string[] { "体感時間_閉店~24:00(4,6)"  , "　　　　　" +AppData.DAY_SECOND2 },
                    new string[] { "体感時間_24:00~6:00(4,6)"  , "　　　　　" +AppData.DAY_SECOND3 },
                    new string[] { "体感時間_6:00~開店(4,6)"   , "　　　　　" +AppData.DAY_SECOND4 },
                    new string[] { "開店時間"               ,  "　　"+ GameForm.OPEN_TIME },
                    new string[] { "閉店時間"               ,  "　　"+GameForm.CLOSE_TIME },
                    new string[] { "お客出現始まり"         , "　　"+
                                        (int)(GameForm.CUSTOMER_APPEAR_START/6)+":"+
                                        (int)(GameForm.CUSTOMER_APPEAR_START%6)+"0"},
                    new string[] { "お客出現終わり"         , "　　"+
                                        (int)(GameForm.CUSTOMER_APPEAR_END/6)+":"+
                                        (int)(GameForm.CUSTOMER_APPEAR_END%6)+"0"},
                    new string[] { "お客行列終わり"         , "　　"+
                                        (int)(GameForm.CUSTOMER_PROCESSION_END/6)+":"+
                                        (int)(GameForm.CUSTOMER_PROCESSION_END%6)+"0"},
                    new string[] { "お客退去:深夜"         , "　　"+
                                        (int)(GameForm.CUSTOMER_RETURN_NIGHT/6)+":"+
                                        (int)(GameForm.CUSTOMER_RETURN_NIGHT%6)+"0"},
                    new string[] { "お客退去:滞在時間"         , "　　"+
                                        (int)(GameForm.CUSTOMER_RETURN_TIME/6)+":"+
                                        (int)(GameForm.CUSTOMER_RETURN_TIME%6)+"0"},
                    new string[] { "再オーダー禁止時間"         , "　　"+
                                        (int)(SetMath.REOLDER_PROHIBIT/6)+":"+
                                        (int)(SetMath.REOLDER_PROHIBIT%6)+"0"},
                    new string[] { "debug_体感ALL50(決定)"    ,  "　　"}

                };
                
                // Same row layout and selection marker as page 0, so a row's position depends only
                // on its index in the table.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 
            // Page 2 shows the four MENU_BACK components in r, g, b, a order, read straight from
            // the GameForm static array.
            if( this.state_ == 2 ) {                
		
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:window" },

                    new string[] { "ﾒﾆｭｰ_背景_r"   ,  "　　　　"+GameForm.MENU_BACK[0] },
                    new string[] { "ﾒﾆｭｰ_背景_g"   ,  "　　　　"+GameForm.MENU_BACK[1] },
                    new string[] { "ﾒﾆｭｰ_背景_b"   ,  "　　　　"+GameForm.MENU_BACK[2] },
                    new string[] { "ﾒﾆｭｰ_背景_a"   ,  "　　　　"+GameForm.MENU_BACK[3] },


                };
                
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 
            // Page 3 shows three generic Test values and the SetMath table option flag, converted
            // to text as they stand.
            if( this.state_ == 3 ) {                
                
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:window" },
                    new string[] { "TEST_VALUE1"   ,  "　　　　"+Test.TEST_VALUE1 },
                    new string[] { "TEST_VALUE2"   ,  "　　　　"+Test.TEST_VALUE2 },
                    new string[] { "TEST_VALUE3"   ,  "　　　　"+Test.TEST_VALUE3 },
                    new string[] { "SetMath.FLG_TABLEOPT",  "　　　　"+SetMath.FLG_TABLEOPT },


                };

                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 
            // Page 4 reads its values from the mini-game form held in apdat_.frmMiniGame_, so that
            // form has to exist before this page is drawn. The first data row has no value column.
            if( this.state_ == 4 ) {
                
                // game
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:window" },
                    new string[] { "ミニゲームの駆動"     ,  "　　　　"},
                    new string[] { "獲得難度Lv"           ,  "　　　　"+apdat_.frmMiniGame_.target_lv },
                    new string[] { "初期ターゲット位置Lv"   ,  "　　　　"+apdat_.frmMiniGame_.initFavor_lv },
                    new string[] { "ゴール位置Lv"           ,  "　　　　"+apdat_.frmMiniGame_.goal_lv },
                    new string[] { "ゲーム時間"         ,  "　　　　"+apdat_.frmMiniGame_.GAME_LIMIT },
                    new string[] { "攻撃の着弾までのﾌﾚｰﾑ"         ,  "　　　　"+apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME },

                };

                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 


        }
        /// <summary>
        /// Renders one page of openable windows, chosen by state_ (0 to 3), using the same black
        /// clear and row layout as Draw_gameParam. Row 0 of every page is the header. Only the
        /// entries that carry a value show an index.
        /// </summary>
        public void Draw_window(Graphics g) {



            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.FillRect(0, 0, 240, 240);	


	
            // Page 0 shows the current WIN_CLERKINDEX and WIN_MENUINDEX next to the clerk and menu
            // info rows. The other rows have a blank value column.
            if( this.state_ == 0 ) {

                // window
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:param" },

                    new string[] {"店員情報画面"             ,  "　　店員index:"+ WIN_CLERKINDEX      },                
                    new string[] {"店員ﾏﾈｰｼﾞｬｰ画面"         ,  "　　" },                
                    new string[] {"メニュー情報"             ,  "　　ﾒﾆｭｰindex:"+WIN_MENUINDEX      },                
                    new string[] {"メニューグラフ"           ,  "　　" },                
                    new string[] {"メニュー開発"             ,  "　　" },                
                    new string[] {"メニュー開発_完了"        ,  "　　" },                
                    new string[] {"メニュー選択"             ,  "　　" },                
                    new string[] {"食材選択"                 ,  "　　" },                
                    new string[] {"メニューセット"           ,  "　　" },                
                    new string[] {"食材探索：場所セレクト"   ,  "　　" },                
                    new string[] {"食材探索：メイン"         ,  "　　" },                
                    new string[] {"特別なお客さん"           ,  "　　" },                
                    new string[] {"お店情報"                 ,  "　　" },                
                    new string[] {"お客一覧"                 ,  "　　" },                
                    new string[] {"新規出店"                 ,  "　　" },                
 
                };

                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            }
            // Page 1 lists only window names, so its value column is blank throughout.
            if( this.state_ == 1 ) {

                // window
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:param" },
                    new string[] {"周辺地域"                 ,  "　　" },                
                    new string[] {"リーダー研究"             ,  "　　" },                
                    new string[] {"リーダー研究その２"       ,  "　　" },                
                    new string[] {"テーブル情報"             ,  "　　" },                
                    new string[] {"テーブル入れ替え"             ,  "　　" },                
                    new string[] {"店舗スタート"             ,  "　　" },                
                    new string[] {"地域スタート"             ,  "　　" },                
                    new string[] {"TVニュース"             ,  "　　" },                
                    new string[] {"年末の給料の支払い"             ,  "　　" },                
                    new string[] {"年末の給料の支払い_リスト"             ,  "　　" },                
                    new string[] {"店員ジョブ選択"             ,  "　　" },                
                    new string[] {"店員ｽｷﾙ選択"             ,  "　　" },                


                };

                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 
            // WIN_TABLE_INDEX and WIN_GUEST_INDEX index furnitureSet_ and guest_ directly, so both
            // have to be valid indices when this page is drawn or the name lookup throws.
            if( this.state_ == 2 ) {

                // window
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:param" },
                    new string[] {"get_テーブル"             ,  "　　"+apdat_.furnitureSet_[WIN_TABLE_INDEX].name_ },                
                    new string[] {"new_ゲスト"             ,  "　　"+apdat_.guest_[WIN_GUEST_INDEX].name_ },                
                    new string[] {"job_マスター"             ,  "　　" },                
                    new string[] {"喜び画面"             ,  "　　" },                
                    new string[] {"悲しみ画面"             ,  "　　" },
                    new string[] {"店員リスト(給料支払い)"      ,  "　　" },
                    new string[] {"クリアポイント"             ,  "　　" },          
                    new string[] {"メダル情報"             ,  "　　" },          
                    new string[] {"メダル獲得"             ,  "　　" },          
                    new string[] {"求人募集画面"             ,  "　　" },                
                    new string[] {"NEWOPEN"             ,  "　　" },                
                    new string[] {"新しい料理の発見"             ,  "　　" },                
                    new string[] {"ジョブチェンジ"             ,  "　　" },           
                    new string[] {"ﾊﾟﾝﾌﾟｷﾝ商会"             ,  "　　" },
                    new string[] {"レシピ辞典"             ,  "　　" },        

                };
                
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }

            }
             // Page 3 lists only window names and draws them with the same row layout.
             if( this.state_ == 3 ) {

                // window
                string[][] table = {
                    new string[] { "<< 次のページへ" + state_.ToString() + " >> ", "    0:param" },
                    new string[] { "収支一覧画面"             ,  "　　" },                
                    new string[] { "店員一覧画面"             ,  "　　" },                
                    new string[] { "ゲスト情報画面"             ,  "　　" },                
                    new string[] { "お店情報TOP"             ,  "　　" },                
                    new string[] { "ｸﾘｱﾎﾟｲﾝﾄの算出"             ,  "　　" },    
                    new string[] { "新規開始画面"             ,  "　　" },                

                };
                
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < table.Length; i++) {
                    g.DrawString(table[i][0], 20, 10 + (i * 14));
                    g.DrawString(table[i][1], 120, 10 + (i * 14));
                    if (select_ == i) g.DrawString("○", 5, 10 + (i * 14));
                }
            } 

        }
        /// <summary>
        /// Always reports true, so resuming this form needs no extra work.
        /// </summary>
        public override bool Resume() {
            return true;
        }
		/// <summary>
		/// Previews one guest. The backdrop and prop come first, then the shared human object is
		/// set up from the motion id and guest id and drawn at (120,150), so it sits above
		/// everything drawn before it.
		/// </summary>
		public void Draw_chHumanObj(
            Graphics g, 
            int id_customer, 
            int id_motion, 
            int id_back, 
            int id_object) {

            // Backdrop 0 tiles sprite 3 of the common map chips at four offsets around the
            // character. Backdrop 2 fills a white 32x48 box behind it. Any other value draws no
            // backdrop.
            if (id_back == 0) {
                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 90 , 120 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 60 , 135 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 120 , 135 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 90 , 150 ,
                    apdat_.resCommanMapChip_.img, 0,-1);
            } else if (id_back == 2) {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(104, 110, 32, 48);
            }

            // Only object 1 draws a prop, taken from furniture sprite object-1, which is 0.
            if (id_object == 1) {
                apdat_.resFurniture_.seb[id_object - 1].DrawFrame(
                    g, 120 , 150 ,
                    apdat_.resFurniture_.img, 0,-1);
            }
            
            // Each sprite set starts at its own motion-id offset, and subtracting that offset
            // gives the facing. For example, motion 20 maps to set 9 and facing (20-18)%4 = 2.
            // Sets with no facing keep the previous direct value.
            int sebId = GetSebHuman(id_motion);
            if( sebId == 0 ) human.direct = id_motion % 4;
            if( sebId == 9 ) human.direct = (id_motion - 18) % 4;
            if( sebId == 3 ) human.direct = (id_motion - 6) % 4;
            if( sebId == 6 ) human.direct = (id_motion - 12) % 4;

            // Bit 2 of flag_ is switched on before every draw, and the call leaves the other bits
            // as they were.
            human.flag_ = BitUtil.On(human.flag_, 2);
            // Advances the animation only while CH_ID_ANIME is 1. The modulo wraps the counter
            // back to 0 once it reaches int.MaxValue, so it never goes negative.
            if( CH_ID_ANIME == 1 ){
                human.frame = (human.frame + 1) % int.MaxValue;
            }

            // 顔をデバッグに渡す
            data.Guest guest = apdat_.guest_[id_customer];
            // Face and body images are copied from the guest before SetDrawParam, so the index it
            // returns matches the guest being previewed.
            human.face_img = guest.face_[0];
            human.body_img = guest.body_[0];
            int param_idx = human.SetDrawParam(sebId);
            human.Draw( 
                g, 
                120, 
                150, 
                param_idx);

        }
        /// <summary>
        /// Previews one clerk. It updates the animation and tray bob, draws the backdrop, sets
        /// state, facing and job, draws the clerk at (120,150) and finally draws any tray on top.
        /// id_customer here is an index into clerkData_.
        /// </summary>
        public void Draw_chClerkObj(
            Graphics g, 
            int id_customer, 
            int id_job, 
            int id_jobInfo, 
            int id_motion, 
            int id_back, 
            int id_object) {



            clerk.flag_ = BitUtil.On(clerk.flag_, 2);
            if( CH_ID_ANIME == 1 ){
                clerk.frame = (clerk.frame + 1) % int.MaxValue;
            }

            int ai = clerk.frame ;
            // The tray bob alternates between 0 and 1 every SEB_C_WALK_ASPEED frames. With a speed
            // of 4, frame 5 gives 5%8 = 5 and 5/4 = 1, while frames 0 to 3 give 0.
            // CH_ID_TRAYUPDOWN set to 0 keeps the offset at 0.
            int tray_upDown_ = (int)( ai % (Human.SEB_C_WALK_ASPEED*2) / Human.SEB_C_WALK_ASPEED);
            if( CH_ID_TRAYUPDOWN == 0) tray_upDown_ = 0;




            if (id_back == 0) {
                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 90 , 120 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 60 , 135 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 120 , 135 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 90 , 150 ,
                    apdat_.resCommanMapChip_.img, 0,-1);
            } else if (id_back == 2) {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(104, 110, 32, 48);
            }

            // The state is chosen from whether a tray (object 1 or 2) is held, and it has to be
            // set before SetDrawParam reads it.
            if (id_object == 1 || id_object == 2) {
                clerk.state = 21; // トレー出しSTATE
            } else {
                clerk.state = 17; // アイトスタート状態
            }

            // Set 10 covers motions 4 and 5 and faces 1, or 3 for motion 5. Sets 0, 9 and 13
            // subtract their base motion id. Set 14 maps motion 16 to 1 and motion 17 to 3 through
            // ((m-16)%2)*2+1. Sets 11 and 12 keep the previous facing.
            int sebId = GetSebClerk(id_motion);
            if( sebId == 0 ) clerk.direct = id_motion % 4;
            if( sebId == 10 ) {
                clerk.direct = 1;
                if( id_motion == 5 ) clerk.direct = 3;
            }
            if( sebId == 9 ) clerk.direct = (id_motion - 6) % 4;
            if( sebId == 13 ) clerk.direct = (id_motion - 12) % 4;
            if( sebId == 14 )  clerk.direct = (int)((id_motion-16)%2)*2 + 1;
            

            // The job and jobInfo are written into the shared clerkData_ entry itself, not into a
            // copy held by the preview, so the change stays on that clerk after the preview.
            clerk.data_index = id_customer;
            data.ClerkData clerkData = apdat_.clerkData_[id_customer];
            clerkData.SetJob(id_job);
            clerk.job_info = id_jobInfo;
            clerkData.jobInfo_ = id_jobInfo;
            // SetDrawParam runs after state, facing, data index and job are all set, because the
            // index it returns depends on them.
            int param_idx = clerk.SetDrawParam(sebId);
            clerk.Draw( 
                g, 
                120, 
                150, 
                param_idx);

            // Trays are drawn after the body so they appear in front of it. Carried trays only
            // show with sprite set 0.
            if (id_object == 1 || id_object == 2) {
                // GET TRAY
                if (sebId == 0) {
                    int trayId = 0;
                    if (id_object == 1) {
                        trayId = 0;
                        // Tray sprites come in pairs, with the second of each pair used for
                        // facings 2 and 3. Object 1 uses 0 or 1 and object 2 uses 2 or 3.
                        if (clerk.direct == 2 || clerk.direct == 3) {
                            trayId = 1;
                        }
                    } else if (id_object == 2) {
                        trayId = 2;
                        if (clerk.direct == 2 || clerk.direct == 3) {
                            trayId = 3;
                        }
                    }
                    // The offset comes from CLERK_TRAY for the clerk's current facing, so direct
                    // has to be 0..3. The bob value is added to y only.
                    apdat_.DrawSeb( g,
                        120 + Human.CLERK_TRAY[clerk.direct][0],
                        150 + Human.CLERK_TRAY[clerk.direct][1] + tray_upDown_,
                        apdat_.resArticle_.seb[2],
                        apdat_.resArticle_.img[20],
                        trayId);
                }
            }

            if (id_object == 1 || id_object == 2) {
                // PUT TRAY
                if (sebId == 9) {
                    // With sprite set 9 the tray uses sprites 4 and 5 at CLERK_TRAY_REGI offsets,
                    // with no bob and no facing variant.
                    int trayId = 0;
                    if (id_object == 1) {
                        trayId = 4;
                    } else if (id_object == 2) {
                        trayId = 5;
                    }
                    apdat_.DrawSeb( g,
                        120 + Human.CLERK_TRAY_REGI[clerk.direct][0],
                        150 + Human.CLERK_TRAY_REGI[clerk.direct][1],
                        apdat_.resArticle_.seb[2],
                        apdat_.resArticle_.img[20],
                        trayId);
                }

            }



        }
        /// <summary>
        /// Previews one kitchen worker. It updates the animation, draws the backdrop, sets the
        /// facing, draws the optional frying pan and then the worker at (120,150).
        /// </summary>
        public void Draw_chClerkKitchenObj(
            Graphics g, 
            int id_customer,
            int id_motion, 
            int id_back, 
            int id_object) {

            kitchen.flag_ = BitUtil.On(kitchen.flag_, 2);

            if( CH_ID_ANIME == 1 ){
                kitchen.frame = (kitchen.frame + 1) % int.MaxValue;
            }

            if (id_back == 0) {
                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 90 , 120 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 60 , 135 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 120 , 135 ,
                    apdat_.resCommanMapChip_.img, 0,-1);

                apdat_.resCommanMapChip_.seb[3].DrawFrame(
                    g, 90 , 150 ,
                    apdat_.resCommanMapChip_.img, 0,-1);
            } else if (id_back == 2) {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(104, 110, 32, 48);
            }
            
            // Motions 9 and 10 map to set 17 and facings 1 and 2 through (m-9)%4+1. For example,
            // motion 10 gives 2. Set 15, from motions 8 and 11, keeps the previous facing.
            int sebId = GetSebClerkKitchen(id_motion);
            if( sebId == 0 ) kitchen.direct = id_motion % 4;
            if( sebId == 9 ) kitchen.direct = (id_motion - 4) % 4;
            if( sebId == 17 ) kitchen.direct = (id_motion - 9) % 4 + 1;

            // The pan is drawn before the worker, so the body covers it. Its y offset (frame%8)/4
            // is 0 for frames 0 to 3 and 1 for frames 4 to 7, which gives a one-pixel bob every
            // four frames.
            if( sebId == 15 && id_object == 1 ) {
                // draw FryPanTap
                int face = kitchen.frame % 8 / 4;               
                apdat_.DrawSeb( g,
                    120 + Human.KITCHEN_FRYPAN[0],
                    150 + Human.KITCHEN_FRYPAN[1] + face,
                    apdat_.resArticle_.seb[4],
                    apdat_.resArticle_.img[30],
                    0);
            }


            // data_index is set before SetDrawParam so the draw parameters belong to the chosen
            // entry.
            kitchen.data_index = id_customer;
         
            int param_idx = kitchen.SetDrawParam(sebId);
            kitchen.Draw( g, 120, 150, param_idx);


        }


        /// <summary>
        /// Maps a guest motion id (0 to 21) to a sprite set. The four-way ranges 0-3, 6-9, 12-15
        /// and 18-21 become sets 0, 3, 6 and 9, and the single ids 4, 5, 10, 11, 16 and 17 become
        /// sets 1, 2, 4, 5, 7 and 8. Any other id returns 0.
        /// </summary>
        public int GetSebHuman(int input_id) {

            // temp_directName is cleared first, so it is filled only for four-way ranges and stays
            // empty for single-motion sets and out-of-range ids.
            temp_directName =  string.Empty;
            int ret = 0;
            // パターンＩＮＤＥＸ
            if( input_id >=0 && input_id <=3 ) {
                ret = 0;
                temp_directName = direct_name[input_id % 4];
            }
            else if( input_id ==4 ) {ret = 1;}
            else if( input_id ==5 ) {ret = 2;}
            else if(input_id >=6 && input_id<=9) {
                ret = 3;
                temp_directName = direct_name[(input_id-6) %4 ];
            }
            else if( input_id ==10 ) {ret = 4;}
            else if( input_id ==11 ) {ret = 5;}
            else if(input_id >=12 && input_id<=15) {
                ret = 6;                
                temp_directName = direct_name[(input_id-12) %4 ];
            }
            else if( input_id ==16 ) {ret = 7;}
            else if( input_id ==17 ) {ret = 8;}
            else if(input_id >=18 && input_id<=21) {ret = 9 ;
                temp_directName = direct_name[ (input_id-18) %4 ];
            }

            return ret;
        }
        /// <summary>
        /// Maps a clerk motion id (0 to 17) to a sprite set: 0-3 gives 0, 4-5 gives 10, 6-9 gives
        /// 9, 10 gives 11, 11 gives 12, 12-15 gives 13 and 16-17 gives 14. Unmatched ids return 0
        /// with an empty name.
        /// </summary>
        public int GetSebClerk(int input_id) {

            temp_directName =  string.Empty;
            int ret = 0;
            // パターンＩＮＤＥＸ
            if( input_id >=0 && input_id <=3 ) {
                ret = 0;
                temp_directName = direct_name[input_id % 4];
            }
            else if(input_id ==4 || input_id ==5) {ret = 10;}
            else if(input_id >=6 && input_id<=9) {
                ret = 9;
                temp_directName = direct_name[(input_id-6) %4 ];
            }
            else if(input_id ==10 ) {ret = 11;}
            else if(input_id ==11 ) {ret = 12;}
            else if(input_id >=12 && input_id<=15) {
                ret = 13;                
                temp_directName = direct_name[(input_id-12) %4 ];
            }
            else if(input_id >=16 && input_id<=17) {ret = 14 ;
            }

            return ret;
        }
        /// <summary>
        /// Maps a kitchen motion id (0 to 11) to a sprite set: 0-3 gives 0, 4-7 gives 9, 8 and 11
        /// give 15, and 9-10 give 17. Unmatched ids return 0.
        /// </summary>
        public int GetSebClerkKitchen(int input_id) {

            temp_directName =  string.Empty;
            int ret = 0;
            // パターンＩＮＤＥＸ
            if( input_id >=0 && input_id <=3 ) {
                ret = 0;
                temp_directName = direct_name[input_id % 4];
            }
            else if(input_id >=4 && input_id<=7) {
                ret = 9;
                temp_directName = direct_name[(input_id-4) %4 ];
            }
            else if(input_id ==8 ) {ret = 15;}
            else if(input_id >=9 && input_id <=10) {ret = 17 ;
                // The name index is input_id-8, so motion 9 reads direct_name[1] and motion 10
                // reads direct_name[2]. This matches the facing Draw_chClerkKitchenObj computes
                // for set 17.
                temp_directName = direct_name[ input_id-9+1 ];
            }
            else if(input_id ==11 ) {ret = 15;}
            return ret;
        }

        

        /// <summary>
        /// Draws the sprite of one common chip model at the fixed point (90,120). chipModel_id is
        /// not range-checked against commonChipModels_.
        /// </summary>
        public void Draw_chChipModel(Graphics g, int chipModel_id) {
            data.ChipModel chipModel = apdat_.commonChipModels_[chipModel_id];
            int x = 90;
            int y = 120;
            apdat_.resCommanMapChip_.seb[chipModel.seb_].DrawFrame(
                g, x, y,
                apdat_.resCommanMapChip_.img, 0, -1);
        }

        public void Draw_chChipModelCha(Graphics g, int chipModel_id) {
        }


        /// <summary>
        /// Turns a movement speed into an on-screen step. It splits the speed into x and z parts
        /// from the absolute map grid step sizes, converts the point (vx, 0, vz) to screen space,
        /// and returns the x and y scaled by 100.
        /// </summary>
        public int[] ChHumanVSPos(float speed) {

            float hgw = java.lang.JMath.Abs(Map.STEP_GW);
            float hgh = java.lang.JMath.Abs(Map.STEP_GH) * 1;

            float vx = GameUtil.RateChA(hgw, hgh, speed);
            float vz = GameUtil.RateChB(hgw, hgh, speed);

            temp_gPos.x_ = vx;
            temp_gPos.y_ = 0;
            temp_gPos.z_ = vz;

            // The conversion writes into temp_sPos, so this call has to come after temp_gPos is
            // filled and before temp_sPos is read.
            Camera.ConvertGlobalToScreen(temp_gPos, temp_sPos);

            // Multiplying by 100 keeps two decimal places of the screen offset, and the cast
            // truncates toward zero. A screen x of 1.237 becomes 123.
            temp_dispSPos[0] = (int)(temp_sPos.x_ * 100);
            temp_dispSPos[1] = (int)(temp_sPos.y_ * 100);

            Log.Info("■DebugForm.java chHumanVSPos() vx = " + vx + ", vz = " + vz, null);

            // Returns the shared temp_dispSPos array, so a later call overwrites the values; a
            // caller that keeps them has to copy them first.
            return temp_dispSPos;
        }

        
		/// <summary>
		/// Unlocks game content for debugging. It adds money, hires every clerk still in state 0,
		/// reveals furniture, menus, foods, jobs, skills, recipes, guests and layouts, raises the
		/// extension limit, and sets clerk job levels to 5. It always returns false.
		/// </summary>
		private bool CommandGameElementOn()
        {
            // 預金計算
            this.apdat_.save_.ints[ 0 ] = this.apdat_.save_.ints[ 0 ] + 1000000;
            this.apdat_.save_.ints[ 0 ] = this.apdat_.save_.ints[ 0 ] + 1000000;
            this.apdat_.save_.lngs[ 0 ] = this.apdat_.save_.lngs[ 0 ] + 10000000;

            // メニュー開放
            PlayerData.DEBUG_MENU_OPEN = true;

            // 店員情報
            for (int i=0; i<this.apdat_.clerkData_.Length; i++) {
                // Only clerks in state 0 are moved to state 1. Each index is added to clerks and
                // clerks_stock only when IndexOf finds no match, so running the command twice does
                // not add duplicates.
                if (this.apdat_.clerkData_[i].state_ == 0) {
                    this.apdat_.clerkData_[i].ChangeState(1);
                    if (this.p_data.clerks.IndexOf(new JInteger(i)) == -1) {
                        this.p_data.clerks.AddElement(new JInteger(i));
                    }
                    if (this.p_data.clerks_stock.IndexOf(new JInteger(i)) == -1) {
                        this.p_data.clerks_stock.AddElement(new JInteger(i));
                    }
                }
            }
            // The store link is assigned after the clerk lists are filled, so the clerks added
            // just above are included.
            CH_ID_ALLFIND_CLERK = 1;

             // 開店未のため追加
            this.p_data.SetClerkBelongStoreId();

            // 家具発掘
            for (int i=0; i<this.apdat_.furnitureSet_.Length; i++) {
                if (this.apdat_.furnitureSet_[i].state_ == 0) {
                    this.apdat_.furnitureSet_[i].ChangeState(1);
                    // Newly revealed furniture sets get a stock of 10. Sets that were already
                    // revealed keep their current count.
                    this.apdat_.furnitureSet_[i].haveNum_ = 10;
                }
            }
            for (int i=0; i<this.apdat_.fs_.Length; i++) {
                if (this.apdat_.fs_[i].state_ == 0) {
                    this.apdat_.fs_[i].ChangeState(1);
                }
            }
    
            // メニュー発掘
            for (int i=0; i<this.apdat_.menu_.Length; i++) {
                // Every menu and food goes through FindMenu or FindFood whatever its state, and
                // every food's stock is set to 10.
                data.Menu.FindMenu(this.apdat_.menu_[i]);
            }
        
            // 食材発掘
            for (int i=0; i<this.apdat_.food_.Length; i++) {
                data.Food.FindFood(this.apdat_.food_[i]);
                this.apdat_.food_[i].haveNum_ = 10;
            }

            // 職発掘
            for (int i = 0; i < this.apdat_.job_.Length; i++) {
                this.apdat_.job_[i].ChangeState(1);
            }

            // 店員スキル発掘
            for (int i = 0; i < this.apdat_.clerkData_.Length; i++) {
                data.ClerkData clerk = this.apdat_.clerkData_[i];
                // Marks every skill of every clerk with learn state 1, including clerks that were
                // already hired.
                for(int n = 0; n < clerk.skill_learnState.Length; n++) {
                    clerk.skill_learnState[n] = 1;
                }
            }

            CH_ID_ALLFIND_JOB = 1;
            data.Job.JOBCHANGE_ALLOK = true;

            // レシピ発掘
            for (int i=0; i<this.apdat_.recipe_.Length; i++) {
                if (this.apdat_.recipe_[i].state_ == 0) {
                    this.apdat_.recipe_[i].ChangeState(1);
                }
            }
        
            // ゲレビを発掘
            for (int i=0; i<this.apdat_.guest_.Length; i++) {
                if (this.apdat_.guest_[i].state_ == 0) {
                    this.apdat_.guest_[i].ChangeState(1);
                }
            }

            // ターゲット客
            for (int i = 0; i < this.apdat_.generation_.Length - 1; i++) {
                // The loop bound is Length-1, so the last generation entry is left in its current
                // state.
                if (this.apdat_.generation_[i].state_ == 0) {
                    this.apdat_.generation_[i].ChangeState(1);
                }
            }

            // 出店数用
            for (int i=0; i<this.apdat_.mplan_.Length; i++) {
                this.apdat_.mplan_[i].ChangeState(1);
            }

            // layout
            for (int i=0; i<this.apdat_.layout_.Length; i++) {
                data.Layout layout = this.apdat_.layout_[i];
                layout.state_ = 1;
            }

            // 増築上限を増やしておく
            this.p_data.extendable_num_ = 10;
            // 共通マスタ準備
            for(int i=0; i< this.apdat_.clerkData_.Length; i++) {
                // Job levels are raised to 5 before SetClerkJobData, and the display values are
                // set only after the job data is rebuilt, because each step reads the result of
                // the one before.
                for(int k=0; k < this.apdat_.clerkData_[i].job_lv_.Length; k++) {
                     this.apdat_.clerkData_[i].job_lv_[k] = 5;
                }
                this.apdat_.clerkData_[i].SetClerkJobData();

                // 表示値をセットしておく
                this.apdat_.clerkData_[i].SetDispValue();
            }

            return false;
		}



        /// <summary>
        /// Opens a new store. It returns true when it refuses and pushes a dialog explaining why,
        /// and false once the store has been added and the store data refreshed.
        /// </summary>
        public bool AddNewStore(int storeIndex) {

                // 余っている位置をチェック
                if( p_data.nowStoreNum == 3 ) {                    
                    
                    // 店舗数上限３
                    Push(form.SubForm.MakeDialog("これ以上設置できません"));
                    // The limit of 3 stores is checked before any slot search, so a full set of
                    // stores never reaches the duplicate check.
                    return true;
                }
                
                // Uses the first empty now_store slot. For example, with [A, null, B] the new
                // store goes into slot 1. loop_i starts at 0 if no slot is empty.
                int loop_i = 0;
                for(int i = 0 ; i < p_data.now_store.Length;i++) {
                    if( p_data.now_store[i] == null ) {
                        loop_i = i;
                        break;
                    }
                }

                // 既に存在する場合
                bool existFlag = false;
                // Empty slots are skipped, and a store whose id_ matches storeIndex means the
                // store is already open, so it is rejected.
                for(int i = 0 ; i < p_data.now_store.Length;i++) {
                    if( p_data.now_store[i] == null ) { continue; }
                    if( p_data.now_store[i].id_ == storeIndex ) {
                        existFlag = true;
                        break;
                    }
                }

                if( existFlag ) {
                    
                    // 既に存在するお店を建築
                    Push(form.SubForm.MakeDialog("すでに設置済みです"));
                    return true;
                } 

                // The store is added before SetHumanAppearData and RefreshStoreParam, because both
                // of those read the slot that was just filled.
                p_data.AddNewStore(loop_i, storeIndex, apdat_.store_[storeIndex].extend_num );
                p_data.SetHumanAppearData(loop_i);
                p_data.RefreshStoreParam();


                return false;
        }
        /// <summary>
        /// Adds an extension to the store in the given now_store slot, refreshes its appearance
        /// data and the store parameters, and then marks the game screen for a full redraw.
        /// </summary>
        public void ExtendStore(int nowStoreIndex) {
            
            // 既存店舗での増築
            p_data.ExtendStore(nowStoreIndex);
            p_data.SetHumanAppearData(nowStoreIndex);
            p_data.RefreshStoreParam();

            // A full redraw is requested so the game screen picks up the changed store layout.
            apdat_.frmGame_.SetAllDraw();
        }



	}
}
