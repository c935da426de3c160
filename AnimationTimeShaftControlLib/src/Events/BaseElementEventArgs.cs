/*
 * Carries the element an event is about, together with a Cancel flag that handlers may set.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	/// <summary>
	/// 基础元素事件参数
	/// </summary>
	public class BaseElementEventArgs : EventArgs
	{
		private readonly BaseElement currentElement;
		private bool cancel;

		public BaseElementEventArgs(BaseElement baseElement)
		{
			currentElement = baseElement;
		}

		public BaseElement CurrentElement { get { return currentElement; } }

		/// <summary>
		/// Starts false; only a handler setting it changes it.
		/// </summary>
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
}
