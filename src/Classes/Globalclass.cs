using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AxMRDLLC202.Classes
{
    public static class Globalclass
    {
        /// <summary>
        /// The control's constant key for the RKQ/RKA handshake.
        /// </summary>
        public const string enKey = "MRDLLC202-7712F1B7";

        /// <summary>
        /// The chart background that every MCHART in the process shares, white until C031 sets a
        /// colour.
        /// </summary>
        public static Color BColor = Color.White;

        /// <summary>
        /// Appends one line, date and time then the text, to the file.
        /// </summary>
        public static void WriteLog(string text, string fileName)
        {
            File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }

        public static byte[] ToByte(string data)
        {
            return Encoding.ASCII.GetBytes(data);
        }

        /// <summary>
        /// Returns the text up to the first zero byte and zeroes the buffer for the next receive.
        /// </summary>
        public static string ToData(byte[] buffer)
        {
            int length = Array.IndexOf(buffer, (byte)0);
            if (length < 0) length = buffer.Length;
            string data = Encoding.ASCII.GetString(buffer, 0, length);
            Array.Clear(buffer, 0, buffer.Length);
            return data;
        }

        public static string rkEncrypt(string text, string key)
        {
            using (SymmetricAlgorithm aes = CreateCipher(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Throws on text that is not cipher text made with the same key.
        /// </summary>
        public static string rkDecrypt(string text, string key)
        {
            using (SymmetricAlgorithm aes = CreateCipher(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static SymmetricAlgorithm CreateCipher(string key)
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            Aes aes = Aes.Create();
            aes.Key = hash;
            byte[] iv = new byte[16];
            Array.Copy(hash, iv, iv.Length);
            aes.IV = iv;
            return aes;
        }
    }
}
