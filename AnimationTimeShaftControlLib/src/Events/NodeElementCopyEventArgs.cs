/*
 * Describes a copy of a SequenceGroupElement together with the frame offset given with it; both
 * values are set in the constructor and exposed only through getters.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	public class NodeElementCopyEventArgs : EventArgs
	{
		private int frameOffset;
		private SequenceGroupElement currentSequenceGroupElement;
		public NodeElementCopyEventArgs(SequenceGroupElement sequenceGroupElement, int frameOffset)
		{
			currentSequenceGroupElement = sequenceGroupElement;
			this.frameOffset = frameOffset;
		}

		public SequenceGroupElement SequenceGroupElement { get { return currentSequenceGroupElement; } }

		public int FrameOffset { get { return frameOffset; } }
	}
}
