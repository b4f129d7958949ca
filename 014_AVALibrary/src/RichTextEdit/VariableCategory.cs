/*
 * Defines a fixed set of variable categories as values of an enumeration-like base type, each with
 * a name, a long display text and a short display text.
 */
using LanbeVio.DataTypes;
using System;
using System.Collections.Generic;

namespace AVALibrary.RichTextEdit {
    [Serializable]
    public class VariableCategory : AvaEnumType {
        /// <summary>
        /// Private, so instances come only from the static properties below.
        /// </summary>
        private VariableCategory(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay) {

        }
        /// <summary>
        /// Each property has an expression body, so every read builds a new instance instead of
        /// returning a shared one; Alle has an empty short display.
        /// </summary>
        public static VariableCategory Alle => new VariableCategory("Alle", "Alle", "");
        public static VariableCategory Projekt => new VariableCategory("Projekt", "Projekt-Kenndaten", "KD");
        public static VariableCategory B2063 => new VariableCategory("B2063", "B2063-Kenndaten", "B2063");
        public static VariableCategory Anbotssumme => new VariableCategory("Anbotssumme", "Angebotssumme", "A");
        public static VariableCategory SiGe => new VariableCategory("SiGe", "SiGe - Plan", "SG");
        public static VariableCategory Rechnung => new VariableCategory("Rechnung", "Abrechnung", "RE");
        public static VariableCategory BenutzerGlobal => new VariableCategory("BenutzerGlobal", "Eigene globale Variablen", "EG");
        public static VariableCategory BenutzerLokal => new VariableCategory("BenutzerLokal", "Eigene Projektvariablen", "EPV");

        /// <summary>
        /// Builds a new list on each read, in the order shown, with Alle first.
        /// </summary>
        public override List<AvaEnumType> AllTypes => new List<AvaEnumType>() {Alle, Projekt, B2063, Anbotssumme, SiGe, Rechnung, BenutzerGlobal, BenutzerLokal};

        /// <summary>
        /// Returns the long display text, e.g. "Abrechnung" for Rechnung.
        /// </summary>
        public override string ToString() {
            return FullDisplay;
        }
    }
}
