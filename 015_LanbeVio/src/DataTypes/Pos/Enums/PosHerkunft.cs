/*
 * Defines the four origins a position can have, each with a name, a long display text and a short
 * marker, and each static property builds a fresh instance on every access.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Pos.Enums {
    [Serializable]
    public class PosHerkunft : AvaEnumType {
        public override List<AvaEnumType> AllTypes => [
            Standard, Ergaenzung, Zusatz, Projektzusatz,
        ];

        public PosHerkunft() {
        }

        /// <summary>
        /// ENUM für die Herkunft einer Position
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fullDisplay"></param>
        /// <param name="shortDisplay"></param>
        private PosHerkunft(string name, string fullDisplay, string shortDisplay)
            : base(name, fullDisplay, shortDisplay) {
                 }

        public static PosHerkunft Standard => new PosHerkunft("Standard", "Standardposition", "");

        public static PosHerkunft Ergaenzung => new PosHerkunft("Ergaenzung", "Ergänzungsposition", "+");

        public static PosHerkunft Zusatz => new PosHerkunft("Zusatz", "Zusatzposition", "Z");

        public static PosHerkunft Projektzusatz => new PosHerkunft("Projektzusatz", "LV-Zusatzposition", "z");

        /// <summary>
        /// Maps Ergaenzung to '+', both Zusatz and Projektzusatz to 'Z', and anything else,
        /// including Standard, to a space; Projektzusatz therefore yields uppercase 'Z' here
        /// although its short display text is lowercase.
        /// </summary>
        public char PosHerkunftB2063() {
            if (this == Ergaenzung) {
                return '+';
            }
            if (this == Projektzusatz || this == Zusatz) {
                return 'Z';
            }
            return Convert.ToChar(" ");
        }
    }
}
