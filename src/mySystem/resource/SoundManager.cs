using System;
using java.lang;

using UnityEngine;
using bririlin.unity.ui;

namespace mySystem.resource 
{
	/// <summary>SoundManagerクラスです。
	/// サウンドの管理を行います。
	/// サウンドの管理、サウンドメディアの再生、停止、一時停止、復帰はすべてここです。
	/// </summary>
	public class SoundManager
	{
		/// <summary>SoundManager型でインスタンスを保持した変数です。</summary>
		private static SoundManager	instance_	= null;
		/// <summary>BGMを再生した際に再生したBGMの番号が格納される変数です。</summary>
		private int					nowPlayBgmNum = -1;
		/// <summary>最大の音量を保持する変数です。</summary>
		public const int			SND_UIVOL_MAX	= 6;
	
		/// <summary>
		/// These are the sound indices from bgm.inf and se.inf that are set up at construction.
		/// Each must be a valid index into the loaded sound array.
		/// </summary>
		public static int[]			BGM							= new int[]{ 0,1,2,3 };
		public static int[]			SE							= new int[]{ 0,1,2,3,4,5,6,7,8 };
		/// <summary>SEのスライドパーが何処にあるかを取得している変数です。</summary>
		private int					nowVolSe					= -1;
		/// <summary>BGMのスライドパーが何処にあるかを取得している変数です。</summary>
		private int					nowVolBgm					= -1;
		/// <summary>BGMのリソースを管理する変数です。</summary>
		private	bririlin.unity.ui.ResourceManager	bgmManager;															

		/// <summary>SEのリソースを管理する変数です。</summary>
		private	bririlin.unity.ui.ResourceManager	seManager;															

		public const int			SOUND_SE	   = 0;										
		public const int			SOUND_BGM	   = 1;										

		/// <summary>SoundManagerクラスのデフォルトコンストラクタです。</summary>
		public SoundManager() {
			// BGM and SE both load from the same sound resource file, and each manager picks its
			// entries by its own .inf list.
			bgmManager = new ResourceManager(null, null, "bgm.inf", null, null, null, null);
			bgmManager.Load(main.AppData.RSFILENAMESS[main.AppData.RS_RESOURCE][main.AppData.RSRES_SOUND], 3);

			for(int i=0; i<BGM.Length; i++) {
				// BGM entries loop (-1) and use sound type 0, the channel that SetVol addresses
				// for BGM. SE entries use type 1.
				bgmManager.sound[BGM[i]].SetLoop(-1);
				bgmManager.sound[BGM[i]].SetSoundType(0);
			}

			seManager = new ResourceManager(null, null, "se.inf", null, null, null, null);
			seManager.Load(main.AppData.RSFILENAMESS[main.AppData.RS_RESOURCE][main.AppData.RSRES_SOUND], 3);

			for(int i=0; i<SE.Length; i++) {
				seManager.sound[SE[i]].SetSoundType(1);
			}
		}

		/// <summary>SoundManagerクラスのコンストラクタです。</summary>
		public SoundManager(AudioClip[] ses, AudioClip[] bgms, int volSe, int volBgm) {
		}

		/// <summary>instanceメソッドです。
		/// シングルトン令を守るためのメソッドです。
		/// instanceが存在しなければ新規インスタンスの作成を、instanceが存在していればそれをそのまま返します。
		/// </summary>
		public static SoundManager GetInstance()
		{
			// Created lazily on first call, with no lock. That first call loads every sound.
			if(instance_ == null)
			{
				instance_ = new SoundManager();
			}
			return instance_;
		}

		// SE再生
		public void PlaySe(int id)
		{
			PlaySe(id, false);
		}

		public bool PlaySe(int id, bool loop)
		{
			bririlin.unity.ui.SoundPlayer.GetInstance().Play(seManager.sound[id]);
			return true;
		}

		public bool PlayBgm(int id, bool loop)
		{
			return PlayBgm(id, loop, true);
		}

		/// <summary>void PlayBgm()メソッドです。
		/// 指定したBGMを再生すます。
		/// </summary>
		/// <param name="id"> 再生するBGMの番号を格納する変数です。</param>
		/// <param name="loop"> BGMを無限ループさせるかどうかのフラグを格納した変数です。</param>
		/// <returns> BGM再生に成功したかどうかのフラグが返されます。</returns>
		public bool PlayBgm(int id, bool loop, bool conf)
		{
			// State 2 is treated as playing. Asking for a BGM already in that state does nothing,
			// and otherwise any other BGM in state 2 is stopped first so only one plays. Both
			// paths return false, so the result does not show whether playback started.
			if(bgmManager.sound[id].GetState() == 2) {
				return false;
			}

			for(int i=0; i<BGM.Length; i++) {
				if(bgmManager.sound[BGM[i]].GetState() == 2) {
					bgmManager.sound[BGM[i]].Stop();
				}
			}

			bririlin.unity.ui.SoundPlayer.GetInstance().Play(bgmManager.sound[id]);
			nowPlayBgmNum = id;

			return false;
		}

		/// <summary>void PLayJingle()メソッドです。
		/// ジングルを再生します。これはメインスレッドからの操作です。
		/// 親スレッドのメインスレッドにジングルの停止タスクを渡してやる使用です。
		/// </summary>
		/// <param name="id"> 再生するジングルの番号を格納する変数です。</param>
		public void PlayJingle(int id) {
			// The clip is registered through main.Main.SetJingle with 20 before it is played on
			// the SE path.
			main.Main.SetJingle(seManager.sound[id], 20);
			PlaySe(id);
		}

		/// <summary>void StopSe()まめそっどです。
		/// SEを停止させます。
		/// </summary>
		public void StopSe()
		{
		}

		/// <summary>void StopBgm()メソッドです。
		/// BGMを停止させます。
		/// </summary>
		public void StopBgm()
		{
			for(int i = 0; i < BGM.Length; i++) {
				bgmManager.sound[BGM[i]].Stop();
			}
		}

		/// <summary>void Resume()メソッドです。
		/// PlayerからGlobalAudioに制御を戻すときに使います。
		/// </summary>
		public void Resume()
		{
			lock (Resume_lock)
			{
				Replay(SOUND_BGM);
			}
		}
        private object Resume_lock = new object();

		/// <summary>void SetVolSe()メソッドです。
		/// SEの音量を変更します。
		/// </summary>
		/// <param name="vol"> SEの音量が格納されている変数です。</param>
		public void SetVolSe(int vol) 
		{
			SetVol(SOUND_SE, vol);
		}

		/// <summary>void SetVolBgm()メソッドです。
		/// BGMの音量を変更します。
		/// </summary>
		/// <param name="vol"> BGMの音量が格納されている変数です。</param>
		public void SetVolBgm(int vol) 
		{
			SetVol(SOUND_BGM, vol);
		}

		/// <summary>void MediaAction()メソッドです。
		/// サウンドに対して、タスク処理を入れます。
		/// </summary>
		/// <param name="audio"> サウンドに対して音量を変更する処理を渡してやる使用です。</param>
		/// <param name="type"> サウンドのタスクの種類を変数に格納します。</param>
		/// <param name="param"> タスクに対しての種類です。</param>
		public void MediaAction(AudioClip audio, int type, int param)
		{
			lock (MediaAction_lock)
			{
			}
		}
		private object MediaAction_lock = new object();

        /// <summary>void ResetVolume()メソッドです。
        /// </summary>
        /// <param name="i"> サウンドデータの種類です。</param>
        public void ResetVolume(int i)
		{
		}

		/// <summary>void GetAudioPresenter()メソッドです。
		/// </summary>
		/// <param name="i"> </param>
		public void GetAudioPresenter(int i)
		{
			lock (GetAudioPresenter_lock)
			{
                try
				{
				}
				catch(Exception e)
				{
				}
			}
		}
		private object GetAudioPresenter_lock = new object();

		/// <summary>int Replay()メソッドです。
		/// 一時停止している音楽を再生させます。
		/// </summary>
		/// <param name="i"> 特定のメディアを再生するために使う変数です。</param>
		/// <returns> </returns>
		public void Replay(int i)
		{
		}
		private object Replay_lock = new object();

		/// <summary>bool Play()メソッドです。
		/// マルチスレッド内部で音楽を再生させます。
		/// </summary>
		/// <param name="i"> </param>
		/// <param name="id"> </param>
		/// <param name="loop"> </param>
		/// <param name="conf"> </param>
		/// <returns> </returns>
		public bool Play(int i, int id, bool loop, bool conf)
		{
			return false; //ok
		}
		private object Play_lock1 = new object();

		/// <summary>void Restor()メソッドです。
		/// サウンドデータを再生するメソッドです。
		/// </summary>
		/// <param name="i"> 特定のメディアを再生するために使う変数です。</param>
		public void Restor(int i)
		{
		}
		private object Restor_lock = new object();

		/// <summary>int ToVol()メソッドです。
		/// ユーザはインターがインターフェイスを介して5段階で音量を調整できます。
		/// その調整される音量から0-255の音量にキャストします。
		/// </summary>
		/// <param name="ui"> ユーザが使うインターフェイスで調整した音量です。</param>
		/// <returns> 0-255で変換された音量がint型でかえってきます。</returns>
		public static int ToVol(int ui)
		{
			// Maps UI steps to 0-255 in steps of 51 and clamps the result. Step 5 gives 255, step
			// 6 (SND_UIVOL_MAX) is clamped to 255, and negatives give 0.
			int r = ui * 51;
			if(r < 0)
			{
				r = 0;
			}

			if(r > byte.MaxValue) // 255
			{
				r = byte.MaxValue;
			}
			return r;
		}

		/// <summary>void SetVol()メソッドです。
		/// サウンドデータの音量を設定するメソッドです。
		/// </summary>
		/// <param name="i"> 特定のメディアを再生するために使う変数です。</param>
		/// <param name="vol"> 音量を設定する変数です。</param>
		private void SetVol(int i, int vol) 
		{
			// Values outside 0-255 are ignored and change nothing.
			if((vol < 0) || (vol > byte.MaxValue)) // 0～255
			{
				return;
			}

			lock (SetVol_lock1) 
			{
				// The player is only updated when the value changes. Channel 1 is SE and channel 0
				// is BGM, and a volume of 0 also mutes the channel. The initial -1 makes the first
				// valid call always apply.
				if(i == SOUND_SE && nowVolSe != vol) {
					nowVolSe = vol;

					SoundPlayer.GetInstance().SetVolume(1, nowVolSe);
					SoundPlayer.GetInstance().SetMute(1, nowVolSe == 0);							
					SoundPlayer.GetInstance().ReflectVolumeAndMute();
				}

				if(i == SOUND_BGM && nowVolBgm != vol) {
					nowVolBgm = vol;

					SoundPlayer.GetInstance().SetVolume(0, nowVolBgm);
					SoundPlayer.GetInstance().SetMute(0, nowVolBgm == 0);							
					SoundPlayer.GetInstance().ReflectVolumeAndMute();
				}
			}
		}
		private object SetVol_lock1 = new object();
		private object SetVol_lock = new object();

		/// <summary>void Stop()メソッドです。
		/// サウンドを停止させる。
		/// </summary>
		/// <param name="i"> サウンドデータの種類。0=SE、1=BGM。</param>
		public void Stop(int i)
		{
		}
		private object Stop_lock = new object();
		private object Stop_lock1 = new object();

		/// <summary>void Pause()メソッドです。
		/// サウンドを一時停止をさせる。
		/// </summary>
		/// <param name="i"> サウンドデータの種類。0=SE、1=BGM。</param>
		public void Pause(int i)
		{
		}
		private object Pause_lock1 = new object();

		/// <summary> void Restart()メソッドです。
		/// サウンドの再生を再開させる。
		/// </summary>
		/// <param name="i"> サウンドデータの種類。0=SE、1=BGM。</param>
		public void Restart(int i)
		{
		}
		private object Restart_lock1 = new object();

		/// <summary>bool Play()メソッドです。
		/// マルチスレッド内部で音楽を再生させます。
		/// </summary>
		/// <param name="audio"> </param>
		/// <param name="sound"> </param>
		/// <returns> </returns>
		public static bool Play(SoundBase audio, AudioClip sound)
		{
			lock (Play_lock)
			{
				return false; //ok
			}
		}
		private static object Play_lock = new object();

		/// <summary>void Stop()メソッドです。
		/// サウンドを停止する。
		/// </summary>
		/// <param name="audio"> オーディオの管理クラスです。</param>
		public static void Stop(SoundBase audio)
		{
		}
		
		/// <summary>void Pause()メソッドです。
		/// サウンドを一時停止する。
		/// </summary>
		/// <param name="audio"> オーディオの管理クラスです。</param>
		public static void Pause(SoundBase audio)
		{
			lock (Pause_lock)
			{
                try
                {
                    // Pausing is done through Stop, and any exception it throws is swallowed.
                    audio.Stop();
				}
				catch(Exception e)
				{
				}
            }
		}
		private static object Pause_lock = new object();

		/// <summary> void Restart()メソッドです。
		/// サウンドの再生を再開する。
		/// </summary>
		/// <param name="audio"> オーディオの管理クラスです。</param>
		public static void Restart(SoundBase audio)
		{
			lock (Restart_lock)
			{
                try {
                } catch(Exception e) {
                }
            }
		}
		private static object Restart_lock = new object();

		public int GetNowVolBgm() 
		{
			return nowVolBgm;
		}

		public int GetNowVolSe()
		{
			return nowVolSe;
		}

		public int GetNowPlayBgmNum()
		{
			return nowPlayBgmNum;
		}
	}
}
