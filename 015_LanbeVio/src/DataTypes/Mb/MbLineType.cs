/*
 * Defines the fixed set of measurement-line kinds, each with an internal name, a full display text
 * and a one-letter short code. Every access to a static property builds a new instance, so
 * comparing kinds depends on how AvaEnumType compares values, not on object identity.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Mb
{
	public class MbLineType : AvaEnumType
	{
		private MbLineType(string name, string fullDisplay, string shortDisplay)
			: base(name, fullDisplay, shortDisplay)
		{
		}

        /// <summary>
        /// Lists eight kinds for selection; Komponente is not part of this list.
        /// </summary>
        public override List<AvaEnumType> AllTypes =>
            [
                None,
                Position,
                Titel,
                Kommentar,
                Hilfsberechnung,
                Formel,
                Element,
                Zwischensumme
            ];
        public static MbLineType None => new("None", "None", "");
		public static MbLineType Position => new("Position", "Position", "P");
		public static MbLineType Titel => new("Titel", "Titelsatz", "T");
		public static MbLineType Kommentar => new("Kommentar", "Kommentar", "K");
		public static MbLineType Hilfsberechnung => new("Hilfsberechnung", "Hilfsberechnung", "H");
		public static MbLineType Formel => new("Formel", "Formel", "F");
		public static MbLineType Element => new("Element", "Element", "E");
		public static MbLineType Zwischensumme => new("Zwischensumme", "Zwischensumme", "Z");
		public static MbLineType Komponente => new("Komponente", "Komponente", "");
	}
}
