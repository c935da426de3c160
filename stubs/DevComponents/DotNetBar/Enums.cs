// Replacement for the DevComponents DotNetBar library: the enumerations its callers name.
using System;

namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched }
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Windows7, StyleManagerControlled }
    public enum eButtonColor { Blue, BlueWithBackground, Flat, Orange, OrangeWithBackground }
    public enum eColorSchemePart { None, PanelText, PanelBorder, PanelBackground, PanelBackground2, BarDockedBorder }
    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eBorderType { None, SingleLine, Sunken, Raised }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    public enum eShortcut { None, F2 }
    public enum eGrabHandleStyle { None, Office2003, Office2003SingleDot }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eVerticalItemsAlignment { Top, Middle, Bottom }
    public enum eTabCloseButtonPosition { Left, Right }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox, MultiLine }
    public enum eTabStripStyle { Flat, Office2003, SimulatedTheme }
    public enum eTooltipColor { System, Gray }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eToastPosition { MiddleCenter }
}
