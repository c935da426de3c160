/*
 * Converts three editor values to and from engine memory buffers: track key lists, script
 * parameters and material parameter tables. KTrack reads and writes fixed records through Marshal.
 * KScript writes, and KMaterial reads, field by field through AtlDataHelper. KTrack and KScript
 * also have a text form from ToString with a matching Parse. Their Equals and GetHashCode are
 * built on that text, so two instances with the same text compare equal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;

namespace MovieEditor2005.DataLayer
{
    /// <summary>
    /// 轨迹上的一个关键点
    /// </summary>
    public class KTrackKey
    {
        public float X;
        public float Y;
        public float Z;
        public float Speed;
        public int SegmentCount;
        public EnumSegmentFunctionType SegmentFunctionType;

        /// <summary>
        /// 3个坐标、速度、段数、段函数类型，各4字节
        /// </summary>
        public const int BufferSize = 24;
    }

    /// <summary>
    /// 数据轨迹（关键点列表）；引擎缓冲区格式：int个数，再依次每个关键点
    /// </summary>
    public class KTrack
    {
        private List<KTrackKey> m_Keys = new List<KTrackKey>();

        public KTrackKey this[int index]
        {
            get { return m_Keys[index]; }
        }

        public int Count
        {
            get { return m_Keys.Count; }
        }

        public List<KTrackKey> Keys
        {
            get { return m_Keys; }
        }

        public int Size()
        {
            // Size is a 4-byte count header plus one fixed record per key; for example, 3 keys
            // need 4 + 3 * 24 = 76 bytes.
            return 4 + m_Keys.Count * KTrackKey.BufferSize;
        }

        public static KTrack ParseFromBuffer(IntPtr ptr, int nLength)
        {
            KTrack track = new KTrack();
            // A null pointer or a buffer too short for the count header yields an empty track.
            if (ptr == IntPtr.Zero || nLength < 4)
                return track;
            int nCount = Marshal.ReadInt32(ptr);
            // Stops at the stated count or at the first record that would run past nLength. For
            // example, count 3 with nLength 60 reads 2 keys, since the third record would end at
            // byte 76.
            for (int i = 0; i < nCount && 4 + (i + 1) * KTrackKey.BufferSize <= nLength; i++)
            {
                IntPtr p = IntPtr.Add(ptr, 4 + i * KTrackKey.BufferSize);
                float[] f = new float[4];
                // In each record the floats X, Y, Z and Speed sit at offsets 0 to 12, the int
                // segment count at 16 and the function type at 20.
                Marshal.Copy(p, f, 0, 4);
                KTrackKey key = new KTrackKey();
                key.X = f[0];
                key.Y = f[1];
                key.Z = f[2];
                key.Speed = f[3];
                key.SegmentCount = Marshal.ReadInt32(p, 16);
                key.SegmentFunctionType = (EnumSegmentFunctionType)Marshal.ReadInt32(p, 20);
                track.m_Keys.Add(key);
            }
            return track;
        }

        public static void WriteToBuffer(KTrack track, IntPtr ptr, int nLength)
        {
            // A buffer smaller than Size() is left untouched, and no error is reported.
            if (nLength < track.Size())
                return;
            Marshal.WriteInt32(ptr, track.m_Keys.Count);
            for (int i = 0; i < track.m_Keys.Count; i++)
            {
                KTrackKey key = track.m_Keys[i];
                IntPtr p = IntPtr.Add(ptr, 4 + i * KTrackKey.BufferSize);
                Marshal.Copy(new float[] { key.X, key.Y, key.Z, key.Speed }, 0, p, 4);
                Marshal.WriteInt32(p, 16, key.SegmentCount);
                Marshal.WriteInt32(p, 20, (int)key.SegmentFunctionType);
            }
        }

        /// <summary>
        /// 关键点之间用';'分隔，字段之间用','分隔
        /// </summary>
        public override string ToString()
        {
            // The round-trip "R" format with the invariant culture lets Parse restore each float
            // exactly whatever the locale. Each key's six fields appear in record order.
            return string.Join(";", m_Keys.Select(k => string.Join(",",
                k.X.ToString("R", CultureInfo.InvariantCulture), k.Y.ToString("R", CultureInfo.InvariantCulture),
                k.Z.ToString("R", CultureInfo.InvariantCulture), k.Speed.ToString("R", CultureInfo.InvariantCulture),
                k.SegmentCount, (int)k.SegmentFunctionType)));
        }

        public static KTrack Parse(string content)
        {
            KTrack track = new KTrack();
            // Empty segments are skipped, so an empty string or a trailing ';' adds no keys. Each
            // segment needs at least six comma-separated fields, or indexing throws.
            foreach (string item in content.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = item.Split(',');
                KTrackKey key = new KTrackKey();
                key.X = float.Parse(f[0], CultureInfo.InvariantCulture);
                key.Y = float.Parse(f[1], CultureInfo.InvariantCulture);
                key.Z = float.Parse(f[2], CultureInfo.InvariantCulture);
                key.Speed = float.Parse(f[3], CultureInfo.InvariantCulture);
                key.SegmentCount = int.Parse(f[4]);
                key.SegmentFunctionType = (EnumSegmentFunctionType)int.Parse(f[5]);
                track.m_Keys.Add(key);
            }
            return track;
        }

        public override bool Equals(object obj)
        {
            KTrack other = obj as KTrack;
            // Two tracks are equal when their keys match in the same order. GetHashCode hashes the
            // same text, which keeps it consistent with Equals.
            return other != null && ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>
    /// 脚本动作的参数：Lua文件名和它的GetParamTable返回的参数表
    /// </summary>
    public class KScript
    {
        private string m_Name = string.Empty;
        private Dictionary<string, object> m_Params = new Dictionary<string, object>();

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Dictionary<string, object> Params
        {
            get { return m_Params; }
        }

        public object this[string key]
        {
            // A missing key reads as null instead of throwing; the setter adds or overwrites.
            get { return m_Params.ContainsKey(key) ? m_Params[key] : null; }
            set { m_Params[key] = value; }
        }

        public void AttchLuaFile(string strFileName)
        {
            m_Name = strFileName;
            // Replaces the whole dictionary with the parser's table, so a reference taken earlier
            // from Params no longer reflects this script.
            m_Params = KScriptParser.Instance.GetLuaParamTable(strFileName);
        }

        public object Clone()
        {
            KScript script = new KScript();
            script.m_Name = m_Name;
            // The dictionary is new, but its values are the same objects.
            script.m_Params = new Dictionary<string, object>(m_Params);
            return script;
        }

        /// <summary>
        /// 文件名、参数个数，再每个参数的名字和值（字符串各占2*_MAX_PATH字节）
        /// </summary>
        public int GetBufferSize()
        {
            int nSlot = 2 * KMovieCommandArg._MAX_PATH;
            // Each string takes a slot of 2 * _MAX_PATH bytes: one slot for the file name, then a
            // 4-byte count, then two slots per parameter. For example, 2 parameters need 5 slots
            // plus 4 bytes.
            return nSlot + 4 + m_Params.Count * 2 * nSlot;
        }

        public void WriteToBuffer(IntPtr ptr, int nLength)
        {
            AtlDataHelper data = new AtlDataHelper(ptr, nLength);
            data.CopyFrom(m_Name);
            data.CopyFrom(m_Params.Count);
            foreach (KeyValuePair<string, object> param in m_Params)
            {
                data.CopyFrom(param.Key);
                // Values are written as invariant-culture text, in dictionary enumeration order.
                data.CopyFrom(Convert.ToString(param.Value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// 文本形式：文件名|键=值|键=值
        /// </summary>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            parts.Add(m_Name);
            foreach (KeyValuePair<string, object> param in m_Params)
                parts.Add(param.Key + "=" + Convert.ToString(param.Value, CultureInfo.InvariantCulture));
            return string.Join("|", parts);
        }

        public static KScript Parse(string content)
        {
            // The first part is the file name. Each later part is split at its first '=', so a
            // value may itself contain '='; a part with no '=' makes Substring throw.
            string[] parts = content.Split('|');
            KScript script = new KScript();
            script.m_Name = parts[0];
            for (int i = 1; i < parts.Length; i++)
            {
                int n = parts[i].IndexOf('=');
                // Values come back as strings, whatever type they had before ToString.
                script.m_Params[parts[i].Substring(0, n)] = parts[i].Substring(n + 1);
            }
            return script;
        }

        public override bool Equals(object obj)
        {
            KScript other = obj as KScript;
            // Compares text forms, so a float parameter 1.5 and the string "1.5" are equal.
            return other != null && ToString() == other.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}

namespace MovieEditor2005
{
    /// <summary>
    /// 材质子集的参数表；缓冲区格式：int个数，再每个参数：名字、int类型、值（按类型）
    /// </summary>
    public class KMaterial
    {
        private uint m_ID;
        private Dictionary<string, MTL_PARAM> m_Params = new Dictionary<string, MTL_PARAM>();

        public uint ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public Dictionary<string, MTL_PARAM> Params
        {
            get { return m_Params; }
        }

        public MTL_PARAM this[string name]
        {
            // A missing name reads as null; the setter adds or replaces.
            get { return m_Params.ContainsKey(name) ? m_Params[name] : null; }
            set { m_Params[name] = value; }
        }

        public object Clone()
        {
            KMaterial material = new KMaterial();
            material.m_ID = m_ID;
            foreach (KeyValuePair<string, MTL_PARAM> param in m_Params)
                material.m_Params[param.Key] = new MTL_PARAM(param.Value.IndexOfDef, param.Value.ParamType, param.Value.ParamValue);
            return material;
        }

        public static KMaterial ParseFromBuffer(IntPtr ptr, int nLength)
        {
            KMaterial material = new KMaterial();
            // A null pointer or a buffer shorter than the count header yields an empty table.
            if (ptr == IntPtr.Zero || nLength < 4)
                return material;
            AtlDataHelper data = new AtlDataHelper(ptr, nLength);
            int nCount;
            // Fields are read in buffer order: the count, then for each parameter its name, its
            // type as an int, and a value whose shape depends on that type.
            data.CopyTo(out nCount);
            for (int i = 0; i < nCount; i++)
            {
                string strName;
                int nType;
                data.CopyTo(out strName);
                data.CopyTo(out nType);
                object value = null;
                switch ((EnumMtlInsParamType)nType)
                {
                    case EnumMtlInsParamType.MPT_Float:
                        {
                            float f;
                            data.CopyTo(out f);
                            value = f;
                        }
                        break;
                    case EnumMtlInsParamType.MPT_Float2:
                    case EnumMtlInsParamType.MPT_Float3:
                    case EnumMtlInsParamType.MPT_Float4:
                        {
                            // Float2, Float3 and Float4 pick KVector2, KVector3 or KVector4, and
                            // ValueCount floats are read into that vector's array.
                            KVectorBase vec = nType == (int)EnumMtlInsParamType.MPT_Float2 ? new KVector2()
                                : nType == (int)EnumMtlInsParamType.MPT_Float3 ? (KVectorBase)new KVector3() : new KVector4();
                            data.CopyTo(vec.ValueArray, vec.ValueCount);
                            value = vec;
                        }
                        break;
                    case EnumMtlInsParamType.MPT_Color:
                        {
                            int argb;
                            data.CopyTo(out argb);
                            // The int is taken as a packed ARGB value.
                            value = System.Drawing.Color.FromArgb(argb);
                        }
                        break;
                    case EnumMtlInsParamType.MPT_Texture:
                        {
                            string strTex;
                            data.CopyTo(out strTex);
                            value = strTex;
                        }
                        break;
                }
                // An unknown type reads no value and stores null. IndexOfDef is the parameter's
                // position in the buffer, and a repeated name keeps its last entry.
                material.m_Params[strName] = new MTL_PARAM((uint)i, (uint)nType, value);
            }
            return material;
        }
    }
}
