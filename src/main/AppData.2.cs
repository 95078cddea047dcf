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

	public string CgiRankingURL(string m, string r, string p) {
		m = MakeQuery("&m=", m);
		r = MakeQuery("&r=", r);
		p = MakeQuery("&p=", p);
		return Config.URL_RANKING + "&ver=" + APPLI_VERSION + m + r + p;
	}
	
	public static string MakeQuery(string query, string param) {
		if(param==null) return string.Empty;
		return query + param;
	}

	public bool IsPushSoftLabel(int softlabel) {
		return IsPushSoftLabel(softlabel, 0);
	}
		
	public bool IsPushSoftLabel(int softlabel, int key) {

		string labelL = canvas_.GetSoftLabelL();
		string labelR = canvas_.GetSoftLabelR();
		if (labelL.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(2097152)) return true;
		if (labelR.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(4194304)) return true;
		if (canvas_.CheckKeyPulse(key)) return true;
		return false;
	}
	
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

	public bool LoadSystem() {
		RecordStore rs = null;
		try {
			rs = RecordStore.OpenRecordStore(0);
			if (rs.GetNumRecords() == 0) return false;
			byte[] data = RecordStore.ReadRecord(0, 0);
			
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
		} finally {
			if (rs != null) rs.CloseRecordStore();
			rs = null;
		}
	}

	public void NewGame(int slot, string name) {
		currentSaveSlot_ = slot;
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
			this.SaveSystem();
		} catch (System.Exception e) {
			Log.Info(e);
		}
		//ゲーム記録初期化完了処理（店員ステータスやパラメーター・材料チェックを行う）
		data.PlayerData.GetInstance().RefreshStoreParam();

		this.sysSave_.ints[13] = 0;
		
		//（省メモリ処理）
		IApplication app = IApplication.GetCurrentApp();
		if (app.GetWidth() <= 480 || app.GetHeight() <= 480) {
			this.save_.ints[12] = 1;
		}
		canvas_.SetLinearFilterEnable(this.save_.ints[12] == 1);

	}

	public void SaveGame() {
		this.SaveGame(false);
	}
	
	public void SaveGame(bool auto) {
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
			rs.WriteRecord(1 + currentSaveSlot_ + (auto ? 2 : 0), save_.ToByteArray());
			saveLine_ = 31;
			sysSave_.ints[6 + currentSaveSlot_ + (auto ? 5 : 0)] = save_.ints[1] * 100 * 100 + save_.ints[2] * 100 + save_.ints[3];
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
		if (!auto) {
			this.LoadGame(currentSaveSlot_);
		}
	}
	
	public void LoadGame(int slot) {
		this.LoadGame(slot, false);
	}
}
}//namespace
