/*
 * Shows a texture file in a borderless form and lets the user pick grid cells of it by clicking.
 * LoadTex reads the file through DevIL into a 32bpp bitmap, sets its alpha according to
 * bAlphaFilter and keeps the result as the base image MyImage. After addSubImageSelection, each
 * click is mapped from zoomed control coordinates back to image pixels. The click then becomes a
 * row-major cell index in a StrideX by StrideY grid and is recorded in SelectedIndex. The chosen
 * cell is redrawn from the base image through a highlight color matrix onto CurrentImage, which
 * the picture box shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using DevComponents.DotNetBar;
using ResourcePack;

namespace ResourceControls
{
    public class TextureView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Base image of the last successful load, after alpha filtering; highlights are computed
        /// from it, not from CurrentImage. It is null until a load succeeds, and clicks are ignored
        /// while it is null.
        /// </summary>
        private System.Drawing.Image MyImage;
        public System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Grid columns and rows that split the image into cells; if either is 0, a click
        /// highlights the whole image and records no index.
        /// </summary>
        private int m_nStrideX;
        private int m_nStrideY;
        /// <summary>
        /// What the picture box shows after a pick: the base image plus the highlights of the
        /// current selection.
        /// </summary>
        private System.Drawing.Image CurrentImage;
        private bool m_bAlphaFilter;
        private System.ComponentModel.IContainer components = null;

        public bool AllowMultiSelect
        {
            get { return this.m_bAllowMultiSelection; }
            set { this.m_bAllowMultiSelection = value; }
        }

        public int StrideX
        {
            get { return this.m_nStrideX; }
            set { this.m_nStrideX = value; }
        }


        public int StrideY
        {
            get { return this.m_nStrideY; }
            set { this.m_nStrideY = value; }
        }

        /// <summary>
        /// Write-only and read by LoadTex, so it must be set before loading; true keeps the source
        /// alpha, false makes every pixel opaque.
        /// </summary>
        public bool bAlphaFilter
        {
            set { this.m_bAlphaFilter = value; }
        }

        /// <summary>
        /// Row-major cell indices of the picks, e.g. cell (2,1) in a 4-wide grid is 6. It is
        /// cleared on each load and on a click without Ctrl, and a Ctrl-click on an already picked
        /// cell adds that index again.
        /// </summary>
        public List<int> SelectedIndex = new List<int>();
        public bool m_bAllowMultiSelection = true;

        public TextureView()
        {
            this.InitializeComponent();

            this.pictureBox1.Visible = true;
        }

        /// <summary>
        /// Subscribes the click handler; each call adds another subscription, so calling it twice
        /// would handle every click twice.
        /// </summary>
        public void addSubImageSelection()
        {
            this.pictureBox1.MouseClick += new MouseEventHandler(this.pictureBox1_MouseClick);
        }

        /// <summary>
        /// Reverses the letterboxing of PictureBoxSizeMode.Zoom, which scales the image to fit the
        /// tighter side and centers it on the other. Uses the form's size, which the docked picture
        /// box fills in this borderless form. Returns the input unchanged when there is no image or
        /// any size is 0, which avoids dividing by zero.
        /// </summary>
        private Point TranslateZoomMousePosition(Point coordinates)
        {
            if (this.MyImage == null)
            {
                return coordinates;
            }

            if (this.Width == 0 || this.Height == 0 || this.MyImage.Width == 0 || this.MyImage.Height == 0)
            {
                return coordinates;
            }

            float imageAspect = (float)this.MyImage.Width / this.MyImage.Height;
            float controlAspect = (float)this.Width / this.Height;
            float newX = coordinates.X;
            float newY = coordinates.Y;
            // Image relatively wider, so the width fits and bands appear above and below. E.g. a
            // 200x100 image in 100x100 has scale 0.5, displayed height 50 and band 25, so a click
            // at (50,50) maps to (100,50).
            if (imageAspect > controlAspect)
            {
                float ratioWidthToImageWidth = (float)this.MyImage.Width / this.Width;
                newX *= ratioWidthToImageWidth;
                float scale = (float)this.Width / this.MyImage.Width;
                float displayHeight = scale * this.MyImage.Height;
                float diffHeight = this.Height - displayHeight;
                diffHeight /= 2;
                newY -= diffHeight;
                newY /= scale;
            }
            else
            {
                // Image relatively taller, so the height fits and X is shifted by the side band,
                // then divided by the scale.
                float ratioHeightToImageHeight = (float)this.MyImage.Height / this.Height;
                newY *= ratioHeightToImageHeight;
                float scale = (float)this.Height / this.MyImage.Height;
                float displayWidth = scale * this.MyImage.Width;
                float diffWidth = this.Width - displayWidth;
                diffWidth /= 2;
                newX -= diffWidth;
                newX /= scale;
            }
            // Casting truncates toward zero, so values just below 0 become 0.
            return new Point((int)newX, (int)newY);
        }

        /// <summary>
        /// True while the current click should add to the selection instead of replacing it; it is
        /// set from the Ctrl key only when multi-selection is allowed.
        /// </summary>
        private bool m_bEnableMultiSelect;

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only Ctrl by itself counts; Ctrl+Shift does not equal Keys.Control, so such a click
            // replaces the selection.
            if (this.m_bAllowMultiSelection)
            {
                // This ensures that there would no need to press ctrl key consecutively when multiselection happening.
                if (Control.ModifierKeys == Keys.Control) this.m_bEnableMultiSelect = true;
                else this.m_bEnableMultiSelect = false;
            }

            if (this.MyImage == null)
            {
                return;
            }

            // Check the Mouse boundaries
            Point pt = TranslateZoomMousePosition(new Point(e.X, e.Y));

            // The test uses > rather than >=, so a point exactly on the right or bottom edge
            // passes, and Math.Min below clamps it into the last cell.
            if (pt.X < 0 || pt.Y < 0 || pt.X > MyImage.Width || pt.Y > MyImage.Height)
            { // Click Outside, do nothing
                return;
            }

            Rectangle rec = new Rectangle(0, 0, MyImage.Width, MyImage.Height);

            // E.g. a 256x128 image with 4x2 strides has 64x64 cells, and the point (130,70) gives
            // cell X 2, Y 1, rectangle (128,64,64,64) and index 1*4+2 = 6. Integer division drops
            // remainder pixels (250/4 = 62), and Math.Min keeps the far cells in range.
            if (this.m_nStrideX != 0 && this.m_nStrideY != 0)
            {
                // By SubImage
                int SubImageX = Math.Min(pt.X / (MyImage.Width / this.m_nStrideX), this.m_nStrideX - 1);
                int SubImageY = Math.Min(pt.Y / (MyImage.Height / this.m_nStrideY), this.m_nStrideY - 1);
                rec = new Rectangle(SubImageX * (MyImage.Width / this.m_nStrideX), SubImageY * (MyImage.Height / this.m_nStrideY),
                MyImage.Width / this.m_nStrideX, MyImage.Height / this.m_nStrideY);
                int nCount = SubImageY * this.m_nStrideX + SubImageX;

                if (!this.m_bEnableMultiSelect) this.SelectedIndex.Clear();
                this.SelectedIndex.Add(nCount);
            }
            // Without Ctrl, highlights restart from the base image; with Ctrl, the new cell is
            // drawn on top of the earlier ones.
            if (!this.m_bEnableMultiSelect) this.CurrentImage = MyImage;

            this.CurrentImage = ChangeToSelectedColor(MyImage, rec, this.CurrentImage);
            this.pictureBox1.Image = CurrentImage;
        }

        /// <summary>
        /// Loads a file and resets the selection. If loading fails, MyImage becomes null and clicks
        /// stop doing anything, while the picture box keeps showing its previous image.
        /// </summary>
        public void LoadTex(string fileName)
        {
            this.SelectedIndex.Clear();
            MyImage = LoadTexUsingDevIL(fileName);

            if (MyImage == null)
            {
                return;
            }

            // Filter Alpha color
            Bitmap MyBitmap;

            if (m_bAlphaFilter)
            {
                MyBitmap = ChangeAlpha(MyImage);
            }
            else
            {
                MyBitmap = NoAlpha(MyImage);
            }

            this.pictureBox1.Image = MyBitmap;
            // Highlights are later drawn over the alpha-filtered bitmap, so a pick keeps the alpha
            // shown here.
            MyImage = MyBitmap;
            this.CurrentImage = MyImage;
        }

        /// <summary>
        /// Copies the image and redraws it over the copy through a matrix whose last row adds 1 to
        /// alpha. GDI+ clamps that to 1, so every pixel becomes fully opaque while the color
        /// channels stay unchanged.
        /// </summary>
        private Bitmap NoAlpha(Image MyImage)
        {
            Bitmap backBitmap = new Bitmap(MyImage);

            Graphics myGraphics = Graphics.FromImage(backBitmap);

            System.Drawing.Imaging.ImageAttributes ImgAttr = new System.Drawing.Imaging.ImageAttributes();

            int iWidth = MyImage.Width;
            int iHeight = MyImage.Height;
            float[][] ptsArray ={
                        new float[5] {1, 0, 0, 0, 0},  
                        new float[5] {0, 1, 0, 0, 0}, 
                        new float[5] {0, 0, 1, 0, 0}, 
                        new float[5] {0, 0, 0, 1, 0}, 
                        new float[5] {0, 0, 0, 1, 1}
                    };
            System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);
            ImgAttr.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            myGraphics.DrawImage(MyImage, new Rectangle(0, 0, iWidth, iHeight), 0, 0, iWidth, iHeight, GraphicsUnit.Pixel, ImgAttr);
            return backBitmap;
        }


        /// <summary>
        /// Draws the same way as NoAlpha but with an identity matrix, so the source alpha is not
        /// forced to opaque.
        /// </summary>
        private Bitmap ChangeAlpha(Image MyImage)
        {
            Bitmap backBitmap = new Bitmap(MyImage);

            Graphics myGraphics = Graphics.FromImage(backBitmap);

            System.Drawing.Imaging.ImageAttributes ImgAttr = new System.Drawing.Imaging.ImageAttributes();

            int iWidth = MyImage.Width;
            int iHeight = MyImage.Height;
            float[][] ptsArray ={
                        new float[5] {1, 0, 0, 0, 0},  
                        new float[5] {0, 1, 0, 0, 0}, 
                        new float[5] {0, 0, 1, 0, 0}, 
                        new float[5] {0, 0, 0, 1, 0}, 
                        new float[5] {0, 0, 0, 0, 1}
                    };
            System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);
            ImgAttr.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            myGraphics.DrawImage(MyImage, new Rectangle(0, 0, iWidth, iHeight), 0, 0, iWidth, iHeight, GraphicsUnit.Pixel, ImgAttr);
            return backBitmap;
        }

        /// <summary>
        /// Draws the image scaled to nSize onto a new empty 32bpp ARGB bitmap, using the same
        /// alpha-forcing matrix as NoAlpha, so the drawn area is opaque.
        /// </summary>
        private Bitmap ChangeAlpha(Image MyImage, Size nSize)
        {
            Bitmap backBitmap = new Bitmap(nSize.Width, nSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Graphics myGraphics = Graphics.FromImage(backBitmap);

            System.Drawing.Imaging.ImageAttributes ImgAttr = new System.Drawing.Imaging.ImageAttributes();

            int iWidth = MyImage.Width;
            int iHeight = MyImage.Height;

            float[][] ptsArray ={
                        new float[5] {1, 0, 0, 0, 0},  
                        new float[5] {0, 1, 0, 0, 0}, 
                        new float[5] {0, 0, 1, 0, 0}, 
                        new float[5] {0, 0, 0, 1, 0}, 
                        new float[5] {0, 0, 0, 1, 1}
                    };

            System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);
            ImgAttr.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            myGraphics.DrawImage(MyImage, new Rectangle(0, 0, nSize.Width, nSize.Height), 0, 0, iWidth, iHeight, GraphicsUnit.Pixel, ImgAttr);
            return backBitmap;
        }

        /// <summary>
        /// Returns a copy of lastImage in which only rec is repainted from MyImage through the
        /// highlight matrix, so earlier highlights outside rec remain. With [r,g,b,a] times the
        /// matrix, red and green both become r+g+b, blue becomes 0 and alpha gets +1. So the pixel
        /// (0.2,0.3,0.1) turns into an opaque yellow (0.6,0.6,0), and sums above 1 clamp to 1.
        /// </summary>
        private Bitmap ChangeToSelectedColor(Image MyImage, Rectangle rec, Image lastImage)
        {
            Bitmap backBitmap = new Bitmap(lastImage);

            Graphics myGraphics = Graphics.FromImage(backBitmap);

            System.Drawing.Imaging.ImageAttributes ImgAttr = new System.Drawing.Imaging.ImageAttributes();

            float[][] ptsArray ={
                        new float[5] {1, 1, 0, 0, 0},  
                        new float[5] {1, 1, 0, 0, 0}, 
                        new float[5] {1, 1, 0, 0, 0}, 
                        new float[5] {0, 0, 0, 1, 0}, 
                        new float[5] {0, 0, 0, 1, 1}
                    };
            System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);
            ImgAttr.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
            myGraphics.DrawImage(MyImage, rec, rec.X, rec.Y, rec.Width, rec.Height, GraphicsUnit.Pixel, ImgAttr);
            return backBitmap;
        }

        /// <summary>
        /// Returns the file's pixels as a 32bpp ARGB bitmap, or null after showing the exception
        /// text when DevIL fails. File.Open sits outside the try, so a missing or locked file
        /// throws to the caller.
        /// </summary>
        public System.Drawing.Image LoadTexUsingDevIL(string fileName)
        {
            System.Drawing.Image newImage = null;

            DevIL.ImageImporter img = new DevIL.ImageImporter();

            using (System.IO.FileStream fs = File.Open(fileName, FileMode.Open))
            {
                try
                {
                    DevIL.Image image = img.LoadImageFromStream(fs);

                    // Bind makes this image DevIL's current one; the static IL calls below act on
                    // whichever image is bound.
                    image.Bind();

                    DevIL.Unmanaged.ImageInfo imageInfo = DevIL.Unmanaged.IL.GetImageInfo();

                    Bitmap bitmap = new Bitmap(imageInfo.Width, imageInfo.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                    Rectangle rec = new Rectangle(0, 0, imageInfo.Width, imageInfo.Height);
                    System.Drawing.Imaging.BitmapData data = bitmap.LockBits(rec, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                    // BGRA unsigned bytes match the in-memory byte order of Format32bppArgb, whose
                    // rows of width*4 bytes have no padding, so the copy fills the locked buffer
                    // row by row.
                    DevIL.Unmanaged.IL.CopyPixels(0, 0, 0, imageInfo.Width, imageInfo.Height, 1, DevIL.DataFormat.BGRA, DevIL.DataType.UnsignedByte, data.Scan0);

                    bitmap.UnlockBits(data);

                    newImage = bitmap;
                }
                catch (Exception exp)
                {
                    System.Windows.Forms.MessageBox.Show(exp.ToString());
                }
            }

            return newImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Zoom size mode is the scaling that TranslateZoomMousePosition reverses, and Dock Fill
        /// makes the picture box cover the whole form.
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
}
