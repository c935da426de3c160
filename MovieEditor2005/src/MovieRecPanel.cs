/*
 * Lets the user edit the settings for exporting frame sequences and start or stop that export. The
 * settings are output width, height, FPS, image format, filter and auto-size, held as editor
 * properties through CommandHelper. Init copies the properties into the controls and registers the
 * panel as a PlotDataManager view, and button_Rec_Click writes the controls back.
 * button_Play_Click switches the editor state between MES_REC and MES_STOP, resizing the parent
 * window to the output size while recording. UpdateView then enables or disables controls as the
 * state changes. The saved main-window size is kept in fields so that stopping or closing can
 * restore it.
 */
using System.Collections.Generic;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    public partial class MovieRecPanel : DevComponents.DotNetBar.Office2007Form, IView
    {
        public MovieRecPanel(SceneForm _Parent)
        {
            m_Parent = _Parent;
            // The designer controls must exist before Init fills them from the stored properties.
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Any failure here shows a message box and skips the remaining steps, including
            // AddView, so the panel then gets no state events.
            try
            {
                //高
                int nHeight = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Height);
                textBox_Height.Text = nHeight.ToString();

                //宽
                int nWidth = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Width);
                textBox_Width.Text = nWidth.ToString();

                //FPS
                float fInv = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Inv);      //输出帧间隔：毫秒
                // The property holds the frame interval in milliseconds, so FPS is 1000 /
                // interval: 40 ms gives 25, and 30 ms gives 33.33, shown as "33" by "f0".
                float fFPS = (1000.0f / fInv);
                textBox_Inv.Text = fFPS.ToString("f0");

                //图片类型
                int nIdx = 0;
                comboBox_ImageType.Items.Clear();
                // Items.Add returns each item's index (0 to 4 in this order), and the dictionary
                // records it so a format name can be turned into a SelectedIndex.
                nIdx = comboBox_ImageType.Items.Add("jpg");
                m_ImageTypeDictionary.Add("jpg", nIdx);
                nIdx = comboBox_ImageType.Items.Add("bmp");
                m_ImageTypeDictionary.Add("bmp", nIdx);
                nIdx = comboBox_ImageType.Items.Add("png");
                m_ImageTypeDictionary.Add("png", nIdx);
                nIdx = comboBox_ImageType.Items.Add("dds");
                m_ImageTypeDictionary.Add("dds", nIdx);
                nIdx = comboBox_ImageType.Items.Add("tga");
                m_ImageTypeDictionary.Add("tga", nIdx);

                int nImageType = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_ImageType);
                string strImageType = "";
                // The property codes are 0 bmp, 1 jpg, 2 tga, 3 png and 4 dds, the inverse of the
                // switch in button_Rec_Click. Any other code leaves the name empty, and the
                // dictionary lookup below then throws KeyNotFoundException into the catch.
                switch (nImageType)
                {
                    case 1:
                        strImageType = "jpg";
                        break;
                    case 0:
                        strImageType = "bmp";
                        break;
                    case 3:
                        strImageType = "png";
                        break;
                    case 4:
                        strImageType = "dds";
                        break;
                    case 2:
                        strImageType = "tga";
                        break;
                    default:
                        break;
                }

                comboBox_ImageType.SelectedIndex = m_ImageTypeDictionary[strImageType];

                //过滤方式
                int nFliterType = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_FliterType);
                string strFliterType = "";
                comboBox_FliterType.Items.Clear();
                nIdx = comboBox_FliterType.Items.Add("point");
                m_FliterTypeDictionary.Add("point", nIdx);
                nIdx = comboBox_FliterType.Items.Add("linear");
                m_FliterTypeDictionary.Add("linear", nIdx);
                // Filter codes are 1 point and 2 linear. A code of 0 or anything else leaves the
                // name empty, so the lookup below throws.
                switch (nFliterType)
                {
                    case 1:
                        strFliterType = "point";
                        break;
                    case 2:
                        strFliterType = "linear";
                        break;
                    default:
                        break;
                }

                comboBox_FliterType.SelectedIndex = m_FliterTypeDictionary[strFliterType];

                //自适应比例
                int nAutoSize = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_AutoSize);
                // Any nonzero value counts as checked.
                checkBox_AutoSize.Checked = ((nAutoSize != 0) ? true : false);

                //状态
                EnumMovieEditorState nEditorState = PlotDataManager.Instance.EditorState;
                // During playback the export button starts disabled; UpdateView changes it later
                // as the state changes.
                if (nEditorState == EnumMovieEditorState.MES_PLAY)
                {
                    button_Play.Enabled = false;
                }
                else
                {
                    button_Play.Enabled = true;
                }

                PlotDataManager.Instance.AddView(this);
            }
            catch (System.Exception ex)
            {
                string str = "MovieRecPanel::Init :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(str);
            }
        }

        #region IView 接口
        public void UpdateView(object pSender, PlotEventArg e)
        {
            // Events raised with this panel as sender are skipped. button_Play_Click passes null
            // instead, so its own start and stop still reach OnStateChanged.
            if (pSender == this)
            {
                return;
            }

            try
            {
                ViewEventId nEvent = e.EventId;
                if (nEvent == ViewEventId.EditStateChanged)
                {
                    OnStateChanged(e);
                }
            }
            catch (System.Exception ex)
            {
                string str = "MovieRecPanel::UpdateView :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(str);
            }
        }
        #endregion

        #region 模块状态
        private void OnStateChanged(PlotEventArg e)
        {
            // Param1 carries the new editor state.
            EnumMovieEditorState nNewState = ((EnumMovieEditorState)e.Param1);
            if (nNewState == EnumMovieEditorState.MES_PLAY)
            {
                // During playback the whole form is disabled and the early return leaves the
                // button text and control states unchanged.
                this.Enabled = false;
                return;
            }

            this.Enabled = true;
            button_Play.Enabled = true;

            // While recording, the same button stops the export, so its label changes to the stop
            // text.
            if (nNewState == EnumMovieEditorState.MES_REC)
            {
                button_Play.Text = "结束";
            }
            else
            {
                button_Play.Text = "输出序列帧";
            }

            // The parameters are locked while recording and unlocked in any other non-playing
            // state.
            ChangeCtrState(nNewState == EnumMovieEditorState.MES_REC);
        }

        //改变控件状态
        private void ChangeCtrState(bool bDisable)
        {
            textBox_Height.Enabled = !bDisable;
            textBox_Width.Enabled = !bDisable;
            textBox_Inv.Enabled = !bDisable;

            comboBox_FliterType.Enabled = !bDisable;
            comboBox_ImageType.Enabled = !bDisable;
            checkBox_AutoSize.Enabled = !bDisable;

            button_Modify.Enabled = !bDisable;
            button_View.Enabled = !bDisable;
        }
        #endregion

        /// <summary>
        /// Parses all fields before writing anything. int.Parse or float.Parse throws on bad text,
        /// the catch shows the message, and no property is changed.
        /// </summary>
        private void button_Rec_Click(object sender, System.EventArgs e)
        {
            try
            {
                //高
                int nHeight = 0;
                nHeight = int.Parse(textBox_Height.Text);

                //宽
                int nWidth = 0;
                nWidth = int.Parse(textBox_Width.Text);

                //FPS
                float fFPS = float.Parse(textBox_Inv.Text);
                // Converts FPS back to a millisecond interval: 25 gives 40 ms.
                float fInv = (1000.0f / fFPS);      //输出帧间隔：毫秒

                //图片类型
                string strImageType = comboBox_ImageType.SelectedItem as string;
                int nImageType = 0;
                // If nothing is selected, the as-cast yields null, no case matches and code 0 is
                // written.
                switch (strImageType)
                {
                    case "jpg":
                        nImageType = 1;
                        break;
                    case "bmp":
                        nImageType = 0;
                        break;
                    case "png":
                        nImageType = 3;
                        break;
                    case "dds":
                        nImageType = 4;
                        break;
                    case "tga":
                        nImageType = 2;
                        break;
                    default:
                        break;
                }
 
                //过滤方式
                string strFliterType = comboBox_FliterType.SelectedItem as string;
                int nFliterType = 0;
                switch (strFliterType)
                {
                    case "point":
                        nFliterType = 1;
                        break;
                    case "linear":
                        nFliterType = 2;
                        break;
                    default:
                        break;
                }

                //自适应比例
                int nAutoSize = (checkBox_AutoSize.Checked) ? 1 : 0;

                // All six properties are written only after every value has been parsed.
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Height, nHeight);
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Width, nWidth);
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Inv, fInv);
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_ImageType, nImageType);
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_FliterType, nFliterType);
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_AutoSize, nAutoSize);
            }
            catch (System.Exception ex)
            {
                string str = "MovieRecPanel::button_Rec_Click :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(str);
            }
        }

        //输出目录
        private void button_View_Click(object sender, System.EventArgs e)
        {
            // Opens the export output folder.
            CommandHelper.OpenRecDir();
        }

        private void MovieRecPanel_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //恢复分辨率
            if (m_nMainWindowWidth > 0 && m_nMainWindowHeight > 0)
            {
                // SetResolutionRatio takes height first, then width, then the maximized flag.
                m_Parent.SetResolutionRatio(m_nMainWindowHeight, m_nMainWindowWidth, m_bMainWindowMax);
            }

            if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_REC)        //序列帧输出结束
            {
                // The panel passes itself as sender, so its own UpdateView ignores the stop event
                // while it is closing.
                PlotDataManager.Instance.ChangeMovieEditorState(this, EnumMovieEditorState.MES_STOP, true);
            }

            // Pairs with the AddView call in Init.
            PlotDataManager.Instance.RemoveView(this);
        }

        private void button_Play_Click(object sender, System.EventArgs e)
        {
            EnumMovieEditorState nState = PlotDataManager.Instance.EditorState;
            // The button toggles: it stops while recording and starts otherwise.
            if (nState == EnumMovieEditorState.MES_REC)
            {
                //恢复分辨率
                if (m_nMainWindowWidth > 0 && m_nMainWindowHeight > 0)
                {
                    m_Parent.SetResolutionRatio(m_nMainWindowHeight, m_nMainWindowWidth, m_bMainWindowMax);
                }

                // The null sender lets this panel's OnStateChanged reset the button text and
                // unlock the controls.
                PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_STOP, true);
            }
            else
            {
                //转输出分辨率
                int nHeight;
                int nWidth;
                float fFPS;
                // All three fields are checked before the window size is touched, so bad input
                // never changes the resolution.
                if (!int.TryParse(textBox_Height.Text, out nHeight) || !int.TryParse(textBox_Width.Text, out nWidth) || !float.TryParse(textBox_Inv.Text, out fFPS))
                {
                    // Reports the parse error and writes nothing.
                    button_Rec_Click(sender, e);
                    return;
                }
                // Saves the current main-window size and maximized flag before switching to the
                // output size in a non-maximized window.
                m_Parent.GetResolutionRatio(out m_nMainWindowHeight, out m_nMainWindowWidth, out m_bMainWindowMax);
                m_Parent.SetResolutionRatio(nHeight, nWidth, false);

                //基本参数
                button_Rec_Click(sender, e);

                PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_REC, true);
            }
        }

        private SceneForm m_Parent;
        /// <summary>
        /// These hold the main-window size saved at recording start. They are never cleared, so a
        /// later close restores the same saved size again.
        /// </summary>
        private int m_nMainWindowWidth;
        private int m_nMainWindowHeight;
        private bool m_bMainWindowMax;
        /// <summary>
        /// Both dictionaries map combo item text to its index and are filled once in Init.
        /// </summary>
        private Dictionary<string, int> m_ImageTypeDictionary = new Dictionary<string, int>();
        private Dictionary<string, int> m_FliterTypeDictionary = new Dictionary<string, int>();
    }
}
