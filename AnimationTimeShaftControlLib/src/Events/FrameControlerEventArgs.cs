/*
 * Passes one FrameControler to handlers with a Cancel flag that starts false and that handlers may
 * set for the raising code to read.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	public class FrameControlerEventArgs : EventArgs
	{
		private readonly FrameControler currentFrameControler;
		private bool cancel;

		public FrameControlerEventArgs(FrameControler frameControler)
		{
			currentFrameControler = frameControler;
		}

		public FrameControler FrameControler
		{
			get
			{
				return currentFrameControler;
			}
		}

		public bool Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				cancel = value;
			}
		}
	}
}
