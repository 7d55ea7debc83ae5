/*
 * Static helpers: an MD5 digest written as lowercase hex, with a string overload that hashes the
 * string's bytes in the default encoding, and a check that the Excel.Application class is
 * registered.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace DatingsiteRichClient.API
{
    public class Utils
    {
		private static string EXCEL_APPLICATION = "Excel.Application";
		
        public static string GetMd5Hash(string aData)
        {
            return GetMd5Hash(System.Text.Encoding.Default.GetBytes(aData));
        }

        public static string GetMd5Hash(byte[] aData)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();

            byte[] hash =  md5Hash.ComputeHash(aData);

            string hashString = "";
            // Each byte becomes two lowercase hex digits, so the 16-byte MD5 digest always yields
            // 32 characters.
            foreach (byte b in hash)
                hashString+= String.Format("{0:x2}", b);

            return hashString;
        }

		public static bool IsExcelInstalled()
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(
				EXCEL_APPLICATION))
			{
				return key != null;
			}
		}    
	}
}
