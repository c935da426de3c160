namespace MovieEditor2005.ObjectPack
{
    partial class ElementHierarchyPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.advTree_Element = new DevComponents.AdvTree.AdvTree();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.移动到ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.button_AddGroup = new System.Windows.Forms.Button();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_Import = new DevComponents.DotNetBar.ButtonItem();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Element)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree_Element
            // 
            this.advTree_Element.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_Element.AllowDrop = true;
            this.advTree_Element.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Element.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_Element.ContextMenuStrip = this.contextMenuStrip1;
            this.advTree_Element.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTree_Element.ForeColor = System.Drawing.Color.Silver;
            this.advTree_Element.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_Element.Location = new System.Drawing.Point(0, 27);
            this.advTree_Element.MultiSelect = true;
            this.advTree_Element.Name = "advTree_Element";
            this.advTree_Element.NodesConnector = this.nodeConnector1;
            this.advTree_Element.NodeStyle = this.elementStyle1;
            this.advTree_Element.NodeStyleSelected = this.elementStyle2;
            this.advTree_Element.PathSeparator = ";";
            this.advTree_Element.Size = new System.Drawing.Size(284, 324);
            this.advTree_Element.Styles.Add(this.elementStyle1);
            this.advTree_Element.Styles.Add(this.elementStyle2);
            this.advTree_Element.TabIndex = 0;
            this.advTree_Element.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree_Element_AfterNodeDrop);
            this.advTree_Element.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree_Element_BeforeNodeDrop);
            this.advTree_Element.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_Element_AfterNodeSelect);
            this.advTree_Element.DragDrop += new System.Windows.Forms.DragEventHandler(this.advTree_Element_DragDrop);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.移动到ToolStripMenuItem,
            this.ExportToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
            // 
            // 移动到ToolStripMenuItem
            // 
            this.移动到ToolStripMenuItem.Name = "移动到ToolStripMenuItem";
            this.移动到ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.移动到ToolStripMenuItem.Text = "移动到";
            this.移动到ToolStripMenuItem.Click += new System.EventHandler(this.移动到ToolStripMenuItem_Click);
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
            this.elementStyle2.BackColor = System.Drawing.Color.White;
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(228, 228, 240);
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.Description = "Gray";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // button_AddGroup
            // 
            this.button_AddGroup.Location = new System.Drawing.Point(12, 357);
            this.button_AddGroup.Name = "button_AddGroup";
            this.button_AddGroup.Size = new System.Drawing.Size(88, 23);
            this.button_AddGroup.TabIndex = 1;
            this.button_AddGroup.Text = "添加组";
            this.button_AddGroup.UseVisualStyleBackColor = true;
            this.button_AddGroup.Visible = false;
            this.button_AddGroup.Click += new System.EventHandler(this.button_AddGroup_Click);
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "bar1 (bar1)";
            this.bar1.AccessibleName = "bar1";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Import});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(284, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 2;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_Import
            // 
            this.buttonItem_Import.ImagePaddingHorizontal = 8;
            this.buttonItem_Import.Name = "buttonItem_Import";
            this.buttonItem_Import.Text = "导入";
            this.buttonItem_Import.Click += new System.EventHandler(this.buttonItem_Import_Click);
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ExportToolStripMenuItem.Text = "导出...";
            this.ExportToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ElementHierarchyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(284, 387);
            this.Controls.Add(this.advTree_Element);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.button_AddGroup);
            this.DoubleBuffered = true;
            this.Name = "ElementHierarchyPanel";
            this.Text = "物件层级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ElementHierarchyPanel_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Element)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree advTree_Element;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.Button button_AddGroup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 移动到ToolStripMenuItem;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Import;
        private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
