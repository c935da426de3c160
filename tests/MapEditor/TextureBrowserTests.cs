/*
 * Tests the texture picking UI against files it writes itself: WriteTga produces small
 * solid-colour images, and a tab-separated pack file lists them under a shell path. The first test
 * loads that pack into ResourceHelper and opens a TextureBrowser on the pack's folder. It filters
 * by search text, selects a node, and presses OK by invoking the private click handler, then
 * checks the events and the returned resource. The second test loads one image into a TextureView
 * split into cells, simulates a click by invoking OnMouseClick on its picture box, and checks the
 * chosen index and the pixel colours. Private controls and handlers are reached through reflection
 * by name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyneDor;
using DevComponents.AdvTree;
using EngineInterop;
using ResourceSelectChangeEventArgs = MovieEditor.ResourceExplorer.ResourceSelectChangeEventArgs;
using ResourceSelectEventArgs = MovieEditor.ResourceExplorer.ResourceSelectEventArgs;
using ResourceControls;
using ResourcePack;
using Xunit;

namespace MapEditorTests
{
    public class TextureBrowserTests
    {
        // Uncompressed 32-bit TGA, top-left origin, every pixel (b, g, r, 255).
        static void WriteTga(string file, int width, int height, byte b, byte g, byte r)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(new byte[] { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
                // Width and height are written as 16-bit little-endian values, so each must fit in
                // a short.
                w.Write((short)width);
                w.Write((short)height);
                w.Write(new byte[] { 32, 0x28 });
                // Writes width * height pixels, each as b, g, r, 255; for example, 4 x 2 gives 8
                // pixels and 32 bytes.
                for (int i = 0; i < width * height; i++)
                    w.Write(new byte[] { b, g, r, 255 });
            }
        }

        /// <summary>
        /// Reads a private instance field by name; it throws if the field is missing or its value
        /// is not a T.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Job: the picker lists the pack's textures (search ignores case), shows the chosen one
        // through the DevIL replacement, reports each pick with the old one and its Tag, and hands
        // the choice back on OK.
        [Fact]
        public void TexturePicker_ListsPackTextures_ShowsTheChosenOne_AndHandsItBack()
        {
            string root = Path.Combine(Path.GetTempPath(), "mapeditor-tex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "tex"));
            Directory.CreateDirectory(Path.Combine(root, "pack"));
            try
            {
                // Grass is 4x2 and Stone is 2x2, so the size of the image shown later tells which
                // texture was loaded.
                WriteTga(Path.Combine(root, "tex", "Grass.tga"), 4, 2, 0, 200, 0);
                WriteTga(Path.Combine(root, "tex", "Stone.tga"), 2, 2, 90, 90, 90);
                // A header line, then one tab-separated row per texture: type, shell path in the
                // resource tree, and a path relative to root that GetResource looks up below.
                File.WriteAllText(Path.Combine(root, "pack", "tex.pack"), "Type\tShellPath\tPath\n" +
                    "TEXTURE\tRoot\\纹理\\Grass.tga\ttex\\Grass.tga\nTEXTURE\tRoot\\纹理\\Stone.tga\ttex\\Stone.tga\n");
                ResourceHelper.Instance.LoadFromFile(Path.Combine(root, "pack"));
                // Installs a KGBaseCLR on the static EngineLayer before the browser is built; it
                // is not reset afterwards.
                EngineLayer.Baselib = new KGBaseCLR();
                KResourceInfo grass = ResourceHelper.Instance.GetResource("tex\\Grass.tga");
                KResourceInfo stone = ResourceHelper.Instance.GetResource("tex\\Stone.tga");

                TextureBrowser browser = new TextureBrowser();
                ResourceSelectChangeEventArgs changed = null;
                ResourceSelectEventArgs chosen = null;
                browser.Tag = "action";
                // Becomes changed.OldValue on the first pick, as checked below.
                browser.OldResourceInfo = grass;
                browser.AfterSelectChangeEvent += (s, e) => changed = e;
                browser.SelectEvent += (s, e) => chosen = e;
                // Init receives the pack found by the textures' shell-path folder, and root, where
                // the tex files were written.
                browser.Init(ResourceHelper.Instance.GetResourcePackbyShellPath("Root\\纹理"), root);

                AdvTree tree = Field<AdvTree>(browser, "advTree_Tex");
                Assert.Equal(2, tree.Nodes.Count);
                // Upper-case STONE still matches Stone.tga, leaving one node; setting Text alone
                // is enough to run the filter.
                Field<TextBox>(browser, "textBox_Search").Text = "STONE";
                Assert.Equal("Stone.tga", Assert.Single(tree.Nodes.Cast<Node>()).Text);

                // Selecting the only remaining node, which is now Stone, loads it and raises
                // AfterSelectChangeEvent.
                tree.SelectedNode = tree.Nodes[0];
                // 2x2 is Stone's size; Grass would give 4x2.
                Assert.Equal(new Size(2, 2), browser.m_TexView.pictureBox1.Image.Size);
                Assert.Same(stone, changed.NewValue);
                Assert.Same(grass, changed.OldValue);
                Assert.Equal("action", changed.Tag);

                // buttonOK_Click is private, so it is invoked by reflection with the browser as
                // sender.
                typeof(TextureBrowser).GetMethod("buttonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(browser, new object[] { browser, EventArgs.Empty });
                Assert.Same(stone, chosen.Value);
                Assert.Same(stone, browser.SelectResourceInfo);
                // OK sets DialogResult even though the browser was never shown.
                Assert.Equal(DialogResult.OK, browser.DialogResult);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        // A click picks the cell under it (index = row * StrideX + column) and tints that cell only.
        [Fact]
        public void TextureView_ClickPicksAndTintsTheCell()
        {
            string file = Path.Combine(Path.GetTempPath(), "mapeditor-cells-" + Guid.NewGuid().ToString("N") + ".tga");
            try
            {
                WriteTga(file, 4, 2, 30, 60, 90);
                TextureView view = new TextureView();
                view.LoadTex(file);
                // With StrideX 2 and StrideY 1, the 4x2 image splits into two 2x2 cells: index 0
                // on the left and 1 on the right.
                view.StrideX = 2;
                view.StrideY = 1;
                view.addSubImageSelection();
                // 4x2 image zoomed into the 284x262 view: x 200 is image column 2, y 100 is row 0.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view.pictureBox1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 100, 0) });
                // x 200 lands in image column 2, which is cell column 2 / 2 = 1 in row 0, so the
                // index is 0 * 2 + 1 = 1.
                Assert.Equal(new[] { 1 }, view.SelectedIndex);
                Bitmap shown = (Bitmap)view.pictureBox1.Image;
                // Pixel (0,0) lies in cell 0, which was not clicked, so it keeps the written
                // colour: r 90, g 60, b 30.
                Assert.Equal(Color.FromArgb(255, 90, 60, 30), shown.GetPixel(0, 0));
                // Pixel (3,1) lies in cell 1, the clicked cell; 90 + 60 + 30 = 180 is the value
                // expected below.
                Color tinted = shown.GetPixel(3, 1);
                // yellow: red and green become r + g + b (GDI+ may round to 179), blue 0
                Assert.InRange(tinted.R, 179, 180);
                Assert.Equal(tinted.R, tinted.G);
                Assert.Equal(0, tinted.B);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
