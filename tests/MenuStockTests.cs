/*
 * Checks that guests' orders draw on a store's menu stock. A new game starts with a month's stock,
 * the stock is cut to one portion of the second dish, and play runs until the run-out event fires.
 * Every guest's orders are then checked to name only that dish.
 */
using data;
using main;
using Xunit;

namespace tests
{
	/// <summary>
	/// メニューの在庫: お客の注文は店の在庫から出て、在庫がなくなるとそう告げる
	/// </summary>
	public class MenuStockTests
	{
		[Fact]
		public void OrdersTakeFromTheStockAndARunOutIsTold()
		{
			GameRun run = GameScreenTests.NewGame(0);
			Store st = PlayerData.GetInstance().now_store[0];
			// 新しいゲームの店には一月分が仕入れてある
			Assert.Equal(Menu.STOCK_MONTH, st.menu_stock[0]);
			// 在庫は2番目の料理の1つだけ
			st.menu_stock[0] = 0;
			st.menu_stock[1] = 1;
			st.menu_stock[2] = 0;
			// Play stops on the event flag; Until then waits for the event's talk text on screen.
			GameScreenTests.Play(run, () => run.Ap.CheckAlreadyEvent(AppData.EVENT_INIT_STOCK0), 4000, "a stock runs out");
			run.Until(() => run.Screen().Contains("在庫がなくなった料理"), 200, "the stock event");
			Assert.Equal(0, st.menu_stock[1]);
			// 注文は在庫のあった料理だけ
			int orders = 0;
			java.util.Vector humans = run.Ap.hm.GetHumans_s(0);
			for (int i = 0; i < humans.Size(); i++)
			{
				java.util.Vector older = ((game.Human)humans.ElementAt(i)).older_menu;
				for (int j = 0; j < older.Size(); j++)
				{
					Assert.Equal(st.menu_set[1], ((int[])older.ElementAt(j))[0]);
					orders++;
				}
			}
			Assert.Equal(1, orders);
		}
	}
}
