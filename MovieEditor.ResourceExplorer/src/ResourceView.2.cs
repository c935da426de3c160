/*
 * Shows resource packs from ResourceHelper.Instance as a tree that is filled lazily. It filters
 * entries by per-type enable flags, by a case-insensitive name search, and optionally by an "_hd"
 * name filter, then loads the selected entry into a preview scene. InitExplorer puts the two root
 * packs into m_ListPack and builds only the top-level nodes. Child nodes are created by ExpandNode
 * when a node is first expanded, or when SeekSource walks down to it. Selecting a non-directory
 * node looks up its KResourceInfo, loads it into m_Scene when a scene exists, and raises
 * SelectEvent. The scene is created only by ShowPreViewFrom and is dropped when the preview window
 * closes, so LoadModel does nothing until a preview has been opened.
 */
namespace MovieEditor.ResourceExplorer
{
    using DevComponents.AdvTree;
    using MovieEngineCLR;
    using ResourcePack;
    using ResourcePackMaker;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class ResourceView : UserControl
    {
        /// <summary>
        /// Passed as the last argument of AddOutputWindow whenever a preview output window is
        /// registered with the scene.
        /// </summary>
        private const int MODELEDITOR = 2;
        private const int TYPECOUNT = 16;
        /// <summary>
        /// Last node reported by AfterNodeSelect or chosen by SeekSource; it can be null after a
        /// failed seek.
        /// </summary>
        private Node m_SelectNode;
        public event ResouceSelectEvent SelectEvent;

        private IContainer components;
        private ImageList imageList1;
        private Node node1;
        private Node node3;

        /// <summary>
        /// Returns the array itself, not a copy, so callers enable more resource types by writing
        /// into it. The tree and search use the flags only on the next FillAdvTree or expansion.
        /// </summary>
        public bool[] EnableResource
        {
            get
            {
                return this.m_bEnable;
            }
        }

        /// <summary>
        /// Keeps the last non-directory selection; selecting a directory node leaves it unchanged.
        /// </summary>
        public KResourceInfo SelectedResource
        {
            get
            {
                return this.m_SelectedResourceInfo;
            }
        }

        /// <summary>
        /// Indexed by (int)ResourceType, so every ResourceType cast here must be below 16 or the
        /// lookup throws IndexOutOfRangeException.
        /// </summary>
        private bool[] m_bEnable = new bool[0x10];

        /// <summary>
        /// Root packs shown when the search box is empty; the search always starts from these.
        /// </summary>
        private List<KResourcePack> m_ListPack = new List<KResourcePack>();

        // Engine variable
        private KGEngineCLR m_3DEngine;
        private KGSceneCLR m_Scene;

        // Resource varialbe
        private KResourcePack m_OffPack;
        private KResourcePack m_DIYPack;

        private KResourceInfo m_SelectedResourceInfo;
        /// <summary>
        /// Set back to true each time a new preview window is created, so the one-off ExecAction in
        /// LoadModel runs once per window.
        /// </summary>
        private bool m_bFirstTimeToOpenViewWindow = true;

        private string m_WorkPath;
        private string m_SourcePath;

        private ViewWindow m_ViewControl;

        //bHDResourceOnly
        private bool m_bHDResourceOnly;

        

        private Button button_ReFreshDIYSource;
        private AdvTree advTree1;
        private NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private Button buttonXFind;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXShowPreView;
        private Button button_ReFreshAllData;
        private Button button_PreView;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HDResourceOnly;


        /// <summary>
        /// InitializeComponent runs first because every control field is null until it does. After
        /// construction only RESOURCE_DIR is enabled, so nothing but folders passes
        /// GetAdvTreeVisable until callers set more flags through EnableResource. InitExplorer
        /// still has to be called to fill the tree.
        /// </summary>
        public ResourceView(KGEngineCLR _3DEngine, string strWorkpath, string strSourcePath)
        {
            InitializeComponent();
            m_3DEngine = _3DEngine;
            for (int i = 0; i < m_bEnable.Length; i++)
            {
                m_bEnable[i] = false;
            }
            m_bEnable[(int)ResourceType.RESOURCE_DIR] = true;

            m_WorkPath = strWorkpath;
            m_SourcePath = strSourcePath;
        }


        /// <summary>
        /// Safe to call repeatedly: the null check skips the engine call, and the field is cleared
        /// either way.
        /// </summary>
        public void ReleaseScene()
        {
            if (m_Scene != null)
            {
                m_Scene.ReleaseScene();
            }
            m_Scene = null;
        }


        /// <summary>
        /// Fires when any child control is removed from this control, and releases the preview
        /// scene at that point.
        /// </summary>
        private void ResourceView_ControlRemoved(object sender, ControlEventArgs e)
        {
            ReleaseScene();
        }

        private void button_ReFreshDIYSource_Click(object sender, EventArgs e)
        {
            ReFreshDIYSource();
        }


        /// <summary>
        /// The order matters: the custom data is refreshed from m_SourcePath into WorkPath\Source\
        /// and saved under WorkPath\ResourcePack before the tree is rebuilt. ReFill reuses the pack
        /// objects already in m_ListPack; it does not fetch them again.
        /// </summary>
        public void ReFreshDIYSource()
        {
            ResourceHelper.Instance.ReFreshDIYData(m_SourcePath, m_WorkPath + "\\Source\\");
            ResourceHelper.Instance.SaveDIYData(m_WorkPath+"\\ResourcePack");
            ReFill();
        }

        /// <summary>
        /// Embeds the view as a child form (TopLevel false, docked to fill) instead of the floating
        /// window ShowPreViewFrom opens. It needs m_Scene to be non-null, because AddOutputWindow
        /// is called on it directly.
        /// </summary>
        private void InitViewFrom()
        {

            m_ViewControl = new ViewWindow(m_Scene);

            m_ViewControl.TopLevel = false;
            // show the form.
            m_ViewControl.Show();
            m_ViewControl.Dock = DockStyle.Fill;

            // create the preview
            int outputhandle = -1;
            outputhandle = m_Scene.AddOutputWindow("", (long)(int)m_ViewControl.PanelView.Handle, MODELEDITOR);
            // The view keeps the returned output window id so later scene calls can address this
            // output.
            m_ViewControl.OutputWindowID = outputhandle;
            m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);            
        }

        public void InitExplorer()
        {
            // AddPack ignores null, so a root that ResourceHelper cannot find is simply missing
            // from the tree.
            m_OffPack = ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源");            
            m_DIYPack = ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\自定义资源");
            AddPack(m_OffPack);
            AddPack(m_DIYPack);            
            FillAdvTree(m_ListPack);
        }



        /// <summary>
        /// Any exception from the scene resize is swallowed, so a resize can never escape from this
        /// handler.
        /// </summary>
        public void ViewSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Scene != null)
                {
                    m_Scene.OnResizeWindow();
                }
            }
            catch (Exception)
            {
            }
        }

        public void AddPack(KResourcePack Pack)
        {
            if (Pack != null)
            {
                m_ListPack.Add(Pack);
            }
        }


        /// <summary>
        /// Leaves m_OffPack and m_DIYPack set. Only the list and the visible nodes are emptied.
        /// </summary>
        public void Clear()
        {
            m_ListPack.Clear();
            advTree1.Nodes.Clear();
        }

        public void ReFill()
        {
            FillAdvTree(m_ListPack);
        }



        /// <summary>
        /// Convert Resource Type to ImageType.
        /// </summary>
        /// <param name="_ResourceType">Resource Type</param>
        /// <returns>image index</returns>
        private IMAGETYPE GetItemImage(ResourceType _ResourceType)
        {
            IMAGETYPE result = IMAGETYPE.IMAGE_ERROR;
            switch (_ResourceType)
            {
                case ResourceType.RESOURCE_MDL:
                    result = IMAGETYPE.IMAGE_MDL;
                    break;

                case ResourceType.RESOURCE_MESH:
                    result = IMAGETYPE.IMAGE_MESH;
                    break;

                case ResourceType.RESOURCE_SFX:
                    result = IMAGETYPE.IMAGE_SFX;
                    break;

                case  ResourceType.RESOURCE_DIR:
                    result = IMAGETYPE.IMAGE_DIR;
                    break;

                case  ResourceType.RESOURCE_MTL:
                    result = IMAGETYPE.IMAGE_MTL;
                    break;

                case ResourceType.RESOURCE_ACTOR :
                    result = IMAGETYPE.IMAGE_ACTOR;
                    break;


                case ResourceType.RESOURCE_TANI:
                    result = IMAGETYPE.IMAGE_TANI;
                    break;

                case  ResourceType.RESOURCE_STATE:
                    result = IMAGETYPE.IMAGE_STATE;
                    break;

                case ResourceType.RESOURCE_POINTLIGHT:
                    result = IMAGETYPE.IMAGE_POINTLIGHT;
                    break;

                case ResourceType.RESOURCE_PSS:
                    result = IMAGETYPE.IMAGE_PSS;
                    break;

                case ResourceType.RESOURCE_TEXTURE:
                    result = IMAGETYPE.IMAGE_TEXTURE;
                    break;

                case ResourceType.RESOURCE_SPT:
                    result = IMAGETYPE.IMAGE_TREE;
                    break;

                case ResourceType.RESOURCE_DEF:
                    result = IMAGETYPE.IMAGE_DEF;
                    break;

                case ResourceType.RESOURCE_INSPACK:
                    result = IMAGETYPE.IMAGE_INSPACK;
                    break;

            }
            return result;
        }


        /// <summary>
        /// Rebuilds only the top level of the tree; deeper nodes come later from ExpandNode. Each
        /// visible pack becomes a node tagged with the pack itself, and the other handlers cast the
        /// Tag back to KResourcePack. The icon index is IMAGE_DIR (0), with 1 shown when the node
        /// is expanded. Only directory packs get an expand button, so search results made up of
        /// leaves show none.
        /// </summary>
        private void FillAdvTree(List<KResourcePack> listPack)
        {
            advTree1.Nodes.Clear();
            foreach (KResourcePack pack in listPack)
            {
                if (GetAdvTreeVisable(pack))
                {
                    Node AdvTreenode = new Node();
                    AdvTreenode.FullRowBackground = true;
                    AdvTreenode.Name = pack.PackName;
                    AdvTreenode.Text = pack.PackName;
                    AdvTreenode.Tag = pack;
                    AdvTreenode.ImageIndex = (int)IMAGETYPE.IMAGE_DIR;
                    AdvTreenode.ImageExpandedIndex = (int)(IMAGETYPE.IMAGE_DIR + 1);
                    if (pack.ResourceType == ResourceType.RESOURCE_DIR)
                    {
                        AdvTreenode.ExpandVisibility = eNodeExpandVisibility.Visible;
                    }
                    advTree1.Nodes.Add(AdvTreenode);
                }
            }
        }

        /// <summary>
        /// A non-directory pack is visible when its type is enabled. A directory is visible only if
        /// its own flag is set and at least one descendant is visible, which is checked recursively
        /// over the whole subtree. For example, a folder holding only a MESH pack stays hidden
        /// while RESOURCE_MESH is disabled.
        /// </summary>
        private bool GetAdvTreeVisable(KResourcePack pack)
        {
            if (!m_bEnable[(int)pack.ResourceType])
            {
                return false;
            }

            if (pack.ResourceType != ResourceType.RESOURCE_DIR)
            {
                return true;
            }

            //如果是文件夹 那么其下是否有资源~有~显示否则不显示
            foreach (KResourcePack node in pack.Nodes.Values)
            {
                if(GetAdvTreeVisable(node))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Filling children just before expansion keeps the tree cheap, because subtrees are built
        /// only when opened.
        /// </summary>
        private void advTree1_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
        {
            Node node = e.Node;
            ExpandNode(node);
        }

        /// <summary>
        /// Returns early once a node has children, so a node is filled only once until FillAdvTree
        /// rebuilds the tree. A folder whose children are all filtered out stays empty and is
        /// scanned again on every expand. The HD filter applies only to leaves: directories are
        /// added whenever GetAdvTreeVisable passes.
        /// </summary>
        private void ExpandNode(Node ParentNode)
        {
            if (ParentNode == null)
            {
                return;
            }
            if (ParentNode.Nodes.Count > 0)
            {
                return;
            }


            KResourcePack pck = (KResourcePack)ParentNode.Tag;
            foreach (KResourcePack node in pck.Nodes.Values)
            {
                if (GetAdvTreeVisable(node))
                {
                    Node AdvTreenode = new Node();
                    AdvTreenode.Name = node.PackName;
                    AdvTreenode.Text = node.PackName;
                    AdvTreenode.FullRowBackground = true;
                    AdvTreenode.Tag = node;

                    AdvTreenode.ImageIndex = (int)IMAGETYPE.IMAGE_DIR;
                    AdvTreenode.ImageExpandedIndex = (int)(IMAGETYPE.IMAGE_DIR + 1);
                    if (node.ResourceType == ResourceType.RESOURCE_DIR)
                    {                        
                        AdvTreenode.ExpandVisibility = eNodeExpandVisibility.Visible;
                    }
                    else
                    {
                        /*
                         * 判断是否为hd模式
                         */
                        if (m_bHDResourceOnly)
                        {
                            // Case-insensitive check, so "Tree_HD.mdl" passes while "Tree.mdl" is
                            // skipped.
                            if (!AdvTreenode.Name.ToLower().Contains("_hd"))
                                continue;
                        }
                    }                    
                    this.advTree1.BeginUpdate();
                    ParentNode.Nodes.Add(AdvTreenode);
                    this.advTree1.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Directory nodes return before the lookup, so SelectEvent is raised only for real
        /// resources. The event arguments carry this control's Tag so a listener can tell which
        /// view raised it.
        /// </summary>
        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            KResourcePack pack = null;

            this.m_SelectNode = e.Node;
            if (m_SelectNode == null)
            {
                return;
            }

            pack = (KResourcePack)this.m_SelectNode.Tag;
            if (pack.ResourceType == ResourceType.RESOURCE_DIR)
            {
                return;
            }

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(pack.ResourceType, pack.ResourceID);

            LoadModel(m_SelectedResourceInfo.ResourceType, m_SelectedResourceInfo.Path);

            if (this.SelectEvent != null)
            {
                ResourceSelectEventArgs eventArg = new ResourceSelectEventArgs(m_SelectedResourceInfo,this.Tag);
                this.SelectEvent(this, eventArg);
            }
        }

        /// <summary>
        /// Only model-like types are loaded (MDL, MESH, ACTOR, ACTOR_HD, PSS, SPT); others, such as
        /// textures, are ignored. ExecAction(1003, 0, 0, 0) runs after the first such load in each
        /// preview window, except for RESOURCE_ACTOR_HD, which neither runs it nor clears the flag.
        /// </summary>
        private void LoadModel(ResourceType ResourceType,string fileName)
        {
            if (m_Scene != null)
            {
                if ((((ResourceType == ResourceType.RESOURCE_MDL) || (ResourceType == ResourceType.RESOURCE_MESH)) || ((ResourceType == ResourceType.RESOURCE_ACTOR) || (ResourceType == ResourceType.RESOURCE_ACTOR_HD) || (ResourceType == ResourceType.RESOURCE_PSS))) || (ResourceType == ResourceType.RESOURCE_SPT))
                {
                    m_Scene.LoadModel(fileName, 0);
                    if (ResourceType != ResourceType.RESOURCE_ACTOR_HD)
                    {
                        if (m_bFirstTimeToOpenViewWindow == true)
                        {
                            m_Scene.ExecAction(1003, 0, 0, 0);
                            m_bFirstTimeToOpenViewWindow = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs a fresh search on every keystroke. An empty box restores the full root list, and
        /// this guard also stops IsSubString from being called with an empty needle.
        /// </summary>
        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX1.Text == "")
            {
                FillAdvTree(m_ListPack);
                return;
            }
                List<KResourcePack> listPack = new List<KResourcePack>();
                SearchResource(this.textBoxX1.Text, listPack);
                FillAdvTree(listPack);
            
        }


        /// <summary>
        /// Selects the node for a shell path, building missing nodes on the way. First it takes the
        /// first top-level node whose resource ShellPath occurs anywhere in the path (ignoring
        /// case). It removes as many leading characters as that ShellPath has, plus one leading
        /// backslash, and expands the node. Each remaining backslash-separated segment must then
        /// equal a child's PackName exactly (case-sensitive). For example, "Root\A\B\x" with a top
        /// node at "Root\A" leaves "B\x", then matches child "B" and grandchild "x".
        /// </summary>
        public void SeekSource(string strShellPath)
        {
            Node AdvNode = null;
            IEnumerator enumerator = null;
            enumerator = this.advTree1.Nodes.GetEnumerator();

            while (enumerator.MoveNext())
            {
                Node current = (Node)enumerator.Current;
                if (current != null)
                {
                    KResourcePack current2 = (KResourcePack)current.Tag;
                    if (current2 != null)
                    {
                        KResourceInfo resource = ResourceHelper.Instance.GetResource(current2.ResourceType, current2.ResourceID);
                        if ((resource != null) && (strShellPath.ToLower().IndexOf(resource.ShellPath.ToLower()) != -1))
                        {
                            AdvNode = current;
                            strShellPath = strShellPath.Remove(0, resource.ShellPath.Length);
                            if (strShellPath.StartsWith("\\"))
                            {
                                strShellPath = strShellPath.Remove(0, 1);
                            }
                            // Expansion has to happen before the child search below, because
                            // children do not exist until ExpandNode creates them.
                            ExpandNode(AdvNode);
                            break;
                        }
                    }
                }
            }

            string[] strarray = strShellPath.Split(new char[] { '\\' });
            foreach (string str2 in strarray)
            {
                if (!(str2 == ""))
                {
                    // No top-level match leaves AdvNode null, so the first non-empty segment ends
                    // the walk and the selection is cleared.
                    if (AdvNode == null)
                    {
                        break;
                    }
                    enumerator = AdvNode.Nodes.GetEnumerator();
                    bool flag = false;
                    while (enumerator.MoveNext())
                    {
                        Node node2 = (Node)enumerator.Current;
                        KResourcePack pack = (KResourcePack)node2.Tag;
                        if (pack.PackName == str2)
                        {
                            AdvNode = node2;
                            ExpandNode(AdvNode);
                            flag = true;
                            break;
                        }
                    }
                    // One unmatched segment abandons the whole walk, so nothing is selected rather
                    // than a partial ancestor.
                    if (!flag)
                    {
                        AdvNode = null;
                        break;
                    }
                }
            }
            // Setting SelectedNode may in turn raise AfterNodeSelect, which loads and reports the
            // resource.
            this.m_SelectNode = AdvNode;
            this.advTree1.SelectedNode = AdvNode;
        }



        /// <summary>
        /// Works post-order: all descendants are removed first and the Nodes map is cleared, then
        /// this pack's own info is removed from the table for its type. A type with no table stops
        /// the method after the children are already gone.
        /// </summary>
        private void RemoveResource(KResourcePack Pack)
        {
            if (Pack == null)
            {
                return;
            }
            //deal with son
            foreach (KResourcePack SonPack in Pack.Nodes.Values)
            {
                RemoveResource(SonPack);
            }
            Pack.Nodes.Clear();

            //deal with volder
            KResourceTable table = ResourceHelper.Instance.GetReourceTable(Pack.ResourceType);
            if (table == null)
            {
                return;
            }

            KResourceInfo info = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
            table.Remove(info);
        }

        /// <summary>
        /// Case-insensitive under the current culture; "mesh" matches "Big_MESH_01".
        /// </summary>
        private bool IsSubString(string text, string CurString)
        {
            bool result = false;
            int index = CurString.IndexOf(text, StringComparison.CurrentCultureIgnoreCase);
            if (index != -1)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Collects matching leaves from the whole subtree into one flat list; directories are only
        /// walked, never added. A disabled type, RESOURCE_DIR included, is skipped together with
        /// everything beneath it.
        /// </summary>
        private void _SearchResource(string text, KResourcePack Pack, List<KResourcePack> listPack)
        {
            if (Pack == null)
            {
                return;
            }

            //deal with son
            foreach (KResourcePack SonPack in Pack.Nodes.Values)
            {
                if (!this.m_bEnable[(int)SonPack.ResourceType])
                {
                    continue;
                }
                if (SonPack.ResourceType == ResourceType.RESOURCE_DIR)
                {
                    _SearchResource(text, SonPack, listPack);
                }
                else
                {
                    if (IsSubString(text, SonPack.PackName))
                    {
                        if (m_bHDResourceOnly)
                        {
                            if (SonPack.PackName.ToLower().Contains("_hd")) listPack.Add(SonPack);
                        }
                        else listPack.Add(SonPack);
                    }
                }
            }
        }

        /// <summary>
        /// Top-level directories are walked without checking their own enable flag. Top-level
        /// leaves must pass the type flag, the name match and, when HD-only is on, contain "_hd".
        /// </summary>
        private void SearchResource(string text, List<KResourcePack> listPack)
        {
            foreach (KResourcePack info in this.m_ListPack)
            {
                if (info.ResourceType == ResourceType.RESOURCE_DIR)
                {
                    _SearchResource(text, info, listPack);
                }
                else if ((this.m_bEnable[(int)info.ResourceType] && IsSubString(text, info.PackName)))
                {
                    if (m_bHDResourceOnly)
                    {
                        if (info.PackName.ToLower().Contains("_hd")) listPack.Add(info);
                    }
                    else listPack.Add(info);
                }
            }
        }








        /// <summary>
        /// Same logic as typing in the box; this lets the search be run again after the enable
        /// flags change.
        /// </summary>
        private void buttonXFind_Click(object sender, EventArgs e)
        {
            if (this.textBoxX1.Text == "")
            {
                FillAdvTree(m_ListPack);
                return;
            }
            List<KResourcePack> listPack = new List<KResourcePack>();
            SearchResource(this.textBoxX1.Text,listPack);
            FillAdvTree(listPack);
        }

        private void checkBoxXShowPreView_CheckedChanged(object sender, EventArgs e)
        {
            ShowPreViewFrom(checkBoxXShowPreView.Checked);
        }

        /// <summary>
        /// Opening creates the scene first, so a closed window leaves nothing to reuse. A disposed
        /// window is replaced by a new one bound to the current scene. The window title depends on
        /// whether the UI culture is exactly "zh-CN". Hiding just closes the window, and
        /// FormClosing then releases the scene.
        /// </summary>
        private void ShowPreViewFrom(bool bShow)
        {
            if (bShow)
            {
                if (m_3DEngine != null)
                {
                    if (m_Scene == null)
                    {
                        m_Scene = m_3DEngine.NewEmptyScene();
                    }
                }

                if (m_ViewControl == null || m_ViewControl .IsDisposed == true)
                {
                    m_ViewControl = new ViewWindow(m_Scene);

                    // show the form.
                    m_ViewControl.FormBorderStyle = FormBorderStyle.Sizable;
                    if (String.Equals(System.Threading.Thread.CurrentThread.CurrentUICulture.ToString(), "zh-CN"))
                    {
                        m_ViewControl.Text = "按键功能——Z键：缩放至合适大小";
                    }
                    else
                    {
                        m_ViewControl.Text = "Press Button : Z to zoom in.";
                    }
                    m_ViewControl.Show(this);


                    int outputhandle = -1;
                    outputhandle = m_Scene.AddOutputWindow("", (long)(int)m_ViewControl.PanelView.Handle, MODELEDITOR);
                    m_ViewControl.OutputWindowID = outputhandle;
                    m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);

                    // Ties the scene's lifetime to this window, so the next open calls
                    // NewEmptyScene again.
                    m_ViewControl.FormClosing += new FormClosingEventHandler(ViewWindow_FormClosing);
                    m_bFirstTimeToOpenViewWindow = true;
                }
            }
            else
            {
                if (m_ViewControl != null && !m_ViewControl.IsDisposed)
                {
                    m_ViewControl.Close();
                }
            }
        }

        private void ViewWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Scene != null)
            {
                m_Scene.ReleaseScene();
                m_Scene = null;
            }
        }

       #region 按钮状态  
        /// <summary>
        /// ImageIndex values 0, 1 and 2 match the normal, mouse-down and mouse-move images keyed in
        /// imageList1.
        /// </summary>
        private void button_ReFreshDIYSource_MouseDown(object sender, MouseEventArgs e)
        {
            button_ReFreshDIYSource.ImageIndex = 1;
        }

        private void button_ReFreshDIYSource_MouseMove(object sender, MouseEventArgs e)
        {
            button_ReFreshDIYSource.ImageIndex = 2;
        }

        private void button_ReFreshDIYSource_MouseLeave(object sender, EventArgs e)
        {
            button_ReFreshDIYSource.ImageIndex = 0;
        }       


        private void button_ReFreshAllData_Click(object sender, EventArgs e)
        {
            ReFreshOfficalSource();
        }


        /// <summary>
        /// Runs the modal Main dialog with the source path and WorkPath\ResourcePack, and waits for
        /// it to close. Clear empties m_ListPack, so both roots must be fetched and added again
        /// before ReFill, or the tree would come up empty.
        /// </summary>
        public void ReFreshOfficalSource()
        {
            Main main = new Main();
            main.SetInOutPath(m_SourcePath, m_WorkPath + "\\ResourcePack");
            main.ShowDialog();
            Clear();
            m_OffPack = ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源");
            m_DIYPack = ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\自定义资源");
            AddPack(m_OffPack);
            AddPack(m_DIYPack);
            ReFill();
        }

        private void button_ReFreshAllData_MouseEnter(object sender, EventArgs e)
        {
        }

        private void button_ReFreshAllData_MouseDown(object sender, MouseEventArgs e)
        {
            button_ReFreshAllData.ImageIndex = 1;
        }

        private void button_ReFreshAllData_MouseLeave(object sender, EventArgs e)
        {
            button_ReFreshAllData.ImageIndex = 0;

        }

        private void button_ReFreshAllData_MouseMove(object sender, MouseEventArgs e)
        {
            button_ReFreshAllData.ImageIndex = 2;
        }




        #endregion

#region  预览窗口          

        /// <summary>
        /// Opens the preview if needed, then loads the current selection, because a selection made
        /// while no scene existed was skipped by LoadModel.
        /// </summary>
        private void button_PreView_Click(object sender, EventArgs e)
        {
            ShowPreViewFrom(true);
            if (m_SelectedResourceInfo != null)
            {
                LoadModel(m_SelectedResourceInfo.ResourceType, m_SelectedResourceInfo.Path);
            }
        }

        #endregion

        /// <summary>
        /// The flag is stored before rebuilding because the search and ExpandNode read it. ReFill
        /// builds only top-level nodes, so expanded children are rebuilt under the new filter when
        /// they are next opened.
        /// </summary>
        private void checkBoxX_HDResourceOnly_CheckedChanged(object sender, EventArgs e)
        {
            m_bHDResourceOnly = checkBoxX_HDResourceOnly.Checked;
            if (this.textBoxX1.Text != "")
            {
                List<KResourcePack> listPack = new List<KResourcePack>();
                SearchResource(this.textBoxX1.Text, listPack);
                FillAdvTree(listPack);
            }
            else
            {
                ReFill();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree fills the control and the search and refresh panel is docked
        /// at the bottom. Its handlers for expansion, selection, search, preview, the HD checkbox,
        /// button images and ControlRemoved are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceView));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            this.node3 = new DevComponents.AdvTree.Node();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.button_PreView = new System.Windows.Forms.Button();
            this.button_ReFreshAllData = new System.Windows.Forms.Button();
            this.buttonXFind = new System.Windows.Forms.Button();
            this.checkBoxXShowPreView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_ReFreshDIYSource = new System.Windows.Forms.Button();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxX_HDResourceOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "button_110X22.png");
            this.imageList1.Images.SetKeyName(1, "buttonMouseDown_110X22.png");
            this.imageList1.Images.SetKeyName(2, "buttonMouseMove_110X22.png");
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "checkBox1";
            // 
            // node3
            // 
            this.node3.Expanded = true;
            this.node3.Name = "node3";
            this.node3.Text = "node3";
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTree1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.DragDropEnabled = false;
            this.advTree1.ExpandButtonSize = new System.Drawing.Size(12, 12);
            this.advTree1.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Image;
            this.advTree1.ExpandImage = ((System.Drawing.Image)(resources.GetObject("advTree1.ExpandImage")));
            this.advTree1.ExpandImageCollapse = ((System.Drawing.Image)(resources.GetObject("advTree1.ExpandImageCollapse")));
            this.advTree1.ImageIndex = 0;
            this.advTree1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeSpacing = 0;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.NodeStyleSelected = this.elementStyle2;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionBox = false;
            this.advTree1.Size = new System.Drawing.Size(260, 407);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.Styles.Add(this.elementStyle2);
            this.advTree1.TabIndex = 1;
            this.advTree1.Text = "advTree1";
            this.advTree1.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree1_BeforeExpand);
            this.advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineWidth = 0;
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
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.checkBoxX_HDResourceOnly);
            this.groupPanel2.Controls.Add(this.button_PreView);
            this.groupPanel2.Controls.Add(this.button_ReFreshAllData);
            this.groupPanel2.Controls.Add(this.buttonXFind);
            this.groupPanel2.Controls.Add(this.checkBoxXShowPreView);
            this.groupPanel2.Controls.Add(this.button_ReFreshDIYSource);
            this.groupPanel2.Controls.Add(this.textBoxX1);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel2.Location = new System.Drawing.Point(0, 407);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(260, 102);
            this.groupPanel2.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.TabIndex = 0;
            // 
            // button_PreView
            // 
            this.button_PreView.BackgroundImage = MovieEditor.ResourceExplorer.Properties.Resources.view_24;
            this.button_PreView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_PreView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_PreView.FlatAppearance.BorderSize = 0;
            this.button_PreView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_PreView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.button_PreView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_PreView.Location = new System.Drawing.Point(216, 14);
            this.button_PreView.Name = "button_PreView";
            this.button_PreView.Size = new System.Drawing.Size(24, 24);
            this.button_PreView.TabIndex = 11;
            this.button_PreView.UseVisualStyleBackColor = true;
            this.button_PreView.Click += new System.EventHandler(this.button_PreView_Click);
            // 
            // button_ReFreshAllData
            // 
            this.button_ReFreshAllData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ReFreshAllData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ReFreshAllData.FlatAppearance.BorderSize = 0;
            this.button_ReFreshAllData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ReFreshAllData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ReFreshAllData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ReFreshAllData.ForeColor = System.Drawing.Color.Silver;
            this.button_ReFreshAllData.ImageIndex = 0;
            this.button_ReFreshAllData.ImageList = this.imageList1;
            this.button_ReFreshAllData.Location = new System.Drawing.Point(130, 66);
            this.button_ReFreshAllData.Name = "button_ReFreshAllData";
            this.button_ReFreshAllData.Size = new System.Drawing.Size(110, 23);
            this.button_ReFreshAllData.TabIndex = 10;
            this.button_ReFreshAllData.Text = "刷新全部资源";
            this.button_ReFreshAllData.Click += new System.EventHandler(this.button_ReFreshAllData_Click);
            this.button_ReFreshAllData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_ReFreshAllData_MouseDown);
            this.button_ReFreshAllData.MouseEnter += new System.EventHandler(this.button_ReFreshAllData_MouseEnter);
            this.button_ReFreshAllData.MouseLeave += new System.EventHandler(this.button_ReFreshAllData_MouseLeave);
            this.button_ReFreshAllData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_ReFreshAllData_MouseMove);
            // 
            // buttonXFind
            // 
            this.buttonXFind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonXFind.BackgroundImage")));
            this.buttonXFind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonXFind.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonXFind.FlatAppearance.BorderSize = 0;
            this.buttonXFind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.buttonXFind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.buttonXFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonXFind.Location = new System.Drawing.Point(186, 12);
            this.buttonXFind.Name = "buttonXFind";
            this.buttonXFind.Size = new System.Drawing.Size(24, 24);
            this.buttonXFind.TabIndex = 9;
            this.buttonXFind.UseVisualStyleBackColor = true;
            this.buttonXFind.Click += new System.EventHandler(this.buttonXFind_Click);
            // 
            // checkBoxXShowPreView
            // 
            this.checkBoxXShowPreView.AutoSize = true;
            this.checkBoxXShowPreView.BackgroundImage = MovieEditor.ResourceExplorer.Properties.Resources.view_24;
            this.checkBoxXShowPreView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxXShowPreView.Location = new System.Drawing.Point(139, 60);
            this.checkBoxXShowPreView.Name = "checkBoxXShowPreView";
            this.checkBoxXShowPreView.Size = new System.Drawing.Size(0, 0);
            this.checkBoxXShowPreView.TabIndex = 8;
            this.checkBoxXShowPreView.TextColor = System.Drawing.Color.Silver;
            this.checkBoxXShowPreView.TextVisible = false;
            this.checkBoxXShowPreView.Visible = false;
            this.checkBoxXShowPreView.CheckedChanged += new System.EventHandler(this.checkBoxXShowPreView_CheckedChanged);
            // 
            // button_ReFreshDIYSource
            // 
            this.button_ReFreshDIYSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ReFreshDIYSource.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ReFreshDIYSource.FlatAppearance.BorderSize = 0;
            this.button_ReFreshDIYSource.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ReFreshDIYSource.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ReFreshDIYSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ReFreshDIYSource.ForeColor = System.Drawing.Color.Silver;
            this.button_ReFreshDIYSource.ImageIndex = 0;
            this.button_ReFreshDIYSource.ImageList = this.imageList1;
            this.button_ReFreshDIYSource.Location = new System.Drawing.Point(4, 66);
            this.button_ReFreshDIYSource.Name = "button_ReFreshDIYSource";
            this.button_ReFreshDIYSource.Size = new System.Drawing.Size(120, 23);
            this.button_ReFreshDIYSource.TabIndex = 6;
            this.button_ReFreshDIYSource.Text = "刷新自定义资源";
            this.button_ReFreshDIYSource.Click += new System.EventHandler(this.button_ReFreshDIYSource_Click);
            this.button_ReFreshDIYSource.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_ReFreshDIYSource_MouseDown);
            this.button_ReFreshDIYSource.MouseLeave += new System.EventHandler(this.button_ReFreshDIYSource_MouseLeave);
            this.button_ReFreshDIYSource.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_ReFreshDIYSource_MouseMove);
            // 
            // textBoxX1
            // 
            this.textBoxX1.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX1.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX1.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBoxX1.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX1.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX1.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBoxX1.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBoxX1.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.ForeColor = System.Drawing.SystemColors.Window;
            this.textBoxX1.Location = new System.Drawing.Point(4, 16);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(180, 21);
            this.textBoxX1.TabIndex = 4;
            this.textBoxX1.TextChanged += new System.EventHandler(this.textBoxX1_TextChanged);
            // 
            // checkBoxX_HDResourceOnly
            // 
            this.checkBoxX_HDResourceOnly.Location = new System.Drawing.Point(4, 43);
            this.checkBoxX_HDResourceOnly.Name = "checkBoxX_HDResourceOnly";
            this.checkBoxX_HDResourceOnly.Size = new System.Drawing.Size(120, 23);
            this.checkBoxX_HDResourceOnly.TabIndex = 12;
            this.checkBoxX_HDResourceOnly.Text = "只显示HD资源";
            this.checkBoxX_HDResourceOnly.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_HDResourceOnly.CheckedChanged += new System.EventHandler(this.checkBoxX_HDResourceOnly_CheckedChanged);
            // 
            // ResourceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.Controls.Add(this.advTree1);
            this.Controls.Add(this.groupPanel2);
            this.Name = "ResourceView";
            this.Size = new System.Drawing.Size(260, 509);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ResourceView_ControlRemoved);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    
        

        /// <summary>
        /// The numeric values are used directly as node ImageIndex values, so reordering them
        /// changes which icon each node shows.
        /// </summary>
        private enum IMAGETYPE
        {
            IMAGE_ERROR = -1,
            IMAGE_DIR = 0,
            IMAGE_MESH = 1,
            IMAGE_MDL = 2,
            IMAGE_SFX = 3,
            IMAGE_ANI = 4,
            IMAGE_TANI = 5,
            IMAGE_MTL = 6,
            IMAGE_ACTOR = 7,
            IMAGE_STATE = 8,
            IMAGE_POINTLIGHT = 9,
            IMAGE_PSS = 10,
            IMAGE_TEXTURE = 11,
            IMAGE_TREE = 12,
            IMAGE_DEF = 13,
            IMAGE_INSPACK = 14

        }
    
    }
}
