/*
 * A WPF control shows one sequence: a header with its name, then a separator and a stack of
 * parameter controls. It raises HeaderMouseDoubleClick by timing its own left-button presses
 * within the header area. It also passes on each child parameter's HeaderMouseLeftButtonDown as
 * ParameterHeaderMouseLeftButtonDown, carrying that parameter's element. The header height is
 * derived from the height the underlying SequenceElement reports for its own control, minus
 * borders and any visible parameter rows. This lets the header match that control.
 */
using System;
using System.Collections.Generic;
using SequenceManageControlLib.Events;
using SequenceManageControlLib.Elements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SequenceManageControlLib.Utils;
using AnimationTimeShaftControlLib.Controls;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;
using AnimationTimeShaftControlLib.Events.Sequences;

namespace SequenceManageControlLib.Controls
{
    /// <summary>
    /// Interaction logic for SequenceManageControl.xaml
    /// </summary>
    public partial class SequenceManageControl : UserControl
    {
        /// <summary>
        /// Tick count of the previous left press inside the header, kept between presses to measure
        /// the gap; it starts at 0.
        /// </summary>
        long lastHeaderMouseDownTimeTick = 0;

        SequenceManageElement currentSequenceManageElement = null;

        /// <summary>
        /// Raised on a double press inside the header area, with empty EventArgs.
        /// </summary>
        public event EventHandler HeaderMouseDoubleClick;

        /// <summary>
        /// Raised when any child parameter control is pressed; the args carry that parameter's
        /// element.
        /// </summary>
        public event EventHandler<SequenceParameterManageElementEventArgs> ParameterHeaderMouseLeftButtonDown;

        public SequenceManageControl( SequenceManageElement sequenceManageElement )
        {
            currentSequenceManageElement = sequenceManageElement;

            InitializeComponent();
            Init();
        }

        internal SequenceManageElement CurrentSequenceManageElement
        {
            get
            {
                return currentSequenceManageElement;
            }
        }

        internal double HeaderHeight
        {
            get
            {
                return headerStackPanel.Height;
            }
        }

        void Init()
        {
            Helper.InitTextBlock( sequenceNameTextBlock );
            Helper.InitSeparator( parameterSeparator );
            this.AllowDrop = true;
            this.Background = GenericSetting.ControlBackgroundBrush;
            this.Margin = GraphSetting.SequenceControlMargin;

            // Order matters: handlers are bound, the name is written, and the parameter controls
            // are created from the element before UpdateParameterVisible sizes the header and
            // shows or hides them.
            BindEvent();

            UpdateHeaderName();
            InitParameter();
            UpdateParameterVisible();
        }

        void BindEvent()
        {
            // The handler is on the whole control, so presses over child controls also reach it;
            // it filters them itself by position.
            this.MouseLeftButtonDown += new MouseButtonEventHandler( sequenceHeader_MouseLeftButtonDown );
        }

        void InvokeHeaderMouseDoubleClick()
        {
            if( this.HeaderMouseDoubleClick != null )
            {
                EventArgs e = new EventArgs();
                this.HeaderMouseDoubleClick( this, e );
            }
        }

        void sequenceHeader_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
        {
            // 如果不是鼠标点击叠头部，不处理
            if( e.GetPosition( this ).Y > this.headerStackPanel.Height )
            {
                return;
            }

            long mouseDownTimeTick = DateTime.Now.Ticks;
            // The tick difference is converted to milliseconds. For example, presses 2,500,000
            // ticks apart give 250 ms, which counts as a double press if MouseDoubleClickInterval
            // is at least 250.
            int interval = (int)( ( mouseDownTimeTick - lastHeaderMouseDownTimeTick ) / TimeSpan.TicksPerMillisecond );
            // The timestamp is updated before the test, so each press is compared only with the
            // one just before it. Three quick presses therefore raise the event twice.
            lastHeaderMouseDownTimeTick = mouseDownTimeTick;

            // A negative interval, as when the system clock moves backwards, is rejected just like
            // a slow press.
            if( interval < 0 || interval > ApplicationSetting.MouseDoubleClickInterval )
            {
                return;
            }

            InvokeHeaderMouseDoubleClick();
        }

        void sequenceNameLabel_MouseDoubleClick( object sender, MouseButtonEventArgs e )
        {
            InvokeHeaderMouseDoubleClick();
        }

        void InvokeParameterHeaderMouseLeftButtonDown( SequenceParameterManageControl parameterControl )
        {
            if( this.ParameterHeaderMouseLeftButtonDown != null )
            {
                // Subscribers get the parameter's element, not its control.
                SequenceParameterManageElementEventArgs e = new SequenceParameterManageElementEventArgs( parameterControl.CurrentElement );
                this.ParameterHeaderMouseLeftButtonDown( this, e );
            }
        }

        void sequeneParameterControl_HeaderMouseLeftButtonDown( object sender, EventArgs e )
        {
            // The cast depends on SequenceParameterManageControl passing itself as sender when it
            // raises the event.
            SequenceParameterManageControl parameterControl = sender as SequenceParameterManageControl;
            InvokeParameterHeaderMouseLeftButtonDown( parameterControl );
        }

        /// <summary>
        /// 更新边框
        /// </summary>
        internal void UpdateBorder()
        {
            controlBorder.BorderBrush = Helper.GetBorderBrush( currentSequenceManageElement );
        }

        /// <summary>
        /// 更新头部
        /// </summary>
        internal void UpdateHeader()
        {
            this.headerStackPanel.Background = Helper.GetBackgroundBrush( currentSequenceManageElement );
        }

        /// <summary>
        /// 更新名称
        /// </summary>
        internal void UpdateHeaderName()
        {
            sequenceNameTextBlock.Text = Helper.FormatTextBlockText( currentSequenceManageElement.Name );
        }

        /// <summary>
        /// 更新头部高度
        /// </summary>
        internal void UpdateHeaderHeight()
        {
            SequenceElement element = currentSequenceManageElement.CurrentSequenceElement;
            double neededHeight = element.GetControlHeight();
            neededHeight -= GenericSetting.BorderWidth * 2;
            if( element.ParameterVisible && element.NodeCount > 0 )
            {
                // Each visible parameter row takes NodeCanvasDefaultHeight, and three more border
                // widths are taken off. For instance, control height 100, BorderWidth 1, two nodes
                // and a row height of 20 give 100 − 2 − (40 + 3) = 55.
                neededHeight -= element.NodeCount * GenericSetting.NodeCanvasDefaultHeight + GenericSetting.BorderWidth * 3;
            }
            // 计算差值
            // 实际测得头部控件与Sequence基本控件不能完全吻合
            headerStackPanel.Height = neededHeight;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        internal void InitParameter()
        {
            // One control is added per entry in SequenceParameterElementData, in the dictionary's
            // enumeration order, using the control each element already owns.
            foreach( SequenceParameterManageElement parameterElement in this.currentSequenceManageElement.SequenceParameterElementData.Values )
            {
                AddParameter( parameterElement.CurrentControl );
            }
        }

        internal void AddParameter( SequenceParameterManageControl parameterControl )
        {
            // The subscription is what passes the child's presses on. RemoveParameter detaches the
            // same handler, so a removed control stops reaching this one.
            parameterControl.HeaderMouseLeftButtonDown += new EventHandler( sequeneParameterControl_HeaderMouseLeftButtonDown );
            parameterStackPanel.Children.Add( parameterControl );
        }

        internal void RemoveParameter( SequenceParameterManageControl parameterControl )
        {
            parameterControl.HeaderMouseLeftButtonDown -= sequeneParameterControl_HeaderMouseLeftButtonDown;
            parameterStackPanel.Children.Remove( parameterControl );
        }

        internal void UpdateParameterVisible()
        {
            // The height is recomputed before the panel's visibility is switched, because the
            // height depends on ParameterVisible and NodeCount.
            UpdateHeaderHeight();
            UpdateSequenceParameterSeparatorVisible();
            this.parameterStackPanel.Visibility = this.currentSequenceManageElement.CurrentSequenceElement.ParameterVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        void UpdateSequenceParameterSeparatorVisible()
        {
            // The separator depends only on NodeCount being positive, not on ParameterVisible. It
            // can show while the parameter panel is collapsed.
            bool separatorVisible = this.currentSequenceManageElement.CurrentSequenceElement.NodeCount > 0;
            this.parameterSeparator.Visibility = separatorVisible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
