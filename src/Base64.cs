/*
 * Encodes bytes or UTF-8 strings as base64-style text that uses the 64-character alphabet in
 * charSet, and decodes such text back to bytes. Encoding packs each three input bytes into four
 * 6-bit indices, then adds '=' padding and newlines. Decoding removes newlines and reverses the
 * bit packing.
 */
using System;
using System.Text;
public class Base64
{
    static byte[] encodeData = new byte[64];
    static string charSet = "qglanSvy0DUY26o78it9/TbMORWcdNkFJmrwz1Cu+EGIKjfp4PLAVZesXxQHB35h";
    static Base64()
    {
        encodeData = new byte[64];

        for (int i = 0; i < 64; i++)
        {
            byte c = (byte)charSet[i];
            encodeData[i] = c;
        }
    }

    public static string encode(string s)
    {
        return encode(Encoding.UTF8.GetBytes(s));
    }

    public static string encode(byte[] src)
    {
        return encode(src, 0, src.Length);
    }


    public static string encode(byte[] src, int start, int length)
    {
        // Four characters for each started three-byte group, plus one newline slot per 72 input
        // bytes; for 5 bytes, (5+2)/3*4 = 8.
        byte[] dst = new byte[(length + 2) / 3 * 4 + length / 72];
        int x;
        int dstIndex = 0;
        int state = 0; // which char of input
        int old = 0; // previous byte
        int len = 0; // count until end of line

        for (int i = start + length, j = start; j < i; j++)
        {
            x = src[j];
            // States 1 and 2 write one character each, and state 3 writes the last two characters
            // of the group and restarts the cycle; old carries the previous byte's low bits into
            // the next character.
            switch (++state)
            {
                case 1:
                    dst[dstIndex++] = encodeData[(x >> 2) & 0x3f];
                    break;
                case 2:
                    dst[dstIndex++] = encodeData[(old << 4) & 0x30 | ((x >> 4) & 0xf)];
                    break;
                case 3:
                    dst[dstIndex++] = encodeData[(old << 2) & 0x3C | ((x >> 6) & 0x3)];
                    dst[dstIndex++] = encodeData[x & 0x3F];
                    state = 0;
                    break;
            }
            old = x;
            if (++len >= 72)
            {
                dst[dstIndex++] = (byte)'\n';
                len = 0;
            }
        }

        // The low bits of a leftover byte become one more character, then '==' (state 1) or '='
        // (state 2) completes the group of four.
        switch (state)
        {
            case 1:
                dst[dstIndex++] = encodeData[(old << 4) & 0x30];
                dst[dstIndex++] = (byte)'=';
                dst[dstIndex++] = (byte)'=';
                break;
            case 2:
                dst[dstIndex++] = encodeData[(old << 2) & 0x3C];
                dst[dstIndex++] = (byte)'=';
                break;
        }

        return Encoding.UTF8.GetString(dst);
    }

    public static byte[] decode(string s)
    {
        var pad = 0;

        s = s.Replace("\n", "");


        // A trailing '==' matches both checks, giving a pad of 2.
        if (s.EndsWith("=")) pad++;
        if (s.EndsWith("==")) pad++;

        // For 8 characters ending in one '=', (8+3)/4*3-1 = 5 bytes.
        byte[] data = new byte[(s.Length + 3) / 4 * 3 - pad];



        var index = 0;

        // Any exception in the loop is discarded, and the bytes filled so far are returned.
        try
        {

            for (int i = 0; i < s.Length; i++)
            {
                var c = charSet.IndexOf(s[i]);

                // Decoding stops at the first character outside the alphabet, such as the '='
                // padding.
                if (c == -1)
                    break;

                // Each character adds 6 bits, and its position in the group of four decides how
                // those bits split between the current byte and the next.
                switch (i % 4)
                {
                    case 0:
                        data[index] = (byte)(c << 2);
                        break;
                    case 1:
                        data[index++] |= (byte)((c >> 4) & 0x3);
                        data[index] = (byte)(c << 4);
                        break;
                    case 2:
                        data[index++] |= (byte)((c >> 2) & 0xf);
                        data[index] = (byte)(c << 6);
                        break;
                    case 3:
                        data[index++] |= (byte)(c & 0x3f);
                        break;
                }
            }
        }
        catch (Exception)
        {
        }
        return data;
    }
}
