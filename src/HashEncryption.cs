using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Contains methods that hash and encrypt or decrypt strings.
/// NOTE: NEVER USE THESE TYPES OF HASING AND ENCRYPTION IN OFFICIAL TYPES OF CODE. THESE ENCRYPTION TYPES ARE NOT SAFE AS THEY
/// HAVE BEEN PROVEN BY COUNTLESS HACKERS ALL AROUND THE GLOBE. THEY ARE FOR 'NoneSense' Type casual games where these types of
/// modifications are not very important.
/// </summary>
public static class HashEncryption 
{

    /// <summary>
    /// The result is 32 lowercase hex characters, two per byte of the 16-byte hash. Encoding.ASCII
    /// turns non-ASCII characters into '?', so strings differing only in those characters hash the
    /// same. A null value throws from GetBytes.
    /// </summary>
    public static string StringToMD5(string value)
    {
        // Create an instance of the MD5 hash provider class
        MD5 md5 = MD5.Create();

        // Encoding to convert the string into an array of bytes
        byte[] bytes = Encoding.ASCII.GetBytes(value);

        // Apply the Compute Hash on the converted byte array
        byte[] hash = md5.ComputeHash(bytes);

        // Iterate through the hash value and covert it to base 16 hex string
        StringBuilder stringBuilder = new StringBuilder();

        for(int i = 0; i < hash.Length; ++i)
        {
            // x2 pads each byte to two digits, so 0x0A becomes "0a" and the length stays fixed.
            stringBuilder.Append(hash[i].ToString("x2"));
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Computes and encrypts a string by using SHA 1 hash code algorithm. This algorithm is
    /// proven to fail from countless hackers around the globe. Don't use it in things relying
    /// on proper security... 
    /// </summary>
    /// <returns>The string.</returns>
    /// <param name="value">A string to be hashed.</param>
    public static string StringToSHA1(string value)
    {
        // Create the sha1 hash provider instance
        SHA1 sha1 = SHA1.Create();

        // Encoding to convert the string into an array of bytes
        byte[] bytes = Encoding.ASCII.GetBytes(value);

        // Apply the Compute Hash on the converted byte array
        byte[] hash = sha1.ComputeHash(bytes);

        // Iterate through the hash value and covert it to base 16 hex string
        StringBuilder stringBuilder = new StringBuilder();

        // SHA-1 gives 20 bytes, so the result is 40 hex characters. The same ASCII rule as
        // StringToMD5 applies.
        for (int i = 0; i < hash.Length; ++i)
        {
            stringBuilder.Append(hash[i].ToString("x2"));
        }

        return stringBuilder.ToString();
    }
}
