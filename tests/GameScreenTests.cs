using System;
using System.Globalization;
using data;
using main;
using Xunit;

namespace tests
{
	/// <summary>The game screen (form.GameForm): the clock, the business day, the month, the main menu.</summary>
	public class GameScreenTests
	{
		/// <summary>A new game in the slot as the title's new-game window starts it (NewGame, then the game screen).</summary>
		internal static GameRun NewGame(int slot)
		{
			GameRun run = GameRun.ToTitle();
			run.Ap.frmTitle_.selectSave_ = slot;
			run.Ap.NewGame(slot, run.Ap.frmTitle_.newGameName_);
			form.FormManager.GetInstance().ChangeCurrentForm(run.Ap.frmGame_, false);
			run.Until(() => run.Top is form.GameForm, 20, "game screen");
			return run;
		}

		/// <summary>Plays until cond holds, closing the windows the day opens (talks, events) with SELECT, then SOFT2.</summary>
		internal static void Play(GameRun run, Func<bool> cond, int max, string what)
		{
			int presses = 0;
			for (int i = 0; i < max && !cond(); i++)
			{
				if (run.Top is form.GameForm)
				{
					presses = 0;
					run.Frames(1);
				}
				else
				{
					run.Key(++presses > 3 ? "SOFT2" : "SELECT");
				}
			}
			Assert.True(cond(), "not reached: " + what + "\n" + run.Screen());
		}

		internal static long Money(GameRun run)
		{
			return run.Ap.save_.lngs[AppData.SAVEL_MONEY];
		}

		[Fact]
		public void ABusinessDayFromANewGameEarnsMoneyAndAdvancesTheDay()
		{
			GameRun run = NewGame(0);
			form.GameForm game = run.Ap.frmGame_;
			long money = Money(run);
			int week = run.Ap.save_.ints[AppData.SAVEI_WEEK];
			Play(run, () => game.game_sec >= form.GameForm.CLOSE_TIME * 6, 6000, "closing time");
			Assert.True(Money(run) > money, "money " + money + " -> " + Money(run));
			Assert.True(run.Ap.save_.ints[AppData.SAVEI_WEEK] > week);
			// the top bar shows the clock and the money
			Assert.Contains((game.game_sec / 6) + ":" + (game.game_sec % 6) + "0", run.Screen());
			Assert.Contains(Money(run).ToString("#,0", CultureInfo.InvariantCulture) + "円", run.Screen());
		}

		[Fact]
		public void TheMonthRollsOverAtMidnightAndPaysTheSalaries()
		{
			GameRun run = NewGame(1);
			PlayerData p = PlayerData.GetInstance();
			Play(run, () => p.GetSalaryPay() > 0, 3000, "clerks at work");
			run.Ap.save_.ints[AppData.SAVEI_TIME] = AppData.WEEK_SECOND - 40;
			run.Ap.frmGame_.SetGameSec();
			long money = Money(run);
			int pay = p.GetSalaryPay();
			// the new month's stock of the store's menus is bought too (仕入れ/月)
			int cost = 0;
			foreach (int m in p.now_store[0].menu_set)
			{
				cost += m == Store.MENU_NONE ? 0 : run.Ap.menu_[m].GetMenuCost();
			}
			Play(run, () => run.Ap.save_.ints[AppData.SAVEI_MONTH] == 1, 100, "next month");
			Assert.Equal(money - pay - cost, Money(run));
			Assert.Equal(0, p.GetSalaryPay());
			// the salary event comes first (the month's loss may follow it)
			run.Until(() => run.Screen().Contains("お給料"), 50, "the salary event");
			// the month's auto-save of slot 2
			Assert.Equal((money - pay - cost).ToString(), run.Ap.sysSave_.strs[AppData.SYSSAVES_SAVE1_MONEY + 1 + 4]);
		}

		[Fact]
		public void TheClosedStoreLetsNoGuestIn()
		{
			GameRun run = NewGame(0);
			form.GameForm game = run.Ap.frmGame_;
			game.Map map = run.Ap.GetMaps()[0];
			long money = Money(run);
			// guests come from 9:30 and queue; none gets in before opening (the shutter goes up at 9:50)
			Play(run, () => { Assert.False(map.ChCustomerInStore()); return game.game_sec >= form.GameForm.OPEN_TIME * 6; }, 2000, "opening time");
			Assert.Equal(money, Money(run));
			Play(run, () => map.ChCustomerInStore(), 600, "a guest in after opening");
			// after closing the guests at the tables finish and go, and none comes in till the next morning
			bool closed = false;
			Play(run, () => { closed |= !game.ChBusinessHour(); return closed && !map.ChCustomerInStore(); }, 8000, "the guests gone");
			Play(run, () => { Assert.False(map.ChCustomerInStore()); return game.game_sec == form.GameForm.OPEN_TIME * 6 - 2; }, 3000, "next morning");
		}

		[Fact]
		public void TheMainMenuOpensOnItsSoftKeyAndCloses()
		{
			GameRun run = NewGame(0);
			run.Key("SOFT2");
			Assert.Equal(form.SubForm.TYPE_MAIN_MENU, ((form.SubForm)run.Top).type_);
			Assert.Contains("料理ﾒﾆｭｰ", run.Screen());
			run.Key("SOFT2");
			Assert.IsType<form.GameForm>(run.Top);
			Assert.Contains("ﾒﾆｭｰ", run.Screen());
		}
	}
}
