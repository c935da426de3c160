/*
 * Draws the body of one timeline node: its base rectangle in the node's color, a shaded copy
 * section with a divider per copy, the highlighted resize or copy region, and text labels. Label
 * texts and their positions are cached in fields and rebuilt through the Update methods. The owner
 * must run these before the control renders, because OnRender reads the fields without null
 * checks. Labels that don't fit the base width are hidden, and the name then moves into a tooltip.
 * Uninit drops the element and the texts, so later renders draw nothing.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// 节点基础控件
    /// </summary>
    class NodeBaseControl : UserControl
    {
        //============================
        NodeElement currentNodeElement;//标识当前节点

        //----------------------------
        #region Text
        //格式化文本
        FormattedText elementNameFormattedText;
        FormattedText elementCopyCountFormattedText;

        FormattedText beginFrameFormattedText;
        FormattedText endFrameFormattedText;
        FormattedText copyEndFrameFormattedText;

        FormattedText frameCountFormattedText;

        //文本坐标 相对于节点基础控件Control
        Point elementNameTextPosition;
        /// <summary>
        /// Positions are relative to this control's top-left, which is the origin DrawText uses in
        /// OnRender.
        /// </summary>
        Point elementCopyCountTextPosition;

        Point beginFrameTextPosition;
        Point endFrameTextPosition;
        Point copyEndFrameTextPosition;

        Point frameCountTextPosition;


        #endregion
        //============================
        #region Public

        #region Constructor
        public NodeBaseControl(NodeElement nodeElement)
        {
            this.currentNodeElement = nodeElement;

            Init();
        }
        #endregion

        //============================
        #region Init
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {

        }
        #endregion

        //============================
        /// <summary>
        /// 反初始化
        /// </summary>
        public void Uninit()
        {
            // With the element null, CheckCanRender fails and OnRender draws nothing; the Update
            // methods must not be called after this.
            currentNodeElement = null;

            elementNameFormattedText = null;
            elementCopyCountFormattedText = null;

            beginFrameFormattedText = null;
            endFrameFormattedText = null;
            copyEndFrameFormattedText = null;

            frameCountFormattedText = null;
        }
        //============================
        #region Formatted Text
        public void UpdateElementNameFormattedText()
        {
            // Each text update also recomputes that label's position, because the position depends
            // on the measured text size.
            elementNameFormattedText = ElementManager.GetElementFormattedText(currentNodeElement.Name);

            UpdateElementNameTextPosition();
        }

        public void UpdateElementCopyCountFormattedText()
        {
            // With zero copies, the old text and position are kept as they were;
            // RenderNodeCopyText draws the count only while CopyCount is above zero.
            if (currentNodeElement.CopyCount == 0)
            {
                return;
            }

            elementCopyCountFormattedText = ElementManager.GetNodeValueFormattedText(currentNodeElement.CopyCount);

            UpdateElementCopyCountTextPosition();
        }

        public void UpdateBeginFrameFormattedText()
        {
            beginFrameFormattedText = ElementManager.GetNodeValueFormattedText(currentNodeElement.BeginFrame);

            UpdateBeginFrameTextPosition();
        }

        public void UpdateEndFrameFormattedText()
        {
            endFrameFormattedText = ElementManager.GetNodeValueFormattedText(currentNodeElement.EndFrame);

            UpdateEndFrameTextPosition();
        }

        public void UpdateCopyEndFrameFormattedText()
        {
            // Without a copy section there is no copy end frame to show; RenderNodeCopyText also
            // returns on zero CopyWidth, so any text left here is not drawn.
            if (currentNodeElement.CopyWidth == 0)
            {
                return;
            }

            copyEndFrameFormattedText = ElementManager.GetNodeValueFormattedText(currentNodeElement.CopyEndFrame);

            UpdateCopyEndFrameTextPosition();
        }

        public void UpdateFrameCountFormattedText()
        {
            frameCountFormattedText = ElementManager.GetNodeValueFormattedText(currentNodeElement.FrameCount);

            UpdateFrameCountTextPosition();
        }

        public void UpdateFormattedText()
        {
            // The name must be built first, because the copy count position reads
            // elementNameFormattedText.Height.
            UpdateElementNameFormattedText();
            UpdateElementCopyCountFormattedText();

            UpdateBeginFrameFormattedText();
            UpdateEndFrameFormattedText();
            UpdateCopyEndFrameFormattedText();

            UpdateFrameCountFormattedText();
        }

        //============================
        /// <summary>
        /// 节点名字
        /// </summary>
        void UpdateElementNameTextPosition()
        {
            //居中显示
            double x = (ElementManager.GetNodeBaseControlBaseRectWidth(currentNodeElement) - elementNameFormattedText.Width) / 2.0f;

            //高度一致 居下
            double y = ElementManager.GetNodeBaseControlHeight(currentNodeElement) - elementNameFormattedText.Height - GraphSetting.NodeTextMargin.Height;

            // The name is centered across the base rect and placed at the bottom, one margin up;
            // e.g. a base width of 200 and a text width of 60 give x = 70.
            elementNameTextPosition = new Point(x, y);
        }

        /// <summary>
        /// 复制次数
        /// </summary>
        void UpdateElementCopyCountTextPosition()
        {
            //X位置先定位到Border处 并且居中 基础宽度 - Border宽度 / 2 - 数值宽度 / 2
            double x = (currentNodeElement.BaseWidth - GraphSetting.BorderWidth - elementCopyCountFormattedText.Width) / 2.0f;
            // Moves the centered value into the first copy section, which starts at BaseWidth -
            // BorderWidth; e.g. BaseWidth 100, BorderWidth 2 and text width 10 give (98 - 10) / 2
            // + 98 = 142.
            x += currentNodeElement.BaseWidth - GraphSetting.BorderWidth;

            //Y位置 居中
            double y = (ElementManager.GetNodeBaseControlHeight(currentNodeElement) - elementNameFormattedText.Height) / 2.0f;

            elementCopyCountTextPosition = new Point(x, y);
        }

        /// <summary>
        /// 开始帧
        /// </summary>
        void UpdateBeginFrameTextPosition()
        {
            double x, y;

            x = GraphSetting.NodeTextMargin.Width;
            y = GraphSetting.NodeTextMargin.Height;

            beginFrameTextPosition = new Point(x, y);
        }

        /// <summary>
        /// 结束帧
        /// </summary>
        void UpdateEndFrameTextPosition()
        {
            //总宽-结束帧值宽 - 文本间距（右侧Margin）
            double x = ElementManager.GetNodeBaseControlBaseRectWidth(currentNodeElement) - endFrameFormattedText.Width;
            // Right-aligns the end frame inside the base rect, one margin from its right edge.
            x -= GraphSetting.NodeTextMargin.Width;

            //Y位置保持Margin
            double y = GraphSetting.NodeTextMargin.Height;

            endFrameTextPosition = new Point(x, y);
        }

        /// <summary>
        /// 复制结尾帧
        /// </summary>
        void UpdateCopyEndFrameTextPosition()
        {
            if (currentNodeElement.CopyWidth == 0)
            {
                return;
            }

            //总宽-结束帧值宽 - 文本间距（右侧Margin）
            double x = ElementManager.GetNodeBaseControlWidth(currentNodeElement) - copyEndFrameFormattedText.Width;
            // Unlike the end frame, this aligns to the full control width including the copies, so
            // the value sits at the right end of the copy section.
            x -= GraphSetting.NodeTextMargin.Width;

            //Y位置保持Margin
            double y = GraphSetting.NodeTextMargin.Height;

            copyEndFrameTextPosition = new Point(x, y);

        }

        /// <summary>
        /// 帧总数
        /// </summary>
        void UpdateFrameCountTextPosition()
        {
            //基础宽度 - 文本宽度 / 2 
            double x = (ElementManager.GetNodeBaseControlBaseRectWidth(currentNodeElement) - frameCountFormattedText.Width) / 2.0f;

            //Y位置保持Margin
            double y = GraphSetting.NodeTextMargin.Height;

            // The frame count is centered across the base rect, between the begin and end frame
            // labels, all on the top margin line.
            frameCountTextPosition = new Point(x, y);
        }

        #endregion
        //============================
        /// <summary>
        /// 移动时刷新坐标
        /// </summary>
        public void UpdateTextPosition(double moveOffset)
        {
            // Shifts only the three frame labels by the drag offset; the name and copy label
            // positions stay until their Update methods run.
            beginFrameTextPosition.X += moveOffset;
            endFrameTextPosition.X += moveOffset;
            frameCountTextPosition.X += moveOffset;
        }

        //============================
        #region Render

        /// <summary>
        /// 绘制调节区域
        /// </summary>
        /// <param name="drawingContext"></param>
        void RenderResizeRegion(DrawingContext drawingContext)
        {
            // The element supplies the rect, which is drawn with no offset and so is in this
            // control's coordinates.
            Rect resizeRect = currentNodeElement.GetResizeRegion();

            // GraphSetting.EmptyRect is the "no region" result, and nothing is drawn for it.
            if (resizeRect == GraphSetting.EmptyRect)
            {
                return;
            }

            drawingContext.DrawRectangle(GraphSetting.AdjustRegionBackgroundBrush, null, resizeRect);
        }

        /// <summary>
        /// 绘制复制区域
        /// </summary>
        /// <param name="drawinContext"></param>
        void RenderCopyRegion(DrawingContext drawinContext)
        {
            Rect copyRect = currentNodeElement.GetCopyRegion();

            if (copyRect == GraphSetting.EmptyRect)
            {
                return;
            }

            drawinContext.DrawRectangle(GraphSetting.AdjustRegionBackgroundBrush, null, copyRect);
        }
        void RenderAdjustRegion(DrawingContext drawingContext)
        {
            // Only the Resize and Copy modes have a highlight; any other mode draws none.
            if (currentNodeElement.AdjustMode == AdjustMode.Resize)
            {
                RenderResizeRegion(drawingContext);
            }
            else if (currentNodeElement.AdjustMode == AdjustMode.Copy)
            {
                RenderCopyRegion(drawingContext);
            }
        }

        /// <summary>
        /// 绘制节点基础文本
        /// </summary>
        /// <param name="drawingContext"></param>
        void RenderNodeBaseText(DrawingContext drawingContext)
        {
            // The three frame values are shown together or not at all.
            if (CanRenderNodeValue())
            {
                //开始帧
                drawingContext.DrawText(beginFrameFormattedText, beginFrameTextPosition);

                //结束帧
                drawingContext.DrawText(endFrameFormattedText, endFrameTextPosition);

                //帧总数
                drawingContext.DrawText(frameCountFormattedText, frameCountTextPosition);
            }

            // When the name fits, it is drawn and the tooltip is removed; otherwise the tooltip
            // carries the name and frame range, e.g. "Walk [10 - 40]". Rendering therefore also
            // sets the ToolTip property.
            if (CanRenderNodeName())
            {
                //元素名
                drawingContext.DrawText(elementNameFormattedText, elementNameTextPosition);

                this.ToolTip = null;
            }
            else
            {
                this.ToolTip = string.Format("{0} [{1} - {2}]", currentNodeElement.Name, currentNodeElement.BeginFrame, currentNodeElement.EndFrame);
            }
        }

        /// <summary>
        /// 绘制节点复制文本
        /// </summary>
        /// <param name="drawingContext"></param>
        void RenderNodeCopyText(DrawingContext drawingContext)
        {
            if (currentNodeElement.CopyWidth == 0)
            {
                return;
            }

            //复制次数
            if (currentNodeElement.CopyCount > 0)
            {
                drawingContext.DrawText(elementCopyCountFormattedText, elementCopyCountTextPosition);
            }

            //复制节点的结尾帧
            drawingContext.DrawText(copyEndFrameFormattedText, copyEndFrameTextPosition);

        }
        bool CanRenderNodeValue()
        {
            //绘制节点数值 确环能否绘制的下
            double canRenderValueTotalWidth = beginFrameFormattedText.Width + frameCountFormattedText.Width + endFrameFormattedText.Width;
            // The sum includes four margins; e.g. text widths 20 + 15 + 20 with a margin of 5 give
            // 75, so a BaseWidth of 70 hides all three, while a total exactly equal to BaseWidth
            // still fits.
            canRenderValueTotalWidth += GraphSetting.NodeTextMargin.Width * 4;

            if (canRenderValueTotalWidth > currentNodeElement.BaseWidth)
            {
                return false;
            }
            return true;
        }
        bool CanRenderNodeName()
        {
            //确保能绘制下
            double canRenderElementNameTotalWidth = elementNameFormattedText.Width;
            canRenderElementNameTotalWidth += GraphSetting.NodeTextMargin.Width * 2;

            // This uses >= where CanRenderNodeValue uses >, so a name whose width plus two margins
            // equals BaseWidth is hidden.
            if (canRenderElementNameTotalWidth >= currentNodeElement.BaseWidth)
            {
                return false;
            }

            return true;
        }

        void RenderNodeText(DrawingContext drawingContext)
        {
            RenderNodeBaseText(drawingContext);

            RenderNodeCopyText(drawingContext);
        }

        /// <summary>
        /// 绘制基础矩形
        /// </summary>
        /// <param name="drawingContext"></param>
        void RenderBaseRect(DrawingContext drawingContext)
        {
            // The fill color comes from the node's BackColor through GraphSetting.GetBrush; with
            // no pen, the base rect is filled without an outline.
            Rect baseRect = ElementManager.GetNodeBaseControlBaseRect(currentNodeElement);

            Brush backgroundBrush = GraphSetting.GetBrush(currentNodeElement.BackColor);

            drawingContext.DrawRectangle(backgroundBrush, null, baseRect);
        }

        void RenderCopySectionBorder(DrawingContext drawingContext)
        {
            // Each divider sits one border width left of a copy boundary: BaseWidth 100,
            // BorderWidth 2 and CopyCount 3 give lines at x = 98, 198 and 298, each spanning the
            // full ActualHeight.
            double startX = currentNodeElement.BaseWidth - GraphSetting.BorderWidth;

            for (int i = 0; i < currentNodeElement.CopyCount; i++)
            {
                double borderX = startX + i * currentNodeElement.BaseWidth;

                Point p1 = new Point(borderX, 0);
                Point p2 = new Point(borderX, ActualHeight);

                drawingContext.DrawLine(GraphSetting.BorderNoramlPen, p1, p2);
            }
        }
        /// <summary>
        /// 绘制复制矩形区域
        /// </summary>
        /// <param name="drawingContext"></param>
        void RenderCopyRect(DrawingContext drawingContext)
        {
            if (currentNodeElement.CopyWidth == 0)
            {
                return;
            }

            Rect copyRect = ElementManager.GetNodeBaseControlCopyRect(currentNodeElement);

            // A zero-size copy rect skips both the fill and the dividers.
            if (copyRect.Width == 0 || copyRect.Height == 0)
            {
                return;
            }

            //绘制矩形
            drawingContext.DrawRectangle(GraphSetting.NodeCopyBackgroundBrush, null, copyRect);

            //绘制Border
            RenderCopySectionBorder(drawingContext);

        }

        /// <summary>
        /// 绘制背景（包含节点自身、复制节点等）
        /// </summary>
        /// <param name="drawingContext"></param>
        void RenderBackground(DrawingContext drawingContext)
        {
            RenderBaseRect(drawingContext);

            // The copy rect is drawn after the base rect, so it covers the base wherever the two
            // overlap.
            RenderCopyRect(drawingContext);
        }

        /// <summary>
        /// 准备绘制
        /// </summary>
        /// <returns></returns>
        bool CheckCanRender()
        {
            // currentNodeElement is null after Uninit. A zero actual size means layout hasn't
            // sized the control yet, so there is nothing to draw.
            if (currentNodeElement == null || currentNodeElement.Visible == false || !currentNodeElement.CheckCanRender())
            {
                return false;
            }

            if (ActualWidth <= 0 || ActualHeight <= 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// The paint order sets the layering: background first, then the adjust highlight over it,
        /// then the text on top.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (CheckCanRender() == false)
            {
                return;
            }

            //背景矩形
            RenderBackground(drawingContext);

            //调节区域
            RenderAdjustRegion(drawingContext);

            //文本
            RenderNodeText(drawingContext);
        } 
        #endregion
        #endregion
    }
}
