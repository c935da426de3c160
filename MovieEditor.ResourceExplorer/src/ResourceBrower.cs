/*
 * Implements a resource picker dialog: a directory tree on the left, a flat file list in the
 * middle, and a 3D preview on the right. Registered resource packs, and optionally the rows of a
 * map table file, become directory roots, and pack roots load their children only when first
 * expanded. Selecting a directory or running a search fills the file list, filtered by the
 * m_bEnable type flags, the keyword box and the HD and LOD checkboxes. Selecting a file previews
 * it in a scene the dialog creates and releases itself, and OK raises SelectEvent and closes.
 * Callers add packs and set type flags before calling InitResourceBrower, which builds the tree
 * from that state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using MovieEngineCLR;
using ResourcePack;

namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// Every node in both trees is one of two kinds, and each handler tells them apart by Tag. A
    /// KResourcePack in Tag marks a pack node, and a null Tag marks a table node whose Name holds a
    /// file name (directory tree) or a RepresentID (file list).
    /// </summary>
    public class ResourceBrower : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Pairs a pack with the bShow flag that decides how InitDircectoryUsingResourcePack shows
        /// it.
        /// </summary>
        private class KPackInfo
        {
            private KResourcePack m_Pack;
            private bool m_bShow;

            public KResourcePack Pack 
            {
                get { return m_Pack; }
                set { m_Pack = value; }
            }

            public bool bShow
            {
                get { return m_bShow; }
                set { m_bShow = value; }
            }
        }

        /// <summary>
        /// Passed as the last argument of AddOutputWindow in InitViewFrom and used nowhere else.
        /// </summary>
        const int MODELEDITOR = 2;
        /// <summary>
        /// Sets the length of m_bEnable. Every ResourceType cast to int and used as an index must
        /// be below this count.
        /// </summary>
        private const int TYPECOUNT = 20;

        /// <summary>
        /// One flag per resource type, indexed by the ResourceType value cast to int.
        /// </summary>
        private bool[] m_bEnable = new bool[TYPECOUNT];
        /// <summary>
        /// Assigned only by the OK handler on a pack node, from ResourceHelper.GetResource.
        /// </summary>
        private KResourceInfo m_SelectedResourceInfo;    //选中的资源绝对信息
        private string m_WorkPath;                      //工作路径
        private string m_SourcePath;                    //Source路径
        private KGEngineCLR m_3DEngine;                 //管理系统(3D引擎)
        private KGSceneCLR m_Scene;                     //场景
        private ViewWindow m_ViewControl;               //视图窗口
        /// <summary>
        /// Filled by AddPack and never cleared here, so it keeps growing across refreshes. Its
        /// order is the order of the directory roots, and "search all" walks every entry in it.
        /// </summary>
        private List<KPackInfo> m_ListPack = new List<KPackInfo>();
        /// <summary>
        /// Folder holding MapTable.tab and the per-map table files it names. Each table path is
        /// built by appending a backslash and a file name to it.
        /// </summary>
        private string m_strResourcePath = Application.StartupPath + @"\source\NPCTemplate";
        /// <summary>
        /// Loaded by InitDircectoryUsingResourceTable, or lazily by GetResourceTable when still
        /// null. Its rows must have MapName and TabFileName columns, or the DataRow indexer throws.
        /// </summary>
        private DataTable m_mapTable;
        /// <summary>
        /// Null until the first table search. After that it holds every row of every per-map table,
        /// cut down to Name and RepresentID.
        /// </summary>
        private DataTable m_totalResourceTable;
        //用来控制第一次读取模型
        private bool m_bFirstTimeToOpenViewWindow = true;
        /// <summary>
        /// Can be turned on by a caller through EnableResourceTable, and is turned off again if
        /// MapTable.tab is missing when the directory tree is built.
        /// </summary>
        private bool m_bEnableResourceTable = false;
        /// <summary>
        /// Mirrors checkBoxX_HDResourceOnly. It is read while file nodes are built, and the
        /// checkbox handler also updates nodes already listed.
        /// </summary>
        private bool m_bHDResourceOnly = false;
        /// <summary>
        /// Mirrors checkBoxX_HideLod, in the same way as the HD flag.
        /// </summary>
        private bool m_bHideLodResource = false;
        /// <summary>
        /// Raised only from the OK button handler, after a file node has been selected.
        /// </summary>
        public event ResouceSelectEvent SelectEvent;	

        #region property
        /// <summary>
        /// Returns the live array rather than a copy, so callers change the filter by writing into
        /// it. New values only affect nodes built after the write, not ones already in the trees.
        /// </summary>
        public bool[] EnableResource
        {
            get
            {
                return m_bEnable;
            }
        }

        public KResourceInfo SelectedResource
        {
            get { return m_SelectedResourceInfo; }
        }

        /// <summary>
        /// Must be true before InitResourceBrower for table roots to be added to the directory
        /// tree. Setting it later only affects file-list loading and searches.
        /// </summary>
        public bool EnableResourceTable
        {
            get { return m_bEnableResourceTable; }
            set { m_bEnableResourceTable = value; }
        }
        #endregion

        #region 构造
        enum IMAGETYPE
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
            IMAGE_DEF,
        };

        /// <summary>
        /// _3DEngine may be null. In that case no scene or view is created, and LoadModel and
        /// LoadModelByRepresentID return without doing anything.
        /// </summary>
        public ResourceBrower(KGEngineCLR _3DEngine, string strWorkpath, string strSourcePath)
        {
            InitializeComponent();
            
            this.m_3DEngine = _3DEngine;
            this.m_WorkPath = strWorkpath;
            this.m_SourcePath = strSourcePath;
            // This overrides the startup-path default above, so table files are read from the work
            // path.
            this.m_strResourcePath = strWorkpath + @"\source\NPCTemplate";
            // Only type 1 is enabled by default. Callers turn on more types through EnableResource
            // before InitResourceBrower. Because IsHaveNeedSubType ignores index 1, at least one
            // other type must be enabled for sub-folders to appear.
            m_bEnable[1] = true;

            // NewEmptyScene may also yield null. The second check then keeps InitViewFrom from
            // running with no scene.
            if (m_3DEngine != null)
            {
                m_Scene = m_3DEngine.NewEmptyScene();
            }
            if (m_Scene != null)
            {
                InitViewFrom();
            }
        }

        /// <summary>
        /// Embeds a ViewWindow form inside panelView and binds the scene's output to it.
        /// </summary>
        private void InitViewFrom()
        {
            m_ViewControl = new ViewWindow(m_Scene);
            // A Form can only be added to another control's Controls collection when TopLevel is
            // false; WinForms throws otherwise.
            m_ViewControl.TopLevel = false;
            panelView.Controls.Add(m_ViewControl);
            m_ViewControl.Show();
            m_ViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            long ViewID = -1;
            // The output window is bound to the inner panel's handle, not the form's. The panel
            // must exist before this call, which is why Show comes first.
            ViewID = m_Scene.AddOutputWindow("", (long)m_ViewControl.PanelView.Handle, ResourceBrower.MODELEDITOR);
            // The view keeps the window ID returned by the scene so it can refer to this output
            // later.
            m_ViewControl.OutputWindowID = ViewID;
            // Resizing the view forwards to m_Scene.OnResizeWindow through ViewSizeChanged.
            m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);
            // A new view starts without a model, so the next LoadModel or LoadModelByRepresentID
            // runs the first-time action again.
            m_bFirstTimeToOpenViewWindow = true;
        }

        //初始化公用资源浏览器
        public void InitResourceBrower()
        {
            // The file list is cleared after the rebuild, so a refresh drops any search results
            // and the current file selection.
            InitDirectoryAdvTree();
            advTree_File.Nodes.Clear();
        }

        //添加需要显示的Pack树
        public void AddPack(KResourcePack Pack,bool bShow = true)
        {
            // Null packs are ignored. Duplicates are not checked, so adding the same pack twice
            // gives it two roots.
            if (Pack != null)
            {
                KPackInfo PackInfo = new KPackInfo();
                PackInfo.Pack = Pack;
                PackInfo.bShow = bShow;
                m_ListPack.Add(PackInfo);
            }
        }
        #endregion

        #region Directory Tree相关
        //初始目录树控件
        void InitDircectoryUsingResourcePack()
        {
            // For each pack, bShow true adds the pack itself as a root. False lifts its direct
            // children up to roots, so the pack's own name is hidden.
            foreach (KPackInfo PackInfo in m_ListPack)
            {
                // Begin and end update are paired per pack, so each pack's roots are added in one
                // redraw.
                advTree_Directory.BeginUpdate();
                if (PackInfo.bShow)
                {
                    Node RootNode = new Node();
                    RootNode.FullRowBackground = true;
                    RootNode.Text = PackInfo.Pack.PackName;
                    RootNode.Name = PackInfo.Pack.PackName;
                    RootNode.Tag = PackInfo.Pack;
                    advTree_Directory.Nodes.Add(RootNode);
                    // Only packs that hold an enabled type below them get an expand button. Their
                    // children are then added on demand by ExpandNode.
                    if (IsExpandVisibility(PackInfo.Pack))
                    {
                        RootNode.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
                    }
                }
                else
                {
                    // Lifted children are added without the IsHaveNeedSubType test that ExpandNode
                    // applies. Every direct child of a hidden pack becomes a root, even one with
                    // no enabled content.
                    foreach (KResourcePack ChildPack in PackInfo.Pack.Nodes.Values)
                    {
                        Node NewNode = new Node();
                        NewNode.FullRowBackground = true;
                        NewNode.Text = ChildPack.PackName;
                        NewNode.Name = ChildPack.PackName;
                        NewNode.Tag = ChildPack;
                        advTree_Directory.Nodes.Add(NewNode);
                        if (IsExpandVisibility(ChildPack))
                        {
                            NewNode.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
                        }
                    }
                }
                advTree_Directory.EndUpdate();
            }
        }

        void InitDircectoryUsingResourceTable()
        {
            // Table mode rests on MapTable.tab under the NPC template folder. If the file is
            // missing, table mode is switched off for the whole life of the dialog, not just for
            // this fill.
            string MapTablePath = m_strResourcePath + @"\MapTable.tab";
            if (!System.IO.File.Exists(MapTablePath))
            {
                m_bEnableResourceTable = false;
                return;
            }
            // If the file exists but cannot be read, the method returns with no table roots, and
            // table mode stays on.
            m_mapTable = FileHelper.ReadTabFile(MapTablePath);
            if (m_mapTable==null)
            {
                return;
            }
            
            foreach (DataRow dr in m_mapTable.Rows)
            {
                // A map table with N rows gives N table roots. All of them have a null Tag, so
                // ExpandNode leaves them childless.
                advTree_Directory.BeginUpdate();
                Node NewNode = new Node();
                NewNode.FullRowBackground = true;
                // For table nodes, Name carries the table file name and Text the map name.
                // LoadResourceTable and SearchSelectedTable read the file from Name.
                NewNode.Text = Convert.ToString(dr["MapName"]);
                NewNode.Name = Convert.ToString(dr["TabFileName"]);
                NewNode.Tag = null;
                advTree_Directory.Nodes.Add(NewNode);
                advTree_Directory.EndUpdate();
            }
        }

        /// <summary>
        /// Clears the whole directory tree, then adds pack roots first and table roots after them.
        /// </summary>
        void InitDirectoryAdvTree()
        {
            advTree_Directory.Nodes.Clear();
            InitDircectoryUsingResourcePack();
            if (m_bEnableResourceTable)
            {
                InitDircectoryUsingResourceTable();
            }
        }

        //扩展节点
        private void advTree_Directory_BeforeExpand(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            // Runs before the expansion is drawn, so the children added by ExpandNode are visible
            // at once. The event is never cancelled.
            Node ParentNode = e.Node;
            ExpandNode(ParentNode);
        }
        
        //扩展节点
        void ExpandNode(Node ParentNode)
        {
            if (ParentNode == null)
            {
                return;
            }
            // Children are loaded lazily on the first expand. A node that already has children
            // counts as loaded and is not filled again, so removing its children would cause a
            // reload on the next expand.
            if (ParentNode.Nodes.Count > 0)
            {
                return;
            }
            // A null Tag marks a node that comes from the table file rather than a resource pack.
            // Such nodes have nothing to expand.
            KResourcePack CurPack=(KResourcePack)ParentNode.Tag;
            if (CurPack == null)
            {
                return;
            }
            // Each child of the expanded pack becomes a sub-folder when it passes both tests
            // below. The children that fail show up only in the file list when this folder is
            // selected.
            foreach (KResourcePack ChildPack in CurPack.Nodes.Values)
            {
                bool bHaveChild = false;
                bHaveChild = IsExpandVisibility(ChildPack);
                // Children without sub-packs, as IsHaveSub reports them, are never folders in this
                // tree.
                if (!ChildPack.IsHaveSub())
                {
                    continue;
                }
                if (!IsHaveNeedSubType(ChildPack))
                {
                    continue;
                }
                Node NewNode = new Node();
                NewNode.FullRowBackground = true;
                NewNode.Name = ChildPack.PackName;
                NewNode.Text = ChildPack.PackName;
                NewNode.Tag = ChildPack;
                advTree_Directory.BeginUpdate();
                ParentNode.Nodes.Add(NewNode);
                // A sub-folder gets an expand button only if one of its own children passes
                // IsHaveNeedSubType, so the button marks folders that will yield sub-folders.
                if (bHaveChild)
                {
                    NewNode.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
                }
                advTree_Directory.EndUpdate();
            }
        }

        //是否显示扩展属性
        bool IsExpandVisibility(KResourcePack Pack)
        {
            // A null pack counts as empty. Otherwise the result is true when at least one direct
            // child passes IsHaveNeedSubType, and the pack's own type is not tested. For example,
            // a pack whose only child holds type 1 content gets false.
            if (Pack == null)
            {
                return false;
            }
            foreach (KResourcePack ChildPack in Pack.Nodes.Values)
            {
                if (IsHaveNeedSubType(ChildPack))
                {
                    return true;
                }
            }
            return false;
        }

        //是否含有选择的资源类型
        bool IsHaveNeedSubType(KResourcePack Pack)
        {
            // Walks every enabled type index, 0 to TYPECOUNT - 1. A match on index 1 never counts,
            // so a pack whose only enabled content is type 1 gives false here. That pack is left
            // out of the lazily expanded tree and gets no expand button.
            for (int i = 0; i < m_bEnable.Length; i++)
            {
                if (m_bEnable[i])
                {
                    // HaveSubPackType is asked once per enabled index. The loop stops at the first
                    // enabled index other than 1 that the pack reports.
                    if (Pack.HaveSubPackType((ResourceType)i))
                    {
                        if (i != 1)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region File Tree 相关
        //加载子树
        void LoadResourcePack(KResourcePack Pack)
        {
            // Lists only the direct children of the selected pack and does not recurse. Settings
            // sub-packs are left out and reached through the directory tree instead.
            if (Pack == null)
            {
                return;
            }
            // The keyword is read from the search box at selection time, so text left in the box
            // also narrows a plain directory click.
            string strKeyWord = textBox_SearchKey.Text;
            foreach (KResourcePack ChildPack in Pack.Nodes.Values)
            {
                // This file-list filter compares the raw keyword against the pack name with case
                // kept, unlike the lowered search in SearchSource.
                if (strKeyWord != "")
                {
                    if (!IsSubString(strKeyWord,ChildPack.PackName))
                    {
                        continue;
                    }
                }
                Node NewNode = new Node();
                NewNode.FullRowBackground = true;
                NewNode.Name = ChildPack.PackName;
                NewNode.Text = ChildPack.PackName;
                NewNode.Tag = ChildPack;
                // Setting packs and packs of disabled types are not listed, so the node built
                // above is disposed again.
                if (ChildPack.ResourceType != ResourceType.RESOURCE_SETTING && m_bEnable[(int)ChildPack.ResourceType])
                {
                    // The HD and LOD filters hide nodes rather than skipping them. The checkbox
                    // handlers can then show them again without reloading. HD keeps only names
                    // containing "_hd" in any case, and LOD hides names containing "_lod".
                    if (m_bHDResourceOnly)
                    {
                        if (NewNode.Name.ToLower().Contains("_hd") == false)
                        {
                            NewNode.Visible = !m_bHDResourceOnly;
                        }
                    }
                    if (m_bHideLodResource)
                    {
                        if (NewNode.Name.ToLower().Contains("_lod"))
                        {
                            NewNode.Visible = !m_bHideLodResource;
                        }
                    }
                    // Hidden nodes are still added, so the checkbox handlers can toggle them
                    // without rebuilding the list.
                    advTree_File.Nodes.Add(NewNode);
                }
                else
                {
                    NewNode.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills the file list from one per-map table. Each row needs Name and RepresentID columns.
        /// </summary>
        void LoadResourceTable(string tableName)
        {
            string strKeyWord = textBox_SearchKey.Text;
            // tableName comes from the directory node's Name, which is the TabFileName column of
            // the map table.
            DataTable dt = FileHelper.ReadTabFile(m_strResourcePath + @"\" + tableName);
            if (dt == null)
            {
                // On an unreadable file the user is told, and the file list stays empty because
                // the caller has just cleared it.
                MessageBox.Show("资源文件错误");
                return;
            }
            // Rows are listed in file order. Rows that share a RepresentID are not merged.
            foreach (DataRow dr in dt.Rows)
            {
                    Node NewNode = new Node();
                    NewNode.FullRowBackground = true;
                    // For table rows, Name holds the RepresentID. It is parsed back to an int when
                    // the node is selected and returned as-is on OK.
                    NewNode.Name = Convert.ToString(dr["RepresentID"]);
                    NewNode.Text = Convert.ToString(dr["Name"]);
                    NewNode.Tag = null;
                if (m_bHDResourceOnly)
                {
                    if (NewNode.Text.ToLower().Contains("_hd") == false)
                    {
                        NewNode.Visible = !m_bHDResourceOnly;
                    }
                }
                if (m_bHideLodResource)
                {
                    if (NewNode.Text.ToLower().Contains("_lod"))
                    {
                        NewNode.Visible = !m_bHideLodResource;
                    }
                }
                // The keyword filter is applied after the HD and LOD visibility is set, so a row
                // that fails the keyword is disposed either way.
                if (strKeyWord == "" || IsSubString(strKeyWord, NewNode.Text))
                {
                    advTree_File.Nodes.Add(NewNode);
                }
                else
                {
                    NewNode.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs each time a directory is selected and replaces the whole file list.
        /// </summary>
        private void advTree_Directory_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            advTree_File.Nodes.Clear();
            // A table node is ignored while table mode is off, which leaves the file list empty.
            if (e.Node.Tag != null)
            {
                LoadResourcePack((KResourcePack)e.Node.Tag);
            }
            else
            {
                if (m_bEnableResourceTable)
                {
                    LoadResourceTable(Convert.ToString(e.Node.Name));
                }
            }
        }

        private void advTree_File_Click(object sender, EventArgs e)
        {
        }

        private void advTree_File_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 释放相关
        /// <summary>
        /// 释放资源
        /// </summary>
        private void ResourceBrower_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The scene created in the constructor is released when the form closes, so the
            // preview cannot be used again after this dialog has been closed.
            if (m_Scene != null)
            {
                // ReleaseScene runs on every close path, whether OK, Cancel or the window's close
                // box.
                m_Scene.ReleaseScene();
            }
        }

        /// <summary>
        /// 视图大小发生变化
        /// </summary>
        public void ViewSizeChanged(object sender, EventArgs e)
        {
            // This handler is attached only in InitViewFrom, which runs only when a scene exists,
            // so m_Scene is set here.
            m_Scene.OnResizeWindow();
        }
        #endregion

        private void button2_OK_Click(object sender, EventArgs e)
        {
            // With nothing selected in the file list, OK does nothing and the dialog stays open.
            if (advTree_File.SelectedNode == null)
            {
                return;
            }
            // A pack node reports its resolved resource info and ID. A table node has a null Tag
            // and reports its Name, which is the RepresentID, with no ID argument.
            if (advTree_File.SelectedNode.Tag != null)
            {
                KResourcePack PackNode = (KResourcePack)advTree_File.SelectedNode.Tag;
                if (PackNode == null)
                {
                    return;
                }
                // The resource is looked up again by type and ID instead of being taken from the
                // node, so the event carries ResourceHelper's current info.
                m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(PackNode.ResourceType, PackNode.ResourceID);
                if (SelectEvent != null)
                {
                    ResourceSelectEventArgs eventArg = new ResourceSelectEventArgs(m_SelectedResourceInfo, PackNode.ResourceID);
                    SelectEvent(this, eventArg);
                }
            }
            else
            {
                if (SelectEvent != null)
                {
                    ResourceSelectEventArgs eventArg = new ResourceSelectEventArgs(advTree_File.SelectedNode.Name, null);
                    SelectEvent(this, eventArg);
                }
            }
            // The dialog closes with OK even when SelectEvent has no subscribers. The caller can
            // then read SelectedResource, which stays null for table rows.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel reports DialogResult.No rather than Cancel, so callers must test for No.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Builds the merged table once and caches it. Later edits to the table files are not
        /// picked up until the form is recreated.
        /// </summary>
        private DataTable GetResourceTable()
        {
            if (m_totalResourceTable == null)
            {
                // The table is built only on the first call. Every later table search reads the
                // same cached rows.
                m_totalResourceTable = new DataTable();

                // Only these two columns exist, so ImportRow keeps just Name and RepresentID from
                // each source row and drops any other column.
                string[] columnNames = new string[] { "Name", "RepresentID" };
                // Both columns are typed as string, so ImportRow turns RepresentID values into
                // text.
                for (int index = 0; index < columnNames.Length; ++index)
                {
                    String column = columnNames[index];

                    if (m_totalResourceTable.Columns.Contains(column) == false)
                    {
                        m_totalResourceTable.Columns.Add(column, typeof(string));
                    }
                }

                // Reloads the map table if the directory tree never loaded it, for example when
                // table mode was enabled after InitResourceBrower.
                if (m_mapTable == null)
                {
                    m_mapTable = FileHelper.ReadTabFile(m_strResourcePath + @"\MapTable.tab");
                }

                if (m_mapTable != null)
                {
                    // Tables are merged in MapTable order. A RepresentID found in two tables
                    // appears twice in the merged result.
                    foreach (DataRow dr in m_mapTable.Rows)
                    {
                        string FileName = Convert.ToString(dr["TabFileName"]);
                        DataTable dt = FileHelper.ReadTabFile(m_strResourcePath + @"\" + FileName);
                        // A table file that cannot be read is skipped silently here, whereas
                        // LoadResourceTable shows a message box.
                        if (dt == null)
                        {
                            continue;
                        }
                        foreach (DataRow drModelInfo in dt.Rows)
                        {
                            m_totalResourceTable.ImportRow(drModelInfo);
                        }
                    }
                }
            }
            return m_totalResourceTable;
        }

        private void SearchAllResourcePack()
        {
            // Pack searches trim and lower the keyword. For example, " Hero " becomes "hero" and
            // matches a pack named "HERO_hd" once SearchSource lowers the name too.
            string strKeyWord = textBox_SearchKey.Text.Trim().ToLower();
            List<KResourcePack> SearchList = new List<KResourcePack>();
            foreach (KPackInfo Info in m_ListPack)
            {
                SearchSource(Info.Pack, strKeyWord, SearchList);
            }
            // Hits from all roots are gathered into one list first, then turned into file nodes in
            // that order.
            FillFileTree(SearchList);
        }

        /// <summary>
        /// Lists matching rows from the merged cache of every table. The keyword is used untrimmed
        /// and with case kept, unlike in the pack searches.
        /// </summary>
        private void SearchALLResourceTable()
        {
            string strKeyWord = textBox_SearchKey.Text;
            DataTable dt = GetResourceTable();
            foreach (DataRow dr in dt.Rows)
            {
                string SourceName = Convert.ToString(dr["Name"]);
                if (strKeyWord != "")
                {
                    // The keyword test runs before a node is built, so non-matching rows create no
                    // node here.
                    if (!IsSubString(strKeyWord, SourceName))
                    {
                        continue;
                    }
                }
                Node NewNode = new Node();
                NewNode.FullRowBackground = true;
                NewNode.Name =Convert.ToString(dr["RepresentID"]);
                NewNode.Text = SourceName;
                NewNode.Tag = null;
                if (m_bHDResourceOnly)
                {
                    if (NewNode.Text.ToLower().Contains("_hd") == false)
                    {
                        NewNode.Visible = !m_bHDResourceOnly;
                    }
                }
                if (m_bHideLodResource)
                {
                    if (NewNode.Text.ToLower().Contains("_lod"))
                    {
                        NewNode.Visible = !m_bHideLodResource;
                    }
                }
                // Nodes hidden by the HD or LOD filter are still added, so later checkbox changes
                // can show them.
                advTree_File.Nodes.Add(NewNode);
            }
        }

        private void SearchSelectedResourcePack(KResourcePack SelectPack)
        {
            string strKeyWord = textBox_SearchKey.Text.Trim().ToLower();
            List<KResourcePack> SearchList = new List<KResourcePack>();
            // From button_Search_Click this is only called with a pack node's Tag, so the
            // all-packs branch runs only for callers that pass null.
            if (SelectPack != null)
            {
                SearchSource(SelectPack, strKeyWord, SearchList);
            }
            else
            {
                foreach (KPackInfo Info in m_ListPack)
                {
                    SearchSource(Info.Pack, strKeyWord, SearchList);
                }
            }
            FillFileTree(SearchList);
        }

        /// <summary>
        /// Same row handling as LoadResourceTable, but an unreadable file leaves the list empty
        /// with no message.
        /// </summary>
        private void SearchSelectedTable(string tableName)
        {
            string strKeyWord = textBox_SearchKey.Text;
            DataTable dt = FileHelper.ReadTabFile(m_strResourcePath + @"\" + tableName);
            if (dt == null)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                Node NewNode = new Node();
                NewNode.FullRowBackground = true;
                NewNode.Name = Convert.ToString(dr["RepresentID"]);
                NewNode.Text = Convert.ToString(dr["Name"]);
                NewNode.Tag = null;
                // The keyword keeps case and is not trimmed, as in LoadResourceTable.
                if (strKeyWord != "" && !IsSubString(strKeyWord, NewNode.Text))
                {
                    continue;
                }
                if (m_bHDResourceOnly)
                {
                    if (NewNode.Text.ToLower().Contains("_hd") == false)
                    {
                        NewNode.Visible = !m_bHDResourceOnly;
                    }
                }
                if (m_bHideLodResource)
                {
                    if (NewNode.Text.ToLower().Contains("_lod"))
                    {
                        NewNode.Visible = !m_bHideLodResource;
                    }
                }
                advTree_File.Nodes.Add(NewNode);
            }
        }

        /// <summary>
        /// Search covers everything when "search all" is ticked or no folder is selected. Otherwise
        /// it covers only the selected pack or table. The file list is cleared first in both cases.
        /// </summary>
        private void button_Search_Click(object sender, EventArgs e)
        {
            // The designer starts this checkbox ticked, so by default a search ignores the
            // selected folder.
            bool bSearchAll = checkBoxItem_SearchAll.Checked;
            Node DirctoryNode = advTree_Directory.SelectedNode;
            advTree_File.Nodes.Clear();
            if (bSearchAll || DirctoryNode == null)
            {
             
                // Pack hits are listed first, followed by table hits when table mode is on.
                SearchAllResourcePack();
                if (m_bEnableResourceTable)
                {
                    SearchALLResourceTable();
                }
                return;
            }
            // A directory node whose Tag is not null is always a pack, so the cast matches
            // InitDircectoryUsingResourcePack and ExpandNode.
            if (DirctoryNode.Tag != null)
            {
                SearchSelectedResourcePack((KResourcePack)DirctoryNode.Tag);
            }
            else
            {
                if (m_bEnableResourceTable)
                {
                    SearchSelectedTable(Convert.ToString(DirctoryNode.Name));
                }
            }
        }

        /// <summary>
        /// Appends every matching pack below Pack to PackList, descending only through settings
        /// packs. A non-settings pack is matched by name but never searched inside. For example,
        /// with the settings type enabled, a settings folder holding "tree_hd" is searched and
        /// "tree_hd" is added for the keyword "hd".
        /// </summary>
        void SearchSource(KResourcePack Pack, string strKeyWord, List<KResourcePack> PackList)
        {
            if (Pack == null)
            {
                return;
            }
            foreach (KResourcePack ChildPack in Pack.Nodes.Values)
            {
                // The cast assumes every ResourceType value is below TYPECOUNT (20). A larger
                // value would index past m_bEnable.
                if (!m_bEnable[(int)ChildPack.ResourceType])
                {
                    continue;
                }
                // Setting packs act as folders. The search descends into them instead of matching
                // them, and they are only reached when their own type is enabled in m_bEnable.
                if (ChildPack.ResourceType == ResourceType.RESOURCE_SETTING)
                {
                    // Recursion depth follows the nesting of settings packs.
                    SearchSource(ChildPack, strKeyWord, PackList);
                    continue;
                }
                // Both sides are lowered by the caller and here, so pack searches ignore case. An
                // empty keyword matches every pack, because IndexOf of an empty string returns 0.
                if (IsSubString(strKeyWord, ChildPack.PackName.ToLower()))
                {
                    PackList.Add(ChildPack);
                }
            }
        }

        /// <summary>
        /// Turns search hits into file nodes with the same type test and HD and LOD filters as
        /// LoadResourcePack, but with no keyword test because SearchSource has already applied it.
        /// </summary>
        void FillFileTree(List<KResourcePack> PackList)
        {
            // An empty result leaves the file list as the caller cleared it, with no message.
            if (PackList == null || PackList.Count == 0)
            {
                return;
            }
            foreach (KResourcePack ChildPack in PackList)
            {
                // SearchSource never adds settings packs, so in practice this test filters only on
                // m_bEnable.
                if (ChildPack.ResourceType != ResourceType.RESOURCE_SETTING && m_bEnable[(int)ChildPack.ResourceType])
                {
                    Node NewNode = new Node();
                    NewNode.FullRowBackground = true;
                    NewNode.Name = ChildPack.PackName;
                    NewNode.Text = ChildPack.PackName;
                    NewNode.Tag = ChildPack;
                    // Text and Name both hold PackName here, so the HD test on Text and the LOD
                    // test on Name look at the same string.
                    if(m_bHDResourceOnly)
                    {
                        if (NewNode.Text.ToLower().Contains("_hd") == false)
                        {
                            NewNode.Visible = !m_bHDResourceOnly;
                        }
                    }
                    if (m_bHideLodResource)
                    {
                        if (NewNode.Name.ToLower().Contains("_lod"))
                        {
                            NewNode.Visible = !m_bHideLodResource;
                        }
                    }
                    advTree_File.Nodes.Add(NewNode);
                }
            }
        }
        //Find KeyWord if CurString
        bool IsSubString(string text, string CurString)
        {
            // Returns true when text occurs anywhere in CurString. IndexOf(string) compares with
            // the current culture and keeps case. For example, IsSubString("hd", "Tree_HD") is
            // false.
            bool bRes = false;
            if (CurString.IndexOf(text) != -1)
            {
                bRes = true;
            }
            return bRes;
        }


        private void buttonX_RefreshDIY_Click(object sender, EventArgs e)
        {
            // Rebuilds the custom resource data from the source path, saves it under the work
            // path's ResourcePack folder, and then rebuilds both trees.
            ResourceHelper.Instance.ReFreshDIYData(m_SourcePath, m_WorkPath + @"\Source\");
            ResourceHelper.Instance.SaveDIYData(m_WorkPath + @"\ResourcePack");
            ReFill();
        }

        /// <summary>
        /// A refresh only rebuilds the trees from m_ListPack as it stands; no packs are re-added
        /// here.
        /// </summary>
        private void ReFill()
        {
            InitResourceBrower();
        }

        private void button_OK_MouseDown(object sender, MouseEventArgs e)
        {
            // The image indexes follow imageList2: 0 is normal, 1 is pressed, and 2 is hovered.
            button_OK.ImageIndex = 1;
        }

        /// <summary>
        /// Leaving the button restores the normal image, index 0.
        /// </summary>
        private void button_OK_MouseLeave(object sender, EventArgs e)
        {
            button_OK.ImageIndex = 0;
        }

        private void button_OK_MouseMove(object sender, MouseEventArgs e)
        {
            button_OK.ImageIndex = 2;
        }

        /// <summary>
        /// The Cancel button uses the same three images and indexes as OK.
        /// </summary>
        private void button_Cancel_MouseDown(object sender, MouseEventArgs e)
        {
            button_Cancel.ImageIndex = 1;
        }

        private void button_Cancel_MouseLeave(object sender, EventArgs e)
        {
            button_Cancel.ImageIndex = 0;
        }

        private void button_Cancel_MouseMove(object sender, MouseEventArgs e)
        {
            button_Cancel.ImageIndex = 2;
        }

        #region 预览资源

        private void advTree_File_AfterNodeDeselect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {

        }


        /// <summary>
        /// 加载模型
        /// </summary>
        /// <param name="strResourcePath">绝对资源路径，文件获取的属性</param>
        public void LoadModel(string strResourcePath)
        {
            // Without a scene, selecting a file previews nothing.
            if (m_Scene == null)
            {
                return;
            }
            m_Scene.LoadModel(strResourcePath, 0);
            // The first-time action is skipped for .sfx and .pss files. The match is
            // case-sensitive, so ".SFX" still triggers it.
            if (!strResourcePath.EndsWith(".sfx")
                && !strResourcePath.EndsWith(".pss"))
            {
                // The engine action 1003 runs only for the first model loaded into a fresh view.
                // InitViewFrom sets the flag again.
                if (m_bFirstTimeToOpenViewWindow)
                {
                    m_Scene.ExecAction(1003, 0, 0, 0);
                    m_bFirstTimeToOpenViewWindow = false;
                }
            }
        }

        /// <summary>
        /// 加载模型
        /// </summary>
        /// <param name="nRepresentID">模型的RepresentID</param>
        public void LoadModelByRepresentID(int nRepresentID)
        {
            if (m_Scene == null)
            {
                return;
            }
            // No file extension exists here, so the first-time action runs for the first
            // RepresentID load in every case.
            m_Scene.LoadModelByRepresentID(nRepresentID);
            if (m_bFirstTimeToOpenViewWindow)
            {
                m_Scene.ExecAction(1003, 0, 0, 0);
                m_bFirstTimeToOpenViewWindow = false;
            }
        }

        /// <summary>
        /// Previews the newly selected file node. Pack nodes load by resource path and table nodes
        /// load by RepresentID.
        /// </summary>
        private void advTree_File_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            if (advTree_File.SelectedNode != null)
            {
                if (advTree_File.SelectedNode.Tag != null)
                {
                    KResourcePack PackNode = (KResourcePack)advTree_File.SelectedNode.Tag;
                    if (PackNode == null)
                    {
                        return;
                    }
                    // A resource that ResourceHelper cannot resolve is not previewed, and the view
                    // keeps its current content.
                    KResourceInfo Info = ResourceHelper.Instance.GetResource(PackNode.ResourceType, PackNode.ResourceID);
                    if (Info == null)
                    {
                        return;
                    }
                    //加载
                    if (m_Scene != null)
                    {
                        // Only these resource types are previewed. Selecting any other type leaves
                        // the previous model in the view.
                        if (Info.ResourceType == ResourceType.RESOURCE_MODEL 
                            || Info.ResourceType == ResourceType.RESOURCE_SFX
                            || Info.ResourceType == ResourceType.RESOURCE_PSS
                            || Info.ResourceType == ResourceType.RESOURCE_MESH
                            || Info.ResourceType == ResourceType.RESOURCE_SPEEDTREE
                            || Info.ResourceType == ResourceType.RESOURCE_DEFORMATION)
                        {
                            LoadModel(Info.Path);
                        }
                    }
                }
                else
                {
                    // Table nodes are previewed only while table mode is on.
                    if (this.m_bEnableResourceTable)
                    {
                        //用RepresentID加载Model
                        int RepresentID = Convert.ToInt32(advTree_File.SelectedNode.Name);
                        if (m_Scene != null)
                        {
                            LoadModelByRepresentID(RepresentID);
                        }
                    }
                }
            }
        }
        #endregion

        private void textBox_SearchKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter in the keyword box runs the same search as the button.
            if (e.KeyCode == Keys.Return){
                // The search handler ignores both of its arguments, so passing the key event
                // arguments has no effect beyond starting the search.
                button_Search_Click(sender, e);
            }
        }

        private void checkBoxX_HDResourceOnly_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is updated first, so lists built later apply the new state as well.
            this.m_bHDResourceOnly = checkBoxX_HDResourceOnly.Checked;

            if (advTree_File.Nodes.Count > 0)
            {
                // Only top-level file nodes are re-evaluated, which is enough because the file
                // list is flat. Unticking shows every non-HD name again, including any that the
                // LOD filter had hidden.
                foreach (Node ChildNode in advTree_File.Nodes)
                {
                    if (ChildNode.Text.ToLower().Contains("_hd") == false)
                    {
                        ChildNode.Visible = !m_bHDResourceOnly;
                    }
                }
            }
        }

        private void checkBoxX_HideLod_CheckedChanged(object sender, EventArgs e)
        {
            this.m_bHideLodResource = checkBoxX_HideLod.Checked;
            if (advTree_File.Nodes.Count > 0)
            {
                foreach (Node ChildNode in advTree_File.Nodes)
                {
                    // Only names containing "_lod" are touched. Unticking shows them again, even
                    // if the HD filter would hide them.
                    if (ChildNode.Text.ToLower().Contains("_lod"))
                    {
                        ChildNode.Visible = !m_bHideLodResource;
                    }
                }
            }
        }

        #region 窗体设计
        /// <summary>
        /// Container for designer components created with it, here imageList2. It is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelView;
        private DevComponents.AdvTree.AdvTree advTree_File;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.AdvTree.AdvTree advTree_Directory;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_SearchKey;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxItem_SearchAll;
        private System.Windows.Forms.Button buttonX_RefreshDIY;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.ImageList imageList2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HDResourceOnly;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HideLod;

        /// <summary>
        /// Frees the designer components only. The scene is released separately in
        /// ResourceBrower_FormClosing.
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
        /// Builds the layout and wires the event handlers. Inside groupPanel2, docking works from
        /// the last added control, so advTree_Directory takes the left edge, advTree_File docks to
        /// its right, and panelView fills the rest. The locations 0, 450 and 813 match that order.
        /// groupPanel1 docks at the bottom with the search box, the filters and the OK and Cancel
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceBrower));
            this.advTree_File = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.panelView = new DevComponents.DotNetBar.PanelEx();
            this.advTree_Directory = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.button_Search = new System.Windows.Forms.Button();
            this.buttonX_RefreshDIY = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxItem_SearchAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBox_SearchKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem3 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem4 = new DevComponents.DotNetBar.DockContainerItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_HideLod = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_HDResourceOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_File)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Directory)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // advTree_File
            // 
            this.advTree_File.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_File.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_File.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_File.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_File.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTree_File.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_File.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_File.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_File.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_File.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree_File.BackgroundStyle.TextColor = System.Drawing.Color.Silver;
            this.advTree_File.Dock = System.Windows.Forms.DockStyle.Left;
            this.advTree_File.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_File.Location = new System.Drawing.Point(450, 0);
            this.advTree_File.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.advTree_File.Name = "advTree_File";
            this.advTree_File.NodesConnector = this.nodeConnector2;
            this.advTree_File.NodeSpacing = 0;
            this.advTree_File.NodeStyle = this.elementStyle2;
            this.advTree_File.NodeStyleSelected = this.elementStyle4;
            this.advTree_File.PathSeparator = ";";
            this.advTree_File.SelectionBox = false;
            this.advTree_File.Size = new System.Drawing.Size(363, 546);
            this.advTree_File.Styles.Add(this.elementStyle2);
            this.advTree_File.Styles.Add(this.elementStyle4);
            this.advTree_File.TabIndex = 6;
            this.advTree_File.Text = "advTree2";
            this.advTree_File.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_File_AfterNodeSelect);
            this.advTree_File.AfterNodeDeselect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_File_AfterNodeDeselect);
            this.advTree_File.Click += new System.EventHandler(this.advTree_File_Click);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.PaddingBottom = 2;
            this.elementStyle4.PaddingTop = 2;
            this.elementStyle4.TextColor = System.Drawing.Color.White;
            // 
            // panelView
            // 
            this.panelView.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelView.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(813, 0);
            this.panelView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(483, 546);
            this.panelView.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelView.Style.BackColor1.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelView.Style.BackColor2.Color = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panelView.Style.BorderColor.Color = System.Drawing.Color.FromArgb(22, 22, 22);
            this.panelView.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelView.Style.GradientAngle = 90;
            this.panelView.TabIndex = 0;
            // 
            // advTree_Directory
            // 
            this.advTree_Directory.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_Directory.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Directory.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Directory.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Directory.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTree_Directory.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Directory.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Directory.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree_Directory.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_Directory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree_Directory.Dock = System.Windows.Forms.DockStyle.Left;
            this.advTree_Directory.ExpandButtonSize = new System.Drawing.Size(12, 12);
            this.advTree_Directory.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Image;
            this.advTree_Directory.ExpandImage = ((System.Drawing.Image)(resources.GetObject("advTree_Directory.ExpandImage")));
            this.advTree_Directory.ExpandImageCollapse = ((System.Drawing.Image)(resources.GetObject("advTree_Directory.ExpandImageCollapse")));
            this.advTree_Directory.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_Directory.Location = new System.Drawing.Point(0, 0);
            this.advTree_Directory.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.advTree_Directory.Name = "advTree_Directory";
            this.advTree_Directory.NodesConnector = this.nodeConnector1;
            this.advTree_Directory.NodeSpacing = 0;
            this.advTree_Directory.NodeStyle = this.elementStyle1;
            this.advTree_Directory.NodeStyleSelected = this.elementStyle3;
            this.advTree_Directory.PathSeparator = ";";
            this.advTree_Directory.SelectionBox = false;
            this.advTree_Directory.Size = new System.Drawing.Size(450, 546);
            this.advTree_Directory.Styles.Add(this.elementStyle1);
            this.advTree_Directory.Styles.Add(this.elementStyle3);
            this.advTree_Directory.TabIndex = 0;
            this.advTree_Directory.Text = "advTree1";
            this.advTree_Directory.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree_Directory_BeforeExpand);
            this.advTree_Directory.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_Directory_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineWidth = 0;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 2;
            this.elementStyle3.PaddingTop = 2;
            this.elementStyle3.TextColor = System.Drawing.Color.White;
            // 
            // button_Search
            // 
            this.button_Search.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Search.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Search.BackgroundImage")));
            this.button_Search.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_Search.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Search.FlatAppearance.BorderSize = 0;
            this.button_Search.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Search.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.button_Search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Search.Location = new System.Drawing.Point(238, 6);
            this.button_Search.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(36, 36);
            this.button_Search.TabIndex = 7;
            this.button_Search.UseVisualStyleBackColor = false;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // buttonX_RefreshDIY
            // 
            this.buttonX_RefreshDIY.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_RefreshDIY.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_RefreshDIY.FlatAppearance.BorderSize = 0;
            this.buttonX_RefreshDIY.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_RefreshDIY.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_RefreshDIY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_RefreshDIY.ForeColor = System.Drawing.Color.Silver;
            this.buttonX_RefreshDIY.ImageIndex = 0;
            this.buttonX_RefreshDIY.ImageList = this.imageList2;
            this.buttonX_RefreshDIY.Location = new System.Drawing.Point(284, 8);
            this.buttonX_RefreshDIY.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonX_RefreshDIY.Name = "buttonX_RefreshDIY";
            this.buttonX_RefreshDIY.Size = new System.Drawing.Size(165, 33);
            this.buttonX_RefreshDIY.TabIndex = 6;
            this.buttonX_RefreshDIY.Text = "刷新自定义资源";
            this.buttonX_RefreshDIY.UseVisualStyleBackColor = false;
            this.buttonX_RefreshDIY.Click += new System.EventHandler(this.buttonX_RefreshDIY_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "button_110X22.png");
            this.imageList2.Images.SetKeyName(1, "buttonMouseDown_110X22.png");
            this.imageList2.Images.SetKeyName(2, "buttonMouseMove_110X22.png");
            // 
            // checkBoxItem_SearchAll
            // 
            this.checkBoxItem_SearchAll.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.checkBoxItem_SearchAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxItem_SearchAll.Checked = true;
            this.checkBoxItem_SearchAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem_SearchAll.CheckValue = "Y";
            this.checkBoxItem_SearchAll.Location = new System.Drawing.Point(16, 52);
            this.checkBoxItem_SearchAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxItem_SearchAll.Name = "checkBoxItem_SearchAll";
            this.checkBoxItem_SearchAll.Size = new System.Drawing.Size(128, 27);
            this.checkBoxItem_SearchAll.TabIndex = 5;
            this.checkBoxItem_SearchAll.Text = " 搜索全部";
            this.checkBoxItem_SearchAll.TextColor = System.Drawing.Color.Silver;
            // 
            // textBox_SearchKey
            // 
            this.textBox_SearchKey.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_SearchKey.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_SearchKey.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_SearchKey.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_SearchKey.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_SearchKey.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_SearchKey.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_SearchKey.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_SearchKey.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dot;
            this.textBox_SearchKey.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_SearchKey.Border.Class = "TextBoxBorder";
            this.textBox_SearchKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_SearchKey.ForeColor = System.Drawing.Color.Silver;
            this.textBox_SearchKey.Location = new System.Drawing.Point(12, 12);
            this.textBox_SearchKey.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox_SearchKey.Name = "textBox_SearchKey";
            this.textBox_SearchKey.Size = new System.Drawing.Size(218, 28);
            this.textBox_SearchKey.TabIndex = 4;
            this.textBox_SearchKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_SearchKey_PreviewKeyDown);
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "dockContainerItem1";
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "dockContainerItem2";
            // 
            // dockContainerItem3
            // 
            this.dockContainerItem3.Name = "dockContainerItem3";
            this.dockContainerItem3.Text = "dockContainerItem3";
            // 
            // dockContainerItem4
            // 
            this.dockContainerItem4.Name = "dockContainerItem4";
            this.dockContainerItem4.Text = "dockContainerItem4";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(5, 2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(373, 302);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            this.panelEx1.Text = "panelEx1";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.CanvasColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBoxX_HideLod);
            this.groupPanel1.Controls.Add(this.checkBoxX_HDResourceOnly);
            this.groupPanel1.Controls.Add(this.button_Cancel);
            this.groupPanel1.Controls.Add(this.button_OK);
            this.groupPanel1.Controls.Add(this.checkBoxItem_SearchAll);
            this.groupPanel1.Controls.Add(this.button_Search);
            this.groupPanel1.Controls.Add(this.textBox_SearchKey);
            this.groupPanel1.Controls.Add(this.buttonX_RefreshDIY);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanel1.Location = new System.Drawing.Point(0, 546);
            this.groupPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(1296, 90);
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
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 9;
            // 
            // checkBoxX_HideLod
            // 
            this.checkBoxX_HideLod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_HideLod.Location = new System.Drawing.Point(328, 46);
            this.checkBoxX_HideLod.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxX_HideLod.Name = "checkBoxX_HideLod";
            this.checkBoxX_HideLod.Size = new System.Drawing.Size(166, 34);
            this.checkBoxX_HideLod.TabIndex = 11;
            this.checkBoxX_HideLod.Text = "隐藏LOD资源";
            this.checkBoxX_HideLod.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_HideLod.CheckedChanged += new System.EventHandler(this.checkBoxX_HideLod_CheckedChanged);
            // 
            // checkBoxX_HDResourceOnly
            // 
            this.checkBoxX_HDResourceOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_HDResourceOnly.Location = new System.Drawing.Point(153, 46);
            this.checkBoxX_HDResourceOnly.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkBoxX_HDResourceOnly.Name = "checkBoxX_HDResourceOnly";
            this.checkBoxX_HDResourceOnly.Size = new System.Drawing.Size(166, 34);
            this.checkBoxX_HDResourceOnly.TabIndex = 10;
            this.checkBoxX_HDResourceOnly.Text = "只显示HD资源";
            this.checkBoxX_HDResourceOnly.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_HDResourceOnly.CheckedChanged += new System.EventHandler(this.checkBoxX_HDResourceOnly_CheckedChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Cancel.ForeColor = System.Drawing.Color.Silver;
            this.button_Cancel.ImageIndex = 0;
            this.button_Cancel.ImageList = this.imageList2;
            this.button_Cancel.Location = new System.Drawing.Point(1095, 6);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(165, 33);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            this.button_Cancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Cancel_MouseDown);
            this.button_Cancel.MouseLeave += new System.EventHandler(this.button_Cancel_MouseLeave);
            this.button_Cancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_Cancel_MouseMove);
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatAppearance.BorderSize = 0;
            this.button_OK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_OK.ForeColor = System.Drawing.Color.Silver;
            this.button_OK.ImageIndex = 0;
            this.button_OK.ImageList = this.imageList2;
            this.button_OK.Location = new System.Drawing.Point(840, 6);
            this.button_OK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(165, 33);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button2_OK_Click);
            this.button_OK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseDown);
            this.button_OK.MouseLeave += new System.EventHandler(this.button_OK_MouseLeave);
            this.button_OK.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_OK_MouseMove);
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.panelView);
            this.groupPanel2.Controls.Add(this.advTree_File);
            this.groupPanel2.Controls.Add(this.advTree_Directory);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel2.Location = new System.Drawing.Point(0, 0);
            this.groupPanel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(1296, 546);
            this.groupPanel2.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 10;
            // 
            // ResourceBrower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(1296, 636);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ResourceBrower";
            this.ShowIcon = false;
            this.Text = "资源浏览器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResourceBrower_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.advTree_File)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Directory)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
