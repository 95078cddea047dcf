/*
 * Holds one management plan: catalogue fields parsed from a tab-separated row (task type, cost,
 * task options, script, fail state), plus the saved state, new-marker and acting counter. NewGame
 * resets those three fields and marks FLAG_INIT plans found. Serialize and Deserialize carry them
 * in matching order.
 */
using java.lang;
using bririlin.unity.util;
using java.io;
namespace data
{
	/// <summary>
	/// 経営案(リーダーの指示)データ
	/// </summary>
	public class ManagePlan : data.BaseData
	{
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public string name_;
		public string explain_;
		public int icon_;
		/// <summary>
		/// 仕事の種類(0 求人募集, 2 内装, 3 新規出店, 4 移転, 11 食材の仕入れ, 12 増築 など)
		/// </summary>
		public int task_;
		public int cost_;
		public int taskOpt_obj_;
		public int taskOpt_storeNumber_;
		public int taskOpt_storeEvaMax_;
		public string execsScript_;
		public int nextState_fail_;
		public int state_;
		public bool new_;
		public int acting_cnt;
		public int temp_minCost_;
		public ManagePlan(int no, string src)
		{
			Load(no, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, string src)
		{
			// The columns are read in a fixed order with a running index, so the table's column
			// order must match.
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			name_ = data[p++];
			explain_ = data[p++];
			icon_ = JInteger.ParseInt(data[p++]);
			task_ = JInteger.ParseInt(data[p++]);
			cost_ = JInteger.ParseInt(data[p++]);
			taskOpt_obj_ = JInteger.ParseInt(data[p++]);
			taskOpt_storeNumber_ = JInteger.ParseInt(data[p++]);
			taskOpt_storeEvaMax_ = JInteger.ParseInt(data[p++]);
			execsScript_ = data[p++];
			nextState_fail_ = JInteger.ParseInt(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteInt(os, acting_cnt);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			acting_cnt = StreamUtil.ReadInt(stream);
		}
		public void ChangeState(int state)
		{
			// new_ is raised only when the plan leaves the unfound state.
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
			acting_cnt = 0;
			if (BitUtil.Check(flag_, FLAG_INIT))
			{
				ChangeState(STATE_FINDED);
				// ChangeState has just raised new_, so it is cleared here; plans that start found
				// do not show as new.
				new_ = false;
			}
		}
	}
}
