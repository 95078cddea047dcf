/*
 * Exercises events on a new game behind the licence check. It covers an event's talk opened from
 * the food shop, a talk that pages and chains to another, a guest bonus paid by script, event
 * counting, every script command's window and its result, and popups replacing each other.
 */
using System;
using form;
using Xunit;

namespace tests
{
	/// <summary>Events, scripts, talk and popups, on the game screen behind the licence check.</summary>
	public class EventTests
	{
		/// <summary>A new game on the game screen, as the title's new-game window starts it.</summary>
		public static GameRun ToGame()
		{
			GameRun run = GameRun.ToTitle();
			run.Ap.NewGame(0, "テスト亭");
			FormManager.GetInstance().ChangeCurrentForm(run.Ap.frmGame_, false);
			run.Frames(5);
			return run;
		}

		public static int TopType(GameRun run)
		{
			// -1 stands for any top that is not a SubForm, such as the game screen or none.
			return run.Top is SubForm ? ((SubForm)run.Top).type_ : -1;
		}

		[Fact]
		public void TheFoodShopRaisesItsEventWhoseTalkClosesOnSelect()
		{
			GameRun run = ToGame();
			run.Key("SOFT2");
			run.Key("DOWN");
			run.Key("DOWN");
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_TALK, TopType(run));
			Assert.Contains("いらっしゃい!", run.Screen());
			// Slot 70 of eventNum_ counts raisings of this event, here the first.
			Assert.Equal(1, run.Ap.eventNum_[70]);
			run.Key("SELECT");
			// Closing the talk leaves the food shop window on top.
			Assert.Equal(SubForm.TYPE_PUMPKIN, TopType(run));
			Assert.DoesNotContain("いらっしゃい!", run.Screen());
		}

		[Fact]
		public void ATalkPagesToItsEndThenOpensTheTalkItChainsTo()
		{
			GameRun run = ToGame();
			SubForm talk = run.Ap.ExecEvent(main.AppData.EVENT_NEWGAME);
			run.Frames(10);
			Assert.Contains("いよいよ開店ですね", run.Screen());
			run.Key("SELECT");
			run.Frames(10);
			// The second page is in the same window; the third page's window differs, which is the
			// chained talk.
			Assert.Same(talk, run.Top);
			Assert.Contains("お客さんに", run.Screen());
			run.Key("SELECT");
			run.Frames(10);
			Assert.NotSame(talk, run.Top);
			Assert.Contains("まずはメニューを決めて", run.Screen());
			run.Key("SELECT");
			// -1 means no window is left open.
			Assert.Equal(-1, TopType(run));
		}

		[Fact]
		public void AGuestWhoseTermIsMetPaysAndItsScriptGivesTheReward()
		{
			GameRun run = ToGame();
			data.Guest guest = run.Ap.guest_[0];
			//評価点 30 以上で 3000 円(guest.txt の一つ目のボーナス)。何度も来店した後の評価点から始める
			guest.storeEva_highScore = 40;
			// Up to 6000 frames, sending on any open window with SELECT, until the bonus flag is
			// set.
			for (int i = 0; i < 6000 && guest.flg_satisfyBonus == 0; i++)
			{
				if (TopType(run) >= 0)
				{
					run.Key("SELECT");
				}
				run.Frames(1);
			}
			Assert.Equal(1, guest.flg_satisfyBonus);
			//先に出た窓を送ると、お金の窓(91)が受け取りを知らせる
			for (int i = 0; i < 200 && run.Ap.popupMessages_.IndexOf("3,000円を手に入れました") < 0; i++)
			{
				if (TopType(run) >= 0)
				{
					run.Key("SELECT");
				}
				run.Frames(1);
			}
			Assert.True(run.Ap.popupMessages_.IndexOf("3,000円を手に入れました") >= 0);
		}

		[Fact]
		public void AnEventRaisedTwiceIsCountedTwice()
		{
			GameRun run = ToGame();
			Assert.False(run.Ap.CheckAlreadyEvent(71));
			run.Ap.ExecEvent(71);
			run.Key("SELECT");
			run.Ap.ExecEvent(71);
			run.Key("SELECT");
			Assert.Equal(2, run.Ap.eventNum_[71]);
			Assert.True(run.Ap.CheckAlreadyEvent(71));
		}

		[Fact]
		public void EachScriptCommandCarriesOutItsRewardInItsWindow()
		{
			GameRun run = ToGame();
			main.AppData ap = run.Ap;
			long money = ap.save_.lngs[0];
			int tables = ap.furnitureSet_[3].haveNum_;
			//テーブルの初めての説明は済んでいる(窓だけを見る)
			ap.eventNum_[main.AppData.EVENT_FIRST_SELECTMATH] = 1;
			Assert.Equal(0, ap.guest_[4].state_);
			Assert.Equal(0, ap.menu_[9].state_);
			Assert.Equal(0, ap.recipe_[0].state_);
			ap.ExecuteScript("talk 1;table 3;guest 4;menu 9;recipe 0;store 0;event 0;sys 0;money 5000;news 0;delay 1 17", true, null, null, 0);
			// Ten windows for eleven commands, checked in this order; each gets 60 frames before
			// being sent on.
			int[] types = { SubForm.TYPE_TALK, SubForm.TYPE_GET_TABLE, SubForm.TYPE_GET_GUEST, SubForm.TYPE_GET_NEWMENU, SubForm.TYPE_RECIPE_GET,
				SubForm.TYPE_EVENT, SubForm.TYPE_DIALOG_SYSTEM, SubForm.TYPE_TVNEWS, SubForm.TYPE_DIALOG, SubForm.TYPE_NEWS };
			foreach (int type in types)
			{
				Assert.Equal(type, TopType(run));
				run.Frames(60);
				// ニュースの演出は待つと閉じる
				if (type != SubForm.TYPE_TVNEWS)
				{
					run.Key("SELECT");
				}
			}
			run.Frames(2);
			Assert.Equal(-1, TopType(run));
			Assert.Equal(tables + 1, ap.furnitureSet_[3].haveNum_);
			Assert.Equal(1, ap.guest_[4].state_);
			Assert.NotEqual(0, ap.menu_[9].state_);
			Assert.NotEqual(0, ap.recipe_[0].state_);
			// The delay command leaves event 17 queued first in delayEvents_.
			Assert.Equal(17, ((game.DelayEvent)ap.delayEvents_.ElementAt(0)).eventId_);
			Assert.Equal(money + 5000, ap.save_.lngs[0]);
			// Money from the script is also announced as a popup, in yen with a thousands comma.
			Assert.Equal("5,000円を手に入れました", (string)ap.popupMessages_.ElementAt(0));
		}

		[Fact]
		public void PopupsShowOneAfterAnotherAndGoAway()
		{
			GameRun run = ToGame();
			run.Ap.AddPopupMessage(13, "鍋");
			run.Ap.AddPopupMessage(11, "キャベツ");
			run.Frames(2);
			Assert.Contains("鍋を手に入れました", run.Screen());
			// The second popup replaces the first after about POPUP_BASETIME frames, and the queue
			// then empties.
			run.Until(() => run.Screen().Contains("食材「キャベツ」を手に入れました"), main.AppData.POPUP_BASETIME + 5, "second popup");
			Assert.DoesNotContain("鍋を手に入れました", run.Screen());
			run.Until(() => run.Ap.popupMessages_.Size() == 0, main.AppData.POPUP_BASETIME + 5, "popups gone");
			run.Frames(2);
			Assert.DoesNotContain("手に入れました", run.Screen());
		}
	}
}
