/*
 * Converts between logical canvas units, rendered pixels and frame numbers, picks the ruler label
 * spacing, serializes archive data and keeps an in-memory log. Every conversion scales by XScale,
 * given directly or read from a GraphManager, so Frame2RenderValue multiplies a frame by
 * FrameLogicalWidth times XScale. The log list is static and shared by all callers until ClearLog
 * empties it, and SaveLog writes entries in the order they were added. GetMaxID walks the nested
 * dictionaries of archive data, and the TextBlock helpers style player group name labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Managers;

namespace AnimationTimeShaftControlLib.Utils
{
    /// <summary>
    /// 坐标换算、存取和日志。渲染值 = 逻辑值 x 缩放; 帧 x 每帧像素(GetGridXOffset) = 渲染X
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Static and unbounded, so entries pile up across every caller until ClearLog runs.
        /// </summary>
        static List<string> logData = new List<string>();

        /// <summary>
        /// 标尺每个数字之间的帧数可选值
        /// </summary>
        static readonly int[] xValueQuotietyGroup = new int[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000 };

        #region 坐标换算
        public static double LogicalValue2RenderValue(double xScale, double logicalValue)
        {
            return logicalValue * xScale;
        }

        public static double RenderValue2LogicalValue(double xScale, double renderValue)
        {
            return renderValue / xScale;
        }

        public static double LogicalValue2RenderValue(GraphManager graphManager, double logicalValue)
        {
            return LogicalValue2RenderValue(graphManager.XScale, logicalValue);
        }

        public static double RenderValue2LogicalValue(GraphManager graphManager, double renderValue)
        {
            return RenderValue2LogicalValue(graphManager.XScale, renderValue);
        }

        /// <summary>
        /// 每帧的渲染宽度
        /// </summary>
        public static double GetGridXOffset(double xScale)
        {
            // For example, with FrameLogicalWidth 10 and XScale 1.5, each frame spans 15 rendered
            // pixels.
            return LogicalValue2RenderValue(xScale, GraphSetting.FrameLogicalWidth);
        }

        public static double GetGridXOffset(GraphManager graphManager)
        {
            return GetGridXOffset(graphManager.XScale);
        }

        public static double Frame2RenderValue(GraphManager graphManager, int frame)
        {
            return frame * GetGridXOffset(graphManager);
        }

        /// <summary>
        /// 渲染X换成最近的帧
        /// </summary>
        public static int RenderValue2Frame(double renderValue, double gridXOffset)
        {
            // Halfway values go to the even frame: 25 / 10 = 2.5 gives frame 2, while 35 / 10 =
            // 3.5 gives frame 4.
            return (int)Math.Round(renderValue / gridXOffset);
        }

        /// <summary>
        /// 标尺上每个数字相隔的帧数: 使数字间距不小于 TimeShaftLabelMinSpace 的最小可选值
        /// </summary>
        public static int GetXValueQuotiety(double gridXOffset)
        {
            // The scan runs in ascending order, so the first step whose label spacing reaches the
            // minimum wins. With 3 pixels per frame and a minimum of 40, the spacings run 3, 6,
            // 15, 30 and 60, so 20 is returned.
            foreach (int quotiety in xValueQuotietyGroup)
            {
                if (quotiety * gridXOffset >= GraphSetting.TimeShaftLabelMinSpace)
                {
                    return quotiety;
                }
            }
            // When even 1000 frames fall short of the minimum spacing, the largest step is used
            // anyway.
            return xValueQuotietyGroup[xValueQuotietyGroup.Length - 1];
        }
        #endregion

        #region 存取
        public static byte[] SerializeData(object data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Every type in the object graph must be serializable, or Serialize throws.
                // DeserializeData reads these bytes back.
                new BinaryFormatter().Serialize(stream, data);
                return stream.ToArray();
            }
        }

        public static object DeserializeData(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// 存档数据中最大的ID: 各层字典的 int 键和 "id" 项
        /// </summary>
        public static int GetMaxID(object data)
        {
            int maxID = 0;
            // Null and non-dictionary values add 0, which is also where the recursion stops.
            IDictionary dictionary = data as IDictionary;
            if (dictionary == null)
                return maxID;

            foreach (DictionaryEntry entry in dictionary)
            {
                if (entry.Key is int)
                    maxID = Math.Max(maxID, (int)entry.Key);
                else if ("id".Equals(entry.Key) && entry.Value is int)
                    maxID = Math.Max(maxID, (int)entry.Value);
                // Each value is searched recursively, so IDs at any depth count: an int key 7
                // under an entry whose "id" is 12 yields 12.
                maxID = Math.Max(maxID, GetMaxID(entry.Value));
            }
            return maxID;
        }

        public static string Color2String(Color color)
        {
            // Produces text such as #FF336699, which String2Color parses back into the same color.
            return color.ToString(CultureInfo.InvariantCulture);
        }

        public static Color String2Color(string text)
        {
            return (Color)ColorConverter.ConvertFromString(text);
        }
        #endregion

        #region 日志
        public static void AddLog(string content)
        {
            // Each entry is stamped with the local time to the millisecond, such as
            // [14:03:07.250].
            logData.Add(string.Format("[{0:HH:mm:ss.fff}] {1}", DateTime.Now, content));
        }

        public static void ClearLog()
        {
            logData.Clear();
        }

        public static void SaveLog(string fileName)
        {
            File.WriteAllLines(fileName, logData.ToArray());
        }
        #endregion

        #region 控件
        public static void InitTextBlock(TextBlock textBlock)
        {
            textBlock.Foreground = GraphSetting.TextBrush;
            textBlock.FontSize = 11;
            textBlock.Margin = new Thickness(4, 0, 4, 0);
            textBlock.VerticalAlignment = VerticalAlignment.Center;
        }

        public static void UpdateNameTextBlock(TextBlock textBlock, PlayerGroupElement playerGroupElement)
        {
            textBlock.Text = playerGroupElement.Name;
            // Bold marks the selected player group, so this must be called again whenever Selected
            // or Name changes.
            textBlock.FontWeight = playerGroupElement.Selected ? FontWeights.Bold : FontWeights.Normal;
        }
        #endregion
    }
}
