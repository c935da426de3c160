// Stand-in for KMovieEngineInteroperation.KGMovieEditorCLR, the movie editor command interface.
// A property set through the command buffer is returned by the matching get (unknown -> zeros), a new
// object or action gets a fresh id, options and post-render values read back as set. Three events
// reach the registered receivers: EEID_Object_Add when a left press in the movie scene places the
// object in hand, EEID_Delete_Objects when the view deletes the selection, and EEID_Selected_Objects
// whenever the selection changes (the selection commands; a selected object removed; the plot
// cleared). Nothing renders, nothing throws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace KMovieEngineInteroperation
{
    public class KGMovieEditorCLR
    {
        Dictionary<Tuple<int, uint, int, uint>, byte[]> m_Properties = new Dictionary<Tuple<int, uint, int, uint>, byte[]>();
        Dictionary<int, byte[]> m_PostRenderParams = new Dictionary<int, byte[]>();
        Dictionary<int, int> m_PostRenderEnable = new Dictionary<int, int>();
        Dictionary<int, int> m_PlayerBodyTypes = new Dictionary<int, int>();
        Dictionary<int, int> m_ScreenRefLines = new Dictionary<int, int>();
        byte[] m_EngineOption = new byte[Marshal.SizeOf(typeof(KMovieEngineOption))];
        List<KGEventReceiverCLR> m_Receivers = new List<KGEventReceiverCLR>();
        List<uint> m_Selection = new List<uint>();

        /// <summary>The movie scene's input (KGMovieSceneCLR) goes to the editor started last.</summary>
        internal static Action<int, int> s_SceneAction = delegate { };

        public string StartupPath { get; private set; }
        public int IsFullScreen { get; private set; }
        public int CurrentPackageIndex { get; private set; }
        public string ObjInHand { get; private set; }
        public KResourceArg ObjInHandArg { get; private set; }

        public KGMovieEditorCLR()
        {
            // Values the editor cannot start without: a record filter type of 1 or 2 and a non-zero
            // frame interval (MovieRecPanel).
            SetEditorValue(EnumPropertyType.EPT_Editor_MovieRec_FliterType, BitConverter.GetBytes(1));
            SetEditorValue(EnumPropertyType.EPT_Editor_MovieRec_ImageType, BitConverter.GetBytes(1));
            SetEditorValue(EnumPropertyType.EPT_Editor_MovieRec_Inv, BitConverter.GetBytes(40.0f));
        }

        void SetEditorValue(EnumPropertyType eType, byte[] value)
        {
            m_Properties[Key((int)EnumInstanceType.EIT_Editor, 0, (int)eType, 0)] = value;
        }

        static Tuple<int, uint, int, uint> Key(int nInstanceType, uint nInstanceID, int nPropertyType, uint nPropertyID)
        {
            return Tuple.Create(nInstanceType, nInstanceID, nPropertyType, nPropertyID);
        }

        public void Init(string strStartupPath, int nIsFullScreen)
        {
            StartupPath = strStartupPath;
            IsFullScreen = nIsFullScreen;
            s_SceneAction = OnSceneAction;
        }

        /// <summary>
        /// nAction is an EXEACTION code: a left press (19, LEFE_KEY_DOWN with nPress 1) places the
        /// object in hand with a neutral transform and empties the hand; the view's delete (53,
        /// DELETE) deletes the selection.
        /// </summary>
        void OnSceneAction(int nAction, int nPress)
        {
            if (nAction == 19 && nPress == 1 && ObjInHand != null)
            {
                KEventArg arg = new KEventArg();
                arg.nEventId = (int)EnumEventID.EEID_Object_Add;
                arg.nInstanceType = ObjInHandArg.nInstanceType;
                arg.nInstanceID = (uint)MovieEngineCLR.KGEngineCLR.NewHandle();
                arg.nTag = ObjInHandArg.nObjType;
                arg.nPropertyType = ObjInHandArg.nResourceType;
                arg.nPropertyID = (uint)ObjInHandArg.nResourceId;
                ObjInHand = null;
                // RTS_Movie: translation 0, scaling 1, rotation 0
                RaiseEvent(arg, new float[] { 0, 0, 0, 1, 1, 1, 0, 0, 0 });
            }
            else if (nAction == 53)
            {
                // each object the editor then removes leaves the selection (ACTION_REMOVE_OBJECT)
                KEventArg arg = new KEventArg();
                arg.nEventId = (int)EnumEventID.EEID_Delete_Objects;
                arg.nTag = m_Selection.Count;
                RaiseEvent(arg, m_Selection.ToArray());
                m_Selection.Clear();
            }
        }

        /// <summary>EEID_Selected_Objects with the selection (instance type 0: objects).</summary>
        void ReportSelection()
        {
            KEventArg arg = new KEventArg();
            arg.nEventId = (int)EnumEventID.EEID_Selected_Objects;
            arg.nTag = m_Selection.Count;
            RaiseEvent(arg, m_Selection.ToArray());
        }

        /// <summary>Hands arg to every receiver, with data copied to native memory as its buffer.</summary>
        void RaiseEvent(KEventArg arg, Array data)
        {
            byte[] bytes = new byte[Buffer.ByteLength(data)];
            Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            arg.pbyBuffer = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, arg.pbyBuffer, bytes.Length);
            IntPtr pArg = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(KEventArg)));
            Marshal.StructureToPtr(arg, pArg, false);
            foreach (KGEventReceiverCLR receiver in m_Receivers)
                receiver.OnReceive(pArg);
            Marshal.FreeHGlobal(pArg);
            Marshal.FreeHGlobal(arg.pbyBuffer);
        }

        public void UnInit() { }

        public void RegisterEventReceiver(KGEventReceiverCLR receiver)
        {
            if (receiver != null && !m_Receivers.Contains(receiver))
                m_Receivers.Add(receiver);
        }

        public void UnRegisterEventReceiver(KGEventReceiverCLR receiver)
        {
            m_Receivers.Remove(receiver);
        }

        /// <summary>pArg points to a KMovieCommandArg.</summary>
        public void OnAction(IntPtr pArg)
        {
            try
            {
                KMovieCommandArg arg = (KMovieCommandArg)Marshal.PtrToStructure(pArg, typeof(KMovieCommandArg));
                DoAction(ref arg);
                Marshal.StructureToPtr(arg, pArg, false);
            }
            catch
            {
            }
        }

        /// <summary>pArg points to a KMovieCommandArg.</summary>
        public void OnDataAction(IntPtr pArg)
        {
            OnAction(pArg);
        }

        void DoAction(ref KMovieCommandArg arg)
        {
            switch ((ACTION_TYPE)arg.nActionType)
            {
                case ACTION_TYPE.ACTION_ADD_OBJECT:
                case ACTION_TYPE.ACTION_ADD_ACTION:
                    arg.nInstanceID = (uint)MovieEngineCLR.KGEngineCLR.NewHandle();
                    break;
                case ACTION_TYPE.ACTION_REMOVE_OBJECT:
                case ACTION_TYPE.ACTION_REMOVE_BY_ID:
                    {
                        uint nID = arg.nInstanceID;
                        List<Tuple<int, uint, int, uint>> keys = new List<Tuple<int, uint, int, uint>>(m_Properties.Keys);
                        foreach (Tuple<int, uint, int, uint> key in keys)
                        {
                            if (key.Item2 == nID && key.Item1 != (int)EnumInstanceType.EIT_Editor)
                                m_Properties.Remove(key);
                        }
                        if (m_Selection.Remove(nID))
                            ReportSelection();
                    }
                    break;
                case ACTION_TYPE.ACTION_SETPROPERTY:
                    m_Properties[Key(arg.nInstanceType, arg.nInstanceID, arg.nPropertyType, arg.nPropertyID)] =
                        ReadBuffer(arg.pbyBuffer, arg.nBufferLength);
                    break;
                case ACTION_TYPE.ACTION_GETPROPERTY:
                    if (arg.nPropertyType == (int)EnumPropertyType.EPT_Data_Track_KeyPoint_BufferSize)
                    {
                        byte[] keyPoints;
                        m_Properties.TryGetValue(Key(arg.nInstanceType, arg.nInstanceID, (int)EnumPropertyType.EPT_Data_Track_KeyPoint, arg.nPropertyID), out keyPoints);
                        arg.nTag = keyPoints == null ? 0 : keyPoints.Length;
                    }
                    else
                    {
                        byte[] value;
                        m_Properties.TryGetValue(Key(arg.nInstanceType, arg.nInstanceID, arg.nPropertyType, arg.nPropertyID), out value);
                        WriteBuffer(arg.pbyBuffer, arg.nBufferLength, value);
                    }
                    break;
                // the selection as the commands set it (nTag: EnumSelectionOption, MSO_ADD adds to
                // it); ACTION_SETSEL_OBJECTS has a 4-byte count, then the ids, in its buffer
                case ACTION_TYPE.ACTION_SETSEL_OBJECT:
                case ACTION_TYPE.ACTION_SETSEL_OBJECTS:
                    {
                        if (arg.nTag != (int)EnumSelectionOption.MSO_ADD)
                            m_Selection.Clear();
                        if (arg.nActionType == (int)ACTION_TYPE.ACTION_SETSEL_OBJECT)
                            m_Selection.Add(arg.nInstanceID);
                        byte[] data = ReadBuffer(arg.pbyBuffer, arg.nBufferLength);
                        for (int i = 4; i < data.Length; i += 4)
                            m_Selection.Add(BitConverter.ToUInt32(data, i));
                        ReportSelection();
                    }
                    break;
                case ACTION_TYPE.ACTION_CLEAR_PLOT:
                    m_Selection.Clear();
                    ReportSelection();
                    break;
                case ACTION_TYPE.ACTION_ACTOR_BONE_GET_RELATIVE_POS:
                    WriteBuffer(arg.pbyBuffer, arg.nBufferLength, null);
                    break;
                // 68, the action-group export (KActionGroupExportPanel): the buffer holds a 260-character
                // path, then the group; what follows the path is written to that file
                case (ACTION_TYPE)68:
                    {
                        byte[] data = ReadBuffer(arg.pbyBuffer, arg.nBufferLength);
                        if (data.Length >= 520)
                        {
                            string strFile = System.Text.Encoding.Unicode.GetString(data, 0, 520).Split('\0')[0];
                            byte[] group = new byte[data.Length - 520];
                            Array.Copy(data, 520, group, 0, group.Length);
                            File.WriteAllBytes(strFile, group);
                        }
                    }
                    break;
                // screen guide lines: the flag set per line type is what the query reads back
                case ACTION_TYPE.ACTION_ENABLE_SCREEN_REFLINE:
                    m_ScreenRefLines[arg.nInstanceType] = arg.nPropertyType;
                    break;
                case ACTION_TYPE.ACTION_ACTOR_REFLINE:
                    {
                        int nEnable;
                        m_ScreenRefLines.TryGetValue(arg.nInstanceType, out nEnable);
                        arg.nPropertyType = nEnable;
                    }
                    break;
            }
        }

        static byte[] ReadBuffer(IntPtr pBuffer, int nLength)
        {
            if (pBuffer == IntPtr.Zero || nLength <= 0)
                return new byte[0];
            byte[] data = new byte[nLength];
            Marshal.Copy(pBuffer, data, 0, nLength);
            return data;
        }

        /// <summary>Copies what fits of value and zeroes the rest of the buffer.</summary>
        static void WriteBuffer(IntPtr pBuffer, int nLength, byte[] value)
        {
            if (pBuffer == IntPtr.Zero || nLength <= 0)
                return;
            byte[] data = new byte[nLength];
            if (value != null)
                Array.Copy(value, data, Math.Min(value.Length, nLength));
            Marshal.Copy(data, 0, pBuffer, nLength);
        }

        /// <summary>pArg points to a KResourceArg.</summary>
        public void LoadObjInHand(string strFile, IntPtr pArg)
        {
            try
            {
                ObjInHand = strFile;
                ObjInHandArg = (KResourceArg)Marshal.PtrToStructure(pArg, typeof(KResourceArg));
            }
            catch
            {
            }
        }

        public void SetEngineOption(IntPtr pOption)
        {
            try { m_EngineOption = ReadBuffer(pOption, m_EngineOption.Length); } catch { }
        }

        public void GetEngineOption(IntPtr pOption)
        {
            try { WriteBuffer(pOption, m_EngineOption.Length, m_EngineOption); } catch { }
        }

        public void GetPostRenderOption(IntPtr pOption)
        {
            try { WriteBuffer(pOption, Marshal.SizeOf(typeof(KPostRenderOption)), null); } catch { }
        }

        /// <summary>pParam points to a KPostRenderParam.</summary>
        public void SetPostRenderParam(int nParamType, IntPtr pParam)
        {
            try { m_PostRenderParams[nParamType] = ReadBuffer(pParam, Marshal.SizeOf(typeof(KPostRenderParam))); } catch { }
        }

        public void GetPostRenderParam(int nParamType, IntPtr pParam)
        {
            try
            {
                byte[] value;
                m_PostRenderParams.TryGetValue(nParamType, out value);
                WriteBuffer(pParam, Marshal.SizeOf(typeof(KPostRenderParam)), value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// pResult receives the RTS of pRts1 relative to pRts0; with no scene graph the stand-in hands
        /// back pRts1 as it is.
        /// </summary>
        public void GetRelativeRTS(IntPtr pRts0, IntPtr pRts1, IntPtr pResult)
        {
            try
            {
                int nSize = Marshal.SizeOf(typeof(RTS_Movie));
                WriteBuffer(pResult, nSize, ReadBuffer(pRts1, nSize));
            }
            catch
            {
            }
        }

        public void EnablePostRender(int nPostRender, int nEnable) { m_PostRenderEnable[nPostRender] = nEnable; }

        public void GetLastFunctionResult(ref int nResult) { nResult = 0; }

        public void GetPointLightRadiusAndColor(string strPointName, ref float fRadius, ref int nArgb) { }

        /// <summary>No camera data to write: the output file is created empty.</summary>
        public void ExportCameraTrack(string strFile, int nCameraTrackId, int nCameraCLKId, int nConsultID)
        {
            try { File.WriteAllBytes(strFile, new byte[0]); } catch { }
        }

        /// <summary>The old file is handed on unchanged.</summary>
        public void ConversionOldData(string strOldFile, string strNewFile, int nStartFrame, int nEndFrame)
        {
            try
            {
                if (!string.Equals(strOldFile, strNewFile, StringComparison.OrdinalIgnoreCase))
                    File.Copy(strOldFile, strNewFile, true);
            }
            catch
            {
            }
        }

        public void ChangePlayerBodyType(int nElementId, int nBodyType) { m_PlayerBodyTypes[nElementId] = nBodyType; }

        public void GetAllSubTitleContent(int nKind, List<string> listContent) { }

        public void GetAllSubTitleContentID(int nKind, List<int> listContentID) { }

        public void SetCurrentPackageIndex(int nIndex) { CurrentPackageIndex = nIndex; }
    }
}
