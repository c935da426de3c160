namespace OwerDrawItems
{
    /// <summary>
    /// 按钮外形. The names are written to and parsed from .bcfg files, so they must keep this spelling.
    /// </summary>
    public enum GraphicType
    {
        Rectangle,
        Ellipse,
        Rhomb,
        Triangle,
        HalfEllipse,
        Arrow,
    }

    /// <summary>
    /// 外形朝向, used by the triangle, half ellipse and arrow; also saved by name in .bcfg files.
    /// </summary>
    public enum GraphicDirection
    {
        Direction_None,
        Direction_Up,
        Direction_Down,
        Direction_Left,
        Direction_Right,
    }
}
