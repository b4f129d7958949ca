/*
 * Prepares position report data for an LV project. The constructor fixes the rounding in Msp and
 * fills MbPos from the project's Mb, limited to one position group when a restriction is set. It
 * builds OgUnitedMap only when united printing is requested. For each item, SetPos stores it as
 * both Pos and Lp, and CreateReportPosition then wraps the given list into a PositionData using
 * the stored position's level and parent status.
 */
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.AvaText.DevX;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Reporting.DataTypes
{
    public class PosDataInitPositionsLv : PosDataInitPositions
    {
        public LvProjectData Project { get; }
        public LeistungsPosition Lp;
        public SortedDictionary<string, BerechneteMengeCollection> MbPos;
        public SortedDictionary<string, PositionCollection> OgUnitedMap;

        public PosDataInitPositionsLv(
            DataControl dc,
            LvProjectData project,
            PositionsLueckenDictionary posLuecken,
            List<string> vbList,
            DevExpress.XtraRichEdit.RichEditDocumentServer reds,
            Variantengruppe cg,
            ParseParamsDevX pp,
            DruckParamsPosition dp,
            AvaResource resource,
            AvaError ae)
            : base(dc, posLuecken, vbList, cg, reds, pp, dp, resource, ae)
        {
            Project = project;
            // The configured rounding is used only when it is enabled; otherwise the default calc
            // rounding applies.
            Msp.Mro = dc.Config.Mro.EnableRound ? dc.Config.Mro : SettingsMengenRounding.DefaultCalcRounding;
            PositionsIndexClass positionsIndexClass = null;
            // A group restriction needs both the flag and a non-empty group index. Otherwise
            // positionsIndexClass stays null and is passed to MbToPosList as null.
            if (dp.PosRestrictionEnabled && !string.IsNullOrEmpty(dp.PosRestrictionGroupIndex))
            {
                positionsIndexClass = new PositionsIndexClass(project, dp.PosRestrictionGroupIndex, ae);
            }

            // MbPos is null when the project returns no Mb.
            MbPos = Project.GetMb()
                ?.MbToPosList(false, positionsIndexClass);
            OgUnitedMap = null;
            if (dp.PrintOgUnited)
            {
                OgUnitedMap = Project.Positions.GetUnitedOgPosDictionary();
            }
        }

        public override PositionData CreateReportPosition(System.Collections.IList posCol, int index)
        {
            if (posCol is not List<Position> list)
            {
                return null;
            }

            var posSelection = new PositionCollection(list);
            // A position below level 1 is marked as missing its parent when its base position one
            // level up is not in the selection. For example, a level-3 position whose level-2 base
            // was not passed in gets true.
            return new PositionData(this, posSelection)
            {
                Level = Pos.GetLevel(),
                IsParentNotExisting =
                    Pos.GetLevel() != 1 &&
                    !posSelection.Contains(Pos.GetBasePositionFromCollection(Pos.GetLevel() - 1, posSelection)),
                Id = index
            };
        }

        public override void SetPos(object position)
        {
            Pos = position as Position;
            // Lp is null when the item is a Position but not a LeistungsPosition.
            Lp = position as LeistungsPosition;
        }
    }
}
