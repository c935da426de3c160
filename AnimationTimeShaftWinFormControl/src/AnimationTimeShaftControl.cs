/*
 * Hosts a WPF timeline editor from AnimationTimeShaftControlLib inside a Windows Forms
 * UserControl, so a WinForms form can use it like a normal control. The constructor first builds
 * the designer's ElementHost, then creates the single inner WPF control, makes it the host's child
 * and subscribes to its events; Dispose in the designer part removes those subscriptions when the
 * field is set. Each inner event is re-raised from a public event of the same name and argument
 * type, with this wrapper as sender. WPF mouse events feed the standard WinForms mouse events
 * instead. Every property and public method passes straight through to the inner instance, which
 * holds all editor state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using AnimationTimeShaftControlLib;
using AnimationTimeShaftControlLib.Events;
using System.Windows.Input;
using System.Windows.Controls;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;

namespace AnimationTimeShaftWinFormControl
{
    public partial class AnimationTimeShaftControl : System.Windows.Forms.UserControl
    {
        #region 字段
        /// <summary>
        /// The one hosted WPF control that every property, method and forwarder reads or changes.
        /// Init assigns it during construction, and Dispose in the designer part calls UnbindEvent
        /// only when it is non-null.
        /// </summary>
        private AnimationTimeShaftControlLib.AnimationTimeShaftControl currentAnimationTimeShaftControl = null;
        #endregion

        #region 事件
        /// <summary>
        /// Each public event here mirrors an inner event with the same name and argument type.
        /// Handlers get this wrapper as sender, so code can cast sender to the WinForms type. The
        /// arguments object is the same instance the inner control raised, not a copy made here, so
        /// a handler that changes it changes that object.
        /// </summary>
        public event EventHandler<FrameControlerEventArgs> AfterFrameControlerAdded;
        /// <summary>
        /// This wrapper adds no ordering of its own. Handlers run synchronously inside the inner
        /// control's raise, in whatever order the inner control raises the Before and After events.
        /// </summary>
        public event EventHandler<FrameControlerEventArgs> BeforeFrameControlerRemoved;
        /// <summary>
        /// Removal-after and move events carry FrameControlerGroupEventArgs, while add and
        /// before-removal carry FrameControlerEventArgs. That matches the inner control's
        /// signatures, which the forwarders below must keep.
        /// </summary>
        public event EventHandler<FrameControlerGroupEventArgs> AfterFrameControlerRemoved;
        public event EventHandler<FrameControlerGroupEventArgs> OnFrameControlerMove;
        public event EventHandler<FrameControlerGroupEventArgs> AfterFrameControlerMoved;
        public event EventHandler<FrameControlerGroupEventArgs> SelectedFrameControlerChanged;
        public event EventHandler<FrameControlerGroupEventArgs> FrameControlerVisibleChanged;
        /// <summary>
        /// Node events mostly carry a single NodeElementEventArgs. AfterNodeMoved and
        /// AfterNodeSelected use the group argument type instead, mirroring the inner events they
        /// forward.
        /// </summary>
        public event EventHandler<NodeElementEventArgs> AfterNodeAdded;
        public event EventHandler<NodeElementEventArgs> BeforeNodeRemoved;
        public event EventHandler<NodeElementEventArgs> AfterNodeRemoved;
        public event EventHandler<NodeElementEventArgs> OnNodeMove;
        public event EventHandler<NodeElementGroupEventArgs> AfterNodeMoved;
        public event EventHandler<NodeElementGroupEventArgs> AfterNodeSelected;
        public event EventHandler<NodeElementEventArgs> OnNodeResize;
        public event EventHandler<NodeElementEventArgs> AfterNodeResized;
        public event EventHandler<NodeElementEventArgs> OnNodeDoubleClick;
        public event EventHandler<NodeElementEventArgs> NodeNameChanged;
        /// <summary>
        /// Split and copy each have their own argument types, NodeElementSplitEventArgs and
        /// NodeElementCopyEventArgs, passed through unchanged.
        /// </summary>
        public event EventHandler<NodeElementSplitEventArgs> AfterNodeSplited;
        public event EventHandler<NodeElementCopyEventArgs> AfterNodeCopied;
        /// <summary>
        /// Sequence events all share SequenceElementEventArgs, so one handler method can serve
        /// several of them if it needs only the element data.
        /// </summary>
        public event EventHandler<SequenceElementEventArgs> AfterSequenceAdded;
        public event EventHandler<SequenceElementEventArgs> BeforeSequenceRemoved;
        public event EventHandler<SequenceElementEventArgs> AfterSequenceRemoved;
        public event EventHandler<SequenceElementEventArgs> SelectedSequenceChanged;
        public event EventHandler<SequenceElementEventArgs> SequenceNameChanged;
        public event EventHandler<SequenceElementEventArgs> SequenceVisibleChanged;
        /// <summary>
        /// Sequence group events, including the back colour change, all carry
        /// SequenceGroupElementEventArgs from the inner control.
        /// </summary>
        public event EventHandler<SequenceGroupElementEventArgs> AfterSequenceGroupAdded;
        public event EventHandler<SequenceGroupElementEventArgs> BeforeSequenceGroupRemoved;
        public event EventHandler<SequenceGroupElementEventArgs> AfterSequenceGroupRemoved;
        public event EventHandler<SequenceGroupElementEventArgs> SelectedSequenceGroupChanged;
        public event EventHandler<SequenceGroupElementEventArgs> SequenceGroupNameChanged;
        public event EventHandler<SequenceGroupElementEventArgs> SequenceGroupBackColorChanged;
        public event EventHandler<SequenceGroupElementEventArgs> SequenceGroupVisibleChanged;
        /// <summary>
        /// Player group events follow the same add, remove, select, rename and visibility set as
        /// sequence groups, with PlayerGroupElementEventArgs.
        /// </summary>
        public event EventHandler<PlayerGroupElementEventArgs> AfterPlayerGroupAdded;
        public event EventHandler<PlayerGroupElementEventArgs> BeforePlayerGroupRemoved;
        public event EventHandler<PlayerGroupElementEventArgs> AfterPlayerGroupRemoved;
        public event EventHandler<PlayerGroupElementEventArgs> SelectedPlayerGroupChanged;
        public event EventHandler<PlayerGroupElementEventArgs> PlayerGroupNameChanged;
        public event EventHandler<PlayerGroupElementEventArgs> PlayerGroupVisibleChanged;
        /// <summary>
        /// Drag enter and drop over the editor arrive as ElementDragEventArgs from the inner
        /// control. They are not WinForms drag events, so the standard DragEnter and DragDrop of
        /// this control are not raised by this path.
        /// </summary>
        public event EventHandler<ElementDragEventArgs> OnElementDragEnter;
        public event EventHandler<ElementDragEventArgs> OnElementDragDrop;
        /// <summary>
        /// These two carry plain EventArgs with no data. A handler that needs the new state must
        /// read it from the wrapper afterwards, for example TimeShaftFrame.
        /// </summary>
        public event EventHandler CanvasScaleChanged;
        public event EventHandler TimeShaftFrameChanged;
        /// <summary>
        /// These use the WPF System.Windows.Input.KeyEventArgs, so handlers see the WPF Key
        /// enumeration rather than WinForms Keys. The WinForms KeyDown and KeyUp of this control
        /// are not fed from here.
        /// </summary>
        public event EventHandler<System.Windows.Input.KeyEventArgs> OnEditorKeyDown;
        public event EventHandler<System.Windows.Input.KeyEventArgs> OnEditorKeyUp;
        /// <summary>
        /// Raised when the inner control reports its editor as loaded. Plain EventArgs pass through
        /// unchanged.
        /// </summary>
        public event EventHandler OnEditorLoaded;
        /// <summary>
        /// The argument is the WPF System.Windows.Controls.ScrollChangedEventArgs, which the using
        /// directive for System.Windows.Controls makes available under its short name.
        /// </summary>
        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;
        #endregion

        #region 构造函数
        /// <summary>
        /// The steps must run in this order. InitializeComponent creates elementHost, and Init then
        /// writes to elementHost.Child. Calling Init first would dereference a null host.
        /// </summary>
        public AnimationTimeShaftControl()
        {
            this.InitializeComponent();
            // After this returns, the inner control exists and all forwarders are subscribed, so
            // properties and methods can be used right away.
            Init();
        }
        #endregion

        #region 属性
        /// <summary>
        /// The type is spelled out with its namespace because the designer part also uses
        /// System.Windows.Forms.AutoScaleMode for the form's own scaling. The two are different
        /// enumerations and must not be mixed.
        /// </summary>
        public AnimationTimeShaftControlLib.Utils.AutoScaleMode CanvasAutoScaleMode
        {
            get
            {
                return currentAnimationTimeShaftControl.CanvasAutoScaleMode;
            }
            set
            {
                currentAnimationTimeShaftControl.CanvasAutoScaleMode = value;
            }
        }

        /// <summary>
        /// The selection flags have no setter. Selection is changed through the Select... methods
        /// below, and these only report what the inner control currently holds.
        /// </summary>
        public bool FrameControlerSelected
        {
            get
            {
                return currentAnimationTimeShaftControl.FrameControlerSelected;
            }
        }

        public bool NodeSelected
        {
            get
            {
                return currentAnimationTimeShaftControl.NodeSelected;
            }
        }

        public bool SequenceSelected
        {
            get
            {
                return currentAnimationTimeShaftControl.SequenceSelected;
            }
        }

        public bool SequenceGroupSelected
        {
            get
            {
                // The inner member is named SequenceGroupSelecetd. This property exposes it under
                // the spelling its sibling properties use, and the read must keep the inner name
                // as it stands.
                return currentAnimationTimeShaftControl.SequenceGroupSelecetd;
            }
        }

        /// <summary>
        /// Get and set pass straight to the inner control. Whether a change raises
        /// FrameControlerVisibleChanged is decided there, not here.
        /// </summary>
        public bool FrameControlerVisible
        {
            get
            {
                return currentAnimationTimeShaftControl.FrameControlerVisible;
            }
            set
            {
                currentAnimationTimeShaftControl.FrameControlerVisible = value;
            }
        }

        /// <summary>
        /// No range check is done in this wrapper. Any bound on the frame count, or how it
        /// interacts with TimeShaftFrame, lives in the inner control.
        /// </summary>
        public int MaxFrame
        {
            get
            {
                return currentAnimationTimeShaftControl.MaxFrame;
            }
            set
            {
                currentAnimationTimeShaftControl.MaxFrame = value;
            }
        }

        /// <summary>
        /// Read-only. It reports the frame the inner control last recorded as selected.
        /// </summary>
        public int LastSelectedFrame
        {
            get
            {
                return currentAnimationTimeShaftControl.LastSelectedFrame;
            }
        }

        /// <summary>
        /// Written on one line but works like the others: a plain pass-through of a double to and
        /// from the inner control.
        /// </summary>
        public double VerticalScrollOffset
        {
            get { return currentAnimationTimeShaftControl.VerticalScrollOffset; }
            set { currentAnimationTimeShaftControl.VerticalScrollOffset = value; }
        }

        /// <summary>
        /// Forwarded as is. The wrapper does not start or stop playback when this changes;
        /// BeginAnimation and StopAnimation do that.
        /// </summary>
        public int AnimationInterval
        {
            get
            {
                return currentAnimationTimeShaftControl.AnimationInterval;
            }
            set
            {
                currentAnimationTimeShaftControl.AnimationInterval = value;
            }
        }

        /// <summary>
        /// Setting this writes the frame directly. UpdateCurrentFrame below also takes an
        /// autoScroll flag, so callers who want the view to follow the frame may prefer that call.
        /// </summary>
        public int TimeShaftFrame
        {
            get
            {
                return currentAnimationTimeShaftControl.TimeShaftFrame;
            }
            set
            {
                currentAnimationTimeShaftControl.TimeShaftFrame = value;
            }
        }

        /// <summary>
        /// The boolean Can... properties below turn editing behaviours of the inner control on or
        /// off. The wrapper keeps no copy of the values, so reading always returns the inner state.
        /// </summary>
        public bool CanExpandSequence
        {
            get
            {
                return currentAnimationTimeShaftControl.CanExpandSequence;
            }
            set
            {
                currentAnimationTimeShaftControl.CanExpandSequence = value;
            }
        }

        public bool CanAutoAdjustSequence
        {
            get
            {
                return currentAnimationTimeShaftControl.CanAutoAdjustSequence;
            }
            set
            {
                currentAnimationTimeShaftControl.CanAutoAdjustSequence = value;
            }
        }

        public bool CanCopyNode
        {
            get
            {
                return currentAnimationTimeShaftControl.CanCopyNode;
            }
            set
            {
                currentAnimationTimeShaftControl.CanCopyNode = value;
            }
        }

        /// <summary>
        /// Another pass-through switch, read and written on the inner control only.
        /// </summary>
        public bool LockFrameControlerOnResize
        {
            get
            {
                return currentAnimationTimeShaftControl.LockFrameControlerOnResize;
            }
            set
            {
                currentAnimationTimeShaftControl.LockFrameControlerOnResize = value;
            }
        }

        /// <summary>
        /// Gives callers the inner WPF control itself, for members this wrapper does not mirror.
        /// Events subscribed on it directly arrive with the WPF control as sender, not this
        /// wrapper.
        /// </summary>
        public AnimationTimeShaftControlLib.AnimationTimeShaftControl CurrentAnimationTimeShaftControl
        {
            get
            {
                return currentAnimationTimeShaftControl;
            }
        }
        #endregion

        #region 操作函数
        /// <summary>
        /// Called once, from the constructor. Calling it again would replace the hosted control and
        /// bind a second set of handlers while the first control's handlers stay bound.
        /// </summary>
        private void Init()
        {
            currentAnimationTimeShaftControl = new AnimationTimeShaftControlLib.AnimationTimeShaftControl();
            // Making the WPF control the host's child puts it on screen. The designer docks
            // elementHost to fill, so it covers the whole UserControl.
            this.elementHost.Child = currentAnimationTimeShaftControl;

            // Binding after creation is required because every += in BindEvent dereferences the
            // field.
            BindEvent();
        }

        /// <summary>
        /// Subscribes one forwarder to each inner event. Every += here must have a matching -= in
        /// UnbindEvent, or Dispose leaves the inner control holding delegates that point back at
        /// this wrapper.
        /// </summary>
        private void BindEvent()
        {
            currentAnimationTimeShaftControl.AfterFrameControlerAdded += animationTimeShaftControl_AfterFrameControlerAdded;
            currentAnimationTimeShaftControl.BeforeFrameControlerRemoved += animationTimeShaftControl_BeforeFrameControlerRemoved;
            currentAnimationTimeShaftControl.AfterFrameControlerRemoved += animationTimeShaftControl_AfterFrameControlerRemoved;
            currentAnimationTimeShaftControl.OnFrameControlerMove += animationTimeShaftControl_OnFrameControlerMove;
            currentAnimationTimeShaftControl.AfterFrameControlerMoved += animationTimeShaftControl_AfterFrameControlerMoved;
            currentAnimationTimeShaftControl.SelectedFrameControlerChanged += animationTimeShaftControl_SelectedFrameControlerChanged;
            currentAnimationTimeShaftControl.FrameControlerVisibleChanged += animationTimeShaftControl_FrameControlerVisibleChanged;
            currentAnimationTimeShaftControl.AfterNodeAdded += animationTimeShaftControl_AfterNodeAdded;
            currentAnimationTimeShaftControl.BeforeNodeRemoved += animationTimeShaftControl_BeforeNodeRemoved;
            currentAnimationTimeShaftControl.AfterNodeRemoved += animationTimeShaftControl_AfterNodeRemoved;
            currentAnimationTimeShaftControl.OnNodeMove += animationTimeShaftControl_OnNodeMove;
            currentAnimationTimeShaftControl.AfterNodeMoved += animationTimeShaftControl_AfterNodeMoved;
            currentAnimationTimeShaftControl.AfterNodeSelected += animationTimeShaftControl_AfterNodeSelected;
            currentAnimationTimeShaftControl.OnNodeResize += animationTimeShaftControl_OnNodeResize;
            currentAnimationTimeShaftControl.AfterNodeResized += animationTimeShaftControl_AfterNodeResized;
            currentAnimationTimeShaftControl.OnNodeDoubleClick += animationTimeShaftControl_OnNodeDoubleClick;
            currentAnimationTimeShaftControl.NodeNameChanged += animationTimeShaftControl_NodeNameChanged;
            currentAnimationTimeShaftControl.AfterNodeSplited += animationTimeShaftControl_AfterNodeSplited;
            currentAnimationTimeShaftControl.AfterNodeCopied += animationTimeShaftControl_AfterNodeCopied;
            currentAnimationTimeShaftControl.AfterSequenceAdded += animationTimeShaftControl_AfterSequenceAdded;
            currentAnimationTimeShaftControl.BeforeSequenceRemoved += animationTimeShaftControl_BeforeSequenceRemoved;
            currentAnimationTimeShaftControl.AfterSequenceRemoved += animationTimeShaftControl_AfterSequenceRemoved;
            currentAnimationTimeShaftControl.SelectedSequenceChanged += animationTimeShaftControl_SelectedSequenceChanged;
            currentAnimationTimeShaftControl.SequenceNameChanged += animationTimeShaftControl_SequenceNameChanged;
            currentAnimationTimeShaftControl.SequenceVisibleChanged += animationTimeShaftControl_SequenceVisibleChanged;
            currentAnimationTimeShaftControl.AfterSequenceGroupAdded += animationTimeShaftControl_AfterSequenceGroupAdded;
            currentAnimationTimeShaftControl.BeforeSequenceGroupRemoved += animationTimeShaftControl_BeforeSequenceGroupRemoved;
            currentAnimationTimeShaftControl.AfterSequenceGroupRemoved += animationTimeShaftControl_AfterSequenceGroupRemoved;
            currentAnimationTimeShaftControl.SelectedSequenceGroupChanged += animationTimeShaftControl_SelectedSequenceGroupChanged;
            currentAnimationTimeShaftControl.SequenceGroupNameChanged += animationTimeShaftControl_SequenceGroupNameChanged;
            currentAnimationTimeShaftControl.SequenceGroupBackColorChanged += animationTimeShaftControl_SequenceGroupBackColorChanged;
            currentAnimationTimeShaftControl.SequenceGroupVisibleChanged += animationTimeShaftControl_SequenceGroupVisibleChanged;
            currentAnimationTimeShaftControl.AfterPlayerGroupAdded += animationTimeShaftControl_AfterPlayerGroupAdded;
            currentAnimationTimeShaftControl.BeforePlayerGroupRemoved += animationTimeShaftControl_BeforePlayerGroupRemoved;
            currentAnimationTimeShaftControl.AfterPlayerGroupRemoved += animationTimeShaftControl_AfterPlayerGroupRemoved;
            currentAnimationTimeShaftControl.SelectedPlayerGroupChanged += animationTimeShaftControl_SelectedPlayerGroupChanged;
            currentAnimationTimeShaftControl.PlayerGroupNameChanged += animationTimeShaftControl_PlayerGroupNameChanged;
            currentAnimationTimeShaftControl.PlayerGroupVisibleChanged += animationTimeShaftControl_PlayerGroupVisibleChanged;
            currentAnimationTimeShaftControl.OnElementDragEnter += animationTimeShaftControl_OnElementDragEnter;
            currentAnimationTimeShaftControl.OnElementDragDrop += animationTimeShaftControl_OnElementDragDrop;
            currentAnimationTimeShaftControl.CanvasScaleChanged += animationTimeShaftControl_CanvasScaleChanged;
            currentAnimationTimeShaftControl.TimeShaftFrameChanged += animationTimeShaftControl_TimeShaftFrameChanged;
            currentAnimationTimeShaftControl.OnEditorKeyDown += animationTimeShaftControl_OnEditorKeyDown;
            currentAnimationTimeShaftControl.OnEditorKeyUp += animationTimeShaftControl_OnEditorKeyUp;
            currentAnimationTimeShaftControl.OnEditorLoaded += animationTimeShaftControl_OnEditorLoaded;
            currentAnimationTimeShaftControl.ScrollChanged += animationTimeShaftControl_ScrollChanged;
            // These four are WPF UIElement mouse events, not custom ones. Their handlers call the
            // WinForms On... methods, so WinForms consumers subscribe to this control's standard
            // MouseEnter, MouseLeave, MouseDown and MouseUp.
            currentAnimationTimeShaftControl.MouseEnter += animationTimeShaftControl_MouseEnter;
            currentAnimationTimeShaftControl.MouseLeave += animationTimeShaftControl_MouseLeave;
            currentAnimationTimeShaftControl.MouseDown += animationTimeShaftControl_MouseDown;
            currentAnimationTimeShaftControl.MouseUp += animationTimeShaftControl_MouseUp;
        }

        /// <summary>
        /// Mirrors BindEvent line for line, in a slightly different order. The order does not
        /// matter for removal; what matters is that each event and handler pair subscribed there is
        /// removed here.
        /// </summary>
        private void UnbindEvent()
        {
            currentAnimationTimeShaftControl.AfterFrameControlerAdded -= animationTimeShaftControl_AfterFrameControlerAdded;
            currentAnimationTimeShaftControl.BeforeFrameControlerRemoved -= animationTimeShaftControl_BeforeFrameControlerRemoved;
            currentAnimationTimeShaftControl.AfterFrameControlerRemoved -= animationTimeShaftControl_AfterFrameControlerRemoved;
            currentAnimationTimeShaftControl.OnFrameControlerMove -= animationTimeShaftControl_OnFrameControlerMove;
            currentAnimationTimeShaftControl.AfterFrameControlerMoved -= animationTimeShaftControl_AfterFrameControlerMoved;
            currentAnimationTimeShaftControl.SelectedFrameControlerChanged -= animationTimeShaftControl_SelectedFrameControlerChanged;
            currentAnimationTimeShaftControl.FrameControlerVisibleChanged -= animationTimeShaftControl_FrameControlerVisibleChanged;
            currentAnimationTimeShaftControl.AfterNodeAdded -= animationTimeShaftControl_AfterNodeAdded;
            currentAnimationTimeShaftControl.AfterNodeRemoved -= animationTimeShaftControl_AfterNodeRemoved;
            currentAnimationTimeShaftControl.OnNodeMove -= animationTimeShaftControl_OnNodeMove;
            currentAnimationTimeShaftControl.BeforeNodeRemoved -= animationTimeShaftControl_BeforeNodeRemoved;
            currentAnimationTimeShaftControl.AfterNodeMoved -= animationTimeShaftControl_AfterNodeMoved;
            currentAnimationTimeShaftControl.AfterNodeSelected -= animationTimeShaftControl_AfterNodeSelected;
            currentAnimationTimeShaftControl.OnNodeResize -= animationTimeShaftControl_OnNodeResize;
            currentAnimationTimeShaftControl.AfterNodeResized -= animationTimeShaftControl_AfterNodeResized;
            currentAnimationTimeShaftControl.OnNodeDoubleClick -= animationTimeShaftControl_OnNodeDoubleClick;
            currentAnimationTimeShaftControl.NodeNameChanged -= animationTimeShaftControl_NodeNameChanged;
            currentAnimationTimeShaftControl.AfterNodeSplited -= animationTimeShaftControl_AfterNodeSplited;
            currentAnimationTimeShaftControl.AfterNodeCopied -= animationTimeShaftControl_AfterNodeCopied;
            currentAnimationTimeShaftControl.AfterSequenceAdded -= animationTimeShaftControl_AfterSequenceAdded;
            currentAnimationTimeShaftControl.BeforeSequenceRemoved -= animationTimeShaftControl_BeforeSequenceRemoved;
            currentAnimationTimeShaftControl.AfterSequenceRemoved -= animationTimeShaftControl_AfterSequenceRemoved;
            currentAnimationTimeShaftControl.SelectedSequenceChanged -= animationTimeShaftControl_SelectedSequenceChanged;
            currentAnimationTimeShaftControl.SequenceNameChanged -= animationTimeShaftControl_SequenceNameChanged;
            currentAnimationTimeShaftControl.SequenceVisibleChanged -= animationTimeShaftControl_SequenceVisibleChanged;
            currentAnimationTimeShaftControl.AfterSequenceGroupAdded -= animationTimeShaftControl_AfterSequenceGroupAdded;
            currentAnimationTimeShaftControl.BeforeSequenceGroupRemoved -= animationTimeShaftControl_BeforeSequenceGroupRemoved;
            currentAnimationTimeShaftControl.AfterSequenceGroupRemoved -= animationTimeShaftControl_AfterSequenceGroupRemoved;
            currentAnimationTimeShaftControl.SelectedSequenceGroupChanged -= animationTimeShaftControl_SelectedSequenceGroupChanged;
            currentAnimationTimeShaftControl.SequenceGroupNameChanged -= animationTimeShaftControl_SequenceGroupNameChanged;
            currentAnimationTimeShaftControl.SequenceGroupBackColorChanged -= animationTimeShaftControl_SequenceGroupBackColorChanged;
            currentAnimationTimeShaftControl.SequenceGroupVisibleChanged -= animationTimeShaftControl_SequenceGroupVisibleChanged;
            currentAnimationTimeShaftControl.AfterPlayerGroupAdded -= animationTimeShaftControl_AfterPlayerGroupAdded;
            currentAnimationTimeShaftControl.BeforePlayerGroupRemoved -= animationTimeShaftControl_BeforePlayerGroupRemoved;
            currentAnimationTimeShaftControl.AfterPlayerGroupRemoved -= animationTimeShaftControl_AfterPlayerGroupRemoved;
            currentAnimationTimeShaftControl.SelectedPlayerGroupChanged -= animationTimeShaftControl_SelectedPlayerGroupChanged;
            currentAnimationTimeShaftControl.PlayerGroupNameChanged -= animationTimeShaftControl_PlayerGroupNameChanged;
            currentAnimationTimeShaftControl.PlayerGroupVisibleChanged -= animationTimeShaftControl_PlayerGroupVisibleChanged;
            currentAnimationTimeShaftControl.OnElementDragEnter -= animationTimeShaftControl_OnElementDragEnter;
            currentAnimationTimeShaftControl.OnElementDragDrop -= animationTimeShaftControl_OnElementDragDrop;
            currentAnimationTimeShaftControl.CanvasScaleChanged -= animationTimeShaftControl_CanvasScaleChanged;
            currentAnimationTimeShaftControl.TimeShaftFrameChanged -= animationTimeShaftControl_TimeShaftFrameChanged;
            currentAnimationTimeShaftControl.OnEditorKeyDown -= animationTimeShaftControl_OnEditorKeyDown;
            currentAnimationTimeShaftControl.OnEditorKeyUp -= animationTimeShaftControl_OnEditorKeyUp;
            currentAnimationTimeShaftControl.OnEditorLoaded -= animationTimeShaftControl_OnEditorLoaded;
            currentAnimationTimeShaftControl.ScrollChanged -= animationTimeShaftControl_ScrollChanged;
            currentAnimationTimeShaftControl.MouseEnter -= animationTimeShaftControl_MouseEnter;
            currentAnimationTimeShaftControl.MouseLeave -= animationTimeShaftControl_MouseLeave;
            // Mouse handlers are removed as well, since they were added in BindEvent.
            currentAnimationTimeShaftControl.MouseDown -= animationTimeShaftControl_MouseDown;
            currentAnimationTimeShaftControl.MouseUp -= animationTimeShaftControl_MouseUp;
        }

        /// <summary>
        /// Every forwarder below follows this pattern. It checks for subscribers first, because
        /// invoking an event field with no handlers means calling a null delegate and would throw
        /// NullReferenceException.
        /// </summary>
        private void animationTimeShaftControl_AfterFrameControlerAdded(object sender, FrameControlerEventArgs e)
        {
            if (AfterFrameControlerAdded != null)
            {
                // The inner control's sender is dropped and this wrapper is passed instead, while
                // e goes on unchanged.
                AfterFrameControlerAdded(this, e);
            }
        }

        private void animationTimeShaftControl_BeforeFrameControlerRemoved(object sender, FrameControlerEventArgs e)
        {
            if (BeforeFrameControlerRemoved != null)
            {
                BeforeFrameControlerRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_AfterFrameControlerRemoved(object sender, FrameControlerGroupEventArgs e)
        {
            if (AfterFrameControlerRemoved != null)
            {
                AfterFrameControlerRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_OnFrameControlerMove(object sender, FrameControlerGroupEventArgs e)
        {
            if (OnFrameControlerMove != null)
            {
                OnFrameControlerMove(this, e);
            }
        }

        private void animationTimeShaftControl_AfterFrameControlerMoved(object sender, FrameControlerGroupEventArgs e)
        {
            if (AfterFrameControlerMoved != null)
            {
                AfterFrameControlerMoved(this, e);
            }
        }

        private void animationTimeShaftControl_SelectedFrameControlerChanged(object sender, FrameControlerGroupEventArgs e)
        {
            if (SelectedFrameControlerChanged != null)
            {
                SelectedFrameControlerChanged(this, e);
            }
        }

        private void animationTimeShaftControl_FrameControlerVisibleChanged(object sender, FrameControlerGroupEventArgs e)
        {
            if (FrameControlerVisibleChanged != null)
            {
                FrameControlerVisibleChanged(this, e);
            }
        }

        /// <summary>
        /// The same null check and re-raise as the frame controller forwarders, for the node
        /// events.
        /// </summary>
        private void animationTimeShaftControl_AfterNodeAdded(object sender, NodeElementEventArgs e)
        {
            if (AfterNodeAdded != null)
            {
                AfterNodeAdded(this, e);
            }
        }

        private void animationTimeShaftControl_BeforeNodeRemoved(object sender, NodeElementEventArgs e)
        {
            if (BeforeNodeRemoved != null)
            {
                BeforeNodeRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_AfterNodeRemoved(object sender, NodeElementEventArgs e)
        {
            if (AfterNodeRemoved != null)
            {
                AfterNodeRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_OnNodeMove(object sender, NodeElementEventArgs e)
        {
            if (OnNodeMove != null)
            {
                OnNodeMove(this, e);
            }
        }
        /// <summary>
        /// Handles a group argument type, unlike the neighbouring single-node forwarders. The
        /// signature must match the inner AfterNodeMoved for the += in BindEvent to compile.
        /// </summary>
        private void animationTimeShaftControl_AfterNodeMoved(object sender, NodeElementGroupEventArgs e)
        {
            if (AfterNodeMoved != null)
            {
                AfterNodeMoved(this, e);
            }
        }

        private void animationTimeShaftControl_AfterNodeSelected(object sender, NodeElementGroupEventArgs e)
        {
            if (AfterNodeSelected != null)
            {
                AfterNodeSelected(this, e);
            }
        }

        private void animationTimeShaftControl_OnNodeResize(object sender, NodeElementEventArgs e)
        {
            if (OnNodeResize != null)
            {
                OnNodeResize(this, e);
            }
        }

        private void animationTimeShaftControl_AfterNodeResized(object sender, NodeElementEventArgs e)
        {
            if (AfterNodeResized != null)
            {
                AfterNodeResized(this, e);
            }
        }

        private void animationTimeShaftControl_OnNodeDoubleClick(object sender, NodeElementEventArgs e)
        {
            if (OnNodeDoubleClick != null)
            {
                OnNodeDoubleClick(this, e);
            }
        }

        private void animationTimeShaftControl_NodeNameChanged(object sender, NodeElementEventArgs e)
        {
            if (NodeNameChanged != null)
            {
                NodeNameChanged(this, e);
            }
        }

        /// <summary>
        /// Split and copy forwarders pass their specific argument types through. Consumers receive
        /// them without change.
        /// </summary>
        private void animationTimeShaftControl_AfterNodeSplited(object sender, NodeElementSplitEventArgs e)
        {
            if (AfterNodeSplited != null)
            {
                AfterNodeSplited(this, e);
            }
        }

        private void animationTimeShaftControl_AfterNodeCopied(object sender, NodeElementCopyEventArgs e)
        {
            if (AfterNodeCopied != null)
            {
                AfterNodeCopied(this, e);
            }
        }

        /// <summary>
        /// Drag forwarders sit between the node and sequence forwarders, but they behave the same
        /// way.
        /// </summary>
        private void animationTimeShaftControl_OnElementDragEnter(object sender, ElementDragEventArgs e)
        {
            if (OnElementDragEnter != null)
            {
                OnElementDragEnter(this, e);
            }
        }

        private void animationTimeShaftControl_OnElementDragDrop(object sender, ElementDragEventArgs e)
        {
            if (OnElementDragDrop != null)
            {
                OnElementDragDrop(this, e);
            }
        }

        private void animationTimeShaftControl_AfterSequenceAdded(object sender, SequenceElementEventArgs e)
        {
            if (AfterSequenceAdded != null)
            {
                AfterSequenceAdded(this, e);
            }
        }

        private void animationTimeShaftControl_BeforeSequenceRemoved(object sender, SequenceElementEventArgs e)
        {
            if (BeforeSequenceRemoved != null)
            {
                BeforeSequenceRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_AfterSequenceRemoved(object sender, SequenceElementEventArgs e)
        {
            if (AfterSequenceRemoved != null)
            {
                AfterSequenceRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_SelectedSequenceChanged(object sender, SequenceElementEventArgs e)
        {
            if (SelectedSequenceChanged != null)
            {
                SelectedSequenceChanged(this, e);
            }
        }

        private void animationTimeShaftControl_SequenceNameChanged(object sender, SequenceElementEventArgs e)
        {
            if (SequenceNameChanged != null)
            {
                SequenceNameChanged(this, e);
            }
        }
        private void animationTimeShaftControl_SequenceVisibleChanged(object sender, SequenceElementEventArgs e)
        {
            if (SequenceVisibleChanged != null)
            {
                SequenceVisibleChanged(this, e);
            }
        }

        private void animationTimeShaftControl_AfterSequenceGroupAdded(object sender, SequenceGroupElementEventArgs e)
        {
            if (AfterSequenceGroupAdded != null)
            {
                AfterSequenceGroupAdded(this, e);
            }
        }

        private void animationTimeShaftControl_BeforeSequenceGroupRemoved(object sender, SequenceGroupElementEventArgs e)
        {
            if (BeforeSequenceGroupRemoved != null)
            {
                BeforeSequenceGroupRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_AfterSequenceGroupRemoved(object sender, SequenceGroupElementEventArgs e)
        {
            if (AfterSequenceGroupRemoved != null)
            {
                AfterSequenceGroupRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_SelectedSequenceGroupChanged(object sender, SequenceGroupElementEventArgs e)
        {
            if (SelectedSequenceGroupChanged != null)
            {
                SelectedSequenceGroupChanged(this, e);
            }
        }

        /// <summary>
        /// Canvas scale and time shaft frame changes carry plain EventArgs. The same e object is
        /// passed on.
        /// </summary>
        private void animationTimeShaftControl_CanvasScaleChanged(object sender, EventArgs e)
        {
            if (CanvasScaleChanged != null)
            {
                CanvasScaleChanged(this, e);
            }
        }

        private void animationTimeShaftControl_TimeShaftFrameChanged(object sender, EventArgs e)
        {
            if (TimeShaftFrameChanged != null)
            {
                TimeShaftFrameChanged(this, e);
            }
        }

        private void animationTimeShaftControl_SequenceGroupNameChanged(object sender, SequenceGroupElementEventArgs e)
        {
            if (SequenceGroupNameChanged != null)
            {
                SequenceGroupNameChanged(this, e);
            }
        }

        private void animationTimeShaftControl_SequenceGroupBackColorChanged(object sender, SequenceGroupElementEventArgs e)
        {
            if (SequenceGroupBackColorChanged != null)
            {
                SequenceGroupBackColorChanged(this, e);
            }
        }

        private void animationTimeShaftControl_SequenceGroupVisibleChanged(object sender, SequenceGroupElementEventArgs e)
        {
            if (SequenceGroupVisibleChanged != null)
            {
                SequenceGroupVisibleChanged(this, e);
            }
        }

        private void animationTimeShaftControl_AfterPlayerGroupAdded(object sender, PlayerGroupElementEventArgs e)
        {
            if (AfterPlayerGroupAdded != null)
            {
                AfterPlayerGroupAdded(this, e);
            }
        }

        private void animationTimeShaftControl_BeforePlayerGroupRemoved(object sender, PlayerGroupElementEventArgs e)
        {
            if (BeforePlayerGroupRemoved != null)
            {
                BeforePlayerGroupRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_AfterPlayerGroupRemoved(object sender, PlayerGroupElementEventArgs e)
        {
            if (AfterPlayerGroupRemoved != null)
            {
                AfterPlayerGroupRemoved(this, e);
            }
        }

        private void animationTimeShaftControl_SelectedPlayerGroupChanged(object sender, PlayerGroupElementEventArgs e)
        {
            if (SelectedPlayerGroupChanged != null)
            {
                SelectedPlayerGroupChanged(this, e);
            }
        }

        private void animationTimeShaftControl_PlayerGroupNameChanged(object sender, PlayerGroupElementEventArgs e)
        {
            if (PlayerGroupNameChanged != null)
            {
                PlayerGroupNameChanged(this, e);
            }
        }

        private void animationTimeShaftControl_PlayerGroupVisibleChanged(object sender, PlayerGroupElementEventArgs e)
        {
            if (PlayerGroupVisibleChanged != null)
            {
                PlayerGroupVisibleChanged(this, e);
            }
        }

        /// <summary>
        /// Key forwarders pass the WPF key arguments as they are, so setting Handled on them acts
        /// on the same object the inner control raised.
        /// </summary>
        private void animationTimeShaftControl_OnEditorKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (OnEditorKeyDown != null)
            {
                OnEditorKeyDown(this, e);
            }
        }

        private void animationTimeShaftControl_OnEditorKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (OnEditorKeyUp != null)
            {
                OnEditorKeyUp(this, e);
            }
        }

        private void animationTimeShaftControl_OnEditorLoaded(object sender, EventArgs e)
        {
            if (OnEditorLoaded != null)
            {
                OnEditorLoaded(this, e);
            }
        }

        /// <summary>
        /// Passes the WPF scroll arguments unchanged. Offsets can be read from them or from
        /// VerticalScrollOffset.
        /// </summary>
        private void animationTimeShaftControl_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (ScrollChanged != null)
            {
                ScrollChanged(this, e);
            }
        }

        /// <summary>
        /// WPF's mouse enter arguments derive from System.EventArgs, so they can go directly to the
        /// WinForms OnMouseEnter. That call raises this control's MouseEnter event.
        /// </summary>
        private void animationTimeShaftControl_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void animationTimeShaftControl_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        /// <summary>
        /// WPF button arguments cannot be passed to OnMouseDown directly, so they are first
        /// converted to WinForms MouseEventArgs.
        /// </summary>
        private void animationTimeShaftControl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Forms.MouseEventArgs args = MouseButtonEventArgs2MouseEventArgs(e);
            OnMouseDown(args);
        }

        private void animationTimeShaftControl_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Forms.MouseEventArgs args = MouseButtonEventArgs2MouseEventArgs(e);
            OnMouseUp(args);
        }

        /// <summary>
        /// Returns the int from the inner control's add call. The new group is placed under the
        /// player group whose ID is passed in.
        /// </summary>
        public int AddSequenceGroupElement(int playerGroupID)
        {
            return currentAnimationTimeShaftControl.AddSequenceGroupElement(playerGroupID);
        }

        public void RemoveSequenceGroupElement(int id)
        {
            currentAnimationTimeShaftControl.RemoveSequenceGroupElement(id);
        }

        /// <summary>
        /// Two overloads share this name. This one takes an ID and returns one element; the one
        /// below takes a FindSequenceGroupElement delegate and returns a list.
        /// </summary>
        public SequenceGroupElement GetSequenceGroupElement(int id)
        {
            return currentAnimationTimeShaftControl.GetSequenceGroupElement(id);
        }

        public SequenceGroupElement GetSelectedSequenceGroupElement()
        {
            return currentAnimationTimeShaftControl.GetSelectedSequenceGroupElement();
        }

        public void SelectSequenceGroupElement(int id)
        {
            currentAnimationTimeShaftControl.SelectSequenceGroupElement(id);
        }

        /// <summary>
        /// The delegate is handed to the inner control, which decides how it selects elements. The
        /// result list comes back unchanged.
        /// </summary>
        public List<SequenceGroupElement> GetSequenceGroupElement(FindSequenceGroupElement findSequenceGroupElement)
        {
            return currentAnimationTimeShaftControl.GetSequenceGroupElement(findSequenceGroupElement);
        }

        /// <summary>
        /// Takes a sequence group ID and a type ID and returns the inner control's int result.
        /// </summary>
        public int AddSequenceElement(int sequenceGroupID, int typeID)
        {
            return currentAnimationTimeShaftControl.AddSequenceElement(sequenceGroupID, typeID);
        }

        public void RemoveSequenceElement(int id)
        {
            currentAnimationTimeShaftControl.RemoveSequenceElement(id);
        }

        public SequenceElement GetSequenceElement(int id)
        {
            return currentAnimationTimeShaftControl.GetSequenceElement(id);
        }

        public SequenceElement GetSelectedSequenceElement()
        {
            return currentAnimationTimeShaftControl.GetSelectedSequenceElement();
        }

        public void SelectSequenceElement(int id)
        {
            currentAnimationTimeShaftControl.SelectSequenceElement(id);
        }

        /// <summary>
        /// Overloaded. This form takes a sequence group ID and a type ID; the next one takes only a
        /// sequence ID. Both return the inner control's int result.
        /// </summary>
        public int AddNodeElement(int sequenceGroupID, int typeID)
        {
            return currentAnimationTimeShaftControl.AddNodeElement(sequenceGroupID, typeID);
        }

        public int AddNodeElement(int sequenceID)
        {
            return currentAnimationTimeShaftControl.AddNodeElement(sequenceID);
        }

        public void RemoveNodeElement(int id)
        {
            currentAnimationTimeShaftControl.RemoveNodeElement(id);
        }

        public NodeElement GetNodeElement(int id)
        {
            return currentAnimationTimeShaftControl.GetNodeElement(id);
        }

        /// <summary>
        /// Returns the inner control's list of the currently selected nodes. Node selection can
        /// cover several elements, unlike sequences and sequence groups, which expose a single
        /// selected element.
        /// </summary>
        public List<NodeElement> GetSelectedNodeElementGroup()
        {
            return currentAnimationTimeShaftControl.GetSelectedNodeElementGroup();
        }

        public void SelectNodeElement(int id)
        {
            currentAnimationTimeShaftControl.SelectNodeElement(id);
        }

        public void ClearSelectedNodeElementGroup()
        {
            currentAnimationTimeShaftControl.ClearSelectedNodeElementGroup();
        }

        /// <summary>
        /// Acts on whatever frame controller selection the inner control holds. There is no ID
        /// parameter.
        /// </summary>
        public void RemoveSelectedFrameControler()
        {
            currentAnimationTimeShaftControl.RemoveSelectedFrameControler();
        }

        /// <summary>
        /// Overloaded: a single frame here, or a list of frames in the next method, both forwarded
        /// to the matching inner overload.
        /// </summary>
        public void SelectFrameControlerByFrame(int frame)
        {
            currentAnimationTimeShaftControl.SelectFrameControlerByFrame(frame);
        }

        public void SelectFrameControlerByFrame(List<int> frameGroup)
        {
            currentAnimationTimeShaftControl.SelectFrameControlerByFrame(frameGroup);
        }

        /// <summary>
        /// Takes no arguments and returns the inner control's int result for the new player group.
        /// </summary>
        public int AddPlayerGroupElement()
        {
            return currentAnimationTimeShaftControl.AddPlayerGroupElement();
        }

        public void RemovePlayerGroupElement(int id)
        {
            currentAnimationTimeShaftControl.RemovePlayerGroupElement(id);
        }

        public PlayerGroupElement GetPlayerGroupElement(int id)
        {
            return currentAnimationTimeShaftControl.GetPlayerGroupElement(id);
        }

        /// <summary>
        /// Clears player groups through the inner control. Any resulting remove events reach
        /// consumers through the forwarders above.
        /// </summary>
        public void ClearPlayerGroupElement()
        {
            currentAnimationTimeShaftControl.ClearPlayerGroupElement();
        }

        public void SelectPlayerGroupElement(int playerGroupID)
        {
            currentAnimationTimeShaftControl.SelectPlayerGroupElement(playerGroupID);
        }

        /// <summary>
        /// Three overloads, one each for nodes, sequences and sequence groups. Overload resolution
        /// picks the one matching the argument's static type.
        /// </summary>
        public void ScrollToElement(NodeElement nodeElement)
        {
            currentAnimationTimeShaftControl.ScrollToElement(nodeElement);
        }

        public void ScrollToElement(SequenceElement sequenceElement)
        {
            currentAnimationTimeShaftControl.ScrollToElement(sequenceElement);
        }

        public void ScrollToElement(SequenceGroupElement sequenceGroupElement)
        {
            currentAnimationTimeShaftControl.ScrollToElement(sequenceGroupElement);
        }

        /// <summary>
        /// The three out values have the same names and types as the parameters of
        /// UpdateHorizontalScroll. A caller can read them here and write them back, or pass them to
        /// another instance, to copy the horizontal view.
        /// </summary>
        public void GetHorizontalScrollInfo(out double zeroFrameLogicalOffset, out double xScale, out double xValueQuotiety)
        {
            currentAnimationTimeShaftControl.GetHorizontalScrollInfo(out zeroFrameLogicalOffset, out xScale, out xValueQuotiety);
        }

        public void UpdateHorizontalScroll(double zeroFrameLogicalOffset, double xScale, double xValueQuotiety)
        {
            currentAnimationTimeShaftControl.UpdateHorizontalScroll(zeroFrameLogicalOffset, xScale, xValueQuotiety);
        }

        /// <summary>
        /// Zoom is done by the inner control. A resulting CanvasScaleChanged reaches consumers
        /// through its forwarder.
        /// </summary>
        public void ZoomIn()
        {
            currentAnimationTimeShaftControl.ZoomIn();
        }

        public void ZoomOut()
        {
            currentAnimationTimeShaftControl.ZoomOut();
        }

        /// <summary>
        /// Starts and stops playback in the inner control. The playback rate is the
        /// AnimationInterval property.
        /// </summary>
        public void BeginAnimation()
        {
            currentAnimationTimeShaftControl.BeginAnimation();
        }

        public void StopAnimation()
        {
            currentAnimationTimeShaftControl.StopAnimation();
        }

        public void ResetTimeShaftCursor()
        {
            currentAnimationTimeShaftControl.ResetTimeShaftCursor();
        }

        /// <summary>
        /// Unlike setting TimeShaftFrame, this takes autoScroll, which is passed on so the inner
        /// control can decide whether to move the view to the frame.
        /// </summary>
        public void UpdateCurrentFrame(int newFrame, bool autoScroll)
        {
            currentAnimationTimeShaftControl.UpdateCurrentFrame(newFrame, autoScroll);
        }

        /// <summary>
        /// Goes through the CurrentAnimationTimeShaftControl property instead of the field. Both
        /// refer to the same instance, so the effect is the same.
        /// </summary>
        public void UpdateHorizontalScrollOffset(int frame)
        {
            CurrentAnimationTimeShaftControl.UpdateHorizontalScrollOffset(frame);
        }

        /// <summary>
        /// Registers a context menu entry with the inner control. The callback delegate is handed
        /// over to it, and so are the sequence and sequence group variants below.
        /// </summary>
        public void AddNodeMenuItem(string itemName, HandleNodeMenuItemClicked handleNodeMenuItemClicked)
        {
            currentAnimationTimeShaftControl.AddNodeMenuItem(itemName, handleNodeMenuItemClicked);
        }

        public void AddSequenceMenuItem(string itemName, HandleSequenceMenuItemClicked handleSequenceMenuItemClicked)
        {
            currentAnimationTimeShaftControl.AddSequenceMenuItem(itemName, handleSequenceMenuItemClicked);
        }

        public void AddSequenceGroupMenuItem(string itemName, HandleSequenceGroupMenuItemClicked handleSequenceGroupMenuItemClicked)
        {
            currentAnimationTimeShaftControl.AddSequenceGroupMenuItem(itemName, handleSequenceGroupMenuItemClicked);
        }

        /// <summary>
        /// Serialisation is done entirely by the inner control. This wrapper adds no header or
        /// processing to the bytes.
        /// </summary>
        public byte[] SaveData()
        {
            return currentAnimationTimeShaftControl.SaveData();
        }

        /// <summary>
        /// The byte array goes to the inner control unchanged. Checking its format is up to that
        /// control.
        /// </summary>
        public void LoadData(byte[] data)
        {
            currentAnimationTimeShaftControl.LoadData(data);
        }

        /// <summary>
        /// ClearLog and SaveLog act on the inner control's log. The file name is passed through as
        /// given.
        /// </summary>
        public void ClearLog()
        {
            currentAnimationTimeShaftControl.ClearLog();
        }

        public void SaveLog(string fileName)
        {
            currentAnimationTimeShaftControl.SaveLog(fileName);
        }

        /// <summary>
        /// Builds WinForms mouse arguments from a WPF button event. It maps the button, takes the
        /// position relative to the inner control, and fixes the click count at 1 and the wheel
        /// delta at 0.
        /// </summary>
        private System.Windows.Forms.MouseEventArgs MouseButtonEventArgs2MouseEventArgs(System.Windows.Input.MouseButtonEventArgs e)
        {
            MouseButtons button = MouseButtons.None;
            // These checks read the button that changed, so a press or a release reports that
            // button whatever other buttons are held. For any other button the value stays None.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                button = MouseButtons.Left;
            }
            else if (e.ChangedButton == System.Windows.Input.MouseButton.Middle)
            {
                button = MouseButtons.Middle;
            }
            else if (e.ChangedButton == System.Windows.Input.MouseButton.Right)
            {
                button = MouseButtons.Right;
            }

            // The position is relative to the inner WPF control. The designer part docks
            // elementHost to fill at (0, 0), so its origin lines up with this UserControl's client
            // area. WPF reports the position in device-independent units, which equal pixels at 96
            // DPI.
            System.Windows.Point pt = e.GetPosition(currentAnimationTimeShaftControl);
            // Math.Round uses banker's rounding by default, so 10.5 becomes 10, 11.5 becomes 12,
            // and 10.6 becomes 11.
            int x = (int)Math.Round(pt.X);
            int y = (int)Math.Round(pt.Y);
            // The arguments are button, clicks, x, y and delta. A double click therefore still
            // reports clicks as 1, and delta is 0 because this path never handles the wheel.
            return new System.Windows.Forms.MouseEventArgs(button, 1, x, y, 0);
        }
        #endregion
    }
}
