/*
 * Drawing settings for the time shaft: logical sizes before zoom, colours, a cursor, and brushes
 * and pens shared by everything that reads them. Every brush and pen built here is passed through
 * Freeze before it is stored, so one instance can be shared and can no longer be modified.
 * GetBrush extends that to any colour through a per-colour cache. Static initializers run in
 * textual order, so fields that build on other fields must stay below them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace AnimationTimeShaftControlLib.Utils
{
    /// <summary>
    /// 时间轴的绘制设定: 尺寸(逻辑单位, 缩放前)、画刷和画笔
    /// </summary>
    internal static class GraphSetting
    {
        //尺寸
        public static double BorderWidth = 1;
        public static double NodeCanvasDefaultHeight = 22;
        public static double SequenceGroupDefaultHeight = 22;
        public static double SequenceLabelWidth = 12;
        /// <summary>
        /// 一帧的逻辑宽度, 缩放为1时每帧的像素数
        /// </summary>
        public const double FrameLogicalWidth = 10;
        public static double NodeDedaultWidth = 100;
        public static double NodeMinWidth = 10;
        public static double NodeAdjustRegionWidth = 6;
        public static double NodeMinEditWidth = 18;
        public static double ControlPreviewOpactity = 0.5;
        public static double TimeShaftHeight = 24;
        /// <summary>
        /// 标尺两个数字之间的最小像素间距
        /// </summary>
        public const double TimeShaftLabelMinSpace = 50;
        public static Size FrameControlerSize = new Size(6, 12);
        public static Size NodeTextMargin = new Size(2, 1);
        public static Point EmptyPoint = new Point(0, 0);
        /// <summary>
        /// Rect.Empty is not a zero-sized rectangle at the origin: its position is positive
        /// infinity and its size negative infinity, unlike EmptyPoint, which is (0, 0).
        /// </summary>
        public static Rect EmptyRect = Rect.Empty;

        //颜色
        public static Color NodeBaseBackColor = Color.FromRgb(70, 130, 180);
        public static Color SequenceGroupDefaultBackColor = Color.FromRgb(120, 120, 160);
        public static Cursor FrameControlerCursor = Cursors.Hand;

        public static Brush AdjustRegionBackgroundBrush = Freeze(new SolidColorBrush(Color.FromArgb(120, 255, 255, 255)));
        public static Brush BorderNormalBrush = Freeze(new SolidColorBrush(Color.FromRgb(40, 40, 40)));
        public static Brush BorderActivatedBrush = Freeze(new SolidColorBrush(Color.FromRgb(150, 150, 150)));
        public static Brush BorderSelectedBrush = Freeze(new SolidColorBrush(Colors.Orange));
        public static Brush FrameControlerBackgroundNormalBrush = Freeze(new SolidColorBrush(Colors.Gold));
        public static Brush FrameControlerBackgroundSelectedBrush = Freeze(new SolidColorBrush(Colors.Red));
        public static Brush NodeCopyBackgroundBrush = Freeze(new SolidColorBrush(Color.FromRgb(110, 110, 110)));
        public static Brush ControlBackgroundBrush = Freeze(new SolidColorBrush(Color.FromRgb(60, 60, 60)));
        public static Brush TextBrush = Freeze(new SolidColorBrush(Colors.White));

        public static Pen AnimationTimeLineBorderPen = Freeze(new Pen(Brushes.Red, 1));
        /// <summary>
        /// Reads BorderNormalBrush, which is set above; moving this field above that brush would
        /// build the pen with a null brush.
        /// </summary>
        public static Pen BorderNoramlPen = Freeze(new Pen(BorderNormalBrush, 1));
        public static Pen FrameControlerBorderPen = Freeze(new Pen(Brushes.Black, 1));
        public static Pen MultiSelectMarkBorderPen = Freeze(new Pen(Brushes.White, 1) { DashStyle = DashStyles.Dash });
        public static Pen NodePreviewBorderPen = Freeze(new Pen(Brushes.White, 1) { DashStyle = DashStyles.Dot });
        /// <summary>
        /// Depends on TextBrush already being initialized above, for the same ordering reason.
        /// </summary>
        public static Pen TimeShaftPen = Freeze(new Pen(TextBrush, 1));

        /// <summary>
        /// GetBrush's cache. It only grows, holding one frozen brush per distinct colour ever
        /// requested.
        /// </summary>
        static Dictionary<Color, Brush> brushData = new Dictionary<Color, Brush>();

        /// <summary>
        /// 滚动条资源, 每次取得新的字典, 因为一个字典只能属于一个控件
        /// </summary>
        public static ResourceDictionary ScrollViewerResourceDictionary
        {
            // The dictionary starts empty, and each read returns a different instance.
            get { return new ResourceDictionary(); }
        }

        /// <summary>
        /// Looks the colour up first and creates, freezes and stores a brush only on a miss. For
        /// example, two calls with NodeBaseBackColor return the same brush instance.
        /// </summary>
        public static Brush GetBrush(Color color)
        {
            Brush brush;
            if (!brushData.TryGetValue(color, out brush))
            {
                brush = Freeze(new SolidColorBrush(color));
                brushData[color] = brush;
            }
            return brush;
        }

        /// <summary>
        /// Freezes in place and returns the same object, so a field initializer can create, freeze
        /// and assign in one expression. Freeze throws InvalidOperationException if the object
        /// cannot be frozen.
        /// </summary>
        static T Freeze<T>(T freezable) where T : Freezable
        {
            freezable.Freeze();
            return freezable;
        }
    }
}
