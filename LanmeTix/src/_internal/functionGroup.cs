/*
 * Stateless static helpers: an 8-bit additive checksum over an inclusive byte range, and
 * conversions between byte arrays and text, either Shift-JIS (code page 932) or hexadecimal digit
 * pairs. The methods share no state and can be called in any order. ByteArrayToSJISString and
 * SJISStringToByteArray are the two directions of the same encoding.
 */
using System;
using System.Text;


namespace LanmeTix._internal
{
    /// <summary>
    /// 共通函数组
    /// </summary>
    internal class functionGroup
    {
        /// <summary>
        /// 校验和计算函数    CalcCheckSum
        /// 进行校验和计算
        /// </summary>
        /// <param name="sourcedata">字节数组</param>
        /// <param name="startindex">计算开始位置</param>
        /// <param name="endindex">计算终止位置</param>
        public static byte CalcCheckSum(byte[] sourcedata, int startindex, int endindex)
        {
            // The sum is kept in a byte and reduced modulo 256 after each addition. For {0x80,
            // 0x90, 0x05} over 0..2 it goes 0x80, then 0x110 → 0x10, then 0x15.
            byte sum = 0x00;
            int datIndex = 0;

            // Both ends of the range are inclusive. If startindex is greater than endindex the
            // loop never runs and 0x00 is returned, even for a null array. A negative startindex
            // throws IndexOutOfRangeException on the first read.
            for (datIndex = startindex; datIndex <= endindex; datIndex++)
            {
                // Once the index passes the array end, the partial sum is dropped and 0x00 is
                // returned, which is the same result as a real zero sum.
                if (datIndex > (sourcedata.Length - 1))
                {
                    return 0x00;
                }
                sum = (byte)((sum + sourcedata[datIndex]) % 0x100);
            }
            return sum;
        }

        /// <summary>
        /// 将SJIS位元数组转换成字符型数据    ByteArrayToSJISString
        /// 将SJIS位元数组转换成字符型数据
        /// </summary>
        /// <param name="bytArray">SJIS位元数组</param>
        /// <param name="start">变换开始位置</param>
        /// <param name="length">变换长度</param>
        /// <returns>返回变换结果</returns>
        public static string ByteArrayToSJISString(Byte[] bytArray, Int32 start, Int32 length)
        {
            // 错误处理
            try
            {
                string stringResult = "";
                int processLength = 0;

                // A null array, a start outside the array (which covers every empty array) or a
                // non-positive length each return an empty string instead of throwing.
                if (bytArray == null)
                {
                    return stringResult;
                }
                if (start < 0 || start > bytArray.Length - 1)
                {
                    return stringResult;
                }
                if (length <= 0)
                {
                    return stringResult;
                }

                // Length is clamped to the bytes that remain, so a 10-byte array with start 7 and
                // length 5 decodes 3 bytes.
                if (bytArray.Length < (start + length))
                {
                    processLength = bytArray.Length - start;
                }
                else
                {
                    processLength = length;
                }

                stringResult = Encoding.GetEncoding(932).GetString(bytArray, start, processLength);
                return stringResult;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将位元数组转换成HEX型字符串    ByteArrayToHexString
        /// 将位元数组转换成HEX型字符串
        /// </summary>
        /// <param name="bytArray">位元数组</param>
        /// <param name="divSpace">定数分割flag</param>
        /// <returns>返回变换结果</returns>
        public static string ByteArrayToHexString(Byte[] bytArray, Boolean divSpace)
        {
            // 错误处理
            try
            {
                int index = 0;
                string stringResult = "";

                // A null array returns an empty string, and so does an empty array, because the
                // loop never runs.
                if (bytArray == null)
                {
                    return stringResult;
                }
                for (index = 0; index < bytArray.Length; index++)
                {
                    // Each byte becomes two uppercase hex digits. With divSpace set, a space goes only
                    // between bytes, so {0x02, 0x0A} gives "02 0A".
                    stringResult += System.BitConverter.ToString(bytArray, index, 1).PadLeft(2, System.Convert.ToChar("0"));
                    if (divSpace && index < (bytArray.Length - 1))
                    {
                        stringResult += " ";
                    }
                }
                return stringResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将SJIS型字符串转换成位元数组    SJISStringToByteArray
        /// </summary>
        /// <param name="str">SJIS型字符串</param>
        /// <returns>返回变换结果</returns>
        public static Byte[] SJISStringToByteArray(string str)
        {
            // This is the inverse of ByteArrayToSJISString. A null str throws
            // ArgumentNullException, and characters outside code page 932 become the encoding's
            // replacement byte.
            return Encoding.GetEncoding(932).GetBytes(str);
        }

    }

}
