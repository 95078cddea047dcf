/*
 * Holds one shared, lazily created object with the player's run-wide state and most of the
 * per-frame logic that works on it: the up to three open stores, income and visitor tables, hired
 * and unplaced clerks, the menu-research panel, the scouting sequence, the area map, the bottom
 * status bar, a demo scene and end-of-game scores. A new run calls NewGame and then Setting. A
 * saved run instead goes through Deserialize, which must read fields in exactly the order
 * Serialize writes them. Screens call an Update_ method once per frame and then the matching Draw_
 * method, and the two share counters held in fields. The methods that place or unplace clerks call
 * SetClerkBelongStoreId afterwards, so each ClerkData's nowStoreIndex matches the store slot
 * arrays and the unplaced list.
 */
using java.lang;
using java.util;
using java.io;
using form;
using game;
using main;
using surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.io;
using bririlin.common.cfg;

namespace data{
	public class PlayerData {

		/** 報告 */
		public const int REPORT_RESTAURANT = -1;
		/// <summary>
		/// Index values for the first dimension of player_report; REPORT_MAX sizes it.
		/// REPORT_RESTAURANT (-1) is the value SetStoreIncomeGraph takes to mean all stores summed
		/// rather than one store index.
		/// </summary>
		public const int REPORT_BUILD = 0;
		public const int REPORT_STORE = 1;
		public const int REPORT_CLERK = 2;
		public const int REPORT_MPLAN = 3;
		public const int REPORT_ELSE = 4;
		public const int REPORT_MAX = 5;

		/** 料理研究状態 */
		public const int STATE_STUDY_NONE = 0;
		/// <summary>
		/// Research cycle run by ChangeStudyState and Update_studyKitchen. Start_developMenu sets
		/// REGISTWAIT and the in-game clock then moves it to ACTING. The closing time moves ACTING
		/// to STOP, and the next opening time moves it back to ACTING. Reaching KIT_STUDY_PTFINISH
		/// points ends the run in END.
		/// </summary>
		public const int STATE_STUDY_REGISTWAIT = 1;
		public const int STATE_STUDY_ACTING = 2;
		public const int STATE_STUDY_STOP = 3;
		public const int STATE_STUDY_END = 4;

		/// <summary>
		/// KIT_STUDY_START, START2 and END1 are clock values handed to frmGame_.ChAmongTime and
		/// ChThroughTimeJust. D_OFFFRAME and D_SPEED are frame counts for sliding the research
		/// panel, so the panel stays drawn for D_OFFFRAME + D_SPEED (40) frames after research
		/// stops or ends.
		/// </summary>
		public static int KIT_STUDY_START = 135 ;
		public static int KIT_STUDY_START2 = 24;
		public static int KIT_STUDY_END1 = 39;
		public static int KIT_STUDY_D_OFFFRAME = 20;
		public static int KIT_STUDY_D_SPEED = 20;

		/** 研究完了値 */
		public const int KIT_STUDY_PTFINISH = 10000;

		/// <summary>客の任務</summary>
		public const int GUESTTASK_NONE = -1;

		/// <summary>客の状態</summary>
		public const int GUESTSTATE_FREE = 0;
		/// <summary>
		/// Stored in guest_state through ChangeGuestState; Init and the register branch of
		/// CustomerGetStoreEva set it back to FREE.
		/// </summary>
		public const int GUESTSTATE_PRIPARE = 1;
		public const int GUESTSTATE_PRI_APPEAR = 2;
		public const int GUESTSTATE_ACTING = 3;

		/// <summary>追加イベント管理</summary>
		public const int ADDEVENT_FIRST_RECRUITING_CLERK = 1;

		/// <summary>
		/// Static, so they outlive any PlayerData instance; Init2 replaces both. develFinsh_menu
		/// receives the projected result of a research run from Menu.CookStart_setValue, and
		/// Start_developMenu derives the step sizes from it.
		/// </summary>
		public static Menu menu_stren = new Menu();
		public static Menu develFinsh_menu = new Menu();
		/// <summary>評価の追加タイプ</summary>
		public const int GETEVA_TYPE_SIT = 0;
		/// <summary>
		/// Selects which branch of CustomerGetStoreEva runs: seating, ordering, dish served, paying
		/// at the register, or leaving (which adds nothing).
		/// </summary>
		public const int GETEVA_TYPE_OLDER = 1;
		public const int GETEVA_TYPE_DISH = 2;
		public const int GETEVA_TYPE_REGI = 3;
		public const int GETEVA_TYPE_STOREOUT = 4;

		/// <summary>
		/// Root index passed to Human.AddStoreEva, naming which part of the store an evaluation
		/// comes from.
		/// </summary>
		public const int GETEVA_ROOT_POPULAR = 0;
		public const int GETEVA_ROOT_HALL = 1;
		public const int GETEVA_ROOT_KITCHEN = 2;
		public const int GETEVA_ROOT_TABLE = 3;
		public const int GETEVA_ROOT_DISH = 4;
		public const int GETEVA_ROOT_ELSE = 5;
		public const int GETEVA_ROOT_MAX = 6;

		/// <summary>
		/// Upper bounds for the evaluation parts; CustomerGetStoreEva scales a generation's
		/// popularity 0..100 onto 0..GETEVA_MAX_POPULAR.
		/// </summary>
		public const int GETEVA_MAX_POPULAR = 1500;
		public const int GETEVA_MAX_HALL = 1000;
		public const int GETEVA_MAX_KITCHEN = 1000;
		public const int GETEVA_MAX_TABLE = 1500;
		public const int GETEVA_MAX_DISH = 7000;
		public const int GETEVA_MAX_ELSE = 0;
		public const int GETEVA_MAX = 10000;
		public const int GETEVA_POPULAR_MAX = 100;
		public const int GETEVA_STORE_MAX = 1000;

		/// <summary>
		/// MIN is larger than MAX: SetHumanAppearData maps a total evaluation of 0 to 150 and of
		/// 600 to 30, so the stored rate falls as evaluation rises.
		/// </summary>
		public static int APPEAR_RATE_MIN = 150;
		public static int APPEAR_RATE_MAX = 30;

		/// <summary>
		/// SetHumanAppearData maps the total evaluation 0..600 onto 25..60 for APPEAR_NUM.
		/// </summary>
		public static int APPEAR_NUM_MIN = 25;
		public static int APPEAR_NUM_MAX = 60;

		/// <summary>経験値の追加タイプ </summary>
		public const int ADDEXPTYPE_KITCHEN = 0;
		/// <summary>
		/// Kinds passed to ClerkAddExp. KITCHEN shares 40% of the base among all non-hall clerks in
		/// the store; the four hall kinds give 10% to the one acting clerk. BASEMAX is the top of
		/// the base range, which starts at 100.
		/// </summary>
		public const int ADDEXPTYPE_HALL_OLDER = 1;
		public const int ADDEXPTYPE_HALL_CARRY = 2;
		public const int ADDEXPTYPE_HALL_REGI = 3;
		public const int ADDEXPTYPE_HALL_PERFORMANCE = 4;
		public const int ADDEXPDISTRIBUTE_BASEMIN = 100;
		public const int ADDEXPDISTRIBUTE_BASEMAX = 250;

		/// <summary>
		/// Eight research parameters before and after a run, each clamped to 0..100 by
		/// SetMDevGraphParam; static, and saved as shorts.
		/// </summary>
		public static int[] mdev_graphParam1 = new int[8];
		public static int[] mdev_graphParam2 = new int[8];

		//所持金ボタン
		public const int BTM_STATE_M_CLEAR = 0;
		/// <summary>
		/// Bottom bar states form a loop CLEAR, SELL, INCOME, CLOSE. Each M_ state is the slide
		/// from the previous resting state into the next one and lasts the matching _TIME frames,
		/// counted down in btm_cnt. Update_btmBar leaves a resting state only on a select-key
		/// touch.
		/// </summary>
		public const int BTM_STATE_CLEAR = 1;
		public const int BTM_STATE_M_SELL = 2;
		public const int BTM_STATE_SELL = 3;
		public const int BTM_STATE_M_INCOME = 4;
		public const int BTM_STATE_INCOME = 5;
		public const int BTM_STATE_M_CLOSE = 6;
		public const int BTM_STATE_CLOSE = 7;
		/// <summary>
		/// Frame lengths loaded into btm_cnt on entering each sliding state. These are durations,
		/// so M_CLEAR_TIME sharing the value 6 with BTM_STATE_M_CLOSE does not clash.
		/// </summary>
		public const int BTM_STATE_M_CLEAR_TIME = 6;
		public const int BTM_STATE_M_SELL_TIME = 10;
		public const int BTM_STATE_M_INCOME_TIME = 10;
		public const int BTM_STATE_M_CLOSE_TIME = 10;

		public const int CMMENU_TYPE_STOREINDEX = 0;
		public const int CMMENU_TYPE_STOCK = 1;
		public const int CMMENU_STOCKINDEX = -1;
		/// <summary>
		/// MDEV_CNT_TIME (12) is both the length of the per-slot income and visitor tables, indexed
		/// by save_.ints[2] for the current slot, and the frame length of the rolling-number
		/// animation in mdev_cnt_taste and mdev_cnt_charm.
		/// </summary>
		public const int MDEV_CNT_TIME = 12;
		/// <summary>
		/// Each research progress tick adds 500..750 points, scaled by study_evaDevelSpeed 0..100,
		/// so a run needs 14 to 20 ticks to reach 10000. PUP_BONUS_RATE (50) is both the percent
		/// threshold for the mid-run combination event and the percent of a full step applied on
		/// each parameter tick.
		/// </summary>
		private const int PUP_BONUS_MIN = 500;
		private const int PUP_BONUS_MAX = 750;
		private const int PUP_BONUS_RATE = 50;

		/// <summary>
		/// Singletons fetched once in the constructor.
		/// </summary>
		public AppData apdat_;
		public Canvas canvas_;

		/// <summary>
		/// Store slots. Deserialize and NewGame allocate three, a null entry is an empty slot, and
		/// nowStoreNum counts the filled ones. AddNewStore increments the count; MoveStore,
		/// ExtendStore and RemoveStore decrement it.
		/// </summary>
		public Store[] now_store;
		public int nowStoreNum;
		/// <summary>
		/// Indexed [store][row][slot][pair]. The net figure for a slot is pair 0 minus pair 1, as
		/// SetRestIncome, SetStoreIncomeGraph and Draw_btmBar compute it. Init2 rebuilds it with
		/// the same shape, and Serialize and Deserialize rely on that shape.
		/// </summary>
		public int[][][][] player_income = JTool.MakeArray<int[][][][]>(
			3, 2, MDEV_CNT_TIME, 2);
		public int[][][][] player_report = JTool.MakeArray<int[][][][]>(
			REPORT_MAX, 2, MDEV_CNT_TIME, 2);
		/// <summary>
		/// Visitor counts per store and slot; Draw_btmBar shows the entry at save_.ints[2] as
		/// today's count.
		/// </summary>
		public int[][] player_restComeNum = JTool.MakeArray<int[][]>(3, MDEV_CNT_TIME);
		public int player_restComeNumTotal;
		public long player_yearhighIncome;
		/// <summary>
		/// Both hold JInteger clerk indices into apdat_.clerkData_. clerks lists every hired clerk.
		/// clerks_stock lists those hired but not placed in any store slot, and
		/// SetClerkBelongStoreId sets their nowStoreIndex to -1. AddNewClerk adds to both.
		/// </summary>
		public Vector clerks = new Vector();
		public Vector clerks_stock = new Vector();
		/// <summary>
		/// Research selections are static. Serialize writes their ids, or -1 for null, and
		/// Deserialize looks them up again in apdat_.
		/// </summary>
		public static ClerkData menuDev_selectClerk;
		public int[] menuDev_scrollValue = new int[4] ;
		public static Menu menuDev_selectMenu = null;
		public static Food[] menuDev_selectFood = new Food[2];
		/// <summary>
		/// Static Human animated as the researcher in the kitchen panel; ChangeStudyState queues
		/// its script commands and Update_studyKitchen steps it.
		/// </summary>
		public static Human kitchen_clerk = new Human();

		/// <summary>
		/// study_pt counts toward KIT_STUDY_PTFINISH. Taste and charm values are held multiplied by
		/// 1000, and the draw code divides by 1000. The Speed fields are full step sizes, of which
		/// each tick applies half. study_boroSpeed is the negative step used on a failed tick, and
		/// Min and Max clamp every step.
		/// </summary>
		public static int study_state = STATE_STUDY_NONE;
		public int study_pt;
		public int study_evaDevelSpeed;
		public int study_tasteSpeed;
		public int study_charmSpeed;
		public int study_boroSpeed;
		public int study_tasteMax;
		public int study_charmMax;
		public int study_tasteMin;
		public int study_charmMin;
		public int study_pt_taste;
		public int study_pt_charm;
		public int study_studyRank;

		/// <summary>
		/// One row per study_studyRank 0..2. Column 0 is the frame period of a guaranteed progress
		/// tick. Otherwise state_cnt modulo column 1 is the chance out of 1000 of a progress tick,
		/// and state_cnt modulo column 2 the chance of a parameter tick. For rank 0 a progress tick
		/// is certain every 50 frames.
		/// </summary>
		public static readonly int[][] SSRANK_VALUE = new int[][] {
			new int[]{50, 24, 24, 10, } , new int[]{20, 32, 36, 6} , new int[]{15, 40, 48, 3}
		} ;
		
		public int guest_task = GUESTTASK_NONE;
		public int guest_state;
		public int extendable_num_ = 0;
		/// <summary>
		/// Per-store values that SetHumanAppearData derives from the store's total evaluation,
		/// indexed by store slot.
		/// </summary>
		public int[] APPEAR_RATE = new int[3];
		public int[] APPEAR_NUM = new int[3];
		/// <summary>
		/// Bit mask: each set bit i, of eight, lets Update_pumpkinSellItem offer foods whose flag_
		/// has mask 1&lt;&lt;(1+i). Setting and Deserialize switch the lowest bit on.
		/// pumpkin_sellItem entries are int[]{food index, quantity} and are saved as shorts.
		/// </summary>
		public int pumpkin_releaseFlg = 0;
		public Vector pumpkin_sellItem = new Vector();
		public int flg_storePopularOver50 = 0;
		public int flg_androidAddEvent = 0;
		public int bgmId_ = 0;
		/// <summary>
		/// Net figures per store, row and slot, filled by SetRestIncome. The smallest and largest
		/// absolute values of row 0 go into restIncome_min and restIncome_max.
		/// </summary>
		public int[][][] restIncome = JTool.MakeArray<int[][][]>(3, 2, MDEV_CNT_TIME);
		public int restIncome_min;
		public int restIncome_max;
		public bool report_flgDisp;
		/// <summary>
		/// Net row-0 figures per store and slot, plus their total per slot, filled by
		/// SetStoreIncomeGraph.
		/// </summary>
		public int[][] storeIncome = JTool.MakeArray<int[][]>(3,MDEV_CNT_TIME);
		public int[] storeIncomeSum = new int[MDEV_CNT_TIME];
		public int storeIncome_min;
		public int storeIncome_max;
		//下ボタンバー
		public int btm_state;
		/// <summary>
		/// btm_cnt counts down during a sliding state. btm_dispCnt counts frames since the research
		/// panel was last visible, and the bar slides in over its first 4 frames; Init starts it at
		/// 100 so the bar is already in place.
		/// </summary>
		public int btm_cnt;
		public int btm_dispCnt;
		//スカウトデータ
		public static readonly int[] FS_STRTIME = new int[]{100 , 100} ;
		/// <summary>
		/// Route-search log strings from RouteSeachAdd, cleared whenever more than 200 are held.
		/// </summary>
		public Vector rs = new Vector() ;
		//エリア選択用データ
		public static int FS_GET_POINT = 100 ;
		/// <summary>
		/// World x of each of the five clouds on the area map, moved by Area_update.
		/// </summary>
		public int[] AREA_CLOUD_POS = new int[5];

		//管理室スキル操作用データ
		public int s1_page;
		public int s1_page2;
		public int s1_aryIndex;
		public int s1_clerkId;
		public Vector clerkM_menu = new Vector() ;
		public static bool DEBUG_MENU_OPEN = false ;

		/// <summary>
		/// Frame timings and start offsets for the floating experience, evaluation, level-up and
		/// other effects; GetExp passes the EXP and LVUP ones to AppData.
		/// </summary>
		public static int EFF_EXP_WAIT = 0;
		public static int EFF_EXP_TIME1 = 4;
		public static int EFF_EXP_TIME2 = 12;
		public static int EFF_EXP_INITY = 22;
		public static int EFF_EXP_DIS = 5;
		public static int EFF_STOREEVA_WAIT = 0;
		public static int EFF_STOREEVA_TIME1 = 10;
		public static int EFF_STOREEVA_TIME2 = 20;
		public static int EFF_STOREEVA_TIME3 = 15;
		public static int EFF_STOREEVA_INITY = 26;
		public static int EFF_GETENE_WAIT = 0;
		public static int EFF_GETENE_TIME1 = 10;
		public static int EFF_GETENE_TIME2 = 8;
		public static int EFF_GETENE_TIME3 = 15;
		public static int EFF_GETENE_INITY = 1;
		public static int EFF_GETEVE_DIS = -3000;
		public static int EFF_KIRAKIRA_TIME = 28;
		public static int EFF_MONEY_TIME = 12;
		public static int EFF_LVUP_WAIT = 6;
		public static int EFF_LVUP_TIME1 = 10;
		public static int EFF_LVUP_TIME2 = 40;
		public static int EFF_LVUP_INITY = 18;
		public static int EFF_LVUP_DIS = 10;
		public static int DEBUG_DISPFPS = 0;

		//メニュー研究用
		public const int MENUDEV_SELECT_NONE = 99;
		public static int mdev_index;
		public Menu mdev_expect;
		/// <summary>
		/// mdev_efOY_taste and mdev_efOY_charm are label bounce offsets, set to 60 and reduced by 6
		/// per frame. mdev_cnt_taste and mdev_cnt_charm hold {from, to, frames left}, and
		/// Draw_studyKitchen shows a value moving from 'from' to 'to' as frames left runs from
		/// MDEV_CNT_TIME down to 0.
		/// </summary>
		public int mdev_efOY_taste;
		public int mdev_efOY_charm;
		public int[] mdev_cnt_taste = new int[3] ;
		public int[] mdev_cnt_charm = new int[3] ;
		public int clerk_skillSet_index = 0;
		public int[] reform_index = new int[3] ;
		public int[] storeInfoTop_param = new int[6];
		public bool flg_seeMenuSelectWindow;
		public int subWindow_recipeSelect_;
		public int initMenuSelect_;

		/// <summary>
		/// Scratch copies of a store's clerk and menu slots. MoveStore or ExtendStore fills them
		/// before the store is rebuilt, and SetStoreMoveData reads them back; they carry no meaning
		/// between those calls.
		/// </summary>
		private int[] clerkList_kitchen;
		private int[] clerkList_hall;
		private int[] menuList;
		private int[] menuListStock;

		/// <summary>
		/// Four Human slots for scouting, reused in turn through fs_index, so at most four scouting
		/// clerks are on screen at once.
		/// </summary>
		public const int FS_HNUM = 4;
		public const int FS_HS_TYPE_METER = 0;//エネルギー
		public const int FS_HS_TYPE_EF = 1;//経験値
		public const int FS_HS_TYPE_MEM1 = 2;//オーダー数
		public const int FS_HS_TYPE_MEM2 = 3;//パフォーマンス数

		public const int FS_BARANI_TIME = 5;
		public const int FS_BARANI_DISY = -4000;

		//スカウト
		public static readonly int[] FS_POS = new int[]{224,209 , 183 , 179 , 175 , 128};
		internal int FS_V1 = -1200;
		internal int FS_V2 = -1800;
		public const int FS_STATE_MAIN = 0;
		public const int FS_STATE_TRESURE = 1;

		/// <summary>
		/// Scouting state. fs_ary is the list of ClerkData taking part, built by SetGetItem_fs, and
		/// fs_aryIndex is the next one to launch. fs_cnt counts frames since the last launch.
		/// fs_end is 0 while launching, 1 once the list is exhausted, and 2 after 60 more frames.
		/// </summary>
		public java.util.Vector fs_ary;
		public int fs_index;
		public int[] fs_barAni_oy = new int[FS_HNUM];
		public int[] fs_barAni_vy = new int[FS_HNUM];
		public int[] fs_barAni_ay = new int[FS_HNUM];
		public int[] fs_barAni_cnt = new int[FS_HNUM];
		public int fs_aryIndex;
		public int fs_cnt;
		public int fs_cnt2;
		public int fs_time;
		public int fs_end;
		public int selectFs_index;
		public int selectFs_conquestIndex;
		public int fs_state ;
		public bool fs_getTresure;
		public int fs_tresureGetHumanIndex;
		public  Human[] fs_hobj = new Human[FS_HNUM];
		public string[] fs_str = new string[2];
		public int[] fs_strCnt = new int[2];
		/// <summary>
		/// Ground line y in pixels; Update_fs keeps each scouting Human from going below it.
		/// </summary>
		public const int FS_OY = 148;
		/// <summary>
		/// Frame lengths of the three treasure phases; Update_fs stays in FS_STATE_TRESURE for
		/// their sum, 60 frames.
		/// </summary>
		public static readonly int[] FS_TRESURE_ANIME = new int[]{10,30,20};

		/// <summary>
		/// One int[]{kind, value} per scouting clerk. kind is an FS_GETITME_ID value, and value is
		/// a food or menu index or a money amount. SetGetItem_fs zeroes getFsItem_now.
		/// </summary>
		public Vector getFsItemData = new Vector();
		public int[] getFsItem_now = new int[3];
	
		/// <summary>
		/// Jump height in fixed-point units and its rise time in frames for the scouting jump;
		/// GameUtil.SetVStop and SetAStop turn them into a start velocity and an acceleration.
		/// </summary>
		public const int FS_JAMP_DISY = -12000;
		public const int FS_JAMP_TIME = 4 ;
		public const int FS_GETITME_ID_FOOD = 0;
		public const int FS_GETITME_ID_MENU = 1;
		public const int FS_GETITME_ID_MONEY = 2;

		/// <summary>
		/// Area map coordinates. Areas lie between AREA_GX_L and AREA_GX_R, and the view shows 7200
		/// units: a camera offset of -3600..3600 is drawn at screen x 30..210. The camera moves 200
		/// units per frame, and clouds wrap between AREA_CLOUD_L and AREA_CLOUD_R.
		/// </summary>
		public const int AREA_GX_L = 0 ;
		public const int AREA_GX_R = 9600;
		public const int AREA_G_RATE = 40;
		public const int AREA_DISP_W = 180;
		public const int AREA_DISP_GW = 7200 ;
		public const int AREA_CAMERA_MOVE_V = 200;
		public const int AREA_CLOUD_L = -1400;
		public const int AREA_CLOUD_R = AREA_GX_R;
		/// <summary>
		/// World x of each area, indexed both by map page and by Store.id_. AREA_PY raises each
		/// area's icon by its value, and the cloud arrays give each cloud's speed and height.
		/// </summary>
		public static readonly int[] AREA_POS = new int[]{1480, 2920, 4880, 6720, 8600};
		public static readonly int[] AREA_PY = new int[]{26, 10, 23, 9, 21};
		public static readonly int[] AREA_CLOUD_V = new int[]{6, 5, 7, 5, 6};
		public static readonly int[] AREA_CLOUD_OY = new int[]{12, 24, 14, 4, 23};
		/// <summary>
		/// CAMERACX_GX_MOVE is the marker's unclamped position, and CAMERACX_GX is the same value
		/// clamped to 3600..6000 so the view never scrolls past the map ends. AREA_MOVE_CNT counts
		/// down a camera move of AREA_MOVE_TIME frames from AREA_POS_INDEX_OLD to AREA_POS_INDEX.
		/// </summary>
		public int CAMERACX_GX;
		public int CAMERACX_GX_MOVE;
		public int AREA_MOVE_CNT;
		public int AREA_MOVE_TIME;
		public int AREA_CAMERA_VX;
		public int AREA_POS_INDEX;
		public int AREA_POS_INDEX_OLD;

		//ぷち料理博士用
		private const int DISP_H_CNT = 4 ;
		/// <summary>
		/// Jump height for the small character in thousandths of a pixel. eventmsg_jampTime gives
		/// the frame within a cycle where the jump starts, the frame where it ends, and the cycle
		/// length.
		/// </summary>
		public const int MINICHARA_DIS = -8000;
		public static readonly int[] eventmsg_jampTime = new int[]{5, 21, 36};
		public int miniChara_py;
		public int miniChara_vy;
		public int miniChara_ay;

		//店長用
		public const int NOWSTORE_RESTROOM = -1 ;
		/// <summary>
		/// Demo scene: y positions and walking speed are in fixed-point units, and pause lengths
		/// are in frames. GOALPOSX lists the waypoints walked in order, with index 4 as the start;
		/// INITPOSX is derived from it.
		/// </summary>
		public const int SETMANUALSCR_PY1 = 140000 ;
		public const int SETMANUALSCR_PY2 = 145000 ;
		public const int SETMANUALSCR_VX = 1400;
		public const int SETMANUALSCR_WAIT11 = 70 ;
		public const int SETMANUALSCR_WAIT12 = 30 ;
		public const int SETMANUALSCR_WAIT21 = 30 ;
		public const int SETMANUALSCR_WAIT22 = 16 ;
		public static readonly int[] GOALPOSX = new int[]{52000, 72000, 92000, 100000, 32000};
		public static readonly int[] INITPOSX = new int[]{GOALPOSX[4], GOALPOSX[0], GOALPOSX[1], GOALPOSX[2]};
		/// <summary>
		/// DISH_ANIME gives the frame at which the handed dish finishes sliding and the total
		/// length of the dish animation.
		/// </summary>
		public static readonly int[] DISH_ANIME = new int[]{20, 80};
		public Human[] manual_hobj = new Human[4];
		public Human manual_sofuko;
		public bool flg_dish;
		public int dish_cnt;
		public int dish_icon;
		/// <summary>
		/// Scratch pairs {human index, y} that Draw_manual sorts each frame.
		/// </summary>
		private int[][] zsort_mhobj = JTool.MakeArray<int[][]>(4, 2);

		/// <summary>
		/// A combination event computed on one research tick is stored here and applied at the
		/// start of the next ACTING frame.
		/// </summary>
		public bool flg_studyEvent;
		public int studyEvent_taste;
		public int studyEvent_charm;

		/// <summary>
		/// Line picked at random by SetMDevComment.
		/// </summary>
		public string shef_comment;
		public int subWin_topClerkId;
		public long ranking_point;
		/// <summary>
		/// Scratch for Draw_btmBar: up to twelve distinct menu ids with their summed sales, sorted
		/// best first.
		/// </summary>
		private int[] sellOlder = new int[12];
		private int[] sellOlderNum = new int[12];
		/// <summary>
		/// Total evaluation of each store scaled to 0..100 by SetHumanAppearData.
		/// </summary>
		public int[] evaAppear = new int[3];
		private Vector mDev_comment = new Vector();
		/// <summary>
		/// Twenty-one lines chosen by GetMDevCommentUeito from the average expected parameter;
		/// lower averages pick earlier lines.
		/// </summary>
		private string[] MDEVCOMMENT_UEITO = new string[]{
			"研究を重ねましょう。",
			"まだまだ上を目指しましょう。",
			"相性は重要になります。",
			"無難なところですね。",
			"そこそこだと思います。",
			"なかなかおいしそうです。",
			"私は好きかもしれません。",
			"いい感じなバランスです。",
			"ずいぶん上達してきましたね。",
			"お客さんにもウケそうです。",
			"オススメの一品になりそう。",
			"お店でも上位を争えそうですね。",
			"みんなにおススメしたいです。",
			"素晴らしいの一言です。",
			"感動してしまいそうです。",
			"かなり極めてきました。",
			"ここまでよくなるとは…。",
			"息をのんでしまいます。",
			"もはや…国宝級です!",
			"向かうところ敵なしですね。",
			"これは世界一かも…。",
		};
		/// <summary>
		/// Rows 0..7 belong to the eight menu parameters, each as {fell by 20 or more, rose by
		/// 10..29, rose by 30 or more}. Row 8 holds five fallback lines that SetMDevComment indexes
		/// by (100 - average)/25.
		/// </summary>
		private string[][] MDEVCOMMENT_SHEF = new string[][]{
			new string[]{"これは不健康ですね…。", "健康がのびてますね。", "健康に良く味にいい効果です。"},
			new string[]{"頭脳にいい影響はないです。", "頭によさそうですよ。", "頭脳に良く味にいい効果です。"},
			new string[]{"食感は…よくないです。", "食感が良くなっています。", "食感が良く味にいい効果です"},
			new string[]{"香りは焦げくさいです。", "香りが良くなっています。", "香りが良く魅力にいい効果!"},
			new string[]{"見た目は悪いですね…。", "見栄えが整ってきました。", "ｽﾃｷな見栄えで価格にいい効果。"},
			new string[]{"量は足りないですね。", "量が増えてきています。", "ﾎﾞﾘｭｰﾑ満点で価格にいい効果。"},
			new string[]{"稀少性は無いです。", "なかなかの稀少性です。", "稀少価値があり魅力にいい効果。"},
			new string[]{"残念なｶﾘｽﾏ性です", "ｶﾘｽﾏ性が伸びてますね。", "ｶﾘｽﾏ性があり価格にいい効果。"},
			new string[]{"すばらしい出来です!", "これは良さそうですね。", "なかなかの出来だと思います。", "何か物足りないです。", "何か物足りないです。"},
		};

		/// <summary>
		/// Indices into clear_point and CPOINT_STR; each CPOINT_STR entry is a label and a unit
		/// suffix.
		/// </summary>
		public const int CPOINT_ENDMONEY = 0;
		public const int CPOINT_SUM_COME = 1;
		public const int CPOINT_SUM_STOREEVA = 2;
		public const int CPOINT_SUM_CLERKLV = 3;
		public const int CPOINT_SUM_FOODHAVENUM = 4;
		public const int CPOINT_SUM_TASTE = 5;
		public const int CPOINT_MAX = 6;
		public static readonly string[][] CPOINT_STR = new string[][]{
			new string[]{
				"最終所持金は…",
				"",
			},
			new string[]{
				"合計来客数…",
				"人"
			},
			new string[]{
				"合計客層点数",
				"点"
			},
			new string[]{
				"合計店員レベル…",
				"ﾚﾍﾞﾙ"
			},
			new string[]{
				"合計食材所持数…",
				"個"
			},
			new string[]{
				"メニューの合計味ポイント…" ,
				"pt"
			},
		} ;
		/// <summary>
		/// Per score, [raw total, weighted points], filled by SetClearPoint using the MULTI_
		/// weights below.
		/// </summary>
		public long[][] clear_point = JTool.MakeArray<long[][]>(CPOINT_MAX, 2);
		public const float MULTI_ENDMONEY = 0.0001F;
		public const float MULTI_SUM_COME = 1F;
		public const float MULTI_SUM_STOREEVA = 10;
		public const float MULTI_SUM_CLERKLV = 10;
		public const float MULTI_SUM_FOODHAVENUM = 25;
		public const float MULTI_SUM_TASTE = 0.001F;

		/// <summary>
		/// Created by the first GetInstance call.
		/// </summary>
		static PlayerData instance = null;

		/// <summary>
		/// Source rectangle x, y, width and height in image 123, used to tile the strips beside the
		/// research panel; the width 10 is the largest piece drawn at once.
		/// </summary>
		public static readonly int[] IMG_DATA = new int[]{ 240,0,10,54 } ;

		public void ChangeGuestState(int nextState){
			guest_state = nextState;
		}

		/// <summary>
		/// Lazily creates the shared instance. The constructor runs Init, which sets only the
		/// kitchen clerk and bottom-bar fields; run state comes from NewGame or Deserialize.
		/// </summary>
		public static PlayerData GetInstance()
		{
			if( instance == null )
			{
				instance = new PlayerData();
			}
			return instance;
		}

		public PlayerData() {
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			Init();
		}

		/// <summary>
		/// Sets up the static research Human as a kitchen worker. The bottom bar starts at rest in
		/// CLEAR with btm_dispCnt at 100, so it is drawn already in place.
		/// </summary>
		private void Init()
		{
			kitchen_clerk.job = 1;
			kitchen_clerk.job_info = 2;
			kitchen_clerk.managePlan_id_ = -1;
			btm_cnt = 0;
			btm_state = 1 ;
			btm_dispCnt = 100;
			guest_task = GUESTTASK_NONE;
			ChangeGuestState(PlayerData.GUESTSTATE_FREE);
		}

		/// <summary>
		/// Returns the run state to empty for NewGame: fresh tables of the shapes Serialize
		/// expects, empty clerk lists, no research selection and a new research Human. The static
		/// fields are reset here as well, since they outlive any instance.
		/// </summary>
		private void Init2(){
			now_store = null;
			nowStoreNum = 0 ;
			player_income = JTool.MakeArray<int[][][][]>(
				3, 2, MDEV_CNT_TIME, 2);
			player_report = JTool.MakeArray<int[][][][]>(
				REPORT_MAX, 2, MDEV_CNT_TIME, 2);
			player_restComeNum = JTool.MakeArray<int[][]>(3, MDEV_CNT_TIME);
			player_restComeNumTotal = 0;
			player_yearhighIncome = 0 ;
			clerks = new Vector() ;
			clerks_stock = new Vector();
			menuDev_selectClerk = null;
			menuDev_selectMenu = null;
			menuDev_selectFood = new Food[2];
			menuDev_scrollValue = new int[4];
			kitchen_clerk = new Human();
			study_state = STATE_STUDY_NONE;
			player_restComeNumTotal = 0;
			study_pt = 0;
			study_evaDevelSpeed = 0;
			study_tasteSpeed = 0;
			study_charmSpeed = 0;
			study_boroSpeed = 0;
			study_tasteMax = 0;
			study_charmMax = 0;
			study_tasteMin = 0;
			study_charmMin = 0;
			study_pt_taste = 0;
			study_pt_charm = 0;
			study_studyRank = 0;
			menu_stren = new Menu();
			develFinsh_menu = new Menu();
			guest_task = 0;
			guest_state = GUESTSTATE_FREE;
			extendable_num_ = 0;
			APPEAR_RATE = new int[3];
			APPEAR_NUM = new int[3];
			pumpkin_releaseFlg = 0;
			pumpkin_sellItem = new Vector();
			flg_storePopularOver50 = 0;
			flg_androidAddEvent = 0;
			restIncome = JTool.MakeArray<int[][][]>(3, 2, PlayerData.MDEV_CNT_TIME);
			restIncome_min = 0;
			restIncome_max = 0;
			report_flgDisp = false;
			storeIncome = JTool.MakeArray<int[][]>(3, PlayerData.MDEV_CNT_TIME);
			storeIncomeSum = new int[PlayerData.MDEV_CNT_TIME];
			storeIncome_min = 0;
			storeIncome_max = 0;
			btm_state = 0;
			btm_cnt = 0;
			s1_page = 0;
			s1_page2 = 0;
			s1_aryIndex = 0;
			s1_clerkId = 0;
			clerkM_menu = new Vector();
			mdev_index = 0;
			mdev_graphParam1 = new int[8];
			mdev_graphParam2 = new int[8];
			mdev_expect = null;
			mdev_efOY_taste = 0;
			mdev_efOY_charm = 0;
			mdev_cnt_taste = new int[3];
			mdev_cnt_charm = new int[3];
			clerk_skillSet_index = 0;
			reform_index = new int[3];
			storeInfoTop_param = new int[6];
			flg_seeMenuSelectWindow = false;
			subWindow_recipeSelect_ = 0;
			flg_studyEvent = false;
			studyEvent_taste = 0;
			studyEvent_charm = 0;
		}

		/// <summary>
		/// Writes the run in a fixed order with no field tags: store ids (-1 for empty), the tables
		/// by their current lengths, counted lists as shorts, then research, guest, appearance,
		/// pumpkin, bar and graph values. Deserialize must read the same order and widths. A change
		/// here needs the matching change there, or every later value is read from the wrong place.
		/// Values written as shorts must fit in 16 bits.
		/// </summary>
		public void Serialize(OutputStream os){
			// No count is written; Deserialize reads back exactly three store ids.
			for(int i = 0 ; i < now_store.Length ; i++){
				if(now_store[i] == null){
					StreamUtil.WriteInt(os , -1);
				}else{
					StreamUtil.WriteInt(os , now_store[i].id_);
				}
			}
			StreamUtil.WriteInt(os , nowStoreNum);
			for(int i = 0 ; i < player_income.Length ; i++){
				for(int j = 0 ; j < player_income[i].Length ; j++){
					for(int k = 0 ; k < player_income[i][j].Length ; k++){
						for(int l = 0 ; l < player_income[i][j][k].Length ; l++){
							StreamUtil.WriteInt(os , player_income[i][j][k][l]);
						}
					}
				}
			}
			for(int i = 0 ; i < player_report.Length ; i++){
				for(int j = 0 ; j < player_report[i].Length ; j++){
					for(int k = 0 ; k < player_report[i][j].Length ; k++){
						for(int l = 0 ; l < player_report[i][j][k].Length ; l++){
							StreamUtil.WriteInt(os , player_report[i][j][k][l]);
						}
					}
				}
			}
			for(int i = 0 ; i < player_restComeNum.Length ; i++){
				for(int j = 0 ; j < player_restComeNum[i].Length ; j++){
					StreamUtil.WriteInt(os , player_restComeNum[i][j]);
				}
			}
			StreamUtil.WriteInt(os , player_restComeNumTotal);
			StreamUtil.WriteLong(os , player_yearhighIncome);

			// The count and then each id, all as shorts.
			StreamUtil.WriteShort(os , (short)clerks.Size());
			for( int i = 0 ; i < clerks.Size() ; i++ ){
				StreamUtil.WriteShort(os , (short)((JInteger)clerks.ElementAt(i)).IntValue());
			}
			StreamUtil.WriteShort(os , (short)clerks_stock.Size());
			for( int i = 0 ; i < clerks_stock.Size() ; i++ ){
				StreamUtil.WriteShort(os , (short)((JInteger)clerks_stock.ElementAt(i)).IntValue());
			}

			// The research Human writes its own fields in the middle of the stream.
			kitchen_clerk.Serialize(os);

			StreamUtil.WriteInt(os , study_state);
			StreamUtil.WriteInt(os , study_pt);
			StreamUtil.WriteInt(os , study_evaDevelSpeed);
			StreamUtil.WriteInt(os , study_tasteSpeed);
			StreamUtil.WriteInt(os , study_charmSpeed);
			StreamUtil.WriteInt(os , study_boroSpeed);
			StreamUtil.WriteInt(os , study_tasteMax);
			StreamUtil.WriteInt(os , study_charmMax);
			StreamUtil.WriteInt(os , study_tasteMin);
			StreamUtil.WriteInt(os , study_charmMin);
			StreamUtil.WriteInt(os , study_pt_taste);
			StreamUtil.WriteInt(os , study_pt_charm);
			StreamUtil.WriteInt(os , study_studyRank);
			// Selections are saved as table ids so Deserialize can look the same objects up in
			// apdat_.
			if(menuDev_selectClerk != null){
				StreamUtil.WriteInt(os , menuDev_selectClerk.id_);
			}else{
				StreamUtil.WriteInt(os , -1);
			}
			if(menuDev_selectMenu != null){
				StreamUtil.WriteInt(os , menuDev_selectMenu.id_);
			}else{
				StreamUtil.WriteInt(os , -1);
			}
			if(menuDev_selectFood[0] != null){
				StreamUtil.WriteInt(os , menuDev_selectFood[0].id_);
			}else{
				StreamUtil.WriteInt(os , -1);
			}
			if(menuDev_selectFood[1] != null){
				StreamUtil.WriteInt(os , menuDev_selectFood[1].id_);
			}else{
				StreamUtil.WriteInt(os , -1);
			}

			StreamUtil.WriteInt(os , guest_task);
			StreamUtil.WriteInt(os , guest_state);
			StreamUtil.WriteInt(os , extendable_num_);
			for( int i = 0 ; i < APPEAR_RATE.Length ; i++ ){
				StreamUtil.WriteInt(os , APPEAR_RATE[i]);
			}
			for( int i = 0 ; i < APPEAR_NUM.Length ; i++ ){
				StreamUtil.WriteInt(os , APPEAR_NUM[i]);
			}
			StreamUtil.WriteShort(os , (short)pumpkin_releaseFlg);
			StreamUtil.WriteShort(os , (short)pumpkin_sellItem.Size());
			for( int i = 0 ; i < pumpkin_sellItem.Size() ; i++ ){
				int[] iarray = (int[])pumpkin_sellItem.ElementAt(i);
				StreamUtil.WriteShort(os , (short)iarray[0]);
				StreamUtil.WriteShort(os , (short)iarray[1]);
			}
			StreamUtil.WriteInt(os , flg_storePopularOver50);
			StreamUtil.WriteInt(os , flg_androidAddEvent);
			StreamUtil.WriteShort(os , (short)bgmId_);

			StreamUtil.WriteShort(os , (short)btm_state);

			for( int i = 0 ; i < mdev_graphParam1.Length ; i++ ){
				StreamUtil.WriteShort(os , (short)mdev_graphParam1[i]);
			}
			for( int i = 0 ; i < mdev_graphParam2.Length ; i++ ){
				StreamUtil.WriteShort(os , (short)mdev_graphParam2[i]);
			}
		}
		/// <summary>
		/// Reads the layout written by Serialize. Store, clerk, menu and food ids are resolved
		/// through apdat_, so those tables must already be loaded. The nested loops use the current
		/// array shapes, which must equal the saved ones.
		/// </summary>
		public void Deserialize(InputStream stream){
			now_store = new Store[3];
			for(int i = 0 ; i < now_store.Length ; i++){
				int store_id = StreamUtil.ReadInt(stream);
				if(store_id == -1){
					now_store[i] = null;
				}else{
					// The slot holds the shared Store object from apdat_ for that id.
					now_store[i] = apdat_.store_[store_id];
				}
			}
			nowStoreNum = StreamUtil.ReadInt(stream);
			for(int i = 0 ; i < player_income.Length ; i++){
				for(int j = 0 ; j < player_income[i].Length ; j++){
					for(int k = 0 ; k < player_income[i][j].Length ; k++){
						for(int l = 0 ; l < player_income[i][j][k].Length ; l++){
							player_income[i][j][k][l] = StreamUtil.ReadInt(stream);
						}
					}
				}
			}
			for(int i = 0 ; i < player_report.Length ; i++){
				for(int j = 0 ; j < player_report[i].Length ; j++){
					for(int k = 0 ; k < player_report[i][j].Length ; k++){
						for(int l = 0 ; l < player_report[i][j][k].Length ; l++){
							player_report[i][j][k][l] = StreamUtil.ReadInt(stream);
						}
					}
				}
			}
			for(int i = 0 ; i < player_restComeNum.Length ; i++){
				for(int j = 0 ; j < player_restComeNum[i].Length ; j++){
					player_restComeNum[i][j] = StreamUtil.ReadInt(stream);
				}
			}
			player_restComeNumTotal = StreamUtil.ReadInt(stream);
			player_yearhighIncome = StreamUtil.ReadLong(stream);

			// The lists are emptied before refilling, so loading over an existing run leaves no
			// stale ids.
			if(clerks.Size() > 0){ clerks.RemoveAllElements(); }
			if(clerks_stock.Size() > 0){ clerks_stock.RemoveAllElements(); }

			int size = StreamUtil.ReadShort(stream);
			for( int i = 0 ; i < size ; i++ ){
				clerks.AddElement(new JInteger(StreamUtil.ReadShort(stream)));
			}
			size = StreamUtil.ReadShort(stream);
			for( int i = 0 ; i < size ; i++ ){
				clerks_stock.AddElement(new JInteger(StreamUtil.ReadShort(stream)));
			}

			kitchen_clerk.Deserialize(stream);

			study_state = StreamUtil.ReadInt(stream);
			study_pt = StreamUtil.ReadInt(stream);
			study_evaDevelSpeed = StreamUtil.ReadInt(stream);
			study_tasteSpeed = StreamUtil.ReadInt(stream);
			study_charmSpeed = StreamUtil.ReadInt(stream);
			study_boroSpeed = StreamUtil.ReadInt(stream);
			study_tasteMax = StreamUtil.ReadInt(stream);
			study_charmMax = StreamUtil.ReadInt(stream);
			study_tasteMin = StreamUtil.ReadInt(stream);
			study_charmMin = StreamUtil.ReadInt(stream);
			study_pt_taste = StreamUtil.ReadInt(stream);
			study_pt_charm = StreamUtil.ReadInt(stream);
			study_studyRank = StreamUtil.ReadInt(stream);

			int id = 0;
			id = StreamUtil.ReadInt(stream);
			if(id != -1){
				menuDev_selectClerk = apdat_.clerkData_[id];
			}else{
				menuDev_selectClerk = null;
			}
			id = StreamUtil.ReadInt(stream);
			if(id != -1){
				menuDev_selectMenu = apdat_.menu_[id];
			}else{
				menuDev_selectMenu = null;
			}
			id = StreamUtil.ReadInt(stream);
			if(id != -1){
				menuDev_selectFood[0] = apdat_.food_[id];
			}else{
				menuDev_selectFood[0] = null;
			}
			id = StreamUtil.ReadInt(stream);
			if(id != -1){
				menuDev_selectFood[1] = apdat_.food_[id];
			}else{
				menuDev_selectFood[1] = null;
			}

			guest_task = StreamUtil.ReadInt(stream);
			guest_state = StreamUtil.ReadInt(stream);
			extendable_num_ = StreamUtil.ReadInt(stream);
			for( int i = 0 ; i < APPEAR_RATE.Length ; i++ ){
				APPEAR_RATE[i] = StreamUtil.ReadInt(stream);
			}
			for( int i = 0 ; i < APPEAR_NUM.Length ; i++ ){
				APPEAR_NUM[i] = StreamUtil.ReadInt(stream);
			}
			pumpkin_releaseFlg = StreamUtil.ReadShort(stream);
			// The lowest release bit is forced on, as Setting does for a new run.
			if(!BitUtil.Check(pumpkin_releaseFlg , 1)){
				pumpkin_releaseFlg = BitUtil.On(pumpkin_releaseFlg , 1);
			}
			if(pumpkin_sellItem.Size() > 0){ pumpkin_sellItem.RemoveAllElements(); }
			size = StreamUtil.ReadShort(stream);
			for( int i = 0 ; i < size ; i++ ){
				int[] iarray = new int[2];
				iarray[0] = StreamUtil.ReadShort(stream);
				iarray[1] = StreamUtil.ReadShort(stream);
				pumpkin_sellItem.AddElement(iarray);
			}
			flg_storePopularOver50 = StreamUtil.ReadInt(stream);
			flg_androidAddEvent = StreamUtil.ReadInt(stream);
			bgmId_ = StreamUtil.ReadShort(stream);

			btm_state = StreamUtil.ReadShort(stream);

			for( int i = 0 ; i < mdev_graphParam1.Length ; i++ ){
				mdev_graphParam1[i] = StreamUtil.ReadShort(stream);
			}
			for( int i = 0 ; i < mdev_graphParam2.Length ; i++ ){
				mdev_graphParam2[i] = StreamUtil.ReadShort(stream);
			}
			// mdev_expect is not saved, so a blank Menu is created. Setting both ends of the
			// number animation to the loaded points makes Draw_studyKitchen show a steady value.
			mdev_expect = new Menu();

			for( int i = 0 ; i < 2 ; i++ ){
				mdev_cnt_taste[i] = study_pt_taste;
				mdev_cnt_charm[i] = study_pt_charm;
			}
		}

		/// <summary>
		/// Clears all run state, then allocates three empty store slots before Store.NewGame;
		/// Setting, which fills these slots, needs them allocated.
		/// </summary>
		public void NewGame(){
			Init2();
			now_store = new Store[3];
			nowStoreNum = 0;
			Store.NewGame();

			DEBUG_MENU_OPEN = false;
		}

		/// <summary>
		/// Opens the first stores of a new run. Up to three entries of apdat_.store_ whose flag_
		/// passes BitUtil.Check with 2 go into successive slots through AddNewStore. The current
		/// store's map then gets mask 4 switched on.
		/// </summary>
		public void Setting(){
			AppData.maps_ = new game.Map[3];
			int nowStoreId = 0;
			for( int i = 0 ; i < apdat_.store_.Length ; i++ ){
				if( BitUtil.Check(apdat_.store_[i].flag_, 2) ){
					AddNewStore(nowStoreId , i , 0);
					nowStoreId++;
					if(nowStoreId >= 3){
						break;
					}
				}
			}
			Store.Setting();
			game.Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			map.flag_ = BitUtil.On(map.flag_, 4);

			// Starting menus are those whose flag_ has mask 1<<(1+initMenuSelect_). Up to three
			// are found, and each is placed in menu slot menuId of each store in turn. A store
			// stops receiving a menu once its haveNum_ reaches 0, and a store with fewer menu
			// slots than menuId is skipped.
			int menuId = 0;
			for( int i = 0 ; i < apdat_.menu_.Length ; i++ ){
				if( BitUtil.Check(apdat_.menu_[i].flag_, 1<<(1+initMenuSelect_)) ){
					Menu.FindMenu(apdat_.menu_[i]);
					apdat_.menu_[i].new_ = false;
					for( int j = 0 ; j < now_store.Length ; j++ ){
						if( now_store[j] == null ){ continue; }
						if(now_store[j].menu_set.Length <= menuId){ continue; }
						Menu.SetMenuSet(now_store[j], menuId, apdat_.menu_[i]);
						if(apdat_.menu_[i].haveNum_ == 0){ break; }
					}
					menuId++;
					if(menuId >= 3){ break; }
				}
			}
			// Each open store then gets Menu.StockMenuSet with -1.
			for( int j = 0 ; j < now_store.Length ; j++ ){
				if( now_store[j] != null ){ Menu.StockMenuSet(j, -1); }
			}

			mdev_expect = new Menu();

			// Enables the first pumpkin release bit, rolls today's items, and computes appearance
			// data for each of the three slots; SetHumanAppearData skips empty slots.
			this.pumpkin_releaseFlg = BitUtil.On( this.pumpkin_releaseFlg , 1)  ;
			Update_pumpkinSellItem() ;

			for( int i = 0 ; i < 3 ; i++ ){
				SetHumanAppearData(i);
			}
		}

		public void ClearCatchClerk(){
			s1_page = -1 ;
			s1_page2 = -1 ;
			s1_aryIndex = -1 ;
			s1_clerkId = -1 ;
		}

		/// <summary>
		/// Swaps the clerk picked up earlier (the s1_ fields) with the one in the target slot (the
		/// s2 arguments). Either side may be a store kitchen or hall slot (page &gt;= 0, page2 1 or
		/// 2) or a position in clerks_stock (page &lt; 0). The slot arrays are written first, then
		/// the HumanManager objects are moved, then nowStoreIndex is refreshed. Example: swapping a
		/// cook in store 0 with an empty hall slot of store 1 leaves CLERK_NONE in store 0, moves
		/// the Human to store 1 as hall and sets jobInfo_ to 1.
		/// </summary>
		public void Proc_clerkChange(int s2_page , int s2_page2 ,int s2_aryIndex , int s2_clerkId){
			// The picked slot receives the target's clerk; kitchen placement sets jobInfo_ to 2
			// and hall placement sets it to 1.
			if( s1_page >= 0 ){
				Store tempStore = now_store[s1_page];
				if(s1_page2 == 1){
					tempStore.clerk_kitchen[s1_aryIndex] = s2_clerkId;
				}else if(s1_page2 == 2){
					tempStore.clerk_hall[s1_aryIndex] = s2_clerkId;
				}
				if( s2_clerkId != ClerkData.CLERK_NONE ){
					ClerkData hoge2 = apdat_.clerkData_[s2_clerkId];
					if(s1_page2 == 1){
						hoge2.jobInfo_ = 2;
					}else if(s1_page2 == 2){
						hoge2.jobInfo_ = 1;
					}
				}
			}else{
				// On the unplaced list, the picked entry is removed and the target's clerk is
				// inserted at the same position; an empty target shrinks the list instead.
				JInteger now_have1 = (JInteger)clerks_stock.ElementAt(s1_aryIndex);
				clerks_stock.RemoveElement(now_have1);
				if( s2_clerkId != ClerkData.CLERK_NONE ){
					JInteger now_changeHave = new JInteger(s2_clerkId);
					clerks_stock.InsertElementAt(now_changeHave, s1_aryIndex);
				}
			}

			if( s2_page >= 0 ){
				Store tempStore = now_store[s2_page];
				if(s2_page2 == 1){
					tempStore.clerk_kitchen[s2_aryIndex] = s1_clerkId;
				}else if(s2_page2 == 2){
					tempStore.clerk_hall[s2_aryIndex] = s1_clerkId;
				}
				if( s1_clerkId != ClerkData.CLERK_NONE ){
					ClerkData hoge = apdat_.clerkData_[s1_clerkId];
					if(s2_page2 == 1){
						hoge.jobInfo_ = 2;
					}else if(s2_page2 == 2){
						hoge.jobInfo_ = 1;
					}

					// The first time only, a clerk placed in a slot whose job lacks the matching
					// flag (mask 4 for hall, 2 for kitchen) triggers EVENT_MISMATCH_JINFO.
					if(!apdat_.CheckAlreadyEvent(AppData.EVENT_MISMATCH_JINFO)){
						bool thinkMiddle = false;
						if (hoge.jobInfo_ == 1) {
							if (BitUtil.Check(hoge.job_.flag_, 4)) {
								thinkMiddle = true;
							}
						} else {
							if (BitUtil.Check(hoge.job_.flag_, 2)) {
								thinkMiddle = true;
							}
						}
						if(!thinkMiddle){
							apdat_.ExecEvent(AppData.EVENT_MISMATCH_JINFO, null, null);
						}
					}
				}
			}else{
				JInteger now_have2 = (JInteger)clerks_stock.ElementAt(s2_aryIndex);
				clerks_stock.RemoveElement(now_have2);
				if( s1_clerkId != ClerkData.CLERK_NONE ){
					JInteger now_changeHave = new JInteger(s1_clerkId);
					clerks_stock.InsertElementAt(now_changeHave, s2_aryIndex);
				}
			}

			//ケース(a)のとき
			if(s1_clerkId != ClerkData.CLERK_NONE){
				// The picked clerk leaves its old store's HumanManager list and joins the new
				// store's with the kitchen or hall role; an unplaced side has no Human to move.
				// The block below does the same for the target's clerk going the other way.
				if(s1_page >= 0){
					apdat_.hm.RemoveClerk(s1_page, s1_clerkId);
				}
				if(s2_page >= 0){
					int jobInfo;
					if (s2_page2 == 1) {
						jobInfo = HumanManager.HMCLERK_INDEX_KITCHEN;
					} else {
						jobInfo = HumanManager.HMCLERK_INDEX_HALL;
					}
					apdat_.hm.AddClerk(s2_page, jobInfo, s1_clerkId);// 人を登録
				}
			}

			//ケース(c)のとき
			if(s2_clerkId != ClerkData.CLERK_NONE){
				if(s2_page >= 0){
					apdat_.hm.RemoveClerk(s2_page, s2_clerkId);
				}
				if(s1_page >= 0){
					int jobInfo;
					if (s1_page2 == 1) {
						jobInfo = HumanManager.HMCLERK_INDEX_KITCHEN;
					} else {
						jobInfo = HumanManager.HMCLERK_INDEX_HALL;
					}
					apdat_.hm.AddClerk(s1_page, jobInfo, s2_clerkId);// 人を登録
				}
			}
			SetClerkBelongStoreId();
		}

		/// <summary>
		/// Moves a clerk from a store slot to the unplaced list. The slot becomes CLERK_NONE, the
		/// id is appended unless IndexOf already finds it, and the store's Human is removed. A
		/// negative page_id only appends.
		/// </summary>
		public void Proc_clerkStock(int page_id , int jobInfo , int aryIndex , int clerk_id){
			if(page_id >= 0){
				Store tempStore = now_store[page_id];
				if(jobInfo == 1){
					tempStore.clerk_kitchen[aryIndex] = ClerkData.CLERK_NONE;
				}else if(jobInfo == 2){
					tempStore.clerk_hall[aryIndex] = ClerkData.CLERK_NONE;
				}
			}
			JInteger now_have1 = new JInteger(clerk_id);
			if(clerks_stock.IndexOf(now_have1) == -1){
				clerks_stock.AddElement(now_have1);
			}

			if(clerk_id != ClerkData.CLERK_NONE && page_id >= 0){// ケース(b)のとき
				apdat_.hm.RemoveClerk(page_id, clerk_id);
			}
			SetClerkBelongStoreId();
		}

		/// <summary>
		/// Puts the shared apdat_ store at store_index into a slot and resets it with Init. Its
		/// base floor, wall and register layouts are marked as found. Its map is built from the
		/// .gmap entry init_fileName[extend_param] read from the inflated archive record. Any
		/// exception is only logged, and the method returns normally.
		/// </summary>
		public void AddNewStore(int nowStore_index , int store_index , int extend_param){
			try{
				this.now_store[nowStore_index] = apdat_.store_[store_index];
				this.now_store[nowStore_index].Init();
				//店の内装は見つけたものとして内装がえに並べる
				Layout.GetLayout(Layout.FLAG_FLOOR, this.now_store[nowStore_index].root_floor_).state_ = Layout.STATE_FINDED;
				Layout.GetLayout(Layout.FLAG_WALL, this.now_store[nowStore_index].root_wall_).state_ = Layout.STATE_FINDED;
				Layout.GetLayout(Layout.FLAG_REGI, this.now_store[nowStore_index].root_regi_).state_ = Layout.STATE_FINDED;
				this.nowStoreNum++;
				byte[] temp = RecordStore.ReadRecord(1, 4);
				JarInflater jarInflater = new JarInflater(temp);
				game.Map[] map = apdat_.GetMaps();
				map[nowStore_index] = new game.Map(nowStore_index);
				byte[] data = jarInflater.GetData(this.now_store[nowStore_index].init_fileName[extend_param] + ".gmap");
				map[nowStore_index].Init(JString.New(data), this.now_store[nowStore_index]);
			}catch(System.Exception e){
				Log.Info(e);
			}
		}

		// 引越し
		public void MoveStore(int moveStore_index , int nextStoreId)
		{
			// Relocates the store in a slot to another location. The old store's clerk and menu
			// slots, sized by its current capacities, are copied to scratch lists, and furniture
			// on its map goes back to inventory. The map and Humans are dropped and the count is
			// decremented, since AddNewStore increments it again. The new store opens at its own
			// extend_num, and SetStoreMoveData refills its slots from the scratch lists. The
			// copies assume the slot arrays are at least as long as the current capacities.
			if(now_store[moveStore_index] != null){
				Store tmpstore = now_store[moveStore_index];
				int nextExtendNum = apdat_.store_[nextStoreId].extend_num;
				//現在店舗のワークを確保
				int cur_menuLen = tmpstore.capa_menuNum_[tmpstore.extend_num];
				int cur_kitNum = tmpstore.capa_kitNum_[tmpstore.extend_num];
				int cur_hallNum = tmpstore.capa_hallNum_[tmpstore.extend_num];
				this.menuList = new int[cur_menuLen];
				this.menuListStock = new int[cur_menuLen];
				this.clerkList_kitchen = new int[cur_kitNum];
				this.clerkList_hall = new int[cur_hallNum];
				for(int i = 0 ; i < this.menuList.Length ; i++){
					this.menuList[i] = MENUDEV_SELECT_NONE;
					this.menuListStock[i] = 0;
				}
				for(int i = 0 ; i < this.clerkList_kitchen.Length ; i++){
					this.clerkList_kitchen[i] = -1;
				}
				for(int i = 0 ; i < this.clerkList_hall.Length ; i++){
					this.clerkList_hall[i] = -1;
				}
				//現在店舗の内容を退避
				for(int i = 0 ; i < this.clerkList_kitchen.Length ; i++){
					this.clerkList_kitchen[i] = tmpstore.clerk_kitchen[i];
				}
				for(int i = 0 ; i < this.clerkList_hall.Length ; i++){
					this.clerkList_hall[i] = tmpstore.clerk_hall[i];
					if(Config.PRINT){
						Log.Info("■PlayerData.java moveStore() clerkList_hall["+i+"] = " + clerkList_hall[i] + ", clerkList_hall.length = " + clerkList_hall.Length);
					}
				}
				for(int i = 0 ; i < this.menuList.Length ; i++){
					this.menuList[i] = tmpstore.menu_set[i];
					this.menuListStock[i] = tmpstore.menu_stock[i];
				}
				game.Map map = apdat_.GetMaps()[moveStore_index];
				// Each placed furniture set is returned (haveNum_ + 1) and unlinked, because the
				// map is discarded.
				for(int i = 0 ; i < map.setmath_node.Length ; i++){
					SetMath setnode = map.setmath_node[i];
					if(setnode.furniture_set != null){
						setnode.furniture_set.haveNum_++;
						setnode.furniture_set = null;
					}
				}

				tmpstore = null;
				apdat_.GetMaps()[moveStore_index] = null;
				apdat_.hm.RemoveHMObj(moveStore_index);
				this.nowStoreNum--;
				//新しい移転先のstoreでnowStoreを作成
				AddNewStore(moveStore_index, nextStoreId , nextExtendNum);
				tmpstore = now_store[moveStore_index];
				SetStoreMoveData(tmpstore , moveStore_index);
			}
		}

		/// <summary>
		/// Enlarges a store one step, with extend_num capped at 2, by rebuilding it in place. It
		/// uses the same save, return and reload steps as MoveStore, with the new level's map. The
		/// scratch lists take the new, larger capacities, and the copies stop at the old arrays'
		/// lengths, leaving the extra entries as empty markers.
		/// </summary>
		public void ExtendStore(int extendStore_index){
			if(now_store[extendStore_index] != null){
				Store tmpstore = now_store[extendStore_index];
				int restoreId = tmpstore.id_;
				tmpstore.extend_num = AppData.ClampMax(tmpstore.extend_num+1, 2);

				//現在店舗のワークを確保
				int curra_num = tmpstore.extend_num;
				int cur_menuLen = tmpstore.capa_menuNum_[curra_num];
				int cur_kitNum = tmpstore.capa_kitNum_[curra_num];
				int cur_hallNum = tmpstore.capa_hallNum_[curra_num];
				this.menuList = new int[cur_menuLen];
				this.menuListStock = new int[cur_menuLen];
				this.clerkList_kitchen = new int[cur_kitNum];
				this.clerkList_hall = new int[cur_hallNum];
				for(int i = 0 ; i < this.menuList.Length ; i++){
					this.menuList[i] = MENUDEV_SELECT_NONE;
					this.menuListStock[i] = 0;
				}
				for(int i = 0 ; i < this.clerkList_kitchen.Length ; i++){
					this.clerkList_kitchen[i] = -1;
				}
				for(int i = 0 ; i < this.clerkList_hall.Length ; i++){
					this.clerkList_hall[i] = -1;
				}
				//現在店舗の内容を退避
				for(int i = 0 ; i < this.clerkList_kitchen.Length ; i++){
					if(i >= tmpstore.clerk_kitchen.Length){break;}
					this.clerkList_kitchen[i] = tmpstore.clerk_kitchen[i];
				}
				for(int i = 0 ; i < this.clerkList_hall.Length ; i++){
					if(i >= tmpstore.clerk_hall.Length){break;}
					this.clerkList_hall[i] = tmpstore.clerk_hall[i];
				}
				for(int i = 0 ; i < this.menuList.Length ; i++){
					if(i >= tmpstore.menu_set.Length){break;}
					this.menuList[i] = tmpstore.menu_set[i];
					this.menuListStock[i] = tmpstore.menu_stock[i];
				}
				game.Map map = apdat_.GetMaps()[extendStore_index];
				for(int i = 0 ; i < map.setmath_node.Length ; i++){
					SetMath setnode = map.setmath_node[i];
					if(setnode.furniture_set != null){
						setnode.furniture_set.haveNum_++;
						setnode.furniture_set = null;
					}
				}
				tmpstore = null;
				apdat_.GetMaps()[extendStore_index] = null;
				apdat_.hm.RemoveHMObj(extendStore_index);
				this.nowStoreNum--;
				AddNewStore(extendStore_index, restoreId , curra_num);
				tmpstore = now_store[extendStore_index];
				SetStoreMoveData(tmpstore , extendStore_index);
			}
		}

		/// <summary>
		/// Resizes the store's slot arrays to the capacity of its extend_num, clears them, and
		/// copies the scratch lists back by position. Clerks past the new capacity go to
		/// clerks_stock. Menus past it return their stock to stock_all and add one to haveNum_,
		/// capped at 99. Example: four kitchen clerks moving into a three-slot kitchen keep
		/// positions 0..2, and the fourth goes to the unplaced list.
		/// </summary>
		private void SetStoreMoveData(Store move_store , int moveStore_index){
			int tmpra_num = move_store.extend_num;
			move_store.menu_set = new int[move_store.capa_menuNum_[tmpra_num]];
			move_store.menu_stock = new int[move_store.capa_menuNum_[tmpra_num]];
			move_store.clerk_kitchen = new int[move_store.capa_kitNum_[tmpra_num]];
			move_store.clerk_hall = new int[move_store.capa_hallNum_[tmpra_num]];
			for(int i = 0 ; i < move_store.menu_set.Length ; i++){
				move_store.menu_set[i] = MENUDEV_SELECT_NONE;
				move_store.menu_stock[i] = 0;
			}
			for(int i = 0 ; i < move_store.clerk_kitchen.Length ; i++){
				move_store.clerk_kitchen[i] = ClerkData.CLERK_NONE;
			}
			for(int i = 0 ; i < move_store.clerk_hall.Length ; i++){
				move_store.clerk_hall[i] = ClerkData.CLERK_NONE;
			}
			for(int i = 0 ; i < this.clerkList_kitchen.Length ; i++){
				int temp_clerkId = this.clerkList_kitchen[i];
				if(temp_clerkId == ClerkData.CLERK_NONE){ continue; }
				if(i < move_store.clerk_kitchen.Length){
					move_store.clerk_kitchen[i] = temp_clerkId;
					apdat_.hm.AddClerk(moveStore_index, HumanManager.HMCLERK_INDEX_KITCHEN , temp_clerkId);
				}else{
					clerks_stock.AddElement(new JInteger(temp_clerkId));
				}
			}
			for(int i = 0 ; i < this.clerkList_hall.Length ; i++){
				int temp_clerkId = this.clerkList_hall[i];
				if(temp_clerkId == ClerkData.CLERK_NONE){ continue; }
				if(i < move_store.clerk_hall.Length){
					move_store.clerk_hall[i] = temp_clerkId;
					apdat_.hm.AddClerk(moveStore_index, HumanManager.HMCLERK_INDEX_HALL, temp_clerkId);
				}else{
					clerks_stock.AddElement(new JInteger(temp_clerkId));
				}
			}
			// nowStoreIndex is refreshed once clerks are placed; the menu step below does not
			// touch clerks.
			SetClerkBelongStoreId();
			for(int i = 0 ; i < this.menuList.Length ; i++){
				if(i < move_store.menu_set.Length){
					move_store.menu_set[i] = this.menuList[i];
					move_store.menu_stock[i] = this.menuListStock[i];
				}else
				if(this.menuList[i] != MENUDEV_SELECT_NONE){
					Log.Info("menuList[" + i + "] = " + menuList[i]);
					Menu temp_menu = AppData.GetInstance().menu_[menuList[i]];
					temp_menu.stock_all += this.menuListStock[i];
					temp_menu.haveNum_ = AppData.ClampMax(temp_menu.haveNum_+1, MENUDEV_SELECT_NONE);
				}
			}
		}

		/// <summary>
		/// Refuses to close the last store. Otherwise it empties the slot and drops its map and
		/// Humans. If the removed store was selected, the lowest filled slot is selected instead,
		/// the map is switched and a full redraw is forced.
		/// </summary>
		public void RemoveStore(int removeStore_index){
			if(this.nowStoreNum == 1){
				apdat_.Push(SubForm.MakeDialog("それ以上撤去できません"));
				return;
			}
			if(now_store[removeStore_index] != null){
				now_store[removeStore_index] = null;
				apdat_.GetMaps()[removeStore_index] = null;
				apdat_.hm.RemoveHMObj(removeStore_index);
				this.nowStoreNum--;
				//選択している店舗なら、適当な店舗を選択
				int selectStore_index = apdat_.GetNowStoreIndex();
				if(removeStore_index == selectStore_index){
					int newStore_index = 0;
					for( int j = 0 ; j < now_store.Length ; j++ ){
						if( now_store[j] == null ){ continue; }
						newStore_index = j;
						break;
					}
					apdat_.SetNowStoreIndex(newStore_index);

					apdat_.ChangeMap(newStore_index);
					apdat_.frmGame_.SetAllDraw();
				}
			}
		}

		/// <summary>
		/// Recomputes each open store's clerk-based values in this order: kitchen roles, clerk
		/// evaluation, missing-role flags, skill bonuses, then store evaluation. Kitchen Humans
		/// alternate by their position in the HumanManager list, so the first and third cook and
		/// the second and fourth command; ClerkData.jobInfo_ is kept in step.
		/// </summary>
		public void RefreshStoreParam(){
			for(int i = 0 ; i < now_store.Length ; i++){
				if(now_store[i] == null){ continue; }
				//料理人、給仕と２人以上いた場合は、片方が指揮に回る
				int command_count = 0 ;
				Vector clerks = apdat_.hm.GetClerks_s(i);
				for(int j = 0 ; j < clerks.Size() ; j++){
					Human clerk = (Human)clerks.ElementAt(j);
					if(clerk.job_info == HumanManager.HMCLERK_INDEX_KITCHEN || clerk.job_info == HumanManager.HMCLERK_INDEX_KITCHEN_COMMAND){
						if(command_count%2 == 0){
							clerk.job_info = HumanManager.HMCLERK_INDEX_KITCHEN;
							apdat_.clerkData_[clerk.data_index].jobInfo_= HumanManager.HMCLERK_INDEX_KITCHEN;
						}else{
							clerk.job_info = HumanManager.HMCLERK_INDEX_KITCHEN_COMMAND;
							apdat_.clerkData_[clerk.data_index].jobInfo_= HumanManager.HMCLERK_INDEX_KITCHEN_COMMAND;
						}
						command_count++;
					}
				}
				now_store[i].SetClerkEva();

				// Mask 12 is set. Then 8 is cleared when any hall Human is in the list, and 4 when
				// any other Human is, so a bit remains only if no clerk of that kind is present.
				now_store[i].flag_ = BitUtil.On(now_store[i].flag_, 12);
				for(int j = 0 ; j < clerks.Size() ; j++){
					Human clerk = (Human)clerks.ElementAt(j);
					if (clerk.job_info == HumanManager.HMCLERK_INDEX_HALL){
						now_store[i].flag_ = BitUtil.Off(now_store[i].flag_, 8);
					} else {
						now_store[i].flag_ = BitUtil.Off(now_store[i].flag_, 4);
					}
				}

				// 人気度アップ
				for (int j = 0; j < 6 ; j++) {
					// For each of six popularity groups, the store takes the strongest effect of
					// skill 4+j among all its kitchen and hall clerks, not the sum.
					int maxEffect = 0;
					for( int k = 0 ; k < now_store[i].clerk_kitchen.Length ; k++ ){
						if( now_store[i].clerk_kitchen[k] == ClerkData.CLERK_NONE ){ continue; }
						ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_kitchen[k]];
						int skillEffect = Skill.GetSkillEffect(4+j, clerk);
						if (maxEffect < skillEffect) {
							maxEffect = skillEffect;
						}
					}
					for( int k = 0 ; k < now_store[i].clerk_hall.Length ; k++ ){// ホール
						if( now_store[i].clerk_hall[k] == ClerkData.CLERK_NONE ){ continue; }
						ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_hall[k]];
						int skillEffect = Skill.GetSkillEffect(4+j, clerk);
						if (maxEffect < skillEffect) {
							maxEffect = skillEffect;
						}
					}
					now_store[i].popular_skill_[j] = maxEffect;
				}

				// 経験値アップ
				int maxYear = 0;
				// Skill 10 effects are summed over all clerks and capped at 10; for example,
				// effects of 4, 3 and 5 give 10.
				for( int j = 0 ; j < now_store[i].clerk_kitchen.Length ; j++ ){
					if( now_store[i].clerk_kitchen[j] == ClerkData.CLERK_NONE ){ continue; }
					ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_kitchen[j]];
					int skillEffect = Skill.GetSkillEffect(10, clerk);
					maxYear += skillEffect;
				}
				for( int j = 0 ; j < now_store[i].clerk_hall.Length ; j++ ){
					if( now_store[i].clerk_hall[j] == ClerkData.CLERK_NONE ){ continue; }
					ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_hall[j]];
					int skillEffect = Skill.GetSkillEffect(10, clerk);
					maxYear += skillEffect;
				}
				maxYear = AppData.ClampMax(maxYear, 10);
				now_store[i].expUp_skill_ = maxYear;

				// メニューカテゴリアップ
				for (int j = 1 ; j < Menu.CATEGORY_M_NAME.Length; j++) {
					// Menu category bonuses start at category 1 and sum skill 13+j-1 over all
					// clerks, with no cap.
					int totalYear = 0;
					for( int k = 0 ; k < now_store[i].clerk_kitchen.Length ; k++ ){
						if( now_store[i].clerk_kitchen[k] == ClerkData.CLERK_NONE ){ continue; }
						ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_kitchen[k]];
						totalYear += Skill.GetSkillEffect(13 + j-1, clerk);
					}
					for( int k = 0 ; k < now_store[i].clerk_hall.Length ; k++ ){
						if( now_store[i].clerk_hall[k] == ClerkData.CLERK_NONE ){ continue; }
						ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_hall[k]];
						totalYear += Skill.GetSkillEffect(13 + j-1, clerk);
					}
					now_store[i].menuCateUp_skill_[j] = totalYear;
				}

				// Assigned clerks lose their new marker.
				for( int j = 0 ; j < now_store[i].clerk_kitchen.Length ; j++ ){
					if( now_store[i].clerk_kitchen[j] == ClerkData.CLERK_NONE ){ continue; }
					ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_kitchen[j]];
					clerk.new_ = false ;
				}
				for( int j = 0 ; j < now_store[i].clerk_hall.Length ; j++ ){
					if( now_store[i].clerk_hall[j] == ClerkData.CLERK_NONE ){ continue; }
					ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_hall[j]];
					clerk.new_ = false ;
				}
				//評価を計算する
				now_store[i].SetStoreEva(i);
			}
		}

		/// <summary>
		/// Steps the selection to the previous filled slot (up) or the next one (down or soft label
		/// 7), wrapping around. At least one slot must be filled, or the search never ends. Example
		/// with slots [A, empty, C]: from 0, both up and down give 2.
		/// </summary>
		public int SelectMoveStoreIndex(int select){
			if(canvas_.CheckKeyPulse(MyCanvasBase.KEY_UP)){
				while(true){
					select = (select-1+now_store.Length)%now_store.Length;
					if(now_store[select] != null){break;}
				}
			}
			if( canvas_.CheckKeyPulse(MyCanvasBase.KEY_DOWN) || apdat_.IsPushSoftLabel(7) ){
				while(true){
					select = (select+1)%now_store.Length;
					if(now_store[select] != null){break;}
				}
			}
			return select;
		}

		/// <summary>
		/// The same search on the horizontal keys: right moves to the previous filled slot and left
		/// to the next.
		/// </summary>
		public int SelectMoveStoreIndexUpDown(int select){
			if(canvas_.CheckKeyPulse(MyCanvasBase.KEY_RIGHT)){
				while(true){
					select = (select-1+now_store.Length) % now_store.Length;
					if(now_store[select] != null){break;}
				}
			}
			if(canvas_.CheckKeyPulse(MyCanvasBase.KEY_LEFT)){
				while(true){
					select = (select+1)%now_store.Length;
					if(now_store[select] != null){break;}
				}
			}
			return select;
		}

		//メニューを開発処理を行うための前処理を行う
		public void Start_developMenu(Menu menu , Food food1 , Food food2){
			Menu.CookStart_setValue(menu , develFinsh_menu, food1, food2);
			ChangeStudyState(STATE_STUDY_REGISTWAIT);
			study_pt = 0;
			study_tasteSpeed = develFinsh_menu.menu_param_[Menu.MENUPARAM_TASTE] - menu.menu_taste_;
			study_charmSpeed = develFinsh_menu.menu_param_[Menu.MENUPARAM_CHARM] - menu.menu_charm_;

			int def = 2000;
			if(study_tasteSpeed < def){
				study_tasteSpeed = def;
			}
			if(study_charmSpeed < def){
				study_charmSpeed = def;
			}

			study_boroSpeed = -(develFinsh_menu.menu_param_[Menu.MENUPARAM_TASTE]+develFinsh_menu.menu_param_[Menu.MENUPARAM_CHARM])/2/10;
			study_tasteMax = menu.menu_param_[Menu.MENUPARAM_TASTEMAX]*1000;
			study_charmMax = menu.menu_param_[Menu.MENUPARAM_CHARMMAX]*1000;
			study_tasteMin = menu.menu_taste_;
			study_charmMin = menu.menu_charm_;
			study_pt_taste = menu.menu_taste_;
			study_pt_charm = menu.menu_charm_;

			for( int i = 0 ; i < 2 ; i++ ){
				mdev_cnt_taste[i] = study_pt_taste;
				mdev_cnt_charm[i] = study_pt_charm;
			}
		}

		/// <summary>
		/// Closes a successful run. The panel starts leaving and the counters rise. Either a new
		/// recipe is announced and its menu found, with recipe state 0 becoming 1, or the
		/// researched menu is announced. Experience is the result menu's rank 1..10 mapped onto
		/// 100..1000, so rank 5 gives 500. A clerk with a Human in some store has it stored and
		/// applied at once through GetExp; otherwise it only waits in exp_storage_. The two foods
		/// are then cleared as used up.
		/// </summary>
		public void Finish_developMenu(){
			ChangeStudyState(STATE_STUDY_END);
			apdat_.RemoveeEffect(3968);
			kitchen_clerk.flg_effect = false;
			kitchen_clerk.Proc_registStudyFukidashi(0,22 , GameUtil.Random(Human.ef_fukiMessage[22].Length));
			menuDev_selectClerk.study_num_++;
			menuDev_selectMenu.devel_num_ ++;
			apdat_.Push(SubForm.MakeWait(20));
			Menu temp_menu = null ;
			Recipe recipe_temp = Recipe.GetNewRecipe(menuDev_selectMenu , menuDev_selectFood[0] , menuDev_selectFood[1]);
			if(recipe_temp != null){
				SubForm tempForm = new SubForm(69);
				apdat_.Push(tempForm);
				apdat_.Push(new SubForm(70));
				apdat_.ExecEvent(AppData.EVENT_NEWRECIPE, null , null);
				if(!apdat_.CheckAlreadyEvent(AppData.EVENT_FIRST_MSET)){
					apdat_.ExecEvent(AppData.EVENT_FIRST_MSET);
				}
				apdat_.Push(new SubForm(41,1));

				Menu.FindMenu(apdat_.menu_[recipe_temp.new_menu_]);
				if(recipe_temp.state_ == 0){
					recipe_temp.ChangeState(1);
				}
				temp_menu = apdat_.menu_[recipe_temp.new_menu_];
			}else{
				apdat_.ExecEvent(AppData.EVENT_MDEV_FINISH , menuDev_selectMenu.name_ , null);
				SubForm temp2_form = new SubForm(37) ;
				apdat_.Push(temp2_form);
				Menu.FindMenu(menuDev_selectMenu);
				temp_menu = menuDev_selectMenu;
			}
			apdat_.ExecEvent(AppData.EVENT_NEXT_MDEV, null, null);
			apdat_.frmGame_.SetAllDraw();
			int resultExp = GameUtil.RateConvert(temp_menu.rank_, 1, 10, 100, 1000, true);
			apdat_.AddPopupMessage(19,menuDev_selectClerk.name_+"\t"+resultExp);
			Human temp_clerk = null;
			for(int i = 0 ; i < now_store.Length ; i++){
				if(now_store[i] == null){ continue; }
				temp_clerk = apdat_.hm.GetClerkFromClerkId(i, menuDev_selectClerk.id_);
				if(temp_clerk != null){break;}
			}
			if(temp_clerk != null){
				StorageExp(resultExp, temp_clerk);
				GetExp(temp_clerk , 0);
			}else{
				menuDev_selectClerk.exp_storage_ += resultExp;
			}
			//使った食材は開発で無くなった
			menuDev_selectFood[0] = null;
			menuDev_selectFood[1] = null;
		}

		/// <summary>
		/// Copies the eight parameters of the menu before and after research into the graph arrays,
		/// clamped to 0..100.
		/// </summary>
		public void SetMDevGraphParam(Menu priDev_menu , Menu finishDev_menu){
			for( int j = 0 ; j < 8 ; j++){
				mdev_graphParam1[j] = GameUtil.RateConvert(priDev_menu.v_param_[j]
				                                           , 0, 100, 0,	100, true);
				mdev_graphParam2[j] = GameUtil.RateConvert(finishDev_menu.v_param_[j] ,
				                                           0, 100, 0,	100, true);
			}
		}

		/// <summary>
		/// Switches state and restarts the Human's state counter, which drives the panel slide.
		/// NONE clears the Human's script and parks it off screen. ACTING parks it off screen and
		/// scripts a walk in plus a speech bubble, and STOP scripts a walk out and a bubble.
		/// REGISTWAIT and END only reset the counter.
		/// </summary>
		public static void ChangeStudyState(int next_state){
			study_state = next_state;
			kitchen_clerk.state_cnt = 0 ;

			if( study_state == STATE_STUDY_NONE ){
				kitchen_clerk.ClearScript();
				kitchen_clerk.AddCommandFlagOff(8192);
				kitchen_clerk.pos.x_ = -16000 ;
				AppData.GetInstance().RemoveeEffect(3968);
			} else if (study_state == STATE_STUDY_ACTING){
				//登場する
				kitchen_clerk.pos.x_ = -16000 ;
				kitchen_clerk.ClearScript();
				kitchen_clerk.AddCommandChangeSeb(0);
				kitchen_clerk.AddCommandChangeDirect(1);
				kitchen_clerk.AddCommandMGMoveX(Human.KITSTUDY_POS[2] , 1000);
				kitchen_clerk.AddCommandFlagOff(2);
				kitchen_clerk.AddCommandIdleKitStudy(0);
				//フキダシで始める
				kitchen_clerk.Proc_registStudyFukidashi(15 , 20 , GameUtil.Random(Human.ef_fukiMessage[20].Length));
			} else if (study_state == STATE_STUDY_STOP){
				kitchen_clerk.ClearScript();
				kitchen_clerk.AddCommandFlagOff(8192);
				kitchen_clerk.AddCommandChangeSeb(0);
				kitchen_clerk.AddCommandChangeDirect(2);
				kitchen_clerk.AddCommandMGMoveX(-16000 , -1400);
				kitchen_clerk.AddCommandWait(100);
				AppData.GetInstance().RemoveeEffect(3968);
				kitchen_clerk.flg_effect = false;
				kitchen_clerk.Proc_registStudyFukidashi(0,
				                                        21 ,
				                                        GameUtil.Random(Human.ef_fukiMessage[21].Length));
			}
		}

		public void Update_studyKitchen(){
			// The counters wrap at int max instead of overflowing.
			kitchen_clerk.frame = (kitchen_clerk.frame+1)%0x7fffffff ;
			kitchen_clerk.state_cnt = (kitchen_clerk.state_cnt+1)%0x7fffffff ;
			kitchen_clerk.Script();
			// A waiting run starts once the clock is inside the start window; a stopped run
			// resumes only at the exact start time.
			if(study_state == STATE_STUDY_REGISTWAIT){
				if(apdat_.frmGame_.ChAmongTime(KIT_STUDY_START , KIT_STUDY_START2)){
					ChangeStudyState(STATE_STUDY_ACTING);
				}
			}else if (study_state == STATE_STUDY_STOP){
				if(apdat_.frmGame_.ChThroughTimeJust(KIT_STUDY_START)){
					ChangeStudyState(STATE_STUDY_ACTING);
				}
			}else if (study_state == STATE_STUDY_ACTING){
				// A combination event stored on the last tick is applied here. The values jump,
				// and the counters make the display roll from the old value to the new one over
				// MDEV_CNT_TIME frames.
				if(flg_studyEvent){
					flg_studyEvent = false ;
					int distrace1 = studyEvent_taste - study_pt_taste ;
					int distrace2 = studyEvent_charm - study_pt_charm ;
					study_pt_taste = studyEvent_taste;
					study_pt_charm = studyEvent_charm;
					mdev_cnt_taste[0] = study_pt_taste - distrace1 ;
					mdev_cnt_taste[1] = study_pt_taste ;
					mdev_cnt_taste[2] = MDEV_CNT_TIME ;
					mdev_cnt_charm[0] = study_pt_charm - distrace2 ;
					mdev_cnt_charm[1] = study_pt_charm ;
					mdev_cnt_charm[2] = MDEV_CNT_TIME ;
				}
				// Ticks happen only while the Human has mask 8192 set and a rank is chosen.
				if (BitUtil.Check(kitchen_clerk.flag_, 8192) &&
					study_studyRank >= 0){
					// A progress tick is certain when state_cnt is a multiple of column 0;
					// otherwise it has a chance of (state_cnt mod column 1) in 1000. Example: rank
					// 0 at state_cnt 100 gives 100 mod 50 = 0, so it ticks.
					if((kitchen_clerk.state_cnt % SSRANK_VALUE[study_studyRank][0]) == 0 ||
					   ( GameUtil.Random(1000) < kitchen_clerk.state_cnt%SSRANK_VALUE[study_studyRank][1] )) {
						apdat_.AddEffectStudyB2(apdat_.GetNowStoreIndex() , 0 , 14 , 5 , 3 , -15 ,0) ;
						int pri_pt = study_pt ;
						study_pt += GameUtil.RateConvert(study_evaDevelSpeed, 0, 100,
														 PUP_BONUS_MIN,
														 PUP_BONUS_MAX, true);
						// With both foods set, their two compatibility values are summed. A total
						// of 2 or less, or 6 or more, fires one event when progress first crosses
						// 50%. Example: 4600 plus a 600 gain is 5200, going from 46% to 52%, so
						// the event fires.
						if (menuDev_selectFood[0] != null && menuDev_selectFood[1] != null ){
							int compatibility = Menu.COMPATIBILITY_MENUFOOD[menuDev_selectMenu.id_][menuDev_selectFood[0].id_] + Menu.COMPATIBILITY_MENUFOOD[menuDev_selectMenu.id_][menuDev_selectFood[1].id_];
							if(compatibility <= 2 || compatibility >= 6){
								int p1 = GameUtil.RateConvert(pri_pt , 0 , 10000, 0,100, true);
								int p2 = GameUtil.RateConvert(study_pt , 0 , 10000, 0,100, true);
								if(p1 < PUP_BONUS_RATE && p2 >= PUP_BONUS_RATE){
									flg_studyEvent = true;
									// Poor totals of 1 or less cut each value by 20% plus 8000,
									// and totals of 2 cut it by 10% plus 3000. Good totals of 7 or
									// more add 20% plus 8000, and a total of 6 adds 10% plus 3000;
									// all results are clamped. Example: taste 20000 with a total
									// of 7 becomes 32000 unless the max is lower.
									if(compatibility <= 1){//格段に悪い
										studyEvent_taste = AppData.Clamp(study_pt_taste - study_pt_taste*2/10 - 8000 ,
										                                 study_tasteMin , study_tasteMax);
										studyEvent_charm = AppData.Clamp(study_pt_charm - study_pt_charm*2/10 - 8000 ,
										                                 study_charmMin , study_charmMax);
									}else if(compatibility <= 2){//悪い
										studyEvent_taste = AppData.Clamp(study_pt_taste - study_pt_taste*1/10 - 3000 ,
										                                 study_tasteMin , study_tasteMax);
										studyEvent_charm = AppData.Clamp(study_pt_charm - study_pt_charm*1/10 - 3000 ,
										                                 study_charmMin , study_charmMax);
									}else if(compatibility >= 7){//格段にいい
										studyEvent_taste = AppData.Clamp(study_pt_taste + study_pt_taste*2/10 + 8000 ,
										                                 study_tasteMin , study_tasteMax);
										studyEvent_charm = AppData.Clamp(study_pt_charm + study_pt_charm*2/10 + 8000 ,
										                                 study_charmMin , study_charmMax);
									}else if(compatibility >= 6){//いい
										studyEvent_taste = AppData.Clamp(study_pt_taste + study_pt_taste*1/10 + 3000 ,
										                                 study_tasteMin , study_tasteMax);
										studyEvent_charm = AppData.Clamp(study_pt_charm + study_pt_charm*1/10 + 3000 ,
										                                 study_charmMin , study_charmMax);
									}

									// A good combination that the clamp leaves unchanged gets the
									// no-effect event instead of a good one.
									if(compatibility >= 6 && studyEvent_taste == study_pt_taste &&
									   studyEvent_charm == study_pt_charm){
										apdat_.ExecEvent(AppData.EVENT_MENUDEV_EFNONE , null , null) ;
									}else if ( compatibility <= 1 ){
										apdat_.ExecEvent(AppData.EVENT_MENUDEV_COMBI_NO1 , null , null);
									}else if ( compatibility <= 2 ){
										apdat_.ExecEvent(AppData.EVENT_MENUDEV_COMBI_NO2 , null , null);
									}else if ( compatibility >= 7 ){
										apdat_.ExecEvent(AppData.EVENT_MENUDEV_COMBI_YES1 , null , null);
									}else if ( compatibility >= 6 ){
										apdat_.ExecEvent(AppData.EVENT_MENUDEV_COMBI_YES2 , null , null);
									}
								}
							}
						}
					} else if ( GameUtil.Random(1000) < kitchen_clerk.state_cnt%SSRANK_VALUE[study_studyRank][2] ) {
						// Parameter tick: type 0 raises taste, type 1 raises charm, and type 2 is
						// a failure that lowers both. Below 50% progress it is an even pick
						// between taste and charm. Above that, the clerk's evaluation parameter 2
						// (0..100) maps onto a taste chance of 12 down to 2 percent, and the rest
						// is split between charm and failure. Example: parameter 50 gives a rate
						// of 7, so a roll below 7 is taste, below 53 is charm, and the rest is
						// failure.
						int rand = GameUtil.Random(100);
						int type = 0 ;
						int p = GameUtil.RateConvert(study_pt, 0, 10000, 0,100, true);
						if(p < PUP_BONUS_RATE){
							if(rand < PUP_BONUS_RATE){
								type = 0 ;
							}else{
								type = 1 ;
							}
						}else{
							int par = menuDev_selectClerk.GetEvaParam()[2];
							int rate = GameUtil.RateConvert(par , 0 ,100 ,12,2,true);
							if(rand < rate){
								type = 0 ;
							}else if( rand < rate + (100-rate)/2){
								type = 1 ;
							}else{
								type = 2 ;
							}
						}
						// Values rounded down to thousands mark the digit shown; the roll
						// animation and the effect run only when a step crosses a thousand.
						// Example: taste 25400 with speed 4000 gains 2000 to reach 27400, two
						// thousands above 25000.
						int pri_tasteValue = study_pt_taste/1000*1000 ;
						int pri_charmValue = study_pt_charm/1000*1000 ;
						if(type == 0){
							study_pt_taste = AppData.Clamp(study_pt_taste+study_tasteSpeed*PUP_BONUS_RATE/100,
							                               study_tasteMin,study_tasteMax);
							if((study_pt_taste - pri_tasteValue)/1000 > 0){
								mdev_cnt_taste[0] = study_pt_taste - study_tasteSpeed*PUP_BONUS_RATE/100;
								mdev_cnt_taste[1] = study_pt_taste;
								mdev_cnt_taste[2] = MDEV_CNT_TIME;
							}
						}else if(type == 1){
							study_pt_charm = AppData.Clamp(study_pt_charm+study_charmSpeed*PUP_BONUS_RATE/100,
							                               study_charmMin,study_charmMax);
							if((study_pt_charm - pri_charmValue)/1000 > 0){
								mdev_cnt_charm[0] = study_pt_charm - study_charmSpeed*PUP_BONUS_RATE/100;
								mdev_cnt_charm[1] = study_pt_charm;
								mdev_cnt_charm[2] = MDEV_CNT_TIME;
							}
						}else if(type == 2){
							// study_boroSpeed is negative, so half of it lowers both values, which
							// are still clamped at the menu's starting minimum.
							study_pt_taste = AppData.Clamp(study_pt_taste + study_boroSpeed*PUP_BONUS_RATE/100 ,
							                               study_tasteMin,study_tasteMax);
							study_pt_charm = AppData.Clamp(study_pt_charm + study_boroSpeed*PUP_BONUS_RATE/100 ,
							                               study_charmMin,study_charmMax);
							mdev_cnt_taste[2] = MDEV_CNT_TIME ;
							mdev_cnt_charm[2] = MDEV_CNT_TIME ;
							mdev_cnt_taste[0] = study_pt_taste - study_boroSpeed*PUP_BONUS_RATE/100 ;
							mdev_cnt_taste[1] = study_pt_taste ;
							mdev_cnt_charm[0] = study_pt_charm - study_boroSpeed*PUP_BONUS_RATE/100 ;
							mdev_cnt_charm[1] = study_pt_charm ;
						}
						int distTaste = (study_pt_taste-pri_tasteValue)/1000;
						int distCharm = (study_pt_charm-pri_charmValue)/1000;
						// The effect shows the taste change, or the charm change on a charm tick,
						// and bounces the label of each value that changed.
						if(distTaste != 0 || distCharm != 0){
							int p1 = distTaste ;
							if(type == 1){
								p1 = distCharm ;
							}
							apdat_.AddEffectStudyB2(apdat_.GetNowStoreIndex() , 0 , 14 , 15 , type , -28 , p1) ;
							if(distTaste != 0){
								mdev_efOY_taste = 60 ;
							}
							if(distCharm != 0){
								mdev_efOY_charm = 60;
							}
						}
						if(type == 2){
							//失敗の浮吹き
							kitchen_clerk.flg_effect = false ;
							kitchen_clerk.Proc_registStudyFukidashi(0,
							                                        23 ,
							                                        GameUtil.Random(Human.ef_fukiMessage[23].Length));
						}
					}
				}
				// Bounce offsets fall from 60 to 0 in ten frames, and the roll counters tick down
				// to 0.
				if(mdev_efOY_taste > 0){
					mdev_efOY_taste -= 6 ;
				}
				if(mdev_efOY_charm > 0){
					mdev_efOY_charm -= 6 ;
				}
				if(mdev_cnt_taste[2] > 0){
					mdev_cnt_taste[2]-- ;
				}
				if(mdev_cnt_charm[2] > 0){
					mdev_cnt_charm[2]-- ;
				}
				//浮吹き
				if(kitchen_clerk.flg_effect){
					kitchen_clerk.effect_wait-- ;
					if(kitchen_clerk.effect_wait <= 0){
						kitchen_clerk.flg_effect = false ;
						kitchen_clerk.effect_wait = 0 ;
					}
				}
				//成功
				if(study_pt >= KIT_STUDY_PTFINISH){
					Finish_developMenu();
				} else if( apdat_.frmGame_.ChThroughTimeJust(KIT_STUDY_END1) ){
					ChangeStudyState(STATE_STUDY_STOP);
				}
			}
		}

		/// <summary>
		/// Draws the research panel at the bottom centre, or at a fixed spot when isSideScale is
		/// set, offset down by py. py goes from 54 to 0 over KIT_STUDY_D_SPEED frames after ACTING
		/// starts. Once research stops or ends, it goes back from 0 to 54 after a
		/// KIT_STUDY_D_OFFFRAME delay. Example: 10 frames into ACTING gives py 27. Nothing is drawn
		/// unless IsNightDevel is true.
		/// </summary>
		public void Draw_studyKitchen(Graphics g , int temp_ox , int temp_oy,bool isSideScale){

			if( ! IsNightDevel() ){ return ; }

			int ax = (GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120 ;
			int ay = GameForm.VIEW_Y + GameForm.VIEW_H - 54;

			if( isSideScale ){
				ax = 0 ;
				ay = 240 ;
			}
			int py = 0 ;
			if( study_state == STATE_STUDY_ACTING ){
				py = GameUtil.RateConvert(kitchen_clerk.state_cnt , 0, KIT_STUDY_D_SPEED ,
				                          54 , 0 , true);
			}
			if( study_state == STATE_STUDY_END || study_state == STATE_STUDY_STOP){
				py = GameUtil.RateConvert(kitchen_clerk.state_cnt , KIT_STUDY_D_OFFFRAME ,
				                          KIT_STUDY_D_SPEED + KIT_STUDY_D_OFFFRAME ,
				                          0 , 54 , true);
			}
			ay += py ;

			g.DrawImage(apdat_.resCom_.img[123] , ax , ay , 0 , 0 , 240 , 54);

			int DispXStart = GameForm.VIEW_X ;
			int DispWidth = GameForm.VIEW_W ;
			// With side scaling, the left strip starts at a negative x so that once scaled it also
			// covers the side area.
			if( isSideScale ){
				GameView gameView = GameView.GetInstance();
				int sideWidth = gameView.GetSideSoftWidth();
				float scale = (gameView.GetGameWidth()-sideWidth*2)/240f;
				DispXStart = -(int)(sideWidth /scale);
			}
			//自分の処理で左右を黒い矩形で塗りつぶす
			Draw_develKitchenBackSide(g, DispXStart, ay, ax-DispXStart);
			Draw_develKitchenBackSide(g, ax+240, ay, DispWidth-(ax+240));

			// One to four dots, adding one every 12 frames in a 48-frame cycle.
			int diffRate = kitchen_clerk.state_cnt % 48 / 12 ;
			for( int i = 0 ; i <= diffRate ; i++ ){
				int gx = ax + 214 + 3 * i ;
				g.SetColor( Graphics.GetColorOfRGB(255, 253, 253));
				g.DrawLine(gx, ay + 11, gx, ay + 11 + 1, 1);
			}

			int appendX = 0 ;
			if(Language.English()){
				appendX = 6 ;
			}

			// Progress is shown as a 65-pixel bar and a percent, with 10000 points as 100%.
			int rate = GameUtil.RateConvert(study_pt, 0, 10000, 0, 65, true);
			int rate2 = GameUtil.RateConvert(study_pt, 0, 10000, 0, 100, true);
			g.DrawImage(apdat_.resCom_.img[124] ,
				ax+29+appendX,ay+5,0,0,69,10);
			g.DrawImage(apdat_.resCom_.img[124] ,
				ax+29+2+appendX,ay+7,2,10,rate,6);
			apdat_.DrawNumImage(g, 10, rate2 ,
				ax+101,ay+14,0,4);
			apdat_.DrawSeb(g, ax+101+1,ay+14,apdat_.resCom_.seb[10],
				apdat_.resCom_.img[17],10 );

			// Rank 2 adds an extra animated sprite under the researcher.
			if(study_studyRank == 2){
				int rankY = kitchen_clerk.frame%MDEV_CNT_TIME/4;
				apdat_.DrawSeb(g, (int)kitchen_clerk.pos.x_/1000 + ax, ay + 51 ,
					apdat_.resCom_.seb[25],
					apdat_.resCom_.img[38] , rankY );
			}
			HumanManager.Draw_clerk(g, kitchen_clerk, (int)kitchen_clerk.pos.x_/1000 + ax , ay+51 ,
				menuDev_selectClerk.id_,
				kitchen_clerk.GetSeb() , kitchen_clerk.direct , menuDev_selectClerk.jobInfo_,
				true , menuDev_selectClerk.job_ , menuDev_selectClerk.sex_);
			g.DrawImage(apdat_.resCom_.img[122] , ax+19 , ay+33);

			// At rank 1 and up the first sprite bobs while ticks are active; the second sprite
			// bobs only at rank 2.
			int appendY = 0 ;
			if(BitUtil.Check(kitchen_clerk.flag_, 8192) && study_studyRank >= 1){
				appendY = kitchen_clerk.frame % SETMANUALSCR_WAIT22 / 4 ;
			}
			apdat_.DrawSeb(g, ax+58 , ay+43-appendY , apdat_.resCom_.seb[39],
				apdat_.resCom_.img[121] , 0 );
			apdat_.DrawSeb(g, ax+72 , ay+43,apdat_.resCom_.seb[38],
				apdat_.resCom_.img[120],0);
			appendY = kitchen_clerk.frame%8/4;
			if(study_studyRank < 2){ appendY = 0 ; }
			apdat_.DrawSeb(g, ax+72 , ay+43-10-appendY , apdat_.resCom_.seb[38],
				apdat_.resCom_.img[120],1);
			// Menu icons are 16-pixel cells (the value of SETMANUALSCR_WAIT22) in a sheet 15 cells
			// wide, so icon_ 17 is column 2 of row 1.
			if(Language.Japanese()){
				g.DrawImage(apdat_.resCom_.img[112] , ax+129 , ay+5 ,
					(menuDev_selectMenu.icon_%15)*SETMANUALSCR_WAIT22 ,
					(menuDev_selectMenu.icon_/15)*SETMANUALSCR_WAIT22 ,
					SETMANUALSCR_WAIT22,SETMANUALSCR_WAIT22);
			}else{
				g.DrawImage(apdat_.resCom_.img[112] , ax+129-8 , ay+5 ,
					(menuDev_selectMenu.icon_%15)*SETMANUALSCR_WAIT22 ,
					(menuDev_selectMenu.icon_/15)*SETMANUALSCR_WAIT22 ,
					SETMANUALSCR_WAIT22,SETMANUALSCR_WAIT22);
			}
			g.SetColor(Graphics.GetColorOfRGB(255, 165, 64));
			int width;
			int temp_x = ax + 179;
			int temp_x2 = ax+177;
			// Bar widths use the values in thousands, so MENUPARAM_VALUEMAX maps to 50 pixels.
			width = GameUtil.RateConvert(study_pt_taste/1000, 0, Menu.MENUPARAM_VALUEMAX , 0 , 50 , true);
			g.FillRect(temp_x, ay+27, width, 6);
			width = GameUtil.RateConvert(study_pt_charm/1000, 0, Menu.MENUPARAM_VALUEMAX , 0 , 50 , true);
			g.FillRect(temp_x, ay+27+14, width, 6);
			//数値表示
			int viewTasteV , viewCharmV ;
			// As frames left runs from MDEV_CNT_TIME to 0, the shown value moves from 'from' to
			// 'to'; with the counter at 0 it shows the current value.
			viewTasteV = GameUtil.RateConvert(mdev_cnt_taste[2] , MDEV_CNT_TIME , 0 , mdev_cnt_taste[0],
				mdev_cnt_taste[1] , true);
			apdat_.DrawNumImage(g, 10, viewTasteV/1000 , temp_x2, ay+26 ,0 , 20);
			viewCharmV = GameUtil.RateConvert(mdev_cnt_charm[2] , MDEV_CNT_TIME , 0 , mdev_cnt_charm[0],
				mdev_cnt_charm[1] , true);
			apdat_.DrawNumImage(g, 10, viewCharmV/1000 , temp_x2, ay+26+14 ,0,20);

			if(Language.Japanese()){
				apdat_.DrawSeb(g, ax+117+6, ay+24 - mdev_efOY_taste/10+6, apdat_.resCom_.seb[40],
				               apdat_.resCom_.img[125] , 0 );
				g.SetColor( Graphics.GetColorOfRGB(244,244,236));
				g.DrawString("味",ax+144 , ay + 24 , 2);
				apdat_.DrawSeb(g, ax+117+6, ay+38 - mdev_efOY_charm/10 + 6, apdat_.resCom_.seb[40],
				               apdat_.resCom_.img[125] , 1 );
				g.SetColor( Graphics.GetColorOfRGB(244,244,236));
				g.DrawString("魅力",ax+144 , ay + 38 , 2);
			}else{
				int temp_angle = 2;
				form.MyFormBase.PushFontSize(g, 7);
				apdat_.DrawSeb(g, ax+117+6, ay+24 - mdev_efOY_taste/10+ 6, apdat_.resCom_.seb[40],
				               apdat_.resCom_.img[125] , 0 );
				g.SetColor( Graphics.GetColorOfRGB(244,244,236));
				g.DrawString("味",ax+144 , ay + 24 + temp_angle, 2);
				apdat_.DrawSeb(g, ax+117+6, ay+38 - mdev_efOY_charm/10+6, apdat_.resCom_.seb[40],
				               apdat_.resCom_.img[125] , 1 );
				g.SetColor( Graphics.GetColorOfRGB(244,244,236));
				g.DrawString("魅力",ax+144 , ay + 38 + temp_angle, 2);
				form.MyFormBase.BackFontSize(g);
			}
		}

		/// <summary>
		/// True while researching, and after a stop or finish until the 40-frame slide-out is over.
		/// Update_btmBar and Draw_studyKitchen both use it.
		/// </summary>
		public bool IsNightDevel(){
			if( study_state == STATE_STUDY_ACTING ){
			}else if( (study_state == STATE_STUDY_END || study_state == STATE_STUDY_STOP) &&
			         kitchen_clerk.state_cnt < KIT_STUDY_D_SPEED + KIT_STUDY_D_OFFFRAME ){
			}else{
				return false ;
			}
			return true ;
		}

		//スカウト技法
		public bool Init_fs(){
			// Readies the four scouting Humans, hidden through flag mask 1, and returns false when
			// no store has any clerk, leaving the counters below unchanged. Otherwise it resets
			// the counters, setting fs_cnt to fs_time - 1 so the first clerk launches on the next
			// Update_fs frame. SetGetItem_fs, which builds fs_ary, must also run before Update_fs.
			for( int i = 0 ; i < fs_hobj.Length ; i++ ){
				if( fs_hobj[i] == null ){ fs_hobj[i] = new Human() ; }
				fs_hobj[i].job = 1 ;
				fs_hobj[i].job_info = 2 ;
				fs_hobj[i].flag_ = BitUtil.On( fs_hobj[i].flag_ , 1 ) ;
			}
			fs_aryIndex = 0 ;
			bool flg_on = false ;
			for( int i = 0 ; i < now_store.Length ; i++ ){
				if(now_store[i] == null){ continue; }
				for( int j = 0 ; j < now_store[i].clerk_kitchen.Length ; j++ ){
					if(now_store[i].clerk_kitchen[j] != ClerkData.CLERK_NONE){
						flg_on = true ;
						break ;
					}
				}
				if(flg_on){ break; }
				for( int j = 0 ; j < now_store[i].clerk_hall.Length ; j++ ){
					if(now_store[i].clerk_hall[j] != ClerkData.CLERK_NONE){
						flg_on = true ;
						break ;
					}
				}
			}
			if(flg_on == false){
				return false ;
			}

			fs_time = 30 ;
			fs_cnt = fs_time - 1 ;
			for( int i = 0 ; i < fs_str.Length ; i++ ){
				fs_str[i] = "" ;
				fs_strCnt[i] = 0 ;
			}
			fs_end = 0 ;
			fs_index = 0 ;
			fs_state = FS_STATE_MAIN ;
			fs_getTresure = false ;
			fs_cnt2 = 0 ;
			return true ;
		}

		/// <summary>
		/// Applies a finished scouting run. Each clerk's energy becomes the end value chosen in
		/// SetGetItem_fs, each found food or menu is marked found, and money is added. If a
		/// conquest meter is at its maximum and its state is not yet 2, it is set to 2 and its
		/// treasure script and event run; otherwise the return event fires.
		/// </summary>
		public void End_fs(){
			for( int i = 0 ; i < fs_ary.Size() ; i++ ){
				ClerkData clerk = (ClerkData)fs_ary.ElementAt(i);
				clerk.now_energy_ = clerk.fs_endEnergy ;
			}
			FoodSeach fs = apdat_.fs_[selectFs_index];
			for( int i = 0 ; i < getFsItemData.Size() ; i++ ){
				int[] childData = (int[])getFsItemData.ElementAt(i);
				if( childData[0] == PlayerData.FS_GETITME_ID_FOOD ){
					Food.FindFood(apdat_.food_[childData[1]]);
				}else if ( childData[0] == PlayerData.FS_GETITME_ID_MENU ){
					Menu.FindMenu(apdat_.menu_[childData[1]]);
				}else if ( childData[0] == PlayerData.FS_GETITME_ID_MONEY ){
					apdat_.AddMoney(childData[1], 4);
				}
			}
			if(fs.conquest[selectFs_conquestIndex][1] == fs.conquestMeterMax_ &&
			   fs.conquest[selectFs_conquestIndex][0] != 2){
				fs.conquest[selectFs_conquestIndex][0] = 2 ;
				apdat_.ExecuteScript(fs.getTresure_script_[selectFs_conquestIndex] , false, (string)null,
				                     (int[])null, 0) ;
				apdat_.ExecEvent(AppData.EVENT_GET_TRESURE , null , null);
			}else{
				apdat_.ExecEvent(AppData.EVENT_FS_RETURN , null , null);
			}
		}

		/// <summary>
		/// Chooses an outcome for each clerk in the first open store whose id_ equals the scouting
		/// target's town_. Half the time a clerk ends at 0 energy; otherwise it ends at a random
		/// value below its energy minus 10000. The energy spent plus 20000 per level of skill 3
		/// picks a tier: 80000 or more is tier 2, 40000 or more is tier 1, and anything lower is
		/// tier 0. An empty tier falls back to the next lower one, and one item is drawn at random
		/// from the chosen tier.
		/// </summary>
		public void SetGetItem_fs(){
			if(getFsItemData.Size() > 0){
				getFsItemData.RemoveAllElements() ;
			}
			Vector getItemAry = new Vector() ;
			FoodSeach fs = apdat_.fs_[selectFs_index];
			fs_ary = new Vector() ;
			for( int i = 0 ; i < now_store.Length ; i++ ){
				if(now_store[i] == null){ continue; }
				if(now_store[i].id_ != fs.town_){ continue ; }
				for( int j = 0 ; j < now_store[i].clerk_kitchen.Length ; j++ ){
					if(now_store[i].clerk_kitchen[j] != ClerkData.CLERK_NONE){
						ClerkData tempClerk = apdat_.clerkData_[now_store[i].clerk_kitchen[j]];
						fs_ary.AddElement(tempClerk);
					}
				}
				for( int j = 0 ; j < now_store[i].clerk_hall.Length ; j++ ){
					if(now_store[i].clerk_hall[j] != ClerkData.CLERK_NONE){
						ClerkData tempClerk = apdat_.clerkData_[now_store[i].clerk_hall[j]];
						fs_ary.AddElement(tempClerk);
					}
				}
				break ;
			}
			for( int i = 0 ; i < fs_ary.Size() ; i++ ){
				ClerkData clerk = (ClerkData)fs_ary.ElementAt(i);
				clerk.fs_endEnergy = 0 ;
				if( GameUtil.Random(100) < 50){
					clerk.fs_endEnergy = 0 ;
				}else{
					if( clerk.now_energy_ >= 10000 ){
						clerk.fs_endEnergy = GameUtil.Random(clerk.now_energy_-10000);
					}
				}

				// Example: energy 60000 ending at 15000 spends 45000, and a skill effect of 1
				// raises that to 65000, which selects tier 1.
				int topHeight = clerk.now_energy_ - clerk.fs_endEnergy ;
				bool flg_get = false ;
				//探索スキルエフェクト
				int skillEffect = Skill.GetSkillEffect(3, clerk);// 探索
				int fs_skill_energy = 0 ;
				if(skillEffect > 0){
					fs_skill_energy = skillEffect*20000 ;
				}
				topHeight += fs_skill_energy ;
				if(getItemAry.Size() > 0){
					getItemAry.RemoveAllElements() ;
				}
				if(topHeight >= 80000){
					for( int j = 0 ; j < fs.getFood_newVer[2].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_FOOD,fs.getFood_newVer[2][j]});
					}
					for( int j = 0 ; j < fs.getMenu_newVer[2].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_MENU,fs.getMenu_newVer[2][j]});
					}
					for( int j = 0 ; j < fs.getMoney_newVer[2].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_MONEY,fs.getMoney_newVer[2][j]});
					}
					if(getItemAry.Size() > 0){
						flg_get = true ;
					}
				}
				if(topHeight >= 40000 && !flg_get){
					for( int j = 0 ; j < fs.getFood_newVer[1].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_FOOD,fs.getFood_newVer[1][j]});
					}
					for( int j = 0 ; j < fs.getMenu_newVer[1].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_MENU,fs.getMenu_newVer[1][j]});
					}
					for( int j = 0 ; j < fs.getMoney_newVer[1].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_MONEY,fs.getMoney_newVer[1][j]});
					}
					if(getItemAry.Size() > 0){
						flg_get = true ;
					}
				}
				if(!flg_get){
					for( int j = 0 ; j < fs.getFood_newVer[0].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_FOOD,fs.getFood_newVer[0][j]});
					}
					for( int j = 0 ; j < fs.getMenu_newVer[0].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_MENU,fs.getMenu_newVer[0][j]});
					}
					for( int j = 0 ; j < fs.getMoney_newVer[0].Length ; j++ ){
						getItemAry.AddElement(new int[]{FS_GETITME_ID_MONEY,fs.getMoney_newVer[0][j]});
					}
				}
				int select_get = GameUtil.Random(getItemAry.Size());
				int[] array = (int[])getItemAry.ElementAt(select_get);
				getFsItemData.AddElement(new int[]{array[0],array[1]});
			}
			for( int i = 0 ; i < getFsItem_now.Length ; i++ ){
				getFsItem_now[i] = 0 ;
			}
		}

		/// <summary>
		/// Runs once per scouting frame. In the main state a clerk is launched every fs_time frames
		/// into the next of the four Human slots. Its script walks along FS_POS, jumps, walks off,
		/// and sets flag mask 1 at the end. Once fs_ary is exhausted fs_end becomes 1, and 60
		/// frames later it becomes 2 and the messages are cleared. The treasure state waits 60
		/// frames, then returns to main and shows the treasure icon (mask 32768) on its Human.
		/// </summary>
		public void Update_fs(){
			if(fs_state == FS_STATE_MAIN){
				fs_cnt++ ;
				if(fs_end == 1 && fs_cnt >= 60){
					fs_end = 2 ;
					for( int i = 0 ; i < fs_str.Length ; i++ ){
						fs_strCnt[i] = 0 ;
						fs_str[i] = "" ;
					}
				}
				if(fs_cnt >= fs_time && fs_end == 0){
					fs_cnt = 0 ;
					if(fs_aryIndex < fs_ary.Size()){
						ClerkData clerk = (ClerkData)fs_ary.ElementAt(fs_aryIndex);
						fs_hobj[fs_index].pos.x_ = FS_POS[0]*1000 ;
						fs_hobj[fs_index].pos.y_ = FS_OY*1000;

						// A jump of 12 units up that peaks after 4 frames. The horizontal step is
						// (175-183)*1000/8, which is -1000 per frame.
						int vy = (int)GameUtil.SetVStop(FS_JAMP_DISY, PlayerData.FS_JAMP_TIME);
						int ay = (int)GameUtil.SetAStop(FS_JAMP_DISY, PlayerData.FS_JAMP_TIME);
						fs_hobj[fs_index].ClearScript() ;
						fs_hobj[fs_index].AddCommandChangeSeb(0) ;
						fs_hobj[fs_index].AddCommandChangeDirect(2) ;
						fs_hobj[fs_index].AddCommandMGMoveX(FS_POS[1]*1000 , FS_V2);
						fs_hobj[fs_index].AddCommandFSScript(2 , 0 , clerk.id_) ;
						fs_hobj[fs_index].AddCommandFlagOff(2) ;
						fs_hobj[fs_index].AddCommandFlagOn(2) ;
						fs_hobj[fs_index].AddCommandFlagOn(16384) ;
						fs_hobj[fs_index].AddCommandFSScript(0 , 0 , clerk.id_) ;
						fs_hobj[fs_index].AddCommandMGMoveX(FS_POS[2]*1000 , FS_V2);
						fs_hobj[fs_index].AddCommandFSScript(1 , 0 , clerk.id_) ;
						fs_hobj[fs_index].AddCommandFSScript(3 , 0 , clerk.id_) ;
						fs_hobj[fs_index].AddCommandChangeSeb(18) ;
						fs_hobj[fs_index].AddCommandMGMoveXJamp(FS_POS[4]*1000 , (FS_POS[4]-FS_POS[2])*1000/8 , vy , ay);
						fs_hobj[fs_index].AddCommandChangeSeb(0) ;
						fs_hobj[fs_index].AddCommandMGMoveX(FS_POS[5]*1000 , FS_V2);
						fs_hobj[fs_index].AddCommandFlagOff(16384) ;
						fs_hobj[fs_index].AddCommandFlagOn(1);

						// The Human becomes visible and loses any treasure icon, and the ClerkData
						// records its slot for the bar animation.
						fs_hobj[fs_index].flag_ = BitUtil.Off( fs_hobj[fs_index].flag_ , 1);
						fs_hobj[fs_index].flag_ = BitUtil.Off( fs_hobj[fs_index].flag_ , 32768);
						fs_hobj[fs_index].data_index = clerk.id_ ;
						clerk.fs_barAni_index = fs_index ;
						clerk.fs_ary_index = fs_aryIndex ;
						fs_barAni_oy[fs_index] = 0 ;
						fs_barAni_vy[fs_index] = 0 ;
						fs_barAni_ay[fs_index] = 0 ;

						fs_index = (fs_index+1) % FS_HNUM ;
						fs_aryIndex++ ;
					}else{
						fs_end = 1 ;
					}
				}
				// Every slot is stepped and kept on the ground line, including slots not in use.
				// Bar animation counts run only for visible Humans whose clerk has temp_flag mask
				// 1.
				for( int i = 0 ; i < fs_hobj.Length ; i++){
					fs_hobj[i].frame = (fs_hobj[i].frame+1)%0x7fffffff ;
					fs_hobj[i].Script();
					if(fs_hobj[i].pos.y_ > FS_OY*1000){fs_hobj[i].pos.y_ = FS_OY*1000;}
					if( BitUtil.Check(fs_hobj[i].flag_ , 1)){ continue ; }
					ClerkData clerk = apdat_.clerkData_[fs_hobj[i].data_index];
					if(BitUtil.Check(clerk.temp_flag , 1)){
						fs_barAni_cnt[clerk.fs_barAni_index]++ ;
					}
				}
			}else
			if(fs_state == FS_STATE_TRESURE){
				fs_cnt2++ ;
				if(fs_cnt2 >= FS_TRESURE_ANIME[0]+FS_TRESURE_ANIME[1]+FS_TRESURE_ANIME[2]){
					fs_cnt2 = 0 ;
					fs_state = FS_STATE_MAIN ;
					fs_hobj[fs_tresureGetHumanIndex].flag_ = BitUtil.On(fs_hobj[fs_tresureGetHumanIndex].flag_, 32768);
				}
			}
			// Each message is blanked exactly when its counter reaches FS_STRTIME; the counters
			// keep counting after that.
			for( int i = 0 ; i < fs_str.Length ; i++ ){
				fs_strCnt[i]++ ;
				if(fs_strCnt[i] == FS_STRTIME[i]){
					fs_str[i] = "" ;
				}
			}
		}

		/// <summary>
		/// Draws scouting in a clipped 81x76 view. Each Human gets its treasure icon, an extra
		/// image under it while in pose 18, and, while mask 16384 is set, an energy bar 1 +
		/// 3*p_energy_ pixels wide. The bar splits energy 0..100000 into ten 3-pixel segments, and
		/// those between the end and start values fall one after another, two frames apart. Last
		/// comes the treasure meter, a 65-pixel bar drawn full and green when the conquest state is
		/// not 1.
		/// </summary>
		public void Draw_fs(Graphics g){
			//画像の位置を定める
			int FS_RW = 81 ;
			int cx = 137 ;
			int oy = 83 ;
			g.ClipRect(cx, oy, FS_RW, 76f, true);
			for( int i = 0 ; i < fs_hobj.Length ; i++ ){
				ClerkData clerk = apdat_.clerkData_[fs_hobj[i].data_index];
				HumanManager.Draw_clerk(g, fs_hobj[i], (int)fs_hobj[i].pos.x_/1000,
					                        (int)fs_hobj[i].pos.y_/1000,
				                        clerk.id_, fs_hobj[i].GetSeb(), fs_hobj[i].direct , clerk.jobInfo_ , true , clerk.job_ , clerk.sex_);
				if(BitUtil.Check(fs_hobj[i].flag_ , 32768 )){
					apdat_.DrawSeb(g, (int)fs_hobj[i].pos.x_/1000-15 , (int)fs_hobj[i].pos.y_/1000-21 ,
						apdat_.resCom_.seb[41] , apdat_.resCom_.img[51],0);
				}
				if( ! BitUtil.Check(fs_hobj[i].flag_ , 1)){
					if(fs_hobj[i].GetSeb() == 18){
						g.DrawImage(apdat_.resCom_.img[49] ,
							(int)fs_hobj[i].pos.x_/1000-7 , FS_OY-2);
					}
					if(BitUtil.Check(fs_hobj[i].flag_ , 16384)){
						int posx = (int)fs_hobj[i].pos.x_/1000;
						int energy = clerk.p_energy_ ;
						int width = 1+energy*3 ;
						g.DrawImage(apdat_.resCom_.img[50] , posx-width/2 , FS_OY+2,0,0,width,5);

						int pri = GameUtil.RateConvert(clerk.now_energy_, 0, 100000, 0,10,true);
						int fin = GameUtil.RateConvert(clerk.fs_endEnergy, 0, 100000, 0,10,true);
						// Example: energy going from 60000 down to 20000 gives pri 6 and fin 2, so
						// four segments fall while two stay.
						for( int j = 0 ; j < pri-fin ; j++ ){
							int cnt = fs_barAni_cnt[clerk.fs_barAni_index] - j*2 ;
							if(cnt >= 0){
								int barY = (FS_OY+3)+fs_barAni_vy[clerk.fs_barAni_index]*cnt/1000
								+fs_barAni_ay[clerk.fs_barAni_index]*cnt*(cnt+1)/2/1000 ;
								g.DrawImage(apdat_.resCom_.img[50] ,posx+1-width/2+(pri*3-3-j*3),barY,1+(pri*3-3-j*3),8 , 3,3);
							}else{
								g.DrawImage(apdat_.resCom_.img[50] ,posx+1-width/2+(pri*3-3-j*3),FS_OY+3,1+(pri*3-3-j*3),5 , 3,3);
							}
						}
						g.DrawImage(apdat_.resCom_.img[50] ,
							posx+1-width/2,FS_OY+3,1,5 , fin*3,3);
						g.SetColor(Graphics.GetColorOfRGB(47,103,19));
						g.DrawLine(posx-width/2+width-1 , FS_OY+2,posx-width/2+width-1,FS_OY+6,1);
					}
				}
			}
			g.PopClip();
			//お宝
			int appendX = 0 ;
			if(Language.English()){
				appendX = -6 ;
			}

			int dx = 158+appendX ;
			int dy = 63 ;
			FoodSeach fs = (FoodSeach)apdat_.fs_[selectFs_index];
			int rate ;
			if(fs.conquest[selectFs_conquestIndex][0] == 1){
				rate = GameUtil.RateConvert(
				                            fs.conquest[selectFs_conquestIndex][1], 0, fs.conquestMeterMax_, 0, 65, true);
			}else{
				rate = 65;
			}
			g.DrawImage(apdat_.resCom_.img[124] , dx , dy+5 , 0 , 0 , 69 , 10);
			if(rate == 65){
				g.SetColor(Graphics.GetColorOfRGB(47, 255, 42));
				g.FillRect(dx+2 , dy+7 , 65 , 6);
			}else{
				g.DrawImage(apdat_.resCom_.img[124] ,
					dx+2 , dy+7 , 2 , 10 , rate , 6);
			}

			g.SetColor(SubForm.SC_WINDOW_BLACK);
			if(Language.Japanese()){
				g.DrawString("お宝",dx-26 , dy+4);
			}
			int appendY = 1 ;
			if(Language.Japanese()){
				apdat_.DrawSeb(g, dx-39, dy+4, apdat_.resCom_.seb[41],
				               apdat_.resCom_.img[51] , appendY );
			}else{
				apdat_.DrawSeb(g, dx-39+24, dy+4, apdat_.resCom_.seb[41],
				               apdat_.resCom_.img[51] , appendY );
			}
		}

		//客用の店舗評価追加処理
		public static void CustomerGetStoreEva(int type , Human human){
			// Adds a customer's evaluation at one stage of a visit, for the Human and, when it
			// leads a group, for each member. Seating scales the store's popularity for the
			// guest's own generation, and ordering passes on the Human's hall value. A served dish
			// adds the table value (only when the used table has furniture), the kitchen value and
			// the dish value. Paying either resolves a plan guest or updates a regular's high
			// score and bonuses; leaving adds nothing.
			Store store = GetInstance().now_store[human.map_id];
			AppData appdat = AppData.GetInstance();
			if( type == GETEVA_TYPE_SIT ){
				Guest guest = appdat.guest_[human.data_index];
				int tempEval = GameUtil.RateConvert(store.eva_popular[guest.generation_], 0, 100, 0, GETEVA_MAX_POPULAR, true);
				int tempRate = GameUtil.RateConvert(store.eva_popular[guest.generation_], 0, 100, 0, 100, true);
				human.AddStoreEva(tempEval , GETEVA_ROOT_POPULAR , tempRate);
				// Group members use their own generation's popularity.
				if(human.group != null){
					for( int j = 0 ; j < human.group.sub.Length ; j++ ){
						guest = appdat.guest_[human.group.sub[j].data_index];
						tempEval = GameUtil.RateConvert(store.eva_popular[guest.generation_],0, 100, 0, GETEVA_MAX_POPULAR, true);
						tempRate = GameUtil.RateConvert(store.eva_popular[guest.generation_],0, 100, 0, 100, true);
						human.group.sub[j].AddStoreEva(tempEval , GETEVA_ROOT_POPULAR , tempRate);
					}
				}
			} else if(type == GETEVA_TYPE_OLDER){
				int tempEval = human.eva_hall ;
				int tempRate = human.eva_hall_parsent ;
				human.AddStoreEva(tempEval , GETEVA_ROOT_HALL , tempRate);
				if(human.group != null){
					for( int j = 0 ; j < human.group.sub.Length ; j++ ){
						human.group.sub[j].AddStoreEva(tempEval , GETEVA_ROOT_HALL , tempRate);
					}
				}
			} else if( type == GETEVA_TYPE_DISH){
				//評価を得るタイミング
				if( human.use_tableSetMath != null && human.use_tableSetMath.furniture_set != null){
					int tempEval = human.use_tableSetMath.furniture_set.GetTableEva() ;
					int tempRate = human.use_tableSetMath.furniture_set.GetTableEvaParsent() ;
					human.AddStoreEva(tempEval , GETEVA_ROOT_TABLE , tempRate);
					if(human.group != null){
						for( int j = 0 ; j < human.group.sub.Length ; j++ ){
							human.group.sub[j].AddStoreEva(tempEval , GETEVA_ROOT_TABLE , tempRate);
						}
					}
				}
				int tempEval2 = store.eva_kitchen ;
				int tempRate2 = store.eva_kitchen_parsent ;
				human.AddStoreEva(tempEval2 , GETEVA_ROOT_KITCHEN , tempRate2);
				if(human.group != null){
					for( int j = 0 ; j < human.group.sub.Length ; j++ ){
						human.group.sub[j].AddStoreEva(tempEval2 , GETEVA_ROOT_KITCHEN , tempRate2);
					}
				}
				//料理単独
				int tempEval3 = Menu.GetDishEva(human) ;
				int tempRate3 = Menu.GetDishEvaParsent() ;
				human.AddStoreEva(tempEval3 , GETEVA_ROOT_DISH , tempRate3);
				if(human.group != null){
					for( int j = 0 ; j < human.group.sub.Length ; j++ ){
						human.group.sub[j].AddStoreEva(tempEval3 , GETEVA_ROOT_DISH ,
						                               tempRate3);
					}
				}
			} else if ( type == GETEVA_TYPE_REGI){
				// A guest tied to a management plan ends it. An evaluation of 80 or more runs the
				// plan's script; less moves the plan to its fail state and fires a one-time
				// explanation. Background music 1 then resumes.
				if ( human.managePlan_id_ != -1 ){
					GetInstance().ChangeGuestState(PlayerData.GUESTSTATE_FREE);
					ManagePlan temp_mplan = appdat.mplan_[ human.managePlan_id_];
					if( human.storeEva_guest >= 80){
						SubForm temp_form = appdat.ExecEvent(AppData.EVENT_GUEST_SATISFY , null , null);
						temp_form.humanCharaIndex_ = temp_mplan.taskOpt_obj_ ;
						appdat.ExecuteScript(temp_mplan.execsScript_ , true , (string)null, (int[])null, 0);
					}else{
						SubForm temp_form = appdat.ExecEvent(AppData.EVENT_GUEST_SATISFY_NOT , null , null);
						temp_form.humanCharaIndex_ = temp_mplan.taskOpt_obj_ ;
						temp_mplan.ChangeState(temp_mplan.nextState_fail_) ;
						Guest temp_guest = appdat.guest_[temp_mplan.taskOpt_obj_];
						if(!appdat.CheckAlreadyEvent(AppData.EVENT_INIT_INVESTFAIL)){
							appdat.ExecEvent(AppData.EVENT_INIT_INVESTFAIL , temp_guest.name_ , null);
						}
					}
					appdat.PlayBgm( 1 );
				}else{
					//店舗再来店・再出現（結果）
					Guest temp_guest = appdat.guest_[human.data_index];
					if( temp_guest.storeEva_highScore < 100){
						int tempDisti = human.storeEva_guest - temp_guest.storeEva_highScore;
						int tempDisti2 = temp_guest.storeEva_highScore ;
						if(tempDisti >= 10){
							temp_guest.storeEva_highScore += 3 ;
						}else if(tempDisti >= 5){
							temp_guest.storeEva_highScore += 2 ;
						}else if(tempDisti >= 1){
							temp_guest.storeEva_highScore += 1 ;
						}else if(tempDisti >= -2){
							temp_guest.storeEva_highScore += 0 ;
						}else{
							temp_guest.storeEva_highScore += -1 ;
						}
						if(tempDisti2 != temp_guest.storeEva_highScore){
							Guest.ChTermAppear(human.map_id);
						}
					}else{
						//カンストしているとき台詞
						if(!appdat.CheckAlreadyEvent(AppData.EVENT_INIT_GUESTEVA100)){
							appdat.ExecEvent(AppData.EVENT_INIT_GUESTEVA100 , temp_guest.name_ , null);
						}
					}
					//条件を満たすまで満足度評価ボーナスを与え続ける
					for( int i = 0 ; i < 3 ; i++){
						// Each of up to three unclaimed bonuses checks its terms: type 8 needs the
						// guest to have ordered the given menu, and type 7 needs a high score at
						// least equal to the given value. The first term met runs the bonus script
						// and sets the bonus bit. At most one bonus is granted per visit.
						if(BitUtil.Check(temp_guest.flg_satisfyBonus , 1<<i)){ continue ; }
						bool flg_on = false ;
						for( int j = 0 ; j < temp_guest.termsScript_[i].Length ; j++ ){
							int[] array = temp_guest.termsScript_[i][j] ;
							int type_id = array[1] ;
							if(type_id == 8){// 言った品
								for( int k = 0 ; k < human.older_menu.Size() ; k++ ){
									int[] array2 = (int[])human.older_menu.ElementAt(k);
									if(array[2] == array2[0]){
										Menu menu = appdat.menu_[array2[0]];
										appdat.ExecuteScript(temp_guest.execsScript_[i] , true , menu.name_ , (int[])null, 0, temp_guest.id_);
										flg_on = true ;
										break ;
									}
								}
							}else if ( type_id == 7){// ハイスコア評価
								if(array[2] <= temp_guest.storeEva_highScore){
									string store_name = appdat.save_.strs[0];
									appdat.ExecuteScript(temp_guest.execsScript_[i] , true , store_name , (int[])null, 0
									                     , temp_guest.id_);
									flg_on = true ;
									break ;
								}
							}
						}
						if(flg_on){
							temp_guest.flg_satisfyBonus = BitUtil.On(temp_guest.flg_satisfyBonus , 1<<i);
							break ;
						}
					}//満足度評価ボーナス
				}
			}else if (type == GETEVA_TYPE_STOREOUT){
			}
		}

		//従業員の経験値を加算
		public void ClerkAddExp(int add_type , Human clerk){
			// Adds experience to storage only; GetExp later turns storage into levels. The base is
			// the store's popularity total 0..600 mapped to 0..1000 and then onto 100..250.
			// Example: a total of 300 gives 500 and then 175. Before job rates, a kitchen action
			// then stores 70 (40%) for every non-hall Human in the store, and a hall action stores
			// 17 (10%) for the acting clerk.
			if(now_store[clerk.map_id] == null){ return ; }
			int totalEva = 0 ;
			for( int i = 0 ; i < 6 ; i++ ){
				totalEva += now_store[clerk.map_id].eva_popular[i];
			}
			int getExpRate = GameUtil.RateConvert(totalEva,0,600,0,1000,true);
			int evaPoint = GameUtil.RateConvert(getExpRate,0, 1000 , 100 ,
				PlayerData.ADDEXPDISTRIBUTE_BASEMAX , true);
			int resultPoint = evaPoint ;
			if(PlayerData.ADDEXPTYPE_KITCHEN == add_type){
				resultPoint = resultPoint*40/100 ;
				Vector clerksInStore = apdat_.hm.GetClerks_s(clerk.map_id);
				for( int i = 0 ; i < clerksInStore.Size() ; i++ ){
					Human hoge = (Human)clerksInStore.ElementAt(i);
					if( hoge.job_info == HumanManager.HMCLERK_INDEX_HALL ){
						continue ;
					}
					StorageExp(resultPoint, hoge);
				}
				return ;
			}
			if(PlayerData.ADDEXPTYPE_HALL_OLDER == add_type){
				resultPoint = resultPoint*10/100 ;
			}else if(PlayerData.ADDEXPTYPE_HALL_CARRY == add_type){
				resultPoint = resultPoint*10/100 ;
			}else if(PlayerData.ADDEXPTYPE_HALL_REGI == add_type){
				resultPoint = resultPoint*10/100 ;
			}else if(PlayerData.ADDEXPTYPE_HALL_PERFORMANCE == add_type){
				resultPoint = resultPoint*10/100 ;
			}
			StorageExp(resultPoint, clerk);
		}
		/// <summary>
		/// Scales the points by the clerk's job rate percent for its role and adds them to
		/// exp_storage_. Example: 70 points at a kitchen rate of 120 store 84.
		/// </summary>
		private void StorageExp(int get_point , Human clerk){
			ClerkData temp_clerk = apdat_.clerkData_[clerk.data_index] ;
			if( clerk.job_info == HumanManager.HMCLERK_INDEX_HALL ){
				get_point = get_point * temp_clerk.job_.expRate_hall_  / 100 ;
			}else{
				get_point = get_point * temp_clerk.job_.expRate_kit_  / 100 ;
			}
			temp_clerk.exp_storage_ += get_point ;//経験値
		}
		
		/// <summary>
		/// Moves stored experience into the current job's experience, with skill 10 adding 10% per
		/// effect level, rounded half up: 84 with effect 2 is 84 times 120, or 10080, which becomes
		/// 101. Nothing happens when storage is empty or the clerk is at level 5. At most one level
		/// is gained per call; the threshold is subtracted and any surplus is kept. Reaching level
		/// 5 may announce a skill, unlocks undiscovered jobs on the same hall or kitchen side,
		/// raises salary by 4000 and shows form 68.
		/// </summary>
		public void GetExp(Human clerk , int wait){
			ClerkData temp_clerk = apdat_.clerkData_[clerk.data_index] ;
			if(temp_clerk.exp_storage_ == 0){ return ; }
			int appendY = temp_clerk.job_lv_[temp_clerk.job_.id_];
			if(appendY >= 5){ return ; }
			int get_point = temp_clerk.exp_storage_;

			int effect = Skill.GetSkillEffect(10, temp_clerk);
			if(effect > 0){
				get_point *= 100 + effect*10;
				if(get_point%100 >= 50){
					get_point = get_point/100+1 ;
				}else{
					get_point /= 100 ;
				}
			}
			temp_clerk.job_exp_[temp_clerk.job_.id_] += get_point;

			int flyWX_stop = (int)GameUtil.SetVStop(-PlayerData.EFF_EXP_DIS*1000, PlayerData.EFF_EXP_TIME1);
			int flyWY_stop = (int)GameUtil.SetAStop(-PlayerData.EFF_EXP_DIS*1000, PlayerData.EFF_EXP_TIME1);
			// The floating number is skipped for a Human with flag mask 1.
			if(!BitUtil.Check(clerk.flag_, 1)){
				apdat_.AddEffectExp( clerk.map_id , wait+PlayerData.EFF_EXP_WAIT ,
				PlayerData.EFF_EXP_TIME1 , PlayerData.EFF_EXP_TIME2 ,
				flyWX_stop , flyWY_stop , clerk.id , get_point);
			}
			temp_clerk.exp_storage_ = 0 ;
			// appendY is the level index here and is compared with the job's threshold for that
			// level.
			if(temp_clerk.job_exp_[temp_clerk.job_.id_] >= temp_clerk.job_.exp_lv_[appendY]){
				if(!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_LVUP)){
					apdat_.ExecEvent(AppData.EVENT_INIT_LVUP , null,null);
				}
				temp_clerk.job_exp_[temp_clerk.job_.id_] -= temp_clerk.job_.exp_lv_[appendY] ;
				temp_clerk.LvUp(appendY);
				now_store[clerk.map_id].SetClerkEva();
				appendY++ ;
				if(appendY == 5){
					if(temp_clerk.job_.learn_skillId[appendY-1] != -1){
						int skillId = temp_clerk.job_.learn_skillId[appendY-1];
						Skill skill = apdat_.skill_[skillId] ;
						int equip_skillId = temp_clerk.GetSkillIdFromCategory(skill.category_);
						if(skill.id_ == equip_skillId){
							apdat_.AddPopupMessage(0 ,temp_clerk.name_ + "\t" + Skill.CATEGORY_NAME[skill.category_]);
						}
					}
					//極めた職業と同じ持ち場(ﾎｰﾙ・厨房)の職業に転職できるようになる
					bool jobOpen = false ;
					for( int i = 0 ; i < apdat_.job_.Length ; i++ ){
						Job job = apdat_.job_[i];
						if(job.state_ == Job.STATE_UNFINDED && BitUtil.Check(job.flag_, Job.FLAG_HALL) == BitUtil.Check(temp_clerk.job_.flag_, Job.FLAG_HALL)){
							job.ChangeState(Job.STATE_FINDED);
							jobOpen = true ;
						}
					}
					if(jobOpen){
						apdat_.ExecEvent(AppData.EVENT_TERMJOBCHANGE);
					}
					SubForm temp_form = new SubForm(68);
					temp_form.clerkData_index = temp_clerk.id_ ;
					temp_clerk.salary_ += 4000 ;
					apdat_.Push(temp_form);
				}else
				if (appendY-1 < temp_clerk.job_.learn_skillId.Length &&
				    temp_clerk.job_.learn_skillId[appendY-1] != -1){
					int skillId = temp_clerk.job_.learn_skillId[appendY-1];
					Skill skill = apdat_.skill_[skillId] ;
					int equip_skillId = temp_clerk.GetSkillIdFromCategory(skill.category_);
					if(skill.id_ == equip_skillId){
						apdat_.AddPopupMessage(0 ,temp_clerk.name_ + "\t" + Skill.CATEGORY_NAME[skill.category_]);
					}
				}
				flyWX_stop = (int)GameUtil.SetVStop(-PlayerData.EFF_LVUP_DIS*1000, PlayerData.EFF_LVUP_TIME1);
				flyWY_stop = (int)GameUtil.SetAStop(-PlayerData.EFF_LVUP_DIS*1000, PlayerData.EFF_LVUP_TIME1);
				apdat_.AddEffectLvUp( clerk.map_id , PlayerData.EFF_LVUP_WAIT ,
					PlayerData.EFF_LVUP_TIME1 , PlayerData.EFF_LVUP_TIME2 ,
					flyWX_stop , flyWY_stop ,clerk.id);
				apdat_.AddPopupMessage(1 ,(clerk.map_id+1)+"\t"+temp_clerk.name_+"\t"+appendY);
			}
		}

		/// <summary>
		/// Builds net figures per store from player_income. If save_.ints[2] is 0, row 0 takes row
		/// 1's figures. Otherwise row 0 entries at and after slot save_.ints[2] are set to 0; for
		/// example, a value of 3 clears slots 3..11. The minimum and maximum absolute values of row
		/// 0 across all stores give the graph scale, and the report is flagged for display.
		/// </summary>
		public void SetRestIncome(){
			for( int i = 0 ; i < restIncome.Length ; i++ ){
				for( int j = 0 ; j < restIncome[i].Length ; j++){
					for( int k = 0 ; k < restIncome[i][j].Length ; k++ ){
						restIncome[i][j][k] = player_income[i][j][k][0] - player_income[i][j][k][1] ;
					}
				}
			}
			if(apdat_.save_.ints[2] == 0){
				for( int i = 0 ; i < restIncome.Length ; i++ ){
					for( int k = 0 ; k < restIncome[i][0].Length ; k++ ){
						restIncome[i][0][k] = restIncome[i][1][k] ;
					}
				}
			}else{
				for( int i = 0 ; i < restIncome.Length ; i++ ){
					for( int k = 0 ; k < restIncome[i][0].Length ; k++ ){
						if(k >= apdat_.save_.ints[2]){
							restIncome[i][0][k] = 0 ;
						}
					}
				}
			}
			//最大値
			int temp_min_max = 2147483647 ;
			int max_restIncome = 0 ;
			for( int i = 0 ; i < restIncome.Length ; i++ ){
				for( int k = 0 ; k < restIncome[i][0].Length ; k++ ){
					if(JMath.Abs(restIncome[i][0][k]) < temp_min_max){
						temp_min_max = JMath.Abs(restIncome[i][0][k]) ;
					}
					if(JMath.Abs(restIncome[i][0][k]) > max_restIncome){
						max_restIncome = JMath.Abs(restIncome[i][0][k]) ;
					}
				}
			}
			restIncome_min = temp_min_max ;
			restIncome_max = max_restIncome ;
			report_flgDisp = true ;
		}

		/// <summary>
		/// Fills storeIncome with row-0 net figures per store and slot. With REPORT_RESTAURANT the
		/// three stores are summed per slot and the scale comes from those sums; otherwise only the
		/// given store's row sets the scale.
		/// </summary>
		public void SetStoreIncomeGraph(int nowStore_index){

			if( nowStore_index == REPORT_RESTAURANT ){
				for( int i = 0 ; i < storeIncome.Length ; i++ ){
					for( int k = 0 ; k < storeIncome[i].Length ; k++){
						storeIncome[i][k] = player_income[i][0][k][0] - player_income[i][0][k][1] ;
					}
				}
				for( int i = 0 ; i < MDEV_CNT_TIME ; i++ ){
					storeIncomeSum[i] = storeIncome[0][i]+storeIncome[1][i]+storeIncome[2][i];
				}
				//最大値
				int temp_min_max = 2147483647 ;
				int max_storeIncome = 0 ;
				for( int i = 0 ; i < MDEV_CNT_TIME ; i++ ){
					if(JMath.Abs(storeIncomeSum[i]) < temp_min_max){
						temp_min_max = JMath.Abs(storeIncomeSum[i]) ;
					}
					if(JMath.Abs(storeIncomeSum[i]) > max_storeIncome){
						max_storeIncome = JMath.Abs(storeIncomeSum[i]) ;
					}
				}
				storeIncome_min = temp_min_max ;
				storeIncome_max = max_storeIncome ;
			}else{
				for( int i = 0 ; i < storeIncome.Length ; i++ ){
					for( int k = 0 ; k < storeIncome[i].Length ; k++){
						storeIncome[i][k] = player_income[i][0][k][0] - player_income[i][0][k][1] ;
					}
				}
				//最大値
				int temp_min_max = 2147483647 ;
				int max_storeIncome = 0 ;
				{ int i = nowStore_index ;
					for( int k = 0 ; k < storeIncome[i].Length ; k++){
						if(JMath.Abs(storeIncome[i][k]) < temp_min_max){
							temp_min_max = JMath.Abs(storeIncome[i][k]) ;
						}
						if(JMath.Abs(storeIncome[i][k]) > max_storeIncome){
							max_storeIncome = JMath.Abs(storeIncome[i][k]) ;
						}
					}
				}
				storeIncome_min = temp_min_max ;
				storeIncome_max = max_storeIncome ;
			}
		}

		/// <summary>
		/// Debug log of route searches. Each entry records the route flag, the elapsed p2 - p1, the
		/// Human's map and role, and the goal node's property name. A missing goal is logged first.
		/// </summary>
		public void RouteSeachAdd(long p1,long p2 , bool ch_route, MoveNode goal_node, game.Map map,
		                          MoveNode start_node , Human human){
			if ( goal_node == null ){
				Log.Info("■エラー PlayerData.java routeSeachAdd() nowStore_index = " + map.nowStoreIndex +
					", startNode_property = " + MoveNode.PROPERTY_STR[start_node.data[MoveNode.INFO_PROPERTY]]);
			}
			if( rs.Size() > 200 ){
				rs.RemoveAllElements() ;
			}
			string temp = ch_route+"\t:"+(p2-p1)+", map_id = " + human.map_id + ", job_info = " + human.job_info +
				", "+MoveNode.PROPERTY_STR[goal_node.data[MoveNode.INFO_PROPERTY]];
			rs.AddElement(temp);
		}

		/// <summary>
		/// Writes each logged route entry with its index.
		/// </summary>
		public void RouteSeachOut(){
			for( int i = 0 ; i < rs.Size() ; i++ ){
				string temp = (string)rs.ElementAt(i);
				Log.Info(i+":"+temp);
			}
		}

		/// <summary>
		/// Points the area map at an area without animation: the marker goes to the area's x, and
		/// the camera goes to the same x clamped to 3600..6000. Cloud i starts at a random 2..17
		/// plus 20*i on a 0..99 scale mapped onto -1400..9600, so the five clouds start in separate
		/// bands.
		/// </summary>
		public void Area_setPos(int index){
			CAMERACX_GX_MOVE = AREA_POS[index];
			CAMERACX_GX = AREA_POS[index];
			int cx_l = 3600 ;
			int cx_r = 6000 ;
			if(CAMERACX_GX < cx_l){
				CAMERACX_GX = cx_l ;
			}else if(CAMERACX_GX > cx_r){
				CAMERACX_GX = cx_r ;
			}
			for( int i = 0 ; i < AREA_CLOUD_POS.Length ; i++ ){
				int rnd = GameUtil.Random(16)+2+i*20;
				AREA_CLOUD_POS[i] = GameUtil.RateConvert(rnd, 0,99,AREA_CLOUD_L,9600,true);
			}
			AREA_POS_INDEX = index;
		}

		/// <summary>
		/// Runs once per frame on the area map. Keys work only while the camera is still: up and
		/// down change the page within the five areas, and left and right change the info tab
		/// between 0 and 1. A page change starts a move of 200 units per frame lasting distance/200
		/// + 1 frames, and the last frame snaps to the exact area x; for example, 1480 to 2920
		/// takes 1440/200 + 1 = 8 frames. Clouds drift and wrap by 11000 units.
		/// </summary>
		public void Area_update(SubForm form){
			if(AREA_MOVE_CNT == 0){
				if(canvas_.CheckKeyRepeat(MyCanvasBase.KEY_UP)){
					form.page_ = AppData.ClampMin(form.page_-1 , 0);
				}
				if(canvas_.CheckKeyRepeat(MyCanvasBase.KEY_DOWN)){
					form.page_ = AppData.ClampMax(form.page_+1,AREA_POS.Length-1);
				}
				if(canvas_.CheckKeyRepeat(MyCanvasBase.KEY_LEFT)){
					form.select_ = AppData.ClampMin(form.select_-1 , 0);
				}
				if(canvas_.CheckKeyRepeat(MyCanvasBase.KEY_RIGHT)){
					form.select_ = AppData.ClampMax(form.select_+1 , 1);
				}
			}
			if(form.page_ != AREA_POS_INDEX){
				if(form.page_ > AREA_POS_INDEX){
					AREA_CAMERA_VX = AREA_CAMERA_MOVE_V;
				}else{
					AREA_CAMERA_VX = -AREA_CAMERA_MOVE_V;
				}
				AREA_MOVE_CNT = (AREA_POS[form.page_]-CAMERACX_GX_MOVE)/AREA_CAMERA_VX+1 ;
				AREA_MOVE_TIME = AREA_MOVE_CNT ;
				AREA_POS_INDEX_OLD = AREA_POS_INDEX ;
				AREA_POS_INDEX = form.page_;
			}
			if(AREA_MOVE_CNT > 0){
				CAMERACX_GX_MOVE += AREA_CAMERA_VX ;
				AREA_MOVE_CNT-- ;
				if(AREA_MOVE_CNT == 0){
					AREA_CAMERA_VX = 0;
					CAMERACX_GX_MOVE = AREA_POS[form.page_];
				}
			}
			this.CAMERACX_GX = this.CAMERACX_GX_MOVE ;
			int cx_l = 3600 ;
			int cx_r = 6000 ;
			if(CAMERACX_GX < cx_l){
				CAMERACX_GX = cx_l ;
			}else if(CAMERACX_GX > cx_r){
				CAMERACX_GX = cx_r ;
			}
			for( int i = 0 ; i < AREA_CLOUD_POS.Length ; i++ ){
				AREA_CLOUD_POS[i] += AREA_CLOUD_V[i];
				if(AREA_CLOUD_POS[i] >= AREA_CLOUD_R){
					AREA_CLOUD_POS[i] -= AREA_CLOUD_R - AREA_CLOUD_L ;
				}
			}
		}

		/// <summary>
		/// Draws the area map window. A world x is shown as RateConvert of x minus the camera,
		/// mapping -3600..3600 onto 30..210 without clamping, and the clip hides whatever falls
		/// outside. Open stores get a marker at their area. Each area gets a touch box: 16 left of
		/// the page, 18 right of it, 20 for the page itself. During a move the marker's y slides
		/// between the old and new area heights. The lower box shows either opening info or the
		/// area's popularity per generation.
		/// </summary>
		public void Area_draw(Graphics g , SubForm form){
			int appendY = 0 ;
			if(form.type_ == SubForm.TYPE_AREA_INFO_FROM_M){
				appendY = 8 ;
			}
			if(form.type_ == SubForm.TYPE_AREA_INFO){
				string windowName = "新規出店" ;
				ManagePlan mplan = apdat_.mplan_[form.mplan_index];
				if(mplan.task_ == 12){
					windowName = "増築" ;
				}else if(mplan.task_ == 4){
					windowName = "移転" ;
				}
				apdat_.DrawWindow(g,216,200,0,windowName);
				apdat_.DrawBox(g, 18, 123, 218, 123+76);
			}else if (form.type_ == SubForm.TYPE_AREA_INFO_FROM_M ){
				apdat_.DrawWindow(g,216,185,0,"周辺地域");
				apdat_.DrawBox(g, 18, 123+appendY, 218, 123+appendY+76);
			}

			bool flg_move = false ;
			//引越しもしくは 地域一覧表示ならば 青ボタンは出さない
			if( form.mplan_index != -1 ){
				// Plan task 4 is a move and task 12 an enlargement; they choose which cost is
				// shown below.
				ManagePlan mplan = apdat_.mplan_[form.mplan_index] ;
				if(mplan.task_ == 4){
					flg_move = true ;
				}
			}
			bool canExtend = false ;
			if( form.mplan_index != -1 ){
				ManagePlan mplan = apdat_.mplan_[form.mplan_index] ;
				if(mplan.task_ == 12){
					canExtend = true ;
				}
			}
			GameView.AddTouch(g, 2, 18, 123+appendY,218 , 123+appendY+76, 65556);


			//マップ描画
			int temp1_ox = 0 ;
			int truex = GameUtil.RateConvert(temp1_ox-CAMERACX_GX,
				-3600 , 3600,30,210,false);
			int truex2,truex3;
			int oy = 80+appendY;
			g.ClipRect(30, oy, 179, 50,true);
			g.DrawImage(apdat_.resCom_.img[68] , truex  , oy );

			for( int i = 0 ; i < now_store.Length ; i++){
				if(now_store[i] == null){continue;}
				int index = now_store[i].id_;
				truex2 = -7+GameUtil.RateConvert(AREA_POS[index]-CAMERACX_GX,
					-3600 , 3600,30,210,false);
				truex3 = 115-AREA_PY[index]+appendY;
				apdat_.DrawSeb(g, truex2 , truex3 , apdat_.resCom_.seb[55],
				               apdat_.resCom_.img[70] , i);
			}

			for(int i = 0 ; i < AREA_POS.Length ; i++ ){
				truex2 =
					GameUtil.RateConvert(AREA_POS[i]-CAMERACX_GX, -3600 , 3600,30,210,false);
				truex3 = 130-AREA_PY[i]+appendY ;
				int flg = -1;
				if( i < form.page_ ){
					flg = 16 ;
				}else if( i > form.page_ ){
					flg = 18 ;
				}else{
					flg = 20 ;
				}
				if(flg == -1){ continue ;}
				GameView.AddTouch(g, 4,truex2 - 30,
					truex3 - 30 , 60,
					60, flg);
			}

			g.PopClip();
			g.SetColor( Graphics.GetColorOfRGB(143, 180, 181));
			g.DrawRect(29, 51+appendY, AREA_DISP_W-1, 79);
			g.SetColor( Graphics.GetColorOfRGB(39, 184, 253));
			g.FillRect(30, 52+appendY, AREA_DISP_W-2, 28);

			g.ClipRect(30, 52+appendY, 179, 50,true);
			for( int i = 0 ; i < AREA_CLOUD_POS.Length ; i++ ) {
				truex2 = GameUtil.RateConvert(AREA_CLOUD_POS[i]-CAMERACX_GX, -3600
				                              , 3600, 30, 210, false);
				truex3 = 52 + AREA_CLOUD_OY[i]+appendY;
				apdat_.DrawSeb(g, truex2, truex3, apdat_.resCom_.seb[54],
				               apdat_.resCom_.img[69] , i);
			}
			g.PopClip();

			int markY = form.frame_%8/4 * 2 ;
			if(AREA_MOVE_CNT != 0){
				markY = 0 ;
			}
			int mx = GameUtil.RateConvert(CAMERACX_GX_MOVE-CAMERACX_GX, -3600 , 3600,30,210,false);
			int my = (oy + 50)*100;
			int rate = GameUtil.RateConvert(AREA_MOVE_CNT, AREA_MOVE_TIME, 1, AREA_PY[AREA_POS_INDEX_OLD]*100, AREA_PY[AREA_POS_INDEX]*100, true);
			my -= rate ;
			g.DrawImage(apdat_.resCom_.img[33] , mx , my/100-24+markY);

			// The page index picks the store entry, since areas and store_ share indices.
			Store tempStore = apdat_.store_[form.page_] ;
			if(form.select_ == 0){
				//出店選択時詳細情報ボックス
				if(form.type_ == SubForm.TYPE_AREA_INFO){
					oy = 140 + appendY ;
					int temp_y = oy ;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(tempStore.name_ , 77 , oy , 2);
					g.DrawString(tempStore.scale_explain_[tempStore.extend_num] ,  164, oy , 2);
					temp_y += 17;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					g.DrawString("費用" , 58 , temp_y);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					// A move costs half the current level's cost; an enlargement shows the next
					// level's cost, with the level capped at 2.
					if( flg_move ){
						g.DrawString(MyFormBase.YEN( "円" , tempStore.cost_[tempStore.extend_num]/2) , 183, temp_y , 4);
					}else if( canExtend ){
						int temp = AppData.ClampMax(tempStore.extend_num+1, 2);
						g.DrawString(MyFormBase.YEN( "円" , tempStore.cost_[temp] ) , 183 , temp_y , 4);
					}else{
						g.DrawString(MyFormBase.YEN( "円" , tempStore.cost_[tempStore.extend_num]) , 183, temp_y , 4);
					}
					temp_y += 17;
					//順位表示用
					g.DrawString(MyFormBase.LT( "<0>位/<1>店舗中", tempStore.storeNumGame_older_+"\t"+tempStore.storeNumGame_[0]) , 120, temp_y , 2);
					temp_y += 19;
					g.SetColor(SubForm.SC_WINDOW_GRAY);
					g.DrawString(tempStore.explain_ , 120, temp_y , 2);
				}else if (form.type_ == SubForm.TYPE_AREA_INFO_FROM_M ){
					oy = 140 + appendY ;
					int temp_y = oy ;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(tempStore.name_ , 77 , oy , 2);
					g.DrawString(tempStore.scale_explain_[tempStore.extend_num] ,  164, oy , 2);
					temp_y += 17 ;
					int arrayIndex = -1 ;
					// The store number is the slot index plus 1, or a gray notice appears when no
					// slot holds this store.
					for(int i = 0 ; i < now_store.Length ; i++){
						if(now_store[i] == null){continue;}
						if(now_store[i].id_ == tempStore.id_){
							arrayIndex = i+1 ;
							break;
						}
					}
					if(arrayIndex != -1){
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						g.DrawString(MyFormBase.LT("<0>号店" , arrayIndex) , 120, temp_y , 2);
					}else{
						g.SetColor(SubForm.SC_WINDOW_GRAY);
						g.DrawString("出店していません" , 120, temp_y , 2);
					}
					temp_y += 17;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("料理店ﾗﾝｸ" , 58, temp_y);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					temp_y += 17;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0>位/<1>店舗中", tempStore.storeNumGame_older_+"\t"+tempStore.storeNumGame_[0]) , 120, temp_y , 2);
				}
			}else if ( form.select_ == 1 ){
				//店舗情報
				oy = 140 + appendY ;
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(tempStore.name_ , 120 , oy , 2);
				for( int i = 0 ; i < Generation.NAME.Length ; i++ ){
					int dx = 25 + (i%2)*94 ;
					int dy = oy + 14 + (i/2)*17 ;
					apdat_.DrawSeb(g, dx, dy+1,apdat_.resCom_.seb[63],
					               apdat_.resCom_.img[77] , i);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					if(Language.Japanese()){
						g.DrawString(Generation.NAME[i], dx+17 , dy+3);
					}else{
						int appendY2 = 10 ;
						int appendY3 = (12-appendY2)/2 ;
						MyFormBase.PushFontSize(g, appendY2);
						g.DrawString(Generation.NAME[i], dx+17, dy+3+appendY3);
						MyFormBase.BackFontSize(g);
					}
					// Hearts show base popularity plus the skill bonus from RefreshStoreParam.
					SubForm.Draw_heart(g, dx+59, dy+5, tempStore.popular_[i]+tempStore.popular_skill_[i], true);
				}
				g.SetColor( Graphics.GetColorOfRGB(242, 221, 225));
				g.DrawRect(24, oy+14, 188, 51);
				g.DrawLine(24, oy+14+17, 211, oy+14+17, 1);
				g.DrawLine(24, oy+14+17*2, 211, oy+14+17*2, 1);
				g.DrawLine(81, oy+14, 81, oy+14+50, 1);
				g.DrawLine(175, oy+14, 175, oy+14+50, 1);
			}
			if(form.type_ == SubForm.TYPE_AREA_INFO){
				oy = 215 ;
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString("タッチで出店場所を決定" ,120 , oy , 2);
			}
			apdat_.DrawVerticalScroll2(g , 220, 135+appendY, 4, 79,
				form.select_, 1,1);

			int ly=80+appendY;
			// Arrows appear only where another page exists.
			if(form.page_ > 0){
				GameView.AddTouch(g, 18, 20, ly+7, apdat_.resCom_.seb[28],3,
					16, bririlin.unity.surface.TouchOption.Create().Margin(40, 15, 30, 30));
			}
			if(form.page_ < apdat_.store_.Length-1){
				GameView.AddTouch(g, 18, 213, ly+7, apdat_.resCom_.seb[28],0,
					18, bririlin.unity.surface.TouchOption.Create().Margin(15, 30, 30, 30));
			}
		}

		/// <summary>
		/// Advances the bottom bar. While the research panel shows, btm_dispCnt stays at 0 and the
		/// bar is drawn pushed down. Resting states wait for a select-key touch, and sliding states
		/// count btm_cnt down to 0. Entering M_CLOSE forces a full redraw.
		/// </summary>
		public void Update_btmBar(){
			bool isTouch = canvas_.CheckKeyState(MyCanvasBase.KEY_SELECT) ;
			if(IsNightDevel()){
				btm_dispCnt = 0 ;
			}else{
				btm_dispCnt++ ;
			}
			if( btm_state == BTM_STATE_M_CLEAR ){
				btm_cnt-- ;
				if(btm_cnt <= 0){
					btm_cnt = 0 ;
					btm_state = BTM_STATE_CLEAR ;
				}
			} else if( btm_state == BTM_STATE_CLEAR ){
				if(isTouch){
					btm_cnt = BTM_STATE_M_SELL_TIME ;
					btm_state = BTM_STATE_M_SELL;
				}
			} else if( btm_state == BTM_STATE_M_SELL ){
				btm_cnt-- ;
				if(btm_cnt <= 0){
					btm_cnt = 0 ;
					btm_state = BTM_STATE_SELL ;
				}
			} else if( btm_state == BTM_STATE_SELL ){
				if(isTouch){
					btm_cnt = BTM_STATE_M_INCOME_TIME ;
					btm_state = BTM_STATE_M_INCOME;
				}
			} else if( btm_state == BTM_STATE_M_INCOME ){
				btm_cnt-- ;
				if(btm_cnt <= 0){
					btm_cnt = 0 ;
					btm_state = BTM_STATE_INCOME ;
				}
			} else if( btm_state == BTM_STATE_INCOME ){
				if(isTouch){
					btm_cnt = BTM_STATE_M_CLOSE_TIME ;
					btm_state = BTM_STATE_M_CLOSE ;
					apdat_.frmGame_.SetAllDraw() ;
				}
			} else if( btm_state == BTM_STATE_M_CLOSE ){
				btm_cnt-- ;
				if(btm_cnt <= 0){
					btm_cnt = 0 ;
					btm_state = BTM_STATE_CLOSE ;
				}
			} else if( btm_state == BTM_STATE_CLOSE && isTouch){
				btm_cnt = BTM_STATE_M_CLEAR_TIME ;
				btm_state = BTM_STATE_M_CLEAR ;
			}
		}

		/// <summary>
		/// Draws the bottom bar and whichever two panels are visible during a slide: the latest
		/// sale (CLEAR), the three best-selling menus (SELL), and today's visitors and net income
		/// (INCOME). An entering panel moves in from 25 pixels above or below, a leaving one moves
		/// 25 pixels out, and the btm_dispCnt offset is added to both. On short soft-label space
		/// everything is scaled and drawn in a 240-wide local frame. The finally block undoes that
		/// frame, so the matrix stack stays balanced even if drawing throws.
		/// </summary>
		public void Draw_btmBar(Graphics g){

			GameView gameView = GameView.GetInstance();
			int sideSoftWidth = gameView.GetSideSoftWidth();
			int DispXStart = sideSoftWidth;
			int DispXEnd = GameForm.VIEW_X + GameForm.VIEW_W - sideSoftWidth;
			int DispY = GameForm.VIEW_Y + GameForm.VIEW_H;
			int DispWidth = GameForm.VIEW_W - sideSoftWidth * 2;
			float scaleRate = apdat_.getSoftLabelSpaceScaleRate();
			bool isShortSide = apdat_.isSoftLabelSpaceShort();
			if (isShortSide) {
				g.PushMatrix(Matrix.Scale(scaleRate, scaleRate, 0f, 0f));
				g.BeginLocalCoordination(ref DispXStart, ref DispY);
				DispWidth = 240;
				DispXEnd = DispXStart + 240;
			}

			try {
				int appendY = 0 ;
				if( btm_state != BTM_STATE_CLOSE ){
					if( btm_state == BTM_STATE_M_CLEAR ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_CLEAR_TIME , 0 , 25 , 0, true);
					}else if( btm_state == BTM_STATE_M_CLOSE ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_CLOSE_TIME , 0 , 0 , 25, true);
					}
					appendY += GameUtil.RateConvert(btm_dispCnt,
						0 , 4 , 25 , 0, true);
					apdat_.frmGame_.Draw_btmBarParts(g, 0,
						DispXStart,
						DispY -25+appendY,
						DispXEnd-DispXStart);
				}

				if( btm_state == BTM_STATE_M_INCOME ||
					btm_state == BTM_STATE_INCOME ||
					btm_state == BTM_STATE_M_CLOSE){
					//報告書＞売上
					int storeIndex = apdat_.GetNowStoreIndex();
					appendY = 0;
					if( btm_state == BTM_STATE_M_INCOME ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_INCOME_TIME , 0 , -25 , 0, true);
					}
					if( btm_state == BTM_STATE_M_CLOSE ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_CLOSE_TIME , 0 , 0 , 25, true);
					}
					appendY += GameUtil.RateConvert(btm_dispCnt, 0
						, 4 , 25 , 0, true);
					//今日の来客数表示
					g.ClipRect(DispXStart+2 , DispY-20,
						DispWidth-5,20f,true);
					if(Language.Japanese()){
						apdat_.DrawSeb(g, DispXStart+15, DispY-5+appendY,
						               apdat_.resCom_.seb[52],apdat_.resCom_.img[65] , storeIndex);
						apdat_.DrawSeb(g, DispXStart+15+14, DispY-5+appendY,
						               apdat_.resCom_.seb[52],apdat_.resCom_.img[65] , 3);
					}else{
						apdat_.DrawSeb(g, DispXStart+24-2-2 , DispY-5+appendY+1,
						               apdat_.resCom_.seb[52],apdat_.resCom_.img[65] , 3);
						apdat_.DrawSeb(g, DispXStart+24+17-2-4 , DispY-5+appendY,
						               apdat_.resCom_.seb[52],apdat_.resCom_.img[65] , storeIndex);
					}
					if(Language.Japanese()){
						// Today's figures use slot save_.ints[2] of the current store.
						int todayRestCome = player_restComeNum[storeIndex][apdat_.save_.ints[2]];
						apdat_.DrawSeb(g, DispXStart+51, DispY-4+appendY,
						               apdat_.resCom_.seb[56],apdat_.resCom_.img[117] , 0);
						apdat_.DrawSeb(g, DispXStart+97, DispY-4+appendY,
						               apdat_.resCom_.seb[56],apdat_.resCom_.img[117] , 2);
						apdat_.DrawNumImageComma(g, 6, todayRestCome, DispXStart+97-5, DispY-4-10+appendY,0 , 1, 4);
					}else{
						int todayRestCome = player_restComeNum[storeIndex][apdat_.save_.ints[2]];
						apdat_.DrawSeb(g, DispXStart+51+3, DispY-4+appendY+1,
						               apdat_.resCom_.seb[56],apdat_.resCom_.img[117] , 0);
						apdat_.DrawSeb(g, DispXStart+97+2, DispY-4+appendY+1,
						               apdat_.resCom_.seb[56],apdat_.resCom_.img[117] , 2);
						apdat_.DrawNumImageComma(g, 6, todayRestCome,
						                         DispXStart+97-5+2, DispY-4-10+appendY,
						                         0 , 1, 4);
					}
					//今日のキャッシュ獲得額
					int totalIncome
						= player_income[storeIndex][0][apdat_.save_.ints[2]][0] - player_income[storeIndex][0][apdat_.save_.ints[2]][1];
					if(Language.Japanese()){
						apdat_.DrawSeb(g, DispXStart+131, DispY-4+appendY,
						               apdat_.resCom_.seb[56],apdat_.resCom_.img[117] , 1);
						// The digits are drawn from the absolute value, so a minus sign is drawn
						// separately, placed 8 pixels per character of the number to the left.
						if(totalIncome < 0){
							int widthApp = StringEx.Length(JString.ValueOf(totalIncome))*8 ;
							apdat_.DrawSeb(g, DispXEnd-16-widthApp-3, DispY-4-10+appendY,
							               apdat_.resCom_.seb[6],apdat_.resCom_.img[13] , 15);
						}
					}else{
						apdat_.DrawSeb(g, DispXStart+131+4, DispY-4+appendY+1 ,
						               apdat_.resCom_.seb[56],apdat_.resCom_.img[117] , 1);
						if(totalIncome < 0){
							int widthApp = StringEx.Length(JString.ValueOf(totalIncome))*8 ;
							if(apdat_.sysSave_.ints[14] == 1){
								widthApp -= 16 ;
							}
							apdat_.DrawSeb(g, DispXEnd-16-widthApp-3 , DispY-4-10+appendY,
							               apdat_.resCom_.seb[6],apdat_.resCom_.img[13] , 15);

						}
					}
					if(Language.Japanese()){
						apdat_.DrawNumImageComma(g, 6, JMath.Abs(totalIncome),
						                         DispXEnd-16, DispY-4-10+appendY,
						                         0 , 1, 4);
						apdat_.DrawSeb(g, DispXEnd-15, DispY-4-10+appendY,apdat_.resCom_.seb[6],apdat_.resCom_.img[13] , 12);
					}else{
						apdat_.DrawMoney_en(g, 6, (long)JMath.Abs(totalIncome) ,
						                    DispXEnd-15+8, DispY-4-10+appendY,
						                    0, 0, 4);
					}
					g.PopClip();
				}

				if(btm_state == BTM_STATE_M_SELL ||
				   btm_state == BTM_STATE_SELL || btm_state == BTM_STATE_M_INCOME){
					int storeId = apdat_.GetNowStoreIndex();
					appendY = 0;
					if( btm_state == BTM_STATE_M_SELL ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_SELL_TIME , 0 , -25 , 0, true);
					}
					if( btm_state == BTM_STATE_M_INCOME ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_INCOME_TIME , 0 , 0 , 25, true);
					}
					appendY += GameUtil.RateConvert(btm_dispCnt, 0
						, 4 , 25 , 0, true);
					//今売れているメニュー表示
					for( int i = 0 ; i < sellOlder.Length ; i++ ){
						sellOlder[i] = PlayerData.MENUDEV_SELECT_NONE ;
						sellOlderNum[i] = 0 ;
					}
					for( int i = 0 ; i < now_store[storeId].menu_set.Length ; i++ ){
						int menuId = now_store[storeId].menu_set[i];
						if( menuId == PlayerData.MENUDEV_SELECT_NONE ){ continue; }
						Menu temp_menu = apdat_.menu_[menuId] ;
						int j = 0 ;
						for( j = 0 ; j < sellOlder.Length ; j++){
							if( sellOlder[j] == PlayerData.MENUDEV_SELECT_NONE ){
								sellOlder[j] = temp_menu.id_;
								sellOlderNum[j] = temp_menu.sell_num_;
								break;
							}
							if(sellOlder[j] == temp_menu.id_){
								sellOlderNum[j] += temp_menu.sell_num_;
								break;
							}
						}
						for(int j2 = 0 ; j2 < sellOlder.Length-1 ; j2++){
							for( int k = sellOlder.Length-1 ; k > j2 ; k-- ){
								if( sellOlderNum[j2] < sellOlderNum[k] ){
									int tempWork = sellOlder[j2];
									sellOlder[j2] = sellOlder[k];
									sellOlder[k] = tempWork;
									tempWork = sellOlderNum[j2];
									sellOlderNum[j2] = sellOlderNum[k];
									sellOlderNum[k] = tempWork;
								}
							}
						}
					}
					g.ClipRect(DispXStart+2 , DispY-20,
						DispWidth-5 , 20f, true);
					g.DrawImage(apdat_.resCom_.img[118],
						DispXStart+4 , DispY-20+appendY , 0,0,29,20);
					if(Language.Japanese()){
						for( int i = 0 ; i < 3 ; i++ ){
							if( sellOlder[i] == PlayerData.MENUDEV_SELECT_NONE ){ continue; }
							int temp_x = DispXStart+37 + 66 * i ;
							Menu temp_menu = apdat_.menu_[sellOlder[i]];
							g.DrawImage(apdat_.resCom_.img[112] , temp_x ,
								DispY-20+appendY+1 ,
								(temp_menu.icon_%15)*16 ,
								(temp_menu.icon_/15)*16 ,
								16 , 16);
							apdat_.DrawNumImageComma(g, 6, sellOlderNum[i], temp_x+45+12,
								DispY-4-10+appendY, 0 , 1, 4);
							g.DrawImage(apdat_.resCom_.img[118],
								temp_x+45+12+1 , DispY-20+appendY+7,
								29,0,6,8);
						}
					}else{
						int PLAYERDATA_SE_MARGIN1_M1 = 66 ;
						for( int i = 0 ; i < 3 ; i++ ){
							if( sellOlder[i] == PlayerData.MENUDEV_SELECT_NONE ){ continue; }
							int temp_x = DispXStart+37 + PLAYERDATA_SE_MARGIN1_M1 * i ;
							Menu temp_menu = apdat_.menu_[sellOlder[i]];
							g.DrawImage(apdat_.resCom_.img[112] , temp_x ,
							            DispY-20+appendY+1 ,
							            (temp_menu.icon_%15)*16 ,
							            (temp_menu.icon_/15)*16 ,
							            16 , 16);
							int number = sellOlderNum[i];
							apdat_.DrawNumImageComma(g, 6, number , temp_x+(PLAYERDATA_SE_MARGIN1_M1-9)-8,
							                         DispY-4-10+appendY, 0 , 1, 4);
						}
					}
					g.PopClip();
				}

				if(btm_state == BTM_STATE_M_CLEAR ||
				   btm_state == BTM_STATE_CLEAR || btm_state == BTM_STATE_M_SELL){

					int storeId = apdat_.GetNowStoreIndex();
					appendY = 0;
					if( btm_state == BTM_STATE_M_CLEAR ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_CLEAR_TIME , 0 , 25 , 0, true);
					}
					if( btm_state == BTM_STATE_M_SELL ){
						appendY = GameUtil.RateConvert(btm_cnt,
							BTM_STATE_M_SELL_TIME , 0 , 0 , 25, true);
					}
					appendY += GameUtil.RateConvert(btm_dispCnt, 0
						, 4 , 25 , 0, true);

					//今売れているメニュー表示
					Store tempStore = now_store[storeId];
					// The latest-sale line is drawn only while UpdateSellData reports data.
					if( tempStore.UpdateSellData() ){
						int temp_x = DispXStart+37 ;
						g.DrawImage(apdat_.resCom_.img[119],
							temp_x-32 , DispY-20+appendY);
						//料理Icon表示
						Menu temp_menu = apdat_.menu_[tempStore.sellData_menuId];
						g.DrawImage(apdat_.resCom_.img[112] ,
							temp_x , DispY-20+appendY+1 ,
							(temp_menu.icon_%15)*16 ,
							(temp_menu.icon_/15)*16 ,
							16 , 16);
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						if(Language.Japanese()){
							g.DrawString(tempStore.sellData_str,
								temp_x+22 , DispY-19+appendY+2);
						}else{
							int tempmage = 2;
							form.MyFormBase.PushFontSize(g, 10);
							g.DrawString(tempStore.sellData_str,
								temp_x+22 , DispY-19+appendY+2+tempmage);
							form.MyFormBase.BackFontSize(g);
						}
						//数値
						if(Language.Japanese()){
							// Measured font widths of the numbers are scaled by 8/6 to match the
							// digit images, so the following text lands after them.
							int width1 = g.GetFont(null).StringWidth(tempStore.sellData_str);
							int width2 = g.GetFont(null).StringWidth(""+tempStore.sellData_num)*8/6;
							int width3 = g.GetFont(null).StringWidth(""+tempStore.sellData_price)*8/6;
							apdat_.DrawNumImageComma(g, 6, tempStore.sellData_num,
							                         temp_x+22+width1+3+width2 , DispY-15+appendY,
							                         0 , 1, 4);
							g.DrawImage(apdat_.resCom_.img[118],
								temp_x+22+width1+3+1+width2 , DispY-14+appendY,
								29,0,6,8);
							g.SetColor(SubForm.SC_WINDOW_BLACK);
							g.DrawString("で",temp_x+22+width1+3+11+width2 , DispY-19+appendY+2);
							apdat_.DrawNumImageComma(g, 6, tempStore.sellData_price,
							                         temp_x+22+width1+13+width2+12+3+width3+2,DispY-15+appendY,
							                         0 , 1, 4);
							apdat_.DrawSeb(g, temp_x+22+width1+13+width2+12+3+width3+1+2,DispY-15+appendY,
							               apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
						}else{
							int appendX = 2 ;
							form.MyFormBase.PushFontSize(g, 10);
							int width1 = g.GetFont(null).StringWidth(tempStore.sellData_str);
							form.MyFormBase.BackFontSize(g);
							int width2 = g.GetFont(null).StringWidth(""+tempStore.sellData_num)*8/6;
							string middle = "で";
							int position = temp_x+22+width1+3+appendX ;
							apdat_.DrawNumImageComma(g, 6, tempStore.sellData_num,
							                         position+width2 , DispY-15+appendY,
							                         0 , 1, 4);
							form.MyFormBase.PushFontSize(g, 10);
							g.SetColor(SubForm.SC_WINDOW_BLACK);
							g.DrawString(middle,position+width2+4 , DispY-19+appendY+2+appendX);
							apdat_.DrawMoney_en(g, 6, tempStore.sellData_price,
							                    position+width2+g.GetFont(null).StringWidth(middle)+8,
							                    DispY-15+appendY,
							                    0, 0, 1);
							form.MyFormBase.BackFontSize(g);
						}
					}
				}
			} finally {
				// Restores the coordinate frame and matrix pushed for the short side.
				if (isShortSide) {
					g.EndLocalCoordination();
					g.PopMatrix();
				}
			}
		}

		/// <summary>
		/// Sums totalSalary_ of hired clerks with goWorkMonthNum_ above 0 and drops the last two
		/// digits, so 123456 becomes 123400. ResetClerkWorkMonthNum clears both fields for every
		/// hired clerk.
		/// </summary>
		public int GetSalaryPay(){
			int totalSalaryPay = 0 ;
			for( int i = 0 ; i < clerks.Size() ; i++ ){
				ClerkData clerk = apdat_.clerkData_[((JInteger)clerks.ElementAt(i)).IntValue()];
				if( clerk.goWorkMonthNum_ == 0){ continue ; }
				totalSalaryPay += clerk.totalSalary_ ;
			}
			totalSalaryPay -= totalSalaryPay%100;
			return totalSalaryPay;
		}

		public void ResetClerkWorkMonthNum(){
			for( int i = 0 ; i < clerks.Size() ; i++ ){
				ClerkData clerk = apdat_.clerkData_[((JInteger)clerks.ElementAt(i)).IntValue()];
				clerk.goWorkMonthNum_ = 0 ;
				clerk.totalSalary_ = 0 ;
			}
		}

		/// <summary>
		/// Precomputes the small character's jump, rising 8 units over (21 - 5)/2 = 8 frames, so
		/// the rise takes half of the 16-frame jump window.
		/// </summary>
		public void Init_miniChara(){
			miniChara_py = 0 ;
			miniChara_vy = 0 ;
			miniChara_ay = 0 ;
			int cnt = (eventmsg_jampTime[1]-eventmsg_jampTime[0])/2 ;
			miniChara_vy = (int)GameUtil.SetVStop(PlayerData.MINICHARA_DIS, cnt) ;
			miniChara_ay = (int)GameUtil.SetAStop(PlayerData.MINICHARA_DIS, cnt) ;
		}

		/// <summary>
		/// Draws the small character and a second sprite 2 pixels lower. With jamp set, frames
		/// 5..20 of each 36-frame cycle use the jump sprite, offset by v*t + a*t(t+1)/2 in
		/// thousandths; the other frames stand still. Without jamp the sprite alternates every 14
		/// frames. Each sex uses three sprite frames, hence the sex*3 offset.
		/// </summary>
		public void Draw_miniChara(Graphics g , int dx , int dy , int frame , int sex,
		                           bool jamp ){
			if( jamp ){
				int jampFrameX = frame % eventmsg_jampTime[2] ;
				if(jampFrameX >= eventmsg_jampTime[0] &&
				   jampFrameX < eventmsg_jampTime[1] && frame > 0){
					int time = jampFrameX - eventmsg_jampTime[0] ;
					int disY = (miniChara_vy*time+miniChara_ay*time*(time+1)/2) / 1000 ;
					apdat_.DrawSeb(g, dx, dy+disY, apdat_.resCom_.seb[61],
					               apdat_.resCom_.img[134] , 1+sex*3 );
					apdat_.DrawSeb(g, dx, dy+2, apdat_.resCom_.seb[61],
					               apdat_.resCom_.img[134] , 7 );
				}else{
					apdat_.DrawSeb(g, dx, dy,
					               apdat_.resCom_.seb[61],
					               apdat_.resCom_.img[134] ,
					               0+sex*3 );
					apdat_.DrawSeb(g, dx, dy+2, apdat_.resCom_.seb[61],
					               apdat_.resCom_.img[134] , 6 );
				}
			}else{
				int frameCnt = frame % 28 / 14*2 ;
				apdat_.DrawSeb(g, dx, dy, apdat_.resCom_.seb[61],
				               apdat_.resCom_.img[134] ,
				               frameCnt+sex*3 );
				apdat_.DrawSeb(g, dx, dy+2, apdat_.resCom_.seb[61],
				               apdat_.resCom_.img[134] , 8 );
			}
		}

		//初期化時に呼ぶ処理
		public void SetHumanAppearData(int set_storeIndex){
			// Recomputes a store's evaluation and derives its appearance values from the six
			// popularity totals (0..600): evaAppear 0..100, APPEAR_RATE 150 down to 30, and
			// APPEAR_NUM 25..60. A total of 0 gives 0, 150 and 25; a total of 600 gives 100, 30
			// and 60. Empty slots are skipped.
			Store temp_store = now_store[set_storeIndex] ;
			if(temp_store == null){ return ; }
			temp_store.SetStoreEva(set_storeIndex);
			int totalEva = 0 ;
			for( int i = 0 ; i < 6 ; i++ ){
				totalEva += temp_store.eva_popular[i];
			}
			this.evaAppear[set_storeIndex] = GameUtil.RateConvert(totalEva,
				0,600,0,100,true);
			APPEAR_RATE[set_storeIndex] = GameUtil.RateConvert(totalEva,
				0,600,APPEAR_RATE_MIN,APPEAR_RATE_MAX,true);
			APPEAR_NUM[set_storeIndex] = GameUtil.RateConvert(totalEva,
				0,600,APPEAR_NUM_MIN,APPEAR_NUM_MAX,true);
		}

		//店舗に配属している人のstoreIdをセットする用の処理
		public void SetClerkBelongStoreId(){
			// Writes nowStoreIndex for each clerk in a store slot and -1 for each unplaced clerk,
			// logging any CLERK_NONE entry found in the unplaced list.
			for( int i = 0 ; i < now_store.Length ; i++ ){
				if(now_store[i] == null){ continue; }
				for( int j = 0 ; j < now_store[i].clerk_kitchen.Length ; j++ ){
					if(now_store[i].clerk_kitchen[j] == ClerkData.CLERK_NONE){ continue; }
					ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_kitchen[j]] ;
					clerk.nowStoreIndex = i ;
				}
				for( int j = 0 ; j < now_store[i].clerk_hall.Length ; j++ ){
					if(now_store[i].clerk_hall[j] == ClerkData.CLERK_NONE){ continue; }
					ClerkData clerk = apdat_.clerkData_[now_store[i].clerk_hall[j]] ;
					clerk.nowStoreIndex = i ;
				}
			}
			for( int i = 0 ; i < clerks_stock.Size() ; i++ ){
				int clerk_index = ((JInteger)(clerks_stock.ElementAt(i))).IntValue();
				if(clerk_index == ClerkData.CLERK_NONE){
					Log.Info("■PlayerData.java setCClerkBelong() clerks_stock_id == ClerkData.CLERK_NONE");
				}
				ClerkData clerk = apdat_.clerkData_[((JInteger)(clerks_stock.ElementAt(i))).IntValue()] ;
				clerk.nowStoreIndex = -1 ;
			}
		}

		/// <summary>
		/// Hires a clerk into both lists. ch collects conflicts for the log only: 1 means already
		/// hired, 2 already unplaced, 4 a state other than 0. The call still proceeds, skipping any
		/// list that already holds the id and leaving a non-zero state unchanged.
		/// </summary>
		public void AddNewClerk(int clerkData_index){
			int ch = 0 ;
			if(clerks.IndexOf(new JInteger(clerkData_index)) != -1){
				ch = BitUtil.On(ch, 1);
			}
			if( clerks_stock.IndexOf(new JInteger(clerkData_index)) != -1 ){
				ch = BitUtil.On(ch, 2);
			}
			ClerkData newClerkData = apdat_.clerkData_[clerkData_index];
			if(newClerkData.state_ != 0){
				ch = BitUtil.On(ch, 4);
			}
			if(ch != 0){
				Log.Info("■PlayerData.java addNewClerk() 店員追加エラー；重複しています ch = " + ch + ", clerkData_index = "
					+ clerkData_index);
			}
			if( newClerkData.state_ == 0 ){
				newClerkData.ChangeState(1);
			}
			if( clerks.IndexOf(new JInteger(clerkData_index)) == -1 ){
				clerks.AddElement(new JInteger(clerkData_index)) ;
			}
			if( clerks_stock.IndexOf(new JInteger(clerkData_index)) == -1 ){
				clerks_stock.AddElement(new JInteger(clerkData_index)) ;
			}
			SetClerkBelongStoreId();
		}

		/// <summary>
		/// Places an unplaced clerk in the first empty slot of its preferred side, searching stores
		/// in slot order; the preferred side is hall when the job flag has mask 4 and kitchen
		/// otherwise. If no slot on that side is free, the other side is tried, with a one-time
		/// event naming the side used. If no slot is free anywhere, the clerk stays unplaced and a
		/// popup and one-time event say so. Clerks not in clerks_stock are ignored.
		/// </summary>
		public void SetClerkRestroomToStore(ClerkData clerk_data) {
			if (clerks_stock.IndexOf(new JInteger(clerk_data.id_)) == -1) {
				return;
			}
			int jobInfo = HumanManager.HMCLERK_INDEX_KITCHEN;
			if (BitUtil.Check(clerk_data.job_.flag_, 4)) {
				jobInfo = HumanManager.HMCLERK_INDEX_HALL;
			}
			if (jobInfo == HumanManager.HMCLERK_INDEX_KITCHEN) {
				for (int i = 0; i < now_store.Length; i++) {
					if(now_store[i] == null){ continue; }
					Store tempStore = now_store[i];
					for (int j = 0; j < tempStore.clerk_kitchen.Length; j++) {
						if (tempStore.clerk_kitchen[j] == ClerkData.CLERK_NONE) {
							tempStore.clerk_kitchen[j] = clerk_data.id_;
							clerk_data.jobInfo_ = HumanManager.HMCLERK_INDEX_KITCHEN ;
							apdat_.hm.AddClerk(i, clerk_data.jobInfo_ ,
							                   clerk_data.id_);
							clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
							apdat_.AddPopupMessage(2 , clerk_data.name_+"\t"+(i+1));
							SetClerkBelongStoreId();
							return;
						}
					}
				}
				for (int i = 0; i < now_store.Length; i++) {
					if(now_store[i] == null){ continue; }
					Store tempStore = now_store[i];
					for (int j = 0; j < tempStore.clerk_hall.Length; j++) {
						if (tempStore.clerk_hall[j] == ClerkData.CLERK_NONE) {
							tempStore.clerk_hall[j] = clerk_data.id_;
							clerk_data.jobInfo_ = HumanManager.HMCLERK_INDEX_HALL ;
							apdat_.hm.AddClerk(i, clerk_data.jobInfo_, clerk_data.id_);
							clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
							apdat_.AddPopupMessage(3 , clerk_data.name_+"\t"+(i+1));
							SetClerkBelongStoreId();
							if(!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_JOBAUTO_MISS)){
								apdat_.ExecEvent(AppData.EVENT_INIT_JOBAUTO_MISS , Language.TranslateText("ﾎｰﾙ",true), null);
							}
							return;
						}
					}
				}
			} else {
				for (int i = 0; i < now_store.Length; i++) {
					if(now_store[i] == null){ continue; }
					Store tempStore = now_store[i];
					for (int j = 0; j < tempStore.clerk_hall.Length; j++) {
						if (tempStore.clerk_hall[j] == ClerkData.CLERK_NONE) {
							tempStore.clerk_hall[j] = clerk_data.id_;
							clerk_data.jobInfo_ = HumanManager.HMCLERK_INDEX_HALL;
							apdat_.hm.AddClerk(i, clerk_data.jobInfo_ , clerk_data.id_);
							clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
							apdat_.AddPopupMessage(3 , clerk_data.name_+"\t"+(i+1));
							SetClerkBelongStoreId();
							return;
						}
					}
				}
				for (int i = 0; i < now_store.Length; i++) {
					if(now_store[i] == null){ continue; }
					Store tempStore = now_store[i];
					for (int j = 0; j < tempStore.clerk_kitchen.Length; j++) {
						if (tempStore.clerk_kitchen[j] == ClerkData.CLERK_NONE) {
							tempStore.clerk_kitchen[j] = clerk_data.id_;
							clerk_data.jobInfo_ = HumanManager.HMCLERK_INDEX_KITCHEN ;
							apdat_.hm.AddClerk(i, clerk_data.jobInfo_, clerk_data.id_);
							clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
							apdat_.AddPopupMessage(2 , clerk_data.name_+"\t"+(i+1));
							SetClerkBelongStoreId();
							if(!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_JOBAUTO_MISS)){
								apdat_.ExecEvent(AppData.EVENT_INIT_JOBAUTO_MISS , Language.TranslateText("ｷｯﾁﾝ" , true), null);
							}
							return;
						}
					}
				}
			}
			apdat_.AddPopupMessage(4 , clerk_data.name_);
			if(!apdat_.CheckAlreadyEvent(AppData.EVENT_INIT_RESTROOM)){
				apdat_.ExecEvent(AppData.EVENT_INIT_RESTROOM , null , null);
			}
			SetClerkBelongStoreId();
		}

		/// <summary>
		/// Fills each empty table spot with the first owned furniture set of the spot's size,
		/// taking one from inventory. Size codes 0, 1 and 2 become set sizes 1, 2 and 4; other
		/// codes are used as they are.
		/// </summary>
		public void SetTable(game.Map map){
			for( int i = 0 ; i < map.setmath_node.Length ; i++ ){
				SetMath setPoint = map.setmath_node[i];
				if(setPoint.furniture_set != null){ continue; }
				int setType = setPoint.data[5] ;
				if(setType == 0){
					setType = 1 ;
				}else if(setType == 1){
					setType = 2 ;
				}else if(setType == 2){
					setType = 4 ;
				}
				FurnitureSet temp_set = null ;
				for( int j = 0 ; j < apdat_.furnitureSet_.Length ; j++ ){
					if(setType == apdat_.furnitureSet_[j].setSize_ && apdat_.furnitureSet_[j].haveNum_ > 0){
						temp_set = apdat_.furnitureSet_[j];
						break;
					}
				}
				if(temp_set != null){
					setPoint.SetFurnitureSet(temp_set);
					temp_set.haveNum_-- ;
				}
			}
		}

		//メニューと食材から料理に対する提案を選出、比較的貧相な時の句も用意しておく
		public void SetMDevComment(Menu pri_menu , Menu next_menu){

			// Builds the advice for a finished run by comparing the eight parameters. A fall of 20
			// or more adds that parameter's bad line, a rise of 30 or more its best line, and a
			// rise of 10..29 its good line. If no line was added, the average of the new
			// parameters picks from row 8 at (100 - average)/25, so 80 gives 0 and 30 gives 2. One
			// collected line is then chosen at random.
			if(mDev_comment.Size() > 0){
				mDev_comment.RemoveAllElements() ;
			}
			int point = 0 ;
			for( int i = 0 ; i < 8 ; i++ ){
				point += next_menu.v_param_[i];
				int dist = next_menu.v_param_[i] - pri_menu.v_param_[i] ;
				if(dist <= -20){
					mDev_comment.AddElement(MDEVCOMMENT_SHEF[i][0]);
				}else if(dist >= 30){
					mDev_comment.AddElement(MDEVCOMMENT_SHEF[i][2]);
				}else if(dist >= 10){
					mDev_comment.AddElement(MDEVCOMMENT_SHEF[i][1]);
				}
			}
			if(mDev_comment.Size() == 0){
				point /= 8 ;
				mDev_comment.AddElement(MDEVCOMMENT_SHEF[8][(100-point)/25]);
			}
			shef_comment = (string)mDev_comment.ElementAt(
				GameUtil.Random(mDev_comment.Size()))   ;
		}

		//選んだ食材と料理に対する提案
		public string GetMDevCommentUeito(){
			if(menuDev_selectFood[0] == null && menuDev_selectFood[1] == null){
				return "食材を設定しましょう。";
			}
			Recipe recipe = Recipe.GetNewRecipe(menuDev_selectMenu , menuDev_selectFood[0],
				menuDev_selectFood[1]) ;
			if(recipe != null){
				if(recipe.state_ != 0){
					Menu getMenu = apdat_.menu_[recipe.new_menu_];
					return MyFormBase.LT("<co=0064FF><0></co>ができそうです。", getMenu.name_);
				}else{
					return "見事な組み合わせですね";
				}
			}
			int point = 0 ;
			for( int i = 0 ; i < 8 ; i++ ){
				point += mdev_expect.v_param_[i] ;
			}
			int index = GameUtil.RateConvert(point/8, 0,
			                                 100, 0 , MDEVCOMMENT_UEITO.Length-1 , true);
			return MDEVCOMMENT_UEITO[index] ;
		}

		public void Update_subWinTopClerkId( ){
			// Picks the top clerk index for the sub window with GameUtil.Random over
			// clerks.Size()-1.
			subWin_topClerkId = GameUtil.Random(clerks.Size()-1);
		}

		/// <summary>
		/// Rolls today's pumpkin items. For each enabled release bit i, foods whose flag_ has mask
		/// 1&lt;&lt;(1+i) are offered. An in-season food (season index + 1 equal to season_) is
		/// offered unless Random(100) is below AREA_G_RATE (40), with Random(4)+2 units. An
		/// out-of-season food is offered unless the roll is below SETMANUALSCR_WAIT11 (70), with
		/// Random(2)+1 units. A first listing sets flag mask 1&lt;&lt;9 and sellNew_.
		/// </summary>
		public void Update_pumpkinSellItem(){
			if(pumpkin_sellItem.Size() > 0){
				pumpkin_sellItem.RemoveAllElements();
			}
			for( int i = 0 ; i < apdat_.food_.Length ; i++ ){
				apdat_.food_[i].sellNew_ = false ;
			}
			int seasonTwice = apdat_.GetSeason(apdat_.save_.ints[2])+1 ;
			for( int i = 0 ; i < 8 ; i++ ){
				if(!BitUtil.Check(pumpkin_releaseFlg, 1<<i)){ continue; }
				for( int j = 0 ; j < apdat_.food_.Length ; j++ ){
					if(BitUtil.Check(apdat_.food_[j].flag_, 1<<(1+i))){

						if(seasonTwice == apdat_.food_[j].season_){
							if( GameUtil.Random(100) < PlayerData.AREA_G_RATE){ continue; }
							pumpkin_sellItem.AddElement(new int[]{j
							                                      ,GameUtil.Random(4)+2});
							if(!BitUtil.Check(apdat_.food_[j].flag_, 1<<9)){
								apdat_.food_[j].flag_ = BitUtil.On(
									apdat_.food_[j].flag_, 1<<9);
								apdat_.food_[j].sellNew_ = true;
							}
						}else{
							if( GameUtil.Random(100) < PlayerData.SETMANUALSCR_WAIT11){ continue; }
							pumpkin_sellItem.AddElement(new int[]{j
							                                      ,GameUtil.Random(2)+1});
							if(!BitUtil.Check(apdat_.food_[j].flag_, 1<<9)){
								apdat_.food_[j].flag_ = BitUtil.On(
									apdat_.food_[j].flag_, 1<<9);
								apdat_.food_[j].sellNew_ = true;
							}
						}
					}
				}
			}
			// An empty roll falls back to the first food with mask 2.
			if(pumpkin_sellItem.Size() == 0){
				for( int i = 0 ; i < apdat_.food_.Length ; i++ ){
					if(BitUtil.Check(apdat_.food_[i].flag_, 1<<1)){
						pumpkin_sellItem.AddElement(new int[]{i
						                                      ,GameUtil.Random(2)+1});
						break;
					}
				}
			}
			// A food can match several bits, so duplicates are merged backwards into the earliest
			// entry with their quantities added; {3,2},{5,1},{3,4} becomes {3,6},{5,1}.
			for( int i = pumpkin_sellItem.Size()-1 ; i >= 0 ; i-- ){
				int[] array1 = (int[])pumpkin_sellItem.ElementAt(i);
				bool check = false ;
				for( int j = i-1 ; j >= 0 ; j-- ){
					int[] array2 = (int[])pumpkin_sellItem.ElementAt(j);
					if(array1[0] == array2[0]){
						check = true ;
						array2[1] += array1[1] ;
						break ;
					}
				}
				if(check){
					pumpkin_sellItem.RemoveElementAt(i);
				}
			}
			// Foods never obtained (state 0, none held) are marked new.
			for( int i = 0 ; i < pumpkin_sellItem.Size() ; i++ ){
				int[] array = (int[])pumpkin_sellItem.ElementAt(i);
				Food food = apdat_.food_[array[0]];
				if(food.state_ == 0 && food.haveNum_ == 0){
					food.new_ = true;
				}
			}
		}

		/// <summary>
		/// Runs once after the menu selection window has been seen, clearing the new mark on each
		/// menu and food not in state 0.
		/// </summary>
		public void ChMenuAndFoodNewMark(){//メニュー選択窓が表示されていた際、全ての料理と食材の新規マークを取る
			if(!flg_seeMenuSelectWindow){ return ; }
			flg_seeMenuSelectWindow = false ;
			for( int i = 0 ; i < apdat_.menu_.Length ; i++ ){
				if(apdat_.menu_[i].state_ == 0){ continue ; }
				apdat_.menu_[i].new_ = false ;
			}
			for( int i = 0 ; i < apdat_.food_.Length ; i++ ){
				if(apdat_.food_[i].state_ == 0){ continue ; }
				apdat_.food_[i].new_ = false ;
			}
		}

		/// <summary>
		/// Queues one leg of the demo walk: set direction 1, pause WAIT11 frames, walk to the
		/// waypoint, then pause WAIT12 frames. Flag mask 2 is off during the pauses, and
		/// Draw_manual passes it on as the draw flag.
		/// </summary>
		public void SetManualScript1(Human human , int goalPos_index){
			human.AddCommandChangeDirect(1);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT11);
			human.AddCommandFlagOn(2);
			human.AddCommandMGMoveX(GOALPOSX[goalPos_index],PlayerData.SETMANUALSCR_VX);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT12);
			human.AddCommandFlagOn(2);
		}

		/// <summary>
		/// Queues the end of the demo route: walk to waypoint 3, hand over a dish and run the
		/// register step, turn, show the tray (mask 1024), move to waypoint 2 at height
		/// SETMANUALSCR_PY2, then return to the start position.
		/// </summary>
		public void SetManualScript2(Human human ){
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT12);
			human.AddCommandFlagOn(2);
			human.AddCommandMGMoveX( GOALPOSX[3],PlayerData.SETMANUALSCR_VX);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT22);
			human.AddCommandFlagOn(2);
			human.AddCommandChangeSeb(9);
			human.AddCommandFlagOff(65536);
			human.AddCommandManualDish(human.manual_dishIcon);
			human.AddCommandRegi(false);
			human.AddCommandChangeSeb(0);
			human.AddCommandFlagOff(2);
			human.AddCommandWaitStop(5);
			human.AddCommandFlagOn(2);
			human.AddCommandChangeDirect(2);
			human.AddCommandFlagOn(1024);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(5);
			human.AddCommandFlagOn(2);
			human.AddCommandMGMoveXY(GOALPOSX[2], PlayerData.AREA_CLOUD_L , PlayerData.SETMANUALSCR_PY2 ,
			                         PlayerData.SETMANUALSCR_VX);
			human.AddCommandMGMoveX(GOALPOSX[4] , PlayerData.AREA_CLOUD_L);
		}

		/// <summary>
		/// Sends a Human round again from the start with a random dish icon from 1 up, carrying a
		/// dish (mask 65536) and no tray, through all three legs.
		/// </summary>
		public void SetManualScriptReset(Human human){
			human.pos.x_ = GOALPOSX[4] ;
			human.pos.y_ = PlayerData.SETMANUALSCR_PY1;
			human.direct = 1 ;
			human.manual_dishIcon = GameUtil.Random(apdat_.menu_.Length-1)+1 ;
			human.ClearScript();
			human.AddCommandFlagOff(1024);
			human.AddCommandFlagOn(65536);
			SetManualScript1(human,0);
			SetManualScript1(human,1);
			SetManualScript1(human,2);
			SetManualScript2(human);
			human.AddCommandMGReset();
		}

		/// <summary>
		/// Starts the dish handover: the helper Human switches to pose 3, changes to pose 1 after
		/// DISH_ANIME[0] frames and holds it until DISH_ANIME[1]. Draw_manual draws the dish while
		/// flg_dish is set.
		/// </summary>
		public void SetDishScript(int in_dishIcon){//引出し画像設定
			flg_dish = true ;
			dish_cnt = 0 ;
			dish_icon = in_dishIcon ;
			manual_sofuko.ClearScript();
			manual_sofuko.AddCommandChangeSeb(3);
			manual_sofuko.AddCommandWait(DISH_ANIME[0]);
			manual_sofuko.AddCommandChangeSeb(1);
			manual_sofuko.AddCommandWait(DISH_ANIME[1]-DISH_ANIME[0]);
		}

		/// <summary>
		/// Sets up the demo with four servers spread along the route. Server 0 starts at the start
		/// position and server i at waypoint i - 1. Each queues only the legs left from its
		/// position, so server 3 goes straight to the final part, and each script ends with
		/// AddCommandMGReset.
		/// </summary>
		public void Init_manual(){
			if(manual_sofuko == null){ manual_sofuko = new Human() ; }
			for( int i = 0 ; i < manual_hobj.Length ; i++ ){
				if( manual_hobj[i] == null){
					manual_hobj[i] = new Human();
				}
				manual_hobj[i].job = 1 ;
				manual_hobj[i].job_info = HumanManager.HMCLERK_INDEX_HALL ;

				if( i == 0 ){
					manual_hobj[i].pos.x_ = GOALPOSX[4] ;
				}else{
					manual_hobj[i].pos.x_ = GOALPOSX[i-1] ;
				}
				manual_hobj[i].pos.y_ = PlayerData.SETMANUALSCR_PY1;
				manual_hobj[i].direct = 1 ;
				manual_hobj[i].manual_dishIcon = GameUtil.Random(apdat_.menu_.Length-1)+1 ;
			}
			for( int i = 0 ; i < manual_hobj.Length ; i++ ){
				manual_hobj[i].ClearScript();
				manual_hobj[i].AddCommandFlagOn(65536);
				if(i == 0){
					SetManualScript1(manual_hobj[i],0);
					SetManualScript1(manual_hobj[i],1);
					SetManualScript1(manual_hobj[i],2);
				}else if(i == 1){
					SetManualScript1(manual_hobj[i],1);
					SetManualScript1(manual_hobj[i],2);
				}else if(i == 2){
					SetManualScript1(manual_hobj[i],2);
				}
				SetManualScript2(manual_hobj[i]);
				manual_hobj[i].AddCommandMGReset();
			}
			manual_sofuko.AddCommandChangeSeb(3);
			manual_sofuko.AddCommandFlagOff(2);
			flg_dish = false ;
			dish_cnt = 0 ;
		}
		/// <summary>
		/// dish_cnt stops at the last DISH_ANIME value, 80.
		/// </summary>
		public void Updat_manual(){
			for( int i = 0 ; i < manual_hobj.Length ; i++ ){
				manual_hobj[i].frame = (manual_hobj[i].frame+1)%0x7fffffff ;
				manual_hobj[i].Script();
			}
			manual_sofuko.frame = (manual_sofuko.frame+1)%0x7fffffff ;
			manual_sofuko.Script();
			if(flg_dish){
				dish_cnt = AppData.ClampMax(dish_cnt+1,DISH_ANIME[DISH_ANIME.Length-1]);
			}
		}
		/// <summary>
		/// Draws the demo: two fixed sprites and the helper, then the servers sorted by y
		/// ascending, so those lower on screen are drawn over those higher up. A tray is drawn for
		/// mask 1024 or 65536, and a dish icon for 65536. The handed dish slides from x 104 to 116
		/// over DISH_ANIME[0] frames and switches to a sprite 64 pixels lower from frame 65.
		/// </summary>
		public void Draw_manual(Graphics g){
			apdat_.DrawSeb(g, 138, 143 , apdat_.resCom_.seb[69],
			               apdat_.resCom_.img[96] , 2);
			HumanManager.Draw_human(g, manual_sofuko, 135, 143, 48 , manual_sofuko.GetSeb() ,2, true ,
			                        (Job)null, 0);
			apdat_.DrawSeb(g, 120, 143 , apdat_.resCom_.seb[69],
			               apdat_.resCom_.img[96] , 0);
			for( int i = 0 ; i < manual_hobj.Length ; i++ ){
				zsort_mhobj[i][0] = i ;
				zsort_mhobj[i][1] = (int)manual_hobj[i].pos.y_ ;
			}
			// Swaps whenever an earlier entry sits lower on screen than a later one.
			for( int i = 0 ; i < zsort_mhobj.Length-1 ; i++ ){
				for( int j = zsort_mhobj.Length-1 ; j > i ; j-- ){
					if(zsort_mhobj[i][1] > zsort_mhobj[j][1]){
						int temp_y = zsort_mhobj[j][1] ;
						zsort_mhobj[j][1] = zsort_mhobj[i][1] ;
						zsort_mhobj[i][1] = temp_y ;
						temp_y = zsort_mhobj[j][0] ;
						zsort_mhobj[j][0] = zsort_mhobj[i][0] ;
						zsort_mhobj[i][0] = temp_y ;
					}
				}
			}
			for( int i = 0 ; i < zsort_mhobj.Length ; i++ ){
				int index = zsort_mhobj[i][0];
				bool flg_on = false ;
				if(BitUtil.Check(manual_hobj[index].flag_, 2)){
					flg_on = true ;
				}
				HumanManager.Draw_clerk(g, manual_hobj[index], (int)manual_hobj[index].pos.x_/1000,
					(int)manual_hobj[index].pos.y_/1000, -1, manual_hobj[index].GetSeb() ,
					manual_hobj[index].direct , 1, flg_on,
					apdat_.job_[apdat_.job_.Length-1] , 0);
				if( BitUtil.Check(manual_hobj[index].flag_, 1024) ||
				    BitUtil.Check(manual_hobj[index].flag_, 65536) ){
					int imgX = 2 ;
					int temp_img = 20 ;
					int temp_sebr = 2 ;
					int diffX = -5 ;
					if(manual_hobj[index].direct == 2){
						diffX = 0 ;
					}
					apdat_.DrawSeb(g, (int)manual_hobj[index].pos.x_/1000 + Human.CLERK_TRAY[manual_hobj[index].direct][0]+diffX,
						(int)manual_hobj[index].pos.y_/1000 + Human.CLERK_TRAY[manual_hobj[index].direct][1]+2,
						apdat_.resArticle_.seb[temp_sebr], apdat_.resArticle_.img[temp_img], imgX);
					if(BitUtil.Check(manual_hobj[index].flag_, 65536)){
						Menu temp_menu = apdat_.menu_[manual_hobj[index].manual_dishIcon];
						g.DrawImage(apdat_.resCom_.img[112],(int)manual_hobj[index].pos.x_/1000 + Human.CLERK_TRAY[manual_hobj[index].direct][0]-2+diffX,
							(int)manual_hobj[index].pos.y_/1000 + Human.CLERK_TRAY[manual_hobj[index].direct][1]-5,
							(temp_menu.icon_%15)*16 ,
							(temp_menu.icon_/15)*16 ,
							16 ,16);
					}
				}
			}
			if(flg_dish){
				int py = GameUtil.RateConvert(dish_cnt, 0, DISH_ANIME[0], 104, 116, true);
				int rate = 0 ;
				if(dish_cnt >= DISH_ANIME[1]-15){
					rate = 1 ;
				}
				Menu menu = apdat_.menu_[dish_icon];
				g.DrawImage(apdat_.resCom_.img[112],
					py,PlayerData.SETMANUALSCR_PY1/1000-19,
					(menu.icon_%15)*16,
					(menu.icon_/15)*16+64*rate,
					16,16);
			}
		}

		/// <summary>
		/// Fills each score with its raw total and a weighted, truncated value: money times 0.0001,
		/// visitors times 1, the sum of guest high scores times 10, clerk level-ups times 10, foods
		/// held times 25, and total menu taste times 0.001. Guests, clerks, foods and menus in
		/// state 0 are skipped. Example: 5,000,000 money gives 500 points.
		/// </summary>
		public void SetClearPoint(){
			clear_point[CPOINT_ENDMONEY][0] = apdat_.save_.lngs[0] ;
			clear_point[CPOINT_ENDMONEY][1] = (long)(clear_point[CPOINT_ENDMONEY][0]*PlayerData.MULTI_ENDMONEY);
			clear_point[CPOINT_SUM_COME][0] = player_restComeNumTotal ;
			clear_point[CPOINT_SUM_COME][1] = (long)(clear_point[CPOINT_SUM_COME][0]*PlayerData.MULTI_SUM_COME);
			int totalEva = 0 ;
			for( int i = 0 ; i < apdat_.guest_.Length ; i++ ){
				if(apdat_.guest_[i].state_ == 0){ continue; }
				totalEva += apdat_.guest_[i].storeEva_highScore ;
			}
			clear_point[CPOINT_SUM_STOREEVA][0] = totalEva ;
			clear_point[CPOINT_SUM_STOREEVA][1] = (long)(clear_point[CPOINT_SUM_STOREEVA][0]*PlayerData.MULTI_SUM_STOREEVA);
			int totalLv = 0 ;
			for( int i = 0 ; i < apdat_.clerkData_.Length ; i++ ){
				if(apdat_.clerkData_[i].state_ == 0){ continue; }
				totalLv += apdat_.clerkData_[i].lvUp_num_ ;
			}
			clear_point[CPOINT_SUM_CLERKLV][0] = totalLv ;
			clear_point[CPOINT_SUM_CLERKLV][1] = (long)(clear_point[CPOINT_SUM_CLERKLV][0]*PlayerData.MULTI_SUM_CLERKLV);
			int totalHaveNum = 0 ;
			for( int i = 0 ; i < apdat_.food_.Length ; i++ ){
				if(apdat_.food_[i].state_ == 0){ continue; }
				totalHaveNum += apdat_.food_[i].haveNum_ ;
			}
			clear_point[CPOINT_SUM_FOODHAVENUM][0] = totalHaveNum ;
			clear_point[CPOINT_SUM_FOODHAVENUM][1] = (long)(clear_point[CPOINT_SUM_FOODHAVENUM][0]*PlayerData.MULTI_SUM_FOODHAVENUM);
			int totalTaste = 0 ;
			for( int i = 0 ; i < apdat_.menu_.Length ; i++ ){
				if(apdat_.menu_[i].state_ == 0){ continue; }
				totalTaste += apdat_.menu_[i].menu_taste_ ;
			}
			clear_point[CPOINT_SUM_TASTE][0] = totalTaste ;
			clear_point[CPOINT_SUM_TASTE][1] = (long)(clear_point[PlayerData.CPOINT_SUM_TASTE][0]*PlayerData.MULTI_SUM_TASTE);
		}

		/// <summary>
		/// Fills a strip w pixels wide by tiling the 10-pixel source piece, so w 25 draws pieces of
		/// 10, 10 and 5. Zero or negative widths draw nothing.
		/// </summary>
		public void Draw_develKitchenBackSide(Graphics g, int dx , int dy , int w){
			if(w <= 0){ return ; }
			int temp_width = w ;
			int temp_x = 0 ;
			while(temp_width > 0){
				int length = AppData.Clamp(temp_width, 1, IMG_DATA[2]);
				g.DrawImage(apdat_.resCom_.img[123] , dx+temp_x , dy ,
				            IMG_DATA[0] , IMG_DATA[1] , length , IMG_DATA[3]);
				temp_width -= length ;
				temp_x += length ;
			}
		}
	}
}
