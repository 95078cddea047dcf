/*
 * Holds one table set: catalogue data parsed from a tab-separated row, plus save state for
 * discovery, the new-marker and the count owned. NewGame restores the count from the table's
 * initial value, and Serialize and Deserialize carry state_, new_ and haveNum_ in matching order.
 * The evaluation helpers map rank_ onto rating scales, and GetGenerationAry ranks popular_.
 */
using java.lang;
using bririlin.unity.util;
using game;
using java.io;
namespace data
{
	/// <summary>
	/// テーブルセット(テーブルと椅子の組)データ
	/// </summary>
	public class FurnitureSet : data.BaseData
	{
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public string name_;
		public string explain_;
		/// <summary>
		/// 置くのに使うマスの大きさ(1, 2, 4)
		/// </summary>
		public int setSize_;
		public int capacity_;
		public int userNumMin_;
		public int rank_;
		public int[] popular_;
		/// <summary>
		/// 使う家具(furniture.txt の ID、-1 はなし)
		/// </summary>
		public int[] funiture_;
		/// <summary>
		/// 家具 3 つと座る人の位置の補正 [x, y, ...]
		/// </summary>
		public int[] set_off_;
		private int init_haveNum_;
		public int state_;
		public bool new_;
		public int haveNum_;
		public FurnitureSet(int no, string src)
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
			explain_ = data[p++];
			setSize_ = JInteger.ParseInt(data[p++]);
			capacity_ = JInteger.ParseInt(data[p++]);
			userNumMin_ = JInteger.ParseInt(data[p++]);
			rank_ = JInteger.ParseInt(data[p++]);
			popular_ = StringUtil.SplitIntegers(data[p++], ",");
			funiture_ = StringUtil.SplitIntegers(data[p++], ",");
			set_off_ = StringUtil.SplitIntegers(data[p++], ",");
			init_haveNum_ = JInteger.ParseInt(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteShort(os, (short)haveNum_);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
		}
		public void ChangeState(int state)
		{
			// new_ is raised only when the set leaves the unfound state.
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
			// The owned count starts at the table's initial value, not zero.
			haveNum_ = init_haveNum_;
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				state_ = STATE_FINDED;
			}
		}
		/// <summary>
		/// テーブルから得る店舗評価
		/// </summary>
		public int GetTableEva()
		{
			// rank_ on a 0..5 scale is mapped onto 0..GETEVA_MAX_TABLE by GameUtil.RateConvert.
			return GameUtil.RateConvert(rank_, 0, 5, 0, PlayerData.GETEVA_MAX_TABLE, true);
		}
		/// <summary>
		/// テーブルから得る店舗評価(百分率)
		/// </summary>
		public int GetTableEvaParsent()
		{
			return GameUtil.RateConvert(rank_, 0, 5, 0, 100, true);
		}
		/// <summary>
		/// 人気の高い世代を上から 3 つ(人気 0 の世代は -1)
		/// </summary>
		public static int[] GetGenerationAry(FurnitureSet fs)
		{
			// For each of the three places, the scan skips entries that are not positive and
			// indices already chosen, and keeps a strictly larger value, so ties go to the lower
			// index. For example, popular_ [0,5,3,5,0,0] gives [1,3,2]; with fewer than three
			// positive entries, the rest stay -1.
			int[] ret = new int[]{-1, -1, -1};
			for (int i = 0; i < ret.Length; i++)
			{
				for (int j = 0; j < fs.popular_.Length; j++)
				{
					if (fs.popular_[j] <= 0)
					{
						continue;
					}
					bool used = false;
					// Only earlier places, below i, are checked, so the same generation cannot
					// fill two places.
					for (int k = 0; k < i; k++)
					{
						if (ret[k] == j)
						{
							used = true;
						}
					}
					if (used)
					{
						continue;
					}
					if (ret[i] == -1 || fs.popular_[j] > fs.popular_[ret[i]])
					{
						ret[i] = j;
					}
				}
			}
			return ret;
		}
	}
}
