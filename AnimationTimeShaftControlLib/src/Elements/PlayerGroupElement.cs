/*
 * Represents a player group row by creating a PlayerGroupControl in the graph manager's sequence
 * stack panel. It owns the group's SequenceGroupElements in a dictionary keyed by id. Mouse events
 * on the control drive selection, context and hover activation in the manager, and loading or
 * growing the control asks the manager to readjust height. Lookups by id, hit tests and frame
 * controller collection are forwarded to each sequence group in turn. Visibility cascades: the
 * control follows Visible, and sequence groups are shown only when the player group is both
 * visible and expanded.
 */
using System.Windows;
using System.Windows.Input;
using Controls = AnimationTimeShaftControlLib.Controls;
using AnimationTimeShaftControlLib.Managers;
using System.Collections.Generic;
using AnimationTimeShaftControlLib.Utils;

namespace AnimationTimeShaftControlLib.Elements
{
    public class PlayerGroupElement : BaseElement
    {
        GraphManager currentGraphManager = null;
        Controls.PlayerGroupControl currentPlayerGroupControl = null;
        /// <summary>
        /// Owned children keyed by their ID; ClearData and RemoveSequenceGroupElement uninitialise
        /// the entries they drop.
        /// </summary>
        Dictionary<int, SequenceGroupElement> sequenceGroupElementData = new Dictionary<int, SequenceGroupElement>();

        /// <summary>
        /// Unlike the base flags, the Expanded setter does not check uninited and relies on the
        /// control null check in HandleExpandedChanged instead.
        /// </summary>
        private bool expanded = true;

        public PlayerGroupElement(GraphManager graphManager, int id)
            : base(id)
        {
            currentGraphManager = graphManager;
            Init();
        }

        internal GraphManager CurrentGraphManager { get { return currentGraphManager; } }
        internal Controls.PlayerGroupControl CurrentPlayerGroupControl { get { return currentPlayerGroupControl; } }
        
        public bool Expanded 
        { 
            get { return expanded; } 

            set 
            {
                if (expanded != value)
                {
                    expanded = value;
                    HandleExpandedChanged();
                }
            }
        }

        /// <summary>
        /// Reads the WPF ActualHeight, which is 0 until the control has been laid out.
        /// </summary>
        public double Height { get { return currentPlayerGroupControl.ActualHeight; } }

        void Init()
        {
            // Written to the field directly, so no name-changed event is raised during
            // construction.
            name = string.Format("演员组{0}", id);
            InitControl();
        }

        void InitControl()
        {
            currentPlayerGroupControl = new Controls.PlayerGroupControl(this);
          
            currentGraphManager.SequenceStackPanel.Children.Add(currentPlayerGroupControl);
            currentPlayerGroupControl.UpdateHeader();

            BindEvent();
        }

        void BindEvent()
        {
            currentPlayerGroupControl.MouseLeftButtonDown += new MouseButtonEventHandler(playerGroupControl_MouseLeftButtonDown);
            currentPlayerGroupControl.MouseDown += new MouseButtonEventHandler(playerGroupControl_MouseDown);
            currentPlayerGroupControl.MouseMove += new MouseEventHandler(playerGroupControl_MouseMove);
            currentPlayerGroupControl.Loaded += new RoutedEventHandler(playerGroupControl_Loaded);
            currentPlayerGroupControl.SizeChanged += new SizeChangedEventHandler(playerGroupControl_SizeChanged);
        }

        /// <summary>
        /// Fresh delegate instances still unsubscribe, because delegates compare equal when they
        /// share target and method.
        /// </summary>
        void UnbindEvent()
        {
            currentPlayerGroupControl.MouseLeftButtonDown -= new MouseButtonEventHandler(playerGroupControl_MouseLeftButtonDown);
            currentPlayerGroupControl.MouseDown -= new MouseButtonEventHandler(playerGroupControl_MouseDown);
            currentPlayerGroupControl.MouseMove -= new MouseEventHandler(playerGroupControl_MouseMove);
            currentPlayerGroupControl.Loaded -= new RoutedEventHandler(playerGroupControl_Loaded);
            currentPlayerGroupControl.SizeChanged -= new SizeChangedEventHandler(playerGroupControl_SizeChanged);
        }

        void playerGroupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any button except the middle one selects this group and makes it the manager's
            // context target.
            if (e.ChangedButton != MouseButton.Middle)
            {
                currentGraphManager.SelectPlayerGroupElement(this);
                currentGraphManager.UpdateCurrentContextOperatePlayerGroupElement(this);
            }
        }

        void playerGroupControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        void playerGroupControl_MouseMove(object sender, MouseEventArgs e)
        {
            // when not operate just display activated sign
            OperateMode operateMode = currentGraphManager.CurrentOperateMode;
            if (operateMode != OperateMode.None)
                return;

            currentGraphManager.ActivatePlayerGroupElement(this);

        }

        void playerGroupControl_Loaded(object sender, RoutedEventArgs e)
        {
            currentGraphManager.AutoAdjustHeight();
        }

        void playerGroupControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Size newSize = e.NewSize;
            // Only growth triggers readjustment; shrinking leaves the overall height unchanged.
            if (newSize.Height > e.PreviousSize.Height)
                currentGraphManager.AutoAdjustHeight();
        }

        internal override void ClearData()
        {
           foreach(var v in sequenceGroupElementData.Values)
               v.Uninit();
           sequenceGroupElementData.Clear();

           base.ClearData();
        }

        internal override void Uninit()
        {
            if (uninited)
                return;

            // Children are released first while the manager and control are still set; handlers
            // are unbound before the control is uninitialised and removed from the panel.
            ClearData();

            UnbindEvent();

            currentPlayerGroupControl.Uninit();
            currentGraphManager.SequenceStackPanel.Children.Remove(currentPlayerGroupControl);
            currentPlayerGroupControl = null;

            data = null;

            currentGraphManager = null;

            base.Uninit();
        }

        void HandleExpandedChanged()
        {
            // After Uninit the control reference is null, so later expansion changes do nothing.
            if (currentPlayerGroupControl == null)
                return;

            UpdateLayout();
        }

        protected override void HandleSelectedChanged()
        {
            if (currentPlayerGroupControl == null)
                return;

            currentPlayerGroupControl.UpdateHeader();
        }

        protected override void HandleNameChanged()
        {
            if (currentPlayerGroupControl == null)
                return;

            currentPlayerGroupControl.UpdateHeader();
            currentGraphManager.InvokePlayerGroupNameChanged(this);
        }

        protected override void HandleVisibleChanged()
        {
            if (currentPlayerGroupControl == null)
                return;

            // The layout is updated before the manager is notified, so listeners see the children
            // already shown or hidden.
            UpdateLayout();
            currentGraphManager.InvokePlayerGroupVisibleChanged(this);
        }

        /// <summary>
        /// The new group is registered and selected before the after-added event fires, so handlers
        /// see it as the selected group.
        /// </summary>
        internal SequenceGroupElement AddSequenceGroupElement()
        {
            int id = CurrentGraphManager.CurrentElementManager.GetSequenceGroupElementID();
            SequenceGroupElement element = new SequenceGroupElement(this, id);
            AddSequenceGroupElement(element);
            CurrentGraphManager.SelectSequenceGroupElement(element);

            CurrentGraphManager.InvokeAfterSequenceGroupAdded(element);
            return element;
        }

        internal void AddSequenceGroupElement(SequenceGroupElement sequenceGroupElement)
        {
            // Indexer assignment replaces any group stored under the same ID without
            // uninitialising it.
            sequenceGroupElementData[sequenceGroupElement.ID] = sequenceGroupElement;
        }

        internal void RemoveSequenceGroupElement(SequenceGroupElement sequenceGroupElement)
        {
            // Removal stops without effect when the group is not removable or when the
            // before-removed handler returns true.
            if (!sequenceGroupElement.CanRemove)
                return;

            if (CurrentGraphManager.InvokeBeforeSequenceGroupRemoved(sequenceGroupElement))
                return;

            // Selections inside the group are cleared first, so the manager keeps no selection
            // that points into a removed group.
            if (CurrentGraphManager.SelectedSequenceElement != null && sequenceGroupElement.Contains(CurrentGraphManager.SelectedSequenceElement))
                CurrentGraphManager.DeselectSelectedSequenceElement();

            if (CurrentGraphManager.SelectedSequenceGroupElement == sequenceGroupElement)
                CurrentGraphManager.DeselectSelectedSequenceGroupElement();
            
            sequenceGroupElementData.Remove(sequenceGroupElement.ID);
            sequenceGroupElement.ClearData();

            // The after-removed event fires after ClearData but before Uninit, so handlers get an
            // element whose uninited flag is still false.
            CurrentGraphManager.InvokeAfterSequenceGroupRemoved(sequenceGroupElement);
            sequenceGroupElement.Uninit();
        }

        public SequenceGroupElement GetSequenceGroupElement(int sequenceGroupID)
        {
            // Returns null when no group has that id.
            if (sequenceGroupElementData.ContainsKey(sequenceGroupID))
                return sequenceGroupElementData[sequenceGroupID];

            return null;
        }

        internal override Dictionary<string, object> GetData()
        {
            var p = base.GetData();
            p["name"] = name;
            p["expanded"] = expanded;
            // Nested map from each group's ID to that group's own data dictionary, read back by
            // SetSequenceGroupData.
            p["sequenceGroupData"] = GetSequenceGroupData();
            return p;
        }

        internal override void SetData(Dictionary<string, object> elementData)
        {
            base.SetData(elementData);
            // The fields are assigned directly, bypassing the Name and Expanded setters, so the
            // header and layout are refreshed explicitly below.
            name = elementData["name"] as string;
            expanded = (bool)elementData["expanded"];
            SetSequenceGroupData(elementData["sequenceGroupData"] as Dictionary<int, object>);
            currentPlayerGroupControl.UpdateHeader();
            UpdateLayout();
        }

        Dictionary<int, object> GetSequenceGroupData()
        {
            Dictionary<int, object> data = new Dictionary<int, object>();
            foreach (var v in sequenceGroupElementData.Values)
                data[v.ID] = v.GetData();

            return data;
        }

        void SetSequenceGroupData(Dictionary<int, object> data)
        {
            // Each key becomes the id of a new group, which is registered before its SetData runs;
            // existing groups are not cleared beforehand.
            foreach (var v in data.Keys)
            {
                SequenceGroupElement e = new SequenceGroupElement(this, v);
                AddSequenceGroupElement(e);
                e.SetData(data[v] as Dictionary<string, object>);
            }
        }

        public List<SequenceGroupElement> GetSequenceGroupElement(FindSequenceGroupElement findSequenceGroupElement)
        {
            List<SequenceGroupElement> sequenceGroupElements = new List<SequenceGroupElement>();
            // Returns every group the delegate accepts, in dictionary enumeration order, or an
            // empty list.
            foreach (var v in sequenceGroupElementData.Values)
            {
                if (findSequenceGroupElement(v))
                    sequenceGroupElements.Add(v);
            }

            return sequenceGroupElements;
        }

        internal void AdjustSequenceGroupWidth(double newWidth)
        {
            foreach (var v in sequenceGroupElementData.Values)
                v.UpdateControlWidth(newWidth);
        }

        internal SequenceGroupElement GetSequenceGroupElement(Point p)
        {
            // Returns the first group whose PointInElement accepts the point; unlike the Rect
            // overload, no visible or expanded check is made.
            foreach (var v in sequenceGroupElementData.Values)
            {
                if (v.PointInElement(p))
                    return v;
            }
            return null;
        }

        void UpdateSequenceGroupVisible(bool sequenceGroupVisible)
        {
            foreach (var v in sequenceGroupElementData.Values)
                v.Visible = sequenceGroupVisible;
        }

        internal void UpdateCenterPosition()
        {
            foreach (var v in sequenceGroupElementData.Values)
                v.UpdateCenterPosition();
        }

        public SequenceElement GetSequenceElement(int sequenceID)
        {
            foreach (var v in sequenceGroupElementData.Values)
            {
                SequenceElement element = v.GetSequenceElement(sequenceID);
                if (element != null)
                    return element;
            }

            return null;
        }

        internal bool RemoveEmptySequenceElement()
        {
            bool hasRemove = false;
            foreach (var v in sequenceGroupElementData.Values)
            {
                // The ternary still calls RemoveEmptySequenceElement on every group after one
                // reports a removal; the result is true if any group removed something.
                hasRemove = v.RemoveEmptySequenceElement() ? true : hasRemove;
            }

            return hasRemove;
        }

        internal SequenceElement GetSequenceElement(Point p)
        {
            foreach (var v in sequenceGroupElementData.Values)
            {
                SequenceElement element = v.GetSequenceElement(p);
                if (element != null)
                    return element;
            }

            return null;
        }

        public NodeElement GetNodeElement(int  nodeID)
        {
            foreach (var v in sequenceGroupElementData.Values)
            {
                var element = v.GetNodeElement(nodeID);
                if (element != null)
                    return element;
            }

            return null;
        }

        internal NodeElement GetNodeElement(Point p)
        {
            foreach (var v in sequenceGroupElementData.Values)
            {
                var element =  v.GetNodeElement(p);
                if (element != null)
                    return element;
            }
            
            return null;
        }

        internal List<NodeElement> GetNodeElement(Rect rect)
        {
            List<NodeElement> list = new List<NodeElement>();
            // A hidden or collapsed group contributes no nodes to a rectangle query.
            if (!visible || !expanded)
                return list;

            foreach (var v in sequenceGroupElementData.Values)
                list.AddRange(v.GetNodeElement(rect));

            return list;
        }

        internal void AdjustNodePosition()
        {
            foreach (var v in sequenceGroupElementData.Values)
                v.AdjustNodePosition();
        }

        public List<FrameControler> GetAllFrameControler()
        {
            List<FrameControler> result = new List<FrameControler>();
            foreach (var v in sequenceGroupElementData.Values)
                result.AddRange(v.GetAllFrameControler());

            return result;
        }

        public List<FrameControler> GetAllVisibleFrameControler()
        {
            List<FrameControler> result = new List<FrameControler>();
            foreach (var v in sequenceGroupElementData.Values)
            {
                // Groups whose Visible is false are skipped entirely.
                if(v.Visible)
                    result.AddRange(v.GetAllVisibleFrameControler());
            }

            return result;
        }

        public void UpdateFrameControlerVisible(bool frameControlerVisible)
        {
            foreach (var v in sequenceGroupElementData.Values)
                v.UpdateFrameControlerVisible(frameControlerVisible);
        }

        internal void RefreshFrameControlerControl()
        {
            // The redraw is skipped while the sequence groups are not shown.
            if (!visible || !expanded)
                return;

            foreach (var v in sequenceGroupElementData.Values)
                v.RefreshFrameControlerControl();
        }

        void UpdateControlVisible()
        {
            // Hidden rather than Collapsed keeps the control's space in the stack panel.
            currentPlayerGroupControl.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        internal void UpdateLayout()
        {
            UpdateControlVisible();

            // With visible true and expanded false, the header stays shown while every sequence
            // group is hidden.
            bool sequenceGroupVisible = visible && expanded;
            UpdateSequenceGroupVisible(sequenceGroupVisible);
        }
    }
}
