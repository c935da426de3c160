/*
 * Tests how the editor finds, sets up and releases plug-ins, using DLLs compiled at run time by
 * TestPlugins. The first test starts MapEditor.exe as a separate process with a probe plug-in. The
 * probe's queued command records in a temp folder whether the engine objects were set at the first
 * frame, then closes the main window; the files written by that command and by Release are checked
 * after the process exits. The other two tests drive KApp in this process: ReloadPlugin scans the
 * Plugins folder, plug-in calls are counted in AppDomain data, and message boxes are captured and
 * closed by TestPlugins.MessageBoxes. Each test deletes the DLLs it built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AppFramework;
using Xunit;

namespace MapEditorTests
{
    public class PluginHostTests
    {
        // Start: MapEditor.exe starts with the engine set up and its frame timer running; a probe
        // plug-in queues a command that reports from the first frame and closes the window.
        [Fact]
        public void MapEditorExe_StartsWithEngineAndFrameTimer_ThenReleasesPlugins()
        {
            // The folder holding the AppFramework assembly, which is where MapEditor.exe is
            // started from below.
            string bin = Path.GetDirectoryName(typeof(KApp).Assembly.Location);
            // A unique temp folder per run, so marker files from another run cannot make the
            // asserts pass.
            string marks = Path.Combine(Path.GetTempPath(), "mapeditor-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(marks);
            // The probe's SetUp queues one command. That command writes the frame marker and
            // closes the window, and Release writes the released marker, so the two files cover
            // startup and shutdown.
            string dll = TestPlugins.Build(Path.Combine(bin, "Plugins"), "StartProbe",
                "public class KPlugin : IPlugin {\n" +
                "  public bool SetUp(IKApp app) { return KCommandManager.Instance.AddCommand(new KCommand(new Probe(app), null)); }\n" +
                "  public void Release() { File.WriteAllText(@\"" + marks + "/released\", \"\"); }\n}\n" +
                "class Probe : KCommandBase {\n  IKApp m_App;\n  public Probe(IKApp app) { m_App = app; }\n" +
                "  public override bool OnProcessCommands(object arg) {\n" +
                "    File.WriteAllText(@\"" + marks + "/frame\", EngineLayer.EngineCLR != null && EngineLayer.Baselib != null ? \"engine\" : \"none\");\n" +
                "    m_App.GetMainWindow().Close(); return true; }\n}");
            try
            {
                // Starts the current process's own executable with the quoted path of
                // MapEditor.exe as its only argument; the quotes keep a path with spaces together.
                ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                    "\"" + Path.Combine(bin, "MapEditor.exe") + "\"");
                start.UseShellExecute = false;
                // Working directory is the folder holding MapEditor.exe and its Plugins folder.
                start.WorkingDirectory = bin;
                using (Process mapEditor = Process.Start(start))
                {
                    // Waits up to 60 s. A message box would keep the editor open, so the process
                    // is killed rather than left running when time runs out.
                    bool exited = mapEditor.WaitForExit(60000);
                    if (!exited)
                        mapEditor.Kill();
                    Assert.True(exited, "MapEditor.exe did not reach its first frame (a message box?)");
                    // Exit code 0 is expected after the probe closed the main window.
                    Assert.Equal(0, mapEditor.ExitCode);
                }
                // "engine" means both EngineLayer.EngineCLR and EngineLayer.Baselib were set when
                // the first frame ran; "none" means at least one was null.
                Assert.Equal("engine", File.ReadAllText(Path.Combine(marks, "frame")));
                // Release is expected to have run while the editor shut down.
                Assert.True(File.Exists(Path.Combine(marks, "released")));
            }
            finally
            {
                // The probe DLL is deleted so later scans of that folder do not find it.
                File.Delete(dll);
                Directory.Delete(marks, true);
            }
        }

        // KApp reads Plugins\ beside the running exe, here the test runner's.
        static string PluginDir()
        {
            return Path.Combine(Application.StartupPath, "Plugins");
        }

        // Plug-ins: each plug-in is set up once; ReloadPlugin loads only new files; UnInit releases them.
        [Fact]
        public void Plugins_AreLoadedOnce_ReloadTakesNewFiles_UnInitReleases()
        {
            // Counts kept in AppDomain data are never reset, so each test uses plug-in names no
            // other test uses.
            List<string> dlls = new List<string>();
            try
            {
                // FirstPlugin's SetUp returns true, so it is kept, and its calls are counted under
                // "FirstPlugin.SetUp" and "FirstPlugin.Release".
                dlls.Add(TestPlugins.Build(PluginDir(), "FirstPlugin", TestPlugins.Plugin("FirstPlugin", "return true;")));
                KApp app = new KApp();
                // Two scans in a row with no message box; the second must not set the same file up
                // again, so the count stays 1.
                Assert.Empty(TestPlugins.MessageBoxes(() => { app.ReloadPlugin(); app.ReloadPlugin(); }));
                Assert.Equal(1, TestPlugins.Count("FirstPlugin", "SetUp"));

                // Added after the first scans, so the next scan sets up only this file and
                // FirstPlugin stays at 1.
                dlls.Add(TestPlugins.Build(PluginDir(), "SecondPlugin", TestPlugins.Plugin("SecondPlugin", "return true;")));
                Assert.Empty(TestPlugins.MessageBoxes(() => app.ReloadPlugin()));
                Assert.Equal(1, TestPlugins.Count("FirstPlugin", "SetUp"));
                Assert.Equal(1, TestPlugins.Count("SecondPlugin", "SetUp"));

                // UnInit is expected to release each kept plug-in exactly once.
                app.UnInit();
                Assert.Equal(1, TestPlugins.Count("FirstPlugin", "Release"));
                Assert.Equal(1, TestPlugins.Count("SecondPlugin", "Release"));
            }
            finally
            {
                TestPlugins.Remove(dlls);
            }
        }

        // A SetUp returning false or throwing shows the code's message and the plug-in is not kept;
        // a DLL without KPlugin is skipped and the scan goes on.
        [Fact]
        public void FailingPlugins_AreRefusedWithMessage_AndDoNotStopTheScan()
        {
            List<string> dlls = new List<string>();
            try
            {
                // The two DLLs without KPlugin, NoEntryA and NoEntryZ, come first and last by name
                // among the five, and neither may stop the other plug-ins from being set up.
                dlls.Add(TestPlugins.Build(PluginDir(), "NoEntryA", "public class Other { }"));
                dlls.Add(TestPlugins.Build(PluginDir(), "RefusePlugin", TestPlugins.Plugin("RefusePlugin", "return false;")));
                dlls.Add(TestPlugins.Build(PluginDir(), "ThrowPlugin", TestPlugins.Plugin("ThrowPlugin", "throw new Exception(\"no\");")));
                dlls.Add(TestPlugins.Build(PluginDir(), "KeptPlugin", TestPlugins.Plugin("KeptPlugin", "return true;")));
                dlls.Add(TestPlugins.Build(PluginDir(), "NoEntryZ", "public class Other { }"));
                KApp app = new KApp();

                // The texts are sorted, so the assert does not depend on the order in which files
                // are scanned.
                List<string> boxes = TestPlugins.MessageBoxes(() => app.ReloadPlugin());
                boxes.Sort();
                // Each message is the DLL's file name followed directly by "SetUp Failed", with no
                // space, both for a false return and for a thrown exception.
                Assert.Equal(new[] { "plug-in RefusePlugin.dllSetUp Failed", "plug-in ThrowPlugin.dllSetUp Failed" }, boxes);
                Assert.Equal(1, TestPlugins.Count("KeptPlugin", "SetUp"));

                app.UnInit();
                Assert.Equal(1, TestPlugins.Count("KeptPlugin", "Release"));
                // RefusePlugin's SetUp ran but returned false, so it was not kept and UnInit does
                // not call its Release.
                Assert.Equal(0, TestPlugins.Count("RefusePlugin", "Release"));
            }
            finally
            {
                TestPlugins.Remove(dlls);
            }
        }
    }
}
