/*
 * Converts between ints and 4-byte arrays in both byte orders. The int2Byte/byte2Int pair is
 * little-endian and the BytesToInt/IntToBytes pair is big-endian. Every reader needs at least four
 * bytes from its start index.
 */
using System;

public class ByteTools
{
    /// <summary>
    /// Writes the lowest byte first, so 0x01020304 gives {04, 03, 02, 01}.
    /// </summary>
    public static byte[] int2Byte(int intValue)
    {
        byte[] b = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            b[i] = (byte)((intValue >> (8 * i)) & 0xFF);
        }
        return b;
    }

    /**
    * 整数转byte数组
    */
    public static byte[] int2Byte(int iSource, int len)
    {
        // Fills at most the four low-order bytes. With len 2 only the two lowest are kept; with
        // len 6 the last two stay zero.
        byte[] targets = new byte[len];
        for (int i = 0; i < 4 && i < len; i++)
        {
            targets[i] = (byte)((iSource >> (8 * i)) & 0xFF);
        }
        return targets;
    }

    /// <summary>
    /// Inverse of int2Byte: {04, 03, 02, 01} gives 0x01020304.
    /// </summary>
    public static int byte2Int(byte[] b)
    {
        int value = 0;

        for (int i = 0; i < 4; i++)
        {
            value += (b[i] & 0xFF) << (8 * i);
        }
        return value;
    }

    /// <summary>
    /// Reads data[offset] to data[offset+3] highest byte first, so {01, 02, 03, 04} gives
    /// 0x01020304.
    /// </summary>
    public static int BytesToInt(byte[] data, int offset)
    {
        int nRet = 0;
        for (int i = offset; i < offset + 4; i++)
        {
            nRet <<= 8;
            nRet |= ((int)data[i]) & 0xff;
        }
        return nRet;
    }
    /// <summary>

    /// 将int转为高字节在前，低字节在后的byte数组

    /// </summary>

    /// <param name="num">int值</param>

    /// <returns>byte数组</returns>

    public static byte[] IntToBytes(int num)
    {
        // Highest byte first, matching BytesToInt: 0x01020304 gives {01, 02, 03, 04}.
        byte[] arr = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            arr[i] = (byte)(num >> ((24 - (i * 8))));
        }
        return arr;
    }
    /// <summary>
    /// Reads the first four bytes. On a little-endian host the reversal followed by byte2Int
    /// decodes them highest byte first, so {00, 00, 00, 10} gives 16.
    /// </summary>
    private int getPackageLength(byte[] bytes)
    {
        byte[] len = new byte[4];
        Array.Copy(bytes, 0, len, 0, 4);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(len);
        }
        return ByteTools.byte2Int(len);
    }
}
