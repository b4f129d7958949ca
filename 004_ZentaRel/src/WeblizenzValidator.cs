/*
 * Decides from a WebLizenz's dates whether a module may run and whether the stored data is stale,
 * always comparing against local DateTime.Now.
 */
namespace ZentaRel;

public static class WeblizenzValidator
{
    /// <summary>
    /// true means lic is ok - we evaluate if the entire program should be activated
    /// </summary>
    public static bool IsLicenseOk(WebLizenz wl, int module)
    {
        // Missing entries or expired license-wide data count as OK here; GetLicense refreshes
        // expired data from the server before it reaches this call.
        if (wl?.Entries == null || wl.Entries.Count == 0 || WeblizenzValidator.IsLicenseDataExpired(wl))
        {
            return true;
        }

        var license = wl.Entries.FirstOrDefault(e => e.ModulNr == module);
        if (license == null || license.ExpirationDate == null)
        {
            return true; //actually this is error situation, but we say ok because the program opens normally.
        }

        var expiration = license.ExpirationDate;
        var currentDate = WeblizenzValidator.GetCurrentDateTime();
        return expiration != null && expiration >= currentDate;
    }

    public static bool IsLicenseDataExpired(WebLizenz wl)
    {
        if (wl.ExpirationDate != null && wl.ExpirationDate >= GetCurrentDateTime())
        {
            return false;
        }

        return true;
    }

    public static bool ShouldRenewLicenseData(WebLizenz wl)
    {
        // True when the expiry is null or more than four days past: an expiry three days ago gives
        // false, one five days ago gives true.
        if (wl.ExpirationDate != null && wl.ExpirationDate >= GetCurrentDateTime().AddDays(-4))
        {
            return false;
        }

        return true;
    }

    /// <summary>  
    /// Returns the current date and time used for the license checks.
    /// </summary> 
    private static DateTime GetCurrentDateTime()
    {
        return DateTime.Now;
    }
}
