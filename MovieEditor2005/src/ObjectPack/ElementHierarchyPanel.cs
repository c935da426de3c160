/*
 * 物件树
 * 主要用来在主视窗中选择物件
 * */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using MovieEditor2005.History;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.ObjectPack
{
    /*
    * 物件树
    * 主要用来在主视窗中选择物件
    * */
    public partial class ElementHierarchyPanel : Office2007Form, IView
    {
        /// <summary>
        /// Every tree node carries one of these in its Tag. The root Plot node has InstanceType
        /// EIT_Plot and a null Element. Every node built by AddToAdvTree has EIT_Object and the
        /// element it shows. The selection, move, export and drop handlers cast Tag back to KTag
        /// and branch on InstanceType.
        /// </summary>
        public class KTag
        {
            private EnumInstanceType m_InstanceType;

            public EnumInstanceType InstanceType
            {
                get { return m_InstanceType; }
                set { m_InstanceType = value; }
            }
            private KElement m_Element;

            public KElement Element
            {
                get { return m_Element; }
                set { m_Element = value; }
            }
        }
        /// <summary>
        /// The tree is built from the current plot data before the panel registers as a view, so
        /// later changes reach it through UpdateView. ElementHierarchyPanel_FormClosing removes the
        /// registration again.
        /// </summary>
        public ElementHierarchyPanel()
        {
            InitializeComponent();
            FillAdvTree();

            PlotDataManager.Instance.AddView(this);
        }

        /*
         * 初将AdvTree
         * */
        private void FillAdvTree()
        {
            // Clearing first lets the tree be rebuilt without duplicating nodes. The root is named
            // "Plot" because OnObjectAdded and OnUnPackObj find it by that name.
            advTree_Element.Nodes.Clear();

            Node PlotNode = new Node();
            PlotNode.Name = "Plot";
            PlotNode.Text = "Plot";
            KTag PlotTag = new KTag();
            PlotTag.InstanceType = EnumInstanceType.EIT_Plot;
            PlotTag.Element = null;
            PlotNode.Tag = PlotTag;
            advTree_Element.Nodes.Add(PlotNode);

            // Only elements whose ParentID is uint.MaxValue start a branch here; deeper elements
            // are reached through ChildIDs. The type filter below applies only to these top-level
            // elements, so descendants are added whatever their type.
            KElement[] elements = PlotDataManager.Instance.PlotData.Elements;
            foreach (KElement ele in elements)
            {
                if (ele.ParentID == uint.MaxValue)
                {
                    KObject obj = ele.MovieObject;
                    if (obj.Type == EnumObjectType.MOT_NORMAL
                        || obj.Type == EnumObjectType.MOT_PLAYER
                        || obj.Type == EnumObjectType.MOT_GROUP
                        || obj.Type == EnumObjectType.MOT_DATATRACK
                        || obj.Type == EnumObjectType.MOT_POINTLIGHT
                        || obj.Type == EnumObjectType.MOT_MATERIAL)
                        AddToAdvTree(PlotNode, ele);
                }
            }
            PlotNode.Expand();
        }

        /// <summary>
        /// Builds a node for the element and then recurses depth-first into its children. The
        /// node's Name is the object's Name, the key that OnObjectRemoved, OnPackObj and
        /// OnUnPackObj later use to find the node again.
        /// </summary>
        private void AddToAdvTree(Node ParentNode, KElement CurrentElement)
        {
            Node CurrentNode = new Node();
            CurrentNode.Name = CurrentElement.MovieObject.Name;
            CurrentNode.Text = CurrentElement.MovieObject.Text;
            KTag tag = new KTag();
            tag.InstanceType = EnumInstanceType.EIT_Object;
            tag.Element = CurrentElement;
            CurrentNode.Tag = tag;

            ParentNode.Nodes.Add(CurrentNode);

            foreach (uint id in CurrentElement.ChildIDs)
            {
                // Each child id is resolved through PlotData.GetElement and gets its own node,
                // with its own children, under CurrentNode.
                KElement ele = PlotDataManager.Instance.PlotData.GetElement(id);
                AddToAdvTree(CurrentNode, ele);
            }
        }

        /// <summary>
        /// Receives change events from PlotDataManager. Events whose sender is this panel are
        /// ignored. Drops pass this as sender, and AdvTree itself moves the dragged node, so
        /// repeating the move here would be redundant. The move-to menu passes null, so its events
        /// do come back here and reshape the tree. Exceptions are shown in a message box rather
        /// than passed back to the sender.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            try
            {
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
                            case ViewEventId.PackObj:
                                OnPackObj(e);
                                break;
                            case ViewEventId.UnPackObj:
                                OnUnPackObj(e);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string error = "ElementHierarchyPanel::UpdateView :" + ex.Message;
                MessageBox.Show(error);
            }
        }


        /// <summary>
        /// A newly added element always goes directly under the Plot root, with the same type
        /// filter as FillAdvTree. Any children it already has are added through AddToAdvTree's
        /// recursion.
        /// </summary>
        void OnObjectAdded(PlotEventArg e)
        {
            if (e.Param1 is KElement)
            {
                KObject obj = (e.Param1 as KElement).MovieObject;

                Node PlotNode = advTree_Element.FindNodeByName("Plot");
                if (obj.Type == EnumObjectType.MOT_NORMAL
                    || obj.Type == EnumObjectType.MOT_GROUP
                    || obj.Type == EnumObjectType.MOT_PLAYER
                    || obj.Type == EnumObjectType.MOT_DATATRACK
                    || obj.Type == EnumObjectType.MOT_POINTLIGHT
                    || obj.Type == EnumObjectType.MOT_MATERIAL)
                {
                    AddToAdvTree(PlotNode, e.Param1 as KElement);
                }

            }
        }

        /// <summary>
        /// The node is found by the object's Name. If no node exists, for example because the type
        /// was filtered out, nothing happens. Removing a node also removes its subtree.
        /// </summary>
        void OnObjectRemoved(PlotEventArg e)
        {
            if (e.Param1 is KElement)
            {
                KElement ele = e.Param1 as KElement;
                Node node = advTree_Element.FindNodeByName(ele.MovieObject.Name);
                if (node != null)
                    node.Remove();
            }
        }

        /// <summary>
        /// Reparents the child's node under the group's node. The Remove call detaches it from its
        /// old parent before the Add. Expanding the group keeps the moved node visible.
        /// </summary>
        void OnPackObj(PlotEventArg e)
        {
            KObjecPackInfo pi = e.Param1 as KObjecPackInfo;

            KObject ParentObj = PlotDataManager.Instance.PlotData.GetElement(pi.ParentElementID).MovieObject;
            KObject ChildObj = PlotDataManager.Instance.PlotData.GetElement(pi.ChildElementID).MovieObject;

            Node NodeParent = advTree_Element.FindNodeByName(ParentObj.Name);
            Node NodeChild = advTree_Element.FindNodeByName(ChildObj.Name);

            NodeChild.Remove();
            NodeParent.Nodes.Add(NodeChild);
            NodeParent.Expand();
        }

        /// <summary>
        /// On unpack the child's node always returns to the Plot root, not to any other group.
        /// </summary>
        void OnUnPackObj(PlotEventArg e)
        {
            KObjecPackInfo pi = e.Param1 as KObjecPackInfo;

            KObject ParentObj = PlotDataManager.Instance.PlotData.GetElement(pi.ParentElementID).MovieObject;
            KObject ChildObj = PlotDataManager.Instance.PlotData.GetElement(pi.ChildElementID).MovieObject;

            Node NodeParent = advTree_Element.FindNodeByName(ParentObj.Name);
            Node NodeChild = advTree_Element.FindNodeByName(ChildObj.Name);
            NodeChild.Remove();
            Node PlotNode = advTree_Element.FindNodeByName("Plot");
            PlotNode.Nodes.Add(NodeChild);

            PlotNode.Expand();
        }


        private void advTree_Element_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void advTree_Element_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {

        }

        /// <summary>
        /// Decides whether a drag in the tree is allowed and turns an allowed drop into unpack and
        /// pack calls on the plot data. Example: dragging an object out of a group onto Plot gives
        /// EIT_Plot with a null element as the new parent, so only the unpack runs. Dragging a
        /// top-level object onto a group skips the unpack, because the old parent Plot has no
        /// element, and runs only the pack.
        /// </summary>
        private void advTree_Element_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // Both the unpack and the pack of one drop are recorded as a single undo step.
            // EndGroup is called in the finally block, so the group is closed even when an
            // exception is shown or the drop is cancelled.
            KHistoryManager.Instance.BeginGroup("改变层级");
            try
            {
                Node CurNode = e.Node;
                Node OldNode = e.OldParentNode;
                Node NewNode = e.NewParentNode;

                KTag CurTag = null;
                if (CurNode != null)
                    CurTag = CurNode.Tag as KTag;

                KTag OldTag = null;
                if (OldNode != null)
                    OldTag = OldNode.Tag as KTag;

                KTag NewTag = null;
                if (NewNode != null)
                    NewTag = NewNode.Tag as KTag;

                KElement EleCur = null;
                if (CurTag != null)
                    EleCur = CurTag.Element;

                KElement EleOld = null;
                if (OldTag != null)
                    EleOld = OldTag.Element;

                KElement EleNew = null;
                if (NewTag != null)
                    EleNew = NewTag.Element;

                KObject NewObj = null;
                if (EleNew != null)
                    NewObj = EleNew.MovieObject;

                // The root Plot node has no element, so dragging it is cancelled.
                if (EleCur == null)
                {
                    e.Cancel = true;
                    return;
                }

                // A drop target must be the Plot root or an object of type MOT_GROUP; any other
                // target cancels the drop.
                if (NewTag == null || (NewTag.InstanceType == EnumInstanceType.EIT_Object && (NewObj == null || NewObj.Type != EnumObjectType.MOT_GROUP)))
                {
                    e.Cancel = true;
                    return;
                }

                // Dropping back onto the same parent is cancelled. This includes Plot to Plot,
                // where both elements are null.
                if (EleOld == EleNew)
                {
                    e.Cancel = true;
                    return;
                }

                KObject CurObj = EleCur.MovieObject;

                // The unpack only happens when the old parent is an object node. A node coming
                // from the Plot root has no group to leave.
                if (OldTag != null && OldTag.InstanceType == EnumInstanceType.EIT_Object && EleOld != null)
                {
                    KObject OldObj = EleOld.MovieObject;
                    PlotDataManager.Instance.UnPackObject(this, OldObj.ID, CurObj.ID, true, true);
                }

                if (NewObj != null && NewTag.InstanceType == EnumInstanceType.EIT_Object)
                {
                    PlotDataManager.Instance.PackObject(this, NewObj.ID, CurObj.ID, true, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ObjectPack::advTree_Element_BeforeNodeDrop " + ex.Message, "错误");
            }
            finally
            {
                KHistoryManager.Instance.EndGroup();
            }
        }

        /// <summary>
        /// Unregisters from PlotDataManager so the closed panel receives no further UpdateView
        /// calls.
        /// </summary>
        private void ElementHierarchyPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            PlotDataManager.Instance.RemoveView(this);
        }

        private void button_AddGroup_Click(object sender, EventArgs e)
        {
            string path = "data\\source\\doodad\\通用\\路标\\xwj_战旗001.mesh";
            // Loads the fixed mesh as a MOT_GROUP object with parent uint.MaxValue, the value
            // FillAdvTree treats as top level. The button is hidden in the designer.
            CommandHelper.LoadObjInHand(path, EnumInstanceType.EIT_Object, EnumObjectType.MOT_GROUP, uint.MaxValue, EnumResourceType.ERT_Error, -1);
        }


        /// <summary>
        /// Mirrors the tree selection into the main selection. The first object node uses
        /// MSO_DEFAULT and every later one uses MSO_ADD, so the old selection is replaced and then
        /// extended. The Plot root is skipped.
        /// </summary>
        private void advTree_Element_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            EnumSelectionOption option = EnumSelectionOption.MSO_DEFAULT;
            foreach (Node node in advTree_Element.SelectedNodes)
            {
                KTag tag = node.Tag as KTag;
                if (tag.InstanceType == EnumInstanceType.EIT_Object)
                {
                    CommandHelper.SelectedObj(tag.Element.MovieObject.ID, option);
                    option = EnumSelectionOption.MSO_ADD;
                }
            }
        }

        /// <summary>
        /// Collects the element IDs of all selected nodes. If any selected node is not an object,
        /// the method stops before the dialog opens, so nothing is moved.
        /// </summary>
        private void 移动到ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<uint> IDList = new List<uint>();
            foreach (Node node in advTree_Element.SelectedNodes)
            {
                KTag tag = node.Tag as KTag;
                if (tag.InstanceType != EnumInstanceType.EIT_Object)
                {
                    MessageBox.Show("该物件不能移动");
                    return;
                }
                IDList.Add(tag.Element.ID);
            }

            ElementHierarchySelectPanel panel = new ElementHierarchySelectPanel();
            panel.Init(IDList);
            panel.StartPosition = FormStartPosition.Manual;
            panel.Location = Control.MousePosition;
            // After OK, each element leaves its current parent and joins the chosen one. The null
            // checks skip the unpack or pack step when GetElement yields no element. The sender is
            // null, so this panel's UpdateView also processes these events.
            if (panel.ShowDialog(this) == DialogResult.OK)
            {
                uint ParentID = panel.m_SelectID;
                KElement ParentEle = PlotDataManager.Instance.PlotData.GetElement(ParentID);
                KHistoryManager.Instance.BeginGroup("移动");
                try
                {
                    foreach (uint id in IDList)
                    {
                        KElement CurEle = PlotDataManager.Instance.PlotData.GetElement(id);
                        KElement OldEle = PlotDataManager.Instance.PlotData.GetElement(CurEle.ParentID);
                        if (OldEle != null)
                            PlotDataManager.Instance.UnPackObject(null, OldEle.MovieObject.ID, CurEle.MovieObject.ID, true, true);

                        if (ParentEle != null)
                            PlotDataManager.Instance.PackObject(null, ParentEle.MovieObject.ID, CurEle.MovieObject.ID, true, true);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ElementHierarchyPanel::移动到ToolStripMenuItem_Click " + ex.Message, "错误");
                }
                // EndGroup comes after the catch, so the history group is closed even when an
                // error message was shown.
                KHistoryManager.Instance.EndGroup();
            }
        }

        #region 导出导入

        /// <summary>
        /// Exports each selected object element to its own .ed file. The Plot root is skipped, and
        /// with nothing left to export no dialog opens.
        /// </summary>
        private void ExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<KElement> EleList = new List<KElement>();

            foreach (Node node in advTree_Element.SelectedNodes)
            {
                KTag tag = node.Tag as KTag;
                if (tag.InstanceType == EnumInstanceType.EIT_Object)
                {
                    EleList.Add(tag.Element);
                }
            }

            if (EleList.Count == 0)
                return;

            saveFileDialog1.Filter = "Element File (*.ed)|*.ed";
            saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            // FileName is reset before the dialog, so an empty name afterwards means the user
            // cancelled.
            saveFileDialog1.FileName = "";
            saveFileDialog1.ShowDialog();
            if (saveFileDialog1.FileName == "")
                return;

            string path = saveFileDialog1.FileName;
            // The first element uses the chosen path and later ones get a counter added. Example:
            // choosing tree.ed with three elements writes tree.ed, tree1.ed and tree2.ed in the
            // same directory.
            int i = 0;
            string name = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
            string dir = Path.GetDirectoryName(saveFileDialog1.FileName);
            foreach (KElement ele in EleList)
            {
                if (i != 0)
                {
                    path = dir + "\\" + name + i.ToString() + ".ed";
                }
                PlotDataManager.Instance.ExportElementToXml(path, ele.ID);
 
                i++;
            }

            // i ends as the number of files written, which the message reports.
            if (i > 0)
            {
                string str = string.Format("导出{0}个Element，", i);
                MessageBox.Show(str, "导出结束", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Imports one chosen .ed file into the plot data. As in export, an empty FileName after
        /// the dialog means cancel.
        /// </summary>
        private void buttonItem_Import_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Element File (*.ed)|*.ed";
            openFileDialog1.Multiselect = false;
            openFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();
            if (openFileDialog1.FileName == "")
                return;

            PlotDataManager.Instance.ImportElementFormXml(openFileDialog1.FileName);
        }
        #endregion


    }
}
