namespace MovieEditor.ResourceExplorer
{
    partial class ResourceExplorer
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceExplorer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.button_ReFreshDIYSource = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSearch = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_BigIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_List = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_Folder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_NewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_DIYREFRESH = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新资源ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.listView1 = new System.Windows.Forms.ListView();
            this.listView2 = new System.Windows.Forms.ListView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip_Folder.SuspendLayout();
            this.contextMenuStrip_DIYREFRESH.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer4);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(944, 627);
            this.splitContainer1.SplitterDistance = 266;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.advTree1);
            this.splitContainer4.Size = new System.Drawing.Size(266, 627);
            this.splitContainer4.SplitterDistance = 372;
            this.splitContainer4.TabIndex = 1;
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.ImageIndex = 0;
            this.advTree1.ImageList = this.imageList2;
            this.advTree1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new System.Drawing.Size(266, 372);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 0;
            this.advTree1.Text = "advTree1";
            this.advTree1.AfterCellEditComplete += new DevComponents.AdvTree.CellEditEventHandler(this.advTree1_AfterCellEditComplete);
            this.advTree1.DoubleClick += new System.EventHandler(this.advTree1_DoubleClick);
            this.advTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advTree1_MouseDown);
            this.advTree1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advTree1_KeyDown);
            this.advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterNodeSelect);
            this.advTree1.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree1_BeforeExpand);
            this.advTree1.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.advTree1_AfterCellEdit);
            this.advTree1.CellEditEnding += new DevComponents.AdvTree.CellEditEventHandler(this.advTree1_CellEditEnding);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "folder.ico");
            this.imageList2.Images.SetKeyName(1, "open_folder.ico");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.panel3);
            this.splitContainer2.Size = new System.Drawing.Size(670, 627);
            this.splitContainer2.SplitterDistance = 568;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.panel1);
            this.splitContainer3.Panel1MinSize = 0;
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer3.Panel2MinSize = 0;
            this.splitContainer3.Size = new System.Drawing.Size(670, 568);
            this.splitContainer3.SplitterDistance = 45;
            this.splitContainer3.SplitterWidth = 6;
            this.splitContainer3.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.button_ReFreshDIYSource);
            this.panel1.Controls.Add(this.buttonXSearch);
            this.panel1.Controls.Add(this.textBoxX1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(670, 45);
            this.panel1.TabIndex = 0;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(20, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(46, 23);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "查找:";
            // 
            // button_ReFreshDIYSource
            // 
            this.button_ReFreshDIYSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ReFreshDIYSource.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_ReFreshDIYSource.Location = new System.Drawing.Point(213, 12);
            this.button_ReFreshDIYSource.Name = "button_ReFreshDIYSource";
            this.button_ReFreshDIYSource.Size = new System.Drawing.Size(103, 23);
            this.button_ReFreshDIYSource.TabIndex = 2;
            this.button_ReFreshDIYSource.Text = "刷新DIY目录资源";
            this.button_ReFreshDIYSource.Click += new System.EventHandler(this.button_ReFreshDIYSource_Click);
            // 
            // buttonXSearch
            // 
            this.buttonXSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSearch.Location = new System.Drawing.Point(331, 12);
            this.buttonXSearch.Name = "buttonXSearch";
            this.buttonXSearch.Size = new System.Drawing.Size(57, 23);
            this.buttonXSearch.TabIndex = 1;
            this.buttonXSearch.Text = "搜索";
            this.buttonXSearch.Visible = false;
            this.buttonXSearch.Click += new System.EventHandler(this.buttonXSearch_Click);
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Location = new System.Drawing.Point(72, 12);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(123, 21);
            this.textBoxX1.TabIndex = 0;
            this.textBoxX1.TextChanged += new System.EventHandler(this.textBoxX1_TextChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.ico");
            this.imageList1.Images.SetKeyName(1, "image_x_generic.png");
            this.imageList1.Images.SetKeyName(2, "image_x_generic.png");
            this.imageList1.Images.SetKeyName(3, "image_x_generic.png");
            this.imageList1.Images.SetKeyName(4, "image_x_generic.png");
            this.imageList1.Images.SetKeyName(5, "image_x_generic.png");
            this.imageList1.Images.SetKeyName(6, "image_x_generic.png");
            this.imageList1.Images.SetKeyName(7, "333.bmp");
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "folder.ico");
            this.imageList3.Images.SetKeyName(1, "image_x_generic.png");
            this.imageList3.Images.SetKeyName(2, "image_x_generic.png");
            this.imageList3.Images.SetKeyName(3, "image_x_generic.png");
            this.imageList3.Images.SetKeyName(4, "image_x_generic.png");
            this.imageList3.Images.SetKeyName(5, "image_x_generic.png");
            this.imageList3.Images.SetKeyName(6, "image_x_generic.png");
            this.imageList3.Images.SetKeyName(7, "333.bmp");
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Window;
            this.panel3.Controls.Add(this.buttonX4);
            this.panel3.Controls.Add(this.buttonX3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(670, 55);
            this.panel3.TabIndex = 0;
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX4.Location = new System.Drawing.Point(492, 17);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(75, 23);
            this.buttonX4.TabIndex = 1;
            this.buttonX4.Text = "取消";
            this.buttonX4.Visible = false;
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3.Location = new System.Drawing.Point(371, 17);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(75, 23);
            this.buttonX3.TabIndex = 0;
            this.buttonX3.Text = "确定";
            this.buttonX3.Visible = false;
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_BigIcon,
            this.ToolStripMenuItem_SmallIcon,
            this.ToolStripMenuItem_List});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 70);
            // 
            // ToolStripMenuItem_BigIcon
            // 
            this.ToolStripMenuItem_BigIcon.Name = "ToolStripMenuItem_BigIcon";
            this.ToolStripMenuItem_BigIcon.Size = new System.Drawing.Size(112, 22);
            this.ToolStripMenuItem_BigIcon.Text = "大图标";
            this.ToolStripMenuItem_BigIcon.Click += new System.EventHandler(this.超大图标ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_SmallIcon
            // 
            this.ToolStripMenuItem_SmallIcon.Name = "ToolStripMenuItem_SmallIcon";
            this.ToolStripMenuItem_SmallIcon.Size = new System.Drawing.Size(112, 22);
            this.ToolStripMenuItem_SmallIcon.Text = "小图标";
            this.ToolStripMenuItem_SmallIcon.Click += new System.EventHandler(this.小图标ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_List
            // 
            this.ToolStripMenuItem_List.Name = "ToolStripMenuItem_List";
            this.ToolStripMenuItem_List.Size = new System.Drawing.Size(112, 22);
            this.ToolStripMenuItem_List.Text = "列表";
            this.ToolStripMenuItem_List.Click += new System.EventHandler(this.列表ToolStripMenuItem_Click);
            // 
            // contextMenuStrip_Folder
            // 
            this.contextMenuStrip_Folder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_NewFolder,
            this.ToolStripMenuItem_NewFile});
            this.contextMenuStrip_Folder.Name = "contextMenuStrip2";
            this.contextMenuStrip_Folder.Size = new System.Drawing.Size(125, 48);
            // 
            // ToolStripMenuItem_NewFolder
            // 
            this.ToolStripMenuItem_NewFolder.Name = "ToolStripMenuItem_NewFolder";
            this.ToolStripMenuItem_NewFolder.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_NewFolder.Text = "新文件夹";
            this.ToolStripMenuItem_NewFolder.Click += new System.EventHandler(this.ToolStripMenuItem_NewFolder_Click);
            // 
            // ToolStripMenuItem_NewFile
            // 
            this.ToolStripMenuItem_NewFile.Name = "ToolStripMenuItem_NewFile";
            this.ToolStripMenuItem_NewFile.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_NewFile.Text = "新文件";
            this.ToolStripMenuItem_NewFile.Click += new System.EventHandler(this.ToolStripMenuItemNewFile_Click);
            // 
            // contextMenuStrip_DIYREFRESH
            // 
            this.contextMenuStrip_DIYREFRESH.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新资源ToolStripMenuItem});
            this.contextMenuStrip_DIYREFRESH.Name = "contextMenuStrip_DIYREFRESH";
            this.contextMenuStrip_DIYREFRESH.Size = new System.Drawing.Size(125, 26);
            // 
            // 刷新资源ToolStripMenuItem
            // 
            this.刷新资源ToolStripMenuItem.Name = "刷新资源ToolStripMenuItem";
            this.刷新资源ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.刷新资源ToolStripMenuItem.Text = "刷新资源";
            this.刷新资源ToolStripMenuItem.Click += new System.EventHandler(this.刷新资源ToolStripMenuItem_Click);
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Panel1.Controls.Add(this.listView1);
            this.splitContainer5.Panel1MinSize = 0;
            this.splitContainer5.Panel2.Controls.Add(this.listView2);
            this.splitContainer5.Panel2MinSize = 0;
            this.splitContainer5.Size = new System.Drawing.Size(670, 517);
            this.splitContainer5.SplitterDistance = 331;
            this.splitContainer5.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(331, 517);
            this.listView1.SmallImageList = this.imageList3;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // listView2
            // 
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.LargeImageList = this.imageList1;
            this.listView2.Location = new System.Drawing.Point(0, 0);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(335, 517);
            this.listView2.SmallImageList = this.imageList3;
            this.listView2.TabIndex = 0;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.List;
            this.listView2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseDoubleClick);
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            this.listView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseDown);
            this.listView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView2_KeyDown);
            // 
            // ResourceExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 627);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ResourceExplorer";
            this.Text = "资源浏览器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResourceExplorer_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip_Folder.ResumeLayout(false);
            this.contextMenuStrip_DIYREFRESH.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private DevComponents.DotNetBar.ButtonX buttonXSearch;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_BigIcon;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SmallIcon;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_List;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Folder;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NewFolder;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NewFile;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_DIYREFRESH;
        private System.Windows.Forms.ToolStripMenuItem 刷新资源ToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonX button_ReFreshDIYSource;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ListView listView2;
    }
}
