/*
 * Declares delegate types for resource selection; OnSelectModel passes a ResouceSelectEvent
 * callback instead of event arguments.
 */
using MovieEditor.ResourceExplorer;

namespace ResourceControls
{
    public delegate void OnSelectModel(object sender, ResouceSelectEvent Callback);

    public delegate void PreViewButtonClickEvent(object sender, ResourceSelectEventArgs e);
    public delegate void ResouceSelectEvent(object sender, ResourceSelectEventArgs e);
}
