using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Helpers for the serial frames (CRC, XOR), the .cxf password field (DES) and the text checks of
/// the editors.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Key of the frame XOR; the radio applies the same bytes.
    /// </summary>
    private static readonly byte[] xorKey = Encoding.ASCII.GetBytes("CPSRADIO");

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static long GetUnixTimestamp(DateTime time)
    {
        return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    /// <summary>
    /// CRC-16/CCITT-FALSE: polynomial 0x1021, initial value 0xFFFF, no reflection, no final XOR.
    /// </summary>
    public static ushort crc16(byte[] data)
    {
        ushort crc = 0xFFFF;
        foreach (byte b in data)
        {
            crc ^= (ushort)(b << 8);
            for (int i = 0; i < 8; i++)
            {
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
        }
        return crc;
    }

    /// <summary>
    /// XORs the bytes in place with the frame key; applying it twice gives the input back.
    /// </summary>
    public static void xorCrypt(ref byte[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            data[i] ^= xorKey[i % xorKey.Length];
        }
    }

    /// <summary>
    /// DES (CBC, the key as IV) of the UTF-8 text, given as Base64. The key is 8 characters.
    /// </summary>
    public static string EncryptWithDES(string input, string key)
    {
        byte[] keyBytes = Encoding.ASCII.GetBytes(key.Substring(0, 8));
        using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
        using (ICryptoTransform transform = des.CreateEncryptor(keyBytes, keyBytes))
        {
            byte[] plain = Encoding.UTF8.GetBytes(input ?? string.Empty);
            return Convert.ToBase64String(transform.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    /// <summary>
    /// Reverses EncryptWithDES with the same key.
    /// </summary>
    public static string DecryptWithDES(string input, string key)
    {
        byte[] keyBytes = Encoding.ASCII.GetBytes(key.Substring(0, 8));
        using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
        using (ICryptoTransform transform = des.CreateDecryptor(keyBytes, keyBytes))
        {
            byte[] cipher = Convert.FromBase64String(input);
            return Encoding.UTF8.GetString(transform.TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }

    /// <summary>
    /// True when the text is not empty and holds only the digits 0-9.
    /// </summary>
    public static bool IsNumeric(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }
        foreach (char c in value)
        {
            if (c < '0' || c > '9')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when every character is a DTMF key: 0-9, A-D, * or #.
    /// </summary>
    public static bool isKeyboardChars(string value)
    {
        foreach (char c in value)
        {
            if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'D') || c == '*' || c == '#'))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when every character is printable ASCII (space to '~').
    /// </summary>
    public static bool isAllowedChars(string value)
    {
        foreach (char c in value)
        {
            if (c < 0x20 || c > 0x7E)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when the text holds a single-byte (ASCII) character, which names must not contain.
    /// </summary>
    public static bool isSingleByteChars(string value)
    {
        foreach (char c in value)
        {
            if (c < 0x80)
            {
                return true;
            }
        }
        return false;
    }
}
