/*
 * Wraps a timeline editor as a WPF UserControl and exposes its public API. Almost every property
 * and public method forwards to the single GraphManager that Init builds from this control and the
 * XAML part timeShaftControl. Notifications travel the other way: internal code calls the Invoke
 * methods, which wrap the element or elements in an args object and raise the matching public
 * event. The Before...Removed invokers return the handler's Cancel flag so that the caller can
 * abandon the removal. Size, load and scroll events from the XAML are routed back into the manager
 * or re-raised as the control's own events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;
using AnimationTimeShaftControlLib.Events;

namespace AnimationTimeShaftControlLib
{
    public partial class AnimationTimeShaftControl : UserControl
    {
        #region 控件事件
        /// <summary>
        /// Frame controler notifications. The add and before-removal events carry one controler,
        /// while removal, move, selection and visibility events carry a whole list of controlers.
        /// </summary>
        public event EventHandler<FrameControlerEventArgs> AfterFrameControlerAdded;
        /// <summary>
        /// Raised before a frame controler is removed. A handler that sets Cancel on the args makes
        /// InvokeBeforeFrameControlerRemoved return true.
        /// </summary>
        public event EventHandler<FrameControlerEventArgs> BeforeFrameControlerRemoved;
        public event EventHandler<FrameControlerGroupEventArgs> AfterFrameControlerRemoved;
        public event EventHandler<FrameControlerGroupEventArgs> OnFrameControlerMove;
        public event EventHandler<FrameControlerGroupEventArgs> AfterFrameControlerMoved;
        public event EventHandler<FrameControlerGroupEventArgs> SelectedFrameControlerChanged;
        public event EventHandler<FrameControlerGroupEventArgs> FrameControlerVisibleChanged;

        /// <summary>
        /// Most node events carry a single NodeElement. AfterNodeMoved and AfterNodeSelected carry
        /// a list, AfterNodeSplited carries the original and the new node, and AfterNodeCopied
        /// carries a sequence group with a frame offset.
        /// </summary>
        public event EventHandler<NodeElementEventArgs> AfterNodeAdded;
        /// <summary>
        /// Can veto a node removal: InvokeBeforeNodeRemoved returns the Cancel value that handlers
        /// leave on the args.
        /// </summary>
        public event EventHandler<NodeElementEventArgs> BeforeNodeRemoved;
        public event EventHandler<NodeElementEventArgs> AfterNodeRemoved;
        public event EventHandler<NodeElementEventArgs> OnNodeMove;
        public event EventHandler<NodeElementGroupEventArgs> AfterNodeMoved;
        public event EventHandler<NodeElementGroupEventArgs> AfterNodeSelected;
        public event EventHandler<NodeElementEventArgs> OnNodeResize;
        public event EventHandler<NodeElementEventArgs> AfterNodeResized;
        public event EventHandler<NodeElementEventArgs> OnNodeDoubleClick;
        public event EventHandler<NodeElementEventArgs> NodeNameChanged;
        public event EventHandler<NodeElementSplitEventArgs> AfterNodeSplited;
        public event EventHandler<NodeElementCopyEventArgs> AfterNodeCopied;

        /// <summary>
        /// Sequence events each carry one SequenceElement, including the selection change.
        /// BeforeSequenceRemoved can cancel the removal the same way the node version does.
        /// </summary>
        public event EventHandler<SequenceElementEventArgs> AfterSequenceAdded;
        public event EventHandler<SequenceElementEventArgs> BeforeSequenceRemoved;
        public event EventHandler<SequenceElementEventArgs> AfterSequenceRemoved;
        public event EventHandler<SequenceElementEventArgs> SelectedSequenceChanged;
        public event EventHandler<SequenceElementEventArgs> SequenceNameChanged;
        public event EventHandler<SequenceElementEventArgs> SequenceVisibleChanged;

        /// <summary>
        /// Sequence group events each carry one SequenceGroupElement. Besides name and visibility,
        /// this level also reports a change of back color.
        /// </summary>
        public event EventHandler<SequenceGroupElementEventArgs> AfterSequenceGroupAdded;
        public event EventHandler<SequenceGroupElementEventArgs> BeforeSequenceGroupRemoved;
        public event EventHandler<SequenceGroupElementEventArgs> AfterSequenceGroupRemoved;
        public event EventHandler<SequenceGroupElementEventArgs> SelectedSequenceGroupChanged;
        public event EventHandler<SequenceGroupElementEventArgs> SequenceGroupNameChanged;
        public event EventHandler<SequenceGroupElementEventArgs> SequenceGroupBackColorChanged;
        public event EventHandler<SequenceGroupElementEventArgs> SequenceGroupVisibleChanged;

        /// <summary>
        /// Player group events mirror the sequence events, with a cancellable
        /// BeforePlayerGroupRemoved.
        /// </summary>
        public event EventHandler<PlayerGroupElementEventArgs> AfterPlayerGroupAdded;
        public event EventHandler<PlayerGroupElementEventArgs> BeforePlayerGroupRemoved;
        public event EventHandler<PlayerGroupElementEventArgs> AfterPlayerGroupRemoved;
        public event EventHandler<PlayerGroupElementEventArgs> SelectedPlayerGroupChanged;
        public event EventHandler<PlayerGroupElementEventArgs> PlayerGroupNameChanged;
        public event EventHandler<PlayerGroupElementEventArgs> PlayerGroupVisibleChanged;

        /// <summary>
        /// Drag events pass the element under the pointer, a frame number and the WPF
        /// DragEventArgs. Unlike the other invokers, theirs are public, so any caller can raise
        /// them.
        /// </summary>
        public event EventHandler<ElementDragEventArgs> OnElementDragEnter;
        public event EventHandler<ElementDragEventArgs> OnElementDragDrop;

        /// <summary>
        /// These carry plain EventArgs or pass the original WPF args through unchanged.
        /// </summary>
        public event EventHandler CanvasScaleChanged;
        public event EventHandler TimeShaftFrameChanged;
        public event EventHandler VerticalScrollOffsetChanged;
        public event EventHandler OnEditorLoaded;
        public event EventHandler<KeyEventArgs> OnEditorKeyDown;
        public event EventHandler<KeyEventArgs> OnEditorKeyUp;
        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;
        #endregion

        /// <summary>
        /// The one manager that holds the timeline state; the properties and most methods below
        /// dereference it. It is null until Init runs inside the constructor, so nothing that reads
        /// it may run earlier.
        /// </summary>
        private GraphManager currentGraphManager;

        /// <summary>
        /// InitializeComponent must come first, because Init hands the XAML-named parts
        /// (timeShaftControl, scrollViewer) to the manager and they do not exist before it.
        /// </summary>
        public AnimationTimeShaftControl()
        {
            InitializeComponent();
            Init();
        }

        #region 属性
        /// <summary>
        /// Read and written straight through to the manager, with no validation or change event
        /// raised here.
        /// </summary>
        public AutoScaleMode CanvasAutoScaleMode
        {
            get
            {
                return currentGraphManager.CanvasAutoScaleMode;
            }
            set
            {
                currentGraphManager.CanvasAutoScaleMode = value;
            }
        }

        /// <summary>
        /// Read-only view of the manager's selection state. Selection is changed through the Select
        /// methods further down.
        /// </summary>
        public bool FrameControlerSelected
        {
            get
            {
                return currentGraphManager.FrameControlerSelected;
            }
        }

        public bool NodeSelected
        {
            get
            {
                return currentGraphManager.NodeSelected;
            }
        }

        public bool SequenceSelected
        {
            get
            {
                return currentGraphManager.SequenceSelected;
            }
        }

        /// <summary>
        /// Reads the manager's SequenceGroupSelected flag.
        /// </summary>
        public bool SequenceGroupSelecetd
        {
            get
            {
                return currentGraphManager.SequenceGroupSelected;
            }
        }

        public bool PlayerGroupSelected
        {
            get
            {
                return currentGraphManager.PlayerGroupSelected;
            }
        }

        public bool FrameControlerVisible
        {
            get
            {
                return currentGraphManager.FrameControlerVisible;
            }
            set
            {
                currentGraphManager.FrameControlerVisible = value;
            }
        }

        public bool CanExpandSequence
        {
            get
            {
                return currentGraphManager.CanExpandSequence;
            }
            set
            {
                currentGraphManager.CanExpandSequence = value;
            }
        }

        /// <summary>
        /// Horizontal scale of the canvas as held by the manager. It is read-only here and changes
        /// through ZoomIn, ZoomOut, Zoom or UpdateHorizontalScroll.
        /// </summary>
        public double CanvasXScale
        {
            get
            {
                return currentGraphManager.XScale;
            }
        }

        /// <summary>
        /// Read-only integer taken from the manager's XValueQuotiety. GetHorizontalScrollInfo
        /// reports the same quantity as a double.
        /// </summary>
        public int CanvasXValueQuotiety
        {
            get
            {
                return currentGraphManager.XValueQuotiety;
            }
        }

        /// <summary>
        /// Forwarded to the manager unchanged. Any clamping of frames to this bound happens there.
        /// </summary>
        public int MaxFrame
        {
            get
            {
                return currentGraphManager.MaxFrame;
            }
            set
            {
                currentGraphManager.MaxFrame = value;
            }
        }

        /// <summary>
        /// Read-only; the manager decides when this value changes.
        /// </summary>
        public int LastSelectedFrame
        {
            get
            {
                return currentGraphManager.LastSelectedFrame;
            }
        }

        /// <summary>
        /// Reads the scroll viewer directly rather than the manager. Setting it scrolls the viewer,
        /// and when the offset really moves, scrollViewer_ScrollChanged sees a non-zero
        /// VerticalChange and raises VerticalScrollOffsetChanged.
        /// </summary>
        public double VerticalScrollOffset
        {
            get
            {
                return scrollViewer.VerticalOffset;
            }
            set
            {
                scrollViewer.ScrollToVerticalOffset(value);
            }
        }

        /// <summary>
        /// The interval lives in ApplicationSetting rather than in this control or its manager, so
        /// it is read from that shared setting on every get.
        /// </summary>
        public int AnimationInterval
        {
            get
            {
                return ApplicationSetting.AnimaitonTimerInterval;
            }
            set
            {
                // Stored before the timer update, because UpdateAnimationTimer takes no argument
                // and must find the new value already in place.
                ApplicationSetting.AnimaitonTimerInterval = value;
                currentGraphManager.UpdateAnimationTimer();
            }
        }

        /// <summary>
        /// The frame at the timeline cursor. Setting it hands the value to the manager, and
        /// TimeShaftFrameChanged is raised through InvokeTimeShaftFrameChanged.
        /// </summary>
        public int TimeShaftFrame
        {
            get
            {
                return currentGraphManager.TimeShaftFrame;
            }
            set
            {
                currentGraphManager.TimeShaftFrame = value;
            }
        }

        /// <summary>
        /// Behaviour switch kept by the manager and read there when sequences are edited.
        /// </summary>
        public bool CanAutoAdjustSequence
        {
            get
            {
                return currentGraphManager.CanAutoAdjustSequence;
            }
            set
            {
                currentGraphManager.CanAutoAdjustSequence = value;
            }
        }

        /// <summary>
        /// Switch kept by the manager that governs node copying.
        /// </summary>
        public bool CanCopyNode
        {
            get
            {
                return currentGraphManager.CanCopyNode;
            }
            set
            {
                currentGraphManager.CanCopyNode = value;
            }
        }

        /// <summary>
        /// Switch kept by the manager that governs frame controlers during a node resize.
        /// </summary>
        public bool LockFrameControlerOnResize
        {
            get
            {
                return currentGraphManager.LockFrameControlerOnResize;
            }
            set
            {
                currentGraphManager.LockFrameControlerOnResize = value;
            }
        }

        /// <summary>
        /// Gives other classes in this assembly access to the XAML scroll viewer, for example to
        /// read or change offsets.
        /// </summary>
        internal ScrollViewer ScrollViewer
        {
            get
            {
                return scrollViewer;
            }
        }

        /// <summary>
        /// Exposes the XAML canvas that hosts the sequence area. Its size is normally changed
        /// through UpdateSequenceCanvasWidth and UpdateSequenceCanvasHeight.
        /// </summary>
        internal Canvas SequenceCanvas
        {
            get
            {
                return sequenceCanvas;
            }
        }

        /// <summary>
        /// Exposes the XAML stack panel of the sequence area to the rest of the assembly.
        /// </summary>
        internal StackPanel SequenceStackPanel
        {
            get
            {
                return sequenceStackPanel;
            }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// Runs once, from the constructor, right after InitializeComponent.
        /// </summary>
        private void Init()
        {
            // The manager gets this control, so it can reach the invokers and internal parts, and
            // the time shaft part that draws the frame ruler.
            currentGraphManager = new GraphManager(this, timeShaftControl);
            // Replaces whatever resources the XAML gave the scroll viewer with the dictionary held
            // in GraphSetting.
            this.scrollViewer.Resources = GraphSetting.ScrollViewerResourceDictionary;
        }

        #region 控件事件
        /// <summary>
        /// Each invoker checks for subscribers first, so no args object is built when nobody
        /// listens, and then raises the event with this control as sender.
        /// </summary>
        internal void InvokeAfterFrameControlerAdded(FrameControler frameControler)
        {
            if (AfterFrameControlerAdded != null)
            {
                FrameControlerEventArgs e = new FrameControlerEventArgs(frameControler);
                AfterFrameControlerAdded(this, e);
            }
        }

        /// <summary>
        /// Returns true only if a handler set Cancel. With no subscribers it returns false and the
        /// removal goes ahead. All handlers share one args object, so the last one to write Cancel
        /// decides.
        /// </summary>
        internal bool InvokeBeforeFrameControlerRemoved(FrameControler frameControler)
        {
            if (BeforeFrameControlerRemoved != null)
            {
                FrameControlerEventArgs e = new FrameControlerEventArgs(frameControler);
                BeforeFrameControlerRemoved(this, e);
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Unlike the before-removal check, which takes one controler, the after-removal event
        /// reports the whole list that was removed.
        /// </summary>
        internal void InvokeAfterFrameControlerRemoved(List<FrameControler> frameControlerGroup)
        {
            if (AfterFrameControlerRemoved != null)
            {
                FrameControlerGroupEventArgs e = new FrameControlerGroupEventArgs(frameControlerGroup);
                AfterFrameControlerRemoved(this, e);
            }
        }

        /// <summary>
        /// Raised while controlers are being moved; AfterFrameControlerMoved reports the same kind
        /// of list once the move ends.
        /// </summary>
        internal void InvokeOnFrameControlerMove(List<FrameControler> frameControlerGroup)
        {
            if (OnFrameControlerMove != null)
            {
                FrameControlerGroupEventArgs e = new FrameControlerGroupEventArgs(frameControlerGroup);
                OnFrameControlerMove(this, e);
            }
        }

        internal void InvokeAfterFrameControlerMoved(List<FrameControler> frameControlerGroup)
        {
            if (AfterFrameControlerMoved != null)
            {
                FrameControlerGroupEventArgs e = new FrameControlerGroupEventArgs(frameControlerGroup);
                AfterFrameControlerMoved(this, e);
            }
        }

        /// <summary>
        /// Reports the list of controlers in the new selection.
        /// </summary>
        internal void InvokeSelectedFrameControlerChanged(List<FrameControler> frameControlerGroup)
        {
            if (SelectedFrameControlerChanged != null)
            {
                FrameControlerGroupEventArgs e = new FrameControlerGroupEventArgs(frameControlerGroup);
                SelectedFrameControlerChanged(this, e);
            }
        }

        /// <summary>
        /// Reports the list of controlers whose visibility changed.
        /// </summary>
        internal void InvokeFrameControlerVisibleChanged(List<FrameControler> frameControlerGroup)
        {
            if (FrameControlerVisibleChanged != null)
            {
                FrameControlerGroupEventArgs e = new FrameControlerGroupEventArgs(frameControlerGroup);
                FrameControlerVisibleChanged(this, e);
            }
        }

        /// <summary>
        /// Raised after a node exists. Unlike removal, adding has no cancellable before-event.
        /// </summary>
        internal void InvokeAfterNodeAdded(NodeElement nodeElement)
        {
            if (AfterNodeAdded != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                AfterNodeAdded(this, e);
            }
        }

        /// <summary>
        /// Node removal veto: false when there is no handler, otherwise whatever Cancel the
        /// handlers left.
        /// </summary>
        internal bool InvokeBeforeNodeRemoved(NodeElement nodeElement)
        {
            if (BeforeNodeRemoved != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                BeforeNodeRemoved(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal void InvokeAfterNodeRemoved(NodeElement nodeElement)
        {
            if (AfterNodeRemoved != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                AfterNodeRemoved(this, e);
            }
        }

        /// <summary>
        /// Carries a single node while it moves; the finished move is reported as a list through
        /// InvokeAfterNodeMoved.
        /// </summary>
        internal void InvokeOnNodeMove(NodeElement nodeElement)
        {
            if (OnNodeMove != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                OnNodeMove(this, e);
            }
        }

        internal void InvokeAfterNodeMoved(List<NodeElement> nodeElementGroup)
        {
            if (AfterNodeMoved != null)
            {
                NodeElementGroupEventArgs e = new NodeElementGroupEventArgs(nodeElementGroup);
                AfterNodeMoved(this, e);
            }
        }

        /// <summary>
        /// Reports the full selected node list, not only the node that was just clicked.
        /// </summary>
        internal void InvokeAfterNodeSelected(List<NodeElement> nodeElementGroup)
        {
            if (AfterNodeSelected != null)
            {
                NodeElementGroupEventArgs e = new NodeElementGroupEventArgs(nodeElementGroup);
                AfterNodeSelected(this, e);
            }
        }

        /// <summary>
        /// Raised during a resize; InvokeAfterNodeResized reports the same node when the resize
        /// ends.
        /// </summary>
        internal void InvokeOnNodeResize(NodeElement nodeElement)
        {
            if (OnNodeResize != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                OnNodeResize(this, e);
            }
        }

        internal void InvokeAfterNodeResized(NodeElement nodeElement)
        {
            if (AfterNodeResized != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                AfterNodeResized(this, e);
            }
        }

        /// <summary>
        /// Raised with the node that was double-clicked.
        /// </summary>
        internal void InvokeOnNodeDoubleClick(NodeElement nodeElement)
        {
            if (OnNodeDoubleClick != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                OnNodeDoubleClick(this, e);
            }
        }

        internal void InvokeNodeNameChanged(NodeElement nodeElement)
        {
            if (NodeNameChanged != null)
            {
                NodeElementEventArgs e = new NodeElementEventArgs(nodeElement);
                NodeNameChanged(this, e);
            }
        }

        /// <summary>
        /// Both nodes are passed: the node that was split and the node the split created.
        /// </summary>
        internal void InvokeAfterNodeSplited(NodeElement originNode, NodeElement newNode)
        {
            if (AfterNodeSplited != null)
            {
                NodeElementSplitEventArgs e = new NodeElementSplitEventArgs(originNode, newNode);
                AfterNodeSplited(this, e);
            }
        }

        /// <summary>
        /// Reports the sequence group and the frame offset of a copy, not the copied nodes
        /// themselves.
        /// </summary>
        internal void InvokeAfterNodeCopied(SequenceGroupElement sequenceGroupElement, int frameOffset)
        {
            if (AfterNodeCopied != null)
            {
                NodeElementCopyEventArgs e = new NodeElementCopyEventArgs(sequenceGroupElement, frameOffset);
                AfterNodeCopied(this, e);
            }
        }

        /// <summary>
        /// Public entry point, so code outside this assembly can also report a drag entering an
        /// element at a given frame.
        /// </summary>
        public void InvokeOnElementDragEnter(object element, int frame, DragEventArgs dragEventArgs)
        {
            if (OnElementDragEnter != null)
            {
                ElementDragEventArgs e = new ElementDragEventArgs(element, frame, dragEventArgs);
                OnElementDragEnter(this, e);
            }
        }

        /// <summary>
        /// Public like the drag-enter invoker; reports a drop onto an element at a given frame.
        /// </summary>
        public void InvokeOnElementDragDrop(object element, int frame, DragEventArgs dragEventArgs)
        {
            if (OnElementDragDrop != null)
            {
                ElementDragEventArgs e = new ElementDragEventArgs(element, frame, dragEventArgs);
                OnElementDragDrop(this, e);
            }
        }

        internal void InvokeAfterSequenceAdded(SequenceElement sequenceElement)
        {
            if (AfterSequenceAdded != null)
            {
                SequenceElementEventArgs e = new SequenceElementEventArgs(sequenceElement);
                AfterSequenceAdded(this, e);
            }
        }

        /// <summary>
        /// Sequence removal veto: false without handlers, otherwise the Cancel left on the shared
        /// args.
        /// </summary>
        internal bool InvokeBeforeSequenceRemoved(SequenceElement sequenceElement)
        {
            if (BeforeSequenceRemoved != null)
            {
                SequenceElementEventArgs e = new SequenceElementEventArgs(sequenceElement);
                BeforeSequenceRemoved(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal void InvokeAfterSequenceRemoved(SequenceElement sequenceElement)
        {
            if (AfterSequenceRemoved != null)
            {
                SequenceElementEventArgs e = new SequenceElementEventArgs(sequenceElement);
                AfterSequenceRemoved(this, e);
            }
        }

        /// <summary>
        /// Carries one SequenceElement, not a list as the node selection does.
        /// </summary>
        internal void InvokeSelectedSequenceChanged(SequenceElement sequenceElement)
        {
            if (SelectedSequenceChanged != null)
            {
                SequenceElementEventArgs e = new SequenceElementEventArgs(sequenceElement);
                SelectedSequenceChanged(this, e);
            }
        }

        internal void InvokeSequenceNameChanged(SequenceElement sequenceElement)
        {
            if (SequenceNameChanged != null)
            {
                SequenceElementEventArgs e = new SequenceElementEventArgs(sequenceElement);
                SequenceNameChanged(this, e);
            }
        }

        internal void InvokeSequenceVisibleChanged(SequenceElement sequenceElement)
        {
            if (SequenceVisibleChanged != null)
            {
                SequenceElementEventArgs e = new SequenceElementEventArgs(sequenceElement);
                SequenceVisibleChanged(this, e);
            }
        }

        internal void InvokeAfterSequenceGroupAdded(SequenceGroupElement sequenceGroupElement)
        {
            if (AfterSequenceGroupAdded != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                AfterSequenceGroupAdded(this, e);
            }
        }

        /// <summary>
        /// Sequence group removal veto; works exactly like the other Before...Removed invokers.
        /// </summary>
        internal bool InvokeBeforeSequenceGroupRemoved(SequenceGroupElement sequenceGroupElement)
        {
            if (BeforeSequenceGroupRemoved != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                BeforeSequenceGroupRemoved(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal void InvokeAfterSequenceGroupRemoved(SequenceGroupElement sequenceGroupElement)
        {
            if (AfterSequenceGroupRemoved != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                AfterSequenceGroupRemoved(this, e);
            }
        }

        internal void InvokeSelectedSequenceGroupChanged(SequenceGroupElement sequenceGroupElement)
        {
            if (SelectedSequenceGroupChanged != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                SelectedSequenceGroupChanged(this, e);
            }
        }

        internal void InvokeSequenceGroupNameChanged(SequenceGroupElement sequenceGroupElement)
        {
            if (SequenceGroupNameChanged != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                SequenceGroupNameChanged(this, e);
            }
        }

        /// <summary>
        /// Raised after a group's back color has changed; the group is passed, not the color.
        /// </summary>
        internal void InvokeSequenceGroupBackColorChanged(SequenceGroupElement sequenceGroupElement)
        {
            if (SequenceGroupBackColorChanged != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                SequenceGroupBackColorChanged(this, e);
            }
        }

        internal void InvokeSequenceGroupVisibleChanged(SequenceGroupElement sequenceGroupElement)
        {
            if (SequenceGroupVisibleChanged != null)
            {
                SequenceGroupElementEventArgs e = new SequenceGroupElementEventArgs(sequenceGroupElement);
                SequenceGroupVisibleChanged(this, e);
            }
        }

        internal void InvokeAfterPlayerGroupAdded(PlayerGroupElement playerGroupElement)
        {
            if (AfterPlayerGroupAdded != null)
            {
                PlayerGroupElementEventArgs e = new PlayerGroupElementEventArgs(playerGroupElement);
                AfterPlayerGroupAdded(this, e);
            }
        }

        /// <summary>
        /// Player group removal veto: true only when a handler set Cancel.
        /// </summary>
        internal bool InvokeBeforePlayerGroupRemoved(PlayerGroupElement playerGroupElement)
        {
            if (BeforePlayerGroupRemoved != null)
            {
                PlayerGroupElementEventArgs e = new PlayerGroupElementEventArgs(playerGroupElement);
                BeforePlayerGroupRemoved(this, e);
                return e.Cancel;
            }
            return false;
        }

        internal void InvokeAfterPlayerGroupRemoved(PlayerGroupElement playerGroupElement)
        {
            if (AfterPlayerGroupRemoved != null)
            {
                PlayerGroupElementEventArgs e = new PlayerGroupElementEventArgs(playerGroupElement);
                AfterPlayerGroupRemoved(this, e);
            }
        }

        internal void InvokeSelectedPlayerGroupChanged(PlayerGroupElement playerGroupElement)
        {
            if (SelectedPlayerGroupChanged != null)
            {
                PlayerGroupElementEventArgs e = new PlayerGroupElementEventArgs(playerGroupElement);
                SelectedPlayerGroupChanged(this, e);
            }
        }

        internal void InvokePlayerGroupNameChanged(PlayerGroupElement playerGroupElement)
        {
            if (PlayerGroupNameChanged != null)
            {
                PlayerGroupElementEventArgs e = new PlayerGroupElementEventArgs(playerGroupElement);
                PlayerGroupNameChanged(this, e);
            }
        }

        internal void InvokePlayerGroupVisibleChanged(PlayerGroupElement playerGroupElement)
        {
            if (PlayerGroupVisibleChanged != null)
            {
                PlayerGroupElementEventArgs e = new PlayerGroupElementEventArgs(playerGroupElement);
                PlayerGroupVisibleChanged(this, e);
            }
        }

        /// <summary>
        /// These four carry no data; handlers read the new state back from this control's
        /// properties.
        /// </summary>
        internal void InvokeTimeShaftFrameChanged()
        {
            if (TimeShaftFrameChanged != null)
            {
                EventArgs e = new EventArgs();
                TimeShaftFrameChanged.Invoke(this, e);
            }
        }

        internal void InvokeVerticalScrollOffsetChanged()
        {
            if (VerticalScrollOffsetChanged != null)
            {
                EventArgs e = new EventArgs();
                VerticalScrollOffsetChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Called from UserControl_Loaded.
        /// </summary>
        internal void InvokeOnEditorLoaded()
        {
            if (OnEditorLoaded != null)
            {
                EventArgs e = new EventArgs();
                OnEditorLoaded.Invoke(this, e);
            }
        }

        internal void InvokeCanvasScaleChanged()
        {
            if (CanvasScaleChanged != null)
            {
                EventArgs e = new EventArgs();
                CanvasScaleChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Passes the original KeyEventArgs through, so a handler that sets Handled changes the
        /// routed event itself.
        /// </summary>
        internal void InvokeOnEditorKeyDown(KeyEventArgs e)
        {
            if (OnEditorKeyDown != null)
            {
                OnEditorKeyDown.Invoke(this, e);
            }
        }

        internal void InvokeOnEditorKeyUp(KeyEventArgs e)
        {
            if (OnEditorKeyUp != null)
            {
                OnEditorKeyUp.Invoke(this, e);
            }
        }

        /// <summary>
        /// Forwards the scroll viewer's own args once the control has handled them.
        /// </summary>
        internal void InvokeScrollChanged(ScrollChangedEventArgs e)
        {
            if (ScrollChanged != null)
            {
                ScrollChanged.Invoke(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Hands the new size of the whole control to the manager, which works out the sequence
        /// canvas size from it.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            currentGraphManager.AdjustSequenceCanvasSize(e.NewSize);
        }

        /// <summary>
        /// WPF raises Loaded each time the control joins a loaded visual tree, so OnEditorLoaded
        /// can fire more than once.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InvokeOnEditorLoaded();
        }
        #endregion

        #region 滚轮事件
        /// <summary>
        /// Called for every scroll viewer change, including changes of extent or viewport that move
        /// no offset.
        /// </summary>
        private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Example: scrolling down 20 pixels gives VerticalChange 20 and HorizontalChange 0, so
            // only this branch runs before the final forward.
            if (e.VerticalChange != 0)
            {
                InvokeVerticalScrollOffsetChanged();
            }
            // The frame ruler and the frame controlers follow the horizontal view, so they are
            // resynced when the view scrolls sideways or becomes wider or narrower. A change in
            // height alone skips this.
            if (e.HorizontalChange != 0 || e.ViewportWidthChange != 0)
            {
                currentGraphManager.UpdateScrollTimeShaftControl(timeShaftControl);
                currentGraphManager.RefreshFrameControlerControl();
            }
            // Forwarded in every case, after the control's own reactions above.
            InvokeScrollChanged(e);
        }
        #endregion

        #region 序列区域
        /// <summary>
        /// 获取选中的序列组
        /// </summary>
        public SequenceGroupElement GetSelectedSequenceGroupElement()
        {
            // Returns whatever the manager holds as the selected group.
            return currentGraphManager.SelectedSequenceGroupElement;
        }

        /// <summary>
        /// 选择序列组
        /// </summary>
        public void SelectSequenceGroupElement(int id)
        {
            // Selects by id; the manager decides what happens to the previous selection.
            currentGraphManager.SelectSequenceGroupElement(id);
        }

        /// <summary>
        /// 添加空白的序列组
        /// </summary>
        public int AddSequenceGroupElement(int playerGroupID)
        {
            // Returns the manager's int result unchanged for the given player group.
            return currentGraphManager.AddSequenceGroupElement(playerGroupID);
        }

        /// <summary>
        /// 删除序列组
        /// </summary>
        public void RemoveSequenceGroupElement(int id)
        {
            currentGraphManager.RemoveSequenceGroupElement(id);
        }

        /// <summary>
        /// 获取序列组
        /// </summary>
        public SequenceGroupElement GetSequenceGroupElement(int id)
        {
            // Looks up by id. A different overload of the same name searches with a predicate.
            return currentGraphManager.GetSequenceGroupElement(id);
        }

        /// <summary>
        /// 查找序列组
        /// </summary>
        public List<SequenceGroupElement> GetSequenceGroupElement(FindSequenceGroupElement findSequenceGroupElement)
        {
            // Gathers matches from every player group, in the order the manager's
            // PlayerGroupElementData dictionary lists its values. The result is a new list, empty
            // if nothing matches or there are no player groups.
            List<SequenceGroupElement> sequenceGroupElementGroup = new List<SequenceGroupElement>();
            List<SequenceGroupElement> currentSequenceGroupElementGroup;
            foreach (PlayerGroupElement playerGroupElement in currentGraphManager.PlayerGroupElementData.Values)
            {
                currentSequenceGroupElementGroup = playerGroupElement.GetSequenceGroupElement(findSequenceGroupElement);
                sequenceGroupElementGroup.AddRange(currentSequenceGroupElementGroup);
            }
            return sequenceGroupElementGroup;
        }

        /// <summary>
        /// 添加序列
        /// </summary>
        public int AddSequenceElement(int sequenceGroupID, int typeID)
        {
            // Needs both the owning sequence group and a type id, and returns the manager's int
            // result.
            return currentGraphManager.AddSequenceElement(sequenceGroupID, typeID);
        }

        /// <summary>
        /// 删除首个选中的序列
        /// </summary>
        public void RemoveSelectedSequenceElement()
        {
            // Acts on the selected sequence that the manager reports; nothing is passed in.
            currentGraphManager.RemoveSelectedSequenceElement();
        }

        /// <summary>
        /// 删除序列
        /// </summary>
        public void RemoveSequenceElement(int id)
        {
            currentGraphManager.RemoveSequenceElement(id);
        }

        /// <summary>
        /// 获取第一个选择的序列片段
        /// </summary>
        public SequenceElement GetSelectedSequenceElement()
        {
            // Returns the manager's SelectedSequenceElement, which is the first selected sequence.
            return currentGraphManager.SelectedSequenceElement;
        }

        /// <summary>
        /// 通过id获取序列片段
        /// </summary>
        public SequenceElement GetSequenceElement(int id)
        {
            return currentGraphManager.GetSequenceElement(id);
        }

        /// <summary>
        /// 选择序列
        /// </summary>
        public void SelectSequenceElement(int id)
        {
            currentGraphManager.SelectSequenceElement(id);
        }
        #endregion

        #region 节点区域
        /// <summary>
        /// 添加空白节点
        /// </summary>
        public int AddNodeElement(int sequenceGroupID, int typeID)
        {
            // This overload takes a sequence group and a type id and adds a blank node. The
            // overload below takes one sequence id and adds a cloned node.
            return currentGraphManager.AddNodeElement(sequenceGroupID, typeID);
        }

        /// <summary>
        /// 添加克隆节点
        /// </summary>
        public int AddNodeElement(int sequenceID)
        {
            // Single-argument overload: the clone is based on the given sequence id.
            return currentGraphManager.AddNodeElement(sequenceID);
        }

        /// <summary>
        /// 删除选中的节点
        /// </summary>
        public void RemoveSelectedNodeElement()
        {
            // Removes every node in the current selection, unlike the sequence and frame controler
            // versions, which remove the first selected one.
            currentGraphManager.RemoveSelectedNodeElement();
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        public void RemoveNodeElement(int id)
        {
            currentGraphManager.RemoveNodeElement(id);
        }

        /// <summary>
        /// 获取选中的节点组
        /// </summary>
        public List<NodeElement> GetSelectedNodeElementGroup()
        {
            // Returns the manager's SelectedNodeElementGroup as it stands.
            return currentGraphManager.SelectedNodeElementGroup;
        }

        /// <summary>
        /// 通过id获取节点
        /// </summary>
        public NodeElement GetNodeElement(int id)
        {
            return currentGraphManager.GetNodeElement(id);
        }

        /// <summary>
        /// 选择节点
        /// </summary>
        public void SelectNodeElement(int id)
        {
            // Selects the node with the given id through the manager.
            currentGraphManager.SelectNodeElement(id);
        }

        /// <summary>
        /// 取消所有选中的节点
        /// </summary>
        public void ClearSelectedNodeElementGroup()
        {
            // Empties the node selection.
            currentGraphManager.ClearSelectedNodeElementGroup();
        }
        #endregion

        #region 关键帧区
        /// <summary>
        /// 删除首个选中的关键帧
        /// </summary>
        public void RemoveSelectedFrameControler()
        {
            // Removes the first selected frame controler.
            currentGraphManager.RemoveSelectedFrameControler();
        }

        /// <summary>
        /// 选择关键帧
        /// </summary>
        public void SelectFrameControlerByFrame(int frame)
        {
            // Selects by frame number rather than by id. The list overload below selects several
            // frames in one call.
            currentGraphManager.SelectFrameControlerByFrame(frame);
        }

        /// <summary>
        /// 选择关键帧
        /// </summary>
        public void SelectFrameControlerByFrame(List<int> frameGroup)
        {
            currentGraphManager.SelectFrameControlerByFrame(frameGroup);
        }

        /// <summary>
        /// 跳转下一个关键帧
        /// </summary>
        public void GotoNextKeyFrame()
        {
            // Key frame navigation is worked out entirely by the manager from the current frame.
            currentGraphManager.GotoNextKeyFrame();
        }

        /// <summary>
        /// 跳转上一个关键帧
        /// </summary>
        public void GotoPreviousKeyFrame()
        {
            currentGraphManager.GotoPreviousKeyFrame();
        }
        #endregion

        #region 玩家组事件
        /// <summary>
        /// 添加空白的玩家组
        /// </summary>
        public int AddPlayerGroupElement()
        {
            // Takes no arguments and returns the manager's int result for the new empty player
            // group.
            return currentGraphManager.AddPlayerGroupElement();
        }

        /// <summary>
        /// 删除玩家组
        /// </summary>
        public void RemovePlayerGroupElement(int id)
        {
            currentGraphManager.RemovePlayerGroupElement(id);
        }

        /// <summary>
        /// 获取玩家组
        /// </summary>
        public PlayerGroupElement GetPlayerGroupElement(int id)
        {
            return currentGraphManager.GetPlayerGroupElement(id);
        }

        /// <summary>
        /// 清除所有玩家组
        /// </summary>
        public void ClearPlayerGroupElement()
        {
            // Removes all player groups at once, and with them whatever they contain in the
            // manager.
            currentGraphManager.ClearPlayerGroupElement();
        }

        /// <summary>
        /// 选择玩家组
        /// </summary>
        public void SelectPlayerGroupElement(int playerGroupID)
        {
            // Selects a player group by its id.
            currentGraphManager.SelectPlayerGroupElement(playerGroupID);
        }
        #endregion

        #region 控制时间轴缩放
        /// <summary>
        /// 放大时间轴
        /// </summary>
        public void ZoomIn()
        {
            // Zooms the canvas in, and ZoomOut below zooms it out. Zoom sets the scale directly,
            // and CanvasXScale reports the result.
            currentGraphManager.ZoomInCanvas();
        }

        /// <summary>
        /// 缩小时间轴
        /// </summary>
        public void ZoomOut()
        {
            currentGraphManager.ZoomOutCanvas();
        }

        /// <summary>
        /// 缩放时间轴到指定大小
        /// </summary>
        public void Zoom(double xScale)
        {
            // Sets the canvas to the given horizontal scale rather than stepping in or out.
            currentGraphManager.ZoomCanvas(xScale);
        }
        #endregion

        #region 控制画布大小
        /// <summary>
        /// Called from inside the assembly when the content width changes. The equality check skips
        /// redundant work, and the canvas width is assigned before AdjustElementWidth so elements
        /// are laid out against the new width.
        /// </summary>
        internal void UpdateSequenceCanvasWidth(double newWidth)
        {
            if (sequenceCanvas.Width != newWidth)
            {
                sequenceCanvas.Width = newWidth;
                currentGraphManager.AdjustElementWidth(newWidth);
            }
        }

        /// <summary>
        /// Only the canvas itself changes height; unlike the width, no element adjustment follows.
        /// </summary>
        internal void UpdateSequenceCanvasHeight(double newHeight)
        {
            if (sequenceCanvas.Height != newHeight)
            {
                sequenceCanvas.Height = newHeight;
            }
        }
        #endregion

        #region 动画
        /// <summary>
        /// 开始动画
        /// </summary>
        public void BeginAnimation()
        {
            // Starts playback, using the interval set by AnimationInterval.
            currentGraphManager.BeginAnimation();
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        public void StopAnimation()
        {
            // Stops playback in the manager.
            currentGraphManager.StopAnimation();
        }
        #endregion

        #region 时间轴
        /// <summary>
        /// 重置时间轴到起点
        /// </summary>
        public void ResetTimeShaftCursor()
        {
            // Moves the cursor back to the start of the timeline.
            currentGraphManager.ResetTimeShaftCursor();
        }

        /// <summary>
        /// 设置动画帧
        /// </summary>
        public void UpdateCurrentFrame(int newFrame, bool autoScroll)
        {
            // autoScroll tells the manager whether the view should follow the new frame.
            currentGraphManager.UpdateCurrentFrame(newFrame, autoScroll);
        }
        #endregion

        #region 滚动
        /// <summary>
        /// 滚动到节点
        /// </summary>
        public void ScrollToElement(NodeElement nodeElement)
        {
            // Three overloads scroll to a node, a sequence or a sequence group; the manager works
            // out the position for each.
            currentGraphManager.ScrollToElement(nodeElement);
        }

        /// <summary>
        /// 滚动到序列
        /// </summary>
        public void ScrollToElement(SequenceElement sequenceElement)
        {
            currentGraphManager.ScrollToElement(sequenceElement);
        }

        /// <summary>
        /// 滚动到序列组
        /// </summary>
        public void ScrollToElement(SequenceGroupElement sequenceGroupElement)
        {
            currentGraphManager.ScrollToElement(sequenceGroupElement);
        }
        #endregion

        #region 水平滚动
        /// <summary>
        /// 获取当前滚动条水平信息
        /// </summary>
        public void GetHorizontalScrollInfo(out double zeroFrameLogicalOffset, out double xScale, out double xValueQuotiety)
        {
            // Returns three values that match the parameters of UpdateHorizontalScroll, so a
            // horizontal view read here can later be restored there.
            currentGraphManager.GetHorizontalScrollInfo(out zeroFrameLogicalOffset, out xScale, out xValueQuotiety);
        }

        /// <summary>
        /// 设置当前滚动条水平信息
        /// </summary>
        public void UpdateHorizontalScroll(double zeroFrameLogicalOffset, double xScale, double xValueQuotiety)
        {
            // Sets offset, scale and quotient in one call, so the view is not left with only part
            // of the new state.
            currentGraphManager.UpdateHorizontalScroll(zeroFrameLogicalOffset, xScale, xValueQuotiety);
        }

        /// <summary>
        /// 水平滚动到指定帧
        /// </summary>
        public void UpdateHorizontalScrollOffset(int frame)
        {
            // Scrolls horizontally so that the given frame comes into view.
            currentGraphManager.UpdateHorizontalScrollOffset(frame);
        }
        #endregion

        #region 右键菜单
        /// <summary>
        /// 添加节点菜单选项
        /// </summary>
        public void AddNodeMenuItem(string itemName, HandleNodeMenuItemClicked handleNodeMenuItemClicked)
        {
            // Registers an item name and a click delegate for the node context menu. The two
            // methods below do the same for sequences and sequence groups.
            currentGraphManager.AddNodeMenuItem(itemName, handleNodeMenuItemClicked);
        }

        /// <summary>
        /// 添加序列菜单选项
        /// </summary>
        public void AddSequenceMenuItem(string itemName, HandleSequenceMenuItemClicked handleSequenceMenuItemClicked)
        {
            currentGraphManager.AddSequenceMenuItem(itemName, handleSequenceMenuItemClicked);
        }

        /// <summary>
        /// 添加序列组菜单选项
        /// </summary>
        public void AddSequenceGroupMenuItem(string itemName, HandleSequenceGroupMenuItemClicked handleSequenceGroupMenuItemClicked)
        {
            currentGraphManager.AddSequenceGroupMenuItem(itemName, handleSequenceGroupMenuItemClicked);
        }
        #endregion

        #region 保存和读取
        /// <summary>
        /// 保存数据
        /// </summary>
        public byte[] SaveData()
        {
            // Returns the manager's serialized state; LoadData takes a byte array in the same
            // form.
            return currentGraphManager.SaveData();
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        public void LoadData(byte[] data)
        {
            // Rebuilds the manager's state from the bytes given.
            currentGraphManager.LoadData(data);
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        public void AddLog(string content)
        {
            // Logging goes through the Helper class and never touches the manager or this
            // control's timeline state.
            Helper.AddLog(content);
        }

        /// <summary>
        /// 清除日志
        /// </summary>
        public void ClearLog()
        {
            Helper.ClearLog();
        }

        /// <summary>
        /// 保存日志
        /// </summary>
        public void SaveLog(string fileName)
        {
            // Writes the collected log to the given file name through Helper.
            Helper.SaveLog(fileName);
        }
        #endregion
    }
}
