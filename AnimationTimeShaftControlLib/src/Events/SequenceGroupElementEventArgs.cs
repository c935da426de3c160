/*
 * Passes a SequenceGroupElement to handlers with a Cancel flag that starts false; the element is
 * assigned only in the constructor and exposed read-only.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	public class SequenceGroupElementEventArgs : EventArgs
	{
		/// <summary>
		/// 当前的SequenceGroupElement
		/// </summary>
		private SequenceGroupElement currentSequenceGroupElement;
		private bool cancel;
		public SequenceGroupElementEventArgs(SequenceGroupElement sequenceGroupElement)
		{
			currentSequenceGroupElement = sequenceGroupElement;
		}

		public SequenceGroupElement SequenceGroupElement { get { return currentSequenceGroupElement; } }

		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
}
