/*
 * Loads one store's layout from a text definition into a grid of map chips, a graph of move nodes
 * and a set of table (SetMath) nodes. From these it derives screen and global positions, edge
 * costs, queue-line segments, an ordered list of clerk nodes and kitchen animation anchors. Each
 * Update call checks free seats for queued customers, updates every table, steps the automatic
 * door, sends clerks home or back to work, redirects entrance-queue customers once queue time ends
 * and advances kitchen timers. The draw methods do not paint directly; they push chips and
 * overlays into the app's game-object list with a depth value. Deserialize rebuilds the map
 * through Init before reading saved state, and Deserialize2 must run afterwards to turn saved
 * human ids back into queue entries.
 */
namespace game
{
	using System;
	using java.util;
	using Graphics = bririlin.unity.ui.Graphics;
	using Canvas = bririlin.unity.ui.Canvas;
	using Seb = bririlin.unity.ui.Seb;
	using GameForm = form.GameForm;
	using AppData = main.AppData;
	using Store = data.Store;
	using ChipModel = data.ChipModel;
	using FurnitureSet = data.FurnitureSet;
	using PlayerData = data.PlayerData;
	using JarInflater = bririlin.unity.util.JarInflater;
	using RecordStore = bririlin.unity.io.RecordStore;
	using BitUtil = bririlin.unity.util.BitUtil;
	using Log = bririlin.unity.util.Log;
	using StreamUtil = bririlin.unity.util.StreamUtil;
	using StringUtil = bririlin.unity.util.StringUtil;
	using Vector3D = bririlin.unity.m3d4.util3d.Vector3D;
	using JTool = java.util.JTool;
	
	using InputStream = java.io.InputStream;
	using OutputStream = java.io.OutputStream;
	using JInteger = java.lang.JInteger;
	using JMath = java.lang.JMath;
	
	/// <summary>
	/// One instance per store: the constructor keeps its argument as nowStoreIndex, and that index
	/// selects the store's humans, clerks, dishes and coordinate conversions throughout.
	/// </summary>
	public class Map
	{
		//------------------------------------------
		//  フィールド
		//------------------------------------------
		private AppData apdat_;
		
		private Canvas canvas_;
		
		private PlayerData p_data;
		
		public const int BASE_IMG_W = 60;
		
		public const int BASE_IMG_H = 29;
		
		public const int STEP_W = 30;
		
		public const int STEP_H = 15;
		
		public const int PS_HUMAN_OFF = 4; // player_human出現座標オフセット
		
		//
		//  状態
		//
		public int nowStoreIndex;
		
		//
		//  データ
		//
		public MapChip[][] mapchips_ = new MapChip[0][];
		
		/// <summary>
		/// Stays -1 until LoadMap parses the first line of the definition; MAP_HEIGHT comes from
		/// the second line.
		/// </summary>
		public int MAP_WIDTH = - 1;
		
		public int MAP_HEIGHT = - 1;
		
		/// <summary>
		/// Only written by Serialize and read back by Deserialize.
		/// </summary>
		public int loadMap_id;
		
		/// <summary>
		/// Door opening amount: 0 means fully open and AUTODOOR_TIME means fully closed.
		/// Proc_autoDoor moves it by one per call, and the door drawing interpolates between the
		/// AUTODOOR_PARAM rows by this value.
		/// </summary>
		public int autoDoor_cnt;
		/// <summary>
		/// Number of Update calls spent in the OPEN state; at 14 the door starts closing. It is
		/// reset to 0 when opening finishes.
		/// </summary>
		public int autoDoor_cntWait;
		/// <summary>
		/// Holds one of the AUTODOOR_STATE_* values.
		/// </summary>
		public int autoDoor_state;
		/// <summary>
		/// Bit set of the FLG_* constants below; saved and restored together with the door fields.
		/// </summary>
		public int flag_;
		
		public const int FLG_CUSTOMER_INSTORE = 1; // 店内に客がいるか
		public const int FLG_RETURN_CLERK = 2; // 店員を帰宅させるかどうか
		public const int FLG_SHUTTER = 4; // 店頭シャッターが閉まっているかどうか
		
		/// <summary>
		/// Set to true by Init after the map is loaded.
		/// </summary>
		public bool loading_;
		
		/// <summary>
		/// Nodes in definition order. Edges, table links and ln_pair all refer to nodes by their
		/// index in this array.
		/// </summary>
		public MoveNode[] move_node;
		
		/// <summary>
		/// Table nodes in definition order; ChInSetMath and GetSetMathObj use these indices as
		/// table ids.
		/// </summary>
		public SetMath[] setmath_node;

		
		/// <summary>
		/// Camera values are the last four numbers of the node line; camera_topY is stored negated.
		/// </summary>
		public int camera_leftX;
		
		public int camera_topY;
		
		public int camera_w;
		
		public int camera_h;
		
		public Vector cache_;
		
		//
		//  描画ワーク
		//
		public bool update_ = true;
		
		public Vector node = new Vector();
		
		/// <summary>
		/// Screen position of the door chip plus a fixed pixel offset, set in LoadMap and compared
		/// with customers' screen positions in Proc_autoDoor.
		/// </summary>
		public int[] autoDoor_screenPos = new int[2];
		
		/// <summary>
		/// PROPERTY_NORMAL nodes reachable from the dish pickup point, sorted by walking cost.
		/// Built by SetClerkMoveNodes and handed out by reference through GetMoveNodeInStore.
		/// </summary>
		public Vector clerkMoveNodes = new Vector();
		
		/// <summary>
		/// Scratch coordinate arrays shared by the draw and setup methods so they avoid per-call
		/// allocation; any call that uses one overwrites what the last call left there.
		/// </summary>
		private int[] screen_pos = new int[2];
		
		private int[] camera_pos = new int[2];
		
		private int[] camera_pos_staticRender = new int[2];
		
		private int[] screen_pos2 = new int[2];
		
		private int[] camera_pos2 = new int[2];
		
		private int[] out_dispPos = new int[2];
		
		private int[] out_dispPos2 = new int[2];
		
		/// <summary>
		/// Result list of GetMoveNodeFromProperty and GetShuffleMoveNode. The same Vector is
		/// cleared and refilled on every call, so a caller must finish with it or copy it before
		/// the next lookup.
		/// </summary>
		private Vector temp_v = new Vector();
		
		/// <summary>
		/// Array returned by GetMoveNodeOnTable; it is reused, so its contents change with the next
		/// call.
		/// </summary>
		private MoveNode[] temp_mn = new MoveNode[2];
		
		/// <summary>
		/// Ids of entrance-queue humans that SetChSeatHuman matched to a free table, or -1 for an
		/// empty slot.
		/// </summary>
		public int[] chSeatHuman = new int[3]; // 入店直後の席に座る客（最大３名
		
		//
		//  タイプセット定数
		//
		public static int[] TEMP_USETIME_MIN = new int[]{- 1, - 1, - 1};
		
		public static int[] TEMP_USETIME_MAX = new int[]{- 1, - 1, - 1};
		
		public static int FLG_DISP_TABLEUSETIME = 1; // 座席利用時間を表示する
		
		//
		//  玄関と自動ドアの定数
		//
		public static int AUTODOOR_TIME = 6;
		
		/// <summary>
		/// Pixel offsets for the door panels: rows 0 and 1 are the left panel at count 0 and at
		/// AUTODOOR_TIME, rows 2 and 3 the right panel. Rows 1 and 3 are also used as-is while the
		/// shutter is down.
		/// </summary>
		public static int[][] AUTODOOR_PARAM = new int[][]{new int[]{29, 29}, new int[]{43, 23}, new int[]{42, 22}, new int[]{30, 30}};
		
		/// <summary>
		/// The door cycles OPEN, CLOSING, CLOSE, OPENING. CLOSING and CLOSE behave the same in
		/// Proc_autoDoor except that CLOSING turns into CLOSE once the count reaches AUTODOOR_TIME.
		/// </summary>
		public static int AUTODOOR_STATE_OPEN = 0;
		
		public static int AUTODOOR_STATE_CLOSING = 1;
		
		public static int AUTODOOR_STATE_CLOSE = 2;
		
		public static int AUTODOOR_STATE_OPENING = 3;
		
		//
		//  キャッシュルートの種類
		//
		public const int CR_CUST_APPEAR = 0;
		public const int CR_CUST_ENTRANC = 1;
		public const int CR_CUST_REGI = 2;
		public const int CR_CUST_DISH = 3;
		public const int CR_CUST_NORMAL = 4;
		public const int CR_CLERK_NORMAL = 5;
		public const int CR_CLERK_REGI = 6;
		public const int CR_CLERK_KITCHEN = 7;
		public const int CR_CLERK_RETURN = 8;
		public const int CR_CLERK_AUTODOOR = 9;
		public const int CR_END = 10;
		
		/// <summary>
		/// Per-kind lists of cached routes. Each entry is an int[] of node ids whose first and last
		/// entries identify the route. The lists are recreated on every Init.
		/// </summary>
		public Vector[] chasheRoute;
		
		//
		//  厨房アニメーション
		//
		private int[][][] mapchip_spos;
		
		/// <summary>
		/// Per-cell pair built in LoadMap from the chip sprite's height. Slot 0 is how far half the
		/// padded height exceeds BASE_IMG_H, negated; slot 1 is half that height.
		/// </summary>
		private int[][][] mapchip_imgH;
		
		/// <summary>
		/// Index k holds the global positions of every chip carrying kitchen animation kind k, in
		/// grid scan order. The matching kitanime_address list holds each position's cell address
		/// as row * width + column.
		/// </summary>
		public Vector[] kitanime_pos;
		public Vector[] kitanime_address;
		/// <summary>
		/// Running kitchen animations, each an int[] laid out by the KITANI_TASK_* indices.
		/// </summary>
		public Vector kitanime_task;

		// フライパン
		// 皿洗い
		// 水道
		// 野菜切り
		// 資材
		// 配膳
		public const int KITANIME_FLYPAN = 0;
		public const int KITANIME_PAN = 1;
		public const int KITANIME_WATER = 2;
		public const int KITANIME_VEGETABLE = 3;
		public const int KITANIME_PACK = 4;
		public const int KITANIME_LAST = 5;
		public const int KITANIME_MAX = 6;

		/// <summary>
		/// Per-kind pixel offset for kitchen overlays; Draw_mapChip adds the first value to x and
		/// subtracts the second from y.
		/// </summary>
		public static int[][] kitanime_ospos = new int[][]{new int[]{- 2, - 1}, new int[]{- 13, 6}, new int[]{3, 0}, new int[]{- 14, - 5}, new int[]{14, 10}, new int[]{13, 9}};

		/// <summary>
		/// Slot indices inside a kitchen task array. SetKitAnimeData builds four-slot tasks, and
		/// Draw_mapChip reads KITANI_TASK_PACKNUM only for KITANIME_PACK tasks.
		/// </summary>
		public const int KITANI_TASK_ID = 0;
		public const int KITANI_TASK_INDEX = 1;
		public const int KITANI_TASK_ADDRESS = 2;
		public const int KITANI_TASK_TIME = 3;
		public const int KITANI_TASK_PACKNUM = 4;
		
		/// <summary>
		/// Task time at or above which a pan is drawn with state 0 instead of 1. Pan tasks start at
		/// this value, and Update forces every task to it once closing time is reached.
		/// </summary>
		public const int KITANI_PANOUT_T = 1000;
		
		/// <summary>
		/// Key-frame end times per animation; the last entry of each row is that animation's full
		/// length, as used by GetKitAnimeIndex.
		/// </summary>
		private static readonly int[][] kitAnime = new int[][]{new int[]{8, 12, 16, 20, 23, 26, 29, 32, 36, 40}, new int[]{8, 14, 20, 26}, new int[]{4, 8}, new int[]{4, 8}, new int[]{10, 20, 30, 40, 50, 60, 70, 80}};
		
		//
		//  共通
		//
		public static int FLG_DEBUG_LINE_AND_POINT = 0;
		
		/// <summary>
		/// Global-space step per map address, measured from address (0,0) to (1,1) in LoadMap. The
		/// field is static, so the map loaded most recently sets it for all maps.
		/// </summary>
		public static int STEP_GW = 0;
		
		public static int STEP_GH = 0;
		
		/// <summary>
		/// Not read inside this class.
		/// </summary>
		public static int PROCESSION_MAX = 20;
		
		public const int PACK_T = 10;
		
		public const int PACK_NUM = 8;
		
		//
		//  外周部分
		//
		public static int[] OUTMAPCHIPID = new int[]{17, 11, 32, 1, 0};
		public static int outMapchipId_ = 0;
		public static string[] OUTMAPCHIP_NAME = new string[]{"木", "しば", "建物", "道１", "道２"};
		
		/// <summary>
		/// Added to the camera-space y of chips queued by Draw_offscreen to form their depth value.
		/// </summary>
		public static int OFFSCREEN_DEPTH_OFF = - 500;
		
		//
		//  店内ライン関連
		//
		private static Vector hitList = new Vector();
		
		/// <summary>
		/// Target length of one queue step in global units, passed to GameUtil.RateChA and RateChB
		/// when SetProcesstionData builds step vectors.
		/// </summary>
		public static int PROCESSION_DIS = 800;

		public const int PROCESSTION_MODE_ENTRANCE = 0;
		public const int PROCESSTION_MODE_REGI = 1;
		
		public static readonly string[] cmaphchip_logo = new string[]{"_a", "_b", "_c", "_d", "_e", "_f", "_g", "_h", "_i", "_j", "_k", "_l", "_m"};
		
		/// <summary>
		/// Inclusive address range [minX, minY, maxX, maxY] set by SetDispRectAddress and scanned
		/// by the chip draw methods; it is static and shared by all maps.
		/// </summary>
		public static int[] DISP_RECT = new int[4];
		
		public static int[][] DISP_RECT_ADDRESS = JTool.MakeArray<int[][]>(new int[]{4, 2});
		
		private static int[][] DISP_RECT_SPOS = JTool.MakeArray<int[][]>(new int[]{4, 2});
		
		/// <summary>
		/// Human ids read by Deserialize. They wait here until Deserialize2 can resolve them into
		/// Human objects.
		/// </summary>
		private int[] ps_ent_hId;
		private int[] ps_regi_hId;
		
		/// <summary>
		/// Humans waiting at the entrance, in queue order; ps_regi is the same for the register
		/// queue.
		/// </summary>
		public Vector ps_entrance = new Vector();
		
		public Vector ps_regi = new Vector();
		
		/// <summary>
		/// One entry per queue segment: a Vector3D[] of {start, end, step}. ps_regi_pos has the
		/// same layout for the register queue.
		/// </summary>
		public Vector ps_ent_pos = new Vector();
		
		/// <summary>
		/// Parallel to ps_ent_pos: int[] {capacity in steps, start node INFO_ID, end node INFO_ID}.
		/// </summary>
		public Vector ps_ent_param = new Vector();
		
		public Vector ps_regi_pos = new Vector();
		
		public Vector ps_regi_param = new Vector();
		
		/// <summary>
		/// Leaves every singleton reference and array null; only the map_id constructor prepares
		/// the instance for Init.
		/// </summary>
		public Map()
		{
		}
		
		/// <summary>
		/// Fetches the shared AppData, Canvas and PlayerData instances; Init must still be called
		/// before the map can be used.
		/// </summary>
		public Map(int map_id)
		{
			nowStoreIndex = map_id;
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			cache_ = new Vector();
			p_data = PlayerData.GetInstance();
		}
		
		/// <summary>
		/// マップデータをストリームに書き込む. </summary>
		/// <param name="os"> </param>
		/// <exception cref="IOException"> </exception>
		public virtual void  Serialize(OutputStream os)
		{
			// The write order here must match Deserialize exactly: store index, loadMap_id,
			// entrance queue, register queue, the three door values, flag_, then each table.
			StreamUtil.WriteInt(os, nowStoreIndex);
			StreamUtil.WriteInt(os, loadMap_id);
			
			StreamUtil.WriteInt(os, ps_entrance.Size());
			{
				Human human;
				for (int wk = 0; wk < ps_entrance.Size(); wk++)
				{
					human = (Human) ps_entrance.ElementAt(wk);
					// Ids are written as 16-bit shorts, one per queued human, after the queue
					// length.
					StreamUtil.WriteShort(os, (short) human.id);
				}
			}
			
			StreamUtil.WriteInt(os, ps_regi.Size());
			{
				Human human;
				for (int wk = 0; wk < ps_regi.Size(); wk++)
				{
					human = (Human) ps_regi.ElementAt(wk);
					StreamUtil.WriteShort(os, (short) human.id);
				}
			}
			
			StreamUtil.WriteInt(os, autoDoor_cnt);
			StreamUtil.WriteInt(os, autoDoor_cntWait);
			StreamUtil.WriteInt(os, autoDoor_state);
			StreamUtil.WriteInt(os, flag_);
			
			// The table count is not written; Deserialize relies on the rebuilt map having the
			// same number of tables, in the same order.
			for (int wk = 0; wk < setmath_node.Length; wk++)
			{
				setmath_node[wk].Serialize(os, nowStoreIndex);
			}
		}
		
		/// <summary>
		/// ストリームからマップデータを復元. </summary>
		/// <param name="stream"> </param>
		/// <exception cref="IOException"> </exception>
		public virtual void  Deserialize(InputStream stream)
		{
			// The store index is read first because it selects which definition Init loads. The
			// map structure is rebuilt from packaged data rather than from the stream.
			nowStoreIndex = StreamUtil.ReadInt(stream);
			int kakuchou = p_data.now_store[nowStoreIndex].extend_num;
			// The definition file is taken from a compressed archive record and chosen by the
			// store's current extension level, so an extended store reloads its extended layout.
			byte[] bin = RecordStore.ReadRecord(1, 4);
			JarInflater jar = new JarInflater(bin);
			System.String source = java.lang.JString.New(jar.GetData(p_data.now_store[nowStoreIndex].init_fileName[kakuchou] + ".gmap"));
			Init(source, p_data.now_store[nowStoreIndex]);
			
			// Fields after Init are read in the same order Serialize wrote them. Init resets the
			// door, and the door values read below overwrite that reset.
			loadMap_id = StreamUtil.ReadInt(stream);
			
			int num = StreamUtil.ReadInt(stream);
			
			// Only ids are stored here; queue membership becomes Human references in Deserialize2
			// once humans have been restored.
			ps_ent_hId = new int[num];
			for (int wk = 0; wk < num; wk++)
			{
				ps_ent_hId[wk] = StreamUtil.ReadShort(stream);
			}
			num = StreamUtil.ReadInt(stream);
			
			ps_regi_hId = new int[num];
			for (int wk = 0; wk < num; wk++)
			{
				ps_regi_hId[wk] = StreamUtil.ReadShort(stream);
			}
			
			autoDoor_cnt = StreamUtil.ReadInt(stream);
			autoDoor_cntWait = StreamUtil.ReadInt(stream);
			autoDoor_state = StreamUtil.ReadInt(stream);
			flag_ = StreamUtil.ReadInt(stream);
			
			for (int wk = 0; wk < setmath_node.Length; wk++)
			{
				setmath_node[wk].Deserialize(stream);
			}
		}
		
		/// <summary>
		/// ストリームからマップデータを復元（アプリ復帰時）. </summary>
		/// <param name="map_id"> </param>
		public virtual void  Deserialize2(int map_id)
		{
			// Resolves the saved queue ids against this store's current humans, keeping the saved
			// order. An id with no matching human is dropped, and the first match ends each inner
			// search.
			java.util.Vector humans_v = apdat_.hm.GetHumans_s(map_id);
			
			// Clears both queues first, so calling this twice does not duplicate entries.
			if (ps_entrance.Size() > 0)
			{
				ps_entrance.RemoveAllElements();
			}
			
			if (ps_regi.Size() > 0)
			{
				ps_regi.RemoveAllElements();
			}
			
			{
				for (int i = 0; i < ps_ent_hId.Length; i++)
				{
					for (int wk = 0; wk < humans_v.Size(); wk++)
					{
						Human human = (Human) humans_v.ElementAt(wk);
						if (ps_ent_hId[i] == human.id)
						{
							ps_entrance.AddElement(human);
							break;
						}
					}
				}
			}

			{
				for (int i = 0; i < ps_regi_hId.Length; i++)
				{
					for (int wk = 0; wk < humans_v.Size(); wk++)
					{
						Human human = (Human) humans_v.ElementAt(wk);
						if (ps_regi_hId[i] == human.id)
						{
							ps_regi.AddElement(human);
							break;
						}
					}
				}
			}
			
			// Tables also resolve their own saved references now that humans exist.
			for (int wk = 0; wk < setmath_node.Length; wk++)
			{
				setmath_node[wk].Deserialize2(map_id);
			}
		}
		
		/// <summary>
		/// マップの初期化. </summary>
		/// <param name="source"> 定義データ </param>
		/// <param name="store"> 店舗データ </param>
		public virtual void  Init(System.String source, Store store)
		{
			//  読み込み
			LoadMap(source, store);
			//  状態リセット
			loading_ = true;
			// The door starts in the OPEN state; Proc_autoDoor moves it to CLOSING after
			// autoDoor_cntWait reaches 14.
			autoDoor_cnt = AUTODOOR_TIME;
			autoDoor_state = AUTODOOR_STATE_OPEN;
			//  キャッシュルートの初期化
			chasheRoute = new Vector[10];
			for (int i = 0; i < chasheRoute.Length; i++)
			{
				chasheRoute[i] = new Vector();
			}
			// Static table with one {x, y} pair per entry of apdat_.changeChipModels_, reallocated
			// on every Init.
			mapChip_offset = JTool.MakeArray<int[][]>(new int[]{apdat_.changeChipModels_.Length, 2});
		}
		
		
		/// <summary>
		/// マップの更新
		/// 
		/// 入口ドアのみマップ毎の処理なので、Update()から呼ぶ
		/// </summary>
		public virtual void  Update()
		{
			// Seat matching runs first, so queued customers see this call's free tables before the
			// tables update.
			ChExistProcessAndFreeTable();
			
			for (int i = 0; i < setmath_node.Length; i++)
			{
				setmath_node[i].Update(nowStoreIndex);
			}
			
			Proc_autoDoor();
			
			// Recomputed on every call: the flag is cleared and then set again if any human of
			// this store has bit 32 set in its flag_.
			flag_ = BitUtil.Off(flag_, FLG_CUSTOMER_INSTORE);
			java.util.Vector humans = apdat_.hm.GetHumans_s(nowStoreIndex);
			for (int wk = 0; wk < humans.Size(); wk++)
			{
				Human human = (Human) humans.ElementAt(wk);
				if (BitUtil.Check(human.flag_, 32))
				{
					flag_ = BitUtil.On(flag_, FLG_CUSTOMER_INSTORE);
					break;
				}
			}

			// Clerks are sent home only once: when they have not yet been sent, no customer is
			// inside, and the game is outside both business hours and daytime.
			if ((!BitUtil.Check(flag_, FLG_RETURN_CLERK)) && (!BitUtil.Check(flag_, FLG_CUSTOMER_INSTORE)))
			{
				if ((!apdat_.frmGame_.ChBusinessHour()) && (!apdat_.frmGame_.ChDaytime()))
				{
					bool ok = true;
					// Counts clerks with job_info 1 seen so far, including the current one, and
					// passes the count along. For example, the second such clerk in the list
					// receives 2.
					int kit_address_movenum = 0;
					java.util.Vector clerk_v = apdat_.hm.GetClerks_s(nowStoreIndex);
					for (int wk = 0; wk < clerk_v.Size(); wk++)
					{
						Human clerk = (Human) clerk_v.ElementAt(wk);
						if (clerk.job_info == 1)
						{
							kit_address_movenum++;
						}
						
						// Clerks already in state 33 are skipped and do not clear ok.
						if (clerk.state == 33)
						{
							continue;
						}
						bool ret = clerk.Proc_returnWork(kit_address_movenum);
						
						if (!ret)
						{
							ok = false;
						}
					}
					
					// もし、店員全員の帰宅処理が終わったらフラグをONにして以後、チェックしないようにする
					if (ok)
					{
						flag_ = BitUtil.On(flag_, FLG_RETURN_CLERK);
						// The sound plays only when this map is the store currently shown.
						if (nowStoreIndex == apdat_.GetNowStoreIndex())
						{
							apdat_.PlaySe(11);
						}

						// 資材アニメを消す
						for (int wk = kitanime_task.Size() - 1; wk >= 0; wk--)
						{
							int[] task = (int[])kitanime_task.ElementAt(wk);
							if (task[0] == KITANIME_PACK)
							{
								kitanime_task.RemoveElementAt(wk);
							}
						}
					}
				}
			}
			
			// Mirror of the closing block: during daytime each clerk not in state 34 runs
			// Proc_goingWork, and the return flag clears once all of them report done.
			if (BitUtil.Check(flag_, FLG_RETURN_CLERK) && apdat_.frmGame_.ChDaytime())
			{
				bool ok = true;
				int kit_address_movenum = 0;
				java.util.Vector clerk_v = apdat_.hm.GetClerks_s(nowStoreIndex);
				for (int wk = 0; wk < clerk_v.Size(); wk++)
				{
					Human clerk = (Human) clerk_v.ElementAt(wk);
					if (clerk.job_info == 1)
					{
						kit_address_movenum++;
					}
					
					if (clerk.state == 34)
					{
						continue;
					}
					bool ret = clerk.Proc_goingWork(kit_address_movenum);
					
					if (!ret)
					{
						ok = false;
					}
				}
				
				// もし、店員全員の出勤処理が終わったらフラグをOFFにする
				if (ok)
				{
					flag_ = BitUtil.Off(flag_, FLG_RETURN_CLERK);
				}
			}
			
			// When queue time is over, each entrance-queue leader or lone customer is pointed at
			// the two nearest appear nodes and switched to state 9. Group members other than the
			// leader are skipped here.
			if ((!apdat_.frmGame_.ChCustomerProcessionTime()) && ps_entrance.Size() > 0)
			{
				for (int wk = 0; wk < ps_entrance.Size(); wk++)
				{
					Human player_human = (Human) ps_entrance.ElementAt(wk);
					if ((player_human.group != null) && (player_human.group.leader.id != player_human.id))
						continue;

					player_human.ClearScript();

					// The result is temp_v, so nodes removed below leave only this shared list and
					// do not change the map.
					int serch_target = MoveNode.PROPERTY_LINENODE_APPEAR;
					
					// k only advances when a node is kept. Removing a node with ln_older 1 shifts
					// the next node into index k.
					Vector moveNodes_temp = GetMoveNodeFromProperty(serch_target, false);
					int k = 0;
					while (true)
					{
						if (moveNodes_temp.Size() == 0)
							break;
						if (k >= moveNodes_temp.Size())
							break;

						MoveNode node = (MoveNode) moveNodes_temp.ElementAt(k);
						if (node.ln_older == 1)
						{
							moveNodes_temp.RemoveElement(node);
							continue;
						}

						// 出現地点と各出現ノードとの距離でコスト計算
						node.cost = (int) ((node.global_pos.x_ - player_human.pos.x_) * (node.global_pos.x_ - player_human.pos.x_) + (node.global_pos.z_ - player_human.pos.z_) * (node.global_pos.z_ - player_human.pos.z_) * 100);
						k++;
					}
					
					// Exchange sort into ascending cost, so index 0 is the nearest node and index
					// 1 the second nearest.
					for (int i = 0; i < moveNodes_temp.Size() - 1; i++)
					{
						for (int j = moveNodes_temp.Size() - 1; j > i; j--)
						{
							MoveNode node1 = (MoveNode) moveNodes_temp.ElementAt(i);
							MoveNode node2 = (MoveNode) moveNodes_temp.ElementAt(j);
							if (node2.cost < node1.cost)
							{
								moveNodes_temp.SetElementAt(node2, i);
								moveNodes_temp.SetElementAt(node1, j);
							}
						}
					}
					
					// The code reads entries 0 and 1, so at least two appear nodes with ln_older
					// other than 1 must exist.
					int p1 = 0;
					player_human.moveNode_p1 = (MoveNode) moveNodes_temp.ElementAt(p1);
					player_human.moveNode_p2 = (MoveNode) moveNodes_temp.ElementAt(1 - p1);
					
					player_human.AddCommandChangeState(9);
					
					// Bubble delay for type 7; a bubble is registered when GameUtil.Random(2000)
					// falls below Human.ef_fukiRate[7].
					int fukiTime = GameUtil.Random(20) + 10;
					// After each registered bubble the delay is rolled again, so the leader and
					// each group member get separate delays.
					if (GameUtil.Random(2000) < Human.ef_fukiRate[7])
					{
						player_human.Proc_registFukidashi(fukiTime, 7, (GameUtil.Random(Human.ef_fukiMessage[7].Length)));
						fukiTime = GameUtil.Random(20) + 10;
					}
					

					{
						// Every group member gets an independent chance of a bubble of the same
						// type.
						if (player_human.group != null)
						{
							// グループがいる場合
							for (int j = 0; j < player_human.group.sub.Length; j++)
							{
								if (GameUtil.Random(2000) < Human.ef_fukiRate[7])
								{
									player_human.group.sub[j].Proc_registFukidashi(fukiTime, 7, (GameUtil.Random(Human.ef_fukiMessage[7].Length)));
									fukiTime = GameUtil.Random(20) + 10;
								}
							}
						}
					}
				}
			}
			
			{
				// Each kitchen task's timer grows by one per Update. Once game seconds divided by
				// 6 reach GameForm.CLOSE_TIME, every timer is pinned to KITANI_PANOUT_T, and pans
				// draw in their unused state.
				int now_sec = apdat_.frmGame_.GetGameSec();
				for (int wk = 0; wk < kitanime_task.Size(); wk++)
				{
					int[] task = (int[])kitanime_task.ElementAt(wk);
					task[KITANI_TASK_TIME]++;
					
					if (now_sec / 6 >= GameForm.CLOSE_TIME)
					{
						task[KITANI_TASK_TIME] = KITANI_PANOUT_T;
					}
				}
			}
		}


		/// <summary>
		/// Steps the door state machine once. The closing branch can switch the state to OPENING,
		/// and the OPENING check that follows then runs in the same call, so the count already
		/// starts falling on the trigger call.
		/// </summary>
		private void Proc_autoDoor()
		{
			// Both CLOSING and CLOSE push the count toward AUTODOOR_TIME and clamp it there. A
			// customer near the door sends the state to OPENING from either of them.
			if (autoDoor_state == AUTODOOR_STATE_CLOSING || autoDoor_state == AUTODOOR_STATE_CLOSE)
			{
				autoDoor_cnt++;
				if (autoDoor_cnt >= AUTODOOR_TIME)
				{
					autoDoor_cnt = AUTODOOR_TIME;
					autoDoor_state = AUTODOOR_STATE_CLOSE;
				}

				bool now_businessHour = apdat_.frmGame_.ChBusinessHour();
				java.util.Vector humans_v = apdat_.hm.GetHumans_s(nowStoreIndex);
				int dis = 0;
				for (int wk = 0; wk < humans_v.Size(); wk++)
				{
					Human human = (Human) humans_v.ElementAt(wk);
					// Only humans with job 0, a state other than 999 and bit 2 set in flag_ can
					// open the door.
					if (human.job == 0 && human.state != 999 && BitUtil.Check(human.flag_, 2))
					{
						// ドアの隣りに立っている客
						dis = JMath.Abs(autoDoor_screenPos[0] - human.screen_pos[0]) + JMath.Abs(autoDoor_screenPos[1] - human.screen_pos[1]);
						// Outside business hours a human more than STEP_H pixels above the door is
						// ignored. With the door at y 200, a human at y 180 (below 185) does not
						// open it.
						if (dis < 45)
						{
							// 営業時間外はドアの奥にいる客では開けない
							if (now_businessHour == false && human.screen_pos[1] < autoDoor_screenPos[1] - Map.STEP_H)
								continue;

							// ドアを開ける
							autoDoor_state = Map.AUTODOOR_STATE_OPENING;
							break;
						}
					}
				}
			}
			
			// Opening counts down to 0, then enters OPEN and restarts the wait counter.
			if (autoDoor_state == AUTODOOR_STATE_OPENING)
			{
				autoDoor_cnt--;
				if (autoDoor_cnt <= 0)
				{
					autoDoor_cnt = 0;
					autoDoor_cntWait = 0;
					autoDoor_state = AUTODOOR_STATE_OPEN;
				}
			}
			else if (autoDoor_state == AUTODOOR_STATE_OPEN)
			{
				// After 14 calls in OPEN the door starts closing; autoDoor_cnt is not touched
				// here.
				autoDoor_cntWait++;
				if (autoDoor_cntWait >= 14)
				{
					autoDoor_state = AUTODOOR_STATE_CLOSING;
				}
			}
		}

		/// <summary>
		/// マップデータを読み込む. </summary>
		/// <param name="source"> </param>
		/// <param name="store"> </param>
		public virtual void  LoadMap(System.String source, Store store)
		{
			// The definition is split into newline-separated lines, read in order with ary_off:
			// width, height, one comma list of chip ids, then one comma list of node, table and
			// camera data.
			System.String[] ary = StringUtil.Split(source, "\n");
			int ary_off = 0;
			try
			{
				// Any parse or index failure inside the try block is only logged, and the method
				// goes on with whatever was built up to that point.
				MAP_WIDTH = JInteger.ParseInt(ary[ary_off++]);
				MAP_HEIGHT = JInteger.ParseInt(ary[ary_off++]);
				
				//
				//  マップチップを読み込む.
				//
				{
					System.String[] ary2 = StringUtil.Split(ary[ary_off++], ",");
					int ary2_off = 0;
					// The grid is indexed [row][column]. Id k of the comma list lands at row k /
					// width, column k % width; with a width of 10, id 23 goes to row 2, column 3.
					mapchips_ = JTool.MakeArray<MapChip[][]>(new int[]{MAP_HEIGHT, MAP_WIDTH});
					for (int i = 0; i < MAP_HEIGHT; i++)
					{
						for (int j = 0; j < MAP_WIDTH; j++)
						{
							mapchips_[i][j] = new MapChip();
							int modelId = JInteger.ParseInt(ary2[ary2_off + (j + i * MAP_WIDTH)]);
							if (modelId == - 1)
							{
								mapchips_[i][j].SetModelId(- 1);
							}
							else
							{
								mapchips_[i][j].SetModelId(modelId);
							}
						}
					}
				}
				
				//
				//  ノードを読み込む.
				//
				{
					// Layout of this list: node count; per node INFO_END values, an edge count,
					// {target index, line flags} pairs and an option value; table count; per table
					// six values, a table node index, a count and that many approach node indices;
					// per node ln_older and a pair index; then four camera values.
					System.String[] ary2 = StringUtil.Split(ary[ary_off++], ",");
					int ary2_off = 0;
					
					//  ノードのオブジェクト化
					move_node = new MoveNode[JInteger.ParseInt(ary2[ary2_off++])];
					for (int i = 0; i < move_node.Length; i++)
					{
						move_node[i] = new MoveNode();
					}
					
					// ノードが持つバッファにデータを読み込む
					for (int i = 0; i < move_node.Length; i++)
					{
						for (int j = 0; j < MoveNode.INFO_END; j++)
						{
							move_node[i].data[j] = JInteger.ParseInt(ary2[ary2_off++]);
						}
						{
							// Edges are one-way: a node lists only its outgoing targets.
							int num = JInteger.ParseInt(ary2[ary2_off++]);
							int int_check_node, linenode_flg;
							{
								for (int j = 0; j < num; j++)
								{
									int_check_node = JInteger.ParseInt(ary2[ary2_off++]);
									linenode_flg = JInteger.ParseInt(ary2[ary2_off++]);
									
									move_node[i].edges_to.AddElement(move_node[int_check_node]);
									// Per-edge parameters {line flags, cost}; the cost slot is
									// filled once all positions are known.
									move_node[i].edges_toParam.AddElement(new int[]{linenode_flg, 0});
								}
							}
						}
						move_node[i].option = JInteger.ParseInt(ary2[ary2_off++]);
					}
					
					//  テーブルノードをオブジェクト化
					setmath_node = new SetMath[JInteger.ParseInt(ary2[ary2_off++])];
					
					for (int i = 0; i < setmath_node.Length; i++)
					{
						setmath_node[i] = new SetMath();
						// テーブルノードが持つバッファにデータを読み込む
						for (int j = 0; j < 6; j++)
						{
							// These six values end up in data[0] to data[5]. Elsewhere data[2] and
							// data[3] give the table's address, data[4] its cell, and data[5] an
							// index into SetMath.S_MATH.
							setmath_node[i].data[j] = JInteger.ParseInt(ary2[ary2_off++]);
						}
						
						//  お互いを関連付け
						setmath_node[i].index = i;
						int index = JInteger.ParseInt(ary2[ary2_off++]);
						// The table node and every approach node point back at their table through
						// belong_setMath; a node listed by two tables keeps the later one.
						setmath_node[i].table_node = move_node[index];
						move_node[index].belong_setMath = setmath_node[i];
						int toTable_node_num = JInteger.ParseInt(ary2[ary2_off++]);
						setmath_node[i].toTable_node = new MoveNode[toTable_node_num];
						for (int j = 0; j < toTable_node_num; j++)
						{
							index = JInteger.ParseInt(ary2[ary2_off++]);
							setmath_node[i].toTable_node[j] = move_node[index];
							move_node[index].belong_setMath = setmath_node[i];
						}
					}

					for (int i = 0; i < move_node.Length; i++)
					{
						// This per-node block comes after all tables in the list, so the order of
						// the sections matters when editing the format.
						move_node[i].ln_older = JInteger.ParseInt(ary2[ary2_off++]);
						int pi = JInteger.ParseInt(ary2[ary2_off++]);
						// -1 means the node has no pair.
						if (pi != - 1)
						{
							move_node[i].ln_pair = move_node[pi];
						}
					}
					camera_leftX = JInteger.ParseInt(ary2[ary2_off++]);
					// The top Y value is stored negated.
					camera_topY = - JInteger.ParseInt(ary2[ary2_off++]);
					camera_w = JInteger.ParseInt(ary2[ary2_off++]);
					camera_h = JInteger.ParseInt(ary2[ary2_off++]);
					
					//  スクリーン座標の変換
					for (int i = 0; i < move_node.Length; i++)
					{
						// Screen and global positions are filled here, before the edge costs below
						// are computed.
						Camera.ConvertAddressAndCellToScreen(nowStoreIndex, move_node[i].data[MoveNode.INFO_X], move_node[i].data[MoveNode.INFO_Y], move_node[i].data[MoveNode.INFO_CELL], move_node[i].screen_pos);
						Camera.ConvertAddressAndCellToGlobal(nowStoreIndex, move_node[i].data[MoveNode.INFO_X], move_node[i].data[MoveNode.INFO_Y], move_node[i].data[MoveNode.INFO_CELL], move_node[i].global_pos);
					}
					
					//  コスト計算（各ラインの長さ）
					for (int i = 0; i < move_node.Length; i++)
					{
						for (int j = 0; j < move_node[i].edges_to.Size(); j++)
						{
							MoveNode dest = (MoveNode) move_node[i].edges_to.ElementAt(j);
							// The +1 gives an edge between coincident nodes a cost of 1. A
							// LINE_RETURN_ONLY edge is scaled to 9/10 with integer division, so a
							// distance of 99 becomes 100 and then 90, and a distance of 0 becomes
							// 1 and then 0.
							int len = MoveNode.GetMoveNodeDis(move_node[i], dest) + 1;
							int[] edge_toParam = (int[]) move_node[i].edges_toParam.ElementAt(j);
							if (BitUtil.Check(edge_toParam[0], MoveNode.LINE_RETURN_ONLY))
							{
								len = len * 9 / 10;
							}
							edge_toParam[1] = len;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				Log.Info(e);
			}
			// The route search reads the finished node graph, so this call has to follow the
			// parsing above.
			RouteSearch.GetInstance().LoadNodeData(this);
			
			Vector3D global1_pos = new Vector3D();
			Vector3D global2_pos = new Vector3D();
			Vector3D global3_pos = new Vector3D();
			Camera.ConvertAddressAndCellToGlobal(nowStoreIndex, 0, 0, 0, global1_pos);
			Camera.ConvertAddressAndCellToGlobal(nowStoreIndex, 0, 1, 0, global2_pos);
			Camera.ConvertAddressAndCellToGlobal(nowStoreIndex, 1, 1, 0, global3_pos);
			// Measured from address (0,0) to (1,1) for this store; both values are static, so all
			// maps share them.
			STEP_GW = (int) (global3_pos.x_ - global1_pos.x_);
			STEP_GH = (int) (global3_pos.z_ - global1_pos.z_);
			
			Vector3D left_bottom = new Vector3D();
			Vector3D right_bottom = new Vector3D();
			Camera.ConvertScreenToGlobal(new int[]{0, 0}, left_bottom);
			Camera.ConvertScreenToGlobal(new int[]{1, 0}, right_bottom);
			
			// Only for a store with bit 1 set in flag_ and no extension. fs ends up as the last
			// furniture set with bit 2 and fs_new as the last with bit 4; tables 4 to 7 are then
			// filled according to their data[5], so at least eight tables are expected.
			if (BitUtil.Check(store.flag_, 1) && store.extend_num == 0)
			{
				FurnitureSet fs = null;
				FurnitureSet fs_new = null;
				for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
				{
					if (BitUtil.Check(apdat_.furnitureSet_[i].flag_, 2))
					{
						fs = apdat_.furnitureSet_[i];
					}
					if (BitUtil.Check(apdat_.furnitureSet_[i].flag_, 4))
					{
						fs_new = apdat_.furnitureSet_[i];
					}
				}
				
				if (setmath_node[4].data[5] == 1)
				{
					setmath_node[4].SetFurnitureSet(fs_new);
				}
				if (setmath_node[5].data[5] == 0)
				{
					setmath_node[5].SetFurnitureSet(fs);
				}
				if (setmath_node[6].data[5] == 0)
				{
					setmath_node[6].SetFurnitureSet(fs);
				}
				if (setmath_node[7].data[5] == 0)
				{
					setmath_node[7].SetFurnitureSet(fs);
				}
			}
			
			// Queue segments are built from node positions, so this must run after the position
			// pass.
			SetProcesstionData(PROCESSTION_MODE_ENTRANCE);
			SetProcesstionData(PROCESSTION_MODE_REGI);

			// マップチップの配置を見て、自動ドアの位置をセットする
			for (int i = 0; i < mapchips_.Length; i++)
			{
				for (int j = 0; j < mapchips_[i].Length; j++)
				{
					ChipModel mapchip_model = mapchips_[i][j].GetModel();
					if (mapchip_model == null)
						continue;
					
					if (BitUtil.Check(mapchip_model.flag_, 8))
					{
						Camera.ConvertAddressToScreen(nowStoreIndex, j, i, autoDoor_screenPos);
						autoDoor_screenPos[0] += 34;
						autoDoor_screenPos[1] += 8;
					}
				}
			}
			// Clerk ordering and kitchen anchors need the finished graph and grid.
			SetClerkMoveNodes();
			SetKitAnimeData();
			// Cell positions are shifted by -STEP_W and +STEP_H once here, so the draw loops can
			// use them directly.
			mapchip_spos = JTool.MakeArray<int[][][]>(new int[]{MAP_HEIGHT, MAP_WIDTH, 2});
			mapchip_imgH = JTool.MakeArray<int[][][]>(new int[]{MAP_HEIGHT, MAP_WIDTH, 2});
			ChipModel mapchip_model2 = null;
			for (int i = 0; i < MAP_HEIGHT; i++)
			{
				for (int j = 0; j < MAP_WIDTH; j++)
				{
					Camera.ConvertAddressToScreen(nowStoreIndex, j, i, mapchip_spos[i][j]);
					mapchip_spos[i][j][0] -= STEP_W;
					mapchip_spos[i][j][1] += STEP_H;
				}
			}
			for (int i = 0; i < MAP_HEIGHT; i++)
			{
				for (int j = 0; j < MAP_WIDTH; j++)
				{
					mapchip_model2 = mapchips_[i][j].GetModel();
					if (mapchip_model2 == null)
					{
						continue;
					}
					
					if (mapchip_model2.Check(2))
					{
						continue;
					}
					
					Seb seb_temp = mapchip_model2.GetSeb();
					int[] src_temp = seb_temp.GetSprite(0, 0);
					// Height taken from entry 5 of the chip's first sprite plus 20, never below
					// BASE_IMG_W. Entry 5 = 70 gives 90, stored as {-(45 - 29), 45} = {-16, 45};
					// entry 5 = 10 is raised to 60, giving {-1, 30}.
					int render_height = src_temp[5] + 20;
					if (render_height < BASE_IMG_W)
					{
						render_height = BASE_IMG_W;
					}
					
					mapchip_imgH[i][j][0] = - (render_height / 2 - BASE_IMG_H);
					mapchip_imgH[i][j][1] = render_height / 2;
				}
			}
		}
		
		
		/// <summary>
		/// 店員用の移動ノードをセットする. </summary>
		private void  SetClerkMoveNodes()
		{
			// Rebuilds the clerk node list: PROPERTY_NORMAL nodes minus every table approach node,
			// ordered by shortest walking cost from the first PROPERTY_DISH_GET node, with
			// unreachable nodes dropped.
			if (clerkMoveNodes.Size() > 0)
			{
				clerkMoveNodes.RemoveAllElements();
			}
			
			for (int i = 0; i < move_node.Length; i++)
			{
				MoveNode mn = move_node[i];
				if (mn.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_NORMAL)
				{
					clerkMoveNodes.AddElement(mn);
				}
			}
			// Approach nodes are removed even when their property is PROPERTY_NORMAL, so clerks
			// never get them from this list.
			for (int i = 0; i < setmath_node.Length; i++)
			{
				MoveNode[] mns = setmath_node[i].toTable_node;
				for (int j = 0; j < mns.Length; j++)
				{
					clerkMoveNodes.RemoveElement(mns[j]);
				}
			}
			
			// The cost and done fields on the nodes themselves are reused as search state; any
			// other search that uses them will overwrite these values.
			for (int i = 0; i < clerkMoveNodes.Size(); i++)
			{
				MoveNode mn = (MoveNode) clerkMoveNodes.ElementAt(i);
				mn.cost = System.Int32.MaxValue;
				mn.done = false;
			}

			// At least one PROPERTY_DISH_GET node must exist. That node's neighbours become the
			// zero-cost starting points, and the node itself is not added.
			Vector start_v = GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
			MoveNode start_mn = (MoveNode) start_v.ElementAt(0);
			for (int j = 0; j < start_mn.edges_to.Size(); j++)
			{
				MoveNode adjacence = (MoveNode) start_mn.edges_to.ElementAt(j);
				adjacence.cost = 0;
				adjacence.clerkMove_priority = 0;
			}
			
			MoveNode mn_now = null;
			MoveNode mn_adjacence = null;
			int step = 0;
			int[] param = null;
			// Shortest-path search: each pass takes the cheapest unfinished node and relaxes its
			// LINE_MOVE edges. Nodes still at Int32.MaxValue are never picked, so the loop ends
			// when no reachable node is left.
			while (true)
			{
				int serch_cost = System.Int32.MaxValue;
				int idx_found_start = - 1;
				for (int i = 0; i < clerkMoveNodes.Size(); i++)
				{
					MoveNode mn = (MoveNode) clerkMoveNodes.ElementAt(i);
					if (mn.done)
					{
						continue;
					}
					if (mn.cost < serch_cost)
					{
						serch_cost = mn.cost;
						idx_found_start = i;
					}
				}
				if (idx_found_start == - 1)
					break;
				
				mn_now = (MoveNode) clerkMoveNodes.ElementAt(idx_found_start);
				
				if (mn_now == null)
				{
					break;
				}
				
				mn_now.done = true;
				for (int i = 0; i < mn_now.edges_to.Size(); i++)
				{
					param = (int[]) mn_now.edges_toParam.ElementAt(i);
					// Edges without the LINE_MOVE bit are never relaxed, so a node reachable only
					// through such edges keeps Int32.MaxValue.
					if ((MoveNode.LINE_MOVE & param[0]) == 0)
					{
						// 移動対応ラインでない
						continue;
					}
					mn_adjacence = (MoveNode) mn_now.edges_to.ElementAt(i);
					// For example, a start neighbour A at cost 0, an edge A→B of 30 and an edge
					// B→C of 20 give B a cost of 30 and C a cost of 50.
					step = mn_now.cost + param[1];
					if (step < mn_adjacence.cost)
					{
						mn_adjacence.cost = step;
						mn_adjacence.clerkMove_priority = step;
						mn_adjacence.from = mn_now;
					}
				}
			}

			// Ascending sort on clerkMove_priority, which equals the final cost for every reached
			// node; the example above yields the order A, B, C.
			for (int i = 0; i < clerkMoveNodes.Size() - 1; i++)
			{
				for (int j = clerkMoveNodes.Size() - 1; j > i; j--)
				{
					MoveNode node1 = (MoveNode) clerkMoveNodes.ElementAt(i);
					MoveNode node2 = (MoveNode) clerkMoveNodes.ElementAt(j);
					if (node2.clerkMove_priority < node1.clerkMove_priority)
					{
						clerkMoveNodes.SetElementAt(node2, i);
						clerkMoveNodes.SetElementAt(node1, j);
					}
				}
			}
			// Runs backwards so removing unreachable nodes does not skip neighbours.
			for (int i = clerkMoveNodes.Size() - 1; i >= 0; i--)
			{
				MoveNode node = (MoveNode) clerkMoveNodes.ElementAt(i);
				if (node.cost == System.Int32.MaxValue)
				{
					clerkMoveNodes.RemoveElement(node);
				}
			}
		}
		
		/// <summary>
		/// オフスクリーンへの描画前処理. </summary>
		/// <param name="g"> </param>
		public virtual void  Draw_offscreen(Graphics g)
		{
			// Queues chips drawn to the offscreen layer: chips where Check(2) is true, and any
			// other chip's ground model. Depth is camera y plus OFFSCREEN_DEPTH_OFF; each table
			// then adds its own offscreen parts.
			Store store = p_data.now_store[nowStoreIndex];
			if (store == null)
				return;

			ChipModel mapChip_model = null;
			ChipModel mapChip_ground_model = null;
			
			bool ret;
			bool ck_not_businessHour = (!apdat_.frmGame_.ChBusinessHour());
			bool ck_not_instore = (!ChCustomerInStore());
			bool ck_closeShutter = BitUtil.Check(flag_, FLG_SHUTTER);
			
			// The season comes from save data slot 2 and selects each chip's image through
			// GetImgId.
			int farm_season = apdat_.GetSeason(apdat_.save_.ints[2]);
			
			// 範囲調整(必要に応じて、このルーチンを使用する側でオフセットさせておくこと！）
			SetDispRectAddress();
			
			// DISP_RECT reaches beyond the grid, so out-of-range cells are skipped in the loop
			// below.
			for (int i = DISP_RECT[1]; i <= DISP_RECT[3]; i++)
			{
				for (int j = DISP_RECT[0]; j <= DISP_RECT[2]; j++)
				{
					if (i < 0 || i >= mapchips_.Length || j < 0 || j >= mapchips_[0].Length)
					{
						continue;
					}
					
					mapChip_model = mapchips_[i][j].model_;
					if (mapChip_model == null)
					{
						continue;
					}
					
					mapChip_ground_model = mapChip_model.GetGroundModel();
					
					// A chip without the Check(2) flag is only drawn here through its ground
					// model; with neither, the cell adds nothing.
					if (!mapChip_model.Check(2) && mapChip_ground_model == null)
					{
						continue;
					}
					
					Camera.ConvertScreenToCamera(mapchip_spos[i][j], camera_pos);
					int depth = OFFSCREEN_DEPTH_OFF + camera_pos[1];
					if (mapChip_model.Check(2))
					{
						ret = apdat_.frmGame_.ChMapChipDark(mapChip_model, ck_not_businessHour, ck_not_instore, ck_closeShutter);
						
						// The object key is id_ + root_ * 100, so chips with the same id but
						// different roots stay distinct.
						apdat_.InsertGameObject(3, mapChip_model.id_ + mapChip_model.root_ * 100, depth, mapChip_model.GetImgId(store, farm_season), mapChip_model.seb_, 0, camera_pos[0], camera_pos[1], ret, 0);
					}
					else
					{
						ret = apdat_.frmGame_.ChMapChipDark(mapChip_ground_model, ck_not_businessHour, ck_not_instore, ck_closeShutter);
						
						apdat_.InsertGameObject(3, mapChip_ground_model.id_ + mapChip_ground_model.root_ * 100, depth, mapChip_ground_model.GetImgId(store, farm_season), mapChip_ground_model.seb_, 0, camera_pos[0], camera_pos[1], ret, 0);
					}
				}
			}
			
			for (int i = 0; i < setmath_node.Length; i++)
			{
				SetMath sm = setmath_node[i];
				sm.Draw_offscreen(g);
			}
		}
		
		/// <summary>
		/// オフスクリーンへの描画前処理 </summary>
		/// <param name="g">           </param>
		/// <param name="draw_rect">   </param>
		public virtual void  Draw_offscreen2(Graphics g, int[] draw_rect)
		{
			// Partial redraw of the offscreen layer. draw_rect holds strip widths for top, right,
			// bottom and left; only chips whose BASE_IMG_W × BASE_IMG_H box touches a non-zero
			// strip are queued. All zeros skip the chips but the tables are still called.
			Store store = p_data.now_store[nowStoreIndex];
			if (store == null)
				return;
			
			bool draw_single = false;
			
			ChipModel mapChip_model = null;
			ChipModel mapChip_ground_model = null;
			bool ret;
			bool ck_not_businessHour = (!apdat_.frmGame_.ChBusinessHour());
			bool ck_not_instore = (!ChCustomerInStore());
			bool ck_closeShutter = BitUtil.Check(flag_, FLG_SHUTTER);
			
			int farm_season = apdat_.GetSeason(apdat_.save_.ints[2]);
			
			// With all four widths zero, no chip is queued.
			if (draw_rect[0] == 0 && draw_rect[1] == 0 && draw_rect[2] == 0 && draw_rect[3] == 0)
			{
			}
			else
			{
				
				// 範囲調整(必要に応じて、このルーチンを使用する側でオフセットさせておくこと！）
				SetDispRectAddress();
				
				for (int i = DISP_RECT[1]; i <= DISP_RECT[3]; i++)
				{
					for (int j = DISP_RECT[0]; j <= DISP_RECT[2]; j++)
					{
						if (i < 0 || i >= mapchips_.Length || j < 0 || j >= mapchips_[0].Length)
						{
							continue;
						}
						
						mapChip_model = mapchips_[i][j].model_;
						if (mapChip_model == null)
						{
							continue;
						}
						
						mapChip_ground_model = mapChip_model.GetGroundModel();
						
						if (!mapChip_model.Check(2) && mapChip_ground_model == null)
						{
							continue;
						}
						
						draw_single = false;
						// Positions are recomputed from the address here instead of taken from
						// mapchip_spos, and the STEP offsets are subtracted after the camera
						// conversion.
						Camera.ConvertAddressToScreen(nowStoreIndex, j, i, screen_pos);

						Camera.ConvertScreenToCamera(screen_pos, camera_pos);

						camera_pos[0] -= STEP_W;
						camera_pos[1] -= STEP_H;
						// Top strip: full view width, draw_rect[0] pixels high from VIEW_Y.
						if (draw_rect[0] != 0)
						{
							if (GameUtil.ChRectHitRect(camera_pos[0], camera_pos[1], BASE_IMG_W, BASE_IMG_H, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, draw_rect[0], false))
							{
								draw_single = true;
							}
						}
						
						// Right strip of width draw_rect[1] at the right edge; this branch also
						// tests a left strip using the draw_rect[3] width.
						if (draw_rect[1] != 0 && !draw_single)
						{
							if (GameUtil.ChRectHitRect(camera_pos[0], camera_pos[1], BASE_IMG_W, BASE_IMG_H, GameForm.VIEW_W - draw_rect[1], GameForm.VIEW_Y, draw_rect[1], GameForm.VIEW_H, false))
							{
								draw_single = true;
							}
							
							if (GameUtil.ChRectHitRect(camera_pos[0], camera_pos[1], BASE_IMG_W, BASE_IMG_H, GameForm.VIEW_X, GameForm.VIEW_Y, draw_rect[3], GameForm.VIEW_H, false))
							{
								draw_single = true;
							}
						}
						
						// Bottom strip of height draw_rect[2] at the bottom of the view.
						if (draw_rect[2] != 0 && !draw_single)
						{
							if (GameUtil.ChRectHitRect(camera_pos[0], camera_pos[1], BASE_IMG_W, BASE_IMG_H, GameForm.VIEW_X, GameForm.VIEW_Y + GameForm.VIEW_H - draw_rect[2], GameForm.VIEW_W, draw_rect[2], false))
							{
								draw_single = true;
							}
						}
						// Left strip of width draw_rect[3] from VIEW_X.
						if (draw_rect[3] != 0 && !draw_single)
						{
							if (GameUtil.ChRectHitRect(camera_pos[0], camera_pos[1], BASE_IMG_W, BASE_IMG_H, GameForm.VIEW_X, GameForm.VIEW_Y, draw_rect[3], GameForm.VIEW_H, false))
							{
								draw_single = true;
							}
						}
						if (draw_single)
						{
							if (mapChip_model.Check(2))
							{
								ret = apdat_.frmGame_.ChMapChipDark(mapChip_model, ck_not_businessHour, ck_not_instore, ck_closeShutter);
								// Unlike Draw_offscreen, depth here is plain camera y with no
								// OFFSCREEN_DEPTH_OFF.
								apdat_.InsertGameObject(3, mapChip_model.id_ + mapChip_model.root_ * 100, camera_pos[1], mapChip_model.GetImgId(store, farm_season), mapChip_model.seb_, 0, camera_pos[0], camera_pos[1], ret, 0);
							}
							else
							{
								ret = apdat_.frmGame_.ChMapChipDark(mapChip_ground_model, ck_not_businessHour, ck_not_instore, ck_closeShutter);
								apdat_.InsertGameObject(3, mapChip_ground_model.id_ + mapChip_ground_model.root_ * 100, camera_pos[1], mapChip_ground_model.GetImgId(store, farm_season), mapChip_ground_model.seb_, 0, camera_pos[0], camera_pos[1], ret, 0);
							}
						}
					}
				}
			}
			
			for (int i = 0; i < setmath_node.Length; i++)
			{
				SetMath sm = setmath_node[i];
				sm.Draw_offscreen2(g, draw_rect);
			}
		}

        /// <summary>
        /// マップチップの描画. </summary>
        /// <param name="g">        </param>
        /// <param name="offscreen"> </param>
        public virtual void Draw_mapChip(Graphics g, bool offscreen)
        {
            // Walks DISP_RECT. When offscreen is true it queues each in-grid chip, and outer chips
            // for cells outside the grid; when false it queues only overlays such as drinks, door
            // panels, lamps and kitchen items. Chips where Check(2) is true are left to
            // Draw_offscreen.
            int map_height = mapchips_.Length;
            int map_width = mapchips_[0].Length;

            // 範囲調整(必要に応じて、このルーチンを使用する側でオフセットさせておくこと！）
            SetDispRectAddress();

            int render_off = 0;
            ChipModel mapChip_model;
            Store store = p_data.now_store[nowStoreIndex];
            if (store == null)
                return;

            bool ret;
            bool ck_not_businessHour = (!apdat_.frmGame_.ChBusinessHour());
            bool ck_not_instore = (!ChCustomerInStore());
            bool ck_closeShutter = BitUtil.Check(flag_, FLG_SHUTTER);

            int farm_season = apdat_.GetSeason(apdat_.save_.ints[2]);

            // Screen y is flipped against the bottom of the draw view, so a larger map y moves up
            // on screen.
            int view_bottom = Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H;

            for (int i = DISP_RECT[1]; i <= DISP_RECT[3]; i++)
            {
                for (int j = DISP_RECT[0]; j <= DISP_RECT[2]; j++)
                {
                    mapChip_model = null;
                    if (i < 0 || i >= map_height || j < 0 || j >= map_width)
                    {
                    }
                    else
                    {
                        mapChip_model = mapchips_[i][j].model_;

                        // Chips where Check(2) is true are skipped in both modes.
                        if (mapChip_model != null && mapChip_model.Check(2))
                        {
                            continue;
                        }
                    }

                    //  マップ外は外周チップを置く
                    if (mapChip_model == null)
                    {
                        // Cells outside the grid, and null chips, get the outer chip, but only in
                        // offscreen mode.
                        if (offscreen)
                        {
                            // Same projection as the grid: each column adds STEP_W and each row
                            // subtracts it. At row 0, column 0 this gives x = -STEP_W and y =
                            // MAP_HEIGHT * STEP_H + STEP_H.
                            int off_toScreen_x = j * STEP_W - i * STEP_W - STEP_W;
                            int off_toScreen_y = -j * STEP_H - i * STEP_H + (MAP_HEIGHT * STEP_H * 2) / 2 + STEP_H;

                            // camera_pos subtracts the camera position; the staticRender copy
                            // leaves it out and supplies depth values that do not change as the
                            // camera moves.
                            camera_pos[0] = off_toScreen_x + Camera.DRAW_CENTER_X - (int)Camera.pos.x_;
                            camera_pos[1] = view_bottom - (off_toScreen_y + Camera.DRAW_CENTER_Y - (int)Camera.pos.y_);

                            camera_pos_staticRender[0] = off_toScreen_x + Camera.DRAW_CENTER_X;
                            camera_pos_staticRender[1] = view_bottom - (off_toScreen_y + Camera.DRAW_CENTER_Y);

                            int add_x = STEP_W;
                            int add_y = 55;
                            // Every outside cell uses the one chip chosen by outMapchipId_.
                            mapChip_model = apdat_.commonChipModels_[OUTMAPCHIPID[outMapchipId_]];
                            render_off = mapChip_model.depth_revise_;


                            ret = apdat_.frmGame_.ChMapChipDark(mapChip_model, ck_not_businessHour, ck_not_instore, ck_closeShutter);
                            int depth = (offscreen ? camera_pos[1] : camera_pos_staticRender[1]) + render_off;
                            apdat_.InsertGameObject(3, mapChip_model.id_ + mapChip_model.root_ * 100, depth, mapChip_model.GetImgId(store, farm_season), mapChip_model.seb_, 0, camera_pos[0], camera_pos[1], ret, 0);
                        }
                    }
                    else
                    {
                        // Both branches give camera_pos the same value; only the non-offscreen
                        // branch also fills camera_pos_staticRender, which the overlays use for
                        // depth.
                        if (offscreen)
                        {
                            // カメラのオフセット位置調整
                            camera_pos[0] = mapchip_spos[i][j][0] + Camera.DRAW_CENTER_X - (int)Camera.pos.x_;
                            camera_pos[1] = view_bottom - (mapchip_spos[i][j][1] + Camera.DRAW_CENTER_Y - (int)Camera.pos.y_);
                        }
                        else
                        {
                            camera_pos[0] = mapchip_spos[i][j][0] + Camera.DRAW_CENTER_X - (int)Camera.pos.x_;
                            camera_pos[1] = view_bottom - (mapchip_spos[i][j][1] + Camera.DRAW_CENTER_Y - (int)Camera.pos.y_);

                            camera_pos_staticRender[0] = mapchip_spos[i][j][0] + Camera.DRAW_CENTER_X;
                            camera_pos_staticRender[1] = view_bottom - (mapchip_spos[i][j][1] + Camera.DRAW_CENTER_Y);
                        }

                        // depth_revise_ shifts the chip's depth relative to its screen y.
                        render_off = mapChip_model.depth_revise_;
                        ret = apdat_.frmGame_.ChMapChipDark(mapChip_model, ck_not_businessHour, ck_not_instore, ck_closeShutter);

                        if (offscreen)
                        {
                            // オフスクリーン描画
                            int depth = (offscreen ? camera_pos[1] : camera_pos_staticRender[1]) + render_off;
                            apdat_.InsertGameObject(3, mapChip_model.id_ + mapChip_model.root_ * 100, depth, mapChip_model.GetImgId(store, farm_season), mapChip_model.seb_, 0, camera_pos[0], camera_pos[1], ret, 0);
                        }

                        //  マップチップ付加アニメーションの実行
                        if (mapChip_model.flag_ == 0)
                        {
                            continue;
                        }

                        if (offscreen)
                        {
                            // オフスクリーン描画
                            continue;
                        }
                        else
                        {
                            //  ドリンクサーバー
                            if (BitUtil.Check(mapChip_model.flag_, 4))
                            {
                                // picked_f marks which of the three cup slots are taken on this
                                // server.
                                int ud = 0;
                                int picked_f = 0;
                                bool flag_pick = false;
                                // Only dishes with type 5 are drawn here.
                                java.util.Vector dishs = apdat_.hm.GetDishs(nowStoreIndex);
                                for (int wk = 0; wk < dishs.Size(); wk++)
                                {
                                    int[] dish = (int[])dishs.ElementAt(wk);
                                    // 飲み物
                                    if (dish[1] == 5)
                                    {
                                        flag_pick = false;
                                        // Slot is dish[0] % 3, moving to the next slot while the
                                        // chosen one is taken. With dish[0] values 4 and 7, the
                                        // first takes slot 1 and the second moves to slot 2. If
                                        // all three slots are taken, the break leaves the dish
                                        // loop.
                                        int pos = dish[0] % 3;
                                        if (BitUtil.Check(picked_f, 1 << pos))
                                        {
                                            pos = (pos + 1) % 3;
                                        }
                                        else
                                        {
                                            flag_pick = true;
                                        }
                                        if ((!flag_pick) && BitUtil.Check(picked_f, 1 << pos))
                                        {
                                            pos = (pos + 1) % 3;
                                        }
                                        else
                                        {
                                            flag_pick = true;
                                        }
                                        if ((!flag_pick) && BitUtil.Check(picked_f, 1 << pos))
                                        {
                                            break;
                                        }
                                        flag_pick = true;
                                        picked_f = BitUtil.On(picked_f, 1 << pos);
                                        // Depth falls by one per slot, and x and y shift by 8 and
                                        // 4 pixels per slot.
                                        ud = camera_pos_staticRender[1] + render_off + 4 - pos * 1;

                                        apdat_.InsertGameObject(10, apdat_.menu_[dish[3]].icon_, ud, 1, 1, 0, camera_pos[0] + 5 + 4 + (8 * pos), camera_pos[1] - 4 + (8 - 4 * pos), ret);
                                    }
                                }
                            }
                            else if (BitUtil.Check(mapChip_model.flag_, 8))
                            {
                                // 自動ドア（左
                                if (BitUtil.Check(flag_, FLG_SHUTTER))
                                {
									// With the shutter down, the left panel is drawn fixed at
									// AUTODOOR_PARAM row 1.
									apdat_.InsertGameObject(5, 0, camera_pos_staticRender[1] + render_off - 1, 0, 20, 0, camera_pos[0] + AUTODOOR_PARAM[1][0], camera_pos[1] - AUTODOOR_PARAM[1][1], true, 0);
                                }
                                else
                                {
                                    // Otherwise the panel position is taken between rows 0 and 1
                                    // by autoDoor_cnt over 0..AUTODOOR_TIME.
                                    int px = GameUtil.RateConvert(autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[0][0], AUTODOOR_PARAM[1][0], true);
                                    int py = GameUtil.RateConvert(autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[0][1], AUTODOOR_PARAM[1][1], true);
									apdat_.InsertGameObject(5, 0, camera_pos_staticRender[1] + render_off - 1, 0, 19, 0, camera_pos[0] + px, camera_pos[1] - py, true, 0);
                                }
								// The door chip itself is queued here with depth +14 (+6 for the
								// right door), because the non-offscreen pass draws no other
								// chips.
								apdat_.InsertGameObject(3, mapChip_model.id_ + mapChip_model.root_ * 100, camera_pos_staticRender[1] + render_off + 14, mapChip_model.GetImgId(store, farm_season), mapChip_model.seb_, 1, camera_pos[0], camera_pos[1], ret, 0);
                            }
                            else if (BitUtil.Check(mapChip_model.flag_, 16))
                            {
                                // 自動ドア（右
                                if (BitUtil.Check(flag_, FLG_SHUTTER))
                                {
									apdat_.InsertGameObject(5, 0, camera_pos_staticRender[1] + render_off - 1, 0, 20, 1, camera_pos[0] + AUTODOOR_PARAM[3][0], camera_pos[1] - AUTODOOR_PARAM[3][1], true, 0);
                                }
                                else
                                {
                                    int px = GameUtil.RateConvert(autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[2][0], AUTODOOR_PARAM[3][0], true);
                                    int py = GameUtil.RateConvert(autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[2][1], AUTODOOR_PARAM[3][1], true);
									apdat_.InsertGameObject(5, 0, camera_pos_staticRender[1] + render_off - 1, 0, 19, 0, camera_pos[0] + px, camera_pos[1] - py, true, 0);
                                }
								apdat_.InsertGameObject(3, mapChip_model.id_ + mapChip_model.root_ * 100, camera_pos_staticRender[1] + render_off + 6, mapChip_model.GetImgId(store, farm_season), mapChip_model.seb_, 1, camera_pos[0], camera_pos[1], ret, 0);
                            }
							else if (BitUtil.Check(mapChip_model.flag_, 131072))
							{
								// Flags 131072, 262144 and 524288 select MapChip.RUMPPOS_OS10,
								// OS15 and OS12 offsets; the first two place two type-12 objects,
								// the last places one.
								apdat_.InsertGameObject(12, 0, camera_pos_staticRender[1] + render_off, 0, 0, 0, camera_pos[0] + MapChip.RUMPPOS_OS10[0][0], camera_pos[1] + MapChip.RUMPPOS_OS10[0][1], ret, 0);
								apdat_.InsertGameObject(12, 0, camera_pos_staticRender[1] + render_off, 0, 0, 0, camera_pos[0] + MapChip.RUMPPOS_OS10[1][0], camera_pos[1] + MapChip.RUMPPOS_OS10[1][1], ret, 0);
							}
							else if (BitUtil.Check(mapChip_model.flag_, 262144))
							{
								apdat_.InsertGameObject(12, 0, camera_pos_staticRender[1] + render_off, 0, 0, 0, camera_pos[0] + MapChip.RUMPPOS_OS15[0][0], camera_pos[1] + MapChip.RUMPPOS_OS15[0][1], ret, 0);
								apdat_.InsertGameObject(12, 0, camera_pos_staticRender[1] + render_off, 0, 0, 0, camera_pos[0] + MapChip.RUMPPOS_OS15[1][0], camera_pos[1] + MapChip.RUMPPOS_OS15[1][1], ret, 0);
							}
							else if (BitUtil.Check(mapChip_model.flag_, 524288))
							{
								apdat_.InsertGameObject(12, 0, camera_pos_staticRender[1] + render_off, 0, 0, 0, camera_pos[0] + MapChip.RUMPPOS_OS12[0][0], camera_pos[1] + MapChip.RUMPPOS_OS12[0][1], ret, 0);
							}

							//  フライパン
							if (BitUtil.Check(mapChip_model.flag_, 128))
                            {
								// Kitchen overlays match tasks to this cell through the address
								// row * map_width + column stored in the task.
								for (int wk = 0; wk < kitanime_task.Size(); wk++)
								{
									int[] task = (int[])kitanime_task.ElementAt(wk);
									if (task[KITANI_TASK_ID] != KITANIME_FLYPAN) continue;
									// Several tasks of the same kind on one cell are each drawn.
									if (task[KITANI_TASK_ADDRESS] != i * map_width + j) continue;

									Vector3D pos = (Vector3D)kitanime_pos[KITANIME_FLYPAN].ElementAt(task[KITANI_TASK_INDEX]);
									// カメラのオフセット位置調整
									Camera.ConvertGlobalToCamera(pos, camera_pos);
									// スクリーンポジション補正
									Camera.ConvertGlobalToCamera_staticRender(pos, camera_pos_staticRender);
									// Position comes from the task's stored index into
									// kitanime_pos, not from the cell's own screen position.
									int ud = camera_pos_staticRender[1] - 2;

									camera_pos[0] += kitanime_ospos[KITANIME_FLYPAN][0];
									camera_pos[1] -= kitanime_ospos[KITANIME_FLYPAN][1];

                                    apdat_.InsertGameObject(11, 0, ud, 57, 44, 0, camera_pos[0] + Human.KITCHEN_FRYPAN[0], camera_pos[1] + Human.KITCHEN_FRYPAN[1], ret, 0);
								}
                            }
                            if (BitUtil.Check(mapChip_model.flag_, 256))
                            {
								for (int wk = 0; wk < kitanime_task.Size(); wk++)
								{
									int[] task = (int[])kitanime_task.ElementAt(wk);
									if (task[KITANI_TASK_ID] != KITANIME_PAN) continue;
									if (task[KITANI_TASK_ADDRESS] != i * map_width + j) continue;

									Vector3D pos = (Vector3D)kitanime_pos[KITANIME_PAN].ElementAt(task[KITANI_TASK_INDEX]);
									// カメラのオフセット位置調整
									Camera.ConvertGlobalToCamera(pos, camera_pos);
									// スクリーンポジション補正
									Camera.ConvertGlobalToCamera_staticRender(pos, camera_pos_staticRender);
									int ud = camera_pos_staticRender[1] - 9;

									int usingState = 1;
									// Pans at or beyond KITANI_PANOUT_T draw in state 0, otherwise
									// 1.
									if (task[KITANI_TASK_TIME] >= KITANI_PANOUT_T) usingState = 0;

									camera_pos[0] += kitanime_ospos[KITANIME_PAN][0];
									camera_pos[1] -= kitanime_ospos[KITANIME_PAN][1];

                                    apdat_.InsertGameObject(11, 0, ud, 58, 45, usingState, camera_pos[0] + Human.KITCHEN_PAN[0], camera_pos[1] + Human.KITCHEN_PAN[1], ret, 0);
								}
                            }
                            //  資材
                            if (BitUtil.Check(mapChip_model.flag_, 2048))
                            {
								for (int wk = 0; wk < kitanime_task.Size(); wk++)
								{
									int[] task = (int[])kitanime_task.ElementAt(wk);
									if (task[KITANI_TASK_ID] != KITANIME_PACK) continue;
									if (task[KITANI_TASK_ADDRESS] != i * map_width + j) continue;

									Vector3D pos = (Vector3D)kitanime_pos[KITANIME_PACK].ElementAt(task[KITANI_TASK_INDEX]);
									// カメラのオフセット位置調整
									Camera.ConvertGlobalToCamera(pos, camera_pos);
									// スクリーンポジション補正
									Camera.ConvertGlobalToCamera_staticRender(pos, camera_pos_staticRender);
									int ud = camera_pos_staticRender[1] + 3;

									// The pack count from the task is passed as the frame
									// argument.
									int usingNum = task[KITANI_TASK_PACKNUM];

									camera_pos[0] += kitanime_ospos[KITANIME_PACK][0];
									camera_pos[1] -= kitanime_ospos[KITANIME_PACK][1];

                                    apdat_.InsertGameObject(6, 0, ud, 62, 49, usingNum, camera_pos[0] + Human.KITCHEN_PACK[0], camera_pos[1] + Human.KITCHEN_PACK[1], ret, 0);
								}
                            }
                        }
                    }
                }
            }

            //  厨房のドリンクアニメーションは各マップチップループの外で問題ない
            if (offscreen == false)
            {
                // Dishes of type 2 or 3 are drawn at the first KITANIME_LAST position, which
                // SetKitAnimeData sorted to the largest x. At least one such chip must exist when
                // these dishes are present.
                java.util.Vector dishs = apdat_.hm.GetDishs(nowStoreIndex);
                for (int wk = 0; wk < dishs.Size(); wk++)
                {
                    int[] dish = (int[])dishs.ElementAt(wk);
                    if (dish[1] == 2 || dish[1] == 3)
                    {
                        Vector3D pos = (Vector3D)kitanime_pos[KITANIME_LAST].ElementAt(0);
                        // カメラのオフセット位置調整
                        Camera.ConvertGlobalToCamera(pos, camera_pos);
                        // スクリーンポジション補正
                        Camera.ConvertGlobalToCamera_staticRender(pos, camera_pos_staticRender);
                        apdat_.InsertGameObject(10, apdat_.menu_[dish[3]].icon_, camera_pos_staticRender[1] + 2, 1, 1, 0, camera_pos[0] + kitanime_ospos[KITANIME_LAST][0] - 8, camera_pos[1] + kitanime_ospos[KITANIME_LAST][1] - 18, false);
                    }
                }
            }
        }
		
		/// <summary>
		/// テーブル用ノードの描画 </summary>
		/// <param name="g"> </param>
		public virtual void  Draw_setMath(Graphics g)
		{
			// An exception from any table is logged and ends the loop, so the tables after it are
			// not drawn in that call.
			try
			{
				SetMath sm;
				for (int i = 0; i < setmath_node.Length; i++)
				{
					sm = setmath_node[i];
					sm.Draw(g);
				}
			}
			catch (System.Exception e)
			{
				Log.Info(e);
			}
		}
		
		/// <summary>
		/// 動線ノードの描画. </summary>
		/// <param name="g"> </param>
		public virtual void  TestDraw_MoveNode(Graphics g)
		{
			for (int i = 0; i < move_node.Length; i++)
			{
				MoveNode mn = move_node[i];
				Camera.ConvertAddressToScreen(nowStoreIndex, mn.data[MoveNode.INFO_X], mn.data[MoveNode.INFO_Y], screen_pos);
				Camera.ConvertScreenToCamera(screen_pos, camera_pos);
				camera_pos[0] -= STEP_W;
				camera_pos[1] -= STEP_H;
				g.SetColor(Graphics.GetColorOfRGB(0, 255, 255));
				SetCellOffset(mn.data[MoveNode.INFO_CELL], out_dispPos);
				int xxx = camera_pos[0] + out_dispPos[0];
				int yyy = camera_pos[1] + out_dispPos[1];
				int[] roundX = new int[]{xxx, xxx + STEP_W / MoveNode.DIV_NUM, xxx, xxx - STEP_W / MoveNode.DIV_NUM};
				
				int[] roundY = new int[]{yyy, yyy + STEP_H / MoveNode.DIV_NUM, yyy + STEP_W / MoveNode.DIV_NUM, yyy + STEP_H / MoveNode.DIV_NUM};
			}
			g.SetColor(Graphics.GetColorOfRGB(255, 250, 150));
			// Draws one line per listed edge from each node's cell point, lowered by STEP_H /
			// DIV_NUM; an edge listed in both directions is drawn twice.
			for (int i = 0; i < move_node.Length; i++)
			{
				MoveNode mn1 = move_node[i];
				Camera.ConvertAddressToScreen(nowStoreIndex, mn1.data[MoveNode.INFO_X], mn1.data[MoveNode.INFO_Y], screen_pos);
				Camera.ConvertScreenToCamera(screen_pos, camera_pos);
				camera_pos[0] -= STEP_W;
				camera_pos[1] -= STEP_H;
				SetCellOffset(mn1.data[MoveNode.INFO_CELL], out_dispPos);
				for (int j = 0; j < mn1.edges_to.Size(); j++)
				{
					MoveNode mn2 = (MoveNode) mn1.edges_to.ElementAt(j);
					Camera.ConvertAddressToScreen(nowStoreIndex, mn2.data[MoveNode.INFO_X], mn2.data[MoveNode.INFO_Y], screen_pos2);
					Camera.ConvertScreenToCamera(screen_pos2, camera_pos2);
					camera_pos2[0] -= STEP_W;
					camera_pos2[1] -= STEP_H;
					SetCellOffset(mn2.data[MoveNode.INFO_CELL], out_dispPos2);
					g.DrawLine(camera_pos[0] + out_dispPos[0], camera_pos[1] + out_dispPos[1] + STEP_H / MoveNode.DIV_NUM, camera_pos2[0] + out_dispPos2[0], camera_pos2[1] + out_dispPos2[1] + STEP_H / MoveNode.DIV_NUM, 1);
				}
			}
		}
		
		/// <summary>
		/// 指定したINFO_IDの動線ノードを検索する. </summary>
		/// <param name="id"> </param>
		/// <returns> </returns>
		public virtual MoveNode GetObj(int id)
		{
			// Linear search by INFO_ID, not by array index; returns null when no node has that id.
			for (int i = 0; i < move_node.Length; i++)
			{
				MoveNode node = move_node[i];
				if (node.data[MoveNode.INFO_ID] == id)
				{
					return node;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Collects nodes of one property in array order into the shared temp_v. The shuffle swaps
		/// each position with a random one drawn from GameUtil.Random.
		/// </summary>
		public virtual Vector GetMoveNodeFromProperty(int property, bool flg_shuffle)
		{
			if (temp_v.Size() > 0)
			{
				temp_v.RemoveAllElements();
			}
			
			for (int i = 0; i < move_node.Length; i++)
			{
				MoveNode mn = move_node[i];
				
				if (mn.data[MoveNode.INFO_PROPERTY] == property)
				{
					temp_v.AddElement(mn);
				}
			}
			
			// シャッフルするかどうか
			if (flg_shuffle)
			{
				for (int i = 0; i < temp_v.Size(); i++)
				{
					MoveNode mn = (MoveNode) temp_v.ElementAt(i);
					int rand = GameUtil.Random(temp_v.Size());
					if (rand == i)
						continue;
					temp_v.SetElementAt(temp_v.ElementAt(rand), i);
					temp_v.SetElementAt(mn, rand);
				}
			}
			
			return temp_v;
		}
		
		/// <summary>
		/// 指定した2つの属性の動線ノードを取得する</summary>
		/// <param name="property1"> </param>
		/// <param name="property2"> </param>
		/// <param name="flg_shuffle">     シャッフルするかどうか
		/// </param>
		/// <returns> </returns>
		public virtual Vector GetMoveNodeFromProperty(int property1, int property2, bool flg_shuffle)
		{
			// Same as the single-property version, except a node matching either property is
			// included once, in array order.
			if (temp_v.Size() > 0)
			{
				temp_v.RemoveAllElements();
			}
			
			for (int i = 0; i < move_node.Length; i++)
			{
				MoveNode mn = move_node[i];
				if (mn.data[MoveNode.INFO_PROPERTY] == property1)
				{
					temp_v.AddElement(mn);
				}
				else if (mn.data[MoveNode.INFO_PROPERTY] == property2)
				{
					temp_v.AddElement(mn);
				}
			}
			if (flg_shuffle)
			{
				for (int i = 0; i < temp_v.Size(); i++)
				{
					MoveNode mn = (MoveNode) temp_v.ElementAt(i);
					int rand = GameUtil.Random(temp_v.Size());
					if (rand == i)
						continue;
					
					temp_v.SetElementAt(temp_v.ElementAt(rand), i);
					temp_v.SetElementAt(mn, rand);
				}
			}
			
			return temp_v;
		}
		
		/// <summary>
		/// Copies the given nodes into temp_v and shuffles that copy, leaving the argument's order
		/// unchanged.
		/// </summary>
		public virtual Vector GetShuffleMoveNode(Vector nodes)
		{
			if (temp_v.Size() > 0)
			{
				temp_v.RemoveAllElements();
			}
			
			for (int i = 0; i < nodes.Size(); i++)
			{
				MoveNode mn = (MoveNode) nodes.ElementAt(i);
				temp_v.AddElement(mn);
			}
			
			// シャッフル
			for (int i = 0; i < temp_v.Size(); i++)
			{
				MoveNode mn = (MoveNode) temp_v.ElementAt(i);
				int rand = GameUtil.Random(temp_v.Size());
				if (rand == i)
					continue;
				temp_v.SetElementAt(temp_v.ElementAt(rand), i);
				temp_v.SetElementAt(mn, rand);
			}
			
			return temp_v;
		}
		
		/// <summary>
		/// 店員用の動線ノードを取得する. </summary>
		/// <returns> </returns>
		public virtual Vector GetMoveNodeInStore()
		{
			// Returns the live list itself, so changes made by a caller change the map's clerk
			// list.
			return clerkMoveNodes;
		}
		
		
		/// <summary>
		/// 指定した属性の動線ノードのグローバル座標を指定したベクトルへセットする. </summary>
		/// <param name="property"> </param>
		/// <param name="global_pos"> </param>
		/// <param name="flg_shuffle">     シャッフルするかどうか
		/// </param>
		public virtual void  SetGlobalFromProperty(int property, Vector3D global_pos, bool flg_shuffle)
		{
			// Copies only x and z of the first matching node, after the optional shuffle. With no
			// match, global_pos is left unchanged.
			Vector searched = GetMoveNodeFromProperty(property, flg_shuffle);
			if (searched.Size() == 0)
			{
				return ;
			}
			
			MoveNode mn = (MoveNode) searched.ElementAt(0);
			if (mn == null)
			{
				return ;
			}
			// The y component of global_pos is not written.
			global_pos.x_ = mn.global_pos.x_;
			global_pos.z_ = mn.global_pos.z_;
		}
		
		/// <summary>
		/// テーブルから離脱するための動線ノードを取得する. </summary>
		/// <param name="sm"> </param>
		/// <param name="reverse_older"> </param>
		/// <param name="job"> </param>
		/// <returns> </returns>
		public virtual MoveNode[] GetMoveNodeOnTable(SetMath sm, int reverse_older, int job)
		{
			// Picks two approach nodes of a table: job 1 takes entries 0 and 1, job 0 entries 2
			// and 3. reverse_older (0 or 1) decides which lands first. Both data[5] branches do
			// the same, and any other job leaves the previous contents.
			if (sm.data[5] == 0)
			{
				if (job == 1)
				{
					temp_mn[reverse_older] = sm.toTable_node[0];
					temp_mn[1 - reverse_older] = sm.toTable_node[1];
				}
				else if (job == 0)
				{
					temp_mn[reverse_older] = sm.toTable_node[2];
					temp_mn[1 - reverse_older] = sm.toTable_node[3];
				}
			}
			else
			{
				if (job == 1)
				{
					temp_mn[reverse_older] = sm.toTable_node[0];
					temp_mn[1 - reverse_older] = sm.toTable_node[1];
				}
				else if (job == 0)
				{
					temp_mn[reverse_older] = sm.toTable_node[2];
					temp_mn[1 - reverse_older] = sm.toTable_node[3];
				}
			}
			
			return temp_mn;
		}
		
		/// <summary>
		/// 指定したIDのテーブルのオブジェクトを取得する. </summary>
		/// <param name="setMath_id"> </param>
		/// <returns> </returns>
		public virtual SetMath GetSetMathObj(int setMath_id)
		{
			// Direct array index with no range check; ids are positions in setmath_node.
			return setmath_node[setMath_id];
		}
		
		/// <summary>
		/// テーブルのオブジェクトを取得する. </summary>
		/// <param name="table_node"> </param>
		/// <returns> </returns>
		public virtual SetMath GetSetMathFromTableNode(MoveNode table_node)
		{
			for (int i = 0; i < setmath_node.Length; i++)
			{
				SetMath node = setmath_node[i];
				// Matches by INFO_ID rather than by reference; returns null when no table uses
				// this node.
				if (node.table_node.data[MoveNode.INFO_ID] != table_node.data[MoveNode.INFO_ID])
					continue;
				
				return node;
			}
			
			return null;
		}
		
		
		/// <summary>
		/// 指定した座標がマップの中かどうか判定する. </summary>
		/// <param name="address"> </param>
		/// <returns> </returns>
		public virtual bool ChInMap(int[] address)
		{
			// address[0] is the column and address[1] the row; both must lie inside the grid for
			// true.
			if (address[0] < 0 || address[0] > mapchips_[0].Length - 1)
				return false;
			if (address[1] < 0 || address[1] > mapchips_.Length - 1)
				return false;
			
			return true;
		}

		/// <summary>
		/// 指定したセルのオフセット X,Y </summary>
		/// <param name="cell_id"> </param>
		/// <param name="out_cellDPos"> </param>
		public virtual void  SetCellOffset(int cell_id, int[] out_cellDPos)
		{
			// cell_id is split into sub-cell coordinates cx = id % DIV_NUM and cy = id / DIV_NUM.
			int cx = cell_id % MoveNode.DIV_NUM;
			int cy = cell_id / MoveNode.DIV_NUM;

			// Isometric offset: cx moves right and down and cy moves left and down, each by one
			// DIV_NUM fraction of a step, plus STEP_W. Each product is formed before dividing.
			out_cellDPos[0] = (cx * STEP_W / MoveNode.DIV_NUM) - (cy * STEP_W / MoveNode.DIV_NUM) + STEP_W;
			out_cellDPos[1] = (cx * STEP_H / MoveNode.DIV_NUM) + (cy * STEP_H / MoveNode.DIV_NUM);
		}

        /// <summary>
        /// カーソル位置にあるテーブルを判定する.
        /// </summary>
        /// <returns></returns>
        public virtual int ChInSetMath()
        {
            // Tries the tables' exact footprint first and then one enlarged by two sub-cells;
            // returns the table index or -1. GameForm.c_data[4] is reset to 0 on every call.
            form.GameForm.c_data[4] = 0;

            int res = 0;
            res = ChInSetMath(0);
            if (res != - 1)
            {
                return res;
            }
            
            int addLen = 2;
            res = ChInSetMath(addLen);
            if (res != - 1)
            {
                return res;
            }
            
            return res;
        }

        /// <summary>
        /// Works in sub-cell units, address * DIV_NUM + cell, for both the cursor and each table.
        /// It collects every table whose rectangle holds the cursor and returns the one whose
        /// centre is nearest.
        /// </summary>
        private int ChInSetMath(int addLen)
        {
            Camera camera = apdat_.camera;
            
            if (hitList.Size() > 0)
            {
                hitList.RemoveAllElements();
            }

            // The cursor is treated as a point, because cur_tw and cur_th stay 0.
            int cur_x = apdat_.camera.cursor_address[0] * MoveNode.DIV_NUM + camera.cursor_cell[0];
            int cur_y = apdat_.camera.cursor_address[1] * MoveNode.DIV_NUM + camera.cursor_cell[1];
            
            int cur_tw = 0;
            int cur_th = 0;
            
            int temp_x, temp_y, temp_tw, temp_th;
            
            for (int i = 0; i < setmath_node.Length; i++)
            {
                SetMath sm = setmath_node[i];
                // addLen / 2 moves the start back and addLen grows the size, so addLen 2 adds one
                // sub-cell of margin on each side.
                temp_x = sm.data[2] * MoveNode.DIV_NUM + (sm.data[4] % MoveNode.DIV_NUM - addLen / 2);
                temp_y = sm.data[3] * MoveNode.DIV_NUM + (sm.data[4] / MoveNode.DIV_NUM - addLen / 2);
                // Table size in tiles comes from SetMath.S_MATH, indexed by data[5].
                temp_tw = SetMath.S_MATH[sm.data[5]][0] * MoveNode.DIV_NUM + addLen;
                temp_th = SetMath.S_MATH[sm.data[5]][1] * MoveNode.DIV_NUM + addLen;
                
                // The bounds are inclusive: a cursor at temp_x + temp_tw - 1 still hits.
                bool ret = true;
                if (cur_x < temp_x)
                {
                    ret = false;
                }
                else if (cur_x > temp_x + temp_tw - 1)
                {
                    ret = false;
                }
                else if (cur_y < temp_y)
                {
                    ret = false;
                }
                else if (cur_y > temp_y + temp_th - 1)
                {
                    ret = false;
                }
                
                if (ret)
                {
                    // Euclidean distance from the cursor to the rectangle centre, computed with
                    // integer halves.
                    float v = (float)JMath.Sqrt((((cur_x + cur_tw / 2)) - (temp_x + (temp_tw / 2))) * (((cur_x + cur_tw / 2)) - (temp_x + (temp_tw / 2))) + (((cur_y + cur_th / 2)) - (temp_y + (temp_th / 2))) * (((cur_y + cur_th / 2)) - (temp_y + (temp_th / 2))));
                    hitList.AddElement(new float[]{i, v});
                }
            }

            // Exchange sort by distance; on equal distances the lower table index stays first.
            for (int i = 0; i < hitList.Size() - 1; i++)
            {
                for (int j = hitList.Size() - 1; j > i; j--)
                {
					float[] node1 = (float[])hitList.ElementAt(i);
					float[] node2 = (float[])hitList.ElementAt(j);
					float work1 = node1[1];
					float work2 = node2[1];

					if (work2 < work1)
                    {
						hitList.SetElementAt(node2, i);
						hitList.SetElementAt(node1, j);
                    }
                }
            }
            
            // The table index was stored as a float and is truncated back to int.
            if (hitList.Size() > 0)
            {
				float[] temp = (float[])hitList.ElementAt(0);
				return (int)temp[0];
            }
            
            // どれにもヒットしなかったら-1を返す
            return - 1;
        }
		
		/// <summary>
		/// 行列データ（入口列・レジ列）のセット. </summary>
		/// <param name="setMode"> </param>
		public virtual void  SetProcesstionData(int setMode)
		{
			// Builds the segment lists for one queue. It starts at the first node of the queue's
			// start property and follows LINE_PROCESSION_ONLY edges until none is left.
			Vector key_v1 = null, item_v1 = null, item_v2 = null;
			if (setMode == PROCESSTION_MODE_ENTRANCE)
			{
				if (ps_ent_pos.Size() > 0)
				{
					ps_ent_pos.RemoveAllElements();
				}
				if (ps_ent_param.Size() > 0)
				{
					ps_ent_param.RemoveAllElements();
				}
				key_v1 = GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER, false);
				item_v1 = ps_ent_pos;
				item_v2 = ps_ent_param;
			}
			else if (setMode == PROCESSTION_MODE_REGI)
			{
				if (ps_regi_pos.Size() > 0)
				{
					ps_regi_pos.RemoveAllElements();
				}
				if (ps_regi_param.Size() > 0)
				{
					ps_regi_param.RemoveAllElements();
				}
				key_v1 = GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CUSTOMER, false);
				item_v1 = ps_regi_pos;
				item_v2 = ps_regi_param;
			}
			// At least one start node must exist, and it must have a procession edge; the null
			// checks below only log.
			MoveNode ps_node = (MoveNode) key_v1.ElementAt(0);
			MoveNode p1 = ps_node;
			MoveNode p2 = GetProcessionLine(p1, null);
			if (ps_node == null)
			{
				Log.Info("■Map.java setProcesstionData() ps_node == null", null);
			}
			if (p1 == null)
			{
				Log.Info("■Map.java setProcesstionData() p1 == null", null);
			}
			if (p2 == null)
			{
				Log.Info("■Map.java setProcesstionData() p2 == null", null);
			}
			
			// Each pass handles one segment p1→p2 and allocates fresh vectors, because the stored
			// arrays keep references to them.
			Vector3D global_len = new Vector3D();
			while (true)
			{
				Vector3D global_pos1 = new Vector3D();
				Vector3D global_pos2 = new Vector3D();
				Vector3D global_dPos = new Vector3D();
				// Segment endpoints are recomputed from address and cell rather than read from
				// global_pos.
				Camera.ConvertAddressAndCellToGlobal(nowStoreIndex, p1.data[MoveNode.INFO_X], p1.data[MoveNode.INFO_Y], p1.data[MoveNode.INFO_CELL], global_pos1);
				Camera.ConvertAddressAndCellToGlobal(nowStoreIndex, p2.data[MoveNode.INFO_X], p2.data[MoveNode.INFO_Y], p2.data[MoveNode.INFO_CELL], global_pos2);

				global_len.x_ = JMath.Abs(global_pos2.x_ - global_pos1.x_);
				global_len.z_ = JMath.Abs(global_pos2.z_ - global_pos1.z_);
				
				// Step components come from RateChA and RateChB applied to the absolute extents
				// and PROCESSION_DIS, then take the sign of the segment's direction.
				global_dPos.x_ = GameUtil.RateChA(global_len.x_, global_len.z_, PROCESSION_DIS);
				global_dPos.z_ = GameUtil.RateChB(global_len.x_, global_len.z_, PROCESSION_DIS);
				
				if (global_pos2.x_ < global_pos1.x_)
				{
					global_dPos.x_ *= - 1;
				}
				if (global_pos2.z_ < global_pos1.z_)
				{
					global_dPos.z_ *= - 1;
				}
				
				// ps_*_pos and ps_*_param stay index-aligned, because each pass adds exactly one
				// entry to both.
				item_v1.AddElement(new Vector3D[]{global_pos1, global_pos2, global_dPos});
				
				// Capacity is the number of steps that fit along the segment's longer axis.
				int cap = GetCapacity(global_pos1, global_pos2, global_dPos);
				
				item_v2.AddElement(new int[]{cap, p1.data[MoveNode.INFO_ID], p2.data[MoveNode.INFO_ID]});
				
				// The walk excludes only the node it just came from, so the procession edges must
				// form an open chain for the loop to end.
				MoveNode p3 = GetProcessionLine(p2, p1);
				if (p3 != null)
				{
					p1 = p2;
					p2 = p3;
					continue;
				}
				break;
			}
		}
		
		/// <summary>
		/// Returns the first procession-only edge target of start_node that is not exclude_node,
		/// compared by INFO_ID, or null when there is none.
		/// </summary>
		private MoveNode GetProcessionLine(MoveNode start_node, MoveNode exclude_node)
		{
			for (int i = 0; i < start_node.edges_toParam.Size(); i++)
			{
				int[] param = (int[]) start_node.edges_toParam.ElementAt(i);
				if (!BitUtil.Check(param[0], MoveNode.LINE_PROCESSION_ONLY))
					continue;
				
				MoveNode mn = (MoveNode) start_node.edges_to.ElementAt(i);
				if (exclude_node != null && mn.data[MoveNode.INFO_ID] == exclude_node.data[MoveNode.INFO_ID])
					continue;
				
				return mn;
			}
			return null;
		}
		
		
		/// <summary>
		/// Divides each axis extent by the step component and returns the larger absolute count. An
		/// axis with a zero step counts as 1. For example, an x extent of 2400 with step 800 and no
		/// z step gives max(3, 1) = 3.
		/// </summary>
		private int GetCapacity(Vector3D p1, Vector3D p2, Vector3D add)
		{
			int lenX = 1, lenZ = 1;
			if (add.x_ != 0)
			{
				lenX = (int) ((p2.x_ - p1.x_) / add.x_);
			}
			if (add.z_ != 0)
			{
				lenZ = (int) ((p2.z_ - p1.z_) / add.z_);
			}
			if (lenX < 0)
			{
				lenX = - lenX;
			}
			if (lenZ < 0)
			{
				lenZ = - lenZ;
			}
			if (lenX < lenZ)
			{
				return lenZ;
			}
			return lenX;
		}
		
		/// <summary>
		/// Static table allocated by Init with one {x, y} pair per changeChipModels_ entry.
		/// </summary>
		public static int[][] mapChip_offset;
		
		/// <summary>
		/// 客席使用状況チェック </summary>
		private void  ChExistProcessAndFreeTable()
		{
			// The flag ends true only when some queued customer has a seat, the store is in
			// business hours and the shutter is open.
			flg_throughEntrance = true;
			SetChSeatHuman();
			if (chSeatHuman[0] == - 1 && chSeatHuman[1] == - 1 && chSeatHuman[2] == - 1)
			{
				// 誰もいない
				flg_throughEntrance = false;
			}
			if (!apdat_.frmGame_.ChBusinessHour())
			{
				flg_throughEntrance = false;
			}
			
			// シャッターが降りていたら、無条件でフラグはオフ
			if (BitUtil.Check(flag_, Map.FLG_SHUTTER))
			{
				flg_throughEntrance = false;
			}
		}
		
		public virtual bool ChThroushEntrance(int human_id)
		{
			// While the flag is off, every id gets false.
			if (!flg_throughEntrance)
			{
				return false;
			}
			if (human_id == chSeatHuman[0] || human_id == chSeatHuman[1] || human_id == chSeatHuman[2])
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Greedy seat matching for up to three queued parties; the result goes to chSeatHuman and
		/// is -1 where no party could be placed.
		/// </summary>
		public virtual void SetChSeatHuman()
		{
			for (int i = 0; i < chSeatHuman.Length; i++)
			{
				chSeatHuman[i] = - 1;
			}
			
			// With an empty entrance queue every slot stays -1, and the free-table list is not
			// rebuilt.
			if (ps_entrance.Size() == 0)
			{
				return ;
			}
			if (usableTable_v.Size() > 0)
			{
				usableTable_v.RemoveAllElements();
			}
			
			// Free tables are those that have a furniture set and state 0, in table order.
			for (int i = 0; i < setmath_node.Length; i++)
			{
				if (setmath_node[i].furniture_set == null)
				{
					continue;
				}
				if (setmath_node[i].state != 0)
				{
					continue;
				}
				usableTable_v.AddElement(setmath_node[i]);
			}

			int humanHuge = 0;
			bool find = false;
			
			// Each pass seats the first queued party, not yet chosen, that fits some remaining
			// table. A party that fits nowhere is passed over, so someone further back can be
			// seated ahead of it.
			for (int i = 0; i < chSeatHuman.Length; i++)
			{
				find = false;
				for (int j = 0; j < ps_entrance.Size(); j++)
				{
					Human human = (Human) ps_entrance.ElementAt(j);
					if (human.id == chSeatHuman[0] || human.id == chSeatHuman[1] || human.id == chSeatHuman[2])
						continue;
					if (human.group != null)
					{
						// グループの場合はリーダーのみ対象
						if (human.id != human.group.leader.id)
							continue;
						// Party size counts the leader plus every group member.
						humanHuge = 1 + human.group.sub.Length;
					}
					else
					{
						humanHuge = 1;
					}
					
					// First fit, not best fit. With tables of capacity [4, 2] and a queue of a
					// single customer then a group of 3, the single takes the 4-seat table and the
					// group finds none.
					for (int k = 0; k < usableTable_v.Size(); k++)
					{
						SetMath sm = (SetMath) usableTable_v.ElementAt(k);
						if (humanHuge <= sm.furniture_set.capacity_)
						{
							chSeatHuman[i] = human.id;
							usableTable_v.RemoveElementAt(k);
							find = true;
							break;
						}
					}
					if (find)
						break;
				}
			}
		}
		
		//--------
		//  店内にお客さんがいるかどうか
		//---------
		public virtual bool ChCustomerInStore()
		{
			// Scans this store's humans, counting only group leaders and lone humans, and returns
			// true at the first one with bit 32 set in flag_.
			bool in_store = false;
			java.util.Vector humans = apdat_.hm.GetHumans_s(nowStoreIndex);
			for (int wk = 0; wk < humans.Size(); wk++)
			{
				Human human = (Human) humans.ElementAt(wk);
				// グループの場合はリーダーのみ対象
				if (human.group != null)
				{
					if (human.group.leader.id != human.id)
						continue;
				}
				
				if (BitUtil.Check(human.flag_, 32))
				{
					in_store = true;
					break;
				}
			}
			
			return in_store;
		}
		
		
		// 厨房アニメーション
		private void  SetKitAnimeData()
		{
			// Rebuilds the kitchen anchors. For every chip without the Check(2) flag, each kitchen
			// flag 128 << k adds the chip's position and address to kind k. Frying pan and pan
			// chips also get a task straight away.
			int map_height = mapchips_.Length;
			int map_width = mapchips_[0].Length;
			
			kitanime_pos = new Vector[KITANIME_MAX];
			kitanime_address = new Vector[KITANIME_MAX];
			kitanime_task = new Vector();
			for (int i = 0; i < kitanime_pos.Length; i++)
			{
				kitanime_pos[i] = new Vector();
				kitanime_address[i] = new Vector();
			}
			
			ChipModel mapChip_model;
			for (int i = 0; i < map_height; i++)
			{
				for (int j = 0; j < map_width; j++)
				{
					mapChip_model = mapchips_[i][j].GetModel();
					if (mapChip_model == null)
					{
						continue;
					}
					
					if (mapChip_model.Check(2))
					{
						continue;
					}
					// Maps chip flags 128 through 4096 onto kind bits 1 through 32, so kind k is
					// bit 1 << k.
					int kit_anime_kind = 0;
					if (mapChip_model.Check(128))
					{
						kit_anime_kind = BitUtil.On(kit_anime_kind, 1);
					}
					if (mapChip_model.Check(256))
					{
						kit_anime_kind = BitUtil.On(kit_anime_kind, 2);
					}
					if (mapChip_model.Check(512))
					{
						kit_anime_kind = BitUtil.On(kit_anime_kind, 4);
					}
					if (mapChip_model.Check(1024))
					{
						kit_anime_kind = BitUtil.On(kit_anime_kind, 8);
					}
					if (mapChip_model.Check(2048))
					{
						kit_anime_kind = BitUtil.On(kit_anime_kind, 16);
					}
					if (mapChip_model.Check(4096))
					{
						kit_anime_kind = BitUtil.On(kit_anime_kind, 32);
					}
					if (kit_anime_kind != 0)
					{
						for (int k = 0; k < KITANIME_MAX; k++)
						{
							if (!BitUtil.Check(kit_anime_kind, 1 << k))
							{
								continue;
							}
							
							Vector3D global_pos = new Vector3D();
							Camera.ConvertAddressToScreen(nowStoreIndex, j, i, screen_pos);
							Camera.ConvertScreenToGlobal(screen_pos, global_pos);
							
							kitanime_pos[k].AddElement(global_pos);
							// The address is stored as row * width + column, the same encoding
							// Draw_mapChip compares against task addresses.
							kitanime_address[k].AddElement(new JInteger((i * map_width + j)));
							
							// Frying pan tasks start at time 0; pan tasks start at KITANI_PANOUT_T
							// and so draw as unused.
							if (k == KITANIME_FLYPAN)
							{
								int index = kitanime_pos[k].IndexOf(global_pos);
								kitanime_task.AddElement(new int[]{KITANIME_FLYPAN, index, (i * map_width + j), 0});
							}

							else if (k == KITANIME_PAN)
							{
								int index = kitanime_pos[k].IndexOf(global_pos);
								kitanime_task.AddElement(new int[]{KITANIME_PAN, index, (i * map_width + j), KITANI_PANOUT_T});
							}
						}
					}
				}
			}
			//  x座標の大きい順に並べ替える
			for (int i = 0; i < kitanime_pos[KITANIME_LAST].Size() - 1; i++)
			{
				// Sorts only the KITANIME_LAST anchors, by descending x, moving positions and
				// addresses together so they stay aligned. Task indices point into other kinds, so
				// the sort does not disturb them.
				for (int j = kitanime_pos[KITANIME_LAST].Size() - 1; j > i; j--)
				{
					Vector3D pos1 = (Vector3D) kitanime_pos[KITANIME_LAST].ElementAt(i);
					Vector3D pos2 = (Vector3D) kitanime_pos[KITANIME_LAST].ElementAt(j);
					if (pos2.x_ > pos1.x_)
					{
						System.Object address1 = kitanime_address[KITANIME_LAST].ElementAt(i);
						System.Object address2 = kitanime_address[KITANIME_LAST].ElementAt(j);

						kitanime_pos[KITANIME_LAST].SetElementAt(pos2, i);
						kitanime_pos[KITANIME_LAST].SetElementAt(pos1, j);
						
						kitanime_address[KITANIME_LAST].SetElementAt(address2, i);
						kitanime_address[KITANIME_LAST].SetElementAt(address1, j);
					}
				}
			}
		}
		
		/// <summary>
		/// 指定したアニメのキーフレームと現在のフレームより描画するindexを取得する
		/// </summary>
		/// <param name="kitAnime_index"> アニメ番号 </param>
		/// <param name="frame"> フレーム数 </param>
		/// <returns> 描画するindex</returns>
		public static int GetKitAnimeIndex(int kitAnime_index, int frame)
		{
			//  最後のキーフレーム値（アニメ全体の長さ）
			int full_duration = kitAnime[kitAnime_index][kitAnime[kitAnime_index].Length - 1];
			//  アニメ全体の長さでループさせる
			int temp = frame % full_duration;
			//  描画するindexを返す
			for (int i = 0; i < kitAnime[kitAnime_index].Length; i++)
			{
				// The frame loops over the last key value. With keys {8, 14, 20, 26}, frame 30
				// becomes 4 and gives index 0, and frame 15 gives index 2.
				if (temp < kitAnime[kitAnime_index][i])
				{
					return i;
				}
			}
			
			// Reached only if no key exceeds the looped frame.
			return 0;
		}
		
		/// <summary>
		/// キャッシュルートを返す. </summary>
		/// <param name="mn_start"> </param>
		/// <param name="mn_end"> </param>
		/// <param name="human_job"> </param>
		/// <returns> </returns>
		public virtual int[] ChChasheRoute(MoveNode mn_start, MoveNode mn_end, int human_job)
		{
			// Looks up a cached route by the start node's property and the human's job, returning
			// the first entry whose first and last ids are the start and end nodes' INFO_IDs, or
			// null.
			int start_property = mn_start.data[MoveNode.INFO_PROPERTY];
			Vector cache = null;
			// Job 0 uses the customer slots; every other job uses the clerk slots.
			if (human_job == 0)
			{
				if (start_property == MoveNode.PROPERTY_LINENODE_APPEAR)
				{
					// Both appear properties share slot 0.
					cache = chasheRoute[0];
				}
				else if (start_property == MoveNode.PROPERTY_LINENODE_APPEAR2)
				{
					cache = chasheRoute[0];
				}
				else if (start_property == MoveNode.PROPERTY_ENTRANCE_CUSTOMER)
				{
					cache = chasheRoute[1];
				}
				else if (start_property == MoveNode.PROPERTY_REGI_CUSTOMER)
				{
					cache = chasheRoute[2];
				}
				else if (start_property == MoveNode.PROPERTY_DISH_GET)
				{
					cache = chasheRoute[3];
				}
				else if (start_property == MoveNode.PROPERTY_NORMAL)
				{
					cache = chasheRoute[4];
				}
			}
			else
			{
				// A clerk starting on a PROPERTY_NORMAL node has no slot, so the lookup returns
				// null.
				if (start_property == MoveNode.PROPERTY_NORMAL)
				{
					// 未使用
				}
				else if (start_property == MoveNode.PROPERTY_REGI_CLERK)
				{
					cache = chasheRoute[6];
				}
				else if (start_property == MoveNode.PROPERTY_KITCHEN)
				{
					cache = chasheRoute[7];
				}
				else if (start_property == MoveNode.PROPERTY_RETURN_CLERK)
				{
					cache = chasheRoute[8];
				}
				else if (start_property == MoveNode.PROPERTY_CLERK_OPENAUTODOOR)
				{
					cache = chasheRoute[9];
				}
			}
			if (cache == null)
			{
				return null;
			}
			for (int i = 0; i < cache.Size(); i++)
			{
				int[] route = (int[]) cache.ElementAt(i);
				if (route[0] == mn_start.data[MoveNode.INFO_ID] && route[route.Length - 1] == mn_end.data[MoveNode.INFO_ID])
				{
					return route;
				}
			}
			return null;
		}
		
		/// <summary>
		/// キャッシュルートをセットする. </summary>
		/// <param name="mnStart_property"> </param>
		/// <param name="route_data"> </param>
		/// <param name="human_job"> </param>
		public virtual void  SetChasheRoute(int mnStart_property, Vector route_data, int human_job)
		{
			// Adds a route, given as a Vector of JInteger node ids, to the same slot ChChasheRoute
			// would search.
			Vector cache = null;
			if (human_job == 0)
			{
				if (mnStart_property == MoveNode.PROPERTY_LINENODE_APPEAR)
				{
					cache = chasheRoute[0];
				}
				else if (mnStart_property == MoveNode.PROPERTY_LINENODE_APPEAR2)
				{
					cache = chasheRoute[0];
				}
				else if (mnStart_property == MoveNode.PROPERTY_ENTRANCE_CUSTOMER)
				{
					cache = chasheRoute[1];
				}
				else if (mnStart_property == MoveNode.PROPERTY_REGI_CUSTOMER)
				{
					cache = chasheRoute[2];
				}
				else if (mnStart_property == MoveNode.PROPERTY_DISH_GET)
				{
					cache = chasheRoute[3];
				}
				else if (mnStart_property == MoveNode.PROPERTY_NORMAL)
				{
					cache = chasheRoute[4];
				}
			}
			else
			{
				if (mnStart_property == MoveNode.PROPERTY_NORMAL)
				{
					// 未使用
				}
				else if (mnStart_property == MoveNode.PROPERTY_REGI_CLERK)
				{
					cache = chasheRoute[6];
				}
				else if (mnStart_property == MoveNode.PROPERTY_KITCHEN)
				{
					cache = chasheRoute[7];
				}
				else if (mnStart_property == MoveNode.PROPERTY_RETURN_CLERK)
				{
					cache = chasheRoute[8];
				}
				else if (mnStart_property == MoveNode.PROPERTY_CLERK_OPENAUTODOOR)
				{
					cache = chasheRoute[9];
				}
			}
			if (cache == null)
			{
				return ;
			}
			// Once a slot holds more than 200 routes, the oldest is dropped before the duplicate
			// check. A slot therefore peaks at 201 entries and can shrink even when the new route
			// is then rejected.
			if (cache.Size() > 200)
			{
				cache.RemoveElementAt(0);
			}
			
			// Routes need at least two ids; one-node routes are ignored.
			if (route_data.Size() - 1 > 0)
			{
				int start = ((JInteger) route_data.ElementAt(0)).IntValue();
				int end = ((JInteger) route_data.ElementAt(route_data.Size() - 1)).IntValue();
				// A route with the same start and end ids as a cached one is not added, even if
				// the path between them differs.
				for (int i = 0; i < cache.Size(); i++)
				{
					int[] d = (int[]) cache.ElementAt(i);
					if (d[0] == start && d[d.Length - 1] == end)
					{
						return ;
					}
				}
				//  vectorをint[]に変換
				int[] data = new int[route_data.Size()];
				for (int i = 0; i < route_data.Size(); i++)
				{
					data[i] = ((JInteger) route_data.ElementAt(i)).IntValue();
				}
				cache.AddElement(data);
			}
		}

		/// <summary>
		/// 表示矩形エリアをアドレスで設定します </summary>
		public virtual void  SetDispRectAddress()
		{
			// Uses the dimensions of the map currently shown by the app, not this instance's, and
			// writes the static DISP_RECT shared by all maps.
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

			DISP_RECT[0] = 0;
			DISP_RECT[1] = 0;
			DISP_RECT[2] = map.MAP_WIDTH;
			DISP_RECT[3] = map.MAP_HEIGHT;
			// Widens the range to columns -4..width+2 and rows -11..height. With a 10 × 8 map that
			// is columns -4..12 and rows -11..8, including cells outside the grid that the draw
			// loops skip or fill with outer chips.
			DISP_RECT[0] -= 4;
			DISP_RECT[1] -= 11;
			DISP_RECT[2] += 2;
			DISP_RECT[3] += 0;
		}
		
		/// <summary>
		/// Scratch list of free tables, rebuilt by SetChSeatHuman; a table is removed once a party
		/// claims it.
		/// </summary>
		private Vector usableTable_v = new Vector();
		
		/// <summary>
		/// Set by ChExistProcessAndFreeTable on every Update and read by ChThroushEntrance.
		/// </summary>
		private bool flg_throughEntrance;
	}
}
