/*
 * Drives cstest.EditForm through its private click handlers and fields by reflection, and checks
 * the OwerDrawItems classes those handlers use. xUnit builds a new instance for each test, so
 * every test gets a fresh form, shown in the constructor and closed and disposed in Dispose. After
 * each action the helpers pump the message queue so that layout, selection and text-change events
 * have run before a test reads any state. The last few tests build ButtonSelectPanel, CfgManger
 * and AutoSizePanel directly, without the form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OwerDrawItems;
using Xunit;

namespace Tests.Small
{
    /// <summary>
    /// cstest's jobs driven through its EditForm handlers, and the OwerDrawItems rules they rest on.
    /// </summary>
    public class OwerDrawItemsTests : IDisposable
    {
        private readonly cstest.EditForm m_form = new cstest.EditForm();

        public OwerDrawItemsTests()
        {
            m_form.Show();
            // Pumping messages once after Show lets the panel reach its real ClientSize before the
            // first test measures any pixel positions.
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_form.Close();
            m_form.Dispose();
        }

        private T Field<T>(string name)
        {
            // A misspelled name makes GetField return null, so the test fails with a
            // NullReferenceException rather than a failed assertion.
            return (T)typeof(cstest.EditForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        private void Click(string handler)
        {
            // The handler is called with a null sender and empty event args, as if from a click
            // that carries no sender.
            typeof(cstest.EditForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_form, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        private void SelectButtonInList(string name)
        {
            ListView list = Field<ListView>("listView_button");
            // IndexOfKey matches the item's Name (key), not its Text; an unknown name gives -1,
            // and the indexer then throws.
            list.Items[list.Items.IndexOfKey(name)].Selected = true;
            Application.DoEvents();
        }

        private static void Near(int expected, int actual)
        {
            // Panel units are turned into whole pixels, so one pixel either way is allowed; for
            // example, a width of 301 gives 301/4 = 75, while the button may be 75 or 76 wide.
            Assert.InRange(actual, expected - 1, expected + 1);
        }

        private OwnerDrawButton PanelButton(string name)
        {
            // Every panel control is cast to OwnerDrawButton, and the first one whose bound name
            // matches is returned; no match gives null.
            foreach (Control c in m_form.m_Panel.Controls)
                if (((OwnerDrawButton)c).m_bindData.name == name)
                    return (OwnerDrawButton)c;
            return null;
        }

        [Fact]
        public void NewButtonIsListedAndLaidOutInPanelUnits()
        {
            // The first button created on a fresh form is named New0.
            Click("button_buttonNew_Click");
            Assert.Equal("New0", Field<ListView>("listView_button").Items[0].Text);

            // (0,0) is the panel centre, the panel spans 2 units, so 0.5 x 0.5 is a quarter of each side.
            OwnerDrawButton b = PanelButton("New0");
            Size p = m_form.m_Panel.ClientSize;
            Near(p.Width / 4, b.Width);
            Near(p.Height / 4, b.Height);
            Near(p.Width / 2, b.Left + b.Width / 2);
            Near(p.Height / 2, b.Top + b.Height / 2);
            Assert.IsType<ButtonEdge_Rectangle>(b.Edge);
        }

        [Fact]
        public void EditingTheSelectedButtonMovesAndReshapesIt()
        {
            Click("button_buttonNew_Click");
            SelectButtonInList("New0");
            // the start of a negative number reads as 0 until it is a number
            Field<TextBox>("textBox_X").Text = "-";
            Field<TextBox>("textBox_X").Text = "0.5";
            Field<TextBox>("textBox_Y").Text = "0.5";
            Click("button_dir_left_Click");
            Click("button_Triangle_Click");
            Field<TextBox>("textBox_buttonName").Text = "Head";

            ButtonCfg cfg = m_form.m_cfg.GetButtonCfg("Head");
            Assert.Equal(GraphicType.Triangle, cfg.type);
            Assert.Equal(GraphicDirection.Direction_Left, cfg.direct);
            OwnerDrawButton b = PanelButton("Head");
            Assert.IsType<ButtonEdge_Triangle>(b.Edge);
            // Y is up: 0.5 places the centre a quarter of the height from the top.
            Near(m_form.m_Panel.ClientSize.Height / 4, b.Top + b.Height / 2);
            // X grows to the right: 0.5 unit right of the centre is W/2 + 0.5·W/2 = 3W/4, so for W
            // = 400 the centre is at 300.
            Near(m_form.m_Panel.ClientSize.Width * 3 / 4, b.Left + b.Width / 2);
            // Pointing left: the leftmost point of the outline sits at mid height.
            PointF[] pts = b.Edge.EdgePath.PathPoints;
            // Starts from the first outline point and keeps the point with the smallest X.
            PointF tip = pts[0];
            foreach (PointF pt in pts)
                if (pt.X < tip.X) tip = pt;
            // With precision 0 both values are rounded to whole numbers before they are compared.
            Assert.Equal(b.Height / 2f, tip.Y, 0);
        }

        [Fact]
        public void StyleEditsReachTheButtonAlreadyOnThePanel()
        {
            Click("button_buttonNew_Click");
            // The button already took New0, so the new style gets New1, which the Assert.Same
            // below relies on.
            Click("button_StyleNew_Click");
            SelectButtonInList("New0");
            Field<ListView>("listView_style").Items[0].Selected = true;
            Application.DoEvents();
            // Attaches the style selected in the style list to the button selected in the button
            // list.
            Click("button_selectStyle_Click");
            ButtonStyle style = PanelButton("New0").Style;

            // Changing a colour text box must change the very ButtonStyle object the panel button
            // holds; Assert.Same shows the config and the button share one instance.
            Field<TextBox>("textBox_pwR").Text = "200";

            Assert.Same(style, m_form.m_cfg.GetStyle("New1"));
            Assert.Equal(200, style.Pen_Waiting.Color.R);
        }

        [Fact]
        public void PanelPickSelectsInListEvenAfterTheListSelectionWasCleared()
        {
            Click("button_buttonNew_Click");
            Click("button_buttonNew_Click");
            ListView list = Field<ListView>("listView_button");
            SelectButtonInList("New0");
            // With the list selection cleared, the pick on the panel must create the selection
            // itself rather than move an existing one.
            list.SelectedItems.Clear();
            Application.DoEvents();

            // Setting ifSelected on a panel button is the panel-pick path; it must select the
            // matching list row and clear the other button.
            PanelButton("New1").ifSelected = true;

            Assert.True(list.Items[list.Items.IndexOfKey("New1")].Selected);
            Assert.False(PanelButton("New0").ifSelected);
        }

        [Fact]
        public void ChangeSelectSelectsOneButtonWithoutRaisingTheEvent()
        {
            ButtonSelectPanel panel = new ButtonSelectPanel();
            CfgManger cfg = new CfgManger();
            cfg.AddButtonCfg(new ButtonCfg("a", "null", GraphicType.Rhomb, GraphicDirection.Direction_None, 0, 0, 1, 1, "x"));
            cfg.AddButtonCfg(new ButtonCfg("b", "null", GraphicType.Arrow, GraphicDirection.Direction_Up, 0, 0, 1, 1, "y"));
            panel.AddButton(cfg.GetButtonElement("a"));
            panel.AddButton(cfg.GetButtonElement("b"));
            int raised = 0;
            // Counts OnButtonSelected events; ChangeSelect is the programmatic path and must raise
            // none.
            panel.OnButtonSelected += delegate (BindData d) { raised++; };

            panel.ChangeSelect("a");
            panel.ChangeSelect("b");

            Assert.Equal(0, raised);
            // Controls keep the AddButton order, so index 0 is "a" and index 1 is "b".
            Assert.False(((OwnerDrawButton)panel.Controls[0]).ifSelected);
            Assert.True(((OwnerDrawButton)panel.Controls[1]).ifSelected);
        }

        [Fact]
        public void ConfigsSaveAndLoadBackAndAShorterSaveLeavesNoStaleText()
        {
            string bcfg = Path.GetTempFileName(), scfg = Path.GetTempFileName();
            // a comma decimal separator must not split the saved fields
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes -0.25 as "-0,25", so a comma field separator would split the number
            // unless the save ignores the culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            CfgManger cfg = new CfgManger();
            cfg.AddStyleCfg(new StyleCfg("Red", 1.5f, new[] { 255, 1, 2, 3 }, new[] { 255, 4, 5, 6 }, new[] { 255, 7, 8, 9 },
                new[] { 255, 10, 11, 12 }, new[] { 255, 13, 14, 15 }, new[] { 255, 16, 17, 18 }));
            cfg.AddButtonCfg(new ButtonCfg("LongButtonName", "Red", GraphicType.HalfEllipse, GraphicDirection.Direction_Down, -0.25f, 0.5f, 0.3f, 0.4f, "bone"));
            cfg.SaveButtonCfgsToFile(bcfg);
            // Saves a shorter list to the same file; the whole-file comparison further down shows
            // nothing from the longer first write is left at the end.
            cfg.DeleteButton("LongButtonName");
            cfg.AddButtonCfg(new ButtonCfg("b", "Red", GraphicType.HalfEllipse, GraphicDirection.Direction_Down, -0.25f, 0.5f, 0.3f, 0.4f, "bone"));
            cfg.SaveButtonCfgsToFile(bcfg);
            cfg.SaveStyleCfgsToFile(scfg);

            CfgManger loaded = new CfgManger();
            ButtonSelectPanel panel = new ButtonSelectPanel();
            // Each loader writes the loaded names into these arrays; a null in the second slot
            // shows that exactly one style and one button were read.
            string[] styles = new string[10], buttons = new string[10];
            loaded.LoadStyleCfgsFromFile(scfg, styles);
            loaded.LoadButtonCfgsFromFile(bcfg, panel, buttons);

            Assert.Equal(new[] { "Red", null }, new[] { styles[0], styles[1] });
            Assert.Equal(new[] { "b", null }, new[] { buttons[0], buttons[1] });
            Assert.Equal(cfg.ButtonCfgsToStringForFile(), loaded.ButtonCfgsToStringForFile());
            Assert.Equal(cfg.StyleCfgsToStringForFile(), loaded.StyleCfgsToStringForFile());
            Assert.Single(panel.Controls);
            Assert.IsType<ButtonEdge_HalfEllipse>(((OwnerDrawButton)panel.Controls[0]).Edge);
            // The file is read as UTF-16 (Encoding.Unicode) and must equal the in-memory text
            // exactly.
            Assert.Equal(cfg.ButtonCfgsToStringForFile(), File.ReadAllText(bcfg, System.Text.Encoding.Unicode));
            Thread.CurrentThread.CurrentCulture = culture;
            File.Delete(bcfg);
            File.Delete(scfg);
        }

        [Fact]
        public void ExportWritesCodeTextWithAsciiCommas()
        {
            Click("button_buttonNew_Click");
            Click("button_StyleNew_Click");
            // The refresh handler writes the generated ButtonCfg and StyleCfg code into
            // textBox_res.
            Click("button_refresh_Click");

            string code = Field<TextBox>("textBox_res").Text;
            Assert.StartsWith("new ButtonCfg( \"New0\", \"null\", GraphicType.Rectangle, GraphicDirection.Direction_None,", code);
            Assert.Contains("new StyleCfg( \"New1\",", code);
            // The generated code must contain no full-width comma, only ASCII commas.
            Assert.DoesNotContain("，", code);
        }

        [Fact]
        public void FillDockedPanelKeepsItsRatioAndCentres()
        {
            using (Form host = new Form())
            {
                host.ClientSize = new Size(400, 300);
                AutoSizePanel panel = new AutoSizePanel();
                // The ratio is width over height: at 300 px high the panel is 0.5 · 300 = 150
                // wide.
                panel.m_fAspectRadio = 0.5f;
                host.Controls.Add(panel);
                host.Show();
                Application.DoEvents();

                // Centred horizontally: (400 − 150) / 2 = 125 on the left, with the full height
                // from 0 to 300.
                Assert.Equal(new Rectangle(125, 0, 150, 300), panel.Bounds);
            }
        }
    }
}
