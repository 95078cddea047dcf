/*
 * Holds one ingredient: catalogue fields parsed from a tab-separated row, plus save state for
 * discovery, the new-marker and the count held. NewGame resets that state, Serialize and
 * Deserialize carry it in matching order, and FindFood updates it each time one is obtained.
 */
using java.lang;
using bririlin.unity.util;
using java.io;
namespace data
{
	/// <summary>
	/// 食材データ
	/// </summary>
	public class Food : data.BaseData
	{
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public string name_;
		public string en_explain_;
		public int icon_;
		public int price_;
		public int star_;
		public int season_;
		public int state_;
		public bool new_;
		public bool sellNew_;
		public int haveNum_;
		public Food(int no, string src)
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
			en_explain_ = data[p++];
			icon_ = JInteger.ParseInt(data[p++]);
			price_ = JInteger.ParseInt(data[p++]);
			star_ = JInteger.ParseInt(data[p++]);
			season_ = JInteger.ParseInt(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			// haveNum_ is saved as a short, so counts beyond the 16-bit range do not survive a
			// save.
			StreamUtil.WriteShort(os, (short)haveNum_);
			// flag_ is saved along with the state, because NewGame can change it at run time.
			StreamUtil.WriteInt(os, flag_);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			flag_ = StreamUtil.ReadInt(stream);
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
			sellNew_ = false;
			haveNum_ = 0;
			// Bit 1<<9 is cleared before the FLAG_INIT test. Since flag_ is saved, this change
			// persists through Serialize.
			flag_ = BitUtil.Off(flag_, 1<<9);
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				state_ = STATE_FINDED;
			}
		}
		/// <summary>
		/// 食材を一つ手に入れる
		/// </summary>
		public static void FindFood(Food food)
		{
			// The first find marks the ingredient found and new; every call, the first one
			// included, adds one to the count.
			if (food.state_ == STATE_UNFINDED)
			{
				food.new_ = true;
				food.state_ = STATE_FINDED;
			}
			food.haveNum_++;
		}
	}
}
