namespace MovieEditor2005
{
    partial class CameraTrackSelectPanel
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
            this.advTree_Camera = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Camera)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree_Camera
            // 
            this.advTree_Camera.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_Camera.AllowDrop = true;
            this.advTree_Camera.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Camera.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_Camera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree_Camera.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_Camera.Location = new System.Drawing.Point(0, 0);
            this.advTree_Camera.Name = "advTree_Camera";
            this.advTree_Camera.NodesConnector = this.nodeConnector1;
            this.advTree_Camera.NodeStyle = this.elementStyle1;
            this.advTree_Camera.NodeStyleSelected = this.elementStyle2;
            this.advTree_Camera.PathSeparator = ";";
            this.advTree_Camera.SelectionBox = false;
            this.advTree_Camera.Size = new System.Drawing.Size(284, 262);
            this.advTree_Camera.Styles.Add(this.elementStyle1);
            this.advTree_Camera.Styles.Add(this.elementStyle2);
            this.advTree_Camera.TabIndex = 3;
            this.advTree_Camera.Text = "advTree1";
            this.advTree_Camera.DoubleClick += new System.EventHandler(this.advTree_Camera_DoubleClick);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // CameraTrackSelectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.advTree_Camera);
            this.DoubleBuffered = true;
            this.Name = "CameraTrackSelectPanel";
            this.Text = "摄像机轨迹选择";
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Camera)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree advTree_Camera;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
    }
}
