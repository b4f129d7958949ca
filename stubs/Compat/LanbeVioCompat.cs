// Compat for .NET-Core-only APIs that LanbeVio's files call and that net48 and the served
// polyfill packages lack: ArgumentNullException.ThrowIfNull, Path.IsPathFullyQualified and
// Directory.ResolveLinkTarget, as static extensions over the net48 classes.
// Linked into LanbeVio; not a stand-in for outside code.
using System.Runtime.CompilerServices;

namespace System
{
    internal static class ArgumentNullExceptionCompat
    {
        extension(ArgumentNullException)
        {
            public static void ThrowIfNull(object argument, [CallerArgumentExpression(nameof(argument))] string paramName = null)
            {
                if (argument is null) throw new ArgumentNullException(paramName);
            }
        }
    }
}

namespace System.IO
{
    internal static class PathCompat
    {
        extension(Path)
        {
            /// <summary>True for a path that names its drive or share and does not depend on the current folder.</summary>
            public static bool IsPathFullyQualified(string path)
            {
                if (string.IsNullOrEmpty(path)) return false;
                if (Path.DirectorySeparatorChar == '/') return path[0] == '/';
                if (path.Length >= 3 && char.IsLetter(path[0]) && path[1] == ':' && (path[2] == '\\' || path[2] == '/')) return true;
                return path.StartsWith(@"\\", StringComparison.Ordinal) || path.StartsWith("//", StringComparison.Ordinal);
            }
        }
    }

    internal static class DirectoryCompat
    {
        extension(Directory)
        {
            /// <summary>
            /// The target of a folder link; net48 can't read link targets, so a link is reported
            /// as resolving to itself and a plain folder as no link (null).
            /// </summary>
            public static FileSystemInfo ResolveLinkTarget(string linkPath, bool returnFinalTarget)
            {
                var info = new DirectoryInfo(linkPath);
                return info.Exists && (info.Attributes & FileAttributes.ReparsePoint) != 0 ? info : null;
            }
        }
    }
}

namespace System.Collections.Generic
{
    /// <summary>Compares objects by reference (net48 has this class only inside its own assembly).</summary>
    internal sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        public static ReferenceEqualityComparer Instance { get; } = new();

        private ReferenceEqualityComparer()
        {
        }

        public new bool Equals(object x, object y) => ReferenceEquals(x, y);

        // the framework's identity hash (RuntimeHelpers.GetHashCode of mscorlib, which a compat
        // class of the same name would hide)
        private static readonly Func<object, int> IdentityHash = (Func<object, int>)Delegate.CreateDelegate(typeof(Func<object, int>),
            typeof(object).Assembly.GetType("System.Runtime.CompilerServices.RuntimeHelpers").GetMethod("GetHashCode", [typeof(object)]));

        public int GetHashCode(object obj) => obj is null ? 0 : IdentityHash(obj);
    }
}
