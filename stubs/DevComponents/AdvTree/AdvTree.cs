// Replacement for the DevComponents AdvTree library: the AdvTree control (a TreeView showing Node objects) and its event types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        public eTreeAction Action { get; private set; }
        public Node Node { get; private set; }
    }

    public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
    {
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node) { }

        public bool Cancel { get; set; }
    }

    public class TreeDragDropEventArgs : AdvTreeNodeCancelEventArgs
    {
        public TreeDragDropEventArgs(eTreeAction action, Node node, Node oldParentNode, Node newParentNode)
            : base(action, node)
        {
            OldParentNode = oldParentNode;
            NewParentNode = newParentNode;
        }

        public Node OldParentNode { get; private set; }
        public Node NewParentNode { get; private set; }
    }

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(Cell cell, eTreeAction action, string newText)
        {
            Cell = cell;
            Action = action;
            NewText = newText;
        }

        public Cell Cell { get; private set; }
        public eTreeAction Action { get; private set; }
        public string NewText { get; set; }
        public bool Cancel { get; set; }
    }

    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int delta, int x, int y)
            : base(button, clicks, x, y, delta)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    /// <summary>
    /// A tree of Node objects. Setting SelectedNode raises AfterNodeSelect (with a null node when the
    /// selection is cleared); Ctrl-click toggles nodes in and out of SelectedNodes when MultiSelect is
    /// on; nodes can be dragged onto other nodes; CellEdit allows renaming in place.
    /// </summary>
    public class AdvTree : TreeView, ISupportInitialize
    {
        readonly NodeCollection m_Nodes;
        readonly NodeCollection m_SelectedNodes = new NodeCollection();
        Node m_SelectedNode;
        bool m_SyncingView;
        bool m_DoubleClicking;
        bool? m_DoubleClickExpanded;
        Node m_CheckClicked;

        public AdvTree()
        {
            m_Nodes = new NodeCollection(this);
            HideSelection = false;
            AllowDrop = true;
            DragDropEnabled = true;
            DoubleClickTogglesNode = true;
        }

        public event AdvTreeNodeEventHandler AfterNodeSelect;
        public event AdvTreeNodeEventHandler AfterNodeDeselect;
        public event AdvTreeNodeCancelEventHandler BeforeExpand;
        public event CellEditEventHandler CellEditEnding;
        public event CellEditEventHandler AfterCellEdit;
        public event CellEditEventHandler AfterCellEditComplete;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeDragDropEventHandler AfterNodeDrop;
        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public event EventHandler SelectedIndexChanged;

        public new NodeCollection Nodes { get { return m_Nodes; } }
        public NodeCollection SelectedNodes { get { return m_SelectedNodes; } }
        public bool MultiSelect { get; set; }
        public eMultiSelectRule MultiSelectRule { get; set; }
        public bool DragDropEnabled { get; set; }
        public bool DoubleClickTogglesNode { get; set; }
        /// <summary>
        /// BackgroundStyle, Styles, NodeStyle, NodeStyleSelected, NodesConnector, NodeSpacing,
        /// SelectionBox and the expand button settings are only stored and are never read in this
        /// stub, so the underlying TreeView draws with its own look, whereas the library paints the
        /// tree from these settings.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public ElementStyle NodeStyle { get; set; }
        public ElementStyle NodeStyleSelected { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public string LicenseKey { get; set; }
        public int NodeSpacing { get; set; }
        public bool SelectionBox { get; set; }
        public Size ExpandButtonSize { get; set; }
        public eExpandButtonType ExpandButtonType { get; set; }
        public Image ExpandImage { get; set; }
        public Image ExpandImageCollapse { get; set; }

        internal TreeNodeCollection ViewNodes { get { return base.Nodes; } }

        /// <summary>In-place rename of a node's text (click on the selected node, or F2).</summary>
        public bool CellEdit
        {
            get { return LabelEdit; }
            set { LabelEdit = value; }
        }

        public new Node SelectedNode
        {
            get { return m_SelectedNode; }
            set { SelectNode(value, eTreeAction.Code); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public new Node GetNodeAt(int x, int y)
        {
            TreeNode view = base.GetNodeAt(x, y);
            return view == null ? null : view.Tag as Node;
        }

        public new Node GetNodeAt(Point point)
        {
            return GetNodeAt(point.X, point.Y);
        }

        /// <summary>First node, searched depth first over the whole tree, whose Name matches.</summary>
        public Node FindNodeByName(string name)
        {
            return FindNodeByName(m_Nodes, name);
        }

        static Node FindNodeByName(NodeCollection nodes, string name)
        {
            foreach (Node node in nodes)
            {
                if (node.Name == name)
                    return node;
                Node found = FindNodeByName(node.Nodes, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Makes node the only selected node and raises AfterNodeSelect and SelectedIndexChanged.</summary>
        void SelectNode(Node node, eTreeAction action)
        {
            if (node == m_SelectedNode && m_SelectedNodes.Count == (node == null ? 0 : 1))
                return;
            List<Node> deselected = new List<Node>();
            foreach (Node old in m_SelectedNodes)
                if (old != node)
                    deselected.Add(old);
            m_SelectedNodes.Clear();
            foreach (Node old in deselected)
                MarkSelected(old, false);
            if (node != null)
            {
                m_SelectedNodes.Add(node);
                MarkSelected(node, true);
            }
            m_SelectedNode = node;
            SetViewSelection(node);
            foreach (Node old in deselected)
                OnAfterNodeDeselect(new AdvTreeNodeEventArgs(action, old));
            OnAfterNodeSelect(new AdvTreeNodeEventArgs(action, node));
        }

        /// <summary>Ctrl-click with MultiSelect: adds the node to the selection or takes it out.</summary>
        void ToggleNode(Node node)
        {
            if (node.IsSelected)
            {
                m_SelectedNodes.Remove(node);
                MarkSelected(node, false);
                if (m_SelectedNode == node)
                    m_SelectedNode = m_SelectedNodes.Count > 0 ? m_SelectedNodes[m_SelectedNodes.Count - 1] : null;
                SetViewSelection(m_SelectedNode);
                OnAfterNodeDeselect(new AdvTreeNodeEventArgs(eTreeAction.Mouse, node));
                return;
            }
            if (MultiSelectRule == eMultiSelectRule.SameParent && m_SelectedNodes.Count > 0 && m_SelectedNodes[0].Parent != node.Parent)
            {
                SelectNode(node, eTreeAction.Mouse);
                return;
            }
            m_SelectedNodes.Add(node);
            MarkSelected(node, true);
            m_SelectedNode = node;
            SetViewSelection(node);
            OnAfterNodeSelect(new AdvTreeNodeEventArgs(eTreeAction.Mouse, node));
        }

        void MarkSelected(Node node, bool selected)
        {
            node.IsSelected = selected;
            node.View.BackColor = selected ? SystemColors.Highlight : Color.Empty;
            node.View.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
        }

        void SetViewSelection(Node node)
        {
            m_SyncingView = true;
            try
            {
                base.SelectedNode = node == null || node.View.TreeView != this ? null : node.View;
            }
            finally
            {
                m_SyncingView = false;
            }
        }

        protected virtual void OnAfterNodeSelect(AdvTreeNodeEventArgs e)
        {
            if (AfterNodeSelect != null)
                AfterNodeSelect(this, e);
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected virtual void OnAfterNodeDeselect(AdvTreeNodeEventArgs e)
        {
            if (AfterNodeDeselect != null)
                AfterNodeDeselect(this, e);
        }

        internal void OnNodeAttached(Node node)
        {
            if (node.CheckBoxVisible)
                CheckBoxes = true;
            node.UpdateImage();
            node.UpdateExpandButton();
        }

        /// <summary>A removed node (or one under it) leaves the selection; the selected node's removal selects nothing.</summary>
        internal void OnNodeRemoved(Node removed)
        {
            bool lost = false;
            for (int i = m_SelectedNodes.Count - 1; i >= 0; i--)
            {
                Node node = m_SelectedNodes[i];
                if (IsSameOrChild(node, removed))
                {
                    m_SelectedNodes.RemoveAt(i);
                    MarkSelected(node, false);
                    lost = true;
                }
            }
            if (m_SelectedNode != null && IsSameOrChild(m_SelectedNode, removed))
            {
                m_SelectedNode = null;
                OnAfterNodeSelect(new AdvTreeNodeEventArgs(eTreeAction.Code, null));
            }
            else if (lost && m_SelectedNode == null)
                OnAfterNodeSelect(new AdvTreeNodeEventArgs(eTreeAction.Code, null));
        }

        static bool IsSameOrChild(Node node, Node ancestor)
        {
            for (Node n = node; n != null; n = n.Parent)
                if (n == ancestor)
                    return true;
            return false;
        }

        internal void SetViewChecked(Node node, bool value)
        {
            m_SyncingView = true;
            try
            {
                node.View.Checked = value;
            }
            finally
            {
                m_SyncingView = false;
            }
        }

        /// <summary>Raises BeforeExpand (which may add the children) and then expands.</summary>
        internal void ExpandNode(Node node)
        {
            if (!RaiseBeforeExpand(node, eTreeAction.Code))
                return;
            m_SyncingView = true;
            try
            {
                node.View.Expand();
            }
            finally
            {
                m_SyncingView = false;
            }
            AfterNodeExpanded(node);
        }

        bool RaiseBeforeExpand(Node node, eTreeAction action)
        {
            AdvTreeNodeCancelEventArgs e = new AdvTreeNodeCancelEventArgs(action, node);
            if (BeforeExpand != null)
                BeforeExpand(this, e);
            node.DropExpandPlaceholder();
            return !e.Cancel;
        }

        void AfterNodeExpanded(Node node)
        {
            node.UpdateImage();
        }

        /// <summary>With DoubleClickTogglesNode off, a double-click does not expand or collapse.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode view = base.GetNodeAt(e.X, e.Y);
            if (e.Clicks > 1)
            {
                m_DoubleClickExpanded = view == null ? (bool?)null : view.IsExpanded;
            }
            m_DoubleClicking = e.Clicks > 1 && !DoubleClickTogglesNode;
            // The node is selected on the press, before Click and NodeClick, as handlers read SelectedNode.
            Node node = view == null ? null : view.Tag as Node;
            if (node != null && e.Button == MouseButtons.Left && MultiSelect && (ModifierKeys & Keys.Control) != 0)
                ToggleNode(node);
            else if (node != null && (e.Button == MouseButtons.Right || e.X >= view.Bounds.Left - (ImageList == null ? 0 : ImageList.ImageSize.Width + 3)))
                SelectNode(node, eTreeAction.Mouse);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_DoubleClicking = false;
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (m_DoubleClicking)
                e.Cancel = true;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (m_DoubleClicking)
                e.Cancel = true;
            Node node = e.Node.Tag as Node;
            if (m_SyncingView || node == null || e.Cancel)
                return;
            if (!RaiseBeforeExpand(node, eTreeAction.Mouse))
                e.Cancel = true;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            Node node = e.Node.Tag as Node;
            if (!m_SyncingView && node != null)
                AfterNodeExpanded(node);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            Node node = e.Node.Tag as Node;
            if (node != null)
                node.UpdateImage();
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (m_SyncingView)
                return;
            // The TreeView picks a node by itself on focus; the tree selects nothing unasked.
            if (e.Action == TreeViewAction.Unknown)
            {
                SetViewSelection(m_SelectedNode);
                return;
            }
            // Ctrl-clicks are handled on the press itself.
            if (MultiSelect && (ModifierKeys & Keys.Control) != 0)
                return;
            Node node = e.Node == null ? null : e.Node.Tag as Node;
            if (node != null)
                SelectNode(node, e.Action == TreeViewAction.ByKeyboard ? eTreeAction.Keyboard : eTreeAction.Mouse);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            Node node = e.Node.Tag as Node;
            if (m_SyncingView || node == null)
                return;
            node.SetCheckedFromView(e.Node.Checked);
            // The click on the box is reported once, here, with Checked already changed.
            m_CheckClicked = node;
            node.RaiseNodeClick();
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            Node node = e.Node.Tag as Node;
            if (node == null)
                return;
            if (NodeClick != null)
                NodeClick(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, 0, e.X, e.Y));
            if (m_CheckClicked != node)
                node.RaiseNodeClick();
            m_CheckClicked = null;
            // A node's own popup opens on a right-click, after PopupOpen.
            PopupItem popup = node.ContextMenu as PopupItem;
            if (e.Button == MouseButtons.Right && popup != null)
                popup.PopupMenu(Control.MousePosition);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            Node node = e.Node.Tag as Node;
            if (node == null)
                return;
            // Mono's TreeView does not toggle on a double-click by itself.
            if (DoubleClickTogglesNode && m_DoubleClickExpanded == e.Node.IsExpanded && (node.HasChildNodes || node.ExpandVisibility == eNodeExpandVisibility.Visible))
                node.Expanded = !node.Expanded;
            m_DoubleClickExpanded = null;
            if (NodeDoubleClick != null)
                NodeDoubleClick(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, 0, e.X, e.Y));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.F2 && LabelEdit && base.SelectedNode != null)
                base.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Order: CellEditEnding, AfterCellEdit (NewText is the typed text, or the old text when
        /// unchanged), the text is applied unless cancelled, AfterCellEditComplete.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            Node node = e.Node.Tag as Node;
            if (node == null)
                return;
            e.CancelEdit = true;
            CellEditEventArgs args = new CellEditEventArgs(node.Cell, eTreeAction.Keyboard, e.Label ?? node.Text);
            if (CellEditEnding != null)
                CellEditEnding(this, args);
            if (!args.Cancel && AfterCellEdit != null)
                AfterCellEdit(this, args);
            if (!args.Cancel)
                node.Text = args.NewText;
            else
                node.View.Text = node.Text;
            if (AfterCellEditComplete != null)
                AfterCellEditComplete(this, args);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            TreeNode view = e.Item as TreeNode;
            Node node = view == null ? null : view.Tag as Node;
            if (DragDropEnabled && node != null)
                DoDragDrop(node, DragDropEffects.Move);
        }

        Node DraggedNode(DragEventArgs e)
        {
            Node node = e.Data == null ? null : e.Data.GetData(typeof(Node)) as Node;
            return node != null && node.TreeControl == this ? node : null;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (DragDropEnabled && DraggedNode(e) != null)
                e.Effect = DragDropEffects.Move;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (DragDropEnabled && DraggedNode(e) != null)
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>Drops a node of this tree onto the node under the pointer; other data goes to DragDrop.</summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            Node node = DragDropEnabled ? DraggedNode(e) : null;
            if (node == null)
            {
                base.OnDragDrop(e);
                return;
            }
            Point client = PointToClient(new Point(e.X, e.Y));
            MoveNode(node, GetNodeAt(client.X, client.Y));
        }

        /// <summary>Moves node under newParent (null: the top level) between BeforeNodeDrop and AfterNodeDrop.</summary>
        internal bool MoveNode(Node node, Node newParent)
        {
            if (newParent != null && IsSameOrChild(newParent, node))
                return false;
            TreeDragDropEventArgs args = new TreeDragDropEventArgs(eTreeAction.Mouse, node, node.Parent, newParent);
            if (BeforeNodeDrop != null)
                BeforeNodeDrop(this, args);
            if (args.Cancel)
                return false;
            // The handler may already have rebuilt the tree and taken the node out.
            if (node.OwnerCollection != null)
                node.Remove();
            if (newParent == null)
                m_Nodes.Add(node);
            else
            {
                newParent.Nodes.Add(node);
                newParent.Expand();
            }
            SelectNode(node, eTreeAction.Mouse);
            if (AfterNodeDrop != null)
                AfterNodeDrop(this, args);
            return true;
        }
    }
}
