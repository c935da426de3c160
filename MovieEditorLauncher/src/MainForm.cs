/*
 * Launches one of three editor executables found under the launcher's startup folder. Each launch
 * button first calls HelperFunction.IsConfigClientPathValid. If that check fails, the handler
 * opens the client-path dialog instead of launching. Otherwise it builds a ProcessStartInfo with
 * the argument "NOTLAUCNER" and adds the "runas" verb when the admin checkbox is ticked. It then
 * starts the executable if the file exists and closes the launcher whether or not the start
 * worked. The three launch handlers differ only in the executable path.
 */
using System;
using System.Windows.Forms;
using System.IO;
using MapEditor;
using System.Diagnostics;

namespace MovieEditorLauncher
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Registers the proxy DLL that sits next to the launcher executable, passing its full path
        /// to HelperFunction.Register.
        /// </summary>
        void RegisterDLL()
        {
            //这里我们选择当前路径注册
            string ProxyPath = Application.StartupPath + "/ATLKGEngineProxyMovie.dll";
            HelperFunction.Register( ProxyPath );
        }
        
        private void button_StartMovieEditor_Click(object sender, EventArgs e)
        {

            bool bret = HelperFunction.IsConfigClientPathValid();
            // On an invalid client path the handler returns before building the process, so the
            // launcher stays open and the user can set the path and press the button again.
            if(bret==false)
            {
                MessageBox.Show("游戏客户端目录设置不正,请重新设置");
                button_SetClientPath_Click(sender, e);
                return;
            }

			ProcessStartInfo process = new ProcessStartInfo();
			process.FileName = Path.Combine(Application.StartupPath, "MovieEditor.exe");
			process.Arguments = "NOTLAUCNER";
            if (checkBox_Admin.Checked)
            {
                // The "runas" verb asks Windows to start the editor elevated; if the user declines
                // the elevation prompt, Process.Start throws a Win32Exception, which the catch
                // below reports.
                process.Verb = "runas";
            }
			if(File.Exists(process.FileName))
			{
				try
				{
					Process.Start( process );
				}
				catch (System.ComponentModel.Win32Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			} 
			else
            {
                string error = process.FileName + " 不存在!!";
                MessageBox.Show(error);
            }
			// Exit runs after a successful start, a caught start error or a missing file alike, so
			// any message box is dismissed before the launcher closes.
			Application.Exit();
        }

		private void button_SetClientPath_Click(object sender, EventArgs e)
		{
			ClientPathForm frm = new ClientPathForm();
			// ShowDialog blocks until the path form closes, with this form as its owner, so a
			// launch handler that calls this returns only after the dialog is closed.
			frm.ShowDialog(this);
		}

        private void button_StartUpdate_Click(object sender, EventArgs e)
        {
            Process.Start("https://help.example/index.html");
        }

        private void buttonMapEditor_Click(object sender, EventArgs e)
        {
            bool bret = HelperFunction.IsConfigClientPathValid();
            if (bret == false)
            {
                MessageBox.Show("游戏客户端目录设置不正,请重新设置");
                button_SetClientPath_Click(sender, e);
                return;
            }

            ProcessStartInfo process = new ProcessStartInfo();
            process.FileName = Path.Combine(Application.StartupPath, "MapEditor.exe");
            process.Arguments = "NOTLAUCNER";
            if (checkBox_Admin.Checked)
            {
                process.Verb = "runas";
            }
            if (File.Exists(process.FileName))
            {
                try
                {
                    Process.Start(process);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                string error = process.FileName + " 不存在!!";
                MessageBox.Show(error);
            }
            Application.Exit();
        }

        private void button_StartMovieEditor64_Click(object sender, EventArgs e)
        {

            bool bret = HelperFunction.IsConfigClientPathValid();
            if (bret == false)
            {
                MessageBox.Show("游戏客户端目录设置不正,请重新设置");
                button_SetClientPath_Click(sender, e);
                return;
            }

            ProcessStartInfo process = new ProcessStartInfo();
            // The executable is looked up in the bin64 subfolder of the startup path; with a
            // startup path of C:\Tools this gives C:\Tools\bin64\MovieEditor.exe.
            process.FileName = Path.Combine(Application.StartupPath, "bin64", "MovieEditor.exe");
            process.Arguments = "NOTLAUCNER";
            if (checkBox_Admin.Checked)
            {
                process.Verb = "runas";
            }
            if (File.Exists(process.FileName))
            {
                try
                {
                    Process.Start(process);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                string error = process.FileName + " 不存在!!";
                MessageBox.Show(error);
            }
            Application.Exit();
        }
    }
}
