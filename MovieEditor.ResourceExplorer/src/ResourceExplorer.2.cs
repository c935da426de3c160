/*
 * Shows resource packs as a folder tree on the left, lists the selected folder's contents in one
 * or two list views, and embeds a 3D preview window under the tree. Packs given to AddPack become
 * tree roots only when InitExplorer or ReFill runs FillAdvTree. Child folder nodes are built
 * lazily by ExpandNode, and selecting a node fills the lists through FillViewList, which keeps
 * only types switched on in the enable arrays that also pass the keyword filter. Resource metadata
 * is looked up through ResourceHelper.Instance by type and ID. Picking a non-folder item raises
 * SelectEvent, while creating, renaming and deleting entries edits both the pack tree and the
 * resource tables. m_SelectNode and m_CurFolderPack hold the current folder that every handler
 * works from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MovieEngineCLR;
using ResourcePack;
using DevComponents.AdvTree;
 
namespace MovieEditor.ResourceExplorer
{
    public partial class ResourceExplorer : Form
    {  
        /// <summary>
        /// Icon indices for list items. Values count up from IMAGE_DIR = 0, so a value is used
        /// directly as ListViewItem.ImageIndex into imageList1 or imageList3, and IMAGE_ERROR = -1
        /// means no icon.
        /// </summary>
        private enum IMAGETYPE
        {
            IMAGE_ERROR = -1,
            IMAGE_DIR,
            IMAGE_MESH,
            IMAGE_MDL,
            IMAGE_SFX,
	        IMAGE_ANI,
            IMAGE_TANI,
            IMAGE_MTL,
	        IMAGE_ACTOR,
	        IMAGE_STATE,
	        IMAGE_POINTLIGHT,
	        IMAGE_PSS,
	        IMAGE_TEXTURE,
            IMAGE_TREE,
            IMAGE_DEF,
            IMAGE_INSPACK    
        }
        private const int MODELEDITOR = 2;
        /// <summary>
        /// Sizes both enable arrays, which are indexed with (int)ResourceType, so every
        /// ResourceType value met in a pack must be below 16.
        /// </summary>
        private const int TYPECOUNT = 16;
        /// <summary>
        /// Per-type switches for listView1. The constructor turns on only directories;
        /// EnableResource hands out this same array, so a caller's writes to it take effect at the
        /// next list fill.
        /// </summary>
        bool[] m_bEnable = new bool[TYPECOUNT];


        /// <summary>
        /// Root packs in the order added; they appear in the tree only after FillAdvTree runs.
        /// </summary>
        List<KResourcePack> m_ListPack = new List<KResourcePack>();
        /// <summary>
        /// Folder pack whose direct children the lists show; SearchInner filters within it and
        /// restores it on an empty search.
        /// </summary>
        KResourcePack m_CurFolderPack = null;
        /// <summary>
        /// Tree node of the current folder. SelectFolder looks for children under it, Backspace
        /// moves to its parent, and the new-folder, new-file and delete handlers act on it.
        /// </summary>
        Node m_SelectNode = null;

        /// <summary>
        /// Raised by a double click on a non-folder item, by the OK button and by SelectEnd; the
        /// args carry the looked-up resource info and this form's Tag.
        /// </summary>
        public event ResouceSelectEvent SelectEvent;

        public bool[] EnableResource
        {
            get
            {
                return m_bEnable;
            }
        }
        /// <summary>
        /// Per-type switches for listView2, all false at start and consulted only while listView2
        /// is enabled through EnabledListView2.
        /// </summary>
        bool[] m_bListView2_ResourceEnable = new bool[TYPECOUNT];
        public bool[] ListView2EnableResource
        {
            get
            {
                return m_bListView2_ResourceEnable;
            }
        }

        KGEngineCLR m_3DEngine;
        /// <summary>
        /// Stays null when the constructor gets no engine; every use of the scene checks for null,
        /// so browsing works without a preview.
        /// </summary>
        KGSceneCLR m_Scene = null;

        bool m_bDoubleClickClose = false;
        public bool DoubleClickClose
        {
            get
            {
                return m_bDoubleClickClose;
            }
            set
            {
                m_bDoubleClickClose = value;
            }
        }

        /// <summary>
        /// Set each time a resource is picked; it can be null when ResourceHelper has no entry for
        /// the pack's type and ID.
        /// </summary>
        KResourceInfo m_SelectedResourceInfo = null;
        public KResourceInfo SelectedResource
        {
            get
            {
                return m_SelectedResourceInfo;
            }
        }

        /// <summary>
        /// DIY data is saved to this path plus "\ResourcePack", and the DIY refresh button scans
        /// this path plus "\Source\".
        /// </summary>
        string m_WorkPath; //工作目录
        /// <summary>
        /// New files get their Path stored relative to this directory, and both DIY refresh
        /// handlers pass it to ReFreshDIYData.
        /// </summary>
        string m_SourcePath;//静态资源所在目录
        /// <summary>
        /// Preview window hosted in the lower panel of splitContainer4, beneath the tree.
        /// </summary>
        ViewWindow m_ViewControl;

        /// <summary>
        /// When false, FilterResource passes every name. When true, a name must contain at least
        /// one keyword, so an empty keyword list hides everything in the lists.
        /// </summary>
        bool m_bFilter;
        public bool EnableFilter
        {
            get { return m_bFilter; }
            set { m_bFilter = value; }
        }
        /// <summary>
        /// Keyword list for FilterResource. Adding allows duplicates, and removing drops only the
        /// first equal entry. Changes apply at the next FillViewList, not to items already listed.
        /// </summary>
        List<string> m_listFilerKeyWord = new List<string>();

        public void AddFilerKeyWord(string strKeyWord)
        {
            m_listFilerKeyWord.Add(strKeyWord);
        }

        public void RemoveFilerKeyWord(string strKeyWord)
        {
            m_listFilerKeyWord.Remove(strKeyWord);
        }

        public void ClearFilerKeyWord()
        {
            m_listFilerKeyWord.Clear();
        }

        /// <summary>
        /// Controls must exist before InitViewFrom places the preview window, and the scene must
        /// exist before InitViewFrom registers its output window, hence this order. The tree stays
        /// empty until InitExplorer is called after the packs are added, and listView2 starts
        /// hidden.
        /// </summary>
        public ResourceExplorer(KGEngineCLR _3DEngine,string strWorkpath,string strSourcePath)
        {
            InitializeComponent();
            m_3DEngine = _3DEngine;

            // Both arrays are cleared, then only directories are turned on for listView1, so by
            // default listView1 shows only folders.
            for (int i=0;i<m_bEnable.Length;i++)
            {
                m_bEnable[i] = false;
                m_bListView2_ResourceEnable[i] = false;
            }
            m_bEnable[(int)ResourceType.RESOURCE_DIR] = true;

            if (m_3DEngine!=null)
            {
                // The engine returns a raw scene handle, which KGSceneCLR wraps through
                // AttachScene.
                long ScenePointer = m_3DEngine.NewScene(2);
                m_Scene = new KGSceneCLR();
                m_Scene.AttachScene(ScenePointer);
            }

            InitViewFrom();

            m_WorkPath = strWorkpath;
            m_SourcePath = strSourcePath;
            EnabledListView2(false);
        }

        void InitViewFrom()
        {
            // ViewWindow is a Form. TopLevel must be false before it is added to another control's
            // Controls collection, because WinForms rejects adding a top-level form as a child.
            m_ViewControl = new ViewWindow(m_Scene);
            m_ViewControl.TopLevel = false;
            splitContainer4.Panel2.Controls.Add(m_ViewControl);
            m_ViewControl.Show();
            m_ViewControl.Dock = DockStyle.Fill;

            // Without a scene the output window ID stays -1.
            int ModelViewID = -1;
            if (m_Scene != null)
            {
                // The scene renders into the window handle of the view's panel.
                ModelViewID = m_Scene.AddOutputWindow("", m_ViewControl.PanelView.Handle.ToInt32(), 2);
            }
            m_ViewControl.OutputWindowID = ModelViewID;

            // Each resize of the preview window makes the scene adjust its output to the new size.
            m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);

        }

        /// <summary>
        /// Call after all AddPack calls; it builds only the root nodes.
        /// </summary>
        public void InitExplorer()
        { 
             FillAdvTree();
        }

        public void ViewSizeChanged(object sender, EventArgs e)
        {
            if (m_Scene != null)
            {
                m_Scene.OnResizeWindow();
            }
        }

        /// <summary>
        /// A null pack is ignored. Adding the same pack twice gives two roots.
        /// </summary>
        public void AddPack(KResourcePack Pack)
        {
            if (Pack != null)
            {
                m_ListPack.Add(Pack);
            }
        }

        /// <summary>
        /// Unlike ReFill, this also forgets the packs, so the tree stays empty until packs are
        /// added again and the tree is refilled.
        /// </summary>
        public void Clear()
        {
            m_ListPack.Clear();
            advTree1.Nodes.Clear();
            listView1.Items.Clear();
            listView2.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the roots from m_ListPack, which drops every lazily built child node, and
        /// empties both lists so nothing shows until a node is selected.
        /// </summary>
        public void ReFill()
        {
            FillAdvTree();
            listView1.Items.Clear();
            listView2.Items.Clear();
        }

        /// <summary>
        /// 跳转到到定位Pack
        /// </summary>
        public void SeekSource(string strShellPath)
        {
            // Two phases. First find the first root whose ShellPath occurs anywhere in
            // strShellPath, case-insensitively, remove that many leading characters plus one
            // leading backslash, and expand the root. Then walk the rest one segment at a time
            // through child nodes. Example: a root with ShellPath "Root" and input
            // "Root\DIY\Trees" leaves "DIY\Trees", which matches child "DIY" and then its child
            // "Trees".
            Node SelectNode = null;
            System.Collections.IEnumerator NodeEnumrator = null;
            NodeEnumrator = advTree1.Nodes.GetEnumerator();
            while (NodeEnumrator.MoveNext())
            {
                Node CurNode = NodeEnumrator.Current as Node;
                if (CurNode != null)
                {
                   KResourcePack Pack = CurNode.Tag as KResourcePack;
                   if (Pack!=null)
                   {
                       KResourceInfo Info = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
                       if (Info!=null )
                       {
                           if (strShellPath.ToLower().IndexOf(Info.ShellPath.ToLower() )!=-1)
                           {
                              SelectNode = CurNode;
                              
                              strShellPath = strShellPath.Remove(0,Info.ShellPath.Length);
                              if (strShellPath.StartsWith("\\") )
                              {
                                  strShellPath = strShellPath.Remove(0,1);
                              }

                               // Expansion is needed before the segment walk, since child nodes
                               // exist only after ExpandNode has built them.
                               ExpandNode(SelectNode);
                               break;
                           }
                       }
                   }
                }
            }

            // Empty segments, such as those from a doubled or trailing backslash, are skipped.
            string[] strSubNode = strShellPath.Split('\\');
            foreach (string strSub in strSubNode)
            {
                if (strSub=="")
                {
                    continue;
                }
                if (SelectNode == null)
                {
                    break;
                }
                NodeEnumrator = SelectNode.Nodes.GetEnumerator();
                bool bFound = false;
                while (NodeEnumrator.MoveNext())
                {
                    Node CurNode = NodeEnumrator.Current  as Node;
                    KResourcePack Pack = CurNode.Tag as KResourcePack;
                    // Segments are compared to PackName exactly and case-sensitively, unlike the
                    // case-insensitive root match.
                    if (Pack.PackName ==strSub)
                    {
                     SelectNode = CurNode;
                     ExpandNode(SelectNode);
                     bFound = true;

                     break;
                    }

                }

                // One unmatched segment clears the whole result, so a partly matched path selects
                // nothing.
                if (!bFound)
                {
                    SelectNode = null;
                    break;
                }
            }

            m_SelectNode = SelectNode;
            advTree1.SelectedNode = SelectNode;
        

        }

        /// <summary>
        /// Maps a resource type to its icon index. For example RESOURCE_MDL gives IMAGE_MDL = 2 and
        /// RESOURCE_DIR gives 0, while any type without a case gives IMAGE_ERROR = -1.
        /// </summary>
        IMAGETYPE GetItemImage(ResourceType _ResourceType)
        {
            IMAGETYPE _IMAGETYPE = IMAGETYPE.IMAGE_ERROR; ;
            switch (_ResourceType)
            {
                case ResourceType.RESOURCE_MDL:
                    _IMAGETYPE = IMAGETYPE.IMAGE_MDL;
                    break;
                case ResourceType.RESOURCE_MESH:
                    _IMAGETYPE = IMAGETYPE.IMAGE_MESH;
                    break;
                case ResourceType.RESOURCE_SFX:
                    _IMAGETYPE = IMAGETYPE.IMAGE_SFX;
                    break;
                case ResourceType.RESOURCE_DIR:
                    _IMAGETYPE = IMAGETYPE.IMAGE_DIR;
                    break;
                case ResourceType.RESOURCE_MATERIAL:
                    _IMAGETYPE = IMAGETYPE.IMAGE_MTL;
                    break;
                case ResourceType.RESOURCE_ACTOR:
                    _IMAGETYPE = IMAGETYPE.IMAGE_ACTOR;
                    break;
                case ResourceType.RESOURCT_TABLE_ANI:
                    _IMAGETYPE = IMAGETYPE.IMAGE_TANI;
                    break;
                case ResourceType.RESOURCE_STATE:
                    _IMAGETYPE = IMAGETYPE.IMAGE_STATE;
                    break;
                case ResourceType.RESOURCE_POINTLIGHT:
                    _IMAGETYPE = IMAGETYPE.IMAGE_POINTLIGHT;
                    break;
                case ResourceType.RESOURCE_PSS:
                    _IMAGETYPE = IMAGETYPE.IMAGE_PSS;
                    break;
                case ResourceType.RESOURCE_TEXTURE:
                    _IMAGETYPE = IMAGETYPE.IMAGE_TEXTURE;
                    break;
                case ResourceType.RESOURCE_SPEEDTREE:
                    _IMAGETYPE = IMAGETYPE.IMAGE_TREE;
                    break;
                case ResourceType.RESOURCE_DEF:
                    _IMAGETYPE = IMAGETYPE.IMAGE_DEF;
                    break;
                case ResourceType.RESOURCE_SPEEDTREEINSPACK:
                    _IMAGETYPE = IMAGETYPE.IMAGE_INSPACK;
                    break;
            }
            return _IMAGETYPE;
        }

        /// <summary>
        /// One node per root pack, using folder icons 0 and 1 of imageList2 for the closed and open
        /// states. ExpandVisibility is forced to Visible because the node has no children yet; the
        /// expand button is what lets BeforeExpand build them on demand.
        /// </summary>
        void FillAdvTree()
        {
            advTree1.Nodes.Clear();
            foreach (KResourcePack Pack in m_ListPack)
            {
                advTree1.BeginUpdate();
                Node _Node = new Node();
                _Node.Name = Pack.PackName;
                _Node.Text = Pack.PackName;
                _Node.Tag = Pack;
                _Node.ImageIndex = 0;
                _Node.ImageExpandedIndex = 1;
                advTree1.Nodes.Add(_Node);
                _Node.ExpandVisibility = eNodeExpandVisibility.Visible;
                advTree1.EndUpdate();
            }
        }

        /// <summary>
        /// Builds a node's child folders the first time it is opened.
        /// </summary>
        private void advTree1_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
        {
            Node ParentNode = e.Node;
            ExpandNode(ParentNode);
        }

        /// <summary>
        /// Builds child nodes only once: a node that already has children is left as is, so packs
        /// added later appear only if nodes are added by hand, as the new-folder and new-file
        /// handlers do, or the tree is refilled. Only directory children become tree nodes; files
        /// are reached through the lists.
        /// </summary>
        void ExpandNode(Node ParentNode)
        {
            if (ParentNode==null)
            {
                return;
            }

            if (ParentNode.Nodes.Count>0)
            {
                return;
            }
            // Every node built here or in FillAdvTree is tagged with a pack, which this loop
            // relies on.
            KResourcePack Pack = ParentNode.Tag as KResourcePack;
            foreach (KResourcePack ChildPack in Pack.Nodes.Values)
            {
                Node _Node = new Node();

                _Node.Name = ChildPack.PackName;
                _Node.Text = ChildPack.PackName;
                _Node.Tag = ChildPack;
                _Node.ImageIndex = 0;
                _Node.ImageExpandedIndex = 1;

                if (ChildPack.ResourceType == ResourceType.RESOURCE_DIR)
                {
                    advTree1.BeginUpdate();
                    ParentNode.Nodes.Add(_Node);
                    _Node.ExpandVisibility = eNodeExpandVisibility.Visible;
                    advTree1.EndUpdate();
                }

            }

        }

        /// <summary>
        /// A selection updates the shared current node and folder, then refills the lists; a null
        /// node leaves listView1 empty.
        /// </summary>
        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            m_SelectNode = e.Node;
            if (m_SelectNode!=null)
            {
                m_CurFolderPack = m_SelectNode.Tag as KResourcePack;
            }
            else
            {
                m_CurFolderPack = null;
            }
            FillViewList(m_CurFolderPack);
 
        }

        /// <summary>
        /// listView1 gets the folder's direct children whose type is on in m_bEnable and whose name
        /// passes FilterResource. listView2, when enabled, gets the same children tested against
        /// its own type array, so the two lists can show different types from one folder.
        /// </summary>
        void FillViewList(KResourcePack Pack)
        {
            listView1.Items.Clear();
            if (Pack == null)
            {
                return;
            }
            foreach (KResourcePack InnerPack in Pack.Nodes.Values)
            {
                if (m_bEnable[(int)InnerPack.ResourceType]&&FilterResource(InnerPack.PackName))
                {
                    ListViewItem Item = new ListViewItem(InnerPack.PackName);
                    IMAGETYPE _IMAGETYPE = GetItemImage(InnerPack.ResourceType);
                    // For example a directory child gets 0, the folder icon.
                    Item.ImageIndex = (int)_IMAGETYPE;
                    Item.Tag = InnerPack;

                    listView1.Items.Add(Item);
                }
            }

            if (m_bListView2_Enable)
            {
                listView2.Items.Clear();
                foreach (KResourcePack InnerPack in Pack.Nodes.Values)
                {
                    if (m_bListView2_ResourceEnable[(int)InnerPack.ResourceType] && FilterResource(InnerPack.PackName))
                    {
                        ListViewItem Item = new ListViewItem(InnerPack.PackName);
                        IMAGETYPE _IMAGETYPE = GetItemImage(InnerPack.ResourceType);
                        Item.ImageIndex = (int)_IMAGETYPE;
                        Item.Tag = InnerPack;

                        listView2.Items.Add(Item);
                    }
                }
            }
        }

        /// <summary>
        /// A folder item opens that folder. Any other item is looked up and reported through
        /// SelectEvent, and the form stays open, unlike with the OK button.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if(listView1.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack m_Pack = listView1.SelectedItems[0].Tag as KResourcePack;
            if(m_Pack == null)
            {
                return;
            }
            if (m_Pack.ResourceType == ResourceType.RESOURCE_DIR)
            {
                SelectFolder(m_Pack);
            }

            else
            {
                // The lookup can return null, and the event is still raised with that null.
                m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);

                if (SelectEvent != null)
                {
                    ResourceSelectEventArgs _ResourceSelectEventArgs = new ResourceSelectEventArgs(m_SelectedResourceInfo, this.Tag);
                    SelectEvent(this, _ResourceSelectEventArgs);
                }
            }

        }

        /// <summary>
        /// Non-folders are ignored. The list is filled from the pack first. Then the tree selection
        /// moves to the direct child of m_SelectNode whose tag is this same pack object. If no
        /// direct child matches, as when SearchInner passes the current folder itself, the tree
        /// selection stays where it was.
        /// </summary>
        void SelectFolder(KResourcePack _ResourcePack)
        {
            if (_ResourcePack.ResourceType!=ResourceType.RESOURCE_DIR )
            {
                return;
            }
            m_CurFolderPack = _ResourcePack;
            FillViewList(_ResourcePack);
 
            if (m_SelectNode == null)
            {
                return;
            }

            System.Collections.IEnumerator NodeEnumerator = null;

            NodeEnumerator = m_SelectNode.Nodes.GetEnumerator();
            while (NodeEnumerator.MoveNext())
            {
                Node ChildNode = NodeEnumerator.Current as Node;

                if (ChildNode != null)
                {
                    KResourcePack CurPack = ChildNode.Tag as KResourcePack;

                    if (CurPack == _ResourcePack)
                    {
                        m_SelectNode = ChildNode;
                        advTree1.SelectedNode = m_SelectNode;

                        // Expanding builds the new node's own child folders so the next step down
                        // has nodes.
                        ExpandNode(m_SelectNode);
                        return;
                    }
                }
            }

        }
        /// <summary>
        /// The search button and each text change both run the search, so the list narrows on every
        /// keystroke.
        /// </summary>
        private void buttonXSearch_Click(object sender, EventArgs e)
        {
            SearchInner(textBoxX1.Text);
        }
        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
            SearchInner(textBoxX1.Text);
        }

        /// <summary>
        /// Searches only the current folder's direct children, and only in listView1. It applies
        /// m_bEnable but not the keyword filter. Example: "tree" matches "PineTree" whatever the
        /// case, and an empty string restores the full listing through SelectFolder.
        /// </summary>
        void SearchInner(string strSearch)
        {
            if (m_CurFolderPack == null)
            {
                return;
            }
            if (strSearch == "")
            {
                SelectFolder(m_CurFolderPack);
                return;
            }

            listView1.Items.Clear();

          
            foreach (KResourcePack InnerPack in m_CurFolderPack.Nodes.Values)
            {
                if (m_bEnable[(int)InnerPack.ResourceType] &&InnerPack.PackName.IndexOf(strSearch,StringComparison.CurrentCultureIgnoreCase) !=-1) 
                {
                    ListViewItem Item = new ListViewItem(InnerPack.PackName);

                    IMAGETYPE _IMAGETYPE = GetItemImage(InnerPack.ResourceType);

                    Item.ImageIndex = (int)_IMAGETYPE;
                    Item.Tag = InnerPack;

                    listView1.Items.Add(Item);
                }
            }
        }
        /// <summary>
        /// Backspace moves the tree selection to the parent folder, and does nothing at a root.
        /// Return opens a selected folder item; on a non-folder it does nothing, so no SelectEvent
        /// is raised.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                if (m_SelectNode == null)
                {
                    return;
                }
                Node ParentNode = m_SelectNode.Parent;
                if (ParentNode == null)
                {
                    return;
                }
                m_SelectNode = ParentNode;
                advTree1.SelectedNode = ParentNode;
            }
            if (e.KeyCode == Keys.Return)
            {
                if (listView1.SelectedItems.Count == 0)
                {
                    return;
                }
                KResourcePack m_Pack = listView1.SelectedItems[0].Tag as KResourcePack;
                if (m_Pack == null)
                {
                    return;
                }
                if (m_Pack.ResourceType == ResourceType.RESOURCE_DIR)
                {
                    SelectFolder(m_Pack);
                }
            }
 
        }

        /// <summary>
        /// A single selected model, mesh or actor is loaded into the preview scene from its Path.
        /// Other types, multiple selections and a missing engine leave the preview unchanged.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
           if (listView1.SelectedItems.Count ==1)
           {
               KResourcePack m_Pack = listView1.SelectedItems[0].Tag as KResourcePack;
               if (m_Pack == null)
               {
                   return;
               }
               KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);
               if (ResourceInfo == null)
               {
                   return;
               }

               if (m_Scene != null)
               {
                   if (ResourceInfo.ResourceType == ResourceType.RESOURCE_MDL ||
                        ResourceInfo.ResourceType == ResourceType.RESOURCE_MESH ||
                        ResourceInfo.ResourceType == ResourceType.RESOURCE_ACTOR)
                   {
                       m_Scene.LoadModel(ResourceInfo.Path,0);
                   }

               }
 
           }
        }

        /// <summary>
        /// Reports the first selected item of listView1 through SelectEvent, then closes with
        /// DialogResult.OK so a ShowDialog caller sees OK.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count ==0)
            {
               return;
            }
            KResourcePack m_Pack = listView1.SelectedItems[0].Tag as KResourcePack;

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);


            if (SelectEvent != null)
            {
                ResourceSelectEventArgs _ResourceSelectEventArgs = new ResourceSelectEventArgs(m_SelectedResourceInfo,this.Tag);
                SelectEvent(this, _ResourceSelectEventArgs);
            }
            
            this.DialogResult = DialogResult.OK;
            this.Close();
           
        }

        /// <summary>
        /// Closes with DialogResult.Cancel; SelectedResource keeps whatever an earlier pick set.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closing the form releases the preview scene.
        /// </summary>
        private void ResourceExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Scene!=null)
            {
                m_Scene.ReleaseScene();
            }
        }

        /// <summary>
        /// The view-mode menu appears only on a right click over empty space in the list; a right
        /// click on an item shows nothing.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem Item =  listView1.GetItemAt(e.X, e.Y);
            if (Item == null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }

        }

        /// <summary>
        /// Each view-mode item sets both lists, so they always share one view mode.
        /// </summary>
        private void 超大图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.LargeIcon;
            listView2.View = View.LargeIcon;
        }

        private void 小图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.SmallIcon;
            listView2.View = View.SmallIcon;
        }

        private void 列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.List;
            listView2.View = View.List;
        }

        /// <summary>
        /// Does what the OK button does, reporting the first selected item of listView1, but leaves
        /// the form open. Nothing happens when no item is selected.
        /// </summary>
        public void SelectEnd()
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack m_Pack = listView1.SelectedItems[0].Tag as KResourcePack;

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);


            if (SelectEvent != null)
            {
                ResourceSelectEventArgs _ResourceSelectEventArgs = new ResourceSelectEventArgs(m_SelectedResourceInfo, this.Tag);
                SelectEvent(this, _ResourceSelectEventArgs);
            }
 
        
        }
        /// <summary>
        /// A right click on the folder node whose ShellPath equals Root\DIY, compared
        /// case-insensitively, shows the DIY refresh menu. Other folders, non-folders and empty
        /// space show nothing.
        /// </summary>
        private void advTree1_MouseDown(object sender, MouseEventArgs e)
        { 
           Node Item =  advTree1.GetNodeAt(e.X, e.Y);
           if (Item != null)
           {             
               KResourcePack m_Pack = Item.Tag as KResourcePack;

               if (m_Pack == null)
               {
                   return;
               }

               if (m_Pack.ResourceType != ResourceType.RESOURCE_DIR)
               {
                   return;
               }

               KResourceInfo _KResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);


               if (e.Button == MouseButtons.Right && _KResourceInfo.ShellPath.ToLower()== "Root\\DIY".ToLower())
               {
                   contextMenuStrip_DIYREFRESH.Show(Control.MousePosition.X, Control.MousePosition.Y);
               }              
           }

        }
        /// <summary>
        /// Picks the first free name "新文件夹" plus n, counting n from 0 and comparing
        /// case-insensitively with the folder's children. For example, children named 新文件夹0 and
        /// 新文件夹1 give 新文件夹2. It then registers the entry in the directory table with the next ID,
        /// adds a pack and a tree node, refreshes the list and saves the DIY data.
        /// </summary>
        private void ToolStripMenuItem_NewFolder_Click(object sender, EventArgs e)
        {
            if (m_SelectNode == null)
            {
                return;
            }
            KResourcePack _ResourcePack = (KResourcePack)m_SelectNode.Tag;
            if (_ResourcePack == null)
            {
                return;
            }
            int iPos = 0;
            string strName = "";
            while (true)
            {
                string strTestFolderName = "新文件夹"+iPos;
                bool bFound = false;
                foreach (KResourcePack InnerPack in _ResourcePack.Nodes.Values)
                {
                    if (InnerPack.PackName.ToLower()== strTestFolderName.ToLower())
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    strName = strTestFolderName;
                    break;
                }
 
                iPos++;
            }

            KResourceTable ResourceTable = ResourceHelper.Instance.GetReourceTable(ResourceType.RESOURCE_DIR);
            KResourceInfo ParentInfo = ResourceHelper.Instance.GetResource(_ResourcePack.ResourceType, _ResourcePack.ResourceID);
            KResourceInfo NewInfo = new KResourceInfo();
            
            NewInfo.Name = strName;
            NewInfo.Path = "";
            NewInfo.ResourceType = ResourceType.RESOURCE_DIR;
            // The new ShellPath is the parent's ShellPath, a backslash, then the name.
            NewInfo.ShellPath = ParentInfo.ShellPath + "\\" + strName;
            NewInfo.ResourceID = ResourceTable.GetNextResourceID();
            ResourceTable.AddResouce(NewInfo);
            // The existing children must be built before the new node is added. Afterwards, the
            // Count > 0 guard in ExpandNode would stop them from ever being built.
            ExpandNode(m_SelectNode);

            KResourcePack NewPack = new KResourcePack();
            NewPack.PackName = NewInfo.Name;
            NewPack.ResourceID = NewInfo.ResourceID;
            NewPack.ResourceType = NewInfo.ResourceType;
            _ResourcePack.AddResourcePack(NewPack);

            Node _Node = new Node();
            _Node.Name = NewInfo.Name;
            _Node.Text = NewInfo.Name;
            _Node.Tag = NewPack;
            m_SelectNode.Nodes.Add(_Node);
            // Passing the current folder itself refreshes listView1 without moving the tree
            // selection.
            SelectFolder(_ResourcePack);
             ResourceHelper.Instance.SaveDIYData(m_WorkPath + "\\ResourcePack");
        }
        /// <summary>
        /// Asks for a single .actor file; cancelling leaves FileName empty and ends here. The file
        /// is stored under its file name, with Path relative to m_SourcePath and an ID from the
        /// actor table. A name already present in the current folder is rejected, and any exception
        /// is shown in a message box rather than passed up.
        /// </summary>
        private void ToolStripMenuItemNewFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog OpenFileDialog = new OpenFileDialog();
                OpenFileDialog.Filter = "Actor Files(*.actor)|*.actor";
                OpenFileDialog.Multiselect = false;
                OpenFileDialog.FileName = "";

                OpenFileDialog.ShowDialog();

                if (OpenFileDialog.FileName == "")
                {
                    return;
                }

                if (m_SelectNode == null)
                {
                    return;
                }
                KResourcePack _ResourcePack = (KResourcePack)m_SelectNode.Tag;
                if (_ResourcePack == null)
                {
                    return;
                }

                KResourceTable ResourceTable = ResourceHelper.Instance.GetReourceTable(ResourceType.RESOURCE_ACTOR);

                KResourceInfo ParentInfo = ResourceHelper.Instance.GetResource(_ResourcePack.ResourceType, _ResourcePack.ResourceID);

                // This check comes before anything is added, so a rejected duplicate leaves the
                // tables and the tree unchanged.
                if (_ResourcePack.GetSubPack(System.IO.Path.GetFileName(OpenFileDialog.FileName)) != null)
                {
                    MessageBox.Show("该文件名已经存在");
                    return;
                }

                KResourceInfo NewInfo = new KResourceInfo();

                NewInfo.Name = System.IO.Path.GetFileName(OpenFileDialog.FileName);
                NewInfo.Path = FileHelper.GetRelativePath(m_SourcePath, OpenFileDialog.FileName);
                NewInfo.ResourceType = ResourceType.RESOURCE_ACTOR;
                NewInfo.ShellPath = ParentInfo.ShellPath + "\\" + NewInfo.Name;
                NewInfo.ResourceID = ResourceTable.GetNextResourceID();
                ResourceTable.AddResouce(NewInfo);

                KResourcePack NewPack = new KResourcePack();
                NewPack.PackName = NewInfo.Name;
                NewPack.ResourceID = NewInfo.ResourceID;
                NewPack.ResourceType = NewInfo.ResourceType;
                _ResourcePack.AddResourcePack(NewPack);

                Node _Node = new Node();
                _Node.Name = NewInfo.Name;
                _Node.Text = NewInfo.Name;
                _Node.Tag = NewPack;
                // Unlike ExpandNode, which builds only folder nodes, this adds a tree node for the
                // actor file.
                m_SelectNode.Nodes.Add(_Node);
                SelectFolder(_ResourcePack);
                ResourceHelper.Instance.SaveDIYData(m_WorkPath + "\\ResourcePack");
            }
            catch (Exception ex)
            {
                string strMessage = "ResourceExplorer::ToolStripMenuItemNewFile_Click :" + ex.Message;
                MessageBox.Show(strMessage);
            }
        }
        /// <summary>
        /// Enables inline renaming only for nodes whose ShellPath starts with "Root\DIY\", compared
        /// case-sensitively and with the trailing backslash. So the DIY folder itself and
        /// everything outside it cannot be renamed. The setting stays until the next double click.
        /// </summary>
        private void advTree1_DoubleClick(object sender, EventArgs e)
        {      
           m_SelectNode = advTree1.SelectedNode;
           if (m_SelectNode==null)
           {
               return;
           }
           KResourcePack _ResourcePack = m_SelectNode.Tag as KResourcePack;
           if (_ResourcePack==null)
           {
               return;
           }
           KResourceInfo _KResourceInfo = ResourceHelper.Instance.GetResource(_ResourcePack.ResourceType, _ResourcePack.ResourceID);
           if (_KResourceInfo == null)
           {
               return;
           }
           if (_KResourceInfo.ShellPath.IndexOf("Root\\DIY\\") == 0)
           {
               advTree1.CellEdit = true;
           }
           else
           {
               advTree1.CellEdit = false;
           }            
        }
        private void advTree1_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            // The edited cell's parent is the renamed node, and that node's parent holds the
            // containing folder's pack.
            Node ParentNode =  e.Cell.Parent;
            if (ParentNode == null) 
            {
               return;
            }
            KResourcePack _ResourcePack = ParentNode.Tag as KResourcePack;
            if (_ResourcePack == null)
            {
                return;
            }
            Node GrandFatherNode = ParentNode.Parent;
            KResourcePack _GrandFatherPack = (KResourcePack)GrandFatherNode.Tag;
            // An unchanged name does nothing, and a name already used in the same folder is
            // rejected with a message.
            if (_ResourcePack.PackName == e.NewText)
            {
                return;
            }
            if (_GrandFatherPack.GetSubPack(e.NewText) != null)
            {
                MessageBox.Show("文件名重复");
                return;
            }
            // The pack is taken out under its old name and added back after PackName changes, so
            // the containing pack holds it under the new name.
            _GrandFatherPack.RemoveSubPack(_ResourcePack.PackName);
            _ResourcePack.PackName = e.NewText;
            _GrandFatherPack.AddResourcePack(_ResourcePack);


            KResourceInfo _KResourceInfo = ResourceHelper.Instance.GetResource(_ResourcePack.ResourceType, _ResourcePack.ResourceID);
            _KResourceInfo.Name = _ResourcePack.PackName;
            // Rebuilds the ShellPath: "Root\DIY\A\Old" is cut after its last backslash to
            // "Root\DIY\A\", then gets "New", giving "Root\DIY\A\New". All descendants are then
            // updated to match.
            int ipos = _KResourceInfo.ShellPath.LastIndexOf("\\");
            _KResourceInfo.ShellPath = _KResourceInfo.ShellPath.Remove(ipos + 1);
            _KResourceInfo.ShellPath += _KResourceInfo.Name;
            UpdateChildShellPath(_ResourcePack, _KResourceInfo.ShellPath);

            
        }

        /// <summary>
        /// Each descendant keeps its own last segment under the parent's new path. For example
        /// "Root\DIY\A\Old\tex" becomes "Root\DIY\A\New\tex". A child with no resource info is
        /// skipped along with its whole subtree.
        /// </summary>
        private void UpdateChildShellPath(KResourcePack Pack, string strParentPath)
        {
            foreach (KResourcePack ChildPack in Pack.Nodes.Values)
            {
                KResourceInfo ChildInfo = ResourceHelper.Instance.GetResource(ChildPack.ResourceType, ChildPack.ResourceID);
                if (ChildInfo == null)
                {
                    continue;
                }
                string strLast = ChildInfo.ShellPath.Substring(ChildInfo.ShellPath.LastIndexOf("\\") + 1);
                ChildInfo.ShellPath = strParentPath + "\\" + strLast;
                UpdateChildShellPath(ChildPack, ChildInfo.ShellPath);
            }
        }

        private void advTree1_CellEditEnding(object sender, CellEditEventArgs e)
        {
        }
        /// <summary>
        /// Resets the node's name and text from the pack, so a rejected rename shows the old name
        /// again, since PackName was not changed.
        /// </summary>
        private void advTree1_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            KResourcePack CurrentPack = (KResourcePack)e.Cell.Parent.Tag;
            e.Cell.Parent.Name = CurrentPack.PackName;

            e.Cell.Parent.Text = CurrentPack.PackName;
        }
        /// <summary>
        /// Delete acts on the current tree node when its ShellPath starts with Root\DIY, compared
        /// case-insensitively. It removes the table entries recursively, then the pack from its
        /// parent pack, then the tree node, and finally selects the parent.
        /// </summary>
        private void advTree1_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_SelectNode==null)
            {
                return;
            }
            Node CurrentNode = m_SelectNode;
            if (e.KeyCode == Keys.Delete)
            {
                KResourcePack _ResourcePack = CurrentNode.Tag as KResourcePack;
                if (_ResourcePack == null)
                {
                    return;
                }
                KResourceInfo _KResourceInfo = ResourceHelper.Instance.GetResource(_ResourcePack.ResourceType, _ResourcePack.ResourceID);           
                if (!_KResourceInfo.ShellPath.ToLower().StartsWith("Root\\DIY".ToLower()))
                {
                    return;
                }

                RemoveResource(_ResourcePack);
                 
                Node ParentNode = m_SelectNode.Parent;
                KResourcePack ParentPack = ParentNode.Tag as KResourcePack;
                ParentPack.RemoveSubPack(_ResourcePack);
                ParentNode.Nodes.Remove(m_SelectNode);

                advTree1.SelectedNode = ParentNode;
            }

        }

        /// <summary>
        /// Depth-first: children go first, then the pack's child collection is cleared and its own
        /// entry is removed from the table for its type. When no table exists for the type, the
        /// children are still removed but the pack's own entry is not.
        /// </summary>
        void RemoveResource(KResourcePack Pack)
        {
            if (Pack==null )
            {
                return ;
            }
            foreach (KResourcePack _ResourcePack in Pack.Nodes.Values)
            {
                RemoveResource(_ResourcePack);
            }
            Pack.Nodes.Clear(); 
            KResourceTable ResourceTable = ResourceHelper.Instance.GetReourceTable(Pack.ResourceType);
            if (ResourceTable==null )
            {
                return;
            }
            KResourceInfo _KResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
            ResourceTable.Remove(_KResourceInfo);
        }
 

        /// <summary>
        /// Lets the user choose the DIY source folder; cancelling leaves SelectedPath empty and
        /// does nothing. After the refresh and save, ReFill reduces the tree to its roots.
        /// </summary>
        private void 刷新资源ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             FolderBrowserDialog FolderBrowserDialog = new FolderBrowserDialog();
             FolderBrowserDialog.Description = "选择DIY资源目录";
             FolderBrowserDialog.ShowDialog();
             if(FolderBrowserDialog.SelectedPath == "") 
             {
                 return;
             }
             ResourceHelper.Instance.ReFreshDIYData(m_SourcePath,FolderBrowserDialog.SelectedPath);
             ResourceHelper.Instance.SaveDIYData(m_WorkPath+"\\ResourcePack");   
             ReFill();
        }

        /// <summary>
        /// The same refresh, always scanning the Source folder under the work path.
        /// </summary>
        private void button_ReFreshDIYSource_Click(object sender, EventArgs e)
        {

             ResourceHelper.Instance.ReFreshDIYData(m_SourcePath,m_WorkPath +"\\Source\\");
             ResourceHelper.Instance.SaveDIYData(m_WorkPath+"\\ResourcePack");   
             ReFill();
        }
        /// <summary>
        /// Read by FillViewList to decide whether listView2 is filled at all.
        /// </summary>
        bool m_bListView2_Enable = false;
        /// <summary>
        /// Shows or hides the right-hand list panel. Turning it on does not fill listView2 until
        /// the next folder is shown.
        /// </summary>
        public void EnabledListView2(bool Enabled)
        {
            splitContainer5.Panel2Collapsed = !Enabled;
            m_bListView2_Enable = Enabled;
        }

        /// <summary>
        /// Collapses the tree and preview column, the search bar and the bottom button panel,
        /// leaving only the list views.
        /// </summary>
        public void ListOnlyMode(bool Enabled)
        {
            splitContainer1.Panel1Collapsed = Enabled;
            splitContainer2.Panel2Collapsed = Enabled;
            splitContainer3.Panel1Collapsed = Enabled;
        }
        /// <summary>
        /// Same Backspace and Return handling as listView1, driven by listView2's selection.
        /// </summary>
        private void listView2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                if (m_SelectNode == null)
                {
                    return;
                }
                Node ParentNode = m_SelectNode.Parent;
                if (ParentNode == null)
                {
                    return;
                }
                m_SelectNode = ParentNode;
                advTree1.SelectedNode = ParentNode;
            }
            if (e.KeyCode == Keys.Return)
            {
                if (listView2.SelectedItems.Count == 0)
                {
                    return;
                }
                KResourcePack m_Pack = listView2.SelectedItems[0].Tag as KResourcePack;
                if (m_Pack == null)
                {
                    return;
                }
                if (m_Pack.ResourceType == ResourceType.RESOURCE_DIR)
                {
                    SelectFolder(m_Pack);
                }
            }

        }

        /// <summary>
        /// Same as a double click in listView1: a folder opens, anything else is reported through
        /// SelectEvent without closing the form.
        /// </summary>
        private void listView2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView2.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack m_Pack = listView2.SelectedItems[0].Tag as KResourcePack;
            if (m_Pack == null)
            {
                return;
            }
            if (m_Pack.ResourceType == ResourceType.RESOURCE_DIR)
            {
                SelectFolder(m_Pack);
            }

            else
            {
                m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);

                if (SelectEvent != null)
                {
                    ResourceSelectEventArgs _ResourceSelectEventArgs = new ResourceSelectEventArgs(m_SelectedResourceInfo, this.Tag);
                    SelectEvent(this, _ResourceSelectEventArgs);
                }
            }
        }

        private void listView2_MouseDown(object sender, MouseEventArgs e)
        {
            // As in listView1, the shared view-mode menu appears only over empty space.
            ListViewItem Item = listView2.GetItemAt(e.X, e.Y);
            if (Item == null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same preview loading as listView1, for a single selected model, mesh or actor.
            if (listView2.SelectedItems.Count == 1)
            {
                KResourcePack m_Pack = listView2.SelectedItems[0].Tag as KResourcePack;
                if (m_Pack == null)
                {
                    return;
                }
                KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(m_Pack.ResourceType, m_Pack.ResourceID);
                if (ResourceInfo == null)
                {
                    return;
                }

                if (m_Scene != null)
                {
                    if (ResourceInfo.ResourceType == ResourceType.RESOURCE_MDL ||
                         ResourceInfo.ResourceType == ResourceType.RESOURCE_MESH ||
                         ResourceInfo.ResourceType == ResourceType.RESOURCE_ACTOR)
                    {
                        m_Scene.LoadModel(ResourceInfo.Path, 0);
                    }

                }

            }
        }
        /// <summary>
        /// Used only by FillViewList, not by SearchInner. Example: with filtering on and keywords
        /// {"tree"}, "PineTree" is kept and "Rock" is hidden; the first matching keyword ends the
        /// check.
        /// </summary>
        bool FilterResource(string ResourceName)
        {
            if (!m_bFilter)
            {
                return true;
            }
            bool bKeyInRes = false;
            foreach (string KeyWord in m_listFilerKeyWord)
            {
                if (IsSubString(KeyWord,ResourceName))
                {
                    bKeyInRes = true;
                    break;
                }
            }
            return bKeyInRes;
        }
        /// <summary>
        /// 忽略大小写的子串匹配
        /// </summary>
        bool IsSubString(string text,string CurString)
        {
             bool bIsSubString = false;
             // Arguments go keyword first, then name: the test is whether text occurs in
             // CurString, ignoring case by current-culture rules.
             int ipos =  CurString.IndexOf(text,StringComparison.CurrentCultureIgnoreCase );
             if (ipos!=-1)
             {
                 bIsSubString = true;
             }
             return bIsSubString;
        }

    }
}
