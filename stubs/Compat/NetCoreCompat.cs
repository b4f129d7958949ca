// Compat for .NET-Core-only APIs that net48 lacks and no served package fills:
// Rfc2898DeriveBytes.Pbkdf2 (a static extension over the net48 class) and
// RuntimeHelpers.GetSubArray (which the compiler needs for array ranges such as a[..n]).
// Linked into the projects that use them; not a stand-in for outside code.
using System.Security.Cryptography;

namespace System.Runtime.CompilerServices
{
    internal static class RuntimeHelpers
    {
        public static T[] GetSubArray<T>(T[] array, Range range)
        {
            var (offset, length) = range.GetOffsetAndLength(array.Length);
            var result = new T[length];
            Array.Copy(array, offset, result, 0, length);
            return result;
        }
    }
}

namespace System.Security.Cryptography
{
    internal static class Rfc2898DeriveBytesCompat
    {
        extension(Rfc2898DeriveBytes)
        {
            public static byte[] Pbkdf2(string password, byte[] salt, int iterations, HashAlgorithmName hashAlgorithm, int outputLength)
            {
                using var kdf = new Rfc2898DeriveBytes(password, salt, iterations, hashAlgorithm);
                return kdf.GetBytes(outputLength);
            }
        }
    }
}
