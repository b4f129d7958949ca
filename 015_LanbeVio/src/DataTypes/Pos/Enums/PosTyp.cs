/*
 * Defines the levels of a position hierarchy, from the group levels Hg through UuuUlg to the
 * position kinds, and gives each level a numeric Value that orders them. The comparison operators
 * look only at Value, so code can test whether one type lies above or below another. InitTyp turns
 * a stored name back into an instance. Each static property builds a new instance per access, and
 * the group levels take their display texts from VersionSpecific.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Pos.Enums {
    [Serializable]
    public class PosTyp : AvaEnumType {
        public PosTyp() {
        }

        public override List<AvaEnumType> AllTypes => [
            None, Hg, Og, Lg, Ulg, UUlg, UuUlg, UuuUlg, Grundposition, UngeteiltePosition, Folgeposition, LbBestimmungen,
        ];

        /// <summary>
        /// Group levels use 0 to 60 in steps of 10 and position kinds use 100 and above; None is
        /// -1, so it sorts before every other type.
        /// </summary>
        public int Value { get; set; }

        public static PosTyp None => new PosTyp("None", "Keine", "-", -1);

        public static PosTyp Hg => new PosTyp("Hg", VersionSpecific.Hg, VersionSpecific.HgShort,0);

        public static PosTyp Og => new PosTyp("Og", VersionSpecific.Og, VersionSpecific.OgShort,10);

        public static PosTyp Lg => new PosTyp("Lg", VersionSpecific.Lg, VersionSpecific.LgShort,20);

        public static PosTyp Ulg => new PosTyp("Ulg", VersionSpecific.Ulg, VersionSpecific.UlgShort,30);

        public static PosTyp UUlg => new PosTyp("UUlg", VersionSpecific.Ulg2, VersionSpecific.Ulg2Short,40);

        public static PosTyp UuUlg => new PosTyp("UuUlg", VersionSpecific.Ulg3, VersionSpecific.Ulg3Short,50);

        public static PosTyp UuuUlg => new PosTyp("UuuUlg", VersionSpecific.Ulg4, VersionSpecific.Ulg4Short,60);

        public static PosTyp Grundposition => new PosTyp("Grundposition", "Grundposition", "GPOS",100);

        public static PosTyp UngeteiltePosition => new PosTyp("UngeteiltePosition", "Ungeteilte Position", "POS",101);

        public static PosTyp Folgeposition => new PosTyp("Folgeposition", "Folgeposition", "FPOS",110);
        
        public static PosTyp LbBestimmungen => new PosTyp("LbBestimmungen", "LB-Bestimmungen", "LBSVB",121);

        /// <summary>
        /// Matches the exact, case-sensitive Name. An unknown name returns None with found set to
        /// false, while "None" itself returns None with found true, so callers must check found to
        /// tell the two apart.
        /// </summary>
        public static PosTyp InitTyp(string name, out bool found) {
            found = true;
            switch (name) {
                case "None":
                    return None;
                case "Hg":
                    return Hg;
                case "Og":
                    return Og;
                case "Lg":
                    return Lg;
                case "Ulg":
                    return Ulg;
                case "UUlg":
                    return UUlg;
                case "UuUlg":
                    return UuUlg;
                case "UuuUlg":
                    return UuuUlg;
                case "Grundposition":
                    return Grundposition;
                case "UngeteiltePosition":
                    return UngeteiltePosition;
                case "Folgeposition":
                    return Folgeposition;
                case "LbBestimmungen":
                    return LbBestimmungen;
                default:
                    found = false;
                    return None;
            }

        }

        /// <summary>
        /// Both operands must be non-null because Value is read directly; for example Og &lt; Lg
        /// holds because 10 &lt; 20, and Folgeposition &gt; Grundposition because 110 &gt; 100.
        /// </summary>
        public static bool operator <(PosTyp pa1, PosTyp pa2) {
            return pa1.Value < pa2.Value;
        }

        public static bool operator >(PosTyp pa1, PosTyp pa2) {
            return pa1.Value > pa2.Value;
        }

        public static bool operator <=(PosTyp pa1, PosTyp pa2) {
            return pa1.Value <= pa2.Value;
        }

        public static bool operator >=(PosTyp pa1, PosTyp pa2) {
            return pa1.Value >= pa2.Value;
        }

        /// <summary>
        /// Returns the internal name such as "UUlg" rather than the display text, and that is the
        /// form InitTyp accepts.
        /// </summary>
        public override string ToString() {
            return Name;
        }

        private PosTyp(string name, string fullDisplay, string shortDisplay, int value)
            : base(name, fullDisplay, shortDisplay) {
                         Value = value;
                 }
    }
}
