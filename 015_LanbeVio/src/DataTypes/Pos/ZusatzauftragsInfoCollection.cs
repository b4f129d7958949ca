/*
 * Keeps, per position, a list of numbered changes, each with a status, an optional price, a
 * quantity and a flag, and gathers such records in an AvaCollection. Copying goes through copy
 * constructors: a record's PosRef is assigned as is, while its changes are copied through
 * ItemCopy. ToZaImportMap regroups all records by change Id into status lookups keyed by position
 * index.
 */
namespace LanbeVio.DataTypes.Pos;

public class ZusatzauftragsInfo : IAvaCollectionItem
{
    public enum Status
    {
        Beantragt, Genehmigt, Abgelehnt,

        // Names the billing module (010) uses.
        NochNichtAbgerechnet,
    }

    public Position? PosRef;

    public decimal AuftragMenge;
    public ChangeCollection Changes;
    public string Index => PosRef?.Index ?? "";

    public class Change : IAvaCollectionItem
    {
        public int Id;
        public bool IsVertragsanpassung;
        public Status ZaStatus;
        public Preis.PreisClass? Preis;
        public decimal Menge;
        public bool ChangeToNormalposition;
        /// <summary>
        /// 'V' for a Vertragsanpassung, 'Z' otherwise, then Id with at least three digits. E.g. Id
        /// 7 gives 'Z007', and Id 1234 gives 'Z1234' with no truncation.
        /// </summary>
        public string Index => (IsVertragsanpassung ? "V" : "Z") + Id.ToString("000");

        public Change() { }

        public Change(Change c)
        {
            this.Id = c.Id;
            this.IsVertragsanpassung = c.IsVertragsanpassung;
            this.ZaStatus = c.ZaStatus;
            this.Preis = new Preis.PreisClass(c.Preis);
            this.Menge = c.Menge;
            this.ChangeToNormalposition = c.ChangeToNormalposition;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not Change c)
            {
                return false;
            }

            return this.Id == c.Id && this.IsVertragsanpassung == c.IsVertragsanpassung &&
                   this.ZaStatus == c.ZaStatus &&
                   this.Preis == new Preis.PreisClass(c.Preis) &&
                   this.Menge == c.Menge && this.ChangeToNormalposition == c.ChangeToNormalposition;
        }

        /// <summary>
        /// Empty when the price is missing or empty, the quantity is 0 and ChangeToNormalposition
        /// is false. Id and status play no part.
        /// </summary>
        public bool IsEmpty()
            => (this.Preis?.IsEmpty() ?? true) && this.Menge == 0 && !this.ChangeToNormalposition;
    }

    public class ChangeCollection : AvaCollection<Change>
    {
        public ChangeCollection() : base(true)
        {
        }

        protected override AvaCollection<Change> GetCollectionConstructor() => new ChangeCollection();
        protected override Change Copy(Change item) => new(item);
    }

    public ZusatzauftragsInfo()
    {
        this.Changes = [];
    }

    public ZusatzauftragsInfo(ZusatzauftragsInfo zi)
    {
        this.PosRef = zi.PosRef;
        this.AuftragMenge = zi.AuftragMenge;
        this.Changes = (ChangeCollection)zi.Changes.ItemCopy();
    }

    /// <summary>
    /// Compares PosRef with == and the change lists. AuftragMenge is not part of the comparison.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not ZusatzauftragsInfo zi)
        {
            return false;
        }

        return this.PosRef == zi.PosRef && this.Changes.IsEqual(zi.Changes);
    }

    /// <summary>
    /// A record with no changes counts as empty, since All over an empty sequence is true.
    /// </summary>
    public bool IsEmpty()
    {
        return Changes.All(change => change.IsEmpty());
    }
}

public class ZusatzauftragsInfoCollection : AvaCollection<ZusatzauftragsInfo>
{
    public List<Project.Kenndaten.ZusatzauftragKenndaten>? KenndatenList;

    public ZusatzauftragsInfoCollection() : base(true)
    {
    }

    protected override AvaCollection<ZusatzauftragsInfo> GetCollectionConstructor()
    {
        return new ZusatzauftragsInfoCollection();
    }

    protected override ZusatzauftragsInfo Copy(ZusatzauftragsInfo item)
    {
        return new ZusatzauftragsInfo(item);
    }

    /// <summary>
    /// Builds change Id -&gt; (PosIndex -&gt; status) across all records, with the inner
    /// SortedDictionary ordering the position indices. When two records share a PosIndex and have a
    /// change with the same Id, the later record's status overwrites the earlier one. Every record
    /// that has changes needs a PosRef, since its PosIndex is read through it.
    /// </summary>
    public Dictionary<int, SortedDictionary<string, ZusatzauftragsInfo.Status>> ToZaImportMap()
    {
        Dictionary<int, SortedDictionary<string, ZusatzauftragsInfo.Status>> map = [];
        foreach (var zi in this)
        {
            foreach (var change in zi.Changes)
            {
                if (!map.ContainsKey(change.Id))
                {
                    map.Add(change.Id, []);
                }
                map[change.Id][zi.PosRef!.PosIndex] = change.ZaStatus;
            }
        }
        return map;
    }
}
