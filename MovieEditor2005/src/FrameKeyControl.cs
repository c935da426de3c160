/*
 * Shows the keyframe curves of one plot action in a curve-editing control and keeps the curves,
 * the model timelines and the engine in step. Binding an action builds a row tree: one root row, a
 * row for each top-level timeline, nested timelines below it, and one leaf curve for each frame
 * timeline, with each KFrameKey turned into a controller. Control events copy controller state
 * back into the keys and sample FrameData again. User gestures then send clones of the affected
 * top-level timelines to PlotDataManager inside one history group. Plot events arrive through
 * UpdateView, and value changes only raise a flag that timer1_Tick turns into a full
 * clear-and-refill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using System.Drawing;
using MovieEditor2005.TimeLine;
using CurveDataEditControlLib.Elements;
using CurveDataEditControlLib.Utils;
using CurveDataEditWinFormControlLib;
using CurveDataEditControlLib.Events;
using System.Windows.Forms.Integration;
using KMovieEngineInteroperation;
using MovieEditor2005.History;
using MovieEditor2005.Environment;
using MovieEditor2005.Property;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace MovieEditor2005
{
    public partial class FrameKeyControl : System.Windows.Forms.Form, IView
    {
        #region define

        /// <summary>
        /// Holds the action that is currently shown: its IDs, frame range and timelines by property
        /// type. uint.MaxValue in either ID means nothing is bound.
        /// </summary>
        public class KLineEditData
        {
            /// <summary>
            /// Set once by the constructor to the owning form. Init creates the single instance and
            /// passes the form itself.
            /// </summary>
            private FrameKeyControl m_Parent;

            /// <summary>
            /// BindData copies this from the action's IsPreView and Clear resets it to false. It
            /// describes the bound action, not the state of the panel.
            /// </summary>
            bool m_bIsPreView;

            /// <summary>
            /// Absolute first frame of the bound action. Model keys are stored relative to it, so
            /// every conversion between curve frames and KFrameKey frames adds or subtracts this
            /// value: AddLeaf adds it, and the key handlers subtract it.
            /// </summary>
            int m_nStartFrame;

            /// <summary>
            /// Absolute last frame, inclusive. With m_nStartFrame it bounds manual keying in
            /// OnAddKeyFrame and the range over which every handler samples FrameData.
            /// </summary>
            int m_nEndFrame;

            /// <summary>
            /// Starts at the uint.MaxValue sentinel. Clear keeps it, so an element attached without
            /// a preview action still leaves its object ID here for SyncCamera and for the
            /// ObjectRemoved check in UpdateView.
            /// </summary>
            uint m_nObjectId = uint.MaxValue;

            /// <summary>
            /// Only BindData stores a real ID here and Clear puts the sentinel back. Engine pushes,
            /// manual preview and most live value lookups in GetKeyValue find the action through
            /// this ID.
            /// </summary>
            uint m_nActionId = uint.MaxValue; //同时记录了动作信息

            /// <summary>
            /// FillLine uses this as the display name of the root row.
            /// </summary>
            string m_ActionText = string.Empty;

            /// <summary>
            /// BindData copies this and Clear resets it to the illegal type. The shown code reads
            /// it only through ActionType.
            /// </summary>
            EnumActionType m_eActionType = EnumActionType.EAT_IllEgalActionType;

            /// <summary>
            /// Top-level timelines keyed by the property they animate. FillLine adds one row
            /// subtree per value. GetKeyValue and UpdateLineDataToEngine both rely on each
            /// top-level timeline's Tag holding this same property type.
            /// </summary>
            Dictionary<EnumPropertyType, KTimeLineBase> m_mapTimeLine = new Dictionary<EnumPropertyType, KTimeLineBase>();

            public KLineEditData(FrameKeyControl parent)
            {
                m_Parent = parent;
            }

            /// <summary>
            /// The setter lets AttachElement record an element's object without binding any action,
            /// and lets BindData replace it with the action's own object.
            /// </summary>
            public uint ObjectId
            {
                get
                {
                    return m_nObjectId;
                }
                set
                {
                    m_nObjectId = value;
                }
            }

            /// <summary>
            /// No setter, so outside code cannot fake a binding. Only BindData and Clear change the
            /// field behind it.
            /// </summary>
            public uint ActionId
            {
                get
                {
                    return m_nActionId;
                }
            }

            public string ActionText
            {
                get
                {
                    return m_ActionText;
                }
            }

            /// <summary>
            /// The setter lets OnValueChanged follow a moved action without a full BindData. The
            /// curves only catch up when timer1_Tick rebuilds them.
            /// </summary>
            public int StartFrame
            {
                get
                {
                    return m_nStartFrame;
                }
                set
                {
                    m_nStartFrame = value;
                }
            }


            /// <summary>
            /// OnValueChanged writes this together with StartFrame when the bound action's start or
            /// length changes, so the next notification compares against the new range.
            /// </summary>
            public int EndFrame
            {
                get
                {
                    return m_nEndFrame;
                }
                set
                {
                    m_nEndFrame = value;
                }
            }


            public EnumActionType ActionType
            {
                get
                {
                    return m_eActionType;
                }
            }

            public bool IsPreView
            {
                get
                {
                    return m_bIsPreView;
                }
            } 

            /// <summary>
            /// Returns the dictionary held now, not a copy, so callers that change it change the
            /// binding's map.
            /// </summary>
            public Dictionary<EnumPropertyType, KTimeLineBase> MapTimeLine
            {
                get
                {
                    return m_mapTimeLine;
                }
            }


            /// <summary>
            /// A missing action ID, a missing object ID or an empty timeline map make the data
            /// invalid. With bCheckCanKey, the action is looked up again and a missing action
            /// returns false.
            /// </summary>
            public bool IsVaild(bool bCheckCanKey)
            {
                // Starts as valid and is lowered by the sentinel and empty-map checks below.
                bool bValid = true;

                if (ActionId == uint.MaxValue || ObjectId == uint.MaxValue || MapTimeLine.Count == 0)
                {
                    bValid = false;
                }

                if (bCheckCanKey)
                {
                    // The action is fetched again from the plot data instead of being trusted from
                    // the binding, so an action deleted since BindData gives false here.
                    KAction act = PlotDataManager.Instance.PlotData.GetAction(ActionId);
                    if (act == null)
                        return false;

                    // In this branch the value returned is the action's own answer on whether it
                    // accepts keys.
                    bValid = act.IsCanFrameKey();
                }

                return bValid;
            }

            /// <summary>
            /// The range is inclusive at both ends. With 100 to 160, frame 160 is accepted and 161
            /// is rejected.
            /// </summary>
            public bool IsVaildRange(int nFrame)
            {
                bool bRet = m_nStartFrame <= nFrame && nFrame <= m_nEndFrame;

                return bRet;
            }

            /// <summary>
            /// ObjectId and the frame range are kept. AttachElement relies on this by setting
            /// ObjectId itself, and the range is replaced on the next BindData.
            /// </summary>
            public void Clear()
            {
                // Every action-related field goes back to the sentinel its initialiser uses, so
                // IsVaild(false) reports false until the next BindData.
                m_ActionText = string.Empty;
                m_nActionId = uint.MaxValue;
                m_bIsPreView = false;
                m_eActionType = EnumActionType.EAT_IllEgalActionType;
                MapTimeLine.Clear();
            }

            /// <summary>
            /// A null action leaves the current binding unchanged. The timeline map is replaced
            /// with whatever the action returns, so edits to it go to that object.
            /// </summary>
            public void BindData(KAction action)
            {
                if (action == null)
                    return;

                m_bIsPreView = action.IsPreView;
                // The object ID now comes from the action and replaces whatever AttachElement set,
                // so after binding ObjectId and ActionId describe the same action and object.
                ObjectId = action.ObjectID;
                m_nActionId = action.ID;
                m_ActionText = action.Text;
                m_eActionType = action.Type;
                // Both ends are absolute plot frames. AddLeaf adds m_nStartFrame to each stored
                // key frame to place the key on the curve, and the handlers subtract it on the way
                // back.
                m_nStartFrame = action.StartFrame;
                m_nEndFrame = action.EndFrame;
                m_mapTimeLine = action.GetTimeLines();


            }

            /// <summary>
            /// Returns the largest frame over all timelines, or -1 when the map is null or empty.
            /// </summary>
            public int ComputeMaxFrame(Dictionary<EnumPropertyType, KTimeLineBase> mapTimeLine)
            {
                // -1 lies below any real frame, so the first timeline's maximum replaces it. With
                // two timelines whose maxima are 20 and 45, the result is 45.
                int nRet = -1;

                if (mapTimeLine == null)
                    return nRet;

                foreach (KTimeLineBase _timeLine in mapTimeLine.Values)
                {
                    // Each timeline reports its own largest frame. The loop keeps the greatest,
                    // and an empty map leaves -1.
                    int nMaxFrame = _timeLine.GetMaxFrame();

                    if (nMaxFrame > nRet)
                        nRet = nMaxFrame;
                }
                return nRet;
            }
        }

        /// <summary>
        /// Kinds of rows in the curve tree: Root is the action row, Base is a top-level timeline
        /// (no parent), Sub is a nested timeline, and Normal is a leaf curve that holds keys.
        /// </summary>
        private enum LineType
        {
            /// <summary>
            /// Only FillLine makes this row, once per bound action. It holds no timeline, and
            /// GetBaseLines expands it into all its children.
            /// </summary>
            Root,
            /// <summary>
            /// AddLine makes this row for a timeline whose Parent is null. These are the only
            /// timelines that UpdateLineDataToEngine sends.
            /// </summary>
            Base,
            /// <summary>
            /// AddLine makes this row for a nested timeline. Edits below it reach the engine
            /// through the Base row above it.
            /// </summary>
            Sub,
            /// <summary>
            /// AddLeaf makes this row. Only these rows carry controllers and KFrameKeys, and
            /// GetKeyValue returns 0 for any other kind.
            /// </summary>
            Normal
        }

        /// <summary>
        /// Data is null for Root, the KTimeLineBase for Base and Sub, and the KFrameTimeLine for
        /// Normal. The handlers cast it on that basis.
        /// </summary>
        private class LineTag
        {
            /// <summary>
            /// Decides how Data is cast, and how GetBaseLines and GetParentLine treat the row.
            /// </summary>
            public LineType Type;
            /// <summary>
            /// Declared as object because its kind depends on Type. The handlers cast it directly,
            /// so a wrong pairing throws at the cast.
            /// </summary>
            public object Data;
        }

        #endregion

        #region member

        /// <summary>
        /// Init creates this and nothing replaces it. ClearData and BindData reset and refill this
        /// one instance.
        /// </summary>
        private KLineEditData m_EditData;

        /// <summary>
        /// OnValueChanged raises this flag. timer1_Tick rebuilds the tree and then lowers it, so
        /// several notifications between ticks cost one rebuild.
        /// </summary>
        bool m_RefreshCurveControl;

        /// <summary>
        /// Read from the edit control once, during Init.
        /// </summary>
        System.Windows.Media.Color m_TimeShaftControlBackColor;

        /// <summary>
        /// True only while ClearCurveDataEditLine runs. AfterLineControlerRemoved checks it to tell
        /// a visual clear from a user removal.
        /// </summary>
        bool m_bClearLines;

        /// <summary>
        /// The row the control last reported as current. It is null until the first
        /// AfterCurrentLineChanged. Manual keying, and every engine push after a gesture, start
        /// from this row.
        /// </summary>
        Line m_CurrentLine;

        /// <summary>
        /// IsShow reports this flag, and FormClosing sets it to false.
        /// </summary>
        bool m_bShown;
        #endregion

        /// <summary>
        /// The curve control that holds every row and controller. All tree building, keying and
        /// sampling go through it.
        /// </summary>
        public CurveDataEditWinFormControlLib.CurveDataEditWinFormControl CurveDataEdit
        {
            get
            {
                return this.curveDataEditWinFormControl1;
            }
        }

        /// <summary>
        /// The companion control whose buttons raise the add-key, play and stop events handled
        /// below.
        /// </summary>
        public CurveDataManageWinFormControlLib.CurveDataManageWinFormControl CurveDataManage
        {
            get
            {
                return this.curveDataManageWinFormControl1;
            }
        }

        /// <summary>
        /// Cursor frame in the control's absolute numbering, the same numbering as StartFrame and
        /// EndFrame.
        /// </summary>
        public int TimeShaftFrame
        {
            get
            {
                return this.curveDataEditWinFormControl1.TimeShaftCursorFrame;
            }
        }

        public bool IsShow
        {
            get
            {
                return m_bShown;
            }
        }

        /// <summary>
        /// Registering with the plot manager makes UpdateView receive editor events. FormClosing
        /// undoes this.
        /// </summary>
        public FrameKeyControl()
        {
            // Init reads designer-created controls, so they must exist first.
            InitializeComponent();
            // Init creates m_EditData, which every handler and UpdateView read. It therefore runs
            // before the handlers are wired and before the view is registered.
            Init();
            BindEvent();

            PlotDataManager.Instance.AddView(this);
        }

        /// <summary>
        /// Exceptions are shown in a message box so that they do not reach the plot manager's
        /// notification loop.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            try
            {
                // Changes this panel makes itself (ChangeActionValue, ChangeTimeShaft) are sent
                // with this as the sender. Skipping them stops the panel from rebuilding its own
                // curves while they are being edited.
                if (pSender != this)
                {
                    switch (e.EventId)
                    {
                        // A selected action replaces the curves shown unless it is already bound.
                        // A Param1 that is not a KAction is ignored.
                        case ViewEventId.ActionSelected:
                            if (e.Param1 is KAction)
                            {
                                KAction actionSelected = e.Param1 as KAction;
                                AttachAction(actionSelected);
                            }
                            break;

                        case ViewEventId.ActionRemoved:
                            if (e.Param1 is KAction)
                            {
                                KAction actionRemoved = e.Param1 as KAction;
                                // Only the removal of the action or object that is shown clears
                                // the panel.
                                if (m_EditData.ActionId == actionRemoved.ID)
                                    ClearData();
                            }
                            break;

                        case ViewEventId.ObjectRemoved:
                            if (e.Param1 is KElement)
                            {
                                KElement elementRemoved = e.Param1 as KElement;
                                // MovieObject is read without a null check, so the event must
                                // carry an element that still has its object.
                                if (m_EditData.ObjectId == elementRemoved.MovieObject.ID)
                                    ClearData();
                            }
                            break;

                        case ViewEventId.ValueChanged:

                            // Value changes never rebuild here. They only decide whether
                            // timer1_Tick should rebuild.
                            OnValueChanged(e);
                            break;

                        case ViewEventId.ChangeTimeShaft:

                            // Cursor moves from other views only move this panel's cursor. The
                            // curves and keys stay as they are.
                            OnChangeTimeShaft(e);
                            break;

                        case ViewEventId.FaceLiftTimeLineActivationChanged:
                            // An activation change alters which face-lift timelines the action
                            // exposes, so the tree is rebuilt at once rather than on the next
                            // tick.
                            OnFaceLiftTimeLineActivationChanged(e);
                            break;
                        case ViewEventId.FaceLiftTimeLineSelected:
                            // A selection only moves the current row to the row whose name
                            // matches. Nothing is rebuilt.
                            OnFaceLiftTimeLineSelected(e);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // ToString includes the stack trace, while OnValueChanged and ForceSetKey show
                // only Message.
                string strMsg = "FrameKeyControl::UpdateView :" + ex.ToString();
                System.Windows.Forms.MessageBox.Show(strMsg);
            }
        }

        private void OnChangeTimeShaft(PlotEventArg e)
        {
            // Param1 must be a boxed int, or the cast throws into UpdateView's message box. The
            // frame is used in the cursor's own numbering, the same numbering this panel sends out
            // from AfterTimeShaftCursorMoved.
            CurveDataEdit.UpdateCurrentFrame((int)e.Param1, false);
        }

        void OnValueChanged(PlotEventArg e)
        {
            try
            {
                // A notification without a KBaseClass source and a ValueChangedParam is dropped
                // without effect.
                if (e.Param1 is KBaseClass && e.Param2 is ValueChangedParam)
                {
                    ValueChangedParam param = e.Param2 as ValueChangedParam;

                    switch (param.propertyType)
                    {
                        // A text change leaves the curves alone, so the root row keeps its old
                        // name until the next rebuild.
                        case EnumPropertyType.EPT_TEXT:
                            break;
                        case EnumPropertyType.EPT_ActionStartFrame:
                        case EnumPropertyType.EPT_ActionLength:
                            if (e.Param1 is KAction)
                            {
                                KAction action = e.Param1 as KAction;
                                // The rebuild is only scheduled when the bound action's frame
                                // range really changed. Another action, or an unchanged range,
                                // leaves the curves alone.
                                if (action != null && m_EditData.ActionId == action.ID && (m_EditData.StartFrame != action.StartFrame || m_EditData.EndFrame != action.EndFrame))
                                {
                                    // The new range is stored at once, so a repeated notification
                                    // with the same range finds nothing changed. timer1_Tick then
                                    // refills the curves from the action, and the keys are placed
                                    // against the new start.
                                    m_EditData.StartFrame = action.StartFrame;
                                    m_EditData.EndFrame = action.EndFrame;

                                    // Only a flag is raised, so several range and timeline
                                    // notifications within one tick cause one clear-and-refill.
                                    m_RefreshCurveControl = true;
                                }
                            }
                            break;
                        default:
                            {
                                // Any other property only triggers a rebuild when the new value is
                                // a timeline. Scalar edits do not touch the curves.
                                if (!m_RefreshCurveControl && param.newValue is KTimeLineBase)
                                {
                                    m_RefreshCurveControl = true;
                                }
                            }
                            break;

                    }
                }
            }
            catch (System.Exception ex)
            {
                string strMsg = "FrameKeyForm::OnValueChanged :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(strMsg);
            }

        }

        private void Init()
        {
            // The edit data keeps a reference back to this form.
            m_EditData = new KLineEditData(this);

            // The manage control receives the edit control, so its key and playback buttons act on
            // these curves.
            this.curveDataManageWinFormControl1.Init(this.CurveDataEdit);

            m_TimeShaftControlBackColor = CurveDataEdit.TimeShaftControlBackColor;
        }

        /// <summary>
        /// Controller-level events (After*) keep each KFrameKey in step with what is on screen. The
        /// AfterUser* events fire on user gestures and push the changed timelines to the engine as
        /// one undo step.
        /// </summary>
        private void BindEvent()
        {
            // A handle drag both updates the key and pushes to the engine. See
            // AfterCurveAdjustorMoved.
            CurveDataEdit.AfterCurveAdjustorMoved += new EventHandler<CurveDataEditControlLib.Events.CurveAdjustorEventArgs>(AfterCurveAdjustorMoved);
            // Controller moves and line-type changes only refresh the KFrameKey and FrameData
            // here. The engine push comes from the AfterUser* events wired below.
            CurveDataEdit.AfterLineControlerMoved += new EventHandler<CurveDataEditControlLib.Events.LineControlerEventArgs>(AfterLineControlerMoved);
            // A controller created inside the control gets a new KFrameKey, and a removed one
            // loses its key unless a clear is in progress.
            CurveDataEdit.AfterLineControlerAdded += new EventHandler<CurveDataEditControlLib.Events.LineControlerEventArgs>(AfterLineControlerAdded);
            CurveDataEdit.AfterLineControlerRemoved += new EventHandler<CurveDataEditControlLib.Events.LineControlerEventArgs>(AfterLineControlerRemoved);
            CurveDataEdit.AfterLineControlerLineTypeChanged += new EventHandler<CurveDataEditControlLib.Events.LineControlerEventArgs>(AfterLineControlerLineTypeChanged);
            // Tracks the current row that keying and engine pushes start from.
            CurveDataEdit.AfterCurrentLineChanged += new EventHandler<CurveDataEditControlLib.Events.LineEventArgs>(AfterCurrentLineChanged);
            // Cursor moves are passed on to the other views through PlotDataManager.
            CurveDataEdit.AfterTimeShaftCursorMoved += new EventHandler(AfterTimeShaftCursorMoved);
            // Manual keying at the cursor, preview playback and stop come from the manage
            // control's buttons.
            this.curveDataManageWinFormControl1.OnAddKeyFrame += new EventHandler(OnAddKeyFrame);
            this.curveDataManageWinFormControl1.OnBeginAnimation += new EventHandler(OnBeginAnimation);
            this.curveDataManageWinFormControl1.OnStopAnimation += new EventHandler(OnStopAnimation);

            // User adds, removes and line-type changes share one handler. User moves have their
            // own handler, which does the same work.
            CurveDataEdit.AfterUserAddLineControler += AfterUserOperated;
            CurveDataEdit.AfterUserRemoveLineControler += AfterUserOperated;
            CurveDataEdit.AfterUserMoveLineControler += AfterUserMoveLineControler;
            CurveDataEdit.AfterUserUpdateLineType += AfterUserOperated;
        }



        /// <summary>
        /// The key is updated first so that the engine push below sends the new handle positions.
        /// </summary>
        void AfterCurveAdjustorMoved(object sender, CurveDataEditControlLib.Events.CurveAdjustorEventArgs e)
        {
            OnChangeFrameKey(e.CurrentCurveAdjustor.LineControler);
            // AfterUserOperated opens and closes its own history group around the push, so the
            // drag becomes one undo step.
            AfterUserOperated(sender,e);
        }

        void AfterUserMoveLineControler(object sender, System.EventArgs e)
        {
            // All engine updates for one user gesture go into one history group, so a single undo
            // reverts every affected timeline. EndGroup sits after the catch so the group is
            // closed even when an update throws.
            KHistoryManager.Instance.BeginGroup("改值");

            try
            {
                // A null current line leaves this list empty, so only SyncCamera runs inside the
                // group.
                List<KTimeLineBase> LineBaseGroup = new List<KTimeLineBase>();
                GetBaseLines(m_CurrentLine, ref LineBaseGroup);

                foreach (KTimeLineBase timeLine in LineBaseGroup)
                {
                    // Each top-level timeline becomes its own ChangeActionValue call, all under
                    // the one group opened above.
                    UpdateLineDataToEngine(timeLine);
                }

                // Camera actions also re-seek the plot so the viewport shows the edited pose.
                this.SyncCamera();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("FrameKeyControl::AfterUserMoveLineControler" + ex.Message, "错误", MessageBoxButtons.OK);
            }
            KHistoryManager.Instance.EndGroup();
        }

        /// <summary>
        /// The same steps as AfterUserMoveLineControler: open a group, push every top-level
        /// timeline that owns the current line, seek for cameras, then close the group after the
        /// catch.
        /// </summary>
        void AfterUserOperated(object sender, System.EventArgs e)
        {
            KHistoryManager.Instance.BeginGroup("改值");

            try
            {
                List<KTimeLineBase> LineBaseGroup = new List<KTimeLineBase>();
                // The owning timelines are found from the current row, not from the controller
                // that raised the event.
                GetBaseLines(m_CurrentLine, ref LineBaseGroup);

                foreach (KTimeLineBase timeLine in LineBaseGroup)
                {
                    UpdateLineDataToEngine(timeLine);
                }

                // The camera seek runs inside the group, after the timelines have been sent.
                SyncCamera();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("FrameKeyControl::AfterUserOperated" + ex.Message, "错误", MessageBoxButtons.OK);
            }
            KHistoryManager.Instance.EndGroup();
        }

        /// <summary>
        /// Returns a tangent handle position with X relative to its key's own logical X; Y is left
        /// unchanged. With the key drawn at X 260 and its left handle at X 240, the stored X is
        /// -20. AddLeaf adds the key's X back when it rebuilds the curve, so handles follow the key
        /// when the view is rescaled or the action start moves.
        /// </summary>
        System.Windows.Point ConverToRelative(int nFrame, System.Windows.Point logicalPos)
        {
            // Logical X of the key's own frame, the origin that handle offsets are measured from.
            double nHoldPosX = CurveDataEdit.Frame2LogicalX(nFrame);
            System.Windows.Point pos = logicalPos;
            pos.X = pos.X - nHoldPosX;
            return pos;
        }

        void AfterLineControlerAdded(object sender, CurveDataEditControlLib.Events.LineControlerEventArgs e)
        {

            // A controller added inside the control gets a new KFrameKey that mirrors its state,
            // and the key is attached to the leaf's frame timeline. The parent line must be a
            // Normal line.
            KFrameKey frameKey = new KFrameKey();
            // The key takes the controller's ID, which ties the model key to its controller.
            frameKey.ID = e.CurrentLineControler.ID;
            // The model stores key frames relative to the action's start, while the curve control
            // works in absolute frames. With StartFrame 100 and a controller dropped at frame 130,
            // the key is stored as frame 30.
            frameKey.Frame = e.CurrentLineControler.Frame - this.m_EditData.StartFrame;
            // Y is the curve value itself, stored without conversion.
            frameKey.Y = e.CurrentLineControler.Y;
            // Handles are converted with the controller's absolute frame, not with the relative
            // Frame stored above, because Frame2LogicalX works in the control's absolute
            // numbering.
            frameKey.ControlPoint1 = ConverToRelative(e.CurrentLineControler.Frame, e.CurrentLineControler.LeftCurveAdjustor.LogicalPosition); 
            frameKey.ControlPoint2 = ConverToRelative(e.CurrentLineControler.Frame, e.CurrentLineControler.RightCurveAdjustor.LogicalPosition);
            frameKey.lineType = e.CurrentLineControler.LineType;
            // The controller keeps its key in Data so that later moves, type changes and removals
            // can find it.
            e.CurrentLineControler.Data = frameKey;

            // The controller's row must be a Normal leaf. Its tag holds the frame timeline, and
            // any other kind of row throws at the cast below.
            LineTag tag = e.CurrentLineControler.Line.Data as LineTag;
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)tag.Data;

            // The key is added to the model before FrameData is sampled, so the samples include
            // the new key.
            frameTimeLine.AddFrameKey(frameKey);
            // FrameData is sampled over the absolute range StartFrame to EndFrame, so it matches
            // the curve as drawn with the new key.
            frameTimeLine.FrameData = e.CurrentLineControler.Line.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
        }

        void AfterLineControlerRemoved(object sender, CurveDataEditControlLib.Events.LineControlerEventArgs e)
        {

            // Outside a clear, every removal is mirrored in the model. During a clear, nothing in
            // the model changes.
            if (m_bClearLines)
                return;


            LineTag tag = e.CurrentLineControler.Line.Data as LineTag;
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)tag.Data;

            // Data must hold the KFrameKey set by AddLeaf, AfterLineControlerAdded or AddFrameKey.
            // The cast throws otherwise.
            KFrameKey frameKey = (KFrameKey)e.CurrentLineControler.Data;
            frameTimeLine.RemoveFrameKey(frameKey);
            // FrameData is sampled again over the action's absolute range after the key is
            // removed, so the stored samples match the curve with one key fewer.
            frameTimeLine.FrameData = e.CurrentLineControler.Line.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
        }

        void AfterLineControlerMoved(object sender, CurveDataEditControlLib.Events.LineControlerEventArgs e)
        {
            // A moved controller rewrites its key's frame, value and handles. The engine is not
            // told here.
            OnChangeFrameKey(e.CurrentLineControler);
        }

        void AfterLineControlerLineTypeChanged(object sender, CurveDataEditControlLib.Events.LineControlerEventArgs e)
        {
            // A new line type is stored in the key, and the curve is sampled again because the
            // shape between keys changed.
            OnChangeFrameKey(e.CurrentLineControler);
        }


        void AfterCurrentLineChanged(object sender, LineEventArgs e)
        {
            // This line is what manual keying and the engine pushes start from.
            m_CurrentLine = e.CurrentLine;
        }

        /// <summary>
        /// Manual keying only runs with a current line, a bound action whose type accepts keys, and
        /// the cursor inside the action's range. The keys are written first, then all affected
        /// top-level timelines are pushed as one undo step.
        /// </summary>
        void OnAddKeyFrame(object sender, EventArgs e)
        {
            if (m_CurrentLine == null)
                return;

            if (!IsValid(true))
                return;

            // The range check uses the absolute cursor frame, because StartFrame and EndFrame are
            // absolute.
            if (!m_EditData.IsVaildRange(CurveDataEdit.TimeShaftCursorFrame))
                return;

            // Keys are written to the model before the history group opens, so the group covers
            // only the engine pushes and the camera seek.
            ForceSetKey(m_CurrentLine, CurveDataEdit.TimeShaftCursorFrame);

            KHistoryManager.Instance.BeginGroup("改值");

            try
            {
                List<KTimeLineBase> LineBaseGroup = new List<KTimeLineBase>();
                GetBaseLines(m_CurrentLine, ref LineBaseGroup);

                foreach (KTimeLineBase timeLine in LineBaseGroup)
                {
                    UpdateLineDataToEngine(timeLine);
                }

                SyncCamera();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("FrameKeyControl::OnAddKeyFrame" + ex.Message, "错误", MessageBoxButtons.OK);
            }
            KHistoryManager.Instance.EndGroup();
        }

        void OnBeginAnimation(object sender, EventArgs e)
        {
            // Preview uses the bound action ID cast to int. With nothing bound, the ID is
            // uint.MaxValue, which an unchecked cast turns into -1.
            CommandHelper.PreViewAction((int)m_EditData.ActionId);
        }

        void OnStopAnimation(object sender, EventArgs e)
        {
            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_STOP, true);
        }


        void AfterTimeShaftCursorMoved(object sender, EventArgs e)
        {
            // The panel passes itself as sender, so its own UpdateView ignores the echo of this
            // frame change.
            PlotDataManager.Instance.ChangeTimeShaft(this, CurveDataEdit.TimeShaftCursorFrame, true);
        }

        /// <summary>
        /// Seeking is skipped during play and record so the editor cursor does not fight the
        /// running playback. The global start frame is added: cursor 40 with plot start 10 seeks
        /// frame 50.
        /// </summary>
        void PlotSeekFrame()
        {
            if (PlotDataManager.Instance.EditorState != EnumMovieEditorState.MES_PLAY
                && PlotDataManager.Instance.EditorState != EnumMovieEditorState.MES_REC)
            {
                int nCurFrame = CurveDataEdit.TimeShaftCursorFrame;
                CommandHelper.PlotSeekFrame(nCurFrame + PlotDataManager.Instance.StartFrame);
            }
        }

        /// <summary>
        /// Adds one Normal leaf per frame timeline under a Base or Sub line and loads its keys.
        /// Lines without a LineTag or without a timeline are skipped.
        /// </summary>
        private void AddLeaf(Line parentLine)
        {
            // A null parent adds nothing. A row without a LineTag, or whose tag holds no
            // KTimeLineBase, is also skipped. The root row is one of these, because its tag Data
            // is null.
            if (parentLine == null)
                return;


            LineTag tag = parentLine.Data as LineTag;

            if (tag == null)
                return;

            KTimeLineBase baseTimeLine = tag.Data as KTimeLineBase;

            if (baseTimeLine == null)
                return;


            // Holds the ID of the row added most recently.
            int nLine = -1;
            // Declaring the loop variable as KFrameTimeLine casts each item of TimeLines, so every
            // entry must be a KFrameTimeLine or the loop throws.
            foreach (KFrameTimeLine frameTimeLine in baseTimeLine.TimeLines)
            {

                // Leaf rows are added under the parent with true as the second argument. AddLine
                // and FillLine pass false for group rows.
                nLine = CurveDataEdit.AddLine(parentLine, true);
                // The timeline keeps the ID of its curve row.
                frameTimeLine.Tag = nLine;

                Line temp_line = CurveDataEdit.GetLine(nLine);
                LineTag temp_tag = new LineTag();
                temp_tag.Type = LineType.Normal;
                temp_tag.Data = frameTimeLine;
                // The tag links the leaf row to its frame timeline for the edit handlers,
                // ForceSetKey and GetKeyValue.
                temp_line.Data = temp_tag;
                // The timeline's name becomes the row name that OnFaceLiftTimeLineSelected
                // matches.
                temp_line.Name = frameTimeLine.Name;

                List<int> framesKeyFrame = new List<int>();
                List<double> valuesKeyFrame = new List<double>();


                foreach (KFrameKey frameKey in frameTimeLine.FrameKeys)
                {
                    // Stored frames are relative, so StartFrame 50 with a stored frame of 12
                    // places the controller at 62.
                    int nFrame = m_EditData.StartFrame + frameKey.nFrame;
                    framesKeyFrame.Add(nFrame);
                    // The key value goes across unchanged.
                    valuesKeyFrame.Add(frameKey.Y);
                }

                // The returned controllers are paired with FrameKeys by index. This relies on the
                // control returning them in the same order as the frame list passed in, and on
                // there being no more of them than keys.
                List<LineControler> lineControlerAdded = CurveDataEdit.AddLineControler(temp_line.ID, framesKeyFrame, valuesKeyFrame);

                // The keys are read again as an array so that they can be paired with the returned
                // controllers by index.
                KFrameKey[] frameKeys = frameTimeLine.FrameKeys;
                for (int i = 0; i < lineControlerAdded.Count; ++i)
                {
                    LineControler lineControler = lineControlerAdded[i];
                    KFrameKey frameKey = frameKeys[i];
                    // The line type is set before the handles are moved so that they are placed
                    // against the stored curve shape. Each controller also keeps its KFrameKey in
                    // Data, which later edit handlers cast back without checking.
                    lineControler.LineType = frameKey.lineType;
                    lineControler.Data = frameKey;
                    // This is the reverse of the mapping on save: a stored frame 30 with
                    // StartFrame 100 is drawn at 130. The handle offsets are made absolute again
                    // by adding that frame's logical X.
                    int nFrameTemp = frameKey.nFrame + this.m_EditData.StartFrame;
                    double nHoldPosX = CurveDataEdit.Frame2LogicalX(nFrameTemp);
                    System.Windows.Point leftPoint = frameKey.ControlPoint1;
                    System.Windows.Point rightPoint = frameKey.ControlPoint2;
                    leftPoint.X += nHoldPosX;
                    rightPoint.X += nHoldPosX;
                    // Both handles move after LineType is set, to the absolute positions rebuilt
                    // above.
                    lineControler.LeftCurveAdjustor.MoveTo(leftPoint, false);
                    lineControler.RightCurveAdjustor.MoveTo(rightPoint, false);
                }
            }
        }

        /// <summary>
        /// 把数据结构树中的KTimeLineBase加到CurveEdit控件里
        /// </summary>
        /// <param name="nLine">父类节点</param>
        /// <param name="_Line">KTimeLineBase</param>
        public void AddLine(int nLine, KTimeLineBase _Line)
        {
            // If the parent row is missing, nothing is added for this timeline or for any timeline
            // nested under it.
            Line parentLine = CurveDataEdit.GetLine(nLine);
            if (parentLine == null)
                return;

            // The row goes under the parent with false as the second argument, as group rows do.
            int nActionLine = CurveDataEdit.AddLine(parentLine, false);
            // The new row ID is stored on the timeline because the recursive calls below use it as
            // the parent of the nested timelines.
            _Line.LineID = nActionLine;

            Line actionLine = CurveDataEdit.GetLine(nActionLine);
            actionLine.Name = _Line.Name;
            // AddLine uses the same Parent == null test to decide that the row is Base as
            // UpdateLineDataToEngine uses to decide that the timeline may be sent.
            LineType lineType = _Line.Parent == null ? LineType.Base : LineType.Sub;

            LineTag tag = new LineTag();
            tag.Type = lineType;
            tag.Data = _Line;
            actionLine.Data = tag;

            // Leaf curves are added before the nested timelines, so a row's own curves appear
            // ahead of its sub groups.
            AddLeaf(actionLine);

            //递归调用
            List<KTimeLineBase> subTimeLines = _Line.GetSubLines();

            foreach (KTimeLineBase subTimeLine in subTimeLines)
            {
                // The recursion passes the row ID just stored on this timeline, so each nested
                // timeline lands under its own parent row.
                AddLine(_Line.LineID, subTimeLine);
            }
        }

        public void ClearData()
        {
            // The control is cleared first, under the removal guard, and only then is the binding
            // reset. Model keys therefore survive the visual reset.
            ClearCurveDataEditLine();
            // ObjectId and the frame range remain after this call.
            m_EditData.Clear();
        }

        public void AttachAction(KAction action)
        {
            // Selecting the action that is already shown does nothing. This keeps the current line
            // and the curves as they are.
            if (action != null && action.ID == m_EditData.ActionId)
                return;

            ClearData();

            // The region is marked before the data is bound, using the action's absolute frames.
            CurveDataEdit.MarkRegion(action.StartFrame, action.EndFrame);
            // BindData replaces the range and the map, and FillLine then builds rows from the new
            // map.
            m_EditData.BindData(action);
            FillLine();
        }

        /// <summary>
        /// A null element clears the panel and leaves no object bound. Otherwise only the element's
        /// preview action, if any, is shown.
        /// </summary>
        public void AttachElement(KElement element)
        {
            // The old binding and curves go first, even when the same element is attached again.
            ClearData();
            if (element == null)
            {
                m_EditData.ObjectId = uint.MaxValue;
                return;
            }

            // The object ID stays even when no preview action follows, so SyncCamera and the
            // ObjectRemoved check still refer to this element's object.
            m_EditData.ObjectId = element.MovieObject.ID;

            // Only the preview action is shown. Unlike AttachAction, no MarkRegion call is made
            // here.
            KAction action = element.GetPreViewAction();
            if (action != null)
            {
                m_EditData.BindData(action);
                FillLine();
            }
        }

        /// <summary>
        /// 往编辑控件加东西
        /// </summary>
        private void FillLine()
        {

            try
            {
                // An action with no timelines adds no root row, so the tree stays empty.
                if (m_EditData.MapTimeLine.Count == 0)
                    return;

                // The root row has no parent and takes false as its argument, as other group rows
                // do.
                int nActionRoot = CurveDataEdit.AddLine(false);
                Line actionLines = CurveDataEdit.GetLine(nActionRoot);
                // The root row is named after the action's text.
                actionLines.Name = m_EditData.ActionText;
                LineTag tag = new LineTag();
                tag.Type = LineType.Root;
                tag.Data = null;
                actionLines.Data = tag;


                // Rows appear in the dictionary's enumeration order. Each value becomes a Base or
                // Sub row together with its leaves and nested timelines.
                foreach (KTimeLineBase timeLine in m_EditData.MapTimeLine.Values)
                {
                    AddLine(nActionRoot, timeLine);
                }

                // The root row becomes current, so adding a key with nothing else selected keys
                // every curve of the action.
                CurveDataEdit.SetCurrentLine(nActionRoot);


            }
            catch (System.Exception ex)
            {
                string strMsg = "FrameKeyControl::FillLine() :" + ex.ToString();
                System.Windows.Forms.MessageBox.Show(strMsg);
            }
        }

        bool IsValid(bool bCheckCanKey)
        {
            // Delegates to the edit data. True adds the action's own can-key check to the ID and
            // map checks.
            return m_EditData.IsVaild(bCheckCanKey);//检查自身数据
        }

        /// <summary>
        /// Walks up until a parent's tag has the requested type. Returns null when the top is
        /// reached without a match. Every parent passed on the way must carry a LineTag.
        /// </summary>
        Line GetParentLine(Line _Line, LineType TargetType)
        {
            // The root row has no parent, so a search that climbs to it without a match returns
            // null.
            if (_Line.Parent == null)
                return null;

            Line parentLine = _Line.Parent;

            // Each parent's Data must be a LineTag. Otherwise tag is null and reading Type throws.
            LineTag tag = parentLine.Data as LineTag;

            if (tag.Type != TargetType)
            {
                // For a Normal row under a Sub row under a Base row, the first parent is the Sub
                // row, so the search climbs once more and returns the Base row.
                parentLine = GetParentLine(parentLine, TargetType);
            }

            return parentLine;
        }

        /// <summary>
        /// Collects the top-level timelines (Base lines) that own the given line. A Root line
        /// yields every child, a Base line yields itself, and Sub or Normal lines walk up through
        /// their parents. Each top-level timeline is then sent to the engine whole. Every line on
        /// the path must carry a LineTag. A null line adds nothing.
        /// </summary>
        void GetBaseLines(Line _Line, ref List<KTimeLineBase> LineBaseGroup)
        {

            // A null list or a null line adds nothing.
            if (LineBaseGroup == null)
                return;

            if (_Line == null)
                return;

            Line line = _Line;
            // The line's Data must be a LineTag. The root, Base, Sub and Normal rows built by this
            // form all have one.
            LineTag tag = line.Data as LineTag;
            if (tag.Type == LineType.Root)//当前行是根节点，加入所有子节点
            {
                foreach (Line _line in line.SubLines)
                {
                    LineTag temp_tag = _line.Data as LineTag;
                    // Each child of the root is a row that FillLine added for one map timeline,
                    // and its tag holds that timeline.
                    LineBaseGroup.Add(temp_tag.Data as KTimeLineBase);
                }
            }
            else if (tag.Type == LineType.Base)//当前行，加入
            {
                LineTag currenttag = _Line.Data as LineTag;
                // A Base row adds only its own timeline.
                LineBaseGroup.Add(currenttag.Data as KTimeLineBase);
            }
            else //递归向上查找
            {
                // Sub and Normal rows climb one parent per call. A Normal leaf under a Sub row
                // under a Base row adds the Base row's timeline after two steps.
                GetBaseLines(_Line.Parent, ref LineBaseGroup);
            }
        }


        /// <summary>
        /// 刷新关键帧数据通知到引擎层
        /// </summary>
        void UpdateLineDataToEngine(KTimeLineBase timeLine)
        {
            // This requires a bound action, a bound object and at least one timeline. The can-key
            // check is skipped here because keys that already exist may still be edited.
            if (!IsValid(false))
            {
                // The message names the field and the method returns without sending anything.
                System.Windows.Forms.MessageBox.Show("m_EditData.EditorActionId值无效！");
                return;
            }

            {
                // Only top-level timelines can be sent, because their Tag holds the
                // EnumPropertyType under which the action stores them. A clone is sent so that the
                // history entry does not share the live object that the curves keep editing.
                if (timeLine.Parent == null)//非父亲节点
                {
                    // Only parentless timelines hold the property type in Tag. AddLeaf uses Tag on
                    // frame timelines for row IDs.
                    EnumPropertyType propertyType = (EnumPropertyType)timeLine.Tag;
                    // The action ID and the property type tell the plot manager where the clone
                    // belongs. The live timeline stays bound to the curves.
                    PlotDataManager.Instance.ChangeActionValue(
                                                                this,
                                                                m_EditData.ActionId,
                                                                propertyType,
                                                                timeLine.Clone(),
                                                                true);
                }
                else
                {
                    // A nested timeline passed here only produces this message, and nothing
                    // reaches the engine.
                    string message = "无效！！不是根节点的 TimeLineBase";
                    System.Windows.Forms.MessageBox.Show(message);
                }
            }

        }

        /// <summary>
        /// Keys every leaf curve under the line at one frame. Selecting the root therefore keys the
        /// whole action. A leaf that already has a controller at that frame gets its value
        /// replaced, and otherwise a new controller and KFrameKey are added. Exceptions are
        /// reported and end the recursion.
        /// </summary>
        void ForceSetKey(Line _Line, int nFrame)
        {
            try
            {
                // A null row keys nothing.
                if (_Line == null)
                    return;

                // Rows with children get no key of their own. Keying the root at frame 130 for a
                // translation group with X, Y and Z leaves adds one key at 130 to each of the
                // three leaves.
                if (_Line.SubLines.Count != 0)
                {
                    List<Line> subLines = _Line.SubLines;
                    foreach (Line subLine in subLines)
                    {
                        ForceSetKey(subLine, nFrame);
                    }
                    return;
                }

                // The value is read before the controller lookup. It comes from the live engine
                // state, not from the curve.
                double fValue = GetKeyValue(_Line);
                // The lookup uses the absolute cursor frame, the same numbering the controllers
                // use.
                LineControler lineControler = _Line.GetLineControlerByFrame(nFrame);
                if (lineControler == null)
                {
                    // A new controller starts at the live value, and AddFrameKey then builds its
                    // model key from it.
                    int nLineControler = CurveDataEdit.AddLineControler(_Line.ID, nFrame, fValue);
                    lineControler = CurveDataEdit.GetLineControler(nLineControler);
                    AddFrameKey(lineControler);
                }
                else
                {
                    // An existing controller is moved to the live value at the same frame. This
                    // branch writes no KFrameKey itself.
                    ModifyFrmaeKeyValue(lineControler, nFrame, fValue);
                }
            }
            catch (System.Exception ex)
            {
                string strMsg = "FrameKeyControl::ForceSetKey :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// Builds the model key for a controller created by ForceSetKey, using the same relative
        /// frame and handle mapping as AfterLineControlerAdded, then samples FrameData again over
        /// the action's range.
        /// </summary>
        void AddFrameKey(LineControler lineControler)
        {
            // A null controller adds no key.
            if (lineControler == null)
                return;

            KFrameKey frameKey = new KFrameKey();
            frameKey.ID = lineControler.ID;
            // StartFrame 50 with the cursor at 75 gives a stored frame of 25.
            frameKey.Frame = lineControler.Frame - this.m_EditData.StartFrame;
            frameKey.Y = lineControler.Y;
            frameKey.ControlPoint1 = ConverToRelative(lineControler.Frame, lineControler.LeftCurveAdjustor.LogicalPosition);
            frameKey.ControlPoint2 = ConverToRelative(lineControler.Frame, lineControler.RightCurveAdjustor.LogicalPosition);
            frameKey.lineType = lineControler.LineType;
            // The controller keeps the key so that later edits and removals find it.
            lineControler.Data = frameKey;

            LineTag tag = lineControler.Line.Data as LineTag;
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)tag.Data;

            // The key enters the model before FrameData is sampled again.
            frameTimeLine.AddFrameKey(frameKey);
            frameTimeLine.FrameData = lineControler.Line.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
        }

        void ModifyFrmaeKeyValue(LineControler lineControler, int nFrame, double fValue)
        {
            // MoveTo sets both the frame and the value of the existing controller.
            lineControler.MoveTo(nFrame, fValue);
        }

        /// <summary>
        /// Copies a controller's frame, value, handles and line type back into its KFrameKey, then
        /// samples the curve again into FrameData. Data must already hold a KFrameKey.
        /// </summary>
        void OnChangeFrameKey(LineControler lineControler)
        {
            KFrameKey frameKey = (KFrameKey)lineControler.Data;
            frameKey.Y = lineControler.Y;
            // Moving a controller to frame 140 with StartFrame 100 stores frame 40.
            frameKey.Frame = lineControler.Frame - this.m_EditData.StartFrame;
            // Handles are measured from the controller's current absolute frame, as in
            // AddFrameKey.
            frameKey.ControlPoint1 = ConverToRelative(lineControler.Frame, lineControler.LeftCurveAdjustor.LogicalPosition);
            frameKey.ControlPoint2 = ConverToRelative(lineControler.Frame, lineControler.RightCurveAdjustor.LogicalPosition);
            frameKey.lineType = lineControler.LineType;

            LineTag tag = lineControler.Line.Data as LineTag;
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)tag.Data;

            // FrameData holds samples of the whole curve over the absolute range, so it must be
            // refreshed after any change to a key or handle.
            frameTimeLine.FrameData = lineControler.Line.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
        }

        /// <summary>
        /// Returns the current live value for one leaf curve. The nearest Base ancestor's Tag picks
        /// the engine property, and the leaf's Index picks a component, such as 0, 1 and 2 for X, Y
        /// and Z. Lines other than Normal give 0. A Normal line must have a Base ancestor, because
        /// the lookup result is used without a null check.
        /// </summary>
        double GetKeyValue(Line _Line)
        {
            //在树形结构中，搜索同级节点下的float值。
            LineTag _tag = _Line.Data as LineTag;
            // Only leaf rows have a value. A group row or the root gives 0.
            if (_tag.Type != LineType.Normal)
                return 0;

            // The leaf's timeline supplies Index, which picks a component in the branches below.
            KFrameTimeLine _KeyFrameTimeLine = _tag.Data as KFrameTimeLine;

            //为获取当前组的根节点所保存的类型，用于索引另一棵树
            Line realParentLine = GetParentLine(_Line, LineType.Base);
            LineTag realParentTag = realParentLine.Data as LineTag;
            KTimeLineBase _LineBase = realParentTag.Data as KTimeLineBase;
            // The Base timeline's Tag holds the property type that selects the branch below.
            EnumPropertyType _Type = (EnumPropertyType)(_LineBase.Tag);
            double fValue = 0;
            switch (_Type)
            {
                case EnumPropertyType.EPT_Action_Track_TransTimeLine:
                    {
                        // The bound action must still exist, because its ObjectID is read
                        // directly.
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // By default the transform is read from the action's own object.
                        uint ObjectId = action.ObjectID;

                        // For bound actions the transform is read from the edited element's object
                        // instead of the action's own object, as long as that element and its
                        // movie object exist.
                        if (action.Type == EnumActionType.EAT_Bind)
                        {
                            KActionBind bindAction = action as KActionBind;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(bindAction.EditElementID);
                            if (element != null && element.MovieObject != null)
                            {
                                ObjectId = element.MovieObject.ID;
                            }
                        }
                        else if (action.Type == EnumActionType.EAT_CameraBind)
                        {
                            KActionCameraBind bindAction = action as KActionCameraBind;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(bindAction.EditElementID);
                            if (element != null && element.MovieObject != null)
                            {
                                ObjectId = element.MovieObject.ID;
                            }
                        }

                        // The chosen object's local transform supplies translation, rotation and
                        // scale alike.
                        KTRSValue temp_KTRSValue = (KTRSValue)CommandHelper.GetObjectProperty(ObjectId, EnumPropertyType.EPT_Object_LocalTrans);
                        float[] trans = { temp_KTRSValue.TranX, temp_KTRSValue.TranY, temp_KTRSValue.TranZ };
                        // Index 0, 1 or 2 picks X, Y or Z. Any other index lies outside the
                        // three-element array.
                        fValue = trans[_KeyFrameTimeLine.Index];
                        break;
                    }
                case EnumPropertyType.EPT_Action_Track_RotationTimeLine:
                    {

                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // The object is chosen exactly as in the translation branch.
                        uint ObjectId = action.ObjectID;

                        if (action.Type == EnumActionType.EAT_Bind)
                        {
                            KActionBind bindAction = action as KActionBind;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(bindAction.EditElementID);
                            if (element != null && element.MovieObject != null)
                            {
                                ObjectId = element.MovieObject.ID;
                            }
                        }
                        else if (action.Type == EnumActionType.EAT_CameraBind)
                        {
                            KActionCameraBind bindAction = action as KActionCameraBind;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(bindAction.EditElementID);
                            if (element != null && element.MovieObject != null)
                            {
                                ObjectId = element.MovieObject.ID;
                            }
                        }

                        KTRSValue temp_KTRSValue = (KTRSValue)CommandHelper.GetObjectProperty(ObjectId, EnumPropertyType.EPT_Object_LocalTrans);
                        float[] rotations = { temp_KTRSValue.RotationX, temp_KTRSValue.RotationY, temp_KTRSValue.RotationZ };
                        for (int i = 0; i < rotations.Length; ++i)
                        {
                            // The engine returns radians and the curves are keyed in degrees: π/2
                            // becomes 90.
                            rotations[i] = (float)(rotations[i] / Math.PI * 180);
                        }
                        // After the loop all three rotations are in degrees, and Index picks one
                        // of them.
                        fValue = rotations[_KeyFrameTimeLine.Index];
                        break;
                    }
                case EnumPropertyType.EPT_Action_Track_ScalingTimeLine:
                    {

                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        uint ObjectId = action.ObjectID;

                        if (action.Type == EnumActionType.EAT_Bind)
                        {
                            KActionBind bindAction = action as KActionBind;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(bindAction.EditElementID);
                            if (element != null && element.MovieObject != null)
                            {
                                ObjectId = element.MovieObject.ID;
                            }
                        }
                        else if (action.Type == EnumActionType.EAT_CameraBind)
                        {
                            KActionCameraBind bindAction = action as KActionCameraBind;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(bindAction.EditElementID);
                            if (element != null && element.MovieObject != null)
                            {
                                ObjectId = element.MovieObject.ID;
                            }
                        }

                        KTRSValue temp_KTRSValue = (KTRSValue)CommandHelper.GetObjectProperty(ObjectId, EnumPropertyType.EPT_Object_LocalTrans);
                        float[] scales = { temp_KTRSValue.ScaleX, temp_KTRSValue.ScaleY, temp_KTRSValue.ScaleZ };
                        // Scale is keyed as the engine returns it, without conversion.
                        fValue = scales[_KeyFrameTimeLine.Index];
                        break;
                    }
                case EnumPropertyType.EPT_Action_CameraTrack_PosTimeline:
                    {
                        // Camera position, look-at and roll come packed in one float array, which
                        // EditorData unpacks through its property setter.
                        float[] value = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                        EditorData editorData = new EditorData();
                        editorData.CameraPosAnLookAtRoll = value;
                        float[] temp_editor = { editorData.m_CameraPosX, editorData.m_CameraPosY, editorData.m_CameraPosZ };

                        // Index 0 to 2 picks X, Y or Z of the camera position.
                        fValue = temp_editor[_KeyFrameTimeLine.Index];
                        break;
                    }
                case EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine:
                    {
                        float[] value = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                        EditorData editorData = new EditorData();
                        editorData.CameraPosAnLookAtRoll = value;
                        float[] temp_editor = { editorData.m_CameraLookAtX, editorData.m_CameraLookAtY, editorData.m_CameraLookAtZ }; ;

                        // The look-at branch reads the same packed array and keeps the target
                        // components instead.
                        fValue = temp_editor[_KeyFrameTimeLine.Index];
                        break;
                    }
                case EnumPropertyType.EPT_Action_CameraPerspective_NearTimeLine:
                    {
                        // Near and far are single values, so the leaf's Index is not used.
                        float fNear = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraNear);
                        fValue = fNear;
                        break;
                    }
                case EnumPropertyType.EPT_Action_CameraPerspective_FarTimeLine:
                    {
                        float fFar = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFar);
                        fValue = fFar;
                        break;
                    }
                case EnumPropertyType.EPT_Action_CameraPerspective_RollTimeLine:
                    {
                        // Roll comes from the same packed array as position and look-at.
                        float[] value = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                        EditorData editorData = new EditorData();
                        editorData.CameraPosAnLookAtRoll = value;

                        // Roll is converted from radians to degrees, as rotation is; π becomes
                        // 180.
                        fValue = (float)(editorData.m_CameraRoll / Math.PI * 180);
                        break;
                    }
                case EnumPropertyType.EPT_Action_CameraPerspective_FovTimeLine:
                    {
                        float temp_fov = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFov);
                        // FOV is converted to degrees as well: π/3 becomes 60.
                        temp_fov = (float)(temp_fov / Math.PI * 180);
                        fValue = temp_fov;
                        break;
                    }
                //天气参数
                case EnumPropertyType.EPT_Action_Weather_DensityTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        // The out parameters come back in the order density, speed, particle
                        // distance, radius, alpha, weight, brightness, count, which differs from
                        // the declaration order above. Each case picks one of them, so the order
                        // of the arguments matters.
                        CommandHelper.GetDynamicWeatherParameters(out fDensity, out fSpeed, out fParticleDistance, out fRadius, out fAlpha, out fWeight, out fBrightness, out nCount);

                        // Density is the first out parameter of the call.
                        fValue = fDensity;
                        break;
                    }
                case EnumPropertyType.EPT_Action_Weather_SpeedTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        CommandHelper.GetDynamicWeatherParameters(out fDensity, out fSpeed, out fParticleDistance, out fRadius, out fAlpha, out fWeight, out fBrightness, out nCount);

                        // Speed is the second out parameter of the call.
                        fValue = fSpeed;
                        break;
                    }
                case EnumPropertyType.EPT_Action_Weather_LengthTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        CommandHelper.GetDynamicWeatherParameters(
                            out fDensity,
                            out fSpeed,
                            out fParticleDistance,
                            out fRadius,
                            out fAlpha,
                            out fWeight,
                            out fBrightness,
                            out nCount);

                        // The length curve is fed from particle distance.
                        fValue = fParticleDistance;
                        break;
                    }
                case EnumPropertyType.EPT_Action_Weather_WidthTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        CommandHelper.GetDynamicWeatherParameters(
                            out fDensity,
                            out fSpeed,
                            out fParticleDistance,
                            out fRadius,
                            out fAlpha,
                            out fWeight,
                            out fBrightness,
                            out nCount);

                        // The width curve is fed from radius.
                        fValue = fRadius;
                        break;
                    }
                case EnumPropertyType.EPT_Action_Weather_AlphaTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        CommandHelper.GetDynamicWeatherParameters(out fDensity, out fSpeed, out fParticleDistance, out fRadius, out fAlpha, out fWeight, out fBrightness, out nCount);

                        // Alpha is the fifth out parameter.
                        fValue = fAlpha;
                        break;
                    }
                case EnumPropertyType.EPT_Action_Weather_WindTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        CommandHelper.GetDynamicWeatherParameters(out fDensity, out fSpeed, out fParticleDistance, out fRadius, out fAlpha, out fWeight, out fBrightness, out nCount);

                        // The wind curve is fed from weight.
                        fValue = fWeight;
                        break;
                    }
                case EnumPropertyType.EPT_ACtion_Weather_BrightNessTimeLine:
                    {
                        float fDensity;
                        float fRadius;
                        float fSpeed;
                        float fParticleDistance;
                        float fBrightness;
                        float fWeight;
                        float fAlpha;
                        int nCount;
                        CommandHelper.GetDynamicWeatherParameters(out fDensity, out fSpeed, out fParticleDistance, out fRadius, out fAlpha, out fWeight, out fBrightness, out nCount);

                        // Brightness is the seventh out parameter. No branch here uses the count,
                        // the eighth.
                        fValue = fBrightness;
                        break;
                    }
                //环境参数

                case EnumPropertyType.EPT_Action_EnvLight_Color0:
                    {
                        // All light effects are fetched, and the action's EnvIndex picks one of
                        // them.
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);

                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;
                        // An action that is not an environment light action gives 0.
                        if (envLight == null)
                            return fValue;

                        // The action's EnvIndex picks which light effect instance to read. It is
                        // used directly as an array index.
                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        // EnvIndex must lie inside the array. An index outside it throws, and
                        // ForceSetKey reports the exception.
                        KEnvEffect envEffectLigth = envEffects[nIndex];

                        if (envEffectLigth == null)
                            return fValue;



                        // The effect's handle fetches its light description from the engine.
                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);

                        // Color0 keys the diffuse light color.
                        D3DCOLORVALUE color = lightDescStruct.m_D3DLight.Diffuse;

                        // D3D color components in the range 0 to 1 are scaled to the range 0 to
                        // 255 used by the curves. 0.5 becomes 127.5. Index 0 to 3 selects r, g, b
                        // or a.
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];


                        break;
                    }

                case EnumPropertyType.EPT_Action_EnvLight_Color1:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);



                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];
                        if (envEffectLigth == null)
                            return fValue;
                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);



                        // Color1 keys the ambient color. The scaling follows Color0.
                        D3DCOLORVALUE color = lightDescStruct.m_D3DLight.Ambient;

                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };
                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }

                case EnumPropertyType.EPT_Action_EnvLight_Color2:
                    {

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);

                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];

                        if (envEffectLigth == null)
                            return fValue;

                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);



                        // Color2 keys the specular color.
                        D3DCOLORVALUE color = lightDescStruct.m_D3DLight.Specular;

                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }

                case EnumPropertyType.EPT_Action_EnvLight_Color3:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);


                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];

                        if (envEffectLigth == null)
                            return fValue;

                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);
                        // Colors 3 to 5 come from m_ColorArgs[0] to [2], each a packed ARGB
                        // integer. They are unpacked through Color.FromArgb before being scaled
                        // like the D3D colors.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)(lightDescStruct.m_ColorArgs[0])));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }

                case EnumPropertyType.EPT_Action_EnvLight_Color4:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);

                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];

                        if (envEffectLigth == null)
                            return fValue;

                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);
                        // Color4 unpacks the second packed entry, m_ColorArgs[1].
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)(lightDescStruct.m_ColorArgs[1])));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];



                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvLight_Color5:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);

                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];

                        if (envEffectLigth == null)
                            return fValue;

                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);
                        // Color5 uses m_ColorArgs[2].
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)(lightDescStruct.m_ColorArgs[2])));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };
                        fValue = colors[_KeyFrameTimeLine.Index];
                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvLight_Color6:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);

                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];

                        if (envEffectLigth == null)
                            return fValue;

                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);
                        // Color6 uses m_ColorArgs[3], the fourth entry, unpacked and scaled the
                        // same way.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)(lightDescStruct.m_ColorArgs[3])));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvLight_Direction:
                    {


                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);

                        KActionEnvLight envLight = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLight;

                        if (envLight == null)
                            return fValue;

                        int nIndex = (int)envLight[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffectLigth = envEffects[nIndex];
                        KENVEFFLIGHT_DESCSTRUCT lightDescStruct = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffectLigth.Handle);

                        // Direction components are keyed as stored, without scaling. Index 0 to 2
                        // picks x, y or z.
                        float[] direction = {lightDescStruct.m_D3DLight.Direction.x,
                                                  lightDescStruct.m_D3DLight.Direction.y,
                                                  lightDescStruct.m_D3DLight.Direction.z};

                        fValue = direction[_KeyFrameTimeLine.Index];

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFarMountain_FogBlendFactor:
                    {

                        // Far-mountain values come from the far-mountain effect that the action's
                        // EnvIndex selects.
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain envFarMountain = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFarMountain;
                        if (envFarMountain == null)
                            return fValue;

                        int nIndex = (int)envFarMountain[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        KEnvEffectStruct_FarMoutain envFar = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);
                        // Factors in the range 0 to 1 are shown as percentages: 0.35 becomes 35.
                        fValue = envFar.m_fFogBlendFactor * 100;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFarMountain_TexFactor:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain envFarMountain = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFarMountain;

                        if (envFarMountain == null)
                            return fValue;
                        int nIndex = (int)envFarMountain[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        KEnvEffectStruct_FarMoutain envFar = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);
                        // The texture factor is also shown as a percentage: 0.8 becomes 80.
                        fValue = ((KEnvEffectStruct_FarMoutain)(envFar)).m_fTexFactor * 100;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFarMountain_AlphaFactor:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain envFarMountain = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFarMountain;
                        if (envFarMountain == null)
                            return fValue;

                        int nIndex = (int)envFarMountain[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        KEnvEffectStruct_FarMoutain envFar = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);
                        // The alpha factor uses the same percentage scaling.
                        fValue = ((KEnvEffectStruct_FarMoutain)(envFar)).m_fAlphaFactor * 100;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTexBlendRatio:

                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain envFarMountain = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFarMountain;
                        if (envFarMountain == null)
                            return fValue;

                        int nIndex = (int)envFarMountain[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];

                        KEnvEffectStruct_FarMoutain envFar = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);
                        // The color and texture blend ratio is shown as a percentage: 0.25 becomes
                        // 25.
                        fValue = envFar.m_fBlendRatio * 100;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFarMountain_FogColor:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain envFarMountain = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFarMountain;
                        if (envFarMountain == null)
                            return fValue;

                        int nIndex = (int)envFarMountain[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];

                        KEnvEffectStruct_FarMoutain envFar = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);

                        // The fog color is a packed ARGB integer. It is unpacked and scaled to 0
                        // to 255 like the light colors.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)envFar.m_d3dc_FogColor));

                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];


                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvCloud_Visibility:
                    {
                        // Cloud values come from the cloud effect that EnvIndex selects.
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud envSkyCloud = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvCloud;
                        if (envSkyCloud == null)
                            return fValue;

                        int nIndex = (int)envSkyCloud[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        KEnvEffectStruct_Cloud envCloud = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);
                        // Visibility is shown as a percentage, like the far-mountain factors.
                        fValue = envCloud.m_fVisibility * 100;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvCloud_DiffuseColor:
                    {

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud envSkyCloud = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvCloud;
                        if (envSkyCloud == null)
                            return fValue;

                        int nIndex = (int)envSkyCloud[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KEnvEffectStruct_Cloud envCloud = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);
                        // The cloud's diffuse color is packed, and is unpacked like the fog color.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)((KEnvEffectStruct_Cloud)(envCloud)).m_diffuseColor));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];


                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvCloud_AmbientColor:
                    {

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud envSkyCloud = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvCloud;
                        if (envSkyCloud == null)
                            return fValue;

                        int nIndex = (int)envSkyCloud[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KEnvEffectStruct_Cloud envCloud = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);
                        // The ambient color is unpacked the same way.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)(envCloud.m_ambientColor)));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];


                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTexBlendRatio:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud envSkyCloud = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvCloud;
                        if (envSkyCloud == null)
                            return fValue;

                        int nIndex = (int)envSkyCloud[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KEnvEffectStruct_Cloud envCloud = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);
                        // The blend ratio is shown as a percentage: 0.5 becomes 50.
                        fValue = envCloud.m_fBlendTexRatio * 100;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFog_Color:
                    {

                        // Fog values come from the fog effect that EnvIndex selects.
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG);
                        KActionEnvFog envFog = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFog;
                        if (envFog == null)
                            return fValue;

                        int nIndex = (int)envFog[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KEnvEffectStruct_Fog envFogDesc = (KEnvEffectStruct_Fog)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG, envEffect.Handle);

                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)envFogDesc.m_FogColor));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFog_StartValue:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG);
                        KActionEnvFog envFog = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFog;

                        if (envFog == null)
                            return fValue;
                        int nIndex = (int)envFog[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];

                        KEnvEffect envEffect = envEffects[nIndex];

                        KEnvEffectStruct_Fog envFogDesc = (KEnvEffectStruct_Fog)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG, envEffect.Handle);

                        // Fog start and end distances are keyed as stored, without percentage
                        // scaling.
                        fValue = ((KEnvEffectStruct_Fog)(envFogDesc)).m_fFogStartValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvFog_EndValue:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG);
                        KActionEnvFog envFog = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvFog;
                        if (envFog == null)
                            return fValue;

                        int nIndex = (int)envFog[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        KEnvEffectStruct_Fog envFogDesc = (KEnvEffectStruct_Fog)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG, envEffect.Handle);

                        fValue = ((KEnvEffectStruct_Fog)(envFogDesc)).m_fFogEndValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopColor:
                    {
                        // Sky box values come from the sky box effect that EnvIndex selects.
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;

                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        // The top color is a packed integer, unpacked and scaled like the other
                        // colors.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)envSkyBoxDesc.d3dc_xrgb_TopColor));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidColor:
                    {

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;
                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);


                        // The middle color is unpacked the same way.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue(Color.FromArgb((int)envSkyBoxDesc.d3dc_xrgb_MidColor));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopPercent:
                    {

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;
                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        // Sky box percentages are keyed as stored. The cloud and far-mountain
                        // factors, by contrast, are multiplied by 100.
                        fValue = envSkyBoxDesc.fTopPercent;
                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopMidBlendPercent:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;
                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        fValue = ((KENVEFFSKYBOX_DESCSTRUCT)(envSkyBoxDesc)).fTop_MidBlendPercent;


                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidPercent:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;
                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        fValue = ((KENVEFFSKYBOX_DESCSTRUCT)(envSkyBoxDesc)).fMidPercent;


                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidBotmBlendPercent:
                    {
                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;
                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        fValue = ((KENVEFFSKYBOX_DESCSTRUCT)(envSkyBoxDesc)).fMid_BotmBlendPercent;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvSkyBox_BotmPercent:
                    {

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox envSkyBox = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvSkyBox;
                        if (envSkyBox == null)
                            return fValue;
                        int nIndex = (int)envSkyBox[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = envEffects[nIndex];
                        if (envEffect == null)
                            return fValue;

                        KENVEFFSKYBOX_DESCSTRUCT envSkyBoxDesc = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        fValue = envSkyBoxDesc.fBotmPercent;

                        break;
                    }
                case EnumPropertyType.EPT_Action_EnvLensFlare_Visibility:
                    {


                        KActionEnvLeanFlare action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId) as KActionEnvLeanFlare;


                        // The effect type is taken from the action itself, not from a fixed
                        // lens-flare constant.
                        EnumENVEFF_TYPE nENVEFF_LENSFLARE_TYPE = (EnumENVEFF_TYPE)action[EnumPropertyType.EPT_Action_EnvBase_EnvType];

                        KEnvEffect.GetActionType(nENVEFF_LENSFLARE_TYPE);

                        KEnvEffect[] envEffects = KEnvironmentManager.Instance.GetEnvEffect(nENVEFF_LENSFLARE_TYPE);
                        // Only the first effect of that type is read. EnvIndex plays no part in
                        // this branch.
                        KEnvEffect envEffect = envEffects[0];
                        KEnvEffectStruct_LensLare envSkyBoxDesc = (KEnvEffectStruct_LensLare)CommandHelper.GetEnvEffectData(nENVEFF_LENSFLARE_TYPE, envEffect.Handle);

                        // Visibility is shown as a percentage.
                        fValue = envSkyBoxDesc.m_fVisibility * 100;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PointLight_RadiusTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // Point-light values come from the action's own object, with no
                        // redirection to an edited element.
                        float fRadius = (float)CommandHelper.GetObjectProperty(action.ObjectID, EnumPropertyType.EPT_PointLight_Radius);

                        fValue = fRadius;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PointLight_ColorTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // The point-light color comes back as a System.Drawing.Color and is scaled
                        // per channel like the others.
                        D3DCOLORVALUE color = Helper.ColorToD3DColorValue((System.Drawing.Color)CommandHelper.GetObjectProperty(action.ObjectID,
                            EnumPropertyType.EPT_PointLight_Color));
                        float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                        fValue = colors[_KeyFrameTimeLine.Index];


                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_DofDis:
                    {
                        // Post-render values are global settings fetched by parameter type. No
                        // object or action ID is involved.
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.DOF_Dis);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_DofNear:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.DOF_Near);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_DofFar:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.DOF_Far);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_SubTitles_XTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // Subtitle values are action properties read through the action's ID, not
                        // object properties.
                        float fX = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_SubTitles_X);

                        fValue = fX;
                        break;
                    }
                case EnumPropertyType.EPT_Action_SubTitles_YTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fY = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_SubTitles_Y);
                        fValue = fY;
                        break;
                    }
                case EnumPropertyType.EPT_Action_SubTitles_WidthTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fWidth = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_SubTitles_Width);
                        fValue = fWidth;
                        break;
                    }
                case EnumPropertyType.EPT_Action_SubTitles_HeightTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fHeight = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_SubTitles_Height);

                        fValue = fHeight;
                        break;
                    }
                case EnumPropertyType.EPT_Action_SubTitles_AlphaTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fAlpha = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_SubTitles_Alpha);

                        fValue = fAlpha;
                        break;
                    }
                case EnumPropertyType.EPT_Action_SubTitles_RotationTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fRotation = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_SubTitles_Rotation);

                        fValue = fRotation;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Gate:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_Gate);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure1:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_Exposure1);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure2:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_Exposure2);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_Bloom_GaussCoefficient:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_GaussCoefficient);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Density:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Density);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Weight:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Weight);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Decay:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Decay);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Exposure:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Exposure);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Angle:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Angle);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_HDR_BrightGate:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_BrightGate);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_HDR_Rectify:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_Rectify);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_HDR_GrayLevel:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_GrayLevel);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_HDR_BloomScale:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_BloomScale);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_HDR_StarScale:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_StarScale);
                        fValue = param.fValue;
                        break;
                    }
                case EnumPropertyType.EPT_Action_PostRender_HDR_HDRScale:
                    {
                        KPostRenderParam param = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_Scale);
                        fValue = param.fValue;

                        break;
                    }
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // Track-blur values are also action properties.
                        float fDist = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_TrackBlur_SampleDist);

                        fValue = fDist;
                        break;
                    }
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fStrength = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_TrackBlur_SampleStrength);
                        fValue = fStrength;
                        break;
                    }
                //屏幕调色
                case EnumPropertyType.EPT_Action_ScreenSFX_XTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // The screen effect offsets are action properties as well.
                        float fX = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_ScreenSFX_X);
                        fValue = fX;
                        break;
                    }
                case EnumPropertyType.EPT_Action_ScreenSFX_YTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        float fY = (float)CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_Action_ScreenSFX_Y);
                        fValue = fY;
                        break;
                    }
                case EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeiguTuchuTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeimaoQingxieTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeimaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_TongkongDaxiaoTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_TongkongWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangyanjianGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiayanjianGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaDaxiaoTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuichunKaiheTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuijiaoWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaTuchuTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangchunHouduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiachunHouduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangchunWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiachunWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuozuijiaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_YouzuijiaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_LianjiaKuanduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_LianjiaGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuoyanXieshiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_YouyanXieshiTimeLine:
                    {
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                        // The actor's face parameters come back as one float array for the
                        // action's object.
                        float[] temp = (float[])CommandHelper.GetObjectProperty(action.ObjectID, EnumPropertyType.EPT_Object_Actor_FaceParams);

                        // The offset from the first face-lift timeline gives the index into the
                        // face parameter array; the third entry in the list reads temp[2]. This
                        // needs the enum values to be contiguous and in the same order as the
                        // array the engine returns.
                        int nValueIndex = (int)_Type - (int)EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine;
                        fValue = temp[nValueIndex];
                        break;
                    }
                case EnumPropertyType.EPT_Action_Material_TimeLine:
                    {

                        KTimeLineMaterial timeLineMaterial = _LineBase as KTimeLineMaterial;
                        // The material's ID names the subset whose parameters GetMaterialValue
                        // reads.
                        uint uSubsetId = timeLineMaterial.Material.ID;
                        // The material case needs the timeline object itself, because the subset
                        // ID comes from its Material.
                        fValue = GetMaterialValue(uSubsetId, _KeyFrameTimeLine);
                        break;
                    }
                default:
                    {
                        // Any type without a live source is keyed with the curve's own value at
                        // the cursor. This gives NaN when nothing can be sampled, which is stored
                        // as 0.
                        fValue = _Line.GetLogicalY(CurveDataEdit.TimeShaftCursorFrame);
                        if (Double.IsNaN(fValue))
                        {
                            fValue = 0;
                        }
                        break;
                    }
            }

            return fValue;
        }

        private void ClearCurveDataEditLine()
        {
            // While this flag is set, AfterLineControlerRemoved returns at once. Clearing the
            // control raises a remove event for every controller, and without the guard each one
            // would delete its KFrameKey from the model timeline. A visual reset would then wipe
            // the action's keys.
            m_bClearLines = true;
            CurveDataEdit.ClearLine();
            m_bClearLines = false;
        }

        private void buttonItemAutoSize_Click(object sender, System.EventArgs e)
        {

        }

        private void FrameKeyControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bShown = false;
            // Clearing unbinds the action. Removing the view stops further events from reaching a
            // closed form.
            ClearData();
            EditorConfig.Instance.SynInitTran = true;
            PlotDataManager.Instance.RemoveView(this);
        }

        private void FrameKeyControl_VisibleChanged(object sender, EventArgs e)
        {
        }

        public void CurveDataEditAutoResize()
        {
        }

        /// <summary>
        /// Only camera objects need the plot seeked after an edit; other objects return at once.
        /// </summary>
        private void SyncCamera()
        {
            // The bound object, not the action, decides whether a seek is needed. If no object is
            // found, nothing happens.
            KObject kObj = PlotDataManager.Instance.PlotData.GetObject(m_EditData.ObjectId);
            if (kObj == null)
                return;

            if (kObj.Type == EnumObjectType.MOT_CAMERA)
            {
                PlotSeekFrame();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Value-change notifications only raise this flag; the rebuild happens here on the
            // next timer tick. The WinForms default interval is 100 ms. Any number of changes
            // within one tick cost a single clear-and-refill instead of one per notification.
            if (m_RefreshCurveControl)
            {
                // The action is fetched before ClearData because ClearData resets ActionId to
                // uint.MaxValue. Fetching it afterwards would always miss.
                KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
                ClearData();

                // If the action has been deleted in the meantime, the panel stays empty.
                if (action != null)
                {
                    // The rebuild repeats AttachAction's steps but skips its same-ID shortcut,
                    // which would otherwise prevent the refill.
                    CurveDataEdit.MarkRegion(action.StartFrame, action.EndFrame);
                    m_EditData.BindData(action);
                    FillLine();
                }
                // The flag is lowered even when the action is gone, so an empty panel does not
                // retry on every tick.
                m_RefreshCurveControl = false;
            }
        }

        /// <summary>
        /// Unlike other value changes, this rebuilds at once rather than on the next tick. The
        /// action is fetched before ClearData resets its ID.
        /// </summary>
        private void OnFaceLiftTimeLineActivationChanged(PlotEventArg e)
        {
            // The action is read through the ID that is still bound. If it is gone, the panel is
            // left empty.
            KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
            ClearData();

            if (action != null)
            {
                // MarkRegion, BindData and FillLine run in the same order as in the timer rebuild.
                CurveDataEdit.MarkRegion(action.StartFrame, action.EndFrame);
                m_EditData.BindData(action);
                FillLine();
            }
        }

        /// <summary>
        /// Rows are matched by name. When several rows share the name, the last one becomes
        /// current.
        /// </summary>
        private void OnFaceLiftTimeLineSelected(PlotEventArg e)
        {
            // Param2 is expected to hold the row name. If it is not a string, text is null and
            // only rows with a null name match.
            string text = e.Param2 as string;
            
            // Every row of the control is searched, leaves and groups alike.
            List<Line> lines = CurveDataEdit.GetAllLine();
            foreach(Line line in lines)
            {
                if (line.Name != text)
                    continue;

                CurveDataEdit.SetCurrentLine(line.ID);
            }
        }

        /// <summary>
        /// Reads one material parameter for a leaf curve. The parameter is found by the name of the
        /// leaf's parent timeline. A Float uses its single value, vectors use the leaf's Index, and
        /// colors use Index on components scaled to 0 to 255. Other parameter types, and actions
        /// that are not material actions, give 0.
        /// </summary>
        private float GetMaterialValue(uint uSubsetId, KFrameTimeLine frameTimeLine)
        {
            float fValue = 0.0f;
            // The bound action must exist, because its ObjectID and Type are read directly.
            KAction action = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);
            uint ObjectId = action.ObjectID;

            if (action.Type == EnumActionType.EAT_Material)
            {
                // Parameters are fetched for the action's object and the given subset.
                KMaterial material = CommandHelper.GetMaterailParam(ObjectId, uSubsetId);
                // The parameter is looked up by the name of the leaf's parent timeline, so that
                // timeline's Name must match a parameter name.
                MTL_PARAM param = material[frameTimeLine.Parent.Name] ;
                // ParamType is converted through int to select the branch.
                EnumMtlInsParamType type = (EnumMtlInsParamType)(int)(param.ParamType);
                switch (type)
                {
                    case EnumMtlInsParamType.MPT_Float:
                        // A single float is unboxed, and the leaf's Index is not used.
                        fValue = (float)param.ParamValue;
                        break;
                    case EnumMtlInsParamType.MPT_Float2:
                    case EnumMtlInsParamType.MPT_Float3:
                    case EnumMtlInsParamType.MPT_Float4:
                        {
                            KVectorBase temp = param.ParamValue as KVectorBase;
                            // Index picks the component from the vector's ValueArray.
                            fValue = temp.ValueArray[frameTimeLine.Index];
                        }
                        break;
                    case EnumMtlInsParamType.MPT_Color:
                        {
                            Color temp = (Color)param.ParamValue;
                            D3DCOLORVALUE color = Helper.ColorToD3DColorValue(temp);
                            // The same 0 to 1 into 0 to 255 scaling as the environment colors: 1.0
                            // becomes 255.
                            float[] colors = { color.r * 255, color.g * 255, color.b * 255, color.a * 255 };

                            fValue = colors[frameTimeLine.Index];
                        }
                        break;
                    default:
                        // Other parameter types keep the initial 0.
                        break;
                }


            } 
            return fValue;
        }
    }
}
