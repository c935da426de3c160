/*
 * Lists the plot's elements in a tree so the user can pick one, limited to the object types
 * switched on in m_bEnableObj, plus a trailing "空" entry. A caller sets the types with
 * EnableSelected or EnableSelectedAll, then calls InitList to rebuild the nodes, and reads
 * SelectElementID after the dialog ends. Both single and double clicks record the selected node's
 * Tag, but only a double-click sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    public class KObjSelectPanel : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;

        /// <summary>
        /// When false, a double-click still records the pick and sets OK but skips Close; for a
        /// modal dialog, setting DialogResult already closes it.
        /// </summary>
        private bool m_bDoubleClickColse = true;
        /// <summary>
        /// Holds the ID of the last clicked node, even if the dialog is later cancelled.
        /// </summary>
        private uint m_uSelectElementID = Helper.ID_ERROR;
        /// <summary>
        /// Indexed by the int value of EnumObjectType; all entries start false, so InitList shows
        /// only "空" until some type is enabled. A type value of 15 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        private bool[] m_bEnableObj = new bool[15];

        public KObjSelectPanel()
        {
            InitializeComponent();
        }

        public uint SelectElementID
        {
            get { return m_uSelectElementID; }
        }

        public bool DoubleClickColse
        {
            get { return m_bDoubleClickColse; }
            set { m_bDoubleClickColse = value; }
        }

        public void EnableSelected(EnumObjectType eObjType, bool bEnable)
        {
            int nObjType = (int) eObjType;
            m_bEnableObj[nObjType] = bEnable;
        }

        public void EnableSelectedAll()
        {
            for (int i = 0; i < m_bEnableObj.Length; ++i)
            {
                m_bEnableObj[i] = true;
            }
        }

        public void InitList()
        {
            // Clearing also removes the designer's placeholder node1, so InitList must run before
            // the panel is shown.
            advTree1.Nodes.Clear();

            KElement[] szElments = DataLayer.PlotDataManager.Instance.PlotData.Elements;
            foreach (KElement ele in szElments)
            {
                // Elements without a MovieObject are never listed.
                if (ele.MovieObject != null)
                {
                    int nIndex = (int) ele.MovieObject.Type;
                    if (m_bEnableObj[nIndex])
                    {
                        DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                        node.Name = ele.MovieObject.Name;
                        node.Text = ele.MovieObject.Text;
                        // Tag carries the element ID that both click handlers unbox into
                        // m_uSelectElementID.
                        node.Tag = ele.ID;
                        node.FullRowBackground = true;
                        advTree1.Nodes.Add(node);
                    }
                }
            }
            DevComponents.AdvTree.Node nd = new DevComponents.AdvTree.Node();
            nd.Name = "空";
            nd.Text = "空";
            // The empty entry uses Helper.ID_ERROR, the same value as "nothing selected", so picking it
            // clears the selection.
            nd.Tag = Helper.ID_ERROR;
            advTree1.Nodes.Add(nd);
        }


        private void advTree1_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            if (advTree1.SelectedNode == null)
                return;
            m_uSelectElementID = (uint) (advTree1.SelectedNode.Tag);

            DialogResult = DialogResult.OK;

            if (m_bDoubleClickColse)
            {
                Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize) (this.advTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (60)))), ((int) (((byte) (60)))),
                                                                    ((int) (((byte) (60)))));
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.NodeStyleSelected = this.elementStyle2;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionBox = false;
            this.advTree1.Size = new System.Drawing.Size(264, 262);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.Styles.Add(this.elementStyle2);
            this.advTree1.TabIndex = 2;
            this.advTree1.Text = "advTree1";
            this.advTree1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeClick);
            this.advTree1.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeDoubleClick);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))),
                                                                         ((int) (((byte) (120)))),
                                                                         ((int) (((byte) (120)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int) (((byte) (120)))),
                                                                          ((int) (((byte) (120)))),
                                                                          ((int) (((byte) (120)))));
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))),
                                                                         ((int) (((byte) (255)))),
                                                                         ((int) (((byte) (255)))));
            // 
            // KObjSelectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (60)))), ((int) (((byte) (60)))),
                                                           ((int) (((byte) (60)))));
            this.ClientSize = new System.Drawing.Size(264, 262);
            this.Controls.Add(this.advTree1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Gainsboro;
            this.Name = "KObjSelectPanel";
            this.Text = "选择列表";
            ((System.ComponentModel.ISupportInitialize) (this.advTree1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A single click updates the selection without closing, so SelectElementID follows the
        /// latest click.
        /// </summary>
        private void advTree1_NodeClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            if (advTree1.SelectedNode == null)
                return;
            m_uSelectElementID = (uint) (advTree1.SelectedNode.Tag);
        }

        #endregion
    }
}
