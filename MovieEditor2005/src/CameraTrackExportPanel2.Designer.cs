namespace MovieEditor2005
{
    partial class CameraTrackExportPanel2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraTrackExportPanel2));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.label_CameraTrackText = new DevComponents.DotNetBar.LabelX();
            this.labelX_CameraLookAtTrack = new DevComponents.DotNetBar.LabelX();
            this.label_CameraLookatTrack_Text = new DevComponents.DotNetBar.LabelX();
            this.button_CameraTrack = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.label_CameraText = new DevComponents.DotNetBar.LabelX();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button_Camera = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.button_Consult = new System.Windows.Forms.Button();
            this.label_Consult = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(22, 51);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(88, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "摄像机点轨迹";
            // 
            // label_CameraTrackText
            // 
            this.label_CameraTrackText.ForeColor = System.Drawing.Color.Silver;
            this.label_CameraTrackText.Location = new System.Drawing.Point(132, 51);
            this.label_CameraTrackText.Name = "label_CameraTrackText";
            this.label_CameraTrackText.Size = new System.Drawing.Size(140, 23);
            this.label_CameraTrackText.TabIndex = 1;
            this.label_CameraTrackText.Text = "None";
            // 
            // labelX_CameraLookAtTrack
            // 
            this.labelX_CameraLookAtTrack.ForeColor = System.Drawing.Color.Silver;
            this.labelX_CameraLookAtTrack.Location = new System.Drawing.Point(22, 86);
            this.labelX_CameraLookAtTrack.Name = "labelX_CameraLookAtTrack";
            this.labelX_CameraLookAtTrack.Size = new System.Drawing.Size(104, 23);
            this.labelX_CameraLookAtTrack.TabIndex = 2;
            this.labelX_CameraLookAtTrack.Text = "摄像机视点轨迹";
            // 
            // label_CameraLookatTrack_Text
            // 
            this.label_CameraLookatTrack_Text.ForeColor = System.Drawing.Color.Silver;
            this.label_CameraLookatTrack_Text.Location = new System.Drawing.Point(132, 85);
            this.label_CameraLookatTrack_Text.Name = "label_CameraLookatTrack_Text";
            this.label_CameraLookatTrack_Text.Size = new System.Drawing.Size(140, 23);
            this.label_CameraLookatTrack_Text.TabIndex = 3;
            this.label_CameraLookatTrack_Text.Text = "None";
            // 
            // button_CameraTrack
            // 
            this.button_CameraTrack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_CameraTrack.BackgroundImage")));
            this.button_CameraTrack.FlatAppearance.BorderSize = 0;
            this.button_CameraTrack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_CameraTrack.ForeColor = System.Drawing.Color.Silver;
            this.button_CameraTrack.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_CameraTrack.Location = new System.Drawing.Point(296, 51);
            this.button_CameraTrack.Name = "button_CameraTrack";
            this.button_CameraTrack.Size = new System.Drawing.Size(24, 24);
            this.button_CameraTrack.TabIndex = 4;
            this.button_CameraTrack.UseVisualStyleBackColor = true;
            this.button_CameraTrack.Click += new System.EventHandler(this.button_CameraTrack_Click);
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.Silver;
            this.button2.Location = new System.Drawing.Point(296, 86);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 24);
            this.button2.TabIndex = 5;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelX5
            // 
            this.labelX5.ForeColor = System.Drawing.Color.Silver;
            this.labelX5.Location = new System.Drawing.Point(22, 13);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 7;
            this.labelX5.Text = "相机";
            // 
            // label_CameraText
            // 
            this.label_CameraText.ForeColor = System.Drawing.Color.Silver;
            this.label_CameraText.Location = new System.Drawing.Point(132, 13);
            this.label_CameraText.Name = "label_CameraText";
            this.label_CameraText.Size = new System.Drawing.Size(140, 23);
            this.label_CameraText.TabIndex = 8;
            this.label_CameraText.Text = "None";
            // 
            // button_Apply
            // 
            this.button_Apply.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Apply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Apply.BackgroundImage")));
            this.button_Apply.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Apply.FlatAppearance.BorderSize = 0;
            this.button_Apply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Apply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_Apply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Apply.ForeColor = System.Drawing.Color.Silver;
            this.button_Apply.Location = new System.Drawing.Point(52, 180);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(220, 22);
            this.button_Apply.TabIndex = 45;
            this.button_Apply.Text = "导出";
            this.button_Apply.UseVisualStyleBackColor = false;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Camera
            // 
            this.button_Camera.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Camera.BackgroundImage")));
            this.button_Camera.FlatAppearance.BorderSize = 0;
            this.button_Camera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Camera.ForeColor = System.Drawing.Color.Silver;
            this.button_Camera.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_Camera.Location = new System.Drawing.Point(296, 13);
            this.button_Camera.Name = "button_Camera";
            this.button_Camera.Size = new System.Drawing.Size(24, 24);
            this.button_Camera.TabIndex = 46;
            this.button_Camera.UseVisualStyleBackColor = true;
            this.button_Camera.Click += new System.EventHandler(this.button_Camera_Click);
            // 
            // button_Consult
            // 
            this.button_Consult.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Consult.BackgroundImage")));
            this.button_Consult.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button_Consult.FlatAppearance.BorderSize = 0;
            this.button_Consult.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button_Consult.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.button_Consult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Consult.ForeColor = System.Drawing.Color.Silver;
            this.button_Consult.Location = new System.Drawing.Point(296, 117);
            this.button_Consult.Name = "button_Consult";
            this.button_Consult.Size = new System.Drawing.Size(24, 24);
            this.button_Consult.TabIndex = 49;
            this.button_Consult.UseVisualStyleBackColor = true;
            this.button_Consult.Click += new System.EventHandler(this.button_Consult_Click);
            // 
            // label_Consult
            // 
            this.label_Consult.ForeColor = System.Drawing.Color.Silver;
            this.label_Consult.Location = new System.Drawing.Point(132, 116);
            this.label_Consult.Name = "label_Consult";
            this.label_Consult.Size = new System.Drawing.Size(140, 23);
            this.label_Consult.TabIndex = 48;
            this.label_Consult.Text = "None";
            // 
            // labelX3
            // 
            this.labelX3.ForeColor = System.Drawing.Color.Silver;
            this.labelX3.Location = new System.Drawing.Point(22, 117);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(104, 23);
            this.labelX3.TabIndex = 47;
            this.labelX3.Text = "参照物";
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(22, 151);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(250, 23);
            this.labelX2.TabIndex = 50;
            this.labelX2.Text = "不选择参考物 则是世界坐标导出";
            // 
            // CameraTrackExportPanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(327, 214);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.button_Consult);
            this.Controls.Add(this.label_Consult);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.button_Camera);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.label_CameraText);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button_CameraTrack);
            this.Controls.Add(this.label_CameraLookatTrack_Text);
            this.Controls.Add(this.labelX_CameraLookAtTrack);
            this.Controls.Add(this.label_CameraTrackText);
            this.Controls.Add(this.labelX1);
            this.Name = "CameraTrackExportPanel2";
            this.Text = "摄像机轨迹导出";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CameraTrackExportPanel2_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX label_CameraTrackText;
        private DevComponents.DotNetBar.LabelX labelX_CameraLookAtTrack;
        private DevComponents.DotNetBar.LabelX label_CameraLookatTrack_Text;
        private System.Windows.Forms.Button button_CameraTrack;
        private System.Windows.Forms.Button button2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX label_CameraText;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.Button button_Camera;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button button_Consult;
        private DevComponents.DotNetBar.LabelX label_Consult;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
    }
}
