// Stands in for the tool chain's ResourcePack library: a node of the pack tree (folder or resource).
using System.Collections.Generic;

namespace ResourcePack
{
    public class KResourcePack
    {
        Dictionary<string, KResourcePack> m_Nodes = new Dictionary<string, KResourcePack>();
        HashSet<ResourceType> m_ChildTypes;     // types below this pack, null until worked out

        public string PackName { get; set; }
        public ResourceType ResourceType { get; set; }
        public int ResourceID { get; set; }
        internal KResourcePack Parent { get; private set; }

        // Children by PackName.
        public Dictionary<string, KResourcePack> Nodes
        {
            get { return m_Nodes; }
        }

        public void AddResourcePack(KResourcePack pack)
        {
            m_Nodes[pack.PackName] = pack;
            pack.Parent = this;
            Changed();
        }

        public KResourcePack GetSubPack(string name)
        {
            KResourcePack pack;
            return name != null && m_Nodes.TryGetValue(name, out pack) ? pack : null;
        }

        public void RemoveSubPack(string name)
        {
            if (name != null && m_Nodes.Remove(name))
                Changed();
        }

        public void RemoveSubPack(KResourcePack pack)
        {
            if (pack != null && GetSubPack(pack.PackName) == pack)
                RemoveSubPack(pack.PackName);
        }

        public bool IsHaveSub()
        {
            return m_Nodes.Count > 0;
        }

        // Whether some pack below this one is of the given type.
        public bool HaveSubPackType(ResourceType type)
        {
            if (m_ChildTypes == null)
                DeterMinePackHasWhichChildType();
            return m_ChildTypes.Contains(type);
        }

        public void DeterMinePackHasWhichChildType()
        {
            HashSet<ResourceType> types = new HashSet<ResourceType>();
            foreach (KResourcePack sub in m_Nodes.Values)
            {
                sub.DeterMinePackHasWhichChildType();
                types.Add(sub.ResourceType);
                types.UnionWith(sub.m_ChildTypes);
            }
            m_ChildTypes = types;
        }

        internal void Changed()
        {
            for (KResourcePack pack = this; pack != null; pack = pack.Parent)
                pack.m_ChildTypes = null;
        }
    }
}
