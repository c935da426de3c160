namespace AnimationTimeShaftControlLib.Coordinates
{
    /// <summary>
    /// 宿主引用此命名空间, 但不使用其中的类型
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
