/*
 * Tests that NenChatLuongAnh writes a resized JPEG read back at the requested size, and that an
 * image survives conversion to bytes and back.
 */
using System.Drawing;
using System.IO;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class ThuVienXuLyAnhTests
    {
        [Fact]
        public void NenAnh_DoiKichThuoc()
        {
            // A random temp name avoids clashes, and the JPEG path reuses that name.
            string png = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            string jpg = Path.ChangeExtension(png, ".jpg");
            using (Bitmap bm = new Bitmap(64, 48))
            {
                using (Graphics g = Graphics.FromImage(bm))
                    g.FillEllipse(Brushes.Red, 4, 4, 40, 30);
                bm.Save(png);
            }
            try
            {
                // The 64x48 source must come out at exactly 20x15.
                ThuVienXuLyAnh.NenChatLuongAnh(png, jpg, 50, 20, 15);
                Assert.Equal(new Size(20, 15), ThuVienXuLyAnh.KichThuocLuongAnh(jpg));
            }
            finally
            {
                // The finally block deletes both files even when an assertion fails.
                File.Delete(png);
                File.Delete(jpg);
            }
        }

        [Fact]
        public void Anh_QuaMangByte()
        {
            ThuVienXuLyAnh tv = new ThuVienXuLyAnh();
            // A blank 30x10 bitmap must keep its size through imageToByteArray and
            // byteArrayToImage.
            using (Bitmap bm = new Bitmap(30, 10))
                Assert.Equal(new Size(30, 10), tv.byteArrayToImage(tv.imageToByteArray(bm)).Size);
        }
    }
}
