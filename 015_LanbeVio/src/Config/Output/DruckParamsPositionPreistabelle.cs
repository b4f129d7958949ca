/*
 * Holds the print settings for a price-table printout of positions, on top of the shared position
 * settings. Instances come from three places. The parameterless constructor fills defaults through
 * InitializeDefaultParams. The copy constructor, also used by Copy, duplicates each field after
 * the base copy. IsEqual compares every field after the base comparison.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Preis;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Config.Output {
    [Serializable]
    public class DruckParamsPositionPreistabelle : DruckParamsPosition {
        public PrintFormatObject FPreis;
        public List<String> SelectedLgs;
        public bool PrintStandardpos;
        public bool PrintErgaenzungspos;
        public bool PrintZusatzpos;
        public bool PrintOnlyLvPos;
        public bool PrintOnlyExistingPreise;
        public Preistabelle.Type Type;
        public bool PrintPreisanteile;
        public bool PrintEinheitspreis;
        public bool PrintDevPreis;
        public bool PrintMinPreis;

        public DruckParamsPositionPreistabelle() {
            InitializeDefaultParams();
        }
        /// <summary>
        /// FPreis is assigned as is, while SelectedLgs is rebuilt as a new list. Adding to or
        /// removing from one instance's list therefore does not reach the other. The source's list
        /// must not be null, because the List constructor throws on null.
        /// </summary>
        public DruckParamsPositionPreistabelle(DruckParamsPositionPreistabelle source) : base(source) {
            FPreis = source.FPreis;
            SelectedLgs = new List<string>(source.SelectedLgs);
            PrintStandardpos = source.PrintStandardpos;
            PrintErgaenzungspos = source.PrintErgaenzungspos;
            PrintZusatzpos = source.PrintZusatzpos;
            PrintOnlyLvPos = source.PrintOnlyLvPos;
            PrintOnlyExistingPreise = source.PrintOnlyExistingPreise;
            Type = source.Type;
            PrintPreisanteile = source.PrintPreisanteile;
            PrintEinheitspreis = source.PrintEinheitspreis;
            PrintDevPreis = source.PrintDevPreis;
            PrintMinPreis = source.PrintMinPreis;
        }
        public override DruckParams Copy() {
            return new DruckParamsPositionPreistabelle(this);
        }
        /// <summary>
        /// This method is public, so callers can reset an instance. It also overwrites PrintMenge
        /// and the Lg and Ulg page breaks inherited from the base, replacing whatever the base
        /// constructor left in them.
        /// </summary>
        public void InitializeDefaultParams() {
            FPreis = new PrintFormatObject("Preis", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            PrintMenge = false;
            PageBreakLg = false;
            PageBreakUlg = false;
            SelectedLgs = new List<String>();
            PrintStandardpos = true;
            PrintErgaenzungspos = true;
            PrintZusatzpos = true;
            PrintOnlyLvPos = false;
            PrintOnlyExistingPreise = true;
            Type = Preistabelle.Type.Schaetzpreise;
            PrintPreisanteile = false;
            PrintEinheitspreis = true;
            PrintDevPreis = false;
            PrintMinPreis = false;
        }
        /// <summary>
        /// SequenceEqual makes order and duplicates count, so lists {"01","02"} and {"02","01"}
        /// compare unequal. Both SelectedLgs lists must be non-null. The &amp;&amp; chain starts
        /// with the base fields and stops at the first difference.
        /// </summary>
        public bool IsEqual(DruckParamsPositionPreistabelle dp) {
            return base.IsEqual(dp) &&
                FPreis.IsEqual(dp.FPreis) &&
                SelectedLgs.SequenceEqual(dp.SelectedLgs) &&
                PrintStandardpos == dp.PrintStandardpos &&
                PrintErgaenzungspos == dp.PrintErgaenzungspos &&
                PrintZusatzpos == dp.PrintZusatzpos &&
                PrintOnlyLvPos == dp.PrintOnlyLvPos &&
                PrintOnlyExistingPreise == dp.PrintOnlyExistingPreise &&
                Type == dp.Type &&
                PrintPreisanteile == dp.PrintPreisanteile &&
                PrintEinheitspreis == dp.PrintEinheitspreis &&
                PrintDevPreis == dp.PrintDevPreis &&
                PrintMinPreis == dp.PrintMinPreis;
        }
    }
}
