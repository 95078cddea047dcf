/*
 * Debug screen form: Init collects the player data, builds selection lists and three test humans,
 * and sets the starting mode and state. Update then handles input on each call and passes control
 * to one of three per-mode update methods. Two shared test values can be adjusted with the
 * direction keys in every mode. A press of key 1 cycles the mode. The fields mode, state_ and
 * select_ are shared between Update and those per-mode methods. Init has to run before Update
 * because it fills p_data, furnitureSet_v, ary1 and the test humans.
 */
namespace form
{
    using data;
    using game;
    using java.lang;
    using java.util;
    using bririlin.unity.m3d4.util3d;
    using bririlin.unity.util;
    using main;

    /* 　デバッグ画面 */
    public partial class DebugForm : MyFormBase
    {
        private const int MODE_PARAM     = 0; // データパラメータ画面(クリア系)
        private const int MODE_GAMEPARAM = 1; // ゲームパラメータ表示画面
        private const int MODE_WINDOW    = 2; // データウィンドウ表示画面

        private const int PAGEOFF_PARAM = 3; // コマンドメニュー開始ページ

        private const int PAGEOFF_ANIME = 14; // コマンドメニュー開始ページ

        private const int ELEMENT_MAX = 25; /* 要素作成フラグの数 */

        /* カウンタＩＥＤ */

        public static int ch_news    = 0;
        public static int ch_talks   = 0;
        public static int ch_eventMsgs = 0;
        public static int ch_elements = 0;
        public static int ch_menuExplain;
        public static int ch_foodExplain; /* 料理説明フラグ */
        public static int ch_menuParamMax;
        public static int ch_popUp;
        public static int flg_loadCheck = 0;

        //--------------------------------
        private int CH_ID_ANIME = 1;
        private int CH_ID_CUSTOMER;
        private int CH_ID_CLERK;
        private int CH_ID_CLERK_JOB;
        private int CH_ID_CLERK_JOBINFO;

        private int CH_ID_MOTION;
        private int CH_ID_BACK;
        private int CH_ID_OBJECT;
        private int CH_ID_OBJECT_C = 1;
        private int CH_ID_CHIPMODEL_DEPATH;
        private int CH_ID_MOTION_C;
        private int CH_ID_MOTION_CK;
        private int CH_ID_OBJECT_CK;
        private int CH_ID_MAPCHIP_CHA_OFF;
        private int CH_ID_ADVERTISE;
        private int CH_ID_TRAYUPDOWN = 1;

        private PlayerData p_data;

        private Vector furnitureSet_v;
        private int  FUNITURESET_SELECT;
        private int IDLE_MODE;

        /* 人情報 */
        private int CH_ID_VIRTUALTIME = 0; /* 仮想時間 */
        /// <summary>
        /// Has one slot per entry in the first row of Human.IDLE_PARAM, so its length follows that
        /// table.
        /// </summary>
        private int[] idle_p = new int[Human.IDLE_PARAM[0].Length]; /* クリアする待機時間 */
        private float CH_ID_SPEED = 200f; /* スピードＩＤ */
        private int CH_ID_SELECTMAP = 0; /* マップ選択 */

        /* 音周り 　 */
        private int ch_bgmIndex = 0;
        private int ch_seIndex = 0;
        private int guest_index;
        private int guest_script_index;

        /* 　エディット */
        private int[] CH_ID_LAYOUT = new int[3];

        private Vector ary1;
        private int select_;
        private int state_;
        public int mode;

        /* ウィンドウ画面 */
        private int CH_ID_ALLFIND_CLERK;
        private int CH_ID_ALLFIND_FSET;
        private int CH_ID_ALLFIND_FS;
        private int CH_ID_ALLFIND_FS_TRESURE;
        private int CH_ID_ALLFIND_MENU;
        private int CH_ID_ALLFIND_FOOD;
        private int CH_ID_ALLFIND_JOB;
        private int CH_ID_ALLFIND_GUEST;
        private int CH_ID_MPLAN;
        private int CH_ID_RECIPE;
        private int CH_ID_GUESTALL100;
        private int CH_ID_CLERK_STRENGTH;
        private int CH_ID_ALLMENUSET_STOCK0;
        private int CH_ID_CHMAPCHIP;
        private int CH_ID_STOREINDEX;
        private int CH_ID_STOREINDEX_EXTEND;
        private int CH_ID_STOREINDEX_REMOVE;
        private int CH_ID_STORE_TABLECLERK_FULL;

        private int WIN_CLERKINDEX;
        private int WIN_MENUINDEX;
        private int WIN_TABLE_INDEX;
        private int WIN_GUEST_INDEX;
        private Human human;
        private Human clerk, kitchen;

        /* デバッグ機能　 */
        internal string[] on_off = { "off", "on", "on2" };
        private string[] direct_name = { ":右上", ":右下", ":左下", ":左上" };
        private string temp_directName = string.Empty;
        private Vector3D temp_gPos = new Vector3D();
        private Vector3D temp_sPos = new Vector3D();
        private int[] temp_dispSPos = new int[2];
        public int fukiIndex_;

        public DebugForm() : base(5)
        {
        }

        public override bool Init()
        {
            // Base setup runs before any of this form's own fields are filled.
            base.Init();
            p_data = PlayerData.GetInstance();

            canvas_.DecideKeyState();

            SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);

            state_ = 0;

            mode = MODE_PARAM;

            furnitureSet_v = new Vector();
            // A -1 entry comes first, followed by the indices of apdat_.furnitureSet_; with 3 sets
            // the vector holds -1, 0, 1, 2.
            furnitureSet_v.AddElement(new JInteger(-1));
            for (int i = 0; i < apdat_.furnitureSet_.Length; i++) furnitureSet_v.AddElement(new JInteger(i));

            // The three test humans differ in their first argument (1000, 1001, 1002); clerk and
            // kitchen also differ in the fourth argument (1 versus 2).
            human   = new Human();    human.Init(1000, 0, 0, 0, 0);
            clerk   = new Human();    clerk.Init(1001, 0, 1, 1, 0);
            kitchen = new Human();    kitchen.Init(1002, 0, 1, 2, 0);

            /* 店DATAを作成した時に必要　 */
            var d = p_data.now_store[apdat_.GetNowStoreIndex()];
            // Copies the current store's floor, wall and register roots into positions 0, 1 and 2.
            CH_ID_LAYOUT[0] = d.root_floor_;
            CH_ID_LAYOUT[1] = d.root_wall_;
            CH_ID_LAYOUT[2] = d.root_regi_;

            ary1 = new Vector(); /* 入力ダイアログで使用 */
            // Builds three lists. List i holds every apdat_.layout_ entry whose flag_ has bit 1 <<
            // (1 + i) set, so list 0 tests 2, list 1 tests 4 and list 2 tests 8. An entry with
            // several of these bits appears in several lists, and a list may end up empty.
            for (int i = 0; i < 3; i++)
            {
                var ary2 = new Vector();
                for (int j = 0; j < apdat_.layout_.Length; j++)
                    if (BitUtil.Check(apdat_.layout_[j].flag_, (1 << (1 + i)))) {
                        ary2.AddElement(apdat_.layout_[j]);
                    }
                ary1.AddElement(ary2);
            }

            // The earlier state_ = 0 is overwritten here, so Init ends in MODE_PARAM with state_
            // 23 and select_ 0.
            state_ = 23; mode = MODE_PARAM;

            state_  = 23; select_ = 0;
            return true;
        }

        public override bool Finish()
        {
            // Releases nothing and always reports success.
            return true;
        }

        public override bool Update()
        {
            // These checks come before the mode switch and the dispatch, so the test values can be
            // changed whatever the mode.
            if (canvas_.CheckKeyRepeat(128)) game.Test.TEST_VALUE1--; /* 左 */
            if (canvas_.CheckKeyRepeat(256)) game.Test.TEST_VALUE1++; /* 右 */
            if (canvas_.CheckKeyRepeat(16))  game.Test.TEST_VALUE2--; /* 上 */
            if (canvas_.CheckKeyRepeat(32))  game.Test.TEST_VALUE2++; /* 下 */

            if (canvas_.CheckKeyPulse(1)) {
                // Cycles through the modes 0, 1, 2 and back to 0. state_ and select_ are reset to
                // 0 here, unlike Init, which starts at state 23.
                mode = (mode + 1) % 3;
                state_ = 0; select_ = 0;
            }

            // mode is public, so a value outside 0 to 2 matches no case; nothing is updated in
            // that case, but Update still returns true.
            switch (mode)
            {
            case MODE_PARAM:
                Update_param();
                break;
            case MODE_GAMEPARAM:
                Update_gameParam();
                break;
            case MODE_WINDOW:
                Update_window();
                break;
            }

            return true;
        }
    }
}
