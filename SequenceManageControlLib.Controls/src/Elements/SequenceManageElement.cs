/*
 * Mirrors one timeline sequence as a row and owns one parameter row per node of that sequence.
 * Parameter rows are built in the constructor before the control. RefreshParameter rebuilds them
 * whenever the list control reports a node added, removed or renamed. Double-clicking the header
 * toggles ParameterVisible. Pressing a parameter header selects that node on the timeline, and
 * pressing the row selects its group and then the sequence. Drags and drops go to the timeline
 * with the current frame, and Uninit removes the parameter rows from the control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using AnimationTimeShaftControlLib.Elements;
using SequenceManageControlLib.Controls;
using SequenceManageControlLib.Events;

namespace SequenceManageControlLib.Elements
{
    /// <summary>
    /// 时间轴上一个序列在管理面板中的行; 展开时每个节点一行参数
    /// </summary>
    public class SequenceManageElement
    {
        SequenceGroupManageElement currentSequenceGroupManageElement;
        SequenceElement currentSequenceElement;
        SequenceManageControl currentSequenceManageControl;
        /// <summary>
        /// Parameter rows keyed by node ID. The public property returns this same dictionary, so
        /// changes made through it change this row's set.
        /// </summary>
        Dictionary<int, SequenceParameterManageElement> sequenceParameterElementData = new Dictionary<int, SequenceParameterManageElement>();

        public SequenceManageElement(SequenceGroupManageElement sequenceGroupManageElement, SequenceElement sequenceElement)
        {
            currentSequenceGroupManageElement = sequenceGroupManageElement;
            currentSequenceElement = sequenceElement;
            // 参数行先建好, 控件初始化时加入
            foreach (NodeElement nodeElement in sequenceElement.NodeElementData.Values)
                sequenceParameterElementData[nodeElement.ID] = new SequenceParameterManageElement(this, nodeElement);
            currentSequenceManageControl = new SequenceManageControl(this);
            BindEvent();
            // Also refreshes every parameter row built just above.
            UpdateControl();
        }

        public string Name { get { return currentSequenceElement.Name; } }
        public SequenceElement CurrentSequenceElement { get { return currentSequenceElement; } }
        public SequenceManageControl CurrentSequenceManageControl { get { return currentSequenceManageControl; } }
        public Dictionary<int, SequenceParameterManageElement> SequenceParameterElementData { get { return sequenceParameterElementData; } }
        internal SequenceManageListControl CurrentListControl { get { return currentSequenceGroupManageElement.CurrentListControl; } }

        void BindEvent()
        {
            currentSequenceManageControl.HeaderMouseDoubleClick += control_HeaderMouseDoubleClick;
            currentSequenceManageControl.ParameterHeaderMouseLeftButtonDown += control_ParameterHeaderMouseLeftButtonDown;
            currentSequenceManageControl.MouseLeftButtonDown += control_MouseLeftButtonDown;
            currentSequenceManageControl.MouseEnter += control_MouseChanged;
            currentSequenceManageControl.MouseLeave += control_MouseChanged;
            currentSequenceManageControl.DragEnter += control_DragEnter;
            currentSequenceManageControl.Drop += control_Drop;
        }

        /// <summary>
        /// 双击头部展开或收起参数行
        /// </summary>
        void control_HeaderMouseDoubleClick(object sender, System.EventArgs e)
        {
            // The flag is stored on the timeline's SequenceElement, so it is kept when
            // RefreshParameter rebuilds the parameter rows.
            currentSequenceElement.ParameterVisible = !currentSequenceElement.ParameterVisible;
            currentSequenceManageControl.UpdateParameterVisible();
        }

        void control_ParameterHeaderMouseLeftButtonDown(object sender, SequenceParameterManageElementEventArgs e)
        {
            // The control reports which parameter row was pressed; its node's ID is what the
            // timeline selects.
            CurrentListControl.CurrentAnimationTimeShaftControl.SelectNodeElement(e.SequenceParameterManageElement.CurrentNodeElement.ID);
        }

        void control_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The group is selected before the sequence. Each selection event the timeline raises
            // makes the list control refresh every row.
            CurrentListControl.CurrentAnimationTimeShaftControl.SelectSequenceGroupElement(currentSequenceElement.SequenceGroupElement.ID);
            CurrentListControl.CurrentAnimationTimeShaftControl.SelectSequenceElement(currentSequenceElement.ID);
        }

        void control_MouseChanged(object sender, MouseEventArgs e)
        {
            currentSequenceManageControl.UpdateHeader();
        }

        void control_DragEnter(object sender, DragEventArgs e)
        {
            // Nothing inside this row forwards drags as far as this element goes. The check skips
            // a drag that something below has already handled.
            if (e.Handled)
                return;
            CurrentListControl.CurrentAnimationTimeShaftControl.InvokeOnElementDragEnter(currentSequenceElement, CurrentListControl.CurrentAnimationTimeShaftControl.TimeShaftFrame, e);
            // Setting Handled is what makes the enclosing sequence group row skip the same drag as
            // it bubbles up.
            e.Handled = true;
        }

        void control_Drop(object sender, DragEventArgs e)
        {
            if (e.Handled)
                return;
            CurrentListControl.CurrentAnimationTimeShaftControl.InvokeOnElementDragDrop(currentSequenceElement, CurrentListControl.CurrentAnimationTimeShaftControl.TimeShaftFrame, e);
            e.Handled = true;
        }

        internal void UpdateControl()
        {
            currentSequenceManageControl.UpdateHeader();
            currentSequenceManageControl.UpdateBorder();
            currentSequenceManageControl.UpdateHeaderName();
            // Collapsed, so a hidden sequence takes no height in its group.
            currentSequenceManageControl.Visibility = currentSequenceElement.Visible ? Visibility.Visible : Visibility.Collapsed;
            currentSequenceManageControl.UpdateParameterVisible();
            foreach (SequenceParameterManageElement v in sequenceParameterElementData.Values)
                v.UpdateControl();
        }

        /// <summary>
        /// 节点增删或改名后重建参数行
        /// </summary>
        internal void RefreshParameter()
        {
            // Full rebuild: the old parameter controls are removed, the dictionary is emptied,
            // then one new row is made per node.
            foreach (SequenceParameterManageElement v in sequenceParameterElementData.Values)
                currentSequenceManageControl.RemoveParameter(v.CurrentControl);
            sequenceParameterElementData.Clear();
            foreach (NodeElement nodeElement in currentSequenceElement.NodeElementData.Values)
            {
                // A node whose Uninited flag is set gets no row, even though it is still listed in
                // NodeElementData.
                if (nodeElement.Uninited)
                    continue;
                SequenceParameterManageElement element = new SequenceParameterManageElement(this, nodeElement);
                sequenceParameterElementData[nodeElement.ID] = element;
                currentSequenceManageControl.AddParameter(element.CurrentControl);
            }
            // Reapplies the expanded or collapsed state to the new parameter rows.
            currentSequenceManageControl.UpdateParameterVisible();
        }

        internal void Uninit()
        {
            // Only parameter controls are removed here. The sequence group row removes this row's
            // own control.
            foreach (SequenceParameterManageElement v in sequenceParameterElementData.Values)
                currentSequenceManageControl.RemoveParameter(v.CurrentControl);
            sequenceParameterElementData.Clear();
        }
    }
}
