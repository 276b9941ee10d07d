/*
 * Starts the application: Awake registers the record file names, builds the three scenes in FORMID
 * order and opens the boot scene, while Update stops a queued jingle once its frame count runs
 * out.
 */
using System;
using bririlin.unity.ui;

namespace main
{
	/// <summary>
	/// アプリの起動クラス
	/// </summary>
	public class Main : IApplication
	{
		public static bool QRCode;

		// 鳴っているジングルと止めるまでのフレーム数
		private static SoundBase jingle_;
		private static int jingleFrame_;

		/// <summary>
		/// ジングルを止める仕事を受け取る: frame フレーム後に止める
		/// </summary>
		public static void SetJingle(SoundBase sound, int frame)
		{
			jingle_ = sound;
			jingleFrame_ = frame;
		}

		public override void Update()
		{
			// The decrement comes before the test, so a frame count of 1 stops the sound on the
			// next Update.
			if (jingle_ != null && --jingleFrame_ <= 0)
			{
				jingle_.Stop();
				jingle_ = null;
			}
			base.Update();
		}

		public override void Awake()
		{
			base.Awake();
			RecordStore.SetFileNames(AppData.RSFILENAMESS);
			AppData ap = AppData.GetInstance();
			ap.forms_ = new form.MyFormBase[] { new form.BootScene(), new form.TitleScene(), new form.GameScene() };
			form.FormManager.GetInstance().ChangeCurrentForm(ap.forms_[AppData.FORMID_BOOT], false);
		}
	}
}
