/*
 * Describes a currency by its code, name, printed symbol and a conversion factor from euro, plus a
 * collection that can seed a standard list. The ratio between any two currencies is derived by
 * dividing their factors, so all factors must share euro as the base. Index and ManagerUiKeyCol
 * both expose Kennzeichen, and Id only fixes the alternative sort order.
 */
using System;

namespace LanbeVio.DataTypes.Localization {
    [Serializable]
    public class Currency : IManageableAvaCollectionItem, IAvaSortOrderManagement, IAvaSortOrder {
        /// <summary>
        /// Umrechnungsfaktor ausgehend von €.
        /// Um von € auf $ zu konvertieren, also € * 1.11 zu erhalten, also 1.11 eintragen.
        /// </summary>
        public decimal ConversionRatio;
        /// <summary>
        /// On true the conversion ratio can not be changed by the user.
        /// </summary>
        public bool FixedConversionRatio;
        /// <summary>
        /// If true the currency is from the default list
        /// If false, this is a new Currency
        /// </summary>
        public bool IsStandard;

        /// <summary>
        /// Währungskennzeichen, z.B. EUR, CHF
        /// </summary>
        public string Kennzeichen { get; set; }
        /// <summary>
        /// Vollen Namen der Währung angeben
        /// </summary>
        public string Bezeichnung { get; set; }
        public int Id { get; set; }
        public int LineExtender { get; set; }

        private string _printAppearance;
        /// <summary>
        /// Falls back to Kennzeichen when no explicit appearance is set. Because the copy
        /// constructor reads this getter, a copy stores the code as an explicit appearance.
        /// </summary>
        public string PrintAppearance {
            get {
                if (!string.IsNullOrEmpty(_printAppearance)) return _printAppearance;
                else return Kennzeichen;
            }
            set {
                _printAppearance = value;
            }
        }

        /// <summary>
        /// Primary means the euro, the base that every ConversionRatio is measured from.
        /// </summary>
        public bool IsPrimary => Kennzeichen == "EUR";

        public string Index => Kennzeichen;

        /// <summary>
        /// Gives an empty code and a ratio of 1. IsStandard is reset here because the chained
        /// constructor always sets it to true.
        /// </summary>
        public Currency() : this(0, "", "", "", 1m, false) {
            IsStandard = false; //OnXmlRead from empty currency -> should not be standard
        }

        /// <summary>
        /// Every instance built through this constructor is marked as standard.
        /// </summary>
        public Currency(int id, string zeichen, string bezeichnung, string printAppearance, decimal conversionRatio, bool fixedConversionRatio) {
            Id = id;
            Kennzeichen = zeichen;
            Bezeichnung = bezeichnung;
            PrintAppearance = printAppearance;
            ConversionRatio = conversionRatio;
            FixedConversionRatio = fixedConversionRatio;
            IsStandard = true;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public Currency(Currency c) {
            Id = c.Id;
            Kennzeichen = c.Kennzeichen;
            Bezeichnung = c.Bezeichnung;
            PrintAppearance = c.PrintAppearance;
            ConversionRatio = c.ConversionRatio;
            FixedConversionRatio = c.FixedConversionRatio;
            IsStandard = c.IsStandard;
        }

        /// <summary>
        /// Compares every stored value except Id. The comparison of PrintAppearance goes through
        /// the getter's fallback, so an empty appearance equals an explicit one that matches the
        /// code.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item) {
            var casted = item as Currency;
            if (casted == null) return false;
            return Kennzeichen == casted.Kennzeichen &&
                   Bezeichnung == casted.Bezeichnung &&
                   PrintAppearance == casted.PrintAppearance &&
                   ConversionRatio == casted.ConversionRatio &&
                   FixedConversionRatio == casted.FixedConversionRatio &&
                   IsStandard == casted.IsStandard;
        }

        public override string ToString() {
            return Kennzeichen + " - " + Bezeichnung;
        }

        /// <summary>
        /// A currency without a code counts as empty.
        /// </summary>
        public bool IsEmpty() {
            return string.IsNullOrEmpty(Kennzeichen);
        }

        #region IManageableAvaCollectionItem
        public string ManagerUiKeyCol { get => Kennzeichen; set => Kennzeichen = value; }
        public string ManagerUiDataCol { get => Bezeichnung; set => Bezeichnung = value; }
        #endregion

        /// <summary>
        /// Gives target units per origin unit. EUR (1) to CHF (1.1) gives 1.1; CHF to EUR gives
        /// 1/1.1, about 0.909. An origin ratio of zero throws DivideByZeroException.
        /// </summary>
        public static decimal GetCurrencyRatio(Currency origin, Currency target) {
            return target.ConversionRatio / origin.ConversionRatio;
        }

        /// <summary>
        /// Padded to three digits so that string order matches numeric order up to 999: Id 7
        /// becomes "007" and Id 12 becomes "012".
        /// </summary>
        public string AlternativeSortOrder => Id.ToString("000");
    }

    public class CurrencyCollection : AvaCollection<Currency> {
        protected override AvaCollection<Currency> GetCollectionConstructor() {
            return new CurrencyCollection();
        }

        protected override Currency Copy(Currency item) {
            return new Currency(item);
        }

        /// <summary>
        /// Each call builds a fresh list. Ids run from 0 to 12 with 6 unused. Only EUR has a fixed
        /// ratio, and the factors are units per euro.
        /// </summary>
        public static CurrencyCollection CreateStandardCurrencies() {
            return new CurrencyCollection {
                new Currency(0,"EUR","Euro","",1m, true),
                new Currency(1,"CHF","Schweizer Franken", "",1.1m, false),
                new Currency(2,"HUF","Ungarische Forint","", 330, false),
                new Currency(3,"CZK","Tschechische Krone","",25, false),
                new Currency(4,"RON","Rumänische Leu","",4.5m, false),
                new Currency(5,"BGN","Bulgarische Lew","",1.95m, false),
                new Currency(7,"DKK","Dänische Krone","",7.5m,false),
                new Currency(8,"SEK","Schwedische Krone","",10.7m, false),
                new Currency(9,"NOK","Norwegische Krone","",10, false),
                new Currency(10,"GBP","Pfund Sterling","",0.9m, false),
                new Currency(11,"RUB","Russische Rubel","", 72, false),
                new Currency(12,"USD","Amerikanische Dollar","", 1.1m, false)
            };
        }

        public CurrencyCollection() : base(true) { }

    }
}
