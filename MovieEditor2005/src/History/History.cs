/*
 * Holds plain records for edit history: KHistory carries a name, an operation type, an untyped
 * value and a link to a parent entry, and KPackDataHistory pairs pack info with a flag.
 */
using DataLayer = MovieEditor2005.DataLayer;

namespace MovieEditor2005.History
{
    public class KHistory
    {
        private string m_historyName;

        public string HistoryName
        {
            get { return m_historyName; }
            set { m_historyName = value; }
        }

        private EDIT_OPERATION m_OperationType;

        public EDIT_OPERATION OperationType
        {
            get { return m_OperationType; }
            set { m_OperationType = value; }
        }

        /// <summary>
        /// Value is typed as object, so readers have to cast it to whatever was stored for the
        /// entry's OperationType.
        /// </summary>
        private object m_Value;

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Parent lets entries be chained, but the class itself never follows the link.
        /// </summary>
        private KHistory m_Parent;

        public KHistory Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

         
    }
    public class KPackDataHistory
    {
        public bool bSpaceTurn = false;

        public DataLayer.KObjecPackInfo PackInfo;


    }

}
