/*
 * Holds print settings that extend the inherited position settings with a FHinweis format, six
 * on/off switches and a list of SelectedBauteile strings. New instances start from fixed defaults.
 * Copy goes through the copy constructor so the runtime type is kept. IsEqual chains the base
 * comparison with every field declared here.
 */
using LanbeVio.Config.Datatypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Config.Output
{
    [Serializable]
    public class DruckParamsPositionSiGe : DruckParamsPosition
    {
        public PrintFormatObject FHinweis;
        public bool PrintGefahren;
        public bool PrintFirmen;
        public bool PrintZeitraumShort;
        public bool PrintByMassnahmen;
        public bool PrintOnlySelectedBauteile;
        public bool PrintBauteileUnited;

        /// <summary>
        /// Entries are compared by position in IsEqual, so the same names in another order count as
        /// different.
        /// </summary>
        public List<string> SelectedBauteile;

        /// <summary>
        /// base() runs first, so the defaults set below replace anything the base constructor left
        /// in FLangtext.
        /// </summary>
        public DruckParamsPositionSiGe() : base()
        {
            InitializeDefaultParams();
        }

        public DruckParamsPositionSiGe(DruckParamsPositionSiGe source) : base(source)
        {
            this.FHinweis = source.FHinweis;
            this.PrintGefahren = source.PrintGefahren;
            this.PrintFirmen = source.PrintFirmen;
            this.PrintZeitraumShort = source.PrintZeitraumShort;
            this.PrintByMassnahmen = source.PrintByMassnahmen;
            this.PrintOnlySelectedBauteile = source.PrintOnlySelectedBauteile;
            this.PrintBauteileUnited = source.PrintBauteileUnited;
            // The list is copied into a new one, so adding to the copy leaves the source list
            // unchanged; a null SelectedBauteile in source makes this throw ArgumentNullException.
            this.SelectedBauteile = new List<string>(source.SelectedBauteile);
        }

        /// <summary>
        /// Returning the exact type lets a caller holding only a DruckParams reference duplicate it
        /// without losing the fields declared here.
        /// </summary>
        public override DruckParams Copy()
        {
            return new DruckParamsPositionSiGe(this);
        }

        private void InitializeDefaultParams()
        {
            // Overwrites the inherited FLangtext so this type starts with the same 8 pt black
            // Arial format that FHinweis gets.
            this.FLangtext = new PrintFormatObject("Langtext", new System.Drawing.Font("Arial", 8), System.Drawing.Color.Black, 10, 10, 6, 3, 2);
            this.FHinweis = new PrintFormatObject("Hinweis", new System.Drawing.Font("Arial", 8), System.Drawing.Color.Black, 10, 10, 6, 3, 2);
            this.PrintGefahren = true;
            this.PrintFirmen = true;
            this.PrintZeitraumShort = false;
            this.PrintByMassnahmen = false;
            this.PrintOnlySelectedBauteile = false;
            this.PrintBauteileUnited = false;
            this.SelectedBauteile = new List<string>();
        }


        public bool IsEqual(DruckParamsPositionSiGe dpPosSiGe)
        {
            // The checks stop at the first difference, and the list check is ordered, so [A, B]
            // against [B, A] yields false even when every other setting matches.
            return base.IsEqual(dpPosSiGe) &&
                this.FHinweis.IsEqual(dpPosSiGe.FHinweis) &&
                this.PrintGefahren == dpPosSiGe.PrintGefahren &&
                this.PrintFirmen == dpPosSiGe.PrintFirmen &&
                this.PrintZeitraumShort == dpPosSiGe.PrintZeitraumShort &&
                this.PrintByMassnahmen == dpPosSiGe.PrintByMassnahmen &&
                this.PrintOnlySelectedBauteile == dpPosSiGe.PrintOnlySelectedBauteile &&
                this.PrintBauteileUnited == dpPosSiGe.PrintBauteileUnited &&
                this.SelectedBauteile.ToArray().SequenceEqual(dpPosSiGe.SelectedBauteile.ToArray());
        }

    }
}
