/*
 * Builds an editable snapshot of a project's service positions for one variant group and later
 * writes it back. InitDataList fills a caller-owned sorted dictionary, keyed by PosIndex, with
 * FormSpiegelVarianteData rows. It can seed enabled state and quantity entries from a template
 * group, and it reports where the template's enabled state differs from the state with no group.
 * After the rows are edited, SaveToProject writes enabled flags and quantity sums back onto the
 * positions for the current group. ColumnVisibility separately scans a position collection to
 * decide which flag columns have any content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAUI.Spiegel
{
    /// <summary>
    /// Each flag starts false and turns true once any position has the matching property, so a
    /// column shows if at least one row fills it; an empty collection hides all six.
    /// </summary>
    internal class ColumnVisibility
    {
        internal bool                PColVisible;
        internal bool                ZzColVisible;
        internal bool                VColVisible;
        internal bool                WColVisible;
        internal bool                GColVisible;
        internal bool                RColVisible;
        internal ColumnVisibility(PositionCollection positions)
        {
            PColVisible  = false;
            ZzColVisible = false;
            VColVisible  = false;
            WColVisible  = false;
            GColVisible  = false;
            RColVisible  = false;

            foreach (Position p in positions)
            {
                if (p.Art != PosArt.Normalposition)
                    PColVisible = true;
                if (p.Art == PosArt.Wahlposition)
                    VColVisible = true;
                if (p.IsGarantiePosition)
                    GColVisible = true;
                if (p.IsRegiePosition)
                    RColVisible = true;
                // Only LeistungsPosition carries the essential flag and assignment sign, so other
                // position kinds never turn on W or Zz.
                if (p is LeistungsPosition l)
                {
                    if (l.IsWesentlichePosition)
                        WColVisible = true;
                    if (!string.IsNullOrEmpty(l.Zuordnungszeichen))
                        ZzColVisible = true;
                }
            }
        }
    }

    public class FormSpiegelVarianteData
    {
        public string                           PosIndex;
        public string                           PosIndexWithoutLb;
        public string                           Position;
        public string                           Stichwort;
        public MengeClass                       Menge;
        public EinheitClass                     Einheit;
        public string                           PosArtDisplay;
        public string                           Variante;
        public string                           Zuordnungszeichen;
        public bool                             Wesentlich;
        public PosTyp                           Typ;
        public int                              Level;

        /// <summary>
        /// Display strings for the flag columns: one letter when the flag is set, otherwise empty.
        /// </summary>
        public string                           W;
        public string                           G;
        public string                           R;
        public FormSpiegelVarianteData(LeistungsPosition lp, Variantengruppe vg)
        {
            PosIndex          = lp.PosIndex;
            PosIndexWithoutLb = lp.PosIndexWithoutLb;
            Position          = lp.PrintPosNumber(false, "Z", false);
            Stichwort         = lp.Stichwort;
            // Nullable enabled state read for vg; OZ rows are built with a null vg, taking the
            // state with no group.
            AktivSpiegel      = lp.GetEnabled(vg);
            Menge             = MengeClass.Copy(lp.Menge);
            Einheit           = lp.Einheit;
            PosArtDisplay     = lp.Art.ShortDisplay;
            Variante          = lp.Variante;
            Zuordnungszeichen = lp.Zuordnungszeichen;
            Wesentlich        = lp.IsWesentlichePosition;
            Typ               = lp.Typ;
            Level             = lp.GetLevel();
            W                 = lp.IsWesentlichePosition ? "W" : "";
            G                 = lp.IsGarantiePosition    ? "G" : "";
            R                 = lp.IsRegiePosition       ? "R" : "";
        }
        public bool? AktivSpiegel { get; set; }

        /// <summary>
        /// Compares the quantity sum selected for currentVg with the sum selected with no group; a
        /// row without Menge counts as unchanged.
        /// </summary>
        public bool IsMengeChanged(Variantengruppe currentVg)
        {
            if (Menge == null)
                return false;
            return Menge.GetSum(Einheit, new MengenSelectParams(currentVg)) != Menge.GetSum(Einheit, new MengenSelectParams(null));
        }
        /// <summary>
        /// Menge and Einheit are compared through their classes' IsEqual helpers rather than by
        /// reference.
        /// </summary>
        public bool IsEqual(FormSpiegelVarianteData data)
        {
            return PosIndex == data.PosIndex &&
                   PosIndexWithoutLb == data.PosIndexWithoutLb && 
                   Position == data.Position &&
                   Stichwort == data.Stichwort &&
                   AktivSpiegel == data.AktivSpiegel &&
                   MengeClass.IsEqual(Menge, data.Menge) &&
                   EinheitClass.IsEqual(Einheit, data.Einheit) &&
                   PosArtDisplay == data.PosArtDisplay && 
                   Wesentlich == data.Wesentlich &&
                   Variante == data.Variante &&
                   Zuordnungszeichen == data.Zuordnungszeichen &&
                   Typ == data.Typ &&
                   Level == data.Level;
        }
        /// <summary>
        /// The returned map holds, for each position whose enabled state in templateVg differs from
        /// its state with no group, the templateVg value; it stays empty unless template is true.
        /// </summary>
        public static Dictionary<string, bool> InitDataList(bool template, PositionCollection positions, SortedDictionary<string, FormSpiegelVarianteData> currentDataSet, Variantengruppe currentVg, Variantengruppe templateVg)
        {
            Variantengruppe          vg        = currentVg;
            // The dictionary is rebuilt from scratch, so rows from an earlier call don't survive.
            currentDataSet.Clear();

            Dictionary<string, bool> hasChanged = new Dictionary<string, bool>();
            foreach (Position p in positions)
            {
                if (!(p is LeistungsPosition lp)) 
                    continue;
                // Structure entries up to Ulg are kept as rows with no group and skip the unit
                // check and quantity copying.
                if (lp.Typ <= PosTyp.Ulg) // OZs
                {
                    currentDataSet.Add(lp.PosIndex, new FormSpiegelVarianteData(lp, null));
                    continue;
                }
                // Positions without a set unit get no row at all.
                if (!EinheitClass.IsSet(lp.Einheit)) 
                    continue;

                // the vg from which we init, NEEDS to be the current calc group, else they will be cleared by DoFilter!
                FormSpiegelVarianteData d = new FormSpiegelVarianteData(lp, template ? templateVg : vg);
                // Example: enabled with no group but disabled in templateVg gives
                // hasChanged[PosIndex] = false.
                if (template && lp.GetEnabled(null) != lp.GetEnabled(templateVg))
                {
                    hasChanged.Add(d.PosIndex, lp.GetEnabled(templateVg));
                }

                // ToList takes a snapshot so entries added below aren't enumerated. Each entry of
                // templateVg is duplicated under currentVg with a fresh id; this runs whenever
                // templateVg is set, even when template is false, and a null CalcGroup compares as
                // an empty index.
                foreach (MengenEntry me in d.Menge.Entries.ToList())
                {
                    if (templateVg == null)
                        continue;
                    if ((me.CalcGroup?.Index ?? "") != templateVg.Index)
                        continue;
                    MengenEntry newEntry = new MengenEntry(me)
                                               { CalcGroup = currentVg, Id   = d.Menge.Entries.GetNextFreeNumber(1) };
                    d.Menge.Entries.Add(newEntry);
                }

                // SortedDictionary.Add throws if two positions share a PosIndex.
                currentDataSet.Add(lp.PosIndex, d);
            }

            return hasChanged;
        }
        /// <summary>
        /// Returns true when anything was written to a position.
        /// </summary>
        public static bool SaveToProject(SortedDictionary<string, FormSpiegelVarianteData> currentDataSet, Variantengruppe currentVg, PositionCollection positions, SettingsMengenRounding mro)
        {
            bool changesMade = false;
            foreach (KeyValuePair<string, FormSpiegelVarianteData> kvp in currentDataSet)
            {
                // OZ rows carry no enabled state or quantity to save.
                if (kvp.Value.Typ <= PosTyp.Ulg) 
                    continue;

                Position lp = positions[kvp.Key]; 
                // Writing is skipped only when the position is in the base group, already enabled
                // for currentVg and the row is marked true. Otherwise the row's state is written,
                // with null stored as false, and counted as a change even if it matches what was
                // stored.
                if (!lp.IsPosInCalcGroup((ICalcGroup)null) || !lp.GetEnabled(currentVg) || kvp.Value.AktivSpiegel != true)
                {
                    lp.SetEnabled(currentVg, kvp.Value.AktivSpiegel ?? false);
                    changesMade = true;
                }

                // Both sums use the same rounding settings and group, so only a difference in the
                // rounded totals triggers SetMenge, which writes the row's total with MType.Input
                // for currentVg.
                decimal currentSum = lp.GetSum(mro, currentVg);
                decimal newSum = kvp.Value.Menge.GetSum(kvp.Value.Einheit, mro, currentVg);
                if (currentSum != newSum) 
                {
                    lp.SetMenge(MType.Input, newSum, currentVg);
                    changesMade = true;
                }
            }
            return changesMade;
        }
        /// <summary>
        /// Example: Position "01.02" and Stichwort "Wall" give "01.02: Wall".
        /// </summary>
        public override string ToString()
        {
            return Position + ": " + Stichwort;
        }
              
    }
}
