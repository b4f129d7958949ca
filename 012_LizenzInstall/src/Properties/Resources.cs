/*
 * Exposes a fixed set of installer messages as properties, each looked up by its own property name
 * in the resource table of the assembly holding DataControl, so every property name must equal a
 * resource key there.
 */
using System.Resources;
using LanbeVio;

namespace LizenzInstall.Properties;

/// <summary>
/// The installer's strings sit in LanbeVio's resources; this class reads them from there.
/// </summary>
internal static class Resources
{
    /// <summary>
    /// Created once when the type loads; if no resource with this base name is embedded in that
    /// assembly, GetString throws on every lookup.
    /// </summary>
    private static readonly ResourceManager LanbeVioResources = new("LanbeVio.Properties.Resources", typeof(DataControl).Assembly);

    internal static string ExternalProgHandler_HardlockAlreadyInstalledConfirmContinue => Get(nameof(ExternalProgHandler_HardlockAlreadyInstalledConfirmContinue));
    internal static string FormInstallRegistry_ConfirmAbortionOfSetup => Get(nameof(FormInstallRegistry_ConfirmAbortionOfSetup));
    internal static string FormInstallRegistry_WelcomeToX => Get(nameof(FormInstallRegistry_WelcomeToX));
    internal static string FormLizenzInstall_ConfirmRestartToChangeSn => Get(nameof(FormLizenzInstall_ConfirmRestartToChangeSn));
    internal static string FormLizenzInstall_ConfirmTestHardlockNow => Get(nameof(FormLizenzInstall_ConfirmTestHardlockNow));
    internal static string FormLizenzInstall_LicenceInstallFailedConfirmColse => Get(nameof(FormLizenzInstall_LicenceInstallFailedConfirmColse));
    internal static string FormLizenzInstall_LicenseFilesWereAutomaticallyLocatedContinue => Get(nameof(FormLizenzInstall_LicenseFilesWereAutomaticallyLocatedContinue));

    /// <summary>
    /// GetString uses the current UI culture and returns null for a key that is not in the table.
    /// </summary>
    private static string Get(string name) => LanbeVioResources.GetString(name);
}
