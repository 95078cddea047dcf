/*
 * Parses one furniture row of tab-separated id, depth correction and flags, in that column order;
 * there is no save state.
 */
using java.lang;
using bririlin.unity.util;
namespace data
{
	/// <summary>
	/// 家具(テーブル・椅子)一つ分のデータ
	/// </summary>
	public class Furniture : data.BaseData
	{
		public int depth_revise_;
		public Furniture(int no, string src)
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
			depth_revise_ = JInteger.ParseInt(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
	}
}
