/*
 * Animation curves that serialize to text and to a native buffer. KTimeLineN keeps one
 * KFrameTimeLine per axis. Its constructor creates them empty, and Fill swaps in parsed ones. The
 * five small subclasses only fix the axis names and the timeline type. KTimeLineIKBone holds one
 * XYZ line per bone plus a bone-to-root map, and KTimeLineMaterial builds one KTimeLineN per
 * numeric material parameter. In every class, GetBufferSize gives the byte count that
 * WriteToBuffer needs; WriteToBuffer writes nothing and returns 0 when given less, and otherwise
 * returns the bytes it wrote, which the container types add to their own offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;

namespace MovieEditor2005.TimeLine
{
    /// <summary>
    /// 由1~4条子曲线组成的时间轴。文本格式同KTimeLineBase.ToString（子曲线之间用'#'）；
    /// 引擎缓冲区格式：int子曲线数，再每条：int帧数 + 帧数个float
    /// </summary>
    public class KTimeLineN : KTimeLineBase
    {
        /// <summary>
        /// The order of names sets each axis's Index, so the first name is slot 0; Fill later
        /// matches text parts to these slots by position.
        /// </summary>
        protected KTimeLineN(EM_TimeLineType type, params string[] names)
        {
            m_eType = type;
            for (int i = 0; i < names.Length; i++)
            {
                KFrameTimeLine line = new KFrameTimeLine();
                line.Name = names[i];
                line.Index = i;
                AddFrameTimeLine(line);
            }
        }

        /// <summary>
        /// 把文本中的子曲线填入本时间轴（替换构造时建的空子曲线）
        /// </summary>
        protected KTimeLineBase Fill(string content)
        {
            string[] parts = content.Split('#');
            // Parts beyond the axis count are ignored, and axes with no part keep their empty
            // line; for a KTimeLineXY and the text "a#b#c", only "a" and "b" are looked at.
            for (int i = 0; i < parts.Length && i < m_TimeLines.Count; i++)
            {
                // A part without '*' is not parsed, so that axis keeps the empty line made by the
                // constructor.
                if (!parts[i].Contains("*"))
                    continue;
                KFrameTimeLine line = KFrameTimeLine.Parse(parts[i]);
                // The parsed line takes the slot's axis name and index and this object as its
                // parent, so axis names always come from the constructor, not from the text.
                line.Name = m_TimeLines[i].Name;
                line.Index = i;
                line.Parent = this;
                m_TimeLines[i] = line;
            }
            // Returning this lets each subclass's Parse cast the result back to its own type.
            return this;
        }

        public override object Clone()
        {
            // The copy is rebuilt by printing this line and parsing the text with its own type, so
            // only what ToString writes carries over; the name, useful range and tag are assigned
            // just below. The cast expects DoParse to return a KTimeLineN for m_eType.
            KTimeLineN copy = (KTimeLineN)TimeLineParse.Instance.DoParse(m_eType, ToString());
            copy.m_strName = m_strName;
            copy.m_nUsefulRangeMin = m_nUsefulRangeMin;
            copy.m_nUsefulRangeMax = m_nUsefulRangeMax;
            copy.m_Tag = m_Tag;
            return copy;
        }

        public override int GetBufferSize()
        {
            // Four bytes hold the axis count, then each axis takes four bytes for its length and
            // four per float. An XY line with FrameDataLength 3 and 2 takes 4 + (4 + 12) + (4 + 8)
            // = 32 bytes.
            int nSize = 4;
            foreach (KFrameTimeLine line in m_TimeLines)
                nSize += 4 + 4 * line.FrameDataLength;
            return nSize;
        }

        public override int WriteToBuffer(IntPtr BufferPtr, int nBufferSize)
        {
            // The buffer is checked against the full size up front, so the writes below have no
            // bounds checks of their own.
            if (nBufferSize < GetBufferSize())
                return 0;
            Marshal.WriteInt32(BufferPtr, m_TimeLines.Count);
            int nOffset = 4;
            foreach (KFrameTimeLine line in m_TimeLines)
            {
                // The length is written even when it is zero, so the buffer holds one count per
                // axis.
                Marshal.WriteInt32(BufferPtr, nOffset, line.FrameDataLength);
                nOffset += 4;
                if (line.FrameDataLength > 0)
                {
                    // Each FrameData value is cast to float, because the buffer holds four-byte
                    // floats.
                    float[] data = Array.ConvertAll(line.FrameData, d => (float)d);
                    Marshal.Copy(data, 0, IntPtr.Add(BufferPtr, nOffset), data.Length);
                    nOffset += 4 * data.Length;
                }
            }
            // The returned offset is the number of bytes written, which container lines such as
            // KTimeLineIKBone add to their own offset.
            return nOffset;
        }
    }

    /// <summary>
    /// A one-axis curve named "X". Parse fills an empty instance, and the cast holds because Fill
    /// returns the same object. The XY, XYZ and XYZW classes below follow the same pattern with
    /// two, three and four axes.
    /// </summary>
    public class KTimeLine : KTimeLineN
    {
        public KTimeLine() : base(EM_TimeLineType.EM_X, "X") { }

        public static KTimeLine Parse(string content)
        {
            return (KTimeLine)new KTimeLine().Fill(content);
        }
    }

    public class KTimeLineXY : KTimeLineN
    {
        public KTimeLineXY() : base(EM_TimeLineType.EM_XY, "X", "Y") { }

        public static KTimeLineXY Parse(string content)
        {
            return (KTimeLineXY)new KTimeLineXY().Fill(content);
        }
    }

    public class KTimeLineXYZ : KTimeLineN
    {
        public KTimeLineXYZ() : base(EM_TimeLineType.EM_XYZ, "X", "Y", "Z") { }

        public static KTimeLineXYZ Parse(string content)
        {
            return (KTimeLineXYZ)new KTimeLineXYZ().Fill(content);
        }
    }

    public class KTimeLineXYZW : KTimeLineN
    {
        public KTimeLineXYZW() : base(EM_TimeLineType.EM_XYZW, "X", "Y", "Z", "W") { }

        public static KTimeLineXYZW Parse(string content)
        {
            return (KTimeLineXYZW)new KTimeLineXYZW().Fill(content);
        }
    }

    /// <summary>
    /// 颜色曲线：R、G、B、A四条子曲线
    /// </summary>
    public class KFrameTimeLineColor : KTimeLineN
    {
        /// <summary>
        /// Four axes in the order R, G, B, A, which is also their index and their order in the '#'
        /// text and in the buffer.
        /// </summary>
        public KFrameTimeLineColor() : base(EM_TimeLineType.EM_Color, "R", "G", "B", "A") { }

        public static KFrameTimeLineColor Parse(string content)
        {
            return (KFrameTimeLineColor)new KFrameTimeLineColor().Fill(content);
        }
    }

    /// <summary>
    /// 骨骼动画曲线：每根骨骼一条三维子时间轴（名字为骨骼名），并记下IK根骨骼。
    /// 文本格式：骨骼名@根骨骼@曲线，骨骼之间用'&amp;'分隔
    /// </summary>
    public class KTimeLineIKBone : KTimeLineBase
    {
        /// <summary>
        /// Bone curves are kept in insertion order, and ToString and the buffer keep that order.
        /// </summary>
        private List<KTimeLineBase> m_SubLines = new List<KTimeLineBase>();
        /// <summary>
        /// Holds the root bone per bone name. Keys follow sub line names, so two sub lines with the
        /// same name share one entry, and removing either drops it.
        /// </summary>
        private Dictionary<string, string> m_RootBones = new Dictionary<string, string>();

        public KTimeLineIKBone()
        {
            m_eType = EM_TimeLineType.EM_IKBone;
        }

        public List<KTimeLineBase> SubLines
        {
            get { return m_SubLines; }
        }

        public override List<KTimeLineBase> GetSubLines()
        {
            return m_SubLines;
        }

        /// <summary>
        /// The line's Name must be set before this call, since the root is stored under it; Parse
        /// sets it first.
        /// </summary>
        public void AddSubLine(KTimeLineBase timeLine, string rootBone)
        {
            timeLine.Parent = this;
            m_SubLines.Add(timeLine);
            m_RootBones[timeLine.Name] = rootBone;
        }

        public void RemoveSubLine(KTimeLineBase timeLine)
        {
            m_SubLines.Remove(timeLine);
            m_RootBones.Remove(timeLine.Name);
        }

        /// <summary>
        /// This can record a root for a bone that has no sub line, but ToString and WriteToBuffer
        /// only look up roots of existing sub lines, so such an entry is not saved.
        /// </summary>
        public void SetRootBone(string boneName, string rootBone)
        {
            m_RootBones[boneName] = rootBone;
        }

        public string GetRootBone(string boneName)
        {
            string rootBone;
            // A bone with no recorded root gets an empty string, which ToString writes as
            // "bone@@curve".
            return m_RootBones.TryGetValue(boneName, out rootBone) ? rootBone : string.Empty;
        }

        public KTimeLineBase GetSubLine(string boneName)
        {
            // With duplicate names, the first matching line in insertion order is returned; the
            // result is null when none matches.
            return m_SubLines.Find(l => l.Name == boneName);
        }

        public override int GetMaxFrame()
        {
            // -1 stands for no bones; otherwise the result is the largest maximum of the sub
            // lines.
            return m_SubLines.Count == 0 ? -1 : m_SubLines.Max(l => l.GetMaxFrame());
        }

        public override List<int> GetAllKeyFrame()
        {
            // Frames keep the order in which they first appear across the sub lines; they are not
            // sorted.
            return m_SubLines.SelectMany(l => l.GetAllKeyFrame()).Distinct().ToList();
        }

        public override string ToString()
        {
            // Each bone gives name@root@curve, and bones are joined with '&'; a bone "Hand" with
            // root "Arm" gives "Hand@Arm@" followed by its XYZ text.
            return string.Join("&", m_SubLines.Select(l => l.Name + "@" + GetRootBone(l.Name) + "@" + l.ToString()));
        }

        public static KTimeLineBase Parse(string content)
        {
            KTimeLineIKBone result = new KTimeLineIKBone();
            foreach (string item in content.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The split stops at three parts, so any further '@' stays in the curve text; an
                // item with fewer than two '@' makes parts[2] throw IndexOutOfRangeException.
                string[] parts = item.Split(new char[] { '@' }, 3);
                // Every bone is read back as a KTimeLineXYZ, whatever type its line had before.
                KTimeLineBase line = KTimeLineXYZ.Parse(parts[2]);
                line.Name = parts[0];
                result.AddSubLine(line, parts[1]);
            }
            return result;
        }

        public override object Clone()
        {
            KTimeLineIKBone copy = (KTimeLineIKBone)Parse(ToString());
            copy.m_strName = m_strName;
            copy.m_nUsefulRangeMin = m_nUsefulRangeMin;
            copy.m_nUsefulRangeMax = m_nUsefulRangeMax;
            copy.m_Tag = m_Tag;
            foreach (KTimeLineBase line in copy.m_SubLines)
            {
                // Each bone line gets the parent's useful range, replacing any range it had.
                line.UsefulRangeMin = m_nUsefulRangeMin;
                line.UsefulRangeMax = m_nUsefulRangeMax;
            }
            return copy;
        }

        /// <summary>
        /// int骨骼数，再每根骨骼：骨骼名、根骨骼名（各2*_MAX_PATH字节）和它的三维曲线
        /// </summary>
        public override int GetBufferSize()
        {
            // Each bone takes 4 * _MAX_PATH bytes for its two name fields plus the size of its
            // curve.
            return 4 + m_SubLines.Sum(l => 4 * KMovieCommandArg._MAX_PATH + l.GetBufferSize());
        }

        public override int WriteToBuffer(IntPtr BufferPtr, int nBufferSize)
        {
            if (nBufferSize < GetBufferSize())
                return 0;
            Marshal.WriteInt32(BufferPtr, m_SubLines.Count);
            int nOffset = 4;
            foreach (KTimeLineBase line in m_SubLines)
            {
                // One helper spans both name fields; the bone name is written first, then the root
                // name.
                AtlDataHelper names = new AtlDataHelper(IntPtr.Add(BufferPtr, nOffset), 4 * KMovieCommandArg._MAX_PATH);
                names.CopyFrom(line.Name);
                names.CopyFrom(GetRootBone(line.Name));
                // The offset moves past the whole name area however short the names are, matching
                // GetBufferSize.
                nOffset += 4 * KMovieCommandArg._MAX_PATH;
                // The sub line gets the space that is left; since the total size was checked, its
                // returned byte count moves the offset.
                nOffset += line.WriteToBuffer(IntPtr.Add(BufferPtr, nOffset), nBufferSize - nOffset);
            }
            return nOffset;
        }
    }

    /// <summary>
    /// 材质动画曲线：材质的每个数值参数一条子时间轴（名字为参数名，分量数按参数类型）
    /// </summary>
    public class KTimeLineMaterial : KTimeLineBase
    {
        private KMaterial m_Material;
        /// <summary>
        /// Holds one line per supported parameter, in the order material.Params yields them.
        /// </summary>
        private List<KTimeLineBase> m_SubLines = new List<KTimeLineBase>();

        public KTimeLineMaterial()
        {
            m_eType = EM_TimeLineType.EM_Material;
        }

        public KMaterial Material
        {
            get { return m_Material; }
        }

        public override List<KTimeLineBase> GetSubLines()
        {
            return m_SubLines;
        }

        public void Init(KMaterial material)
        {
            m_Material = material;
            // The timeline name comes from the material ID; ID 3 gives "Subset3".
            m_strName = "Subset" + material.ID;
            // Both lists are cleared, so calling Init again rebuilds everything from the new
            // material.
            m_SubLines.Clear();
            m_TimeLines.Clear();
            foreach (KeyValuePair<string, MTL_PARAM> param in material.Params)
            {
                KTimeLineBase line = null;
                switch (param.Value.ParamType)
                {
                    case EnumMtlInsParamType.MPT_Float: line = new KTimeLine(); break;
                    case EnumMtlInsParamType.MPT_Float2: line = new KTimeLineXY(); break;
                    case EnumMtlInsParamType.MPT_Float3: line = new KTimeLineXYZ(); break;
                    case EnumMtlInsParamType.MPT_Float4: line = new KTimeLineXYZW(); break;
                    case EnumMtlInsParamType.MPT_Color: line = new KFrameTimeLineColor(); break;
                }
                // Parameter types outside the five cases get no sub line.
                if (line == null)
                    continue;
                line.Name = param.Key;
                line.Parent = this;
                m_SubLines.Add(line);
                // m_TimeLines gets every axis of every sub line in order, so a Float parameter
                // followed by a Color parameter yields 1 + 4 = 5 entries.
                foreach (KFrameTimeLine frameLine in line.TimeLines)
                    m_TimeLines.Add(frameLine);
            }
        }

        public override object Clone()
        {
            KTimeLineMaterial copy = new KTimeLineMaterial();
            // Init on a cloned material builds empty sub lines of the same shape; without a
            // material, the copy has no sub lines and no name.
            if (m_Material != null)
                copy.Init((KMaterial)m_Material.Clone());
            // Curves are copied by position, which relies on the cloned material listing its
            // parameters in the same order.
            for (int i = 0; i < m_SubLines.Count && i < copy.m_SubLines.Count; i++)
            {
                List<KFrameTimeLine> lines = m_SubLines[i].TimeLines;
                for (int j = 0; j < lines.Count; j++)
                {
                    KFrameTimeLine line = (KFrameTimeLine)lines[j].Clone();
                    line.Name = lines[j].Name;
                    line.Index = j;
                    // This writes into the list returned by TimeLines, so the new curve replaces
                    // the empty one made by Init.
                    copy.m_SubLines[i].TimeLines[j] = line;
                    line.Parent = copy.m_SubLines[i];
                }
            }
            // Init filled m_TimeLines with the empty curves that were just replaced, so the list
            // is rebuilt from the sub lines.
            copy.m_TimeLines.Clear();
            copy.m_TimeLines.AddRange(copy.m_SubLines.SelectMany(l => l.TimeLines));
            copy.m_nUsefulRangeMin = m_nUsefulRangeMin;
            copy.m_nUsefulRangeMax = m_nUsefulRangeMax;
            copy.m_Tag = m_Tag;
            return copy;
        }

        public override int GetBufferSize()
        {
            // Each parameter takes 2 * _MAX_PATH bytes for its name plus its curve's size.
            return 4 + m_SubLines.Sum(l => 2 * KMovieCommandArg._MAX_PATH + l.GetBufferSize());
        }

        public override int WriteToBuffer(IntPtr BufferPtr, int nBufferSize)
        {
            if (nBufferSize < GetBufferSize())
                return 0;
            Marshal.WriteInt32(BufferPtr, m_SubLines.Count);
            int nOffset = 4;
            foreach (KTimeLineBase line in m_SubLines)
            {
                // The name field is a fixed block, and the offset then moves past the whole block.
                new AtlDataHelper(IntPtr.Add(BufferPtr, nOffset), 2 * KMovieCommandArg._MAX_PATH).CopyFrom(line.Name);
                nOffset += 2 * KMovieCommandArg._MAX_PATH;
                nOffset += line.WriteToBuffer(IntPtr.Add(BufferPtr, nOffset), nBufferSize - nOffset);
            }
            return nOffset;
        }
    }
}
