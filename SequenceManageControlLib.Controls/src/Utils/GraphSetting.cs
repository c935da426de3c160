/*
 * Static drawing resources for the sequence panel: margins, text, background and border brushes,
 * and four small icons built from path markup. Brushes go through GetBrush, which caches one
 * frozen SolidColorBrush per color, so equal colors share one instance. CreateImage turns a path
 * string into a frozen white DrawingImage on a 10 by 10 transparent square. Field initializers
 * call these helpers while the type is still being initialized.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace SequenceManageControlLib.Utils
{
    /// <summary>
    /// 序列管理面板的绘制设定; 展开/折叠图片用几何图形画出
    /// </summary>
    public static class GraphSetting
    {
        public static Thickness ParameterControlMargin = new Thickness(16, 0, 4, 0);
        public static Thickness SequenceControlMargin = new Thickness(0);

        public static Brush TextBrush = GetBrush(Colors.White);
        public static Brush NormalBackgroundBrush = GetBrush(Color.FromRgb(70, 70, 70));
        public static Brush ActivatedBackgroundBrush = GetBrush(Color.FromRgb(90, 90, 90));
        public static Brush SelectedBackgroundBrush = GetBrush(Color.FromRgb(110, 100, 70));
        public static Brush BorderNormalBrush = GetBrush(Color.FromRgb(40, 40, 40));
        public static Brush BorderSelectedBrush = GetBrush(Colors.Orange);

        /// <summary>
        /// 展开: 向下的三角
        /// </summary>
        public static ImageSource ExpandImageSource = CreateImage("M 0,2 L 10,2 L 5,8 Z");

        /// <summary>
        /// 折叠: 向右的三角
        /// </summary>
        public static ImageSource CollapseImageSource = CreateImage("M 2,0 L 8,5 L 2,10 Z");

        /// <summary>
        /// 添加节点: 加号
        /// </summary>
        public static ImageSource AddNodeImageSource = CreateImage("M 4,0 L 6,0 L 6,4 L 10,4 L 10,6 L 6,6 L 6,10 L 4,10 L 4,6 L 0,6 L 0,4 L 4,4 Z");

        /// <summary>
        /// 添加关键帧: 菱形
        /// </summary>
        public static ImageSource AddKeyFrameImageSource = CreateImage("M 5,0 L 10,5 L 5,10 L 0,5 Z");

        /// <summary>
        /// Cache of frozen brushes keyed by color, filled lazily.
        /// </summary>
        static Dictionary<Color, Brush> brushData;

        public static Brush GetBrush(Color color)
        {
            // Built on first call: the brush fields above are initialized in text order and call
            // GetBrush before this field could get a value.
            if (brushData == null)
                brushData = new Dictionary<Color, Brush>();

            Brush brush;
            if (!brushData.TryGetValue(color, out brush))
            {
                brush = new SolidColorBrush(color);
                // Frozen, so the shared brush cannot be changed.
                brush.Freeze();
                brushData[color] = brush;
            }
            return brush;
        }

        static ImageSource CreateImage(string geometry)
        {
            // 10x10 的透明底, 图形居中
            GeometryGroup geometryGroup = new GeometryGroup();
            // The transparent square fixes the image bounds at 0..10, so a triangle spanning only
            // y 2..8 keeps its offset.
            geometryGroup.Children.Add(new RectangleGeometry(new Rect(0, 0, 10, 10)));
            DrawingGroup drawingGroup = new DrawingGroup();
            drawingGroup.Children.Add(new GeometryDrawing(Brushes.Transparent, null, geometryGroup));
            drawingGroup.Children.Add(new GeometryDrawing(GetBrush(Colors.White), null, Geometry.Parse(geometry)));
            DrawingImage image = new DrawingImage(drawingGroup);
            image.Freeze();
            return image;
        }
    }
}
