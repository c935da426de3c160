/*
 * Carries an original NodeElement and a new one for a split event, both set once in the
 * constructor and readable only through getters.
 */
using AnimationTimeShaftControlLib.Elements;
using System;

namespace AnimationTimeShaftControlLib.Events
{
	public class NodeElementSplitEventArgs : EventArgs
	{
		private readonly NodeElement originNode;
		private readonly NodeElement newNode;

		public NodeElementSplitEventArgs(NodeElement originNode, NodeElement newNode)
		{
			this.originNode = originNode;
			this.newNode = newNode;
		}

		public NodeElement OriginNode
		{
			get
			{
				return originNode;
			}
		}
		public NodeElement NewNode
		{
			get
			{
				return newNode;
			}
		}
	}
}
