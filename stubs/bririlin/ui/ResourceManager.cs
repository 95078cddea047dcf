// Stand-in for the framework's resource bank loader (bririlin.unity.ui.ResourceManager): placeholder images, sebs, sounds.
//
// Bank format (what res/ bank files and the bank records of store 1 contain): UTF-8 text, one entry a line,
// blank lines and lines starting with '#' are skipped, fields separated by spaces or tabs:
//   img W H [N]               N (default 1) blank images of W x H, appended to img[]
//   seb W H [N] [FRAMES] [I]  N (default 1) sebs appended to seb[]; each has FRAMES (default 100) frames,
//                             every frame one sprite cutting W x H at (0,0) from img[I] (default 0) of the bank
//                             the seb is drawn with
//   sound [N]                 N (default 1) silent sounds appended to sound[]
// The arrays are indexed in the order the lines give them.
using System;
using System.Collections.Generic;
using System.Text;
using bririlin.unity.io;
using bririlin.unity.snd;

namespace bririlin.unity.ui
{
	public class ResourceManager
	{
		public Image[] img;
		public Seb[] seb;
		public Sound[] sound;

		public ResourceManager(object a, object b, object c, object d, object e, object f, object g)
		{
		}

		/// <summary>バンクを読む（data は上の形式のテキスト）</summary>
		public void Load(byte[] data, int mode)
		{
			List<Image> imgs = new List<Image>();
			List<Seb> sebs = new List<Seb>();
			List<Sound> sounds = new List<Sound>();
			string text = data == null ? string.Empty : Encoding.UTF8.GetString(data);
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] f = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				switch (f[0])
				{
					case "img":
					{
						int n = Arg(f, 3, 1);
						for (int i = 0; i < n; i++)
						{
							imgs.Add(new Image(Arg(f, 1, 0), Arg(f, 2, 0)));
						}
						break;
					}
					case "seb":
					{
						int n = Arg(f, 3, 1);
						for (int i = 0; i < n; i++)
						{
							sebs.Add(new Seb(Arg(f, 1, 0), Arg(f, 2, 0), Arg(f, 4, 100), Arg(f, 5, 0)));
						}
						break;
					}
					case "sound":
					{
						int n = Arg(f, 1, 1);
						for (int i = 0; i < n; i++)
						{
							sounds.Add(new Sound(sounds.Count));
						}
						break;
					}
					default:
						throw new FormatException("ResourceManager: unknown bank line: " + line);
				}
			}
			img = imgs.ToArray();
			seb = sebs.ToArray();
			sound = sounds.ToArray();
		}

		/// <summary>同梱ファイル name のバンクを読む</summary>
		public void Load(string name, int mode)
		{
			Load(Storage.Read(3, false, new string[] { name }), mode);
		}

		private static int Arg(string[] f, int i, int def)
		{
			return i < f.Length ? int.Parse(f[i]) : def;
		}

		public void Dispose()
		{
			img = null;
			seb = null;
			sound = null;
		}
	}
}
