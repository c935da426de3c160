/*
 * Modal dialog that collects a camera binding. The target button opens an object picker limited to
 * actors, players and NPCs. The socket button lists the sockets of the chosen target. OK sets
 * DialogResult.OK only when both a target and a socket are set. BindType is always BIND_SOCKET.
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
    /// 摄像机绑定对话框：选择目标元素、其挂点和绑定方式（位置 / 位置和朝向）。
    /// </summary>
    public class CameraBindForm : DevComponents.DotNetBar.Office2007Form
    {
        private Button buttonTarget = new Button();
        private Label labelTarget = new Label();
        private Button buttonSocket = new Button();
        private Label labelSocket = new Label();
        private ComboBox comboCameraType = new ComboBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// uint.MaxValue means no target has been chosen. OK checks for this value.
        /// </summary>
        private uint m_uBindElementID = uint.MaxValue;
        private string m_strSocketName = string.Empty;

        public CameraBindForm()
        {
            InitializeComponent();
        }

        public uint BindElementID
        {
            get { return m_uBindElementID; }
        }

        public string SocketName
        {
            get { return m_strSocketName; }
        }

        public EnumBindType BindType
        {
            get { return EnumBindType.BIND_SOCKET; }
        }

        public EnumBindCameraType BindCameraType
        {
            // The combo is filled with Enum.GetNames in declaration order. The cast therefore
            // matches the chosen name only while the enum's values run 0, 1, 2 and so on in that
            // order.
            get { return (EnumBindCameraType)comboCameraType.SelectedIndex; }
        }

        private void buttonTarget_Click(object sender, EventArgs e)
        {
            ObjSelectEditor editor = new ObjSelectEditor(new List<EnumObjectType> { EnumObjectType.MOT_ACTOR, EnumObjectType.MOT_PLAYER, EnumObjectType.MOT_NPC });
            // A cancelled or failed pick leaves the earlier target and socket unchanged.
            if (!editor.bSelectSuccess)
                return;
            KElement element = PlotDataManager.Instance.PlotData.GetElement(editor.SelectedElementID);
            m_uBindElementID = editor.SelectedElementID;
            // If the element is not found, the ID is still stored but the label stays blank.
            labelTarget.Text = element == null ? string.Empty : element.MovieObject.Text;
            // The socket is cleared because the old socket name belonged to the previous target.
            m_strSocketName = string.Empty;
            labelSocket.Text = string.Empty;
        }

        private void buttonSocket_Click(object sender, EventArgs e)
        {
            SocketSelectPanel panel = new SocketSelectPanel(m_uBindElementID);
            // Cancelling, or confirming with an empty name, keeps the previous socket.
            if (panel.ShowDialog() == DialogResult.OK && panel.SocketName != string.Empty)
            {
                m_strSocketName = panel.SocketName;
                labelSocket.Text = m_strSocketName;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_uBindElementID == uint.MaxValue || m_strSocketName == string.Empty)
            {
                MessageBox.Show("请选择绑定目标和挂点");
                return;
            }
            // Setting DialogResult closes the dialog when it is shown modally. Without a target or
            // socket, the dialog stays open.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "摄像机绑定";
            ClientSize = new Size(320, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            buttonTarget.Text = "目标...";
            buttonTarget.SetBounds(10, 10, 80, 24);
            buttonTarget.Click += buttonTarget_Click;
            labelTarget.SetBounds(100, 14, 210, 20);
            buttonSocket.Text = "挂点...";
            buttonSocket.SetBounds(10, 42, 80, 24);
            buttonSocket.Click += buttonSocket_Click;
            labelSocket.SetBounds(100, 46, 210, 20);
            comboCameraType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboCameraType.Items.AddRange(Enum.GetNames(typeof(EnumBindCameraType)));
            comboCameraType.SelectedIndex = 0;
            comboCameraType.SetBounds(10, 76, 200, 24);
            buttonOK.Text = "确定";
            buttonOK.SetBounds(150, 115, 75, 24);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(235, 115, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { buttonTarget, labelTarget, buttonSocket, labelSocket, comboCameraType, buttonOK, buttonCancel });
        }
    }
}
