/*
 * A WPF control shows one player group's header above a stack of sequence-group controls. It holds
 * the PlayerGroupManageElement given to its constructor. Each Update method reads the current
 * state from that element through Helper and GraphSetting and writes it into one named child from
 * the XAML: header background, border brush, name text or expand image. Child
 * SequenceGroupManageControl instances are appended, inserted by index or removed in
 * playerGroupStackPanel.
 */
using System.Windows;
using System.Windows.Controls;
using SequenceManageControlLib.Elements;
using SequenceManageControlLib.Utils;
using AnimationTimeShaftControlLib.Utils;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using SequenceManageControlLib.Events;
using SequenceManageControlLib.Actions;
using SequenceManageControlLib.Controls.Menus;
using SequenceManageControlLib.Elements.Menus;
using SequenceManageControlLib.Events.Sequences;
using SequenceManageControlLib.Elements.Undos;
using AnimationTimeShaftControlLib.Elements;

namespace SequenceManageControlLib.Controls
{
    /// <summary>
    /// Interaction logic for PlayerGroupManageControl.xaml
    /// </summary>
    public partial class PlayerGroupManageControl : UserControl
    {
        /// <summary>
        /// The element every Update method reads from; it is set once by the constructor and set
        /// back to null by Uninit.
        /// </summary>
        PlayerGroupManageElement currentPlayerGroupManageElement = null;

        public PlayerGroupManageControl( PlayerGroupManageElement playerGroupElement)
        {
            // Stored before the XAML is loaded; Init does not read it, but every Update method
            // does.
            currentPlayerGroupManageElement = playerGroupElement;
            InitializeComponent();
            Init();
        }

        internal PlayerGroupManageElement CurrentPlayerGroupManageElement
        {
            get
            {
                return currentPlayerGroupManageElement;
            }
        }

        internal Button AddNodeButton
        {
            get
            {
                return this.addNodeButton;
            }
        }

        internal Button AddKeyFrameButton
        {
            get
            {
                return this.addKeyFrameButton;
            }
        }

        internal Button DisplaySequenceGroupButton
        {
            get
            {
                return this.displaySequenceGroupButton;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            Helper.InitButton( addNodeButton );
            Helper.InitButton( addKeyFrameButton );
            Helper.InitButton( displaySequenceGroupButton );
            Helper.InitBorder( controlBorder );
            Helper.InitTextBlock( playerGroupNameTextBlock );

            // Thickness takes left, top, right and bottom, so only a one-unit gap below separates
            // stacked player-group controls.
            this.Margin = new Thickness( 0, 0, 0, 1 );
            this.Background = GenericSetting.ControlBackgroundBrush;
        }

        internal void Uninit()
        {
            // After this, UpdateHeaderName and UpdateDisplaySequenceImage would read members of a
            // null element, so no Update call should follow Uninit.
            currentPlayerGroupManageElement = null;
        }

        /// <summary>
        /// 更新头部
        /// </summary>
        internal void UpdateHeader()
        {
            this.headerStackPanel.Background = Helper.GetBackgroundBrush( currentPlayerGroupManageElement );
        }

        /// <summary>
        /// 更新边框
        /// </summary>
        internal void UpdateBorder()
        {
            this.controlBorder.BorderBrush = Helper.GetBorderBrush( currentPlayerGroupManageElement );
        }

        /// <summary>
        /// 更新头部名称
        /// </summary>
        internal void UpdateHeaderName()
        {
            this.playerGroupNameTextBlock.Text = Helper.FormatTextBlockText( currentPlayerGroupManageElement.Name );
        }

        /// <summary>
        /// 更新显示Sequence折叠图片
        /// </summary>
        internal void UpdateDisplaySequenceImage()
        {
            // The expanded flag is read from the wrapped CurrentPlayerGroupElement, and the image
            // is chosen again on every call rather than toggled.
            if( currentPlayerGroupManageElement.CurrentPlayerGroupElement.Expanded )
            {
                this.displaySequenceGroupImage.Source = GraphSetting.ExpandImageSource;
            }
            else
            {
                this.displaySequenceGroupImage.Source = GraphSetting.CollapseImageSource;
            }
        }

        internal void AddSequenceGroupManageControl( SequenceGroupManageControl sequenceGroupManageControl )
        {
            // Appends after all existing children, so the new group appears at the bottom.
            this.playerGroupStackPanel.Children.Add( sequenceGroupManageControl );
        }

        internal void AddSequenceGroupManageControl( SequenceGroupManageControl sequenceGroupManageControl, int index )
        {
            // The index is shifted by one, so index 0 puts the control in the panel's second slot,
            // after the child in slot 0. For example, index 2 inserts at position 3. index + 1 may
            // not exceed the current child count.
            this.playerGroupStackPanel.Children.Insert( index + 1, sequenceGroupManageControl );
        }

        internal void RemoveSequenceGroupManageControl( SequenceGroupManageControl sequenceManageControl )
        {
            this.playerGroupStackPanel.Children.Remove( sequenceManageControl );
        }
    }
}
