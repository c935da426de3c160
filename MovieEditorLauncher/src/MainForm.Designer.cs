namespace MovieEditorLauncher
{
    partial class MainForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.button_SetClientPath = new System.Windows.Forms.Button();
            this.button_StartMovieEditor = new System.Windows.Forms.Button();
            this.button_StartUpdate = new System.Windows.Forms.Button();
            this.buttonMapEditor = new System.Windows.Forms.Button();
            this.checkBox_Admin = new System.Windows.Forms.CheckBox();
            this.button_StartMovieEditor64 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_SetClientPath
            // 
            this.button_SetClientPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); this.button_SetClientPath.ForeColor = System.Drawing.Color.Silver;
            this.button_SetClientPath.Location = new System.Drawing.Point(47, 38);
            this.button_SetClientPath.Name = "button_SetClientPath";
            this.button_SetClientPath.Size = new System.Drawing.Size(144, 27);
            this.button_SetClientPath.TabIndex = 0;
            this.button_SetClientPath.Text = "设置游戏客户端目录";
            this.button_SetClientPath.UseVisualStyleBackColor = false;
            this.button_SetClientPath.Click += new System.EventHandler(this.button_SetClientPath_Click);
            // 
            // button_StartMovieEditor
            // 
            this.button_StartMovieEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.button_StartMovieEditor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))); this.button_StartMovieEditor.Location = new System.Drawing.Point(47, 71);
            this.button_StartMovieEditor.Name = "button_StartMovieEditor";
            this.button_StartMovieEditor.Size = new System.Drawing.Size(144, 28);
            this.button_StartMovieEditor.TabIndex = 1;
            this.button_StartMovieEditor.Text = "开启动画编辑器";
            this.button_StartMovieEditor.UseVisualStyleBackColor = false;
            this.button_StartMovieEditor.Click += new System.EventHandler(this.button_StartMovieEditor_Click);
            // 
            // button_StartUpdate
            // 
            this.button_StartUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.button_StartUpdate.ForeColor = System.Drawing.Color.Red;
            this.button_StartUpdate.Location = new System.Drawing.Point(47, 169);
            this.button_StartUpdate.Name = "button_StartUpdate";
            this.button_StartUpdate.Size = new System.Drawing.Size(144, 29);
            this.button_StartUpdate.TabIndex = 2;
            this.button_StartUpdate.Text = "帮助文档&&视频教程";
            this.button_StartUpdate.UseVisualStyleBackColor = false;
            this.button_StartUpdate.Click += new System.EventHandler(this.button_StartUpdate_Click);
            // 
            // buttonMapEditor
            // 
            this.buttonMapEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60))))); this.buttonMapEditor.ForeColor = System.Drawing.Color.Silver;
            this.buttonMapEditor.Location = new System.Drawing.Point(47, 135);
            this.buttonMapEditor.Name = "buttonMapEditor";
            this.buttonMapEditor.Size = new System.Drawing.Size(144, 28);
            this.buttonMapEditor.TabIndex = 3;
            this.buttonMapEditor.Text = "开启地图编辑器";
            this.buttonMapEditor.UseVisualStyleBackColor = false;
            this.buttonMapEditor.Click += new System.EventHandler(this.buttonMapEditor_Click);
            // 
            // checkBox_Admin
            // 
            this.checkBox_Admin.AutoSize = true;
            this.checkBox_Admin.Checked = true;
            this.checkBox_Admin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Admin.ForeColor = System.Drawing.Color.Silver;
            this.checkBox_Admin.Location = new System.Drawing.Point(71, 16);
            this.checkBox_Admin.Name = "checkBox_Admin";
            this.checkBox_Admin.Size = new System.Drawing.Size(120, 16);
            this.checkBox_Admin.TabIndex = 4;
            this.checkBox_Admin.Text = "以管理员权限运行";
            this.checkBox_Admin.UseVisualStyleBackColor = true;
            // 
            // button_StartMovieEditor64
            // 
            this.button_StartMovieEditor64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.button_StartMovieEditor64.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))); this.button_StartMovieEditor64.Location = new System.Drawing.Point(47, 101);
            this.button_StartMovieEditor64.Name = "button_StartMovieEditor64";
            this.button_StartMovieEditor64.Size = new System.Drawing.Size(144, 28);
            this.button_StartMovieEditor64.TabIndex = 5;
            this.button_StartMovieEditor64.Text = "开启动画编辑器64位";
            this.button_StartMovieEditor64.UseVisualStyleBackColor = false;
            this.button_StartMovieEditor64.Click += new System.EventHandler(this.button_StartMovieEditor64_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(233, 225);
            this.Controls.Add(this.button_StartMovieEditor64);
            this.Controls.Add(this.checkBox_Admin);
            this.Controls.Add(this.buttonMapEditor);
            this.Controls.Add(this.button_StartUpdate);
            this.Controls.Add(this.button_StartMovieEditor);
            this.Controls.Add(this.button_SetClientPath);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark; this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动画编辑器";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_SetClientPath;
        private System.Windows.Forms.Button button_StartMovieEditor;
        private System.Windows.Forms.Button button_StartUpdate;
        private System.Windows.Forms.Button buttonMapEditor;
        private System.Windows.Forms.CheckBox checkBox_Admin;
        private System.Windows.Forms.Button button_StartMovieEditor64;
    }
}
