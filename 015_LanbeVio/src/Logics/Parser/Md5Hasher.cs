/*
 * Turns any object into a fixed-length key. GenerateKey serializes the object to UTF-8 JSON with
 * System.Text.Json and hashes those bytes with MD5, returning 32 uppercase hex characters, so
 * objects with equal JSON get the same key. A SerializationException gives a null byte array, and
 * ComputeHash then returns a null key.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace LanbeVio.Logics.Parser;

public static class Md5Hasher
{
    private static readonly object Locker = new();

    public static string GenerateKey(object sourceObject)
    {
        ArgumentNullException.ThrowIfNull(sourceObject);

        try
        {
            var bytes = ObjectToByteArray(sourceObject);

            return ComputeHash(bytes);
        }
        catch (AmbiguousMatchException ex)
        {
            throw new ApplicationException(ex.Message);
        }
    }

    private static byte[] ObjectToByteArray(object objectToSerialize)
    {
        try
        {
            // The lock lets only one thread at a time serialize through this class.
            lock (Locker)
            {
                return JsonSerializer.SerializeToUtf8Bytes(objectToSerialize);
            }
        }
        catch (SerializationException)
        {
            return null;
        }
    }

    private static string ComputeHash(byte[] objectAsBytes)
    {
        using var md5 = MD5.Create();
        try
        {
            // Compute the hash of the byte array
            var result = md5.ComputeHash(objectAsBytes);

            // Convert byte array to a string
            var builder = new StringBuilder();
            foreach (var t in result)
            {
                // X2 writes each of the 16 hash bytes as two uppercase hex digits, e.g. byte 10
                // becomes "0A".
                builder.Append(t.ToString("X2"));
            }
            return builder.ToString();
        }
        catch (ArgumentNullException)
        {
            return null;
        }
    }
}
