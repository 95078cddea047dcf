// Stand-in for the framework's sound clip (bririlin.unity.snd.Sound): a silent clip of a bank, with its state.
namespace bririlin.unity.snd
{
	public class Sound
	{
		public const int STATE_STOP = 0;
		public const int STATE_PLAYING = 2;

		private readonly int index_;
		private int loop_;
		private int type_;
		private int state_;

		public Sound(int index)
		{
			index_ = index;
		}

		public int GetIndex()
		{
			return index_;
		}

		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		public int GetLoop()
		{
			return loop_;
		}

		public void SetSoundType(int type)
		{
			type_ = type;
		}

		public int GetSoundType()
		{
			return type_;
		}

		/// <summary>再生状態：無音の素材は長さ0なので、ループ再生のほかはすぐ止まる</summary>
		public int GetState()
		{
			return state_;
		}

		internal void Started()
		{
			state_ = loop_ != 0 ? STATE_PLAYING : STATE_STOP;
		}

		public void Stop()
		{
			state_ = STATE_STOP;
		}
	}
}
