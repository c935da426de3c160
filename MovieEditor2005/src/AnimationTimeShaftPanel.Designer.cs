namespace MovieEditor2005
{
    partial class AnimationTimeShaftPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationTimeShaftPanel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.aniTimeShaftControl = new AnimationTimeShaftWinFormControl.AnimationTimeShaftControl();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.ico");
            this.imageList1.Images.SetKeyName(1, "fonfile.ico");
            this.imageList1.Images.SetKeyName(2, "warning.ico");
            // 
            // aniTimeShaftControl
            // 
            this.aniTimeShaftControl.AllowDrop = true;
            this.aniTimeShaftControl.AnimationInterval = 100;
            this.aniTimeShaftControl.CanAutoAdjustSequence = true;
            this.aniTimeShaftControl.CanCopyNode = true;
            this.aniTimeShaftControl.CanExpandSequence = false;
            this.aniTimeShaftControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aniTimeShaftControl.FrameControlerVisible = true;
            this.aniTimeShaftControl.Location = new System.Drawing.Point(0, 0);
            this.aniTimeShaftControl.MaxFrame = -1;
            this.aniTimeShaftControl.Name = "aniTimeShaftControl";
            this.aniTimeShaftControl.Size = new System.Drawing.Size(854, 271);
            this.aniTimeShaftControl.TabIndex = 0;
            this.aniTimeShaftControl.TimeShaftFrame = 0;
            this.aniTimeShaftControl.VerticalScrollOffset = 0D;
            this.aniTimeShaftControl.MouseLeave += new System.EventHandler(this.aniTimeShaftControl_MouseLeave);
            // 
            // AnimationTimeShaftPanel
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 271);
            this.Controls.Add(this.aniTimeShaftControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AnimationTimeShaftPanel";
            this.Text = "AnimationTimeShaftPanel";
            this.MouseEnter += new System.EventHandler(this.AnimationTimeShaftPanel_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion

        private AnimationTimeShaftWinFormControl.AnimationTimeShaftControl aniTimeShaftControl;
        private System.Windows.Forms.ImageList imageList1;
    }
}
