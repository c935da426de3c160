namespace MovieEditor2005
{
    partial class IKFKBoneAniForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IKFKBoneAniForm));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.advTreeFK = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle6 = new DevComponents.DotNetBar.ElementStyle();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxShowBones = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX_AddSelectedBoneFK = new System.Windows.Forms.Button();
            this.buttonX_DelBoneFK = new System.Windows.Forms.Button();
            this.buttonX_AddBoneFK = new System.Windows.Forms.Button();
            this.labelXFKBONE = new DevComponents.DotNetBar.LabelX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btn_RotZReset = new System.Windows.Forms.Button();
            this.btn_RotYReset = new System.Windows.Forms.Button();
            this.btn_RotXReset = new System.Windows.Forms.Button();
            this.slider_RotX = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_RotY = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_RotZ = new DevComponents.DotNetBar.Controls.Slider();
            this.tabItemFK = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.advTreeIk = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle5 = new DevComponents.DotNetBar.ElementStyle();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonGenerateBonebound = new System.Windows.Forms.Button();
            this.button_DelIK = new System.Windows.Forms.Button();
            this.labelX_RootBoneName = new DevComponents.DotNetBar.LabelX();
            this.buttonX_AddControlPoint = new System.Windows.Forms.Button();
            this.tabItemIK = new DevComponents.DotNetBar.TabItem(this.components);
            this.advTreeBone = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.panel_bone = new System.Windows.Forms.Panel();
            this.boneSelectorControl1 = new BoneSelector.BoneSelectorControl();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.curveDataManageWinFormControl1 = new CurveDataManageWinFormControlLib.CurveDataManageWinFormControl();
            this.curveDataEditWinFormControl1 = new CurveDataEditWinFormControlLib.CurveDataEditWinFormControl();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.advTreeAni = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector4 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle7 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle8 = new DevComponents.DotNetBar.ElementStyle();
            this.node1 = new DevComponents.AdvTree.Node();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFK)).BeginInit();
            this.groupPanel6.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeIk)).BeginInit();
            this.groupPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeBone)).BeginInit();
            this.panel_bone.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeAni)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.tabControl1);
            this.groupPanel1.Controls.Add(this.advTreeBone);
            this.groupPanel1.Controls.Add(this.panel_bone);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel1.Location = new System.Drawing.Point(200, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(953, 321);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.tabControl1.ColorScheme.TabItemBackground = System.Drawing.Color.FromArgb(71, 71, 71);
            this.tabControl1.ColorScheme.TabItemBackground2 = System.Drawing.Color.FromArgb(43, 43, 43);
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(216, 220, 226), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(180, 189, 199), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(212, 217, 223), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(235, 235, 235), 1F)});
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabItemBorderDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tabControl1.ColorScheme.TabItemBorderLight = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControl1.ColorScheme.TabItemHotBackground = System.Drawing.Color.FromArgb(107, 107, 107);
            this.tabControl1.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabControl1.ColorScheme.TabItemHotBorder = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabItemHotBorderDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tabControl1.ColorScheme.TabItemHotBorderLight = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControl1.ColorScheme.TabItemHotText = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(90, 90, 90);
            this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(54, 54, 54);
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabItemSelectedBorderDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tabControl1.ColorScheme.TabItemSelectedBorderLight = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControl1.ColorScheme.TabItemSelectedText = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemText = System.Drawing.Color.Silver;
            this.tabControl1.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.ColorScheme.TabPanelBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(500, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 1;
            this.tabControl1.Size = new System.Drawing.Size(453, 321);
            this.tabControl1.TabIndex = 29;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemIK);
            this.tabControl1.Tabs.Add(this.tabItemFK);
            this.tabControl1.Text = "tabControl1";
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.advTreeFK);
            this.tabControlPanel2.Controls.Add(this.groupPanel6);
            this.tabControlPanel2.Controls.Add(this.groupPanel5);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(453, 295);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItemFK;
            // 
            // advTreeFK
            // 
            this.advTreeFK.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeFK.AllowDrop = true;
            this.advTreeFK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeFK.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeFK.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeFK.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTreeFK.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeFK.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeFK.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeFK.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeFK.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeFK.Location = new System.Drawing.Point(137, 1);
            this.advTreeFK.MultiSelect = true;
            this.advTreeFK.Name = "advTreeFK";
            this.advTreeFK.NodesConnector = this.nodeConnector3;
            this.advTreeFK.NodeSpacing = 0;
            this.advTreeFK.NodeStyle = this.elementStyle3;
            this.advTreeFK.NodeStyleSelected = this.elementStyle6;
            this.advTreeFK.PathSeparator = ";";
            this.advTreeFK.SelectionBox = false;
            this.advTreeFK.Size = new System.Drawing.Size(180, 185);
            this.advTreeFK.Styles.Add(this.elementStyle3);
            this.advTreeFK.Styles.Add(this.elementStyle6);
            this.advTreeFK.TabIndex = 38;
            this.advTreeFK.Text = "advTree1";
            this.advTreeFK.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeFK_AfterNodeSelect);
            this.advTreeFK.AfterNodeDeselect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeFK_AfterNodeSelect);
            // 
            // nodeConnector3
            // 
            this.nodeConnector3.LineColor = System.Drawing.Color.Silver;
            // 
            // elementStyle3
            // 
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 2;
            this.elementStyle3.PaddingTop = 2;
            this.elementStyle3.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle6
            // 
            this.elementStyle6.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle6.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle6.Name = "elementStyle6";
            this.elementStyle6.PaddingBottom = 2;
            this.elementStyle6.PaddingTop = 2;
            this.elementStyle6.TextColor = System.Drawing.Color.White;
            // 
            // groupPanel6
            // 
            this.groupPanel6.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel6.Controls.Add(this.checkBoxShowBones);
            this.groupPanel6.Controls.Add(this.buttonX_AddSelectedBoneFK);
            this.groupPanel6.Controls.Add(this.buttonX_DelBoneFK);
            this.groupPanel6.Controls.Add(this.buttonX_AddBoneFK);
            this.groupPanel6.Controls.Add(this.labelXFKBONE);
            this.groupPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel6.Location = new System.Drawing.Point(1, 1);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Size = new System.Drawing.Size(136, 185);
            this.groupPanel6.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel6.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.TabIndex = 41;
            // 
            // checkBoxShowBones
            // 
            this.checkBoxShowBones.Location = new System.Drawing.Point(9, 101);
            this.checkBoxShowBones.Name = "checkBoxShowBones";
            this.checkBoxShowBones.Size = new System.Drawing.Size(120, 23);
            this.checkBoxShowBones.TabIndex = 43;
            this.checkBoxShowBones.Text = "显示骨骼控制点";
            this.checkBoxShowBones.TextColor = System.Drawing.Color.Red;
            this.checkBoxShowBones.CheckedChanged += new System.EventHandler(this.checkBoxShowBones_CheckedChanged);
            // 
            // buttonX_AddSelectedBoneFK
            // 
            this.buttonX_AddSelectedBoneFK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddSelectedBoneFK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonX_AddSelectedBoneFK.BackgroundImage")));
            this.buttonX_AddSelectedBoneFK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddSelectedBoneFK.FlatAppearance.BorderSize = 0;
            this.buttonX_AddSelectedBoneFK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonX_AddSelectedBoneFK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonX_AddSelectedBoneFK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_AddSelectedBoneFK.ForeColor = System.Drawing.Color.Silver;
            this.buttonX_AddSelectedBoneFK.Location = new System.Drawing.Point(9, 79);
            this.buttonX_AddSelectedBoneFK.Name = "buttonX_AddSelectedBoneFK";
            this.buttonX_AddSelectedBoneFK.Size = new System.Drawing.Size(110, 22);
            this.buttonX_AddSelectedBoneFK.TabIndex = 42;
            this.buttonX_AddSelectedBoneFK.Text = "添加勾选骨骼FK";
            this.buttonX_AddSelectedBoneFK.UseVisualStyleBackColor = false;
            this.buttonX_AddSelectedBoneFK.Visible = false;
            this.buttonX_AddSelectedBoneFK.Click += new System.EventHandler(this.buttonX_AddSelectedBoneFK_Click);
            // 
            // buttonX_DelBoneFK
            // 
            this.buttonX_DelBoneFK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_DelBoneFK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonX_DelBoneFK.BackgroundImage")));
            this.buttonX_DelBoneFK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_DelBoneFK.FlatAppearance.BorderSize = 0;
            this.buttonX_DelBoneFK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonX_DelBoneFK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonX_DelBoneFK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_DelBoneFK.ForeColor = System.Drawing.Color.Silver;
            this.buttonX_DelBoneFK.Location = new System.Drawing.Point(8, 52);
            this.buttonX_DelBoneFK.Name = "buttonX_DelBoneFK";
            this.buttonX_DelBoneFK.Size = new System.Drawing.Size(110, 22);
            this.buttonX_DelBoneFK.TabIndex = 41;
            this.buttonX_DelBoneFK.Text = "删除骨骼FK";
            this.buttonX_DelBoneFK.UseVisualStyleBackColor = false;
            this.buttonX_DelBoneFK.Click += new System.EventHandler(this.buttonX_DelBoneFK_Click);
            // 
            // buttonX_AddBoneFK
            // 
            this.buttonX_AddBoneFK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddBoneFK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonX_AddBoneFK.BackgroundImage")));
            this.buttonX_AddBoneFK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddBoneFK.FlatAppearance.BorderSize = 0;
            this.buttonX_AddBoneFK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonX_AddBoneFK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonX_AddBoneFK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_AddBoneFK.ForeColor = System.Drawing.Color.Silver;
            this.buttonX_AddBoneFK.Location = new System.Drawing.Point(8, 24);
            this.buttonX_AddBoneFK.Name = "buttonX_AddBoneFK";
            this.buttonX_AddBoneFK.Size = new System.Drawing.Size(110, 22);
            this.buttonX_AddBoneFK.TabIndex = 40;
            this.buttonX_AddBoneFK.Text = "添加骨骼FK";
            this.buttonX_AddBoneFK.UseVisualStyleBackColor = false;
            this.buttonX_AddBoneFK.Click += new System.EventHandler(this.buttonX_AddBoneFK_Click);
            // 
            // labelXFKBONE
            // 
            this.labelXFKBONE.BackColor = System.Drawing.Color.Transparent;
            this.labelXFKBONE.ForeColor = System.Drawing.Color.Silver;
            this.labelXFKBONE.Location = new System.Drawing.Point(4, 130);
            this.labelXFKBONE.Name = "labelXFKBONE";
            this.labelXFKBONE.Size = new System.Drawing.Size(120, 49);
            this.labelXFKBONE.TabIndex = 39;
            this.labelXFKBONE.WordWrap = true;
            // 
            // groupPanel5
            // 
            this.groupPanel5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.btn_RotZReset);
            this.groupPanel5.Controls.Add(this.btn_RotYReset);
            this.groupPanel5.Controls.Add(this.btn_RotXReset);
            this.groupPanel5.Controls.Add(this.slider_RotX);
            this.groupPanel5.Controls.Add(this.slider_RotY);
            this.groupPanel5.Controls.Add(this.slider_RotZ);
            this.groupPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel5.Location = new System.Drawing.Point(1, 186);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Size = new System.Drawing.Size(451, 108);
            this.groupPanel5.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel5.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel5.TabIndex = 40;
            // 
            // btn_RotZReset
            // 
            this.btn_RotZReset.Location = new System.Drawing.Point(296, 73);
            this.btn_RotZReset.Name = "btn_RotZReset";
            this.btn_RotZReset.Size = new System.Drawing.Size(22, 18);
            this.btn_RotZReset.TabIndex = 40;
            this.btn_RotZReset.Text = "R";
            this.btn_RotZReset.UseVisualStyleBackColor = true;
            this.btn_RotZReset.Click += new System.EventHandler(this.btn_RotZReset_Click);
            // 
            // btn_RotYReset
            // 
            this.btn_RotYReset.Location = new System.Drawing.Point(296, 44);
            this.btn_RotYReset.Name = "btn_RotYReset";
            this.btn_RotYReset.Size = new System.Drawing.Size(22, 18);
            this.btn_RotYReset.TabIndex = 39;
            this.btn_RotYReset.Text = "R";
            this.btn_RotYReset.UseVisualStyleBackColor = true;
            this.btn_RotYReset.Click += new System.EventHandler(this.btn_RotYReset_Click);
            // 
            // btn_RotXReset
            // 
            this.btn_RotXReset.Location = new System.Drawing.Point(296, 15);
            this.btn_RotXReset.Name = "btn_RotXReset";
            this.btn_RotXReset.Size = new System.Drawing.Size(22, 18);
            this.btn_RotXReset.TabIndex = 38;
            this.btn_RotXReset.Text = "R";
            this.btn_RotXReset.UseVisualStyleBackColor = true;
            this.btn_RotXReset.Click += new System.EventHandler(this.btn_RotXReset_Click);
            // 
            // slider_RotX
            // 
            this.slider_RotX.BackColor = System.Drawing.Color.Transparent;
            this.slider_RotX.LabelWidth = 32;
            this.slider_RotX.Location = new System.Drawing.Point(16, 15);
            this.slider_RotX.Maximum = 180;
            this.slider_RotX.Minimum = -180;
            this.slider_RotX.Name = "slider_RotX";
            this.slider_RotX.Size = new System.Drawing.Size(278, 18);
            this.slider_RotX.TabIndex = 36;
            this.slider_RotX.Text = "X轴";
            this.slider_RotX.TextColor = System.Drawing.Color.Silver;
            this.slider_RotX.Value = 0;
            this.slider_RotX.ValueChanged += new System.EventHandler(this.slider_RotX_ValueChanged);
            // 
            // slider_RotY
            // 
            this.slider_RotY.BackColor = System.Drawing.Color.Transparent;
            this.slider_RotY.LabelWidth = 32;
            this.slider_RotY.Location = new System.Drawing.Point(16, 44);
            this.slider_RotY.Maximum = 180;
            this.slider_RotY.Minimum = -180;
            this.slider_RotY.Name = "slider_RotY";
            this.slider_RotY.Size = new System.Drawing.Size(278, 18);
            this.slider_RotY.TabIndex = 35;
            this.slider_RotY.Text = "Y轴";
            this.slider_RotY.TextColor = System.Drawing.Color.Silver;
            this.slider_RotY.Value = 0;
            this.slider_RotY.ValueChanged += new System.EventHandler(this.slider_RotY_ValueChanged);
            // 
            // slider_RotZ
            // 
            this.slider_RotZ.BackColor = System.Drawing.Color.Transparent;
            this.slider_RotZ.LabelWidth = 32;
            this.slider_RotZ.Location = new System.Drawing.Point(16, 73);
            this.slider_RotZ.Maximum = 180;
            this.slider_RotZ.Minimum = -180;
            this.slider_RotZ.Name = "slider_RotZ";
            this.slider_RotZ.Size = new System.Drawing.Size(278, 18);
            this.slider_RotZ.TabIndex = 37;
            this.slider_RotZ.Text = "Z轴";
            this.slider_RotZ.TextColor = System.Drawing.Color.Silver;
            this.slider_RotZ.Value = 0;
            this.slider_RotZ.ValueChanged += new System.EventHandler(this.slider_RotZ_ValueChanged);
            // 
            // tabItemFK
            // 
            this.tabItemFK.AttachedControl = this.tabControlPanel2;
            this.tabItemFK.Name = "tabItemFK";
            this.tabItemFK.Text = "FK模式";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.tabControlPanel1.Controls.Add(this.advTreeIk);
            this.tabControlPanel1.Controls.Add(this.groupPanel4);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(453, 295);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.ForeColor.Color = System.Drawing.Color.Silver;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItemIK;
            // 
            // advTreeIk
            // 
            this.advTreeIk.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeIk.AllowDrop = true;
            this.advTreeIk.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeIk.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeIk.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeIk.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTreeIk.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeIk.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeIk.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeIk.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeIk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeIk.ForeColor = System.Drawing.Color.Silver;
            this.advTreeIk.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeIk.Location = new System.Drawing.Point(137, 1);
            this.advTreeIk.Name = "advTreeIk";
            this.advTreeIk.NodesConnector = this.nodeConnector2;
            this.advTreeIk.NodeSpacing = 0;
            this.advTreeIk.NodeStyle = this.elementStyle2;
            this.advTreeIk.NodeStyleSelected = this.elementStyle5;
            this.advTreeIk.PathSeparator = ";";
            this.advTreeIk.SelectionBox = false;
            this.advTreeIk.Size = new System.Drawing.Size(315, 293);
            this.advTreeIk.Styles.Add(this.elementStyle2);
            this.advTreeIk.Styles.Add(this.elementStyle5);
            this.advTreeIk.TabIndex = 21;
            this.advTreeIk.Text = "advTree1";
            this.advTreeIk.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeIk_AfterNodeSelect);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle5
            // 
            this.elementStyle5.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle5.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle5.Name = "elementStyle5";
            this.elementStyle5.PaddingBottom = 2;
            this.elementStyle5.PaddingTop = 2;
            this.elementStyle5.TextColor = System.Drawing.Color.White;
            // 
            // groupPanel4
            // 
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.buttonGenerateBonebound);
            this.groupPanel4.Controls.Add(this.button_DelIK);
            this.groupPanel4.Controls.Add(this.labelX_RootBoneName);
            this.groupPanel4.Controls.Add(this.buttonX_AddControlPoint);
            this.groupPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel4.Location = new System.Drawing.Point(1, 1);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(136, 293);
            this.groupPanel4.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel4.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel4.Style.BackColorGradientAngle = 90;
            this.groupPanel4.Style.BorderBottomWidth = 1;
            this.groupPanel4.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel4.Style.BorderLeftWidth = 1;
            this.groupPanel4.Style.BorderRightWidth = 1;
            this.groupPanel4.Style.BorderTopWidth = 1;
            this.groupPanel4.Style.CornerDiameter = 4;
            this.groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel4.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel4.TabIndex = 26;
            // 
            // buttonGenerateBonebound
            // 
            this.buttonGenerateBonebound.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonGenerateBonebound.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGenerateBonebound.BackgroundImage")));
            this.buttonGenerateBonebound.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonGenerateBonebound.FlatAppearance.BorderSize = 0;
            this.buttonGenerateBonebound.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonGenerateBonebound.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonGenerateBonebound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGenerateBonebound.ForeColor = System.Drawing.Color.Silver;
            this.buttonGenerateBonebound.Location = new System.Drawing.Point(8, 97);
            this.buttonGenerateBonebound.Name = "buttonGenerateBonebound";
            this.buttonGenerateBonebound.Size = new System.Drawing.Size(110, 22);
            this.buttonGenerateBonebound.TabIndex = 28;
            this.buttonGenerateBonebound.Text = "生成骨骼约束";
            this.buttonGenerateBonebound.UseVisualStyleBackColor = false;
            this.buttonGenerateBonebound.Click += new System.EventHandler(this.buttonGenerateBonebound_Click);
            // 
            // button_DelIK
            // 
            this.button_DelIK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_DelIK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_DelIK.BackgroundImage")));
            this.button_DelIK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_DelIK.FlatAppearance.BorderSize = 0;
            this.button_DelIK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_DelIK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_DelIK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_DelIK.ForeColor = System.Drawing.Color.Silver;
            this.button_DelIK.Location = new System.Drawing.Point(8, 52);
            this.button_DelIK.Name = "button_DelIK";
            this.button_DelIK.Size = new System.Drawing.Size(110, 22);
            this.button_DelIK.TabIndex = 27;
            this.button_DelIK.Text = "删除骨骼IK";
            this.button_DelIK.UseVisualStyleBackColor = false;
            this.button_DelIK.Click += new System.EventHandler(this.button_DelIK_Click);
            // 
            // labelX_RootBoneName
            // 
            this.labelX_RootBoneName.BackColor = System.Drawing.Color.Transparent;
            this.labelX_RootBoneName.ForeColor = System.Drawing.Color.Silver;
            this.labelX_RootBoneName.Location = new System.Drawing.Point(4, 130);
            this.labelX_RootBoneName.Name = "labelX_RootBoneName";
            this.labelX_RootBoneName.Size = new System.Drawing.Size(120, 16);
            this.labelX_RootBoneName.TabIndex = 23;
            this.labelX_RootBoneName.Text = "RootBone:";
            // 
            // buttonX_AddControlPoint
            // 
            this.buttonX_AddControlPoint.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddControlPoint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonX_AddControlPoint.BackgroundImage")));
            this.buttonX_AddControlPoint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddControlPoint.FlatAppearance.BorderSize = 0;
            this.buttonX_AddControlPoint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonX_AddControlPoint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonX_AddControlPoint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_AddControlPoint.ForeColor = System.Drawing.Color.Silver;
            this.buttonX_AddControlPoint.Location = new System.Drawing.Point(8, 24);
            this.buttonX_AddControlPoint.Name = "buttonX_AddControlPoint";
            this.buttonX_AddControlPoint.Size = new System.Drawing.Size(110, 22);
            this.buttonX_AddControlPoint.TabIndex = 26;
            this.buttonX_AddControlPoint.Text = "添加骨骼IK";
            this.buttonX_AddControlPoint.UseVisualStyleBackColor = false;
            this.buttonX_AddControlPoint.Click += new System.EventHandler(this.buttonX_AddIK_Click);
            // 
            // tabItemIK
            // 
            this.tabItemIK.AttachedControl = this.tabControlPanel1;
            this.tabItemIK.Name = "tabItemIK";
            this.tabItemIK.Text = "IK模式";
            this.tabItemIK.Visible = false;
            // 
            // advTreeBone
            // 
            this.advTreeBone.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeBone.AllowDrop = true;
            this.advTreeBone.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeBone.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeBone.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeBone.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTreeBone.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeBone.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeBone.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeBone.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeBone.Dock = System.Windows.Forms.DockStyle.Left;
            this.advTreeBone.DragDropEnabled = false;
            this.advTreeBone.ForeColor = System.Drawing.Color.Silver;
            this.advTreeBone.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeBone.Location = new System.Drawing.Point(200, 0);
            this.advTreeBone.MultiSelect = true;
            this.advTreeBone.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
            this.advTreeBone.Name = "advTreeBone";
            this.advTreeBone.NodesConnector = this.nodeConnector1;
            this.advTreeBone.NodeSpacing = 0;
            this.advTreeBone.NodeStyle = this.elementStyle1;
            this.advTreeBone.NodeStyleSelected = this.elementStyle4;
            this.advTreeBone.PathSeparator = ";";
            this.advTreeBone.Size = new System.Drawing.Size(300, 321);
            this.advTreeBone.Styles.Add(this.elementStyle1);
            this.advTreeBone.Styles.Add(this.elementStyle4);
            this.advTreeBone.TabIndex = 20;
            this.advTreeBone.Text = "advTree1";
            this.advTreeBone.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeBone_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.Color.Silver;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.PaddingBottom = 2;
            this.elementStyle4.PaddingTop = 2;
            this.elementStyle4.TextColor = System.Drawing.Color.White;
            // 
            // panel_bone
            // 
            this.panel_bone.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel_bone.Controls.Add(this.boneSelectorControl1);
            this.panel_bone.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_bone.ForeColor = System.Drawing.Color.Silver;
            this.panel_bone.Location = new System.Drawing.Point(0, 0);
            this.panel_bone.Name = "panel_bone";
            this.panel_bone.Size = new System.Drawing.Size(200, 321);
            this.panel_bone.TabIndex = 26;
            // 
            // boneSelectorControl1
            // 
            this.boneSelectorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boneSelectorControl1.ForeColor = System.Drawing.Color.DimGray;
            this.boneSelectorControl1.Location = new System.Drawing.Point(0, 0);
            this.boneSelectorControl1.Name = "boneSelectorControl1";
            this.boneSelectorControl1.Size = new System.Drawing.Size(200, 321);
            this.boneSelectorControl1.TabIndex = 0;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.splitContainer1);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel2.Location = new System.Drawing.Point(200, 321);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(953, 241);
            this.groupPanel2.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.curveDataManageWinFormControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.curveDataEditWinFormControl1);
            this.splitContainer1.Size = new System.Drawing.Size(953, 241);
            this.splitContainer1.SplitterDistance = 194;
            this.splitContainer1.TabIndex = 0;
            // 
            // curveDataManageWinFormControl1
            // 
            this.curveDataManageWinFormControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveDataManageWinFormControl1.Location = new System.Drawing.Point(0, 0);
            this.curveDataManageWinFormControl1.Name = "curveDataManageWinFormControl1";
            this.curveDataManageWinFormControl1.Size = new System.Drawing.Size(194, 241);
            this.curveDataManageWinFormControl1.TabIndex = 13;
            // 
            // curveDataEditWinFormControl1
            // 
            this.curveDataEditWinFormControl1.AnimationInterval = 100;
            this.curveDataEditWinFormControl1.AutoResize = true;
            this.curveDataEditWinFormControl1.CurrentLineType = CurveDataEditControlLib.Utils.LineType.Curve;
            this.curveDataEditWinFormControl1.CurrentOperateMode = CurveDataEditControlLib.Utils.OperateMode.Normal;
            this.curveDataEditWinFormControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveDataEditWinFormControl1.GridXMarkVisible = true;
            this.curveDataEditWinFormControl1.Location = new System.Drawing.Point(0, 0);
            this.curveDataEditWinFormControl1.MaxFrame = -1;
            this.curveDataEditWinFormControl1.MinRenderX = -11D;
            this.curveDataEditWinFormControl1.Name = "curveDataEditWinFormControl1";
            this.curveDataEditWinFormControl1.Size = new System.Drawing.Size(755, 241);
            this.curveDataEditWinFormControl1.TabIndex = 12;
            this.curveDataEditWinFormControl1.TimeShaftControlBackColor = System.Windows.Media.Color.FromArgb(255, 55, 55, 55);
            this.curveDataEditWinFormControl1.TimeShaftControlKeyFrameVisible = true;
            this.curveDataEditWinFormControl1.TimeShaftCursorFrame = 0;
            this.curveDataEditWinFormControl1.TimeShaftCursorVisible = true;
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.advTreeAni);
            this.groupPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel3.Location = new System.Drawing.Point(0, 0);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(200, 562);
            this.groupPanel3.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel3.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.TabIndex = 2;
            this.groupPanel3.Visible = false;
            // 
            // advTreeAni
            // 
            this.advTreeAni.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeAni.AllowDrop = true;
            this.advTreeAni.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeAni.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeAni.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeAni.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTreeAni.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeAni.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeAni.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.advTreeAni.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeAni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeAni.ForeColor = System.Drawing.Color.Silver;
            this.advTreeAni.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeAni.Location = new System.Drawing.Point(0, 0);
            this.advTreeAni.Name = "advTreeAni";
            this.advTreeAni.NodesConnector = this.nodeConnector4;
            this.advTreeAni.NodeSpacing = 0;
            this.advTreeAni.NodeStyle = this.elementStyle7;
            this.advTreeAni.NodeStyleSelected = this.elementStyle8;
            this.advTreeAni.PathSeparator = ";";
            this.advTreeAni.SelectionBox = false;
            this.advTreeAni.Size = new System.Drawing.Size(200, 562);
            this.advTreeAni.Styles.Add(this.elementStyle7);
            this.advTreeAni.Styles.Add(this.elementStyle8);
            this.advTreeAni.TabIndex = 21;
            this.advTreeAni.Text = "advTree1";
            this.advTreeAni.Visible = false;
            this.advTreeAni.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeAni_AfterNodeSelect);
            // 
            // nodeConnector4
            // 
            this.nodeConnector4.LineColor = System.Drawing.Color.Silver;
            // 
            // elementStyle7
            // 
            this.elementStyle7.Name = "elementStyle7";
            this.elementStyle7.PaddingBottom = 2;
            this.elementStyle7.PaddingTop = 2;
            this.elementStyle7.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle8
            // 
            this.elementStyle8.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle8.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle8.Name = "elementStyle8";
            this.elementStyle8.PaddingBottom = 2;
            this.elementStyle8.PaddingTop = 2;
            this.elementStyle8.TextColor = System.Drawing.Color.White;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // IKFKBoneAniForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1153, 562);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.groupPanel3);
            this.DoubleBuffered = true;
            this.Name = "IKFKBoneAniForm";
            this.Text = "骨骼动画编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IKFKBoneAniForm_FormClosing);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFK)).EndInit();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel5.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeIk)).EndInit();
            this.groupPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeBone)).EndInit();
            this.panel_bone.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeAni)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.Panel panel_bone;
        private DevComponents.DotNetBar.LabelX labelX_RootBoneName;
        private DevComponents.AdvTree.AdvTree advTreeBone;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.AdvTree advTreeIk;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CurveDataManageWinFormControlLib.CurveDataManageWinFormControl curveDataManageWinFormControl1;
        private CurveDataEditWinFormControlLib.CurveDataEditWinFormControl curveDataEditWinFormControl1;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemIK;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItemFK;
        private DevComponents.DotNetBar.Controls.Slider slider_RotZ;
        private DevComponents.DotNetBar.Controls.Slider slider_RotY;
        private DevComponents.AdvTree.AdvTree advTreeFK;
        private DevComponents.AdvTree.NodeConnector nodeConnector3;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.LabelX labelXFKBONE;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private System.Windows.Forms.Button buttonGenerateBonebound;
        private System.Windows.Forms.Button button_DelIK;
        private System.Windows.Forms.Button buttonX_AddControlPoint;
        private DevComponents.DotNetBar.ElementStyle elementStyle5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private System.Windows.Forms.Button buttonX_DelBoneFK;
        private System.Windows.Forms.Button buttonX_AddBoneFK;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.ElementStyle elementStyle6;
        private DevComponents.AdvTree.AdvTree advTreeAni;
        private DevComponents.AdvTree.NodeConnector nodeConnector4;
        private DevComponents.DotNetBar.ElementStyle elementStyle7;
        private DevComponents.DotNetBar.ElementStyle elementStyle8;
        private BoneSelector.BoneSelectorControl boneSelectorControl1;
        private DevComponents.AdvTree.Node node1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonX_AddSelectedBoneFK;
        private DevComponents.DotNetBar.Controls.Slider slider_RotX;
        private System.Windows.Forms.Button btn_RotXReset;
        private System.Windows.Forms.Button btn_RotZReset;
        private System.Windows.Forms.Button btn_RotYReset;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowBones;
    }
}
