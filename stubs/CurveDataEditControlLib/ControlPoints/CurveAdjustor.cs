// Replaces CurveDataEditControlLib.ControlPoints.CurveAdjustor of the curve library: a tangent handle of a key.
using System.Windows;
using CurveDataEditControlLib.Elements;

namespace CurveDataEditControlLib.ControlPoints
{
    public class CurveAdjustor
    {
        internal CurveAdjustor(LineControler lineControler, Point logicalPosition)
        {
            LineControler = lineControler;
            LogicalPosition = logicalPosition;
        }

        public LineControler LineControler { get; private set; }

        /// <summary>Absolute position: X in the units of Frame2LogicalX, Y in value units.</summary>
        public Point LogicalPosition { get; internal set; }

        /// <summary>Places the handle; raise reports it as a user move (AfterCurveAdjustorMoved).</summary>
        public void MoveTo(Point logicalPos, bool raise)
        {
            LogicalPosition = logicalPos;
            CurveDataEditor editor = LineControler.Line.Editor;
            editor.Touch(false);
            if (raise)
                editor.RaiseCurveAdjustorMoved(this);
        }
    }
}
