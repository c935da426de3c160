/*
 * Packs one scene object under another as its child and unpacks it again, and can rewrite the
 * child's key-track animation so its motion carries over to the new space. A single shared
 * instance binds one action at a time into m_EditData. It mirrors that action's timelines as a
 * root, base and normal line tree inside a CurveDataEditWinFormControl, and it stores control ids
 * in the model keys and tags and model objects in the lines' Data, so each side can find the
 * other. Each space conversion walks all nine translation, rotation and scaling channels key frame
 * by key frame and seeks the plot to that frame's world time. At each frame it reads a transform
 * from the engine and moves the matching controllers, then resamples every channel from the
 * curves. ClearData ends each conversion, so the next AttachAction binds afresh even when the
 * action id repeats.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor2005.TimeLine;
using MovieEditor2005.DataLayer;
using CurveDataEditWinFormControlLib;
using CurveDataEditControlLib.Elements;
using CurveDataEditControlLib.ControlPoints;

namespace MovieEditor2005.ObjectPack
{
    /// <summary>
    /// Reached only through Instance, so the curve control, the edit data and m_CurrentRTS are
    /// shared by every pack and unpack call and hold one bound action at a time.
    /// </summary>
    public class KPackObjTool
    {
        /// <summary>
        /// Holds the bound action: its ids, text, type, frame range and the map from property type
        /// to timeline that the curve tree is built from. ActionId and ObjectId at uint.MaxValue
        /// mean nothing is bound.
        /// </summary>
        public class KLineEditData
        {
            private bool m_bIsPreView = false;
            private int m_nStartFrame = 0;
            private int m_nEndFrame = 0;

            private uint m_nObjectId = uint.MaxValue;
            private uint m_nActionId = uint.MaxValue;
            private string m_ActionText = string.Empty;
            private EnumActionType m_eActionType = EnumActionType.EAT_IllEgalActionType;
            /// <summary>
            /// BindData replaces this reference rather than filling it, so once bound it is the
            /// dictionary returned by the action's GetTimeLines, and Clear then empties that same
            /// dictionary.
            /// </summary>
            private Dictionary<EnumPropertyType, KTimeLineBase> m_mapTimeLine = new Dictionary<EnumPropertyType, KTimeLineBase>();

            public KLineEditData()
            { }

            public uint ObjectId
            {
                get { return m_nObjectId; }
                set { m_nObjectId = value; }
            }

            public uint ActionId
            {
                get { return m_nActionId; }
            }

            public string ActionText
            {
                get { return m_ActionText; }
            }

            public int StartFrame
            {
                get { return m_nStartFrame; }
                set { m_nStartFrame = value; }
            }

            public int EndFrame
            {
                get { return m_nEndFrame; }
                set { m_nEndFrame = value; }
            }

            public EnumActionType ActionType
            {
                get { return m_eActionType; }
            }

            public bool IsPreView
            {
                get { return m_bIsPreView; }
            }

            public Dictionary<EnumPropertyType, KTimeLineBase> MapTimeLine
            {
                get { return m_mapTimeLine; }
            }

            /// <summary>
            /// True only when an action id and an object id are set and at least one timeline is
            /// bound; a fresh or cleared instance fails on the action id alone.
            /// </summary>
            public bool IsVaild()
            {
                bool bRet = true;
                if (ActionId == uint.MaxValue ||
                    ObjectId == uint.MaxValue ||
                    MapTimeLine.Count == 0)
                    bRet = false;
                return bRet;
            }

            /// <summary>
            /// Resets the action fields and empties the timeline map, but leaves ObjectId,
            /// StartFrame and EndFrame as they were; BindData overwrites all three on the next
            /// bind.
            /// </summary>
            public void Clear()
            {
                m_ActionText = string.Empty;
                m_nActionId = uint.MaxValue;
                m_bIsPreView = false;
                m_eActionType = EnumActionType.EAT_IllEgalActionType;
                MapTimeLine.Clear();
            }

            /// <summary>
            /// Copies the action's fields and takes its timeline map. A null action leaves
            /// everything as it was, which after ClearData means an empty map, so FillLine then
            /// builds no lines.
            /// </summary>
            public void BindData(KAction action)
            {
                if (action == null)
                    return;

                m_bIsPreView = action.IsPreView;
                ObjectId = action.ObjectID;
                m_nActionId = action.ID;
                m_ActionText = action.Text;
                m_eActionType = action.Type;
                m_nStartFrame = action.StartFrame;
                m_nEndFrame = action.EndFrame;
                m_mapTimeLine = action.GetTimeLines();
            }

            /// <summary>
            /// Takes the largest GetMaxFrame over the given timelines, starting from -1, so a null
            /// or empty map returns -1; timelines whose maxima are 12, 40 and 7 give 40.
            /// </summary>
            public int ComputeMaxFrame(Dictionary<EnumPropertyType, KTimeLineBase> mapTimeLine)
            {
                int nRet = -1;
                if (mapTimeLine == null)
                    return nRet;
                foreach (KTimeLineBase item in mapTimeLine.Values)
                {
                    int nMax = item.GetMaxFrame();
                    if (nMax > nRet)
                        nRet = nMax;
                }
                return nRet;
            }
        }

        /// <summary>
        /// Level of a line in the tree that FillLine builds: one Root per bound action, one Base
        /// per KTimeLineBase beneath it, and one Normal per KFrameTimeLine beneath that, which
        /// carries the key controllers.
        /// </summary>
        private enum LineType
        {
            Root = 0,
            Base = 1,
            Normal = 2,
        }

        /// <summary>
        /// Kept in each Line.Data so a line can be traced to its level and model object: the
        /// KTimeLineBase for Base, the KFrameTimeLine for Normal, and null for Root.
        /// </summary>
        private class LineTag
        {
            public LineType Type;
            public object Data;
        }

        /// <summary>
        /// Hosts the lines and controllers that the conversions edit; keys are moved here first and
        /// each channel's frame data is then resampled from these curves.
        /// </summary>
        private CurveDataEditWinFormControl m_CurveDataControl = new CurveDataEditWinFormControl();

        // a line node for object line
        private int m_nRootLineId = -1;
        /// <summary>
        /// The single bound action. AttachAction skips rebinding while this ActionId equals the
        /// incoming action's id, so the ids stored in keys and tags stay valid.
        /// </summary>
        private KLineEditData m_EditData = new KLineEditData();


        /// <summary>
        /// Created when the type is first used; Instance returns this same object every time.
        /// </summary>
        private static KPackObjTool m_Instance = new KPackObjTool();

        /// <summary>
        /// Working transform for the world-to-local conversion. PackObj seeds it from the child's
        /// InitTrans before the first action, and ChangeWorldSpaceToLocalSpace overwrites only the
        /// channels that have keys, so unkeyed channels keep the seeded or last written value
        /// across every key-track action of the child.
        /// </summary>
        private KTRSValue m_CurrentRTS;

        public static KPackObjTool Instance
        {
            get { return KPackObjTool.m_Instance; }
        }

        /// <summary>
        /// Removes every line from the control and unbinds the action; m_nRootLineId goes back to
        /// -1, which means no root line exists.
        /// </summary>
        public void ClearData()
        {
            m_nRootLineId = -1;
            m_CurveDataControl.ClearLine();
            m_EditData.Clear();
        }

        /// <summary>
        /// Rebuilds the tree only when a different action comes in. A null action clears the data,
        /// binds nothing and leaves the tree empty, because FillLine returns on the empty map.
        /// </summary>
        private void AttachAction(KAction action)
        {
            if (action != null && action.ID == m_EditData.ActionId)
                return;

            ClearData();
            m_EditData.BindData(action);
            FillLine();
        }

        /// <summary>
        /// Adds the timeline as a top-level base line with no root above it.
        /// </summary>
        private void AddLine(KTimeLineBase _Line)
        {
            AddLineBase(_Line);
        }

        /// <summary>
        /// Builds a base line for the timeline and a child line per channel, and writes the new ids
        /// back into LineID, frameline.Tag and key.ID. Controllers are placed one key at a time at
        /// key.nFrame as stored, with no StartFrame offset.
        /// </summary>
        private void AddLineBase(KTimeLineBase _Line)
        {
            // first add trans base line
            // base line
            int nBaseID = m_CurveDataControl.AddLine(false);
            _Line.LineID = nBaseID;
            int LineID = -1;
            Line Base = m_CurveDataControl.GetLine(nBaseID);
            Base.Name = _Line.Name;
            LineTag tag = new LineTag();
            tag.Type = LineType.Base;
            tag.Data = _Line;
            Base.Data = tag;

            foreach (KFrameTimeLine frameline in _Line.TimeLines)
            {
                LineID = m_CurveDataControl.AddLine(Base, true);
                frameline.Tag = LineID;
                Line line = m_CurveDataControl.GetLine(LineID);
                LineTag Normaltag = new LineTag();
                Normaltag.Type = LineType.Normal;
                Normaltag.Data = frameline;
                line.Data = Normaltag;
                line.Name = frameline.Name;
                foreach (KFrameKey key in frameline.FrameKeys)
                {
                    int keyID = m_CurveDataControl.AddLineControler(line.ID, key.nFrame, key.Y);
                    key.ID = keyID;
                    LineControler controler = m_CurveDataControl.GetLineControler(keyID);
                    // A key whose controller cannot be fetched keeps its new id but gets no line
                    // type, no data and no handle positions.
                    if (controler != null)
                    {
                        controler.LineType = key.lineType;
                        controler.Data = key;
                        // Key control points hold X relative to their key, while the handles need
                        // the absolute logical X of the controller's frame.
                        controler.LeftCurveAdjustor.MoveTo(ConverToAbsolute(controler.Frame, key.ControlPoint1), false);
                        controler.RightCurveAdjustor.MoveTo(ConverToAbsolute(controler.Frame, key.ControlPoint2), false);
                    }

                }
            }
        }

        /// <summary>
        /// Builds the same base and channel lines as AddLineBase but beneath the given parent; if
        /// no line has that id, nothing is added. Controllers are shifted by StartFrame, so with
        /// StartFrame 30 a key at frame 5 sits at frame 35, the same offset MoveLineControl uses to
        /// find it.
        /// </summary>
        private void AddLine(int nLine, KTimeLineBase _Line)
        {
            Line Parent = m_CurveDataControl.GetLine(nLine);
            if (Parent == null)
                return;
            // first add trans base line
            // base line
            int nBaseID = m_CurveDataControl.AddLine(Parent, false);
            _Line.LineID = nBaseID;
            int LineID = -1;
            Line Base = m_CurveDataControl.GetLine(nBaseID);
            Base.Name = _Line.Name;
            LineTag tag = new LineTag();
            tag.Type = LineType.Base;
            tag.Data = _Line;
            Base.Data = tag;

            foreach (KFrameTimeLine frameline in _Line.TimeLines)
            {
                LineID = m_CurveDataControl.AddLine(Base, true);
                frameline.Tag = LineID;
                Line line = m_CurveDataControl.GetLine(LineID);
                LineTag Normaltag = new LineTag();
                Normaltag.Type = LineType.Normal;
                Normaltag.Data = frameline;
                line.Data = Normaltag;
                line.Name = frameline.Name;
                // Frames and values are gathered in key order and the controllers are added in one
                // batch call.
                List<int> frames = new List<int>();
                List<double> values = new List<double>();
                foreach (KFrameKey key in frameline.FrameKeys)
                {
                    frames.Add(key.nFrame + m_EditData.StartFrame);
                    values.Add(key.Y);
                }
                List<LineControler> controlers = m_CurveDataControl.AddLineControler(line.ID, frames, values);

                KFrameKey[] keys = frameline.FrameKeys;
           
                    // Pairs each returned controller with the key at the same index, so the
                    // returned list is read as being in key order; handle X is converted using the
                    // controller's shifted frame.
                    for (int i = 0; i < controlers.Count; ++i)
                    {
                        LineControler controler = controlers[i];
                        KFrameKey key = keys[i];
                        controler.LineType = key.lineType;
                        controler.Data = key;
                        controler.LeftCurveAdjustor.MoveTo(ConverToAbsolute(controler.Frame, key.ControlPoint1), false);
                        controler.RightCurveAdjustor.MoveTo(ConverToAbsolute(controler.Frame, key.ControlPoint2), false);
                    }
                
            }
        }

        /// <summary>
        /// Moves X from key-relative to the control's logical X for the frame and leaves Y
        /// unchanged. Point is a struct, so only the local copy changes: if Frame2LogicalX gives
        /// 200, then (-15, 3) becomes (185, 3).
        /// </summary>
        System.Windows.Point ConverToAbsolute(int nFrame, System.Windows.Point relativePos)
        {
            relativePos.X += m_CurveDataControl.Frame2LogicalX(nFrame);
            return relativePos;
        }

        // fill new line for object
        private void FillLine()
        {
            // Builds nothing when no timeline is bound, which leaves m_nRootLineId at -1. Any
            // exception while building is shown in a message box with its full text and is not
            // rethrown, so the caller carries on with whatever lines were built.
            try
            {
                if (m_EditData.MapTimeLine.Count == 0)
                    return;
                // to root line
                m_nRootLineId = m_CurveDataControl.AddLine(false);
                Line Root = m_CurveDataControl.GetLine(m_nRootLineId);
                Root.Name = m_EditData.ActionText;
                LineTag Roottag = new LineTag();
                Roottag.Type = LineType.Root;
                Roottag.Data = null;
                Root.Data = Roottag;
                foreach (KTimeLineBase line in m_EditData.MapTimeLine.Values)
                {
                    AddLine(m_nRootLineId, line);
                }
                // The root becomes the control's current line only after all of its children
                // exist.
                m_CurveDataControl.SetCurrentLine(m_nRootLineId);
            }
            catch (System.Exception e)
            {
                string msg = "KPackObjTool::FillLine() :" + e.ToString();
                MessageBox.Show(msg);
            }

        }

        /// <summary>
        /// Converts an action's start frame to world frames by adding, recursively, the start of
        /// the first action group on each ancestor element. The walk stops at an element with no
        /// parent or at a parent without a group. Example: start 5, parent group at 20, grandparent
        /// group at 100 with no further parent gives 5 + 20 + 100 = 125.
        /// </summary>
        private int GetStartFrameInWorldTime(KAction Action)
        {
            uint nObjectID = Action.ObjectID;
            KElement Element = PlotDataManager.Instance.PlotData.GetElementByObjectId(nObjectID);
            int nStartFrame = (int)Action[EnumPropertyType.EPT_ActionStartFrame];
            // I want to find a class action group
            if (Element.ParentID != uint.MaxValue)
            {
                KElement ParentElement = PlotDataManager.Instance.PlotData.GetElement(Element.ParentID);
                KAction[] Actions = ParentElement.Actions;
                KAction Group = null;
                foreach (KAction action in Actions)
                {
                    if (action.Type == EnumActionType.EAT_ActionGroup)
                    {
                        Group = action;
                        break;
                    }
                }
                if (Group == null)
                {
                    return nStartFrame;
                }
                else
                {
                    return GetStartFrameInWorldTime(Group) + nStartFrame;
                }

            }
            else
            {
                return nStartFrame;
            }
        }

        /// <summary>
        /// Makes the sub-object a child of the object. The parent element's first action group is
        /// made to cover the child's actions, and with bSpaceTurn every key-track action of the
        /// child is rewritten against the parent's transform before the engine pack. After packing,
        /// the child's InitTrans is replaced by its LocalTrans as read back.
        /// </summary>
        public void PackObj(uint nObjectId, uint nSubObjectId, bool bSpaceTurn, object Sender, bool bSenderMessage)
        {
            KObject ParentObject = PlotDataManager.Instance.PlotData.GetObject(nObjectId);
            KObject ChildObject = PlotDataManager.Instance.PlotData.GetObject(nSubObjectId);
            KElement ParentElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nObjectId);
            KAction[] ParentActions = ParentElement.Actions;
            KElement ChildElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nSubObjectId);
            KAction[] ChildActions = ChildElement.Actions;
            {
                // get parent group
                KActionGroup Group = null;
                foreach (KAction action in ParentActions)
                {
                    if (action.Type == EnumActionType.EAT_ActionGroup)
                    {
                        Group = action as KActionGroup;
                        break;
                    }
                }
                // get max end frame
                float MaxEndFrame = 0;
                // Latest end over the child's actions, start plus length: actions at 0 with length
                // 30 and at 40 with length 15 give 55; with no actions it stays 0.
                foreach (KAction ChildAction in ChildActions)
                {
                    float LocalEndFrame = (int)ChildAction[EnumPropertyType.EPT_ActionStartFrame] + (float)ChildAction[EnumPropertyType.EPT_ActionLength];
                    if (LocalEndFrame > MaxEndFrame)
                    {
                        MaxEndFrame = LocalEndFrame;
                    }
                }
                // if there is no group, creat one
                if (Group == null)
                {
                    List<KValue> PropertyValue = new List<KValue>();
                    // A new group starts at frame 0 and spans MaxEndFrame, so a child with no
                    // actions still gets a group of length 10.
                    if (ChildActions.Length == 0)
                        MaxEndFrame = 10;
                    PropertyValue.AddRange(new KValue[] {
                        new KValue(EnumPropertyType.EPT_ActionStartFrame, 0),
                        new KValue(EnumPropertyType.EPT_ActionLength, (float)MaxEndFrame) }
                    );
                    Group = PlotDataManager.Instance.AddAction(ParentElement.ID, EnumActionType.EAT_ActionGroup, PropertyValue,
                        false, Sender, bSenderMessage) as KActionGroup;
                }
                // fill the group exactly
                if ((float)Group[EnumPropertyType.EPT_ActionLength] < MaxEndFrame)
                {
                    PlotDataManager.Instance.ChangeActionValue(Sender, Group.ID, EnumPropertyType.EPT_ActionLength, MaxEndFrame, bSenderMessage);
                }
                // begin change action value
                {
                    if (bSpaceTurn)
                    {
                        // The group's world start is computed once for all actions, and the
                        // child's InitTrans seeds m_CurrentRTS before the first action is
                        // converted.
                        int nGroupStartFrame = GetStartFrameInWorldTime(Group);
                        m_CurrentRTS = ChildObject[EnumPropertyType.EPT_Object_InitTrans] as KTRSValue;
                        foreach (KAction ChildAction in ChildActions)
                        {
                            if (ChildAction.Type == EnumActionType.EAT_KeyTrack)
                                ChangeWorldSpaceToLocalSpace(ChildAction, ParentObject, nGroupStartFrame);
                        }

                    }

                    CommandHelper.DoPackObject(nSubObjectId, nObjectId);
                    ParentElement.AddChild(ChildElement);
                    {
                        // Read after the pack call and the element link, so the InitTrans stored
                        // on the child is its LocalTrans as the engine reports it at that point.
                        KTRSValue rtsValue = CommandHelper.GetObjectProperty(nSubObjectId, EnumPropertyType.EPT_Object_LocalTrans, 0) as KTRSValue;
                        PlotDataManager.Instance.ChangeObjectValue(Sender, nSubObjectId, EnumPropertyType.EPT_Object_InitTrans, rtsValue, false);
                    }
                }
            }
        }

        /// <summary>
        /// For one key-track action, each key takes the child's transform relative to the parent at
        /// that key's world frame. The channels are then resampled from the curves and clones are
        /// written back as the action's timelines. Binding the action builds the curve tree that
        /// MoveLineControl edits.
        /// </summary>
        private void ChangeWorldSpaceToLocalSpace(KAction Action, KObject ParentObject, int nGroupStartFrame)
        {
            CommandHelper.StartSeekPlot_Trans();
            KActionKeyTrack actionKeyTrack = Action as KActionKeyTrack;
            AttachAction(Action);
            // Channel order, shared with MoveLineControl's bLeft: 0 to 2 are translation x, y and
            // z, 3 to 5 rotation, 6 to 8 scaling. Each of the three timeline bases is read as
            // having at least three channels.
            KFrameTimeLine[] timeLine = new KFrameTimeLine[9];
            int[] CurrIndex = new int[9];
            List<KFrameTimeLine> TransTimeLines = (actionKeyTrack[EnumPropertyType.EPT_Action_Track_TransTimeLine] as KTimeLineBase).TimeLines;
            timeLine[0] = TransTimeLines[0];
            timeLine[1] = TransTimeLines[1];
            timeLine[2] = TransTimeLines[2];
            List<KFrameTimeLine> RotationTimeLines = (actionKeyTrack[EnumPropertyType.EPT_Action_Track_RotationTimeLine] as KTimeLineBase).TimeLines;
            timeLine[3] = RotationTimeLines[0];
            timeLine[4] = RotationTimeLines[1];
            timeLine[5] = RotationTimeLines[2];
            List<KFrameTimeLine> ScalingTimeLines = (actionKeyTrack[EnumPropertyType.EPT_Action_Track_ScalingTimeLine] as KTimeLineBase).TimeLines;
            timeLine[6] = ScalingTimeLines[0];
            timeLine[7] = ScalingTimeLines[1];
            timeLine[8] = ScalingTimeLines[2];

            for (int i = 0; i < 9; ++i)
            {
                CurrIndex[i] = 0;
            }

            // Merge walk over the nine key lists, each read as being in ascending frame order.
            // Each pass picks the smallest next key frame, marks the channels keyed there and
            // advances them. Translation X keys at 0 and 10 with rotation Y keys at 5 and 10 give
            // passes at 0, 5 and 10, and the last pass marks both channels.
            bool Finished = false;
            while (!Finished)
            {
                Finished = true;
                // Sentinel above any expected frame; if no channel has a key left, Finished stays
                // true and the walk ends.
                int nMinFrame = 100000000;
                for (int i = 0; i < 9; ++i)
                {
                    if (CurrIndex[i] < timeLine[i].FrameKeyCount)
                    {
                        int nFrame = timeLine[i].FrameKeys[CurrIndex[i]].nFrame;
                        if (nFrame < nMinFrame)
                        {
                            nMinFrame = nFrame;
                            Finished = false;
                        }
                    }
                }
                if (Finished == true) break;
                // Every channel tied at nMinFrame advances in the same pass, so each pass moves at
                // least one index forward and the loop ends after at most the total number of
                // keys.
                bool[] bLeft = new bool[9];
                for (int i = 0; i < 9; ++i)
                {
                    if (CurrIndex[i] < timeLine[i].FrameKeyCount)
                    {
                        int nFrame = timeLine[i].FrameKeys[CurrIndex[i]].nFrame;
                        if (nFrame == nMinFrame)
                        {
                            bLeft[i] = true;
                            CurrIndex[i]++;
                        }
                    }
                }

                // Keyed channels take their sampled frame data at this start-relative frame, and
                // unkeyed channels keep their earlier value. Rotations are converted from degrees
                // to radians here, and the result is converted back below.
                if (timeLine[0].FrameKeyCount > 0)
                    m_CurrentRTS.TranX = (float)timeLine[0].FrameData[nMinFrame];
                if (timeLine[1].FrameKeyCount > 0)
                    m_CurrentRTS.TranY = (float)timeLine[1].FrameData[nMinFrame];
                if (timeLine[2].FrameKeyCount > 0)
                    m_CurrentRTS.TranZ = (float)timeLine[2].FrameData[nMinFrame];
                if (timeLine[3].FrameKeyCount > 0)
                {
                    m_CurrentRTS.RotationX = (float)timeLine[3].FrameData[nMinFrame];
                    m_CurrentRTS.RotationX = (float)((m_CurrentRTS.RotationX / 180) * Math.PI);
                }
                if (timeLine[4].FrameKeyCount > 0)
                {
                    m_CurrentRTS.RotationY = (float)timeLine[4].FrameData[nMinFrame];
                    m_CurrentRTS.RotationY = (float)((m_CurrentRTS.RotationY / 180) * Math.PI);
                }
                if (timeLine[5].FrameKeyCount > 0)
                {
                    m_CurrentRTS.RotationZ = (float)timeLine[5].FrameData[nMinFrame];
                    m_CurrentRTS.RotationZ = (float)((m_CurrentRTS.RotationZ / 180) * Math.PI);
                }
                if (timeLine[6].FrameKeyCount > 0)
                    m_CurrentRTS.ScaleX = (float)timeLine[6].FrameData[nMinFrame];
                if (timeLine[7].FrameKeyCount > 0)
                    m_CurrentRTS.ScaleY = (float)timeLine[7].FrameData[nMinFrame];
                if (timeLine[8].FrameKeyCount > 0)
                    m_CurrentRTS.ScaleZ = (float)timeLine[8].FrameData[nMinFrame];

                // World frame is key frame plus the group's world start plus the action start: a
                // key at 10 in an action starting at 30, in a group at world frame 100, seeks
                // frame 140.
                CommandHelper.SeekPlot_Trans(nMinFrame + nGroupStartFrame + m_EditData.StartFrame);

                // get local space RTS
                {
                    // The parent's world transform at the frame just sought.
                    KTRSValue CurrRts = CommandHelper.GetObjectProperty(ParentObject.ID, EnumPropertyType.EPT_Object_Trans, 0) as KTRSValue;

                    // get relative RTS
                    RTS_Movie RelateRTS = new RTS_Movie();
                    {
                        // Both transforms are copied into unmanaged buffers for the engine's
                        // GetRelativeRTS, and its result is taken as the new local values; the
                        // buffers are freed right after the call.
                        IntPtr pRts0 = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(CurrRts.TRS));
                        System.Runtime.InteropServices.Marshal.StructureToPtr(CurrRts.TRS, pRts0, false);
                        IntPtr pRts1 = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(m_CurrentRTS.TRS));
                        System.Runtime.InteropServices.Marshal.StructureToPtr(m_CurrentRTS.TRS, pRts1, false);
                        InteractiveHelper<RTS_Movie> helper = new InteractiveHelper<RTS_Movie>();
                        RelateRTS = helper.GetProperty
                            <IntPtr, IntPtr>(pRts0, pRts1,
                            new InteractiveHelper<RTS_Movie>.delegateTwoParam<IntPtr, IntPtr>(EngineLayer.atlEditor.GetRelativeRTS));
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(pRts0);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(pRts1);
                    }
                    RelateRTS.Rotation.x = (float)((RelateRTS.Rotation.x / Math.PI) * 180);
                    RelateRTS.Rotation.y = (float)((RelateRTS.Rotation.y / Math.PI) * 180);
                    RelateRTS.Rotation.z = (float)((RelateRTS.Rotation.z / Math.PI) * 180);

                    // Controllers sit at key frame plus StartFrame, so the same offset finds them.
                    // Only channels keyed at this frame move, although every channel fed into the
                    // relative transform.
                    MoveLineControl(bLeft, RelateRTS, nMinFrame + m_EditData.StartFrame);
                }
            }
            CommandHelper.EndSeekPlot_Trans();
            // After the walk, each channel's FrameData is resampled from its edited curve over
            // StartFrame to EndFrame, and each timeline base is stored under the property type
            // held in its Tag.
            Dictionary<EnumPropertyType, KTimeLineBase> maps = m_EditData.MapTimeLine;
            foreach (KTimeLineBase tOldtimeline in maps.Values)
            {
                List<KFrameTimeLine> tlines = tOldtimeline.TimeLines;
                foreach (KFrameTimeLine tline in tlines)
                {
                    Line l = m_CurveDataControl.GetLine((int)tline.Tag);
                    tline.FrameData = l.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
                }
                EnumPropertyType type = (EnumPropertyType)tOldtimeline.Tag;
                PlotDataManager.Instance.ChangeActionValue(null, m_EditData.ActionId, type, tOldtimeline.Clone(), false);
            }
            // The action's new timelines are clones, so the working copy is let go: a later pack
            // or unpack of the same action binds its data as it is then.
            ClearData();
        }

        /// <summary>
        /// Writes the transform into the controller at nFrame on each channel marked in bLeft, and
        /// into that controller's key Y, so the curve and the model key agree before resampling.
        /// The indexes match the conversions' timeLine array, and a marked channel is expected to
        /// have a controller at nFrame.
        /// </summary>
        private void MoveLineControl(bool[] bLeft, RTS_Movie RelativeRTS, int nFrame)
        {
            Dictionary<EnumPropertyType, KTimeLineBase> maps = m_EditData.MapTimeLine;
            if (bLeft[0])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_TransTimeLine].TimeLines[0];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Trans.x);
                key.Y = RelativeRTS.Trans.x;
            }
            if (bLeft[1])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_TransTimeLine].TimeLines[1];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Trans.y);
                key.Y = RelativeRTS.Trans.y;
            }
            if (bLeft[2])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_TransTimeLine].TimeLines[2];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Trans.z);
                key.Y = RelativeRTS.Trans.z;
            }
            if (bLeft[3])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_RotationTimeLine].TimeLines[0];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Rotation.x);
                key.Y = RelativeRTS.Rotation.x;
            }
            if (bLeft[4])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_RotationTimeLine].TimeLines[1];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Rotation.y);
                key.Y = RelativeRTS.Rotation.y;
            }
            if (bLeft[5])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_RotationTimeLine].TimeLines[2];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Rotation.z);
                key.Y = RelativeRTS.Rotation.z;
            }
            if (bLeft[6])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_ScalingTimeLine].TimeLines[0];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Scaling.x);
                key.Y = RelativeRTS.Scaling.x;
            }
            if (bLeft[7])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_ScalingTimeLine].TimeLines[1];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Scaling.y);
                key.Y = RelativeRTS.Scaling.y;
            }
            if (bLeft[8])
            {
                KFrameTimeLine frameline = maps[EnumPropertyType.EPT_Action_Track_ScalingTimeLine].TimeLines[2];
                Line line = m_CurveDataControl.GetLine((int)frameline.Tag);
                LineControler lc = line.GetLineControlerByFrame(nFrame);
                KFrameKey key = lc.Data as KFrameKey;
                lc.MoveTo(nFrame, RelativeRTS.Scaling.z);
                key.Y = RelativeRTS.Scaling.z;
            }

        }

        /// <summary>
        /// Reverses PackObj, and does nothing unless the child's element currently has the parent's
        /// element as its parent. With bSpaceTurn, every key-track action of the child is resampled
        /// to world values first. The new timelines are written only after every action has been
        /// read, so each seek still evaluates the child with its keys unchanged.
        /// </summary>
        public void UnPackObj(uint nObjectId, uint nSubObjectId, bool bSpaceTurn, object Sender, bool bSenderMessage)
        {
            KObject ParentObject = PlotDataManager.Instance.PlotData.GetObject(nObjectId);
            KObject ChildObject = PlotDataManager.Instance.PlotData.GetObject(nSubObjectId);
            KElement ParentElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nObjectId);
            KAction[] ParentActions = ParentElement.Actions;
            KElement ChildElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nSubObjectId);
            KAction[] ChildActions = ChildElement.Actions;
            if (ChildElement.ParentID != ParentElement.ID)
                return;
            if (bSpaceTurn)
            {
                Dictionary<KAction, Dictionary<EnumPropertyType, KTimeLineBase>> MapActionTimeLine =
                    new Dictionary<KAction, Dictionary<EnumPropertyType, KTimeLineBase>>();
                foreach (KAction ChildAction in ChildActions)
                {
                    if (ChildAction.Type == EnumActionType.EAT_KeyTrack)
                        ChangeLocalSpaceToWorldSpace(ChildAction, ChildObject, ref MapActionTimeLine);
                }

                foreach (KAction action in MapActionTimeLine.Keys)
                {
                    Dictionary<EnumPropertyType, KTimeLineBase> Maps = MapActionTimeLine[action];
                    foreach (KTimeLineBase tOldtimeline in Maps.Values)
                    {
                        EnumPropertyType type = (EnumPropertyType)tOldtimeline.Tag;
                        PlotDataManager.Instance.ChangeActionValue(null, action.ID, type, tOldtimeline.Clone(), false);
                    }
                }
            }
            // After the engine unpack and the element unlink, InitTrans again takes the child's
            // LocalTrans as read back, as in PackObj.
            CommandHelper.DoUnPackObject(ChildObject.ID, ParentObject.ID);
            ParentElement.RemoveChild(ChildElement);
            {
                KTRSValue rtsValue = CommandHelper.GetObjectProperty(nSubObjectId, EnumPropertyType.EPT_Object_LocalTrans, 0) as KTRSValue;
                PlotDataManager.Instance.ChangeObjectValue(Sender, nSubObjectId, EnumPropertyType.EPT_Object_InitTrans, rtsValue, false);
            }
        }

        /// <summary>
        /// Uses the same key walk as ChangeWorldSpaceToLocalSpace, but each key takes the child's
        /// own transform at that frame, with no relative step and no use of m_CurrentRTS. The
        /// resulting timelines are collected in MapActionTimeLine and are not written here.
        /// </summary>
        private void ChangeLocalSpaceToWorldSpace(KAction Action, KObject ChildObject,
            ref Dictionary<KAction, Dictionary<EnumPropertyType, KTimeLineBase>> MapActionTimeLine)
        {
            CommandHelper.StartSeekPlot_Trans();
            KActionKeyTrack actionKeyTrack = Action as KActionKeyTrack;
            AttachAction(Action);
            KFrameTimeLine[] timeLine = new KFrameTimeLine[9];
            int[] CurrIndex = new int[9];
            List<KFrameTimeLine> TransTimeLines = (actionKeyTrack[EnumPropertyType.EPT_Action_Track_TransTimeLine] as KTimeLineBase).TimeLines;
            timeLine[0] = TransTimeLines[0];
            timeLine[1] = TransTimeLines[1];
            timeLine[2] = TransTimeLines[2];
            List<KFrameTimeLine> RotationTimeLines = (actionKeyTrack[EnumPropertyType.EPT_Action_Track_RotationTimeLine] as KTimeLineBase).TimeLines;
            timeLine[3] = RotationTimeLines[0];
            timeLine[4] = RotationTimeLines[1];
            timeLine[5] = RotationTimeLines[2];
            List<KFrameTimeLine> ScalingTimeLines = (actionKeyTrack[EnumPropertyType.EPT_Action_Track_ScalingTimeLine] as KTimeLineBase).TimeLines;
            timeLine[6] = ScalingTimeLines[0];
            timeLine[7] = ScalingTimeLines[1];
            timeLine[8] = ScalingTimeLines[2];
            // Includes the action's own start, so the seek below adds nothing else: a key at 10 in
            // an action at 30, in a group at world frame 100, seeks frame 140.
            int nGroupStartFrame = GetStartFrameInWorldTime(Action);
            for (int i = 0; i < 9; ++i)
            {
                CurrIndex[i] = 0;
            }

            bool Finished = false;
            while (!Finished)
            {
                Finished = true;
                int nMinFrame = 100000000;
                for (int i = 0; i < 9; ++i)
                {
                    if (CurrIndex[i] < timeLine[i].FrameKeyCount)
                    {
                        int nFrame = timeLine[i].FrameKeys[CurrIndex[i]].nFrame;
                        if (nFrame < nMinFrame)
                        {
                            nMinFrame = nFrame;
                            Finished = false;
                        }
                    }
                }
                if (Finished == true) break;
                bool[] bLeft = new bool[9];
                for (int i = 0; i < 9; ++i)
                {
                    if (CurrIndex[i] < timeLine[i].FrameKeyCount)
                    {
                        int nFrame = timeLine[i].FrameKeys[CurrIndex[i]].nFrame;
                        if (nFrame == nMinFrame)
                        {
                            bLeft[i] = true;
                            CurrIndex[i]++;
                        }
                    }
                }
                CommandHelper.SeekPlot_Trans(nMinFrame + nGroupStartFrame);

                KTRSValue CurrRts = CommandHelper.GetObjectProperty(ChildObject.ID, EnumPropertyType.EPT_Object_Trans, 0) as KTRSValue;

                // Rotation comes back in radians and is stored in the keys in degrees.
                RTS_Movie RelateRTS = CurrRts.TRS;

                RelateRTS.Rotation.x = (float)((RelateRTS.Rotation.x / Math.PI) * 180);
                RelateRTS.Rotation.y = (float)((RelateRTS.Rotation.y / Math.PI) * 180);
                RelateRTS.Rotation.z = (float)((RelateRTS.Rotation.z / Math.PI) * 180);

                MoveLineControl(bLeft, RelateRTS, nMinFrame + m_EditData.StartFrame);
            }
            CommandHelper.EndSeekPlot_Trans();
            Dictionary<EnumPropertyType, KTimeLineBase> maps = m_EditData.MapTimeLine;
            foreach (KTimeLineBase tOldtimeline in maps.Values)
            {
                List<KFrameTimeLine> tlines = tOldtimeline.TimeLines;
                foreach (KFrameTimeLine tline in tlines)
                {
                    Line l = m_CurveDataControl.GetLine((int)tline.Tag);
                    tline.FrameData = l.GetLogicalY(m_EditData.StartFrame, m_EditData.EndFrame);
                }
            }
            // The bound working timelines are stored per action, copied because ClearData below
            // empties the working map. The caller writes clones of them after every action has
            // been processed.
            MapActionTimeLine[Action] = new Dictionary<EnumPropertyType, KTimeLineBase>(maps);
            ClearData();

        }
    }
}
