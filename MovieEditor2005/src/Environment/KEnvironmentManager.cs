/*
 * Keeps an editor-side tree of engine environment effects and moves their settings in and out of
 * engine buffers as fixed-layout structs. KEnvironmentManager is a singleton that builds the tree
 * lazily from CommandHelper handle queries: top-level effects first, then one level of children
 * under each. It rebuilds the tree in full after every add, remove or scene load. Each KEnvEffect
 * holds a type, an engine handle and an index counted among same-type siblings, and its Data
 * property goes through CommandHelper on every access. KEnvironmentHelper picks the struct for a
 * type and marshals it against an AtlDataHelper buffer, and registered IEnvironmentView objects
 * are notified when the caller asks for it or after a scene load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.Environment
{
    /// <summary>
    /// The numeric values of this enum are cast from the engine's integers in Reload and serve as
    /// positions in KEnvEffect's s_ActionTypes and s_EditTypes tables, so reordering its members
    /// changes all of these mappings.
    /// </summary>
    public enum EnumENVEFF_TYPE
    {
        KG3DTYPE_ENVEFF_FOG,
        KG3DTYPE_ENVEFF_LIGHT,
        KG3DTYPE_ENVEFF_LENSFLARE_SUN,
        KG3DTYPE_ENVEFF_LENSFLARE_MOON,
        KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM,
        KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX,
        KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD,
        KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN,
    }

    public enum EnumCtrRenderType
    {
        ECRT_NONE,
        ECRT_LENSFLARETEX,
    }

    [Flags]
    public enum KG3DENVEFFSKYBOX_MDO
    {
        KG3DENVEFFSKYBOX_MDO_TOPCOLOR = 1,
        KG3DENVEFFSKYBOX_MDO_MIDCOLOR = 2,
    }

    [Flags]
    public enum KG3DENVEFFCLOUD_MDO
    {
        KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR = 1,
        KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR = 2,
    }

    public enum EnvironmentEventEventId
    {
        AddEnvEffect,
        RemoveEnvEffect,
        ReFreshData,
    }

    public interface IEnvironmentView
    {
        void UpdateView(object sender, EnvironmentEventArg e);
    }

    /// <summary>
    /// Param1 and Param2 depend on EventId. For AddEnvEffect they are the parent KEnvEffect (null
    /// at top level) and the new EnumENVEFF_TYPE; for RemoveEnvEffect they are the parent and the
    /// removed KEnvEffect; for ReFreshData both are null.
    /// </summary>
    public class EnvironmentEventArg
    {
        public EnvironmentEventEventId EventId;
        public object Param1;
        public object Param2;

        public EnvironmentEventArg(EnvironmentEventEventId id, object param1, object param2)
        {
            EventId = id;
            Param1 = param1;
            Param2 = param2;
        }
    }

    public class KCtrRenderUpdateParam
    {
        public EnumCtrRenderType m_CtrRenderType;
        public int m_nCtrRenderIndex;
    }

    public class KCtrRenderUpdateLensFlareTexParam : KCtrRenderUpdateParam
    {
        public float fRatioX;
        public float fRatioY;
    }

    /// <summary>
    /// Sequential layout lets Marshal copy these structs field by field to and from engine buffers;
    /// this one is 5 floats and 2 uints, 28 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KENVEFFSKYBOX_DESCSTRUCT
    {
        public float fTopPercent;
        public float fTop_MidBlendPercent;
        public float fMidPercent;
        public float fMid_BotmBlendPercent;
        public float fBotmPercent;
        public uint d3dc_xrgb_TopColor;
        public uint d3dc_xrgb_MidColor;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct D3DLIGHT_DESC
    {
        public D3DCOLORVALUE Diffuse;
        public D3DCOLORVALUE Specular;
        public D3DCOLORVALUE Ambient;
        public float3 Direction;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KENVEFFLIGHT_DESCSTRUCT
    {
        public D3DLIGHT_DESC m_D3DLight;
        /// <summary>
        /// The array is laid out inline as exactly 4 uints, 16 bytes, inside the struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] m_ColorArgs;
    }

    /// <summary>
    /// CharSet.Unicode with ByValTStr makes each path a fixed 260-character UTF-16 field of 520
    /// bytes, so the three paths take 1560 bytes and the whole struct, with its 8 floats and 4
    /// ints, 1608.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct KEnvEffectStruct_Cloud
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_tszColorMapPath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_tszBlendColorMapPath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_tszMaskMapPath;
        public float m_fHeight;
        public float m_fSpeed;
        public float m_fAngle;
        public float m_fSize;
        public float m_fVisibility;
        public float m_fTexFector;
        public float m_fAlphaRef;
        public float m_fBlendTexRatio;
        public int m_nUVRepeat;
        public int m_ambientColor;
        public int m_diffuseColor;
        public int m_bEnableControlColor;
    }

    /// <summary>
    /// Two 520-byte path fields plus 4 floats and an int give 1060 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct KEnvEffectStruct_FarMoutain
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_tszColorMapPath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_tszBlendColorMapPath;
        public float m_fTexFactor;
        public float m_fAlphaFactor;
        public float m_fFogBlendFactor;
        public float m_fBlendRatio;
        public int m_d3dc_FogColor;
    }

    /// <summary>
    /// Three 4-byte fields, 12 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KEnvEffectStruct_Fog
    {
        public int m_FogColor;
        public float m_fFogStartValue;
        public float m_fFogEndValue;
    }

    /// <summary>
    /// A single 4-byte float, shared by the sun and moon lens flare types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KEnvEffectStruct_LensLare
    {
        public float m_fVisibility;
    }

    /// <summary>
    /// 环境效果数据在引擎缓冲区中的编解码：每种效果对应一个顺序布局的结构体
    /// </summary>
    public class KEnvironmentHelper
    {
        /// <summary>
        /// Returns null for SKYSYSTEM_SYSTEM, which has no struct, and for any value outside the
        /// enum; both lens flare types share one struct.
        /// </summary>
        private static Type GetStructType(EnumENVEFF_TYPE type)
        {
            switch (type)
            {
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX: return typeof(KENVEFFSKYBOX_DESCSTRUCT);
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT: return typeof(KENVEFFLIGHT_DESCSTRUCT);
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD: return typeof(KEnvEffectStruct_Cloud);
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN: return typeof(KEnvEffectStruct_FarMoutain);
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG: return typeof(KEnvEffectStruct_Fog);
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_SUN:
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_MOON: return typeof(KEnvEffectStruct_LensLare);
                default: return null;
            }
        }

        public static int GetEnvEffectDataSize(EnumENVEFF_TYPE type, long handle, object value, bool forRead)
        {
            Type structType = GetStructType(type);
            // The size comes from the struct chosen by type, e.g. 12 for fog, and is 0 for types
            // without a struct.
            return structType == null ? 0 : Marshal.SizeOf(structType);
        }

        public static object GetEnvEffectData(AtlDataHelper data, EnumENVEFF_TYPE type)
        {
            Type structType = GetStructType(type);
            // A buffer shorter than the struct, say 8 bytes for the 12-byte fog struct, yields
            // null instead of a read past its end.
            if (structType == null || data.Length < Marshal.SizeOf(structType))
                return null;
            // Returns a boxed copy; changing it does not touch the buffer until it is written back
            // with SetEnvEffectData.
            return Marshal.PtrToStructure(data.Ptr, structType);
        }

        public static void SetEnvEffectData(AtlDataHelper data, EnumENVEFF_TYPE type, object value)
        {
            // The layout comes from the value's own runtime type, not from type. A null value or a
            // buffer smaller than that struct leaves the buffer unchanged. Passing false tells
            // StructureToPtr not to free anything the buffer held before.
            if (value != null && data.Length >= Marshal.SizeOf(value.GetType()))
                Marshal.StructureToPtr(value, data.Ptr, false);
        }
    }

    /// <summary>
    /// 一个环境效果（引擎句柄）及其子效果；Index为同类效果中的序号
    /// </summary>
    public class KEnvEffect
    {
        private EnumENVEFF_TYPE m_Type;
        private long m_Handle;
        /// <summary>
        /// Position among same-type siblings, counted from 0 in Reload; it feeds Text and every
        /// sort by index.
        /// </summary>
        private int m_nIndex;
        /// <summary>
        /// Children in engine order; MoveSub keeps this order matched to the engine when it swaps
        /// two entries.
        /// </summary>
        private List<KEnvEffect> m_SubEnvEffects = new List<KEnvEffect>();

        public KEnvEffect(EnumENVEFF_TYPE type, long handle, int index)
        {
            m_Type = type;
            m_Handle = handle;
            m_nIndex = index;
        }

        public EnumENVEFF_TYPE Type { get { return m_Type; } }
        public long Handle { get { return m_Handle; } }
        public int Index { get { return m_nIndex; } set { m_nIndex = value; } }
        /// <summary>
        /// A fog effect with index 2 reads as the fog label followed by 2, that is 雾2.
        /// </summary>
        public string Text { get { return GetAnnotate(m_Type) + m_nIndex; } }
        /// <summary>
        /// Returns a new array on each call, so changes to it do not reach the tree; SubList is the
        /// live list that Reload fills.
        /// </summary>
        public KEnvEffect[] SubEnvEffects { get { return m_SubEnvEffects.ToArray(); } }
        public int Length { get { return m_SubEnvEffects.Count; } }
        public KEnvEffect this[int index] { get { return m_SubEnvEffects[index]; } }

        internal List<KEnvEffect> SubList { get { return m_SubEnvEffects; } }

        /// <summary>
        /// 读写引擎中的效果数据（对应类型的结构体）
        /// </summary>
        public object Data
        {
            // Nothing is cached here. Each get asks CommandHelper for the current struct and each
            // set passes the struct straight on, keyed by type and engine handle.
            get { return CommandHelper.GetEnvEffectData(m_Type, m_Handle); }
            set { CommandHelper.SetEnvEffectData(m_Type, m_Handle, value); }
        }

        /// <summary>
        /// Swaps the same-type child at index with its neighbour step places away in index order.
        /// It returns false and changes nothing if index is absent or the neighbour would fall off
        /// either end. Example: children of type T with indices 0, 1, 2 and MoveSub(T, 1, -1) take
        /// the child at 0 as the neighbour; it becomes 1 and the moved child becomes 0.
        /// </summary>
        private bool MoveSub(EnumENVEFF_TYPE type, int index, int step)
        {
            List<KEnvEffect> same = m_SubEnvEffects.Where(e => e.Type == type).OrderBy(e => e.Index).ToList();
            int pos = same.FindIndex(e => e.Index == index);
            if (pos < 0 || pos + step < 0 || pos + step >= same.Count)
                return false;
            KEnvEffect other = same[pos + step];
            other.Index = same[pos].Index;
            // index + step equals the neighbour's old Index when indices run 0, 1, 2 without gaps,
            // as Reload assigns them.
            same[pos].Index = index + step;
            // 列表和引擎中也交换位置，重新读取后顺序不变
            int nOther = m_SubEnvEffects.IndexOf(other);
            m_SubEnvEffects[m_SubEnvEffects.IndexOf(same[pos])] = other;
            m_SubEnvEffects[nOther] = same[pos];
            CommandHelper.SwapEnvEffect(same[pos].Handle, other.Handle);
            return true;
        }

        /// <summary>
        /// 同类子效果中往前移一位
        /// </summary>
        public bool ReTreatSubIndexIndex(EnumENVEFF_TYPE type, int index)
        {
            return MoveSub(type, index, -1);
        }

        /// <summary>
        /// Moves the child one step toward higher indices; the false cases are those of MoveSub.
        /// </summary>
        public bool AdvanceSubIndexIndex(EnumENVEFF_TYPE type, int index)
        {
            return MoveSub(type, index, 1);
        }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Unknown values give an empty string, so Text is then just the index.
        /// </summary>
        public static string GetAnnotate(EnumENVEFF_TYPE type)
        {
            switch (type)
            {
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_FOG: return "雾";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LIGHT: return "光照";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_SUN: return "太阳光晕";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_MOON: return "月亮光晕";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM: return "天空系统";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SKYBOX: return "天空盒";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD: return "云";
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_FARMOUNTAIN: return "远山";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Indexed by EnumENVEFF_TYPE value, so its order follows the enum; the SKYSYSTEM_SYSTEM
        /// slot holds the illegal action placeholder.
        /// </summary>
        private static readonly EnumActionType[] s_ActionTypes =
        {
            EnumActionType.EAT_EnvFog, EnumActionType.EAT_EnvLight, EnumActionType.EAT_EnvLensFlare_Sun, EnumActionType.EAT_EnvLensFlare_Moon,
            EnumActionType.EAT_IllEgalActionType, EnumActionType.EAT_EnvSkyBox, EnumActionType.EAT_EnvCloud, EnumActionType.EAT_EnvFarMountain,
        };

        /// <summary>
        /// Same indexing as s_ActionTypes. Both lens flare slots name the same visibility property,
        /// and the SKYSYSTEM_SYSTEM slot holds EPT_IllEgalType.
        /// </summary>
        private static readonly EnumPropertyType[] s_EditTypes =
        {
            EnumPropertyType.EPT_Action_EnvFog_Color, EnumPropertyType.EPT_Action_EnvLight_Color0, EnumPropertyType.EPT_Action_EnvLensFlare_Visibility,
            EnumPropertyType.EPT_Action_EnvLensFlare_Visibility, EnumPropertyType.EPT_IllEgalType, EnumPropertyType.EPT_Action_EnvSkyBox_TopColor,
            EnumPropertyType.EPT_Action_EnvCloud_Visibility, EnumPropertyType.EPT_Action_EnvFarMountain_FogColor,
        };

        /// <summary>
        /// 该类效果的动作首个可编辑属性
        /// </summary>
        public static EnumPropertyType GetActionType(EnumENVEFF_TYPE type)
        {
            // An int value outside 0 to 7 throws IndexOutOfRangeException from the array access.
            return s_EditTypes[(int)type];
        }

        public static EnumENVEFF_TYPE GetEnvTypeByActionType(EnumActionType actionType)
        {
            // Reverse lookup in s_ActionTypes: EAT_EnvCloud sits at position 6 and maps to
            // SKYSYSTEM_CLOUD. Unknown action types and EAT_IllEgalActionType both land on
            // SKYSYSTEM_SYSTEM.
            int index = Array.IndexOf(s_ActionTypes, actionType);
            return index < 0 ? EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM : (EnumENVEFF_TYPE)index;
        }
    }

    /// <summary>
    /// 环境效果树（从引擎读取），环境视图的登记与通知
    /// </summary>
    public class KEnvironmentManager : IView
    {
        private static KEnvironmentManager s_Instance = new KEnvironmentManager();
        /// <summary>
        /// Null until Reload first runs; reads go through TopEffects, which triggers that first
        /// load.
        /// </summary>
        private List<KEnvEffect> m_TopEffects;
        private List<IEnvironmentView> m_Views = new List<IEnvironmentView>();
        /// <summary>
        /// Set by add and remove; nothing in this class clears it, so callers reset it through
        /// Modify.
        /// </summary>
        private bool m_bModify = false;

        public static KEnvironmentManager Instance
        {
            get { return s_Instance; }
        }

        public bool Modify
        {
            get { return m_bModify; }
            set { m_bModify = value; }
        }

        public void AddView(IEnvironmentView view)
        {
            m_Views.Add(view);
        }

        public void RemoveView(IEnvironmentView view)
        {
            m_Views.Remove(view);
        }

        private void UpdateAllView(object sender, EnvironmentEventArg e)
        {
            // Views are called one after another in registration order, each receiving the
            // original sender.
            for (int i = 0; i < m_Views.Count; i++)
                m_Views[i].UpdateView(sender, e);
        }

        /// <summary>
        /// 从引擎重新读取效果树
        /// </summary>
        public void Reload()
        {
            // Replaces the whole tree with new KEnvEffect objects. Instances obtained before the
            // call no longer belong to it, and any Index changed by MoveSub is recomputed from
            // engine order.
            m_TopEffects = new List<KEnvEffect>();
            foreach (KPair pair in CommandHelper.GetTopEnvEffectHandle())
            {
                // The pair's a carries the effect type as an integer and b the engine handle.
                EnumENVEFF_TYPE type = (EnumENVEFF_TYPE)(int)pair.a;
                // The index is the number of same-type effects already added, so two fog effects
                // become 0 and 1 in engine order.
                KEnvEffect top = new KEnvEffect(type, (long)pair.b, m_TopEffects.Count(e => e.Type == type));
                foreach (KPair sub in CommandHelper.GetSubEnvEffectHandle(type, top.Handle))
                {
                    EnumENVEFF_TYPE subType = (EnumENVEFF_TYPE)(int)sub.a;
                    // Child indices are counted per parent, so children of different parents can
                    // share an index.
                    top.SubList.Add(new KEnvEffect(subType, (long)sub.b, top.SubList.Count(e => e.Type == subType)));
                }
                m_TopEffects.Add(top);
            }
        }

        private List<KEnvEffect> TopEffects
        {
            get
            {
                if (m_TopEffects == null)
                    Reload();
                return m_TopEffects;
            }
        }

        public KEnvEffect[] GetEnvEffect(EnumENVEFF_TYPE type)
        {
            // Searches top-level effects and their direct children only. Indices from different
            // parents can tie; OrderBy is stable, so ties keep top-level effects first and then
            // children in parent order.
            return TopEffects.Concat(TopEffects.SelectMany(e => e.SubList)).Where(e => e.Type == type).OrderBy(e => e.Index).ToArray();
        }

        public KEnvEffect GetTopEnvEffect(EnumENVEFF_TYPE type)
        {
            // Only the first top-level match; null when there is none.
            return TopEffects.Find(e => e.Type == type);
        }

        public void AddNewEnvEffect(object sender, KEnvEffect parent, EnumENVEFF_TYPE type, bool bSendMessage)
        {
            // A null parent passes handle 0 to create a top-level effect.
            CommandHelper.NewEnvEffect(type, parent == null ? 0 : parent.Handle);
            // The tree is rebuilt rather than patched, so the new effect appears with whatever
            // index Reload gives it.
            Reload();
            m_bModify = true;
            if (bSendMessage)
                UpdateAllView(sender, new EnvironmentEventArg(EnvironmentEventEventId.AddEnvEffect, parent, type));
        }

        public void RemoveEnvEffect(object sender, KEnvEffect parent, KEnvEffect effect, bool bSendMessage)
        {
            CommandHelper.RemoveEnvEffect(parent == null ? 0 : parent.Handle, effect.Handle);
            // After the rebuild, the effect sent in Param2 is no longer part of the tree.
            Reload();
            m_bModify = true;
            if (bSendMessage)
                UpdateAllView(sender, new EnvironmentEventArg(EnvironmentEventEventId.RemoveEnvEffect, parent, effect));
        }

        public void UpdateView(object sender, PlotEventArg e)
        {
            // Only a finished scene load matters here. The tree is reread and every view gets
            // ReFreshData, while Modify is left as it was.
            if (e.EventId == ViewEventId.AfterLoadScene)
            {
                Reload();
                UpdateAllView(sender, new EnvironmentEventArg(EnvironmentEventEventId.ReFreshData, null, null));
            }
        }
    }
}
