/*
 * Loads a per-frame position track from INI sections into a three-curve KTimeLineXYZ, shifting
 * keys by a start frame. LoadData adds one Bessel key per frame and axis through AddFrameKey, then
 * sets the useful range and fills each curve's dense FrameData through SetFrameDataByFrameKey.
 */
using System;
using System.Text;
using System.Windows;
using MovieEditor2005.TimeLine;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using CurveDataEditControlLib.Utils;

namespace MovieEditor2005
{
    public class KMaxKeyTrack
    {
        /// <summary>
        /// Last frame offset from the start, that is, frame count minus one.
        /// </summary>
        private int m_nMaxFrame;

        public int MaxFrame
        {
            set { m_nMaxFrame = value; }
            get { return m_nMaxFrame; }
        }


        /// <summary>
        /// Keys accumulate across calls, since LoadData never clears this timeline.
        /// </summary>
        public KTimeLineXYZ timeLineTrans = new KTimeLineXYZ();

        public KMaxKeyTrack()
        {
        }


        public bool LoadData(string strFileName, int nStartFrame)
        {
            // Get Max Num
            int nMaxRetNum = 260;
            StringBuilder strRet = new StringBuilder(nMaxRetNum);
            FileHelper.ReadIniFile("ROOT", "frameNum", "0", strRet, nMaxRetNum, strFileName);

            int nMaxFrame = 0;
            // A missing frameNum reads as "0", so no keys are added and MaxFrame becomes -1;
            // non-numeric text throws.
            nMaxFrame = Int32.Parse(strRet.ToString().Trim());
            m_nMaxFrame = nMaxFrame - 1;

            for (int i = 0; i < nMaxFrame; ++i)
            {
                string sFrame = i + "frame";

                FileHelper.ReadIniFile(sFrame, "Position", "0,0,0", strRet, nMaxRetNum, strFileName);
                string[] vectString = strRet.ToString().Trim().Split(',');

                // Keys sit at i + nStartFrame; with start 10 and frameNum 3 they land on 10, 11
                // and 12, and the useful range is 10 to 12.
                int nCurFrame = i + nStartFrame;

                float fPosX = float.Parse(vectString[0]) * 2.54f;
                KFrameTimeLine timeLineX = timeLineTrans.TimeLines[0];
                AddFrameKey(timeLineX, nCurFrame, fPosX);

                // The file's third component goes to Y and the second to Z, each scaled by 2.54,
                // the same layout KMaxCameraAniLoader uses.
                float fPosY = float.Parse(vectString[2]) *2.54f;
                KFrameTimeLine timeLineY = timeLineTrans.TimeLines[1];
                AddFrameKey(timeLineY, nCurFrame, fPosY);

                float fPosZ = float.Parse(vectString[1])*2.54f ;
                KFrameTimeLine timeLineZ = timeLineTrans.TimeLines[2];
                AddFrameKey(timeLineZ, nCurFrame, fPosZ);
            }

            timeLineTrans.UsefulRangeMin = nStartFrame;
            timeLineTrans.UsefulRangeMax = nStartFrame + m_nMaxFrame;
            foreach (KFrameTimeLine tl in timeLineTrans.TimeLines)
            {
                SetFrameDataByFrameKey(tl);
            }

            // Returns true whenever it finishes; parse failures throw instead.
            return true;
        }

        /// <summary>
        /// 内部使用函数。
        /// </summary>
        private void AddFrameKey(KFrameTimeLine timeline, float fFrame, float fValue)
        {
            KFrameKey key = new KFrameKey();
            key.Frame = fFrame;
            key.Y = fValue;
            key.lineType = LineType.Bessel;
            key.ControlPoint1 = new Point(0, fValue);
            key.ControlPoint2 = new Point(0, fValue);
            timeline.AddFrameKey(key);
        }

        private void SetFrameDataByFrameKey(KFrameTimeLine timeLine)
        {
            KFrameKey[] keys = timeLine.FrameKeys;
            int index = 0;
            int maxFrame = 0;
            if (keys.Length >= 1)
            {
                // The array's top index is the last key's nFrame, so the fill expects FrameKeys to
                // end with the highest frame.
                maxFrame = keys[keys.Length - 1].nFrame;
            }
            double[] array = new double[maxFrame + 1];
            foreach (KFrameKey kf in keys)
            {
                // index carries over between keys, so each slot takes the value of the first key
                // at or after it; keys at 2 (value 5) and 4 (value 9) give [5,5,5,9,9]. With no
                // keys the array is a single 0.
                for (; index <= kf.nFrame; ++index)
                {
                    array[index] = (double) kf.Y;
                }
            }
            timeLine.FrameData = array;
        }
    }
}
