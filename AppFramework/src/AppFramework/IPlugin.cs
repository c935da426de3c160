namespace AppFramework
{
    /// <summary>
    /// Entry type of a plug-in: Plugins\Foo.dll holds the class Foo.KPlugin implementing this.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// The host keeps the plug-in only when this returns true.
        /// </summary>
        bool SetUp(IKApp app);
        void Release();
    }
}
