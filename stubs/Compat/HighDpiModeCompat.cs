// Compat for Application.SetHighDpiMode and HighDpiMode, which only newer .NET has: net48 takes
// its DPI mode from the program's app.config, so the call changes nothing here and says so.
// Linked into the programs that call it; not a stand-in for outside code.
namespace System.Windows.Forms
{
    internal enum HighDpiMode
    {
        DpiUnaware,
        SystemAware,
        PerMonitor,
        PerMonitorV2,
        DpiUnawareGdiScaled
    }

    internal static class ApplicationHighDpiCompat
    {
        extension(Application)
        {
            /// <summary>Returns false: on net48 the mode is not set at run time.</summary>
            public static bool SetHighDpiMode(HighDpiMode highDpiMode) => false;
        }
    }
}
