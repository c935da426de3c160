namespace MovieEditor2005
{
    partial class MovieRecPanel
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovieRecPanel));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Height = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Width = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Inv = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.comboBox_ImageType = new System.Windows.Forms.ComboBox();
            this.comboBox_FliterType = new System.Windows.Forms.ComboBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_AutoSize = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Modify = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button_View = new System.Windows.Forms.Button();
            this.button_Play = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(25, 60);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "高(y 像素)";
            // 
            // textBox_Height
            // 
            this.textBox_Height.Border.Class = "TextBoxBorder";
            this.textBox_Height.Location = new System.Drawing.Point(119, 60);
            this.textBox_Height.Name = "textBox_Height";
            this.textBox_Height.Size = new System.Drawing.Size(100, 21);
            this.textBox_Height.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(25, 12);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "宽(x 像素)";
            // 
            // textBox_Width
            // 
            this.textBox_Width.Border.Class = "TextBoxBorder";
            this.textBox_Width.Location = new System.Drawing.Point(119, 12);
            this.textBox_Width.Name = "textBox_Width";
            this.textBox_Width.Size = new System.Drawing.Size(100, 21);
            this.textBox_Width.TabIndex = 3;
            // 
            // labelX3
            // 
            this.labelX3.ForeColor = System.Drawing.Color.Silver;
            this.labelX3.Location = new System.Drawing.Point(25, 113);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(88, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "每秒帧数(FPS)";
            // 
            // textBox_Inv
            // 
            this.textBox_Inv.Border.Class = "TextBoxBorder";
            this.textBox_Inv.Location = new System.Drawing.Point(119, 117);
            this.textBox_Inv.Name = "textBox_Inv";
            this.textBox_Inv.Size = new System.Drawing.Size(100, 21);
            this.textBox_Inv.TabIndex = 5;
            // 
            // labelX4
            // 
            this.labelX4.ForeColor = System.Drawing.Color.Silver;
            this.labelX4.Location = new System.Drawing.Point(25, 162);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "图片格式";
            // 
            // comboBox_ImageType
            // 
            this.comboBox_ImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ImageType.FormattingEnabled = true;
            this.comboBox_ImageType.Location = new System.Drawing.Point(119, 162);
            this.comboBox_ImageType.Name = "comboBox_ImageType";
            this.comboBox_ImageType.Size = new System.Drawing.Size(100, 20);
            this.comboBox_ImageType.TabIndex = 7;
            // 
            // comboBox_FliterType
            // 
            this.comboBox_FliterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FliterType.FormattingEnabled = true;
            this.comboBox_FliterType.Location = new System.Drawing.Point(119, 201);
            this.comboBox_FliterType.Name = "comboBox_FliterType";
            this.comboBox_FliterType.Size = new System.Drawing.Size(100, 20);
            this.comboBox_FliterType.TabIndex = 8;
            // 
            // labelX5
            // 
            this.labelX5.ForeColor = System.Drawing.Color.Silver;
            this.labelX5.Location = new System.Drawing.Point(25, 201);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 9;
            this.labelX5.Text = "过滤方式";
            // 
            // checkBox_AutoSize
            // 
            this.checkBox_AutoSize.Location = new System.Drawing.Point(25, 249);
            this.checkBox_AutoSize.Name = "checkBox_AutoSize";
            this.checkBox_AutoSize.Size = new System.Drawing.Size(75, 23);
            this.checkBox_AutoSize.TabIndex = 10;
            this.checkBox_AutoSize.Text = "自适应比例";
            this.checkBox_AutoSize.TextColor = System.Drawing.Color.Silver;
            // 
            // button_Modify
            // 
            this.button_Modify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Modify.BackgroundImage")));
            this.button_Modify.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_Modify.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Modify.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Modify.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_Modify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Modify.ForeColor = System.Drawing.Color.Silver;
            this.button_Modify.ImageKey = "button_65X22.png";
            this.button_Modify.ImageList = this.imageList1;
            this.button_Modify.Location = new System.Drawing.Point(119, 278);
            this.button_Modify.Name = "button_Modify";
            this.button_Modify.Size = new System.Drawing.Size(75, 25);
            this.button_Modify.TabIndex = 11;
            this.button_Modify.Text = "修改参数";
            this.button_Modify.UseVisualStyleBackColor = true;
            this.button_Modify.Click += new System.EventHandler(this.button_Rec_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "button_65X22.png");
            // 
            // button_View
            // 
            this.button_View.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_View.BackgroundImage")));
            this.button_View.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_View.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_View.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_View.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_View.ForeColor = System.Drawing.Color.Silver;
            this.button_View.ImageKey = "button_65X22.png";
            this.button_View.ImageList = this.imageList1;
            this.button_View.Location = new System.Drawing.Point(27, 278);
            this.button_View.Name = "button_View";
            this.button_View.Size = new System.Drawing.Size(75, 25);
            this.button_View.TabIndex = 12;
            this.button_View.Text = "浏览";
            this.button_View.UseVisualStyleBackColor = true;
            this.button_View.Click += new System.EventHandler(this.button_View_Click);
            // 
            // button_Play
            // 
            this.button_Play.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Play.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Play.BackgroundImage")));
            this.button_Play.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Play.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Play.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button_Play.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Play.ForeColor = System.Drawing.Color.Silver;
            this.button_Play.ImageKey = "(none)";
            this.button_Play.Location = new System.Drawing.Point(27, 316);
            this.button_Play.Name = "button_Play";
            this.button_Play.Size = new System.Drawing.Size(113, 23);
            this.button_Play.TabIndex = 13;
            this.button_Play.Text = "输出序列帧";
            this.button_Play.UseVisualStyleBackColor = false;
            this.button_Play.Click += new System.EventHandler(this.button_Play_Click);
            // 
            // MovieRecPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(235, 397);
            this.Controls.Add(this.button_Play);
            this.Controls.Add(this.button_View);
            this.Controls.Add(this.button_Modify);
            this.Controls.Add(this.checkBox_AutoSize);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.comboBox_FliterType);
            this.Controls.Add(this.comboBox_ImageType);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textBox_Inv);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBox_Width);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textBox_Height);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "MovieRecPanel";
            this.Text = "序列帧输出";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MovieRecPanel_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Height;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Width;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Inv;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.ComboBox comboBox_ImageType;
        private System.Windows.Forms.ComboBox comboBox_FliterType;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_AutoSize;
        private System.Windows.Forms.Button button_Modify;
        private System.Windows.Forms.Button button_View;
        private System.Windows.Forms.Button button_Play;
        private System.Windows.Forms.ImageList imageList1;
    }
}
