/*
 * Process-wide cache of subtitle strings and their IDs, reached through the static Instance. It
 * keeps two pairs of parallel lists, one for plain content and one for NPC names, where index i of
 * a text list matches index i of its ID list. SyncFromEngine fills these lists from the engine,
 * and GetContentByID looks up text by ID.
 */
using System.Collections.Generic;

namespace MovieEditor2005
{
    public class KSubTitleContentPool
    {
        public List<string> listContent = new List<string>();
        public List<int> listContentID = new List<int>();

        public List<string> listNameContent = new List<string>();
        public List<int> listNameContentID = new List<int>();

        public static KSubTitleContentPool Instance = new KSubTitleContentPool();



        public void SyncFromEngine()
        {
            // Category 0 feeds the content lists and category 1 feeds the name lists.
            // GetContentByID relies on this pairing.
            EngineLayer.atlEditor.GetAllSubTitleContent(0, listContent);
            EngineLayer.atlEditor.GetAllSubTitleContent(1, listNameContent);

            EngineLayer.atlEditor.GetAllSubTitleContentID(0, listContentID);
            EngineLayer.atlEditor.GetAllSubTitleContentID(1, listNameContentID);
        }

        public string GetContentByID(int nID, ME_SUBTITLE_TYPE type)
        {
            switch (type)
            {
                case ME_SUBTITLE_TYPE.ME_ST_Content:
                // A linear scan that returns the first match, so with duplicate IDs the earliest
                // entry wins. An unknown ID, or a type other than these two, yields an empty
                // string.
                for (int i = 0; i < listContentID.Count; i++)
                {
                    if (nID == listContentID[i])
                        return listContent[i].ToString();
                }
                    break;
                case ME_SUBTITLE_TYPE.ME_ST_NPCName:
                    for (int i = 0; i < listNameContentID.Count; i++)
                    {
                        if (nID == listNameContentID[i])
                            return listNameContent[i].ToString();
                    }
                    break;
            }

            return "";
        }
    }
}
