/*
 * Adapts the LV reader to the importer interface. The pre-import pass reads the file and, for
 * free-form LVs, sets up LBs from its position number map. The main run uses a fresh reader
 * instance, and Done does nothing.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Dtr.B2062;

public class LvImportB2063(DataControl dc, LvProjectData project, ImportParams importParams, AvaError ae) : LvImporter(dc, project, importParams, ae)
{
    public override void RunPreImport()
    {
        ReadB2063Lv pv = new(Dc, Project, PrjConfig, Ae, ImportParams);
        pv.RunPreImport();

        if (pv.LvForm == LvForm.FreieForm)
        {
            SetLbsForFreieGliederung(pv.PosNumberMap);
        }
    }

    public override void Run()
    {
        ReadB2063Lv pv = new(Dc, Project, PrjConfig, Ae, ImportParams);
        pv.Run();
    }

    public override void Done()
    {
    }
}
