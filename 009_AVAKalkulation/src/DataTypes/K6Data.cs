namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Object representing an K6 Form, with its data like Name and Lines
    /// </summary>
    public class K6Data
    {
        public const string FolderName = "K6";
        public const string FileExtension = ".AK6";

        public string Bezeichnung;
        public string Kommentar;
        public K6LineCol Lines;

        public K6Data()
        {
            Bezeichnung = "";
            Lines = new K6LineCol();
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
