/*
 * Modal dialog whose public properties the caller reads after it closes with OK. The start frame
 * defaults to the current time shaft clamped at 0, and the end frame to start plus 100. Both
 * export buttons share one handler, which checks the length and records which button closed the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    /// <summary>
    /// 由路径生成动作：起始帧、长度（VisableEndFrame 时可填结束帧）、名字（空则由调用者起名）、
    /// 轨迹用途（只有摄像机可选）；“到场景”加到物件上，“到文件”写成 .action。
    /// </summary>
    public class ExportActionForm : DevComponents.DotNetBar.Office2007Form
    {
        private Label labelName = new Label();
        private TextBox textName = new TextBox();
        private Label labelStart = new Label();
        private NumericUpDown numericStart = new NumericUpDown();
        private Label labelEnd = new Label();
        private NumericUpDown numericEnd = new NumericUpDown();
        private Label labelUsage = new Label();
        private ComboBox comboUsage = new ComboBox();
        private Button buttonScene = new Button();
        private Button buttonFile = new Button();
        private Button buttonCancel = new Button();

        private bool m_bExportToScene = true;

        public ExportActionForm()
        {
            InitializeComponent();
            numericStart.Value = Math.Max(0, PlotDataManager.Instance.TimeShaft);
            numericEnd.Value = numericStart.Value + 100;
        }

        public bool VisableEndFrame
        {
            get { return numericEnd.Visible; }
            set { numericEnd.Visible = labelEnd.Visible = value; }
        }

        public bool IsObjectCamera
        {
            get { return comboUsage.Enabled; }
            set
            {
                comboUsage.Enabled = value;
                // The combo items come from Enum.GetNames, so a combo position is taken to equal
                // the EnumTrackUsage value; TrackUsage relies on the same match.
                comboUsage.SelectedIndex = value ? (int)EnumTrackUsage.摄像机轨迹 : (int)EnumTrackUsage.物件轨迹;
            }
        }

        public bool IsExporToScene
        {
            get { return m_bExportToScene; }
        }

        public int StartFrame
        {
            get { return (int)numericStart.Value; }
        }

        public int ActionLength
        {
            // End minus start: 20 and 120 give 100. With the end field hidden, the length still
            // uses that field's value, which starts at start plus 100.
            get { return (int)(numericEnd.Value - numericStart.Value); }
        }

        public string ActionName
        {
            get { return textName.Text.Trim(); }
        }

        public EnumTrackUsage TrackUsage
        {
            get { return (EnumTrackUsage)comboUsage.SelectedIndex; }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (ActionLength <= 0)
            {
                MessageBox.Show("结束帧必须大于起始帧");
                return;
            }
            // The sender tells the two export buttons apart. Setting DialogResult closes the modal
            // form, while the early return above keeps it open for correction.
            m_bExportToScene = sender == buttonScene;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "生成动作";
            ClientSize = new Size(300, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            labelName.Text = "名字";
            labelName.SetBounds(10, 12, 70, 20);
            textName.SetBounds(90, 10, 200, 24);
            labelStart.Text = "起始帧";
            labelStart.SetBounds(10, 42, 70, 20);
            numericStart.Maximum = 1000000;
            numericStart.SetBounds(90, 40, 90, 24);
            labelEnd.Text = "结束帧";
            labelEnd.SetBounds(10, 72, 70, 20);
            numericEnd.Maximum = 1000000;
            numericEnd.SetBounds(90, 70, 90, 24);
            labelUsage.Text = "轨迹用途";
            labelUsage.SetBounds(10, 102, 70, 20);
            comboUsage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboUsage.Items.AddRange(Enum.GetNames(typeof(EnumTrackUsage)));
            comboUsage.SelectedIndex = 0;
            comboUsage.Enabled = false;
            comboUsage.SetBounds(90, 100, 200, 24);
            buttonScene.Text = "到场景";
            buttonScene.SetBounds(50, 136, 75, 24);
            buttonScene.Click += buttonExport_Click;
            buttonFile.Text = "到文件";
            buttonFile.SetBounds(132, 136, 75, 24);
            buttonFile.Click += buttonExport_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(215, 136, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { labelName, textName, labelStart, numericStart, labelEnd, numericEnd, labelUsage, comboUsage, buttonScene, buttonFile, buttonCancel });
        }
    }
}
