using System.Text;

namespace LanbeVio.DataTypes.Preis.Kostengruppe
{
    /// <summary>
    /// single kostengruppe entry of the repository kostengruppe file e.g. "311 Baugrube"
    /// </summary>
    public class Kostengruppe : IAvaCollectionItem
    {
        public string Bezeichnung;
        public string Level1;
        public string Level2;
        public string Level3;
        /// <summary>Number of positions assigned to the group (the overview's usage column).</summary>
        public int UsedCount;

        /// <summary>
        /// Levels are joined without separators, e.g. "3", "1", "1" give "311".
        /// </summary>
        public string Nummer => $"{Level1}{Level2}{Level3}";

        /// <summary>
        /// level of the kostengruppe
        /// </summary>
        public int Level
            => !string.IsNullOrEmpty(Level3) ? 3
               : !string.IsNullOrEmpty(Level2) ? 2
               : !string.IsNullOrEmpty(Level1) ? 1
               : 0;
        
        /// <summary>
        /// Its structure [1,0,0] keeps only the first character, so its number is "Z".
        /// </summary>
        public static Kostengruppe NotAssignedToAnyKg()
            => new("Z", "Nicht zugeordnet", [1, 0, 0]);

        public Kostengruppe(string l1, string l2, string l3, string bezeichnung)
        {
            Level1 = l1;
            Level2 = l2;
            Level3 = l3;
            Bezeichnung = bezeichnung;
        }
        public Kostengruppe(Kostengruppe kg) : this(kg.Level1, kg.Level2, kg.Level3, kg.Bezeichnung)
        { }

        /// <summary>
        ///     Constructor setting the instance using an int array for the gliederung of the repository kostengruppe file and
        ///     splitting the kostengruppe number accordingly.
        /// </summary>
        /// <param name="nummer">kostengruppe number of the current kostengruppe</param>
        /// <param name="bezeichnung">name of the current kostengruppe</param>
        /// <param name="gliederung">array of the levels of the repository kostengruppe file</param>
        public Kostengruppe(string nummer, string bezeichnung, int[] gliederung)
        {
            var sb = new StringBuilder("");
            // Pads the number with spaces to the total length, so the substrings below never run
            // past its end.
            for (var i = 0; i < KostengruppenFile.GetGliederungsQuersumme(gliederung); i++)
            {
                if (nummer.Length > i)
                    sb.Append(nummer[i]);
                else
                    sb.Append(" ");
            }
            var nummerTmp = sb.ToString();
            Level1 = nummerTmp[..gliederung[0]];
            Level2 = nummerTmp.Substring(gliederung[0], gliederung[1]);
            // Levels that are only padding become empty strings, so Level reports the depth
            // actually present.
            if (string.IsNullOrWhiteSpace(Level2))
                Level2 = "";
            Level3 = nummerTmp.Substring(gliederung[0] + gliederung[1], gliederung[2]);
            if (string.IsNullOrWhiteSpace(Level3))
                Level3 = "";
            Bezeichnung = bezeichnung;
        }

        public string Index => Nummer;

        /// <summary>
        /// Equality compares the number and the name.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not Kostengruppe kg)
                return false;
            return Bezeichnung == kg.Bezeichnung && Nummer == kg.Nummer;
        }

        /// <summary>
        /// returns the string of the kostengruppe "311-Baugrube"
        /// </summary>
        public override string ToString() => $"{Nummer}-{Bezeichnung}";
    }

    /// <summary>
    /// dictionary of kostengruppen (e.g. all kostengruppen of a repository file)
    /// </summary>
    public class KostengruppeCollection : AvaCollection<Kostengruppe>
    {
        public KostengruppeCollection() : base(true)
        {
        }

        protected override AvaCollection<Kostengruppe> GetCollectionConstructor()
            => new KostengruppeCollection();

        protected override Kostengruppe Copy(Kostengruppe item)
            => new(item);
    }
}
