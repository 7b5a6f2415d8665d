/*
 * Converts between the raw bytes exchanged with a TR3 reader and the library's typed values. It
 * covers hex and UID strings, Shift-JIS text, an additive checksum and serial transfer-time
 * estimates, and it unpacks command replies and EEPROM bytes into info objects. The class has no
 * fields, so each method works only on its arguments and the methods can be called in any order.
 * UIDStringToByteArray and ConstructUID undo each other for the same E0_MSB flag, and
 * CheckUIDString tests strings in the form ConstructUID writes. Many EEPROM readers test single
 * bits and cast 0 or 1 to an enum, and several read the same bit of the same address, so a change
 * to the bit layout touches more than one method.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanmeTix
{
    /// <summary>
    /// 共通補助Class
    /// </summary>
    public class functionGroup
    {
        /// <summary>
        /// TR3UID文字列の妥当性を返却します。
        /// チェック項目は以下のとおりです。
        /// (1)先頭2バイトの文字列が"E0"であること。
        /// </summary>
        /// <param name="strUID">TR3UID文字列(*)</param>
        /// <param name="E0_MSB">文字列のMSBが"E0"の場合は、Trueを返却してください。</param>
        /// <returns>正常な場合：Ture</returns>
        public static bool CheckUIDString(string strUID, bool E0_MSB)
        {
            // Only a string of exactly 16 characters can pass. Spaces are not stripped here,
            // unlike in UIDStringToByteArray, so spaced output from ConstructUID with divSpace
            // fails the length test. The comparison is case-sensitive, so "e0" is rejected. A null
            // strUID throws, and the catch passes that exception on to the caller.
            try
            {
                string strE0_2Byte = "";

                //TR3UID文字列長
                if (strUID.Length == 16)
                {
                    // E0_MSB chooses which end of the string is tested: true reads the first two
                    // characters, false the last two. This matches where ConstructUID puts byte
                    // index 7 under each setting. For example, bytes whose index 7 is 0xE0 give
                    // "E0…" with true and "…E0" with false, and both pass with the same flag.
                    if (E0_MSB)
                    {
                        //先頭2バイトの文字列
                        strE0_2Byte = strUID.Substring(0, 2);
                    }
                    else
                    {
                        //終了2バイトの文字列
                        strE0_2Byte = strUID.Substring(strUID.Length - 2, 2);
                    }

                    if (strE0_2Byte == "E0")
                    {
                        return true;
                    }
                }

                // Reached for any length other than 16, and for a 16-character string whose tested
                // end is not exactly "E0".
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// "0123456789ABCDEF"文字を数値に変換します。
        /// </summary>
        /// <returns>変換失敗時 ：-1返却</returns>
        public static int HexCharToInt(Char HexChar)
        {
            // Maps only the digits and the uppercase letters 'A' to 'F'. Lowercase letters and
            // every other character fall through and leave -1, so a caller must test for -1 before
            // using the value as a nibble. Example: 'C' gives 12, but 'c' gives -1.
            try
            {
                int returnValue = -1;

                switch (HexChar)
                {
                    case '0': returnValue = 0; break;
                    case '1': returnValue = 1; break;
                    case '2': returnValue = 2; break;
                    case '3': returnValue = 3; break;
                    case '4': returnValue = 4; break;
                    case '5': returnValue = 5; break;
                    case '6': returnValue = 6; break;
                    case '7': returnValue = 7; break;
                    case '8': returnValue = 8; break;
                    case '9': returnValue = 9; break;
                    case 'A': returnValue = 10; break;
                    case 'B': returnValue = 11; break;
                    case 'C': returnValue = 12; break;
                    case 'D': returnValue = 13; break;
                    case 'E': returnValue = 14; break;
                    case 'F': returnValue = 15; break;
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 数値を"0123456789ABCDEF"に変換します。
        /// </summary>
        /// <returns>変換失敗時 ：'X'</returns>
        public static char IntToHexChar(int val)
        {
            // Reverses HexCharToInt for 0 to 15; for example, 11 gives 'B'. Any value outside that
            // range, negatives included, returns 'X', and HexCharToInt maps 'X' back to -1.
            try
            {
                char returnValue = 'X';

                switch (val)
                {
                    case 0: returnValue = '0'; break;
                    case 1: returnValue = '1'; break;
                    case 2: returnValue = '2'; break;
                    case 3: returnValue = '3'; break;
                    case 4: returnValue = '4'; break;
                    case 5: returnValue = '5'; break;
                    case 6: returnValue = '6'; break;
                    case 7: returnValue = '7'; break;
                    case 8: returnValue = '8'; break;
                    case 9: returnValue = '9'; break;
                    case 10: returnValue = 'A'; break;
                    case 11: returnValue = 'B'; break;
                    case 12: returnValue = 'C'; break;
                    case 13: returnValue = 'D'; break;
                    case 14: returnValue = 'E'; break;
                    case 15: returnValue = 'F'; break;
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// byte配列をHex文字列に変換します。
        /// </summary>
        /// <param name="bytArray">byteデータを格納した配列</param>
        /// <param name="divSpace">1バイト単位に半角スペースを挿入するか</param>
        /// <returns>Hex文字列</returns>
        public static string ByteArrayToHexString(byte[] bytArray, bool divSpace)
        {
            try
            {
                int i = 0;
                string strReturn = "";

                // An empty array also yields an empty string, because the loop body never runs.
                if (bytArray == null) { return strReturn; }
                for (i = 0; i < bytArray.Length; i++)
                {
                    // BitConverter.ToString with a count of one gives the byte as two uppercase
                    // hex digits joined by nothing (0x0A becomes "0A"). Each byte therefore adds
                    // exactly two characters before any separator.
                    strReturn += BitConverter.ToString(bytArray, i, 1).PadLeft(2, Convert.ToChar("0"));

                    // With divSpace, a space goes between bytes with none after the last. Example: {0x0A, 0xFF}
                    // gives "0A FF". Null gives an empty string.
                    if ((divSpace) && (i < bytArray.Length - 1))
                    {
                        strReturn += " ";
                    }
                }

                return strReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// byte配列を指定長、指定開始位置のShift-Jis文字列に変換します。
        /// </summary>
        /// <param name="bytArray">データ配列</param>
        /// <param name="start">取得する文字の開始位置</param>
        /// <param name="length">取得するバイト数</param>
        /// <returns>Shift-Jis文字列</returns>
        public static string ByteArrayToSJISString(byte[] bytArray, int start, int length)
        {
            // Decodes a window of at most length bytes from start, and stops at the first 0x00
            // inside that window. Out-of-range or non-positive arguments and a null array return
            // an empty string rather than throwing.
            try
            {
                string strReturn = "";
                int lengthOpe = 0;
                int i = 0;

                if (bytArray == null) { return strReturn; }

                // start must index an existing byte. length is then clipped so that start plus
                // lengthOpe never passes the end of the array. Example: with a 10-byte array,
                // start 6 and length 8, lengthOpe becomes 4.
                if ((start < 0) || (start > bytArray.Length - 1))
                {
                    return strReturn;
                }

                if (length <= 0)
                {
                    return strReturn;
                }

                if (length > bytArray.Length - start)
                {
                    lengthOpe = bytArray.Length - start;
                }
                else
                {
                    lengthOpe = length;
                }

                
                List<byte> convert_list = new List<byte>();
                convert_list.Clear();

                // Builds a copy that keeps every byte before start and keeps the window bytes up
                // to the first 0x00. At that 0x00 the loop stops entirely, so nothing after the
                // terminator survives, whether inside or beyond the window. If the window has no
                // 0x00, the bytes after the window are copied as well. Example: {41 42 00 43 44}
                // with start 0 and length 5 gives the copy {41 42}.
                for (i = 0; i < bytArray.Length; i++)
                {
                    if (i >= start && i < (start + lengthOpe))
                    {
                        if (bytArray[i] != 0x00) convert_list.Add(bytArray[i]);
                        else break;
                    }
                    else convert_list.Add(bytArray[i]);
                }

                // Because start is at least 0 here, the copy can be empty only when start is 0 and
                // the first byte is 0x00. Example: {00 41} with start 0 returns "".
                if (convert_list.Count < 1) return strReturn;

                // The range checks are repeated against the shortened copy. If the terminator sat
                // exactly at start, the copy ends just before start and the next test returns "".
                // Otherwise lengthOpe shrinks to the bytes left before the terminator. Example:
                // {58 41 42 00 43} with start 1 and length 4 gives the copy {58 41 42} and
                // lengthOpe min(4, 3-1) = 2, so bytes 41 42 are decoded.
                bytArray = convert_list.ToArray();

                //この上でIndex内チェック

                if ((start < 0) || (start > bytArray.Length - 1))
                {
                    return strReturn;
                }

                if (length <= 0)
                {
                    return strReturn;
                }

                if (length > bytArray.Length - start)
                {
                    lengthOpe = bytArray.Length - start;
                }
                else
                {
                    lengthOpe = length;
                }

                try
                {
                    // Code page 932 is the Windows Shift-JIS page. An exception during decoding is
                    // swallowed here and gives "", while exceptions from the earlier steps reach
                    // the outer catch and are rethrown.
                    strReturn = System.Text.Encoding.GetEncoding(932).GetString(bytArray, start, lengthOpe);
                }
                catch
                {
                    strReturn = "";
                }

                return strReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encodes with the same code page 932 that ByteArrayToSJISString decodes with, so plain
        /// text survives a round trip through these two methods.
        /// </summary>
        public static byte[] SJISStringToByteArray(string str)
        {
            return System.Text.Encoding.GetEncoding(932).GetBytes(str);
        }

        /// <summary>
        /// Returns the length of the array SJISStringToByteArray would produce for the same string,
        /// for example to check that text fits a fixed byte field before writing it. Single-byte
        /// characters count once and double-byte characters count twice.
        /// </summary>
        public static int SJISStringToByteCount(string str)
        {
           return System.Text.Encoding.GetEncoding(932).GetByteCount(str);
        }

        /// <summary>
        /// Hex文字列を byte配列に変換します。
        /// </summary>
        /// <param name="str">Hex文字列</param>
        /// <returns>byte配列</returns>
        public static byte[] HexStringToByteArray(string str)
        {
            // Expects unbroken pairs of hex digits. Convert.ToByte with base 16 accepts upper or
            // lower case, but any other character, including the spaces ByteArrayToHexString
            // inserts with divSpace, throws FormatException to the caller. An empty string gives
            // an empty array.
            try
            {
                int intLength;
                byte[] byt;
                int i, loc;

                //strを偶数の長さに調整する
                if(str.Length % 2 != 0)
                {
                    // An odd trailing digit is dropped, not padded: "ABC" is cut to "AB" and gives
                    // {0xAB}.
                    str = str.Substring(0, str.Length-1);
                }

                //配列の長さ計算
                intLength = str.Length/2;
                byt = new byte[intLength];

                i = 0;
                loc = 0;
                //１文字秒に2バイトのデータを変換する
                for(i = 0; i < intLength; i++)
                {
                    // loc moves two characters per byte, so byte i comes from characters 2i and
                    // 2i+1. Example: "0AFF" gives {0x0A, 0xFF}.
                    byt[i] = Convert.ToByte(str.Substring(loc, 2), 16);
                    loc += 2;
                }

                return byt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UID文字列をbyte配列に変換します。
        /// </summary>
        /// <param name="uid">UID文字列</param>
        /// <param name="E0_MSB">E0がMSBかどうか</param>
        /// <returns>byte配列(*)</returns>
        public static byte[] UIDStringToByteArray(string uid, bool E0_MSB)
        {
            // Spaces are removed first, so spaced ConstructUID output can be passed back in. After
            // that, exactly 16 characters are required; any other length returns null rather than
            // throwing. A pair that is not hex throws FormatException to the caller.
            try
            {
                uid = uid.Replace(" ", "");

                //TR3UID文字列"E"判別
                if (uid.Length != 16)
                {
                    return null;
                }

                List<byte> uidCode = new List<byte>();
                int i = 0;

                // With E0_MSB the pairs are read from last to first, so the first two characters
                // land at index 7 and the array runs opposite to the text. Without it, text order
                // is kept. Example: "E0000102030405FF" with true gives {FF, 05, 04, 03, 02, 01,
                // 00, E0}.
                if (E0_MSB)
                {
                    //TR3UID文字列の最後にある"E0"を配列の先頭にする
                    for (i = 7; i >= 0; i--)
                    {
                        uidCode.Add(Convert.ToByte(uid.Substring(i * 2, 2), 16));
                    }
                }
                else
                {
                    for (i = 0; i < 8; i++)
                    {
                        uidCode.Add(Convert.ToByte(uid.Substring(i * 2, 2), 16));
                    }
                }

                return uidCode.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// byte配列をTR3UID文字列に変換します。
        /// 但し、byte配列の要素数は8個とする。
        /// </summary>
        /// <param name="bytUIDArray">byteデータを格納した配列</param>
        /// <returns>文字列</returns>
        public static string ConstructUID(byte[] bytUIDArray, bool E0_MSB)
        {
            // Same result as the three-argument overload with no separators between bytes.
            return ConstructUID(bytUIDArray, E0_MSB, false);
        }

        /// <summary>
        /// byte配列をTR3UID文字列に変換します。
        /// 但し、byte配列の要素数は8個とする。
        /// </summary>
        /// <param name="bytUIDArray">byteデータを格納した配列</param>
        /// <returns>文字列</returns>
        public static string ConstructUID(byte[] bytUIDArray, bool E0_MSB, bool divSpace)
        {
            // Any array other than exactly 8 bytes, null included, returns an empty string instead
            // of throwing.
            try
            {
                int i = 0;
                string strReturn = "";

                if (bytUIDArray == null) { return strReturn; }
                if (bytUIDArray.Length != 8) { return strReturn; }

                // With E0_MSB the bytes are written from index 7 down to 0, mirroring
                // UIDStringToByteArray, so the round trip restores the original text. The
                // separator test is i != 0 because index 0 comes last in this order. Example: {FF,
                // 05, 04, 03, 02, 01, 00, E0} with E0_MSB and divSpace gives "E0 00 01 02 03 04 05
                // FF".
                if (E0_MSB)
                {
                    for (i = 7; i >= 0; i--)
                    {
                        strReturn += BitConverter.ToString(bytUIDArray, i, 1).PadLeft(2, Convert.ToChar("0"));

                        if ((divSpace)&&(i != 0))
                        {
                            strReturn += " ";
                        }
                    }
                }
                else
                {
                    // Index order: a space follows every byte except index 7, which is written
                    // last.
                    for (i = 0; i < 8; i++)
                    {
                        strReturn += BitConverter.ToString(bytUIDArray, i, 1).PadLeft(2, Convert.ToChar("0"));

                        if ((divSpace) && (i < 7))
                        {
                            strReturn += " ";
                        }
                    }
                }

                return strReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 転送時間を計算します。
        /// </summary>
        /// <param name="TranByteCount">転送バイト数</param>
        /// <param name="spd">通信速度</param>
        /// <returns>転送時間(ms)</returns>
        public static double CalcDataTransferTime(int TranByteCount, TR3_SerialSpd spd)
        {
            // Time in milliseconds is bytes × 8 × 1000 / baud, counting eight bits per byte and
            // nothing else per byte. Example: 96 bytes at 9600 gives 768000 / 9600 = 80 ms; at
            // 38400 it gives 20 ms. A speed that matches no case returns 0.
            try
            {
                double dblReturn = 0;

                switch (spd)
                {
                    case TR3_SerialSpd.Spd9600:
                        // The product is computed in int before it is stored in the double. It is
                        // exact only while TranByteCount × 8000 fits in an int, which means up to
                        // 268,435 bytes.
                        dblReturn = TranByteCount * 8 * 1000;//1バイト(8bit)
                        dblReturn /= 9600;
                        break;
                    case TR3_SerialSpd.Spd19200:
                        dblReturn = TranByteCount * 8 * 1000;
                        dblReturn /= 19200;
                        break;
                    case TR3_SerialSpd.Spd38400:
                        dblReturn = TranByteCount * 8 * 1000;
                        dblReturn /= 38400;
                        break;
                }

                return dblReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// TR3SerialSpd型 を int型 に変換します。
        /// </summary>
        /// <param name="spd">TR3SerialSpd</param>
        /// <returns>int</returns>
        internal static int TR3SerialSpdConvertToInt(TR3_SerialSpd spd)
        {
            // Any value other than the three listed speeds maps to 19200, the same fallback
            // IntConvertToTR3SerialSpd uses. Converting there and back keeps the three known
            // speeds and turns everything else into 19200.
            try
            {
                int returnValue = 0;

                if (spd == TR3_SerialSpd.Spd19200)
                {
                    returnValue = 19200;
                }
                else if (spd == TR3_SerialSpd.Spd38400)
                {
                    returnValue = 38400;
                }
                else if (spd == TR3_SerialSpd.Spd9600)
                {
                    returnValue = 9600;
                }
                else
                {
                    returnValue = 19200;
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// int型 を TR3SerialSpd型 に変換します
        /// </summary>
        /// <param name="value">int型の通信速度</param>
        /// <returns>TR3SerialSpd</returns>
        internal static TR3_SerialSpd IntConvertToTR3SerialSpd(int value)
        {
            // Rates other than 9600, 19200 and 38400 fall to the default, so 115200 gives
            // Spd19200.
            try
            {
                TR3_SerialSpd returnValue = TR3_SerialSpd.Spd19200;

                switch (value)
                {
                    case 9600:
                        returnValue = TR3_SerialSpd.Spd9600; break;
                    case 19200:
                        returnValue = TR3_SerialSpd.Spd19200; break;
                    case 38400:
                        returnValue = TR3_SerialSpd.Spd38400; break;
                    default:
                        break;
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// チェックサムを計算します。
        /// </summary>
        /// <param name="sourcedata">チェックサムを算出するデータ</param>
        /// <param name="startindex">開始位置(0オリジン)</param>
        /// <param name="endindex">終了位置(0オリジン)</param>
        /// <returns>チェックサム</returns>
        public static byte CalcCheckSum(byte[] sourcedata, int startindex, int endindex)
        {
            // Adds the bytes from startindex to endindex inclusive, modulo 256. Example: {0x10,
            // 0xF5, 0x02} over 0..2 gives 0x10 + 0xF5 = 0x105, kept as 0x05, then + 0x02 = 0x07.
            // If endindex is below startindex, nothing is read and 0 is returned.
            try
            {
                byte retbyte = 0x00;
                int ii = 0;

                for (ii = startindex; ii <= endindex; ii++)
                {
                    // If the range runs past the end of the array, the method returns 0
                    // immediately and discards the partial sum. A negative startindex instead
                    // throws IndexOutOfRangeException, which the catch rethrows.
                    if (ii > sourcedata.Length - 1) return 0x00;
                    retbyte = (byte)((retbyte + sourcedata[ii]) % 256);
                }

                return retbyte;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RFタグチップタイプを判別します。
        /// </summary>
        /// <param name="UID">TR3UID配列</param>
        public static RFTagChipType GetRFTagChipType(byte[] UID)
        {
            // A null array or one that is not exactly 8 bytes gives None. Only indexes 5, 6 and 7
            // are read: index 6 selects the family, and index 5 (together with index 7 for family
            // 0x05) selects the member.
            try
            {
                RFTagChipType rtctype;

                if (UID == null) return RFTagChipType.None;
                if (UID.Length != 8) return RFTagChipType.None;

                rtctype = RFTagChipType.None;

                // Indexes refer to the array, not the text. For an array from UIDStringToByteArray
                // with E0_MSB, index 7 comes from the first two characters of the string.
                // Combinations that are not listed keep None; for example, index 6 = 0x08 with
                // index 5 = 0x03 returns None.
                switch (UID[6])
                {
                    //Ver1.0.3.10 ICODE SLI-X S,SLIX2S対応
                    case 0x04: rtctype = RFTagChipType.NXP_SLI; break;

                    case 0x05:
                        // In family 0x05, an index 7 of 0x60 chooses between two members by index
                        // 5 (0x00 or 0x40). Any other index 7 chooses among three members by index
                        // 5 (0xA1, 0x00 or 0x40). The same index 5 value therefore gives different
                        // members depending on index 7.
                        if (UID[7] == 0x60)
                        {
                            if (UID[5] == 0x00) rtctype = RFTagChipType.Infineon_MydOldV10P;
                            else if (UID[5] == 0x40) rtctype = RFTagChipType.Infineon_MydOldV02P;
                        }
                        else
                        {
                            //Myd Tag
                            if (UID[5] == 0xA1) rtctype = RFTagChipType.Infineon_MydLight;
                            else if (UID[5] == 0x00) rtctype = RFTagChipType.Infineon_MydNewV10P;
                            else if (UID[5] == 0x40) rtctype = RFTagChipType.Infineon_MydNewV02P;
                        }

                        break;

                    case 0x07:
                        // In family 0x07, every value of index 5 yields a type: 0xC0 and 0xC1
                        // share one member, 0xC4 and 0xC5 another, and all other values fall to
                        // the final branch. This family never returns None.
                        if ((UID[5] == 0xC0) || (UID[5] == 0xC1)) rtctype = RFTagChipType.TI_Standard;
                        else if ((UID[5] == 0xC4) || (UID[5] == 0xC5)) rtctype = RFTagChipType.TI_Pro;
                        else rtctype = RFTagChipType.TI_Plus;
                        break;

                    case 0x08: if (UID[5] == 0x00) rtctype = RFTagChipType.Fujitsu_MB89R116;
                        else if (UID[5] == 0x01) rtctype = RFTagChipType.Fujitsu_MB89R118;
                        else if (UID[5] == 0x02) rtctype = RFTagChipType.Fujitsu_MB89R119;
                        break;
                }

                return rtctype;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// TagAccess(0x90)のモードをRWActionModeInfoに変換します。
        /// </summary>
        /// <param name="mode">TagAccess(0x90)のモード</param>
        /// <param name="param">TagAccess(0x90)のパラメーター</param>
        /// <returns>RWActionModeInfo</returns>
        public static RWActionModeInfo ToRWActionModeInfo(byte mode, byte param)
        {
            // A mode of 0x00, or any value not listed, leaves the preset CommandScanMode. 0x58 and
            // 0x59 both give RDLOOPMode.
            try
            {
                RWActionModeInfo rwmode;

                rwmode = new RWActionModeInfo();

                rwmode.ScanMode = TR3_ScanMode.CommandScanMode;

                switch (mode)
                {
                    case 0x00:
                        break;
                    case 0x01:
                        rwmode.ScanMode = TR3_ScanMode.AutoScanMode;
                        break;
                    case 0x02:
                        rwmode.ScanMode = TR3_ScanMode.TriggerScanMode;
                        break;
                    case 0x03:
                        rwmode.ScanMode = TR3_ScanMode.PollingScanMode;
                        break;
                    case 0x24:
                        rwmode.ScanMode = TR3_ScanMode.EASMode;
                        break;
                    case 0x50:
                        rwmode.ScanMode = TR3_ScanMode.InventoryContinue;
                        break;

                    //Ver1.0.3.6対応 TagFinder内蔵場合 0x59 追加
                    case 0x58:
                    case 0x59:
                        rwmode.ScanMode = TR3_ScanMode.RDLOOPMode;
                        break;

                    default:
                        break;

                }

                // Bits 2 to 5 of param become four flags, each cast from 0 or 1, so these enums
                // need members valued 0 and 1. Bits 0 and 1 are not read. Example: param 0x54 sets
                // bits 2, 4 and 6, giving AntiColision 1, ReadAction 0, UseBuzzer 1, SendData 0
                // and a speed code of 1.
                rwmode.AntiColision = (TR3_AntiColision)((param & 0x04) >> 2 == 0 ? 0 : 1);
                rwmode.ReadAction = (TR3_ReadAction)((param & 0x08) >> 3 == 0 ? 0 : 1);
                rwmode.UseBuzzer = (TR3_UseBuzzer)((param & 0x10) >> 4 == 0 ? 0 : 1);
                rwmode.SendData = (TR3_SendData)((param & 0x20) >> 5 == 0 ? 0 : 1);

                rwmode.SerialSpd = TR3_SerialSpd.Spd19200;

                // The top two bits select the speed: 00 keeps the preset 19200, 01 gives 9600, and
                // both 10 and 11 give 38400.
                switch ((param & 0xc0) >> 6)
                {
                    case 0:
                        break;
                    case 1:
                        rwmode.SerialSpd = TR3_SerialSpd.Spd9600;
                        break;
                    case 2:
                    case 3 :
                        rwmode.SerialSpd = TR3_SerialSpd.Spd38400;
                        break;
                }


                return rwmode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 現在のRFタグ情報 byteのパラメーターをRFTagModeInfoに変換します
        /// </summary>
        /// <param name="param">現在のRFタグ情報 byteのパラメーター</param>
        /// <returns>RFTagModeInfo</returns>
        public static RFTagModeInfo ToRFTagModeInfo(byte param)
        {
            try
            {
                RFTagModeInfo modeinfo;

                modeinfo = new RFTagModeInfo();

                modeinfo.Protocol = RFID_Protocol.ISO15693_1_4;

                // Bits 1 to 3 form a code from 0 to 7. Only code 6 switches the protocol to
                // ISO15693_1_256; code 2 and every other code keep ISO15693_1_4. Example: param
                // 0x0C gives code 6, and param 0x04 gives code 2.
                switch ((param & 14) >> 1)
                {
                    case 0x2: break;

                    case 0x6: modeinfo.Protocol = RFID_Protocol.ISO15693_1_256; break;
                }

                // Bit 4 sets the modulation and bit 5 sets the subcarrier, each cast from 0 or 1.
                // ToTR3_RFCommunication later requires Percent10 and Single from these two fields.
                modeinfo.Modulation = (RFID_Modulation)((param & 16) >> 4 == 0 ? 0 : 1);
                modeinfo.Subcarrier = (RFID_Subcarrier)((param & 32) >> 5 == 0 ? 0 : 1);

                return modeinfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetSystemInfo(0x9B)のコマンド結果param（ステータスがsuccessの場合）をCmdGetSystemInfo構造に変換します。
        /// </summary>
        /// <param name="param">GetSystemInfo(0x9B)のコマンド結果param</param>
        /// <returns></returns>
        public static CmdGetSystemInfo ToCmdGetSystemInfo(byte[] param)
        {
            // The layout is one flag byte, eight UID bytes kept in received order, then optional
            // fields in a fixed order whose presence is given by flag bits 0 to 3. loc advances
            // only for fields that are present, so each absent field shifts the ones after it. An
            // array too short for its flags, or a null array, throws, and the catch rethrows to
            // the caller.
            try
            {
                CmdGetSystemInfo info;
                info = new CmdGetSystemInfo();
                List<byte> uidlist = new List<byte>();
                int loc = 0;
                int i = 0;

                byte informationFlag = param[loc];
                byte bit = 0x01;

                // informationFlag and InformationFlag both hold param[0]. The loc++ here steps
                // past it, so the UID starts at index 1.
                info.InformationFlag = param[loc++];

                //UID取得
                for (i = 0; i < 8; i++)
                {
                    uidlist.Add(param[loc++]);
                }

                info.UID = uidlist.ToArray();

                //DSFID
                bit = 0x01;
                // Example with flag 0x0F: DSFID is at 9, AFI at 10, block count at 11, block size
                // at 12 and IC info at 13. With flag 0x04, the block count is at 9 and the size at
                // 10.
                if ((informationFlag & bit) > 0)
                {
                    info.DSFID = param[loc++];
                }

                //AFI
                bit = (byte)(bit << 1);
                if ((informationFlag & bit) > 0)
                {
                    info.AFI = param[loc++];
                }

                //Block情報
                bit = (byte)(bit << 1);
                if ((informationFlag & bit) > 0)
                {
                    info.BlockCount = param[loc++];
                    // Only the low five bits of the second block byte are kept, and they are added
                    // onto whatever BlockSize holds after construction. Flag bits 4 to 7 are never
                    // read.
                    info.BlockSize += Convert.ToByte(param[loc++] & 0x1f);
                }

                //IC情報
                bit = (byte)(bit << 1);
                if ((informationFlag & bit) > 0)
                {
                    info.ICBaseInfo = param[loc++];
                }

                return info;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// byte2～byte5をIOPortInfoに変換します
        /// </summary>
        /// <param name="byte2"></param>
        /// <param name="byte3"></param>
        /// <param name="byte4"></param>
        /// <param name="byte5"></param>
        /// <returns></returns>
        public static IOPortInfo ToIOPortInfo(byte byte2, byte byte3, byte byte4, byte byte5)
        {
            // Bit n of each byte describes port n+1: byte2 gives the current level, byte4 the
            // direction and byte5 the initial value. Each is cast from 0 or 1.
            IOPortInfo info;

            info = new IOPortInfo();

            info.IO1CurVal = (TR3_IOCurVal)((byte2 & 1) != 1 ? 0 : 1);
            info.IO2CurVal = (TR3_IOCurVal)((byte2 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3CurVal = (TR3_IOCurVal)((byte2 & 4) >> 2 != 1 ? 0 : 1);
            info.IO4CurVal = (TR3_IOCurVal)((byte2 & 8) >> 3 != 1 ? 0 : 1);
            info.IO5CurVal = (TR3_IOCurVal)((byte2 & 16) >> 4 != 1 ? 0 : 1);
            info.IO6CurVal = (TR3_IOCurVal)((byte2 & 32) >> 5 != 1 ? 0 : 1);
            info.IO7CurVal = (TR3_IOCurVal)((byte2 & 64) >> 6 != 1 ? 0 : 1);
            info.IO8CurVal = (TR3_IOCurVal)((byte2 & 128) >> 7 != 1 ? 0 : 1);

            // byte3 carries function settings only for ports 1, 2, 3 and 7 (bits 0, 1, 2 and 6).
            // Its other bits are not read. Example: byte3 0x41 sets IO1Function and IO7Function to
            // 1.
            info.IO1Function = (TR3_IO1Function)((byte3 & 1) != 1 ? 0 : 1);
            info.IO2Function = (TR3_IO2Function)((byte3 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3Function = (TR3_IO3Function)((byte3 & 4) >> 2 != 1 ? 0 : 1);
            info.IO7Function = (TR3_IO7Function)((byte3 & 64) >> 6 != 1 ? 0 : 1);

            info.IO1InOut = (TR3_IOInOut)((byte4 & 1) != 1 ? 0 : 1);
            info.IO2InOut = (TR3_IOInOut)((byte4 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3InOut = (TR3_IOInOut)((byte4 & 4) >> 2 != 1 ? 0 : 1);
            info.IO4InOut = (TR3_IOInOut)((byte4 & 8) >> 3 != 1 ? 0 : 1);
            info.IO5InOut = (TR3_IOInOut)((byte4 & 16) >> 4 != 1 ? 0 : 1);
            info.IO6InOut = (TR3_IOInOut)((byte4 & 32) >> 5 != 1 ? 0 : 1);
            info.IO7InOut = (TR3_IOInOut)((byte4 & 64) >> 6 != 1 ? 0 : 1);
            info.IO8InOut = (TR3_IOInOut)((byte4 & 128) >> 7 != 1 ? 0 : 1);

            info.IO1Initial = (TR3_IOInitial)((byte5 & 1) != 1 ? 0 : 1);
            info.IO2Initial = (TR3_IOInitial)((byte5 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3Initial = (TR3_IOInitial)((byte5 & 4) >> 2 != 1 ? 0 : 1);
            info.IO4Initial = (TR3_IOInitial)((byte5 & 8) >> 3 != 1 ? 0 : 1);
            info.IO5Initial = (TR3_IOInitial)((byte5 & 16) >> 4 != 1 ? 0 : 1);
            info.IO6Initial = (TR3_IOInitial)((byte5 & 32) >> 5 != 1 ? 0 : 1);
            info.IO7Initial = (TR3_IOInitial)((byte5 & 64) >> 6 != 1 ? 0 : 1);
            info.IO8Initial = (TR3_IOInitial)((byte5 & 128) >> 7 != 1 ? 0 : 1);

            return info;
        }

        /// <summary>
        /// byte2をExIOPortInfoに変換します
        /// </summary>
        /// <param name="byte2"></param>
        /// <returns></returns>
        public static ExIOPortInfo ToExIOPortInfo(byte byte2)
        {
            // Only bits 0 to 2 of byte2 are read, for expansion ports 1 to 3. Example: 0x05 sets
            // ports 1 and 3 to 1 and port 2 to 0.
            ExIOPortInfo info;

            info = new ExIOPortInfo();

            info.ExIO1CurVal = (TR3_IOCurVal)((byte2 & 1) != 1 ? 0 : 1);
            info.ExIO2CurVal = (TR3_IOCurVal)((byte2 & 2) >> 1 != 1 ? 0 : 1);
            info.ExIO3CurVal = (TR3_IOCurVal)((byte2 & 4) >> 2 != 1 ? 0 : 1);

            return info;
        }


        /// <summary>
        /// EEPROMのaddr30h～33hをEEPROMIOPortInfoに変換します
        /// </summary>
        /// <param name="addr30"></param>
        /// <param name="addr31"></param>
        /// <param name="addr32"></param>
        /// <param name="addr33"></param>
        /// <returns></returns>
        public static EEPROMIOPortInfo ToEEPROMIOPortInfo(byte addr30, byte addr31, byte addr32, byte addr33)
        {
            // Uses the same bit positions as ToIOPortInfo, with addr30, addr32 and addr33 in place
            // of byte3, byte4 and byte5, and adds IO3DetailFunction from addr31. No current levels
            // are produced here.
            EEPROMIOPortInfo info;

            info = new EEPROMIOPortInfo();

            info.IO1Function = (TR3_IO1Function)((addr30 & 1) != 1 ? 0 : 1);
            info.IO2Function = (TR3_IO2Function)((addr30 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3Function = (TR3_IO3Function)((addr30 & 4) >> 2 != 1 ? 0 : 1);
            info.IO7Function = (TR3_IO7Function)((addr30 & 64) >> 6 != 1 ? 0 : 1);

            // Bit 0 of addr31 also decides ToTR3_RS485Connect and ToTR3_AutoModeErrorSignal, and
            // bit 2 of addr30 (IO3Function above) disables both of them.
            info.IO3DetailFunction = (TR3_IO3DetailFunction)((addr31 & 1) != 1 ? 0 : 1);

            info.IO1InOut = (TR3_IOInOut)((addr32 & 1) != 1 ? 0 : 1);
            info.IO2InOut = (TR3_IOInOut)((addr32 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3InOut = (TR3_IOInOut)((addr32 & 4) >> 2 != 1 ? 0 : 1);
            info.IO4InOut = (TR3_IOInOut)((addr32 & 8) >> 3 != 1 ? 0 : 1);
            info.IO5InOut = (TR3_IOInOut)((addr32 & 16) >> 4 != 1 ? 0 : 1);
            info.IO6InOut = (TR3_IOInOut)((addr32 & 32) >> 5 != 1 ? 0 : 1);
            info.IO7InOut = (TR3_IOInOut)((addr32 & 64) >> 6 != 1 ? 0 : 1);
            info.IO8InOut = (TR3_IOInOut)((addr32 & 128) >> 7 != 1 ? 0 : 1);

            info.IO1Initial = (TR3_IOInitial)((addr33 & 1) != 1 ? 0 : 1);
            info.IO2Initial = (TR3_IOInitial)((addr33 & 2) >> 1 != 1 ? 0 : 1);
            info.IO3Initial = (TR3_IOInitial)((addr33 & 4) >> 2 != 1 ? 0 : 1);
            info.IO4Initial = (TR3_IOInitial)((addr33 & 8) >> 3 != 1 ? 0 : 1);
            info.IO5Initial = (TR3_IOInitial)((addr33 & 16) >> 4 != 1 ? 0 : 1);
            info.IO6Initial = (TR3_IOInitial)((addr33 & 32) >> 5 != 1 ? 0 : 1);
            info.IO7Initial = (TR3_IOInitial)((addr33 & 64) >> 6 != 1 ? 0 : 1);
            info.IO8Initial = (TR3_IOInitial)((addr33 & 128) >> 7 != 1 ? 0 : 1);
            return info;
        }

        /// <summary>
        /// EEPROMのaddr39h,addr42h,addr43h,addr44h,addr45hをEEPROMAntInfoに変換します
        /// </summary>
        /// <param name="addr39"></param>
        /// <param name="addr42"></param>
        /// <param name="addr43"></param>
        /// <param name="addr44"></param>
        /// <param name="addr45"></param>
        /// <returns></returns>
        public static EEPROMAntInfo ToEEPROMAntInfo(byte addr39, byte addr42, byte addr43, byte addr44, byte addr45)
        {
            // In addr39, bit 0 is auto change, bits 1 to 3 give an antenna count from 0 to 7, bit
            // 4 is the control signal, bit 5 is cascade and bit 7 is the ID. Example: 0x37 gives
            // auto change 1, count (0x37 & 14) >> 1 = 3, signal 1, cascade 1 and ID 0.
            EEPROMAntInfo info;

            info = new EEPROMAntInfo();

            // ToTR3_AntProductType also reads bits 4 and 5 of addr39, the same bits as
            // AntAutoChangeCtrlSignal and AntCascade below.
            info.AntAutoChange = (TR3_AntAutoChange)((addr39 & 1) == 0 ? 0 : 1);
            info.AntCount = (byte)((addr39 & 14) >> 1);
            info.AntAutoChangeCtrlSignal = (TR3_AntAutoChangeCtrlSignal)((addr39 & 16) >> 4 != 1 ? 0 : 1);
            info.AntCascade = (TR3_AntCascade)((addr39 & 32) >> 5 != 1 ? 0 : 1);
            info.AntID = (TR3_AntID)((addr39 & 128) >> 7 != 1 ? 0 : 1);

            // Each of addr42 to addr45 packs two 4-bit counts, low nibble first. Example: addr42
            // 0x32 gives CascadeAntCount01 = 2 and CascadeAntCount02 = 3.
            info.CascadeAntCount01 = (byte)(addr42 & 15);
            info.CascadeAntCount02 = (byte)((addr42 & 240) >> 4);

            info.CascadeAntCount03 = (byte)(addr43 & 15);
            info.CascadeAntCount04 = (byte)((addr43 & 240) >> 4);

            info.CascadeAntCount05 = (byte)(addr44 & 15);
            info.CascadeAntCount06 = (byte)((addr44 & 240) >> 4);

            info.CascadeAntCount07 = (byte)(addr45 & 15);
            info.CascadeAntCount08 = (byte)((addr45 & 240) >> 4);

            return info;
        }

        /// <summary>
        /// EEPROMの各アドレス値をEEPROMOtherInfoに変換します
        /// </summary>
        /// <param name="addr5"></param>
        /// <param name="addr6"></param>
        /// <param name="addr7"></param>
        /// <param name="addr22"></param>
        /// <param name="addr28"></param>
        /// <param name="addr31"></param>
        /// <param name="addr36"></param>
        /// <param name="addr38"></param>
        /// <param name="addr46"></param>
        /// <param name="addr47"></param>
        /// <returns></returns>
        public static EEPROMOtherInfo ToEEPROMOtherInfo(RFTagModeInfo info, byte addr5, byte addr6, byte addr7, byte addr22, byte addr28, byte addr31, byte addr36, byte addr38, byte addr46, byte addr47)
        {
            EEPROMOtherInfo mode;

            mode = new EEPROMOtherInfo();

            // The RDLoop start block and byte count are copied unchanged from addr46 and addr47.
            mode.RDLoopStartBlock = addr46;
            mode.RDLoopByteCount = addr47;

            //アンチコリジョンモード
            if (((addr31 & 4) >> 2 == 0) && ((addr38 & 8) >> 3 == 1))
            {
                // High01 requires addr31 bit 2 clear and addr38 bit 3 set, the same test
                // ToTR3_AntiColMode makes. Example: addr31 0x00 with addr38 0x08 gives High01.
                mode.AntiColMode = TR3_AntiColMode.High01;
            }
            else
            {
                mode.AntiColMode = TR3_AntiColMode.Normal;
            }

            mode.AFI = addr5;
            mode.AutoModeAFI = (TR3_AutoModeAFI)((addr7 & 2) >> 1 != 1 ? 0 : 1);
            // addr22 is stored raw here as RetryCount, and it is also compared against 10 inside
            // ToTR3_RFCommunication.
            mode.RetryCount = addr22;
            mode.SimpleWriteUID = (TR3_SimpleWriteUID)((addr7 & 8) >> 3 != 1 ? 0 : 1);
            mode.AutoModeTriger = (TR3_AutoModeTriger)((addr38 & 32) >> 5 != 1 ? 0 : 1);
            mode.NoReadCmd = (TR3_NoReadCmd)((addr6 & 16) >> 4 != 1 ? 0 : 1);
            mode.BuzzerType = (TR3_BuzzerType)((addr38 & 16) >> 4 != 1 ? 0 : 1);
            // BlockSize is 8 only when addr36 is exactly 8; any other value, including 0 or 16,
            // gives 4. The integers 4 and 8 are cast directly, so the enum's values must equal
            // those numbers.
            mode.BlockSize = (TR3_BlockSize)(addr36 != 8 ? 4 : 8);

            // Reuses addr22, addr36 and addr38 together with the modulation and subcarrier from
            // info, so changing one of those bytes can change both RetryCount or BlockSize and
            // this field.
            mode.RFCommunication = ToTR3_RFCommunication(info, addr22, addr36, addr38);

            mode.RS485RWID = addr28;

            return mode;
        }

        /// <summary>
        /// EEPROMの各アドレス値とアンチコリジョンモードをEEPROMOtherInfoに変換します
        /// </summary>
        /// <param name="addr5"></param>
        /// <param name="addr6"></param>
        /// <param name="addr7"></param>
        /// <param name="addr22"></param>
        /// <param name="addr28"></param>
        /// <param name="addr31"></param>
        /// <param name="addr36"></param>
        /// <param name="addr38"></param>
        /// <param name="addr46"></param>
        /// <param name="addr47"></param>
        /// <param name="anticol_mode"></param>
        /// <returns></returns>
        public static EEPROMOtherInfo ToEEPROMOtherInfo2(RFTagModeInfo info, byte addr5, byte addr6, byte addr7, byte addr22, byte addr28, byte addr31, byte addr36, byte addr38, byte addr46, byte addr47, TR3_AntiColMode anticol_mode)
        {
            // Maps the same way as ToEEPROMOtherInfo, except that the anticollision mode comes
            // from the caller; addr31 is accepted but not read. The other field mappings are
            // written out twice, so a change to one method needs the same change in the other.
            EEPROMOtherInfo mode;

            mode = new EEPROMOtherInfo();

            mode.RDLoopStartBlock = addr46;
            mode.RDLoopByteCount = addr47;

            //アンチコリジョンモード
            mode.AntiColMode = anticol_mode;

            mode.AFI = addr5;
            mode.AutoModeAFI = (TR3_AutoModeAFI)((addr7 & 2) >> 1 != 1 ? 0 : 1);
            mode.RetryCount = addr22;
            mode.SimpleWriteUID = (TR3_SimpleWriteUID)((addr7 & 8) >> 3 != 1 ? 0 : 1);
            mode.AutoModeTriger = (TR3_AutoModeTriger)((addr38 & 32) >> 5 != 1 ? 0 : 1);
            mode.NoReadCmd = (TR3_NoReadCmd)((addr6 & 16) >> 4 != 1 ? 0 : 1);
            mode.BuzzerType = (TR3_BuzzerType)((addr38 & 16) >> 4 != 1 ? 0 : 1);
            mode.BlockSize = (TR3_BlockSize)(addr36 != 8 ? 4 : 8);
            mode.RFCommunication = ToTR3_RFCommunication(info, addr22, addr36, addr38);

            mode.RS485RWID = addr28;

            
            return mode;
        }



        /// <summary>
        /// EEPROMからEEPROMOther2Infoに変換します
        /// </summary>
        /// <param name="type"></param>
        /// <param name="addr48"></param>
        /// <param name="addr49"></param>
        /// <returns></returns>
        public static EEPROMOther2Info ToEEPROMOther2Info(TR3_RFCarrierSettingType type, byte addr48, byte addr49)
        {
            // default(TR3_S6700CompMode) is the enum's zero value, which is stored as the
            // comparison mode.
            return ToEEPROMOther2Info(type, addr48, addr49, default(TR3_S6700CompMode));
        }

        /// <summary>
        /// EEPROMからEEPROMOther2Infoに変換します
        /// </summary>
        /// <param name="type"></param>
        /// <param name="addr48"></param>
        /// <param name="addr49"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static EEPROMOther2Info ToEEPROMOther2Info(TR3_RFCarrierSettingType type, byte addr48, byte addr49, TR3_S6700CompMode mode)
        {            
            EEPROMOther2Info other2;

            other2 = new EEPROMOther2Info();

            other2.RFCarrierSettingType = type;

            // Bit 5 of addr48 set gives ISO15693 and clear gives MydCustom. Example: addr48 0x20
            // gives ISO15693.
            other2.MydAccessType = (addr48 & 32) >> 5 != 1 ? TR3_MydAccessType.MydCustom : TR3_MydAccessType.ISO15693;

            // Bit 0 of addr49 set gives ReadMultiBlock and clear gives ReadSingleBlock. The other
            // bits of addr49 are not read.
            other2.InsideCmd = (addr49 & 0x01) != 1 ? TR3_InsideCmd.ReadSingleBlock : TR3_InsideCmd.ReadMultiBlock;

            other2.S6700CompMode = mode;

            return other2;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr7"></param>
        /// <returns></returns>
        public static TR3_AutoModeAFI ToTR3_AutoModeAFI(byte addr7)
        {
            // Reads the same bit of addr7 (mask 0x02) as AutoModeAFI in ToEEPROMOtherInfo.
            // Example: 0x02 gives value 1.
            return (TR3_AutoModeAFI)((addr7 & 2) >> 1 == 0 ? 0 : 1);
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr6"></param>
        /// <returns></returns>
        public static TR3_NoReadCmd ToTR3_NoReadCmd(byte addr6)
        {
            // Reads bit 4 of addr6, as NoReadCmd does in ToEEPROMOtherInfo.
            return (TR3_NoReadCmd)((addr6 & 16) >> 4 == 0 ? 0 : 1);
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr7"></param>
        /// <returns></returns>
        public static TR3_SimpleWriteUID ToTR3_SimpleWriteUID(byte addr7)
        {
            // Reads bit 3 of addr7, as SimpleWriteUID does in ToEEPROMOtherInfo.
            return (TR3_SimpleWriteUID)((addr7 & 8) >> 3 == 0 ? 0 : 1);
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr30"></param>
        /// <param name="addr31"></param>
        /// <param name="addr32"></param>
        /// <param name="addr33"></param>
        /// <returns></returns>
        public static TR3_RS485Connect ToTR3_RS485Connect(byte addr30, byte addr31, byte addr32, byte addr33)
        {
            // Disable when addr30 bit 2 is set or addr31 bit 0 is set; addr32 and addr33 are not
            // read. Example: addr30 0x00 with addr31 0x00 gives Enable.
            if ((addr30 & 4) >> 2 != 0) { return TR3_RS485Connect.Disable; }
            if ((addr31 & 1) != 0) { return TR3_RS485Connect.Disable; }

            return TR3_RS485Connect.Enable;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr30"></param>
        /// <param name="addr31"></param>
        /// <param name="addr32"></param>
        /// <param name="addr33"></param>
        /// <returns></returns>
        public static TR3_AutoModeErrorSignal ToTR3_AutoModeErrorSignal(byte addr30, byte addr31, byte addr32, byte addr33)
        {
            // Shares the addr30 bit 2 test with ToTR3_RS485Connect but needs addr31 bit 0 set.
            // With addr30 bit 2 clear, exactly one of RS485 and the error signal is enabled,
            // chosen by addr31 bit 0. With addr30 bit 2 set, both are disabled.
            if ((addr30 & 4) >> 2 != 0) { return TR3_AutoModeErrorSignal.Disable; }
            if ((addr31 & 1) != 1) { return TR3_AutoModeErrorSignal.Disable; }

            return TR3_AutoModeErrorSignal.Enable;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr31"></param>
        /// <param name="addr38"></param>
        /// <returns></returns>
        public static TR3_AntiColMode ToTR3_AntiColMode(byte addr31, byte addr38)
        {
            // addr31 bit 2 set gives Normal regardless of addr38. Example: addr31 0x00 with addr38
            // 0x08 gives High01, while addr31 0x04 gives Normal.
            if ((addr31 & 4) >> 2 != 0) { return TR3_AntiColMode.Normal; }
            if ((addr38 & 8) >> 3 != 1) { return TR3_AntiColMode.Normal; }

            return TR3_AntiColMode.High01;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="info"></param>
        /// <param name="addr22"></param>
        /// <param name="addr36"></param>
        /// <param name="addr38"></param>
        /// <returns></returns>
        public static TR3_RFCommunication ToTR3_RFCommunication(RFTagModeInfo info, byte addr22, byte addr36, byte addr38)
        {
            // MB89R requires all five conditions: Percent10 modulation, Single subcarrier, addr22
            // at least 10, addr36 exactly 8 and addr38 bit 1 set. Each failing test returns Normal
            // at once, so their order does not change the result. Example: addr22 = 9 gives Normal
            // even when the rest match.
            if (info.Modulation != RFID_Modulation.Percent10) { return TR3_RFCommunication.Normal; }
            if (info.Subcarrier != RFID_Subcarrier.Single) { return TR3_RFCommunication.Normal; }
            if (addr22 < 10) { return TR3_RFCommunication.Normal; }
            if (addr36 != 8) { return TR3_RFCommunication.Normal; }
            if ((addr38 & 2) >> 1 != 1) { return TR3_RFCommunication.Normal; }

            return TR3_RFCommunication.MB89R;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr30"></param>
        /// <param name="addr38"></param>
        /// <returns></returns>
        public static TR3_BuzzerType ToTR3_BuzzerType(byte addr30, byte addr38)
        {
            // Only bit 4 of addr38 is read; addr30 is accepted but not read. This is the same bit
            // BuzzerType uses in ToEEPROMOtherInfo.
            if ((addr38 & 16) >> 4 != 1) { return TR3_BuzzerType.Tarei; }

            return TR3_BuzzerType.Jirei;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr30"></param>
        /// <param name="addr32"></param>
        /// <param name="addr33"></param>
        /// <param name="addr38"></param>
        /// <returns></returns>
        public static TR3_AutoModeTriger ToTR3_AutoModeTriger(byte addr30, byte addr32, byte addr33, byte addr38)
        {
            // addr30 bit 1 set gives Disable whatever else is set; otherwise addr38 bit 5 decides,
            // and addr32 and addr33 are not read. ToEEPROMOtherInfo reads only addr38 bit 5 for
            // AutoModeTriger, so the two results differ when addr30 bit 1 is set.
            if ((addr30 & 2) >> 1 != 0) { return TR3_AutoModeTriger.Disable; }
            if ((addr38 & 32) >> 5 != 1) { return TR3_AutoModeTriger.Disable; }

            return TR3_AutoModeTriger.Enable;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr30"></param>
        /// <param name="addr32"></param>
        /// <param name="addr33"></param>
        /// <param name="addr39"></param>
        /// <returns></returns>
        public static TR3_AntProductType ToTR3_AntProductType(byte addr30, byte addr32, byte addr33, byte addr39)
        {
            // Bits 4 and 5 of addr39 choose one of four groups that exclude each other, so at most
            // one inner test runs. In this group both bits are clear, and the low three bits of
            // addr30 and of addr32 must all be set. addr33 is not read.
            if ((((addr39 & 16) >> 4 == 0)) && ((addr39 & 32) >> 5 == 0))
            {
                //3.2TRF_1M+2mケーブル or 4.5TRF
                if ((((addr30 & 7) == 7)) && (((addr32 & 7) == 7)))
                {
                    return TR3_AntProductType.Short;
                }
            }

            // Bit 4 set and bit 5 clear: addr30 must be exactly 0 and addr32 bits 3 to 5 (mask 56)
            // must be set. Example: addr39 0x10, addr30 0 and addr32 0x38 give
            // MiddleLong_TRFShort, but addr30 0x01 gives unKnown.
            if ((((addr39 & 16) >> 4 == 1)) && ((addr39 & 32) >> 5 == 0))
            {
                //3.0TRF_4m or 4.5 TRF_4m
                if (((addr30 == 0)) && (((addr32 & 56) == 56)))
                {
                    return TR3_AntProductType.MiddleLong_TRFShort;
                }
            }

            // Both bits set: addr32 bits 3, 4, 5 and 7 (mask 184) must be set, and addr30 is not
            // tested.
            if ((((addr39 & 16) >> 4 == 1)) && ((addr39 & 32) >> 5 == 1))
            {
                //3.0TRF_6mｶｽｹｰﾄﾞ and 3.0TRF_4m+2mｶｽｹｰﾄﾞ and 4.5 TRF_4m+2mｶｽｹｰﾄﾞ
                if (((addr32 & 184) == 184))
                {
                    return TR3_AntProductType.MiddleCascade;
                }
            }

            // Bit 5 set and bit 4 clear: the low three bits of addr30 and the low six bits of
            // addr32 (mask 63) must all be set.
            if ((((addr39 & 16) >> 4 == 0)) && ((addr39 & 32) >> 5 == 1))
            {
                //3.0TRF_4mｶｽｹｰﾄﾞ and 3.0TRF_2m+2mｶｽｹｰﾄﾞ and 3.0TRF_1m+2mｶｽｹｰﾄﾞ
                if ((((addr30 & 7) == 7)) && (((addr32 & 63) == 63)))
                {
                    return TR3_AntProductType.LongCascade_TRFShortCascade;
                }
            }

            // Any group whose mask test fails ends here. Bits of addr39 other than 4 and 5 never
            // affect the result.
            return TR3_AntProductType.unKnown;
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr39"></param>
        /// <returns></returns>
        public static TR3_AntAutoChange ToTR3_AntAutoChange(byte addr39)
        {
            // Reads bit 0 of addr39, the same bit as AntAutoChange in ToEEPROMAntInfo.
            return (TR3_AntAutoChange)((addr39 & 1) == 0 ? 0 : 1);
        }

        /// <summary>
        /// EEPROMの指定ビットを反映して返します
        /// </summary>
        /// <param name="addr39"></param>
        /// <returns></returns>
        public static TR3_AntID ToTR3_AntID(byte addr39)
        {
            // Reads bit 7 of addr39, the same bit as AntID in ToEEPROMAntInfo.
            return (TR3_AntID)((addr39 & 128) >> 7 == 0 ? 0 : 1);
        }

        /// <summary>
        /// byte型をBuzzerLampLEDRerayInfo型に変換します。
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        public static BuzzerLampLEDRerayInfo ToBuzzerLampLEDRerayInfo(byte param1, byte param2)
        {
            // param1 bits 0 to 6 give three sounds and four lamps, and bit 7 is not read. param2
            // uses all eight bits for five LEDs and three outputs. Example: param1 0x09 turns
            // INSound and MainAntLamp on.
            try
            {
                BuzzerLampLEDRerayInfo info;

                info = new BuzzerLampLEDRerayInfo();

                info.INSound = (TR3_OFFON)((param1 & 1) == 0 ? 0 : 1);
                info.OUTSound = (TR3_OFFON)((param1 & 2) >> 1 == 0 ? 0 : 1);
                info.ERRSound = (TR3_OFFON)((param1 & 4) >> 2 == 0 ? 0 : 1);
                info.MainAntLamp = (TR3_OFFON)((param1 & 8) >> 3 == 0 ? 0 : 1);
                info.SubAnt1Lamp = (TR3_OFFON)((param1 & 16) >> 4 == 0 ? 0 : 1);
                info.SubAnt2Lamp = (TR3_OFFON)((param1 & 32) >> 5 == 0 ? 0 : 1);
                info.SubAnt3Lamp = (TR3_OFFON)((param1 & 64) >> 6 == 0 ? 0 : 1);

                info.INPanelLED = (TR3_OFFON)((param2 & 1) == 0 ? 0 : 1);
                info.OUTPanelLED = (TR3_OFFON)((param2 & 2) >> 1 == 0 ? 0 : 1);
                info.ERRPanelLED = (TR3_OFFON)((param2 & 4) >> 2 == 0 ? 0 : 1);
                info.ExternalRerayLED = (TR3_OFFON)((param2 & 8) >> 3 == 0 ? 0 : 1);
                info.CarrierLED = (TR3_OFFON)((param2 & 16) >> 4 == 0 ? 0 : 1);
                info.ExternalRerayOUT1 = (TR3_OFFON)((param2 & 32) >> 5 == 0 ? 0 : 1);
                info.ExternalRerayOUT2 = (TR3_OFFON)((param2 & 64) >> 6 == 0 ? 0 : 1);
                info.ExternalRerayOUT3 = (TR3_OFFON)((param2 & 128) >> 7 == 0 ? 0 : 1);

                return info;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// TR3_GateErrVoiceType型の値をTR3_GateVoiceType型に変換します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static TR3_GateVoiceType ConvertGateErrVoiceToGateVoice(TR3_GateErrVoiceType type)
        {
            // Swaps the halves of type0 to type7, so type N becomes type (N + 4) mod 8: type6
            // gives type2 and type1 gives type5. type8 to typeF keep their own letter.
            TR3_GateVoiceType returnValue = TR3_GateVoiceType.type0;

            switch (type)
            {
                case TR3_GateErrVoiceType.type0 :
                    returnValue = TR3_GateVoiceType.type4;
                    break;
                case TR3_GateErrVoiceType.type1 :
                    returnValue = TR3_GateVoiceType.type5;
                    break;
                case TR3_GateErrVoiceType.type2 :
                    returnValue = TR3_GateVoiceType.type6;
                    break;
                case TR3_GateErrVoiceType.type3 :
                    returnValue = TR3_GateVoiceType.type7;
                    break;
                case TR3_GateErrVoiceType.type4 :
                    returnValue = TR3_GateVoiceType.type0;
                    break;
                case TR3_GateErrVoiceType.type5 :
                    returnValue = TR3_GateVoiceType.type1;
                    break;
                case TR3_GateErrVoiceType.type6 :
                    returnValue = TR3_GateVoiceType.type2;
                    break;
                case TR3_GateErrVoiceType.type7 :
                    returnValue = TR3_GateVoiceType.type3;
                    break;
                case TR3_GateErrVoiceType.type8 :
                    returnValue = TR3_GateVoiceType.type8;
                    break;
                case TR3_GateErrVoiceType.type9 :
                    returnValue = TR3_GateVoiceType.type9;
                    break;
                case TR3_GateErrVoiceType.typeA :
                    returnValue = TR3_GateVoiceType.typeA;
                    break;
                case TR3_GateErrVoiceType.typeB :
                    returnValue = TR3_GateVoiceType.typeB;
                    break;
                case TR3_GateErrVoiceType.typeC :
                    returnValue = TR3_GateVoiceType.typeC;
                    break;
                case TR3_GateErrVoiceType.typeD :
                    returnValue = TR3_GateVoiceType.typeD;
                    break;
                case TR3_GateErrVoiceType.typeE :
                    returnValue = TR3_GateVoiceType.typeE;
                    break;
                case TR3_GateErrVoiceType.typeF :
                    returnValue = TR3_GateVoiceType.typeF;
                    break;                
                default :
                    // A value matching no listed member, such as an integer cast to the enum,
                    // gives type0.
                    returnValue = TR3_GateVoiceType.type0;
                    break;
            }

            return returnValue;
        }
    }
}
