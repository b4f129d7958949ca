/*
 * Stores key data for a contract: its number, an LvBezeichnung text, an optional note and a
 * processing date. The collection below keys these records by number and copies items through the
 * copy constructor.
 */
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.DataTypes.Abre
{
    public class AuftragsKenndaten : IAvaCollectionItem
    {
        public int Auftragsnummer;
        public string LvBezeichnung;
        public LargeString? Notiz;
        public AvaDateTime BearbeitungsstandDate;
        /// <summary>
        /// The number is zero-padded to three digits and serves as the collection key; new records
        /// start at 0, giving "000".
        /// </summary>
        public string Index => Auftragsnummer.ToString("000");

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not AuftragsKenndaten kenndaten)
            {
                return false;
            }
            // Notes are compared culture-sensitively, and dates go through AvaDateTime.IsEqual
            // with its flag set to false.
            return Auftragsnummer == kenndaten.Auftragsnummer
                && LvBezeichnung == kenndaten.LvBezeichnung
                && LargeString.IsEqual(Notiz, kenndaten.Notiz, StringComparison.CurrentCulture)
                && BearbeitungsstandDate.IsEqual(kenndaten.BearbeitungsstandDate, false);
        }

        public AuftragsKenndaten(string lvBezeichnung = "", LargeString? notiz = null, AvaDateTime? bearbeitungsstandDate = null)
        {
            Auftragsnummer = 0;
            LvBezeichnung = lvBezeichnung;
            Notiz = notiz;
            BearbeitungsstandDate = bearbeitungsstandDate ?? new AvaDateTime();
        }

        public AuftragsKenndaten(AuftragsKenndaten ak)
        {
            Update(ak);
        }

        public void Update(AuftragsKenndaten ak)
        {
            Auftragsnummer = ak.Auftragsnummer;
            LvBezeichnung = ak.LvBezeichnung;
            // The date is rebuilt through its copy constructor, while the note is assigned
            // directly.
            Notiz = ak.Notiz;
            BearbeitungsstandDate = new AvaDateTime(ak.BearbeitungsstandDate);
        }
    }

    public class AuftragsKenndatenCollection : AvaCollection<AuftragsKenndaten>
    {
        public AuftragsKenndatenCollection() : base(true) { }

        protected override AvaCollection<AuftragsKenndaten> GetCollectionConstructor() => new AuftragsKenndatenCollection();

        protected override AuftragsKenndaten Copy(AuftragsKenndaten item) => new AuftragsKenndaten(item);
    }
}
