/*
 * Holds working-time lines and a collection of them that adds their hours to a base weekly working
 * time. Each line is a numbered entry with a label, a surcharge and hours, keyed by Nr written
 * with three digits. The collection's overrides build new line copies and a new collection that
 * keeps the same base hours.
 */
using LanbeVio.DataTypes;

namespace AVAKalkulation.DataTypes
{
    public class K3ArbeitszeitLine : IAvaCollectionItem
    {
        public int Nr { get; set; }
        public string Bezeichnung { get; set; }
        public decimal Zuschlag { get; set; }
        public decimal Stunden { get; set; }

        /// <summary>
        /// Zero-padded to three digits, so Nr 7 gives "007" and Nr 12 gives "012".
        /// </summary>
        public string Index => Nr.ToString("000");

        public int Id
        {
            get => Nr;
            set => Nr = value;
        }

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
            K3ArbeitszeitLine cv = item as K3ArbeitszeitLine;
            if (cv == null)
                return false;

            return Nr == cv.Nr && Bezeichnung == cv.Bezeichnung && Zuschlag == cv.Zuschlag && Stunden == cv.Stunden;
        }

        public bool IsEmpty()
        {
            // A line counts as empty when Bezeichnung is null or empty, whatever its hours or
            // surcharge hold.
            return string.IsNullOrEmpty(Bezeichnung);
        }
    }

    public class K3ArbeitszeitLineCol : AvaCollection<K3ArbeitszeitLine>
    {
        public K3ArbeitszeitLineCol() : base(true)
        {
        }

        public decimal WochenarbeitszeitKv { get; set; }

        /// <summary>
        /// Adds each line's Stunden to the base weekly hours; e.g. 39 with lines of 1.5 and 0.5
        /// gives 41. With no lines it equals WochenarbeitszeitKv.
        /// </summary>
        public decimal WochenarbeitszeitSumme
        {
            get
            {
                decimal ws = WochenarbeitszeitKv;
                foreach (K3ArbeitszeitLine value in Dictionary.Values)
                    ws += value.Stunden;
                return ws;
            }
        }

        protected override AvaCollection<K3ArbeitszeitLine> GetCollectionConstructor()
        {
            // WochenarbeitszeitKv belongs to the collection rather than to any line, so it has to
            // be set on the new instance here or it would start at 0.
            return new K3ArbeitszeitLineCol { WochenarbeitszeitKv = WochenarbeitszeitKv };
        }

        protected override K3ArbeitszeitLine Copy(K3ArbeitszeitLine item)
        {
            return new K3ArbeitszeitLine(item);
        }
    }
}
