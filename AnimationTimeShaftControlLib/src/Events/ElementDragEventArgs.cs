/*
 * Packages a drag-and-drop event over the timeline: the dragged item as a plain object, the frame
 * it is over, and the WPF DragEventArgs it came from.
 */
using System;
using System.Windows;

namespace AnimationTimeShaftControlLib.Events
{
	public class ElementDragEventArgs : EventArgs
	{
		/// <summary>
		/// 拖动时的当前帧
		/// </summary>
		private readonly int frame;

		/// <summary>
		/// 拖动的素材
		/// </summary>
		private readonly object currentElement;

		/// <summary>
		/// Kept so handlers can reach the drag data and allowed effects of the underlying WPF
		/// event.
		/// </summary>
		private readonly DragEventArgs currentDragEventArgs;

		public ElementDragEventArgs(object element, int frame, DragEventArgs dragEventArgs)
		{
			currentElement = element;
			this.frame = frame;
			currentDragEventArgs = dragEventArgs;
		}

		public object Element { get { return currentElement; } }

		public int Frame { get { return frame; } }

		public DragEventArgs DragEventArgs { get { return currentDragEventArgs; } }
	}
}
