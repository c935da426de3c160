/*
 * Draws a node's frame controllers, limited to the part of the node that is visible in the
 * sequence scroll viewer. Each render reads the viewport as a rect in canvas coordinates. It
 * returns early for a missing, hidden or off-screen node. For an inactive node whose controllers
 * all fill it, it draws one clipped bar instead. Otherwise the controllers are sorted by frame and
 * drawn left to right, skipping those off to the left or overlapping the last one drawn.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// 帧控制器可视化控件
    /// </summary>
    class FrameControlerControl : UserControl
    {
        //==============================================
        NodeElement currentNode;

        double frameControlerWidth = GraphSetting.FrameControlerSize.Width;

        //==============================================
        #region Public
        public FrameControlerControl(NodeElement node)
        {
            this.currentNode = node;

            this.Init();
        }
        #endregion
        //==============================================
        #region Private
        void Init()
        {
            Panel.SetZIndex(this, 1);
        }

        //==============================================
        public void Uninit()
        {
            // After this, Render returns at once because currentNode is null.
            currentNode = null;
        }

        //==============================================
        Rect GetRenderRect()
        {
            ScrollViewer sequenceControlScrollViewer = currentNode.CurrentGraphManager.SequenceScrollViewer;

            // The scroll offsets give the viewport's top-left in canvas coordinates, so this rect
            // can be compared directly with the node's CanvasX and CanvasY.
            Rect renderRect = new Rect(sequenceControlScrollViewer.HorizontalOffset, sequenceControlScrollViewer.VerticalOffset, sequenceControlScrollViewer.ViewportWidth, sequenceControlScrollViewer.ViewportHeight);

            return renderRect;
        }
        //==============================================
        /// <summary>
        /// 绘制缩略状态下的帧控制器
        /// </summary>
        /// <param name="drawingContext"></param>
        /// <param name="nodeLeftX"></param>
        /// <param name="nodeRightX"></param>
        /// <param name="nodeTopY"></param>
        /// <param name="nodeBottomY"></param>
        /// <param name="renderRect"></param>
        void RenderAddbreviateLine(DrawingContext drawingContext, double nodeLeftX, double nodeRightX, double nodeTopY, double nodeBottomY, Rect renderRect)
        {
            // The bar is clipped to the viewport and measured from the node's left edge; e.g. a
            // node spanning 100..500 with a viewport of 200..400 gives start 100, end 300 and
            // width 200.
            double lineStartX = Math.Max(nodeLeftX, renderRect.Left) - nodeLeftX;
            double lineEndX = Math.Min(nodeRightX, renderRect.Right) - nodeLeftX;
            // Centers the bar vertically within the node: a node height of 40 and a controller
            // height of 10 give y = 15.
            double lineY = (nodeBottomY - nodeTopY - GraphSetting.FrameControlerSize.Height) / 2;

            Rect rect = new Rect(lineStartX, lineY, lineEndX - lineStartX, GraphSetting.FrameControlerSize.Height);

            drawingContext.DrawRectangle(GraphSetting.FrameControlerBackgroundNormalBrush, GraphSetting.FrameControlerBorderPen, rect);
        }
        //==============================================
        void Render(DrawingContext drawingContext)
        {
            if (currentNode == null || currentNode.Visible == false || currentNode.FrameControlerData.Count == 0)
            {
                return;
            }

            Rect renderRect = GetRenderRect();

            //Node位置
            double nodeLeftX = currentNode.CanvasX;
            double nodeRightX = nodeLeftX + currentNode.Width;
            double nodeTopY = currentNode.CanvasY;
            double nodeBottomY = nodeTopY + currentNode.CurrentNodeControl.Height;

            //不可见区域 直接返回 不需要进行绘制
            if (nodeTopY > renderRect.Bottom || nodeBottomY < renderRect.Top || nodeLeftX > renderRect.Right || nodeRightX < renderRect.Left)
            {
                return;
            }

            //未激活且开启缩略
            if (!currentNode.Activated && currentNode.IsAllFillFrameControler())
            {
                RenderAddbreviateLine(drawingContext, nodeLeftX, nodeRightX, nodeTopY, nodeBottomY, renderRect);

                return;
            }

            //记录上一帧控制器右侧坐标
            double lastRectRight = double.NaN;

            List<FrameControler> frameControlerSortList = new List<FrameControler>(currentNode.FrameControlerData.Values);
            // Sorting by CurrentFrame lets the loop stop at the first controller past the
            // viewport, and lets each controller be compared only with the last one drawn.
            frameControlerSortList.Sort((FrameControler a, FrameControler b) => { return a.CurrentFrame - b.CurrentFrame; });

            for (int i = 0; i < frameControlerSortList.Count; i++)
            {
                FrameControler frame = frameControlerSortList[i];
                Rect frameRenderRect = frame.RenderRect;

                // Rect is a struct, so this moves a local copy into canvas coordinates without
                // changing frame.RenderRect.
                frameRenderRect.X += nodeLeftX;
                frameRenderRect.Y += nodeTopY;

                //不可见区域
                if (frameRenderRect.Top > renderRect.Bottom || frameRenderRect.Bottom < renderRect.Top || frameRenderRect.Left > renderRect.Right)
                {
                    // This ends the whole loop, not just this entry, so later controllers in the
                    // sorted order are not tested.
                    return;
                }
                else if (frameRenderRect.Right < renderRect.Left)
                {//不可见
                    continue;
                }
                else if (!double.IsNaN(lastRectRight) && frameRenderRect.Left <= lastRectRight)
                {//与上一帧控制器重叠

                }
                else
                {
                    // A controller whose left edge is at or before the right edge of the last
                    // drawn one is skipped. Only drawn controllers update lastRectRight, and NaN
                    // means none has been drawn yet.
                    frame.Render(drawingContext);

                    lastRectRight = frameRenderRect.Right;
                }
            }

        }

        //==============================================
        protected override void OnRender(DrawingContext drawingContext)
        {
            Render(drawingContext);
        }
        #endregion
    }
}
