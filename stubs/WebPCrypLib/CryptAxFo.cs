// Stands in for the web encryption component WebPCrypLib (CryptAxFo), which can't be had. Its own small cipher, not
// the component's: each UTF-8 byte of the text is XORed with a byte of a fixed key and with the previous encrypted
// byte, and the result is written as hexadecimal digits (safe in a URL). MxDecrypt undoes MxEncrypt, and gives null
// for a text that is not of this form.
using System;
using System.Text;

namespace WebPCrypLib
{
    public interface CryptAxFo
    {
        object MxEncrypt(string sText);
        object MxDecrypt(string sText);
    }

    public class CryptAxFoClass : CryptAxFo
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("WebPCrypLib stand-in");

        public object MxEncrypt(string sText)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(sText ?? "");
            StringBuilder hex = new StringBuilder();
            byte previous = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                previous = (byte)(bytes[i] ^ Key[i % Key.Length] ^ previous);
                hex.Append(previous.ToString("X2"));
            }
            return hex.ToString();
        }

        public object MxDecrypt(string sText)
        {
            if (sText == null || sText.Length % 2 != 0)
                return null;
            byte[] bytes = new byte[sText.Length / 2];
            byte previous = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                byte encrypted;
                if (!byte.TryParse(sText.Substring(2 * i, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out encrypted))
                    return null;
                bytes[i] = (byte)(encrypted ^ Key[i % Key.Length] ^ previous);
                previous = encrypted;
            }
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
