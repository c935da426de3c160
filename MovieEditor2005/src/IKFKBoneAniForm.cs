/*
 * Edits one actor's bone animation action in either IK mode or FK mode. When a bone animation
 * action is selected elsewhere, UpdateView calls OnActionSelected, which clears the form and then
 * runs InitData. InitData fills the bone tree from engine queries and attaches the action:
 * AttchAction keeps Clone() results of the IK and FK timelines and reads the frame range.
 * EnterIKMode or EnterFKMode then rebuilds the curve editor lines from the matching timeline.
 * Curve editor events and slider moves write KFrameKey data or cached FK angles, and
 * UpdateLineDataToEngine sends a clone of the active root timeline back through PlotDataManager.
 * m_bIKorFK selects the timeline and bone map in use, and several boolean guards stop the curve
 * editor, scene, bone panel and trees from echoing one another's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CurveDataEditControlLib.Elements;
using CurveDataEditControlLib.Utils;
using CurveDataEditControlLib.Events;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MovieEditor2005.DataLayer;
using MovieEditor2005.TimeLine;
using ResourcePack;
using KResourcePack = ResourcePack.KResourcePack;
using System.Windows.Media;
using MovieEditor2005.History;

namespace MovieEditor2005
{
    public partial class IKFKBoneAniForm : Office2007Form, IView
    {

        /// <summary>
        /// Links a bone name to the bone's index in the actor, the id of its top-level curve line
        /// in CurveDataEdit and, for IK, the scene element created as its control point. The same
        /// class is the value type of both m_mapIkBoneInfo and m_mapFKBoneInfo, which are keyed by
        /// engine bone name.
        /// </summary>
        class KBoneInfo
        {
            /// <summary>
            /// Set only by AddIKBoneNode; FK entries leave it at 0, and RemoveIKBoneNode sets it to
            /// uint.MaxValue after deleting the element.
            /// </summary>
            public uint uElementId;	// 骨骼节点元素Id
            /// <summary>
            /// Id of the bone's top-level line in the curve editor. It is assigned by AddCurveLine
            /// before the entry is created, so curve line ids and bone entries can be matched in
            /// either direction.
            /// </summary>
            public int nLineId;		// 骨骼动画曲线ID
            /// <summary>
            /// Engine bone id, taken from the boxed int stored in the bone tree node's Tag.
            /// </summary>
            public int nBoneIndex;	// 骨骼Index
            public string boneName;	// 骨骼名称
        }

        #region UI Component

        /// <summary>
        /// Exposes the curve editing control from InitializeComponent; every key and line operation
        /// in this form goes through it.
        /// </summary>
        public CurveDataEditWinFormControlLib.CurveDataEditWinFormControl CurveDataEdit
        {
            get
            {
                return this.curveDataEditWinFormControl1;
            }
        }

        /// <summary>
        /// Exposes the curve manager control. InitCurveData binds it to CurveDataEdit, and it
        /// supplies the add-key and play/stop events and the line check states used for FK
        /// multi-selection.
        /// </summary>
        public CurveDataManageWinFormControlLib.CurveDataManageWinFormControl CurveDataManage
        {
            get
            {
                return this.curveDataManageWinFormControl1;
            }
        }
        #endregion

        #region Private Member
        /// <summary>
        /// Set by OnValueChanged when the attached action's start or end frame changes. timer1_Tick
        /// reads it, rebuilds the curves and clears it, so the rebuild runs on the timer tick and
        /// not inside the broadcast.
        /// </summary>
        bool m_RefreshCurveControl = false;

        /// <summary>
        /// 动作资源包
        /// </summary>
        KResourcePack m_AniResourcePack;

        /// <summary>
        /// ”骨骼动画编辑窗口”清空曲线数据标记
        /// </summary>
        bool m_bClearLines = false;

        /// <summary>
        /// 骨骼动画缓存数据
        /// </summary>
        KElement m_Actor;

        string m_strAniShellPath = String.Empty;

        /// <summary>
        /// IK开始帧
        /// </summary>
        int m_nStartFrame;

        /// <summary>
        /// IK结束帧
        /// </summary>
        int m_nEndFrame;

        /// <summary>
        /// 标记是否通知”曲线编辑控件“更改数据
        /// </summary>
        bool m_bNotifyToCurveDataEdit = true;

        /// <summary>
        /// Cleared by OnElementsSelected while it changes the current curve line.
        /// AfterCurrentLineChanged then skips selecting the helper element in the scene, which
        /// would otherwise send the same selection back to this form.
        /// </summary>
        bool m_bNotifyToScene = true;

        /// <summary>
        /// uint.MaxValue means no action is attached. AttchAction sets it, IsValid tests it before
        /// any timeline is sent, and OnActionRemoved compares against it.
        /// </summary>
        uint m_nEditorActionId = uint.MaxValue;

        // IK相关数据
        Dictionary<string, KBoneInfo> m_mapIkBoneInfo = new Dictionary<string, KBoneInfo>(); // IK骨骼信息，key:骨骼名称

        /// <summary>
        /// 当前选择的IK骨骼节点Id
        /// </summary>
        uint m_nSelectedIKBoneNodeId = uint.MaxValue;

        /// <summary>
        /// 当前选择的IK骨骼节点
        /// </summary>
        Node m_curSelectedIKNode = null;

        /// <summary>
        /// 当前编辑的IK曲线
        /// </summary>
        Line m_CurrentLine;

        List<Line> m_vCurrentLines = new List<Line>();

        /// <summary>
        /// IK曲线编辑界面背景色
        /// </summary>
        System.Windows.Media.Color m_TimeShaftControlBackColor;

        /// <summary>
        /// IK动作轨迹，每根骨头得绑定父节点骨骼，通知驱动才能生效
        /// </summary>
        KTimeLineIKBone m_IKBoneTimeline;

        /// <summary>
        /// FK or IK
        /// </summary>
        bool m_bIKorFK = true;


        // 骨骼面板

        bool m_bSelectFromTree = false;
        /// <summary>
        /// Set while BonePlane_OnSelected selects a tree node. advTreeBone_AfterNodeSelect then
        /// skips mirroring the choice back to the panel; m_bSelectFromTree guards the other
        /// direction.
        /// </summary>
        bool m_bSelectFromPlane = false;
        OwerDrawItems.CfgManger m_planeBoneCfg = new OwerDrawItems.CfgManger();

        // FK相关数据
        /// <summary>
        /// FK骨骼树的骨骼节点和编辑帧数据
        /// </summary>
        Dictionary<string, KBoneInfo> m_mapFKBoneInfo = new Dictionary<string, KBoneInfo>(); // FK骨骼信息，key:骨骼名称
        /// <summary>
        /// 当前选择的FK骨骼节点
        /// </summary>
        KBoneInfo m_CurrentFKBoneInfo;
        /// <summary>
        /// 当前所有选择的FK骨骼节点
        /// </summary>
        List<KBoneInfo> m_vCurrentFKBoneInfos = new List<KBoneInfo>();

        /// <summary>
        /// 编辑数据只用于编辑器操作，方便帧移动切换骨骼参考显示上次编辑用，非存储用
        /// </summary>
        Dictionary<string, float3> m_MapFkBoneEditData = new Dictionary<string, float3>();

        /// <summary>
        /// FK动作轨迹
        /// </summary>
        KTimeLineIKBone m_FKBoneTimeLine;

        /// <summary>
        /// 参与编辑的当前骨骼节点
        /// </summary>
        List<Node> m_SelectedBoneNode = new List<Node>();

        /// <summary>
        /// 当前所有选择且添加了FK的FK骨骼树节点
        /// </summary>
        List<Node> m_SelectedBoneNodeWithTrack = new List<Node>();

        /// <summary>
        /// 当前所有参与编辑的骨骼的曲线id
        /// </summary>
        List<int> m_SelectedLineIDs = new List<int>();

        /// <summary>
        /// 当前所有参与编辑的骨骼的骨骼id
        /// </summary>
        List<int> m_SelectedBoneIDs = new List<int>();

        /// <summary>
        /// 骨骼id对应骨骼名称映射
        /// </summary>
        Dictionary<int, string> m_mapBoneIDName = new Dictionary<int, string>();
        #endregion

        #region State Data Members 状态标识变量
        // 开关置true的代码中都有指针的非空判断，防止出空指针程序崩溃
        bool m_bEnableRotateBones = true;               // 启用旋转骨骼的开关（根据需要切换着用）
        /// <summary>
        /// Cleared around the curve manager check-state updates in AfterFKBoneNodesWithTrackSelect.
        /// This stops AfterCurrentLineChanged from collapsing a multi-bone FK selection to a single
        /// bone.
        /// </summary>
        bool m_bEnableCurrentLineChanged = true;        // 启用当前编辑曲线切换响应（根据需要切换着用）
        #endregion

        #region 初始化与销毁
        /// <summary>
        /// The order of the calls matters. BoneAniEditing is set before any control exists, and the
        /// bone name map is loaded before FillBoneTree needs readable names. The curve manager is
        /// bound and the events are hooked before the form registers as a view, so UpdateView can
        /// only arrive once controls and handlers are ready.
        /// </summary>
        public IKFKBoneAniForm()
        {
            EditorConfig.Instance.BoneAniEditing = true;
            InitializeComponent();
            EditorConfig.Instance.LoadBoneNameMap();
            InitCurveData();
            BindEvent();
            BonePlane_Init();
            PlotDataManager.Instance.AddView(this);
        }
        #endregion

        #region 视图处理
        /// <summary>
        /// Dispatches editor-wide broadcasts by event id. Events this form sent itself are dropped
        /// to avoid echo loops. Any exception from a handler is shown in a message box instead of
        /// being passed back to the broadcaster.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            if (pSender == this)
            {
                return;
            }

            try
            {
                switch (e.EventId)
                {
                    case ViewEventId.ElementsSelected: // 对象被选择
                        OnElementsSelected(e);
                        break;

                    case ViewEventId.BoneSelected:
                        OnBoneSelected(e);
                        break;

                    case ViewEventId.ActionSelected:
                        OnActionSelected(e); // Action 被选择
                        break;

                    case ViewEventId.ValueChanged: // 数据被更改
                        OnValueChanged(e);
                        break;

                    case ViewEventId.ChangeTimeShaft: // 时间轴发生变化
                        OnChangeTimeShaft(e);
                        break;

                    case ViewEventId.ActionRemoved: // Action 被删除
                        OnActionRemoved(e);
                        break;

                    case ViewEventId.SetKey:
                        OnSetKey(e);
                        break;
                    // ActionAdded and SaveFile are received but need no work in this form.
                    case ViewEventId.ActionAdded:

                        break;
                    case ViewEventId.SaveFile:
                        break;
                }
            }
            catch (Exception ex)
            {
                string strMsg = "IKFKBoneAniForm::UpdateView :" + ex.Message;
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// Reacts only to bone animation actions. The form is fully cleared, then reloaded for the
        /// element that owns the action. Because the action is passed in, InitData attaches it and
        /// does not create a new one.
        /// </summary>
        private void OnActionSelected(PlotEventArg e)
        {
            if (e.Param1 is KAction)
            {
                KAction action = e.Param1 as KAction;
                if (action != null && action.Type == EnumActionType.EAT_BoneAni)
                {
                    KElement actor = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                    ClearAllData();
                    InitData(actor, action);
                }
            }
        }

        /// <summary>
        /// 动作被移除时清空编辑的action数据
        /// </summary>
        /// <param name="e"></param>
        private void OnActionRemoved(PlotEventArg e)
        {
            try
            {
                // Only the removal of the attached action clears the form; removal of any other
                // action is ignored.
                if (e.Param2 is ActionParam)
                {
                    ActionParam actionParam = e.Param2 as ActionParam;
                    if (actionParam.actionId == m_nEditorActionId)
                    {
                        ClearAllData();
                    }
                }
            }
            catch (Exception ex)
            {
                string strMsg = "IKFKBoneAniForm::OnActionRemoved :" + ex.Message;
                MessageBox.Show(strMsg);
            }
        }


        /// 处理另外两个编辑器传过来的选择id消息，
        /// 比如另外两个编辑器选择了id102的对象，则此处制动动作编辑器选择该动作。
        /// 以同样的机制该选择的骨骼或者曲线以及骨骼树节点。
        public void OnElementsSelected(PlotEventArg e)
        {
            // Maps a scene selection to an IK bone through the helper element id held in
            // uElementId. Only the first selected element is used. An empty or unknown selection
            // resets m_nSelectedIKBoneNodeId to uint.MaxValue, and that value makes _OnSetKeyFrame
            // and ForceSetKeyIK skip IK keying.
            if (!(e.Param1 is ElementsSelectedParam))
            {
                return;
            }
            ElementsSelectedParam eSP = e.Param1 as ElementsSelectedParam;
            // 目前只支持1个节点设置选择，多个暂未遇到需要（自行添加代码）
            if (eSP.listSelectElements.Count < 1)
            {
                m_nSelectedIKBoneNodeId = uint.MaxValue;
                return;
            }
            uint uControlPointID = eSP.listSelectElements[0];

            // 处理逻辑--------------------
            KBoneInfo boneInfo = GetBoneInfo(uControlPointID);
            if (boneInfo == null)
            {
                m_nSelectedIKBoneNodeId = uint.MaxValue;
                return;
            }

            // 设置节点选择
            m_nSelectedIKBoneNodeId = uControlPointID;

            // The scene flag is lowered around SetCurrentLine so that AfterCurrentLineChanged does
            // not select the element in the scene again.
            if (m_bNotifyToCurveDataEdit)
            {
                m_bNotifyToScene = false;
                CurveDataEdit.SetCurrentLine(boneInfo.nLineId);
                m_bNotifyToScene = true;
            }

            // Rebuilds the IK chain tree for the bone and highlights its current root bone.
            ChangeSelectedIKBone(boneInfo.boneName);
        }

        /// <summary>
        /// Handles bones picked in the viewport or panel. If the user declines to add FK tracks for
        /// untracked bones, the whole selection is abandoned. Otherwise the matching FK tree nodes
        /// become the working selection.
        /// </summary>
        public void OnBoneSelected(PlotEventArg e)
        {
            if (!(e.Param1 is ElementsSelectedParam))
            {
                return;
            }
            ElementsSelectedParam eSP = e.Param1 as ElementsSelectedParam;
            if (eSP.listSelectElements.Count < 1)
            {
                return;
            }

            bool bRet = CheckIfBonesAddedToTrack(eSP.listSelectElements);
            if (!bRet)
            {
                return;
            }

            m_SelectedBoneNodeWithTrack = SelectBoneNodesOfTreeFK(eSP.listSelectElements);
            AfterFKBoneNodesWithTrackSelect();
        }

        /// <summary>
        /// Matches bone ids to FK tree nodes by Tag. Each id takes the first node that matches, and
        /// ids with no FK node are silently dropped. The cost is ids × nodes, since the whole tree
        /// is walked for every id.
        /// </summary>
        private List<Node> SelectBoneNodesOfTreeFK(List<uint> boneIDs)
        {
            List<Node> selectedNodes = new List<Node>();

            foreach (uint boneID in boneIDs)
            {
                foreach (Node node in KAdvTreeHelper.GetAdvTreeAllNodes(advTreeFK.Nodes))
                {
                    if (node.Tag == null)
                    {
                        MessageBox.Show(node.Name + "居然没有tag？？？");
                        continue;
                    }
                    else
                    {
                        // Tag holds a boxed int, set from boneID in FillBoneTree and copied to FK
                        // nodes. It must be unboxed as int before conversion, because unboxing
                        // directly to uint throws InvalidCastException.
                        uint id = (uint)(int)node.Tag;
                        if (boneID == id)
                        {
                            selectedNodes.Add(node);
                            break;
                        }
                    }
                }
            }
            return selectedNodes;
        }

        /// <summary>
        /// Ids missing from m_mapBoneIDName are skipped without a message. The untracked bones are
        /// gathered into one prompt naming the first and the count: for untracked A, B and C it
        /// reads "A 等3根…". Yes adds all three through DoAddBoneFK; No returns false.
        /// </summary>
        private bool CheckIfBonesAddedToTrack(List<uint> boneIDs)
        {
            bool ret = true;

            List<string> vBoneUnadded = new List<string>();

            foreach (uint boneID in boneIDs)
            {
                int ID = (int)boneID;
                if (!m_mapBoneIDName.ContainsKey(ID))
                {
                    continue;
                }

                string name = m_mapBoneIDName[ID];
                if (!m_mapFKBoneInfo.ContainsKey(name)) // 找到了对应的骨骼名称但不在编辑骨骼列表中
                {
                    vBoneUnadded.Add(name);
                }
            }

            if (vBoneUnadded.Count > 0)
            {
                string msg = vBoneUnadded[0] + " 等" + vBoneUnadded.Count.ToString() + "根骨骼尚未添加FK骨骼，后续所有调整操作将无效！是否将其添加FK骨骼？";
                DialogResult d = MessageBox.Show(msg, "温馨提示", MessageBoxButtons.YesNo);
                if (d != DialogResult.Yes)
                {
                    return false;
                }

                foreach (string name in vBoneUnadded)
                {
                    DoAddBoneFK(name);
                }
            }

            return ret;
        }

        /// <summary>
        /// 当单选骨骼（模型或者骨骼面板）时提示未添加FK骨骼 
        /// 注意FK骨骼列表未添加的骨骼是不影响添加骨骼IK的
        /// </summary>
        private void CheckIfBoneAddedToTrack(int nBoneID)
        {
            if (!m_mapBoneIDName.ContainsKey(nBoneID))
            {
                string msg1 = "找不到ID = " + nBoneID.ToString() + "的骨骼。";
                MessageBox.Show(msg1);
                return;
            }

            string name = m_mapBoneIDName[nBoneID];
            if (!m_mapFKBoneInfo.ContainsKey(name)) // 找到了对应的骨骼名称但不在编辑骨骼列表中
            {
                string msg2 = "所选骨骼 " + name + " 未添加FK，调整将无效，是否添加？";
                DialogResult d = MessageBox.Show(msg2, "温馨提示", MessageBoxButtons.YesNo);
                if (d != DialogResult.Yes)
                {
                    return;
                }

                // 添加未添加的FK骨骼

                DoAddBoneFK(name);
            }
        }

        /// <summary>
        /// Start-frame and length changes to the attached action update the cached range and flag a
        /// deferred rebuild. A text change on the actor's scene object updates the window title.
        /// </summary>
        private void OnValueChanged(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KBaseClass &&
                    e.Param2 is ValueChangedParam)
                {
                    KBaseClass baseClass = e.Param1 as KBaseClass;
                    ValueChangedParam vChangedPara = e.Param2 as ValueChangedParam;

                    switch (vChangedPara.propertyType)
                    {
                        case EnumPropertyType.EPT_ActionStartFrame:
                        case EnumPropertyType.EPT_ActionLength:
                            {
                                if (!(e.Param1 is KAction))
                                {
                                    return;
                                }

                                // 当前选中的Action
                                KAction param = e.Param1 as KAction;
                                if (param == null || m_nEditorActionId != param.ID)
                                {
                                    return;
                                }

                                // The refresh is flagged only when the range actually differs, so
                                // repeated broadcasts with the same values cause no rebuild.
                                if (m_nStartFrame != param.StartFrame || m_nEndFrame != param.EndFrame)
                                {
                                    m_nStartFrame = param.StartFrame;
                                    m_nEndFrame = param.EndFrame;

                                    m_RefreshCurveControl = true;
                                }
                            }
                            break;
                        case EnumPropertyType.EPT_TEXT:
                            {
                                if ((baseClass is KObject) && baseClass.ID == m_Actor.MovieObject.ID)
                                {
                                    this.Text = string.Format("骨骼动画编辑  -- [{0}]", m_Actor.MovieObject.Text);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                string strMsg = "IKFKBoneAniForm::OnValueChanged :" + ex.Message;
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// 响应时间变化
        /// </summary>
        /// <param name="e"></param>
        private void OnChangeTimeShaft(PlotEventArg e)
        {
            // Param1 must be a boxed int frame. The curve editor cursor follows the global time
            // shaft.
            CurveDataEdit.UpdateCurrentFrame((int)e.Param1, false);
        }

        /// <summary>
        /// Only an explicit true in Param1 forces a key; a false or a non-bool value does nothing.
        /// </summary>
        private void OnSetKey(PlotEventArg e)
        {
            if (e.Param1 is bool)
            {
                bool bForce = (bool)e.Param1;
                if (bForce)
                {
                    _OnSetKeyFrame();
                }
            }
        }
        #endregion

        /// <summary>
        /// Searches only the IK map, so a line id of an FK bone returns null.
        /// </summary>
        private KBoneInfo GetBoneInfoByLineId(int nlineID)
        {
            foreach (KBoneInfo boneInfo in m_mapIkBoneInfo.Values)
            {
                if (boneInfo.nLineId == nlineID)
                {
                    return boneInfo;
                }
            }

            return null;
        }
        /// <summary>
        /// Linear search by helper element id; it returns null for elements that are not IK control
        /// points.
        /// </summary>
        private KBoneInfo GetBoneInfo(uint uControlPointID)
        {
            foreach (KBoneInfo boneInfo in m_mapIkBoneInfo.Values)
            {
                if (boneInfo.uElementId == uControlPointID)
                {
                    return boneInfo;
                }
            }

            return null;
        }
        bool IsValid()
        {
            return !(m_nEditorActionId == uint.MaxValue);
        }

        /// <summary>
        /// Add and delete IK are enabled exactly when the actor has a valid bone bound, and the
        /// generate button exactly when it does not.
        /// </summary>
        void IKButtonEnable(bool bEnable)
        {
            buttonX_AddControlPoint.Enabled = bEnable;
            button_DelIK.Enabled = bEnable;
            buttonGenerateBonebound.Enabled = !bEnable;
        }
        #region 曲线事件
        /// <summary>
        /// The manager must be bound to the editor before any line is added. The editor's default
        /// background color is kept in m_TimeShaftControlBackColor.
        /// </summary>
        private void InitCurveData()
        {
            CurveDataManage.GotoKeyFrameButtonVisible = true;
            CurveDataManage.Init(CurveDataEdit);
            m_TimeShaftControlBackColor = CurveDataEdit.TimeShaftControlBackColor;
        }

        /// <summary>
        /// Called once from the constructor; a second call would subscribe every handler twice. The
        /// three "user" events all go to AfterUserOperated, which resends the whole active
        /// timeline. The controller events only update the KFrameKey data behind each controller.
        /// </summary>
        private void BindEvent()
        {
            // 曲线编辑控件事件。
            CurveDataEdit.AfterLoaded += AfterLoaded;
            CurveDataEdit.AfterUserRemoveLineControler += AfterUserOperated;
            CurveDataEdit.AfterUserMoveLineControler += AfterUserOperated;
            CurveDataEdit.AfterUserUpdateLineType += AfterUserOperated;
            CurveDataEdit.AfterLineControlerMoved += AfterLineControlerMoved;
            CurveDataEdit.AfterLineControlerAdded += AfterLineControlerAdded;
            CurveDataEdit.AfterLineControlerRemoved += AfterLineControlerRemoved;
            CurveDataEdit.AfterLineControlerLineTypeChanged += AfterLineControlerLineTypeChanged;
            CurveDataEdit.AfterCurrentLineChanged += AfterCurrentLineChanged;
            CurveDataEdit.AfterTimeShaftCursorMoved += AfterTimeShaftCursorMoved;
            CurveDataEdit.OnEditorKeyUp += CurveDataEditor_KeyUp;

            CurveDataManage.OnAddKeyFrame += OnAddKeyFrame;
            CurveDataManage.OnBeginAnimation += OnBeginAnimation;
            CurveDataManage.OnStopAnimation += OnStopAnimation;
        }

        /// <summary>
        /// 加载动画数据
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="orgAction"></param>
        public void InitData(KElement element, KAction orgAction)
        {
            // The order is fixed. Bones are shown and control points hidden, then the "动作"
            // sub-pack is found through the actor's template model, its body-type root pack and
            // that pack. The animation list and bone tree are filled, an action is attached, and a
            // mode is entered. The actor is made unselectable last, and ClearAllData makes it
            // selectable again.
            try
            {
                m_Actor = element;
                if (m_Actor == null)
                {
                    return;
                }

                CommandHelper.ShowBone(m_Actor.MovieObject.ID, true);
                CommandHelper.SetActorBonesVisible(0);
                checkBoxShowBones.Checked = false;

                string objPath = (string)CommandHelper.GetObjectProperty(m_Actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_TemplateMDL, 0);
                KResourceInfo res = ResourceHelper.Instance.GetResource(objPath);
                // 资源不存在，无法加载骨骼动画数据
                if (res == null)
                {
                    // Without the model resource, no bone tree is built and no action is attached.
                    return;
                }

                //获取人物的主体
                KResourcePack objPack = ResourceHelper.Instance.GetResourcePackbyShellPath(res.ShellPath);
                KResourcePack bodypack = ResourceHelper.Instance.GetBodyTypeRootpack(objPack);

                //获取衣服下的动作
                m_AniResourcePack = bodypack.GetSubPack("动作");
                FillAniList();
                // The bone tree must exist before a mode is entered, because EnterIKMode and
                // EnterFKMode look up timeline names in advTreeBone.
                FillBoneTree();
                bool bValid = CommandHelper.IsVaildBoneBound(m_Actor.MovieObject.ID);
                // The IK buttons depend on whether the engine reports a valid bone bound for this
                // actor.
                IKButtonEnable(bValid);

                // 关联动作
                KAction editAction = orgAction;
                string actionName = string.Empty;
                if (editAction == null)
                {
                    // With no action given, a new bone animation action is created at the current
                    // time shaft and attached.
                    editAction = GetEditAction();
                }

                if (editAction != null)
                {
                    actionName = editAction.Name;
                    AttchAction(editAction);
                }

                // The mode flag left by the last EnterIKMode or EnterFKMode decides which timeline
                // is rebuilt into the curve editor.
                if (m_bIKorFK)
                {
                    EnterIKMode();
                }
                else
                {
                    EnterFKMode();
                }

                this.Text = string.Format("骨骼动画编辑  -- [{0}] - ({1})", m_Actor.MovieObject.Text, actionName);

                uint nObjID = m_Actor.MovieObject.ID;
                CommandHelper.SetSelectable(nObjID, false);
            }
            catch (Exception ex)
            {
                string strMsg = "IKFKBoneAniForm::InitData :" + ex.Message;
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// 为当前角色创建新的骨骼动画动作
        /// </summary>
        /// <returns></returns>
        KAction GetEditAction()
        {
            // Creates the action through PlotDataManager, starting at the current time shaft. With
            // TimeShaft 120 and length 90, the action covers frames 120 to 210. It returns null
            // when no actor is loaded.
            if (m_Actor == null)
            {
                return null;
            }

            #region 创建缺失的aniction
            List<KValue> vInfo = new List<KValue>();
            float fActionLength = 90; // 默认动作时间长度给3秒（即90），此处随便设置为3秒
            vInfo.Add(new KValue(EnumPropertyType.EPT_ActionLength, fActionLength));
            vInfo.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, PlotDataManager.Instance.TimeShaft));

            KAction action = PlotDataManager.Instance.AddAction(m_Actor.ID, EnumActionType.EAT_BoneAni, vInfo, false, this, true);
            #endregion

            return action;
        }

        /// <summary>
        /// 填充骨骼树
        /// </summary>
        void FillBoneTree()
        {
            if (m_Actor == null)
            {
                return;
            }

            uint nObjID = m_Actor.MovieObject.ID;
            List<int> boneIDs = (List<int>)CommandHelper.GetObjectProperty(nObjID, EnumPropertyType.EPT_MovieActor_BaseBones, 0);

            boneSelectorControl1.ModifyPlayer(m_Actor.MovieObject.Text);
            foreach (int boneID in boneIDs)
            {
                string strName = (string)CommandHelper.GetObjectProperty(nObjID, EnumPropertyType.EPT_MovieActor_BoneName, (uint)boneID);
                Node node1 = new Node();
                //主角骨骼树中显示中文骨骼名
                string readableName = EditorConfig.Instance.GetBoneReadableName(strName);
                node1.Name = strName;
                node1.Text = readableName;
                node1.Tag = boneID;
                node1.CheckBoxStyle = eCheckBoxStyle.CheckBox;
                node1.CheckBoxVisible = true;
                // Clicking a node, not a check-state event, drives FK add and remove. The handler
                // reads node.Checked after the click.
                node1.NodeClick += new EventHandler(advTreeBone_AfterCheck); // 节点check状态改变事件
                advTreeBone.Nodes.Add(node1);

                // 记录骨骼编号映射（供涂鸦板使用）
                m_mapBoneIDName[boneID] = strName;

                FillChildrenBone(nObjID, node1, boneID);

            }
            advTreeBone.ExpandAll();
        }
        /// <summary>
        /// 填充子骨骼
        /// note 递归调用
        /// </summary>
        /// <param name="uObjId"></param>
        /// <param name="node"></param>
        /// <param name="nBoneId"></param>
        void FillChildrenBone(uint uObjId, Node node, int nBoneId)
        {
            // Walks the hierarchy depth first. A child's descendants are fully added, panel
            // buttons included, before the child's own button. For A→B→C, C's button is added,
            // then B's. Top-level bones from FillBoneTree get no panel button.
            List<int> boneIDs = (List<int>)CommandHelper.GetObjectProperty(uObjId, EnumPropertyType.EPT_MovieActor_BoneChildren, (uint)nBoneId);
            {
                foreach (int boneID in boneIDs)
                {
                    string strName = (string)CommandHelper.GetObjectProperty(uObjId, EnumPropertyType.EPT_MovieActor_BoneName, (uint)boneID);
                    Node subNode = new Node();
                    //主角子骨骼树中显示中文骨骼名
                    string readableName = EditorConfig.Instance.GetBoneReadableName(strName);
                    subNode.Name = strName;
                    subNode.Text = readableName;
                    subNode.Tag = boneID;
                    subNode.CheckBoxStyle = eCheckBoxStyle.CheckBox;
                    subNode.CheckBoxVisible = true;
                    subNode.NodeClick += new EventHandler(advTreeBone_AfterCheck); // 节点check状态改变事件
                    node.Nodes.Add(subNode);

                    // 记录骨骼编号映射（供涂鸦板使用）
                    m_mapBoneIDName[boneID] = strName;

                    FillChildrenBone(uObjId, subNode, boneID);

                    BonePlane_AddButton(strName);
                }
            }
        }

        /// <summary>
        /// Lists only mesh and model packs under the action pack. Each node's Tag holds the
        /// KResourceInfo used for preview and for bone bound generation.
        /// </summary>
        void FillAniList()
        {
            if (m_AniResourcePack == null)
            {
                return;
            }

            advTreeAni.Nodes.Clear();
            foreach (KResourcePack pack in m_AniResourcePack.Nodes.Values)
            {
                if (pack.ResourceType == ResourceType.RESOURCE_MESH || pack.ResourceType == ResourceType.RESOURCE_MODEL)
                {
                    ListViewItem item = new ListViewItem(pack.PackName);

                    KResourceInfo res = ResourceHelper.Instance.GetResource(pack.ResourceType, pack.ResourceID);

                    Node node = new Node();
                    node.Name = pack.PackName;
                    node.Text = node.Name;
                    node.Tag = res;
                    node.FullRowBackground = true;
                    advTreeAni.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Sets only the mode flag; the curves are rebuilt only by EnterIKMode or EnterFKMode.
        /// </summary>
        private void radioButtonIK_CheckedChanged(object sender, EventArgs e)
        {
            m_bIKorFK = true;
        }

        private void radioButtonFK_CheckedChanged(object sender, EventArgs e)
        {
            m_bIKorFK = false;
        }

        /// <summary>
        /// Records the action id and type, then keeps Clone() results of both timelines so edits
        /// stay local until UpdateLineDataToEngine sends them. The FK angle cache is cleared
        /// because it belonged to the previous action. The action's frame range is marked in the
        /// curve editor.
        /// </summary>
        void AttchAction(KAction action)
        {
            if (action == null)
            {
                return;
            }

            if (action.Type != EnumActionType.EAT_BoneAni)
            {
                MessageBox.Show("传入的Action不是EAT_BoneAni类型！ ", "错误！");
                return;
            }

            m_nEditorActionId = action.ID;
            ActionType = action.Type;

            KTimeLineIKBone KIKTL = action[EnumPropertyType.EPT_Action_Animation_IKTimeLine] as KTimeLineIKBone;
            m_IKBoneTimeline = KIKTL.Clone() as KTimeLineIKBone;
            // The property type kept in Tag is read back by UpdateLineDataToEngine as the key for
            // ChangeActionValue.
            m_IKBoneTimeline.Tag = EnumPropertyType.EPT_Action_Animation_IKTimeLine;
            KTimeLineIKBone KFKTL = action[EnumPropertyType.EPT_Action_Animation_FKTimeLine] as KTimeLineIKBone;
            m_FKBoneTimeLine = KFKTL.Clone() as KTimeLineIKBone;
            m_FKBoneTimeLine.Tag = EnumPropertyType.EPT_Action_Animation_FKTimeLine;
            m_MapFkBoneEditData.Clear();
            m_nStartFrame = action.StartFrame;
            m_nEndFrame = action.EndFrame;
            CurveDataEdit.MarkRegion(m_nStartFrame, m_nEndFrame);
        }

        void CheckActionLength()
        {
        }
        #endregion

        #region IK

        /// <summary>
        /// Collects the paths of mesh-type entries in the animation list, skipping model entries.
        /// The engine generates bone bounds from them, and the IK buttons are then re-enabled to
        /// match the new validity.
        /// </summary>
        private void buttonGenerateBonebound_Click(object sender, EventArgs e)
        {
            if (m_Actor == null)
            {
                return;
            }

            List<string> anilist = new List<string>();

            foreach (Node node in advTreeAni.Nodes)
            {
                // Every node in advTreeAni was created by FillAniList with a KResourceInfo Tag.
                KResourceInfo resInfo = (KResourceInfo)node.Tag;
                if (resInfo.ResourceType == ResourceType.RESOURCE_MESH)
                {
                    anilist.Add(resInfo.Path);
                }
            }

            CommandHelper.GenerateBonebound(m_Actor.MovieObject.ID, anilist);
            MessageBox.Show("骨骼约束已生成！");

            bool bValid = CommandHelper.IsVaildBoneBound(m_Actor.MovieObject.ID);
            IKButtonEnable(bValid);
        }

        /// <summary>
        /// Panel clicks are routed to BonePlane_OnSelected, and the panel layout files are read
        /// from the ResourcePack\BonePanelConfig folder under the startup path.
        /// </summary>
        private void BonePlane_Init()
        {
            boneSelectorControl1.RegistOnSelect(BonePlane_OnSelected);
            boneSelectorControl1.SetConfigFilesPath(EditorLayer.m_StartupPath + "\\ResourcePack\\BonePanelConfig\\");
        }
        private void BonePlane_AddButton(string name)
        {
            boneSelectorControl1.AddButton(name);
        }
        /// <summary>
        /// Ignored while the tree itself is pushing a selection to the panel. Otherwise the
        /// matching tree node is selected with m_bSelectFromPlane raised, so the tree handler does
        /// not send the selection back to the panel.
        /// </summary>
        private void BonePlane_OnSelected(OwerDrawItems.BindData b)
        {
            if (m_bSelectFromTree)
            {
                return;
            }

            Node node = advTreeBone.FindNodeByName(b.name);
            if (node != null)
            {
                m_bSelectFromPlane = true;
                advTreeBone.SelectedNode = node;
                m_bSelectFromPlane = false;
            }
        }

        /// <summary>
        /// In IK mode, a bone that already has IK is ignored entirely: no preview and no panel
        /// sync. Otherwise the engine previews the bone, the multi-selection is recorded, and the
        /// panel follows unless the panel started the change.
        /// </summary>
        private void advTreeBone_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            int nBoneId = (int)e.Node.Tag;
            string boneName = e.Node.Name;

            if (m_bIKorFK && m_mapIkBoneInfo.ContainsKey(boneName))
            {
                return;
            }

            CommandHelper.SetActorBonePreviewBone(nBoneId);

            m_SelectedBoneNode = GetSelectedBoneNode(advTreeBone);

            if (!m_bSelectFromPlane)
            {
                m_bSelectFromTree = true;
                boneSelectorControl1.ChangeSelect(boneName);
                m_bSelectFromTree = false;
            }
        }

        /// <summary>
        /// Only a non-root bone can receive IK, and its parent is used as the initial root of the
        /// chain. In IK mode, an XYZ timeline is added under the parent, curve lines are created,
        /// the helper element is spawned and the new line becomes current. In FK mode, only the
        /// preview is reset.
        /// </summary>
        private void buttonX_AddIK_Click(object sender, EventArgs e)
        {
            // note 当前选中运动节点

            Node node = advTreeBone.SelectedNode;
            if (node == null)
            {
                MessageBox.Show("请先选择骨骼！");
                return;
            }

            if (node.Parent == null)
            {
                MessageBox.Show("请选择非根骨骼！");
                return;
            }

            string boneName = node.Name;
            string rootBoneName = node.Parent.Name;

            KTimeLineXYZ timeLine = new KTimeLineXYZ();
            timeLine.Name = boneName;
            if (m_bIKorFK)
            {
                if (m_mapIkBoneInfo.ContainsKey(boneName))
                {
                    MessageBox.Show("骨骼已存在IK列表中！");
                    return;
                }
                // AddCurveLine assigns timeLine.LineID, so it must run before AddIKBoneNode stores
                // that id.
                m_IKBoneTimeline.AddSubLine(timeLine, rootBoneName);
                AddCurveLine(timeLine);
                AddIKBoneNode(boneName, (int)node.Tag, timeLine.LineID);
                CurveDataEdit.SetCurrentLine(timeLine.LineID);
            }

            // 设置骨骼预览器的骨头为空
            CommandHelper.SetActorBonePreviewBone(-1);
        }

        /// <summary>
        /// The IK bone is found from the root line of the current curve line. The engine link, the
        /// timeline's root bone name and the sent action data are then updated together. Nothing
        /// happens when no line is current.
        /// </summary>
        private void SetRootBone(string strRootBone, int nRootBoneId)
        {
            Line _Line = GetRootLine(m_CurrentLine);
            if (_Line == null)
            {
                return;
            }

            KTimeLineBase timeLine = (_Line.Data as KTimeLineBase);
            if (!m_mapIkBoneInfo.ContainsKey(timeLine.Name))
            {
                string strMsg = "m_mapIkBoneInfo里没找到：" + _Line.Name;
                MessageBox.Show(strMsg);
                return;
            }

            int nBoneIndex = m_mapIkBoneInfo[timeLine.Name].nBoneIndex;

            CommandHelper.SetIKBoneNodeRootName(nBoneIndex, nRootBoneId);

            m_IKBoneTimeline.SetRootBone(timeLine.Name, strRootBone);
            UpdateLineDataToEngine(m_IKBoneTimeline);
        }

        /// <summary>
        /// 视口内创建IK骨骼控制点，生效骨骼约束，并添加到IK编辑列表中
        /// </summary>
        /// <param name="boneName"></param>
        /// <param name="nBoneIndex"></param>
        /// <param name="nLineId"></param>
        private void AddIKBoneNode(string boneName, int nBoneIndex, int nLineId)
        {
            if (m_mapIkBoneInfo.ContainsKey(boneName))
            {
                m_mapIkBoneInfo[boneName].nBoneIndex = nBoneIndex;
                m_mapIkBoneInfo[boneName].nLineId = nLineId;
                return;
            }

            bool bEnable = KHistoryManager.Instance.Enable;
            KHistoryManager.Instance.Enable = false;

            KBoneInfo boneInfo = new KBoneInfo();
            boneInfo.boneName = boneName;
            boneInfo.nBoneIndex = nBoneIndex;
            boneInfo.nLineId = nLineId;

            // 创建一个对象，添加骨骼动作，并将骨骼绑定到该对象上
            KTRSValue vTrans = (KTRSValue)CommandHelper.GetObjectProperty(m_Actor.MovieObject.ID, EnumPropertyType.EPT_MovieActor_Bone_Trans, (uint)boneInfo.nBoneIndex);
            KTRSValue movViewPos = m_Actor.MovieObject[EnumPropertyType.EPT_Object_Trans] as KTRSValue;
            // Only translation is combined, with no rotation or scale: bone (0, 1.5, 0) plus
            // object (10, 0, 5) gives (10, 1.5, 5).
            vTrans.TranX += movViewPos.TranX;
            vTrans.TranY += movViewPos.TranY;
            vTrans.TranZ += movViewPos.TranZ;
            string strResPath = @"data\editor\MovieModel\controler.Mesh";
            List<KValue> AryDatas = new List<KValue>(new KValue[]
            {
                new KValue(EnumPropertyType.EPT_RESOURCE_NAME, strResPath),
                new KValue(EnumPropertyType.EPT_Object_Trans, vTrans),
                new KValue(EnumPropertyType.EPT_Object_Node_Text, boneInfo.boneName),
            });

            ObjectParam objParam = new ObjectParam(uint.MaxValue, uint.MaxValue, EnumObjectType.MOT_NODE, strResPath, AryDatas, new List<ActionParam>());

            KElement element = PlotDataManager.Instance.AddNewElement(objParam, this);
            if (element == null)
            {
                return;
            }

            boneInfo.uElementId = element.ID;
            CommandHelper.SetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Object_CanDelete, 0, false);
            CommandHelper.AddIKBoneNodeToActorBone(element.MovieObject.ID, boneName, nBoneIndex);

            m_mapIkBoneInfo.Add(boneName, boneInfo);

            KHistoryManager.Instance.Enable = bEnable;
        }

        /// <summary>
        /// Each helper element is detached from its bone and removed from the scene before the map
        /// is cleared. The curve lines are then cleared with m_bClearLines raised, so
        /// AfterLineControlerRemoved does not delete keys from the timelines and
        /// AfterCurrentLineChanged does nothing.
        /// </summary>
        private void ClearAllIkBoneNode()
        {
            bool bEnable = KHistoryManager.Instance.Enable;
            KHistoryManager.Instance.Enable = false;

            foreach (KeyValuePair<string, KBoneInfo> item in m_mapIkBoneInfo)
            {
                CommandHelper.RemoveIKBoneNodeFormActorBone(item.Key);

                uint uActorID = item.Value.uElementId;
                PlotDataManager.Instance.RemoveElement(uActorID, this);
            }
            m_mapIkBoneInfo.Clear();

            m_bClearLines = true;
            CurveDataEdit.ClearLine();
            m_bClearLines = false;

            KHistoryManager.Instance.Enable = bEnable;
        }

        /// <summary>
        /// Reverses AddIKBoneNode for one bone. The bone is detached from the actor, its helper
        /// element is deleted, and the entry is dropped. The timeline and curve line are removed by
        /// the caller, button_DelIK_Click.
        /// </summary>
        private void RemoveIKBoneNode(string boneName)
        {
            if (!m_mapIkBoneInfo.ContainsKey(boneName))
            {
                string strMsg = boneName + " 不存在m_mapIkBoneInfo列表中";
                MessageBox.Show(strMsg);
                return;
            }
            KHistoryManager.Instance.Enable = false;

            KBoneInfo boneInfo = m_mapIkBoneInfo[boneName];

            CommandHelper.RemoveIKBoneNodeFormActorBone(boneName);

            // 移除临时元件
            PlotDataManager.Instance.RemoveElement(boneInfo.uElementId, this);
            boneInfo.uElementId = uint.MaxValue;

            m_mapIkBoneInfo.Remove(boneName);

            KHistoryManager.Instance.Enable = true;
        }
        #endregion

        #region 曲线事件处理

        /// <summary>
        /// 曲线编辑器控件加载动画数据后产生该事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterLoaded(object sender, EventArgs e)
        {
            CurveDataEdit.TimeShaftCursorFrame = PlotDataManager.Instance.TimeShaft;

            // 加载游标位置对应编辑器水平刻度。
            m_bInited = true;
            CurveDataEdit.ScrollToX(PlotDataManager.Instance.TimeShaft);
        }

        /// <summary>
        /// After any user removal, move or line-type change, the whole root timeline of the active
        /// mode is sent to the action.
        /// </summary>
        private void AfterUserOperated(object sender, EventArgs e)
        {
            if (m_bIKorFK)
            {
                UpdateLineDataToEngine(m_IKBoneTimeline);
            }
            else
            {
                UpdateLineDataToEngine(m_FKBoneTimeLine);
            }
        }
        #region New Curve Event
        /// <summary>
        /// Stores handle positions as offsets from the key's own logical X, so keys survive a
        /// change of action start. With key frame 30 at logical X 300 and the handle at 280, the
        /// stored X is -20.
        /// </summary>
        System.Windows.Point ConverToRelative(int nFrame, System.Windows.Point logicalPos)
        {
            logicalPos.X -= CurveDataEdit.Frame2LogicalX(nFrame);
            return logicalPos;
        }

        /// <summary>
        /// Inverse of ConverToRelative: the stored offset -20 on a key at logical X 300 becomes 280
        /// again.
        /// </summary>
        System.Windows.Point ConverToAbsolute(int nFrame, System.Windows.Point relativePos)
        {
            relativePos.X += CurveDataEdit.Frame2LogicalX(nFrame);
            return relativePos;
        }

        /// <summary>
        /// Mirrors a controller added in the editor as a KFrameKey with a frame relative to the
        /// action start: start 100 and controller frame 130 give Frame 30. The key is kept in
        /// controller.Data so that later moves and removals can find it.
        /// </summary>
        private void AfterLineControlerAdded(object sender, LineControlerEventArgs e)
        {
            KFrameKey frameKey = new KFrameKey();
            frameKey.ID = e.CurrentLineControler.ID;
            frameKey.Frame = e.CurrentLineControler.Frame - m_nStartFrame;
            frameKey.Y = e.CurrentLineControler.Y;
            frameKey.ControlPoint1 = ConverToRelative(e.CurrentLineControler.Frame, e.CurrentLineControler.LeftCurveAdjustor.LogicalPosition);
            frameKey.ControlPoint2 = ConverToRelative(e.CurrentLineControler.Frame, e.CurrentLineControler.RightCurveAdjustor.LogicalPosition);
            frameKey.lineType = e.CurrentLineControler.LineType;
            e.CurrentLineControler.Data = frameKey;

            KFrameTimeLine timeline = e.CurrentLineControler.Line.Data as KFrameTimeLine;
            timeline.AddFrameKey(frameKey);
        }


        private void AfterLineControlerRemoved(object sender, LineControlerEventArgs e)
        {
            // Removals caused by clearing lines only rebuild the display, so the timelines keep
            // their keys.
            if (m_bClearLines)
            {
                return;
            }

            KFrameTimeLine timeline = e.CurrentLineControler.Line.Data as KFrameTimeLine;
            KFrameKey frameKey = (KFrameKey)e.CurrentLineControler.Data;
            timeline.RemoveFrameKey(frameKey);

            // Resamples the curve over the action range into FrameData, which is what the timeline
            // keeps as per-frame values.
            timeline.FrameData = e.CurrentLineControler.Line.GetLogicalY(m_nStartFrame, m_nEndFrame);
        }

        private void AfterLineControlerMoved(object sender, LineControlerEventArgs e)
        {
            OnChangeFrameKey(e.CurrentLineControler);
        }

        private void AfterLineControlerLineTypeChanged(object sender, LineControlerEventArgs e)
        {
            OnChangeFrameKey(e.CurrentLineControler);
            OnChangeFrameKey(e.CurrentLineControler);
        }


        /// <summary>
        /// Does nothing while line-change handling is disabled, while lines are being cleared, or
        /// while a scene selection is being applied. Otherwise it records the current line and
        /// syncs the other side. In IK mode the bone's helper element is selected in the scene; in
        /// FK mode the FK bone selection follows the line.
        /// </summary>
        private void AfterCurrentLineChanged(object sender, LineEventArgs e)
        {
            if (!m_bEnableCurrentLineChanged)
            {
                return;
            }

            if (m_bClearLines)
            {
                return;
            }

            if (!m_bNotifyToCurveDataEdit)
            {
                return;
            }

            m_CurrentLine = e.CurrentLine;
            if (m_CurrentLine == null)
            {
                return;
            }

            // The current line may be an X, Y or Z child, and bone data is keyed by the top-level
            // line.
            Line rootLine = GetRootLine(m_CurrentLine);

            if (m_bIKorFK)
            {
                KBoneInfo boneInfo = GetBoneInfoByLineId(rootLine.ID);
                if (boneInfo == null)
                {
                    return;
                }

                if (m_bNotifyToScene)
                {
                    // With this flag down, the scene selection that SelectedObj triggers is not
                    // turned back into a curve line change.
                    m_bNotifyToCurveDataEdit = false;
                    KElement actor = PlotDataManager.Instance.PlotData.GetElement(boneInfo.uElementId);
                    if (actor != null)
                    {
                        CommandHelper.SelectedObj(actor.MovieObject.ID, EnumSelectionOption.MSO_DEFAULT);
                    }
                    m_bNotifyToCurveDataEdit = true;
                }
            }
            else
            {
                // 寻找最根部的TimeLineBase，判断是否是m_FKBoneTimeLine的子曲线
                KTimeLineBase tlb = rootLine.Data as KTimeLineBase;
                if (tlb != null)
                {
                    #region  FK骨骼树联动
                    FKBoneSelectChange(tlb.Name);
                    #endregion
                }
            }

        }

        /// <summary>
        /// 添加/覆盖关键帧
        /// </summary>
        private void _OnSetKeyFrame()
        {
            if (m_bIKorFK)
            {
                if (m_nSelectedIKBoneNodeId == uint.MaxValue)
                {
                    return;
                }

                if (m_CurrentLine == null)
                {
                    return;
                }

                // 这里Invoke调用的是当前窗体所在的线程，当前窗体是UI线程，不加异步invoke以免CPU开销过大。
                this.Invoke(new Action(() =>
                {
                    ForceSetKeyIK(m_CurrentLine, CurveDataEdit.TimeShaftCursorFrame);
                }));
                UpdateLineDataToEngine(m_IKBoneTimeline);
            }
            else
            {
                // 确实非空
                if (m_vCurrentFKBoneInfos.Count <= 0)
                {
                    return;
                }

                if (m_CurrentLine == null)
                {
                    return;
                }

                // With no multi-selection recorded, only the current line is keyed.
                if (m_SelectedLineIDs.Count <= 0)
                {
                    this.Invoke(new Action(() =>
                    {
                        ForceSetKeyFK(m_CurrentLine, CurveDataEdit.TimeShaftCursorFrame);
                    }));
                }
                else
                {
                    // 这里Invoke调用的是当前窗体所在的线程，当前窗体是UI线程，不加异步invoke以免CPU开销过大。
                    for (int i = 0; i < m_SelectedLineIDs.Count; i++)
                    {
                        // Ids whose line no longer exists in the editor are skipped.
                        Line currentLine = CurveDataEdit.GetLine(m_SelectedLineIDs[i]);
                        if (currentLine != null)
                        {
                            this.Invoke(new Action(() =>
                            {
                                ForceSetKeyFK(currentLine, CurveDataEdit.TimeShaftCursorFrame);
                            }));
                        }
                    }
                }

                UpdateLineDataToEngine(m_FKBoneTimeLine);
            }
            CheckActionLength();
        }

        /// <summary>
        /// AddKeyFrame按钮点击触发
        /// </summary>
        private void OnAddKeyFrame(object sender, EventArgs e)
        {
            _OnSetKeyFrame();
        }

        private void OnBeginAnimation(object sender, EventArgs e)
        {
            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_PLAY, true);
        }

        private void OnStopAnimation(object sender, EventArgs e)
        {
            // Stopping returns the global time shaft to frame 0 before the stop state is set.
            PlotDataManager.Instance.ChangeTimeShaft(this, 0, true);
            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_STOP, true);
        }

        /// <summary>
        /// 手动移动时间轴游标会产生该事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterTimeShaftCursorMoved(object sender, EventArgs e)
        {
            if (!m_bInited)
            {
                return;
            }

            if (PlotDataManager.Instance.EditorState != EnumMovieEditorState.MES_PLAY &&
                PlotDataManager.Instance.EditorState != EnumMovieEditorState.MES_REC)
            {
                int nFrame = CurveDataEdit.TimeShaftCursorFrame;
                PlotDataManager.Instance.ChangeTimeShaft(this, nFrame, true);

                UpdateFkEditData();
            }
        }

        /// <summary>
        /// 更新本地编辑过的FK数值数据（根据关键帧重设值）
        /// </summary>
        void UpdateFkEditData()
        {
            Dictionary<string, float3> newMapFkBoneEditData = new Dictionary<string, float3>();

            foreach (string strBoneName in m_MapFkBoneEditData.Keys)
            {
                KTimeLineBase trlBase = m_FKBoneTimeLine.GetSubLine(strBoneName);
                // xyz的timeline共3个
                List<KFrameTimeLine> xyzTrls = trlBase.TimeLines;
                // A bone whose sub-timeline does not hold exactly three component timelines is
                // left out of the rebuilt map.
                if (xyzTrls.Count != 3)
                {
                    continue;
                }

                float3 tempFlt3 = new float3();
                tempFlt3.x = (float)xyzTrls[0].GetFrameValue(PlotDataManager.Instance.TimeShaft - m_nStartFrame);
                tempFlt3.y = (float)xyzTrls[1].GetFrameValue(PlotDataManager.Instance.TimeShaft - m_nStartFrame);
                tempFlt3.z = (float)xyzTrls[2].GetFrameValue(PlotDataManager.Instance.TimeShaft - m_nStartFrame);
                // 将时间轴数值以KeyPair形式保存供骨骼旋转预览
                newMapFkBoneEditData[strBoneName] = tempFlt3;
            }

            // 更新时间轴数据
            m_MapFkBoneEditData = newMapFkBoneEditData;

            // 更新本地骨骼预览参数
            if (m_MapFkBoneEditData.Count == 0)
            {
                m_CurrentFKBoneInfo = null;
            }
            // The sliders are set with rotation disabled so that showing the sampled values does
            // not rotate the bones again. The int cast truncates toward zero: 45.7 becomes 45.
            if (m_CurrentFKBoneInfo != null)
            {
                float3 fltTemp = m_MapFkBoneEditData[m_CurrentFKBoneInfo.boneName];
                m_bEnableRotateBones = false;
                slider_RotX.Value = (int)fltTemp.x;
                slider_RotY.Value = (int)fltTemp.y;
                slider_RotZ.Value = (int)fltTemp.z;
                m_bEnableRotateBones = true;
            }
        }
        #endregion

        #endregion

        #region 曲线编辑


        /// <summary>
        /// 依次将时间轴加入
        ///     注意为什么不是Foreach？因为[IK对象] -:- [FK对象]
        ///     相比其他编辑器，骨骼动画编辑器多了一级，所以为了利用相同代码，不得不写2个函数区分对待。
        /// </summary>
        /// <param name="_Line"></param>
        public void AddCurveLine(KTimeLineBase _Line)
        {
            if (_Line is KTimeLineIKBone)
            {
                AddCurveLineIKBone(_Line as KTimeLineIKBone);
            }
            else
            {
                AddCurveLineBase(_Line);
            }
        }

        /// <summary>
        /// Creates a top-level line named with the readable bone name and one child line per
        /// component timeline; each child's id is stored in that timeline's Tag. Each stored key
        /// becomes a controller at an absolute frame, its new id is written back into the key, and
        /// its handles are restored from the stored offsets.
        /// </summary>
        private void AddCurveLineBase(KTimeLineBase _Line)
        {
            int nLineID = CurveDataEdit.AddLine(false);
            _Line.LineID = nLineID;
            int nChildLineID = -1;
            Line _BaseLine = CurveDataEdit.GetLine(nLineID);
            _BaseLine.Name = EditorConfig.Instance.GetBoneReadableName(_Line.Name);
            _BaseLine.Data = _Line;

            foreach (KFrameTimeLine timeLine in _Line.TimeLines)
            {
                nChildLineID = CurveDataEdit.AddLine(_BaseLine, true);
                timeLine.Tag = nChildLineID;
                Line _CurveLine = CurveDataEdit.GetLine(nChildLineID);
                _CurveLine.Data = timeLine;
                _CurveLine.Name = timeLine.Name;
                foreach (KFrameKey key in timeLine.FrameKeys)
                {
                    // Keys store frames relative to the action: nFrame 30 with start 100 places
                    // the controller at frame 130.
                    int nKeyFrame = key.nFrame + m_nStartFrame;
                    int nID = CurveDataEdit.AddLineControler(_CurveLine.ID, nKeyFrame, key.Y);
                    key.ID = nID;
                    LineControler lineControler = CurveDataEdit.GetLineControler(nID);
                    lineControler.LineType = key.lineType;
                    lineControler.Data = key;
                    lineControler.LeftCurveAdjustor.MoveTo(ConverToAbsolute(lineControler.Frame, key.ControlPoint1), false);
                    lineControler.RightCurveAdjustor.MoveTo(ConverToAbsolute(lineControler.Frame, key.ControlPoint2), false);
                }
            }
        }

        /// <summary>
        /// Each sub-timeline, one per bone, becomes its own top-level line group, and its LineID
        /// receives the editor's id.
        /// </summary>
        private void AddCurveLineIKBone(KTimeLineIKBone _Line)
        {
            foreach (KTimeLineBase subLine in _Line.SubLines)
            {
                AddCurveLine(subLine);
            }
        }

        /// 注意本地src编辑器(角色动作编辑器)中对此函数的使用方式做了特殊处理
        public void AddCurveLine(int nLine, KTimeLineBase _Line)
        {
            Line pLine = CurveDataEdit.GetLine(nLine);
            if (pLine == null)
            {
                return;
            }
            int nLineID = CurveDataEdit.AddLine(pLine, false);
            _Line.LineID = nLineID;
            int nChildLineID = -1;
            Line _BaseLine = CurveDataEdit.GetLine(nLineID);
            _BaseLine.Name = _Line.Name;
            _BaseLine.Data = _Line;

            foreach (KFrameTimeLine timeLine in _Line.TimeLines)
            {
                nChildLineID = CurveDataEdit.AddLine(_BaseLine, true);
                timeLine.Tag = nChildLineID;
                Line _CurveLine = CurveDataEdit.GetLine(nChildLineID);
                _CurveLine.Data = timeLine;
                _CurveLine.Name = timeLine.Name;
                foreach (KFrameKey key in timeLine.FrameKeys)
                {
                    int nKeyFrame = key.nFrame + m_nStartFrame;
                    int nId = CurveDataEdit.AddLineControler(_CurveLine.ID, nKeyFrame, key.Y);
                    key.ID = nId;
                    LineControler lineControler = CurveDataEdit.GetLineControler(nId);
                    lineControler.LineType = key.lineType;
                    lineControler.Data = key;

                    lineControler.LeftCurveAdjustor.MoveTo(ConverToAbsolute(lineControler.Frame, key.ControlPoint1), false);
                    lineControler.RightCurveAdjustor.MoveTo(ConverToAbsolute(lineControler.Frame, key.ControlPoint2), false);
                }
            }
        }

        /// <summary>
        /// 修改控制点值
        /// </summary>
        private void ModifyFrmaeKeyValue(LineControler lineControler, int nFrame, double fValue)
        {
            // 获取选中帧的数据
            lineControler.MoveTo(nFrame, fValue);
            OnChangeFrameKey(lineControler);
        }

        /// <summary>
        /// 修改关键帧
        /// </summary>
        private void OnChangeFrameKey(LineControler lineControler)
        {
            KFrameKey frameKey = (KFrameKey)lineControler.Data;
            frameKey.Y = lineControler.Y;
            frameKey.Frame = lineControler.Frame - m_nStartFrame;
            frameKey.ControlPoint1 = ConverToRelative(lineControler.Frame, lineControler.LeftCurveAdjustor.LogicalPosition);
            frameKey.ControlPoint2 = ConverToRelative(lineControler.Frame, lineControler.RightCurveAdjustor.LogicalPosition);
            frameKey.lineType = lineControler.LineType;

            KFrameTimeLine timeline = lineControler.Line.Data as KFrameTimeLine;

            timeline.FrameData = lineControler.Line.GetLogicalY(m_nStartFrame, m_nEndFrame);
        }

        /// <summary>
        /// Gets the value to key for one X, Y or Z component. In IK mode it is the selected helper
        /// element's position relative to its bone. In FK mode it is the cached slider angle in
        /// degrees. The component timeline's Index picks the axis, so Index 1 gives y. A line
        /// without a component timeline gives 0.
        /// </summary>
        private double GetKeyValue(Line _Line)
        {
            if (!(_Line.Data is KFrameTimeLine))
            {
                return 0f;
            }
            KFrameTimeLine tl = _Line.Data as KFrameTimeLine;
            KTimeLineBase parentTimeLine = tl.Parent;

            //获得IK绑定轴数据
            float[] fXYZData = new float[3];
            if (m_bIKorFK)
            {
                // note 曲线编辑器在遇到IK变换时，会根据当前IK骨骼的平移旋转进行调整
                string boneName = parentTimeLine.Name;
                KElement bone = PlotDataManager.Instance.PlotData.GetElement(m_nSelectedIKBoneNodeId);
                if (bone == null)
                {
                    return 0f;
                }
                float3 fValue = CommandHelper.GetActorBoneRelativePos(bone.MovieObject.ID);
                fXYZData = new float[3]{ fValue.x, fValue.y, fValue.z };
            }
            else
            {
                // note 曲线编辑器在遇到FK变换时，会根据骨骼树中保存的相关骨骼该timeline数据进行调整
                float3 tmepFlt3 = m_MapFkBoneEditData[parentTimeLine.Name];
                fXYZData = new float[3]{ tmepFlt3.x, tmepFlt3.y, tmepFlt3.z };
            }
            //正常情况下XYZ三个方向的timeline数量为3，也只有一组

            double d = fXYZData[tl.Index];
            return d;
        }
        /// <summary>
        /// Descends from a group line to its leaf component lines. Each leaf gets a new controller
        /// at the frame, or its existing controller at that frame is moved to the new value.
        /// </summary>
        private void ForceSetKeyIK(Line _Line, int nFrame)
        {
            try
            {
                if (m_nSelectedIKBoneNodeId == uint.MaxValue)
                {
                    return;
                }

                // 有子线条
                if (_Line.SubLines.Count != 0)
                {
                    List<Line> vSubLine = _Line.SubLines;
                    foreach (Line pLine in vSubLine)
                    {
                        ForceSetKeyIK(pLine, nFrame);
                    }
                    return;
                }

                double d = GetKeyValue(_Line);

                LineControler lineControler = _Line.GetLineControlerByFrame(nFrame);
                if (lineControler == null) // 添加关键帧
                {
                    int nId = CurveDataEdit.AddLineControler(_Line.ID, nFrame, d);
                    lineControler = CurveDataEdit.GetLineControler(nId);
                    AddFrameKey(lineControler);
                }
                else // 覆盖关键帧
                {
                    ModifyFrmaeKeyValue(lineControler, nFrame, d);
                }
            }
            catch (Exception ex)
            {
                string strMsg = "AnimationForm::ForceSetKeyIK :" + ex.Message;
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// Same data mirroring as AfterLineControlerAdded, with a FrameData resample added, because
        /// this path adds controllers in code and not through the editor's user event.
        /// </summary>
        private void AddFrameKey(LineControler lineControler)
        {
            if (lineControler == null)
            {
                return;
            }

            KFrameKey frameKey = new KFrameKey();
            frameKey.ID = lineControler.ID;
            frameKey.Frame = lineControler.Frame - m_nStartFrame;
            frameKey.Y = lineControler.Y;
            frameKey.ControlPoint1 = ConverToRelative(lineControler.Frame, lineControler.LeftCurveAdjustor.LogicalPosition);
            frameKey.ControlPoint2 = ConverToRelative(lineControler.Frame, lineControler.RightCurveAdjustor.LogicalPosition);
            frameKey.lineType = lineControler.LineType;
            lineControler.Data = frameKey;

            KFrameTimeLine timeline = lineControler.Line.Data as KFrameTimeLine;
            timeline.AddFrameKey(frameKey);

            int nMaxFrame = timeline.MaxFrame;
            timeline.FrameData = lineControler.Line.GetLogicalY(m_nStartFrame, m_nEndFrame);
        }
        #endregion

        #region FK
        /// <summary>
        /// Rebuilds FK state from the FK timeline. Lines are cleared with the guard raised, then
        /// the map and FK tree are refilled from bones found in advTreeBone. Each bone gets its
        /// cached rotation applied, converted from degrees to radians (90 → about 1.5708), or is
        /// seeded with zero. The first line is made current, the cache is resampled at the current
        /// time, and the bone tree check boxes are synced.
        /// </summary>
        private void EnterFKMode()
        {
            m_bIKorFK = false;
            m_bClearLines = true;
            CurveDataEdit.ClearLine();
            m_bClearLines = false;

            m_mapFKBoneInfo.Clear();

            advTreeFK.Nodes.Clear();

            if (m_FKBoneTimeLine != null)
            {

                // 添加曲线
                AddCurveLineIKBone(m_FKBoneTimeLine);

                foreach (KTimeLineBase timeLine in m_FKBoneTimeLine.SubLines)
                {
                    Node findNode = advTreeBone.FindNodeByName(timeLine.Name);
                    // A timeline whose bone is not in the bone tree still gets curve lines, but no
                    // FK node and no map entry.
                    if (findNode != null)
                    {
                        Node node = new Node();
                        node.FullRowBackground = true;
                        node.Name = findNode.Name;
                        node.Text = findNode.Text;
                        node.Tag = findNode.Tag;

                        advTreeFK.Nodes.Add(node);

                        AddFKBoneNode(timeLine.Name, (int)findNode.Tag, timeLine.LineID);
                    }

                    // 设置骨骼的旋转角度
                    if (m_MapFkBoneEditData.ContainsKey(timeLine.Name))
                    {
                        float3 rotValue = m_MapFkBoneEditData[timeLine.Name];
                        // The stored degrees are converted to radians, as in the slider paths.
                        CommandHelper.RotateBone(timeLine.Name, rotValue.x * 3.1415926f / 180.0f, rotValue.y * 3.1415926f / 180.0f, rotValue.z * 3.1415926f / 180.0f);
                    }
                    else
                    {
                        float3 rotValue = new float3();
                        rotValue.x = rotValue.y = rotValue.z = 0;
                        m_MapFkBoneEditData[timeLine.Name] = rotValue;
                    }
                }

                if (m_FKBoneTimeLine.SubLines.Count > 0)
                {
                    // Making the first line current runs AfterCurrentLineChanged, which selects
                    // that bone through FKBoneSelectChange.
                    CurveDataEdit.SetCurrentLine(m_FKBoneTimeLine.SubLines[0].LineID);
                }
            }
            UpdateFkEditData();

            // 骨骼树check状态初始化
            SetBoneNodeCheckState();
        }
        #endregion

        #region IK

        /// <summary>
        /// Only the curve lines are cleared; m_mapIkBoneInfo is kept. AddIKBoneNode therefore just
        /// refreshes ids for bones that already have helper elements and creates elements for the
        /// rest. Every IK timeline name is expected to exist in the bone tree.
        /// </summary>
        private void EnterIKMode()
        {
            m_bIKorFK = true;
            m_bClearLines = true;
            CurveDataEdit.ClearLine();
            m_bClearLines = false;

            if (m_IKBoneTimeline != null)
            {
                // 添加曲线
                AddCurveLineIKBone(m_IKBoneTimeline);

                foreach (KTimeLineBase timeLine in m_IKBoneTimeline.SubLines)
                {
                    Node findNode = advTreeBone.FindNodeByName(timeLine.Name);
                    AddIKBoneNode(timeLine.Name, (int)findNode.Tag, timeLine.LineID);
                }

                if (m_IKBoneTimeline.SubLines.Count > 0)
                {
                    CurveDataEdit.SetCurrentLine(m_IKBoneTimeline.SubLines[0].LineID);
                }
            }
        }

        /// <summary>
        /// Shows the chain above the bone in advTreeIk and selects the stored root bone there. That
        /// selection runs advTreeIk_AfterNodeSelect, which applies the root again through
        /// SetRootBone.
        /// </summary>
        private void ChangeSelectedIKBone(string boneName)
        {
            if (!m_mapIkBoneInfo.ContainsKey(boneName))
            {
                return;
            }

            Node findNode = advTreeBone.FindNodeByName(boneName);
            if (findNode == null)
            {
                return;
            }

            FillIKBoneTree(findNode.Parent);

            string rootBone = m_IKBoneTimeline.GetRootBone(boneName);
            Node item = advTreeIk.FindNodeByName(rootBone);

            if (item != null)
            {
                advTreeIk.SelectedNode = item;
            }
        }

        /// <summary>
        /// Collects the node and its ancestors but stops before the top-level bone, then rebuilds
        /// them as a single chain from the top down. For Root→Spine→Chest→Arm with node Arm, the
        /// tree becomes Spine→Chest→Arm. A top-level node gives an empty tree.
        /// </summary>
        private void FillIKBoneTree(Node node)
        {
            advTreeIk.Nodes.Clear();

            List<Node> nodes = new List<Node>();
            if (node != null)
            {
                Node curNode = node;
                while (curNode.Parent != null)
                {
                    nodes.Add(curNode);
                    curNode = curNode.Parent;
                }
            }

            int nCount = nodes.Count;
            if (nCount == 0)
            {
                return;
            }

            Node temp = null;
            for (int i = nCount - 1; i >= 0; --i)
            {
                Node tNode = nodes[i];
                if (temp == null)
                {
                    temp = new Node();
                    temp.Name = tNode.Name;
                    temp.Text = tNode.Text;
                    temp.Tag = tNode.Tag;
                    advTreeIk.Nodes.Add(temp);
                }
                else
                {
                    Node newNode = new Node();
                    newNode.Name = tNode.Name;
                    newNode.Text = tNode.Text;
                    newNode.Tag = tNode.Tag;
                    temp.Nodes.Add(newNode);
                    temp = newNode;
                }
            }

            advTreeIk.ExpandAll();
        }

        /// <summary>
        /// Follows Parent links to the top timeline; a null input returns null.
        /// </summary>
        KTimeLineBase GetRootTimeLine(KTimeLineBase timeLine)
        {
            if (timeLine == null)
            {
                return null;
            }

            KTimeLineBase temp = timeLine;
            while (temp.Parent != null)
            {
                temp = temp.Parent;
            }
            return temp;
        }

        /// <summary>
        /// Follows Parent links to the top-level curve line, which holds the bone's KTimeLineBase;
        /// a null input returns null.
        /// </summary>
        private Line GetRootLine(Line _Line)
        {
            if (_Line == null)
            {
                return null;
            }
            Line temp = _Line;
            while (temp.Parent != null)
            {
                temp = temp.Parent;
            }
            return temp;
        }

        /// <summary>
        /// Sends only top-level timelines to the attached action, because the action property holds
        /// the whole root timeline. The range is set to the action's frames, and the property type
        /// kept in Tag by AttchAction selects the target. The Clone() result is sent with history
        /// recording off.
        /// </summary>
        void UpdateLineDataToEngine(KTimeLineBase timeLine)
        {
            if (!IsValid())
            {
                MessageBox.Show("m_nEditorActionId值无效！");
                return;
            }

            // 根骨骼才真正驱动动画
            if (timeLine.Parent == null)
            {
                bool bEnable = KHistoryManager.Instance.Enable;
                KHistoryManager.Instance.Enable = false;

                timeLine.UsefulRangeMin = m_nStartFrame;
                timeLine.UsefulRangeMax = m_nEndFrame;

                EnumPropertyType type = (EnumPropertyType)timeLine.Tag;
                PlotDataManager.Instance.ChangeActionValue(this, m_nEditorActionId, type, timeLine.Clone(), false);

                KHistoryManager.Instance.Enable = bEnable;
            }
            else
            {
                string strMsg = "无效！！不是根节点的 TimeLineBase";
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// Finds the first bone tree node with this engine name. If none exists, the Node overload
        /// receives null and returns.
        /// </summary>
        private void DoAddBoneFK(string boneName)
        {
            Node node = null;
            foreach (Node item in KAdvTreeHelper.GetAdvTreeAllNodes(advTreeBone.Nodes))
            {
                if (item.Name == boneName)
                {
                    node = item;
                    break;
                }
            }
            DoAddBoneFK(node);
        }

        /// <summary>
        /// Adds one FK track. An FK tree node is created, an empty XYZ sub-timeline is added, curve
        /// lines are built (which assigns LineID) and a map entry is made. The cached angles start
        /// at zero, and the new line becomes current. A bone that already has an FK entry is
        /// skipped.
        /// </summary>
        private void DoAddBoneFK(Node node)
        {
            if (node == null)
            {
                return;
            }

            string nodeName = node.Name;
            if (m_mapFKBoneInfo.ContainsKey(nodeName))
            {
                return;
            }

            Node newNode = new Node();
            newNode.FullRowBackground = true;
            newNode.Name = node.Name;
            newNode.Text = node.Text;
            newNode.Tag = node.Tag;
            advTreeFK.Nodes.Add(newNode);
            KTimeLineXYZ timeLine = new KTimeLineXYZ();
            timeLine.Name = nodeName;
            m_FKBoneTimeLine.AddSubLine(timeLine, "null"); // "null"没事，仅在IK中有parentBone有用
            AddCurveLine(timeLine);
            AddFKBoneNode(nodeName, (int)node.Tag, timeLine.LineID);

            // 设置骨骼旋转初始值为0
            m_MapFkBoneEditData[nodeName] = new float3();
            // AddFKBoneNode has just made the new bone the only current FK bone. Any slider whose
            // value changes here runs RotateBones with rotation enabled.
            slider_RotX.Value = 0;
            slider_RotY.Value = 0;
            slider_RotZ.Value = 0;

            // 更新当前编辑线条
            CurveDataEdit.SetCurrentLine(timeLine.LineID);

            // 设置骨骼预览器的骨头为当前骨骼
            CommandHelper.SetActorBonePreviewBone((int)node.Tag);

            if (m_mapFKBoneInfo.Count > 0)
            {
                // 由于avata基础模型背后夹子的限制（一开始是可以绕Y轴旋转的，但加载动作之后就不能绕Z轴转了），
                // 因此只有当第一个有动作的根骨骼出现时才进行保存骨骼初始旋转参数操作(FV_MODE_USESELF)
                CommandHelper.EnableFKToActorBone(true);
            }
        }

        private void buttonX_AddBoneFK_Click(object sender, EventArgs e)
        {
            MessageBox.Show("此功能已改为在左侧骨骼列表中“勾选”对应的骨骼操作。\n例如要添加“胸椎”骨骼的FK，只需要使其成为勾选状态：\n√胸椎\n即可。", "功能已转移");
        }

        /// <summary>
        /// 当前FK骨骼x,y,z旋转角度
        /// </summary>
        private void RotateBone()
        {
            if (m_CurrentFKBoneInfo == null)
            {
                return;
            }

            float rotx = slider_RotX.Value * 3.1415926f / 180.0f;
            float roty = slider_RotY.Value * 3.1415926f / 180.0f;
            float rotz = slider_RotZ.Value * 3.1415926f / 180.0f;
            CommandHelper.RotateBone(m_CurrentFKBoneInfo.boneName, rotx, roty, rotz);

            float3 rotValue = new float3();
            // 保存骨骼旋转角度
            rotValue.x = slider_RotX.Value;
            rotValue.y = slider_RotY.Value;
            rotValue.z = slider_RotZ.Value;
            m_MapFkBoneEditData[m_CurrentFKBoneInfo.boneName] = rotValue;
        }

        /// <summary>
        /// 骨骼x,y,z旋转角度（2020-01-16变更允许选中多骨骼时执行骨骼旋转操作）
        /// </summary>
        private void RotateBones()
        {
            if(!m_bEnableRotateBones)
            {
                return;
            }
            // 确实非空
            if (m_vCurrentFKBoneInfos.Count <= 0)
            {
                return;
            }

            float rotx = slider_RotX.Value * 3.1415926f / 180.0f;
            float roty = slider_RotY.Value * 3.1415926f / 180.0f;
            float rotz = slider_RotZ.Value * 3.1415926f / 180.0f;

            CommandHelper.RotateBones(m_SelectedBoneIDs, rotx, roty, rotz);

            // float3 is assigned field by field without new, which compiles only for a struct.
            // Each dictionary entry below therefore receives its own copy.
            float3 rotValue;
            // 保存骨骼旋转角度，（注意m_MapFkBoneEditData保存骨骼初始旋转角度参数，m_FKBoneTimeLine保存动作参数）
            rotValue.x = slider_RotX.Value;
            rotValue.y = slider_RotY.Value;
            rotValue.z = slider_RotZ.Value;
            for(int i = 0; i < m_vCurrentFKBoneInfos.Count; ++i)
            {
                m_MapFkBoneEditData[m_vCurrentFKBoneInfos[i].boneName] = rotValue;
            }
        }

        /// <summary>
        /// 视口内创建FK骨骼控制点，并添加到FK编辑列表中
        /// </summary>
        /// <param name="boneName"></param>
        /// <param name="nBoneIndex"></param>
        /// <param name="nLineId"></param>
        private void AddFKBoneNode(string boneName, int nBoneIndex, int nLineId)
        {
            if (m_mapFKBoneInfo.ContainsKey(boneName))
            {
                m_mapFKBoneInfo[boneName].nBoneIndex = nBoneIndex;
                m_mapFKBoneInfo[boneName].nLineId = nLineId;
                return;
            }

            KBoneInfo boneInfo = new KBoneInfo();
            boneInfo.boneName = boneName;
            boneInfo.nBoneIndex = nBoneIndex;
            boneInfo.nLineId = nLineId;
            m_mapFKBoneInfo.Add(boneName, boneInfo);

            m_CurrentFKBoneInfo = boneInfo;
            m_vCurrentFKBoneInfos.Clear();
            m_vCurrentFKBoneInfos.Add(m_CurrentFKBoneInfo);
        }

        /// <summary>
        /// 当前编辑骨骼切换后骨骼参考预览器切换预览骨骼
        /// </summary>
        /// <param name="boneName"></param>
        private void FKBoneSelectChange(string boneName)
        {
            // 选择骨骼改变操作均引发编辑FK骨骼列表清空
            m_vCurrentFKBoneInfos.Clear();
            m_SelectedBoneIDs.Clear();
            if (m_mapFKBoneInfo.ContainsKey(boneName))
            {
                m_CurrentFKBoneInfo = m_mapFKBoneInfo[boneName];
                m_vCurrentFKBoneInfos.Add(m_CurrentFKBoneInfo);
                m_SelectedBoneIDs.Add(m_CurrentFKBoneInfo.nBoneIndex);
                //  换骨骼时，变换骨骼参考预览器内演示动画的骨骼
                CommandHelper.SetActorBonePreviewBone(m_CurrentFKBoneInfo.nBoneIndex);

                float3 rotValue = m_MapFkBoneEditData[boneName];
                m_bEnableRotateBones = false;
                slider_RotX.Value = (int)rotValue.x;
                slider_RotY.Value = (int)rotValue.y;
                slider_RotZ.Value = (int)rotValue.z;
                m_bEnableRotateBones = true;

                labelXFKBONE.Text = EditorConfig.Instance.GetBoneReadableName(boneName);
            }
        }

        /// <summary>
        /// Multi-bone selection from m_SelectedBoneNodeWithTrack. The label lists every bone,
        /// separated by ";". The sliders end on the last bone's cached values and are zeroed when
        /// more than one bone is selected. m_SelectedBoneIDs is filled afterwards by
        /// SetSelectedBoneIDToEngineByBoneNode.
        /// </summary>
        private void FKBoneSelectChange()
        {
            labelXFKBONE.Text = "";
            m_vCurrentFKBoneInfos.Clear();
            foreach (Node node in m_SelectedBoneNodeWithTrack)
            {
                string boneName = node.Name;
                if (m_mapFKBoneInfo.ContainsKey(boneName))
                {
                    m_CurrentFKBoneInfo = m_mapFKBoneInfo[boneName];
                    m_vCurrentFKBoneInfos.Add(m_CurrentFKBoneInfo);
                    //  换骨骼时，变换骨骼参考预览器内演示动画的骨骼
                    CommandHelper.SetActorBonePreviewBone(m_CurrentFKBoneInfo.nBoneIndex);

                    float3 rotValue = m_MapFkBoneEditData[boneName];
                    m_bEnableRotateBones = false;
                    slider_RotX.Value = (int)rotValue.x;
                    slider_RotY.Value = (int)rotValue.y;
                    slider_RotZ.Value = (int)rotValue.z;
                    m_bEnableRotateBones = true;

                    labelXFKBONE.Text += (EditorConfig.Instance.GetBoneReadableName(boneName) + ";");
                }
            }
            // 同时编辑多根骨骼时，重设滚动条为0
            if (m_SelectedBoneNodeWithTrack.Count > 1)
            {
                m_bEnableRotateBones = false;
                slider_RotX.Value = 0;
                slider_RotY.Value = 0;
                slider_RotZ.Value = 0;
                m_bEnableRotateBones = true;
            }
        }

        /// <summary>
        /// Same recursion and add-or-overwrite as ForceSetKeyIK, but it requires a current FK bone,
        /// and GetKeyValue reads the cached angles.
        /// </summary>
        private void ForceSetKeyFK(Line _Line, int nFrame)
        {
            try
            {
                if (m_CurrentFKBoneInfo == null)
                {
                    return;
                }

                // 有子线条
                if (_Line.SubLines.Count != 0)
                {
                    List<Line> vSubLine = _Line.SubLines;
                    foreach (Line pLine in vSubLine)
                    {
                        ForceSetKeyFK(pLine, nFrame);
                    }
                    return;
                }

                double d = GetKeyValue(_Line);

                LineControler lineControler = _Line.GetLineControlerByFrame(nFrame);
                if (lineControler == null) // 添加关键帧
                {
                    int nId = CurveDataEdit.AddLineControler(_Line.ID, nFrame, d);
                    lineControler = CurveDataEdit.GetLineControler(nId);
                    AddFrameKey(lineControler);
                }
                else // 覆盖关键帧
                {
                    ModifyFrmaeKeyValue(lineControler, nFrame, d);
                }
            }
            catch (Exception ex)
            {
                string strMsg = "AnimationForm::ForceSetKeyFK :" + ex.Message;
                MessageBox.Show(strMsg);
            }
        }


        /// <summary>
        /// FK骨骼树节点选择（变化）事件回调
        /// note 新需求：参与旋转编辑的骨骼是所有切换为选中状态的骨骼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void advTreeFK_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (advTreeFK.SelectedNode == null)
            {
                return;
            }

            m_SelectedBoneNodeWithTrack = GetSelectedBoneNode(advTreeFK);

            AfterFKBoneNodesWithTrackSelect();
        }

        /// <summary>
        /// Sets the FK working bones, then the engine's selected bone ids. All FK lines are
        /// unchecked and the chosen bones' lines checked in the curve manager, with line-change
        /// handling disabled so the checks do not reduce the selection to one bone. Finally the
        /// bone tree follows the FK tree's primary selection.
        /// </summary>
        private void AfterFKBoneNodesWithTrackSelect()
        {
            #region AfterSelectedFKBoneEvent
            FKBoneSelectChange();

            SetSelectedBoneIDToEngineByBoneNode();

            #endregion

            // 关闭当前曲线改变开关，
            // 清除所有曲线（造成编辑曲线非法：即当前编辑的线条为空） -->跑到模型选择锚点去了
            m_bEnableCurrentLineChanged = false;
            UnSelectAllLine();
            m_bEnableCurrentLineChanged = true;

            // 编辑所有选择的骨骼曲线
            m_SelectedLineIDs = GetSelectedLineIDByBoneNode();

            m_bEnableCurrentLineChanged = false;
            CurveDataManage.SetTreeViewItemChecked(m_SelectedLineIDs, true);
            m_bEnableCurrentLineChanged = true;

            // Selecting the node in advTreeBone runs advTreeBone_AfterNodeSelect, which updates
            // the preview bone and the bone panel.
            Node nd = advTreeFK.SelectedNode == null ? null : advTreeBone.FindNodeByName(advTreeFK.SelectedNode.Name);
            if (nd != null)
            {
                advTreeBone.SelectedNode = nd;
            }
        }

        private void slider_RotX_ValueChanged(object sender, EventArgs e)
        {
            RotateBones();
        }
        private void slider_RotY_ValueChanged(object sender, EventArgs e)
        {
            RotateBones();
        }
        private void slider_RotZ_ValueChanged(object sender, EventArgs e)
        {
            RotateBones();
        }
        /// <summary>
        /// Builds FK tree nodes with check boxes, but only for timelines whose bones exist in the
        /// bone tree; the FK map is left untouched.
        /// </summary>
        private void FillFKBoneTree()
        {
            advTreeFK.Nodes.Clear();
            if (m_FKBoneTimeLine == null)
            {
                return;
            }

            foreach (KTimeLineBase timeLine in m_FKBoneTimeLine.SubLines)
            {
                Node findNode = advTreeBone.FindNodeByName(timeLine.Name);
                if (findNode != null)
                {
                    Node node = new Node();
                    node.FullRowBackground = true;
                    node.Name = findNode.Name;
                    node.Text = findNode.Text;
                    node.Tag = findNode.Tag;
                    node.CheckBoxStyle = eCheckBoxStyle.CheckBox;
                    advTreeFK.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Removes the bone's curve group and sub-timeline and sends the FK timeline. The map,
        /// cache and FK tree entry are then dropped. When no FK bone remains, FK is switched off on
        /// the actor. line must be the bone's top-level line.
        /// </summary>
        private void DoDelBoneFK(Line line)
        {
            KTimeLineBase tlb = line.Data as KTimeLineBase;

            string strName = tlb.Name;

            CurveDataEdit.RemoveLine(line.ID);
            m_FKBoneTimeLine.RemoveSubLine(tlb);
            UpdateLineDataToEngine(m_FKBoneTimeLine);
            RemoveFKBoneNode(strName);

            if (m_mapFKBoneInfo.Count == 0)
            {
                // 当骨骼树中最后一棵骨骼也被移除时，恢复根骨骼的初始参数
                CommandHelper.EnableFKToActorBone(false);
            }

        }

        private void buttonX_DelBoneFK_Click(object sender, EventArgs e)
        {
            MessageBox.Show("此功能已改为在左侧骨骼列表中“取消勾选”对应的骨骼操作。\n例如要删除“胸椎”骨骼的FK，只需要使其成为非勾选状态：\n□胸椎\n即可。", "功能已转移");
        }

        /// <summary>
        /// Besides dropping the entry and its cached angles, this clears the whole current FK
        /// selection, so the user must select bones again before rotating.
        /// </summary>
        private void RemoveFKBoneNode(string boneName)
        {
            if (!m_mapFKBoneInfo.ContainsKey(boneName))
            {
                string strMsg = boneName + " 不存在m_mapFKBoneInfo列表中";
                MessageBox.Show(strMsg);
                return;
            }
            bool bEnable = KHistoryManager.Instance.Enable;
            KHistoryManager.Instance.Enable = false;

            m_mapFKBoneInfo.Remove(boneName);

            m_MapFkBoneEditData.Remove(boneName);

            m_CurrentFKBoneInfo = null;
            m_vCurrentFKBoneInfos.Clear();

            KHistoryManager.Instance.Enable = bEnable;

            Node findNode = advTreeFK.FindNodeByName(boneName);
            if (findNode != null)
            {
                findNode.Remove();
            }
        }

        /// <summary>
        /// Tab 0 is the IK panel and tab 1 the FK panel, in the order the tabs were added in
        /// InitializeComponent.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (tabControl1.SelectedTabIndex == 0)
            {
                EnterIKMode();
            }
            else if (tabControl1.SelectedTabIndex == 1)
            {
                EnterFKMode();
            }
        }

        /// <summary>
        /// Only the selected chain node shows a ticked check box. The previous one is hidden again,
        /// and the chosen bone becomes the IK root through SetRootBone and is previewed.
        /// </summary>
        private void advTreeIk_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (advTreeIk.SelectedNode == null)
            {
                return;
            }

            if (m_curSelectedIKNode != null)
            {
                m_curSelectedIKNode.Checked = false;
                m_curSelectedIKNode.CheckBoxVisible = false;
            }
            m_curSelectedIKNode = advTreeIk.SelectedNode;
            m_curSelectedIKNode.Checked = true;
            m_curSelectedIKNode.CheckBoxVisible = true;

            labelX_RootBoneName.Text = "父骨骼: " + m_curSelectedIKNode.Text;
            int nBoneIndex = (int)m_curSelectedIKNode.Tag;
            SetRootBone(m_curSelectedIKNode.Name, nBoneIndex);

            CommandHelper.SetActorBonePreviewBone(nBoneIndex);
        }


        /// <summary>
        /// Turns off the preview and the control point display, deletes the IK helper elements and
        /// clears the trees and FK map. The actor is made selectable again before m_Actor is
        /// dropped. The action id and the cloned timelines are not reset here; InitData and
        /// AttchAction replace them.
        /// </summary>
        public void ClearAllData()
        {
            // 关闭骨骼预览器
            CommandHelper.SetActorBonePreviewBone(-1);
            // 关闭控制点预览器
            CommandHelper.SetActorBonesVisible(0);
            // 复位骨骼控制点开关
            checkBoxShowBones.Checked = false;

            ClearAllIkBoneNode();

            advTreeIk.Nodes.Clear();
            advTreeFK.Nodes.Clear();

            m_CurrentFKBoneInfo = null;
            m_mapFKBoneInfo.Clear();

            advTreeBone.Nodes.Clear();
            if (m_Actor != null)
            {
                uint nObjID = m_Actor.MovieObject.ID;
                CommandHelper.SetSelectable(nObjID, true);
            }
            m_Actor = null;
        }

        /// <summary>
        /// Bones are hidden while m_Actor is still set, because ClearAllData nulls it. The form
        /// then stops receiving broadcasts and ends the BoneAniEditing state set in the
        /// constructor.
        /// </summary>
        private void IKFKBoneAniForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Actor != null)
                CommandHelper.ShowBone(m_Actor.MovieObject.ID, false);
            ClearAllData();

            PlotDataManager.Instance.RemoveView(this);
            EditorConfig.Instance.BoneAniEditing = false;
        }

        /// <summary>
        /// Deletes the IK data of the bone that owns the current line, after confirmation. The
        /// curve group and sub-timeline are removed and the IK timeline sent. The helper element is
        /// then deleted and the chain tree emptied.
        /// </summary>
        private void button_DelIK_Click(object sender, EventArgs e)
        {
            if (m_CurrentLine == null)
            {
                return;
            }

            Line _Line = GetRootLine(m_CurrentLine);

            if (_Line == null)
            {
                return;
            }

            string strTip = "确定要删除 " + _Line.Name + "的IK数据？";
            if (MessageBox.Show(strTip, "提示！", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                KTimeLineBase tlb = _Line.Data as KTimeLineBase;

                string strName = tlb.Name;

                CurveDataEdit.RemoveLine(_Line.ID);
                m_IKBoneTimeline.RemoveSubLine(tlb);
                UpdateLineDataToEngine(m_IKBoneTimeline);
                RemoveIKBoneNode(strName);
                advTreeIk.Nodes.Clear();
            }
        }

        #endregion


        /// <summary>
        /// Plays the chosen resource once on the actor for reference only; nothing is written to
        /// the action.
        /// </summary>
        private void advTreeAni_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (advTreeAni.SelectedNode == null)
            {
                return;
            }

            KResourceInfo res = (KResourceInfo)advTreeAni.SelectedNode.Tag;

            string strResPath = res.Path;

            CommandHelper.PreViewObjAnimation(m_Actor.MovieObject.ID, strResPath, ANIMATIONPLAYMODE.ONCE, 1, 0, 0); //这个仅仅是预览动画,只能作为辅助查看，不能使用在保存动画中.
        }

        /// <summary>
        /// When Delete is released in the curve editor, the global time shaft moves one frame
        /// before the cursor: cursor 50 gives 49.
        /// </summary>
        private void CurveDataEditor_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                int nFrame = CurveDataEdit.TimeShaftCursorFrame - 1;
                PlotDataManager.Instance.ChangeTimeShaft(this, nFrame, true);
            }
        }

        /// <summary>
        /// Runs the deferred rebuild flagged by OnValueChanged. The new range is marked and the
        /// current mode is re-entered, which rebuilds all lines with the new start frame offsets.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_RefreshCurveControl)
            {
                CurveDataEdit.MarkRegion(m_nStartFrame, m_nEndFrame);
                if (m_bIKorFK)
                {
                    EnterIKMode();
                }
                else
                {
                    EnterFKMode();
                }

                m_RefreshCurveControl = false;
            }
        }

        /// <summary>
        /// Unchecking a tracked bone deletes its FK data after confirmation, and declining ticks
        /// the box again. Checking an untracked bone adds FK. An unchecked untracked bone or a
        /// checked tracked bone changes nothing.
        /// </summary>
        void AddOrDelBoneFKByNodeCheckState(Node node)
        {
            if (!node.Checked)
            {
                if (!m_mapFKBoneInfo.ContainsKey(node.Name))
                {
                    return;
                }
                string strTip = "确定要删除 " + node.Name + "的FK数据？";
                if (MessageBox.Show(strTip, "提示！", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // 如果add过骨骼，则删除该骨骼动作
                    Line line = GetLineByBoneName(node.Name);
                    DoDelBoneFK(line);
                }
                else
                {
                    node.CheckState = CheckState.Checked;
                    return;
                }
            }
            else
            {
                if (m_mapFKBoneInfo.ContainsKey(node.Name))
                {
                    return;
                }
                DoAddBoneFK(node);
            }
        }

        /// <summary>
        /// Attached to NodeClick in FillBoneTree, so the sender is the clicked Node.
        /// </summary>
        private void advTreeBone_AfterCheck(object sender, EventArgs e)
        {
            Node node = sender as Node;
            if (node == null)
            {
                return;
            }
            AddOrDelBoneFKByNodeCheckState(node);
        }

        /// <summary>
        /// Walks every node of the bone tree, at any depth, and returns the ticked ones.
        /// </summary>
        List<Node> GetCheckedBoneNode()
        {
            List<Node> res = new List<Node>();
            foreach (Node node in KAdvTreeHelper.GetAdvTreeAllNodes(advTreeBone.Nodes))
            {
                if (node.Checked)
                {
                    res.Add(node);
                }
            }
            return res;
        }

        /// <summary>
        /// 获取骨骼树所有选中的骨骼节点
        /// </summary>
        /// <param name="bAddToSelectedBoneIDs"></param>
        /// <returns>骨骼节点列表</returns>
        List<Node> GetSelectedBoneNode(AdvTree tree, bool bAddToSelectedBoneIDs = false)
        {
            List<Node> selectedNodes = new List<Node>();
            foreach (Node node in KAdvTreeHelper.GetAdvTreeAllNodes(tree.Nodes))
            {
                if (node.IsSelected)
                {
                    selectedNodes.Add(node);
                }
            }

            return selectedNodes;
        }

        /// <summary>
        /// Every node must have an FK map entry; nodes taken from advTreeFK do, since the tree and
        /// map are filled together.
        /// </summary>
        List<int> GetSelectedLineIDByBoneNode()
        {
            List<int> selectedLineIDs = new List<int>();
            foreach (Node node in m_SelectedBoneNodeWithTrack)
            {
                KBoneInfo boneInfo = m_mapFKBoneInfo[node.Name];
                selectedLineIDs.Add(boneInfo.nLineId);
            }

            return selectedLineIDs;
        }

        /// <summary>
        /// Rebuilds the bone id list from the working FK nodes and sends it to the engine.
        /// RotateBones later rotates these same ids.
        /// </summary>
        void SetSelectedBoneIDToEngineByBoneNode()
        {
            m_SelectedBoneIDs.Clear();
            foreach (Node node in m_SelectedBoneNodeWithTrack)
            {
                KBoneInfo boneInfo = m_mapFKBoneInfo[node.Name];
                m_SelectedBoneIDs.Add(boneInfo.nBoneIndex);
            }
            CommandHelper.SetActorBoneSelectedIDs(m_SelectedBoneIDs);
        }

        /// <summary>
        /// 骨骼树节点check状态和编辑骨骼列表同步（只在骨骼编辑状态切换初始化骨骼树时操作一次）
        /// </summary>
        void SetBoneNodeCheckState()
        {
            foreach (Node node in KAdvTreeHelper.GetAdvTreeAllNodes(advTreeBone.Nodes))
            {
                if (m_mapFKBoneInfo.ContainsKey(node.Name))
                {
                    node.Checked = true;
                }
            }
        }

        /// <summary>
        /// 根据骨骼名称获取FK曲线树中该根骨骼节点，不存在返回null
        /// </summary>
        /// <param name="strBoneName"></param>
        /// <returns></returns>
        Line GetLineByBoneName(string strBoneName)
        {
            Line line = null;
            if (m_mapFKBoneInfo.ContainsKey(strBoneName))
            {
                KBoneInfo boneInfo = m_mapFKBoneInfo[strBoneName];
                line = CurveDataEdit.GetLine(boneInfo.nLineId);
            }
            return line;
        }

        /// <summary>
        /// 取消曲线树中所有根骨骼节点的选中状态
        /// </summary>
        void UnSelectAllLine()
        {
            List<int> rootLineIDs = new List<int>();
            // 所有FK根骨骼曲线
            foreach (Node node in KAdvTreeHelper.GetAdvTreeAllNodes(advTreeFK.Nodes))
            {
                KBoneInfo boneInfo = m_mapFKBoneInfo[node.Name];
                rootLineIDs.Add(boneInfo.nLineId);
            }

            CurveDataManage.SetTreeViewItemChecked(rootLineIDs, false);
        }

        /// <summary>
        /// Adds FK for every ticked bone tree node; bones that already have an entry are reported
        /// and skipped. The button is hidden in the designer.
        /// </summary>
        private void buttonX_AddSelectedBoneFK_Click(object sender, EventArgs e)
        {
            List<Node> boneNodeAvaliable = GetCheckedBoneNode();
            if (boneNodeAvaliable.Count <= 0)
            {
                MessageBox.Show("请先勾选要添加FKBone的骨骼！");
                return;
            }
            foreach (Node node in boneNodeAvaliable)
            {
                string name = node.Name;
                if (m_mapFKBoneInfo.ContainsKey(name))
                {
                    string header = "骨骼";
                    header += name;
                    header += "已存在FK列表中！";
                    MessageBox.Show(header);
                    continue;
                }
                DoAddBoneFK(node);
            }
        }

        /// <summary>
        /// Setting the value runs the ValueChanged handler, so the selected bones are rotated back
        /// to 0 on this axis.
        /// </summary>
        private void btn_RotXReset_Click(object sender, EventArgs e)
        {
            slider_RotX.Value = 0;
        }

        private void btn_RotYReset_Click(object sender, EventArgs e)
        {
            slider_RotY.Value = 0;
        }

        private void btn_RotZReset_Click(object sender, EventArgs e)
        {
            slider_RotZ.Value = 0;
        }

        /// <summary>
        /// 骨骼控制器显/隐
        /// </summary>
        private void checkBoxShowBones_CheckedChanged(object sender, EventArgs e)
        {
            int iVis = checkBoxShowBones.Checked == true ? 1 : 0; // 0: invisible 1: visible
            CommandHelper.SetActorBonesVisible(iVis);
        }

        // 编辑器状态
        private bool m_bInited = false;
        private EnumActionType m_eActionType;
        /// <summary>
        /// Set by AttchAction from the attached action; EAT_BoneAni is the only type it accepts.
        /// </summary>
        public EnumActionType ActionType
        {
            get => m_eActionType;
            set => m_eActionType = value;
        }
    }
}
