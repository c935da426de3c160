/*
 * Builds the editor's main window. It holds the menus, the docked 3D view, the animation, camera,
 * outline and resource panels, and a window menu of floating tool forms. The constructor only
 * builds menus and wires the frame timer. Panels are created in Load, and DockPlotPanels rebuilds
 * the plot panels after each new or opened movie. New, open and save go through PlotDataManager:
 * ClearPlot empties panel data before the data layer is reset, and history is re-enabled
 * afterwards. m_strFileName tracks the last successful load or save and decides whether Save asks
 * for a path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MovieEditor2005.ActorEditor;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Environment;
using MovieEditor2005.History;
using MovieEditor2005.ObjectPack;

namespace MovieEditor2005
{
    //----------------------------------------------------------
    // 类名称：MainForm  主窗口：菜单、停靠面板、驱动引擎的帧定时器
    //----------------------------------------------------------
    public class MainForm : Form
    {
        /// <summary>
        /// Shared by the open and save dialogs; the first entry is selected by default.
        /// </summary>
        private const string PlotFileFilter = "MovieScene (*.kmsc)|*.kmsc|所有文件 (*.*)|*.*";

        /// <summary>
        /// A message-based WinForms timer, so each tick calls EditorLayer.Application_Idle on the
        /// UI thread; it stays stopped until EnableTimer(true).
        /// </summary>
        private Timer       m_FrameTimer    = new Timer();
        /// <summary>
        /// Null until a load or save succeeds; while it is null, plain Save behaves like Save As.
        /// </summary>
        private string      m_strFileName   = null;
        private MenuStrip   m_MenuStrip     = new MenuStrip();
        private ToolStripMenuItem m_WindowMenu = new ToolStripMenuItem("窗口");
        /// <summary>
        /// Floating windows keyed by their window-menu text, so each menu entry owns at most one
        /// live form.
        /// </summary>
        private Dictionary<string, Form> m_FloatForms = new Dictionary<string, Form>();

        private SceneForm   m_SceneForm     = null;
        private AinmationControl m_AinmationControl = null;
        private CreateTrack m_CreateTrack           = null;
        private PackObjectPanel m_PackObjectPanel   = null;
        private CameraForm  m_CameraForm    = null;
        private OutLineView m_OutLineView   = null;
        private Panel       m_RightPanel    = new Panel();

        public MainForm()
        {
            this.Text = "MovieEditor";
            this.Size = new System.Drawing.Size(1280, 800);

            ToolStripMenuItem fileMenu = new ToolStripMenuItem("文件");
            fileMenu.DropDownItems.Add("新建", null, delegate { NewPlot(); });
            fileMenu.DropDownItems.Add("打开...", null, delegate { OpenPlot(); });
            fileMenu.DropDownItems.Add("保存", null, delegate { SavePlot(false); });
            fileMenu.DropDownItems.Add("另存为...", null, delegate { SavePlot(true); });
            fileMenu.DropDownItems.Add("导入Max摄像机动画...", null, delegate { ImportMaxCameraAni(); });
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add("退出", null, delegate { Close(); });

            ToolStripMenuItem editMenu = new ToolStripMenuItem("编辑");
            AddMenuItem(editMenu, "撤销", Keys.Control | Keys.Z, delegate { KHistoryManager.Instance.Undo(); });
            AddMenuItem(editMenu, "重做", Keys.Control | Keys.Y, delegate { KHistoryManager.Instance.Redo(); });
            // 时间轴关键帧（Param1 为 false；true 是骨骼编辑的关键帧）
            AddMenuItem(editMenu, "设置关键帧", Keys.F8, delegate
            {
                PlotDataManager.Instance.UpdateAllView(this, new PlotEventArg(ViewEventId.SetKey, false));
            });

            m_MenuStrip.Items.Add(fileMenu);
            m_MenuStrip.Items.Add(editMenu);
            m_MenuStrip.Items.Add(m_WindowMenu);
            this.MainMenuStrip = m_MenuStrip;

            this.Controls.Add(m_MenuStrip);

            m_FrameTimer.Interval = 10;
            m_FrameTimer.Tick += new EventHandler(EditorLayer.Application_Idle);
            // Panels wait for Load because they need the initialized engine; Shown runs the
            // version check once the window is on screen.
            this.Load += new EventHandler(MainForm_Load);
            this.Shown += new EventHandler(MainForm_Shown);
        }

        /// <summary>
        /// 窗口句柄要在引擎初始化之前创建；面板要用引擎，所以在 Load 里（引擎已初始化）创建
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // 3D视图填满其余区域
            m_SceneForm = new SceneForm();
            // A Form can be added to Controls only as a child with TopLevel false; adding a
            // top-level form throws.
            m_SceneForm.TopLevel = false;
            m_SceneForm.FormBorderStyle = FormBorderStyle.None;
            m_SceneForm.Dock = DockStyle.Fill;
            this.Controls.Add(m_SceneForm);
            m_SceneForm.Show();

            // 动画面板停靠在下方，注册到数据层才能收到编辑状态、关键帧等消息
            m_AinmationControl = new AinmationControl();
            m_AinmationControl.Dock = DockStyle.Bottom;
            m_AinmationControl.Height = 320;
            this.Controls.Add(m_AinmationControl);
            PlotDataManager.Instance.AddView(m_AinmationControl);

            // 右侧：摄像机、大纲；左侧：角色工具
            m_RightPanel.Dock = DockStyle.Right;
            m_RightPanel.Width = 300;
            this.Controls.Add(m_RightPanel);
            // m_RightPanel has to be in the form before DockPlotPanels fills it with the camera
            // and outline forms.
            DockPlotPanels();
            // 左侧：角色工具，其下为资源面板
            Panel leftPanel = new Panel();
            leftPanel.Dock = DockStyle.Left;
            leftPanel.Width = 285;
            this.Controls.Add(leftPanel);
            // The view fills the left panel. KPlayerCheckTool is added after it with Top dock, and
            // because later-added controls dock first, the tool takes the top strip and the view
            // fills the rest.
            MovieEditor.ResourceExplorer.ResourceView resourceView = new MovieEditor.ResourceExplorer.ResourceView(EngineLayer.atlEngine, EditorLayer.StartupPath, EditorLayer.RootDir);
            resourceView.Dock = DockStyle.Fill;
            // EnableResource is set before InitExplorer, so the explorer starts with every slot
            // on.
            EnableAllResource(resourceView.EnableResource);
            leftPanel.Controls.Add(resourceView);
            resourceView.InitExplorer();
            DockForm(new KPlayerCheckTool(), leftPanel, DockStyle.Top);

            AddWindowMenu("资源浏览器", delegate
            {
                MovieEditor.ResourceExplorer.ResourceExplorer explorer = new MovieEditor.ResourceExplorer.ResourceExplorer(EngineLayer.atlEngine, EditorLayer.StartupPath, EditorLayer.RootDir);
                EnableAllResource(explorer.EnableResource);
                explorer.AddPack(ResourcePack.ResourceHelper.Instance.RootResourcePack);
                explorer.InitExplorer();
                return explorer;
            });

            AddWindowMenu("天空盒", delegate { return new KEnvironmentSkyBox(); });
            AddWindowMenu("云", delegate { return new KEnvironmentCloud(); });
            AddWindowMenu("动态天气", delegate { return new DynamicWeatherForm(); });
            AddWindowMenu("导出动作组", delegate { return new KActionGroupExportPanel(); });
            AddWindowMenu("导出摄像机轨迹", delegate { return new CameraTrackExportPanel2(); });
            AddWindowMenu("字幕参数", delegate { return new KSubtitlesParamPanel(); });
            AddWindowMenu("旧数据转换", delegate { return new KOldDataConversionPanel(); });
            AddWindowMenu("地形", delegate { return new TerrainForm(); });
            // These two panels receive the 3D view created above, so they can only be built after
            // Load has run.
            AddWindowMenu("录制序列帧", delegate { return new MovieRecPanel(m_SceneForm); });
            AddWindowMenu("分辨率", delegate { return new KSolutionRatePanel(m_SceneForm); });
            // 打包面板每次都取当前的选择：关掉上次的面板，重新创建
            m_WindowMenu.DropDownItems.Add("打包物件", null, delegate
            {
                // Unlike the AddWindowMenu entries, this panel is never reused. The previous one
                // is closed so only one stays open, and the new one is built from the current
                // scene selection.
                if (m_PackObjectPanel != null)
                {
                    m_PackObjectPanel.Close();
                }
                m_PackObjectPanel = new PackObjectPanel();
                m_PackObjectPanel.Init(m_SceneForm.SelectedElements);
                m_PackObjectPanel.Show(this);
            });
            AddWindowMenu("路径工具", delegate
            {
                m_CreateTrack = new CreateTrack();
                // 显示时才处理场景中的点选
                m_CreateTrack.VisibleChanged += delegate { m_CreateTrack.SetActivated(m_CreateTrack.Visible); };
                return m_CreateTrack;
            });

            // WinForms docks in reverse z-order. Bringing the scene form to the front docks it
            // last, so Fill gets only the space the side and bottom panels leave. Sending the menu
            // to the back makes it span the full width across the top.
            m_SceneForm.BringToFront();
            // 菜单最后停靠，占满窗口顶部
            m_MenuStrip.SendToBack();
        }

        /// <summary>
        /// 摄像机列表和大纲只在创建时从数据层取已有的物件，新建、打开电影后重新创建
        /// </summary>
        private void DockPlotPanels()
        {
            // Both forms are assigned only together in this method, so checking m_CameraForm also
            // covers m_OutLineView.
            if (m_CameraForm != null)
            {
                m_CameraForm.Close();
                m_OutLineView.Close();
            }
            // The outline is added before the camera form. Since later-added controls dock first,
            // the camera takes the top 360 pixels and the outline fills what remains.
            m_OutLineView = new OutLineView();
            DockForm(m_OutLineView, m_RightPanel, DockStyle.Fill);
            m_CameraForm = new CameraForm();
            DockForm(m_CameraForm, m_RightPanel, DockStyle.Top).Height = 360;
            m_CameraForm.RefreshParam();
        }

        /// <summary>
        /// Sets every slot of the passed array in place, so the owner of the array sees the change.
        /// </summary>
        private static void EnableAllResource(bool[] enableResource)
        {
            for (int i = 0; i < enableResource.Length; i++)
            {
                enableResource[i] = true;
            }
        }

        /// <summary>
        /// Returns the form so the caller can size it after docking, as DockPlotPanels does for the
        /// camera height.
        /// </summary>
        private static Form DockForm(Form frm, Control parent, DockStyle dock)
        {
            frm.TopLevel = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = dock;
            parent.Controls.Add(frm);
            frm.Show();
            return frm;
        }

        private static void AddMenuItem(ToolStripMenuItem menu, string text, Keys keys, EventHandler onClick)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, onClick);
            item.ShortcutKeys = keys;
            menu.DropDownItems.Add(item);
        }

        /// <summary>
        /// 窗口菜单：每项打开一个浮动窗口，已关闭的窗口下次重新创建
        /// </summary>
        private void AddWindowMenu(string text, Func<Form> create)
        {
            // The handler captures text, which doubles as the dictionary key.
            m_WindowMenu.DropDownItems.Add(text, null, delegate
            {
                Form frm;
                // A closed non-modal form is disposed, so this branch builds a fresh one; a form
                // that is open or only hidden is reused and brought forward.
                if (!m_FloatForms.TryGetValue(text, out frm) || frm.IsDisposed)
                {
                    frm = create();
                    m_FloatForms[text] = frm;
                }
                frm.Show(this);
                frm.Activate();
            });
        }

        /// <summary>
        /// 定时器驱动引擎帧：EditorLayer.Application_Idle 每次 FrameMove，超过10毫秒才 Render
        /// </summary>
        public void EnableTimer(bool bEnable)
        {
            m_FrameTimer.Enabled = bEnable;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            string strClientVersion;
            string strServerVersion;
            // The modal dialog appears only when the client is reported as old; both version
            // strings come back through out parameters.
            if (VersionDetector.IsVersionOld(out strClientVersion, out strServerVersion))
            {
                VersionUpdataPanel.ShowModalDialog(string.Format("当前版本 {0}，最新版本 {1}，请更新。", strClientVersion, strServerVersion));
            }
        }

        public void NewPlot()
        {
            ClearPlot();
            // ClearPloatData 关掉了历史记录，新的空电影要重新打开
            KHistoryManager.Instance.Enable = true;
            // Dropping the name makes the next Save prompt for a path.
            m_strFileName = null;
            // Rebuilt so the camera list and outline read the now-empty movie data.
            DockPlotPanels();
        }

        private void ClearPlot()
        {
            // ClearPloatData 不通知各面板，先清掉面板里的数据
            m_AinmationControl.ClearData();
            // The path tool exists only after its menu entry has been used, and it may have been
            // closed since, hence both checks.
            if (m_CreateTrack != null && !m_CreateTrack.IsDisposed)
            {
                m_CreateTrack.ClearData();
            }
            PlotDataManager.Instance.ClearPloatData();
        }

        public bool OpenPlot(string strFileName)
        {
            ClearPlot();
            // History and panels are reset even when loading fails; a failed load leaves no file
            // name, so the next Save asks for one.
            bool bLoaded = PlotDataManager.Instance.Load(strFileName);
            KHistoryManager.Instance.Enable = true;
            DockPlotPanels();
            m_strFileName = bLoaded ? strFileName : null;
            return bLoaded;
        }

        private void OpenPlot()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = PlotFileFilter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenPlot(dialog.FileName);
            }
        }

        public bool SavePlot(string strFileName)
        {
            // The name changes only after a successful write, so a failed Save As keeps the
            // previous file name.
            if (!PlotDataManager.Instance.SaveToXml(strFileName))
            {
                return false;
            }
            m_strFileName = strFileName;
            return true;
        }

        private void SavePlot(bool bSaveAs)
        {
            // For example, after NewPlot the name is null, so plain Save also shows the dialog;
            // cancelling it leaves everything unchanged.
            if (bSaveAs || m_strFileName == null)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = PlotFileFilter;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                SavePlot(dialog.FileName);
            }
            else
            {
                SavePlot(m_strFileName);
            }
        }

        private void ImportMaxCameraAni()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog has no filter, so any file can be picked; reading it is left to
                // KMaxCameraAniLoader.
                new KMaxCameraAniLoader().ImportMaxAni(dialog.FileName);
            }
        }
    }
}
