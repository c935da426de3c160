// Replaces CurveDataEditControlLib.Utils of the curve library: key types and edit modes.
namespace CurveDataEditControlLib.Utils
{
    /// <summary>
    /// Type of the segment that starts at a key. The names are written into key text, and intra
    /// (straight segment) must stay the lowest value: everything above it is a curved segment.
    /// </summary>
    public enum LineType
    {
        intra,
        Bessel,
        GraphLine,
        Curve,
    }

    /// <summary>What a left click on an empty spot of the curve view does.</summary>
    public enum OperateMode
    {
        Normal,
        AddLineControler,
    }
}
