/*
 * COM-visible dual interface through which a host program drives licensing: settings first, then
 * license retrieval, activation, device removal and checks, with GetCurrentMessage exposing the
 * code or text left by the last call. The DispId attributes fix the dispatch numbers that
 * late-bound COM callers rely on.
 */
using System.Runtime.InteropServices;

namespace ZentaRel;

// Define an interface describing the functionality of ZentaRel.
[ComVisible(true)]
[Guid("E1A1B2C3-D4E5-6789-ABCD-0123456789AB")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IZentaRel
{
    /// <summary>
    /// This is the main method for all license and activation related processes.
    /// If the device doesn't have a local license file from an earlier request, the initial activation will be in place. (read same function from Weblizenz-project)
    /// If the device already has a license file from before, the process differentials, depending on the license type.
    /// </summary>
    [DispId(1)]
    int GetLicense(int module, int customerId, int licenseId);

    /// <summary>
    /// Sets whether requests go to the local endpoint and whether GetLicense skips reading the
    /// stored license file; it should be called before the other methods.
    /// </summary>
    [DispId(2)]
    void InitializeSettings(bool localServer, bool forceRenew);

    /// <summary>
    /// Uses the activation code to activate this device at the weblizenz server.
    /// </summary>
    [DispId(3)]
    int ActivateDevice(int module, int customerId, string activationCode);

    [DispId(4)]
    int RemoveDevice(int module, int customerId, int licenseId);

    [DispId(5)]
    string GetCurrentMessage();

    [DispId(6)]
    int CheckLicense(string deviceId);

    [DispId(7)]
    int GetCurrentLicenseId();
    
    /// <summary>
    /// Retrieves detailed license info as an array of triples, one per module:
    /// [ModuleId, LicenseCount, ExpirationInfo].
    /// </summary>
    [DispId(101)]
    LicenseInfoTriple[] GetDetailedLicenseInfo(int licenseId);
}
