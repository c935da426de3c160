/*
 * Holds one curve keyframe: a fractional frame position, a value, two control points and a line
 * type, plus an ID that starts at -1. ToString writes the seven fields comma-separated and Parse
 * reads that same layout back, so the two must keep the same field order and count.
 */
using System;
using System.Windows;
using CurveDataEditControlLib.Utils;
namespace MovieEditor2005.TimeLine
{
    public class KFrameKey
    {        
        float m_fFrame;
        /// <summary>
        /// 帧值
        /// </summary>
        public int nFrame
        {
            // Rounds by adding 0.5 and truncating toward zero: 2.5 gives 3, 2.49 gives 2, and -0.7
            // gives 0 because -0.2 truncates to 0.
            get{ return (int)(m_fFrame+0.5f);}
        }

        public float Frame
        {
            get { return m_fFrame; }
            set { m_fFrame = value; }
        }

        private double m_Y;
        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        private Point m_ControlPoint1;
        public Point ControlPoint1
        {
            get
            {
                return m_ControlPoint1;
            }
            set { m_ControlPoint1 = value; }
        }

        private Point m_ControlPoint2;
        public Point ControlPoint2
        {
            get
            {
                return m_ControlPoint2; }
            set { m_ControlPoint2 = value; }
        }

        private LineType m_LineType;

        public int ID
        {
            get { return m_nID; }
            set { m_nID = value; }
        }
        private int m_nID=-1;
       
        public LineType lineType
        {
            get { return m_LineType; }
            set { m_LineType=value; }
        }
       
        //----------------------------------------------------------------------
        public static KFrameKey Parse(string content)
        {
            KFrameKey kfk = new KFrameKey();
            string[] temp = content.Split(',');
            // Any text that does not split into exactly seven fields yields null rather than a
            // key.
            if (temp.Length != 7)
            {
                return null;
            }
            kfk.Frame = float.Parse(temp[0]);
            kfk.Y = double.Parse(temp[1]);
            kfk.m_ControlPoint1 = new Point(float.Parse(temp[2]), float.Parse(temp[3]));
            kfk.m_ControlPoint2 = new Point(float.Parse(temp[4]), float.Parse(temp[5]));
            // The seventh field is the LineType name as written by ToString, matched through
            // Enum.Parse.
            kfk.lineType = (LineType)(Enum.Parse(typeof(LineType), temp[6]));

            return kfk;
        }

        //----------------------------------------------------------------------
        public override string ToString()
        {
            string res = string.Empty;
            // The frame keeps five decimals and every other number keeps three, so a control point
            // X of 1.23456 comes back from Parse as 1.235.
            res += m_fFrame.ToString("f5") + ",";
            res += m_Y.ToString("f3") + ",";
            res += m_ControlPoint1.X.ToString("f3") + ",";
            res += m_ControlPoint1.Y.ToString("f3") + ",";
            res += m_ControlPoint2.X.ToString("f3") + ",";
            res += m_ControlPoint2.Y.ToString("f3") + ",";
            res += m_LineType.ToString();
            return res;
        }


    }
}
