/*
 * Shows a rubber-band selection rectangle on the sequence canvas. The caller sets the start point
 * first; each later end-point update rebuilds the normalized rect and redraws. ElementRect exposes
 * the result to callers.
 */
using AnimationTimeShaftControlLib.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// 多选区标志
    /// </summary>
    class MultiSelectMarkControl : UserControl
    {
        //===================================
        Point beginPosition;//相对于sequenceCanvas
        Point endPosition;
        Rect elementRect;

        //===================================
        #region Public

        #region Constructor
        public MultiSelectMarkControl()
        {
            this.Init();
        }
        #endregion

        //===================================
        public Rect ElementRect { get { return elementRect; } }

        #endregion
        //===================================
        #region Private
        #region Constructor
        void Init()
        {
            Panel.SetZIndex(this, 2);
        }
        #endregion

        //===================================
        public void UpdateBeginPosition(Point p)
        {
            // Only stores the point; the rect and the drawing are updated by the next
            // UpdateEndPosition.
            this.beginPosition = p;
        }

        public void UpdateEndPosition(Point p)
        {
            this.endPosition = p;

            UpdateElementRect();

            this.InvalidateVisual();
        }

        public void ResetElementRect()
        {
            // Clears the stored rect without calling InvalidateVisual, so the drawing changes only
            // on the next render.
            elementRect.X = 0;
            elementRect.Y = 0;
            elementRect.Width = 0;
            elementRect.Height = 0;
        }

        void UpdateElementRect()
        {
            //左上 右下
            double left = Math.Min(beginPosition.X, endPosition.X);
            double right = Math.Max(beginPosition.X, endPosition.X);
            double top = Math.Min(beginPosition.Y, endPosition.Y);
            double bottom = Math.Max(beginPosition.Y, endPosition.Y);

            //==================================
            elementRect.X = left;
            elementRect.Y = top;
            elementRect.Width = right - left;
            elementRect.Height = bottom - top;
        }

        //===================================
        protected void RenderMarkBorder(DrawingContext drawingContext)
        {
            // A null brush draws only the border and leaves the content beneath visible.
            drawingContext.DrawRectangle(null, GraphSetting.MultiSelectMarkBorderPen, elementRect);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            RenderMarkBorder(drawingContext);
        }

        #endregion
    }
}
