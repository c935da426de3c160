using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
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
        static MainForm Start()
        {
            if (EditorLayer.MainFrm == null)
            {
                EditorLayer.m_StartupPath = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
                Assert.True(EditorLayer.Init());
                // the test base had started the data layer already; Init registered its views again
                PlotDataManager.Instance.RemoveView(KHistoryManager.Instance);
                PlotDataManager.Instance.RemoveView(MovieEditor2005.Environment.KEnvironmentManager.Instance);
                EditorLayer.MainFrm.Show();
            }
            return EditorLayer.MainFrm;
        }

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
            Assert.NotEqual(-1, scene.viewControlForm.OutputWindowID);
            Assert.Equal(Path.GetFullPath(Path.Combine(EditorLayer.StartupPath, "../stubs/client")).TrimEnd('/'),
                EditorLayer.WorkingDir.Replace('\\', '/').TrimEnd('/'));
        }

        [Fact]
        public void NewSaveOpen_BringsPlotBack_UndoRedoFromMenu()
        {
            MainForm main = Start();
            string file = Path.Combine(Path.GetTempPath(), "start-test.kmsc");

            main.NewPlot();
            AddElement(EnumObjectType.MOT_ACTOR, "演员", 0);
            Assert.True(main.SavePlot(file));
            main.NewPlot();
            Assert.Empty(PlotDataManager.Instance.PlotData.Elements);
            Assert.True(main.OpenPlot(file));
            Assert.Equal("演员", (string)PlotDataManager.Instance.PlotData.Elements.Single().MovieObject[EnumPropertyType.EPT_TEXT]);

            // New leaves history on, so an edit after it can be undone and redone from the menu
            main.NewPlot();
            AddElement(EnumObjectType.MOT_ACTOR, "演员", 0);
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
            File.WriteAllText(broken, "");

            main.NewPlot();
            AddElement(EnumObjectType.MOT_ACTOR, "演员", 0);
            Assert.True(main.SavePlot(file));
            Assert.False(main.OpenPlot(broken));
            Menu(main, "保存").PerformClick();
            Assert.Contains("演员", File.ReadAllText(file));
        }

        [Fact]
        public void SceneView_ForwardsMouseAndKeysToEngine_AndOpensCameraView()
        {
            MainForm main = Start();
            SceneForm scene = Find<SceneForm>(main);
            KGSceneCLR engineScene = (KGSceneCLR)typeof(SceneForm).GetField("m_Scene", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene);

            typeof(ViewWindow).GetMethod("_OnKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(scene.viewControlForm, new object[] { Keys.W, 1 });
            Assert.Equal((int)MovieEditor.ResourceExplorer.EXEACTION.GO_FORWARD, engineScene.LastAction);

            PlotDataManager.Instance.UpdateAllView(null, new PlotEventArg(ViewEventId.ShowCameraView, 7u));
            CameraViewWindow[] views = Application.OpenForms.OfType<CameraViewWindow>().Where(v => v.CameraID == 7u).ToArray();
            Assert.NotEmpty(views);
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
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                item.PerformClick();
                Form opened = Application.OpenForms.Cast<Form>().Except(before).Single(f => f.Owner == main);
                Assert.True(opened.Visible, item.Text);
                opened.Close();
                Assert.True(opened.IsDisposed, item.Text);
            }
        }

        [Fact]
        public void VersionCheck_FailedDownloadIsNotOld()
        {
            string client, server;
            Assert.False(VersionDetector.IsVersionOld(out client, out server));
            Assert.Equal("0.0", server);
        }
    }
}
