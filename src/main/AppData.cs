/*
 * Gathers the game's shared state and its numeric vocabulary into one class with no methods. The
 * integer constants name screens, network requests, record stores and save slots, the fields
 * inside each save, entries in each resource bank, events, effects, popups and soft keys, and
 * other code uses them as indexes. The public instance fields hold loaded resource managers, save
 * properties, forms, the camera, the human manager and message text arrays, and any holder of the
 * instance reads and writes them directly. Only talks_, currentSaveSlot_ and resourceString are
 * static, so they are shared by every instance and outlive any one of them. Many groups end in an
 * _END constant equal to the number of indexes before it, so a new entry goes just before _END and
 * _END is raised by one.
 */
using bririlin.unity.ui;
using bririlin.unity.util;

namespace main
{
    /// <summary>
    /// 全体情報を持ちます
    /// </summary>
    public partial class AppData
    {
        //===========================================================================================================
        // ネット
        //===========================================================================================================
        //CGIチェックのウエイト
        public const int REGIST_WAIT = 30;
        //ランキング用のID
        public const int PID = 43;

        //===========================================================================================================
        // システム
        //===========================================================================================================
        //半透明のOFFスクリーンみたいな処理
        public bririlin.unity.ui.Image imgOffScreen_;
        /// <summary>
        /// Declared next to imgOffScreen_ as an Image and Graphics pair, the same pairing the two
        /// private outline buffers use further down. Both fields start as null and stay null until
        /// another part of the program assigns them.
        /// </summary>
        public bririlin.unity.ui.Graphics graOffScreen_;

        //===========================================================================================================
        // 永続データ
        //===========================================================================================================

        //セーブ用
        public bririlin.unity.util.Property sysSave_;//DL持ち越しするサウンドなどの設定データ
        /// <summary>
        /// Holds only the slot that is loaded now, while sysSave_ outlives slot changes. The
        /// SAVE-prefixed field ids in the save information section go with this slot data, and the
        /// SYSSAVE-prefixed ids go with sysSave_. The static currentSaveSlot_ records which slot
        /// number is in use.
        /// </summary>
        public bririlin.unity.util.Property save_;//現在ロードしているところのセーブスロット
        /// <summary>
        /// Pending popup entries wait in this Vector. The PUPID_ ids and POPUP_BASETIME near the
        /// end of the class are the popup constants that go with it.
        /// </summary>
        public java.util.Vector popupMessages_;//ポップアップに溜まっているところ
        /// <summary>
        /// Static, unlike the other text arrays here. Every AppData instance shares the one array,
        /// and creating a new instance does not clear it.
        /// </summary>
        public static string[] talks_;//会話データ

        // 内部用
        private int NOWSTORE_INDEX = -1;//表示中の店舗(now_store の番号)

        // CGI 用ID
        public const int CGI_REGIST = 0;
        /// <summary>
        /// Request kinds are numbered 0 to 3, starting with CGI_REGIST on the line above. Any code
        /// that switches on these numbers needs each value to stay unique.
        /// </summary>
        public const int CGI_RANKING = 1;
        public const int CGI_REGIST_SCORE=2;
        public const int CGI_GET_SCORE = 3;

        //Form のID
        public const int FORMID_BOOT = 0;
        /// <summary>
        /// Form ids run without gaps from FORMID_BOOT = 0 to FORMID_TEST = 6. The frmBoot_,
        /// frmTitle_, frmGame_ and frmMiniGame_ fields further down hold form instances, but
        /// nothing in this class links an id to a field.
        /// </summary>
        public const int FORMID_TITLE = 1;
        public const int FORMID_GAME = 2;
        public const int FORMID_RANK = 3;
        public const int FORMID_SUB = 4;
        public const int FORMID_DEBUG = 5;
        public const int FORMID_TEST = 6;

        // システム情報
        public const int RS_SYSTEM = 0;          // システム情報
        /// <summary>
        /// Two record stores: store 0 holds system data and its slots are the RSSYS_ ids, and store
        /// 1 holds common resources and its slots are the RSRES_ ids. Each slot number counts
        /// inside its own store, so RSSYS_SAVE1 and RSRES_HUMAN can both be 1 without clashing.
        /// </summary>
        public const int RS_RESOURCE = 1;        // 共通リソース

        //システムデータのセーブスロット
        public const int RSSYS_SYSSAVE = 0;
        /// <summary>
        /// Slot 0 of the system store holds the settings that are carried over. Slots 1 and 2 are
        /// the two manual saves and slots 3 and 4 the two automatic saves. Each save slot has
        /// matching per-slot fields in the system save: a SYSSAVEI_*_DATE int and SYSSAVES_*_NAME
        /// and SYSSAVES_*_MONEY strings.
        /// </summary>
        public const int RSSYS_SAVE1 = 1;
        public const int RSSYS_SAVE2 = 2;
        public const int RSSYS_AUTO1 = 3;
        public const int RSSYS_AUTO2 = 4;
        //共通リソースのセーブスロット
        public const int RSRES_TEST = 0;//テスト用
        /// <summary>
        /// Resource slots run without gaps from 0 to 13. RSRES_END = 14 is their count, so a new
        /// resource bank takes 14 and RSRES_END becomes 15.
        /// </summary>
        public const int RSRES_HUMAN = 1;//人間画像
        public const int RSRES_XLS = 2;//テーブル
        public const int RSRES_COM = 3;//コマンド画像
        public const int RSRES_MAP = 4;//マップチップ
        public const int RSRES_GUESTBODY = 5;//お客さん体
        public const int RSRES_TITLE = 6;//タイトル画面
        public const int RSRES_FURNITURE = 7;//家具
        public const int RSRES_COMMAPCHIP = 8;//マップチップ(共通部分)
        public const int RSRES_ARTICLE = 9;//皿
        public const int RSRES_MINIGAME = 10;//料理交渉リソース
        public const int RSRES_AREA = 11;//エリアリソース
        public const int RSRES_CHANGEMAPCHIP = 12;//ヨノナカチップ
        public const int RSRES_SOUND= 13;//音部分
        public const int RSRES_END = 14;

        //システムセーブのサイズ
        public const int RSSYS_SIZE_SYSSAME = 4096;
        /// <summary>
        /// Both sizes are whole multiples of 1024: 4096 = 4 × 1024 for the system settings slot and
        /// 90112 = 88 × 1024 for a game save. The constants give sizes for only these two slots.
        /// </summary>
        public const int RSSYS_SIZE_SAVE1 = 90112;

        //===========================================================================================================
        // 共通リソース
        //===========================================================================================================

        // 人間画像 
        public bririlin.unity.ui.ResourceManager resCom_;
        /// <summary>
        /// Each ResourceManager holds one loaded bank, and the prefixed ids that follow index
        /// inside one bank: RESHUMAN_ in resHuman_, RESCOM_ in resCom_, RESARTICLE_ in resArticle_,
        /// RESMINIGAME_ in resMinigame_ and RESAREA_ in resArea_. Every field starts as null.
        /// </summary>
        public bririlin.unity.ui.ResourceManager resHuman_;
        public bririlin.unity.ui.ResourceManager resGuestBody_;
        public bririlin.unity.ui.ResourceManager resFurniture_;
        public bririlin.unity.ui.ResourceManager resCommanMapChip_;//共通マップチップ
        public bririlin.unity.ui.ResourceManager resChangeMapChip_;
        public bririlin.unity.ui.ResourceManager resArticle_;
        public bririlin.unity.ui.ResourceManager resMinigame_;
        public bririlin.unity.ui.ResourceManager resArea_;
        public bririlin.unity.ui.ResourceManager resSound_;

        //人間画像
        public const int RESHUMAN_IMG_BODY00 = 0;    //通常人画像
        /// <summary>
        /// Human image ids fall into ranges. Bodies use 0 and 1 with variants at 50 to 54, hats use
        /// 70 to 72, and faces use the hundreds, with FACE00 to FACE04 at 100 to 104 and three
        /// special faces at 197 to 199. Because the ranges leave gaps, a face added at 105 collides
        /// with nothing in this list.
        /// </summary>
        public const int RESHUMAN_IMG_BODY01 = 1;    //豊斗くん
        public const int RESHUMAN_IMG_W_BODY00 = 50;  //雪女
        public const int RESHUMAN_IMG_S_BODY00 = 52;  //麦わら
        public const int RESHUMAN_IMG_W_BODY01 = 54;  //雪女２
        public const int RESHUMAN_IMG_S_HAT00 = 70;
        public const int RESHUMAN_IMG_S_HAT01 = 71;   //諸事情画像
        public const int RESHUMAN_IMG_S_HAT02 = 72;   //麦わら帽子
        public const int RESHUMAN_IMG_FACE00 = 100;  //顔
        public const int RESHUMAN_IMG_FACE01 = 101;
        public const int RESHUMAN_IMG_FACE02 = 102;
        public const int RESHUMAN_IMG_FACE03 = 103;
        public const int RESHUMAN_IMG_FACE04 = 104;
        public const int RESHUMAN_IMG_FACE97 = 197;  //諸事情画像男
        public const int RESHUMAN_IMG_FACE98 = 198;  //諸事情画像女
        public const int RESHUMAN_IMG_FACE99 = 199;  //麦わら

        /// <summary>
        /// SEB numbers count separately from the IMG numbers above, so equal values in the two
        /// lists name different things. For example RESHUMAN_SEB_FACE00 is 4 while
        /// RESHUMAN_IMG_FACE00 is 100. The list has gaps (1 to 3, 9 to 11, 14 to 17), and
        /// RESHUMAN_SEB_WALK_W00 uses the same value, 0, as RESHUMAN_SEB_WALK00.
        /// </summary>
        public const int RESHUMAN_SEB_WALK00 = 0;    //歩く
        public const int RESHUMAN_SEB_FACE00 = 4;    //顔の向き
        public const int RESHUMAN_SEB_SIT_FRONT00 = 5;    //座る正面
        public const int RESHUMAN_SEB_SIT_FRONT01 = 6;    //座る正面(雪女)
        public const int RESHUMAN_SEB_SIT_BACK00 = 7;    //座る背面
        public const int RESHUMAN_SEB_REGI00 = 8;    //レジ待ち
        public const int RESHUMAN_SEB_BOW00 = 12;   //お辞儀
        public const int RESHUMAN_SEB_BOW01 = 13;   //雪女お辞儀
        public const int RESHUMAN_SEB_WALK_W00 = 0;    //歩く
        public const int RESHUMAN_SEB_CLEAN = 18;   //掃除
        public const int RESHUMAN_SEB_HANDUP = 19;   //手を上げる
        public const int RESHUMAN_SEB_KITANIME00 = 20;   //キッチンアニメ
        public const int RESHUMAN_SEB_STOP = 21;   //ピタ
        public const int RESHUMAN_SEB_MEMO = 22;   //メモもってる
        public const int RESHUMAN_SEB_S_HAT00 = 23;   //その事情は… (諸事情画像2)
        public const int RESHUMAN_SEB_S_HAT01 = 24;   //男の諸事情画像     (諸事情画像3)
        public const int RESHUMAN_SEB_S_HAT02 = 25;   //その事情は… (諸事情画像女)
        public const int RESHUMAN_SEB_HAND00 = 26;   //手のひら(ぽりぽり)
        public const int RESHUMAN_SEB_HAND01 = 27;   //手のひら
        public const int RESHUMAN_SEB_JAMP = 28;    //ジャンプ(豊斗君画像)
        public const int RESHUMAN_SEB_KITANIME01 = 29;    //キッチンアニメ(膝まげ)
        public const int RESHUMAN_SEB_JAMP2 = 30;    //ジャンプ
        public const int RESHUMAN_SEB_REGI_C00 = 31;    //ミナコ：レジ待ち
        //共通画像
        public const int RESCOM_IMG_SELECT00 = 0;    //ドロップオン
        /// <summary>
        /// Common image ids run from 0 up to 204 with gaps, for example 6 to 9, 36, 48, 95 and 105.
        /// A new entry must take a value that no RESCOM_IMG_ or RESCOM2_IMG_ constant already uses,
        /// because both prefixes share this one number range.
        /// </summary>
        public const int RESCOM_IMG_SELECT01 = 1;    //ドロップオン
        public const int RESCOM_IMG_SELECT02 = 2;    //太枠
        public const int RESCOM_IMG_SELECT03 = 3;    //細枠黄
        public const int RESCOM_IMG_SELECT04 = 4;    //バツ
        public const int RESCOM_IMG_SELECT05 = 5;    //選択枠
        public const int RESCOM_IMG_NUMBER00 = 10;    //数字
        public const int RESCOM_IMG_NUMBER01 = 11;    //数字(画面締め数字)
        public const int RESCOM_IMG_NUMBER02 = 12;    //数字
        public const int RESCOM_IMG_NUMBER03 = 13;    //数字
        public const int RESCOM_IMG_NUMBER04 = 14;    //数字
        public const int RESCOM_IMG_NUMBER05 = 15;    //数字
        public const int RESCOM_IMG_NUMBER06 = 16;    //数字
        public const int RESCOM_IMG_NUMBER07 = 17;    //数字
        public const int RESCOM_IMG_NUMBER08 = 18;    //数字(ツケ払い数字)
        public const int RESCOM_IMG_NUMBER09 = 18;    //数字
        public const int RESCOM_IMG_NUMBER10 = 19;    //数字
        public const int RESCOM_IMG_NUMBER11 = 20;    //数字
        public const int RESCOM_IMG_NUMBER12 = 21;    //数字
        /// <summary>
        /// From here the ids jump past the number block to 25 for the bar and month images. Values
        /// 22 to 24 are not used by any constant in this list.
        /// </summary>
        public const int RESCOM_IMG_TOP_BAR = 25;    //上部バー
        public const int RESCOM_IMG_TOP_MONTH = 26;    //月
        public const int RESCOM_IMG_BTM_BAR = 27;    //下部バー
        public const int RESCOM_IMG_WND_BAR = 30;    //選択バー
        public const int RESCOM_IMG_CUSSOR = 31;    //カーソル
        public const int RESCOM_IMG_AUTODOOR = 32;    //自動ドア(マスク用)
        public const int RESCOM_IMG_CURSOR_D = 33;    //下色
        public const int RESCOM_IMG_SHUTTER = 34;    //シャッター
        public const int RESCOM_IMG_WND_BACK = 35;    //選択バー後ろ
        public const int RESCOM_IMG_FUKIDASHI_BACK = 37;    //吹出し後ろ
        public const int RESCOM_IMG_FIRE = 38;    //火
        public const int RESCOM_IMG_CURSOR_ARROW = 39;    //三角矢印
        public const int RESCOM_IMG_WNDCORNER = 40;    //ウインドウ角
        public const int RESCOM_IMG_WNDPOINT = 41;    //ウインドウ↑
        public const int RESCOM_IMG_ARROW00 = 42;    //矢印左右
        public const int RESCOM_IMG_ARROW01 = 43;    //矢印で選択
        public const int RESCOM_IMG_FINGER = 44;    //指
        public const int RESCOM_IMG_STAR00 = 45;    //星
        public const int RESCOM_IMG_REPORTBACK = 46;    //レポーター背景
        public const int RESCOM_IMG_EVENTBACK = 47;    //イベント背景
        public const int RESCOM_IMG_FSEARCHH_SHA = 49;    //Hさん社会科差
        public const int RESCOM_IMG_ENERGY_BAR = 50;    //エネルギーバー
        public const int RESCOM_IMG_FS_TREASURE = 51;    //お宝
        public const int RESCOM_IMG_FS_BAR = 52;    //FSバー
        public const int RESCOM_IMG_STOREEVA_FUKI = 53;    //吹き出し
        public const int RESCOM_IMG_EXP = 54;    //EXP
        public const int RESCOM_IMG_RANK_GRADE = 55;    //ランクアップ用グレード
        public const int RESCOM_IMG_ARROW02 = 56;    //矢印上右
        public const int RESCOM_IMG_KITANIME_FLYPAN = 57;   //キッチンアニメ　フライパン
        public const int RESCOM_IMG_KITANIME_PAN = 58;   //キッチンアニメ　片手鍋
        public const int RESCOM_IMG_KITANIME_WATER = 59;   //キッチンアニメ　水道
        public const int RESCOM_IMG_KITANIME_VEGETABLE = 60;   //キッチンアニメ　野菜
        public const int RESCOM_IMG_KITANIME_SMOKE = 61;   //キッチンアニメ　煙
        public const int RESCOM_IMG_KITANIME_PRIPAREP = 62;   //キッチンアニメ　調理中+
        public const int RESCOM_IMG_KITANIME_PRIPARED = 63;   //キッチンアニメ　完成
        public const int RESCOM_IMG_EF_KIRAKIRA = 64;   //エフェクト　キラキラ
        public const int RESCOM_IMG_REPORT_OBJ = 65;   //レポーター　迷探偵
        public const int RESCOM_IMG_EF_MONEY = 66;   //エフェクト　お金
        public const int RESCOM_IMG_HEART = 67;   //ハート
        public const int RESCOM_IMG_AREA_BACK = 68;   //エリア区切り
        public const int RESCOM_IMG_AREA_OBJ = 69;   //エリアカスタム
        public const int RESCOM_IMG_ICON_STORE = 70;//エリア駅店舗アイコン
        public const int RESCOM_IMG_EF_LVUP = 71;//エフェクトレベルアップ
        public const int RESCOM_IMG_MR_X = 72;//MR.X
        public const int RESCOM_IMG_EVENT_BACK2 = 73;//イベント背景2
        public const int RESCOM_IMG_MEDAL = 74;//メダル
        public const int RESCOM_IMG_JOBCHANGE_INIT = 75;//転職シーン騎乗
        public const int RESCOM_IMG_CURTAIN = 76;//カーテン
        public const int RESCOM_IMG_ICON_GENERATION = 77;//世代アイコン
        public const int RESCOM_IMG_NEWS_LOGO = 78;//ニュースロゴ
        public const int RESCOM_IMG_ICON_MPLAN = 79;//メニュー作成アイコン
        public const int RESCOM_IMG_MENU_BACK = 80;//メニューウインドウボタン後ろ
        public const int RESCOM_IMG_MENU_ICON = 81;//メニューアイコン
        public const int RESCOM_IMG_ICON_8ELEMENT = 82;//8大要素アイコン
        public const int RESCOM_IMG_CARDBOARD = 83;//段ボール
        public const int RESCOM_IMG_EF_BOON = 84;//エフェクトふーん
        public const int RESCOM_IMG_FSEARCH_BACK1 = 85;//広域田園地帯
        public const int RESCOM_IMG_FSEARCH_BACK2 = 86;//住宅地
        public const int RESCOM_IMG_FSEARCH_BACK3 = 87;//日本酒どう？
        public const int RESCOM_IMG_EF_DORON = 88;//エフェクトドロン
        public const int RESCOM_IMG_FUKIDASHI_COMBI = 89;//吹き出しあいの子さん
        public const int RESCOM_IMG_ICON_FIXSKILL = 90;//固定スキルアイコン
        public const int RESCOM_IMG_NEW_MARK = 91;//NEWマーク
        public const int RESCOM_IMG_ICON_WAREHOUSE = 92;//倉庫アイコン
        public const int RESCOM_IMG_ICON_EF_RUMP00 = 93;//破片
        public const int RESCOM_IMG_GUEST_COMMENT = 94;//お客さんのコメント
        public const int RESCOM_IMG_CONTEST_TABLE = 96;//コンテストテーブル
        public const int RESCOM_IMG_CHANGE = 97;//チェンジアニメ
        public const int RESCOM_IMG_CINFO_CATCH = 98;//店舗情報キャッチ
        public const int RESCOM_IMG_CINFO_ARROW = 99;//店舗情報矢印
        public const int RESCOM_IMG_CINFO_BAR00 = 100;//店舗情報棒赤
        public const int RESCOM_IMG_CINFO_BAR01 = 101;//店舗情報棒黄
        public const int RESCOM_IMG_CINFO_CAPTION = 102;//店舗情報タイトル
        public const int RESCOM_IMG_CINFO_CHAIR = 103;//店舗情報いす
        public const int RESCOM_IMG_CINFO_CLERKBACK = 104;//店舗情報店員背景
        public const int RESCOM_IMG_CINFO_NOT = 106;//店舗情報なし
        public const int RESCOM_IMG_CINFO_STORE = 107;//店舗情報店舗
        public const int RESCOM_IMG_CINFO_STR = 108;//店舗情報タイトル
        public const int RESCOM_IMG_CINFO_ENERGY = 109;//エネルギー
        public const int RESCOM_IMG_MENUDEV_BACK = 110;//メニュー開発背景
        public const int RESCOM_IMG_MENUDEV_FOODICON = 111;//メニュー開発振る
        public const int RESCOM_IMG_MENUDEV_DISHICON = 112;//メニュー開発決定
        public const int RESCOM_IMG_ICON_NIGHT = 113;//夜アイコン
        public const int RESCOM_IMG_TROPHY = 114;//トロフィー
        public const int RESCOM_IMG_BTM_BACK = 115;//下部バー後ろ
        public const int RESCOM_IMG_BTM_SHARP = 116;//下部バー先端
        public const int RESCOM_IMG_BTM_INCOME = 117;//下部(収入)
        public const int RESCOM_IMG_BTM_SELL = 118;//下のバー(売る)
        public const int RESCOM_IMG_BTM_REGIICON = 119;//下のバー(レジアイコン)
        public const int RESCOM_IMG_DEVEL_PAN = 120;//開発フライパン
        public const int RESCOM_IMG_DEVEL_FLYPAN = 121;//開発フライパン中
        public const int RESCOM_IMG_DEVEL_TABLE = 122;//開発テーブル
        public const int RESCOM_IMG_DEVEL_BACK = 123;//開発後ろ
        public const int RESCOM_IMG_DEVEL_BAR = 124;//開発バー
        public const int RESCOM_IMG_DEVEL_EF = 125;//開発エフェクト
        public const int RESCOM_IMG_EVENTMSG_BACK_GLAD = 130;//イベントメッセージウインド背景喜
        public const int RESCOM_IMG_EVENTMSG_BACK_SAD = 131;//イベントメッセージウインド背景哀
        public const int RESCOM_IMG_EVENTMSG_CHARA_GLAD = 132;//イベントメッセージウインドキャラ喜
        public const int RESCOM_IMG_EVENTMSG_CHARA_SAD = 133;//イベントメッセージウインドキャラ哀
        public const int RESCOM_IMG_EVENTMSG_CHARA = 134;//イベントメッセージウインドキャラ通常
        /// <summary>
        /// After 134 the ids jump to 198. The RESCOM2_IMG_ entries at 202 to 204 continue the same
        /// count under a different prefix.
        /// </summary>
        public const int RESCOM_IMG_CHARA_PUMPKIN = 198;//かぼちゃ体画像(サブ画面で出すので、チップではない)
        public const int RESCOM_IMG_CHARA_PRESIDENT = 199;//社長画像(サブ画面で出すので、チップではない)
        public const int RESCOM_IMG_CHARA_HISHO = 200;//ひしょ
        public const int RESCOM_IMG_HISHO_TALK = 201;//ひしょトーク
        public const int RESCOM2_IMG_FUKIDASHI01 = 202;//指示吹き出し
        public const int RESCOM2_IMG_SAVELOAD = 203;//ロード＆セーブ
        public const int RESCOM2_IMG_EN_NOTES = 204;//エンドロールのノート
        //共通画像SEB
        public const int RESCOM_SEB_SELECT00 = 0;    //選択用
        /// <summary>
        /// Common SEB ids run without gaps from 0 to 72. Several names here also appear as
        /// RESCOM_IMG_ entries with different numbers: RESCOM_SEB_TROPHY is 72 while
        /// RESCOM_IMG_TROPHY is 114. The image id and the SEB id for one visual therefore have to
        /// be looked up separately.
        /// </summary>
        public const int RESCOM_SEB_SELECT01 = 1;    //ドロップオン用
        public const int RESCOM_SEB_SELECT02 = 2;    //アウトライン
        public const int RESCOM_SEB_NUMBER00 = 3;    //数字
        public const int RESCOM_SEB_NUMBER01 = 4;    //数字
        public const int RESCOM_SEB_NUMBER02 = 5;    //数字
        public const int RESCOM_SEB_NUMBER03 = 6;    //数字
        public const int RESCOM_SEB_NUMBER04 = 7;    //数字
        public const int RESCOM_SEB_NUMBER05 = 8;    //数字
        public const int RESCOM_SEB_NUMBER06 = 9;    //数字
        public const int RESCOM_SEB_NUMBER07 = 10;   //数字
        public const int RESCOM_SEB_NUMBER08 = 11;   //数字
        public const int RESCOM_SEB_NUMBER09 = 12;   //数字
        public const int RESCOM_SEB_NUMBER10 = 13;   //数字
        public const int RESCOM_SEB_NUMBER11 = 14;   //数字
        public const int RESCOM_SEB_NUMBER12 = 15;   //数字
        public const int RESCOM_SEB_TOP_MONTH = 16;   //月
        public const int RESCOM_SEB_WND_BAR = 17;   //選択バー
        public const int RESCOM_SEB_WND_BACK = 18;   //選択バー
        public const int RESCOM_SEB_AUTODOOR = 19;   //自動ドア
        public const int RESCOM_SEB_SHUTTER = 20;   //シャッター
        public const int RESCOM_SEB_MENU_BACK = 21;   //メニューウインド後
        public const int RESCOM_SEB_MENU_ICON = 22;   //メニューアイコン
        public const int RESCOM_SEB_FUKIDASHI_BACK = 23;   //吹き出し後
        public const int RESCOM_SEB_FIRE00 = 24;   //火
        public const int RESCOM_SEB_FIRE01 = 25;   //火
        public const int RESCOM_SEB_CURSOR_ARROW = 26;   //カーソル右横向き三角
        public const int RESCOM_SEB_WNDCORNER = 27;   //ウインドウ角
        public const int RESCOM_SEB_ARROW = 28;   //矢印
        public const int RESCOM_SEB_ARROW01 = 29;   //矢印選択
        public const int RESCOM_SEB_FINGER_L = 30;   //指左
        public const int RESCOM_SEB_FINGER_R = 31;   //指右
        public const int RESCOM_SEB_FINGER_D = 32;   //指下
        public const int RESCOM_SEB_CHARA_HISHO = 33;//ひしょ
        public const int RESCOM_SEB_CINFO_CAPTION = 34;//店舗情報タイトル
        public const int RESCOM_SEB_CINFO_STR = 35;//店舗情報テキスト
        public const int RESCOM_SEB_CINFO_ARROW = 36;//店舗情報矢印
        public const int RESCOM_SEB_STAR00 = 37;//星
        public const int RESCOM_SEB_DEVEL_PAN = 38;//開発フライパン
        public const int RESCOM_SEB_DEVEL_FLYPAN = 39;//開発フライパン中
        public const int RESCOM_SEB_DEVEL_EF = 40;//開発エフェクト
        public const int RESCOM_SEB_FS_TREASURE = 41;//お宝
        public const int RESCOM_SEB_STOREEVA_FUKI = 42;//Ahタヌさん吹き出し
        public const int RESCOM_SEB_RANK_GRADE = 43;//ランクアップ用グレード
        public const int RESCOM_SEB_KITANIME_FLYPAN = 44;//キッチンアニメ　フライパン
        public const int RESCOM_SEB_KITANIME_PAN = 45;//キッチンアニメ　片手鍋
        public const int RESCOM_SEB_KITANIME_WATER = 46;//キッチンアニメ　水道
        public const int RESCOM_SEB_KITANIME_VEGETABLE = 47;//キッチンアニメ　野菜
        public const int RESCOM_SEB_KITANIME_SMOKE = 48;//キッチンアニメ　煙
        public const int RESCOM_SEB_KITANIME_PRIPAREP = 49;//キッチンアニメ　調理中+
        public const int RESCOM_SEB_KITANIME_PRIPARED = 50;//キッチンアニメ　完成
        public const int RESCOM_SEB_EF_KIRAKIRA = 51;//エフェクト　キラキラ
        public const int RESCOM_SEB_REPORT_OBJ = 52;   //レポーター　迷探偵
        public const int RESCOM_SEB_HEART = 53;   //ハート
        public const int RESCOM_SEB_AREA_OBJ = 54;   //エリアカスタム
        public const int RESCOM_SEB_ICON_STORE = 55;   //エリア駅店舗アイコン
        public const int RESCOM_SEB_BTM_INCOME = 56;   //下部(収入)
        public const int RESCOM_SEB_ICON_8ELEMENT = 57;   //8大要素アイコン
        public const int RESCOM_SEB_EF_LVUP = 58;   //エフェクトレベルアップ
        public const int RESCOM_SEB_EVENTMSG_CHARA_GLAD = 59;//イベントメッセージウインドキャラ喜
        public const int RESCOM_SEB_EVENTMSG_CHARA_SAD = 60;//イベントメッセージウインドキャラ哀
        public const int RESCOM_SEB_EVENTMSG_CHARA = 61;//イベントメッセージウインドキャラ通常
        public const int RESCOM_SEB_CHARA_PRESIDENT = 62;//社長画像(サブ画面で出すので、チップではない)
        public const int RESCOM_SEB_ICON_GENERATION = 63;//世代アイコン
        public const int RESCOM_SEB_CARDBOARD = 64;//段ボール
        public const int RESCOM_SEB_CHARA_PUMPKIN = 65;//かぼちゃ体(サブ画面で出すので、チップではない)
        public const int RESCOM_SEB_EF_BOON = 66;//エフェクトふーん
        public const int RESCOM_SEB_EF_DORON = 67;//エフェクトドロン
        public const int RESCOM_SEB_FUKIDASHI_COMBI = 68;//吹き出しあいの子さん
        public const int RESCOM_SEB_CONTEST_TABLE = 69;//コンテストテーブル
        public const int RESCOM_SEB_GUEST_COMMENT = 70;//お客さんのコメント
        public const int RESCOM_SEB_FUKIDASHI = 71;//吹き出し
        public const int RESCOM_SEB_TROPHY = 72;//トロフィー
        //店ごと画像
        public const int RESARTICLE_IMG_MENU00 = 0;  //メニュー00    (画像は縦)
        /// <summary>
        /// Per-store article image ids: 0 to 2 for menu, tableware and water, then 20 and 21 for
        /// tray and goods, and 30 for the frying pan.
        /// </summary>
        public const int RESARTICLE_IMG_TABLEWARE00 = 1;  //食器00
        public const int RESARTICLE_IMG_WATER00 = 2;  //水
        public const int RESARTICLE_IMG_TRAY00 = 20; //おぼん
        public const int RESARTICLE_IMG_GOODS00 = 21; //小物
        public const int RESARTICLE_IMG_FRYPAN00 = 30; //フライパン00
        //店ごとSEB
        public const int RESARTICLE_SEB_MENU00 = 0;  //メニュー00
        /// <summary>
        /// The SEB order differs from the image order above. Water is image 2 but SEB 3, and the
        /// tray is image 20 but SEB 2, so an image id cannot be reused as its SEB id.
        /// </summary>
        public const int RESARTICLE_SEB_TABLEWARE00 = 1;  //食器00
        public const int RESARTICLE_SEB_TRAY00 = 2;  //おぼん
        public const int RESARTICLE_SEB_WATER00 = 3;  //水
        public const int RESARTICLE_SEB_FRYPAN00 = 4;  //フライパン 
        public const int RESARTICLE_SEB_GOODS_FUKIN = 5;  //布巾
        public const int RESARTICLE_SEB_GOODS_POT = 6;  //片手鍋
        public const int RESARTICLE_SEB_GOOD_MEMO = 7;  //メモ
        //ミニゲーム
        public const int RESMINIGAME_IMG_HEART = 0;    //ハート
        /// <summary>
        /// Minigame images use two blocks: 0 to 2 for the heart and stars, and 10 to 14 for the
        /// negotiation screen. Ids 3 to 9 are not used.
        /// </summary>
        public const int RESMINIGAME_IMG_STAR00 = 1;    //星
        public const int RESMINIGAME_IMG_STAR01 = 2;    //星

        public const int RESMINIGAME_IMG_NEGOTIATE_BACK = 10;    //交渉背景
        public const int RESMINIGAME_IMG_NEGOTIATE_MONEY = 11;    //交渉マネー
        public const int RESMINIGAME_IMG_NEGOTIATE_GET = 12;    //交渉ゲッツ
        public const int RESMINIGAME_IMG_NEGOTIATE_TIMEBAR = 13;    //交渉残り時間
        public const int RESMINIGAME_IMG_NEGOTIATE_POWERBAR = 14;    //交渉力バー
        //エリアシーリング
        public const int RESAREA_IMG_AREABACK00 = 0;    //エリア背景の一定のやつ
        /// <summary>
        /// Area images take only ids 0 and 1.
        /// </summary>
        public const int RESAREA_IMG_NAMEBACK = 1;    //エリアの店舗名

        /// <summary>
        /// Event images run from 0 to 11 and event SEB entries from 0 to 2, each list counted on
        /// its own. No field in this class holds a ResourceManager named for events.
        /// </summary>
        public const int RESEVENT_IMG_COME_BACK = 0;   //起業開発の王道
        public const int RESEVENT_IMG_COME_FAN = 1;   //起業開発の王道
        public const int RESEVENT_IMG_YOROKOBI_CHARA = 2;   //ミナコ喜び
        public const int RESEVENT_IMG_SAD_CHARA = 3;	//ミナコ悲しみ
        public const int RESEVENT_IMG_YOROKOBI_BACK = 4;	//喜び背景
        public const int RESEVENT_IMG_SAD_BACK = 5;	//悲しみ背景
        public const int RESEVENT_IMG_FUKIDASHI_YORO = 6;//よろこびふきだし
        public const int RESEVENT_IMG_NEWTENANT_BACK = 7;//新店舗背景
        public const int RESEVENT_IMG_RANKUP_PEOPLE = 8;//ランクアップ人画像
        public const int RESEVENT_IMG_RANKUP_BACK = 9;//ランクアップ背景
        public const int RESEVENT_IMG_RANKUP_CON = 10;//ランクアップ✦✦✦
        public const int RESEVENT_IMG_CLEARPOINT_HSCORE = 11;//エンディング背景

        public const int RESEVENT_SEB_RANKUP_PEOPLE = 0;//ランクアップ人画像
        public const int RESEVENT_SEB_YOROKOBI_CHARA = 1;//喜び人
        public const int RESEVENT_SEB_SAD_CHARA = 2;//哀しみ人

        //システム
        public const int RESSOUND_SND_BGM_TITLE = 0; //タイトルBGM
        /// <summary>
        /// Sound ids run without gaps from 0 to 16: BGM tracks at 0 to 4, sound effects at 5 to 12,
        /// and four further sounds at 13 to 16 whose names carry no type prefix.
        /// </summary>
        public const int RESSOUND_SND_BGM_MAIN1 = 1; //メインBGM1
        public const int RESSOUND_SND_BGM_MAIN2 = 2; //メインBGM2
        public const int RESSOUND_SND_BGM_KAKUTOKU = 3; //お宝獲得BGM
        public const int RESSOUND_SND_BGM_UKIUKI= 4; //ミナコさん浮かれウキウキBGM
        public const int RESSOUND_SND_SE_OPEN = 5; //オープンシャッター音
        public const int RESSOUND_SND_SE_KANASHIMI = 6; //哀しみ
        public const int RESSOUND_SND_SE_LVUP = 7; //レベルアップ
        public const int RESSOUND_SND_SE_MONEY1 = 8; //売上音1
        public const int RESSOUND_SND_SE_MONEY2 = 9; // 売上音2
        public const int RESSOUND_SND_SE_YOROKOBI = 10; //よろこび
        public const int RESSOUND_SND_SE_CLOSE = 11; //クローズ音
        public const int RESSOUND_SND_SE_FANFALE = 12; //ファンファレ音
        public const int RESSOUND_SND_00KIRAN1 = 13;
        public const int RESSOUND_SND_03MISS = 14;
        public const int RESSOUND_SND_06DECIDE = 15;
        public const int RESSOUND_SND_09BU = 16;
        //ソフトキーのイベント     
        public const int SOFT_NONE = 0;
        /// <summary>
        /// Soft key events run without gaps from SOFT_NONE = 0 to SOFT_STOCK = 20. Because
        /// SOFT_NONE is 0, a field of this kind left at the C# default reads as "no event".
        /// </summary>
        public const int SOFT_END = 1;
        public const int SOFT_MODORU = 2;
        public const int SOFT_SAVE = 3;
        public const int SOFT_MENU = 4;
        public const int SOFT_SITE = 5;
        public const int SOFT_HINT = 6;
        public const int SOFT_CHANGE = 7;
        public const int SOFT_REMOVE = 8;
        public const int SOFT_EXPLAIN = 9;
        public const int SOFT_CHANGEMAP = 10;
        public const int SOFT_DELETE = 11;
        public const int SOFT_GIVEUP = 12;
        public const int SOFT_CANCEL = 13;
        public const int SOFT_ABILITY = 14;
        public const int SOFT_EXPECT = 15;
        public const int SOFT_BUY = 16;
        public const int SOFT_JOBCHANGE = 17;
        public const int SOFT_STOREEVA = 18;
        public const int SOFT_RECIPE = 19;
        public const int SOFT_STOCK = 20;

        /// <summary>
        /// Chip resources kept apart from the banks above, one general and one per season.
        /// loadedChipResourceSeason_ records a season number next to resChipSeason_ and starts at
        /// 0, the C# default for int.
        /// </summary>
        public bririlin.unity.ui.ResourceManager resChip_;
        public bririlin.unity.ui.ResourceManager resChipSeason_;
        public int loadedChipResourceSeason_;

        //===========================================================================================================
        // システム情報
        //===========================================================================================================
        public string[] manualTexts_;
        //D sys save data
        public const int SYSSAVEP_END = 0;
        //INTS
        public const int SYSSAVEI_VER = 0;
        /// <summary>
        /// Int fields of the system save run from 0 to 16, and SYSSAVEI_END = 17 is their count.
        /// The four slot date ids are split, with SAVE1 and SAVE2 dates at 6 and 7 and AUTO1 and
        /// AUTO2 dates at 11 and 12, so slot order is not the same as index order.
        /// </summary>
        public const int SYSSAVEI_FLAG = 1;
        public const int SYSSAVEI_DLCNT = 2;
        public const int SYSSAVEI_BGM_LEVEL = 3;
        public const int SYSSAVEI_SE_LEVEL = 4;
        public const int SYSSAVEI_REGIST_WAIT = 5;
        public const int SYSSAVEI_SAVE1_DATE = 6;
        public const int SYSSAVEI_SAVE2_DATE = 7;
        public const int SYSSAVEI_CURRENT_SAVE = 8;
        public const int SYSSAVEI_OPEN_HIGHSPEED = 9;
        public const int SYSSAVEI_TROPHY = 10;
        public const int SYSSAVEI_AUTO1_DATE = 11;
        public const int SYSSAVEI_AUTO2_DATE = 12;
        public const int SYSSAVEI_SCREEN_ORIENTATION = 13;
        public const int SYSSAVEI_CURRENCY = 14;
        public const int SYSSAVEI_PADMODE = 15;
        public const int SYSSAVEI_RESTORATION_DATA = 16;
        public const int SYSSAVEI_END = 17;
        //LONG
        public const int SYSSAVEL_HIGHSCORE = 0;
        /// <summary>
        /// Long fields of the system save: a local and a net high score for two separate score
        /// kinds. SYSSAVEL_END = 4 is their count.
        /// </summary>
        public const int SYSSAVEL_NET_HIGHSCORE = 1;
        public const int SYSSAVEL_MONEY_HIGHSCORE = 2;
        public const int SYSSAVEL_MONEY_NET_HIGHSCORE = 3;
        public const int SYSSAVEL_END = 4;
        //FLAGS
        public const int SYSSAVE_FLAG_RES_DOWNLOADED = 1 << 0;//ゲーム中にダウンロードしたかどうか
        //STRING
        public const int SYSSAVES_HIGHSCORE_NAME = 0;
        /// <summary>
        /// String fields of the system save run from 0 to 11, and SYSSAVES_END = 12 is their count.
        /// Each save slot has a name and a money entry, so money is stored here as text, next to
        /// two error strings.
        /// </summary>
        public const int SYSSAVES_MONEY_HIGHSCORE_NAME = 1;
        public const int SYSSAVES_SAVE1_NAME = 2;
        public const int SYSSAVES_SAVE2_NAME = 3;
        public const int SYSSAVES_SAVE1_MONEY = 4;
        public const int SYSSAVES_SAVE2_MONEY = 5;
        public const int SYSSAVES_AUTO1_NAME = 6;
        public const int SYSSAVES_AUTO2_NAME = 7;
        public const int SYSSAVES_AUTO1_MONEY = 8;
        public const int SYSSAVES_AUTO2_MONEY = 9;
        public const int SYSSAVES_ERROR = 10;
        public const int SYSSAVES_ERROR_MATCH = 11;
        public const int SYSSAVES_END = 12;
        //BIN
        public const int SYSSAVEB_CLERK_JOBLV = 0;
        /// <summary>
        /// Binary blocks of the system save run from 0 to 3, and SYSSAVEB_END = 4 is their count.
        /// </summary>
        public const int SYSSAVEB_CLERK_SALARY = 1;
        public const int SYSSAVEB_CLERK_BONUSUP = 2;
        public const int SYSSAVEB_MENU_PARAM = 3;
        public const int SYSSAVEB_END = 4;

        //===========================================================================================================
        // セーブ情報
        //===========================================================================================================
        public const int DATA_CHIP = 0;
        /// <summary>
        /// Data ids 0 to 4 form a separate numbering from the save field ids that follow.
        /// </summary>
        public const int DATA_EVENT = 1;
        public const int DATA_TALK = 2;
        public const int DATA_FURNITURE = 3;
        public const int DATA_FURNITURESET = 4;

        // D sys save data
        public const int SAVEP_EVENT_NUM = 0;
        /// <summary>
        /// SAVEP_ has one entry, SAVEP_EVENT_NUM at 0, so SAVEP_END is 1. In the system save,
        /// SYSSAVEP_END is 0, so that group has no entries.
        /// </summary>
        public const int SAVEP_END = 1;
        // INTS
        public const int SAVEI_SAVEVER = 0;
        /// <summary>
        /// Int fields of a game save run from 0 to 16, and SAVEI_END = 17 is their count.
        /// SAVEI_FLAG at 8 sits next to FLAG_REPORTER = 1 &lt;&lt; 0 below, which is bit 0 with
        /// value 1.
        /// </summary>
        public const int SAVEI_YEAR = 1;
        public const int SAVEI_MONTH = 2;
        public const int SAVEI_WEEK = 3;
        public const int SAVEI_TIME = 4;    //ゲーム起動をした時点でフレーム数
        public const int SAVEI_TIME_OLD = 5;
        public const int SAVEI_GAMESEC = 6;
        public const int SAVEI_CUSTOMER_INSTORE = 7;
        public const int SAVEI_FLAG = 8;
        public const int SAVEI_RIDE_TALK_CHARA = 9;
        public const int SAVEI_MAIN_BGM_GRADE = 10;
        public const int SAVEI_REPORT = 11;
        public const int SAVEI_QUALITY = 12;
        public const int SAVEI_GAME_SPEED = 13;
        public const int SAVEI_ENDING = 14;
        public const int SAVEI_SAVEDATA_VERSION = 15;    //セーブデータのバージョン SAVELOAD_ERRMSG表示用
        public const int SAVEI_RESTORE_OLD_LOAD = 16;
        public const int SAVEI_END = 17;
        // flag
        public const int FLAG_REPORTER = 1 << 0;
        // LONG
        public const int SAVEL_MONEY = 0;
        /// <summary>
        /// Long fields of a game save, so money is kept as a 64-bit value. SAVEL_END = 3 is their
        /// count.
        /// </summary>
        public const int SAVEL_PR = 1;
        public const int SAVEL_VTR = 2;
        public const int SAVEL_END = 3;
        // STRING
        public const int SAVES_NAME = 0;
        /// <summary>
        /// A game save has one string field, the name at index 0.
        /// </summary>
        public const int SAVES_END = 1;
        // BIN
        public const int SAVEB_PLAYERDATA = 0;
        /// <summary>
        /// Binary blocks of a game save run without gaps from 0 to 18, and SAVEB_END = 19 is their
        /// count. Each number picks the block a piece of state is stored under, so renumbering one
        /// changes where that data is looked for. Delayed events, for example, sit under
        /// SAVEB_DELAY_EVENTS = 18.
        /// </summary>
        public const int SAVEB_CLERKDATA = 1;
        public const int SAVEB_STORE = 2;
        public const int SAVEB_FSET = 3;
        public const int SAVEB_LAYOUT = 4;
        public const int SAVEB_MENU = 5;
        public const int SAVEB_RECIPE = 6;
        public const int SAVEB_FOOD = 7;
        public const int SAVEB_JOB = 8;
        public const int SAVEB_LEADERINSTRUCT = 9;
        public const int SAVEB_GUEST = 10;
        public const int SAVEB_GENERATION = 11;
        public const int SAVEB_FS = 12;
        public const int SAVEB_CAMERA = 13;
        public const int SAVEB_HMANAGER = 14;
        public const int SAVEB_MAP = 15;
        public const int SAVEB_USERDATA = 16;
        public const int SAVEB_TENANT = 17;
        public const int SAVEB_DELAY_EVENTS = 18;
        public const int SAVEB_END = 19;

        //===========================================================================================================
        // ゲーム情報
        //===========================================================================================================

        // 大前提
        public const int WEEK_SECOND = 10800;
        /// <summary>
        /// WEEK_SECOND divides evenly by ONE_DAY_WEEK: 10800 / 4 = 2700 with no remainder.
        /// </summary>
        public const int ONE_DAY_WEEK = 4;

        /// <summary>
        /// Script numbers, with SAVEP_EVENT_NUM as the matching save-field id. delayEvents_ on the
        /// next line goes with the binary block SAVEB_DELAY_EVENTS.
        /// </summary>
        public int[] eventNum_;//スクリプト番号
        public java.util.Vector delayEvents_;

        public string[] eventMsgs_;//代入で変数置き換えを行うもの
        public string[] systemMsgs_;

        //Pop UPシステム

        public const int POPUP_ASSIST = 0;

        //システムメッセージ
        public const int SYSMSG_TABLESET = 0;
        /// <summary>
        /// System message ids 0 to 3 name positions in systemMsgs_. They count separately from the
        /// event ids and the license error ids.
        /// </summary>
        public const int SYSMSG_TABLESET_SAME = 1;
        public const int SYSMSG_CLERK_TORESTROOM = 2;
        public const int SYSMSG_SET_GOING = 3;

        //===========================================================================================================
        // マップチップ
        //===========================================================================================================
        public const int MAP_MAX = 3;

        /// <summary>
        /// Chip 0 and chip 4 are the only fixed low chip ids given here.
        /// </summary>
        public const int CHIP_KOUZI = 0;//工事中
        public const int CHIP_GROUND = 4;//敷き詰める用

        //クラス外のから呼び出すやつ
        public const int CHIP_LOBBY_OUTCOUNTER = 38;
        public const int CHIP_LOBBY_CORRIDOR = 39;
        public const int CHIP_LOBBY_INCOUNTER = 40;
        public const int CHIP_LOBBY_ENTRANCE = 41;

        //==========================================================================================================
        // 人間
        //===========================================================================================================
        public game.HumanManager hm;
        /// <summary>
        /// Static, so the slot number is shared by every instance, while save_ is an instance
        /// field.
        /// </summary>
        public static int currentSaveSlot_;
        public string[] characterSource_;

        /// <summary>
        /// Platform text and an alpha-rectangle capability flag. The flag starts false until it is
        /// assigned.
        /// </summary>
        public string platform_;
        public bool alphaRectPossible_;

        //===========================================================================================================
        // エフェクト
        //===========================================================================================================
        public const int EFF_INCOME = 0;
        public const int EFF_OLDER = 1;
        public const int EFF_FUKI_CUSTOMER = 2;
        public const int EFF_FUKI_STOREEVA = 3;
        public const int EFF_EXP = 4;
        public const int EFF_LVUP = 5;
        public const int EFF_GETENERGY = 6;
        public const int EFF_STUDY_EF = 7;
        public const int EFF_STUDY_EF2 = 8;
        public const int EFF_STUDY_EF3 = 9;
        public const int EFF_STUDY_EF4 = 10;
        public const int EFF_STUDY_FUKIDASHI = 11;
        public const int EFF_FUKI_MINIGAME = 12;
        public const int EFF_BONUSICON = 13;
        public const int EFF_KIRAKIRA = 14;
        public const int EFF_MONEY = 15;
        public const int EFF_DORON1 = 16;
        public const int EFF_DORON2 = 17;
        /// <summary>
        /// EFF_FS and EFF_FS_TRESURE take 16 and 17, the same values as EFF_DORON1 and EFF_DORON2.
        /// Any mask that sets bits 16 and 17 therefore also matches these two.
        /// </summary>
        public const int EFF_FS = 16;
        public const int EFF_FS_TRESURE = 17;
        public const int EFF_MDEVFINISH = 18;//調理中
        public const int EFF_MDEVFINISH_ENMONEY = 19;//開発完了エネルギーゲット
        public const int EFF_MAX = 20;

        /// <summary>
        /// Sets bits 0 to 6 and 14 to 17. Bits 0 to 6 give 127, and 16384 + 32768 + 65536 + 131072
        /// adds 245760, for a total of 245887 (0x3C07F).
        /// </summary>
        public const int EFF_FLG_GAME = 1 << (EFF_INCOME)
                                 | 1 << (EFF_OLDER)
                                 | 1 << (EFF_FUKI_CUSTOMER)
                                 | 1 << (EFF_FUKI_STOREEVA)
                                 | 1 << (EFF_EXP)
                                 | 1 << (EFF_LVUP)
                                 | 1 << (EFF_GETENERGY)
                                 | 1 << (EFF_KIRAKIRA)//キラキラ
                                 | 1 << (EFF_MONEY)
                                 | 1 << (EFF_DORON1)
                                 | 1 << (EFF_DORON2);

        /// <summary>
        /// Sets bits 7 to 11: 128 + 256 + 512 + 1024 + 2048 = 3968 (0xF80). It shares no bit with
        /// EFF_FLG_GAME.
        /// </summary>
        public const int EFF_FLG_GAME_MAPALL = 1 << (EFF_STUDY_EF)
                                           | 1 << (EFF_STUDY_EF2)
                                           | 1 << (EFF_STUDY_EF3)
                                           | 1 << (EFF_STUDY_EF4)
                                           | 1 << (EFF_STUDY_FUKIDASHI);

        /// <summary>
        /// Sets bits 12 and 13: 4096 + 8192 = 12288 (0x3000). None of the three masks sets bits 18
        /// and 19, so EFF_MDEVFINISH and EFF_MDEVFINISH_ENMONEY are outside all of them.
        /// </summary>
        public const int EFF_FLG_MINIGAME = 1 << (EFF_FUKI_MINIGAME)
                                    | 1 << (EFF_BONUSICON);

        //===========================================================================================================
        // スクリプト
        //===========================================================================================================
        public const int EVENT_NEWGAME = 0;
        /// <summary>
        /// Event ids are script numbers and are not contiguous. After 74 they skip to 77, 78, 80
        /// and 81 to 85, then jump to 125, then run 129 to 141 and 170 to 212. Because of the gaps
        /// this group has no _END count, and a new event needs a value that no constant here
        /// already uses.
        /// </summary>
        public const int EVENT_MINIGAME_WIN = 1;
        public const int EVENT_MINIGAME_LOSE = 2;
        public const int EVENT_MINIGAME_GIVEUP = 3;
        public const int EVENT_TABLE_BUY = 4;
        public const int EVENT_MDEV_START = 5;
        public const int EVENT_MDEV_FINISH = 6;
        public const int EVENT_MDEV_ING = 7;
        public const int EVENT_JOBCHANGE = 8;
        public const int EVENT_FS_START = 9;
        public const int EVENT_FS_GO = 10;
        public const int EVENT_FS_RETURN = 11;
        public const int EVENT_FS_CANCELYES = 12;
        public const int EVENT_SALARY_PAY = 13;
        public const int EVENT_SALARY_PAY2 = 14;
        public const int EVENT_LEADERINSTRUCT_START = 15;
        public const int EVENT_LEADERINSTRUCT_END = 16;
        public const int EVENT_TEST_EVENTMSG1 = 17;
        public const int EVENT_TEST_EVENTMSG2 = 18;
        public const int EVENT_ED_1 = 19;
        public const int EVENT_ED_HIGHSCORE_1 = 20;
        public const int EVENT_ED_HIGHSCORE_2 = 21;
        public const int EVENT_ED_2 = 22;
        public const int EVENT_LEADER_APPLY = 23;
        public const int EVENT_LEADER_ADVERTISE = 24;
        public const int EVENT_LEADER_REFORM_BEFOR = 25;
        public const int EVENT_LEADER_REFORM_AFTER = 26;
        public const int EVENT_LEADER_NEWOPEN = 27;
        public const int EVENT_TERMJOBCHANGE = 28;
        public const int EVENT_TERMJOBCHANGE2 = 29;
        public const int EVENT_JOBOFFER_NONE = 30;
        public const int EVENT_JOBOFFER = 31;
        public const int EVENT_JOBOFFER_START = 32;
        public const int EVENT_MINIGAME_GET = 33;
        public const int EVENT_ADVERTISE = 34;
        public const int EVENT_NEWOPEN_CLERK = 35;
        public const int EVENT_NEWOPEN_MENU = 36;
        public const int EVENT_NEWOPEN_END = 37;
        public const int EVENT_CLERKGET = 38;
        public const int EVENT_NEWRECIPE = 39;
        public const int EVENT_SET_LAYOUT = 40;
        public const int EVENT_JOBCHANGE_SETSKILL = 41;
        public const int EVENT_LEADER_MOVE = 42;
        public const int EVENT_MOVE_CLERK = 43;
        public const int EVENT_MOVE_END = 44;
        public const int EVENT_NONE_CLERKSTOCK = 45;
        public const int EVENT_NONE_EQUIPSKILL = 46;
        public const int EVENT_NONE_ADDMENU = 47;
        public const int EVENT_PRIPARE_LINSTRUCT = 48;
        public const int EVENT_NONE_TABLE = 49;
        public const int EVENT_NONE_CLERKFS = 50;
        public const int EVENT_NOTCHANGE_FIXSKILL = 51;
        public const int EVENT_BUSINESS_STORE = 52;
        public const int EVENT_JOBCHANGE_NOTFIT = 53;
        public const int EVENT_JOBCHANGE_NOT = 54;
        public const int EVENT_LACK_STUDY = 55;
        public const int EVENT_LEADER_GUEST = 56;
        public const int EVENT_GUEST_ACTING = 57;
        public const int EVENT_GUEST_APPEAR = 58;
        public const int EVENT_GUEST_OLDER1 = 59;
        public const int EVENT_GUEST_OLDER2 = 60;
        public const int EVENT_GUEST_MENUSTOCK0 = 61;
        public const int EVENT_SAME_REFORM = 62;
        public const int EVENT_LETSGO_NEWSTORE = 63;
        public const int EVENT_PLAN0 = 64;
        public const int EVENT_SELECT_STREN = 65;
        public const int EVENT_GUEST_SATISFY = 66;
        public const int EVENT_GUEST_SATISFY_NOT = 67;
        public const int EVENT_ALLSTORE_ACTMPLAN = 68;
        public const int EVENT_GUESTINFO_NONE = 69;
        public const int EVENT_PUMPKIN_WELCOME = 70;
        public const int EVENT_PUMPKIN_BUY = 71;
        public const int EVENT_PUMPKIN_ITEM0 = 72;
        public const int EVENT_PUMPKIN_ITEM0_2 = 73;
        public const int EVENT_RECIPEDICTIONARY0 = 74;
        /// <summary>
        /// Values 75, 76 and 79 are not used by any constant in this list.
        /// </summary>
        public const int EVENT_GET_TRESURE = 77;
        public const int EVENT_SALARY_PAY_REST = 78;
        public const int EVENT_TESTEVENT = 80;
        public const int EVENT_EXTEND_STORENONE = 81;
        public const int EVENT_LEADER_EXTEND = 82;
        public const int EVENT_EXTEND_END = 83;
        public const int EVENT_EXTEND_MAX = 84;
        public const int EVENT_MOVE_PROHIBITION = 85;
        /// <summary>
        /// The jump from 85 to 125 leaves 86 to 124 unused by any constant here.
        /// </summary>
        public const int EVENT_INIT_PUMPKIN = 125;
        public const int EVENT_KITNONE_NOMDEV = 129;
        public const int EVENT_FIRST_MDEV = 130;
        public const int EVENT_FIRST_MSET = 131;
        public const int EVENT_FIRST_MPLAN = 132;
        public const int EVENT_FIRST_CM = 133;
        public const int EVENT_FIRST_STOREINFO = 134;
        public const int EVENT_FIRST_AREA = 135;
        public const int EVENT_FIRST_RECIPE = 136;
        public const int EVENT_FIRST_GUESTINFO = 137;
        public const int EVENT_FIRST_CLERKALL = 138;
        public const int EVENT_FIRST_SELECTMATH = 139;
        public const int EVENT_FIRST_FRETURN_12 = 140;
        public const int EVENT_FIRST_MINIGAME = 141;
        /// <summary>
        /// Ids 142 to 169 are unused here, and this block runs without gaps from 170 to 212.
        /// </summary>
        public const int EVENT_MISMATCH_JINFO = 170;
        public const int EVENT_NOT_COOK = 171;
        public const int EVENT_FOOD_NONE = 172;
        public const int EVENT_RETURN_PUMPKI = 173;
        public const int EVENT_INIT_RESTROOM = 174;
        public const int EVENT_2STORES_MPLAN = 175;
        public const int EVENT_CHANGE_JOB = 176;
        public const int EVENT_SELECT_EXTEND = 177;
        public const int EVENT_NEW_FS = 178;
        public const int EVENT_MPLANFINISH_DAY = 179;
        public const int EVENT_MENUDEV_COMBI_NO1 = 180;
        public const int EVENT_MENUDEV_COMBI_NO2 = 181;
        public const int EVENT_MENUDEV_COMBI_YES1 = 182;
        public const int EVENT_MENUDEV_COMBI_YES2 = 183;
        public const int EVENT_INIT_INVESTFAIL = 184;
        public const int EVENT_INIT_FINISH_JOBOFFER = 185;
        public const int EVENT_INIT_MSTREN = 186;
        public const int EVENT_INIT_END_FS = 187;
        public const int EVENT_GENE_POPULAR_OVER50_1 = 188;
        public const int EVENT_GENE_POPULAR_OVER50_2 = 189;
        public const int EVENT_CLERK_GO = 190;
        public const int EVENT_INIT_MENUPROVIDE = 191;
        public const int EVENT_MENUPROVIDE_MENU0 = 192;
        public const int EVENT_INIT_MENUPRICE_MAX = 193;
        public const int EVENT_INIT_STOCK0 = 194;
        public const int EVENT_INIT_GUESTEVA100 = 195;
        public const int EVENT_NEXT_MDEV = 196;
        public const int EVENT_5SHEF_MASTER = 197;
        public const int EVENT_DEVELOP_ABLE = 198;
        public const int EVENT_INIT_NONE_HALL = 199;
        public const int EVENT_INIT_NONE_KITCHEN = 200;
        public const int EVENT_INIT_NONE_MENU = 201;
        public const int EVENT_INIT_JOBAUTO_MISS = 202;
        public const int EVENT_INIT_PROCESSION = 203;
        public const int EVENT_INIT_REOLDER = 204;
        public const int EVENT_INIT_LVUP = 205;
        public const int EVENT_INIT_LOSS = 206;
        public const int EVENT_ONESEAT_NONE = 207;
        public const int EVENT_INIT_MENUCOST_HIGH = 208;
        public const int EVENT_INIT_MOVESTORE_REDUCE = 209;
        public const int EVENT_INIT_HOUSE_PLAN = 210;
        public const int EVENT_MENUDEV_EFNONE = 211;
        public const int EVENT_TABLESITNUM_OVER = 212;


        //checktask
        public const int CTASK_CHARA = 0;
        /// <summary>
        /// Check task ids 0 to 2, with CTASK_END = 3 as their count.
        /// </summary>
        public const int CTASK_REPEATER = 1;
        public const int CTASK_WAIT = 2;
        public const int CTASK_END = 3;


        //キャラ一覧
        public const int CHARA_MINAKO = 0;
        /// <summary>
        /// Fixed characters take 0 to 3. CHARA_CUSTOMER_START = 4 is the first id past them.
        /// </summary>
        public const int CHARA_REPORTER = 1;
        public const int CHARA_WAITRESS = 2;
        public const int CHARA_ARCHITECT = 3;
        public const int CHARA_CUSTOMER_START = 4;

        //経路探索用
        public const int NODE_COST = 0;
        /// <summary>
        /// Field positions in one path-search node record: indexes 0 to 7 for costs, position,
        /// source position, a fixed mark and a queue entry. NODE_END = 8 is the record length.
        /// </summary>
        public const int NODE_HCOST = 1;
        public const int NODE_X = 2;
        public const int NODE_Y = 3;
        public const int NODE_FROM_X = 4;
        public const int NODE_FROM_Y = 5;
        public const int NODE_FIX = 6;
        public const int NODE_QUEUE = 7;
        public const int NODE_END = 8;

        /// <summary>
        /// Year and week limits used by game logic: 15 and 2.
        /// </summary>
        public const int ENDING_YEAR = 15;
        public const int STAY_WEEK = 2;

        //店舗評価
        public const int EVA_MAX = 1000;
        /// <summary>
        /// EVA_MAX is ten times this value: 1000 / 100 = 10.
        /// </summary>
        public const int GAMEEVA_MAX = 100;//ゲーム終了時に表示する時の最大値

        // ゲーム系のオブジェクトタイプ
        public const int GOBJTYPE_FUKIDASHI = 0;
        /// <summary>
        /// Game object types run without gaps from 0 to 12.
        /// </summary>
        public const int GOBJTYPE_HUMAN = 1;
        public const int GOBJTYPE_CLERK = 2;
        public const int GOBJTYPE_MAPCHIP = 3;
        public const int GOBJTYPE_GAME = 4;
        public const int GOBJTYPE_COM = 5;
        public const int GOBJTYPE_COM_IMG = 6;
        public const int GOBJTYPE_FURNITURE = 7;
        public const int GOBJTYPE_FURNITURE_IMG = 8;
        public const int GOBJTYPE_ARTICLE_IMG = 9;
        public const int GOBJTYPE_DISHICON = 10;
        public const int GOBJTYPE_COOKTOOL = 11;
        public const int GOBJTYPE_RUMP = 12;
        /// <summary>
        /// 0xFFFF sets bits 0 to 15. That covers 1 &lt;&lt; type for every type above, since the
        /// largest, 1 &lt;&lt; GOBJTYPE_RUMP, is 4096.
        /// </summary>
        public const int GOBJTYPEBITS_ALL = 0xFFFF;

        //この配列を持ったObjectを使い回す
        public const int GOBJP_TYPE = 0;
        /// <summary>
        /// Positions within one game object's int array. GOBJP_END = 10 is the array length, and
        /// indexes 0 to 9 hold type, id, depth, image, SEB, frame, x, y, darkness and layer.
        /// </summary>
        public const int GOBJP_ID = 1;
        public const int GOBJP_DEPTH = 2;
        public const int GOBJP_IMG = 3;
        public const int GOBJP_SEB = 4;
        public const int GOBJP_FRAME = 5;
        public const int GOBJP_X = 6;
        public const int GOBJP_Y = 7;
        public const int GOBJP_DARK = 8;
        public const int GOBJP_LAYER = 9;
        public const int GOBJP_END = 10;

        // zソート用(ここに立っている配列のデータの前後で座標をZソートする)
        public const int ZLIST_TMP = 0; //最優先で描画
        /// <summary>
        /// One Z list entry, index 0, so ZLIST_END is 1.
        /// </summary>
        public const int ZLIST_END = 1;

        // Σ用
        public const int ZSCALE = 200;

        //ライセンスエラーメッセージ
        public const int ERRMSG_LICENSE_00 = 0;
        /// <summary>
        /// License error ids 0 to 7 are positions in resourceString, which has exactly eight
        /// entries. The existing comments on ids 4 to 7 describe them as such.
        /// </summary>
        public const int ERRMSG_LICENSE_01 = 1;
        public const int ERRMSG_LICENSE_02 = 2;
        public const int ERRMSG_LICENSE_03 = 3;
        /// <summary>
        /// Ids 4 to 7 carry comments stating what follows the message: ending the application, or,
        /// for ERRMSG_LICENSE_CH, going on without limits.
        /// </summary>
        public const int ERRMSG_LICENSE_04 = 4;//エリアが一件も取られていません 最初にアプリ終了
        public const int ERRMSG_LICENSE_05 = 5;//ネットの通信を切断しました。 アプリ終了
        public const int ERRMSG_LICENSE_CH = 6;//誹ネームチェックサーバーにアクセス出来ないんだけど 制限無し続行
        public const int ERRMSG_LICENSE_ERROR = 7;//「とてもひどいエラー」アプリ終了


        /// <summary>
        /// Static and shared by all instances. Entries are found only by position, so inserting or
        /// reordering an entry changes which text each ERRMSG_LICENSE_ id shows. Several entries
        /// contain the markers &lt;&lt;&lt;REPLACE001&gt;&gt;&gt; and
        /// &lt;&lt;&lt;REPLACE002&gt;&gt;&gt; for two values to be put into the text.
        /// </summary>
        public static string[] resourceString =
        {
            //ライセンスエラーメッセージ
            "とてもひどいエラー\n表記: 「<<<REPLACE001>>> / <<<REPLACE002>>>」\n復帰不可能のため、アプリケーションを終了させます",
            "こんな時にウエイトを掛けるんですか嘘です。頭のおかしいプログラマなのかもしれない何か大きな間違いを生んでしまったのではないかもしれないそういう訳でインターネットの接続が切断されたのでアプリケーションを終了させます",
            "ネームチェックで「<<<REPLACE001>>>」が<<<REPLACE002>>>回も弾かれました。アプリケーションを終了して下さい",
            "ネームチェックサーバーにアクセス出来ません。制限が解除され<< NORMALMODE >>ルールになっています。あまり自由が過ぎる場合は、ネットワーク状態を確認して下さい",
            "エリアが１件も取られていないんだけど…",
            "現在のモードではネットを解除して起動できません",
            "エラー「<<<REPLACE001>>> / <<<REPLACE002>>>」\n深刻なエラーから復帰できました",
            "プログラマがエラーを考慮してなかった症状<<<REPLACE001>>> / <<<REPLACE002>>>",
        };

        //オンライン状態遷移
        const int SENDSTATE_WAIT = 0;
        /// <summary>
        /// Two private send states, 0 for waiting and 1 for connecting. sendState_ starts in the
        /// waiting state.
        /// </summary>
        const int SENDSTATE_CONNECTING = 1;
        /// <summary>
        /// Public int with the C# default of 0 until it is assigned.
        /// </summary>
        public int saveLine_;
        int sendState_ = SENDSTATE_WAIT;

        /// <summary>
        /// Camera shared through this object. It is null until assigned.
        /// </summary>
        public game.Camera camera;

        /// <summary>
        /// Each step is half a tile size on x and close to half on y: 30 × 2 = 60 = SIZE_W, while
        /// 15 × 2 = 30 is one more than SIZE_H = 29.
        /// </summary>
        public const int STEP_X = 30;
        public const int STEP_Y = 15;
        public const int SIZE_W = 60;
        public const int SIZE_H = 29;


        //フォーム
        public form.BootForm frmBoot_;
        /// <summary>
        /// Form instances that other code sets and reaches through this object. They are null until
        /// created.
        /// </summary>
        public form.TitleForm frmTitle_;
        public form.GameForm frmGame_;
        public form.MiniGameForm frmMiniGame_;

        //お知らせ
        public int[] newsTypes_;
        /// <summary>
        /// News data kept as separate arrays for types, titles and texts. All three are null until
        /// filled.
        /// </summary>
        public string[] newsTitles_;
        public string[] newsTexts_;
        /// <summary>
        /// Private Image and Graphics pairs for two outlines. Only code inside AppData can reach
        /// them.
        /// </summary>
        private bririlin.unity.ui.Image imgOutline1_;
        private bririlin.unity.ui.Graphics graOutline1_;
        private bririlin.unity.ui.Image imgOutline2_;
        private bririlin.unity.ui.Graphics graOutline2_;
        /// <summary>
        /// Public settle coordinates, 0 by default.
        /// </summary>
        public int settleX_;
        public int settleY_;

        //テスト用
        public game.Test test_;

        //オフスクリーン用(天気変化)
        public int offSeason_ = -1;
        /// <summary>
        /// These off fields start at -1, a value no non-negative year, month, week, hour, second or
        /// money amount can equal. offWeatherAlpha_ is the exception and starts at 0.
        /// </summary>
        public int offYear_ = -1;
        public int offMonth_ = -1;
        public int offWeek_ = -1;
        public int offHour_ = -1;
        public int offSec_ = -1;
        public long offMoney_ = -1;
        /// <summary>
        /// Weather alpha starts at 0, unlike the -1 defaults above.
        /// </summary>
        public int offWeatherAlpha_ = 0;

        // 作成リスト
        public const int PUPID_GETSKILL = 0;
        /// <summary>
        /// Popup ids run without gaps from 0 to 19. They count separately from POPUP_ASSIST = 0 in
        /// the popup system section.
        /// </summary>
        public const int PUPID_LVUP = 1;
        public const int PUPID_GO_KITCHEN = 2;
        public const int PUPID_GO_HALL = 3;
        public const int PUPID_GO_RESTROOM = 4;
        public const int PUPID_ADD_MPLAN = 5;
        public const int PUPID_KEEPCOST = 6;
        public const int PUPID_ABLE_BUYFOOD = 7;
        public const int PUPID_NONE_KITCHEN = 8;
        public const int PUPID_NONE_HALL = 9;
        public const int PUPID_NONE_MENU = 10;
        public const int PUPID_ADD_FOOD = 11;
        public const int PUPID_ABLE_MENUDEV = 12;
        public const int PUPID_ADD_MONEY = 13;
        public const int PUPID_ADD_LAYOUT = 14;
        public const int PUPID_ADD_FOOD_MUL = 15;
        public const int PUPID_ADD_FOOD_1 = 16;
        public const int PUPID_ADD_FOOD_BUYROOTE = 17;
        public const int PUPID_ADD_BUILDPLUS = 18;
        public const int PUPID_ADD_MENUDEVEXP = 19;

        /// <summary>
        /// Base popup time, 60, in whatever unit its readers use.
        /// </summary>
        public const int POPUP_BASETIME = 60;

        //ソフトキーの表示名（SOFT_～の順）
        public static readonly string[] softLabels_ = new string[]
        {
            "",
            "終了",
            "戻る",
            "ｾｰﾌﾞ",
            "ﾒﾆｭｰ",
            "ｻｲﾄ",
            "ﾋﾝﾄ",
            "切替",
            "外す",
            "説明",
            "移動",
            "削除",
            "ｷﾞﾌﾞｱｯﾌﾟ",
            "ｷｬﾝｾﾙ",
            "能力",
            "予想",
            "購入",
            "転職",
            "評価",
            "ﾚｼﾋﾟ",
            "在庫",
        };

        //デバッグ表示用のフキダシ（Human.ef_fukiMessageを一列に並べたもの）
        public static readonly string[] fukiMessageDebug = MakeFukiMessageDebug();
        public static readonly int FUKIDASHI_MAX = fukiMessageDebug.Length;

        static string[] MakeFukiMessageDebug()
        {
            int num = 0;
            for (int i = 0; i < game.Human.ef_fukiMessage.Length; i++)
            {
                num += game.Human.ef_fukiMessage[i].Length;
            }
            string[] list = new string[num];
            num = 0;
            for (int i = 0; i < game.Human.ef_fukiMessage.Length; i++)
            {
                for (int j = 0; j < game.Human.ef_fukiMessage[i].Length; j++)
                {
                    list[num++] = game.Human.ef_fukiMessage[i][j];
                }
            }
            return list;
        }

        //ロード時に2号店のデータを1号店に作り直したかどうか
        public bool flg_bugIndex2on1;

        //左右のソフトキーに挟まれた下部の幅が240に足りないかどうか
        public bool isSoftLabelSpaceShort()
        {
            return GetSoftLabelSpaceWidth() < 240;
        }

        //下部バーを240幅で描くための縮小率
        public float getSoftLabelSpaceScaleRate()
        {
            if (!isSoftLabelSpaceShort())
            {
                return 1f;
            }
            return GetSoftLabelSpaceWidth() / 240f;
        }

        private int GetSoftLabelSpaceWidth()
        {
            return form.GameForm.VIEW_W - surface.GameView.GetInstance().GetSideSoftWidth() * 2;
        }

        //円以外の金額表示（ドル表記なら1/100にして、通貨記号を数字の左に付ける）
        public void DrawMoney_en(Graphics g, int seb, long value, int x, int y, int padding, int comma_padding, int anchor)
        {
            DrawMoney_en(g, seb, value, x, y, padding, comma_padding, anchor, true);
        }

        public void DrawMoney_en(Graphics g, int seb, long value, int x, int y, int padding, int comma_padding, int anchor, bool mark)
        {
            bool dollar = (sysSave_.ints[SYSSAVEI_CURRENCY] == 1);
            if (dollar)
            {
                value /= 100;
            }
            DrawNumImageComma(g, seb, value, x, y, padding, comma_padding, anchor);
            if (!mark)
            {
                return;
            }
            string digits = java.lang.JString.ValueOf(value);
            int width = java.lang.StringEx.Length(digits) * 8 + (java.lang.StringEx.Length(digits) - 1) / 3 * comma_padding;
            int left = x;
            if (anchor == 2)
            {
                left -= width / 2;
            }
            else if (anchor == 4)
            {
                left -= width;
            }
            g.DrawString(dollar ? "$" : "¥", left - 1, y - 2, 4);
        }

        //left～rightをnum等分（間隔space）したindex番目の範囲 {左, 右}
        public int[] GetEvenlyDivisionArea(int left, int right, int num, int index, int space)
        {
            int width = (right - left - space * (num - 1)) / num;
            int start = left + (width + space) * index;
            return new int[] { start, start + width };
        }

        //文字列の長さに合わせたフキダシ（下向き）
        public void Draw_fukidashi(Graphics g, string str, int x, int y)
        {
            int width = g.GetFont(null).StringWidth(str) + 8;
            int dx = x - width / 2;
            int rest = width;
            do
            {
                int dw = ClampMax(27, rest);
                g.DrawImage(resCom_.img[RESCOM_IMG_FUKIDASHI_BACK], dx, y, 6, 0, dw, 21);
                dx += dw;
                rest -= dw;
            }
            while (rest > 0);
            g.DrawImage(resCom_.img[RESCOM_IMG_FUKIDASHI_BACK], x - 2, y, 33, 0, 5, 21);
            DrawSeb(g, x - width / 2 - 6, y, resCom_.seb[RESCOM_SEB_FUKIDASHI_BACK], resCom_.img[RESCOM_IMG_FUKIDASHI_BACK], 0);
            DrawSeb(g, x + width / 2, y, resCom_.seb[RESCOM_SEB_FUKIDASHI_BACK], resCom_.img[RESCOM_IMG_FUKIDASHI_BACK], 1);
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.DrawString(str, x, y + 3, 2);
        }

        //キー入力と画面
        public Canvas canvas_ = Canvas.GetInstance();

        //唯一のインスタンス
        private static AppData instance_;

        /// <summary>
        /// 全体情報のインスタンスを返す（なければ作る）
        /// </summary>
        public static AppData GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new AppData();
            }
            return instance_;
        }
    }
}
