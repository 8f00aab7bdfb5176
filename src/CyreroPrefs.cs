/*
 * Stores integers in PlayerPrefs with both the key and the value encrypted. SetInt and GetInt pass
 * the key name through Encrypt, so the same plain name always maps to the same stored key. The
 * value is stored as the encrypted decimal text of the number, and GetInt decrypts it and parses
 * it back. Encrypt and Decrypt share the static iv and cipherKey, so changing either one makes all
 * data saved earlier unreadable.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

[Serializable]
public class CyreroPrefs : MonoBehaviour
{
    public static string pass;
    private static string iv = "1234567812345678";
    private static string cipherKey = "12345678123456781234567812345678";
    public static string alphabet = "qwertyuiopasdfghjklzxcvbnm";

    public static void SetInt(string startString, int num)
    {
        // Each call writes to disk at once through PlayerPrefs.Save.
        PlayerPrefs.SetString(Encrypt(startString), Encrypt(num.ToString()));
        PlayerPrefs.Save();
    }

    public static int GetInt(string startString)
    {
        var key = Encrypt(startString);
        var value = Decrypt(PlayerPrefs.GetString(key));
        // A key that was never set gives an empty string, which Decrypt returns unchanged, so the
        // result is 0; int.Parse throws if the decrypted text is not an integer.
        return value != string.Empty ? int.Parse(value) : 0;
    }

    public virtual void Start()
    {
    }

    public static string Encrypt(string data)
    {
        string result;
        // Null or empty input gives an empty string instead of ciphertext, which is what lets
        // GetInt treat a missing key as 0.
        if (string.IsNullOrEmpty(data))
            result = string.Empty;
        else
        {
            var rijndael = Rijndael.Create();
            rijndael.Padding = PaddingMode.PKCS7;
            // The 16 ASCII bytes match Rijndael's default 128-bit block, and the 32-byte key
            // selects a 256-bit key.
            rijndael.IV = Encoding.ASCII.GetBytes(iv);
            rijndael.Key = Encoding.ASCII.GetBytes(cipherKey);
            // The text is encoded as UTF-16, and Decrypt must decode it the same way.
            var plainBytes = Encoding.Unicode.GetBytes(data);
            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(plainBytes, 0, plainBytes.Length);
            // FlushFinalBlock writes the last PKCS7-padded block; without it the output would be
            // cut short.
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();

            var cipherBytes = memoryStream.ToArray();
            memoryStream.Close();
            // Base64 turns the ciphertext into text that PlayerPrefs can store as a string.
            result = Convert.ToBase64String(cipherBytes);
        }

        return result;
    }

    public static string Decrypt(string data)
    {
        string result;
        if (string.IsNullOrEmpty(data))
            result = string.Empty;
        else
        {
            // FromBase64String throws a FormatException on anything that is not Base64.
            var cipherBytes = Convert.FromBase64String(data);
            // Input shorter than 8 bytes is rejected here; other bad lengths or padding fail
            // during decryption with a CryptographicException.
            if (cipherBytes.Length < 8)
                throw new ArgumentException(@"Invalid input data");
            var rijndael = Rijndael.Create();
            rijndael.Padding = PaddingMode.PKCS7;
            rijndael.IV = Encoding.ASCII.GetBytes(iv);
            rijndael.Key = Encoding.ASCII.GetBytes(cipherKey);
            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(cipherBytes, 0, cipherBytes.Length);
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();

            var plainBytes = memoryStream.ToArray();
            memoryStream.Close();
            result = Encoding.Unicode.GetString(plainBytes);
        }

        return result;
    }

    public virtual void Main()
    {
    }
}
