// Stand-in for the framework's offscreen surface (bririlin.unity.graphics.Offscreen): the engine renders it before each frame's drawing.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.graphics
{
	public class Offscreen
	{
		public delegate bool RenderMethod(Graphics g, Offscreen offscreen);

		public delegate void LayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filterMode);

		private static readonly List<Offscreen> live_ = new List<Offscreen>();

		private readonly RenderMethod render_;
		private readonly LayoutMethod layout_;
		private bool empty_ = true;

		public Image Image { get; private set; }

		/// <summary>まだ一度も描かれていない</summary>
		public bool IsEmpty
		{
			get { return empty_; }
		}

		private Offscreen(RenderMethod render, LayoutMethod layout)
		{
			render_ = render;
			layout_ = layout;
		}

		public static Offscreen CreateOffscreen(RenderMethod render, object userData, LayoutMethod layout, int depth)
		{
			Offscreen o = new Offscreen(render, layout);
			o.Layout();
			lock (live_)
			{
				live_.Add(o);
			}
			return o;
		}

		private void Layout()
		{
			int w, h;
			Image.Format format;
			Image.Filter filter;
			layout_(out w, out h, out format, out filter);
			Image = Image.CreateImage(w, h, format, filter);
		}

		/// <summary>エンジン側：生きている全オフスクリーンを描く（フレームの描画の前）</summary>
		public static void RenderAll()
		{
			Offscreen[] list;
			lock (live_)
			{
				list = live_.ToArray();
			}
			foreach (Offscreen o in list)
			{
				Graphics g = o.Image.GetGraphics();
				if (o.render_(g, o))
				{
					o.empty_ = false;
				}
			}
		}

		public void Dispose()
		{
			lock (live_)
			{
				live_.Remove(this);
			}
			Image.Dispose();
		}
	}
}
