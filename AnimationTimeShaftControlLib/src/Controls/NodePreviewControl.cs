/*
 * Shows an outline the size of a node at the node's canvas position and moves it on request. Move
 * takes an x offset and an absolute y. It refuses positions left of the sequence label column or
 * above the top, and it reports whether the outline moved. X and End give the outline's current
 * horizontal span.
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
    /// 节点预览控件
    /// </summary>
    class NodePreviewControl : UserControl
    {
        //=================================
        Point centerPosition;//预览节点基于SequenceControl的中心位置
        /// <summary>
        /// Only the size is set, so the rect stays at (0,0) and is drawn relative to this control;
        /// the control's canvas position carries the offset.
        /// </summary>
        Rect renderRect;

        NodeElement currentNodeElement;

        //=================================
        #region Public
        public NodePreviewControl(NodeElement nodeElement)
        {
            this.currentNodeElement = nodeElement;

            this.Init();
        }

        //=================================
        public Point CenterPosition { get { return centerPosition; } }
        /// <summary>
        /// centerPosition is used as this control's canvas left and top, not its middle, so X is
        /// the left edge and End is the right edge.
        /// </summary>
        public double X { get { return centerPosition.X; } }
        public double End { get { return centerPosition.X + renderRect.Width; } }

        #endregion
        //=================================
        #region Private
        void Init()
        {
            Panel.SetZIndex(this, 2);

            InitRenderRect();
        }

        public void Uninit()
        {
            currentNodeElement = null;
        }

        //=================================
        #region Logic
        void InitRenderRect()
        {
            centerPosition = new Point(currentNodeElement.CanvasX, currentNodeElement.CanvasY);
            // ActualWidth and ActualHeight are 0 until the node control has been laid out, which
            // would give an empty outline.
            renderRect.Size = new Size(currentNodeElement.CurrentNodeControl.ActualWidth, currentNodeElement.CurrentNodeControl.ActualHeight);

            UpdatePosition();
        }

        void UpdatePosition()
        {
            Canvas.SetLeft(this, centerPosition.X);
            Canvas.SetTop(this, centerPosition.Y);
        }

        /// <summary>
        /// 检查是否可以移动到目标位置
        /// </summary>
        /// <param name="newPosition"></param>
        /// <returns></returns>
        bool CheckCanMove(Point newPosition)
        {
            if (newPosition.X < GraphSetting.SequenceLabelWidth)
            {
                return false;
            }

            if (newPosition.Y < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 移动预览节点控件到新位置, 返回是否成功
        /// </summary>
        /// <param name="newY"></param>
        /// <param name="xOffset"></param>
        public bool Move(double newY, double xOffset)
        {
            // X changes by an offset, but Y moves to an absolute value: from (150, 40), Move(100,
            // -30) tries (120, 100), and the move is refused if 120 is below SequenceLabelWidth.
            Vector vector = new Vector(xOffset, newY - centerPosition.Y);

            Point newPosition = centerPosition + vector;

            if (!CheckCanMove(newPosition))
            {
                // A refused move leaves both the stored position and the canvas placement
                // unchanged.
                return false;
            }

            centerPosition = newPosition;

            UpdatePosition();

            return true;
        }
        public bool Move(double xOffset)
        {
            // Passing the current Y keeps the vertical position, so this is a horizontal-only
            // move.
            return Move(centerPosition.Y, xOffset);
        }
        #endregion
        //=================================
        #region Render
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(null, GraphSetting.NodePreviewBorderPen, renderRect);
        }
        #endregion 
        #endregion
    }
}
