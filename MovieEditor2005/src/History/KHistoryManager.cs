/*
 * Turns data-layer events into KHistory entries on an undo list and applies them backward or
 * forward through PlotDataManager. Each new top-level entry clears the redo list. Undo or Redo
 * moves the last entry from one list to the other after applying it. Open groups form a stack
 * through each entry's Parent link, and a group's items run in reverse on undo. The two id maps
 * are written when objects or actions are recreated and read by every later replay that refers to
 * them.
 */
using System;
using System.Collections.Generic;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.History
{
    /// <summary>
    /// EO_GROUP entries hold a List&lt;KHistory&gt; as Value; the others hold the event parameter
    /// recorded for them.
    /// </summary>
    public enum EDIT_OPERATION
    {
        EO_GROUP,
        EO_VALUE_CHANGED,
        EO_OBJECT_ADDED,
        EO_OBJECT_REMOVED,
        EO_ACTION_ADDED,
        EO_ACTION_REMOVED,
        EO_PACK,
        EO_UNPACK,
    }

    /// <summary>
    /// 历史记录：监视数据层的消息并记下每一步修改；BeginGroup/EndGroup（可嵌套）把多步合成一步。
    /// 撤销/重做通过PlotDataManager反向重放，重放期间不记录。
    /// 物件、动作重建后引擎给的是新编号，旧编号到新编号的对应关系记在表里，后面的记录按它查找。
    /// </summary>
    public class KHistoryManager : IView
    {
        private static KHistoryManager s_Instance = new KHistoryManager();

        private bool m_bEnable = true;
        private bool m_bReplaying = false;
        /// <summary>
        /// Innermost open group, or null when none is open; outer groups are reached through
        /// Parent.
        /// </summary>
        private KHistory m_CurGroup = null;
        private List<KHistory> m_UndoList = new List<KHistory>();
        private List<KHistory> m_RedoList = new List<KHistory>();
        /// <summary>
        /// Property types whose value changes are never recorded.
        /// </summary>
        private List<EnumPropertyType> m_FilterTypes = new List<EnumPropertyType>();
        /// <summary>
        /// Each key is an id as it stood when an entry was recorded, and each value is the id given
        /// by the next recreation; Resolve follows the chain to the newest.
        /// </summary>
        private Dictionary<uint, uint> m_ObjectIdMap = new Dictionary<uint, uint>();
        private Dictionary<uint, uint> m_ActionIdMap = new Dictionary<uint, uint>();

        public static KHistoryManager Instance
        {
            get { return s_Instance; }
        }

        public bool Enable
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }

        public int UndoCount
        {
            get { return m_UndoList.Count; }
        }

        public int RedoCount
        {
            get { return m_RedoList.Count; }
        }

        public void AddFilterPropertyType(EnumPropertyType type)
        {
            if (!m_FilterTypes.Contains(type))
                m_FilterTypes.Add(type);
        }

        public void ClearHistory()
        {
            m_UndoList.Clear();
            m_RedoList.Clear();
            m_ObjectIdMap.Clear();
            m_ActionIdMap.Clear();
            // Dropping m_CurGroup also discards any open groups, so a later EndGroup does nothing.
            m_CurGroup = null;
        }

        public void BeginGroup(string name)
        {
            KHistory group = new KHistory();
            group.HistoryName = name;
            group.OperationType = EDIT_OPERATION.EO_GROUP;
            group.Value = new List<KHistory>();
            // The enclosing group is kept in Parent and restored by EndGroup.
            group.Parent = m_CurGroup;
            m_CurGroup = group;
        }

        public void EndGroup()
        {
            if (m_CurGroup == null)
                return;
            KHistory group = m_CurGroup;
            m_CurGroup = group.Parent;
            // Parent is cleared before Record, which sets it again only when an outer group is
            // still open.
            group.Parent = null;
            // An empty group is dropped, so a group with no edits leaves no undo step.
            if (((List<KHistory>)group.Value).Count > 0)
                Record(group);
        }

        private void Record(KHistory history)
        {
            // While a group is open, the entry is appended to it, and the undo and redo lists stay
            // untouched until the outermost group closes.
            if (m_CurGroup != null)
            {
                history.Parent = m_CurGroup;
                ((List<KHistory>)m_CurGroup.Value).Add(history);
                return;
            }
            m_UndoList.Add(history);
            // A new edit makes the redo entries unreachable, so they are dropped.
            m_RedoList.Clear();
        }

        private void Record(string name, EDIT_OPERATION operation, object value)
        {
            KHistory history = new KHistory();
            history.HistoryName = name;
            history.OperationType = operation;
            history.Value = value;
            Record(history);
        }

        public void UpdateView(object sender, PlotEventArg e)
        {
            // Any event that arrives while Apply is running is skipped through m_bReplaying, so a
            // replay never records itself.
            if (!m_bEnable || m_bReplaying)
                return;
            switch (e.EventId)
            {
                case ViewEventId.ValueChanged:
                    {
                        ValueChangedParam param = e.Param2 as ValueChangedParam;
                        if (param == null || m_FilterTypes.Contains(param.propertyType))
                            return;
                        Record("改值", EDIT_OPERATION.EO_VALUE_CHANGED, param);
                    }
                    break;
                case ViewEventId.ObjectAdded:
                    Record("添加物件", EDIT_OPERATION.EO_OBJECT_ADDED, Helper.BulidObjectParam((KElement)e.Param1));
                    break;
                case ViewEventId.ObjectRemoved:
                    Record("删除物件", EDIT_OPERATION.EO_OBJECT_REMOVED, e.Param2);
                    break;
                case ViewEventId.ActionAdded:
                    // The added ActionParam is cloned, while the removal parameters are stored as
                    // received.
                    Record("添加动作", EDIT_OPERATION.EO_ACTION_ADDED, ((ActionParam)e.Param2).Clone());
                    break;
                case ViewEventId.ActionRemoved:
                    Record("删除动作", EDIT_OPERATION.EO_ACTION_REMOVED, e.Param2);
                    break;
                case ViewEventId.PackObj:
                case ViewEventId.UnPackObj:
                    {
                        KPackDataHistory pack = new KPackDataHistory();
                        pack.PackInfo = (KObjecPackInfo)e.Param1;
                        // bSpaceTurn is true only when Param2 is a boxed bool true; any other
                        // Param2 gives false.
                        pack.bSpaceTurn = e.Param2 is bool && (bool)e.Param2;
                        Record(e.EventId == ViewEventId.PackObj ? "绑定" : "解绑",
                            e.EventId == ViewEventId.PackObj ? EDIT_OPERATION.EO_PACK : EDIT_OPERATION.EO_UNPACK, pack);
                    }
                    break;
            }
        }

        public void Undo()
        {
            Replay(m_UndoList, m_RedoList, true);
        }

        public void Redo()
        {
            Replay(m_RedoList, m_UndoList, false);
        }

        private void Replay(List<KHistory> from, List<KHistory> to, bool bUndo)
        {
            if (from.Count == 0)
                return;
            // Entries are taken last in, first out.
            KHistory history = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            m_bReplaying = true;
            try
            {
                Apply(history, bUndo);
            }
            finally
            {
                // Reset in finally so recording resumes even if Apply throws.
                m_bReplaying = false;
            }
            to.Add(history);
        }

        /// <summary>
        /// Follows the chain to the newest id: with 5 mapped to 9 and 9 to 14, Resolve(5) gives 14.
        /// An id with no entry comes back unchanged.
        /// </summary>
        private static uint Resolve(Dictionary<uint, uint> map, uint id)
        {
            while (map.ContainsKey(id))
                id = map[id];
            return id;
        }

        private void Apply(KHistory history, bool bUndo)
        {
            PlotDataManager manager = PlotDataManager.Instance;
            switch (history.OperationType)
            {
                case EDIT_OPERATION.EO_GROUP:
                    {
                        List<KHistory> list = (List<KHistory>)history.Value;
                        // Undo walks the items from last to first so later edits are undone before
                        // earlier ones; redo keeps recording order.
                        if (bUndo)
                            for (int i = list.Count - 1; i >= 0; i--)
                                Apply(list[i], true);
                        else
                            foreach (KHistory item in list)
                                Apply(item, false);
                    }
                    break;
                case EDIT_OPERATION.EO_VALUE_CHANGED:
                    {
                        ValueChangedParam param = (ValueChangedParam)history.Value;
                        object value = bUndo ? param.oldValue : param.newValue;
                        // Plot values have no id to resolve. Object and action ids go through
                        // their maps because the target may have been recreated since.
                        if (param.instanceType == EnumInstanceType.EIT_Object)
                            manager.ChangeObjectValue(this, Resolve(m_ObjectIdMap, param.id), param.propertyType, value, true);
                        else if (param.instanceType == EnumInstanceType.EIT_Plot)
                            manager.ChangePlotValue(this, param.propertyType, value, true);
                        else
                            manager.ChangeActionValue(this, Resolve(m_ActionIdMap, param.id), param.propertyType, value, true);
                    }
                    break;
                case EDIT_OPERATION.EO_OBJECT_ADDED:
                case EDIT_OPERATION.EO_OBJECT_REMOVED:
                    {
                        ObjectParam param = (ObjectParam)history.Value;
                        // True when undoing an add or redoing a remove, both of which delete the
                        // element; the other two cases recreate it.
                        if (bUndo == (history.OperationType == EDIT_OPERATION.EO_OBJECT_ADDED))
                        {
                            // Membership in ListElementAniGroup is saved on the entry before
                            // removal, so recreation can add the element back.
                            param.bAniGroup = manager.ListElementAniGroup.Contains(param.elementId);
                            manager.RemoveElement(param.elementId, this);
                        }
                        else
                        {
                            // A copy is passed so the stored entry itself is not handed to the
                            // manager.
                            ObjectParam copy = param.Clone();
                            KElement element = manager.AddNewElementById(param.elementId, copy, this);
                            if (element == null)
                                return;
                            if (param.bAniGroup)
                                manager.AddElementAniGroup(element.ID);
                            // Resolving first extends the chain at its end. The first recreation
                            // maps the original id to the new one, and a later recreation maps
                            // that new id onward.
                            m_ObjectIdMap[Resolve(m_ObjectIdMap, param.objId)] = element.MovieObject.ID;
                            KAction[] actions = element.Actions;
                            // Actions are matched by position: the i-th recorded action maps to
                            // the i-th action of the recreated element, up to the shorter of the
                            // two lists.
                            for (int i = 0; i < param.listAction.Count && i < actions.Length; i++)
                                m_ActionIdMap[Resolve(m_ActionIdMap, param.listAction[i].actionId)] = actions[i].ID;
                        }
                    }
                    break;
                case EDIT_OPERATION.EO_ACTION_ADDED:
                case EDIT_OPERATION.EO_ACTION_REMOVED:
                    {
                        ActionParam param = (ActionParam)history.Value;
                        // True when undoing an add or redoing a remove, both of which delete the
                        // action; the other two cases recreate it.
                        if (bUndo == (history.OperationType == EDIT_OPERATION.EO_ACTION_ADDED))
                        {
                            manager.RemoveAction(Resolve(m_ActionIdMap, param.actionId), this);
                        }
                        else
                        {
                            ActionParam copy = (ActionParam)param.Clone();
                            KAction action = manager.AddAction(param.elementId, param.actionType, copy.listValue, param.bPreView, this, true);
                            // When no action comes back, the map is left as it was.
                            if (action != null)
                                m_ActionIdMap[Resolve(m_ActionIdMap, param.actionId)] = action.ID;
                        }
                    }
                    break;
                case EDIT_OPERATION.EO_PACK:
                case EDIT_OPERATION.EO_UNPACK:
                    {
                        KPackDataHistory pack = (KPackDataHistory)history.Value;
                        KElement parent = manager.PlotData.GetElement(pack.PackInfo.ParentElementID);
                        KElement child = manager.PlotData.GetElement(pack.PackInfo.ChildElementID);
                        // If either element no longer exists, the entry is skipped without error.
                        if (parent == null || child == null)
                            return;
                        // Undoing a pack or redoing an unpack unbinds; the other two cases bind.
                        if (bUndo == (history.OperationType == EDIT_OPERATION.EO_PACK))
                            manager.UnPackObject(this, parent.MovieObject.ID, child.MovieObject.ID, pack.bSpaceTurn, true);
                        else
                            manager.PackObject(this, parent.MovieObject.ID, child.MovieObject.ID, pack.bSpaceTurn, true);
                    }
                    break;
            }
        }
    }
}
