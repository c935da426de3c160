/*
 * Carries a SequenceElement, an optional parameter name and a Cancel flag for events about that
 * element.
 */
using System;
using AnimationTimeShaftControlLib.Elements;

namespace AnimationTimeShaftControlLib.Events
{
	public class SequenceElementEventArgs : EventArgs
	{
		/// <summary>
		/// 当前的SequenceElement
		/// </summary>
		private readonly SequenceElement currentSequenceElement;

		/// <summary>
		/// 当前的修改参数名
		/// </summary>
		private readonly string currentParameterName;

		private bool cancel;

		/// <summary>
		/// Delegates to the two-argument constructor with a null name, so ParameterName is null for
		/// args built this way.
		/// </summary>
		public SequenceElementEventArgs(SequenceElement sequenceElement)
			: this(sequenceElement, null)
		{

		}

		public SequenceElementEventArgs(SequenceElement sequenceElement, string parameterName)
		{
			currentSequenceElement = sequenceElement;
			currentParameterName = parameterName;
		}

		public SequenceElement SequenceElement { get { return currentSequenceElement; } }

		public string ParameterName { get { return currentParameterName; } }

		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
}
