// 控件引用了这些命名空间, 但不使用其中的类型
namespace SequenceManageControlLib.Actions
{
    /// <summary>
    /// Each empty internal class gives its namespace at least one type. A namespace declaring no
    /// types does not exist in the assembly, so a using directive naming it would fail to compile.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace SequenceManageControlLib.Languages
{
    internal static class NamespaceDoc
    {
    }
}

namespace SequenceManageControlLib.Controls.Menus
{
    internal static class NamespaceDoc
    {
    }
}

namespace SequenceManageControlLib.Elements.Menus
{
    internal static class NamespaceDoc
    {
    }
}

namespace SequenceManageControlLib.Elements.Undos
{
    internal static class NamespaceDoc
    {
    }
}

namespace SequenceManageControlLib.Elements.Animations
{
    internal static class NamespaceDoc
    {
    }
}

namespace SequenceManageControlLib.Events.Sequences
{
    internal static class NamespaceDoc
    {
    }
}
