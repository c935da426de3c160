namespace MovieEditor2005
{
    partial class PlotParamPanel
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_EnableGameDOF = new System.Windows.Forms.CheckBox();
            this.checkBox_DisableGameBGMusic = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox_EnableGameDOF
            // 
            this.checkBox_EnableGameDOF.AutoSize = true;
            this.checkBox_EnableGameDOF.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_EnableGameDOF.Location = new System.Drawing.Point(21, 28);
            this.checkBox_EnableGameDOF.Name = "checkBox_EnableGameDOF";
            this.checkBox_EnableGameDOF.Size = new System.Drawing.Size(84, 16);
            this.checkBox_EnableGameDOF.TabIndex = 0;
            this.checkBox_EnableGameDOF.Text = "客户端景深";
            this.checkBox_EnableGameDOF.UseVisualStyleBackColor = true;
            // 
            // checkBox_DisableGameBGMusic
            // 
            this.checkBox_DisableGameBGMusic.AutoSize = true;
            this.checkBox_DisableGameBGMusic.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_DisableGameBGMusic.Location = new System.Drawing.Point(21, 59);
            this.checkBox_DisableGameBGMusic.Name = "checkBox_DisableGameBGMusic";
            this.checkBox_DisableGameBGMusic.Size = new System.Drawing.Size(150, 16);
            this.checkBox_DisableGameBGMusic.TabIndex = 1;
            this.checkBox_DisableGameBGMusic.Text = "客户端背景音效 - 失效";
            this.checkBox_DisableGameBGMusic.UseVisualStyleBackColor = true;
            // 
            // PlotParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ), ( (int)( ( (byte)( 60 ) ) ) ));
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.checkBox_DisableGameBGMusic);
            this.Controls.Add(this.checkBox_EnableGameDOF);
            this.DoubleBuffered = true;
            this.Name = "PlotParamPanel";
            this.Text = "剧情参数";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_EnableGameDOF;
        private System.Windows.Forms.CheckBox checkBox_DisableGameBGMusic;
    }
}
