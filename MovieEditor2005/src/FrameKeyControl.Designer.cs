namespace MovieEditor2005
{
    partial class FrameKeyControl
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
            this.components = new System.ComponentModel.Container();
            this.curveDataManageWinFormControl1 = new CurveDataManageWinFormControlLib.CurveDataManageWinFormControl();
            this.curveDataEditWinFormControl1 = new CurveDataEditWinFormControlLib.CurveDataEditWinFormControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // curveDataManageWinFormControl1
            // 
            this.curveDataManageWinFormControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveDataManageWinFormControl1.Location = new System.Drawing.Point(0, 0);
            this.curveDataManageWinFormControl1.Name = "curveDataManageWinFormControl1";
            this.curveDataManageWinFormControl1.Size = new System.Drawing.Size(268, 260);
            this.curveDataManageWinFormControl1.TabIndex = 0;
            // 
            // curveDataEditWinFormControl1
            // 
            this.curveDataEditWinFormControl1.AnimationInterval = 100;
            this.curveDataEditWinFormControl1.AutoResize = true;
            this.curveDataEditWinFormControl1.CurrentLineType = CurveDataEditControlLib.Utils.LineType.GraphLine;
            this.curveDataEditWinFormControl1.CurrentOperateMode = CurveDataEditControlLib.Utils.OperateMode.AddLineControler;
            this.curveDataEditWinFormControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveDataEditWinFormControl1.GridXMarkVisible = true;
            this.curveDataEditWinFormControl1.Location = new System.Drawing.Point(0, 0);
            this.curveDataEditWinFormControl1.MaxFrame = -1;
            this.curveDataEditWinFormControl1.MinRenderX = -11;
            this.curveDataEditWinFormControl1.Name = "curveDataEditWinFormControl1";
            this.curveDataEditWinFormControl1.Size = new System.Drawing.Size(1168, 260);
            this.curveDataEditWinFormControl1.TabIndex = 1;
            this.curveDataEditWinFormControl1.TimeShaftControlBackColor = System.Windows.Media.Color.FromArgb(((byte)(255)), ((byte)(55)), ((byte)(55)), ((byte)(55)));
            this.curveDataEditWinFormControl1.TimeShaftCursorFrame = 0;
            this.curveDataEditWinFormControl1.TimeShaftCursorVisible = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.curveDataManageWinFormControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.curveDataEditWinFormControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1440, 260);
            this.splitContainer1.SplitterDistance = 268;
            this.splitContainer1.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrameKeyControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1440, 260);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrameKeyControl";
            this.VisibleChanged += new System.EventHandler(this.FrameKeyControl_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrameKeyControl_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private CurveDataManageWinFormControlLib.CurveDataManageWinFormControl curveDataManageWinFormControl1;
        private CurveDataEditWinFormControlLib.CurveDataEditWinFormControl curveDataEditWinFormControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Timer timer1;

    }
}
