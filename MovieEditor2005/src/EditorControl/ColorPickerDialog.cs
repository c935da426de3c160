/*
 * Small dialog that edits a color's A, R, G and B as four 0–255 spin boxes, with a preview panel
 * that opens the system color dialog on click. Each user edit rebuilds colorNew and raises
 * AfterColorChangeEvent with the form's Tag, so callers can apply changes live.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EditorControl
{
    public delegate void ColorChangeEvent(object sender, ColorChangeEventArgs e);

    public class ColorChangeEventArgs : EventArgs
    {
        public object Tag;
        public Color NewColor;

        public ColorChangeEventArgs(object tag, Color newColor)
        {
            Tag = tag;
            NewColor = newColor;
        }
    }

    //----------------------------------------------------------
    // 类名称：ColorPickerDialog  颜色选择：A、R、G、B 四个分量，改动时实时通知
    //         确定后调用者读 colorNew，取消时调用者恢复 colorOld
    //----------------------------------------------------------
    public class ColorPickerDialog : Form
    {
        /// <summary>
        /// colorOld is set only by the constructor; nothing in this class reads it back.
        /// </summary>
        public Color colorOld = Color.White;
        public Color colorNew = Color.White;

        public event ColorChangeEvent AfterColorChangeEvent;

        private NumericUpDown[] m_Values = new NumericUpDown[4];
        private Panel m_Preview = new Panel();
        /// <summary>
        /// Set while updateValue writes the spin boxes, so those writes do not count as user edits.
        /// </summary>
        private bool m_bUpdating = false;

        public ColorPickerDialog()
        {
            InitializeComponent();
            // Fills the boxes from the default white.
            updateValue();
        }

        public ColorPickerDialog(Color old)
            : this()
        {
            colorOld = old;
            colorNew = old;
            updateValue();
        }

        private void InitializeComponent()
        {
            string[] names = { "A", "R", "G", "B" };
            for (int i = 0; i < 4; i++)
            {
                Label label = new Label();
                label.Text = names[i];
                label.SetBounds(10, 12 + i * 28, 20, 20);
                m_Values[i] = new NumericUpDown();
                m_Values[i].Maximum = 255;
                m_Values[i].SetBounds(35, 10 + i * 28, 60, 20);
                m_Values[i].ValueChanged += new EventHandler(Value_Changed);
                this.Controls.Add(label);
                this.Controls.Add(m_Values[i]);
            }
            m_Preview.SetBounds(110, 10, 100, 76);
            m_Preview.BorderStyle = BorderStyle.FixedSingle;
            m_Preview.Click += new EventHandler(Preview_Click);
            this.Controls.Add(m_Preview);

            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.SetBounds(50, 125, 75, 23);
            buttonOK.Click += delegate { this.DialogResult = DialogResult.OK; this.Close(); };
            Button buttonCancel = new Button();
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(135, 125, 75, 23);
            buttonCancel.Click += delegate { this.DialogResult = DialogResult.Cancel; this.Close(); };
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;

            this.Text = "颜色";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(225, 160);
        }

        /// <summary>
        /// 用 colorNew 刷新界面
        /// </summary>
        public void updateValue()
        {
            m_bUpdating = true;
            m_Values[0].Value = colorNew.A;
            m_Values[1].Value = colorNew.R;
            m_Values[2].Value = colorNew.G;
            m_Values[3].Value = colorNew.B;
            // The preview leaves out alpha and shows the color opaque.
            m_Preview.BackColor = Color.FromArgb(colorNew.R, colorNew.G, colorNew.B);
            m_bUpdating = false;
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (m_bUpdating)
            {
                return;
            }
            // Boxes 0–3 hold A, R, G and B; each is limited to 0–255, so FromArgb accepts them.
            colorNew = Color.FromArgb((int)m_Values[0].Value, (int)m_Values[1].Value, (int)m_Values[2].Value, (int)m_Values[3].Value);
            m_Preview.BackColor = Color.FromArgb(colorNew.R, colorNew.G, colorNew.B);
            if (AfterColorChangeEvent != null)
            {
                AfterColorChangeEvent(this, new ColorChangeEventArgs(this.Tag, colorNew));
            }
        }

        // 点预览色块用系统颜色框选 R、G、B，透明度不变
        private void Preview_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = colorNew;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Each box whose value changes runs Value_Changed, so the listener sees up to
                // three steps. Going from (255,10,20,30) to a picked (100,200,50) reports
                // (255,100,20,30), then (255,100,200,30), then (255,100,200,50). Alpha stays as it
                // was.
                m_Values[1].Value = dialog.Color.R;
                m_Values[2].Value = dialog.Color.G;
                m_Values[3].Value = dialog.Color.B;
            }
        }
    }
}
