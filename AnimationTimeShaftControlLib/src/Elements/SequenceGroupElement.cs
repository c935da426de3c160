/*
 * Models one group of sequences inside a player group. It keeps SequenceElements keyed by ID,
 * creates its SequenceGroupControl in Init and adds it to the player group's control, and forwards
 * mouse and drag events to GraphManager. Visibility cascades through UpdateLayout: the control
 * shows when the group is visible, and each sequence becomes visible only when the group is both
 * visible and expanded. Hit tests and the frame-controler refresh return early for a hidden or
 * collapsed group. GetData and SetData carry the name, color, expanded flag and nested sequence
 * data. Uninit clears the sequences, unbinds events and detaches the control, and runs only once.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AnimationTimeShaftControlLib.Controls;
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;

namespace AnimationTimeShaftControlLib.Elements
{
    /// <summary>
    /// 序列组: 玩家组下一层, 一个演员/对象的全部动画序列; 自己的控件加到玩家组控件中
    /// </summary>
    public class SequenceGroupElement : BaseElement
    {
        PlayerGroupElement currentPlayerGroupElement = null;
        SequenceGroupControl currentControl = null;
        /// <summary>
        /// Keyed by sequence ID; Contains also checks that the stored value is the same instance.
        /// </summary>
        Dictionary<int, SequenceElement> sequenceElementData = new Dictionary<int, SequenceElement>();

        private Color backColor = GraphSetting.SequenceGroupDefaultBackColor;
        private bool expanded = true;

        public SequenceGroupElement(PlayerGroupElement playerGroupElement, int id)
            : base(id)
        {
            currentPlayerGroupElement = playerGroupElement;
            Init();
        }

        internal GraphManager CurrentGraphManager { get { return currentPlayerGroupElement.CurrentGraphManager; } }
        internal SequenceGroupControl CurrentControl { get { return currentControl; } }
        public PlayerGroupElement PlayerGroupElement { get { return currentPlayerGroupElement; } }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                // The handler and its event run only on a real change.
                if (backColor != value)
                {
                    backColor = value;
                    HandleBackColorChanged();
                }
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded != value)
                {
                    expanded = value;
                    // The control is null after Uninit, so layout is skipped then.
                    if (currentControl != null)
                        UpdateLayout();
                }
            }
        }

        void Init()
        {
            name = string.Format("序列组{0}", id);
            currentControl = new SequenceGroupControl(this);
            currentPlayerGroupElement.CurrentPlayerGroupControl.AddSequenceGroupControl(currentControl);
            currentControl.UpdateHeader();
            // Paired with UnbindEvent in Uninit.
            BindEvent();
            // 所在玩家组折叠或隐藏时, 新组也不显示
            Visible = currentPlayerGroupElement.Visible && currentPlayerGroupElement.Expanded;
        }

        void BindEvent()
        {
            currentControl.MouseDown += sequenceGroupControl_MouseDown;
            currentControl.DragEnter += sequenceGroupControl_DragEnter;
            currentControl.Drop += sequenceGroupControl_Drop;
        }

        void UnbindEvent()
        {
            currentControl.MouseDown -= sequenceGroupControl_MouseDown;
            currentControl.DragEnter -= sequenceGroupControl_DragEnter;
            currentControl.Drop -= sequenceGroupControl_Drop;
        }

        void sequenceGroupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any button except the middle one both selects this group and makes it the
            // context-operation target.
            if (uninited || e.ChangedButton == MouseButton.Middle)
                return;

            CurrentGraphManager.SelectSequenceGroupElement(this);
            CurrentGraphManager.UpdateCurrentContextOperateSequenceGroupElement(this);
        }

        void sequenceGroupControl_DragEnter(object sender, DragEventArgs e)
        {
            // If an inner element already handled the bubbling event, the group does not report it
            // again; marking it handled stops handlers further out.
            if (uninited || e.Handled)
                return;
            CurrentGraphManager.InvokeOnElementDragEnter(this, e);
            e.Handled = true;
        }

        void sequenceGroupControl_Drop(object sender, DragEventArgs e)
        {
            if (uninited || e.Handled)
                return;
            CurrentGraphManager.InvokeOnElementDragDrop(this, e);
            e.Handled = true;
        }

        void HandleBackColorChanged()
        {
            // After Uninit the control is null, so there is nothing to refresh.
            if (currentControl == null)
                return;

            currentControl.UpdateHeader();
            // Each sequence row's label shows the group color, so each row is repainted.
            foreach (var v in sequenceElementData.Values)
                v.UpdateGroupLabelBackground();
            CurrentGraphManager.InvokeSequenceGroupBackColorChanged(this);
        }

        protected override void HandleSelectedChanged()
        {
            if (currentControl == null)
                return;

            currentControl.UpdateHeader();
        }

        protected override void HandleNameChanged()
        {
            if (currentControl == null)
                return;

            currentControl.UpdateHeader();
            CurrentGraphManager.InvokeSequenceGroupNameChanged(this);
        }

        protected override void HandleVisibleChanged()
        {
            if (currentControl == null)
                return;

            UpdateLayout();
            CurrentGraphManager.InvokeSequenceGroupVisibleChanged(this);
        }

        void UpdateLayout()
        {
            // A collapsed group keeps its header visible and hides only its sequences; a hidden
            // group hides everything.
            currentControl.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            bool sequenceVisible = visible && expanded;
            foreach (var v in sequenceElementData.Values)
                v.Visible = sequenceVisible;
        }

        #region 序列
        internal SequenceElement AddSequenceElement(int typeID)
        {
            // The ID comes from the ElementManager's shared counter, so it is not reused while
            // that counter only grows.
            int sequenceID = CurrentGraphManager.CurrentElementManager.GetSequenceElementID();
            SequenceElement sequenceElement = new SequenceElement(this, sequenceID);
            // TypeID is set before adding because the sort in AddSequenceElement orders by it.
            sequenceElement.TypeID = typeID;
            AddSequenceElement(sequenceElement);
            return sequenceElement;
        }

        void AddSequenceElement(SequenceElement sequenceElement)
        {
            // The indexer replaces any sequence already stored under the same ID.
            sequenceElementData[sequenceElement.ID] = sequenceElement;
            sequenceElement.AddControlToCanvas();
            // 序列行按类型ID、ID排列, 与 GetSortedSequenceElementGroup 一致
            currentControl.SortSequenceControl(GetSortedSequenceElementGroup());
            // A new sequence follows the group's current visible and expanded state.
            sequenceElement.Visible = visible && expanded;
        }

        /// <summary>
        /// 节点随序列一起移除, 这些节点移除事件都在序列的移除前后事件之间
        /// </summary>
        internal void RemoveSequenceElement(SequenceElement sequenceElement)
        {
            // Order: leave the map, clear the nodes, raise the after-removed event, tear down,
            // then recompute the canvas width, because the last end frame may have shrunk.
            sequenceElementData.Remove(sequenceElement.ID);
            sequenceElement.ClearData();
            CurrentGraphManager.InvokeAfterSequenceRemoved(sequenceElement);
            sequenceElement.Uninit();
            UpdateRegionWidth();
        }

        public bool Contains(SequenceElement sequenceElement)
        {
            return sequenceElementData.ContainsKey(sequenceElement.ID) && sequenceElementData[sequenceElement.ID] == sequenceElement;
        }

        public SequenceElement GetSequenceElement(int sequenceID)
        {
            SequenceElement sequenceElement;
            // Gives null when the ID is unknown.
            sequenceElementData.TryGetValue(sequenceID, out sequenceElement);
            return sequenceElement;
        }

        internal SequenceElement GetSequenceElement(Point p)
        {
            // A hidden or collapsed group never matches a point.
            if (!visible || !expanded)
                return null;

            foreach (var v in sequenceElementData.Values)
            {
                // The first match in dictionary order wins.
                if (v.PointInElement(p))
                    return v;
            }
            return null;
        }

        /// <summary>
        /// 按 SequenceElement.CompareTo 排序: 先类型ID, 再ID
        /// </summary>
        public List<SequenceElement> GetSortedSequenceElementGroup()
        {
            List<SequenceElement> sequenceElementGroup = new List<SequenceElement>(sequenceElementData.Values);
            sequenceElementGroup.Sort((SequenceElement a, SequenceElement b) => { return a.CompareTo(b); });
            return sequenceElementGroup;
        }

        /// <summary>
        /// 删除没有节点的序列, 返回是否删除过
        /// </summary>
        internal bool RemoveEmptySequenceElement()
        {
            bool hasRemove = false;
            // Iterates a copy because removing through GraphManager changes the dictionary, and
            // changing a dictionary during enumeration throws.
            foreach (var v in new List<SequenceElement>(sequenceElementData.Values))
            {
                if (v.NodeCount == 0)
                {
                    CurrentGraphManager.RemoveSequenceElement(v);
                    // Counts a removal only if the sequence really left the map; once hasRemove is
                    // true it stays true.
                    hasRemove = !sequenceElementData.ContainsKey(v.ID) ? true : hasRemove;
                }
            }
            return hasRemove;
        }
        #endregion

        #region 节点
        public NodeElement GetNodeElement(int nodeID)
        {
            foreach (var v in sequenceElementData.Values)
            {
                NodeElement element = v.GetNodeElement(nodeID);
                if (element != null)
                    return element;
            }
            return null;
        }

        internal NodeElement GetNodeElement(Point p)
        {
            if (!visible || !expanded)
                return null;

            foreach (var v in sequenceElementData.Values)
            {
                // Sequences that are not visible are skipped when testing a point.
                if (!v.Visible)
                    continue;
                NodeElement element = v.GetNodeElement(p);
                if (element != null)
                    return element;
            }
            return null;
        }

        internal List<NodeElement> GetNodeElement(Rect rect)
        {
            List<NodeElement> list = new List<NodeElement>();
            if (!visible || !expanded)
                return list;

            foreach (var v in sequenceElementData.Values)
                list.AddRange(v.GetNodeElement(rect));
            return list;
        }

        public List<NodeElement> GetSelectedNodeElementGroup()
        {
            List<NodeElement> list = new List<NodeElement>();
            foreach (var v in sequenceElementData.Values)
                list.AddRange(v.GetSelectedNodeElementGroup());
            return list;
        }

        internal void AdjustNodePosition()
        {
            foreach (var v in sequenceElementData.Values)
                v.AdjustNodePosition();
        }
        #endregion

        #region 关键帧
        public List<FrameControler> GetAllFrameControler()
        {
            List<FrameControler> result = new List<FrameControler>();
            foreach (var v in sequenceElementData.Values)
                result.AddRange(v.GetAllFrameControler());
            return result;
        }

        public List<FrameControler> GetAllVisibleFrameControler()
        {
            List<FrameControler> result = new List<FrameControler>();
            foreach (var v in sequenceElementData.Values)
            {
                if (v.Visible)
                    result.AddRange(v.GetAllVisibleFrameControler());
            }
            return result;
        }

        public void UpdateFrameControlerVisible(bool frameControlerVisible)
        {
            foreach (var v in sequenceElementData.Values)
                v.UpdateFrameControlerVisible(frameControlerVisible);
        }

        internal void RefreshFrameControlerControl()
        {
            // A hidden or collapsed group skips the refresh.
            if (!visible || !expanded)
                return;

            foreach (var v in sequenceElementData.Values)
                v.RefreshFrameControlerControl();
        }
        #endregion

        #region 布局
        internal bool PointInElement(Point p)
        {
            // TranslatePoint needs the control in the visual tree, so an unloaded control never
            // matches.
            if (uninited || !visible || !currentControl.IsLoaded)
                return false;

            // Maps the control's top-left corner to SequenceCanvas coordinates; only Y is
            // compared, and both bounds are inclusive.
            Point top = currentControl.TranslatePoint(GraphSetting.EmptyPoint, CurrentGraphManager.SequenceCanvas);
            return p.Y >= top.Y && p.Y <= top.Y + currentControl.ActualHeight;
        }

        internal void UpdateControlWidth(double newWidth)
        {
            currentControl.Width = newWidth;
            foreach (var v in sequenceElementData.Values)
                v.UpdateControlWidth(newWidth);
        }

        /// <summary>
        /// 节点增删或改变大小后, 画布宽度要能放下最后的节点
        /// </summary>
        internal void UpdateRegionWidth()
        {
            // Both references become null after Uninit, so then no width update is requested.
            if (currentPlayerGroupElement != null && CurrentGraphManager != null)
                CurrentGraphManager.UpdateSequenceCanvasWidth();
        }

        internal void UpdateCenterPosition()
        {
            foreach (var v in sequenceElementData.Values)
                v.UpdateCenterPosition();
        }

        /// <summary>
        /// 节点最后的结束帧(含重复段)
        /// </summary>
        internal int GetMaxEndFrame()
        {
            // Starts at 0, so a group without nodes reports 0.
            int maxEndFrame = 0;
            foreach (var v in sequenceElementData.Values)
            {
                foreach (var n in v.NodeElementData.Values)
                {
                    if (n.CopyEndFrame > maxEndFrame)
                        maxEndFrame = n.CopyEndFrame;
                }
            }
            return maxEndFrame;
        }
        #endregion

        #region 存取
        internal override Dictionary<string, object> GetData()
        {
            var p = base.GetData();
            p["name"] = name;
            p["backColor"] = Helper.Color2String(backColor);
            p["expanded"] = expanded;
            // Maps each sequence ID to that sequence's own data dictionary.
            Dictionary<int, object> sequenceData = new Dictionary<int, object>();
            foreach (var v in sequenceElementData.Values)
                sequenceData[v.ID] = v.GetData();
            p["sequenceData"] = sequenceData;
            return p;
        }

        /// <summary>
        /// 序列先加入本组, 再读入自己的数据(其中包含节点)
        /// </summary>
        internal override void SetData(Dictionary<string, object> elementData)
        {
            base.SetData(elementData);
            // Writes the fields directly, so the property handlers and their events do not fire;
            // the header and layout are refreshed at the end instead.
            name = elementData["name"] as string;
            backColor = Helper.String2Color(elementData["backColor"] as string);
            expanded = (bool)elementData["expanded"];
            Dictionary<int, object> sequenceData = elementData["sequenceData"] as Dictionary<int, object>;
            foreach (var v in sequenceData.Keys)
            {
                // Keeps the saved ID; later GetSequenceElementID calls rely on
                // ElementManager.ReserveID to start after it.
                SequenceElement e = new SequenceElement(this, v);
                AddSequenceElement(e);
                e.SetData(sequenceData[v] as Dictionary<string, object>);
            }
            // Sorts again because the sorts inside AddSequenceElement ran before each sequence had
            // read its data.
            currentControl.SortSequenceControl(GetSortedSequenceElementGroup());
            currentControl.UpdateHeader();
            // Applies the loaded expanded flag to the control and the sequences.
            UpdateLayout();
        }

        internal override void ClearData()
        {
            foreach (var v in new List<SequenceElement>(sequenceElementData.Values))
                v.Uninit();
            // Cleared in one step after each sequence has been torn down.
            sequenceElementData.Clear();

            base.ClearData();
        }

        internal override void Uninit()
        {
            // A second call does nothing.
            if (uninited)
                return;

            // Clears the sequences first, then unbinds events and removes the control from the
            // player group's control before the references are dropped.
            ClearData();
            UnbindEvent();

            currentControl.Uninit();
            currentPlayerGroupElement.CurrentPlayerGroupControl.RemoveSequenceGroupControl(currentControl);
            currentControl = null;

            data = null;
            currentPlayerGroupElement = null;

            base.Uninit();
        }
        #endregion
    }
}
