// Stand-in for the engine -> editor event interface of KMovieEngineInteroperation. Receivers are
// registered with KGMovieEditorCLR.RegisterEventReceiver, which raises EEID_Object_Add,
// EEID_Selected_Objects and EEID_Delete_Objects to them and no other event.
using System;
using System.Runtime.InteropServices;

namespace KMovieEngineInteroperation
{
    public interface KGEventReceiverCLR
    {
        /// <summary>pArg points to a KEventArg.</summary>
        void OnReceive(IntPtr pArg);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KEventArg
    {
        public int nEventId;
        public int nInstanceType;
        public uint nInstanceID;
        public int nPropertyType;
        public uint nPropertyID;
        public int nTag;
        public IntPtr pbyBuffer;
    }

    public enum EnumEventID
    {
        EEID_Object_Add,
        EEID_Delete_Objects,
        EEID_Translation_Objects,
        EEID_Selected_Objects,
        EEID_Selected_Bones,
        EEID_Translation_Bones,
        EEID_TrackPoint_Changed,
        EEID_Tracks_ValueChange,
        EEID_Action_AniLengthChanged,
        EEID_Action_ActionLengthChanged,
        EEID_Plot_TheEnd,
        EEID_Plot_FrameMove
    }
}
