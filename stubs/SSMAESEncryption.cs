// Stand-in for the encryption library that can't be had here: real AES-128-CBC (PKCS7 padding)
// with a key and IV fixed in this file. README.md shows how to make such text with openssl.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SSMAESEncryption
{
    public static class Cryptographer
    {
        const string KeyHex = "000102030405060708090a0b0c0d0e0f";
        const string IVHex = "0f0e0d0c0b0a09080706050403020100";

        /// <summary>
        /// The UTF-8 text behind base64 AES cipher text; throws when the text isn't such.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(FromHex(KeyHex), FromHex(IVHex)))
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                byte[] plain = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }

        static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
