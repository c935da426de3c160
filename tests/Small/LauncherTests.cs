/*
 * Tests the launcher's client-path dialog, its client-folder check and its start buttons. The
 * constructor moves any existing launcher ini files aside, and Dispose deletes whatever the test
 * wrote and puts the kept copies back, so each test starts with no ini files. Handlers are invoked
 * by reflection. Answering runs a handler while a WinForms timer records and closes the message
 * boxes and path dialogs it opens, so the assertions compare the recorded texts in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.AdvTree;
using MovieEditorLauncher;
using Xunit;

namespace Tests.Small
{
    /// <summary>
    /// The launcher's jobs. Its ini files live beside the running exe (here the test runner's
    /// folder), so each test keeps any that were there and puts them back afterwards.
    /// </summary>
    public class LauncherTests : IDisposable
    {
        private static readonly string[] s_Ini = { "MovieEditor.ini", "LauncherConfig.ini" };
        /// <summary>
        /// Holds the original bytes of ini files that existed before the test, keyed by full path;
        /// only these are written back in Dispose.
        /// </summary>
        private readonly Dictionary<string, byte[]> m_kept = new Dictionary<string, byte[]>();
        /// <summary>
        /// Holds the texts of the dialogs Answering closed, in the order the timer found them.
        /// </summary>
        private readonly List<string> m_seen = new List<string>();

        public LauncherTests()
        {
            foreach (string name in s_Ini)
            {
                string path = Path.Combine(Application.StartupPath, name);
                if (File.Exists(path))
                {
                    m_kept[path] = File.ReadAllBytes(path);
                    File.Delete(path);
                }
            }
        }

        public void Dispose()
        {
            // Deletes every file the test wrote, whether or not a copy was kept; File.Delete on a
            // missing file does not throw.
            foreach (string name in s_Ini)
                File.Delete(Path.Combine(Application.StartupPath, name));
            foreach (KeyValuePair<string, byte[]> kept in m_kept)
                File.WriteAllBytes(kept.Key, kept.Value);
        }

        private static string ClientFolder([CallerFilePath] string here = "")
        {
            // CallerFilePath gives this source file's path at compile time, so stubs\client is
            // found two directories above this file's folder wherever the runner starts.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..", "stubs", "client"));
        }

        private static string Ini(string name)
        {
            return File.ReadAllText(Path.Combine(Application.StartupPath, name));
        }

        /// <summary>
        /// Runs act while a timer notes and closes every message box (its text) and path dialog
        /// ("ClientPathForm") that opens.
        /// </summary>
        private void Answering(Action act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Takes a copy of OpenForms first, because closing a form changes that collection
                // while it is being walked.
                foreach (Form f in FormsOpen())
                {
                    // The message box form is matched by type name, and its text is read from the
                    // private msgbox_text field.
                    if (f.GetType().Name == "MessageBoxForm")
                        m_seen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    else if (f is ClientPathForm && f.Modal)
                        m_seen.Add("ClientPathForm");
                    else
                        continue;
                    f.Close();
                }
            };
            timer.Start();
            // The timer can tick while act runs because a modal dialog's own message loop
            // dispatches the timer messages.
            act();
            timer.Stop();
            // Takes up the quit message a launch handler posts with Application.Exit, so later loops run.
            Application.DoEvents();
        }

        private static Form[] FormsOpen()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            return forms.ToArray();
        }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ClientPathDialogListsKnownFoldersOnceAndAppliesTheChosenOne()
        {
            string client = ClientFolder();
            // The two entries differ only in case. The dialog shows a single node for them, and
            // after Apply the count drops to 1.
            File.WriteAllText(Path.Combine(Application.StartupPath, "LauncherConfig.ini"),
                "[General]\nnClientPathNum=2\nClientPath0=" + client + "\nClientPath1=" + client.ToUpperInvariant() + "\n");

            ClientPathForm form = new ClientPathForm();
            form.Show();
            AdvTree tree = (AdvTree)typeof(ClientPathForm).GetField("advTree_ClientPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Single(tree.Nodes);
            tree.SelectedNode = tree.Nodes[0];
            Answering(() => Click(form, "button_Apply_Click"));

            // Apply shows exactly one message box, naming the chosen folder.
            Assert.Equal(new[] { "更改客户端目录为 " + client }, m_seen);
            Assert.Contains("RootDir=" + client, Ini("MovieEditor.ini"));
            Assert.Contains("nClientPathNum=1", Ini("LauncherConfig.ini"));
            Assert.True(HelperFunction.IsConfigClientPathValid());
        }

        [Fact]
        public void AFolderCountsAsClientOnlyWithTheClientExecutable()
        {
            string empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(empty);

            // The stub client folder is valid. An empty folder is not valid until JX3ClientD.exe
            // exists in it, even as an empty file.
            Assert.True(HelperFunction.IsClientPathValid(ClientFolder()));
            Assert.False(HelperFunction.IsClientPathValid(empty));
            File.WriteAllText(Path.Combine(empty, "JX3ClientD.exe"), "");
            Assert.True(HelperFunction.IsClientPathValid(empty));
            Directory.Delete(empty, true);
        }

        [Fact]
        public void StartingWithoutAClientPathAsksForOneAndLaunchesNothing()
        {
            MainForm form = new MainForm();
            Answering(() => Click(form, "button_StartMovieEditor_Click"));

            // With no ini files the path check fails: a message box appears first, then the modal
            // path dialog.
            Assert.Equal(new[] { "游戏客户端目录设置不正,请重新设置", "ClientPathForm" }, m_seen);
            form.Dispose();
        }

        [Fact]
        public void StartingAProgramThatIsNotThereSaysSo()
        {
            // Writes a valid client path so both handlers get past the path check and reach the
            // check for their program.
            HelperFunction.ChangeConfigClientPath(ClientFolder());
            MainForm form = new MainForm();
            Answering(() => Click(form, "buttonMapEditor_Click"));
            Answering(() => Click(form, "button_StartMovieEditor64_Click"));

            // Both programs are looked for under Application.StartupPath, the 64-bit editor in
            // bin64.
            Assert.Equal(new[] {
                Path.Combine(Application.StartupPath, "MapEditor.exe") + " 不存在!!",
                Path.Combine(Application.StartupPath, "bin64", "MovieEditor.exe") + " 不存在!!" }, m_seen);
            form.Dispose();
        }
    }
}
