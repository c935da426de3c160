// Stands in for the tool chain's ResourcePack library: one entry of a resource table.
namespace ResourcePack
{
    public class KResourceInfo
    {
        // Path is relative to the client root; ShellPath is the place in the pack tree ("Root\...").
        public string Name { get; set; }
        public string Path { get; set; }
        public ResourceType ResourceType { get; set; }
        public string ShellPath { get; set; }
        public int ResourceID { get; set; }
        public int ColorID { get; internal set; }
    }
}
