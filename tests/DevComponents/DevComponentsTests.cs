using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MovieEditor.ResourceExplorer;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using ResourcePack;
using Xunit;

namespace DevComponentsTests
{
    static class Priv
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>A mouse click on a tree node as the TreeView reports it: the press, then the node click.</summary>
        public static void ClickNode(TreeView tree, TreeNode view, MouseButtons button)
        {
            Call(tree, "OnMouseDown", new MouseEventArgs(button, 1, view.Bounds.X + 2, view.Bounds.Y + 2, 0));
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(view, button, 1, view.Bounds.X + 2, view.Bounds.Y + 2) });
        }

        /// <summary>The editor's data layer as the program starts it, with an empty plot.</summary>
        public static PlotDataManager EmptyPlot()
        {
            if (EngineLayer.atlEditor == null)
                EngineLayer.Init();
            if (PlotDataManager.Instance.PlotData == null)
                PlotDataManager.Instance.Init();
            PlotDataManager.Instance.ClearPloatData();
            return PlotDataManager.Instance;
        }
    }

    // The resource explorer's folder tree: filled on expand, selected by path, renamed in place.
    public class ResourceExplorerTreeTests : IDisposable
    {
        readonly string m_Root = Path.Combine(Path.GetTempPath(), "dc-explorer-" + Guid.NewGuid().ToString("N"));
        readonly ResourceExplorer m_Explorer;
        readonly AdvTree m_Tree;

        public ResourceExplorerTreeTests()
        {
            Directory.CreateDirectory(Path.Combine(m_Root, "ResourcePack"));
            File.WriteAllText(Path.Combine(m_Root, "ResourcePack", "diy.pack"), "Type\tShellPath\tPath\n" +
                "DIR\tRoot\\DIY\\a\t\nDIR\tRoot\\DIY\\a\\sub\t\nMESH\tRoot\\DIY\\a\\x.mesh\ta\\x.mesh\n");
            ResourceHelper.Instance.LoadFromFile(Path.Combine(m_Root, "ResourcePack"));
            m_Explorer = new ResourceExplorer(new MovieEngineCLR.KGEngineCLR(), m_Root, m_Root);
            m_Explorer.AddPack(ResourceHelper.Instance.RootResourcePack);
            m_Explorer.InitExplorer();
            m_Explorer.Show();
            Application.DoEvents();
            m_Tree = Priv.Field<AdvTree>(m_Explorer, "advTree1");
        }

        public void Dispose()
        {
            m_Explorer.Close();
            m_Explorer.Dispose();
            Directory.Delete(m_Root, true);
        }

        // Job: the tree builds a level only when it is opened (BeforeExpand before any child
        // exists), SeekSource selects a folder by path and the selection fills the list; a path
        // that is not there clears the selection (AfterNodeSelect with no node) and the list.
        [Fact]
        public void Tree_FillsOnExpand_AndSelectionByPathDrivesTheList()
        {
            Node root = m_Tree.Nodes[0];
            Assert.Equal("Root", root.Text);
            Assert.Equal(0, root.Nodes.Count);

            root.Expand();
            Assert.Equal(new[] { "DIY" }, root.Nodes.Cast<Node>().Select(n => n.Text));

            ListView list = Priv.Field<ListView>(m_Explorer, "listView1");
            m_Explorer.SeekSource("Root\\DIY\\a");
            Assert.Equal("a", m_Tree.SelectedNode.Text);
            Assert.Same(m_Tree.SelectedNode, m_Tree.FindNodeByName("a"));
            Assert.Equal(new[] { "sub" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

            m_Explorer.SeekSource("Root\\DIY\\missing");
            Assert.Null(m_Tree.SelectedNode);
            Assert.Empty(list.Items);
        }

        // Job: a DIY folder is renamed in place after a double-click allows it: the typed name
        // reaches AfterCellEdit with the node as Cell.Parent, renames the pack and its shell path,
        // and the label shows the stored name afterwards.
        [Fact]
        public void DiyFolder_RenamedInPlace_RenamesThePack()
        {
            m_Explorer.SeekSource("Root\\DIY\\a");
            Priv.Call(m_Explorer, "advTree1_DoubleClick", m_Tree, EventArgs.Empty);
            Assert.True(m_Tree.CellEdit);

            TreeNode view = ((TreeView)m_Tree).SelectedNode;
            view.BeginEdit();
            Application.DoEvents();
            TextBox editor = m_Tree.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = "renamed";
            view.EndEdit(false);
            Application.DoEvents();

            Assert.Equal("renamed", m_Tree.SelectedNode.Text);
            KResourcePack pack = ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\DIY\\renamed");
            Assert.NotNull(pack);
            Assert.Equal("Root\\DIY\\renamed", ResourceHelper.Instance.GetResource(pack.ResourceType, pack.ResourceID).ShellPath);
        }
    }

    // The face animation browser's position slider and its text box.
    public class FaceAniBrowerSliderTests
    {
        // Job: a position typed into the box and confirmed with Enter moves the slider; a
        // position past the end is held at the slider's maximum (not refused), and the box then
        // shows the position the slider took, through the slider's ValueChanged.
        [Fact]
        public void TypedPosition_MovesSlider_ClampedToItsRange()
        {
            using (FaceAniBrower browser = new FaceAniBrower(null))
            {
                DevComponents.DotNetBar.Controls.Slider slider = Priv.Field<DevComponents.DotNetBar.Controls.Slider>(browser, "slider_AniPos");
                TextBox box = Priv.Field<TextBox>(browser, "textBoxX_AniPos");

                box.Text = "40";
                Priv.Call(browser, "textBoxX_AniPos_KeyDown", box, new KeyEventArgs(Keys.Enter));
                Assert.Equal(40, slider.Value);

                box.Text = "250";
                Priv.Call(browser, "textBoxX_AniPos_KeyDown", box, new KeyEventArgs(Keys.Enter));
                Assert.Equal(slider.Maximum, slider.Value);
                Assert.Equal(slider.Maximum.ToString(), box.Text);
            }
        }
    }

    // The face-lift window: 23 sliders feed the face parameter buffer.
    public class FaceLiftSliderTests
    {
        // Job: moving a face slider writes its value into the face parameter buffer (the
        // slider's ValueChanged); a right-click on the slider (sender: the slider) puts it back
        // to 0.
        [Fact]
        public void FaceSlider_FeedsTheBuffer_AndResetsOnRightClick()
        {
            using (MovieEditor2005.FaceLiftForm form = new MovieEditor2005.FaceLiftForm())
            {
                DevComponents.DotNetBar.Controls.Slider slider = Priv.Field<DevComponents.DotNetBar.Controls.Slider>(form, "sliderYanjingKaihe");
                float[] buffer = Priv.Field<float[]>(form, "m_vFaceParams");

                slider.Value = 50;
                Assert.Equal(50f, buffer[0]);

                TrackBar track = slider.Controls.OfType<TrackBar>().Single();
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(track, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                Assert.Equal(0, slider.Value);
                Assert.Equal(0f, buffer[0]);
            }
        }
    }

    // The outline's per-object popup menu and the action-group export window's tabs.
    public class OutLineViewPopupTests
    {
        // Job: a right-click on a camera in the outline selects it and opens the object popup;
        // PopupOpen shows "add to animation group" while the camera is not in the group, the
        // menu item adds it, and the next popup hides the item.
        [Fact]
        public void CameraPopup_AddsToAnimationGroup_ThenHidesTheItem()
        {
            PlotDataManager manager = Priv.EmptyPlot();
            using (OutLineView outline = new OutLineView())
            {
                outline.Show();
                KElement camera = manager.AddNewElement(new ObjectParam(uint.MaxValue, uint.MaxValue, EnumObjectType.MOT_CAMERA, "",
                    new List<KValue> { new KValue(EnumPropertyType.EPT_TEXT, "cam") }, new List<ActionParam>()), null);
                AdvTree tree = Priv.Field<AdvTree>(outline, "advTreeItem");
                ButtonItem popup = Priv.Field<ButtonItem>(outline, "ObjectPopup");
                ButtonItem addItem = Priv.Field<ButtonItem>(outline, "buttonItem_AddToAniGoup");
                Node node = tree.FindNodeByName(camera.MovieObject.Name);
                node.Parent.Expand();

                Priv.ClickNode(tree, FindView(tree, node), MouseButtons.Right);
                Assert.Same(node, tree.SelectedNode);
                ContextMenuStrip menu = (ContextMenuStrip)popup.PopupControl;
                ToolStripItem add = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == addItem.Text);
                Assert.True(add.Available);
                add.PerformClick();
                Assert.Contains(camera.ID, manager.ListElementAniGroup);
                menu.Close();

                Priv.ClickNode(tree, FindView(tree, node), MouseButtons.Right);
                menu = (ContextMenuStrip)popup.PopupControl;
                Assert.False(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == addItem.Text).Available);
                menu.Close();
                manager.RemoveView(outline);
            }
        }

        static TreeNode FindView(TreeView tree, Node node)
        {
            return tree.Nodes.Find(node.Name, true).Single();
        }
    }

    public class ActionGroupExportTabTests
    {
        // Job: the export window opens on the plot's action list; picking the "mani" tab shows
        // the mani list instead.
        [Fact]
        public void Tabs_SwitchBetweenActionAndManiLists()
        {
            using (KActionGroupExportPanel panel = new KActionGroupExportPanel())
            {
                panel.Show();
                Application.DoEvents();
                DevComponents.DotNetBar.TabControl tabs = Priv.Field<DevComponents.DotNetBar.TabControl>(panel, "tabControl1");
                AdvTree actions = Priv.Field<AdvTree>(panel, "advTree_ActionList");
                AdvTree mani = Priv.Field<AdvTree>(panel, "advTree_ManiList");
                Assert.True(actions.Visible);
                Assert.False(mani.Visible);

                TabItem maniTab = Priv.Field<TabItem>(panel, "tabItem2");
                tabs.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == maniTab.Text).PerformClick();
                Assert.Equal(1, tabs.SelectedTabIndex);
                Assert.True(mani.Visible);
                Assert.False(actions.Visible);
            }
        }
    }

    // The camera window's camera list.
    public class CameraFormTreeTests
    {
        // Job: a camera added from the window's bar is selected in its list (setting
        // SelectedNode raises AfterNodeSelect, which names it as the current camera); a camera
        // selected elsewhere is found by name and selected in the list the same way.
        [Fact]
        public void AddedOrSelectedCamera_BecomesTheListSelection()
        {
            Priv.EmptyPlot();
            using (CameraForm form = new CameraForm())
            {
                form.Show();
                AdvTree tree = Priv.Field<AdvTree>(form, "advTreeCamera");
                ButtonItem add = Priv.Field<ButtonItem>(form, "buttonItemAdd");
                Label current = Priv.Field<Label>(form, "labelXCamera");

                add.RaiseClick();
                Node first = tree.SelectedNode;
                add.RaiseClick();
                Node second = tree.SelectedNode;
                Assert.NotSame(first, second);
                Assert.Equal(second.Text, current.Text);

                KElement firstCamera = (KElement)first.Tag;
                form.UpdateView(null, new PlotEventArg(ViewEventId.ElementsSelected, new ElementsSelectedParam(new List<uint> { firstCamera.ID })));
                Assert.Same(first, tree.SelectedNode);
                Assert.Equal(first.Text, current.Text);
                PlotDataManager.Instance.RemoveView(form);
            }
        }
    }

    // The object hierarchy: objects are regrouped by dragging their nodes.
    public class ElementHierarchyDropTests
    {
        static KElement Add(PlotDataManager manager, EnumObjectType type, string text)
        {
            return manager.AddNewElement(new ObjectParam(uint.MaxValue, uint.MaxValue, type, "",
                new List<KValue> { new KValue(EnumPropertyType.EPT_TEXT, text) }, new List<ActionParam>()), null);
        }

        static void Drop(AdvTree tree, Node dragged, Node target)
        {
            TreeNode view = ((TreeView)tree).Nodes.Find(target.Name, true).Single();
            System.Drawing.Point screen = tree.PointToScreen(new System.Drawing.Point(view.Bounds.X + 2, view.Bounds.Y + 2));
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree,
                new object[] { new DragEventArgs(new DataObject(dragged), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move) });
        }

        // Job: a node dropped onto a group packs its object into the group (BeforeNodeDrop with
        // the old and new parents) and moves under it; a drop onto an object that is no group
        // is cancelled and changes nothing.
        [Fact]
        public void DroppedOnGroup_PacksIntoIt_DroppedOnOtherObject_IsCancelled()
        {
            PlotDataManager manager = Priv.EmptyPlot();
            KElement group = Add(manager, EnumObjectType.MOT_GROUP, "group");
            KElement camera = Add(manager, EnumObjectType.MOT_NORMAL, "box");
            KElement other = Add(manager, EnumObjectType.MOT_NORMAL, "box2");
            using (MovieEditor2005.ObjectPack.ElementHierarchyPanel panel = new MovieEditor2005.ObjectPack.ElementHierarchyPanel())
            {
                panel.Show();
                AdvTree tree = Priv.Field<AdvTree>(panel, "advTree_Element");
                tree.ExpandAll();
                Node groupNode = tree.FindNodeByName(group.MovieObject.Name);
                Node cameraNode = tree.FindNodeByName(camera.MovieObject.Name);
                Node otherNode = tree.FindNodeByName(other.MovieObject.Name);

                Drop(tree, cameraNode, otherNode);
                Assert.Equal(uint.MaxValue, camera.ParentID);
                Assert.Equal("Plot", cameraNode.Parent.Name);

                Drop(tree, cameraNode, groupNode);
                Assert.Equal(group.ID, camera.ParentID);
                Assert.Same(groupNode, cameraNode.Parent);
                manager.RemoveView(panel);
            }
        }
    }
}
