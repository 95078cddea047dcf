// Stand-in for the framework's form manager (bririlin.unity.form.FormManagerBase): the form stack and the frame loop.
using System.Collections.Generic;
using bririlin.unity.graphics;
using bririlin.unity.ui;
using surface;

namespace bririlin.unity.form
{
	public class FormManagerBase
	{
		private static FormManagerBase current_;

		private readonly List<FormBase> forms_ = new List<FormBase>();
		private readonly Dictionary<FormBase, FormBase> parents_ = new Dictionary<FormBase, FormBase>();
		private readonly Dictionary<FormBase, long> pushFrames_ = new Dictionary<FormBase, long>();
		private int targetFps_ = 30;
		private long frame_;

		public FormManagerBase()
		{
			current_ = this;
		}

		/// <summary>いま動いているフォームマネージャ</summary>
		public static FormManagerBase GetCurrent()
		{
			return current_;
		}

		public void SetTargetFps(int fps)
		{
			targetFps_ = fps;
		}

		public int GetTargetFps()
		{
			return targetFps_;
		}

		/// <summary>これまでに動いたフレーム数</summary>
		public long GetFrameCount()
		{
			return frame_;
		}

		// ---- スタック ----

		public int GetFormsNum()
		{
			lock (forms_)
			{
				return forms_.Count;
			}
		}

		/// <summary>下から i 番目</summary>
		public FormBase GetForm(int i)
		{
			lock (forms_)
			{
				return forms_[i];
			}
		}

		public FormBase GetTopForm()
		{
			lock (forms_)
			{
				return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
			}
		}

		/// <summary>いちばん下のフォーム（いまの画面の主）</summary>
		public FormBase GetCurrentForm()
		{
			lock (forms_)
			{
				return forms_.Count == 0 ? null : forms_[0];
			}
		}

		/// <summary>いちばん上に積んで初期化する</summary>
		public bool Push(FormBase form)
		{
			lock (forms_)
			{
				forms_.Add(form);
				parents_.Remove(form);
				pushFrames_.Remove(form);
			}
			return form.Init();
		}

		/// <summary>
		/// parent のために積んで初期化する。同じフレームに parent のために積んだフォームがまだあれば、そのいちばん下のすぐ下に
		/// 入るので、同じ parent に続けて積んだフォームは積んだ順に出る。なければ(開いている窓が起こしたものも)いちばん上
		/// </summary>
		public bool Push(FormBase parent, FormBase form)
		{
			bool top;
			lock (forms_)
			{
				int at = forms_.Count;
				for (int i = forms_.IndexOf(parent) + 1; i > 0 && i < forms_.Count; i++)
				{
					FormBase p;
					if (parents_.TryGetValue(forms_[i], out p) && p == parent && pushFrames_[forms_[i]] == frame_)
					{
						at = i;
						break;
					}
				}
				forms_.Insert(at, form);
				parents_[form] = parent;
				pushFrames_[form] = frame_;
				top = at == forms_.Count - 1;
			}
			if (top)
			{
				return form.Init();
			}
			//下に積んだフォームの初期化の後も、いま出ているフォームのソフトキーを出す
			bool ret = form.Init();
			GetTopForm().ShowSoftLabel();
			return ret;
		}

		/// <summary>いちばん上を終えて取り除き、その下のフォームを再開する</summary>
		public bool Pop()
		{
			FormBase top;
			lock (forms_)
			{
				if (forms_.Count == 0)
				{
					return false;
				}
				top = forms_[forms_.Count - 1];
			}
			top.Finish();
			FormBase next;
			lock (forms_)
			{
				forms_.Remove(top);
				parents_.Remove(top);
				pushFrames_.Remove(top);
				next = forms_.Count == 0 ? null : forms_[forms_.Count - 1];
			}
			if (next != null)
			{
				next.ShowSoftLabel();
				next.Resume();
			}
			return true;
		}

		/// <summary>form を終えて取り除く（いちばん上だったなら、その下のフォームを再開する）</summary>
		public bool Pop(FormBase form)
		{
			bool top;
			lock (forms_)
			{
				if (!forms_.Contains(form))
				{
					return false;
				}
				top = forms_[forms_.Count - 1] == form;
			}
			if (top)
			{
				return Pop();
			}
			form.Finish();
			lock (forms_)
			{
				forms_.Remove(form);
				parents_.Remove(form);
				pushFrames_.Remove(form);
			}
			return true;
		}

		/// <summary>いまの画面の主を form に替える（keep が偽なら上に積まれたフォームも終える）</summary>
		public bool ChangeCurrentForm(FormBase form, bool keep)
		{
			List<FormBase> finish = new List<FormBase>();
			lock (forms_)
			{
				if (forms_.Count > 0)
				{
					if (keep)
					{
						finish.Add(forms_[0]);
					}
					else
					{
						finish.AddRange(forms_);
						finish.Reverse();
					}
				}
			}
			foreach (FormBase f in finish)
			{
				f.Finish();
			}
			lock (forms_)
			{
				foreach (FormBase f in finish)
				{
					forms_.Remove(f);
					parents_.Remove(f);
					pushFrames_.Remove(f);
				}
				forms_.Insert(0, form);
			}
			return form.Init();
		}

		/// <summary>全部を上から終えて取り除く</summary>
		public bool RemoveAllForms()
		{
			while (GetFormsNum() > 0)
			{
				Pop();
			}
			return true;
		}

		// ---- フレーム ----

		/// <summary>1フレーム動かす：キーを確定し、上のフォームを更新し、全部を描く。フォームがなければ何もせず偽</summary>
		public bool RunFrame()
		{
			IApplication.GetCurrentApp().RunPending();
			Canvas canvas = Canvas.GetInstance();
			canvas.DecideKeyState();
			if (GetFormsNum() == 0)
			{
				return false;
			}
			frame_++;
			PreUpdate();
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.Update();
			}
			Updated();
			Offscreen.RenderAll();
			Graphics g = canvas.BeginPaint();
			GameView.GetInstance().ClearTouchComponent();
			PreDraw();
			DrawAllForms();
			Drawn();
			canvas.EndPaint();
			return true;
		}

		protected virtual void PreUpdate()
		{
		}

		protected virtual void Updated()
		{
		}

		protected virtual void PreDraw()
		{
		}

		/// <summary>全フォームを下から順に画面へ描く</summary>
		public void DrawAllForms()
		{
			Graphics g = Canvas.GetInstance().GetGraphics();
			FormBase[] list;
			lock (forms_)
			{
				list = forms_.ToArray();
			}
			foreach (FormBase f in list)
			{
				g.SetOrigin(0, 0);
				f.Draw(g);
			}
		}

		protected virtual void Drawn()
		{
		}

		/// <summary>アプリが前面に戻ったとき</summary>
		public virtual void Resume()
		{
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.ShowSoftLabel();
				top.Resume();
			}
		}

		/// <summary>終了の確認（真なら終える）</summary>
		protected virtual bool DoTerminationDialog()
		{
			return true;
		}

		/// <summary>アプリの終了要求：確認が通ればすべてのフォームを外して終える</summary>
		public bool Terminate()
		{
			return !DoTerminationDialog() || RemoveAllForms();
		}
	}
}
