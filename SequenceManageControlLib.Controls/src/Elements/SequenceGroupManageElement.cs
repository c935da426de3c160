/*
 * Mirrors one timeline sequence group as a row under its player group row, and owns the sequence
 * rows inside it. The list control adds it through the player group row, then adds each sequence
 * with AddSequenceManageElement, which re-sorts the rows into the timeline's order after every
 * insert. Clicks, header presses and file drags on the row go to the timeline or to the list
 * control's events, with this group as the target. Selection changes arrive as UpdateAllControl,
 * which also refreshes every sequence row. Uninit releases the sequence rows before its own
 * control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AnimationTimeShaftControlLib.Elements;
using SequenceManageControlLib.Controls;
using SequenceManageControlLib.Utils;

namespace SequenceManageControlLib.Elements
{
    /// <summary>
    /// 时间轴上一个序列组在管理面板中的行: 颜色、名称、添加节点/关键帧和展开按钮, 其下是序列
    /// </summary>
    public class SequenceGroupManageElement
    {
        PlayerGroupManageElement currentPlayerGroupManageElement;
        SequenceGroupElement currentSequenceGroupElement;
        SequenceGroupManageControl currentControl;
        /// <summary>
        /// Sequence rows keyed by sequence ID. Lookup, removal and sorting all use this key.
        /// </summary>
        Dictionary<int, SequenceManageElement> sequenceManageElementData = new Dictionary<int, SequenceManageElement>();

        public SequenceGroupManageElement(PlayerGroupManageElement playerGroupManageElement, SequenceGroupElement sequenceGroupElement)
        {
            currentPlayerGroupManageElement = playerGroupManageElement;
            currentSequenceGroupElement = sequenceGroupElement;
            currentControl = new SequenceGroupManageControl(this);
            currentControl.headerDockPanel.Height = GenericSetting.SequenceGroupHeaderHeight;
            // The width of the colour strip is fixed here rather than taken from the settings.
            currentControl.SequenceGroupColorLabel.Width = 12;
            currentControl.addNodeImage.Source = GraphSetting.AddNodeImageSource;
            currentControl.addKeyFrameImage.Source = GraphSetting.AddKeyFrameImageSource;
            BindEvent();
            UpdateControl();
        }

        public string Name { get { return currentSequenceGroupElement.Name; } }
        public Color BackColor { get { return currentSequenceGroupElement.BackColor; } }
        public SequenceGroupElement CurrentSequenceGroupElement { get { return currentSequenceGroupElement; } }
        public SequenceGroupManageControl CurrentControl { get { return currentControl; } }
        /// <summary>
        /// Reached through the parent player group row, so every row in the tree uses the same list
        /// control and timeline.
        /// </summary>
        internal SequenceManageListControl CurrentListControl { get { return currentPlayerGroupManageElement.CurrentListControl; } }

        void BindEvent()
        {
            currentControl.AddNodeButton.Click += addNodeButton_Click;
            currentControl.AddKeyFrameButton.Click += addKeyFrameButton_Click;
            currentControl.DisplaySequenceButton.Click += displaySequenceButton_Click;
            currentControl.headerDockPanel.MouseLeftButtonDown += header_MouseLeftButtonDown;
            currentControl.MouseEnter += control_MouseChanged;
            currentControl.MouseLeave += control_MouseChanged;
            currentControl.DragEnter += control_DragEnter;
            currentControl.Drop += control_Drop;
        }

        void addNodeButton_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the player group row, this button needs no timeline selection: it always
            // names this group.
            CurrentListControl.InvokeAddNodeButtonClick(currentSequenceGroupElement);
        }

        void addKeyFrameButton_Click(object sender, RoutedEventArgs e)
        {
            CurrentListControl.InvokeAddKeyFrameButtonClick(currentSequenceGroupElement);
        }

        void displaySequenceButton_Click(object sender, RoutedEventArgs e)
        {
            currentSequenceGroupElement.Expanded = !currentSequenceGroupElement.Expanded;
            currentControl.UpdateDisplaySequenceImage();
        }

        void header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // As with the player group header, the highlight comes back later through the
            // timeline's selection event.
            CurrentListControl.CurrentAnimationTimeShaftControl.SelectSequenceGroupElement(currentSequenceGroupElement.ID);
        }

        void control_MouseChanged(object sender, MouseEventArgs e)
        {
            currentControl.UpdateHeader();
        }

        /// <summary>
        /// 拖到序列组上的文件交给时间轴, 帧取时间轴当前帧
        /// </summary>
        void control_DragEnter(object sender, DragEventArgs e)
        {
            // DragEnter and Drop bubble up from the sequence rows inside this group, and those
            // rows set Handled after passing the drag on. This check keeps the timeline from
            // receiving the same drag twice.
            if (e.Handled)
                return;
            // The target frame is the timeline's current frame, not one taken from the pointer
            // position.
            CurrentListControl.CurrentAnimationTimeShaftControl.InvokeOnElementDragEnter(currentSequenceGroupElement, CurrentListControl.CurrentAnimationTimeShaftControl.TimeShaftFrame, e);
            // Marked handled so any container above this row sees the drag as already passed on.
            e.Handled = true;
        }

        void control_Drop(object sender, DragEventArgs e)
        {
            if (e.Handled)
                return;
            // Same guard as for DragEnter, so a drop on a sequence row is forwarded only once.
            CurrentListControl.CurrentAnimationTimeShaftControl.InvokeOnElementDragDrop(currentSequenceGroupElement, CurrentListControl.CurrentAnimationTimeShaftControl.TimeShaftFrame, e);
            e.Handled = true;
        }

        internal void UpdateControl()
        {
            currentControl.UpdateHeader();
            currentControl.UpdateBorder();
            currentControl.UpdateHeaderName();
            currentControl.UpdateDisplayBackColor();
            currentControl.UpdateDisplaySequenceImage();
            // Collapsed rather than Hidden (player groups use Hidden), so a hidden sequence group
            // gives up its height.
            currentControl.Visibility = currentSequenceGroupElement.Visible ? Visibility.Visible : Visibility.Collapsed;
        }

        internal void UpdateAllControl()
        {
            UpdateControl();
            // Sequence rows get UpdateControl, which also refreshes their parameter rows.
            foreach (SequenceManageElement v in sequenceManageElementData.Values)
                v.UpdateControl();
        }

        internal SequenceManageElement AddSequenceManageElement(SequenceElement sequenceElement)
        {
            SequenceManageElement element = new SequenceManageElement(this, sequenceElement);
            sequenceManageElementData[sequenceElement.ID] = element;
            currentControl.AddSequenceManageControl(element.CurrentSequenceManageControl);
            // Sorting runs after every insert, so adding n sequences one at a time sorts n times.
            SortSequenceManageElement();
            return element;
        }

        internal void RemoveSequenceManageElement(SequenceElement sequenceElement)
        {
            SequenceManageElement element = GetSequenceManageElement(sequenceElement.ID);
            if (element == null)
                return;
            sequenceManageElementData.Remove(sequenceElement.ID);
            // The row's control is removed here. The child's Uninit only clears its parameter
            // rows.
            currentControl.RemoveSequenceManageControl(element.CurrentSequenceManageControl);
            element.Uninit();
        }

        internal SequenceManageElement GetSequenceManageElement(int sequenceID)
        {
            SequenceManageElement element;
            sequenceManageElementData.TryGetValue(sequenceID, out element);
            return element;
        }

        /// <summary>
        /// 与时间轴的序列行同序: 先类型ID, 再ID
        /// </summary>
        void SortSequenceManageElement()
        {
            List<SequenceManageElement> sequenceManageElementGroup = new List<SequenceManageElement>();
            // Walks the timeline's own sorted list and keeps only sequences that already have a
            // row. For example, if the timeline order is B, A, C and rows exist only for A and C,
            // the result is A, C.
            foreach (SequenceElement sequenceElement in currentSequenceGroupElement.GetSortedSequenceElementGroup())
            {
                SequenceManageElement element = GetSequenceManageElement(sequenceElement.ID);
                if (element != null)
                    sequenceManageElementGroup.Add(element);
            }
            // Hands the ordered rows to the control, which arranges its children to match.
            currentControl.SortSequenceManageControl(sequenceManageElementGroup);
        }

        internal void Uninit()
        {
            // Children are released first, then the dictionary is emptied, and this row's control
            // goes last.
            foreach (SequenceManageElement v in sequenceManageElementData.Values)
                v.Uninit();
            sequenceManageElementData.Clear();
            currentControl.Uninit();
        }
    }
}
