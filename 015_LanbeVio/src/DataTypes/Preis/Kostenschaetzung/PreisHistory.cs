/*
 * Records one price observation for an estimate: the price, its date, the index it was captured
 * under, a minimum-price factor and, for the bid-comparison and estimate sources, the project, LV
 * and bidder it came from. DataType selects how Name is built, and Name together with the date
 * string and the Mfv suffix forms Index, the key the owning collection stores the entry under. The
 * constructors differ by source. The copy constructor and Update rebuild price, date and index
 * through their copy constructors. IsDataEqual and HasSameOrigin are the two identity tests the
 * collection uses to decide whether a new entry is merged, rejected or added.
 */
using System;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    public class PreisHistory : IManageableAvaCollectionItem, IAvaCollectionItem, IAvaSortOrder
    {
        /// <summary>
        /// Source of the entry. It decides how Name is composed and which collection filters pick
        /// the entry up.
        /// </summary>
        public enum Type
        { 
            SpiegelPreis,
            Kostenschaetzung,
            ManualInput,
            OldFormat
        }

        public bool Active;
        public string ProjektName;
        public string LvName;
        public string BieterName;
        /// <summary>
        /// Suffix appended to Index so that entries with the same date string and name get distinct
        /// keys. The collection assigns it when keys collide.
        /// </summary>
        public string Mfv;

        public PreisClass Preis;
        public AvaDateTime PreisDate;
        public PreisIndex PreisIndex;
        /// <summary>
        /// Multiplier applied to the indexed price when the collection computes the minimum price.
        /// A value of zero is treated there as 1.
        /// </summary>
        public decimal MinPreisFactor;

        public Type DataType;

        /// <summary>
        /// Both origin-based types give names like "P1_LV2_B3". The other two types give fixed
        /// labels, so all manual entries share one name and all old-format entries share another.
        /// </summary>
        public string Name
        {
            get
            {
                string res;
                switch (DataType)
                {
                    case Type.SpiegelPreis:
                        res = ProjektName + "_" + LvName + "_" + BieterName;
                        break;
                    case Type.Kostenschaetzung:
                        res = ProjektName + "_" + LvName + "_" + BieterName;
                        break;
                    case Type.ManualInput:
                        res = "Manuelle Preiseingabe";
                        break;
                    case Type.OldFormat:
                        res = "Preis aus altem Schaetzpreisformat";
                        break;
                    default:
                        res = "";
                        break;
                }
                return res;
            }
        }

        /// <summary>
        /// Creates a bid-comparison entry. Price and date are copied, but the given index object is
        /// stored as passed and stays shared with the caller.
        /// </summary>
        public PreisHistory(string project, string lv, string bieter, PreisClass preis, AvaDateTime preisDate, PreisIndex preisIndex, decimal minPreisFactor)
        {
            Active = true;
            ProjektName = project;
            LvName = lv;
            BieterName = bieter;
            DataType = Type.SpiegelPreis;
            Preis = new PreisClass(preis);
            PreisDate = new AvaDateTime(preisDate);
            PreisIndex = preisIndex;
            MinPreisFactor = minPreisFactor;
        }

        /// <summary>
        /// Chains to the index constructor with a default index, giving a manual entry whose
        /// indices are all 100.
        /// </summary>
        public PreisHistory() : this(new PreisIndex()) { }

        /// <summary>
        /// Goes through the old-format constructor for price, current date and factor 1, then
        /// relabels the entry as manual input.
        /// </summary>
        public PreisHistory(PreisIndex preisIndex) : this(new PreisClass(), preisIndex)
        {
            DataType = Type.ManualInput;
        }

        /// <summary>
        /// Old-format entries get no origin names, so HasOrigin is false for them, and the price
        /// date is the moment of creation.
        /// </summary>
        public PreisHistory(PreisClass preis, PreisIndex preisIndex)
        {
            DataType = Type.OldFormat;
            Preis = new PreisClass(preis);
            PreisIndex = preisIndex;
            PreisDate = new AvaDateTime(DateTime.Now, false);
            Active = true;
            MinPreisFactor = 1;
        }

        public PreisHistory(PreisHistory phi)
        {
            Update(phi);
        }

        /// <summary>
        /// Uses the estimate's mean price as this entry's price. Because the bidder name is fixed,
        /// Name ends in that label.
        /// </summary>
        public PreisHistory(string project, string lv, SchaetzDatenPreisProjekt sdpp, AvaDateTime exportDate, PreisIndex preisIndex)
        {
            Active = true;
            ProjektName = project;
            LvName = lv;
            BieterName = "Kostenschätzung";
            DataType = Type.Kostenschaetzung;
            Preis = new PreisClass(sdpp.MittelPreis);
            PreisDate = new AvaDateTime(exportDate);
            PreisIndex = preisIndex;
            MinPreisFactor = 1;
        }

        /// <summary>
        /// Overwrites every field from phi and builds new date, index and price objects from phi's.
        /// </summary>
        public void Update(PreisHistory phi)
        {
            Active = phi.Active;
            DataType = phi.DataType;
            ProjektName = phi.ProjektName;
            LvName = phi.LvName;
            BieterName = phi.BieterName;
            Mfv = phi.Mfv;
            PreisDate = new AvaDateTime(phi.PreisDate);
            PreisIndex = new PreisIndex(phi.PreisIndex);
            Preis = new PreisClass(phi.Preis);
            MinPreisFactor = phi.MinPreisFactor;
        }

        /// <summary>
        /// Collection key made of the 8-character date string, "_", Name and Mfv. Changing any of
        /// these after insertion requires the collection's UpdateIndex.
        /// </summary>
        public string Index
        {
            get
            {
                return PreisDate.ToDateString8() + "_" + this.Name + Mfv;
            }
        }

        public string AlternativeSortOrder
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// Full equality: the data fields plus origin, suffix, date, index, factor and active flag.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            PreisHistory phi = item as PreisHistory;
            if (phi == null)
            {
                return false;
            }
            return IsDataEqual(phi) && ProjektName == phi.ProjektName && LvName == phi.LvName && BieterName == phi.BieterName && Mfv == phi.Mfv && PreisDate.IsEqual(phi.PreisDate, false) && PreisIndex.IsEqual(phi.PreisIndex) && MinPreisFactor == phi.MinPreisFactor && Active == phi.Active;
        }

        /// <summary>
        /// Compares only type, name and price, ignoring date, index and origin. AddSafe uses it to
        /// find an origin-less entry that a new one can overwrite.
        /// </summary>
        public bool IsDataEqual(PreisHistory phi)
        {
            return DataType == phi.DataType && Name == phi.Name && Preis.IsEqual(phi.Preis);
        }

        /// <summary>
        /// True if any of the three origin names is non-empty.
        /// </summary>
        public bool HasOrigin
        {
            get
            {
                return !string.IsNullOrEmpty(ProjektName) || !string.IsNullOrEmpty(LvName) || !string.IsNullOrEmpty(BieterName);
            }
        }

        /// <summary>
        /// Both entries must have an origin, and all three names must match case-insensitively with
        /// null treated as empty. For example, ("P", null, "B") matches ("p", "", "b").
        /// </summary>
        public bool HasSameOrigin(PreisHistory other)
        {
            if (HasOrigin && other.HasOrigin)
            {
                if (string.Equals(ProjektName ?? "", other.ProjektName ?? "", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (string.Equals(LvName ?? "", other.LvName ?? "", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return string.Equals(BieterName ?? "", other.BieterName ?? "", StringComparison.InvariantCultureIgnoreCase);
                    }
                }
            }
            return false;
        }

        public string ManagerUiKeyCol
        {
            get
            {
                return Index;
            }
            set
            {

            }
        }

        public string ManagerUiDataCol
        {
            get
            {
                return Preis.GetGesamtpreisString(Globals.NfpPreise, 1, 2);
            }
            set
            {

            }
        }

        public bool IsEmpty()
        {
            return Preis.IsEmpty();
        }
    }
}
