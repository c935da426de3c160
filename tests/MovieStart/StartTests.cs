/*
 * Starts the whole editor once per test process and checks it end to end. Start runs
 * EditorLayer.Init and shows the main window only while EditorLayer.MainFrm is null, so every
 * later test gets the same window, plot, history and open forms. Tests reach the editor in three
 * ways: its public MainForm calls, menu items found by their text through Menu, and private
 * members read or invoked by reflection. Application.OpenForms is shared, so several tests close
 * the camera views, floating windows and panels they open, keeping them out of later OpenForms
 * checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using MovieEditor2005.ObjectPack;
using MovieEngineCLR;
using Xunit;

namespace Tests.MovieStart
{
    /// <summary>
    /// MovieEditor.exe as Program.Main starts it: EditorLayer.Init with the ini, tables and
    /// resource pack the build puts beside the exe, then the main window shown (message boxes,
    /// such as the timeline's under Mono, are closed by the test base).
    /// </summary>
    [Collection("Movie")]
    public class StartTests : Tests.Movie.MovieTestBase
    {
        /// <summary>
        /// The null check on MainFrm puts the whole Init cost on the first caller and hands the
        /// same shown window to every later one.
        /// </summary>
        static MainForm Start()
        {
            if (EditorLayer.MainFrm == null)
            {
                // Set before Init because Init reads its files relative to this path; the first
                // test later compares WorkingDir against it.
                EditorLayer.m_StartupPath = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
                Assert.True(EditorLayer.Init());
                // the test base had started the data layer already; Init registered its views again
                PlotDataManager.Instance.RemoveView(KHistoryManager.Instance);
                PlotDataManager.Instance.RemoveView(MovieEditor2005.Environment.KEnvironmentManager.Instance);
                EditorLayer.MainFrm.Show();
            }
            return EditorLayer.MainFrm;
        }

        /// <summary>
        /// Depth-first search: each child is tested, then its whole subtree, before the next
        /// sibling, and the first match in that order wins. It returns null when no descendant is a
        /// T; parent itself is never tested.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    return (T)c;
                T inner = Find<T>(c);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Searches the top-level items and one level of their drop-down items, each top-level item
        /// placed after its own children. First throws if no item has exactly this text, and Cast
        /// throws if a top-level item is not a ToolStripMenuItem.
        /// </summary>
        static ToolStripMenuItem Menu(MainForm main, string text)
        {
            return main.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>().Concat(new[] { m }))
                .First(i => i.Text == text);
        }

        [Fact]
        public void Start_ShowsMainWindowWithSceneView()
        {
            MainForm main = Start();

            Assert.True(main.Visible);
            SceneForm scene = Find<SceneForm>(main);
            Assert.NotNull(scene);
            // The view window must hold an output window id other than -1.
            Assert.NotEqual(-1, scene.viewControlForm.OutputWindowID);
            // Both sides lose a trailing slash, and WorkingDir's backslashes become forward
            // slashes, so a working dir stored with backslashes and a final separator still
            // matches the full path of ../stubs/client beside the startup path.
            Assert.Equal(Path.GetFullPath(Path.Combine(EditorLayer.StartupPath, "../stubs/client")).TrimEnd('/'),
                EditorLayer.WorkingDir.Replace('\\', '/').TrimEnd('/'));
        }

        [Fact]
        public void NewSaveOpen_BringsPlotBack_UndoRedoFromMenu()
        {
            MainForm main = Start();
            // A fixed temp path, so each run overwrites the file left by the previous one.
            string file = Path.Combine(Path.GetTempPath(), "start-test.kmsc");

            main.NewPlot();
            AddElement(EnumObjectType.MOT_ACTOR, "演员", 0);
            Assert.True(main.SavePlot(file));
            main.NewPlot();
            // The plot must be empty here, or the reopened plot below could not be told apart from
            // the one still in memory.
            Assert.Empty(PlotDataManager.Instance.PlotData.Elements);
            Assert.True(main.OpenPlot(file));
            // Single also proves the open replaced the plot instead of adding to a leftover
            // element.
            Assert.Equal("演员", (string)PlotDataManager.Instance.PlotData.Elements.Single().MovieObject[EnumPropertyType.EPT_TEXT]);

            // New leaves history on, so an edit after it can be undone and redone from the menu
            main.NewPlot();
            AddElement(EnumObjectType.MOT_ACTOR, "演员", 0);
            // Menu finds the item under its top-level menu, and PerformClick runs its handler as a
            // user's click would.
            Menu(main, "撤销").PerformClick();
            Assert.Empty(PlotDataManager.Instance.PlotData.Elements);
            Menu(main, "重做").PerformClick();
            Assert.Single(PlotDataManager.Instance.PlotData.Elements);
        }

        // Job: a failed open leaves the plot without a file name, so 保存 asks for one and the last
        // good file stays as it was.
        [Fact]
        public void FailedOpen_LeavesNoFileName()
        {
            MainForm main = Start();
            string file = Path.Combine(Path.GetTempPath(), "start-good.kmsc");
            string broken = Path.Combine(Path.GetTempPath(), "start-broken.kmsc");
            // An empty file, which OpenPlot must refuse.
            File.WriteAllText(broken, "");

            main.NewPlot();
            AddElement(EnumObjectType.MOT_ACTOR, "演员", 0);
            Assert.True(main.SavePlot(file));
            Assert.False(main.OpenPlot(broken));
            // The assertion below requires that the good file still holds the actor's text, so
            // this click must not have written the failed plot into it.
            Menu(main, "保存").PerformClick();
            Assert.Contains("演员", File.ReadAllText(file));
        }

        [Fact]
        public void SceneView_ForwardsMouseAndKeysToEngine_AndOpensCameraView()
        {
            MainForm main = Start();
            SceneForm scene = Find<SceneForm>(main);
            // m_Scene is private to SceneForm, so reflection reads it, and the cast requires the
            // field to hold a KGSceneCLR.
            KGSceneCLR engineScene = (KGSceneCLR)typeof(SceneForm).GetField("m_Scene", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene);

            // _OnKey is private to ViewWindow; it is given W with 1 as its second argument and
            // must turn W into the engine's GO_FORWARD action.
            typeof(ViewWindow).GetMethod("_OnKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(scene.viewControlForm, new object[] { Keys.W, 1 });
            Assert.Equal((int)MovieEditor.ResourceExplorer.EXEACTION.GO_FORWARD, engineScene.LastAction);

            // Sends ShowCameraView for camera 7 to every registered view instead of going through
            // a menu; the window is then found by its CameraID.
            PlotDataManager.Instance.UpdateAllView(null, new PlotEventArg(ViewEventId.ShowCameraView, 7u));
            CameraViewWindow[] views = Application.OpenForms.OfType<CameraViewWindow>().Where(v => v.CameraID == 7u).ToArray();
            Assert.NotEmpty(views);
            // Every match is closed so these windows do not show up in later OpenForms checks.
            foreach (CameraViewWindow view in views)
                view.Close();
        }

        [Fact]
        public void WindowMenu_OpensEachFloatingWindow()
        {
            MainForm main = Start();
            ToolStripMenuItem windowMenu = Menu(main, "窗口");

            foreach (ToolStripItem item in windowMenu.DropDownItems)
            {
                // The snapshot before the click lets Except leave only the forms the click opened.
                // Single then requires exactly one of them to be owned by main and fails on none
                // or several.
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                item.PerformClick();
                Form opened = Application.OpenForms.Cast<Form>().Except(before).Single(f => f.Owner == main);
                Assert.True(opened.Visible, item.Text);
                // A form opened with Show and not ShowDialog is disposed by Close, which the next
                // line checks; item.Text names the failing menu entry.
                opened.Close();
                Assert.True(opened.IsDisposed, item.Text);
            }
        }

        /// <summary>
        /// Searches only fields declared on obj's own runtime type. A private field of a base class
        /// is not found, GetField returns null, and the GetValue call throws.
        /// </summary>
        static T Private<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Leaves the panel open for the caller. Single fails if the click opened a second
        /// PackObjectPanel beside one that is already open.
        /// </summary>
        static string[] PackMenuList(MainForm main)
        {
            Menu(main, "打包物件").PerformClick();
            PackObjectPanel panel = Application.OpenForms.OfType<PackObjectPanel>().Single();
            return Private<ListView>(panel, "listViewEx_SubObject").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        // Select and pack job: a multi-selection in the hierarchy reaches the view through the
        // engine, 打包物件 lists it, and 打包 puts the others under the parent chosen there
        [Fact]
        public void HierarchySelection_ListedByPackMenu_PackedUnderParent()
        {
            MainForm main = Start();
            KElement group = AddElement(EnumObjectType.MOT_GROUP, "组", 0);
            KElement a = AddElement(EnumObjectType.MOT_NORMAL, "甲", 0);
            KElement b = AddElement(EnumObjectType.MOT_NORMAL, "乙", 0);
            ElementHierarchyPanel hierarchy = new ElementHierarchyPanel();
            hierarchy.Show(main);
            AdvTree tree = Private<AdvTree>(hierarchy, "advTree_Element");
            // ToggleNode is private to AdvTree and adds a node to the selection as a Ctrl+click
            // would. The group is selected first so it leads the selection.
            MethodInfo ctrlClick = typeof(AdvTree).GetMethod("ToggleNode", BindingFlags.NonPublic | BindingFlags.Instance);
            tree.SelectedNode = tree.FindNodeByName(group.MovieObject.Name);
            ctrlClick.Invoke(tree, new object[] { tree.FindNodeByName(a.MovieObject.Name) });
            ctrlClick.Invoke(tree, new object[] { tree.FindNodeByName(b.MovieObject.Name) });

            // The list follows selection order: the group, then 甲, then 乙.
            Assert.Equal(new[] { "组", "甲", "乙" }, PackMenuList(main));
            PackObjectPanel panel = Application.OpenForms.OfType<PackObjectPanel>().Single();
            // Item 0, the group, is chosen as parent, and the other two are packed under it.
            Private<ListView>(panel, "listViewEx_SubObject").Items[0].Selected = true;
            Private<Button>(panel, "button_SelectParent").PerformClick();
            Private<Button>(panel, "button_Pack").PerformClick();
            Assert.Equal(group.ID, a.ParentID);
            Assert.Equal(group.ID, b.ParentID);
            hierarchy.Close();
        }

        // 打包物件 takes the selection of the moment each time it is chosen
        [Fact]
        public void PackMenu_ListsCurrentSelectionEachTime()
        {
            MainForm main = Start();
            KElement a = AddElement(EnumObjectType.MOT_NORMAL, "甲", 0);
            KElement b = AddElement(EnumObjectType.MOT_NORMAL, "乙", 0);

            // SelectedObj with MSO_DEFAULT replaces the selection each time, so the second list
            // shows only 乙.
            CommandHelper.SelectedObj(a.MovieObject.ID, EnumSelectionOption.MSO_DEFAULT);
            Assert.Equal(new[] { "甲" }, PackMenuList(main));
            CommandHelper.SelectedObj(b.MovieObject.ID, EnumSelectionOption.MSO_DEFAULT);
            // The panel from the first call is still open, so the Single inside PackMenuList also
            // proves the second click did not open another one.
            Assert.Equal(new[] { "乙" }, PackMenuList(main));
            Application.OpenForms.OfType<PackObjectPanel>().Single().Close();
        }

        [Fact]
        public void VersionCheck_FailedDownloadIsNotOld()
        {
            string client, server;
            // IsVersionOld must return false and report the server version as 0.0 when the version
            // download does not succeed.
            Assert.False(VersionDetector.IsVersionOld(out client, out server));
            Assert.Equal("0.0", server);
        }
    }
}
