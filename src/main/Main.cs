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

		public static void SetJingle(SoundBase sound, int frame)
		{
			throw new NotImplementedException();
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
