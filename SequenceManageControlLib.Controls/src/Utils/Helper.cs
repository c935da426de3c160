/*
 * Gives the WPF buttons, borders, text blocks and separators of the sequence manage controls one
 * fixed look, and picks background and border brushes from an element's state. Each public brush
 * overload reads the Selected flag of the element's node and, for the background, IsMouseOver of
 * its control, then hands them to one private helper, so all four element kinds follow the same
 * precedence. Brushes come from GraphSetting and the border width from GenericSetting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SequenceManageControlLib.Elements;

namespace SequenceManageControlLib.Utils
{
    /// <summary>
    /// 控件初始化和按状态(选中/鼠标悬停)取得画刷
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Makes a flat 18 by 18 icon button with a transparent background and no border; Focusable
        /// false keeps it from taking keyboard focus when clicked.
        /// </summary>
        public static void InitButton(Button button)
        {
            button.Width = 18;
            button.Height = 18;
            button.Padding = new Thickness(2);
            button.Margin = new Thickness(1, 0, 1, 0);
            button.Background = Brushes.Transparent;
            button.BorderThickness = new Thickness(0);
            button.Focusable = false;
            button.VerticalAlignment = VerticalAlignment.Center;
        }

        public static void InitBorder(Border border)
        {
            border.BorderThickness = new Thickness(GenericSetting.BorderWidth);
            border.BorderBrush = GraphSetting.BorderNormalBrush;
        }

        public static void InitTextBlock(TextBlock textBlock)
        {
            textBlock.Foreground = GraphSetting.TextBrush;
            textBlock.FontSize = 11;
            textBlock.Margin = new Thickness(4, 0, 4, 0);
            // Long text is cut at a character and ends in an ellipsis rather than running past the
            // 4-unit side margins.
            textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
        }

        public static void InitSeparator(Separator separator)
        {
            separator.Margin = new Thickness(0);
            // The separator is three border widths high, so with a border width of 1 it is 3 units
            // high.
            separator.Height = GenericSetting.BorderWidth * 3;
            separator.Background = GraphSetting.BorderNormalBrush;
        }

        public static string FormatTextBlockText(string text)
        {
            // Null becomes an empty string; any other text passes through unchanged.
            return text ?? string.Empty;
        }

        static Brush GetBackgroundBrush(bool selected, bool activated)
        {
            // Selection wins over hover: a selected element under the mouse still gets the
            // selected brush, and only an unselected hovered element gets the activated brush.
            if (selected)
                return GraphSetting.SelectedBackgroundBrush;
            if (activated)
                return GraphSetting.ActivatedBackgroundBrush;
            return GraphSetting.NormalBackgroundBrush;
        }

        static Brush GetBorderBrush(bool selected)
        {
            // The border depends on selection alone; hovering does not change it.
            return selected ? GraphSetting.BorderSelectedBrush : GraphSetting.BorderNormalBrush;
        }

        public static Brush GetBackgroundBrush(PlayerGroupManageElement element)
        {
            // Each element overload reads its node and control without a null check, so both must
            // be set before the brush is asked for.
            return GetBackgroundBrush(element.CurrentPlayerGroupElement.Selected, element.CurrentControl.IsMouseOver);
        }

        public static Brush GetBackgroundBrush(SequenceGroupManageElement element)
        {
            return GetBackgroundBrush(element.CurrentSequenceGroupElement.Selected, element.CurrentControl.IsMouseOver);
        }

        public static Brush GetBackgroundBrush(SequenceManageElement element)
        {
            // This element kind takes hover from CurrentSequenceManageControl instead of a
            // CurrentControl property.
            return GetBackgroundBrush(element.CurrentSequenceElement.Selected, element.CurrentSequenceManageControl.IsMouseOver);
        }

        public static Brush GetBackgroundBrush(SequenceParameterManageElement element)
        {
            return GetBackgroundBrush(element.CurrentNodeElement.Selected, element.CurrentControl.IsMouseOver);
        }

        public static Brush GetBorderBrush(PlayerGroupManageElement element)
        {
            return GetBorderBrush(element.CurrentPlayerGroupElement.Selected);
        }

        public static Brush GetBorderBrush(SequenceGroupManageElement element)
        {
            return GetBorderBrush(element.CurrentSequenceGroupElement.Selected);
        }

        public static Brush GetBorderBrush(SequenceManageElement element)
        {
            return GetBorderBrush(element.CurrentSequenceElement.Selected);
        }

        public static Brush GetBorderBrush(SequenceParameterManageElement element)
        {
            return GetBorderBrush(element.CurrentNodeElement.Selected);
        }
    }
}
