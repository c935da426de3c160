namespace MovieEditor2005
{
    partial class AinmationControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AinmationControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.sequenceManageControl1 = new SequenceManageWinFormControlLib.SequenceManageControl();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItemAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCamera = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemActor = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemNullObj = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDire = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSelected = new DevComponents.DotNetBar.ButtonItem();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.CameraPopup = new DevComponents.DotNetBar.ButtonItem();
            this.CameraTransformItem = new DevComponents.DotNetBar.ButtonItem();
            this.PopupCommand = new DevComponents.DotNetBar.Command();
            this.buttonItemCameraPers = new DevComponents.DotNetBar.ButtonItem();
            this.CameraTrackItem = new DevComponents.DotNetBar.ButtonItem();
            this.CLKItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_PDCameraTrack = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_CameraRoll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Dof = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_CameraBind = new DevComponents.DotNetBar.ButtonItem();
            this.CameraRadioTransformItem = new DevComponents.DotNetBar.ButtonItem();
            this.ActorPopup = new DevComponents.DotNetBar.ButtonItem();
            this.SplitAniItem = new DevComponents.DotNetBar.ButtonItem();
            this.ActorAnimationItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFaceMotion = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemIKFK = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemFaceLiftAnimation = new DevComponents.DotNetBar.ButtonItem();
            this.ActorTrackItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Visible = new DevComponents.DotNetBar.ButtonItem();
            this.BindItem = new DevComponents.DotNetBar.ButtonItem();
            this.GhostItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemActorLookAt = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemRadioKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.ActorMtlItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMtlValue = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMtlTex = new DevComponents.DotNetBar.ButtonItem();
            this.ScriptItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Follow = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGroupScript = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAlphaScript = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCustom = new DevComponents.DotNetBar.ButtonItem();
            this.GlobalObjectPopup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGlobalKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.AddSfxItem = new DevComponents.DotNetBar.ButtonItem();
            this.AddPostRenderItem = new DevComponents.DotNetBar.ButtonItem();
            this.AddTrackBlur = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGlobalTrack = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGlobalRadioKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.DirectorPopup = new DevComponents.DotNetBar.ButtonItem();
            this.CameraActive = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSubTitles = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMusic = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Transition = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemScreenSFX = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCallBack = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemEnviromentSystem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Light = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_FarMountain = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Cloud = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Fog = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_SkyBox = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_LeansFlareSun = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDynamicWeather = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_LeansFlare_Moon = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPostEffect = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemBloomEffect = new DevComponents.DotNetBar.ButtonItem();
            this.buttonGodRay = new DevComponents.DotNetBar.ButtonItem();
            this.buttonHDR = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerPopup = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerAniItem = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerTransItem = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerTrackItem = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerBindItem = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerGhostItem = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerVisableItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPlayerFaceMotion = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPlayerLookAt = new DevComponents.DotNetBar.ButtonItem();
            this.PlayerRadioTransItem = new DevComponents.DotNetBar.ButtonItem();
            this.GroupPopup = new DevComponents.DotNetBar.ButtonItem();
            this.GroupTrackItem = new DevComponents.DotNetBar.ButtonItem();
            this.GroupVisableItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGroupKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemGroupRadioKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.PointLightPopup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPointLight = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPointLightKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPointLightRadioKeyTrack = new DevComponents.DotNetBar.ButtonItem();
            this.MaterialPopup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMtl = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMatTex = new DevComponents.DotNetBar.ButtonItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemCurve = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_BackToRoot = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_ShowElementhierarchy = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemPlay = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemReSet = new DevComponents.DotNetBar.ButtonItem();
            this.checkBoxItemLoop = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.textBoxItemPlaySpeed = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainerFrameKey = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemDisplayKey = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPreviousKey = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemNextKey = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainerRangePlay = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItemRangePlay = new DevComponents.DotNetBar.CheckBoxItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.labelItemStartFrame = new DevComponents.DotNetBar.LabelItem();
            this.textBoxItemStartFrame = new DevComponents.DotNetBar.TextBoxItem();
            this.labelItemEndFrame = new DevComponents.DotNetBar.LabelItem();
            this.textBoxItemEndFrame = new DevComponents.DotNetBar.TextBoxItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FreezeAniItem = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.splitContainer1.Panel1.Controls.Add(this.groupPanel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(1440, 316);
            this.splitContainer1.SplitterDistance = 270;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.sequenceManageControl1);
            this.groupPanel2.Controls.Add(this.bar1);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel2.Location = new System.Drawing.Point(0, 0);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(270, 316);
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
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.TabIndex = 4;
            // 
            // sequenceManageControl1
            // 
            this.sequenceManageControl1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.sequenceManageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sequenceManageControl1.HeaderName = "";
            this.sequenceManageControl1.Location = new System.Drawing.Point(0, 29);
            this.sequenceManageControl1.Name = "sequenceManageControl1";
            this.sequenceManageControl1.Size = new System.Drawing.Size(268, 285);
            this.sequenceManageControl1.TabIndex = 2;
            // 
            // bar1
            // 
            this.bar1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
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
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAll,
            this.buttonItemCamera,
            this.buttonItemActor,
            this.buttonItemNullObj,
            this.buttonItemDire,
            this.buttonItemSelected});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.SingleLineColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.Size = new System.Drawing.Size(268, 29);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItemAll
            // 
            this.buttonItemAll.BeginGroup = true;
            this.buttonItemAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItemAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemAll.Image")));
            this.buttonItemAll.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemAll.ImagePaddingHorizontal = 8;
            this.buttonItemAll.Name = "buttonItemAll";
            this.buttonItemAll.Text = "全部";
            this.buttonItemAll.Tooltip = "全部";
            this.buttonItemAll.Click += new System.EventHandler(this.buttonItemAll_Click);
            // 
            // buttonItemCamera
            // 
            this.buttonItemCamera.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItemCamera.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemCamera.Image")));
            this.buttonItemCamera.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemCamera.ImagePaddingHorizontal = 8;
            this.buttonItemCamera.Name = "buttonItemCamera";
            this.buttonItemCamera.Text = "摄像机";
            this.buttonItemCamera.Tooltip = "摄像机";
            this.buttonItemCamera.Click += new System.EventHandler(this.buttonItemCamera_Click);
            // 
            // buttonItemActor
            // 
            this.buttonItemActor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItemActor.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemActor.Image")));
            this.buttonItemActor.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemActor.ImagePaddingHorizontal = 8;
            this.buttonItemActor.Name = "buttonItemActor";
            this.buttonItemActor.Text = "演员";
            this.buttonItemActor.Tooltip = "演员";
            this.buttonItemActor.Click += new System.EventHandler(this.buttonItemActor_Click);
            // 
            // buttonItemNullObj
            // 
            this.buttonItemNullObj.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItemNullObj.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemNullObj.Image")));
            this.buttonItemNullObj.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemNullObj.ImagePaddingHorizontal = 8;
            this.buttonItemNullObj.Name = "buttonItemNullObj";
            this.buttonItemNullObj.Text = "全局特效";
            this.buttonItemNullObj.Tooltip = "全局特效";
            this.buttonItemNullObj.Click += new System.EventHandler(this.buttonItemNullObj_Click);
            // 
            // buttonItemDire
            // 
            this.buttonItemDire.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItemDire.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDire.Image")));
            this.buttonItemDire.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemDire.ImagePaddingHorizontal = 8;
            this.buttonItemDire.Name = "buttonItemDire";
            this.buttonItemDire.Text = "Director";
            this.buttonItemDire.Tooltip = "导演";
            this.buttonItemDire.Click += new System.EventHandler(this.buttonItemDire_Click);
            // 
            // buttonItemSelected
            // 
            this.buttonItemSelected.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItemSelected.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemSelected.Image")));
            this.buttonItemSelected.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemSelected.ImagePaddingHorizontal = 8;
            this.buttonItemSelected.Name = "buttonItemSelected";
            this.buttonItemSelected.Text = "buttonItemSelected";
            this.buttonItemSelected.Tooltip = "选中角色";
            this.buttonItemSelected.Click += new System.EventHandler(this.buttonItemSelected_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.panelEx1);
            this.groupPanel1.Controls.Add(this.bar2);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(1166, 316);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 2;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.contextMenuBar1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 29);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1164, 285);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(22, 22, 22);
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            this.panelEx1.Text = "panelEx1";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar1.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar1.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.contextMenuBar1.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar1.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar1.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar1.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar1.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar1.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar1.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar1.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.contextMenuBar1.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.contextMenuBar1.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar1.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.contextMenuBar1.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.contextMenuBar1.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar1.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.contextMenuBar1.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.contextMenuBar1.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.contextMenuBar1.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.contextMenuBar1.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.contextMenuBar1.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.contextMenuBar1.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar1.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.contextMenuBar1.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.contextMenuBar1.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.contextMenuBar1.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CameraPopup,
            this.ActorPopup,
            this.GlobalObjectPopup,
            this.DirectorPopup,
            this.PlayerPopup,
            this.GroupPopup,
            this.PointLightPopup,
            this.MaterialPopup});
            this.contextMenuBar1.Location = new System.Drawing.Point(41, 43);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(132, 195);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.contextMenuBar1.TabIndex = 3;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // CameraPopup
            // 
            this.CameraPopup.AutoExpandOnClick = true;
            this.CameraPopup.ImagePaddingHorizontal = 8;
            this.CameraPopup.Name = "CameraPopup";
            this.CameraPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CameraTransformItem,
            this.buttonItemCameraPers,
            this.CameraTrackItem,
            this.CLKItem,
            this.buttonItem_PDCameraTrack,
            this.buttonItem_CameraRoll,
            this.buttonItem_Dof,
            this.buttonItem_CameraBind,
            this.CameraRadioTransformItem});
            this.CameraPopup.Text = "CameraPopup";
            // 
            // CameraTransformItem
            // 
            this.CameraTransformItem.Command = this.PopupCommand;
            this.CameraTransformItem.CommandParameter = "EAT_CameraTrack";
            this.CameraTransformItem.ImagePaddingHorizontal = 8;
            this.CameraTransformItem.Name = "CameraTransformItem";
            this.CameraTransformItem.Text = "普通位置变换";
            // 
            // PopupCommand
            // 
            this.PopupCommand.Executed += new System.EventHandler(this.PopupCommand_Executed);
            // 
            // buttonItemCameraPers
            // 
            this.buttonItemCameraPers.Command = this.PopupCommand;
            this.buttonItemCameraPers.CommandParameter = "EAT_CameraPerspective";
            this.buttonItemCameraPers.ImagePaddingHorizontal = 8;
            this.buttonItemCameraPers.Name = "buttonItemCameraPers";
            this.buttonItemCameraPers.Text = "摄像机投影";
            // 
            // CameraTrackItem
            // 
            this.CameraTrackItem.Command = this.PopupCommand;
            this.CameraTrackItem.CommandParameter = "EAT_Track";
            this.CameraTrackItem.ImagePaddingHorizontal = 8;
            this.CameraTrackItem.Name = "CameraTrackItem";
            this.CameraTrackItem.Text = "摄像机轨迹";
            // 
            // CLKItem
            // 
            this.CLKItem.Command = this.PopupCommand;
            this.CLKItem.CommandParameter = "EAT_TrackCLK";
            this.CLKItem.ImagePaddingHorizontal = 8;
            this.CLKItem.Name = "CLKItem";
            this.CLKItem.Text = "目标点轨迹";
            // 
            // buttonItem_PDCameraTrack
            // 
            this.buttonItem_PDCameraTrack.Command = this.PopupCommand;
            this.buttonItem_PDCameraTrack.CommandParameter = "EAT_PDCameraTrack";
            this.buttonItem_PDCameraTrack.ImagePaddingHorizontal = 8;
            this.buttonItem_PDCameraTrack.Name = "buttonItem_PDCameraTrack";
            this.buttonItem_PDCameraTrack.Text = "摄像机轨迹-视距";
            // 
            // buttonItem_CameraRoll
            // 
            this.buttonItem_CameraRoll.Command = this.PopupCommand;
            this.buttonItem_CameraRoll.CommandParameter = "EAT_CameraRoll";
            this.buttonItem_CameraRoll.ImagePaddingHorizontal = 8;
            this.buttonItem_CameraRoll.Name = "buttonItem_CameraRoll";
            this.buttonItem_CameraRoll.Text = "摄像机旋转";
            this.buttonItem_CameraRoll.Visible = false;
            // 
            // buttonItem_Dof
            // 
            this.buttonItem_Dof.Command = this.PopupCommand;
            this.buttonItem_Dof.CommandParameter = "EAT_Dof";
            this.buttonItem_Dof.ImagePaddingHorizontal = 8;
            this.buttonItem_Dof.Name = "buttonItem_Dof";
            this.buttonItem_Dof.Text = "景深";
            // 
            // buttonItem_CameraBind
            // 
            this.buttonItem_CameraBind.Command = this.PopupCommand;
            this.buttonItem_CameraBind.CommandParameter = "EAT_CameraBind";
            this.buttonItem_CameraBind.ImagePaddingHorizontal = 8;
            this.buttonItem_CameraBind.Name = "buttonItem_CameraBind";
            this.buttonItem_CameraBind.Text = "摄像机绑定";
            // 
            // CameraRadioTransformItem
            // 
            this.CameraRadioTransformItem.Command = this.PopupCommand;
            this.CameraRadioTransformItem.CommandParameter = "EAT_CameraRadioTrack";
            this.CameraRadioTransformItem.ImagePaddingHorizontal = 8;
            this.CameraRadioTransformItem.Name = "CameraRadioTransformItem";
            this.CameraRadioTransformItem.Text = "比率位置变换";
            // 
            // ActorPopup
            // 
            this.ActorPopup.AutoExpandOnClick = true;
            this.ActorPopup.ImagePaddingHorizontal = 8;
            this.ActorPopup.Name = "ActorPopup";
            this.ActorPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.FreezeAniItem,
            this.SplitAniItem,
            this.ActorAnimationItem,
            this.buttonItemKeyTrack,
            this.buttonItemFaceMotion,
            this.buttonItemIKFK,
            this.buttonItemFaceLiftAnimation,
            this.ActorTrackItem,
            this.buttonItem_Visible,
            this.BindItem,
            this.GhostItem,
            this.buttonItemActorLookAt,
            this.buttonItemRadioKeyTrack,
            this.ActorMtlItem,
            this.ScriptItem});
            this.ActorPopup.Text = "ActorPopup";
            // 
            // SplitAniItem
            // 
            this.SplitAniItem.Command = this.PopupCommand;
            this.SplitAniItem.CommandParameter = "EAT_SplitAnimation";
            this.SplitAniItem.ImagePaddingHorizontal = 8;
            this.SplitAniItem.Name = "SplitAniItem";
            this.SplitAniItem.Text = "上下半身动作";
            // 
            // ActorAnimationItem
            // 
            this.ActorAnimationItem.Command = this.PopupCommand;
            this.ActorAnimationItem.CommandParameter = "EAT_ActorAnimation";
            this.ActorAnimationItem.ImagePaddingHorizontal = 8;
            this.ActorAnimationItem.Name = "ActorAnimationItem";
            this.ActorAnimationItem.Text = "角色动画";
            // 
            // buttonItemKeyTrack
            // 
            this.buttonItemKeyTrack.Command = this.PopupCommand;
            this.buttonItemKeyTrack.CommandParameter = "EAT_KeyTrack";
            this.buttonItemKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemKeyTrack.Name = "buttonItemKeyTrack";
            this.buttonItemKeyTrack.Text = "普通位移动画";
            // 
            // buttonItemFaceMotion
            // 
            this.buttonItemFaceMotion.Command = this.PopupCommand;
            this.buttonItemFaceMotion.CommandParameter = "EAT_NewFaceAnimation";
            this.buttonItemFaceMotion.ImagePaddingHorizontal = 8;
            this.buttonItemFaceMotion.Name = "buttonItemFaceMotion";
            this.buttonItemFaceMotion.Text = "脸部表情";
            this.buttonItemFaceMotion.Tooltip = "脸部表情动画";
            // 
            // buttonItemIKFK
            // 
            this.buttonItemIKFK.ImagePaddingHorizontal = 8;
            this.buttonItemIKFK.Name = "buttonItemIKFK";
            this.buttonItemIKFK.Text = "骨骼动画";
            this.buttonItemIKFK.Click += new System.EventHandler(this.buttonItemIKFK_Click);
            // 
            // buttonItemFaceLiftAnimation
            // 
            this.buttonItemFaceLiftAnimation.Command = this.PopupCommand;
            this.buttonItemFaceLiftAnimation.CommandParameter = "EAT_FaceLiftAnimation";
            this.buttonItemFaceLiftAnimation.ImagePaddingHorizontal = 8;
            this.buttonItemFaceLiftAnimation.Name = "buttonItemFaceLiftAnimation";
            this.buttonItemFaceLiftAnimation.Text = "捏脸动画";
            // 
            // ActorTrackItem
            // 
            this.ActorTrackItem.Command = this.PopupCommand;
            this.ActorTrackItem.CommandParameter = "EAT_Track";
            this.ActorTrackItem.ImagePaddingHorizontal = 8;
            this.ActorTrackItem.Name = "ActorTrackItem";
            this.ActorTrackItem.Text = "运动轨迹";
            // 
            // buttonItem_Visible
            // 
            this.buttonItem_Visible.Command = this.PopupCommand;
            this.buttonItem_Visible.CommandParameter = "EAT_Visible";
            this.buttonItem_Visible.ImagePaddingHorizontal = 8;
            this.buttonItem_Visible.Name = "buttonItem_Visible";
            this.buttonItem_Visible.Text = "显示/隐藏";
            // 
            // BindItem
            // 
            this.BindItem.Command = this.PopupCommand;
            this.BindItem.CommandParameter = "EAT_Bind";
            this.BindItem.ImagePaddingHorizontal = 8;
            this.BindItem.Name = "BindItem";
            this.BindItem.Text = "绑定";
            // 
            // GhostItem
            // 
            this.GhostItem.Command = this.PopupCommand;
            this.GhostItem.CommandParameter = "EAT_Ghost";
            this.GhostItem.ImagePaddingHorizontal = 8;
            this.GhostItem.Name = "GhostItem";
            this.GhostItem.Text = "残影";
            // 
            // buttonItemActorLookAt
            // 
            this.buttonItemActorLookAt.Command = this.PopupCommand;
            this.buttonItemActorLookAt.CommandParameter = "EAT_LookAt";
            this.buttonItemActorLookAt.ImagePaddingHorizontal = 8;
            this.buttonItemActorLookAt.Name = "buttonItemActorLookAt";
            this.buttonItemActorLookAt.Text = "视线跟随";
            // 
            // buttonItemRadioKeyTrack
            // 
            this.buttonItemRadioKeyTrack.Command = this.PopupCommand;
            this.buttonItemRadioKeyTrack.CommandParameter = "EAT_RadioKeyTrack";
            this.buttonItemRadioKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemRadioKeyTrack.Name = "buttonItemRadioKeyTrack";
            this.buttonItemRadioKeyTrack.Text = "比率位移动画";
            // 
            // ActorMtlItem
            // 
            this.ActorMtlItem.ImagePaddingHorizontal = 8;
            this.ActorMtlItem.Name = "ActorMtlItem";
            this.ActorMtlItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMtlValue,
            this.buttonItemMtlTex});
            this.ActorMtlItem.Text = "材质";
            // 
            // buttonItemMtlValue
            // 
            this.buttonItemMtlValue.Command = this.PopupCommand;
            this.buttonItemMtlValue.CommandParameter = "EAT_Material";
            this.buttonItemMtlValue.ImagePaddingHorizontal = 8;
            this.buttonItemMtlValue.Name = "buttonItemMtlValue";
            this.buttonItemMtlValue.Text = "材质动画";
            // 
            // buttonItemMtlTex
            // 
            this.buttonItemMtlTex.Command = this.PopupCommand;
            this.buttonItemMtlTex.CommandParameter = "EAT_MatTexture";
            this.buttonItemMtlTex.ImagePaddingHorizontal = 8;
            this.buttonItemMtlTex.Name = "buttonItemMtlTex";
            this.buttonItemMtlTex.Text = "纹理动画";
            // 
            // ScriptItem
            // 
            this.ScriptItem.CommandParameter = "EAT_Script";
            this.ScriptItem.ImagePaddingHorizontal = 8;
            this.ScriptItem.Name = "ScriptItem";
            this.ScriptItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Follow,
            this.buttonItemGroupScript,
            this.buttonItemAlphaScript,
            this.buttonItemCustom});
            this.ScriptItem.Text = "脚本";
            // 
            // buttonItem_Follow
            // 
            this.buttonItem_Follow.ImagePaddingHorizontal = 8;
            this.buttonItem_Follow.Name = "buttonItem_Follow";
            this.buttonItem_Follow.Text = "跟随";
            this.buttonItem_Follow.Click += new System.EventHandler(this.buttonItem_Follow_Click);
            // 
            // buttonItemGroupScript
            // 
            this.buttonItemGroupScript.ImagePaddingHorizontal = 8;
            this.buttonItemGroupScript.Name = "buttonItemGroupScript";
            this.buttonItemGroupScript.Text = "群组";
            this.buttonItemGroupScript.Click += new System.EventHandler(this.buttonItemGroupScript_Click);
            // 
            // buttonItemAlphaScript
            // 
            this.buttonItemAlphaScript.ImagePaddingHorizontal = 8;
            this.buttonItemAlphaScript.Name = "buttonItemAlphaScript";
            this.buttonItemAlphaScript.Text = "透明渐变";
            this.buttonItemAlphaScript.Click += new System.EventHandler(this.buttonItemAlphaScript_Click);
            // 
            // buttonItemCustom
            // 
            this.buttonItemCustom.ImagePaddingHorizontal = 8;
            this.buttonItemCustom.Name = "buttonItemCustom";
            this.buttonItemCustom.Text = "自定义...";
            this.buttonItemCustom.Click += new System.EventHandler(this.buttonItemCustom_Click);
            // 
            // GlobalObjectPopup
            // 
            this.GlobalObjectPopup.AutoExpandOnClick = true;
            this.GlobalObjectPopup.ImagePaddingHorizontal = 8;
            this.GlobalObjectPopup.Name = "GlobalObjectPopup";
            this.GlobalObjectPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGlobalKeyTrack,
            this.AddSfxItem,
            this.AddPostRenderItem,
            this.AddTrackBlur,
            this.buttonItemGlobalTrack,
            this.buttonItemGlobalRadioKeyTrack});
            this.GlobalObjectPopup.Text = "GlobalObjectPopup";
            // 
            // buttonItemGlobalKeyTrack
            // 
            this.buttonItemGlobalKeyTrack.Command = this.PopupCommand;
            this.buttonItemGlobalKeyTrack.CommandParameter = "EAT_KeyTrack";
            this.buttonItemGlobalKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemGlobalKeyTrack.Name = "buttonItemGlobalKeyTrack";
            this.buttonItemGlobalKeyTrack.Text = "普通位移动画";
            // 
            // AddSfxItem
            // 
            this.AddSfxItem.Command = this.PopupCommand;
            this.AddSfxItem.CommandParameter = "EAT_GlobalSFX";
            this.AddSfxItem.ImagePaddingHorizontal = 8;
            this.AddSfxItem.Name = "AddSfxItem";
            this.AddSfxItem.Text = "添加特效";
            // 
            // AddPostRenderItem
            // 
            this.AddPostRenderItem.Command = this.PopupCommand;
            this.AddPostRenderItem.CommandParameter = "EAT_PostRender";
            this.AddPostRenderItem.ImagePaddingHorizontal = 8;
            this.AddPostRenderItem.Name = "AddPostRenderItem";
            this.AddPostRenderItem.Text = "后处理";
            this.AddPostRenderItem.Visible = false;
            // 
            // AddTrackBlur
            // 
            this.AddTrackBlur.Command = this.PopupCommand;
            this.AddTrackBlur.CommandParameter = "EAT_TrackBlur";
            this.AddTrackBlur.ImagePaddingHorizontal = 8;
            this.AddTrackBlur.Name = "AddTrackBlur";
            this.AddTrackBlur.Text = "径向模糊";
            // 
            // buttonItemGlobalTrack
            // 
            this.buttonItemGlobalTrack.Command = this.PopupCommand;
            this.buttonItemGlobalTrack.CommandParameter = "EAT_Track";
            this.buttonItemGlobalTrack.ImagePaddingHorizontal = 8;
            this.buttonItemGlobalTrack.Name = "buttonItemGlobalTrack";
            this.buttonItemGlobalTrack.Text = "运动轨迹";
            // 
            // buttonItemGlobalRadioKeyTrack
            // 
            this.buttonItemGlobalRadioKeyTrack.Command = this.PopupCommand;
            this.buttonItemGlobalRadioKeyTrack.CommandParameter = "EAT_RadioKeyTrack";
            this.buttonItemGlobalRadioKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemGlobalRadioKeyTrack.Name = "buttonItemGlobalRadioKeyTrack";
            this.buttonItemGlobalRadioKeyTrack.Text = "比率位移动画";
            // 
            // DirectorPopup
            // 
            this.DirectorPopup.AutoExpandOnClick = true;
            this.DirectorPopup.ImagePaddingHorizontal = 8;
            this.DirectorPopup.Name = "DirectorPopup";
            this.DirectorPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CameraActive,
            this.buttonItemSubTitles,
            this.buttonItemMusic,
            this.buttonItem_Transition,
            this.buttonItemScreenSFX,
            this.buttonItemCallBack,
            this.buttonItemEnviromentSystem,
            this.buttonItemPostEffect});
            this.DirectorPopup.Text = "DirectorPopup";
            // 
            // CameraActive
            // 
            this.CameraActive.Command = this.PopupCommand;
            this.CameraActive.CommandParameter = "EAT_CameraActive";
            this.CameraActive.ImagePaddingHorizontal = 8;
            this.CameraActive.Name = "CameraActive";
            this.CameraActive.Text = "镜头激活";
            // 
            // buttonItemSubTitles
            // 
            this.buttonItemSubTitles.Command = this.PopupCommand;
            this.buttonItemSubTitles.CommandParameter = "EAT_SubTitles";
            this.buttonItemSubTitles.ImagePaddingHorizontal = 8;
            this.buttonItemSubTitles.Name = "buttonItemSubTitles";
            this.buttonItemSubTitles.Text = "字幕";
            // 
            // buttonItemMusic
            // 
            this.buttonItemMusic.Command = this.PopupCommand;
            this.buttonItemMusic.CommandParameter = "EAT_Music";
            this.buttonItemMusic.ImagePaddingHorizontal = 8;
            this.buttonItemMusic.Name = "buttonItemMusic";
            this.buttonItemMusic.Text = "音效";
            // 
            // buttonItem_Transition
            // 
            this.buttonItem_Transition.Command = this.PopupCommand;
            this.buttonItem_Transition.CommandParameter = "EAT_Transition";
            this.buttonItem_Transition.ImagePaddingHorizontal = 8;
            this.buttonItem_Transition.Name = "buttonItem_Transition";
            this.buttonItem_Transition.Text = "过渡效果";
            // 
            // buttonItemScreenSFX
            // 
            this.buttonItemScreenSFX.Command = this.PopupCommand;
            this.buttonItemScreenSFX.CommandParameter = "EAT_ScreenSFX";
            this.buttonItemScreenSFX.ImagePaddingHorizontal = 8;
            this.buttonItemScreenSFX.Name = "buttonItemScreenSFX";
            this.buttonItemScreenSFX.Text = "屏幕特效";
            // 
            // buttonItemCallBack
            // 
            this.buttonItemCallBack.Command = this.PopupCommand;
            this.buttonItemCallBack.CommandParameter = "EAT_CallBack";
            this.buttonItemCallBack.ImagePaddingHorizontal = 8;
            this.buttonItemCallBack.Name = "buttonItemCallBack";
            this.buttonItemCallBack.Text = "CallBack";
            // 
            // buttonItemEnviromentSystem
            // 
            this.buttonItemEnviromentSystem.ImagePaddingHorizontal = 8;
            this.buttonItemEnviromentSystem.Name = "buttonItemEnviromentSystem";
            this.buttonItemEnviromentSystem.PulseSpeed = 1;
            this.buttonItemEnviromentSystem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Light,
            this.buttonItem_FarMountain,
            this.buttonItem_Cloud,
            this.buttonItem_Fog,
            this.buttonItem_SkyBox,
            this.buttonItem_LeansFlareSun,
            this.buttonItemDynamicWeather,
            this.buttonItem_LeansFlare_Moon});
            this.buttonItemEnviromentSystem.Text = "环境系统";
            // 
            // buttonItem_Light
            // 
            this.buttonItem_Light.Command = this.PopupCommand;
            this.buttonItem_Light.CommandParameter = "EAT_EnvLight";
            this.buttonItem_Light.ImagePaddingHorizontal = 8;
            this.buttonItem_Light.Name = "buttonItem_Light";
            this.buttonItem_Light.Text = "光照";
            // 
            // buttonItem_FarMountain
            // 
            this.buttonItem_FarMountain.Command = this.PopupCommand;
            this.buttonItem_FarMountain.CommandParameter = "EAT_EnvFarMountain";
            this.buttonItem_FarMountain.ImagePaddingHorizontal = 8;
            this.buttonItem_FarMountain.Name = "buttonItem_FarMountain";
            this.buttonItem_FarMountain.Text = "远山";
            // 
            // buttonItem_Cloud
            // 
            this.buttonItem_Cloud.Command = this.PopupCommand;
            this.buttonItem_Cloud.CommandParameter = "EAT_EnvCloud";
            this.buttonItem_Cloud.ImagePaddingHorizontal = 8;
            this.buttonItem_Cloud.Name = "buttonItem_Cloud";
            this.buttonItem_Cloud.Text = "云层";
            // 
            // buttonItem_Fog
            // 
            this.buttonItem_Fog.Command = this.PopupCommand;
            this.buttonItem_Fog.CommandParameter = "EAT_EnvFog";
            this.buttonItem_Fog.ImagePaddingHorizontal = 8;
            this.buttonItem_Fog.Name = "buttonItem_Fog";
            this.buttonItem_Fog.Text = "雾";
            // 
            // buttonItem_SkyBox
            // 
            this.buttonItem_SkyBox.Command = this.PopupCommand;
            this.buttonItem_SkyBox.CommandParameter = "EAT_EnvSkyBox";
            this.buttonItem_SkyBox.ImagePaddingHorizontal = 8;
            this.buttonItem_SkyBox.Name = "buttonItem_SkyBox";
            this.buttonItem_SkyBox.Text = "天空盒";
            // 
            // buttonItem_LeansFlareSun
            // 
            this.buttonItem_LeansFlareSun.Command = this.PopupCommand;
            this.buttonItem_LeansFlareSun.CommandParameter = "EAT_EnvLensFlare_Sun";
            this.buttonItem_LeansFlareSun.ImagePaddingHorizontal = 8;
            this.buttonItem_LeansFlareSun.Name = "buttonItem_LeansFlareSun";
            this.buttonItem_LeansFlareSun.Text = "太阳光晕";
            // 
            // buttonItemDynamicWeather
            // 
            this.buttonItemDynamicWeather.Command = this.PopupCommand;
            this.buttonItemDynamicWeather.CommandParameter = "EAT_DynamicWeather";
            this.buttonItemDynamicWeather.ImagePaddingHorizontal = 8;
            this.buttonItemDynamicWeather.Name = "buttonItemDynamicWeather";
            this.buttonItemDynamicWeather.Text = "雨雪天气";
            this.buttonItemDynamicWeather.Tooltip = "雨雪天气效果";
            // 
            // buttonItem_LeansFlare_Moon
            // 
            this.buttonItem_LeansFlare_Moon.Command = this.PopupCommand;
            this.buttonItem_LeansFlare_Moon.CommandParameter = "EAT_EnvLensFlare_Moon";
            this.buttonItem_LeansFlare_Moon.ImagePaddingHorizontal = 8;
            this.buttonItem_LeansFlare_Moon.Name = "buttonItem_LeansFlare_Moon";
            this.buttonItem_LeansFlare_Moon.Text = "月亮光晕";
            // 
            // buttonItemPostEffect
            // 
            this.buttonItemPostEffect.ImagePaddingHorizontal = 8;
            this.buttonItemPostEffect.Name = "buttonItemPostEffect";
            this.buttonItemPostEffect.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemBloomEffect,
            this.buttonGodRay,
            this.buttonHDR});
            this.buttonItemPostEffect.Text = "后期效果";
            // 
            // buttonItemBloomEffect
            // 
            this.buttonItemBloomEffect.Command = this.PopupCommand;
            this.buttonItemBloomEffect.CommandParameter = "EAT_Bloom";
            this.buttonItemBloomEffect.ImagePaddingHorizontal = 8;
            this.buttonItemBloomEffect.Name = "buttonItemBloomEffect";
            this.buttonItemBloomEffect.Text = "柔光";
            // 
            // buttonGodRay
            // 
            this.buttonGodRay.Command = this.PopupCommand;
            this.buttonGodRay.CommandParameter = "EAT_GodRay";
            this.buttonGodRay.ImagePaddingHorizontal = 8;
            this.buttonGodRay.Name = "buttonGodRay";
            this.buttonGodRay.Text = "体积光";
            // 
            // buttonHDR
            // 
            this.buttonHDR.Command = this.PopupCommand;
            this.buttonHDR.CommandParameter = "EAT_HDR";
            this.buttonHDR.ImagePaddingHorizontal = 8;
            this.buttonHDR.Name = "buttonHDR";
            this.buttonHDR.Text = "HDR";
            // 
            // PlayerPopup
            // 
            this.PlayerPopup.AutoExpandOnClick = true;
            this.PlayerPopup.ImagePaddingHorizontal = 8;
            this.PlayerPopup.Name = "PlayerPopup";
            this.PlayerPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PlayerAniItem,
            this.PlayerTransItem,
            this.PlayerTrackItem,
            this.PlayerBindItem,
            this.PlayerGhostItem,
            this.PlayerVisableItem,
            this.buttonItemPlayerFaceMotion,
            this.buttonItemPlayerLookAt,
            this.PlayerRadioTransItem});
            this.PlayerPopup.Text = "PlayerPopup";
            this.PlayerPopup.Click += new System.EventHandler(this.PlayerPopup_Click);
            // 
            // PlayerAniItem
            // 
            this.PlayerAniItem.Command = this.PopupCommand;
            this.PlayerAniItem.CommandParameter = "EAT_PlayerAnimation";
            this.PlayerAniItem.ImagePaddingHorizontal = 8;
            this.PlayerAniItem.Name = "PlayerAniItem";
            this.PlayerAniItem.Text = "主角动画";
            // 
            // PlayerTransItem
            // 
            this.PlayerTransItem.Command = this.PopupCommand;
            this.PlayerTransItem.CommandParameter = "EAT_KeyTrack";
            this.PlayerTransItem.ImagePaddingHorizontal = 8;
            this.PlayerTransItem.Name = "PlayerTransItem";
            this.PlayerTransItem.Text = "普通位移动画";
            // 
            // PlayerTrackItem
            // 
            this.PlayerTrackItem.Command = this.PopupCommand;
            this.PlayerTrackItem.CommandParameter = "EAT_Track";
            this.PlayerTrackItem.ImagePaddingHorizontal = 8;
            this.PlayerTrackItem.Name = "PlayerTrackItem";
            this.PlayerTrackItem.Text = "运动轨迹";
            // 
            // PlayerBindItem
            // 
            this.PlayerBindItem.Command = this.PopupCommand;
            this.PlayerBindItem.CommandParameter = "EAT_Bind";
            this.PlayerBindItem.ImagePaddingHorizontal = 8;
            this.PlayerBindItem.Name = "PlayerBindItem";
            this.PlayerBindItem.Text = "绑定";
            // 
            // PlayerGhostItem
            // 
            this.PlayerGhostItem.Command = this.PopupCommand;
            this.PlayerGhostItem.CommandParameter = "EAT_Ghost";
            this.PlayerGhostItem.ImagePaddingHorizontal = 8;
            this.PlayerGhostItem.Name = "PlayerGhostItem";
            this.PlayerGhostItem.Text = "残影";
            // 
            // PlayerVisableItem
            // 
            this.PlayerVisableItem.Command = this.PopupCommand;
            this.PlayerVisableItem.CommandParameter = "EAT_Visible";
            this.PlayerVisableItem.ImagePaddingHorizontal = 8;
            this.PlayerVisableItem.Name = "PlayerVisableItem";
            this.PlayerVisableItem.Text = "显示/隐藏";
            // 
            // buttonItemPlayerFaceMotion
            // 
            this.buttonItemPlayerFaceMotion.Command = this.PopupCommand;
            this.buttonItemPlayerFaceMotion.CommandParameter = "EAT_FaceMotion";
            this.buttonItemPlayerFaceMotion.ImagePaddingHorizontal = 8;
            this.buttonItemPlayerFaceMotion.Name = "buttonItemPlayerFaceMotion";
            this.buttonItemPlayerFaceMotion.Text = "脸部表情";
            // 
            // buttonItemPlayerLookAt
            // 
            this.buttonItemPlayerLookAt.Command = this.PopupCommand;
            this.buttonItemPlayerLookAt.CommandParameter = "EAT_LookAt";
            this.buttonItemPlayerLookAt.ImagePaddingHorizontal = 8;
            this.buttonItemPlayerLookAt.Name = "buttonItemPlayerLookAt";
            this.buttonItemPlayerLookAt.Text = "视线跟随";
            // 
            // PlayerRadioTransItem
            // 
            this.PlayerRadioTransItem.Command = this.PopupCommand;
            this.PlayerRadioTransItem.CommandParameter = "EAT_RadioKeyTrack";
            this.PlayerRadioTransItem.ImagePaddingHorizontal = 8;
            this.PlayerRadioTransItem.Name = "PlayerRadioTransItem";
            this.PlayerRadioTransItem.Text = "比率位移动画";
            // 
            // GroupPopup
            // 
            this.GroupPopup.AutoExpandOnClick = true;
            this.GroupPopup.ImagePaddingHorizontal = 8;
            this.GroupPopup.Name = "GroupPopup";
            this.GroupPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.GroupTrackItem,
            this.GroupVisableItem,
            this.buttonItemGroupKeyTrack,
            this.buttonItemGroupRadioKeyTrack});
            this.GroupPopup.Text = "GroupPopup";
            // 
            // GroupTrackItem
            // 
            this.GroupTrackItem.Command = this.PopupCommand;
            this.GroupTrackItem.CommandParameter = "EAT_Track";
            this.GroupTrackItem.ImagePaddingHorizontal = 8;
            this.GroupTrackItem.Name = "GroupTrackItem";
            this.GroupTrackItem.Text = "运动轨迹";
            // 
            // GroupVisableItem
            // 
            this.GroupVisableItem.Command = this.PopupCommand;
            this.GroupVisableItem.CommandParameter = "EAT_Visible";
            this.GroupVisableItem.ImagePaddingHorizontal = 8;
            this.GroupVisableItem.Name = "GroupVisableItem";
            this.GroupVisableItem.Text = "显示/隐藏";
            // 
            // buttonItemGroupKeyTrack
            // 
            this.buttonItemGroupKeyTrack.Command = this.PopupCommand;
            this.buttonItemGroupKeyTrack.CommandParameter = "EAT_KeyTrack";
            this.buttonItemGroupKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemGroupKeyTrack.Name = "buttonItemGroupKeyTrack";
            this.buttonItemGroupKeyTrack.Text = "普通位移动画";
            // 
            // buttonItemGroupRadioKeyTrack
            // 
            this.buttonItemGroupRadioKeyTrack.Command = this.PopupCommand;
            this.buttonItemGroupRadioKeyTrack.CommandParameter = "EAT_RadioKeyTrack";
            this.buttonItemGroupRadioKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemGroupRadioKeyTrack.Name = "buttonItemGroupRadioKeyTrack";
            this.buttonItemGroupRadioKeyTrack.Text = "比率位移动画";
            // 
            // PointLightPopup
            // 
            this.PointLightPopup.AutoExpandOnClick = true;
            this.PointLightPopup.ImagePaddingHorizontal = 8;
            this.PointLightPopup.Name = "PointLightPopup";
            this.PointLightPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPointLight,
            this.buttonItemPointLightKeyTrack,
            this.buttonItemPointLightRadioKeyTrack});
            this.PointLightPopup.Text = "PointLightPopup";
            // 
            // buttonItemPointLight
            // 
            this.buttonItemPointLight.Command = this.PopupCommand;
            this.buttonItemPointLight.CommandParameter = "EAT_PointLight";
            this.buttonItemPointLight.ImagePaddingHorizontal = 8;
            this.buttonItemPointLight.Name = "buttonItemPointLight";
            this.buttonItemPointLight.Text = "颜色&&半径";
            // 
            // buttonItemPointLightKeyTrack
            // 
            this.buttonItemPointLightKeyTrack.Command = this.PopupCommand;
            this.buttonItemPointLightKeyTrack.CommandParameter = "EAT_KeyTrack";
            this.buttonItemPointLightKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemPointLightKeyTrack.Name = "buttonItemPointLightKeyTrack";
            this.buttonItemPointLightKeyTrack.Text = "普通位移动画";
            // 
            // buttonItemPointLightRadioKeyTrack
            // 
            this.buttonItemPointLightRadioKeyTrack.Command = this.PopupCommand;
            this.buttonItemPointLightRadioKeyTrack.CommandParameter = "EAT_RadioKeyTrack";
            this.buttonItemPointLightRadioKeyTrack.ImagePaddingHorizontal = 8;
            this.buttonItemPointLightRadioKeyTrack.Name = "buttonItemPointLightRadioKeyTrack";
            this.buttonItemPointLightRadioKeyTrack.Text = "比率位移动画";
            // 
            // MaterialPopup
            // 
            this.MaterialPopup.ImagePaddingHorizontal = 8;
            this.MaterialPopup.Name = "MaterialPopup";
            this.MaterialPopup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMtl,
            this.buttonItemMatTex});
            this.MaterialPopup.Text = "MaterialPopup";
            // 
            // buttonItemMtl
            // 
            this.buttonItemMtl.Command = this.PopupCommand;
            this.buttonItemMtl.CommandParameter = "EAT_Material";
            this.buttonItemMtl.ImagePaddingHorizontal = 8;
            this.buttonItemMtl.Name = "buttonItemMtl";
            this.buttonItemMtl.Text = "材质动画";
            // 
            // buttonItemMatTex
            // 
            this.buttonItemMatTex.Command = this.PopupCommand;
            this.buttonItemMatTex.CommandParameter = "EAT_MatTexture";
            this.buttonItemMatTex.ImagePaddingHorizontal = 8;
            this.buttonItemMatTex.Name = "buttonItemMatTex";
            this.buttonItemMatTex.Text = "纹理动画";
            // 
            // bar2
            // 
            this.bar2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar2.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar2.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar2.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar2.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar2.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar2.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar2.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar2.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar2.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar2.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar2.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar2.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar2.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar2.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar2.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar2.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar2.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.bar2.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.bar2.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar2.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.bar2.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.bar2.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar2.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar2.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar2.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar2.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar2.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar2.Images = this.imageList1;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.itemContainer2,
            this.itemContainerFrameKey,
            this.itemContainerRangePlay});
            this.bar2.Location = new System.Drawing.Point(0, 0);
            this.bar2.Name = "bar2";
            this.bar2.RoundCorners = false;
            this.bar2.SingleLineColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar2.Size = new System.Drawing.Size(1164, 29);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.bar2.TabIndex = 0;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ToolBar4_1_curveEditor_24.png");
            this.imageList1.Images.SetKeyName(1, "curve_3.png");
            this.imageList1.Images.SetKeyName(2, "ToolBar4_4_play_24.png");
            this.imageList1.Images.SetKeyName(3, "ToolBar4_5_pause_24.png");
            this.imageList1.Images.SetKeyName(4, "curve_fit.png");
            this.imageList1.Images.SetKeyName(5, "ToolBar4_6_stop.png");
            this.imageList1.Images.SetKeyName(6, "curve_recording.png");
            this.imageList1.Images.SetKeyName(7, "ToolBar4_3_groupEditor_24.png");
            this.imageList1.Images.SetKeyName(8, "ToolBar4_2_timeLine_24.png");
            this.imageList1.Images.SetKeyName(9, "ToolBar4_7_loop_24.png");
            this.imageList1.Images.SetKeyName(10, "KeyPoint.png");
            // 
            // itemContainer1
            // 
            this.itemContainer1.MinimumSize = new System.Drawing.Size(140, 0);
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCurve,
            this.buttonItem_BackToRoot,
            this.buttonItem_ShowElementhierarchy});
            // 
            // buttonItemCurve
            // 
            this.buttonItemCurve.ImageIndex = 0;
            this.buttonItemCurve.ImagePaddingHorizontal = 8;
            this.buttonItemCurve.Name = "buttonItemCurve";
            this.buttonItemCurve.Text = "曲线控件";
            this.buttonItemCurve.Tooltip = "曲线编辑面板";
            this.buttonItemCurve.Click += new System.EventHandler(this.buttonItemCurve_Click);
            // 
            // buttonItem_BackToRoot
            // 
            this.buttonItem_BackToRoot.ImageIndex = 8;
            this.buttonItem_BackToRoot.ImagePaddingHorizontal = 8;
            this.buttonItem_BackToRoot.Name = "buttonItem_BackToRoot";
            this.buttonItem_BackToRoot.Text = "返回最高级";
            this.buttonItem_BackToRoot.Tooltip = "返回顶层时间轴";
            this.buttonItem_BackToRoot.Click += new System.EventHandler(this.buttonItem_BackToRoot_Click);
            // 
            // buttonItem_ShowElementhierarchy
            // 
            this.buttonItem_ShowElementhierarchy.ImageIndex = 7;
            this.buttonItem_ShowElementhierarchy.ImagePaddingHorizontal = 8;
            this.buttonItem_ShowElementhierarchy.Name = "buttonItem_ShowElementhierarchy";
            this.buttonItem_ShowElementhierarchy.Text = "物件层级";
            this.buttonItem_ShowElementhierarchy.Tooltip = "物件组面板";
            this.buttonItem_ShowElementhierarchy.Click += new System.EventHandler(this.buttonItem_ShowElementhierarchy_Click);
            // 
            // itemContainer2
            // 
            this.itemContainer2.MinimumSize = new System.Drawing.Size(210, 0);
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPlay,
            this.buttonItemReSet,
            this.checkBoxItemLoop,
            this.labelItem1,
            this.textBoxItemPlaySpeed});
            // 
            // buttonItemPlay
            // 
            this.buttonItemPlay.ImageIndex = 2;
            this.buttonItemPlay.ImagePaddingHorizontal = 8;
            this.buttonItemPlay.Name = "buttonItemPlay";
            this.buttonItemPlay.Text = "播放";
            this.buttonItemPlay.Tooltip = "播放";
            this.buttonItemPlay.Click += new System.EventHandler(this.buttonItemPlay_Click);
            // 
            // buttonItemReSet
            // 
            this.buttonItemReSet.ImageIndex = 5;
            this.buttonItemReSet.ImagePaddingHorizontal = 8;
            this.buttonItemReSet.Name = "buttonItemReSet";
            this.buttonItemReSet.Text = "停止";
            this.buttonItemReSet.Tooltip = "停止";
            this.buttonItemReSet.Click += new System.EventHandler(this.buttonItemReSet_Click);
            // 
            // checkBoxItemLoop
            // 
            this.checkBoxItemLoop.ImageIndex = 9;
            this.checkBoxItemLoop.ImagePaddingHorizontal = 8;
            this.checkBoxItemLoop.Name = "checkBoxItemLoop";
            this.checkBoxItemLoop.Text = "checkBoxItemLoop";
            this.checkBoxItemLoop.Tooltip = "循环播放";
            this.checkBoxItemLoop.Click += new System.EventHandler(this.checkBoxItemLoop_Click);
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = System.Drawing.Color.White;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "播放速度";
            // 
            // textBoxItemPlaySpeed
            // 
            this.textBoxItemPlaySpeed.ControlText = "1.0";
            this.textBoxItemPlaySpeed.Name = "textBoxItemPlaySpeed";
            this.textBoxItemPlaySpeed.TextBoxWidth = 32;
            this.textBoxItemPlaySpeed.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemPlaySpeed.InputTextChanged += new DevComponents.DotNetBar.TextBoxItem.TextChangedEventHandler(this.textBoxItemPlaySpeed_InputTextChanged);
            // 
            // itemContainerFrameKey
            // 
            this.itemContainerFrameKey.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerFrameKey.MinimumSize = new System.Drawing.Size(120, 0);
            this.itemContainerFrameKey.Name = "itemContainerFrameKey";
            this.itemContainerFrameKey.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPreviousKey,
            this.buttonItemDisplayKey,
            this.buttonItemNextKey});
            // 
            // buttonItemDisplayKey
            // 
            this.buttonItemDisplayKey.ImageIndex = 10;
            this.buttonItemDisplayKey.ImagePaddingHorizontal = 8;
            this.buttonItemDisplayKey.Name = "buttonItemDisplayKey";
            this.buttonItemDisplayKey.Text = "隐藏/显示 关键帧";
            this.buttonItemDisplayKey.Tooltip = "隐藏 关键帧";
            this.buttonItemDisplayKey.Click += new System.EventHandler(this.buttonItemDisplayKey_Click);
            // 
            // buttonItemPreviousKey
            // 
            this.buttonItemPreviousKey.Name = "buttonItemPreviousKey";
            this.buttonItemPreviousKey.Text = "<";
            this.buttonItemPreviousKey.Tooltip = "上一关键帧";
            this.buttonItemPreviousKey.Click += new System.EventHandler(this.OnGotoPreviousKeyFrame);
            // 
            // buttonItemNextKey
            // 
            this.buttonItemNextKey.Name = "buttonItemNextKey";
            this.buttonItemNextKey.Text = ">";
            this.buttonItemNextKey.Tooltip = "下一关键帧";
            this.buttonItemNextKey.Click += new System.EventHandler(this.OnGotoNextKeyFrame);
            // 
            // itemContainerRangePlay
            // 
            this.itemContainerRangePlay.MinimumSize = new System.Drawing.Size(280, 0);
            this.itemContainerRangePlay.Name = "itemContainerRangePlay";
            this.itemContainerRangePlay.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemRangePlay,
            this.labelItem2,
            this.labelItemStartFrame,
            this.textBoxItemStartFrame,
            this.labelItemEndFrame,
            this.textBoxItemEndFrame});
            this.itemContainerRangePlay.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // checkBoxItemRangePlay
            // 
            this.checkBoxItemRangePlay.Name = "checkBoxItemRangePlay";
            this.checkBoxItemRangePlay.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemRangePlay_CheckedChanged);
            // 
            // labelItem2
            // 
            this.labelItem2.ForeColor = System.Drawing.Color.White;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Stretch = true;
            this.labelItem2.Text = "启用区域播放";
            // 
            // labelItemStartFrame
            // 
            this.labelItemStartFrame.Enabled = false;
            this.labelItemStartFrame.ForeColor = System.Drawing.Color.White;
            this.labelItemStartFrame.Name = "labelItemStartFrame";
            this.labelItemStartFrame.SingleLineColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelItemStartFrame.Text = "开始";
            // 
            // textBoxItemStartFrame
            // 
            this.textBoxItemStartFrame.Caption = "textBoxItemStartFrame";
            this.textBoxItemStartFrame.Enabled = false;
            this.textBoxItemStartFrame.Name = "textBoxItemStartFrame";
            this.textBoxItemStartFrame.TextBoxWidth = 30;
            this.textBoxItemStartFrame.Tooltip = "帧数为正整数";
            this.textBoxItemStartFrame.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemStartFrame.LostFocus += new System.EventHandler(this.textBoxItemStartFrame_LostFocus);
            // 
            // labelItemEndFrame
            // 
            this.labelItemEndFrame.Enabled = false;
            this.labelItemEndFrame.ForeColor = System.Drawing.Color.White;
            this.labelItemEndFrame.Name = "labelItemEndFrame";
            this.labelItemEndFrame.Text = "结束";
            // 
            // textBoxItemEndFrame
            // 
            this.textBoxItemEndFrame.Caption = "textBoxItemEndFrame";
            this.textBoxItemEndFrame.Enabled = false;
            this.textBoxItemEndFrame.Name = "textBoxItemEndFrame";
            this.textBoxItemEndFrame.TextBoxWidth = 30;
            this.textBoxItemEndFrame.Tooltip = "帧数为正整数,且大于等于开始帧数";
            this.textBoxItemEndFrame.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemEndFrame.LostFocus += new System.EventHandler(this.textBoxItemEndFrame_LostFocus);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1440, 316);
            this.panel1.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 316);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1440, 3);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 319);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1440, 201);
            this.panel2.TabIndex = 3;
            // 
            // FreezeAniItem
            // 
            this.FreezeAniItem.Command = this.PopupCommand;
            this.FreezeAniItem.CommandParameter = "EAT_FreezeAnimation";
            this.FreezeAniItem.ImagePaddingHorizontal = 8;
            this.FreezeAniItem.Name = "FreezeAniItem";
            this.FreezeAniItem.Text = "定格动画";
            // 
            // AinmationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Name = "AinmationControl";
            this.Size = new System.Drawing.Size(1440, 520);
            this.SizeChanged += new System.EventHandler(this.AinmationControl_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem buttonItemCurve;
        private DevComponents.DotNetBar.ButtonItem buttonItemAll;
        private DevComponents.DotNetBar.ButtonItem buttonItemCamera;
        private DevComponents.DotNetBar.ButtonItem buttonItemActor;
        private DevComponents.DotNetBar.ButtonItem buttonItemNullObj;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ButtonItem buttonItemPlay;
        private SequenceManageWinFormControlLib.SequenceManageControl sequenceManageControl1;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem CameraPopup;
        private DevComponents.DotNetBar.ButtonItem CameraTransformItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemCameraPers;
        private DevComponents.DotNetBar.ButtonItem CameraTrackItem;
        private DevComponents.DotNetBar.ButtonItem CLKItem;
        private DevComponents.DotNetBar.ButtonItem ActorPopup;
        private DevComponents.DotNetBar.ButtonItem ActorAnimationItem;
        private DevComponents.DotNetBar.ButtonItem ActorTrackItem;
        private DevComponents.DotNetBar.ButtonItem ScriptItem;
        private DevComponents.DotNetBar.ButtonItem BindItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemKeyTrack;
        private DevComponents.DotNetBar.ButtonItem GlobalObjectPopup;
        private DevComponents.DotNetBar.ButtonItem AddSfxItem;
        private DevComponents.DotNetBar.ButtonItem AddPostRenderItem;
        private DevComponents.DotNetBar.ButtonItem AddTrackBlur;
        private DevComponents.DotNetBar.Command PopupCommand;
        private DevComponents.DotNetBar.ButtonItem DirectorPopup;
        private DevComponents.DotNetBar.ButtonItem CameraActive;
        private DevComponents.DotNetBar.ButtonItem buttonItemDire;
        private DevComponents.DotNetBar.ButtonItem buttonItemMusic;
        private DevComponents.DotNetBar.ButtonItem buttonItemIKFK;
        private DevComponents.DotNetBar.ButtonItem buttonItemFaceMotion;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonItem buttonItemSubTitles;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.ButtonItem buttonItemReSet;
        private DevComponents.DotNetBar.ButtonItem buttonItemDynamicWeather;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Visible;
        private DevComponents.DotNetBar.ButtonItem PlayerPopup;
        private DevComponents.DotNetBar.ButtonItem PlayerTrackItem;
        private DevComponents.DotNetBar.ButtonItem PlayerTransItem;
        private DevComponents.DotNetBar.ButtonItem PlayerBindItem;
        private DevComponents.DotNetBar.ButtonItem PlayerVisableItem;
        private DevComponents.DotNetBar.ButtonItem PlayerAniItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Light;
        private DevComponents.DotNetBar.ButtonItem GhostItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemSelected;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemPlaySpeed;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ButtonItem PlayerGhostItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemPlayerFaceMotion;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Follow;
        private DevComponents.DotNetBar.ButtonItem buttonItemCustom;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroupScript;
        private DevComponents.DotNetBar.ButtonItem buttonItemAlphaScript;
        private DevComponents.DotNetBar.ButtonItem buttonItem_FarMountain;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Cloud;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Fog;
        private DevComponents.DotNetBar.ButtonItem buttonItem_SkyBox;
        private DevComponents.DotNetBar.ButtonItem buttonItem_LeansFlareSun;
        private DevComponents.DotNetBar.ButtonItem buttonItem_LeansFlare_Moon;
        private DevComponents.DotNetBar.ButtonItem buttonItem_PDCameraTrack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private DevComponents.DotNetBar.ButtonItem GroupPopup;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroupKeyTrack;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ShowElementhierarchy;
        private DevComponents.DotNetBar.ButtonItem buttonItem_BackToRoot;
        private DevComponents.DotNetBar.ButtonItem GroupTrackItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem_CameraRoll;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Transition;
        private DevComponents.DotNetBar.ButtonItem checkBoxItemLoop;
        private DevComponents.DotNetBar.ButtonItem SplitAniItem;
        private DevComponents.DotNetBar.ButtonItem PointLightPopup;
        private DevComponents.DotNetBar.ButtonItem buttonItemPointLightKeyTrack;
        private DevComponents.DotNetBar.ButtonItem buttonItemPointLight;
        private DevComponents.DotNetBar.ButtonItem buttonItemDisplayKey;
        private DevComponents.DotNetBar.ButtonItem buttonItemPreviousKey;
        private DevComponents.DotNetBar.ButtonItem buttonItemNextKey;
        private DevComponents.DotNetBar.ButtonItem GroupVisableItem;
        private DevComponents.DotNetBar.ItemContainer itemContainerRangePlay;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemRangePlay;
        private DevComponents.DotNetBar.LabelItem labelItemStartFrame;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemStartFrame;
        private DevComponents.DotNetBar.LabelItem labelItemEndFrame;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemEndFrame;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ItemContainer itemContainerFrameKey;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Dof;
        private DevComponents.DotNetBar.ButtonItem buttonItemEnviromentSystem;
        private DevComponents.DotNetBar.ButtonItem buttonItemPostEffect;
        private DevComponents.DotNetBar.ButtonItem buttonItemBloomEffect;
        private DevComponents.DotNetBar.ButtonItem buttonGodRay;
        private DevComponents.DotNetBar.ButtonItem buttonHDR;
        private DevComponents.DotNetBar.ButtonItem buttonItemGlobalKeyTrack;
        private DevComponents.DotNetBar.ButtonItem buttonItemGlobalTrack;
        private DevComponents.DotNetBar.ButtonItem buttonItemScreenSFX;
        private DevComponents.DotNetBar.ButtonItem buttonItemCallBack;
        private DevComponents.DotNetBar.ButtonItem buttonItemFaceLiftAnimation;
        private DevComponents.DotNetBar.ButtonItem MaterialPopup;
        private DevComponents.DotNetBar.ButtonItem buttonItemMtl;
        private DevComponents.DotNetBar.ButtonItem ActorMtlItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemMtlValue;
        private DevComponents.DotNetBar.ButtonItem buttonItemMtlTex;
        private DevComponents.DotNetBar.ButtonItem buttonItemMatTex;
        private DevComponents.DotNetBar.ButtonItem buttonItem_CameraBind;
        private DevComponents.DotNetBar.ButtonItem buttonItemPlayerLookAt;
        private DevComponents.DotNetBar.ButtonItem buttonItemActorLookAt;
        private DevComponents.DotNetBar.ButtonItem buttonItemRadioKeyTrack;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.ButtonItem CameraRadioTransformItem;
        private DevComponents.DotNetBar.ButtonItem PlayerRadioTransItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemGroupRadioKeyTrack;
        private DevComponents.DotNetBar.ButtonItem buttonItemPointLightRadioKeyTrack;
        private DevComponents.DotNetBar.ButtonItem buttonItemGlobalRadioKeyTrack;
        private DevComponents.DotNetBar.ButtonItem FreezeAniItem;
    }
}
