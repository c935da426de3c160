// Replacement for the DevComponents DotNetBar library: Bar (a tool strip of items) and ContextMenuBar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A strip of items; it shows its Items through a ToolStrip that is rebuilt when they change.</summary>
    public class Bar : Control, ISupportInitialize
    {
        readonly ToolStrip m_Strip = new ToolStrip();
        readonly SubItemsCollection m_Items = new SubItemsCollection();
        ImageList m_Images;
        bool m_Initializing;

        public Bar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_Strip.Dock = DockStyle.Fill;
            m_Strip.GripStyle = ToolStripGripStyle.Hidden;
            m_Strip.CanOverflow = true;
            Controls.Add(m_Strip);
            m_Items.Changed += delegate { RebuildItems(); };
        }

        public SubItemsCollection Items { get { return m_Items; } }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        /// <summary>
        /// DockSide, the grab handle, colors, corners, Stretch and Style are stored only. The strip
        /// just fills the control with the system look, where the library docks and paints the bar
        /// by them.
        /// </summary>
        public eDockSide DockSide { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool IsMaximized { get; set; }
        public bool RoundCorners { get; set; }
        public Color SingleLineColor { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public ImageList Images
        {
            get { return m_Images; }
            set { m_Images = value; m_Strip.ImageList = value; RebuildItems(); }
        }

        protected override Size DefaultSize { get { return new Size(200, 25); } }

        public void BeginInit() { m_Initializing = true; }

        public void EndInit()
        {
            m_Initializing = false;
            RebuildItems();
        }

        protected virtual void RebuildItems()
        {
            if (m_Initializing)
                return;
            m_Strip.SuspendLayout();
            BaseItem.ReleaseViews(m_Strip.Items);
            BaseItem.BuildViews(m_Items, m_Strip.Items, false, m_Images);
            m_Strip.ResumeLayout();
        }
    }

    /// <summary>Holds the popup items of a form; never shown itself. Its items open through PopupMenu.</summary>
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar()
        {
            Visible = false;
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(false);
        }

        protected override void RebuildItems()
        {
        }
    }
}
