/*
 * Holds one event number and the day it fires, written and read as two ints in that order, so
 * Serialize and Deserialize must stay matched.
 */
using java.io;
using bririlin.unity.util;
namespace game
{
	/// <summary>
	/// 後日に起こるイベント(スクリプトの delay で積まれ、AppData.UpdateDelayEvent で実行)
	/// </summary>
	public class DelayEvent
	{
		//起こすイベント番号
		public int eventId_;
		//起こす日(AppData.DateToDays の日数)
		public int day_;

		public DelayEvent()
		{
		}

		public DelayEvent(int eventId, int day)
		{
			eventId_ = eventId;
			day_ = day;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, eventId_);
			StreamUtil.WriteInt(os, day_);
		}

		public void Deserialize(InputStream stream)
		{
			eventId_ = StreamUtil.ReadInt(stream);
			day_ = StreamUtil.ReadInt(stream);
		}
	}
}
