/*
 * Holds one interior piece, whose kind is floor, wall or register by flag bits, parsed from a
 * tab-separated row, with a saved discovery state. GetLayout finds a piece in AppData's layout
 * table by kind flag and root_index_.
 */
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	/// <summary>
	/// 内装(床・壁・レジ)のデータ
	/// </summary>
	public class Layout : data.BaseData
	{
		public const int FLAG_INIT = 1;
		public const int FLAG_FLOOR = (1<<1);
		public const int FLAG_WALL = (1<<2);
		public const int FLAG_REGI = (1<<3);
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public int root_index_;
		public int category_;
		public int cost_;
		public int[] popular_;
		public int state_;
		public Layout(int no, string src)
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
			root_index_ = JInteger.ParseInt(data[p++]);
			category_ = JInteger.ParseInt(data[p++]);
			cost_ = JInteger.ParseInt(data[p++]);
			popular_ = StringUtil.SplitIntegers(data[p++], ",");
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			// Only FLAG_INIT pieces start found, and state_ is the only field that is saved.
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				state_ = STATE_FINDED;
			}
		}
		/// <summary>
		/// 種類(FLAG_FLOOR, FLAG_WALL, FLAG_REGI)と番号から内装を探す
		/// </summary>
		public static Layout GetLayout(int kind, int root_index)
		{
			AppData appdata = AppData.GetInstance();
			for (int i = 0; i < appdata.layout_.Length; i++)
			{
				Layout layout = appdata.layout_[i];
				// The first match in table order is returned; null means no piece has that kind
				// and root index.
				if (BitUtil.Check(layout.flag_, kind) && layout.root_index_ == root_index)
				{
					return layout;
				}
			}
			return null;
		}
	}
}
