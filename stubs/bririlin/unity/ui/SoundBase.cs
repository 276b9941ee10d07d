// Stand-in for the framework's sound (one clip of a sound archive): no audio, only its state.
namespace bririlin.unity.ui
{
	public class SoundBase
	{
		public const int STATE_STOP = 0;
		public const int STATE_PLAYING = 2;

		private readonly string name_;
		private int type_;
		private int loop_;
		private volatile int state_ = STATE_STOP;

		public SoundBase(string name)
		{
			name_ = name;
		}

		public string GetName()
		{
			return name_;
		}

		/// <summary>
		/// The volume channel (SoundPlayer.SetVolume type) the sound plays on.
		/// </summary>
		public void SetSoundType(int type)
		{
			type_ = type;
		}

		public int GetSoundType()
		{
			return type_;
		}

		/// <summary>
		/// Times to repeat; -1 loops until stopped.
		/// </summary>
		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		public int GetLoop()
		{
			return loop_;
		}

		/// <summary>
		/// 2 while playing, 0 when stopped.
		/// </summary>
		public int GetState()
		{
			return state_;
		}

		public void Stop()
		{
			state_ = STATE_STOP;
		}

		internal void SetPlaying()
		{
			state_ = STATE_PLAYING;
		}

		public override string ToString()
		{
			return name_;
		}
	}
}
