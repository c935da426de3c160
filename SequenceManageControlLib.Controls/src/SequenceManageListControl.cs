/*
 * Builds and maintains the panel of rows that mirror one timeline. Bind subscribes to the
 * timeline's add, remove, rename, visibility, colour, selection, node and scroll events. The
 * handlers find the matching row by player group ID, then sequence group ID, then sequence ID, and
 * add, remove or refresh it. Rows call back through the internal Invoke methods to raise
 * AddNodeButtonClick and AddKeyFrameButtonClick, and key releases on the panel are re-raised as
 * EditorKeyUp. Rows are created only from timeline events, so they exist only after Bind.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AnimationTimeShaftControlLib;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Events;
using SequenceManageControlLib.Elements;
using SequenceManageControlLib.Utils;

namespace SequenceManageControlLib.Controls
{
    /// <summary>
    /// 时间轴左侧的序列管理面板: 绑定一个时间轴, 按时间轴的增删事件建立玩家组、序列组、序列的行,
    /// 同步名称、显隐、颜色、选择和垂直滚动; 行上的操作转给时间轴
    /// </summary>
    public class SequenceManageListControl : UserControl
    {
        AnimationTimeShaftControl currentAnimationTimeShaftControl;
        ScrollViewer scrollViewer = new ScrollViewer();
        StackPanel playerGroupStackPanel = new StackPanel();
        /// <summary>
        /// Player group rows keyed by player group ID; every lookup starts here.
        /// </summary>
        Dictionary<int, PlayerGroupManageElement> playerGroupManageElementData = new Dictionary<int, PlayerGroupManageElement>();

        /// <summary>
        /// 序列组(或玩家组中选中的序列组)的添加节点按钮
        /// </summary>
        public event EventHandler<SequenceGroupElementEventArgs> AddNodeButtonClick;

        /// <summary>
        /// 添加关键帧按钮, 元素为序列组或玩家组
        /// </summary>
        public event EventHandler<BaseElementEventArgs> AddKeyFrameButtonClick;

        /// <summary>
        /// Raised for each KeyUp on this panel, with the panel as sender.
        /// </summary>
        public event EventHandler<KeyEventArgs> EditorKeyUp;

        public SequenceManageListControl()
        {
            // The vertical bar is hidden, and the offset is set from the timeline's scroll event
            // instead, so rows stay level with the timeline's rows.
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            scrollViewer.Content = playerGroupStackPanel;
            this.Content = scrollViewer;
            this.Background = GenericSetting.ControlBackgroundBrush;
            // Needed so the Focus call on mouse press can succeed and KeyUp reaches this control.
            this.Focusable = true;

            this.PreviewMouseDown += control_PreviewMouseDown;
            this.KeyUp += control_KeyUp;
        }

        public AnimationTimeShaftControl CurrentAnimationTimeShaftControl { get { return currentAnimationTimeShaftControl; } }

        #region 绑定
        public void Bind(AnimationTimeShaftControl animationTimeShaftControl)
        {
            // Stored before subscribing, so handlers and the rows they create can reach the
            // timeline through CurrentAnimationTimeShaftControl.
            currentAnimationTimeShaftControl = animationTimeShaftControl;
            animationTimeShaftControl.AfterPlayerGroupAdded += timeShaft_AfterPlayerGroupAdded;
            animationTimeShaftControl.AfterPlayerGroupRemoved += timeShaft_AfterPlayerGroupRemoved;
            // Name and visibility changes share one handler, which refreshes only the affected
            // player group row.
            animationTimeShaftControl.PlayerGroupNameChanged += timeShaft_PlayerGroupChanged;
            animationTimeShaftControl.PlayerGroupVisibleChanged += timeShaft_PlayerGroupChanged;
            // All four selection events (player group, sequence group, sequence, node) share one
            // handler that refreshes every row, because the previous selection may be anywhere.
            animationTimeShaftControl.SelectedPlayerGroupChanged += timeShaft_SelectionChanged;
            animationTimeShaftControl.AfterSequenceGroupAdded += timeShaft_AfterSequenceGroupAdded;
            animationTimeShaftControl.AfterSequenceGroupRemoved += timeShaft_AfterSequenceGroupRemoved;
            animationTimeShaftControl.SequenceGroupNameChanged += timeShaft_SequenceGroupChanged;
            animationTimeShaftControl.SequenceGroupBackColorChanged += timeShaft_SequenceGroupChanged;
            animationTimeShaftControl.SequenceGroupVisibleChanged += timeShaft_SequenceGroupChanged;
            animationTimeShaftControl.SelectedSequenceGroupChanged += timeShaft_SelectionChanged;
            animationTimeShaftControl.AfterSequenceAdded += timeShaft_AfterSequenceAdded;
            animationTimeShaftControl.AfterSequenceRemoved += timeShaft_AfterSequenceRemoved;
            animationTimeShaftControl.SequenceNameChanged += timeShaft_SequenceChanged;
            animationTimeShaftControl.SequenceVisibleChanged += timeShaft_SequenceChanged;
            animationTimeShaftControl.SelectedSequenceChanged += timeShaft_SelectionChanged;
            animationTimeShaftControl.AfterNodeSelected += timeShaft_SelectionChanged;
            // Node add, remove and rename all rebuild the parameter rows of the node's sequence.
            animationTimeShaftControl.AfterNodeAdded += timeShaft_NodeChanged;
            animationTimeShaftControl.AfterNodeRemoved += timeShaft_NodeChanged;
            animationTimeShaftControl.NodeNameChanged += timeShaft_NodeChanged;
            animationTimeShaftControl.VerticalScrollOffsetChanged += timeShaft_VerticalScrollOffsetChanged;
        }
        #endregion

        #region 查找
        PlayerGroupManageElement GetPlayerGroupManageElement(PlayerGroupElement playerGroupElement)
        {
            PlayerGroupManageElement element;
            playerGroupManageElementData.TryGetValue(playerGroupElement.ID, out element);
            return element;
        }

        SequenceGroupManageElement GetSequenceGroupManageElement(SequenceGroupElement sequenceGroupElement)
        {
            // A null group, or a group with no player group, yields null instead of throwing.
            if (sequenceGroupElement == null || sequenceGroupElement.PlayerGroupElement == null)
                return null;
            PlayerGroupManageElement element = GetPlayerGroupManageElement(sequenceGroupElement.PlayerGroupElement);
            // Two-level lookup: for sequence group 5 under player group 2, it reads
            // playerGroupManageElementData[2], then that row's entry 5.
            return element == null ? null : element.GetSequenceGroupManageElement(sequenceGroupElement.ID);
        }

        SequenceManageElement GetSequenceManageElement(SequenceElement sequenceElement)
        {
            // A null sequence yields null, as does a sequence whose group has no row.
            if (sequenceElement == null)
                return null;
            SequenceGroupManageElement element = GetSequenceGroupManageElement(sequenceElement.SequenceGroupElement);
            return element == null ? null : element.GetSequenceManageElement(sequenceElement.ID);
        }
        #endregion

        #region 时间轴事件
        void timeShaft_AfterPlayerGroupAdded(object sender, PlayerGroupElementEventArgs e)
        {
            PlayerGroupManageElement element = new PlayerGroupManageElement(this, e.PlayerGroupElement);
            playerGroupManageElementData[e.PlayerGroupElement.ID] = element;
            // The player group row goes into the stack first, so its sequence groups can be added
            // beneath it right away.
            playerGroupStackPanel.Children.Add(element.CurrentControl);
            // 读入存档时玩家组带着序列组一起加入
            foreach (SequenceGroupElement sequenceGroupElement in e.PlayerGroupElement.GetSequenceGroupElement(AllSequenceGroupElement))
                AddSequenceGroupManageElement(sequenceGroupElement);
        }

        /// <summary>
        /// Predicate for GetSequenceGroupElement that accepts every group.
        /// </summary>
        static bool AllSequenceGroupElement(SequenceGroupElement sequenceGroupElement)
        {
            return true;
        }

        void timeShaft_AfterPlayerGroupRemoved(object sender, PlayerGroupElementEventArgs e)
        {
            PlayerGroupManageElement element = GetPlayerGroupManageElement(e.PlayerGroupElement);
            if (element == null)
                return;
            // The entry and the control are removed first; Uninit then tears down the whole
            // subtree.
            playerGroupManageElementData.Remove(e.PlayerGroupElement.ID);
            playerGroupStackPanel.Children.Remove(element.CurrentControl);
            element.Uninit();
        }

        void timeShaft_PlayerGroupChanged(object sender, PlayerGroupElementEventArgs e)
        {
            PlayerGroupManageElement element = GetPlayerGroupManageElement(e.PlayerGroupElement);
            if (element != null)
                element.UpdateControl();
        }

        void timeShaft_AfterSequenceGroupAdded(object sender, SequenceGroupElementEventArgs e)
        {
            // Shares the path used when a player group arrives with its groups, so both build
            // sequence rows the same way.
            AddSequenceGroupManageElement(e.SequenceGroupElement);
        }

        void AddSequenceGroupManageElement(SequenceGroupElement sequenceGroupElement)
        {
            // A group whose player group has no row is ignored.
            PlayerGroupManageElement element = GetPlayerGroupManageElement(sequenceGroupElement.PlayerGroupElement);
            if (element == null)
                return;
            SequenceGroupManageElement sequenceGroupManageElement = element.AddSequenceGroupManageElement(sequenceGroupElement);
            // Every sequence already in the group gets a row, passed in the timeline's sorted
            // order.
            foreach (SequenceElement sequenceElement in sequenceGroupElement.GetSortedSequenceElementGroup())
                sequenceGroupManageElement.AddSequenceManageElement(sequenceElement);
        }

        void timeShaft_AfterSequenceGroupRemoved(object sender, SequenceGroupElementEventArgs e)
        {
            PlayerGroupManageElement element = GetPlayerGroupManageElement(e.SequenceGroupElement.PlayerGroupElement);
            if (element != null)
                element.RemoveSequenceGroupManageElement(e.SequenceGroupElement);
        }

        void timeShaft_SequenceGroupChanged(object sender, SequenceGroupElementEventArgs e)
        {
            SequenceGroupManageElement element = GetSequenceGroupManageElement(e.SequenceGroupElement);
            if (element != null)
                element.UpdateControl();
        }

        void timeShaft_AfterSequenceAdded(object sender, SequenceElementEventArgs e)
        {
            SequenceGroupManageElement element = GetSequenceGroupManageElement(e.SequenceElement.SequenceGroupElement);
            // The existence check stops a sequence that already got a row with its group from
            // being added a second time.
            if (element != null && element.GetSequenceManageElement(e.SequenceElement.ID) == null)
                element.AddSequenceManageElement(e.SequenceElement);
        }

        void timeShaft_AfterSequenceRemoved(object sender, SequenceElementEventArgs e)
        {
            SequenceGroupManageElement element = GetSequenceGroupManageElement(e.SequenceElement.SequenceGroupElement);
            if (element != null)
                element.RemoveSequenceManageElement(e.SequenceElement);
        }

        void timeShaft_SequenceChanged(object sender, SequenceElementEventArgs e)
        {
            SequenceManageElement element = GetSequenceManageElement(e.SequenceElement);
            if (element != null)
                element.UpdateControl();
        }

        void timeShaft_NodeChanged(object sender, NodeElementEventArgs e)
        {
            // The node's sequence decides which row rebuilds; if no row exists for it, nothing
            // happens.
            SequenceManageElement element = GetSequenceManageElement(e.NodeElement.CurrentSequenceElement);
            if (element != null)
                element.RefreshParameter();
        }

        void timeShaft_SelectionChanged(object sender, EventArgs e)
        {
            // Refreshes all player group, sequence group, sequence and parameter rows.
            foreach (PlayerGroupManageElement element in playerGroupManageElementData.Values)
                element.UpdateAllControl();
        }

        void timeShaft_VerticalScrollOffsetChanged(object sender, EventArgs e)
        {
            // Copies the timeline's offset, so scrolling the timeline scrolls this panel to the
            // same position.
            scrollViewer.ScrollToVerticalOffset(currentAnimationTimeShaftControl.VerticalScrollOffset);
        }
        #endregion

        #region 面板事件
        void control_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // PreviewMouseDown tunnels from the panel down, so a press on any child row also gives
            // this panel keyboard focus.
            Focus();
        }

        void control_KeyUp(object sender, KeyEventArgs e)
        {
            if (EditorKeyUp != null)
                EditorKeyUp(this, e);
        }

        internal void InvokeAddNodeButtonClick(SequenceGroupElement sequenceGroupElement)
        {
            // With no subscribers the click does nothing.
            if (AddNodeButtonClick != null)
                AddNodeButtonClick(this, new SequenceGroupElementEventArgs(sequenceGroupElement));
        }

        internal void InvokeAddKeyFrameButtonClick(BaseElement baseElement)
        {
            // The element may be a player group or a sequence group; handlers must check its type.
            if (AddKeyFrameButtonClick != null)
                AddKeyFrameButtonClick(this, new BaseElementEventArgs(baseElement));
        }
        #endregion
    }
}
