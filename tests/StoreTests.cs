/*
 * Runs the first store frame by frame and checks guests and clerks: a party's visit from entering
 * to paying, which table a pair gets, route search over the map's move nodes, a full store's queue
 * going home, freed tables seating a queue, and which task an idle hall clerk picks. Step advances
 * one frame on the game screen or presses SELECT on any other window. The helpers find guests,
 * parties and clerks in the human manager's lists for store 0.
 */
using game;
using java.util;
using Xunit;

namespace tests
{
	/// <summary>
	/// お店の営業: ゲーム画面のフレームで、お客が入って食べて払うまで、経路探索、満席の行列の帰宅
	/// </summary>
	public class StoreTests
	{
		/// <summary>ゲーム画面の1フレーム（会話などの窓が出ていれば決定で進める）</summary>
		private static void Step(GameRun run)
		{
			if (run.Top is form.GameForm)
			{
				run.Frames(1);
			}
			else
			{
				run.Key("SELECT");
			}
		}

		private static Vector Humans()
		{
			return HumanManager.GetInstance().GetHumans_s(0);
		}

		/// <summary>お店のお客（通行人でない客、組なら代表）</summary>
		private static Human FirstGuest()
		{
			for (int i = 0; i < Humans().Size(); i++)
			{
				Human h = (Human)Humans().ElementAt(i);
				// job 0 picks guests. Passersby are skipped, and in a group only the leader
				// counts, so each party is found once.
				if (h.job == 0 && h.state != Human.STATE_PASSERBY && (h.group == null || h.group.leader == h))
				{
					return h;
				}
			}
			return null;
		}

		[Fact]
		public void AGuestPartyComesInOrdersEatsAndPaysItsOrder()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Map map = run.Ap.GetMaps()[0];
			Human guest = null;
			// Steps at most 1500 times until a guest appears, and the assignment in the condition
			// keeps that guest.
			for (int f = 0; f < 1500 && (guest = FirstGuest()) == null; f++)
			{
				Step(run);
			}
			Assert.NotNull(guest);
			System.Collections.Generic.HashSet<int> states = new System.Collections.Generic.HashSet<int>();
			long paid = -1;
			int income = 0;
			int storeOuts = 0;
			// The loop ends when the guest leaves the human list, or after 4000 steps.
			for (int f = 0; f < 4000 && Humans().IndexOf(guest) != -1; f++)
			{
				// 会計の間に増えたお金は、注文した料理の値段×数の合計
				states.Add(guest.state);
				if (guest.state == Human.STATE_REST_RETURN)
				{
					// Keeps the most exit entries seen in the script while returning, to check the
					// guest heads out only once.
					storeOuts = System.Math.Max(storeOuts, StoreOuts(guest));
				}
				long money = GameScreenTests.Money(run);
				// income is recomputed every step from the current orders as price times count, so
				// it holds the last order list. For example, two portions of a dish priced 500
				// give 1000.
				income = 0;
				for (int i = 0; i < guest.older_menu.Size(); i++)
				{
					int[] m = (int[])guest.older_menu.ElementAt(i);
					income += run.Ap.menu_[m[0]].GetMenuPrice() * m[1];
				}
				// Only a money change while the guest heads the register queue is taken as the
				// payment, so money changes at other times are ignored.
				bool atRegi = map.ps_regi.Size() > 0 && map.ps_regi.ElementAt(0) == guest;
				Step(run);
				if (GameScreenTests.Money(run) != money && atRegi)
				{
					paid = GameScreenTests.Money(run) - money;
				}
			}
			Assert.False(Humans().IndexOf(guest) != -1, "the party has not left; states " + string.Join(",", states));
			foreach (int s in new int[] { Human.STATE_REST_MOVE_SEAT, Human.STATE_REST_OLDER, Human.STATE_REST_WAITCOOK, Human.STATE_REST_EATING, Human.STATE_REST_REGI, Human.STATE_REST_RETURN })
			{
				Assert.Contains(s, states);
			}
			Assert.True(income > 0);
			Assert.Equal(income, paid);
			// 帰りは出口の一つへ一度だけ向かう
			Assert.Equal(1, storeOuts);
		}

		/// <summary>スクリプトに積まれた退店（16）の数</summary>
		private static int StoreOuts(Human h)
		{
			int n = 0;
			for (int i = 0; i < h.script_.Size(); i++)
			{
				// Script entries are int arrays whose first value is the command code, and entries
				// with code 16 are counted.
				if (((int[])h.script_.ElementAt(i))[0] == 16)
				{
					n++;
				}
			}
			return n;
		}

		[Fact]
		public void TheFirstPartyOfTwoTakesTheTableWithTheMostSeats()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Human party = null;
			// Play waits until some party leader is seated at a table.
			GameScreenTests.Play(run, () => (party = SeatedParty()) != null, 6000, "a party of two at a table");
			// 2人がけも空いているが、座席数の多い4人がけﾃｰﾌﾞﾙに案内される
			Assert.Equal(4, party.use_tableSetMath.furniture_set.capacity_);
		}

		private static Human SeatedParty()
		{
			for (int i = 0; i < Humans().Size(); i++)
			{
				Human h = (Human)Humans().ElementAt(i);
				if (h.job == 0 && h.group != null && h.group.leader == h && h.use_tableSetMath != null)
				{
					return h;
				}
			}
			return null;
		}

		[Fact]
		public void RouteSearchFindsTheShortestPathOrNone()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Map map = run.Ap.GetMaps()[0];
			RouteSearch rs = RouteSearch.GetInstance();
			Vector route = new Vector();
			// 通路17から席28を通ってテーブル26へ（席27を通る道より近い）
			Assert.True(rs.SetRouteMain(map, map.move_node[17], map.move_node[26], route, MoveNode.LINE_MOVE, null));
			// The route lists the node ids after the start, ending with the goal.
			Assert.Equal("28,26", Ids(route));
			// 行列の最後尾7から店内へは行列の線を戻る。普通の移動の線では道がない
			Assert.True(rs.SetRouteMain(map, map.move_node[7], map.move_node[23], route, MoveNode.LINE_PROCESSION, null));
			Assert.Equal("6,5,24,23", Ids(route));
			// With LINE_MOVE the same two nodes have no path, so SetRouteMain returns false.
			Assert.False(rs.SetRouteMain(map, map.move_node[7], map.move_node[23], route, MoveNode.LINE_MOVE, null));
		}

		private static string Ids(Vector route)
		{
			string s = "";
			for (int i = 0; i < route.Size(); i++)
			{
				// Route entries are boxed JInteger ids.
				s += (i > 0 ? "," : "") + ((java.lang.JInteger)route.ElementAt(i)).IntValue();
			}
			return s;
		}

		[Fact]
		public void AFullStoreSendsItsQueueHomeAfterQueueTime()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Map map = run.Ap.GetMaps()[0];
			// 満席: テーブルはみな予約済み
			foreach (SetMath sm in map.setmath_node)
			{
				// Reserved tables leave no seat, so arriving guests wait in the entrance queue.
				sm.ChangeState(SetMath.STATE_RESERVE);
			}
			form.GameForm gf = run.Ap.frmGame_;
			int queued = 0;
			// Runs while the queue time lasts or before opening, OPEN_TIME * 6, and records the
			// queue length before each step, so queued ends as the length just before queue time
			// ended.
			for (int f = 0; f < 6000 && (gf.ChCustomerProcessionTime() || gf.game_sec < form.GameForm.OPEN_TIME * 6); f++)
			{
				queued = map.ps_entrance.Size();
				Step(run);
			}
			// 行列の時間が終わる直前まで並んでいた
			Assert.True(queued >= 2, "no queue when queue time ended");
			// After queue time every waiting guest must leave, within 600 steps.
			for (int f = 0; f < 600 && FirstGuest() != null; f++)
			{
				Step(run);
			}
			Assert.Equal(0, map.ps_entrance.Size());
			Assert.Null(FirstGuest());
		}

		[Fact]
		public void TablesFreedForAQueueSeatAsManyPartiesAsFit()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Map map = run.Ap.GetMaps()[0];
			foreach (SetMath sm in map.setmath_node)
			{
				sm.ChangeState(SetMath.STATE_RESERVE);
			}
			GameScreenTests.Play(run, () => Parties(map.ps_entrance) >= 2, 6000, "two parties in the queue");
			foreach (SetMath sm in map.setmath_node)
			{
				sm.ChangeState(SetMath.STATE_FREE);
			}
			// One frame after the tables are freed, chSeatHuman slots 0 and 1 must name two
			// different waiting parties.
			run.Frames(1);
			// 空いたテーブルには、並んだ組が一組ずつ別々に案内される
			Assert.NotEqual(-1, map.chSeatHuman[0]);
			Assert.NotEqual(-1, map.chSeatHuman[1]);
			Assert.NotEqual(map.chSeatHuman[0], map.chSeatHuman[1]);
		}

		private static int Parties(Vector queue)
		{
			int n = 0;
			for (int i = 0; i < queue.Size(); i++)
			{
				Human h = (Human)queue.ElementAt(i);
				if (h.group == null || h.group.leader == h)
				{
					n++;
				}
			}
			return n;
		}

		[Fact]
		public void AnIdleHallClerkGoesToTheMostUrgentTaskFirst()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Map map = run.Ap.GetMaps()[0];
			Vector clerks = HumanManager.GetInstance().GetClerks_s(0);
			Human hall = null;
			GameScreenTests.Play(run, () => (hall = IdleHallClerk(clerks)) != null, 600, "an idle hall clerk");
			// 待ち時間が同じなら、会計待ち（レジ）は注文待ちより急ぐ
			map.setmath_node[0].ChangeState(SetMath.STATE_CALL);
			map.setmath_node[1].ChangeState(SetMath.STATE_REGI);
			map.setmath_node[0].state_cnt = map.setmath_node[1].state_cnt = 10;
			run.Frames(1);
			Assert.Equal(Human.STATE_REST_C_MOVE_REGI, hall.state);
		}

		/// <summary>新しいゲームのお店のホール係（一人）が手すきなら、その人</summary>
		private static Human IdleHallClerk(Vector clerks)
		{
			for (int i = 0; i < clerks.Size(); i++)
			{
				Human c = (Human)clerks.ElementAt(i);
				// job_info 1 is the hall clerk's job here, and the clerk must also be idle.
				if (c.job_info == 1 && c.state == Human.STATE_REST_C_IDLE)
				{
					return c;
				}
			}
			return null;
		}
	}
}
