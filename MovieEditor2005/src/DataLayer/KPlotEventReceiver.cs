/*
 * Engine notifications arrive at OnReceive as a pointer to a native KEventArg. It is copied into a
 * managed struct and dispatched on its event ID. Each handler reads its payload from nTag,
 * nInstanceID, nPropertyType and the pbyBuffer pointer, and then applies the change through
 * PlotDataManager. Multi-object edits such as deletion, track changes and moves are bracketed by a
 * history group, so they undo as one step. Selection events are rebroadcast to every view. Most
 * handlers catch exceptions and report them in a message box instead of letting them reach the
 * engine callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using KMovieEngineInteroperation;
using MovieEditor2005.DataLayer;
using ResourcePack;
using MovieEditor2005.History;
namespace MovieEditor2005.DataLayer
{
    /// <summary>
    /// Registered with the engine through its KGEventReceiverCLR base; the engine calls OnReceive.
    /// </summary>
    class KPlotEventReceiver :KGEventReceiverCLR
    {
        #region Fields

        /// <summary>
        /// Data layer given to the object lookups (GetObject) and to several ChangeObjectValue and
        /// ChangeActionValue calls.
        /// </summary>
        private PlotDataLayer m_DataLayer;
        /// <summary>
        /// Both selection lists are reused for every event: they are cleared at the start of each
        /// selection event and then passed by reference in the broadcast argument.
        /// </summary>
        private List<uint> m_listSelectElements = new List<uint>();
        private List<uint> m_listSelectBoneIDs = new List<uint>();

        #endregion //Fields

        public KPlotEventReceiver(PlotDataLayer dataLayer)
        {
            m_DataLayer = dataLayer;
        }

        /// <summary>
        /// The struct is copied out of native memory before dispatch, so handlers read fields from
        /// the managed copy; pbyBuffer still points into engine memory. Event IDs not listed here,
        /// and EEID_Translation_Bones, are ignored. There is no try block at this level, so an
        /// exception from an unguarded handler leaves OnReceive.
        /// </summary>
        public void OnReceive(IntPtr pArg)
        {
            KEventArg evArg = (KEventArg)Marshal.PtrToStructure(
                pArg,typeof(KEventArg));

            EnumEventID eventID = (EnumEventID)evArg.nEventId;
            switch (eventID)
            {
                case EnumEventID.EEID_Object_Add:
                    OnObjectAdd(evArg);
                    break;
                case EnumEventID.EEID_TrackPoint_Changed:
                    OnTrackPointChange(evArg);
                    break;
                case EnumEventID.EEID_Action_AniLengthChanged:
                    OnActionAniLengthChanged(evArg);
                    break;
                case EnumEventID.EEID_Action_ActionLengthChanged:
                    OnActionLengthChanged(evArg);
                    break;
                case EnumEventID.EEID_Delete_Objects:
                    OnDeleteObjects(evArg);
                    break;
                case EnumEventID.EEID_Tracks_ValueChange:
                    OnTrackValueChange(evArg);
                    break;
                case EnumEventID.EEID_Translation_Objects:
                    OnTranslationObjects(evArg);
                    break;
                case EnumEventID.EEID_Selected_Objects:
                    OnSelectedObjects(evArg);
                    break;
                case EnumEventID.EEID_Selected_Bones:
                    OnSelectedBones(evArg);
                    break;
                case EnumEventID.EEID_Plot_TheEnd:
                    OnPlotTheEnd(evArg);
                    break;
                case EnumEventID.EEID_Plot_FrameMove:
                    OnPlotFrameMove(evArg);
                    break;
                case EnumEventID.EEID_Translation_Bones:
                    break;
            }
        }

        #region 事件处理函数
        /// <summary>
        /// Handles only object instances of the eight listed types; anything else is silently
        /// ignored. The buffer holds one RTS_Movie transform for the new object. For example, with
        /// current element ID 7 an actor gets a name ending in "_007", because "D3" pads to three
        /// digits; 1234 stays "1234".
        /// </summary>
        private void OnObjectAdd(KEventArg e)
        {
            try
            {
                // 通过引擎的添加物件事件加入物件
                KTRSValue trs = new KTRSValue();
                trs.TRS = (RTS_Movie)Marshal.PtrToStructure(
                    e.pbyBuffer, typeof(RTS_Movie));
                EnumInstanceType instanceType = (EnumInstanceType)e.nInstanceType;
                if (instanceType == EnumInstanceType.EIT_Object)
                {
                    EnumObjectType objType = (EnumObjectType)e.nTag;
                    if (objType == EnumObjectType.MOT_ACTOR ||
                        objType == EnumObjectType.MOT_CAMERA ||
                        objType == EnumObjectType.MOT_GLOBAL ||
                        objType == EnumObjectType.MOT_PLAYER ||
                        objType == EnumObjectType.MOT_STATUS ||
                        objType == EnumObjectType.MOT_GROUP ||
                        objType == EnumObjectType.MOT_POINTLIGHT||
                        objType == EnumObjectType.MOT_MATERIAL)
                    {
                        string strResourceName = string.Empty;
                        string strName = string.Empty;
                        // Read before AddNewElement runs, so the name suffix reflects the counter
                        // at the moment of adding.
                        uint curElementId = PlotDataManager.Instance.PlotData.CurElementID;
                        string strCurElementId = curElementId.ToString("D3");
                        switch (objType)
                        {
                            // Actor, player, status, point-light and material objects resolve
                            // their resource through ResourceHelper, using nPropertyType as the
                            // resource type and nPropertyID as the ID. Camera and global objects
                            // use a fixed mesh, and the group case builds a path and converts it
                            // to one relative to the working directory.
                            case EnumObjectType.MOT_ACTOR:
                                {
                                    KResourceInfo info = ResourcePack.ResourceHelper.Instance.
                                        GetResource((ResourceType)e.nPropertyType, (int)e.nPropertyID);
                                    strResourceName = info.Path;
                                    strName = "演员_" + Path.GetFileNameWithoutExtension(strResourceName) + "_" + strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_CAMERA:
                                {
                                    //Use Model Mesh
                                    strResourceName = "data\\editor\\MovieModel\\Camera.Mesh";
                                    strName = "摄像机_" + strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_GLOBAL:
                                {
                                    //Use Model Mesh
                                    strResourceName = "data\\editor\\MovieModel\\Global.Mesh";
                                    strName = "屏幕特效_" + strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_PLAYER:
                                {
                                    KResourceInfo info = ResourcePack.ResourceHelper.Instance.
                                        GetResource((ResourceType)e.nPropertyType, (int)e.nPropertyID);
                                    strResourceName = info.Path;
                                    strName = "主角_"+ strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_STATUS:
                                {
                                    KResourceInfo info = ResourcePack.ResourceHelper.Instance.
                                        GetResource((ResourceType)e.nPropertyType, (int)e.nPropertyID);
                                    strResourceName = info.Path;
                                    strName = "状态物体" + strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_GROUP:
                                {
                                    strResourceName = EditorLayer.StartupPath + @"\data\source\doodad\通用\路标\xwj_战旗001.mesh";
                                    strResourceName = FileHelper.GetRelativePath(EditorLayer.WorkingDir, strResourceName);
                                    strName = "组_" + strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_POINTLIGHT:
                                {
                                    KResourceInfo info = ResourcePack.ResourceHelper.Instance.
                                       GetResource((ResourceType)e.nPropertyType, (int)e.nPropertyID);
                                    strResourceName = info.Path;
                                    strName = "点光源_" + strCurElementId;
                                    break;
                                }
                            case EnumObjectType.MOT_MATERIAL:
                                {
                                    KResourceInfo info = ResourcePack.ResourceHelper.Instance.
                                        GetResource((ResourceType)e.nPropertyType, (int)e.nPropertyID);
                                    strResourceName = info.Path;
                                    strName = "材质_" + Path.GetFileNameWithoutExtension(strResourceName) + "_" + strCurElementId;
                                    break;
                                }
                        }

                        // Every new object starts with resource name, display name, current
                        // transform and initial transform. The current and initial transform
                        // entries hold the same KTRSValue instance.
                        List<KValue> listValue = new List<KValue>();
                        listValue.AddRange(new KValue[]
                        {
                            new KValue(EnumPropertyType.EPT_RESOURCE_NAME, strResourceName),
                            new KValue(EnumPropertyType.EPT_TEXT, strName),
                            new KValue(EnumPropertyType.EPT_Object_Trans,
                                       trs),
                            new KValue(EnumPropertyType.EPT_Object_InitTrans,trs),
                        });
                        // The camera target is placed 100 units along X and Z from the camera,
                        // with Y unchanged; a camera at (0, 0, 0) gets a target at (100, 0, 100).
                        // The same offset is stored as both target and initial target.
                        if (objType == EnumObjectType.MOT_CAMERA)
                        {
                            Positon3D offPos = new Positon3D();
                            offPos.X = trs.TranX + 100f;
                            offPos.Y = trs.TranY;
                            offPos.Z = trs.TranZ + 100f;
                            listValue.AddRange(new KValue[]{
                            new KValue(EnumPropertyType.EPT_Object_CameraTarget_Trans, offPos ),
                            new KValue(EnumPropertyType.EPT_Object_CameraTarget_InitTrans, offPos),
                        });
                        }
                        else if (objType == EnumObjectType.MOT_POINTLIGHT)
                        {
                            // Radius and colour are read from the light's resource file; radius
                            // starts at 0 before the call.
                            float radius = 0.0f;
                            Color clr;
                            CommandHelper.GetPointLightRadiusAndColor(strResourceName, out radius, out clr);

                            listValue.AddRange(new KValue[]{
                            new KValue(EnumPropertyType.EPT_PointLight_Radius , radius ),
                            new KValue(EnumPropertyType.EPT_PointLight_Color,  clr ),
                            });
                        }

                        // Both IDs are left at uint.MaxValue, and the object gets an empty action
                        // list.
                        ObjectParam objParam = 
                            new ObjectParam(uint.MaxValue, uint.MaxValue,
                            objType, strResourceName, listValue, new List<ActionParam>());
                        //以元素为单位增加一个物件
                        KElement element = PlotDataManager.Instance.AddNewElement(objParam,null);

                        //新增的主角需要默认的主角资源
                        if (objType == EnumObjectType.MOT_PLAYER)
                        {
                            // The data object and the engine are both set to body type 1, so the
                            // two stay in step. The as-cast assumes AddNewElement produced a
                            // KPlayerObject for a player.
                            KPlayerObject playerObj = element.MovieObject as KPlayerObject;
                            playerObj.BodyType = 1;
                            CommandHelper.ChangePlayerBody(element.ID, 1);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnActorAdded :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
        }

        void OnDeleteObjects(KEventArg e)
        {
            // BeginGroup runs before the try and EndGroup after the catch, so the group is closed
            // even when a removal throws. The removals then undo together.
            KHistoryManager.Instance.BeginGroup("删除物件");
           try
            {
                // 通过引擎的删除物件事件删除物件
               int nCount = (int)e.nTag;

               int[] aiObjectIds = new int[nCount];
                Marshal.Copy(e.pbyBuffer,aiObjectIds, 0, nCount);
                for (int i = 0; i < nCount; i++)
                {
                    // The signed int is reinterpreted as uint, so -1 becomes 4294967295, which
                    // equals uint.MaxValue.
                    uint objectId =  (uint)(aiObjectIds[i]);
                    PlotDataManager.Instance.RemoveElementByObjectId(objectId,m_DataLayer);
                }
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnActorRemove :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
            KHistoryManager.Instance.EndGroup();
        }

        /// <summary>
        /// Works on a single object given by nInstanceID and returns quietly when the data layer
        /// doesn't know it. The engine's key-point track at index 0 is read back and stored in the
        /// data layer. No history group is opened here, unlike the multi-object handlers.
        /// </summary>
        void OnTrackPointChange(KEventArg e)
        {
          
            try
            {
                KObject obj = m_DataLayer.GetObject(e.nInstanceID);
                if (obj == null)
                {
                    return;
                }
                // 通过引擎的Track改变事件更改Track数据结构
                KTrack track = (KTrack)CommandHelper.GetObjectProperty(obj.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, 0);
                PlotDataManager.Instance.ChangeObjectValue(m_DataLayer, obj.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, track, true);
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnTrackPointChange :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
            
        }

        /// <summary>
        /// Same track read-back as OnTrackPointChange, but for a list of nTag object IDs inside one
        /// history group. Unknown IDs are skipped one by one, so the rest are still updated.
        /// </summary>
        void OnTrackValueChange(KEventArg e)
        {
            KHistoryManager.Instance.BeginGroup("改值");
            try
            {
                int nCount = (int)e.nTag ;

                int[] aiObjectIds = new int[nCount];
                Marshal.Copy(e.pbyBuffer, aiObjectIds, 0, nCount);
                for (int i = 0; i < nCount; i++)
                {
                    uint objectId = (uint)(aiObjectIds[i]);
                    KObject obj = m_DataLayer.GetObject(objectId);
                    if (obj != null)
                    {
                        // 通过引擎的Track改变事件更改Track数据结构
                        KTrack track = (KTrack)CommandHelper.GetObjectProperty(obj.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, 0);
                        PlotDataManager.Instance.ChangeObjectValue(m_DataLayer, obj.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, track, true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnTrackValueChange :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
            KHistoryManager.Instance.EndGroup();
        }

        void OnActionAniLengthChanged(KEventArg e)
        {
            // Acts only when the event is a common action and the property is the animation
            // length; nInstanceID is used as the action ID.
            if (e.nInstanceType == (int)EnumInstanceType.EIT_ActionCommon
                &&
                e.nPropertyType == (int)EnumPropertyType.EPT_Action_Animation_AniLength)
            {
                float[] aniLengths = new float[1];
                // The buffer carries exactly one float, the new length.
                Marshal.Copy(e.pbyBuffer, aniLengths, 0, 1);
                float newAniLength = aniLengths[0];
                PlotDataManager.Instance.ChangeActionValue(m_DataLayer, e.nInstanceID,
                  EnumPropertyType.EPT_Action_Animation_AniLength, newAniLength, true);
            }
        }

        /// <summary>
        /// Mirrors OnActionAniLengthChanged for the overall action length. Neither handler has a
        /// try block, so a failure here leaves OnReceive.
        /// </summary>
        void OnActionLengthChanged(KEventArg e)
        {
            if (e.nInstanceType == (int)EnumInstanceType.EIT_ActionCommon
                &&
                e.nPropertyType == (int)EnumPropertyType.EPT_ActionLength)
            {
                float[] ActionLength = new float[1];
                Marshal.Copy(e.pbyBuffer, ActionLength, 0, 1);
                float actionLength = ActionLength[0];
                PlotDataManager.Instance.ChangeActionValue(m_DataLayer, e.nInstanceID,
                  EnumPropertyType.EPT_ActionLength, actionLength, true);
            }
        }

        /// <summary>
        /// The buffer is a packed run of nTag records, each a 4-byte int object ID followed by an
        /// RTS_Movie. If S is the struct size, record i starts at byte i*(4+S). The pointer
        /// advances past every record even when the object is unknown, which keeps later records
        /// aligned.
        /// </summary>
        void OnTranslationObjects(KEventArg e)
        {
            KHistoryManager.Instance.BeginGroup("改变坐标");
            try
            {
                // 通过引擎的物件位置改变事件更改物件TRS数据结构
                int nCount = (int)e.nTag;
                IntPtr pIntPtr = e.pbyBuffer;
                for (int i = 0; i < nCount; i++)
                {
                    int[] aiObjectId = new int[1];
                    Marshal.Copy(pIntPtr, aiObjectId, 0, 1);
                    pIntPtr = IntPtr.Add(pIntPtr, 4);
                    uint objectId = (uint)(aiObjectId[0]);
                   
                    KTRSValue trsValue = new KTRSValue();
                    trsValue.TRS = (RTS_Movie)Marshal.PtrToStructure(
                        pIntPtr, typeof(RTS_Movie));
                    pIntPtr = IntPtr.Add(pIntPtr, Marshal.SizeOf(typeof(RTS_Movie)));

                    KObject obj = m_DataLayer.GetObject(objectId);
                    if (obj != null)
                    {
                        PlotDataManager.Instance.ChangeObjectValue(null, (uint)objectId, EnumPropertyType.EPT_Object_Trans,
                                                                   trsValue, true);
                        // With SynInitTran on, the initial transform is refreshed from the
                        // engine's local transform after the move. It is cloned before storing so
                        // the stored value is a separate instance.
                        if (EditorConfig.Instance.SynInitTran)
                        {
                            KTRSValue tranValue=CommandHelper.GetObjectProperty((uint)objectId, EnumPropertyType.EPT_Object_LocalTrans, 0) as KTRSValue;
                            PlotDataManager.Instance.ChangeObjectValue(null, (uint)objectId, EnumPropertyType.EPT_Object_InitTrans, tranValue.Clone(), true);
                        }
                        // Set Target Obj Pos while set Camera
                        if (obj.Type == EnumObjectType.MOT_CAMERA)
                        {
                            // After a camera moves, its target position is read back from the
                            // engine and stored. With SynInitTran on, the same object becomes the
                            // initial target as well.
                            object tgtPos = CommandHelper.GetObjectProperty((uint)objectId, EnumPropertyType.EPT_Object_CameraTarget_Trans, 0);

                            PlotDataManager.Instance.ChangeObjectValue(m_DataLayer, (uint)objectId, EnumPropertyType.EPT_Object_CameraTarget_Trans,
                                                                       tgtPos, true);
                            if (EditorConfig.Instance.SynInitTran)
                            {
                                PlotDataManager.Instance.ChangeObjectValue(null, (uint)objectId, EnumPropertyType.EPT_Object_CameraTarget_InitTrans,
                                                                       tgtPos, true);

                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnTranslationObjects :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
            KHistoryManager.Instance.EndGroup();
        }
        /// <summary>
        /// Only instance type 0 is handled. The engine's object IDs are mapped to element IDs, and
        /// IDs with no element are dropped. A count of 0 still broadcasts, so views receive an
        /// empty selection.
        /// </summary>
        void OnSelectedObjects(KEventArg e)
        {
            try
            {
                if (e.nInstanceType != 0)
                {
                    return;
                }
                m_listSelectElements.Clear();
                // 通过引擎的选择物件事件得到选择的物件ObjectID
                int nCount =(int)(e.nTag);
                if (nCount > 0)
                {
                    int[] aiObjectIds = new int[nCount];
                    Marshal.Copy(e.pbyBuffer, aiObjectIds, 0, nCount);
                    for (int i = 0; i < nCount; i++)
                    {
                        uint objectId = (uint)(aiObjectIds[i]);
                        KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(objectId);
                        if (element != null)
                        {
                            m_listSelectElements.Add(element.ID);
                        }
                    }
                }
                // The broadcast carries m_listSelectElements itself, which the next selection
                // event clears and refills.
                ElementsSelectedParam param =
                        new ElementsSelectedParam(m_listSelectElements);
                PlotEventArg args = new PlotEventArg(ViewEventId.ElementsSelected, param);
                PlotDataManager.Instance.UpdateAllView(null, args);
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnSelectedObjects :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
        }
        /// <summary>
        /// Like OnSelectedObjects, but bone IDs are forwarded as they are, with no lookup. The
        /// broadcast uses the BoneSelected event ID.
        /// </summary>
        void OnSelectedBones(KEventArg e)
        {
            try
            {
                if (e.nInstanceType != 0)
                {
                    return;
                }
                m_listSelectBoneIDs.Clear();
                // 通过引擎的选择事件得到选择的骨骼ID
                int nCount = (int)(e.nTag);
                if (nCount > 0)
                {
                    int[] aiObjectIds = new int[nCount];
                    Marshal.Copy(e.pbyBuffer, aiObjectIds, 0, nCount);
                    for (int i = 0; i < nCount; i++)
                    {
                        uint objectId = (uint)(aiObjectIds[i]);
                        m_listSelectBoneIDs.Add(objectId);
                    }
                }
                ElementsSelectedParam param =
                        new ElementsSelectedParam(m_listSelectBoneIDs);
                PlotEventArg args = new PlotEventArg(ViewEventId.BoneSelected, param);
                PlotDataManager.Instance.UpdateAllView(null, args);
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnSelectedBones :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
        }

        /// <summary>
        /// Reacts only to scene-level events. When playback reaches the end, recording switches to
        /// stop and any other state switches to pause.
        /// </summary>
        void OnPlotTheEnd(KEventArg e)
        {
            try
            {
                if (e.nInstanceType != (int)EnumInstanceType.EIT_Scene)
                { 
                    return;
                }
                // 播放/录像 暂停
                if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_REC)
                {
                    PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_STOP,true);
                }
                else
                {
                    PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_PAUSE, true);
                }
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnPlotTheEnd :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
        }
        /// <summary>
        /// Reacts only to scene-level events. nTag holds the engine's absolute frame, and the
        /// timeline position is relative to StartFrame: frame 130 with StartFrame 100 gives 30. The
        /// result is not clamped, so a frame below StartFrame gives a negative value.
        /// </summary>
        void OnPlotFrameMove(KEventArg e)
        {
            try
            {
                if (e.nInstanceType != (int)EnumInstanceType.EIT_Scene)
                {
                    return;
                }
                // 时间轴更新引擎播到的帧
                int curFrame = e.nTag-PlotDataManager.Instance.StartFrame;
                PlotDataManager.Instance.ChangeTimeShaft(null, curFrame, true);
            }
            catch (System.Exception ex)
            {
                string errorMessage = "KPlotEventReceiver::OnPlotFrameMove :" + ex.Message;
                MessageBox.Show(errorMessage);
            }
        }
        #endregion //事件处理函数
  
    }
}
