namespace MovieEditor2005
{
    partial class CameraForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraForm));
            this.checkBoxLockCameraWhenRunning = new System.Windows.Forms.CheckBox();
            this.buttonXReset = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.sliderRoll = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_Fov = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderSpeed = new DevComponents.DotNetBar.Controls.Slider();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonXSetDefault = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Far = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.slider_Far = new DevComponents.DotNetBar.Controls.Slider();
            this.checkBox_ShowFocus = new System.Windows.Forms.CheckBox();
            this.textBoxX_Focus = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.sliderFocus = new DevComponents.DotNetBar.Controls.Slider();
            this.checkBox_UseCameraActiveAction = new System.Windows.Forms.CheckBox();
            this.textBoxX_Roll = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Speed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Fov = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelXCamera = new DevComponents.DotNetBar.LabelX();
            this.advTreeCamera = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItemAdd = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDel = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_ShowCameraView = new DevComponents.DotNetBar.ButtonItem();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxLockCameraWhenRunning
            // 
            this.checkBoxLockCameraWhenRunning.AutoSize = true;
            this.checkBoxLockCameraWhenRunning.ForeColor = System.Drawing.Color.Silver;
            this.checkBoxLockCameraWhenRunning.Location = new System.Drawing.Point(15, 330);
            this.checkBoxLockCameraWhenRunning.Name = "checkBoxLockCameraWhenRunning";
            this.checkBoxLockCameraWhenRunning.Size = new System.Drawing.Size(168, 16);
            this.checkBoxLockCameraWhenRunning.TabIndex = 10;
            this.checkBoxLockCameraWhenRunning.Text = "播放时允许摄像机自由移动";
            this.checkBoxLockCameraWhenRunning.UseVisualStyleBackColor = true;
            this.checkBoxLockCameraWhenRunning.CheckedChanged += new System.EventHandler(this.checkBoxLockCameraWhenRunning_CheckedChanged);
            // 
            // buttonXReset
            // 
            this.buttonXReset.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.buttonXReset.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonXReset.FlatAppearance.BorderSize = 0;
            this.buttonXReset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonXReset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonXReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonXReset.ForeColor = System.Drawing.Color.Silver;
            this.buttonXReset.ImageList = this.imageList2;
            this.buttonXReset.Location = new System.Drawing.Point(12, 290);
            this.buttonXReset.Name = "buttonXReset";
            this.buttonXReset.Size = new System.Drawing.Size(102, 22);
            this.buttonXReset.TabIndex = 6;
            this.buttonXReset.Text = "重置摄像机参数";
            this.buttonXReset.UseVisualStyleBackColor = false;
            this.buttonXReset.Click += new System.EventHandler(this.buttonXReset_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "button_220X22.png");
            this.imageList2.Images.SetKeyName(1, "buttonMouseDown_220X22.png");
            this.imageList2.Images.SetKeyName(2, "buttonMouseMove_220X22.png");
            // 
            // sliderRoll
            // 
            this.sliderRoll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderRoll.LabelWidth = 32;
            this.sliderRoll.Location = new System.Drawing.Point(3, 203);
            this.sliderRoll.Maximum = 360;
            this.sliderRoll.Name = "sliderRoll";
            this.sliderRoll.Size = new System.Drawing.Size(180, 23);
            this.sliderRoll.TabIndex = 17;
            this.sliderRoll.Text = "旋转";
            this.sliderRoll.TextColor = System.Drawing.Color.Silver;
            this.sliderRoll.Value = 1;
            this.sliderRoll.ValueChanged += new System.EventHandler(this.sliderRoll_ValueChanged);
            // 
            // slider_Fov
            // 
            this.slider_Fov.Cursor = System.Windows.Forms.Cursors.Hand;
            this.slider_Fov.LabelWidth = 32;
            this.slider_Fov.Location = new System.Drawing.Point(3, 145);
            this.slider_Fov.Maximum = 179;
            this.slider_Fov.Minimum = 1;
            this.slider_Fov.Name = "slider_Fov";
            this.slider_Fov.Size = new System.Drawing.Size(180, 23);
            this.slider_Fov.TabIndex = 14;
            this.slider_Fov.Text = "Fov";
            this.slider_Fov.TextColor = System.Drawing.Color.Silver;
            this.slider_Fov.Value = 55;
            this.slider_Fov.ValueChanged += new System.EventHandler(this.slider_Fov_ValueChanged);
            // 
            // sliderSpeed
            // 
            this.sliderSpeed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderSpeed.LabelWidth = 32;
            this.sliderSpeed.Location = new System.Drawing.Point(3, 174);
            this.sliderSpeed.Maximum = 250;
            this.sliderSpeed.Minimum = 1;
            this.sliderSpeed.Name = "sliderSpeed";
            this.sliderSpeed.Size = new System.Drawing.Size(180, 23);
            this.sliderSpeed.TabIndex = 11;
            this.sliderSpeed.Text = "速度";
            this.sliderSpeed.TextColor = System.Drawing.Color.Silver;
            this.sliderSpeed.Value = 20;
            this.sliderSpeed.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.buttonXSetDefault);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.textBoxX_Far);
            this.groupPanel1.Controls.Add(this.slider_Far);
            this.groupPanel1.Controls.Add(this.checkBox_ShowFocus);
            this.groupPanel1.Controls.Add(this.textBoxX_Focus);
            this.groupPanel1.Controls.Add(this.sliderFocus);
            this.groupPanel1.Controls.Add(this.checkBox_UseCameraActiveAction);
            this.groupPanel1.Controls.Add(this.textBoxX_Roll);
            this.groupPanel1.Controls.Add(this.textBoxX_Speed);
            this.groupPanel1.Controls.Add(this.textBoxX_Fov);
            this.groupPanel1.Controls.Add(this.checkBoxLockCameraWhenRunning);
            this.groupPanel1.Controls.Add(this.buttonXReset);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.sliderRoll);
            this.groupPanel1.Controls.Add(this.labelXCamera);
            this.groupPanel1.Controls.Add(this.advTreeCamera);
            this.groupPanel1.Controls.Add(this.slider_Fov);
            this.groupPanel1.Controls.Add(this.sliderSpeed);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel1.Location = new System.Drawing.Point(0, 29);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(280, 421);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 4;
            // 
            // buttonXSetDefault
            // 
            this.buttonXSetDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetDefault.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.buttonXSetDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonXSetDefault.ForeColor = System.Drawing.Color.Silver;
            this.buttonXSetDefault.Location = new System.Drawing.Point(145, 289);
            this.buttonXSetDefault.Name = "buttonXSetDefault";
            this.buttonXSetDefault.Size = new System.Drawing.Size(75, 23);
            this.buttonXSetDefault.TabIndex = 32;
            this.buttonXSetDefault.Text = "设为初始值";
            this.buttonXSetDefault.Visible = false;
            this.buttonXSetDefault.Click += new System.EventHandler(this.buttonXSetDefault_Click);
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.ForeColor = System.Drawing.Color.Silver;
            this.labelX3.Location = new System.Drawing.Point(228, 237);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(31, 16);
            this.labelX3.TabIndex = 31;
            this.labelX3.Tag = "";
            this.labelX3.Text = "(CM)";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(231, 268);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(25, 16);
            this.labelX1.TabIndex = 30;
            this.labelX1.Text = "(M)";
            // 
            // textBoxX_Far
            // 
            this.textBoxX_Far.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Far.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Far.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Far.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Far.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Far.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Far.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Far.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Far.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Far.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Far.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Far.Border.Class = "TextBoxBorder";
            this.textBoxX_Far.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Far.Location = new System.Drawing.Point(189, 263);
            this.textBoxX_Far.Name = "textBoxX_Far";
            this.textBoxX_Far.Size = new System.Drawing.Size(41, 21);
            this.textBoxX_Far.TabIndex = 29;
            this.textBoxX_Far.Text = "400";
            this.textBoxX_Far.TextChanged += new System.EventHandler(this.textBoxX_Far_TextChanged);
            // 
            // slider_Far
            // 
            this.slider_Far.LabelWidth = 32;
            this.slider_Far.Location = new System.Drawing.Point(3, 261);
            this.slider_Far.Maximum = 2000;
            this.slider_Far.Minimum = 200;
            this.slider_Far.Name = "slider_Far";
            this.slider_Far.Size = new System.Drawing.Size(180, 23);
            this.slider_Far.Step = 10;
            this.slider_Far.TabIndex = 28;
            this.slider_Far.Text = "视距";
            this.slider_Far.TextColor = System.Drawing.Color.Silver;
            this.slider_Far.Value = 400;
            this.slider_Far.ValueChanged += new System.EventHandler(this.slider_Far_ValueChanged);
            // 
            // checkBox_ShowFocus
            // 
            this.checkBox_ShowFocus.AutoSize = true;
            this.checkBox_ShowFocus.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_ShowFocus.Location = new System.Drawing.Point(15, 385);
            this.checkBox_ShowFocus.Name = "checkBox_ShowFocus";
            this.checkBox_ShowFocus.Size = new System.Drawing.Size(72, 16);
            this.checkBox_ShowFocus.TabIndex = 27;
            this.checkBox_ShowFocus.Text = "显示焦点";
            this.checkBox_ShowFocus.UseVisualStyleBackColor = true;
            this.checkBox_ShowFocus.CheckedChanged += new System.EventHandler(this.checkBox_ShowFocus_CheckedChanged);
            // 
            // textBoxX_Focus
            // 
            this.textBoxX_Focus.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Focus.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Focus.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Focus.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Focus.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Focus.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Focus.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Focus.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Focus.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Focus.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Focus.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Focus.Border.Class = "TextBoxBorder";
            this.textBoxX_Focus.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Focus.Location = new System.Drawing.Point(187, 232);
            this.textBoxX_Focus.Name = "textBoxX_Focus";
            this.textBoxX_Focus.Size = new System.Drawing.Size(43, 21);
            this.textBoxX_Focus.TabIndex = 26;
            this.textBoxX_Focus.Text = "500";
            this.textBoxX_Focus.TextChanged += new System.EventHandler(this.textBoxX_Focus_TextChanged);
            // 
            // sliderFocus
            // 
            this.sliderFocus.LabelWidth = 32;
            this.sliderFocus.Location = new System.Drawing.Point(3, 232);
            this.sliderFocus.Maximum = 40000;
            this.sliderFocus.Minimum = 1;
            this.sliderFocus.Name = "sliderFocus";
            this.sliderFocus.Size = new System.Drawing.Size(180, 23);
            this.sliderFocus.Step = 400;
            this.sliderFocus.TabIndex = 25;
            this.sliderFocus.Text = "焦距";
            this.sliderFocus.TextColor = System.Drawing.Color.Silver;
            this.sliderFocus.Value = 1000;
            this.sliderFocus.ValueChanged += new System.EventHandler(this.sliderFocus_ValueChanged);
            // 
            // checkBox_UseCameraActiveAction
            // 
            this.checkBox_UseCameraActiveAction.AutoSize = true;
            this.checkBox_UseCameraActiveAction.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_UseCameraActiveAction.Location = new System.Drawing.Point(15, 357);
            this.checkBox_UseCameraActiveAction.Name = "checkBox_UseCameraActiveAction";
            this.checkBox_UseCameraActiveAction.Size = new System.Drawing.Size(120, 16);
            this.checkBox_UseCameraActiveAction.TabIndex = 24;
            this.checkBox_UseCameraActiveAction.Text = "使用导演控制相机";
            this.checkBox_UseCameraActiveAction.UseVisualStyleBackColor = true;
            this.checkBox_UseCameraActiveAction.CheckedChanged += new System.EventHandler(this.checkBox_UseCameraActiveAction_CheckedChanged);
            // 
            // textBoxX_Roll
            // 
            this.textBoxX_Roll.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Roll.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Roll.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Roll.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Roll.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Roll.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Roll.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Roll.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Roll.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Roll.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Roll.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Roll.Border.Class = "TextBoxBorder";
            this.textBoxX_Roll.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Roll.Location = new System.Drawing.Point(189, 205);
            this.textBoxX_Roll.Name = "textBoxX_Roll";
            this.textBoxX_Roll.Size = new System.Drawing.Size(41, 21);
            this.textBoxX_Roll.TabIndex = 22;
            this.textBoxX_Roll.Text = "0";
            this.textBoxX_Roll.TextChanged += new System.EventHandler(this.textBoxX_Roll_TextChanged);
            // 
            // textBoxX_Speed
            // 
            this.textBoxX_Speed.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Speed.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Speed.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Speed.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Speed.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Speed.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Speed.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Speed.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Speed.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Speed.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Speed.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Speed.Border.Class = "TextBoxBorder";
            this.textBoxX_Speed.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Speed.Location = new System.Drawing.Point(189, 174);
            this.textBoxX_Speed.Name = "textBoxX_Speed";
            this.textBoxX_Speed.Size = new System.Drawing.Size(41, 21);
            this.textBoxX_Speed.TabIndex = 21;
            this.textBoxX_Speed.Text = "20";
            this.textBoxX_Speed.TextChanged += new System.EventHandler(this.textBoxX_Speed_TextChanged);
            // 
            // textBoxX_Fov
            // 
            this.textBoxX_Fov.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Fov.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Fov.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_Fov.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Fov.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Fov.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Fov.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Fov.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Fov.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_Fov.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_Fov.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_Fov.Border.Class = "TextBoxBorder";
            this.textBoxX_Fov.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Fov.Location = new System.Drawing.Point(189, 147);
            this.textBoxX_Fov.Name = "textBoxX_Fov";
            this.textBoxX_Fov.Size = new System.Drawing.Size(41, 21);
            this.textBoxX_Fov.TabIndex = 20;
            this.textBoxX_Fov.Text = "55";
            this.textBoxX_Fov.TextChanged += new System.EventHandler(this.textBoxX_Fov_TextChanged);
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.ForeColor = System.Drawing.Color.Silver;
            this.labelX6.Location = new System.Drawing.Point(3, 125);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(87, 14);
            this.labelX6.TabIndex = 7;
            this.labelX6.Text = "选中摄像机：";
            // 
            // labelXCamera
            // 
            this.labelXCamera.BackColor = System.Drawing.Color.Transparent;
            this.labelXCamera.ForeColor = System.Drawing.Color.Silver;
            this.labelXCamera.Location = new System.Drawing.Point(87, 125);
            this.labelXCamera.Name = "labelXCamera";
            this.labelXCamera.Size = new System.Drawing.Size(115, 14);
            this.labelXCamera.TabIndex = 2;
            // 
            // advTreeCamera
            // 
            this.advTreeCamera.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeCamera.AllowDrop = true;
            this.advTreeCamera.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTreeCamera.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTreeCamera.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTreeCamera.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTreeCamera.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTreeCamera.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTreeCamera.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeCamera.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTreeCamera.DragDropEnabled = false;
            this.advTreeCamera.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeCamera.Location = new System.Drawing.Point(0, 0);
            this.advTreeCamera.Name = "advTreeCamera";
            this.advTreeCamera.NodesConnector = this.nodeConnector1;
            this.advTreeCamera.NodeSpacing = 0;
            this.advTreeCamera.NodeStyle = this.elementStyle1;
            this.advTreeCamera.NodeStyleSelected = this.elementStyle2;
            this.advTreeCamera.PathSeparator = ";";
            this.advTreeCamera.SelectionBox = false;
            this.advTreeCamera.Size = new System.Drawing.Size(280, 120);
            this.advTreeCamera.TabIndex = 6;
            this.advTreeCamera.Text = "advTree1";
            this.advTreeCamera.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineWidth = 0;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // 
            // bar1
            // 
            this.bar1.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.bar1.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.bar1.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.bar1.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.bar1.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAdd,
            this.buttonItemDel,
            this.buttonItem_ShowCameraView});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(280, 29);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.bar1.TabIndex = 5;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItemAdd
            // 
            this.buttonItemAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemAdd.Image")));
            this.buttonItemAdd.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemAdd.ImagePaddingHorizontal = 8;
            this.buttonItemAdd.Name = "buttonItemAdd";
            this.buttonItemAdd.Text = "创建摄像机";
            this.buttonItemAdd.Tooltip = "创建摄像机";
            this.buttonItemAdd.Click += new System.EventHandler(this.buttonItemAdd_Click);
            // 
            // buttonItemDel
            // 
            this.buttonItemDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDel.Image")));
            this.buttonItemDel.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemDel.ImagePaddingHorizontal = 8;
            this.buttonItemDel.Name = "buttonItemDel";
            this.buttonItemDel.Text = "删除摄像机";
            this.buttonItemDel.Tooltip = "删除摄像机";
            this.buttonItemDel.Click += new System.EventHandler(this.buttonItemDel_Click);
            // 
            // buttonItem_ShowCameraView
            // 
            this.buttonItem_ShowCameraView.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_ShowCameraView.Image")));
            this.buttonItem_ShowCameraView.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItem_ShowCameraView.ImagePaddingHorizontal = 8;
            this.buttonItem_ShowCameraView.Name = "buttonItem_ShowCameraView";
            this.buttonItem_ShowCameraView.Text = "摄像机视图";
            this.buttonItem_ShowCameraView.Tooltip = "摄像机视图";
            this.buttonItem_ShowCameraView.Click += new System.EventHandler(this.buttonItem_ShowCameraView_Click);
            // 
            // CameraForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(280, 462);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CameraForm";
            this.Text = "CameraForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CameraForm_FormClosing);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxLockCameraWhenRunning;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelX labelXCamera;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.Slider sliderSpeed;
        private DevComponents.DotNetBar.Controls.Slider slider_Fov;
        private DevComponents.DotNetBar.Controls.Slider sliderRoll;
        private DevComponents.AdvTree.AdvTree advTreeCamera;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Button buttonXReset;
        private DevComponents.DotNetBar.ButtonItem buttonItemAdd;
        private DevComponents.DotNetBar.ButtonItem buttonItemDel;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Roll;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Speed;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Fov;
        private System.Windows.Forms.CheckBox checkBox_UseCameraActiveAction;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Focus;
        private DevComponents.DotNetBar.Controls.Slider sliderFocus;
        private System.Windows.Forms.CheckBox checkBox_ShowFocus;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Far;
        private DevComponents.DotNetBar.Controls.Slider slider_Far;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ShowCameraView;
        private DevComponents.DotNetBar.ButtonX buttonXSetDefault;
    }
}
