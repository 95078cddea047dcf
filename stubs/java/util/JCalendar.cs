// Stand-in for java.util.Calendar (local time; fields as Java numbers them: 1 YEAR, 2 MONTH from 0, 5 DATE, 11 HOUR_OF_DAY, 12 MINUTE, 13 SECOND).
using System;

namespace java.util
{
	public class JCalendar
	{
		private DateTime time_ = DateTime.Now;

		public static JCalendar GetInstance()
		{
			return new JCalendar();
		}

		public void SetTime(JDate date)
		{
			time_ = DateTimeOffset.FromUnixTimeMilliseconds(date.GetTime()).LocalDateTime;
		}

		public int Get(int field)
		{
			switch (field)
			{
				case 1: return time_.Year;
				case 2: return time_.Month - 1;
				case 5: return time_.Day;
				case 11: return time_.Hour;
				case 12: return time_.Minute;
				case 13: return time_.Second;
			}
			throw new ArgumentException("field " + field);
		}
	}
}
