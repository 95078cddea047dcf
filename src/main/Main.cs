/*
 * Start fills the shared AppData with the boot, title, game and minigame forms, a camera and the
 * human manager, then pushes the boot form as the first screen; SetJingle only records a sound and
 * its frame count in static fields.
 */
using bririlin.unity.snd;

namespace main
{
	/// <summary>
	/// 起動スクリプト：エンジンから呼ばれてゲームを始める
	/// </summary>
	public class Main
	{
		//ジングル（鳴らしている音と長さのフレーム数）
		private static Sound jingle_;
		private static int jingleFrames_;

		/// <summary>
		/// 全体情報とフォームを作り、起動フォームを積む
		/// </summary>
		public void Start()
		{
			AppData apdat = AppData.GetInstance();
			apdat.frmBoot_ = new form.BootForm();
			apdat.frmTitle_ = new form.TitleForm();
			apdat.frmGame_ = new form.GameForm();
			apdat.frmMiniGame_ = new form.MiniGameForm();
			apdat.camera = new game.Camera();
			apdat.hm = game.HumanManager.GetInstance();
			form.FormManager.GetInstance().Push(apdat.frmBoot_);
		}

		/// <summary>
		/// ジングルを鳴らす（frames フレームの間）
		/// </summary>
		public static void SetJingle(Sound sound, int frames)
		{
			jingle_ = sound;
			jingleFrames_ = frames;
		}
	}
}
