/*
 * Provides three GDI+ image helpers: a centred thumbnail builder, a capture of the primary screen,
 * and an in-place grayscale conversion. The thumbnail is built by the Image overload, and the
 * file-path overload only loads the file and hands it over. GetThumbnail(Image) and ToGray both
 * dispose the image they are given, so a caller must not use that image afterwards. Every method
 * rethrows any exception to its caller.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace RFIDReaderTool.Helper
{
    public class ImageProcess
    {
        /// <summary>
        /// 将Image源转化成指定宽度的缩略图
        /// </summary>
        /// <param name="source">要转化的Image</param>
        /// <param name="destWidth">缩略图的宽度</param>
        /// <param name="destHeight">缩略图的高度</param>
        /// <returns>转化后的缩略图</returns>
        public static Bitmap GetThumbnail(System.Drawing.Image source, int destWidth, int destHeight)
        {
            System.Drawing.Bitmap bSource = null; //原始图片
            Bitmap bDest = null; //缩略图
            try
            {
                var imageFormat = source.RawFormat;
                //缩放后的宽度和高度
                int width = 0, height = 0;
                int sourceWidth = (int)source.Width; //原始图片宽度
                int sourceHeight = (int)source.Height; //原始图片高度
                if (sourceHeight > destHeight || sourceWidth > destWidth)
                {
                    // Compares aspect ratios by cross-multiplying, with no division. For an
                    // 800x600 source into 200x200, 160000 > 120000, so width is 200 and height is
                    // 200*600/800 = 150.
                    if ((sourceWidth * destHeight) > (sourceHeight * destWidth))
                    {
                        width = destWidth;
                        height = (destWidth * sourceHeight) / sourceWidth;
                    }
                    else
                    {
                        height = destHeight;
                        width = (sourceWidth * destHeight) / sourceHeight;
                    }
                }
                else
                {
                    // A source that already fits is drawn at its own size and is never enlarged.
                    // For example, 100x50 inside 200x200 is drawn at (50,75).
                    width = sourceWidth;
                    height = sourceHeight;
                }
                // The canvas is always the full requested size, so any area the scaled image does
                // not cover stays the WhiteSmoke fill.
                bDest = new Bitmap(destWidth, destHeight);
                using (Graphics g = Graphics.FromImage(bDest))
                {
                    g.Clear(Color.WhiteSmoke);
                    g.CompositingQuality = CompositingQuality.HighQuality; //高质量
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    //绘制缩略图
                    Rectangle drawRect = new Rectangle((destWidth - width) / 2, (destHeight - height) / 2, width, height);
                    g.DrawImage(source, drawRect, 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
                    // The caller's image is disposed here, after it has been drawn.
                    source.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bDest;
        }

        /// <summary>
        /// 生成指定大小的缩略图
        /// </summary>
        /// <param name="filePath">图片路径</param>
        /// <param name="destWidth">缩略图宽度</param>
        /// <param name="destHeight">缩略图高度</param>
        public static Bitmap GetThumbnail(string filePath, int destWidth, int destHeight)
        {
            System.Drawing.Bitmap destBit = null;
            try
            {
                // Loads the file, and Image.FromFile throws if the file is missing or is not a
                // valid image.
                using (System.Drawing.Image source = System.Drawing.Image.FromFile(filePath))
                {
                    destBit = ImageProcess.GetThumbnail(source, destWidth, destHeight);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return destBit;
        }

        /// <summary>
        /// 抓取屏幕图像
        /// </summary>
        public static Bitmap GetScreenPic()
        {
            Bitmap bmp = null;
            try
            {
                //获取屏幕工作区高度和宽度。
                System.Drawing.Size size = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;
                if (bmp == null)
                    bmp = new Bitmap(size.Width, size.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.CopyFromScreen(Point.Empty, Point.Empty, size);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return bmp;
        }

        /// <summary>
        /// 将图像变成灰度图
        /// </summary>
        /// <param name="image">图像对象</param>
        public unsafe static Bitmap ToGray(Image image)
        {
            // Copies the pixels into a new Bitmap before the input is disposed, so the caller gets
            // a separate bitmap back.
            Bitmap bMap = new Bitmap(image);
            try
            {
                image.Dispose();
                image = null;
                int width = bMap.Width;
                int height = bMap.Height;
                Rectangle rect = new Rectangle(0, 0, width, height);
                // Locks the bitmap as 24bpp RGB, so each pixel is three bytes and the loop below
                // can step by 3.
                System.Drawing.Imaging.BitmapData bmpData = bMap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                byte temp = 0;
                byte* point = (byte*)bmpData.Scan0.ToPointer();
                // Rows are padded to the stride, which is a multiple of 4 bytes. A 5-pixel row
                // uses 15 bytes in a 16-byte stride, so the offset is 1 and the pointer skips that
                // padding at the end of each row.
                int offset = bmpData.Stride - width * 3;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Plain average of the three channel bytes: bytes 30, 60 and 90 become 60,
                        // which is written to all three.
                        temp = (byte)(((*point) + (*(point + 1)) + (*(point + 2))) / 3);
                        *(point + 2) = *(point + 1) = *point = temp;
                        point = point + 3;
                    }
                    point = point + offset;
                }
                // Unlocking writes the changed pixels back into the bitmap before it is returned.
                bMap.UnlockBits(bmpData);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return bMap;
        }
    }
}
