/*
 * Draws a frame ruler above the sequence canvas and turns clicks and drags into the graph's
 * current frame. The owner pushes the canvas scroll position through UpdateHorizontalOffset.
 * OnRender places frame f at x = SequenceLabelWidth - horizontalOffset + f * gridXOffset, so frame
 * 0 lines up with the start of the node canvases. Mouse down captures the mouse and sets the
 * frame, moves keep setting it while captured with the left button held, and mouse up releases the
 * capture. Until Init supplies a GraphManager, only the background is drawn and mouse input is
 * ignored.
 */
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// 帧标尺: 跟随序列画布的水平滚动, 每 XValueQuotiety 帧标一个数字; 点击或拖动设置时间轴帧
    /// </summary>
    public class TimeShaftControl : UserControl
    {
        //====================================
        GraphManager currentGraphManager;
        /// <summary>
        /// Horizontal scroll of the sequence canvas in pixels, set by UpdateHorizontalOffset.
        /// </summary>
        double horizontalOffset = 0;

        static Typeface textTypeface = new Typeface("Arial");

        //====================================
        #region Public
        public TimeShaftControl()
        {
            this.Height = GraphSetting.TimeShaftHeight;
            this.Background = GraphSetting.ControlBackgroundBrush;
            this.ClipToBounds = true;
        }

        internal void Init(GraphManager graphManager)
        {
            currentGraphManager = graphManager;
        }

        /// <summary>
        /// 序列画布的水平滚动位置
        /// </summary>
        internal void UpdateHorizontalOffset(double newHorizontalOffset)
        {
            horizontalOffset = newHorizontalOffset;
            // Redraws so the ticks follow the scroll.
            InvalidateVisual();
        }

        /// <summary>
        /// 标尺上的X换成帧(不小于0)
        /// </summary>
        internal int GetFrame(double x)
        {
            // Undoes the scroll and the label width to get an x relative to frame 0; Math.Max
            // turns clicks left of frame 0 into frame 0.
            double renderX = x + horizontalOffset - GraphSetting.SequenceLabelWidth;
            return Math.Max(0, ElementManager.GetFrameValue(currentGraphManager, renderX));
        }
        #endregion

        //====================================
        #region Mouse
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (currentGraphManager == null)
                return;
            // Capture keeps move events coming while the pointer is dragged outside the ruler.
            CaptureMouse();
            currentGraphManager.ChangeTimeShaftFrame(GetFrame(e.GetPosition(this).X));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (currentGraphManager == null || !IsMouseCaptured || e.LeftButton != MouseButtonState.Pressed)
                return;
            currentGraphManager.ChangeTimeShaftFrame(GetFrame(e.GetPosition(this).X));
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // Releases even when no manager is set, so capture never lingers.
            ReleaseMouseCapture();
        }
        #endregion

        //====================================
        #region Render
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Background, null, new Rect(0, 0, ActualWidth, ActualHeight));
            if (currentGraphManager == null)
                return;

            double gridXOffset = Helper.GetGridXOffset(currentGraphManager);
            int xValueQuotiety = currentGraphManager.XValueQuotiety;
            double zeroX = GraphSetting.SequenceLabelWidth - horizontalOffset;
            // Frames left of the visible area are skipped. Example: zeroX -50 with a grid of 10
            // gives firstFrame 5, drawn at x 0.
            int firstFrame = Math.Max(0, (int)Math.Floor(-zeroX / gridXOffset));
            // Ceiling includes a frame only partly visible at the right edge.
            int lastFrame = (int)Math.Ceiling((ActualWidth - zeroX) / gridXOffset);
            // 每帧刻度太密时只画数字位置的刻度
            int step = gridXOffset >= 4 ? 1 : xValueQuotiety;
            // Rounds down to a multiple of step so the loop lands on labelled frames. Example:
            // firstFrame 7 with step 5 becomes 5.
            firstFrame -= firstFrame % step;

            for (int frame = firstFrame; frame <= lastFrame; frame += step)
            {
                double x = zeroX + frame * gridXOffset;
                bool labelFrame = (frame % xValueQuotiety) == 0;
                // Labelled frames get half-height ticks; all others get quarter-height ticks.
                double tickHeight = labelFrame ? ActualHeight / 2 : ActualHeight / 4;
                drawingContext.DrawLine(GraphSetting.TimeShaftPen, new Point(x, ActualHeight - tickHeight), new Point(x, ActualHeight));
                if (labelFrame)
                {
                    FormattedText text = new FormattedText(frame.ToString(), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, textTypeface, 9, GraphSetting.TextBrush);
                    drawingContext.DrawText(text, new Point(x + 2, 1));
                }
            }

            // 当前帧
            double frameX = zeroX + currentGraphManager.TimeShaftFrame * gridXOffset;
            drawingContext.DrawLine(GraphSetting.AnimationTimeLineBorderPen, new Point(frameX, 0), new Point(frameX, ActualHeight));
        }
        #endregion
    }
}
