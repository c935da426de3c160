namespace MovieEditor2005
{
    partial class OutLineView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutLineView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.advTreeItem = new DevComponents.AdvTree.AdvTree();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.contextMenuBar3 = new DevComponents.DotNetBar.ContextMenuBar();
            this.DirectNodeItem = new DevComponents.DotNetBar.ButtonItem();
            this.AddNewDirectorItem = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuBar2 = new DevComponents.DotNetBar.ContextMenuBar();
            this.ObjectPopup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_AddToAniGoup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_DelElement = new DevComponents.DotNetBar.ButtonItem();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Action = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.advTreeItem);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.splitContainer1.Panel2.Controls.Add(this.contextMenuBar3);
            this.splitContainer1.Panel2.Controls.Add(this.contextMenuBar2);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(755, 438);
            this.splitContainer1.SplitterDistance = 269;
            this.splitContainer1.TabIndex = 8;
            // 
            // advTreeItem
            // 
            this.advTreeItem.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeItem.AllowDrop = true;
            this.advTreeItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeItem.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeItem.DoubleClickTogglesNode = false;
            this.advTreeItem.DragDropEnabled = false;
            this.advTreeItem.ForeColor = System.Drawing.Color.Silver;
            this.advTreeItem.ImageList = this.imageList1;
            this.advTreeItem.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeItem.Location = new System.Drawing.Point(0, 0);
            this.advTreeItem.Name = "advTreeItem";
            this.advTreeItem.NodesConnector = this.nodeConnector1;
            this.advTreeItem.NodeStyle = this.elementStyle1;
            this.advTreeItem.NodeStyleSelected = this.elementStyle2;
            this.advTreeItem.PathSeparator = ";";
            this.advTreeItem.SelectionBox = false;
            this.advTreeItem.Size = new System.Drawing.Size(269, 438);
            this.advTreeItem.Styles.Add(this.elementStyle1);
            this.advTreeItem.Styles.Add(this.elementStyle2);
            this.advTreeItem.TabIndex = 0;
            this.advTreeItem.Text = "advTree1";
            this.advTreeItem.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeItem_AfterNodeSelect);
            this.advTreeItem.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeItem_NodeDoubleClick);
            this.advTreeItem.SelectedIndexChanged += new System.EventHandler(this.advTreeItem_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ToolBar5_1_all_24.png");
            this.imageList1.Images.SetKeyName(1, "ToolBar5_2_camera_24.png");
            this.imageList1.Images.SetKeyName(2, "ToolBar5_4_null_24.png");
            this.imageList1.Images.SetKeyName(3, "ToolBar5_3_actors_24.png");
            this.imageList1.Images.SetKeyName(4, "ToolBar5_6_player_24.png");
            this.imageList1.Images.SetKeyName(5, "ToolBar5_7_track_24.png");
            this.imageList1.Images.SetKeyName(6, "ToolBar5_5_director_24.png");
            this.imageList1.Images.SetKeyName(7, "ToolBar5_8_group_24.png");
            this.imageList1.Images.SetKeyName(8, "ToolBar5_10_light_24.png");
            this.imageList1.Images.SetKeyName(9, "ToolBar5_11_material_24.png");
            this.imageList1.Images.SetKeyName(10, "ToolBar7_2_camera_24.png");
            this.imageList1.Images.SetKeyName(11, "ToolBar7_4_null_24.png");
            this.imageList1.Images.SetKeyName(12, "ToolBar7_3_actors_24.png");
            this.imageList1.Images.SetKeyName(13, "ToolBar7_6_player_24.png");
            this.imageList1.Images.SetKeyName(14, "ToolBar7_7_track_24.png");
            this.imageList1.Images.SetKeyName(15, "ToolBar7_5_director_24.png");
            this.imageList1.Images.SetKeyName(16, "ToolBar7_8_group_24.png");
            this.imageList1.Images.SetKeyName(17, "ToolBar7_10_light_24.png");
            this.imageList1.Images.SetKeyName(18, "ToolBar6_11_material_24.png");
            this.imageList1.Images.SetKeyName(19, "ToolBar6_9_action_24.png");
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
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // 
            // contextMenuBar3
            // 
            this.contextMenuBar3.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar3.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar3.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.contextMenuBar3.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar3.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar3.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar3.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar3.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar3.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar3.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar3.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.contextMenuBar3.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.contextMenuBar3.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar3.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar3.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.contextMenuBar3.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.contextMenuBar3.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar3.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.contextMenuBar3.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.contextMenuBar3.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar3.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.contextMenuBar3.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.contextMenuBar3.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar3.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar3.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar3.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar3.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar3.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.contextMenuBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.DirectNodeItem});
            this.contextMenuBar3.Location = new System.Drawing.Point(32, 324);
            this.contextMenuBar3.Name = "contextMenuBar3";
            this.contextMenuBar3.Size = new System.Drawing.Size(170, 27);
            this.contextMenuBar3.Stretch = true;
            this.contextMenuBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.contextMenuBar3.TabIndex = 1;
            this.contextMenuBar3.TabStop = false;
            this.contextMenuBar3.Text = "contextMenuBar3";
            // 
            // DirectNodeItem
            // 
            this.DirectNodeItem.AutoExpandOnClick = true;
            this.DirectNodeItem.ImagePaddingHorizontal = 8;
            this.DirectNodeItem.Name = "DirectNodeItem";
            this.DirectNodeItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.AddNewDirectorItem});
            this.DirectNodeItem.Text = "DirectNodeItem";
            // 
            // AddNewDirectorItem
            // 
            this.AddNewDirectorItem.ImagePaddingHorizontal = 8;
            this.AddNewDirectorItem.Name = "AddNewDirectorItem";
            this.AddNewDirectorItem.Text = "添加新导演";
            this.AddNewDirectorItem.Click += new System.EventHandler(this.AddNewDirectorItem_Click);
            // 
            // contextMenuBar2
            // 
            this.contextMenuBar2.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar2.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar2.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.contextMenuBar2.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar2.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar2.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar2.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar2.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar2.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar2.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar2.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.contextMenuBar2.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.contextMenuBar2.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar2.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar2.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.contextMenuBar2.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.contextMenuBar2.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar2.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.contextMenuBar2.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.contextMenuBar2.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar2.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.contextMenuBar2.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.contextMenuBar2.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar2.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar2.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar2.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar2.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar2.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.contextMenuBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ObjectPopup});
            this.contextMenuBar2.Location = new System.Drawing.Point(32, 210);
            this.contextMenuBar2.Name = "contextMenuBar2";
            this.contextMenuBar2.Size = new System.Drawing.Size(115, 27);
            this.contextMenuBar2.Stretch = true;
            this.contextMenuBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.contextMenuBar2.TabIndex = 0;
            this.contextMenuBar2.TabStop = false;
            this.contextMenuBar2.Text = "contextMenuBar2";
            // 
            // ObjectPopup
            // 
            this.ObjectPopup.AutoExpandOnClick = true;
            this.ObjectPopup.ImagePaddingHorizontal = 8;
            this.ObjectPopup.Name = "ObjectPopup";
            this.ObjectPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_AddToAniGoup,
            this.buttonItem_DelElement});
            this.ObjectPopup.Text = "ObjectPopup";
            this.ObjectPopup.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.ObjectPopup_PopupOpen);
            // 
            // buttonItem_AddToAniGoup
            // 
            this.buttonItem_AddToAniGoup.ImagePaddingHorizontal = 8;
            this.buttonItem_AddToAniGoup.Name = "buttonItem_AddToAniGoup";
            this.buttonItem_AddToAniGoup.Text = "添加动画组";
            this.buttonItem_AddToAniGoup.Visible = false;
            this.buttonItem_AddToAniGoup.Click += new System.EventHandler(this.buttonItem_AddToAniGoup_Click);
            // 
            // buttonItem_DelElement
            // 
            this.buttonItem_DelElement.BeginGroup = true;
            this.buttonItem_DelElement.ImagePaddingHorizontal = 8;
            this.buttonItem_DelElement.Name = "buttonItem_DelElement";
            this.buttonItem_DelElement.Text = "删除";
            this.buttonItem_DelElement.Click += new System.EventHandler(this.buttonItem_DelElement_Click);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.contextMenuBar1.Location = new System.Drawing.Point(225, 100);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(75, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.contextMenuBar1.TabIndex = 1;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel_Action});
            this.statusStrip1.Location = new System.Drawing.Point(0, 438);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(755, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Silver;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(75, 17);
            this.toolStripStatusLabel1.Text = "对象总数：0";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel6.Text = "  ";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.ForeColor = System.Drawing.Color.Silver;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabel5.Text = "Action总数：";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.toolStripStatusLabel3.ForeColor = System.Drawing.Color.Silver;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(32, 17);
            this.toolStripStatusLabel3.Text = "      ";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.Silver;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(28, 17);
            this.toolStripStatusLabel4.Text = "     ";
            // 
            // toolStripStatusLabel_Action
            // 
            this.toolStripStatusLabel_Action.ForeColor = System.Drawing.Color.Silver;
            this.toolStripStatusLabel_Action.Name = "toolStripStatusLabel_Action";
            this.toolStripStatusLabel_Action.Size = new System.Drawing.Size(0, 17);
            // 
            // OutLineView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 460);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OutLineView";
            this.Text = "大纲视图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutLineView_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.AdvTree.AdvTree advTreeItem;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar2;
        private DevComponents.DotNetBar.ButtonItem ObjectPopup;
        private DevComponents.DotNetBar.ButtonItem buttonItem_AddToAniGoup;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar3;
        private DevComponents.DotNetBar.ButtonItem DirectNodeItem;
        private DevComponents.DotNetBar.ButtonItem AddNewDirectorItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem_DelElement;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Action;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
    }
}
