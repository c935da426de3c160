/*
 * Imports a per-frame camera animation stored as INI sections and turns it into a new camera
 * element, a director element and three actions in the plot data. ImportMaxAni first reads every
 * frame into CameraFrameDataList, then calls the Add methods in a fixed order: AddCamera and
 * AddDirector store the new element IDs in m_nCameraID and m_nDirectorID, which the three action
 * builders then use. The position and look-at tracks go to the camera, while the FOV track and the
 * active-camera action go to the director. Each track is built as a text string in the layout that
 * KTimeLineXYZ.Parse or KTimeLine.Parse reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MovieEditor2005.TimeLine;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using CurveDataEditControlLib.Utils;
using System.Windows;


namespace MovieEditor2005
{
    public class KMaxCameraAniLoader
    {
        /// <summary>
        /// Index of the last imported frame, that is, frame count minus one; it serves as both the
        /// action length and the upper end of each timeline's useful range.
        /// </summary>
        private int nFrameNum = 0;

        /// <summary>
        /// One INI frame section after conversion: positions already scaled and axis-swapped, FOV
        /// as read, and nFrame equal to the section index.
        /// </summary>
        class KCameraFrameData
        {
            public Positon3D Position = new Positon3D();
            public Positon3D LookatPosition = new Positon3D();
            public int nFrame = 0;
            public float fFov = 0f;
        }

        /// <summary>
        /// Filled by ImportMaxAni in ascending frame order; the Add methods walk it in that order
        /// to build their key lists.
        /// </summary>
        private List<KCameraFrameData> CameraFrameDataList = new List<KCameraFrameData>();

        /// <summary>
        /// Both IDs stay Helper.ID_ERROR until AddCamera and AddDirector succeed.
        /// </summary>
        private uint m_nCameraID = Helper.ID_ERROR;
        private uint m_nDirectorID = Helper.ID_ERROR;

        public void ImportMaxAni(string strFileName)
        {
           // Capacity handed to ReadIniFile together with strRet; the same builder is reused for
           // every read below.
           int nMaxRetNum = 260;
           StringBuilder strRet = new StringBuilder(nMaxRetNum);
           FileHelper.ReadIniFile("ROOT", "frameNum", "0", strRet, nMaxRetNum, strFileName);

           // frameNum is a count, as in KMaxKeyTrack; nFrameNum keeps the last frame index. A
           // missing frameNum yields "0", giving no frame; a non-numeric value throws before
           // anything is added.
           nFrameNum = Int32.Parse(strRet.ToString().Trim()) - 1;

           // Inclusive bound on the last index: frameNum 100 reads sections 0frame through
           // 99frame.
           for (int i = 0; i <= nFrameNum; ++i)
           {
                string sFrame = i + "frame";
                KCameraFrameData FrameData = new KCameraFrameData();
                FileHelper.ReadIniFile(sFrame, "Position", "0,0,0", strRet, nMaxRetNum, strFileName);
                string[] vectString = strRet.ToString().Trim().Split(',');
                // The file's second component becomes Z and its third becomes Y, each scaled by
                // 2.54; for example "1,2,3" gives X 2.54, Y 7.62, Z 5.08. A missing key falls back
                // to "0,0,0", while fewer than three components makes the indexing throw.
                FrameData.Position.X = float.Parse(vectString[0]) * 2.54f;
                FrameData.Position.Y = float.Parse(vectString[2]) * 2.54f;
                FrameData.Position.Z = float.Parse(vectString[1]) * 2.54f;

                FileHelper.ReadIniFile(sFrame, "LookAt", "0,0,0", strRet, nMaxRetNum, strFileName);
                vectString = strRet.ToString().Trim().Split(',');
                // Same swap and scaling as Position, so both point sets share one coordinate
                // layout.
                FrameData.LookatPosition.X = float.Parse(vectString[0]) * 2.54f;
                FrameData.LookatPosition.Y = float.Parse(vectString[2]) * 2.54f;
                FrameData.LookatPosition.Z = float.Parse(vectString[1]) * 2.54f;

                // FOV defaults to 55 when the key is missing and is stored without scaling.
                FileHelper.ReadIniFile(sFrame, "FOV", "55", strRet, nMaxRetNum, strFileName);
                FrameData.fFov = float.Parse(strRet.ToString().Trim()) ;

                FrameData.nFrame = i;

                CameraFrameDataList.Add(FrameData);
            }
            // History is switched off for the creation calls and then restored to whatever it was
            // before, rather than forced back on.
            bool bLast = KHistoryManager.Instance.Enable;
            KHistoryManager.Instance.Enable = false;
            // Order matters: the camera and director must exist first because the three action
            // builders read m_nCameraID and m_nDirectorID.
            AddCamera();
            AddDirector();
            AddCameraTrack();
            AddCameraPers();
            AddCameraActive();
            KHistoryManager.Instance.Enable = bLast;
        }
        private void AddDirector()
        {
            List<KValue> ValueList = new List<KValue>();
            // The director's display text is fixed, so repeated imports create directors with the
            // same name.
            ValueList.Add(new KValue(EnumPropertyType.EPT_TEXT, "导演01"));
            ObjectParam param = new ObjectParam(EnumObjectType.MOT_DIRECTOR, string.Empty, ValueList);
            KElement element = PlotDataManager.Instance.AddNewElement(param, this);
            // If creation fails, m_nDirectorID stays Helper.ID_ERROR and the later tracks are attached
            // to that id.
            if (element != null)
            {
                PlotDataManager.Instance.AddElementAniGroup(element.ID);

                m_nDirectorID = element.ID;
            }
        }

        private void AddCamera()
        {
            string szMesh = "data\\editor\\MovieModel\\Camera.Mesh";

            EditorData curEditor = new EditorData();
            // The new camera starts from the editor's current camera position and look-at, not
            // from imported frame 0; in this code the imported motion enters only through the
            // track actions.
            curEditor.CameraPosAnLookAtRoll = (float[])CommandHelper.GetEditorProperty(
                EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);

            KTRSValue value = new KTRSValue();
            value.TranX = curEditor.m_CameraPosX;
            value.TranY = curEditor.m_CameraPosY;
            value.TranZ = curEditor.m_CameraPosZ;
            // Unit scale and zero rotation; only the translation comes from the editor.
            value.ScaleX = value.ScaleY = value.ScaleZ = 1f;
            value.RotationX = value.RotationY = value.RotationZ = 0f;

            Positon3D Lookatvalue = new Positon3D();
            Lookatvalue.X = curEditor.m_CameraLookAtX;
            Lookatvalue.Y = curEditor.m_CameraLookAtY;
            Lookatvalue.Z = curEditor.m_CameraLookAtZ;

            List<KValue> ValueList = new List<KValue>();
            // The name uses CurElementID padded to at least three digits, so ID 7 gives the suffix
            // "007", while 1000 prints all four digits.
            uint itemp = PlotDataManager.Instance.PlotData.CurElementID;
            string strIndex = itemp.ToString("D3");
            string strEleName = "摄像机_" + strIndex;
            // Trans and InitTrans are given the same KTRSValue instance, and both target entries
            // the same Lookatvalue; the camera object is created hidden.
            ValueList.AddRange(new KValue[] {
                new KValue(EnumPropertyType.EPT_Object_Trans, value),
                new KValue(EnumPropertyType.EPT_Object_InitTrans, value),
                new KValue(EnumPropertyType.EPT_Object_CameraTarget_Trans, Lookatvalue), 
                new KValue(EnumPropertyType.EPT_Object_CameraTarget_InitTrans, Lookatvalue), 
                new KValue(EnumPropertyType.EPT_Object_Visable, false), 
                new KValue(EnumPropertyType.EPT_TEXT, strEleName)
            });
            ObjectParam param = new ObjectParam(EnumObjectType.MOT_CAMERA, szMesh, ValueList);
            KElement element = PlotDataManager.Instance.AddNewElement(param, this);
            if (element != null)
            {
                PlotDataManager.Instance.AddElementAniGroup(element.ID);

                m_nCameraID = element.ID;
            }
        }

        private void AddCameraTrack()
        {
            // The action name is the EAT_CameraTrack prefix with the camera ID appended by
            // ActionTextAppendIndex.
            string sPreX = Helper.GetActionPrefix(EnumActionType.EAT_CameraTrack);
            string sbname = sPreX;
            List<KValue> ValueList = new List<KValue>();
            sbname = Helper.ActionTextAppendIndex(sbname, m_nCameraID);
            ValueList.Add(new KValue(EnumPropertyType.EPT_TEXT, sbname));
            ValueList.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, 0));
            // Length is the last frame index, matching UsefulRangeMax below, since frames run
            // from 0 to nFrameNum.
            ValueList.Add(new KValue(EnumPropertyType.EPT_ActionLength, (float)nFrameNum));

            string strTimeline = string.Empty;
            // Builds one section per axis, X then Y then Z, each written as "keys*values", with
            // "#" between sections.
            for (int nAxis = 0; nAxis < 3; ++nAxis)
            {
                string strKeyFrame = "";
                foreach (KCameraFrameData fd in CameraFrameDataList)
                {
                    float fValue = 0f;
                    switch (nAxis)
                    {
                        case 0:
                            fValue = fd.Position.X;
                            break;
                        case 1:
                            fValue = fd.Position.Y;
                            break;
                        case 2:
                            fValue = fd.Position.Z;
                            break;
                    }
                    // Each key is "frame,value,0,value,0,value,Bessel", the value repeated at both
                    // control points, and keys are joined with "%". For frames 0 and 1 with X 1
                    // and 2, the X section is
                    // "0,1.000,0,1.000,0,1.000,Bessel%1,2.000,0,2.000,0,2.000,Bessel*1.000,2.000".
                    strKeyFrame += fd.nFrame.ToString() + ",";
                    strKeyFrame += fValue.ToString("f3") + ",";
                    strKeyFrame += "0,";
                    strKeyFrame += fValue.ToString("f3") + ",";
                    strKeyFrame += "0,";
                    strKeyFrame += fValue.ToString("f3") + ",";
                    strKeyFrame += LineType.Bessel.ToString();
                    strKeyFrame += "%";
                }
                // Drops the trailing "%"; with no frames the string stays empty, so an empty
                // import yields "*#*#*" after the final trim.
                if (strKeyFrame.EndsWith("%"))
                {
                    strKeyFrame = strKeyFrame.Substring(0, strKeyFrame.Length - 1);
                }
                strTimeline += strKeyFrame;
                strTimeline += "*";

                string strFrameDatas = "";
                foreach (KCameraFrameData fd in CameraFrameDataList)
                {
                    float fValue = 0f;
                    switch (nAxis)
                    {
                        case 0:
                            fValue = fd.Position.X;
                            break;
                        case 1:
                            fValue = fd.Position.Y;
                            break;
                        case 2:
                            fValue = fd.Position.Z;
                            break;
                    }
                    // One value per frame in list order, forming the per-frame data after the "*".
                    strFrameDatas += fValue.ToString("f3") + ",";
                }
                if (strFrameDatas.EndsWith(","))
                {
                    strFrameDatas = strFrameDatas.Substring(0, strFrameDatas.Length - 1);
                }
                strTimeline += strFrameDatas;
                strTimeline += "#";
            }
            if (strTimeline.EndsWith("#"))
            {
                strTimeline = strTimeline.Substring(0, strTimeline.Length - 1);
            }
            // Parse receives all three axis sections; the useful range is then set to the imported
            // frames, for example 0 to 99 for frameNum 100.
            KTimeLineXYZ APosTimeLine = KTimeLineXYZ.Parse(strTimeline);
            APosTimeLine.UsefulRangeMin = 0;
            APosTimeLine.UsefulRangeMax = nFrameNum;

            ValueList.Add(new KValue(EnumPropertyType.EPT_Action_CameraTrack_PosTimeline, APosTimeLine));







            // Same string layout as the position timeline, built from LookatPosition instead.
            string strTimeline2 = string.Empty;
            for (int nAxis = 0; nAxis < 3; ++nAxis)
            {
                string strKeyFrame = "";
                foreach (KCameraFrameData fd in CameraFrameDataList)
                {
                    float fValue = 0f;
                    switch (nAxis)
                    {
                        case 0:
                            fValue = fd.LookatPosition.X;
                            break;
                        case 1:
                            fValue = fd.LookatPosition.Y;
                            break;
                        case 2:
                            fValue = fd.LookatPosition.Z;
                            break;
                    }
                    strKeyFrame += fd.nFrame.ToString() + ",";
                    strKeyFrame += fValue.ToString("f3") + ",";
                    strKeyFrame += "0,";
                    strKeyFrame += fValue.ToString("f3") + ",";
                    strKeyFrame += "0,";
                    strKeyFrame += fValue.ToString("f3") + ",";
                    strKeyFrame += LineType.Bessel.ToString();
                    strKeyFrame += "%";
                }
                if (strKeyFrame.EndsWith("%"))
                {
                    strKeyFrame = strKeyFrame.Substring(0, strKeyFrame.Length - 1);
                }
                strTimeline2 += strKeyFrame;
                strTimeline2 += "*";

                string strFrameDatas = "";
                foreach (KCameraFrameData fd in CameraFrameDataList)
                {
                    float fValue = 0f;
                    switch (nAxis)
                    {
                        case 0:
                            fValue = fd.LookatPosition.X;
                            break;
                        case 1:
                            fValue = fd.LookatPosition.Y;
                            break;
                        case 2:
                            fValue = fd.LookatPosition.Z;
                            break;
                    }
                    strFrameDatas += fValue.ToString("f3") + ",";
                }
                if (strFrameDatas.EndsWith(","))
                {
                    strFrameDatas = strFrameDatas.Substring(0, strFrameDatas.Length - 1);
                }
                strTimeline2 += strFrameDatas;
                strTimeline2 += "#";
            }
            if (strTimeline2.EndsWith("#"))
            {
                strTimeline2 = strTimeline2.Substring(0, strTimeline2.Length - 1);
            }
            KTimeLineXYZ ALookAtPosTimeLine = KTimeLineXYZ.Parse(strTimeline2);
            ALookAtPosTimeLine.UsefulRangeMin = 0;
            ALookAtPosTimeLine.UsefulRangeMax = nFrameNum;

            ValueList.Add(new KValue(EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine, ALookAtPosTimeLine));

            // The track belongs to the camera element; if AddCamera did not create one,
            // m_nCameraID is still Helper.ID_ERROR here.
            PlotDataManager.Instance.AddAction(m_nCameraID, EnumActionType.EAT_CameraTrack, ValueList, false, this,
                true);
        }

        private void AddCameraPers()
        {
            // Named with the camera ID but, unlike the camera track, added to the director element
            // below.
            string sPreX = Helper.GetActionPrefix(EnumActionType.EAT_CameraPerspective);
            string sbname = sPreX;
            List<KValue> ValueList = new List<KValue>();
            sbname = Helper.ActionTextAppendIndex(sbname, m_nCameraID);
            ValueList.Add(new KValue(EnumPropertyType.EPT_TEXT, sbname));
            ValueList.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, 0));
            ValueList.Add(new KValue(EnumPropertyType.EPT_ActionLength, (float)nFrameNum));

            string strTimeline = string.Empty;

            // A single-curve KTimeLine, so the string has one "keys*values" section; the "#"
            // appended below is removed again by the trim.
            string strKeyFrame = "";
            float fValue = 0f;
            foreach (KCameraFrameData fd in CameraFrameDataList)
            {
                fValue = 0f;
                fValue = fd.fFov;
                strKeyFrame += fd.nFrame.ToString() + ",";
                strKeyFrame += fValue.ToString("f3") + ",";
                strKeyFrame += "0,";
                strKeyFrame += fValue.ToString("f3") + ",";
                strKeyFrame += "0,";
                strKeyFrame += fValue.ToString("f3") + ",";
                strKeyFrame += LineType.Bessel.ToString();
                strKeyFrame += "%";
            }
            if (strKeyFrame.EndsWith("%"))
            {
                strKeyFrame = strKeyFrame.Substring(0, strKeyFrame.Length - 1);
            }
            strTimeline += strKeyFrame;
            strTimeline += "*";

            string strFrameDatas = "";
            foreach (KCameraFrameData fd in CameraFrameDataList)
            {
                fValue = 0f;
                fValue = fd.fFov;

                strFrameDatas += fValue.ToString("f3") + ",";
            }
            if (strFrameDatas.EndsWith(","))
            {
                strFrameDatas = strFrameDatas.Substring(0, strFrameDatas.Length - 1);
            }
            strTimeline += strFrameDatas;
            strTimeline += "#";

            if (strTimeline.EndsWith("#"))
            {
                strTimeline = strTimeline.Substring(0, strTimeline.Length - 1);
            }
            // For FOV 55 at frames 0 and 1 the parsed string is
            // "0,55.000,0,55.000,0,55.000,Bessel%1,55.000,0,55.000,0,55.000,Bessel*55.000,55.000".
            KTimeLine TargetPointTimeLine = KTimeLine.Parse(strTimeline);
            TargetPointTimeLine.UsefulRangeMin = 0;
            TargetPointTimeLine.UsefulRangeMax = nFrameNum;

            ValueList.Add(new KValue(EnumPropertyType.EPT_Action_CameraPerspective_FovTimeLine, TargetPointTimeLine));

            // Added to the director element, not the camera.
            PlotDataManager.Instance.AddAction(m_nDirectorID, EnumActionType.EAT_CameraPerspective, ValueList, false,
                this, true);
        }

        private void AddCameraActive()
        {
            // Named with the director ID, matching the element it is added to.
            string sPreX = Helper.GetActionPrefix(EnumActionType.EAT_CameraActive);
            string sbname = sPreX;
            List<KValue> ValueList = new List<KValue>();
            sbname = Helper.ActionTextAppendIndex(sbname, m_nDirectorID);
            ValueList.Add(new KValue(EnumPropertyType.EPT_TEXT, sbname));
            ValueList.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, 0));
            // The length is 1 whatever the frame count, and the action stores the imported
            // camera's ID as an int.
            ValueList.Add(new KValue(EnumPropertyType.EPT_ActionLength, 1f));
            ValueList.Add(new KValue(EnumPropertyType.EPT_Action_ActiveCameraElementID, (int)m_nCameraID));

            PlotDataManager.Instance.AddAction(m_nDirectorID, EnumActionType.EAT_CameraActive, ValueList, false, this,
                true);
        }
    }
}
