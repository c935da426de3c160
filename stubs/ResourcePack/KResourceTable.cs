// Stands in for the tool chain's ResourcePack library: the entries of one resource type by id.
using System.Collections.Generic;

namespace ResourcePack
{
    public class KResourceTable
    {
        internal Dictionary<int, KResourceInfo> m_Infos = new Dictionary<int, KResourceInfo>();
        int m_nMaxID = 0;   // ids are not given out twice, even after a removal

        public int GetNextResourceID()
        {
            return m_nMaxID + 1;
        }

        public void AddResouce(KResourceInfo info)
        {
            m_Infos[info.ResourceID] = info;
            m_nMaxID = System.Math.Max(m_nMaxID, info.ResourceID);
        }

        public void Remove(KResourceInfo info)
        {
            if (info != null)
                m_Infos.Remove(info.ResourceID);
        }
    }
}
