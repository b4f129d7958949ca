using LanbeVio.DataTypes;
using LanbeVio.Logics;

using System.IO;

namespace LanbeVio.Config.Datatypes.ImportedFile;

/// <summary>
/// Collection zum Abspeichern von Dateien (Pfadnamen und letztem Änderungsdatum), um festzustellen, ob 
/// die zugehörigen Daten aktuell sind oder ggf. aktualisiert werden müssen.
/// </summary>
[Serializable()]
public class ImportedFileCollection : AvaCollection<ImportedFile>
{
    /// <summary>
    /// Gibt zurück, ob die Datei zum Pfad bereits geladen und noch aktuell ist.
    /// Wenn geladen > true zurückgeben - sonst false
    /// </summary>
    public bool IsLoaded(string filePath)
    {
        string normalized = ConvertUtils.NormalizeFilepath(filePath);
        // A file only counts as loaded when it has an entry and has not changed on disk since it
        // was recorded.
        return Dictionary.ContainsKey(normalized) && IsInTickRange(normalized);
    }

    /// <summary>
    /// Prüft, ob die Letzt-Schreibzeit übereinstimmt (Differenz unter zwei Sekunden)
    /// </summary>
    private bool IsInTickRange(string normalizedfilePath)
    {
        AvaDateTime sectionLastWriteTime = ((ImportedFile)Dictionary[normalizedfilePath]).LastWriteTime;
        DateTime currentLastWriteTime = File.GetLastWriteTime(normalizedfilePath);

        // A tolerance of two seconds stops small differences in stored time precision from
        // counting as a change.
        double diffInSec = Math.Abs(sectionLastWriteTime.ToDateTime().Subtract(currentLastWriteTime).TotalSeconds);

        return diffInSec < 2;
    }

    public bool IsOlderThanDate(string filePath, DateTime dt)
    {
        string normalized = ConvertUtils.NormalizeFilepath(filePath);
        ImportedFile? imf;
        if (!Dictionary.TryGetValue(normalized, out imf))
        {
            // A file that has never been imported counts as older, so it gets loaded.
            return true;
        }

        DateTime existingDate = imf.LastWriteTime.ToDateTime();
        // True only when dt is strictly later than the stored time.
        return dt.CompareTo(existingDate) > 0;
    }


    protected override AvaCollection<ImportedFile> GetCollectionConstructor()
    {
        return new ImportedFileCollection();
    }

    protected override ImportedFile Copy(ImportedFile item)
    {
        // Items are not copied: the copies of a collection share the same ImportedFile objects.
        return item;
    }

    public ImportedFileCollection() : base(true)
    {
    }
}
