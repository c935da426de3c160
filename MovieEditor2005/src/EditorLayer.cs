/*
 * Reads the editor's INI in the startup folder to find the working, engine, root and source
 * directories, plus the frame rate and dump settings. It then loads the resource packs and editor
 * tables, creates the main window, starts the engine layer and plot data, and launches a
 * background version check. Init must run before Run. It returns false when the INI or engine DLL
 * is missing or a later setup step throws. Frames are driven either by DoWork's loop, which runs
 * until Uninit clears bloop, or by Application_Idle. Both share m_lastTime so that Render runs
 * only after more than 10 ms have passed.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ResourcePack;
namespace MovieEditor2005
{
    //----------------------------------------------------------
    // 类名称：EditorLayer
    //----------------------------------------------------------
    class EditorLayer
    {
        /// <summary>
        /// Capacity given to the shared StringBuilder and to each ReadIniFile call in Init.
        /// </summary>
        private const int MAX_PATH = 260;
        private const string configFile = "MovieEditor.ini";

        #region public fields

        public static Form     CurFocusFrm = null;   // 当前激活的窗口

        /// <summary>
        /// Loop condition for DoWork; Uninit sets it false so the loop exits after finishing its
        /// current pass.
        /// </summary>
        static bool           bloop    = true;
        public static MainForm MainFrm  = null;

        #endregion

        #region private fields

        private static string m_EngineDir     = string.Empty;   // 引擎路径
        private static string m_WorkingDir    = string.Empty;   // 工作路径
        private static string m_SourcesDir    = string.Empty;   // 资源路径
        /// <summary>
        /// Removes every "\\bin64" occurrence from the startup folder, so an editor launched from
        /// Editor\bin64 sees Editor as StartupPath, where the INI, source and ResourcePack paths
        /// are built.
        /// </summary>
        public static string m_StartupPath = Application.StartupPath.Replace("\\bin64", "");
        /// <summary>
        /// Set in Init once MainForm exists; EngineLayer passes it to the 3D engine and sound
        /// initialisation.
        /// </summary>
        public static Int64 MainFrmHwnd = 0;
        private static string m_RootDir       = string.Empty;
        /// <summary>
        /// Stays at 30 unless General/FrameRate in the INI overrides it during Init.
        /// </summary>
        public static  float m_fFrameRateInConfig = 30.0f;
        /// <summary>
        /// Set from General/OpenDump, where any nonzero integer is true; EngineLayer.InitBaseLib
        /// starts the dumper only when this is true.
        /// </summary>
        public static  bool  m_bOpenDumper = true;

        #endregion

        #region property methods

        /// <summary>
        /// 引擎目录
        /// </summary>
        public static string EngineDir
        {
            get { return m_EngineDir; }
        }
        /// <summary>
        /// 工作目录
        /// </summary>
        public static string WorkingDir
        {
            get { return m_WorkingDir; }
        }

        /// <summary>
        /// 资源目录
        /// </summary>
        public static string SourcesDir
        {
            get { return m_SourcesDir; }
        }

        public static string RootDir
        {
            get { return m_RootDir; }
        }

        /// <summary>
        /// 运行目录
        /// </summary>
        public static string StartupPath
        {
            get { return m_StartupPath; }
        }

        #endregion

        #region method

        public static  bool Init()
        {
            // 1. 获取工作目
            string strEngine = "IXMERENEngineX64.dll";
            string strIniPath = StartupPath + "\\MovieEditor.ini";
            FileInfo fi1 = new FileInfo(strIniPath);
            if (!fi1.Exists)
            {
                MessageBox.Show("配置文件 MovieEditor.ini 不存在。\r\n程序即将退出。");
                return false;
            }

            StringBuilder s = new StringBuilder(MAX_PATH);
            // RootDir is taken relative to StartupPath and then resolved with GetFullPath, so
            // "..\\client" under Editor gives its sibling folder; an absolute RootDir replaces
            // StartupPath, and an empty one leaves StartupPath itself.
            FileHelper.ReadIniFile("General", "RootDir", "", s, MAX_PATH, strIniPath);
            string temp = Path.Combine(StartupPath, s.ToString().Trim());
            m_WorkingDir = Path.GetFullPath(temp);

            string clientExePath = Path.Combine(m_WorkingDir, "JX3Client.exe");
            FileInfo fi5 = new FileInfo(clientExePath);
            // When the client executable is missing, the folder picked in the dialog becomes the
            // working dir without being checked again.
            if (!fi5.Exists)
            {
                MessageBox.Show( "(" + clientExePath + ")不存在。请重新设定MovieEditor.ini\r");

                WorkingPathForm wpFrm = new WorkingPathForm();
                wpFrm.ShowDialog();
                m_WorkingDir = wpFrm.WorkingPath;
            }

            // 2. 获取引擎目录
            string str1 = Path.Combine(System.Windows.Forms.Application.StartupPath, strEngine);
            string str2 = Path.Combine(WorkingDir, strEngine);

            // The engine DLL is looked for first in the unmodified application folder, which may
            // still end in bin64, and then in the working dir; the first match becomes EngineDir.
            if (File.Exists(str1))
            {
                m_EngineDir = System.Windows.Forms.Application.StartupPath;
            }
            else if (File.Exists(str2))
            {
                m_EngineDir = WorkingDir;
            }
            else
            {
                MessageBox.Show(str2 + "引擎目录不正确。请重新设定MovieEditor.ini\r\n程序即将退出。");
                return false;
            }


            // Comes after the dialog step, so it uses the final working dir.
            Helper.SetShaderDirectoryToConfig(m_WorkingDir, StartupPath);
            m_RootDir = m_WorkingDir;
            m_SourcesDir = StartupPath + "\\source\\";

            // The same builder is refilled for each key; invariant culture lets "29.97" parse on
            // any locale, and a non-numeric value throws straight out of Init because this read
            // sits outside any try.
            FileHelper.ReadIniFile("General", "FrameRate", "30.0", s, MAX_PATH, strIniPath);
            m_fFrameRateInConfig = float.Parse(s.ToString().Trim(), System.Globalization.CultureInfo.InvariantCulture);

            FileHelper.ReadIniFile("General", "OpenDump", "1", s, MAX_PATH, strIniPath);
            m_bOpenDumper = (int.Parse(s.ToString().Trim()) != 0);


            string resourcePackPath = StartupPath + "\\ResourcePack";

            // Resource pack errors are shown but do not stop startup.
            try
            {
                ResourceHelper.Instance.LoadFromFile(resourcePackPath);
                ResourceHelper.Instance.RootResourcePack.DeterMinePackHasWhichChildType();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ResourceHelper.Instance 出错" + ex.Message);
            }

            // From here on, any exception makes Init return false.
            try
            {
                EditorConfig.Instance.LoadBoneNameMap();
                EditorConfig.Instance.LoadPlayerAnimationTable();
                EditorConfig.Instance.LoadFaceAnimationTable();
                EditorConfig.Instance.LoadConfig();

                // 3. 创建窗口
                MainFrm        = new MainForm();
                // Reading Handle forces the window handle to be created, so EngineLayer.Init has a
                // real window to hand to the engine.
                MainFrmHwnd    = MainFrm.Handle.ToInt64();

                EngineLayer.Init();

                MovieEditor2005.DataLayer.PlotDataManager.Instance.Init();
                // The configured rate goes both to the managed plot data and to the engine-side
                // plot property.
                MovieEditor2005.DataLayer.PlotDataManager.Instance.PlotData.FrameRate = m_fFrameRateInConfig;
                CommandHelper.SetPlotProperty(EnumPropertyType.EPT_Plot_FrameRate, m_fFrameRateInConfig);
                KSubTitleContentPool.Instance.SyncFromEngine();
                // Restarts the throttle clock so the first Render waits a fresh interval.
                m_lastTime = DateTime.Now.Ticks;
                MainFrm.EnableTimer(true);

                // Marked as a background thread so it does not keep the process alive once the
                // main window closes.
                versionDetectorThread = new System.Threading.Thread(VersionDetector.Run);
                versionDetectorThread.IsBackground = true;
                versionDetectorThread.Start();
            }
            catch (System.Exception ex)
            {
                string temp2 = "EditorLayer::Init :" + ex.Message;
                MessageBox.Show(temp2);
                return false;
            }

            return true;
        }

        public static  void Uninit()
        {
            // Cleared before the engine is torn down.
            bloop = false;

            EngineLayer.Uninit();
        }
        
        public static  void Run()
        {
            // Blocks in the message loop until MainFrm closes.
            System.Windows.Forms.Application.Run(MainFrm);
        }

        private static  Int64 m_lastTime;
        private static System.Threading.Thread versionDetectorThread;

        public static  void DoWork()
        {
            // Waits 2 s, then calls FrameMove on every pass and calls Render only when more than
            // 10 ms have passed since the last render.
            Thread.Sleep(2000);

            m_lastTime = DateTime.Now.Ticks;
            while (bloop)
            {
                EngineLayer.FrameMove();
                Int64 curTime = DateTime.Now.Ticks;
                // Ticks are 100 ns, so dividing by 10000 gives milliseconds; for example, 120000
                // ticks is 12 ms, which triggers a render.
                Int64 fMilliSec = (curTime - m_lastTime) / 10000;
                if (fMilliSec > 10)
                {
                    m_lastTime = curTime;
                    EngineLayer.Render();
                }
            }
        }

        internal static void  Application_Idle(object sender, EventArgs e)
        {
            // Same throttle as DoWork, applied once per idle callback.
            EngineLayer.FrameMove();
            Int64 curTime = DateTime.Now.Ticks;
            Int64 fMilliSec = ((curTime - m_lastTime) / 10000);

            //如果一个Tick通过才发出许可
            if (fMilliSec > 10)
            {
                m_lastTime = curTime;
                EngineLayer.Render();
            }
        }
        #endregion
    }
}
