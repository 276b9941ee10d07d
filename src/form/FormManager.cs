/*
 * Singleton screen-transition manager layered on the base form manager's update and draw cycle.
 * Before each update it records the top form's id; after each update it advances a frame count and
 * a wrapping loop counter. On a quit request it either hands off to an SDK quit call or asks for
 * confirmation in a dialog.
 */
namespace form
{

    /// <summary>
    /// 画面遷移管理
    /// </summary>
    public class FormManager : bririlin.unity.form.FormManagerBase
    {
        /// <summary>
        /// インスタンス
        /// </summary>
        private static FormManager instance_;

		/// <summary>
		/// Counts update calls, not wall-clock time; it grows by one in each Updated call.
		/// </summary>
		private long appliTime_; //起動後経過時間
        private bool fpsUnlimited_;

        private int lastTopFormId_;
        private int lastTopFormType_;

        private int lastTopFormChara_;

        /// <summary>
        /// インスタンス化禁止
        /// </summary>
        internal FormManager()
            : base()
        {
			// Every instance starts with a target of 20 frames per second.
			SetTargetFps(20);
			
            lastTopFormId_ = -1;
            lastTopFormType_ = -1;
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns></returns>
        public static FormManager GetInstance()
        {
            // Created on the first call; later calls return that same instance.
            if (instance_ == null)
            {
                instance_ = new FormManager();
            }
            return instance_;
        }

		public override void Resume ()
		{
			base.Resume ();
		}

        /// <summary>
        /// 更新処理前
        /// </summary>
        protected override void PreUpdate()
        {
            base.PreUpdate();

            //現状の最前面を記録
            bririlin.unity.form.FormBase form = GetTopForm();

            // Captured before base.PreUpdate's sibling update runs, so it holds the top form's id
            // as it stood at the start of the frame.
            lastTopFormId_ = form.GetId();
        }

        protected override void Updated()
        {
            appliTime_ ++;
			// The modulo wraps the counter to 0 instead of overflowing: at int.MaxValue-1, adding
			// one gives int.MaxValue, and int.MaxValue % int.MaxValue is 0.
			loopCounter_ = (loopCounter_+1)%int.MaxValue;
            base.Updated();
        }
		
		public int loopCounter_;

        /// <summary>
        /// 描画処理前
        /// </summary>
        protected override void PreDraw()
        {
            base.PreDraw();

        }

        protected override void Drawn()
        {
            base.Drawn();

        }

		public long GetAppliTime ()
		{
			return appliTime_;
		}

        /// <summary>
        /// 終了ダイアログ表示
        /// </summary>
        protected override bool DoTerminationDialog()
        {
            //ターミネーションダイアログ
            if ( GameDefines.B_NeedCallSDKQuit )
            {
                TalkingDataGA.DoSDKCallQuit();
                // When the SDK handles quitting, no dialog is shown and false is returned.
                return false;
            }

            bririlin.unity.ui.Dialog dialog = new bririlin.unity.ui.Dialog(3, system.BririlinText.LT("確認"));
            dialog.SetText(system.BririlinText.LT("ゲームを終了します"));

            // Any non-zero value replaces the button labels with YES and NO.
            if( GameDefines.IsForeign != 0 )
            {
                string str = "YES,NO";
                dialog.SetButtons(str.Split(','));	//対象言語テキスト
            }

            // Only a result of 4 confirms termination; any other result returns false.
            if (dialog.Show() == 4)
            {
                return true;
            }

            return false;
        }
    }
}
