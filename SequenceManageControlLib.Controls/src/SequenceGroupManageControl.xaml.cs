/*
 * A WPF control shows one sequence group: a header with name, colour swatch, buttons and expand
 * image, above a stack of SequenceManageControl children. Update methods pull current state from
 * the SequenceGroupManageElement given to the constructor. sequenceGroupStackPanel keeps a
 * DockPanel at index 0, with the sequence controls after it. GetSequenceManageControlGroup and
 * SortSequenceManageControl both skip index 0 and work only on the children after it. Sorting
 * rebuilds those children in the order of an element list, taking each element's
 * CurrentSequenceManageControl.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using SequenceManageControlLib.Elements;
using SequenceManageControlLib.Utils;
using AnimationTimeShaftControlLib.Utils;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using SequenceManageControlLib.Events;
using SequenceManageControlLib.Languages;
using AnimationTimeShaftControlLib.Elements;
using SequenceManageControlLib.Elements.Menus;
using SequenceManageControlLib.Controls.Menus;
using SequenceManageControlLib.Elements.Undos;
using AnimationTimeShaftControlLib.Events.KeyFrames;
using SequenceManageControlLib.Elements.Animations;

namespace SequenceManageControlLib.Controls
{
    /// <summary>
    /// Interaction logic for SequenceGroupManageControl.xaml
    /// </summary>
    public partial class SequenceGroupManageControl : UserControl
    {
        /// <summary>
        /// The element every Update method reads from; it is set by the constructor and cleared by
        /// Uninit.
        /// </summary>
        SequenceGroupManageElement currentSequenceGroupManageElement = null;

        public SequenceGroupManageControl( SequenceGroupManageElement sequenceGroupManageElement )
        {
            currentSequenceGroupManageElement = sequenceGroupManageElement;
            InitializeComponent();
            Init();
        }

        internal SequenceGroupManageElement CurrentSequenceGroupManageElement
        {
            get
            {
                return currentSequenceGroupManageElement;
            }
        }

        internal Button AddNodeButton
        {
            get
            {
                return addNodeButton;
            }
        }

        internal Button AddKeyFrameButton
        {
            get
            {
                return addKeyFrameButton;
            }
        }

        internal Button DisplaySequenceButton
        {
            get
            {
                return displaySequenceButton;
            }
        }

        internal Label SequenceGroupColorLabel
        {
            get
            {
                return sequenceGroupColorLabel;
            }
        }

        internal TextBlock SequenceGroupNameTextBlock
        {
            get
            {
                return sequenceGroupNameTextBlock;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            Helper.InitButton( addNodeButton );
            Helper.InitButton( addKeyFrameButton );
            Helper.InitButton( displaySequenceButton );
            Helper.InitTextBlock( sequenceGroupNameTextBlock );
            Helper.InitBorder( controlBorder );

            // One unit of margin on the left, right and bottom and none on top, so the group sits
            // slightly inset inside its player group.
            this.Margin = new Thickness( 1, 0, 1, 1 );
            // Drag-and-drop events are raised on this control only while AllowDrop is true.
            this.AllowDrop = true;
            this.Background = GenericSetting.ControlBackgroundBrush;
        }

        internal void Uninit()
        {
            currentSequenceGroupManageElement = null;
        }

        /// <summary>
        /// 更新头部
        /// </summary>
        internal void UpdateHeader()
        {
            this.headerStackPanel.Background = Helper.GetBackgroundBrush( currentSequenceGroupManageElement );
        }

        /// <summary>
        /// 更新边框
        /// </summary>
        internal void UpdateBorder()
        {
            this.controlBorder.BorderBrush = Helper.GetBorderBrush( currentSequenceGroupManageElement );
        }

        /// <summary>
        /// 更新头部名称
        /// </summary>
        internal void UpdateHeaderName()
        {
            this.sequenceGroupNameTextBlock.Text = Helper.FormatTextBlockText( currentSequenceGroupManageElement.Name );
        }

        /// <summary>
        /// 更新背景色显示
        /// </summary>
        internal void UpdateDisplayBackColor()
        {
            // BackColor is turned into a Brush by GraphSetting.GetBrush, and that brush is painted
            // on the colour label only, not on the header.
            Brush backgroundBrush = GraphSetting.GetBrush( currentSequenceGroupManageElement.BackColor );
            this.sequenceGroupColorLabel.Background = backgroundBrush;
        }

        /// <summary>
        /// 更新显示Sequence折叠图片
        /// </summary>
        internal void UpdateDisplaySequenceImage()
        {
            // The expanded flag comes from the wrapped CurrentSequenceGroupElement, and the
            // matching image is chosen again on every call.
            if( currentSequenceGroupManageElement.CurrentSequenceGroupElement.Expanded )
            {
                this.displaySequenceImage.Source = GraphSetting.ExpandImageSource;
            }
            else
            {
                this.displaySequenceImage.Source = GraphSetting.CollapseImageSource;
            }
        }

        internal void AddSequenceManageControl( SequenceManageControl sequenceManageControl )
        {
            // Add appends, so a new sequence control always goes after the DockPanel and after
            // every existing sequence control.
            this.sequenceGroupStackPanel.Children.Add( sequenceManageControl );
        }

        internal void RemoveSequenceManageControl( SequenceManageControl sequenceManageControl )
        {
            this.sequenceGroupStackPanel.Children.Remove( sequenceManageControl );
        }

        internal List<SequenceManageControl> GetSequenceManageControlGroup()
        {
            // A new list is built on each call, so changing it does not change the panel.
            List<SequenceManageControl> sequenceManageControlGroup = new List<SequenceManageControl>();
            // 第一个元素是DockPanel
            for( int i = 1 ; i < sequenceGroupStackPanel.Children.Count ; i++ )
            {
                // Children after index 0 are taken in display order. With a DockPanel plus three
                // sequence controls, the list holds those three. A child that is not a
                // SequenceManageControl becomes a null entry, so the count is always one less than
                // the child count, or zero for an empty panel.
                SequenceManageControl control = sequenceGroupStackPanel.Children[i] as SequenceManageControl;
                sequenceManageControlGroup.Add( control );
            }
            return sequenceManageControlGroup;
        }

        internal void SortSequenceManageControl( List<SequenceManageElement> sequenceManageElementGroup )
        {
            // 第一个元素是DockPanel
            while( sequenceGroupStackPanel.Children.Count > 1 )
            {
                // Removing index 1 again and again strips every child after the first while
                // keeping the DockPanel at index 0. Four children shrink 4, 3, 2, 1 in three
                // passes.
                sequenceGroupStackPanel.Children.RemoveAt( 1 );
            }
            // Re-adding in list order makes the list order the display order. Each control must
            // not still belong to another panel, because WPF refuses to add an element that
            // already has a parent.
            foreach( SequenceManageElement sequenceManageElementData in sequenceManageElementGroup )
            {
                this.sequenceGroupStackPanel.Children.Add( sequenceManageElementData.CurrentSequenceManageControl );
            }
        }
    }
}
