/*
 * Holds one node's parameter row: the node it shows and the control built for it with a back
 * reference to this element. The owning sequence row creates it and calls UpdateControl on each
 * refresh.
 */
using AnimationTimeShaftControlLib.Elements;
using SequenceManageControlLib.Controls;

namespace SequenceManageControlLib.Elements
{
    /// <summary>
    /// 展开的序列中一个节点的参数行
    /// </summary>
    public class SequenceParameterManageElement
    {
        SequenceManageElement currentSequenceManageElement;
        NodeElement currentNodeElement;
        SequenceParameterManageControl currentControl;

        public SequenceParameterManageElement(SequenceManageElement sequenceManageElement, NodeElement nodeElement)
        {
            currentSequenceManageElement = sequenceManageElement;
            currentNodeElement = nodeElement;
            currentControl = new SequenceParameterManageControl(this);
            // Draws the first state before the parent adds the control.
            UpdateControl();
        }

        public string Name { get { return currentNodeElement.Name; } }
        public NodeElement CurrentNodeElement { get { return currentNodeElement; } }
        public SequenceParameterManageControl CurrentControl { get { return currentControl; } }

        internal void UpdateControl()
        {
            currentControl.UpdateHeader();
            currentControl.UpdateBorder();
            currentControl.UpdateHeaderName();
        }
    }
}
