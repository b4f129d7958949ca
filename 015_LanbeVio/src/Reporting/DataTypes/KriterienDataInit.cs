/*
 * Bundles the inputs KriterienData reads: the shared position inputs plus a criterion, a points
 * dictionary and a CalculatedSpiegel.
 */
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics.Calculations;
using DevExpress.XtraRichEdit;
using System.Collections.Generic;

namespace LanbeVio.Reporting.DataTypes
{
    public class KriterienDataInit: PosDataInit
    {
        public Kriterium K;      
        public Dictionary<string,KriteriumPunkte> KpDic;
        public CalculatedSpiegel Cs;


        /// <summary>
        /// K and KpDic are left null here, so the caller assigns them. KriterienData treats a null
        /// K as empty index, keyword and text.
        /// </summary>
        public KriterienDataInit(DataControl dc, CalculatedSpiegel cs, RichEditDocumentServer reds, ParseParamsDevX pp, DruckParamsPositionPunkteBewertung dp, AvaResource resource, AvaError ae)
            :base(dc, reds, pp, dp, resource, ae)
        {
            Cs=cs;
        }
    }
}
