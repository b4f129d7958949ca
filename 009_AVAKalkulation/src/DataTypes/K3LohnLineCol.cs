/*
 * Holds wage lines and the collection that totals their weighted wage and can spread percentage
 * shares from headcounts. Each line's GewichtWert is its collective wage times its share in
 * percent, and the collection sums these into the total that K3Data reads as its weighted wage.
 * Lines are keyed by group and label joined with a bar. An extra constructor builds a line from an
 * import record, splitting a trailing group word off the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.External.Eurobau;

namespace AVAKalkulation.DataTypes
{
    public class K3LohnLine : IAvaCollectionItem
    {
        public int Nr { get; set; }
        public string Gruppe { get; set; }
        public string Bezeichnung { get; set; }
        public decimal KvEntgelt { get; set; }
        public decimal Anzahl { get; set; }
        public decimal Anteil { get; set; }

        /// <summary>
        /// E.g. KvEntgelt 20 at a 25% share gives 5. When the shares sum to 100, the collection
        /// total is a weighted average wage.
        /// </summary>
        public decimal GewichtWert => KvEntgelt * Anteil / 100;

        private string _orgCopyName;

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

        public string Index => GetIndex(Gruppe, Bezeichnung);

        public static string GetIndex(string gruppe, string bezeichnung)
        {
            // E.g. group "IIa" and label "Maurer" give "IIa|Maurer". A null part adds nothing to
            // the string.
            return gruppe + "|" + bezeichnung;
        }

        public int Id
        {
            get => Nr;
            set => Nr = value;
        }

        public int LineExtender { get; set; }

        /// <summary>
        /// Falls back to the current Bezeichnung whenever no copy name has been set or it is empty.
        /// </summary>
        public string OrgBezeichnung
        {
            get => string.IsNullOrEmpty(_orgCopyName) ? Bezeichnung : _orgCopyName;

            set => _orgCopyName = value;
        }

        /// <summary>
        /// Only records whose Eht is "h" are taken over. Any other unit returns at once and leaves
        /// Nr at 0 and Gruppe and Bezeichnung null, so IsEmpty reports the line as empty.
        /// </summary>
        public K3LohnLine(EbwsImportLohn eil)
        {
            if (eil.Eht != "h")
                return;

            string s = eil.Bezeichnung.Split(' ').LastOrDefault();
            if (!string.IsNullOrEmpty(s) && (s.StartsWith("I") || s.StartsWith("V")))
            {
                Gruppe = s;
                Bezeichnung = eil.Bezeichnung.Remove(eil.Bezeichnung.Length - (s.Length + 1));
            }
            else
                Bezeichnung = eil.Bezeichnung;

            KvEntgelt = eil.BMPL;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            K3LohnLine cv = item as K3LohnLine;
            if (cv == null)
                return false;

            // Nr is not compared, so lines with the same content but different numbers count as
            // equal.
            return Gruppe == cv.Gruppe && Bezeichnung == cv.Bezeichnung && KvEntgelt == cv.KvEntgelt &&
                    Anzahl == cv.Anzahl && Anteil == cv.Anteil && GewichtWert == cv.GewichtWert;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Bezeichnung);
        }

        /// <summary>
        /// Returns the lowest number from 1 to 99 that no line uses as Nr, e.g. 3 when 1, 2 and 4
        /// are taken. It returns 0 when all 99 are in use.
        /// </summary>
        public static int GetNextFreeNumber(K3LohnLineCol k3Lines)
        {
            for (int i = 1; i < 100; i++)
                if (k3Lines.All(k => k.Nr != i))
                    return i;
            return 0;
        }
    }

    public class K3LohnLineCol : AvaCollection<K3LohnLine>
    {
        public K3LohnLineCol() : base(true)
        {
        }

        public decimal TotalGewichtetesEntgelt
        {
            get
            {
                decimal teg = 0;
                foreach (K3LohnLine value in Dictionary.Values)
                    teg += value.GewichtWert;
                return teg;
            }
        }

        /// <summary>
        /// After ReCalcAnteil on a non-empty collection, this sum is exactly 100.
        /// </summary>
        public decimal TotalAnteil
        {
            get
            {
                decimal ta = 0;
                foreach (K3LohnLine value in Dictionary.Values)
                    ta += value.Anteil;
                return ta;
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
        /// Spreads 100% over the lines in proportion to Anzahl, rounding each share to three
        /// decimals. The line with the largest Anzahl absorbs the rounding remainder, so the shares
        /// always sum to 100. E.g. three lines of 1 get 33.333, 33.333 and 33.334, and Anzahl 1, 1
        /// and 2 give 25, 25 and 50.
        /// </summary>
        public void ReCalcAnteil()
        {
            decimal allAnzahl = 0;
            foreach (K3LohnLine l in this)
                allAnzahl += l.Anzahl;

            // On equal Anzahl, OrderBy keeps enumeration order, so the last of the tied lines is
            // chosen. The loop below uses the same order and reaches this line only after all
            // others have added to anteilRest.
            K3LohnLine maxLohnLine = this.OrderBy(l => l.Anzahl).LastOrDefault();

            decimal anteilRest = 0;
            foreach (K3LohnLine l in this.OrderBy(l => l.Anzahl))
            {
                // This is a reference comparison, so only the one chosen line takes the remainder,
                // even when other lines have the same Anzahl.
                if (l == maxLohnLine)
                    l.Anteil = 100 - anteilRest;
                else
                {
                    // If the total Anzahl is zero, the other lines keep their previous Anteil, and
                    // the largest line still gets 100 minus their sum.
                    if (allAnzahl != 0)
                        l.Anteil = Math.Round(l.Anzahl / allAnzahl * 100, 3, MidpointRounding.AwayFromZero);

                    anteilRest += l.Anteil;
                }
            }
        }
    }
}
