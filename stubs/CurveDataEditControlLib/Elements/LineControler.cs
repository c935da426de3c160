// Replaces CurveDataEditControlLib.Elements.LineControler of the curve library: one key point of a line.
using System.Windows;
using CurveDataEditControlLib.ControlPoints;
using CurveDataEditControlLib.Settings;
using CurveDataEditControlLib.Utils;

namespace CurveDataEditControlLib.Elements
{
    public class LineControler
    {
        internal LineControler(Line line, int id, int frame, double y, LineType lineType)
        {
            Line = line;
            ID = id;
            Frame = frame;
            Y = y;
            LineType = lineType;
            double x = frame * CurveSetting.FrameLogicalWidth;
            LeftCurveAdjustor = new CurveAdjustor(this, new Point(x - CurveSetting.DefaultAdjustorLength, y));
            RightCurveAdjustor = new CurveAdjustor(this, new Point(x + CurveSetting.DefaultAdjustorLength, y));
        }

        public int ID { get; private set; }

        public int Frame { get; private set; }

        public double Y { get; private set; }

        public object Data { get; set; }

        public Line Line { get; internal set; }

        /// <summary>Type of the segment from this key to the next one. Setting it raises nothing.</summary>
        public LineType LineType { get; set; }

        public CurveAdjustor LeftCurveAdjustor { get; private set; }

        public CurveAdjustor RightCurveAdjustor { get; private set; }

        /// <summary>Moves the key (its handles follow) and raises AfterLineControlerMoved.</summary>
        public void MoveTo(int frame, double y)
        {
            Place(frame, y);
            Line.Editor.RaiseLineControlerMoved(this);
        }

        internal void Place(int frame, double y)
        {
            Vector offset = new Vector((frame - Frame) * CurveSetting.FrameLogicalWidth, y - Y);
            Frame = frame;
            Y = y;
            LeftCurveAdjustor.LogicalPosition += offset;
            RightCurveAdjustor.LogicalPosition += offset;
            Line.Sort();
        }
    }
}
