/*
 * Drives the game with simulated key presses through GameRun and checks the top window by its type
 * code from EventTests.TopType. Choose moves the cursor down from the first row, selects, then
 * closes any talk windows, so each step starts with a real window on top. The main-menu test walks
 * a table of menu paths, checks the window each opens, then backs out to the game screen. The
 * other tests reach the system menu with SOFT2, UP and SELECT to try the quit dialog, the BGM
 * volume across a full restart, and the manual's paging.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using bririlin.unity.form;
using bririlin.unity.ui;
using form;
using Xunit;

namespace tests
{
	/// <summary>The windows' spine: menus, dialogs, settings and the manual, behind the licence check.</summary>
	public class SubFormTests
	{
		/// <summary>Closes the tutorial talks that a window raises the first time it opens.</summary>
		private static void SkipTalks(GameRun run)
		{
			// Each SELECT closes one talk, so a chain of talks is cleared one by one until
			// something else is on top.
			while (EventTests.TopType(run) == SubForm.TYPE_TALK)
			{
				run.Key("SELECT");
			}
		}

		/// <summary>
		/// The cursor is taken to start on row 0, so index 2 means DOWN, DOWN, SELECT.
		/// </summary>
		private static void Choose(GameRun run, int index)
		{
			for (int i = 0; i < index; i++)
			{
				run.Key("DOWN");
			}
			run.Key("SELECT");
			SkipTalks(run);
		}

		[Fact]
		public void TheMainMenuOpensEachWindowItListsAndSoftKey2ComesBack()
		{
			GameRun run = EventTests.ToGame();
			//[主メニューの行, 下位メニューの行(-1 は無し), 開く窓]。ﾚｼﾋﾟ辞典はレシピがまだ無いと知らせる(21)、ハイスコアは RankForm(-2)
			int[][] items =
			{
				new int[] { 0, 0, SubForm.TYPE_MENU_DEVELOP }, new int[] { 0, 1, SubForm.TYPE_MENU_SET }, new int[] { 0, 2, SubForm.TYPE_DIALOG_SYSTEM },
				new int[] { 1, -1, SubForm.TYPE_LEADER_STUDY }, new int[] { 2, -1, SubForm.TYPE_PUMPKIN }, new int[] { 3, -1, SubForm.TYPE_CLERK_MANAGER },
				new int[] { 4, 0, SubForm.TYPE_STORE_INFO_TOP }, new int[] { 4, 1, SubForm.TYPE_AREA_INFO_FROM_M }, new int[] { 4, 2, SubForm.TYPE_GUEST_INFOALL },
				new int[] { 4, 3, SubForm.TYPE_CLERK_ALL }, new int[] { 5, -1, SubForm.TYPE_FOODSEARCH_PLACE },
				new int[] { 6, 0, SubForm.TYPE_SAVE_MENU }, new int[] { 6, 1, SubForm.TYPE_CONFIG }, new int[] { 6, 2, SubForm.TYPE_MANUAL },
				new int[] { 6, 3, -2 }, new int[] { 6, 4, SubForm.TYPE_DIALOG },
			};
			// Each pass starts from the game screen: SOFT2 opens the main menu, then the main row
			// and the optional lower row are chosen.
			foreach (int[] item in items)
			{
				run.Key("SOFT2");
				Assert.Equal(SubForm.TYPE_MAIN_MENU, EventTests.TopType(run));
				Choose(run, item[0]);
				if (item[1] >= 0)
				{
					Choose(run, item[1]);
				}
				// The -2 rows are checked by form class, because RankForm has no type code here;
				// the failure message joins the row numbers with the form on top.
				Assert.True(item[2] == -2 ? run.Top is RankForm : EventTests.TopType(run) == item[2], string.Join(",", item) + ": " + run.Top);
				// Nested windows need several SOFT2 presses, and closing one may raise a talk, so
				// this stops at five presses or as soon as the game screen is back.
				for (int i = 0; i < 5 && !(run.Top is GameForm); i++)
				{
					run.Key("SOFT2");
					SkipTalks(run);
				}
				Assert.True(run.Top is GameForm, string.Join(",", item) + ": " + run.Top);
			}
			// UP from the main menu's first row lands on the system menu entry.
			run.Key("SOFT2");
			run.Key("UP");
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_SYSTEM_MENU, EventTests.TopType(run));
		}

		/// <summary>ｼｽﾃﾑを設定 の row-th item, from the game screen.</summary>
		private static void OpenSystemItem(GameRun run, int row)
		{
			run.Key("SOFT2");
			run.Key("UP");
			run.Key("SELECT");
			Choose(run, row);
		}

		[Fact]
		public void TheQuitDialogReturnsTheChoiceToTheMenuThatAsked()
		{
			GameRun run = EventTests.ToGame();
			OpenSystemItem(run, 4);
			Assert.Equal(SubForm.TYPE_DIALOG, EventTests.TopType(run));
			// SELECT on the dialog's default choice keeps the program running and goes back to the
			// menu that opened it.
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_SYSTEM_MENU, EventTests.TopType(run));
			run.Key("SELECT");
			// After the dialog is opened again, LEFT moves to the other choice, and a null top
			// form means the program has ended.
			run.Key("LEFT");
			run.Key("SELECT");
			Assert.Null(run.Top);
		}

		[Fact]
		public void TheBgmVolumeSetIsKeptAfterARestart()
		{
			GameRun run = EventTests.ToGame();
			OpenSystemItem(run, 1);
			Assert.Equal(SubForm.TYPE_CONFIG, EventTests.TopType(run));
			// Three DOWN presses reach the BGM row and LEFT lowers it; the screen row is compared
			// as a literal string.
			run.Key("DOWN");
			run.Key("DOWN");
			run.Key("DOWN");
			run.Key("LEFT");
			Assert.Contains(" 117   76  2", run.Screen());
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_SYSTEM_MENU, EventTests.TopType(run));
			//新しいプログラムとして始める(音の機器も初めから)
			GameRun.Reset();
			// Clearing the player's private static instance drops the one the first run used, so
			// the played list checked below comes from the restarted program.
			typeof(SoundPlayer).GetField("instance_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			new main.Main().Start();
			run.Until(() => run.Top is TitleForm, 2000, "title after the restart");
			// The value set before the reset must come back from the system save and be used by
			// the last sound played.
			Assert.Equal(2, run.Ap.sysSave_.ints[3]);
			List<string> played = SoundPlayer.GetInstance().GetPlayed();
			Assert.Equal("sound 0 type 0 volume 102 loop", played[played.Count - 1]);
		}

		[Fact]
		public void TheManualPagesForwardAndBackAndClosesOnItsLastPage()
		{
			GameRun run = EventTests.ToGame();
			OpenSystemItem(run, 2);
			Assert.Contains("遊び方 1/5", run.Screen());
			// LEFT on page 1 goes round to page 5, and two RIGHT presses from page 5 reach page 2.
			run.Key("LEFT");
			Assert.Contains("遊び方 5/5", run.Screen());
			Assert.Contains("このゲームについて", run.Screen());
			run.Key("RIGHT");
			run.Key("RIGHT");
			Assert.Contains("遊び方 2/5", run.Screen());
			run.Key("LEFT");
			Assert.Contains("遊び方 1/5", run.Screen());
			// SELECT moves forward one page, and on page 5 it closes the manual back to the system
			// menu.
			run.Key("SELECT");
			run.Key("SELECT");
			run.Key("SELECT");
			Assert.Contains("遊び方 4/5", run.Screen());
			Assert.Contains("食材探し", run.Screen());
			run.Key("SELECT");
			Assert.Contains("遊び方 5/5", run.Screen());
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_SYSTEM_MENU, EventTests.TopType(run));
		}
	}
}
