/*
 * Defines the data objects exchanged over COM and with the license server: the request body that
 * is serialized to JSON for each server command, and the per-module triple returned by
 * GetDetailedLicenseInfo.
 */
using System.Runtime.InteropServices;

namespace ZentaRel;

/// <summary>
/// This is the data the program asks for (activation, check, etc.) - it is transmitted in a json-file
/// </summary>
[ComVisible(true)]
[Guid("46524F17-893C-4E61-BB82-0FD0FB055F48")]
public class LicenseRequestData
{
    /// <summary>
    /// UserId carries the customer number and WeblizenzId the license ID; both are filled by the
    /// ZentaRel request methods.
    /// </summary>
    public int UserId { get; set; }
    public int WeblizenzId { get; set; }
    public string DeviceId { get; set; } = "";
    public string DeviceName { get; set; } = "";
    public string RequestIp { get; set; } = "";
}

/// <summary>
/// This is just a class to define the format for the detailed license triple, not really needed in C#
/// </summary>
[ComVisible(true)]
[Guid("548542C9-09F0-4E9E-ADCA-F0C59EB9D0E1")]
public class LicenseInfoTriple
{
    // Module number.
    public int ModuleId { get; set; }
    // The number of licenses available for this module.
    public int LicenseCount { get; set; }
    // The expiration date encoded as an integer (0 if there is none).
    public int ExpirationInfo { get; set; }
}
