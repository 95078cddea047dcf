/*
 * Holds one customer generation: its parsed id and flags, plus a saved discovery state. NewGame
 * marks it found when FLAG_INIT is set, and state_ is the only field Serialize writes.
 */
using java.lang;
using bririlin.unity.util;
using java.io;
namespace data
{
	/// <summary>
	/// 客の世代データ
	/// </summary>
	public class Generation : data.BaseData
	{
		/// <summary>
		/// 世代の名前(店の人気の 6 世代)
		/// </summary>
		public static readonly string[] NAME = new string[]{"子供", "学生", "OL", "ｻﾗﾘｰﾏﾝ", "主婦", "お年寄り"};
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public int state_;
		public Generation(int no, string src)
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
		public void ChangeState(int state)
		{
			// This sets the state with no new-marker, unlike Food or FurnitureSet.
			state_ = state;
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				ChangeState(STATE_FINDED);
			}
		}
	}
}
