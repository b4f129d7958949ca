/*
 * Holds the constants, lookup tables and static helpers for a line-based exchange format. It
 * defines line-type codes, a table (tab53) that rates each line type per exchange phase, and the
 * allowed three-character position-kind combinations. ZeileErlaubt reads tab53 by line type and DP
 * phase. GueltigePositionsArt and TestZZ check a position's kind characters and its group and
 * serial numbers, and ZeilenArtToString formats a line type for output. Other helpers map nullable
 * bool to and from the Yes value and copy a fixed set of members between Item and MarkupItem. All
 * state is static, and KurzAnspracheInKurztext is the only field that can be reassigned.
 */
using System;
using System.Collections.Generic;

using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V90
{
    public class V90Base
    {
        /// <summary>
        /// T0, T1 and T9 lie outside the two-digit range of the numeric line types. They therefore
        /// never collide with those keys in tab53, and ZeilenArtToString prints them by name
        /// instead of as digits.
        /// </summary>
        public const int T0 = 1000;
        public const int T1 = 1001;
        public const int T9 = 1002;
        /// <summary>The numeric line types, as tab53 lists them.</summary>
        public const int ZA00 = 0;
        public const int ZA01 = 1;
        public const int ZA02 = 2;
        public const int ZA03 = 3;
        public const int ZA04 = 4;
        public const int ZA06 = 6;
        public const int ZA07 = 7;
        public const int ZA08 = 8;
        public const int ZA10 = 10;
        public const int ZA11 = 11;
        public const int ZA12 = 12;
        public const int ZA20 = 20;
        public const int ZA21 = 21;
        public const int ZA22 = 22;
        public const int ZA23 = 23;
        public const int ZA24 = 24;
        public const int ZA25 = 25;
        public const int ZA26 = 26;
        public const int ZA27 = 27;
        public const int ZA28 = 28;
        public const int ZA30 = 30;
        public const int ZA31 = 31;
        public const int ZA32 = 32;
        public const int ZA33 = 33;
        public const int ZA34 = 34;
        public const int ZA35 = 35;
        public const int ZA41 = 41;
        public const int ZA42 = 42;
        public const int ZA45 = 45;
        public const int ZA46 = 46;
        public const int ZA47 = 47;
        public const int ZA79 = 79;
        public const int ZA99 = 99;

        /// <summary>
        /// Table of line types with one flag per data exchange phase (D81 to D86)
        /// Line types: 0; 1; 2; 3; 4; 6; 7; 8; 10; 11; 12; 20; 21; 22; 23; 24; 25; 26; 27; 28; 30; 31; 32; 33; 34; 35; 41; 42; 45; 46; 47; 79; 99; T0; T1; T9
        /// Flags: 0 = Invalid; 1 = Muss; 2 = Kann; 3 = Entfaellt; 4 = Kann Preise.
        /// The writer asks for the lines it may write as "darf": the required ones.
        /// </summary>
        protected enum ZA_Flag { invalid, muss, kann, entfaellt, kann_preise, darf = muss }
        /// <summary>
        /// Each array holds six flags in the order D81, D82, D83, D84, D85, D86, and ZeileErlaubt
        /// indexes it that way. For example, line type 22 gives entfaellt in D81 but muss in D82,
        /// and line type 8 gives kann_preise in D83. A line type missing from the keys, such as 5
        /// or 9, comes out as invalid.
        /// </summary>
        private static readonly Dictionary<int, ZA_Flag[]> tab53 = new Dictionary<int, ZA_Flag[]>()
        { 
            { 1000, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 1001, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 1002, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 0, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 1, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 2, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 3, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 4, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss} },
            { 6, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 7, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann } },
            { 8, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.kann_preise, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 10, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 11, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss } },
            { 12, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss } },
            { 20, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann } },
            { 21, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss } },
            { 22, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.entfaellt } },
            { 23, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann_preise, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 24, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 25, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss } },
            { 26, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss } },
            { 27, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann } },
            { 28, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann } },
            { 30, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 31, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.entfaellt, ZA_Flag.muss, ZA_Flag.muss } },
            { 32, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann_preise, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
            { 33, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 34, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 35, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 41, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 42, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 45, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 46, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 47, new ZA_Flag[] { ZA_Flag.entfaellt, ZA_Flag.entfaellt, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 79, new ZA_Flag[] { ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann, ZA_Flag.kann } },
            { 99, new ZA_Flag[] { ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss, ZA_Flag.muss } },
        };

        /// <summary>
        /// Static, so setting it changes behaviour for every user of this class in the process; it
        /// starts as false.
        /// </summary>
        public static bool KurzAnspracheInKurztext = false;
        /// <summary>
        /// Each entry is read by position in GueltigePositionsArt: the first character is compared
        /// with posart1, the second with posart2 and the third with postyp. A combination must
        /// appear here exactly, in the same case, to be accepted.
        /// </summary>
        public static readonly string[] PosKombErlaubt = new string[]
        {
	        "NNN", "NNL", 
            "NEN", "NEL",
	        "NMN", "NML",
	        "ANN", "ANL",
	        "GNN", "GNL",
	        "AEN", "AEL",
	        "GEN", "GEL",
	        "GMN", "GML",
	        "SNN", "SNL",
        };
        /// <summary>
        /// The values follow declaration order from zero, so inserting a name in the middle
        /// renumbers every name after it.
        /// </summary>
        protected enum FeldBez
        {
            AENDSATZ, AGBEZ, ANBEZ, ANGGRLOS, ANGLOS, ANZEP, ANZTEIL, AUFABDM, AUFABFAK, AUFLOHN, AUSBEZ, AUSNR, BEZEITAN, BEZEPAN1, BEZEPAN2,
            BEZEPAN3, BEZEPAN4, BIETERAG, DATANG, DATUHR, DATUM, DATZUS, DNVRAG, DP, DVNRAN, EINHEIT, EP, EPANTEL1, EPANTEL2, EPANTEL3, EPANTEL4,
            EPAUFGL, EPZPF, ERSTLOHN, FILOAEND, FREIEME, GB, KENNWORT, KNR, KOSTENNR, KURZAN, KURZLANG, KURZTEXT, KZBELO, KZFRMENG, KZLOHN, KZPREIS,
            LAENTEXT, LANGTEXT, LB, LOKALIT, LOKALNR, LOSBEZ, LOSGRNR, LOSGRSUM, LOSKZ, LOSNR, LOSSUMME, LVBEZ, LVDATUM, LVGRART, LVGRBEZ,
            LVSUMME, MENGE, NACHTRKZ, OZ, OZMASKE, PAUSCH, POSART1, POSART2, POSSTAT, POSTYP, PROBEZ, SEBETEIL, SKONTO, STLNR, STLPAR, STLWERT,
            SUMME, TA, TB, TEILMENG, TEKZ, TEXT, TEXTSYST, UB, UBMENGE, UST, VEP, VEPZPF, VERGAG, VERGAN, VERSDTA, VFREIEME, VGB, VZUSCHP, VZUSCHSU,
            WAEBEZ, WAEKU, WIEVOR, ZAFRIST, ZEITANS, ZUSCHLAG, ZUSCHP, ZUSCHSU, ZZ, ZZV,
        }

        /// <summary>
        /// Only true maps to Yes; both false and null give null. A false value is therefore not
        /// kept on a round trip: YesToBool(BoolToYes(false)) returns null, not false.
        /// </summary>
        public static Yes? BoolToYes(bool? b)
        {
            if ((b == null) || (!b.Value)) return null;

            return Def.Yes.Yes;
        }

        /// <summary>
        /// Never returns false: anything other than Yes, including null, comes back as null, which
        /// mirrors BoolToYes.
        /// </summary>
        public static bool? YesToBool(Yes? yes)
        {
            if (IsYes(yes)) return true;

            return null;
        }

        /// <summary>
        /// A null argument and any value other than Yes both give false.
        /// </summary>
        public static bool IsYes(Def.Yes? yes)
        {
            if ((yes != null) && (yes == Def.Yes.Yes)) return true;

            else return false;
        }

        /// <summary>
        /// This is a linear scan over PosKombErlaubt that stops at the first full three-character
        /// match. For example, ('A','N','L') matches "ANL" and returns true, while ('A','M','N')
        /// has no entry and returns false.
        /// </summary>
        protected static bool GueltigePositionsArt(char posart1, char posart2, char postyp)
        {
            for (int i = 0; i < PosKombErlaubt.Length; i++)
            {
                if (
                    (posart1 == PosKombErlaubt[i][0])
                    && (posart2 == PosKombErlaubt[i][1])
                    && (postyp == PosKombErlaubt[i][2])
                   ) return true;
            }
            return false;
        }

        /// <summary>
        /// The ref parameters are only read here, never assigned. N and S must have no group
        /// number, and their serial number must be absent or zero. G needs a group number, and its
        /// serial number must be absent or zero. A needs a group number and a non-zero serial
        /// number. Any other character passes. For example, 'A' with groupno 3 and serno 0 fails,
        /// while 'G' with groupno 3 and serno null passes.
        /// </summary>
        protected static bool TestZZ(ref char posart, ref uint? groupno, ref uint? serno)
        {
            bool Result = true;
            switch (posart)
            {
                case 'N':
                case 'S':
                    if ((groupno != null) || ((serno != null) && (serno != 0))) Result = false;
                    break;
                case 'G':
                    if ((groupno == null) || ((serno != null) && (serno != 0))) Result = false;
                    break;
                case 'A':
                    if ((groupno == null) || (serno == null) || (serno == 0)) Result = false;
                    break;
            }
            return Result;
        }

        protected static string ZeilenArtToString(int zeilenart)
        {
            string Result;

            switch (zeilenart)
            {
                case T0:
                    Result = "T0";
                    break;
                case T1:
                    Result = "T1";
                    break;
                case T9:
                    Result = "T9";
                    break;
                // -1 is written as an empty string rather than being formatted as a number.
                case -1:
                    Result = "";
                    break;
                default:
                    // The "00" format pads to at least two digits: 8 becomes "08" and 99 stays
                    // "99". Larger values such as 123 keep all their digits.
                    Result = zeilenart.ToString("00");
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Only the listed members are carried over, and every other MarkupItem member keeps its
        /// default. MarkupItemToItem copies the same 21 members, so a member added to one method
        /// must be added to the other to survive a round trip.
        /// </summary>
        protected static MarkupItem ItemToMarkupItem(Item pos)
        {
            MarkupItem mi = new MarkupItem { id = pos.id, rnopart = pos.rnopart, rnoindex = pos.rnoindex, alngroupno = pos.alngroupno, alnserno = pos.alnserno, accepted = pos.accepted, provis = pos.provis, provisaccept = pos.provisaccept, notappl = pos.notappl, hourit = pos.hourit, keyit = pos.keyit, cono = pos.cono, costatus = pos.costatus, refdescr = pos.refdescr, refrno = pos.refrno, refperfno = pos.refperfno, description = pos.description, listCtlgassign = pos.listCtlgassign, it = pos.it, alterbidstatus = pos.alterbidstatus, listChecknote = pos.listChecknote };

            return mi;
        }

        /// <summary>
        /// This is the reverse of ItemToMarkupItem over the same member list. Item members outside
        /// that list stay at their defaults.
        /// </summary>
        protected static Item MarkupItemToItem(MarkupItem mi)
        {
            Item i = new Item { id = mi.id, rnopart = mi.rnopart, rnoindex = mi.rnoindex, alngroupno = mi.alngroupno, alnserno = mi.alnserno, accepted = mi.accepted, provis = mi.provis, provisaccept = mi.provisaccept, notappl = mi.notappl, hourit = mi.hourit, keyit = mi.keyit, cono = mi.cono, costatus = mi.costatus, refdescr = mi.refdescr, refrno = mi.refrno, refperfno = mi.refperfno, description = mi.description, listCtlgassign = mi.listCtlgassign, it = mi.it, alterbidstatus = mi.alterbidstatus, listChecknote = mi.listChecknote };

            return i;
        }

        /// <summary>
        /// Two cases fall through to invalid: a line type with no tab53 entry, and a DP value other
        /// than D81 to D86. Callers can therefore treat invalid as "not allowed in this phase". For
        /// example, ZeileErlaubt(DP.D84, 4) returns muss, and ZeileErlaubt(DP.D81, 4) returns
        /// entfaellt.
        /// </summary>
        protected static ZA_Flag ZeileErlaubt(DP dp, int zeilenart)
        {
            ZA_Flag[] t;

            // TryGetValue avoids the KeyNotFoundException that the indexer would throw for an
            // unknown line type.
            if (tab53.TryGetValue(zeilenart, out t))
            {
                switch (dp)
                {
                    case DP.D81: return t[0];
                    case DP.D82: return t[1];
                    case DP.D83: return t[2];
                    case DP.D84: return t[3];
                    case DP.D85: return t[4];
                    case DP.D86: return t[5];
                }
            }
            return ZA_Flag.invalid;
        }
    }
}
