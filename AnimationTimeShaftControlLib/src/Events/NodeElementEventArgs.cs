/*
 * Passes one NodeElement to event handlers with a Cancel flag; the element is set only in the
 * constructor, and the flag starts false until a handler sets it.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	public class NodeElementEventArgs : EventArgs
	{
		/// <summary>
		/// 当前的NodeElement
		/// </summary>
		private NodeElement currentNodeElement;
		private bool cancel;

		public NodeElementEventArgs(NodeElement nodeElement)
		{
			currentNodeElement = nodeElement;
		}

		public NodeElement NodeElement { get { return currentNodeElement; } }

		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
}
