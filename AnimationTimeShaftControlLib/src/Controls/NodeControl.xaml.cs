/*
 * Hosts one timeline node: a XAML-defined border around a canvas that holds the node body and its
 * frame controller layer. Construction sizes the control from the element, attaches the graph
 * manager's shared node context menu and creates both child controls. Size changes then resize the
 * body. Uninit releases the element and both children, after which no other member should be used.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// NodeControl.xaml 的交互逻辑
    /// </summary>
    public partial class NodeControl : UserControl
    {
        //==============================
        NodeElement currentNodeElement;

        NodeBaseControl nodeBaseControl;
        FrameControlerControl frameControlerControl;

        //==============================
        #region Public

        #region Public Member
        internal NodeBaseControl CurrentNodeBaseControl { get { return nodeBaseControl; } }
        internal FrameControlerControl CurrentFrameControlerControl { get { return frameControlerControl; } }

        public NodeElement CurrentElement { get { return currentNodeElement; } }
        #endregion
        #region Constructor
        public NodeControl(NodeElement nodeElement)
        {
            this.currentNodeElement = nodeElement;

            InitializeComponent();

            Init();
        }
        #endregion

        #endregion
        //==============================
        #region Private
        void Init()
        {
            //Width && Height (Other Member init)
            this.Width = currentNodeElement.Width;
            // Width follows the node element, but height comes from the node canvas height of its
            // sequence, so all nodes of one sequence get the same height.
            this.Height = ElementManager.GetNodeCanvasHeight(currentNodeElement.CurrentSequenceElement);

            //NodeControl
            this.Focusable = false;

            //拖动放置支持
            this.AllowDrop = true;

            //右键菜单
            this.ContextMenu = currentNodeElement.CurrentGraphManager.NodeContextMenu;

            // The children must exist before the first SizeChanged, whose handler resizes
            // nodeBaseControl.
            InitNodeBaseControl();

            //Border
            UpdateBorderBrush();

            Canvas.SetLeft(this, 0);
            Canvas.SetTop(this, 0);
        }

        internal void Uninit()
        {
            currentNodeElement = null;

            // Each child drops its own node reference before this control releases it, so any
            // later render of those children draws nothing.
            nodeBaseControl.Uninit();
            nodeBaseControl = null;

            frameControlerControl.Uninit();
            frameControlerControl = null;
        }

        //==============================
        void InitNodeBaseControl()
        {
            //基础控件
            nodeBaseControl = new NodeBaseControl(currentNodeElement);
            nodeCanvas.Children.Add(nodeBaseControl);

            //帧控制器控件
            frameControlerControl = new FrameControlerControl(currentNodeElement);
            // Added after the body and given z-index 1 in its own Init, so the frame controllers
            // draw above the body.
            nodeCanvas.Children.Add(frameControlerControl);
        }

        //==============================
        /// <summary>
        /// 更新控件大小
        /// </summary>
        internal void UpdateControlSize()
        {
            // Only the body is stretched to the canvas; the frame controller control is not
            // resized here.
            nodeBaseControl.Width = nodeCanvas.ActualWidth;
            nodeBaseControl.Height = nodeCanvas.ActualHeight;
        }

        //==============================
        Brush GetBorderBrush()
        {
            if (currentNodeElement.Selected)
            {
                // Selection is read only when UpdateBorderBrush runs, so the border does not
                // change until it is called again.
                return GraphSetting.BorderSelectedBrush;
            }

            return GraphSetting.BorderNormalBrush;
        }
        internal void UpdateBorderBrush()
        {
            nodeBorder.BorderBrush = GetBorderBrush();
        }
        #endregion
        //==============================
        #region Event
        #region UI Event
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //根据画布大小调整子控件大小
            UpdateControlSize();
        }
        #endregion
        #endregion
    }
}
