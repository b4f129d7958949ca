using LanbeVio.DataTypes;
using LanbeVio.Logics;

using System.IO;

namespace LanbeVio.Config.Datatypes.ImportedFile;

/// <summary>
/// Datenpaket mit Pfad und letztem Änderungsdatum einer importierten Datei
/// </summary>
[Serializable()]
public class ImportedFile : IAvaCollectionItem, IAvaSortOrder
{
    /// <summary>
    /// Pfad (vollständiger)
    /// </summary>
    public string FilePath;
    /// <summary>
    /// Letzter Änderungs-Zeitstempel der Datei
    /// </summary>
    public AvaDateTime LastWriteTime;

    public ImportedFile()
    {
    }

    public ImportedFile(string filePath)
    {
        // Only the path is made absolute; the time is read from the path as passed in.
        FilePath = Path.GetFullPath(filePath);
        // If the file does not exist, File.GetLastWriteTime returns a fixed placeholder time and
        // throws nothing.
        LastWriteTime = new AvaDateTime(File.GetLastWriteTime(filePath), true);
    }

    public ImportedFile(ImportedFile imf)
    {
        FilePath = imf.FilePath;
        LastWriteTime = new AvaDateTime(imf.LastWriteTime);
    }

    /// <summary>
    /// Gibt an, ob in dising Instance Daten vorgelegen haben.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(FilePath) || !LastWriteTime.IsValid();
    }

    /// <summary>
    /// Gibt an, ob der Inhalt dieses Import-Objekts mit dem des vorgelegten Objekts übereinstimmt.
    /// Wenn das Objekt denen des vorgelegten ImportedFile-Objekts gleicht, wird die Methode "true" zurückgegeben.
    /// </summary>
    public bool IsEqual(ImportedFile imf)
    {
        // Compares the raw paths, whereas the IAvaCollectionItem overload compares the normalised
        // Index.
        return FilePath == imf.FilePath && LastWriteTime.IsEqual(imf.LastWriteTime, false);
    }

    /// <summary>
    /// Collection key: the same file spelled in different ways maps to one entry.
    /// </summary>
    public string Index => ConvertUtils.NormalizeFilepath(FilePath);

    public string AlternativeSortOrder => LastWriteTime.ToDateString8();

    public bool IsEqual(IAvaCollectionItem item)
    {
        if(item is not ImportedFile imf)
        {
            return false;
        }

        return Index == imf.Index
            && LastWriteTime.IsEqual(imf.LastWriteTime, false);
    }
}
