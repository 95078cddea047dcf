/*
 * Holds the state and static tables of one pop-up window class that serves many window kinds,
 * picked by an integer type code that matches the TYPE_ constants. Static factory methods create
 * an instance, set type_ and fill only the fields that kind needs. Dialogs split a tab-separated
 * button string, and talk windows split tab-separated pages into a text layout. Event windows
 * parse id-and-text pairs, and news windows lay out their text and count its pages. Instance
 * fields hold one window's progress, while the static colours, captions, timing tables and
 * explain-state counters are shared by every window.
 */
using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using game;
using main;
namespace form {
	
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Together with err_method, this is written into ToString's result, so a window can be
		/// identified as type, method and line.
		/// </summary>
		private int err_line;

		private string err_method = string.Empty;

		private PlayerData p_data;

		/// <summary>
		/// Starts at -1 rather than 0, as result_ does, so the default value differs from a valid
		/// first index.
		/// </summary>
		public int dialogId_ = -1;

		/// <summary>
		/// One of the TYPE_ constants. The parameterless constructor leaves it at 0 (TYPE_TALK), so
		/// factories built on it always assign it.
		/// </summary>
		public int type_;

		private int scrollMaximum_;

		private int scrollValue_;

		public bool untilActiveHide_;

		/// <summary>
		/// Set to 0 by InitDialog. MakeDialog with a default selection overwrites it only after
		/// InitDialog has run, so that call order must stay.
		/// </summary>
		public int select_;

		private int[] selectPosition_;

		private int x_;

		private int y_;

		private int loopCounter_;

		public int frame_;

		public int frame2_;

		private string name_;

		/// <summary>
		/// Text renderer for talk and news windows. Talk factories load only the current page,
		/// textAry_[textIdx_], while the news factory loads the whole text and flushes it so the
		/// height can be read.
		/// </summary>
		private TextLayout textLay_;

		private int[][] menus_;

		/// <summary>
		/// Button labels that InitDialog splits from a tab-separated string, so "はい\tいいえ" yields
		/// two buttons.
		/// </summary>
		private string[] selectButtons_;

		public int value1_;

		public int value2_;

		private string text_;

		/// <summary>
		/// Pages of a talk window. textIdx_ picks the page shown, and both talk factories start it
		/// at 0 and load that page into textLay_.
		/// </summary>
		private string[] textAry_;

		private int textIdx_;

		/// <summary>
		/// Page count that MakeNews works out from the laid-out text height.
		/// </summary>
		private int pagesNum_;

		public int page_;

		public int page2_;

		public int humanCharaIndex_;

		private SubForm subForm_;

		public DelayEvent delayEvent_;

		/// <summary>
		/// Keeps the raw argument a talk was built with, which may be null.
		/// </summary>
		private string talkArg_;

		/// <summary>
		/// Index read from the second field of a numbered talk message. It is -1 for talks built
		/// from literal text, which carry no such field.
		/// </summary>
		private int nextIndex_;

		public int humanIndex_;

		public int buildFrame_;

		public int workerFrame_;

		public int human_index;

		public int human_job;

		/// <summary>
		/// Parallel to eventTexts_. MakeEvent sizes both to the number of tab-separated entries and
		/// fills entry i of each from the same source piece.
		/// </summary>
		private int[] eventIds_;

		private string[] eventTexts_;

		private int jingle_;

		private int saveState_;

		public int arg1_;

		public int arg2_;

		public int wait_;

		private int inputFig_;

		public int[] temp_paramArray = null;

		private Vector ary1;

		private Vector ary2;

		public int clerkData_index;

		public int job_index;

		public int mplan_index;

		public int furnitureSet_index;

		public int setMath_index;

		public int nowStore_index;

		public int menu_index;

		public int systemMsg_index;

		public int guest_index;

		public int recipe_index;

		public int udArrowCnt;

		/// <summary>
		/// Twenty-seven vertical offsets that fall from 13 to 0, hold at 0, then rise to 3 and
		/// settle back to 0, giving a drop followed by a small bounce.
		/// </summary>
		private int[] EVENT_HAPPY_ANIME_OY = new int[]
		{
			13, 
			11, 
			10, 
			9, 
			7, 
			6, 
			5, 
			4, 
			3, 
			2, 
			1, 
			0, 
			0, 
			0, 
			0, 
			0, 
			1, 
			1, 
			2, 
			3, 
			3, 
			2, 
			2, 
			1, 
			1, 
			0, 
			0

		};

		/// <summary>
		/// Twenty-five vertical offsets that climb from 0 to 7 and then ease back toward 1 before
		/// rising again to 3.
		/// </summary>
		private int[] EVENT_SAD_ANIME_OY = new int[]
		{
			0, 
			0, 
			1, 
			1, 
			2, 
			2, 
			3, 
			4, 
			4, 
			5, 
			5, 
			6, 
			6, 
			7, 
			7, 
			6, 
			5, 
			4, 
			3, 
			2, 
			1, 
			1, 
			1, 
			2, 
			3

		};

		public long touchInvalidTime_;

		/// <summary>
		/// Nine non-decreasing timing values. anime_strenFinish repeats the first seven of them.
		/// </summary>
		private int[] anime_develFinish = new int[]
		{
			33, 
			50, 
			70, 
			110, 
			120, 
			120, 
			150, 
			160, 
			180

		};

		private int[] anime_strenFinish = new int[]
		{
			33, 
			50, 
			70, 
			110, 
			120, 
			120, 
			150

		};

		private int[] anime_getTable = new int[]
		{
			5, 
			25

		};

		/// <summary>
		/// Eight points, one for each of the MENUGRAPH_NUM directions, laid out in a ring.
		/// </summary>
		private int[][] MENUGRAPH_RECTPOS = new int[][]
		{
			new int[]
			{
				70, 
				78
			}, 
			new int[]
			{
				105, 
				89
			}, 
			new int[]
			{
				117, 
				125
			}, 
			new int[]
			{
				105, 
				159
			}, 
			new int[]
			{
				70, 
				169
			}, 
			new int[]
			{
				34, 
				159
			}, 
			new int[]
			{
				23, 
				125
			}, 
			new int[]
			{
				34, 
				89
			}
		};

		/// <summary>
		/// The first eight points ring the ninth, (75,130). For example, (75,90) is 40 above it,
		/// (115,130) is 40 to its right, and (103,102) is 28 across and 28 up, about 40 along the
		/// diagonal.
		/// </summary>
		private int[][] MENUGRAPH_POINTPOS = new int[][]
		{
			new int[]
			{
				75, 
				90
			}, 
			new int[]
			{
				103, 
				102
			}, 
			new int[]
			{
				115, 
				130
			}, 
			new int[]
			{
				103, 
				158
			}, 
			new int[]
			{
				75, 
				170
			}, 
			new int[]
			{
				47, 
				158
			}, 
			new int[]
			{
				35, 
				130
			}, 
			new int[]
			{
				47, 
				102
			}, 
			new int[]
			{
				75, 
				130
			}
		};

		/// <summary>
		/// Four unit steps, in order up, right, down and left, in screen coordinates where y grows
		/// downward.
		/// </summary>
		internal int[][] MENUGRAPH_OFF = new int[][]
		{
			new int[]
			{
				0, 
				-1
			}, 
			new int[]
			{
				1, 
				0
			}, 
			new int[]
			{
				0, 
				1
			}, 
			new int[]
			{
				-1, 
				0
			}
		};

		private string[] NEWGAME_BFORM_STR = new string[]
		{
			"和食メイン",
			"中華メイン",
			"洋食メイン",
			"軽食メイン"
		};

		public const int TYPE_TALK = 0;

		public const int TYPE_DIALOG = 1;

		public const int TYPE_DIALOG_CHARA = 2;

		public const int TYPE_MAIN_MENU = 3;

		public const int TYPE_MENU_MENU = 4;

		public const int TYPE_CLERK_MENU = 5;

		public const int TYPE_SETTING_MENU = 6;

		public const int TYPE_ACTION_MENU = 7;

		public const int TYPE_LIST_MENU = 8;

		public const int TYPE_INFO_MENU = 9;

		public const int TYPE_SYSTEM_MENU = 10;

		public const int TYPE_EVENT = 11;

		public const int TYPE_CONFIG = 12;

		public const int TYPE_MANUAL = 13;

		public const int TYPE_SAVE = 14;

		public const int TYPE_NEWS = 15;

		public const int TYPE_WAIT = 16;

		public const int TYPE_CLEARPOINT = 17;

		public const int TYPE_ENDING = 18;

		public const int TYPE_NO_MYMENU = 19;

		public const int TYPE_SAVE_MENU = 20;

		public const int TYPE_DIALOG_SYSTEM = 21;

		public const int TYPE_TEST_BUILD = 22;

		public const int TYPE_MAPCHANGE = 23;

		public const int TYPE_GUEST_INFO = 24;

		public const int TYPE_GUEST_INFO_FROM_G = 25;

		public const int TYPE_CLERK_INFO = 26;

		public const int TYPE_CLERK_INFO_FROM_MAIN = 27;

		public const int TYPE_CLERK_INFO_FROM_ALL = 28;

		public const int TYPE_CLERK_MANAGER = 29;

		public const int TYPE_CLERK_SELECT = 30;

		public const int TYPE_CLERK_JOBSELECT = 31;

		public const int TYPE_CLERK_SKILL_SELECT = 32;

		public const int TYPE_CLERK_ALL = 33;

		public const int TYPE_MENU_INFO = 34;

		public const int TYPE_MENU_GRAPH = 35;

		public const int TYPE_MENU_DEVELOP = 36;

		public const int TYPE_MENU_DEVELOP_FINISH = 37;

		public const int TYPE_MDEV_MENU_SELECT = 38;

		public const int TYPE_MDEV_FOOD_SELECT = 39;

		public const int TYPE_MDEV_CLERK_SELECT = 40;

		public const int TYPE_MENU_SET = 41;

		public const int TYPE_MENU_SELECT = 42;

		public const int TYPE_MENUSTREN_FOODSELECT = 43;

		public const int TYPE_MENUSTREN_UP = 44;

		public const int TYPE_LEADER_STUDY = 45;

		public const int TYPE_LEADER_STUDY2 = 46;

		public const int TYPE_TABLE_INFO = 47;

		public const int TYPE_TABLE_CHANGE = 48;

		public const int TYPE_STORE_START = 49;

		public const int TYPE_AREA_START = 50;

		public const int TYPE_TVNEWS = 51;

		public const int TYPE_AREA_INFO = 52;

		public const int TYPE_AREA_INFO_FROM_M = 53;

		public const int TYPE_PAYSALARY = 54;

		public const int TYPE_PAYSALARY_LIST = 55;

		public const int TYPE_FOODSEARCH_PLACE = 56;

		public const int TYPE_FOODSEARCH_MAIN = 57;

		public const int TYPE_FOODSEARCH_LIST = 58;

		public const int TYPE_MASKCLERK = 59;

		public const int TYPE_STORE_INFO = 60;

		public const int TYPE_GUEST_INFOALL = 61;

		public const int TYPE_SETLAYOUT = 62;

		public const int TYPE_GET_TABLE = 63;

		public const int TYPE_GET_GUEST = 64;

		public const int TYPE_GET_NEWMENU = 65;

		public const int TYPE_JOB_CHANGE = 66;

		public const int TYPE_JOB_CHANGE_SETSKILL = 67;

		public const int TYPE_JOB_MASTER = 68;

		public const int TYPE_NEW_DISH = 69;

		public const int TYPE_NEW_DISH_INFO = 70;

		public const int TYPE_CLERK_LIST = 71;

		public const int TYPE_REFORM = 72;

		public const int TYPE_STORE_NEWOPEN = 73;

		public const int TYPE_STORE_MOVE = 74;

		public const int TYPE_STORE_EXTEND = 75;

		public const int TYPE_MEDAL_INFO = 76;

		public const int TYPE_MEDAL_GET = 77;

		public const int TYPE_CLERK_JOBOFFER = 78;

		public const int TYPE_GUESTOLDER_MENUSELECT = 79;

		public const int TYPE_PUMPKIN = 80;

		public const int TYPE_RECIPE_GET = 81;

		public const int TYPE_RECIPE_DICTIONARY = 82;

		public const int TYPE_STORE_REPORT = 83;

		public const int TYPE_STORE_INFO_TOP = 84;

		public const int TYPE_GUEST_STOREEVA = 85;

		public const int TYPE_CHANGE_NOWSTOREINDEX = 86;

		public const int TYPE_STORE_POPULAR = 87;

		public const int TYPE_NEWGAME = 88;

		public const int TYPE_MENUPROVIDE = 89;

		public const int TYPE_MENUPROVIDE_MAIN = 90;

		public const int TYPE_GET_MONEY = 91;

		public const int TYPE_MENU_EXPLAIN = 92;

		public const int TYPE_FOOD_EXPLAIN = 93;

		
		/// <summary>
		/// A tab separates the two labels, so InitDialog turns this string into a two-button
		/// dialog.
		/// </summary>
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";

		public const int EVENT_HAPPY = 0;

		public const int EVENT_UNHAPPY = 1;

		public const int EVENT_SPECIAL = 2;

		public const int EVENT_END = 3;

		/// <summary>
		/// Lines per news page. MakeNews divides its line count by this after rounding up.
		/// </summary>
		private const int NEWS_LINES = 6;

		private const int EF_BOON_FALLTIME = 20;

		private const int EF_BOON_TIME = 8;

		private const int EVENTMSG_ANIME_TIME = 60;

		public const int CP2_MENU = 0;

		public const int CP2_KIT = 1;

		public const int CP2_HALL = 2;

		public const int CP2_SELE = 3;

		public const int CP2_STBODY = 5;

		/// <summary>
		/// Equals the row count of MENUGRAPH_RECTPOS and the ring part of MENUGRAPH_POINTPOS.
		/// </summary>
		private const int MENUGRAPH_NUM = 8;

		public const string HISHOKO_NAME = "上糸レス子";

		public const string PUMPKIN_NAME = "ﾊﾟﾝﾌﾟｷﾝ商会";

		public const int ADD_TSIZE = 30;

		public const int MENUSET_TOPINDEX = 99;

		public const int UPARROW_ADDH = -10;

		private const int KEYBOARDINPUT_ID_STORENAME = 1;

		public const int C_WAIT = 15;

		/// <summary>
		/// The eight clear-point modes run from 0 to 7 and index CLEARPOINT_ANIMETIME one-to-one.
		/// </summary>
		public const int CLEARPOINT_MODE_INIT = 0;

		public const int CLEARPOINT_MODE_NAME = 1;

		public const int CLEARPOINT_MODE_CPOINT = 2;

		public const int CLEARPOINT_MODE_SCORE = 3;

		public const int CLEARPOINT_MODE_HIGHSCORE = 4;

		public const int CLEARPOINT_MODE_NEXT = 5;

		public const int CLEARPOINT_MODE_RESULT = 6;

		public const int CLEARPOINT_MODE_END = 7;

		public const int ENEXPLAINSTATE_NONE = 0;

		public const int ENEXPLAINSTATE_UPDATE = 1;

		/// <summary>
		/// The MENU_ ids from 0 to 22 index MENU_STR, whose 23 captions follow the same order.
		/// </summary>
		private const int MENU_MENU = 0;

		private const int MENU_LEADER = 1;

		private const int MENU_PUMPKIN = 2;

		private const int MENU_CLERKMANAGER = 3;

		private const int MENU_INFO = 4;

		private const int MENU_SYSTEM = 5;

		private const int MENU_MENUDVELOP = 6;

		private const int MENU_MENUSET = 7;

		private const int MENU_STOREINFO = 8;

		private const int MENU_AREA = 9;

		private const int MENU_DICTONARY = 10;

		private const int MENU_TARGET = 11;

		private const int MENU_CLEARK_ALLINFO = 12;

		private const int MENU_SAVE = 13;

		private const int MENU_CONFIG = 14;

		private const int MENU_TUTORIAL = 15;

		private const int MENU_RANKING = 16;

		private const int MENU_EXIT = 17;

		private const int MENU_FOODSEARCH = 18;

		private const int MENU_CONTINUE = 19;

		private const int MENU_NEWGAME = 20;

		private const int MENU_DELETE = 21;

		private const int MENU_TITLE = 22;
		
		/// <summary>
		/// A table of two-value rows. Each new int[2] row is the pair (0,0), and most other rows
		/// have 2 as their second value.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]
		{
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				3,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				5,
				2
			},
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				11,
				2
			},
			new int[]
			{
				7,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				17,
				2
			},
			new int[]
			{
				17,
				2
			},
			new int[]
			{
				17,
				2
			},
			new int[]
			{
				14,
				2
			},
			new int[]
			{
				17,
				2
			},
			new int[]
			{
				9,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				19,
				2
			},
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				8,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				16,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[]
			{
				2,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[2],
			new int[2],
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				0,
				2
			}
		};

		/// <summary>
		/// Every constructor passes 4 to the base form and sets untilActiveHide_ to true and
		/// udArrowCnt to 200. Only the typed constructors reset select_ as well.
		/// </summary>
		public SubForm() : base(4)
		{
			this.untilActiveHide_ = true;
			this.udArrowCnt = 200;
		}

		public SubForm(int type) : base(4)
		{
			this.type_ = type;
			this.select_ = 0;
			this.untilActiveHide_ = true;
			this.udArrowCnt = 200;
		}

		public SubForm(int type, int value1) : base(4)
		{
			this.type_ = type;
			this.select_ = 0;
			this.untilActiveHide_ = true;
			this.value1_ = value1;
			this.udArrowCnt = 200;
		}

		public SubForm(int type, int x, int y) : base(4)
		{
			this.type_ = type;
			this.x_ = x;
			this.y_ = y;
			this.select_ = 0;
			this.untilActiveHide_ = true;
			this.udArrowCnt = 200;
		}


		/// <summary>
		/// Produces text such as "SubForm:15,&lt;method&gt;,&lt;line&gt;" from the type and the
		/// stored error location.
		/// </summary>
		public override string ToString()
		{
			return string.Concat(new object[]
			{
				"SubForm:",
				this.type_,
				",",
				this.err_method,
				",",
				this.err_line
			});
		}

		/// <summary>
		/// Clears the position and selection before storing the text. An empty button string
		/// becomes a single default label, so every dialog has at least one button.
		/// </summary>
		public void InitDialog(string text, string buttons)
		{
			this.x_ = 0;
			this.y_ = 0;
			this.select_ = 0;
			this.text_ = text;
			if (StringEx.Length(buttons) == 0)
			{
				buttons = "了解";
			}
			this.selectButtons_ = StringUtil.Split(buttons, "\t");
		}

		/// <summary>
		/// Type 1 is TYPE_DIALOG.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons)
		{
			SubForm subForm = new SubForm();
			subForm.type_ = 1;
			subForm.InitDialog(text, buttons);
			return subForm;
		}

		/// <summary>
		/// Passes an empty button string, so InitDialog supplies its single default button.
		/// </summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm result = SubForm.MakeDialog(text, string.Empty);
			return result;
		}

		/// <summary>
		/// The default selection is applied after MakeDialog, because InitDialog resets select_ to
		/// 0.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
		{
			SubForm subForm = SubForm.MakeDialog(text, buttons);
			subForm.select_ = defaultSelect;
			return subForm;
		}

		/// <summary>
		/// Builds a yes/no dialog first and then changes its type to 19, TYPE_NO_MYMENU, so its two
		/// buttons come from the dialog setup.
		/// </summary>
		public static SubForm MakeNoMymenu(string text)
		{
			SubForm subForm = SubForm.MakeDialog(text, "はい\tいいえ");
			subForm.type_ = 19;
			return subForm;
		}

		/// <summary>
		/// Type 16 is TYPE_WAIT, and the given count is stored in wait_.
		/// </summary>
		public static SubForm MakeWait(int wait)
		{
			SubForm subForm = new SubForm(16);
			subForm.wait_ = wait;
			return subForm;
		}

		/// <summary>
		/// Type 21 is TYPE_DIALOG_SYSTEM. The text comes from the shared system message table, and
		/// the substitution step runs only when an argument is given.
		/// </summary>
		public static SubForm MakeSystemDialog(int msg_id, string arg)
		{
			SubForm subForm = new SubForm(21);
			subForm.text_ = AppData.GetInstance().systemMsgs_[msg_id];
			if (arg != null)
			{
				subForm.text_ = StringUtil.Replace(subForm.text_, arg);
			}
			return subForm;
		}

		/// <summary>
		/// A talk message is tab-separated: field 0 is the character index, field 1 the next index,
		/// and every later field is one page. A message must therefore have at least three fields,
		/// or no page would exist for textAry_[0].
		/// </summary>
		public static SubForm MakeTalkForm(int msgId, string arg)
		{
			AppData appData = AppData.GetInstance();
			string text = AppData.talks_[msgId];
			int num = 0;
			string[] array;
			// In the English setting, messages 216 and 367 first get a currency amount (4000 and
			// 25 in the given units) put in. The caller's argument is applied afterwards.
			if (MyFormBase.En())
			{
				if (msgId == 216)
				{
					text = StringUtil.Replace(text, MyFormBase.YEN("円", 4000L));
				}
				else if (msgId == 367)
				{
					text = StringUtil.Replace(text, MyFormBase.YEN("万円", 25L));
				}
			}
			if (arg != null)
			{
				text = StringUtil.Replace(text, arg);
			}
			array = StringUtil.Split(text, "\t");
			num = JInteger.ParseInt(array[0]);
 
			SubForm subForm = new SubForm();
			subForm.talkArg_ = arg;
			subForm.type_ = 0;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			subForm.humanCharaIndex_ = num;
			subForm.nextIndex_ = JInteger.ParseInt(array[1]);
			// Copies every field after the first two, so a five-field message gives three pages.
			subForm.textAry_ = new string[array.Length - 2];
			JSystem.Arraycopy(array, 2, subForm.textAry_, 0, array.Length - 2);
			subForm.textIdx_ = 0;
			subForm.textLay_ = new TextLayout();
			// Both talk factories use the same box size, speed, colour and line spacing, so talk
			// windows look the same whichever way they are built.
			subForm.textLay_.SetSize(172f, 60f);
			subForm.textLay_.SetSpeed(3000);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			subForm.textLay_.SetLineSpace(4);
			subForm.textLay_.SetText(subForm.textAry_[subForm.textIdx_]);
			return subForm;
		}

		/// <summary>
		/// Builds a talk directly from text, where every tab-separated piece is a page and no
		/// header fields are parsed, so nextIndex_ is fixed at -1.
		/// </summary>
		public static SubForm MakeTalkForm(int characterIndex, string text, string arg)
		{
			if (arg != null)
			{
				text = StringUtil.Replace(text, arg);
			}
			SubForm subForm = new SubForm();
			subForm.talkArg_ = arg;
			subForm.type_ = 0;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			subForm.humanCharaIndex_ = characterIndex;
			subForm.nextIndex_ = -1;
			subForm.textAry_ = StringUtil.Split(text, "\t");
			subForm.textIdx_ = 0;
			subForm.textLay_ = new TextLayout();
			subForm.textLay_.SetSize(172f, 60f);
			subForm.textLay_.SetSpeed(3000);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			subForm.textLay_.SetLineSpace(4);
			subForm.textLay_.SetText(subForm.textAry_[subForm.textIdx_]);
			return subForm;
		}

		/// <summary>
		/// In the Japanese setting the argument is always substituted. Otherwise messages 69 to 72
		/// ignore arg and take an amount from SP_MONEY; for example, id 71 reads SP_MONEY[2], which
		/// is 100.
		/// </summary>
		public static SubForm MakeEvent(string var_event, string arg, int eventMsgId)
		{
			if (MyFormBase.Jp())
			{
				var_event = StringUtil.Replace(var_event, arg);
			}
			else if (eventMsgId == 69 || eventMsgId == 70 || eventMsgId == 71 || eventMsgId == 72)
			{
				var_event = StringUtil.Replace(var_event, MyFormBase.YEN("万円", (long)SubForm.SP_MONEY[eventMsgId - 69]));
			}
			else
			{
				var_event = StringUtil.Replace(var_event, arg);
			}
			// Each tab-separated entry must have the form id&text. The id part is parsed as an
			// integer and the part after the first split becomes the text.
			string[] array = StringUtil.Split(var_event, "\t");
			SubForm subForm = new SubForm();
			subForm.eventIds_ = new int[array.Length];
			subForm.eventTexts_ = new string[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				string[] array2 = StringUtil.Split(array[i], "&", false, false, false);
				subForm.eventIds_[i] = JInteger.ParseInt(array2[0]);
				subForm.eventTexts_[i] = array2[1];
			}
			subForm.type_ = 11;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			return subForm;
		}

		public static SubForm MakeNews(int id, string arg)
		{
			AppData appData = AppData.GetInstance();
			// After the argument is substituted, every "<po=m>" marker is removed before layout.
			string text = StringUtil.Replace(appData.newsTexts_[id], arg);
			text = StringUtil.Replace(text, "<po=m>", string.Empty);
			SubForm subForm = new SubForm();
			subForm.type_ = 15;
			subForm.x_ = 0;
			subForm.y_ = 0;
			subForm.select_ = 0;
			subForm.name_ = appData.newsTitles_[id];
			subForm.text_ = text;
			// The text is flushed right after being set so GetHeight reflects the full laid-out
			// text when the page count is computed.
			subForm.textLay_ = new TextLayout(false, true);
			subForm.textLay_.SetSize(159f, 106f);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			subForm.textLay_.SetLineSpace(6);
			subForm.textLay_.SetText(text);
			subForm.textLay_.Flush();
			subForm.page_ = 0;
			// Each line is counted as 18 units, and the line count is rounded up to pages of
			// NEWS_LINES. For example, height 120 gives 126/18 = 7 lines and (7+5)/6 = 2 pages,
			// while height 100 gives 5 lines and 1 page.
			subForm.pagesNum_ = ((subForm.textLay_.GetHeight() + 6) / 18 + 5) / 6;
			return subForm;
		}

		/// <summary>
		/// These colours are computed once when the type initializes. The public ones are not
		/// readonly, so any assignment changes them for every window.
		/// </summary>
		private static int SC_MAINMENU_SELECT = Graphics.GetColorOfRGB(250, 250, 250);

		private static int SC_MAINMENU_NOTSELECT = Graphics.GetColorOfRGB(98, 53, 8);

		public static int SC_WINDOW_TITLE = Graphics.GetColorOfRGB(250, 250, 250);

		public static int SC_WINDOW_BLACK = Graphics.GetColorOfRGB(92, 51, 31);

		public static int SC_WINDOW_WHITE = Graphics.GetColorOfRGB(255, 227, 217);

		public static int SC_WINDOW_RED = Graphics.GetColorOfRGB(255, 100, 25);

		public static int SC_WINDOW_BLUE = Graphics.GetColorOfRGB(0, 100, 255);

		public static int SC_WINDOW_SELECT = Graphics.GetColorOfRGB(255, 187, 76);

		public static int SC_WINDOW_GRAY = Graphics.GetColorOfRGB(156, 155, 155);

		public static readonly string[] TROPHY_NAME = new string[]
		{
			string.Empty,
			"小さい銅の",
			"銅の",
			"銀の",
			"金のｶｲﾛ"
		};

		private static readonly int[] anime_jobChange = new int[]
		{
			10,
			20,
			80,
			90,
			105
		};

		private static readonly int[] anime_menuProvide = new int[]
		{
			60,
			95,
			120
		};

		private static readonly int[] anime_menuProvide_fuki = new int[]
		{
			50,
			80,
			95
		};

		/// <summary>
		/// A single static Human shared by all windows, so whatever is written into it is visible
		/// to every instance.
		/// </summary>
		public static Human tempDisp_human = new Human();

		public static int FADE_TIME_V = 30;

		public static int FADE_TIME_WAIT = 40;

		public static int NEWOPEN_WAIT = 25;

		/// <summary>
		/// Two rows of four lines each. Some lines contain a &lt;0&gt; marker.
		/// </summary>
		private static readonly string[][] CLERKGO_MESSAGE = new string[][]
		{
			new string[]
			{
				"よくぞ選んでくれました。気合いを入れてがんばります!",
				"ここのｷｯﾁﾝは<0>にお任せください。",
				"料理といえば私、<0>でしょう。お任せください!",
				"とうとう私の出番ですね。一生懸命頑張ります!"
			},
			new string[]
			{
				"いちばんの笑顔で接客します。がんばります!",
				"ここのﾎｰﾙは<0>にお任せください。",
				"お客さんの笑顔をみるのが好きなので、ﾎｰﾙ頑張ります!",
				"とうとう私の出番ですね。一生懸命頑張ります!"
			}
		};

		public static readonly int[][] DLGSEL_TRECT = new int[][]
		{
			new int[]
			{
				-20,
				-20,
				40,
				40
			},
			new int[]
			{
				-20,
				-20,
				40,
				40
			}
		};

		public static readonly int[] ENEXPLAIN_POS = new int[]
		{
			20,
			104,
			200,
			73
		};

		/// <summary>
		/// Read only by MakeEvent, at eventMsgId minus 69, so its four entries line up with
		/// messages 69 to 72.
		/// </summary>
		private static int[] SP_MONEY = new int[]
		{
			25,
			50,
			100,
			35
		};

		private static readonly string[][] CLERKALL_TOPNAME = new string[][]
		{
			new string[]
			{
				"名前",
				"調理",
				"研究"
			},
			new string[]
			{
				"速度",
				"魅力",
				"月給"
			},
			new string[]
			{
				"今期勤務",
				"今期支払額"
			},
			new string[]
			{
				"ｽｷﾙ",
				"合計Lv",
				"配属"
			}
		};

		private static readonly int[] MENU_ICON = new int[]
		{
			0,
			1,
			5,
			2,
			3,
			4
		};

		/// <summary>
		/// Added element by element to the first WIDTH_DATA row to build the second.
		/// </summary>
		private static readonly int[] ADD_W = new int[]
		{
			20,
			6,
			0
		};

		/// <summary>
		/// The second row works out to 136, 82 and 88.
		/// </summary>
		private static int[][] WIDTH_DATA = new int[][]
		{
			new int[]
			{
				116,
				76,
				88
			},
			new int[]
			{
				SubForm.ADD_W[0] + 116,
				SubForm.ADD_W[1] + 76,
				SubForm.ADD_W[2] + 88
			}
		};

		/// <summary>
		/// Three slots, matching the width of each WIDTH_DATA row, all zero at start.
		/// </summary>
		private static int[] WIDTH = new int[3];

		private static Vector[] clerk_r = new Vector[5];

		private static readonly string[] GUESTINFO_EAT_MEM = new string[]
		{
			"食は細い",
			"ﾀﾞｲｴｯﾄ中",
			"一般的",
			"よく食べる",
			"大食いです",
			"かなり",
			"ﾌｰﾄﾞﾌｧｲﾀｰ",
			"世界一"
		};

		private static readonly string[] GUESTINFO_FRIEND_MEM = new string[]
		{
			"少ない",
			"募集中",
			"普通",
			"多い",
			"みんな"
		};

		private static readonly string[][] GUESTINFO_EVA_MEM = new string[][]
		{
			new string[]
			{
				"健康に気を使ってます。",
				"健康に気を使ってます。",
				"健康が一番と気づきました。"
			},
			new string[]
			{
				"頭がよくなりたいです。",
				"最近頭を使ってないですね。",
				"まだまだ頭を使いたいです。"
			},
			new string[]
			{
				"歯ごたえが大事です。",
				"食感にこだわってます。",
				"食感で満足します。"
			},
			new string[]
			{
				"香りにひかれます。",
				"香りはやっぱり大事。",
				"香りがいいと落ち着きます。"
			},
			new string[]
			{
				"豪華なのがいい。",
				"ゴージャスなのがいい。",
				"見栄えがいいと興奮します。"
			},
			new string[]
			{
				"山もり食べたい。",
				"とにかくﾎﾞﾘｭｰﾑですよ。",
				"大盛ｸﾞﾙﾒがいいですね。"
			},
			new string[]
			{
				"珍しければ食べてみたい。",
				"珍しいものが好きです。",
				"珍しいものが好きです。"
			},
			new string[]
			{
				"ｶﾘｽﾏって響きいいよね。",
				"なにごともｶﾘｽﾏ性です。",
				"ｶﾘｽﾏっておいしいですね。"
			}
		};

		/// <summary>
		/// One duration for each CLEARPOINT_MODE value, in order. The last mode, END, gets 9999, by
		/// far the largest.
		/// </summary>
		public static readonly int[] CLEARPOINT_ANIMETIME = new int[]
		{
			75,
			75,
			45,
			45,
			65,
			45,
			65,
			9999
		};

		public int clearPoint_mode;

		public int clearPoint_cnt;

		public int clearPoint_index;

		public long clearPoint_score;

		public long clearPoint_highScore;

		private KeyboardForm keyboard_;

		private static int fontSize = 12;

		/// <summary>
		/// These explain-state counters are static, so all windows share one state and one count.
		/// </summary>
		private static int enExplainDispCnt = 0;

		public static int enExplainState_ = 0;

		public static int enExplainStateCnt_ = 0;


		private static readonly string[] MENU_STR = new string[]
		{
			"料理ﾒﾆｭｰ",
			"経営計画",
			"食材の購入",
			"店員編成",
			"情報を見る",
			"ｼｽﾃﾑを設定",
			"ﾒﾆｭｰ開発",
			"ﾒﾆｭｰｾｯﾄ",
			"店舗情報",
			"周辺地域",
			"ﾚｼﾋﾟ辞典",
			"客層一覧",
			"店員一覧",
			"セーブ",
			"設定変更",
			"遊び方",
			"ハイスコア",
			"ｹﾞｰﾑ終了",
			"食材探し",
			"続きから",
			"最初から",
			"削除する",
			"タイトルへ"
		};

		/// <summary>
		/// Each setting index is one more than the one before, so REPORT to ORIENTATION run from 0
		/// to 5 and index CONFIG_NAMES, CONFIG_VALUE_NAMES, CONFIG_VALUES and CONFIG_VALUE_MAX.
		/// </summary>
		internal static readonly int CONFIG_REPORT = 0;

		internal static readonly int CONFIG_QUALITY = CONFIG_REPORT + 1;

		internal static readonly int CONFIG_SPEED = CONFIG_QUALITY + 1;

		internal static readonly int CONFIG_BGM = CONFIG_SPEED + 1;

		internal static readonly int CONFIG_SE = CONFIG_BGM + 1;

		internal static readonly int CONFIG_ORIENTATION = CONFIG_SE + 1;

		internal static readonly string[] CONFIG_NAMES = new string[]
		{
			"収支報告",
			"画面",
			"ｽﾋﾟｰﾄﾞ",
			"BGM",
			"効果音",
			"画面回転"
		};

		/// <summary>
		/// BGM and SE have no value names, and CONFIG_VALUE_MAX gives them 6 instead of the 2 used
		/// by the two-choice settings.
		/// </summary>
		internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][]
		{
			new string[]
			{
				"ON",
				"OFF"
			},
			new string[]
			{
				"描画優先",
				"速度優先"
			},
			new string[]
			{
				"高速",
				"普通"
			},
			new string[0],
			new string[0],
			new string[]
			{
				"自動",
				"固定"
			}
		};

		/// <summary>
		/// Each value is 65536 more than the one before, from 393216 to 655360, and then the step
		/// doubles to 786432. The English table adds 720896 in that gap.
		/// </summary>
		internal static readonly int[] CONFIG_VALUES = new int[]
		{
			393216,
			458752,
			524288,
			589824,
			655360,
			786432
		};

		internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[]
		{
			false,
			true,
			true,
			false,
			false,
			false,
			false
		};

		internal static readonly int[] CONFIG_VALUE_MAX = new int[]
		{
			2,
			2,
			2,
			6,
			6,
			2
		};

		/// <summary>
		/// The English setting list puts CURRENCY at 5, which moves ORIENTATION to 6.
		/// </summary>
		internal static readonly int CONFIG_EN_REPORT = 0;

		internal static readonly int CONFIG_EN_QUALITY = CONFIG_EN_REPORT + 1;

		internal static readonly int CONFIG_EN_SPEED = CONFIG_EN_QUALITY + 1;

		internal static readonly int CONFIG_EN_BGM = CONFIG_EN_SPEED + 1;

		internal static readonly int CONFIG_EN_SE = CONFIG_EN_BGM + 1;

		internal static readonly int CONFIG_EN_CURRENCY = CONFIG_EN_SE + 1;

		internal static readonly int CONFIG_EN_ORIENTATION = CONFIG_EN_CURRENCY + 1;

		internal static readonly string[] CONFIG_EN_NAMES = new string[]
		{
			"収支報告",
			"画面",
			"ｽﾋﾟｰﾄﾞ",
			"BGM",
			"効果音",
			"通貨単位",
			"画面回転"
		};

		internal static readonly string[][] CONFIG_EN_VALUE_NAMES = new string[][]
		{
			new string[]
			{
				"ON",
				"OFF"
			},
			new string[]
			{
				"描画優先",
				"速度優先"
			},
			new string[]
			{
				"高速",
				"普通"
			},
			new string[0],
			new string[0],
			new string[]
			{
				"円",
				"ドル"
			},
			new string[]
			{
				"自動",
				"固定"
			}
		};

		internal static readonly int[] CONFIG_EN_VALUES = new int[]
		{
			393216,
			458752,
			524288,
			589824,
			655360,
			720896,
			786432
		};

		internal static readonly bool[] CONFIG_EN_VALUE_REVERSE = new bool[]
		{
			false,
			true,
			true,
			false,
			false,
			false,
			false
		};

		internal static readonly int[] CONFIG_EN_VALUE_MAX = new int[]
		{
			2,
			2,
			2,
			6,
			6,
			2,
			2
		};

		private Vector getGuestMem_v = new Vector();

	}
}
