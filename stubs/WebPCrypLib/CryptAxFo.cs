// Stands in for the web encryption component WebPCrypLib (CryptAxFo), which can't be had: its
// cipher is not known here, so it encrypts and decrypts nothing and says so.
using System;

namespace WebPCrypLib
{
    public interface CryptAxFo
    {
        object MxEncrypt(string sText);
        object MxDecrypt(string sText);
    }

    public class CryptAxFoClass : CryptAxFo
    {
        public object MxEncrypt(string sText)
        {
            throw new NotSupportedException("The encryption component is not available.");
        }

        public object MxDecrypt(string sText)
        {
            throw new NotSupportedException("The encryption component is not available.");
        }
    }
}
