/*
 * Modal animation picker. The constructor lays out the controls by hand and, when it is given an
 * engine, creates an empty scene that renders into an embedded ViewWindow. Callers may narrow the
 * list with OnlyAni or OnlyFaceAni and then call Init, which loads the model and fills the list.
 * Every change to the search text rebuilds the list from scratch through OnFillAniList and the
 * recursive AddAni. Choosing an item stores its resource info and plays it on the model. OK or a
 * double click closes with DialogResult.OK only when something is selected. Closing releases the
 * model and scene and sets them to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MovieEngineCLR;
using ResourcePack;

namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// 磁带浏览器: lists the animations of KModelAniInfo.AniPack and / or FaceAniPack that pass the
    /// name filters, previews the chosen one on the model and hands it back in SelectResourceInfo.
    /// </summary>
    public class AniBrower : Form
    {
        /// <summary>
        /// Passed as the last argument to AddOutputWindow when the preview output window is
        /// registered.
        /// </summary>
        const int MODELEDITOR = 2;

        private KGEngineCLR m_3DEngine;
        private KGSceneCLR m_Scene;
        /// <summary>
        /// Created up front so Init only has to attach a loaded model to it. It becomes null once
        /// the form closes.
        /// </summary>
        private KGModelCLR m_Model = new KGModelCLR();
        private ViewWindow m_ViewControl;
        private KModelAniInfo m_AniInfo;
        /// <summary>
        /// Stays null until a list item is selected, and becomes null again when the selection
        /// clears.
        /// </summary>
        private KResourceInfo m_SelectResourceInfo;
        /// <summary>
        /// Both packs are listed unless OnlyAni or OnlyFaceAni is called before Init.
        /// </summary>
        private bool m_bShowAni = true;
        private bool m_bShowFaceAni = true;
        private bool m_bSelectModel = true;

        private ListBox listBox_Ani = new ListBox();
        private TextBox textBox_Search = new TextBox();
        private Panel panel_View = new Panel();
        private Button button_OK = new Button();
        private Button button_Cancel = new Button();

        public KResourceInfo SelectResourceInfo
        {
            get { return m_SelectResourceInfo; }
        }

        public AniBrower(KGEngineCLR _3DEngine)
        {
            Text = "磁带浏览器";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;

            textBox_Search.SetBounds(8, 8, 220, 22);
            textBox_Search.TextChanged += new EventHandler(textBox_Search_TextChanged);
            listBox_Ani.SetBounds(8, 36, 220, 340);
            listBox_Ani.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            listBox_Ani.SelectedIndexChanged += new EventHandler(listBox_Ani_SelectedIndexChanged);
            // A double click goes through the same handler as OK, so it also does nothing without
            // a selection.
            listBox_Ani.DoubleClick += new EventHandler(button_OK_Click);
            panel_View.SetBounds(236, 8, 396, 368);
            panel_View.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            button_OK.SetBounds(456, 386, 84, 26);
            button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_OK.Text = "确定";
            button_OK.Click += new EventHandler(button_OK_Click);
            button_Cancel.SetBounds(548, 386, 84, 26);
            button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Cancel.Text = "取消";
            // Together with CancelButton below, both this button and the Escape key close the
            // dialog with DialogResult.Cancel.
            button_Cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { textBox_Search, listBox_Ani, panel_View, button_OK, button_Cancel });
            CancelButton = button_Cancel;
            FormClosing += new FormClosingEventHandler(AniBrower_FormClosing);

            m_3DEngine = _3DEngine;
            // Without an engine there is no scene and no preview control. The list and buttons
            // still work, because every later use of the scene is guarded by a null check.
            if (m_3DEngine != null)
            {
                m_Scene = m_3DEngine.NewEmptyScene();
            }
            if (m_Scene != null)
            {
                m_ViewControl = new ViewWindow(m_Scene);
                // A Form must stop being top-level before it can be added to another control's
                // Controls collection; otherwise WinForms throws.
                m_ViewControl.TopLevel = false;
                panel_View.Controls.Add(m_ViewControl);
                m_ViewControl.Show();
                m_ViewControl.Dock = DockStyle.Fill;
                // The engine renders into the native handle of PanelView. Reading Handle creates
                // that handle if it does not exist yet.
                m_ViewControl.OutputWindowID = m_Scene.AddOutputWindow("", (long)m_ViewControl.PanelView.Handle, MODELEDITOR);
            }
        }

        public void OnlyAni()
        {
            m_bShowAni = true;
            m_bShowFaceAni = false;
        }

        public void OnlyFaceAni()
        {
            m_bShowAni = false;
            m_bShowFaceAni = true;
        }

        /// <summary>
        /// The model stays the one given to Init; this browser offers no model choice then.
        /// </summary>
        public void DisableSelectModel()
        {
            m_bSelectModel = false;
        }

        public void Init(KModelAniInfo AniInfo)
        {
            m_AniInfo = AniInfo;
            // Model loading is skipped when there is no scene, no info, or an empty model path.
            // The list is still filled in every case.
            if (m_Scene != null && m_AniInfo != null && !string.IsNullOrEmpty(m_AniInfo.ModelPath))
            {
                m_Model.AttachModel(m_Scene.LoadModel(m_AniInfo.ModelPath, 0));
                m_Scene.ExecAction(1003, 0, 0, 0);//Zoom to fit
            }
            OnFillAniList();
        }

        private void OnFillAniList()
        {
            // Clearing first means every call rebuilds the list. A search change is never applied
            // on top of the old contents.
            listBox_Ani.Items.Clear();
            if (m_AniInfo == null)
            {
                return;
            }
            if (m_bShowAni)
            {
                AddAni(m_AniInfo.AniPack, m_AniInfo.AniFliter);
            }
            if (m_bShowFaceAni)
            {
                AddAni(m_AniInfo.FaceAniPack, m_AniInfo.FaceAniFliter);
            }
        }

        /// <summary>
        /// Adds the animations below Pack whose name holds one of the filters (all when there are
        /// none) and the search text, case ignored.
        /// </summary>
        private void AddAni(KResourcePack Pack, string[] Fliters)
        {
            if (Pack == null)
            {
                return;
            }
            // Walks the pack depth-first. DIR nodes are recursed into, ANI nodes are tested, and
            // every other type is ignored.
            foreach (KResourcePack SubPack in Pack.Nodes.Values)
            {
                if (SubPack.ResourceType == ResourceType.DIR)
                {
                    AddAni(SubPack, Fliters);
                    continue;
                }
                if (SubPack.ResourceType != ResourceType.ANI)
                {
                    continue;
                }
                // With no filters, everything passes. Otherwise any single match is enough.
                // Example: filters {"run", "idle"} against "Idle01" give false, then false, then
                // true through the case-insensitive match. Fliters must not be null, because
                // Length is read here.
                bool bPass = Fliters.Length == 0;
                foreach (string strFliter in Fliters)
                {
                    bPass = bPass || IsSubString(strFliter, SubPack.PackName);
                }
                // The search text is trimmed first, so a text made only of spaces acts as no
                // search.
                if (bPass && IsSubString(textBox_Search.Text.Trim(), SubPack.PackName))
                {
                    // Animations whose resource lookup returns null are left out of the list
                    // without notice.
                    KResourceInfo Info = ResourceHelper.Instance.GetResource(SubPack.ResourceType, SubPack.ResourceID);
                    if (Info != null)
                    {
                        listBox_Ani.Items.Add(new AniItem(Info));
                    }
                }
            }
        }

        private bool IsSubString(string text, string CurString)
        {
            // An empty or null needle matches anything. The comparison uses current-culture rules
            // with case ignored.
            return string.IsNullOrEmpty(text) || CurString.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1;
        }

        private void textBox_Search_TextChanged(object sender, EventArgs e)
        {
            OnFillAniList();
        }

        private void listBox_Ani_SelectedIndexChanged(object sender, EventArgs e)
        {
            AniItem Item = listBox_Ani.SelectedItem as AniItem;
            // Any non-AniItem or empty selection clears the stored result, so OK cannot return a
            // stale choice.
            m_SelectResourceInfo = Item == null ? null : Item.Info;
            if (m_SelectResourceInfo != null && m_Model != null && m_Scene != null)
            {
                m_Model.PlayAnimation(m_SelectResourceInfo.Path, 0, 1.0f, 0);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // OK with nothing selected leaves the dialog open.
            if (m_SelectResourceInfo == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs on every close path: OK, Cancel, Escape or the window's close box. The model is
        /// released before the scene it was loaded into. Both are set to null so the guards
        /// elsewhere skip engine calls afterwards.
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
        /// List entry wrapping a resource info. ListBox shows ToString, so the list text is the
        /// resource name.
        /// </summary>
        private class AniItem
        {
            public KResourceInfo Info;

            public AniItem(KResourceInfo _Info)
            {
                Info = _Info;
            }

            public override string ToString()
            {
                return Info.Name;
            }
        }
    }
}
