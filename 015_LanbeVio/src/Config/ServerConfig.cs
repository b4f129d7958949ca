using System.Diagnostics.CodeAnalysis;

namespace LanbeVio.Config;

/// <summary>
/// Konfigurationsdatei zum Einstellen der Server-Parameter.
/// </summary>
[Serializable]
public class ServerConfig : ConfigClass
{
    /// <summary>
    /// Überschreibt die eigene Seriennummer
    /// </summary>
    public string? Seriennummer { get; set; }

    [Obsolete]
    public string? Serienummer
    {
        get => Seriennummer;
        // The obsolete name only fills the serial number while it is still null. If both elements
        // are present, the value under the current name wins whatever their order.
        set => Seriennummer ??= value;
    }

    /// <summary>
    /// XmlSerializer looks for ShouldSerialize methods. Returning false means the obsolete name is
    /// never written back, only read.
    /// </summary>
    [Obsolete]
    [ExcludeFromCodeCoverage]
    public bool ShouldSerializeSerienummer() => false;

    /// <summary>
    /// Überschreibt den Projektpfad
    /// </summary>
    public string? RemotePathProject { get; set; }

    /// <summary>
    /// Überschreibt den Textpfad
    /// </summary>
    public string? RemotePathTexte { get; set; }

    /// <summary>
    /// Überschreibt den BKIndex-Pfad
    /// </summary>
    public string? RemotePathBkIndex { get; set; }

    /// <summary>
    /// Überschreibt die SpezialVersion.
    /// </summary>
    public string? SpecialVersion { get; set; }

    /// <summary>
    /// Überschreibt die AlwaysUseOldAbre-Einstellung.
    /// </summary>
    public bool? AlwaysOldAbrechnung { get; set; }

    /// <summary>
    /// Überschreibt die DisableImportLtAdaptation-Einstellung.
    /// </summary>
    public bool? DisableImportLtAdaptation { get; set; } = null;

    /// <summary>
    /// Überschreibt die PrivateLbInfoJournalEnabled-Einstellung.
    /// </summary>
    public bool? PrivateLbInfoJournalEnabled { get; set; } = null;

    public bool? HideSimilarLbWarning { get; set; } = null;

    public void ApplyServerConfig(SystemConfig sys, ProgramConfig prgConfig)
    {
        // Only the overrides that are set are applied, and everything else keeps its value. An
        // empty serial number still replaces the system one, but it does not switch on the
        // priority flag.
        if (Seriennummer != null)
        {
            sys.Seriennummer = Seriennummer;
            sys.PrioritizeSeriennummerFromConfig = !string.IsNullOrEmpty(Seriennummer);
        }

        if (RemotePathProject != null) sys.RemoteProjectPath = RemotePathProject;
        if (RemotePathTexte != null) sys.RemoteTextePath = RemotePathTexte;
        if (RemotePathBkIndex != null) sys.RemoteBkIndexPath = RemotePathBkIndex;
        if (SpecialVersion != null) sys.SpecialVersion = SpecialVersion;
        // Nullable flags override the program settings only when they hold a value. Null leaves
        // the program setting as it is.
        if (AlwaysOldAbrechnung.HasValue) prgConfig.AlwaysUseOldAbre = AlwaysOldAbrechnung.Value;
        if (DisableImportLtAdaptation != null) prgConfig.DisableImportLtAdaptation = (bool)DisableImportLtAdaptation;
        if (PrivateLbInfoJournalEnabled != null) prgConfig.PrivateLbInfoJournalEnabled = (bool)PrivateLbInfoJournalEnabled;
        if (HideSimilarLbWarning != null) prgConfig.HideSimilarLbWarning = (bool)HideSimilarLbWarning;
    }
}
