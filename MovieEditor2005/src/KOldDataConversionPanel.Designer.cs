namespace MovieEditor2005
{
    partial class KOldDataConversionPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KOldDataConversionPanel));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_StartFrame = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBoxX_OldFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_EndFrame = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonX_Conversion = new System.Windows.Forms.Button();
            this.buttonX_SelectOldFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(40, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(96, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "开始帧";
            // 
            // textBoxX_StartFrame
            // 
            this.textBoxX_StartFrame.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            // 
            // 
            // 
            this.textBoxX_StartFrame.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_StartFrame.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_StartFrame.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_StartFrame.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_StartFrame.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_StartFrame.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_StartFrame.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_StartFrame.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_StartFrame.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_StartFrame.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_StartFrame.Border.Class = "TextBoxBorder";
            this.textBoxX_StartFrame.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_StartFrame.Location = new System.Drawing.Point(126, 26);
            this.textBoxX_StartFrame.Name = "textBoxX_StartFrame";
            this.textBoxX_StartFrame.Size = new System.Drawing.Size(85, 21);
            this.textBoxX_StartFrame.TabIndex = 1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // textBoxX_OldFile
            // 
            this.textBoxX_OldFile.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            // 
            // 
            // 
            this.textBoxX_OldFile.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX_OldFile.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_OldFile.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_OldFile.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_OldFile.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_OldFile.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_OldFile.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX_OldFile.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_OldFile.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX_OldFile.Border.Class = "TextBoxBorder";
            this.textBoxX_OldFile.Enabled = false;
            this.textBoxX_OldFile.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_OldFile.Location = new System.Drawing.Point(40, 115);
            this.textBoxX_OldFile.Name = "textBoxX_OldFile";
            this.textBoxX_OldFile.Size = new System.Drawing.Size(171, 21);
            this.textBoxX_OldFile.TabIndex = 5;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(40, 56);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "结束帧";
            // 
            // textBox_EndFrame
            // 
            this.textBox_EndFrame.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            // 
            // 
            // 
            this.textBox_EndFrame.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_EndFrame.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBox_EndFrame.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_EndFrame.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBox_EndFrame.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_EndFrame.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBox_EndFrame.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_EndFrame.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBox_EndFrame.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_EndFrame.Border.Class = "TextBoxBorder";
            this.textBox_EndFrame.ForeColor = System.Drawing.Color.Silver;
            this.textBox_EndFrame.Location = new System.Drawing.Point(126, 57);
            this.textBox_EndFrame.Name = "textBox_EndFrame";
            this.textBox_EndFrame.Size = new System.Drawing.Size(85, 21);
            this.textBox_EndFrame.TabIndex = 7;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(40, 86);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 16);
            this.labelX3.TabIndex = 8;
            this.labelX3.Text = "选择旧资源";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "button_220X22.png");
            this.imageList1.Images.SetKeyName(1, "buttonMouseDown_220X22.png");
            this.imageList1.Images.SetKeyName(2, "buttonMouseMove_220X22.png");
            // 
            // buttonX_Conversion
            // 
            this.buttonX_Conversion.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_Conversion.FlatAppearance.BorderSize = 0;
            this.buttonX_Conversion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_Conversion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_Conversion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_Conversion.ImageIndex = 0;
            this.buttonX_Conversion.ImageList = this.imageList1;
            this.buttonX_Conversion.Location = new System.Drawing.Point(30, 163);
            this.buttonX_Conversion.Name = "buttonX_Conversion";
            this.buttonX_Conversion.Size = new System.Drawing.Size(220, 23);
            this.buttonX_Conversion.TabIndex = 9;
            this.buttonX_Conversion.Text = "开始转换";
            this.buttonX_Conversion.UseVisualStyleBackColor = true;
            this.buttonX_Conversion.MouseLeave += new System.EventHandler(this.buttonX_Conversion_MouseLeave);
            this.buttonX_Conversion.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonX_Conversion_MouseMove);
            this.buttonX_Conversion.Click += new System.EventHandler(this.buttonX_Conversion_Click);
            this.buttonX_Conversion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonX_Conversion_MouseDown);
            // 
            // buttonX_SelectOldFile
            // 
            this.buttonX_SelectOldFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonX_SelectOldFile.BackgroundImage")));
            this.buttonX_SelectOldFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_SelectOldFile.FlatAppearance.BorderSize = 0;
            this.buttonX_SelectOldFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonX_SelectOldFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.buttonX_SelectOldFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_SelectOldFile.Location = new System.Drawing.Point(217, 111);
            this.buttonX_SelectOldFile.Name = "buttonX_SelectOldFile";
            this.buttonX_SelectOldFile.Size = new System.Drawing.Size(24, 24);
            this.buttonX_SelectOldFile.TabIndex = 10;
            this.buttonX_SelectOldFile.UseVisualStyleBackColor = true;
            this.buttonX_SelectOldFile.Click += new System.EventHandler(this.buttonX_SelectOldFile_Click);
            // 
            // KOldDataConversionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(274, 252);
            this.Controls.Add(this.buttonX_SelectOldFile);
            this.Controls.Add(this.buttonX_Conversion);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBox_EndFrame);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textBoxX_OldFile);
            this.Controls.Add(this.textBoxX_StartFrame);
            this.Controls.Add(this.labelX1);
            this.ForeColor = System.Drawing.Color.Silver;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "KOldDataConversionPanel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "旧插件格式转换";
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_StartFrame;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_OldFile;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_EndFrame;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonX_Conversion;
        private System.Windows.Forms.Button buttonX_SelectOldFile;
    }
}
