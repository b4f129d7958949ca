// Stand-in for the licence protection library (outside code that can't be had): the suite names
// these namespaces in using lines only and calls nothing in them; each holds just enough to exist.
namespace TestSchutzNet
{
    public enum LicenseType { }
}

namespace TestSchutzNet.CodeModel
{
    internal static class NamespaceMarker { }
}

namespace AvaSchutz
{
    internal static class NamespaceMarker { }
}
