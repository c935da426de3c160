/*
 * Shows resource packs from a shared resource helper as a tree that fills in only as nodes are
 * expanded. It searches the packs by keyword on a background task and previews the selected
 * resource in a 3D scene in a separate window. InitExplorer fetches the root packs into
 * m_ListPack, FillAdvTree turns each visible pack into a root node, and ExpandNode builds a node's
 * children the first time that node expands. Visibility depends on the per-type m_bEnable flags
 * and on the HD-only and hide-LOD name filters, which both ExpandNode and the search apply. The
 * preview scene exists only while the preview window is open, and asynchronous loads are completed
 * by polling in timer1_Tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ResourcePack;
using Microsoft.Win32;
using System.IO;
using System.Collections;


using System.Threading;
using System.Threading.Tasks;
namespace MovieEditor.ResourceExplorer {
    public partial class ResourceView : UserControl {
        /// <summary>
        /// Raised after a non-directory node is selected and its resource info has been found. The
        /// event args carry that info and this control's Tag.
        /// </summary>
        public  event ResouceSelectEvent SelectEvent;

        /// <summary>
        /// Returns the flags array itself, so a caller that sets an element changes filtering
        /// directly. The change takes effect on the next ReFill or search. The index is the integer
        /// value of a ResourceType.
        /// </summary>
        public bool[] EnableResource
        {
            get { return m_bEnable; }
        }

        /// <summary>
        /// This is null until a resource is selected. It also becomes null again when a selected
        /// node's resource lookup fails.
        /// </summary>
        public ResourcePack.KResourceInfo SelectedResource
        {
           get { return m_SelectedResourceInfo; }
        }


        #region 成员变量
        /// <summary>
        /// The node most recently selected by the user or by SeekSource.
        /// </summary>
        DevComponents.AdvTree.Node m_SelectNode = null;

        /// <summary>
        /// Root packs fetched by AddResourcePack; any of them may be null when the helper has no
        /// pack at that shell path.
        /// </summary>
        ResourcePack.KResourcePack m_OffPack = null;
        ResourcePack.KResourcePack m_DIYPack = null;
        ResourcePack.KResourcePack m_RepresentPack = null;

        /// <summary>
        /// Engine handed in by the host. When this is null, ShowPreViewFrom cannot create a scene,
        /// so no preview or export is possible.
        /// </summary>
        MovieEngineCLR.KGEngineCLR    m_3DEngine = null;//movie engine
        /// <summary>
        /// Created by ShowPreViewFrom and released when the preview window closes. LoadModel, the
        /// export and the timer all do nothing or refuse to work while it is null.
        /// </summary>
        MovieEngineCLR.KGSceneCLR     m_Scene = null;//default scene

        /// <summary>
        /// Handle returned by LoadModelAsync, where 0 means no load is pending. CloseModel and
        /// timer1_Tick use it.
        /// </summary>
        long m_nLoadHandle = 0;
        /// <summary>
        /// Handle from LoadSceneNodeModel, where 0 means none. It is released by CloseModel.
        /// </summary>
        long m_nSceneNodeHandle = 0;

        ResourcePack.KResourceInfo m_SelectedResourceInfo = null;
        string m_WorkPath;
        string m_SourcePath;
        /// <summary>
        /// The preview window. It is replaced whenever it is null or has been disposed, so closing
        /// the window and opening it again builds a fresh one.
        /// </summary>
        ViewWindow m_ViewControl = null;

        /// <summary>
        /// One visibility flag per resource type, indexed by the type's integer value. Every
        /// ResourceType used here must therefore be below TYPECOUNT.
        /// </summary>
        bool[] m_bEnable = new bool[TYPECOUNT];

        /// <summary>
        /// The packs shown at the root when no search text is entered. The search also starts from
        /// this list.
        /// </summary>
        List<ResourcePack.KResourcePack> m_ListPack = new List<ResourcePack.KResourcePack>();

        bool m_bHDResourceOnly = false;
        bool m_bHideLodResource = false;
        /// <summary>
        /// Set to true whenever a new preview window is created. The first completed load then
        /// zooms to fit once, and the flag goes back to false.
        /// </summary>
        bool m_bFirstTimeToOpenViewWindow = true;
        /// <summary>
        /// Chooses between LoadModelAsync plus timer polling and a blocking LoadModel call.
        /// </summary>
        bool m_bAsyncLoad;
        /// <summary>
        /// Cleared when a STATE resource is loaded asynchronously. Only that load sets it, so after
        /// it, timer1_Tick no longer zooms to fit for the lifetime of this control.
        /// </summary>
        bool m_bEnableZoom = true;
        #endregion


        #region 主体代码
        //Image
        enum IMAGETYPE//at imagelist
        {
            /// <summary>
            /// Positions in an image list, with -1 meaning that no icon matched.
            /// </summary>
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


        const int MODELEDITOR = 2;
        /// <summary>
        /// Size of m_bEnable. Casting a ResourceType whose value is 20 or more to an index would
        /// throw.
        /// </summary>
        const int TYPECOUNT = 20; //目前资源类型数 3dmax,po,idt,mesh,skin,avi,...,etc.

        /// <summary>
        /// Enables only the DIR type. Because of that, GetAdvTreeVisable hides every directory
        /// until the host enables at least one leaf type through EnableResource.
        /// </summary>
        public ResourceView( MovieEngineCLR.KGEngineCLR _3DEngine, string strWorkpath, string strSourcePath, bool bAsyncLoad = false ) {
            InitializeComponent();

            m_3DEngine = _3DEngine;

            m_bAsyncLoad = bAsyncLoad;

            for( int i = 0; i < m_bEnable.Length; i++ ) {
                m_bEnable[i] = false;
            }
            m_bEnable[(int)ResourcePack.ResourceType.DIR] = true;


            m_WorkPath = strWorkpath;
            m_SourcePath = strSourcePath;

        }

        /// <summary>
        /// Releases the engine scene but leaves the preview window and timer as they are. Calling
        /// it again is harmless because it checks for null.
        /// </summary>
        public void ReleaseScene() {
            if( m_Scene != null ) {
                m_Scene.ReleaseScene();
            }
            m_Scene = null;
        }

        /// <summary>
        /// Runs when a child control is removed from this view's Controls collection.
        /// </summary>
        private void ResourceView_ControlRemoved( object sender,ControlEventArgs e ) {
            ReleaseScene();
        }

        private void button_ReFreshDIYSource_Click( object sender,EventArgs e ) {
            ReFreshDIYSource();
        }

        /// <summary>
        /// Rebuilds the DIY data from the source path into the work path's Source folder and saves
        /// the pack data under ResourcePack. It then rebuilds the root nodes from the existing
        /// m_ListPack.
        /// </summary>
        public void ReFreshDIYSource() {
            ResourcePack.ResourceHelper.Instance.ReFreshDIYData( m_SourcePath,m_WorkPath + "\\Source\\" );
            ResourcePack.ResourceHelper.Instance.SaveDIYData( m_WorkPath + "\\ResourcePack" );

            this.ReFill();
        }


        /// <summary>
        /// Builds the preview as a window embedded in another control rather than a top-level
        /// window. m_Scene must already exist, because the panel's window handle is registered with
        /// it as an output window.
        /// </summary>
        private void InitViewFrom() {
            m_ViewControl = new ViewWindow( m_Scene );

            m_ViewControl.TopLevel = false;
            m_ViewControl.Show();
            m_ViewControl.Dock = DockStyle.Fill;

            Int64 nOVWID = -1;

            nOVWID = m_Scene.AddOutputWindow( "",m_ViewControl.PanelView.Handle.ToInt64(),MODELEDITOR );
            m_ViewControl.OutputWindowID = nOVWID;

            m_ViewControl.SizeChanged += new EventHandler( ViewSizeChanged );

        }

        /// <summary>
        /// The order of the AddPack calls sets the root order: official first, then represent, then
        /// DIY. AddPack appends, so calling this a second time without Clear lists every pack
        /// twice.
        /// </summary>
        private void AddResourcePack() {
            m_OffPack = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath( "Root\\官方资源" );
            m_DIYPack = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath( "Root\\DIY" );
            m_RepresentPack = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath( "Root\\表现资源" );

            AddPack( m_OffPack );
            AddPack( m_RepresentPack );
            AddPack( m_DIYPack );
        }

        public void InitExplorer() {
            AddResourcePack();
            FillAdvTree( m_ListPack );
        }


        /// <summary>
        /// Any exception thrown by the scene's resize handling is swallowed, so a failed resize
        /// cannot break the window's layout events.
        /// </summary>
        public void ViewSizeChanged( object sender,EventArgs e ) {
            try {
                if( m_Scene != null ) {
                    m_Scene.OnResizeWindow();
                }
            }
            catch {
            }
        }



        #region AddResourcePack
        /// <summary>
        /// A null pack is ignored, so roots that the helper does not have simply do not appear.
        /// </summary>
        public void AddPack( ResourcePack.KResourcePack Pack ) {
            if( Pack != null ) {
                m_ListPack.Add( Pack );
            }
        }
        #endregion

        /// <summary>
        /// Empties both the pack list and the tree. ReFill after this shows nothing until packs are
        /// added again.
        /// </summary>
        public void Clear() {

            m_ListPack.Clear();

            this.advTree1.Nodes.Clear();
        }

        #region ReFresh
        /// <summary>
        /// Rebuilds only the root nodes. Expanded children are discarded and are rebuilt by
        /// ExpandNode, which lets the changed filter flags take effect.
        /// </summary>
        public void ReFill() {

            FillAdvTree( this.m_ListPack );

        }
        #endregion

        #region FillAdvtree
        /// <summary>
        /// Types not listed in the switch get IMAGE_ERROR. ANI maps to IMAGE_TANI, not IMAGE_ANI.
        /// </summary>
        private IMAGETYPE GetItemImage( ResourcePack.ResourceType _ResourceType ) {
            IMAGETYPE nImage = IMAGETYPE.IMAGE_ERROR;
            switch( _ResourceType ) {
                case ResourcePack.ResourceType.MODEL://model
                    nImage = IMAGETYPE.IMAGE_MDL;
                    break;
                case ResourcePack.ResourceType.MESH://mesh
                    nImage = IMAGETYPE.IMAGE_MESH;
                    break;
                case ResourcePack.ResourceType.SFX://sfx
                    nImage = IMAGETYPE.IMAGE_SFX;
                    break;
                case ResourcePack.ResourceType.DIR://dir
                    nImage = IMAGETYPE.IMAGE_DIR;
                    break;
                case ResourcePack.ResourceType.MTL://material
                    nImage = IMAGETYPE.IMAGE_MTL;
                    break;
                case ResourcePack.ResourceType.ACTOR: //人物
                    nImage = IMAGETYPE.IMAGE_ACTOR;
                    break;
                case ResourcePack.ResourceType.ANI://ani
                    nImage = IMAGETYPE.IMAGE_TANI;
                    break;
                case ResourcePack.ResourceType.STATEGROUP://state
                    nImage = IMAGETYPE.IMAGE_STATE;
                    break;
                case ResourcePack.ResourceType.POINTLIGHT://pointlight
                    nImage = IMAGETYPE.IMAGE_POINTLIGHT;
                    break;
                case ResourcePack.ResourceType.PSS://particle emitter
                    nImage = IMAGETYPE.IMAGE_PSS;
                    break;
                case ResourcePack.ResourceType.TEXTURE://texture
                    nImage = IMAGETYPE.IMAGE_TEXTURE;
                    break;
                case ResourcePack.ResourceType.TREE://tree
                    nImage = IMAGETYPE.IMAGE_TREE;
                    break;
                case ResourcePack.ResourceType.DEF://def
                    nImage = IMAGETYPE.IMAGE_DEF;
                    break;
                case ResourcePack.ResourceType.INSPACK://inspack
                    nImage = IMAGETYPE.IMAGE_INSPACK;
                    break;

            }
            return nImage;

        }

        /// <summary>
        /// Every node it creates uses images 0 and 1 whatever its type. Directories get an expand
        /// button even though they have no children yet, so the user can trigger BeforeExpand and
        /// the lazy fill. Search results are passed here too, which turns each match into a root
        /// node.
        /// </summary>
        private void FillAdvTree( List<ResourcePack.KResourcePack> listPack ) {

            this.advTree1.BeginUpdate();

            advTree1.Nodes.Clear();

            foreach( ResourcePack.KResourcePack subPack in listPack ) {

                if( GetAdvTreeVisable( subPack ) == false )
                    continue;

                DevComponents.AdvTree.Node RootNode = new DevComponents.AdvTree.Node();
                RootNode.FullRowBackground = true;
                RootNode.Name = subPack.PackName;
                RootNode.Text = subPack.PackName;
                RootNode.Tag = subPack;
                RootNode.ImageIndex = 0;
                RootNode.ImageExpandedIndex = 1;

                if( subPack.ResourceType == ResourceType.DIR ) {
                    RootNode.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
                }

                this.advTree1.Nodes.Add( RootNode );
            }
            this.advTree1.EndUpdate();
        }

        /// <summary>
        /// A pack must have its type enabled. A directory also needs at least one visible
        /// descendant, found by depth-first recursion that stops at the first hit. For example,
        /// with only DIR enabled, every leaf fails, so every directory is hidden and the tree is
        /// empty.
        /// </summary>
        private bool GetAdvTreeVisable( ResourcePack.KResourcePack pack ) {
            if( m_bEnable[(int)pack.ResourceType] == false )
                return false;
            if( ResourcePack.ResourceType.DIR != pack.ResourceType )
                return true;
            foreach( ResourcePack.KResourcePack subPack in pack.Nodes.Values ) {
                if( GetAdvTreeVisable( subPack ) ) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The expansion is not cancelled. Children are created before the tree draws the expanded
        /// node.
        /// </summary>
        private void advTree1_BeforeExpand( object sender,DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e ) {
            DevComponents.AdvTree.Node ParentNode = e.Node;
            ExpandNode( ParentNode );
        }

        /// <summary>
        /// Fills a node's children only once: a node that already has children is left as it is.
        /// This is why ReFill is used to make changed filters apply. The node's Tag must be a
        /// KResourcePack.
        /// </summary>
        private void ExpandNode( DevComponents.AdvTree.Node ParentNode ) {

            if( ParentNode == null ) {
                return;
            }

            if( ParentNode.Nodes.Count > 0 )
                return;

            ResourcePack.KResourcePack Pack = (ResourcePack.KResourcePack)ParentNode.Tag;

            this.advTree1.BeginUpdate();

            foreach( ResourcePack.KResourcePack subPack in Pack.Nodes.Values ) {
                if( GetAdvTreeVisable( subPack ) ) {
                    DevComponents.AdvTree.Node FileNode = new DevComponents.AdvTree.Node();
                    FileNode.Name = subPack.PackName;
                    FileNode.Text = subPack.PackName;
                    FileNode.FullRowBackground = true;
                    FileNode.Tag = subPack;
                    FileNode.ImageIndex = 0;
                    FileNode.ImageExpandedIndex = 1;



                    if( subPack.ResourceType == ResourceType.DIR ) {
                        FileNode.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
                    }
                    else {

                        // The name filters apply only to leaf nodes, and they are case-insensitive
                        // substring tests. For example, "Oak_HD_LOD1" passes the HD-only test but
                        // is dropped when LOD hiding is on.
                        if( m_bHDResourceOnly && FileNode.Name.ToLower().Contains( "_hd" ) == false ) {
                            FileNode.Dispose();
                            continue;
                        }

                        if( m_bHideLodResource && FileNode.Name.ToLower().Contains( "_lod" ) ) {
                            FileNode.Dispose();
                            continue;
                        }
                    }
                    ParentNode.Nodes.Add( FileNode );
                }
            }
            this.advTree1.EndUpdate();
        }
        #endregion




        /// <summary>
        /// Directory nodes only update m_SelectNode. For other nodes, a resource lookup that
        /// returns null ends the handler before loading or raising SelectEvent. Any exception is
        /// shown to the user with its stack trace instead of propagating.
        /// </summary>
        private void advTree1_AfterNodeSelect( object sender,DevComponents.AdvTree.AdvTreeNodeEventArgs e ) {
            try {
                ResourcePack.KResourcePack Pack = null;
                m_SelectNode = e.Node;

                if( m_SelectNode == null || m_SelectNode.Tag == null )
                    return;

                Pack = (ResourcePack.KResourcePack)m_SelectNode.Tag;
                if( Pack.ResourceType != ResourcePack.ResourceType.DIR ) {
                    // The resource is looked up by type and ID through the shared helper. The node
                    // itself stores only the pack.
                    m_SelectedResourceInfo = ResourcePack.ResourceHelper.Instance.GetResource( Pack.ResourceType,Pack.ResourceID );
                    if( m_SelectedResourceInfo == null ) {
                        return;
                    }
                    // When no preview scene exists, this does nothing, but SelectEvent is still
                    // raised.
                    LoadModel( m_SelectedResourceInfo.ResourceType,m_SelectedResourceInfo.Path,m_SelectedResourceInfo.ColorID );

                    if( SelectEvent != null ) {
                        ResourceSelectEventArgs SEArarg = new ResourceSelectEventArgs( m_SelectedResourceInfo,this.Tag );
                        SelectEvent( this,SEArarg );
                    }
                }
            }
            catch( Exception Exp ) {

                string strErrMsg = Exp.Message + "'\n" + Exp.StackTrace;
                MessageBox.Show( this,strErrMsg );
            }
        }

        /// <summary>
        /// Only the listed types are loaded, and nothing happens without a scene. Whatever was
        /// loaded before is closed first, so the scene holds at most one loaded model or scene node
        /// at a time.
        /// </summary>
        private void LoadModel( ResourcePack.ResourceType ResourceType,string fileName,int nColorIndex = 0 ) {
            if( m_Scene != null ) {
                if( ResourceType == ResourcePack.ResourceType.MESH ||
                    ResourceType == ResourcePack.ResourceType.MODEL ||
                    ResourceType == ResourcePack.ResourceType.ACTOR ||
                    ResourceType == ResourcePack.ResourceType.STATE ||
                    ResourceType == ResourcePack.ResourceType.PSS ||
                    ResourceType == ResourcePack.ResourceType.TREE ||
                    ResourceType == ResourcePack.ResourceType.SCENENODE
                    ) {

                    CloseModel();

                    if( ResourceType == ResourcePack.ResourceType.SCENENODE ) {

                        m_nSceneNodeHandle = m_Scene.LoadSceneNodeModel( fileName );

                    }
                    else {


                        if( m_bAsyncLoad ) {
                            // Returns immediately with a handle. timer1_Tick polls that handle and
                            // does the zoom-to-fit when the load completes.
                            m_nLoadHandle = m_Scene.LoadModelAsync( fileName,nColorIndex ); 

                            if( ResourceType == ResourcePack.ResourceType.STATE ) {

                                m_bEnableZoom = false;

                            }
                        } else {
                            m_Scene.LoadModel( fileName,nColorIndex );

                            // A blocking load is fitted right away, but only for the first
                            // non-STATE load after a preview window opens.
                            if( ResourceType != ResourcePack.ResourceType.STATE ) {
                                if( m_bFirstTimeToOpenViewWindow ) {
                                    m_Scene.ExecAction( 1003,0,0,0 );//Zoom to fit
                                    m_bFirstTimeToOpenViewWindow = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Source for the search currently running. It is cancelled when a newer search starts, so
        /// results that arrive late are not shown.
        /// </summary>
        CancellationTokenSource preCancelTokenSource;

        /// <summary>
        /// Cancels any running search before doing anything else. Empty text restores the full tree
        /// on the UI thread without starting a task. Otherwise the search runs on a thread-pool
        /// task and hands its flat result list to FillAdvTree through Invoke.
        /// </summary>
        private void AsyncSerachResource( string strText ) {

            if( preCancelTokenSource != null ) {
                preCancelTokenSource.Cancel();
                preCancelTokenSource = null;
            }

            if( strText == "" ) {

                FillAdvTree( m_ListPack );

                return;
            }

            var cancelTokenSource = new CancellationTokenSource();

            Task.Run( () => {
                // The text is split on single spaces, so doubled spaces produce empty keywords. An
                // empty keyword matches every name, because IndexOf finds an empty string at
                // position 0. For example, "oak  hd" splits into "oak", "" and "hd".
                var strKeywords = strText.Split( new char[] { ' ' } );

                List<ResourcePack.KResourcePack> listPack = new List<KResourcePack>();

                SearchResource( strKeywords,listPack,cancelTokenSource.Token );

                // Checked before marshalling so that a search cancelled while running does not
                // replace newer results. The token is also passed to Task.Run, so a search
                // cancelled before it starts never runs.
                if( !cancelTokenSource.Token.IsCancellationRequested ) {
                    Invoke( new EventHandler( delegate ( Object O,EventArgs O2 ) {
                        FillAdvTree( listPack );
                    } ) );
                }
            },cancelTokenSource.Token );

            preCancelTokenSource = cancelTokenSource;



        }


        /// <summary>
        /// Every keystroke starts a new search and cancels the previous one.
        /// </summary>
        private void textBoxX1_TextChanged( object sender,EventArgs e ) {

            AsyncSerachResource( textBoxX1.Text );
        }



        /// <summary>
        /// Finds the first root whose resource ShellPath appears anywhere in the argument, ignoring
        /// case. It cuts that many characters off the front of the argument and a leading
        /// backslash, then walks the rest one segment at a time by exact, case-sensitive PackName,
        /// expanding each node on the way. For example, with a root at "Root\DIY", the path
        /// "Root\DIY\Trees\Oak" leaves "Trees" and "Oak". A segment that is not found clears the
        /// selection.
        /// </summary>
        public void SeekSource( string strShellPath ) {

            DevComponents.AdvTree.Node TargetNode = null;

            System.Collections.IEnumerator itr =  null;
            
            itr = this.advTree1.Nodes.GetEnumerator();
            while( itr.MoveNext()) {
                DevComponents.AdvTree.Node rootnode = (DevComponents.AdvTree.Node)itr.Current;

                if( rootnode != null ) {
                    ResourcePack.KResourcePack pack = (ResourcePack.KResourcePack)rootnode.Tag;

                    if( pack != null ) {

                        // A root's pack is resolved to its resource info so its ShellPath can be
                        // compared. Roots without info are skipped.
                        ResourcePack.KResourceInfo resInfo = ResourceHelper.Instance.GetResource( pack.ResourceType, pack.ResourceID );

                        if( resInfo != null && strShellPath.ToLower().IndexOf(resInfo.ShellPath.ToLower())!=-1 ) {

                            
                            TargetNode = rootnode;

                            strShellPath = strShellPath.Remove( 0,resInfo.ShellPath.Length );
                            if( strShellPath.StartsWith("\\")) {
                                strShellPath = strShellPath.Remove( 0,1 );
                            }
                            // The root is expanded so that its children exist for the segment walk
                            // below.
                            ExpandNode( TargetNode );
                            break;
                        }
                    }
                }
            };

            
            // Empty segments, such as those produced by doubled or trailing backslashes, are
            // skipped.
            foreach( string strPackName in strShellPath.Split( new char[] { '\\' } ) ) {

                if( strPackName == "" ) {
                    continue;
                }

                if( TargetNode == null ) {
                    break;
                }

                itr = TargetNode.Nodes.GetEnumerator();

                bool bFind = false;

                while( itr.MoveNext()) {

                    DevComponents.AdvTree.Node subnode = (DevComponents.AdvTree.Node)itr.Current;

                    if (((ResourcePack.KResourcePack)subnode.Tag).PackName==strPackName) {
                        TargetNode = subnode;
                        // Expanding each match builds its children before the next segment is
                        // looked for.
                        ExpandNode( TargetNode );
                        bFind = true;
                        break;
                    }

               };

                if( !bFind ) {
                    TargetNode = null;
                    break;
                }
            };


            // This may be null, which clears the tree's selection.
            m_SelectNode = TargetNode;
            this.advTree1.SelectedNode = TargetNode;

        }

        /// <summary>
        /// Works depth-first, so children are removed from their type tables before their parent.
        /// Each pack's child map is emptied. If the helper has no table for a pack's type, that
        /// pack's own info is left in place, although its children were already removed.
        /// </summary>
        private void RemoveResource( ResourcePack.KResourcePack Pack ) {

            if( Pack == null )
                return;


            foreach( ResourcePack.KResourcePack subPack in Pack.Nodes.Values ) {

                RemoveResource( subPack );
            }
            Pack.Nodes.Clear();

            ResourcePack.KResourceTable Table = ResourcePack.ResourceHelper.Instance.GetReourceTable( Pack.ResourceType );
            if( Table == null )
                return;


            ResourcePack.KResourceInfo Resource = ResourcePack.ResourceHelper.Instance.GetResource( Pack.ResourceType,Pack.ResourceID );
            Table.Remove( Resource );
        }



        /// <summary>
        /// Case-insensitive substring test using the current culture.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="CurString"></param>
        /// <returns></returns>
        private bool IsSubString( string text,string CurString) {
            // The comparison uses the current culture and ignores case. Because text is the
            // substring looked for, an empty text always matches.
            bool IsSuccess = false;
            if( CurString.IndexOf( text,StringComparison.CurrentCultureIgnoreCase ) != -1 ) {
                IsSuccess = true;
            }
            return IsSuccess;
        }



        /// <summary>
        /// Runs on the search task and recurses only into directories whose type is enabled. A leaf
        /// is added when every keyword occurs in its name and it passes the HD-only and hide-LOD
        /// filters, the same as in ExpandNode. Cancellation is checked once for each directory
        /// visited.
        /// </summary>
        private void _SearchResource( string[] strKeywords, ResourcePack.KResourcePack Pack, List<ResourcePack.KResourcePack> listPack, CancellationToken cancelToken ) {
            if( Pack == null )
                return;

            if( cancelToken.IsCancellationRequested ) {
                return;
            }

            foreach( ResourcePack.KResourcePack subPack in Pack.Nodes.Values ) {
                if( m_bEnable[(int)subPack.ResourceType] ) {
                    if( subPack.ResourceType == ResourcePack.ResourceType.DIR ) {
                        this._SearchResource( strKeywords, subPack, listPack, cancelToken );
                    }
                    else {


                        bool finded = true;
                        for( int i = 0; i < strKeywords.Length; i++ ) {
                            if( !IsSubString( strKeywords[i], subPack.PackName ) ) {
                                finded = false;
                                break;
                            }
                        }

                        if( finded ) {

                            if( !m_bHDResourceOnly || subPack.PackName.ToLower().Contains( "_hd" ) ) {
                                if( !m_bHideLodResource || subPack.PackName.ToLower().Contains( "_lod" ) == false ) {
                                    listPack.Add( subPack );
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Top-level directories are searched without checking their m_bEnable flag, while nested
        /// ones are checked in _SearchResource. Top-level leaves are matched and filtered the same
        /// way as nested ones. The result is a flat list in traversal order.
        /// </summary>
        private void SearchResource( string[] strKeywords, List<ResourcePack.KResourcePack> listPack, CancellationToken cancelToken ) {

            foreach( ResourcePack.KResourcePack subPack in m_ListPack ) {

                if( cancelToken.IsCancellationRequested ) {
                    return;
                }

                if( subPack.ResourceType == ResourcePack.ResourceType.DIR ) {
                    this._SearchResource( strKeywords, subPack, listPack, cancelToken );
                    continue;
                }
                else if( m_bEnable[(int)subPack.ResourceType] ) {

                    bool finded = true;
                    for( int i = 0; i < strKeywords.Length; i++ ) {
                        if( !IsSubString( strKeywords[i], subPack.PackName ) ) {
                            finded = false;
                            break;
                        }
                    }

                    if( finded ) {

                        if( !m_bHDResourceOnly || subPack.PackName.ToLower().Contains( "_hd" ) ) {
                            if( !m_bHideLodResource || subPack.PackName.ToLower().Contains( "_lod" ) == false ) {
                                listPack.Add( subPack );
                            }
                        }
                    }
                }
            }
        }

        private void buttonXFind_Click( object sender,EventArgs e ) {
            AsyncSerachResource( textBoxX1.Text );
        }

        private void checkBoxXShowPreView_CheckedChanged( object sender,EventArgs e ) {
            ShowPreViewFrom( checkBoxXShowPreView.Checked );
        }
        /// <summary>
        /// Opening creates a scene from the engine the first time and starts the polling timer. It
        /// then shows an owned, resizable window and registers that window's panel as an output
        /// window of the scene. Closing goes through the window's FormClosing handler, which
        /// releases the scene, so the next open creates a new scene and window.
        /// </summary>
        private void ShowPreViewFrom( bool bShow ) {
            if( bShow ) {
                if( m_3DEngine != null && m_Scene == null ) {
                    m_Scene = m_3DEngine.NewEmptyScene();
                    this.timer1.Enabled = true;
                }
                // Without an engine there is no scene to show.
                if( m_Scene == null ) {
                    return;
                }

                if( m_ViewControl == null || m_ViewControl.IsDisposed ) {
                    m_ViewControl = new ViewWindow( m_Scene );
                    m_ViewControl.FormBorderStyle = FormBorderStyle.Sizable;
                    

                    // The window title is chosen by comparing the UI culture name exactly with
                    // "zh-CN". Every other culture gets the English text.
                    if( String.Equals( System.Threading.Thread.CurrentThread.CurrentUICulture.ToString(), "zh-CN" ) ) {
                        m_ViewControl.Text = "按键功能——Z键：缩放至合适大小";
                    } else {
                        m_ViewControl.Text = "Press Button : Z to zoom in.";
                    }

                    m_ViewControl.Show( this );

                    Int64 nOVWID = -1;

                    nOVWID = m_Scene.AddOutputWindow( "",m_ViewControl.PanelView.Handle.ToInt64(),MODELEDITOR );
                    m_ViewControl.OutputWindowID = nOVWID;

                    m_ViewControl.SizeChanged += new EventHandler( ViewSizeChanged );
                    m_ViewControl.FormClosing += new FormClosingEventHandler( ViewWindow_FormClosing );
                    // This makes the next completed load after the window opens zoom to fit.
                    m_bFirstTimeToOpenViewWindow = true;
                }
            }
            else {
                if( m_ViewControl != null && m_ViewControl.IsDisposed == false ) {
                    m_ViewControl.Close();
                }
            }
        }

        /// <summary>
        /// Releases whichever handles are set and resets them to 0, so calling it twice does
        /// nothing more. Without a scene, nothing is released and the handles keep their values.
        /// </summary>
        private void CloseModel() {
            if( m_Scene != null ) {
                if( m_nLoadHandle != 0 ) {
                    m_Scene.CloseModelHandle( m_nLoadHandle );
                    m_nLoadHandle = 0;
                }

                if( m_nSceneNodeHandle != 0 ) {
                    m_Scene.CloseSceneNodeModel( m_nSceneNodeHandle );
                    m_nSceneNodeHandle = 0;
                }

            }
        }

        /// <summary>
        /// Handles are closed before the scene is released, because both close calls go through the
        /// scene. The timer stops, since there is no scene left to poll.
        /// </summary>
        private void ViewWindow_FormClosing( object sender, FormClosingEventArgs e ) {

            if( m_Scene != null ) {

                CloseModel();

                m_Scene.ReleaseScene();
                m_Scene = null;

                this.timer1.Enabled = false;

            }

        }
        #endregion



        #region Button

        /// <summary>
        /// Images 0, 1 and 2 of the button's image list are used for the normal, pressed and hover
        /// looks.
        /// </summary>
        private void button_ReFreshDIYSource_MouseDown( object sender,MouseEventArgs e ) {
            this.button_ReFreshDIYSource.ImageIndex = 1;
        }

        private void button_ReFreshDIYSource_MouseMove( object sender,MouseEventArgs e ) {
            this.button_ReFreshDIYSource.ImageIndex = 2;
        }

        private void button_ReFreshDIYSource_MouseLeave( object sender,EventArgs e ) {
            this.button_ReFreshDIYSource.ImageIndex = 0;
        }




        private void button_ReFreshAllData_Click( object sender,EventArgs e ) {
            ReFreshOfficalSource();
        }


        /// <summary>
        /// Shows the pack maker as a modal dialog that reads the source path and writes to the work
        /// path's ResourcePack folder. After the dialog closes, the tree is rebuilt from freshly
        /// fetched root packs, whatever the dialog's result.
        /// </summary>
        public void ReFreshOfficalSource() {

            using( ResourcePackMaker.Main Maker = new ResourcePackMaker.Main() ) {
                Maker.SetInOutPath( m_SourcePath,m_WorkPath + "\\ResourcePack" );
                Maker.WorkPath = m_WorkPath;

                Maker.ShowDialog();
            };

            Clear();

            AddResourcePack();//官方

            ReFill();
        }

        private void button_ReFreshAllData_MouseEnter( object sender,EventArgs e ) {

        }

        private void button_ReFreshAllData_MouseDown( object sender,MouseEventArgs e ) {
            button_ReFreshAllData.ImageIndex = 1;
        }

        private void button_ReFreshAllData_MouseLeave( object sender,EventArgs e ) {
            button_ReFreshAllData.ImageIndex = 0;
        }

        private void button_ReFreshAllData_MouseMove( object sender,MouseEventArgs e ) {
            button_ReFreshAllData.ImageIndex = 2;
        }

        /// <summary>
        /// Opens the preview if needed and loads the current selection into it. With no engine, the
        /// load does nothing because no scene exists.
        /// </summary>
        private void button_PreView_Click( object sender,EventArgs e ) {
            ShowPreViewFrom( true );
            if( m_SelectedResourceInfo != null ) {
                LoadModel( m_SelectedResourceInfo.ResourceType,m_SelectedResourceInfo.Path,m_SelectedResourceInfo.ColorID );
            }
        }


        /// <summary>
        /// With search text present, the search reruns under the new filter. Otherwise ReFill
        /// discards expanded nodes so the filter applies when they expand again.
        /// </summary>
        private void checkBoxX_HDResourceOnly_CheckedChanged( object sender,EventArgs e ) {

            m_bHDResourceOnly = checkBoxX_HDResourceOnly.Checked;

            if( textBoxX1.Text != "" ) {

                AsyncSerachResource( textBoxX1.Text );
            }
            else {
                this.ReFill();

            }
        }

        private void checkBoxX_HideLod_CheckedChanged( object sender,EventArgs e ) {

            // The search runs even when the text is empty; AsyncSerachResource then refills the
            // full tree.
            m_bHideLodResource = checkBoxX_HideLod.Checked;
            AsyncSerachResource( textBoxX1.Text );
        }

        #endregion



        /// <summary>
        /// Switching on enables resource conversion and selects HD mode. Switching off only
        /// disables conversion and does not change the HD mode setting.
        /// </summary>
        private void switchButton_ResrouceHD_ValueChanged( object sender,EventArgs e ) {
            //enable/disable convert
            if( switchButton_ResrouceHD.Value ) {
                m_3DEngine.EnableResourceConvert( 1 );
                m_3DEngine.SetResrouceHDMode( 1 );
            }
            else {
                m_3DEngine.EnableResourceConvert( 0 );
            }
        }



        /// <summary>
        /// Needs both a selected resource and an open preview scene, and tells the user when either
        /// is missing. The scene is exported into a folder named after the resource. Any exception
        /// is shown in a message box.
        /// </summary>
        private void buttonX_ExportFbx_Click( object sender,EventArgs e ) {
            try {

                //if resource invaild
                if( m_SelectedResourceInfo == null ) {
                    MessageBox.Show( this,"请选中资源导出！" );
                    return;
                }
                //if scene invaild
                if( m_Scene == null ) {
                    MessageBox.Show( this,"请打开预览场景导出！" );
                    return;
                }

                //get export dir
                string dir = System.Windows.Forms.Application.StartupPath;
                // Removes every occurrence of "bin64" from the startup path, then appends
                // "source/fbx/". For example, "C:\App\bin64" becomes "C:\App\source/fbx/".
                dir = dir.Replace( "bin64","" );
                dir += "source/fbx/";

                //if dir not exist
                if( !Directory.Exists( dir ) ) {
                    Directory.CreateDirectory( dir );
                }

                //get texture size
                DevComponents.Editors.ComboItem sign = comboBoxItem_TextureSize.SelectedItem as DevComponents.Editors.ComboItem;
                // This value is used when nothing is selected. A value that fails to parse leaves
                // 0, because TryParse sets its out parameter to 0 on failure.
                uint texsizeint = 1024;
                if( sign != null ) {
                    uint.TryParse( sign.Value as string,out texsizeint );
                }

                //export with FBX
                m_Scene.ExportSceneToFbx( 1/*enable export all*/,0/*disable cut object*/,1/*enable skeletal animation*/,checkBoxItem_EnabelExportMaterial.Checked?1:0/*enable material*/,0/*disable light*/
                , 0/*disable uv clip*/, 0/*diable skybox*/, 0/*disable collision*/, texsizeint/*texture width*/, texsizeint/*texture height*/, 7/*texture channel*/, 4/*tex type*/
                , dir +m_SelectedResourceInfo.Name+"/",m_SelectedResourceInfo.Name );
            }
            catch(Exception ex) {
                MessageBox.Show( ex.Message );
            }
        }

        /// <summary>
        /// Does nothing unless asynchronous loading is on and a load handle is pending. A nonzero
        /// result from CheckAsyncLoadModel means the load finished. The zoom then runs at most once
        /// per opened window, and only while m_bEnableZoom is still true.
        /// </summary>
        private void timer1_Tick( object sender,EventArgs e ) {

            if( !m_bAsyncLoad ) {
                return;
            }

            if( m_Scene != null && m_nLoadHandle != 0 ) {
                if( m_Scene.HasLoadingTask( m_nLoadHandle ) ) {

                    var AsyncFinished = m_Scene.CheckAsyncLoadModel( m_nLoadHandle );

                    if( AsyncFinished != 0 ) {

                        if( m_bFirstTimeToOpenViewWindow && this.m_bEnableZoom ) {
                            m_Scene.ExecAction( 1003,0,0,0 );//Zoom to fit

                            m_bFirstTimeToOpenViewWindow = false;
                        }
                    }
                }
            }

        }
    }
}
