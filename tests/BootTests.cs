/*
 * Boots the game twice. From an empty save folder, the boot asks the in-process licence server,
 * which refuses, and stops at an error dialog with no form. From the system save that GameRun
 * prepares, the boot loads the tables and reaches the title.
 */
using System;
using System.Threading;
using bririlin.unity.ui;
using Xunit;

namespace tests
{
	public class BootTests
	{
		private static Thread server_;

		/// <summary>The licence server stand-in, in this process (it always refuses).</summary>
		private static void StartServer()
		{
			// The listener thread runs forever, so later calls must not bind the port again.
			if (server_ != null)
			{
				return;
			}
			server_ = new Thread(() => { try { server.Program.Main(new string[0]); } catch (Exception) { } });
			server_.IsBackground = true;
			server_.Start();
			Thread.Sleep(500);
		}

		[Fact]
		public void FreshBootAuthenticatesAndEndsInTheErrorDialog()
		{
			StartServer();
			int shown = Dialog.GetShown().Count;
			GameRun run = new GameRun(false);
			run.Until(() => Dialog.GetShown().Count > shown, 400, "error dialog");
			Assert.Contains("認証できませんでした", Dialog.GetShown()[shown]);
			Assert.Null(run.Top);
			Assert.False(run.Ap.sysSave_.ints[5] > 0);
		}

		[Fact]
		public void BootBehindTheCheckLoadsTheDataAndReachesTheTitle()
		{
			GameRun run = GameRun.ToTitle();
			Assert.Equal(29, run.Ap.sysSave_.ints[5]);
			Assert.NotEmpty(run.Ap.menu_);
			Assert.NotEmpty(run.Ap.clerkData_);
		}
	}
}
