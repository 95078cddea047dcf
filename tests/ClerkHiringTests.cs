/*
 * Drives a new game by keys through three cases: the recruiting plan runs to its offer list and
 * hires a fifth clerk into the staff room; a head cook is moved out of the kitchen; and dialogs
 * pushed over the main menu come up in push order before the menu returns.
 */
using data;
using form;
using Xunit;

namespace tests
{
	/// <summary>
	/// 店員の雇い入れと窓の順: 求人募集の経営計画、料理長を控室へ、同じ親に積んだ窓の出る順
	/// </summary>
	public class ClerkHiringTests
	{
		[Fact]
		public void TheRecruitingPlanEndsInTheOfferListAndTheHiredClerkIsInTheStaffRoom()
		{
			GameRun run = StorePlanTests.NewGame();
			PlayerData pd = PlayerData.GetInstance();
			// ﾒﾆｭｰ → 経営計画 → 1号店 → 求人募集
			StorePlanTests.OpenMenu(run, 1);
			run.Key("SELECT");
			StorePlanTests.SkipTalk(run);
			Assert.Equal(SubForm.TYPE_LEADER_STUDY2, StorePlanTests.TopType(run));
			Assert.Contains("求人募集", run.Screen());
			run.Key("SELECT");
			run.Frames(30);
			// 経営案の始まりの会話の後に、求人の始まり
			Assert.Contains("経営案を始めます", run.Screen());
			run.Key("SELECT");
			run.Frames(30);
			Assert.Contains("求人を始めます", run.Screen());
			run.Key("SELECT");
			// The two SOFT2 presses must leave the game screen on top, which the next assertion
			// checks.
			run.Key("SOFT2");
			run.Key("SOFT2");
			Assert.True(run.Top is GameForm, run.Screen());
			// 計画が終わると、締め切りの会話の後に応募してきた人の一覧が出る
			string seen = "";
			// Up to 8000 passes. On the game screen, one frame runs the plan; any other window
			// gets 20 frames to draw, its text is kept in seen, and SELECT sends it on.
			for (int f = 0; f < 8000 && StorePlanTests.TopType(run) != SubForm.TYPE_CLERK_JOBOFFER; f++)
			{
				if (run.Top is GameForm)
				{
					run.Frames(1);
				}
				else
				{
					run.Frames(20);
					seen += run.Screen();
					run.Key("SELECT");
				}
			}
			Assert.Equal(SubForm.TYPE_CLERK_JOBOFFER, StorePlanTests.TopType(run));
			Assert.True(run.Ap.CheckAlreadyEvent(main.AppData.EVENT_JOBOFFER) && run.Ap.CheckAlreadyEvent(main.AppData.EVENT_INIT_FINISH_JOBOFFER));
			Assert.Contains("求人を締め切りました", seen);
			// There are four clerks before hiring; the hire adds the fifth, which is also the only
			// clerk in the staff room.
			Assert.Equal(4, pd.clerks.Size());
			// 採用すると控室に入る
			run.Key("SELECT");
			run.Frames(30);
			Assert.Contains("新しい店員が入りました!", run.Screen());
			Assert.Equal(5, pd.clerks.Size());
			Assert.Equal(1, pd.clerks_stock.Size());
			Assert.Equal(pd.clerks.ElementAt(4), pd.clerks_stock.ElementAt(0));
		}

		[Fact]
		public void AHeadCookMovedToTheStaffRoomLeavesTheKitchen()
		{
			GameRun run = StorePlanTests.NewGame();
			PlayerData pd = PlayerData.GetInstance();
			Store st = pd.now_store[0];
			int chef = st.clerk_kitchen[1];
			Assert.Equal(game.HumanManager.HMCLERK_INDEX_KITCHEN_COMMAND, run.Ap.clerkData_[chef].jobInfo_);
			// This counts the humans walking in store 0 before the move; the cook leaving takes
			// one away.
			int working = run.Ap.hm.clerks_s[0].Size();
			// ﾒﾆｭｰ → 店員編成 → 1号店 → ｷｯﾁﾝの2人目 → 控室へ
			StorePlanTests.OpenMenu(run, 3);
			foreach (string k in new string[] { "SELECT", "RIGHT", "SELECT", "DOWN", "DOWN", "SELECT" })
			{
				run.Key(k);
			}
			Assert.Equal(ClerkData.CLERK_NONE, st.clerk_kitchen[1]);
			Assert.Equal(new java.lang.JInteger(chef), pd.clerks_stock.ElementAt(0));
			Assert.Equal(working - 1, run.Ap.hm.clerks_s[0].Size());
			// Checks that the cook went to the staff room, not into the hall.
			Assert.DoesNotContain(chef, st.clerk_hall);
		}

		[Fact]
		public void WindowsPushedOneAfterAnotherForTheGameScreenAreSeenInPushOrder()
		{
			GameRun run = StorePlanTests.NewGame();
			// ほかの窓が開いていても、ゲーム画面のための窓はその上に出る
			run.Key("SOFT2");
			run.Ap.Push(SubForm.MakeDialog("一つ目"));
			run.Ap.Push(SubForm.MakeDialog("二つ目"));
			run.Ap.Push(SubForm.MakeDialog("三つ目"));
			foreach (string text in new string[] { "一つ目", "二つ目", "三つ目" })
			{
				// Two frames let the next pushed dialog come up before its text is read.
				run.Frames(2);
				Assert.Contains(text, run.Screen());
				run.Key("SELECT");
			}
			Assert.Equal(SubForm.TYPE_MAIN_MENU, StorePlanTests.TopType(run));
		}
	}
}
