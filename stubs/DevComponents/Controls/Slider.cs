// Replacement for the DevComponents DotNetBar library (DotNetBar.Controls): Slider, a label beside a track bar.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// Value is kept inside [Minimum, Maximum] (a value out of range is clamped, not refused) and
    /// every change, from code or from the track bar, raises ValueChanged. Mouse clicks on the
    /// parts reach MouseClick with the Slider as sender.
    /// </summary>
    public class Slider : Control
    {
        readonly Label m_Label = new Label();
        readonly TrackBar m_TrackBar = new TrackBar();
        int m_Minimum;
        int m_Maximum = 100;
        int m_Value;
        bool m_Updating;

        public Slider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_Label.Dock = DockStyle.Left;
            m_Label.Width = 38;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            m_TrackBar.Dock = DockStyle.Fill;
            m_TrackBar.AutoSize = false;
            m_TrackBar.TickStyle = TickStyle.None;
            m_TrackBar.SetRange(m_Minimum, m_Maximum);
            m_TrackBar.ValueChanged += delegate
            {
                if (!m_Updating)
                    Value = m_TrackBar.Value;
            };
            m_TrackBar.MouseClick += delegate(object sender, MouseEventArgs e) { ForwardClick(m_TrackBar, e); };
            m_Label.MouseClick += delegate(object sender, MouseEventArgs e) { ForwardClick(m_Label, e); };
            Controls.Add(m_TrackBar);
            Controls.Add(m_Label);
        }

        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// Stored only: the label keeps its own ForeColor, where the library draws the label text
        /// in this color.
        /// </summary>
        public Color TextColor { get; set; }

        public int Step
        {
            get { return m_TrackBar.SmallChange; }
            set { m_TrackBar.SmallChange = value; }
        }

        public int LabelWidth
        {
            get { return m_Label.Width; }
            set { m_Label.Width = value; }
        }

        public override string Text
        {
            get { return m_Label.Text; }
            set { m_Label.Text = value; }
        }

        public int Minimum
        {
            get { return m_Minimum; }
            set
            {
                m_Minimum = value;
                if (m_Maximum < value)
                    m_Maximum = value;
                ApplyRange();
            }
        }

        public int Maximum
        {
            get { return m_Maximum; }
            set
            {
                m_Maximum = value;
                if (m_Minimum > value)
                    m_Minimum = value;
                ApplyRange();
            }
        }

        public int Value
        {
            get { return m_Value; }
            set
            {
                int clamped = Math.Max(m_Minimum, Math.Min(m_Maximum, value));
                if (clamped == m_Value)
                    return;
                m_Value = clamped;
                UpdateTrackBar();
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected override Size DefaultSize { get { return new Size(150, 23); } }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        void ApplyRange()
        {
            UpdateTrackBar();
            Value = m_Value;
        }

        void UpdateTrackBar()
        {
            m_Updating = true;
            m_TrackBar.SetRange(m_Minimum, m_Maximum);
            m_TrackBar.Value = Math.Max(m_Minimum, Math.Min(m_Maximum, m_Value));
            m_Updating = false;
        }

        void ForwardClick(Control part, MouseEventArgs e)
        {
            OnMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X + part.Left, e.Y + part.Top, e.Delta));
        }
    }
}
