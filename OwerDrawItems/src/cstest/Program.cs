/*
 * Starts the Windows Forms app with an EditForm and shows a message box for unhandled UI-thread
 * exceptions.
 */
using System;
using System.Windows.Forms;

namespace cstest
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
            // Registered before Application.Run so that UI-thread exceptions show only their
            // message instead of the default error dialog.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            Application.Run(new EditForm());
        }
    }
}
