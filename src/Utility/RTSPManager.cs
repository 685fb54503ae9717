/*
 * Computes and checks MD5 digest-authentication responses as lowercase hex strings.
 */
namespace CGIServer.Utility
{
    using System;
    using System.Linq;
    using System.Text;

    using System.Security.Cryptography;

    public class RTSPManager
    {
        // RFC 2617 - HTTP Authentication
        public static string CreateDigestAuthEncodedText(string name, string password, string realm, string nonce, string command, string uri)
        {
            if (name == null || password == null || realm == null || nonce == null || uri == null) { return null; }
            string H_A1 = string.Format("{0}:{1}:{2}", name, realm, password);
            string H_A2 = string.Format("{0}:{1}", command, uri);
            return EncodeMD5(EncodeMD5(H_A1) + ":" + nonce + ":" + EncodeMD5(H_A2));
        }

        /// <summary>
        /// Like CreateDigestAuthEncodedText, but nc, cnonce and qop are placed between the nonce
        /// and the second hash, each separated by a colon.
        /// </summary>
        public static string CreateDigestAuthEncodedText2(string name, string password, string realm, string nonce, string command, string uri, 
            string nc, string cnonce,string qop)
        {
            if (name == null || password == null || realm == null || nonce == null || uri == null) { return null; }
            string H_A1 = string.Format("{0}:{1}:{2}", name, realm, password);
            string H_A2 = string.Format("{0}:{1}", command, uri);
            return EncodeMD5(EncodeMD5(H_A1) + ":" + nonce + ":" + nc + ":" + cnonce + ":" + qop + ":" + EncodeMD5(H_A2));
        }

        /// <summary>
        /// Recomputes the response without nc, cnonce or qop and compares ordinally, so case
        /// matters. It returns false for any null input except command.
        /// </summary>
        public static bool VerifyDigestAuthEncodedText(string encodedText, string name, string password, string realm, string nonce, string command, string uri)
        {
            if (encodedText == null || name == null || password == null || realm == null || nonce == null || uri == null) { return false; }

            string H_A1 = string.Format("{0}:{1}:{2}", name, realm, password);
            string H_A2 = string.Format("{0}:{1}", command, uri);
            string expectedText = EncodeMD5(EncodeMD5(H_A1) + ":" + nonce + ":" + EncodeMD5(H_A2));

            if(encodedText.Equals(expectedText)) return true;
            else return false;
        }

        public static string EncodeMD5(string str)
        {
            StringBuilder sb = new StringBuilder();
            // The string is turned into bytes as ASCII, so any non-ASCII character becomes '?'
            // before hashing.
            byte[] byte_data = System.Text.Encoding.ASCII.GetBytes(str);
            byte[] result =  new MD5CryptoServiceProvider().ComputeHash(byte_data);

            // Each of the 16 hash bytes becomes two uppercase hex digits, which are then
            // lowercased, giving 32 characters such as "0a1b...".
            for (int i = 0; i < result.Length; i++) sb.Append(result[i].ToString("X2"));
    
            return sb.ToString().ToLower();
        }
    }
}
