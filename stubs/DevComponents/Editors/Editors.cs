// Replacement for the DevComponents Editors library: DoubleInput (a NumericUpDown), ComboItem and InputButtonSettings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box; it shows its Text and carries a Value.</summary>
    public class ComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>
    /// A double value box with up/down buttons. Value is kept inside [MinValue, MaxValue]; every
    /// change raises ValueChanged. DisplayFormat ("f2") sets the shown decimals.
    /// </summary>
    public class DoubleInput : Control, ISupportInitialize, ICommandSource
    {
        readonly NumericUpDown m_UpDown = new NumericUpDown();
        double m_Value;
        double m_MinValue = double.MinValue;
        double m_MaxValue = double.MaxValue;
        string m_DisplayFormat = "";
        bool m_Updating;

        public DoubleInput()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_UpDown.Dock = DockStyle.Fill;
            m_UpDown.Minimum = decimal.MinValue;
            m_UpDown.Maximum = decimal.MaxValue;
            m_UpDown.DecimalPlaces = 2;
            m_UpDown.ValueChanged += delegate
            {
                if (!m_Updating)
                    Value = (double)m_UpDown.Value;
            };
            Controls.Add(m_UpDown);
        }

        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public Command Command { get; set; }
        public object CommandParameter { get; set; }

        public bool ShowUpDown
        {
            get { return m_UpDown.Controls.Count > 0 && m_UpDown.Controls[0].Visible; }
            set
            {
                if (m_UpDown.Controls.Count > 0)
                    m_UpDown.Controls[0].Visible = value;
            }
        }

        public double Increment
        {
            get { return (double)m_UpDown.Increment; }
            set { m_UpDown.Increment = (decimal)value; }
        }

        public string DisplayFormat
        {
            get { return m_DisplayFormat; }
            set
            {
                m_DisplayFormat = value ?? "";
                int places;
                // Only the decimal count of an f, F, n or N format is used here, capped at 10; any
                // other format leaves the display unchanged, whereas DotNetBar formats the shown
                // text with the whole format string.
                if (m_DisplayFormat.Length > 1 && (m_DisplayFormat[0] == 'f' || m_DisplayFormat[0] == 'F' || m_DisplayFormat[0] == 'n' || m_DisplayFormat[0] == 'N')
                    && int.TryParse(m_DisplayFormat.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out places))
                    m_UpDown.DecimalPlaces = Math.Min(places, 10);
            }
        }

        public double MinValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; Value = m_Value; }
        }

        public double MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; Value = m_Value; }
        }

        public double Value
        {
            get { return m_Value; }
            set
            {
                double clamped = Math.Max(m_MinValue, Math.Min(m_MaxValue, value));
                if (clamped == m_Value)
                    return;
                m_Value = clamped;
                m_Updating = true;
                m_UpDown.Value = ToDecimal(clamped);
                m_Updating = false;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        protected override Size DefaultSize { get { return new Size(80, 20); } }

        public void BeginInit() { }
        public void EndInit() { }

        static decimal ToDecimal(double value)
        {
            if (value >= (double)decimal.MaxValue)
                return decimal.MaxValue;
            if (value <= (double)decimal.MinValue)
                return decimal.MinValue;
            return (decimal)value;
        }
    }
}
