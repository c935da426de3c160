/*
 * Stores one animated channel as two parts: a list of keyframes describing the curve and a
 * per-frame array of sampled values. ToString writes the keys joined by '%', then '*', then the
 * samples joined by ','. Parse splits that same text, and Clone and Equals both work through it.
 * The owning KTimeLineBase sets Parent when the channel is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CurveDataEditControlLib.Utils;

namespace MovieEditor2005.TimeLine
{
    public class KFrameTimeLine
    {
        //key
        private  List<KFrameKey> m_listKey = new List<KFrameKey>();
        public void AddFrameKey(KFrameKey key)
        {
            m_listKey.Add(key);
        }
        public void RemoveFrameKey(KFrameKey key)
        {
            m_listKey.Remove(key);
        }
        public int FrameKeyCount
        {
            get { return m_listKey.Count; }
        }
        public KFrameKey[] FrameKeys
        {
            // Returns a fresh array, so changing it leaves the channel unchanged; ListFrameKeys
            // below hands out the live list instead.
            get { return m_listKey.ToArray(); }
        }
        public List<KFrameKey> ListFrameKeys
        {
            get { return m_listKey; }
        }

        //data
        private double[] m_FrameData;
        public double[] FrameData
        {
            get
            {
                return m_FrameData;
            }
            set
            {
                m_FrameData = value;
            }
        }

        public int FrameDataLength
        {
            get
            {
                if (m_FrameData == null)
                {
                    return 0;
                }
                return m_FrameData.Length;
            }
        }

         // 实用方法
        public double GetFrameValue(int nFrame)
        {
            // Missing or empty data reads as 0, and out-of-range frames clamp to the ends: with 10
            // samples, frame 15 reads index 9 and frame -3 reads index 0.
            if (this.m_FrameData == null)
            {
                return 0;
            }
            if (this.m_FrameData.Length == 0)
            {
                return 0;
            }
            if (nFrame >= this.m_FrameData.Length)
            {
                nFrame = this.m_FrameData.Length - 1;
            }
            if (nFrame < 0)
            {
                nFrame = 0;
            }
            return this.m_FrameData[nFrame];
        }
        public int ID
        {
            get { return m_nID; }
            set { m_nID = value; }
        }
        private int m_nID;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        private string m_strName;

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
        private object m_Tag;

        public KTimeLineBase Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
        private KTimeLineBase m_Parent;

        public int Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }
        private int m_nIndex;

        //----------------------------------------------------------------------
        public static KFrameTimeLine Parse(string content)
        {
            string[] temp1 = content.Split('*');
            KFrameTimeLine timeLine = new KFrameTimeLine();

            // The text before the first '*' holds the keys. Empty pieces are skipped, so a channel
            // written with no keys parses back with none.
            string[] strKeys = temp1[0].Split('%');
            foreach (string key in strKeys)
            {
                if (key == "")
                {
                    continue;
                }
                KFrameKey kfk = KFrameKey.Parse(key);
                timeLine.AddFrameKey(kfk);
            }

            // The text after the first '*' is the sample list, so the content must contain '*'.
            // Null data written by ToString leaves this part empty and comes back as an empty
            // array, not null.
            string[] strValues = temp1[1].Split(',');
            List<double> listData = new List<double>();
            foreach (string value in strValues)
            {
                if (value == "")
                {
                    continue;
                }
                double doubleValue = double.Parse(value);
                listData.Add(doubleValue);
            }
            timeLine.FrameData = listData.ToArray();

            return timeLine;
        }

        //----------------------------------------------------------------------
        public override string ToString()
        {
            string res = string.Empty;
            foreach (KFrameKey key in m_listKey)
            {
                res += key.ToString() + "%";
            }
            // Drops the trailing separator so the keys are joined rather than terminated.
            if (res.EndsWith("%"))
            {
                res = res.Substring(0, res.Length - 1);
            }
            res += "*";

            if (m_FrameData != null)
            {
                foreach (double value in m_FrameData)
                {
                    // Samples are written with three decimals, so 1.23456 is stored as 1.235.
                    res = res + value.ToString("f3") + ",";
                }
                if (res.EndsWith(","))
                {
                    res = res.Substring(0, res.Length - 1);
                }
            }

            return res;
        }

        //--------------------------这里重写相等函数要求非常严格---------------
        public override bool Equals(object obj)
        {
            // Equality is decided on the serialized text, so values that match to the written
            // precision count as equal. Any object whose ToString gives the same text also
            // matches.
            string res = this.ToString();
            string content = obj.ToString();
            bool bResult = res == content;
            //比较float存在精度问题，先换为string，再比较

            return bResult;
        }
        //----------------------------------------------------------------------
        public override int GetHashCode()
        {
            // A constant hash keeps objects that Equals treats as equal in the same hash bucket.
            return 0;
        }
        //----------------------------------------------------------------------
        public virtual bool IsValid()
        {
            // Valid means at least one key; the sample array is not checked.
            return (m_listKey.Count != 0);
        }

        public KFrameKey GetFrameKeyByFrame(int nFrame)
        {
            // Matches on the rounded frame, so a key at 4.6 is found by frame 5. The first match
            // in list order wins, and null means none.
            KFrameKey result = m_listKey.Find((KFrameKey Dest) => { return Dest.nFrame == nFrame; });
            return result;
        }
        //获取距离当前Index最近的一个node
        public KFrameKey GetPreCurveNode(int nFrame)
        {
            // Scans every key without relying on list order and keeps the one with the highest
            // rounded frame strictly below nFrame. With keys at 2, 7 and 9, frame 9 returns the
            // key at 7; null means no key is lower.
            KFrameKey result = null;
            int nMaxFrame = -1;
            foreach (KFrameKey frame in this.m_listKey)
            {
                if (frame.nFrame < nFrame)
                {
                    if (nMaxFrame < frame.nFrame)
                    {
                        nMaxFrame = frame.nFrame;
                        result = frame;
                    }
                }
            }
            return result;
        }

        public int MaxFrame
        {
            get
            {
                //找最大帧
                int resultFrame = -1;
                // The result stays -1 when there are no keys.
                foreach (KFrameKey value in m_listKey)
                {
                    if (value.nFrame > resultFrame)
                    {
                        resultFrame = value.nFrame;
                    }
                }
                return resultFrame;
            }
        }

        #region ICloneable 成员

        //----------------------------------------------------------------------
        public virtual object Clone()
        {
            // Copies by writing and re-parsing the text, so the clone holds only keys and samples
            // at the written precision. ID, Name, Tag, Parent and Index are not carried over.
            string contents = this.ToString();
            object result = KFrameTimeLine.Parse(contents);
            return result;
        }

        #endregion

        //----------------------------------------------------------------------
    }
}
