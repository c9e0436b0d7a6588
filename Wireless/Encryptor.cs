/*
 * Obscures a string by XORing each character code with a character of the fixed CodeKey and
 * writing the result as upper-case hex, and Decrypt parses the hex pairs and XORs them with the
 * same key characters. Both pick key position i % CodeKey.Length for the 1-based index i, which
 * keeps the two directions in step.
 */
using System;
using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// Summary description for Encryptor.
	/// </summary>
	public class Encryptor
	{
		private static string CodeKey="CODE_KEY_PLACEHOLDER";
		
		public static string Encrypt(string DataIn)
		{
			int i;
			string EncryptedString="";
			int TmpInt;
			string TmpString="";
			int intData;
			int intKey;
			string TempStr="";
			
			for(i=1;i<=DataIn.Length;i++)
			{
				TempStr=DataIn.Substring(i-1,1);
				intData=Convert.ToInt32(TempStr.ToCharArray()[0]);
				// With i starting at 1, the first character uses key position 1, and position 0
				// comes only when i is a multiple of the key length.
				int nPos = i % CodeKey.Length;
				TempStr=CodeKey.Substring(nPos,1);
				intKey=Convert.ToInt32(TempStr.ToCharArray()[0]);
				TmpInt=intData^intKey;
				TmpString=Convert.ToString(TmpInt,16).ToUpper();
				// Pads one-digit results, so an XOR result of 10 becomes "0A" rather than "A",
				// keeping the two-character pairs that Decrypt reads aligned.
				if(TmpString.Length==1)
				{
					TmpString="0"+TmpString;
				}
				EncryptedString=EncryptedString+TmpString;
			}
			return EncryptedString;
		}

		public static string Decrypt(string DataIn)
		{
			int i;
			string DecryptedString="";
			// On any exception the text decoded so far is returned.
			try
			{
				for(i=1;i<=DataIn.Length/2;i++)
				{
					int intData=hexStringValue(DataIn.Substring(2*i-2,2));
					int intKey;
					int nPos = i % CodeKey.Length;
					intKey=CodeKey.Substring(nPos,1).ToCharArray()[0];
					DecryptedString+=(char)(intData^intKey);
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception "+e.ToString());
			}
			return DecryptedString;
		}

		private static int hexStringValue(string hexString)
		{
			return hexValue(hexString.ToCharArray()[0])*16+hexValue(hexString.ToCharArray()[1]);
		}
		private static int hexValue(char p)
		{
			switch(p)
			{
				case '0' :
					return 0;
				case '1' :
					return 1;
				case '2' :
					return 2;
				case '3' :
					return 3;
				case '4' :
					return 4;
				case '5' :
					return 5;
				case '6' :
					return 6;
				case '7' :
					return 7;
				case '8' :
					return 8;
				case '9' :
					return 9;
				case 'A' :
				case 'a' :
					return 10;
				case 'B' :
				case 'b' :
					return 11;
				case 'C':
				case 'c':
					return 12;
				case 'D':
				case 'd':
					return 13;
				case 'E':
				case 'e':
					return 14;
				case 'F':
				case 'f':
					return 15;
				default:
					//error
					break;
			}
			return -1;
		}



	}
}
