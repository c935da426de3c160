/*
 * Keeps one player group's row in the management panel in step with its timeline element, and owns
 * the sequence group rows beneath it. The list control creates it when the timeline adds a player
 * group. It then calls AddSequenceGroupManageElement and RemoveSequenceGroupManageElement as
 * groups come and go, and UpdateControl or UpdateAllControl when names, visibility or selection
 * change. Button clicks and header presses go back through the list control, either to the
 * timeline or to the list control's AddNode/AddKeyFrame events. Uninit tears down the child rows
 * before releasing its own control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using AnimationTimeShaftControlLib.Elements;
using SequenceManageControlLib.Controls;
using SequenceManageControlLib.Utils;

namespace SequenceManageControlLib.Elements
{
    /// <summary>
    /// 时间轴上一个玩家组在管理面板中的行: 拥有控件, 连接按钮, 其下是序列组
    /// </summary>
    public class PlayerGroupManageElement
    {
        SequenceManageListControl currentListControl;
        PlayerGroupElement currentPlayerGroupElement;
        PlayerGroupManageControl currentControl;
        /// <summary>
        /// Sequence group rows keyed by the sequence group's ID. Lookup and removal use this key,
        /// and adding a second row with the same ID replaces the dictionary entry.
        /// </summary>
        Dictionary<int, SequenceGroupManageElement> sequenceGroupManageElementData = new Dictionary<int, SequenceGroupManageElement>();

        public PlayerGroupManageElement(SequenceManageListControl listControl, PlayerGroupElement playerGroupElement)
        {
            currentListControl = listControl;
            currentPlayerGroupElement = playerGroupElement;
            // The control is built with a back reference to this element. Header height and button
            // images come from shared settings before the first refresh.
            currentControl = new PlayerGroupManageControl(this);
            currentControl.headerDockPanel.Height = GenericSetting.PlayerGroupHeaderHeight;
            currentControl.addNodeImage.Source = GraphSetting.AddNodeImageSource;
            currentControl.addKeyFrameImage.Source = GraphSetting.AddKeyFrameImageSource;
            BindEvent();
            // Runs last, so the new row already shows the group's header, border, name, expand
            // image and visibility when the list control puts it in its stack panel.
            UpdateControl();
        }

        public string Name { get { return currentPlayerGroupElement.Name; } }
        public PlayerGroupElement CurrentPlayerGroupElement { get { return currentPlayerGroupElement; } }
        public PlayerGroupManageControl CurrentControl { get { return currentControl; } }
        internal SequenceManageListControl CurrentListControl { get { return currentListControl; } }

        void BindEvent()
        {
            currentControl.AddNodeButton.Click += addNodeButton_Click;
            currentControl.AddKeyFrameButton.Click += addKeyFrameButton_Click;
            currentControl.DisplaySequenceGroupButton.Click += displaySequenceGroupButton_Click;
            currentControl.headerDockPanel.MouseLeftButtonDown += header_MouseLeftButtonDown;
            currentControl.MouseEnter += control_MouseChanged;
            currentControl.MouseLeave += control_MouseChanged;
        }

        /// <summary>
        /// 添加节点到本玩家组中选中的序列组
        /// </summary>
        void addNodeButton_Click(object sender, RoutedEventArgs e)
        {
            // The player group's add-node button acts on whatever sequence group the timeline has
            // selected, and only when that group belongs to this player group. With nothing
            // selected, or with a selection under another player group, the click does nothing.
            SequenceGroupElement sequenceGroupElement = currentListControl.CurrentAnimationTimeShaftControl.GetSelectedSequenceGroupElement();
            if (sequenceGroupElement != null && sequenceGroupElement.PlayerGroupElement == currentPlayerGroupElement)
                currentListControl.InvokeAddNodeButtonClick(sequenceGroupElement);
        }

        void addKeyFrameButton_Click(object sender, RoutedEventArgs e)
        {
            // Passes the player group itself. AddKeyFrameButtonClick handlers therefore get a
            // PlayerGroupElement from this row and a SequenceGroupElement from a sequence group
            // row.
            currentListControl.InvokeAddKeyFrameButtonClick(currentPlayerGroupElement);
        }

        void displaySequenceGroupButton_Click(object sender, RoutedEventArgs e)
        {
            // The Expanded flag lives on the timeline element; only the expand image is refreshed
            // here from the new value.
            currentPlayerGroupElement.Expanded = !currentPlayerGroupElement.Expanded;
            currentControl.UpdateDisplaySequenceImage();
        }

        void header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Selection is made on the timeline by ID. This row's highlight changes later, when
            // the timeline's SelectedPlayerGroupChanged reaches the list control, which refreshes
            // every row.
            currentListControl.CurrentAnimationTimeShaftControl.SelectPlayerGroupElement(currentPlayerGroupElement.ID);
        }

        void control_MouseChanged(object sender, MouseEventArgs e)
        {
            // Entering and leaving both redraw the header, so its look can follow the pointer.
            currentControl.UpdateHeader();
        }

        internal void UpdateControl()
        {
            currentControl.UpdateHeader();
            currentControl.UpdateBorder();
            currentControl.UpdateHeaderName();
            currentControl.UpdateDisplaySequenceImage();
            // 与时间轴一样, 隐藏的玩家组保留位置
            currentControl.Visibility = currentPlayerGroupElement.Visible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Refreshes this row and every sequence group row under it. Selection changes use this
        /// because the old and new selection can be in any row.
        /// </summary>
        internal void UpdateAllControl()
        {
            UpdateControl();
            foreach (SequenceGroupManageElement v in sequenceGroupManageElementData.Values)
                v.UpdateAllControl();
        }

        internal SequenceGroupManageElement AddSequenceGroupManageElement(SequenceGroupElement sequenceGroupElement)
        {
            SequenceGroupManageElement element = new SequenceGroupManageElement(this, sequenceGroupElement);
            sequenceGroupManageElementData[sequenceGroupElement.ID] = element;
            // Only the group row is added here. The list control adds its sequence rows afterwards
            // through the returned element.
            currentControl.AddSequenceGroupManageControl(element.CurrentControl);
            return element;
        }

        internal void RemoveSequenceGroupManageElement(SequenceGroupElement sequenceGroupElement)
        {
            SequenceGroupManageElement element = GetSequenceGroupManageElement(sequenceGroupElement.ID);
            if (element == null)
                return;
            // The entry and the control are removed before Uninit, so the child is already
            // detached from this row when it clears its own sequence rows.
            sequenceGroupManageElementData.Remove(sequenceGroupElement.ID);
            currentControl.RemoveSequenceGroupManageControl(element.CurrentControl);
            element.Uninit();
        }

        internal SequenceGroupManageElement GetSequenceGroupManageElement(int sequenceGroupID)
        {
            SequenceGroupManageElement element;
            // TryGetValue leaves element null for an unknown ID, so callers get null instead of an
            // exception.
            sequenceGroupManageElementData.TryGetValue(sequenceGroupID, out element);
            return element;
        }

        internal void Uninit()
        {
            // Children are released first, then the dictionary is emptied, and this row's own
            // control goes last.
            foreach (SequenceGroupManageElement v in sequenceGroupManageElementData.Values)
                v.Uninit();
            sequenceGroupManageElementData.Clear();
            currentControl.Uninit();
        }
    }
}
