/*
 * Extends the base layout parameters with the Bki price conversion settings, copying the header
 * colour and the PrintBki and SumSameBkiLt flags from the print settings.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.Layout;

namespace AVAAbrechnung.Reporting.Layout
{
    [Serializable]
    public class LayoutParamsBkiPreisumrechnung : LayoutParams
    {
        public Color HeaderColor;

        public bool PrintBki;

        public bool SumSameBkiLt;

        public LayoutParamsBkiPreisumrechnung()
        {
        }

        public LayoutParamsBkiPreisumrechnung(DruckParamsBkiPreisumrechnung dp, AvaResource resource)
            : base(dp, resource)
        {
            HeaderColor = dp.HeaderColor;
            PrintBki = dp.PrintBki;
            SumSameBkiLt = dp.SumSameBkiLt;
        }
    }
}
