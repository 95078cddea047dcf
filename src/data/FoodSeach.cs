/*
 * Holds one foraging destination: its town, meter maximum, per-point conquest scripts and the
 * reward lists for three brackets, parsed from a tab-separated row, plus save state. The number of
 * '/'-separated scripts fixes how many points conquest tracks. Serialize and Deserialize loop over
 * that count without storing it, so a save reads back correctly only against a table with the same
 * number of scripts.
 */
using java.lang;
using bririlin.unity.util;
using java.io;
namespace data
{
	/// <summary>
	/// 食材探し(探索先)データ
	/// </summary>
	public class FoodSeach : data.BaseData
	{
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		/// <summary>
		/// 探索先のある店舗(store.txt の ID)
		/// </summary>
		public int town_;
		public int conquestMeterMax_;
		/// <summary>
		/// 各地点の [状態(0 未開放, 1 探索中, 2 制覇), ﾒｰﾀｰ]
		/// </summary>
		public int[][] conquest;
		/// <summary>
		/// 各地点を制覇したときのスクリプト
		/// </summary>
		public string[] getTresure_script_;
		/// <summary>
		/// 元気の残り具合(少・中・多)ごとに手に入る食材・料理・お金
		/// </summary>
		public int[][] getFood_newVer;
		public int[][] getMenu_newVer;
		public int[][] getMoney_newVer;
		public int state_;
		public bool new_;
		public FoodSeach(int no, string src)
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
			town_ = JInteger.ParseInt(data[p++]);
			conquestMeterMax_ = JInteger.ParseInt(data[p++]);
			getTresure_script_ = StringUtil.Split(data[p++], "/");
			// This makes one [state, meter] pair for each script, so the number of scripts sets
			// the number of points.
			conquest = JTool.MakeArray<int[][]>(new int[]{getTresure_script_.Length, 2});
			getFood_newVer = LoadItems(data[p++]);
			getMenu_newVer = LoadItems(data[p++]);
			getMoney_newVer = LoadItems(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <summary>
		/// "少/中/多" の 3 つの数の並び(空ならなし)を読む
		/// </summary>
		private static int[][] LoadItems(string src)
		{
			// Three parts are indexed, so the column must split into at least three. An empty part
			// becomes a zero-length array rather than a parse failure.
			string[] ary = StringUtil.Split(src, "/");
			int[][] ret = new int[3][];
			for (int i = 0; i < ret.Length; i++)
			{
				if (StringEx.Length(ary[i]) == 0)
				{
					ret[i] = new int[0];
				}
				else
				{
					ret[i] = StringUtil.SplitIntegers(ary[i], ",");
				}
			}
			return ret;
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			for (int i = 0; i < conquest.Length; i++)
			{
				// Each point's state is written as a short and its meter as an int.
				StreamUtil.WriteShort(os, (short)conquest[i][0]);
				StreamUtil.WriteInt(os, conquest[i][1]);
			}
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			for (int i = 0; i < conquest.Length; i++)
			{
				conquest[i][0] = StreamUtil.ReadShort(stream);
				conquest[i][1] = StreamUtil.ReadInt(stream);
			}
		}
		public void ChangeState(int state)
		{
			if (state_ == STATE_UNFINDED)
			{
				new_ = true;
			}
			state_ = state;
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
			for (int i = 0; i < conquest.Length; i++)
			{
				// Every point starts in state 1, not 0, with an empty meter.
				conquest[i][0] = 1;
				conquest[i][1] = 0;
			}
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				// Going through ChangeState raises new_ for destinations that start found, unlike
				// ManagePlan.NewGame, which clears it again.
				ChangeState(STATE_FINDED);
			}
		}
	}
}
