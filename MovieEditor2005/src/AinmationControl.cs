/*
 * Hosts the timeline side of the movie editor. On the left is a sequence list with six filter
 * buttons. On the right, an animation time shaft form is embedded as a child control, and a curve
 * (key frame) form sits below a splitter. Controller notifications arrive through UpdateView, and
 * user edits go back through PlotDataManager.Instance, which holds the shared editor state,
 * current frame, range-play settings and plot data. Context-menu items share PopupCommand and
 * carry an action type name; PopupCommand_Executed parses it, and AddActionToElement runs the
 * matching dialog and adds the action to the selected sequence group's element at the current
 * frame. Scroll handlers copy horizontal scroll info between the time shaft and the curve editor
 * so the two stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MovieEditor2005.Property;
using System.Runtime.InteropServices;

using CurveDataEditControlLib;
using CurveDataManageControlLib;
using AnimationTimeShaftControlLib;
using AnimationTimeShaftControlLib.Coordinates;
using CurveDataEditControlLib.Elements;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Events;

using MovieEditor2005.DataLayer;
using MovieEditor2005.BoneSelector;


namespace MovieEditor2005
{
    public partial class AinmationControl : UserControl, MovieEditor2005.DataLayer.IView
    {
        /// <summary>
        /// Chooses what ShowPanel makes visible. Director has no case in ShowPanel, so asking for
        /// it only hides the current panel and the frame-key buttons.
        /// </summary>
        private enum EnumPanelType
        {
            Ainmation,
            FrameKey,
            Director,
        }

        // 当前显示的面板
        private Form m_CurForm;

        // 动画面板
        private AnimationTimeShaftPanel m_AnimationTimePanel = null;

        // 关键帧编辑面板
        private FrameKeyControl m_FrameKeyControl = null;

        // 骨骼动画面板
        private IKFKBoneAniForm m_BoneAniForm = null;

        // 物件组面板
        private ObjectPack.ElementHierarchyPanel m_ElementHierarchyPanel = null;

        // 摄像机节点
        private DevComponents.AdvTree.Node m_cameraNode = null;

        // 演员节点
        private DevComponents.AdvTree.Node m_actorNode = null;

        // 游戏物件节点
        private DevComponents.AdvTree.Node m_globalNode = null;

        // 轨迹节点
        private DevComponents.AdvTree.Node m_trackNode = null;

        //导演节点
        private DevComponents.AdvTree.Node m_DirectNode = null;

        /// <summary>
        /// 编辑标记
        /// </summary>
        private bool m_bShown = false;
        //捏脸动画窗口
        private FaceLiftForm m_FaceLiftForm = null;

        /// <summary>
        /// Form固定标记。若为真，窗体输出
        /// </summary>
        public bool IsShow { get { return m_bShown; } }

        /// <summary>
        /// Builds the designer layout first, because every setup step below reaches into designer
        /// fields such as panelEx1, panel2 and sequenceManageControl1.
        /// </summary>
        public AinmationControl()
        {
            InitializeComponent();

            // Order matters here. BindControlEvent dereferences both panels, so both Init calls
            // must run first. Failures are reported in a message box rather than thrown from the
            // constructor; each step is caught on its own because where the WPF types cannot load
            // (Mono) a step fails before its own body runs.
            string strFailed = string.Empty;
            // Each step runs in its own try, so one failure does not skip the later steps. All
            // failure texts are joined and shown in one box, each prefixed with the step's method
            // name, so renaming a step changes the report text.
            foreach (Action step in new Action[] { InitAnimationTimeShaft, InitFrameKeyControl, BindEvent, BindControlEvent })
            {
                try
                {
                    step();
                }
                catch (Exception ex)
                {
                    strFailed += step.Method.Name + " :" + ex.Message + "\n";
                }
            }
            if (strFailed != string.Empty)
            {
                MessageBox.Show("AinmationControl::AinmationControl :\n" + strFailed);
            }
        }

        /// <summary>
        /// 来自Controller的通知
        /// </summary>
        /// <param name="pSender">事件源</param>
        /// <param name="e">事件参数表; 参数1为数据ID, 参数2为数据附加参数</param>
        public void UpdateView(object pSender, MovieEditor2005.DataLayer.PlotEventArg e)
        {
            // Drops notifications whose sender is this control. AddActionToElement,
            // AddScriptAction and ShowLookAtForm pass this as the source when they change data, so
            // their own broadcasts do not come back here.
            if (pSender == this)
                return;

            // Only these three event ids are handled; every other id falls to default and is
            // ignored.
            switch (e.EventId)
            {
                case ViewEventId.EditStateChanged:
                    this.OnStateChanged(e);
                    break;
                case ViewEventId.SetKey:
                    this.OnSetKeyFrame(e);
                    break;
                case ViewEventId.ShowActionDialog:
                    OnShowActionDialog(e);
                    break;
                default:
                    break;
            }
        }

        private void OnStateChanged(MovieEditor2005.DataLayer.PlotEventArg e)
        {
            // Param1 must be an EnumMovieEditorState; any other payload leaves the view untouched.
            if (e.Param1 is EnumMovieEditorState)
            {
                EnumMovieEditorState newState = (EnumMovieEditorState)e.Param1;
                SetEditorState(newState);
                // Play and record hide the time shaft's frame controller and lock editing; every
                // other state unlocks. The frame controller is shown again only when
                // buttonItemDisplayKey is unchecked, so a user's choice to hide keys survives a
                // play/stop cycle.
                if (newState == EnumMovieEditorState.MES_PLAY || newState == EnumMovieEditorState.MES_REC)
                {
                    if (m_AnimationTimePanel != null)
                    {
                        m_AnimationTimePanel.AnimationTimeShaft.FrameControlerVisible = false;
                    }
                    this.EnableButton(false);
                }
                else
                {
                    if (!this.buttonItemDisplayKey.Checked)
                    {
                        if (m_AnimationTimePanel != null)
                        {
                            m_AnimationTimePanel.AnimationTimeShaft.FrameControlerVisible = true;
                        }
                    }
                    this.EnableButton(true);
                }
            }
        }

        private void OnSetKeyFrame(MovieEditor2005.DataLayer.PlotEventArg e)
        {
            // Param1 must be a bool, and only false sets a key on the selected node; true or a
            // non-bool payload does nothing.
            if (e.Param1 is bool)
            {
                bool bChanged = (bool)e.Param1;
                if (!bChanged)
                {
                    _OnSetKey();
                }
            }
        }

        /// <summary>
        /// Opens the editor window for an action that already exists. The owning element is found
        /// by the action's ObjectID. NewFaceAnimation and CameraBind are matched but open nothing,
        /// and types without a case fall to default.
        /// </summary>
        private void OnShowActionDialog(PlotEventArg e)
        {
            if (e.Param1 is KAction)
            {
                KAction action = (KAction)e.Param1;
                // The lookup result is passed on without a null check; the Show methods below that
                // receive it decide what a null element means.
                KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                switch (action.Type)
                {
                    case EnumActionType.EAT_NewFaceAnimation:
                    case EnumActionType.EAT_CameraBind:
                        {
                        }
                        break;
                    case EnumActionType.EAT_BoneAni:
                        {
                            ShowBoneAniForm(element, action);
                        }
                        break;
                    case EnumActionType.EAT_FaceLiftAnimation:
                        {
                            ShowFaceLiftForm(element, action);
                        }
                        break;
                    case EnumActionType.EAT_Material:
                        {
                            ShowMaterialForm(element,action);
                        }
                        break;
                    case EnumActionType.EAT_MatTexture:
                        {
                            ShowMtlTextureForm(action);
                        }
                        break;
                    case EnumActionType.EAT_LookAt:
                        {
                            ShowLookAtForm(element, action);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the time shaft form only once. It is registered as a view with PlotDataManager
        /// so it receives notifications too, and is then embedded in panelEx1. TopLevel must be set
        /// to false before the form is added to a Controls collection, because WinForms rejects
        /// adding a top-level form as a child.
        /// </summary>
        private void InitAnimationTimeShaft()
        {
            try
            {
                if (null == m_AnimationTimePanel)
                {
                    m_AnimationTimePanel = new AnimationTimeShaftPanel();
                    PlotDataManager.Instance.AddView(m_AnimationTimePanel);
                    m_AnimationTimePanel.TopLevel = false;
                    panelEx1.Controls.Add(m_AnimationTimePanel);
                    m_AnimationTimePanel.Dock = DockStyle.Fill;
                    m_AnimationTimePanel.Show();
                    // Binds the sequence list to the same time shaft, so selecting and adding
                    // groups on the left acts on this panel's data.
                    sequenceManageControl1.Bind(m_AnimationTimePanel.AnimationTimeShaft);
                    // m_CurForm starts as the time shaft; ShowPanel hides whatever this field
                    // points to.
                    m_CurForm = (Form)m_AnimationTimePanel;
                }
            }
            catch (Exception ex)
            {
                // The error is shown here rather than rethrown, so the constructor's loop counts
                // this step as passed. m_AnimationTimePanel may stay null, or be set but only
                // partly set up, which is why most handlers test it for null.
                string msg = "AinmationControl::InitAnimationPanel :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Embeds the curve editor in panel2 in the same way as the time shaft. This method has no
        /// catch, so a failure here goes to the constructor's loop report.
        /// </summary>
        private void InitFrameKeyControl()
        {
            if (null == m_FrameKeyControl)
            {
                m_FrameKeyControl = new FrameKeyControl();
                m_FrameKeyControl.TopLevel = false;
                panel2.Controls.Add(m_FrameKeyControl);
                m_FrameKeyControl.Dock = DockStyle.Fill;
                m_FrameKeyControl.Visible = true;

                // panel2 starts hidden; buttonItemCurve toggles it, so the curve editor is off
                // until the user asks for it.
                panel2.Visible = false;
            }
        }

        /// <summary>
        /// Wires the scroll alignment in both directions: a zoom or scroll on the time shaft pushes
        /// into the curve editor, and a scroll on the curve editor pushes back. Both panels are
        /// dereferenced, so a null panel raises here and is reported in a box.
        /// </summary>
        private void BindControlEvent()
        {
            try
            {
                this.m_AnimationTimePanel.AnimationTimeShaft.CanvasScaleChanged += animationTimeShaftControl_CanvasScaleChanged;
                this.m_AnimationTimePanel.AnimationTimeShaft.ScrollChanged += animationTimeShaftControl_ScrollChanged;
                this.m_FrameKeyControl.CurveDataEdit.ScrollChanged += curveDataEditControl_ScrollChanged;
            }
            catch (Exception ex)
            {
                string msg = "AinmationControl::BindControlEvent :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Must mirror BindControlEvent handler for handler; a handler left out here would stay
        /// attached to the panel's events.
        /// </summary>
        private void UnbindControlEvent()
        {
            try
            {
                this.m_AnimationTimePanel.AnimationTimeShaft.CanvasScaleChanged -= animationTimeShaftControl_CanvasScaleChanged;
                this.m_AnimationTimePanel.AnimationTimeShaft.ScrollChanged -= animationTimeShaftControl_ScrollChanged;
                this.m_FrameKeyControl.CurveDataEdit.ScrollChanged -= curveDataEditControl_ScrollChanged;
            }
            catch (Exception ex)
            {
                string msg = "AinmationControl::UnbindControlEvent :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// A zoom changes the total scroll length, so the curve editor is realigned exactly as
        /// after a scroll.
        /// </summary>
        private void animationTimeShaftControl_CanvasScaleChanged(object sender, EventArgs e)
        {
            this.CoordinateCurveDataEditControl();
        }

        /// <summary>
        /// Copies the time shaft's current frame into the curve editor's cursor;
        /// curveDataEditControl_AfterTimeShaftCursorMoved does the same in the other direction.
        /// </summary>
        private void animationTimeShaftControl_TimeShaftFrameChanged(object sender, EventArgs e)
        {
            try
            {
                int frame = m_AnimationTimePanel.AnimationTimeShaft.TimeShaftFrame;
                m_FrameKeyControl.CurveDataEdit.UpdateCurrentFrame(frame, false);
            }
            catch (Exception ex)
            {
                string msg = "AinmationControl::animationTimeShaftControl_TimeShaftFrameChanged :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        private void curveDataEditControl_AfterTimeShaftCursorMoved(object sender, EventArgs e)
        {
            try
            {
                int frame = m_FrameKeyControl.CurveDataEdit.TimeShaftCursorFrame;
                m_AnimationTimePanel.AnimationTimeShaft.UpdateCurrentFrame(frame, false);
            }
            catch (Exception ex)
            {
                string msg = "AinmationControl::curveDataEditControl_AfterTimeShaftCursorMoved :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// One-way copy: the time shaft is the source, and the curve editor takes its values.
        /// </summary>
        private void animationTimeShaftControl_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            this.CoordinateCurveDataEditControl();
        }

        /// <summary>
        /// The reverse copy: the curve editor is the source, and the time shaft takes its values.
        /// </summary>
        private void curveDataEditControl_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            this.CoordinateAnimationTimeShaftControl();
        }

        /// <summary>
        /// Reads three values from the time shaft: start position, total scroll length and viewport
        /// width. They are passed unchanged to the curve editor, so after the call both report the
        /// same horizontal scroll state.
        /// </summary>
        private void CoordinateCurveDataEditControl()
        {
            try
            {
                double startHorScrollPosition, totalHorScrollLength, viewportHorWidth;
                m_AnimationTimePanel.AnimationTimeShaft.GetHorizontalScrollInfo(out startHorScrollPosition, out totalHorScrollLength, out viewportHorWidth);
                m_FrameKeyControl.CurveDataEdit.UpdateHorizontalScroll(startHorScrollPosition, totalHorScrollLength, viewportHorWidth);
            }
            catch (Exception ex)
            {
                string msg = "AinmationControl::CoordinateCurveDataEditControl :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Same three-value copy as CoordinateCurveDataEditControl, with source and target swapped.
        /// </summary>
        private void CoordinateAnimationTimeShaftControl()
        {
            try
            {
                double startHorScrollPosition, totalHorScrollLength, viewportHorWidth;
                m_FrameKeyControl.CurveDataEdit.GetHorizontalScrollInfo(out startHorScrollPosition, out totalHorScrollLength, out viewportHorWidth);
                m_AnimationTimePanel.AnimationTimeShaft.UpdateHorizontalScroll(startHorScrollPosition, totalHorScrollLength, viewportHorWidth);
            }
            catch (Exception ex)
            {
                string msg = "AinmationControl::CoordinateAnimationTimeShaftControl :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        public void InitData()
        {

        }

        /// <summary>
        /// Resets each panel that exists. The bone form is cleared only while it is alive, through
        /// its own method. The element hierarchy panel is closed instead of cleared; a modeless
        /// form is disposed on Close, so its button builds a new one next time. The face lift form
        /// is cleared but stays open.
        /// </summary>
        public void ClearData()
        {
            if (m_BoneAniForm != null && !m_BoneAniForm.IsDisposed)
            {
                ClearBoneAniForm();
            }

            if (m_AnimationTimePanel != null)
            {
                m_AnimationTimePanel.ClearData();
            }
            if (m_FrameKeyControl != null)
            {
                m_FrameKeyControl.ClearData();
            }
            if (m_ElementHierarchyPanel != null)
            {
                m_ElementHierarchyPanel.Close();
            }
            if (m_FaceLiftForm != null && !m_FaceLiftForm.IsDisposed)
            {
                m_FaceLiftForm.ClearData();
            }
        }

        // A method of its own: where the bone form's WPF types cannot load (Mono), a call to it
        // written in ClearData would stop ClearData as a whole.
        private void ClearBoneAniForm()
        {
            m_BoneAniForm.ClearAllData();
        }

        /// <summary>
        /// Hides the form m_CurForm points to, then shows and records the requested one. The
        /// frame-key navigation buttons are hidden first and shown again only for FrameKey. If the
        /// requested panel is null, m_CurForm keeps pointing at the hidden form and nothing is
        /// shown.
        /// </summary>
        private void ShowPanel(EnumPanelType panelType)
        {
            if (m_CurForm != null)
            {
                m_CurForm.Visible = false;
            }
            itemContainerFrameKey.Visible = false;
            switch (panelType)
            {
                case EnumPanelType.Ainmation:
                    // 暂时时间轴
                    if (m_AnimationTimePanel != null)
                    {
                        m_AnimationTimePanel.Visible = true;
                        m_CurForm = m_AnimationTimePanel;
                    }
                    break;
                case EnumPanelType.FrameKey:
                    // 关键帧编辑面板
                    if (m_FrameKeyControl != null)
                    {
                        m_FrameKeyControl.Visible = true;
                        m_CurForm = m_FrameKeyControl;
                        this.itemContainerFrameKey.Visible = true;
                    }
                    break;
                default:
                    break;
            }
        }

        private void buttonItemAni_Click(object sender, EventArgs e)
        {
            ShowPanel(EnumPanelType.Ainmation);
        }

        private void buttonItemDirector_Click(object sender, EventArgs e)
        {
            ShowPanel(EnumPanelType.Director);
        }

        /// <summary>
        /// Toggles only the lower curve panel; the splitter docked above it stays in place.
        /// </summary>
        private void buttonItemCurve_Click(object sender, EventArgs e)
        {
            panel2.Visible = !panel2.Visible;
        }

        /// <summary>
        /// Radio behaviour for the six filter buttons. The index order is All 0, Camera 1, Actor 2,
        /// global effects 3, Director 4, Selected 5. For example, SetButtonChecked(2) checks only
        /// buttonItemActor; an index outside 0..5 unchecks them all.
        /// </summary>
        private void SetButtonChecked(int i)
        {
            this.buttonItemAll.Checked = (i == 0);
            this.buttonItemCamera.Checked = (i == 1);
            this.buttonItemActor.Checked = (i == 2);
            this.buttonItemNullObj.Checked = (i == 3);
            this.buttonItemDire.Checked = (i == 4);
            this.buttonItemSelected.Checked = (i == 5);

        }

        /// <summary>
        /// The implicit members run 0 to 9, so the explicit 10, 11 and 12 continue the same
        /// sequence. SetAdvTreeNodeVisable compares only the node members.
        /// </summary>
        private enum EnumImageType
        {
            Root,
            ObjectRoot,
            CameraNode,
            GlobalSfxNode,
            ActorNode,
            TrackNode,
            Camera,
            GlobalSfx,
            Actor,
            Track,
            DirectNode      = 10,
            Director        = 11,
            Action          = 12
        }

        /// <summary>
        /// ObjectRoot shows all five category nodes. Any other value shows only the node whose type
        /// matches and hides the rest, so a non-node value such as Camera hides all five. Null
        /// nodes are skipped.
        /// </summary>
        private void SetAdvTreeNodeVisable(EnumImageType eType)
        {
            if (eType == EnumImageType.ObjectRoot)
            {
                if (null != m_cameraNode)
                {
                    m_cameraNode.Visible = true;
                }
                if (null != m_actorNode)
                {
                    m_actorNode.Visible = true;
                }
                if (null != m_globalNode)
                {
                    m_globalNode.Visible = true;
                }
                if (null != m_trackNode)
                {
                    m_trackNode.Visible = true;
                }
                if (null != m_DirectNode)
                {
                    m_DirectNode.Visible = true;
                }
            }
            else
            {
                if (null != m_cameraNode)
                {
                    m_cameraNode.Visible = eType == EnumImageType.CameraNode;
                }
                if (null != m_actorNode)
                {
                    m_actorNode.Visible = eType == EnumImageType.ActorNode;
                }
                if (null != m_globalNode)
                {
                    m_globalNode.Visible = eType == EnumImageType.GlobalSfxNode;
                }
                if (null != m_trackNode)
                {
                    m_trackNode.Visible = eType == EnumImageType.TrackNode;
                }

                if (null != m_DirectNode)
                {
                    m_DirectNode.Visible = eType == EnumImageType.DirectNode;
                }
            }
        }

        /// <summary>
        /// The only filter that calls AllSequenceGroupVisable; the others narrow the time shaft to
        /// a single object type.
        /// </summary>
        private void buttonItemAll_Click(object sender, EventArgs e)
        {
            if (null != m_AnimationTimePanel)
            {
                m_AnimationTimePanel.AllSequenceGroupVisable(true);
            }
            SetButtonChecked(0);
            SetAdvTreeNodeVisable(EnumImageType.ObjectRoot);
            sequenceManageControl1.HeaderName = "全部";
        }

        /// <summary>
        /// Each type filter follows the same three steps: narrow the time shaft to one
        /// EnumObjectType, move the radio check, then match the tree nodes and the header text.
        /// </summary>
        private void buttonItemCamera_Click(object sender, EventArgs e)
        {
            if (null != m_AnimationTimePanel)
            {
                m_AnimationTimePanel.SetSequenceGroupVisable(EnumObjectType.MOT_CAMERA);
            }
            SetButtonChecked(1);
            SetAdvTreeNodeVisable(EnumImageType.CameraNode);
            sequenceManageControl1.HeaderName = "摄像机";
        }

        private void buttonItemActor_Click(object sender, EventArgs e)
        {
            if (null != m_AnimationTimePanel)
            {
                m_AnimationTimePanel.SetSequenceGroupVisable(EnumObjectType.MOT_ACTOR);
            }
            SetButtonChecked(2);
            SetAdvTreeNodeVisable(EnumImageType.ActorNode);
            sequenceManageControl1.HeaderName = "演员";
        }

        private void buttonItemNullObj_Click(object sender, EventArgs e)
        {
            if (null != m_AnimationTimePanel)
            {
                m_AnimationTimePanel.SetSequenceGroupVisable(EnumObjectType.MOT_GLOBAL);
            }
            SetButtonChecked(3);
            SetAdvTreeNodeVisable(EnumImageType.GlobalSfxNode);
            sequenceManageControl1.HeaderName = "全局特效";
        }

        /// <summary>
        /// Unlike the other type filters, Director does not call SetAdvTreeNodeVisable, so the tree
        /// nodes keep whatever visibility they had before.
        /// </summary>
        private void buttonItemDire_Click(object sender, EventArgs e)
        {
            if (null != m_AnimationTimePanel)
            {
                m_AnimationTimePanel.SetSequenceGroupVisable(EnumObjectType.MOT_DIRECTOR);
            }
            SetButtonChecked(4);
            sequenceManageControl1.HeaderName = "导演";
        }

        /// <summary>
        /// Shows the groups of the current selection. Tree-node visibility and the other filters'
        /// state are left as they were.
        /// </summary>
        private void buttonItemSelected_Click(object sender, EventArgs e)
        {
            if (null != m_AnimationTimePanel)
            {
                m_AnimationTimePanel.SeleectedSequenceGroupVisable(true);
            }
            SetButtonChecked(5);
            sequenceManageControl1.HeaderName = "当前选中";
        }

        private void buttonItemPlay_Click(object sender, EventArgs e)
        {
            // The state is read from PlotDataManager, not from this button's icon, so the toggle
            // follows state changes made elsewhere.
            EnumMovieEditorState state = PlotDataManager.Instance.EditorState;

            //如果是录制状态,不响应按钮动作
            if (EnumMovieEditorState.MES_REC == state)
                return;

            //如果是播放状态,暂停
            if (EnumMovieEditorState.MES_PLAY == state)
            {
                // The source argument is null rather than this. UpdateView drops only
                // notifications whose sender is this control, so a state change started here is
                // not filtered out there.
                PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_PAUSE, true);
            }
            else if (EnumMovieEditorState.MES_PAUSE == state)
            {
                PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_PAUSE, true);
            }
            else                  //不是播放状态 进入播放状态
            {
                // Every state other than REC, PLAY and PAUSE, such as stop, asks for PLAY.
                PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_PLAY, true);
            }
        }
        /// <summary>
        /// In imageList1, index 2 is the play icon and index 3 the pause icon. The button shows
        /// pause only while playing, and it is disabled only while recording, so recording cannot
        /// be paused from this button.
        /// </summary>
        public void SetEditorState(EnumMovieEditorState EditorState)
        {
            if (EnumMovieEditorState.MES_REC == EditorState)
            {
                buttonItemPlay.ImageIndex = 2;
                buttonItemPlay.Tooltip = "播放";
                buttonItemPlay.Enabled = false;
            }
            else if (EnumMovieEditorState.MES_PLAY == EditorState)
            {
                buttonItemPlay.ImageIndex = 3;
                buttonItemPlay.Tooltip = "暂停";
                buttonItemPlay.Enabled = true;
            }
            else
            {
                buttonItemPlay.ImageIndex = 2;
                buttonItemPlay.Tooltip = "播放";
                buttonItemPlay.Enabled = true;
            }
        }

        /// <summary>
        /// Locks or unlocks the panels and the editing items on the toolbar. The play, stop and
        /// loop buttons are not in this list, so playback stays controllable while everything else
        /// is locked. The start and end labels are not touched.
        /// </summary>
        private void EnableButton(bool bEnable)
        {
            this.panel2.Enabled = bEnable;
            this.panelEx1.Enabled = bEnable;
            this.splitContainer1.Panel1.Enabled = bEnable;

            this.buttonItemCurve.Enabled = bEnable;
            this.buttonItem_BackToRoot.Enabled = bEnable;
            this.buttonItem_ShowElementhierarchy.Enabled = bEnable;
            this.buttonItemDisplayKey.Enabled = bEnable;
            this.checkBoxItemRangePlay.Enabled = bEnable;
            this.textBoxItemPlaySpeed.Enabled = bEnable;
            this.textBoxItemStartFrame.Enabled = bEnable;
            this.textBoxItemEndFrame.Enabled = bEnable;
        }

        /// <summary>
        /// Sequence-list events: adding a node opens the context menu for its type, key-up handles
        /// Delete, and adding a key frame sets a key on the clicked group.
        /// </summary>
        private void BindEvent()
        {
            sequenceManageControl1.OnAddNode += SequenceManageControl_OnAddNode;
            sequenceManageControl1.OnEditorKeyUp += SequenceManageControl_OnEditorKeyUp;
            sequenceManageControl1.OnAddKeyFrame += OnSetKey;
        }

        /// <summary>
        /// Returns null when the time shaft panel does not exist; callers treat null as "nothing
        /// selected" and return.
        /// </summary>
        private AnimationTimeShaftControlLib.Elements.SequenceGroupElement GetSelectedSequenceGroupElement()
        {
            if (null == m_AnimationTimePanel)
                return null;
            return m_AnimationTimePanel.AnimationTimeShaft.GetSelectedSequenceGroupElement();
        }

        /// <summary>
        /// Returns -1 when the panel is missing. Otherwise it returns the id the time shaft gives
        /// the new element, with the action type passed as its int value.
        /// </summary>
        private int AddSequenceElement(int nSequenceGroupElement, EnumActionType actionType)
        {
            if (null == m_AnimationTimePanel)
                return -1;

            int nSequenceElement = m_AnimationTimePanel.AddSequenceElement(nSequenceGroupElement, (int)actionType);
            return nSequenceElement;
        }

        private void SequenceManageControl_OnEditorKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

            // Only the Delete key acts. The cast assumes every group's Data is an ElementTag; any
            // other object throws InvalidCastException.
            if (System.Windows.Input.Key.Delete == e.Key)
            {
                //取出当前选择序列组
                SequenceGroupElement seqGroup = this.GetSelectedSequenceGroupElement();
                if (null != seqGroup)
                {
                    ElementTag tag = (ElementTag)seqGroup.Data;
                    // Director and camera groups are never removed this way. Every other group's
                    // element is removed from plot data, with a null source.
                    if (tag.objectType == EnumObjectType.MOT_DIRECTOR || tag.objectType == EnumObjectType.MOT_CAMERA)
                        return;
                    PlotDataManager.Instance.RemoveElement(tag.elementID, null);
                }
            }
        }

        // 增加节点
        private void SequenceManageControl_OnAddNode(object sender, SequenceGroupElementEventArgs e)
        {
            // Selects the clicked group before the menu opens. PopupCommand_Executed later reads
            // the selected group, so without this the action would go to whatever was selected
            // before.
            SequenceGroupElement sequenceGroupElement = e.SequenceGroupElement;
            if (null == m_AnimationTimePanel)
            {
                return ;
            }
            m_AnimationTimePanel.AnimationTimeShaft.SelectSequenceGroupElement(sequenceGroupElement.ID);

            ElementTag tag = (ElementTag)sequenceGroupElement.Data;

            ShowContextMenu(tag.objectType);
        }

        /// <summary>
        /// Sets the key only on the first selected node; an empty selection or a null first entry
        /// does nothing. Invoke runs the call on the control's UI thread and waits for it to
        /// finish, and it throws if the control's window handle does not exist yet.
        /// </summary>
        private void _OnSetKey()
        {
            if (null == m_AnimationTimePanel)
            {
                return;
            }
            List<NodeElement> src = m_AnimationTimePanel.AnimationTimeShaft.GetSelectedNodeElementGroup();
            if (src.Count < 1)
                return;

            NodeElement element = src[0];
            if (null == element)
                return;

            this.Invoke(new Action(() => {
                m_AnimationTimePanel.SetFrameKey(element);
            }));
        }

        // 设置关键帧
        private void OnSetKey(object sender, BaseElementEventArgs e)
        {
            // Only sequence groups are handled. The group is selected first so that the selection
            // _OnSetKey reads belongs to it.
            if (!(e.CurrentElement is SequenceGroupElement))
                return;

            SequenceGroupElement seqGroup = e.CurrentElement as SequenceGroupElement;
            if (null == m_AnimationTimePanel)
            {
                return;
            }
            m_AnimationTimePanel.AnimationTimeShaft.SelectSequenceGroupElement(seqGroup.ID);

            _OnSetKey();
        }

        /// <summary>
        /// Maps an object type to its popup item. Types with no popup, and any value not listed,
        /// open nothing. The menu opens at the current mouse position in screen coordinates.
        /// </summary>
        private void ShowContextMenu(EnumObjectType objType)
        {
            DevComponents.DotNetBar.ButtonItem item = null;
            switch (objType)
            {
                case EnumObjectType.MOT_CAMERA:
                    item = CameraPopup;
                    break;
                case EnumObjectType.MOT_ACTOR:
                    item = ActorPopup;
                    break;
                case EnumObjectType.MOT_GLOBAL:
                    item = GlobalObjectPopup;
                    break;
                case EnumObjectType.MOT_DIRECTOR:
                    item = DirectorPopup;
                    break;
                case EnumObjectType.MOT_PLAYER:
                    item = PlayerPopup;
                    break;
                case EnumObjectType.MOT_GROUP:
                    item = GroupPopup;
                    break;
                case EnumObjectType.MOT_POINTLIGHT:
                    item = PointLightPopup;
                    break;
                case EnumObjectType.MOT_MATERIAL:
                    item = MaterialPopup;
                    break;
                default:
                    break;
            }
            if (null != item)
            {
                item.PopupMenu(Control.MousePosition);
            }
        }

        /// <summary>
        /// Every menu item wired to PopupCommand carries an EnumActionType member name as its
        /// CommandParameter, for example "EAT_Dof". Enum.Parse throws ArgumentException for a name
        /// that is not a member, so a new item's parameter must match the enum spelling exactly.
        /// The action is placed at the current time shaft frame.
        /// </summary>
        private void PopupCommand_Executed(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ICommandSource source = sender as DevComponents.DotNetBar.ICommandSource;
            if (source.CommandParameter is string)
            {
                //取出当前动作类型
                EnumActionType type = (EnumActionType)Enum.Parse(typeof(EnumActionType), source.CommandParameter.ToString());

                //取出当前选择序列组
                SequenceGroupElement sequenceGroupElement = this.GetSelectedSequenceGroupElement();
                AddActionToElement(sequenceGroupElement, type, PlotDataManager.Instance.TimeShaft);
            }
        }

        /// <summary>
        /// Adds one action to the selected group's element. The switch gathers per-type values,
        /// often through a dialog, and any cancel returns before anything is added. The shared tail
        /// then appends the text and start frame, adds the action, and broadcasts ActionSelected.
        /// Types with no case, such as EAT_KeyTrack or EAT_Dof, get only the prefix as text and no
        /// extra values. Any exception is shown in a box.
        /// </summary>
        private void AddActionToElement(SequenceGroupElement sequenceGroupElement, EnumActionType actionType, int nFrame)
        {
            KAction action = null;
            try
            {
                // No selected group means nothing is added and no message is shown.
                if (null == sequenceGroupElement)
                    return;

                //取出当前选择序列组的帧单元绑定的数据ID
                ElementTag tag = (ElementTag)sequenceGroupElement.Data;

                // The prefix is the default display text. Cases that need more build on it or
                // replace it.
                string strPrefix1 = Helper.GetActionPrefix(actionType); // 动作名前缀
                string strActionText = strPrefix1;
                List<KValue> ListValue = new List<KValue>();
                switch (actionType)
                {
                    // Freeze needs no values; only the display text gains a suffix.
                    case EnumActionType.EAT_FreezeAnimation:
                        {
                            strActionText = strPrefix1 + "_定格动画";
                        }
                        break;
                    // 上下半身动画
                    case EnumActionType.EAT_SplitAnimation:
                        {
                            // Support is checked before the animation dialog opens, so an
                            // unsupported actor never sees the picker.
                            if (!ActionDialog.IsCanSplitAni(tag.elementID))
                            {
                                MessageBox.Show("角色不支持上下半身动作！无法添加动作");
                                return;
                            }

                            string strAni = string.Empty;
                            if (!ActionDialog.ShowAnimationDialog(tag.elementID, out strAni, false))
                            {
                                return;
                            }
                            // The action length is the animation's length in frames, read from the
                            // chosen file. The display text uses the file name without folder or
                            // extension; for example, "x/y/run.ani" gives prefix + "_run".
                            float fAniLength = CommandHelper.GetAnimationFrameLength(strAni);
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strAni)); // 动作资源
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, fAniLength));            // 动作长度
                            strActionText = strPrefix1 + "_" + System.IO.Path.GetFileNameWithoutExtension(strAni);
                        }
                        break;
                    // 角色动画
                    case EnumActionType.EAT_ActorAnimation:
                        {
                            string strAni = string.Empty;
                            if (!ActionDialog.ShowAnimationDialog(tag.elementID, out strAni, false))
                            {
                                return;
                            }
                            float fAniLength = CommandHelper.GetAnimationFrameLength(strAni);
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strAni)); // 动作资源
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, fAniLength));            // 动作长度
                            strActionText = strPrefix1 + "_" + System.IO.Path.GetFileNameWithoutExtension(strAni);
                        }
                        break;
                    // 脸部动画
                    case EnumActionType.EAT_NewFaceAnimation:
                        {
                            string strAni = string.Empty;
                            // The only difference from EAT_ActorAnimation is the true passed as
                            // the dialog's third argument.
                            if (!ActionDialog.ShowAnimationDialog(tag.elementID, out strAni, true))
                            {
                                return;
                            }
                            float fAniLength = CommandHelper.GetAnimationFrameLength(strAni);
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strAni)); // 动作资源
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, fAniLength));            // 动作长度
                            strActionText = strPrefix1 + "_" + System.IO.Path.GetFileNameWithoutExtension(strAni);
                        }
                        break;
                    // 表情动画
                    case EnumActionType.EAT_FaceMotion:
                        {
                            string strAni = string.Empty;
                            int iFaceMotionType = 0;
                            string strActionText2 = string.Empty;
                            if (!ActionDialog.ShowFaceAniDialog(tag.elementID, out iFaceMotionType, out strActionText2, out strAni))
                            {
                                return;
                            }
                            // Face motion stores two lengths from two different helpers: the frame
                            // length as the action length, and the animation length as its own
                            // property.
                            float fAniLength = CommandHelper.GetAnimationFrameLength(strAni);
                            float fAniLength2 = CommandHelper.GetAnimationLength(strAni);
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_FaceMotionType, iFaceMotionType));  // 表情类型
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, fAniLength));                // 动作长度
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniLength, fAniLength2)); // 动画长度
                            strActionText = strPrefix1 + "_" + strActionText2;
                        }
                        break;
                    // 轨迹动画
                    case EnumActionType.EAT_Track:
                    case EnumActionType.EAT_TrackCLK:
                    case EnumActionType.EAT_PDCameraTrack:
                        {
                            // The id starts at uint.MaxValue and is stored cast to int. The
                            // display text takes the track element's name, or "_Null" when no
                            // element has that id.
                            uint id = uint.MaxValue;
                            if (!ActionDialog.ShowTrackDialog(out id))
                            {
                                return;
                            }
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Track_DataTrackID, (int)id));
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(id);
                            if (element != null)
                            {
                                strActionText = strPrefix1 + "_" + element.MovieObject.Text;
                            }
                            else
                            {
                                strActionText = strPrefix1 + "_Null";
                            }
                        }
                        break;
                    // 绑定
                    case EnumActionType.EAT_Bind:
                        {
                            // The bind dialog fills ListValue and the display text through ref, so
                            // nothing is added here.
                            if (!ActionDialog.ShowBindDialog(tag.elementID, ref ListValue, ref strActionText))
                            {
                                return;
                            }
                        }
                        break;
                    // 摄像头激活
                    case EnumActionType.EAT_CameraActive:
                        {
                            // The picker lists only camera elements and opens at the mouse. It
                            // stores the chosen camera's element id and a fixed length of 1.0.
                            KObjSelectPanel _objSelectPanel = new KObjSelectPanel();
                            _objSelectPanel.EnableSelected(EnumObjectType.MOT_CAMERA, true);
                            _objSelectPanel.InitList();
                            _objSelectPanel.Text = "镜头选择";
                            _objSelectPanel.StartPosition = FormStartPosition.Manual;
                            _objSelectPanel.Location = Control.MousePosition;
                            if (DialogResult.OK == _objSelectPanel.ShowDialog())
                            {
                                int selecteItem = (int)_objSelectPanel.SelectElementID;
                                ListValue.Add(new KValue(EnumPropertyType.EPT_Action_ActiveCameraElementID, selecteItem));
                                ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, 1.0f));
                            }
                            else
                            {
                                return;
                            }
                        }
                        break;
                    //背景音乐
                    case EnumActionType.EAT_Music:
                        {
                            // The file path is stored relative to EditorLayer.RootDir, and the
                            // action gets a fixed length of 4.0. An empty file name is treated
                            // like a cancel.
                            OpenFileDialog openFileDialog1 = new OpenFileDialog();
                            openFileDialog1.Filter = "";
                            openFileDialog1.Multiselect = false;
                            openFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
                            openFileDialog1.FileName = "";
                            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            if ("" == openFileDialog1.FileName)
                            {
                                return;
                            }
                            //动作名称
                            strActionText = strPrefix1 + "_" + FileHelper.GetFileNameNoExt(openFileDialog1.FileName);

                            // 取相对地址
                            string musicFile = FileHelper.GetRelativePath(EditorLayer.RootDir, openFileDialog1.FileName);

                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Music_FileName, musicFile));
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, 4.0f));  // 动作长度
                        }
                        break;
                    case EnumActionType.EAT_SubTitles:
                        {
                            // The subtitle panel supplies every value, and the display text stays
                            // the bare prefix.
                            KCreateSubTitilesActionPanel kCreateSubTitilesActionPanel = new KCreateSubTitilesActionPanel();
                            if (DialogResult.OK != kCreateSubTitilesActionPanel.ShowDialog())
                            {
                                return;
                            }
                            foreach (KValue kValue in kCreateSubTitilesActionPanel.ListValue)
                            {
                                ListValue.Add(kValue);
                            }
                        }
                        break;
                    // 动态天气
                    case EnumActionType.EAT_DynamicWeather:
                        {
                            strActionText = strPrefix1 + "_" + "雨雪";
                        }
                        break;
                    // 隐藏|显示 动作
                    case EnumActionType.EAT_Visible:
                        {
                            // Visibility actions get a fixed length of 1.0 and no other values.
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, 1.0f));
                        }
                        break;
                    // 玩家动作
                    case EnumActionType.EAT_PlayerAnimation:
                        {
                            string strAni = string.Empty;
                            int iAniId = 0;
                            // The stored values are the animation id and the frame length of the
                            // returned resource. The display text uses the name EditorConfig gives
                            // for that id.
                            if (!ActionDialog.ShowPlayerAniDialog(tag.elementID, out iAniId, out strAni))
                            {
                                return;
                            }
                            float fAniLength = CommandHelper.GetAnimationFrameLength(strAni);
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniID, iAniId));
                            ListValue.Add(new KValue(EnumPropertyType.EPT_ActionLength, fAniLength));
                            string aniName = EditorConfig.Instance.GetAnimationName(iAniId);
                            strActionText = strPrefix1 + "_" + aniName;
                        }
                        break;
                    // 光照
                    // 远山
                    // 云层
                    // 雾
                    // 天空盒
                    // 太阳光晕
                    // 月亮光晕
                    case EnumActionType.EAT_EnvLight:
                    case EnumActionType.EAT_EnvFarMountain:
                    case EnumActionType.EAT_EnvCloud:
                    case EnumActionType.EAT_EnvFog:
                    case EnumActionType.EAT_EnvSkyBox:
                    case EnumActionType.EAT_EnvLensFlare_Sun:
                    case EnumActionType.EAT_EnvLensFlare_Moon:
                        {
                            // Fog, sun and moon lens flares, and the sky box use the first
                            // existing effect of that type with no dialog; if none exists, nothing
                            // is added. Light, far mountain and cloud are picked in
                            // KCreateEnvActionForm. The effect type as an int and the effect's
                            // Index are stored.
                            MovieEditor2005.Environment.EnumENVEFF_TYPE enumENVEFF_TYPE = MovieEditor2005.Environment.KEnvEffect.GetEnvTypeByActionType(actionType);
                            MovieEditor2005.Environment.KEnvEffect kSelectEnvEffect = null;
                            if (MovieEditor2005.Environment.EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG == enumENVEFF_TYPE 				        // 雾
                                || MovieEditor2005.Environment.EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_MOON == enumENVEFF_TYPE 	    // 月亮
                                || MovieEditor2005.Environment.EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_SUN == enumENVEFF_TYPE 	    // 太阳
                                || MovieEditor2005.Environment.EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX == enumENVEFF_TYPE 	// 天空盒
                                )
                            {
                                MovieEditor2005.Environment.KEnvEffect[] kEnvEffectList = MovieEditor2005.Environment.KEnvironmentManager.Instance.GetEnvEffect(enumENVEFF_TYPE);
                                if (0 == kEnvEffectList.Length)
                                {
                                    return;
                                }
                                kSelectEnvEffect = kEnvEffectList[0];
                            }
                            else
                            {
                                KCreateEnvActionForm kCreateEnvActionForm = new KCreateEnvActionForm(enumENVEFF_TYPE);
                                if (DialogResult.OK != kCreateEnvActionForm.ShowDialog(this))
                                {
                                    return;
                                }
                                kSelectEnvEffect = kCreateEnvActionForm.SelectEnvEffect;
                            }

                            if (null == kSelectEnvEffect)
                            {
                                return;
                            }
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_EnvBase_EnvType, (int)enumENVEFF_TYPE));
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_EnvBase_EnvIndex, kSelectEnvEffect.Index));
                        }
                        break;
                    // 全局SFX
                    case EnumActionType.EAT_GlobalSFX:
                        {
                            // The browser shows the two effect packs, and the selected resource
                            // path is stored as the effect id.
                            MovieEditor.ResourceExplorer.ResourceBrower resourceBrower = new MovieEditor.ResourceExplorer.ResourceBrower(EngineLayer.atlEngine, EditorLayer.StartupPath, EditorLayer.RootDir);
                            resourceBrower.EnableResource[8] = true;
                            resourceBrower.EnableResource[11] = true;
                            ResourcePack.KResourcePack resourcePack        = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\特效");
                            ResourcePack.KResourcePack resourcePackNew     = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\新特效");
                            resourceBrower.AddPack(resourcePack, true);
                            resourceBrower.AddPack(resourcePackNew, true);
                            resourceBrower.InitResourceBrower();
                            if (DialogResult.OK != resourceBrower.ShowDialog())
                            {
                                return;
                            }
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID, resourceBrower.SelectedResource.Path));
                        }
                        break;
                    // Same browser as EAT_GlobalSFX, plus fixed X and Y values of 100.
                    case EnumActionType.EAT_ScreenSFX:
                        {
                            MovieEditor.ResourceExplorer.ResourceBrower resourceBrower = new MovieEditor.ResourceExplorer.ResourceBrower(EngineLayer.atlEngine, EditorLayer.StartupPath, EditorLayer.RootDir);
                            resourceBrower.EnableResource[8]       = true;
                            resourceBrower.EnableResource[11]   = true;
                            ResourcePack.KResourcePack resourcePack        = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\特效");
                            ResourcePack.KResourcePack resourcePackNew     = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\新特效");
                            resourceBrower.AddPack(resourcePack,true);
                            resourceBrower.AddPack(resourcePackNew, true);
                            resourceBrower.InitResourceBrower();
                            if (DialogResult.OK != resourceBrower.ShowDialog())
                            {
                                return;
                            }
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName, resourceBrower.SelectedResource.Path));
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_ScreenSFX_X, 100.0f));
                            ListValue.Add(new KValue(EnumPropertyType.EPT_Action_ScreenSFX_Y, 100.0f));
                        }
                        break;
                    // Material, texture and camera-bind dialogs fill ListValue and the display
                    // text through ref, just as the bind dialog does.
                    case EnumActionType.EAT_Material:
                        {
                            if (!ActionDialog.ShowMaterialDialog(tag.elementID, ref ListValue, ref strActionText))
                            {
                                return;
                            }
                        }
                        break;
                    case EnumActionType.EAT_MatTexture:
                        {
                            if (!ActionDialog.ShowMaterialTextureDialog(tag.elementID, ref ListValue, ref strActionText))
                            {
                                return;
                            }
                        }
                        break;
                    case EnumActionType.EAT_CameraBind:
                        {
                            if (!ActionDialog.ShowCameraBindDialog(tag.elementID, ref ListValue, ref strActionText))
                            {
                                return;
                            }                            
                        }
                        break;
                    case EnumActionType.EAT_LookAt:
                        {
                            // The look-at panel also fills the values and text by ref; a false
                            // result is a cancel.
                            ActorLookAtPanel _ActorLookAtPanel = new ActorLookAtPanel();
                            if (!_ActorLookAtPanel.DoModel(tag.elementID,ref ListValue,ref strActionText))
                            {
                                return;
                            }
                        }
                        break;
                    default:
                        break;
                }

                // The index is appended after the switch, so texts supplied by dialogs are also
                // made distinct per element.
                strActionText = Helper.ActionTextAppendIndex(strActionText, tag.elementID);
                ListValue.Add(new KValue(EnumPropertyType.EPT_TEXT, strActionText));

                // The start frame is the nFrame argument, which PopupCommand_Executed takes from
                // PlotDataManager.Instance.TimeShaft.
                ListValue.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));                       // 动作起始帧

                action = PlotDataManager.Instance.AddAction(tag.elementID, actionType, ListValue, false, this, true);

                // The face-lift editor opens only after AddAction, because it needs the action
                // that AddAction returns.
                if (actionType == EnumActionType.EAT_FaceLiftAnimation)
                {
                    KElement element = PlotDataManager.Instance.PlotData.GetElement(tag.elementID);
                    ShowFaceLiftForm(element, action);
                }

                // Broadcast with this as the sender, so UpdateView here ignores it while other
                // views select the new action.
                PlotDataManager.Instance.UpdateAllView(this, ViewEventId.ActionSelected, action, null);
            }
            catch (Exception ex)
            {
                string msg = "AnimationControl::AddActionToElement :" + ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Opens a modeless texture browser. The action rides in the browser's Tag, which the two
        /// static handlers read. A selection change is applied to the engine at once as a preview.
        /// On closing, the action's stored texture is first restored, and an OK result then writes
        /// the new path into the action.
        /// </summary>
        public void ShowMtlTextureForm(KAction action)
        {
            if (null == action)
                return;
            if (action.Type != EnumActionType.EAT_MatTexture)
                return;

            ResourcePack.KResourcePack resourcePack        = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\纹理");
            // The current texture path is looked up as a resource so the browser can mark it as
            // the old selection.
            string textureFile                             = action[EnumPropertyType.EPT_Action_Material_Texture] as string;
            ResourcePack.KResourceInfo resourceInfo = ResourcePack.ResourceHelper.Instance.GetResource(textureFile);

            ResourceControls.TextureBrowser textureBrowser = new ResourceControls.TextureBrowser();
            textureBrowser.Init(resourcePack, EditorLayer.WorkingDir);
            textureBrowser.OldResourceInfo = resourceInfo;
            textureBrowser.Tag             = action;
            textureBrowser.FormClosing    += CloseTextureDialog;
            textureBrowser.AfterSelectChangeEvent += AfterTextureChangeEvent;
            textureBrowser.Show(null);
        }

        public void ShowMaterialForm(KElement _Element, KAction action)
        {
            if (null == action) 
                return;
            if (action.Type != EnumActionType.EAT_Material)
                return;

            // The cast requires the stored subset id to be a boxed int. A negative id opens
            // nothing.
            int subsetId = (int)action[EnumPropertyType.EPT_Action_Material_SubsetId];
            if (subsetId < 0) 
                return;

            // MaterialInsForm.ShowForm(this) returns the form, which is then filled for this
            // element and subset.
            MaterialInsForm.ShowForm(this).InitData(_Element, (uint)subsetId);
        }

        public void ShowLookAtForm(KElement _Element, KAction action)
        {
            if (null == action)
                return;

            if (EnumActionType.EAT_LookAt != action.Type)
                return;
            
            // The three values are unboxed with direct casts, so they must be stored as int, int
            // and string.
            int iBindType = (int)action[EnumPropertyType.EPT_Action_LookAt_BindType];
            int iParentId = (int)action[EnumPropertyType.EPT_Action_LookAt_Object];
            string szBindName = (string)action[EnumPropertyType.EPT_Action_LookAt_BindName];

            ActorLookAtPanel _ActorLookAtPanel = new ActorLookAtPanel();
            // The panel edits the three values by ref. On OK each one is written back by its own
            // ChangeActionValue call with this as the source.
            if (_ActorLookAtPanel.DoModel(ref iBindType,ref iParentId,ref szBindName))
            {
                PlotDataManager.Instance.ChangeActionValue(this, action.ID, EnumPropertyType.EPT_Action_LookAt_BindType, iBindType, false);
                PlotDataManager.Instance.ChangeActionValue(this, action.ID, EnumPropertyType.EPT_Action_LookAt_Object, iParentId, false);
                PlotDataManager.Instance.ChangeActionValue(this, action.ID, EnumPropertyType.EPT_Action_LookAt_BindName, szBindName, false);
            }
        }

        /// <summary>
        /// Reuses a live form by clearing and refilling it in place; only a new or disposed form is
        /// created and shown. A null element leaves the form empty. The action argument is
        /// optional, since the IKFK menu opens the form for the element alone.
        /// </summary>
        public void ShowBoneAniForm(KElement element, KAction action = null)
        {
            bool bFirst = true;
            if (m_BoneAniForm == null)
            {
                m_BoneAniForm = new IKFKBoneAniForm();
            }
            else if (m_BoneAniForm.IsDisposed)
            {
                m_BoneAniForm = new IKFKBoneAniForm();
            }
            else
            {
                bFirst = false;
                m_BoneAniForm.ClearAllData();
            }

            if (null != element)
            {
                m_BoneAniForm.InitData(element, action);
            }

            if (bFirst)
            {
                m_BoneAniForm.Show(this);
            }
        }

        private void buttonItemIKFK_Click(object sender, EventArgs e)
        {
            //取出当前选择序列组
            SequenceGroupElement sequenceGroupElement = this.GetSelectedSequenceGroupElement();
            if (null == sequenceGroupElement)
            {
                return;
            }
            //取出当前选择序列组的帧单元绑定的数据ID
            ElementTag tag = (ElementTag)sequenceGroupElement.Data;

            // 获取当前元素
            KElement element = PlotDataManager.Instance.PlotData.GetElement(tag.elementID);
            ShowBoneAniForm(element);
        }

        private void buttonItemReSet_Click(object sender, EventArgs e)
        {
            // With range play on, stop rewinds to RangeBeginFrame; otherwise it rewinds to frame
            // 0. The frame is set before the state changes to MES_STOP.
            if (checkBoxItemRangePlay.Checked)
            {
                PlotDataManager.Instance.ChangeTimeShaft(this, PlotDataManager.Instance.RangeBeginFrame, true);
            }
            else
            {
                PlotDataManager.Instance.ChangeTimeShaft(this, 0, true);
            }
            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_STOP, true);
        }

        private void checkBoxItemLoop_Click(object sender, EventArgs e)
        {
            // The loop item is a plain ButtonItem, not a check box, so its checked state is
            // flipped by hand before it is sent to the engine.
            checkBoxItemLoop.Checked = !checkBoxItemLoop.Checked;
            CommandHelper.SetPlotLoop(checkBoxItemLoop.Checked);
        }

        private void textBoxItemPlaySpeed_InputTextChanged(object sender)
        {
            // The text is parsed with the current culture. Text that does not parse, such as "abc"
            // or an empty box, is silently ignored, and the previous speed stays in effect.
            float fPlaySpeed = 1.0f;
            try
            {
                fPlaySpeed = float.Parse(textBoxItemPlaySpeed.TextBox.Text);
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_PlaySpeed, fPlaySpeed);
            }
            catch
            {
            }
        }

        private void checkBoxItemRangePlay_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // The start and end labels and boxes are enabled together with the range-play flag in
            // PlotDataManager.
            if (checkBoxItemRangePlay.Checked)
            {
                labelItemEndFrame.Enabled = true;
                labelItemStartFrame.Enabled = true;
                textBoxItemStartFrame.Enabled = true;
                textBoxItemEndFrame.Enabled = true;

                PlotDataManager.Instance.EnableRangePlay = true;
            }
            else
            {
                labelItemEndFrame.Enabled = false;
                labelItemStartFrame.Enabled = false;
                textBoxItemStartFrame.Enabled = false;
                textBoxItemEndFrame.Enabled = false;
                PlotDataManager.Instance.EnableRangePlay = false;
            }
        }

        private void textBoxItemStartFrame_LostFocus(object sender, EventArgs e)
        {
            // Empty text becomes "0". A negative value shows a message and resets to 0. Unparsable
            // text shows a message and resets the box, and nStartFram stays 0. The result is
            // stored as RangeBeginFrame.
            int nStartFram = 0;
            if (textBoxItemStartFrame.TextBox.Text != "")
            {
                try
                {
                    nStartFram= int.Parse(textBoxItemStartFrame.TextBox.Text);
                    if (nStartFram < 0)
                    {
                        MessageBox.Show("请输入正整数");
                        textBoxItemStartFrame.TextBox.Text = "0";
                        nStartFram = 0;
                    }
                }
                catch
                {
                    MessageBox.Show("输入数值格式错误");
                    textBoxItemStartFrame.TextBox.Text = "0";
                }
            }
            else
            {
                textBoxItemStartFrame.TextBox.Text = "0";
            }
            PlotDataManager.Instance.RangeBeginFrame = nStartFram;

            // The end box is raised to the start value if it is smaller or empty. For example,
            // start 30 with end 10 sets the end text to "30". Only the end box's text changes
            // here.
            if (textBoxItemEndFrame.TextBox.Text != "")
            {
                int nEndFrame = int.Parse(textBoxItemEndFrame.TextBox.Text);
                if (nEndFrame < nStartFram)
                {
                    textBoxItemEndFrame.TextBox.Text = Convert.ToString(nStartFram);
                }
            }
            else
            {
                textBoxItemEndFrame.TextBox.Text = Convert.ToString( nStartFram);
            }
        }

        private void textBoxItemEndFrame_LostFocus(object sender, EventArgs e)
        {
            // The start box is read first because the end value is checked against it; empty start
            // text counts as 0.
            int nStartFram = 0;
            if (textBoxItemStartFrame.TextBox.Text != "")
            {
                nStartFram = int.Parse(textBoxItemStartFrame.TextBox.Text);
            }

            // An empty end box falls through with the start value, so an empty end stores EndFrame
            // equal to the start.
            int nEndFrame = nStartFram;

            if (textBoxItemEndFrame.TextBox.Text != "")
            {
                try
                {
                    nEndFrame = int.Parse(textBoxItemEndFrame.TextBox.Text);
                    // A negative end or an end below the start shows a message, corrects the text
                    // and returns without storing. For example, start 20 with end 5 sets the text
                    // to "20" and leaves EndFrame unchanged.
                    if (nEndFrame < 0)
                    {
                        MessageBox.Show("请输入正整数");
                        textBoxItemEndFrame.TextBox.Text = "0";
                        return;
                    }

                    if (nEndFrame < nStartFram)
                    {
                        MessageBox.Show("结束帧数必须大于开始帧数");
                        textBoxItemEndFrame.TextBox.Text = Convert.ToString(nStartFram);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("输入数值格式错误");
                    textBoxItemEndFrame.TextBox.Text = "0";
                }
            }

            // Only a valid value reaches here and is stored in PlotDataManager.
            PlotDataManager.Instance.EndFrame = nEndFrame;
        }

        /// <summary>
        /// With no sequence group selected, nothing is added.
        /// </summary>
        private void AddScriptAction(KScript script)
        {
            // Follows the same steps as the shared tail of AddActionToElement, with no dialog. The
            // script object itself is stored as the action's parameter value, and the display text
            // is built from the script name without its extension.
            int nFrame = PlotDataManager.Instance.TimeShaft;
            SequenceGroupElement sequenceGroupElement = this.GetSelectedSequenceGroupElement();
            if (null == sequenceGroupElement)
                return;
            ElementTag tag = (ElementTag)sequenceGroupElement.Data;
            string strPrefix1 = Helper.GetActionPrefix(EnumActionType.EAT_Script); // Script动作名前缀
            string strActionText = strPrefix1 + "_" + FileHelper.GetFileNameNoExt(script.Name);                 //  动作显示名
            List<KValue> kValueList = new List<KValue>();

            strActionText = Helper.ActionTextAppendIndex(strActionText, tag.elementID);
            kValueList.Add(new KValue(EnumPropertyType.EPT_TEXT, strActionText));
            kValueList.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));                        // 动作起始帧
            kValueList.Add(new KValue(EnumPropertyType.EPT_Action_Script_Param, script));                     // 脚本

            KAction action = PlotDataManager.Instance.AddAction(tag.elementID, EnumActionType.EAT_Script, kValueList, false, this, true);

            PlotDataManager.Instance.UpdateAllView(this, ViewEventId.ActionSelected, action, null);
        }

        private void buttonItem_Follow_Click(object sender, EventArgs e)
        {
            // The follow script is a fixed file under the startup path. Its two parameters are set
            // as doubles from the dialog: the followed element id and the distance to keep.
            FollowForm followForm = new FollowForm();
            if (DialogResult.OK == followForm.ShowDialog(this))
            {
                string strFile = EditorLayer.m_StartupPath + "\\Scripts\\action\\MovieActionFollow.lua";
                KScript script = new KScript();
                script.AttchLuaFile(strFile);
                script["nFollowObj"] = (double)followForm.SelectElenemtId;
                script["nKeepDis"] = (double)followForm.KeepDistance;
                AddScriptAction(script);
            }
        }

        private void buttonItemCustom_Click(object sender, EventArgs e)
        {
            // Any .lua file may be chosen, with the startup path's Scripts\action folder offered
            // as the start folder.
            string strScriptFileFilter = "Script (*.lua)|*.lua";
            string strScriptFilePath = EditorLayer.m_StartupPath + "\\Scripts\\action";
            FileSelectEditor fileSelectEditor = new FileSelectEditor(strScriptFileFilter, strScriptFilePath);
            if (fileSelectEditor.ShowDialog())
            {
                string strFile = fileSelectEditor.FileName;
                KScript script = new KScript();
                script.AttchLuaFile(strFile);
                AddScriptAction(script);
            }
        }

        private void buttonItemGroupScript_Click(object sender, EventArgs e)
        {
            // The group and alpha scripts attach a fixed file and add it with no parameters set.
            string strFile = EditorLayer.m_StartupPath + "\\Scripts\\action\\MovieActionGroup.lua";
            KScript script = new KScript();
            script.AttchLuaFile(strFile);
            AddScriptAction(script);
        }

        private void buttonItemAlphaScript_Click(object sender, EventArgs e)
        {
            string strFile = EditorLayer.m_StartupPath + "\\Scripts\\action\\MovieActionAlpha.lua";
            KScript script = new KScript();
            script.AttchLuaFile(strFile);
            AddScriptAction(script);
        }

        private void AinmationControl_SizeChanged(object sender, EventArgs e)
        {
            // Gives the curve panel half of the control's height after subtracting bar1's height.
            // For example, 520 high with a 29-pixel bar gives (520 - 29) / 2 = 245.
            panel2.Height = (this.Height - bar1.Height) / 2;
        }

        /// <summary>
        /// Keeps a single hierarchy window. It is recreated only when missing or disposed; an open
        /// one is left as it is.
        /// </summary>
        private void buttonItem_ShowElementhierarchy_Click(object sender, EventArgs e)
        {
            if (m_ElementHierarchyPanel == null)
            {
                m_ElementHierarchyPanel = new ObjectPack.ElementHierarchyPanel();
                m_ElementHierarchyPanel.Show(this);
            }
            else if (m_ElementHierarchyPanel.IsDisposed)
            {
                m_ElementHierarchyPanel = new ObjectPack.ElementHierarchyPanel();
                m_ElementHierarchyPanel.Show(this);
            }
        }

        private void buttonItem_BackToRoot_Click(object sender, EventArgs e)
        {
            if (null == m_AnimationTimePanel)
            {
                return;
            }
            // uint.MaxValue is the group id this button passes to go back to the top-level
            // timeline.
            m_AnimationTimePanel.AttachElementGroup(uint.MaxValue);
        }

        /// <summary>
        /// Both key-frame navigation buttons pass straight to the time shaft panel and do nothing
        /// while it is missing.
        /// </summary>
        private void OnGotoNextKeyFrame(object sender, System.EventArgs e)
        {
            if (null == m_AnimationTimePanel)
            {
                return;
            }
            m_AnimationTimePanel.GotoNextKeyFrame();
        }

        private void OnGotoPreviousKeyFrame(object sender, System.EventArgs e)
        {
            if (null == m_AnimationTimePanel)
            {
                return;
            }
            m_AnimationTimePanel.GotoPreviousKeyFrame();
        }

        private void buttonItemDisplayKey_Click(object sender, EventArgs e)
        {
            if (null == m_AnimationTimePanel)
            {
                return;
            }
            // Checked means the keys are hidden; OnStateChanged reads this flag to decide whether
            // to show the frame controller after play. The tooltip names what the next click will
            // do.
            m_AnimationTimePanel.AnimationTimeShaft.FrameControlerVisible = !m_AnimationTimePanel.AnimationTimeShaft.FrameControlerVisible;
            this.buttonItemDisplayKey.Checked = !m_AnimationTimePanel.AnimationTimeShaft.FrameControlerVisible;

            string strName = "隐藏 关键帧";
            if (this.buttonItemDisplayKey.Checked)
            {
                strName = "显示 关键帧";
            }
            buttonItemDisplayKey.Tooltip = strName;
        }


        private void buttonItemFaceLift_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike ShowBoneAniForm, this always clears and refills the form, whether it is new or
        /// reused. Only a new form is shown, so an open one is refilled in place.
        /// </summary>
        public void ShowFaceLiftForm(KElement element, KAction action)
        {
            bool bFirst = false;
            if (m_FaceLiftForm == null)
            {
                m_FaceLiftForm = new FaceLiftForm();
                bFirst = true;
            }
            else if (m_FaceLiftForm.IsDisposed)
            {
                m_FaceLiftForm = new FaceLiftForm();
                bFirst = true;
            }

            m_FaceLiftForm.ClearData();
            m_FaceLiftForm.InitData(element, action);
            
            if (bFirst)
            {
                m_FaceLiftForm.Show(this);
            }
        }

        //  更换纹理事件
        public static void AfterTextureChangeEvent(object sender, MovieEditor.ResourceExplorer.ResourceSelectChangeEventArgs e)
        {
            // A static handler with the action carried in e.Tag; a null tag or a null new value is
            // ignored. It builds an MTL_PARAM from the action's definition index and the new path,
            // and applies it to the element's engine object at once. The action's stored texture
            // is left unchanged, so this is only a preview.
            if (e.Tag == null || e.NewValue == null)
                return;
            ResourcePack.KResourceInfo resourceInfo = e.NewValue as ResourcePack.KResourceInfo;
            KAction kAction                         = e.Tag as KAction;
            int iIndexOfDef                         = (int)kAction[EnumPropertyType.EPT_Action_Material_IndexOfDef];
            int subsetId                            = (int)kAction[EnumPropertyType.EPT_Action_Material_SubsetId];
            MTL_PARAM param                         = new MTL_PARAM((uint)iIndexOfDef, 5u, resourceInfo.Path);

            KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(kAction.ObjectID);
            CommandHelper.SetMaterailParamValue(element.MovieObject.ID, (uint)subsetId, param);
        }

        // 关闭纹理动画窗口
        public static void CloseTextureDialog(object sender, FormClosingEventArgs e)
        {
            // Runs on every close. It first reapplies the texture stored in the action, undoing
            // any preview. Only an OK result then writes the chosen path into the action and sends
            // it to the engine, so a cancel keeps the old texture.
            ResourceControls.TextureBrowser textureBrowser = sender as ResourceControls.TextureBrowser;
            if (textureBrowser.Tag == null)
                return;
            KAction kAction                     = textureBrowser.Tag as KAction;
            int iIndexOfDef                     = (int)kAction[EnumPropertyType.EPT_Action_Material_IndexOfDef];
            int subsetId                        = (int)kAction[EnumPropertyType.EPT_Action_Material_SubsetId];
            string strValue                     = kAction[EnumPropertyType.EPT_Action_Material_Texture] as string;
            MTL_PARAM param                     = new MTL_PARAM((uint)iIndexOfDef, 5u, strValue);
            KElement element                    = PlotDataManager.Instance.PlotData.GetElementByObjectId(kAction.ObjectID);
            CommandHelper.SetMaterailParamValue(element.MovieObject.ID, (uint)subsetId, param);

            // 如果 OK
            if (DialogResult.OK == textureBrowser.DialogResult)
            {
                kAction[EnumPropertyType.EPT_Action_Material_Texture] = textureBrowser.SelectResourceInfo.Path; // 设置选择后的纹理
                CommandHelper.SetActionProperty(kAction.ID, EnumPropertyType.EPT_Action_Material_Texture, 0, textureBrowser.SelectResourceInfo.Path);
            }
        }

        // 判断给定的窗体是否为活动窗口
        public bool IsActiveForm(Form form)
        {
            // 捏脸动画窗口
            if (m_FaceLiftForm != null && form == m_FaceLiftForm)
            {
                // True when the given form is the face-lift or bone form held here.
                return true;
            }
            // 骨骼动画窗口
            if (m_BoneAniForm != null && form == m_BoneAniForm)
            {
                return true;
            }
            // 动画
            if (m_AnimationTimePanel == EditorLayer.CurFocusFrm)
            {
                return true;
            }

            return false;
        }

        private void PlayerPopup_Click(object sender, EventArgs e)
        {

        }
    }
}
