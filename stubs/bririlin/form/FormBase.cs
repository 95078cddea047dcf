// Stand-in for the framework's form (bririlin.unity.form.FormBase): one screen on the form stack.
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	public class FormBase
	{
		private readonly int id_;
		private string[] softLabels_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		/// <summary>スタックに積まれたとき</summary>
		public virtual bool Init()
		{
			return true;
		}

		/// <summary>いちばん上にある間、毎フレーム</summary>
		public virtual bool Update()
		{
			return true;
		}

		/// <summary>毎フレーム、下から順に</summary>
		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>上のフォームが取り除かれてまたいちばん上になったとき</summary>
		public virtual bool Resume()
		{
			return true;
		}

		/// <summary>スタックから取り除かれるとき</summary>
		public virtual bool Finish()
		{
			return true;
		}

		public virtual int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public virtual void SetTouchValue(int type, int value)
		{
		}

		/// <summary>ソフトキーの表示（左・右、タッチ用の左・右）を設定する：フォームごとに持ち、画面に出す</summary>
		public void SetSoftLabel(string left, string right, string touchLeft, string touchRight)
		{
			softLabels_ = new string[] { left, right };
			ShowSoftLabel();
		}

		/// <summary>このフォームのソフトキーを画面に出す（まだ設定していなければそのまま）</summary>
		internal void ShowSoftLabel()
		{
			if (softLabels_ == null)
			{
				return;
			}
			Canvas canvas = Canvas.GetInstance();
			canvas.SetSoftLabel(0, softLabels_[0]);
			canvas.SetSoftLabel(1, softLabels_[1]);
		}

		public bool Push(FormBase form)
		{
			return FormManagerBase.GetCurrent().Push(form);
		}

		public bool Pop()
		{
			return FormManagerBase.GetCurrent().Pop();
		}
	}
}
