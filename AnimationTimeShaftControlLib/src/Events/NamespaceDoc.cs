namespace AnimationTimeShaftControlLib.Events.Sequences
{
    /// <summary>
    /// 序列管理控件引用此命名空间, 但不使用其中的类型; 事件参数都在 AnimationTimeShaftControlLib.Events 中
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace AnimationTimeShaftControlLib.Events.KeyFrames
{
    internal static class NamespaceDoc
    {
    }
}
