/*
 * Holds one clerk job: its name, per-sex image triples, parameter rates, experience rates, level
 * thresholds and level skills, parsed from a tab-separated row, plus a saved discovery state.
 * NewGame marks base jobs found. SetBaseJobId scans AppData's job table and records the hall and
 * kitchen base job indexes in static fields. ClerkData reads clerkParam_rate_, learn_skillId and
 * human_img_ from these objects.
 */
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	/// <summary>
	/// 店員の職業データ
	/// </summary>
	public class Job : data.BaseData
	{
		public const int FLAG_BASE = 1;		// 基本職業(見習い)
		public const int FLAG_HALL = (1<<2);	// ﾎｰﾙの職業
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		/// <summary>
		/// 全員のﾚﾍﾞﾙｱｯﾌﾟ回数の上限(職業数 x 4)
		/// </summary>
		public static int LVUP_NUM;
		public static int BASE_JOB_HALL;
		public static int BASE_JOB_KITCHEN;
		/// <summary>
		/// 転職の条件を問わない(デバッグ用)
		/// </summary>
		public static bool JOBCHANGE_ALLOK = false;
		public string name_;
		/// <summary>
		/// 性別ごとの [帽子, 顔, 体] の画像(顔 -1 は店員の顔)
		/// </summary>
		public int[][] human_img_;
		/// <summary>
		/// 4 種ﾊﾟﾗﾒｰﾀの倍率(%)
		/// </summary>
		public int[] clerkParam_rate_;
		public int expRate_hall_;
		public int expRate_kit_;
		/// <summary>
		/// 各ﾚﾍﾞﾙから次のﾚﾍﾞﾙまでの経験値
		/// </summary>
		public int[] exp_lv_;
		/// <summary>
		/// ﾚﾍﾞﾙ 1～5 で覚えるｽｷﾙ(-1 はなし)
		/// </summary>
		public int[] learn_skillId;
		public int state_;
		public bool temp_possibleJobChange;
		public Job(int no, string src)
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
			// The column holds six integers, three per sex; for example, "1,-1,2,3,-1,4" gives
			// [1,-1,2] for sex 0 and [3,-1,4] for sex 1.
			int[] img = StringUtil.SplitIntegers(data[p++], ",");
			human_img_ = new int[2][];
			for (int i = 0; i < human_img_.Length; i++)
			{
				human_img_[i] = new int[]{img[i * 3], img[i * 3 + 1], img[i * 3 + 2]};
			}
			clerkParam_rate_ = StringUtil.SplitIntegers(data[p++], ",");
			expRate_hall_ = JInteger.ParseInt(data[p++]);
			expRate_kit_ = JInteger.ParseInt(data[p++]);
			exp_lv_ = StringUtil.SplitIntegers(data[p++], ",");
			learn_skillId = StringUtil.SplitIntegers(data[p++], ",");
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
			state_ = state;
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			// temp_possibleJobChange is not saved; it is only reset here.
			temp_possibleJobChange = false;
			if (BitUtil.Check(flag_, FLAG_BASE))
			{
				ChangeState(STATE_FINDED);
			}
		}
		/// <summary>
		/// 基本職業(ﾎｰﾙ・厨房の見習い)の番号を探す
		/// </summary>
		public static void SetBaseJobId()
		{
			AppData appdata = AppData.GetInstance();
			// The scan runs from the back, so when several base jobs share a kind, the lowest
			// index is assigned last and wins. A base job without FLAG_HALL counts as kitchen, and
			// a kind with no match leaves its static field unchanged.
			for (int i = appdata.job_.Length - 1; i >= 0; i--)
			{
				Job job = appdata.job_[i];
				if (!BitUtil.Check(job.flag_, FLAG_BASE))
				{
					continue;
				}
				if (BitUtil.Check(job.flag_, FLAG_HALL))
				{
					BASE_JOB_HALL = i;
				}
				else
				{
					BASE_JOB_KITCHEN = i;
				}
			}
		}
	}
}
