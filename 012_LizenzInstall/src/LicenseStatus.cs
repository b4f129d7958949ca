using Schutz;

namespace LizenzInstall;

/// <summary>
/// Results the installer compares: 0 is success for both the web licence (ZentaRel) and the
/// protection's check; the errors are the protection's check results (PruefungErgebnis), where
/// missing licence file to automatic demo is the range of a licence that is present but not
/// activated.
/// </summary>
public enum LicenseStatus
{
    LicenseStatusSuccessful = 0,
    LicenseErrorFileNotFound = (int)PruefungErgebnis.InfFileFehlt,
    LicenseErrorOutdatedVersion = (int)PruefungErgebnis.AutomatischDemo
}

/// <summary>
/// Module numbers the installer asks the web licence for (ZentaRel maps 10 to 29 to the AVA
/// licence file).
/// </summary>
public enum LicenseFunctionId
{
    ABISpro_05_REPORT = (int)ZentaRel.ZentaRel.SydanixProgTyp.SydanixAva
}
