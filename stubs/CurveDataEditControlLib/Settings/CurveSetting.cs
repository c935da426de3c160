// Replaces CurveDataEditControlLib.Settings of the curve library: the fixed logical units of a curve.
namespace CurveDataEditControlLib.Settings
{
    public static class CurveSetting
    {
        /// <summary>Logical X units per frame; handle X positions use the same units.</summary>
        public const double FrameLogicalWidth = 10;

        /// <summary>Horizontal distance of a new key's handles from the key, in logical units.</summary>
        public const double DefaultAdjustorLength = 50;
    }
}
