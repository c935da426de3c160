/*
 * A dialog for picking an image resource from the child packs of a resource pack: it previews the
 * pick in an embedded TextureView and, when sub-image selection is on, sets the view's grid
 * strides from a settings file that sits beside the texture. The caller sets bSubImageSelection,
 * then calls Init with the pack and the work directory, which builds the view and fills the list.
 * Picking a list node runs OnSelectChange, which stores the resource, raises
 * AfterSelectChangeEvent and loads the preview, either from the pack through temporary copies
 * beside the executable or from the work directory. Search edits rebuild the list. OK raises
 * SelectEvent with the stored resource and closes with OK; Cancel closes with No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ResourcePack;
using static CyneDor.EngineLayer;
using MovieEditor.ResourceExplorer;

namespace ResourceControls
{
    public class TextureBrowser : Office2007Form
    {
        /// <summary>
        /// Capacity of the StringBuilder that receives each settings value, also passed to
        /// ReadIniFile as the buffer size.
        /// </summary>
        const int MAX_PATH = 260;

        /// <summary>
        /// Raised only from buttonOK_Click, after the sub-image check passes, with the stored
        /// resource and a null second argument.
        /// </summary>
        public event ResouceSelectEvent SelectEvent;
        // Raised on every pick with the new and the previous texture and this browser's Tag.
        public event ResouceSelectChangeEvent AfterSelectChangeEvent;
        /// <summary>
        /// Null until Init runs InitView; ShowTexture guards against that, but
        /// SetMultiSelectionState and buttonOK_Click use it directly.
        /// </summary>
        public TextureView m_TexView;
        /// <summary>
        /// The current choice, shared by SelectResourceInfo and OldResourceInfo and replaced by
        /// each image pick; OK reports whatever it holds.
        /// </summary>
        ResourcePack.KResourceInfo m_ResourceInfo;
        /// <summary>
        /// Controls whether picks load the grid strides and whether OK demands at least one
        /// selected cell.
        /// </summary>
        bool m_bSubImageSelection;
        /// <summary>
        /// Used only outside pack mode, as the prefix joined to a resource path.
        /// </summary>
        string m_strWorkDir;
        ResourcePack.KResourcePack m_TexPack;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.AdvTree.AdvTree advTree_Tex;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button button_Search;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Search;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;

        /// <summary>
        /// Write-only; the flag is read back only inside this class.
        /// </summary>
        public bool bSubImageSelection
        {
            set {m_bSubImageSelection = value;}
        }
        /// <summary>
        /// Writes the same field as OldResourceInfo, so the last setter called decides the starting
        /// choice.
        /// </summary>
        public ResourcePack.KResourceInfo SelectResourceInfo
        {
            get{return m_ResourceInfo;}
            set { m_ResourceInfo = value; }
        }

        /// <summary>
        /// The caller's current texture: the selection starts from it, so OK without a pick keeps it.
        /// </summary>
        public ResourcePack.KResourceInfo OldResourceInfo
        {
            set { m_ResourceInfo = value; }
        }

        public ResourcePack.KResourcePack TexturePack
        {
            get { return m_TexPack; }
            set { m_TexPack = value; }
        }

        public TextureBrowser()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The view is a borderless child form embedded in the right-hand panel; TopLevel must be
        /// false for it to be added as a control.
        /// </summary>
        void InitView()
        {
            m_TexView = new TextureView();
            m_TexView.FormBorderStyle = FormBorderStyle.None;
            m_TexView.TopLevel = false;
            m_TexView.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(m_TexView);
            m_TexView.Show();
        }

        /// <summary>
        /// Passes the flag straight to the view; what multi-selection means there is up to
        /// TextureView.
        /// </summary>
        public void SetMultiSelectionState(bool flag)
        {
            m_TexView.AllowMultiSelect = flag;

        }

        /// <summary>
        /// Must run before SetMultiSelectionState, since the view is created here. Set
        /// bSubImageSelection before calling, because it is read only at this point and on each
        /// selection.
        /// </summary>
        public void Init(ResourcePack.KResourcePack rPack, string strWorkDir)
        {
            m_strWorkDir = strWorkDir;
            m_TexPack = rPack;
            InitView();
            FillTexList();
            if (m_bSubImageSelection == true)
            {
                m_TexView.addSubImageSelection();
            }
        }

        /// <summary>
        /// Stores the choice before loading, so OK reports this resource even if the preview or the
        /// grid-size read below fails. In pack mode the resource path is used as an archive path;
        /// otherwise it is joined to the work directory.
        /// </summary>
        void OnSelectChange(ResourcePack.KResourceInfo texInfo)
        {
            ResourcePack.KResourceInfo oldInfo = m_ResourceInfo;
            m_ResourceInfo = texInfo;
            if (AfterSelectChangeEvent != null)
                AfterSelectChangeEvent(this, new ResourceSelectChangeEventArgs(texInfo, oldInfo, this.Tag));
            string textureFilePath,iniFilePath;
            // Read once here, so the path choice and the later unpack step agree for this pick.
            bool bUsePak = Baselib.IsPakV3Used();
            if (bUsePak)
            {
                // Example: Path "tex\a.dds" gives "tex\a.tga" and "tex\a.ini" inside the pack;
                // ShowTexture then unpacks the tga path to a local "a.dds".
                textureFilePath = Path.ChangeExtension(m_ResourceInfo.Path, "tga");
                iniFilePath = Path.ChangeExtension(m_ResourceInfo.Path, "ini");
            }
            else
            {
                // Plain concatenation: work dir "work" and Path "tex\a.dds" give "work\tex\a.dds"
                // and "work\tex\a.ini"; a work dir that ends in a backslash gives a doubled
                // separator.
                textureFilePath = m_strWorkDir + "\\" + m_ResourceInfo.Path;
                iniFilePath = Path.ChangeExtension(textureFilePath , "ini");
            }
            
            ShowTexture(textureFilePath);

            // Without sub-image selection only the preview is needed, so the settings file is
            // neither unpacked nor checked.
            if (m_bSubImageSelection == false)
            {
                return;
            }
            if (bUsePak)
            {
                // The settings file is copied out of the pack beside the executable, because
                // ReadIniFile works on a local path; the copy is deleted at the end of this
                // method.
                string realPath = Application.StartupPath + "\\" + Path.GetFileName(iniFilePath);
                Baselib.LoadPakFileToLocal(iniFilePath, realPath);
                // From here on the existence check, both reads and the final delete act on the
                // local copy, not on the pack path.
                iniFilePath = realPath;
            }
            if (!File.Exists(iniFilePath))
            {
                MessageBox.Show("文件 " + iniFilePath + " 不存在。");
                return;
            }
            // The same buffer is reused for StrideY; a missing key yields an empty string, which
            // maps to a stride of 1. A non-numeric value makes Convert.ToInt32 throw, and in pack
            // mode the temporary file is then left behind.
            System.Text.StringBuilder szTemp = new System.Text.StringBuilder(MAX_PATH);
            FileHelper.ReadIniFile("Texture", "StrideX", "",  szTemp, MAX_PATH, iniFilePath);
            if (szTemp.ToString() != "")
            {
                // Example: StrideX=4 sets a stride of 4; a missing or empty key falls to the else
                // branch and sets 1.
                m_TexView.StrideX = Convert.ToInt32(szTemp.ToString());
            }
            else m_TexView.StrideX = 1;
            FileHelper.ReadIniFile("Texture", "StrideY", "", szTemp, MAX_PATH, iniFilePath);
            if (szTemp.ToString() != "")
            {
                m_TexView.StrideY = Convert.ToInt32(szTemp.ToString());
            }
            else m_TexView.StrideY = 1;
            if (bUsePak)
            {
                // Removes the unpacked copy; in folder mode the settings file belongs to the work
                // directory and is kept.
                File.Delete(iniFilePath);
            }
        }

        /// <summary>
        /// Node tags hold child packs; the resource is looked up by type and ID, and only images
        /// change the selection, so other types leave the previous choice in place.
        /// </summary>
        void advTree_Tex_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            // Returns early when nothing is selected, for example after FillTexList clears the
            // nodes.
            if (advTree_Tex.SelectedNode == null)
                return;
            ResourcePack.KResourcePack curPack = (ResourcePack.KResourcePack)advTree_Tex.SelectedNode.Tag;
            if (curPack == null)
                return;
            // Node tags are set in FillTexList, so the type and ID come from a direct child of
            // TexturePack.
            KResourceInfo curResInfo = ResourcePack.ResourceHelper.Instance.GetResource(curPack.ResourceType, curPack.ResourceID);
            // Returns without calling OnSelectChange for other types, so no event fires and the
            // preview stays the same.
            if ( curResInfo.ResourceType == ResourcePack.ResourceType.RESTYPE_IMAGE)
                OnSelectChange(curResInfo);
        }

        void ShowTexture(string fileName)
        {
            // Returns early if called before Init has created the view.
            if (m_TexView == null)
                return;
            // In folder mode the path built by OnSelectChange is loaded as it is, with no copy.
            if(!Baselib.IsPakV3Used())
            {
                m_TexView.LoadTex(fileName);
                return;
            }
            // The texture is unpacked next to the executable as a .dds with the same base name,
            // loaded, then deleted. Two resources with the same file name share this temporary
            // path.
            string realName = Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(fileName) + ".dds";

            Baselib.LoadPakFileToLocal(fileName, realName);
            // The check covers a failed unpack; the message names the pack path, not the local
            // one.
            if (!File.Exists(realName))
            {
                MessageBox.Show("文件 "+fileName+" 不存在。");
                return;
            }
            m_TexView.LoadTex(realName);
            // Runs only after LoadTex returns, so the temporary copy is removed once the view has
            // read it.
            File.Delete(realName);
        }

        /// <summary>
        /// Reports whether text occurs anywhere in CurString, ignoring case under the current
        /// culture; "grass" matches "Grass_01" but not "gras".
        /// </summary>
        bool IsSubString(string text, string CurString)
        {
            string subString = CurString;
            bool bPass = false;

            int i = subString.IndexOf(text, StringComparison.CurrentCultureIgnoreCase);
            if (i != -1)
                bPass = true;
            return bPass;
        }

        /// <summary>
        /// Reads the search box on each call, so all nodes in one FillTexList pass are tested
        /// against the same text.
        /// </summary>
        bool IsPassKeyWord(string strCurString)
        {
 
            string searchKeyWord = textBox_Search.Text;
            if (searchKeyWord == "")
                return true;
            if (IsSubString(searchKeyWord, strCurString))
                return true;
            return false;
            
        }

        /// <summary>
        /// Rebuilds the list from the children of TexturePack on every search change, keeping packs
        /// whose name contains the search word, ignoring case; an empty word keeps all.
        /// </summary>
        void FillTexList()
        {
            string searchKeyWord = textBox_Search.Text;

            // Clearing drops the tree selection but leaves m_ResourceInfo and the preview alone,
            // so OK after a search still reports the last pick.
            advTree_Tex.Nodes.Clear();
            if (TexturePack == null)
                return;
            // A node is built for every child pack, but only the ones that pass the keyword test
            // are added to the tree.
            foreach (ResourcePack.KResourcePack rPack in TexturePack.Nodes.Values)
            {
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.FullRowBackground = true;
                node.Text = rPack.PackName;
                node.Name = rPack.PackName;
                // The tag carries the pack so that advTree_Tex_AfterNodeSelect can cast it back
                // and look up the resource.
                node.Tag = rPack;

                if(IsPassKeyWord(rPack.PackName))
                    advTree_Tex.Nodes.Add(node);
            }
        }
        /// <summary>
        /// Repeats the rebuild that TextChanged already does on each edit, so it only refreshes the
        /// list with the same text.
        /// </summary>
        private void button_Search_Click(object sender, EventArgs e)
        {
            FillTexList();
        }

        /// <summary>
        /// Rebuilds on every keystroke, so a long child list is recreated for each character typed.
        /// </summary>
        private void textBox_Search_TextChanged(object sender, EventArgs e)
        {
            FillTexList();
        }

        /// <summary>
        /// When sub-images are required, confirming is refused until at least one cell is selected.
        /// The event is raised before the dialog result is set and the form closes.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_bSubImageSelection == true)
            {
                // SelectedIndex holds the view's chosen grid cells; a count of zero blocks the
                // dialog from closing.
                if (m_TexView.SelectedIndex.Count == 0)
                {
                    MessageBox.Show("请选择子贴图");
                    return;
                }
            }
            if (SelectEvent != null)
            {
                // Handlers get m_ResourceInfo, which may still be the caller's OldResourceInfo if
                // nothing was picked.
                ResourceSelectEventArgs arg = new ResourceSelectEventArgs(m_ResourceInfo, null);
                SelectEvent(this, arg);
            }
            
                
            
            // The result is set before Close, so a modal caller receives OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Close is called before the result is set to No; a modal dialog still returns No because
        /// ShowDialog reads the result after this handler ends.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.No;

        }

        /// <summary>
        /// Disposes the designer container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list in the left split panel (240 px wide), the bottom bar with the search
        /// box and buttons, and the handler wiring; the right panel stays empty until InitView adds
        /// the view.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextureBrowser));
            this.advTree_Tex = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBox_Search = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.button_Search = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Tex)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // advTree_Tex
            // 
            this.advTree_Tex.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_Tex.AllowDrop = true;
            this.advTree_Tex.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Tex.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Tex.BackgroundStyle.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Tex.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Tex.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTree_Tex.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Tex.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Tex.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Tex.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_Tex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree_Tex.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_Tex.Location = new System.Drawing.Point(0, 0);
            this.advTree_Tex.Name = "advTree_Tex";
            this.advTree_Tex.NodesConnector = this.nodeConnector1;
            this.advTree_Tex.NodeSpacing = 0;
            this.advTree_Tex.NodeStyle = this.elementStyle1;
            this.advTree_Tex.NodeStyleSelected = this.elementStyle2;
            this.advTree_Tex.PathSeparator = ";";
            this.advTree_Tex.SelectionBox = false;
            this.advTree_Tex.Size = new System.Drawing.Size(240, 262);
            this.advTree_Tex.Styles.Add(this.elementStyle1);
            this.advTree_Tex.Styles.Add(this.elementStyle2);
            this.advTree_Tex.TabIndex = 1;
            this.advTree_Tex.Text = "advTree1";
            this.advTree_Tex.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_Tex_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.buttonCancel);
            this.groupPanel1.Controls.Add(this.buttonOK);
            this.groupPanel1.Controls.Add(this.button_Search);
            this.groupPanel1.Controls.Add(this.textBox_Search);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel1.Location = new System.Drawing.Point(0, 262);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(520, 37);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.advTree_Tex);
            this.splitContainer1.Size = new System.Drawing.Size(520, 262);
            this.splitContainer1.SplitterDistance = 240;
            this.splitContainer1.TabIndex = 3;
            // 
            // textBox_Search
            // 
            this.textBox_Search.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Search.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Search.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Search.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Search.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Search.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_Search.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Search.Border.Class = "TextBoxBorder";
            this.textBox_Search.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Search.Location = new System.Drawing.Point(11, 8);
            this.textBox_Search.Name = "textBox_Search";
            this.textBox_Search.Size = new System.Drawing.Size(126, 21);
            this.textBox_Search.TabIndex = 6;
            this.textBox_Search.TextChanged += new System.EventHandler(this.textBox_Search_TextChanged);
            // 
            // button_Search
            // 
            this.button_Search.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Search.BackgroundImage")));
            this.button_Search.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Search.FlatAppearance.BorderSize = 0;
            this.button_Search.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Search.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.button_Search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Search.ForeColor = System.Drawing.Color.Silver;
            this.button_Search.ImageIndex = 0;
            this.button_Search.Location = new System.Drawing.Point(158, 8);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(24, 24);
            this.button_Search.TabIndex = 7;
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(300, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(420, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // TextureBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 299);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.Name = "TextureBrowser";
            this.Text = "TextureBrowser";
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Tex)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
