/*
 * Creates the application, runs it only if Init returns true, and calls UnInit whether or not Init
 * succeeded.
 */
using System;
using System.Windows.Forms;

namespace AppFramework
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Unhandled UI-thread exceptions are shown as a message box.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            KApp app = new KApp();
            if (app.Init())
                app.Run();
            app.UnInit();
        }
    }
}
