// Replacement for the DevComponents DotNetBar library (DotNetBar.Controls): text box, check box, switch, group panel, list view.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color WatermarkColor { get; set; }
    }

    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public object CheckValue { get; set; }
        public Color TextColor { get; set; }
        public bool TextVisible { get; set; } = true;
        public eDotNetBarStyle Style { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
    }

    /// <summary>An on/off toggle: Value is Checked, ValueChanged follows every change.</summary>
    public class SwitchButton : CheckBox
    {
        string m_OnText = "ON";
        string m_OffText = "OFF";

        public SwitchButton()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            UpdateText();
        }

        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// OnBackColor and OffBackColor are stored only. The switch is a button-look check box
        /// whose text is OnText or OffText, not a painted sliding switch in these colors as in the
        /// library.
        /// </summary>
        public Color OnBackColor { get; set; }
        public Color OffBackColor { get; set; }

        public bool Value
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public string OnText
        {
            get { return m_OnText; }
            set { m_OnText = value; UpdateText(); }
        }

        public string OffText
        {
            get { return m_OffText; }
            set { m_OffText = value; UpdateText(); }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            UpdateText();
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        void UpdateText()
        {
            base.Text = Checked ? m_OnText : m_OffText;
        }
    }

    /// <summary>A panel with its Text drawn as a caption above the child area.</summary>
    public class GroupPanel : PanelEx
    {
        const int CaptionHeight = 18;

        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// These styles and DrawTitleBox are stored only. The caption and frame are always drawn
        /// with the control's Font, its ForeColor and a system dark color, whereas the library
        /// paints the panel from its styles.
        /// </summary>
        public new ElementStyle Style { get; } = new ElementStyle();
        public new ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public new ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public bool DrawTitleBox { get; set; }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                if (string.IsNullOrEmpty(Text))
                    return r;
                return new Rectangle(r.X, r.Y + CaptionHeight, r.Width, Math.Max(0, r.Height - CaptionHeight));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text))
                return;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(2, 0, Width - 4, CaptionHeight), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawRectangle(pen, 0, CaptionHeight / 2, Width - 1, Height - CaptionHeight / 2 - 1);
        }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }
}
