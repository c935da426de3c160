/*
 * TextureView shows a texture decoded by DevIL in a zoomed picture box and lets the user pick
 * tiles from a grid laid over it. LoadTex decodes the file, optionally makes it opaque, and keeps
 * the result as both the base image and the shown image. Once addSubImageSelection wires the click
 * handler, a click is mapped back to image pixels, turned into a column and row by StrideX and
 * StrideY, and passed to SelectSubImage, which records a row-major index and redraws that tile.
 * RegisterComDll loads a native library, calls its DllRegisterServer export, then frees it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevIL;
using DevIL.Unmanaged;

namespace MovieEditor.ResourceExplorer
{
    public class TextureView : Form
    {
        /// <summary>
        /// Base image after the alpha step in LoadTex; highlights are copied from it. It is null
        /// until a load succeeds, and then clicks and SelectSubImage do nothing.
        /// </summary>
        private System.Drawing.Image MyImage;
        public PictureBox pictureBox1;
        /// <summary>
        /// Tile column count; if it or m_nStrideY is zero, SelectSubImage highlights the whole
        /// image and records no index.
        /// </summary>
        private int m_nStrideX;
        private int m_nStrideY;
        /// <summary>
        /// Shown image with its highlights; reset to MyImage for a single pick and built upon for
        /// Ctrl picks.
        /// </summary>
        private System.Drawing.Image CurrentImage;
        /// <summary>
        /// Set on each click only while m_bAllowMultiSelection is true; otherwise it keeps its last
        /// value.
        /// </summary>
        private bool m_bEnableMultiSelect = false;

        public bool AllowMultiSelect
        {
            get { return m_bAllowMultiSelection; }
            set { m_bAllowMultiSelection = value; }
        }

        public int StrideX
        {
            get { return m_nStrideX; }
            set { m_nStrideX = value; }
        }

        public int StrideY
        {
            get { return m_nStrideY; }
            set { m_nStrideY = value; }
        }
        /// <summary>
        /// Row-major tile indices picked since the last load or single pick; a tile picked twice
        /// during multi-select appears twice.
        /// </summary>
        public List<int> SelectedIndex = new List<int>();
        public bool m_bAllowMultiSelection = true;
        private bool m_bAlphaFilter = false;

        /// <summary>
        /// Read only by LoadTex, so set it before loading: true keeps the decoded alpha, false
        /// makes every pixel opaque.
        /// </summary>
        public bool bAlphaFilter
        {
            set { m_bAlphaFilter = value; }
        }

        public TextureView()
        {
            InitializeComponent();
            pictureBox1.Visible = true;
        }

        /// <summary>
        /// Picking works only after this call; calling it again subscribes the handler a second
        /// time.
        /// </summary>
        public void addSubImageSelection()
        {
            pictureBox1.MouseClick += new MouseEventHandler(pictureBox1_MouseClick);
        }

        /// <summary>
        /// Undoes Zoom letterboxing: the axis that fills the window is scaled directly, and the
        /// centred blank band is removed from the other axis before scaling. Example: a 200x100
        /// image in a 100x100 window has ratio 2 &gt; 1, so it is drawn 50 high with 25 blank
        /// above, and a click at (50,50) maps to (100,50). Points in a band map to negative or
        /// past-edge values.
        /// </summary>
        Point TranslateZoomMousePosition(Point coordinates)
        {
            if (MyImage == null)
            {
                return coordinates;
            }

            if (this.Width == 0 || this.Height == 0 || MyImage.Width == 0 || MyImage.Height == 0)
            {
                return coordinates;
            }
            float imageRatio = (float)MyImage.Width / (float)MyImage.Height;
            float containerRatio = (float)this.Width / (float)this.Height;

            // image fills the width, y has blank space above and below
            float x = coordinates.X, y = coordinates.Y;
            if (imageRatio > containerRatio)
            {
                float scaleFactor = (float)MyImage.Width / (float)this.Width;
                x = x * scaleFactor;
                float scaleFactor2 = (float)this.Width / (float)MyImage.Width;
                float imgScaledHeight = scaleFactor2 * (float)MyImage.Height;
                float blankArea = (float)this.Height - imgScaledHeight;
                blankArea = blankArea / 2;

                y = y - blankArea;
                y = y / scaleFactor2;
            }

            // image x has "unused"spaces, in y has kissing boundaries  
            else
            {
                float scaleFactor = (float)MyImage.Height / (float)this.Height;
                y = y * scaleFactor;
                float scaleFactor2 = (float)this.Height / (float)MyImage.Height;
                float imgScaledWidth = scaleFactor2 * (float)MyImage.Width;
                float blankArea = (float)this.Width - imgScaledWidth;
                blankArea = blankArea / 2;

                x = x - blankArea;
                x = x / scaleFactor2;
            }
            return new Point((int)x, (int)y);
        }

        /// <summary>
        /// ModifierKeys is compared for equality, so Ctrl with another modifier counts as a plain
        /// click.
        /// </summary>
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_bAllowMultiSelection)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    m_bEnableMultiSelect = true;
                }
                else
                {
                    m_bEnableMultiSelect = false;
                }
            }

            if (MyImage == null)
            {
                return;
            }
            Point p = TranslateZoomMousePosition(new Point(e.X, e.Y));

            if (p.X < 0 || p.Y < 0 || p.X > MyImage.Width || p.Y > MyImage.Height)
            {
                return;
            }

            // Integer tile size: 256x128 with strides 4 and 2 gives 64x64 tiles, so image point
            // (130,70) is column 2, row 1. Both strides must be nonzero here because they are
            // divisors.
            int nIndexX = p.X / (MyImage.Width / m_nStrideX);
            int nIndexY = p.Y / (MyImage.Height / m_nStrideY);
            SelectSubImage(nIndexX, nIndexY);
        }

        public void SelectSubImage(int nIndexX, int nIndexY)
        {
            if (MyImage == null)
            {
                return;
            }
            Rectangle SubRec = new Rectangle(0, 0, MyImage.Width, MyImage.Height);
            if (m_nStrideX != 0 && m_nStrideY != 0)
            {
                // When the image size is not a multiple of the stride, the leftover right and
                // bottom pixels belong to no tile.
                SubRec = new Rectangle(nIndexX * (MyImage.Width / m_nStrideX), nIndexY * (MyImage.Height / m_nStrideY), MyImage.Width / m_nStrideX, MyImage.Height / m_nStrideY);
                // 先搜行，再搜列
                int _subResIndex = nIndexY * m_nStrideX + nIndexX;
                // A plain pick resets the list so it holds only this index; the example above
                // gives 1*4+2 = 6.
                if (!m_bEnableMultiSelect)
                {
                    SelectedIndex.Clear();
                }
                SelectedIndex.Add(_subResIndex);
            }

            // A single pick restarts from the unhighlighted base, so earlier highlights disappear;
            // a Ctrl pick draws onto the existing CurrentImage.
            if (!m_bEnableMultiSelect)
            {
                CurrentImage = MyImage;
            }
            // The tile is drawn at full alpha over a copy of CurrentImage, so it stands out only
            // where the shown image is not already opaque.
            CurrentImage = ChangeToSelectedColor(MyImage, SubRec, CurrentImage);
            pictureBox1.Image = CurrentImage;
        }

        /// <summary>
        /// If decoding fails, MyImage becomes null and the picture box keeps its previous image.
        /// </summary>
        public void LoadTex(string fileName)
        {
            SelectedIndex.Clear();
            MyImage = LoadTexUsingDevIL(fileName);
            if (MyImage == null)
            {
                return;
            }

            Bitmap MyBitmap;
            if (m_bAlphaFilter)
            {
                MyBitmap = ChangeAlpha(MyImage);
            }
            else
            {
                MyBitmap = NoAlpha(MyImage);
            }

            pictureBox1.Image = MyBitmap;
            // Selections are drawn from the filtered bitmap shown here, so a pick keeps its alpha.
            MyImage = MyBitmap;
            CurrentImage = MyImage;
        }

        /// <summary>
        /// Any exception while opening or decoding is shown as a toast over this form, and null is
        /// returned. Bind makes this image the one that GetImageInfo, FlipImage and CopyPixels work
        /// on, so those calls stay inside the using block.
        /// </summary>
        public System.Drawing.Image LoadTexUsingDevIL(string fileName)
        {
            System.Drawing.Image bitmap = null;
            try
            {
                using (ImageImporter ilImage = new ImageImporter())
                {
                    using (FileStream fileStream = File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        using (var rawImage = ilImage.LoadImageFromStream(fileStream))
                        {
                            rawImage.Bind();
                            ImageInfo info = IL.GetImageInfo();

                            // create the image
                            Bitmap img = new Bitmap(info.Width, info.Height,
                                System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            Rectangle rect = new Rectangle(0, 0, info.Width, info.Height);
                            // The lower-left origin check below flips DevIL's rows so that row 0
                            // is the top row, as GDI+ expects.
                            var pixelData = img.LockBits(rect,
                                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                                System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            // copy date to bitmap
                            if (info.Origin == DevIL.ImageOrigin.LowerLeft)
                                ILU.FlipImage();
                            // BGRA bytes match the memory order of Format32bppArgb. At 4 bytes per
                            // pixel each row is width*4 bytes, the same as the locked stride, so
                            // one call fills Scan0.
                            IL.CopyPixels(0, 0, 0, info.Width, info.Height, 1,
                                          DevIL.DataFormat.BGRA,
                                          DevIL.DataType.UnsignedByte, pixelData.Scan0);
                            img.UnlockBits(pixelData);
                            bitmap = img;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ToastNotification.Show(this, ex.Message, eToastPosition.MiddleCenter);
            }
            return bitmap;
        }

        /// <summary>
        /// The last row of a ColorMatrix is a translation; adding 1 to alpha saturates it, so every
        /// pixel comes out opaque at the source's size.
        /// </summary>
        private Bitmap NoAlpha(System.Drawing.Image MyImage)
        {
            Bitmap MyBitmap = new Bitmap(MyImage);
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            int width, hight;
            width = MyImage.Width;
            hight = MyImage.Height;

            float[][] colormatrix =
            {
                new float[]{1,0,0,0,0},
                new float[]{0,1,0,0,0},
                new float[]{0,0,1,0,0},
                new float[]{0,0,0,1,0},
                new float[]{0,0,0,1,1}
            };

            //而ColorMatrix（颜色矩阵）是System名称空间的一个类，

            //它描述了一个透明度矩阵。
            System.Drawing.Imaging.ColorMatrix clorMatrix = new System.Drawing.Imaging.ColorMatrix(colormatrix);
            attr.SetColorMatrix(clorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            using (Graphics g = Graphics.FromImage(MyBitmap))
            {
                g.DrawImage(MyImage, new Rectangle(0, 0, width, hight), 0, 0, width, hight, GraphicsUnit.Pixel, attr);
            }
            return MyBitmap;
        }

        /// <summary>
        /// Draws the same way as NoAlpha, but the identity matrix leaves colour and alpha
        /// unchanged; LoadTex uses it when bAlphaFilter is true.
        /// </summary>
        private Bitmap ChangeAlpha(System.Drawing.Image MyImage)
        {
            Bitmap MyBitmap = new Bitmap(MyImage);
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            int width, hight;
            width = MyImage.Width;
            hight = MyImage.Height;

            float[][] colormatrix =
            {
                new float[]{1,0,0,0,0},
                new float[]{0,1,0,0,0},
                new float[]{0,0,1,0,0},
                new float[]{0,0,0,1,0},
                new float[]{0,0,0,0,1}
            };

            //而ColorMatrix（颜色矩阵）是System名称空间的一个类，

            //它描述了一个透明度矩阵。
            System.Drawing.Imaging.ColorMatrix clorMatrix = new System.Drawing.Imaging.ColorMatrix(colormatrix);
            attr.SetColorMatrix(clorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            using (Graphics g = Graphics.FromImage(MyBitmap))
            {
                g.DrawImage(MyImage, new Rectangle(0, 0, width, hight), 0, 0, width, hight, GraphicsUnit.Pixel, attr);
            }
            return MyBitmap;
        }

        /// <summary>
        /// Scales the whole source into a new transparent bitmap of nSize; its matrix forces alpha
        /// to full.
        /// </summary>
        private Bitmap ChangeAlpha(System.Drawing.Image MyImage, Size nSize)
        {
            Bitmap MyBitmap = new Bitmap(nSize.Width, nSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            int width, hight;
            width = MyImage.Width;
            hight = MyImage.Height;

            float[][] colormatrix =
            {
                new float[]{1,0,0,0,0},
                new float[]{0,1,0,0,0},
                new float[]{0,0,1,0,0},
                new float[]{0,0,0,1,0},
                new float[]{0,0,0,1,1}
            };

            //而ColorMatrix（颜色矩阵）是System名称空间的一个类，

            //它描述了一个透明度矩阵。
            System.Drawing.Imaging.ColorMatrix clorMatrix = new System.Drawing.Imaging.ColorMatrix(colormatrix);
            attr.SetColorMatrix(clorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            using (Graphics g = Graphics.FromImage(MyBitmap))
            {
                g.DrawImage(MyImage, new Rectangle(0, 0, nSize.Width, nSize.Height), 0, 0, width, hight, GraphicsUnit.Pixel, attr);
            }
            return MyBitmap;
        }

        /// <summary>
        /// Copies lastImage, then redraws rec from MyImage at the same position with full alpha;
        /// pixels outside rec stay as they were in lastImage.
        /// </summary>
        private Bitmap ChangeToSelectedColor(System.Drawing.Image MyImage, Rectangle rec, System.Drawing.Image lastImage)
        {
            Bitmap MyBitmap = new Bitmap(lastImage);
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            int width, hight;
            width = rec.Width;
            hight = rec.Height;

            float[][] colormatrix =
            {
                new float[]{1,0,0,0,0},
                new float[]{0,1,0,0,0},
                new float[]{0,0,1,0,0},
                new float[]{0,0,0,1,0},
                new float[]{0,0,0,1,1}
            };

            //而ColorMatrix（颜色矩阵）是System名称空间的一个类，

            //它描述了一个透明度矩阵。
            System.Drawing.Imaging.ColorMatrix clorMatrix = new System.Drawing.Imaging.ColorMatrix(colormatrix);
            attr.SetColorMatrix(clorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            using (Graphics g = Graphics.FromImage(MyBitmap))
            {
                g.DrawImage(MyImage, rec, rec.X, rec.Y, width, hight, GraphicsUnit.Pixel, attr);
            }
            return MyBitmap;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box fills the borderless form in Zoom mode; this is the layout that
        /// TranslateZoomMousePosition undoes using the form's Width and Height.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Gray;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(284, 262);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // TextureView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TextureView";
            this.Text = "TextureView";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    internal class RegisterComDll
    {
        public delegate void DllEntryPoint();

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetProcAddress")]
        public extern static IntPtr GetProcAddress(IntPtr handle, string funcname);
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "LoadLibrary")]
        public extern static IntPtr LoadLibrary(string funcname);
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "FreeLibrary")]
        public extern static int FreeLibrary(IntPtr handle);

        /// <summary>
        /// Returns null when the export is absent; otherwise wraps the pointer in a delegate of
        /// type t, which must match the export's signature.
        /// </summary>
        static Delegate GetAddress(IntPtr dllModule, string functionname, Type t)
        {
            IntPtr address = GetProcAddress(dllModule, functionname);
            if (address == IntPtr.Zero)
            {
                return null;
            }
            else
            {
                return System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(address, t);
            }
        }

        /// <summary>
        /// Returns false only when DllRegisterServer is missing. DllEntryPoint returns void, so the
        /// export's own result is not checked, and true means only that the call did not throw. The
        /// library is freed in finally either way.
        /// </summary>
        public static bool RegComDll(string strFullFileName)
        {
            IntPtr dllModule = IntPtr.Zero;
            dllModule = LoadLibrary(strFullFileName);

            DllEntryPoint ent;
            try
            {
                ent = (DllEntryPoint)GetAddress(dllModule, "DllRegisterServer", typeof(DllEntryPoint));
                if (ent == null)
                {
                    return false;
                }
                ent();
            }
            finally
            {
                FreeLibrary(dllModule);
            }
            return true;
        }
    }
}
