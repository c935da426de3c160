namespace MovieEditor2005
{
    partial class KSubtitlesParamPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_byborder;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_byShadow;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.Button button_crBroder;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.Button button_crfont;
        private System.Windows.Forms.Button button_crShadow;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Space;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Scal;
        private System.Windows.Forms.ComboBox comboBox_Font;
        private System.Windows.Forms.CheckBox checkBox_ShowSubtitlesWhenPlaying;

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_byborder = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBox_byShadow = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.button_crBroder = new System.Windows.Forms.Button();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.button_crfont = new System.Windows.Forms.Button();
            this.button_crShadow = new System.Windows.Forms.Button();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Space = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Scal = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBox_Font = new System.Windows.Forms.ComboBox();
            this.checkBox_ShowSubtitlesWhenPlaying = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(22, 33);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(53, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "字体";
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(22, 69);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(66, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "字体边框";
            // 
            // textBox_byborder
            // 
            this.textBox_byborder.Border.Class = "TextBoxBorder";
            this.textBox_byborder.Location = new System.Drawing.Point(111, 70);
            this.textBox_byborder.Name = "textBox_byborder";
            this.textBox_byborder.Size = new System.Drawing.Size(85, 21);
            this.textBox_byborder.TabIndex = 3;
            this.textBox_byborder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_byborder_KeyDown);
            // 
            // labelX3
            // 
            this.labelX3.ForeColor = System.Drawing.Color.Silver;
            this.labelX3.Location = new System.Drawing.Point(22, 107);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "字体阴影";
            // 
            // textBox_byShadow
            // 
            this.textBox_byShadow.Border.Class = "TextBoxBorder";
            this.textBox_byShadow.Location = new System.Drawing.Point(111, 108);
            this.textBox_byShadow.Name = "textBox_byShadow";
            this.textBox_byShadow.Size = new System.Drawing.Size(85, 21);
            this.textBox_byShadow.TabIndex = 5;
            this.textBox_byShadow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_byShadow_KeyDown);
            // 
            // labelX4
            // 
            this.labelX4.ForeColor = System.Drawing.Color.Silver;
            this.labelX4.Location = new System.Drawing.Point(22, 144);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "边框颜色";
            // 
            // button_crBroder
            // 
            this.button_crBroder.Location = new System.Drawing.Point(111, 143);
            this.button_crBroder.Name = "button_crBroder";
            this.button_crBroder.Size = new System.Drawing.Size(85, 23);
            this.button_crBroder.TabIndex = 7;
            this.button_crBroder.UseVisualStyleBackColor = true;
            this.button_crBroder.Click += new System.EventHandler(this.button_crBroder_Click);
            // 
            // labelX5
            // 
            this.labelX5.ForeColor = System.Drawing.Color.Silver;
            this.labelX5.Location = new System.Drawing.Point(22, 180);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 8;
            this.labelX5.Text = "字体颜色";
            // 
            // labelX6
            // 
            this.labelX6.ForeColor = System.Drawing.Color.Silver;
            this.labelX6.Location = new System.Drawing.Point(22, 213);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(75, 23);
            this.labelX6.TabIndex = 9;
            this.labelX6.Text = "阴影颜色";
            // 
            // button_crfont
            // 
            this.button_crfont.Location = new System.Drawing.Point(111, 179);
            this.button_crfont.Name = "button_crfont";
            this.button_crfont.Size = new System.Drawing.Size(85, 23);
            this.button_crfont.TabIndex = 10;
            this.button_crfont.Text = " ";
            this.button_crfont.UseVisualStyleBackColor = true;
            this.button_crfont.Click += new System.EventHandler(this.button_crfont_Click);
            // 
            // button_crShadow
            // 
            this.button_crShadow.Location = new System.Drawing.Point(111, 215);
            this.button_crShadow.Name = "button_crShadow";
            this.button_crShadow.Size = new System.Drawing.Size(85, 23);
            this.button_crShadow.TabIndex = 11;
            this.button_crShadow.UseVisualStyleBackColor = true;
            this.button_crShadow.Click += new System.EventHandler(this.button_crShadow_Click);
            // 
            // labelX7
            // 
            this.labelX7.ForeColor = System.Drawing.Color.Silver;
            this.labelX7.Location = new System.Drawing.Point(243, 33);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(75, 23);
            this.labelX7.TabIndex = 12;
            this.labelX7.Text = "字间隔";
            // 
            // textBox_Space
            // 
            this.textBox_Space.Border.Class = "TextBoxBorder";
            this.textBox_Space.Location = new System.Drawing.Point(336, 33);
            this.textBox_Space.Name = "textBox_Space";
            this.textBox_Space.Size = new System.Drawing.Size(74, 21);
            this.textBox_Space.TabIndex = 13;
            this.textBox_Space.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Space_KeyDown);
            // 
            // labelX8
            // 
            this.labelX8.ForeColor = System.Drawing.Color.Silver;
            this.labelX8.Location = new System.Drawing.Point(243, 70);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(75, 23);
            this.labelX8.TabIndex = 14;
            this.labelX8.Text = "字缩放";
            // 
            // textBox_Scal
            // 
            this.textBox_Scal.Border.Class = "TextBoxBorder";
            this.textBox_Scal.Location = new System.Drawing.Point(336, 70);
            this.textBox_Scal.Name = "textBox_Scal";
            this.textBox_Scal.Size = new System.Drawing.Size(74, 21);
            this.textBox_Scal.TabIndex = 15;
            this.textBox_Scal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Scal_KeyDown);
            // 
            // comboBox_Font
            // 
            this.comboBox_Font.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Font.FormattingEnabled = true;
            this.comboBox_Font.Location = new System.Drawing.Point(111, 33);
            this.comboBox_Font.Name = "comboBox_Font";
            this.comboBox_Font.Size = new System.Drawing.Size(85, 20);
            this.comboBox_Font.TabIndex = 16;
            this.comboBox_Font.SelectedIndexChanged += new System.EventHandler(this.comboBox_Font_SelectedIndexChanged);
            // 
            // checkBox_ShowSubtitlesWhenPlaying
            // 
            this.checkBox_ShowSubtitlesWhenPlaying.AutoSize = true;
            this.checkBox_ShowSubtitlesWhenPlaying.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_ShowSubtitlesWhenPlaying.Location = new System.Drawing.Point(243, 112);
            this.checkBox_ShowSubtitlesWhenPlaying.Name = "checkBox_ShowSubtitlesWhenPlaying";
            this.checkBox_ShowSubtitlesWhenPlaying.Size = new System.Drawing.Size(108, 16);
            this.checkBox_ShowSubtitlesWhenPlaying.TabIndex = 17;
            this.checkBox_ShowSubtitlesWhenPlaying.Text = "播放时显示字幕";
            this.checkBox_ShowSubtitlesWhenPlaying.UseVisualStyleBackColor = true;
            this.checkBox_ShowSubtitlesWhenPlaying.CheckedChanged += new System.EventHandler(this.checkBox_ShowSubtitlesWhenPlaying_CheckedChanged);
            // 
            // KSubtitlesParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(454, 316);
            this.Controls.Add(this.checkBox_ShowSubtitlesWhenPlaying);
            this.Controls.Add(this.comboBox_Font);
            this.Controls.Add(this.textBox_Scal);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.textBox_Space);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.button_crShadow);
            this.Controls.Add(this.button_crfont);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.button_crBroder);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textBox_byShadow);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBox_byborder);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.Name = "KSubtitlesParamPanel";
            this.Text = "字幕参数";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
