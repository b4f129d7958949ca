
/*
 * Holds user-entered data for one invoice (external number, date, four amounts) and a collection
 * that duplicates items through the copy constructor.
 */
namespace LanbeVio.DataTypes.Abre
{
    public class KostentraegerRechnungUserData : IAvaCollectionItem
    {
        public Rechnung Parent { get; set; } = null;
        /// <summary>
        /// The index comes from Parent when one is set, otherwise from IndexImport, otherwise "".
        /// Two unattached items without an import index therefore share the index "".
        /// </summary>
        public string Index => Parent?.Index ?? IndexImport ?? "";

        public string RechnungsnummerExtern { get; set; } = null;

        public AvaDateTime RechnungsDatum { get; set; } = null;

        public decimal RechnungsSum { get; set; } = default;
        public decimal AngewiesenSum { get; set; } = default;
        public decimal Sicherstellung { get; set; } = default;
        public decimal Ruecklass { get; set; } = default;

        public string IndexImport { get; set; } = null;

        public KostentraegerRechnungUserData() { }

        public KostentraegerRechnungUserData(KostentraegerRechnungUserData kData)
        {
            // Parent is shared by reference, while the date below is rebuilt, so changing the
            // copy's date leaves the source untouched.
            Parent = kData.Parent;
            RechnungsnummerExtern = kData.RechnungsnummerExtern;
            RechnungsDatum = kData.RechnungsDatum == null ? null : new AvaDateTime(kData.RechnungsDatum);
            RechnungsSum = kData.RechnungsSum;
            AngewiesenSum = kData.AngewiesenSum;
            Sicherstellung = kData.Sicherstellung;
            Ruecklass = kData.Ruecklass;
            IndexImport = kData.IndexImport;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not KostentraegerRechnungUserData kData)
            {
                return false;
            }
            // Only the index, external number and date decide equality, so two items differing
            // only in their amounts count as equal.
            return Index == kData.Index
                && RechnungsnummerExtern == kData.RechnungsnummerExtern
                && AvaDateTime.IsEqual(RechnungsDatum, kData.RechnungsDatum);
        }
    }

    public class KostentraegerRechnungsUserDataCollection : AvaCollection<KostentraegerRechnungUserData>
    {
        protected override AvaCollection<KostentraegerRechnungUserData> GetCollectionConstructor()
        {
            return new KostentraegerRechnungsUserDataCollection();
        }

        protected override KostentraegerRechnungUserData Copy(KostentraegerRechnungUserData item)
        {
            return new KostentraegerRechnungUserData(item);
        }

        public KostentraegerRechnungsUserDataCollection()
            : base(true)
        {

        }
    }
}
