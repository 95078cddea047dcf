/*
 * Parses one tab-separated row into a map-chip type and answers drawing queries on it. The
 * constructor hands the row to Load, which reads columns in a fixed order with a running index, so
 * the table's column order must match. GetGroundModel and GetSeb look up shared tables on the
 * AppData singleton, and the kind given at load decides which chip resource GetSeb reads.
 */
using java.lang;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
namespace data
{
	/// <summary>
	/// マップチップの種類(見た目)データ
	/// </summary>
	public class ChipModel : data.BaseData
	{
		public const int KIND_COMMON = 1;	// 共通のチップ(resCommanMapChip_)
		/// <summary>
		/// Only KIND_COMMON makes GetSeb read resCommanMapChip_; any other kind reads
		/// resChangeMapChip_.
		/// </summary>
		private int kind_;
		public string name_;
		/// <summary>
		/// 内装の系統(描画の識別に id_ + root_ * 100 を使う)
		/// </summary>
		public int root_;
		public int seb_;
		/// <summary>
		/// 画像(4 つなら季節ごと)
		/// </summary>
		private int[] img_;
		/// <summary>
		/// 下に敷く床チップ(共通チップの ID、-1 はなし)
		/// </summary>
		private int ground_;
		public int depth_revise_;
		public ChipModel(int no, int kind, string src)
		{
			Load(no, kind, src);
		}
		/// <effect>
		/// パラメータの読み込みを行う
		/// </effect>
		public void Load(int no, int kind, string src)
		{
			int p = 0;
			string[] data = StringUtil.Split(src, "\t");
			kind_ = kind;
			id_ = JInteger.ParseInt(data[p++]);
			name_ = data[p++];
			root_ = JInteger.ParseInt(data[p++]);
			seb_ = JInteger.ParseInt(data[p++]);
			// The comma list length decides seasonal drawing in GetImgId: exactly four entries
			// means one image per season.
			img_ = StringUtil.SplitIntegers(data[p++], ",");
			ground_ = JInteger.ParseInt(data[p++]);
			depth_revise_ = JInteger.ParseInt(data[p++]);
			flag_ = JInteger.ParseInt(data[p++]);
		}
		public bool Check(int flag)
		{
			return BitUtil.Check(flag_, flag);
		}
		/// <summary>
		/// 下に敷く床チップ
		/// </summary>
		public ChipModel GetGroundModel()
		{
			// Any value other than -1 indexes commonChipModels_, so a ground chip always comes
			// from the common chip table.
			if (ground_ == -1)
			{
				return null;
			}
			return AppData.GetInstance().commonChipModels_[ground_];
		}
		/// <summary>
		/// 描く画像(季節で変わるものは季節の画像)
		/// </summary>
		public int GetImgId(Store store, int season)
		{
			// For example, img "10,11,12,13" with season 2 returns 12. Any other length always
			// returns the first entry, and season is used as an index without a range check.
			if (img_.Length == 4)
			{
				return img_[season];
			}
			return img_[0];
		}
		public Seb GetSeb()
		{
			AppData appdata = AppData.GetInstance();
			if (kind_ == KIND_COMMON)
			{
				return appdata.resCommanMapChip_.seb[seb_];
			}
			return appdata.resChangeMapChip_.seb[seb_];
		}
	}
}
