/*
 * Static helpers convert between text, numbers and raw byte buffers without keeping any state.
 * Text is parsed with the current culture after '.' and ',' are mapped to that culture's decimal
 * separator, and a decimal-places argument of -1 stands for MAX_NACHKOMMASTELLEN. The byte helpers
 * go through BitConverter, so multi-byte values use the machine's byte order. The byte-to-text
 * helpers map each byte to the character with the same code. Several parsers call StringToDouble
 * or StringToInt32, so those methods' parsing and rounding rules carry over to them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using valviRel.Localisation;

namespace valviRel.Utilities
{
    public static class Converter
    {
        /// <summary>
        /// Default number of decimal places, used whenever a caller passes -1 and when byte buffers
        /// become double or float text; Math.Round accepts at most 15, so a value above 15 would
        /// make those calls throw.
        /// </summary>
        public const int MAX_NACHKOMMASTELLEN = 6;
        /// <summary>
        /// Collects zero-terminated strings from bytes start_index to start_index + length - 1, and
        /// each zero byte closes one element. Two zeros in a row add an empty string, and
        /// characters after the last zero are not returned. Example: bytes 'A','B',0,'C' with
        /// length 4 give ["AB"]. An index past the array end throws IndexOutOfRangeException.
        /// </summary>
        public static List<string> ByteArrayToStringList(byte[] b_array, int length, int start_index)
        {
            List<String> L = new List<String>();
            String s_elm = "";
            for (int i = start_index; i < length + start_index; ++i)
            {
                if(b_array[i] == 0)
                {
                    L.Add(s_elm);
                    s_elm = "";
                }
                else
                {
                   s_elm += Convert.ToChar(b_array[i]).ToString();
                }
            }
            return L;
        }

        /// <summary>
        /// Returns the value of one hex digit in either case, so 'b' gives 11; any other character
        /// yields 0 instead of an error, and StringToDouble still shifts the total for it.
        /// </summary>
        static int Hex2Dez(char hex)
        {
            int res = 0;
            if (hex >= '0' && hex <= '9')
            {
                res = (hex - '0');
            }
            if (hex >= 'A' && hex <= 'F')
            {
                res = (hex - 'A') + 10;
            }
            if (hex >= 'a' && hex <= 'f')
            {
                res = (hex - 'a') + 10;
            }
            return res;
        }
        // Either separator is read as the current culture's decimal separator.
        private static string WithCurrentDecimalSeparator(string str)
        {
            // Any culture whose decimal separator is not '.' is treated as using ','; under such a
            // culture "2.5" becomes "2,5" before parsing.
            if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                return str.Replace(',', '.');
            }
            return str.Replace('.', ',');
        }

        public static double StringToDouble(String str, int nachkomma = -1)
        {
            double d_val = 0.0;

            // A "0x" or "0X" prefix selects hex. Each later character shifts the total by one hex
            // digit, so "0x1F" gives 31, and a non-hex character counts as 0, so "0x1G" gives 16.
            // A null string throws here, before the empty check below.
            if (str.ToUpper().StartsWith("0X"))
            {
                long ival = 0;
                for (int i = 2; i < str.Length; ++i)
                {
                    ival = ival * 16;
                    int dezval = Hex2Dez(str[i]);
                    ival += dezval;

                }
                d_val = ival;
            }
            else if (!string.IsNullOrEmpty(str))
            {
                // Invalid text leaves d_val at 0 because TryParse fails without throwing; an empty
                // string skips parsing and also yields 0.
                double.TryParse(WithCurrentDecimalSeparator(str), out d_val);
            }

            // Math.Round rounds exact midpoints to the even neighbour and throws for digits
            // outside 0 to 15; with the default of 6, "3.14159265" becomes 3.141593.
            nachkomma = (nachkomma != -1) ? nachkomma : MAX_NACHKOMMASTELLEN;
            d_val = Math.Round(d_val, nachkomma);
            return d_val;
        }
        public static Int32 StringToInt32(String str)
        {
            Int32 st;
            // Hex text goes to Convert.ToInt32 with base 16, which accepts the "0x" prefix but
            // throws FormatException on invalid digits, unlike the silent 0 of the decimal path
            // below.
            if (str.ToLower().StartsWith("0x"))
            {
                st = Convert.ToInt32(str, 16);
                return st;
            }

            double dval = 0.0;
            // Decimal text is parsed as a double and then cast, which truncates toward zero:
            // "-2,7" becomes -2, and unparsable text becomes 0.
            double.TryParse(WithCurrentDecimalSeparator(str), out dval);
            st = (Int32)dval;

            return st;
        }

    
       public static UInt32 StringToUInt32(String str)
        {
            // Going through StringToDouble means hex text is accepted and the value is rounded to
            // six decimals before the cast drops the fraction, so "12.9" gives 12.
            return (UInt32)StringToDouble(str);
        }


        public static decimal StringToDecimal(string str)
        {
            decimal dec;
            dec = default(decimal);
            try
            {
                // Null or empty text returns 0. Any conversion error is caught and written to the
                // trace, so invalid input also returns 0. Convert.ToDecimal parses with the
                // current culture.
                if (!String.IsNullOrEmpty(str))
                {
                    dec = Convert.ToDecimal(WithCurrentDecimalSeparator(str));

                }

			}
			catch (Exception)
			{
                
		
                Trace.WriteLine("StringToDecimal: Invalid Value! String : " + str);
            }

            return dec;
        }

        /// <summary>
        /// Uses the default general format and the current culture, without rounding to
        /// MAX_NACHKOMMASTELLEN.
        /// </summary>
        public static String DoubleToString(double dvalue)
        {
            return dvalue.ToString();
        }

        /// <summary>
        /// Formats with a fixed number of decimals through the "F" format, so 1.5 with 3 places
        /// gives "1.500" under a '.' culture; -1 selects MAX_NACHKOMMASTELLEN.
        /// </summary>
        public static String DoubleToString(double dvalue, int decimalPlaces)
        {
            if (decimalPlaces == -1)
                decimalPlaces = MAX_NACHKOMMASTELLEN;
            string Format = "F" + decimalPlaces;
            return string.Format("{0:" + Format + "}", dvalue);
        }
        public static byte[] DoubleToByteArray(double dvalue)
        {
            // Returns the eight IEEE 754 bytes of the value in the machine's byte order.
            byte[] b_arr = BitConverter.GetBytes(dvalue);
            return b_arr;
        }

        public static byte[] UInt8ToByteArray(UInt32 value)
        {
            // Keeps only the low byte of value and widens it to 16 bits, so the result has two
            // bytes: 0x1234 becomes 0x34 and yields {0x34, 0x00} on a little-endian machine.
            byte[] b_arr = BitConverter.GetBytes((UInt16)(byte)value);
            return b_arr;
        }

        public static byte[] UInt16ToByteArray(UInt32 value)
        {
            // Bits above 16 are dropped, so 0x12345 yields the two bytes of 0x2345.
            byte[] b_arr = BitConverter.GetBytes((UInt16)value);
            return b_arr;
        }

        public static byte[] UInt32ToByteArray(UInt32 value)
        {
            byte[] b_arr = BitConverter.GetBytes((UInt32)value);
            return b_arr;
        }

        public static byte[] Int32ToByteArray(Int32 value)
        {
            byte[] b_arr = BitConverter.GetBytes((Int32)value);
            return b_arr;
        }
        public static byte[] FloatToByteArray(float value)
        {
            byte[] b_arr = BitConverter.GetBytes((Single)value);
            return b_arr;
        }
        public static byte[] StringToByteArray(string s)
        {
            // Each character becomes one Latin-1 byte, and characters above U+00FF are replaced by
            // the encoding's '?' fallback; a null string throws.
            byte[] data = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(s);
            return data;
        }

        public static int ByteToInt16Bit(byte b_lsb, byte b_hsb = 0)
        {
            // Joins two bytes with the high byte weighted by 256, so (0x34, 0x12) gives 0x1234 =
            // 4660. The result ranges from 0 to 65535, and with the default high byte of 0 it is
            // just the low byte.
            int val = b_hsb * 0x00000100 + b_lsb;
            return val;
        }

        public static void UInt16ToByte(ushort value, out byte lsb, out byte hsb)
        {
            // Inverse of ByteToInt16Bit: 0x1234 gives lsb 0x34 and hsb 0x12.
            lsb = (byte)(value & 0x000000FF);
            hsb = (byte)((value / 0x00000100) & 0x00000000000000FF);
        }

        public static String ByteArrayToString(ref byte[] rx_bytes, int start_index, int data_count)
        {
            String returnstring = "";
            // Reads at most data_count bytes and stops early at the first zero byte. The i <
            // rx_bytes.Length test also ends the loop at the array end when data_count reaches
            // further, and a start_index past the end returns "".
            for (int i = start_index; i < (start_index + data_count) && i<rx_bytes.Length ; ++i)
            {
                if (rx_bytes[i] == 0)
                    break;
                returnstring += Convert.ToChar(rx_bytes[i]).ToString();
            }

            return returnstring;
        }


        public static string ByteArraytoInt32String(ref byte[] rx_bytes, int start_index)
        {
            // These readers decode a value at start_index with BitConverter in machine byte order
            // and return its text in the current culture. The array must hold the full width of
            // the value from start_index on, or BitConverter throws.
            string s_returnstring = BitConverter.ToInt32(rx_bytes, start_index).ToString();
            return s_returnstring;
        }

        public static string ByteArraytoUInt32String(ref byte[] rx_bytes, int start_index)
        {
            string s_returnstring = BitConverter.ToUInt32(rx_bytes, start_index).ToString();
            return s_returnstring;
        }

        public static string ByteArraytoInt16String(ref byte[] rx_bytes, int start_index)
        {
            string s_returnstring = BitConverter.ToInt16(rx_bytes, start_index).ToString();
            return s_returnstring;
        }

        public static string ByteArraytoUInt16String(ref byte[] rx_bytes, int start_index)
        {
            string s_returnstring = BitConverter.ToUInt16(rx_bytes, start_index).ToString();
            return s_returnstring;
        }

        public static string ByteArraytoUInt8String(ref byte[] rx_bytes, int start_index)
        {
            // Reads two bytes and keeps the low eight bits, which on a little-endian machine is
            // the byte at start_index; start_index must still leave room for a second byte.
            string s_returnstring = (BitConverter.ToUInt16(rx_bytes, start_index) & 0x00FF).ToString();
            return s_returnstring;
        }

        public static string ByteArraytoUInt16FlagsString(ref byte[] rx_bytes, int start_index)
        {
            String s_returnstring = "";
            UInt16 return_value = BitConverter.ToUInt16(rx_bytes, start_index);
            // Writes all 16 bits, highest first: bytes {0x05, 0x80} on a little-endian machine
            // give 0x8005 and "1000000000000101".
            for (int i = 15; i >= 0; --i)
            {
                char c = (((1 << i) & return_value) != 0) ? '1' : '0';
                s_returnstring += c.ToString();
            }



            return s_returnstring;
        }

        public static String ByteArraytoInt8String(ref byte[] rx_bytes, int start_index)
        {
            // Formats the single byte as an unsigned decimal from 0 to 255, so 0xFF gives "255",
            // not -1.
            return String.Format("{0:D}", rx_bytes[(int)start_index]);
        }

        public static string ByteArraytoDoubleString(ref byte[] rx_bytes, int start_index)
        {
            double dval = BitConverter.ToDouble(rx_bytes, start_index);
            // Rounding before formatting means the bytes of 1.23456789 print as 1.234568.
            dval = Math.Round(dval, MAX_NACHKOMMASTELLEN);
            string s_returnstring = dval.ToString();
            return s_returnstring;
        }

        public static string ByteArraytoSingleString(ref byte[] rx_bytes, int start_index)
        {
            // The float is widened to double first, which exposes float error: 0.1f becomes
            // 0.100000001490116, and rounding to six places brings it back to 0.1.
            double dval = BitConverter.ToSingle(rx_bytes, start_index);
            dval = Math.Round(dval, MAX_NACHKOMMASTELLEN);
            string s_returnstring = dval.ToString();
            return s_returnstring;
        }

        public static string ByteArraytoDoubleArrayString(ref byte[] rx_bytes, int start_index, int data_count)
        {
            string s_returnstring = "";
            // Each step reads two doubles, 16 bytes, so data_count is meant to be a multiple of
            // 16. Under a '.' culture the bytes of 1.5 and 2.25 give "1.5;2.25;", with a separator
            // after every value.
            for (int i = start_index; i < (start_index + data_count); i = i + 2 * sizeof(Double))
            {
                Double dval = BitConverter.ToDouble(rx_bytes, i);
                Double dval2 = BitConverter.ToDouble(rx_bytes, i + 8);
                dval = Math.Round(dval, MAX_NACHKOMMASTELLEN);
                dval2 = Math.Round(dval2, MAX_NACHKOMMASTELLEN);

                s_returnstring = s_returnstring + Convert.ToString(dval) + ";" + Convert.ToString(dval2) + ";";

            }

            return s_returnstring;
        }

        /// <summary>
        /// Returns the text before the first blank, so "12.5 mbar" gives "12.5". A string with no
        /// blank, or one that starts with a blank, comes back unchanged, and null returns null.
        /// </summary>
        public static String FirstWordOfString(String str)
        {
            String sel_test = str;

            if (str != null)
            {
                int pos_blank = str.IndexOf(' ');
                if (pos_blank > 0)
                {
                    if (str.Length > 0)
                    {
                        sel_test = str.Substring(0, pos_blank);
                    }
                }
            }
            return sel_test;
        }

        /// <summary>
        /// Keeps printable ASCII 0x20 to 0x7E and Latin-1 0xA0 to 0xFF and drops everything else:
        /// tabs, 0x7F to 0x9F and any character above U+00FF. So A, tab, B, € gives "AB".
        /// ChrSetPC2Device applies the same filter.
        /// </summary>
        public static String ChrSetDevice2PC(String device_string)
        {
            String returnstring = "";
            String str = device_string;
            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                if (c >= 0x20 && c <= 0x7E)
                {
                    returnstring += c.ToString();
                }

                if (c >= 0xA0 && c <= 0xFF)
                {
                    returnstring += c.ToString();
                }
            }

            return returnstring;
        }

        public static String ChrSetPC2Device(String pc_string)
        {
            String returnstring = "";
            String str = pc_string;
            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                if (c >= 0x20 && c <= 0x7E)
                {
                    returnstring += c.ToString();
                }

                if (c >= 0xA0 && c <= 0xFF)
                {
                    returnstring += c.ToString();
                }
            }

            return returnstring;
        }

        public static double PointsToPixels(double points)
        {
            // Converts points at 72 per inch to pixels at 96 per inch, so 12 points give 16
            // pixels.
            return (points * 96.0 / 72.0);
        }

        public static string DateToSQLDate(DateTime date)
        {
            // Produces eight digits with no separators, a four-digit year followed by a two-digit
            // month and day; the time part is ignored.
            return string.Format("{0:D4}{1:D2}{2:D2}", date.Year, date.Month, date.Day);
        }

        /// <summary>
        /// Each element goes through StringToInt32, so "1;;0x1F" split at ';' gives [1, 0, 31].
        /// Empty elements become 0, while invalid hex elements throw.
        /// </summary>
        public static List<int> StringToInt32List(string src, char separator)
        {
            List<int> dest_list = new List<int>();
            string[] str_arr = src.Split(separator);
            foreach (string elm in str_arr)
            {
           
                dest_list.Add(StringToInt32(elm));
            }

            return dest_list;
        }
        /// <summary>
        /// Every element of String.Split is kept as it is, empty ones included: "a;;b" gives three
        /// entries and "" gives one empty entry.
        /// </summary>
        public static List<string> StringToStringList(string src, char separator)
        {
            List<string> dest_list = new List<string>();
            string[] str_arr = src.Split(separator);
            foreach (string elm in str_arr)
            {

                dest_list.Add(elm);
            }

            return dest_list;
        }
        public static float StringToFloat(String src)
        {
            double dval = StringToDouble(src);
            // Values outside the float range are clamped so the cast cannot produce infinity:
            // "1e40" gives float.MaxValue. StringToDouble has already rounded the value to six
            // decimals.
            dval = ((dval < float.MinValue) ? float.MinValue : dval);
            dval = ((dval > float.MaxValue) ? float.MaxValue : dval);

            float fval = (float)dval;
            return fval;
        }
        public static string FloatToString(float fval, int nachkomma = -1)
        {
            // Formatting goes through double, so float error is hidden by the fixed decimals: 0.1f
            // with -1 prints "0.100000".
            return DoubleToString((double)fval, nachkomma);
        }

        
        /// <summary>
        /// Splits src at separator and keeps only the first two parts, so "a:b:c" gives "a" and
        /// "b". Empty src leaves both outputs empty, src without the separator gives src and "01",
        /// and null src throws.
        /// </summary>
        public static void SplitString(string src, char separator, out string dest1, out string dest2)
        {
            dest1 = "";
            dest2 = "";
            if (src.Length > 0)
            {
                string[] str_split = src.Split(separator);
                if(str_split.Length >0)
                {
                    dest1 = str_split[0];
                }
                if (str_split.Length > 1)
                {
                    dest2 = str_split[1];
                }
                else
                {
                    dest2 = "01";
                }
            }

        }

        public static string[] SplitPath(String src_str)
        {
            // Splitting at the '›' character and any handling of the parts are done by
            // Localisation.SplitWithLocalisation, with the CONFIG_MENU resources.
            return Localisation.Localisation.SplitWithLocalisation(src_str, '›', Localisation.Localisation.RESOURCES.CONFIG_MENU);
        }
    }
}
