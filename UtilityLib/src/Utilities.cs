using System;
using System.Globalization;

namespace UtilityLib
{
    /// <summary>
    /// Small text helpers shared by the libraries and the program: time stamps for logs, sub string
    /// search and the hex and byte conversions used by the Intel hex reader and the serial frames.
    /// </summary>
    public static class Utilities
    {
        public static string GetTimeStamp()
        {
            return GetTimeStamp(true, true, true);
        }

        public static string GetTimeStamp(bool bShowDate, bool bShowTime)
        {
            return GetTimeStamp(bShowDate, bShowTime, true);
        }

        /// <summary>
        /// The stamp holds no commas, so that it can stand in a comma separated log line.
        /// </summary>
        public static string GetTimeStamp(bool bShowDate, bool bShowTime, bool bShowMilliseconds)
        {
            DateTime pNow = DateTime.Now;
            string sFormat = "";

            if (bShowDate)
                sFormat = "yyyy-MM-dd";
            if (bShowTime)
                sFormat += (sFormat.Length > 0 ? " " : "") + (bShowMilliseconds ? "HH:mm:ss.fff" : "HH:mm:ss");
            return pNow.ToString(sFormat, CultureInfo.InvariantCulture);
        }

        public static bool IsInString(string sText, string sFind)
        {
            return sText != null && sFind != null && sText.IndexOf(sFind, StringComparison.Ordinal) >= 0;
        }

        /// <summary>Two hex characters to one byte ("1F" is 31).</summary>
        public static byte StringToByte(string sHex)
        {
            return byte.Parse(sHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>Hex text to a number ("0100" is 256).</summary>
        public static int StringToInt(string sHex)
        {
            return int.Parse(sHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>One byte per character of the text.</summary>
        public static byte[] StringToByteArray(string sText)
        {
            byte[] pBytes = new byte[sText.Length];
            for (int i = 0; i < sText.Length; i++)
                pBytes[i] = (byte)sText[i];
            return pBytes;
        }
    }
}
