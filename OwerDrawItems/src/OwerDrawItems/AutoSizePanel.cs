/*
 * Keeps a parent-filling panel at a fixed width-to-height ratio by shrinking one side on each
 * resize, then centers it in the parent's client area, with a flag blocking the re-entrant resize
 * its own changes cause.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace OwerDrawItems
{
    public class AutoSizePanel : Panel
    {
        /// <summary>
        /// Target width divided by height; the default 1.0 gives a square.
        /// </summary>
        public float m_fAspectRadio;
        public bool m_bKeepAspectRadio;
        private bool m_bResizing;   //自身调整尺寸时父控件会重新停靠, 再次进入 OnResize
        public AutoSizePanel() :
            base()
        {
            m_fAspectRadio = 1.0f;
            m_bKeepAspectRadio = true;
            BackColor = SystemColors.ControlDarkDark;
            Dock = DockStyle.Fill;
        }
        protected override void OnResize(System.EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // A zero side is skipped so the division below cannot divide by zero.
            if (!m_bResizing && Dock == DockStyle.Fill && m_bKeepAspectRadio && Width != 0 && Height != 0)
            {
                m_bResizing = true;
                if (Parent != null)
                    Parent.SuspendLayout();
                float cur_fAspectRadio = (float)Width / (float)Height;
                    // For example, 400x200 with ratio 1.0 gives 2.0, so the width drops to 200.
                    if (cur_fAspectRadio > m_fAspectRadio)
                    {   //调整宽度
                        Width = (int)(Height * m_fAspectRadio + 0.5f);
                    }
                    else
                    {  //调整高度
                        // Adding 0.5 before the int cast rounds to the nearest pixel.
                        Height = (int)(Width / m_fAspectRadio + 0.5f);
                    }
                if (Parent != null)
                {
                    if (Parent.ClientRectangle.Width != Width)
                    {
                        // Parent width 400 and panel width 200 give X = 100.
                        Location = new Point((Parent.ClientRectangle.Width - Width) / 2, Location.Y);
                    }
                    if (Parent.ClientRectangle.Height != Height)
                    {
                        Location = new Point(Location.X, (Parent.ClientRectangle.Height - Height) / 2);
                    }
                    // Passing false resumes layout without forcing an immediate layout pass.
                    Parent.ResumeLayout(false);
                }
                m_bResizing = false;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
