using System;
using System.Windows.Forms;
using CyneDor;

namespace AppFramework
{
    /// <summary>
    /// The host window: the engine renders into its handle, and its timer drives the editor frame
    /// (engine FrameMove and Render, then the command queue). Plug-ins add their tools to m_ToolStrip.
    /// </summary>
    public class MainWindow : Form
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private Timer m_Timer;
        public ToolStrip m_ToolStrip;

        public MainWindow()
        {
            m_ToolStrip = new ToolStrip();
            m_Timer = new Timer(components);
            m_Timer.Interval = 20;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            this.Controls.Add(m_ToolStrip);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Name = "MainWindow";
            this.Text = "MapEditor";
        }

        /// <summary>
        /// Called once the plug-ins are loaded: the tool bar shows only when a plug-in put a tool on it.
        /// </summary>
        public void CheckToolVisable()
        {
            m_ToolStrip.Visible = m_ToolStrip.Items.Count > 0;
        }

        public void EnableTimer(bool bEnable)
        {
            m_Timer.Enabled = bEnable;
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            EditorLayer.FrameMove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
