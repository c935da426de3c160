// Replacement for the DevComponents DotNetBar library: style and colour holders. Their values are kept and not drawn.
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle : Component
    {
        public string Name { get; set; }
        public string Class { get; set; }
        public string Description { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        /// <summary>
        /// Border, BorderWidth and BorderColor do not set the four per-side values here, unlike
        /// DotNetBar, where they set all sides at once.
        /// </summary>
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderRightColor { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
    }

    public class ElementStyleCollection : CollectionBase
    {
        public int Add(ElementStyle style) { return List.Add(style); }
        public ElementStyle this[int index] { get { return (ElementStyle)List[index]; } }
    }

    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
    }

    public class BackgroundColorBlend
    {
        public BackgroundColorBlend() { }
        public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; }
        public Color Color { get; set; }
        public float Position { get; set; }
    }

    public class BackgroundColorBlendCollection : CollectionBase
    {
        public void AddRange(BackgroundColorBlend[] blends) { foreach (BackgroundColorBlend b in blends) List.Add(b); }
    }

    /// <summary>
    /// Every colour starts as Color.Empty and setting Style loads no preset colours, unlike
    /// DotNetBar, whose scheme fills them from the chosen style.
    /// </summary>
    public class ColorScheme
    {
        public eDotNetBarStyle Style { get; set; }
        public Color BarBackground { get; set; }
        public Color BarBackground2 { get; set; }
        public Color BarCaptionBackground { get; set; }
        public Color BarCaptionBackground2 { get; set; }
        public Color BarCaptionInactiveBackground { get; set; }
        public Color BarCaptionInactiveBackground2 { get; set; }
        public Color BarCaptionInactiveText { get; set; }
        public Color BarDockedBorder { get; set; }
        public Color BarFloatingBorder { get; set; }
        public Color BarPopupBackground { get; set; }
        public Color BarPopupBorder { get; set; }
        public Color BarStripeColor { get; set; }
        public Color DockSiteBackColor { get; set; }
        public Color DockSiteBackColor2 { get; set; }
        public Color ExplorerBarBackground { get; set; }
        public Color ExplorerBarBackground2 { get; set; }
        public Color ItemBackground { get; set; }
        public Color ItemBackground2 { get; set; }
        public Color ItemCheckedBackground { get; set; }
        public Color ItemCheckedBackground2 { get; set; }
        public Color ItemCheckedBorder { get; set; }
        public Color ItemCheckedText { get; set; }
        public Color ItemDesignTimeBorder { get; set; }
        public Color ItemHotBackground { get; set; }
        public Color ItemHotBackground2 { get; set; }
        public Color ItemHotBorder { get; set; }
        public Color ItemHotText { get; set; }
        public Color ItemPressedBackground { get; set; }
        public Color ItemPressedBackground2 { get; set; }
        public Color ItemPressedBorder { get; set; }
        public Color ItemPressedText { get; set; }
        public Color ItemSeparator { get; set; }
        public Color ItemText { get; set; }
        public Color MenuBackground { get; set; }
        public Color MenuBackground2 { get; set; }
        public Color MenuBarBackground { get; set; }
        public Color MenuBorder { get; set; }
        public Color MenuSide { get; set; }
        public Color MenuSide2 { get; set; }
        public Color PanelBackground { get; set; }
        public Color PanelBackground2 { get; set; }
        public Color PanelBorder { get; set; }
        public Color PanelText { get; set; }
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabBorder { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public Color TabItemBorder { get; set; }
        public Color TabItemBorderDark { get; set; }
        public Color TabItemBorderLight { get; set; }
        public Color TabItemHotBackground { get; set; }
        public Color TabItemHotBackground2 { get; set; }
        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public Color TabItemHotBorder { get; set; }
        public Color TabItemHotBorderDark { get; set; }
        public Color TabItemHotBorderLight { get; set; }
        public Color TabItemHotText { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public Color TabItemSelectedBorder { get; set; }
        public Color TabItemSelectedBorderDark { get; set; }
        public Color TabItemSelectedBorderLight { get; set; }
        public Color TabItemSelectedText { get; set; }
        public Color TabItemSeparator { get; set; }
        public Color TabItemSeparatorShade { get; set; }
        public Color TabItemText { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabPanelBorder { get; set; }
    }
}
