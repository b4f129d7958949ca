using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes;
using AVAKalkulation.Properties;

namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Datenstruktur für eine K2-Zeile.
    /// </summary>
    public class K2Line : IAvaCollectionItem, IAvaSortOrderManagement
    {
        /// <summary>
        /// Interface Implementierung.
        /// </summary>
        public int Id
        {
            // The interface id is the running line number ANr.
            get { return ANr; }
            set { ANr = value; }
        }

        /// <summary>
        /// Wird genutzt für Datei-speichern: Zeile 1 wird fester Zeilenbestandteil (haltet Zuschläge etc.)
        /// </summary>
        public int LineExtender { get; set; }
        /// <summary>
        /// Laufende Nummer der Zeile.
        /// </summary>
        public int ANr { get; set; }
        /// <summary>
        /// Bezeichnung der Zeile.
        /// </summary>
        public string BName { get; set; }
        /// <summary>
        /// Basis (100).
        /// </summary>
        public decimal CBasis => 100;
        /// <summary>
        /// Zuschlag in % für "Sonstiges".
        /// </summary>
        private decimal _dZuschlagSonst;
        public decimal DZuschlagSonst
        {
            // Percentages are rounded on read, so every derived value works on rounded inputs.
            get => _dZuschlagSonst.ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
            set => _dZuschlagSonst = value;
        }
        /// <summary>
        /// Zuschlag in Prozent, angewendet auf C.
        /// </summary>
        public decimal EZuschlagSonstOnBase => (CBasis * DZuschlagSonst / 100).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zwischenergebnis.
        /// </summary>
        public decimal FErgebnisAfterSonst => (CBasis + EZuschlagSonstOnBase).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zuschlag in % für "GGK".
        /// </summary>
        private decimal _gZuschlagGgk;
        public decimal GZuschlagGgk
        {
            get => _gZuschlagGgk.ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
            set => _gZuschlagGgk = value;
        }
        /// <summary>
        /// Zuschlag in Prozent, angewendet auf F.
        /// </summary>
        public decimal HZuschlagGgkOnBase => (FErgebnisAfterSonst * GZuschlagGgk / 100).ApplyRounding(
            KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zwischenergebnis.
        /// </summary>
        public decimal IErgebnisAfterGgk => (FErgebnisAfterSonst + HZuschlagGgkOnBase).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zuschlag in % für "FK".
        /// </summary>
        private decimal _jZuschlagFk;
        public decimal JZuschlagFk
        {
            get => _jZuschlagFk.ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
            set => _jZuschlagFk = value;
        }
        /// <summary>
        /// Zuschlag in Prozent, angewendet auf I.
        /// </summary>
        public decimal KZuschlagFkOnBase => (IErgebnisAfterGgk * JZuschlagFk / 100).ApplyRounding(
            KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zwischenergebnis.
        /// </summary>
        public decimal LErgebnisAfterFk => (IErgebnisAfterGgk + KZuschlagFkOnBase).ApplyRounding(
            KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zuschlag in % für "Wagnis und Gewinn" => Wagniszuschlag.
        /// </summary>
        private decimal _mZuschlagWagnis;
        public decimal MZuschlagWagnis
        {
            get => _mZuschlagWagnis.ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
            set => _mZuschlagWagnis = value;
        }
        /// <summary>
        /// Zuschlag in Prozent, angewendet auf L.
        /// </summary>
        public decimal NZuschlagWagnisOnBase => (LErgebnisAfterFk * MZuschlagWagnis / 100).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zuschlag in % für "Wagnis und Gewinn" => Gewinnzuschlag.
        /// </summary>
        private decimal _oZuschlagGewinn;
        public decimal OZuschlagGewinn
        {
            get => _oZuschlagGewinn.ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
            set => _oZuschlagGewinn = value;
        }
        /// <summary>
        /// Zuschlag in Prozent, angewendet auf L.
        /// </summary>
        public decimal PZuschlagGewinnOnBase => (LErgebnisAfterFk * OZuschlagGewinn / 100).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Zwischenergebnis.
        /// </summary>
        public decimal QErgebnis => (LErgebnisAfterFk + NZuschlagWagnisOnBase + PZuschlagGewinnOnBase).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);
        /// <summary>
        /// Gesamtzuschlag, bezogen auf C.
        /// </summary>
        public decimal RGesamtzuschlag => (QErgebnis - 100).ApplyRounding(KalkGlobals.DigitsK2Zuschlag);

        /// <summary>
        /// Lines are keyed by name, so two lines must not share a BName.
        /// </summary>
        [IgnoreProperty] public string Index => BName;

        /// <summary>
        /// Eine alternative Sortierreihenfolge für AvaCollection, basierend auf Zeilen-ID mit vier Dezimalstellen (max 10000 Zeilen).
        /// </summary>
        [IgnoreProperty] public string AlternativeSortOrder => ANr.ToString("0000");

        public bool IsEqual(IAvaCollectionItem item)
        {
            if(item is not K2Line k2) return false;
            // ANr is not compared; two lines differing only in number count as equal.
            return BName == k2.BName && DZuschlagSonst == k2.DZuschlagSonst &&
                   GZuschlagGgk == k2.GZuschlagGgk && JZuschlagFk == k2.JZuschlagFk &&
                   MZuschlagWagnis == k2.MZuschlagWagnis && OZuschlagGewinn == k2.OZuschlagGewinn;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(BName);
        }

        public K2Line()
        {
            ANr = 0;
            BName = "";
            DZuschlagSonst = 0;
            GZuschlagGgk = 0;
            JZuschlagFk = 0;
            MZuschlagWagnis = 0;
            OZuschlagGewinn = 0;
        }

        public K2Line(K2Line l)
        {
            ANr = l.ANr;
            BName = l.BName;
            DZuschlagSonst = l.DZuschlagSonst;
            GZuschlagGgk = l.GZuschlagGgk;
            JZuschlagFk = l.JZuschlagFk;
            MZuschlagWagnis = l.MZuschlagWagnis;
            OZuschlagGewinn = l.OZuschlagGewinn;
        }

        /// <summary>
        /// wird für Kallkulationsstart benötigt - "Zuschläge"- Zeile
        /// </summary>
        public static K2Line InitDefaultK2Line()
        {
            // Default surcharges give a total surcharge R of about 16.865 %, before rounding.
            return new K2Line
            {
                ANr = 1,
                BName = "Alle Kostenarten",
                DZuschlagSonst = 0,
                GZuschlagGgk = 5,
                JZuschlagFk = 5,
                MZuschlagWagnis = 3,
                OZuschlagGewinn = 3
            };
        }

        /// <summary>
        /// Nächste verfügbare Zeilennummer ermitteln
        /// </summary>
        public static int GetNextFreeNumber(K2LineCol k2Lines)
        {
            // Returns the lowest unused number from 1 to 999, and 0 if all are taken.
            if (k2Lines.Count == 0) return 1;
            for (int i = 1; i < 1000; i++)
            {
                if (k2Lines.All(k => k.ANr != i))
                    return i;
            }
            return 0;
        }

        public static string GetDefaultName(K2LineCol k2Lines)
        {
            // Tries default names with suffixes 1 to 99; null if all are used.
            for (int i = 1; i < 100; i++)
            {
                if (k2Lines.All(k => k.BName != Resources.K2DefaultLineName + i))
                    return Resources.K2DefaultLineName + i;
            }
            return null;
        }

        public override string ToString()
        {
            return ANr + " - " + BName;
        }
    }
}
