/*
 * Lets the user browse resource packs as a folder tree, list a folder's contents, preview models,
 * and pick a resource. The caller builds the form with an engine and two paths, adds root packs
 * with AddPack, and calls InitExplorer. Tree children are built only when a node is about to
 * expand, and selecting a node fills the list views. m_SelectNode and m_CurFolderPack are shared
 * by almost every handler and say which folder the user is in. Folders whose ShellPath starts with
 * the DIY root can be edited: new folder, add actor file, rename and delete. These change
 * ResourceHelper's tables, and most of them save the DIY data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ResourcePack;
using DevComponents.AdvTree;
using System.IO;

namespace MovieEditor.ResourceExplorer
{
    public partial class ResourceExplorer : Form
    {
        /// <summary>
        /// Returns the live array, not a copy, so callers switch listView1's resource types on or
        /// off by writing to it. The index is (int)ResourceType. Changes show at the next
        /// FillViewList or SearchInner.
        /// </summary>
        public bool[] EnableResource
        {
            get { return m_bEnable; }
        }
        /// <summary>
        /// Live flag array for listView2, indexed like EnableResource. It is read only while
        /// EnabledListView2(true) is in effect.
        /// </summary>
        public bool[] ListView2EnableResource
        {
            get { return m_bListView2_ResourceEnable; }
        }

        /// <summary>
        /// Sized TYPECOUNT, so every ResourceType value that reaches FillViewList or SearchInner
        /// must be below 20 to index it.
        /// </summary>
        private bool[] m_bEnable = new bool[TYPECOUNT];
        /// <summary>
        /// Root packs. FillAdvTree turns each one into a top-level tree node, in list order.
        /// </summary>
        List<KResourcePack> m_ListPack = new List<KResourcePack>();

        /// <summary>
        /// Folder whose children the lists show. SearchInner searches only inside it.
        /// </summary>
        KResourcePack m_CurFolderPack = null;
        /// <summary>
        /// Tree node for the current folder. It is set by AfterNodeSelect, SeekSource, SelectFolder
        /// and tree double-click. New folder, new file, delete and Backspace all work relative to
        /// it.
        /// </summary>
        Node m_SelectNode = null;

        bool m_bDoubleClickClose = false;

        public bool DoubleClickClose
        {
            get { return m_bDoubleClickClose; }
            set { m_bDoubleClickClose = value; }
        }

        /// <summary>
        /// Last resource reported through SelectEvent. It stays null until a pick happens, and it
        /// can become null again if the lookup for the picked pack finds nothing.
        /// </summary>
        KResourceInfo m_SelectedResourceInfo = null;
        public KResourceInfo SelectedResource
        {
            get { return m_SelectedResourceInfo; }
        }

        /// <summary>
        /// Set only by EnabledListView2. It decides whether FillViewList also refills listView2.
        /// </summary>
        bool m_bListView2_Enable = false;

        bool[] m_bListView2_ResourceEnable = new bool[TYPECOUNT];

        /// <summary>
        /// Preview engine and scene. Both stay null when the constructor receives a null engine,
        /// and every preview and scene step then does nothing.
        /// </summary>
        MovieEngineCLR.KGEngineCLR m_3DEngine = null;
        MovieEngineCLR.KGSceneCLR m_Scene = null;

        /// <summary>
        /// Raised with the picked KResourceInfo and the form's own Tag property. Listeners can tell
        /// from that Tag which request a pick belongs to.
        /// </summary>
        public event ResouceSelectEvent SelectEvent;

        /// <summary>
        /// Passed unchanged as the mode argument to NewScene and to AddOutputWindow.
        /// </summary>
        private const int MODELEDITOR = 2;

        /// <summary>
        /// Length of both flag arrays. It is the exclusive upper bound for ResourceType values.
        /// </summary>
        private const int TYPECOUNT = 20;

        /// <summary>
        /// InitializeComponent must run first, because InitViewFrom adds the preview into
        /// splitContainer4. The scene must exist before InitViewFrom, because the view window is
        /// built with m_Scene and registered on it. The tree stays empty until AddPack and
        /// InitExplorer are called.
        /// </summary>
        public ResourceExplorer(MovieEngineCLR.KGEngineCLR _3DEngine, string strWorkpath, string strSourcePath)
        {

            InitializeComponent();

            m_3DEngine = _3DEngine;
            // Both arrays have TYPECOUNT entries, so one loop clears both. Afterwards only folders
            // are enabled, so listView1 shows only subfolders until the caller turns on more
            // types.
            for (int i = 0; i < m_bEnable.Length; i++)
            {
                m_bEnable[i] = false;
                m_bListView2_ResourceEnable[i] = false;
            }
            m_bEnable[(int)ResourceType.RESOURCE_FOLDER] = true;

            if (m_3DEngine != null)
            {
                // Each explorer gets its own scene. ResourceExplorer_FormClosing releases it.
                Int64 SceneID = m_3DEngine.NewScene(MODELEDITOR);
                m_Scene = new MovieEngineCLR.KGSceneCLR();
                m_Scene.AttachScene(SceneID);
            }
            //载入视图
            InitViewFrom();

            // The paths are only used later, by the DIY handlers, so setting them after the view
            // is built is harmless.
            m_WorkPath = strWorkpath;
            m_SourcePath = strSourcePath;

            // listView2 starts collapsed and is not filled.
            EnabledListView2(false);
        }

        private string m_WorkPath;
        private string m_SourcePath;

        private ViewWindow m_ViewControl;

        bool m_bFilter = false;  //是否开启过滤器
        public bool EnableFilter
        {
            get { return m_bFilter; }
            set { m_bFilter = value; }
        }

        /// <summary>
        /// Keywords used by FilterResource while EnableFilter is on. With the filter on and this
        /// list empty, FilterResource rejects every name, so both lists come up empty.
        /// </summary>
        List<string> m_listFilerKeyWord = new List<string>();
        /// <summary>
        /// Duplicates are allowed. RemoveFilerKeyWord removes one occurrence at a time.
        /// </summary>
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
        /// TopLevel must be false before the form can be added to the panel as an ordinary child
        /// control. The panel's window handle is given to the scene as its render target. Without a
        /// scene the ID stays -1.
        /// </summary>
        private void InitViewFrom()
        {
            m_ViewControl = new ViewWindow(m_Scene);
            m_ViewControl.TopLevel = false;
            this.splitContainer4.Panel2.Controls.Add(m_ViewControl);
            m_ViewControl.Show();
            m_ViewControl.Dock = DockStyle.Fill;

            Int64 id = -1;
            if (m_Scene != null)
                id = m_Scene.AddOutputWindow("", (Int64)m_ViewControl.PanelView.Handle, MODELEDITOR);

            m_ViewControl.OutputWindowID = id;

            // Each resize of the embedded view is passed on to the scene, so the render target
            // keeps the panel's size.
            m_ViewControl.SizeChanged += new EventHandler(ViewSizeChanged);
        }

        /// <summary>
        /// Builds only the root nodes from the packs added so far. Deeper levels appear as nodes
        /// expand.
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
        /// A null pack is ignored. The tree does not change until InitExplorer or ReFill runs.
        /// </summary>
        public void AddPack(KResourcePack Pack)
        {
            if (Pack != null)
            {
                m_ListPack.Add(Pack);
            }
        }

        /// <summary>
        /// Also forgets the root packs, so a later ReFill gives an empty tree until AddPack is
        /// called again.
        /// </summary>
        public void Clear()
        {
            m_ListPack.Clear();
            advTree1.Nodes.Clear();
            listView1.Items.Clear();
            listView2.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the roots, which collapses the tree, and empties both lists. m_SelectNode and
        /// m_CurFolderPack still refer to the old folder.
        /// </summary>
        public void ReFill()
        {
            FillAdvTree();
            listView1.Items.Clear();
            listView2.Items.Clear();
        }

        /// <summary>
        /// Walks the tree down a backslash shell path, expanding nodes on the way, and selects the
        /// node it reaches. Example: a root with ShellPath "Root" and input "Root\DIY\A" leave
        /// "DIY\A", which is matched as child "DIY" and then grandchild "A". If no root matches, or
        /// any segment is missing, the selection is set to null.
        /// </summary>
        public void SeekSource(string strShellPath)
        {
            Node ParentNode = null;
            Node TempNode = null;

            foreach (Node tempNode in advTree1.Nodes)
            {
                if (tempNode == null)
                    continue;
                KResourcePack pack = (KResourcePack)(tempNode.Tag);
                if (pack == null)
                {
                    continue;
                }
                KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(pack.ResourceType, pack.ResourceID);
                if (ResourceInfo == null)
                    continue;
                // The root's path is matched without regard to case and anywhere in the input. The
                // removal that follows always takes that many characters from the start of the
                // input.
                if (strShellPath.ToLower().IndexOf(ResourceInfo.ShellPath.ToLower()) != -1)
                {
                    ParentNode = tempNode;
                    strShellPath = strShellPath.Remove(0, ResourceInfo.ShellPath.Length);
                    if (strShellPath.StartsWith("\\"))
                        strShellPath = strShellPath.Remove(0, 1);
                    ExpandNode(ParentNode);
                    break;
                }
            }
            // Empty segments are skipped, so doubled or trailing backslashes have no effect.
            string[] temp = strShellPath.Split('\\');
            foreach(string res in  temp)
            {
                if (res == "")
                    continue;
                if (ParentNode == null)
                    break;
                bool bFound = false;
                // Only children that ExpandNode has built are searched, which is why each matched
                // node is expanded before the next segment. PackName is compared with case.
                foreach (Node tempNode in ParentNode.Nodes)
                {
                    TempNode = tempNode;
                    if (((KResourcePack)(TempNode.Tag)).PackName == res)
                    {
                        ParentNode = TempNode;
                        ExpandNode(ParentNode);
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    ParentNode = null;
                    break;
                }
            }
            m_SelectNode = ParentNode;
            advTree1.SelectedNode = ParentNode;
        }

        /// <summary>
        /// Values are image indexes for the list views' image lists. Members from IMAGE_ANI onward
        /// have no explicit value, so they continue from 4 (IMAGE_ANI = 4 … IMAGE_INSPACK = 14).
        /// </summary>
        private enum IMAGETYPE
        {
            IMAGE_ERROR = -1,
            IMAGE_DIR = 0,
            IMAGE_MESH = 1,
            IMAGE_MDL = 2,
            IMAGE_SFX = 3,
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
            IMAGE_INSPACK,
        }

        /// <summary>
        /// Maps a resource type to its list image. Types with no case, including any animation
        /// type, get IMAGE_ERROR, that is -1, which a ListViewItem takes as no image.
        /// </summary>
        private IMAGETYPE GetItemImage(ResourceType _ResourceType)
        {
            IMAGETYPE Image = IMAGETYPE.IMAGE_ERROR;

            switch (_ResourceType)
            {
                case ResourceType.RESOURCE_MODEL:
                    Image = IMAGETYPE.IMAGE_MDL;
                    break;
                case ResourceType.RESOURCE_MESH:
                    Image = IMAGETYPE.IMAGE_MESH;
                    break;
                case ResourceType.RESOURCE_PARTICLE:
                    Image = IMAGETYPE.IMAGE_SFX;
                    break;
                case ResourceType.RESOURCE_FOLDER:
                    Image = IMAGETYPE.IMAGE_DIR;
                    break;
                case ResourceType.RESOURCE_MATERIAL:
                    Image = IMAGETYPE.IMAGE_MTL;
                    break;
                case ResourceType.RESOURCE_ACTOR:
                    Image = IMAGETYPE.IMAGE_ACTOR;
                    break;
                case ResourceType.RESOURCE_TANI:
                    Image = IMAGETYPE.IMAGE_TANI;
                    break;
                case ResourceType.RESOURCE_STATE:
                    Image = IMAGETYPE.IMAGE_STATE;
                    break;
                case ResourceType.RESOURCE_POINTLIGHT:
                    Image = IMAGETYPE.IMAGE_POINTLIGHT;
                    break;
                case ResourceType.RESOURCE_PSS:
                    Image = IMAGETYPE.IMAGE_PSS;
                    break;
                case ResourceType.RESOURCE_TEXTURE:
                    Image = IMAGETYPE.IMAGE_TEXTURE;
                    break;
                case ResourceType.RESOURCE_TREE:
                    Image = IMAGETYPE.IMAGE_TREE;
                    break;
                case ResourceType.RESOURCE_DEF:
                    Image = IMAGETYPE.IMAGE_DEF;
                    break;
                case ResourceType.RESOURCE_INSPACK:
                    Image = IMAGETYPE.IMAGE_INSPACK;
                    break;
            }
            return Image;
        }

        /// <summary>
        /// Creates one node per root pack and no children. ExpandVisibility is set to Visible so
        /// the expand button shows on a node that has no children yet. Pressing it raises
        /// BeforeExpand, which builds the next level.
        /// </summary>
        private void FillAdvTree()
        {
            advTree1.Nodes.Clear();
            foreach (KResourcePack packages in m_ListPack)
            {
                advTree1.BeginUpdate();
                Node RootNode = new Node();
                RootNode.Name = packages.PackName;
                RootNode.Text = packages.PackName;
                RootNode.Tag = packages;
                RootNode.ImageIndex = 0;
                RootNode.ImageExpandedIndex = 1;
                advTree1.Nodes.Add(RootNode);
                RootNode.ExpandVisibility = eNodeExpandVisibility.Visible;
                advTree1.EndUpdate();
            }
        }

        private void advTree1_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
        {
            Node ParentNode = e.Node;
            ExpandNode(ParentNode);
        }

        /// <summary>
        /// Builds child nodes for folder subpacks only. Other resources appear only in the lists. A
        /// node that already has any children counts as built and is left alone, so a node must not
        /// receive children by other means before its first expansion.
        /// </summary>
        private void ExpandNode(Node ParentNode)
        {
            if (ParentNode == null)
            {
                return;
            }
            if (ParentNode.Nodes.Count > 0)
                return;
            // Every node's Tag must be a KResourcePack, because the cast throws on any other type.
            foreach (KResourcePack item in ((KResourcePack)(ParentNode.Tag)).Nodes.Values)
            {
                if (item.ResourceType == ResourceType.RESOURCE_FOLDER)
                {
                    Node ChildNode = new Node();
                    ChildNode.Name = item.PackName;
                    ChildNode.Text = item.PackName;
                    ChildNode.Tag = item;
                    ChildNode.ImageIndex = 0;
                    ChildNode.ImageExpandedIndex = 1;
                    advTree1.BeginUpdate();
                    ParentNode.Nodes.Add(ChildNode);
                    ChildNode.ExpandVisibility = eNodeExpandVisibility.Visible;
                    advTree1.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Keeps m_SelectNode and m_CurFolderPack in step with the tree. Every change of tree
        /// selection refills the lists.
        /// </summary>
        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            m_SelectNode = e.Node;
            if (m_SelectNode != null)
            {
                m_CurFolderPack = (KResourcePack)(m_SelectNode.Tag);
            }
            else
            {
                m_CurFolderPack = null;
            }
            FillViewList(m_CurFolderPack);
        }

        /// <summary>
        /// listView1 gets each child whose type is enabled in m_bEnable and whose name passes
        /// FilterResource. listView2 gets the same kind of selection using its own flags, but only
        /// while it is enabled. With a null pack, listView1 is emptied and listView2 keeps its
        /// items.
        /// </summary>
        private void FillViewList(KResourcePack Pack)
        {
            listView1.Items.Clear();
            if (Pack == null)
            {
                return;
            }
            foreach (KResourcePack packs in Pack.Nodes.Values)
            {
                if (m_bEnable[(int)packs.ResourceType])
                {
                    if (FilterResource(packs.PackName))
                    {
                        ListViewItem item = new ListViewItem(packs.PackName);
                        IMAGETYPE Image = GetItemImage(packs.ResourceType);
                        item.ImageIndex = (int)Image;
                        item.Tag = packs;
                        listView1.Items.Add(item);
                    }
                }
            }
            if (m_bListView2_Enable)
            {
                listView2.Items.Clear();
                foreach (KResourcePack packs in Pack.Nodes.Values)
                {
                    if (m_bListView2_ResourceEnable[(int)packs.ResourceType])
                    {
                        if (FilterResource(packs.PackName))
                        {
                            ListViewItem item = new ListViewItem(packs.PackName);
                            IMAGETYPE Image = GetItemImage(packs.ResourceType);
                            item.ImageIndex = (int)Image;
                            item.Tag = packs;
                            listView2.Items.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a folder opens it. Any other resource is looked up and reported through
        /// SelectEvent. The info passed may be null if the lookup fails.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack Pack = (KResourcePack)listView1.SelectedItems[0].Tag;
            if (Pack == null)
            {
                return;
            }
            if (Pack.ResourceType == ResourceType.RESOURCE_FOLDER)
            {
                SelectFolder(Pack);
                return;
            }

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);

            if (SelectEvent != null)
            {
                ResourceSelectEventArgs arg = new ResourceSelectEventArgs(m_SelectedResourceInfo, Tag);
                SelectEvent(this, arg);
            }
            // With DoubleClickClose set, a double-click on a resource works like OK.
            if (m_bDoubleClickClose)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Fills the lists for the pack first. It then looks for the pack among m_SelectNode's
        /// direct children, by reference, to move the tree selection one level down. When the pack
        /// is m_SelectNode's own folder, as after new folder or new file, no child matches and only
        /// the lists refresh.
        /// </summary>
        private void SelectFolder(KResourcePack _ResourcePack)
        { 
            if (_ResourcePack.ResourceType != ResourceType.RESOURCE_FOLDER)
                return;

            m_CurFolderPack = _ResourcePack;
            FillViewList(_ResourcePack);

            if (m_SelectNode == null)
                return;

            foreach (Node temp in m_SelectNode.Nodes)
            {
                if (temp == null)
                    continue;
                if ( (KResourcePack)(temp.Tag) == _ResourcePack)
                {
                    m_SelectNode = temp;
                    advTree1.SelectedNode = m_SelectNode;
                    // The matched node is expanded so that its subfolders exist for later
                    // navigation, such as a following SeekSource or double-click.
                    ExpandNode(m_SelectNode);
                    break;
                }
            }
            return;
        }

        private void buttonXSearch_Click(object sender, EventArgs e)
        {
            SearchInner(textBoxX1.Text);
        }

        /// <summary>
        /// Searches again on every keystroke. The search button is hidden, so this handler does the
        /// searching.
        /// </summary>
        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
            SearchInner(textBoxX1.Text);
        }

        /// <summary>
        /// An empty query restores the normal filtered listing. Any other query lists enabled-type
        /// children of the current folder whose name contains it, ignoring case. For example,
        /// "tree" matches "BigTree01". The keyword filter is not applied, and listView2 is left
        /// untouched.
        /// </summary>
        private void SearchInner(string strSearch)
        {
            if (m_CurFolderPack == null)
                return;

            if (strSearch == "")
            {
                SelectFolder(m_CurFolderPack);
                return;
            }

            listView1.Items.Clear();
            foreach (KResourcePack packs in m_CurFolderPack.Nodes.Values)
            {
                if (m_bEnable[(int)packs.ResourceType] == false)
                    continue;
                if (packs.PackName.IndexOf(strSearch, StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    ListViewItem item = new ListViewItem(packs.PackName);
                    IMAGETYPE Image = GetItemImage(packs.ResourceType);
                    item.ImageIndex = (int)Image;
                    item.Tag = packs;
                    listView1.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Backspace moves the tree selection up one level. Enter opens a selected folder and does
        /// nothing for other resources. A root node has no parent, so Backspace stops there.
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
                KResourcePack Pack = (KResourcePack)listView1.SelectedItems[0].Tag;
                if (Pack == null)
                {
                    return;
                }
                if (Pack.ResourceType == ResourceType.RESOURCE_FOLDER)
                {
                    SelectFolder(Pack);
                }
            }
        }

        /// <summary>
        /// Only a single selection previews. Models, meshes and actors are loaded into the scene
        /// from their Path. Other types leave the preview as it is.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 1)
            { 
                KResourcePack Pack = (KResourcePack)listView1.SelectedItems[0].Tag;
                if (Pack == null)
                {
                    return;
                }

                KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
                if (ResourceInfo == null)
                {
                    return;
                }
                if (m_Scene != null)
                {
                    if (ResourceInfo.ResourceType == ResourceType.RESOURCE_MODEL
                        || ResourceInfo.ResourceType == ResourceType.RESOURCE_MESH
                        || ResourceInfo.ResourceType == ResourceType.RESOURCE_ACTOR)
                    {
                        m_Scene.LoadModel(ResourceInfo.Path, 0);
                    }
                }
            
            }
        }

        /// <summary>
        /// Reports the first selected item and closes with OK. A selected folder is reported the
        /// same way as any other resource. With nothing selected the dialog stays open.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack Pack = (KResourcePack)listView1.SelectedItems[0].Tag;

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);

            if (SelectEvent != null)
            {
                ResourceSelectEventArgs arg = new ResourceSelectEventArgs(m_SelectedResourceInfo, Tag);
                SelectEvent(this, arg);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes with Cancel and leaves m_SelectedResourceInfo as it was.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs on every close, whether from OK, Cancel, double-click or the window frame, so the
        /// scene is released on each path.
        /// </summary>
        private void ResourceExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Scene != null)
            {
                m_Scene.ReleaseScene();
            }
        }

        /// <summary>
        /// The view-mode menu opens only for a right-click on empty space. A right-click on an item
        /// does nothing here.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (listView1.GetItemAt(e.X, e.Y) == null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// Each view-mode item switches both lists together, so they always share one mode.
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
        /// Reports the current listView1 selection through SelectEvent without setting DialogResult
        /// or closing. It gives a host a way to pick while the form stays open.
        /// </summary>
        public void SelectEnd()
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack Pack = (KResourcePack)listView1.SelectedItems[0].Tag;

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);

            if (SelectEvent != null)
            {
                ResourceSelectEventArgs arg = new ResourceSelectEventArgs(m_SelectedResourceInfo, Tag);
                SelectEvent(this, arg);
            }
        }

        /// <summary>
        /// Acts only when the click hits a folder node. Other clicks, and non-folder nodes, are
        /// ignored.
        /// </summary>
        private void advTree1_MouseDown(object sender, MouseEventArgs e)
        {
            Node hitItem = advTree1.GetNodeAt(e.X, e.Y);
            if (hitItem != null)
            {
                KResourcePack Pack = (KResourcePack)(hitItem.Tag);
                if (Pack == null)
                {
                    return;
                }
                if (Pack.ResourceType != ResourceType.RESOURCE_FOLDER)
                {
                    return;
                }

                KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
                // The "Root\DIY" folder and the folders inside it (ignoring case) get the new-folder /
                // new-file menu for that folder, together with the DIY refresh item.
                if ((e.Button == MouseButtons.Right) && (ResourceInfo.ShellPath.ToLower().StartsWith("Root\\DIY".ToLower())))
                {
                    // Makes the clicked node the tree's current node before the menu opens, so the
                    // menu handlers then work relative to it.
                    advTree1.SelectedNode = hitItem;
                    // A ToolStripItem has only one owner, so adding it here moves the refresh item
                    // out of contextMenuStrip_DIYREFRESH into the folder menu.
                    contextMenuStrip_Folder.Items.Add(刷新资源ToolStripMenuItem);
                    contextMenuStrip_Folder.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// Uses the first name "新文件夹" plus a number that no sibling already has, compared without
        /// case. For example, if 新文件夹0 and 新文件夹1 exist, the new folder is 新文件夹2. The folder is
        /// registered in the folder table with the next ID, added to the parent pack and tree,
        /// shown, and the DIY data is saved.
        /// </summary>
        private void ToolStripMenuItem_NewFolder_Click(object sender, EventArgs e)
        {
            if (m_SelectNode == null)
                return;
            KResourcePack ParentPack = (KResourcePack)(m_SelectNode.Tag);
            if (ParentPack == null)
                return;

            int i = 0;
            string FolderName = "";
            while (true)
            {
                string TempName = "新文件夹" + i.ToString();
                bool bNewName = false;
                foreach (KResourcePack Packages in ParentPack.Nodes.Values)
                {
                    if (Packages.PackName.ToLower() == TempName.ToLower())
                    {
                        bNewName = true;
                        break;
                    }
                }

                if (bNewName == false)
                {
                    FolderName = TempName;
                    break;
                }
                i++;
            }

            KResourceTable table = ResourceHelper.Instance.GetReourceTable(ResourceType.RESOURCE_FOLDER);
            KResourceInfo ParentInfo = ResourceHelper.Instance.GetResource(ParentPack.ResourceType, ParentPack.ResourceID);

            KResourceInfo ResourceInfo = new KResourceInfo();
            ResourceInfo.Name = FolderName;
            ResourceInfo.Path = "";
            ResourceInfo.ResourceType = ResourceType.RESOURCE_FOLDER;
            // The ShellPath is the parent's path plus one segment, for example "Root\DIY" plus
            // "\新文件夹0".
            ResourceInfo.ShellPath = ParentInfo.ShellPath + "\\" + FolderName;
            ResourceInfo.ResourceID = table.GetNextResourceID();

            //加到数据表
            table.AddResouce(ResourceInfo);

            //创建表路径在Tree里的节点
            KResourcePack pack = new KResourcePack();
            pack.PackName = ResourceInfo.Name;
            pack.ResourceID = ResourceInfo.ResourceID;
            pack.ResourceType = ResourceInfo.ResourceType;

            // Must come before AddResourcePack. Expanding a parent that was never expanded first
            // builds its existing children. Done in the other order, the new node would make
            // Nodes.Count non-zero and ExpandNode would skip the siblings. It would also build the
            // new pack a second time.
            ExpandNode(m_SelectNode);
            ParentPack.AddResourcePack(pack);

            //创建逻辑表节点
            Node node = new Node();
            node.Name = ResourceInfo.Name;
            node.Text = ResourceInfo.Name;
            node.Tag = pack;

            m_SelectNode.Nodes.Add(node);

            SelectFolder(ParentPack);

            // Writes every DIY table to the ResourcePack folder under the work path.
            ResourceHelper.Instance.SaveDIYData(m_WorkPath + "\\ResourcePack");
        }

        /// <summary>
        /// Adds one .actor file to the current folder as an actor resource. Its Path is stored
        /// relative to m_SourcePath. Any exception is caught and shown in a message box rather than
        /// thrown.
        /// </summary>
        private void ToolStripMenuItemNewFile_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilePath = string.Empty;
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    open.Filter = "Actor Files(*.actor)|*.actor";
                    open.Multiselect = false;
                    open.FileName = "";
                    // The dialog result is not checked. An empty FileName after the dialog closes
                    // is treated as cancel.
                    open.ShowDialog();
                    if (open.FileName == "")
                    {
                        return;
                    }
                    strFilePath = open.FileName;
                }

                if (m_SelectNode == null)
                    return;
                KResourcePack ParentPack = (KResourcePack)(m_SelectNode.Tag);
                if (ParentPack == null)
                    return;

                KResourceTable table = ResourceHelper.Instance.GetReourceTable(ResourceType.RESOURCE_ACTOR);

                KResourceInfo ParentInfo = ResourceHelper.Instance.GetResource(ParentPack.ResourceType, ParentPack.ResourceID);

                // Names must be unique within a folder. A sibling with the same file name blocks
                // the add.
                if (ParentPack.GetSubPack(Path.GetFileName(strFilePath)) != null)
                {
                    MessageBox.Show("该文件名已经存在");
                    return;
                }

                KResourceInfo ResourceInfo = new KResourceInfo();
                ResourceInfo.Name = Path.GetFileName(strFilePath);
                ResourceInfo.Path = FileHelper.GetRelativePath(m_SourcePath, strFilePath);
                ResourceInfo.ResourceType = ResourceType.RESOURCE_ACTOR;
                ResourceInfo.ShellPath = ParentInfo.ShellPath + "\\" + ResourceInfo.Name;
                ResourceInfo.ResourceID = table.GetNextResourceID();

                //加到数据表
                table.AddResouce(ResourceInfo);

                //创建表路径在Tree里的节点
                KResourcePack pack = new KResourcePack();
                pack.PackName = ResourceInfo.Name;
                pack.ResourceID = ResourceInfo.ResourceID;
                pack.ResourceType = ResourceInfo.ResourceType;

                ParentPack.AddResourcePack(pack);

                //创建逻辑表节点
                Node node = new Node();
                node.Name = ResourceInfo.Name;
                node.Text = ResourceInfo.Name;
                node.Tag = pack;

                m_SelectNode.Nodes.Add(node);

                SelectFolder(ParentPack);

                ResourceHelper.Instance.SaveDIYData(m_WorkPath + "\\ResourcePack");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ResourceExplorer::ToolStripMenuItemNewFile_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Turns on in-place renaming only for nodes whose ShellPath starts with "Root\DIY\",
        /// compared with case. The trailing backslash leaves the DIY folder itself, for example
        /// "Root\DIY", read-only, while "Root\DIY\A" is editable.
        /// </summary>
        private void advTree1_DoubleClick(object sender, EventArgs e)
        {
            m_SelectNode = advTree1.SelectedNode;
            if (m_SelectNode == null)
            {
                return;
            }
            KResourcePack Pack = (KResourcePack)(m_SelectNode.Tag);
            if (Pack == null)
            {
                return;
            }
            KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
            if (ResourceInfo == null)
            {
                return;
            }

            if (ResourceInfo.ShellPath.IndexOf("Root\\DIY\\") == 0)
            {
                advTree1.CellEdit = true;
                return;
            }

            advTree1.CellEdit = false;
        }

        /// <summary>
        /// Renames a pack: it is removed under its old name and added under the new one, so its
        /// parent's key matches. Then the info's Name and last ShellPath segment change, and every
        /// descendant path is rewritten. Example: "Root\DIY\Old" renamed to "New" becomes
        /// "Root\DIY\New", and child "Root\DIY\Old\x" becomes "Root\DIY\New\x".
        /// </summary>
        private void advTree1_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            Node ParentNode = e.Cell.Parent;
            if (ParentNode == null)
            {
                return;
            }
            KResourcePack Pack = (KResourcePack)(ParentNode.Tag);
            if (Pack == null)
            {
                return;
            }
            KResourcePack PackParent = (KResourcePack)(ParentNode.Parent.Tag);

            //文件名未改变
            if (Pack.PackName == e.NewText)
                return;
            // A duplicate name is rejected here. AfterCellEditComplete then puts the old name back
            // on the node.
            if (PackParent.GetSubPack(e.NewText) != null)
            {
                MessageBox.Show("文件名重复");
                return;
            }

            PackParent.RemoveSubPack(Pack.PackName);
            Pack.PackName = e.NewText;

            PackParent.AddResourcePack(Pack);

            KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
            ResourceInfo.Name = Pack.PackName;

            // Remove(iToken + 1) keeps the trailing backslash, so only the last segment is
            // replaced.
            int iToken = ResourceInfo.ShellPath.LastIndexOf("\\");
            ResourceInfo.ShellPath = ResourceInfo.ShellPath.Remove(iToken + 1);
            ResourceInfo.ShellPath += ResourceInfo.Name;
            UpdateChildShellPath(Pack, ResourceInfo.ShellPath);
        }

        /// <summary>
        /// Gives every descendant of a renamed folder the folder's new ShellPath as its prefix.
        /// </summary>
        private void UpdateChildShellPath(KResourcePack Pack, string strParentPath)
        {
            // Each child keeps its last segment under the new parent path, and the walk recurses
            // depth-first. A child whose info is not found is skipped, and so is its subtree.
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
        /// Copies the pack's name back onto the node after every edit. A rejected rename therefore
        /// goes back to the old text, and an accepted one keeps the new text.
        /// </summary>
        private void advTree1_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            KResourcePack Pack = (KResourcePack)(e.Cell.Parent.Tag);
            e.Cell.Parent.Name = Pack.PackName;
            e.Cell.Parent.Text = Pack.PackName;
        }

        /// <summary>
        /// Delete removes the current folder only when its ShellPath starts with "Root\DIY",
        /// ignoring case. Its resource records go first. Then the pack is removed from its parent
        /// and the node from the tree, and the parent becomes the selected node.
        /// </summary>
        private void advTree1_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_SelectNode == null)
                return;
            Node ParentNode = m_SelectNode;
            if (e.KeyCode == Keys.Delete)
            {
                //删除源
                KResourcePack Pack = (KResourcePack)(ParentNode.Tag);
                if (Pack == null)
                {
                    return;
                }
                KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);

                if (!ResourceInfo.ShellPath.ToLower().StartsWith("Root\\DIY".ToLower()))
                    return;

                // The records are removed while the pack still holds its children, because
                // RemoveResource walks those children.
                RemoveResource(Pack);
                
                //移动光标
                Node TempNode = m_SelectNode.Parent;
                KResourcePack ParentPack = (KResourcePack)(TempNode.Tag);

                ParentPack.RemoveSubPack(Pack);
                TempNode.Nodes.Remove(m_SelectNode);

                advTree1.SelectedNode = TempNode;
            }
        }


        /// <summary>
        /// Depth-first: all descendants are removed from their type tables before this pack is.
        /// Each Nodes collection is emptied on the way. If a type has no table, only that pack's
        /// own record is left in place.
        /// </summary>
        private void RemoveResource(KResourcePack Pack)
        {
            if (Pack == null)
                return;

            foreach(KResourcePack item in Pack.Nodes.Values)
            {
                RemoveResource(item);
            }
            Pack.Nodes.Clear();

            KResourceTable Resource = ResourceHelper.Instance.GetReourceTable(Pack.ResourceType);
            if (Resource == null)
            {
                return;
            }
            KResourceInfo DelInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
            Resource.Remove(DelInfo);
        }

        /// <summary>
        /// Asks for a DIY folder, refreshes the DIY tables from it, saves them, and rebuilds the
        /// tree. An empty SelectedPath is treated as cancel and returns before ReFill.
        /// </summary>
        private void 刷新资源ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            using (FolderBrowserDialog FileDlg = new FolderBrowserDialog())
            {
                FileDlg.Description = "选择DIY资源目录";
                FileDlg.ShowDialog();
                if (FileDlg.SelectedPath == "")
                {
                    return;
                }
                ResourceHelper.Instance.ReFreshDIYData(m_SourcePath, FileDlg.SelectedPath);
                ResourceHelper.Instance.SaveDIYData(m_WorkPath + "\\ResourcePack");
            }
            ReFill();
        }

        /// <summary>
        /// Same refresh as the menu item, but it always uses the Source folder under the work path.
        /// </summary>
        private void button_ReFreshDIYSource_Click(object sender, EventArgs e)
        {
            ResourceHelper.Instance.ReFreshDIYData(m_SourcePath, m_WorkPath + "\\Source\\");
            ResourceHelper.Instance.SaveDIYData(m_WorkPath + "\\ResourcePack");
            ReFill();
        }

        /// <summary>
        /// Shows or hides listView2's panel and switches whether FillViewList fills it. Disabling
        /// does not clear its current items.
        /// </summary>
        public void EnabledListView2(bool Enabled)
        {
            splitContainer5.Panel2Collapsed = !Enabled;
            m_bListView2_Enable = Enabled;
        }

        /// <summary>
        /// Hides the tree and preview column, the OK/Cancel panel and the search bar, leaving only
        /// the lists.
        /// </summary>
        public void ListOnlyMode(bool Enabled)
        {
            splitContainer1.Panel1Collapsed = Enabled;
            splitContainer2.Panel2Collapsed = Enabled;
            splitContainer3.Panel1Collapsed = Enabled;
        }

        /// <summary>
        /// Same keys as listView1: Backspace moves up one folder and Enter opens a selected folder.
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
                KResourcePack Pack = (KResourcePack)listView2.SelectedItems[0].Tag;
                if (Pack == null)
                {
                    return;
                }
                if (Pack.ResourceType == ResourceType.RESOURCE_FOLDER)
                {
                    SelectFolder(Pack);
                }
            }
        }

        /// <summary>
        /// Same as listView1's double-click: folders open, and other resources are reported and can
        /// close the form.
        /// </summary>
        private void listView2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView2.SelectedItems.Count == 0)
            {
                return;
            }
            KResourcePack Pack = (KResourcePack)listView2.SelectedItems[0].Tag;
            if (Pack == null)
            {
                return;
            }
            if (Pack.ResourceType == ResourceType.RESOURCE_FOLDER)
            {
                SelectFolder(Pack);
                return;
            }

            m_SelectedResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
            if (SelectEvent != null)
            {
                ResourceSelectEventArgs arg = new ResourceSelectEventArgs(m_SelectedResourceInfo, Tag);
                SelectEvent(this, arg);
            }
            // With DoubleClickClose set, a double-click on a resource works like OK.
            if (m_bDoubleClickClose)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Right-click on empty space opens the same view-mode menu as listView1.
        /// </summary>
        private void listView2_MouseDown(object sender, MouseEventArgs e)
        {
            if (listView2.GetItemAt(e.X, e.Y) == null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        /// <summary>
        /// Same single-item preview rule as listView1: only models, meshes and actors load into the
        /// scene.
        /// </summary>
        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView2.SelectedItems.Count == 1)
            {
                KResourcePack Pack = (KResourcePack)listView2.SelectedItems[0].Tag;
                if (Pack == null)
                {
                    return;
                }

                KResourceInfo ResourceInfo = ResourceHelper.Instance.GetResource(Pack.ResourceType, Pack.ResourceID);
                if (ResourceInfo == null)
                {
                    return;
                }

                if (m_Scene != null)
                {
                    if (ResourceInfo.ResourceType == ResourceType.RESOURCE_MODEL
                        || ResourceInfo.ResourceType == ResourceType.RESOURCE_MESH
                        || ResourceInfo.ResourceType == ResourceType.RESOURCE_ACTOR)
                    {
                        m_Scene.LoadModel(ResourceInfo.Path, 0);
                    }
                }
            }
        }

        /// <summary>
        /// With the filter off every name passes. With it on, a name passes if any keyword occurs
        /// in it, ignoring case. For example, keywords {"door"} let "WoodDoor_01" through and
        /// reject "Window".
        /// </summary>
        private bool FilterResource(string ResourceName)
        {
            if (!m_bFilter)
                return true;

            foreach (string text in m_listFilerKeyWord)
            {
                if (IsSubString(text, ResourceName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for text inside CurString, not the other way round. An empty keyword matches every
        /// name, because IndexOf of an empty string returns 0.
        /// </summary>
        private bool IsSubString(string text, string CurString)
        {
            bool Result = false;
            if (CurString.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                Result = true;
            }
            return Result;
        }
    }
}
