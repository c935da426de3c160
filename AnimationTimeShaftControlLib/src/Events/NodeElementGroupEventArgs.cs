/*
 * Wraps a list of NodeElement objects for handlers; the list reference is stored as given, so the
 * raiser and the handlers share one list.
 */
using AnimationTimeShaftControlLib.Elements;
using System;
using System.Collections.Generic;

namespace AnimationTimeShaftControlLib.Events
{
	public class NodeElementGroupEventArgs : EventArgs
	{
		private List<NodeElement> currentNodeElementGroup;

		public NodeElementGroupEventArgs(List<NodeElement> nodeElementGroup)
		{
			currentNodeElementGroup = nodeElementGroup;
		}

		public List<NodeElement> NodeElementGroup { get { return currentNodeElementGroup; } }
	}
}
