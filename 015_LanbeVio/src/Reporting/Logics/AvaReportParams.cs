/*
 * Captures the license mode, read-only flag and program version from a DataControl, translating
 * the access control's license enum into its own.
 */
namespace LanbeVio.Reporting.Logics;

public class AvaReportParams
{
    public LicenseMode License;

    public bool ReadOnlyMode;

    public string Version;

    public AvaReportParams(DataControl dc)
    {
        if (dc.AccessControl == null)
        {
            License = LicenseMode.Demo;
        }
        else
        {
            // Any unmatched mode keeps the field's default, Demo, so Gesperrt is never set here.
            License = dc.AccessControl.ProgramMode switch
            {
                AccessControlClass.LizenzMode.Vollversion => LicenseMode.Voll,
                AccessControlClass.LizenzMode.Student => LicenseMode.Student,
                AccessControlClass.LizenzMode.Schule => LicenseMode.Schule,
                AccessControlClass.LizenzMode.Demo => LicenseMode.Demo,
                _ => License
            };
        }

        ReadOnlyMode = dc.ReadOnlyMode;
        Version = DataControl.Version.ToString();
    }

    public enum LicenseMode
    {
        Demo, Gesperrt, Schule, Student, Voll
    }
}
