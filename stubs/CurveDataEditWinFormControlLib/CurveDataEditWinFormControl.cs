// Replaces CurveDataEditWinFormControlLib.CurveDataEditWinFormControl of the curve library (a WPF
// curve editor hosted in WinForms) with a plain WinForms control drawn with GDI+. The data work is
// done by CurveDataEditControlLib.CurveDataEditor, so the control also works when never shown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CurveDataEditControlLib;
using CurveDataEditControlLib.ControlPoints;
using CurveDataEditControlLib.Elements;
using CurveDataEditControlLib.Events;
using CurveDataEditControlLib.Settings;
using CurveDataEditControlLib.Utils;

[assembly: InternalsVisibleTo("CurveDataManageWinFormControlLib")]

namespace CurveDataEditWinFormControlLib
{
    public class CurveDataEditWinFormControl : UserControl
    {
        const int RulerHeight = 22;
        const int HitSize = 5;
        static readonly Color[] LineColors = { Color.Red, Color.Lime, Color.DodgerBlue, Color.Yellow, Color.Magenta, Color.Cyan, Color.Orange, Color.White };

        enum DragMode { None, Cursor, Key, LeftAdjustor, RightAdjustor }

        readonly CurveDataEditor m_Editor;
        readonly HScrollBar m_HScroll = new HScrollBar();
        readonly Timer m_Timer = new Timer();
        readonly ContextMenuStrip m_KeyMenu = new ContextMenuStrip();

        // view: pixel x of a frame = frame * FrameLogicalWidth * m_dXScale - m_dScroll
        double m_dScroll = -11;
        double m_dXScale = 1;
        double m_dXValueQuotiety = 10;
        double m_dMinRenderX = -11;
        double m_dMinY = -1, m_dMaxY = 1;
        int m_nPaintedVersion = -1;
        Color m_RulerBackColor = Color.FromArgb(55, 55, 55);

        LineControler m_Selected;
        DragMode m_Drag;
        bool m_bDragged;

        // WPF-typed events are kept in untyped fields so that loading the control needs no WPF.
        Delegate m_ScrollChanged;
        Delegate m_EditorKeyUp;

        public CurveDataEditWinFormControl()
        {
            m_Editor = new CurveDataEditor(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.FromArgb(40, 40, 40);
            m_HScroll.Dock = DockStyle.Bottom;
            m_HScroll.Scroll += (s, e) => { m_dScroll = m_HScroll.Value; RaiseScrollChanged(); Invalidate(); };
            Controls.Add(m_HScroll);
            m_Timer.Interval = 100;
            m_Timer.Tick += (s, e) => { if (m_Editor.Version != m_nPaintedVersion) Invalidate(); };
            foreach (LineType type in Enum.GetValues(typeof(LineType)))
            {
                LineType t = type;
                m_KeyMenu.Items.Add(t.ToString(), null, (s, e) => { if (m_Selected != null) m_Editor.UserUpdateLineType(m_Selected, t); Invalidate(); });
            }
            m_KeyMenu.Items.Add("删除关键帧", null, (s, e) => RemoveSelected());
            TimeShaftCursorVisible = true;
            GridXMarkVisible = true;
            MaxFrame = -1;
        }

        internal CurveDataEditor Editor
        {
            get { return m_Editor; }
        }

        #region settings
        /// <summary>Redraw check interval in ms.</summary>
        public int AnimationInterval
        {
            get { return m_Timer.Interval; }
            set { m_Timer.Interval = Math.Max(1, value); }
        }

        /// <summary>The value axis is fitted to the shown curves.</summary>
        public bool AutoResize { get; set; }

        public LineType CurrentLineType
        {
            get { return m_Editor.CurrentLineType; }
            set { m_Editor.CurrentLineType = value; }
        }

        public OperateMode CurrentOperateMode { get; set; }

        public bool GridXMarkVisible { get; set; }

        /// <summary>Smallest frame count the view scrolls over; -1 for none.</summary>
        public int MaxFrame { get; set; }

        /// <summary>Leftmost scroll position in pixels (-11: frame 0 sits 11 pixels in).</summary>
        public double MinRenderX
        {
            get { return m_dMinRenderX; }
            set { m_dMinRenderX = value; m_dScroll = Math.Max(m_dScroll, value); }
        }

        public System.Windows.Media.Color TimeShaftControlBackColor
        {
            get { return System.Windows.Media.Color.FromArgb(m_RulerBackColor.A, m_RulerBackColor.R, m_RulerBackColor.G, m_RulerBackColor.B); }
            set { m_RulerBackColor = Color.FromArgb(value.A, value.R, value.G, value.B); Invalidate(); }
        }

        public int TimeShaftCursorFrame
        {
            get { return m_Editor.CursorFrame; }
            set { m_Editor.CursorFrame = value; Invalidate(); }
        }

        public bool TimeShaftCursorVisible { get; set; }

        /// <summary>Marks the key frames of the shown curves on the ruler.</summary>
        public bool TimeShaftControlKeyFrameVisible { get; set; }
        #endregion

        #region events
        public event EventHandler<LineControlerEventArgs> AfterLineControlerAdded { add { m_Editor.AfterLineControlerAdded += value; } remove { m_Editor.AfterLineControlerAdded -= value; } }
        public event EventHandler<LineControlerEventArgs> AfterLineControlerRemoved { add { m_Editor.AfterLineControlerRemoved += value; } remove { m_Editor.AfterLineControlerRemoved -= value; } }
        public event EventHandler<LineControlerEventArgs> AfterLineControlerMoved { add { m_Editor.AfterLineControlerMoved += value; } remove { m_Editor.AfterLineControlerMoved -= value; } }
        public event EventHandler<LineControlerEventArgs> AfterLineControlerLineTypeChanged { add { m_Editor.AfterLineControlerLineTypeChanged += value; } remove { m_Editor.AfterLineControlerLineTypeChanged -= value; } }
        public event EventHandler<CurveAdjustorEventArgs> AfterCurveAdjustorMoved { add { m_Editor.AfterCurveAdjustorMoved += value; } remove { m_Editor.AfterCurveAdjustorMoved -= value; } }
        public event EventHandler<LineEventArgs> AfterCurrentLineChanged { add { m_Editor.AfterCurrentLineChanged += value; } remove { m_Editor.AfterCurrentLineChanged -= value; } }
        public event EventHandler AfterTimeShaftCursorMoved { add { m_Editor.AfterTimeShaftCursorMoved += value; } remove { m_Editor.AfterTimeShaftCursorMoved -= value; } }
        public event EventHandler AfterUserAddLineControler { add { m_Editor.AfterUserAddLineControler += value; } remove { m_Editor.AfterUserAddLineControler -= value; } }
        public event EventHandler AfterUserRemoveLineControler { add { m_Editor.AfterUserRemoveLineControler += value; } remove { m_Editor.AfterUserRemoveLineControler -= value; } }
        public event EventHandler AfterUserMoveLineControler { add { m_Editor.AfterUserMoveLineControler += value; } remove { m_Editor.AfterUserMoveLineControler -= value; } }
        public event EventHandler AfterUserUpdateLineType { add { m_Editor.AfterUserUpdateLineType += value; } remove { m_Editor.AfterUserUpdateLineType -= value; } }

        /// <summary>Raised once, when the control is first shown.</summary>
        public event EventHandler AfterLoaded;

        /// <summary>Raised after a key goes up in the editor (only where WPF is present).</summary>
        public event EventHandler<System.Windows.Input.KeyEventArgs> OnEditorKeyUp
        {
            add { m_EditorKeyUp = Delegate.Combine(m_EditorKeyUp, value); }
            remove { m_EditorKeyUp = Delegate.Remove(m_EditorKeyUp, value); }
        }

        /// <summary>Raised when the view scrolls or zooms horizontally, except by UpdateHorizontalScroll; the arguments are null.</summary>
        public event EventHandler<System.Windows.Controls.ScrollChangedEventArgs> ScrollChanged
        {
            add { m_ScrollChanged = Delegate.Combine(m_ScrollChanged, value); }
            remove { m_ScrollChanged = Delegate.Remove(m_ScrollChanged, value); }
        }
        #endregion

        #region lines and keys
        public int AddLine(bool bCurve) { return m_Editor.AddLine(null, bCurve); }
        public int AddLine(Line parent, bool bCurve) { return m_Editor.AddLine(parent, bCurve); }
        public Line GetLine(int id) { return m_Editor.GetLine(id); }
        public List<Line> GetAllLine() { return m_Editor.GetAllLine(); }
        public void RemoveLine(int id) { m_Editor.RemoveLine(id); }
        public void ClearLine() { m_Editor.ClearLine(); }
        public void SetCurrentLine(int id) { m_Editor.SetCurrentLine(id); }
        public int AddLineControler(int lineId, int frame, double y) { return m_Editor.AddLineControler(lineId, frame, y); }
        public List<LineControler> AddLineControler(int lineId, List<int> frames, List<double> values) { return m_Editor.AddLineControler(lineId, frames, values); }
        public LineControler GetLineControler(int id) { return m_Editor.GetLineControler(id); }
        public void MoveLineControler(List<int> frames, int frameOffset) { m_Editor.MoveLineControler(frames, frameOffset); }
        public void RemoveLineControlerByFrame(int frame) { m_Editor.RemoveLineControlerByFrame(frame); }
        public void MarkRegion(int startFrame, int endFrame) { m_Editor.MarkRegion(startFrame, endFrame); }
        public double Frame2LogicalX(int frame) { return CurveDataEditor.Frame2LogicalX(frame); }
        #endregion

        #region scrolling
        public void ScrollToX(int frame)
        {
            SetScroll(FrameToX(frame) + m_dScroll - (Width / 3));
            RaiseScrollChanged();
        }

        public void UpdateCurrentFrame(int frame, bool autoScroll)
        {
            TimeShaftCursorFrame = frame;
            double x = FrameToX(frame);
            if (autoScroll && (x < 0 || x > Width))
                ScrollToX(frame);
        }

        /// <summary>
        /// As the timeline (AnimationTimeShaftControlLib) hands them: logical x at the left edge of the view, pixels per
        /// logical unit, frames per grid label.
        /// </summary>
        public void GetHorizontalScrollInfo(out double zeroFrameLogicalOffset, out double xScale, out double xValueQuotiety)
        {
            zeroFrameLogicalOffset = m_dScroll / m_dXScale;
            xScale = m_dXScale;
            xValueQuotiety = m_dXValueQuotiety;
        }

        public void UpdateHorizontalScroll(double zeroFrameLogicalOffset, double xScale, double xValueQuotiety)
        {
            if (xScale > 0)
                m_dXScale = xScale;
            if (xValueQuotiety >= 1)
                m_dXValueQuotiety = xValueQuotiety;
            SetScroll(zeroFrameLogicalOffset * m_dXScale);
        }

        void SetScroll(double scroll)
        {
            m_dScroll = Math.Max(m_dMinRenderX, scroll);
            Invalidate();
        }

        void RaiseScrollChanged()
        {
            if (m_ScrollChanged != null)
                m_ScrollChanged.DynamicInvoke(this, null);
        }

        void UpdateScrollBar()
        {
            int last = Math.Max(MaxFrame, Math.Max(m_Editor.RegionEndFrame, m_Editor.CursorFrame));
            foreach (Line line in m_Editor.GetShownCurveLines())
                if (line.Controlers.Count > 0)
                    last = Math.Max(last, line.Controlers[line.Controlers.Count - 1].Frame);
            int max = (int)Math.Max(FrameToX(last + 100) + m_dScroll, m_dScroll + Width);
            m_HScroll.Minimum = (int)m_dMinRenderX;
            m_HScroll.Maximum = Math.Max(max, m_HScroll.Minimum + 1);
            m_HScroll.LargeChange = Math.Max(1, Width);
            m_HScroll.SmallChange = Math.Max(1, (int)FramePixels);
            m_HScroll.Value = Math.Min(Math.Max((int)m_dScroll, m_HScroll.Minimum), m_HScroll.Maximum);
        }
        #endregion

        #region coordinates
        double FramePixels
        {
            get { return CurveSetting.FrameLogicalWidth * m_dXScale; }
        }

        Rectangle CurveArea
        {
            get { return new Rectangle(0, RulerHeight, Width, Math.Max(1, Height - RulerHeight - m_HScroll.Height)); }
        }

        float FrameToX(double frame) { return (float)(frame * FramePixels - m_dScroll); }
        double XToFrame(double x) { return (x + m_dScroll) / FramePixels; }
        float LogicalXToX(double logicalX) { return (float)(logicalX * m_dXScale - m_dScroll); }
        double XToLogicalX(double x) { return (x + m_dScroll) / m_dXScale; }

        float ValueToY(double value)
        {
            Rectangle area = CurveArea;
            return (float)(area.Bottom - 10 - (value - m_dMinY) / (m_dMaxY - m_dMinY) * (area.Height - 20));
        }

        double YToValue(double y)
        {
            Rectangle area = CurveArea;
            return m_dMinY + (area.Bottom - 10 - y) / (area.Height - 20) * (m_dMaxY - m_dMinY);
        }

        void FitValues(List<Line> lines)
        {
            List<double> values = new List<double>();
            foreach (LineControler lc in lines.SelectMany(l => l.Controlers))
            {
                values.Add(lc.Y);
                values.Add(lc.LeftCurveAdjustor.LogicalPosition.Y);
                values.Add(lc.RightCurveAdjustor.LogicalPosition.Y);
            }
            double min = values.Count == 0 ? -1 : values.Min();
            double max = values.Count == 0 ? 1 : values.Max();
            if (max - min < 1e-6)
            {
                min -= 1;
                max += 1;
            }
            m_dMinY = min - (max - min) * 0.1;
            m_dMaxY = max + (max - min) * 0.1;
        }
        #endregion

        #region painting
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_Timer.Start();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            m_Timer.Stop();
            base.OnHandleDestroyed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (AfterLoaded != null)
                AfterLoaded(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            m_nPaintedVersion = m_Editor.Version;
            if (m_Selected != null && m_Editor.GetLineControler(m_Selected.ID) != m_Selected)
                m_Selected = null;
            List<Line> lines = m_Editor.GetShownCurveLines();
            if (m_Drag == DragMode.None)
                FitValues(lines);
            UpdateScrollBar();

            Graphics g = e.Graphics;
            Rectangle area = CurveArea;
            int firstFrame = (int)Math.Floor(XToFrame(0));
            int lastFrame = (int)Math.Ceiling(XToFrame(Width));

            if (m_Editor.RegionEndFrame >= m_Editor.RegionStartFrame)
            {
                float x0 = FrameToX(m_Editor.RegionStartFrame), x1 = FrameToX(m_Editor.RegionEndFrame);
                using (Brush b = new SolidBrush(Color.FromArgb(60, 60, 70)))
                    g.FillRectangle(b, x0, area.Top, x1 - x0, area.Height);
            }

            // ruler and grid
            using (Brush b = new SolidBrush(m_RulerBackColor))
                g.FillRectangle(b, 0, 0, Width, RulerHeight);
            int step = Math.Max(1, (int)m_dXValueQuotiety);
            while (step * FramePixels < 40)
                step *= 2;
            using (Pen grid = new Pen(Color.FromArgb(70, 70, 70)))
            {
                for (int f = firstFrame; f <= lastFrame; f++)
                {
                    float x = FrameToX(f);
                    bool label = f % step == 0;
                    if (FramePixels >= 4 || label)
                        g.DrawLine(Pens.Gray, x, RulerHeight - (label ? 8 : 4), x, RulerHeight);
                    if (label && GridXMarkVisible)
                    {
                        g.DrawLine(grid, x, area.Top, x, area.Bottom);
                        g.DrawString(f.ToString(), Font, Brushes.Silver, x + 2, 1);
                    }
                }
                float y0 = ValueToY(0);
                if (y0 > area.Top && y0 < area.Bottom)
                    g.DrawLine(grid, 0, y0, Width, y0);
            }
            g.DrawString(m_dMaxY.ToString("0.###"), Font, Brushes.Gray, 2, area.Top + 2);
            g.DrawString(m_dMinY.ToString("0.###"), Font, Brushes.Gray, 2, area.Bottom - Font.Height - 2);

            // curves and keys
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < lines.Count; i++)
            {
                Line line = lines[i];
                if (line.Controlers.Count == 0)
                    continue;
                using (Pen pen = new Pen(LineColors[i % LineColors.Length], line == m_Editor.CurrentLine ? 2 : 1))
                {
                    List<PointF> points = new List<PointF>();
                    for (double x = 0; x <= Width; x += 2)
                        points.Add(new PointF((float)x, ValueToY(line.ValueAt(XToFrame(x)))));
                    g.DrawLines(pen, points.ToArray());
                    foreach (LineControler lc in line.Controlers)
                    {
                        RectangleF r = new RectangleF(FrameToX(lc.Frame) - 3, ValueToY(lc.Y) - 3, 7, 7);
                        if (lc == m_Selected)
                            g.FillRectangle(Brushes.White, r);
                        else
                            g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    }
                }
                if (TimeShaftControlKeyFrameVisible)
                    foreach (LineControler lc in line.Controlers)
                        g.FillRectangle(Brushes.Orange, FrameToX(lc.Frame) - 2, RulerHeight - 6, 5, 5);
            }
            if (m_Selected != null)
            {
                PointF key = new PointF(FrameToX(m_Selected.Frame), ValueToY(m_Selected.Y));
                foreach (CurveAdjustor adjustor in new[] { m_Selected.LeftCurveAdjustor, m_Selected.RightCurveAdjustor })
                {
                    PointF p = AdjustorPoint(adjustor);
                    g.DrawLine(Pens.LightGray, key, p);
                    g.FillEllipse(Brushes.LightGray, p.X - 3, p.Y - 3, 7, 7);
                }
            }
            g.SmoothingMode = SmoothingMode.None;

            if (TimeShaftCursorVisible)
            {
                float x = FrameToX(m_Editor.CursorFrame);
                g.DrawLine(Pens.Red, x, 0, x, area.Bottom);
            }
            base.OnPaint(e);
        }

        PointF AdjustorPoint(CurveAdjustor adjustor)
        {
            return new PointF(LogicalXToX(adjustor.LogicalPosition.X), ValueToY(adjustor.LogicalPosition.Y));
        }
        #endregion

        #region mouse and keys
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            m_bDragged = false;
            if (e.Y < RulerHeight)
            {
                m_Drag = DragMode.Cursor;
                MoveCursorTo(e.X);
                return;
            }
            m_Drag = HitAdjustor(e.Location);
            if (m_Drag != DragMode.None)
                return;
            LineControler hit = HitKey(e.Location);
            m_Selected = hit;
            if (hit != null)
            {
                if (e.Button == MouseButtons.Right)
                    m_KeyMenu.Show(this, e.Location);
                else
                    m_Drag = DragMode.Key;
            }
            else if (e.Button == MouseButtons.Left && CurrentOperateMode == OperateMode.AddLineControler)
            {
                Line line = NearestLine(e.Location);
                if (line != null)
                    m_Selected = m_Editor.UserAddLineControler(line, (int)Math.Round(XToFrame(e.X)), YToValue(e.Y));
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            switch (m_Drag)
            {
                case DragMode.Cursor:
                    MoveCursorTo(e.X);
                    break;
                case DragMode.Key:
                    m_Editor.UserMoveLineControler(m_Selected, (int)Math.Round(XToFrame(e.X)), YToValue(e.Y));
                    m_bDragged = true;
                    break;
                case DragMode.LeftAdjustor:
                case DragMode.RightAdjustor:
                    double keyX = CurveDataEditor.Frame2LogicalX(m_Selected.Frame);
                    double x = XToLogicalX(e.X);
                    x = m_Drag == DragMode.LeftAdjustor ? Math.Min(x, keyX) : Math.Max(x, keyX);
                    CurveAdjustor adjustor = m_Drag == DragMode.LeftAdjustor ? m_Selected.LeftCurveAdjustor : m_Selected.RightCurveAdjustor;
                    adjustor.MoveTo(new System.Windows.Point(x, YToValue(e.Y)), false);
                    m_bDragged = true;
                    break;
                default:
                    return;
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DragMode drag = m_Drag;
            m_Drag = DragMode.None;
            if (!m_bDragged)
                return;
            m_bDragged = false;
            if (drag == DragMode.Key)
                m_Editor.EndUserMove();
            else if (drag == DragMode.LeftAdjustor)
                m_Editor.RaiseCurveAdjustorMoved(m_Selected.LeftCurveAdjustor);
            else if (drag == DragMode.RightAdjustor)
                m_Editor.RaiseCurveAdjustorMoved(m_Selected.RightCurveAdjustor);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if ((ModifierKeys & Keys.Control) != 0)
            {
                double frame = XToFrame(e.X);
                m_dXScale = Math.Min(20, Math.Max(0.05, m_dXScale * (e.Delta > 0 ? 1.25 : 0.8)));
                SetScroll(frame * FramePixels - e.X);
            }
            else
            {
                SetScroll(m_dScroll - Math.Sign(e.Delta) * 5 * FramePixels);
            }
            RaiseScrollChanged();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Delete)
                RemoveSelected();
            if (m_EditorKeyUp == null)
                return;
            object args = null;
            try
            {
                args = CreateWpfKeyEventArgs(e.KeyCode);
            }
            catch (Exception)
            {
                // no WPF here (Mono): the event cannot carry its arguments
            }
            if (args != null)
                m_EditorKeyUp.DynamicInvoke(this, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object CreateWpfKeyEventArgs(Keys key)
        {
            System.Windows.Input.KeyEventArgs args = new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice,
                new KeySource(), Environment.TickCount, System.Windows.Input.KeyInterop.KeyFromVirtualKey((int)key));
            args.RoutedEvent = System.Windows.Input.Keyboard.KeyUpEvent;
            return args;
        }

        /// <summary>The input source named by the WPF key arguments.</summary>
        class KeySource : System.Windows.PresentationSource
        {
            public override System.Windows.Media.Visual RootVisual { get; set; }
            public override bool IsDisposed { get { return false; } }
            protected override System.Windows.Media.CompositionTarget GetCompositionTargetCore() { return null; }
        }

        void RemoveSelected()
        {
            if (m_Selected == null)
                return;
            LineControler lc = m_Selected;
            m_Selected = null;
            m_Editor.UserRemoveLineControler(lc);
            Invalidate();
        }

        void MoveCursorTo(int x)
        {
            int frame = Math.Max(0, (int)Math.Round(XToFrame(x)));
            if (frame != m_Editor.CursorFrame)
                m_Editor.UserMoveCursor(frame);
            Invalidate();
        }

        DragMode HitAdjustor(Point p)
        {
            if (m_Selected == null)
                return DragMode.None;
            if (Near(AdjustorPoint(m_Selected.LeftCurveAdjustor), p))
                return DragMode.LeftAdjustor;
            if (Near(AdjustorPoint(m_Selected.RightCurveAdjustor), p))
                return DragMode.RightAdjustor;
            return DragMode.None;
        }

        LineControler HitKey(Point p)
        {
            return m_Editor.GetShownCurveLines().SelectMany(l => l.Controlers)
                .FirstOrDefault(lc => Near(new PointF(FrameToX(lc.Frame), ValueToY(lc.Y)), p));
        }

        /// <summary>The current line when it is a curve, else the shown curve passing nearest to the point.</summary>
        Line NearestLine(Point p)
        {
            Line current = m_Editor.CurrentLine;
            List<Line> lines = m_Editor.GetShownCurveLines();
            if (lines.Contains(current))
                return current;
            double frame = XToFrame(p.X);
            return lines.OrderBy(l => l.Controlers.Count == 0 ? double.MaxValue : Math.Abs(ValueToY(l.ValueAt(frame)) - p.Y)).FirstOrDefault();
        }

        static bool Near(PointF a, Point b)
        {
            return Math.Abs(a.X - b.X) <= HitSize && Math.Abs(a.Y - b.Y) <= HitSize;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Timer.Dispose();
                m_KeyMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
