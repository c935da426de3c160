/*
 * Wraps the engine interop in static state: one KGEngineCLR for the 3D engine and one KGBaseCLR
 * for logging, memory, paths, packs and the dumper. Init must run after EditorLayer has set its
 * directories, because both objects are given EditorLayer.WorkingDir and EngineDir. FrameMove and
 * Render are called every frame and each reports only its first exception, so a repeating error
 * does not flood the user with message boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EngineInterop;
using ResourcePack ;

namespace CyneDor
{
    /// <summary>
    /// 日志选项
    /// </summary>
    enum KGLOG_OPTIONS
    {
        /// <summary>
        /// Values are powers of two so they can be combined as bit flags.
        /// </summary>
        KGLOG_OPTION_FILE = 1,
        KGLOG_OPTION_CONSOLE = 2,
        KGLOG_OPTION_STDERR = 4,
    }

    public class EngineLayer
    {
        /// <summary>
        /// Integer form of the file log flag, passed straight to InitLog.
        /// </summary>
        public static int KGLOG_OPTION_FILE = 1;
        /// <summary>
        /// 3D引擎全局对象
        /// </summary>
        public static KGEngineCLR EngineCLR = null;
        public static KGBaseCLR Baselib = null;


        /// <summary>
        /// Set only after InitDumper returns, so Uninit tears down the dumper only when it was
        /// really started.
        /// </summary>
        private static bool m_bInitDumper = false;
        
        /// <summary>
        /// 初始化引擎
        /// </summary>
        public static void Init( long nMainFrmHwnd, bool bInitDumper )
        {
            EngineCLR= new KGEngineCLR();

            // The base library is set up before the 3D engine starts, so the root path, log,
            // memory and paths are ready when Init3DEngine runs.
            InitBaseLib(EngineCLR, bInitDumper);

            try
            {
                // A failure here is shown to the user but not rethrown, so Init still returns
                // normally and EditorLayer sees success.
                EngineCLR.Init3DEngine( EditorLayer.EngineDir, EditorLayer.WorkingDir, nMainFrmHwnd);

            }
            catch (Exception e)
            {
                String msg = "Init3DEngine 初始化失败！/n" + e.Message;
                MessageBox.Show(msg);
            }
        }
        
        /// <summary>
        /// 初始化BaseLib
        /// </summary>
        /// <param name="engine"></param>
        private static void InitBaseLib(KGEngineCLR engine, bool bInitDumper)
        {
            Baselib = new KGBaseCLR();

            // 初始化日志
            string logDir = System.Windows.Forms.Application.StartupPath + "\\logs\\";
            // The log folder is created on demand under the startup folder.
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }

            engine.SetRootPath(EditorLayer.WorkingDir);
            Baselib.InitLog("MapEditor", 65536, KGLOG_OPTION_FILE, logDir);


            // 内存管理
            Baselib.InitMemory("MapEditor.memory");

            // 设置路径
            Baselib.InitPath(EditorLayer.WorkingDir);

            // 打开资源包
            Baselib.InitPak(false);

            try
            {
                // 初始化Dumper
                if (bInitDumper)
                {
                    Baselib.InitDumper();
                    m_bInitDumper = true;
                }

            }
            catch (Exception e)
            {
                String msg = "Dumper初始化失败！/n" + e.Message;
                MessageBox.Show(msg);
            }
        }
       
        /// <summary>
        /// 销毁函数
        /// </summary>
        public static void Uninit()
        {
            try
            {
                // Teardown order is engine, then dumper, then memory; any exception is swallowed
                // and also skips the steps after the one that threw.
                EngineCLR.UnInit3DEngine();
                
                // 销毁Dump
                if (m_bInitDumper)
                {
                    Baselib.UnInitDumper();
                }

                // 销毁内存
                Baselib.UnInitMemory();
            }
            catch
            {
            }
        }

        private static bool s_bShowMessage1 = true;
        private static bool s_bShowMessage2 = true;

        public static void FrameMove()
        {
            try
            {
                EngineCLR.FrameMove();
            }
            catch (Exception e)
            {
                // The flag is cleared before the box is shown, so every later FrameMove exception
                // is ignored for the rest of the run; Render keeps its own flag.
                if (s_bShowMessage1)
                {
                    s_bShowMessage1 = false;
                    String msg = "异常处理跳出！！Engine.FrameMove()/n" + e;
                    MessageBox.Show(msg);
                }
            }
        }
        public static void Render()
        {
            try
            {
                EngineCLR.Render();

            }
            catch (Exception e)
            {
                if (s_bShowMessage2)
                {
                    s_bShowMessage2 = false;
                    String msg = "异常处理跳出！！atlEngine.Render()/n" + e;
                    MessageBox.Show(msg);
                }
            }
        }
    }
}
