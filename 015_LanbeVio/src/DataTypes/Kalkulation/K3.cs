/*
 * Models a staged wage-cost calculation: K3Data holds stored percentages and amounts and works out
 * every further amount on each read through a chain of properties, so editing one input changes
 * all later stages. The chain starts from the weighted wage total of its K3LohnLineCol, or from a
 * stored value when that collection is empty. The overall surcharge comes from a linked K2Line if
 * one is set. The line collections for wages, working hours and DPNK entries copy their items
 * through copy constructors. K3LohnLineCol.ReCalcAnteil turns headcounts into percentage shares
 * that add up to exactly 100.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Kalkulation
{
    /// <summary>
    /// Properties with a B in their name are money amounts rounded with DigitsK3Preis; the Anteil
    /// properties are percentages rounded with DigitsK3Zuschlag; amounts derived without a setter
    /// are not cached.
    /// </summary>
    public class K3Data : IManageableAvaCollectionItem, IAvaCollectionItem, IAvaSortOrderManagement
    {
        public const string FolderName = "K3";
        public const string FileExtension = ".AK3";
        public string BmBezeichnung;
        public bool GewichtungManuell;
        public string FileBezeichnung;
        public K3LohnLineCol LohnCol;
        public K3ArbeitszeitLineCol ArbeitszeitCol;
        public K3DpnkLineCol DpnkCol = new K3DpnkLineCol();
        /// <summary>
        /// Read only while LohnCol is empty; otherwise the line totals replace it.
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
        /// <summary>
        /// Read only while K2Ref is null.
        /// </summary>
        private decimal _zuschlag;
        public K2Line K2Ref;
        public string KvBezeichnung = "Baugewerbe und Bauindustrie";
        public AvaDateTime KvDatum = new AvaDateTime(2025, 5, 1, 0, 0, 0);
        public int Id { get; set; }
        public int LineExtender { get; set; }

        public decimal L3BGewichtetesEntgelt 
        {
            // With no wage lines the stored value is the base; with one or more lines the stored
            // value is ignored and the sum of their GewichtWert is used.
            get { return KalkGlobals.ApplyRounding(LohnCol.Count == 0 ? _gewichtetesEntgelt : LohnCol.TotalGewichtetesEntgelt, KalkGlobals.DigitsK3Preis); }
            set { _gewichtetesEntgelt = value; } 
        }
        public decimal L4UnproduktiveZeitenAnteil 
        {
            get { return KalkGlobals.ApplyRounding(_l4UnproduktiveZeitenAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l4UnproduktiveZeitenAnteil= value; }
        }
        /// <summary>
        /// Example before rounding: base 20.00 with 10 percent unproductive time gives 2.00 here
        /// and 22.00 in L5BKvEntgelt.
        /// </summary>
        public decimal L4BUnproduktiveZeitenSumme => KalkGlobals.ApplyRounding(L4UnproduktiveZeitenAnteil * L3BGewichtetesEntgelt / 100, KalkGlobals.DigitsK3Preis);
        public decimal L5BKvEntgelt => KalkGlobals.ApplyRounding(L3BGewichtetesEntgelt + L4BUnproduktiveZeitenSumme, KalkGlobals.DigitsK3Preis);
        public decimal L6AusserKvEntgeltAnteil 
        {
            get { return KalkGlobals.ApplyRounding(_l6AusserKvEntgeltAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l6AusserKvEntgeltAnteil = value; }
        }
        /// <summary>
        /// This share and the next two are percentages of L5BKvEntgelt, not of the base, so
        /// unproductive time also raises them.
        /// </summary>
        public decimal L6BAusserKvEntgeltSumme => KalkGlobals.ApplyRounding(L6AusserKvEntgeltAnteil * L5BKvEntgelt / 100, KalkGlobals.DigitsK3Preis);
        public decimal L7ZulagenAnteil 
        {
            get { return KalkGlobals.ApplyRounding(_l7ZulagenAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l7ZulagenAnteil = value; }
        }
        public decimal L7BZulagenSumme => KalkGlobals.ApplyRounding(L7ZulagenAnteil * L5BKvEntgelt / 100, KalkGlobals.DigitsK3Preis);
        public decimal L8ArbeitszeitzuschlaegeAnteil
        {
            get { return KalkGlobals.ApplyRounding(_l8ArbeitszeitzuschlaegeAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l8ArbeitszeitzuschlaegeAnteil = value; }
        }
        public decimal L8BArbeitszeitzuschlageSumme => KalkGlobals.ApplyRounding(L8ArbeitszeitzuschlaegeAnteil * L5BKvEntgelt / 100, KalkGlobals.DigitsK3Preis);
        public decimal L9BAbgabepflichtigeAufwandsentschaedigung 
        {
            get { return KalkGlobals.ApplyRounding(_l9BAbgabepflichtigeAufwandsentschaedigung, KalkGlobals.DigitsK3Zuschlag); }
            set { _l9BAbgabepflichtigeAufwandsentschaedigung= value; } 
        }
        /// <summary>
        /// Adds the KV wage, the three percentage amounts and the amount from L9B, which is a
        /// direct amount, not a percentage; e.g. 22.00 + 2.20 + 1.10 + 0 + 0.50 = 25.80.
        /// </summary>
        public decimal L10BAbgabeplichtigePersonalkosten => KalkGlobals.ApplyRounding(L5BKvEntgelt + L6BAusserKvEntgeltSumme + L7BZulagenSumme + L8BArbeitszeitzuschlageSumme + L9BAbgabepflichtigeAufwandsentschaedigung, KalkGlobals.DigitsK3Preis);
        public decimal L11BNichtAbgabepflichtigePersonalkosten 
        {
            // Unlike the other stored values, this direct amount is rounded with the price digits.
            get { return KalkGlobals.ApplyRounding(_l11BNichtAbgabepflichtigePersonalkosten, KalkGlobals.DigitsK3Preis); }
            set { _l11BNichtAbgabepflichtigePersonalkosten = value; }
        }
        public decimal L12DirektePersonalnebenkostenAnteil
        {
            get { return KalkGlobals.ApplyRounding(_l12DirektePersonalnebenkostenAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l12DirektePersonalnebenkostenAnteil = value; }
        }
        /// <summary>
        /// This share and the next two are percentages of L10BAbgabeplichtigePersonalkosten, so the
        /// amount of L11B does not raise them.
        /// </summary>
        public decimal L12BDirektePersonalnebenkostenSumme => KalkGlobals.ApplyRounding(L12DirektePersonalnebenkostenAnteil * L10BAbgabeplichtigePersonalkosten / 100, KalkGlobals.DigitsK3Preis);
        public decimal L13UmgelegtePersonalnebenkostenAnteil 
        {
            get { return KalkGlobals.ApplyRounding(_l13UmgelegtePersonalnebenkostenAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l13UmgelegtePersonalnebenkostenAnteil = value; }
        }
        public decimal L13BUmgelegtePersonalnebenkostenSumme => KalkGlobals.ApplyRounding(L13UmgelegtePersonalnebenkostenAnteil * L10BAbgabeplichtigePersonalkosten / 100, KalkGlobals.DigitsK3Preis);
        public decimal L14WeiterePersonalnebenkostenAnteil 
        {
            get { return KalkGlobals.ApplyRounding(_l14WeiterePersonalnebenkostenAnteil, KalkGlobals.DigitsK3Zuschlag); }
            set { _l14WeiterePersonalnebenkostenAnteil = value; }
        }
        public decimal L14BWeiterePersonalnebenkostenSumme => KalkGlobals.ApplyRounding(L14WeiterePersonalnebenkostenAnteil * L10BAbgabeplichtigePersonalkosten / 100, KalkGlobals.DigitsK3Preis);
        /// <summary>
        /// Each addend is already rounded, so the total can differ slightly from rounding the exact
        /// sum once.
        /// </summary>
        public decimal L15BPersonalkostenZurechnungen => KalkGlobals.ApplyRounding(L10BAbgabeplichtigePersonalkosten + L11BNichtAbgabepflichtigePersonalkosten + L12BDirektePersonalnebenkostenSumme + L13BUmgelegtePersonalnebenkostenSumme + L14BWeiterePersonalnebenkostenSumme, KalkGlobals.DigitsK3Preis);
        public decimal L16Personalgemeinkosten 
        {
            get { return KalkGlobals.ApplyRounding(_l16Personalgemeinkosten, KalkGlobals.DigitsK3Zuschlag); }
            set { _l16Personalgemeinkosten = value; }
        }
        /// <summary>
        /// Overhead is a percentage of the whole L15B total, including the non-levy amount of L11B.
        /// </summary>
        public decimal L16BPersonalgemeinkosten => KalkGlobals.ApplyRounding(L15BPersonalkostenZurechnungen * L16Personalgemeinkosten / 100, KalkGlobals.DigitsK3Preis);
        public decimal L18Kosten => KalkGlobals.ApplyRounding(L15BPersonalkostenZurechnungen + L16BPersonalgemeinkosten, KalkGlobals.DigitsK3Preis);
        /// <summary>
        /// Equals L18Kosten; L20BGesamtzuschlagSumme takes the surcharge from this value.
        /// </summary>
        public decimal L19AbPersonalkostenGesamt => KalkGlobals.ApplyRounding(L18Kosten, KalkGlobals.DigitsK3Preis);
        public decimal L20GesamtzuschlagAnteil 
        {
            // A linked K2Line takes precedence, so the setter has no visible effect until K2Ref is
            // cleared.
            get { return KalkGlobals.ApplyRounding(K2Ref != null ? K2Ref.RGesamtzuschlag : _zuschlag, KalkGlobals.DigitsK3Zuschlag); }
            set { _zuschlag = value; }
        }
        public decimal L20BGesamtzuschlagSumme => KalkGlobals.ApplyRounding(L19AbPersonalkostenGesamt * L20GesamtzuschlagAnteil / 100, KalkGlobals.DigitsK3Preis);
        /// <summary>
        /// Example: costs 30.00 with a 20 percent surcharge give 6.00 and a price of 36.00.
        /// </summary>
        public decimal L21BPreise => KalkGlobals.ApplyRounding(L18Kosten + L20BGesamtzuschlagSumme, KalkGlobals.DigitsK3Preis);
        public decimal L22AbPersonalpreisGesamt => KalkGlobals.ApplyRounding(L21BPreise, KalkGlobals.DigitsK3Preis);

        public string Index => FileBezeichnung;

        /// <summary>
        /// Writing the key renames the item, because Index and ToString both return
        /// FileBezeichnung.
        /// </summary>
        public string ManagerUiKeyCol
        {
            get { return Index; }
            set
            {
                FileBezeichnung= value;
            }
        }

        public string ManagerUiDataCol
        {
            get;set;
        }

        /// <summary>
        /// DpnkCol is created by its field initializer; the other two collections are created here
        /// so that L3BGewichtetesEntgelt can read LohnCol.Count.
        /// </summary>
        public K3Data()
        {
            LohnCol = new K3LohnLineCol();
            ArbeitszeitCol = new K3ArbeitszeitLineCol();
            K2Ref = null;
        }
        /// <summary>
        /// Line collections are duplicated through ItemCopy, while K2Ref is assigned, so copy and
        /// source share the same K2Line.
        /// </summary>
        public K3Data(K3Data k3)
        {
            Id = k3.Id;
            FileBezeichnung = k3.FileBezeichnung;
            BmBezeichnung = k3.BmBezeichnung;
            GewichtungManuell = k3.GewichtungManuell;
            LohnCol = (K3LohnLineCol)k3.LohnCol.ItemCopy();
            ArbeitszeitCol = (K3ArbeitszeitLineCol)k3.ArbeitszeitCol.ItemCopy();
            DpnkCol = (K3DpnkLineCol)k3.DpnkCol.ItemCopy();
            // These go through the getters, so the computed values are stored: with wage lines the
            // line total lands in _gewichtetesEntgelt, and with K2Ref set the K2Line surcharge
            // lands in _zuschlag.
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
            L20GesamtzuschlagAnteil = k3.L20GesamtzuschlagAnteil;
            K2Ref = k3.K2Ref;
            KvBezeichnung = k3.KvBezeichnung;
            KvDatum = new AvaDateTime(k3.KvDatum);
        }

        public static K3Data InitDefaultK3()
        {
            // Only the name is set; all percentages and amounts start at zero.
            return new K3Data() { FileBezeichnung = "Mittellohnpreis" };
        }

        /// <summary>
        /// Values are compared through their getters, so a stored base or surcharge that is hidden
        /// by wage lines or a K2Ref does not affect the result.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K3Data k3item) return false;
            return Id == k3item.Id && 
                FileBezeichnung == k3item.FileBezeichnung && 
                BmBezeichnung == k3item.BmBezeichnung &&
                GewichtungManuell == k3item.GewichtungManuell &&
                LohnCol.IsEqual(k3item.LohnCol) &&
                ArbeitszeitCol.IsEqual(k3item.ArbeitszeitCol) &&
                DpnkCol.IsEqual(k3item.DpnkCol) &&
                L3BGewichtetesEntgelt == k3item.L3BGewichtetesEntgelt &&
                L4UnproduktiveZeitenAnteil == k3item.L4UnproduktiveZeitenAnteil && 
                L6AusserKvEntgeltAnteil == k3item.L6AusserKvEntgeltAnteil && 
                L7ZulagenAnteil == k3item.L7ZulagenAnteil && 
                L8ArbeitszeitzuschlaegeAnteil == k3item.L8ArbeitszeitzuschlaegeAnteil && 
                L9BAbgabepflichtigeAufwandsentschaedigung == k3item.L9BAbgabepflichtigeAufwandsentschaedigung && 
                L11BNichtAbgabepflichtigePersonalkosten == k3item.L11BNichtAbgabepflichtigePersonalkosten && 
                L12DirektePersonalnebenkostenAnteil == k3item.L12DirektePersonalnebenkostenAnteil && 
                L13UmgelegtePersonalnebenkostenAnteil == k3item.L13UmgelegtePersonalnebenkostenAnteil && 
                L14WeiterePersonalnebenkostenAnteil == k3item.L14WeiterePersonalnebenkostenAnteil && 
                L16Personalgemeinkosten == k3item.L16Personalgemeinkosten && 
                L20GesamtzuschlagAnteil == k3item.L20GesamtzuschlagAnteil && 
                K2Ref == k3item.K2Ref && 
                KvBezeichnung == k3item.KvBezeichnung && 
                KvDatum.IsEqual(k3item.KvDatum, false);
        }

        public bool IsEmpty() { return string.IsNullOrEmpty(FileBezeichnung); }
        public override string ToString() { return FileBezeichnung; }
    }

    /// <summary>
    /// Copy builds each item with the K3Data copy constructor, which gives each copy its own line
    /// collections.
    /// </summary>
    public class K3DataCol : AvaCollection<K3Data>
    {
        protected override AvaCollection<K3Data> GetCollectionConstructor()
        {
            return new K3DataCol();
        }
        protected override K3Data Copy(K3Data item)
        {
            return new K3Data(item);
        }
        public K3DataCol() : base(true)
        {
        }
    }

    /// <summary>
    /// Nr doubles as Id; Index is built from group and name, not from the number.
    /// </summary>
    public class K3LohnLine : IAvaCollectionItem, IAvaSortOrderManagement
    {
        public int Nr {  get; set; }
        public string Gruppe {  get; set; }
        public string Bezeichnung { get; set; }
        public decimal KvEntgelt { get; set; }
        public decimal Anzahl { get; set; }
        public decimal Anteil { get; set; }
        /// <summary>
        /// Example: KV wage 25.00 at a 40 percent share gives 10.00.
        /// </summary>
        public decimal GewichtWert => KvEntgelt * Anteil / 100;
        /// <summary>
        /// Example: group "IV" and name "Werker" give "IV|Werker".
        /// </summary>
        public string Index => GetIndex(Gruppe, Bezeichnung);

        public int Id { get => Nr; set => Nr = value; }
        public int LineExtender { get; set; }
        private string _orgCopyName;
        /// <summary>
        /// Falls back to the current Bezeichnung while no separate name has been set.
        /// </summary>
        public string OrgBezeichnung
        {
            get
            {
                if (!string.IsNullOrEmpty(_orgCopyName))
                    return _orgCopyName;
                return Bezeichnung;
            }
            set
            {
                _orgCopyName = value;
            }
        }

        public K3LohnLine()
        {
            Nr = 1;
            Gruppe = "";
            Bezeichnung = "";
        }
        public K3LohnLine(K3LohnLine pl)
        {
            Nr = pl.Nr;
            Gruppe = pl.Gruppe;
            Bezeichnung = pl.Bezeichnung;
            KvEntgelt = pl.KvEntgelt;
            Anzahl = pl.Anzahl;
            Anteil = pl.Anteil;
        }
        public static string GetIndex(string gruppe, string bezeichnung)
        {
            return gruppe + "|" + bezeichnung;
        }
        /// <summary>
        /// Splits the imported text into name and group; the default constructor is not run, so Nr
        /// starts at 0.
        /// </summary>
        public K3LohnLine(External.Eurobau.EurobauLohn eil)
        {
            // Any unit other than "h" leaves the line with null texts and zero wage, so IsEmpty
            // reports true.
            if (eil.Eht != "h") return;
            var parts = eil.Bezeichnung.Split(' ');
            string bz = parts.LastOrDefault();
            if (!string.IsNullOrEmpty(bz) && parts.Length > 1 && (bz.StartsWith('I') || bz.StartsWith('V')))
            {
                Gruppe = bz;
                // Cuts off the group and the space before it: "Werker IV" gives "Werker".
                Bezeichnung = eil.Bezeichnung[..^(bz.Length + 1)];
            }
            else
            {
                // Without a group, the full text is kept as the name.
                Bezeichnung = eil.Bezeichnung;
            }
            KvEntgelt = eil.BMPL;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K3LohnLine pl) return false;
            // Nr is not compared, so renumbered lines with equal content count as equal.
            return Gruppe == pl.Gruppe && Bezeichnung == pl.Bezeichnung && KvEntgelt == pl.KvEntgelt && Anzahl == pl.Anzahl && Anteil == pl.Anteil && GewichtWert == pl.GewichtWert;
        }
        public bool IsEmpty() { return string.IsNullOrEmpty(Bezeichnung); }

        public static int GetNextFreeNumber(K3LohnLineCol k3Lines)
        {
            return k3Lines.GetNextFreeNumber(1);
        }

    }

    public class K3LohnLineCol : AvaCollection<K3LohnLine>
    {
        public decimal TotalGewichtetesEntgelt 
        { 
            get
            {
                decimal res = 0;
                foreach (K3LohnLine line in Dictionary.Values)
                    res += line.GewichtWert;
                return res;
            }
        }
        public decimal TotalAnteil
        {
            get
            {
                decimal res = 0;
                foreach (K3LohnLine line in Dictionary.Values)
                    res += line.Anteil;
                return res;
            }
        }

        protected override AvaCollection<K3LohnLine> GetCollectionConstructor()
        {
            return new K3LohnLineCol();
        }
        protected override K3LohnLine Copy(K3LohnLine item)
        {
            return new K3LohnLine(item);
        }

        /// <summary>
        /// Sets every share from its Anzahl and gives the line with the largest Anzahl the
        /// remainder, so the shares add up to exactly 100. Example: Anzahl 1, 1, 1 gives 33.333 and
        /// 33.333, and the last line gets 100 − 66.666 = 33.334. Anzahl 1, 1, 2 gives 25, 25 and
        /// 50.
        /// </summary>
        public void ReCalcAnteil()
        {
            decimal totalSum = 0;
            foreach (var line in this) totalSum += line.Anzahl;
            // OrderBy is stable, so with equal counts the last of them in collection order takes
            // the remainder; the same ordering is repeated below, and the line is matched by
            // reference.
            var biggestLine = this.OrderBy(l => l.Anzahl).LastOrDefault();
            decimal totalAnteil = 0;
            foreach (var line in this.OrderBy(l => l.Anzahl))
            {
                if (line == biggestLine)
                {
                    line.Anteil = 100 - totalAnteil;
                }
                else
                {
                    // When the total is zero the other lines keep their previous shares, and the
                    // largest line still gets 100 minus their sum.
                    if (totalSum != 0) line.Anteil = Math.Round(line.Anzahl / totalSum * 100, 3, MidpointRounding.AwayFromZero);
                    totalAnteil += line.Anteil;
                }
            }
        }

        public K3LohnLineCol() : base(true)
        {
        }

    }

    public class K3ArbeitszeitLine : IAvaCollectionItem, IAvaSortOrderManagement
    {
        public int Nr { get; set; }
        public string Bezeichnung { get; set; }
        public decimal Zuschlag { get; set; }
        public decimal Stunden { get; set; }
        /// <summary>
        /// Three-digit form: Nr 7 gives "007"; numbers over 999 give more digits.
        /// </summary>
        public string Index => Nr.ToString("000");

        public int Id { get => Nr; set => Nr = value; }
        public int LineExtender { get; set; }

        public K3ArbeitszeitLine()
        {
            Bezeichnung = "";
        }
        public K3ArbeitszeitLine(K3ArbeitszeitLine al)
        {
            Nr = al.Nr;
            Bezeichnung = al.Bezeichnung;
            Zuschlag = al.Zuschlag;
            Stunden = al.Stunden;
        }
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K3ArbeitszeitLine al) return false;
            return Nr == al.Nr && Bezeichnung == al.Bezeichnung && Zuschlag == al.Zuschlag && Stunden == al.Stunden;
        }
        public bool IsEmpty() { return string.IsNullOrEmpty(Bezeichnung); }
    }

    public class K3ArbeitszeitLineCol : AvaCollection<K3ArbeitszeitLine>
    {
        public decimal WochenarbeitszeitKv {  get; set; }
        public decimal WochenarbeitszeitSumme 
        { 
            get
            {
                // Falls back to the KV weekly hours only while there are no lines; with lines the
                // KV value is ignored.
                decimal res = WochenarbeitszeitKv;
                if (Dictionary.Values.Count > 0)
                {
                    res = 0;
                    foreach (K3ArbeitszeitLine line in Dictionary.Values)
                    {
                        res += line.Stunden;
                    }
                }
                return res;
            }
        }

        protected override AvaCollection<K3ArbeitszeitLine> GetCollectionConstructor()
        {
            // Carries the KV weekly hours into the new collection, so the fallback survives
            // copies.
            return new K3ArbeitszeitLineCol { WochenarbeitszeitKv = WochenarbeitszeitKv };
        }
        protected override K3ArbeitszeitLine Copy(K3ArbeitszeitLine item)
        {
            return new K3ArbeitszeitLine(item);
        }

        public K3ArbeitszeitLineCol() : base(true)
        {
        }

    }

    public class K3DpnkLine : IAvaCollectionItem, IAvaSortOrder
    {
        public int DpnkNr {  get; set; }
        public string DpnkName { get; set; }
        public bool DpnkActive { get; set; }
        public decimal DpnkValue { get; set; }

        /// <summary>
        /// Index and AlternativeSortOrder are both the number padded to four digits, e.g. 12 gives
        /// "0012".
        /// </summary>
        public string Index => $"{DpnkNr:D4}";
        public string AlternativeSortOrder => DpnkNr.ToString("0000");

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K3DpnkLine pnkitem) return false;
            return DpnkNr == pnkitem.DpnkNr && 
                DpnkName == pnkitem.DpnkName && 
                DpnkActive == pnkitem.DpnkActive && 
                DpnkValue == pnkitem.DpnkValue;
        }
        public bool IsEmpty() { return string.IsNullOrEmpty(DpnkName); }

        public K3DpnkLine() 
        {
            DpnkNr = 0;
            DpnkName = "";
        }
        public K3DpnkLine(K3DpnkLine l)
        {
            DpnkNr = l.DpnkNr;
            DpnkName = l.DpnkName;
            DpnkActive = l.DpnkActive;
            DpnkValue = l.DpnkValue;
        }

        /// <summary>
        /// Returns the smallest unused number from 1 to 99, e.g. 3 for {1, 2, 4}; 1 for an empty
        /// collection; and 0 when all of 1 to 99 are taken.
        /// </summary>
        public static int GetNextFreeNumber(K3DpnkLineCol k3DpnkLines)
        {
            if (k3DpnkLines.Count == 0) return 1;
            for (int i = 1; i < 100; i += 1)
            {
                if (k3DpnkLines.All(k => k.DpnkNr != i)) return i;
            }
            return 0;
        }

        public override string ToString() 
        {
            return DpnkName;
        }

    }

    public class K3DpnkLineCol : AvaCollection<K3DpnkLine>
    {
        /// <summary>
        /// Only active lines count; with none active the sum is 0.
        /// </summary>
        public decimal Gesamtanteil => KalkGlobals.ApplyRounding(this.Where(line => line.DpnkActive).Sum(line => line.DpnkValue), KalkGlobals.DigitsK3Zuschlag);

        protected override AvaCollection<K3DpnkLine> GetCollectionConstructor()
        {
            return new K3DpnkLineCol();
        }
        protected override K3DpnkLine Copy(K3DpnkLine item)
        {
            return new K3DpnkLine(item);
        }
        public void UpdateNrCols()
        {
            int count = 1;
            foreach (var line in this)
            {
                line.DpnkNr = count; count++;
            }
            UpdateIndex();
        }
        public K3DpnkLineCol() : base(true)
        {
        }

    }


}
