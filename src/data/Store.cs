/*
 * Holds one store's master data, namely capacities per extension level, costs and base popularity
 * per generation, together with its run state: layout choices, menu and clerk slots, evaluations
 * and a sales-goal counter. Load parses the master text. The static NewGame and Setting reset
 * every store in AppData and rebuild clerk placement. Serialize and Deserialize write and read the
 * state in one fixed order, and Deserialize sizes arrays from popular_ and the capacity lists, so
 * Load must run first. The evaluation methods derive scores from clerks, layout parts and placed
 * furniture, and the rest drive a timed sale display, customer rates and the storeNumGame_ goal.
 */
using java.util;
using game;
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	public class Store : data.BaseData
	{
		/// <summary>
		/// 店建て替え時のコスト
		/// </summary>
		public const int TERM_REFORM_COST = 1000000;
		public string name_;
		public string explain_;
		/// <summary>
		/// Indexed by SNG_NUM, SNG_UPMAX and SNG_GOALR; NewGame uses element 0 to seed
		/// storeNumGame_older_.
		/// </summary>
		public int[] storeNumGame_;
		/// <summary>
		/// Capacity lists indexed by extend_num, where entry k sizes the menu, kitchen or hall slot
		/// arrays at extension level k.
		/// </summary>
		public int[] capa_menuNum_;
		public int[] capa_kitNum_;
		public int[] capa_hallNum_;
		public string[] init_fileName;
		public string[] scale_explain_;
		/// <summary>
		/// Scaled by 10000 when loaded.
		/// </summary>
		public int[] cost_;
		public int init_root_floor_;
		public int init_root_wall_;
		public int init_root_regi_;
		public int[] popular_;
		public int root_floor_;
		public int root_wall_;
		public int root_regi_;
		public int extend_num;
		public int[] menu_set;
		public int[] menu_stock;
		public int[] clerk_kitchen;
		public int[] clerk_hall;
		public int eva_kitchen;
		public int eva_hall;
		public int eva_store;
		/// <summary>
		/// Six per-generation scores plus their integer average at index 6, all filled by
		/// SetStoreEva.
		/// </summary>
		public int[] eva_popular = new int[7];
		public int popular_sum;
		public int expUp_skill_;
		/// <summary>
		/// One bonus per generation, added to popular_ before scaling in the evaluation methods.
		/// </summary>
		public int[] popular_skill_ = new int[6];
		public int[] menuCateUp_skill_ = new int[Menu.CATEGORY_M_NAME.Length];
		/// <summary>
		/// Holds int[2] pairs of generation index and running popularity total.
		/// </summary>
		public Vector popular_generationAry = new Vector();
		public int acting_leaderInstructId_;
		public int storeNumGame_older_;
		public long storeNumGame_goal_;
		public int eva_storeAttract_;
		/// <summary>
		/// Static, so every store shares it: one row per generation, with the base-plus-layout
		/// score in column 0 and the furniture total in column 1. Init on any store replaces it.
		/// </summary>
		public static int[][] generation_eva = JTool.MakeArray<int[][]>(new int[]{Generation.NAME.Length,2});
		public int eva_kitchen_parsent;
		public int eva_hall_parsent;
		public int eva_popular_parsent;
		public string sellData_str = string.Empty;
		public int sellData_menuId;
		public int sellData_num;
		public int sellData_cnt;
		public int sellData_price;
		/// <summary>
		/// Set to 2 when a sale is recorded and to 1 when its display times out.
		/// </summary>
		public int sellData_draw;
		
		public const int FLAG_INITMAP    	= (1);	// 店の状態情報
		public const int FLAG_INIT       	= (1<<1);	// 店の状態情報
		public const int FLAG_NONKITCHEN 	= (1<<2);
		public const int FLAG_NONHALL    	= (1<<3);
		/// <summary>
		/// Marks an empty menu slot; NewGame and Init fill menu_set with it.
		/// </summary>
		public const int MENU_NONE = 99;
			
		/// <summary>
		/// STORENUMGAMENUM_NUMの配列添字
		/// </summary>
		public const int SNG_NUM                         = 0;
		
		/// <summary>
		/// STORENUMGAMENUM_UPMAXの配列添字
		/// </summary>
		public const int SNG_UPMAX                       = 1;
		
		/// <summary>
		/// STORENUMGAMENUM_GOALRの配列添字
		/// </summary>
		public const int SNG_GOALR                       = 2;
		
		public static readonly int[][] TABLE_NUM = new int[][]{new int[]{12, 19, 29}, new int[]{14, 19, 29}, new int[]{10, 22, 29}, new int[]{13, 22, 29}, new int[]{10, 19, 41}};
		public Store()
		{
		}
		public Store(int no, string src)
		{
			Load(no, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, string src)
		{
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			name_ = data[p++];
			explain_ = data[p++];
			storeNumGame_ = StringUtil.SplitIntegers(data[p++], ",");
			capa_menuNum_ = StringUtil.SplitIntegers(data[p++], ",");
			capa_kitNum_ = StringUtil.SplitIntegers(data[p++], ",");
			capa_hallNum_ = StringUtil.SplitIntegers(data[p++], ",");
			// Slot arrays start at the level-0 capacity, and Deserialize and NewGame reallocate
			// them for the current extension level.
			menu_set = new int[capa_menuNum_[0]];
			menu_stock = new int[capa_menuNum_[0]];
			clerk_kitchen = new int[capa_kitNum_[0]];
			clerk_hall = new int[capa_hallNum_[0]];
			init_fileName = new string[3];
			init_fileName[0]= data[p++];
			init_fileName[1] = data[p++];
			init_fileName[2] = data[p++];
			scale_explain_ = new string[3];
			scale_explain_[0] = data[p++];
			scale_explain_[1] = data[p++];
			scale_explain_[2] = data[p++];
			cost_ = StringUtil.SplitIntegers(data[p++], ",");
			for (int i = 0; i < cost_.Length; i++)
			{
				// Costs come in units of 10000, so a value of 150 becomes 1500000.
				cost_[i] *= 10000;
			}
			init_root_floor_ = JInteger.ParseInt(data[p++]);
			init_root_wall_ = JInteger.ParseInt(data[p++]);
			init_root_regi_ = JInteger.ParseInt(data[p++]);
			string popularString = data[p++];
			string[] strTemp = StringUtil.Split(popularString, ",");
			popular_ = new int[strTemp.Length];
			for (int i = 0; i < strTemp.Length; i++)
			{
				popular_[i] = JInteger.ParseInt(strTemp[i]);
			}
			for (int i = 0; i < strTemp.Length; i++)
			{
				popular_skill_[i] = 0;
			}
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			Log.Info("■Store.java serialize() start", null);
			// Layout roots, popularity values, the extension level and slot contents are written
			// as 16-bit shorts, so each must fit in a short to survive the round trip. No counts
			// are written for them, so the reader must already know popular_.Length and the slot
			// sizes.
			StreamUtil.WriteShort(os, (short)root_floor_);
			Log.Info("■Store.java serialize() (short)root_floor_ = " + (short)root_floor_,null);
			StreamUtil.WriteShort(os, (short)root_wall_);
			Log.Info("■Store.java serialize() (short)root_wall_ = " + (short)root_wall_,null);
			StreamUtil.WriteShort(os, (short)root_regi_);
			Log.Info("■Store.java serialize() (short)root_regi_ = " + (short)root_regi_,null);
			Log.Info("■Store.java serialize() popular_.length = " + popular_.Length,null);
			for (int i = 0; i < popular_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)popular_[i]);
			}
			StreamUtil.WriteShort(os, (short)extend_num);
			Log.Info("■Store.java serialize()  extend_num = " + (short)extend_num,null);
			for (int i = 0; i < menu_set.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)menu_set[i]);
			}
			for (int i = 0; i < menu_stock.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)menu_stock[i]);
			}
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)clerk_kitchen[i]);
			}
			for (int i = 0; i < clerk_hall.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)clerk_hall[i]);
			}
			Log.Info("■Store.java serialize()  menu_set.length = " + menu_set.Length
				+ ", clerk_kitchen.length = " + clerk_kitchen.Length
				+ ", clerk_hall.length = " + clerk_hall.Length,null);


			// From here the evaluation and skill blocks use full ints and storeNumGame_goal_ a
			// long; the order must match Deserialize exactly.
			StreamUtil.WriteInt(os, eva_kitchen);
			StreamUtil.WriteInt(os, eva_hall);
			StreamUtil.WriteInt(os, eva_store);
			for (int i = 0; i < eva_popular.Length; i++)
			{
				StreamUtil.WriteInt(os, eva_popular[i]);
			}
			for (int i = 0; i < popular_skill_.Length; i++)
			{
				StreamUtil.WriteInt(os, popular_skill_[i]);
			}
			StreamUtil.WriteInt(os, popular_sum);
			StreamUtil.WriteInt(os, expUp_skill_);
			for (int i = 0; i < menuCateUp_skill_.Length; i++)
			{
				StreamUtil.WriteInt(os, menuCateUp_skill_[i]);
			}
			StreamUtil.WriteInt(os, acting_leaderInstructId_);
			StreamUtil.WriteInt(os, storeNumGame_older_);
			StreamUtil.WriteLong(os, storeNumGame_goal_);
			StreamUtil.WriteInt(os, eva_storeAttract_);
			Log.Info("■Store.java serialize() acting_leaderInstructId_ = " + acting_leaderInstructId_,null);
			Log.Info("■Store.java serialize() storeNumGame_older_ = " + storeNumGame_older_,null);
			Log.Info("■Store.java serialize() storeNumGame_goal_ = " + storeNumGame_goal_,null);
			Log.Info("■Store.java serialize() eva_storeAttract_ = " + eva_storeAttract_,null);	
			// Only this list carries its own count, because its length depends on how many
			// generations were active.
			StreamUtil.WriteInt(os, popular_generationAry.Size());
			for(int i = 0; i < popular_generationAry.Size(); ++i)
			{
				int[] tmp = (int[])popular_generationAry.ElementAt(i);
				StreamUtil.WriteInt(os, tmp[0]);
				StreamUtil.WriteInt(os, tmp[1]);
			}
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			root_floor_ = StreamUtil.ReadShort(stream);
			root_wall_ = StreamUtil.ReadShort(stream);
			root_regi_ = StreamUtil.ReadShort(stream);
			// Reads as many values as Load parsed, so popular_ must already exist at the saved
			// length.
			for (int i = 0; i < popular_.Length; i++)
			{
				popular_[i] = StreamUtil.ReadShort(stream);
			}
			extend_num = StreamUtil.ReadShort(stream);
			// Slots are resized for the saved extension level before their contents are read,
			// which matches the lengths Serialize wrote; an extend_num past the end of the
			// capacity lists throws here.
			menu_set = new int[capa_menuNum_[extend_num]];
			menu_stock = new int[capa_menuNum_[extend_num]];
			clerk_kitchen = new int[capa_kitNum_[extend_num]];
			clerk_hall = new int[capa_hallNum_[extend_num]];
			for (int i = 0; i < menu_set.Length; i++)
			{
				menu_set[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < menu_stock.Length; i++)
			{
				menu_stock[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				clerk_kitchen[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < clerk_hall.Length; i++)
			{
				clerk_hall[i] = StreamUtil.ReadShort(stream);
			}
			eva_kitchen = StreamUtil.ReadInt(stream);
			eva_hall = StreamUtil.ReadInt(stream);
			eva_store = StreamUtil.ReadInt(stream);
			for (int i = 0; i < eva_popular.Length; i++)
			{
				eva_popular[i] = StreamUtil.ReadInt(stream);
			}
			for (int i = 0; i < popular_skill_.Length; i++)
			{
				popular_skill_[i] = StreamUtil.ReadInt(stream);
			}
			popular_sum = StreamUtil.ReadInt(stream);
			expUp_skill_ = StreamUtil.ReadInt(stream);
			for (int i = 0; i < menuCateUp_skill_.Length; i++)
			{
				menuCateUp_skill_[i] = StreamUtil.ReadInt(stream);
			}

			acting_leaderInstructId_ = StreamUtil.ReadInt(stream);	
			storeNumGame_older_ = StreamUtil.ReadInt(stream);	
			storeNumGame_goal_ = StreamUtil.ReadLong(stream);	
			eva_storeAttract_ = StreamUtil.ReadInt(stream);
			
			
			// Any earlier pairs are cleared so the list holds exactly the saved count.
			int count = StreamUtil.ReadInt(stream);
			if(popular_generationAry.Size() > 0)
				popular_generationAry.RemoveAllElements();
				
			for(int i = 0; i < count; ++i)
			{
				int[] tmp = new int[2];
				
				tmp[0] = StreamUtil.ReadInt(stream);
				tmp[1] = StreamUtil.ReadInt(stream);
				
				popular_generationAry.AddElement(tmp);
			}
			
			// Recomputes eva_kitchen and eva_kitchen_parsent from the restored kitchen slots,
			// overwriting the eva_kitchen value just read.
			SetClerkEva();
		}
		/// <summary>
		/// Resets every store in AppData to extension level 0, with all clerk slots at -1 and all
		/// menu slots at MENU_NONE, and starts storeNumGame_older_ at storeNumGame_[0].
		/// </summary>
		public static void NewGame()
		{
			PlayerData playerdata = data.PlayerData.GetInstance();
			AppData appdata = AppData.GetInstance();
			for (int i = 0; i < appdata.store_.Length; i++)
			{
				Store store = appdata.store_[i];
				store.Init();
				store.extend_num = 0;
				// Init filled the old arrays, so the fresh level-0 arrays are filled again below;
				// menu_stock stays all zeros.
				store.menu_set = new int[store.capa_menuNum_[store.extend_num]];
				store.menu_stock = new int[store.capa_menuNum_[store.extend_num]];
				store.clerk_kitchen = new int[store.capa_kitNum_[store.extend_num]];
				store.clerk_hall = new int[store.capa_hallNum_[store.extend_num]];
				store.storeNumGame_older_ = store.storeNumGame_[0];
				for (int j = 0; j < store.clerk_kitchen.Length; j++)
				{
					store.clerk_kitchen[j] = -1;
				}
				for (int j = 0; j < store.clerk_hall.Length; j++)
				{
					store.clerk_hall[j] = -1;
				}
				for (int j = 0; j < store.menu_set.Length; j++)
				{
					store.menu_set[j] = MENU_NONE;
				}
			}
		}
		/// <summary>
		/// Rebuilds clerk placement from each clerk's nowStoreIndex. It first clears every slot,
		/// then lists each clerk passing Check(1) in playerdata.clerks, adds unassigned ones to
		/// clerks_stock, and writes assigned ones into their store's hall or kitchen slots while
		/// registering them with appdata.hm.
		/// </summary>
		public static void Setting()
		{
			PlayerData playerdata = data.PlayerData.GetInstance();
			AppData appdata = AppData.GetInstance();
			
			for (int i = 0; i < appdata.store_.Length; i++)
			{
				for (int j = 0; j < appdata.store_[i].clerk_kitchen.Length; j++)
				{
					appdata.store_[i].clerk_kitchen[j] = -1;
				}
				for (int j = 0; j < appdata.store_[i].clerk_hall.Length; j++)
				{
					appdata.store_[i].clerk_hall[j] = -1;
				}
			}
			// Per-store counters for the next free hall and kitchen slot; with three entries,
			// storeIndex must be below 3.
			int[] hallIndex = new int[3];
			int[] kitIndex = new int[3];
			for (int i = 0; i < appdata.clerkData_.Length; i++)
			{
				if (appdata.clerkData_[i].Check(1) == true)
				{
					// 持ってる雇われ募集中ｽﾀｯﾌとして登録
					playerdata.clerks.AddElement(new JInteger(i));
					data.ClerkData clerkdata = appdata.clerkData_[i];
					
					int storeIndex = clerkdata.nowStoreIndex;
					
					
					if (storeIndex == -1)
					{
						// 店勤務でないならば雇われ募集ｽﾀｯﾌとして登録
						playerdata.clerks_stock.AddElement(new JInteger(i));
					}
					else
					{
						data.Store store = playerdata.now_store[storeIndex];
						// A clerk whose store index has no current store stays listed as owned but
						// gets no slot.
						if (store == null)
						{
							continue;
						}
						// Flag bit value 2 sends the clerk to the kitchen as jobInfo_ 2; otherwise
						// the clerk goes to the hall as jobInfo_ 1.
						if (BitUtil.Check(appdata.clerkData_[i].flag_, 2))
						{
							appdata.clerkData_[i].jobInfo_ = 2;
						}
						else
						{
							appdata.clerkData_[i].jobInfo_ = 1;
						}
						if (appdata.clerkData_[i].jobInfo_ == 1)
						{
							store.clerk_hall[hallIndex[storeIndex]++] = i;
							appdata.hm.AddClerk(storeIndex, 1, i);
						}
						else if (appdata.clerkData_[i].jobInfo_ == 2 || appdata.clerkData_[i].jobInfo_ == 3)
						{
							store.clerk_kitchen[kitIndex[storeIndex]++] = i;
							appdata.hm.AddClerk(storeIndex, 2, i);
						}
					}
				}
			}
			// Runs once after every clerk has been placed.
			playerdata.SetClerkBelongStoreId();
		}
		/// <summary>
		/// Restores the layout roots from their init_ values and zeroes evaluations, skill bonuses
		/// and sale display state, replacing the per-generation arrays and the shared
		/// generation_eva. Slot arrays keep their current length and are only refilled.
		/// </summary>
		public void Init()
		{
			root_floor_ = init_root_floor_;
			root_regi_ = init_root_regi_;
			root_wall_ = init_root_wall_;
			eva_kitchen = 0;
			eva_hall = 0;
			eva_store = 0;
			eva_popular = new int[7];
			popular_skill_ = new int[6];
			popular_sum = 0;
			expUp_skill_ = 0;
			menuCateUp_skill_ = new int[Menu.CATEGORY_M_NAME.Length];
			acting_leaderInstructId_ = 0;
			storeNumGame_goal_ = 0;
			eva_storeAttract_ = 0;
			popular_generationAry = new Vector();
			eva_kitchen_parsent = 0;
			eva_hall_parsent = 0;
			eva_popular_parsent = 0;
			generation_eva = JTool.MakeArray<int[][]>(new int[]{Generation.NAME.Length,2});
			
			sellData_str = string.Empty;
			sellData_menuId = 0;
			sellData_num = 0;
			sellData_cnt = 0;
			sellData_price = 0;
			sellData_draw = 0;
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				clerk_kitchen[i] = -1;
			}
			for (int i = 0; i < clerk_hall.Length; i++)
			{
				clerk_hall[i] = -1;
			}
			for (int i = 0; i < menu_set.Length; i++)
			{
				menu_set[i] = MENU_NONE;
			}
			acting_leaderInstructId_ = -1;
		}
		/// <summary>
		/// Sums the value at index 2 of GetEvaParam for each assigned kitchen clerk and passes the
		/// total, with source range 0 to 320, to RateConvert: once with target 0 to 1000 for
		/// eva_kitchen and once with 0 to 100 for the percentage.
		/// </summary>
		public void SetClerkEva()
		{
			AppData appdata = AppData.GetInstance();
			int kitchen_eva = 0;
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				if (clerk_kitchen[i] == -1)
				{
					continue;
				}
				data.ClerkData clerkdata = appdata.clerkData_[clerk_kitchen[i]];
				kitchen_eva += clerkdata.GetEvaParam()[2];
			}
			eva_kitchen = GameUtil.RateConvert(kitchen_eva, 0, 320, 0, 1000, true);
			eva_kitchen_parsent = GameUtil.RateConvert(kitchen_eva, 0, 320, 0, 100, true);
		}
		/// <summary>
		/// Scores each of the six generations from base popularity plus skill bonus, the three
		/// chosen layout parts and every placed furniture set, then averages them and rebuilds
		/// popular_generationAry.
		/// </summary>
		public void SetStoreEva(int nowStore_index)
		{
			AppData appdata = AppData.GetInstance();
			PlayerData playerdata = data.PlayerData.GetInstance();
			game.Map map = AppData.GetInstance().GetMaps()[nowStore_index];
			Layout layout_floor_ = Layout.GetLayout(2, root_floor_);
			Layout layout_wall_ = Layout.GetLayout(4, root_wall_);
			Layout layout_regi_ = Layout.GetLayout(8, root_regi_);
			for (int i = 0; i < 6; i++)
			{
				// For example, popularity 5 plus bonus 1 gives 60; floor, wall and register parts
				// worth 2, 1 and 0 add 9; and furniture worth 4 in total makes 73.
				eva_popular[i] = (popular_[i] + popular_skill_[i]) * 10;
				eva_popular[i] += layout_floor_.popular_[i] * 3;
				eva_popular[i] += layout_wall_.popular_[i] * 3;
				eva_popular[i] += layout_regi_.popular_[i] * 3;
				int the_total = 0;
				for (int j = 0; j < map.setmath_node.Length; j++)
				{
					data.FurnitureSet set = map.setmath_node[j].furniture_set;
					if (set == null)
					{
						continue;
					}
					the_total += set.popular_[i];
				}
				eva_popular[i] += the_total;
			}
			// Integer average of the six scores, so scores summing to 400 give 66.
			eva_popular[6] = (eva_popular[0] + eva_popular[1] + eva_popular[2] + eva_popular[3] + eva_popular[4] + eva_popular[5]) / 6;
			if(popular_generationAry.Size() > 0)
				popular_generationAry.RemoveAllElements();
				
			data.Store store = playerdata.now_store[nowStore_index];
			popular_sum = 0;
			// Builds a running total over generations whose state_ is not 0, reading scores from
			// playerdata.now_store[nowStore_index]. With generation 1 inactive and scores 60 and
			// 70 for generations 0 and 2, the pairs are [0,60] and [2,130].
			for(int i = 0; i < store.eva_popular.Length - 1; ++i)
			{
				data.Generation gen = appdata.generation_[i];
				if(gen.state_ != 0)
				{
					popular_sum += store.eva_popular[i];
					popular_generationAry.AddElement(new int[]{i, popular_sum});
				}
			}
		}
		/// <summary>
		/// Uses the same base, layout and furniture sums as SetStoreEva, but keeps them apart in
		/// the shared generation_eva table for the store at set_storeIndex. It returns without
		/// change when that store slot is null.
		/// </summary>
		public static void SetPopularEvaFromSubForm(int set_storeIndex)
		{
			game.Map map = AppData.GetInstance().GetMaps()[set_storeIndex];
			data.Store store = PlayerData.GetInstance().now_store[set_storeIndex];
			if (store == null)
			{
				return;
			}
			Layout layout_floor_ = Layout.GetLayout(2, store.root_floor_);
			Layout layout_wall_ = Layout.GetLayout(4, store.root_wall_);
			Layout layout_regi_ = Layout.GetLayout(8, store.root_regi_);
			// The row count follows Generation.NAME.Length, so popular_ and popular_skill_ need at
			// least that many entries.
			for (int i = 0; i < generation_eva.Length; i++)
			{
				generation_eva[i][0] = (store.popular_[i] + store.popular_skill_[i]) * 10;
				generation_eva[i][0] += layout_floor_.popular_[i] * 3;
				generation_eva[i][0] += layout_wall_.popular_[i] * 3;
				generation_eva[i][0] += layout_regi_.popular_[i] * 3;
				int the_total = 0;
				for (int j = 0; j < map.setmath_node.Length; j++)
				{
					data.FurnitureSet set = map.setmath_node[j].furniture_set;
					if (set == null)
					{
						continue;
					}
					the_total += set.popular_[i];
				}
				generation_eva[i][1] = the_total;
			}
		}
		/// <summary>
		/// True when any assigned kitchen clerk has jobInfo_ 3.
		/// </summary>
		public bool ChExistKitTrial()
		{
			AppData appdata = AppData.GetInstance();
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				if (clerk_kitchen[i] == -1)
				{
					continue;
				}
				data.ClerkData clerkdata = appdata.clerkData_[clerk_kitchen[i]];
				if (clerkdata.jobInfo_ == 3)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Returns the largest capacity among placed furniture sets, capped at user_num, or 0 when
		/// no node holds a set. For example, capacities 2 and 4 with user_num 3 give 3.
		/// </summary>
		public int SetUserNum(game.Map map, int user_num)
		{
			int numMax = 0;
			for (int i = 0; i < map.setmath_node.Length; i++)
			{
				SetMath sm = map.setmath_node[i];
				if (sm.furniture_set == null)
				{
					continue;
				}
				if (sm.furniture_set.capacity_ > numMax)
				{
					numMax = sm.furniture_set.capacity_;
				}
			}
			if (numMax > user_num)
			{
				numMax = user_num;
			}
			return numMax;
		}
		/// <summary>
		/// Starts a 60-tick sale display priced at the menu's price times num; UpdateSellData
		/// counts it down.
		/// </summary>
		public void SetSellData(int menu_id, string menu_name, int num)
		{
			sellData_menuId = menu_id;
			sellData_str = menu_name + string.Empty;
			sellData_num = num;
			sellData_cnt = 60;
			sellData_price = AppData.GetInstance().menu_[menu_id].GetMenuPrice() * num;
			sellData_draw = 2;
		}
		/// <summary>
		/// Call once per tick. It returns true while the countdown runs, and on the tick it reaches
		/// 0 it clears the sale, sets sellData_draw to 1 and returns false. After SetSellData,
		/// calls 1 to 59 return true and call 60 clears.
		/// </summary>
		public bool UpdateSellData()
		{
			if (sellData_cnt > 0)
			{
				sellData_cnt--;
				if (sellData_cnt == 0)
				{
					sellData_menuId = -1;
					sellData_str = string.Empty;
					sellData_num = 0;
					sellData_price = 0;
					sellData_draw = 1;
				}
				else
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Decays the goal by the SNG_GOALR percentage, then passes the ratio of sell to goal to
		/// RateConvert over 1.0 to 1.5 with target 0 to the SNG_UPMAX value. The result is
		/// subtracted from storeNumGame_older_ through ClampMin with 1 as its bound. For example, a
		/// goal of 1000 at rate 29 decays to 710.
		/// </summary>
		public void Update_sngOlder(int sell)
		{
			storeNumGame_goal_ = storeNumGame_goal_ * (100 - storeNumGame_[SNG_GOALR]) / 100;
			// A goal at or below zero is raised to 1 so the ratio below has a positive divisor.
			if (storeNumGame_goal_ <= 0)
			{
				storeNumGame_goal_ = 1;
			}
			float r = (float)sell / (float)storeNumGame_goal_;
			int num = (int)GameUtil.RateConvert(r, 1.0f, 1.5f, 0.0f, (float)storeNumGame_[SNG_UPMAX], true);
			storeNumGame_older_ = AppData.ClampMin(storeNumGame_older_ - num, 1);
			// When the counter moved, the goal becomes 110 percent of sell, so a sell of 900 sets
			// it to 990.
			if (num > 0)
			{
				storeNumGame_goal_ = sell * 110 / 100;
			}
		}
		/// <summary>
		/// After 90 game seconds the base rate is returned unchanged; before that,
		/// eva_storeAttract_ over 0 to 100 goes to RateConvert with a target running from the base
		/// rate to 15.
		/// </summary>
		public int ConvertAppearRate(int base_appearRate, int game_sec)
		{
			if (game_sec > 90)
			{
				return base_appearRate;
			}
			int result = GameUtil.RateConvert(eva_storeAttract_, 0, 100, base_appearRate, 15, true);
			return result;
		}
		/// <summary>
		/// Uses the same 90-second cutoff, with a target running from the base rate to twice it.
		/// </summary>
		public int ConvertSitRate(int base_sitRate, int game_sec)
		{
			if (game_sec > 90)
			{
				return base_sitRate;
			}
			int result = GameUtil.RateConvert(eva_storeAttract_, 0, 100, base_sitRate, base_sitRate * 2, true);
			return result;
		}
	}
}
