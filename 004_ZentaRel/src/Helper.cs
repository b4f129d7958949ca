using System.Configuration;
using System.IO;
using System.Management;

namespace ZentaRel;

/// <summary>
/// Device identity and the server addresses of the web licence. The addresses are settings
/// (appSettings of the calling program) that point at this machine unless the config names
/// another server.
/// </summary>
public static partial class Helper
{
    /// <summary>Base address of the web licence API; the command name is appended.</summary>
    public static string ServerBaseUrl { get; set; } =
        ConfigurationManager.AppSettings["ZentaRel.ServerBaseUrl"] ?? "http://localhost:7150/Weblizenz/api/license/";

    /// <summary>Services that answer with the caller's public address, tried in order (separated by ';').</summary>
    public static string[] IpCheckUrls { get; set; } =
        (ConfigurationManager.AppSettings["ZentaRel.IpCheckUrls"] ?? "http://localhost:7150/ip").Split(';');

    /// <summary>
    /// The hardware UUID of this device: the product UUID from WMI on Windows, the machine id
    /// elsewhere. On failure error gets the reason and the result is empty.
    /// </summary>
    public static string GetDeviceUuid(ref string error)
    {
        try
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                using var searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct");
                foreach (var mo in searcher.Get())
                {
                    var uuid = mo["UUID"]?.ToString()?.Trim();
                    if (!string.IsNullOrEmpty(uuid)) return uuid!;
                }
            }
            else
            {
                foreach (var file in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                {
                    if (File.Exists(file)) return File.ReadAllText(file).Trim();
                }
            }

            error = "Die Geräte-ID konnte nicht gelesen werden.";
        }
        catch (Exception ex)
        {
            error = ex.Message;
        }

        return string.Empty;
    }
}
