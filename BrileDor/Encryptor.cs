/*
 * Obscures a string by XOR-ing each character's code with a character of the fixed CodeKey and
 * writing every result as uppercase hex, and Decrypt reverses this. Encrypt and Decrypt must step
 * through the key the same way, starting at key index 1 for the first character, so that text from
 * one round-trips through the other. Decrypt reads the hex in two-digit pairs through
 * hexStringValue, which builds each value from two hexValue digit lookups.
 */
using System;

namespace BrileDor
{
    public class Encryptor
    {
        /// <summary>
        /// Shared by Encrypt and Decrypt, so changing it makes previously produced hex decode to
        /// different text.
        /// </summary>
        static string CodeKey = "CODE_KEY_PLACEHOLDER";

        ///<summary><code>
        ///             加密字符串
        ///             加密原理：
        ///                     将字符串转为码值形式存储，用CodeKey（密钥）来异或
        ///             返回结果： 以16进制文本形式返回加密后的字符串。
        ///             </code>
        ///</summary>
        public static string Encrypt(string DataIn)
        {
            int i;
            string strOut = "";
            int CodeData;
            string HexData = "";
            int DataChar, index;
            string NowChar = "";

            // i is 1-based, so with a four-character key the characters at i = 1, 2, 3, 4 use key
            // indexes 1, 2, 3, 0, and Decrypt repeats this mapping pair by pair.
            for (i = 1; i <= DataIn.Length; i++)
            {
                NowChar = DataIn.Substring(i - 1, 1);
                DataChar = Convert.ToInt32(NowChar.ToCharArray()[0]);
                index = i % (CodeKey.Length);
                NowChar = CodeKey.Substring(index, 1);
                int codekeychar = Convert.ToInt32(NowChar.ToCharArray()[0]);
                CodeData = (DataChar ^ codekeychar);
                HexData = Convert.ToString(CodeData, 16).ToUpper();
                // Pads single-digit results, e.g. 0x02 becomes "02", so each character yields at
                // least two digits for Decrypt's two-digit reads.
                if (HexData.Length == 1)
                {
                    HexData = "0" + HexData;
                }
                strOut = strOut + HexData;
            }

            return strOut;
        }

        ///<summary><code>
        ///             解密字符串
        ///             解密原理：
        ///                     将传入的文本（16进制）形式的字符串，解密成初始的文本。
        ///             返回结果： 解密后的字符串。
        ///             </code>
        ///</summary>
        public static string Decrypt(string DataIn)
        {
            int i;
            string strOut = "";

            // Any exception, including one from a null DataIn, is written to the console, and the
            // text decoded so far is returned instead.
            try
            {

                // An odd-length input drops its last hex digit because the count is Length / 2.
                for (i = 1; i <= (DataIn.Length / 2); i++)
                {
                    int NowChar = BrileDor.Encryptor.hexStringValue(DataIn.Substring(2 * i - 2, 2));
                    int index = (i % CodeKey.Length);
                    int codekeychar = Convert.ToInt32(CodeKey.Substring(index, 1).ToCharArray()[0]);
                    strOut = strOut + (char)(NowChar ^ codekeychar);
                }
            }
            catch (Exception excp)
            {
                Console.WriteLine("Exception " + excp.ToString());
            }
            return strOut;
        }

        ///<summary><code>
        ///             解密字符串 的辅助方法
        ///             将字符串转化为十六进制数值
        ///             </code>
        ///</summary>
        private static int hexStringValue(string hexString)
        {
            // Combines the high and low digits, e.g. "4F" gives 4 * 16 + 15 = 79.
            return (hexValue(hexString.ToCharArray()[0]) * 16) + hexValue(hexString.ToCharArray()[1]);
        }

        ///<summary><code>
        ///             解密字符串 与 转义字符 的辅助方法
        ///             进行转义
        ///             </code>
        ///</summary>
        private static int hexValue(char p)
        {
            switch (p)
            {
                case '0':
                    return 0x0;
                case '1':
                    return 0x1;
                case '2':
                    return 0x2;
                case '3':
                    return 0x3;
                case '4':
                    return 0x4;
                case '5':
                    return 0x5;
                case '6':
                    return 0x6;
                case '7':
                    return 0x7;
                case '8':
                    return 0x8;
                case '9':
                    return 0x9;
                case 'A':
                case 'a':
                    return 0xa;
                case 'B':
                case 'b':
                    return 0xb;
                case 'C':
                case 'c':
                    return 0xc;
                case 'D':
                case 'd':
                    return 0xd;
                case 'E':
                case 'e':
                    return 0xe;
                case 'F':
                case 'f':
                    return 0xf;
            }
            // Any character that is not a hex digit yields -1.
            return -1;
        }
    }
}
