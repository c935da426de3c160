using CyneDor;

namespace AppFramework
{
    /// <summary>
    /// What a plug-in sees of the host: the main window, the shared event hub, and a way to load
    /// plug-ins added since the start.
    /// </summary>
    public interface IKApp
    {
        MainWindow GetMainWindow();
        KEventManager GetEventManager();
        bool ReloadPlugin();
    }
}
