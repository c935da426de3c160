/*
 * Shared editor types. InteractiveHelper passes a struct to an engine callback through unmanaged
 * memory and then reads it back. AtlDataHelper extends the library helper so editor structs are
 * written and read as flat runs of numbers. There is also a process-wide track editor options
 * object, plus enums for resource slots, property-table drop-downs, post effects, subtitles and
 * face parameters. In InteractiveHelper, every call copies the struct out, runs the callback on
 * the buffer and copies the buffer back, so changes made by the engine show up in the caller's
 * value.
 */
using System;
using System.Runtime.InteropServices;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace MovieEditor2005
{
    /// <summary>
    /// 一对值（环境效果的类型和句柄、曲线段的起止帧等）
    /// </summary>
    public class KPair
    {
        public object a;
        public object b;
    }

    /// <summary>
    /// Sequential layout keeps r, g, b, a in declaration order, so the struct marshals as four
    /// consecutive floats.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct D3DCOLORVALUE
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    /// <summary>
    /// 把结构体放进非托管内存交给引擎接口，调用后再读回
    /// </summary>
    public class InteractiveHelper<T> where T : struct
    {
        public delegate void delegateOneParam(IntPtr pData);
        public delegate void delegateIntParam(int nParam, IntPtr pData);
        public delegate void delegateStringParam(string strParam, IntPtr pData);
        public delegate void delegateTwoParam<P1, P2>(P1 param1, P2 param2, IntPtr pData);

        /// <summary>
        /// Allocates exactly Marshal.SizeOf(T) bytes and copies the struct in; each caller in this
        /// class pairs it with Free after the callback returns.
        /// </summary>
        private static IntPtr Alloc(ref T value)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            Marshal.StructureToPtr(value, ptr, false);
            return ptr;
        }

        /// <summary>
        /// Copies the buffer back into value before freeing it, so whatever the callback wrote
        /// replaces the caller's copy; the pointer is invalid afterwards.
        /// </summary>
        private static void Free(ref T value, IntPtr ptr)
        {
            value = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeHGlobal(ptr);
        }

        public void OnAction(ref T value, delegateOneParam func)
        {
            IntPtr ptr = Alloc(ref value);
            func(ptr);
            Free(ref value, ptr);
        }

        /// <summary>
        /// Delegates to OnAction, so this setter also reads the buffer back into value after the
        /// call.
        /// </summary>
        public void SetProperty(ref T value, delegateOneParam func)
        {
            OnAction(ref value, func);
        }

        public void SetProperty(ref T value, int nParam, delegateIntParam func)
        {
            IntPtr ptr = Alloc(ref value);
            func(nParam, ptr);
            Free(ref value, ptr);
        }

        public void SetProperty(ref T value, string strParam, delegateStringParam func)
        {
            IntPtr ptr = Alloc(ref value);
            func(strParam, ptr);
            Free(ref value, ptr);
        }

        /// <summary>
        /// Starts from default(T) with every field zero, so any field the callback leaves unwritten
        /// comes back as zero.
        /// </summary>
        public T GetProperty(delegateOneParam func)
        {
            T value = new T();
            OnAction(ref value, func);
            return value;
        }

        /// <summary>
        /// Reuses the int overload of SetProperty: the callback fills a zeroed struct, which is
        /// then returned.
        /// </summary>
        public T GetProperty(int nParam, delegateIntParam func)
        {
            T value = new T();
            SetProperty(ref value, nParam, func);
            return value;
        }

        /// <summary>
        /// The two typed arguments go to the callback before the buffer; otherwise it is the same
        /// allocate, call, read back and free sequence.
        /// </summary>
        public T GetProperty<P1, P2>(P1 param1, P2 param2, delegateTwoParam<P1, P2> func)
        {
            T value = new T();
            IntPtr ptr = Alloc(ref value);
            func(param1, param2, ptr);
            Free(ref value, ptr);
            return value;
        }
    }

    /// <summary>
    /// DataHelperLibrary的AtlDataHelper加上编辑器自己的互操作结构（float3、RTS_Movie、KPlayAniParam、Int64）的读写
    /// </summary>
    public class AtlDataHelper : DataHelperLibrary.AtlDataHelper
    {
        public AtlDataHelper(int nLength) : base(nLength) { }
        public AtlDataHelper(IntPtr ptr, int nLength) : base(ptr, nLength) { }
        public AtlDataHelper(string strValue) : base(strValue) { }

        /// <summary>
        /// Writes the vector as three floats, x then y then z; CopyTo(out float3) reads them back
        /// in that order.
        /// </summary>
        public void CopyFrom(float3 f3)
        {
            CopyFrom(new float[] { f3.x, f3.y, f3.z }, 3);
        }

        public void CopyTo(out float3 f3)
        {
            float[] f = new float[3];
            CopyTo(f, 3);
            f3 = new float3(f[0], f[1], f[2]);
        }

        /// <summary>
        /// 顺序：位置、缩放、旋转
        /// </summary>
        public void CopyFrom(RTS_Movie rts)
        {
            CopyFrom(rts.Trans);
            CopyFrom(rts.Scaling);
            CopyFrom(rts.Rotation);
        }

        /// <summary>
        /// Reads translation, scaling and rotation in the same order that CopyFrom(RTS_Movie)
        /// writes them, nine floats in all.
        /// </summary>
        public void CopyTo(out RTS_Movie rts)
        {
            rts = new RTS_Movie();
            CopyTo(out rts.Trans);
            CopyTo(out rts.Scaling);
            CopyTo(out rts.Rotation);
        }

        public void CopyFrom(KPlayAniParam aniParam)
        {
            CopyFrom(aniParam.dwPlayType);
            CopyFrom(aniParam.fSpeed);
            CopyFrom(aniParam.nOffsetTime);
            CopyFrom(aniParam.nAnimationControllerPriority);
        }

        /// <summary>
        /// Reads two ints as the low word, then the high word. The uint cast stops the low word
        /// from sign-extending. For n[0] = -1 and n[1] = 1 the result is 0x1FFFFFFFF. A signed low
        /// word would fill the upper 32 bits with ones and give -1.
        /// </summary>
        public void CopyTo(out Int64 value)
        {
            int[] n = new int[2];
            CopyTo(n, 2);
            value = ((Int64)n[1] << 32) | (uint)n[0];
        }

        /// <summary>
        /// Each element takes two ints, so 2 × nCount ints are consumed; values must hold at least
        /// nCount elements.
        /// </summary>
        public void CopyTo(Int64[] values, int nCount)
        {
            for (int i = 0; i < nCount; i++)
                CopyTo(out values[i]);
        }
    }

    /// <summary>
    /// One static instance created when the type loads; the fields are public and writable, so a
    /// change is seen by every reader of Instance.
    /// </summary>
    public class KTrackEditorOption
    {
        private static KTrackEditorOption s_Instance = new KTrackEditorOption();

        public static KTrackEditorOption Instance
        {
            get { return s_Instance; }
        }

        public bool ShowSpeed = false;
        public bool ShowSegmentCount = false;
        public bool ShowUsedTime = false;
        /// <summary>
        /// By default, new curves use Bezier interpolation and new tracks are added at the tail.
        /// </summary>
        public EnumInterpolationType NewInterpolationType = EnumInterpolationType.EIP_Bezier;
        public enumAddTrackMode TrackAddMode = enumAddTrackMode.EATM_TAIL;
    }

    /// <summary>
    /// A flags enum whose values combine bitwise; for example, MAT_Player | MAT_Actor is 3.
    /// </summary>
    [Flags]
    public enum KMatFormFilter
    {
        MAT_Player = 1,
        MAT_Actor = 2,
    }

    public enum EnumRefLineType
    {
        REFLINE_CENTERCROSS,
        REFLINE_VIEWFINDER_1P1,
        REFLINE_VIEWFINDER_4P3,
        REFLINE_VIEWFINDER_16P10,
        REFLINE_VIEWFINDER_16P9,
    }

    public enum EnumPostRenderParamType
    {
        Bloom_Exposure1,
        Bloom_Exposure2,
        Bloom_Gate,
        Bloom_GaussCoefficient,
        DOF_Dis,
        DOF_Far,
        DOF_Near,
        GodRay_Angle,
        GodRay_Decay,
        GodRay_Density,
        GodRay_Exposure,
        GodRay_Weight,
        HDR_BloomScale,
        HDR_BrightGate,
        HDR_GrayLevel,
        HDR_Rectify,
        HDR_Scale,
        HDR_StarScale,
        TrackBlur_SampleDist,
        TrackBlur_SampleStrength,
    }

    public enum EnumPostRender
    {
        EPR_Dof,
        EPR_Bloom,
        EPR_GodRay,
        EPR_HDR,
        EPR_TrackBlur,
    }

    public enum EnumFunResultType
    {
        EFRT_OK,
        EFRT_FAILED,
    }

    public enum ME_SUBTITLE_TYPE
    {
        ME_ST_Content,
        ME_ST_NPCName,
    }

    /// <summary>
    /// Has the same member order as ME_SUBTITLE_TYPE, so the int values match: 0 for content, 1 for
    /// NPC name.
    /// </summary>
    public enum EnumSubTitlesType
    {
        ESTT_Content,
        ESTT_NPCName,
    }

    public enum ANI_SPLIT_TYPE
    {
        AST_NONE,
        AST_UPPER,
        AST_LOWER,
    }

    public enum EnumDataTrackType
    {
        EDTT_BASE,
        EDTT_ARC,
        EDTT_CIRCLE,
        EDTT_HELIX,
        EDTT_PHLYON,
    }

    public enum EnumSegmentFunctionType
    {
        ESFT_CONSTSPEED,
        ESFT_SPEEDUP,
        ESFT_SIN,
    }

    /// <summary>
    /// 与捏脸参数列表同序
    /// </summary>
    public enum EnumFaceParamType
    {
        FPT_YanjingKaihe, FPT_MeiguTuchu, FPT_MeimaoQingxie, FPT_MeimaoGaodu, FPT_TongkongDaxiao, FPT_TongkongWeizhi,
        FPT_ShangyanjianGaodu, FPT_XiayanjianGaodu, FPT_ZuibaWeizhi, FPT_ZuibaDaxiao, FPT_ZuichunKaihe, FPT_ZuijiaoWeizhi,
        FPT_ZuibaTuchu, FPT_ShangchunHoudu, FPT_XiachunHoudu, FPT_ShangchunWeizhi, FPT_XiachunWeizhi, FPT_ZuozuijiaoGaodu,
        FPT_YouzuijiaoGaodu, FPT_LianjiaKuandu, FPT_LianjiaGaodu, FPT_ZuoyanXieshi, FPT_YouyanXieshi,
    }

    // 属性表中以下拉框显示的枚举（以int存储）
    public enum enumTrackFollowType { 不跟随, 跟随位置, 跟随位置和方向 }
    /// <summary>
    /// Member names are the labels shown in the drop-downs. The stored int is the declaration
    /// index, so reordering members changes what stored values mean.
    /// </summary>
    public enum EnumTrackUsage { 物件轨迹, 摄像机轨迹, 摄像机目标点轨迹 }
    public enum EnumTransitionType { 淡入, 淡出, 交叉 }
    public enum EnumGhostType { 残影, 拖尾 }
    public enum EnumBindCameraType { 位置绑定, 位置和朝向绑定 }
}

namespace MovieEditor2005
{
    /// <summary>
    /// 资源浏览器中可选的表格资源（EnableResource的下标）；资源包把这些模型都记为MODEL
    /// </summary>
    public static class TableResourceType
    {
        /// <summary>
        /// All five constants equal ResourceType.MODEL, so as EnableResource indices they all
        /// address the same slot.
        /// </summary>
        public const int Model = (int)ResourcePack.ResourceType.MODEL;
        public const int Cape = (int)ResourcePack.ResourceType.MODEL;
        public const int Wing = (int)ResourcePack.ResourceType.MODEL;
        public const int Horse = (int)ResourcePack.ResourceType.MODEL;
        public const int Waterfog = (int)ResourcePack.ResourceType.MODEL;
    }
}
