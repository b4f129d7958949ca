/*
 * Prepares report data for position texts. SetPos stores the current item as Pt, and
 * CreateReportPosition builds a PositionData from Pt's level with the given id.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Reporting.DataTypes
{
    public class PosDataInitPt : PosDataInit
    {
        public PosDataInitPt(
            DataControl dc,
            DevExpress.XtraRichEdit.RichEditDocumentServer reds,
            ParseParamsDevX pp,
            DruckParamsPosition dp,
            AvaResource resource,
            AvaError ae)
            : base(dc, reds, pp, dp, resource, ae)
        {
        }

        public Positionstext Pt;

        public override PositionData CreateReportPosition(System.Collections.IList posCol, int index)
        {
            // Only a list of Positionstext is accepted, but unlike the Lv variant the list itself
            // is not kept, and the row never reports a missing parent.
            if (posCol is not List<Positionstext> list)
            {
                return null;
            }

            return new PositionData(this)
            {
                Level = Pt.GetLevel(), IsParentNotExisting = false, Id = index
            };
        }

        public override void SetPos(object position)
        {
            Pt = position as Positionstext;
        }
    }
}
