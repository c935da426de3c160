namespace MovieEditor2005
{
    partial class ActorLookAtPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActorLookAtPanel));
            this.btnRatioBone = new System.Windows.Forms.RadioButton();
            this.btnRatioOrg = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRatioSocket = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSelectBindLoc = new System.Windows.Forms.Button();
            this.textBoxBind = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.button_SelectObjForBind = new System.Windows.Forms.Button();
            this.textBoxBindObjectName = new System.Windows.Forms.TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRatioBone
            // 
            this.btnRatioBone.AutoSize = true;
            this.btnRatioBone.BackColor = System.Drawing.Color.Transparent;
            this.btnRatioBone.ForeColor = System.Drawing.Color.Silver;
            this.btnRatioBone.Location = new System.Drawing.Point(27, 20);
            this.btnRatioBone.Name = "btnRatioBone";
            this.btnRatioBone.Size = new System.Drawing.Size(47, 16);
            this.btnRatioBone.TabIndex = 50;
            this.btnRatioBone.Text = "骨骼";
            this.btnRatioBone.UseVisualStyleBackColor = false;
            this.btnRatioBone.CheckedChanged += new System.EventHandler(this.btnRatioBone_CheckedChanged);
            // 
            // btnRatioOrg
            // 
            this.btnRatioOrg.AutoSize = true;
            this.btnRatioOrg.BackColor = System.Drawing.Color.Transparent;
            this.btnRatioOrg.Checked = true;
            this.btnRatioOrg.ForeColor = System.Drawing.Color.Silver;
            this.btnRatioOrg.Location = new System.Drawing.Point(161, 20);
            this.btnRatioOrg.Name = "btnRatioOrg";
            this.btnRatioOrg.Size = new System.Drawing.Size(47, 16);
            this.btnRatioOrg.TabIndex = 51;
            this.btnRatioOrg.TabStop = true;
            this.btnRatioOrg.Text = "原点";
            this.btnRatioOrg.UseVisualStyleBackColor = false;
            this.btnRatioOrg.CheckedChanged += new System.EventHandler(this.btnRatioOrg_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRatioSocket);
            this.groupBox1.Controls.Add(this.btnRatioBone);
            this.groupBox1.Controls.Add(this.btnRatioOrg);
            this.groupBox1.ForeColor = System.Drawing.Color.Silver;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(228, 53);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "绑定类型";
            // 
            // btnRatioSocket
            // 
            this.btnRatioSocket.AutoSize = true;
            this.btnRatioSocket.BackColor = System.Drawing.Color.Transparent;
            this.btnRatioSocket.ForeColor = System.Drawing.Color.Silver;
            this.btnRatioSocket.Location = new System.Drawing.Point(91, 20);
            this.btnRatioSocket.Name = "btnRatioSocket";
            this.btnRatioSocket.Size = new System.Drawing.Size(47, 16);
            this.btnRatioSocket.TabIndex = 52;
            this.btnRatioSocket.Text = "插槽";
            this.btnRatioSocket.UseVisualStyleBackColor = false;
            this.btnRatioSocket.CheckedChanged += new System.EventHandler(this.btnRatioSocket_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSelectBindLoc);
            this.groupBox2.Controls.Add(this.textBoxBind);
            this.groupBox2.Controls.Add(this.labelX1);
            this.groupBox2.Controls.Add(this.button_SelectObjForBind);
            this.groupBox2.Controls.Add(this.textBoxBindObjectName);
            this.groupBox2.Controls.Add(this.labelX2);
            this.groupBox2.ForeColor = System.Drawing.Color.Silver;
            this.groupBox2.Location = new System.Drawing.Point(12, 77);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(228, 136);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "绑定数据";
            // 
            // buttonSelectBindLoc
            // 
            this.buttonSelectBindLoc.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonSelectBindLoc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectBindLoc.BackgroundImage")));
            this.buttonSelectBindLoc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonSelectBindLoc.FlatAppearance.BorderSize = 0;
            this.buttonSelectBindLoc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonSelectBindLoc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonSelectBindLoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSelectBindLoc.ForeColor = System.Drawing.Color.Silver;
            this.buttonSelectBindLoc.Location = new System.Drawing.Point(104, 103);
            this.buttonSelectBindLoc.Name = "buttonSelectBindLoc";
            this.buttonSelectBindLoc.Size = new System.Drawing.Size(110, 22);
            this.buttonSelectBindLoc.TabIndex = 55;
            this.buttonSelectBindLoc.Text = "选择骨骼或插槽";
            this.buttonSelectBindLoc.UseVisualStyleBackColor = false;
            this.buttonSelectBindLoc.Click += new System.EventHandler(this.buttonSelectBindLoc_Click);
            // 
            // textBoxBind
            // 
            // 
            // 
            // 
            this.textBoxBind.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxBind.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxBind.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxBind.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxBind.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxBind.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxBind.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxBind.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxBind.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxBind.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxBind.Border.Class = "TextBoxBorder";
            this.textBoxBind.Enabled = false;
            this.textBoxBind.ForeColor = System.Drawing.Color.Silver;
            this.textBoxBind.Location = new System.Drawing.Point(103, 73);
            this.textBoxBind.Margin = new System.Windows.Forms.Padding(5);
            this.textBoxBind.Name = "textBoxBind";
            this.textBoxBind.ReadOnly = true;
            this.textBoxBind.Size = new System.Drawing.Size(110, 21);
            this.textBoxBind.TabIndex = 54;
            this.textBoxBind.Text = "default";
            this.textBoxBind.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(13, 73);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(54, 20);
            this.labelX1.TabIndex = 53;
            this.labelX1.Text = "绑定位置";
            // 
            // button_SelectObjForBind
            // 
            this.button_SelectObjForBind.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_SelectObjForBind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_SelectObjForBind.BackgroundImage")));
            this.button_SelectObjForBind.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_SelectObjForBind.FlatAppearance.BorderSize = 0;
            this.button_SelectObjForBind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_SelectObjForBind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_SelectObjForBind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_SelectObjForBind.ForeColor = System.Drawing.Color.Silver;
            this.button_SelectObjForBind.Location = new System.Drawing.Point(104, 40);
            this.button_SelectObjForBind.Name = "button_SelectObjForBind";
            this.button_SelectObjForBind.Size = new System.Drawing.Size(110, 22);
            this.button_SelectObjForBind.TabIndex = 52;
            this.button_SelectObjForBind.Text = "从场景物件中选择";
            this.button_SelectObjForBind.UseVisualStyleBackColor = false;
            this.button_SelectObjForBind.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_SelectObjForBind_MouseClick);
            // 
            // textBoxBindObjectName
            // 
            this.textBoxBindObjectName.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.textBoxBindObjectName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxBindObjectName.Location = new System.Drawing.Point(66, 20);
            this.textBoxBindObjectName.Name = "textBoxBindObjectName";
            this.textBoxBindObjectName.ReadOnly = true;
            this.textBoxBindObjectName.Size = new System.Drawing.Size(148, 14);
            this.textBoxBindObjectName.TabIndex = 51;
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(13, 20);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(47, 16);
            this.labelX2.TabIndex = 50;
            this.labelX2.Text = "物体ID";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.Silver;
            this.btnOK.Location = new System.Drawing.Point(18, 227);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(214, 22);
            this.btnOK.TabIndex = 59;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ActorLookAtPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(252, 264);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "ActorLookAtPanel";
            this.Text = "ActorLookAtPanel";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton btnRatioBone;
        private System.Windows.Forms.RadioButton btnRatioOrg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxBindObjectName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.Button button_SelectObjForBind;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.RadioButton btnRatioSocket;
        private System.Windows.Forms.Button buttonSelectBindLoc;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxBind;
        private System.Windows.Forms.Button btnOK;
    }
}
