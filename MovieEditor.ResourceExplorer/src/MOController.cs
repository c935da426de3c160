/*
 * Declares two delegate types for event handlers, and JsonInsChangeEventArgs, which adds no data
 * to EventArgs.
 */
using System.Windows.Forms;

namespace MovieEditor.ResourceExplorer
{
    public delegate void OnSelectModel(object sender, ResouceSelectEvent Callback);
    public delegate void JsonInsChangeEvent(object sender, JsonInsChangeEventArgs e);
    public class JsonInsChangeEventArgs : System.EventArgs { }
}
