using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using MovieEditor.ResourceExplorer;
using MovieEngineCLR;
using ResourcePack;
using Xunit;

namespace ResourcesTests
{
    static class Work
    {
        // A work folder whose ResourcePack holds a copy of the shipped sample pack (and a Socket.tab,
        // which the loader must pass over), loaded the way EditorLayer.Init does.
        public static string Load()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ResourcesTests");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            string packDir = Path.Combine(dir, "ResourcePack");
            Directory.CreateDirectory(packDir);
            foreach (string file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(Work).Assembly.Location), "ResourcePack"), "*.pack"))
                File.Copy(file, Path.Combine(packDir, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(packDir, "Socket.tab"), "Type\tShellPath\nMODEL\tRoot\\Socket\n");
            ResourceHelper.Instance.LoadFromFile(dir + "\\ResourcePack");
            ResourceHelper.Instance.RootResourcePack.DeterMinePackHasWhichChildType();
            return dir;
        }

        public static void Touch(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "");
        }

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static List<string> Texts(NodeCollection nodes)
        {
            return nodes.Cast<Node>().Select(n => n.Text).ToList();
        }

        public static Node Find(NodeCollection nodes, string text)
        {
            return nodes.Cast<Node>().First(n => n.Text == text);
        }

        // Runs the message loop until the condition holds (async searches hand back through Invoke).
        public static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }

    public class ResourceTests
    {
        // Resource panel: the resource panel shows the official / representation roots (the empty DIY root is
        // hidden), a space-separated search lists matching leaves, the HD box keeps only *_hd, and a
        // selected model is reported and loaded into the preview scene with one zoom to fit.
        [Fact]
        public void ResourceView_ShowsRoots_SearchesWithHDFilter_PreviewsSelectedModel()
        {
            string work = Work.Load();
            ResourceView view = new ResourceView(new KGEngineCLR(), work, work + "/client");
            view.EnableResource[(int)ResourceType.MODEL] = true;
            view.CreateControl();
            view.InitExplorer();
            AdvTree tree = Work.Get<AdvTree>(view, "advTree1");
            Assert.Equal(new[] { "官方资源", "表现资源" }, Work.Texts(tree.Nodes));

            Work.Get<TextBox>(view, "textBoxX1").Text = "m2 body";
            Work.Pump(() => tree.Nodes.Count == 2 && tree.Nodes[0].Text.StartsWith("m2"));
            Assert.Equal(new[] { "m2_body.mdl", "m2_body_hd.mdl" }, Work.Texts(tree.Nodes));
            Work.Get<CheckBox>(view, "checkBoxX_HDResourceOnly").Checked = true;
            Work.Pump(() => tree.Nodes.Count == 1);
            Assert.Equal(new[] { "m2_body_hd.mdl" }, Work.Texts(tree.Nodes));

            KResourceInfo selected = null;
            view.SelectEvent += (s, e) => selected = (KResourceInfo)e.Value;
            tree.SelectedNode = tree.Nodes[0];
            Assert.Equal("data\\source\\player\\m2\\部件\\m2_body_hd.mdl", selected.Path);
            Work.Call(view, "button_PreView_Click", view, EventArgs.Empty);
            Assert.Equal(1003, Work.Get<KGSceneCLR>(view, "m_Scene").LastAction);
            Work.Get<Form>(view, "m_ViewControl").Close();
        }

        // Resource panel: 刷新自定义资源 reads <work>\Source into the DIY pack, paths relative to the client
        // root, saves it, and the entries are found again after a restart.
        [Fact]
        public void ResourceView_RefreshDIY_ScansSourceFolder_AndKeepsItAfterRestart()
        {
            string work = Work.Load();
            Work.Touch(Path.Combine(work, "Source", "道具", "宝箱.mdl"));
            Work.Touch(Path.Combine(work, "Source", "道具", "说明.txt"));
            ResourceView view = new ResourceView(null, work, work);
            view.EnableResource[(int)ResourceType.MODEL] = true;
            view.InitExplorer();
            view.ReFreshDIYSource();
            Assert.Equal(new[] { "官方资源", "表现资源", "DIY" }, Work.Texts(Work.Get<AdvTree>(view, "advTree1").Nodes));

            ResourceHelper.Instance.LoadFromFile(work + "\\ResourcePack");
            KResourceInfo info = ResourceHelper.Instance.GetResource("Source\\道具\\宝箱.mdl");
            Assert.Equal("Root\\DIY\\道具\\宝箱.mdl", info.ShellPath);
            Assert.Equal(ResourceType.MODEL, info.ResourceType);
            Assert.Single(ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\DIY\\道具").Nodes);
        }

        // Resource panel: a right-click on the explorer's DIY folder opens the new-folder menu; the new
        // folders are saved at once and are there after a restart.
        [Fact]
        public void ResourceExplorer_NewFolderInDIY_IsSavedAndFoundAfterRestart()
        {
            string work = Work.Load();
            ResourceExplorer explorer = new ResourceExplorer(new KGEngineCLR(), work, work);
            explorer.AddPack(ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\DIY"));
            explorer.InitExplorer();
            explorer.Show();
            AdvTree tree = Work.Get<AdvTree>(explorer, "advTree1");
            System.Drawing.Rectangle bounds = ((TreeView)tree).Nodes[0].Bounds;
            Work.Call(explorer, "advTree1_MouseDown", tree, new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0));
            ContextMenuStrip menu = Work.Get<ContextMenuStrip>(explorer, "contextMenuStrip_Folder");
            Assert.True(menu.Visible);
            menu.Items[0].PerformClick();
            menu.Items[0].PerformClick();
            Assert.Equal(new[] { "新文件夹0", "新文件夹1" }, Work.Texts(tree.Nodes[0].Nodes));
            explorer.Close();

            ResourceHelper.Instance.LoadFromFile(work + "\\ResourcePack");
            KResourcePack folder = ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\DIY\\新文件夹1");
            Assert.Equal(ResourceType.DIR, folder.ResourceType);
            Assert.Equal("Root\\DIY\\新文件夹1", ResourceHelper.Instance.GetResource(folder.ResourceType, folder.ResourceID).ShellPath);
        }

        // Resource picker: the explorer lists the enabled type of the chosen folder, and with DoubleClickClose a
        // double-click hands the resource back and closes with OK.
        [Fact]
        public void ResourceExplorer_DoubleClickClose_HandsBackTheChosenResource()
        {
            Work.Load();
            ResourceExplorer explorer = new ResourceExplorer(new KGEngineCLR(), "", "");
            explorer.EnableResource[(int)ResourceType.RESOURCE_MESH] = true;
            explorer.DoubleClickClose = true;
            explorer.AddPack(ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\场景物件"));
            explorer.InitExplorer();
            explorer.Show();
            AdvTree tree = Work.Get<AdvTree>(explorer, "advTree1");
            tree.SelectedNode = tree.Nodes[0];
            ListView list = Work.Get<ListView>(explorer, "listView1");
            Assert.Equal(new[] { "石头.mesh", "石头_lod.mesh" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

            list.Items[1].Selected = true;
            Work.Call(explorer, "listView1_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.Equal(DialogResult.OK, explorer.DialogResult);
            Assert.False(explorer.Visible);
            Assert.Equal("data\\source\\doodad\\石头_lod.mesh", explorer.SelectedResource.Path);
        }

        // Resource picker: the browser as MovieEditor2005 opens it for a global SFX (types 8 and 11, the two effect
        // packs): the chosen folder lists its effects, OK hands back the selected one.
        [Fact]
        public void ResourceBrower_EffectPicker_ReturnsSelectedEffectOnOK()
        {
            Work.Load();
            ResourceBrower brower = new ResourceBrower(new KGEngineCLR(), "", "");
            brower.EnableResource[8] = true;
            brower.EnableResource[11] = true;
            brower.AddPack(ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\特效"), true);
            brower.AddPack(ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\新特效"));
            brower.InitResourceBrower();
            AdvTree dirs = Work.Get<AdvTree>(brower, "advTree_Directory");
            Assert.Equal(new[] { "特效", "新特效" }, Work.Texts(dirs.Nodes));

            dirs.SelectedNode = dirs.Nodes[0];
            AdvTree files = Work.Get<AdvTree>(brower, "advTree_File");
            Assert.Equal(new[] { "火焰.sfx", "烟雾.pss" }, Work.Texts(files.Nodes));
            files.SelectedNode = files.Nodes[1];
            Work.Call(brower, "button2_OK_Click", brower, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, brower.DialogResult);
            Assert.Equal("data\\source\\other\\特效\\烟雾.pss", brower.SelectedResource.Path);
        }

        // Resource browsers: the face browser lists the motions whose name holds the search text, plays the
        // selected one and hands its id back on OK.
        [Fact]
        public void FaceAniBrower_FiltersPlaysAndReturnsSelectedMotion()
        {
            FaceAniBrower brower = new FaceAniBrower(new KGEngineCLR());
            Dictionary<int, KFaceMotionInfo> motions = new Dictionary<int, KFaceMotionInfo>
            {
                { 3, new KFaceMotionInfo { ID = 3, Name = "微笑", Suffix = "smile" } },
                { 7, new KFaceMotionInfo { ID = 7, Name = "大笑", Suffix = "laugh" } },
                { 9, new KFaceMotionInfo { ID = 9, Name = "哭泣", Suffix = "cry" } },
            };
            brower.Init("data\\source\\player\\m2\\部件\\m2_body.mdl", motions);
            AdvTree list = Work.Get<AdvTree>(brower, "advTree_Ani");
            Assert.Equal(3, list.Nodes.Count);
            Work.Get<Control>(brower, "textBox_Search").Text = "笑";
            Assert.Equal(new[] { "微笑", "大笑" }, Work.Texts(list.Nodes));

            list.SelectedNode = list.Nodes[1];
            Assert.Equal("laugh", Work.Get<KGModelCLR>(brower, "m_Model").Animation);
            Assert.Equal("大笑", Work.Get<Control>(brower, "label_AniName").Text);
            Work.Call(brower, "button_OK_Click", brower, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, brower.DialogResult);
            Assert.Equal(7, brower.SelectedAniID);
        }

        // Resource browsers: the player browser plays the chosen animation by its path, replays with the speed
        // boxes on Enter (the move speed goes to the floor), and hands the id back.
        [Fact]
        public void PlayerAniBrower_PlaysAnimationWithSpeeds_AndReturnsId()
        {
            PlayerAniBrower brower = new PlayerAniBrower(new KGEngineCLR());
            brower.Init("m2_body.mdl", new Dictionary<int, string> { { 1, "站立" }, { 2, "行走" } },
                new Dictionary<int, string> { { 1, "ani\\stand.tani" }, { 2, "ani\\walk.tani" } });
            AdvTree list = Work.Get<AdvTree>(brower, "advTree_Ani");
            Work.Get<Control>(brower, "textBox_Search").Text = "行";
            Assert.Equal(new[] { "行走" }, Work.Texts(list.Nodes));

            list.SelectedNode = list.Nodes[0];
            Assert.Equal("ani\\walk.tani", Work.Get<KGModelCLR>(brower, "m_Model").Animation);
            Control moveSpeed = Work.Get<Control>(brower, "textBox_MoveSpeed");
            moveSpeed.Text = "2.5";
            Work.Call(brower, "textBox_MoveSpeed_KeyDown", moveSpeed, new KeyEventArgs(Keys.Enter));
            Assert.Equal(2.5f, Work.Get<KGSceneCLR>(brower, "m_Scene").FloorSlipSpeed);
            Work.Call(brower, "button_OK_Click", brower, EventArgs.Empty);
            Assert.Equal(2, brower.SelectedAniID);
        }

        // Resource browsers: the animation dialog (MovieEditor2005 ActionDialog) lists the body's animations under 动作
        // found from the model's body-type pack, filters them and hands back the chosen one.
        [Fact]
        public void AniBrower_ListsBodyAnimations_AndReturnsChosenOne()
        {
            Work.Load();
            KResourceInfo model = ResourceHelper.Instance.GetResource("DATA/Source/player/m2/部件/M2_BODY.mdl");
            KResourcePack body = ResourceHelper.Instance.GetBodyTypeRootpack(ResourceHelper.Instance.GetResourcePackbyShellPath(model.ShellPath));
            KResourceInfo bodyInfo = ResourceHelper.Instance.GetResource(body.ResourceType, body.ResourceID);
            KModelAniInfo aniInfo = new KModelAniInfo();
            aniInfo.ModelPath = model.Path;
            aniInfo.AniPack = ResourceHelper.Instance.GetResourcePackbyShellPath(bodyInfo.ShellPath + "\\动作");

            AniBrower brower = new AniBrower(new KGEngineCLR());
            brower.OnlyAni();
            brower.DisableSelectModel();
            brower.Init(aniInfo);
            ListBox list = Work.Get<ListBox>(brower, "listBox_Ani");
            Assert.Equal(new[] { "m2_站立.tani", "m2_行走.tani" }, list.Items.Cast<object>().Select(o => o.ToString()));
            Work.Get<TextBox>(brower, "textBox_Search").Text = "行走";
            list.SelectedIndex = 0;
            Work.Call(brower, "button_OK_Click", brower, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, brower.DialogResult);
            Assert.Equal("data\\source\\player\\m2\\动作\\m2_行走.tani", brower.SelectResourceInfo.Path);
        }

        // Pack maker: 刷新全部资源 opens the pack maker; it scans the client's data\source into the official
        // pack, saves it, and the panel shows the new entries at once.
        [Fact]
        public void PackMaker_ScansSourceIntoOfficialPack_ViewShowsItAtOnce()
        {
            string work = Work.Load();
            string client = Path.Combine(work, "client");
            Work.Touch(Path.Combine(client, "data", "source", "新建", "灯塔.mesh"));
            ResourceView view = new ResourceView(null, work, client);
            view.EnableResource[(int)ResourceType.MESH] = true;
            view.InitExplorer();

            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is ResourcePackMaker.Main)
                    {
                        timer.Stop();
                        ((Button)form.Controls.Find("button_Make", true)[0]).PerformClick();
                        break;
                    }
                }
            };
            timer.Start();
            view.ReFreshOfficalSource();
            timer.Dispose();

            AdvTree tree = Work.Get<AdvTree>(view, "advTree1");
            Assert.Equal(new[] { "官方资源" }, Work.Texts(tree.Nodes));
            Work.Call(view, "ExpandNode", tree.Nodes[0]);
            Assert.Equal(new[] { "新建" }, Work.Texts(tree.Nodes[0].Nodes));
            Assert.Equal("data\\source\\新建\\灯塔.mesh", ResourceHelper.Instance.GetResource(ResourceType.MESH,
                ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\官方资源\\新建\\灯塔.mesh").ResourceID).Path);
            Assert.Contains("灯塔.mesh", File.ReadAllText(Path.Combine(work, "ResourcePack", "官方资源.pack")));
        }

        // The ini rules the launcher and the editor rest on: a missing file or key gives the default,
        // the value is cut to size - 1 and replaces the buffer; writing makes the file and section
        // and changes a key only in its own section.
        [Fact]
        public void FileHelper_IniReadAndWrite_FollowProfileStringRules()
        {
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            StringBuilder sb = new StringBuilder("old");
            FileHelper.ReadIniFile("General", "RootDir", "def", sb, 260, ini);
            Assert.Equal("def", sb.ToString());

            FileHelper.WriteIniFile("General", "RootDir", "D:\\client", ini);
            FileHelper.WriteIniFile("Other", "RootDir", "x", ini);
            FileHelper.WriteIniFile("General", "RootDir", "E:\\game\\client", ini);
            FileHelper.ReadIniFile("general", "rootdir", "", sb, 260, ini);
            Assert.Equal("E:\\game\\client", sb.ToString());
            FileHelper.ReadIniFile("Other", "RootDir", "", sb, 4, ini);
            Assert.Equal("x", sb.ToString());
            FileHelper.ReadIniFile("General", "RootDir", "", sb, 4, ini);
            Assert.Equal("E:\\", sb.ToString());
            FileHelper.ReadIniFile("General", "Missing", "0", sb, 260, ini);
            Assert.Equal("0", sb.ToString());
        }

        // Table mode of the browser and the loader rest on ReadTabFile: header row names the
        // columns; an unreadable file gives null.
        [Fact]
        public void FileHelper_ReadTabFile_NamesColumnsFromHeader_NullWhenMissing()
        {
            string tab = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tab");
            File.WriteAllText(tab, "MapName\tTabFileName\n稻香村\tdxc.tab\n");
            System.Data.DataTable dt = FileHelper.ReadTabFile(tab);
            Assert.Equal("dxc.tab", dt.Rows[0]["TabFileName"]);
            Assert.Null(FileHelper.ReadTabFile(tab + ".none"));
        }
    }
}
