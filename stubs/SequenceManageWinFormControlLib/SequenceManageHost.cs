// Stands in for the WPF side of SequenceManageWinFormControlLib.SequenceManageControl: an ElementHost filling the
// pane with the sequence list, whose button and key events are passed on as the pane's events.
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using AnimationTimeShaftControlLib.Events;
using SequenceManageControlLib.Controls;

namespace SequenceManageWinFormControlLib
{
    /// <summary>
    /// Fills the pane with an ElementHost holding the sequence list, relays the list's three events
    /// through the pane's Invoke methods and binds the list to a timeline's
    /// CurrentAnimationTimeShaftControl.
    /// </summary>
    internal class SequenceManageHost
    {
        private SequenceManageControl currentControl;
        private ElementHost elementHost = new ElementHost();
        private SequenceManageListControl sequenceManageListControl = new SequenceManageListControl();

        public SequenceManageHost(SequenceManageControl sequenceManageControl)
        {
            currentControl = sequenceManageControl;
            elementHost.Dock = DockStyle.Fill;
            elementHost.Child = sequenceManageListControl;
            currentControl.Controls.Add(elementHost);
            // 标题在上, 列表填满其余部分
            elementHost.BringToFront();

            sequenceManageListControl.AddNodeButtonClick += listControl_AddNodeButtonClick;
            sequenceManageListControl.AddKeyFrameButtonClick += listControl_AddKeyFrameButtonClick;
            sequenceManageListControl.EditorKeyUp += listControl_EditorKeyUp;
        }

        public void Bind(AnimationTimeShaftWinFormControl.AnimationTimeShaftControl animationTimeShaftControl)
        {
            sequenceManageListControl.Bind(animationTimeShaftControl.CurrentAnimationTimeShaftControl);
        }

        private void listControl_AddNodeButtonClick(object sender, SequenceGroupElementEventArgs e)
        {
            currentControl.InvokeOnAddNode(e);
        }

        private void listControl_AddKeyFrameButtonClick(object sender, BaseElementEventArgs e)
        {
            currentControl.InvokeOnAddKeyFrame(e);
        }

        private void listControl_EditorKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            currentControl.InvokeOnEditorKeyUp(e);
        }
    }
}
