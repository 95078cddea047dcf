/*
 * Tests the title screen by pressing keys through GameRun, and checks what survives by resetting
 * GameRun and starting a new Main on the same save folder. Menu presses DOWN from wherever the
 * title cursor is, so the same index can reach different items after a window has been opened and
 * closed. Snapshot turns money, four date values and the serialized clerks and stores into one
 * string, so a saved game and a loaded one can be compared for equality. The tests cover name
 * entry, saving and continuing, one save per slot, deleting, the high score and settings windows,
 * quitting, and the error screen at start-up.
 */
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using main;
using Xunit;

namespace tests
{
	/// <summary>The title (form.TitleForm): new game, name entry, save and continue, delete, high score, settings, quitting.</summary>
	public class TitleTests
	{
		/// <summary>Picks an item of the title's top menu (the cursor starts on the first).</summary>
		private static void Menu(GameRun run, int index)
		{
			for (int i = 0; i < index; i++)
			{
				run.Key("DOWN");
			}
			run.Key("SELECT");
		}

		/// <summary>Quits and starts the program again on the same save folder, up to the title.</summary>
		private static void Restart(GameRun run)
		{
			// GameRun.Reset comes before the new Main, so the title that is waited for belongs to
			// the new run.
			GameRun.Reset();
			new main.Main().Start();
			run.Until(() => run.Top is form.TitleForm, 2000, "title");
		}

		/// <summary>The state a save keeps: money, date, clerks, stores.</summary>
		private static string Snapshot(GameRun run)
		{
			// Clerks and then stores are written into one stream, and Base64 turns the bytes into
			// text that can join the string.
			java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
			foreach (ClerkData c in run.Ap.clerkData_)
			{
				c.Serialize(os);
			}
			foreach (Store s in run.Ap.store_)
			{
				s.Serialize(os);
			}
			return GameScreenTests.Money(run) + " " + string.Join(",", new System.ArraySegment<int>(run.Ap.save_.ints, AppData.SAVEI_YEAR, 4)) + " " + System.Convert.ToBase64String(os.ToByteArray());
		}

		[Fact]
		public void ANewGameInSlot2TakesTheTypedNameAndTheFirstMenu()
		{
			GameRun run = GameRun.ToTitle();
			Assert.Contains("最初から", run.Screen());
			Assert.Contains("ｹﾞｰﾑ終了", run.Screen());
			Menu(run, 1);
			run.Key("DOWN");
			run.Key("SELECT");
			// The offered name is kept; SELECT opens the text input, and entering an empty string
			// must leave that name as it was.
			string name = run.Ap.frmTitle_.newGameName_;
			run.Key("SELECT");
			panel.MainPanel.GetPending().Enter("");
			run.Frames(3);
			Assert.Equal(name, run.Ap.frmTitle_.newGameName_);
			run.Key("SELECT");
			panel.MainPanel.GetPending().Enter("ねこ亭");
			// DOWN and two RIGHT presses pick the choice whose flag bit, 1 << (1 + 1), the first
			// menu of the first store must carry.
			run.Key("DOWN");
			run.Key("RIGHT");
			run.Key("RIGHT");
			run.Key("SELECT");
			// the game screen under the opening talk
			run.Until(() => form.FormManager.GetInstance().GetCurrentForm() is form.GameForm, 20, "game screen");
			Assert.Equal("ねこ亭", run.Ap.save_.strs[AppData.SAVES_NAME]);
			Assert.Equal(1, run.Ap.sysSave_.ints[8]);
			int menu = PlayerData.GetInstance().now_store[0].menu_set[0];
			Assert.True(BitUtil.Check(run.Ap.menu_[menu].flag_, 1 << (1 + 1)), "not a menu of the second choice");
		}

		[Fact]
		public void SavingInTheGameAndContinuingFromTheTitleRestoresTheGame()
		{
			GameRun run = GameScreenTests.NewGame(0);
			long money = GameScreenTests.Money(run);
			GameScreenTests.Play(run, () => GameScreenTests.Money(run) != money, 3000, "a sale");
			// ﾒﾆｭｰ, ｾｰﾌﾞ, ｽﾛｯﾄ1, はい
			run.Key("SOFT2");
			// The snapshot is taken while the confirmation is shown, before the final SELECT
			// writes slot 1.
			run.Key("SOFT1");
			run.Key("SELECT");
			string saved = Snapshot(run);
			int items = PlayerData.GetInstance().pumpkin_sellItem.Size();
			run.Key("SELECT");
			Assert.Contains("ｽﾛｯﾄ1にセーブしました", run.Screen());
			// セーブのあと読み直しても、食材の売り物は増えない
			Assert.Equal(items, PlayerData.GetInstance().pumpkin_sellItem.Size());
			run.Key("SELECT");
			run.Key("SOFT2");
			// Two hundred frames of play move the game away from the save, so the equality at the
			// end shows a load and not state that never changed.
			run.Frames(200);
			Assert.NotEqual(saved, Snapshot(run));
			Restart(run);
			Menu(run, 0);
			Assert.Contains(run.Ap.frmTitle_.newGameName_, run.Screen());
			// SELECT held, looked at on the frame the game screen comes (before it runs on)
			Canvas.GetInstance().PressKey(Engine.KeyMask("SELECT"));
			run.Until(() => run.Top is form.GameForm, 5, "game screen");
			Canvas.GetInstance().ReleaseKey(Engine.KeyMask("SELECT"));
			Assert.Equal(saved, Snapshot(run));
		}

		[Fact]
		public void ANewGameInEachSlotSavesToItsOwnSlot()
		{
			GameRun run = GameRun.ToTitle();
			// Slot i is reached with i DOWN presses; saving and restarting after each game means
			// slot 2 is written while slot 1 already holds a save.
			for (int slot = 0; slot < 2; slot++)
			{
				Menu(run, 1);
				for (int i = 0; i < slot; i++)
				{
					run.Key("DOWN");
				}
				run.Key("SELECT");
				run.Key("SELECT");
				panel.MainPanel.GetPending().Enter("店" + slot);
				run.Key("RIGHT");
				run.Key("RIGHT");
				run.Key("SELECT");
				run.Until(() => form.FormManager.GetInstance().GetCurrentForm() is form.GameForm, 20, "game screen");
				run.Ap.SaveGame();
				Restart(run);
			}
			Menu(run, 0);
			for (int slot = 0; slot < 2; slot++)
			{
				Assert.Contains("店" + slot, run.Screen());
			}
			// DOWN then SELECT loads the second slot, so the name must be the one typed for slot
			// index 1.
			run.Key("DOWN");
			run.Key("SELECT");
			run.Until(() => run.Top is form.GameForm, 20, "game screen");
			Assert.Equal("店1", run.Ap.save_.strs[AppData.SAVES_NAME]);
		}

		[Fact]
		public void DeletingASlotEmptiesItInTheContinueList()
		{
			GameRun run = GameScreenTests.NewGame(1);
			run.Ap.SaveGame();
			// The restart makes the title read the saves from storage before slot 2 is deleted.
			Restart(run);
			// 削除する, ｽﾛｯﾄ2, はい
			Menu(run, 2);
			run.Key("DOWN");
			run.Key("SELECT");
			run.Key("LEFT");
			run.Key("SELECT");
			Assert.Contains("削除しました", run.Screen());
			run.Key("SELECT");
			run.Key("SOFT2");
			Menu(run, 0);
			// Once deleted, the slot is no longer listed by name, and choosing it shows the
			// empty-slot message instead of loading a game.
			Assert.DoesNotContain(run.Ap.frmTitle_.newGameName_, run.Screen());
			run.Key("DOWN");
			run.Key("SELECT");
			Assert.Contains("データがありません", run.Screen());
			Assert.IsNotType<form.GameForm>(run.Top);
		}

		[Fact]
		public void HighScoreAndSettingsOpenAndCloseAndQuittingEndsTheProgram()
		{
			GameRun run = GameRun.ToTitle();
			Menu(run, 4);
			Assert.IsType<form.RankForm>(run.Top);
			Assert.Contains("ハイスコア", run.Screen());
			run.Key("SOFT2");
			Assert.IsType<form.TitleForm>(run.Top);
			// After the high score window closes, the cursor is still on that item, so one DOWN
			// reaches settings, and the next Menu call reaches quitting.
			Menu(run, 1);
			Assert.Equal(form.SubForm.TYPE_CONFIG, ((form.SubForm)run.Top).type_);
			run.Key("SOFT2");
			Assert.IsType<form.TitleForm>(run.Top);
			Menu(run, 1);
			// LEFT moves to the other choice and SELECT confirms it, so no form remains on top.
			run.Key("LEFT");
			run.Key("SELECT");
			Assert.Null(run.Top);
		}

		[Fact]
		public void ABootErrorWithSharpHeldShowsTheErrorScreen()
		{
			// # must be held before the GameRun is made so that start-up takes the error path; it
			// is let go before SELECT, which ends the program.
			Canvas.GetInstance().PressKey(Engine.KeyMask("#"));
			GameRun run = new GameRun(false);
			run.Until(() => run.Top is form.SpForm, 400, "error screen");
			Canvas.GetInstance().ReleaseKey(Engine.KeyMask("#"));
			run.Key("SELECT");
			Assert.Null(run.Top);
		}
	}
}
