using LanbeVio;

namespace LizenzInstall;

/// <summary>
/// The licence installer; the main programs start it when they end with Abort.
/// </summary>
public static class Program
{
    [STAThread]
    public static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // As in the other programs: the static globals before the DataControl, whose config the
        // installer then loads itself.
        Globals.InitGlobalStatic();
        Application.Run(new FormLizenzInstall(new DataControl()));
    }
}
