/*
 * Modal bind dialog with two modes chosen by radio buttons: bind to a socket of another element,
 * or embed a model on a socket of this element. SetMode supplies the source element. That element
 * is used to reject self-binding and, in model mode, as the owner of the sockets. Both modes share
 * the target and socket fields. Switching mode or picking a new target clears them, and OK
 * validates only the field that belongs to the current mode, plus the socket.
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
    /// 绑定动作对话框：把元素绑定到另一元素的挂点上，或把一个模型镶嵌到本元素的挂点上
    /// （此时BindElementID为uint.MaxValue，BindMeshName为模型路径）。
    /// </summary>
    public class CreateActionBind : DevComponents.DotNetBar.Office2007Form
    {
        private Label labelElement = new Label();
        private RadioButton radioElement = new RadioButton();
        private RadioButton radioMesh = new RadioButton();
        private Button buttonTarget = new Button();
        private Label labelTarget = new Label();
        private Button buttonSocket = new Button();
        private Label labelSocket = new Label();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// Remains uint.MaxValue until SetMode is called. The self-binding check and the model-mode
        /// socket lookup both compare against this value.
        /// </summary>
        private uint m_uElementID = uint.MaxValue;
        private uint m_uBindElementID = uint.MaxValue;
        private string m_strBindMeshName = string.Empty;
        private string m_strSocketName = string.Empty;

        public CreateActionBind()
        {
            InitializeComponent();
        }

        public uint BindElementID
        {
            get { return m_uBindElementID; }
        }

        public string BindMeshName
        {
            get { return m_strBindMeshName; }
        }

        public string SocketName
        {
            get { return m_strSocketName; }
        }

        public EnumBindType BindType
        {
            get { return EnumBindType.BIND_SOCKET; }
        }

        /// <summary>
        /// Stores the source element ID and shows its name. SetMode should be called before the
        /// dialog is shown.
        /// </summary>
        public void SetMode(bool bAddMode, uint elementId, string strName)
        {
            m_uElementID = elementId;
            labelElement.Text = "绑定元素：" + strName;
        }

        private void buttonTarget_Click(object sender, EventArgs e)
        {
            if (radioElement.Checked)
            {
                // Unlike the camera dialog, cameras are valid targets here and NPCs are not.
                ObjSelectEditor editor = new ObjSelectEditor(new List<EnumObjectType> { EnumObjectType.MOT_ACTOR, EnumObjectType.MOT_PLAYER, EnumObjectType.MOT_CAMERA });
                if (!editor.bSelectSuccess)
                    return;
                // Binding an element to itself is rejected, and the current choice is kept.
                if (editor.SelectedElementID == m_uElementID)
                {
                    MessageBox.Show("目标跟源不能是同一个");
                    return;
                }
                KElement element = PlotDataManager.Instance.PlotData.GetElement(editor.SelectedElementID);
                m_uBindElementID = editor.SelectedElementID;
                m_strBindMeshName = string.Empty;
                labelTarget.Text = element == null ? string.Empty : element.MovieObject.Text;
            }
            else
            {
                // A null ResultResourceInfo leaves the current target and socket unchanged.
                ActionEditor editor = new ActionEditor(null, EnumPropertyType.EPT_Action_Bind_BindMeshName);
                if (editor.ResultResourceInfo == null)
                    return;
                // In model mode the element target is reset to uint.MaxValue, so callers can tell
                // the modes apart by BindElementID.
                m_uBindElementID = uint.MaxValue;
                m_strBindMeshName = editor.ResultResourceInfo.Path;
                labelTarget.Text = m_strBindMeshName;
            }
            // Any new target invalidates the socket name chosen for the old one.
            m_strSocketName = string.Empty;
            labelSocket.Text = string.Empty;
        }

        private void buttonSocket_Click(object sender, EventArgs e)
        {
            // 镶嵌模型时挂点在本元素上
            uint socketOwner = radioElement.Checked ? m_uBindElementID : m_uElementID;
            // In element mode with no target picked yet, the panel receives uint.MaxValue as the
            // owner.
            SocketSelectPanel panel = new SocketSelectPanel(socketOwner);
            if (panel.ShowDialog() == DialogResult.OK && panel.SocketName != string.Empty)
            {
                m_strSocketName = panel.SocketName;
                labelSocket.Text = m_strSocketName;
            }
        }

        /// <summary>
        /// Only radioElement is subscribed. Because the two radio buttons share a container,
        /// checking either one toggles radioElement, so this handler runs on every mode switch.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            m_uBindElementID = uint.MaxValue;
            m_strBindMeshName = string.Empty;
            m_strSocketName = string.Empty;
            labelTarget.Text = string.Empty;
            labelSocket.Text = string.Empty;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Each mode checks only its own field. For example, model mode with a model path and a
            // socket passes even though BindElementID is uint.MaxValue.
            bool bTarget = radioElement.Checked ? m_uBindElementID != uint.MaxValue : m_strBindMeshName != string.Empty;
            if (!bTarget || m_strSocketName == string.Empty)
            {
                MessageBox.Show("请选择绑定目标和挂点");
                return;
            }
            // Setting DialogResult closes the modal dialog. Callers read BindElementID,
            // BindMeshName and SocketName afterwards.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "绑定";
            ClientSize = new Size(320, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            labelElement.SetBounds(10, 10, 300, 20);
            radioElement.Text = "绑定到物件";
            radioElement.Checked = true;
            radioElement.SetBounds(10, 35, 110, 20);
            radioElement.CheckedChanged += radio_CheckedChanged;
            radioMesh.Text = "镶嵌模型";
            radioMesh.SetBounds(130, 35, 110, 20);
            buttonTarget.Text = "目标...";
            buttonTarget.SetBounds(10, 60, 80, 24);
            buttonTarget.Click += buttonTarget_Click;
            labelTarget.SetBounds(100, 64, 210, 20);
            buttonSocket.Text = "挂点...";
            buttonSocket.SetBounds(10, 92, 80, 24);
            buttonSocket.Click += buttonSocket_Click;
            labelSocket.SetBounds(100, 96, 210, 20);
            buttonOK.Text = "确定";
            buttonOK.SetBounds(150, 135, 75, 24);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(235, 135, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { labelElement, radioElement, radioMesh, buttonTarget, labelTarget, buttonSocket, labelSocket, buttonOK, buttonCancel });
        }
    }
}
