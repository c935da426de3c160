/*
 * Shows one element's actions of a single type as tree nodes, with each node's Tag holding the
 * action ID. Double-clicking a selected node stores that ID in SelectID and closes the dialog with
 * OK.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.AdvTree;

using MovieEditor2005.DataLayer;


namespace MovieEditor2005
{
    public partial class CameraTrackSelectPanel : DevComponents.DotNetBar.Office2007Form
    {
        public uint SelectID
        {
            get { return m_uSelectID; }
            set { m_uSelectID = value; }
        }

        /// <summary>
        /// Stays uint.MaxValue when the dialog closes without a double-click.
        /// </summary>
        uint m_uSelectID = uint.MaxValue;
        public CameraTrackSelectPanel(KElement CurElement, EnumActionType ActionType)
        {
            InitializeComponent();

            FillCameraTrack(CurElement, ActionType);
        }

        private void FillCameraTrack(KElement CurElement, EnumActionType ActionType)
        {
            // Clears the tree, then adds one node per action whose Type equals the requested type,
            // in the order of the element's Actions array.
            advTree_Camera.Nodes.Clear();

            KAction[] actions = CurElement.Actions;

            foreach(KAction action in actions)
            {
                if(action.Type == ActionType)
                {
                    Node node = new Node();
                    node.Text = action.Text;
                    node.Name = action.Name;
                    node.Tag  = action.ID;
                    advTree_Camera.Nodes.Add(node);
                }

            }
        }

        private void advTree_Camera_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no node selected does nothing and keeps the dialog open.
            if(advTree_Camera.SelectedNode == null)
                return ;
            
            m_uSelectID = (uint)advTree_Camera.SelectedNode.Tag;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
