/*
 * Holds the save and boot side of the app's shared state: system settings persist in record 0 of a
 * record store, and each game lives in its own record. NewGame resets every data table, then seeds
 * clerk and menu values from binaries kept in the system record before writing that record again.
 * SaveGame serializes each subsystem into its own slot of save_.bins, writes the whole save_ to
 * the slot's record, and copies a date, money and name summary into sysSave_ before saving it. The
 * static arrays supply the default values that fresh Property objects are built from. Small
 * helpers cover clamping, soft-key checks and server URLs.
 */
using System;
using java.io;
using java.lang;
using java.util;
using bririlin.common.cfg;
using bririlin.unity.io;
using bririlin.unity.res;
using bririlin.unity.snd;
using bririlin.unity.ui;
using bririlin.unity.util;
using game;
using data;

namespace main {
public partial class AppData {

	/// <summary>
	/// Each optional part is added only when non-null, so CgiRankingURL("a", null, "b") gives
	/// Config.URL_RANKING + "&amp;ver=100&amp;m=a&amp;p=b".
	/// </summary>
	public string CgiRankingURL(string m, string r, string p) {
		m = MakeQuery("&m=", m);
		r = MakeQuery("&r=", r);
		p = MakeQuery("&p=", p);
		return Config.URL_RANKING + "&ver=" + APPLI_VERSION + m + r + p;
	}
	
	/// <summary>
	/// A null param drops both key and value; an empty string still yields the bare key, such as
	/// "&amp;m=".
	/// </summary>
	public static string MakeQuery(string query, string param) {
		if(param==null) return string.Empty;
		return query + param;
	}

	public bool IsPushSoftLabel(int softlabel) {
		return IsPushSoftLabel(softlabel, 0);
	}
		
	/// <summary>
	/// True when the left or right soft label currently shows the text at softLabels_[softlabel]
	/// and that side's key pulsed, or when the extra key pulsed on its own.
	/// </summary>
	public bool IsPushSoftLabel(int softlabel, int key) {

		string labelL = canvas_.GetSoftLabelL();
		string labelR = canvas_.GetSoftLabelR();
		if (labelL.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(2097152)) return true;
		if (labelR.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(4194304)) return true;
		if (canvas_.CheckKeyPulse(key)) return true;
		return false;
	}
	
	/// <summary>
	/// The max test runs before the min test, so when min &gt; max the result is min: Clamp(5, 10,
	/// 3) first becomes 3, then 10.
	/// </summary>
	public static int Clamp(int val, int min, int max) {
		if (val > max) val = max;
		if (val < min) val = min;
		return val;
	}
	
	public static float Clamp(float val, float min, float max) {
		if (val > max) val = max;
		if (val < min) val = min;
		return val;
	}
	
	public static long Clamp(long val, long min, long max) {
		if (val > max) val = max;
		if (val < min) val = min;
		return val;
	}	
	
	public static int ClampMin(int val, int min) {
		if (val < min) return min;
		return val;
	}
	
	public static int ClampMax(int val, int max) {
		if (val > max) return max;
		return val;
	}
	
	public static long ClampMin(long val, long min) {
		if (val < min) return min;
		return val;
	}
	
	public static long ClampMax(long val, long max) {
		if (val > max) return max;
		return val;
	}
	
	public static int Max(int v1, int v2) {
		if (v1 < v2) return v2;
		return v1;
	}
	
	public static int Min(int v1, int v2) {
		if (v1 < v2) return v1;
		return v2;
	}

	//システム記録の初期設定
	public void InitSystemSaveData() {
		//システム記録
		sysSave_ = new Property( defSysSaveP_, defSysSaveI_, defSysSaveL_, defSysSaveS_, defSysSaveB_ );
		// Index 14 is set to 0 for Japanese and to 1 otherwise, replacing the default.
		if( Language.Japanese() ) {//日本語
			sysSave_.ints[14] = 0;//マスターデータ読込先
		} else {//海外__
			sysSave_.ints[14] = 1;//海外
		}
		//強制BGM OFF（Config側）
		if( Config.MUTE_SE && platform_.StartsWith("ap") ) {
			sysSave_.ints[4] = 0;
		}
	}

	/// <summary>
	/// Returns false when the store holds no records, leaving sysSave_ as it was; the finally block
	/// still closes the store on that early return and when an exception propagates.
	/// </summary>
	public bool LoadSystem() {
		RecordStore rs = null;
		try {
			rs = RecordStore.OpenRecordStore(0);
			if (rs.GetNumRecords() == 0) return false;
			byte[] data = RecordStore.ReadRecord(0, 0);
			
			// Rebuilding from the defaults right before Load means any field that Load does not
			// set keeps its default value instead of a stale one.
			this.InitSystemSaveData();
			sysSave_.Load(data);

		} finally {
			if (rs != null) rs.CloseRecordStore();
			rs = null;
		}

		LogOut("■AppData.cs LoadSystem() Config.MUTE_SE = "+Config.MUTE_SE);
		//強制BGM OFF（Config側）
		if( Config.MUTE_SE ) {
			sysSave_.ints[4] = 0;
		}
		
		return true;
	}
	
	//起動時とNewGame()時にセーブ
	public void SaveSystem() {
		// Keeps only the tail of the string: a 350-character value is cut from index 50, so its
		// last 300 characters remain.
		if (StringEx.Length(sysSave_.strs[10]) > 300) {
			sysSave_.strs[10] = StringEx.SubstringJ(sysSave_.strs[10], StringEx.Length(sysSave_.strs[10]) - 300);
		}
		RecordStore rs = null;
		try {
			rs = RecordStore.OpenRecordStore(0);
			rs.WriteRecord(0, sysSave_.ToByteArray());
			if (Config.PRINT) Log.Info("■AppData.java saveSystem() sysSave_.toByteArray().length = " + sysSave_.ToByteArray().Length);
		} catch (System.Exception e) {
			Log.Info(e);
			throw;
		} finally {
			if (rs != null) rs.CloseRecordStore();
			rs = null;
		}
	}

	public void NewGame(int slot, string name) {
		currentSaveSlot_ = slot;
		// The slot goes into the system record and is written out before the game data is rebuilt,
		// so the current-slot choice is stored even if a later step throws.
		this.sysSave_.ints[8] = slot;
		this.SaveSystem();
		//ゲーム記録データ
		save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
		save_.strs[0] = name;
		save_.ints[4] = GameUtil.RateConvert(51, 0, 144, 0, WEEK_SECOND, true);//144=12x12
		eventNum_ = new int[eventData_.Length];
		delayEvents_ = new Vector();
		NOWSTORE_INDEX = 0;
		this.popupMessages_ = new Vector();
		this.effect_ = new Vector();
		this.effect_subWin_ = new Vector();
		//各データの配置
		data.PlayerData playerData = data.PlayerData.GetInstance();
		playerData.NewGame();
		// Every table resets itself before any seeding below, so values read from the system
		// binaries overwrite fresh defaults rather than values from an earlier game.
		for (var i = 0; i < fs_.Length; ++i)fs_[i].NewGame();
		for (var i = 0; i < mplan_.Length; ++i)mplan_[i].NewGame();
		for (var i = 0; i < menu_.Length; ++i)menu_[i].NewGame();
		for (var i = 0; i < clerkData_.Length; ++i)clerkData_[i].NewGame();
		for (var i = 0; i < food_.Length; ++i)food_[i].NewGame();
		for (var i = 0; i < furnitureSet_.Length; ++i)furnitureSet_[i].NewGame();
		for (var i = 0; i < generation_.Length; ++i)generation_[i].NewGame();
		for (var i = 0; i < guest_.Length; ++i)guest_[i].NewGame();
		for (var i = 0; i < job_.Length; ++i)job_[i].NewGame();
		for (var i = 0; i < layout_.Length; ++i)layout_[i].NewGame();
		for (var i = 0; i < recipe_.Length; ++i)recipe_[i].NewGame();
		for (var i = 0; i < skill_.Length; ++i)skill_[i].NewGame();
		camera.Init();
		HumanManager.GetInstance().Init();
		
		playerData.Setting();

		//店員の個人情報入力
		//ジョブ程度別バイナリ
		if (sysSave_.bins[0].Length > 0) {
			for (var i = 0; i < clerkData_.Length; ++i) {
				data.ClerkData ci = clerkData_[i];
				for (var j = 0; j < ci.job_lv_.Length; ++j) {
					ci.job_lv_[j] = Clamp((int)sysSave_.bins[0][i * job_.Length + j], 0, 100);
				}
				// A clerk whose first job level comes out as 0 is raised to 1.
				if (ci.job_lv_[0] == 0) {
					ci.job_lv_[0] = 1;
				}
			}
		}

		//給料のバイナリ
		if (sysSave_.bins[1].Length > 0) {
			ByteArrayInputStream stream = null;
			try {
				stream = new ByteArrayInputStream(sysSave_.bins[1]);
				for (var i = 0; i < clerkData_.Length; ++i) {
					data.ClerkData ci = clerkData_[i];
					ci.salary_ = StreamUtil.ReadInt(stream);
				}
			} finally {
				if (stream != null) stream.Close();
				stream = null;
			}
		}

		//能力上昇バイナリ
		if (sysSave_.bins[2].Length > 0) {
			ByteArrayInputStream stream = null;
			try {
				stream = new ByteArrayInputStream(sysSave_.bins[2]);
				for (var i = 0; i < clerkData_.Length; ++i) {
					data.ClerkData ci = clerkData_[i];
					for (var j = 0; j < 4; ++j) {
						ci.bonus_up[j] = StreamUtil.ReadShort(stream);
					}
				}
			} finally {
				if (stream != null) stream.Close();
				stream = null;
			}
		}
		//初期メニュー用バイナリ記録
		if (sysSave_.bins[SYSSAVEB_MENU_PARAM].Length > 0) {
			ByteArrayInputStream stream = null;
			try {
				stream = new ByteArrayInputStream(sysSave_.bins[SYSSAVEB_MENU_PARAM]);
				if(Config.PRINT) Log.Info("■AppData.java newGame() sysSave_.bins[AppData.SYSSAVEB_MENU_PARAM].length = "+sysSave_.bins[SYSSAVEB_MENU_PARAM].Length);
				for (var i = 0; i < menu_.Length; ++i) {
					data.Menu ci = menu_[i];
					ci.menu_taste_ = StreamUtil.ReadInt(stream);
					ci.menu_charm_ = StreamUtil.ReadInt(stream);
					for (var j = 0; j < ci.v_param_.Length; ++j) ci.v_param_[j] = StreamUtil.ReadShort(stream);
					ci.SetMenuParam();
				}
			} catch (System.Exception e) {
				Log.Info(e);
			} finally {
				if (stream != null) stream.Close();
				stream = null;
			}
		}

		// Derived clerk values are recomputed only when the job-level binary existed, after salary
		// and bonus reads, so they see every seeded field.
		if (sysSave_.bins[0].Length > 0) {
			for (var i = 0; i < clerkData_.Length; ++i) {
				data.ClerkData ci = clerkData_[i];
				ci.SetClerkJobData();
				ci.SetJob(ci.job_id_);
				ci.SetDispValue();
			}
		}

		//値の変更
		try {
			// A failure here is logged and not rethrown, so a new game continues even if the
			// system record cannot be written.
			this.SaveSystem();
		} catch (System.Exception e) {
			Log.Info(e);
		}
		//ゲーム記録初期化完了処理（店員ステータスやパラメーター・材料チェックを行う）
		data.PlayerData.GetInstance().RefreshStoreParam();

		// This reset happens after the save above, so it reaches storage only on the next
		// SaveSystem.
		this.sysSave_.ints[13] = 0;
		
		//（省メモリ処理）
		IApplication app = IApplication.GetCurrentApp();
		// Screens of 480 pixels or less on either side force save_.ints[12] to 1, and linear
		// filtering is turned on exactly when that value is 1.
		if (app.GetWidth() <= 480 || app.GetHeight() <= 480) {
			this.save_.ints[12] = 1;
		}
		canvas_.SetLinearFilterEnable(this.save_.ints[12] == 1);

	}

	public void SaveGame() {
		this.SaveGame(false);
	}
	
	/// <summary>
	/// The auto flag picks the auto record and summary slots and skips the reload that follows a
	/// manual save.
	/// </summary>
	public void SaveGame(bool auto) {
		// saveLine_ marks the last stage reached; if an exception escapes, it shows how far
		// serialization got.
		saveLine_ = 0;
		
		RecordStore rs = null;
		ByteArrayOutputStream ar = null;
		if (Config.PRINT) {
			if (save_ == null) Log.Info("■AppData.java saveGame() save_ == null");
		}
		try {
			this.save_.ints[15] = 1;//セーブ完了記録
			saveLine_ = 0;
			save_.pros[0].ints = eventNum_;
			saveLine_ = 1;
			ar = new ByteArrayOutputStream();
			// The count is written first and each DelayEvent follows, so a reader can learn the
			// number of entries before it deserializes them.
			StreamUtil.WriteInt(ar, delayEvents_.Size() );
			for (int i = 0; i < delayEvents_.Size(); ++i) {
				saveLine_ = 2;
				DelayEvent de = ( DelayEvent )delayEvents_.ElementAt(i);
				saveLine_ = 3;
				de.Serialize(ar);
			}
			save_.bins[18] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() 遅延イベント_size = " + save_.bins[18].Length);
			ar.Close();

			saveLine_ = 4;
			// Each stage uses a fresh stream, so every bins slot holds only that subsystem's
			// bytes, with entries in array order.
			ar = new ByteArrayOutputStream();
			data.PlayerData.GetInstance().Serialize(ar);
			this.save_.bins[0] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() プレイヤーデータ_size = " + save_.bins[0].Length);
			ar.Close();
			
			saveLine_ = 5;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < clerkData_.Length; ++i) {
				clerkData_[i].Serialize(ar);
			}
			this.save_.bins[1] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() 店員データ_size = " + save_.bins[1].Length);
			ar.Close();
			
			saveLine_ = 6;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < store_.Length; ++i) {
				store_[i].Serialize(ar);
			}
			this.save_.bins[2] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() ストアデータ_size = " + save_.bins[2].Length);
			ar.Close();
			
			saveLine_ = 7;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < furnitureSet_.Length; ++i) {
				furnitureSet_[i].Serialize(ar);
			}
			this.save_.bins[3] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() テーブルデータ_size = " + save_.bins[3].Length);
			ar.Close();
			
			saveLine_ = 8;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < layout_.Length; ++i) {
				layout_[i].Serialize(ar);
			}
			this.save_.bins[4] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() レイアウトデータ_size = " + save_.bins[4].Length);
			ar.Close();
			
			saveLine_ = 9;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < menu_.Length; ++i) {
				menu_[i].Serialize(ar);
			}
			this.save_.bins[5] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() メニューデータ_size = " + save_.bins[5].Length);
			ar.Close();
			
			saveLine_ = 10;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < recipe_.Length; ++i) {
				recipe_[i].Serialize(ar);
			}
			this.save_.bins[6] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() レシピデータ_size = " + save_.bins[6].Length);
			ar.Close();
			
			saveLine_ = 11;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < food_.Length; ++i) {
				food_[i].Serialize(ar);
			}
			this.save_.bins[7] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() 食材データ_size = " + save_.bins[7].Length);
			ar.Close();
			
			saveLine_ = 12;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < job_.Length; ++i) {
				job_[i].Serialize(ar);
			}
			this.save_.bins[8] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() 職業データ_size = " + save_.bins[8].Length);
			ar.Close();
			
			saveLine_ = 13;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < mplan_.Length; ++i) {
				mplan_[i].Serialize(ar);
			}
			this.save_.bins[9] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() ﾘｰﾀﾞｰ指示データ_size = " + save_.bins[9].Length);
			ar.Close();
			
			saveLine_ = 14;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < guest_.Length; ++i) {
				guest_[i].Serialize(ar);
			}
			this.save_.bins[10] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() ゲストデータ_size = " + save_.bins[10].Length);
			ar.Close();
			
			saveLine_ = 15;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < generation_.Length; ++i) {
				generation_[i].Serialize(ar);
			}
			this.save_.bins[11] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() 世代データ_size = " + save_.bins[11].Length);
			ar.Close();
			
			saveLine_ = 16;
			ar = new ByteArrayOutputStream();
			for (int i = 0; i < fs_.Length; ++i) {
				fs_[i].Serialize(ar);
			}
			this.save_.bins[12] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() 食材探索データ_size = " + save_.bins[12].Length);
			ar.Close();
			
			saveLine_ = 17;
			ar = new ByteArrayOutputStream();
			this.camera.Serialize(ar);
			this.save_.bins[13] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() カメラ_size = " + save_.bins[13].Length);
			ar.Close();
			
			saveLine_ = 18;
			ar = new ByteArrayOutputStream();
			this.hm.Serialize(ar);
			this.save_.bins[14] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() HManager_size = " + save_.bins[14].Length);
			ar.Close();
			
			saveLine_ = 19;
			ar = new ByteArrayOutputStream();
			data.PlayerData pd = data.PlayerData.GetInstance();
			// Each map writes its nowStoreIndex, or -1 when the map is null; its body follows only
			// when both the map and pd.now_store[i] are non-null, and a reader must follow the
			// same rule.
			for (int i = 0; i < maps_.Length; ++i) {
				saveLine_ = 20;
				if (maps_[i] == null) {
					StreamUtil.WriteInt(ar, -1);
				} else {
					StreamUtil.WriteInt(ar, maps_[i].nowStoreIndex);
				}
				if (pd.now_store[i] == null) continue;
				if (maps_[i] == null) continue;
				maps_[i].Serialize(ar);
			}
			this.save_.bins[15] = ar.ToByteArray();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() マップ_size = " + save_.bins[15].Length);
			ar.Close();
			
			saveLine_ = 21;
			
			if (Config.PRINT) Log.Info("■AppData.java saveGame() save_.toByteArray().length = "+save_.ToByteArray().Length);
			rs = RecordStore.OpenRecordStore(0);
			// Record 1 + slot, plus 2 for auto: manual slot 0 writes record 1 and auto slot 1
			// writes record 4, matching "save1" and "auto2" in RSFILENAMESS.
			rs.WriteRecord(1 + currentSaveSlot_ + (auto ? 2 : 0), save_.ToByteArray());
			saveLine_ = 31;
			// The date is packed as year*10000 + month*100 + week, so year 3, month 5, week 2
			// gives 30502; index 6 + slot, plus 5 for auto, lands on SAVE1/SAVE2 or
			// AUTO1/AUTO2_DATE.
			sysSave_.ints[6 + currentSaveSlot_ + (auto ? 5 : 0)] = save_.ints[1] * 100 * 100 + save_.ints[2] * 100 + save_.ints[3];
			// lngs[0] is the money value, per the defSaveL_ order, stored as text next to the
			// saved name.
			sysSave_.strs[4 + currentSaveSlot_ + (auto ? 4 : 0)] = JString.ValueOf(save_.lngs[0]);
			sysSave_.strs[2 + currentSaveSlot_ + (auto ? 4 : 0)] = save_.strs[0];//セーブデータの名前部をシステムに記録する
			
			
			saveLine_ = 32;
			if(GameDefines.ISSaveOut){
				byte[] _savedata = save_.ToByteArray();
				MonkeyData.SaveDataToAndroidExternDir(_savedata);
			}
			SaveSystem();
			if (Config.PRINT) Log.Info("■AppData.java saveGame() currentSaveSlot_ = " + currentSaveSlot_ + ", sysSave_.ints[SYSSAVEI_SAVE1_DATE+currentSaveSlot_] = " + sysSave_.ints[6 + currentSaveSlot_]);
			if (Config.PRINT) {
				int b = save_.ToByteArray().Length;
				Log.Info("save:" + b + "byte (" + (b / 1024) + "." + (b % 1024 * 100 / 1024) + "kb)");
			}
		} finally {
			if (ar != null) ar.Close();
			ar = null;
			if (rs != null) rs.CloseRecordStore();
			rs = null;
		}
		// A manual save reloads the slot it just wrote; this runs only when the save finished
		// without an exception.
		if (!auto) {
			this.LoadGame(currentSaveSlot_);
		}
	}
	
	public void LoadGame(int slot) {
		this.LoadGame(slot, false);
	}
	//===========================================================================================================
	// 起動・データ
	//===========================================================================================================
	//アプリのバージョン
	public const int APPLI_VERSION = 100;

	//表データ(BootForm.Load が読む)
	public data.ChipModel[] commonChipModels_;//マップチップ(共通、ID 順)
	public data.ChipModel[] changeChipModels_;//マップチップ(内装で変わる、ID 順)
	public data.ClerkData[] clerkData_;//店員
	public data.Job[] job_;//職業
	public data.Skill[] skill_;//スキル
	public data.Furniture[] furniture_;//家具(ID 順)
	public data.FurnitureSet[] furnitureSet_;//テーブルセット(ID 順)
	public data.Guest[] guest_;//お客さん
	public data.Generation[] generation_;//世代
	public data.Store[] store_;//店
	public data.Layout[] layout_;//内装
	public data.Menu[] menu_;//料理
	public data.Recipe[] recipe_;//レシピ
	public data.Food[] food_;//食材
	public data.FoodSeach[] fs_;//食材探し
	public data.ManagePlan[] mplan_;//経営案
	public data.EventData[] eventData_;//イベント(ID 順)

	//サーバー
	public static readonly string URL = Config.URL_SERVER;
	/// <summary>
	/// Shared query prefix for server calls, built from platform_ on each access.
	/// </summary>
	public string CGI_COMMON_QUERY {
		get { return "dev=" + platform_; }
	}

	//記録の名前 [RS_SYSTEM の RSSYS_*, RS_RESOURCE の RSRES_*]
	public static readonly string[][] RSFILENAMESS = new string[][] {
		new string[] {"sys", "save1", "save2", "auto1", "auto2"},
		new string[] {"test", "human", "xls", "com", "map", "guestbody", "title", "furniture", "commonmapchip", "article", "minigame", "area", "changemapchip", "sound.dat"},
	};
	//ダウンロードするファイル(中身は共通リソースの記録を順に並べたもの)
	public static readonly string[] strDatFileName_ = new string[] {"res1.dat", "res2.dat"};
	//各ファイルの最初の記録の番号(最後は記録の総数)
	public static readonly int[] dateFileHead_ = new int[] {0, 5, 13};

	//サウンド
	public static readonly int[] BGM = new int[] {RESSOUND_SND_BGM_TITLE, RESSOUND_SND_BGM_MAIN1, RESSOUND_SND_BGM_MAIN2, RESSOUND_SND_BGM_KAKUTOKU, RESSOUND_SND_BGM_UKIUKI};
	public static readonly int[] SE = new int[] {RESSOUND_SND_SE_OPEN, RESSOUND_SND_SE_KANASHIMI, RESSOUND_SND_SE_LVUP, RESSOUND_SND_SE_MONEY1, RESSOUND_SND_SE_MONEY2, RESSOUND_SND_SE_YOROKOBI, RESSOUND_SND_SE_CLOSE, RESSOUND_SND_SE_FANFALE, RESSOUND_SND_00KIRAN1, RESSOUND_SND_03MISS, RESSOUND_SND_06DECIDE, RESSOUND_SND_09BU};
	//[BGM, SE] の名前(デバッグの再生用)
	public static readonly string[][] SOUND_FILENAME = new string[][] {
		new string[] {"bgm_title", "bgm_main1", "bgm_main2", "bgm_kakutoku", "bgm_ukiuki"},
		new string[] {"se_open", "se_kanashimi", "se_lvup", "se_money1", "se_money2", "se_yorokobi", "se_close", "se_fanfale", "00kiran1", "03miss", "06decide", "09bu"},
	};

	//システム記録の初期値
	public static readonly Property[] defSysSaveP_ = new Property[SYSSAVEP_END];
	/// <summary>
	/// Entry order matches the SYSSAVEI_ indexes named in the comments; the code above uses these
	/// positions directly, for example 6 as SAVE1_DATE and 8 as CURRENT_SAVE.
	/// </summary>
	public static readonly int[] defSysSaveI_ = new int[] {
		0,	//SYSSAVEI_VER
		0,	//SYSSAVEI_FLAG
		0,	//SYSSAVEI_DLCNT
		3,	//SYSSAVEI_BGM_LEVEL
		3,	//SYSSAVEI_SE_LEVEL
		0,	//SYSSAVEI_REGIST_WAIT(0 なので最初の起動で認証する)
		0,	//SYSSAVEI_SAVE1_DATE
		0,	//SYSSAVEI_SAVE2_DATE
		0,	//SYSSAVEI_CURRENT_SAVE
		0,	//SYSSAVEI_OPEN_HIGHSPEED
		0,	//SYSSAVEI_TROPHY
		0,	//SYSSAVEI_AUTO1_DATE
		0,	//SYSSAVEI_AUTO2_DATE
		0,	//SYSSAVEI_SCREEN_ORIENTATION
		0,	//SYSSAVEI_CURRENCY
		0,	//SYSSAVEI_PADMODE
		0,	//SYSSAVEI_RESTORATION_DATA
	};
	public static readonly long[] defSysSaveL_ = new long[SYSSAVEL_END];
	public static readonly string[] defSysSaveS_ = new string[SYSSAVES_END];
	public static readonly byte[][] defSysSaveB_ = new byte[SYSSAVEB_END][];

	//ゲーム記録の初期値
	public static readonly Property[] defSaveP_ = new Property[] {
		new Property(null, new int[0], null, null, null),	//SAVEP_EVENT_NUM
	};
	/// <summary>
	/// The first entry stamps each new save with APPLI_VERSION.
	/// </summary>
	public static readonly int[] defSaveI_ = new int[] {
		APPLI_VERSION,	//SAVEI_SAVEVER
		0,	//SAVEI_YEAR
		0,	//SAVEI_MONTH
		0,	//SAVEI_WEEK
		0,	//SAVEI_TIME
		0,	//SAVEI_TIME_OLD
		0,	//SAVEI_GAMESEC
		0,	//SAVEI_CUSTOMER_INSTORE
		0,	//SAVEI_FLAG
		0,	//SAVEI_RIDE_TALK_CHARA
		0,	//SAVEI_MAIN_BGM_GRADE
		0,	//SAVEI_REPORT
		0,	//SAVEI_QUALITY
		0,	//SAVEI_GAME_SPEED
		0,	//SAVEI_ENDING
		0,	//SAVEI_SAVEDATA_VERSION
		0,	//SAVEI_RESTORE_OLD_LOAD
	};
	public static readonly long[] defSaveL_ = new long[] {
		3000000,	//SAVEL_MONEY
		0,	//SAVEL_PR
		0,	//SAVEL_VTR
	};
	public static readonly string[] defSaveS_ = new string[SAVES_END];
	public static readonly byte[][] defSaveB_ = new byte[SAVEB_END][];

	public static void LogOut(string str) {
		if (Config.PRINT) Log.Info(str, null);
	}

	//旧形式の記録の復元(この版の記録は新形式なので、確かめた印をつけるだけ)
	public void RestorationData() {
		// Runs its save only the first time; once the flag is 1, later calls change nothing.
		if (sysSave_.ints[SYSSAVEI_RESTORATION_DATA] == 0) {
			sysSave_.ints[SYSSAVEI_RESTORATION_DATA] = 1;
			SaveSystem();
		}
	}

	//ID 順に並べ直す(ID の抜けは null)
	public data.BaseData[] AdjustDataList(data.BaseData[] list, int kind) {
		int max = -1;
		for (int i = 0; i < list.Length; ++i) {
			if (list[i].id_ > max) max = list[i].id_;
		}
		// Creating the array with the input's element type lets callers cast the result back to
		// their own derived array type.
		data.BaseData[] ret = (data.BaseData[])Array.CreateInstance(list.GetType().GetElementType(), max + 1);
		for (int i = 0; i < list.Length; ++i) {
			// A duplicate id is logged, and the later entry replaces the earlier one.
			if (ret[list[i].id_] != null) LogOut("■AppData.cs adjustDataList() kind = " + kind + ", id重複 = " + list[i].id_);
			ret[list[i].id_] = list[i];
		}
		return ret;
	}

	//ファイルを落として記録ごとに分ける
	public byte[][] PhpDlFile(string url, string name) {
		// The result comes from frmBoot_.DivServerData, called with name only.
		return frmBoot_.DivServerData(name);
	}

	//ライセンス認証(応答の 2 行目が最新のバージョン。拒否されたら例外)
	public byte[] CgiRegist(string uid, string type) {
		// The query joins the common dev prefix, PID, APPLI_VERSION, uid and type in that order.
		string url = URL + "regist.php?" + CGI_COMMON_QUERY + "&pid=" + PID + "&ver=" + APPLI_VERSION + "&uid=" + uid + "&type=" + type;
		return Http.Connect(url, null, false);
	}
}
}//namespace
