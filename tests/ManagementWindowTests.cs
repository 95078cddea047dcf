/*
 * Drives a new game from the game screen by key presses. It covers staffing moves and swaps, a job
 * change, a night menu development set into a slot and ordered, the food shop's money check,
 * hiring from the debug window, the mini game's three endings, and debug rows for clock and money.
 * Each test gets its own instance, so run_ is set by NewGame and Dispose switches DEBUG_CMD off
 * after every test.
 */
using System;
using bririlin.common.cfg;
using data;
using main;
using Xunit;

namespace tests
{
	/// <summary>店員・料理の窓、ミニゲーム、デバッグメニュー（ゲーム画面からキーで操作する）</summary>
	public class ManagementWindowTests : IDisposable
	{
		private GameRun run_;

		public void Dispose()
		{
			// Config.DEBUG_CMD is static, so leaving it on would let F1 open the debug menu in
			// later tests.
			Config.DEBUG_CMD = false;
		}

		/// <summary>タイトルの新規ゲームと同じ手順でゲーム画面へ</summary>
		private PlayerData NewGame()
		{
			run_ = GameRun.ToTitle();
			run_.Ap.NewGame(0, "テスト");
			form.FormManager.GetInstance().ChangeCurrentForm(run_.Ap.frmGame_, false);
			run_.Frames(2);
			return PlayerData.GetInstance();
		}

		private void Keys(params string[] keys)
		{
			foreach (string k in keys)
			{
				run_.Key(k);
			}
		}

		private bool IsWindow(int type)
		{
			return run_.Top is form.SubForm && ((form.SubForm)run_.Top).type_ == type;
		}

		/// <summary>ゲームが開いた窓を決定（戻るがあれば戻ると交互）で送って、cond まで進める</summary>
		private void SelectUntil(Func<bool> cond, int max, string what)
		{
			for (int i = 0; i < max && !cond(); i++)
			{
				run_.Frames(1);
				// Presses only every tenth frame, and only while a window is up and cond still
				// fails. On every twentieth frame (i = 0, 20, 40…) it uses SOFT2 if the right soft
				// key reads 戻る, otherwise SELECT.
				if (!(run_.Top is form.GameForm) && !cond() && i % 10 == 0)
				{
					bool back = i % 20 == 0 && bririlin.unity.ui.Canvas.GetInstance().GetSoftLabelR() == "戻る";
					run_.Key(back ? "SOFT2" : "SELECT");
				}
			}
			Assert.True(cond(), "not reached: " + what + "\n" + run_.Screen());
		}

		[Fact]
		public void StaffingMovesAClerkFromTheHallToTheStaffRoomAndIntoTheKitchen()
		{
			PlayerData p = NewGame();
			Store st = p.now_store[0];
			int hall = st.clerk_hall[0], cook = st.clerk_kitchen[0];
			int working = run_.Ap.hm.clerks_s[0].Size();
			// ﾒﾆｭｰ → 店員編成（初めての説明を送る） → 1号店 → ﾎｰﾙの1人目 → 控室へ
			Keys("SOFT2", "DOWN", "DOWN", "DOWN", "SELECT", "SELECT", "SELECT", "DOWN", "SELECT", "DOWN", "DOWN", "SELECT");
			Assert.Equal(ClerkData.CLERK_NONE, st.clerk_hall[0]);
			Assert.Equal(new java.lang.JInteger(hall), p.clerks_stock.ElementAt(0));
			// The clerk moved to the staff room no longer walks in store 0.
			Assert.Equal(working - 1, run_.Ap.hm.clerks_s[0].Size());
			// 控室 → その店員 → 入れ替え → 1号店のｷｯﾁﾝ1人目と入れ替え
			Keys("LEFT", "DOWN", "SELECT", "SELECT", "SELECT", "LEFT", "UP", "SELECT", "SELECT");
			Assert.Equal(hall, st.clerk_kitchen[0]);
			// Moving into the kitchen sets the clerk's jobInfo_ to 2. The swapped-out cook takes
			// its place in the staff room, and the count of working humans stays one down.
			Assert.Equal(2, run_.Ap.clerkData_[hall].jobInfo_);
			Assert.Equal(new java.lang.JInteger(cook), p.clerks_stock.ElementAt(0));
			Assert.Equal(working - 1, run_.Ap.hm.clerks_s[0].Size());
		}

		[Fact]
		public void AJobChangeFromTheClerkInfoChangesTheJob()
		{
			PlayerData p = NewGame();
			ClerkData clerk = run_.Ap.clerkData_[p.now_store[0].clerk_kitchen[0]];
			int job = clerk.job_.id_;
			// 店員編成（初めての説明を送る） → ｷｯﾁﾝの1人目 → 能力を見る → 経験職業 → 転職する → 隣の職業
			Keys("SOFT2", "DOWN", "DOWN", "DOWN", "SELECT", "SELECT", "SELECT", "SELECT", "DOWN", "SELECT", "DOWN", "DOWN", "SELECT", "RIGHT", "SELECT");
			Assert.True(IsWindow(form.SubForm.TYPE_JOB_CHANGE), run_.Screen());
			// 演出の終わりに転職の会話、了解でｽｷﾙの設定へ
			run_.Frames(110);
			Assert.Contains("転職しました!", run_.Screen());
			Keys("SELECT", "SELECT");
			Assert.True(IsWindow(form.SubForm.TYPE_JOB_CHANGE_SETSKILL), run_.Screen());
			// The job is already changed when the skill window opens, before any skill is set.
			Assert.NotEqual(job, clerk.job_.id_);
			Keys("SOFT2");
			Assert.Contains("スキルを付け替えました", run_.Screen());
			Keys("SELECT");
			// After the skill message, the screen names the clerk's new job.
			Assert.Contains(clerk.job_.name_, run_.Screen());
		}

		[Fact]
		public void ANightDevelopmentEndsInANewDishThatIsSetIntoASlotAndOrdered()
		{
			PlayerData p = NewGame();
			// 肉じゃが＋豚肉＋たまご で特製カツ丼（recipe.txt の 0）
			Food.FindFood(run_.Ap.food_[1]);
			Food.FindFood(run_.Ap.food_[2]);
			// ﾒﾆｭｰ開発の初めての説明を送ってから、料理・食材２つ・ｼｪﾌを選んで開発開始
			// 食材は分類のﾍﾟｰｼﾞに: 豚肉は肉、たまごはその他（左で最後のﾍﾟｰｼﾞ）
			Keys("SOFT2", "SELECT", "SELECT", "SELECT", "SELECT", "DOWN", "SELECT", "DOWN", "SELECT", "RIGHT", "DOWN", "SELECT");
			Keys("DOWN", "SELECT", "LEFT", "DOWN", "SELECT", "DOWN", "DOWN", "SELECT", "SELECT");
			// 開発開始の会話とｼｪﾌのﾀﾞｲｱﾛｸﾞを送る
			string started = run_.Screen();
			Keys("SELECT");
			started += run_.Screen();
			Assert.Contains("今夜からミナコが開発します", started);
			Assert.Contains("メニュー開発を始めます", started);
			Keys("SELECT", "SOFT2", "SOFT2");
			// Starting the development leaves none of food_[1].
			Assert.Equal(0, run_.Ap.food_[1].haveNum_);
			Menu dish = run_.Ap.menu_[12];
			// 間・新しい料理の窓・料理の説明を送ってから料理の設定へ
			string seen = "";
			// Each frame appends the top form's text and the screen, so seen records the order in
			// which windows and messages appeared.
			SelectUntil(() => { seen += run_.Top + run_.Screen(); return IsWindow(form.SubForm.TYPE_MENU_SET); }, 5000, "the night and the menu set window");
			Assert.True(dish.state_ != 0 && dish.haveNum_ == 1);
			// The wait window must appear before window type 69, which comes before the new dish
			// message and then the recipe message.
			int pause = seen.IndexOf("SubForm:" + form.SubForm.TYPE_WAIT + ",");
			Assert.True(pause >= 0 && pause < seen.IndexOf("SubForm:69"), seen);
			Assert.True(seen.IndexOf("SubForm:69") < seen.IndexOf("新メニューの完成!!"), seen);
			Assert.True(seen.IndexOf("新メニューの完成!!") < seen.IndexOf("新しいレシピを見つけました"), seen);
			// ﾒﾆｭｰｾｯﾄの初めての説明はその窓の前に
			Assert.Contains("ここでお店に出すメニュー", seen);
			// 枠 → 入れ替え → 新しい料理
			Keys("SELECT", "DOWN", "SELECT");
			Keys("SELECT");
			// The slot picked is Menu.menuSet_index, where the new dish now sits in store 0's menu
			// set.
			Assert.Equal(dish.id_, p.now_store[0].menu_set[Menu.menuSet_index]);
			Keys("SOFT2");
			Assert.False(IsWindow(form.SubForm.TYPE_MENU_SET), run_.Screen());
			// Plays on until a guest orders the dish, counted in sell_num_.
			SelectUntil(() => dish.sell_num_ > 0, 3000, "a guest orders the new dish");
		}

		[Fact]
		public void TheFoodShopSellsForMoneyAndRefusesWithoutIt()
		{
			PlayerData p = NewGame();
			Keys("SOFT2", "DOWN", "DOWN", "SELECT");
			SelectUntil(() => IsWindow(form.SubForm.TYPE_PUMPKIN), 100, "food shop");
			Food food = run_.Ap.food_[((int[])p.pumpkin_sellItem.ElementAt(0))[0]];
			long money = run_.Ap.save_.lngs[AppData.SAVEL_MONEY];
			// One yen short of the first item's price, so buying must be refused.
			run_.Ap.save_.lngs[AppData.SAVEL_MONEY] = food.price_ - 1;
			Keys("SELECT");
			Assert.Contains("資金が足りません", run_.Screen());
			Assert.Equal(0, food.haveNum_);
			// Closes the refusal before the money is put back and the item is bought again.
			Keys("SELECT");
			run_.Ap.save_.lngs[AppData.SAVEL_MONEY] = money;
			Keys("SELECT");
			Assert.Equal(1, food.haveNum_);
			Assert.Equal(money - food.price_, run_.Ap.save_.lngs[AppData.SAVEL_MONEY]);
		}

		[Fact]
		public void ADebugWindowRowOpensTheOfferListAndAClerkIsHiredIntoTheStaffRoom()
		{
			PlayerData p = NewGame();
			Config.DEBUG_CMD = true;
			// ﾃﾞﾊﾞｯｸﾞﾒﾆｭｰ → 窓のﾍﾟｰｼﾞ2 → 求人募集画面
			Keys("F1", "0", "0", "RIGHT", "RIGHT");
			for (int i = 0; i < 10; i++) Keys("DOWN");
			Keys("SELECT");
			Assert.True(IsWindow(form.SubForm.TYPE_CLERK_JOBOFFER), run_.Screen());
			// The screen after RIGHT is kept to check that the hired clerk's name was on it.
			Keys("RIGHT");
			string offer = run_.Screen();
			Keys("SELECT");
			run_.Frames(30);
			Assert.Contains("新しい店員が入りました!", run_.Screen());
			Keys("SELECT");
			Assert.True(run_.Top is form.GameForm);
			Assert.Equal(1, p.clerks_stock.Size());
			// clerks_stock holds ids as JInteger; IntValue gives the index into clerkData_.
			ClerkData clerk = run_.Ap.clerkData_[((java.lang.JInteger)p.clerks_stock.ElementAt(0)).IntValue()];
			Assert.Contains(clerk.name_, offer);
			// The debug hire joins as the fifth clerk, as in the recruiting plan.
			Assert.Equal(5, p.clerks.Size());
		}

		/// <summary>ﾃﾞﾊﾞｯｸﾞﾒﾆｭｰのﾐﾆｹﾞｰﾑのﾍﾟｰｼﾞで、行 row の値を key で n 回変えてﾐﾆｹﾞｰﾑを始める</summary>
		private form.MiniGameForm StartMiniGame(int row, string key, int n)
		{
			Keys("F1", "0", "LEFT");
			for (int i = 0; i < row; i++) Keys("DOWN");
			for (int i = 0; i < n; i++) Keys(key);
			// Read before opening, since only the first opening shows the negotiation explanation,
			// which needs its own SELECT.
			bool first = !run_.Ap.CheckAlreadyEvent(AppData.EVENT_FIRST_MINIGAME);
			Keys("SELECT");
			if (first)
			{
				// 初めて開いた時は料理交渉の説明が先に出る
				Assert.Contains("料理交渉では", run_.Screen());
				Keys("SELECT");
			}
			Assert.True(run_.Top is form.MiniGameForm, run_.Screen());
			return (form.MiniGameForm)run_.Top;
		}

		/// <summary>ﾐﾆｹﾞｰﾑの結果のｲﾍﾞﾝﾄを送ってゲーム画面に戻る</summary>
		private string EndMiniGame(int eventId)
		{
			string seen = "";
			// Collects every screen on the way back so the result's message can be checked.
			SelectUntil(() => { seen += run_.Screen(); return run_.Top is form.GameForm; }, 1000, "game");
			Assert.True(run_.Ap.CheckAlreadyEvent(eventId), "event " + eventId);
			return seen;
		}

		[Fact]
		public void TheMiniGameIsWonLostOnTimeAndGivenUp()
		{
			NewGame();
			Config.DEBUG_CMD = true;
			// 初期位置 30 → 75（ゴール 80）、決定キーで好感度を上げて勝つ
			form.MiniGameForm mini = StartMiniGame(3, "RIGHT", 45);
			Assert.Contains("好感度 75/80", run_.Screen());
			// Four SELECTs take the liking from 75 to the goal of 80, which wins.
			Keys("SELECT", "SELECT", "SELECT", "SELECT");
			Assert.Contains("交渉成立!", EndMiniGame(AppData.EVENT_MINIGAME_WIN));
			// ｷﾞﾌﾞｱｯﾌﾟ
			StartMiniGame(0, "SELECT", 0);
			Keys("SOFT2");
			EndMiniGame(AppData.EVENT_MINIGAME_GIVEUP);
			Assert.False(run_.Ap.CheckAlreadyEvent(AppData.EVENT_MINIGAME_LOSE));
			// ゲーム時間 600 → 20 ﾌﾚｰﾑで時間切れ
			StartMiniGame(5, "LEFT", 58);
			Assert.Equal(20, mini.GAME_LIMIT);
			run_.Frames(20);
			Assert.Contains("時間切れ…", EndMiniGame(AppData.EVENT_MINIGAME_LOSE));
		}

		[Fact]
		public void DebugMenuRowsChangeTheClockAndTheMoney()
		{
			NewGame();
			// 設定が切ってあれば F1 は何もしない
			Keys("F1");
			Assert.True(run_.Top is form.GameForm);
			Config.DEBUG_CMD = true;
			Assert.Contains("8:30", run_.Screen());
			// ｹﾞｰﾑﾊﾟﾗﾒｰﾀ → 時刻 +1時間、お金 +10,000
			Keys("F1", "0", "DOWN", "DOWN", "DOWN", "RIGHT", "DOWN", "RIGHT", "SOFT2");
			Assert.True(run_.Top is form.GameForm);
			Assert.Contains("9:30", run_.Screen());
			// 新しいゲームの 3,000,000円から最初の仕入れ 19,000円を引いた 2,981,000円に 10,000円
			Assert.Contains("2,991,000円", run_.Screen());
		}
	}
}
