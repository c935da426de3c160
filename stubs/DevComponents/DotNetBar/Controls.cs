// Replacement for the DevComponents DotNetBar library: the form, label, button and panel controls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A plain Form here; the library's form paints its own themed title bar and border.
    /// </summary>
    public class Office2007Form : Form
    {
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool WordWrap { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public StringAlignment TextAlignment
        {
            get
            {
                ContentAlignment a = TextAlign;
                if (a == ContentAlignment.TopCenter || a == ContentAlignment.MiddleCenter || a == ContentAlignment.BottomCenter)
                    return StringAlignment.Center;
                if (a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight || a == ContentAlignment.BottomRight)
                    return StringAlignment.Far;
                return StringAlignment.Near;
            }
            set
            {
                TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }

    /// <summary>A button; with SubItems a click opens them as a drop-down under the button.</summary>
    public class ButtonX : Button
    {
        readonly SubItemsCollection m_SubItems = new SubItemsCollection();
        ContextMenuStrip m_DropDown;

        public SubItemsCollection SubItems { get { return m_SubItems; } }
        /// <summary>
        /// ColorTable, Style, TextColor and Tooltip are stored only. The button keeps the system
        /// look and shows no tooltip, whereas the library colors it and shows Tooltip on hover.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor { get; set; }
        public string Tooltip { get; set; }
        public bool AutoExpandOnClick { get; set; }

        const int ArrowWidth = 16;
        bool m_ArrowPressed;

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            m_ArrowPressed = m_SubItems.Count > 0 && mevent.X >= Width - ArrowWidth;
            base.OnMouseDown(mevent);
        }

        /// <summary>A click on the arrow part (or anywhere, with AutoExpandOnClick) opens the sub-items instead of clicking.</summary>
        protected override void OnClick(EventArgs e)
        {
            if (m_SubItems.Count > 0 && (AutoExpandOnClick || m_ArrowPressed))
            {
                m_ArrowPressed = false;
                ShowDropDown();
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (m_SubItems.Count == 0)
                return;
            int x = Width - ArrowWidth / 2, y = Height / 2;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
        }

        void ShowDropDown()
        {
            if (m_DropDown == null)
            {
                m_DropDown = new ContextMenuStrip();
                BaseItem.BuildViews(m_SubItems, m_DropDown.Items, true, null);
            }
            m_DropDown.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A real child window (its Handle is a render target).</summary>
    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
    }
}
