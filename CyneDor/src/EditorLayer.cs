/*
 * Sets up the editor at startup and drives it each frame. Init runs three steps in order and stops
 * at the first failure: directories from the ini file beside the executable, the resource pack,
 * then the engine. The engine step reads the EngineDir, WorkingDir and m_bOpenDumper values that
 * the first step stores. FrameMove advances the engine, renders, then drains the command queue.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EngineInterop;
using ResourcePack ;

namespace CyneDor
{
    /// <summary>
    /// 编辑器的核心层 
    /// </summary>
    public class EditorLayer
    {
        private const int MAX_PATH = 260;
        // 配置文件
        private const string configFile = "MovieEditor.ini";

        // 引擎目录 
        private static string m_EngineDir = string.Empty;
        // 工作目录
        private static string m_WorkingDir = string.Empty;
        // 源文件目录
        private static string m_SourcesDir = string.Empty;

        public static string m_StartupPath = string.Empty;

        private static string m_RootDir = string.Empty;

        public static bool m_bOpenDumper = true;

        public static string EngineDir
        {
            get { return m_EngineDir; }
        }

        public static string WorkingDir
        {
            get { return m_WorkingDir; }
        }

        public static string SourcesDir
        {
            get { return m_SourcesDir; }
        }

        public static string RootDir
        {
            get { return m_RootDir; }
        }
        
        /// <summary>
        /// 初始化目录
        /// </summary>
        /// <returns></returns>
        private static bool InitDir()
        {
            // The ini file must sit beside the executable; without it the user is told and startup
            // stops.
            string iniFile = Application.StartupPath + "/" + configFile;

            m_StartupPath = Application.StartupPath;

            FileInfo fi = new FileInfo(iniFile);
            if (!fi.Exists)
            {
                MessageBox.Show(string.Format("配置文件 {0} 不存在。\r\n程序即将退出。", configFile));
                return false;
            }
            // 读工作目录
            StringBuilder rootPath = new StringBuilder(MAX_PATH);

            FileHelper.ReadIniFile("General", "RootDir", "", rootPath, MAX_PATH, iniFile);


            // RootDir is taken relative to the startup folder and normalised by GetFullPath, so
            // ..\data under a startup folder app\bin resolves to app\data. Path.Combine keeps an
            // absolute RootDir as written, and an empty one makes the working directory the
            // startup folder itself.
            string tmp = Path.Combine(Application.StartupPath, rootPath.ToString().Trim());
            m_WorkingDir = Path.GetFullPath(tmp);
            

            string ixmerenEngine = Path.Combine(Application.StartupPath, "IXMERENEngine.dll");
            // /wokingdir/ixmerenEngine.dll
            string dllPath = Path.Combine(WorkingDir, "IXMERENEngine.dll");

            // The engine directory is the startup folder when the DLL is there, otherwise the
            // working directory when it is there; with neither, startup stops.
            if (File.Exists(ixmerenEngine))
            {
                m_EngineDir = Application.StartupPath;
            }
            else
                if (File.Exists(dllPath))
                {
                    m_EngineDir = WorkingDir;
                }
                else
                {
                    MessageBox.Show(string.Format("{0}引擎目录不正确。请重新设定{1}\r\n程序即将退出。", dllPath, configFile));
                    return false;
                }
            m_RootDir = m_WorkingDir;

            // The source folder is fixed under the startup folder with a trailing separator and is
            // not read from the ini.
            m_SourcesDir = Application.StartupPath + @"\source\";

            // 是否打开Dumper
            FileHelper.ReadIniFile("General", "OpenDump", "1", rootPath, MAX_PATH, iniFile);
            // The same buffer is reused for OpenDump, which defaults to 1: any nonzero integer
            // turns the dumper on, 0 turns it off, and a non-numeric value makes int.Parse throw
            // out of InitDir.
            m_bOpenDumper = int.Parse(rootPath.ToString().Trim()) != 0;

            return true;
        }

        private static bool InitResource()
        {
            try
            {
                String resourcePackDir = Application.StartupPath + "\\ResourcePack";
                // The pack is loaded from the ResourcePack folder beside the executable; any
                // exception from loading or from the child-type pass is shown and turned into a
                // false result.
                ResourceHelper.Instance.LoadFromFile(resourcePackDir);
                ResourceHelper.Instance.RootResourcePack.DeterMinePackHasWhichChildType();

            }
            catch (Exception e )
            {
                MessageBox.Show("ResourceHelper.Instance 出错" + e.Message);
                return false;
            }
            return true;
            
        }
        /// <summary>
        /// 初始化3D引擎
        /// </summary>
        /// <param name="nHandle"></param>
        /// <returns></returns>
        private static bool InitEngine(IntPtr nHandle)
        {
            try
            {
                // The window handle is widened to long for the interop call. Exceptions from
                // Init3DEngine are already caught inside EngineLayer.Init, so this catch only sees
                // failures from the rest of that method.
                EngineLayer.Init( (long)nHandle, m_bOpenDumper);
            }
            catch (Exception e)
            {
                String msg = "EditorLayer::InitEngine :" + e.Message;
                MessageBox.Show(msg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="nHandle"></param>
        /// <returns></returns>
        public static bool Init(IntPtr nHandle)
        {
            if (!InitDir())
            {
                return false;
            }
            if (!InitResource())
            {
                return false;
            }
            if (!InitEngine(nHandle))
            {
                return false;
            }


            return true;
        }

       

        /// <summary>
        /// 销毁函数
        /// </summary>
        public static void Uninit()
        {
            // Only the engine is shut down here; the directory values set by Init stay in place.
            EngineLayer.Uninit();
        }

        public static void FrameMove()
        {
            EngineLayer.FrameMove();
            EngineLayer.Render();
            // Commands run after Render, so what they change shows from the next frame on.
            KCommandManager.Instance.ProcessCommands();

        }
    }

}
