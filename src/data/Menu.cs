/*
 * Holds one dish's table data and its progress within a save. Load parses a tab-separated table
 * row, NewGame resets progress to the table values, and Serialize and Deserialize write and read
 * the changing fields in one fixed order. Taste and charm are kept scaled by 1000 while their caps
 * stay in whole points, so every bound multiplies the cap by 1000. Static helpers work on the
 * game-wide data in AppData and PlayerData: acquiring dishes, placing them in a store's menu
 * slots, monthly stocking charged to a store, computing a developed dish from two ingredients, and
 * scoring a customer's meal.
 */
using java.lang;
using java.util;
using bririlin.unity.util;
using game;
using main;
using java.io;
namespace data
{
	/// <summary>
	/// 料理(メニュー)データ
	/// </summary>
	public class Menu : data.BaseData
	{
		/// <summary>
		/// Bit in flag_ that makes NewGame mark the dish as found from the start.
		/// </summary>
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		/// <summary>
		/// menu_param_ の添字(味・魅力は 1000 倍、上限は点)
		/// </summary>
		public const int MENUPARAM_TASTE = 0;
		public const int MENUPARAM_CHARM = 1;
		public const int MENUPARAM_TASTEMAX = 2;
		public const int MENUPARAM_CHARMMAX = 3;
		/// <summary>
		/// 味・魅力の点の最大
		/// </summary>
		public const int MENUPARAM_VALUEMAX = 100;
		/// <summary>
		/// Length of v_param_, and the number of entries Load, NewGame and CookStart_setValue copy,
		/// so the comma list in a table row must hold at least eight integers.
		/// </summary>
		public const int V_PARAM_NUM = 8;
		/// <summary>
		/// 一月に仕入れる数(店のメニュー枠ごと)
		/// </summary>
		public const int STOCK_MONTH = 100;
		/// <summary>
		/// Entry 0 is an empty name; entries 1 to 5 hold names.
		/// </summary>
		public static readonly string[] CATEGORY_M_NAME = new string[]{string.Empty, "おつまみ", "中華", "和食", "洋食", "ﾃﾞｻﾞｰﾄ"};
		public static readonly string[] CATEGORY_F_NAME = new string[]{"野菜", "肉", "魚介", "その他"};
		/// <summary>
		/// 料理と食材の相性(COMPATIBILITY_MENUFOOD の値)の名前
		/// </summary>
		public static readonly string[] MATCH_STR = new string[]{"最悪", "ｲﾏｲﾁ", "ふつう", "ﾊﾞｯﾁﾘ"};
		/// <summary>
		/// 料理をふるまったときのお客さまの反応
		/// </summary>
		public static readonly string[] MENUPROVIDE_MEM = new string[]{"…。", "ふつうだね。", "おいしい！", "すごくおいしい！！"};
		/// <summary>
		/// [料理] [食材] の相性(0～3)
		/// </summary>
		public static int[][] COMPATIBILITY_MENUFOOD;
		/// <summary>
		/// 料理をふるまったときの [上がる種類(0 経験値, 1 魅力, 2 速度, 3 調理), 上げる量, 上がった量]
		/// </summary>
		public static int[] MENUPROVIDE_UPPARAM = new int[3];
		public static int menuSet_storeIndex;
		public static int menuSet_index;
		public static int menuStren_foodId;
		public static Vector[] subwin_disp;
		public static int[] subwin_categoryId;
		/// <summary>
		/// Percentage left by the last GetDishEva call; it is static, so it holds only the most
		/// recently evaluated customer.
		/// </summary>
		private static int dishEvaParsent_;
		public string name_;
		public string en_explain_;
		public int icon_;
		public int rank_;
		/// <summary>
		/// Base price from the table, read through GetMenuPrice and GetMenuCost and copied by
		/// CookStart_setValue.
		/// </summary>
		private int price_;
		public int[] menu_param_ = new int[4];
		/// <summary>
		/// Current eight values, kept within 0..100 by SetMenuParam and saved as shorts.
		/// </summary>
		public int[] v_param_ = new int[V_PARAM_NUM];
		/// <summary>
		/// Table copy that NewGame restores into v_param_; Load replaces it with the parsed array.
		/// </summary>
		private int[] init_v_param_ = new int[V_PARAM_NUM];
		/// <summary>
		/// Current taste and charm in thousandths of a point, restored from menu_param_ by
		/// SetInitParam.
		/// </summary>
		public int menu_taste_;
		public int menu_charm_;
		public int state_;
		public bool new_;
		/// <summary>
		/// Dishes held in hand: FindMenu adds one, and SetMenuSet moves one between hand and a
		/// store slot.
		/// </summary>
		public int haveNum_;
		/// <summary>
		/// Reset by NewGame but not written by Serialize, so it is not kept across save and load.
		/// </summary>
		public int stock_all;
		public int sell_num_;
		public int devel_num_;
		public Menu()
		{
		}
		public Menu(int no, string src)
		{
			Load(no, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, string src)
		{
			// p walks the columns in a fixed order: id, name, explanation, icon, rank, price,
			// taste, charm, taste cap, charm cap, a comma list of values, flags.
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			name_ = data[p++];
			en_explain_ = data[p++];
			icon_ = JInteger.ParseInt(data[p++]);
			rank_ = JInteger.ParseInt(data[p++]);
			price_ = JInteger.ParseInt(data[p++]);
			// Taste and charm are scaled by 1000, so a column of 35 becomes 35000; the two caps
			// that follow stay in points.
			menu_param_[MENUPARAM_TASTE] = JInteger.ParseInt(data[p++]) * 1000;
			menu_param_[MENUPARAM_CHARM] = JInteger.ParseInt(data[p++]) * 1000;
			menu_param_[MENUPARAM_TASTEMAX] = JInteger.ParseInt(data[p++]);
			menu_param_[MENUPARAM_CHARMMAX] = JInteger.ParseInt(data[p++]);
			init_v_param_ = StringUtil.SplitIntegers(data[p++], ",");
			flag_ = JInteger.ParseInt(data[p++]);
			// Copies into the existing v_param_ rather than assigning, so the two arrays stay
			// separate and later changes to v_param_ leave the table values intact for NewGame.
			JSystem.Arraycopy(init_v_param_, 0, v_param_, 0, V_PARAM_NUM);
			SetInitParam();
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			// Order and widths must match Deserialize: int state, bool, short count, int taste,
			// int charm, eight shorts, int sold, int developed.
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteInt(os, menu_taste_);
			StreamUtil.WriteInt(os, menu_charm_);
			for (int i = 0; i < v_param_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)v_param_[i]);
			}
			StreamUtil.WriteInt(os, sell_num_);
			StreamUtil.WriteInt(os, devel_num_);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			// Reads in the order Serialize writes; a stream with a different element count would
			// shift every read after it.
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			menu_taste_ = StreamUtil.ReadInt(stream);
			menu_charm_ = StreamUtil.ReadInt(stream);
			for (int i = 0; i < v_param_.Length; i++)
			{
				v_param_[i] = StreamUtil.ReadShort(stream);
			}
			sell_num_ = StreamUtil.ReadInt(stream);
			devel_num_ = StreamUtil.ReadInt(stream);
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
			haveNum_ = 0;
			stock_all = 0;
			sell_num_ = 0;
			devel_num_ = 0;
			// Restores the eight values and taste/charm from the table, discarding development
			// progress.
			JSystem.Arraycopy(init_v_param_, 0, v_param_, 0, V_PARAM_NUM);
			SetInitParam();
			// Dishes with FLAG_INIT start found without setting new_, unlike FindMenu.
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				state_ = STATE_FINDED;
			}
		}
		/// <summary>
		/// 味・魅力を表の値に戻す
		/// </summary>
		public void SetInitParam()
		{
			menu_taste_ = menu_param_[MENUPARAM_TASTE];
			menu_charm_ = menu_param_[MENUPARAM_CHARM];
		}
		/// <summary>
		/// 味・魅力・8 要素を範囲に収める
		/// </summary>
		public void SetMenuParam()
		{
			// Caps are in points, so cap 80 allows taste up to 80000.
			menu_taste_ = AppData.Clamp(menu_taste_, 0, menu_param_[MENUPARAM_TASTEMAX] * 1000);
			menu_charm_ = AppData.Clamp(menu_charm_, 0, menu_param_[MENUPARAM_CHARMMAX] * 1000);
			for (int i = 0; i < v_param_.Length; i++)
			{
				v_param_[i] = AppData.Clamp(v_param_[i], 0, 100);
			}
		}
		/// <summary>
		/// 売値(味と魅力で上がる)
		/// </summary>
		public int GetMenuPrice()
		{
			// Taste plus charm drops to whole points before doubling, then the price is floored to
			// a multiple of 10; e.g. price_ 485, taste 35000, charm 20000 gives 485 + 55*2 = 595,
			// returned as 590.
			return (price_ + (menu_taste_ + menu_charm_) / 1000 * 2) / 10 * 10;
		}
		/// <summary>
		/// 一月の仕入れ値
		/// </summary>
		public int GetMenuCost()
		{
			// Charged once per stocked slot by StockMenuSet; e.g. price_ 300 costs 3000.
			return price_ * 10;
		}
		/// <summary>
		/// 売値の段階(0～4)
		/// </summary>
		public static int GetPriceGrade(int price)
		{
			// Reaching a border counts as passing it: 600 gives 2, 1499 gives 3, 1500 or more
			// gives 4, below 300 gives 0.
			int[] border = new int[]{300, 600, 1000, 1500};
			int grade = 0;
			for (int i = 0; i < border.Length; i++)
			{
				if (price >= border[i])
				{
					grade = i + 1;
				}
			}
			return grade;
		}
		/// <summary>
		/// 味・魅力(1000 倍)の段階(0～4)
		/// </summary>
		public static int GetMenuPGrade(int param)
		{
			// Drops the 1000 scale, then maps 0..MENUPARAM_VALUEMAX points to 0..4 through
			// GameUtil.RateConvert.
			return GameUtil.RateConvert(param / 1000, 0, MENUPARAM_VALUEMAX, 0, 4, true);
		}
		/// <summary>
		/// 料理を手に入れる
		/// </summary>
		public static void FindMenu(Menu menu)
		{
			// Only the first acquisition sets new_; every call, repeats included, adds one to
			// haveNum_.
			if (menu.state_ == STATE_UNFINDED)
			{
				menu.new_ = true;
				menu.state_ = STATE_FINDED;
			}
			menu.haveNum_++;
		}
		/// <summary>
		/// 店のメニューの index 番目に料理を出す(前の料理は手元に戻る)
		/// </summary>
		public static void SetMenuSet(Store store, int index, Menu menu)
		{
			// menu_set holds dish ids used as indexes into AppData.menu_; the dish leaving the
			// slot returns to hand, and a MENU_NONE slot returns nothing.
			int old = store.menu_set[index];
			if (old != Store.MENU_NONE)
			{
				AppData.GetInstance().menu_[old].haveNum_++;
			}
			store.menu_set[index] = menu.id_;
			menu.haveNum_--;
		}
		/// <summary>
		/// 店 storeIndex のメニュー枠 index(-1 は料理のある枠すべて)に一月分を仕入れる。仕入れ値はその店の支出
		/// </summary>
		public static void StockMenuSet(int storeIndex, int index)
		{
			AppData appdata = AppData.GetInstance();
			Store store = PlayerData.GetInstance().now_store[storeIndex];
			for (int i = 0; i < store.menu_set.Length; i++)
			{
				// index -1 selects every filled slot, any other value only that slot; empty slots
				// are skipped either way.
				if (store.menu_set[i] == Store.MENU_NONE || (index != -1 && i != index))
				{
					continue;
				}
				// Stock is set to STOCK_MONTH, not added to, and the full cost is charged even if
				// stock remained.
				store.menu_stock[i] = STOCK_MONTH;
				appdata.SubMoney(appdata.menu_[store.menu_set[i]].GetMenuCost(), storeIndex, PlayerData.REPORT_RESTAURANT);
			}
		}
		/// <summary>
		/// 料理開発の仕上がり(dest)を、元の料理と食材の相性から求める
		/// </summary>
		public static void CookStart_setValue(Menu menu, Menu dest, Food foodA, Food foodB)
		{
			// Only dest is written; menu itself is not modified.
			dest.id_ = menu.id_;
			dest.name_ = menu.name_;
			dest.icon_ = menu.icon_;
			dest.rank_ = menu.rank_;
			dest.price_ = menu.price_;
			dest.flag_ = menu.flag_;
			JSystem.Arraycopy(menu.menu_param_, 0, dest.menu_param_, 0, dest.menu_param_.Length);
			JSystem.Arraycopy(menu.v_param_, 0, dest.v_param_, 0, V_PARAM_NUM);
			// Starts from the dish's current taste and charm, so each development builds on the
			// previous result.
			int taste = menu.menu_taste_;
			int charm = menu.menu_charm_;
			Food[] foods = new Food[]{foodA, foodB};
			for (int i = 0; i < foods.Length; i++)
			{
				if (foods[i] == null)
				{
					continue;
				}
				// match is 0..3; each food adds 2*match-2+star points of taste and match-1+star of
				// charm, e.g. match 3, star 1 adds 5 and 3 points, and match 0, star 0 subtracts 2
				// and 1.
				int match = COMPATIBILITY_MENUFOOD[menu.id_][foods[i].id_];
				taste += (match * 2 - 2 + foods[i].star_) * 1000;
				charm += (match - 1 + foods[i].star_) * 1000;
				for (int j = 0; j < 2; j++)
				{
					// Each food changes two of the eight values, three apart, chosen by its id: id
					// 6 changes entries 6 and 1, by +20 at match 3 or -10 at match 0.
					int k = (foods[i].id_ + j * 3) % V_PARAM_NUM;
					dest.v_param_[k] += (match - 1) * 10;
				}
			}
			// Results become dest's table taste and charm, bounded by the original caps;
			// SetInitParam copies them to the current values and SetMenuParam bounds the eight
			// entries.
			dest.menu_param_[MENUPARAM_TASTE] = AppData.Clamp(taste, 0, menu.menu_param_[MENUPARAM_TASTEMAX] * 1000);
			dest.menu_param_[MENUPARAM_CHARM] = AppData.Clamp(charm, 0, menu.menu_param_[MENUPARAM_CHARMMAX] * 1000);
			dest.SetInitParam();
			dest.SetMenuParam();
		}
		/// <summary>
		/// お客さんが食べた料理の評価(味と魅力の平均から)
		/// </summary>
		public static int GetDishEva(Human human)
		{
			// Each older_menu entry is read as an int pair of dish id and count, and each dish's
			// mean of taste and charm is weighted by its count.
			AppData appdata = AppData.GetInstance();
			int sum = 0;
			int num = 0;
			for (int i = 0; i < human.older_menu.Size(); i++)
			{
				int[] order = (int[])human.older_menu.ElementAt(i);
				Menu menu = appdata.menu_[order[0]];
				sum += (menu.menu_taste_ + menu.menu_charm_) / 2 * order[1];
				num += order[1];
			}
			// No dishes eaten returns 0 and also resets the stored percentage.
			if (num == 0)
			{
				dishEvaParsent_ = 0;
				return 0;
			}
			// E.g. two portions at 60000 and one at 30000 give 150000/3/1000 = 50 points, half of
			// MENUPARAM_VALUEMAX.
			int ave = sum / num / 1000;
			dishEvaParsent_ = GameUtil.RateConvert(ave, 0, MENUPARAM_VALUEMAX, 0, 100, true);
			return GameUtil.RateConvert(ave, 0, MENUPARAM_VALUEMAX, 0, PlayerData.GETEVA_MAX_DISH, true);
		}
		/// <summary>
		/// 直前の GetDishEva の百分率
		/// </summary>
		public static int GetDishEvaParsent()
		{
			return dishEvaParsent_;
		}
		/// <summary>
		/// 料理をふるまったときに上がるﾊﾟﾗﾒｰﾀと量を決める
		/// </summary>
		public static void SetMenuProvideData(Menu menu)
		{
			// The kind comes from GameUtil.Random(4); experience gains rank_*50 and the other
			// kinds rank_*2, so rank 3 gives 150 or 6, and the third entry is cleared.
			MENUPROVIDE_UPPARAM[0] = GameUtil.Random(4);
			if (MENUPROVIDE_UPPARAM[0] == 0)
			{
				MENUPROVIDE_UPPARAM[1] = menu.rank_ * 50;
			}
			else
			{
				MENUPROVIDE_UPPARAM[1] = menu.rank_ * 2;
			}
			MENUPROVIDE_UPPARAM[2] = 0;
		}
	}
}
