/*
 * Starts the launcher window with visual styles on and UI-thread exceptions shown as message
 * boxes.
 */
using System;
using System.Windows.Forms;

namespace MovieEditorLauncher
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            // Blocks until the form closes or Application.Exit runs.
            Application.Run(new MainForm());
        }
    }
}
