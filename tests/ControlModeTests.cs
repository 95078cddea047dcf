/*
 * Starts the debug menu's control mode in display modes 1, 2 and 0. Each time it moves the
 * controlled human, ends the mode with key 1, and checks that the human and its two followers are
 * gone. Then it checks that the clock and the main menu still work.
 */
using bririlin.common.cfg;
using game;
using main;
using Xunit;

namespace tests
{
	/// <summary>デバッグメニューの操作モード（game.Test、値のﾍﾟｰｼﾞ20の行1）</summary>
	public class ControlModeTests
	{
		[Fact]
		public void ControlModeStartsAndEndsInEachDisplayModeAndTheGameGoesOn()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Config.DEBUG_CMD = true;
			try
			{
				java.util.Vector humans = run.Ap.hm.GetHumans_s(0);
				foreach (int mode in new int[] { 1, 2, 0 })
				{
					// ﾃﾞﾊﾞｯｸﾞﾒﾆｭｰ（ﾍﾟｰｼﾞ23で開く）→ ﾍﾟｰｼﾞ20、表示モードを選んで行1で操作モードを始める
					foreach (string k in new string[] { "F1", "LEFT", "LEFT", "LEFT", "DOWN", "DOWN" })
					{
						run.Key(k);
					}
					// At most three RIGHT presses to reach the wanted mode; the assertion then
					// catches a mode that is never reached.
					for (int i = 0; i < 3 && Test.HUMAN_DISP_MODE != mode; i++)
					{
						run.Key("RIGHT");
					}
					Assert.Equal(mode, Test.HUMAN_DISP_MODE);
					run.Key("UP");
					run.Key("SELECT");
					Assert.IsType<form.GameForm>(run.Top);
					Assert.True(run.Ap.test_.Ch_mode());
					Human human = run.Ap.hm.GetHumanFromId(0, run.Ap.test_.controlObj_id);
					Human[] subs = new Human[2];
					for (int i = 0; i < subs.Length; i++)
					{
						subs[i] = run.Ap.hm.GetHumanFromId(0, run.Ap.test_.controlObj_id_sub[i]);
						Assert.True(humans.IndexOf(subs[i]) >= 0);
					}
					float z = human.pos.z_;
					run.Key("UP");
					// UP moves the controlled human forward, raising its z.
					Assert.True(human.pos.z_ > z);
					Assert.Contains("1key:終了", run.Screen());
					// 1 で終わり、操作した人と後ろの二人がいなくなる
					run.Key("1");
					Assert.False(run.Ap.test_.Ch_mode());
					Assert.True(humans.IndexOf(human) < 0);
					foreach (Human sub in subs)
					{
						Assert.True(humans.IndexOf(sub) < 0);
					}
				}
				// ゲームは続く：時計が進み、メニューが開く
				int time = run.Ap.save_.ints[AppData.SAVEI_TIME];
				run.Frames(40);
				Assert.True(run.Ap.save_.ints[AppData.SAVEI_TIME] > time);
				run.Key("SOFT2");
				Assert.Equal(form.SubForm.TYPE_MAIN_MENU, ((form.SubForm)run.Top).type_);
			}
			finally
			{
				// Both are static and shared with other tests, so they are restored even when an
				// assertion fails.
				Config.DEBUG_CMD = false;
				Test.HUMAN_DISP_MODE = 0;
			}
		}
	}
}
