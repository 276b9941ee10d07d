// Stand-in for the framework's form (one screen on the FormManagerBase stack).
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	public class FormBase
	{
		private int id_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		public virtual bool Init()
		{
			return true;
		}

		/// <summary>
		/// One frame of the form. The manager ignores the result.
		/// </summary>
		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual bool Resume()
		{
			return true;
		}

		public virtual bool Finish()
		{
			return true;
		}

		/// <summary>
		/// The back key: when a soft key shows a back label (Canvas.RegistBackSoftLabel), that
		/// soft key is pressed and true is returned; otherwise false, and the manager asks to
		/// terminate.
		/// </summary>
		public virtual bool ProcessBackKey()
		{
			return Canvas.GetInstance().ClickBackSoftKey();
		}

		/// <summary>
		/// Whether this form is a main window: each frame draws the stack from the topmost main
		/// window up, so a form that is not one is drawn over the form under it.
		/// </summary>
		public virtual bool CheckMainWindow()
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

		public virtual void SetSoftLabel(string left, string right, string soft3 = null, string soft4 = null)
		{
			Canvas.GetInstance().SetSoftLabel(left, right, soft3, soft4);
		}

		/// <summary>
		/// Takes this form off the stack (finishing it); the form under it resumes.
		/// </summary>
		public bool Pop()
		{
			return FormManagerBase.GetManager().PopForm(this);
		}
	}
}
