/*
 * Keeps per-store lists (three slots) of customers, passers-by, clerks, customer groups, pending
 * dishes and clerk tasks, and advances them every frame. Update runs Task_main, which builds a
 * prioritized task list and hands tasks to idle clerks. It then spawns guests, customers and
 * passers-by, counts down dish timers and updates humans, clerks and groups. SetRouteStart and
 * SetRouteEnd turn a route search into move commands on a Human's script, merging straight runs of
 * nodes. Serialize and Deserialize share one fixed section order, and Deserialize2 must run
 * afterwards to relink groups and maps. Static Draw_ helpers render a Human outside the live
 * lists.
 */
namespace game {
	
	using AppData = main.AppData;
	using main;
	using Canvas    = bririlin.unity.ui.Canvas;
	using Graphics  = bririlin.unity.ui.Graphics;
	using data;
	using bririlin.unity.m3d4.util3d;
	using bririlin;
	using java.util;
	using java.lang;
	using bririlin.unity.util;
	using java.io;
	
	/// <summary>
	/// One shared instance is handed out by GetInstance. Every Vector[] field holds one list per
	/// store index 0 to 2, and callers pick a slot by passing that index, named map_id, mapIndex or
	/// nowStore_index.
	/// </summary>
	public class HumanManager {
	
		/// <summary>
		/// Task type codes, stored at element 0 of each task int[]. A task is {type, priority,
		/// target}: target is a table index for dish tasks, a set-math index for TASK_OLDER_YET,
		/// and 0 for register and door tasks. Task_main sorts by priority ascending and dispatches
		/// from the end, so larger priority values are served first.
		/// </summary>
		private const int TASK_OLDER_YET       = 0;
		private const int TASK_DISH_SEASONING  = 1;
		private const int TASK_DISH_CARRY_INKITCHEN = 2;
		private const int TASK_DISH_CARRY_YET       = 3;
		private const int TASK_REGI            = 4;
		private const int TASK_PERFORMANCE     = 5;
		private const int TASK_OPEN_AUTODOOR   = 6;
		
		/// <summary>
		/// Offsets into a dish entry, an int[] of DISH_PARAMMAX (4) values created by OlderDish.
		/// Deserialize rebuilds each dish with exactly four ints, so a new offset needs matching
		/// changes in OlderDish and Deserialize.
		/// </summary>
		public const int DISH_TABLE_INDEX = 0;
		public const int DISH_STATE       = 1;
		public const int DISH_CNT         = 2;
		public const int DISH_MENUID      = 3;
		public const int DISH_PARAMMAX    = 4;
		
		/// <summary>
		/// Dish states in their order of progress. Update moves COOKING to COOKFINISH_INKITCHEN
		/// when the counter runs out. Task_list turns states 1 and 2 into seasoning tasks, 3 and 4
		/// into in-kitchen carry tasks, and 5 and 6 into hall carry tasks. Other transitions go
		/// through ChageDishState.
		/// </summary>
		public const int DISH_STATE_COOKING  = 0;
		public const int DISH_STATE_COOKFINISH_INKITCHEN  = 1;
		public const int DISH_STATE_COOKFINISH_INKITCHEN_SEASONING1  = 2;
		public const int DISH_STATE_COOKFINISH_INKITCHEN_SEASONING2  = 3;
		public const int DISH_STATE_COOKFINISH_INKITCHEN_SEASONING3  = 4;
		public const int DISH_STATE_COOKFINISH_INFLOOR    = 5;
		public const int DISH_STATE_CARRY    = 6;
		
		
		// 店員の担当（Human.job_info）
		public const int HMCLERK_INDEX_HALL = 1;
		/// <summary>
		/// Together with HMCLERK_INDEX_HALL (1), these are the clerk values of Human.job_info.
		/// AddClerk splits new kitchen clerks between 2 and 3 via JudgeKitchenJobInfo. Task_main
		/// hands seasoning only to 2, and in-kitchen carrying to 3 when the store has a kit trial,
		/// otherwise to 2.
		/// </summary>
		public const int HMCLERK_INDEX_KITCHEN = 2;
		public const int HMCLERK_INDEX_KITCHEN_COMMAND = 3;
		
		/// <summary>
		/// Ids at or above this are not spawned for single customers, invited guests and
		/// passers-by. Group spawns are bounded instead by ChHumanIdCapacity against the store's
		/// APPEAR_NUM.
		/// </summary>
		public static int HUMAN_MAX = 50;
		public static int APPEAR_RATE = 250;
		/// <summary>
		/// Passer-by spawns are checked when frame_ % 25 equals 8 (25/3 in integer division), that
		/// is once every 25 frames.
		/// </summary>
		public static int APPEAR_RATE_PASSERBY = 25;
		/// <summary>
		/// Random customers and passers-by spawn only while this equals 1; invited guests are not
		/// gated by it.
		/// </summary>
		public static int FLG_HUMAN_APPEAR = 1;


		/// <summary>
		/// Group size used for every random customer spawn while FLG_FIXGROUP_HUMANNUM is 1,
		/// overriding GetAppearNum.
		/// </summary>
		public static int APPEAR_HUMAN_MAX = 4;


		/// <summary>
		/// Priority multipliers, applied in Task_list as counter * level / 10. A table in state 2
		/// with state_cnt 30 gives 30*10/10 = 30, while a register with state_cnt 30 gives
		/// 30*200/10 = 600, so register work outranks tables with the same counter.
		/// </summary>
		public static int PRIORITY_LEVEL_OLDER = 10;
		/// <summary>
		/// A hall carry task uses -DISH_CNT. ChageDishState resets the counter to 0 and Update
		/// decrements it every frame, so 40 frames later it is -40 and the priority is 40*150/10 =
		/// 600.
		/// </summary>
		public static int PRIORITY_LEVEL_CARRY = 150;
		public static int PRIORITY_LEVEL_REGI  = 200;
		
		/// <summary>
		/// While scanning candidates, each kitchen clerk is skipped with a 20% chance (Random(100)
		/// &gt;= 80). A kitchen task therefore does not always go to the nearest clerk and may stay
		/// unassigned for a frame; the lists are rebuilt next frame, so it is tried again.
		/// </summary>
		private const int DISPERSE_KITCHEN = 80;
		private const int DISPERSE_KTICHEN_TRIAL = 80;
		
		/// <summary>
		/// Shared singletons fetched once in the constructor.
		/// </summary>
		public AppData apdat_;
		public Canvas  canvas_;
		public data.PlayerData p_data;
		
		/// <summary>
		/// Scratch lists per store, cleared and rebuilt by every Task_main call: the open tasks,
		/// and the clerks still free to take one.
		/// </summary>
		public Vector[] tasks = new Vector[3];
		public Vector[] t_clerks = new Vector[3];
		
		public Vector[] work_tasks = new Vector[3];
		public Vector[] work_t_clerks = new Vector[3];
		
		/// <summary>
		/// Pending dishes per store, as int[] entries described by the DISH_ constants; several
		/// entries may share a table index.
		/// </summary>
		public Vector[] dishs = new Vector[3];
		
		/// <summary>
		/// Customers and passers-by live in humans_s and staff Humans in clerks_s. A Group's leader
		/// and sub members are also entries in humans_s of the same store, while groups_s holds the
		/// Group objects themselves.
		/// </summary>
		public Vector[] humans_s = new Vector[3];
		public Vector[] clerks_s = new Vector[3];
		public Vector[] groups_s = new Vector[3];
		
		/// <summary>
		/// Scratch objects reused across calls. temp_globalPos receives each task's goal position
		/// in Task_main. toTable_nodes is the one Vector that GetToTableNodes clears and returns,
		/// so a caller's previous result is emptied by the next call.
		/// </summary>
		Vector3D temp_globalPos = new Vector3D();
		Vector toTable_nodes = new Vector();
		/// <summary>
		/// Screen coordinates for the end effect of the skill move in SetRouteEnd.
		/// </summary>
		int[] temp_screenPos    = new int[2];
		
		private static HumanManager instance;
		
		/// <summary>
		/// When this is 1, random customer groups get APPEAR_HUMAN_MAX members.
		/// </summary>
		public static int FLG_FIXGROUP_HUMANNUM;
		

		/// <summary>
		/// Update counter that drives spawn timing; it wraps to 0 on reaching int.MaxValue instead
		/// of overflowing.
		/// </summary>
		int frame_ = 0;
		
		/// <summary>
		/// Working buffers for GetAppearNum, indexed by table class: 0 is one seat, 1 two seats,
		/// and 2 more than two (with a low guest score, class 1 covers two or more). userCh_full
		/// counts tables, userCh_num counts occupying parties, userCh_parsent holds the occupancy
		/// percent and userCh_parsent2 the spawn weight.
		/// </summary>
		int[] userCh_full          = new int[3];
		int[] userCh_num           = new int[3];
		int[] userCh_parsent       = new int[3];
		int[] userCh_parsent2      = new int[3];
		
		/// <summary>
		/// Last occupancy percent per store and class, kept for Draw_chUserTablePasent; -1 marks a
		/// class with no tables.
		/// </summary>
		int[][] userCh_parsentDisp = java.util.JTool.MakeArray<int[][]>(new int[]{3, 3});
		
		/// <summary>
		/// Pixel size of each occupancy bar.
		/// </summary>
		private const int BAR_W = 68;
		private const int BAR_H = 5;
		
		/// <summary>
		/// Fills each per-store slot with an empty Vector; toTable_nodes is already allocated by
		/// its initializer.
		/// </summary>
		public HumanManager() {
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			
			p_data = PlayerData.GetInstance();
			
			//新店舗
			for(int i = 0; i < 3; i++){
				tasks[i] = new Vector();
				t_clerks[i] = new Vector();
				
				work_tasks[i] = new Vector();
				work_t_clerks[i] = new Vector();
				
				dishs[i] = new Vector();
			}
			
			for(int i = 0; i < 3; i++){
				humans_s[i] = new Vector();
				clerks_s[i] = new Vector();
				groups_s[i] = new Vector();
			}
		}

		
		/// <summary>
		/// Occupancy cap in percent. GetAppearNum passes it through the store's ConvertSitRate
		/// before comparing, while the debug bar draws the raw value.
		/// </summary>
		public static int USERCH_LIMIT_PARSENT = 80;
		
		/// <summary>
		/// Created on the first call and shared afterwards.
		/// </summary>
		public static HumanManager GetInstance() {
			if(instance == null){
				instance = new HumanManager();
			}
			return instance;
		}
		/// <summary>
		/// Returns the live list, not a copy, so the caller's changes affect this manager.
		/// </summary>
		public Vector GetHumans_s(int map_id) {
			return humans_s[map_id];
		}
		public Vector GetClerks_s(int map_id) {
			return clerks_s[map_id];
		}
		public Vector GetGrooup_s(int map_id) {
			return groups_s[map_id];
		}
		
		// 旧内容をクリアする
		public void Init() {
			// Replaces every array and Vector with new instances instead of clearing them, so
			// lists handed out earlier by GetHumans_s and similar keep their old contents. Unlike
			// the constructor, it also renews toTable_nodes. Deserialize relies on this to start
			// from empty lists.
			tasks = new Vector[3];
			t_clerks = new Vector[3];
			
			work_tasks = new Vector[3];
			work_t_clerks = new Vector[3];
			
			dishs = new Vector[3];
			
			humans_s = new Vector[3];
			clerks_s = new Vector[3];
			groups_s = new Vector[3];
			
			toTable_nodes = new Vector();
			
			//新店舗
			for(int i = 0; i < 3; i++){
				tasks[i] = new Vector();
				t_clerks[i] = new Vector();
				
				work_tasks[i] = new Vector();
				work_t_clerks[i] = new Vector();
				
				dishs[i] = new Vector();
			}
			
			for(int i = 0; i < 3; i++){
				humans_s[i] = new Vector();
				clerks_s[i] = new Vector();
				groups_s[i] = new Vector();
			}
		}
		
		/**
		 * 現在の状態をシリアライズ
		 */
		public void Serialize(OutputStream os) {
			// Writes four sections: dishes, humans, clerks, groups. Each section has one block per
			// store index, holding a count followed by the items; dish items are their raw ints.
			// Deserialize reads the same layout, so the order here and there must match.
			for(int i = 0; i < dishs.Length; i++) {
				// 料理情報
				StreamUtil.WriteInt(os, dishs[i].Size());
				for(int j = 0; j < dishs[i].Size(); j++) {
					int[] datas = (int[])dishs[i].ElementAt(j);
					for(int k = 0; k < datas.Length; k++) {
						StreamUtil.WriteInt(os, datas[k]);
					}
				}
			}
			
			for(int i = 0; i < humans_s.Length; i++) {
				// 人間
				StreamUtil.WriteInt(os, humans_s[i].Size());
				for(int j = 0; j < humans_s[i].Size(); j++) {
					Human human = (Human)humans_s[i].ElementAt(j);
					human.Serialize(os);
				}
			}
			
			for(int i = 0; i < clerks_s.Length; i++) {
				// 従業員
				StreamUtil.WriteInt(os, clerks_s[i].Size());
				for(int j = 0; j < clerks_s[i].Size(); j++) {
					Human human = (Human)clerks_s[i].ElementAt(j);
					human.Serialize(os);
				}
			}
			
			for(int i = 0; i < groups_s.Length; i++) {
					// グループ情報
				StreamUtil.WriteInt(os, groups_s[i].Size());
				for(int j = 0; j < groups_s[i].Size(); j++) {
					Group group = (Group)groups_s[i].ElementAt(j);
					group.Serialize(os, i);
				}
			}
		}
		
		/**
		 * シリアライズされた情報を復元
		 */
		public void Deserialize(InputStream stream) {
			// Starts from empty lists, so loaded data is not appended to the current state.
			Init();
			
			for(int i = 0; i < dishs.Length; i++) {
				// 料理
				int num = StreamUtil.ReadInt(stream);
				for(int j=0; j<num; j++) {
					// Four ints per dish, matching DISH_PARAMMAX.
					int[] datas = new int[4];
					for(int k=0; k<datas.Length; k++) {
						datas[k] = StreamUtil.ReadInt(stream);
					}
					dishs[i].AddElement(datas);
				}
			}
			
			for(int i = 0; i < humans_s.Length; i++) {
				// 人間
				int num = StreamUtil.ReadInt(stream);
				for(int j=0; j<num; j++) {
					Human human = new Human();
					human.Deserialize(stream);
					humans_s[i].AddElement(human);
					
				}
			}
			
			// One flag per ClerkData, shared across all stores. The first Human read for a given
			// data_index is kept, and any later one is read and dropped, so one staff member
			// cannot be placed twice. Entries with data_index -1 are read and skipped. Each clerk
			// is deserialized before these checks, so the stream stays aligned.
			bool[] clerkWorked = new bool[apdat_.clerkData_.Length];
			for(int i = 0; i < clerks_s.Length; i++) {
				// 従業員
				int num = StreamUtil.ReadInt(stream);
				for(int j=0; j<num; j++) {
					Human clerk = new Human();
					clerk.Deserialize(stream);
					if(clerk.data_index == -1) {
						continue;
					}
					if(!clerkWorked[clerk.data_index]) {
						// 同じ従業員が複数存在するとき、同じ人間がフロアと厨房で両方出来たので
						clerkWorked[clerk.data_index] = true;
						clerks_s[i].AddElement(clerk);
					} else {
						if(bririlin.common.cfg.Config.PRINT) Log.Info("■HumanManager.java deserialize() 重複エラー発生 clerk.data_index = " + clerk.data_index);
					}
				}
			}
			
			for(int i = 0; i < groups_s.Length; i++) {
				// グループ情報
				int num = StreamUtil.ReadInt(stream);
				for(int j=0; j<num; j++) {
					Group group = new Group();
					group.Deserialize(stream);
					groups_s[i].AddElement(group);
				}
			}
		}
		
		/**
		 * シリアライズ用メソッド
		 * 全てのデータを入力した後に呼び出す
		 */
		public void Deserialize2() {
			// Second loading pass, run after every store's data and the maps are in place. A store
			// without a map loses its groups, humans and clerks. Groups are relinked first, and
			// then humans and clerks resolve against that store's groups_s and map, so this order
			// matters.
			Map[] maps = apdat_.GetMaps();
			for(int index = 0; index < groups_s.Length; index++) {
				if(maps[index] == null) {
					if(groups_s[index].Size()>0) groups_s[index].RemoveAllElements();
					continue;
				}
				for(int i = 0; i < groups_s[index].Size(); i++) {
					Group group = (Group)groups_s[index].ElementAt(i);
					group.Deserialize2(index);
				}
			}
			
			for(int index = 0; index < humans_s.Length; index++) {
				if(maps[index] == null) {
					if(humans_s[index].Size()>0) humans_s[index].RemoveAllElements();
					continue;
				}
				for(int i = 0; i < humans_s[index].Size(); i++) {
					Human human = (Human)humans_s[index].ElementAt(i);
					human.Deserialize2(groups_s[index], maps[index]);
				}
			}
			
			for(int index = 0; index < clerks_s.Length; index++) {
				if(maps[index] == null) {
					if(clerks_s[index].Size()>0) clerks_s[index].RemoveAllElements();
					continue;
				}
				for(int i = 0; i < clerks_s[index].Size(); i++) {
					Human clerk = (Human)clerks_s[index].ElementAt(i);
					clerk.Deserialize2(groups_s[index], maps[index]);
				}
			}
		}
		
		
		/// <summary>
		/// Millisecond timings per category. They are reset at the start of each Update and summed
		/// over all stores; PROCTIME_TEMP holds the start time of the current section.
		/// </summary>
		public long PROCTIME_TEMP = 0;
		
		public long PROCTIME_TASK = 0;
		public long PROCTIME_HUMAN = 0;
		public long PROCTIME_CLERK = 0;
		
		public long PROCTIME_GROUP = 0;
		
		
		public void Update() {
			frame_ = (frame_+1) % int.MaxValue;
			
			PROCTIME_TASK = 0;
			PROCTIME_HUMAN = 0;
			PROCTIME_CLERK = 0;
			
			PROCTIME_GROUP = 0;
			
			// Stores with no entry in now_store get no tasks, spawns or updates this frame.
			for(int mapIndex = 0; mapIndex < p_data.now_store.Length; mapIndex++) {
				
				if(p_data.now_store[mapIndex] == null) continue;
				
				Vector dish       = dishs[mapIndex];
				Vector groups     = groups_s[mapIndex];
				Vector humans     = humans_s[mapIndex];
				Vector clerks     = clerks_s[mapIndex];
				
				Map    map        = apdat_.GetMaps()[mapIndex];
				
				PROCTIME_TEMP = JSystem.CurrentTimeMillis();
				
				// Task dispatch runs before spawning and before the clerk loop, so scripts
				// assigned here start running in the same frame's clerk.Update.
				Task_main(mapIndex);
				
				PROCTIME_TASK += java.lang.JSystem.CurrentTimeMillis() - PROCTIME_TEMP;
				
				
				// Both timing checks are read once per store per frame.
				bool humanAppearCustomerTime = apdat_.frmGame_.ChCustomerAppearTime();
				bool humanAppearPasserTime   = apdat_.frmGame_.ChPasserAppearTime();
				
				//経営案で招待したお客さん
				if(humanAppearCustomerTime && apdat_.frmGame_.ChBusinessHour() && p_data.guest_state == PlayerData.GUESTSTATE_PRI_APPEAR && mapIndex == apdat_.mplan_[p_data.guest_task].taskOpt_storeNumber_) {
					// An invited guest spawns only when all of these hold: business hours,
					// customer-appear time, guest state PRI_APPEAR, and this store is the plan's
					// target store. Switching the state to ACTING afterwards prevents a second
					// spawn. If no id below HUMAN_MAX is free, the state stays unchanged and the
					// spawn is retried on a later frame.
					int id = GetHumanId(mapIndex);
					if(id != -1  && id < HUMAN_MAX) {
						Human human = new Human();
						human.Init(id, mapIndex, 0, 0, apdat_.mplan_[p_data.guest_task].taskOpt_obj_);
						// Links the human to its plan, which lets the removal loop below report a
						// guest who left without a table.
						human.managePlan_id_ = p_data.guest_task;
						humans.AddElement(human);
						Appear_customer(map, human);
						p_data.ChangeGuestState(PlayerData.GUESTSTATE_ACTING);
					}
				}
				
				//人間の出現
				int appear_rate = p_data.APPEAR_RATE[mapIndex];
				// The rate is clamped to at least 1 before the store converts it by game time. The
				// spawn test fires when frame_ % rate equals rate/3, once per rate frames: with
				// rate 250 it fires at frame_ 83, 333, 583 and so on.
				if(appear_rate <= 0) appear_rate = 1;
				appear_rate = p_data.now_store[mapIndex].ConvertAppearRate(appear_rate, apdat_.frmGame_.game_sec);
				if(humanAppearCustomerTime && frame_ % appear_rate == appear_rate/3 && FLG_HUMAN_APPEAR == 1) {
					
					Store own_store = p_data.now_store[mapIndex];
					int guest_id = Human.GetGuestId(own_store);
					Guest guest = apdat_.guest_[guest_id];
					// A result of 0 means no table class has room, 1 a single customer, and 2 or
					// more a group.
					int appearNum = GetAppearNum(mapIndex, guest);
					
					if(FLG_FIXGROUP_HUMANNUM == 1) {
						appearNum = APPEAR_HUMAN_MAX;
					}
					
					// A group needs a free id below APPEAR_NUM for every member. Each member is
					// added to humans right after taking its id, so the next GetHumanId call
					// returns the next free one. The leader (i == 0) gets the walking route.
					// group.SetPosV must run after Appear_customer has placed the leader.
					if(appearNum > 1) {
						
						// グループ化
						if(ChHumanIdCapacity(mapIndex, appearNum, p_data.APPEAR_NUM[mapIndex])) {
							Group group = new Group();
							groups.AddElement(group);
							group.Init(appearNum);
							group.sub = new Human[appearNum-1];
							
							// Members are created in order, so group.leader is set before any sub
							// member reads it in Appear_customerSub.
							for(int i = 0; i < appearNum; i++) {
								int id = GetHumanId(mapIndex);
								
								Human human = new Human();
								human.Init(id, mapIndex, 0, 0);
								humans.AddElement(human);
								
								human.group = group;
								human.group_older = i;
								
								if(i == 0) {
									group.leader = human;
									Appear_customer(map, human);
									group.SetPosV(appearNum, group.leader.pos);
								} else {
									group.sub[i-1] = human;
									Appear_customerSub(map, human);
								}
							}
						}
					} else {
						if(appearNum == 1) {
							int id = GetHumanId(mapIndex);
							if(id != -1  && id < HUMAN_MAX) {
								
								Human human = new Human();
								human.Init(id, mapIndex, 0, 0);
								humans.AddElement(human);
								
								Appear_customer(map, human);
							}
						}
					}
				}

				//人間の出現
				if(frame_ % APPEAR_RATE_PASSERBY == APPEAR_RATE_PASSERBY/3 && FLG_HUMAN_APPEAR == 1) {
					// Outside passer-by time there is still a 10% chance per check. When the store
					// already holds more than half of APPEAR_NUM humans, 75% of attempts are
					// dropped: with APPEAR_NUM 20 and 11 humans, only a quarter go ahead.
					if(humanAppearPasserTime || GameUtil.Random(100) < 10) {
						bool flg = true;
						if(humans.Size() > p_data.APPEAR_NUM[mapIndex]/2) {
							if(GameUtil.Random(100) < 75) {
								flg = false;
							}
						}
						if(flg) {
							int id = GetHumanId(mapIndex);
							if(id != -1  && id < HUMAN_MAX) {
								
								Human human = new Human();
								human.Init(id, mapIndex, 0, 0);
								humans.AddElement(human);
								
								Appear_passerby(map, human);
							}
						}
					}
				}
				
				//料理処理
				for(int i = 0; i < dish.Size(); i++) {
					// Every dish counter drops by one per frame whatever its state. A cooking dish
					// reaching 0 or below is clamped to 0 and moved to COOKFINISH_INKITCHEN;
					// ChageDishState updates the first entry with that table index. In later
					// states the counter keeps falling below 0, and Task_list turns that into the
					// hall carry priority.
					int[] datas = (int[])dish.ElementAt(i);
					datas[DISH_CNT]--;
					if(datas[DISH_STATE] == DISH_STATE_COOKING &&
					   datas[DISH_CNT] <= 0) {
						datas[DISH_CNT] = 0;
						ChageDishState(mapIndex, datas[DISH_TABLE_INDEX], DISH_STATE_COOKFINISH_INKITCHEN);
					}
				}
				
				PROCTIME_TEMP = JSystem.CurrentTimeMillis();
				
				//人間
				for(int i = humans.Size()-1; i>=0; i--) {
					// Walks backwards so RemoveElementAt(i) does not shift entries not yet
					// visited. A true result from Human.Update removes that human.
					Human human = (Human)humans.ElementAt(i);
					if(human.Update()) {
						humans.RemoveElementAt(i);
						//席に着かずに帰った招待客は来店しなかったことになり、経営案はまた選べる
						if(human.managePlan_id_ != -1 && human.use_tableSetMath == null) {
							ManagePlan mplan = apdat_.mplan_[human.managePlan_id_];
							p_data.ChangeGuestState(PlayerData.GUESTSTATE_FREE);
							mplan.ChangeState(mplan.nextState_fail_);
						}
					}
				}
				
				PROCTIME_HUMAN += JSystem.CurrentTimeMillis() - PROCTIME_TEMP;
				
				PROCTIME_TEMP = JSystem.CurrentTimeMillis();
			
				//従業員
				for(int i = 0; i < clerks.Size(); i++) {
					// The result of clerk.Update is ignored, and clerks are not removed here.
					Human clerk = (Human)clerks.ElementAt(i);
					clerk.Update();
				}
				
				PROCTIME_CLERK += JSystem.CurrentTimeMillis() - PROCTIME_TEMP;
				
				PROCTIME_TEMP = JSystem.CurrentTimeMillis();
				
				//グループ
				for(int i = 0; i < groups.Size(); i++) {
					Group group = (Group)groups.ElementAt(i);
					group.Update();
				}
				
				PROCTIME_GROUP += JSystem.CurrentTimeMillis() - PROCTIME_TEMP;
			}
		}
		
		public void Draw(Graphics g) {
			// Draws only the store currently shown: customers first, then clerks over them. The
			// loop index is passed to Human.Draw.
			int nowStore_index = apdat_.GetNowStoreIndex();
			
			Vector humans = humans_s[nowStore_index];
			Vector clerks = clerks_s[nowStore_index];
			
			for(int i = 0; i < humans.Size(); i++) {
				Human human = (Human)humans.ElementAt(i);
				human.Draw(g, i);
			}
			
			for(int i = 0; i < clerks.Size(); i++) {
				Human human = (Human)clerks.ElementAt(i);
				human.Draw(g, i);
			}
		}
		
		/// <summary>
		/// Draws a Human with its own draw parameters. Nothing is drawn while flag bit 1 is set,
		/// the same bit SetRouteEnd raises during the skill move.
		/// </summary>
		public static void Draw_human(Graphics g, Human human, int dx, int dy) {
			if (BitUtil.Check(human.flag_, 1)) {
				return;
			}
			
			int draw_param = human.SetDrawParam(human.GetSeb());
			
			human.Draw(g, dx, dy, draw_param);
		}
		
		/// <summary>
		/// Draws a Human as a customer outside the live lists. It forces job 0 and job_info 0 and
		/// sets or clears flag bit 2 from anime. Face and body come from the guest's first entries,
		/// and data_index -1 uses guest 0.
		/// </summary>
		public static void Draw_human(Graphics g, Human human, int dx, int dy, int data_index, int seb, int direct, bool anime, Job job, int sex) {
			
				human.direct     = direct;
				
				human.job        = 0;
				human.job_info   = 0;
				
				if(anime) human.flag_      = BitUtil.On(human.flag_, 2);
				else      human.flag_      = BitUtil.Off(human.flag_, 2);

				int body_img = 0;
				int face_img   = 0;
				if(data_index != -1) {
					Guest guest = AppData.GetInstance().guest_[data_index];
					face_img = guest.face_[0];
					body_img = guest.body_[0];
				} else {
					Guest guest = AppData.GetInstance().guest_[0];
					face_img   = guest.face_[0];
					body_img = guest.body_[0];
				}
				int draw_param = human.SetDrawParam(-1, face_img, body_img, seb);
				
				human.Draw(g, dx, dy, draw_param);
		}
		
		/**
		 * Human.Drawメソッドは、
		 * ワーク上のHumanインスタンスを対象としているのでそれ以外で使いたい場合に使用。
		 */
		public static void Draw_clerk(Graphics g, Human human, int dx, int dy, int clerkData_index, int seb, int direct, int job_info, bool anime, Job job) {
			// Passes sex 0 and head_img 0 to the full overload.
			Draw_clerk(g, human, dx, dy, clerkData_index, seb, direct, job_info, anime, job, 0, 0);
		}

		/**
		 * Human.Drawメソッドは、
		 * ワーク上のHumanインスタンスを対象としているのでそれ以外で使いたい場合に使用。
		 */
		public static void Draw_clerk(Graphics g, Human human, int dx, int dy, int clerkData_index, int seb, int direct, int job_info, bool anime, Job job, int sex) {
			// Passes head_img 0 to the full overload.
			Draw_clerk(g, human, dx, dy, clerkData_index, seb, direct, job_info, anime, job, sex, 0);
		}

		/**
		 * Human.Drawメソッドは、
		 * ワーク上のHumanインスタンスを対象としているのでそれ以外で使いたい場合に使用。
		 */
		public static void Draw_clerk(Graphics g, Human human, int dx, int dy, int clerkData_index, int seb, int direct, int job_info, bool anime, Job job, int sex, int head_img) {
			// Builds three image ids for a clerk and draws them. seb 13 is kept only for hall
			// clerks (job_info 1); for others it becomes 0 with animation off. The Human is set to
			// job 1 with the given job_info, and flag bit 2 follows anime.
			AppData app = AppData.GetInstance();
			if(seb == 13 && job_info != 1) {
				seb = 0;
				anime = false;
			}
			
			human.direct     = direct;
			human.job        = 1;
			human.job_info   = job_info;
			
			if(anime) human.flag_      = BitUtil.On(human.flag_, 2);
			else      human.flag_      = BitUtil.Off(human.flag_, 2);
			
			
			int body_img = 0;
			int body_img2 = 0;
			int body_img3 = 0;
			// With a ClerkData, the first two images come from the clerk. The third uses the
			// clerk's own image when its job flag has bit 4 (hall) or bit 2 (other roles).
			// Otherwise the base hall or kitchen job image for the clerk's sex is used, and job
			// flag bit 8 or 16 replaces the second image with faceImgId_.
			if(clerkData_index != -1) {
				ClerkData clerkData = AppData.GetInstance().clerkData_[clerkData_index];
				//帽子の有無画像
				bool job_change_draw = false;
				if(job_info == 1) {
					if(BitUtil.Check(clerkData.job_.flag_, 4)) {
						job_change_draw = true;
					}
				} else {
					if(BitUtil.Check(clerkData.job_.flag_, 2)) {
						job_change_draw = true;
					}
				}
				body_img  = clerkData.human_img_[0];
				body_img2 = clerkData.human_img_[1];
				//職場の特殊性がある場合は、優先
				if(job_change_draw) {
					body_img3 = clerkData.human_img_[2];
				} else if(job_info == 1) {
					body_img3 = app.job_[Job.BASE_JOB_HALL].human_img_[clerkData.sex_][2];
				} else { // 厨房
					body_img3 = app.job_[Job.BASE_JOB_KITCHEN].human_img_[clerkData.sex_][2];
				}
				if(!job_change_draw) {
					if(BitUtil.Check(clerkData.job_.flag_, 8) ||
					   BitUtil.Check(clerkData.job_.flag_, 16)) {
						body_img2 = clerkData.faceImgId_;
					}
				}
			} else {
				// Without a ClerkData, the same rules use the passed job and sex, and a second
				// image of -1 falls back to head_img. Example: job_info 2, job.flag_ without bit 2
				// and sex 1 give a third image of job_[BASE_JOB_KITCHEN].human_img_[1][2].
				bool job_change_draw = false;
				if(job_info == 1) {
					if(BitUtil.Check(job.flag_, 4)) {
						job_change_draw = true;
					}
				} else {
					if(BitUtil.Check(job.flag_, 2)) {
						job_change_draw = true;
					}
				}
				body_img  = job.human_img_[sex][0];
				body_img2 = job.human_img_[sex][1];
				if (body_img2 == -1) {
					body_img2 = head_img;
				}
				//職場の特殊性がある場合は、優先
				if(job_change_draw) {
					body_img3 = job.human_img_[sex][2];
				} else if(job_info == 1) {
					body_img3 = app.job_[Job.BASE_JOB_HALL].human_img_[sex][2];
				} else { // 厨房
					body_img3 = app.job_[Job.BASE_JOB_KITCHEN].human_img_[sex][2];
				}
			}
				
			int draw_param = human.SetDrawParam(body_img, body_img2, body_img3, seb);
			
			human.Draw(g, dx, dy, draw_param);
		}

		
		/// <summary>
		/// Calls Human.Draw_test for each customer of the shown store.
		/// </summary>
		public void Draw_test(Graphics g) {
			int nowStore_index = apdat_.GetNowStoreIndex();
			
			Vector humans = humans_s[nowStore_index];
			for(int i = 0; i < humans.Size(); i++) {
				Human human = (Human)humans.ElementAt(i);
				human.Draw_test(g);
			}
		}
		
		/// <summary>
		/// Starts a customer: state 0, flag bit 2 on, business_form 0, then ChangeNextState. It
		/// stands on the first appear line node whose ln_older is not 1. line_data, 20 to 79
		/// (Random(60) + 20), is passed with the 0 to 100 range through RateConvert to place the
		/// customer between that node and its pair.
		/// </summary>
		public void Appear_customer(Map map, Human human) {
			human.state = 0;
			
			human.flag_     = BitUtil.On(human.flag_, 2);
			human.business_form = 0;
			
			human.ChangeNextState();
			
			Vector array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, true);
			MoveNode node = null;
			for(int i = 0; i < array.Size(); i++) {
				node = (MoveNode)array.ElementAt(i);
				if(node.ln_older == 1) continue;
				break;
			}
			
			MoveNode npair = node.ln_pair;
			
			human.moveNode_p1 = node;
			human.moveNode_p2 = node;
			
			human.line_data = GameUtil.Random(60) + 20;
			human.pos.x_ = GameUtil.RateConvert((float)human.line_data, 0f, 100f, node.global_pos.x_, npair.global_pos.x_, true);
			human.pos.z_ = GameUtil.RateConvert((float)human.line_data, 0f, 100f, node.global_pos.z_, npair.global_pos.z_, true);
			
			// The route goes to the first customer entrance node. The script is cleared before
			// SetRouteEnd appends the move commands, and the state-advance command is queued after
			// them.
			Vector array2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER, false);
			
			MoveNode node2 = (MoveNode)array2.ElementAt(0);
			
			human.ClearScript();
			
			apdat_.hm.SetRouteStart(map, human, node2, MoveNode.LINE_MOVE);
			apdat_.hm.SetRouteEnd(map, human);
			
			human.AddCommandChangeNextState();
		}

		/// <summary>
		/// Sub members get no route of their own. They queue state 11 and start on the leader's
		/// coordinates, so group.leader must already be set.
		/// </summary>
		public void Appear_customerSub(Map map, Human human) {
			human.AddCommandChangeState(11);
			human.flag_     = BitUtil.On(human.flag_, 2);
			human.business_form = 0;
			
			// リーダーと同じ座標からスタート
			Human leader = human.group.leader;
			human.pos.x_ = leader.pos.x_;
			human.pos.z_ = leader.pos.z_;
			
		}

		/// <summary>
		/// Passers-by use state 999, which GetAppearNum skips when counting occupancy. Start and
		/// goal are taken from nodes with either appear property and an ln_older other than 1, and
		/// the goal must differ from the start. line_data ranges over 0 to 100, and the script ends
		/// with a store-out command after the moves.
		/// </summary>
		public void Appear_passerby(Map map, Human human) {
			human.state = 999;
			
			human.flag_     = BitUtil.On(human.flag_, 2);
			human.business_form = 0;
			
			Vector array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, MoveNode.PROPERTY_LINENODE_APPEAR2, true);
			
			MoveNode node = null;
			for(int i = 0; i < array.Size(); i++) {
				node = (MoveNode)array.ElementAt(i);
				if(node.ln_older == 1) continue;
				break;
			}
			
			MoveNode npair = node.ln_pair;
			
			human.moveNode_p1 = node;
			human.moveNode_p2 = node;
			
			human.line_data = GameUtil.Random(101);
			human.pos.x_ = GameUtil.RateConvert((float)human.line_data, 0f, 100f, node.global_pos.x_, npair.global_pos.x_, true);
			human.pos.z_ = GameUtil.RateConvert((float)human.line_data, 0f, 100f, node.global_pos.z_, npair.global_pos.z_, true);
			
			Vector array2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, MoveNode.PROPERTY_LINENODE_APPEAR2, true);
			
			MoveNode node2 = null;
			for(int i = 0; i < array2.Size(); i++) {
				node2 = (MoveNode)array2.ElementAt(i);
				if(node2.ln_older == 1) continue;
				if(node2.Equals(node)) continue;
				break;
			}

			human.ClearScript();
			
			apdat_.hm.SetRouteStart(map, human, node2, MoveNode.LINE_MOVE);
			apdat_.hm.SetRouteEnd(map, human);
			
			human.AddCommandStoreOut();
		}
		/// <summary>
		/// Puts the human exactly on the node. Screen and previous screen positions are made equal,
		/// and both segment ends are set to the node.
		/// </summary>
		public void SetInitPos(Human human, MoveNode node) {
			human.pos.x_ = node.global_pos.x_;
			human.pos.z_ = node.global_pos.z_;
			Camera.ConvertGlobalToScreen(human.pos, human.screen_pos);
			human.screen_oldPos[0] = human.screen_pos[0];
			human.screen_oldPos[1] = human.screen_pos[1];
			
			human.moveNode_p1 = node;
			human.moveNode_p2 = node;
		}
		/// <summary>
		/// For every table node whose set math has furniture, collects the set math's approach
		/// nodes that have outgoing edges into the shared toTable_nodes. Hall (job 1) uses slots 0
		/// and 1, kitchen (job 0) slots 2 and 3, and reverse_older (0 or 1) picks which comes
		/// first: job 1 with reverse_older 1 adds slot 1, then slot 0. Other job values add
		/// nothing, and both values of data[5] pick the same slots.
		/// </summary>
		public Vector GetToTableNodes(Map map, int reverse_older, int job) {
			if(toTable_nodes.Size() > 0) {
				toTable_nodes.RemoveAllElements();
			}
			
			Vector nodes2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_TABLE, true);
			if(nodes2.Size() > 0) {
				for(int i = 0; i < nodes2.Size(); i++) {
					MoveNode node2 = (MoveNode)nodes2.ElementAt(i);
					
					if(node2.belong_setMath == null) continue;
					if(node2.belong_setMath.furniture_set == null) continue;
					
					SetMath set_math = node2.belong_setMath;
					MoveNode[] toTable_node2 = set_math.toTable_node;
					
					if(toTable_node2 != null) {
						if(set_math.data[5] == 0) {
							//ホール・・・先頭の食器の方が動かしやすい
							if(job == 1) {
								if(toTable_node2[0+reverse_older].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[0+reverse_older]);
								if(toTable_node2[0+(1-reverse_older)].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[0+(1-reverse_older)]);
							//厨房・・・末尾の食器の方が動かしやすい
							} else if(job == 0) {
								if(toTable_node2[2+reverse_older].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[2+reverse_older]);
								if(toTable_node2[2+(1-reverse_older)].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[2+(1-reverse_older)]);
							}
						} else {
							if (job == 1) {
								if(toTable_node2[0+reverse_older].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[0+reverse_older]);
								if(toTable_node2[0+(1-reverse_older)].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[0+(1-reverse_older)]);
							//厨房・・・末尾の食器の方が動かしやすい
							} else if(job == 0) {
								if(toTable_node2[2+reverse_older].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[2+reverse_older]);
								if(toTable_node2[2+(1-reverse_older)].edges_to.Size() > 0) toTable_nodes.AddElement(toTable_node2[2+(1-reverse_older)]);
							}
						}
					}
				}
			}
			return toTable_nodes;
		}
		
		public void Temp_method() {
			int mode = -1;
			
			if(canvas_.CheckKeyPulse(1)) {
				mode = 0;
			} else if(canvas_.CheckKeyPulse(2)) {
				mode = 1;
			} else if(canvas_.CheckKeyPulse(4)) {
				mode = 2;
			} else if(canvas_.CheckKeyPulse(8)) {
				mode = 3;
			} else if(canvas_.CheckKeyPulse(16)) {
				mode = 4;
			} else if(canvas_.CheckKeyPulse(32)) {
				mode = 5;
			} else if(canvas_.CheckKeyPulse(64)) {
				mode = 6;
			} else if(canvas_.CheckKeyPulse(128)) {
				mode = 7;
			} else if(canvas_.CheckKeyPulse(256)) {
				mode = 8;
			} else if(canvas_.CheckKeyPulse(512)) {
				mode = 9;
			}
			
			if(mode == -1) return;
		}
		
		/// <summary>
		/// Routes from the human's current spot, which may lie between moveNode_p1 and moveNode_p2.
		/// The human's own node moveNode_my gets temporary LINE_MOVE edges, weighted by distance,
		/// to both ends, or to one if they are equal. It is appended to map.node so RouteSearch can
		/// start from it. Afterwards the edges and the last map.node entry are removed, so the
		/// search must leave moveNode_my as the last node. A null goal gives false; exceptions are
		/// logged and give false.
		/// </summary>
		public bool SetRouteStart(Map map, Human human, MoveNode goal_node, int moveLine_mode) {
			int p = 0;
			try {
				p = 1;
				if(human.route_data.Size() > 0) {
					human.route_data.RemoveAllElements();
				}
				
				p = 2;
				
				//カレント同士の位置である場合は、
				//今いる移動ノードに位置をもう１つ足す
				p = 3;
				if(human.moveNode_p1.Equals(human.moveNode_p2)) {
					human.moveNode_my.edges_to.AddElement(human.moveNode_p1);
					human.moveNode_my.edges_toParam.AddElement(
						new int[]{MoveNode.LINE_MOVE, MoveNode.GetMoveNodeDis(human.moveNode_my, human.moveNode_p1)});
				} else {
					human.moveNode_my.edges_to.AddElement(human.moveNode_p1);
					human.moveNode_my.edges_toParam.AddElement(
						new int[]{MoveNode.LINE_MOVE, MoveNode.GetMoveNodeDis(human.moveNode_my, human.moveNode_p1)});
					
					human.moveNode_my.edges_to.AddElement(human.moveNode_p2);
					human.moveNode_my.edges_toParam.AddElement(
						new int[]{MoveNode.LINE_MOVE, MoveNode.GetMoveNodeDis(human.moveNode_my, human.moveNode_p2)});
				}
				
				p = 4;
				RouteSearch routeSearch_ = RouteSearch.GetInstance();
				map.node.AddElement(human.moveNode_my);
				bool flg;
				if(goal_node == null) {
					flg = false;
				} else {
					flg = routeSearch_.SetRouteMain(map, human.moveNode_my, goal_node, human.route_data, moveLine_mode, human);
				}

				human.moveNode_my.edges_to.RemoveAllElements();
				human.moveNode_my.edges_toParam.RemoveAllElements();
				map.node.RemoveElementAt(map.node.Size()-1);
				
				return flg;
			} catch (System.Exception ee) {
			    Log.Info(ee);
			}
			
			return false;
		}
		
		/// <summary>
		/// Default speed id 0.
		/// </summary>
		public void SetRouteEnd(Map map, Human human){
			SetRouteEnd(map, human, 0);
		}

		/// <summary>
		/// Turns human.route_data into move commands. A hall clerk (job 1) not in state 17 or 30
		/// has a 25% chance to skip walking when skill 20 has a nonzero effect for it. The script
		/// then plays effect 16, raises flag bit 1, jumps with one MoveNinja to the last route
		/// node, plays effect 17 there and lowers the flag. The method then returns without the
		/// merging or the p1/p2 swap below.
		/// </summary>
		public void SetRouteEnd(Map map, Human human, int speed_id){
			
			if(human.route_data.Size() > 0) {
				if (human.job == 1 && human.state != 17 && human.state != 30) {
					if(GameUtil.Random(100) < 25) {
						ClerkData clerk = apdat_.clerkData_[human.data_index];
				
						if(data.Skill.GetSkillEffect(20, clerk) != 0){
							
							human.AddCommandChangeDirect(2);
							human.AddCommandWaitStop(10);
							
							human.AddCommandEffect(16, human.map_id, 0, 12, human.screen_pos[0], human.screen_pos[1]);
							human.AddCommandWait(8); //waitstartから少し、時間を遅らせる
							human.AddCommandFlagOn(1);
							human.AddCommandWait(5);
							
							int mapNode_id = ((JInteger)human.route_data.LastElement()).IntValue();
							human.AddCommandMoveNinja(mapNode_id);
		
							
							MoveNode temp_node = (MoveNode)map.move_node[mapNode_id];
							
							Camera.ConvertGlobalToScreen(temp_node.global_pos, temp_screenPos);
							human.AddCommandEffect(17, human.map_id, 10, 8, temp_screenPos[0], temp_screenPos[1]);
		
							human.AddCommandChangeDirect(2);
							
							human.AddCommandWaitStop(10);
							human.AddCommandFlagOff(1);
							human.AddCommandWait(5);
							
							return;
						}
					}
				}
			}else{
				if(bririlin.common.cfg.Config.PRINT)Log.Info("■HumanManager.java setRouteEnd() human.route_data.size() == 0");
			}
			
			//X軸
			for(int i = 0; i < human.route_data.Size()-1; i++) {
				// Drops the interior nodes of runs that share INFO_X and INFO_CELL % 4, keeping
				// each run's first and last node. For a route A,B,C,D,E where A to D match, the
				// scan at i 0 meets E as the first mismatch at j 4 and removes indices 2 and 1,
				// leaving A,D,E. A mismatch at j = i+2 removes nothing. If a run reaches the end
				// of the route, as in A,B,C all matching, indices j-1 down to i+1 go, leaving A,C.
				int id = ((JInteger)human.route_data.ElementAt(i)).IntValue();
				MoveNode node = (MoveNode)map.move_node[id];
				
				int id2 = ((JInteger)human.route_data.ElementAt(i+1)).IntValue();
				MoveNode node2 = (MoveNode)map.move_node[id2];
				
				//XとCELLが同じ
				if(node.data[MoveNode.INFO_X] == node2.data[MoveNode.INFO_X] && node.data[MoveNode.INFO_CELL]%4 == node2.data[MoveNode.INFO_CELL]%4) {
					//間を削除
					for(int j = i+2; j < human.route_data.Size(); j++) {
						id2 = ((JInteger)human.route_data.ElementAt(j)).IntValue();
						node2 = (MoveNode)map.move_node[id2];
						
						if(node.data[MoveNode.INFO_X] != node2.data[MoveNode.INFO_X] || node.data[MoveNode.INFO_CELL]%4 != node2.data[MoveNode.INFO_CELL]%4) {
							//「不一致」か「終了位置」に追いついた場合
							for(int k = j-2; k > i; k--) {
								human.route_data.RemoveElementAt(k);
							}
							break;
						}
						if(j == human.route_data.Size()-1) {
							//終了位置
							for(int k = j-1; k > i; k--) {
								human.route_data.RemoveElementAt(k);
							}
							break;
						}
					}
				} else {
					continue;
				}
			}
			
			//Y軸
			for(int i = 0; i < human.route_data.Size()-1; i++) {
				// The same merge on the other axis, using INFO_Y and INFO_CELL / 4; it runs on the
				// route already shortened above.
				int id = ((JInteger)human.route_data.ElementAt(i)).IntValue();
				MoveNode node = (MoveNode)map.move_node[id];
				
				int id2 = ((JInteger)human.route_data.ElementAt(i+1)).IntValue();
				MoveNode node2 = (MoveNode)map.move_node[id2];
				
				//YとCELLが同じ
				if(node.data[MoveNode.INFO_Y] == node2.data[MoveNode.INFO_Y] && node.data[MoveNode.INFO_CELL]/4 == node2.data[MoveNode.INFO_CELL]/4) {
					//間を削除
					for(int j = i+2; j < human.route_data.Size(); j++) {
						id2 = ((JInteger)human.route_data.ElementAt(j)).IntValue();
						node2 = (MoveNode)map.move_node[id2];
						
						if(node.data[MoveNode.INFO_Y] != node2.data[MoveNode.INFO_Y] || node.data[MoveNode.INFO_CELL]/4 != node2.data[MoveNode.INFO_CELL]/4) {
							//「不一致」か「終了位置」に追いついた場合
							for(int k = j-2; k > i; k--) {
								human.route_data.RemoveElementAt(k);
							}
							break;
						}
						if(j == human.route_data.Size()-1) {
							//終了位置
							for(int k = j-1; k > i; k--) {
								human.route_data.RemoveElementAt(k);
							}
							break;
						}
					}
				} else {
					continue;
				}
			}
			
			// One move command per remaining node, all at speed_id; an empty route adds none.
			for(int i = 0; i < human.route_data.Size(); i++) {
				int id = ((JInteger)human.route_data.ElementAt(i)).IntValue();
				human.AddCommandMoveOnSpeed(id, speed_id);
			}

			// When the first route node is not moveNode_p2, the two segment ends are exchanged
			// before the moves run.
			if (human.route_data.Size() > 0)
			{
				int id = ((JInteger)human.route_data.ElementAt(0)).IntValue();
				if (!human.moveNode_p2.Equals(map.move_node[id]))
				{
					MoveNode temp = human.moveNode_p1;
					human.moveNode_p1 = human.moveNode_p2;
					human.moveNode_p2 = temp;  // switch
				}
			}

		}

		/// <summary>
		/// Returns the smallest id not used by any human of the store. The scan restarts after each
		/// hit, so list order does not matter: with ids 0,1,3 it finds 0, then 1, then no 2, and
		/// returns 2. The result is never negative. The id is not reserved; the caller must add the
		/// Human.
		/// </summary>
		public int GetHumanId(int nowStore_index) {
			
			Vector first_array = humans_s[nowStore_index];
			int work_id = 0;
			while(true) {
				bool check = true;
				for(int j = 0; j < first_array.Size(); j++) {
					Human obj = (Human)first_array.ElementAt(j);
					if(obj.id == work_id) {
						work_id++;
						check = false;
						break;
					}
				}
				if(check) {
					return work_id;
				}
			}
		}
		
		/// <summary>
		/// Tells whether num free ids exist below max, without reserving them, by walking free ids
		/// in ascending order and checking the num-th one. With used ids 0 and 2 and num 3, the
		/// free ids are 1, 3 and 4: max 5 gives true because 4 &lt; 5, and max 4 gives false.
		/// </summary>
		public bool ChHumanIdCapacity(int nowStore_index, int num, int max) {
			
			Vector first_array = humans_s[nowStore_index];
			int work_id = 0;
			while(true) {
				bool check = true;
				for(int j = 0; j < first_array.Size(); j++) {
					Human obj = (Human)first_array.ElementAt(j);
					if(obj.id == work_id) {
						work_id++;
						check = false;
						break;
					}
				}
				if(check) {
					num--;
					if(num <= 0) {
						if(work_id < max) {
							return true;
						} else {
							return false;
						}
					} else {
						work_id++;
					}
				}
			}
		}

		
		/// <summary>
		/// Same smallest-free-id search over the store's clerks; clerk ids are independent of
		/// customer ids.
		/// </summary>
		public int GetClerkId(int nowStore_index) {
			
			Vector first_array = clerks_s[nowStore_index];
			int work_id = 0;
			while(true) {
				bool check = true;
				for(int j = 0; j < first_array.Size(); j++) {
					Human obj = (Human)first_array.ElementAt(j);
					if(obj.id == work_id) {
						work_id++;
						check = false;
						break;
					}
				}
				if(check) {
					return work_id;
				}
			}
		}
		
		/// <summary>
		/// Linear search by id; returns null when the id is absent.
		/// </summary>
		public Human GetHumanFromId(int nowStore_index, int human_id) {
			
			Vector first_array = humans_s[nowStore_index];
			
			for(int i = 0; i < first_array.Size(); i++) {
				Human human = (Human)first_array.ElementAt(i);
				if(human.id == human_id) {
					return human;
				}
			}
			return null;
		}
		
		public Human GetClerkFromId(int nowStore_index, int human_id) {
			
			Vector first_array = clerks_s[nowStore_index];
			
			for(int i = 0; i < first_array.Size(); i++) {
				Human human = (Human)first_array.ElementAt(i);
				if(human.id == human_id) {
					return human;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Matches on data_index, the ClerkData index, and returns the first hit or null.
		/// </summary>
		public Human GetClerkFromClerkId(int nowStore_index, int clerkData_id) {
			
			Vector first_array = clerks_s[nowStore_index];
			
			for(int i = 0; i < first_array.Size(); i++) {
				Human human = (Human)first_array.ElementAt(i);
				if(human.data_index == clerkData_id) {
					return human;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Queues a new dish for the table in state COOKING, with the counter set to the cooking
		/// time. The number of filled kitchen slots (entries not -1) is passed through RateConvert
		/// from the 1 to 5 range to a ratio in 100 to 300. The time is COOK_TIME_BASE * 100 /
		/// ratio, so a ratio of 200 halves it.
		/// </summary>
		public void OlderDish(int nowStore_index, int table_index, int menu_id) {
			
			Vector dish = dishs[nowStore_index];
			
			int cooking_time = Human.COOK_TIME_BASE;
					
			//厨房にいる人数が少ないと料理の時間を伸ばす
			Store store = p_data.now_store[nowStore_index];
			int kitchenClerk_num= 0;
			for(int i = 0; i < store.clerk_kitchen.Length; i++) {
				if(store.clerk_kitchen[i] != -1) {
					kitchenClerk_num++;
				}
			}

			int ratio = GameUtil.RateConvert(kitchenClerk_num, 1, 5, 100, 300, true);
			
			cooking_time = cooking_time*100/ratio;
			
			int[] datas = new int[]{table_index, DISH_STATE_COOKING, cooking_time, menu_id};
			
			dish.AddElement(datas);
		}

		
		/// <summary>
		/// Removes every dish entry for the table, walking backwards so removals do not skip
		/// entries.
		/// </summary>
		public void FinishDish(int nowStore_index, int table_index) {
			
			Vector dish = dishs[nowStore_index];
			
			int[] datas = null;
			for(int i = dish.Size()-1; i >= 0; i--) {
				datas = (int[])dish.ElementAt(i);
				if(datas[DISH_TABLE_INDEX] == table_index) {
					dish.RemoveElementAt(i);
				}
			}
		}
		/// <summary>
		/// Changes only the first entry for table_id and resets its counter to 0, which starts the
		/// negative count that later feeds the hall carry priority. A table with no dish is
		/// ignored.
		/// </summary>
		public void ChageDishState(int nowStore_index, int table_id, int next_state) {
			Vector dish = dishs[nowStore_index];
			int[] datas = null;
			for(int i = 0; i < dish.Size(); i++) {
				int[] work_datas = (int[])dish.ElementAt(i);
				if(work_datas[DISH_TABLE_INDEX] == table_id) {
					datas = work_datas;
					break;
				}
			}
			
			if(datas == null) return;
			
			datas[DISH_STATE] = next_state;
			datas[DISH_CNT] = 0;
		}
		
		/// <summary>
		/// Rebuilds the store's open tasks from dishes and tables, with per-frame caps taken in
		/// dish list order: 3 seasoning tasks (states 1, 2), 3 in-kitchen carry tasks (3, 4) and 7
		/// hall carry tasks (5, 6). Cooking dishes produce no task, and dishes beyond a cap wait
		/// for a later frame.
		/// </summary>
		private void Task_list(int nowStore_index, Map map) {
			Vector task  = tasks[nowStore_index];
			Vector dish  = dishs[nowStore_index];
			
			//料理関係
			int max1 = 3;
			int max2 = 3;
			int max3 = 7;
	
			for(int i = 0; i < dish.Size(); i++) {
				int[] datas = (int[])dish.ElementAt(i);
				if(datas[DISH_STATE] == DISH_STATE_COOKFINISH_INKITCHEN || datas[DISH_STATE] == DISH_STATE_COOKFINISH_INKITCHEN_SEASONING1) {
					if(max1 > 0) {
						max1--;
						task.AddElement(new int[]{TASK_DISH_SEASONING, 0, datas[DISH_TABLE_INDEX]});
					}
				} else if(datas[DISH_STATE] == DISH_STATE_COOKFINISH_INKITCHEN_SEASONING2 || datas[DISH_STATE] == DISH_STATE_COOKFINISH_INKITCHEN_SEASONING3) {
					if(max2 > 0) {
						max2--;
						task.AddElement(new int[]{TASK_DISH_CARRY_INKITCHEN, 0, datas[DISH_TABLE_INDEX]});
					}
				} else if(datas[DISH_STATE] == DISH_STATE_COOKFINISH_INFLOOR || datas[DISH_STATE] == DISH_STATE_CARRY) {
					if(max3 > 0) {
						max3--;
						task.AddElement(new int[]{TASK_DISH_CARRY_YET, -datas[DISH_CNT]*PRIORITY_LEVEL_CARRY/10, datas[DISH_TABLE_INDEX]});
					}
				}
			}
			
			// At most five TASK_OLDER_YET entries, for set maths in state 2, each with priority
			// state_cnt * 10 / 10, which equals state_cnt.
			int max5 = 5;
			
			for(int i = 0; i < map.setmath_node.Length; i++){
				SetMath set_math = map.setmath_node[i];
				if(set_math.state == 2) {
					task.AddElement(new int[]{TASK_OLDER_YET, set_math.state_cnt*PRIORITY_LEVEL_OLDER/10, set_math.index});
					max5--;
					if(max5 <= 0) {
						break;
					}
				}
			}

			// At most one register task. Its priority comes from the largest state_cnt among set
			// maths in state 10: a largest count of 12 gives 12*200/10 = 240. With no such set
			// math, or only counts of 0, there is no task.
			int num_cleancounter = 0;
			for(int i = 0; i < map.setmath_node.Length; i++){
				SetMath set_math = map.setmath_node[i];
				if(set_math.state == 10 && num_cleancounter < set_math.state_cnt) {
					num_cleancounter = set_math.state_cnt;
				}
			}
			
			//レジ
			if(num_cleancounter > 0){
				task.AddElement(new int[]{TASK_REGI, num_cleancounter*PRIORITY_LEVEL_REGI/10, 0});
			}
			
			// Adds a door task while map flag bit 4 is set and game seconds / 6 lie in [OPEN_TIME
			// - 1, CLOSE_TIME), unless a clerk is already in state 29, which Task_main assigns for
			// this task. Its priority is 0, so it is dispatched after any task with a positive
			// priority.
			if(BitUtil.Check(map.flag_, 4)) {
				int sec = apdat_.frmGame_.GetGameSec()/6;
				if(form.GameForm.OPEN_TIME-1 <= sec && form.GameForm.CLOSE_TIME > sec) {
				
					bool except = false;
					Vector clerks = GetClerks_s(map.nowStoreIndex);
					for(int i = 0; i < clerks.Size(); i++) {
						Human clerk = (Human)clerks.ElementAt(i);
						if(clerk.state == 29) {
							except = true;
							break;
						}
					}
					
					if(!except) {
						task.AddElement(new int[]{TASK_OPEN_AUTODOOR, 0, 0});
					}
				}
			}
		}
		
		/// <summary>
		/// Removes tasks already covered by a clerk's running script, and removes that clerk from
		/// t_clerks, so Task_main does not hand the same job out again. Clerks are walked
		/// backwards, so RemoveElementAt(i) leaves unvisited entries in place. Matching is by
		/// state: table 18 (first target), hall carry 20 to 22 (every target), register 26 to 28,
		/// door 29, seasoning 32 and kitchen carry 31.
		/// </summary>
		private void Task_deleteInMoveSolution(int nowStore_index, Map map){
			Vector task      = tasks[nowStore_index];
			Vector dish      = dishs[nowStore_index];
			Vector tclerks   = t_clerks[nowStore_index];
			
			
			//料理を運んだり、配膳したりしているなら、従業員の指示を削除する。
			for(int i = tclerks.Size()-1; i >= 0; i--) {
				Human obj = (Human)tclerks.ElementAt(i);
				if(obj.job_info == 1) {
					if(obj.state == 18) {
						// 机拭きスクリプト中
						if(obj.ChClerkTargetSmIndexSize()) continue;
						
						int sm_index = ((JInteger)obj.clerk_targetSmIndex.ElementAt(0)).IntValue(); // 一番気になる汚れた机を拭く
						SetMath set_math = map.GetSetMathObj(sm_index);
						for(int j = task.Size()-1; j >= 0; j--) {
							int[] task_data = (int[])task.ElementAt(j);
							if(task_data[0] == TASK_OLDER_YET && task_data[2] == set_math.index) {
								task.RemoveElementAt(j);
								tclerks.RemoveElementAt(i);
								break;
							}
						}
					} else if(obj.state == 20 || obj.state == 21 || obj.state == 22) {
						// 料理もって来るスクリプト中
						int[] task_data = null;
						if(obj.state == 22) {
							if(obj.clerk_targetSmIndex.Size() == 0) continue; // 初期値
						} else {
							if(obj.ChClerkTargetSmIndexSize()) continue;
						}
						// A carrying hall clerk leaves the candidates only once its targets reach
						// GetDishCarryNum. Until then it stays, and Task_main may stack more
						// dishes on it.
						Human obj_removeJudgment = null;
						for(int j = 0; j < obj.clerk_targetSmIndex.Size(); j++) {
							int dish_index = ((JInteger)obj.clerk_targetSmIndex.ElementAt(j)).IntValue();
							for(int k = 0; k < dish.Size(); k++) {
								task_data = (int[])dish.ElementAt(k);
								if(dish_index == task_data[DISH_TABLE_INDEX]) {
									for(int i2 = task.Size()-1; i2 >= 0; i2--) {
										int[] task_data2 = (int[])task.ElementAt(i2);
										if(task_data2[0] == TASK_DISH_CARRY_YET && task_data2[2] == task_data[DISH_TABLE_INDEX]) {
											task.RemoveElementAt(i2);
											ClerkData clerk = apdat_.clerkData_[obj.data_index];
											//持てる量分行ったなら
											if(obj.clerk_targetSmIndex.Size() >= clerk.GetDishCarryNum()) {
												obj_removeJudgment = obj;
											}
											break;
										}
									}
								}
							}
						}
						if(obj_removeJudgment != null){
							tclerks.RemoveElement(obj_removeJudgment);
						}
					} else if(obj.state == 26 || obj.state == 27 || obj.state == 28) {
						// レジスクリプト中
						for(int j = task.Size()-1; j >= 0; j--) {
							int[] task_data = (int[])task.ElementAt(j);
							
							if(task_data[0] == TASK_REGI) {
								task.RemoveElementAt(j);
								tclerks.RemoveElementAt(i);
								break;
							}
						}
					} else if(obj.state == 29) {
						// 自動ドアを開けるスクリプト中
						for(int j = task.Size()-1; j >= 0; j--) {
							int[] task_data = (int[])task.ElementAt(j);
							
							if(task_data[0] == TASK_OPEN_AUTODOOR) {
								task.RemoveElementAt(j);
								tclerks.RemoveElementAt(i);
								break;
							}
						}
					}
				} else { // ここ以降は、厨房バイトなので、料理もって来るとか無関係
					if(obj.state == 32) {
						// 仕込み中
						if(obj.ChClerkTargetSmIndexSize()) continue;
						int dish_index = ((JInteger)obj.clerk_targetSmIndex.ElementAt(0)).IntValue();
						for(int j = task.Size()-1; j >= 0; j--) {
							int[] task_data = (int[])task.ElementAt(j);
							if(task_data[0] == TASK_DISH_SEASONING && task_data[2] == dish_index) {
								task.RemoveElementAt(j);
								tclerks.RemoveElementAt(i);
								break;
							}
						}
					}
					
					if(obj.state == 31) {
						// 料理運び中
						if(obj.ChClerkTargetSmIndexSize()) continue;
						int dish_index = ((JInteger)obj.clerk_targetSmIndex.ElementAt(0)).IntValue();
						for(int j = task.Size()-1; j >= 0; j--) {
							int[] task_data = (int[])task.ElementAt(j);
							if(task_data[0] == TASK_DISH_CARRY_INKITCHEN && task_data[2] == dish_index) {
								task.RemoveElementAt(j);
								tclerks.RemoveElementAt(i);
								break;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Stores each candidate's squared distance to goal_pos, cast to int, and sorts candidates
		/// by it in descending order, so the nearest clerk ends up last. Dispatch loops scan from
		/// the end and so try nearer clerks first: distances 5, 1, 9 become 9, 5, 1.
		/// </summary>
		private void Task_sortTClerkGoalPos(int nowStore_index, Vector3D goal_pos) {
			Vector tclerks = t_clerks[nowStore_index];
			for(int i = 0; i < tclerks.Size(); i++) {
				Human tclerk = (Human)tclerks.ElementAt(i);
				tclerk.clerk_tempDis = (int)((goal_pos.x_ - tclerk.pos.x_)*(goal_pos.x_ - tclerk.pos.x_) + (goal_pos.z_ - tclerk.pos.z_)*(goal_pos.z_ - tclerk.pos.z_));
			}
			
			for(int i = 0; i < tclerks.Size()-1; i++) {
				for(int s = tclerks.Size()-1; s > i; s--) {
					Human human1 = (Human)tclerks.ElementAt(i);
					Human human2 = (Human)tclerks.ElementAt(s);
					
					if(human2.clerk_tempDis > human1.clerk_tempDis) {
						tclerks.SetElementAt(human2, i);
						tclerks.SetElementAt(human1, s);
					}
				}
			}
		}
		
		/// <summary>
		/// Runs once per store per frame. It clears the scratch lists, builds tasks, adds every
		/// clerk as a candidate, drops clerks whose scripts already cover a task, keeps only idle
		/// clerks, sorts and assigns. Nothing carries over between frames, so an unassigned task is
		/// simply rebuilt next frame.
		/// </summary>
		private void Task_main(int nowStore_index) {
			
			Vector task     = tasks[nowStore_index];
			Vector tclerks  = t_clerks[nowStore_index];
			Vector clerks   = clerks_s[nowStore_index];
			Map map         = apdat_.GetMaps()[nowStore_index];
			
			if(task.Size() > 0) {
				task.RemoveAllElements();
			}
			if(tclerks.Size() > 0) {
				tclerks.RemoveAllElements();
			}
			
			//指示数を得る
			Task_list(nowStore_index, map);
			
			//現時点で指示がないなら終わり
			if(task.Size() == 0) {
				return;
			}
			
			//キャラクター陣容
			for(int i = 0; i < clerks.Size(); i++) {
				Human clerk = (Human)clerks.ElementAt(i);
				tclerks.AddElement(clerk);
			}

			Task_deleteInMoveSolution(nowStore_index, map);
			
			//待機中の従業員だけ残す
			for(int i = tclerks.Size()-1; i >= 0; i--) {
				// Idle means state 17 or 20 for hall clerks and 30 for both kitchen roles; clerks
				// with another job_info stay. Hall clerks in state 20 stay so the carry branch can
				// append more dishes to them.
				Human obj = (Human)tclerks.ElementAt(i);
				if(obj.job_info == 1) { // ホール
					if(obj.state != 17 && obj.state != 20) {
						tclerks.RemoveElement(obj);
					}
				} else if(obj.job_info == 2) { // 厨房
					if(obj.state != 30) {
						tclerks.RemoveElement(obj);
					}
				} else if(obj.job_info == 3) { // 厨房
					if(obj.state != 30) {
						tclerks.RemoveElement(obj);
					}
				}
			}
			
			//現時点で従業員がいないなら終わり
			if(task.Size() == 0) {
				return;
			}
			
			if(tclerks.Size() == 0) {
				return;
			}
			
			//指示司令をソート
			for(int i = 0; i < task.Size()-1; i++) {
				// Ascending sort by priority. The loop below goes from the end, so priorities 0,
				// 30 and 600 are handled 600 first.
				for(int j = task.Size()-1; j > i; j--) {
					
					int[] task_data1 = (int[])task.ElementAt(i);
					int[] task_data2 = (int[])task.ElementAt(j);

					if(task_data2[1] < task_data1[1]) {
						task.SetElementAt(task_data2, i);
						task.SetElementAt(task_data1, j);
					}
				}
			}
			
			// Each task goes to at most one clerk, and the loop stops when candidates or tasks run
			// out.
			for(int i = task.Size()-1; i >= 0; i--) {
				if(tclerks.Size()==0 || task.Size()==0)break;
				
				int[] task_data = (int[])task.ElementAt(i);
				if(task_data[0] == TASK_OLDER_YET) {
					//台を拭いている
					SetMath set_math = map.setmath_node[task_data[2]];
					// The set math is checked again for state 2. The nearest hall clerk with no
					// target takes it as its target, enters state 18 and leaves the candidates.
					if(set_math.state == 2) {
						Camera.ConvertAddressAndCellToGlobal(nowStore_index, set_math.data[2], set_math.data[3], set_math.data[4], temp_globalPos);
						Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める
						//近い順にスキャンして条件を満たしたら抜ける
						for(int j = tclerks.Size()-1; j >= 0; j--) {
							Human obj_tclerk = (Human)tclerks.ElementAt(j);

							if(obj_tclerk.job_info != 1) continue;
							if(obj_tclerk.clerk_targetSmIndex.Size() > 0) continue;
							
							obj_tclerk.ClearScript();
							obj_tclerk.AddCommandChangeSeb(0);
							obj_tclerk.clerk_targetSmIndex.AddElement(new JInteger(set_math.index));
							obj_tclerk.ChangeState(18);

							tclerks.RemoveElementAt(j);
							break;
						}
					}
				} else if(task_data[0] == TASK_DISH_CARRY_YET) {
					//配膳を持ってくる
					Vector get_array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
					// Only the nearest hall clerk is tried, because the loop breaks after it. A
					// clerk with no target starts state 20, and one already holding targets gets
					// this table appended. Once its targets reach GetDishCarryNum the clerk leaves
					// the candidates, so with a capacity of 3 it can collect three carry tasks in
					// one frame.
					MoveNode get_node = (MoveNode)get_array.ElementAt(0);
					Camera.ConvertAddressAndCellToGlobal(nowStore_index, get_node.data[2], get_node.data[3], get_node.data[4], temp_globalPos);
					Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める
					//近い順にスキャンして条件を満たしたら抜ける
					for(int j = tclerks.Size()-1; j >= 0; j--) {
						Human obj_tclerk = (Human)tclerks.ElementAt(j);
						//料理をもって来る
						if(obj_tclerk.job_info != 1) continue;
						if(obj_tclerk.clerk_targetSmIndex.Size() == 0) {
							obj_tclerk.ClearScript();
							obj_tclerk.AddCommandChangeSeb(0);
							obj_tclerk.clerk_targetSmIndex.AddElement(new JInteger(task_data[2]));
							obj_tclerk.ChangeState(20);
						} else {
							//待ちがある場合は、積み続ける
							obj_tclerk.clerk_targetSmIndex.AddElement(new JInteger(task_data[2]));
						}
						ClerkData clerk = apdat_.clerkData_[obj_tclerk.data_index];
						
						//持てる量分行ったなら
						if(obj_tclerk.clerk_targetSmIndex.Size() >= clerk.GetDishCarryNum()) {
							tclerks.RemoveElementAt(j);
						}
						break;
					}
				} else if(task_data[0] == TASK_DISH_SEASONING) {
					//料理を仕込む
					Vector arrive_array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, false);
					// The goal is a kitchen node with option bit 2048. Only job_info 2 clerks
					// without a target qualify, each after passing the 80% random check. The
					// chosen clerk queues state 32 with the table as its target.
					MoveNode arrive_node = null;
					for(int j = 0; j < arrive_array.Size(); j++) {
						arrive_node = (MoveNode)arrive_array.ElementAt(j);
						if(BitUtil.Check(arrive_node.option, 2048)) break;
					}
					
					if(arrive_node == null) continue;
					
					Camera.ConvertAddressAndCellToGlobal(nowStore_index, arrive_node.data[2], arrive_node.data[3], arrive_node.data[4], temp_globalPos);
					Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める

					//近い順にスキャンして条件を満たしたら抜ける
					for(int j = tclerks.Size()-1; j >= 0; j--) {
						if(GameUtil.Random(100) >= DISPERSE_KITCHEN) {
							continue;
						}
						Human obj_tclerk = (Human)tclerks.ElementAt(j);
						if(obj_tclerk.job_info != 2) continue;
						if(obj_tclerk.clerk_targetSmIndex.Size() > 0) {
							continue;
						}

						obj_tclerk.ClearScript();
						obj_tclerk.AddCommandChangeState(32);
						obj_tclerk.clerk_targetSmIndex.AddElement(new JInteger(task_data[2]));
						tclerks.RemoveElementAt(j);

						break;
					}
				} else if(task_data[0] == TASK_DISH_CARRY_INKITCHEN) {
					//厨房から料理を持ってくる
					
					Vector arrive_array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, false);
					// Like seasoning, but toward a kitchen node with option bit 16. job_info 3
					// clerks take it when the store reports a kit trial, job_info 2 clerks
					// otherwise, and the chosen clerk queues state 31.
					MoveNode arrive_node = null;
					for(int j = 0; j < arrive_array.Size(); j++) {
						arrive_node = (MoveNode)arrive_array.ElementAt(j);
						if(BitUtil.Check(arrive_node.option, 16)) break;
					}
					
					if(arrive_node == null) continue;
					
					Camera.ConvertAddressAndCellToGlobal(nowStore_index, arrive_node.data[2], arrive_node.data[3], arrive_node.data[4], temp_globalPos);
					Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める
					
					//近い順にスキャンして条件を満たしたら抜ける
					bool trial = false;
					if(p_data.now_store[nowStore_index].ChExistKitTrial()) {
						trial = true;
					}
					bool removeTask = false;
					for(int j = tclerks.Size()-1; j >= 0; j--) {
						if(GameUtil.Random(100) >= DISPERSE_KITCHEN) {
							continue;
						}
						Human obj_tclerk = (Human)tclerks.ElementAt(j);
						if(trial) {
							if(obj_tclerk.job_info != 3) continue;
						} else {
							if(obj_tclerk.job_info != 2) continue;
						}
						if(obj_tclerk.clerk_targetSmIndex.Size() > 0) {
							continue;
						}
						removeTask = true;

						obj_tclerk.ClearScript();
						obj_tclerk.AddCommandChangeState(31);
						obj_tclerk.clerk_targetSmIndex.AddElement(new JInteger(task_data[2]));
						tclerks.RemoveElementAt(j);

						break;
					}
				} else if(task_data[0] == TASK_REGI) {
					//レジ
					Vector get_array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CLERK, false);
					// The register goes to the nearest hall clerk with no target, which enters
					// state 26 directly.
					MoveNode get_node = (MoveNode)get_array.ElementAt(0);
					Camera.ConvertAddressAndCellToGlobal(nowStore_index, get_node.data[2], get_node.data[3], get_node.data[4], temp_globalPos);
					Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める
					
					//近い順にスキャンして条件を満たしたら抜ける
					for(int j = tclerks.Size()-1; j >= 0; j--) {
						Human obj_tclerk = (Human)tclerks.ElementAt(j);
						if(obj_tclerk.job_info != 1) continue;
						if(obj_tclerk.clerk_targetSmIndex.Size() > 0) {
							continue;
						}

						obj_tclerk.ClearScript();
						obj_tclerk.AddCommandChangeSeb(0);
						obj_tclerk.ChangeState(26);
						tclerks.RemoveElementAt(j);

						break;
					}
				} else if(task_data[0] == TASK_PERFORMANCE) {
					//パフォーマンス
					int petmath_index = task_data[2];
					SetMath set_math = map.setmath_node[petmath_index];
					if(set_math.state == 6) {
						Camera.ConvertAddressAndCellToGlobal(nowStore_index, set_math.data[2], set_math.data[3], set_math.data[4], temp_globalPos);
						Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める
						//近い順にスキャンして条件を満たしたら抜ける
						for(int j = tclerks.Size()-1; j >= 0; j--) {
							Human obj_tclerk = (Human)tclerks.ElementAt(j);

							if(obj_tclerk.job_info != 1) continue;
							if(obj_tclerk.clerk_targetSmIndex.Size() > 0) continue;

							obj_tclerk.ClearScript();
							obj_tclerk.AddCommandChangeSeb(0);
							set_math.ChangeState(7);
							
							ClerkData clerk = apdat_.clerkData_[obj_tclerk.data_index];
							set_math.performerClerkId_ = clerk.id_;
							
							obj_tclerk.clerk_targetSmIndex.AddElement(new JInteger(set_math.index));
							obj_tclerk.ChangeState(23);

							tclerks.RemoveElementAt(j);
							break;
						}
					}
				} else if(task_data[0] == TASK_OPEN_AUTODOOR){
					// The door clerk needs a route first. SetRouteStart fills route_data before
					// ClearScript, and SetRouteEnd turns it into commands afterwards, so a clerk
					// without a route is skipped and the next nearest is tried. The script walks
					// there and waits until second OPEN_TIME*6-1. It then clears map flag bit 4,
					// which stops Task_list from creating more door tasks, and queues
					// ClerkAllFukidashi with message group 27. Finally it faces direction 2, runs
					// a register command, and returns to the dish-get node in state 17 when that
					// node exists.
					Vector move_array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_CLERK_OPENAUTODOOR, false);
					MoveNode get_node = (MoveNode)move_array.ElementAt(0);
					Camera.ConvertAddressAndCellToGlobal(nowStore_index, get_node.data[MoveNode.INFO_X], get_node.data[MoveNode.INFO_Y], get_node.data[MoveNode.INFO_CELL], temp_globalPos);
					Task_sortTClerkGoalPos(nowStore_index, temp_globalPos);//近署順。距離が近い順になった時点で止める
					
					//近い順にスキャンして条件を満たしたら抜ける
					for(int j = tclerks.Size()-1; j >= 0; j--) {
						Human obj_tclerk = (Human)tclerks.ElementAt(j);
						if(obj_tclerk.job_info != 1) continue;
						if(obj_tclerk.clerk_targetSmIndex.Size() > 0) {
							continue;
						}
						
						bool flg = apdat_.hm.SetRouteStart(map, obj_tclerk, get_node, MoveNode.LINE_RETURN);
						if(!flg) continue;

						obj_tclerk.ClearScript();
						obj_tclerk.AddCommandChangeState(29);
						obj_tclerk.AddCommandChangeSeb(0);
						apdat_.hm.SetRouteEnd(map, obj_tclerk);
						obj_tclerk.AddCommandWaitUntilSec(form.GameForm.OPEN_TIME*6-1);
						obj_tclerk.AddCommandMapFlagOff(4);
						obj_tclerk.AddCommandClerkAllFukidashi(0, 27, GameUtil.Random(Human.ef_fukiMessage[27].Length), obj_tclerk.map_id, Human.ef_fukiRate[27]);
						obj_tclerk.AddCommandChangeDirect(2);
						obj_tclerk.AddCommandWait(4);
						obj_tclerk.AddCommandChangeSeb(9);
						obj_tclerk.AddCommandRegi(false);
						obj_tclerk.AddCommandChangeSeb(0);
						Vector get_array2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
						if(get_array2.Size() > 0) {
							MoveNode get_node2 = (MoveNode)get_array2.ElementAt(0);
							obj_tclerk.AddCommandMoveSearch(get_node2.data[MoveNode.INFO_ID], MoveNode.LINE_RETURN);
							obj_tclerk.AddCommandChangeState(17);
						}
						
						tclerks.RemoveElementAt(j);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Creates a staff Human at the clerk return node with the next free clerk id, state 16,
		/// flag bit 34 on and business_form 0. A job_info of 2 is first rebalanced to 2 or 3. Hall
		/// clerks route to the dish-get node and then enter state 17. Kitchen clerks try kitchen
		/// nodes in turn until one is reachable and then enter state 30. The Human joins clerks_s
		/// only when a route was found.
		/// </summary>
		public void AddClerk(int nowStore_index, int job_info, int clerkData_index) {
			
			Map map = apdat_.GetMaps()[nowStore_index];
			Vector clerks = clerks_s[nowStore_index];
			
			if(job_info == 2) {
				job_info = JudgeKitchenJobInfo(clerks);
			}

			Human human = new Human();
			human.Init(GetClerkId(nowStore_index), nowStore_index, 1, job_info, clerkData_index);
			human.state = 16;
			human.flag_     = BitUtil.On(human.flag_, 34);
			human.business_form = 0;
			
			ClerkData clerk = apdat_.clerkData_[human.data_index];
			// Salary is added once per goWorkMonthNum_ bit selected by save_.ints[2]. With ints[2]
			// = 3 the bit is 8: the first call sets it and adds salary_ to totalSalary_, and later
			// calls with the same bit add nothing. This runs before the route check, so it also
			// applies when the clerk ends up not added.
			if(!BitUtil.Check(clerk.goWorkMonthNum_, 1 << apdat_.save_.ints[2])){
				clerk.goWorkMonthNum_ = BitUtil.On(clerk.goWorkMonthNum_, 1 << apdat_.save_.ints[2]);
				clerk.totalSalary_ += clerk.salary_;
			}
			
			Vector array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
			MoveNode node = (MoveNode)array.ElementAt(0);
			SetInitPos(human, node);
			
			human.ClearScript();
			human.AddCommandChangeSeb(0);
			human.AddCommandFlagOff(1);
			
			bool flg = false;
			
			if(job_info == 1) {
				Vector array2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
				MoveNode node2 = (MoveNode)array2.ElementAt(0);
				flg = apdat_.hm.SetRouteStart(map, human, node2, MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map, human);
				human.AddCommandChangeState(17);
			} else {
				Vector array2;
				array2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				
				for(int i = 0; i < array2.Size(); i++) {
					MoveNode node2 = (MoveNode)array2.ElementAt(i);
					flg = apdat_.hm.SetRouteStart(map, human, node2, MoveNode.LINE_MOVE);
					if(!flg) continue;
					apdat_.hm.SetRouteEnd(map, human);
					human.AddCommandChangeState(30);
					break;
				}
			}
			
			if(flg){
				clerks.AddElement(human);
			}
		}
		
		/// <summary>
		/// Removes the first clerk whose ClerkData id_ equals the argument; the comparison uses
		/// id_, not data_index. With no match the list is unchanged.
		/// </summary>
		public void RemoveClerk(int nowStore_index, int clerkData_index) {
			
			Vector clerks = clerks_s[nowStore_index];
			
			int index = -1;
			for(int i = 0; i < clerks.Size(); i++) {
				Human human = (Human)clerks.ElementAt(i);
				ClerkData clerk = apdat_.clerkData_[human.data_index];
				if(clerk.id_ == clerkData_index) {
					index = i;
					break;
				}
			}
			if(index != -1) {
				clerks.RemoveElementAt(index);

			}
		}
		
		/**
		 * 厨房の従業員の担当(2 or 3)を、現在の人数が少ない方に決める
		 */ 
		public int JudgeKitchenJobInfo(Vector current_clerks_) {
			// Counts existing 2s and 3s and returns 2 when there are none or fewer 2s than 3s,
			// otherwise 3, so a tie gives 3. Example counts (kitchen, trial): (0, 0) gives 2, (1,
			// 2) gives 2, and (1, 1) gives 3.
			int kitchen = 0;
			int trial = 0;
			for(int i = 0; i < current_clerks_.Size(); i++) {
				Human human = (Human)current_clerks_.ElementAt(i);
				if(human.job_info == 2) {
					kitchen++;
				} else if(human.job_info == 3) {
					trial++;
				}
			}
			
			if(kitchen == 0 && trial == 0){
				return 2;
			} else if(kitchen < trial) {
				return 2;
			} else {
				return 3;
			}
		}
		
		public Vector GetDishs(int map_id){
			return dishs[map_id];
		}

		
		/// <summary>
		/// Empties every list of the store in place, so Vectors handed out earlier become empty
		/// too, unlike Init, which swaps in new ones.
		/// </summary>
		public void RemoveHMObj(int removeStore_index) {
			if(tasks[removeStore_index].Size() > 0) {
				tasks[removeStore_index].RemoveAllElements();
			}
			if(t_clerks[removeStore_index].Size() > 0) {
				t_clerks[removeStore_index].RemoveAllElements();
			}
			
			if(work_tasks[removeStore_index].Size() > 0) {
				work_tasks[removeStore_index].RemoveAllElements();
			}
			if(work_t_clerks[removeStore_index].Size() > 0) {
				work_t_clerks[removeStore_index].RemoveAllElements();
			}
			
			if(dishs[removeStore_index].Size() > 0) {
				dishs[removeStore_index].RemoveAllElements();
			}
			
			if(humans_s[removeStore_index].Size() > 0) {
				humans_s[removeStore_index].RemoveAllElements();
			}
			if(clerks_s[removeStore_index].Size() > 0) {
				clerks_s[removeStore_index].RemoveAllElements();
			}
			if(groups_s[removeStore_index].Size() > 0) {
				groups_s[removeStore_index].RemoveAllElements();
			}
		}
		
		/// <summary>
		/// Picks how many customers to spawn from table occupancy. guest.flag_ in 0 to 100 is
		/// converted by RateConvert into a threshold between 90 and 50. A guest whose
		/// storeEva_highScore reaches that threshold is counted against three table classes;
		/// otherwise only two are used, and class 2 stays without tables.
		/// </summary>
		public int GetAppearNum(int nowStore_index, Guest guest) {
			Map map = apdat_.GetMaps()[nowStore_index];
			Vector humans = humans_s[nowStore_index];
			
			int score = GameUtil.RateConvert(guest.flag_, 0, 100, 90, 50, true);
			bool flg_highScore = false;
			if(guest.storeEva_highScore >= score) {
				flg_highScore = true;
			}

			for(int i = 0; i < userCh_full.Length; i++) {
				userCh_full[i] = 0;
				userCh_num[i] = 0;
				userCh_parsent[i] = 0;
			}
			
			// 席の割合調査
			if(flg_highScore) {
				for(int i = 0; i < map.setmath_node.Length; i++) {
					if(map.setmath_node[i].furniture_set == null) continue;
					FurnitureSet fs = map.setmath_node[i].furniture_set;
					if(fs.capacity_ == 1) {
						userCh_full[0] += 1;
					} else if(fs.capacity_ == 2) {
						userCh_full[1] += 1;
					} else if(fs.capacity_ > 2) {
						userCh_full[2] += 1;
					}
				}
			} else {
				for(int i = 0; i < map.setmath_node.Length; i++) {
					if(map.setmath_node[i].furniture_set == null) continue;
					FurnitureSet fs = map.setmath_node[i].furniture_set;
					if(fs.capacity_ == 1) {
						userCh_full[0] += 1;
					} else if(fs.capacity_ >= 2) {
						userCh_full[1] += 1;
					}
				}
			}
			
			//人のいる割合調査
			int type = 0;
			// Each party is counted once. Passers-by (state 999) and state 9 are skipped, and so
			// are group members other than the leader. A group with one sub member counts as a
			// pair (class 1), a larger group as class 2, and a lone customer as class 0.
			for(int i = 0; i < humans.Size(); i++) {
				Human human = (Human)humans.ElementAt(i);
				if(human.state == 999) continue;
				if(human.state == 9) continue;
				if(human.group != null) {
					if(human.id != human.group.leader.id) continue;
					if(human.group.sub.Length == 1) {
						type = 1;
					} else {
						type = 2;
					}
				} else {
					type = 0;
				}
				userCh_num[type]++;
			}
			
			// Occupancy percent per class is parties * 100 / tables, or -1 when the class has no
			// tables; 3 pairs at 10 two-seat tables give 30.
			for(int i = 0; i < 3; i++) {
				if(userCh_full[i] == 0) {
					userCh_parsent[i] = -1;
				} else {
					userCh_parsent[i] = userCh_num[i]*100/userCh_full[i];
				}
				
				userCh_parsentDisp[nowStore_index][i] = userCh_parsent[i];
			}
			
			// The weight per class is the store-converted limit minus occupancy, floored at 0, and
			// 0 for a class without tables. With a limit of 80, singles at 80% and pairs at 30%
			// give weights 0 and 50, so only pairs are chosen. If all weights are 0, the method
			// returns 0 and nothing spawns.
			for(int i = 0; i < 3; i++) {
				if(userCh_full[i] == 0) {
					userCh_parsent2[i] = 0;
				} else {
					int limit = p_data.now_store[nowStore_index].ConvertSitRate(USERCH_LIMIT_PARSENT, apdat_.frmGame_.game_sec);
					userCh_parsent2[i] = AppData.ClampMin(limit - userCh_parsent[i], 0);
				}
			}
			
			int max = userCh_parsent2[0]+userCh_parsent2[1]+userCh_parsent2[2];
			if(max == 0) {
				return 0;
			}
			
			// A draw below the weight total picks a class in proportion to the weights. Class 0
			// gives 1 customer, class 1 gives 2, and class 2 gives 2 + Random(3). Without the high
			// score, class 2's weight is 0, so groups stay at 2 or fewer.
			int pasent = GameUtil.Random(max);
			if(pasent < userCh_parsent2[0]) {
				return 1;
			} else if(pasent < userCh_parsent2[0] + userCh_parsent2[1]) {
				return 2;
			}
			
			return 2 + GameUtil.Random(3);
		}
		
		/// <summary>
		/// Debug overlay of three bars, one per table class, starting at x 171 and y 26 and spaced
		/// 5 px apart. Each bar is BAR_W wide: the occupancy percent is filled in (242,17,13), the
		/// rest in (6,85,5), with a white frame. The yellow line spans all three bars (15 px) and
		/// marks the raw USERCH_LIMIT_PARSENT, not the store-converted limit.
		/// </summary>
		public void Draw_chUserTablePasent(Graphics g, int nowStore_index) {
			int x = 171;
			int y = 26;

			for(int i = 0; i < 3; i++) {
				int ch_y = y+5*i;
				
				int beam1 = GameUtil.RateConvert(userCh_parsentDisp[nowStore_index][i], 0, 100, 0, BAR_W, false);
				
				g.SetColor(Graphics.GetColorOfRGB(242, 17, 13));
				g.FillRect(x, ch_y, beam1, BAR_H);
				
				g.SetColor(Graphics.GetColorOfRGB(6, 85, 5));
				g.FillRect(x+beam1, ch_y, BAR_W-beam1, BAR_H);
				
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawRect(x, ch_y, BAR_W-1, BAR_H-1);
				
			}
			int limit = GameUtil.RateConvert(USERCH_LIMIT_PARSENT, 0, 100, 0, BAR_W, false);
			
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			g.DrawLine(x+limit, y, x+limit, y+15-1, 1);
		}
	}
}
