using System;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace RenviRex
{
    /// <summary>
    /// MD5 hashing and TripleDES encryption of strings.
    /// </summary>
    public class MaHoa
    {
        /// <summary>
        /// Mã hóa mật khẩu, trả về dạng chuỗi
        /// </summary>
        /// <param name="str">String cần mã hóa</param>
        /// <returns></returns>
        public static string MD5(string str)
        {
            // Returns the MD5 hash as 32 upper-case hex characters. FormsAuthentication needs
            // System.Web, which exists only on .NET Framework.
            string hashString = FormsAuthentication.HashPasswordForStoringInConfigFile(
                str, "MD5");
            return hashString;
        }
        /// <summary>
        /// Mật khẩu bằng thuật toán TripleDES.
        /// </summary>
        /// <param name="Message">Chuỗi cần mã</param>
        /// <param name="Passphrase">Mật khẩu mà hóa</param>
        /// <returns>Trả về chuỗi mã hóa</returns>
       public static string EncryptString(string Message, string Passphrase)
       {
          byte[] Results;
          System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();
          MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
          // An MD5 key is 16 bytes, so TripleDES runs in its two-key form.
          byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes ( Passphrase));


          TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
          TDESAlgorithm.Key = TDESKey;
          // ECB uses no IV, so the same message and passphrase always give the same output.
          // DecryptString relies on the same mode, padding and key derivation.
          TDESAlgorithm.Mode = CipherMode.ECB;
          TDESAlgorithm.Padding = PaddingMode.PKCS7;

          byte[] DataToEncrypt = UTF8.GetBytes(Message);
          try
          {
             ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
             Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0,
                   DataToEncrypt.Length);
          }
          finally
          {
             // Clear the TripleDes and Hashprovider services of any sensitive information
             TDESAlgorithm.Clear();
             HashProvider.Clear();
          }
          // The ciphertext is Base64 text, which is the form DecryptString expects.
          return Convert.ToBase64String(Results);
       }
       /// <summary>
       /// Giải mã chuỗi mã hòa bầng thuật toán Triple DES
       /// </summary>
       /// <param name="Message">Chuỗi cần giải mã</param>
       /// <param name="Passphrase">Mật khẩu giải mã</param>
       /// <returns>Trả về chuỗi đã giải mã</returns>
       public static string DecryptString(string Message, string Passphrase)
       {
          // Bad Base64, a wrong passphrase that breaks the padding, and null input all return an
          // empty string. A wrong passphrase whose padding happens to check out returns garbled
          // text.
          try
          {
             System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();
             MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
             byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes (Passphrase));


             TripleDESCryptoServiceProvider TDESAlgorithm = new
                   TripleDESCryptoServiceProvider();
             TDESAlgorithm.Key = TDESKey;
             TDESAlgorithm.Mode = CipherMode.ECB;
             TDESAlgorithm.Padding = PaddingMode.PKCS7;

             byte[] DataToDecrypt = Convert.FromBase64String(Message);
             byte[] Results;
             try
             {
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0,
                      DataToDecrypt.Length);
             }
             finally
             {
                TDESAlgorithm.Clear();
                HashProvider.Clear();
             }
             return UTF8.GetString(Results);
          }
          catch
          {
             return string.Empty;
          }
       }
        
    }
}
