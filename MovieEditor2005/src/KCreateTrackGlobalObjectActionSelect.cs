/*
 * Shows a fixed list of two global track kinds, each item carrying its EnumActionType in Tag, and
 * lets a double-click pick one and end the dialog with OK; callers then read SelectActionType.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MovieEditor2005
{
    /// <summary>
    /// Dialog listing the global track kinds; SelectActionType is read after it closes with OK
    /// (a double-clicked item).
    /// </summary>
    public class KCreateTrackGlobalObjectActionSelect : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        /// <summary>
        /// Default returned by SelectActionType when the dialog closes without a pick, so callers
        /// should check the DialogResult rather than rely on this value alone.
        /// </summary>
        private EnumActionType m_ActionType = EnumActionType.EAT_GlobalSFX;

        public EnumActionType SelectActionType
        {
            get { return m_ActionType; }
        }

        public KCreateTrackGlobalObjectActionSelect()
        {
            InitializeComponent();

            // Items are added after InitializeComponent, which creates listViewEx1; the order here
            // is the order shown in the list.
            ListViewItem item = new ListViewItem();
            item.Text = "特效轨迹";
            item.Name = "特效轨迹";
            item.Tag = EnumActionType.EAT_GlobalSFX;
            listViewEx1.Items.Add(item);

            ListViewItem item2 = new ListViewItem();
            item2.Text = "径向模糊轨迹";
            item2.Name = "径向模糊轨迹";
            item2.Tag = EnumActionType.EAT_TrackBlur;
            listViewEx1.Items.Add(item2);
        }

        private void listViewEx1_DoubleClick(object sender, EventArgs e)
        {
            // The selection is only read here, not on single click; a double-click on empty space
            // picks nothing, and closing without a pick leaves the DialogResult Cancel.
            if (listViewEx1.SelectedItems.Count == 0)
                return;
            // Tag is set only in this constructor, so every item's Tag is an EnumActionType and
            // the cast never meets another type.
            m_ActionType = (EnumActionType)listViewEx1.SelectedItems[0].Tag;
            // For a form shown with ShowDialog, setting DialogResult closes it, so no explicit
            // Close is needed.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.SuspendLayout();
            // 
            // listViewEx1
            // 
            this.listViewEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            // 
            // 
            // 
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewEx1.ForeColor = System.Drawing.Color.Silver;
            this.listViewEx1.Location = new System.Drawing.Point(0, 0);
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Size = new System.Drawing.Size(264, 262);
            this.listViewEx1.TabIndex = 0;
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.List;
            this.listViewEx1.DoubleClick += new System.EventHandler(this.listViewEx1_DoubleClick);
            // 
            // KCreateTrackGlobalObjectActionSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(264, 262);
            this.Controls.Add(this.listViewEx1);
            this.ForeColor = System.Drawing.Color.Gainsboro;
            this.Name = "KCreateTrackGlobalObjectActionSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择路径";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
