namespace MovieEditor2005
{
    partial class KSolutionRatePanel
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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Height = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_Width = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.button_ModifySolutionRatio = new System.Windows.Forms.Button();
            this.checkBox_Max = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_centercross = new System.Windows.Forms.CheckBox();
            this.checkBox_16p9 = new System.Windows.Forms.CheckBox();
            this.checkBox_16p10 = new System.Windows.Forms.CheckBox();
            this.checkBox_4p3 = new System.Windows.Forms.CheckBox();
            this.checkBox_1p1 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(25, 29);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(46, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "高";
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(25, 73);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(46, 23);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "宽";
            // 
            // textBox_Height
            // 
            // 
            // 
            // 
            this.textBox_Height.Border.Class = "TextBoxBorder";
            this.textBox_Height.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Height.Location = new System.Drawing.Point(71, 29);
            this.textBox_Height.Name = "textBox_Height";
            this.textBox_Height.Size = new System.Drawing.Size(100, 21);
            this.textBox_Height.TabIndex = 2;
            // 
            // textBox_Width
            // 
            // 
            // 
            // 
            this.textBox_Width.Border.Class = "TextBoxBorder";
            this.textBox_Width.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Width.Location = new System.Drawing.Point(71, 75);
            this.textBox_Width.Name = "textBox_Width";
            this.textBox_Width.Size = new System.Drawing.Size(100, 21);
            this.textBox_Width.TabIndex = 3;
            // 
            // button_ModifySolutionRatio
            // 
            this.button_ModifySolutionRatio.Location = new System.Drawing.Point(25, 155);
            this.button_ModifySolutionRatio.Name = "button_ModifySolutionRatio";
            this.button_ModifySolutionRatio.Size = new System.Drawing.Size(75, 23);
            this.button_ModifySolutionRatio.TabIndex = 4;
            this.button_ModifySolutionRatio.Text = "修改";
            this.button_ModifySolutionRatio.UseVisualStyleBackColor = true;
            this.button_ModifySolutionRatio.Click += new System.EventHandler(this.button_ModifySolutionRatio_Click);
            // 
            // checkBox_Max
            // 
            this.checkBox_Max.AutoSize = true;
            this.checkBox_Max.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_Max.Location = new System.Drawing.Point(25, 121);
            this.checkBox_Max.Name = "checkBox_Max";
            this.checkBox_Max.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Max.TabIndex = 5;
            this.checkBox_Max.Text = "最大化";
            this.checkBox_Max.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_centercross);
            this.groupBox1.Controls.Add(this.checkBox_16p9);
            this.groupBox1.Controls.Add(this.checkBox_16p10);
            this.groupBox1.Controls.Add(this.checkBox_4p3);
            this.groupBox1.Controls.Add(this.checkBox_1p1);
            this.groupBox1.ForeColor = System.Drawing.Color.Silver;
            this.groupBox1.Location = new System.Drawing.Point(193, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 166);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "屏幕参考线";
            // 
            // checkBox_centercross
            // 
            this.checkBox_centercross.AutoSize = true;
            this.checkBox_centercross.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_centercross.Location = new System.Drawing.Point(36, 113);
            this.checkBox_centercross.Name = "checkBox_centercross";
            this.checkBox_centercross.Size = new System.Drawing.Size(72, 16);
            this.checkBox_centercross.TabIndex = 10;
            this.checkBox_centercross.Text = "中心十字";
            this.checkBox_centercross.UseVisualStyleBackColor = true;
            this.checkBox_centercross.CheckedChanged += new System.EventHandler(this.checkBox_centercross_CheckedChanged);
            // 
            // checkBox_16p9
            // 
            this.checkBox_16p9.AutoSize = true;
            this.checkBox_16p9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(170)))), ((int)(((byte)(250)))));
            this.checkBox_16p9.Location = new System.Drawing.Point(36, 91);
            this.checkBox_16p9.Name = "checkBox_16p9";
            this.checkBox_16p9.Size = new System.Drawing.Size(78, 16);
            this.checkBox_16p9.TabIndex = 9;
            this.checkBox_16p9.Text = "16:9 边框";
            this.checkBox_16p9.UseVisualStyleBackColor = true;
            this.checkBox_16p9.CheckedChanged += new System.EventHandler(this.checkBox_16p9_CheckedChanged);
            // 
            // checkBox_16p10
            // 
            this.checkBox_16p10.AutoSize = true;
            this.checkBox_16p10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(50)))));
            this.checkBox_16p10.Location = new System.Drawing.Point(36, 69);
            this.checkBox_16p10.Name = "checkBox_16p10";
            this.checkBox_16p10.Size = new System.Drawing.Size(84, 16);
            this.checkBox_16p10.TabIndex = 8;
            this.checkBox_16p10.Text = "16:10 边框";
            this.checkBox_16p10.UseVisualStyleBackColor = true;
            this.checkBox_16p10.CheckedChanged += new System.EventHandler(this.checkBox_16p10_CheckedChanged);
            // 
            // checkBox_4p3
            // 
            this.checkBox_4p3.AutoSize = true;
            this.checkBox_4p3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(200)))), ((int)(((byte)(50)))));
            this.checkBox_4p3.Location = new System.Drawing.Point(36, 46);
            this.checkBox_4p3.Name = "checkBox_4p3";
            this.checkBox_4p3.Size = new System.Drawing.Size(72, 16);
            this.checkBox_4p3.TabIndex = 7;
            this.checkBox_4p3.Text = "4:3 边框";
            this.checkBox_4p3.UseVisualStyleBackColor = true;
            this.checkBox_4p3.CheckedChanged += new System.EventHandler(this.checkBox_4p3_CheckedChanged);
            // 
            // checkBox_1p1
            // 
            this.checkBox_1p1.AutoSize = true;
            this.checkBox_1p1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.checkBox_1p1.Location = new System.Drawing.Point(36, 24);
            this.checkBox_1p1.Name = "checkBox_1p1";
            this.checkBox_1p1.Size = new System.Drawing.Size(72, 16);
            this.checkBox_1p1.TabIndex = 6;
            this.checkBox_1p1.Text = "1:1 边框";
            this.checkBox_1p1.UseVisualStyleBackColor = true;
            this.checkBox_1p1.CheckedChanged += new System.EventHandler(this.checkBox_1p1_CheckedChanged);
            // 
            // KSolutionRatePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(361, 190);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBox_Max);
            this.Controls.Add(this.button_ModifySolutionRatio);
            this.Controls.Add(this.textBox_Width);
            this.Controls.Add(this.textBox_Height);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.Name = "KSolutionRatePanel";
            this.Text = "分辨率修改";
            this.Activated += new System.EventHandler(this.KSolutionRatePanel_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Height;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Width;
        private System.Windows.Forms.Button button_ModifySolutionRatio;
        private System.Windows.Forms.CheckBox checkBox_Max;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_centercross;
        private System.Windows.Forms.CheckBox checkBox_16p9;
        private System.Windows.Forms.CheckBox checkBox_16p10;
        private System.Windows.Forms.CheckBox checkBox_4p3;
        private System.Windows.Forms.CheckBox checkBox_1p1;
    }
}
