// Stand-in for the device's sound player (bririlin.unity.ui.SoundPlayer): records what plays and at which volume.
using System.Collections.Generic;
using bririlin.unity.snd;

namespace bririlin.unity.ui
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

		private readonly int[] volume_ = new int[] { 255, 255 };
		private readonly bool[] mute_ = new bool[2];
		private readonly int[] reflectedVolume_ = new int[] { 255, 255 };
		private readonly List<string> played_ = new List<string>();

		public static SoundPlayer GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		public void SetVolume(int type, int volume)
		{
			volume_[type] = volume;
		}

		public void SetMute(int type, bool mute)
		{
			mute_[type] = mute;
		}

		/// <summary>音量とミュートを再生中・これからの音に反映する</summary>
		public void ReflectVolumeAndMute()
		{
			for (int i = 0; i < volume_.Length; i++)
			{
				reflectedVolume_[i] = mute_[i] ? 0 : volume_[i];
			}
		}

		public void Play(Sound sound)
		{
			int type = sound.GetSoundType();
			lock (played_)
			{
				played_.Add("sound " + sound.GetIndex() + " type " + type + " volume " + reflectedVolume_[type] + (sound.GetLoop() != 0 ? " loop" : string.Empty));
			}
			sound.Started();
		}

		/// <summary>これまでに鳴らした音（「sound 番号 type 種別 volume 音量」）</summary>
		public List<string> GetPlayed()
		{
			lock (played_)
			{
				return new List<string>(played_);
			}
		}
	}
}
