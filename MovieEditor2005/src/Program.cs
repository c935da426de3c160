/*
 * Sets up WinForms and shows UI-thread exceptions in a message box, then runs EditorLayer only
 * when Init returns true.
 */
using System;
using System.Windows.Forms;

namespace MovieEditor2005
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。启动器传入参数 NOTLAUCNER，程序不读取它。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);

            if (EditorLayer.Init())
            {
                EditorLayer.Run();
            }
            // Uninit runs even when Init fails.
            EditorLayer.Uninit();
        }
    }
}
