using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MovieEditorLauncher
{
    /// <summary>
    /// Client folder checks and the launcher's settings in MovieEditor.ini beside the exe
    /// (same rules as MovieEditor2005 WorkingPathForm).
    /// </summary>
    public static class HelperFunction
    {
        static string ConfigPath
        {
            get { return Application.StartupPath + @"\MovieEditor.ini"; }
        }

        /// <summary>
        /// Valid when [General] RootDir of MovieEditor.ini holds the game client executable.
        /// </summary>
        public static bool IsConfigClientPathValid()
        {
            int nMaxStrSize = 260;
            StringBuilder RetStr = new StringBuilder(nMaxStrSize);
            FileHelper.ReadIniFile("General", "RootDir", "", RetStr, nMaxStrSize, ConfigPath);
            return IsClientPathValid(RetStr.ToString());
        }

        /// <summary>
        /// A client folder holds JX3Client.exe or the debug JX3ClientD.exe.
        /// </summary>
        public static bool IsClientPathValid(string strClientFolder)
        {
            string strFolder = strClientFolder.Trim();
            return File.Exists(strFolder + "\\JX3Client.exe") || File.Exists(strFolder + "\\JX3ClientD.exe");
        }

        public static void ChangeConfigClientPath(string strClientPath)
        {
            FileHelper.WriteIniFile("General", "RootDir", strClientPath, ConfigPath);
        }

        /// <summary>
        /// COM registration of the engine proxy is Windows-only and its one caller
        /// (MainForm.RegisterDLL) is never called; nothing is registered here.
        /// </summary>
        public static bool Register(string strDllPath)
        {
            return false;
        }
    }
}
