// Replacement for the DevIL image library binding (DevIL.ImageImporter, DevIL.Image, DevIL.Unmanaged.IL
// and ILU) with the members the texture viewers of MovieEditor.ResourceExplorer and ResourceControls call.
// TGA and DDS are decoded with Pfim, BMP/JPG/PNG/GIF with System.Drawing. Pixels are kept as top-down BGRA
// rows (origin upper left, as DevIL gives them with the origin set to upper left); Bind makes an image
// current for IL/ILU as in DevIL.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace DevIL
{
    public enum ImageOrigin
    {
        LowerLeft = 0x0601,
        UpperLeft = 0x0602
    }

    public enum DataFormat
    {
        BGRA = 0x80E1
    }

    public enum DataType
    {
        UnsignedByte = 0x1401
    }

    public class ImageImporter : IDisposable
    {
        public Image LoadImageFromStream(Stream stream)
        {
            MemoryStream data = new MemoryStream();
            stream.CopyTo(data);
            data.Position = 0;
            byte[] head = new byte[4];
            data.Read(head, 0, 4);
            data.Position = 0;

            bool bDds = head[0] == 'D' && head[1] == 'D' && head[2] == 'S' && head[3] == ' ';
            bool bBmp = head[0] == 'B' && head[1] == 'M';
            bool bPng = head[0] == 0x89 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G';
            bool bJpg = head[0] == 0xFF && head[1] == 0xD8;
            bool bGif = head[0] == 'G' && head[1] == 'I' && head[2] == 'F';
            if (bBmp || bPng || bJpg || bGif)
            {
                using (Bitmap bitmap = new Bitmap(data))
                {
                    return Image.FromBitmap(bitmap);
                }
            }
            // Anything without one of the signatures above is decoded as TGA in this stub, whereas
            // DevIL recognises many more formats.
            Pfim.IImage image = bDds ? (Pfim.IImage)Pfim.Dds.Create(data, new Pfim.PfimConfig())
                                     : Pfim.Targa.Create(data, new Pfim.PfimConfig());
            return Image.FromPfim(image);
        }

        public void Dispose() { }
    }

    public class Image : IDisposable
    {
        /// <summary>The image the IL and ILU calls act on.</summary>
        internal static Image Current;

        internal int Width;
        internal int Height;
        internal byte[] Bgra;  // Width * 4 bytes per row, top row first
        internal ImageOrigin Origin = ImageOrigin.UpperLeft;

        public void Bind() { Current = this; }

        public void Dispose()
        {
            if (Current == this)
                Current = null;
        }

        internal static Image FromBitmap(Bitmap source)
        {
            Image image = new Image();
            image.Width = source.Width;
            image.Height = source.Height;
            image.Bgra = new byte[image.Width * image.Height * 4];
            using (Bitmap bitmap = source.Clone(new Rectangle(0, 0, source.Width, source.Height), PixelFormat.Format32bppArgb))
            {
                BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < image.Height; y++)
                    Marshal.Copy(bits.Scan0 + y * bits.Stride, image.Bgra, y * image.Width * 4, image.Width * 4);
                bitmap.UnlockBits(bits);
            }
            return image;
        }

        /// <summary>Pfim hands rows top first, in BGR(A) byte order.</summary>
        internal static Image FromPfim(Pfim.IImage source)
        {
            Image image = new Image();
            image.Width = source.Width;
            image.Height = source.Height;
            image.Bgra = new byte[image.Width * image.Height * 4];
            int nBytes = source.BitsPerPixel / 8;
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    int src = y * source.Stride + x * nBytes;
                    int dst = (y * image.Width + x) * 4;
                    switch (source.Format)
                    {
                        case Pfim.ImageFormat.Rgba32:
                            Array.Copy(source.Data, src, image.Bgra, dst, 4);
                            break;
                        case Pfim.ImageFormat.Rgb24:
                            Array.Copy(source.Data, src, image.Bgra, dst, 3);
                            image.Bgra[dst + 3] = 0xFF;
                            break;
                        case Pfim.ImageFormat.Rgb8:
                            image.Bgra[dst] = image.Bgra[dst + 1] = image.Bgra[dst + 2] = source.Data[src];
                            image.Bgra[dst + 3] = 0xFF;
                            break;
                        default:
                            {
                                // 16-bit formats: 5/6/5, 5/5/5(/1) or 4/4/4/4, low bits blue.
                                int v = source.Data[src] | (source.Data[src + 1] << 8);
                                int b, g, r, a;
                                if (source.Format == Pfim.ImageFormat.R5g6b5)
                                {
                                    b = (v & 0x1F) << 3; g = ((v >> 5) & 0x3F) << 2; r = ((v >> 11) & 0x1F) << 3; a = 0xFF;
                                }
                                else if (source.Format == Pfim.ImageFormat.Rgba16)
                                {
                                    b = (v & 0xF) << 4; g = ((v >> 4) & 0xF) << 4; r = ((v >> 8) & 0xF) << 4; a = ((v >> 12) & 0xF) << 4;
                                }
                                else
                                {
                                    b = (v & 0x1F) << 3; g = ((v >> 5) & 0x1F) << 3; r = ((v >> 10) & 0x1F) << 3;
                                    a = source.Format == Pfim.ImageFormat.R5g5b5a1 && (v & 0x8000) == 0 ? 0 : 0xFF;
                                }
                                image.Bgra[dst] = (byte)b; image.Bgra[dst + 1] = (byte)g; image.Bgra[dst + 2] = (byte)r; image.Bgra[dst + 3] = (byte)a;
                            }
                            break;
                    }
                }
            }
            return image;
        }
    }
}

namespace DevIL.Unmanaged
{
    public struct ImageInfo
    {
        public int Width;
        public int Height;
        public ImageOrigin Origin;
    }

    public static class IL
    {
        public static ImageInfo GetImageInfo()
        {
            ImageInfo info = new ImageInfo();
            Image image = Image.Current;
            if (image != null)
            {
                info.Width = image.Width;
                info.Height = image.Height;
                info.Origin = image.Origin;
            }
            return info;
        }

        /// <summary>Copies a width x height block (BGRA bytes, rows packed) of the bound image to data.</summary>
        public static void CopyPixels(int xOffset, int yOffset, int zOffset, int width, int height, int depth,
            DataFormat format, DataType dataType, IntPtr data)
        {
            Image image = Image.Current;
            if (image == null)
                return;
            // format, dataType, zOffset and depth are ignored in this stub: bytes are always
            // copied as the stored BGRA, whereas DevIL converts to the requested format and type.
            int nRow = Math.Min(width, image.Width - xOffset) * 4;
            for (int y = 0; y < height && y + yOffset < image.Height && nRow > 0; y++)
                Marshal.Copy(image.Bgra, ((y + yOffset) * image.Width + xOffset) * 4, data + y * width * 4, nRow);
        }
    }

    public static class ILU
    {
        /// <summary>Turns the bound image upside down.</summary>
        public static void FlipImage()
        {
            Image image = Image.Current;
            if (image == null)
                return;
            int nRow = image.Width * 4;
            byte[] flipped = new byte[image.Bgra.Length];
            for (int y = 0; y < image.Height; y++)
                Array.Copy(image.Bgra, y * nRow, flipped, (image.Height - 1 - y) * nRow, nRow);
            image.Bgra = flipped;
            image.Origin = image.Origin == ImageOrigin.UpperLeft ? ImageOrigin.LowerLeft : ImageOrigin.UpperLeft;
        }
    }
}
