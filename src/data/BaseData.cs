namespace data
{
	/// <summary>
	/// 表データの共通部分(ID と フラグ)
	/// </summary>
	public class BaseData
	{
		public int id_;
		public int flag_;
	}
}
