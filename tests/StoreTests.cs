using System;
using System.Text;
using game;
using Xunit;
using Xunit.Abstractions;

namespace tests
{
	public class StoreTests
	{
		private readonly ITestOutputHelper out_;
		public StoreTests(ITestOutputHelper o) { out_ = o; }

		/// <summary>タイトルから新しいゲームを始めてゲーム画面へ（タイトルの新規ゲームと同じ手順）</summary>
		private static GameRun NewGame()
		{
			GameRun run = GameRun.ToTitle();
			run.Ap.NewGame(0, "テスト");
			form.FormManager.GetInstance().ChangeCurrentForm(run.Ap.frmGame_, false);
			run.Frames(1);
			return run;
		}

		[Fact]
		public void Explore()
		{
			var err = new System.IO.StreamWriter("/tmp/T1/stderr.txt"); err.AutoFlush = true; Console.SetError(err);
			GameRun run = NewGame();
			var sb = new StringBuilder();
			long money0 = run.Ap.save_.lngs[main.AppData.SAVEL_MONEY];
			string last = "";
			for (int f = 0; f < 40000; f++)
			{
				run.Frames(1);
				var hs = HumanManager.GetInstance().humans_s[0];
				var cs = HumanManager.GetInstance().clerks_s[0];
				var s = new StringBuilder();
				s.Append("t=" + run.Ap.frmGame_.game_sec + " $" + run.Ap.save_.lngs[main.AppData.SAVEL_MONEY] + " G:");
				for (int i = 0; i < hs.Size(); i++) { Human h = (Human)hs.ElementAt(i); s.Append(h.id + "/" + h.state + " "); }
				s.Append(" C:");
				for (int i = 0; i < cs.Size(); i++) { Human h = (Human)cs.ElementAt(i); s.Append(h.id + "/" + h.state + " "); }
				string now = s.ToString();
				if (now != last) { sb.AppendLine(f + " " + now); last = now; }
				if (!(run.Top is form.GameForm)) { sb.AppendLine("top " + run.Top + "\n" + run.Screen()); run.Key("SELECT"); }
			}
			System.IO.File.WriteAllText("/tmp/T1/explore.txt", sb.ToString());
		}
	}
}
