/*
 * Feeds cost-and-quantity items into PositionDataKma rows. SetPos stores the item and, when it
 * refers to a position, that position and its text. CreateReportPosition then builds the row from
 * this state.
 */
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Reporting.DataTypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Reporting.DataTypes;

namespace AVAAbrechnung.Reporting.InitData;

public class PosDataInitPositionsKma : PosDataInitPositions
{
    public Positionstext Pt;

    public KmData Km;

    public PositionCollection Positions;

    /// <summary>
    /// The evaluation prints no gaps and no variant group; positions is the list the rows number
    /// against.
    /// </summary>
    public PosDataInitPositionsKma(LanbeVio.DataControl dc, PositionCollection positions, DevExpress.XtraRichEdit.RichEditDocumentServer reds,
        LanbeVio.AvaText.DevX.ParseParamsDevX pp, LanbeVio.Config.Output.DruckParamsPosition dp, LanbeVio.DataTypes.Localization.AvaResource resource, LanbeVio.DataTypes.Error.AvaError ae)
        : base(dc, null, null, null, reds, pp, dp, resource, ae)
    {
        Positions = positions;
    }

    public override void SetPos(object position)
    {
        Km = position as KmData;
        if (Km != null)
        {
            // A null PosRef clears Pos but leaves Pt untouched; PositionDataKma reads Pt only when
            // Pos is set.
            Pos = Km.PosRef;
            if (Pos != null)
            {
                Pt = Dc.Ptm.GetPositionstext(Dc.AbreData, Pos, Ae);
            }
        }
    }

    public override PositionData CreateReportPosition(System.Collections.IList posCol, int index)
    {
        // posCol is not used here; the row derives its parent flag from its own level.
        return new PositionDataKma(this)
        {
            Id = index
        };
    }
}
