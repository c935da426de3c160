// Build-only placeholder: EditorLayer.cs names MainForm, which another issue writes
// (src/MainForm.cs). MovieEditor.csproj compiles this file only while src/MainForm.cs is absent.
using System.Windows.Forms;

namespace MovieEditor2005
{
    partial class MainForm : Form
    {
        public void EnableTimer(bool bEnable)
        {
        }
    }
}
