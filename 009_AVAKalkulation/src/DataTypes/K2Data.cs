/*
 * Holds one K2 sheet: its title, a comment, its lines and the folder and extension constants.
 * IsEmpty is true without a title or when it has no lines.
 */
using LanbeVio.DataTypes;

namespace AVAKalkulation.DataTypes
{
    public class K2Data
    {
        public string Bezeichnung;
        public string Kommentar;
        public K2LineCol Lines;

        public const string FolderName = "K2";
        public const string FileExtension = ".AK2";

        public K2Data()
        {
            Bezeichnung = "";
            Lines = new K2LineCol();
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Bezeichnung) || Lines.Count == 0;
        }

        public override string ToString()
        {
            return Bezeichnung;
        }

    }
}
