// MainForm.cs imports this namespace ("using MapEditor;"); the launcher uses none of its types.
namespace MapEditor
{
}
