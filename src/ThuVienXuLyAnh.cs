/*
 * Re-encodes images as JPEG at a given quality, optionally resized, and reports an image file's
 * size. It also converts images to and from byte arrays. The path overload loads the file into
 * memory and passes the bitmap to the Bitmap overload, which finds the JPEG encoder and saves.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;

namespace RenviRex
{
    public class ThuVienXuLyAnh
    {
        public static void NenChatLuongAnh(string duongDanAnh, string duongDanLuu, int chatLuong)
        {
            // Width and height 0 keep the original size.
            NenChatLuongAnh(duongDanAnh, duongDanLuu, chatLuong, 0, 0);
        }
        public static void NenChatLuongAnh(string duongDanAnh, string duongDanLuu, int chatLuong,int w,int h)
        {
            try
            {
                // Read through memory so the file is not held open and can be saved over.
                using (Bitmap bm = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(duongDanAnh))))
                    NenChatLuongAnh(bm, duongDanLuu, chatLuong, w, h);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void NenChatLuongAnh(Bitmap bm, string duongDanLuu, int chatLuong, int w, int h)
        {
            Bitmap anhVao = bm;
            try
            {
                // Resizing needs both sizes positive. It stretches to w×h exactly, without keeping
                // proportions.
                if (w > 0 & h > 0)
                    bm = new Bitmap(bm, w, h);
                ImageCodecInfo[] CodecInfo = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo ici = null;
                // The last encoder with MIME type image/jpeg is chosen. If there is none, ici
                // stays null.
                foreach (ImageCodecInfo codec in CodecInfo)
                {
                    if (codec.MimeType == "image/jpeg")
                        ici = codec;
                }
                EncoderParameters ep = new EncoderParameters();
                // The quality goes to the encoder as a long, on the JPEG scale of 0–100.
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)chatLuong);
                bm.Save(duongDanLuu, ici, ep);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the resized copy made here is released; the caller's bitmap stays open.
                if (bm != anhVao)
                    bm.Dispose();
            }
        }
        public static Size KichThuocLuongAnh(string duongDanAnh)
        {
            try
            {
                // The file stays open only while the bitmap exists inside this using.
                using (Bitmap bm = new Bitmap(duongDanAnh))
                    return bm.Size;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike the static methods above, these two need an instance.
        /// </summary>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Every image is saved as GIF, whatever its original format.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }

        public System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn);
            // Image.FromStream needs its stream for the image's lifetime, so ms is left open here.
            System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);
            return returnImage;
        }
    }
}
