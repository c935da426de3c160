/*
 * Models one clip on a sequence track. The clip spans a range of frames, is drawn by a
 * NodeControl, and is made of a base run plus zero or more repeated copies; it carries a set of
 * FrameControler items keyed by ID. Horizontal position and widths are kept in render units for
 * the control and mirrored into logical units, so AdjustPosition can rebuild the render values
 * from the logical ones. Begin, end and copy-end frames are derived again from the render
 * positions after each move or resize. Mouse handlers on the control choose an adjust mode from
 * hit regions near the edges and pass selection, activation and drag events to the graph manager.
 * GetData and SetData round-trip the state, including nested controller data, through a
 * string-keyed dictionary.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

using AnimationTimeShaftControlLib.Utils;
using AnimationTimeShaftControlLib.Controls;
using AnimationTimeShaftControlLib.Managers;

namespace AnimationTimeShaftControlLib.Elements
{
    public class NodeElement : BaseElement
    {
        #region 属性

        /// <summary>
        /// The setter below repaints through RefreshControl, which does nothing while there is no
        /// control or the element is not visible.
        /// </summary>
        private Color backColor = GraphSetting.NodeBaseBackColor;
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; RefreshControl(); }
        }

        /// <summary>
        /// Read only by GetAdjustMode: when false, hovering or clicking the body yields
        /// AdjustMode.None instead of Move.
        /// </summary>
        private bool canMove = true;
        public bool CanMove
        {
            get { return canMove; }
            set { canMove = value; }
        }

        /// <summary>
        /// Gates both the resize regions and the copy regions in GetAdjustMode, so turning it off
        /// also disables copying by drag.
        /// </summary>
        private bool canResize = true;
        public bool CanResize
        {
            get { return canResize; }
            set { canResize = value; }
        }

        /// <summary>
        /// Checked only by the public AddFrameControler(int); SetFrameControlerData goes through
        /// the private overload and ignores it.
        /// </summary>
        private bool canAddFrameControler = true;
        public bool CanAddFrameControler
        {
            get
            {
                return canAddFrameControler;
            }
            set
            {
                canAddFrameControler = value;
            }
        }

        /// <summary>
        /// Counts every stored controller, hidden ones included.
        /// </summary>
        public int FrameCoutrolerCount
        {
            get
            {
                return frameControlerDic.Count;
            }
        }

        /// <summary>
        /// Returns the live dictionary itself, so changes made through it skip the refresh and the
        /// add/remove events raised by this class.
        /// </summary>
        public Dictionary<int, FrameControler> FrameControlerData
        {
            get
            {
                return frameControlerDic;
            }
        }

        private int typeID;
        public int TypeID
        {
            get
            {
                return typeID;
            }
            set
            {
                typeID = value;
            }
        }

        /// <summary>
        /// The setter also updates the base control's begin-frame text, so it needs
        /// currentNodeControl to exist; SetData writes the field directly and leaves the text to
        /// UpdateElementValue.
        /// </summary>
        private int beginFrame;
        public int BeginFrame
        {
            get
            {
                return beginFrame;
            }
            private set
            {
                beginFrame = value;
                currentNodeControl.CurrentNodeBaseControl.UpdateBeginFrameFormattedText();
            }
        }

        private int endFrame;
        public int EndFrame
        {
            get
            {
                return endFrame;
            }
            private set
            {
                endFrame = value;
                currentNodeControl.CurrentNodeBaseControl.UpdateEndFrameFormattedText();
            }
        }

        /// <summary>
        /// Exclusive difference: begin 10 and end 25 give 15, whereas IsAllFillFrameControler
        /// treats the same span as 16 inclusive frames.
        /// </summary>
        public int FrameCount
        {
            get
            {
                return endFrame - beginFrame;
            }
        }

        /// <summary>
        /// Frame at End, which includes the copies, while EndFrame is taken at BaseEnd, which
        /// covers the base run only.
        /// </summary>
        private int copyEndFrame;
        public int CopyEndFrame
        {
            get
            {
                return copyEndFrame;
            }
            private set
            {
                copyEndFrame = value;
                currentNodeControl.CurrentNodeBaseControl.UpdateCopyEndFrameFormattedText();
            }
        }

        /// <summary>
        /// Snapshot taken only when UpdateBeginFrameBeforeMove is called; nothing else in this
        /// class writes or reads it.
        /// </summary>
        private int beginFrameBeforeMove;
        public int BeginFrameBeforeMove
        {
            get
            {
                return beginFrameBeforeMove;
            }
        }

        /// <summary>
        /// Ratio of the current logical base width to the logical default width set in Init; a base
        /// run stretched to twice the default gives 2.
        /// </summary>
        private double scale = 1;
        public double Scale
        {
            get
            {
                return scale;
            }
            private set
            {
                scale = value;
                currentNodeControl.CurrentNodeBaseControl.UpdateFrameCountFormattedText();
            }
        }

        public int CopyCount
        {
            get
            {
                return copyCount;
            }
        }

        public double BaseWidth
        {
            get
            {
                return baseWidth;
            }
        }

        public double CopyWidth
        {
            get
            {
                return copyWidth;
            }
        }

        /// <summary>
        /// Row within the sequence; CanvasY offsets by this many NodeCanvasDefaultHeight rows.
        /// </summary>
        private int canvasIndex;
        internal int CanvasIndex
        {
            get
            {
                return canvasIndex;
            }
            set
            {
                canvasIndex = value;
            }
        }

        private int originCanvasIndex;
        internal int OriginCanvasIndex
        {
            get
            {
                return originCanvasIndex;
            }

            set
            {
                originCanvasIndex = value;
            }
        }

        /// <summary>
        /// The four regions are in control-local coordinates and are rebuilt by UpdateAdjustRegion
        /// whenever width or position changes.
        /// </summary>
        private Rect leftResizeRegion;

        private Rect rightResizeRegion;

        private Rect leftCopyRegion;

        private Rect rightCopyRegion;

        /// <summary>
        /// Reaches the manager through currentSequenceElement, so it depends on that reference,
        /// which Uninit sets to null.
        /// </summary>
        internal GraphManager CurrentGraphManager
        {
            get
            {
                return currentSequenceElement.CurrentGraphManager;
            }
        }

        /// <summary>
        /// Written only as an out argument when GetAdjustMode runs a region test; after such a test
        /// it is None if the pointer hit no region.
        /// </summary>
        internal Direction AdjustDirection
        {
            get
            {
                return adjustDirection;
            }
        }

        internal AdjustMode AdjustMode
        {
            get
            {
                return currentAdjsutMode;
            }
        }

        /// <summary>
        /// HandleMovingChanged runs only on a real change, so setting the same value twice does not
        /// reset the adjust mode.
        /// </summary>
        internal bool Moving
        {
            get
            {
                return moving;
            }
            set
            {
                if (moving != value)
                {
                    moving = value;
                    HandleMovingChanged();
                }
            }
        }

        /// <summary>
        /// While true, RefreshFrameControlerControl does nothing; batch operations set it, change
        /// many controllers, then clear it and repaint once.
        /// </summary>
        internal bool LockRefreshControl
        {
            get
            {
                return lockRefreshFrameControlerControl;
            }
            set
            {
                lockRefreshFrameControlerControl = value;
            }
        }

        /// <summary>
        /// While true, CheckNewXValid, CheckNewEndValid and CheckNewWidthValid all pass;
        /// AdjustPosition sets it for the length of a rebuild.
        /// </summary>
        bool suspendLayout = false;
        public bool SuspendLayout
        {
            get
            {
                return suspendLayout;
            }
            set
            {
                suspendLayout = value;
            }
        }

        private SequenceElement currentSequenceElement;
        public SequenceElement CurrentSequenceElement
        {
            get
            {
                return currentSequenceElement;
            }
            set
            {
                currentSequenceElement = value;
            }
        }

        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        private bool canSplit = false;
        public bool CanSplit
        {
            get
            {
                return canSplit;
            }
            set
            {
                canSplit = value;
            }
        }

        NodeControl currentNodeControl;
        internal NodeControl CurrentNodeControl
        {
            get
            {
                return currentNodeControl;
            }
        }

        /// <summary>
        /// While true, PointInElement and ElementInRect report no hit.
        /// </summary>
        private bool previewMode = false;
        internal bool PreviewMode
        {
            get
            {
                return previewMode;
            }
            set
            {
                previewMode = value;
            }
        }

        /// <summary>
        /// Render X relative to the sequence start, without the label column.
        /// </summary>
        internal double X
        {
            get
            {
                return centerPosition.X;
            }
        }

        /// <summary>
        /// For example, with a label width of 80 and X of 100, CanvasX is 180.
        /// </summary>
        internal double CanvasX
        {
            get
            {
                return X + GraphSetting.SequenceLabelWidth;
            }
        }

        /// <summary>
        /// Sequence Y plus the row offset; with a row height of 30, canvasIndex 2 lies 60 below the
        /// sequence.
        /// </summary>
        internal double CanvasY
        {
            get
            {
                return currentSequenceElement.CenterPosition.Y + canvasIndex * GraphSetting.NodeCanvasDefaultHeight;
            }
        }

        /// <summary>
        /// Right edge of the whole clip, copies included.
        /// </summary>
        internal double End
        {
            get
            {
                return centerPosition.X + width;
            }
        }

        /// <summary>
        /// Right edge of the base run only.
        /// </summary>
        internal double BaseEnd
        {
            get
            {
                return centerPosition.X + baseWidth;
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// initialBaseWidth is logical and fixed in Init; baseWidth and copyWidth are render
        /// widths, mirrored into logicalBaseWidth and logicalCopyWidth by UpdateLogicalWidth; width
        /// is kept equal to baseWidth + copyWidth by UpdateWidth.
        /// </summary>
        double initialBaseWidth;
        double baseWidth;
        double logicalBaseWidth;
        double copyWidth;
        double logicalCopyWidth;

        /// <summary>
        /// Number of copies after the base run; ValidateCopy keeps copyWidth at copyCount *
        /// baseWidth.
        /// </summary>
        int copyCount;

        private bool moving = false;
        private bool lockRefreshFrameControlerControl = false;

        /// <summary>
        /// Chosen from the pointer by GetAdjustMode and passed to SelectNodeElement on left click.
        /// </summary>
        AdjustMode currentAdjsutMode = AdjustMode.None;
        Direction adjustDirection = Direction.None;

        /// <summary>
        /// Keyed by FrameControler.ID, so adding a controller whose ID is already present replaces
        /// the old entry.
        /// </summary>
        Dictionary<int, FrameControler> frameControlerDic = new Dictionary<int, FrameControler>();
        #endregion

        #region 构造函数和初始化
        /// <summary>
        /// The sequence must be assigned before Init because Init converts widths through
        /// CurrentGraphManager.
        /// </summary>
        public NodeElement(SequenceElement sequenceElement, int id)
            : base(id)
        {
            currentSequenceElement = sequenceElement;
            Init();
        }
        #endregion

        #region 需要复写的函数
        internal override void ClearData()
        {
            base.ClearData();
        }

        /// <summary>
        /// The early return turns repeated calls into no-ops once the uninited flag is set. Events
        /// are unbound while the control still exists, then the control is torn down and the node
        /// is removed from its sequence before the references are cleared.
        /// </summary>
        internal override void Uninit()
        {
            if (uninited)
            {
                return;
            }
            ClearData();
            UnbindEvent();

            currentNodeControl.Uninit();
            currentSequenceElement.RemoveNodeElement(id, true);

            currentNodeControl = null;
            data = null;
            currentSequenceElement = null;
            base.Uninit();
        }

        /// <summary>
        /// Each required key must be present and hold the exact boxed type cast here (int or
        /// double), or the cast or lookup throws. Fields are written directly, bypassing the
        /// setters and their text updates. The four update calls at the end rebuild the width,
        /// control position, control width and frame values, so the stored frames are recalculated
        /// from position.
        /// </summary>
        internal override void SetData(Dictionary<string, object> elementData)
        {
            base.SetData(elementData);
            beginFrame = (int)elementData["beginFrame"];
            endFrame = (int)elementData["endFrame"];
            copyEndFrame = (int)elementData["copyEndFrame"];
            initialBaseWidth = (double)elementData["initialBaseWidth"];
            baseWidth = (double)elementData["baseWidth"];
            logicalBaseWidth = (double)elementData["logicalBaseWidth"];
            copyWidth = (double)elementData["copyWidth"];
            logicalCopyWidth = (double)elementData["logicalCopyWidth"];
            name = elementData["name"] as string;
            copyCount = (int)elementData["copyCount"];
            typeID = (int)elementData["typeID"];
            backColor = Helper.String2Color(elementData["backColor"] as string);
            // The controller block is optional, so data lacking it loads with no controllers.
            if (elementData.ContainsKey("frameControlerData"))
            {
                Dictionary<int, Dictionary<string, object>> frameControlerData = elementData["frameControlerData"] as Dictionary<int, Dictionary<string, object>>;
                SetFrameControlerData(frameControlerData);
            }
            UpdateWidth();
            UpdateControlPosition();
            UpdateControlWidth();
            UpdateElementValue();
        }

        /// <summary>
        /// Each controller is built with ID 0, filled by its own SetData, stored under whatever ID
        /// it then holds, and moved to its saved frame. This path skips canAddFrameControler, the
        /// frame-range check and the after-added event.
        /// </summary>
        private void SetFrameControlerData(Dictionary<int, Dictionary<string, object>> frameControlerData)
        {
            foreach (KeyValuePair<int, Dictionary<string, object>> data in frameControlerData)
            {
                FrameControler fc = new FrameControler(0, this);
                fc.SetData(data.Value);
                AddFrameControler(fc);
                fc.MoveTo(fc.CurrentFrame);
            }
        }

        /// <summary>
        /// Writes the same keys SetData reads, so the output of GetData can be passed back into
        /// SetData.
        /// </summary>
        internal override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> elementData = base.GetData();
            elementData["beginFrame"] = beginFrame;
            elementData["endFrame"] = endFrame;
            elementData["copyEndFrame"] = copyEndFrame;
            elementData["initialBaseWidth"] = initialBaseWidth;
            elementData["baseWidth"] = baseWidth;
            elementData["logicalBaseWidth"] = logicalBaseWidth;
            elementData["copyWidth"] = copyWidth;
            elementData["logicalCopyWidth"] = logicalCopyWidth;
            elementData["name"] = name;
            elementData["copyCount"] = copyCount;
            elementData["typeID"] = typeID;
            elementData["backColor"] = Helper.Color2String(backColor);
            // Always written here, so the ContainsKey test in SetData matters only for
            // dictionaries built elsewhere.
            elementData["frameControlerData"] = GetFrameControlerData();
            return elementData;
        }

        /// <summary>
        /// Builds a new outer dictionary keyed by controller ID, holding each controller's own
        /// GetData result.
        /// </summary>
        private Dictionary<int, Dictionary<string, object>> GetFrameControlerData()
        {
            Dictionary<int, Dictionary<string, object>> frameControlerData = new Dictionary<int, Dictionary<string, object>>();
            foreach (KeyValuePair<int, FrameControler> data in frameControlerDic)
            {
                frameControlerData[data.Key] = data.Value.GetData();
            }
            return frameControlerData;
        }

        /// <summary>
        /// On deactivation the hover-based adjust mode is cleared, except during a move, where the
        /// mode chosen at the start must survive the pointer leaving.
        /// </summary>
        protected override void HandleActivatedChanged()
        {
            if (!activated)
            {
                if (!moving)
                {
                    ResetAdjustMode();
                }
            }
            if (currentNodeControl != null)
            {
                currentNodeControl.UpdateBorderBrush();
            }
            RefreshFrameControlerControl();//解决NodeControl在第一次activated的时候安放控制器的问题。
        }

        /// <summary>
        /// Unlike activation, losing selection always clears the adjust mode, even in the middle of
        /// a move.
        /// </summary>
        protected override void HandleSelectedChanged()
        {
            if (!selected)
            {
                ResetAdjustMode();
            }
            if (currentNodeControl != null)
            {
                currentNodeControl.UpdateBorderBrush();
            }
        }

        /// <summary>
        /// The text is updated before the manager is notified, so listeners see the new name
        /// already drawn.
        /// </summary>
        protected override void HandleNameChanged()
        {
            currentNodeControl.CurrentNodeBaseControl.UpdateElementNameFormattedText();
            CurrentGraphManager.InvokeNodeNameChanged(this);
        }

        /// <summary>
        /// The uninited check keeps a late Moving change from repainting a torn-down node.
        /// </summary>
        private void HandleMovingChanged()
        {
            if (uninited) return;
            if (!moving)
            {
                ResetAdjustMode();
            }
        }

        /// <summary>
        /// Repaints only when the mode actually changes, so calling it repeatedly while it is None
        /// costs nothing.
        /// </summary>
        internal void ResetAdjustMode()
        {
            if (currentAdjsutMode != AdjustMode.None)
            {
                currentAdjsutMode = AdjustMode.None;
                RefreshControl();
            }
        }

        /// <summary>
        /// Uses the direction found by the last region test; None yields GraphSetting.EmptyRect.
        /// </summary>
        internal Rect GetResizeRegion()
        {
            if (adjustDirection == Direction.Left)
            {
                return leftResizeRegion;
            }
            else if (adjustDirection == Direction.Right)
            {
                return rightResizeRegion;
            }
            return GraphSetting.EmptyRect;
        }

        internal Rect GetCopyRegion()
        {
            if (adjustDirection == Direction.Left)
            {
                return leftCopyRegion;
            }
            else if (adjustDirection == Direction.Right)
            {
                return rightCopyRegion;
            }
            return GraphSetting.EmptyRect;
        }

        private void UpdateAdjustRegion()
        {
            UpdateResizeRegion();
            UpdateCopyRegion();
        }

        /// <summary>
        /// Resize handles take the lower half of the base control. For a height of 40, the band is
        /// 20 high starting at y = 20. With Width 200, a region width of 8 and a border width of 1,
        /// the right handle starts at x = 190 and the left handle at 0.
        /// </summary>
        private void UpdateResizeRegion()
        {
            double height = ElementManager.GetNodeBaseControlHeight(this);
            double bandHeight = height / 2;
            double capHeight = height / 2;

            double leftBorderX = 0;
            double rightBorderX = Width - GraphSetting.NodeAdjustRegionWidth - GraphSetting.BorderWidth * 2;
            double y = capHeight;
            leftResizeRegion = new Rect(leftBorderX, y, GraphSetting.NodeAdjustRegionWidth, bandHeight);
            rightResizeRegion = new Rect(rightBorderX, y, GraphSetting.NodeAdjustRegionWidth, bandHeight);
        }

        /// <summary>
        /// Copy handles use the same x positions as the resize handles but take the upper half,
        /// starting at y = 0.
        /// </summary>
        private void UpdateCopyRegion()
        {
            double height = ElementManager.GetNodeBaseControlHeight(this);
            double bandHeight = height / 2;

            double leftBorderX = 0;
            double rightBorderX = Width - GraphSetting.NodeAdjustRegionWidth - GraphSetting.BorderWidth * 2;
            double y = 0;
            leftCopyRegion = new Rect(leftBorderX, y, GraphSetting.NodeAdjustRegionWidth, bandHeight);
            rightCopyRegion = new Rect(rightBorderX, y, GraphSetting.NodeAdjustRegionWidth, bandHeight);
        }

        /// <summary>
        /// The right region is tested first, so if a very narrow node makes the regions overlap, a
        /// point in both counts as Right.
        /// </summary>
        private bool IsInResizeRegion(Point p, out Direction resizeDirection)
        {
            resizeDirection = Direction.None;
            if (rightResizeRegion.Contains(p))
            {
                resizeDirection = Direction.Right;
                return true;
            }
            if (leftResizeRegion.Contains(p))
            {
                resizeDirection = Direction.Left;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Here the left region is tested first, the reverse of IsInResizeRegion.
        /// </summary>
        private bool IsInCopyRegion(Point p, out Direction copyDirection)
        {
            copyDirection = Direction.None;
            if (leftCopyRegion.Contains(p))
            {
                copyDirection = Direction.Left;
                return true;
            }
            if (rightCopyRegion.Contains(p))
            {
                copyDirection = Direction.Right;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Priority is Resize, then Copy, then Move. Both edge modes need width above
        /// NodeMinEditWidth and canResize, and Copy also needs the manager's CanCopyNode. A pointer
        /// in the lower band at the right edge gives Resize/Right; the upper band there gives
        /// Copy/Right, or Move if copying is off.
        /// </summary>
        private AdjustMode GetAdjustMode(Point p)
        {
            bool canEdit = width > GraphSetting.NodeMinEditWidth;

            if (canResize)
            {
                if (canEdit && IsInResizeRegion(p, out adjustDirection))
                {
                    return AdjustMode.Resize;
                }
            }

            if (canResize)
            {
                if (canEdit && CurrentGraphManager.CanCopyNode && IsInCopyRegion(p, out adjustDirection))
                {
                    return AdjustMode.Copy;
                }
            }

            if (canMove)
            {
                return AdjustMode.Move;
            }
            return AdjustMode.None;
        }

        /// <summary>
        /// The mode is stored every time but the control repaints only on a change, so the cursor
        /// hint is redrawn only at transitions.
        /// </summary>
        private void UpdateAdjustMode(Point p)
        {
            AdjustMode newAdjustMode = GetAdjustMode(p);
            bool hasChanged = (newAdjustMode != currentAdjsutMode);
            currentAdjsutMode = newAdjustMode;
            if (hasChanged)
            {
                RefreshControl();
            }
        }

        /// <summary>
        /// Invalidates only the base layer; the controller layer is repainted separately by
        /// RefreshFrameControlerControl.
        /// </summary>
        public override void RefreshControl()
        {
            if (currentNodeControl == null || !visible) return;
            currentNodeControl.CurrentNodeBaseControl.InvalidateVisual();
        }

        internal void RefreshFrameControlerControl()
        {
            if (currentNodeControl == null || !visible || lockRefreshFrameControlerControl) return;
            currentNodeControl.CurrentFrameControlerControl.InvalidateVisual();
        }

        /// <summary>
        /// The control must exist before UpdateElementValue runs, because the frame setters write
        /// into its text.
        /// </summary>
        private void InitNodeControl()
        {
            currentNodeControl = new NodeControl(this);
            BindEvent();
            UpdateElementValue();
        }

        /// <summary>
        /// Rebuilds the hit regions and all formatted text once the control has been added.
        /// </summary>
        internal void InitAfterControlAdded()
        {
            UpdateAdjustRegion();
            currentNodeControl.CurrentNodeBaseControl.UpdateFormattedText();
        }

        /// <summary>
        /// Places the control at the render X, then rebuilds the hit regions and mirrors X into
        /// logical units for later AdjustPosition calls.
        /// </summary>
        private void UpdateControlPosition()
        {
            Canvas.SetLeft(currentNodeControl, centerPosition.X);
            UpdateAdjustRegion();
            UpdateLogicalX();
        }

        /// <summary>
        /// The regions are rebuilt after the width is set because the right handles are placed from
        /// Width. The group region is widened last, after the node's own values are current.
        /// </summary>
        private void UpdateControlWidth()
        {
            currentNodeControl.Width = width;
            UpdateLogicalWidth();
            UpdateAdjustRegion();
            UpdateElementValue();
            RefreshControl();
            UpdateSequenceGroupElementWidth();
        }

        /// <summary>
        /// All three frame values come from render X positions through
        /// ElementManager.GetFrameValue: begin from the left edge, end from BaseEnd, copy end from
        /// End.
        /// </summary>
        private void UpdateBeginFrame()
        {
            this.BeginFrame = ElementManager.GetFrameValue(CurrentGraphManager, centerPosition.X);
        }

        /// <summary>
        /// Writes the field directly, so no text update follows.
        /// </summary>
        public void UpdateBeginFrameBeforeMove()
        {
            this.beginFrameBeforeMove = ElementManager.GetFrameValue(CurrentGraphManager, centerPosition.X);
        }

        private void UpdateEndFrame()
        {
            this.EndFrame = ElementManager.GetFrameValue(CurrentGraphManager, BaseEnd);
        }

        private void UpdateCopyEndFrame()
        {
            this.CopyEndFrame = ElementManager.GetFrameValue(CurrentGraphManager, End);
        }

        private void UpdateScale()
        {
            this.Scale = logicalBaseWidth / initialBaseWidth;
        }

        /// <summary>
        /// Each setter refreshes one piece of text, and UpdateFormattedText then redraws the full
        /// set.
        /// </summary>
        internal void UpdateElementValue()
        {
            UpdateBeginFrame();
            UpdateEndFrame();
            UpdateCopyEndFrame();
            UpdateScale();
            currentNodeControl.CurrentNodeBaseControl.UpdateFormattedText();
        }

        /// <summary>
        /// 此处只计算了base，未计算copy。
        /// </summary>
        public bool IntersectWith(NodeElement nodeElement)
        {
            return IntersectWith(nodeElement.BeginFrame, nodeElement.EndFrame);
        }

        /// <summary>
        /// True when the given begin equals this begin or lies strictly inside this span, or the
        /// given end equals this end or lies strictly inside. With this node at 10..20, a span of
        /// 5..15 gives true, while 20..30, which only touches, gives false.
        /// </summary>
        public bool IntersectWith(int currentBeginFrame, int currentEndFrame)
        {
            if (currentBeginFrame == this.beginFrame)
            {
                return true;
            }
            else if (Contains(currentBeginFrame))
            {
                return true;
            }


            if (currentEndFrame == this.endFrame)
            {
                return true;
            }
            else if (Contains(currentEndFrame))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Strict on both ends: for a span of 10..20, frames 10 and 20 are outside.
        /// </summary>
        internal bool Contains(int frame)
        {
            if (frame > this.beginFrame && frame < this.endFrame)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inside the whole clip, copies included, and at least deviation away from both edges.
        /// With X 100, End 300 and deviation 5, an offset of 103 gives false and 150 gives true.
        /// </summary>
        internal bool Contains(double xOffset, double deviation)
        {
            if (xOffset > centerPosition.X && xOffset < End)
            {
                if (xOffset - centerPosition.X < deviation)
                {
                    return false;
                }
                if (End - xOffset < deviation)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Identity is the id alone; GetHashCode returns the same id, so hashed collections treat
        /// nodes with equal ids as one.
        /// </summary>
        public bool Equals(NodeElement nodeElement)
        {
            return this.id == nodeElement.ID;
        }

        public override bool Equals(object obj)
        {
            return obj is NodeElement && this.Equals(obj as NodeElement);
        }

        public override int GetHashCode()
        {
            return this.id;
        }
        #endregion

        #region 方法
        /// <summary>
        /// copyWidth starts at 0, so width equals the converted default base width. The name
        /// defaults to "Clip" plus the id, and the control is created last because the frame
        /// setters called during its setup write into it.
        /// </summary>
        private void Init()
        {
            initialBaseWidth = GraphSetting.NodeDedaultWidth;
            baseWidth = Helper.LogicalValue2RenderValue(CurrentGraphManager, GraphSetting.NodeDedaultWidth);
            UpdateWidth();
            UpdateLogicalX();
            UpdateLogicalWidth();
            name = string.Format("Clip{0}", id);
            InitNodeControl();
        }

        /// <summary>
        /// Nodes narrower than three border widths are treated as unrendered and ignored by hit
        /// tests.
        /// </summary>
        internal bool CheckCanRender()
        {
            return width > GraphSetting.BorderWidth * 3;
        }

        /// <summary>
        /// Canvas-space rectangle covering the full width, copies included, at a fixed row height.
        /// </summary>
        internal Rect GetElementRect()
        {
            Rect elementRect = new Rect(CanvasX, CanvasY, width, GraphSetting.NodeCanvasDefaultHeight);
            return elementRect;
        }

        internal bool PointInElement(Point p)
        {
            if (uninited) return false;
            if (previewMode) return false;
            if (!CheckCanRender()) return false;
            return GetElementRect().Contains(p);
        }

        /// <summary>
        /// Unlike PointInElement, this also rejects invisible nodes, so rubber-band selection skips
        /// hidden clips.
        /// </summary>
        internal bool ElementInRect(Rect rect)
        {
            if (uninited) return false;
            if (previewMode) return false;
            if (!visible) return false;
            if (!CheckCanRender()) return false;
            Rect elementRect = GetElementRect();
            return rect.Contains(elementRect) || rect.IntersectsWith(elementRect);
        }

        /// <summary>
        /// Converts a canvas X into control-local X: with CanvasX at 180, a canvasX of 200 gives
        /// 20.
        /// </summary>
        internal double GetRelevateX(double canvasX)
        {
            double relevateX;
            relevateX = canvasX - CanvasX;
            return relevateX;
        }
        #endregion

        #region 节点控件事件
        /// <summary>
        /// UnbindEvent mirrors this list; removing a newly created delegate works because delegates
        /// compare equal by target and method.
        /// </summary>
        private void BindEvent()
        {
            currentNodeControl.MouseMove += new MouseEventHandler(nodeControl_MouseMove);
            currentNodeControl.MouseLeftButtonDown += new MouseButtonEventHandler(nodeControl_MouseLeftButtonDown);
            currentNodeControl.MouseLeftButtonUp += new MouseButtonEventHandler(nodeControl_MouseLeftButtonUp);
            currentNodeControl.MouseDown += new MouseButtonEventHandler(nodeControl_MouseDown);
            currentNodeControl.MouseDoubleClick += new MouseButtonEventHandler(nodeControl_MouseDoubleClick);
            currentNodeControl.MouseLeave += new MouseEventHandler(nodeControl_MouseLeave);
            currentNodeControl.DragEnter += new DragEventHandler(nodeControl_DragEnter);
            currentNodeControl.Drop += new DragEventHandler(nodeControl_Drop);
        }

        private void UnbindEvent()
        {
            currentNodeControl.MouseMove -= new MouseEventHandler(nodeControl_MouseMove);
            currentNodeControl.MouseLeftButtonDown -= new MouseButtonEventHandler(nodeControl_MouseLeftButtonDown);
            currentNodeControl.MouseLeftButtonUp -= new MouseButtonEventHandler(nodeControl_MouseLeftButtonUp);
            currentNodeControl.MouseDown -= new MouseButtonEventHandler(nodeControl_MouseDown);
            currentNodeControl.MouseDoubleClick -= new MouseButtonEventHandler(nodeControl_MouseDoubleClick);
            currentNodeControl.MouseLeave -= new MouseEventHandler(nodeControl_MouseLeave);
            currentNodeControl.DragEnter -= new DragEventHandler(nodeControl_DragEnter);
            currentNodeControl.Drop -= new DragEventHandler(nodeControl_Drop);
        }

        private void nodeControl_MouseLeave(object sender, MouseEventArgs e)
        {
            CurrentGraphManager.DeactivateActivatedNodeElement();
        }

        /// <summary>
        /// Already-handled events are skipped, and the event is marked handled after forwarding so
        /// parent elements on the bubbling route do not forward it again.
        /// </summary>
        private void nodeControl_DragEnter(object sender, DragEventArgs e)
        {
            if (uninited) return;
            if (e.Handled) return;
            CurrentGraphManager.InvokeOnElementDragEnter(this, e);
            e.Handled = true;
        }

        private void nodeControl_Drop(object sender, DragEventArgs e)
        {
            if (uninited) return;
            if (e.Handled) return;
            CurrentGraphManager.InvokeOnElementDragDrop(this, e);
            e.Handled = true;
        }

        private void nodeControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (uninited) return;
            CurrentGraphManager.InvokeOnNodeDoubleClick(this);
        }

        /// <summary>
        /// Only moves with no button held are processed; drags with any button pressed are left to
        /// other handlers.
        /// </summary>
        private void nodeControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (uninited) return;
            Point p = e.GetPosition(currentNodeControl);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                return;
            }
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                return;
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                return;
            }
            nodeControl_MouseNonButtonMove(p);
        }

        /// <summary>
        /// Ignored while the manager has an operation running. A controller under the pointer takes
        /// priority over the node; otherwise the adjust mode is refreshed and the node is
        /// activated.
        /// </summary>
        private void nodeControl_MouseNonButtonMove(Point p)
        {
            OperateMode currentOperateMode = CurrentGraphManager.CurrentOperateMode;
            if (currentOperateMode != OperateMode.None) return;
            if (ActivateFrameControler(p)) return;
            UpdateAdjustMode(p);
            CurrentGraphManager.ActivateNodeElement(this);
        }

        /// <summary>
        /// Any press except one with the middle button held records this node as the context node
        /// and clears the adjust mode.
        /// </summary>
        private void nodeControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (uninited) return;
            if (e.MiddleButton != MouseButtonState.Pressed)
            {
                CurrentGraphManager.UpdateCurrentContextOperateNodeElement(this);
                ResetAdjustMode();
            }
        }

        /// <summary>
        /// Controllers are hit-tested first. Otherwise the mode is recomputed at the click point,
        /// so the selection receives the mode under the cursor rather than a stale hover value.
        /// </summary>
        private void nodeControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (uninited) return;
            Point p = e.GetPosition(currentNodeControl);
            OperateMode currentOperateMode = CurrentGraphManager.CurrentOperateMode;
            if (currentOperateMode != OperateMode.None) return;
            if (SelectFrameControler(p)) return;

            UpdateAdjustMode(p);

            CurrentGraphManager.SelectNodeElement(this, currentAdjsutMode);
        }

        private void nodeControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (uninited) return;
        }

        /// <summary>
        /// The current X is captured before the node leaves its old sequence, and the node is then
        /// moved back to that X in the new one. MoveTo does nothing if centerPosition.X still
        /// equals relevateX after AddNodeElement.
        /// </summary>
        internal void UpdateSequenceElement(SequenceElement newSequenceElement)
        {
            currentSequenceElement.RemoveNodeElement(id,false);
            double relevateX = centerPosition.X;
            newSequenceElement.AddNodeElement(this);
            MoveTo(relevateX);
        }

        private void UpdateSequenceGroupElementWidth()
        {
            currentSequenceElement.SequenceGroupElement.UpdateRegionWidth();
        }

        #endregion

        #region FrameControler

        /// <summary>
        /// Unselected controllers sharing the given controller's frame are first collected, then
        /// removed, because removing during the enumeration would modify the dictionary mid-loop.
        /// Each removal still passes CheckCanRemoveFrameControler and raises the removed event.
        /// </summary>
        internal void RemoveDumplicateFrameControler(FrameControler currentFrameControler)
        {
            List<FrameControler> planToDeleteFrameControler = new List<FrameControler>();
            foreach (FrameControler fc in frameControlerDic.Values)
            {
                if (fc == currentFrameControler) continue;
                if (fc.CurrentFrame == currentFrameControler.CurrentFrame)
                {
                    if (!fc.Selected)
                    {
                        planToDeleteFrameControler.Add(fc);
                    }
                }
            }
            foreach (FrameControler fc in planToDeleteFrameControler)
            {
                RemoveFrameControler(fc,true);
            }
        }

        /// <summary>
        /// Returns null when adding is disabled, the frame is outside the inclusive span
        /// beginFrame..endFrame, or a controller already sits on that frame. With a span of 10..20,
        /// frame 20 is accepted and frame 21 is rejected. The controller is stored before MoveTo so
        /// it is owned by this node when it is positioned.
        /// </summary>
        public FrameControler AddFrameControler(int frame)
        {
            if (!canAddFrameControler) return null;
            if (frame < beginFrame) return null;
            if (frame > endFrame) return null;
            FrameControler frameControler = GetFrameControlerByFrame(frame);
            if (frameControler != null) return null;
            int frameControlerID = CurrentGraphManager.CurrentElementManager.GetFrameControlerID();
            frameControler = new FrameControler(frameControlerID, this);
            AddFrameControler(frameControler);
            frameControler.MoveTo(frame);
            CurrentGraphManager.InvokeAfterFrameControlerAdded(frameControler);

            return frameControler;
        }

        /// <summary>
        /// Controller repaints are locked for the loop and done once at the end. Rejected frames,
        /// including repeats of a frame already added, are left out of the returned list.
        /// </summary>
        public List<FrameControler> AddFrameControler(List<int> frameGroup)
        {
            lockRefreshFrameControlerControl = true;
            List<FrameControler> frameControlerGroup = new List<FrameControler>();
            foreach (int frame in frameGroup)
            {
                FrameControler frameControler = AddFrameControler(frame);
                if (frameControler != null)
                {
                    frameControlerGroup.Add(frameControler);
                }
            }
            lockRefreshFrameControlerControl = false;
            RefreshFrameControlerControl();
            return frameControlerGroup;
        }

        /// <summary>
        /// New controllers take the manager's global visibility flag when a manager is reachable.
        /// </summary>
        private void AddFrameControler(FrameControler frameControler)
        {
            frameControlerDic[frameControler.ID] = frameControler;
            if (CurrentGraphManager != null)
            {
                frameControler.Visible = CurrentGraphManager.FrameControlerVisible;
            }
            RefreshFrameControlerControl();
        }

        /// <summary>
        /// Unknown IDs are ignored.
        /// </summary>
        public void RemoveFrameControler(int frameControlerID)
        {
            FrameControler frameControler = GetFrameControler(frameControlerID);
            if (frameControler == null) return;
            RemoveFrameControler(frameControler,true);
        }

        /// <summary>
        /// Removal is refused if the controller's own CanRemove flag is off, or if the manager's
        /// before-removed callback returns true.
        /// </summary>
        internal bool CheckCanRemoveFrameControler(FrameControler frameControler)
        {
            if (!frameControler.CanRemove)
            {
                return false;
            }
            if (CurrentGraphManager.InvokeBeforeFrameControlerRemoved(frameControler))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The controller leaves the dictionary first, listeners are told while it is still live,
        /// and only then is it uninitialised.
        /// </summary>
        public void RemoveFrameControler(FrameControler frameControler,bool invokeEvent)
        {
            if (!CheckCanRemoveFrameControler(frameControler)) return;
            frameControlerDic.Remove(frameControler.ID);
            if(invokeEvent)
            {
                CurrentGraphManager.InvokeAfterFrameControlerRemoved(new List<FrameControler>() { frameControler });
            }
            frameControler.Uninit();
            RefreshFrameControlerControl();
        }

        public FrameControler GetFrameControler(int frameControlerID)
        {
            if (frameControlerDic.ContainsKey(frameControlerID))
            {
                return frameControlerDic[frameControlerID];
            }
            return null;
        }

        /// <summary>
        /// Linear scan; if two controllers share a frame, the first one met in dictionary order is
        /// returned.
        /// </summary>
        public FrameControler GetFrameControlerByFrame(int frame)
        {
            foreach (FrameControler frameControler in frameControlerDic.Values)
            {
                if (frameControler.CurrentFrame == frame)
                {
                    return frameControler;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a copy, so callers may remove controllers while iterating it.
        /// </summary>
        public List<FrameControler> GetAllFrameControler()
        {
            List<FrameControler> frameControlerlist = new List<FrameControler>(frameControlerDic.Values);
            return frameControlerlist;
        }

        public List<FrameControler> GetAllVisibleFrameControler()
        {
            List<FrameControler> visibleFrameControlerlist = new List<FrameControler>();
            foreach (FrameControler frameControler in frameControlerDic.Values)
            {
                if (frameControler.Visible)
                {
                    visibleFrameControlerlist.Add(frameControler);
                }
            }
            return visibleFrameControlerlist;
        }

        /// <summary>
        /// Each controller recomputes its own position.
        /// </summary>
        private void AdjustFrameControlerPosition()
        {
            foreach (FrameControler frameControler in frameControlerDic.Values)
            {
                frameControler.AdjustPosition();
            }
        }

        /// <summary>
        /// Does nothing while the manager hides controllers globally. Otherwise controllers past
        /// endFrame are hidden, for example after the base run shrinks, and shown again when it
        /// grows back. The test uses endFrame, not copyEndFrame, so controllers over the copies
        /// stay hidden.
        /// </summary>
        private void UpdateFrameControlerVisible()
        {
            if (CurrentGraphManager != null && !CurrentGraphManager.FrameControlerVisible) return;
            lockRefreshFrameControlerControl = true;
            foreach (FrameControler frameControler in frameControlerDic.Values)
            {
                bool visible = frameControler.CurrentFrame <= endFrame;
                frameControler.Visible = visible;
            }
            lockRefreshFrameControlerControl = false;
            RefreshFrameControlerControl();
        }

        /// <summary>
        /// Sets every controller to the same visibility regardless of frame, with a single repaint.
        /// </summary>
        public void UpdateFrameControlerVisible(bool frameControlerVisible)
        {
            if (frameControlerDic.Count == 0) return;
            lockRefreshFrameControlerControl = true;
            foreach (FrameControler frameControler in frameControlerDic.Values)
            {
                frameControler.Visible = frameControlerVisible;
            }
            lockRefreshFrameControlerControl = false;
            RefreshFrameControlerControl();
        }

        public void ClearFrameControler()
        {
            if(frameControlerDic.Count ==0)
            {
                return;
            }
            lockRefreshFrameControlerControl = true;
            // The values are copied into a list because removing from the dictionary while
            // enumerating it would throw. CanRemove is forced so the clip's own flag cannot keep
            // an item, and InvokeBeforeFrameControlerRemoved can still veto it; only the items
            // left go into the one batch removal event, raised while they are still live.
            List<FrameControler> frameControlerList = new List<FrameControler>();
            foreach (FrameControler frameControler in new List<FrameControler>(frameControlerDic.Values))
            {
                frameControler.CanRemove = true;
                if (CheckCanRemoveFrameControler(frameControler))
                {
                    frameControlerList.Add(frameControler);
                }
            }
            // Raised even when every item was vetoed and the list is empty.
            CurrentGraphManager.InvokeAfterFrameControlerRemoved(frameControlerList);
            foreach (FrameControler frameControler in frameControlerList)
            {
                frameControlerDic.Remove(frameControler.ID);
                frameControler.Uninit();
            }
            lockRefreshFrameControlerControl = false;
            RefreshFrameControlerControl();
        }

        /// <summary>
        /// Hidden controllers are skipped; the first hit in dictionary order wins.
        /// </summary>
        private FrameControler GetFrameControler(Point p)
        {
            foreach (FrameControler frameControler in frameControlerDic.Values)
            {
                if (!frameControler.Visible) continue;
                if (frameControler.PointInElement(p))
                {
                    return frameControler;
                }
            }
            return null;
        }

        /// <summary>
        /// Also switches the cursor, so hovering a controller shows the controller cursor instead
        /// of the node's adjust cursor.
        /// </summary>
        private bool ActivateFrameControler(Point p)
        {
            FrameControler frameControler = GetFrameControler(p);
            if (frameControler == null) return false;
            CurrentGraphManager.ActivateFrameControler(frameControler);
            CurrentGraphManager.UpdateCursor(GraphSetting.FrameControlerCursor);
            return true;
        }

        private bool SelectFrameControler(Point p)
        {
            FrameControler frameControler = GetFrameControler(p);
            if (frameControler == null) return false;
            CurrentGraphManager.SelectFrameControler(frameControler);
            return true;
        }

        /// <summary>
        /// Inclusive count: begin 0 and end 9 need 10 controllers. Hidden controllers count too.
        /// </summary>
        internal bool IsAllFillFrameControler()
        {
            return (endFrame - beginFrame + 1) == frameControlerDic.Count;
        }
        #endregion

        #region 调整大小
        /// <summary>
        /// The single place where the invariant width = baseWidth + copyWidth is restored after
        /// either part changes.
        /// </summary>
        private void UpdateWidth()
        {
            width = baseWidth + copyWidth;
        }

        /// <summary>
        /// Outside a suspended layout, a negative X is refused, and the sequence decides whether
        /// the offset fits, for example against neighbouring nodes.
        /// </summary>
        private bool CheckNewXValid(double newX)
        {
            if (suspendLayout)
            {
                return true;
            }
            if (newX < 0)
            {
                return false;
            }
            if (!currentSequenceElement.CheckXOffsetValid(this, newX))
            {
                return false;
            }
        
            return true;
        }

        /// <summary>
        /// Logical mirrors are what AdjustPosition converts back into render units, so they must be
        /// refreshed after every render-side change.
        /// </summary>
        private void UpdateLogicalX()
        {
            logicalPosition.X = Helper.RenderValue2LogicalValue(CurrentGraphManager, centerPosition.X);
        }

        private void UpdateLogicalWidth()
        {
            logicalBaseWidth = Helper.RenderValue2LogicalValue(CurrentGraphManager, baseWidth);
            logicalCopyWidth = Helper.RenderValue2LogicalValue(CurrentGraphManager, copyWidth);
        }

        /// <summary>
        /// The checks are suspended so a rebuild is not blocked by overlap rules. X is restored
        /// before width because SetSize keeps X and changes the right edge. Controllers are
        /// repositioned last, once the node has its final geometry.
        /// </summary>
        internal void AdjustPosition()
        {
            suspendLayout = true;
            AdjustX();
            AdjustWidth();
            AdjustFrameControlerPosition();
            suspendLayout = false;

        }
        private void AdjustX()
        {
            double newX = Helper.LogicalValue2RenderValue(CurrentGraphManager, logicalPosition.X);
            MoveTo(newX);
        }

        /// <summary>
        /// Goes through SetSize and Resize, so the width difference is shared between base and
        /// copies in the same proportion as a user resize.
        /// </summary>
        private void AdjustWidth()
        {
            double newBaseWidth = Helper.LogicalValue2RenderValue(CurrentGraphManager, logicalBaseWidth);
            double newCopyWidth = Helper.LogicalValue2RenderValue(CurrentGraphManager, logicalCopyWidth);
            double newWidth = newBaseWidth + newCopyWidth;
            SetSize(newWidth);
        }

        /// <summary>
        /// Checks the new left edge and the new right edge using the full Width. With X 100 and an
        /// offset of -120, newX is -20 and the move is refused; the negative test is direct, so it
        /// still applies while layout is suspended.
        /// </summary>
        internal bool CheckCanMove(double moveOffset)
        {
            double newX = centerPosition.X + moveOffset;
            if (newX < 0)
            {
                return false;
            }
            if (!CheckNewXValid(newX))
            {
                return false;
            }
            double newEnd = newX + Width;
            if (!CheckNewEndValid(newEnd))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// On success the position, logical X, frame values, control and group width are all
        /// brought up to date; on failure nothing changes and false is returned.
        /// </summary>
        internal bool Move(double moveOffset)
        {
            if (!CheckCanMove(moveOffset)) return false;
            centerPosition.X += moveOffset;
            UpdateControlPosition();
            UpdateElementValue();
            RefreshControl();
            UpdateSequenceGroupElementWidth();
            return true;
        }

        #region
        /// <summary>
        /// A zero offset returns early, so no refresh happens when the node is already there.
        /// </summary>
        internal void MoveTo(double newX)
        {
            double moveOffset = newX - centerPosition.X;
            if (moveOffset == 0) return;
            Move(moveOffset);
        }

        /// <summary>
        /// 此接口是提供给用户用的。
        /// </summary>
        public void MoveTo(int beginFrame)
        {
            // The target X is the frame number times the grid offset: a grid offset of 12 and
            // frame 5 give 60.
            double logicalGridXOffset = Helper.GetGridXOffset(CurrentGraphManager);
            double newX = beginFrame * logicalGridXOffset;
            MoveTo(newX);
        }
        #endregion


        private bool CheckNewEndValid(double newEnd)
        {
            if (suspendLayout)
            {
                return true;
            }
            return currentSequenceElement.CheckXOffsetValid(this, newEnd);
        }

        /// <summary>
        /// Each run, base and copies, must reach the converted NodeMinWidth: with a minimum of 10
        /// and copyCount 2, the total width must be at least 30.
        /// </summary>
        private bool CheckNewWidthValid(double newWidth)
        {
            if (suspendLayout)
            {
                return true;
            }
            if (newWidth < (Helper.LogicalValue2RenderValue(CurrentGraphManager, GraphSetting.NodeMinWidth) * (copyCount+1)))
            {
                return false;
            }
            double newEnd = centerPosition.X + newWidth;
            if (!CheckNewEndValid(newEnd))
            {
                return false;
            }
            return true;
        }


        #region 改变大小
        /// <summary>
        /// Converts an absolute width into the offset form Resize expects.
        /// </summary>
        private void SetSize(double newSize)
        {
            double resizeOffset = newSize - Width;
            Resize(resizeOffset, false);
        }

        /// <summary>
        /// 此接口是提供给用户用的。
        /// </summary>
        public void SetSize(int frameCount)
        {
            // The target covers the whole clip, copies included: frameCount 10 with a grid offset
            // of 12 asks for a total width of 120.
            double logicalGridXOffset = Helper.GetGridXOffset(CurrentGraphManager);
            double newSize = frameCount * logicalGridXOffset;
            double resizeOffset = newSize - Width;
            Resize(resizeOffset, false);
        }

        /// <summary>
        /// adjustPosition means the left edge is dragged. The offset is negated so dragging left by
        /// 15 grows the width by 15, and the node then moves 15 left, keeping the right edge in
        /// place. The offset is shared equally over base and copies: with copyCount 2 and an offset
        /// of 30, base gains 10 and copies gain 20, so each copy still matches the base.
        /// </summary>
        internal void Resize(double sizeOffset, bool adjustPosition)
        {
            if(adjustPosition)
            {
                sizeOffset = -sizeOffset;
            }
            double newWidth = Width + sizeOffset;
            if (!CheckNewWidthValid(newWidth))
            {
                return;
            }

            if (adjustPosition)
            {
                double newX = centerPosition.X - sizeOffset;
                if (!CheckNewXValid(newX))
                {
                    return;
                }
            }

            double realOffset = sizeOffset / (1 + copyCount);

            baseWidth += realOffset;
            copyWidth += realOffset * copyCount;
            UpdateWidth();
            if (adjustPosition)
            {
                Move(-sizeOffset);
            }
            UpdateControlWidth();
            UpdateFrameControlerVisible();
        }

        /// <summary>
        /// Folds the copies into the base run: base takes the full width and the copies are
        /// dropped. Control and logical values are not refreshed here.
        /// </summary>
        internal void ClearCopy()
        {
            baseWidth = width;
            copyCount = 0;
            copyWidth = 0;
        }

        /// <summary>
        /// Only copyWidth changes, so the base run keeps its size. Negative copy widths are
        /// refused. After the change, copyCount is recalculated from the new width, and copyWidth
        /// may stay a non-multiple of baseWidth until ValidateCopy snaps it.
        /// </summary>
        internal void Copy(double sizeOffset, bool adjustPosition)
        {
            if (adjustPosition)
            {
                sizeOffset = -sizeOffset;
            }

            double newCopyWidth = copyWidth + sizeOffset;
            if (newCopyWidth < 0)
            {
                return;
            }
            double newWidth = Width + sizeOffset;
            if (!CheckNewWidthValid(newWidth))
            {
                return;
            }

            copyWidth = newCopyWidth;
            UpdateWidth();
            if (adjustPosition)
            {
                Move(-sizeOffset);
            }
            UpdateCopyCount();
            UpdateControlWidth();
        }

        /// <summary>
        /// The copy-end text is updated only when the count changes.
        /// </summary>
        private void UpdateCopyCount()
        {

            int newCopyCount = ElementManager.GetCopyCount(this);
            if (newCopyCount != copyCount)
            {
                copyCount = newCopyCount;
                currentNodeControl.CurrentNodeBaseControl.UpdateCopyEndFrameFormattedText();
            }
        }

        /// <summary>
        /// Snaps copyWidth to whole copies. With a base of 40 and a copyCount of 2, copyWidth
        /// becomes 80.
        /// </summary>
        private void UpdateCopyWidth()
        {
            double newCopyWidth = copyCount * baseWidth;
            if (newCopyWidth != copyWidth)
            {
                copyWidth = newCopyWidth;
                UpdateWidth();
                UpdateControlWidth();
            }
        }

        /// <summary>
        /// The count must be settled first, because UpdateCopyWidth multiplies by it. If
        /// GetCopyCount returns 2 for a dragged copy width of 95 and a base of 40, the copies snap
        /// to 80.
        /// </summary>
        internal void ValidateCopy()
        {
            UpdateCopyCount();
            UpdateCopyWidth();
        }
        #endregion
        #endregion

        /// <summary>
        /// Copies through the public setters, so the new colour is repainted right away.
        /// </summary>
        internal void CopyData(NodeElement sourceNodeElement)
        {
            this.TypeID = sourceNodeElement.TypeID;
            this.Name = sourceNodeElement.Name;
            this.BackColor = sourceNodeElement.BackColor;
        }

        /// <summary>
        /// Only creates a node with default geometry on the same sequence under the new id; its
        /// contents come from CopyData, and it is not added to the sequence here.
        /// </summary>
        internal NodeElement Copy(int newID)
        {
            NodeElement copyNodeElement = new NodeElement(currentSequenceElement, newID);
            return copyNodeElement;
        }
    }
}
