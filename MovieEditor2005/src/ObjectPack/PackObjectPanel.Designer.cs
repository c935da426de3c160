namespace MovieEditor2005.ObjectPack
{
    partial class PackObjectPanel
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
            this.button_SelectParent = new System.Windows.Forms.Button();
            this.button_Pack = new System.Windows.Forms.Button();
            this.listViewEx_SubObject = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.listViewEx_Object = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.SuspendLayout();
            // 
            // button_SelectParent
            // 
            this.button_SelectParent.Location = new System.Drawing.Point(176, 89);
            this.button_SelectParent.Name = "button_SelectParent";
            this.button_SelectParent.Size = new System.Drawing.Size(113, 23);
            this.button_SelectParent.TabIndex = 1;
            this.button_SelectParent.Text = "选择父级";
            this.button_SelectParent.UseVisualStyleBackColor = true;
            this.button_SelectParent.Click += new System.EventHandler(this.button_SelectParent_Click);
            // 
            // button_Pack
            // 
            this.button_Pack.Location = new System.Drawing.Point(90, 219);
            this.button_Pack.Name = "button_Pack";
            this.button_Pack.Size = new System.Drawing.Size(147, 23);
            this.button_Pack.TabIndex = 3;
            this.button_Pack.Text = "打包";
            this.button_Pack.UseVisualStyleBackColor = true;
            this.button_Pack.Click += new System.EventHandler(this.button_Pack_Click);
            // 
            // listViewEx_SubObject
            // 
            this.listViewEx_SubObject.Border.Class = "ListViewBorder";
            this.listViewEx_SubObject.Location = new System.Drawing.Point(13, 13);
            this.listViewEx_SubObject.Name = "listViewEx_SubObject";
            this.listViewEx_SubObject.Size = new System.Drawing.Size(157, 180);
            this.listViewEx_SubObject.TabIndex = 4;
            this.listViewEx_SubObject.UseCompatibleStateImageBehavior = false;
            this.listViewEx_SubObject.View = System.Windows.Forms.View.List;
            // 
            // listViewEx_Object
            // 
            this.listViewEx_Object.Border.Class = "ListViewBorder";
            this.listViewEx_Object.Location = new System.Drawing.Point(309, 13);
            this.listViewEx_Object.Name = "listViewEx_Object";
            this.listViewEx_Object.Size = new System.Drawing.Size(147, 180);
            this.listViewEx_Object.TabIndex = 5;
            this.listViewEx_Object.UseCompatibleStateImageBehavior = false;
            this.listViewEx_Object.View = System.Windows.Forms.View.List;
            // 
            // PackObjectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 270);
            this.Controls.Add(this.listViewEx_Object);
            this.Controls.Add(this.listViewEx_SubObject);
            this.Controls.Add(this.button_Pack);
            this.Controls.Add(this.button_SelectParent);
            this.Name = "PackObjectPanel";
            this.Text = "打包";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_SelectParent;
        private System.Windows.Forms.Button button_Pack;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx_SubObject;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx_Object;

    }
}
