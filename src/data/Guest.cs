/*
 * Holds one customer type: catalogue fields from a tab-separated row, including three bonus
 * condition lists with their scripts, plus saved state, the best store rating and the bonus bits.
 * NewGame marks a guest found at once when its appearance condition starts with -1. For the rest,
 * ChTermAppear compares the named guest's storeEva_highScore with the threshold and runs the
 * "guest <index>" script when it is reached.
 */
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	/// <summary>
	/// お客さんデータ
	/// </summary>
	public class Guest : data.BaseData
	{
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public string name_;
		public int generation_;
		public int[] face_;
		public int[] body_;
		public int appetite_;
		public int friend_;
		/// <summary>
		/// 料理の 8 要素の好み
		/// </summary>
		public int[] w_element_;
		public int storeEva_min_;
		public int storeEva_max_;
		/// <summary>
		/// 来店する条件 [客ID, その客の評価点](客ID -1 は始めから来店)
		/// </summary>
		private int[] appearTerm_;
		/// <summary>
		/// 満足度ボーナス 3 つそれぞれの条件 [ボーナス番号, 種類(7 評価点, 8 注文した料理), 値]
		/// </summary>
		public int[][][] termsScript_;
		public string[] execsScript_;
		public int state_;
		public int storeEva_highScore;
		public int flg_satisfyBonus;
		public Guest(int no, string src)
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
			generation_ = JInteger.ParseInt(data[p++]);
			face_ = StringUtil.SplitIntegers(data[p++], ",");
			body_ = StringUtil.SplitIntegers(data[p++], ",");
			appetite_ = JInteger.ParseInt(data[p++]);
			friend_ = JInteger.ParseInt(data[p++]);
			w_element_ = StringUtil.SplitIntegers(data[p++], ",");
			storeEva_min_ = JInteger.ParseInt(data[p++]);
			storeEva_max_ = JInteger.ParseInt(data[p++]);
			appearTerm_ = StringUtil.SplitIntegers(data[p++], ",");
			// Each of the three bonus slots takes two columns: conditions split by '/' into comma
			// integer lists, then that slot's script. That makes six columns between appearTerm_
			// and flag_.
			termsScript_ = new int[3][][];
			execsScript_ = new string[3];
			for (int i = 0; i < 3; i++)
			{
				string[] terms = StringUtil.Split(data[p++], "/");
				termsScript_[i] = new int[terms.Length][];
				for (int j = 0; j < terms.Length; j++)
				{
					termsScript_[i][j] = StringUtil.SplitIntegers(terms[j], ",");
				}
				execsScript_[i] = data[p++];
			}
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			// The high score is saved as a short, so values beyond the 16-bit range do not
			// survive.
			StreamUtil.WriteShort(os, (short)storeEva_highScore);
			StreamUtil.WriteInt(os, flg_satisfyBonus);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			storeEva_highScore = StreamUtil.ReadShort(stream);
			flg_satisfyBonus = StreamUtil.ReadInt(stream);
		}
		public void ChangeState(int state)
		{
			state_ = state;
		}
		public void NewGame()
		{
			state_ = STATE_UNFINDED;
			storeEva_highScore = 0;
			flg_satisfyBonus = 0;
			if (appearTerm_[0] == -1)
			{
				ChangeState(STATE_FINDED);
			}
		}
		/// <summary>
		/// 客の評価点が変わったときに、来店の条件を満たした客を来店できるようにする
		/// </summary>
		public static void ChTermAppear(int map_id)
		{
			AppData appdata = AppData.GetInstance();
			for (int i = 0; i < appdata.guest_.Length; i++)
			{
				Guest guest = appdata.guest_[i];
				// Guests already found are skipped, as are those whose condition starts with -1,
				// because NewGame already handles them.
				if (guest.state_ != STATE_UNFINDED || guest.appearTerm_[0] == -1)
				{
					continue;
				}
				// For example, appearTerm_ [4,60] fires once guest_[4].storeEva_highScore reaches
				// 60. The script name uses the array index i, not id_.
				if (appdata.guest_[guest.appearTerm_[0]].storeEva_highScore >= guest.appearTerm_[1])
				{
					appdata.ExecuteScript("guest " + i, true, null, null, 0);
				}
			}
		}
	}
}
