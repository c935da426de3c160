/*
 * Models one animation sequence row. It owns its node elements keyed by ID, creates a
 * SequenceControl and wires that control's mouse and drag events, and forwards selection,
 * activation, naming and visibility changes to the GraphManager reached through its parent
 * SequenceGroupElement. Mouse Y positions are turned into node-canvas row indexes relative to
 * centerPosition, which UpdateCenterPosition refreshes once the control is loaded. In SplitNode
 * mode a left click cuts the node under the cursor at a grid-snapped X, shrinking the original and
 * adding a new node on the same row. SetData and GetData round-trip the sequence and its nodes
 * through string-keyed dictionaries, and Uninit tears everything down once.
 */
namespace AnimationTimeShaftControlLib.Elements
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using AnimationTimeShaftControlLib.Controls;
    using AnimationTimeShaftControlLib.Managers;
    using AnimationTimeShaftControlLib.Utils;

    #endregion

    /// <summary>
    /// 动画序列元素，如是倾斜、加速等
    /// </summary>
    public class SequenceElement : BaseElement
    {
        #region Fields

        /// <summary>
        /// Sequence type. AddNodeElement copies it into every node's TypeID, and CompareTo orders
        /// by it before the ID.
        /// </summary>
        private int typeID;

        /// <summary>
        /// Node being split in SplitNode mode. CutNodeElement sets it before the new half is added,
        /// so AddNodeCanvas can put that half on the same canvas row; ClearData resets it.
        /// </summary>
        private NodeElement originSplitedNode;

        private SequenceGroupElement currentSequenceGroupElement;

        /// <summary>
        /// 动画序列每个动画节点的数据
        /// </summary>
        private Dictionary<int, NodeElement> nodeElementData = new Dictionary<int, NodeElement>();

        /// <summary>
        /// Visual for this sequence. InitSequenceControl creates it and Uninit sets it to null, and
        /// several methods below use it without a null check, so they must not run after Uninit.
        /// </summary>
        private SequenceControl currentSequenceControl;

        /// <summary>
        /// Stored flag only; the ParameterVisible getter can still report false when the manager
        /// cannot expand sequences.
        /// </summary>
        private bool parameterVisible = true;
        #endregion

        #region Constructors

        /// <summary>
        /// 初始化SequenceElement的新实例
        /// </summary>
        public SequenceElement(SequenceGroupElement sequenceGroupElement, int id)
            : base(id)
        {
            // Assigned before Init because InitSequenceControl reads the group's BackColor through
            // this field.
            this.currentSequenceGroupElement = sequenceGroupElement;
            this.Init();
        }
        #endregion
        #region Properties
        /// <summary>
        /// 获取节点数量
        /// </summary>
        public int NodeCount
        {
            get
            {
                return this.nodeElementData.Count;
            }
        }

        public bool ParameterVisible
        {
            get
            {
                // Disabled expansion overrides the stored flag, so this returns false even when
                // parameterVisible is true.
                if (!this.CurrentGraphManager.CanExpandSequence)
                {
                    return false;
                }
                return this.parameterVisible;
            }
            set
            {
                // The comparison uses the stored field, not the getter, so setting false while
                // expansion is disabled still counts as a change if the field was true.
                if(value != this.parameterVisible)
                {
                    this.parameterVisible = value;
                    this.HandleParameterVisibleChanged();
                }
            }
        }

        /// <summary>
        /// 获取或设置元素类型ID
        /// </summary>
        public int TypeID
        {
            get
            {
                return this.typeID;
            }

            set
            {
                this.typeID = value;
            }
        }

        /// <summary>
        /// 获取SequenceGroupElement
        /// </summary>
        public SequenceGroupElement SequenceGroupElement
        {
            get
            {
                return this.currentSequenceGroupElement;
            }
        }

        /// <summary>
        /// 获取动画序列每个动画节点的数据
        /// </summary>
        public Dictionary<int, NodeElement> NodeElementData
        {
            get
            {
                return this.nodeElementData;
            }
        }

        internal GraphManager CurrentGraphManager
        {
            get
            {
                // Depends on the group reference, which Uninit clears, so this property is
                // unusable afterwards.
                return this.currentSequenceGroupElement.CurrentGraphManager;
            }
        }

        public double End
        {
            get
            {
                // Bottom edge of the row in SequenceCanvas coordinates; for example, a top of 100
                // and a height of 40 give 140. PointInElement tests Y against the range from
                // centerPosition.Y to this value.
                return this.centerPosition.Y + ElementManager.GetHeight(this);
            }
        }

        internal SequenceControl CurrentSequenceControl
        {
            get
            {
                return this.currentSequenceControl;
            }
        }
        #endregion


        #region Methods


        internal override void SetData(Dictionary<string, object> elementData)
        {
            base.SetData(elementData);
            // A missing key throws KeyNotFoundException, and the unboxing cast needs the value to
            // be a boxed int.
            this.typeID = (int)elementData["typeID"];
            this.name = elementData["name"] as string;
            // nodeData must be a Dictionary<int, object> whose values are per-node data
            // dictionaries, which is the shape GetNodeData produces.
            Dictionary<int, object> nodeData = elementData["nodeData"] as Dictionary<int, object>;
            this.SetNodeData(nodeData);
        }

        internal override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> data = base.GetData();
            data["typeID"] = this.typeID;
            data["name"] = this.name;
            data["nodeData"] = this.GetNodeData();
            return data;
        }

        private void SetNodeData(Dictionary<int, object> data)
        {
            NodeElement nodeElement;
            foreach (int id in data.Keys)
            {
                // Each node is added, which places its control and assigns its row, before its own
                // data is applied; nodes are added alongside any already present rather than
                // replacing them.
                nodeElement = new NodeElement(this, id);
                this.AddNodeElement(nodeElement);
                nodeElement.SetData(data[id] as Dictionary<string, object>);
            }
        }

        private Dictionary<int, object> GetNodeData()
        {
            Dictionary<int, object> data = new Dictionary<int, object>();
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                // Keyed by node ID so SetNodeData can recreate each node with the same ID.
                data[nodeElement.ID] = nodeElement.GetData();
            }
            return data;
        }

        private void UpdateControlVisible()
        {
            if (this.currentSequenceControl == null)
            {
                return;
            }
            // Mirrors the inherited visible flag; Collapsed also takes the row out of layout,
            // unlike Hidden.
            this.currentSequenceControl.Visibility = this.visible ? Visibility.Visible : Visibility.Collapsed;
        }

        internal void UpdateControlWidth(double newWidth)
        {
            this.currentSequenceControl.Width = newWidth;
        }

        public double GetControlHeight()
        {
            return ElementManager.GetHeight(this);
        }

        internal void AddControlToCanvas()
        {
            // Registers the control with the group's control; RemoveControlFromCanvas does the
            // reverse.
            this.currentSequenceGroupElement.CurrentControl.AddSequenceControl(this.currentSequenceControl);
        }

        internal void RemoveControlFromCanvas()
        {
            this.currentSequenceGroupElement.CurrentControl.RemoveSequenceControl(this.currentSequenceControl);
        }

        internal void UpdateGroupLabelBackground()
        {
            // Takes the colour from the group's BackColor, so every sequence in a group shows the
            // same label background.
            this.currentSequenceControl.SequenceGroupLabel.Background =
               GraphSetting.GetBrush(this.currentSequenceGroupElement.BackColor);
        }

        private void UpdateControlBorderBrush()
        {
            if(this.currentSequenceControl == null)
            {
                return;
            }
            this.currentSequenceControl.UpdateBorderBrush();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Default name built from the ID, so ID 3 gives "Sequence3"; SetData later overwrites
            // it.
            this.name = string.Format("Sequence{0}", this.id);
            this.InitSequenceControl();
        }

        private void InitSequenceControl()
        {
            this.currentSequenceControl = new SequenceControl(this);
            // Handlers are attached right after creation and before the control is added to a
            // canvas, so the Loaded handler is already in place when Loaded first fires.
            this.BindEvent();
            this.UpdateGroupLabelBackground();
        }

        internal override void ClearData()
        {
            // Clears the split source first, then uninitialises every node, then clears the base
            // data.
            this.originSplitedNode = null;
            this.ClearNodeElement();
            base.ClearData();
        }

        internal override void Uninit()
        {
            // Repeated calls return here, so teardown runs only once.
            if (this.uninited)
            {
                return;
            }
            // Order: nodes first, then event handlers, then the control itself. The field
            // references are cleared only after the control has been removed from the group's
            // control.
            this.ClearData();
            this.UnbindEvent();
            this.currentSequenceControl.Uninit();

            this.currentSequenceGroupElement.CurrentControl.RemoveSequenceControl(this.currentSequenceControl);

            this.currentSequenceControl = null;
            this.data = null;
            this.currentSequenceGroupElement = null;
            base.Uninit();
        }

        protected override void HandleActivatedChanged()
        {
            // Activation and selection only affect the border, which the control recomputes
            // itself.
            this.UpdateControlBorderBrush();
        }

        protected override void HandleSelectedChanged()
        {
            this.UpdateControlBorderBrush();
        }

        protected override void HandleNameChanged()
        {
            this.CurrentGraphManager.InvokeSequenceNameChanged(this);
        }

        protected override void HandleVisibleChanged()
        {
            this.UpdateControlVisible();
            // The control is updated before listeners are notified, so they see the new
            // Visibility.
            this.CurrentGraphManager.InvokeSequenceVisibleChanged(this);
        }

        private void HandleParameterVisibleChanged()
        {
            // Reads the getter, so with expansion disabled the nodes always go into preview mode.
            this.currentSequenceControl.UpdatePlusNodeCanvasVisible();
            // Showing parameters brings nodes back from preview. Hiding them draws every row on
            // canvas 0 as translucent previews.
            if (this.ParameterVisible)
            {
                this.HidePreviewNode();
            }
            else
            {
                this.ShowPreviewNode();
            }
            
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindEvent()
        {
            // Every handler attached here is detached in UnbindEvent. The two lists must stay in
            // step, or Uninit would leave the control holding a reference to this element through
            // a handler.
            this.currentSequenceControl.MouseLeftButtonDown += this.sequenceControl_MouseLeftButtonDown;
            this.currentSequenceControl.MouseRightButtonDown += this.sequenceControl_MouseRightButtonDown;
            this.currentSequenceControl.MouseDown += this.sequenceControl_MouseDown;
            this.currentSequenceControl.MouseMove += this.sequenceControl_MouseMove;
            this.currentSequenceControl.DragEnter += this.sequenceControl_DragEnter;
            this.currentSequenceControl.Drop += this.sequenceControl_Drop;
            this.currentSequenceControl.Loaded += this.sequenceControl_Loaded;
        }

        /// <summary>
        /// 解除绑定事件
        /// </summary>
        private void UnbindEvent()
        {
            this.currentSequenceControl.MouseLeftButtonDown -= this.sequenceControl_MouseLeftButtonDown;
            this.currentSequenceControl.MouseRightButtonDown -= this.sequenceControl_MouseRightButtonDown;
            this.currentSequenceControl.MouseDown -= this.sequenceControl_MouseDown;
            this.currentSequenceControl.MouseMove -= this.sequenceControl_MouseMove;
            this.currentSequenceControl.DragEnter -= this.sequenceControl_DragEnter;
            this.currentSequenceControl.Drop -= this.sequenceControl_Drop;
            this.currentSequenceControl.Loaded -= this.sequenceControl_Loaded;
        }

        #region Event handling

        private void sequenceControl_Loaded(object sender, RoutedEventArgs e)
        {
            // centerPosition can only be computed once the control is in the visual tree.
            this.UpdateCenterPosition();
        }

        private void sequenceControl_DragEnter(object sender, DragEventArgs e)
        {
            if (this.uninited)
            {
                return;
            }
            // An inner element that already handled the event takes precedence. Marking the event
            // handled afterwards stops enclosing elements from reporting the same drag again.
            if (e.Handled == true)
            {
                return;
            }
            this.CurrentGraphManager.InvokeOnElementDragEnter(this, e);
            e.Handled = true;
        }

        private void sequenceControl_Drop(object sender, DragEventArgs e)
        {
            if (this.uninited)
            {
                return;
            } 
            if (e.Handled == true)
            {
                return;
            }
            // Same handled-flag rule as DragEnter.
            this.CurrentGraphManager.InvokeOnElementDragDrop(this, e);
            e.Handled = true;
        }

        private void sequenceControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.uninited)
            {
                return;
            }
            // Middle-button presses are ignored. Other presses select this sequence and record it
            // through UpdateCurrentContextOperateSequenceElement.
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                return;
            }
            this.CurrentGraphManager.SelectSequenceElement(this);
            this.CurrentGraphManager.UpdateCurrentContextOperateSequenceElement(this);
        }

        private void sequenceControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.uninited)
            {
                return;
            }
            // Position relative to SequenceCanvas, the same space that centerPosition uses.
            Point p = e.GetPosition(this.CurrentGraphManager.SequenceCanvas);
            switch (this.CurrentGraphManager.CurrentOperateMode)
            {
                case OperateMode.None:
                    break;
                // Only SplitNode acts on a click; None just breaks out of the switch.
                case OperateMode.SplitNode:
                    this.CutNodeElement(p);
                    break;
            }
        }

        private void sequenceControl_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.uninited)
            {
                return;
            }
            // In None mode the forwarded call reaches the switch's None branch, which does
            // nothing, so a right click adds nothing here beyond what MouseDown already did.
            if (this.CurrentGraphManager.CurrentOperateMode == OperateMode.None)
            {
                this.sequenceControl_MouseLeftButtonDown(sender, e);
            }
        }

        private void sequenceControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.uninited)
            {
                return;
            }
            // Runs on every move, so hovering keeps this sequence the active one.
            this.CurrentGraphManager.ActivateSequenceElement(this);
        }

        #endregion

        internal void UpdateCenterPosition()
        {
            // When the control is not loaded or not Visible, centerPosition keeps its previous
            // value.
            if (!this.currentSequenceControl.IsLoaded || this.currentSequenceControl.Visibility != Visibility.Visible)
            {
                return;
            }
            Point po = new Point(0, 0);
            // Maps the control's top-left corner through screen coordinates into SequenceCanvas
            // space.
            Point screenPoint = this.currentSequenceControl.PointToScreen(po);
            this.centerPosition = this.CurrentGraphManager.SequenceCanvas.PointFromScreen(screenPoint);
        }
        private void ShowPreviewNode()
        {
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                // Row 0 is left as it is. Nodes on other rows are drawn on row 0 at reduced
                // opacity, and OriginCanvasIndex remembers their row; CanvasIndex itself is not
                // changed here.
                if (nodeElement.CanvasIndex != 0)
                {
                    nodeElement.PreviewMode = true;
                    nodeElement.OriginCanvasIndex = nodeElement.CanvasIndex;
                    nodeElement.CurrentNodeControl.Opacity = GraphSetting.ControlPreviewOpactity;
                    this.currentSequenceControl.UpdateNodeCanvas(nodeElement.CurrentNodeControl, 0);
                }
            }
        }

        private void HidePreviewNode()
        {
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                // Only nodes marked by ShowPreviewNode are moved back, to their remembered row and
                // at full opacity.
                if (nodeElement.PreviewMode)
                {
                    nodeElement.PreviewMode = false;
                    nodeElement.CanvasIndex = nodeElement.OriginCanvasIndex;
                    nodeElement.CurrentNodeControl.Opacity = 1;
                    this.currentSequenceControl.UpdateNodeCanvas(nodeElement.CurrentNodeControl, nodeElement.CanvasIndex);
                }
            }
        }
        internal int GetNodeCanvasIndex(double y)
        {
            // Rows are NodeCanvasDefaultHeight tall, counted from the top of the sequence. With a
            // top of 100 and a row height of 20, y = 165 gives an offset of 65 and index 3; if
            // PlusNodeCanvasCount is 2, that is clamped to 2. A y above the top returns -1.
            double offsetY = y - this.centerPosition.Y;
            if (offsetY < 0)
            {
                return -1;
            }
            int index = (int)(offsetY / GraphSetting.NodeCanvasDefaultHeight );
            // The offset is non-negative at this point, so the truncating cast behaves like
            // Math.Floor.
            if (index < 0)
            {
                index = 0;
            }
            else if (index > this.currentSequenceControl.PlusNodeCanvasCount)
            {
                // With no extra rows, any position below the first row maps to row 0.
                if (this.currentSequenceControl.PlusNodeCanvasCount > 0)
                {
                    index = this.currentSequenceControl.PlusNodeCanvasCount;
                }
                else
                {
                    index = 0;
                }
                
            }
            return index;
        }

        private List<NodeElement> GetNodeElementGroup(int nodeCanvasIndex)
        {
            List<NodeElement> nodeElementGroup = new List<NodeElement>();
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                if (nodeElement.CanvasIndex == nodeCanvasIndex)
                {
                    nodeElementGroup.Add(nodeElement);
                }
            }
            return nodeElementGroup;
        }

        private void ValidateCurrentNodeOperation()
        {
            // Acts only when no special mode such as SplitNode is active. It then asks the manager
            // to validate the node copy being adjusted and to check for and raise resize and move
            // notifications.
            if (this.CurrentGraphManager.CurrentOperateMode != OperateMode.None)
            {
                return;
            }
            this.CurrentGraphManager.ValidateCurrentAdjsutNodeElementCopy();
            this.CurrentGraphManager.CheckAndInvokeAfterNodeResized();
            this.CurrentGraphManager.CheckAndInvokeAfterNodeMoved();
        }

        internal bool CheckXOffsetValid(NodeElement currentNodeElement, double xOffset)
        {
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                // Skips the node itself and, when both are moving, any node moving along with it.
                // Any other node on the same row that contains xOffset within a 0.01 tolerance
                // makes the offset invalid.
                if (nodeElement == currentNodeElement)
                {
                    continue;
                }
                if (nodeElement.Moving && currentNodeElement.Moving)
                {
                    continue;
                }
                if (nodeElement.CanvasIndex == currentNodeElement.CanvasIndex)
                {
                    if (nodeElement.Contains(xOffset, 0.01))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool CanAddNodeElement(int beginFrame, int endFrame)
        {
            // Frame-range test over every node, whatever its row: any overlap with
            // beginFrame..endFrame refuses the add. An empty sequence always allows it.
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                if (nodeElement.IntersectWith(beginFrame, endFrame))
                {
                    return false;
                }
            }
            return true;
        }

        public bool CanAddNodeElement(NodeElement currentNodeElement, int nodeCanvasIndex)
        {
            // Nodes with CanMove false are never accepted. Otherwise only nodes already on the
            // target row are tested for overlap.
            if (!currentNodeElement.CanMove)
            {
                return false;
            }
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                if (nodeElement.CanvasIndex == nodeCanvasIndex)
                {
                    if (nodeElement.IntersectWith(currentNodeElement))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 传入节点上一个点时，返回该处的节点
        /// </summary>
        internal NodeElement GetNodeElement(Point p)
        {
            // Returns the first hit in dictionary enumeration order, or null when no node contains
            // the point.
            foreach( NodeElement ne in this.nodeElementData.Values)
            {
                if (ne.PointInElement(p))
                {
                    return ne;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据传入的节点ID，返回节点元素
        /// </summary>
        internal NodeElement GetNodeElement(int nodeID)
        {
            // Returns null for unknown IDs instead of throwing.
            if (this.nodeElementData.ContainsKey(nodeID))
            {
                return this.nodeElementData[nodeID];
            }
            return null;
        }

        internal List<NodeElement> GetNodeElement(Rect rect)
        {
            List<NodeElement> nodeElementList = new List<NodeElement>();
            // A hidden sequence contributes no nodes to the result.
            if (!this.visible)
            {
                return nodeElementList;
            }
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                //如果该动画节点在rect范围内
                if (nodeElement.ElementInRect(rect))
                {
                    nodeElementList.Add(nodeElement);
                }
            }
            return nodeElementList;
        }

        /// <summary>
        /// 校正动画节点位置
        /// </summary>
        internal void AdjustNodePosition()
        {
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                nodeElement.AdjustPosition();
            }
        }


        /// <summary>
        /// 将动画节点添加到动画序列容器中
        /// </summary>
        internal void AddNodeElement(NodeElement nodeElement)
        {
            // Owner and type are set before the node is stored and its control placed, so
            // placement already sees this sequence. An existing entry with the same ID is
            // overwritten in the dictionary.
            nodeElement.CurrentSequenceElement = this;
            nodeElement.TypeID = this.typeID;
            this.nodeElementData[nodeElement.ID] = nodeElement;
            this.AddNodeControl(nodeElement);

            // InitAfterControlAdded runs only after the control is inside the sequence control.
            // The group's region width is then recomputed to include the node.
            nodeElement.InitAfterControlAdded();
            this.currentSequenceGroupElement.UpdateRegionWidth();
        }

        internal bool UpdateNodeCanvas(NodeElement node, Point mousePosition)
        {
            // Row taken from the mouse Y; a pointer above the sequence gives -1.
            int canvasIndex = this.GetNodeCanvasIndex(mousePosition.Y);
            if (!this.CanAddNodeElement(node, canvasIndex))
            {
                return false;
            }
            bool addResult = this.currentSequenceControl.UpdateNodeCanvas(node.CurrentNodeControl, canvasIndex);
            if (addResult)
            {
              // The recorded row changes only if the control accepted the move, which keeps
              // CanvasIndex and the visual row in step.
              node.CanvasIndex = canvasIndex; 
            } 
            return addResult;
        }

        internal Canvas AddNodeCanvas()
        {
            // While splitting, the new half reuses the original node's row instead of getting a
            // new extra row, so originSplitedNode must already be set.
            if (this.CurrentGraphManager.CurrentOperateMode == OperateMode.SplitNode)
            {
                return this.currentSequenceControl.GetNodeCanvas(this.originSplitedNode.CanvasIndex);
            }
            Canvas canvas = this.currentSequenceControl.AddNodeCanvas();
            return canvas;
        }

        internal void RemoveNodeCanvas()
        {
        }

        /// <summary>
        /// 将动画节点添加到动画序列容器中
        /// </summary>
        private void AddNodeControl(NodeElement nodeElement)
        {
            // With expansion enabled, each added node gets a row from AddNodeCanvas, whose Tag
            // must hold the row index as an int. Otherwise the control is added through the
            // overload without a canvas, and CanvasIndex is left unchanged.
            if (this.CurrentGraphManager.CanExpandSequence)
            {
                Canvas nodeCanvas = this.AddNodeCanvas();
                nodeElement.CanvasIndex = (int)nodeCanvas.Tag;
                this.currentSequenceControl.AddNodeControl(nodeCanvas, nodeElement.CurrentNodeControl);
            }
            else
            {
                this.currentSequenceControl.AddNodeControl(nodeElement.CurrentNodeControl);
            }
        }

        /// <summary>
        /// 将动画节点从动画序列容器中移除
        /// </summary>
        internal void RemoveNodeControl(NodeElement nodeElement)
        {
            // The canvas is looked up from the node's recorded row, so CanvasIndex must be
            // current. With expansion enabled, extra rows left empty are then removed.
            Canvas nodeCanvas = this.currentSequenceControl.GetNodeCanvas(nodeElement.CanvasIndex);
            this.currentSequenceControl.RemoveNodeControl(nodeCanvas, nodeElement.CurrentNodeControl);
            if (this.CurrentGraphManager.CanExpandSequence)
            {
                this.currentSequenceControl.RemoveEmptyPlusNodeCanvas(); 
            }
            
        }

        internal void RemoveNodeElement(int elementID, bool invokeEvent)
        {
            NodeElement nodeElement = this.GetNodeElement(elementID);
            // Unknown IDs and nodes with CanRemove false are ignored without any error.
            if (nodeElement == null)
            {
                return;
            }
            if (!nodeElement.CanRemove)
            {
                return;
            }
            // invokeEvent also controls removal from the manager's selected group, so a silent
            // removal leaves the selection state untouched.
            if (invokeEvent && this.CurrentGraphManager.SelectedNodeElementGroup.Contains(nodeElement))
            {
                this.CurrentGraphManager.SelectedNodeElementGroup.Remove(nodeElement);
            }
            // The control is removed before the dictionary entry, then the region width is
            // updated, and listeners receive the already-detached node.
            this.RemoveNodeControl(nodeElement);
            this.nodeElementData.Remove(elementID);
            this.currentSequenceGroupElement.UpdateRegionWidth();
            if (invokeEvent)
            {
                this.CurrentGraphManager.InvokeAfterNodeRemoved(nodeElement);
            }
            
        }

        /// <summary>
        /// 清除动画节点
        /// </summary>
        private void ClearNodeElement()
        {
            // Enumerates a copy, so the loop is unaffected if a node's Uninit changes the
            // dictionary; Clear then empties it in any case.
            List<NodeElement> targetList = new List<NodeElement>(this.nodeElementData.Values);
            foreach(NodeElement nodeElement in targetList)
            {
                nodeElement.Uninit();
            }
            this.nodeElementData.Clear();
        }

        public List<NodeElement> GetSelectedNodeElementGroup()
        {
            List<NodeElement> nodeElementGroup = new List<NodeElement>();
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                if (nodeElement.Selected)
                {
                    nodeElementGroup.Add(nodeElement);
                }
            }
            return nodeElementGroup;
        }

        private void CutNodeElement(Point p)
        {
            NodeElement nodeElement = this.GetNodeElement(p);
            if (nodeElement == null)
            {
                return;
            }
            if (!nodeElement.CanSplit)
            {
                return;
            }
            // One grid step in pixels; a node exactly one step wide is not cut further.
            double gridXOffset = Helper.GetGridXOffset(this.CurrentGraphManager);
            // 如果是最小的帧数情况下，就不进行切分
            if (nodeElement.Width == gridXOffset)
            {
                return;
            }
            // Snaps the click to the nearest grid line after removing the label column. For
            // example, with a label width of 100 and a step of 20, p.X = 250 gives 150 / 20 = 7.5;
            // Math.Round rounds that to even, 8, so cutX = 160.
            double cutX = Math.Round((p.X - GraphSetting.SequenceLabelWidth) / gridXOffset) * gridXOffset;
            // The node must contain cutX with zero tolerance, otherwise nothing is split.
            if (!nodeElement.Contains(cutX, 0))
            {
                return;
            }
            // Set before splitting because AddNodeElement reaches AddNodeCanvas, which reads this
            // field to keep the new node on the same row.
            this.originSplitedNode = nodeElement;
            this.SplitNodeElement(nodeElement, cutX);

        }

        private void SplitNodeElement(NodeElement nodeElement, double cutX)
        {

            // Width the new right-hand part must reach, taken before the original is shortened.
            // With X = 100, End = 300 and cutX = 160, targetWidth is 140, the tail call passes 160
            // - 300 = -140, and a new node created 40 wide is resized by 100.
            double targetWidth = nodeElement.End - cutX;
            this.RemoveNodeElementTail(nodeElement, cutX);
            NodeElement addedNodeElement = this.CurrentGraphManager.CreateNodeElement(nodeElement.CurrentSequenceElement);
            this.AddNodeElement(addedNodeElement);
            double addedWidth = targetWidth - addedNodeElement.Width;
            // Layout stays suspended while the new node is resized, given the original's data and
            // moved to cutX. It is restored before the split and add events are raised.
            addedNodeElement.SuspendLayout = true;
            addedNodeElement.Resize(addedWidth, false);
            addedNodeElement.CopyData(nodeElement);
            addedNodeElement.MoveTo(cutX);
            addedNodeElement.SuspendLayout = false;
            this.CurrentGraphManager.InvokeAfterNodeSplited(nodeElement, addedNodeElement);
            this.CurrentGraphManager.InvokeAfterNodeAdded(addedNodeElement);

        }

        private void RemoveNodeElementHead(NodeElement nodeElement, double cutX)
        {
            // Passes cutX - X as the width with the flag true; for example, X = 100 and cutX = 160
            // give 60. RemoveNodeElementTail instead passes cutX - End with the flag false.
            double width = nodeElement.X - cutX;
            width = -width;
            nodeElement.ClearCopy();
            nodeElement.Resize(width, true);
        }

        private void RemoveNodeElementTail(NodeElement nodeElement, double cutX)
        {
            double width = cutX - nodeElement.End;
            nodeElement.ClearCopy();
            nodeElement.Resize(width, false);
        }

        public List<FrameControler> GetAllFrameControler()
        {
            List<FrameControler> allFrameControler = new List<FrameControler>();
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                // Collects from every node, visible or not; GetAllVisibleFrameControler skips
                // hidden nodes.
                allFrameControler.AddRange(nodeElement.GetAllFrameControler());
            }
            return allFrameControler;

        }
        public List<FrameControler> GetAllVisibleFrameControler()
        {
            List<FrameControler> allFrameControler = new List<FrameControler>();
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                if (!nodeElement.Visible)
                {
                    continue;
                }
                allFrameControler.AddRange(nodeElement.GetAllVisibleFrameControler());
            }
            return allFrameControler;

        }
        /// <summary>
        /// 更新框架控件可见性
        /// </summary>
        public void UpdateFrameControlerVisible(bool frameControlerVisible)
        {
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                nodeElement.UpdateFrameControlerVisible(frameControlerVisible);
            }

        }
        internal void RefreshFrameControlerControl()
        {
            // A hidden sequence refreshes nothing.
            if (!this.visible)
            {
                return;
            }
            foreach (NodeElement nodeElement in this.nodeElementData.Values)
            {
                nodeElement.RefreshFrameControlerControl();
            }
        }
        /// <summary>
        /// 基础抽象接口实现
        /// </summary>
        public bool Equals(SequenceElement sequenceElement)
        {
            // Identity is the ID alone, so elements with equal IDs in different groups compare
            // equal, and GetHashCode returns that same ID. A null argument here throws, whereas
            // the object overload returns false.
            return this.id == sequenceElement.ID;
        }

        /// <summary>
        /// 重写Equals函数
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SequenceElement && this.Equals(obj as SequenceElement);
        }

        /// <summary>
        /// 重写GetHashCode函数
        /// </summary>
        public override int GetHashCode()
        {
            return this.id;
        }


        /// <summary>
        /// 比较两个Sequence元素，先校正类型ID， 再校正ID
        /// </summary>
        public int CompareTo(SequenceElement sequenceElement)
        {
            // Orders by type first, then by ID, returning the raw difference: typeID 2 against 5
            // gives -3. Only the sign should be relied on.
            if (this.typeID != sequenceElement.TypeID)
            {
                return this.typeID - sequenceElement.TypeID;
            }
            return this.id - sequenceElement.ID;
        }

        /// <summary>
        /// 传入鼠标的绝对位置，返回该位置是否在该元素范围内
        /// </summary>
        internal bool PointInElement(Point p)
        {
            // Uninitialised or hidden sequences never report a hit. Otherwise only Y is tested,
            // inclusive at both ends, from the top to End.
            if (this.uninited)
            {
                return false;
            }
            if (!this.visible)
            {
                return false;
            }
            if (p.Y >= this.centerPosition.Y && p.Y <= this.End)
            {
                return true;
            }
            return false;
        }
        #endregion
        
    }
}
