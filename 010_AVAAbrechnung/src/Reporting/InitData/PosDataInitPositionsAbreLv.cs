/*
 * Prepares LV print rows for an Abrechnung project. SetPos loads the current position and its
 * text. CreateReportPosition then wraps that position in a PositionDataRechnung row that records
 * whether its parent is printed and whether it is optional. Project data and the order list come
 * straight from the primary-constructor arguments.
 */
using AVAAbrechnung.Reporting.DataTypes;
using LanbeVio;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.DataTypes;
using DevExpress.XtraRichEdit;
using System.Collections;
using System.Collections.Generic;
using static LanbeVio.Logics.Calculations.CalcEnums;


namespace AVAAbrechnung.Reporting.InitData;

public class PosDataInitPositionsAbreLv(DataControl dc, AbreProjectData abreData, List<ICalcGroup> auftragList, PositionsLueckenDictionary posLuecken, List<string> vbList, AuswertungsZeitraum cg, RichEditDocumentServer reds, ParseParamsDevX pp, DruckParamsPosition dp, AvaResource resource, AvaError ae)
    : PosDataInitPositions(dc, posLuecken, vbList, cg, reds, pp, dp, resource, ae)
{
    public new AbreProjectData AbreData => abreData;

    public Positionstext CurrentPt;

    public List<ICalcGroup> AuftragList = auftragList;

    /// <summary>
    /// True only for LvAuftrag or LvAngebot print parameters whose UseEstimatedSollMengen is set;
    /// any other parameter type gives false.
    /// </summary>
    public new bool UseEstimatedSollmengen = dp is DruckParamsPositionLvAuftrag auftragDp ? auftragDp.UseEstimatedSollMengen : dp is DruckParamsPositionLvAngebot angebotDp && angebotDp.UseEstimatedSollMengen;
    
    public override void SetPos(object position)
    {
        // Only Pos and CurrentPt are set here; the base SetPos is not invoked.
        Pos = position as Position;
        CurrentPt = Dc.Ptm.GetPositionstext(Dc.AbreData, Pos, Ae);
    }

    public override PositionData CreateReportPosition(IList posCol, int index)
    {
        // Only a List<Position> is handled; any other collection gives no row.
        if (posCol is not List<Position> positionen)
        {
            return null;
        }
        PositionCollection positions = new PositionCollection(positionen);
        // A level-3 position whose level-2 parent, looked up in posCol, was filtered out is marked
        // as having no parent; level-1 positions never are.
        return new PositionDataRechnung(this)
        {
            IsParentNotExisting = Pos.GetLevel() != 1 && !positions.Contains(Pos.GetBasePositionFromCollection(Pos.GetLevel() - 1, positions)),
            Id = index,
            IsOptional = Pos.Art == LanbeVio.DataTypes.Pos.Enums.PosArt.Eventualposition
        };
    }
}
