/*
 * Declares an enum of scene kinds with fixed integer values, plus a delegate signature for
 * resource-selection handlers.
 */
using DevComponents.DotNetBar;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// Each value is explicit, so reordering members keeps every name's integer unchanged.
    /// </summary>
    public enum SCENETYPE
    {
        DEFAULT = 0,
        SCENEEDITOR = 1,
        MODELEDITOR = 2,
        OBJECTEDITOR = 3,
        SFXEDITOR = 4,
        SWORDTEST = 5,
        CLIENT = 6,
        DATAFLOWEDITOR = 7,
        PVSEDITOR = 8,
        PHYSICSEDITOR = 9,
        PICTUREVIEWER = 10,
        PARSYSEDITOR = 11,
    }
    public delegate void ResouceSelectEvent(object sender,ResourceSelectEventArgs e);
}
