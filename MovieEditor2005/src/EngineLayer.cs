/*
 * Holds static managed wrappers for the native engine, base library, editor, sound, environment
 * and terrain modules, and starts and stops them in a fixed order. Init first sets up the base
 * library's paths, log, memory and pak, then the 3D engine with EditorLayer's directories and
 * window handle. It then starts each remaining module in its own try, so one failure only shows a
 * message. Per-module flags record which modules started, and Uninit shuts down those. FrameMove
 * and Render are the per-frame calls that EditorLayer drives.
 */
using System;
using System.Runtime;
using System.IO;
using System.Windows.Forms;

using KMovieEngineInteroperation;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    //----------------------------------------------------------
    // 类名称：EngineLayer
    //----------------------------------------------------------
    class EngineLayer
    {
        /// <summary>
        /// Log option passed to InitLog to direct logging to a file.
        /// </summary>
        public static  int       KGLOG_OPTION_FILE = 1;
        public static  KGEngineCLR atlEngine          = null;
        public static  KGBaseCLR atlBaselib          = null;

        public static  KGMovieEditorCLR atlEditor     = null;
        public static  IXMERENSoundCLR atlSound        = null;
        public static  KGEnvironmentCLR atlEnvironment = null;
        public static KGTerrainEditorCLR atlTerrain = null;

        /// <summary>
        /// Each flag is set only after its init call returns without throwing; Uninit checks them
        /// to skip modules that never started.
        /// </summary>
        static bool m_bInitDumper     = false;
        static bool m_bInitSound      = false;
        static bool m_bInitEnvironment = false;
        static bool m_bInitAtlEditor  = false;
        static bool m_bInitAtlTerrain = false;
        public static  void Init()
        {
             // 初始化Engine
            atlEngine      = new KGEngineCLR();
            atlBaselib     = new KGBaseCLR();
            // 纹理浏览器（ResourceControls.TextureBrowser）经 CyneDor 的 Baselib 从 pak 取贴图
            CyneDor.EngineLayer.Baselib = new EngineInterop.KGBaseCLR();
            atlEditor      = new KGMovieEditorCLR();
            atlSound       = new IXMERENSoundCLR();
            atlEnvironment = new KGEnvironmentCLR();
            atlTerrain     = new KGTerrainEditorCLR();

			// Must come before Init3DEngine, because the root path, log, memory and pak are
			// configured here.
			InitBaseLib();
            // Passed by ref to Init3DEngine, and the later editor and sound init read whatever
            // value it leaves.
            int is_fullscreen = 1;
            atlEngine.Init3DEngine(EditorLayer.EngineDir, EditorLayer.WorkingDir, EditorLayer.MainFrmHwnd, ref is_fullscreen);
            
            try
            {
                atlEditor.Init(EditorLayer.StartupPath, is_fullscreen);
                m_bInitAtlEditor = true;
            }
            catch(System.Exception ex)
            {
                string strError = "atlEditor初始化失败！\n" + ex.Message;
                MessageBox.Show(strError);
            }


            try
            {
                if (is_fullscreen == 0)//is_fullscreen == 0 means full screen is false
                {
                    atlSound.Init(System.Windows.Forms.Application.StartupPath, EditorLayer.MainFrmHwnd);
                }
                
                // This flag is set whether or not atlSound.Init ran, so Uninit calls
                // atlSound.UnInit in both cases.
                m_bInitSound = true;

            }
            catch (System.Exception ex)
            {

                string strError = "IXMERENSoundCLR初始化失败！\n" + ex.Message;
                MessageBox.Show(strError);
            }
            try
            {
                atlEnvironment.Init();
                m_bInitEnvironment = true;
            }
            catch (System.Exception ex)
            {

                string strError = "atlEnvironment初始化失败！\n" + ex.Message;
                MessageBox.Show(strError);
            }
            try
            {
                atlTerrain.Init();
                m_bInitAtlTerrain = true;

            }
            catch (System.Exception ex)
            {

                string strError = "atlTerrain初始化失败！\n" + ex.Message;
                MessageBox.Show(strError);
            }
        }

        static void InitBaseLib()
        {
            atlEngine.SetRootPath(EditorLayer.WorkingDir);
            
            // Log folder under StartupPath, created if absent before InitLog receives it.
            string logPath = EditorLayer.StartupPath + "\\logs\\";
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }

            atlBaselib.InitPath(EditorLayer.WorkingDir);
            atlBaselib.InitLog("MovieEditor", 65536, KGLOG_OPTION_FILE, logPath);
            atlBaselib.InitMemory("MovieEditor.memory");
            atlBaselib.InitPak(false);
            try
            {
                // A dumper failure is shown, but base setup continues to the test log write.
                if (EditorLayer.m_bOpenDumper)
                {
                    atlBaselib.InitDumper();
                    m_bInitDumper = true;
                }
            }
            catch (System.Exception ex)
            {
                string strError = "Dumper初始化失败！\n" + ex.Message;
                MessageBox.Show(strError);
            }
           atlBaselib.WriteLog("test c# log");
        }

        public static  void Uninit()
        {            
            // Runs in roughly the reverse of Init's order: optional modules first, then the 3D
            // engine, then the dumper and memory; any exception silently ends the sequence and
            // skips the remaining steps.
            try
            {
                if (m_bInitAtlTerrain)
                {
                    atlTerrain.UnInit();
                }

                if (m_bInitEnvironment)
                {
                    atlEnvironment.UnInit();
                }

                if (m_bInitAtlEditor == true)
                {
                    atlEditor.UnInit();
                }

                if (m_bInitSound == true)
                {
                    atlSound.UnInit();
                }

                // Called without a flag check, since Init records no success flag for
                // Init3DEngine.
                atlEngine.UnInit3DEngine();

                if (m_bInitDumper)
                {
                    atlBaselib.UnInitDumper();
                }
                atlBaselib.UnInitMemory();
            }
            catch
            {

            }
        }

        public static  void NewScene(int nSceneType, out Int64 nHandle)
        {         
            // The engine's new scene handle is returned through the out parameter.
            Int64 result = atlEngine.NewScene(nSceneType);
            nHandle = result;            
        }

        public static  void FrameMove()
        {
            // Advances sound and then the engine for one frame; only the first exception shows a
            // box, and later ones are swallowed once s_bShowMessage is false.
            try
            {
                atlSound.FrameMove();
                atlEngine.FrameMove();
                
            }
            catch (System.Exception ex)
            {
                if (s_bShowMessage)
                {
                    s_bShowMessage = false;
                    string strError = "异常处理跳出！！Engine.FrameMove()\n" + ex;
                    MessageBox.Show(strError);
                }
            }
        }

        public static  void Render()
        {
            // Unlike FrameMove, every render exception shows a message box.
            try
            {
                atlEngine.Render();
            }
            catch (System.Exception ex)
            {
                string strError = "异常处理跳出！！atlEngine.Render()\n" + ex;
                MessageBox.Show(strError);
            }
        }

        /// <summary>
        /// One-shot guard for FrameMove's error box; nothing shown here sets it back to true.
        /// </summary>
        static bool s_bShowMessage = true;
    }
}
