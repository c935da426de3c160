namespace MovieEditor2005
{
    partial class KSelectSubTitleContent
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
            this.listView_Content = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView_Content
            // 
            this.listView_Content.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.listView_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Content.ForeColor = System.Drawing.Color.Silver;
            this.listView_Content.Location = new System.Drawing.Point(0, 0);
            this.listView_Content.Name = "listView_Content";
            this.listView_Content.Size = new System.Drawing.Size(462, 388);
            this.listView_Content.TabIndex = 0;
            this.listView_Content.UseCompatibleStateImageBehavior = false;
            this.listView_Content.View = System.Windows.Forms.View.List;
            this.listView_Content.DoubleClick += new System.EventHandler(this.listView_Content_DoubleClick);
            // 
            // KSelectSubTitleContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(462, 388);
            this.Controls.Add(this.listView_Content);
            this.Name = "KSelectSubTitleContent";
            this.Text = "KSelectSubTitleContent";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_Content;
    }
}
