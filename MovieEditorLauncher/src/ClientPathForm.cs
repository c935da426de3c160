/*
 * Lets the user pick which game client directory the launcher should use. On construction it
 * collects candidate paths from four registry install keys and then from LauncherConfig.ini beside
 * the executable. These are merged into one list with case-insensitive duplicates removed, and
 * that list fills the tree. Adding a folder checks it with HelperFunction and rebuilds the tree.
 * Applying passes the first selected node's path to HelperFunction.ChangeConfigClientPath and
 * closes the form. Closing the form writes the whole list back to the ini file, so paths found in
 * the registry are saved there too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Microsoft.Win32;


namespace MovieEditorLauncher
{
    public class ClientPathForm : Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.AdvTree.AdvTree advTree_ClientPath;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.Button button_AddClientPath;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Known client paths in the order they were added: registry entries first, then ini
        /// entries, then user additions. FillTree and SaveToFile both read this list.
        /// </summary>
        List<string> m_ClientPathList = new List<string>();

        public ClientPathForm()
        {
            InitializeComponent();

            // InitData must run before FillTree, which only shows the list as it stands at that
            // moment.
            InitData();
            FillTree();
        }

        void InitData()
        {
            SearchReg();

            //加载客户端路径
            LoadFromFile();
        }

        //查找本地安装游戏。
        void SearchReg()
        {
            //第一个和第三个是所有用户标准客户端安装路径
            //第二个和第四个是所有用户体验服安装路径
            string[] arrKeyNames =
            {
                @"SOFTWARE\Braririx\JX3\zhcn",
                @"SOFTWARE\Braririx\JX3\zhcn_exp",
                @"SOFTWARE\Wow6432Node\Braririx\JX3\zhcn",
                @"SOFTWARE\Wow6432Node\Braririx\JX3\zhcn_exp",
            };
            foreach (string strKeyName in arrKeyNames)
            {
                try
                {
                    // Each OpenSubKey result is used without a null check, so a missing key or
                    // value throws into the catch of its own lookup, and the remaining lookups
                    // still run.
                    RegistryKey Key = Registry.LocalMachine.OpenSubKey(strKeyName);
                    string strPath = Key.GetValue("installPath").ToString();
                    // Drops the last character of the stored install path, so "D:\Game\" becomes
                    // "D:\Game". An empty value gives a length of -1 and throws into the catch
                    // below.
                    string strData = strPath.Substring(0, strPath.Length - 1);
                    AddClientInfo(strData);
                }
                catch
                {
                    //nothing to do
                }
            }
        }

        void AddClientInfo(string strPath)
        {
            // Linear scan that ignores case, so "D:\Game" and "d:\game" count as one entry and the
            // first one seen is kept.
            foreach (string strNode in m_ClientPathList)
            {
                if (strNode.Equals(strPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }
            }

            m_ClientPathList.Add(strPath);            
        }

        void FillTree()
        {
            // Rebuilds the tree from scratch, so it can be called after every change to the list.
            // Each node's Tag holds the path that the apply handler reads back.
            advTree_ClientPath.Nodes.Clear();
            foreach (string strPath in m_ClientPathList)
            {
                Node newNode = new Node();
                newNode.Name = strPath;
                newNode.Text = strPath;
                newNode.Tag = strPath;

                advTree_ClientPath.Nodes.Add(newNode);
            }
        }

        private void button_AddClientPath_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == this.folderBrowserDialog1.ShowDialog(this))
            {
                // A rejected folder leaves both the list and the tree unchanged.
                if (!HelperFunction.IsClientPathValid(this.folderBrowserDialog1.SelectedPath))
                {
                    MessageBox.Show("非法路径");
                    return;
                }
                AddClientInfo(this.folderBrowserDialog1.SelectedPath);
                FillTree();
            }
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing. With several nodes selected, only the
            // first one is used.
            if (this.advTree_ClientPath.SelectedNodes.Count < 1)
                return;

            Node curNode = this.advTree_ClientPath.SelectedNodes[0];
            string strClientPath = (string)curNode.Tag;
            HelperFunction.ChangeConfigClientPath(strClientPath);

            MessageBox.Show("更改客户端目录为 " + strClientPath);
            
            // Closing raises FormClosing, which saves the list.
            Close();
        }
        private void ClientPathForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveToFile();
        }

        //从配置文件中加载
        void LoadFromFile()
        {
            int nSize = 260;
            int nTotalCount = 0;
            string strConfigPath = System.Windows.Forms.Application.StartupPath + @"\LauncherConfig.ini";
            StringBuilder sb = new StringBuilder(nSize);

            //加载客户端目录总数
            FileHelper.ReadIniFile("General", "nClientPathNum", "0", sb, nSize, strConfigPath);
            // The count key is read with "0" as its default, so a missing count gives no
            // iterations. The same buffer is reused for every entry.
            nTotalCount = int.Parse(sb.ToString().Trim());
            
            //加载客每个客户端目录
            for (int i = 0; i < nTotalCount; i++)
            {
                string strClientPath = "";
                // Keys run from ClientPath0 to ClientPath(count-1), the same scheme SaveToFile
                // writes. These entries go through the same duplicate check as the registry paths.
                FileHelper.ReadIniFile("General", "ClientPath" + i.ToString(), "", sb, nSize, strConfigPath);
                strClientPath = sb.ToString().Trim();

                AddClientInfo(strClientPath);
            }
        }

        //保存到配置文件中
        void SaveToFile()
        {
            int nValidClientPathNum = 0;
            nValidClientPathNum = m_ClientPathList.Count;

            FileHelper.WriteIniFile("General", "nClientPathNum", nValidClientPathNum.ToString(), System.Windows.Forms.Application.StartupPath + @"\LauncherConfig.ini");
            // Only indices below the new count are written. Higher-numbered keys from an earlier,
            // longer list stay in the file, but LoadFromFile never reads past the count.
            for (int i = 0; i < nValidClientPathNum; i++)
            {
                string strClientPath = m_ClientPathList[i];
                FileHelper.WriteIniFile("General", "ClientPath" + i.ToString(), strClientPath, System.Windows.Forms.Application.StartupPath + @"\LauncherConfig.ini");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only when disposing is true. The base class then
            // does the rest of the cleanup.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.advTree_ClientPath = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.button_AddClientPath = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ClientPath)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree_ClientPath
            // 
            this.advTree_ClientPath.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_ClientPath.AllowDrop = true;
            this.advTree_ClientPath.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree_ClientPath.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_ClientPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTree_ClientPath.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_ClientPath.Location = new System.Drawing.Point(0, 0);
            this.advTree_ClientPath.Name = "advTree_ClientPath";
            this.advTree_ClientPath.NodesConnector = this.nodeConnector1;
            this.advTree_ClientPath.NodeStyle = this.elementStyle1;
            this.advTree_ClientPath.PathSeparator = ";";
            this.advTree_ClientPath.Size = new System.Drawing.Size(427, 175);
            this.advTree_ClientPath.Styles.Add(this.elementStyle1);
            this.advTree_ClientPath.TabIndex = 0;
            this.advTree_ClientPath.Text = "advTree1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // button_AddClientPath
            // 
            this.button_AddClientPath.Location = new System.Drawing.Point(58, 188);
            this.button_AddClientPath.Name = "button_AddClientPath";
            this.button_AddClientPath.Size = new System.Drawing.Size(109, 23);
            this.button_AddClientPath.TabIndex = 1;
            this.button_AddClientPath.Text = "增加客户端路径";
            this.button_AddClientPath.UseVisualStyleBackColor = true;
            this.button_AddClientPath.Click += new System.EventHandler(this.button_AddClientPath_Click);
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(224, 188);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(117, 23);
            this.button_Apply.TabIndex = 2;
            this.button_Apply.Text = "应用该路径";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // ClientPathForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 223);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_AddClientPath);
            this.Controls.Add(this.advTree_ClientPath);
            this.Name = "ClientPathForm";
            this.Text = "ClientPathForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClientPathForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ClientPath)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
