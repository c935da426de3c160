/*
 * Shared helpers for the plug-in tests. They compile plug-in source into a DLL with the CodeDOM C#
 * compiler, generate a KPlugin that counts its own SetUp and Release calls, delete the DLLs
 * afterwards, read the counts back, capture message boxes, and pump Windows messages until a
 * deadline. Counts travel through AppDomain data keyed "<name>.<call>", so a plug-in loaded into
 * the caller's AppDomain can report without a shared type; Count sees nothing written in another
 * domain. MessageBoxes and PumpUntil both work through the calling thread's message loop.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppFramework;
using CyneDor;
using Microsoft.CSharp;
using Xunit;

namespace MapEditorTests
{
    /// <summary>
    /// Plug-ins are other programs' code: the tests compile their own, and watch message boxes and frames.
    /// </summary>
    static class TestPlugins
    {
        // Plugins\<name>.dll with the given code inside "namespace <name>".
        public static string Build(string dir, string name, string code)
        {
            Directory.CreateDirectory(dir);
            CompilerParameters opts = new CompilerParameters();
            opts.OutputAssembly = Path.Combine(dir, name + ".dll");
            opts.ReferencedAssemblies.Add("System.dll");
            opts.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            // The assemblies defining IPlugin, KEventManager and KGEngineCLR are referenced by
            // their loaded locations, so plug-ins compile against the same builds the tests run
            // with.
            opts.ReferencedAssemblies.Add(typeof(IPlugin).Assembly.Location);
            opts.ReferencedAssemblies.Add(typeof(KEventManager).Assembly.Location);
            opts.ReferencedAssemblies.Add(typeof(EngineInterop.KGEngineCLR).Assembly.Location);
            // Every source gets these usings and is wrapped in a namespace named after the
            // plug-in, so each DLL's KPlugin has its own full name, such as FirstPlugin.KPlugin.
            string src = "using System; using System.IO; using AppFramework; using CyneDor;\nnamespace " + name + " {\n" + code + "\n}";
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(opts, src);
            // Any compile error fails the test with the error's text; warnings are let through.
            foreach (CompilerError e in result.Errors)
                Assert.True(e.IsWarning, e.ToString());
            return opts.OutputAssembly;
        }

        // A KPlugin whose SetUp runs setUp and counts its SetUp/Release calls in the AppDomain data.
        public static string Plugin(string name, string setUp)
        {
            // For name FirstPlugin, SetUp adds one to the AppDomain value "FirstPlugin.SetUp" (a
            // missing value counts as 0) before running setUp. Because the mark comes first, a
            // SetUp that throws or returns false is still counted.
            return "public class KPlugin : IPlugin {\n" +
                   "  public bool SetUp(IKApp app) { Mark(\"SetUp\"); " + setUp + " }\n" +
                   "  public void Release() { Mark(\"Release\"); }\n" +
                   "  static void Mark(string s) { string k = \"" + name + ".\" + s; object n = AppDomain.CurrentDomain.GetData(k);" +
                   " AppDomain.CurrentDomain.SetData(k, (n == null ? 0 : (int)n) + 1); }\n}";
        }

        // Removes the test's DLLs, and the Plugins folder when nothing else is in it.
        public static void Remove(List<string> dlls)
        {
            // The folder is taken from the first path, so all DLLs in the list are expected to
            // share it; an empty list deletes nothing.
            dlls.ForEach(File.Delete);
            // The folder is removed only when empty, so other files in it are left alone.
            if (dlls.Count > 0 && Directory.GetFileSystemEntries(Path.GetDirectoryName(dlls[0])).Length == 0)
                Directory.Delete(Path.GetDirectoryName(dlls[0]));
        }

        /// <summary>
        /// Returns how often the plug-in named name marked call, or 0 if it never did.
        /// </summary>
        public static int Count(string name, string call)
        {
            object n = AppDomain.CurrentDomain.GetData(name + "." + call);
            return n == null ? 0 : (int)n;
        }

        // Runs action; each message box it opens is closed and its text returned.
        public static List<string> MessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // MessageBox's form is found through its non-public nested type MessageBoxForm, and
            // its text through the private field msgbox_text. If the type is absent, GetNestedType
            // returns null and the next line throws.
            Type boxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            FieldInfo text = boxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer())
            {
                // Ticks every 50 ms. A modal box runs its own message loop on this thread, and
                // that loop is what lets the timer tick and close the box.
                closer.Interval = 50;
                closer.Tick += delegate
                {
                    // Open forms are copied first, because closing one changes
                    // Application.OpenForms during enumeration.
                    List<Form> forms = new List<Form>();
                    foreach (Form f in Application.OpenForms)
                        forms.Add(f);
                    foreach (Form f in forms)
                    {
                        if (f.GetType() != boxType)
                            continue;
                        texts.Add((string)text.GetValue(f));
                        f.Close();
                    }
                };
                closer.Start();
                // action runs synchronously, and the timer is disposed as soon as it returns, so
                // boxes opened later are not caught.
                action();
            }
            return texts;
        }

        /// <summary>
        /// Processes pending messages every 5 ms until done returns true or ms milliseconds pass.
        /// It never throws on timeout, so callers assert afterwards. done is checked before each
        /// round, so a condition that is already true returns at once.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
