/*
 * Shared row and header heights plus the panel background, whose brush comes frozen and cached
 * from GraphSetting.GetBrush.
 */
using System.Windows.Media;

namespace SequenceManageControlLib.Utils
{
    /// <summary>
    /// 与时间轴共用的尺寸: BorderWidth、NodeCanvasDefaultHeight 必须与 AnimationTimeShaftControlLib 的 GraphSetting 相同, 行才能对齐
    /// </summary>
    public static class GenericSetting
    {
        public static double BorderWidth = 1;
        public static double NodeCanvasDefaultHeight = 22;
        public static double PlayerGroupHeaderHeight = 22;
        public static double SequenceGroupHeaderHeight = 21;

        /// <summary>
        /// Reading this field first runs GraphSetting's static initializers.
        /// </summary>
        public static Brush ControlBackgroundBrush = GraphSetting.GetBrush(Color.FromRgb(60, 60, 60));
    }
}
