/*
 * Mirrors the property timelines of one action as a tree of lines in a curve editing control, and
 * turns key requests on that tree into updated timelines for the plot data. Each public set, move
 * or remove call first rebinds to the given action: ClearData empties the control,
 * KLineEditData.BindData takes the action's ids, frame range and timeline map, and FillLine builds
 * a root line, a group line per timeline and sub-timeline, and a leaf line per frame timeline with
 * one control per stored key. Setting a key samples the live engine or editor value for each leaf
 * through GetKeyValue. Moving and removing act on the curve controls, and their events write back
 * into the KFrameKey held in each control's Data and resample that leaf's frame data. Stored keys
 * are relative to the action's start frame while the control works in absolute frames, and each
 * edit ends by handing a clone of every top-level timeline to PlotDataManager, optionally inside
 * one history group.
 */
using System;
using System.Collections.Generic;
using MovieEditor2005.DataLayer;
using CurveDataEditWinFormControlLib;
using CurveDataManageWinFormControlLib;
using CurveDataEditControlLib;
using CurveDataEditControlLib.Elements;
using CurveDataEditControlLib.Helpers;
using CurveDataEditControlLib.Events;
using CurveDataEditControlLib.Settings;
using MovieEditor2005.TimeLine;
using System.Windows.Forms;
using MovieEditor2005.Environment;
using CurveDataExpressionProviderLib;
using SequenceManageWinFormControlLib;
using System.Drawing;
using MovieEditor2005.Property;

namespace MovieEditor2005
{
    /// <summary>
    /// ActionFrameKeyer mirrors one action's property timelines as a tree of curve lines. It
    /// captures, moves and removes keys on that tree and pushes the resulting timelines back
    /// through PlotDataManager.
    /// </summary>
    class ActionFrameKeyer
    {
        #region 公共类
        /// <summary>
        /// 编辑控制记录编辑的活动信息
        /// </summary>
        public class KLineEditData
        {
            /// <summary>
            /// Copied from the action in BindData and reset to false by Clear; outside code can
            /// only read it through IsPreView.
            /// </summary>
            bool m_bIsPreView = false ;
            /// <summary>
            /// Absolute timeline frames of the bound action. Clear does not touch either value, so
            /// after a clear they still hold the previous action's range until the next BindData
            /// with a non-null action overwrites them.
            /// </summary>
            int m_nStartFrame = 0;
            int m_nEndFrame = 0;

            /// <summary>
            /// Both ids start at the unset marker that IsVaild tests for, so a freshly created
            /// instance reports itself invalid until BindData has run.
            /// </summary>
            uint m_nObjectId = (uint)4294967295U;
            uint m_nActionId = (uint)4294967295U;
            /// <summary>
            /// Becomes the name of the root curve line in FillLine; it is empty until an action is
            /// bound.
            /// </summary>
            string m_ActionText = string.Empty ;
            /// <summary>
            /// Starts at the illegal action type and returns to it on Clear, so a cleared instance
            /// never reports a usable type.
            /// </summary>
            EnumActionType m_eActionType = EnumActionType.EAT_IllEgalActionType;

            /// <summary>
            /// 编辑中的属性时间线
            /// </summary>
            Dictionary<EnumPropertyType, KTimeLineBase> m_mapTimeLine = new Dictionary<EnumPropertyType, KTimeLineBase>() ;

            /// <summary>
            /// 相关对象的id
            /// </summary>
            public uint ObjectId
            {
                get { return m_nObjectId; }
                // ObjectId is the only identity field with a setter; BindData goes through it,
                // while the action id, text and type are written straight to their fields.
                set { m_nObjectId = value; }
            }
            /// <summary>
            /// 读操作的Id
            /// </summary>
            public uint ActionId
            {
                // ActionId has no setter, so only BindData and Clear change it. IsVaild and every
                // action lookup made by the keyer, including the engine push, use this value.
                get { return m_nActionId; }
            }
            /// <summary>
            /// 读操作的 Text
            /// </summary>
            public string ActionText
            {
                get { return m_ActionText; }
            }

            /// <summary>
            /// StartFrame is both the offset between stored relative key frames and the absolute
            /// frames of the curve control, and the lower inclusive bound used by the range check.
            /// </summary>
            public int StartFrame
            {
                get { return m_nStartFrame; }
                set { m_nStartFrame = value; }
            }

            /// <summary>
            /// EndFrame is the upper inclusive bound used by the range check and the end of the
            /// range that is resampled into each frame timeline's FrameData.
            /// </summary>
            public int EndFrame
            {
                get { return m_nEndFrame; }
                set { m_nEndFrame = value; }
            }
            /// <summary>
            /// 读操作的 ActionType
            /// </summary>
            public EnumActionType ActionType
            {
                get { return m_eActionType; }
            }

            public bool IsPreView
            {
                get { return m_bIsPreView; }
            }

            /// <summary>
            /// 获取时间线集合
            /// </summary>
            public Dictionary<EnumPropertyType, KTimeLineBase> MapTimeLine
            {
                // The field itself is returned, not a copy, so callers that add or remove entries
                // change what FillLine builds and what _UpdateToEngine pushes.
                get { return m_mapTimeLine; }
            }
            /// <summary>
            /// 是否是编辑有效的对象
            /// </summary>
            public bool IsVaild(bool bCheckCanKey)
            {
                // Starts true so that, when bCheckCanKey is false, only the id and timeline-count
                // tests below can reject the data.
                bool bResult = true;

                if (bCheckCanKey)
                {
                    // The action is looked up again by id rather than cached, so the check
                    // reflects the plot data at the moment of the call.
                    KAction action = PlotDataManager.Instance.PlotData.GetAction(this.ActionId);

                    // An action id that no longer resolves to an action counts as invalid.
                    if (action == null) return false;

                    // The action's own answer becomes the result, but the tests below can still
                    // turn it to false; nothing after this point can turn a false back into true.
                    bResult = action.IsCanFrameKey();
                }
                
                // The all-ones value 4294967295 marks an unset id. An action with no timelines is
                // also invalid, because there would be nothing to key.
                if (
                    ((uint)this.ActionId == (uint)4294967295U)
                    ||
                    ((uint)this.ObjectId == (uint)4294967295U)
                    ||
                    (this.MapTimeLine.Count==0)
                    )
                {
                    bResult = false;
                }
                return bResult;
            }

            /// <summary>
            /// For example, with a start of 120 and an end of 200, frames 120 and 200 pass while
            /// 119 and 201 fail.
            /// </summary>
            public bool IsVaildRange(int nFrame)
            {
                // Both ends of the range are inclusive, in absolute timeline frames.
                bool bResult = m_nStartFrame <= nFrame && nFrame <= m_nEndFrame;
                return bResult;
            }

            /// <summary>
            /// Resets the action identity so that IsVaild fails afterwards. ClearData calls this
            /// only after the curve lines have been removed.
            /// </summary>
            public void Clear()
            {
                m_ActionText = string.Empty ;
                // The object id is left alone here and is overwritten on the next bind.
                m_nActionId = (uint)4294967295U;
                m_bIsPreView = false ;
                m_eActionType = EnumActionType.EAT_IllEgalActionType;
                // Empties the dictionary currently held, in place. BindData later replaces the
                // reference instead of refilling it, so an emptied map remains only when the next
                // bind is given null.
                this.MapTimeLine.Clear();
            }

            /// <summary>
            /// Overwrites every identity field, the frame range and the timeline map from the
            /// action, so nothing from the previous bind survives a bind with a non-null action.
            /// </summary>
            public void BindData(KAction action)
            {
                // A null action leaves the cleared data in place, so the validity check fails.
                if (action == null) return;

                m_bIsPreView = action.IsPreView;

                this.ObjectId = action.ObjectID;
                m_nActionId = action.ID;
                m_ActionText = action.Text;
                m_eActionType = action.Type;

                // The range is copied once here; if the action's frames change later, this copy
                // stays as it was until the next bind, which each public keyer call performs.
                m_nStartFrame = action.StartFrame;
                m_nEndFrame = action.EndFrame;

                // The timelines are shared with the action, not copied, so key edits change the
                // action's timelines directly.
                m_mapTimeLine = action.GetTimeLines();
            }

            /// <summary>
            /// Scans every timeline in the map passed in, not the bound map, and keeps the largest
            /// GetMaxFrame result. For example, maxima of 30, 75 and 12 give 75. Because the
            /// running maximum starts at -1, lines whose maxima are all -1 or lower still give -1.
            /// </summary>
            public int ComputeMaxFrame(Dictionary<EnumPropertyType, KTimeLineBase> mapTimeLine)
            {
                // The result is -1 when the map is null or empty.
                int nMax = -1;
                if (mapTimeLine == null) return nMax;

                int nTemp = -1;
                foreach (KTimeLineBase lineBase in mapTimeLine.Values)
                {
                    // Each timeline reports its own largest frame; only a strictly larger value
                    // replaces the running maximum, so ties keep the earlier value.
                    nTemp = lineBase.GetMaxFrame();
                    if (nTemp > nMax)
                    {
                        nMax = nTemp;
                    }
                }
                return nMax;
            }

        }

       /// <summary>
       /// Role of a curve line in the tree built by FillLine: one Root per bound action, a Base
       /// line for each top-level timeline, a Sub line for each nested timeline, and a Normal leaf
       /// for each frame timeline that holds keys.
       /// </summary>
       enum LineType
        {
            Root,
            Base,
            Sub,
            Normal,
        }
        /// <summary>
        /// LineTag is attached to every curve line. Root has no data, Base and Sub hold a timeline,
        /// and Normal holds the leaf frame timeline.
        /// </summary>
        class LineTag
        {
            /// <summary>
            /// The Type tells readers how to treat Data: GetKeyValue returns 0 unless the line is
            /// Normal, and GetParentLine stops climbing when it finds the requested type.
            /// </summary>
            public LineType Type;
            /// <summary>
            /// ActionFrameKeyer.LineType.Normal 
            ///    [ KFrameTimeLine]
            /// ActionFrameKeyer.LineType.Base
            ///    [ KTimeLineBase]
            /// </summary>
            public object Data ;
        }

        #endregion

        #region 私有成员
        /// <summary>
        /// The object given to the constructor, forwarded unchanged as the source argument of every
        /// ChangeActionValue call.
        /// </summary>
        object m_sender;
        /// <summary>
        /// True only while ClearData is running ClearLine; the removal handler returns at once
        /// while it is set.
        /// </summary>
        bool m_bClearLines = false;
        /// <summary>
        /// Created with the keyer and kept for its whole lifetime; its move and remove handlers are
        /// attached once, in the constructor, through BindEvent.
        /// </summary>
        CurveDataEditWinFormControl m_CurveDataControl = new CurveDataEditWinFormControl();
        /// <summary>
        /// Id of the root line of the current tree, or -1 when no tree has been built; SetFrameKey
        /// starts its recursive keying from this line.
        /// </summary>
        int m_nRootLineId = -1;

        /// <summary>
        /// A single edit-data object reused for every bind; it is cleared and rebound rather than
        /// replaced.
        /// </summary>
        KLineEditData m_EditData = new KLineEditData();


        /// <summary>
        /// The sender is stored before the events are bound. BindEvent is called only here, so each
        /// keyer attaches its two handlers exactly once.
        /// </summary>
        public ActionFrameKeyer(object sender)
        {
            this.m_sender = sender;
            this.BindEvent();
        }

        /// <summary>
        /// Returns the keyer to the empty state with no root line, no curve lines and no bound
        /// action. AttachAction runs it as the first step of every rebind.
        /// </summary>
        public void ClearData()
        {
            // The root id is reset first so that, if the next build is skipped because the map is
            // empty, no stale id points into the cleared control.
            m_nRootLineId = -1;

            // While this flag is set, the removal handler ignores the controls being cleared.
            // Without it, clearing the view would also delete every key from the bound timelines.
            m_bClearLines = true;
            m_CurveDataControl.ClearLine();
            m_bClearLines = false;
            // The edit data is cleared last, after the lines and their controls are gone; its
            // frame range is kept because Clear leaves it alone.
            m_EditData.Clear();
            
        }

        /// <summary>
        /// With a null action, ClearData empties the map, BindData returns early and FillLine adds
        /// no lines, so the validity check that follows in each public call fails.
        /// </summary>
        void AttachAction(KAction action)
        {
            // The old tree is cleared before binding so line ids and keys from the previous action
            // are not mixed in.
            this.ClearData();
            m_EditData.BindData(action);
            this.FillLine();
        }
        void BindEvent()
        {
            // Move and remove events keep the stored keys in step with the curve control.
            m_CurveDataControl.AfterLineControlerMoved += new EventHandler<LineControlerEventArgs>(AfterLineControlerMoved);
            this.m_CurveDataControl.AfterLineControlerRemoved += new EventHandler<LineControlerEventArgs>(AfterLineControlerRemoved);
        }

        /// <summary>
        /// Adds one leaf line under a group line for each frame timeline of the group's timeline,
        /// then recreates a curve control for every stored key on that leaf. A null line, a line
        /// without a LineTag, or a tag whose data is not a KTimeLineBase gets no leaves.
        /// </summary>
        void AddLeaf(Line parentLine)
        {
            if (parentLine == null) return;
            LineTag lineTag = parentLine.Data as LineTag;
            if (lineTag == null) return;

            // The group's timeline comes back out of the tag that AddLine attached before calling
            // here.
            KTimeLineBase timeLineBase = lineTag.Data as KTimeLineBase;
            if (timeLineBase == null) return;

            // These locals are reused across the frame timelines; each pass assigns them before
            // reading them.
            int nLine = -1;
            Line lineTemp = null;
            LineTag lt = null;
            List<int> listFrameset;
            List<double> listValue;
            List<LineControler> listLineControler = null;
            KFrameKey[] arrKey = null;

            foreach (KFrameTimeLine frameTimeLine in timeLineBase.TimeLines)
            {
                // Leaf lines are created with true as the second argument, while group lines in
                // AddLine pass false.
                nLine = m_CurveDataControl.AddLine(parentLine, true);
                // The frame timeline remembers its curve line id through its Tag.
                frameTimeLine.Tag = nLine;
                // The id is turned back into the Line object so that its tag, name and controls
                // can be set.
                lineTemp = m_CurveDataControl.GetLine(nLine);

                lt = new LineTag();
                lt.Type = LineType.Normal;
                lt.Data = frameTimeLine;
                // The tag must be in place before any control on this line is moved or removed,
                // because the handlers cast it to reach the frame timeline.
                lineTemp.Data = lt ;
                lineTemp.Name = frameTimeLine.Name;

                // Fresh lists for each frame timeline, so one leaf's keys never mix with
                // another's.
                listFrameset = new List<int>();
                listValue = new List<double>();
                foreach (KFrameKey fk in frameTimeLine.FrameKeys)
                {
                    // Stored keys hold frames relative to the action's start, while the curve
                    // control works in absolute timeline frames, so the start frame is added here.
                    // For example, a key at relative frame 10 on an action starting at 120 is
                    // drawn at frame 130.
                    listFrameset.Add(fk.nFrame + m_EditData.StartFrame);
                    // Values are passed through unchanged; only the frame is offset.
                    listValue.Add(fk.Y);
                }

                // The call returns the created controls, which the loop below pairs with the
                // stored keys.
                listLineControler = m_CurveDataControl.AddLineControler(lineTemp.ID, listFrameset, listValue);

                arrKey = frameTimeLine.FrameKeys;
                // The controls are paired with the keys by position, which assumes
                // AddLineControler returns them in the same order as the frame and value lists.
                // Each control keeps its key in Data so that move and remove events can reach the
                // stored key.
                for(int i=0;i<listLineControler.Count;i++)
                {
                    LineControler lc = listLineControler[i];
                    KFrameKey key = arrKey[i];
                    // The key's stored line type is put back on its control before the handles are
                    // placed.
                    lc.LineType = key.lineType;
                    lc.Data = key;
                    // Passing false to the tangent moves is meant to restore the saved control
                    // points without any side effects of a user drag. The keys must already be
                    // attached to Data before any move event could read them.
                    // The handles are stored relative to their key, as FrameKeyControl stores them.
                    lc.LeftCurveAdjustor.MoveTo(ConverToAbsolute(lc.Frame, key.ControlPoint1), false);
                    lc.RightCurveAdjustor.MoveTo(ConverToAbsolute(lc.Frame, key.ControlPoint2), false);
                }
                
            }

        }
        

        /// <summary>
        /// Adds a group line for one timeline under the line with id nLine, fills its leaves, then
        /// recurses into its sub-timelines with the new line as their parent. If nLine does not
        /// resolve to a line, the timeline and its whole subtree are skipped.
        /// </summary>
        void AddLine(int nLine, KTimeLineBase _Line)
        {
            // A parent id that does not resolve ends the call before any line or id is written.
            Line parentLine = m_CurveDataControl.GetLine(nLine);
            if (parentLine == null) return;

            //顶层 时间线的父级节点 就是 点击Action
            int nNewLine = m_CurveDataControl.AddLine(parentLine, false);
            // The line id is written back into the timeline so that its sub-timelines can be
            // attached under this line.
            _Line.LineID = nNewLine;
            Line newLine = m_CurveDataControl.GetLine(nNewLine);
            // The group line shows the timeline's own name.
            newLine.Name = _Line.Name;

            //如果没有 Parent 那它必定是一个 帧树
            LineType type = _Line.Parent == null ? LineType.Base : LineType.Sub;
            LineTag lt = new LineTag();
            lt.Type = type;
            lt.Data = _Line;
            // The tag must be attached before AddLeaf runs, because AddLeaf reads the timeline
            // back from this tag and adds nothing when it is absent.
            newLine.Data = lt;

            // The leaf curves are added before the sub-timelines, so each group lists its own
            // curves first.
            AddLeaf(newLine);

            #region 添加子级 时间线

            // Sub-timelines are added in the order GetSubLines returns them; an empty list ends
            // the recursion.
            List<KTimeLineBase> list = _Line.GetSubLines();
            foreach (KTimeLineBase lineBase in list)
            {
                // Recursion builds nested sub-timelines to any depth, each one as a Sub line under
                // its parent.
                AddLine(_Line.LineID, lineBase);
            }
            #endregion

        }

        /// <summary>
        /// Builds the whole tree for the bound edit data in the order root, group lines, then
        /// leaves with their controls. An exception stops the build and is shown in a message box,
        /// which can leave a partly built tree with m_nRootLineId already set.
        /// </summary>
        void FillLine()
        {
            try
            {
                // With no timelines there is no root line, and m_nRootLineId stays at -1.
                if (m_EditData.MapTimeLine.Count == 0) return;

                //新增 根节点
                m_nRootLineId = m_CurveDataControl.AddLine(false);

                // The root is fetched by the id just returned so that it can be named and tagged.
                Line rootLine = m_CurveDataControl.GetLine(m_nRootLineId);
                // The root line is labelled with the action's text.
                rootLine.Name = m_EditData.ActionText;

                LineTag lt = new LineTag();
                lt.Type = LineType.Root;
                // The root carries no data, only a tag marking it as Root, so GetKeyValue returns
                // 0 for it.
                lt.Data =null;
                rootLine.Data = lt;
                
                //以默认空间添加各个属性时间线，时间线的建立过程是有次序：
                // 根线 -> 基线节点 -> 子级线（子线可能会有多级） -> 动画
                foreach (KTimeLineBase lineBase in m_EditData.MapTimeLine.Values)
                {
                    // Top-level timelines are added in the enumeration order of the bound
                    // dictionary.
                    AddLine(m_nRootLineId, lineBase);
                }

                //重新设置编辑焦点
                // 根时间线

                m_CurveDataControl.SetCurrentLine(m_nRootLineId);
            }
            catch (Exception ex)
            {
                // ToString includes the exception type and stack trace, unlike ForceSetKey and
                // _UpdateToEngine, which show only the message.
                string str = "ActionFrameKeyer::FillLine() :" + ex.ToString();
                MessageBox.Show(str);
            }

        }

        /// <summary>
        /// Keys one line at nFrame, an absolute frame. A group line recurses into every child,
        /// while a line without children samples the current value and adds or moves the control at
        /// that frame. For example, keying a root with one translation group of three leaves
        /// creates or moves three controls at the same frame.
        /// </summary>
        private void ForceSetKey(Line _Line, int nFrame)
        {
            try
            {

                // A null line, such as a root id that no longer resolves, is ignored without a
                // message.
                if (_Line==null) return;

                #region 如果 _Line 还有子线，则将动画点递交给 子线
                // Group lines hold no keys themselves. A key request on a group is passed to every
                // descendant, so keying the root keys every property of the action at that frame.
                if (_Line.SubLines.Count != 0)
                {
                    // Only direct children are listed here; deeper levels are reached by the
                    // recursion.
                    List<Line> listLine = _Line.SubLines;

                    foreach (Line l in listLine)
                    {
                        // Each recursive call has its own try block, so a failure on one leaf is
                        // reported there and the siblings after it are still keyed.
                        this.ForceSetKey(l, nFrame);
                    }
                return;
                }
                #endregion

                #region 如果是个叶子线，则能真正第添加动画
                // The value is captured from the current engine or editor state, so the key
                // records whatever the scene shows right now.
                double fValue = GetKeyValue(_Line, (uint)nFrame);

                // The lookup uses the absolute frame, the same space in which AddLeaf created the
                // controls.
                LineControler lineControler = _Line.GetLineControlerByFrame(nFrame);

                // If a key already exists at this frame it is moved to the new value rather than
                // duplicated. The move raises AfterLineControlerMoved, which updates the stored
                // key.
                if (lineControler == null)
                {
                   // A newly created control has no key yet, so AddFrameKey builds one and
                   // attaches it.
                   int nLineConId = m_CurveDataControl.AddLineControler(_Line.ID,  nFrame,  fValue);

                   // The id returned by AddLineControler is turned back into the control object so
                   // its position and handles can be read.
                   lineControler = m_CurveDataControl.GetLineControler(nLineConId);

                    // AddFrameKey stores the new key in the frame timeline and resamples its frame
                    // data.
                    AddFrameKey(lineControler);
                }
                else
                {
                    // Only the control is moved here; the stored key is brought up to date by the
                    // moved handler, not by this call.
                    this.ModifyFrmaeKeyValue(lineControler, nFrame, fValue);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // The message uses only the exception text, not the stack trace.
                string str = "ActionFrameKeyer::ForceSetKey :" + ex.Message ;
                MessageBox.Show(str);
            }
        }

        /// <summary>
        /// Turns a handle position into one relative to its key: the logical X of the key's frame
        /// is subtracted and Y is left unchanged. Because System.Windows.Point is a struct, only
        /// the local copy changes. For example, a handle at X 640 on a key whose frame maps to
        /// logical X 650 becomes -10.
        /// </summary>
        System.Windows.Point ConverToRelative(int nFrame, System.Windows.Point logicalPos)
        {
            logicalPos.X -= m_CurveDataControl.Frame2LogicalX(nFrame);
            return logicalPos;
        }

        /// <summary>
        /// The inverse of ConverToRelative: in the same example, -10 plus 650 gives 640 again. The
        /// round trip holds only while Frame2LogicalX maps the key frame the same way when the key
        /// is saved and when it is restored.
        /// </summary>
        System.Windows.Point ConverToAbsolute(int nFrame, System.Windows.Point relativePos)
        {
            relativePos.X += m_CurveDataControl.Frame2LogicalX(nFrame);
            return relativePos;
        }

        /// <summary>
        /// Creates a stored key for a control that has none, links the two through the control's
        /// Data and adds the key to the leaf's frame timeline. A null control does nothing.
        /// </summary>
        private void AddFrameKey(LineControler lineControler)
        {
            if (lineControler == null) return;

            // A new key is built for every call, so this is only used for controls that
            // ForceSetKey has just created.
            KFrameKey fk = new KFrameKey();
            // The key takes the control's id.
            fk.ID = lineControler.ID;
            // This is the reverse of the offset applied when filling the lines: the control's
            // absolute frame minus the action start gives the relative frame stored in the key.
            // For example, 130 minus 120 gives 10.
            fk.Frame = lineControler.Frame - this.m_EditData.StartFrame;
            // The value is stored as is, with no scaling.
            fk.Y = lineControler.Y;
            // Both handles are saved relative to the key frame so that AddLeaf can restore them
            // later with ConverToAbsolute.
            fk.ControlPoint1 = ConverToRelative(lineControler.Frame, lineControler.LeftCurveAdjustor.LogicalPosition);
            fk.ControlPoint2 = ConverToRelative(lineControler.Frame, lineControler.RightCurveAdjustor.LogicalPosition);
            fk.lineType = lineControler.LineType;
            // Setting Data here lets later move and remove events find this key.
            lineControler.Data = fk;

            // The control's line is the leaf that ForceSetKey keyed, and its tag was set by
            // AddLeaf.
            LineTag lt = lineControler.Line.Data as LineTag;
            // The cast expects the tag to hold a KFrameTimeLine, as the leaf tags set in AddLeaf
            // do.
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)lt.Data;
            frameTimeLine.AddFrameKey(fk);

            //关系（插值）数据
            frameTimeLine.FrameData = lineControler.Line.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);

        }

        /// <summary>
        /// Moves the control to the given absolute frame and value; persisting the change is left
        /// to OnChangeFrameKey.
        /// </summary>
        private void ModifyFrmaeKeyValue(LineControler lineControler, int nFrame, double fValue)
        {

            lineControler.MoveTo(nFrame, fValue);
        }

        /// <summary>
        /// Copies the control's current value, frame, handles and line type back into the key held
        /// in its Data, then resamples the leaf's frame data. The moved handler calls it for each
        /// reported move.
        /// </summary>
        private void OnChangeFrameKey(LineControler lineControler)
        {

            // The cast expects the control to carry a key already, which AddLeaf and AddFrameKey
            // set when they create controls.
            KFrameKey fk = (KFrameKey)lineControler.Data;
            // The value is taken from the control after the move, so the stored key matches what
            // is drawn.
            fk.Y = lineControler.Y;
            // The moved key is stored relative to the action start, the same as in AddFrameKey, so
            // the data keeps its meaning when the action itself is shifted on the timeline.
            fk.Frame = lineControler.Frame - this.m_EditData.StartFrame;
            fk.ControlPoint1 = ConverToRelative(lineControler.Frame, lineControler.LeftCurveAdjustor.LogicalPosition);
            fk.ControlPoint2 = ConverToRelative(lineControler.Frame, lineControler.RightCurveAdjustor.LogicalPosition);
            fk.lineType = lineControler.LineType;

            // The control's own line leads back to the frame timeline through its tag.
            LineTag lt = lineControler.Line.Data as LineTag;
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)lt.Data;

            // The previous maximum frame is read before the frame data is replaced.
            int nLastFrame = frameTimeLine.MaxFrame;
            //更新帧数据
            frameTimeLine.FrameData = lineControler.Line.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
           
        }

        /// <summary>
        /// 从具体 偏移帧的 属性 得到属性值
        /// </summary>
        /// <param name="_Line">编辑器底层的数据</param>
        /// <param name="uTimeShaftFrame">时间轴上的帧</param>
        /// <returns></returns>
        private double GetKeyValue(Line _Line,uint uTimeShaftFrame)
        {
            // Every line built by FillLine has a tag, so the tag is read without a null test.
            LineTag _LineTag = _Line.Data as LineTag;
            // Only leaf lines map to a single channel value. Group lines yield 0.
            if (_LineTag.Type != LineType.Normal)
            {
                return 0;
            }

            // For a Normal line the tag data is the leaf's frame timeline, whose Index selects a
            // channel below.
            KFrameTimeLine _FrameTimeLine = _LineTag.Data as KFrameTimeLine;

            //得到每个组内的参数
            Line parentLine = GetParentLine(_Line, LineType.Base);
            LineTag parentLineTag = parentLine.Data as LineTag;
            KTimeLineBase TimeLineBase = parentLineTag.Data as KTimeLineBase;

            // The top-level timeline's Tag must hold an EnumPropertyType, the same value
            // UpdateLineDataToEngine reads when pushing.
            EnumPropertyType eType = (EnumPropertyType)TimeLineBase.Tag;

            // Starts at 0, which is also what the environment cases return when their action or
            // effect cannot be found.
            double fValue = 0;

            switch (eType)
            {

                #region 平移
                case EnumPropertyType.EPT_Action_Track_TransTimeLine:
                    {
                        // The action is fetched by id on each call rather than cached.
                        KAction curAction = (KAction)PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);
                        uint nObjID_ = curAction.ObjectID;

                        // For bind and camera-bind actions, the transform is read from the edited
                        // element's object when that element has a live object. Otherwise the
                        // action's own object is used.
                        if (curAction.Type == EnumActionType.EAT_Bind)
                        {
                            // A bind action only switches objects when its edited element resolves
                            // and has a live object.
                            KActionBind acCamera = curAction as KActionBind;
                            KElement elem = PlotDataManager.Instance.PlotData.GetElement(acCamera.EditElementID);
                            if (elem != null && elem.MovieObject != null)
                            {
                                nObjID_ = elem.MovieObject.ID;
                            }
                        }
                        else if (curAction.Type == EnumActionType.EAT_CameraBind)
                        {
                            KActionCameraBind acCamera = curAction as KActionCameraBind;
                            KElement elem = PlotDataManager.Instance.PlotData.GetElement(acCamera.EditElementID);
                            if (elem != null && elem.MovieObject != null)
                            {
                                nObjID_ = elem.MovieObject.ID;
                            }
                        }

                        // Translation, rotation and scale all come from the one local transform
                        // property sampled at the given frame; only the fields picked afterwards
                        // differ.
                        KTRSValue trsValue = (KTRSValue)CommandHelper.GetObjectProperty(nObjID_, EnumPropertyType.EPT_Object_LocalTrans, uTimeShaftFrame);

                        float[] fArrValue = new float[3] { trsValue.TranX, trsValue.TranY, trsValue.TranZ };
                        // The frame timeline Index selects the channel: 0 is X, 1 is Y and 2 is Z.
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                #endregion

                #region 旋转
                case EnumPropertyType.EPT_Action_Track_RotationTimeLine:
                    {
                        // Rotation uses the same object choice and the same transform read as
                        // translation.
                        KAction curAction = (KAction)PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);
                        uint nObjID_ = curAction.ObjectID;

                        if (curAction.Type == EnumActionType.EAT_Bind)
                        {
                            KActionBind acCamera = curAction as KActionBind;
                            KElement elem = PlotDataManager.Instance.PlotData.GetElement(acCamera.EditElementID);
                            if (elem != null && elem.MovieObject != null)
                            {
                                nObjID_ = elem.MovieObject.ID;
                            }
                        }
                        else if (curAction.Type == EnumActionType.EAT_CameraBind)
                        {
                            KActionCameraBind acCamera = curAction as KActionCameraBind;
                            KElement elem = PlotDataManager.Instance.PlotData.GetElement(acCamera.EditElementID);
                            if (elem != null && elem.MovieObject != null)
                            {
                                nObjID_ = elem.MovieObject.ID;
                            }
                        }

                        KTRSValue trsValue = (KTRSValue)CommandHelper.GetObjectProperty(nObjID_, EnumPropertyType.EPT_Object_LocalTrans , uTimeShaftFrame);

                        float[] fArrValueRad = new float[3] { trsValue.RotationX, trsValue.RotationY, trsValue.RotationZ };

                        // All three components are converted before one is picked by Index.
                        for (int i = 0; i < fArrValueRad.Length; i++)
                        {
                            // The engine gives rotation in radians, and the curves store degrees.
                            // For example, pi/2 becomes 90.
                            fArrValueRad[i] = (float)(fArrValueRad[i] / Math.PI * 180);
                        }

                        fValue = fArrValueRad[_FrameTimeLine.Index];
                    }
                    break;
                #endregion

                #region 缩放
                case EnumPropertyType.EPT_Action_Track_ScalingTimeLine:
                    {
                        // Scale uses the same object choice and is keyed without conversion.
                        KAction curAction = (KAction)PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);
                        uint nObjID_ = curAction.ObjectID;

                        if (curAction.Type == EnumActionType.EAT_Bind)
                        {
                            KActionBind acCamera = curAction as KActionBind;
                            KElement elem = PlotDataManager.Instance.PlotData.GetElement(acCamera.EditElementID);
                            if (elem != null && elem.MovieObject != null)
                            {
                                nObjID_ = elem.MovieObject.ID;
                            }
                        }
                        else if (curAction.Type == EnumActionType.EAT_CameraBind)
                        {
                            KActionCameraBind acCamera = curAction as KActionCameraBind;
                            KElement elem = PlotDataManager.Instance.PlotData.GetElement(acCamera.EditElementID);
                            if (elem != null && elem.MovieObject != null)
                            {
                                nObjID_ = elem.MovieObject.ID;
                            }
                        }

                        KTRSValue trsValue = (KTRSValue)CommandHelper.GetObjectProperty(nObjID_, EnumPropertyType.EPT_Object_LocalTrans, uTimeShaftFrame);

                        float[] fArrValue = new float[3] { trsValue.ScaleX, trsValue.ScaleY, trsValue.ScaleZ };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                #endregion

                #region camera
                case EnumPropertyType.EPT_Action_CameraTrack_PosTimeline:
                    {
                        // The editor returns position, look-at and roll packed in one float array,
                        // which is assigned to a fresh EditorData so that its camera fields can be
                        // read.
                        float[] fArrCamPos = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                        EditorData _Data = new EditorData();
                        _Data.CameraPosAnLookAtRoll = fArrCamPos;
                        // The camera values come from the editor's live camera, so the frame
                        // argument does not affect them.
                        float[] fCam = new float[] { _Data.m_CameraPosX, _Data.m_CameraPosY, _Data.m_CameraPosZ };
                        // Index 0 to 2 picks X, Y or Z of the camera position.
                        fValue = fCam[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine:
                    {
                        // Same packed read as the position case, taking the look-at fields
                        // instead.
                        float[] fArrCamPos = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                        EditorData _Data = new EditorData();
                        _Data.CameraPosAnLookAtRoll = fArrCamPos;
                        float[] fCam = new float[] { _Data.m_CameraLookAtX, _Data.m_CameraLookAtY, _Data.m_CameraLookAtZ };
                        fValue = fCam[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_CameraPerspective_NearTimeLine:
                    {
                        // The near plane is keyed as returned, without conversion; the far case
                        // below does the same.
                        float fNear = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraNear);
                        fValue = fNear;
                    }
                    break;
                case EnumPropertyType.EPT_Action_CameraPerspective_FarTimeLine:
                    {
                        float fFar = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFar);
                        fValue = fFar;
                    }
                    break;
                case EnumPropertyType.EPT_Action_CameraPerspective_RollTimeLine:
                    {
                        float[] fArrCamPos = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                        EditorData _Data = new EditorData();
                        _Data.CameraPosAnLookAtRoll = fArrCamPos;
                        // Roll is converted from radians to degrees, the same as rotation. For
                        // example, pi becomes 180.
                        float fRoll = (float)(_Data.m_CameraRoll / Math.PI * 180);
                        fValue = fRoll;
                    }
                    break;
                case EnumPropertyType.EPT_Action_CameraPerspective_FovTimeLine:
                    {
                        float fFov = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFov);
                        // The field of view is stored in degrees. For example, 0.785 radians
                        // becomes about 45.
                        fFov = (float)(fFov / Math.PI * 180);
                        fValue = fFov;
                    }
                    break;
                #endregion

                #region DynamicWeather
                case EnumPropertyType.EPT_Action_Weather_DensityTimeLine:
                    {
                        // Weather values come from the current dynamic weather settings and depend
                        // on neither the action nor the frame argument.
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec, 
                                                                              out fInitSpeed, 
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                              out fWeatherBrightness,
                                                                              out nMaxNum);

                        // One call returns every weather parameter, and each case keeps only the
                        // one it needs.
                        fValue = fParticlesPerSec;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Weather_SpeedTimeLine:
                    {
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        // The same call as the density case, keeping the initial speed output.
                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec,
                                                                              out fInitSpeed,
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                              out fWeatherBrightness,
                                                                              out nMaxNum);

                        fValue = fInitSpeed;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Weather_LengthTimeLine:
                    {
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec,
                                                                              out fInitSpeed,
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                               out fWeatherBrightness,
                                                                              out nMaxNum);

                        fValue = fLength;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Weather_WidthTimeLine:
                    {
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec,
                                                                              out fInitSpeed,
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                               out fWeatherBrightness,
                                                                              out nMaxNum);

                        fValue = fWidth;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Weather_AlphaTimeLine:
                    {
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec,
                                                                              out fInitSpeed,
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                               out fWeatherBrightness,
                                                                              out nMaxNum);

                        fValue = fAplha;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Weather_WindTimeLine:
                    {
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec,
                                                                              out fInitSpeed,
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                               out fWeatherBrightness,
                                                                              out nMaxNum);

                        fValue = fWind;
                    }
                    break;
                case EnumPropertyType.EPT_ACtion_Weather_BrightNessTimeLine:
                    {
                        float fParticlesPerSec, fInitSpeed, fLength, fWidth, fAplha, fWind, fWeatherBrightness;
                        int nMaxNum;

                        CommandHelper.GetDynamicWeatherParameters(out fParticlesPerSec,
                                                                              out fInitSpeed,
                                                                              out fLength,
                                                                              out fWidth,
                                                                              out fAplha,
                                                                              out fWind,
                                                                               out fWeatherBrightness,
                                                                              out nMaxNum);

                        fValue = fWeatherBrightness;
                    }
                    break;

                #endregion

                #region 环境光

                case EnumPropertyType.EPT_Action_EnvLight_Color0:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;
                        
                        // All light effects of this type are fetched, then one is chosen by the
                        // action's environment index.
                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        // A bound action that is not an environment light, or an id with no
                        // action, yields 0 rather than an error.
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action==null)
                            return fValue;

                        // The action's environment index selects which effect instance of this
                        // type it edits. It must be a valid index into the returned array.
                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        // A missing effect at that index also yields 0.
                        if (envEffect!=null)
                        lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Light colour 0 reads the diffuse colour; colours 1 and 2 below read
                        // ambient and specular, and colours 3 to 6 read entries 0 to 3 of
                        // m_ColorArgs.
                        D3DCOLORVALUE d3dCorVal = lightParam.m_D3DLight.Diffuse;

                        // Colour channels are scaled from 0 to 1 up to 0 to 255, in r, g, b, a
                        // order by Index. For example, 0.5 becomes 127.5.
                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvLight_Color1:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect != null)
                            lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Same lookup as colour 0, reading the ambient colour.
                        D3DCOLORVALUE d3dCorVal = lightParam.m_D3DLight.Ambient;

                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvLight_Color2:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect != null)
                            lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Same lookup, reading the specular colour.
                        D3DCOLORVALUE d3dCorVal = lightParam.m_D3DLight.Specular;

                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvLight_Color3:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect != null)
                            lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Colours stored as packed ARGB integers are converted to floats before
                        // they are scaled to 0 to 255.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb((int)lightParam.m_ColorArgs[0]));

                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvLight_Color4:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect != null)
                            lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Same conversion as colour 3, from m_ColorArgs entry 1.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb((int)lightParam.m_ColorArgs[1]));

                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvLight_Color5:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect != null)
                            lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Same conversion, from m_ColorArgs entry 2.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb((int)lightParam.m_ColorArgs[2]));

                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;


                case EnumPropertyType.EPT_Action_EnvLight_Color6:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect != null)
                            lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);
                        else
                            return fValue;

                        // Same conversion, from m_ColorArgs entry 3.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb((int)lightParam.m_ColorArgs[3]));

                        float[] fArrValue = new float[4] { d3dCorVal.r * 255,
                            d3dCorVal.g * 255, 
                            d3dCorVal.b * 255, 
                            d3dCorVal.a * 255 };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvLight_Direction:
                    {
                        KENVEFFLIGHT_DESCSTRUCT lightParam;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT);
                        KActionEnvLight action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLight;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        lightParam = (KENVEFFLIGHT_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT, envEffect.Handle);

                        // Direction components are keyed raw, with Index 0 to 2 for x, y and z; no
                        // 0 to 255 scaling applies here.
                        float[] fArrValue = new float[3] { lightParam.m_D3DLight.Direction.x,
                            lightParam.m_D3DLight.Direction.y, 
                            lightParam.m_D3DLight.Direction.z };
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;

                #endregion

                #region skyfarmountain

                case EnumPropertyType.EPT_Action_EnvFarMountain_FogBlendFactor:
                    {
                        KEnvEffectStruct_FarMoutain envStruct;

                        // Far-mountain values come from the effect chosen by the action's
                        // environment index, the same way as the light cases.
                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFarMountain;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);

                        // Factors stored from 0 to 1 are keyed as percentages. For example, 0.25
                        // becomes 25.
                        fValue = envStruct.m_fFogBlendFactor * 100;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvFarMountain_TexFactor:
                    {
                        KEnvEffectStruct_FarMoutain envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFarMountain;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);

                        // The texture factor is scaled to a percentage the same way as the fog
                        // blend factor.
                        fValue = envStruct.m_fTexFactor * 100;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvFarMountain_AlphaFactor:
                    {
                        KEnvEffectStruct_FarMoutain envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFarMountain;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);

                        fValue = envStruct.m_fAlphaFactor * 100;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTexBlendRatio:
                    {
                        KEnvEffectStruct_FarMoutain envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFarMountain;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);

                        fValue = envStruct.m_fBlendRatio * 100;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvFarMountain_FogColor:
                    {
                        KEnvEffectStruct_FarMoutain envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN);
                        KActionEnvFarMountain action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFarMountain;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_FarMoutain)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN, envEffect.Handle);

                        // The fog colour is an int ARGB value passed straight to Color.FromArgb,
                        // then scaled like the other colours.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb(envStruct.m_d3dc_FogColor));


                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                #endregion

                #region Cloud
                case EnumPropertyType.EPT_Action_EnvCloud_Visibility:
                    {
                        KEnvEffectStruct_Cloud envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvCloud;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);

                        // Cloud visibility is scaled to a percentage like the far-mountain
                        // factors.
                        fValue = envStruct.m_fVisibility * 100;
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvCloud_DiffuseColor:
                    {
                        KEnvEffectStruct_Cloud envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvCloud;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);

                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb(envStruct.m_diffuseColor));


                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvCloud_AmbientColor:
                    {
                        KEnvEffectStruct_Cloud envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvCloud;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);

                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb(envStruct.m_ambientColor));


                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTexBlendRatio:
                    {
                        KEnvEffectStruct_Cloud envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                        KActionEnvCloud action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvCloud;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KEnvEffectStruct_Cloud)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, envEffect.Handle);

                        // The cloud blend ratio is also keyed as a percentage.
                        fValue = envStruct.m_fBlendTexRatio * 100;
                    }
                    break;
                #endregion

                #region Fog

                case EnumPropertyType.EPT_Action_EnvFog_Color:
                    {

                        KEnvEffectStruct_Fog envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG);
                        KActionEnvFog action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFog;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KEnvEffectStruct_Fog)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG, envEffect.Handle);
                        // Fog colour follows the same colour conversion; the start and end values
                        // below are keyed unscaled.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb(envStruct.m_FogColor));


                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvFog_StartValue:
                    {

                        KEnvEffectStruct_Fog envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG);
                        KActionEnvFog action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFog;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_Fog)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG, envEffect.Handle);

                        fValue = envStruct.m_fFogStartValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvFog_EndValue:
                    {

                        KEnvEffectStruct_Fog envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG);
                        KActionEnvFog action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvFog;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        envStruct = (KEnvEffectStruct_Fog)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG, envEffect.Handle);

                        fValue = envStruct.m_fFogEndValue;
                    }
                    break;

                #endregion

                #region Skybox
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopColor:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        // Skybox colours are stored as xrgb values and cast to int before
                        // Color.FromArgb.
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb((int)envStruct.d3dc_xrgb_TopColor));


                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvSkyBox_MidColor:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(Color.FromArgb((int)envStruct.d3dc_xrgb_MidColor));


                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvSkyBox_TopPercent:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);

                        // Unlike the far-mountain and cloud factors, the skybox percentages are
                        // keyed without multiplying by 100.
                        fValue = envStruct.fTopPercent;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvSkyBox_TopMidBlendPercent:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);

                        fValue = envStruct.fTop_MidBlendPercent;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvSkyBox_MidPercent:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);

                        fValue = envStruct.fMidPercent;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvSkyBox_MidBotmBlendPercent:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);

                        fValue = envStruct.fMid_BotmBlendPercent;
                    }
                    break;

                case EnumPropertyType.EPT_Action_EnvSkyBox_BotmPercent:
                    {
                        KENVEFFSKYBOX_DESCSTRUCT envStruct;

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX);
                        KActionEnvSkyBox action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvSkyBox;
                        if (action == null)
                            return fValue;

                        int nEnvIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                        KEnvEffect envEffect = arrEffect[nEnvIndex];

                        if (envEffect == null)
                        { return fValue; }

                        envStruct = (KENVEFFSKYBOX_DESCSTRUCT)CommandHelper.GetEnvEffectData(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX, envEffect.Handle);

                        fValue = envStruct.fBotmPercent;
                    }
                    break;
                #endregion

                #region LensLare
                case EnumPropertyType.EPT_Action_EnvLensFlare_Visibility:
                    {
                        KActionEnvLeanFlare action = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId) as KActionEnvLeanFlare;
                        // The lens flare's effect type is read from the action's own environment
                        // type property rather than fixed in the case.
                        EnumENVEFF_TYPE eEffType = (EnumENVEFF_TYPE)action[EnumPropertyType.EPT_Action_EnvBase_EnvType];

                        EnumPropertyType eEditType = KEnvEffect.GetActionType(eEffType);

                        KEnvEffect[] arrEffect = KEnvironmentManager.Instance.GetEnvEffect(eEffType);
                        // The lens flare reads the first effect of the action's environment type
                        // and does not use the environment index.
                        KEnvEffect envEffect = arrEffect[0];

                        KEnvEffectStruct_LensLare envStruct = (KEnvEffectStruct_LensLare)CommandHelper.GetEnvEffectData(eEffType, envEffect.Handle);

                        // Lens flare visibility is keyed as a percentage, like cloud visibility.
                        fValue = envStruct.m_fVisibility * 100;
                    }
                    break;


                #endregion

                #region pointlight

                case EnumPropertyType.EPT_Action_PointLight_RadiusTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction( this.m_EditData.ActionId);
                        // Point light radius and colour are read from the action's object without
                        // a frame argument, so the frame being keyed does not change them.
                        float fRadius = (float)CommandHelper.GetObjectProperty(kAction.ObjectID,
                                                                                                  EnumPropertyType.EPT_PointLight_Radius);
                        fValue = fRadius;
                    }
                    break;
                case EnumPropertyType.EPT_Action_PointLight_ColorTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);
                        Color colorValue = (Color)CommandHelper.GetObjectProperty(kAction.ObjectID,
                                                                                                    EnumPropertyType.EPT_PointLight_Color);
                        D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(colorValue);
                        float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                            d3dCorVal.g * 255,
                            d3dCorVal.b * 255,
                            d3dCorVal.a * 255 };

                        // Point light colour channels follow the same 0 to 255 scaling by Index as
                        // the other colours.
                        fValue = fArrValue[_FrameTimeLine.Index];
                    }
                    break;
                #endregion

                #region 添加后处理
                case EnumPropertyType.EPT_Action_PostRender_DofDis:
                    {
                        KPostRenderParam kPostRenderParam;

                        // Post-render values are global parameters chosen only by their type; the
                        // action, the object and the frame do not affect them.
                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.DOF_Dis);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_DofNear:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.DOF_Near);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;
                case EnumPropertyType.EPT_Action_PostRender_DofFar:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.DOF_Far);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                #endregion

                #region 字幕时间线

                // Subtitle and screen effect values are read as action properties rather than
                // object properties.
                case EnumPropertyType.EPT_Action_SubTitles_XTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);
                        
                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_SubTitles_X);
                    }
                    break;

                case EnumPropertyType.EPT_Action_SubTitles_YTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_SubTitles_Y);

                    }
                    break;

                case EnumPropertyType.EPT_Action_SubTitles_WidthTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_SubTitles_Width);
                    }
                    break;

                case EnumPropertyType.EPT_Action_SubTitles_HeightTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_SubTitles_Height);
                    }
                    break;

                case EnumPropertyType.EPT_Action_SubTitles_AlphaTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_SubTitles_Alpha);
                    }
                    break;

                case EnumPropertyType.EPT_Action_SubTitles_RotationTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_SubTitles_Rotation);
                    }
                    break;
                                   
                #endregion


                #region 添加后处理

                case EnumPropertyType.EPT_Action_PostRender_Bloom_Gate:
                    {
                        KPostRenderParam kPostRenderParam;

                        // The bloom, god ray, HDR and track blur cases all follow this single
                        // post-render parameter read, differing only in the parameter type.
                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_Gate);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure1:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_Exposure1);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure2:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_Exposure2);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_Bloom_GaussCoefficient:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.Bloom_GaussCoefficient);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;


                //GodRay


                case EnumPropertyType.EPT_Action_PostRender_GodRay_Density:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Density);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_GodRay_Weight:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Weight);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Decay:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Decay);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_GodRay_Exposure:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Exposure);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_GodRay_Angle:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.GodRay_Angle);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;


                //HDR

                case EnumPropertyType.EPT_Action_PostRender_HDR_BrightGate:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_BrightGate);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_HDR_Rectify:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_Rectify);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;
                case EnumPropertyType.EPT_Action_PostRender_HDR_GrayLevel:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_GrayLevel);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_HDR_BloomScale:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_BloomScale);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_HDR_StarScale:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_StarScale);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                case EnumPropertyType.EPT_Action_PostRender_HDR_HDRScale:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.HDR_Scale);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                //TrackBlur

                case EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.TrackBlur_SampleDist);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;


                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine:
                    {
                        KPostRenderParam kPostRenderParam;

                        kPostRenderParam = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.TrackBlur_SampleStrength);

                        fValue = kPostRenderParam.fValue;
                    }
                    break;

                #endregion

                #region 屏幕特效时间线


                case EnumPropertyType.EPT_Action_ScreenSFX_XTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_ScreenSFX_X);
                    }
                    break;

                case EnumPropertyType.EPT_Action_ScreenSFX_YTimeLine:
                    {
                        KAction kAction = PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);

                        fValue = (float)CommandHelper.GetActionProperty(kAction.ID,
                                                                         EnumPropertyType.EPT_Action_ScreenSFX_Y);

                    }
                    break;

                #endregion


                #region FaceLift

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
                        // The whole face parameter array is read from the action's object, then
                        // one element is picked by offset.
                        KAction acFaceLift = PlotDataManager.Instance.PlotData.GetAction(m_EditData.ActionId);

                        float[] fArrValue = (float[])CommandHelper.GetObjectProperty
                            (acFaceLift.ObjectID, EnumPropertyType.EPT_Object_Actor_FaceParams);

                        // Face-shape timelines map onto the face parameter array by their offset
                        // from the first face-shape enum member, so the enum members must stay
                        // contiguous and in the same order as the engine's array. For example, the
                        // third face-shape member reads element 2.
                        int nIndex = eType - EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine;

                        fValue = fArrValue[nIndex];
                    }
                    break;

                #endregion

                #region 材质

                case EnumPropertyType.EPT_Action_Material_TimeLine:
                    {
                        // For material timelines the Base ancestor's timeline is a
                        // KTimeLineMaterial, and its Material id names the subset to read.
                        KTimeLineMaterial matTimeLine = TimeLineBase as KTimeLineMaterial; 
                        uint uSubsetId = matTimeLine.Material.ID;                       
                        // Material values are looked up by the material's subset id.
                        fValue = GetMaterialValue(uSubsetId, (KFrameTimeLine)_FrameTimeLine);

                    }
                    break;

                #endregion
                // Property types without a case are sampled from their own curve at the time-shaft
                // cursor. A curve with no keys gives NaN, which is stored as 0.
                default:
                    {
                        //取时间轴光标所在帧的值
                        fValue = _Line.GetLogicalY((int)m_CurveDataControl.TimeShaftCursorFrame);

                        if (double.IsNaN( fValue ))
                            fValue = 0;
                    }
                    break ;
            }

            // The value is returned as a double, though most cases produce a float.
            return fValue;
        }

        /// <summary>
        /// Rebinds to the action, checks that it can be keyed and that nFrame is inside its range,
        /// keys every leaf at nFrame starting from the root, then pushes all timelines with
        /// history. When a check fails it shows a message and returns false without setting any
        /// key.
        /// </summary>
        public bool SetFrameKey(KAction action, int  nFrame)
        {
            // Every public edit rebuilds the line tree from the given action. As a result, this
            // keyer only holds the state of the last action it was handed.
            AttachAction(action);

            // Passing true also requires the action to report that it can be frame-keyed. Move and
            // remove skip that check.
            if (!this.IsValid(true))
            {
                // A null action is named null in the message.
                String strName = "null";
                if (action != null)
                {
                    strName = action.Name;
                }
                string str = string.Format("[{0}] can not Set FrameKey!", strName);

                System.Windows.Forms.MessageBox.Show(str);
                return false ;
            }

            // The frame is an absolute timeline frame and must fall inside the action's inclusive
            // start and end range.
            if (!m_EditData.IsVaildRange(nFrame))
            {
                String strInfo = string.Format("nFrame [{0}], not in Vaild Range [{1},{2}]",
                    nFrame, m_EditData.StartFrame, this.m_EditData.EndFrame);

                System.Windows.Forms.MessageBox.Show(strInfo);
                return false;
            }

            // Keying starts at the root line, and ForceSetKey then walks down to every leaf
            // property line.
            Line line = m_CurveDataControl.GetLine(m_nRootLineId);

            this.ForceSetKey(line, nFrame);


            // Setting a key always records history, while move and remove let the caller choose.
            _UpdateToEngine(true);

            // True only means the checks passed; failures inside ForceSetKey or the engine update
            // are reported by message box and do not change the result.
            return true;
        }

        /// <summary>
        /// Rebinds to the action and shifts existing controls by frame offsets. For example, a map
        /// of 5 to controls 3 and 7 and of -2 to control 9 moves controls 3 and 7 five frames later
        /// and control 9 two frames earlier. Unlike SetFrameKey, no range check is made here.
        /// </summary>
        public bool MoveFrameKey(KAction action,Dictionary<int, List<int>> mapOffsetFrame, bool bEnableHistory)
        {
            this.AttachAction(action);

            // Passing false skips the action's own keyability test, so only the ids and the
            // timeline count are checked.
            if (!this.IsValid(false))
            {
                String strName = "null";
                if (action != null)
                {
                    strName = action.Name;
                }
                string str = string.Format("[{0}] can not Move FrameKey!", strName);

                System.Windows.Forms.MessageBox.Show(str);
                return false;
            }
            

            // Each map entry pairs one frame offset with the control ids to shift by that offset,
            // so keys moved by different amounts need separate entries.
            foreach (KeyValuePair<int, List<int>> _item in mapOffsetFrame)
            {
                //偏移帧数
                int nOffSet = _item.Key;
                //需要偏移的关键帧
                m_CurveDataControl.MoveLineControler(_item.Value, nOffSet);
            }

            // The engine is updated once, after every offset has been applied.
            _UpdateToEngine(bEnableHistory);

            return true;
        }

        /// <summary>
        /// Rebinds to the action, removes the controls at the listed absolute frames, which drops
        /// their stored keys through the removed handler, then pushes all timelines.
        /// </summary>
        public bool RemoveFrameKey(KAction action, List<int> listFrame, bool bEnableHistory)
        {
            this.AttachAction(action);

            if (!this.IsValid(false))
            {
                String strName = "null";
                if (action != null)
                {
                    strName = action.Name;
                }
                string str = string.Format("[{0}] can not Remove FrameKey!", strName);

                System.Windows.Forms.MessageBox.Show(str);
                return false;
            }
            
            // Frames outside the action range are reported and skipped, while the remaining frames
            // are still removed. The update below runs even if every frame was skipped.
            foreach (int nFrame in listFrame)
            {
                if (!m_EditData.IsVaildRange(nFrame))
                {
                    String strInfo = string.Format("nFrame [{0}], not in Vaild Range [{1},{2}]",
                        nFrame, m_EditData.StartFrame, this.m_EditData.EndFrame);

                    System.Windows.Forms.MessageBox.Show(strInfo);

                    continue;
                }
                // The removal fires AfterLineControlerRemoved, which drops the matching stored
                // key.
                m_CurveDataControl.RemoveLineControlerByFrame(nFrame);
            }

            _UpdateToEngine(bEnableHistory);

            // True is returned even when some or all frames were out of range.
            return true;

        }

        /// <summary>
        /// Checks the bound edit data, with or without the action's keyability test.
        /// </summary>
        bool IsValid(bool bCheckCanKey)
        {
            return this.m_EditData.IsVaild(bCheckCanKey);
        }

        /// <summary>
        /// Pushes every top-level timeline of the bound action to the plot data, optionally inside
        /// one named history group. Errors are shown in a message box and not rethrown.
        /// </summary>
        private void _UpdateToEngine(bool bEnableHistory)
        {
            // The engine updates for all timelines are grouped under one history entry, so a
            // single undo reverts them together.
            if (bEnableHistory)
            {
                //开启历史
                MovieEditor2005.History.KHistoryManager.Instance.BeginGroup("改值");
            }

            try
            {
                //编辑的时间线集合
                Dictionary<EnumPropertyType, KTimeLineBase>.ValueCollection valueCollection =
                   m_EditData.MapTimeLine.Values;

                // Only top-level timelines are pushed. Their clones carry the sub-timelines,
                // because UpdateLineDataToEngine rejects any timeline that has a parent.
                foreach (KTimeLineBase timeLine in valueCollection)
                {
                    // The try wraps the whole loop, so an exception on one timeline stops the push
                    // of the timelines after it for this call.
                    this.UpdateLineDataToEngine(timeLine);
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show("SceneForm::_UpdateToEngine " + ex.Message,  "错误");
            }

            // The group is closed outside the try block, so a failed update still ends it and no
            // history group is left open.
            if (bEnableHistory)
            {
                //关闭历史
                MovieEditor2005.History.KHistoryManager.Instance.EndGroup();
            }
        }

        /// <summary>
        /// Only top-level timelines can be pushed, and their property type comes from the timeline
        /// Tag.
        /// </summary>
        private void UpdateLineDataToEngine(KTimeLineBase timeLine)
        {
            // Validity is checked again for each timeline pushed, without the keyability test.
            if (!this.IsValid(false))
            {
                MessageBox.Show("m_EditData.EditorActionId值无效！");
                return;
            }
            
            //更改数据 ProporyType 要从动作时间线上取
            EnumPropertyType eType;
                
            
            if (timeLine.Parent == null)
            {
                // The property type is read from the timeline's Tag, which must hold an
                // EnumPropertyType.
                eType = (EnumPropertyType)timeLine.Tag;
                // A clone is handed over so the engine's copy is separate from the timelines this
                // editor keeps changing.
                PlotDataManager.Instance.ChangeActionValue(this.m_sender,
                    m_EditData.ActionId,
                    eType,
                    timeLine.Clone(),
                    true);
            }
            else
            {
                string str = "无效！！不是根节点的 TimeLineBase";
                MessageBox.Show(str);
            }
        }

        /// <summary>
        /// Drops the stored key of a removed control from its leaf's frame timeline and resamples
        /// that timeline over the action range.
        /// </summary>
        void AfterLineControlerRemoved(object sender, LineControlerEventArgs e)
        {
            // The control is being cleared for a rebind, so the stored key must stay.
            if (this.m_bClearLines) return;

            // Only leaf lines carry controls, so the tag here always holds a frame timeline.
            LineTag lineTag = e.CurrentLineControler.Line.Data as LineTag;

            // A direct cast, which expects the control's line to be a leaf whose tag holds a
            // KFrameTimeLine.
            KFrameTimeLine frameTimeLine = (KFrameTimeLine)lineTag.Data ;

            // The key object was attached by AddLeaf or AddFrameKey, so the frame timeline is
            // asked to remove that same key.
            KFrameKey key = (KFrameKey)e.CurrentLineControler.Data;

            frameTimeLine.RemoveFrameKey(key);

            //关系（插值）数据 范围
            frameTimeLine.FrameData = e.CurrentLineControler.Line.
                GetLogicalY(this.m_EditData.StartFrame, this.m_EditData.EndFrame);
        }

        /// <summary>
        /// Every reported move of a control becomes an update of its stored key.
        /// </summary>
        void AfterLineControlerMoved(object sender, LineControlerEventArgs e)
        {
            this.OnChangeFrameKey(e.CurrentLineControler);
        }

        /// <summary>
        /// This climbs the parents until it reaches a line whose tag has the requested type. It
        /// returns null when it reaches the root without a match.
        /// </summary>
        private Line GetParentLine(Line _Line, LineType TargetType)
        {
            // The search starts at the parent, so the line itself is never returned even if its
            // own type matches.
            if (_Line.Parent == null) return null; 
            Line returnLine = _Line.Parent;

            // Each ancestor is expected to carry a LineTag, as every line built by FillLine does.
            LineTag lineTag = returnLine.Data as LineTag;
            if (lineTag.Type != TargetType)
            {
                returnLine = GetParentLine(returnLine, TargetType);
            }
            return returnLine;
        }

        /// <summary>
        /// Reads one channel of a material parameter for the given subset of the action's object.
        /// Float parameters give the value itself, vector parameters the component at Index, and
        /// colour parameters a 0 to 255 channel; any other parameter type, or a non-material
        /// action, gives 0.
        /// </summary>
        private float GetMaterialValue(uint uSubsetId, KFrameTimeLine frameTimeLine)
        {
            float fValue = 0;
            // The action is fetched by id on each call, as in GetKeyValue.
            KAction curAction = (KAction)PlotDataManager.Instance.PlotData.GetAction(this.m_EditData.ActionId);
            uint nObjID_ = curAction.ObjectID;

            // Non-material actions return 0.
            if (curAction.Type == EnumActionType.EAT_Material)
            {
                // All parameters of the subset are fetched together and then looked up by name.
                KMaterial materialParams = CommandHelper.GetMaterailParam(nObjID_, uSubsetId);
                // The parameter is found by the parent timeline's name, so the curve group names
                // must match the material parameter names.
                MTL_PARAM material_param = materialParams[frameTimeLine.Parent.Name];

            // Parameter types without a case leave the value at 0.
            switch (material_param.ParamType)
            {

                case EnumMtlInsParamType.MPT_Float:
                        {
                            // A float parameter holds a single value, so Index is not used.
                            fValue = (float)(material_param.ParamValue);
                        }
                        break;

                    case EnumMtlInsParamType.MPT_Float2:
                    case EnumMtlInsParamType.MPT_Float3:
                    case EnumMtlInsParamType.MPT_Float4:
                        {
                            // The component is chosen by Index, for example 2 for the third
                            // component of a Float3.
                            KVectorBase vectorBase = material_param.ParamValue as KVectorBase;
                            // For vector parameters, Index selects the component.
                            fValue = vectorBase.ValueArray[frameTimeLine.Index];
                        }
                        break;

                case EnumMtlInsParamType.MPT_Color:
                    {
                            // Colour parameters are held as Color values and pass through the same
                            // conversion as light colours.
                            Color colorValue = (Color)material_param.ParamValue;
                            D3DCOLORVALUE d3dCorVal = Helper.ColorToD3DColorValue(colorValue);
                            float[] fArrValue = new float[4] {   d3dCorVal.r * 255,
                                                                 d3dCorVal.g * 255,
                                                                 d3dCorVal.b * 255,
                                                                 d3dCorVal.a * 255 };

                            // Colour parameters are keyed as 0 to 255 channels, the same as light
                            // colours.
                            fValue = fArrValue[frameTimeLine.Index];
                        }
                    break;
            }

            }
            return fValue;
        }
        #endregion 私有成员






    }
}
