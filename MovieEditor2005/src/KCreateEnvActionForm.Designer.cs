using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
namespace MovieEditor2005
{
    partial class KCreateEnvActionForm
    {
        /// <summary>
        /// 必要的设计器变量。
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewEx_EnvList = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.SuspendLayout();
            // 
            // listViewEx_EnvList
            // 
            this.listViewEx_EnvList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.listViewEx_EnvList.Border.Class = "ListViewBorder";
            this.listViewEx_EnvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewEx_EnvList.ForeColor = System.Drawing.Color.Silver;
            this.listViewEx_EnvList.Location = new System.Drawing.Point(0, 0);
            this.listViewEx_EnvList.Name = "listViewEx_EnvList";
            this.listViewEx_EnvList.Size = new System.Drawing.Size(216, 120);
            this.listViewEx_EnvList.TabIndex = 1;
            this.listViewEx_EnvList.UseCompatibleStateImageBehavior = false;
            this.listViewEx_EnvList.View = System.Windows.Forms.View.List;
            this.listViewEx_EnvList.SelectedIndexChanged += new System.EventHandler(this.listViewEx_EnvList_SelectedIndexChanged);
            this.listViewEx_EnvList.DoubleClick += new System.EventHandler(this.listViewEx_EnvList_DoubleClick);
            // 
            // KCreateEnvActionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(216, 120);
            this.Controls.Add(this.listViewEx_EnvList);
			this.DoubleBuffered = true;
            this.Name = "KCreateEnvActionForm";
            this.Text = "选择天气效果";
            this.ResumeLayout(false);

        }

        #endregion

        private MovieEditor2005.Environment.EnumENVEFF_TYPE m_EnType;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx_EnvList;
        private MovieEditor2005.Environment.KEnvEffect m_SelectEnvEffect;
       public MovieEditor2005.Environment.KEnvEffect SelectEnvEffect
       {
            get { return m_SelectEnvEffect; }
			set
			{ 
				m_SelectEnvEffect = value;
			}
        }
    }
}
