/*
 * Holds a named set of K2 lines with an optional comment. It counts as empty when it has no lines.
 */
namespace LanbeVio.DataTypes.Kalkulation;

public class K2Data
{
    public const string FolderName = "K2";
    public const string FileExtension = ".AK2";

    public string Bezeichnung;
    public string? Kommentar;
    public K2LineCol Lines;

    public K2Data()
    {
        Bezeichnung = "";
        Lines = [];
    }
    public bool IsEmpty()
    {
        // Bezeichnung and Kommentar are ignored here.
        return Lines.Count == 0;
    }
    public override string ToString()
    {
        return Bezeichnung;
    }
}
