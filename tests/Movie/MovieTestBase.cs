/*
 * Base for movie editor tests. It provides a view that records every PlotEventArg the data layer
 * sends, and a base class that prepares the plot data manager, turns on history, clears the plot,
 * registers the view, and runs a timer that closes modal dialogs while keeping their text. Each
 * constructor registers a fresh RecordingView and Dispose removes it, so one test's events do not
 * reach another test's view. Helpers add an element with text and an x translation, add a
 * key-track action to it, and read its translation timeline back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CurveDataEditControlLib.Utils;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using MovieEditor2005.TimeLine;

namespace Tests.Movie
{
    /// <summary>Collects what the data layer broadcasts.</summary>
    public class RecordingView : IView
    {
        public List<PlotEventArg> Events = new List<PlotEventArg>();

        public void UpdateView(object sender, PlotEventArg e)
        {
            Events.Add(e);
        }

        /// <summary>
        /// Filters recorded events by id, keeping arrival order; returns an empty list when none
        /// match.
        /// </summary>
        public List<PlotEventArg> Of(ViewEventId id)
        {
            return Events.Where(e => e.EventId == id).ToList();
        }
    }

    /// <summary>
    /// The editor's data layer as the program starts it (engine stand-in, PlotDataManager.Init),
    /// an empty plot per test, and message boxes closed and recorded instead of waiting.
    /// </summary>
    public class MovieTestBase : IDisposable
    {
        protected RecordingView View = new RecordingView();
        protected List<string> Dialogs = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so it ticks only while this thread pumps messages, for example
        /// inside a modal dialog's ShowDialog.
        /// </summary>
        Timer m_Closer = new Timer();

        protected PlotDataManager Manager
        {
            get { return PlotDataManager.Instance; }
        }

        public MovieTestBase()
        {
            // started once per process, as EditorLayer.Init does
            if (EngineLayer.atlEditor == null)
                EngineLayer.Init();
            // Init runs only while PlotData is still null, so it is not repeated for later tests;
            // the plot itself is emptied on the next line.
            if (PlotDataManager.Instance.PlotData == null)
                PlotDataManager.Instance.Init();
            Manager.ClearPloatData();
            // Turns history on for every test, whatever an earlier test left.
            KHistoryManager.Instance.Enable = true;
            Manager.AddView(View);
            // Every 300 ms, each open modal form is recorded as its title, a colon, and its child
            // controls' texts joined by '|', and then closed.
            m_Closer.Interval = 300;
            m_Closer.Tick += (s, e) =>
            {
                // Collected with ToList before closing, because closing changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Dialogs.Add(f.Text + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            m_Closer.Start();
        }

        public void Dispose()
        {
            // The timer is stopped before the view is removed, so no tick runs after the test.
            m_Closer.Stop();
            m_Closer.Dispose();
            Manager.RemoveView(View);
        }

        protected KElement AddElement(EnumObjectType type, string text, float x)
        {
            KTRSValue trs = new KTRSValue();
            trs.TranX = x;
            // All scales are set to 1 and only TranX is given, so elements made here differ by x
            // position alone.
            trs.ScaleX = trs.ScaleY = trs.ScaleZ = 1;
            List<KValue> values = new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_TEXT, text),
                new KValue(EnumPropertyType.EPT_Object_Trans, trs),
                new KValue(EnumPropertyType.EPT_Object_InitTrans, trs.Clone()),
            };
            // The element starts with an empty action list; AddKeyTrack adds actions to it later
            // by its ID.
            return Manager.AddNewElement(new ObjectParam(uint.MaxValue, uint.MaxValue, type, "", values, new List<ActionParam>()), null);
        }

        /// <summary>A key-track action with one key at frame 0 of value keyValue on each translation axis.</summary>
        protected KAction AddKeyTrack(KElement element, float keyValue, int length)
        {
            KTimeLineXYZ trans = new KTimeLineXYZ();
            // Each translation timeline gets one key at frame 0 and flat FrameData with length + 1
            // values, one per frame from 0 to length inclusive. For example, length 10 gives 11
            // samples, all equal to keyValue.
            foreach (KFrameTimeLine line in trans.TimeLines)
            {
                KFrameKey key = new KFrameKey();
                key.Frame = 0;
                key.Y = keyValue;
                key.lineType = LineType.intra;
                line.AddFrameKey(key);
                line.FrameData = Enumerable.Repeat((double)keyValue, length + 1).ToArray();
            }
            List<KValue> values = new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_TEXT, Helper.ActionTextAppendIndex("Transform", element.ID)),
                new KValue(EnumPropertyType.EPT_ActionStartFrame, 0),
                new KValue(EnumPropertyType.EPT_ActionLength, (float)length),
                new KValue(EnumPropertyType.EPT_Action_Track_TransTimeLine, trans),
            };
            // The returned KAction is what TransLine reads the translation timeline from.
            return Manager.AddAction(element.ID, EnumActionType.EAT_KeyTrack, values, false, null, true);
        }

        protected static KTimeLineBase TransLine(KAction action)
        {
            // Casts the action's translation timeline property; throws if it holds another type.
            return (KTimeLineBase)action[EnumPropertyType.EPT_Action_Track_TransTimeLine];
        }
    }
}
