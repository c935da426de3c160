/*
 * Hosts a WinForms application that loads plugin DLLs and manages their lifetime. Init creates the
 * event manager and main window, gives the event manager to KDataLayer.Instance, starts
 * EditorLayer with the window handle, then loads plugins. Each plugin gets this object through
 * SetUp and is kept in a map keyed by name. Run enters the message loop on the window that Init
 * created, so Init must come first. UnInit releases the stored plugins before calling
 * EditorLayer.Uninit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using CyneDor;
using DevComponents.DotNetBar.Controls;

namespace AppFramework
{
    public class KApp : IKApp
    {
        /// <summary>
        /// Keys are DLL file names without their extension; a key is added only after that plugin's
        /// SetUp returns true.
        /// </summary>
        protected Dictionary<string, IPlugin> m_mapPlugin = new Dictionary<string, IPlugin>();
        protected MainWindow m_MainWindow;
        protected KEventManager m_eventManager;

        public bool Init()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            m_eventManager = new KEventManager();
            m_MainWindow = new MainWindow();
            KDataLayer.Instance.EvenManager = m_eventManager;
            // The window handle is needed here, so the window is created first; if this fails, no
            // plugins load and the timer is never enabled.
            if (!EditorLayer.Init(m_MainWindow.Handle))
                return false;
            LoadPlugin();

            m_MainWindow.CheckToolVisable();
            m_MainWindow.EnableTimer(true);

            return true;
        }

        /// <summary>
        /// LoadPlugin skips names already in the map, so a reload only adds new DLLs or ones that
        /// failed before.
        /// </summary>
        public bool ReloadPlugin()
        {
            return LoadPlugin();
        }
       
        protected bool LoadPlugin()
        {
            string strPath = Application.StartupPath + "\\Plugins\\";

            DirectoryInfo dir = new DirectoryInfo(strPath);
            if (!dir.Exists)
            {
                string strMessage = " 目录不存在：" + strPath;
                MessageBox.Show(strMessage);
                return false;
            }

            FileInfo []files = dir.GetFiles("*.dll");
            foreach (FileInfo file in files )
            {
                Assembly myAssembly =  null;
                try
                {
                    // The name also selects the type, for example "Foo.dll" gives "Foo" and looks
                    // up "Foo.KPlugin".
                    string strName = file.Name.Replace(file.Extension, "");
                    if (m_mapPlugin.ContainsKey(strName)) continue;
                    myAssembly = Assembly.LoadFrom(file.FullName);
                    if (null == myAssembly) continue;
                    Type type = myAssembly.GetType(strName + ".KPlugin");
                    if (null == type)
                        continue;

                    Object obj = System.Activator.CreateInstance(type);
                    if (obj is IPlugin)
                    {
                        IPlugin iface = obj as IPlugin;
                        bool result = iface.SetUp(this);
                        if (result)
                            m_mapPlugin.Add(strName, iface);
                        else
                        {
                            string strMessage = "plug-in " + file.Name + "SetUp Failed";
                            MessageBox.Show(strMessage);
                        }
                    }
                }
                catch
                {
                    // Any failure while loading, looking up the type, constructing it or running
                    // SetUp reports that file, and the loop moves on to the next one.
                    string strMessage = "plug-in " + file.Name + "SetUp Failed";
                    MessageBox.Show(strMessage);
                } 
            }
            // Returns true even when no plugin loads; it returns false only when the Plugins
            // folder is missing.
            return true;
        }

        protected void UnLoadPlugin()
        {
            foreach (var pPlugin in m_mapPlugin.Values)
            {
                pPlugin.Release();
            }
            // Clearing the map lets a later LoadPlugin load the same names again.
            m_mapPlugin.Clear();
        }

        public bool UnInit()
        {
            UnLoadPlugin();
            EditorLayer.Uninit();
            return true;
        }

        public bool Run()
        {
            Application.Run(m_MainWindow);
            return true;
        }

        public MainWindow GetMainWindow()
        {
            return m_MainWindow;
        }

        public KEventManager GetEventManager()
        {
            return m_eventManager;
        }
    }
}
