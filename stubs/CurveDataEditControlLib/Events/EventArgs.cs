// Replaces CurveDataEditControlLib.Events of the curve library: the arguments of the editor events.
using System;
using CurveDataEditControlLib.ControlPoints;
using CurveDataEditControlLib.Elements;

namespace CurveDataEditControlLib.Events
{
    public class LineControlerEventArgs : EventArgs
    {
        public LineControlerEventArgs(LineControler lineControler)
        {
            CurrentLineControler = lineControler;
        }

        public LineControler CurrentLineControler { get; private set; }
    }

    public class LineEventArgs : EventArgs
    {
        public LineEventArgs(Line line)
        {
            CurrentLine = line;
        }

        public Line CurrentLine { get; private set; }
    }

    public class CurveAdjustorEventArgs : EventArgs
    {
        public CurveAdjustorEventArgs(CurveAdjustor curveAdjustor)
        {
            CurrentCurveAdjustor = curveAdjustor;
        }

        public CurveAdjustor CurrentCurveAdjustor { get; private set; }
    }
}
