using System;

namespace AppFramework
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            KApp app = new KApp();
            if (app.Init())
                app.Run();
            app.UnInit();
        }
    }
}
