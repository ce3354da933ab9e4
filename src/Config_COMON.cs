using System.Windows.Forms;

namespace RenviRex
{
    public class Config_COMON
    {
        /// <summary>
        /// Thư mục của phần mềm, các tập tin cấu hình nằm trong \config
        /// </summary>
        public static string DuongDan = Application.StartupPath;
    }
}
