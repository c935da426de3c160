namespace MovieEditor2005.Environment
{
    partial class KEnvironmentSkyBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KEnvironmentSkyBox));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.button_TOPCOL = new System.Windows.Forms.Button();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.button_MIDCOl = new System.Windows.Forms.Button();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.button_DeleteSkyBox = new System.Windows.Forms.Button();
            this.button_CreateSkyBox = new System.Windows.Forms.Button();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.hScrollBar_BOTTOMP = new System.Windows.Forms.HScrollBar();
            this.hScrollBar_MIDPBLEND = new System.Windows.Forms.HScrollBar();
            this.hScrollBar_MIDP = new System.Windows.Forms.HScrollBar();
            this.hScrollBar_TOPPBLEND = new System.Windows.Forms.HScrollBar();
            this.hScrollBar_TOPP = new System.Windows.Forms.HScrollBar();
            this.textBoxX_BOTTOMP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MIDPBLEND = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MIDP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_TOPPBLEND = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_TOPP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(9, 90);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "天顶颜色";
            // 
            // button_TOPCOL
            // 
            this.button_TOPCOL.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.button_TOPCOL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_TOPCOL.Location = new System.Drawing.Point(87, 89);
            this.button_TOPCOL.Name = "button_TOPCOL";
            this.button_TOPCOL.Size = new System.Drawing.Size(75, 23);
            this.button_TOPCOL.TabIndex = 3;
            this.button_TOPCOL.UseVisualStyleBackColor = true;
            this.button_TOPCOL.Click += new System.EventHandler(this.button_TOPCOL_Click);
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(210, 76);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(92, 21);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "天顶颜色百分比";
            // 
            // labelX3
            // 
            this.labelX3.ForeColor = System.Drawing.Color.Silver;
            this.labelX3.Location = new System.Drawing.Point(210, 110);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(92, 21);
            this.labelX3.TabIndex = 10;
            this.labelX3.Text = "天顶与中天过渡";
            // 
            // labelX4
            // 
            this.labelX4.ForeColor = System.Drawing.Color.Silver;
            this.labelX4.Location = new System.Drawing.Point(210, 144);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(92, 21);
            this.labelX4.TabIndex = 11;
            this.labelX4.Text = "中天色百分比";
            // 
            // labelX5
            // 
            this.labelX5.ForeColor = System.Drawing.Color.Silver;
            this.labelX5.Location = new System.Drawing.Point(210, 178);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(92, 21);
            this.labelX5.TabIndex = 12;
            this.labelX5.Text = "中天与天底过渡";
            // 
            // labelX6
            // 
            this.labelX6.ForeColor = System.Drawing.Color.Silver;
            this.labelX6.Location = new System.Drawing.Point(210, 212);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(92, 21);
            this.labelX6.TabIndex = 13;
            this.labelX6.Text = "天底色百分比";
            // 
            // button_MIDCOl
            // 
            this.button_MIDCOl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.button_MIDCOl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_MIDCOl.Location = new System.Drawing.Point(87, 146);
            this.button_MIDCOl.Name = "button_MIDCOl";
            this.button_MIDCOl.Size = new System.Drawing.Size(75, 23);
            this.button_MIDCOl.TabIndex = 14;
            this.button_MIDCOl.UseVisualStyleBackColor = true;
            this.button_MIDCOl.Click += new System.EventHandler(this.button_MIDCOl_Click);
            // 
            // labelX7
            // 
            this.labelX7.ForeColor = System.Drawing.Color.Silver;
            this.labelX7.Location = new System.Drawing.Point(9, 144);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(58, 23);
            this.labelX7.TabIndex = 15;
            this.labelX7.Text = "中天颜色";
            // 
            // labelX8
            // 
            this.labelX8.ForeColor = System.Drawing.Color.Silver;
            this.labelX8.Location = new System.Drawing.Point(9, 196);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(58, 23);
            this.labelX8.TabIndex = 16;
            this.labelX8.Text = "天底颜色";
            // 
            // button_DeleteSkyBox
            // 
            this.button_DeleteSkyBox.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_DeleteSkyBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_DeleteSkyBox.BackgroundImage")));
            this.button_DeleteSkyBox.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_DeleteSkyBox.FlatAppearance.BorderSize = 0;
            this.button_DeleteSkyBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_DeleteSkyBox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_DeleteSkyBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_DeleteSkyBox.ForeColor = System.Drawing.Color.Silver;
            this.button_DeleteSkyBox.Location = new System.Drawing.Point(160, 17);
            this.button_DeleteSkyBox.Name = "button_DeleteSkyBox";
            this.button_DeleteSkyBox.Size = new System.Drawing.Size(110, 22);
            this.button_DeleteSkyBox.TabIndex = 48;
            this.button_DeleteSkyBox.Text = "删除SkyBox";
            this.button_DeleteSkyBox.UseVisualStyleBackColor = false;
            this.button_DeleteSkyBox.Click += new System.EventHandler(this.button_DeleteSkyBox_Click);
            // 
            // button_CreateSkyBox
            // 
            this.button_CreateSkyBox.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_CreateSkyBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_CreateSkyBox.BackgroundImage")));
            this.button_CreateSkyBox.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_CreateSkyBox.FlatAppearance.BorderSize = 0;
            this.button_CreateSkyBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_CreateSkyBox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_CreateSkyBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_CreateSkyBox.ForeColor = System.Drawing.Color.Silver;
            this.button_CreateSkyBox.Location = new System.Drawing.Point(9, 17);
            this.button_CreateSkyBox.Name = "button_CreateSkyBox";
            this.button_CreateSkyBox.Size = new System.Drawing.Size(110, 22);
            this.button_CreateSkyBox.TabIndex = 47;
            this.button_CreateSkyBox.Text = "创建SkyBox";
            this.button_CreateSkyBox.UseVisualStyleBackColor = false;
            this.button_CreateSkyBox.Click += new System.EventHandler(this.button_CreateSkyBox_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.AutoScroll = true;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.hScrollBar_BOTTOMP);
            this.groupPanel1.Controls.Add(this.hScrollBar_MIDPBLEND);
            this.groupPanel1.Controls.Add(this.hScrollBar_MIDP);
            this.groupPanel1.Controls.Add(this.hScrollBar_TOPPBLEND);
            this.groupPanel1.Controls.Add(this.hScrollBar_TOPP);
            this.groupPanel1.Controls.Add(this.button_TOPCOL);
            this.groupPanel1.Controls.Add(this.textBoxX_BOTTOMP);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.textBoxX_MIDPBLEND);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.textBoxX_MIDP);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.textBoxX_TOPPBLEND);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.textBoxX_TOPP);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.button_DeleteSkyBox);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.button_CreateSkyBox);
            this.groupPanel1.Controls.Add(this.button_MIDCOl);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Location = new System.Drawing.Point(2, 1);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(584, 340);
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
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 54;
            this.groupPanel1.Text = "天空盒";
            // 
            // hScrollBar_BOTTOMP
            // 
            this.hScrollBar_BOTTOMP.Location = new System.Drawing.Point(315, 216);
            this.hScrollBar_BOTTOMP.Maximum = 1000;
            this.hScrollBar_BOTTOMP.Minimum = 1;
            this.hScrollBar_BOTTOMP.Name = "hScrollBar_BOTTOMP";
            this.hScrollBar_BOTTOMP.Size = new System.Drawing.Size(134, 17);
            this.hScrollBar_BOTTOMP.SmallChange = 0;
            this.hScrollBar_BOTTOMP.TabIndex = 59;
            this.hScrollBar_BOTTOMP.Value = 1;
            this.hScrollBar_BOTTOMP.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_BOTTOMP_Scroll);
            // 
            // hScrollBar_MIDPBLEND
            // 
            this.hScrollBar_MIDPBLEND.Location = new System.Drawing.Point(315, 182);
            this.hScrollBar_MIDPBLEND.Maximum = 1000;
            this.hScrollBar_MIDPBLEND.Minimum = 1;
            this.hScrollBar_MIDPBLEND.Name = "hScrollBar_MIDPBLEND";
            this.hScrollBar_MIDPBLEND.Size = new System.Drawing.Size(134, 17);
            this.hScrollBar_MIDPBLEND.SmallChange = 0;
            this.hScrollBar_MIDPBLEND.TabIndex = 58;
            this.hScrollBar_MIDPBLEND.Value = 1;
            this.hScrollBar_MIDPBLEND.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_MIDPBLEND_Scroll);
            // 
            // hScrollBar_MIDP
            // 
            this.hScrollBar_MIDP.Location = new System.Drawing.Point(315, 148);
            this.hScrollBar_MIDP.Maximum = 1000;
            this.hScrollBar_MIDP.Name = "hScrollBar_MIDP";
            this.hScrollBar_MIDP.Size = new System.Drawing.Size(134, 17);
            this.hScrollBar_MIDP.TabIndex = 57;
            this.hScrollBar_MIDP.Value = 1;
            this.hScrollBar_MIDP.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_MIDP_Scroll);
            // 
            // hScrollBar_TOPPBLEND
            // 
            this.hScrollBar_TOPPBLEND.Location = new System.Drawing.Point(315, 110);
            this.hScrollBar_TOPPBLEND.Maximum = 1000;
            this.hScrollBar_TOPPBLEND.Name = "hScrollBar_TOPPBLEND";
            this.hScrollBar_TOPPBLEND.Size = new System.Drawing.Size(134, 17);
            this.hScrollBar_TOPPBLEND.TabIndex = 56;
            this.hScrollBar_TOPPBLEND.Value = 1;
            this.hScrollBar_TOPPBLEND.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_TOPPBLEND_Scroll);
            // 
            // hScrollBar_TOPP
            // 
            this.hScrollBar_TOPP.Location = new System.Drawing.Point(315, 76);
            this.hScrollBar_TOPP.Maximum = 1000;
            this.hScrollBar_TOPP.Name = "hScrollBar_TOPP";
            this.hScrollBar_TOPP.Size = new System.Drawing.Size(134, 17);
            this.hScrollBar_TOPP.TabIndex = 55;
            this.hScrollBar_TOPP.Value = 1;
            this.hScrollBar_TOPP.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_TOPP_Scroll);
            // 
            // textBoxX_BOTTOMP
            // 
            this.textBoxX_BOTTOMP.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_BOTTOMP.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_BOTTOMP.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_BOTTOMP.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_BOTTOMP.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_BOTTOMP.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_BOTTOMP.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_BOTTOMP.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_BOTTOMP.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_BOTTOMP.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_BOTTOMP.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_BOTTOMP.Border.Class = "TextBoxBorder";
            this.textBoxX_BOTTOMP.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_BOTTOMP.Location = new System.Drawing.Point(475, 212);
            this.textBoxX_BOTTOMP.Name = "textBoxX_BOTTOMP";
            this.textBoxX_BOTTOMP.Size = new System.Drawing.Size(54, 21);
            this.textBoxX_BOTTOMP.TabIndex = 53;
            this.textBoxX_BOTTOMP.TextChanged += new System.EventHandler(this.textBoxX_BOTTOMP_TextChanged);
            // 
            // textBoxX_MIDPBLEND
            // 
            this.textBoxX_MIDPBLEND.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_MIDPBLEND.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_MIDPBLEND.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_MIDPBLEND.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDPBLEND.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_MIDPBLEND.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDPBLEND.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_MIDPBLEND.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDPBLEND.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_MIDPBLEND.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDPBLEND.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_MIDPBLEND.Border.Class = "TextBoxBorder";
            this.textBoxX_MIDPBLEND.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_MIDPBLEND.Location = new System.Drawing.Point(475, 178);
            this.textBoxX_MIDPBLEND.Name = "textBoxX_MIDPBLEND";
            this.textBoxX_MIDPBLEND.Size = new System.Drawing.Size(54, 21);
            this.textBoxX_MIDPBLEND.TabIndex = 52;
            this.textBoxX_MIDPBLEND.TextChanged += new System.EventHandler(this.textBoxX_MIDPBLEND_TextChanged);
            // 
            // textBoxX_MIDP
            // 
            this.textBoxX_MIDP.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_MIDP.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_MIDP.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_MIDP.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDP.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_MIDP.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDP.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_MIDP.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDP.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_MIDP.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_MIDP.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_MIDP.Border.Class = "TextBoxBorder";
            this.textBoxX_MIDP.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_MIDP.Location = new System.Drawing.Point(475, 146);
            this.textBoxX_MIDP.Name = "textBoxX_MIDP";
            this.textBoxX_MIDP.Size = new System.Drawing.Size(54, 21);
            this.textBoxX_MIDP.TabIndex = 51;
            this.textBoxX_MIDP.TextChanged += new System.EventHandler(this.textBoxX_MIDP_TextChanged);
            // 
            // textBoxX_TOPPBLEND
            // 
            this.textBoxX_TOPPBLEND.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_TOPPBLEND.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_TOPPBLEND.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_TOPPBLEND.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPPBLEND.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_TOPPBLEND.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPPBLEND.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_TOPPBLEND.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPPBLEND.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_TOPPBLEND.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPPBLEND.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_TOPPBLEND.Border.Class = "TextBoxBorder";
            this.textBoxX_TOPPBLEND.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_TOPPBLEND.Location = new System.Drawing.Point(475, 110);
            this.textBoxX_TOPPBLEND.Name = "textBoxX_TOPPBLEND";
            this.textBoxX_TOPPBLEND.Size = new System.Drawing.Size(54, 21);
            this.textBoxX_TOPPBLEND.TabIndex = 50;
            this.textBoxX_TOPPBLEND.TextChanged += new System.EventHandler(this.textBoxX_TOPPBLEND_TextChanged);
            // 
            // textBoxX_TOPP
            // 
            this.textBoxX_TOPP.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_TOPP.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_TOPP.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_TOPP.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPP.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_TOPP.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPP.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_TOPP.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPP.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_TOPP.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX_TOPP.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_TOPP.Border.Class = "TextBoxBorder";
            this.textBoxX_TOPP.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_TOPP.Location = new System.Drawing.Point(475, 76);
            this.textBoxX_TOPP.Name = "textBoxX_TOPP";
            this.textBoxX_TOPP.Size = new System.Drawing.Size(54, 21);
            this.textBoxX_TOPP.TabIndex = 49;
            this.textBoxX_TOPP.TextChanged += new System.EventHandler(this.textBoxX_TOPP_TextChanged);
            // 
            // KEnvironmentSkyBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(616, 353);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.Name = "KEnvironmentSkyBox";
            this.Text = "KEnvironmentSkyBox";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.Button button_TOPCOL;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.Button button_MIDCOl;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private System.Windows.Forms.Button button_DeleteSkyBox;
        private System.Windows.Forms.Button button_CreateSkyBox;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BOTTOMP;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MIDPBLEND;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MIDP;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_TOPPBLEND;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_TOPP;
        private System.Windows.Forms.HScrollBar hScrollBar_TOPPBLEND;
        private System.Windows.Forms.HScrollBar hScrollBar_TOPP;
        private System.Windows.Forms.HScrollBar hScrollBar_BOTTOMP;
        private System.Windows.Forms.HScrollBar hScrollBar_MIDPBLEND;
        private System.Windows.Forms.HScrollBar hScrollBar_MIDP;
    }
}
