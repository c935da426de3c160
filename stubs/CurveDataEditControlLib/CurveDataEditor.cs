// Replaces the editing core of the CurveDataEditControlLib curve library (it sat behind the WPF
// curve control): line tree, key points with handles, current line, marked region, frame cursor
// and the editor events. It works without any view, so the curve control also works unshown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CurveDataEditControlLib.ControlPoints;
using CurveDataEditControlLib.Elements;
using CurveDataEditControlLib.Events;
using CurveDataEditControlLib.Settings;
using CurveDataEditControlLib.Utils;

[assembly: InternalsVisibleTo("CurveDataEditWinFormControlLib")]
[assembly: InternalsVisibleTo("CurveDataManageWinFormControlLib")]

namespace CurveDataEditControlLib
{
    public class CurveDataEditor
    {
        int m_nNextLineID = 1;
        int m_nNextControlerID = 1;
        readonly List<Line> m_RootLines = new List<Line>();
        readonly Dictionary<int, Line> m_Lines = new Dictionary<int, Line>();
        readonly Dictionary<int, LineControler> m_Controlers = new Dictionary<int, LineControler>();

        /// <param name="sender">Sender of every event (the control that shows this editor).</param>
        public CurveDataEditor(object sender)
        {
            Sender = sender;
            RegionStartFrame = 0;
            RegionEndFrame = -1;
        }

        public object Sender { get; private set; }

        /// <summary>Type given to keys added here.</summary>
        public LineType CurrentLineType { get; set; }

        public Line CurrentLine { get; private set; }

        public int RegionStartFrame { get; private set; }

        /// <summary>Below RegionStartFrame while no region is marked.</summary>
        public int RegionEndFrame { get; private set; }

        public int CursorFrame { get; set; }

        /// <summary>Counts every change (for redraws).</summary>
        internal int Version { get; private set; }

        /// <summary>Counts changes of the line tree, names and ticks (for the line tree).</summary>
        internal int StructureVersion { get; private set; }

        internal List<Line> RootLines
        {
            get { return m_RootLines; }
        }

        public event EventHandler<LineControlerEventArgs> AfterLineControlerAdded;
        public event EventHandler<LineControlerEventArgs> AfterLineControlerRemoved;
        public event EventHandler<LineControlerEventArgs> AfterLineControlerMoved;
        public event EventHandler<LineControlerEventArgs> AfterLineControlerLineTypeChanged;
        public event EventHandler<CurveAdjustorEventArgs> AfterCurveAdjustorMoved;
        public event EventHandler<LineEventArgs> AfterCurrentLineChanged;
        public event EventHandler AfterTimeShaftCursorMoved;
        public event EventHandler AfterUserAddLineControler;
        public event EventHandler AfterUserRemoveLineControler;
        public event EventHandler AfterUserMoveLineControler;
        public event EventHandler AfterUserUpdateLineType;

        public static double Frame2LogicalX(int frame)
        {
            return frame * CurveSetting.FrameLogicalWidth;
        }

        #region lines
        public int AddLine(Line parent, bool bCurve)
        {
            Line line = new Line(this, m_nNextLineID++, parent, bCurve);
            (parent == null ? m_RootLines : parent.SubLines).Add(line);
            m_Lines.Add(line.ID, line);
            Touch(true);
            return line.ID;
        }

        public Line GetLine(int id)
        {
            Line line;
            m_Lines.TryGetValue(id, out line);
            return line;
        }

        /// <summary>Every line, each parent before its sub-lines.</summary>
        public List<Line> GetAllLine()
        {
            List<Line> lines = new List<Line>();
            foreach (Line root in m_RootLines)
                Collect(root, lines);
            return lines;
        }

        internal static void Collect(Line line, List<Line> lines)
        {
            lines.Add(line);
            foreach (Line sub in line.SubLines)
                Collect(sub, lines);
        }

        /// <summary>Removes the line with its sub-lines and keys; raises no key events.</summary>
        public void RemoveLine(int id)
        {
            Line line = GetLine(id);
            if (line == null)
                return;
            (line.Parent == null ? m_RootLines : line.Parent.SubLines).Remove(line);
            List<Line> removed = new List<Line>();
            Collect(line, removed);
            foreach (Line l in removed)
            {
                m_Lines.Remove(l.ID);
                foreach (LineControler lc in l.Controlers)
                    m_Controlers.Remove(lc.ID);
            }
            Touch(true);
            if (removed.Contains(CurrentLine))
                SetCurrentLine(null);
        }

        /// <summary>Removes every line; raises AfterLineControlerRemoved for each key first.</summary>
        public void ClearLine()
        {
            foreach (Line line in GetAllLine())
                foreach (LineControler lc in line.Controlers)
                    Raise(AfterLineControlerRemoved, lc);
            m_RootLines.Clear();
            m_Lines.Clear();
            m_Controlers.Clear();
            Touch(true);
            SetCurrentLine(null);
        }

        public void SetCurrentLine(int id)
        {
            SetCurrentLine(GetLine(id));
        }

        internal void SetCurrentLine(Line line)
        {
            if (line == CurrentLine)
                return;
            CurrentLine = line;
            Touch(true);
            if (AfterCurrentLineChanged != null)
                AfterCurrentLineChanged(Sender, new LineEventArgs(line));
        }

        /// <summary>The line and all lines below it.</summary>
        static List<Line> Subtree(Line line)
        {
            List<Line> lines = new List<Line>();
            if (line != null)
                Collect(line, lines);
            return lines;
        }
        #endregion

        #region keys
        /// <summary>
        /// Adds a key from code (no event). A key already on that frame takes the new value and is
        /// returned. Gives -1 for an unknown line.
        /// </summary>
        public int AddLineControler(int lineId, int frame, double y)
        {
            LineControler lc = Add(GetLine(lineId), frame, y);
            return lc == null ? -1 : lc.ID;
        }

        /// <summary>Adds keys from code (no event); the result is in the order of the lists.</summary>
        public List<LineControler> AddLineControler(int lineId, List<int> frames, List<double> values)
        {
            List<LineControler> result = new List<LineControler>();
            Line line = GetLine(lineId);
            if (line == null)
                return result;
            for (int i = 0; i < frames.Count && i < values.Count; i++)
                result.Add(Add(line, frames[i], values[i]));
            return result;
        }

        LineControler Add(Line line, int frame, double y)
        {
            if (line == null)
                return null;
            LineControler lc = line.GetLineControlerByFrame(frame);
            if (lc != null)
            {
                lc.Place(frame, y);
            }
            else
            {
                lc = new LineControler(line, m_nNextControlerID++, frame, y, CurrentLineType);
                line.Controlers.Add(lc);
                line.Sort();
                m_Controlers.Add(lc.ID, lc);
            }
            Touch(false);
            return lc;
        }

        public LineControler GetLineControler(int id)
        {
            LineControler lc;
            m_Controlers.TryGetValue(id, out lc);
            return lc;
        }

        /// <summary>
        /// Shifts the keys that sit on the given frames, on the current line and below it, by
        /// frameOffset frames, then raises AfterLineControlerMoved for each.
        /// </summary>
        public void MoveLineControler(List<int> frames, int frameOffset)
        {
            List<LineControler> moved = Subtree(CurrentLine).SelectMany(l => l.Controlers)
                .Where(lc => frames.Contains(lc.Frame)).ToList();
            foreach (LineControler lc in moved)
                lc.Place(lc.Frame + frameOffset, lc.Y);
            foreach (LineControler lc in moved)
                RaiseLineControlerMoved(lc);
        }

        /// <summary>Removes the keys on a frame from the current line and below it.</summary>
        public void RemoveLineControlerByFrame(int frame)
        {
            foreach (Line line in Subtree(CurrentLine))
            {
                LineControler lc = line.GetLineControlerByFrame(frame);
                if (lc != null)
                    Remove(lc);
            }
        }

        void Remove(LineControler lc)
        {
            lc.Line.Controlers.Remove(lc);
            m_Controlers.Remove(lc.ID);
            Touch(false);
            Raise(AfterLineControlerRemoved, lc);
        }
        #endregion

        #region view and user edits
        public void MarkRegion(int startFrame, int endFrame)
        {
            RegionStartFrame = startFrame;
            RegionEndFrame = endFrame;
            Touch(false);
        }

        /// <summary>A frame brought inside the marked region (unchanged while none is marked).</summary>
        internal int ClampToRegion(int frame)
        {
            if (RegionEndFrame < RegionStartFrame)
                return frame;
            return Math.Min(Math.Max(frame, RegionStartFrame), RegionEndFrame);
        }

        /// <summary>Curve lines drawn and edited: those under the current line or a ticked line.</summary>
        internal List<Line> GetShownCurveLines()
        {
            List<Line> lines = new List<Line>();
            foreach (Line line in GetAllLine())
            {
                for (Line l = line; l != null; l = l.Parent)
                {
                    if (l == CurrentLine || l.Checked)
                    {
                        if (line.IsCurve)
                            lines.Add(line);
                        break;
                    }
                }
            }
            return lines;
        }

        internal void UserMoveCursor(int frame)
        {
            CursorFrame = frame;
            Touch(false);
            if (AfterTimeShaftCursorMoved != null)
                AfterTimeShaftCursorMoved(Sender, EventArgs.Empty);
        }

        /// <summary>Moves the cursor to the next (or previous) key frame of the shown lines.</summary>
        internal void GotoKeyFrame(bool next)
        {
            IEnumerable<int> frames = GetShownCurveLines().SelectMany(l => l.Controlers).Select(lc => lc.Frame);
            frames = next ? frames.Where(f => f > CursorFrame) : frames.Where(f => f < CursorFrame);
            if (frames.Any())
                UserMoveCursor(next ? frames.Min() : frames.Max());
        }

        /// <summary>A click on a frame that already has a key on the line moves that key instead.</summary>
        internal LineControler UserAddLineControler(Line line, int frame, double y)
        {
            frame = ClampToRegion(frame);
            LineControler lc = line.GetLineControlerByFrame(frame);
            if (lc != null)
            {
                lc.MoveTo(frame, y);
                EndUserMove();
                return lc;
            }
            lc = Add(line, frame, y);
            Raise(AfterLineControlerAdded, lc);
            RaiseUser(AfterUserAddLineControler);
            return lc;
        }

        internal void UserRemoveLineControler(LineControler lc)
        {
            Remove(lc);
            RaiseUser(AfterUserRemoveLineControler);
        }

        /// <summary>One step of a key drag; EndUserMove reports the whole drag.</summary>
        internal void UserMoveLineControler(LineControler lc, int frame, double y)
        {
            lc.MoveTo(ClampToRegion(frame), y);
        }

        internal void EndUserMove()
        {
            RaiseUser(AfterUserMoveLineControler);
        }

        internal void UserUpdateLineType(LineControler lc, LineType lineType)
        {
            lc.LineType = lineType;
            Touch(false);
            Raise(AfterLineControlerLineTypeChanged, lc);
            RaiseUser(AfterUserUpdateLineType);
        }
        #endregion

        #region raising
        internal void Touch(bool bStructure)
        {
            Version++;
            if (bStructure)
                StructureVersion++;
        }

        internal void RaiseLineControlerMoved(LineControler lc)
        {
            Touch(false);
            Raise(AfterLineControlerMoved, lc);
        }

        internal void RaiseCurveAdjustorMoved(CurveAdjustor adjustor)
        {
            if (AfterCurveAdjustorMoved != null)
                AfterCurveAdjustorMoved(Sender, new CurveAdjustorEventArgs(adjustor));
        }

        void Raise(EventHandler<LineControlerEventArgs> handler, LineControler lc)
        {
            if (handler != null)
                handler(Sender, new LineControlerEventArgs(lc));
        }

        void RaiseUser(EventHandler handler)
        {
            if (handler != null)
                handler(Sender, EventArgs.Empty);
        }
        #endregion
    }
}
