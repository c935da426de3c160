/*
 * Groups several KFrameTimeLine channels under one typed track, with an editable frame range given
 * by UsefulRangeMin and UsefulRangeMax. Create picks the subclass for a track type, and
 * AddFrameTimeLine and RemoveFrameTimeLine keep each channel's Parent in step with membership. The
 * other methods combine the channels: longest sample array, highest key frame, distinct key
 * frames, and the set of frames that need sampling. oldConversionNew rewrites keys and samples
 * from absolute frames into frames counted from the range start. ToString joins the channel texts
 * with '#', and Equals compares that text plus the range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using System.Windows;
using CurveDataEditControlLib.Utils;
using MovieEditor2005.DataLayer;
namespace MovieEditor2005.TimeLine
{
    public class KTimeLineBase
    {
        protected int m_nLineID;

        protected EM_TimeLineType m_eType;
        protected KTimeLineBase m_Parent;
        protected object m_Tag;

        /// <summary>
        /// These are the owned channels. The public TimeLines property returns this same list, so
        /// changes made through it skip the Parent bookkeeping.
        /// </summary>
        protected List<KFrameTimeLine> m_TimeLines = new List<KFrameTimeLine>();
        protected string m_strName = string.Empty;

        protected int m_nUsefulRangeMin;
        protected int m_nUsefulRangeMax;

        protected KTimeLineBase()
        {
        }
        //----------------------------------------------------------------------
        public EM_TimeLineType TimeLineType
        {
            get
            {
                return m_eType;
            }
        }

        public int LineID
        {
            get
            {
                return m_nLineID;
            }
            set
            {
                m_nLineID = value;
            }
        }

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        public List<KFrameTimeLine> TimeLines
        {
            get
            {
                return m_TimeLines;
            }
        }

        public KTimeLineBase Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// 最小有效帧
        /// </summary>
        public virtual int UsefulRangeMin
        {
            get { return m_nUsefulRangeMin; }
            set { m_nUsefulRangeMin = value; }
        }

        /// <summary>
        /// 最大有效帧
        /// </summary>
        public virtual int UsefulRangeMax
        {
            get { return m_nUsefulRangeMax; }
            set { m_nUsefulRangeMax = value; }
        }

        public int UsefulLength
        {
            // Inclusive count: a range of 0 to 99 gives 100.
            get { return m_nUsefulRangeMax - m_nUsefulRangeMin + 1; }
        }

        //----------------------------------------------------------------------
        public static KTimeLineBase Create(EM_TimeLineType type)
        {       
            KTimeLineBase result = null;
            // Types without a case here, such as EM_Material and EM_Count, give null.
            switch (type)
            {
                case EM_TimeLineType.EM_X:
                    {
                        result = new KTimeLine();
                    }
                    break;
                case EM_TimeLineType.EM_XY:
                    {
                        result = new KTimeLineXY();
                    }
                    break;
                case EM_TimeLineType.EM_XYZ:
                    {
                        result = new KTimeLineXYZ();
                    }
                    break;
                case EM_TimeLineType.EM_XYZW:
                    {
                        result = new KTimeLineXYZW();
                    }
                    break;
                case EM_TimeLineType.EM_Color:
                {
                    result = new KFrameTimeLineColor();
                }
                break;
                case EM_TimeLineType.EM_IKBone:
                {
                    result = new KTimeLineIKBone();
                }
                break;
            }
            return result;
        }

        //----------------------------------------------------------------------
        public void AddFrameTimeLine(KFrameTimeLine timeLine)
        {
            timeLine.Parent = this;
            m_TimeLines.Add(timeLine);
        }

        //----------------------------------------------------------------------
        public void RemoveFrameTimeLine(KFrameTimeLine timeLine)
        {
            timeLine.Parent = null;
            m_TimeLines.Remove(timeLine);
        }

        //----------------------------------------------------------------------
        public int TimeLineCount
        {
            get
            {
                return m_TimeLines.Count;
            }
        }

        //----------------------------------------------------------------------
        public int GetFrameDataLength()
        {
            // Reports the longest sample array among the channels, or 0 when there are none.
            int res = 0;

            foreach (KFrameTimeLine item in m_TimeLines)
            {
                if (res < item.FrameDataLength)
                {
                    res = item.FrameDataLength;
                }
            }

            return res;
        }

        /// <summary>
        /// 交互后获取真实可用的子控件,默认返回空列表
        /// </summary>
        /// <returns></returns>
        public virtual List<KTimeLineBase> GetSubLines()
        {
            return new List<KTimeLineBase>();
        }

        public virtual int GetMaxFrame()
        {
            // Highest rounded key frame across all channels, or -1 when no channel has a key.
            int resultMaxFrame = -1;
            foreach (KFrameTimeLine frametimeline in m_TimeLines)
            {

                int nCurFrameMax = frametimeline.MaxFrame;
                if (nCurFrameMax > resultMaxFrame)
                {
                    resultMaxFrame = nCurFrameMax;
                }
            }
            return resultMaxFrame;
                
        }

        //----------------------------------------------------------------------
        public override string ToString()
        {
            string res = string.Empty;
            foreach (KFrameTimeLine item in m_TimeLines)
            {
                res += item.ToString() + "#";
            }
            if (res.EndsWith("#"))
            {
                res = res.Substring(0, res.Length - 1);
            }
            return res;
        }

        //----------------------------------------------------------------------
        public virtual int GetDiscreteFrameNum()
        {
            List<int> listFrames = this.GetDiscreteFrame();
            return listFrames.Count;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// 离散帧获取
        /// </summary>
        /// <returns></returns>
        public virtual List<int> GetDiscreteFrame()
        {
            List<int> resultFrames = new List<int>();
            //有效范围
            int nLengthUsefulRange = m_nUsefulRangeMax - m_nUsefulRangeMin + 1;
            // Needs UsefulRangeMax >= UsefulRangeMin. Each flag stands for one frame of the range,
            // offset by UsefulRangeMin.
            bool[] tempFrames = new bool[nLengthUsefulRange];
            List<KPair> listHermiteLine = new List<KPair>();
            //填充methodNum
            {
                //1 所有有效key全部收集
                foreach (KFrameTimeLine curTimeLine in this.m_TimeLines)
                {
                    //如果该curve没有任何曲线，应该可以不参与本性计算，但因为可能原始数据已有问题，这里用不参与运算的方法处理
                    if (curTimeLine.FrameKeyCount == 0)
                    {
                        // A single channel without keys makes the whole result empty. A track with
                        // no channels at all still gets the two range ends below.
                        return resultFrames;
                    }
                }
                foreach (KFrameTimeLine curTimeLine in this.m_TimeLines)
                {
                    //第一遍扫描，收集所有key，hermite专用线收集起来，
                    KFrameKey[] curKeys = curTimeLine.FrameKeys;

                    //开始遍历
                    int i = 0;
                    // The index only moves forward, by one or past the key that closed a run, so
                    // the walk always reaches the end of the list.
                    while (i < curKeys.Length)
                    {
                        //填充方法1--key点
                        if (curKeys[i].nFrame >= m_nUsefulRangeMin && curKeys[i].nFrame <= m_nUsefulRangeMax)
                        {
                            // Every key inside the range is flagged; keys outside it still take
                            // part in the run scanning.
                            tempFrames[curKeys[i].nFrame - m_nUsefulRangeMin] = true;
                        }
                        //填充方法2 hermite
                        if (curKeys[i].lineType > LineType.intra)
                        {
                            // A key whose line type comes after intra starts a run through the
                            // following keys, flagging each, until a key of intra type closes it;
                            // pair.b ends as the last key scanned. Example, keys at 0 (intra), 10,
                            // 20, 30 (intra), 40 (intra) with 10 and 20 of later types: 0 is
                            // flagged and passed, 10 opens a run that flags 20 and 30 and stops at
                            // 30, and scanning resumes at 40.
                            KPair pair = new KPair();
                            pair.a = curKeys[i].nFrame;
                            //搜索下一点
                            int j = i + 1;
                            //没有结束点
                            for (; j < curKeys.Length; j++)
                            {
                                pair.b = curKeys[j].nFrame;
                                if ((int)pair.b >= m_nUsefulRangeMin && (int)pair.b <= m_nUsefulRangeMax)
                                {
                                    tempFrames[(int)pair.b - m_nUsefulRangeMin] = true;
                                }

                                //何时结束hermite
                                if (curKeys[j].lineType == LineType.intra)
                                {
                                    break;
                                }
                            }
                            //添加
                            if (pair.b != null)
                            {
                                // The run is kept only when b is non-null.
                                listHermiteLine.Add(pair);
                            }
                            //这里要根据最后找到的key去判断，因为必须假设i突然断线,不然就死循环了
                            i = j + 1;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                //填充hermite内容(实际上非第一点都是hermite)
                foreach (KPair pair in listHermiteLine)
                {
                    // Every frame from a run's start to its end is flagged, clipped to the range,
                    // so the run in the example marks 10 through 30.
                    for (int i = (int)pair.a; i <= (int)pair.b; i++)
                    {
                        if (i >= m_nUsefulRangeMin && i <= m_nUsefulRangeMax)
                        {
                            tempFrames[i - m_nUsefulRangeMin] = true;
                        }
                    }
                }

                // The first and last frames of the range are always included.
                tempFrames[0] = true;
                tempFrames[m_nUsefulRangeMax - m_nUsefulRangeMin] = true;

                //收集tempFrames里面的离散值
                for (int i = m_nUsefulRangeMin; i <= m_nUsefulRangeMax; i++)
                {
                    // Frames come out in ascending order.
                    if (tempFrames[i - m_nUsefulRangeMin])
                    {
                        resultFrames.Add(i);
                    }
                }
            }

            return resultFrames;
        }

        //----------------------------------------------------------------------
        public virtual int GetBufferSize()
        {
            // The base track reports a size of 0, and WriteToBuffer below writes nothing and
            // returns 0.
            return 0;
        }

        //----------------------------------------------------------------------
        public virtual int WriteToBuffer(System.IntPtr BufferPtr, int nBufferSize)
        {
            return 0;
        }
        #region 老版本算法
        public void oldConversionNew()
        {
            try
            {
                // byOld is shared by all channels and only ever cleared. Once any key lies exactly
                // on UsefulRangeMin, neither that channel nor any later one gets the added start
                // key.
                bool byOld = true;
                int nEditFrameLength = m_nUsefulRangeMax - m_nUsefulRangeMin + 1;

                foreach (KFrameTimeLine curLine in this.m_TimeLines)
                {
                    List<KFrameKey> pList = new List<KFrameKey>();
                    foreach (KFrameKey key in curLine.ListFrameKeys)
                    {
                        // Keys before the range start are gathered and removed after the loop,
                        // since removing them inside the foreach would break its enumeration.
                        if (key.Frame < this.m_nUsefulRangeMin)
                        {
                            pList.Add(key);
                        }
                        if (key.nFrame == this.m_nUsefulRangeMin)
                        {
                            byOld = false;
                        }

                        //计算一下相对位置
                        float fOrix = key.Frame * 10;
                        // The frame drops by UsefulRangeMin while control point X drops by ten
                        // times the original frame. With UsefulRangeMin 20, a key at 25 with
                        // control X 240 ends at frame 5 with control X -10.
                        key.Frame -= this.m_nUsefulRangeMin;
                        key.ControlPoint1 = new Point(key.ControlPoint1.X - fOrix, key.ControlPoint1.Y);
                        key.ControlPoint2 = new Point(key.ControlPoint2.X - fOrix, key.ControlPoint2.Y);
                    }

                    double[] FrameValues = new double[nEditFrameLength];
                    int nCurLen = curLine.FrameData.Length;
                    // Copies samples from UsefulRangeMin onward into a zero-based array, padding
                    // past the end with the last sample, or 0 when there is none. With range 2 to
                    // 5 and four samples, indices 2 and 3 are copied and the last two slots take
                    // sample 3.
                    for (int j = 0; j < nEditFrameLength; j++)
                    {
                        int nOldIndex = this.m_nUsefulRangeMin + j;
                        if (nOldIndex < nCurLen)
                        {
                            FrameValues[j] = curLine.FrameData[nOldIndex];
                        }
                        else if (nCurLen >= 1)
                        {
                            FrameValues[j] = curLine.FrameData[nCurLen - 1];
                        }
                        else
                        {
                            FrameValues[j] = 0;
                        }
                    }

                    foreach (KFrameKey key in pList)
                    {
                        curLine.ListFrameKeys.Remove(key);
                    }

                    if (byOld)
                    {
                        //转换数据
                        KFrameKey OldBGKey = new KFrameKey();
                        // The added key sits at frame 0 with the first copied sample and intra
                        // type. Its control points lie 50 either side in X, with Y scaled by ten.
                        OldBGKey.Frame = 0;
                        OldBGKey.Y = FrameValues[0];
                        OldBGKey.ControlPoint1 = new Point(-50, OldBGKey.Y * 10);
                        OldBGKey.ControlPoint2 = new Point(50, OldBGKey.Y * 10);
                        OldBGKey.lineType = LineType.intra;
                        curLine.ListFrameKeys.Add(OldBGKey);
                    }

                    //转换数据
                    curLine.FrameData = FrameValues;
                }
                // The range now starts at 0 and keeps its length.
                this.m_nUsefulRangeMax = nEditFrameLength - 1;
                this.m_nUsefulRangeMin = 0;
            }
            catch (Exception es)
            {
                // Any exception is shown in a message box rather than thrown.
                string info = "KTimeLineBase::oldConversionNew :" + es.Message;
                System.Windows.Forms.MessageBox.Show(info);
            }
        }
        
        #endregion

        /// <summary>
        /// 获取所有所有帧数据
        /// </summary>
        /// <returns></returns>
        public virtual List<int> GetAllKeyFrame()
        {
            // Collects distinct rounded key frames in the order first met across channels; no
            // sorting is done.
            List<int> listKey = new List<int>();
            foreach (KFrameTimeLine timeLine in this.m_TimeLines)
            {
                foreach (KFrameKey key in timeLine.FrameKeys)
                {
                    int nFrame = key.nFrame;
                    if (!listKey.Contains(nFrame))
                    {
                        listKey.Add(nFrame);
                    }
                }
            }
            return listKey;
        }

        #region ICloneable 成员

        //----------------------------------------------------------------------
        public virtual object Clone()
        {
            // The base track has nothing to copy and returns null.
            return null;
        }

        #endregion
        //----------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            // Uses the same serialized-text test as KFrameTimeLine. When obj is another track,
            // UsefulRangeMin and UsefulRangeMax must also be equal.
            string res = this.ToString();
            string content = obj.ToString();
            bool bResult = res == content;
            //比较float存在精度问题，先换为string，再比较

            if (obj is KTimeLineBase)
            {
                //返回
                KTimeLineBase curobj = obj as KTimeLineBase;
                bool c = UsefulRangeMin == curobj.UsefulRangeMin && UsefulRangeMax == curobj.UsefulRangeMax;
                bResult = bResult && c;
            }

            return bResult;
        }
        //----------------------------------------------------------------------
        public override int GetHashCode()
        {
            // Constant, consistent with the text-based Equals.
            return 0;
        }
        //----------------------------------------------------------------------
    }
}
