/*
 * Turns any serializable object into an uppercase hexadecimal MD5 string. GenerateKey rejects
 * null, ObjectToByteArray serializes the object with BinaryFormatter under a shared lock, and
 * ComputeHash hashes those bytes. If serialization throws SerializationException, the null byte
 * array passed on makes md5.ComputeHash throw ArgumentNullException, which ComputeHash catches, so
 * GenerateKey then returns null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace LanbeVio.Logics.Parser.Misc
{
    public static class Md5Hasher
    {
        private static readonly object Locker = new object();

        public static string GenerateKey(object sourceObject)
        {
            if (sourceObject == null)
                throw new ArgumentNullException();

            try
            {
                return ComputeHash(ObjectToByteArray(sourceObject));
            }
            catch (AmbiguousMatchException e)
            {
                // Only the message of the AmbiguousMatchException is kept in the new
                // ApplicationException.
                throw new ApplicationException(e.Message);
            }
        }

        private static byte[] ObjectToByteArray(object objectToSerialize)
        {
            var memStream = new MemoryStream();
            var binaryFormatter = new BinaryFormatter();

            try
            {
                // The lock lets only one thread run Serialize at a time, though each call has its
                // own stream and formatter.
                lock (Locker)
                {
                    binaryFormatter.Serialize(memStream, objectToSerialize);
                }
                return memStream.ToArray();
            }
            catch (SerializationException)
            {
                return null;
            }
            finally
            {
                memStream.Close();
            }
        }

        private static string ComputeHash(byte[] objectAsBytes)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            try
            {
                var result = md5.ComputeHash(objectAsBytes);
                var sb = new StringBuilder();
                // "X2" writes every byte as two uppercase hex digits, so byte 0x0A becomes "0A"
                // and the 16-byte MD5 digest becomes 32 characters.
                foreach (var b in result)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }
    }
}
