// Replacement for the DevComponents AdvTree library: Node, NodeCollection, Cell and NodeConnector.
// A Node is shown through a TreeNode of the AdvTree (a TreeView) that it keeps in step.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eNodeExpandVisibility { Auto, Visible }
    public enum eExpandButtonType { Rectangle, Image }
    public enum eMultiSelectRule { SameParent, AnyNode }
    public enum eTreeAction { Code, Mouse, Keyboard }

    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
    }

    /// <summary>The one cell of a node; its Parent is the node.</summary>
    public class Cell
    {
        /// <summary>
        /// This stub's Cell only points back to its node, whereas in the library a node holds a
        /// Cells collection and each Cell carries its own text and images.
        /// </summary>
        internal Cell(Node parent) { Parent = parent; }

        public Node Parent { get; private set; }
    }

    /// <summary>Child nodes of a node or the top nodes of a tree; keeps the TreeView nodes in step.</summary>
    public class NodeCollection : CollectionBase
    {
        readonly Node m_ParentNode;
        readonly AdvTree m_Tree;

        public NodeCollection() { }
        internal NodeCollection(Node parentNode) { m_ParentNode = parentNode; }
        internal NodeCollection(AdvTree tree) { m_Tree = tree; }

        public Node this[int index] { get { return (Node)List[index]; } }

        public int Add(Node node) { return List.Add(node); }

        public void AddRange(Node[] nodes)
        {
            foreach (Node node in nodes)
                List.Add(node);
        }

        public void Remove(Node node) { List.Remove(node); }
        public bool Contains(Node node) { return List.Contains(node); }
        public int IndexOf(Node node) { return List.IndexOf(node); }

        bool Owned { get { return m_ParentNode != null || m_Tree != null; } }

        /// <summary>The TreeView collection these nodes are shown in.</summary>
        internal TreeNodeCollection ViewNodes
        {
            get { return m_ParentNode != null ? m_ParentNode.View.Nodes : m_Tree.ViewNodes; }
        }

        protected override void OnInsert(int index, object value)
        {
            Node node = (Node)value;
            if (Owned && node.OwnerCollection != null)
                node.Remove();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            if (!Owned)
                return;
            Node node = (Node)value;
            node.Attach(this, m_ParentNode, m_Tree);
            ShowNode(node);
            if (m_ParentNode != null)
                m_ParentNode.UpdateExpandButton();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (!Owned)
                return;
            Node node = (Node)value;
            AdvTree tree = node.TreeControl;
            node.View.Remove();
            node.Attach(null, null, null);
            if (m_ParentNode != null)
                m_ParentNode.UpdateExpandButton();
            if (tree != null)
                tree.OnNodeRemoved(node);
        }

        protected override void OnClear()
        {
            if (!Owned)
                return;
            while (Count > 0)
                RemoveAt(Count - 1);
        }

        /// <summary>Puts the node's TreeNode at its place among the visible siblings, or takes it out while hidden.</summary>
        internal void ShowNode(Node node)
        {
            if (!Owned)
                return;
            node.View.Remove();
            if (!node.Visible)
                return;
            int position = 0;
            foreach (Node sibling in List)
            {
                if (sibling == node)
                    break;
                if (sibling.Visible)
                    position++;
            }
            TreeNodeCollection viewNodes = ViewNodes;
            // An expand placeholder stays last.
            viewNodes.Insert(Math.Min(position, viewNodes.Count), node.View);
        }
    }

    public class Node : Component
    {
        readonly TreeNode m_View = new TreeNode();
        readonly NodeCollection m_Nodes;
        readonly Cell m_Cell;
        TreeNode m_ExpandPlaceholder;
        NodeCollection m_OwnerCollection;
        Node m_Parent;
        AdvTree m_OwnerTree;
        string m_Text = "";
        bool m_Visible = true;
        bool m_Checked;
        bool m_CheckBoxVisible;
        int m_ImageIndex = -1;
        int m_ImageExpandedIndex = -1;
        eNodeExpandVisibility m_ExpandVisibility;
        bool m_IsSelected;

        public Node()
        {
            m_View.Tag = this;
            m_Nodes = new NodeCollection(this);
            m_Cell = new Cell(this);
        }

        /// <summary>Raised on a click on the node and when the user toggles its check box (Checked then holds the new state).</summary>
        public event EventHandler NodeClick;

        public object Tag { get; set; }
        public object ContextMenu { get; set; }
        public bool FullRowBackground { get; set; }
        /// <summary>
        /// The style is only stored, and the TreeView always draws a plain check box, whereas the
        /// library can draw the node's box as a radio button according to this style.
        /// </summary>
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        public NodeCollection Nodes { get { return m_Nodes; } }
        public Node Parent { get { return m_Parent; } }
        public Cell Cell { get { return m_Cell; } }
        public bool HasChildNodes { get { return m_Nodes.Count > 0; } }
        public bool IsSelected { get { return m_IsSelected; } internal set { m_IsSelected = value; } }
        internal AdvTree TreeControl
        {
            get { return m_Parent != null ? m_Parent.TreeControl : m_OwnerTree; }
        }

        internal TreeNode View { get { return m_View; } }
        internal NodeCollection OwnerCollection { get { return m_OwnerCollection; } }

        public string Name
        {
            get { return m_View.Name; }
            set { m_View.Name = value; }
        }

        public string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? "";
                m_View.Text = m_Text;
            }
        }

        /// <summary>A hidden node stays in its parent's Nodes but is not shown.</summary>
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                if (m_Visible == value)
                    return;
                m_Visible = value;
                if (m_OwnerCollection != null)
                    m_OwnerCollection.ShowNode(this);
            }
        }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                m_Checked = value;
                AdvTree tree = TreeControl;
                if (tree != null)
                    tree.SetViewChecked(this, value);
                else
                    m_View.Checked = value;
            }
        }

        public CheckState CheckState
        {
            get { return m_Checked ? CheckState.Checked : CheckState.Unchecked; }
            // Indeterminate is stored as checked in this stub, so reading the property back gives
            // Checked, whereas the library keeps the indeterminate state.
            set { Checked = value != CheckState.Unchecked; }
        }

        public bool CheckBoxVisible
        {
            get { return m_CheckBoxVisible; }
            set
            {
                m_CheckBoxVisible = value;
                AdvTree tree = TreeControl;
                if (tree != null && value)
                    tree.CheckBoxes = true;
            }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; UpdateImage(); }
        }

        public int ImageExpandedIndex
        {
            get { return m_ImageExpandedIndex; }
            set { m_ImageExpandedIndex = value; UpdateImage(); }
        }

        /// <summary>Visible shows an expand button before any child exists, so BeforeExpand can fill the node.</summary>
        public eNodeExpandVisibility ExpandVisibility
        {
            get { return m_ExpandVisibility; }
            set { m_ExpandVisibility = value; UpdateExpandButton(); }
        }

        public bool Expanded
        {
            get { return m_View.IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        public void Expand()
        {
            if (m_View.IsExpanded)
                return;
            AdvTree tree = TreeControl;
            if (tree != null)
                tree.ExpandNode(this);
            else
                m_View.Expand();
        }

        void Collapse()
        {
            m_View.Collapse();
        }

        public void ExpandAll()
        {
            Expand();
            foreach (Node child in m_Nodes)
                child.ExpandAll();
        }

        public void Remove()
        {
            if (m_OwnerCollection != null)
                m_OwnerCollection.Remove(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Remove();
            base.Dispose(disposing);
        }

        public override string ToString()
        {
            return m_Text;
        }

        internal void Attach(NodeCollection owner, Node parent, AdvTree tree)
        {
            m_OwnerCollection = owner;
            m_Parent = parent;
            m_OwnerTree = tree;
            AdvTree control = TreeControl;
            if (control != null)
                control.OnNodeAttached(this);
        }

        internal void RaiseNodeClick()
        {
            if (NodeClick != null)
                NodeClick(this, EventArgs.Empty);
        }

        internal void SetCheckedFromView(bool value)
        {
            m_Checked = value;
        }

        internal void UpdateImage()
        {
            int index = m_View.IsExpanded && m_ImageExpandedIndex >= 0 ? m_ImageExpandedIndex : m_ImageIndex;
            m_View.ImageIndex = index;
            m_View.SelectedImageIndex = index;
        }

        internal void UpdateExpandButton()
        {
            bool wanted = m_ExpandVisibility == eNodeExpandVisibility.Visible && m_Nodes.Count == 0;
            if (wanted && m_ExpandPlaceholder == null)
            {
                m_ExpandPlaceholder = new TreeNode();
                m_View.Nodes.Add(m_ExpandPlaceholder);
            }
            else if (!wanted && m_ExpandPlaceholder != null)
            {
                m_ExpandPlaceholder.Remove();
                m_ExpandPlaceholder = null;
            }
        }

        /// <summary>Takes the expand placeholder away once BeforeExpand has had its chance to add children.</summary>
        internal void DropExpandPlaceholder()
        {
            if (m_ExpandPlaceholder != null)
            {
                m_ExpandPlaceholder.Remove();
                m_ExpandPlaceholder = null;
            }
        }
    }
}
