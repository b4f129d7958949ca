/*
 * Holds one K4 sheet with title, comment, lines and folder and extension constants. Unlike K2Data,
 * only a missing title makes it empty, so a titled sheet without lines is not empty.
 */
namespace AVAKalkulation.DataTypes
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
            return string.IsNullOrEmpty(Bezeichnung);
        }

        public override string ToString()
        {
            return Bezeichnung;
        }

    }
}
