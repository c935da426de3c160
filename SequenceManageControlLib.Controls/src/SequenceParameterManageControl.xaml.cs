/*
 * A WPF control shows one parameter row of a sequence. Its height is fixed at
 * NodeCanvasDefaultHeight, the same per-row amount that SequenceManageControl.UpdateHeaderHeight
 * subtracts for each node. Any left press on the row raises HeaderMouseLeftButtonDown with the
 * control itself as sender. The parent SequenceManageControl passes this on along with the row's
 * element. The Update methods repaint background, border and name from the
 * SequenceParameterManageElement given to the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SequenceManageControlLib.Elements;
using SequenceManageControlLib.Utils;
using AnimationTimeShaftControlLib.Utils;

namespace SequenceManageControlLib.Controls
{
    /// <summary>
    /// Interaction logic for SequenceParameterManageControl.xaml
    /// </summary>
    public partial class SequenceParameterManageControl : UserControl
    {
        SequenceParameterManageElement currentSequenceParameterManageElement = null;

        public event EventHandler HeaderMouseLeftButtonDown;

        public SequenceParameterManageControl( SequenceParameterManageElement sequenceParameterManageElement )
        {
            currentSequenceParameterManageElement = sequenceParameterManageElement;
            InitializeComponent();
            Init();
        }

        internal SequenceParameterManageElement CurrentElement
        {
            get
            {
                return currentSequenceParameterManageElement;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            parameterNameTextBlock.Margin = GraphSetting.ParameterControlMargin;
            Helper.InitTextBlock( parameterNameTextBlock );
            // The row height must equal the per-node height used in the parent's header
            // calculation, or the header and the rows would no longer line up.
            this.Height = GenericSetting.NodeCanvasDefaultHeight;

            BindEvent();
        }

        void BindEvent()
        {
            this.MouseLeftButtonDown += new MouseButtonEventHandler( parameterHeader_MouseLeftButtonDown );
        }

        void parameterHeader_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
        {
            // Unlike the sequence header, there is no position check or timing, so every left
            // press anywhere on the row raises the event.
            InvokeHeaderMouseLeftButtonDown();
        }

        void InvokeHeaderMouseLeftButtonDown()
        {
            if( this.HeaderMouseLeftButtonDown != null )
            {
                EventArgs e = new EventArgs();
                // The sender is this control, which the parent casts back to reach CurrentElement.
                this.HeaderMouseLeftButtonDown( this, e );
            }
        }

        /// <summary>
        /// 更新头部
        /// </summary>
        internal void UpdateHeader()
        {
            // The header colour is painted on the border's background, since the row has no
            // separate header panel.
            this.controlBorder.Background = Helper.GetBackgroundBrush( currentSequenceParameterManageElement );
        }

        /// <summary>
        /// 更新头部名称
        /// </summary>
        internal void UpdateHeaderName()
        {
            this.parameterNameTextBlock.Text = Helper.FormatTextBlockText( currentSequenceParameterManageElement.Name );
        }

        /// <summary>
        /// 更新边框
        /// </summary>
        internal void UpdateBorder()
        {
            this.controlBorder.BorderBrush = Helper.GetBorderBrush( currentSequenceParameterManageElement );
        }
    }
}
