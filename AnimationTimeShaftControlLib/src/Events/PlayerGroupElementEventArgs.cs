/*
 * Passes a PlayerGroupElement to handlers with a Cancel flag; the element field is not readonly
 * but is still assigned only in the constructor.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	public class PlayerGroupElementEventArgs : EventArgs
	{
		/// <summary>
		/// 当前的PlayerGroupElement
		/// </summary>
		private PlayerGroupElement currentPlayerGroupElement;
		private bool cancel;

		public PlayerGroupElementEventArgs(PlayerGroupElement playerGroupElement)
		{
			currentPlayerGroupElement = playerGroupElement;
		}

		public PlayerGroupElement PlayerGroupElement { get { return currentPlayerGroupElement; } }

		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
}
