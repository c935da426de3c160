/*
 * Shows a dialog for previewing one model's facial motions. The constructor creates an empty scene
 * from the given engine and hosts a ViewWindow inside panelEx_View as that scene's output. Init
 * then loads the model into the scene and lists the given KFaceMotionInfo entries in the tree.
 * Picking a node stores its ID in m_nAniId and plays that motion at the speeds typed in the two
 * text boxes, sizing the slider to the motion's length. The slider and position box later seek
 * within that same motion. OK raises SelectEvent with the stored ID, and closing the form releases
 * the model and the scene.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MovieEngineCLR;
using ResourcePack;
using ResourcePackMaker;

namespace MovieEditor.ResourceExplorer
{
    public partial class FaceAniBrower : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Passed as the last argument of AddOutputWindow when the view is registered with the
        /// scene.
        /// </summary>
        const int MODELEDITOR = 2;

        private KGEngineCLR m_3DEngine;
        /// <summary>
        /// Attached to each handle that LoadModel returns. It is set to null on close, and
        /// OnAniChange and SeekAni check for that before using it.
        /// </summary>
        private KGModelCLR m_Model = new KGModelCLR();
        private KGSceneCLR m_Scene;
        private ViewWindow m_ViewControl;
        private long m_nModelHandle;
        /// <summary>
        /// ID of the last node picked in the tree, and 0 until one is picked. The speed boxes and
        /// the seek controls replay or seek this ID, and they do nothing if the dictionary has no
        /// entry for it. OK reports it as it stands.
        /// </summary>
        private int m_nAniId;

        /// <summary>
        /// Init stores the caller's dictionary reference itself, so entries the caller adds later
        /// appear the next time the list is rebuilt.
        /// </summary>
        private Dictionary<int, KFaceMotionInfo> m_FaceMotionInfo = new Dictionary<int, KFaceMotionInfo>();
        private string m_ModelPath = String.Empty;

        /// <summary>
        /// Raised only by the OK button, and only when a handler is attached.
        /// </summary>
        public event ResouceSelectEvent SelectEvent;

        public int SelectedAniID
        {
            get { return m_nAniId; }
        }

        /// <summary>
        /// The engine may be null. In that case no scene or view window is created, the preview
        /// panel stays empty, and OnChangeModel skips model loading.
        /// </summary>
        public FaceAniBrower(KGEngineCLR _3DEngine)
        {
            InitializeComponent();
            m_3DEngine = _3DEngine;

            if (m_3DEngine != null)
            {
                m_Scene = m_3DEngine.NewEmptyScene();
            }

            if (m_Scene != null)
            {
                InitViewFrom();
            }
        }

        /// <summary>
        /// Loads the model first and then builds the list. No motion is selected here, so nothing
        /// plays until the user picks a node.
        /// </summary>
        public void Init(string modelPath, Dictionary<int, KFaceMotionInfo> FaceMotionInfo)
        {
            m_FaceMotionInfo = FaceMotionInfo;

            OnChangeModel(modelPath);
            OnFillAniList();
        }

        private void InitViewFrom()
        {
            m_ViewControl = new ViewWindow(m_Scene);
            // A Form can only be added to another control's Controls collection once TopLevel is
            // false, so this line must come before the Add call.
            m_ViewControl.TopLevel = false;
            panelEx_View.Controls.Add(m_ViewControl);
            m_ViewControl.Show();
            m_ViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            long lOutputWindowID = -1;
            // The scene draws into the handle of the window's inner panel. The returned ID is
            // stored on the window so the window can refer to its output later.
            lOutputWindowID = m_Scene.AddOutputWindow("", (long)m_ViewControl.PanelView.Handle, MODELEDITOR);
            m_ViewControl.OutputWindowID = lOutputWindowID;
            m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);
        }

        /// <summary>
        /// Forwards each size change of the hosted window to the scene so the render output follows
        /// the panel.
        /// </summary>
        public void ViewSizeChanged(object sender, EventArgs e)
        {
            if (m_Scene != null)
            {
                m_Scene.OnResizeWindow();
            }
        }

        private void OnChangeModel(string modelPath)
        {
            if (m_Scene == null)
            {
                return;
            }

            // Loads the model into the scene and binds m_Model to the returned handle. The path is
            // recorded only after these calls.
            m_nModelHandle = m_Scene.LoadModel(modelPath, 0);
            m_Model.AttachModel(m_nModelHandle);
            m_Scene.ExecAction(1001, 0, 0, 0);

            m_ModelPath = modelPath;
        }



        /// <summary>
        /// Releases the model before the scene. Nulling both fields makes the playback handlers
        /// return early if they run after closing.
        /// </summary>
        private void AniBrower_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Model != null)
            {
                m_Model.ReleaseModel();
                m_Model = null;
            }

            if (m_Scene != null)
            {
                m_Scene.ReleaseScene();
                m_Scene = null;
            }
        }

        /// <summary>
        /// Returns 1.0 when the box text does not parse. For example, "abc" gives 1.0 and "2" gives
        /// 2.0.
        /// </summary>
        private float GetAniSpeed()
        {
            try
            {
                return float.Parse(textBox_AniSpeed.Text);
            }
            catch
            {
                return 1.0f;
            }
        }

        /// <summary>
        /// Falls back to 0 when the box text does not parse; that value goes to SetFloorSlipSpeed.
        /// </summary>
        private float GetMovieSpeed()
        {
            try
            {
                return float.Parse(textBox_MoveSpeed.Text);
            }
            catch
            {
                return 0f;
            }
        }

        /// <summary>
        /// Returns null for an ID that is not in the dictionary, and callers stop on null.
        /// </summary>
        private KFaceMotionInfo GetFaceMotionInfo(int nFaceAniID)
        {
            if (m_FaceMotionInfo.ContainsKey(nFaceAniID))
            {
                return m_FaceMotionInfo[nFaceAniID];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the motion, resolves its file path from its Suffix, reads the length and updates
        /// both labels. It then plays the motion, applies the floor slip speed and sets the slider
        /// range. Any exception ends the update quietly, so later steps may not run.
        /// </summary>
        private void OnAniChange(int nAniId)
        {
            try
            {
                if (m_Model == null)
                    return;

                float fAniSpeed = 1.0f;
                float fMoveSpeed = 0.0f;
                KFaceMotionInfo kInfo = GetFaceMotionInfo(nAniId);
                if (kInfo == null)
                    return;

                string strAniPath = string.Empty;
                m_Model.GetFaceAnimation(kInfo.Suffix, ref strAniPath);

                KHelperFunctionCLR helperFun = new KHelperFunctionCLR();

                float nLength = 0;
                nLength = helperFun.GetAniLength(strAniPath);
                label_AniName.Text = kInfo.Name;
                label_AniLength.Text = nLength.ToString();

                fAniSpeed = GetAniSpeed();
                fMoveSpeed = GetMovieSpeed();

                // Always starts from position 0 at the speed read from the box.
                m_Model.PlayFaceAnimationByMotionType(kInfo.Suffix, 0, fAniSpeed, 0);
                m_Scene.SetFloorSlipSpeed(fMoveSpeed);

                slider_AniPos.Minimum = 0;
                // The length is truncated to an integer for the slider range. For example, a
                // length of 1234.7 gives a range of 0 to 1234.
                slider_AniPos.Maximum = (int)nLength;
            }
            catch
            {
                return;
            }
        }

        private void button_SelectGroundTex_Click(object sender, EventArgs e)
        {
            // The filter offers four file types, and the chosen file is applied as the floor
            // texture.
            openFileDialog1.Filter = "Texture (*.TGA)|*.tga|(*.BMP)|*.bmp|(*.JPG)|*.jpg|(*.DDS)|*.dds";
            openFileDialog1.Multiselect = false;
            openFileDialog1.InitialDirectory = "";
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();

            // FileName was cleared before the dialog opened, so it is still empty if the user
            // cancels, and the texture stays unchanged.
            if (openFileDialog1.FileName == "")
            {
                return;
            }

            if (m_Scene != null)
            {
                m_Scene.SetFloorTexture(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Returns true if text appears anywhere in CurString, ignoring case under the current
        /// culture. For example, "smi" in "Smile" is true. IsPassKeyWord passes the search text
        /// first.
        /// </summary>
        private bool IsSubString(string text, string CurString)
        {
            bool bIsSub = false;

            if (CurString.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                bIsSub = true;
            }

            return bIsSub;
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            OnFillAniList();
        }

        /// <summary>
        /// Both sides are trimmed and lowered before comparing; an empty search box lets every
        /// name through, otherwise the name must contain the search text.
        /// </summary>
        private bool IsPassKeyWord(string strKey)
        {
            string strToCheck = textBox_Search.Text.Trim().ToLower();
            strKey = strKey.Trim().ToLower();

            return ((strToCheck == "") || IsSubString(strToCheck, strKey));
        }

        /// <summary>
        /// Rebuilds the tree from scratch on each call, following the dictionary's enumeration
        /// order. Each node's Tag holds its KFaceMotionInfo, which AfterNodeSelect reads back.
        /// m_nAniId keeps its value across a rebuild.
        /// </summary>
        private void OnFillAniList()
        {
            advTree_Ani.Nodes.Clear();

            if (m_FaceMotionInfo == null)
            {
                return;
            }

            foreach (KeyValuePair<int, KFaceMotionInfo> FaceMotionInfoPair in m_FaceMotionInfo)
            {
                if (IsPassKeyWord(FaceMotionInfoPair.Value.Name))
                {
                    Node node = new Node();
                    node.FullRowBackground = true;
                    node.Text = FaceMotionInfoPair.Value.Name;
                    node.Name = FaceMotionInfoPair.Value.Name;
                    node.Tag = FaceMotionInfoPair.Value;

                    advTree_Ani.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Pressing Enter replays the current motion so the new speed takes effect.
        /// </summary>
        private void textBox_AniSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnAniChange(m_nAniId);
            }
        }

        /// <summary>
        /// Pressing Enter replays the current motion so the new floor slip speed is applied.
        /// </summary>
        private void textBox_MoveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnAniChange(m_nAniId);
            }
        }

        /// <summary>
        /// The form's Tag is passed through unchanged with the chosen ID.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (SelectEvent != null)
            {
                ResourceSelectEventArgs res = new ResourceSelectEventArgs(m_nAniId, this.Tag);
                SelectEvent(this, res);
            }
	
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// ImageIndex 0, 1 and 2 mean normal, pressed and hover, matching the key order of the
        /// button image lists. The handlers below follow the same scheme.
        /// </summary>
        private void button_SelectGroundTex_MouseDown(object sender, MouseEventArgs e)
        {
            button_SelectGroundTex.ImageIndex = 1;
        }

        private void button_SelectGroundTex_MouseMove(object sender, MouseEventArgs e)
        {
            button_SelectGroundTex.ImageIndex = 2;
        }

        private void button_SelectGroundTex_MouseLeave(object sender, EventArgs e)
        {
            button_SelectGroundTex.ImageIndex = 0;
        }

        private void button_OK_MouseLeave(object sender, EventArgs e)
        {
            button_OK.ImageIndex = 0;
        }

        private void button_OK_MouseDown(object sender, MouseEventArgs e)
        {
            button_OK.ImageIndex = 1;
        }

        private void button_OK_MouseMove(object sender, MouseEventArgs e)
        {
            button_OK.ImageIndex = 2;
        }
        private void button_Cancel_MouseDown(object sender, MouseEventArgs e)
        {
            button_Cancel.ImageIndex = 1;
        }

        private void button_Cancel_MouseLeave(object sender, EventArgs e)
        {
            button_Cancel.ImageIndex = 0;
        }

        private void button_Cancel_MouseMove(object sender, MouseEventArgs e)
        {
            button_Cancel.ImageIndex = 2;
        }

        private void button_Search_MouseDown(object sender, MouseEventArgs e)
        {
            button_Search.ImageIndex = 1;
        }

        private void button_Search_MouseLeave(object sender, EventArgs e)
        {
            button_Search.ImageIndex = 0;
        }

        private void button_Search_MouseMove(object sender, MouseEventArgs e)
        {
            button_Search.ImageIndex = 2;
        }

        /// <summary>
        /// Seeks first and then shows the slider value in the position box.
        /// </summary>
        private void slider_AniPos_ValueChanged(object sender, EventArgs e)
        {
            SeekAni(slider_AniPos.Value);
            textBoxX_AniPos.Text = slider_AniPos.Value.ToString();
        }

        private void SeekAni(int nPos)
        {
            if (m_Model == null)
            {
                return;
            }

            KFaceMotionInfo kFaceMotion = GetFaceMotionInfo(m_nAniId);
            if (kFaceMotion == null)
            {
                return;
            }

            // Plays from nPos at speed 1. The face model is then paused so the preview holds that
            // position instead of running on.
            m_Model.PlayFaceAnimationByMotionType(kFaceMotion.Suffix, 0, 1, nPos);

            //拿到脸部模型，暂停动作
            long FaceModelHandle = m_Model.GetFaceModelHandle();
            if (FaceModelHandle != 0)
            {
                // A temporary wrapper is attached only to pause the face model and is released
                // right after.
                KGModelCLR FaceModel = new KGModelCLR();
                FaceModel.AttachModel(FaceModelHandle);
                FaceModel.PauseAnimation();
                FaceModel.ReleaseModel();
            }
        }

        /// <summary>
        /// Text that does not parse is ignored. Setting the slider raises ValueChanged, so a valid
        /// entry seeks a second time and rewrites the box with the same number.
        /// </summary>
        private void textBoxX_AniPos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    int nPos = int.Parse(textBoxX_AniPos.Text);
                    SeekAni(nPos);
                    slider_AniPos.Value = nPos;
                }
                catch
                {
                }
            }
        }

        private void advTree_Ani_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (advTree_Ani.SelectedNode == null)
            {
                return;
            }

            KFaceMotionInfo kFaceMotionInfo = (advTree_Ani.SelectedNode.Tag as KFaceMotionInfo);
            // The ID is stored before playback so later seeks and speed changes target this
            // motion.
            m_nAniId = kFaceMotionInfo.ID;
            OnAniChange(kFaceMotionInfo.ID);
        }

        /// <summary>
        /// The list is rebuilt on every change of the search text, so it filters as the user types.
        /// </summary>
        private void textBox_Search_TextChanged(object sender, EventArgs e)
        {
            OnFillAniList();
        }
    }
}
