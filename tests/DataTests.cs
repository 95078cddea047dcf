/*
 * Checks the boot's table loading. A first boot fills each table with one entry per non-empty line
 * of its bundled file. A second boot reads the tables from the stored jar instead, where a menu
 * line short of a column stops the load with an error dialog.
 */
using System;
using System.IO;
using System.IO.Compression;
using bririlin.unity.io;
using bririlin.unity.ui;
using Xunit;

namespace tests
{
	/// <summary>
	/// 起動時のデータの読み込み
	/// </summary>
	public class DataTests
	{
		/// <summary>同梱の表の行（Load と同じく空行は数えない）</summary>
		private static int Rows(string name)
		{
			string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "res", name)).Replace("\r", "");
			// Blank lines, including the one a trailing newline leaves, are not counted:
			// "a\n\nb\n" counts 2.
			return Array.FindAll(text.Split('\n'), l => l.Length > 0).Length;
		}

		/// <summary>表の行数（id_ で並べ直した表は空きを数えない）</summary>
		private static int Count(Array table)
		{
			int n = 0;
			foreach (object o in table)
			{
				// Null gaps are skipped, so a table indexed by id with holes still compares to its
				// line count.
				if (o != null) n++;
			}
			return n;
		}

		[Fact]
		public void FirstBootFillsEveryTableFromItsFile()
		{
			GameRun run = GameRun.ToTitle();
			main.AppData ap = run.Ap;
			object[][] tables = new object[][]
			{
				new object[] { "common_chip_model.txt", ap.commonChipModels_ }, new object[] { "change_chip_model.txt", ap.changeChipModels_ },
				new object[] { "clerk.txt", ap.clerkData_ }, new object[] { "job.txt", ap.job_ }, new object[] { "skill.txt", ap.skill_ },
				new object[] { "furniture.txt", ap.furniture_ }, new object[] { "furniture_set.txt", ap.furnitureSet_ },
				new object[] { "guest.txt", ap.guest_ }, new object[] { "generation.txt", ap.generation_ }, new object[] { "store.txt", ap.store_ },
				new object[] { "layout.txt", ap.layout_ }, new object[] { "menu.txt", ap.menu_ }, new object[] { "recipe.txt", ap.recipe_ },
				new object[] { "food.txt", ap.food_ }, new object[] { "food_seach.txt", ap.fs_ }, new object[] { "leader_instruct.txt", ap.mplan_ },
				new object[] { "events.txt", ap.eventData_ },
			};
			foreach (object[] t in tables)
			{
				Assert.True(Rows((string)t[0]) == Count((Array)t[1]), (string)t[0]);
			}
			// バンクは最後のものまで読めた
			Assert.NotNull(ap.resChangeMapChip_);
			Assert.NotNull(ap.resSound_);
		}

		[Fact]
		public void SecondBootReadsTheStoredTablesAndALineMissingAColumnFailsTheLoad()
		{
			GameRun run = GameRun.ToTitle();
			// 保存された表(記録 2 の jar)の menu.txt の 2 行目から最後の列を落とす
			RecordStore rs = RecordStore.OpenRecordStore(1);
			MemoryStream jar = new MemoryStream();
			jar.Write(rs.ReadRecord(2));
			// leaveOpen keeps jar usable after the archive is disposed; the changed archive is
			// written into jar only then, so ToArray comes after this block.
			using (ZipArchive zip = new ZipArchive(jar, ZipArchiveMode.Update, true))
			{
				ZipArchiveEntry e = zip.GetEntry("menu.txt");
				string[] lines;
				using (StreamReader r = new StreamReader(e.Open())) lines = r.ReadToEnd().Split('\n');
				// Cutting at the last tab drops the final column: "a\tb\tc" becomes "a\tb".
				lines[1] = lines[1].Substring(0, lines[1].LastIndexOf('\t'));
				e.Delete();
				using (StreamWriter w = new StreamWriter(zip.CreateEntry("menu.txt").Open())) w.Write(string.Join("\n", lines));
			}
			rs.WriteRecord(2, jar.ToArray());
			rs.CloseRecordStore();

			TextWriter err = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				// Reset keeps RecordStore.SaveDir, so the new start reads the same save folder
				// with the altered record 2.
				GameRun.Reset();
				int shown = Dialog.GetShown().Count;
				new main.Main().Start();
				run.Until(() => Dialog.GetShown().Count > shown, 2000, "load error");
				Assert.Contains("読み込みに失敗しました。", Dialog.GetShown()[shown]);
			}
			finally
			{
				// Restored even on failure, so later tests do not write into log.
				Console.SetError(err);
			}
			// ダウンロードし直さず保存された表を読み、Load はその行で止まって例外を記録し、タイトルへは進まない
			Assert.Contains("IndexOutOfRangeException", log.ToString());
			Assert.Contains("data.Menu", log.ToString());
			Assert.NotNull(run.Ap.menu_[0]);
			// Entry 0 is loaded and entry 1 is not, so the load stopped at the cut line; recipe_
			// staying null shows it went no further.
			Assert.Null(run.Ap.menu_[1]);
			Assert.Null(run.Ap.recipe_);
			run.Frames(20);
			Assert.Null(run.Top);
		}
	}
}
