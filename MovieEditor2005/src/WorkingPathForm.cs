/*
 * Lets the user pick which client installation the editor works against. The constructor gathers
 * candidate folders from registry install keys and then from LauncherConfig.ini. It merges them
 * through AddClientInfo, so paths that differ only in case appear once, and FillTree shows them.
 * Adding a folder requires that it contain one of two client executables. Applying the selected
 * entry writes it as RootDir in MovieEditor.ini, exposes it through WorkingPath and closes the
 * form. Closing by any route writes the whole candidate list back to LauncherConfig.ini, so added
 * folders persist.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MovieEditor2005
{
    public class WorkingPathForm : Form
    {
        /// <summary>
        /// Candidates in insertion order: registry paths first, then ini entries, then folders the
        /// user adds.
        /// </summary>
        List<string> m_ClientPathList = new List<string>();
        /// <summary>
        /// Stays empty unless Apply succeeds. A caller reads WorkingPath after the form closes to
        /// learn the choice.
        /// </summary>
        string m_strWorkingPath = "";

        private System.ComponentModel.IContainer components = null;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ButtonX buttonX_AddPath;
        private ButtonX buttonX_Apply;
        private FolderBrowserDialog folderBrowserDialog1;

        public string WorkingPath { get { return m_strWorkingPath; } }

        public WorkingPathForm()
        {
            InitializeComponent();
            InitData();
            FillTree();
        }

        /// <summary>
        /// Reads RootDir from MovieEditor.ini into a 260-character buffer. It returns true if the
        /// first executable name exists there, otherwise checks the second.
        /// </summary>
        private bool IsConfigClientPathValid()
        {
            int nMaxStrSize = 260;
            string FilePath = EditorLayer.StartupPath + @"\MovieEditor.ini";
            StringBuilder RetStr = new StringBuilder(nMaxStrSize);

            FileHelper.ReadIniFile("General", "RootDir", "", RetStr, nMaxStrSize, FilePath);

            string strTemp = RetStr.ToString().Trim() + "\\JX3Client.exe";
            FileInfo FileInfoResult = new FileInfo(strTemp);

            if (FileInfoResult.Exists)
            {
                return true;
            }

            strTemp = RetStr.ToString().Trim() + "\\JX3ClientD.exe";
            FileInfoResult = new FileInfo(strTemp);

            if (FileInfoResult.Exists)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the same two-executable test to a given folder, after trimming whitespace.
        /// </summary>
        private bool IsClientPathValid(string strClientFolder)
        {
            string strTemp = strClientFolder.ToString().Trim() + "\\JX3Client.exe";
            FileInfo FileInfoResult = new FileInfo(strTemp);

            if (FileInfoResult.Exists)
            {
                return true;
            }

            strTemp = strClientFolder.ToString().Trim() + "\\JX3ClientD.exe";
            FileInfoResult = new FileInfo(strTemp);

            if (FileInfoResult.Exists)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites RootDir, which is the value IsConfigClientPathValid reads back.
        /// </summary>
        private void ChangeConfigClientPath( string strClientPath )
        {
            string FilePath = EditorLayer.StartupPath + @"\MovieEditor.ini";
            FileHelper.WriteIniFile("General", "RootDir", strClientPath, FilePath);
        }

        private void InitData()
        {
            // Runs the registry search first, so those paths lead the list.
            SearchReg();
            LoadFromFile();
        }

        /// <summary>
        /// Reads installPath from the HKLM subkey and drops its last character, so "D:\Game\"
        /// becomes "D:\Game". Any exception is caught and adds nothing, whether from a missing key
        /// (OpenSubKey returns null), a missing value, or an empty value (Substring length -1).
        /// </summary>
        private void CheckPathIsExists(string strPath)
        {
            try
            {
                Microsoft.Win32.RegistryKey softwarekey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strPath);
                string strPath1 = softwarekey.GetValue("installPath").ToString();
                string strPath2 = strPath1.Substring(0, strPath1.Length - 1);

                AddClientInfo(strPath2); 
            }
            catch (System.Exception)
            {
            }
        }

        private void SearchReg()
        {
            // Checks both the native and the Wow6432Node registry views, two keys each, for at
            // most four paths.
            CheckPathIsExists("SOFTWARE\\Braririx\\JX3\\zhcn");
            CheckPathIsExists("SOFTWARE\\Braririx\\JX3\\zhcn_exp");

            CheckPathIsExists("SOFTWARE\\Wow6432Node\\Braririx\\JX3\\zhcn");
            CheckPathIsExists("SOFTWARE\\Wow6432Node\\Braririx\\JX3\\zhcn_exp");
        }

        private void AddClientInfo(string strPath)
        {
            // Uses a linear scan with a case-insensitive current-culture comparison, so a repeated
            // path is silently ignored.
            foreach (string scanname in m_ClientPathList)
            {
                if (scanname.Equals(strPath, StringComparison.CurrentCultureIgnoreCase))
                    return;
            }

            m_ClientPathList.Add(strPath);
        }

        private void FillTree()
        {
            // Clearing also removes the designer placeholder node1. Each node's Tag holds the path
            // that Apply reads.
            advTree1.Nodes.Clear();

            foreach (string scanname in m_ClientPathList)
            {
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.Name = scanname;
                node.Text = scanname;
                node.Tag = scanname;
                advTree1.Nodes.Add(node);
            }
        }

        private void buttonX_AddPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // A folder without either executable shows a message and leaves the list
                // unchanged.
                if (!IsClientPathValid(folderBrowserDialog1.SelectedPath))
                {
                    MessageBox.Show("非法路径");
                    return;
                }

                AddClientInfo(folderBrowserDialog1.SelectedPath);
                FillTree();
            }
        }

        private void buttonX_Apply_Click(object sender, EventArgs e)
        {
            // Does nothing when no node is selected. Only the first selected node is used.
            if (advTree1.SelectedNodes.Count < 1)
                return;
            
            DevComponents.AdvTree.Node node = advTree1.SelectedNodes[0];
            string strClientPath = (string)node.Tag;
            ChangeConfigClientPath(strClientPath);
            
            m_strWorkingPath = strClientPath;

            MessageBox.Show("更改工作目录为 " + strClientPath);
            
            // Closing raises FormClosing, which saves the list.
            Close();
        }

        private void LoadFromFile()
        {
            int nMaxStrSize = 260;
            int nValue = 0;
            string FilePath = EditorLayer.StartupPath + @"\LauncherConfig.ini";
            StringBuilder RetStr = new StringBuilder(nMaxStrSize);

            FileHelper.ReadIniFile("General", "nClientPathNum", "0", RetStr, nMaxStrSize, FilePath);
            // The count defaults to "0" when the key is absent. Non-numeric text makes int.Parse
            // throw out of the constructor.
            nValue = int.Parse(RetStr.ToString().Trim());

            for (int i = 0; i < nValue; ++i)
            {
                string strClientPath = "";
                // RetStr is reused, and each read replaces its contents.
                FileHelper.ReadIniFile("General", "ClientPath" + i.ToString(), "", RetStr, nMaxStrSize, FilePath);
                strClientPath = RetStr.ToString().Trim();
                AddClientInfo(strClientPath);
            }
        }

        /// <summary>
        /// Writes the count, then ClientPath0 to ClientPath(count-1). LoadFromFile reads only up to
        /// the count, so higher-index entries left from an earlier, longer list are ignored.
        /// </summary>
        private void SaveToFile()
        {
            int count = 0;
            count = m_ClientPathList.Count;

            FileHelper.WriteIniFile("General", "nClientPathNum", count.ToString(), EditorLayer.StartupPath + @"\LauncherConfig.ini");
            for (int i = 0; i < count; ++i)
            {
                string strClientPath = m_ClientPathList[i];
                FileHelper.WriteIniFile("General", "ClientPath" + i.ToString(), strClientPath, EditorLayer.StartupPath + @"\LauncherConfig.ini");
            }
        }

        private void WorkingPathForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving here covers both Apply and dismissing the form without choosing.
            SaveToFile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new ElementStyle();
            this.buttonX_AddPath = new ButtonX();
            this.buttonX_Apply = new ButtonX();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.Dock = DockStyle.Top;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Location = new Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] { this.node1 });
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new Size(454, 195);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 0;
            this.advTree1.Text = "advTree1";
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = SystemColors.ControlText;
            // 
            // buttonX_AddPath
            // 
            this.buttonX_AddPath.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_AddPath.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX_AddPath.Location = new Point(33, 201);
            this.buttonX_AddPath.Name = "buttonX_AddPath";
            this.buttonX_AddPath.Size = new Size(113, 23);
            this.buttonX_AddPath.TabIndex = 1;
            this.buttonX_AddPath.Text = "增加客户端路径";
            this.buttonX_AddPath.Click += new EventHandler(this.buttonX_AddPath_Click);
            // 
            // buttonX_Apply
            // 
            this.buttonX_Apply.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_Apply.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX_Apply.Location = new Point(262, 201);
            this.buttonX_Apply.Name = "buttonX_Apply";
            this.buttonX_Apply.Size = new Size(104, 23);
            this.buttonX_Apply.TabIndex = 2;
            this.buttonX_Apply.Text = "应用选中路径";
            this.buttonX_Apply.Click += new EventHandler(this.buttonX_Apply_Click);
            // 
            // WorkingPathForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(454, 258);
            this.Controls.Add(this.buttonX_Apply);
            this.Controls.Add(this.buttonX_AddPath);
            this.Controls.Add(this.advTree1);
            this.Name = "WorkingPathForm";
            this.Text = "WorkingPathForm";
            this.FormClosing += new FormClosingEventHandler(this.WorkingPathForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
