/*
 * Acts as the central controller behind the animation timeline control. The control, the ruler and
 * the elements report to it, and it raises the control's events in turn. Player groups are kept in
 * a dictionary keyed by ID, and most lookups, width updates, frame selections and saving walk
 * every group in it. A left press on the canvas is handled in three steps: PreviewMouseDown resets
 * the pressed flag, an element may then claim the press through SelectNodeElement or
 * SelectFrameControler, and, when no operate mode is set, MouseLeftButtonDown starts a node, key
 * frame or marquee drag and captures the mouse. MouseMove applies only the whole-frame change not
 * yet applied, and losing capture ends the drag and sends the matching after-events, while zoom,
 * playback, hotkeys, context menus and loading and saving also pass through this class.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using AnimationTimeShaftControlLib.Controls;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Items;
using AnimationTimeShaftControlLib.Utils;

namespace AnimationTimeShaftControlLib.Managers
{
    /// <summary>
    /// 时间轴控制器: 控件和各元素都转到这里。管理玩家组、选择和激活、操作模式、右键菜单、缩放、
    /// 标尺和时间线、播放计时器、画布尺寸、画布上的鼠标操作(框选、移动、改变大小、重复、复制拖动、关键帧拖动)、
    /// 快捷键以及存取; 控件的事件都从这里发出
    /// </summary>
    public class GraphManager
    {
        /// <summary>
        /// Kind of drag begun by the current left press. Node and FrameControler are set by the
        /// element select methods, and MultiSelect by a press on empty canvas. EndDrag switches on
        /// it and then returns it to None, which also lets DeactivateActivatedNodeElement act
        /// again.
        /// </summary>
        enum DragMode
        {
            None,
            Node,
            FrameControler,
            MultiSelect,
        }

        #region 字段
        AnimationTimeShaftControl currentControl;
        TimeShaftControl currentTimeShaftControl;
        /// <summary>
        /// Hands out the IDs for new player groups and nodes. LoadData reserves up to the largest
        /// loaded ID through it before creating the loaded groups.
        /// </summary>
        ElementManager currentElementManager = new ElementManager();
        /// <summary>
        /// Every player group by its ID. Lookups by ID or point, width calculation, selection by
        /// frame and saving all iterate its Values. Code that removes groups while walking it
        /// iterates a copy of the keys or values instead.
        /// </summary>
        Dictionary<int, PlayerGroupElement> playerGroupElementData = new Dictionary<int, PlayerGroupElement>();

        /// <summary>
        /// Vertical line that marks timeShaftFrame; it is made visible on the first position update
        /// and is moved on every frame change and every zoom.
        /// </summary>
        AnimationTimeLineElement animationTimeLineElement;
        /// <summary>
        /// Rubber-band rectangle for marquee selection; it sits on the canvas only while a
        /// MultiSelect drag is running and is reset when that drag ends.
        /// </summary>
        MultiSelectMarkControl multiSelectMarkControl = new MultiSelectMarkControl();
        /// <summary>
        /// Ghost copies shown during a Ctrl copy-drag, one per selected node. The index of each
        /// preview matches its start Y in nodePreviewStartYGroup, so the two lists are filled and
        /// cleared together.
        /// </summary>
        List<NodePreviewControl> nodePreviewControlGroup = new List<NodePreviewControl>();
        /// <summary>
        /// Playback clock on the dispatcher thread. Each tick advances the timeline by one frame,
        /// so the interval alone sets the playback speed.
        /// </summary>
        DispatcherTimer animationTimer = new DispatcherTimer();
        /// <summary>
        /// Hotkey bindings checked in the order they were added on KeyDown; the first one whose
        /// CanInvoke accepts the key runs and the rest are skipped.
        /// </summary>
        List<HotkeyHandleItem> hotkeyHandleItemGroup = new List<HotkeyHandleItem>();

        /// <summary>
        /// Menus that elements show. The Add...MenuItem methods fill them, and a click acts on the
        /// element stored in the matching currentContextOperate field at that moment.
        /// </summary>
        ContextMenu nodeContextMenu = new ContextMenu();
        ContextMenu sequenceContextMenu = new ContextMenu();
        ContextMenu sequenceGroupContextMenu = new ContextMenu();
        ContextMenu playerGroupContextMenu = new ContextMenu();

        //设置
        AutoScaleMode canvasAutoScaleMode = AutoScaleMode.DISABLE;
        bool frameControlerVisible = true;
        bool canExpandSequence = false;
        bool canAutoAdjustSequence = false;
        bool canCopyNode = true;
        bool lockFrameControlerOnResize = false;
        /// <summary>
        /// Frame limit used for canvas width, auto scale and playback stop. AdjustAutoScale acts
        /// only when it is above zero, while the width and playback checks treat any negative value
        /// as no limit.
        /// </summary>
        int maxFrame = -1;
        /// <summary>
        /// Horizontal zoom factor. UpdateXScale keeps it between minXScale and maxXScale and is the
        /// only place that changes it.
        /// </summary>
        double xScale = 1;
        /// <summary>
        /// Ruler label step derived from the grid width at the current scale; it is recomputed
        /// together with xScale so the two never disagree.
        /// </summary>
        int xValueQuotiety = 5;
        /// <summary>
        /// Frame under the timeline. UpdateCurrentFrame keeps it at zero or above.
        /// </summary>
        int timeShaftFrame = 0;
        /// <summary>
        /// Frame under the last mouse press on the canvas, taken from GetFrame, so it is never
        /// negative.
        /// </summary>
        int lastSelectedFrame = 0;
        /// <summary>
        /// Special mode such as node splitting. While it is not None, left presses on the canvas
        /// start no drag, and the cursor shows a cross in split mode.
        /// </summary>
        OperateMode currentOperateMode = OperateMode.None;

        //选择和激活
        PlayerGroupElement selectedPlayerGroupElement;
        PlayerGroupElement activatedPlayerGroupElement;
        SequenceGroupElement selectedSequenceGroupElement;
        SequenceElement selectedSequenceElement;
        SequenceElement activatedSequenceElement;
        /// <summary>
        /// Current node multi-selection. Removed nodes are not taken out of it by the removal
        /// hooks, so code that clears it checks Uninited before touching an entry.
        /// </summary>
        List<NodeElement> selectedNodeElementGroup = new List<NodeElement>();
        NodeElement activatedNodeElement;
        /// <summary>
        /// Selected key frames. InvokeAfterFrameControlerRemoved drops removed ones from it before
        /// the host is told.
        /// </summary>
        List<FrameControler> selectedFrameControlerGroup = new List<FrameControler>();
        FrameControler activatedFrameControler;

        //右键菜单操作对象
        NodeElement currentContextOperateNodeElement;
        SequenceElement currentContextOperateSequenceElement;
        SequenceGroupElement currentContextOperateSequenceGroupElement;
        PlayerGroupElement currentContextOperatePlayerGroupElement;

        //拖动
        DragMode currentDragMode = DragMode.None;
        /// <summary>
        /// Set by SelectNodeElement or SelectFrameControler during a press and reset by the canvas
        /// PreviewMouseDown, so MouseLeftButtonDown can tell a press on an element from one on
        /// empty canvas.
        /// </summary>
        bool elementPressed = false;
        /// <summary>
        /// True while a Ctrl move-drag shows previews instead of moving the selected nodes
        /// themselves.
        /// </summary>
        bool copyDragging = false;
        /// <summary>
        /// Canvas point where the left button went down; every drag offset in frames is measured
        /// from it, not from the previous mouse position.
        /// </summary>
        Point dragStartPoint;
        /// <summary>
        /// Whole frames of the current drag already applied. MouseMove applies only the difference,
        /// and when a move is refused this stays unchanged, so the next mouse move retries the full
        /// remaining distance.
        /// </summary>
        int appliedFrameOffset = 0;
        /// <summary>
        /// Move, resize or repeat chosen for the pressed node, and the node it applies to.
        /// InvokeAfterNodeRemoved clears the node reference if that node is removed mid-drag.
        /// </summary>
        AdjustMode currentAdjustMode = AdjustMode.None;
        NodeElement currentAdjustNodeElement;
        /// <summary>
        /// Begin frame and length of the adjusted node at press time, compared at the end of a
        /// resize to decide whether AfterNodeResized is sent.
        /// </summary>
        int adjustBeginFrame;
        int adjustFrameCount;
        /// <summary>
        /// Set when a single-node move changes the node's row, which counts as a move even when no
        /// frame changed.
        /// </summary>
        bool adjustSequenceChanged = false;
        /// <summary>
        /// Absolute frame of each key frame of the adjusted node at press time. When
        /// lockFrameControlerOnResize is set, these are restored after every resize step.
        /// </summary>
        Dictionary<FrameControler, int> lockedFrameData = new Dictionary<FrameControler, int>();
        /// <summary>
        /// Selection present when a marquee began, which is empty unless Ctrl was held. These nodes
        /// stay selected whatever the rectangle covers.
        /// </summary>
        List<NodeElement> multiSelectBaseGroup = new List<NodeElement>();
        List<double> nodePreviewStartYGroup = new List<double>();

        /// <summary>
        /// Each zoom step multiplies or divides the scale by 1.25; from 1.0, one zoom in gives 1.25
        /// and two give 1.5625.
        /// </summary>
        const double zoomStep = 1.25;
        /// <summary>
        /// Scale limits applied by UpdateXScale. Zooming out from 0.05 gives 0.04, which is clamped
        /// back to 0.05, so nothing changes and no CanvasScaleChanged is raised.
        /// </summary>
        const double minXScale = 0.05;
        const double maxXScale = 20;
        /// <summary>
        /// 画布在最后一帧之后留出的帧数
        /// </summary>
        const int canvasFrameMargin = 20;
        #endregion

        #region 构造
        /// <summary>
        /// Both controls must already exist, because Init wires the ruler, timer, hotkeys and
        /// canvas events straight away.
        /// </summary>
        public GraphManager(AnimationTimeShaftControl animationTimeShaftControl, TimeShaftControl timeShaftControl)
        {
            currentControl = animationTimeShaftControl;
            currentTimeShaftControl = timeShaftControl;
            Init();
        }

        void Init()
        {
            // Derived from the initial scale the same way UpdateXScale derives it after each zoom.
            xValueQuotiety = Helper.GetXValueQuotiety(Helper.GetGridXOffset(xScale));
            animationTimeLineElement = new AnimationTimeLineElement(this);
            // Hands this manager to the ruler so it can read scale and frame values from here.
            currentTimeShaftControl.Init(this);
            // Sets the interval now so the timer already has a valid one before the first
            // BeginAnimation.
            UpdateAnimationTimer();
            InitHotkey();
            BindEvent();
        }

        void InitHotkey()
        {
            // Delete removes the selected key frames or, if none, the selected nodes; S toggles
            // split mode; Escape leaves any mode; numpad plus and minus zoom in and out.
            hotkeyHandleItemGroup.Add(new HotkeyHandleItem(Key.Delete, ModifierKeys.None, new HandleHotkeyInvoked(RemoveSelectedElement)));
            hotkeyHandleItemGroup.Add(new HotkeyHandleItem(Key.S, ModifierKeys.None, new HandleHotkeyInvoked(SwitchSplitNodeMode)));
            hotkeyHandleItemGroup.Add(new HotkeyHandleItem(Key.Escape, ModifierKeys.None, new HandleHotkeyInvoked(ResetOperateMode)));
            hotkeyHandleItemGroup.Add(new HotkeyHandleItem(Key.Add, ModifierKeys.None, new HandleHotkeyInvoked(ZoomInCanvas)));
            hotkeyHandleItemGroup.Add(new HotkeyHandleItem(Key.Subtract, ModifierKeys.None, new HandleHotkeyInvoked(ZoomOutCanvas)));
        }

        void BindEvent()
        {
            // 画布需要背景才能在空白处收到鼠标事件
            SequenceCanvas.Background = GraphSetting.ControlBackgroundBrush;
            SequenceCanvas.PreviewMouseDown += sequenceCanvas_PreviewMouseDown;
            SequenceCanvas.MouseLeftButtonDown += sequenceCanvas_MouseLeftButtonDown;
            SequenceCanvas.MouseMove += sequenceCanvas_MouseMove;
            SequenceCanvas.MouseLeftButtonUp += sequenceCanvas_MouseLeftButtonUp;
            SequenceCanvas.LostMouseCapture += sequenceCanvas_LostMouseCapture;
            SequenceStackPanel.SizeChanged += sequenceStackPanel_SizeChanged;

            // The control receives KeyDown only while focused; being focusable lets the Focus call
            // in the canvas PreviewMouseDown succeed, so hotkeys work after any click on the
            // canvas.
            currentControl.Focusable = true;
            currentControl.KeyDown += control_KeyDown;
            currentControl.KeyUp += control_KeyUp;

            // Only the handler is attached here; the timer does not run until BeginAnimation
            // starts it.
            animationTimer.Tick += animationTimer_Tick;
        }
        #endregion

        #region 属性
        public AutoScaleMode CanvasAutoScaleMode
        {
            get { return canvasAutoScaleMode; }
            set
            {
                canvasAutoScaleMode = value;
                // Applies the new mode at once. Only FIT_MAX_FRAME with a positive MaxFrame
                // actually changes the scale.
                AdjustAutoScale();
            }
        }

        public bool FrameControlerSelected { get { return selectedFrameControlerGroup.Count > 0; } }
        public bool NodeSelected { get { return selectedNodeElementGroup.Count > 0; } }
        public bool SequenceSelected { get { return selectedSequenceElement != null; } }
        public bool SequenceGroupSelected { get { return selectedSequenceGroupElement != null; } }
        public bool PlayerGroupSelected { get { return selectedPlayerGroupElement != null; } }

        public bool FrameControlerVisible
        {
            get { return frameControlerVisible; }
            set
            {
                // An unchanged value returns early, so no visibility event is raised.
                if (frameControlerVisible == value)
                    return;

                frameControlerVisible = value;
                // Key frames of every group are collected so the host receives one event listing
                // all of them, rather than one per group.
                List<FrameControler> frameControlerGroup = new List<FrameControler>();
                foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                {
                    playerGroupElement.UpdateFrameControlerVisible(value);
                    frameControlerGroup.AddRange(playerGroupElement.GetAllFrameControler());
                }
                currentControl.InvokeFrameControlerVisibleChanged(frameControlerGroup);
            }
        }

        public bool CanExpandSequence { get { return canExpandSequence; } set { canExpandSequence = value; } }
        public bool CanAutoAdjustSequence { get { return canAutoAdjustSequence; } set { canAutoAdjustSequence = value; } }
        public bool CanCopyNode { get { return canCopyNode; } set { canCopyNode = value; } }

        /// <summary>
        /// 为 true 时, 从左边改变节点大小, 关键帧保持原来的绝对帧
        /// </summary>
        public bool LockFrameControlerOnResize { get { return lockFrameControlerOnResize; } set { lockFrameControlerOnResize = value; } }

        public double XScale { get { return xScale; } }
        public int XValueQuotiety { get { return xValueQuotiety; } }

        /// <summary>
        /// 小于0表示不限; 画布至少能显示到这一帧, 播放到这一帧停止
        /// </summary>
        public int MaxFrame
        {
            get { return maxFrame; }
            set
            {
                maxFrame = value;
                // Rescales first, because the canvas width computed next depends on the scale.
                AdjustAutoScale();
                UpdateSequenceCanvasWidth();
            }
        }

        public int LastSelectedFrame { get { return lastSelectedFrame; } }

        public int TimeShaftFrame
        {
            get { return timeShaftFrame; }
            // Setting from outside moves the timeline without scrolling and without raising
            // TimeShaftFrameChanged; ChangeTimeShaftFrame is the path that raises it.
            set { UpdateCurrentFrame(value, false); }
        }

        internal ElementManager CurrentElementManager { get { return currentElementManager; } }

        internal OperateMode CurrentOperateMode
        {
            get { return currentOperateMode; }
            set
            {
                currentOperateMode = value;
                // The cursor follows the mode at once: a cross in split mode and the default
                // otherwise.
                UpdateCursor(currentOperateMode == OperateMode.SplitNode ? Cursors.Cross : null);
            }
        }

        internal ContextMenu NodeContextMenu { get { return nodeContextMenu; } }
        internal ContextMenu SequenceContextMenu { get { return sequenceContextMenu; } }
        internal ContextMenu SequenceGroupContextMenu { get { return sequenceGroupContextMenu; } }
        internal ContextMenu PlayerGroupContextMenu { get { return playerGroupContextMenu; } }

        public Dictionary<int, PlayerGroupElement> PlayerGroupElementData { get { return playerGroupElementData; } }
        public List<NodeElement> SelectedNodeElementGroup { get { return selectedNodeElementGroup; } }
        public SequenceElement SelectedSequenceElement { get { return selectedSequenceElement; } }
        public SequenceGroupElement SelectedSequenceGroupElement { get { return selectedSequenceGroupElement; } }

        internal Canvas SequenceCanvas { get { return currentControl.SequenceCanvas; } }
        internal ScrollViewer SequenceScrollViewer { get { return currentControl.ScrollViewer; } }
        internal StackPanel SequenceStackPanel { get { return currentControl.SequenceStackPanel; } }
        #endregion

        #region 元素转发的事件
        internal void InvokeAfterFrameControlerAdded(FrameControler frameControler)
        {
            currentControl.InvokeAfterFrameControlerAdded(frameControler);
        }

        /// <summary>
        /// Returns the host's answer to the caller unchanged.
        /// </summary>
        internal bool InvokeBeforeFrameControlerRemoved(FrameControler frameControler)
        {
            return currentControl.InvokeBeforeFrameControlerRemoved(frameControler);
        }

        internal void InvokeAfterFrameControlerRemoved(List<FrameControler> frameControlerGroup)
        {
            // Removed key frames leave the selection and the activation before the host hears of
            // the removal.
            foreach (FrameControler frameControler in frameControlerGroup)
            {
                selectedFrameControlerGroup.Remove(frameControler);
                if (activatedFrameControler == frameControler)
                    activatedFrameControler = null;
            }
            currentControl.InvokeAfterFrameControlerRemoved(frameControlerGroup);
        }

        internal void InvokeAfterNodeAdded(NodeElement nodeElement)
        {
            currentControl.InvokeAfterNodeAdded(nodeElement);
        }

        internal void InvokeAfterNodeRemoved(NodeElement nodeElement)
        {
            // Clears every single-node reference this manager holds to the removed node; the
            // selection list is left alone, and its stale entries are skipped later by Uninited
            // checks.
            if (activatedNodeElement == nodeElement)
                activatedNodeElement = null;
            if (currentContextOperateNodeElement == nodeElement)
                currentContextOperateNodeElement = null;
            if (currentAdjustNodeElement == nodeElement)
                currentAdjustNodeElement = null;
            currentControl.InvokeAfterNodeRemoved(nodeElement);
        }

        internal void InvokeAfterNodeSplited(NodeElement originNode, NodeElement newNode)
        {
            currentControl.InvokeAfterNodeSplited(originNode, newNode);
        }

        internal void InvokeNodeNameChanged(NodeElement nodeElement)
        {
            currentControl.InvokeNodeNameChanged(nodeElement);
        }

        internal void InvokeOnNodeDoubleClick(NodeElement nodeElement)
        {
            currentControl.InvokeOnNodeDoubleClick(nodeElement);
        }

        internal void InvokeSequenceNameChanged(SequenceElement sequenceElement)
        {
            currentControl.InvokeSequenceNameChanged(sequenceElement);
        }

        internal void InvokeSequenceVisibleChanged(SequenceElement sequenceElement)
        {
            currentControl.InvokeSequenceVisibleChanged(sequenceElement);
        }

        internal void InvokeAfterSequenceRemoved(SequenceElement sequenceElement)
        {
            // Drops the activated and context references so later menu clicks and activations do
            // not reach the removed sequence.
            if (activatedSequenceElement == sequenceElement)
                activatedSequenceElement = null;
            if (currentContextOperateSequenceElement == sequenceElement)
                currentContextOperateSequenceElement = null;
            currentControl.InvokeAfterSequenceRemoved(sequenceElement);
        }

        internal void InvokeAfterSequenceGroupAdded(SequenceGroupElement sequenceGroupElement)
        {
            currentControl.InvokeAfterSequenceGroupAdded(sequenceGroupElement);
        }

        internal bool InvokeBeforeSequenceGroupRemoved(SequenceGroupElement sequenceGroupElement)
        {
            return currentControl.InvokeBeforeSequenceGroupRemoved(sequenceGroupElement);
        }

        internal void InvokeAfterSequenceGroupRemoved(SequenceGroupElement sequenceGroupElement)
        {
            // A context menu item clicked after this finds a null group and does nothing.
            if (currentContextOperateSequenceGroupElement == sequenceGroupElement)
                currentContextOperateSequenceGroupElement = null;
            currentControl.InvokeAfterSequenceGroupRemoved(sequenceGroupElement);
        }

        internal void InvokeSequenceGroupNameChanged(SequenceGroupElement sequenceGroupElement)
        {
            currentControl.InvokeSequenceGroupNameChanged(sequenceGroupElement);
        }

        internal void InvokeSequenceGroupBackColorChanged(SequenceGroupElement sequenceGroupElement)
        {
            currentControl.InvokeSequenceGroupBackColorChanged(sequenceGroupElement);
        }

        internal void InvokeSequenceGroupVisibleChanged(SequenceGroupElement sequenceGroupElement)
        {
            currentControl.InvokeSequenceGroupVisibleChanged(sequenceGroupElement);
        }

        internal void InvokePlayerGroupNameChanged(PlayerGroupElement playerGroupElement)
        {
            currentControl.InvokePlayerGroupNameChanged(playerGroupElement);
        }

        internal void InvokePlayerGroupVisibleChanged(PlayerGroupElement playerGroupElement)
        {
            currentControl.InvokePlayerGroupVisibleChanged(playerGroupElement);
        }

        /// <summary>
        /// 拖放时算出鼠标所在的帧
        /// </summary>
        internal void InvokeOnElementDragEnter(object element, DragEventArgs e)
        {
            // The drop position is read relative to the canvas and converted to a frame before the
            // host is told.
            currentControl.InvokeOnElementDragEnter(element, GetFrame(e.GetPosition(SequenceCanvas)), e);
        }

        internal void InvokeOnElementDragDrop(object element, DragEventArgs e)
        {
            currentControl.InvokeOnElementDragDrop(element, GetFrame(e.GetPosition(SequenceCanvas)), e);
        }

        /// <summary>
        /// 画布上一点所在的帧(不小于0)
        /// </summary>
        int GetFrame(Point p)
        {
            // Frame 0 starts right of the label column, so its width is removed first; a point
            // inside the label column therefore gives frame 0.
            return Math.Max(0, ElementManager.GetFrameValue(this, p.X - GraphSetting.SequenceLabelWidth));
        }
        #endregion

        #region 画布
        internal void AddToSequenceCanvas(UIElement element)
        {
            // Adding an element that is already a child raises an exception in WPF, so a repeated
            // add is skipped.
            if (!SequenceCanvas.Children.Contains(element))
                SequenceCanvas.Children.Add(element);
        }

        internal void RemoveFromSequenceCanvas(UIElement element)
        {
            SequenceCanvas.Children.Remove(element);
        }

        internal void UpdateCursor(Cursor cursor)
        {
            SequenceCanvas.Cursor = cursor;
        }

        internal void AdjustSequenceCanvasSize(Size newSize)
        {
            // Rescale first, then width and height, since the width depends on the scale.
            AdjustAutoScale();
            UpdateSequenceCanvasWidth();
            AutoAdjustHeight();
        }

        /// <summary>
        /// 画布宽度: 至少铺满可视区, 并能放下 MaxFrame 和最后一个节点(含重复段)之后的余量
        /// </summary>
        internal void UpdateSequenceCanvasWidth()
        {
            // Starts from maxFrame, so a negative limit counts only when no group ends later.
            // Example: maxFrame -1 and the last node ending at frame 50 give 70 frames with the
            // margin, converted at the current scale and added to the label column.
            int endFrame = maxFrame;
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                foreach (SequenceGroupElement sequenceGroupElement in playerGroupElement.GetSequenceGroupElement(AllSequenceGroupElement))
                    endFrame = Math.Max(endFrame, sequenceGroupElement.GetMaxEndFrame());
            }
            double width = GraphSetting.SequenceLabelWidth + Helper.Frame2RenderValue(this, endFrame + canvasFrameMargin);
            // Never narrower than the viewport, so the painted background fills the visible area
            // and clicks on blank space still reach the canvas.
            width = Math.Max(width, SequenceScrollViewer.ViewportWidth);
            currentControl.UpdateSequenceCanvasWidth(width);
        }

        /// <summary>
        /// Filter that accepts every sequence group, so the width calculation covers all of them.
        /// </summary>
        static bool AllSequenceGroupElement(SequenceGroupElement sequenceGroupElement)
        {
            return true;
        }

        internal void AdjustElementWidth(double newWidth)
        {
            // The stack panel and every group's rows take the same width.
            SequenceStackPanel.Width = newWidth;
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                playerGroupElement.AdjustSequenceGroupWidth(newWidth);
        }

        internal void AutoAdjustHeight()
        {
            // At least the viewport height, for the same reason as the width: blank space below
            // the rows must still receive clicks.
            double height = Math.Max(SequenceStackPanel.ActualHeight, SequenceScrollViewer.ViewportHeight);
            currentControl.UpdateSequenceCanvasHeight(height);
            // The timeline is refreshed after the height changes so it spans the new canvas.
            animationTimeLineElement.RefreshControl();
        }

        void AdjustAutoScale()
        {
            // Only FIT_MAX_FRAME with a positive limit rescales; otherwise the current zoom stays.
            if (canvasAutoScaleMode != AutoScaleMode.FIT_MAX_FRAME || maxFrame <= 0)
                return;

            // Width left for frames once the label column is taken away; a viewport not yet laid
            // out gives zero or less and is skipped.
            double viewportWidth = SequenceScrollViewer.ViewportWidth - GraphSetting.SequenceLabelWidth;
            if (viewportWidth <= 0)
                return;

            // Scale that makes maxFrame logical frames fill that width. Example: an 800-wide frame
            // area, maxFrame 100 and a logical frame width of 8 give 800 / 800 = 1. UpdateXScale
            // clamps it and returns false when nothing changes, so no event is raised then.
            if (UpdateXScale(viewportWidth / (maxFrame * GraphSetting.FrameLogicalWidth)))
                currentControl.InvokeCanvasScaleChanged();
        }

        void sequenceStackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // 行的增删、显隐都会改变面板大小, 之后各序列在画布上的位置要重新取得
            AutoAdjustHeight();
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                playerGroupElement.UpdateCenterPosition();
            RefreshFrameControlerControl();
        }

        internal void RefreshFrameControlerControl()
        {
            // Each group refreshes its own key frame markers, which depend on row positions and
            // scale.
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                playerGroupElement.RefreshFrameControlerControl();
        }
        #endregion

        #region 缩放和水平滚动
        public void ZoomInCanvas()
        {
            // Example: at scale 1 this asks for 1.25; at 16, for 20; at 20, for 25, which is
            // clamped back to 20 and causes no change.
            ZoomCanvas(xScale * zoomStep);
        }

        public void ZoomOutCanvas()
        {
            ZoomCanvas(xScale / zoomStep);
        }

        public void ZoomCanvas(double newXScale)
        {
            // The event is raised only when the clamped scale differs from the current one.
            if (UpdateXScale(newXScale))
                currentControl.InvokeCanvasScaleChanged();
        }

        /// <summary>
        /// 节点按逻辑值重新排布; 可视区左边的帧保持不变
        /// </summary>
        bool UpdateXScale(double newXScale)
        {
            // Clamped to the allowed range, e.g. 25 becomes 20.
            newXScale = Math.Max(minXScale, Math.Min(maxXScale, newXScale));
            // An equal scale returns false so callers raise no CanvasScaleChanged and nothing is
            // redrawn.
            if (newXScale == xScale)
                return false;

            // Position of the left edge in grid units at the old scale; e.g. offset 300 over a
            // grid width of 10 gives 30.
            double leftFrame = SequenceScrollViewer.HorizontalOffset / Helper.GetGridXOffset(xScale);
            xScale = newXScale;
            xValueQuotiety = Helper.GetXValueQuotiety(Helper.GetGridXOffset(xScale));

            // Each group repositions its nodes from their logical values for the new scale before
            // the width and scroll are recomputed.
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                playerGroupElement.AdjustNodePosition();
            UpdateSequenceCanvasWidth();
            UpdateAnimationTimeLinePosition();
            // Restores the same left-edge position with the new grid width, e.g. 30 times 12.5
            // gives an offset of 375.
            SequenceScrollViewer.ScrollToHorizontalOffset(leftFrame * Helper.GetGridXOffset(xScale));
            currentTimeShaftControl.InvalidateVisual();
            RefreshFrameControlerControl();
            return true;
        }

        /// <summary>
        /// zeroFrameLogicalOffset: 第0帧滚出可视区左边的逻辑距离(水平滚动位置 / 缩放)
        /// </summary>
        public void GetHorizontalScrollInfo(out double zeroFrameLogicalOffset, out double xScale, out double xValueQuotiety)
        {
            // Pairs with UpdateHorizontalScroll so another view can copy this view's scroll and
            // scale.
            zeroFrameLogicalOffset = Helper.RenderValue2LogicalValue(this, SequenceScrollViewer.HorizontalOffset);
            xScale = this.xScale;
            xValueQuotiety = this.xValueQuotiety;
        }

        /// <summary>
        /// 由另一视图同步过来, 不再发出 CanvasScaleChanged; 标尺数字间隔由缩放算出
        /// </summary>
        public void UpdateHorizontalScroll(double zeroFrameLogicalOffset, double xScale, double xValueQuotiety)
        {
            // UpdateXScale returns early when the scale is already equal, but the scroll below is
            // applied in either case and no CanvasScaleChanged is raised here.
            UpdateXScale(xScale);
            SequenceScrollViewer.ScrollToHorizontalOffset(Helper.LogicalValue2RenderValue(this, zeroFrameLogicalOffset));
        }

        internal void UpdateHorizontalScrollOffset(int frame)
        {
            // Puts the given frame at the left edge of the visible area.
            SequenceScrollViewer.ScrollToHorizontalOffset(Helper.Frame2RenderValue(this, frame));
        }

        internal void UpdateScrollTimeShaftControl(TimeShaftControl timeShaftControl)
        {
            // Passes the raw render offset so a ruler can scroll in step with the canvas.
            timeShaftControl.UpdateHorizontalOffset(SequenceScrollViewer.HorizontalOffset);
        }

        public void ScrollToElement(NodeElement nodeElement)
        {
            // Lets WPF scroll the enclosing scroll viewer until the element is visible.
            nodeElement.CurrentNodeControl.BringIntoView();
        }

        public void ScrollToElement(SequenceElement sequenceElement)
        {
            sequenceElement.CurrentSequenceControl.BringIntoView();
        }

        public void ScrollToElement(SequenceGroupElement sequenceGroupElement)
        {
            sequenceGroupElement.CurrentControl.BringIntoView();
        }
        #endregion

        #region 时间线和播放
        public void UpdateCurrentFrame(int newFrame, bool autoScroll)
        {
            // Negative frames become 0.
            timeShaftFrame = Math.Max(0, newFrame);
            UpdateAnimationTimeLinePosition();
            currentTimeShaftControl.InvalidateVisual();
            if (!autoScroll)
                return;

            // Scrolls only when the frame's x lies left of the visible part or, with the label
            // column added, passes the right edge; the frame then goes to the left edge. Example:
            // viewport 600, label 100, offset 0: x 550 scrolls to 550, while x 450 does not
            // scroll.
            double x = Helper.Frame2RenderValue(this, timeShaftFrame);
            double offset = SequenceScrollViewer.HorizontalOffset;
            if (x < offset || x + GraphSetting.SequenceLabelWidth > offset + SequenceScrollViewer.ViewportWidth)
                SequenceScrollViewer.ScrollToHorizontalOffset(x);
        }

        /// <summary>
        /// 用户在标尺上改变帧, 或播放前进一帧
        /// </summary>
        internal void ChangeTimeShaftFrame(int newFrame)
        {
            // The same frame returns without an event.
            if (newFrame == timeShaftFrame)
                return;
            UpdateCurrentFrame(newFrame, false);
            currentControl.InvokeTimeShaftFrameChanged();
        }

        void UpdateAnimationTimeLinePosition()
        {
            // The timeline is made visible on its first positioning.
            if (!animationTimeLineElement.Visible)
                animationTimeLineElement.Visible = true;
            // Canvas coordinates include the label column, so its width is added to the frame's
            // render value.
            double x = GraphSetting.SequenceLabelWidth + Helper.Frame2RenderValue(this, timeShaftFrame);
            animationTimeLineElement.MoveTo(x, timeShaftFrame);
            animationTimeLineElement.RefreshControl();
        }

        public void ResetTimeShaftCursor()
        {
            // Raises TimeShaftFrameChanged unless already at frame 0, then scrolls fully left.
            ChangeTimeShaftFrame(0);
            SequenceScrollViewer.ScrollToHorizontalOffset(0);
        }

        public void BeginAnimation()
        {
            // Reads the interval again so a changed application setting takes effect on the next
            // start.
            UpdateAnimationTimer();
            animationTimer.Start();
        }

        public void StopAnimation()
        {
            animationTimer.Stop();
        }

        internal void UpdateAnimationTimer()
        {
            // At least 1 ms, so a zero or negative setting still gives a valid interval.
            animationTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(1, ApplicationSetting.AnimaitonTimerInterval));
        }

        void animationTimer_Tick(object sender, EventArgs e)
        {
            // Example: with maxFrame 100 and the timeline at 100, the next frame is 101, so
            // playback stops at 100; with a negative maxFrame it keeps running.
            int nextFrame = timeShaftFrame + 1;
            if (maxFrame >= 0 && nextFrame > maxFrame)
            {
                StopAnimation();
                return;
            }
            // Playback scrolls to keep the timeline visible, then notifies the host of the new
            // frame.
            UpdateCurrentFrame(nextFrame, true);
            currentControl.InvokeTimeShaftFrameChanged();
        }

        List<int> GetAllVisibleKeyFrame()
        {
            // Only visible key frames count. Duplicates across nodes are kept, which does not
            // affect the smallest or largest search done by its callers.
            List<int> frameGroup = new List<int>();
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                foreach (FrameControler frameControler in playerGroupElement.GetAllVisibleFrameControler())
                    frameGroup.Add(frameControler.CurrentFrame);
            }
            return frameGroup;
        }

        public void GotoNextKeyFrame()
        {
            // Finds the smallest visible key frame after the current one. Example: at frame 10
            // with keys 5, 12 and 30 it picks 12; with no later key it stays int.MaxValue and
            // nothing happens.
            int nextFrame = int.MaxValue;
            foreach (int frame in GetAllVisibleKeyFrame())
            {
                if (frame > timeShaftFrame && frame < nextFrame)
                    nextFrame = frame;
            }
            if (nextFrame == int.MaxValue)
                return;
            // ChangeTimeShaftFrame raises the event without scrolling; UpdateCurrentFrame then
            // scrolls the frame into view.
            ChangeTimeShaftFrame(nextFrame);
            UpdateCurrentFrame(nextFrame, true);
        }

        public void GotoPreviousKeyFrame()
        {
            // Finds the largest key frame before the current one, e.g. 8 from 5, 8 and 12 at frame
            // 10; a result of -1 means none was found.
            int previousFrame = -1;
            foreach (int frame in GetAllVisibleKeyFrame())
            {
                if (frame < timeShaftFrame && frame > previousFrame)
                    previousFrame = frame;
            }
            if (previousFrame < 0)
                return;
            ChangeTimeShaftFrame(previousFrame);
            UpdateCurrentFrame(previousFrame, true);
        }
        #endregion

        #region 玩家组
        public int AddPlayerGroupElement()
        {
            // The ID comes from the element manager, and the group is stored under it before the
            // host is told.
            int id = currentElementManager.GetPlayerGroupElementID();
            PlayerGroupElement playerGroupElement = new PlayerGroupElement(this, id);
            playerGroupElementData[id] = playerGroupElement;
            currentControl.InvokeAfterPlayerGroupAdded(playerGroupElement);
            return id;
        }

        public PlayerGroupElement GetPlayerGroupElement(int id)
        {
            PlayerGroupElement playerGroupElement;
            playerGroupElementData.TryGetValue(id, out playerGroupElement);
            return playerGroupElement;
        }

        public void RemovePlayerGroupElement(int id)
        {
            PlayerGroupElement playerGroupElement = GetPlayerGroupElement(id);
            if (playerGroupElement == null)
                return;
            // A true answer from the host cancels the removal and leaves everything as it was.
            if (currentControl.InvokeBeforePlayerGroupRemoved(playerGroupElement))
                return;

            // Node and key frame selections are cleared entirely, not only those inside this
            // group.
            ClearSelectedNodeElementGroup();
            ClearSelectedFrameControler();
            if (selectedSequenceElement != null && selectedSequenceElement.SequenceGroupElement.PlayerGroupElement == playerGroupElement)
                DeselectSelectedSequenceElement();
            if (selectedSequenceGroupElement != null && selectedSequenceGroupElement.PlayerGroupElement == playerGroupElement)
                DeselectSelectedSequenceGroupElement();
            if (selectedPlayerGroupElement == playerGroupElement)
                selectedPlayerGroupElement = null;
            if (activatedPlayerGroupElement == playerGroupElement)
                activatedPlayerGroupElement = null;
            if (currentContextOperatePlayerGroupElement == playerGroupElement)
                currentContextOperatePlayerGroupElement = null;
            // Activation of sequences and nodes is reset whichever group they belong to.
            activatedSequenceElement = null;
            activatedNodeElement = null;

            // Taken out of the dictionary before the event and before Uninit, so handlers no
            // longer find it by ID; the canvas width is then recomputed without it.
            playerGroupElementData.Remove(id);
            currentControl.InvokeAfterPlayerGroupRemoved(playerGroupElement);
            playerGroupElement.Uninit();
            UpdateSequenceCanvasWidth();
        }

        public void ClearPlayerGroupElement()
        {
            // Iterates a copy of the keys because each removal edits the dictionary; a group whose
            // removal the host cancels stays.
            foreach (int id in new List<int>(playerGroupElementData.Keys))
                RemovePlayerGroupElement(id);
        }

        public void SelectPlayerGroupElement(int playerGroupID)
        {
            PlayerGroupElement playerGroupElement = GetPlayerGroupElement(playerGroupID);
            if (playerGroupElement != null)
                SelectPlayerGroupElement(playerGroupElement);
        }

        internal void SelectPlayerGroupElement(PlayerGroupElement playerGroupElement)
        {
            // Selecting the current element again returns early and raises no event.
            if (selectedPlayerGroupElement == playerGroupElement)
                return;
            // The old element is only unmarked if still initialised, since it may already have
            // been removed.
            if (selectedPlayerGroupElement != null && !selectedPlayerGroupElement.Uninited)
                selectedPlayerGroupElement.Selected = false;
            selectedPlayerGroupElement = playerGroupElement;
            playerGroupElement.Selected = true;
            currentControl.InvokeSelectedPlayerGroupChanged(playerGroupElement);
        }

        internal void ActivatePlayerGroupElement(PlayerGroupElement playerGroupElement)
        {
            if (activatedPlayerGroupElement == playerGroupElement)
                return;
            // Activation works like selection but raises no event for the host.
            if (activatedPlayerGroupElement != null && !activatedPlayerGroupElement.Uninited)
                activatedPlayerGroupElement.Activated = false;
            activatedPlayerGroupElement = playerGroupElement;
            playerGroupElement.Activated = true;
        }
        #endregion

        #region 序列组
        public int AddSequenceGroupElement(int playerGroupID)
        {
            PlayerGroupElement playerGroupElement = GetPlayerGroupElement(playerGroupID);
            // An unknown player group ID gives -1 instead of an ID.
            if (playerGroupElement == null)
                return -1;
            return playerGroupElement.AddSequenceGroupElement().ID;
        }

        public void RemoveSequenceGroupElement(int id)
        {
            SequenceGroupElement sequenceGroupElement = GetSequenceGroupElement(id);
            if (sequenceGroupElement == null)
                return;
            // The owning player group performs the removal and its events; the canvas may then be
            // narrower.
            sequenceGroupElement.PlayerGroupElement.RemoveSequenceGroupElement(sequenceGroupElement);
            UpdateSequenceCanvasWidth();
        }

        public SequenceGroupElement GetSequenceGroupElement(int id)
        {
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                SequenceGroupElement sequenceGroupElement = playerGroupElement.GetSequenceGroupElement(id);
                if (sequenceGroupElement != null)
                    return sequenceGroupElement;
            }
            return null;
        }

        /// <summary>
        /// Hit test that skips hidden or collapsed player groups; the first group in dictionary
        /// order that finds a match wins.
        /// </summary>
        SequenceGroupElement GetSequenceGroupElement(Point p)
        {
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                if (!playerGroupElement.Visible || !playerGroupElement.Expanded)
                    continue;
                SequenceGroupElement sequenceGroupElement = playerGroupElement.GetSequenceGroupElement(p);
                if (sequenceGroupElement != null)
                    return sequenceGroupElement;
            }
            return null;
        }

        public void SelectSequenceGroupElement(int id)
        {
            SequenceGroupElement sequenceGroupElement = GetSequenceGroupElement(id);
            if (sequenceGroupElement != null)
                SelectSequenceGroupElement(sequenceGroupElement);
        }

        internal void SelectSequenceGroupElement(SequenceGroupElement sequenceGroupElement)
        {
            if (selectedSequenceGroupElement == sequenceGroupElement)
                return;
            if (selectedSequenceGroupElement != null && !selectedSequenceGroupElement.Uninited)
                selectedSequenceGroupElement.Selected = false;
            selectedSequenceGroupElement = sequenceGroupElement;
            sequenceGroupElement.Selected = true;
            currentControl.InvokeSelectedSequenceGroupChanged(sequenceGroupElement);
        }

        internal void DeselectSelectedSequenceGroupElement()
        {
            if (selectedSequenceGroupElement == null)
                return;
            if (!selectedSequenceGroupElement.Uninited)
                selectedSequenceGroupElement.Selected = false;
            selectedSequenceGroupElement = null;
        }
        #endregion

        #region 序列
        public int AddSequenceElement(int sequenceGroupID, int typeID)
        {
            SequenceGroupElement sequenceGroupElement = GetSequenceGroupElement(sequenceGroupID);
            // An unknown group gives -1; otherwise the new sequence is announced to the host
            // before its ID is returned.
            if (sequenceGroupElement == null)
                return -1;
            SequenceElement sequenceElement = sequenceGroupElement.AddSequenceElement(typeID);
            currentControl.InvokeAfterSequenceAdded(sequenceElement);
            return sequenceElement.ID;
        }

        public SequenceElement GetSequenceElement(int id)
        {
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                SequenceElement sequenceElement = playerGroupElement.GetSequenceElement(id);
                if (sequenceElement != null)
                    return sequenceElement;
            }
            return null;
        }

        SequenceElement GetSequenceElement(Point p)
        {
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                // Hidden and collapsed player groups cannot be hit, so a drag cannot move a node
                // into them.
                if (!playerGroupElement.Visible || !playerGroupElement.Expanded)
                    continue;
                SequenceElement sequenceElement = playerGroupElement.GetSequenceElement(p);
                if (sequenceElement != null)
                    return sequenceElement;
            }
            return null;
        }

        public void RemoveSequenceElement(int id)
        {
            SequenceElement sequenceElement = GetSequenceElement(id);
            if (sequenceElement != null)
                RemoveSequenceElement(sequenceElement);
        }

        public void RemoveSelectedSequenceElement()
        {
            if (selectedSequenceElement != null)
                RemoveSequenceElement(selectedSequenceElement);
        }

        /// <summary>
        /// 序列中节点的移除都在 BeforeSequenceRemoved 和 AfterSequenceRemoved 之间
        /// </summary>
        internal void RemoveSequenceElement(SequenceElement sequenceElement)
        {
            // An element that refuses removal is skipped without any event; otherwise the host may
            // still cancel.
            if (!sequenceElement.CanRemove)
                return;
            if (currentControl.InvokeBeforeSequenceRemoved(sequenceElement))
                return;
            // Deselected before removal so the selection field no longer points to the removed
            // sequence.
            if (selectedSequenceElement == sequenceElement)
                DeselectSelectedSequenceElement();
            sequenceElement.SequenceGroupElement.RemoveSequenceElement(sequenceElement);
        }

        public void SelectSequenceElement(int id)
        {
            SequenceElement sequenceElement = GetSequenceElement(id);
            if (sequenceElement == null)
                return;
            // The public path also selects the owning group; the internal overload leaves the
            // group selection alone.
            SelectSequenceGroupElement(sequenceElement.SequenceGroupElement);
            SelectSequenceElement(sequenceElement);
        }

        internal void SelectSequenceElement(SequenceElement sequenceElement)
        {
            if (selectedSequenceElement == sequenceElement)
                return;
            if (selectedSequenceElement != null && !selectedSequenceElement.Uninited)
                selectedSequenceElement.Selected = false;
            selectedSequenceElement = sequenceElement;
            sequenceElement.Selected = true;
            currentControl.InvokeSelectedSequenceChanged(sequenceElement);
        }

        internal void DeselectSelectedSequenceElement()
        {
            if (selectedSequenceElement == null)
                return;
            if (!selectedSequenceElement.Uninited)
                selectedSequenceElement.Selected = false;
            selectedSequenceElement = null;
        }

        internal void ActivateSequenceElement(SequenceElement sequenceElement)
        {
            if (activatedSequenceElement == sequenceElement)
                return;
            if (activatedSequenceElement != null && !activatedSequenceElement.Uninited)
                activatedSequenceElement.Activated = false;
            activatedSequenceElement = sequenceElement;
            sequenceElement.Activated = true;
        }
        #endregion

        #region 节点
        internal NodeElement CreateNodeElement(SequenceElement sequenceElement)
        {
            // Each node gets a fresh ID from the element manager; the node is not yet part of the
            // sequence.
            return new NodeElement(sequenceElement, currentElementManager.GetNodeElementID());
        }

        /// <summary>
        /// 在指定序列中添加默认节点
        /// </summary>
        public int AddNodeElement(int sequenceID)
        {
            SequenceElement sequenceElement = GetSequenceElement(sequenceID);
            if (sequenceElement == null)
                return -1;
            return AddNodeElement(sequenceElement);
        }

        /// <summary>
        /// 在序列组中该类型的空序列里添加节点, 没有空序列就新建一个
        /// </summary>
        public int AddNodeElement(int sequenceGroupID, int typeID)
        {
            SequenceGroupElement sequenceGroupElement = GetSequenceGroupElement(sequenceGroupID);
            if (sequenceGroupElement == null)
                return -1;

            SequenceElement sequenceElement = null;
            // Takes the first empty sequence of the type in the group's sorted order; otherwise a
            // new sequence is added and announced before the node.
            foreach (SequenceElement v in sequenceGroupElement.GetSortedSequenceElementGroup())
            {
                if (v.TypeID == typeID && v.NodeCount == 0)
                {
                    sequenceElement = v;
                    break;
                }
            }
            if (sequenceElement == null)
            {
                sequenceElement = sequenceGroupElement.AddSequenceElement(typeID);
                currentControl.InvokeAfterSequenceAdded(sequenceElement);
            }
            return AddNodeElement(sequenceElement);
        }

        int AddNodeElement(SequenceElement sequenceElement)
        {
            NodeElement nodeElement = CreateNodeElement(sequenceElement);
            // The node joins the sequence before the host is told, so handlers can find it through
            // its sequence.
            sequenceElement.AddNodeElement(nodeElement);
            currentControl.InvokeAfterNodeAdded(nodeElement);
            return nodeElement.ID;
        }

        public NodeElement GetNodeElement(int id)
        {
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                NodeElement nodeElement = playerGroupElement.GetNodeElement(id);
                if (nodeElement != null)
                    return nodeElement;
            }
            return null;
        }

        public void RemoveNodeElement(int id)
        {
            NodeElement nodeElement = GetNodeElement(id);
            if (nodeElement != null)
                RemoveNodeElement(nodeElement);
        }

        /// <summary>
        /// BeforeNodeRemoved 可以取消; 节点 Uninit 时由所在序列移除并发出 AfterNodeRemoved
        /// </summary>
        void RemoveNodeElement(NodeElement nodeElement)
        {
            // Refused removals are silent, and a true answer from the host cancels.
            if (!nodeElement.CanRemove)
                return;
            if (currentControl.InvokeBeforeNodeRemoved(nodeElement))
                return;
            nodeElement.Uninit();
        }

        public void RemoveSelectedNodeElement()
        {
            // Iterates a copy so changes to the selection during removal cannot disturb the loop.
            foreach (NodeElement nodeElement in new List<NodeElement>(selectedNodeElementGroup))
                RemoveNodeElement(nodeElement);
        }

        public void SelectNodeElement(int id)
        {
            NodeElement nodeElement = GetNodeElement(id);
            if (nodeElement == null)
                return;
            // Replaces the whole node selection but, unlike the mouse path, leaves the key frame
            // selection untouched and starts no drag.
            ClearSelectedNodeElementGroup();
            nodeElement.Selected = true;
            selectedNodeElementGroup.Add(nodeElement);
            currentControl.InvokeAfterNodeSelected(new List<NodeElement>(selectedNodeElementGroup));
        }

        /// <summary>
        /// 鼠标按下节点: Ctrl 加选; 改变大小和重复只对这一个节点; 随后画布开始拖动
        /// </summary>
        internal void SelectNodeElement(NodeElement nodeElement, AdjustMode adjustMode)
        {
            // Marks the press as taken by an element, so the canvas MouseLeftButtonDown that
            // follows starts a node drag instead of a marquee.
            elementPressed = true;
            currentDragMode = DragMode.Node;
            currentAdjustMode = adjustMode;
            currentAdjustNodeElement = nodeElement;

            // A press on a node drops any key frame selection.
            ClearSelectedFrameControler();
            bool addMode = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            // The selection is cleared for resize or repeat, and for a plain press on an
            // unselected node; a press on an already selected node, or with Ctrl, keeps it so the
            // whole group can be dragged together.
            if (adjustMode != AdjustMode.Move || (!addMode && !selectedNodeElementGroup.Contains(nodeElement)))
                ClearSelectedNodeElementGroup();
            if (!selectedNodeElementGroup.Contains(nodeElement))
            {
                nodeElement.Selected = true;
                selectedNodeElementGroup.Add(nodeElement);
            }
            // The host receives a copy, so later changes to the selection do not alter the list it
            // got.
            currentControl.InvokeAfterNodeSelected(new List<NodeElement>(selectedNodeElementGroup));
        }

        public void ClearSelectedNodeElementGroup()
        {
            foreach (NodeElement nodeElement in selectedNodeElementGroup)
            {
                if (!nodeElement.Uninited)
                    nodeElement.Selected = false;
            }
            selectedNodeElementGroup.Clear();
        }

        internal void ActivateNodeElement(NodeElement nodeElement)
        {
            if (activatedNodeElement != nodeElement)
            {
                if (activatedNodeElement != null && !activatedNodeElement.Uninited)
                    activatedNodeElement.Activated = false;
                activatedNodeElement = nodeElement;
                nodeElement.Activated = true;
            }
            // Any activated key frame is dropped so that only the node counts as active.
            activatedFrameControler = null;
            // The cursor shows the node's adjust mode: SizeWE for resize, ScrollWE for repeat and
            // the default otherwise.
            if (nodeElement.AdjustMode == AdjustMode.Resize)
                UpdateCursor(Cursors.SizeWE);
            else if (nodeElement.AdjustMode == AdjustMode.Copy)
                UpdateCursor(Cursors.ScrollWE);
            else
                UpdateCursor(null);
        }

        internal void DeactivateActivatedNodeElement()
        {
            // During a drag the pointer may leave the node; returning early keeps its activation
            // and cursor until the drag ends.
            if (currentDragMode != DragMode.None)
                return;
            if (activatedNodeElement != null && !activatedNodeElement.Uninited)
                activatedNodeElement.Activated = false;
            activatedNodeElement = null;
            activatedFrameControler = null;
            // The cursor falls back to the cross in split mode, otherwise to the default.
            UpdateCursor(currentOperateMode == OperateMode.SplitNode ? Cursors.Cross : null);
        }
        #endregion

        #region 关键帧
        internal void ActivateFrameControler(FrameControler frameControler)
        {
            // The previous key frame is unmarked only when it is a different one and still
            // initialised.
            if (activatedFrameControler != null && activatedFrameControler != frameControler && !activatedFrameControler.Uninited)
                activatedFrameControler.Activated = false;
            activatedFrameControler = frameControler;
            frameControler.Activated = true;
        }

        /// <summary>
        /// 鼠标按下关键帧: Ctrl 加选; 所在节点成为选中节点; 随后画布开始拖动关键帧
        /// </summary>
        internal void SelectFrameControler(FrameControler frameControler)
        {
            elementPressed = true;
            currentDragMode = DragMode.FrameControler;

            // The key frame's node becomes the only selected node unless it is already in the
            // selection.
            NodeElement nodeElement = frameControler.CurrentNode;
            if (!selectedNodeElementGroup.Contains(nodeElement))
            {
                ClearSelectedNodeElementGroup();
                nodeElement.Selected = true;
                selectedNodeElementGroup.Add(nodeElement);
                currentControl.InvokeAfterNodeSelected(new List<NodeElement>(selectedNodeElementGroup));
            }

            // Without Ctrl, a press on an unselected key frame starts a new selection; a press on
            // an already selected one keeps the group for a joint drag.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 && !selectedFrameControlerGroup.Contains(frameControler))
                ClearSelectedFrameControler();
            if (!selectedFrameControlerGroup.Contains(frameControler))
            {
                frameControler.Selected = true;
                selectedFrameControlerGroup.Add(frameControler);
            }
            // Each selected key frame records its frame as the baseline before the drag.
            foreach (FrameControler v in selectedFrameControlerGroup)
                v.UpdateFrameBeforeMove();
            currentControl.InvokeSelectedFrameControlerChanged(new List<FrameControler>(selectedFrameControlerGroup));
        }

        void ClearSelectedFrameControler()
        {
            foreach (FrameControler frameControler in selectedFrameControlerGroup)
            {
                if (!frameControler.Uninited)
                    frameControler.Selected = false;
            }
            selectedFrameControlerGroup.Clear();
        }

        public void SelectFrameControlerByFrame(int frame)
        {
            SelectFrameControlerByFrame(new List<int>() { frame });
        }

        public void SelectFrameControlerByFrame(List<int> frameGroup)
        {
            // Only visible key frames whose frame is in the list are selected, across all groups;
            // the event is raised even when none match.
            ClearSelectedFrameControler();
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
            {
                foreach (FrameControler frameControler in playerGroupElement.GetAllVisibleFrameControler())
                {
                    if (frameGroup.Contains(frameControler.CurrentFrame))
                    {
                        frameControler.Selected = true;
                        selectedFrameControlerGroup.Add(frameControler);
                    }
                }
            }
            currentControl.InvokeSelectedFrameControlerChanged(new List<FrameControler>(selectedFrameControlerGroup));
        }

        /// <summary>
        /// 删除首个选中的关键帧
        /// </summary>
        public void RemoveSelectedFrameControler()
        {
            if (selectedFrameControlerGroup.Count == 0)
                return;
            // Removal goes through the key frame's own node.
            FrameControler frameControler = selectedFrameControlerGroup[0];
            frameControler.CurrentNode.RemoveFrameControler(frameControler, true);
        }
        #endregion

        #region 右键菜单
        public void AddNodeMenuItem(string itemName, HandleNodeMenuItemClicked handleNodeMenuItemClicked)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Header = itemName;
            menuItem.Click += (sender, e) =>
            {
                // The check skips the call when the removal hooks have cleared the target.
                if (currentContextOperateNodeElement != null)
                    handleNodeMenuItemClicked(currentContextOperateNodeElement);
            };
            nodeContextMenu.Items.Add(menuItem);
        }

        public void AddSequenceMenuItem(string itemName, HandleSequenceMenuItemClicked handleSequenceMenuItemClicked)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Header = itemName;
            menuItem.Click += (sender, e) =>
            {
                if (currentContextOperateSequenceElement != null)
                    handleSequenceMenuItemClicked(currentContextOperateSequenceElement);
            };
            sequenceContextMenu.Items.Add(menuItem);
        }

        public void AddSequenceGroupMenuItem(string itemName, HandleSequenceGroupMenuItemClicked handleSequenceGroupMenuItemClicked)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Header = itemName;
            menuItem.Click += (sender, e) =>
            {
                if (currentContextOperateSequenceGroupElement != null)
                    handleSequenceGroupMenuItemClicked(currentContextOperateSequenceGroupElement);
            };
            sequenceGroupContextMenu.Items.Add(menuItem);
        }

        internal void UpdateCurrentContextOperateNodeElement(NodeElement nodeElement)
        {
            // Set by the element whose menu opens, so the next item click acts on it.
            currentContextOperateNodeElement = nodeElement;
        }

        internal void UpdateCurrentContextOperateSequenceElement(SequenceElement sequenceElement)
        {
            currentContextOperateSequenceElement = sequenceElement;
        }

        internal void UpdateCurrentContextOperateSequenceGroupElement(SequenceGroupElement sequenceGroupElement)
        {
            currentContextOperateSequenceGroupElement = sequenceGroupElement;
        }

        internal void UpdateCurrentContextOperatePlayerGroupElement(PlayerGroupElement playerGroupElement)
        {
            currentContextOperatePlayerGroupElement = playerGroupElement;
        }
        #endregion

        #region 快捷键
        void control_KeyDown(object sender, KeyEventArgs e)
        {
            // A matching hotkey runs first; the host receives KeyDown whether or not one matched.
            foreach (HotkeyHandleItem hotkeyHandleItem in hotkeyHandleItemGroup)
            {
                if (hotkeyHandleItem.CanInvoke(e.Key))
                {
                    hotkeyHandleItem.Invoke();
                    break;
                }
            }
            currentControl.InvokeOnEditorKeyDown(e);
        }

        void control_KeyUp(object sender, KeyEventArgs e)
        {
            // Key releases are only passed on; no hotkey acts on them.
            currentControl.InvokeOnEditorKeyUp(e);
        }

        /// <summary>
        /// Delete: 有选中的关键帧时删除它们, 否则删除选中的节点
        /// </summary>
        void RemoveSelectedElement()
        {
            // Key frames take priority: when any are selected, Delete leaves the nodes alone.
            if (FrameControlerSelected)
            {
                // Iterates a copy because InvokeAfterFrameControlerRemoved removes entries from
                // selectedFrameControlerGroup; entries already uninited are skipped.
                foreach (FrameControler frameControler in new List<FrameControler>(selectedFrameControlerGroup))
                {
                    if (!frameControler.Uninited)
                        frameControler.CurrentNode.RemoveFrameControler(frameControler, true);
                }
                return;
            }
            RemoveSelectedNodeElement();
        }

        void SwitchSplitNodeMode()
        {
            // Pressing S twice returns to no mode.
            CurrentOperateMode = currentOperateMode == OperateMode.SplitNode ? OperateMode.None : OperateMode.SplitNode;
        }

        void ResetOperateMode()
        {
            CurrentOperateMode = OperateMode.None;
        }
        #endregion

        #region 画布鼠标操作
        void sequenceCanvas_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preview events reach the canvas before the elements inside it handle the press, so
            // this resets the flag before an element can set it for this press.
            elementPressed = false;
            // Recorded for every button, so a right press also updates the last selected frame.
            lastSelectedFrame = GetFrame(e.GetPosition(SequenceCanvas));
            // Focus moves to the control so hotkeys work after clicking the canvas.
            currentControl.Focus();
        }

        /// <summary>
        /// 元素的鼠标处理先于画布: 按在节点或关键帧上时开始拖动, 按在空白处时开始框选
        /// </summary>
        void sequenceCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Split and other modes leave the press to the elements: no drag and no capture.
            if (currentOperateMode != OperateMode.None)
                return;

            dragStartPoint = e.GetPosition(SequenceCanvas);
            // Each drag starts with no frames applied.
            appliedFrameOffset = 0;
            if (elementPressed)
            {
                // A key frame press needs no setup here, since SelectFrameControler already
                // recorded its baselines.
                if (currentDragMode == DragMode.Node)
                    BeginAdjustNodeElement();
            }
            else
            {
                // Without Ctrl a marquee starts from an empty selection; with Ctrl the current
                // selection becomes the base kept during the marquee.
                if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
                {
                    ClearSelectedNodeElementGroup();
                    ClearSelectedFrameControler();
                }
                currentDragMode = DragMode.MultiSelect;
                multiSelectBaseGroup = new List<NodeElement>(selectedNodeElementGroup);
                multiSelectMarkControl.UpdateBeginPosition(dragStartPoint);
                multiSelectMarkControl.UpdateEndPosition(dragStartPoint);
                AddToSequenceCanvas(multiSelectMarkControl);
            }
            // Capture keeps MouseMove and button-up coming to the canvas even outside it, and its
            // loss ends the drag.
            if (currentDragMode != DragMode.None)
                SequenceCanvas.CaptureMouse();
        }

        void BeginAdjustNodeElement()
        {
            NodeElement nodeElement = currentAdjustNodeElement;
            // Snapshots used at the end to decide on AfterNodeResized and, when locking is on, to
            // restore the key frames on every step.
            adjustBeginFrame = nodeElement.BeginFrame;
            adjustFrameCount = nodeElement.FrameCount;
            adjustSequenceChanged = false;
            lockedFrameData.Clear();
            foreach (FrameControler frameControler in nodeElement.GetAllFrameControler())
                lockedFrameData[frameControler] = frameControler.CurrentFrame;

            // Ctrl with a move starts a copy-drag: previews move while the nodes stay in place.
            copyDragging = currentAdjustMode == AdjustMode.Move && (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            foreach (NodeElement v in selectedNodeElementGroup)
            {
                // Each selected node records its begin frame, later compared by
                // CheckAndInvokeAfterNodeMoved.
                v.UpdateBeginFrameBeforeMove();
                if (copyDragging)
                {
                    NodePreviewControl nodePreviewControl = new NodePreviewControl(v);
                    nodePreviewControlGroup.Add(nodePreviewControl);
                    // Start Y of each preview, kept at the same index, so later moves add the
                    // mouse's vertical travel to it.
                    nodePreviewStartYGroup.Add(nodePreviewControl.CenterPosition.Y);
                    AddToSequenceCanvas(nodePreviewControl);
                }
                else if (currentAdjustMode == AdjustMode.Move)
                {
                    v.Moving = true;
                }
            }
            // 拖动中节点失去激活时仍保持调整模式
            nodeElement.Moving = !copyDragging;
        }

        void sequenceCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Ignored unless this canvas holds capture and the left button is still down.
            if (!SequenceCanvas.IsMouseCaptured || e.LeftButton != MouseButtonState.Pressed)
                return;

            Point p = e.GetPosition(SequenceCanvas);
            // Total drag in frames from the press point; frameDelta is the part not yet applied.
            // Example: if the distance maps to 3 frames and 2 were applied, only 1 frame moves
            // now.
            int frameOffset = ElementManager.GetFrameValue(this, p.X - dragStartPoint.X);
            int frameDelta = frameOffset - appliedFrameOffset;
            switch (currentDragMode)
            {
                case DragMode.MultiSelect:
                    multiSelectMarkControl.UpdateEndPosition(p);
                    UpdateMultiSelect(multiSelectMarkControl.ElementRect);
                    break;
                case DragMode.FrameControler:
                    MoveSelectedFrameControler(frameOffset, frameDelta);
                    break;
                case DragMode.Node:
                    // The adjusted node can be removed mid-drag, which leaves nothing to move.
                    if (currentAdjustNodeElement == null)
                        break;
                    if (currentAdjustMode == AdjustMode.Move)
                    {
                        if (copyDragging)
                            MoveNodePreview(p, frameOffset, frameDelta);
                        else
                            MoveSelectedNodeElement(p, frameOffset, frameDelta);
                    }
                    else if (currentAdjustMode == AdjustMode.Resize || currentAdjustMode == AdjustMode.Copy)
                    {
                        // Resize and repeat share one handler; the mode decides inside which node
                        // operation runs.
                        AdjustNodeElementWidth(frameOffset, frameDelta);
                    }
                    break;
            }
        }

        void UpdateMultiSelect(Rect rect)
        {
            // Nodes under the rectangle from all groups.
            List<NodeElement> nodeElementGroup = new List<NodeElement>();
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                nodeElementGroup.AddRange(playerGroupElement.GetNodeElement(rect));

            // Nodes that left the rectangle are unselected unless they belong to the base
            // selection; a copy is walked because the loop removes from the list.
            foreach (NodeElement nodeElement in new List<NodeElement>(selectedNodeElementGroup))
            {
                if (!nodeElementGroup.Contains(nodeElement) && !multiSelectBaseGroup.Contains(nodeElement))
                {
                    nodeElement.Selected = false;
                    selectedNodeElementGroup.Remove(nodeElement);
                }
            }
            // Newly covered nodes are added; the host is told once, when the marquee ends.
            foreach (NodeElement nodeElement in nodeElementGroup)
            {
                if (!selectedNodeElementGroup.Contains(nodeElement))
                {
                    nodeElement.Selected = true;
                    selectedNodeElementGroup.Add(nodeElement);
                }
            }
        }

        void MoveSelectedFrameControler(int frameOffset, int frameDelta)
        {
            if (frameDelta == 0)
                return;
            // All or nothing: if any key frame cannot move by the delta, none moves and the
            // applied offset stays, so the next move retries the full amount.
            foreach (FrameControler frameControler in selectedFrameControlerGroup)
            {
                if (!frameControler.CanMove(frameDelta))
                    return;
            }
            foreach (FrameControler frameControler in selectedFrameControlerGroup)
                frameControler.Move(frameDelta);
            appliedFrameOffset = frameOffset;
            currentControl.InvokeOnFrameControlerMove(new List<FrameControler>(selectedFrameControlerGroup));
        }

        /// <summary>
        /// 选中节点一起按整帧移动; 只选中一个节点时可移到同组同类型的另一序列, 可展开时可换到另一子行
        /// </summary>
        void MoveSelectedNodeElement(Point p, int frameOffset, int frameDelta)
        {
            if (frameDelta != 0)
            {
                // The frame delta is turned into a render distance at the current scale.
                double moveOffset = Helper.Frame2RenderValue(this, frameDelta);
                bool canMove = true;
                foreach (NodeElement nodeElement in selectedNodeElementGroup)
                    canMove = canMove && nodeElement.CheckCanMove(moveOffset);
                if (canMove)
                {
                    foreach (NodeElement nodeElement in selectedNodeElementGroup)
                    {
                        nodeElement.Move(moveOffset);
                        currentControl.InvokeOnNodeMove(nodeElement);
                    }
                    appliedFrameOffset = frameOffset;
                }
            }

            // Row changes apply only when exactly one node is selected.
            if (selectedNodeElementGroup.Count != 1)
                return;

            NodeElement currentNodeElement = currentAdjustNodeElement;
            SequenceElement oldSequenceElement = currentNodeElement.CurrentSequenceElement;
            SequenceElement newSequenceElement = GetSequenceElement(p);
            if (newSequenceElement == null)
                return;
            // Same row: with expansion allowed, the sequence may place the node on another
            // sub-row, which also counts as a move.
            if (newSequenceElement == oldSequenceElement)
            {
                if (canExpandSequence && oldSequenceElement.UpdateNodeCanvas(currentNodeElement, p))
                    adjustSequenceChanged = true;
                return;
            }
            // Only within the same group and the same sequence type.
            if (newSequenceElement.SequenceGroupElement != oldSequenceElement.SequenceGroupElement || newSequenceElement.TypeID != oldSequenceElement.TypeID)
                return;
            // The node must be removable and the target must accept its current frame range.
            if (!currentNodeElement.CanRemove || !newSequenceElement.CanAddNodeElement(currentNodeElement.BeginFrame, currentNodeElement.EndFrame))
                return;

            currentNodeElement.UpdateSequenceElement(newSequenceElement);
            adjustSequenceChanged = true;
            currentControl.InvokeOnNodeMove(currentNodeElement);
        }

        void MoveNodePreview(Point p, int frameOffset, int frameDelta)
        {
            // Previews follow the mouse vertically from their start Y and move horizontally by the
            // frame delta; there is no zero-delta check, so the vertical part updates on every
            // move.
            double moveOffset = Helper.Frame2RenderValue(this, frameDelta);
            for (int i = 0; i < nodePreviewControlGroup.Count; i++)
                nodePreviewControlGroup[i].Move(nodePreviewStartYGroup[i] + p.Y - dragStartPoint.Y, moveOffset);
            appliedFrameOffset = frameOffset;
        }

        /// <summary>
        /// 改变大小或重复, 按整帧; 锁定关键帧时关键帧保持原来的绝对帧
        /// </summary>
        void AdjustNodeElementWidth(int frameOffset, int frameDelta)
        {
            // Nothing to do until the drag crosses a whole frame boundary.
            if (frameDelta == 0)
                return;

            NodeElement nodeElement = currentAdjustNodeElement;
            double sizeOffset = Helper.Frame2RenderValue(this, frameDelta);
            // Dragging the left edge also shifts the node's position, not only its width.
            bool adjustPosition = nodeElement.AdjustDirection == Direction.Left;
            double oldWidth = nodeElement.Width;
            if (currentAdjustMode == AdjustMode.Resize)
                nodeElement.Resize(sizeOffset, adjustPosition);
            else
                nodeElement.Copy(sizeOffset, adjustPosition);
            // A rejected change leaves the width as it was; the applied offset stays, so the delta
            // is retried on the next move.
            if (nodeElement.Width == oldWidth)
                return;

            appliedFrameOffset = frameOffset;
            if (currentAdjustMode == AdjustMode.Resize)
            {
                // Restores each key frame to the frame recorded at press time, skipping removed
                // ones.
                if (lockFrameControlerOnResize)
                {
                    foreach (KeyValuePair<FrameControler, int> v in lockedFrameData)
                    {
                        if (!v.Key.Uninited)
                            v.Key.MoveTo(v.Value);
                    }
                }
                // Resize notifies on each step; repeat mode sends nothing until the drag ends.
                currentControl.InvokeOnNodeResize(nodeElement);
            }
        }

        void sequenceCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // 释放捕获后由 LostMouseCapture 结束拖动
            if (SequenceCanvas.IsMouseCaptured)
                SequenceCanvas.ReleaseMouseCapture();
        }

        void sequenceCanvas_LostMouseCapture(object sender, MouseEventArgs e)
        {
            // Also runs when capture is lost for other reasons, so an interrupted drag ends the
            // same way as a release.
            EndDrag(e.GetPosition(SequenceCanvas));
        }

        void EndDrag(Point p)
        {
            DragMode dragMode = currentDragMode;
            // Reset before the end handling, so DeactivateActivatedNodeElement works again and a
            // second loss of capture finds nothing to end.
            currentDragMode = DragMode.None;
            switch (dragMode)
            {
                case DragMode.MultiSelect:
                    RemoveFromSequenceCanvas(multiSelectMarkControl);
                    multiSelectMarkControl.ResetElementRect();
                    multiSelectBaseGroup.Clear();
                    // The final selection is reported once, and only when it is not empty.
                    if (selectedNodeElementGroup.Count > 0)
                        currentControl.InvokeAfterNodeSelected(new List<NodeElement>(selectedNodeElementGroup));
                    break;
                case DragMode.FrameControler:
                    // No frames moved: no cleanup and no event.
                    if (appliedFrameOffset == 0)
                        break;
                    // 先删掉落在同一帧上的未选中关键帧, 再通知移动
                    foreach (FrameControler frameControler in new List<FrameControler>(selectedFrameControlerGroup))
                    {
                        if (frameControler.CurrentNode != null)
                            frameControler.CurrentNode.RemoveDumplicateFrameControler(frameControler);
                    }
                    // The host gets the moved key frames after duplicates were removed.
                    currentControl.InvokeAfterFrameControlerMoved(new List<FrameControler>(selectedFrameControlerGroup));
                    // The new positions become the baselines for the next drag.
                    foreach (FrameControler frameControler in selectedFrameControlerGroup)
                        frameControler.UpdateFrameBeforeMove();
                    break;
                case DragMode.Node:
                    EndAdjustNodeElement(p);
                    break;
            }
            // Cleared so the next press starts from zero even when no drag was running.
            appliedFrameOffset = 0;
        }

        void EndAdjustNodeElement(Point p)
        {
            // Moving was set on the selected nodes and on the adjusted node at press time; both
            // are cleared here.
            foreach (NodeElement nodeElement in selectedNodeElementGroup)
                nodeElement.Moving = false;
            if (currentAdjustNodeElement != null && !currentAdjustNodeElement.Uninited)
                currentAdjustNodeElement.Moving = false;

            if (copyDragging)
            {
                copyDragging = false;
                foreach (NodePreviewControl nodePreviewControl in nodePreviewControlGroup)
                {
                    RemoveFromSequenceCanvas(nodePreviewControl);
                    nodePreviewControl.Uninit();
                }
                nodePreviewControlGroup.Clear();
                nodePreviewStartYGroup.Clear();

                // The adjusted node may have been removed during the drag.
                if (currentAdjustNodeElement == null)
                    return;
                SequenceGroupElement sourceSequenceGroupElement = currentAdjustNodeElement.CurrentSequenceElement.SequenceGroupElement;
                // Target group under the drop point, or the source group when over none. The host
                // is told only if the copy moved in time or changed group, and the host creates
                // the copies.
                SequenceGroupElement targetSequenceGroupElement = GetSequenceGroupElement(p) ?? sourceSequenceGroupElement;
                if (appliedFrameOffset != 0 || targetSequenceGroupElement != sourceSequenceGroupElement)
                    currentControl.InvokeAfterNodeCopied(targetSequenceGroupElement, appliedFrameOffset);
                return;
            }

            switch (currentAdjustMode)
            {
                case AdjustMode.Move:
                    CheckAndInvokeAfterNodeMoved();
                    // With auto-adjust on, empty sequences left behind by the move are removed;
                    // the groups are walked from a copy.
                    if (canAutoAdjustSequence)
                    {
                        foreach (PlayerGroupElement playerGroupElement in new List<PlayerGroupElement>(playerGroupElementData.Values))
                            playerGroupElement.RemoveEmptySequenceElement();
                    }
                    break;
                case AdjustMode.Resize:
                    CheckAndInvokeAfterNodeResized();
                    break;
                case AdjustMode.Copy:
                    ValidateCurrentAdjsutNodeElementCopy();
                    break;
            }
            // Returns to no adjustment once a move, resize or repeat has been finished.
            currentAdjustMode = AdjustMode.None;
        }

        internal void CheckAndInvokeAfterNodeMoved()
        {
            // Moved if the row changed or any selected node's begin frame differs from its
            // pre-move value; the flag is cleared for the next drag.
            bool moved = adjustSequenceChanged;
            foreach (NodeElement nodeElement in selectedNodeElementGroup)
                moved = moved || nodeElement.BeginFrame != nodeElement.BeginFrameBeforeMove;
            adjustSequenceChanged = false;
            if (moved)
                currentControl.InvokeAfterNodeMoved(new List<NodeElement>(selectedNodeElementGroup));
        }

        internal void CheckAndInvokeAfterNodeResized()
        {
            NodeElement nodeElement = currentAdjustNodeElement;
            // A node removed during the drag sends nothing.
            if (nodeElement == null || nodeElement.Uninited)
                return;
            // Sent only if the begin frame or the length changed, e.g. a drag out and back to the
            // same size sends no event.
            if (nodeElement.BeginFrame != adjustBeginFrame || nodeElement.FrameCount != adjustFrameCount)
                currentControl.InvokeAfterNodeResized(nodeElement);
        }

        /// <summary>
        /// 重复拖动结束: 宽度对齐到整数个重复段, 每个重复段作为一次复制通知宿主(偏移为相对原节点的帧数),
        /// 之后节点收回重复段, 由宿主添加的新节点代替
        /// </summary>
        internal void ValidateCurrentAdjsutNodeElementCopy()
        {
            NodeElement nodeElement = currentAdjustNodeElement;
            if (nodeElement == null || nodeElement.Uninited)
                return;

            nodeElement.ValidateCopy();
            int copyCount = nodeElement.CopyCount;
            // No whole repeat was made, so nothing is copied.
            if (copyCount == 0)
                return;

            // Example: frameCount 10 and copyCount 3 to the right send offsets 10, 20 and 30; to
            // the left, -10, -20 and -30.
            bool copyToLeft = nodeElement.AdjustDirection == Direction.Left;
            int frameCount = nodeElement.FrameCount;
            double copyWidth = nodeElement.CopyWidth;
            SequenceGroupElement sequenceGroupElement = nodeElement.CurrentSequenceElement.SequenceGroupElement;

            // Layout is suspended while the repeat is taken back with the opposite sign of its
            // width, then validated again.
            nodeElement.SuspendLayout = true;
            nodeElement.Copy(copyToLeft ? copyWidth : -copyWidth, copyToLeft);
            nodeElement.ValidateCopy();
            nodeElement.SuspendLayout = false;

            for (int i = 1; i <= copyCount; i++)
                currentControl.InvokeAfterNodeCopied(sequenceGroupElement, (copyToLeft ? -i : i) * frameCount);
        }
        #endregion

        #region 存取
        public byte[] SaveData()
        {
            // Keyed by player group ID; each value is the group's own data object.
            Dictionary<int, object> data = new Dictionary<int, object>();
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementData.Values)
                data[playerGroupElement.ID] = playerGroupElement.GetData();
            return Helper.SerializeData(data);
        }

        /// <summary>
        /// 清除现有的玩家组后读入; 新分配的ID从读入的最大ID之后开始
        /// </summary>
        public void LoadData(byte[] buffer)
        {
            // Clearing raises the usual removal events, and the host may cancel any of them.
            ClearPlayerGroupElement();
            Dictionary<int, object> data = Helper.DeserializeData(buffer) as Dictionary<int, object>;
            // Reserved before any group is created, so IDs handed out later start after the loaded
            // ones.
            currentElementManager.ReserveID(Helper.GetMaxID(data));

            List<PlayerGroupElement> playerGroupElementGroup = new List<PlayerGroupElement>();
            foreach (KeyValuePair<int, object> v in data)
            {
                PlayerGroupElement playerGroupElement = new PlayerGroupElement(this, v.Key);
                // Each group keeps its saved ID. All groups are created and filled before any
                // AfterPlayerGroupAdded, and the width is updated first, so handlers see the
                // complete loaded state.
                playerGroupElementData[v.Key] = playerGroupElement;
                playerGroupElement.SetData(v.Value as Dictionary<string, object>);
                playerGroupElementGroup.Add(playerGroupElement);
            }
            UpdateSequenceCanvasWidth();
            foreach (PlayerGroupElement playerGroupElement in playerGroupElementGroup)
                currentControl.InvokeAfterPlayerGroupAdded(playerGroupElement);
        }
        #endregion
    }
}
