namespace MovieEditor.ResourceExplorer {
    partial class ResourceView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ResourceView ) );
            this.imageList1 = new System.Windows.Forms.ImageList( this.components );
            this.node1 = new DevComponents.AdvTree.Node();
            this.node3 = new DevComponents.AdvTree.Node();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX_ExportFbx = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxItem_EnabelExportMaterial = new DevComponents.DotNetBar.CheckBoxItem();
            this.comboBoxItem_TextureSize = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboItem_512 = new DevComponents.Editors.ComboItem();
            this.comboItem_1024 = new DevComponents.Editors.ComboItem();
            this.comboItem_2048 = new DevComponents.Editors.ComboItem();
            this.comboItem_4096 = new DevComponents.Editors.ComboItem();
            this.labelX_ResourceHD = new DevComponents.DotNetBar.LabelX();
            this.switchButton_ResrouceHD = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.checkBoxX_HideLod = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_HDResourceOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_PreView = new System.Windows.Forms.Button();
            this.button_ReFreshAllData = new System.Windows.Forms.Button();
            this.buttonXFind = new System.Windows.Forms.Button();
            this.checkBoxXShowPreView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_ReFreshDIYSource = new System.Windows.Forms.Button();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.advTree1 ) ).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName( 0, "button_110X22.png" );
            this.imageList1.Images.SetKeyName( 1, "buttonMouseDown_110X22.png" );
            this.imageList1.Images.SetKeyName( 2, "buttonMouseMove_110X22.png" );
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "checkBox1";
            // 
            // node3
            // 
            this.node3.Expanded = true;
            this.node3.Name = "node3";
            this.node3.Text = "node3";
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.advTree1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 22 ) ) ) ), ( (int)( ( (byte)( 22 ) ) ) ), ( (int)( ( (byte)( 22 ) ) ) ) );
            this.advTree1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.DragDropEnabled = false;
            this.advTree1.ExpandButtonSize = new System.Drawing.Size( 12, 12 );
            this.advTree1.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Image;
            this.advTree1.ExpandImage = ( (System.Drawing.Image)( resources.GetObject( "advTree1.ExpandImage" ) ) );
            this.advTree1.ExpandImageCollapse = ( (System.Drawing.Image)( resources.GetObject( "advTree1.ExpandImageCollapse" ) ) );
            this.advTree1.ImageIndex = 0;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point( 0, 0 );
            this.advTree1.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeSpacing = 0;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.NodeStyleSelected = this.elementStyle2;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionBox = false;
            this.advTree1.Size = new System.Drawing.Size( 390, 569 );
            this.advTree1.Styles.Add( this.elementStyle1 );
            this.advTree1.Styles.Add( this.elementStyle2 );
            this.advTree1.TabIndex = 1;
            this.advTree1.Text = "advTree1";
            this.advTree1.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler( this.advTree1_BeforeExpand );
            this.advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler( this.advTree1_AfterNodeSelect );
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineWidth = 0;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 120 ) ) ) ), ( (int)( ( (byte)( 120 ) ) ) ), ( (int)( ( (byte)( 120 ) ) ) ) );
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 120 ) ) ) ), ( (int)( ( (byte)( 120 ) ) ) ), ( (int)( ( (byte)( 120 ) ) ) ) );
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add( this.buttonX_ExportFbx );
            this.groupPanel2.Controls.Add( this.labelX_ResourceHD );
            this.groupPanel2.Controls.Add( this.switchButton_ResrouceHD );
            this.groupPanel2.Controls.Add( this.checkBoxX_HideLod );
            this.groupPanel2.Controls.Add( this.checkBoxX_HDResourceOnly );
            this.groupPanel2.Controls.Add( this.button_PreView );
            this.groupPanel2.Controls.Add( this.button_ReFreshAllData );
            this.groupPanel2.Controls.Add( this.buttonXFind );
            this.groupPanel2.Controls.Add( this.checkBoxXShowPreView );
            this.groupPanel2.Controls.Add( this.button_ReFreshDIYSource );
            this.groupPanel2.Controls.Add( this.textBoxX1 );
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel2.Location = new System.Drawing.Point( 0, 569 );
            this.groupPanel2.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size( 390, 202 );
            this.groupPanel2.Style.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.groupPanel2.Style.BackColor2 = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 0;
            // 
            // buttonX_ExportFbx
            // 
            this.buttonX_ExportFbx.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ExportFbx.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 40 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.buttonX_ExportFbx.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ExportFbx.Location = new System.Drawing.Point( 228, 106 );
            this.buttonX_ExportFbx.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.buttonX_ExportFbx.Name = "buttonX_ExportFbx";
            this.buttonX_ExportFbx.Size = new System.Drawing.Size( 112, 34 );
            this.buttonX_ExportFbx.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ExportFbx.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItem_EnabelExportMaterial,
            this.comboBoxItem_TextureSize} );
            this.buttonX_ExportFbx.TabIndex = 16;
            this.buttonX_ExportFbx.Text = "导出Fbx";
            this.buttonX_ExportFbx.TextColor = System.Drawing.Color.Silver;
            this.buttonX_ExportFbx.Click += new System.EventHandler( this.buttonX_ExportFbx_Click );
            // 
            // checkBoxItem_EnabelExportMaterial
            // 
            this.checkBoxItem_EnabelExportMaterial.Checked = true;
            this.checkBoxItem_EnabelExportMaterial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem_EnabelExportMaterial.GlobalItem = false;
            this.checkBoxItem_EnabelExportMaterial.Name = "checkBoxItem_EnabelExportMaterial";
            this.checkBoxItem_EnabelExportMaterial.Text = "导出材质";
            // 
            // comboBoxItem_TextureSize
            // 
            this.comboBoxItem_TextureSize.DropDownHeight = 106;
            this.comboBoxItem_TextureSize.GlobalItem = false;
            this.comboBoxItem_TextureSize.ItemHeight = 16;
            this.comboBoxItem_TextureSize.Items.AddRange( new object[] {
            this.comboItem_512,
            this.comboItem_1024,
            this.comboItem_2048,
            this.comboItem_4096} );
            this.comboBoxItem_TextureSize.Name = "comboBoxItem_TextureSize";
            // 
            // comboItem_512
            // 
            this.comboItem_512.Text = "512*512";
            this.comboItem_512.Value = "512";
            // 
            // comboItem_1024
            // 
            this.comboItem_1024.Text = "1024*1024";
            this.comboItem_1024.Value = "1024";
            // 
            // comboItem_2048
            // 
            this.comboItem_2048.Text = "2048*2048";
            this.comboItem_2048.Value = "2048";
            // 
            // comboItem_4096
            // 
            this.comboItem_4096.Text = "4096*4096";
            this.comboItem_4096.Value = "4096";
            // 
            // labelX_ResourceHD
            // 
            this.labelX_ResourceHD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_ResourceHD.ForeColor = System.Drawing.Color.Silver;
            this.labelX_ResourceHD.Location = new System.Drawing.Point( 6, 108 );
            this.labelX_ResourceHD.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.labelX_ResourceHD.Name = "labelX_ResourceHD";
            this.labelX_ResourceHD.Size = new System.Drawing.Size( 96, 34 );
            this.superTooltip1.SetSuperTooltip( this.labelX_ResourceHD, new DevComponents.DotNetBar.SuperTooltipInfo( "资源映射模式", "", "hd：加载所有sd资源时，会映射成hd资源加载。\r\nsd：加载sd资源不会进行映射。", null, null, DevComponents.DotNetBar.eTooltipColor.System ) );
            this.labelX_ResourceHD.TabIndex = 15;
            this.labelX_ResourceHD.Text = "映射模式:";
            // 
            // switchButton_ResrouceHD
            // 
            this.switchButton_ResrouceHD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.switchButton_ResrouceHD.Location = new System.Drawing.Point( 111, 106 );
            this.switchButton_ResrouceHD.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.switchButton_ResrouceHD.Name = "switchButton_ResrouceHD";
            this.switchButton_ResrouceHD.OffBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.switchButton_ResrouceHD.OffText = "SD";
            this.switchButton_ResrouceHD.OnBackColor = System.Drawing.Color.Lime;
            this.switchButton_ResrouceHD.OnText = "HD";
            this.switchButton_ResrouceHD.Size = new System.Drawing.Size( 108, 33 );
            this.switchButton_ResrouceHD.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.switchButton_ResrouceHD.TabIndex = 14;
            this.switchButton_ResrouceHD.ValueChanged += new System.EventHandler( this.switchButton_ResrouceHD_ValueChanged );
            // 
            // checkBoxX_HideLod
            // 
            this.checkBoxX_HideLod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_HideLod.Location = new System.Drawing.Point( 180, 64 );
            this.checkBoxX_HideLod.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.checkBoxX_HideLod.Name = "checkBoxX_HideLod";
            this.checkBoxX_HideLod.Size = new System.Drawing.Size( 135, 34 );
            this.checkBoxX_HideLod.TabIndex = 13;
            this.checkBoxX_HideLod.Text = "隐藏LOD资源";
            this.checkBoxX_HideLod.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_HideLod.CheckedChanged += new System.EventHandler( this.checkBoxX_HideLod_CheckedChanged );
            // 
            // checkBoxX_HDResourceOnly
            // 
            this.checkBoxX_HDResourceOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_HDResourceOnly.Location = new System.Drawing.Point( 6, 64 );
            this.checkBoxX_HDResourceOnly.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.checkBoxX_HDResourceOnly.Name = "checkBoxX_HDResourceOnly";
            this.checkBoxX_HDResourceOnly.Size = new System.Drawing.Size( 152, 34 );
            this.checkBoxX_HDResourceOnly.TabIndex = 12;
            this.checkBoxX_HDResourceOnly.Text = "只显示HD资源";
            this.checkBoxX_HDResourceOnly.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_HDResourceOnly.CheckedChanged += new System.EventHandler( this.checkBoxX_HDResourceOnly_CheckedChanged );
            // 
            // button_PreView
            // 
            this.button_PreView.BackgroundImage = global::MovieEditor.ResourceExplorer.Properties.Resources.view_24;
            this.button_PreView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_PreView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_PreView.FlatAppearance.BorderSize = 0;
            this.button_PreView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 27 ) ) ) ), ( (int)( ( (byte)( 27 ) ) ) ), ( (int)( ( (byte)( 27 ) ) ) ) );
            this.button_PreView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 74 ) ) ) ), ( (int)( ( (byte)( 74 ) ) ) ), ( (int)( ( (byte)( 74 ) ) ) ) );
            this.button_PreView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PreView.Location = new System.Drawing.Point( 324, 21 );
            this.button_PreView.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.button_PreView.Name = "button_PreView";
            this.button_PreView.Size = new System.Drawing.Size( 36, 36 );
            this.button_PreView.TabIndex = 11;
            this.button_PreView.UseVisualStyleBackColor = true;
            this.button_PreView.Click += new System.EventHandler( this.button_PreView_Click );
            // 
            // button_ReFreshAllData
            // 
            this.button_ReFreshAllData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ReFreshAllData.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 40 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.button_ReFreshAllData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_ReFreshAllData.FlatAppearance.BorderSize = 0;
            this.button_ReFreshAllData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_ReFreshAllData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_ReFreshAllData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ReFreshAllData.ForeColor = System.Drawing.Color.Silver;
            this.button_ReFreshAllData.ImageIndex = 0;
            this.button_ReFreshAllData.Location = new System.Drawing.Point( 194, 152 );
            this.button_ReFreshAllData.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.button_ReFreshAllData.Name = "button_ReFreshAllData";
            this.button_ReFreshAllData.Size = new System.Drawing.Size( 165, 34 );
            this.button_ReFreshAllData.TabIndex = 10;
            this.button_ReFreshAllData.Text = "刷新全部资源";
            this.button_ReFreshAllData.UseVisualStyleBackColor = false;
            this.button_ReFreshAllData.Click += new System.EventHandler( this.button_ReFreshAllData_Click );
            this.button_ReFreshAllData.MouseDown += new System.Windows.Forms.MouseEventHandler( this.button_ReFreshAllData_MouseDown );
            this.button_ReFreshAllData.MouseEnter += new System.EventHandler( this.button_ReFreshAllData_MouseEnter );
            this.button_ReFreshAllData.MouseLeave += new System.EventHandler( this.button_ReFreshAllData_MouseLeave );
            this.button_ReFreshAllData.MouseMove += new System.Windows.Forms.MouseEventHandler( this.button_ReFreshAllData_MouseMove );
            // 
            // buttonXFind
            // 
            this.buttonXFind.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "buttonXFind.BackgroundImage" ) ) );
            this.buttonXFind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonXFind.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.buttonXFind.FlatAppearance.BorderSize = 0;
            this.buttonXFind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 27 ) ) ) ), ( (int)( ( (byte)( 27 ) ) ) ), ( (int)( ( (byte)( 27 ) ) ) ) );
            this.buttonXFind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 74 ) ) ) ), ( (int)( ( (byte)( 74 ) ) ) ), ( (int)( ( (byte)( 74 ) ) ) ) );
            this.buttonXFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonXFind.Location = new System.Drawing.Point( 279, 18 );
            this.buttonXFind.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.buttonXFind.Name = "buttonXFind";
            this.buttonXFind.Size = new System.Drawing.Size( 36, 36 );
            this.buttonXFind.TabIndex = 9;
            this.buttonXFind.UseVisualStyleBackColor = true;
            this.buttonXFind.Click += new System.EventHandler( this.buttonXFind_Click );
            // 
            // checkBoxXShowPreView
            // 
            this.checkBoxXShowPreView.AutoSize = true;
            this.checkBoxXShowPreView.BackgroundImage = global::MovieEditor.ResourceExplorer.Properties.Resources.view_24;
            this.checkBoxXShowPreView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxXShowPreView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXShowPreView.Location = new System.Drawing.Point( 208, 90 );
            this.checkBoxXShowPreView.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.checkBoxXShowPreView.Name = "checkBoxXShowPreView";
            this.checkBoxXShowPreView.Size = new System.Drawing.Size( 0, 0 );
            this.checkBoxXShowPreView.TabIndex = 8;
            this.checkBoxXShowPreView.TextColor = System.Drawing.Color.Silver;
            this.checkBoxXShowPreView.TextVisible = false;
            this.checkBoxXShowPreView.Visible = false;
            this.checkBoxXShowPreView.CheckedChanged += new System.EventHandler( this.checkBoxXShowPreView_CheckedChanged );
            // 
            // button_ReFreshDIYSource
            // 
            this.button_ReFreshDIYSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ReFreshDIYSource.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 40 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ), ( (int)( ( (byte)( 40 ) ) ) ) );
            this.button_ReFreshDIYSource.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_ReFreshDIYSource.FlatAppearance.BorderSize = 0;
            this.button_ReFreshDIYSource.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_ReFreshDIYSource.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.button_ReFreshDIYSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ReFreshDIYSource.ForeColor = System.Drawing.Color.Silver;
            this.button_ReFreshDIYSource.ImageIndex = 0;
            this.button_ReFreshDIYSource.Location = new System.Drawing.Point( 4, 152 );
            this.button_ReFreshDIYSource.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.button_ReFreshDIYSource.Name = "button_ReFreshDIYSource";
            this.button_ReFreshDIYSource.Size = new System.Drawing.Size( 180, 34 );
            this.button_ReFreshDIYSource.TabIndex = 6;
            this.button_ReFreshDIYSource.Text = "刷新自定义资源";
            this.button_ReFreshDIYSource.UseVisualStyleBackColor = false;
            this.button_ReFreshDIYSource.Click += new System.EventHandler( this.button_ReFreshDIYSource_Click );
            this.button_ReFreshDIYSource.MouseDown += new System.Windows.Forms.MouseEventHandler( this.button_ReFreshDIYSource_MouseDown );
            this.button_ReFreshDIYSource.MouseLeave += new System.EventHandler( this.button_ReFreshDIYSource_MouseLeave );
            this.button_ReFreshDIYSource.MouseMove += new System.Windows.Forms.MouseEventHandler( this.button_ReFreshDIYSource_MouseMove );
            // 
            // textBoxX1
            // 
            this.textBoxX1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ) );
            this.textBoxX1.Border.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ) );
            this.textBoxX1.Border.BackColor2 = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ) );
            this.textBoxX1.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderBottomColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 70 ) ) ) ), ( (int)( ( (byte)( 70 ) ) ) ), ( (int)( ( (byte)( 70 ) ) ) ) );
            this.textBoxX1.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderLeftColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 34 ) ) ) ), ( (int)( ( (byte)( 34 ) ) ) ), ( (int)( ( (byte)( 34 ) ) ) ) );
            this.textBoxX1.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderRightColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 70 ) ) ) ), ( (int)( ( (byte)( 70 ) ) ) ), ( (int)( ( (byte)( 70 ) ) ) ) );
            this.textBoxX1.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderTopColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 34 ) ) ) ), ( (int)( ( (byte)( 34 ) ) ) ), ( (int)( ( (byte)( 34 ) ) ) ) );
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.ForeColor = System.Drawing.SystemColors.Window;
            this.textBoxX1.Location = new System.Drawing.Point( 6, 24 );
            this.textBoxX1.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size( 270, 28 );
            this.textBoxX1.TabIndex = 4;
            this.textBoxX1.TextChanged += new System.EventHandler( this.textBoxX1_TextChanged );
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo( "", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray );
            this.superTooltip1.IgnoreFormActiveState = true;
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
            // 
            // ResourceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 144F, 144F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ) );
            this.Controls.Add( this.advTree1 );
            this.Controls.Add( this.groupPanel2 );
            this.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.Name = "ResourceView";
            this.Size = new System.Drawing.Size( 390, 771 );
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler( this.ResourceView_ControlRemoved );
            ( (System.ComponentModel.ISupportInitialize)( this.advTree1 ) ).EndInit();
            this.groupPanel2.ResumeLayout( false );
            this.groupPanel2.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.Button buttonXFind;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXShowPreView;
        private System.Windows.Forms.Button button_ReFreshDIYSource;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private System.Windows.Forms.Button button_ReFreshAllData;
        private System.Windows.Forms.Button button_PreView;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HDResourceOnly;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HideLod;
        private DevComponents.DotNetBar.Controls.SwitchButton switchButton_ResrouceHD;
        private DevComponents.DotNetBar.LabelX labelX_ResourceHD;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ButtonX buttonX_ExportFbx;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_EnabelExportMaterial;
        private DevComponents.DotNetBar.ComboBoxItem comboBoxItem_TextureSize;
        private DevComponents.Editors.ComboItem comboItem_1024;
        private DevComponents.Editors.ComboItem comboItem_2048;
        private DevComponents.Editors.ComboItem comboItem_4096;
        private DevComponents.Editors.ComboItem comboItem_512;
        private System.Windows.Forms.Timer timer1;
    }
}
