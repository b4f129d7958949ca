/*
 * Holds one license as it is deserialized from the server's JSON reply, written to and read from
 * the encrypted local file, and checked by WeblizenzValidator: a license header plus one entry per
 * module with its count and optional expiry.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ZentaRel;

/// <summary>
/// This is the license file that is retrieved from the web or stored in the license folder
///<LicenseInfo>
///		<LicInfo>
///			<ModulNr>10</ModulNr>
///			<LicenseCount>1</LicenseCount>
///			<ExpirationDate>2025-12-12T08:57:09.424Z</ExpirationDate>
///		</LicInfo>
///	</LicenseInfo>
/// </summary>
[ComVisible(true)]
[Guid("9BDBB210-F165-42A5-95E2-2E1376CEB3E6")]
public class WebLizenz
{
    public int LicenseId { get; set; }
    public int KundenId { get; set; }
    public string? CurrentDevice = null;
    /// <summary>
    /// DeviceId is initialized as "" - but if check is done on the web, the DeviceId can be "" because of problems reading the UUID
    /// </summary>
    public string DeviceId { get; set; } = "";

    /// <summary>
    /// The shown code treats 0 as free, 1 as one-time and 2 as subscription; type 2 is fetched
    /// again from the server on every GetLicense call.
    /// </summary>
    public int LicenseType { get; set; }
    /// <summary>
    /// License-wide expiry; for types above 0, GetLicense caps it at seven days from the time of
    /// the fetch before saving.
    /// </summary>
    public DateTime? ExpirationDate { get; set; }
    public List<LicenseEntry> Entries { get; set; } = [];

    public class LicenseEntry
    {
        public int ModulNr { get; set; }
        public int LicenseCount { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.AppendLine($"LicenseId: {LicenseId}");
        sb.AppendLine($"KundenId: {KundenId}");
        sb.AppendLine($"ExpirationDate: {ExpirationDate}");
        sb.AppendLine($"LicenseType: {LicenseType}");
        sb.AppendLine("Modules:");
        foreach (var entry in Entries)
        {
            sb.AppendLine($"  ModulNr: {entry.ModulNr}, LicenseCount: {entry.LicenseCount}, ExpirationData: {entry.ExpirationDate}");
        }
        return sb.ToString();
    }
}
