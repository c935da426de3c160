// Replaces CurveDataEditControlLib.Elements.Line of the curve library: a curve row (keys in frame order) or a group row.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CurveDataEditControlLib.Helpers;
using CurveDataEditControlLib.Settings;
using CurveDataEditControlLib.Utils;

namespace CurveDataEditControlLib.Elements
{
    public class Line
    {
        string m_strName = string.Empty;
        bool m_bChecked;
        internal readonly List<LineControler> m_Controlers = new List<LineControler>();

        internal Line(CurveDataEditor editor, int id, Line parent, bool bCurve)
        {
            Editor = editor;
            ID = id;
            Parent = parent;
            IsCurve = bCurve;
            SubLines = new List<Line>();
        }

        internal CurveDataEditor Editor { get; private set; }

        /// <summary>True for a row that carries keys, false for a group row.</summary>
        internal bool IsCurve { get; private set; }

        /// <summary>Ticked in the line tree: its curves are drawn besides the current line's.</summary>
        internal bool Checked
        {
            get { return m_bChecked; }
            set { m_bChecked = value; Editor.Touch(true); }
        }

        /// <summary>Keys in frame order.</summary>
        internal List<LineControler> Controlers
        {
            get { return m_Controlers; }
        }

        public int ID { get; private set; }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; Editor.Touch(true); }
        }

        public object Data { get; set; }

        public Line Parent { get; private set; }

        public List<Line> SubLines { get; private set; }

        public LineControler GetLineControlerByFrame(int frame)
        {
            return m_Controlers.Find(lc => lc.Frame == frame);
        }

        /// <summary>Value of the curve at a frame; NaN when the line has no keys.</summary>
        public double GetLogicalY(int frame)
        {
            return ValueAt(frame);
        }

        /// <summary>One value per frame from startFrame to endFrame, both included; none without keys.</summary>
        public double[] GetLogicalY(int startFrame, int endFrame)
        {
            double[] values = new double[m_Controlers.Count == 0 ? 0 : Math.Max(0, endFrame - startFrame + 1)];
            for (int i = 0; i < values.Length; i++)
                values[i] = ValueAt(startFrame + i);
            return values;
        }

        /// <summary>
        /// Before the first key and after the last the end values hold. Between two keys the
        /// segment is straight when the left key is intra, else a Bezier through the left key's
        /// right handle and the right key's left handle.
        /// </summary>
        internal double ValueAt(double frame)
        {
            int count = m_Controlers.Count;
            if (count == 0)
                return double.NaN;
            if (frame <= m_Controlers[0].Frame)
                return m_Controlers[0].Y;
            if (frame >= m_Controlers[count - 1].Frame)
                return m_Controlers[count - 1].Y;

            int i = 0;
            while (m_Controlers[i + 1].Frame <= frame)
                i++;
            LineControler a = m_Controlers[i];
            LineControler b = m_Controlers[i + 1];
            if (a.LineType == LineType.intra)
                return a.Y + (b.Y - a.Y) * (frame - a.Frame) / (b.Frame - a.Frame);

            double w = CurveSetting.FrameLogicalWidth;
            return CurveHelper.BezierY(new Point(a.Frame * w, a.Y), a.RightCurveAdjustor.LogicalPosition,
                b.LeftCurveAdjustor.LogicalPosition, new Point(b.Frame * w, b.Y), frame * w);
        }

        internal void Sort()
        {
            // A stable sort: keys on the same frame keep the order they were added in.
            List<LineControler> sorted = new List<LineControler>(m_Controlers);
            m_Controlers.Clear();
            m_Controlers.AddRange(sorted.OrderBy(lc => lc.Frame));
        }
    }
}
