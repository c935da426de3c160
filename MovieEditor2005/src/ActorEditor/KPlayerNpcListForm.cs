/*
 * Borderless form whose only content is a DevComponents ListViewEx docked to fill its 284 by 432
 * client area.
 */
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar.Controls;


namespace MovieEditor2005.ActorEditor
{
    public class KPlayerNpcListForm : Form
    {
        public KPlayerNpcListForm()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the list view is set up and added, then resumed without
        /// forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView_NPC = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.SuspendLayout();
            // 
            // listView_NPC
            // 
            this.listView_NPC.Border.Class = "ListViewBorder";
            this.listView_NPC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_NPC.Location = new System.Drawing.Point(0, 0);
            this.listView_NPC.Name = "listView_NPC";
            this.listView_NPC.Size = new System.Drawing.Size(284, 432);
            this.listView_NPC.TabIndex = 0;
            this.listView_NPC.UseCompatibleStateImageBehavior = false;
            // 
            // KPlayerNpcListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 432);
            this.Controls.Add(this.listView_NPC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "KPlayerNpcListForm";
            this.Text = "KPlayerNpcList";
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.ListViewEx listView_NPC;
    }
}
