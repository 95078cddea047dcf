/*
 * Holds one clerk: fixed traits parsed from a tab-separated row, plus save state for job levels,
 * experience, skills, salary and energy. NewGame allocates the per-job and per-skill arrays, sized
 * from AppData's job_ and skill_ tables, and resets the state. Deserialize fills those same arrays
 * in place, so it relies on NewGame having created them at the current table sizes; it then
 * rebuilds job_, the body images and the shown parameters. Skill learning and equipping run
 * through SetJob and LvUp, and SetDispValue reads equipped skill effects back through
 * Skill.GetSkillEffect.
 */
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	/// <summary>
	/// 店員データ
	/// </summary>
	public class ClerkData : data.BaseData
	{
		public const int CLERK_NONE = -1;
		public const int FLAG_INIT = 1;		// 始めから雇っている
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public const int PARAM_COOK = 2;
		public const int PARAM_STUDY = 3;
		public const int PARAM_MAX = 999;
		public const int SKILL_SLOT = 3;
		/// <summary>
		/// 4 種ﾊﾟﾗﾒｰﾀの名前
		/// </summary>
		public static readonly string[] PARAM_STR = new string[]{"速さ", "魅力", "調理", "研究"};
		/// <summary>
		/// 担当(jobInfo_)の名前
		/// </summary>
		public static readonly string[] JOBINFO_STR = new string[]{"控室", "ﾎｰﾙ", "ｷｯﾁﾝ", "料理長"};
		public string name_;
		public int sex_;
		public int faceImgId_;
		/// <summary>
		/// [帽子, 顔, 体] の画像
		/// </summary>
		public int[] human_img_;
		private int[] base_human_img_;
		private int init_job_;
		/// <summary>
		/// These are the base values of the four parameters, in PARAM_STR order; GetDispValue
		/// scales them by job rate and level.
		/// </summary>
		private int[] param_;
		public int p_energy_;
		private int init_salary_;
		private int init_store_;
		public int state_;
		public bool new_;
		public Job job_;
		public int job_id_;
		public int[] job_lv_;
		public int[] job_exp_;
		public int exp_storage_;
		/// <summary>
		/// This counts level-ups over all jobs. SetClerkJobData recomputes it as the sum of each
		/// held job's level minus one.
		/// </summary>
		public int lvUp_num_;
		/// <summary>
		/// These bonuses are added after the level scaling and before the clamp to 0..PARAM_MAX.
		/// </summary>
		public int[] bonus_up = new int[4];
		public int[] disp_v = new int[4];
		/// <summary>
		/// This holds the same values as disp_v, minus the study and cook skill bonuses that
		/// SetDispValue adds to disp_v.
		/// </summary>
		public int[] disp_v_nonSkill = new int[4];
		public int[] skill_learnState;
		/// <summary>
		/// There are SKILL_SLOT entries, and Skill.SKILL_NONE marks an empty slot; LearnSkill keeps
		/// at most one equipped skill per category.
		/// </summary>
		public int[] skill_equipId;
		public int salary_;
		public int totalSalary_;
		public int goWorkMonthNum_;
		public int now_energy_;
		/// <summary>
		/// NewGame sets this to -1 unless FLAG_INIT is set, in which case it becomes init_store_.
		/// </summary>
		public int nowStoreIndex;
		public int jobInfo_;
		public int study_num_;
		public int fs_endEnergy;
		public int fs_barAni_index;
		public int fs_ary_index;
		public int temp_flag;
		public ClerkData(int no, string src)
		{
			Load(no, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, string src)
		{
			int p = 0;
			// The columns are read in a fixed order with a running index, so a table column moved
			// or added shifts every later field.
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			name_ = data[p++];
			sex_ = JInteger.ParseInt(data[p++]);
			faceImgId_ = JInteger.ParseInt(data[p++]);
			base_human_img_ = StringUtil.SplitIntegers(data[p++], ",");
			init_job_ = JInteger.ParseInt(data[p++]);
			param_ = StringUtil.SplitIntegers(data[p++], ",");
			p_energy_ = JInteger.ParseInt(data[p++]);
			init_salary_ = JInteger.ParseInt(data[p++]);
			init_store_ = JInteger.ParseInt(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
			// The write order must match Deserialize exactly. Arrays are written without their
			// lengths, so a save reads back correctly only while the job and skill table sizes
			// stay the same. Short fields drop anything beyond 16 bits.
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteShort(os, (short)job_id_);
			for (int i = 0; i < job_lv_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)job_lv_[i]);
				StreamUtil.WriteInt(os, job_exp_[i]);
			}
			StreamUtil.WriteInt(os, exp_storage_);
			StreamUtil.WriteShort(os, (short)lvUp_num_);
			for (int i = 0; i < bonus_up.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)bonus_up[i]);
			}
			for (int i = 0; i < skill_learnState.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)skill_learnState[i]);
			}
			for (int i = 0; i < skill_equipId.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)skill_equipId[i]);
			}
			StreamUtil.WriteInt(os, salary_);
			StreamUtil.WriteInt(os, totalSalary_);
			StreamUtil.WriteInt(os, goWorkMonthNum_);
			StreamUtil.WriteInt(os, now_energy_);
			StreamUtil.WriteShort(os, (short)nowStoreIndex);
			StreamUtil.WriteShort(os, (short)jobInfo_);
			StreamUtil.WriteInt(os, study_num_);
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
			// The fields are read in the same order Serialize writes them, and the arrays are
			// filled in place rather than replaced.
			state_ = StreamUtil.ReadInt(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			job_id_ = StreamUtil.ReadShort(stream);
			for (int i = 0; i < job_lv_.Length; i++)
			{
				job_lv_[i] = StreamUtil.ReadShort(stream);
				job_exp_[i] = StreamUtil.ReadInt(stream);
			}
			exp_storage_ = StreamUtil.ReadInt(stream);
			lvUp_num_ = StreamUtil.ReadShort(stream);
			for (int i = 0; i < bonus_up.Length; i++)
			{
				bonus_up[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < skill_learnState.Length; i++)
			{
				skill_learnState[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < skill_equipId.Length; i++)
			{
				skill_equipId[i] = StreamUtil.ReadShort(stream);
			}
			salary_ = StreamUtil.ReadInt(stream);
			totalSalary_ = StreamUtil.ReadInt(stream);
			goWorkMonthNum_ = StreamUtil.ReadInt(stream);
			now_energy_ = StreamUtil.ReadInt(stream);
			nowStoreIndex = StreamUtil.ReadShort(stream);
			jobInfo_ = StreamUtil.ReadShort(stream);
			study_num_ = StreamUtil.ReadInt(stream);
			// job_, human_img_ and the shown values are not saved, so they are rebuilt here. A
			// saved job level is already nonzero, so SetJob does not learn the first skill again.
			SetJob(job_id_);
			SetDispValue();
		}
		public bool Check(int flag)
		{
			return BitUtil.Check(flag_, flag);
		}
		public void ChangeState(int state)
		{
			// new_ is raised only when the clerk leaves the unfound state, whatever the target
			// state is; later calls leave it as it is.
			if (state_ == STATE_UNFINDED)
			{
				new_ = true;
			}
			state_ = state;
		}
		public void NewGame()
		{
			AppData appdata = AppData.GetInstance();
			state_ = STATE_UNFINDED;
			new_ = false;
			// These sizes fix the layout of the saved data, because Serialize loops over these
			// arrays.
			job_lv_ = new int[appdata.job_.Length];
			job_exp_ = new int[appdata.job_.Length];
			skill_learnState = new int[appdata.skill_.Length];
			skill_equipId = new int[SKILL_SLOT];
			for (int i = 0; i < skill_equipId.Length; i++)
			{
				skill_equipId[i] = Skill.SKILL_NONE;
			}
			bonus_up = new int[4];
			exp_storage_ = 0;
			lvUp_num_ = 0;
			salary_ = init_salary_;
			totalSalary_ = 0;
			goWorkMonthNum_ = 0;
			study_num_ = 0;
			// Energy is stored scaled; for example, p_energy_ 3 gives 30000.
			now_energy_ = p_energy_ * 10000;
			nowStoreIndex = -1;
			jobInfo_ = 0;
			// This must come after job_lv_ is allocated, because SetJob indexes it; the initial
			// job starts at level 1 and learns its first skill.
			SetJob(init_job_);
			if (Check(FLAG_INIT))
			{
				state_ = STATE_FINDED;
				nowStoreIndex = init_store_;
			}
			SetDispValue();
		}
		/// <summary>
		/// 職業を変える(初めての職業はﾚﾍﾞﾙ 1 から)
		/// </summary>
		public void SetJob(int job_id)
		{
			AppData appdata = AppData.GetInstance();
			job_id_ = job_id;
			job_ = appdata.job_[job_id];
			// Level 0 means the clerk never held this job. The first assignment sets level 1 and
			// learns learn_skillId[0].
			if (job_lv_[job_id] == 0)
			{
				job_lv_[job_id] = 1;
				LearnSkill(job_.learn_skillId[0]);
			}
			// A fresh array is copied from the base images on each call. The job overrides only
			// the hat (0) and body (2), and only when its entry is not -1; the face always stays
			// the clerk's own.
			human_img_ = new int[3];
			for (int i = 0; i < human_img_.Length; i++)
			{
				human_img_[i] = base_human_img_[i];
			}
			int[] img = job_.human_img_[sex_];
			if (img[0] != -1)
			{
				human_img_[0] = img[0];
			}
			if (img[2] != -1)
			{
				human_img_[2] = img[2];
			}
		}
		/// <summary>
		/// 今の職業のﾚﾍﾞﾙを lv から一つ上げ、そのﾚﾍﾞﾙのｽｷﾙを覚える
		/// </summary>
		public void LvUp(int lv)
		{
			// lv is the current level. For example, lv 2 sets level 3 and learns learn_skillId[2],
			// the skill for level 3, when the list is that long.
			job_lv_[job_.id_] = lv + 1;
			lvUp_num_++;
			if (lv < job_.learn_skillId.Length)
			{
				LearnSkill(job_.learn_skillId[lv]);
			}
			SetDispValue();
		}
		/// <summary>
		/// ｽｷﾙを覚え、同じ種類のｽｷﾙより高ければ装備する
		/// </summary>
		private void LearnSkill(int skillId)
		{
			if (skillId == Skill.SKILL_NONE)
			{
				return;
			}
			AppData appdata = AppData.GetInstance();
			skill_learnState[skillId] = 1;
			Skill skill = appdata.skill_[skillId];
			// If an equipped skill shares the category, it is replaced only by a higher lv_, and
			// the method stops either way. Otherwise the skill takes the first empty slot; with
			// all slots full it is learned but not equipped.
			for (int i = 0; i < skill_equipId.Length; i++)
			{
				if (skill_equipId[i] == Skill.SKILL_NONE)
				{
					continue;
				}
				if (appdata.skill_[skill_equipId[i]].category_ == skill.category_)
				{
					if (appdata.skill_[skill_equipId[i]].lv_ < skill.lv_)
					{
						skill_equipId[i] = skillId;
					}
					return;
				}
			}
			for (int i = 0; i < skill_equipId.Length; i++)
			{
				if (skill_equipId[i] == Skill.SKILL_NONE)
				{
					skill_equipId[i] = skillId;
					return;
				}
			}
		}
		/// <summary>
		/// 装備しているｽｷﾙのうち、その種類のものを返す(なければ -1)
		/// </summary>
		public int GetSkillIdFromCategory(int category)
		{
			AppData appdata = AppData.GetInstance();
			// The first slot, in slot order, whose skill matches the category wins.
			for (int i = 0; i < skill_equipId.Length; i++)
			{
				if (skill_equipId[i] == Skill.SKILL_NONE)
				{
					continue;
				}
				if (appdata.skill_[skill_equipId[i]].category_ == category)
				{
					return skill_equipId[i];
				}
			}
			return Skill.SKILL_NONE;
		}
		/// <summary>
		/// 職業別ﾚﾍﾞﾙ(システム記録から)に合わせて、ﾚﾍﾞﾙｱｯﾌﾟ回数と覚えたｽｷﾙを整える
		/// </summary>
		public void SetClerkJobData()
		{
			AppData appdata = AppData.GetInstance();
			// For example, job levels [3,0,1] give lvUp_num_ 2 and learn job 0's skills 0..2 and
			// job 2's skill 0. Skills already learned are never unlearned here.
			lvUp_num_ = 0;
			for (int i = 0; i < job_lv_.Length; i++)
			{
				if (job_lv_[i] <= 0)
				{
					continue;
				}
				lvUp_num_ += job_lv_[i] - 1;
				Job job = appdata.job_[i];
				for (int j = 0; j < job_lv_[i] && j < job.learn_skillId.Length; j++)
				{
					LearnSkill(job.learn_skillId[j]);
				}
			}
		}
		/// <summary>
		/// その職業に就いたときの 4 種ﾊﾟﾗﾒｰﾀ(ｽｷﾙ抜き)
		/// </summary>
		public int[] GetDispValue(Job job)
		{
			// The level is raised to at least 1. For example, param 200 at rate 150 gives 300; at
			// level 3 that becomes 300 + 300*2*15/100 = 390, then the bonus is added and the sum
			// clamped to 0..999. Integer division truncates at each step.
			int lv = AppData.Max(job_lv_[job.id_], 1);
			int[] ret = new int[4];
			for (int i = 0; i < ret.Length; i++)
			{
				int v = param_[i] * job.clerkParam_rate_[i] / 100;
				v += v * (lv - 1) * 15 / 100;
				ret[i] = AppData.Clamp(v + bonus_up[i], 0, PARAM_MAX);
			}
			return ret;
		}
		/// <summary>
		/// 表示・評価に使う 4 種ﾊﾟﾗﾒｰﾀを今の職業とｽｷﾙから求める
		/// </summary>
		public void SetDispValue()
		{
			disp_v_nonSkill = GetDispValue(job_);
			disp_v = new int[4];
			for (int i = 0; i < disp_v.Length; i++)
			{
				disp_v[i] = disp_v_nonSkill[i];
			}
			// Only study and cook get skill bonuses, and only positive effects are applied, each
			// clamped to PARAM_MAX.
			int study = Skill.GetSkillEffect(Skill.CATEGORY_P_STUDY, this);
			if (study > 0)
			{
				disp_v[PARAM_STUDY] = AppData.Clamp(disp_v[PARAM_STUDY] + study, 0, PARAM_MAX);
			}
			int cook = Skill.GetSkillEffect(Skill.CATEGORY_P_COOK, this);
			if (cook > 0)
			{
				disp_v[PARAM_COOK] = AppData.Clamp(disp_v[PARAM_COOK] + cook, 0, PARAM_MAX);
			}
		}
		/// <summary>
		/// 評価用のﾊﾟﾗﾒｰﾀ(0～100)
		/// </summary>
		public int[] GetEvaParam()
		{
			int[] ret = new int[disp_v.Length];
			for (int i = 0; i < ret.Length; i++)
			{
				// This scales 0..999 onto 0..100 with truncation; for example, 500 gives 50000/999
				// = 50.
				ret[i] = disp_v[i] * 100 / PARAM_MAX;
			}
			return ret;
		}
		/// <summary>
		/// 一度に運べる料理の数
		/// </summary>
		public int GetDishCarryNum()
		{
			int num = Skill.GetSkillEffect(Skill.CATEGORY_CARRY, this);
			// At least one dish is carried, even with no carry skill equipped.
			if (num < 1)
			{
				num = 1;
			}
			return num;
		}
	}
}
