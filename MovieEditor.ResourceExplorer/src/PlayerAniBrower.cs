/*
 * Previews a model's animations in an embedded 3D view and lets the user pick one. The constructor
 * makes an empty scene from the engine and hosts a ViewWindow as its render target; Init then
 * loads the model and fills the tree from the caller's id-to-name map. Selecting a tree node
 * stores its id in m_nAniId and plays it through OnAniChange, which reads the speed boxes and
 * sizes the position slider, while the slider and position box seek by replaying at a position and
 * pausing. OK raises SelectEvent with the stored id before closing, and closing releases the model
 * and scene, after which the handlers that test m_Model return early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor.ResourceFile;
using MovieEngineCLR;
using DevComponents.AdvTree;
using System.Diagnostics;

namespace MovieEditor.ResourceExplorer
{
    public partial class PlayerAniBrower : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Passed as the last argument of AddOutputWindow in InitViewFrom.
        /// </summary>
        const int MODELEDITOR = 2;
        private KGEngineCLR m_3DEngine;
        private KGSceneCLR m_Scene;
        private ViewWindow m_ViewControl;
        /// <summary>
        /// Handle returned by LoadModel; it is attached to m_Model so the model can be driven
        /// through that wrapper.
        /// </summary>
        private long m_nModelHandle;
        /// <summary>
        /// Created up front so OnChangeModel can attach to it; it is set to null on close, which is
        /// the condition OnAniChange and SeekAni test.
        /// </summary>
        private KGModelCLR m_Model = new KGModelCLR();
        /// <summary>
        /// Both maps are keyed by animation id: this one gives the display name shown in the tree,
        /// m_mapAniPath gives the file path handed to the engine.
        /// </summary>
        private Dictionary<int, string> m_mapAni;
        private Dictionary<int, string> m_mapAniPath;
        private string m_ModelPath = string.Empty;
        private bool m_bFace;
        public event ResouceSelectEvent SelectEvent;

        /// <summary>
        /// Id of the last selected tree node; it stays 0 until a node is selected, and that is the
        /// value OK reports.
        /// </summary>
        private int m_nAniId;

        public int SelectedAniID { get { return m_nAniId; }}

        /// <summary>
        /// With a null engine no scene or view is created, and the methods that check m_Scene or
        /// m_Model then do nothing.
        /// </summary>
        public PlayerAniBrower(KGEngineCLR _3DEngine)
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

        public bool IsFace
        {
            set { m_bFace = value; } 
            get { return m_bFace; } 
        }

        /// <summary>
        /// Keeps references to the caller's dictionaries, then loads the model before filling the
        /// list, so a selection can play at once.
        /// </summary>
        public void Init(string modelPath, Dictionary<int, string> mapAni, Dictionary<int, string> mapAniPath)
        {
            m_mapAni = mapAni;
            m_mapAniPath = mapAniPath;
            OnChangeModel(modelPath);
            OnFillAniList();
        }

        /// <summary>
        /// The view form is made a child control inside the panel, and the scene renders into its
        /// PanelView handle; later size changes are forwarded to the scene.
        /// </summary>
        private void InitViewFrom()
        {
            m_ViewControl = new ViewWindow(m_Scene);
            m_ViewControl.TopLevel = false;
            panelEx_View.Controls.Add(m_ViewControl);
            m_ViewControl.Show();
            m_ViewControl.Dock = DockStyle.Fill;

            long nWnd = -1;
            // The returned id is stored on the view so it knows which scene output it shows.
            nWnd = m_Scene.AddOutputWindow("", (long)m_ViewControl.PanelView.Handle, MODELEDITOR);
            m_ViewControl.OutputWindowID = nWnd;
            m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);
        }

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
                return;

            // Loads the model, attaches the wrapper, then stops any movement in the scene, and
            // remembers the path.
            m_nModelHandle = m_Scene.LoadModel(modelPath, 0);
            m_Model.AttachModel(m_nModelHandle);
            m_Scene.ExecAction((int)ModelAction.A_MOVESTOP, 0, 0, 0);
            m_ModelPath = modelPath;
        }

        /// <summary>
        /// Releases the model before the scene that loaded it, and nulls both so later events see
        /// them as gone.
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
        /// Falls back to 1.0 when the text does not parse; for example "2" gives 2.0 and "abc"
        /// gives 1.0, and parsing follows the current culture.
        /// </summary>
        private float GetAniSpeed()
        {
            try
            {
                return float.Parse(textBox_AniSpeed.Text);
            }
            catch(Exception exp)
            {
                Debug.WriteLine(exp.ToString());
            }
            return 1.0f;
        }

        /// <summary>
        /// Unparsable text gives 0.0, so a bad entry means no floor movement.
        /// </summary>
        private float GetMovieSpeed()
        {
            try
            {
                return float.Parse(textBox_MoveSpeed.Text);
            }
            catch
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// An id missing from the path map throws KeyNotFoundException, which is logged, and an
        /// empty path is returned.
        /// </summary>
        private string GetAniPath(int nAniId)
        {
            try
            {
                return m_mapAniPath[nAniId];
            }
            catch (Exception exp)
            {
                Debug.WriteLine(exp.ToString());
            }
            return "";
        }

        /// <summary>
        /// Plays the chosen animation with the current speed box values and resizes the slider to
        /// the animation length. It returns quietly when the id is unknown or the model was
        /// released on close.
        /// </summary>
        private void OnAniChange(int nAniId)
        {
            try
            {
                if (m_Model == null || m_mapAni == null || !m_mapAni.ContainsKey(nAniId))
                    return;

                string strAniPath = GetAniPath(nAniId);
                KHelperFunctionCLR helperFun = new KHelperFunctionCLR();
                // The length is shown in the UI as milliseconds.
                float nLength = helperFun.GetAniLength(strAniPath);
                label_AniName.Text = m_mapAni[nAniId];
                label_AniLength.Text = nLength.ToString();

                m_Model.PlayAnimation(strAniPath, 0, GetAniSpeed(), 0);
                m_Scene.SetFloorSlipSpeed(GetMovieSpeed());

                slider_AniPos.Minimum = 0;
                // The cast truncates, so a length of 1234.7 gives a slider range of 0 to 1234.
                slider_AniPos.Maximum = (int)nLength;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// The file name is cleared before the dialog opens, so a cancelled dialog leaves it empty
        /// and the method returns without touching the scene.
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

            m_Scene.SetFloorTexture(openFileDialog1.FileName);
        }

        /// <summary>
        /// True when text occurs anywhere in CurString; an empty text matches at index 0 and also
        /// returns true.
        /// </summary>
        private bool IsSubString(string text, string CurString)
        {
            bool bResult = false;

            if (CurString.IndexOf(text) != -1)
            {
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Both strings are trimmed and lowercased, so a search of " Run " matches "run_01"; the
        /// entry also passes when filtering is off or the search box is empty.
        /// </summary>
        private bool IsPassKeyWord(string strCurString, bool bFaceMotion, bool bTextFliter)
        {
            string strText = textBox_Search.Text.Trim().ToLower();
            strCurString = strCurString.Trim().ToLower();
            if (bTextFliter==false || strText == "" || IsSubString(strText, strCurString))
            {
                return true;
            }
            return false;
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            OnFillAniList();
        }

        /// <summary>
        /// Rebuilds the tree from scratch on each call; each node's Tag holds the int id that
        /// AfterNodeSelect unboxes.
        /// </summary>
        private void OnFillAniList()
        {
            string strText = textBox_Search.Text;
            advTree_Ani.Nodes.Clear();

            if (m_mapAni == null)
                return;
 
            foreach (KeyValuePair<int, string> pair in m_mapAni)
            {
                if (IsPassKeyWord(pair.Value, false, true))
                {
                    Node pNode = new Node();
                    pNode.FullRowBackground = true;
                    pNode.Text = pair.Value;
                    pNode.Name = pair.Value;
                    pNode.Tag = pair.Key;
                    advTree_Ani.Nodes.Add(pNode);
                }
            }
        }

        /// <summary>
        /// Enter replays the current animation so the new speed takes effect.
        /// </summary>
        private void textBox_AniSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnAniChange(m_nAniId);   
            }
        }

        /// <summary>
        /// Enter replays the animation, which also reapplies the floor slip speed.
        /// </summary>
        private void textBox_MoveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnAniChange(m_nAniId);
            }
        }

        /// <summary>
        /// Subscribers receive the id and this form's Tag before the dialog result is set and the
        /// form closes.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (SelectEvent != null)
            {
                ResourceSelectEventArgs agrs = new ResourceSelectEventArgs(m_nAniId, this.Tag);
                SelectEvent(this, agrs);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without raising SelectEvent.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Image indices follow imageList order: 0 normal, 1 pressed, 2 hovered; the same scheme is
        /// used for every button below.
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
        /// Seeks the model, then mirrors the slider position into the text box.
        /// </summary>
        private void slider_AniPos_ValueChanged(object sender, EventArgs e)
        {
            SeekAni(slider_AniPos.Value);
            textBoxX_AniPos.Text = slider_AniPos.Value.ToString();
        }

        /// <summary>
        /// Seeks by restarting the selected animation at nPos with speed 1.0 and pausing straight
        /// away, so the shown pose is that frame.
        /// </summary>
        private void SeekAni(int nPos)
        {
            if (m_Model == null)
                return;
            m_Model.PlayAnimation(GetAniPath(m_nAniId), 0, 1.0f, nPos);
            m_Model.PauseAnimation();
        }

        /// <summary>
        /// Non-integer text throws inside the try and is only logged; setting the slider afterwards
        /// can raise ValueChanged, which seeks again and rewrites the box.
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
                catch (Exception exp)
                {
                    Debug.WriteLine(exp.ToString());
                }
            }
        }



        /// <summary>
        /// Tag was set to the boxed int id in OnFillAniList.
        /// </summary>
        private void advTree_Ani_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (advTree_Ani.SelectedNode == null) return;

            m_nAniId = (int)advTree_Ani.SelectedNode.Tag;
            OnAniChange(m_nAniId);
        }

        /// <summary>
        /// Filters the list live on every keystroke.
        /// </summary>
        private void textBox_Search_TextChanged(object sender, EventArgs e)
        {
            OnFillAniList();
        }
    }
}
