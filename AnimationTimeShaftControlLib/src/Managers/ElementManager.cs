/*
 * Hands out increasing IDs from five separate counters, one per element kind, and holds static
 * helpers for frame conversion, node repeat counts, the heights and rectangles of sequence rows
 * and node controls, and formatted text. The sizes are built from GraphSetting border and canvas
 * constants, so they agree with the layout SequenceControl builds.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;

namespace AnimationTimeShaftControlLib.Managers
{
    /// <summary>
    /// 元素ID的分配, 以及元素尺寸和文本的计算
    /// </summary>
    public class ElementManager
    {
        int playerGroupElementID = 0;
        int sequenceGroupElementID = 0;
        int sequenceElementID = 0;
        int nodeElementID = 0;
        int frameControlerID = 0;

        static Typeface textTypeface = new Typeface("Arial");

        #region ID
        internal int GetPlayerGroupElementID()
        {
            // Pre-increment, so a fresh manager starts at 1 and never hands out 0.
            return ++playerGroupElementID;
        }

        internal int GetSequenceGroupElementID()
        {
            return ++sequenceGroupElementID;
        }

        internal int GetSequenceElementID()
        {
            return ++sequenceElementID;
        }

        internal int GetNodeElementID()
        {
            return ++nodeElementID;
        }

        internal int GetFrameControlerID()
        {
            return ++frameControlerID;
        }

        /// <summary>
        /// 读取数据后调用, 新分配的ID从读入的最大ID之后开始
        /// </summary>
        internal void ReserveID(int maxID)
        {
            // All five counters rise to the same maximum and are never lowered. Example: a counter
            // at 3 with maxID 10 next gives 11.
            playerGroupElementID = Math.Max(playerGroupElementID, maxID);
            sequenceGroupElementID = Math.Max(sequenceGroupElementID, maxID);
            sequenceElementID = Math.Max(sequenceElementID, maxID);
            nodeElementID = Math.Max(nodeElementID, maxID);
            frameControlerID = Math.Max(frameControlerID, maxID);
        }
        #endregion

        #region 帧和尺寸
        internal static int GetFrameValue(GraphManager graphManager, double x)
        {
            return Helper.RenderValue2Frame(x, Helper.GetGridXOffset(graphManager));
        }

        internal static int GetCopyCount(NodeElement nodeElement)
        {
            // A zero or negative base width gives 0 instead of dividing by it.
            if (nodeElement.BaseWidth <= 0)
            {
                return 0;
            }
            // Example: CopyWidth 300 with BaseWidth 100 gives 3; Math.Round rounds halves to even,
            // so 2.5 gives 2.
            return (int)Math.Round(nodeElement.CopyWidth / nodeElement.BaseWidth);
        }

        /// <summary>
        /// 序列控件高度: 边框 + 基础行, 展开参数时再加分隔线(3个边框宽)和每个附加行
        /// </summary>
        internal static double GetHeight(SequenceElement sequenceElement)
        {
            // With border B, canvas height H and two extra canvases shown: 2B + H + 3B + 2H,
            // matching the row's top and bottom border and the extra stack's top margin.
            double height = GraphSetting.BorderWidth * 2 + GraphSetting.NodeCanvasDefaultHeight;
            int plusNodeCanvasCount = sequenceElement.CurrentSequenceControl.PlusNodeCanvasCount;
            if (sequenceElement.ParameterVisible && plusNodeCanvasCount > 0)
            {
                height += GraphSetting.BorderWidth * 3 + plusNodeCanvasCount * GraphSetting.NodeCanvasDefaultHeight;
            }
            return height;
        }

        internal static double GetNodeCanvasHeight(SequenceElement sequenceElement)
        {
            return GraphSetting.NodeCanvasDefaultHeight;
        }

        internal static double GetNodeBaseControlHeight(NodeElement nodeElement)
        {
            // One border is taken off both the top and the bottom.
            return GraphSetting.NodeCanvasDefaultHeight - GraphSetting.BorderWidth * 2;
        }

        internal static double GetNodeBaseControlWidth(NodeElement nodeElement)
        {
            // Clamped so a node narrower than two borders gets width 0, not a negative width.
            return Math.Max(0, nodeElement.Width - GraphSetting.BorderWidth * 2);
        }

        internal static double GetNodeBaseControlBaseRectWidth(NodeElement nodeElement)
        {
            // Example: Width 100, BaseWidth 40 and B 1 give a control width of 98 and a base rect
            // width of 39.
            return Math.Max(0, Math.Min(nodeElement.BaseWidth - GraphSetting.BorderWidth, GetNodeBaseControlWidth(nodeElement)));
        }

        internal static Rect GetNodeBaseControlBaseRect(NodeElement nodeElement)
        {
            return new Rect(0, 0, GetNodeBaseControlBaseRectWidth(nodeElement), GetNodeBaseControlHeight(nodeElement));
        }

        internal static Rect GetNodeBaseControlCopyRect(NodeElement nodeElement)
        {
            double x = GetNodeBaseControlBaseRectWidth(nodeElement);
            // The repeat part fills the rest; in the example above it starts at 39 and is 59 wide,
            // or 0 wide when there is no repeat.
            double width = Math.Max(0, GetNodeBaseControlWidth(nodeElement) - x);
            return new Rect(x, 0, width, GetNodeBaseControlHeight(nodeElement));
        }
        #endregion

        #region 文本
        internal static FormattedText GetElementFormattedText(string text)
        {
            // Null text is drawn as an empty string.
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, textTypeface, 11, GraphSetting.TextBrush);
        }

        internal static FormattedText GetNodeValueFormattedText(int value)
        {
            return new FormattedText(value.ToString(), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, textTypeface, 9, GraphSetting.TextBrush);
        }
        #endregion
    }
}
