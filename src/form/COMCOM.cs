// 共通リソース(resCom_)のSEB番号
namespace form
{
	public class COMCOM
	{
		public enum SEB
		{
			CLERK_HELPER_ICON = 29,	//矢印選択
			SYMBOL = 33,			//ひしょ
			SYMBOL2 = 62,			//社長画像
			BIGNUM = 63,			//世代アイコン
		}
	}
}
