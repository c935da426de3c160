/*
 * Builds a group block: a fixed-height header holding a text block, followed by a stack of
 * SequenceControl rows. The owning SequenceGroupElement calls UpdateHeader after name, selection
 * or color changes, and it adds, removes and reorders the rows. The control reads the element only
 * inside UpdateHeader.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// 序列组控件: 标题行(序列组默认高度, 组颜色)和其下的序列行
    /// </summary>
    public class SequenceGroupControl : UserControl
    {
        //==========================
        SequenceGroupElement currentSequenceGroupElement;

        Border headerBorder = new Border();
        TextBlock headerTextBlock = new TextBlock();
        StackPanel sequenceStackPanel = new StackPanel();

        //==========================
        #region Public
        public SequenceGroupControl(SequenceGroupElement sequenceGroupElement)
        {
            this.currentSequenceGroupElement = sequenceGroupElement;

            this.Init();
        }
        #endregion
        //==========================
        #region Private
        void Init()
        {
            Helper.InitTextBlock(headerTextBlock);
            headerBorder.Height = GraphSetting.SequenceGroupDefaultHeight;
            headerBorder.Child = headerTextBlock;
            // Shares the group context menu with each sequence row's label.
            headerBorder.ContextMenu = currentSequenceGroupElement.CurrentGraphManager.SequenceGroupContextMenu;

            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(headerBorder);
            stackPanel.Children.Add(sequenceStackPanel);
            this.Content = stackPanel;

            // 与序列管理面板中序列组的边框和间距同高
            this.Margin = new Thickness(0, 0, 0, 2);
            // Lets the element's DragEnter and Drop handlers receive events.
            this.AllowDrop = true;
        }

        internal void Uninit()
        {
            // UpdateHeader must not be called after this.
            currentSequenceGroupElement = null;
        }

        internal void UpdateHeader()
        {
            headerTextBlock.Text = currentSequenceGroupElement.Name;
            // The selected group shows its name in bold.
            headerTextBlock.FontWeight = currentSequenceGroupElement.Selected ? FontWeights.Bold : FontWeights.Normal;
            headerBorder.Background = GraphSetting.GetBrush(currentSequenceGroupElement.BackColor);
        }

        //==========================
        internal void AddSequenceControl(SequenceControl sequenceControl)
        {
            sequenceStackPanel.Children.Add(sequenceControl);
        }

        internal void RemoveSequenceControl(SequenceControl sequenceControl)
        {
            sequenceStackPanel.Children.Remove(sequenceControl);
        }

        /// <summary>
        /// 按给定顺序重排序列行
        /// </summary>
        internal void SortSequenceControl(List<SequenceElement> sequenceElementGroup)
        {
            // Rebuilds from the list, so a row missing from the list drops out of the panel; each
            // listed control must not already have another parent.
            sequenceStackPanel.Children.Clear();
            foreach (SequenceElement sequenceElement in sequenceElementGroup)
                sequenceStackPanel.Children.Add(sequenceElement.CurrentSequenceControl);
        }
        #endregion
    }
}
