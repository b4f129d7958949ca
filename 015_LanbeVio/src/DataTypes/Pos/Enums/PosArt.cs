using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Pos.Enums {
    [Serializable]
    public class PosArt : AvaEnumType {
        public PosArt() {
        }

        /// <summary>
        /// Enumtyp der die Art der Position wiederspiegelt
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fullDisplay"></param>
        /// <param name="shortDisplay"></param>
        private PosArt(string name, string fullDisplay, string shortDisplay)
            : base(name, fullDisplay, shortDisplay) {
                 }

        /// <summary>
        /// Liste aller ArtenTypen
        /// </summary>
        public override List<AvaEnumType> AllTypes => [
            Normalposition, Wahlposition, Eventualposition, AlternativPosition,
        ];

        /// <summary>
        /// normale Position, die mit in die Summe mit einbezogen werden muss
        /// </summary>
        public static PosArt Normalposition => new("Normalposition", "Normalposition", "");

        /// <summary>
        /// Wahlposition
        /// </summary>
        public static PosArt Wahlposition => new("Wahlposition", "Wahlposition", "W");

        /// <summary>
        /// Eventualposition
        /// </summary>
        public static PosArt Eventualposition => new("Eventualposition", "Eventualposition", "E");

        public static PosArt AlternativPosition => new("AlternativPosition", "Alternative Position", "A");

    }
}
