using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using bririlin.unity.io;
using Xunit;

namespace tests
{
	public class DataTests
	{
		[Theory]
		[InlineData("common_chip_model.txt")]
		[InlineData("menu.txt")]
		[InlineData("leader_instruct.txt")]
		public void Explore(string table)
		{
			var err = new StreamWriter("/tmp/T1/stderr-" + table); err.AutoFlush = true; Console.SetError(err);
			GameRun run = GameRun.ToTitle();
			RecordStore rs = RecordStore.OpenRecordStore(1);
			byte[] jar = rs.ReadRecord(2);
			var ms = new MemoryStream(); ms.Write(jar, 0, jar.Length);
			using (var z = new ZipArchive(ms, ZipArchiveMode.Update, true))
			{
				var e = z.GetEntry(table);
				string text; using (var r = new StreamReader(e.Open())) text = r.ReadToEnd();
				string[] lines = text.Split('\n');
				lines[1] = lines[1].Substring(0, lines[1].LastIndexOf('\t'));
				e.Delete();
				using (var w = new StreamWriter(z.CreateEntry(table).Open())) w.Write(string.Join("\n", lines));
			}
			rs.WriteRecord(2, ms.ToArray());
			rs.CloseRecordStore();
			GameRun.Reset();
			new main.Main().Start();
			run.Frames(300);
			File.WriteAllText("/tmp/T1/screen-" + table, run.Top + "\n" + run.Screen() + "\n" + string.Join("\n", bririlin.unity.ui.Dialog.GetShown()));
		}
	}
}
