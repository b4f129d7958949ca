// Stand-in for the licence protection library (outside code that can't be had): the dongle
// driver. The stand-in installs none, so the path it names never exists.
namespace Schutz.Handler;

public static class SydanixLockHandler
{
    /// <summary>Where the dongle driver would be installed.</summary>
    public static string GetSydanixLockPfad() => Path.Combine(Environment.SystemDirectory, "drivers", "SydanixLock.sys");
}
