/*
 * Defines skill master rows (name, level, category) parsed from tab-separated text, and the
 * numeric effect a clerk gets from an equipped skill. Category constants run consecutively from 1
 * to 21 and index CATEGORY_NAME. GetSKill finds a row by category and level in the shared AppData
 * table. GetSkillEffect walks a clerk's equipped skill slots and turns the first matching skill's
 * level into an effect value whose scale depends on the category.
 */
using System;
using java.lang;
using bririlin.unity.util;
using main;
using java.io;
namespace data
{
	public class Skill : data.BaseData
	{
		
		/// <summary>
		/// Index 0 is empty so that entries line up with the 1-based category constants; the 22
		/// entries equal CATEGORY_MAX.
		/// </summary>
		public static readonly string[] CATEGORY_NAME = new string[]{string.Empty, "料理はこび", "はや歩き", "食材の目利き", "話題の中心", "ｽﾃｷな笑顔", "ほのかな癒し", "話題の発信", "聞き上手", "流暢な外国語", "経験値ｱｯﾌﾟ", "研究心の向上", "調理の心得", "おつまみ知識", "中華の知識", "和食の知識", "洋食の知識", "ﾊﾟﾃｨｼｴの知識", "いつも元気", "がんばり", "忍法瞬間移動", "音楽演奏"};
		public const int CATEGORY_CARRY                  = 1;
		public const int CATEGORY_SPEED                  = 2;
		public const int CATEGORY_FS                     = 3;
		public const int CATEGORY_GPOPULAR_0             = 4;
		/// <summary>
		/// Categories 4 through 9 form one consecutive block, and GetSkillEffect handles the whole
		/// range as a single case.
		/// </summary>
		public const int CATEGORY_GPOPULAR_1             = CATEGORY_GPOPULAR_0 + 1;
		public const int CATEGORY_GPOPULAR_2             = CATEGORY_GPOPULAR_1 + 1;
		public const int CATEGORY_GPOPULAR_3             = CATEGORY_GPOPULAR_2 + 1;
		public const int CATEGORY_GPOPULAR_4             = CATEGORY_GPOPULAR_3 + 1;
		public const int CATEGORY_GPOPULAR_5             = CATEGORY_GPOPULAR_4 + 1;
		public const int CATEGORY_EXP                    = CATEGORY_GPOPULAR_5 + 1;
		public const int CATEGORY_P_STUDY                = CATEGORY_EXP + 1;
		public const int CATEGORY_P_COOK                 = CATEGORY_P_STUDY + 1;
		/// <summary>
		/// Categories 13 through 17 form another consecutive block, also handled as one range.
		/// </summary>
		public const int CATEGORY_MENU_CATEUP_0          = CATEGORY_P_COOK + 1;
		public const int CATEGORY_MENU_CATEUP_1          = CATEGORY_MENU_CATEUP_0 + 1;
		public const int CATEGORY_MENU_CATEUP_2          = CATEGORY_MENU_CATEUP_1 + 1;
		public const int CATEGORY_MENU_CATEUP_3          = CATEGORY_MENU_CATEUP_2 + 1;
		public const int CATEGORY_MENU_CATEUP_4          = CATEGORY_MENU_CATEUP_3 + 1;
		public const int CATEGORY_ENERGY_MAX             = CATEGORY_MENU_CATEUP_4 + 1;
		public const int CATEGORY_FIGHT                  = CATEGORY_ENERGY_MAX + 1;
		public const int CATEGORY_NINJA                  = CATEGORY_FIGHT + 1;
		public const int CATEGORY_MUSIC                  = CATEGORY_NINJA + 1;
		/// <summary>
		/// One past the last category, giving 22.
		/// </summary>
		public const int CATEGORY_MAX                    = CATEGORY_MUSIC + 1;
			
		public string name_;
		public string dispName_;
		public int lv_;
		public int category_;
		public string explain_;
		public int state_;
		public bool new_;
		
		public const int FLAG_INIT = 1;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		
		public const int SKILL_NONE  = -1;
		
		public Skill()
		{
		}
		public Skill(int no, string src)
		{
			Load(no, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, string src)
		{
			// Columns are read in this order: id, name_, dispName_, lv_, category_, explain_,
			// flag_.
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data[p++]);
			name_ = data[p++];
			dispName_ = data[p++];
			lv_ = JInteger.ParseInt(data[p++]);
			category_ = JInteger.ParseInt(data[p++]);
			explain_ = data[p++];
			flag_ = JInteger.ParseInt(data[p++]);
		}
		/// <effect>
		/// 新しいゲーム用に初期化
		/// </effect>
		public void NewGame()
		{
			Init();
		}
		/// <effect>
		/// データの初期化
		/// </effect>
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
		}
		/// <effect>
		/// パラメータのシリアライズを行う
		/// </effect>
		public void Serialize(OutputStream os)
		{
		}
		/// <effect>
		/// パラメータのデシリアライズを行う
		/// </effect>
		public void Deserialize(InputStream stream)
		{
		}
		public static Skill GetSKill(int category, int lv)
		{
			AppData appdata = AppData.GetInstance();
			// Returns the first row whose category and level both match, or null when none does.
			for (int i = 0; i < appdata.skill_.Length; i++)
			{
				if (appdata.skill_[i].category_ == category && appdata.skill_[i].lv_ == lv)
				{
					return appdata.skill_[i];
				}
			}
			return null;
		}
		
		public static int GetSkillEffect(int category_index, ClerkData clerk_data)
		{
			AppData appdata = AppData.GetInstance();
			// A missing clerk or a missing equip array both yield 0, the same as having no skill
			// of the category.
			if (clerk_data == null)
			{
				return 0;
			}
			if (clerk_data.skill_equipId == null)
			{
				return 0;
			}
			bool flag = false;
			Skill skill = null;
			// Entries of -1 are empty slots; other entries are used directly as positions in
			// appdata.skill_, not matched against id_, and only the first equipped skill of the
			// category counts.
			for (int i = 0; i < clerk_data.skill_equipId.Length; i++)
			{
				if (clerk_data.skill_equipId[i] == -1)
				{
					continue;
				}
				skill = appdata.skill_[clerk_data.skill_equipId[i]];
				if (skill.category_ == category_index)
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				return 0;
			}
			// Stays -1 for the energy, fight and music categories, which assign nothing, so
			// callers get -1 rather than 0 for those when such a skill is equipped.
			int ret = -1;
			
			if (category_index == CATEGORY_CARRY)	//料理はこび
			{
				// Level 2 gives 3.
				ret = skill.lv_ + 1;
			}
			else if (category_index == CATEGORY_SPEED) //はや歩き
			{
				// Level 2 gives 40.
				ret = skill.lv_ * 20;
			}
			else if (category_index == CATEGORY_FS)	//食材の目利き
			{
				ret = skill.lv_;
			}
			else if (category_index >= CATEGORY_GPOPULAR_0 && category_index <= CATEGORY_GPOPULAR_5)
			{
				ret = skill.lv_;
			}
			else if (category_index == CATEGORY_EXP)	//経験値ｱｯﾌﾟ
			{
				ret = skill.lv_;
			}
			else if (category_index == CATEGORY_P_STUDY)	//研究心の向上
			{
				// Level 3 gives 15.
				ret = skill.lv_ * 5;
			}
			else if (category_index == CATEGORY_P_COOK)	//調理の心得
			{
				// Only levels 1, 2 and 3 map to 50, 100 and 200; any other level leaves 0.
				int ret2 = 0;
				if (skill.lv_ == 1)
				{
					ret2 = 50;
				}
				else if (skill.lv_ == 2)
				{
					ret2 = 100;
				}
				else if (skill.lv_ == 3)
				{
					ret2 = 200;
				}
				ret = ret2;
			}
			else if (category_index >= CATEGORY_MENU_CATEUP_0 && category_index <= CATEGORY_MENU_CATEUP_4)
			{
				ret = skill.lv_;
			}
			else if (category_index == CATEGORY_ENERGY_MAX)	//いつも元気
			{
			}
			else if (category_index == CATEGORY_FIGHT)	//がんばり
			{
			}
			else if (category_index == CATEGORY_NINJA)	//忍法瞬間移動
			{
				ret = skill.lv_;
			}
			else if (category_index == CATEGORY_MUSIC)	//ミュージック
			{
			}

			return ret;
		}
	}
}
