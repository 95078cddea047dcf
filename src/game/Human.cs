/*
 * Holds the shared tables and the per-person state for everyone who moves around a store map:
 * customers, floor and kitchen clerks, and a passer-by state. Integer codes grouped by prefix
 * (SCR_ script commands, FLG_ bit flags, STATE_ states, SEB_ animation ids, IDLE_ and HFMEM_
 * values) are kept in a Human's plain int fields. The static arrays hold speeds, draw offsets,
 * speech bubble text and frame timings, and several are sized to match one of those code groups. A
 * Human is built with the constructor, which binds the AppData and Canvas singletons and gives it
 * its own MoveNode. Init then fills in its id, map, job, guest data index and random face and body
 * images. Static tables and the static AppData, Canvas and PlayerData references are shared by
 * every Human, so changing one changes it for all of them.
 */
namespace game
{
	using bririlin.unity.m3d4.util3d;
	using bririlin.unity.ui;
	using bririlin.unity;

	using java.util;


	/// <summary>
	/// お客、店員の動き
	/// </summary>
	public partial class Human
	{
		/// @name スクリプトタイプ
		public const int SCR_MOVE = 0;
		/// <summary>
		/// Script command codes run from 0 to 55 with no gaps or repeats, so a new command needs
		/// the next free number to stay distinct.
		/// </summary>
		public const int SCR_MOVE_SPEED = 1;
		public const int SCR_MOVE_SEARCH = 2; // 空き席サーチ
		public const int SCR_MOVE_SUB_CHASIT = 3;
		public const int SCR_MOVE_SUB_CHAPART = 4;
		public const int SCR_MOVE_SUBSTOREOUT = 5;
		public const int SCR_MOVE_SUBSTOREIN = 6;
		public const int SCR_MOVE_KITANIMEPOS = 7; //キッチンのアニメ時の位置移動
		public const int SCR_MOVE_NINJA = 8; //忍者移動（特殊お客の時に使用）
		public const int SCR_WAIT = 9;
		public const int SCR_WAIT_UNTILSEC = 10;
		public const int SCR_CHANGE_STATE = 11;
		public const int SCR_CHANGE_STUDY_STATE = 12;
		public const int SCR_CHANGE_NEXTSTATE = 13;
		public const int SCR_CHANGE_NEXTSTATE_HID = 14;
		public const int SCR_PROC_NEXTSTATE_INIT = 15;
		public const int SCR_STOREOUT = 16;
		public const int SCR_STOREOUT_CLERK = 17;
		public const int SCR_SITCHAIR = 18;
		public const int SCR_SITCHAIR_GROUP = 19;
		public const int SCR_PARTCHAIR = 20;
		public const int SCR_PARTCHAIR_GROUP = 21;
		public const int SCR_REGI = 22;
		public const int SCR_BOW = 23;
		public const int SCR_EAT = 24;
		public const int SCR_IDLE = 25;
		public const int SCR_IDLE_CLERK = 26;
		public const int SCR_IDLE_KITCHEN = 27;
		public const int SCR_IDLE_KITSTUDY = 28;
		public const int SCR_CHANGE_SEB = 29;
		public const int SCR_CHANGE_DIRECT = 30;
		public const int SCR_CHANGE_DISHSTATE = 31;
		public const int SCR_FLAG = 32;
		public const int SCR_FLAG_ON = 33;
		public const int SCR_FLAG_OFF = 34;
		public const int SCR_MAPFLAG_ON = 35;
		public const int SCR_MAPFLAG_OFF = 36;
		public const int SCR_SETFRAME = 37;
		public const int SCR_EFFECT = 38;
		public const int SCR_MONEY = 39;
		public const int SCR_DECIDE_CLERK_ACT = 40;
		public const int SCR_SETMATH_CHANGESTATE = 41;
		public const int SCR_SETMATH_REGIST_TABLEOPT = 42;
		public const int SCR_FUKIDASHI = 43;
		public const int SCR_KITALL_FUKIDASHI = 44;
		public const int SCR_KITACT_SETPARAM = 45;
		public const int SCR_CLERKALL_FUKIDASHI = 46;
		public const int SCR_MINIGAME_WAIT = 47;
		public const int SCR_MINIGAME_MOVEPOS = 48;
		public const int SCR_MINIGAME_MOVEPOS_XY = 49;
		public const int SCR_MANUAL_RESET = 50;
		public const int SCR_MANUAL_DISH = 51;
		public const int SCR_MINIGAME_MOVEPOS_JAMP = 52;
		public const int SCR_FS_SCRIPT = 53;   // フードストーリースクリプト
		public const int SCR_CLERKADDEXP = 54;
		public const int SCR_TITLEANIMEHOBJ_RESET = 55;

		/// <summary>
		/// Each FLG_ value is a distinct power of two from 1 to 65536, so all seventeen fit as
		/// separate bits of one int and can be combined with OR and tested with AND. For example,
		/// FLG_INSTORE | FLG_EATING is 32 + 4 = 36.
		/// </summary>
		public const int FLG_NOTDISP = 1;
		public const int FLG_ANIME = 2;
		public const int FLG_EATING = 4;
		public const int FLG_MENUOPEN = 8;
		public const int FLG_WATER = 16;
		public const int FLG_INSTORE = 32;
		public const int FLG_KYABA = 64;
		public const int FLG_C_MEMO = 128; //メモ用
		public const int FLG_TRAY_DISH = 256; // お皿表現
		public const int FLG_TRAY_WATER = 512; // 水表現
		public const int FLG_TRAY_NOTHING = 1024; // 空トレー
		public const int FLG_FIRE = 2048;
		public const int FLG_MINIGAME_HEART = 4096;
		public const int FLG_KITSTUDY_FLAYPAN = 8192; 
		public const int FLG_FS_DISPBAR = 16384;
		public const int FLG_FS_TRESURE = 32768;
		public const int FLG_MANUAL_DISH = 65536; // お皿でない表現(できたんだけど、作業中…みたいな)

		/// <summary>
		/// This has the value 1, the same as FLG_NOTDISP, so it must live in its own int and never
		/// be mixed with the FLG_ bits.
		/// </summary>
		public const int FLG_DEBUG_DRAW_FURNITURE = 1;

		/// <summary>
		/// Customer states are numbered 0 to 15. Clerk states go on from 16 to 35 and the passer-by
		/// state is 999, so one state int can hold any of them without a clash.
		/// </summary>
		public const int STATE_REST_START = 0;
		public const int STATE_REST_ENTRANCE = 1;
		public const int STATE_REST_MOVE_SEAT = 2;
		public const int STATE_REST_OLDER_YET = 3;
		public const int STATE_REST_OLDER = 4;
		public const int STATE_REST_WAITCOOK = 5;
		public const int STATE_REST_EATING = 6;
		public const int STATE_REST_MOVE_REGI = 7;
		public const int STATE_REST_REGI = 8;
		public const int STATE_REST_RETURN = 9;
		public const int STATE_REST_FORCERETURN = 10;
		public const int STATE_REST_SUB_WALK_STOREOUT = 11;
		public const int STATE_REST_SUB_WALK_STOREIN = 12;
		public const int STATE_REST_SUB_SITCHAIR = 13;
		public const int STATE_REST_SUB_TABLE = 14;
		public const int STATE_REST_END = 15;

		// facteree
		public const int STATE_REST_C_START = 16;
		/// <summary>
		/// Clerk states carry on the customer numbering instead of restarting at 0, which keeps
		/// them apart from STATE_REST_START through STATE_REST_END.
		/// </summary>
		public const int STATE_REST_C_IDLE = 17;
		public const int STATE_REST_C_GET_OLDER = 18;
		public const int STATE_REST_C_OLDER = 19;
		public const int STATE_REST_C_DISH_CARRY_PRI = 20;
		public const int STATE_REST_C_DISH_CARRY = 21;
		public const int STATE_REST_C_DISH_CARRY_FINISH = 22;
		public const int STATE_REST_C_MOVE_PERFORMANCE = 23;
		public const int STATE_REST_C_PRIPARE_PERFORMANCE = 24;
		public const int STATE_REST_C_PERFORMANCE = 25;
		public const int STATE_REST_C_MOVE_REGI = 26;
		public const int STATE_REST_C_WAIT_REGI = 27;
		public const int STATE_REST_C_REGI = 28;
		public const int STATE_REST_C_OPEN_AUTODOOR = 29;

		public const int STATE_REST_CK_IDLE = 30;
		public const int STATE_REST_CK_CARRYDISH = 31;
		public const int STATE_REST_CK_SEASONING = 32;
		public const int STATE_REST_C_RETURN = 33;
		public const int STATE_REST_C_GOINGWORK = 34;
		// 通行者
		public const int STATE_PASSERBY = 999;

		/// <summary>
		/// Animation ids 0 to 18. The H_ ids come first, then C_ and CK_, and each id is the
		/// position of its label in SEB_NAME.
		/// </summary>
		public const int SEB_H_WALK = 0;
		public const int SEB_H_EATING_FRONT = 1;
		public const int SEB_H_EATING_BACK = 2;
		public const int SEB_H_SIT_WAIT1_FRONT = 3;
		public const int SEB_H_SIT_WAIT2_FRONT = 4;
		public const int SEB_H_SIT_HANDUP_FRONT = 5;
		public const int SEB_H_SIT_WAIT1_BACK = 6;
		public const int SEB_H_SIT_WAIT2_BACK = 7;
		public const int SEB_H_SIT_HANDUP_BACK = 8;
		public const int SEB_H_REGI = 9;

		public const int SEB_C_BOW = 10;
		public const int SEB_C_CLEAN = 11;
		public const int SEB_C_SIT_FRONT = 12;
		public const int SEB_C_STOP = 13;
		public const int SEB_C_MEMO = 14;
		public const int SEB_CK_KITANIME00 = 15;
		public const int SEB_CK_KITANIME01 = 16;
		public const int SEB_CK_HAND = 17;
		public const int SEB_CK_JAMP = 18;

		/// <summary>
		/// Has 19 labels, one for each SEB_ id from 0 to 18 in order; a new SEB_ id needs a label
		/// here at the matching position.
		/// </summary>
		public static readonly string[] SEB_NAME = new string[] { "歩き", "食事F", "食事B", "待機F1", "待機F2", "HandUpF", "待機B1", "待機B2", "HandUpB", "レジ", "おじぎ", "掃除", "座り", "停止", "メモ", "ｷｯﾁﾝｱﾆﾒ1", "ｷｯﾁﾝｱﾆﾒ2", "手作業", "ｼﾞｬﾝﾌﾟ" };

		// 歩き速度
		public static int SEB_H_WALK_ASPEED = 4;
		/// <summary>
		/// Both walk values are static and not readonly, so assigning one changes it for every
		/// Human.
		/// </summary>
		public static int SEB_C_WALK_ASPEED = 4;

		// 食事フレーム 0 → 1 → 2 → この時点で食事イベント
		// 配列　前後, 0, %, 100%, 終わり
		public static int[][] EAT_PARAM = new int[][] { new int[] { 0, 0, 12, 16, 18 }, new int[] { 2, 4, 18, 22, 24 } };

		// お手伝い系
		public static int[] SEB_H_REGI_ANIME = new int[] { 0, 12, 18 };
		/// <summary>
		/// The three animation arrays are plain int sequences of differing lengths: three entries
		/// for regi and bow, four for clean.
		/// </summary>
		public static int[] SEB_C_BOW_ANIME = new int[] { 0, 12, 12 };
		public static int[] SEB_C_CELAN_ANIME = new int[] { 7, 5, 7, 5 };

		public const int SEB_H_NUM = 22;
		public const int SEB_C_NUM = 18;
		public const int SEB_C_KIT_NUM = 13;
		/// <summary>
		/// Option codes 0 to 8, separate from the SEB_ ids, for the private seb_opt field.
		/// </summary>
		public const int SEB_OPT_NOTHING = 0;
		public const int SEB_OPT_FASTEAT = 1;
		public const int SEB_OPT_FASTESTEAT = 2;
		public const int SEB_OPT_KITA_FLYPAN = 3;
		public const int SEB_OPT_KITA_PAN = 4;
		public const int SEB_OPT_KITA_WATER = 5;
		public const int SEB_OPT_KITA_VEGETABLE = 6;
		public const int SEB_OPT_KITA_PACK = 7;
		public const int SEB_OPT_KITA_LAST = 8;

		public const int EAT_START = 0;
		public const int EAT_NORMAL = 1;

		// 各アイドル状態
		public const int IDLE_YETOLDER = 0;
		/// <summary>
		/// These three values, 0 to 2, match the three rows of IDLE_COMMON_WAIT and of IDLE_PARAM.
		/// </summary>
		public const int IDLE_OLDER = 1;
		public const int IDLE_YETDISH = 2;
		/// <summary>
		/// Three rows of two values; the second value of each pair is larger than the first.
		/// </summary>
		public static int[][] IDLE_COMMON_WAIT = new int[][] { new int[] { 8, 15 }, new int[] { 5, 10 }, new int[] { 80, 120 } };
		/// <summary>
		/// Three rows of five values, and the values never decrease along a row, e.g. 7, 14, 84,
		/// 104, 119.
		/// </summary>
		public static int[][] IDLE_PARAM = new int[][] { new int[] { 7, 14, 84, 104, 119 }, new int[] { 15, 30, 30, 80, 90 }, new int[] { 12, 24, 24, 24, 54 } };

		public const int IDLE_CLERK_CUSTOMER = 0;
		public const int IDLE_CLERK_NORMAL = 1;
		/// <summary>
		/// Two rows, one for IDLE_CLERK_CUSTOMER (0) and one for IDLE_CLERK_NORMAL (1). Each row
		/// has four values that never decrease.
		/// </summary>
		public static int[][] IDLE_PARAM_CLERK = new int[][] { new int[] { 0, 10, 10, 10 }, new int[] { 10, 15, 45, 60 } };

		public const int IDLE_KITCHEN = 0;
		public const int IDLE_KITCHEN_TRIAL = 1;
		/// <summary>
		/// Two rows of nine non-decreasing values, matching IDLE_KITCHEN (0) and IDLE_KITCHEN_TRIAL
		/// (1).
		/// </summary>
		public static int[][] IDLE_PARAM_KITCHEN = new int[][] { new int[] { 50, 60, 60, 80, 100, 120, 120, 140, 140 }, new int[] { 50, 50, 55, 55, 55, 55, 75, 75, 75 } };

		/// <summary>
		/// A single row, so only index 0 is valid.
		/// </summary>
		public static int[][] IDLE_PARAM_KITSTUDY = new int[][] { new int[] { 14, 28, 36, 44, 50, 58, 58 } };

		/// <summary>
		/// Has only row 0. It lists the customer states 0 through 9 and then 15, STATE_REST_END,
		/// leaving out the return, force-return and sub states 10 to 14.
		/// </summary>
		public static readonly int[][] BUSINESS_FORM_STATE = new int[][] { new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 15 } };
		public const int BUSINESS_FORM_RESTAURANT = 0;
		public const int BUSINESS_FORM_FASTFOOD = 1;
		/// <summary>
		/// The speed limits and the SP values below are static and writable, so they act as global
		/// tuning shared by every Human.
		/// </summary>
		public static float SPEED_MIN = 150f;
		public static float SPEED_MAX = 500f;
		public static int HUMAN_SP_VALUE = 26;
		public static int HALL_SP_VALUE = 40;
		public static int KIT_SP_VALUE = 40;

		/// <summary>
		/// The four velocities are floats, unlike most of the int tuning values around them, and
		/// all are static and writable.
		/// </summary>
		public static float HUMAN_V = 180f; // 速度
		public static float HUMAN_V_INTABLE = 100f; // 速度
		public static float CLERK_V = 250f; // 速度
		public static float CLERK_V_IDLE = 50f; // 速度
		public static int CLERK_IDLE_DISPERSE = 90;

		public static int HUMAN_USE_TABLEDIRECT = 2;
		public static int HUMAN_SIT_CHAIRID = 1;
		public static int CLERK_ACT_CHAIRID = 2;

		public const int JOB_CUSTOMER = 0;
		public const int JOB_CLERK = 1;


		public const int JOB_INFO_CUSTOMER = 0;
		public const int JOB_INFO_FLOOR = 1;
		public const int JOB_INFO_KITCHEN = 2;
		public const int JOB_INFO_KITCHEN_TRIAL = 3;

		/// <summary>
		/// Row k holds k + 1 offsets: 0; then -20, 20; then -30, 0, 30. So the row is chosen by a
		/// count of one to three, and each row is symmetric about zero.
		/// </summary>
		public static readonly int[][] SEAT_EVAX = new int[][] { new int[] { 0 }, new int[] { -20, 20 }, new int[] { -30, 0, 30 } };
		/// <summary>
		/// Same shape as SEAT_EVAX (one, two and three entries per row), but the offsets are
		/// uneven, e.g. 5, -15.
		/// </summary>
		public static readonly int[][] SEAT_EVAX_KYABA = new int[][] { new int[] { 0 }, new int[] { 5, -15 }, new int[] { -5, 30, -25 } };

		// フィギュア描画のためのパラメータ (12x22:look)
		public const int HUMAN_IMG_W = 12;
		public const int HUMAN_IMG_H = 22;
		/// <summary>
		/// HUMAN_DISH, HUMAN_MENU and HUMAN_WATER each hold two rows of three ints.
		/// </summary>
		public static int[][] HUMAN_DISH = new int[][] { new int[] { -8, -1, 16 }, new int[] { 7, -11, 2 } };
		public static int[][] HUMAN_MENU = new int[][] { new int[] { -9, -17, 16 }, new int[] { -1, -23, 2 } };
		public static int[][] HUMAN_WATER = new int[][] { new int[] { -11, -13, 16 }, new int[] { 2, -22, 2 } };
		/// <summary>
		/// Four rows of two ints. CLERK_TRAY_REGI below has the same shape, so the two can be
		/// swapped row for row.
		/// </summary>
		public static int[][] CLERK_TRAY = new int[][] { new int[] { 3, -20 }, new int[] { -9, -18 }, new int[] { -14, -21 }, new int[] { -2, -22 } };
		public static int[][] CLERK_TRAY_REGI = new int[][] { new int[] { 6, -20 }, new int[] { 3, -16 }, new int[] { -14, -16 }, new int[] { -16, -21 } };
		/// <summary>
		/// Each kitchen item is a single triple of three ints, not a set of rows.
		/// </summary>
		public static int[] KITCHEN_FRYPAN = new int[] { 3, -20, -1 };
		public static int[] KITCHEN_PAN = new int[] { 10, -3, -1 };
		public static int[] KITCHEN_WATER = new int[] { 4, -16, -1 };
		public static int[] KITCHEN_VEGETABLE = new int[] { 4, -20, 1 };
		public static int[] KITCHEN_PACK = new int[] { -6, 1, 10 };
		// 00 00; vx o0; vy o1; seb 02; img3; frame4
		public const int DRAW_HEAD_OX = 0;
		public const int DRAW_HEAD_OY = 1;
		public const int DRAW_HEAD_SEB = 2;
		public const int DRAW_HEAD_IMG = 3;
		public const int DRAW_HEAD_F = 4;

		public const int DRAW_BODY_OX = 5;
		public const int DRAW_BODY_OY = 6;
		public const int DRAW_BODY_SEB = 7;
		public const int DRAW_BODY_IMG = 8;
		public const int DRAW_BODY_F = 9;

		/// <summary>
		/// Index 10 is the last slot of draw_param; a new field would need a larger array.
		/// </summary>
		public const int DRAW_HAT_IMG = 10;

		/// <summary>
		/// KITSTUDY_POS below holds five values that start at 24000 and step by 10000.
		/// </summary>
		public const int KITSTUDY_VX = 1000;

		/// <summary>
		/// Values 0 to 8 are assigned here; the list then picks up at 12, leaving 9, 10 and 11
		/// unused.
		/// </summary>
		public const int HFMEM_EATING = 0;
		public const int HFMEM_PERFORMANCE_PRI = 1;
		public const int HFMEM_PERFORMANCE = 2;
		public const int HFMEM_STOREOUT_PROCESSION = 3;
		public const int HFMEM_OLDER_WAIT = 4;
		public const int HFMEM_OLDER = 5;
		public const int HFMEM_DISH_WAIT = 6;
		public const int HFMEM_SOUT_PS_TIMEOVER = 7;
		public const int HFMEM_SOUT_WALK = 8;

		/// <summary>
		/// HFMEM_SIT takes value 12, the same number as HFMEM_TIME_FAST further down. The two
		/// belong to different groups, so they must not be compared with each other.
		/// </summary>
		public const int HFMEM_SIT = 12;
		public const int HFMEM_DISHCARRY = 13;
		public const int HFMEM_AFTEREATING = 14;
		public const int HFMEM_FORCERETURN = 15;
		public const int HFMEM_REOLDER = 16; // 以前食べた時に使おうと思ったが…

		// 料理学習
		public const int HFMEM_STUDY_MOVE = 17;
		public const int HFMEM_STUDY_ST1 = 18;
		public const int HFMEM_STUDY_ST2 = 19;
		public const int HFMEM_STUDY_START = 20;
		public const int HFMEM_STUDY_RETURN = 21;
		public const int HFMEM_STUDY_FINISH = 22;
		public const int HFMEM_STUDY_FAIL = 23;

		// 店員状態
		public const int HFMEM_HALL_IDLE = 24;
		public const int HFMEM_HALL_GOWORK = 25;
		public const int HFMEM_HALL_PRIOPEN = 26;
		public const int HFMEM_HALL_OPEN = 27;
		public const int HFMEM_HALL_CLOSE = 28;
		public const int HFMEM_HALL_GOOLDER = 29;
		public const int HFMEM_HALL_CARRYDISH = 30;

		public const int HFMEM_KIT_IDLE = 31;
		public const int HFMEM_KIT_OLDER = 32;
		public const int HFMEM_KIT_CARRYDISH = 33;

		// ここから後ろは顔文字が出る狙いなので変えちゃ駄目
		public const int HFMEM_TIME_NORMAL = 40;
		public const int HFMEM_TIME_FAST = 12;
		public const int HFMEM_RATE = 100;

		/// <summary>
		/// A single static vector shared by every Human, not a per-instance value.
		/// </summary>
		private static bririlin.unity.m3d4.util3d.Vector3D MOVE_DIS = new bririlin.unity.m3d4.util3d.Vector3D();

		public static int CHASE_SPACE = 900;
		public static int SIT_SPACE = 45;

		public static int WAIT_OLDER_PRI2 = 4;
		public static int WAIT_OLDER_AFTER2 = 4;
		public static int WAIT_CAFINI_PRI = 4;
		public static int WAIT_CAFINI_AFTER = 4;
		public static int CLERK_OLDER_WAIT = 18;
		public static int HUMAN_EATING_TIME = 110;
		public static int COOK_TIME_BASE = 100;

		public static int HUMAN_HOW_SIT = 0;
		public static int DISP_STOREEVA = 0;
		public static int ENERGY_ADD = 20;
		public static int DISH_INTERVAL = 4;

		/// <summary>
		/// Five positions, evenly spaced 10000 apart.
		/// </summary>
		public static readonly int[] KITSTUDY_POS = new int[] { 24000, 34000, 44000, 54000, 64000 };


		/// <summary>
		/// This equals the largest value found in ef_fukiRate.
		/// </summary>
		public const int EF_FUKIRATE_MAX = 2000;

		public const int LAYER_HEAD_FRONT = 0;
		public const int LAYER_HEAD_BACK = 1;
		public const int FADEIN_TIME = 15;
		public const int MOVE_DISZ_RATE = 1;
		public const int HUMAN_SPEED_NORMAL = 0;
		public const int HUMAN_SPEED_CLERKIDLE = 1;

		/// <summary>
		/// Has 34 rows of speech bubble strings, the same count as ef_fukiRate has entries.
		/// </summary>
		public static readonly string[][] ef_fukiMessage = new string[][]
	{
		new string[]{"うまい", "おいしい!", "むしゃむしゃ", "もぐもぐ", "おぉ", "うーん", "たまらん", "感動した!", "ふむふむ"},
		new string[]{"しつれい"},
		new string[]{"なるほど!", "うむ", "なんと!", "おお!", "すごい!", "ｶﾞｯﾃﾞﾑ", "ﾅﾝﾃｺｯﾀｲ"},
		new string[]{"わくわく", "楽しみ", "まだかな", "そろそろかな", "ドキドキ"},
		new string[]{"注文!", "店員さん!", "お水下さい"},
		new string[]{"これ!", "これ", "これと", "それと", "あれと", "悩むなぁ", "おいしそう"},
		new string[]{"わくわく", "楽しみ", "まだかな", "ドキドキ"},
		new string[]{"明日こよう", "惜しかった", "また来よう"},
		new string[]{"おっ", "ここだ", "おなかへった", "春だなぁ"},
		new string[]{"おっ", "入ろう", "おなかへった", "暑いなぁ"},
		new string[]{"おっ", "ステキ", "おなかへった"},
		new string[]{"おっ", "おなかへった", "寒いなぁ"},
		new string[]{"よっこいしょ", "よいしょ", "ふー", "楽しみだ"},
		new string[]{"いただきます", "おいしそう", "わー！", "いいね"},
		new string[]{"よかった", "また来よう", "いい店だね", "満足", "満腹", "おなか一杯"},
		new string[]{"あれれ", "あらら", "帰ろう", "なにごと!?"},
		new string[]{"おかわり!!"},
		new string[]{"うーん", "・・・。", "なやむなぁ", "どうしよう", "えーと", "どうかな…"},
		new string[]{"こうかな", "おっと", "こうだ！", "これか"},
		new string[]{"そうか!", "閃いた!", "よし!", "いい感じ", "フッ！", "ニヤリ"},
		new string[]{"頑張るぞ", "始めよう"},
		new string[]{"朝だ…", "時間だ･･･", "帰ろう"},
		new string[]{"完成!"},
		new string[]{"ｱｳﾁｯ!?", "黒こげ…", "しまった", "ﾅﾝﾃｺｯﾀ"},
		new string[]{"ｷｮﾛｷｮﾛ", "いらっしゃい", "ようこそ", "こんにちは", "まいど", "おいでませ"},
		new string[]{"おはよう", "よろしくね", "がんばろう", "がんばるぞ", "ねむいなぁ"},
		new string[]{"もうすぐ開店", "よいしょ", "準備中･･"},
		new string[]{"よし", "がんばるぞ", "開店だ"},
		new string[]{"閉店だ", "お疲れ様"},
		new string[]{"はーい", "はい ただいま", "はい！", "伺います！"},
		new string[]{"お待たせです", "どうぞ", "お待たせ"},
		new string[]{"♪", "仕込み中･･･", "ルルル"},
		new string[]{"はい！", "よしきた", "調理開始♪"},
		new string[]{"できました", "できた", "お待たせです"},
	};

		/// <summary>
		/// Each row is a group of integer ids, labelled by its trailing comment. This table has 35
		/// rows and its own row sizes, so row n here need not line up with row n of ef_fukiMessage.
		/// </summary>
		public static readonly int[][] ef_fukiMessage_seb = new int[][]
	{
		new int[]{1, 2, 3, 4, 131, 5, 6, 7, 8}, // 食事中
		new int[]{9}, // レジ待ち
		new int[]{10, 11, 12, 13, 14, 15, 16}, // 注文時
		new int[]{17, 18, 19, 20, 21}, // レジ到着時
		new int[]{22, 23, 24}, // 注文時(一人)
		new int[]{25, 26, 27, 28, 29, 30, 31}, // さがしもの
		new int[]{32, 33, 34, 35}, // 注文時(えらび)
		new int[]{36, 37, 38}, // えらび
		new int[]{39, 40, 41, 42}, // えらび
		new int[]{43, 132, 44, 45}, // weather sunny
		new int[]{46, 47, 48}, // weather anme
		new int[]{49, 50, 51}, // weather snow
		new int[]{52, 53, 54, 55}, // weather thnder
		new int[]{56, 57, 58, 59}, // weather rain
		new int[]{60, 61, 62, 63, 134, 64}, // なやむな
		new int[]{65, 66, 67, 68}, // thought
		new int[]{0}, // IDLE_KITCHEN   どうしようかな…
		new int[]{69, 135, 70, 71, 72, 73}, // 調理中
		new int[]{74, 75, 76, 77}, // 悩み OUT
		new int[]{78, 79, 80, 81, 82, 83}, // +1 ALL ATARI
		new int[]{84, 85}, // 料理教室中1
		new int[]{86, 87, 88}, // 料理教室中2
		new int[]{89}, //料理教室中3
		new int[]{90, 91, 92, 93}, // 料理教室中4
		new int[]{94, 95, 96, 97, 98, 99}, // オープン準備1
		new int[]{100, 101, 102, 103, 104}, // オープン準備2
		new int[]{105, 106, 107}, // オープン
		new int[]{108, 136, 109}, // クローズ
		new int[]{137, 110}, // 女将出勤
		new int[]{111, 112, 114, 115}, // 調理-料理系(成功)
		new int[]{116, 117, 118}, // 調理-料理系(失敗)
		new int[]{119, 120, 121}, // 調理-ノンコック
		new int[]{122, 123, 124}, // 調理-豆
		new int[]{125, 126, 127}, // 調理-ドリンク
		new int[]{128, 129, 130}, // 調理-やきそば
	};
		/// <summary>
		/// The English-side id table has 34 rows, grouped differently from ef_fukiMessage_seb; for
		/// example, its "えらび" rows repeat the ids 35 and 37.
		/// </summary>
		public static readonly int[][] ef_fukiMessage_seb_en = new int[][]
	{
		new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8}, // 食事中
		new int[]{9}, // レジ待ち
		new int[]{10, 11, 12, 13, 14, 15, 16}, // 注文時
		new int[]{17, 18, 19, 20, 21}, // レジ到着時
		new int[]{22, 23, 24}, // 注文時(一人)
		new int[]{25, 26, 27, 28, 29, 30, 31}, // さがしもの
		new int[]{17, 18, 19}, // 注文時(えらび)
		new int[]{32, 33, 34}, // えらび
		new int[]{35, 36, 37, 38}, // えらび
		new int[]{35, 39, 37, 40}, // えらび
		new int[]{35, 41, 37}, // えらび
		new int[]{35, 37, 42}, // えらび
		new int[]{43, 44, 45, 46}, // weather sunny
		new int[]{47, 48, 49, 50}, // weather anme
		new int[]{51, 52, 53, 54, 55, 56}, // weather snow
		new int[]{57, 58, 59, 60}, // weather thnder
		new int[]{61}, // weather rain
		new int[]{5, 62, 63, 64, 65, 66}, // なやむな
		new int[]{67, 68, 69, 70}, // thought
		new int[]{71, 72, 73, 74, 75, 76}, // 調理中
		new int[]{77, 78}, // 悩み OUT
		new int[]{79, 80, 81}, // +1 all ATARI
		new int[]{82}, // 料理教室中1
		new int[]{83, 84, 85, 86}, // 料理教室中2
		new int[]{87, 88, 89, 90, 91, 92}, // 料理教室中3
		new int[]{93, 94, 95, 96, 97}, // 料理教室中4
		new int[]{98, 44, 99}, // オープン準備1
		new int[]{100, 96, 101}, // オープン準備2
		new int[]{102, 103}, // オープン
		new int[]{104, 105, 106, 107}, // クローズ
		new int[]{108, 109, 110}, // 女将出勤
		new int[]{111, 112, 113}, // 調理-料理系(成功)
		new int[]{106, 114, 115}, // 調理-料理系(失敗)
		new int[]{116, 117, 118}, // 調理-ノンコック
	};

		/// <summary>
		/// 34 entries, one for each row of ef_fukiMessage. Values run from 0 to EF_FUKIRATE_MAX
		/// (2000).
		/// </summary>
		public static readonly int[] ef_fukiRate = new int[] { 10, 2000, 10, 2, 2, 10, 2, 300, 20, 20, 20, 20, 100, 100, 100, 100, 2000, 0, 0, 0, 2000, 2000, 2000, 0, 2, 2000, 2, 2000, 2000, 2000, 2000, 2, 1000, 2000 };

		/// <summary>
		/// A static two-int buffer shared by every Human.
		/// </summary>
		private static int[] camera_pos_shadow_staticRender = new int[2];

		/// <summary>
		/// Has 19 rows, one per SEB_ id from 0 to 18; a row of new int[2] is the pair 0, 0.
		/// </summary>
		public static int[][] head_off = new int[][]{
		new int[2],
		new int[]{ 1, 0 },
		new int[]{ -2, 1 },
		new int[2],
		new int[]{ 1, 0 },
		new int[2],
		new int[]{ -2, 1 },
		new int[]{ -2, 1 },
		new int[]{ -2, 1 },
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[]{ 0, -2 },
		new int[2],
		new int[2],
		new int[]{ 0, 2 },
	};

		/// <summary>
		/// Has 19 rows, one per SEB_ id, matching head_off in length; a new animation needs a row
		/// in both tables.
		/// </summary>
		public static int[][] body_off = new int[][]{
		new int[2],
		new int[]{ 2, -3 },
		new int[]{ -3, -1 },
		new int[]{ 3, -3 },
		new int[]{ 2, -3 },
		new int[]{ 3, -3 },
		new int[]{ -3, -1 },
		new int[]{ -3, -1 },
		new int[]{ -3, -1 },
		new int[2],
		new int[2],
		new int[2],
		new int[]{ 3, -3 },
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
	};


		/// <summary>
		/// Four rows of pairs, and the second value of each row is 4 or 5.
		/// </summary>
		public static readonly int[][] BOW_HEAD_F = new int[][]
	{
		new int[]{0, 4},
		new int[]{1, 4},
		new int[]{2, 5},
		new int[]{3, 5},
	};


		/// <summary>
		/// A static Vector, so its contents are shared by all Humans rather than kept per person.
		/// </summary>
		private static java.util.Vector decideMenu_v = new java.util.Vector();


		/// <summary>
		/// Set to -1 by the constructor, a value that no Vector index can take.
		/// </summary>
		private int insertScriptIndex_;
		public int id;
		public int map_id;
		public int frame;
		public int fadeInFrame_;
		public int data_index;
		public int managePlan_id_;
		/// <summary>
		/// script_ is created once per Human and kept for the life of the object; Init does not
		/// clear it.
		/// </summary>
		public java.util.Vector script_ = new java.util.Vector();
		public bririlin.unity.m3d4.util3d.Vector3D pos = new bririlin.unity.m3d4.util3d.Vector3D();
		public bririlin.unity.m3d4.util3d.Vector3D old_pos = new bririlin.unity.m3d4.util3d.Vector3D();
		public bririlin.unity.m3d4.util3d.Vector3D goal_pos = new bririlin.unity.m3d4.util3d.Vector3D();
		/// <summary>
		/// Init empties this list whenever it holds anything.
		/// </summary>
		public java.util.Vector older_menu = new java.util.Vector();
		public java.util.Vector clerk_targetSmIndex = new java.util.Vector();
		public java.util.Vector route_data = new java.util.Vector();
		public int direct;
		private int seb;
		private int seb_opt;
		public int face_img;
		public int body_img;
		/// <summary>
		/// group and group_older are left untouched by the constructor and by Init.
		/// </summary>
		public Group group;
		public int group_older;

		/// <summary>
		/// 人毎の移動ノード
		/// このノードを元に移動する
		/// 別のノードからの経由地などもここに入る
		/// </summary>
		public MoveNode moveNode_my;
		/// <summary>
		/// moveNode_p1 and moveNode_p2 start as null in the constructor, unlike moveNode_my, so
		/// callers must check them before use.
		/// </summary>
		public MoveNode moveNode_p1;
		public MoveNode moveNode_p2;
		public int line_data;
		/// <summary>
		/// This int has room for the FLG_ bits, which need bits 0 to 16.
		/// </summary>
		public int flag_;
		/// <summary>
		/// Holds one of the STATE_ values; Init does not reset it.
		/// </summary>
		public int state;
		public int state_index;
		public int state_cnt;

		/// <summary>
		/// Each Human gets its own v and a vectors, unlike the static MOVE_DIS.
		/// </summary>
		public bririlin.unity.m3d4.util3d.Vector3D v = new bririlin.unity.m3d4.util3d.Vector3D();
		public bririlin.unity.m3d4.util3d.Vector3D a = new bririlin.unity.m3d4.util3d.Vector3D();

		/// <summary>
		/// These four two-element int arrays are per instance and start as 0, 0.
		/// </summary>
		public int[] disp_pos = new int[2];
		public int[] screen_oldPos = new int[2];
		public int[] screen_pos = new int[2];
		public int[] effect_pos = new int[2];

		internal bririlin.unity.m3d4.util3d.Vector3D temp_mkitA_gpos = new bririlin.unity.m3d4.util3d.Vector3D();
		internal int[] temp_mkitA_spos = new int[2];

		/// <summary>
		/// Laid out by the DRAW_HEAD_*, DRAW_BODY_* and DRAW_HAT_IMG indexes, 0 through 10.
		/// </summary>
		public int[] draw_param = new int[11];

		public int business_form;
		public int dish_num;
		public int storeEva_guest;
		public int job;
		public int job_info;

		/// <summary>
		/// The table, entrance node and entrance direction are kept together here; neither the
		/// constructor nor Init sets them.
		/// </summary>
		public SetMath use_tableSetMath;
		public MoveNode use_tableEntranceNode;
		public int use_tableEntranceDirect;

		public int use_chairId;
		public int clerk_idleMode;

		internal bririlin.unity.m3d4.util3d.Vector3D TMEP_GOAL_GSUB = new bririlin.unity.m3d4.util3d.Vector3D();

		public int eva_hall;
		public int eva_hall_parsent;
		public int appear_month;

		// 描画デバッグ用フラグ
		public int flag_debug_;

		// 描画フラグ
		public bool flg_disp;

		/// <summary>
		/// Two ints per Human, starting at 0.
		/// </summary>
		internal int[] sit_num = new int[2];

		public bool flg_effect;
		public int effect_wait;


		public int clerk_tempDis;
		public int depth_off;

		// 表示吹き出し
		public int head_opt;
		/// <summary>
		/// head_opt and head_optCnt are plain ints with no reset in the shown code.
		/// </summary>
		public int head_optCnt;

		public int manual_dishIcon;

		/// <summary>
		/// The pixel width of each speech bubble text of ef_fukiMessage, built once from the texts.
		/// </summary>
		public static int[][] ef_fukidashiMessageLen = MakeFukidashiMessageLen();


		// 直前の相手との距離
		public float temp_dis;

		// 会話param
		public int[] temp_getStoreEva = new int[6];
		public int[] temp_getStoreEvaParsent = new int[6];


		/// <summary>
		/// canvas_ and apdat_ are static, and every constructor call assigns them again with the
		/// same GetInstance results.
		/// </summary>
		private static bririlin.unity.ui.Canvas canvas_;
		private static main.AppData apdat_;

		/// <summary>
		/// Static, and assigned by Init, not by the constructor.
		/// </summary>
		private static data.PlayerData p_data;

		/// <summary>
		/// Binds the shared singletons, gives this Human its own move node and marks the script
		/// insert index as -1. It sets no identity; Init must be called before the object is used.
		/// </summary>
		public Human()
		{
			apdat_ = main.AppData.GetInstance();
			canvas_ = bririlin.unity.ui.Canvas.GetInstance();
			moveNode_my = new MoveNode();
			moveNode_p1 = null;
			moveNode_p2 = null;
			insertScriptIndex_ = -1;
		}

		private int group_id;
		private int mn_p1;
		private int mn_p2;
		private int use_smId;
		private int use_mnId;

		private static int ch_cnt;

		/// <summary>
		/// Passes -1 as tempDataIndex, so a customer gets a guest index from GetGuestId.
		/// </summary>
		public void Init(int id, int map_id, int job, int job_info)
		{
			Init(id, map_id, job, job_info, -1);
		}

		/// <summary>
		/// The guest index depends on both job and tempDataIndex. Only a customer with -1 looks one
		/// up. Any other call stores tempDataIndex as-is, so a clerk passed -1 ends up with
		/// data_index -1, and a customer given 3 uses guest 3.
		/// </summary>
		public void Init(int id, int map_id, int job, int job_info, int tempDataIndex)
		{

			// 現在のマップフィールド
			p_data = data.PlayerData.GetInstance();
			// now_store is read with map_id here, even when store is not needed afterwards.
			data.Store store = p_data.now_store[map_id];

			int getDataIndex = 0;
			// Both conditions must hold for the guest lookup; a customer with an explicit index
			// skips GetGuestId.
			if (tempDataIndex == -1 && job == JOB_CUSTOMER)
			{
				getDataIndex = GetGuestId(store);
			}
			else
			{
				getDataIndex = tempDataIndex;
			}

			// Init always resets managePlan_id_ to -1 and business_form to
			// BUSINESS_FORM_RESTAURANT, whatever the job.
			managePlan_id_ = -1;
			this.id = id;
			this.map_id = map_id;
			this.job = job;
			this.job_info = job_info;
			this.data_index = getDataIndex;
			business_form = BUSINESS_FORM_RESTAURANT;
			// Only customers get face and body images here. A clerk keeps whatever face_img and
			// body_img already held, which is 0 on a new object.
			if (job == JOB_CUSTOMER)
			{
				data.Guest guest = apdat_.guest_[getDataIndex];
				// The length of each image array is passed to GameUtil.Random to draw an index, so
				// a guest with one face always gets that face.
				face_img = guest.face_[GameUtil.Random(guest.face_.Length)];
				body_img = guest.body_[GameUtil.Random(guest.body_.Length)];
			}
			// This resets the per-guest evaluation. The zeroing loop below clears temp_getStoreEva
			// but leaves temp_getStoreEvaParsent as it is.
			storeEva_guest = 0;
			// 仁王立ちでお客を品定めしている女将さんの無限ループを防ぐ
			if (older_menu.Size() > 0)
			{
				older_menu.RemoveAllElements();
			}

			// The loop runs over all six slots of temp_getStoreEva.
			for (int i = 0; i < temp_getStoreEva.Length; i++)
			{
				temp_getStoreEva[i] = 0;
			}
			// The value is copied once from ints[2] of the saved data when Init runs; later
			// changes to that save value do not reach this Human.
			appear_month = apdat_.save_.ints[2];
		}
	}
}
