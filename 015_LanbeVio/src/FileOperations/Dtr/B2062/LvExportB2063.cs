/*
 * Exports a project's service specification in B2063 format by passing the inherited controller,
 * project, parameters, calculated data, file path and error sink to WriteB2063Lv, with the LV type
 * converted first.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics.Calculations;

namespace LanbeVio.FileOperations.Dtr.B2062;

public class LvExportB2063 : LvExporter
{
    public LvExportB2063(
        DataControl dc,
        LvProjectData project,
        CalculatedLeistungsverzeichnisProjekt clv,
        ExportParamsLv ep,
        AvaError ae)
        : base(dc, project, clv, ep, ae)
    {
    }

    public override void Run(LvType lvType)
    {
        // The using declaration disposes the writer when Run exits, even if writing throws.
        using var writeLv = new WriteB2063Lv(Dc, Project, Ep, Clv, FilePath, Ae);
        writeLv.Run(LvTypeHelper.B2063LvTypeFromLvType(lvType));
    }
}
