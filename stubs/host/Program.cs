// Stand-in for the engine and the device: starts main.Main, runs the form manager frame by frame, reads keys from stdin.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;

namespace host
{
	public static class Program
	{
		// コマンドのあとに動かすフレーム数
		private const int AFTER_COMMAND = 5;

		private static readonly Stopwatch clock_ = Stopwatch.StartNew();
		private static long nextFrameMs_;
		private static int dialogsShown_;
		private static int soundsPlayed_;
		private static bool ended_;

		public static int Main(string[] args)
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--save" && i + 1 < args.Length)
				{
					RecordStore.SaveDir = args[++i];
				}
			}
			new main.Main().Start();
			// 起動中の画面は変わるたびに表示する
			string last = null;
			for (int i = 0; i < AFTER_COMMAND * 4 && !ended_; i++)
			{
				Run(1);
				string now = string.Join("\n", Engine.GetScreenLines());
				if (now != last || ended_)
				{
					Print();
					last = now;
				}
			}
			string line;
			while (!ended_ && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
				{
					continue;
				}
				Console.WriteLine("> " + line);
				if (line == "screen")
				{
					Print();
					continue;
				}
				if (line.StartsWith("wait"))
				{
					int n;
					if (!int.TryParse(line.Substring(4).Trim(), out n))
					{
						Console.WriteLine("usage: wait N");
						continue;
					}
					Run(n);
				}
				else if (line.StartsWith("text"))
				{
					panel.MainPanel p = panel.MainPanel.GetPending();
					if (p == null)
					{
						Console.WriteLine("(no text panel is waiting)");
						continue;
					}
					p.Enter(line.Length > 4 ? line.Substring(5) : string.Empty);
					Run(AFTER_COMMAND);
				}
				else
				{
					int mask = Engine.KeyMask(line);
					if (mask == 0)
					{
						Console.WriteLine("keys: LEFT UP RIGHT DOWN SELECT SOFT1 SOFT2 0-9 * # F1; wait N; text ...; screen");
						continue;
					}
					Canvas canvas = Canvas.GetInstance();
					canvas.PressKey(mask);
					Run(2);
					canvas.ReleaseKey(mask);
					Run(AFTER_COMMAND);
				}
				Print();
			}
			return 0;
		}

		/// <summary>n フレームを目標のフレームレートで動かす</summary>
		private static void Run(int n)
		{
			for (int i = 0; i < n && !ended_; i++)
			{
				FormManagerBase fm = FormManagerBase.GetCurrent();
				long wait = nextFrameMs_ - clock_.ElapsedMilliseconds;
				if (wait > 0)
				{
					Thread.Sleep((int)wait);
				}
				nextFrameMs_ = clock_.ElapsedMilliseconds + 1000 / fm.GetTargetFps();
				if (!Engine.RunFrame())
				{
					ended_ = true;
				}
			}
		}

		/// <summary>画面の文字列を上から、新しく出たダイアログと鳴った音、入力待ちを表示する</summary>
		private static void Print()
		{
			Console.WriteLine("---- screen (frame " + FormManagerBase.GetCurrent().GetFrameCount() + ") ----");
			foreach (string s in Engine.GetScreenLines())
			{
				Console.WriteLine(s);
			}
			List<string> dialogs = Dialog.GetShown();
			for (; dialogsShown_ < dialogs.Count; dialogsShown_++)
			{
				Console.WriteLine("[dialog] " + dialogs[dialogsShown_]);
			}
			List<string> sounds = SoundPlayer.GetInstance().GetPlayed();
			for (; soundsPlayed_ < sounds.Count; soundsPlayed_++)
			{
				Console.WriteLine("[sound] " + sounds[soundsPlayed_]);
			}
			panel.MainPanel p = panel.MainPanel.GetPending();
			if (p != null)
			{
				Console.WriteLine("[text panel] " + p.GetTitle() + ": " + p.GetText() + "  (type: text ...)");
			}
			if (ended_)
			{
				Console.WriteLine("(no forms left: the application has ended)");
			}
			Console.WriteLine("----");
		}
	}
}
