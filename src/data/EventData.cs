using java.lang;
using bririlin.unity.util;
namespace data
{
	/// <summary>
	/// イベントデータ(events.txt の一行: ID, スクリプト, フラグ)
	/// </summary>
	public class EventData : data.BaseData
	{
		public string script_;
		public EventData(string src)
		{
			Load(src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(string src)
		{
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			script_ = data[p++];
			flag_ = JInteger.ParseInt(data[p++]);
		}
	}
}
