/*
 * Holds one recipe row, which is a menu id plus up to two ingredient ids, and tracks whether the
 * player has found it. Load parses a row from tab-separated master data, and NewGame resets it.
 * Serialize and Deserialize move only state_ and new_, and both must keep the same order.
 * GetNewRecipe scans the shared AppData recipe table for the first row that matches a menu and an
 * ingredient pair.
 */
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	public class Recipe : data.BaseData
	{
		
		public const int FLAG_INIT = 1;
		public int new_menu_;
		public int menu_;
		public int foodA_;
		public int foodB_;
		public string explain_;
		public int state_;
		public bool new_;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public Recipe()
		{
		}
		public Recipe(int no, string src)
		{
			Load(no, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, string src)
		{
			// Columns are read in this order: id, new_menu_, menu_, foodA_, foodB_, explain_,
			// flag_.
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			new_menu_ = JInteger.ParseInt(data[p++]);
			menu_ = JInteger.ParseInt(data[p++]);
			foodA_ = JInteger.ParseInt(data[p++]);
			foodB_ = JInteger.ParseInt(data[p++]);
			explain_ = data[p++];
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}
		public void ChangeState(int state)
		{
			// new_ is set whenever the recipe is still unfound at the time of the call, so the
			// first change out of STATE_UNFINDED marks it as newly discovered; later changes leave
			// new_ as it was.
			if (state_ == STATE_UNFINDED)
			{
				new_ = true;
			}
			state_ = state;
		}
		public void NewGame()
		{
			Init();
			// Rows carrying FLAG_INIT start found, and going through ChangeState also sets new_
			// for them.
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				ChangeState(STATE_FINDED);
			}
		}
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
		}
		public static Recipe GetNewRecipe(Menu menu, Food foodA, Food foodB)
		{
			if (menu == null || (foodA == null && foodB == null))
			{
				return null;
			}
			AppData appdata = AppData.GetInstance();
			bool check;
			for (int i = 0; i < appdata.recipe_.Length; i++)
			{
				Recipe data = appdata.recipe_[i];
				if (data.menu_ != menu.id_)
				{
					continue;
				}
				// A slot of -1 needs no ingredient; otherwise either argument may fill it, so
				// order does not matter: a row with foodA_ 3 and foodB_ -1 matches foodA null with
				// foodB of id 3, and one food can satisfy both slots when they hold the same id.
				if (data.foodA_ != -1)
				{
					check = false;
					if ((foodA != null) && (foodA.id_ == data.foodA_))
					{
						check = true;
					}
					if (foodB != null && (foodB.id_ == data.foodA_))
					{
						check = true;
					}
					if (check == false)
					{
						continue;
					}
				}
				if (data.foodB_ != -1)
				{
					check = false;
					if (foodA != null && (foodA.id_ == data.foodB_))
					{
						check = true;
					}
					if (foodB != null && (foodB.id_ == data.foodB_))
					{
						check = true;
					}
					if (check == false)
					{
						continue;
					}
				}
				return data;
			}
			return null;
		}
	}
}
