/*
 * Sets up the engine and plot manager once per process, then clears the plot and re-enables
 * history before each test. It also registers a RecordingView to collect change events. Modal
 * dialogs are driven by a WinForms timer: a test queues handlers with OnDialog before making the
 * call that shows the dialog. On each tick, visible modal forms not yet handled are matched
 * against the head of that queue. Helpers find controls, click buttons, pick list items and add
 * elements and actions the way the editor does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;

namespace Tests.MovieAnimation
{
    /// <summary>
    /// The data layer as the program starts it, an empty plot per test, and a driver for the modal
    /// dialogs the windows open: each expected dialog gets its handler in turn, any other modal
    /// window (a message box) is recorded and closed.
    /// </summary>
    public class AnimationTestBase : IDisposable
    {
        protected Tests.Movie.RecordingView View = new Tests.Movie.RecordingView();
        protected List<string> Dialogs = new List<string>();
        readonly Queue<KeyValuePair<Type, Action<Form>>> m_Expected = new Queue<KeyValuePair<Type, Action<Form>>>();
        readonly HashSet<Form> m_Handled = new HashSet<Form>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread from the message loop, so it keeps firing while
        /// ShowDialog runs its modal loop.
        /// </summary>
        readonly Timer m_Driver = new Timer();

        protected PlotDataManager Manager
        {
            get { return PlotDataManager.Instance; }
        }

        public AnimationTestBase()
        {
            // The engine and the manager are process-wide singletons, so each is initialised only
            // on first use.
            if (EngineLayer.atlEditor == null)
                EngineLayer.Init();
            if (PlotDataManager.Instance.PlotData == null)
                PlotDataManager.Instance.Init();
            Manager.ClearPloatData();
            // Clearing the plot turns history off, so it is switched back on for every test.
            KHistoryManager.Instance.Enable = true;
            Manager.AddView(View);
            m_Driver.Interval = 100;
            m_Driver.Tick += delegate
            {
                // The list is copied because closing a form changes Application.OpenForms while
                // the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || m_Handled.Contains(f))
                        continue;
                    // Only the head of the queue is matched, so handlers must be queued in the
                    // order their dialogs open. Any other modal form is treated as unexpected.
                    if (m_Expected.Count > 0 && m_Expected.Peek().Key.IsInstanceOfType(f))
                    {
                        Action<Form> act = m_Expected.Dequeue().Value;
                        // The form is marked handled before its handler runs; otherwise the next
                        // tick would hand it on again or close it.
                        m_Handled.Add(f);
                        // BeginInvoke queues the handler so it runs after this tick has finished
                        // scanning the open forms.
                        f.BeginInvoke(new Action(() => act(f)));
                    }
                    else
                    {
                        // Records the title and the text of the form's direct child controls only,
                        // as "title:text|text|…".
                        Dialogs.Add(f.Text + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                        m_Handled.Add(f);
                        f.Close();
                    }
                }
            };
            m_Driver.Start();
        }

        public void Dispose()
        {
            m_Driver.Stop();
            m_Driver.Dispose();
            Manager.RemoveView(View);
        }

        /// <summary>The next modal dialog of type T is handed to act (queued in order).</summary>
        protected void OnDialog<T>(Action<T> act) where T : Form
        {
            m_Expected.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
        }

        /// <summary>
        /// Searches the whole control tree; Single throws when no control or more than one control
        /// has that name.
        /// </summary>
        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected static void Click(Control parent, string text)
        {
            // First throws when no button in the tree carries that text.
            Button button = All<Button>(parent).First(b => b.Text == text);
            button.PerformClick();
        }

        protected static void Pick(Control parent, string itemText)
        {
            ListBox list = All<ListBox>(parent).First();
            // An item that is not found gives index -1, which clears the selection instead of
            // throwing.
            list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == itemText);
        }

        protected static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            // Walks depth first, yielding each control before its children.
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T inner in All<T>(c))
                    yield return inner;
            }
        }

        protected KElement AddElement(EnumObjectType type, string text)
        {
            // Scale is set to 1 on all axes; translation and rotation keep the KTRSValue defaults.
            KTRSValue trs = new KTRSValue();
            trs.ScaleX = trs.ScaleY = trs.ScaleZ = 1;
            List<KValue> values = new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_TEXT, text),
                new KValue(EnumPropertyType.EPT_Object_Trans, trs),
                new KValue(EnumPropertyType.EPT_Object_InitTrans, trs.Clone()),
            };
            // Both ids are passed as uint.MaxValue, and the element starts with no actions.
            return Manager.AddNewElement(new ObjectParam(uint.MaxValue, uint.MaxValue, type, "", values, new List<ActionParam>()), null);
        }

        /// <summary>Adds an action the way AinmationControl.AddActionToElement finishes: label with index, start frame.</summary>
        protected KAction AddAction(KElement element, EnumActionType type, List<KValue> values, string text, int nFrame)
        {
            // The label gets the element id appended through Helper, and the start frame is added,
            // so the caller's list grows by two entries.
            values.Add(new KValue(EnumPropertyType.EPT_TEXT, Helper.ActionTextAppendIndex(text, element.ID)));
            values.Add(new KValue(EnumPropertyType.EPT_ActionStartFrame, nFrame));
            return Manager.AddAction(element.ID, type, values, false, null, true);
        }
    }
}
