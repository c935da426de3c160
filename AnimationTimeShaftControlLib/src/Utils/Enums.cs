/*
 * Public AutoScaleMode chooses how the canvas scales. Direction, AdjustMode and OperateMode are
 * internal mode values, and each begins with None.
 */
namespace AnimationTimeShaftControlLib.Utils
{
    /// <summary>
    /// 画布自动缩放模式: DISABLE 保持当前缩放, FIT_MAX_FRAME 在控件尺寸变化时缩放到 MaxFrame 刚好铺满可视宽度
    /// </summary>
    public enum AutoScaleMode
    {
        DISABLE,
        FIT_MAX_FRAME,
    }

    internal enum Direction
    {
        None,
        Left,
        Right,
    }

    internal enum AdjustMode
    {
        None,
        Move,
        Resize,
        Copy,
    }

    internal enum OperateMode
    {
        None,
        SplitNode,
    }
}
