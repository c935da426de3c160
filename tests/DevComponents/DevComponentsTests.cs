using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using MovieEditor.ResourceExplorer;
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
}
