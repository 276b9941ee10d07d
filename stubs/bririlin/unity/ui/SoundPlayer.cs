// Stand-in for the framework's sound player: plays nothing, keeps what plays and at what volume.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

		private readonly List<SoundBase> played_ = new List<SoundBase>();
		private readonly Dictionary<int, int> volume_ = new Dictionary<int, int>();
		private readonly Dictionary<int, bool> mute_ = new Dictionary<int, bool>();
		private readonly Dictionary<int, int> applied_ = new Dictionary<int, int>();

		public static SoundPlayer GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		/// <summary>
		/// Plays sound: a looping one (loop -1) plays until stopped; any other is over at once
		/// (no time passes for audio here), but is kept in GetPlayed too.
		/// </summary>
		public void Play(SoundBase sound)
		{
			if (sound.GetLoop() < 0)
			{
				sound.SetPlaying();
			}
			lock (played_)
			{
				played_.Add(sound);
			}
		}

		/// <summary>
		/// Volume of channel type, taking effect at ReflectVolumeAndMute.
		/// </summary>
		public void SetVolume(int type, int volume)
		{
			volume_[type] = volume;
		}

		public void SetMute(int type, bool mute)
		{
			mute_[type] = mute;
		}

		/// <summary>
		/// Applies the volumes and mutes set so far.
		/// </summary>
		public void ReflectVolumeAndMute()
		{
			foreach (KeyValuePair<int, int> v in volume_)
			{
				bool m;
				applied_[v.Key] = mute_.TryGetValue(v.Key, out m) && m ? 0 : v.Value;
			}
			foreach (KeyValuePair<int, bool> m in mute_)
			{
				if (m.Value)
				{
					applied_[m.Key] = 0;
				}
			}
		}

		// ---- host/test side ----

		/// <summary>
		/// The volume channel type plays at now (0 when muted; -1 before any was applied).
		/// </summary>
		public int GetAppliedVolume(int type)
		{
			int v;
			return applied_.TryGetValue(type, out v) ? v : -1;
		}

		/// <summary>
		/// The sounds playing now.
		/// </summary>
		public List<SoundBase> GetPlaying()
		{
			List<SoundBase> playing = new List<SoundBase>();
			lock (played_)
			{
				foreach (SoundBase s in played_)
				{
					if (s.GetState() == SoundBase.STATE_PLAYING && !playing.Contains(s))
					{
						playing.Add(s);
					}
				}
			}
			return playing;
		}
	}
}
