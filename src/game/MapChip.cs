/*
 * A map square whose interior-dependent chip model is set by SetModelId, which looks an id up in
 * AppData's shared changeChipModels_ table and stores the result in model_ for GetModel to return.
 */
namespace game
{
	using ChipModel = data.ChipModel;

	/// <summary>
	/// マップの１マス
	/// </summary>
	public class MapChip
	{
		// 照明の位置（フラグ 131072, 262144, 524288 のチップ）
		public static int[][] RUMPPOS_OS10 = new int[][] { new int[] { -10, -30 }, new int[] { 10, -30 } };
		public static int[][] RUMPPOS_OS15 = new int[][] { new int[] { -15, -30 }, new int[] { 15, -30 } };
		public static int[][] RUMPPOS_OS12 = new int[][] { new int[] { 0, -36 } };

		public ChipModel model_;

		/// <summary>
		/// 内装で変わるチップ(changeChipModels_)の ID をセットする。-1 は何もなし
		/// </summary>
		public void SetModelId(int model_id)
		{
			if (model_id == -1)
			{
				model_ = null;
				return;
			}
			// Any id except -1 is used directly as an index, so it must lie within the bounds of
			// changeChipModels_.
			model_ = main.AppData.GetInstance().changeChipModels_[model_id];
		}

		public ChipModel GetModel()
		{
			return model_;
		}
	}
}
