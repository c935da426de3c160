/*
 * Keeps the in-memory model of a movie plot and mirrors changes into the engine through
 * CommandHelper. PlotDataLayer owns the list of KElement and the counter for the next element ID.
 * Each KElement wraps one engine object and its actions, and holds its parent and child links as
 * IDs. Where a method touches both the engine and a local list, the engine call comes first.
 * KCopyManager stores element IDs on copy; on paste it rebuilds each element through
 * PlotDataManager inside one history group, then re-creates grouping among the copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovieEditor2005.DataLayer
{
    /// <summary>
    /// 元素：一个电影物件和它的动作，以及组关系（父、子元素）
    /// </summary>
    public class KElement
    {
        private uint m_ID;
        /// <summary>
        /// Starts at the no-parent sentinel; AddChild and RemoveChild on the parent set it.
        /// </summary>
        private uint m_ParentID = uint.MaxValue;
        private KObject m_MovieObject;
        private List<KAction> m_Actions = new List<KAction>();
        private List<uint> m_ChildIDs = new List<uint>();

        public KElement(uint id)
        {
            m_ID = id;
        }

        public uint ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// uint.MaxValue表示没有父元素
        /// </summary>
        public uint ParentID
        {
            get { return m_ParentID; }
            set { m_ParentID = value; }
        }

        public KObject MovieObject
        {
            get { return m_MovieObject; }
        }

        public KAction[] Actions
        {
            // Returns a snapshot array, so changes to it do not reach the element; use AddAction
            // and RemoveAction instead.
            get { return m_Actions.ToArray(); }
        }

        public int ActionsCount
        {
            get { return m_Actions.Count; }
        }

        public uint[] ChildIDs
        {
            get { return m_ChildIDs.ToArray(); }
        }

        public string Name
        {
            get { return m_MovieObject == null ? string.Empty : m_MovieObject.Text; }
        }

        /// <summary>
        /// 通知引擎创建物件
        /// </summary>
        public void NewObject(EnumObjectType type)
        {
            // The engine creates the object and returns its ID first; players get the
            // KPlayerObject wrapper, and all other types get KObject.
            uint objId = CommandHelper.AddObject(type);
            if (type == EnumObjectType.MOT_PLAYER)
                m_MovieObject = new KPlayerObject(objId);
            else
                m_MovieObject = new KObject(objId, type);
        }

        public KAction AddAction(EnumActionType type, bool bPreView)
        {
            // Needs NewObject to have run first; with no movie object, this line throws
            // NullReferenceException.
            uint actionId = CommandHelper.AddAction(type, m_MovieObject.ID);
            KAction action = KAction.Create(actionId, m_MovieObject.ID, type, bPreView);
            m_Actions.Add(action);
            return action;
        }

        public void RemoveAction(uint actionId)
        {
            KAction action = GetAction(actionId);
            // An unknown ID is ignored and the engine is not called.
            if (action == null)
                return;
            CommandHelper.RemoveAction(actionId);
            m_Actions.Remove(action);
        }

        public KAction GetAction(uint actionId)
        {
            return m_Actions.Find(a => a.ID == actionId);
        }

        public KAction GetPreViewAction()
        {
            // Returns the first action flagged as preview, or null.
            return m_Actions.Find(a => a.IsPreView);
        }

        public void AddChild(KElement child)
        {
            // Adding the same child twice keeps one entry but still sets its parent again.
            if (!m_ChildIDs.Contains(child.ID))
                m_ChildIDs.Add(child.ID);
            // Only this element's list and the child's ParentID change; the child stays in any
            // earlier parent's ChildIDs.
            child.ParentID = m_ID;
        }

        public void RemoveChild(KElement child)
        {
            m_ChildIDs.Remove(child.ID);
            // The sentinel is set even if the child was not in the list.
            child.ParentID = uint.MaxValue;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// 电影数据：元素表、元素编号计数、电影参数；创建时向引擎注册事件接收者
    /// </summary>
    public class PlotDataLayer
    {
        private List<KElement> m_Elements = new List<KElement>();
        private uint m_nCurElementID = 1;
        private float m_fFrameRate = 30.0f;
        private KPlotProperty m_PlotProperty = new KPlotProperty();
        private KPlotEventReceiver m_EventReceiver;

        public PlotDataLayer()
        {
            m_EventReceiver = new KPlotEventReceiver(this);
            // Each instance registers its own receiver with the engine.
            EngineLayer.atlEditor.RegisterEventReceiver(m_EventReceiver);
        }

        /// <summary>
        /// 下一个新元素的编号
        /// </summary>
        public uint CurElementID
        {
            get { return m_nCurElementID; }
            set { m_nCurElementID = value; }
        }

        public float FrameRate
        {
            get { return m_fFrameRate; }
            set { m_fFrameRate = value; }
        }

        public KPlotProperty PlotProperty
        {
            get { return m_PlotProperty; }
        }

        public KElement[] Elements
        {
            get { return m_Elements.ToArray(); }
        }

        public int ElementsCount
        {
            get { return m_Elements.Count; }
        }

        public KElement AddElement()
        {
            // Uses the counter as the ID; the overload below advances it.
            return AddElement(m_nCurElementID);
        }

        public KElement AddElement(uint id)
        {
            KElement element = new KElement(id);
            m_Elements.Add(element);
            // Keeps the counter above every added ID: with the counter at 5, AddElement(9) makes
            // it 10, while AddElement(3) leaves it at 5. Duplicate IDs are not rejected, and
            // lookups then find the first one.
            if (id >= m_nCurElementID)
                m_nCurElementID = id + 1;
            return element;
        }

        /// <summary>
        /// 从引擎和元素表中删除
        /// </summary>
        public void RemoveElement(KElement element)
        {
            // Elements without a movie object skip the engine call; the children's ParentID values
            // are not touched.
            if (element.MovieObject != null)
                CommandHelper.RemoveObject(element.MovieObject.ID);
            m_Elements.Remove(element);
        }

        public void Clear()
        {
            // Only local state is reset: the engine is not called, and the frame rate and
            // registered receiver stay.
            m_Elements.Clear();
            m_nCurElementID = 1;
            m_PlotProperty = new KPlotProperty();
        }

        public KElement GetElement(uint id)
        {
            return m_Elements.Find(e => e.ID == id);
        }

        public KElement GetElementByObjectId(uint objId)
        {
            return m_Elements.Find(e => e.MovieObject != null && e.MovieObject.ID == objId);
        }

        public KObject GetObject(uint objId)
        {
            KElement element = GetElementByObjectId(objId);
            return element == null ? null : element.MovieObject;
        }

        public KAction GetAction(uint actionId)
        {
            // Linear search across all elements; the first element that owns the ID wins.
            foreach (KElement element in m_Elements)
            {
                KAction action = element.GetAction(actionId);
                if (action != null)
                    return action;
            }
            return null;
        }

        public KAction[] GetActions(EnumActionType type)
        {
            return m_Elements.SelectMany(e => e.Actions).Where(a => a.Type == type).ToArray();
        }
    }

    /// <summary>
    /// Ctrl+C记住元素编号，Ctrl+V以新编号复制这些元素（父子关系在复制的元素之间重建）
    /// </summary>
    public class KCopyManager
    {
        private static KCopyManager s_Instance = new KCopyManager();
        private List<uint> m_listCopyElements = new List<uint>();

        public static KCopyManager Instance
        {
            get { return s_Instance; }
        }

        public void Copy(List<uint> elementIds)
        {
            // Keeps its own copy, so later edits to the caller's list do not change what gets
            // pasted.
            m_listCopyElements = new List<uint>(elementIds);
        }

        public void Paste()
        {
            PlotDataLayer plotData = PlotDataManager.Instance.PlotData;
            Dictionary<uint, KElement> newElements = new Dictionary<uint, KElement>();
            // Everything up to EndGroup forms one history group.
            History.KHistoryManager.Instance.BeginGroup("粘贴");
            foreach (uint id in m_listCopyElements)
            {
                KElement element = plotData.GetElement(id);
                // IDs whose element was deleted since Copy are skipped.
                if (element == null)
                    continue;
                ObjectParam param = Helper.BulidObjectParam(element);
                // Drops the source's element ID from the params, so the pasted element is not
                // built with it.
                param.listValue.RemoveAll(v => v.Type == EnumPropertyType.EPT_Object_ElementID);
                KElement newElement = PlotDataManager.Instance.AddNewElement(param, null);
                if (newElement != null)
                    newElements[id] = newElement;
            }
            foreach (KeyValuePair<uint, KElement> pair in newElements)
            {
                // Every key was found in the first pass, so its source element is present here.
                uint parentId = plotData.GetElement(pair.Key).ParentID;
                // A copy is packed only when its source parent was copied too: copying A and its
                // child B packs B' under A', while copying B alone leaves B' without a parent.
                if (newElements.ContainsKey(parentId))
                    PlotDataManager.Instance.PackObject(null, newElements[parentId].MovieObject.ID, pair.Value.MovieObject.ID, false, true);
            }
            History.KHistoryManager.Instance.EndGroup();
        }
    }
}

namespace MovieEditor2005.DataLayer
{
    public class KAdvTreeHelper
    {
        /// <summary>
        /// 树中所有节点（含各层子节点），先父后子
        /// </summary>
        public static List<DevComponents.AdvTree.Node> GetAdvTreeAllNodes(DevComponents.AdvTree.NodeCollection nodes)
        {
            // Depth-first preorder: a root A with children B (which has child C) and D gives A, B,
            // C, D.
            List<DevComponents.AdvTree.Node> list = new List<DevComponents.AdvTree.Node>();
            foreach (DevComponents.AdvTree.Node node in nodes)
            {
                list.Add(node);
                list.AddRange(GetAdvTreeAllNodes(node.Nodes));
            }
            return list;
        }
    }
}
