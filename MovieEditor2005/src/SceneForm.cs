/*
 * Hosts the engine's 3D scene in a form. The constructor creates an empty scene, embeds a
 * ViewWindow as a child, registers its panel as an output window of the scene, and registers the
 * form as a plot view until it closes. Mouse and keyboard input reach the scene through
 * SceneExecAction and MoveCamera. Selection events keep a copy of the selected element IDs, which
 * the camera commands search for the first camera. Other view events open extra camera output
 * windows or switch the top-level form in and out of full screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MovieEngineCLR;
using MovieEditor2005.DataLayer;
using EXEACTION = MovieEditor.ResourceExplorer.EXEACTION;

namespace MovieEditor2005
{
    //----------------------------------------------------------
    // 类名称：SceneForm  3D视图：把鼠标、键盘操作交给引擎场景
    //----------------------------------------------------------
    public class SceneForm : Form, IView
    {
        /// <summary>
        /// Passed as the window type for every output window this form adds.
        /// </summary>
        private const int MOVIEEDITOR = 1;      // 输出窗口类型

        private KGSceneCLR      m_Scene             = null;
        private List<uint>      m_SelectedElements  = new List<uint>();
        /// <summary>
        /// Starts at 1 and is never lowered below 1.
        /// </summary>
        private int             m_nCameraSpeed      = 1;
        private ContextMenuStrip m_ContextMenu      = new ContextMenuStrip();
        /// <summary>
        /// Saved on entering full screen and restored on leaving it.
        /// </summary>
        private FormWindowState m_OldWindowState    = FormWindowState.Normal;

        public ViewWindow viewControlForm = null;

        public List<uint> SelectedElements
        {
            get { return m_SelectedElements; }
        }

        public SceneForm()
        {
            this.Text = "场景";
            // The scene must exist before AddOutputWindow and the resize handler use it.
            m_Scene = EngineLayer.atlEngine.NewEmptyScene();

            viewControlForm = new ViewWindow(this);
            // 窗体不是顶层窗口时才能放进别的控件
            viewControlForm.TopLevel = false;
            this.Controls.Add(viewControlForm);
            viewControlForm.Show();
            viewControlForm.Dock = DockStyle.Fill;
            // The returned ID is kept so that SynchronizeCamera can target this view.
            viewControlForm.OutputWindowID = AddOutputWindow(viewControlForm.PanelView);
            // The engine is told to resize its output whenever the view window changes size.
            viewControlForm.SizeChanged += delegate { m_Scene.OnResizeWindow(); };

            PlotDataManager.Instance.AddView(this);
            // Unregisters on close so the manager stops sending events to a closed form.
            this.FormClosed += delegate { PlotDataManager.Instance.RemoveView(this); };
        }

        private int AddOutputWindow(Control panel)
        {
            // The panel's native handle is passed so the engine renders into that control.
            return m_Scene.AddOutputWindow("", (Int64)panel.Handle, MOVIEEDITOR);
        }

        public void SetCurOutputWindow(int id)
        {
            m_Scene.SetCurOutputWindow(id);
        }

        public void SceneExecAction(EXEACTION action, int nPress, int wParam, int lParam)
        {
            m_Scene.ExecAction((int)action, nPress, wParam, lParam);
        }

        /// <summary>
        /// 摄像机移动：速度作为 wParam 传给引擎，加速、减速只改变速度
        /// </summary>
        public void MoveCamera(EXEACTION action, int nPress)
        {
            // Speed changes only on a press (nPress 1). For example, at speed 3 a SPEED_DOWN press
            // gives 2, while at 1 it stays 1. Every action, including speed ones, is still
            // forwarded with the current speed.
            if (action == EXEACTION.SPEED_UP && nPress == 1)
            {
                m_nCameraSpeed++;
            }
            else if (action == EXEACTION.SPEED_DOWN && nPress == 1 && m_nCameraSpeed > 1)
            {
                m_nCameraSpeed--;
            }
            m_Scene.ExecAction((int)action, nPress, m_nCameraSpeed, 0);
        }

        public void ShowContextMenu()
        {
            m_ContextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// 把选中的摄像机同步到视图
        /// </summary>
        public void SynchronizeCamera()
        {
            KElement camera = GetSelectedCamera();
            if (camera != null)
            {
                CommandHelper.SynchronizeCamera(camera.MovieObject.ID, viewControlForm.OutputWindowID);
            }
        }

        /// <summary>
        /// 选中的摄像机设为当前摄像机
        /// </summary>
        public void SetCameraVisible()
        {
            KElement camera = GetSelectedCamera();
            if (camera != null)
            {
                CommandHelper.SetActiveCamera(camera.MovieObject.ID);
            }
        }

        private KElement GetSelectedCamera()
        {
            // Searches in selection order and returns the first camera found, or null when none is
            // selected.
            foreach (uint id in m_SelectedElements)
            {
                KElement element = PlotDataManager.Instance.PlotData.GetElement(id);
                if (element != null && element.MovieObject.Type == EnumObjectType.MOT_CAMERA)
                {
                    return element;
                }
            }
            return null;
        }

        public void GetResolutionRatio(out int nHeight, out int nWidth, out bool bMax)
        {
            nHeight = viewControlForm.ClientSize.Height;
            nWidth = viewControlForm.ClientSize.Width;
            // bMax reports whether the view fills the form.
            bMax = (viewControlForm.Dock == DockStyle.Fill);
        }

        /// <summary>
        /// Full mode leaves the plot resolution alone. Fixed mode sizes the view to width by height
        /// (note the Size argument order) and stores that as the plot resolution.
        /// </summary>
        public void SetResolutionRatio(int nHeight, int nWidth, bool bMax)
        {
            if (bMax)
            {
                viewControlForm.Dock = DockStyle.Fill;
            }
            else
            {
                viewControlForm.Dock = DockStyle.None;
                viewControlForm.ClientSize = new System.Drawing.Size(nWidth, nHeight);
                PlotDataManager.Instance.SetPlotResolution(nWidth, nHeight);
            }
            m_Scene.OnResizeWindow();
        }

        public void UpdateView(object sender, PlotEventArg e)
        {
            switch (e.EventId)
            {
                case ViewEventId.ElementsSelected:
                    // Copies the list so later changes by the sender do not alter this form's
                    // selection.
                    m_SelectedElements = new List<uint>(((ElementsSelectedParam)e.Param1).listSelectElements);
                    break;
                case ViewEventId.ShowCameraView:
                    {
                        // Each event opens a new owned window with its own output window for the
                        // given camera ID.
                        CameraViewWindow viewWindow = new CameraViewWindow(this);
                        viewWindow.CameraID = (uint)e.Param1;
                        viewWindow.Show(this.TopLevelControl as Form);
                        viewWindow.OutputWindowID = AddOutputWindow(viewWindow.PanelView);
                    }
                    break;
                case ViewEventId.FullScreen:
                    {
                        Form mainForm = this.TopLevelControl as Form;
                        // The state is saved before maximizing so that ExitFullScreen can restore
                        // it.
                        m_OldWindowState = mainForm.WindowState;
                        mainForm.FormBorderStyle = FormBorderStyle.None;
                        mainForm.WindowState = FormWindowState.Maximized;
                    }
                    break;
                case ViewEventId.ExitFullScreen:
                    {
                        Form mainForm = this.TopLevelControl as Form;
                        // The border is set back to Sizable, not to whatever style it had before.
                        mainForm.FormBorderStyle = FormBorderStyle.Sizable;
                        mainForm.WindowState = m_OldWindowState;
                    }
                    break;
            }
        }
    }
}
