/*
 * Loads small images with known colours through TextureView.LoadTex and reads pixels back from
 * pictureBox1's image. The TGA writer and the PNG built with System.Drawing both give red on top
 * and blue below, so one set of pixel checks covers every load path. The pick test raises the
 * protected mouse handler by reflection to simulate a click.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ResourceControls;
using Xunit;

namespace EngineTests
{
    public class TextureViewTests
    {
        // 2x2, 32-bit uncompressed TGA: top row red, bottom row blue; rows stored bottom-up or top-down.
        static string WriteTga(string dir, string name, bool bTopDown)
        {
            // Each colour is one 4-byte pixel, so writing a row array twice gives a row two pixels
            // wide.
            byte[] red = { 0, 0, 255, 255 }, blue = { 255, 0, 0, 255 };
            string path = Path.Combine(dir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(new byte[] { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
                w.Write((short)2);
                w.Write((short)2);
                w.Write((byte)32);
                // The descriptor byte is the only header difference between the two files. The
                // loop below writes red first only in the top-down case, so both files describe
                // the same picture.
                w.Write((byte)(bTopDown ? 0x28 : 0x08));
                foreach (byte[] row in bTopDown ? new[] { red, blue } : new[] { blue, red })
                {
                    w.Write(row);
                    w.Write(row);
                }
            }
            return path;
        }

        // Texture decode job: TextureView.LoadTex shows a TGA (either row order, through the DevIL
        // replacement) and a PNG the right way up.
        [Fact]
        public void LoadTex_ShowsTheTextureUpright()
        {
            string dir = Path.Combine(Path.GetTempPath(), "EngineTests_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string png = Path.Combine(dir, "c.png");
            using (Bitmap b = new Bitmap(2, 2, PixelFormat.Format32bppArgb))
            {
                b.SetPixel(0, 0, Color.Red); b.SetPixel(1, 0, Color.Red);
                b.SetPixel(0, 1, Color.Blue); b.SetPixel(1, 1, Color.Blue);
                b.Save(png, ImageFormat.Png);
            }
            try
            {
                // Two TGA files, one bottom-up and one top-down, and the PNG run through identical
                // assertions. Each gets a fresh TextureView, so one load cannot affect the next.
                foreach (string file in new[] { WriteTga(dir, "a.tga", false), WriteTga(dir, "b.tga", true), png })
                {
                    using (TextureView view = new TextureView())
                    {
                        view.LoadTex(file);
                        Bitmap shown = (Bitmap)view.pictureBox1.Image;
                        Assert.Equal(new Size(2, 2), shown.Size);
                        // Pixel (1,0) is top right and (0,1) is bottom left, so a load that flips
                        // the rows swaps red and blue here.
                        Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(1, 0).ToArgb());
                        Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(0, 1).ToArgb());
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Texture pick job: with the alpha filter off the view is opaque, and picking a cell keeps it so.
        [Fact]
        public void PickingACell_KeepsTheFilteredAlpha()
        {
            string png = Path.Combine(Path.GetTempPath(), "EngineTests_" + System.Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap b = new Bitmap(2, 2, PixelFormat.Format32bppArgb))
            {
                b.SetPixel(0, 0, Color.Red);
                // Pixel (1,0) is fully transparent in the file. The check below expects it shown
                // with alpha 255.
                b.SetPixel(1, 0, Color.FromArgb(0, 0, 0, 255));
                b.Save(png, ImageFormat.Png);
            }
            using (TextureView view = new TextureView())
            {
                view.StrideX = 2;
                view.StrideY = 2;
                view.addSubImageSelection();
                view.LoadTex(png);
                Assert.Equal(255, ((Bitmap)view.pictureBox1.Image).GetPixel(1, 0).A);

                // a click near the top left corner of the zoomed 2x2 picture picks cell 0
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(view.pictureBox1, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 20, 20, 0) });

                Assert.Equal(new[] { 0 }, view.SelectedIndex.ToArray());
                Assert.Equal(255, ((Bitmap)view.pictureBox1.Image).GetPixel(1, 0).A);
            }
            File.Delete(png);
        }
    }
}
