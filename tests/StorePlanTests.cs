/*
 * Plays the store management flows through keys: opening new stores through the management plan,
 * switching the shown store, changing a table set, food searches and the final clear point.
 * NewGame, TopType, Keys, SkipTalk, OpenMenu and Play are shared helpers that StoreRewardTests
 * also calls. Play advances frames on the game screen but presses keys on any other window until a
 * condition holds, and fails with the screen text if it does not.
 */
using data;
using form;
using Xunit;

namespace tests
{
	/// <summary>
	/// 店の経営: 経営計画での出店と店舗の切替、テーブルの入れ替え、食材探し、クリアポイント
	/// </summary>
	public class StorePlanTests
	{
		/// <summary>タイトルの「最初から」の開始と同じ手順で新しいゲームを始め、ゲーム画面へ</summary>
		internal static GameRun NewGame()
		{
			GameRun run = GameRun.ToTitle();
			run.Ap.NewGame(0, "テスト");
			// Switching straight to the game form and running one frame leaves the tests on the
			// game screen without the title keys.
			FormManager.GetInstance().ChangeCurrentForm(run.Ap.frmGame_, false);
			run.Frames(1);
			return run;
		}

		internal static int TopType(GameRun run)
		{
			// Returns -1 when the top window is not a SubForm, so callers can compare against any
			// type constant without a failed cast.
			return run.Top is SubForm ? ((SubForm)run.Top).type_ : -1;
		}

		internal static void Keys(GameRun run, params string[] keys)
		{
			foreach (string k in keys)
			{
				run.Key(k);
			}
		}

		/// <summary>会話・イベントの窓を決定で閉じる</summary>
		internal static void SkipTalk(GameRun run)
		{
			// Stops after 50 presses, so a window that never closes ends the loop instead of
			// hanging. Callers then fail on the window type they expect.
			for (int i = 0; i < 50 && (TopType(run) == SubForm.TYPE_TALK || TopType(run) == SubForm.TYPE_EVENT); i++)
			{
				run.Key("SELECT");
			}
		}

		/// <summary>ゲーム画面でメニューを開き、上から n 番目の項目を選ぶ</summary>
		internal static void OpenMenu(GameRun run, int n)
		{
			// n DOWN presses move from the first item, so n = 0 picks the top item.
			run.Key("SOFT2");
			for (int i = 0; i < n; i++)
			{
				run.Key("DOWN");
			}
			run.Key("SELECT");
			SkipTalk(run);
		}

		/// <summary>ゲーム画面（と演出 fade の窓）はフレームを進め、ほかの窓は決定（ときどき戻る）で進める</summary>
		internal static void Play(GameRun run, System.Func<bool> until, int max, int fade)
		{
			// The condition is checked before each step and again at the end, so max bounds the
			// steps. With -1 as fade, any top window that is not a SubForm also advances by
			// frames, since TopType returns -1 for it.
			for (int f = 0; f < max && !until(); f++)
			{
				if (run.Top is GameForm || TopType(run) == fade)
				{
					run.Frames(1);
				}
				else
				{
					// 決定では閉じない窓（転職の一覧など）は、ときどき戻る
					run.Key(f % 8 == 7 ? "SOFT2" : "SELECT");
				}
			}
			Assert.True(until(), run.Screen());
		}

		[Fact]
		public void APlanOpensASecondStoreThatTheStoreSwitchShows()
		{
			GameRun run = NewGame();
			PlayerData pd = PlayerData.GetInstance();
			Store st = run.Ap.store_[1];
			// The money added is the second store's cost at its current extend_num. The balance
			// taken afterwards should later drop by exactly that cost.
			run.Ap.AddMoney(st.cost_[st.extend_num], PlayerData.REPORT_MPLAN);
			long money = run.Ap.save_.lngs[0];
			OpenMenu(run, 1);
			Assert.Equal(SubForm.TYPE_LEADER_STUDY, TopType(run));
			run.Key("SELECT");
			SkipTalk(run);
			Assert.Equal(SubForm.TYPE_LEADER_STUDY2, TopType(run));
			// Two DOWNs pick the third plan in the list, which opens the area map.
			Keys(run, "DOWN", "DOWN", "SELECT");
			Assert.Equal(SubForm.TYPE_AREA_INFO, TopType(run));
			run.Key("DOWN");
			// The sixty frames after DOWN give the map time to move before SELECT confirms.
			run.Frames(60);
			run.Key("SELECT");
			SkipTalk(run);
			Assert.Equal(SubForm.TYPE_LEADER_STUDY, TopType(run));
			Assert.Equal(money - st.cost_[st.extend_num], run.Ap.save_.lngs[0]);
			// The store count still reads 1 here, because the new store only appears later in
			// play.
			Assert.Equal(1, pd.nowStoreNum);
			Keys(run, "SOFT2", "SOFT2");
			// 計画は1日で終わり、暗転の間に2号店ができる
			Play(run, () => pd.nowStoreNum == 2 && run.Top is GameForm, 8000, SubForm.TYPE_STORE_NEWOPEN);
			Assert.Same(st, pd.now_store[1]);
			// The new store has a map at index 1, and the view has switched to it.
			Assert.NotNull(run.Ap.GetMaps()[1]);
			Assert.Equal(1, run.Ap.GetNowStoreIndex());
			// 店舗の切替で1号店へ
			run.Key("SOFT1");
			// SOFT1 on the game screen opens the store switch window, and RIGHT then SELECT picks
			// the first store.
			Assert.Equal(SubForm.TYPE_MAPCHANGE, TopType(run));
			Keys(run, "RIGHT", "SELECT");
			Assert.True(run.Top is GameForm, run.Screen());
			Assert.Equal(0, run.Ap.GetNowStoreIndex());
			// 新規出店は店の空きがある間は続けられ、3号店も開く
			Store st3 = run.Ap.store_[2];
			run.Ap.AddMoney(st3.cost_[st3.extend_num], PlayerData.REPORT_MPLAN);
			OpenMenu(run, 1);
			run.Key("SELECT");
			SkipTalk(run);
			Keys(run, "DOWN", "DOWN", "SELECT");
			Assert.Equal(SubForm.TYPE_AREA_INFO, TopType(run));
			// 地図は一つずつ動く: 1号店の地域から二つ下の海辺店へ
			foreach (string k in new string[] { "UP", "UP", "UP", "UP", "DOWN", "DOWN" })
			{
				run.Key(k);
				run.Frames(60);
			}
			// The result is page 2, so the four UPs left the page at 0 rather than below it, and
			// the two DOWNs moved it to 2.
			Assert.Equal(2, ((SubForm)run.Top).page_);
			run.Key("SELECT");
			SkipTalk(run);
			Keys(run, "SOFT2", "SOFT2");
			Play(run, () => pd.nowStoreNum == 3 && run.Top is GameForm, 8000, SubForm.TYPE_STORE_NEWOPEN);
			Assert.Same(st3, pd.now_store[2]);
			Assert.NotNull(run.Ap.GetMaps()[2]);
		}

		[Fact]
		public void ATablesSetIsChangedForOneThatSeatsAnotherPartySize()
		{
			GameRun run = NewGame();
			// カウンター席を一つ手に入れる（窓 63）
			run.Ap.ExecuteScript("table 1", true, null, null, 0);
			run.Frames(1);
			Assert.Equal(SubForm.TYPE_GET_TABLE, TopType(run));
			Play(run, () => run.Top is GameForm, 100, -1);
			FurnitureSet counter = run.Ap.furnitureSet_[1];
			Assert.Equal(1, counter.haveNum_);
			// カーソルを2人がけの木のテーブルへ動かし、テーブル情報から決定でテーブル変更へ
			game.SetMath sm = run.Ap.GetMaps()[0].setmath_node[5];
			Assert.Equal(2, sm.furniture_set.capacity_);
			for (int i = 0; i < 15; i++)
			{
				run.Key(i < 12 ? "RIGHT" : "DOWN");
			}
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_TABLE_INFO, TopType(run));
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_TABLE_CHANGE, TopType(run));
			Assert.Contains("ｶｳﾝﾀｰ席", run.Screen());
			// DOWN then SELECT choose the counter seat. The node then holds the counter set, which
			// seats one, and the one owned counter is used up.
			Keys(run, "DOWN", "SELECT");
			Assert.True(run.Top is GameForm, run.Screen());
			Assert.Same(counter, sm.furniture_set);
			Assert.Equal(1, sm.furniture_set.capacity_);
			Assert.Equal(0, counter.haveNum_);
		}

		[Fact]
		public void AFoodSearchBringsBackFoodMenusOrMoney()
		{
			GameRun run = NewGame();
			PlayerData pd = PlayerData.GetInstance();
			OpenMenu(run, 5);
			Assert.Equal(SubForm.TYPE_FOODSEARCH_PLACE, TopType(run));
			run.Key("SELECT");
			SkipTalk(run);
			Assert.Equal(SubForm.TYPE_FOODSEARCH_MAIN, TopType(run));
			// The search runs over frames until fs_end reaches 2, after which SELECT opens the
			// result list.
			run.Until(() => pd.fs_end == 2, 2000, "the clerks' search");
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_FOODSEARCH_LIST, TopType(run));
			// 店の店員4人が一つずつ持ち帰る
			Assert.Equal(4, pd.getFsItemData.Size());
			long money = run.Ap.save_.lngs[0];
			// Food counts are copied before the results are taken, so each food result can be
			// added to the copy and compared afterwards. Menu results only have to be found, and
			// any other result is summed as money.
			int[] foods = new int[run.Ap.food_.Length];
			for (int i = 0; i < foods.Length; i++)
			{
				foods[i] = run.Ap.food_[i].haveNum_;
			}
			run.Key("SELECT");
			for (int i = 0; i < pd.getFsItemData.Size(); i++)
			{
				int[] item = (int[])pd.getFsItemData.ElementAt(i);
				if (item[0] == PlayerData.FS_GETITME_ID_FOOD)
				{
					foods[item[1]]++;
				}
				else if (item[0] == PlayerData.FS_GETITME_ID_MENU)
				{
					Assert.NotEqual(0, run.Ap.menu_[item[1]].state_);
				}
				else
				{
					money += item[1];
				}
			}
			for (int i = 0; i < foods.Length; i++)
			{
				Assert.Equal(foods[i], run.Ap.food_[i].haveNum_);
			}
			// 1回目で制覇し、宝（food_seach.txt の money 10000）の窓が続く会話より先に出る
			Assert.Equal(2, run.Ap.fs_[pd.selectFs_index].conquest[pd.selectFs_conquestIndex][0]);
			Assert.Equal(money + 10000, run.Ap.save_.lngs[0]);
		}

		[Fact]
		public void TheLastYearsEndShowsTheClearPointAndANewHighScore()
		{
			GameRun run = NewGame();
			PlayerData pd = PlayerData.GetInstance();
			// 最後の年の最後の月の終わり
			run.Ap.save_.ints[main.AppData.SAVEI_YEAR] = main.AppData.ENDING_YEAR - 1;
			run.Ap.save_.ints[main.AppData.SAVEI_MONTH] = 11;
			run.Ap.save_.ints[main.AppData.SAVEI_TIME] = main.AppData.WEEK_SECOND - 20;
			Play(run, () => TopType(run) == SubForm.TYPE_CLEARPOINT, 2000, -1);
			long score = 0;
			// The score sums the second value of the six clear point rows, and it must beat the
			// stored high score before the window is closed.
			for (int i = 0; i < 6; i++)
			{
				score += pd.clear_point[i][1];
			}
			Assert.True(score > run.Ap.sysSave_.lngs[0]);
			// Up to 300 presses page through the clear point window. Once it closes, the score and
			// the player's name must be saved as the high score.
			for (int f = 0; f < 300 && TopType(run) == SubForm.TYPE_CLEARPOINT; f++)
			{
				run.Key("SELECT");
			}
			Assert.Equal(score, run.Ap.sysSave_.lngs[0]);
			Assert.Equal("テスト", run.Ap.sysSave_.strs[0]);
			// ハイスコアの窓に出る
			Play(run, () => run.Top is GameForm, 300, -1);
			// Menu item 6 and then the fourth entry open the ranking form, which shows the score
			// with comma separators.
			OpenMenu(run, 6);
			Keys(run, "DOWN", "DOWN", "DOWN", "SELECT");
			Assert.True(run.Top is RankForm, run.Screen());
			Assert.Contains(main.AppData.CommaSeparate(score), run.Screen());
		}
	}
}
