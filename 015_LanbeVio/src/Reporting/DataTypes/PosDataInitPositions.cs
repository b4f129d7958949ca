/*
 * Extends the shared report inputs with data used for positions: the VbList, the PosLuecken
 * dictionary, a MengenSelectParams built from the calc group, and a public Pos field for the
 * current position. GetPositionsluecken picks the gap list for a position. It prefers the shared
 * dictionary over the gaps stored on the position itself.
 */
using System.Linq;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Reporting.DataTypes
{
    public class PosDataInitPositions : PosDataInit
    {
        public List<string> VbList { get; }
        public PositionsLueckenDictionary PosLuecken { get; }
        public MengenSelectParams Msp { get; set; }
        public Position Pos;

        public PosDataInitPositions(
            DataControl dc,
            PositionsLueckenDictionary posLuecken,
            List<string> vbList,
            ICalcGroup cg,
            DevExpress.XtraRichEdit.RichEditDocumentServer reds,
            ParseParamsDevX pp,
            DruckParamsPosition dp,
            AvaResource resource,
            AvaError ae)
            : base(dc, reds, pp, dp, resource, ae)
        {
            VbList = vbList;
            PosLuecken = posLuecken;
            // Msp is created from the calc group here, and subclasses may adjust it afterwards;
            // the Lv subclass sets its Mro.
            Msp = new MengenSelectParams(cg);
        }

        public PositionslueckenList GetPositionsluecken(Position pos,
            SortedDictionary<string, PositionCollection> ogUnitedMap)
        {
            // Takes the Index of the first position in the united group keyed by the position's
            // UnitedPosIndex. It stays null when there is no map, no matching key or an empty
            // group.
            string unitedPosIndex = null;
            if (ogUnitedMap != null && ogUnitedMap.TryGetValue(pos.UnitedPosIndex, out var posUnited))
            {
                unitedPosIndex = posUnited.FirstOrDefault()?.Index;
            }

            // With a dictionary present, the answer comes from it with the united index passed
            // along. Without one, the position's own Positionsluecken is returned, or a new empty
            // list.
            if (PosLuecken != null)
            {
                return pos != null
                    ? PosLuecken.GetLueckenForPosition(pos, unitedPosIndex)
                    : PosLuecken.GetLueckenForPosition(unitedPosIndex);
            }

            return pos != null ? pos.Positionsluecken : new PositionslueckenList();
        }
    }
}
