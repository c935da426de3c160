/*
 * Modal dialog that asks for an element to follow and a distance to keep. The target button opens
 * an ObjSelectEditor limited to actors, players, NPCs and cameras. OK is refused until a target
 * has been picked, and the distance allows one decimal from 0 to 100000, starting at 100.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;

namespace MovieEditor2005
{
    /// <summary>
    /// 跟随脚本参数：被跟随的元素和保持的距离。
    /// </summary>
    public class FollowForm : DevComponents.DotNetBar.Office2007Form
    {
        private Button buttonTarget = new Button();
        private Label labelTarget = new Label();
        private Label labelDistance = new Label();
        private NumericUpDown numericDistance = new NumericUpDown();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// uint.MaxValue means nothing has been picked yet; buttonOK_Click checks for it.
        /// </summary>
        private uint m_uSelectElementId = uint.MaxValue;

        public FollowForm()
        {
            InitializeComponent();
        }

        public uint SelectElenemtId
        {
            get { return m_uSelectElementId; }
        }

        public float KeepDistance
        {
            get { return (float)numericDistance.Value; }
        }

        private void buttonTarget_Click(object sender, EventArgs e)
        {
            ObjSelectEditor editor = new ObjSelectEditor(new List<EnumObjectType> { EnumObjectType.MOT_ACTOR, EnumObjectType.MOT_PLAYER, EnumObjectType.MOT_NPC, EnumObjectType.MOT_CAMERA });
            // An unsuccessful pick keeps the earlier target and label.
            if (!editor.bSelectSuccess)
                return;
            KElement element = PlotDataManager.Instance.PlotData.GetElement(editor.SelectedElementID);
            m_uSelectElementId = editor.SelectedElementID;
            // The id is kept even when no element is found for it, which leaves the label empty.
            labelTarget.Text = element == null ? string.Empty : element.MovieObject.Text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_uSelectElementId == uint.MaxValue)
            {
                MessageBox.Show("请选择跟随的物件");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "跟随";
            ClientSize = new Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            buttonTarget.Text = "跟随...";
            buttonTarget.SetBounds(10, 10, 80, 24);
            buttonTarget.Click += buttonTarget_Click;
            labelTarget.SetBounds(100, 14, 190, 20);
            labelDistance.Text = "保持距离";
            labelDistance.SetBounds(10, 46, 80, 20);
            numericDistance.DecimalPlaces = 1;
            numericDistance.Maximum = 100000;
            numericDistance.Value = 100;
            numericDistance.SetBounds(100, 44, 100, 24);
            buttonOK.Text = "确定";
            buttonOK.SetBounds(130, 78, 75, 24);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(215, 78, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { buttonTarget, labelTarget, labelDistance, numericDistance, buttonOK, buttonCancel });
        }
    }
}
