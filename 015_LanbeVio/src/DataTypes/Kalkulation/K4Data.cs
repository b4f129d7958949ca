/*
 * Holds a named set of lines with a comment; the data counts as empty when it has no lines,
 * whatever its name or comment says.
 */
namespace LanbeVio.DataTypes.Kalkulation
{
    public class K4Data
    {
        public const string FolderName = "K4";
        public const string FileExtension = ".AK4";
        public string Bezeichnung;
        public string Kommentar;
        public K4LineCol Lines;
        public K4Data()
        {
            Bezeichnung = "";
            Lines = new K4LineCol();
        }
        public bool IsEmpty() 
        { 
            return Lines.Count == 0; 
        }
        public override string ToString() 
        { 
            return Bezeichnung; 
        }
    }
}
