/*
 * Prepares Soll/Ist print rows over all project positions. Construction stores the calculated
 * Soll/Ist result and sets up quantity selection for the active calculation groups of the
 * evaluation period. SetPos loads each position and its text before the base class runs.
 * CreateReportPosition builds a PositionDataSollIst row and passes it this object, so Csi and the
 * current position reach the row.
 */
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.DataTypes;
using LanbeVio;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.DataTypes;
using DevExpress.XtraRichEdit;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Reporting.InitData;

public class PosDataInitPositionsSollIst : PosDataInitPositions
{
    public Positionstext Pt;

    public List<ICalcGroup> ActiveAzList;

    public PositionCollection Positions;

    public CalculatedSollIst Csi;

    public PosDataInitPositionsSollIst(DataControl dc, AuswertungsZeitraum az, CalculatedSollIst csi, RichEditDocumentServer reds, ParseParamsDevX pp, DruckParamsPosition dp, AvaResource resource, AvaError ae)
        : base(dc, null, LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(dc.AbreData.Positions), null, reds, pp, dp, resource, ae)
    {
        AbreProjectData abreData = dc.AbreData;
        Positions = abreData.Positions;
        Csi = csi;
        ActiveAzList = abreData.AzCol.GetActiveCalcGroups(az);
        // Msp uses the same ActiveAzList together with the default rounding setting, whose
        // obsolete-member warning is suppressed.
        Msp = new MengenSelectParams
        {
            CalcGroups = ActiveAzList,
            #pragma warning disable CS0618
            Mro = SettingsMengenRounding.DefaultCalcRoundingMb
            #pragma warning restore CS0618
        };
    }
    
    public override void SetPos(object position)
    {
        // An argument that is not a Position leaves Pos null.
        Pos = position as Position;
        Pt = Dc.Ptm.GetPositionstext(Dc.AbreData, Pos, Ae);
        base.SetPos(position);
    }

    public override PositionData CreateReportPosition(System.Collections.IList posCol, int index)
    {
        if (posCol is not List<Position> positionen)
        {
            return null;
        }
        PositionCollection positions = new PositionCollection(positionen);
        // Unlike the Rechnung variant, the parent is looked up within posCol itself. A row below
        // level 1 whose parent is not in posCol is flagged.
        return new PositionDataSollIst(this)
        {
            IsParentNotExisting = Pos.GetLevel() != 1 && !positions.Contains(Pos.GetBasePositionFromCollection(Pos.GetLevel() - 1, positions)),
            Id = index
        };
    }
}
