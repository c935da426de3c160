namespace MovieEditor2005
{
    partial class TerrainForm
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
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_Up = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Down = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Flat = new DevComponents.DotNetBar.ButtonItem();
            this.buttonX_export = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_import = new DevComponents.DotNetBar.ButtonX();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Up,
            this.buttonItem_Down,
            this.buttonItem_Flat});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(267, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_Up
            // 
            this.buttonItem_Up.ImagePaddingHorizontal = 8;
            this.buttonItem_Up.Name = "buttonItem_Up";
            this.buttonItem_Up.Text = "升高";
            this.buttonItem_Up.Click += new System.EventHandler(this.buttonItem_Up_Click);
            // 
            // buttonItem_Down
            // 
            this.buttonItem_Down.ImagePaddingHorizontal = 8;
            this.buttonItem_Down.Name = "buttonItem_Down";
            this.buttonItem_Down.Text = "降低";
            this.buttonItem_Down.Click += new System.EventHandler(this.buttonItem_Down_Click);
            // 
            // buttonItem_Flat
            // 
            this.buttonItem_Flat.ImagePaddingHorizontal = 8;
            this.buttonItem_Flat.Name = "buttonItem_Flat";
            this.buttonItem_Flat.Text = "平滑";
            this.buttonItem_Flat.Click += new System.EventHandler(this.buttonItem_Flat_Click);
            // 
            // buttonX_export
            // 
            this.buttonX_export.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_export.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_export.Location = new System.Drawing.Point(12, 31);
            this.buttonX_export.Name = "buttonX_export";
            this.buttonX_export.Size = new System.Drawing.Size(75, 23);
            this.buttonX_export.TabIndex = 2;
            this.buttonX_export.Text = "导出高度图";
            this.buttonX_export.Click += new System.EventHandler(this.buttonX_export_Click);
            // 
            // buttonX_import
            // 
            this.buttonX_import.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_import.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_import.Location = new System.Drawing.Point(118, 31);
            this.buttonX_import.Name = "buttonX_import";
            this.buttonX_import.Size = new System.Drawing.Size(75, 23);
            this.buttonX_import.TabIndex = 3;
            this.buttonX_import.Text = "导入高度图";
            this.buttonX_import.Click += new System.EventHandler(this.buttonX_import_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.Location = new System.Drawing.Point(30, 93);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 18);
            this.labelX1.TabIndex = 4;
            this.labelX1.Text = "按住Ctrl：反向操作";
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(30, 117);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(118, 23);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "按住SHIT：平滑操作";
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(30, 146);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(118, 23);
            this.labelX3.TabIndex = 6;
            this.labelX3.Text = "[ ： 缩小笔刷";
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(30, 175);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(118, 23);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "] ： 放大笔刷";
            // 
            // TerrainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 241);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.buttonX_import);
            this.Controls.Add(this.buttonX_export);
            this.Controls.Add(this.bar1);
            this.Name = "TerrainForm";
            this.Text = "地形编辑";
            this.Shown += new System.EventHandler(this.TerrainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TerrainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Up;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Down;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Flat;
        private DevComponents.DotNetBar.ButtonX buttonX_export;
        private DevComponents.DotNetBar.ButtonX buttonX_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
    }
}
