/*
 * Imports an A2063 file in two passes that set up the reader the same way. First Init, then Load
 * of ImportParams.FilePath, then an OnLv walk driven by an import handler. RunPreImport uses a
 * stub handler to collect the schema version, the variable preamble and, for free structuring, LB
 * data into ImportParams. Run uses the full handler to fill the project and then tidies it up. Any
 * non-success result ends in a generic exception.
 */
using System;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.A2063.Def.Import;
using LanbeVio.Logics;
using LanbeVio.FileOperations.AvaXml;


namespace LanbeVio.FileOperations.Dtr.A2063
{
    public class LvImportA2063 : LvImporter
    {
        #region construktor
        public LvImportA2063(DataControl dc, LvProjectData project, ImportParams importParams, AvaError ae) : base(dc, project, importParams, ae)
        {
        }
        #endregion construktor
        public override void RunPreImport()
        {
            using (var reader = new A2063Reader(Ae))
            {
                // Each step runs only if the step before it returned ResultId.Success, so a failed
                // Init skips Load and the walk.
                var rs = reader.Init();
                if (rs == (int)ResultId.Success)
                    rs = reader.Load(ImportParams.FilePath);
                if (rs == (int)ResultId.Success)
                {
                    var stubImport = new A2063StubLvImport(Project, PrjConfig, ImportParams, Ae);
                    stubImport.OnInit();

                    var lvImp = new OnLv(stubImport, reader);
                    rs = lvImp.Onlv() ? (int)ResultId.Success : (int)ResultId.Error;

                    // The schema version is stored even when Onlv failed.
                    ImportParams.A2063Schema = lvImp.Schemaversion;
                    // A null schema version is reported as fatal, which rejects the file here even
                    // if Onlv succeeded.
                    if (lvImp.Schemaversion == null)
                    {
                        Ae.Report("Datenträger", MsgTypeId.Fatal, "Keine Schema-Information gefunden! (Datei ist kein A2063-Datenträger)");
                        rs = (int)ResultId.Fatal;
                    }
                    else
                    {
                        ImportParams.ShortInfo.Norm = lvImp.Schemaversion.FullDisplay;

                        // Complete is called on the preamble before it is stored in ImportParams.
                        stubImport.VariablenVorlauf.Complete();
                        ImportParams.A2063VariablenVorlauf = stubImport.VariablenVorlauf;
                        if (stubImport.FreieGliederung)
                            SetLbsForFreieGliederung(stubImport.PosNumberListGrouped);
                    }
                }
                if (rs != (int)ResultId.Success)
                    throw new Exception("Fehler beim Laden des Datenträgerschemas!");
            }
        }

        public override void Run()
        {
            using (var reader = new A2063Reader(Ae))
            {
                var rs = reader.Init();
                if (rs == (int)ResultId.Success)
                    rs = reader.Load(ImportParams.FilePath);
                if (rs == (int)ResultId.Success)
                {
                    var lvImport = new A2063FullLvImport(Dc, Project, PrjConfig, ImportParams, Ae);
                    // OnInit is called on the type A2063FullLvImport here, not on the lvImport
                    // instance, whereas RunPreImport calls it on its stub instance.
                    A2063FullLvImport.OnInit();

                    var lvImp = new OnLv(lvImport, reader);
                    rs = lvImp.Onlv() ? (int)ResultId.Success : (int)ResultId.Error;
                    if (rs == (int)ResultId.Success)
                    {
                        // The post-processing steps run only after a successful walk.
                        lvImport.TransferGlobalVariablesToProject();

                        // für FreieGliederung Ungeteilte Position erstellen
                        if (Project.Positions.GetUsedLBs().Any(lb => lb.IsFreiFormuliert()))
                            ConvertUtils.SetUngeteiltePositionFromProjectInput(Project, null, null);

                        // fehlende Leistungsteile anlegen
                        Helper.AddMissingLeistungsteile(Project.Positions, Project.Leistungsteile, Project.Leistungsteile, Ae);
                        // An existing Mb is reassembled and then recalculated, in that order,
                        // after the positions and Leistungsteile are in place.
                        if (Project.MbExisting)
                        {
                            var mb = Project.GetMb();
                            mb.ReAssemble(Ae);
                            mb.ReCalculate(Ae);
                        }
                    }
                }
                if (rs != (int)ResultId.Success)
                    throw new Exception("Fehler beim Laden des Datenträgerschemas!");
            }
        }

        /// <summary>
        /// Nothing to release, because both readers are disposed inside Run and RunPreImport.
        /// </summary>
        public override void Done()
        { }

    }
}
