namespace MovieEditor.ResourceExplorer
{
    partial class FaceAniBrower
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaceAniBrower));
            this.advTree_Ani = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.button_OK = new System.Windows.Forms.Button();
            this.button_SelectGroundTex = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.textBox_MoveSpeed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.textBox_AniSpeed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.label_AniLength = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.label_AniName = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx_View = new DevComponents.DotNetBar.PanelEx();
            this.button_Search = new System.Windows.Forms.Button();
            this.textBox_Search = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem3 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem4 = new DevComponents.DotNetBar.DockContainerItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_AniPos = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.slider_AniPos = new DevComponents.DotNetBar.Controls.Slider();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Ani)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // advTree_Ani
            this.advTree_Ani.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_Ani.AllowDrop = true;
            this.advTree_Ani.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Ani.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Ani.BackgroundStyle.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Ani.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Ani.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTree_Ani.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Ani.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Ani.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Ani.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_Ani.Dock = System.Windows.Forms.DockStyle.Left;
            this.advTree_Ani.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_Ani.Location = new System.Drawing.Point(0, 0);
            this.advTree_Ani.Name = "advTree_Ani";
            this.advTree_Ani.NodesConnector = this.nodeConnector1;
            this.advTree_Ani.NodeSpacing = 0;
            this.advTree_Ani.NodeStyle = this.elementStyle1;
            this.advTree_Ani.NodeStyleSelected = this.elementStyle2;
            this.advTree_Ani.PathSeparator = ";";
            this.advTree_Ani.SelectionBox = false;
            this.advTree_Ani.Size = new System.Drawing.Size(300, 322);
            this.advTree_Ani.Styles.Add(this.elementStyle1);
            this.advTree_Ani.Styles.Add(this.elementStyle2);
            this.advTree_Ani.TabIndex = 0;
            this.advTree_Ani.Text = "advTree1";
            this.advTree_Ani.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_Ani_AfterNodeSelect);
            // nodeConnector1
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // elementStyle1
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // elementStyle2
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // button_Cancel
            this.button_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Cancel.ForeColor = System.Drawing.Color.Silver;
            this.button_Cancel.ImageIndex = 0;
            this.button_Cancel.ImageList = this.imageList2;
            this.button_Cancel.Location = new System.Drawing.Point(730, 4);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(110, 22);
            this.button_Cancel.TabIndex = 19;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.MouseLeave += new System.EventHandler(this.button_Cancel_MouseLeave);
            this.button_Cancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_Cancel_MouseMove);
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            this.button_Cancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Cancel_MouseDown);
            // imageList2
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "button_110X22.png");
            this.imageList2.Images.SetKeyName(1, "buttonMouseDown_110X22.png");
            this.imageList2.Images.SetKeyName(2, "buttonMouseMove_110X22.png");
            // button_OK
            this.button_OK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatAppearance.BorderSize = 0;
            this.button_OK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_OK.ForeColor = System.Drawing.Color.Silver;
            this.button_OK.ImageIndex = 0;
            this.button_OK.ImageList = this.imageList2;
            this.button_OK.Location = new System.Drawing.Point(560, 4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(110, 22);
            this.button_OK.TabIndex = 18;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.MouseLeave += new System.EventHandler(this.button_OK_MouseLeave);
            this.button_OK.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseMove);
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            this.button_OK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseDown);
            // button_SelectGroundTex
            this.button_SelectGroundTex.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_SelectGroundTex.FlatAppearance.BorderSize = 0;
            this.button_SelectGroundTex.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_SelectGroundTex.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_SelectGroundTex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_SelectGroundTex.ImageIndex = 0;
            this.button_SelectGroundTex.ImageList = this.imageList1;
            this.button_SelectGroundTex.Location = new System.Drawing.Point(4, 268);
            this.button_SelectGroundTex.Name = "button_SelectGroundTex";
            this.button_SelectGroundTex.Size = new System.Drawing.Size(220, 22);
            this.button_SelectGroundTex.TabIndex = 17;
            this.button_SelectGroundTex.Text = "地板贴图";
            this.button_SelectGroundTex.UseVisualStyleBackColor = true;
            this.button_SelectGroundTex.MouseLeave += new System.EventHandler(this.button_SelectGroundTex_MouseLeave);
            this.button_SelectGroundTex.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_SelectGroundTex_MouseMove);
            this.button_SelectGroundTex.Click += new System.EventHandler(this.button_SelectGroundTex_Click);
            this.button_SelectGroundTex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_SelectGroundTex_MouseDown);
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "button_220X22.png");
            this.imageList1.Images.SetKeyName(1, "buttonMouseDown_220X22.png");
            this.imageList1.Images.SetKeyName(2, "buttonMouseMove_220X22.png");
            // textBox_MoveSpeed
            this.textBox_MoveSpeed.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_MoveSpeed.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_MoveSpeed.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_MoveSpeed.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_MoveSpeed.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_MoveSpeed.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_MoveSpeed.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_MoveSpeed.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_MoveSpeed.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_MoveSpeed.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_MoveSpeed.Border.Class = "TextBoxBorder";
            this.textBox_MoveSpeed.ForeColor = System.Drawing.Color.Silver;
            this.textBox_MoveSpeed.Location = new System.Drawing.Point(127, 232);
            this.textBox_MoveSpeed.Name = "textBox_MoveSpeed";
            this.textBox_MoveSpeed.Size = new System.Drawing.Size(65, 21);
            this.textBox_MoveSpeed.TabIndex = 13;
            this.textBox_MoveSpeed.Text = "0";
            this.textBox_MoveSpeed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_MoveSpeed_KeyDown);
            // labelX9
            this.labelX9.Location = new System.Drawing.Point(8, 232);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(75, 21);
            this.labelX9.TabIndex = 10;
            this.labelX9.Text = "位移速度";
            // textBox_AniSpeed
            this.textBox_AniSpeed.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_AniSpeed.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_AniSpeed.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_AniSpeed.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_AniSpeed.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_AniSpeed.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_AniSpeed.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_AniSpeed.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_AniSpeed.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_AniSpeed.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_AniSpeed.Border.Class = "TextBoxBorder";
            this.textBox_AniSpeed.ForeColor = System.Drawing.Color.Silver;
            this.textBox_AniSpeed.Location = new System.Drawing.Point(127, 136);
            this.textBox_AniSpeed.Name = "textBox_AniSpeed";
            this.textBox_AniSpeed.Size = new System.Drawing.Size(65, 21);
            this.textBox_AniSpeed.TabIndex = 6;
            this.textBox_AniSpeed.Text = "1.0";
            this.textBox_AniSpeed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_AniSpeed_KeyDown);
            // labelX6
            this.labelX6.Location = new System.Drawing.Point(8, 136);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(85, 21);
            this.labelX6.TabIndex = 5;
            this.labelX6.Text = "动作播放速度";
            // label_AniLength
            this.label_AniLength.Location = new System.Drawing.Point(127, 98);
            this.label_AniLength.Name = "label_AniLength";
            this.label_AniLength.Size = new System.Drawing.Size(100, 16);
            this.label_AniLength.TabIndex = 4;
            this.label_AniLength.Text = "0";
            // labelX3
            this.labelX3.Location = new System.Drawing.Point(8, 98);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(110, 16);
            this.labelX3.TabIndex = 2;
            this.labelX3.Text = "动作长度（毫秒）";
            // label_AniName
            this.label_AniName.Location = new System.Drawing.Point(127, 60);
            this.label_AniName.Name = "label_AniName";
            this.label_AniName.Size = new System.Drawing.Size(100, 16);
            this.label_AniName.TabIndex = 1;
            this.label_AniName.Text = "无";
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(8, 60);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 16);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "选中动作";
            // panelEx_View
            this.panelEx_View.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_View.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx_View.Location = new System.Drawing.Point(542, 0);
            this.panelEx_View.Name = "panelEx_View";
            this.panelEx_View.Size = new System.Drawing.Size(322, 322);
            this.panelEx_View.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_View.Style.BackColor1.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelEx_View.Style.BackColor2.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelEx_View.Style.BorderColor.Color = System.Drawing.Color.FromArgb(20, 20, 20);
            this.panelEx_View.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_View.Style.GradientAngle = 90;
            this.panelEx_View.TabIndex = 0;
            this.panelEx_View.Text = "panelEx1";
            // button_Search
            this.button_Search.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Search.BackgroundImage")));
            this.button_Search.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Search.FlatAppearance.BorderSize = 0;
            this.button_Search.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Search.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.button_Search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Search.ForeColor = System.Drawing.Color.Silver;
            this.button_Search.ImageIndex = 0;
            this.button_Search.Location = new System.Drawing.Point(120, 4);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(24, 24);
            this.button_Search.TabIndex = 5;
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Visible = false;
            this.button_Search.MouseLeave += new System.EventHandler(this.button_Search_MouseLeave);
            this.button_Search.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_Search_MouseMove);
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            this.button_Search.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Search_MouseDown);
            // textBox_Search
            this.textBox_Search.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Search.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Search.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Search.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Search.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Search.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Search.Border.Class = "TextBoxBorder";
            this.textBox_Search.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Search.Location = new System.Drawing.Point(8, 8);
            this.textBox_Search.Name = "textBox_Search";
            this.textBox_Search.Size = new System.Drawing.Size(110, 21);
            this.textBox_Search.TabIndex = 0;
            this.textBox_Search.Visible = false;
            this.textBox_Search.TextChanged += new System.EventHandler(this.textBox_Search_TextChanged);
            // dockContainerItem1
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "dockContainerItem1";
            // dockContainerItem2
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "dockContainerItem2";
            // dockContainerItem3
            this.dockContainerItem3.Name = "dockContainerItem3";
            this.dockContainerItem3.Text = "dockContainerItem3";
            // dockContainerItem4
            this.dockContainerItem4.Name = "dockContainerItem4";
            this.dockContainerItem4.Text = "dockContainerItem4";
            // openFileDialog1
            this.openFileDialog1.FileName = "openFileDialog1";
            // groupPanel1
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBoxX_AniPos);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.slider_AniPos);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.label_AniName);
            this.groupPanel1.Controls.Add(this.button_SelectGroundTex);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.textBox_MoveSpeed);
            this.groupPanel1.Controls.Add(this.label_AniLength);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.textBox_AniSpeed);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel1.Location = new System.Drawing.Point(300, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(242, 322);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 1;
            // textBoxX_AniPos
            this.textBoxX_AniPos.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_AniPos.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_AniPos.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_AniPos.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_AniPos.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_AniPos.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_AniPos.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_AniPos.Border.Class = "TextBoxBorder";
            this.textBoxX_AniPos.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_AniPos.Location = new System.Drawing.Point(127, 165);
            this.textBoxX_AniPos.Name = "textBoxX_AniPos";
            this.textBoxX_AniPos.Size = new System.Drawing.Size(65, 21);
            this.textBoxX_AniPos.TabIndex = 20;
            this.textBoxX_AniPos.Text = "0";
            this.textBoxX_AniPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxX_AniPos_KeyDown);
            // labelX2
            this.labelX2.Location = new System.Drawing.Point(9, 164);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 19;
            this.labelX2.Text = "动作位置";
            // slider_AniPos
            this.slider_AniPos.LabelWidth = 1;
            this.slider_AniPos.Location = new System.Drawing.Point(8, 194);
            this.slider_AniPos.Name = "slider_AniPos";
            this.slider_AniPos.Size = new System.Drawing.Size(217, 23);
            this.slider_AniPos.TabIndex = 18;
            this.slider_AniPos.Value = 0;
            this.slider_AniPos.ValueChanged += new System.EventHandler(this.slider_AniPos_ValueChanged);
            // groupPanel2
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.button_Cancel);
            this.groupPanel2.Controls.Add(this.button_Search);
            this.groupPanel2.Controls.Add(this.button_OK);
            this.groupPanel2.Controls.Add(this.textBox_Search);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel2.Location = new System.Drawing.Point(0, 322);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(864, 40);
            this.groupPanel2.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.TabIndex = 8;
            // FaceAniBrower
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(864, 362);
            this.Controls.Add(this.panelEx_View);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.advTree_Ani);
            this.Controls.Add(this.groupPanel2);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Silver;
            this.Name = "PlayerFaceAniBrower";
            this.Text = "动作浏览器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AniBrower_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Ani)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Search;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX label_AniName;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX label_AniLength;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_AniSpeed;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_MoveSpeed;
        private DevComponents.DotNetBar.PanelEx panelEx_View;
        private DevComponents.AdvTree.AdvTree advTree_Ani;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_SelectGroundTex;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Search;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.Slider slider_AniPos;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_AniPos;
    }
}
