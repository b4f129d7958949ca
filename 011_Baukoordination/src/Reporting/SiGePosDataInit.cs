/*
 * Adds to the generic position init data the SiGe item to print and separate parse parameters for
 * its hint text. PositionDataSiGe reads Sip for every field and uses PpHinweis only to convert
 * Hinweise.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using Baukoordination.DataTypes;
using DevExpress.XtraRichEdit;

namespace Baukoordination.Reporting
{
    public class SiGePosDataInit : PosDataInit
    {
        /// <summary>
        /// The constructor does not set this field, so it must be assigned before the object
        /// reaches PositionDataSiGe.
        /// </summary>
        public SiGeItemProjekt Sip;
        public ParseParamsDevX PpHinweis;

        public SiGePosDataInit(LanbeVio.DataControl dc, RichEditDocumentServer reds, ParseParamsDevX pp, ParseParamsDevX ppHinweis,
            DruckParamsPositionSiGe dp, AvaResource resource, AvaError ae) : base(dc, reds, pp, dp, resource, ae)
        {
            PpHinweis = ppHinweis;
        }
    }
}
