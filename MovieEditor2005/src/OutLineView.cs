/*
 * Shows the plot data as a tree and edits the selected item in a property grid beside it. The tree
 * has a root, nine category nodes, element nodes filed under a category by object type, and action
 * nodes under each element. The constructor builds the empty categories, fills them from
 * PlotDataManager, adds the grid and then registers the form as a view. After that, UpdateView
 * mirrors changes other views report, and the form's own menu actions update the tree directly.
 * Each node carries three keys: its icon index (read back as EnumImageType to tell its kind), its
 * Name (used by FindNodeByName lookups) and its Tag (the element or action ID).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;


using DevComponents.DotNetBar;
using MovieEditor2005.DataLayer;
using System.Windows.Forms;

namespace MovieEditor2005
{
    public partial class OutLineView : DevComponents.DotNetBar.Office2007Form,IView
    {
        
        /// <summary>
        /// Category parents created by InitAdvTree. AddElementToAdvTree adds children to them
        /// without a null check, so InitAdvTree must run before any element is added.
        /// </summary>
        private DevComponents.AdvTree.Node m_cameraNode = null;
        private DevComponents.AdvTree.Node m_actorNode = null;
        private DevComponents.AdvTree.Node m_globalNode = null;
        private DevComponents.AdvTree.Node m_trackNode = null;
        private DevComponents.AdvTree.Node m_DirectNode = null;
        private DevComponents.AdvTree.Node m_playerNode = null;

        /// <summary>
        /// Three more category parents, set up the same way and read only after InitAdvTree.
        /// </summary>
        private DevComponents.AdvTree.Node m_GroupNode = null;
        private DevComponents.AdvTree.Node m_PointLightNode = null;
        private DevComponents.AdvTree.Node m_MaterialNode = null;


        /// <summary>
        /// Created in InitPropertyGrid, hosted in the right panel and unregistered from the manager
        /// in OutLineView_FormClosing. It stays null until InitPropertyGrid has run.
        /// </summary>
        private CustomPropertyGrid m_PropertyGrid = null;//a new propertygrid for this class only

        /// <summary>
        /// Values line up with the image order set on imageList1 in the designer. Category icons
        /// are 0 to 9 and item icons 10 to 19. Handlers cast a node's ImageIndex back to this enum
        /// to decide what the node is, so changing an icon index also changes how that node
        /// behaves. For example, a camera element node gets index 10 and is then treated as Camera.
        /// </summary>
        private enum EnumImageType
        {
            PlotRoot = 0,
            CameraNode = 1,
            GlobalSfxNode = 2,
            ActorNode = 3,
            PlayerNode = 4,
            TrackNode = 5,
            DirectNode = 6,
            GroupNode = 7,

            PointLightNode = 8,
            MaterialNode = 9,


            Camera = 10,
            GlobalSfx = 11,
            Actor = 12,
            Player = 13,
            Track = 14,
            Director = 15,
            Group = 16,

            PointLight = 17,
            Material = 18,
            Action = 19,
        };

        /// <summary>
        /// The order matters. InitAdvTree must create the category nodes that FillAdvTree adds to.
        /// The grid is added next, and the form is registered with the manager last, so it only
        /// joins once the tree and grid it updates exist.
        /// </summary>
        public OutLineView()
        {
            InitializeComponent();
            InitAdvTree();
            FillAdvTree();
            InitPropertyGrid();

            PlotDataManager.Instance.AddView(this);
        }

        /// <summary>
        /// Events whose sender is this form are skipped, because its own handlers already changed
        /// the tree before notifying the manager. Event ids not listed here are ignored, including
        /// ActionSelected, which this form raises itself.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            if (pSender != this)
            {
                switch (e.EventId)
                {
                    case ViewEventId.ObjectAdded:
                        OnObjectAdded(e);
                        break;
                    case ViewEventId.ObjectRemoved:
                        OnObjectRemoved(e);
                        break;
                    case ViewEventId.ActionAdded:
                        OnActionAdded(e);
                        break;
                    case ViewEventId.ActionRemoved:
                        OnActionRemoved(e);
                        break;
                    case ViewEventId.ValueChanged:
                        OnValueChanged(e);
                        break;
                }
            }
        }

        /// <summary>
        /// A Param1 that is not a KElement is ignored. Any exception is shown in a message box
        /// instead of reaching the caller.
        /// </summary>
        private void OnObjectAdded(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KElement)
                {
                    KElement element = e.Param1 as KElement;
                    AddElementToAdvTree(element);
                    UpdateStateBarLable();
                }
            }
            catch (System.Exception ex)
            {
                string sum="OutLineView::OnObjectAdded :"+ex.Message;
                MessageBox.Show(sum);
            }
        }

        /// <summary>
        /// The status bar is refreshed inside RemoveElementFromAdvTree, not here.
        /// </summary>
        private void OnObjectRemoved(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KElement)
                {
                    KElement element = e.Param1 as KElement;
                    RemoveElementFromAdvTree(element);
                }
            }
            catch (System.Exception ex)
            {
                string sum = "OutLineView::OnObjectRemoved :" + ex.Message;
                MessageBox.Show(sum);
            }
        }

        /// <summary>
        /// Finds the owning element through the action's ObjectID, then finds that element's tree
        /// node by its movie object name. If no node has that name, nothing is added and the status
        /// bar is left as it was. A null element from the lookup ends in the catch block's message
        /// box.
        /// </summary>
        private void OnActionAdded(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KAction)
                {
                    KAction action = e.Param1 as KAction;
                    KElement element = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                    DevComponents.AdvTree.Node oNode = advTreeItem.FindNodeByName(element.MovieObject.Name);
                    if (oNode != null)
                    {
                        AddActionNode(oNode, action);
                        UpdateStateBarLable();
                    }
                }
            }
            catch (System.Exception ex)
            {
                string sum = "OutLineView::OnActionAdded :" + ex.Message;
                MessageBox.Show(sum);
            }
        }

        private void OnActionRemoved(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KAction)
                {
                    KAction action = e.Param1 as KAction;
                    // Uses the action's Name as the key, the same value AddActionNode stored in
                    // the node's Name.
                    DevComponents.AdvTree.Node oNode = advTreeItem.FindNodeByName(action.Name);
                    if (oNode != null)
                    {
                        oNode.Remove();
                    }
                    // Runs whether or not a node was found, so the totals always reflect the data.
                    UpdateStateBarLable();
                }
            }
            catch (System.Exception ex)
            {
                string sum = "OutLineView::OnActionRemoved :" + ex.Message;
                MessageBox.Show(sum);
            }
        }

        /// <summary>
        /// Only text changes are handled. The node is found by the object's Name and only its
        /// display Text changes, so Name keeps working as the lookup key afterwards.
        /// </summary>
        private void OnValueChanged(PlotEventArg e)
        {
            try
            {
                if (e.Param1 is KObject && e.Param2 is ValueChangedParam)
                {
                    KObject object1 = e.Param1 as KObject;
                    ValueChangedParam param = e.Param2 as ValueChangedParam;
                    switch (param.propertyType)
                    {
                        case EnumPropertyType.EPT_TEXT:
                            {
                                DevComponents.AdvTree.Node oNode = advTreeItem.FindNodeByName(object1.Name);
                                oNode.Text = object1.Text;
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string sum = "OutLineView::OnValueChanged :" + ex.Message;
                MessageBox.Show(sum);
            }
        }


        



        /// <summary>
        /// Nothing happens for a null element or a null MovieObject. The node's Name is the object
        /// name (used later by FindNodeByName), Text is the display label and Tag is the element ID
        /// that the selection and menu handlers read back.
        /// </summary>
        private void AddElementToAdvTree(KElement element)
        {
            if (element == null)
            {
                return;
            }
            if (element.MovieObject != null)
            {
                DevComponents.AdvTree.Node oNode = new DevComponents.AdvTree.Node();
                oNode.Name = element.MovieObject.Name;
                oNode.Text = element.MovieObject.Text;
                oNode.Tag = element.ID;
                // The object type picks the category parent and the icon. Track and group nodes
                // get no ObjectPopup context menu. For a type not listed here, the node is built
                // and filled with actions but never attached to the tree.
                switch (element.MovieObject.Type)
                {
                    case EnumObjectType.MOT_CAMERA:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Camera;
                            this.m_cameraNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }
                    case EnumObjectType.MOT_GLOBAL:
                        {
                            oNode.ImageIndex = (int)EnumImageType.GlobalSfx;
                            this.m_globalNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }
                    case EnumObjectType.MOT_ACTOR:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Actor;
                            this.m_actorNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }
                    case EnumObjectType.MOT_PLAYER:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Player;
                            this.m_playerNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }
                    case EnumObjectType.MOT_DATATRACK:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Track;
                            this.m_trackNode.Nodes.Add(oNode);
                            break;
                        }
                    case EnumObjectType.MOT_DIRECTOR:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Director;
                            this.m_DirectNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }
                    case EnumObjectType.MOT_GROUP:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Group;
                            this.m_GroupNode.Nodes.Add(oNode);
                            
                            break;
                        }
                    case EnumObjectType.MOT_POINTLIGHT:
                        {
                            oNode.ImageIndex = (int)EnumImageType.PointLight;
                            this.m_PointLightNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }
                    case EnumObjectType.MOT_MATERIAL:
                        {
                            oNode.ImageIndex = (int)EnumImageType.Material;
                            this.m_MaterialNode.Nodes.Add(oNode);
                            oNode.ContextMenu = ObjectPopup;
                            break;
                        }

                }
                // Action children are added after the node has been placed, so they appear under
                // the element.
                AddActionsToAdvTree(element, oNode);
            }
        }

        /// <summary>
        /// The node is found by the movie object name, the same key AddElementToAdvTree assigned.
        /// Its action nodes are in its Nodes collection and are removed with it.
        /// </summary>
        private void RemoveElementFromAdvTree(KElement element)
        {
            if (element == null)
            {
                return;
            }
            if (element.MovieObject != null)
            {

                DevComponents.AdvTree.Node oNode = advTreeItem.FindNodeByName(element.MovieObject.Name);
                if (oNode != null)
                {
                    oNode.Remove();
                }
            }
            // Runs even when MovieObject is null and nothing was removed.
            UpdateStateBarLable();
        }


        /// <summary>
        /// An exception stops the loop. Actions already added stay in the tree, and the rest are
        /// skipped after the error box.
        /// </summary>
        private void AddActionsToAdvTree(KElement element, DevComponents.AdvTree.Node elementNode)
        {
            try
            {
                foreach (KAction action in element.Actions)
                {
                    AddActionNode(elementNode, action);
                }
            }
            catch (System.Exception ex)
            {
                string message = "OutLineView::AddActionToAdvTree " + ex.Message;
                MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Clears the whole tree and rebuilds the fixed skeleton: one root with nine category
        /// children, stored in the fields so elements can be filed under them.
        /// </summary>
        private void InitAdvTree()
        {
            advTreeItem.Nodes.Clear();

            DevComponents.AdvTree.Node oPlotNode = new DevComponents.AdvTree.Node();
            oPlotNode.Name = "PlotRoot";
            oPlotNode.Text = "动画";
            oPlotNode.ImageIndex = (int)EnumImageType.PlotRoot;
            advTreeItem.Nodes.Add(oPlotNode);

            m_cameraNode = new DevComponents.AdvTree.Node();
            m_cameraNode.Name = "CameraNode";
            m_cameraNode.Text = "摄像机";
            m_cameraNode.ImageIndex = (int)EnumImageType.CameraNode;
            oPlotNode.Nodes.Add(m_cameraNode);

            m_globalNode = new DevComponents.AdvTree.Node();
            m_globalNode.Name = "GlobalSfxNode";
            m_globalNode.Text = "全局特效";
            m_globalNode.ImageIndex = (int)EnumImageType.GlobalSfxNode;
            oPlotNode.Nodes.Add(m_globalNode);

            m_actorNode = new DevComponents.AdvTree.Node();
            m_actorNode.Name = "ActorNode";
            m_actorNode.Text = "演员";
            m_actorNode.ImageIndex = (int)EnumImageType.ActorNode;
            oPlotNode.Nodes.Add(m_actorNode);

            m_playerNode = new DevComponents.AdvTree.Node();
            m_playerNode.Name = "PlayerNode";
            m_playerNode.Text = "主角";
            m_playerNode.ImageIndex = (int)EnumImageType.PlayerNode;
            oPlotNode.Nodes.Add(m_playerNode);

            m_trackNode = new DevComponents.AdvTree.Node();
            m_trackNode.Name = "TrackNode";
            m_trackNode.Text = "路径轨迹";
            m_trackNode.ImageIndex = (int)EnumImageType.TrackNode;
            oPlotNode.Nodes.Add(m_trackNode);

            m_DirectNode = new DevComponents.AdvTree.Node();
            m_DirectNode.Name = "DirectNode";
            m_DirectNode.Text = "导演组";
            m_DirectNode.ImageIndex = (int)EnumImageType.DirectNode;
            // Only the director category carries the DirectNodeItem menu, whose single entry is
            // handled by AddNewDirectorItem_Click.
            m_DirectNode.ContextMenu = DirectNodeItem;
            oPlotNode.Nodes.Add(m_DirectNode);

            m_GroupNode = new DevComponents.AdvTree.Node();
            m_GroupNode.Name = "GroupNode";
            m_GroupNode.Text = "组";
            m_GroupNode.ImageIndex = (int)EnumImageType.GroupNode;
            oPlotNode.Nodes.Add(m_GroupNode);


            m_PointLightNode = new DevComponents.AdvTree.Node();
            m_PointLightNode.Name = "PointLight";
            m_PointLightNode.Text = "点光源";
            m_PointLightNode.ImageIndex = (int)EnumImageType.PointLightNode;
            oPlotNode.Nodes.Add(m_PointLightNode);

            m_MaterialNode = new DevComponents.AdvTree.Node();
            m_MaterialNode.Name = "Material";
            m_MaterialNode.Text = "材质";
            m_MaterialNode.ImageIndex = (int)EnumImageType.MaterialNode;
            oPlotNode.Nodes.Add(m_MaterialNode);


            // Expanding the root makes the categories visible straight away. The categories
            // themselves start collapsed.
            oPlotNode.Expand();

        }

        /// <summary>
        /// Removes the element nodes under the categories, keeping the categories themselves, then
        /// re-adds one node per element in PlotData.Elements. A null Elements array leaves the
        /// categories empty before the status bar refresh.
        /// </summary>
        private void FillAdvTree()
        {
            m_cameraNode.Nodes.Clear();
            m_globalNode.Nodes.Clear();
            m_actorNode.Nodes.Clear();
            m_trackNode.Nodes.Clear();
            m_DirectNode.Nodes.Clear();
            m_GroupNode.Nodes.Clear();
            m_PointLightNode.Nodes.Clear();
            m_MaterialNode.Nodes.Clear();

            PlotDataLayer plotData = PlotDataManager.Instance.PlotData;
            KElement[] elements = plotData.Elements;
            if (elements != null)
            {
                foreach (KElement element in elements)
                {
                    AddElementToAdvTree(element);
                }
            }

            

            UpdateStateBarLable();
        }


        #region  AdvTree control events:

        private void advTreeItem_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
        }


        /// <summary>
        /// The grid fills the right panel of the split container. If creating or registering it
        /// throws, the error is shown and the form still opens.
        /// </summary>
        private void InitPropertyGrid() 
        {
            try
            {
                m_PropertyGrid = new CustomPropertyGrid();

                //register to plotmanager for drawing it editible accordingly
                PlotDataManager.Instance.AddView(m_PropertyGrid); //when propertygrid close, needs to unreg

                this.splitContainer1.Panel2.Controls.Add(m_PropertyGrid);
                m_PropertyGrid.Dock = DockStyle.Fill;
                m_PropertyGrid.Show();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }


        /// <summary>
        /// Undoes the two AddView registrations made in InitPropertyGrid and the constructor.
        /// </summary>
        private void OutLineView_FormClosing(object sender, FormClosingEventArgs e)
        {
            PlotDataManager.Instance.RemoveView(m_PropertyGrid);
            PlotDataManager.Instance.RemoveView(this);
        }

        #endregion

        #region Button events to deal with node:

        

        /// <summary>
        /// Acts only on element nodes with a uint Tag whose element still exists in the plot data.
        /// Track and action nodes fall through to default. The menu item is shown only when
        /// ObjectPopup_PopupOpen found the element missing from ListElementAniGroup.
        /// </summary>
        private void buttonItem_AddToAniGoup_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node oNode = advTreeItem.SelectedNode;
            if (oNode == null)
            {
                return;
            }
            switch ((EnumImageType)oNode.ImageIndex)
            {
                case EnumImageType.Camera:
                case EnumImageType.GlobalSfx:
                case EnumImageType.Actor:
                case EnumImageType.Player:
                case EnumImageType.Director:
                case EnumImageType.Group:
				case EnumImageType.PointLight:
                case EnumImageType.Material:
                    {
                        if (oNode.Tag is uint)
                        {
                            uint dwID = (uint)oNode.Tag;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(dwID);
                            if (element == null)
                            {
                                return;
                            }
                            PlotDataManager.Instance.AddElementAniGroup(dwID);
                        }
                        break;
                    }
                default:
                    break;

            }
        }

        /// <summary>
        /// Only camera, global effect, actor and player nodes can be deleted this way. Any other
        /// selected kind falls to default and nothing happens.
        /// </summary>
        private void buttonItem_DelElement_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node oNode = advTreeItem.SelectedNode;
            if (oNode == null)
            {
                return;
            }
            switch ((EnumImageType)oNode.ImageIndex)
            {
                case EnumImageType.Camera:
                case EnumImageType.GlobalSfx:
                case EnumImageType.Actor:
                case EnumImageType.Player:
                    {
                        if (oNode.Tag is uint)
                        {
                            uint dwID = (uint)oNode.Tag;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(dwID);
                            if (element == null)
                            {
                                return;
                            }
                            // The manager is told this form is the sender. UpdateView skips events
                            // from this form, which is why the tree node is removed directly on
                            // the next line.
                            PlotDataManager.Instance.RemoveElement(dwID, this);
                            RemoveElementFromAdvTree(element);
                        }
                        break;
                    }
                default:
                    break;

            }
        }

        /// <summary>
        /// Allows one director. If the selected node already has children, a message box refuses
        /// the request. This check runs before the kind check.
        /// </summary>
        private void AddNewDirectorItem_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node oNode = advTreeItem.SelectedNode;
            if (oNode == null)
            {
                return;
            }
            if (oNode.HasChildNodes)
            {
                MessageBox.Show("导演已存在，不能再添加新的！");
                return;
            }
            EnumImageType type = (EnumImageType)oNode.ImageIndex;
            // A new director element is created only when the selected node is the director
            // category. The new element gets a tree node, refreshed totals and an entry in the
            // animation group list, in that order.
            if (type == EnumImageType.DirectNode)						//Ö»Ôò·ÅÖÃµÚÒ»¸ùµ¼ÑÝ½Úµã
            {
                ObjectParam param = new ObjectParam(EnumObjectType.MOT_DIRECTOR);
                KElement element = PlotDataManager.Instance.AddNewElement(param, this);
                AddElementToAdvTree(element);
                UpdateStateBarLable();
                PlotDataManager.Instance.AddElementAniGroup(element.ID);
            }
            
        }

        /// <summary>
        /// Sets whether "add to animation group" is visible from whether the selected element's ID
        /// is already in ListElementAniGroup. For other node kinds the item keeps its previous
        /// visibility. The designer starts it hidden.
        /// </summary>
        private void ObjectPopup_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            DevComponents.AdvTree.Node oNode = advTreeItem.SelectedNode;
            if (oNode == null)
            {
                return;
            }
            switch ((EnumImageType)oNode.ImageIndex)
            {
                case EnumImageType.Camera:
                case EnumImageType.GlobalSfx:
                case EnumImageType.Actor:
                case EnumImageType.Player:
                case EnumImageType.Director:
                case EnumImageType.Group:
				case EnumImageType.PointLight:
                case EnumImageType.Material:
                    {
                        if (oNode.Tag is uint)
                        {
                            uint dwID = (uint)oNode.Tag;
                            bool isAdded = PlotDataManager.Instance.ListElementAniGroup.Contains(dwID);
                            buttonItem_AddToAniGoup.Visible = !isAdded;
                        }
                        break;
                    }
                default:
                    break;

            }
        }

        #endregion

        /// <summary>
        /// Reacts to the newly selected node according to its icon kind.
        /// </summary>
        private void advTreeItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (advTreeItem.SelectedNode == null)
            {
                return;
            }
            DevComponents.AdvTree.Node oNode = advTreeItem.SelectedNode;
            switch ((EnumImageType)oNode.ImageIndex)
            {
                // For these categories, label 2 shows the category text and its number of element
                // children. The point light and material categories are not listed and fall to
                // default.
                case EnumImageType.CameraNode:
                case EnumImageType.GlobalSfxNode:
                case EnumImageType.ActorNode:
                case EnumImageType.PlayerNode:
                case EnumImageType.TrackNode:
                case EnumImageType.DirectNode:
                case EnumImageType.GroupNode:
                    {
                        toolStripStatusLabel2.Text = oNode.Text + ": " + oNode.Nodes.Count;
                        break;
                    }
                // An element node's children are its actions, so an actor with three actions shows
                // "[name] Action:3". The object is then selected through CommandHelper with the
                // default option, and its properties are loaded into the grid.
                case EnumImageType.Camera:
                case EnumImageType.GlobalSfx:
                case EnumImageType.Actor:
                case EnumImageType.Player:
                case EnumImageType.Track:
                case EnumImageType.Director:
                case EnumImageType.Group:
				case EnumImageType.PointLight:
                case EnumImageType.Material:
                    {
                        if (oNode.Tag is uint)
                        {
                            toolStripStatusLabel_Action.Text = "[" + oNode.Text + "] Action:" + oNode.Nodes.Count;
                            uint dwID=(uint)oNode.Tag;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(dwID);
                            if (element == null)
                            {
                                return;
                            }
                            if (element.MovieObject == null)
                            {
                                return;
                            }
                            CommandHelper.SelectedObj(element.MovieObject.ID, EnumSelectionOption.MSO_DEFAULT);
                            m_PropertyGrid.AttchPropertyGrid(element.MovieObject, element.MovieObject.Text, false);
                        }
                        break;
                    }
                // The root node edits the plot-wide properties from PlotData.PlotProperty instead
                // of an element.
                case EnumImageType.PlotRoot:
                    {
                        KPlotProperty plotProperty = PlotDataManager.Instance.PlotData.PlotProperty;//get plot property here
                        m_PropertyGrid.AttchPropertyGrid(plotProperty, "剧情参数", false);

                        break;
                    }
                // For an action, the owning object is selected and ActionSelected is broadcast
                // with this form as sender. UpdateView ignores that event for this form, so only
                // other views react to it.
                case EnumImageType.Action:
                    {
                        uint actionID = (uint)oNode.Tag;
                        KAction action = PlotDataManager.Instance.PlotData.GetAction(actionID);
                        if (action != null)
                        {
                            CommandHelper.SelectedObj(action.ObjectID, EnumSelectionOption.MSO_DEFAULT);
                            PlotDataManager.Instance.UpdateAllView(this,ViewEventId.ActionSelected, action, null);
                            
                            
                        }
                        break;
                    }
                        
                default:
                    {
                        break;
                    }

            }
        }

        /// <summary>
        /// Totals are recomputed from the plot data, not counted from tree nodes. For example, two
        /// elements holding 3 and 4 actions give 2 objects and 7 actions.
        /// </summary>
        private void UpdateStateBarLable()
        {
            int nObjectCount = PlotDataManager.Instance.PlotData.ElementsCount;
            int nActionCount = 0;
            foreach (KElement element in PlotDataManager.Instance.PlotData.Elements)
            {
                nActionCount += element.ActionsCount;
            }
            toolStripStatusLabel1.Text = "对象总数:" + nObjectCount;			//¶ÔÏóÊýÄ¿
            toolStripStatusLabel5.Text = "Action总数：" + nActionCount;
        }

        /// <summary>
        /// Name holds the action name that OnActionRemoved searches for. Tag holds the action ID
        /// that the selection handler passes to GetAction. The Action icon marks the node's kind.
        /// </summary>
        private void AddActionNode(DevComponents.AdvTree.Node elementNode, KAction action)
        {
            DevComponents.AdvTree.Node oNode = new DevComponents.AdvTree.Node();
            oNode.Text = action.Text;
            oNode.Name = action.Name;
            oNode.Tag = action.ID;
            oNode.ImageIndex = (int)EnumImageType.Action;
            elementNode.Nodes.Add(oNode);
        }

        /// <summary>
        /// Works like selecting an element node but uses the zoom option. Director, track and
        /// action nodes are not in the list, so double-clicking them does nothing here.
        /// </summary>
        private void advTreeItem_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            switch ((EnumImageType)e.Node.ImageIndex)
            {
                case EnumImageType.Camera:
                case EnumImageType.GlobalSfx:
                case EnumImageType.Actor:
                case EnumImageType.Player:
                case EnumImageType.Group:
				case EnumImageType.PointLight:
                case EnumImageType.Material:
                    {
                        if (e.Node.Tag is uint)
                        {
                            uint dwID = (uint)e.Node.Tag;
                            KElement element = PlotDataManager.Instance.PlotData.GetElement(dwID);
                            if (element == null)
                            {
                                return;
                            }
                            if (element.MovieObject == null)
                            {
                                return;
                            }
                            CommandHelper.SelectedObj(element.MovieObject.ID, EnumSelectionOption.MSO_ZOOM);
                        }
                        break;
                    }

            }
        }

        


    }
}
