/*
 * Keeps a timeline control in step with the plot data held by PlotDataManager: each shown element
 * becomes a sequence group, each of its actions becomes a node on a sequence row for that action
 * type, and each keyframe becomes a frame marker on its node. Two maps tie the data to the
 * control, element ID to group ID and action ID to node ID, and they must change along with every
 * add and remove. Changes flow both ways. UpdateView applies notifications from other views and
 * ignores those this panel sent itself, while the control's events (moves, resizes, copies,
 * splits, key edits, renames, removals) are written back to PlotDataManager, mostly inside
 * KHistoryManager groups. Boolean guard fields are raised around changes the panel makes to the
 * control itself, so the control events those changes cause are not written back to the data a
 * second time. AttachElementGroup chooses whose children are shown, and FillList rebuilds groups
 * from the root-level animation group list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Media;
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Events;
using AnimationTimeShaftControlLib.Utils;
using AnimationTimeShaftWinFormControl;
using DevComponents.DotNetBar;
using KMOPrperty_NS;
using MovieEditor2005.DataLayer;
using AnimationTimeShaftControlLib.Model;
using MovieEditor2005.XmlFile;
using MovieEditor2005.TimeLine;
using MovieEditor2005.History;
namespace MovieEditor2005
{
    public partial class AnimationTimeShaftPanel : Form, IView
    {
        /// <summary>
        /// While true, OnAfterFrameControlerRemoved, SetFrameKey, _MoveFrameKey and _RemoveFrameKey
        /// return at once. It is raised while a node's markers are cleared and redrawn from its
        /// action's timelines, so clearing the markers is not taken as deleting the keys they stand
        /// for.
        /// </summary>
        bool m_bDisableActionFrameKeyer = false;
        /// <summary>
        /// Does the keyframe edits on actions for SetFrameKey, _MoveFrameKey and _RemoveFrameKey;
        /// the constructor creates it with this panel.
        /// </summary>
        ActionFrameKeyer m_ActionFrameKeyer;
        /// <summary>
        /// Raised while OnActionSelected selects a node in the control, so that OnAfterNodeSelected
        /// does not broadcast the same selection back out to every view.
        /// </summary>
        bool m_bDisableAfterNodeSelected = false;
        /// <summary>
        /// Raised while OnElementsSelected selects a group in the control, so that
        /// OnSelectedSequenceGroupChanged neither reselects the object in the scene nor
        /// rebroadcasts the selection.
        /// </summary>
        bool m_bDisableGroupSelectedChange = false;
        /// <summary>
        /// True after SeleectedSequenceGroupVisable runs and false after either of the other two
        /// visibility methods; while it is true, every new element selection reapplies the
        /// selected-only filter.
        /// </summary>
        bool m_bOnlyShowSelected = false;
        /// <summary>
        /// Element IDs from the last ElementsSelected notification. It stays null until the first
        /// one arrives, and SeleectedSequenceGroupVisable checks for that.
        /// </summary>
        List<UInt32> m_listSelectedElements;
        /// <summary>
        /// While true, a node taken out of the control only loses its entry in m_mapAction_Node and
        /// its action stays in the plot data. OnBeforeSequenceGroupRemoved raises it and
        /// OnAfterSequenceGroupRemoved lowers it, so nodes removed together with their group keep
        /// their actions.
        /// </summary>
        bool m_bDisableActionRemove = false;
        /// <summary>
        /// While true, a group taken out of the control is only dropped from m_mapElement_Group and
        /// RemoveElementAniGroup is not called. This lets the panel clear its own display without
        /// deleting elements.
        /// </summary>
        bool m_bDisableElementRemove = false;
        /// <summary>
        /// Exposes the control created by the designer; inside this class the control is reached
        /// both through this property and through the field aniTimeShaftControl.
        /// </summary>
        public AnimationTimeShaftControl AnimationTimeShaft
        {
            get
            {
                return aniTimeShaftControl;
            }
        }
        /// <summary>
        /// Current cursor frame of the control; read-only.
        /// </summary>
        public int TimeShaftFrame
        {
            get
            {
                return aniTimeShaftControl.TimeShaftFrame;
            }
        }

        /// <summary>
        /// The order matters. InitializeComponent creates the control, the lines below override its
        /// designer values (an interval of 100 becomes 30), BindEvent attaches the handlers and
        /// menu items, and the keyer is created last.
        /// </summary>
        public AnimationTimeShaftPanel()
        {
            InitializeComponent();
            this.AnimationTimeShaft.AnimationInterval = 30;//设置每次时间块更新间隔
            this.AnimationTimeShaft.CanExpandSequence = false;
            this.AnimationTimeShaft.CanvasAutoScaleMode = AnimationTimeShaftControlLib.Utils.AutoScaleMode.DISABLE;
            this.BindEvent();
            m_ActionFrameKeyer = new ActionFrameKeyer(this);
        }

        #region public interface
        /// <summary>
        /// Uses the integer value of the action type as an index into m_SequenceName. The array has
        /// 51 entries, so any value outside 0 to 50 falls back to "Sequence"; for example, a type
        /// numbered 60 gets "Sequence".
        /// </summary>
        public string GetSequenceName(EnumActionType ActionType)
        {
            int nIndex = (int)ActionType;
            if (nIndex >= m_SequenceName.Length || nIndex < 0)
            {
                return "Sequence";
            }
            else
            {
                return m_SequenceName[nIndex];
            }
        }


        #endregion

        #region 分组管理

        /// <summary>
        /// ID of the player group that holds every sequence group. -1 means none exists yet, and
        /// SetDefaultGroupName or AddObjectSequenceGroup create one when needed. ClearData sets it
        /// back to -1.
        /// </summary>
        int m_nDefaultGroupId = -1;
        /// <summary>
        /// One generator is shared by all calls, so successive groups draw different random
        /// colours.
        /// </summary>
        System.Random m_Random = new Random();
        /// <summary>
        /// Element whose direct children are shown. It starts at UInt32.MaxValue, the same value
        /// GetStartFrameInWorldTime treats as "no parent", so root-level elements pass the ParentID
        /// test while it holds that value.
        /// </summary>
        UInt32 m_nElementID = UInt32.MaxValue;
        /// <summary>
        /// Sequence captions listed in EnumActionType order, so the entry at index n names action
        /// type n. Inserting or removing an entry shifts the caption of every later type.
        /// </summary>
        string[] m_SequenceName = new string[]
{
	"镜头旋转",
	"演员动作",
	"特效",
	"路径轨迹",
	"后处理特效",
	"径向模糊",
	"镜头激活",
	"脚本",
	"绑定",
	"摄像机透视",
	"位置变换",
	"表情动画",
	"FK骨骼动画",
	"IK骨骼动画",
	"视点轨迹",
	"位置变换",
	"视点位置变换",
	"可视显示",
	"音效",
	"字幕",
	"骨骼动画",
	"雨雪效果",
	"主角动作",
	"光照",
	"残影",
	"Action Group",
	"远山",
	"云层",
	"雾",
	"天空盒",
	"太阳光晕",
	"月亮光晕",
	"摄像机轨迹-视距",
	"过渡效果",
	"半身动作",
	"颜色&半径",
	"景深",
	"柔光",
	"体积光",
	"HDR",
	"屏幕特效",
	"CallBack",
	"捏脸动画",
	"材质动画",
	"纹理动画",
	"脸部动画",
	"镜头绑定",
	"视线跟随",
	"比率位置变换",
	"摄像机比率位置",
	"定格动画",
};
        /// <summary>
        /// 绑定一个element为根节点
        /// </summary>
        /// <param name="elementId"></param>
        public void AttachElementGroup(UInt32 uElementID)
        {
            // Attaching the element already shown does nothing. Because the field starts at
            // UInt32.MaxValue, a first call with UInt32.MaxValue also returns here without
            // building any group.
            if (m_nElementID == uElementID)
            {
                return;
            }
            // The current keys are copied first because RemoveObjectSequenceGroup removes entries
            // from m_mapElement_Group, and changing a Dictionary while enumerating its Keys throws
            // InvalidOperationException.
            Dictionary<UInt32, int> mapOldGroup = new Dictionary<UInt32, int>();
            foreach (UInt32 uOldElementID in m_mapElement_Group.Keys)
            {
                mapOldGroup.Add(uOldElementID, m_mapElement_Group[uOldElementID]);
            }
            foreach (UInt32 uOldElementID in mapOldGroup.Keys)
            {
                // Both guards are raised, so removing the old groups only clears the display:
                // neither the elements nor their actions are deleted from the plot data.
                m_bDisableElementRemove = true;
                m_bDisableActionRemove = true;
                RemoveObjectSequenceGroup(uOldElementID);
                m_bDisableElementRemove = false;
                m_bDisableActionRemove = false;
            }
            m_nElementID = uElementID;
            List<KElement> listElement = new List<KElement>();
            // When no element has this ID, the root-level animation group list from
            // PlotDataManager supplies the candidates; otherwise the element's direct children do.
            // IDs in either list that resolve to null are skipped.
            KElement _Element = PlotDataManager.Instance.PlotData.GetElement(m_nElementID);
            if (_Element == null)
            {
                foreach (UInt32 uAniGroupID in PlotDataManager.Instance.ListElementAniGroup)
                {
                    var aniGroupElement = PlotDataManager.Instance.PlotData.GetElement(uAniGroupID);
                    if (aniGroupElement != null)
                    {
                        listElement.Add(aniGroupElement);
                    }
                }
            }
            else
            {
                foreach (UInt32 uChildID in _Element.ChildIDs)
                {
                    var childElement = PlotDataManager.Instance.PlotData.GetElement(uChildID);
                    if (childElement != null)
                    {
                        listElement.Add(childElement);
                    }
                }
            }
            KElement[] arrayElements = listElement.ToArray();
            foreach (var element in arrayElements)
            {
                var typeTmped = element.MovieObject.Type;
                // Only these eight object types get a sequence group; elements of any other type
                // are not shown on the timeline.
                if (EnumObjectType.MOT_ACTOR == typeTmped || EnumObjectType.MOT_POINTLIGHT == typeTmped ||
                EnumObjectType.MOT_MATERIAL == typeTmped || EnumObjectType.MOT_CAMERA == typeTmped ||
                EnumObjectType.MOT_GLOBAL == typeTmped || EnumObjectType.MOT_DIRECTOR == typeTmped ||
                EnumObjectType.MOT_PLAYER == typeTmped || EnumObjectType.MOT_GROUP == typeTmped)
                {
                    // Only direct children of the attached element are shown. In the fallback
                    // branch this keeps only elements whose ParentID equals the unresolved
                    // m_nElementID, for example root elements when it is UInt32.MaxValue.
                    if (element.ParentID == m_nElementID)
                    {
                        // A null result means this element already has a group. It returns from
                        // the whole method, skipping the remaining elements and the group name and
                        // StartFrame updates below.
                        var newsequenceGroupElement = this.AddObjectSequenceGroup(element);
                        if (null == newsequenceGroupElement)
                        {
                            return;
                        }
                        foreach (var a_action in element.Actions)
                        {
                            this.AddActionNode(newsequenceGroupElement, a_action);
                        }
                    }
                }
            }
            // The attached element's first ActionGroup action, if it has one, sets the offset at
            // which its children's frames sit in world time. Without one the offset stays 0.
            KAction actionGroup = GetActionGroup(_Element);
            //设置分组轨道偏移
            int nStartFrameInWorldTime = 0;
            string strText = "默认分组";
            if (_Element != null && _Element.MovieObject != null)
            {
                strText = _Element.MovieObject.Text;
            }
            if (actionGroup != null)
            {
                nStartFrameInWorldTime = GetStartFrameInWorldTime(actionGroup);
            }
            // The player group's caption becomes the attached element's text, or the default
            // caption when the element or its object is missing.
            SetDefaultGroupName(strText);
            // Publishes the offset to PlotDataManager. For example, an ActionGroup starting at 10
            // under a parent whose ActionGroup starts at 40 gives a StartFrame of 50.
            PlotDataManager.Instance.StartFrame = nStartFrameInWorldTime;
        }

        #endregion

        #region 载入文件

        /// <summary>
        /// Reads one action from a file and adds it to the element's data. The lower-cased
        /// extension picks the reader, so ".LUA" is read as a script. A frame of 0 or less keeps an
        /// .action file's own start frame, while the .lua and .track readers replace a negative
        /// frame with the current time shaft frame.
        /// </summary>
        private void LoadAction(UInt32 elementId, String strFileName, int nFrame)
        {
            ///1.重新读取本地文件数据，
            ///2.更新界面重新显示
            ///3.擦除原有历史传入属性列表
            var element = PlotDataManager.Instance.PlotData.GetElement(elementId);
            // An unknown element ID stops the load before any file is read.
            if (element == null)
            {
                MessageBox.Show("ElementId 无效!!");
                return;
            }
            ActionParam param = null;
            string strExg = System.IO.Path.GetExtension(strFileName).ToLower();
            if (strExg == ".action")
            {
                // XElement.Load throws on a missing or malformed file; this method has no try
                // block, so the exception goes to the caller, and OnElementDragDrop catches and
                // shows it.
                XElement rootNode = XElement.Load(strFileName);
                param = XmlConverter._LoadActionParam(rootNode);
            }
            else if (strExg == ".lua")
            {
                param = LoadScript(elementId, strFileName, nFrame);
            }
            else if (strExg == ".track")
            {
                param = LoadTrackBy3DMaxData(elementId, strFileName, nFrame);
            }
            else
            {
                MessageBox.Show("不是 *.action || *.lua 文件类型！");
                return;
            }
            if (param != null)
            {
                // The action type must be allowed for the element's object type. On a mismatch the
                // user sees a message and nothing is added.
                if (!Helper.CheckActionBind(element.MovieObject.Type,param.actionType))
                {
                    string strHint = string.Format("Action<{0}>不能添加到Object<{1}>",param.actionType,element.MovieObject.Type);
                    MessageBox.Show(strHint,
                    "类型不匹配!!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                    return;
                }
                // A positive frame replaces the start frame from the file. For example, an .action
                // saved with start 30 and dropped at frame 120 is added starting at 120; dropped
                // at frame 0 it keeps 30.
                if (nFrame > 0)
                {
                    KValue value = param.listValue.Find((KValue key) =>
                    {
                        return key.Type == EnumPropertyType.EPT_ActionStartFrame;
                    });
                    // Only an entry whose Type is not EPT_IllEgalType is rewritten. It is removed,
                    // given the new value and added back, so it ends up last in the list.
                    if (value.Type !=  EnumPropertyType.EPT_IllEgalType)
                    {
                        param.listValue.Remove(value);
                        value.Value = nFrame;
                        param.listValue.Add(value);
                    }
                }

                // Unlike AddActionToElement, this call passes no sender and adds no node itself.
                PlotDataManager.Instance.AddAction(elementId, param.actionType, param.listValue, false, null, true);
            }
        }
        #endregion

        #region event
        /// <summary>
        /// Returns false for the seven listed action types and true for every other type.
        /// </summary>
        private bool IsCanKeyFrameKey(EnumActionType acType)
        {
            bool bCanKeyFrame = true;
            switch (acType)
            {
                case EnumActionType.EAT_ActorAnimation:
                case EnumActionType.EAT_Script:
                case EnumActionType.EAT_Bind:
                case EnumActionType.EAT_ActionGroup:
                case EnumActionType.EAT_Transition:
                case EnumActionType.EAT_SplitAnimation:
                case EnumActionType.EAT_NewFaceAnimation:
                    {
                        bCanKeyFrame = false;
                    }
                    break;
                default:
                    break;
            }
            return bCanKeyFrame;
        }
        /// <summary>
        /// Exports the group's element to an .ed file the user picks. The dialog's result is not
        /// read; an empty FileName is the only thing that stops the export.
        /// </summary>
        private void SequenceGroupMenuItemClickedExport(SequenceGroupElement sequenceGroupElement)
        {
            // Every group's Data holds the ElementTag set in AddObjectSequenceGroup, so this cast
            // yields the element ID.
            ElementTag element_tag = (ElementTag)sequenceGroupElement.Data;
            var eleTmp = PlotDataManager.Instance.PlotData.GetElement(element_tag.elementID);
            if (eleTmp == null)
            {
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Filter = "Element File (*.ed)|*.ed";
            dialog.InitialDirectory = EditorLayer.SourcesDir;
            dialog.FileName = "";
            dialog.ShowDialog();
            if (dialog.FileName == "")
            {
                return;
            }
            PlotDataManager.Instance.ExportElementToXml(dialog.FileName, eleTmp.ID);
        }
        /// <summary>
        /// Context-menu load: the user picks one .action, .track or .lua file, and it goes to
        /// LoadAction with the manager's TimeShaft frame. The loaded action therefore starts at the
        /// current frame whenever that frame is positive.
        /// </summary>
        private void SequenceGroupMenuItemClickedLoad(SequenceGroupElement sequenceGroupElement)
        {
            ElementTag element_tag = (ElementTag)sequenceGroupElement.Data;
            var element = PlotDataManager.Instance.PlotData.GetElement(element_tag.elementID);
            if (element == null)
            {
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "可用文件(*.action，*.track，*.lua)|*.action;*.track;*.lua";
            dialog.Multiselect = false;
            dialog.InitialDirectory = EditorLayer.SourcesDir;
            dialog.FileName = "";
            // Cancel and an empty name both end the command before LoadAction runs.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (dialog.FileName == "")
            {
                return;
            }
            LoadAction(element_tag.elementID, dialog.FileName, PlotDataManager.Instance.TimeShaft);
        }
        /// <summary>
        /// Saves the node's action as XML with a UTF-8 declaration, then writes a second file with
        /// the same path and a .mani extension through CommandHelper, for example walk.action and
        /// walk.mani. An empty file name, or an action missing from the plot data, writes nothing.
        /// </summary>
        private void NodeMenuItemClickedSave(NodeElement nodeElement)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Filter = "MovieAction (*.action)|*.action";
            dialog.InitialDirectory = EditorLayer.SourcesDir;
            dialog.FileName = "";
            dialog.ShowDialog();
            if (dialog.FileName == "")
            {
                return;
            }

            // Node Data holds the action ID as a boxed UInt32 (set in AddActionNodeToSequence and
            // OnSplitAnimation), so unboxing has to use exactly UInt32.
            UInt32 uNodeElementActionId = (UInt32)nodeElement.Data;
            var actionData = PlotDataManager.Instance.PlotData.GetAction(uNodeElementActionId);
            if (null == actionData)
            {
                return;
            }

            XElement rootNode = XmlConverter.KActionToXml(actionData);
            XDocument doc = new XDocument(rootNode);
            doc.Declaration = new XDeclaration("1.0", "utf-8", "true");
            doc.Save(dialog.FileName);

            /// 保存mani文件
            
            string sManiFilePath = System.IO.Path.ChangeExtension(dialog.FileName, ".mani" );
            // ChangeExtension replaces only the last extension, so the .mani file sits next to the
            // saved .action file.
            CommandHelper.SaveActionFile( sManiFilePath, (int)uNodeElementActionId );
        }


        /// <summary>
        /// Subscribes every control event this panel reacts to and adds the four context-menu
        /// commands. It is private and only the constructor calls it, so the handlers are attached
        /// once.
        /// </summary>
        private void BindEvent()
        {
            this.AnimationTimeShaft.SelectedSequenceGroupChanged += new EventHandler<SequenceGroupElementEventArgs>(OnSelectedSequenceGroupChanged);
            this.AnimationTimeShaft.AfterNodeMoved += new EventHandler<NodeElementGroupEventArgs>(OnAfterNodeMoved);
            this.AnimationTimeShaft.AfterNodeResized += new EventHandler<NodeElementEventArgs>(OnAfterNodeResized);
            this.AnimationTimeShaft.AfterNodeSelected += new EventHandler<NodeElementGroupEventArgs>(OnAfterNodeSelected);
            this.AnimationTimeShaft.AfterNodeRemoved += new EventHandler<NodeElementEventArgs>(OnAfterNodeRemoved);
            this.AnimationTimeShaft.BeforeNodeRemoved += new EventHandler<NodeElementEventArgs>(OnBeforeNodeRemoved);

            this.AnimationTimeShaft.TimeShaftFrameChanged += new EventHandler(animationTimeShaftControl_TimeShaftFrameChanged);
            this.AnimationTimeShaft.OnNodeDoubleClick += new EventHandler<NodeElementEventArgs>(OnNodeElementDoubleClick);

            this.AnimationTimeShaft.SequenceGroupNameChanged += new EventHandler<SequenceGroupElementEventArgs>(OnSequenceGroupNameChanged);
            this.AnimationTimeShaft.BeforeSequenceGroupRemoved += new EventHandler<SequenceGroupElementEventArgs>(OnBeforeSequenceGroupRemoved);
            this.AnimationTimeShaft.AfterSequenceGroupRemoved += new EventHandler<SequenceGroupElementEventArgs>(OnAfterSequenceGroupRemoved);

            this.AnimationTimeShaft.AfterSequenceAdded += new EventHandler<SequenceElementEventArgs>(OnSequenceAdded);

            this.AnimationTimeShaft.BeforeSequenceRemoved += new EventHandler<SequenceElementEventArgs>(OnBeforeSequenceRemoved);
            this.AnimationTimeShaft.AfterSequenceRemoved += new EventHandler<SequenceElementEventArgs>(OnAfterSequenceRemoved);
            this.AnimationTimeShaft.AfterNodeSplited += new EventHandler<NodeElementSplitEventArgs>(AfterNodeSplited);

            this.AnimationTimeShaft.AddNodeMenuItem("存档", new HandleNodeMenuItemClicked(NodeMenuItemClickedSave));
            this.AnimationTimeShaft.AddSequenceMenuItem("添加action", new HandleSequenceMenuItemClicked(SequenceMenuItemClickedAddAction));
            this.AnimationTimeShaft.AddSequenceGroupMenuItem("加载action", new HandleSequenceGroupMenuItemClicked(SequenceGroupMenuItemClickedLoad));
            this.AnimationTimeShaft.AddSequenceGroupMenuItem("导出", new HandleSequenceGroupMenuItemClicked(SequenceGroupMenuItemClickedExport));

            this.AnimationTimeShaft.OnElementDragDrop += new EventHandler<ElementDragEventArgs>(OnElementDragDrop);

            this.AnimationTimeShaft.OnEditorKeyUp += new EventHandler<System.Windows.Input.KeyEventArgs>(OnEditorKeyUp);

            this.AnimationTimeShaft.AfterNodeCopied += new EventHandler<NodeElementCopyEventArgs>(AfterNodeCopied);

            this.AnimationTimeShaft.AfterFrameControlerAdded += new EventHandler<FrameControlerEventArgs>(OnAfterFrameControlerAdded);
            this.AnimationTimeShaft.AfterFrameControlerRemoved += new EventHandler<FrameControlerGroupEventArgs>(OnAfterFrameControlerRemoved);
            this.AnimationTimeShaft.AfterFrameControlerMoved += new EventHandler<FrameControlerGroupEventArgs>(OnAfterFrameControlerMoved);

            // Mouse entry and button presses on the control make this panel the editor's focused
            // form. The designer hooks up the panel's own MouseEnter and the control's MouseLeave.
            this.AnimationTimeShaft.MouseEnter += new EventHandler(AnimationTimeShaftPanel_MouseEnter);

            this.AnimationTimeShaft.MouseDown += new System.Windows.Forms.MouseEventHandler(AnimationTimeShaftPanel_MouseDown);
        }

        private void OnEditorKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
        /// <summary>
        /// Loads a dropped file into the element whose group, sequence or node received the drop,
        /// at the frame under the drop. Each kind of target leads to the same ElementTag, going up
        /// from node to sequence to group. Any exception, including one from reading the file, is
        /// shown in a message box.
        /// </summary>
        private void OnElementDragDrop(object sender, ElementDragEventArgs e)
        {
            try
            {
                string[] filenames = e.DragEventArgs.Data.GetData(DataFormats.FileDrop) as string[];
                if (filenames.Length > 0)
                {
                    // When several files are dropped, only the first is used.
                    string realFile = filenames[0];
                    if (e.Element is SequenceGroupElement)
                    {
                        SequenceGroupElement sequenceGroup = e.Element as SequenceGroupElement;
                        ElementTag tag = (ElementTag)sequenceGroup.Data;
                        LoadAction(tag.elementID, realFile, e.Frame);
                    }
                    else if (e.Element is SequenceElement)
                    {
                        SequenceElement sequence = e.Element as SequenceElement;
                        ElementTag tag = (ElementTag)sequence.SequenceGroupElement.Data;
                        LoadAction(tag.elementID, realFile, e.Frame);
                    }
                    else if (e.Element is NodeElement)
                    {
                        NodeElement node = e.Element as NodeElement;
                        ElementTag tag = (ElementTag)node.CurrentSequenceElement.SequenceGroupElement.Data;
                        LoadAction(tag.elementID, realFile, e.Frame);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnElementDragDrop :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }

        /// <summary>
        /// called when time shaft frame changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void animationTimeShaftControl_TimeShaftFrameChanged(object sender, EventArgs e)
        {
            // Passes this panel as the sender, like the other writes back to PlotDataManager, so
            // UpdateView can tell notifications caused by this panel apart from the rest.
            PlotDataManager.Instance.ChangeTimeShaft(this, this.AnimationTimeShaft.TimeShaftFrame, true);
        }

        #region IView 的函数

        /// <summary>
        /// Entry point for plot data notifications. Those sent by this panel are ignored, because
        /// the control already shows the change. The rest are dispatched by EventId, and unknown
        /// IDs are dropped. Any exception from a handler is shown as a message instead of reaching
        /// the notifier.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            try
            {
                if (pSender != this)
                {
                    switch (e.EventId)
                    {
                        case ViewEventId.ElementAniGroupAdded:
                            {
                                this.OnElementAniGroupAdded(e);
                            }
                            break;
                        case ViewEventId.ObjectRemoved:
                            {
                                this.OnObjectRemoved(e);
                            }
                            break;
                        case ViewEventId.ActionAdded:
                            {
                                this.OnActionAdded(e);
                            }
                            break;
                        case ViewEventId.ActionRemoved:
                            {
                                this.OnActionRemoved(e);
                            }
                            break;
                        case ViewEventId.ValueChanged:
                            {
                                this.OnValueChanged(e);
                            }
                            break;
                        case ViewEventId.EditStateChanged:
                            {
                                this.OnStateChanged(e);
                            }
                            break;
                        case ViewEventId.ChangeTimeShaft:
                            {
                                this.OnChangeTimeShaft(e);
                            }
                            break;
                        case ViewEventId.ElementsSelected:
                            {
                                this.OnElementsSelected(e);
                            }
                            break;
                        case ViewEventId.ActionSelected:
                            {
                                this.OnActionSelected(e);
                            }
                            break;
                        case ViewEventId.PackObj:
                            {
                                this.OnPackObj(e);
                            }
                            break;
                        case ViewEventId.UnPackObj:
                            {
                                this.OnUnPackObj(e);
                            }
                            break;
                        case ViewEventId.FaceLiftTimeLineActivationChanged:
                            {
                                this.OnRefreshNodeControler(e);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::UpdateView :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }

        /// <summary>
        /// Rebuilds the whole display through FillList, which starts by calling ClearData.
        /// </summary>
        public void RefreshPanel()
        {
            FillList();
        }

        /// <summary>
        /// Selects the group of the first selected element. If that element has no group yet, its
        /// parent is attached so the group is created, and the lookup is tried again. The guard
        /// keeps the control's selection change from being sent back out.
        /// </summary>
        void OnElementsSelected(PlotEventArg e)
        {
            if (e.Param1 is ElementsSelectedParam)
            {
                ElementsSelectedParam param = e.Param1 as ElementsSelectedParam;
                m_listSelectedElements = param.listSelectElements;
                if (m_listSelectedElements.Count > 0)
                {
                    UInt32 nElementId = m_listSelectedElements[0];
                    if (m_mapElement_Group.ContainsKey(nElementId))
                    {
                        m_bDisableGroupSelectedChange = true;
                        int nGroupElementId = m_mapElement_Group[nElementId];
                        this.aniTimeShaftControl.SelectSequenceGroupElement(nGroupElementId);
                        m_bDisableGroupSelectedChange = false;
                    }
                    else
                    {
                        KElement element = PlotDataManager.Instance.PlotData.GetElement(nElementId);
                        /// 编辑FaceModeClip时，TL里没有相应的SequenceGroup，这时需要加载Clip与关节点的Group
                        this.AttachElementGroup(element.ParentID);
                        if (m_mapElement_Group.ContainsKey(nElementId))
                        {
                            m_bDisableGroupSelectedChange = true;
                            int nGroupElementId = m_mapElement_Group[nElementId];
                            this.aniTimeShaftControl.SelectSequenceGroupElement(nGroupElementId);
                            m_bDisableGroupSelectedChange = false;
                        }
                    }
                }
                //显示选中状态下的Sequence
                if (m_bOnlyShowSelected)
                {
                    this.SeleectedSequenceGroupVisable(true);
                }
            }
        }
        /// <summary>
        /// Selects the node of an action chosen elsewhere; actions that have no node here are
        /// ignored.
        /// </summary>
        void OnActionSelected(PlotEventArg e)
        {
            if (e.Param1 is KAction)
            {
                KAction action = e.Param1 as KAction;
                if (m_mapAction_Node.ContainsKey(action.ID))
                {
                    m_bDisableAfterNodeSelected = true;
                    int nNodeElementId = m_mapAction_Node[action.ID];
                    this.AnimationTimeShaft.SelectNodeElement(nNodeElementId);
                    m_bDisableAfterNodeSelected = false;
                }
            }
        }
        /// <summary>
        /// Adds a group and nodes for a newly added animation group element. It uses the same type
        /// filter and direct-child test as AttachElementGroup, so elements under a parent other
        /// than the shown one stay hidden.
        /// </summary>
        void OnElementAniGroupAdded(PlotEventArg e)
        {
            if (e.Param1 is UInt32)
            {
                UInt32 nElementID = (UInt32)e.Param1;
                var element = PlotDataManager.Instance.PlotData.GetElement(nElementID);
                if (element == null)
                {
                    return;
                }
                EnumObjectType eObjectType = element.MovieObject.Type;
                if (eObjectType == EnumObjectType.MOT_ACTOR || eObjectType == EnumObjectType.MOT_POINTLIGHT ||
                    eObjectType == EnumObjectType.MOT_MATERIAL || eObjectType == EnumObjectType.MOT_CAMERA ||
                    eObjectType == EnumObjectType.MOT_GLOBAL || eObjectType == EnumObjectType.MOT_DIRECTOR ||
                    eObjectType == EnumObjectType.MOT_PLAYER || eObjectType == EnumObjectType.MOT_GROUP)
                {
                    if (element.ParentID == m_nElementID)
                    {
                        SequenceGroupElement sequenceGroupElement = this.AddObjectSequenceGroup(element);
                        if (null == sequenceGroupElement)
                        {
                            return;
                        }
                        foreach (var a_action in element.Actions)
                        {
                            this.AddActionNode(sequenceGroupElement, a_action);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Drops the removed element's group and forgets its actions' nodes.
        /// RemoveObjectSequenceGroup raises m_bDisableElementRemove itself, so the group removal
        /// deletes nothing further from the data.
        /// </summary>
        void OnObjectRemoved(PlotEventArg e)
        {
            if (e.Param1 is KElement)
            {
                KElement element = e.Param1 as KElement;
                this.RemoveObjectSequenceGroup(element.ID);
                foreach (var a_action in element.Actions)
                {
                    // Dictionary.Remove returns false for a missing key, so actions that never had
                    // a node pass through without harm.
                    m_mapAction_Node.Remove(a_action.ID);
                }
                if (element.ID == m_nElementID)
                {
                    // When the shown root itself was removed, the view switches to
                    // UInt32.MaxValue; if no element has that ID, AttachElementGroup shows the
                    // root-level animation group list.
                    AttachElementGroup(uint.MaxValue);
                }
            }
        }
        /// <summary>
        /// Adds a node for an action added elsewhere, inside the group of the object that owns it.
        /// Actions of objects that have no group here are skipped.
        /// </summary>
        void OnActionAdded(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KAction)
                {
                    KAction action = e.Param1 as KAction;
                    // The action names its owner by object ID, so the object ID is first mapped to
                    // the element ID that keys m_mapElement_Group.
                    SequenceGroupElement element = this.GetObjectSequenceGroupByObjectID(action.ObjectID);
                    if (null != element)
                    {
                        this.AddActionNode(element, action);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnActionAdded :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        /// <summary>
        /// The removed action's ID comes from the ActionParam in Param2; actions that have no node
        /// here are ignored.
        /// </summary>
        void OnActionRemoved(PlotEventArg e)
        {
            try
            {
                if (e.Param2 is ActionParam)
                {
                    ActionParam actionParam = e.Param2 as ActionParam;
                    if (m_mapAction_Node.ContainsKey(actionParam.actionId))
                    {
                        int nNodeId = m_mapAction_Node[actionParam.actionId];
                        this.AnimationTimeShaft.RemoveNodeElement(nNodeId);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnActionRemoved :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        /// <summary>
        /// Copies property changes onto the control. For actions, a change of length, start frame
        /// or text updates the node, and any other change redraws its key markers. For objects,
        /// only a text change is applied, and it renames the group.
        /// </summary>
        void OnValueChanged(PlotEventArg e)
        {
            try
            {
                if (e.Param2 is ValueChangedParam)
                {
                    ValueChangedParam param = e.Param2 as ValueChangedParam;
                    if (param.instanceType == EnumInstanceType.EIT_Action)
                    {
                        // 处理动作
                        NodeElement nodeElement = this.GetNodeElement(param.id);
                        if (null == nodeElement)
                        {
                            return;
                        }
                        switch (param.propertyType)
                        {
                            case EnumPropertyType.EPT_ActionLength:
                                {
                                    // The length arrives as a boxed float, so it is unboxed to
                                    // float before the int conversion; casting a boxed float
                                    // straight to int throws. The fraction is dropped: 12.7
                                    // becomes 12, and 0.4 becomes 0, which is then raised to 1.
                                    int nLength = (int)(float)param.newValue;
                                    if (nLength < 1)
                                        nLength = 1;
                                    nodeElement.SetSize(nLength);
                                    // The control's MaxFrame only grows, to the node's new end
                                    // plus 5, when that end passes it.
                                    SetAnimationTimeShaftMaxFrmae(nodeElement.EndFrame);
                                }
                                break;
                            case EnumPropertyType.EPT_ActionStartFrame:
                                {
                                    // The start frame, unlike the length, arrives as a boxed int.
                                    int nFrame = (int)param.newValue;
                                    nodeElement.MoveTo(nFrame);
                                    SetAnimationTimeShaftMaxFrmae(nodeElement.EndFrame);
                                }
                                break;
                            case EnumPropertyType.EPT_TEXT:
                                {
                                    String strText = (string)param.newValue;
                                    nodeElement.Name = strText;
                                    nodeElement.RefreshControl();
                                }
                                break;
                            // Only changes whose new value is a timeline are handled here: the
                            // node's markers are cleared and redrawn from the action's current
                            // keys.
                            default:
                                {
                                    /// 分离出的Action的TimeLine的AddKey的时候
                                    if (!(e.Param1 is KAction))
                                    {
                                        return;
                                    }
                                    KAction acction_in = e.Param1 as KAction;
                                    if (!(param.newValue is MovieEditor2005.TimeLine.KTimeLineBase))
                                    {
                                        return;
                                    }
                                    // The guard keeps OnAfterFrameControlerRemoved from taking the
                                    // clearing as key deletions.
                                    m_bDisableActionFrameKeyer = true;
                                    nodeElement.ClearFrameControler();
                                    this._AddControlerToNode(nodeElement, acction_in);
                                    m_bDisableActionFrameKeyer = false;
                                }
                                break;
                        }
                    }
                    else if (param.instanceType == EnumInstanceType.EIT_Object)
                    {
                        // A group shows only its object's text, so a text change is the only
                        // object change handled.
                        switch (param.propertyType)
                        {
                            case EnumPropertyType.EPT_TEXT:
                                {
                                    SequenceGroupElement sequenceGroupElement = this.GetObjectSequenceGroupByObjectID(param.id);
                                    if (null != sequenceGroupElement)
                                    {
                                        String strText = (string)param.newValue;
                                        sequenceGroupElement.Name = strText;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnValueChanged :" + ex.Message;
                MessageBox.Show(strHint);
            }

        }

        /// <summary>
        /// Param1 carries the frame and Param2 the editor state; the control moves its cursor and
        /// is told whether playback is running.
        /// </summary>
        void OnChangeTimeShaft(PlotEventArg e)
        {
            EnumMovieEditorState eState = (EnumMovieEditorState)e.Param2;
            bool bPlaying = (eState == EnumMovieEditorState.MES_PLAY);
            this.AnimationTimeShaft.UpdateCurrentFrame((int)e.Param1, bPlaying);
        }
        /// <summary>
        /// Handles an object packed under a parent. If that parent is not the shown root, the
        /// child's group leaves this view; both guards are raised, so the data is untouched.
        /// Otherwise the child gets a group and nodes under the usual type and parent tests.
        /// </summary>
        void OnPackObj(PlotEventArg e)
        {
            KObjecPackInfo info = e.Param1 as KObjecPackInfo;
            KElement childElement = PlotDataManager.Instance.PlotData.GetElement(info.ChildElementID);                                       

            KElement parentElement = PlotDataManager.Instance.PlotData.GetElement(info.ParentElementID);
            if (parentElement.ID != m_nElementID)
            {
                m_bDisableElementRemove = true;
                m_bDisableActionRemove = true;
                RemoveObjectSequenceGroup(childElement.ID);
                m_bDisableElementRemove = false;
                m_bDisableActionRemove = false;
                return;
            }

            KElement element = PlotDataManager.Instance.PlotData.GetElement(childElement.ID);
            if (null == element)
                return;
            EnumObjectType eObjectType = element.MovieObject.Type;
            if (eObjectType == EnumObjectType.MOT_ACTOR || eObjectType == EnumObjectType.MOT_POINTLIGHT ||
                eObjectType == EnumObjectType.MOT_MATERIAL || eObjectType == EnumObjectType.MOT_CAMERA ||
                eObjectType == EnumObjectType.MOT_GLOBAL || eObjectType == EnumObjectType.MOT_DIRECTOR ||
                eObjectType == EnumObjectType.MOT_PLAYER || eObjectType == EnumObjectType.MOT_GROUP)
            {
                if (element.ParentID == m_nElementID)
                {
                    SequenceGroupElement sequenceGroupElement = this.AddObjectSequenceGroup(element);
                    if (null == sequenceGroupElement)
                    {
                        return;
                    }
                    foreach (var a_action in element.Actions)
                    {
                        this.AddActionNode(sequenceGroupElement, a_action);
                    }
                }
            }
        }
        /// <summary>
        /// Handles an object taken out of a pack, using its ParentID after the change. A child that
        /// is now outside the shown root loses its group (display only); one now directly under it
        /// gains a group and nodes.
        /// </summary>
        void OnUnPackObj(PlotEventArg e)
        {
            KObjecPackInfo info = e.Param1 as KObjecPackInfo;
            KElement childElement = PlotDataManager.Instance.PlotData.GetElement(info.ChildElementID);
            if (childElement.ParentID != m_nElementID)
            {
                m_bDisableElementRemove = true;
                m_bDisableActionRemove = true;
                RemoveObjectSequenceGroup(childElement.ID);
                m_bDisableElementRemove = false;
                m_bDisableActionRemove = false;
                return;
            }
            KElement element = PlotDataManager.Instance.PlotData.GetElement(childElement.ID);
            if (null == element)
                return;
            EnumObjectType eObjectType = element.MovieObject.Type;
            if (eObjectType == EnumObjectType.MOT_ACTOR || eObjectType == EnumObjectType.MOT_POINTLIGHT ||
                eObjectType == EnumObjectType.MOT_MATERIAL || eObjectType == EnumObjectType.MOT_CAMERA ||
                eObjectType == EnumObjectType.MOT_GLOBAL || eObjectType == EnumObjectType.MOT_DIRECTOR ||
                eObjectType == EnumObjectType.MOT_PLAYER || eObjectType == EnumObjectType.MOT_GROUP)
            {
                if (element.ParentID == m_nElementID)
                {
                    SequenceGroupElement sequenceGroupElement = this.AddObjectSequenceGroup(element);
                    if (null == sequenceGroupElement)
                    {
                        return;
                    }
                    foreach (var a_action in element.Actions)
                    {
                        this.AddActionNode(sequenceGroupElement, a_action);
                    }
                }
            }
        }
        /// <summary>
        /// Redraws one action's key markers when a face-lift timeline's activation changes. The
        /// keyer guard is raised so clearing the markers does not delete keys.
        /// </summary>
        void OnRefreshNodeControler(PlotEventArg e)
        {
            if (e.Param1 is KAction)
            {
                KAction acction = e.Param1 as KAction;
                if (m_mapAction_Node.ContainsKey(acction.ID))
                {
                    int nNodeId = m_mapAction_Node[acction.ID];
                    NodeElement nodeElement = this.AnimationTimeShaft.GetNodeElement(nNodeId);
                    m_bDisableActionFrameKeyer = true;
                    nodeElement.ClearFrameControler();
                    this._AddControlerToNode(nodeElement, acction);
                    m_bDisableActionFrameKeyer = false;
                }
            }
        }
        #endregion

        #endregion

        #region private

        #region 功能函数
        /// <summary>
        /// Builds an opaque colour from three Random.Next(255) draws, so each channel lies between
        /// 0 and 254.
        /// </summary>
        private System.Drawing.Color GetRandomColor()
        {
            byte byteR = (byte)m_Random.Next(255);
            byte byteG = (byte)m_Random.Next(255);
            byte byteB = (byte)m_Random.Next(255);
            System.Drawing.Color pdColor = System.Drawing.Color.FromArgb((int)byteR, (int)byteG, (int)byteB);
            return pdColor;
        }
        /// <summary>
        /// Creates the player group on first use and sets its caption; if the control returns no
        /// player group for the ID, only the ID is kept.
        /// </summary>
        private void SetDefaultGroupName(string strGroupName)
        {
            if (m_nDefaultGroupId == -1)
            {
                m_nDefaultGroupId = aniTimeShaftControl.AddPlayerGroupElement();
            }
            PlayerGroupElement element = this.aniTimeShaftControl.GetPlayerGroupElement(m_nDefaultGroupId);
            if (element != null)
            {
                element.Name = strGroupName;
            }
        }

        #endregion
        ///group
        Dictionary<UInt32, int> m_mapElement_Group = new Dictionary<UInt32, int>();
        /// <summary>
        /// Creates a sequence group for the element inside the default player group and records it
        /// in m_mapElement_Group. An element that already has a group is refused with a message and
        /// null, and callers test for that null to stop. The group's Data receives an ElementTag,
        /// which the event handlers later cast back to find the element.
        /// </summary>
        private SequenceGroupElement AddObjectSequenceGroup(KElement element)
        {
            if (m_mapElement_Group.ContainsKey(element.ID))
            {
                string strHit = string.Format("添加动画组失败：m_mapElement_Group 已存在 ID({0}) 的Element ", element.ID);
                MessageBox.Show(strHit);
                return null;
            }

            ElementTag info = new ElementTag();
            info.elementID = element.ID;
            info.objectType = element.MovieObject.Type;
            // If no player group has the stored ID (for example -1 after ClearData), a new one is
            // created and given the default caption.
            PlayerGroupElement playerGroup = this.aniTimeShaftControl.GetPlayerGroupElement(m_nDefaultGroupId);
            if (playerGroup == null)
            {
                m_nDefaultGroupId = this.aniTimeShaftControl.AddPlayerGroupElement();
                playerGroup = this.aniTimeShaftControl.GetPlayerGroupElement(m_nDefaultGroupId);
                if (playerGroup != null)
                {
                    playerGroup.Name = "默认分组";
                }
            }
            info.nPlayerGroupID = m_nDefaultGroupId;
            int nGroupId = this.aniTimeShaftControl.AddSequenceGroupElement(m_nDefaultGroupId);
            SequenceGroupElement ownerElement = this.aniTimeShaftControl.GetSequenceGroupElement(nGroupId);
            // The director's group stays dark red, and every other object type gets a random
            // colour. The control takes WPF colours, so the System.Drawing value is converted
            // channel by channel.
            Color pdColor = Color.DarkRed;
            GetRandomColor();
            if (info.objectType != EnumObjectType.MOT_DIRECTOR)
            {
                pdColor = GetRandomColor();
            }
            ownerElement.BackColor = System.Windows.Media.Color.FromRgb(pdColor.R, pdColor.G, pdColor.B);
            ownerElement.Name = element.MovieObject.Text;
            // Handlers read this ElementTag back; nPlayerGroupID records which player group the
            // sequence group sits in.
            ownerElement.Data = info;

            // The map entry is added last, once the group is fully set up.
            m_mapElement_Group.Add(element.ID, nGroupId);
            return ownerElement;


        }
        /// <summary>
        /// Finds the group for an object ID by way of its element; returns null when that element
        /// has no group here.
        /// </summary>
        private SequenceGroupElement GetObjectSequenceGroupByObjectID(UInt32 uObjectId)
        {
            SequenceGroupElement result = null;
            KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(uObjectId);
            if (m_mapElement_Group.ContainsKey(element.ID))
            {
                int nGroupElementId = m_mapElement_Group[element.ID];
                result = this.aniTimeShaftControl.GetSequenceGroupElement(nGroupElementId);
            }
            return result;
        }
        #region node
        /// <summary>
        /// Maps action ID to node ID. Entries are added in AddActionNodeToSequence and
        /// OnSplitAnimation and removed in OnAfterNodeRemoved and OnObjectRemoved; ClearData
        /// empties it.
        /// </summary>
        Dictionary<UInt32, int> m_mapAction_Node = new Dictionary<uint, int>();
        /// <summary>
        /// Returns null when the action has no node here.
        /// </summary>
        private NodeElement GetNodeElement(UInt32 actionId)
        {
            NodeElement result = null;
            if (m_mapAction_Node.ContainsKey(actionId))
            {
                int nNodeElementID = m_mapAction_Node[actionId];
                result = this.AnimationTimeShaft.GetNodeElement(nNodeElementID);
            }
            return result;
        }

        /// <summary>
        /// Places a node for the action on the given sequence and styles it from the action's data.
        /// A missing sequence, or a sequence of another action type, gives null.
        /// </summary>
        private NodeElement AddActionNodeToSequence(int nSequenceElementId, KAction action)
        {
            SequenceElement sequenceElement = this.AnimationTimeShaft.GetSequenceElement(nSequenceElementId);
            if (null == sequenceElement || sequenceElement.TypeID != (int)action.Type)
            {
                return null;
            }
            // The start frame is stored as an int and the length as a float, hence the double
            // cast. A length below 1 is raised to 1, so every node covers at least one frame.
            int nStartFrame = (int)action[EnumPropertyType.EPT_ActionStartFrame];
            int nLength = (int)(float)action[EnumPropertyType.EPT_ActionLength];
            if (nLength < 1)
                nLength = 1;
            int nNodeId = -1;
            // If the range from the start to start plus length is free on this sequence, the node
            // goes there; otherwise the control is asked for a node by group and type. For
            // example, start 20 with length 15 checks 20 to 35.
            if (sequenceElement.CanAddNodeElement(nStartFrame, nStartFrame + nLength) == true)
            {
                nNodeId = this.AnimationTimeShaft.AddNodeElement(nSequenceElementId);
            }
            else
            {
        	    nNodeId = this.AnimationTimeShaft.AddNodeElement(sequenceElement.SequenceGroupElement.ID, sequenceElement.TypeID);
            }
            
            NodeElement nodeElement = this.AnimationTimeShaft.GetNodeElement(nNodeId);
            if (null == nodeElement)
            {
                return null;
            }

            // Camera-activation and visibility nodes cannot be resized. The animation types become
            // splittable, matching the types OnSplitAnimation accepts.
            switch (action.Type)
            {
                case EnumActionType.EAT_CameraActive:                                       //    镜头激活
                case EnumActionType.EAT_Visible:
                    nodeElement.CanResize = false;
                    break;
                case EnumActionType.EAT_ActorAnimation:                                     //    动作
                case EnumActionType.EAT_FaceMotion:                                         //    表情动画
                case EnumActionType.EAT_PlayerAnimation:
                case EnumActionType.EAT_SplitAnimation:
                case EnumActionType.EAT_NewFaceAnimation:
                    {
                        nodeElement.CanSplit = true;
                    }
                    break;
                default:
                    break;
            }

            nodeElement.Name = action.Text;
            // Every node handler finds its action through the action ID stored in Data.
            nodeElement.Data = action.ID;
            nodeElement.SuspendLayout = true;
            nodeElement.SetSize(nLength);
            nodeElement.MoveTo(nStartFrame);
            nodeElement.SuspendLayout = false;
            System.Drawing.Color pdColor = Helper.GetActionColor(action.Type);
            nodeElement.BackColor = System.Windows.Media.Color.FromRgb(pdColor.R, pdColor.G, pdColor.B);
            // Dictionary.Add throws if the action already has a node, so each action can be placed
            // only once; the exception goes to the caller.
            m_mapAction_Node.Add(action.ID, nNodeId);
            SetAnimationTimeShaftMaxFrmae(nodeElement.EndFrame);

            // Key markers are added last, at the action's start frame plus each key's frame.
            this._AddControlerToNode(nodeElement, action);

            return nodeElement;
        }
        /// <summary>
        /// Adds a sequence row of the given type to a group and returns its ID, or -1 when the
        /// control cannot return the new element.
        /// </summary>
        public int AddSequenceElement(int sequenceGroupElement, int sequenceElementType)
        {
            int nSeqID = aniTimeShaftControl.AddSequenceElement(sequenceGroupElement, sequenceElementType);
            SequenceElement seqEle = this.AnimationTimeShaft.GetSequenceElement(nSeqID);
            if (null == seqEle)
                return -1;
            return nSeqID;
        }
        /// <summary>
        /// Finds or creates the group's sequence row for the action's type and places the node on
        /// it. When several rows share that type, the first in the group's sorted order is used.
        /// </summary>
        private NodeElement AddActionNode(SequenceGroupElement sequenceGroupElement, KAction action)
        {
            //预览节点，不添加
            if (action.IsPreView)
            {
                return null;
            }

            int nStartFrame = (int)action[EnumPropertyType.EPT_ActionStartFrame];
            int nLength = (int)(float)action[EnumPropertyType.EPT_ActionLength];
            if (nLength < 1)
                nLength = 1;
            //根据action类型创建 sequence对象
            int nSequenceElementId = -1;
            List<SequenceElement> seqEleList = GetSequenceElement(sequenceGroupElement, action.Type);

            if (seqEleList.Count == 0)
            {
                nSequenceElementId = this.aniTimeShaftControl.AddSequenceElement(sequenceGroupElement.ID, (int)action.Type);
            }
            else
            {
                nSequenceElementId = seqEleList[0].ID;
            }

            return AddActionNodeToSequence(nSequenceElementId, action);
        }

        #endregion

        #region remove

        /// <summary>
        /// Removes the element's group from both the map and the control. The map entry goes first,
        /// and m_bDisableElementRemove is raised around the control call, so
        /// OnAfterSequenceGroupRemoved does not delete the element from the plot data. An unknown
        /// ID does nothing, and exceptions are shown in a message box.
        /// </summary>
        private void RemoveObjectSequenceGroup(UInt32 elementId)
        {
            try
            {
                if (m_mapElement_Group.ContainsKey(elementId))
                {
                    m_bDisableElementRemove = true;                  
                    int nGroupElementId = m_mapElement_Group[elementId];
                    m_mapElement_Group.Remove(elementId);
                    this.aniTimeShaftControl.RemoveSequenceGroupElement(nGroupElementId);
                    m_bDisableElementRemove = false;
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::RemoveObjectSequenceGroup :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }

        #endregion
        #region 清除数据

        /// <summary>
        /// Forgets all groups and nodes and removes every player group from the control; the -1
        /// makes the next group creation start a new player group.
        /// </summary>
        public void ClearData()
        {
            m_nDefaultGroupId = -1;
            m_mapElement_Group.Clear();
            m_mapAction_Node.Clear();
            this.aniTimeShaftControl.ClearPlayerGroupElement();
        }
        #endregion
        #region 填充可视化控件

        /// <summary>
        /// Rebuilds groups and nodes for every root-level animation group element of the eight
        /// shown types. Unlike AttachElementGroup, it applies no parent test and leaves
        /// m_nElementID as it is.
        /// </summary>
        private void FillList()
        {
            ClearData();
            foreach (UInt32 uelementId in PlotDataManager.Instance.ListElementAniGroup)
            {
                var element = PlotDataManager.Instance.PlotData.GetElement(uelementId);
                if (element == null)
                {
                    continue;
                }
                EnumObjectType eObjectType = element.MovieObject.Type;
                if (eObjectType == EnumObjectType.MOT_ACTOR || eObjectType == EnumObjectType.MOT_POINTLIGHT ||
                    eObjectType == EnumObjectType.MOT_MATERIAL || eObjectType == EnumObjectType.MOT_CAMERA ||
                    eObjectType == EnumObjectType.MOT_GLOBAL || eObjectType == EnumObjectType.MOT_DIRECTOR ||
                    eObjectType == EnumObjectType.MOT_PLAYER || eObjectType == EnumObjectType.MOT_GROUP)
                {
                    SequenceGroupElement sequenceGroupElement = this.AddObjectSequenceGroup(element);
                    foreach (var a_action in element.Actions)
                    {
                        this.AddActionNode(sequenceGroupElement, a_action);
                    }
                }
            }
        }
        #endregion
        // 播放时时间轴游标随动，其他状态停止
        void OnStateChanged(PlotEventArg e)
        {
            // Param1 carries the new editor state.
            PlayAnimtion((EnumMovieEditorState)e.Param1 != EnumMovieEditorState.MES_PLAY);
        }
        /// <summary>
        ///Play or Pause Time Shaft Animation
        /// </summary>
        /// <param name="bPause"></param>
        public void PlayAnimtion(bool bPause)
        {
            // True stops the control's cursor animation; false starts it.
            if (bPause)
            {
                this.AnimationTimeShaft.StopAnimation();
            }
            else
            {
                this.AnimationTimeShaft.BeginAnimation();
            }
        }

        #region package event
        #region 组相关 事件处理函数
        #region group event
        /// <summary>
        /// Reacts to the user choosing a group. It selects the object in the scene through
        /// CommandHelper, then, if exactly one node of that group is selected, broadcasts that
        /// node's action as selected. It does nothing while OnElementsSelected is the one changing
        /// the selection.
        /// </summary>
        void OnSelectedSequenceGroupChanged(Object sender, SequenceGroupElementEventArgs e)
        {
            try
            {
                if (m_bDisableGroupSelectedChange)
                {
                    return;
                }
                if (null == e.SequenceGroupElement)
                {
                    return;
                }
                if (e.SequenceGroupElement.Data is ElementTag)
                {
                    ElementTag groupElementTag = (ElementTag)e.SequenceGroupElement.Data;
                    KElement element = PlotDataManager.Instance.PlotData.GetElement(groupElementTag.elementID);                  

                    // 3dsmax 中选中单选 对应对象
                    CommandHelper.SelectedObj(element.MovieObject.ID, EnumSelectionOption.MSO_DEFAULT);
                    // 通知View，选中Node
                    List<NodeElement> selectedNodes = e.SequenceGroupElement.GetSelectedNodeElementGroup();
                    // With no selected node, or with several, no action is announced.
                    if (selectedNodes.Count == 1 && selectedNodes[0].Data != null)
                    {
                        UInt32 nodeActionID = (UInt32)selectedNodes[0].Data;
                        var nodeAction = PlotDataManager.Instance.PlotData.GetAction(nodeActionID);
                        PlotDataManager.Instance.UpdateAllView(this, ViewEventId.ActionSelected, nodeAction, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnSelectedSequenceGroupChanged :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        #endregion
        #region node event
        // 节点移动后
        void OnAfterNodeMoved(Object sender, NodeElementGroupEventArgs e)
        {
            // Writes the moved nodes' new start frames to their actions as one undoable step. The
            // history group opens only when some node really changed frame, and bGroup makes
            // EndGroup run exactly when BeginGroup did, even after an exception.
            bool bGroup = false;
            try
            {
                if (null == e.NodeElementGroup)
                {
                    return;
                }
                if (e.NodeElementGroup.Count == 0)
                {
                    return;
                }

                bool bRealChange = false;
                // A drag that leaves every node at its starting frame records nothing.
                foreach (var node in e.NodeElementGroup)
                {
                    if (node.BeginFrameBeforeMove != node.BeginFrame)
                    {
                        bRealChange = true;
                        break;
                    }
                }
                if (bRealChange)
                {
                    KHistoryManager.Instance.BeginGroup("移动动作块");
                    bGroup = true;
                    foreach (var node in e.NodeElementGroup)
                    {
                        // Only nodes that actually moved are written. For example, if one selected
                        // node went from 10 to 25 and another stayed at 40, only the first
                        // action's start frame changes.
                        if (node.BeginFrameBeforeMove != node.BeginFrame)
                        {
                            UInt32 uActionId = (UInt32)node.Data;
                            PlotDataManager.Instance.ChangeActionValue(this, uActionId, EnumPropertyType.EPT_ActionStartFrame, node.BeginFrame, true);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnAfterNodeMoved :" + ex.Message;
                MessageBox.Show(strHint);
            }
            if (bGroup)
            {
                KHistoryManager.Instance.EndGroup();
            }
        }
        // 节点改变大小后
        void OnAfterNodeResized(Object sender, NodeElementEventArgs e)
        {

            // A resize can move either edge, so both the length (as a float, the type lengths are
            // stored in) and the start frame are written. They share one history group, which is
            // closed after the try even if a write fails.
            KHistoryManager.Instance.BeginGroup("改值");
            try
            {
                if (e.NodeElement != null)
                {
                    UInt32 uActionId = (UInt32)e.NodeElement.Data;
                    PlotDataManager.Instance.ChangeActionValue(this, uActionId, EnumPropertyType.EPT_ActionLength, (float)e.NodeElement.FrameCount, true);
                    PlotDataManager.Instance.ChangeActionValue(this, uActionId, EnumPropertyType.EPT_ActionStartFrame, e.NodeElement.BeginFrame, true);
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnAfterNodeResized :" + ex.Message;
                MessageBox.Show(strHint);
            }
            KHistoryManager.Instance.EndGroup();
        }

        /// <summary>
        /// Double-clicking an ActionGroup node opens that group by attaching the element that owns
        /// the action. Any other action is sent to all views in a ShowActionDialog notification.
        /// </summary>
        private void OnNodeElementDoubleClick(object sender, NodeElementEventArgs e)
        {
            try
            {
                if (null == e.NodeElement)
                {
                    return;
                }
                if (null == e.NodeElement.Data)
                {
                    return;
                }
                UInt32 uActionId = (UInt32)e.NodeElement.Data;
                KAction action = PlotDataManager.Instance.PlotData.GetAction(uActionId);
                if (action.Type == EnumActionType.EAT_ActionGroup)
                {
                    /// 编辑FaceModeClip时，TL里没有相应的SequenceGroup，这时需要加载Clip与关节点的Group
                    KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                    this.AttachElementGroup(element.ID);
                }
                else
                {
                    PlotEventArg arg = new PlotEventArg(ViewEventId.ShowActionDialog, action);
                    // The sender is null, so this panel receives the notification too, but
                    // UpdateView has no case for it.
                    PlotDataManager.Instance.UpdateAllView(null, arg);
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnNodeElementDoubleClick :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        /// <summary>
        /// 选中节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnAfterNodeSelected(Object sender, NodeElementGroupEventArgs e)
        {
            // Announces the action of the single selected node to the other views. A selection of
            // zero or several nodes announces a null action instead.
            try
            {
                if (m_bDisableAfterNodeSelected)
                {
                    return;
                }
                if (e.NodeElementGroup == null)
                {
                    return;
                }
                if (e.NodeElementGroup.Count != 1)
                {
                    PlotEventArg pArg = new PlotEventArg(ViewEventId.ActionSelected, null);
                    PlotDataManager.Instance.UpdateAllView(this, pArg);
                    return;
                }

                if (null == e.NodeElementGroup[0].Data)
                {
                    return;
                }
                UInt32 uActionId = (UInt32)e.NodeElementGroup[0].Data;
                KAction action = PlotDataManager.Instance.PlotData.GetAction(uActionId);
                PlotDataManager.Instance.UpdateAllView(this, ViewEventId.ActionSelected, action, null);
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::OnAfterNodeSelected :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        /// <summary>
        /// The node's map entry is always dropped. The action itself is removed from the plot data
        /// only when m_bDisableActionRemove is down, so group removals and display changes leave
        /// actions in place.
        /// </summary>
        void OnAfterNodeRemoved(Object sender, NodeElementEventArgs e)
        {
            if (null == e.NodeElement)
            {
                return;
            }

            if (e.NodeElement.Data is UInt32)
            {
                UInt32 uActionId = (UInt32)e.NodeElement.Data;

                m_mapAction_Node.Remove(uActionId);
                if (!m_bDisableActionRemove)
                {
                   // After the deletion, a null ActionSelected tells the other views that no
                   // action is selected.
                   PlotDataManager.Instance.RemoveAction(uActionId, this);
                   PlotEventArg pArg = new PlotEventArg(ViewEventId.ActionSelected, null);
                   PlotDataManager.Instance.UpdateAllView(this, pArg); 
                }
                
            }
        }
        /// <summary>
        /// Cancels the removal of an ActionGroup node before it happens and tells the user; other
        /// nodes are removed normally.
        /// </summary>
        void OnBeforeNodeRemoved(Object sender, NodeElementEventArgs e)
        {
            if (null == e.NodeElement)
            {
                return;
            }
            if (e.NodeElement.Data is UInt32)
            {
                UInt32 uActionId = (UInt32)e.NodeElement.Data;
                KAction action = PlotDataManager.Instance.PlotData.GetAction(uActionId);
                if (action.Type == EnumActionType.EAT_ActionGroup)
                {
                    e.Cancel = true;
                    MessageBox.Show("这个action不能删除");
                }
            }
        }
        /// <summary>
        /// Adds copies of all selected nodes' actions to the element of the group they were pasted
        /// into, shifted by the paste offset. All the additions form one history step.
        /// </summary>
        void AfterNodeCopied(Object sender, NodeElementCopyEventArgs e)
        {
            if (null == e.SequenceGroupElement)
            {
                return;
            }
            /// get element
            ElementTag element_tag = (ElementTag)e.SequenceGroupElement.Data;
            KElement element = PlotDataManager.Instance.PlotData.GetElement(element_tag.elementID);
            if (null == element)
            {
                return;
            }
            /// get node
            List<NodeElement> selectedNodeList = this.AnimationTimeShaft.GetSelectedNodeElementGroup();
            if (selectedNodeList.Count < 1)
            {
                return;
            }
            KHistoryManager.Instance.BeginGroup("增加 动作块");
            try
            {
                List<UInt32> listActionId = new List<UInt32>();
                foreach (var nodeEle in selectedNodeList)
                {
                    UInt32 uActionId = (UInt32)(nodeEle.Data);
                    listActionId.Add(uActionId);
                }
                foreach (UInt32 n in listActionId)
                {
                    KAction action = PlotDataManager.Instance.PlotData.GetAction(n);
                    ActionParam param = Helper.BulidActionParam(element.ID,action);
                    // An action type not allowed on the target object is reported and skipped; the
                    // other actions are still copied.
                    if (!Helper.CheckActionBind(element.MovieObject.Type, param.actionType))
                    {
                        string strHint = string.Format("Action<{0}>不能添加到Object<{1}>", param.actionType, element.MovieObject.Type);
                        MessageBox.Show(strHint,
                        "类型不匹配!!",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                        continue;
                    }
                    KValue value = param.listValue.Find((KValue key) =>
                    {
                        return key.Type == EnumPropertyType.EPT_ActionStartFrame;
                    });
                    if (value.Type != EnumPropertyType.EPT_IllEgalType)
                    {
                        // The start is shifted by FrameOffset and clamped at 0. For example, start
                        // 10 with offset -25 gives 0, and start 10 with offset 30 gives 40.
                        int val = (int)value.Value + e.FrameOffset;
                        if(val < 0)
                        {
                            val = 0;
                        }

                        param.listValue.Remove(value);
                        value.Value = val;
                        param.listValue.Add(value);
                    }

                    // As in LoadAction, no sender is given and no node is added here.
                    PlotDataManager.Instance.AddAction(element.ID, param.actionType, param.listValue, false, null,true);
                }
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::AfterNodeCopied:" + ex.Message;
                MessageBox.Show(strHint);
            }
            KHistoryManager.Instance.EndGroup();
        }
        /// <summary>
        /// Runs after the control splits a node in two. OnSplitAnimation does the data side, and
        /// its errors are shown in a message box.
        /// </summary>
        void AfterNodeSplited(Object sender, NodeElementSplitEventArgs e)
        {
            if (null == e.OriginNode || null == e.NewNode)
            {
                return;
            }
            /// 这儿要产生一个新动作 copy node，加到 GroupElement 里
            try
            {
                this.OnSplitAnimation(e);
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::AfterNodeSplited :" + ex.Message;
                MessageBox.Show(strHint);
            }

        }
        #endregion
        #region sequenceGroup event
        /// <summary>
        /// Raised for the whole removal of a group, so the nodes removed with it keep their
        /// actions; OnAfterSequenceGroupRemoved lowers it again.
        /// </summary>
        void OnBeforeSequenceGroupRemoved(Object sender, SequenceGroupElementEventArgs e)
        {
            m_bDisableActionRemove = true;
        }
        /// <summary>
        /// Forgets the group and, unless the panel removed the group itself, deletes the element's
        /// animation group from the plot data.
        /// </summary>
        void OnAfterSequenceGroupRemoved(Object sender, SequenceGroupElementEventArgs e)
        {
            if (null == e.SequenceGroupElement)
            {
                return;
            }
            if (e.SequenceGroupElement.Data is ElementTag)
            {
                ElementTag tag = (ElementTag)e.SequenceGroupElement.Data;
                m_mapElement_Group.Remove(tag.elementID);
                if (!m_bDisableElementRemove)
                {
                    PlotDataManager.Instance.RemoveElementAniGroup(tag.elementID);
                }
                
            }
            m_bDisableActionRemove = false;
        }
        /// <summary>
        /// Renaming a group in the control renames its object in the plot data, with this panel
        /// passed as the sender.
        /// </summary>
        void OnSequenceGroupNameChanged(Object sender, SequenceGroupElementEventArgs e)
        {
            if (null == e.SequenceGroupElement)
            {
                return;
            }
            if (e.SequenceGroupElement.Data is ElementTag)
            {
                ElementTag tag = (ElementTag)e.SequenceGroupElement.Data;
                String strText = e.SequenceGroupElement.Name;
                KElement element = PlotDataManager.Instance.PlotData.GetElement(tag.elementID);
                if (element != null && element.MovieObject != null)
                {
                    PlotDataManager.Instance.ChangeObjectValue(this, element.MovieObject.ID, EnumPropertyType.EPT_TEXT, strText, true);
                }
            }
        }
        #endregion

        #region sequence event
        /// <summary>
        /// Gives every new sequence row a caption from its type through GetSequenceName.
        /// </summary>
        void OnSequenceAdded(Object sender, SequenceElementEventArgs e)
        {
            if (null == e.SequenceElement)
            {
                return;
            }
            e.SequenceElement.Name = GetSequenceName((EnumActionType)e.SequenceElement.TypeID);
        }
        /// <summary>
        /// A row that still has nodes opens a history group, so all its node removals undo
        /// together; OnAfterSequenceRemoved closes it.
        /// </summary>
        void OnBeforeSequenceRemoved(Object sender, SequenceElementEventArgs e)
        {
            if (e.SequenceElement.NodeCount > 0)
            {
                KHistoryManager.Instance.BeginGroup("删除动作块组");
            }
        }
        void OnAfterSequenceRemoved(Object sender, SequenceElementEventArgs e)
        {
            KHistoryManager.Instance.EndGroup();
        }
        #endregion
        #endregion
        #region frame controler event
        void OnAfterFrameControlerAdded(Object sender, FrameControlerEventArgs e)
        {
        }
        /// <summary>
        /// Deletes the keys behind markers the user removed, node by node, inside one history
        /// group. The control reports them as node ID mapped to a marker list, and markers of nodes
        /// no longer present are skipped. Each _RemoveFrameKey call passes false for
        /// bEnableHistory, since the enclosing group is the history step.
        /// </summary>
        void OnAfterFrameControlerRemoved(Object sender, FrameControlerGroupEventArgs e)
        {
            // Markers cleared by the panel itself during a redraw are not key deletions.
            if (m_bDisableActionFrameKeyer)
            {
                return;
            }
            if (e.FrameControlerDic == null)
            {
                return;
            }
            if (e.FrameControlerDic.Count == 0)
            {
                return;
            }
            KHistoryManager.Instance.BeginGroup("删除关键帧");
            foreach (KeyValuePair<int, List<FrameControler>> a_pair in e.FrameControlerDic)
            {
                int nNodeElementId = a_pair.Key;
                NodeElement nodeElement = this.aniTimeShaftControl.GetNodeElement(nNodeElementId);
                if (null == nodeElement)
                {
                    continue;
                }
                List<int> listFrame = new List<int>();
                foreach (FrameControler controler in a_pair.Value)
                {
                    listFrame.Add(controler.CurrentFrame);
                }
                if (listFrame.Count > 0)
                {
                    this._RemoveFrameKey(nodeElement, listFrame, false);
                }
            }
            KHistoryManager.Instance.EndGroup();
        }
        /// <summary>
        /// Turns marker drags into key moves by grouping each node's old frames by how far they
        /// moved. For example, keys at 10 and 20 moved by +5 and a key at 30 moved by -3 give {5:
        /// [10, 20], -3: [30]}. Markers left in place are ignored, and a node with no moved markers
        /// is not passed on.
        /// </summary>
        void OnAfterFrameControlerMoved(Object sender, FrameControlerGroupEventArgs e)
        {
            if (e.FrameControlerDic == null)
            {
                return;
            }
            if (e.FrameControlerDic.Count == 0)
            {
                return;
            }
            KHistoryManager.Instance.BeginGroup("移动关键帧");
            foreach (KeyValuePair<int, List<FrameControler>> a_pair in e.FrameControlerDic)
            {
                int nNodeElementId = a_pair.Key;
                NodeElement nodeElement = this.aniTimeShaftControl.GetNodeElement(nNodeElementId);
                if (null == nodeElement)
                {
                    continue;
                }
                Dictionary<int, List<int>> mapOffsetFrame = new Dictionary<int, List<int>>();
                foreach (FrameControler controler in a_pair.Value)
                {
                    int nOldFrame = controler.FrameBeforeMove;
                    int nNewFrame = controler.CurrentFrame;
                    if (nOldFrame != nNewFrame)
                    {
                        int nOffsetFrame = nNewFrame - nOldFrame; ;
                        if (!mapOffsetFrame.ContainsKey(nOffsetFrame))
                        {
                            List<int> listOld = new List<int>();
                            mapOffsetFrame.Add(nOffsetFrame, listOld);
                        }
                        mapOffsetFrame[nOffsetFrame].Add(nOldFrame);
                    }
                }
                if (mapOffsetFrame.Count > 0)
                {
                    this._MoveFrameKey(nodeElement, mapOffsetFrame, false);
                }
            }
            KHistoryManager.Instance.EndGroup();
        }
        #endregion
        #region 分离动作
        /// <summary>
        /// Applies the control's split to the data. The original action is shortened to the length
        /// of the first part, and a new action of the same type is added for the second part,
        /// copying every property with a few adjusted. Only the five animation types are split in
        /// the data; for any other type the new node is left without action data.
        /// </summary>
        private void OnSplitAnimation(NodeElementSplitEventArgs e)
        {
            if (e.OriginNode.Data is UInt32)
            {
                e.NewNode.CanSplit = true;
                // After the split the original node covers only the first part, so its length is
                // the split point. For example, a 100-frame node split 40 frames in gives 40.
                int nSplitFrame = e.OriginNode.EndFrame - e.OriginNode.BeginFrame;
                UInt32 originActionId = (UInt32)e.OriginNode.Data;
                KAction originAction = PlotDataManager.Instance.PlotData.GetAction(originActionId);
                if (null == originAction)
                {
                    return;
                }
                if (originAction.Type != EnumActionType.EAT_ActorAnimation &&
                    originAction.Type != EnumActionType.EAT_PlayerAnimation &&
                    originAction.Type != EnumActionType.EAT_SplitAnimation &&
                    originAction.Type != EnumActionType.EAT_FaceMotion &&
                    originAction.Type != EnumActionType.EAT_NewFaceAnimation)
                {
                    return;
                }
                // The length before the split is read before ChangeActionValue shortens it,
                // because the start-position calculation below needs it.
                float fActionLength = (float)originAction[EnumPropertyType.EPT_ActionLength];
                PlotDataManager.Instance.ChangeActionValue(this, originActionId, EnumPropertyType.EPT_ActionLength, (float)nSplitFrame, true);
                KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(originAction.ObjectID);
                List<KValue> listNewValue = new List<KValue>();
                foreach (KValue property in originAction.Values)
                {
                    object newProVal = property.Value;
                    switch (property.Type)
                    {
                        case EnumPropertyType.EPT_ActionStartFrame:
                            // The copy's start and length come from the new node, for example 60
                            // frames starting 40 frames after the original's start.
                            newProVal = e.NewNode.BeginFrame;
                            break;
                        case EnumPropertyType.EPT_ActionLength:
                            float nNewNodeLength = e.NewNode.EndFrame - e.NewNode.BeginFrame;
                            newProVal = nNewNodeLength;
                            break;
                        case EnumPropertyType.EPT_TEXT:
                            // The copy's text is the original's text with "_Splited" appended, and
                            // the node gets the same name.
                            String strNewName = (String)originAction[EnumPropertyType.EPT_TEXT] + "_Splited";
                            newProVal = strNewName;
                            e.NewNode.Name = strNewName;
                            break;
                        // Advances the clip's start position by the part already played,
                        // converting frames through FrameRate and multiplying by 1000, and wraps
                        // at the clip length. With an original length of 100, a split at 40, speed
                        // 1, FrameRate 30, old start 0 and clip length 2000: proportion 0.4, 40
                        // frames, 40 / 30 * 1000 = 1333.3, new start 1333, and 1333 % 2000 = 1333.
                        case EnumPropertyType.EPT_Action_Animation_StartPos:
                            {
                                float fAct_Ani_Ps = (float)originAction[EnumPropertyType.EPT_Action_Animation_PlaySpeed];
                                int nAct_Ani_StartPos = (int)originAction[EnumPropertyType.EPT_Action_Animation_StartPos];
                                float fAct_Ani_Length = (float)originAction[EnumPropertyType.EPT_Action_Animation_AniLength];
                                /// 计算次方案依赖播放速度是1 的情况
                                float fProportion = nSplitFrame / fActionLength;
                                float fFrameRate = PlotDataManager.Instance.PlotData.FrameRate;
                                float fFrameLength = fProportion * fActionLength * fAct_Ani_Ps;
                                float fMiRenLength = fFrameLength / fFrameRate * 1000;
                                int nNewStartPos = nAct_Ani_StartPos + (int)fMiRenLength;
                                nNewStartPos %= (int)fAct_Ani_Length;
                                newProVal = nNewStartPos;
                                break;
                            }
                        // The copy's play type is set to 1 whatever the original used.
                        case EnumPropertyType.EPT_Action_Animation_PlayType:
                            {
                                newProVal = 1;
                                break;
                            }
                        // The play speed is copied unchanged.
                        case EnumPropertyType.EPT_Action_Animation_PlaySpeed:
                            {
                                break;
                            }
                        default:
                            break;
                    }
                    listNewValue.Add(new KValue(property.Type, newProVal));
                }
                // The new node already exists in the control, so it is linked to the new action by
                // hand: Data receives the action ID and the map receives the pair.
                KAction newAction = PlotDataManager.Instance.AddAction(element.ID, originAction.Type, listNewValue, false, this, true);
                e.NewNode.Data = newAction.ID;
                m_mapAction_Node.Add(newAction.ID, e.NewNode.ID);
            }
        }
        #endregion
        #endregion
        #region ui element controller
        #region element add
        /// <summary>
        /// Groups an action ID with the IDs of its node and group elements.
        /// </summary>
        public struct ActionTag
        {
            public UInt32 actionID;
            public int nodeElementID;
            public int groupElementID;
        };
        /// <summary>
        /// Prompts for the data a new action of the given type needs, adds the action to the
        /// group's element at nFrame, and places its node on the group's row for that type.
        /// Cancelling any dialog adds nothing. Every action gets a text built from the type prefix,
        /// a detail and an index from Helper, plus the chosen start frame; types without a case
        /// here get only those two values.
        /// </summary>
        private void AddActionToElement(SequenceGroupElement sequenceGroupElement,EnumActionType actionType ,int nFrame)
        {
            KAction actionNew = null;
            try
            {
                ElementTag group = (ElementTag)(sequenceGroupElement.Data);
                string actionTextOrg = Helper.GetActionPrefix(actionType);
                string actionText = actionTextOrg;
                List<KValue> listArg = new List<KValue>();
                switch (actionType)
                {
                    case EnumActionType.EAT_ActorAnimation://动作
                        {
                            // Animation actions take their length from the frame count of the
                            // chosen animation file.
                            string strSelectedFile = String.Empty;
                            if (!ActionDialog.ShowAnimationDialog(group.elementID, out strSelectedFile, false))
                            {
                                return;
                            }
                            float nNewNodeLength = CommandHelper.GetAnimationFrameLength(strSelectedFile);
                            
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strSelectedFile));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, nNewNodeLength));

                            actionText = actionText + "_" + System.IO.Path.GetFileNameWithoutExtension(strSelectedFile);
                        }
                        break;
                    case EnumActionType.EAT_Track:
                    case EnumActionType.EAT_TrackCLK:
                        {
                            UInt32 uElementId = UInt32.MaxValue;
                            // Track actions store the chosen track element's ID, cast to int; if
                            // no element has that ID, the text ends in "_Null".
                            if (!ActionDialog.ShowTrackDialog(out uElementId))
                            {
                                return;
                            }
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Track_DataTrackID, (int)uElementId));
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(uElementId);
                            if (element != null)
                            {
                                actionText = actionText + "_" + element.MovieObject.Text;
                            }
                            else
                            {
                                actionText = actionText + "_Null";
                            }
                        }
                        break;
                    case EnumActionType.EAT_Bind:
                        {
                            // The bind dialog fills in the argument list and the text itself
                            // through ref parameters.
                            if (!ActionDialog.ShowBindDialog(group.elementID, ref listArg, ref actionText))
                            {
                                return;
                            }
                        }
                        break;
                    case EnumActionType.EAT_CameraActive:
                        {
                            // Camera activation asks for a camera in a dialog opened at the mouse
                            // position and gives the action a length of 1.
                            KObjSelectPanel pObjSelPanel = new KObjSelectPanel();
                            pObjSelPanel.EnableSelected(EnumObjectType.MOT_CAMERA, true);
                            pObjSelPanel.InitList();
                            pObjSelPanel.Text = "镜头选择";
                            pObjSelPanel.StartPosition = FormStartPosition.Manual;
                            pObjSelPanel.Location = Control.MousePosition;
                            if (pObjSelPanel.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            int id = (int)pObjSelPanel.SelectElementID;
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_ActiveCameraElementID, id));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, 1.0f));
                        }
                        break;
                    case EnumActionType.EAT_Music:
                        {
                            // Music actions store the file path relative to the editor root and
                            // get a length of 4.
                            OpenFileDialog dialog = new OpenFileDialog();
                            dialog.Filter = "";
                            dialog.Multiselect = false;
                            dialog.InitialDirectory = EditorLayer.SourcesDir;
                            dialog.FileName = "";
                            if (dialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            if (dialog.FileName == "")
                            {
                                return;
                            }
                            actionText = actionText + "_" + FileHelper.GetFileNameNoExt(dialog.FileName);
                            string strFileName = FileHelper.GetRelativePath(EditorLayer.RootDir, dialog.FileName);
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Music_FileName, strFileName));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, 4.0f));
                        }
                        break;
                    case EnumActionType.EAT_DynamicWeather:
                        {
                            actionText = actionText + "_雨雪";
                        }
                        break;
                    case EnumActionType.EAT_SplitAnimation:
                        {
                            // Split body animations need an actor that supports them; otherwise
                            // the user is told and nothing is added.
                            if (!ActionDialog.IsCanSplitAni(group.elementID))
                            {
                                MessageBox.Show("角色不支持上下半身动作！无法添加动作");
                                return;
                            }
                            string strSelectedFile = String.Empty;
                            if (!ActionDialog.ShowAnimationDialog(group.elementID, out strSelectedFile, false))
                            {
                                return;
                            }
                            float nNewNodeLength = CommandHelper.GetAnimationFrameLength(strSelectedFile);

                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strSelectedFile));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, nNewNodeLength));

                            actionText = actionTextOrg + "_" + System.IO.Path.GetFileNameWithoutExtension(strSelectedFile);
                        }
                        break;
                    case EnumActionType.EAT_CameraBind:
                        {
                            if (!ActionDialog.ShowCameraBindDialog(group.elementID, ref listArg, ref actionText))
                            {
                                return;
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Helper appends an index that depends on the element to the text before it is
                // stored.
                actionText = Helper.ActionTextAppendIndex(actionText, group.elementID);
                listArg.Add(new KValue(EnumPropertyType.EPT_TEXT, actionText));
                listArg.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));
                // This panel is passed as the sender, and the node is placed by the next line.
                actionNew = PlotDataManager.Instance.AddAction(group.elementID, actionType, listArg, false, this, true);
                this.AddActionNode(sequenceGroupElement, actionNew);
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::AddActionToElement :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        /// <summary>
        /// Works like the group overload, but for a row chosen in the context menu, so the node
        /// goes onto that exact row through AddActionNodeToSequence. This overload also handles
        /// visibility (length 1), but has no case for the click-track or camera-bind types, which
        /// then get only text and start frame.
        /// </summary>
        private void AddActionToElement(SequenceElement sequenceElement, EnumActionType actionType, int nFrame)
        {
            KAction actionNew = null;
            try
            {
                ElementTag group = (ElementTag)(sequenceElement.SequenceGroupElement.Data);
                List<KValue> listArg = new List<KValue>();
                string actionTextOrg = Helper.GetActionPrefix(actionType);
                string actionText = actionTextOrg;
                switch (actionType)
                {
                    case EnumActionType.EAT_ActorAnimation://动作
                        {
                            string strSelectedFile = String.Empty;
                            if (!ActionDialog.ShowAnimationDialog(group.elementID, out strSelectedFile, false))
                            {
                                return;
                            }
                            float nNewNodeLength = CommandHelper.GetAnimationFrameLength(strSelectedFile);
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strSelectedFile));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, nNewNodeLength));

                            actionText = actionTextOrg + "_" + System.IO.Path.GetFileNameWithoutExtension(strSelectedFile);
                        }
                        break;
                    case EnumActionType.EAT_Track:
                        {
                            UInt32 uElementId = UInt32.MaxValue;
                            if (!ActionDialog.ShowTrackDialog(out uElementId))
                            {
                                return;
                            }
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Track_DataTrackID, (int)uElementId));
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(uElementId);
                            if (element != null)
                            {
                                actionText = actionText + "_" + element.MovieObject.Text;
                            }
                            else
                            {
                                actionText = actionText + "_Null";
                            }
                        }
                        break;
                    case EnumActionType.EAT_Bind:
                        {
                            if (!ActionDialog.ShowBindDialog(group.elementID, ref listArg, ref actionText))
                            {
                                return;
                            }
                        }
                        break;
                    case EnumActionType.EAT_CameraActive:
                        {
                            KObjSelectPanel pObjSelPanel = new KObjSelectPanel();
                            pObjSelPanel.EnableSelected(EnumObjectType.MOT_CAMERA, true);
                            pObjSelPanel.InitList();
                            pObjSelPanel.Text = "镜头选择";
                            pObjSelPanel.StartPosition = FormStartPosition.Manual;
                            pObjSelPanel.Location = Control.MousePosition;
                            if (pObjSelPanel.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            int id = (int)pObjSelPanel.SelectElementID;
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_ActiveCameraElementID, id));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, 1.0f));
                        }
                        break;
                    case EnumActionType.EAT_Music:
                        {
                            OpenFileDialog dialog = new OpenFileDialog();
                            dialog.Filter = "";
                            dialog.Multiselect = false;
                            dialog.InitialDirectory = EditorLayer.SourcesDir;
                            dialog.FileName = "";
                            if (dialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            if (dialog.FileName == "")
                            {
                                return;
                            }
                            actionText = actionTextOrg + "_" + FileHelper.GetFileNameNoExt(dialog.FileName);
                            string strFileName = FileHelper.GetRelativePath(EditorLayer.RootDir,dialog.FileName);
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Music_FileName, strFileName));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, 4.0f));
                        }
                        break;
                    case EnumActionType.EAT_DynamicWeather:
                        {
                            actionText = actionTextOrg + "_雨雪";
                        }
                        break;
                    case EnumActionType.EAT_Visible:
                        {
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, 1.0f));
                        }
                        break;
                    case EnumActionType.EAT_SplitAnimation:
                        {
                            if (!ActionDialog.IsCanSplitAni(group.elementID))
                            {
                                MessageBox.Show("角色不支持上下半身动作！无法添加动作");
                                return;
                            }
                            string strSelectedFile = String.Empty;
                            if (!ActionDialog.ShowAnimationDialog(group.elementID, out strSelectedFile,false))
                            {
                                return;
                            }
                            float nNewNodeLength = CommandHelper.GetAnimationFrameLength(strSelectedFile);
                            listArg.Add(new KValue(EnumPropertyType.EPT_Action_Animation_AniResource, strSelectedFile));
                            listArg.Add(new KValue(EnumPropertyType.EPT_ActionLength, nNewNodeLength));

                            actionText = actionTextOrg + "_" + System.IO.Path.GetFileNameWithoutExtension(strSelectedFile);
                        }
                        break;
                    default:
                        break;
                }
                actionText = Helper.ActionTextAppendIndex(actionText, group.elementID);
                listArg.Add(new KValue(EnumPropertyType.EPT_TEXT, actionText));
                listArg.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));
                actionNew = PlotDataManager.Instance.AddAction(group.elementID, actionType, listArg, false, this, true);
                this.AddActionNodeToSequence(sequenceElement.ID, actionNew);
            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::AddActionToElement :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        #endregion
        #region utils

        /// <summary>
        /// Returns the group's rows of the given type in the group's sorted order, or an empty list
        /// when there are none.
        /// </summary>
        private List<SequenceElement> GetSequenceElement(SequenceGroupElement groupElement, EnumActionType eType)
        {
            List<SequenceElement> returnValue = new List<SequenceElement>();
            List<SequenceElement> listSequenceElement = groupElement.GetSortedSequenceElementGroup();
            foreach (var a_sequence in listSequenceElement)
            {
                if (a_sequence.TypeID == (int)eType)
                {
                    returnValue.Add(a_sequence);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 在帧轴的右键菜单上，添加action
        /// </summary>
        /// <param name="sequenceElement"></param>
        private void SequenceMenuItemClickedAddAction(SequenceElement sequenceElement)
        {

            if (null == sequenceElement)
            {
                return;
            }
            // The row's type decides the action type, and the control's last selected frame
            // decides the start frame.
            EnumActionType eType = (EnumActionType)sequenceElement.TypeID;
            AddActionToElement(sequenceElement, eType, this.AnimationTimeShaft.LastSelectedFrame);
        }
        #endregion
        #endregion
        #region misc
        /// <summary>
        /// Shows only the groups whose object has the given type, and turns the selected-only
        /// filter off.
        /// </summary>
        public void SetSequenceGroupVisable(EnumObjectType objType)
        {
            m_bOnlyShowSelected = false;
            foreach (int sequenceGroup in m_mapElement_Group.Values)
            {
                SequenceGroupElement group = AnimationTimeShaft.GetSequenceGroupElement(sequenceGroup);
                if (group != null)
                {
                    ElementTag tag = (ElementTag)group.Data;
                    
                    bool bTrue = (tag.objectType == objType);
                    group.Visible = bTrue;
                }
            }
        }
        /// <summary>
        /// Shows or hides every group and turns the selected-only filter off.
        /// </summary>
        public void AllSequenceGroupVisable(bool bVisable)
        {
            m_bOnlyShowSelected = false;
            foreach (int sequenceGroup in m_mapElement_Group.Values)
            {
                SequenceGroupElement group = AnimationTimeShaft.GetSequenceGroupElement(sequenceGroup);
                if (group != null)
                {
                    group.Visible = bVisable;
                }
            }
        }
        /// <summary>
        /// Shows only the groups of the selected elements, or with false only the others, and keeps
        /// the filter on so that OnElementsSelected reapplies it. Before any selection has arrived,
        /// every group is hidden for true and shown for false.
        /// </summary>
        public void SeleectedSequenceGroupVisable(bool bVisable)
        {
            m_bOnlyShowSelected = true;
            foreach (int sequenceGroup in m_mapElement_Group.Values)
            {
                SequenceGroupElement group = AnimationTimeShaft.GetSequenceGroupElement(sequenceGroup);
                if (group != null)
                {
                    bool bTrue = false;
                    ElementTag tag = (ElementTag)group.Data;
                    if (m_listSelectedElements != null)
                    {
                        bTrue = m_listSelectedElements.Contains(tag.elementID);
                    }
                    if (!bVisable)
                    {
                        bTrue = !bTrue; 
                    }
                    group.Visible = bTrue;
                }
            }
        }
        /// <summary>
        /// Grows the control's MaxFrame to the frame plus 5 whenever a node ends past it, and never
        /// shrinks it. For example, starting from the designer's -1, a node ending at 80 sets 85, a
        /// later one ending at 83 leaves 85, and one ending at 90 sets 95.
        /// </summary>
        private void SetAnimationTimeShaftMaxFrmae(int nFrame)
        {
            if (nFrame > this.AnimationTimeShaft.MaxFrame)
            {
                this.AnimationTimeShaft.MaxFrame = nFrame + 5;
            }
        }

        /// <summary>
        /// Builds the ActionParam for a script action from a Lua file. Its text is the script
        /// prefix, the script's name without extension and an index, and its start is nFrame, or
        /// the current frame when nFrame is negative.
        /// </summary>
        private ActionParam LoadScript( UInt32 elementId, String strFileName, int nFrame)
        {
            if (nFrame < 0)
            {
                nFrame = PlotDataManager.Instance.TimeShaft;
            }
            KScript script = new KScript();
            script.AttchLuaFile(strFileName);
            string nameText = Helper.GetActionPrefix(EnumActionType.EAT_Script);
            nameText = nameText + "_" + System.IO.Path.GetFileNameWithoutExtension(script.Name);
            nameText = Helper.ActionTextAppendIndex(nameText, elementId);
            List<KValue> listArgs = new List<KValue>();
            listArgs.Add(new KValue(EnumPropertyType.EPT_TEXT, nameText));
            listArgs.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));
            listArgs.Add(new KValue(EnumPropertyType.EPT_Action_Script_Param, script));

            ActionParam param = new ActionParam(elementId, UInt32.MaxValue, EnumActionType.EAT_Script, false, listArgs);
            return param;
        }
        /// <summary>
        /// Builds the ActionParam for a key track read from the file. The track's MaxFrame becomes
        /// the length, and a clone of its transform timeline, not the loader's own object, holds
        /// the keys.
        /// </summary>
        private ActionParam LoadTrackBy3DMaxData(UInt32 elementId, String strFileName, int nFrame)
        {
            if (nFrame < 0)
            {
                nFrame = PlotDataManager.Instance.TimeShaft;
            }
            KMaxKeyTrack maxTrack = new KMaxKeyTrack();
            maxTrack.LoadData(strFileName, nFrame);
            string nameText = Helper.GetActionPrefix(EnumActionType.EAT_KeyTrack);
            nameText = Helper.ActionTextAppendIndex(nameText, elementId);
            List<KValue> listArgs = new List<KValue>();
            listArgs.Add(new KValue(EnumPropertyType.EPT_TEXT, nameText));
            listArgs.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));
            listArgs.Add(new KValue(EnumPropertyType.EPT_ActionLength, (float)maxTrack.MaxFrame));
            listArgs.Add(new KValue(EnumPropertyType.EPT_Action_Track_TransTimeLine, maxTrack.timeLineTrans.Clone()));

            ActionParam param = new ActionParam(elementId, UInt32.MaxValue, EnumActionType.EAT_KeyTrack, false, listArgs);
            return param;
        }

        #region key frame
        /// <summary>
        /// 选中node，在当前时间设置关键帧
        /// </summary>
        /// <param name="nodeElement"></param>
        /// <returns></returns>
        public bool SetFrameKey(NodeElement nodeElement)
        {
            // Sets a key at the cursor frame through the keyer and adds the marker only if that
            // succeeds. A null node, or a call during a marker redraw, returns false.
            bool bResult = false;
            if (null == nodeElement || m_bDisableActionFrameKeyer)
            {
                return false;
            }
            UInt32 uActionID = (UInt32)nodeElement.Data;
            KAction action = PlotDataManager.Instance.PlotData.GetAction(uActionID);
            bResult = this.m_ActionFrameKeyer.SetFrameKey(action, this.AnimationTimeShaft.TimeShaftFrame);
            if (bResult)
            {
                nodeElement.AddFrameControler(this.AnimationTimeShaft.TimeShaftFrame);
            }
            return bResult;
        }
        /// <summary>
        /// 移动关键帧
        /// </summary>
        /// <param name="nodeElement"></param>
        /// <param name="mapOffsetFrame"></param>
        /// <param name="bEnableHistory"></param>
        /// <returns></returns>
        private bool _MoveFrameKey(NodeElement nodeElement, Dictionary<int, List<int>> mapOffsetFrame, bool bEnableHistory)
        {
            // Moves keys through the keyer. mapOffsetFrame maps each offset to the old frames
            // moved by it, as built in OnAfterFrameControlerMoved.
            bool bResult = false;
            if (null == nodeElement || m_bDisableActionFrameKeyer)
            {
                return false;
            }
            UInt32 uActionID = (UInt32)nodeElement.Data;
            KAction action = PlotDataManager.Instance.PlotData.GetAction(uActionID);
            bResult = this.m_ActionFrameKeyer.MoveFrameKey(action, mapOffsetFrame, bEnableHistory);
            return bResult;
        }
        /// <summary>
        /// 删除关键帧
        /// </summary>
        /// <param name="nodeElement"></param>
        /// <param name="listFrame"></param>
        /// <param name="bEnableHistory"></param>
        /// <returns></returns>
        private bool _RemoveFrameKey(NodeElement nodeElement, List<int> listFrame, bool bEnableHistory)
        {
            // Deletes the keys at the given frames through the keyer; returns false for a null
            // node or during a marker redraw.
            bool bResult = false;
            if (null == nodeElement || m_bDisableActionFrameKeyer)
            {
                return false;
            }
            UInt32 uActionID = (UInt32)nodeElement.Data;
            KAction action = PlotDataManager.Instance.PlotData.GetAction(uActionID);
            bResult = this.m_ActionFrameKeyer.RemoveFrameKey(action, listFrame, bEnableHistory);
            return bResult;
        }
        /// <summary>
        /// Draws one marker per distinct key frame across all the action's timelines, shifted by
        /// the action's start frame. For example, start 50 with one timeline keyed at 0 and 10 and
        /// another at 10 and 20 gives markers at 50, 60 and 70; the shared 10 produces a single
        /// marker.
        /// </summary>
        private void _AddControlerToNode(NodeElement nodeElement, KAction action)
        {
            try
            {
                int nStartFrame = action.StartFrame;
                Dictionary<EnumPropertyType, KTimeLineBase> listTimeLine = action.GetTimeLines();
                List<int> listFrame = new List<int>();
                foreach (KTimeLineBase a_timeLine in listTimeLine.Values)
                {
                    List<int> listFrameInTimeLine = a_timeLine.GetAllKeyFrame();
                    foreach (int b_frame in listFrameInTimeLine)
                    {
                        if (!listFrame.Contains(b_frame))
                        {
                            listFrame.Add(b_frame);
                        }
                    }
                }
                foreach (int n_frameInAction in listFrame)
                {
                    nodeElement.AddFrameControler(nStartFrame + n_frameInAction);
                }

            }
            catch (System.Exception ex)
            {
                string strHint = "AnimationTimeShaftPanel::AddControlerToNode :" + ex.Message;
                MessageBox.Show(strHint);
            }
        }
        #endregion
        /// <summary>
        /// Returns the element's first ActionGroup action, or null for a null element or when it
        /// has none.
        /// </summary>
        private KAction GetActionGroup(KElement _Element)
        {
            if (_Element == null)
            {
                return null;
            }
            KAction[] listAction = _Element.Actions;
            foreach (var action in listAction)
            {
                if (action.Type == EnumActionType.EAT_ActionGroup)
                {
                    return action;
                }
            }
            return null;
        }
        /// <summary>
        /// Adds up ActionGroup start frames up the parent chain: the action's own start, plus, when
        /// its element has a parent with an ActionGroup, that group's world start computed the same
        /// way. A parent without an ActionGroup ends the climb.
        /// </summary>
        private int GetStartFrameInWorldTime(KAction Action)
        {
            int nStartFrameInWorldTime = (int)Action[EnumPropertyType.EPT_ActionStartFrame];
            KElement ThisElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(Action.ObjectID);
            // UInt32.MaxValue marks an element that has no parent.
            if (ThisElement.ParentID != uint.MaxValue)
            {
                //如果有父节点，抓出父节点的ActionGroup，叠加父节点的动作分组的偏移值
                KElement ParentElement = PlotDataManager.Instance.PlotData.GetElement(ThisElement.ParentID);
                KAction[] actions = ParentElement.Actions;
                KAction currentAction = null;
                foreach (var tmp in actions)
                {
                    if (tmp.Type == EnumActionType.EAT_ActionGroup)
                    {
                        currentAction = tmp;
                        break;
                    }
                }
                if (currentAction == null)
                    return nStartFrameInWorldTime;
                else
                    return GetStartFrameInWorldTime(currentAction) + nStartFrameInWorldTime;
            }
            return nStartFrameInWorldTime;
        }
        /// <summary>
        /// Moves the cursor to the nearest visible marker before it on the first selected node. The
        /// markers are sorted from late to early, so the first one below the cursor wins. For
        /// example, markers at 10, 30 and 50 with the cursor at 40 go to 30; a cursor at or before
        /// 10 stays where it is. With no node selected, a message is shown instead.
        /// </summary>
        public void GotoPreviousKeyFrame()
        {
            ///遍历当前选中的node

            List<NodeElement> selectedElements = this.AnimationTimeShaft.GetSelectedNodeElementGroup();
            int nFrame = this.AnimationTimeShaft.TimeShaftFrame;
            if (selectedElements.Count > 0)
            {
                NodeElement node = selectedElements[0];
                if (null != node)
                {
                    List<FrameControler> listSort = node.GetAllVisibleFrameControler();
                    if (listSort.Count > 0)
                    {
                        listSort.Sort((FrameControler a, FrameControler b) =>
                        {
                            return b.CurrentFrame - a.CurrentFrame;
                        });
                        for (int i = 0; i < listSort.Count; i++)
                        {
                            FrameControler frame = listSort[i];
                            if (frame.CurrentFrame < nFrame)
                            {
                                PlotDataManager.Instance.ChangeTimeShaft(null, frame.CurrentFrame, true);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("没有选中滑块！");
            }
        }

        /// <summary>
        /// The mirror of GotoPreviousKeyFrame: markers are sorted from early to late and the first
        /// one after the cursor wins, so a cursor at 40 goes to 50. At or past the last marker the
        /// cursor does not move.
        /// </summary>
        public void GotoNextKeyFrame()
        {
            ///遍历当前选中的node

            List<NodeElement> selectedElements = this.AnimationTimeShaft.GetSelectedNodeElementGroup();
            int nFrame = this.AnimationTimeShaft.TimeShaftFrame;
            if (selectedElements.Count > 0)
            {
                NodeElement node = selectedElements[0];
                if (null != node)
                {
                    List<FrameControler> listSort = node.GetAllVisibleFrameControler();
                    if (listSort.Count > 0)
                    {
                        listSort.Sort((FrameControler a, FrameControler b) =>
                        {
                            return a.CurrentFrame - b.CurrentFrame;
                        });
                        for (int i = 0; i < listSort.Count; i++)
                        {
                            FrameControler frame = listSort[i];
                            if (frame.CurrentFrame > nFrame)
                            {
                                PlotDataManager.Instance.ChangeTimeShaft(null, frame.CurrentFrame, true);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("没有选中滑块！");
            }
        }
        #endregion

        #region private functions


        #region 一些事件
        /// <summary>
        /// The panel counts as the editor's focused form while the mouse is over it; leaving the
        /// control clears that again.
        /// </summary>
        void AnimationTimeShaftPanel_MouseEnter(object sender, EventArgs e)
        {
            EditorLayer.CurFocusFrm = this;
        }

        private void aniTimeShaftControl_MouseLeave(object sender, EventArgs e)
        {
            EditorLayer.CurFocusFrm = null;
        }

        void AnimationTimeShaftPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            EditorLayer.CurFocusFrm = this;
        }
        #endregion
        #endregion
        #endregion
    }
}
