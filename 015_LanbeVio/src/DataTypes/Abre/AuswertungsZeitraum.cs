/*
 * Models billing evaluation periods and the collection that orders them. Each period has a start
 * date and an optional end date, a global auxiliary calculation created with the period as its
 * owner, a comment, at most one down-payment invoice plus further invoices, and a closed flag. Its
 * three-digit Index keys the period in the collection and in calculation lookups. The collection
 * creates the next period, merges an edited copy back in while pruning removed periods from the
 * project data, keeps only the latest period open, and answers questions across all periods'
 * invoices.
 */
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Text;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Abre
{
    public class AuswertungsZeitraum : IAvaSortOrderManagement, ICalcGroup, IManageableAvaCollectionItem
    {
        public AvaDateTime StartDate;
        public AvaDateTime EndDate;
        public AusmassBerechnung GlobalHilfsberechnung;
        public LargeString? Comment;
        public Abschlagsrechnung? Abschlagsrechnung;
        public RechnungCollection AdditionalRechnungen;
        public bool IsClosed;

        public string Index => Id.ToString("000");
        public string StartDateStr => StartDate.ToShortDateString();
        public string EndDateStr => EndDate.ToShortDateString();

        public int Id { get; set; }
        public int LineExtender { get; set; }

        public string ManagerUiKeyCol { get => Index; set => Id = int.Parse(value); }
        public string ManagerUiDataCol { get => (string)(Comment ?? (LargeString)""); set => Comment = new LargeString(value); }

        public AuswertungsZeitraum()
        {
            StartDate = new AvaDateTime(DateTime.Now, false);
            EndDate = new AvaDateTime(false);
            GlobalHilfsberechnung = new AusmassBerechnung(MbType.AbrechnungGlobaleHilfsberechnung, this);
            Abschlagsrechnung = null;
            AdditionalRechnungen = new RechnungCollection();
        }

        public AuswertungsZeitraum(int id, DateTime startDate)
        {
            Id = id;
            StartDate = new AvaDateTime(startDate, false);
            EndDate = new AvaDateTime(false);
            GlobalHilfsberechnung = new AusmassBerechnung(MbType.AbrechnungGlobaleHilfsberechnung, this);
            Abschlagsrechnung = null;
            AdditionalRechnungen = new RechnungCollection();
        }

        public AuswertungsZeitraum(AuswertungsZeitraum az)
        {
            Update(az);
        }

        /// <summary>
        /// Copies each member through its copy constructor, Copy or ItemCopy; the Id is copied too,
        /// so the copy has the same Index as the original.
        /// </summary>
        public void Update(AuswertungsZeitraum az)
        {
            StartDate = new AvaDateTime(az.StartDate);
            EndDate = new AvaDateTime(az.EndDate);
            GlobalHilfsberechnung = (AusmassBerechnung)az.GlobalHilfsberechnung.ItemCopy();
            Comment = LargeString.Copy(az.Comment);
            Id = az.Id;
            IsClosed = az.IsClosed;
            if (az.Abschlagsrechnung != null)
            {
                Abschlagsrechnung = (Abschlagsrechnung)az.Abschlagsrechnung.Copy();
            }
            AdditionalRechnungen = (RechnungCollection)az.AdditionalRechnungen.ItemCopy();
        }

        /// <summary>
        /// Every period reports itself as active.
        /// </summary>
        public bool IsActive()
        {
            return true;
        }

        public override string ToString()
        {
            return $"{Id}: {ToDateString()}";
        }

        public string ToTitleString()
        {
            return $"AZ {Id}";
        }

        public string ToDateString()
        {
            // An end date that is not valid means the period is still open, and the text becomes
            // "Seit " followed by the start date.
            return EndDate.IsValid() ? StartDateStr + " - " + EndDateStr : "Seit " + StartDateStr;
        }

        /// <summary>
        /// Compares start dates only; end dates play no part.
        /// </summary>
        public bool IsBefore(AuswertungsZeitraum az)
        {
            return StartDate.ToDateTime() < az.StartDate.ToDateTime();
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not AuswertungsZeitraum az)
            {
                return false;
            }
            // Compares the Id, both dates, the auxiliary calculation, the closed flag, the comment
            // and the down-payment invoice; the additional invoices do not take part.
            return az.Id == Id
                && az.StartDate.IsEqual(StartDate, false)
                && az.EndDate.IsEqual(EndDate, false)
                && az.GlobalHilfsberechnung.IsEqual(GlobalHilfsberechnung)
                && az.IsClosed == IsClosed
                && LargeString.IsEqual(az.Comment, Comment, StringComparison.CurrentCulture)
                && Abschlagsrechnung.IsEqual(Abschlagsrechnung, az.Abschlagsrechnung);
        }

        public string GetIndex()
        {
            return Index;
        }

        public string GetNumber()
        {
            return Id.ToString();
        }

        public string GetBezeichnung()
        {
            return Id.ToString();
        }
    }

    public class AuswertungsZeitraumCollection : AvaCollection<AuswertungsZeitraum>
    {
        public AuswertungsZeitraumCollection() : base(true) { }

        public AuswertungsZeitraumCollection(AuswertungsZeitraumCollection azCol) : base(azCol)
        {

        }

        protected override AvaCollection<AuswertungsZeitraum> GetCollectionConstructor() => new AuswertungsZeitraumCollection();

        protected override AuswertungsZeitraum Copy(AuswertungsZeitraum item) => new AuswertungsZeitraum(item);

        /// <summary>
        /// Merges an edited copy of the periods. An edited period whose index appears as a value in
        /// oldToNewMap is matched to the old key. For a match, only the start date, end date and
        /// comment are taken over, so invoices, calculation and closed flag are kept; unmatched
        /// periods are added as they are. Periods left untouched are removed together with their
        /// data, then the indexes are refreshed and every period except the last is marked closed.
        /// </summary>
        public void UpdateAzData(AuswertungsZeitraumCollection updatedCollection, AbreProjectData abreData, Dictionary<string, string> oldToNewMap)
        {
            List<AuswertungsZeitraum> updatedElements = new List<AuswertungsZeitraum>();
            foreach (AuswertungsZeitraum az in updatedCollection)
            {
                string elIndex = az.Index;
                if (oldToNewMap.ContainsValue(az.Index))
                {
                    elIndex = oldToNewMap.First(m => m.Value == az.Index).Key;
                }
                if (Contains(elIndex))
                {
                    this[elIndex].StartDate = new AvaDateTime(az.StartDate);
                    this[elIndex].EndDate = new AvaDateTime(az.EndDate);
                    this[elIndex].Comment = LargeString.Copy(az.Comment);
                    updatedElements.Add(this[elIndex]);
                }
                else
                {
                    Add(az);
                    updatedElements.Add(az);
                }
            }
            // Iterates over a snapshot because Remove changes the collection.
            foreach (AuswertungsZeitraum az in this.ToList())
            {
                if (!updatedElements.Contains(az))
                {
                    Remove(az);
                    RemoveAzFromAbreData(abreData, az);
                }
            }
            UpdateIndex();
            SetClosedAzStatus(this.LastOrDefault());
        }

        /// <summary>
        /// Marks every period closed except latestAz; passing null closes them all.
        /// </summary>
        public void SetClosedAzStatus(AuswertungsZeitraum? latestAz)
        {
            foreach (AuswertungsZeitraum az in this)
            {
                az.IsClosed = az != latestAz;
            }
        }

        /// <summary>
        /// Drops every AmBl entry bound to the removed period, plus the quantities stored under the
        /// period's Index.
        /// </summary>
        private static void RemoveAzFromAbreData(AbreProjectData abreData, AuswertungsZeitraum az)
        {
            foreach (AbreAmBl amBl in abreData.AmBlCol.ToList())
            {
                if (amBl.Az == az)
                {
                    abreData.AmBlCol.Remove(amBl);
                }
            }
            if (abreData.AbrechnungsMengen.Contains(az.Index))
            {
                abreData.AbrechnungsMengen.Remove(az.Index);
            }
        }

        /// <summary>
        /// Builds the period after the last one in sort order, with an Id one higher. An empty
        /// collection yields Id 1 starting now. If the last period starts today or later, the new
        /// one starts the following day, so a last start of tomorrow gives a start of the day after
        /// tomorrow; otherwise the new period starts now.
        /// </summary>
        public AuswertungsZeitraum CreateNextAz()
        {
            AuswertungsZeitraum? last = GetListBySortId().LastOrDefault();
            if (last == null)
            {
                return new AuswertungsZeitraum(1, DateTime.Now);
            }
            if (last.StartDate.CompareTo(new AvaDateTime(DateTime.Now, false), AvaDateTime.DateComparison.Days) != -1)
            {
                return new AuswertungsZeitraum(last.Id + 1, last.StartDate.ToDateTime().AddDays(1));
            }
            return new AuswertungsZeitraum(last.Id + 1, DateTime.Now);
        }

        /// <summary>
        /// Walks the collection by position and returns the item just before currentAz. It returns
        /// null for the first item, for an item not in the collection, and when there are fewer
        /// than two items.
        /// </summary>
        public AuswertungsZeitraum? GetPreviousAz(AuswertungsZeitraum currentAz)
        {
            if (Count > 1)
            {
                AuswertungsZeitraum? previousAz = null;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i] == currentAz)
                    {
                        return previousAz;
                    }
                    previousAz = this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Keyed by Index, so two periods with the same Index make Add throw.
        /// </summary>
        public Dictionary<string, ICalcGroup> ToDictionary()
        {
            Dictionary<string, ICalcGroup> dict = new();
            foreach (AuswertungsZeitraum az in this)
            {
                dict.Add(az.Index, az);
            }
            return dict;
        }

        /// <summary>
        /// Collects periods in ToDictionary order up to and including currentCg; if currentCg is
        /// not found, every period is returned.
        /// </summary>
        public List<ICalcGroup> GetActiveCalcGroups(ICalcGroup currentCg)
        {
            List<ICalcGroup> acgs = new();
            foreach (ICalcGroup cg in ToDictionary().Values)
            {
                acgs.Add(cg);
                if (currentCg == cg)
                {
                    break;
                }
            }
            return acgs;
        }

        public bool ContainsAnyRegierechnung()
        {
            foreach (AuswertungsZeitraum az in this)
            {
                foreach (Rechnung r in az.AdditionalRechnungen)
                {
                    if (r is Regierechnung)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool ContainsAnyEinzelrechnung()
        {
            foreach (AuswertungsZeitraum az in this)
            {
                // Counts only invoices that are an Einzelrechnung but not a Regierechnung, which
                // keeps them apart from the check above.
                if (az.AdditionalRechnungen.Any(r => r is Einzelrechnung and not Regierechnung))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsSkontoInAnyAbschlagsrechnung()
        {
            foreach (AuswertungsZeitraum az in this)
            {
                // A period without a down-payment invoice counts as having no Skonto.
                if (az.Abschlagsrechnung?.Settings.SkontoData.SkontoActive ?? false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists the down-payment invoices in collection order, skipping periods that have none.
        /// </summary>
        public List<Rechnung> GetAllAbschlagsrechnungen()
        {
            List<Rechnung> arList = new();
            foreach (AuswertungsZeitraum az in this)
            {
                if (az.Abschlagsrechnung != null)
                {
                    arList.Add(az.Abschlagsrechnung);
                }
            }
            return arList;
        }
    }
}
