/*
 * Shows the program's message boxes and builds a few message strings, all with the same caption
 * SMG_ThongBao. Most methods pass their text through CKDau, which reshapes it according to the
 * shared static CheDoThongBao, so one change to that field alters every such message at once.
 * Methods returning DialogResult let the caller test which button was pressed (OK/Cancel or
 * Yes/No). The _Stand variants and the three string builders at the end bypass CKDau and keep text
 * as given.
 */
using System;
using System.Windows.Forms;

namespace RenviRex
{
    public class ThongBao
    {
        //Nhóm xử lý thông báo
        public const string SMG_KeoDeNhom = "Kéo các tiêu đề lại đây để xem dữ liệu theo nhóm";
        public const string SMG_ThongBao = "Thông báo";

        /// <summary>
        /// Display mode read by CKDau on every call: 0 leaves text as is, 1 upper-cases it, 2
        /// passes it through TiengViet.BoDau, and 3 applies BoDau and then upper-cases. Any other
        /// value behaves like 0.
        /// </summary>
        public static int CheDoThongBao = 0;
        public static string CKDau(String str)
        {
            // Example: with mode 1, "Đã lưu thành công" becomes "ĐÃ LƯU THÀNH CÔNG"; ToUpper uses
            // the current culture.
            if (CheDoThongBao == 0)
                return str;
            else
            {
                if (CheDoThongBao == 1)
                    str = str.ToUpper();
                else if (CheDoThongBao == 2)
                    str = TiengViet.BoDau(str);
                else if (CheDoThongBao == 3)
                    str = TiengViet.BoDau(str).ToUpper();

                return str;
            }
        }

        /// <summary>
        /// The caller treats OK as leaving without saving and Cancel as staying.
        /// </summary>
        public static DialogResult msgXacNhanDuLieuCoSuThayDoi()
        {
            return MessageBox.Show(CKDau("Đã có sự thay đổi dữ liệu \n ->nếu thoát dữ liệu sẽ không được lưu."),
                SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult msgCoThayDoiDuLieu()
        {
            return MessageBox.Show(CKDau("- Nếu [OK] -> Dữ liệu không được lưu.\r- Nếu Cancel -> Không thoát."),
                SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// doiTuong is appended to the prompt, which passes through CKDau as a whole, so the name
        /// is transformed too.
        /// </summary>
        public static DialogResult msgXacNhanXoa(string doiTuong)
        {
            return MessageBox.Show(CKDau("Bạn có muốn chắc chắn xóa: " + doiTuong),
               SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult msgXacNhanHanhDong(string doiTuong)
        {
            return MessageBox.Show(CKDau(doiTuong), SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult msgBanCoMuon(string doiTuong)
        {
            return MessageBox.Show(CKDau("Quý khách có muốn " + doiTuong), SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Text goes straight to the box without CKDau, so CheDoThongBao has no effect here.
        /// </summary>
        public static DialogResult msgBanCoMuon_Stand(string thongbao)
        {
            return MessageBox.Show(thongbao,
                SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Same as msgBanCoMuon_Stand, but with Yes/No buttons, so callers compare with
        /// DialogResult.Yes rather than OK.
        /// </summary>
        public static DialogResult msgBanCoMuon_YN_Stand(string thongbao)
        {
            return MessageBox.Show(thongbao,
                SMG_ThongBao, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// msgCoThayDoiDuLieu_ThucHienHanhDongKhac
        /// </summary>
        public static DialogResult msgCoThayDoiDuLieu_ThucHienHanhDongKhac(string tableName, string hanhDong)
        {
            // hanhDong completes the question, for example "… bạn có muốn lưu" when the caller
            // passes "lưu".
            return MessageBox.Show(CKDau("Dữ liệu " + tableName + " đã có sự thay đổi bạn có muốn " + hanhDong),
                SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The three void helpers below offer only an OK button and return nothing, so they inform
        /// without asking.
        /// </summary>
        public static void msgLuuThanhCong(string tableName)
        {
            MessageBox.Show(CKDau("Đã lưu thành công: " + tableName),
                                SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void msgXoaThanhCong(string strKey)
        {
            MessageBox.Show(CKDau("Đã xóa thành công: " + strKey),
                             SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void msgDuLieuChuaThayDoi()
        {
            MessageBox.Show(CKDau("Dữ liệu chưa được thay đổi, nên không lưu."),
                               SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult msgThongBao(string msg)
        {
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult msgThongBao_XacNhan(string msg)
        {
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
        }

        public static DialogResult msgThongBaoLoi(string msg)
        {
            // MessageBoxIcon.Error and MessageBoxIcon.Hand share one value in Windows Forms, so
            // this box and msgThongBaoLoi_TXT show the same icon; the latter adds the "Lỗi: "
            // prefix.
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult msgThongBaoLoi_TXT(string msg)
        {
            return MessageBox.Show(CKDau("Lỗi: " + msg), SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult msgThongBao_HayNhapTruocKhiLuu(string msg)
        {
            return MessageBox.Show(CKDau("Hãy nhập " + msg + " trước khi lưu "), SMG_ThongBao,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult msgThongBao_KhongDuocRong(string msg)
        {
            return MessageBox.Show(CKDau(msg + " không được rỗng !"), SMG_ThongBao,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult msgThongBaoLoi_NguyenNhan(string doituong, string nguyennhan)
        {
            String s = CKDau("Xin kiểm tra lại thông tin [" + doituong + "]\n Nguyên nhân: " + nguyennhan + ".");
            return MessageBox.Show(s, SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// msgThongBaoKhoaChinhTonTaiBangKhac
        /// </summary>
        public static DialogResult msgThongBaoKhoaChinhTonTaiBangKhac(string key, string tablename, string hanhDong)
        {
            // The arguments fill the sentence in the order key, then table, then the action that
            // was refused.
            return MessageBox.Show(CKDau("Mã DVT: " + key + " đã có trong " + tablename + ", nên không thể " + hanhDong + " !"),
                                 SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //msgThongBaoXacNhan
        public static DialogResult msgThongBaoXacNhan(string msg)
        {
            // Offers only OK with a warning icon, so it behaves the same as msgCanhBao.
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //msgThongBaoThanhCong
        public static DialogResult msgThongBaoThanhCong(string msg)
        {
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //msgCanhBao
        public static DialogResult msgCanhBao(string msg)
        {
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //msgCanhBao_XacNhan
        public static DialogResult msgCanhBao_XacNhan(string msg)
        {
            return MessageBox.Show(CKDau(msg), SMG_ThongBao, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        //msgCanhBao_MaKhoaChinhThayDoi
        public static DialogResult msgCanhBao_MaKhoaChinhThayDoi(String tenTruongKhoaChinh, String giaTri_OLD, String giaTri_NEW, String tenBang)
        {
            // Shows the key field name with its old and new values, then names the list whose
            // related data must be checked by hand.
            String s = CKDau("CHÚ Ý: bạn đã đổi giá trị của [" + tenTruongKhoaChinh + "]: " + giaTri_OLD + " -> " + giaTri_NEW + "\n"
                                + " => Bạn phải kiểm tra và thay đổi lại dữ liệu có liên quan đến danh mục [" + tenBang + "]");
            return MessageBox.Show(s, SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult msgSaiQuyTacDatMa(String tenTruong, String giaTri)
        {
            // Only this explanatory block passes through CKDau.
            String chuoi = CKDau("Nhập chưa đúng với quy tắc đặt mã, có thể do một số nguyên nhân sau: " + "\n"
                + "1. Có các ký tự đặc biệt hay như [!@#$%...]" + "\n"
                + "2. Có chứa tiếng việt" + "\n"
                + "3. Có dấu cách" + "\n"
                + "* Quy tắc đặc mã đối tượng như sau:" + "\n"
                + "Cách 1: Tên đối tượng: Công ty TNHH Giải Pháp Số Minh Quang -> " + "minhquang" + "\n"
                + "Cách 2: Có quản lý theo địa danh, TênĐốiTượng_ĐịaĐiểm - Ví dụ: minhquang_dn, dn: là Đà Nẵng" + "\n"
                + "Việc đặc mã có ý nghĩa trong việc tìm kiếm nhanh dữ liệu.");

            // The prefix with the field name and value is added after CKDau, so it keeps its
            // original case and diacritics whatever CheDoThongBao is.
            String s = "Dữ liệu chưa được lưu, lý do:[" + tenTruong + "]=" + giaTri + "\n" + chuoi;

            return MessageBox.Show(s, SMG_ThongBao, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Builds text without showing a box and without CKDau; the caller decides where to display
        /// it.
        /// </summary>
        public static String ThongBaoTonTaiTrongDuLieu(String nameKey, String nameTable, String value)
        {
            return nameKey + ": " + value + " -> đã có trong dữ liệu [" + nameTable + "], nhấn Esc hay nhập lại giá trị khác.";
        }

        public static String ThongBaoBatBuotNhapDuLieu(String nameKey)
        {
            return nameKey + " bắc buộc phải nhập, nhấn Esc hay thực hiện nhập nhập lại.";
        }

        /// <summary>
        /// Builds a column name by prefix: "MaKH" gives "col_MaKH".
        /// </summary>
        public static String GetNameColumn(String name)
        {
            return "col_" + name;
        }
    }
}
