/*
 * Lets the user browse a model's facial animations in an embedded 3D preview, pick one and report
 * its ID. The constructor creates an empty scene and registers the hosted view window's panel as
 * its output window; Init then loads the model and fills the tree from a caller-supplied
 * ID-to-info dictionary, filtered by the search box. Selecting a node stores its ID in m_nAniId
 * and plays that animation with the speeds typed in the text boxes, while the slider and position
 * box seek within it. Closing releases the model and scene, and the handlers that test m_Model for
 * null do nothing afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEngineCLR;
using ResourcePack;

namespace MovieEditor.ResourceExplorer
{
    public partial class FaceAniBrower : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Passed as the last argument of AddOutputWindow when the preview panel is registered.
        /// </summary>
        const int MODELEDITOR = 2;
        /// <summary>
        /// Wrapper over the model loaded into the scene; it is set to null on closing, which is the
        /// state OnAniChange and SeekAni test before touching it.
        /// </summary>
        private KGModelCLR m_Model = new KGModelCLR();
        public event ResouceSelectEvent SelectEvent;
        /// <summary>
        /// Stays null when the constructor receives a null engine, and m_Scene then stays null too,
        /// so no model is ever loaded.
        /// </summary>
        KGEngineCLR m_3DEngine = null;
        KGSceneCLR m_Scene = null;
        ViewWindow m_ViewControl;

        long m_nModelHandle;
        /// <summary>
        /// ID of the most recently selected tree node; it stays 0 until a node is chosen, and is
        /// what SelectedAniID returns and OK reports.
        /// </summary>
        int m_nAniId;

        public int SelectedAniID
        {
            get
            {
                return m_nAniId;
            }
        }
        /// <summary>
        /// Keys are animation IDs; Init stores the caller's dictionary object itself rather than a
        /// copy.
        /// </summary>
        Dictionary<int, KFaceMotionInfo> m_FaceMotionInfo = new Dictionary<int, KFaceMotionInfo>();

        public FaceAniBrower(KGEngineCLR _3DEngine)
        {
            InitializeComponent();

            m_3DEngine = _3DEngine;

            if (m_3DEngine != null)
            {
                m_Scene = m_3DEngine.NewEmptyScene();
            }

            InitViewFrom();
        }

        string m_ModelPath = string.Empty;
        /// <summary>
        /// Needs to be called after construction: it swaps in the animation table, loads the model
        /// into the scene, then rebuilds the tree list.
        /// </summary>
        public void Init(string modelPath, Dictionary<int, KFaceMotionInfo> FaceMotionInfo)
        {
            m_FaceMotionInfo = FaceMotionInfo;

            OnChangeModel(modelPath);

            OnFillAniList();
        }

        private void InitViewFrom()
        {
            // TopLevel must be false before a Form can be added to another control's Controls
            // collection; the output window ID stays -1 when there is no scene.
            m_ViewControl = new ViewWindow(m_Scene);

            m_ViewControl.TopLevel = false;
            this.panelEx_View.Controls.Add(m_ViewControl);
            m_ViewControl.Show();
            m_ViewControl.Dock = DockStyle.Fill;

            int nOutputWndID = -1;
            if (m_Scene != null)
                nOutputWndID = m_Scene.AddOutputWindow("", (int)m_ViewControl.PanelView.Handle, MODELEDITOR);

            m_ViewControl.OutputWindowID = nOutputWndID;
            m_ViewControl.SizeChanged += new EventHandler(this.ViewSizeChanged);
        }

        /// <summary>
        /// Forwards view resizes to the scene so its rendering follows the panel size.
        /// </summary>
        public void ViewSizeChanged(object sender, EventArgs e)
        {
            if ((!(m_Scene == null)))
            {
                m_Scene.OnResizeWindow();
            }
        }

        /// <summary>
        /// Returns without loading when there is no scene; otherwise the scene's model handle is
        /// attached to m_Model so later play and seek calls act on this model.
        /// </summary>
        private void OnChangeModel(string modelPath)
        {
            if (m_Scene == null)
            {
                return;
            }
            
            m_nModelHandle = m_Scene.LoadModel(modelPath, 0);
            m_Model.AttachModel(m_nModelHandle);

            m_Scene.ExecAction(1001, 0, 0, 0);

            m_ModelPath = modelPath;
        }

        /// <summary>
        /// Releases the model before the scene and nulls both, so later events reaching OnAniChange
        /// or SeekAni return early instead of using released objects.
        /// </summary>
        void AniBrower_FormClosing(object sender, FormClosingEventArgs e)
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
        /// Falls back to 1.0 when the text does not parse, so "abc" gives 1.0 while "2.5" gives
        /// 2.5; parsing follows the current culture.
        /// </summary>
        float GetAniSpeed()
        {
            try
            {
                float fSpeed = 1.0f;
                fSpeed = float.Parse(textBox_AniSpeed.Text);
                return fSpeed;
            }
            catch
            {
                return 1.0f;
            }
        }

        /// <summary>
        /// Same pattern as GetAniSpeed but falls back to 0, meaning no floor movement.
        /// </summary>
        float GetMovieSpeed()
        {
            try
            {
                float fSpeed = 0.0f;
                fSpeed = float.Parse(textBox_MoveSpeed.Text);
                return fSpeed;
            }
            catch
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// Returns null for an ID not in the table, which callers treat as "nothing to play".
        /// </summary>
        private KFaceMotionInfo GetFaceMotionInfo(int nFaceAniID)
        {
            if (m_FaceMotionInfo.ContainsKey(nFaceAniID))
                return m_FaceMotionInfo[nFaceAniID];

            return null;
        }

        /// <summary>
        /// Looks up the info, asks the model for the animation file behind its Suffix, measures its
        /// length, then plays it from position 0 at the typed speed and sets the floor slip speed.
        /// The slider range becomes 0 to the length truncated, e.g. 1234.7 gives a maximum of 1234.
        /// Any exception stops the method silently, leaving the steps already done in effect.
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

                fAniSpeed = GetAniSpeed();
                fMoveSpeed = GetMovieSpeed();

                m_Model.PlayFaceAnimationByMotionType(kInfo.Suffix, 0, fAniSpeed, 0);
                m_Scene.SetFloorSlipSpeed(fMoveSpeed);

                slider_AniPos.Minimum = 0;
                slider_AniPos.Maximum = (int)nLength;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// An empty FileName after the dialog means nothing was chosen, so the floor texture is
        /// left as it is.
        /// </summary>
        private void button_SelectGroundTex_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Texture (*.TGA)|*.tga|(*.BMP)|*.bmp|(*.JPG)|*.jpg|(*.DDS)|*.dds";
            openFileDialog1.Multiselect = false;
            openFileDialog1.InitialDirectory = "";
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();

            if (openFileDialog1.FileName == "")
                return;

            if (m_Scene != null)
                m_Scene.SetFloorTexture(openFileDialog1.FileName);
        }

        /// <summary>
        /// Case-insensitive containment test; an empty search text matches every name, so a blank
        /// box lists all animations.
        /// </summary>
        private bool IsSubString(string text, string CurString)
        {
            bool bResult = false;
            if (-1 != CurString.IndexOf(text, System.StringComparison.CurrentCultureIgnoreCase))
            {
                bResult = true;
            }
            return bResult;
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            OnFillAniList();
        }

        /// <summary>
        /// Rebuilds the tree from scratch in dictionary enumeration order; each node's Tag holds
        /// its KFaceMotionInfo, which AfterNodeSelect reads back.
        /// </summary>
        private void OnFillAniList()
        {
            this.advTree_Ani.Nodes.Clear();

            if (m_FaceMotionInfo == null)
                return;

            foreach (var kInfo in m_FaceMotionInfo)
            {
                if (!IsSubString(textBox_Search.Text, kInfo.Value.Name))
                    continue;
                DevComponents.AdvTree.Node cNode = new DevComponents.AdvTree.Node();
                cNode.FullRowBackground = true;
                cNode.Text = kInfo.Value.Name;
                cNode.Name = kInfo.Value.Name;
                cNode.Tag = kInfo.Value;
                advTree_Ani.Nodes.Add(cNode);
            }
        }

        /// <summary>
        /// Enter replays the current animation so a new speed takes effect.
        /// </summary>
        private void textBox_AniSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnAniChange(m_nAniId);
            }
        }

        private void textBox_MoveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnAniChange(m_nAniId);
            }
        }

        /// <summary>
        /// Subscribers get the selected ID together with this form's Tag, which lets a caller tell
        /// apart which request the result answers.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (SelectEvent != null)
            {
                ResourceSelectEventArgs eventArgs = new ResourceSelectEventArgs(m_nAniId, this.Tag);
                SelectEvent(this, eventArgs);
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
        /// The button images follow imageList order: 0 normal, 1 pressed, 2 hover; each button's
        /// mouse handlers switch between them.
        /// </summary>
        private void button_SelectGroundTex_MouseDown(object sender, MouseEventArgs e)
        {
            this.button_SelectGroundTex.ImageIndex = 1;
        }

        private void button_SelectGroundTex_MouseMove(object sender, MouseEventArgs e)
        {
            this.button_SelectGroundTex.ImageIndex = 2;
        }

        private void button_SelectGroundTex_MouseLeave(object sender, EventArgs e)
        {
            this.button_SelectGroundTex.ImageIndex = 0;
        }

        private void button_OK_MouseLeave(object sender, EventArgs e)
        {
            this.button_OK.ImageIndex = 0;
        }

        private void button_OK_MouseDown(object sender, MouseEventArgs e)
        {
            this.button_OK.ImageIndex = 1;
        }

        private void button_OK_MouseMove(object sender, MouseEventArgs e)
        {
            this.button_OK.ImageIndex = 2;
        }

        private void button_Cancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.button_Cancel.ImageIndex = 1;
        }

        private void button_Cancel_MouseLeave(object sender, EventArgs e)
        {
            this.button_Cancel.ImageIndex = 0;
        }

        private void button_Cancel_MouseMove(object sender, MouseEventArgs e)
        {
            this.button_Cancel.ImageIndex = 2;
        }

        private void button_Search_MouseDown(object sender, MouseEventArgs e)
        {
            this.button_Search.ImageIndex = 1;
        }

        private void button_Search_MouseLeave(object sender, EventArgs e)
        {
            this.button_Search.ImageIndex = 0;
        }

        private void button_Search_MouseMove(object sender, MouseEventArgs e)
        {
            this.button_Search.ImageIndex = 2;
        }

        /// <summary>
        /// Also runs when textBoxX_AniPos_KeyDown assigns the slider value, which then seeks a
        /// second time and rewrites the position box.
        /// </summary>
        private void slider_AniPos_ValueChanged(object sender, EventArgs e)
        {
            SeekAni(slider_AniPos.Value);

            textBoxX_AniPos.Text = slider_AniPos.Value.ToString();
        }

        /// <summary>
        /// Restarts the selected animation at nPos at speed 1.0, ignoring the speed box, then
        /// pauses the face model through a temporary wrapper so the preview holds that frame. A
        /// face handle of 0 skips the pause.
        /// </summary>
        private void SeekAni(int nPos)
        {
            if (m_Model == null)
                return;

            KFaceMotionInfo kInfo = GetFaceMotionInfo(m_nAniId);
            if (kInfo == null)
                return;

            m_Model.PlayFaceAnimationByMotionType(kInfo.Suffix, 0, 1.0f, nPos);

            long nFaceHandle = m_Model.GetFaceModelHandle();
            if (nFaceHandle != 0)
            {
                KGModelCLR kFaceModel = new KGModelCLR();
                kFaceModel.AttachModel(nFaceHandle);
                kFaceModel.PauseAnimation();
                kFaceModel.ReleaseModel();
            }
        }

        private void textBoxX_AniPos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Non-numeric text makes int.Parse throw, and the catch drops the keypress
                    // without changing anything.
                    int nPos = int.Parse(textBoxX_AniPos.Text);
                    SeekAni(nPos);

                    slider_AniPos.Value = nPos;
                }
                catch
                {
                    return;
                }

            }
        }

        /// <summary>
        /// The ID is stored before OnAniChange so that later seeks, speed edits and OK act on this
        /// selection.
        /// </summary>
        private void advTree_Ani_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            if (advTree_Ani.SelectedNode == null)
                return;

            var kInfo = advTree_Ani.SelectedNode.Tag as KFaceMotionInfo;
            m_nAniId = kInfo.ID;
            OnAniChange(kInfo.ID);
        }

        /// <summary>
        /// Refilters the list on every keystroke; the hidden search button does the same.
        /// </summary>
        private void textBox_Search_TextChanged(object sender, EventArgs e)
        {
            OnFillAniList();
        }
    }
}
