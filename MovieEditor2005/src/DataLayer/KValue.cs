/*
 * Plain value types for the data layer: the view-notification contract and its event IDs, a tagged
 * property value, a transform wrapper with a text form, camera settings, float vectors,
 * bind-object and font records, and a tree-node tag. KTRSValue and KVectorBase share one scheme.
 * ToString writes the floats comma-separated with round-trip invariant formatting, and Equals and
 * GetHashCode both compare that string, so equality means identical text. KTRSValue.Parse reads
 * back the nine-number text that its ToString writes. The two Size methods give byte counts for
 * marshaled layouts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace MovieEditor2005.DataLayer
{
    /// <summary>
    /// 视图接口，数据层的所有修改通过UpdateView广播给各个视图
    /// </summary>
    public interface IView
    {
        void UpdateView(object sender, PlotEventArg e);
    }

    /// <summary>
    /// Members are numbered from 0 upward by position, so inserting one shifts the numbers of all
    /// later members.
    /// </summary>
    public enum ViewEventId
    {
        ObjectAdded,
        ObjectRemoved,
        ActionAdded,
        ActionRemoved,
        ActionSelected,
        ValueChanged,
        ElementsSelected,
        BoneSelected,
        ChangeTimeShaft,
        EditStateChanged,
        ElementAniGroupAdded,
        BeforeLoadScene,
        AfterLoadScene,
        PackObj,
        UnPackObj,
        Refresh,
        SaveFile,
        SetKey,
        ShowActionDialog,
        ShowCameraView,
        FullScreen,
        ExitFullScreen,
        FaceLiftTimeLineActivationChanged,
        FaceLiftTimeLineSelected,
    }

    /// <summary>
    /// 属性值：属性类型 + 值。结构体，List.Find找不到时得到Type为EPT_IllEgalType的默认值
    /// </summary>
    public struct KValue
    {
        private EnumPropertyType m_Type;
        /// <summary>
        /// Holds any object; nothing here checks that it matches m_Type.
        /// </summary>
        private object m_Value;

        public KValue(EnumPropertyType type, object value)
        {
            m_Type = type;
            m_Value = value;
        }

        public EnumPropertyType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    /// <summary>
    /// 位置、旋转、缩放
    /// </summary>
    public class KTRSValue
    {
        /// <summary>
        /// All nine float properties below read and write parts of this value through its Trans,
        /// Rotation and Scaling members.
        /// </summary>
        private RTS_Movie m_TRS;

        public RTS_Movie TRS
        {
            get { return m_TRS; }
            set { m_TRS = value; }
        }

        public float TranX { get { return m_TRS.Trans.x; } set { m_TRS.Trans.x = value; } }
        public float TranY { get { return m_TRS.Trans.y; } set { m_TRS.Trans.y = value; } }
        public float TranZ { get { return m_TRS.Trans.z; } set { m_TRS.Trans.z = value; } }
        public float RotationX { get { return m_TRS.Rotation.x; } set { m_TRS.Rotation.x = value; } }
        public float RotationY { get { return m_TRS.Rotation.y; } set { m_TRS.Rotation.y = value; } }
        public float RotationZ { get { return m_TRS.Rotation.z; } set { m_TRS.Rotation.z = value; } }
        public float ScaleX { get { return m_TRS.Scaling.x; } set { m_TRS.Scaling.x = value; } }
        public float ScaleY { get { return m_TRS.Scaling.y; } set { m_TRS.Scaling.y = value; } }
        public float ScaleZ { get { return m_TRS.Scaling.z; } set { m_TRS.Scaling.z = value; } }

        /// <summary>
        /// Returns a new KTRSValue given this instance's m_TRS; the return type is object, so
        /// callers must cast.
        /// </summary>
        public object Clone()
        {
            KTRSValue value = new KTRSValue();
            value.m_TRS = m_TRS;
            return value;
        }

        public static int Size()
        {
            // Unmanaged byte size of RTS_Movie as marshaling lays it out, not a count of the nine
            // floats.
            return Marshal.SizeOf(typeof(RTS_Movie));
        }

        public override bool Equals(object obj)
        {
            KTRSValue other = obj as KTRSValue;
            // Two instances are equal when their ToString texts match; a null or non-KTRSValue
            // argument gives false.
            return other != null && ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            // Hashes the same text that Equals compares, so equal values always hash alike.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// 9个浮点数：位置、缩放、旋转
        /// </summary>
        public override string ToString()
        {
            // The order is translation, scale, rotation, and Parse must mirror it; this differs
            // from the property declaration order.
            float[] values = { TranX, TranY, TranZ, ScaleX, ScaleY, ScaleZ, RotationX, RotationY, RotationZ };
            // "R" with the invariant culture gives text that parses back to the same float and
            // always uses '.' as the decimal point, so it never clashes with the comma separator.
            // Example: translation (1,2,3), scale 1 and no rotation give "1,2,3,1,1,1,0,0,0".
            return string.Join(",", Array.ConvertAll(values, v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        public static KTRSValue Parse(string content)
        {
            // Fewer than nine parts makes the indexing below throw IndexOutOfRangeException, and a
            // non-number part makes float.Parse throw FormatException; parts past the ninth are
            // ignored.
            string[] parts = content.Split(',');
            KTRSValue value = new KTRSValue();
            value.TranX = float.Parse(parts[0], CultureInfo.InvariantCulture);
            value.TranY = float.Parse(parts[1], CultureInfo.InvariantCulture);
            value.TranZ = float.Parse(parts[2], CultureInfo.InvariantCulture);
            value.ScaleX = float.Parse(parts[3], CultureInfo.InvariantCulture);
            value.ScaleY = float.Parse(parts[4], CultureInfo.InvariantCulture);
            value.ScaleZ = float.Parse(parts[5], CultureInfo.InvariantCulture);
            value.RotationX = float.Parse(parts[6], CultureInfo.InvariantCulture);
            value.RotationY = float.Parse(parts[7], CultureInfo.InvariantCulture);
            value.RotationZ = float.Parse(parts[8], CultureInfo.InvariantCulture);
            return value;
        }
    }

    /// <summary>
    /// 三维位置（结构体，修改副本后整体提交）
    /// </summary>
    public struct Positon3D
    {
        public float X;
        public float Y;
        public float Z;
    }

    /// <summary>
    /// 编辑器数据（摄像机位置、观察点、翻滚角）
    /// </summary>
    public class EditorData
    {
        public float m_CameraPosX;
        public float m_CameraPosY;
        public float m_CameraPosZ;
        public float m_CameraLookAtX;
        public float m_CameraLookAtY;
        public float m_CameraLookAtZ;
        public float m_CameraRoll;

        public float[] CameraPosAnLookAtRoll
        {
            get
            {
                // Builds a new array on every get, so writing into the returned array leaves the
                // fields unchanged.
                return new float[] { m_CameraPosX, m_CameraPosY, m_CameraPosZ, m_CameraLookAtX, m_CameraLookAtY, m_CameraLookAtZ, m_CameraRoll };
            }
            set
            {
                // The setter needs at least seven elements in this order, or it throws
                // IndexOutOfRangeException; extra elements are ignored.
                m_CameraPosX = value[0];
                m_CameraPosY = value[1];
                m_CameraPosZ = value[2];
                m_CameraLookAtX = value[3];
                m_CameraLookAtY = value[4];
                m_CameraLookAtZ = value[5];
                m_CameraRoll = value[6];
            }
        }

        public float3 CameraPos
        {
            get { return new float3(m_CameraPosX, m_CameraPosY, m_CameraPosZ); }
        }
    }

    public class KVectorBase
    {
        /// <summary>
        /// Each subclass constructor sets a fixed length, but the ValueArray setter can replace the
        /// array with one of any length, or with null.
        /// </summary>
        protected float[] m_ValueArray;

        public float[] ValueArray
        {
            get { return m_ValueArray; }
            set { m_ValueArray = value; }
        }

        public int ValueCount
        {
            // Throws NullReferenceException when the array is null.
            get { return m_ValueArray.Length; }
        }

        public override bool Equals(object obj)
        {
            KVectorBase other = obj as KVectorBase;
            // Compares texts, so vectors with different element counts never match, while a
            // KVectorBase and a subclass with equal elements do.
            return other != null && ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            return string.Join(",", Array.ConvertAll(m_ValueArray, v => v.ToString("R", CultureInfo.InvariantCulture)));
        }
    }

    public class KVector2 : KVectorBase
    {
        public KVector2() { m_ValueArray = new float[2]; }
    }

    public class KVector3 : KVectorBase
    {
        public KVector3() { m_ValueArray = new float[3]; }
    }

    public class KVector4 : KVectorBase
    {
        public KVector4() { m_ValueArray = new float[4]; }
    }

    /// <summary>
    /// 演员绑定物信息
    /// </summary>
    public class KBindObjInfo
    {
        public string MeshName = string.Empty;
        public string MtlName = string.Empty;
        public string SocketName = string.Empty;
        public KTRSValue LocalTrans = new KTRSValue();

        /// <summary>
        /// 三个名字（各2*_MAX_PATH字节）加9个浮点数
        /// </summary>
        public static int Size()
        {
            // Three names take 2 * _MAX_PATH bytes each, and nine floats add 36 bytes.
            return 3 * 2 * KMovieCommandArg._MAX_PATH + 9 * sizeof(float);
        }
    }

    public class KFontInfo
    {
        public int FontID;
        public string FontName = string.Empty;

        public override string ToString()
        {
            // The text form is only the name; FontID is left out.
            return FontName;
        }
    }

    public class ElementTag
    {
        public uint elementID;
        public EnumObjectType objectType;
        public int nPlayerGroupID;
    }
}
