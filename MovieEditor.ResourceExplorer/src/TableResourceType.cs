using ResourcePack;

namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// Indices into ResourceBrower.EnableResource for the kinds of model a represent table names.
    /// The resource pack types a file by its extension, so each of them is listed as a model.
    /// </summary>
    public static class TableResourceType
    {
        public const int Model = (int)ResourceType.MODEL;
        public const int Cape = (int)ResourceType.MODEL;
        public const int Wing = (int)ResourceType.MODEL;
        public const int Horse = (int)ResourceType.MODEL;
        public const int Waterfog = (int)ResourceType.MODEL;
    }
}
