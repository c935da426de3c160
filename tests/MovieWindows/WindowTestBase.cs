/*
 * Gives each window test a fresh plot on the shared data layer and keeps modal forms from blocking
 * it. The constructor starts the engine and PlotDataManager only if they are not running yet. It
 * then clears the plot, turns history on and copies both view registries. A 200 ms timer closes
 * each modal form that neither Answer nor AnswerFileDialog handles, recording it in Messages.
 * Dispose restores both registries from the copies, so views a test registered do not outlive it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Environment;
using MovieEditor2005.History;

namespace Tests.MovieWindows
{
    /// <summary>
    /// The editor's data layer as EditorLayer.Init starts it (engine stand-in, PlotDataManager.Init),
    /// an empty plot per test; modal windows opened by a handler are answered by Answer (message
    /// boxes are closed and recorded).
    /// </summary>
    public class WindowTestBase : IDisposable
    {
        /// <summary>
        /// One entry per modal form the timer closed: its title, a colon, then the Text of each
        /// direct child control joined by |.
        /// </summary>
        protected List<string> Messages = new List<string>();
        /// <summary>
        /// Returns true when it has dealt with the form itself; the default handles none, so every
        /// modal form is recorded and closed.
        /// </summary>
        protected Func<Form, bool> Answer = f => false;
        /// <summary>The file an open/save dialog is answered with.</summary>
        protected string FileAnswer;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and still fires while a handler
        /// waits in ShowDialog, whose modal loop keeps dispatching messages.
        /// </summary>
        Timer m_Closer = new Timer();
        List<IView> m_ViewsBefore;
        List<IEnvironmentView> m_EnvironmentViewsBefore;

        public WindowTestBase()
        {
            if (EngineLayer.atlEditor == null)
                EngineLayer.Init();
            if (PlotDataManager.Instance.PlotData == null)
                PlotDataManager.Instance.Init();
            PlotDataManager.Instance.ClearPloatData();
            KHistoryManager.Instance.Enable = true;
            // Copies and not the live lists, since tests change the live ones; Dispose puts these
            // contents back.
            m_ViewsBefore = new List<IView>(Field<List<IView>>(PlotDataManager.Instance, "m_listView"));
            m_EnvironmentViewsBefore = new List<IEnvironmentView>(Field<List<IEnvironmentView>>(KEnvironmentManager.Instance, "m_Views"));
            m_Closer.Interval = 200;
            m_Closer.Tick += (s, e) =>
            {
                // ToList comes before any Close, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A handled form is neither recorded nor closed here; its answer closes it,
                    // for instance through its accept button.
                    if (Answer(f) || AnswerFileDialog(f))
                        continue;
                    Messages.Add(f.Text + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            m_Closer.Start();
        }

        public void Dispose()
        {
            m_Closer.Stop();
            m_Closer.Dispose();
            // windows a test made but never showed cannot unregister themselves on closing
            List<IView> views = Field<List<IView>>(PlotDataManager.Instance, "m_listView");
            views.Clear();
            views.AddRange(m_ViewsBefore);
            List<IEnvironmentView> environmentViews = Field<List<IEnvironmentView>>(KEnvironmentManager.Instance, "m_Views");
            environmentViews.Clear();
            environmentViews.AddRange(m_EnvironmentViewsBefore);
        }

        /// <summary>Mono shows a FileDialog as a form whose owner is the dialog.</summary>
        bool AnswerFileDialog(Form f)
        {
            // The private field owner is looked up on the form's own type. A form without that
            // field, or whose owner is not a FileDialog, takes the normal record-and-close path.
            FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            FileDialog dialog = owner == null ? null : owner.GetValue(f) as FileDialog;
            // With FileAnswer null, a file dialog is recorded and closed like any message box.
            if (dialog == null || FileAnswer == null)
                return false;
            Field<ComboBox>(dialog, "fileNameComboBox").Text = FileAnswer;
            Field<Button>(dialog, "openSaveButton").PerformClick();
            return true;
        }

        protected static T Field<T>(object obj, string name)
        {
            // Walks from the runtime type toward object with DeclaredOnly, so private fields of
            // base classes are found too. If no type declares the name, the BaseType of object is
            // null, and the next GetField call throws a NullReferenceException.
            for (Type type = obj.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(obj);
            }
        }

        /// <summary>Runs a private event handler as its control would.</summary>
        protected static void Click(object obj, string handler)
        {
            // Only methods on the runtime type itself are searched, and the handler must accept a
            // null sender and EventArgs.Empty.
            obj.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(obj, new object[] { null, EventArgs.Empty });
        }

        protected static object Call(object obj, string method, params object[] args)
        {
            // The arguments are passed as given, so their count and types must match the private
            // method's parameters.
            return obj.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
        }

        protected static KElement AddElement(EnumObjectType type, string text)
        {
            KTRSValue trs = new KTRSValue();
            // All three scales are 1, and the initial transform gets its own Clone of trs.
            trs.ScaleX = trs.ScaleY = trs.ScaleZ = 1;
            List<KValue> values = new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_TEXT, text),
                new KValue(EnumPropertyType.EPT_Object_Trans, trs),
                new KValue(EnumPropertyType.EPT_Object_InitTrans, trs.Clone()),
            };
            // Both ids are uint.MaxValue, the value a top-level element's ParentID holds in these
            // tests.
            return PlotDataManager.Instance.AddNewElement(new ObjectParam(uint.MaxValue, uint.MaxValue, type, "", values, new List<ActionParam>()), null);
        }
    }
}
