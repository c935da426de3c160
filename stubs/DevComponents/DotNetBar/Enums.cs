// Replacement for the DevComponents DotNetBar library: the enumerations its callers name.
using System;

namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType { None, Solid, Dot, Double, Etched }
    public enum eCornerType { Square, Rounded }
    public enum eStyleTextAlignment { Near, Center, Far }
    /// <summary>
    /// Fewer members than the library's enumeration, which has further styles; only these names
    /// exist here.
    /// </summary>
    public enum eDotNetBarStyle { Office2003, VS2005, Office2007, Windows7, StyleManagerControlled }
    public enum eButtonColor { Blue, Flat, OrangeWithBackground }
    public enum eColorSchemePart { None, PanelText, PanelBorder, PanelBackground, PanelBackground2, BarDockedBorder }
    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Bottom = 8 }
    public enum eBorderType { None, SingleLine }
    public enum eDockSide { None, Top, Document }
    public enum eMenuVisibility { VisibleAlways }
    public enum eShortcut { None, F2 }
    public enum eGrabHandleStyle { None, Office2003SingleDot }
    public enum eHorizontalItemsAlignment { Left, Center }
    public enum eVerticalItemsAlignment { Top, Middle }
    public enum eTabCloseButtonPosition { Left, Right }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
    public enum eTabStripStyle { Flat, SimulatedTheme }
    public enum eTooltipColor { System, Gray }
    public enum eCheckBoxStyle { CheckBox }
    public enum eToastPosition { MiddleCenter }
}
