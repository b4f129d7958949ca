/*
 * Holds what is recorded for one bidder: display name, company and person contact, currency,
 * several price and discount collections, and cash-discount data. The copy constructor runs
 * Update, which replaces every field with fresh objects: contacts and Skonto through their copy
 * constructors, collections through ItemCopy cast back to their concrete types. IsEmpty and
 * IsEqual check the data field by field.
 */
using LanbeVio.DataTypes.Contact;
using System;
using LanbeVio.DataTypes.Preis;

namespace LanbeVio.DataTypes.Project
{
    #region BieterData

    [Serializable]
    public class BieterClass
    {
        #region Public Properties

        #region Data
        public string DisplayName; //leer = Company.FirmenName OR Person.Nachname
        public ContactInfoFirma Company;
        public ContactInfoPerson Person;
        public string Currency;
        public PositionPreisCollection ProjectPreise;
        public Preis.Discount.NachlassCollection Discounts;
        public Preis.Spiegel.KontrollpreisCollection Kontrollsummen;
        public PreisSnapshotCollection PreisSnapshots;
        public PosDiscountCollection PosDiscounts;
        public PositionPreisCollection CalculationPreise;

        public Skonto SkontoData;
        public bool FromKostenschaetzung;

        #endregion

        #region LogicalProperties

        public virtual bool IsVirtualBieter { get; set; }

        /// <summary>
        /// Person.Nachname is used only when Company.IsEmpty() is true, so a non-empty company with
        /// a blank FirmenName yields a blank name.
        /// </summary>
        public string Name { get { 
                if (!string.IsNullOrEmpty(DisplayName)) return DisplayName;
                if (Company.IsEmpty()) return Person.Nachname;
                return Company.FirmenName; } }
        /// <summary>
        /// The entry stored under the empty key counts as the end discount; true only when that
        /// entry exists and is not empty.
        /// </summary>
        public bool IsEndDiscountExisting => Discounts.Contains("") && !Discounts[""].IsEmpty();
        #endregion

        #endregion

        #region Public Functions

        public BieterClass()
        {
            DisplayName = "";
            Company = new ContactInfoFirma();
            Person = new ContactInfoPerson();
            Currency = "";
            ProjectPreise = new PositionPreisCollection();
            Discounts = new Preis.Discount.NachlassCollection();
            Kontrollsummen = new Preis.Spiegel.KontrollpreisCollection();
            PreisSnapshots = new PreisSnapshotCollection();
            PosDiscounts = new PosDiscountCollection();
            CalculationPreise = new PositionPreisCollection();
            SkontoData = new Skonto();
            FromKostenschaetzung = false;
            IsVirtualBieter = false;
        }

        /// <summary>
        /// Does not run the parameterless constructor, so Update has to assign every field.
        /// </summary>
        public BieterClass(BieterClass b)
        {
            Update(b);
        }

        /// <summary>
        /// ItemCopy builds its result through GetCollectionConstructor, so each cast holds only if
        /// that returns the field's concrete type. Items are copied by each collection's Copy, so
        /// b's collections are not shared with this instance.
        /// </summary>
        public void Update(BieterClass b)
        {
            DisplayName = b.DisplayName;
            Company = new ContactInfoFirma(b.Company);
            Person = new ContactInfoPerson(b.Person);
            Currency = b.Currency;
            ProjectPreise = (PositionPreisCollection)b.ProjectPreise.ItemCopy();
            Discounts = (Preis.Discount.NachlassCollection)b.Discounts.ItemCopy();
            Kontrollsummen = (Preis.Spiegel.KontrollpreisCollection)b.Kontrollsummen.ItemCopy();
            PreisSnapshots = (PreisSnapshotCollection)b.PreisSnapshots.ItemCopy();
            PosDiscounts = (PosDiscountCollection)b.PosDiscounts.ItemCopy();
            CalculationPreise = (PositionPreisCollection)b.CalculationPreise.ItemCopy();
            SkontoData = new Skonto(b.SkontoData);
            FromKostenschaetzung = b.FromKostenschaetzung;
            IsVirtualBieter = b.IsVirtualBieter;
        }

        /// <summary>
        /// Currency, DisplayName, Kontrollsummen, PosDiscounts, CalculationPreise and SkontoData
        /// are not considered.
        /// </summary>
        public bool IsEmpty()
        {
            return Company.IsEmpty() && Person.IsEmpty() && Discounts.Count == 0 && ProjectPreise.Count == 0 && PreisSnapshots.Count == 0;
        }

        /// <summary>
        /// IsVirtualBieter is not part of the comparison; b must not be null.
        /// </summary>
        public bool IsEqual(BieterClass b)
        {
            return DisplayName == b.DisplayName &&
                   Company.IsEqual(b.Company) &&
                   Person.IsEqual(b.Person) &&
                   Currency == b.Currency &&
                   ProjectPreise.IsEqual(b.ProjectPreise) &&
                   Discounts.IsEqual(b.Discounts) &&
                   Kontrollsummen.IsEqual(b.Kontrollsummen) &&
                   PreisSnapshots.IsEqual(b.PreisSnapshots) &&
                   PosDiscounts.IsEqual(b.PosDiscounts) &&
                   CalculationPreise.IsEqual(b.CalculationPreise) &&
                   SkontoData.IsEqual(b.SkontoData) &&
                   FromKostenschaetzung == b.FromKostenschaetzung;
        }

        #endregion
    }
    #endregion
}
