using System.IO;

namespace SOLNONEX
{
    public class XyLyFile
    {
        //tạo tập tin rỗng nếu chưa có, tập tin đã có thì giữ nguyên
        public static void taoFileNeuChuaCo(string duongDan)
        {
            if (!File.Exists(duongDan))
            {
                TextWriter tw = new StreamWriter(duongDan);
                tw.Close();
            }
        }
    }
}
