/*
 * Covers rewards given by scripts and plans, the area map, the store shown after a save, layout
 * reforms and the guest invite plan. StartPlan uses StorePlanTests' helpers to start plan n at the
 * first store and return to the game screen. Popups joins the queued popup texts so a whole run of
 * rewards can be compared as one string. Visit, Scored and PlanGuest drive and watch an invited
 * guest's visit.
 */
using bririlin.unity.util;
using data;
using form;
using game;
using Xunit;

namespace tests
{
	/// <summary>
	/// 店と経営案: スクリプトの報酬、周辺地域、表示中の店舗、内装がえ、常連さん招待
	/// </summary>
	public class StoreRewardTests
	{
		private static string Popups(GameRun run)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < run.Ap.popupMessages_.Size(); i++)
			{
				// Each message is followed by '|', including the last, so the expected strings end
				// with it too.
				sb.Append((string)run.Ap.popupMessages_.ElementAt(i)).Append('|');
			}
			return sb.ToString();
		}

		/// <summary>経営計画で 1号店に経営案 n（一覧の上から）を選び、ゲーム画面へ戻る</summary>
		private static void StartPlan(GameRun run, int n)
		{
			// Menu item 1 opens the plan menu. SELECT and the talk skip lead to the plan list,
			// where n DOWNs pick the plan.
			StorePlanTests.OpenMenu(run, 1);
			run.Key("SELECT");
			StorePlanTests.SkipTalk(run);
			for (int i = 0; i < n; i++)
			{
				run.Key("DOWN");
			}
			run.Key("SELECT");
			StorePlanTests.SkipTalk(run);
			// The two SOFT2 presses back out of the plan windows to the game screen.
			StorePlanTests.Keys(run, "SOFT2", "SOFT2");
		}

		[Fact]
		public void TheFirstFoodSearchTreasureMakesTheMovePlanAvailable()
		{
			GameRun run = StorePlanTests.NewGame();
			PlayerData pd = PlayerData.GetInstance();
			StorePlanTests.OpenMenu(run, 1);
			run.Key("SELECT");
			StorePlanTests.SkipTalk(run);
			// Before any food search treasure, the plan list has no move plan.
			Assert.DoesNotContain("移転", run.Screen());
			StorePlanTests.Keys(run, "SOFT2", "SOFT2", "SOFT2");
			StorePlanTests.OpenMenu(run, 5);
			run.Key("SELECT");
			StorePlanTests.SkipTalk(run);
			run.Until(() => pd.fs_end == 2, 2000, "the clerks' search");
			// The two SELECTs open the result list and take the results, which adds the move plan
			// and posts its popup.
			StorePlanTests.Keys(run, "SELECT", "SELECT");
			Assert.Contains("経営案「移転」が追加されました", Popups(run));
			// お宝のお金の窓と会話を閉じてメニューへ
			for (int i = 0; i < 5 && StorePlanTests.TopType(run) != SubForm.TYPE_MAIN_MENU; i++)
			{
				run.Key("SELECT");
			}
			Assert.Equal(SubForm.TYPE_MAIN_MENU, StorePlanTests.TopType(run));
			run.Key("SOFT2");
			StorePlanTests.OpenMenu(run, 1);
			run.Key("SELECT");
			Assert.Contains("移転", run.Screen());
		}

		[Fact]
		public void EachScriptRewardTakesEffectWithItsPopup()
		{
			GameRun run = StorePlanTests.NewGame();
			main.AppData ap = run.Ap;
			PlayerData pd = PlayerData.GetInstance();
			Assert.Equal(0, ap.food_[3].state_ + ap.food_[3].haveNum_ + ap.menu_[6].state_ + ap.layout_[1].state_);
			// Clearing the popup queue first leaves only this script's messages for the
			// comparison.
			ap.popupMessages_.RemoveAllElements();
			// The ';'-separated commands run in order, and the run returns null. Eight commands
			// give ten popups, so some commands post more than one message. The two 'food 3'
			// commands each add one: the first posts the found-food text, the second the count
			// text, and haveNum_ ends at 2.
			Assert.Null(ap.ExecuteScript("mplan 3;layout 1;build 2;food 3;food 3;food 5 4;buy 3;mdev 6", true, null, null, 0));
			Assert.Equal("経営案「移転」が追加されました|内装「床ﾀｲﾌﾟ2」を手に入れました|増築できる数が2増えました|"
				+ "食材「えび」を手に入れました|食材「えび」を1個手に入れました|食材「さば」を4個手に入れました|"
				+ "えびの仕入れ先が見つかりました|えびが買えるようになりました|さばが買えるようになりました|"
				+ "ハンバーグのﾒﾆｭｰ開発ができるようになりました|", Popups(run));
			Assert.Equal(ManagePlan.STATE_FINDED, ap.mplan_[3].state_);
			Assert.Equal(Layout.STATE_FINDED, ap.layout_[1].state_);
			Assert.Equal(2, pd.extendable_num_);
			Assert.Equal(2, ap.food_[3].haveNum_);
			Assert.Equal(4, ap.food_[5].haveNum_);
			Assert.True(BitUtil.Check(pd.pumpkin_releaseFlg, 1 << 1));
			Assert.Equal(Menu.STATE_FINDED, ap.menu_[6].state_);
			// mdev marks the menu found but gives no dishes, so haveNum_ stays 0.
			Assert.Equal(0, ap.menu_[6].haveNum_);
			// 経営計画に移転と増築が出る
			StorePlanTests.OpenMenu(run, 1);
			run.Key("SELECT");
			StorePlanTests.SkipTalk(run);
			Assert.Contains("移転", run.Screen());
			// The extension text shows once the cursor is five entries down, and it counts the two
			// granted by 'build 2'.
			StorePlanTests.Keys(run, "DOWN", "DOWN", "DOWN", "DOWN", "DOWN");
			Assert.Contains("増築 2回", run.Screen());
		}

		[Fact]
		public void TheAreaMapPagesOverTheFiveAreasAndStopsAtBothEnds()
		{
			GameRun run = StorePlanTests.NewGame();
			StorePlanTests.OpenMenu(run, 4);
			// Menu item 4 and its second entry open the area map that is reached from the menu,
			// starting on the first store's area.
			StorePlanTests.Keys(run, "DOWN", "SELECT");
			StorePlanTests.SkipTalk(run);
			SubForm area = (SubForm)run.Top;
			Assert.Equal(SubForm.TYPE_AREA_INFO_FROM_M, area.type_);
			Assert.Contains("1号店", run.Screen());
			// Six presses in each direction are more than the four steps between the five pages,
			// so the page must stop at 4 and then at 0. Thirty frames after each press let the map
			// move.
			for (int i = 0; i < 6; i++)
			{
				run.Key("DOWN");
				run.Frames(30);
			}
			Assert.Equal(4, area.page_);
			Assert.Contains(run.Ap.store_[4].name_, run.Screen());
			for (int i = 0; i < 6; i++)
			{
				run.Key("UP");
				run.Frames(30);
			}
			Assert.Equal(0, area.page_);
			Assert.Contains("1号店", run.Screen());
		}

		[Fact]
		public void ASaveWithTheSecondStoreOnScreenReloadsAtTheFirstStore()
		{
			GameRun run = StorePlanTests.NewGame();
			PlayerData pd = PlayerData.GetInstance();
			// 出店の暗転の間と同じく2号店を作り、それを表示する
			pd.AddNewStore(1, 1, 0);
			pd.SetHumanAppearData(1);
			pd.RefreshStoreParam();
			run.Ap.ChangeMap(1);
			run.Ap.frmGame_.Resume();
			run.Frames(5);
			Assert.Contains("[SOFT1] 移動", run.Screen());
			// ﾒﾆｭｰ, ｾｰﾌﾞ, ｽﾛｯﾄ1, はい
			StorePlanTests.Keys(run, "SOFT2", "SOFT1", "SELECT", "SELECT");
			Assert.Contains("ｽﾛｯﾄ1にセーブしました", run.Screen());
			// SELECT closes the saved notice and SOFT2 leaves the menu. After 100 frames the view
			// is on the first store, index 0, with both stores still counted.
			StorePlanTests.Keys(run, "SELECT", "SOFT2");
			run.Frames(100);
			Assert.True(run.Top is GameForm, run.Screen());
			Assert.Equal(0, run.Ap.GetNowStoreIndex());
			Assert.Equal(2, PlayerData.GetInstance().nowStoreNum);
			Assert.Contains("[SOFT1] 移動", run.Screen());
			// 店舗の切替で2号店へ
			StorePlanTests.Keys(run, "SOFT1", "LEFT", "SELECT");
			Assert.Equal(1, run.Ap.GetNowStoreIndex());
			run.Frames(100);
			// 開店の時間なら、ﾎｰﾙに店員のいない2号店の知らせ
			StorePlanTests.SkipTalk(run);
			Assert.True(run.Top is GameForm, run.Screen());
		}

		[Fact]
		public void AReformChargesTheChosenLayoutAndBackLeavesTheStore()
		{
			GameRun run = StorePlanTests.NewGame();
			Store s = PlayerData.GetInstance().now_store[0];
			// Granting floor type 2 first gives the reform a layout that differs from the current
			// floor.
			run.Ap.ExecuteScript("layout 1", true, null, null, 0);
			long money = run.Ap.save_.lngs[0];
			StartPlan(run, 1);
			// Starting the plan costs nothing. acting_cnt is then set to 1, and play runs until
			// the layout window shows.
			Assert.Equal(money, run.Ap.save_.lngs[0]);
			run.Ap.mplan_[1].acting_cnt = 1;
			StorePlanTests.Play(run, () => StorePlanTests.TopType(run) == SubForm.TYPE_SETLAYOUT, 100, -1);
			// 床をﾀｲﾌﾟ2にして戻る: 店はそのまま
			StorePlanTests.Keys(run, "RIGHT", "SOFT2");
			Assert.True(run.Top is GameForm, run.Screen());
			Assert.Equal(0, s.root_floor_);
			Assert.Equal(money, run.Ap.save_.lngs[0]);
			// もう一度: 同じ内装は張り替えない、ﾀｲﾌﾟ2はその値段で張り替える
			run.Ap.Push(new SubForm(SubForm.TYPE_SETLAYOUT));
			run.Key("SELECT");
			Assert.Contains("今と同じ内装です", run.Screen());
			StorePlanTests.Keys(run, "SELECT", "RIGHT", "SELECT");
			StorePlanTests.Play(run, () => run.Top is GameForm, 200, SubForm.TYPE_REFORM);
			Assert.Equal(1, s.root_floor_);
			Assert.Equal(money - run.Ap.layout_[1].cost_, run.Ap.save_.lngs[0]);
		}

		[Fact]
		public void AReformAfterAMoveChargesOnlyThePartsThatChange()
		{
			GameRun run = StorePlanTests.NewGame();
			// MoveStore(0, 2) moves the first store to area 2 before the layout is set.
			PlayerData.GetInstance().MoveStore(0, 2);
			Store s = PlayerData.GetInstance().now_store[0];
			long money = run.Ap.save_.lngs[0];
			// 海辺店の内装はどれもﾀｲﾌﾟ2: 床だけﾀｲﾌﾟ1にする
			run.Ap.Push(new SubForm(SubForm.TYPE_SETLAYOUT));
			// Only the floor changes, so only layout 0's cost is charged, and it is taken at the
			// choice, before the reform plays. Root values count from 0, so type 2 reads 1.
			StorePlanTests.Keys(run, "RIGHT", "SELECT");
			Assert.Equal(money - run.Ap.layout_[0].cost_, run.Ap.save_.lngs[0]);
			StorePlanTests.Play(run, () => run.Top is GameForm, 200, SubForm.TYPE_REFORM);
			Assert.Equal(new int[] { 0, 1, 1 }, new int[] { s.root_floor_, s.root_wall_, s.root_regi_ });
		}

		[Fact]
		public void TheInvitedGuestComesAsThePlansGuestAndItsVisitDecidesTheReward()
		{
			GameRun run = StorePlanTests.NewGame();
			// Plan 6 is the guest invite, and taskOpt_obj_ indexes the guest it brings.
			ManagePlan invite = run.Ap.mplan_[6];
			Guest yoshiko = run.Ap.guest_[invite.taskOpt_obj_];
			// 一度目: 開店したばかりの店では 80 点に届かない（67）、経営案はまた選べる
			Visit(run, invite);
			Assert.Equal(1, run.Ap.eventNum_[main.AppData.EVENT_GUEST_SATISFY_NOT]);
			Assert.Equal(0, run.Ap.eventNum_[main.AppData.EVENT_GUEST_SATISFY]);
			Assert.Equal(invite.nextState_fail_, invite.state_);
			Assert.Equal(0, yoshiko.state_);
			// 二度目: 経営案の評価の上限を下げると満足する（66）、経営案のスクリプト guest 4 で常連になる
			invite.taskOpt_storeEvaMax_ = 1;
			Visit(run, invite);
			Assert.Equal(1, run.Ap.eventNum_[main.AppData.EVENT_GUEST_SATISFY]);
			Assert.Equal(Guest.STATE_FINDED, yoshiko.state_);
			Assert.Equal(2, invite.state_);
			// The reward then brings up the get-guest window.
			StorePlanTests.Play(run, () => StorePlanTests.TopType(run) == SubForm.TYPE_GET_GUEST, 100, -1);
		}

		[Fact]
		public void AnInvitedGuestWhoFindsNoFreeTableLeavesAndThePlanCanBeChosenAgain()
		{
			GameRun run = StorePlanTests.NewGame();
			ManagePlan invite = run.Ap.mplan_[6];
			StartPlan(run, 4);
			// Reserving every table leaves the invited guest no free seat.
			foreach (SetMath sm in run.Ap.GetMaps()[0].setmath_node)
			{
				sm.state = SetMath.STATE_RESERVE;
			}
			invite.acting_cnt = 1;
			// The guest state goes to ACTING when the guest arrives and back to FREE after the
			// guest leaves unseated, and the plan ends in its failure state.
			GameScreenTests.Play(run, () => PlayerData.GetInstance().guest_state == PlayerData.GUESTSTATE_ACTING, 3000, "the invited guest");
			GameScreenTests.Play(run, () => PlanGuest() == null, 5000, "the guest leaves");
			Assert.Equal(PlayerData.GUESTSTATE_FREE, PlayerData.GetInstance().guest_state);
			Assert.Equal(invite.nextState_fail_, invite.state_);
		}

		/// <summary>招待して、お会計で評価されるまで（空いた席がなくて帰ったときは来店しなかったことになるので、もう一度招く）</summary>
		private static void Visit(GameRun run, ManagePlan invite)
		{
			// Scored sums the satisfied and not-satisfied counts, so a change means the guest was
			// rated. A guest who left without a seat changes neither, so the loop invites again,
			// up to three times.
			int scored = Scored(run);
			for (int tries = 0; tries < 3 && Scored(run) == scored; tries++)
			{
				// Closes any window left from the last try so StartPlan begins on the game screen.
				StorePlanTests.Play(run, () => run.Top is GameForm, 100, -1);
				StartPlan(run, 4);
				Assert.Equal(SubForm.MPLAN_STATE_ACTING, invite.state_);
				invite.acting_cnt = 1;
				GameScreenTests.Play(run, () => PlayerData.GetInstance().guest_state == PlayerData.GUESTSTATE_ACTING, 3000, "the invited guest");
				// The human on the map carrying a plan id must be the plan's guest.
				Assert.Equal(invite.taskOpt_obj_, PlanGuest().data_index);
				GameScreenTests.Play(run, () => PlayerData.GetInstance().guest_state == PlayerData.GUESTSTATE_FREE, 3000, "the guest's bill");
			}
		}

		private static int Scored(GameRun run)
		{
			return run.Ap.eventNum_[main.AppData.EVENT_GUEST_SATISFY] + run.Ap.eventNum_[main.AppData.EVENT_GUEST_SATISFY_NOT];
		}

		private static Human PlanGuest()
		{
			// A plan's guest has managePlan_id_ other than -1. The first such human is returned,
			// or null once none is left.
			java.util.Vector humans = HumanManager.GetInstance().GetHumans_s(0);
			for (int i = 0; i < humans.Size(); i++)
			{
				if (((Human)humans.ElementAt(i)).managePlan_id_ != -1)
				{
					return (Human)humans.ElementAt(i);
				}
			}
			return null;
		}
	}
}
