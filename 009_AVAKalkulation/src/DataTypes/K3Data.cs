/*
 * Models a costing sheet that turns a weighted wage into a final personnel price through a fixed
 * chain of numbered rows, plus a collection of such sheets. Stored inputs are either percentages,
 * which are rounded with DigitsK3Zuschlag, or amounts. Every derived row is recomputed on each
 * read from the rows above it and rounded with DigitsK3Preis, so nothing is cached and changing an
 * input changes every later row at once. Two inputs can come from elsewhere: the weighted wage
 * comes from the wage-line collection whenever it has lines, and the overall surcharge comes from
 * the linked K2Line when one is set.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.External.Eurobau;
using LanbeVio.InternDataTypes;
using System;

namespace AVAKalkulation.DataTypes
{
    public class K3Data : IManageableAvaCollectionItem
    {
        public int Id { get; set; }

        /// <summary>
        /// The label is also the item's Index and ManagerUiKeyCol, and whether it is empty decides
        /// IsEmpty.
        /// </summary>
        public string Bezeichnung;

        /// <summary>
        /// Once this collection holds at least one wage line, its weighted total replaces the
        /// stored weighted wage.
        /// </summary>
        public K3LohnLineCol LohnCol;
        /// <summary>
        /// Copied and compared together with the sheet, but none of the row formulas in this class
        /// read it.
        /// </summary>
        public K3ArbeitszeitLineCol ArbeitszeitCol;

        /// <summary>
        /// Backing values for the input rows. The getters round only when read, so each field keeps
        /// whatever precision was assigned to it.
        /// </summary>
        private decimal _gewichtetesEntgelt;
        private decimal _l4UnproduktiveZeitenAnteil;
        private decimal _l6AusserKvEntgeltAnteil;
        private decimal _l7ZulagenAnteil;
        private decimal _l8ArbeitszeitzuschlaegeAnteil;
        private decimal _l9BAbgabepflichtigeAufwandsentschaedigung;
        private decimal _l11BNichtAbgabepflichtigePersonalkosten;
        private decimal _l12DirektePersonalnebenkostenAnteil;
        private decimal _l13UmgelegtePersonalnebenkostenAnteil;
        private decimal _l14WeiterePersonalnebenkostenAnteil;
        private decimal _l16Personalgemeinkosten;
        private decimal _zuschlag;

        public int LineExtender { get; set; }

        // Zeilen:
        public decimal L3BGewichtetesEntgelt
        {
            // The stored value is used only while LohnCol is empty. After any wage line exists,
            // the setter still stores a value but the getter ignores it.
            get => KalkGlobals.ApplyRounding(LohnCol.Count == 0 ? _gewichtetesEntgelt : LohnCol.TotalGewichtetesEntgelt, KalkGlobals.DigitsK3Preis);
            set => _gewichtetesEntgelt = value;
        }

        public decimal L4UnproduktiveZeitenAnteil
        {
            get => KalkGlobals.ApplyRounding(_l4UnproduktiveZeitenAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l4UnproduktiveZeitenAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L4BUnproduktiveZeitenSumme => KalkGlobals.ApplyRounding(L4UnproduktiveZeitenAnteil * L3BGewichtetesEntgelt / 100, KalkGlobals.DigitsK3Preis);
        /// <summary>
        /// Row 5 is the base for the percentage rows 6 to 8: the weighted wage plus its
        /// unproductive-time share. E.g. a weighted wage of 20 with 10% unproductive time gives 20
        /// + 2 = 22, ignoring rounding.
        /// </summary>
        public decimal L5BKvEntgelt => KalkGlobals.ApplyRounding(L3BGewichtetesEntgelt + L4BUnproduktiveZeitenSumme, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L6AusserKvEntgeltAnteil
        {
            get => KalkGlobals.ApplyRounding(_l6AusserKvEntgeltAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l6AusserKvEntgeltAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L6BAusserKvEntgeltSumme => KalkGlobals.ApplyRounding(L6AusserKvEntgeltAnteil * L5BKvEntgelt / 100, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L7ZulagenAnteil
        {
            get => KalkGlobals.ApplyRounding(_l7ZulagenAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l7ZulagenAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L7BZulagenSumme => KalkGlobals.ApplyRounding(L7ZulagenAnteil * L5BKvEntgelt / 100, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L8ArbeitszeitzuschlaegeAnteil
        {
            get => KalkGlobals.ApplyRounding(_l8ArbeitszeitzuschlaegeAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l8ArbeitszeitzuschlaegeAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L8BArbeitszeitzuschlageSumme => KalkGlobals.ApplyRounding(L8ArbeitszeitzuschlaegeAnteil * L5BKvEntgelt / 100, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L9BAbgabepflichtigeAufwandsentschaedigung
        {
            // This is entered as an amount, not a percentage, and row 10 adds it unscaled to L5B
            // and to the amounts of rows 6 to 8. E.g. with rows 6 to 9 all at 0, L10B equals the
            // L5B of 22.
            get => KalkGlobals.ApplyRounding(_l9BAbgabepflichtigeAufwandsentschaedigung, KalkGlobals.DigitsK3Zuschlag);
            set => _l9BAbgabepflichtigeAufwandsentschaedigung = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L10BAbgabeplichtigePersonalkosten => KalkGlobals.ApplyRounding(L5BKvEntgelt + L6BAusserKvEntgeltSumme +
            L7BZulagenSumme + L8BArbeitszeitzuschlageSumme +
            L9BAbgabepflichtigeAufwandsentschaedigung, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L11BNichtAbgabepflichtigePersonalkosten
        {
            // This is an amount too. It goes straight into the row 15 subtotal and is not scaled
            // by L10B.
            get => KalkGlobals.ApplyRounding(_l11BNichtAbgabepflichtigePersonalkosten, KalkGlobals.DigitsK3Preis);
            set => _l11BNichtAbgabepflichtigePersonalkosten = value;
        }

        /// <summary>
        /// Rows 12 to 14 are all percentages of the row 10 subtotal, not of L5B. E.g. L10B of 22 at
        /// 50% gives 11, and with rows 11, 13 and 14 at 0 row 15 becomes 33.
        /// </summary>
        public decimal L12DirektePersonalnebenkostenAnteil
        {
            get => KalkGlobals.ApplyRounding(_l12DirektePersonalnebenkostenAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l12DirektePersonalnebenkostenAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L12BDirektePersonalnebenkostenSumme => KalkGlobals.ApplyRounding(L12DirektePersonalnebenkostenAnteil * L10BAbgabeplichtigePersonalkosten / 100, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L13UmgelegtePersonalnebenkostenAnteil
        {
            get => KalkGlobals.ApplyRounding(_l13UmgelegtePersonalnebenkostenAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l13UmgelegtePersonalnebenkostenAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L13BUmgelegtePersonalnebenkostenSumme =>
            KalkGlobals.ApplyRounding(L13UmgelegtePersonalnebenkostenAnteil * L10BAbgabeplichtigePersonalkosten / 100, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L14WeiterePersonalnebenkostenAnteil
        {
            get => KalkGlobals.ApplyRounding(_l14WeiterePersonalnebenkostenAnteil, KalkGlobals.DigitsK3Zuschlag);
            set => _l14WeiterePersonalnebenkostenAnteil = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L14BWeiterePersonalnebenkostenSumme => KalkGlobals.ApplyRounding(L14WeiterePersonalnebenkostenAnteil * L10BAbgabeplichtigePersonalkosten / 100, KalkGlobals.DigitsK3Preis);

        // Zeilen selbstkalkulierend
        public decimal L15BPersonalkostenZurechnungen => KalkGlobals.ApplyRounding(
            L10BAbgabeplichtigePersonalkosten + L11BNichtAbgabepflichtigePersonalkosten +
            L12BDirektePersonalnebenkostenSumme +
            L13BUmgelegtePersonalnebenkostenSumme + L14BWeiterePersonalnebenkostenSumme, KalkGlobals.DigitsK3Preis);

        // Zeilen:
        public decimal L16Personalgemeinkosten
        {
            // This percentage applies to the row 15 subtotal, which already includes the row 11
            // amount and rows 12 to 14. E.g. L15B of 33 at 10% gives 3.3.
            get => KalkGlobals.ApplyRounding(_l16Personalgemeinkosten, KalkGlobals.DigitsK3Zuschlag);
            set => _l16Personalgemeinkosten = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L16BPersonalgemeinkosten => KalkGlobals.ApplyRounding(L15BPersonalkostenZurechnungen * L16Personalgemeinkosten / 100, KalkGlobals.DigitsK3Preis);
        /// <summary>
        /// L18 is L15B plus L16B, e.g. 33 + 3.3 = 36.3. L19 repeats L18 with one more rounding pass
        /// and is the base for the overall surcharge.
        /// </summary>
        public decimal L18Kosten => KalkGlobals.ApplyRounding(L15BPersonalkostenZurechnungen + L16BPersonalgemeinkosten, KalkGlobals.DigitsK3Preis);
        public decimal L19AbPersonalkostenGesamt => KalkGlobals.ApplyRounding(L18Kosten, KalkGlobals.DigitsK3Preis);

        public decimal L20GesamtzuschlagAnteil
        {
            // When K2Ref is set, its RGesamtzuschlag is used and the stored _zuschlag is ignored,
            // so the setter only takes effect while K2Ref is null.
            get => KalkGlobals.ApplyRounding(K2Ref != null ? K2Ref.RGesamtzuschlag : _zuschlag, KalkGlobals.DigitsK3Zuschlag);
            set => _zuschlag = value;
        }

        // Zeilen selbstkalkulierend
        public decimal L20BGesamtzuschlagSumme => KalkGlobals.ApplyRounding(L19AbPersonalkostenGesamt * L20GesamtzuschlagAnteil / 100, KalkGlobals.DigitsK3Preis);
        /// <summary>
        /// The final price is L18 plus the overall surcharge on L19. E.g. 36.3 plus 20% of 36.3
        /// gives 43.56, and L22 returns the same value rounded again.
        /// </summary>
        public decimal L21BPreise => KalkGlobals.ApplyRounding(L18Kosten + L20BGesamtzuschlagSumme, KalkGlobals.DigitsK3Preis);
        public decimal L22AbPersonalpreisGesamt => KalkGlobals.ApplyRounding(L21BPreise, KalkGlobals.DigitsK3Preis);

        public const string FolderName = "K3";
        public const string FileExtension = ".AK3";

        /// <summary>
        /// Optional link that supplies the overall surcharge. While it is null, the sheet's own
        /// stored surcharge is used.
        /// </summary>
        public K2Line K2Ref;

        /// <summary>
        /// K2Ref starts null and Bezeichnung is left unset here; InitDefaultK3 is the path that
        /// also gives the sheet a label.
        /// </summary>
        public K3Data()
        {
            LohnCol = new K3LohnLineCol();
            ArbeitszeitCol = new K3ArbeitszeitLineCol();
            K2Ref = null;
        }

        /// <summary>
        /// Copies go through the public setters, so each input is first read through its rounding
        /// getter.
        /// </summary>
        public K3Data(K3Data k3)
        {
            Id = k3.Id;
            Bezeichnung = k3.Bezeichnung;
            LohnCol = (K3LohnLineCol) k3.LohnCol.ItemCopy();
            ArbeitszeitCol = (K3ArbeitszeitLineCol) k3.ArbeitszeitCol.ItemCopy();
            // Stores the effective weighted wage, which may be LohnCol's total, as the copy's
            // fallback. While the copied LohnCol has lines, the copy's getter still returns that
            // total.
            L3BGewichtetesEntgelt = k3.L3BGewichtetesEntgelt;
            L4UnproduktiveZeitenAnteil = k3.L4UnproduktiveZeitenAnteil;
            L6AusserKvEntgeltAnteil = k3.L6AusserKvEntgeltAnteil;
            L7ZulagenAnteil = k3.L7ZulagenAnteil;
            L8ArbeitszeitzuschlaegeAnteil = k3.L8ArbeitszeitzuschlaegeAnteil;
            L9BAbgabepflichtigeAufwandsentschaedigung = k3.L9BAbgabepflichtigeAufwandsentschaedigung;
            L11BNichtAbgabepflichtigePersonalkosten = k3.L11BNichtAbgabepflichtigePersonalkosten;
            L12DirektePersonalnebenkostenAnteil = k3.L12DirektePersonalnebenkostenAnteil;
            L13UmgelegtePersonalnebenkostenAnteil = k3.L13UmgelegtePersonalnebenkostenAnteil;
            L14WeiterePersonalnebenkostenAnteil = k3.L14WeiterePersonalnebenkostenAnteil;
            L16Personalgemeinkosten = k3.L16Personalgemeinkosten;
            // Likewise writes the surcharge currently in effect, possibly taken from K2Ref, into
            // the copy's own _zuschlag. That value is used if the copy's K2Ref is later cleared.
            L20GesamtzuschlagAnteil = k3.L20GesamtzuschlagAnteil;
            K2Ref = k3.K2Ref;
        }

        /// <summary>
        /// Builds the default sheet with the label Mittellohnpreis, empty collections and all rows
        /// at zero.
        /// </summary>
        public static K3Data InitDefaultK3()
        {
            return new K3Data { Bezeichnung = "Mittellohnpreis" };
        }

        /// <summary>
        /// Because the key is the label, renaming through ManagerUiKeyCol also changes Index.
        /// </summary>
        public string Index => Bezeichnung;

        public string ManagerUiKeyCol
        {
            get => Index;
            set => Bezeichnung = value;
        }
        public string ManagerUiDataCol { get; set; }

        public bool IsEqual(IAvaCollectionItem item)
        {
            K3Data cv = item as K3Data;
            if (cv == null)
                return false;

            // Compares the rounded, effective input values rather than the backing fields. Sheets
            // that differ only below the rounding digits, or only in a fallback that LohnCol or
            // K2Ref overrides, therefore count as equal. K2Ref must be the same object on both
            // sides.
            return Id == cv.Id &&
                    Bezeichnung == cv.Bezeichnung &&
                    LohnCol.IsEqual(cv.LohnCol) &&
                    ArbeitszeitCol.IsEqual(cv.ArbeitszeitCol) &&
                    L3BGewichtetesEntgelt == cv.L3BGewichtetesEntgelt &&
                    L4UnproduktiveZeitenAnteil == cv.L4UnproduktiveZeitenAnteil &&
                    L6AusserKvEntgeltAnteil == cv.L6AusserKvEntgeltAnteil &&
                    L7ZulagenAnteil == cv.L7ZulagenAnteil &&
                    L8ArbeitszeitzuschlaegeAnteil == cv.L8ArbeitszeitzuschlaegeAnteil &&
                    L9BAbgabepflichtigeAufwandsentschaedigung == cv.L9BAbgabepflichtigeAufwandsentschaedigung &&
                    L11BNichtAbgabepflichtigePersonalkosten == cv.L11BNichtAbgabepflichtigePersonalkosten &&
                    L12DirektePersonalnebenkostenAnteil == cv.L12DirektePersonalnebenkostenAnteil &&
                    L13UmgelegtePersonalnebenkostenAnteil == cv.L13UmgelegtePersonalnebenkostenAnteil &&
                    L14WeiterePersonalnebenkostenAnteil == cv.L14WeiterePersonalnebenkostenAnteil &&
                    L16Personalgemeinkosten == cv.L16Personalgemeinkosten &&
                    L20GesamtzuschlagAnteil == cv.L20GesamtzuschlagAnteil &&
                    (object) K2Ref == cv.K2Ref;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Bezeichnung);
        }

        /// <summary>
        /// Returns the label, which is null for a sheet made with the parameterless constructor and
        /// never labelled.
        /// </summary>
        public override string ToString()
        {
            return Bezeichnung;
        }
    }

    public class K3DataCol : AvaCollection<K3Data>
    {
        public K3DataCol() : base(true)
        {
        }

        protected override AvaCollection<K3Data> GetCollectionConstructor()
        {
            return new K3DataCol();
        }

        /// <summary>
        /// Each item is copied with the K3Data copy constructor, so the copy also gets copied wage
        /// and working-time collections.
        /// </summary>
        protected override K3Data Copy(K3Data item)
        {
            return new K3Data(item);
        }
    }
}
