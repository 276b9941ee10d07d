// Stand-in for the framework's form manager: the form stack and the frame (update, then draw).
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	public class FormManagerBase
	{
		private static FormManagerBase manager_;

		private readonly List<FormBase> forms_ = new List<FormBase>();
		private FormBase current_;
		private int targetFps_;
		private bool drawAll_;
		private bool backKey_;
		private volatile bool ended_;
		private bool finished_;
		private readonly List<FormBase> toInit_ = new List<FormBase>();	// 次のフレームの始めに初期化するフォーム

		public FormManagerBase()
		{
			manager_ = this;
		}

		/// <summary>
		/// The manager the game created (its subclass registers itself when constructed).
		/// </summary>
		public static FormManagerBase GetManager()
		{
			return manager_;
		}

		public void SetTargetFps(int fps)
		{
			targetFps_ = fps;
		}

		/// <summary>
		/// True once RemoveAllForms was called or the termination was confirmed.
		/// </summary>
		public bool IsEnded()
		{
			return ended_;
		}

		public FormBase GetTopForm()
		{
			lock (forms_)
			{
				return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
			}
		}

		/// <summary>
		/// The form being run (updated or drawn) now; between frames the top form.
		/// </summary>
		public FormBase GetCurrentForm()
		{
			return current_ ?? GetTopForm();
		}

		/// <summary>
		/// Makes form the top form. With stack false the old top form is finished and taken off;
		/// with true it stays under the new one. The new form is initialised at the start of the
		/// next frame, before its first update.
		/// </summary>
		public void ChangeCurrentForm(FormBase form, bool stack)
		{
			FormBase old = GetTopForm();
			if (old != null && !stack)
			{
				lock (forms_)
				{
					forms_.Remove(old);
				}
				old.Finish();
			}
			lock (forms_)
			{
				forms_.Remove(form);
				forms_.Add(form);
				toInit_.Remove(form);
				toInit_.Add(form);
			}
		}

		/// <summary>
		/// A new start of the application: an empty form stack, not ended.
		/// </summary>
		internal void Restart()
		{
			lock (forms_)
			{
				forms_.Clear();
				toInit_.Clear();
			}
			ended_ = false;
			finished_ = false;
			backKey_ = false;
			drawAll_ = false;
		}

		private void InitForms()
		{
			// 別スレッドから頼まれた処理は、フォームの初期化より先に済ませる
			IApplication.RunQueued();
			while (true)
			{
				FormBase form;
				lock (forms_)
				{
					if (toInit_.Count == 0)
					{
						return;
					}
					form = toInit_[0];
					toInit_.RemoveAt(0);
					if (!forms_.Contains(form))
					{
						continue;
					}
				}
				form.Init();
			}
		}

		internal bool PopForm(FormBase form)
		{
			bool removed;
			lock (forms_)
			{
				removed = forms_.Remove(form);
			}
			if (!removed)
			{
				return false;
			}
			form.Finish();
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.Resume();
			}
			return true;
		}

		/// <summary>
		/// Ends the application: the forms are finished on the frame thread and no frame runs
		/// after that.
		/// </summary>
		public void RemoveAllForms()
		{
			ended_ = true;
		}

		/// <summary>
		/// This frame draws every form on the stack, bottom first.
		/// </summary>
		public void DrawAllForms()
		{
			drawAll_ = true;
		}

		public virtual void Resume()
		{
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.Resume();
			}
		}

		/// <summary>
		/// The back key was pressed; the next frame hands it to the top form.
		/// </summary>
		public void PressBackKey()
		{
			backKey_ = true;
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

		protected virtual void Drawn()
		{
		}

		/// <summary>
		/// Asks whether to quit; true ends the application.
		/// </summary>
		protected virtual bool DoTerminationDialog()
		{
			Dialog dialog = new Dialog(Dialog.DIALOG_YESNO, string.Empty);
			dialog.SetText(util.Language.English() ? "Quit?" : "終了しますか？");
			return dialog.Show() == Dialog.BUTTON_YES;
		}

		/// <summary>
		/// One frame: the top form's update between PreUpdate and Updated, then the visible
		/// forms' draw between PreDraw and Drawn with a fresh Graphics.
		/// </summary>
		internal void RunFrame()
		{
			if (ended_)
			{
				FinishAll();
				return;
			}
			InitForms();
			Canvas.GetInstance().BeginFrame();
			TouchManager.BeginFrame(GetTopForm());
			// タッチで替わったフォームも Update の前に初期化する
			InitForms();
			if (backKey_)
			{
				backKey_ = false;
				FormBase top = GetTopForm();
				if ((top == null || !top.ProcessBackKey()) && DoTerminationDialog())
				{
					ended_ = true;
				}
			}
			if (ended_ || GetTopForm() == null)
			{
				FinishAll();
				return;
			}

			PreUpdate();
			current_ = GetTopForm();
			current_.Update();
			current_ = null;
			Updated();
			InitForms();
			if (ended_ || GetTopForm() == null)
			{
				FinishAll();
				return;
			}

			Graphics g = new Graphics();
			PreDraw();
			Offscreen.RenderAll(g);
			foreach (FormBase form in GetVisibleForms())
			{
				current_ = form;
				form.Draw(g);
				current_ = null;
				g.Reset();
			}
			drawAll_ = false;
			Drawn();
			Graphics.SetLastFrame(g);
			TouchManager.EndFrame();
		}

		private List<FormBase> GetVisibleForms()
		{
			lock (forms_)
			{
				int start = 0;
				if (!drawAll_)
				{
					start = forms_.Count - 1;
					while (start > 0 && !forms_[start].CheckMainWindow())
					{
						start--;
					}
				}
				return forms_.GetRange(start, forms_.Count - start);
			}
		}

		private void FinishAll()
		{
			ended_ = true;
			if (finished_)
			{
				return;
			}
			finished_ = true;
			List<FormBase> forms;
			lock (forms_)
			{
				forms = new List<FormBase>(forms_);
				forms_.Clear();
			}
			for (int i = forms.Count - 1; i >= 0; i--)
			{
				forms[i].Finish();
			}
		}
	}
}
