/*
 * Drives the game through its own steps and checks which one-off events they raise. SetTime moves
 * the clock within the day. The tests then advance frames or keys until an event flag, a count in
 * eventNum_ or a screen text appears.
 */
using data;
using main;
using Xunit;

namespace tests
{
	/// <summary>Events that the game's own steps raise: the opening, the opening-time warnings, the month's loss, first-time explanations.</summary>
	public class RaisedEventTests
	{
		/// <summary>Sets the clock to the time (0～143) on the same day, as the game keeps it.</summary>
		private static void SetTime(GameRun run, int sec)
		{
			// Maps slot sec of the 144 in a day to that share of WEEK_SECOND, plus one. For
			// example, slot 143 gives 143/144 of WEEK_SECOND, plus one. Every time change in this
			// class goes through this write followed by SetGameSec.
			run.Ap.save_.ints[AppData.SAVEI_TIME] = sec * AppData.WEEK_SECOND / 144 + 1;
			run.Ap.frmGame_.SetGameSec();
		}

		[Fact]
		public void ANewGameFromTheTitleOpensWithTheTalkThatPagesOn()
		{
			GameRun run = GameRun.ToTitle();
			// 最初から, ｽﾛｯﾄ1, 名前, 開始
			run.Key("DOWN");
			run.Key("SELECT");
			run.Key("SELECT");
			run.Key("SELECT");
			// The name is entered through the main panel's pending input, not by keys.
			panel.MainPanel.GetPending().Enter("ねこ亭");
			run.Key("RIGHT");
			run.Key("RIGHT");
			run.Key("SELECT");
			run.Frames(10);
			// After ten frames the game form must be current, with the opening talk over it. Each
			// SELECT pages the talk on, and the last one leaves the GameForm on top.
			Assert.Same(run.Ap.frmGame_, form.FormManager.GetInstance().GetCurrentForm());
			Assert.Contains("社長、いよいよ開店ですね!", run.Screen());
			run.Key("SELECT");
			run.Frames(10);
			Assert.Contains("お客さんに満足して", run.Screen());
			run.Key("SELECT");
			run.Frames(10);
			Assert.Contains("まずはメニューを決めて", run.Screen());
			run.Key("SELECT");
			Assert.IsType<form.GameForm>(run.Top);
		}

		[Fact]
		public void AMonthThatLostMoneyRaisesTheLossEventAndOneThatGainedDoesNot()
		{
			GameRun run = EventTests.ToGame();
			// 売上が給料を上回った月
			run.Ap.AddMoney(1000000, 0, PlayerData.REPORT_RESTAURANT);
			// Slot 143 is the last slot of the day. Playing on from there reaches month 1, and a
			// month with a million added must not set the loss flag.
			SetTime(run, 143);
			GameScreenTests.Play(run, () => run.Ap.save_.ints[AppData.SAVEI_MONTH] == 1, 200, "the second month");
			Assert.False(run.Ap.CheckAlreadyEvent(AppData.EVENT_INIT_LOSS));
			// 出費が売上を上回った月
			run.Ap.SubMoney(1000000, PlayerData.REPORT_ELSE);
			SetTime(run, 143);
			// The next month-end, after a million spent, sets the loss flag, and the month counter
			// then reads 2.
			GameScreenTests.Play(run, () => run.Ap.CheckAlreadyEvent(AppData.EVENT_INIT_LOSS), 200, "the loss event");
			Assert.Equal(2, run.Ap.save_.ints[AppData.SAVEI_MONTH]);
			GameScreenTests.Play(run, () => run.Screen().Contains("今月は赤字でした…"), 50, "the loss shown");
		}

		[Fact]
		public void AStoreOpeningWithoutAMenuWarnsEachDayAndExplainsOnce()
		{
			GameRun run = EventTests.ToGame();
			Store st = PlayerData.GetInstance().now_store[0];
			// Clearing every menu slot leaves the store with nothing to serve.
			for (int i = 0; i < st.menu_set.Length; i++)
			{
				st.menu_set[i] = Store.MENU_NONE;
			}
			for (int day = 0; day < 2; day++)
			{
				// Each pass puts the clock one slot before opening and waits for the opening slot.
				// The warning popup appears on both days, while the explanation counter stays at
				// 1.
				SetTime(run, form.GameForm.OPEN_TIME * 6 - 1);
				run.Until(() => run.Ap.frmGame_.game_sec >= form.GameForm.OPEN_TIME * 6, 100, "opening time");
				run.Frames(1);
				Assert.True(run.Ap.popupMessages_.IndexOf("1号店に出せるﾒﾆｭｰがありません") >= 0, "day " + day);
				Assert.Equal(1, run.Ap.eventNum_[AppData.EVENT_INIT_NONE_MENU]);
				// Waiting for the popups to empty makes the next day's warning a fresh one.
				GameScreenTests.Play(run, () => run.Top is form.GameForm && run.Ap.popupMessages_.Size() == 0, 500, "the warnings gone");
			}
			// ホールにもｷｯﾁﾝにも店員がいる
			Assert.False(run.Ap.CheckAlreadyEvent(AppData.EVENT_INIT_NONE_HALL));
			Assert.False(run.Ap.CheckAlreadyEvent(AppData.EVENT_INIT_NONE_KITCHEN));
		}

		[Fact]
		public void TheMenuSetExplainsItselfOnlyTheFirstTimeItOpens()
		{
			GameRun run = EventTests.ToGame();
			// ﾒﾆｭｰ → 料理ﾒﾆｭｰ → ﾒﾆｭｰｾｯﾄ
			run.Key("SOFT2");
			run.Key("SELECT");
			run.Key("DOWN");
			run.Key("SELECT");
			run.Frames(10);
			Assert.Contains("ここでお店に出すメニュー", run.Screen());
			run.Key("SELECT");
			Assert.Equal(form.SubForm.TYPE_MENU_SET, EventTests.TopType(run));
			// Backing out and choosing the menu set again returns to the same window without the
			// explanation, so the counter stays 1.
			run.Key("SOFT2");
			run.Key("SELECT");
			Assert.Equal(form.SubForm.TYPE_MENU_SET, EventTests.TopType(run));
			Assert.Equal(1, run.Ap.eventNum_[AppData.EVENT_FIRST_MSET]);
		}
	}
}
