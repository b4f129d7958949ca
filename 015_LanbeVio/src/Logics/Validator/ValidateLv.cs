/*
 * Runs a full LV validation with a given validator and returns its error log. DoLvValidation
 * derives the exchange format from the validator's runtime type and builds the export parameters;
 * for A2063 it also picks the schema version from the features the project uses. It then creates
 * an instance holding those parameters and runs LvExporter.ValidateLv on a worker thread, waiting
 * for it to finish before returning the log.
 */
using System.Threading.Tasks;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using System;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;

namespace LanbeVio.Logics.Validator
{
    public class ValidateLv
    {
        private readonly AvaError _aeLvValidate;
        private readonly Validator _validator;
        /// <summary>
        /// Set through the object initializer in DoLvValidation before DoValidation runs; null!
        /// only suppresses the nullable warning until then.
        /// </summary>
        private ExportParamsLv _exportParamsLv = null!;

        public static AvaError DoLvValidation(DataControl dc, LvProjectData project, BieterClass bs, Validator validator)
        {
            DataExchangeFileFormat type = DataExchangeFileFormat.None;
            // A validator of none of the three known types leaves the format at None.
            if (validator is A2063Validator)
            {
                type = DataExchangeFileFormat.A2063;
            }
            if (validator is B2063Validator)
            {
                type = DataExchangeFileFormat.B2063;
            }
            if (validator is GaebValidator)
            {
                type = DataExchangeFileFormat.GaebXml;
            }
            ExportParamsLv epLv = new ExportParamsLv(dc, project, dc.Config, type, bs);
            if (type == DataExchangeFileFormat.A2063)
            {
                AvaError ae = new AvaError("XML-Schemaversion");
                // The 2021 schema is chosen when its features are used, and otherwise the 2015
                // schema when its features are; if neither applies, the version is left as it was.
                if (FileOperations.Dtr.A2063.LvExportA2063.UsesA20632021Features(epLv, project, ae, epLv.IsFreiFormNeeded || epLv.A2063FreeStructure))
                {
                    epLv.A2063Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version.E20210301;
                }
                else if (FileOperations.Dtr.A2063.LvExportA2063.UsesA20632015Features(epLv, project, ae))
                {
                    epLv.A2063Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version.E20150715;
                }
            }
            // In the Angebotspruefung module, the LV is validated as a draft type.
            if (dc.CurrentModule == ProgramModule.Angebotspruefung)
            {
                epLv.LvType = LvType.Entwurf;
            }
            ValidateLv validateLv = new ValidateLv(validator)
            {
                _exportParamsLv = epLv
            };
            validateLv.DoValidation(project);
            return validateLv._aeLvValidate;
        }

        private ValidateLv(Validator validator)
        {
            _validator = validator;
            _aeLvValidate = new AvaError("A2063 - Fehlerprotokoll");
        }

        private void DoValidation(LvProjectData project)
        {
            // Runs the validation on a worker thread and waits until it has finished, so the
            // caller gets the complete log. An exception from the task is rethrown by Wait.
            Task.Run(() =>
            {
                // Findings are written into _aeLvValidate, which DoLvValidation returns once Wait
                // has completed.
                LvExporter.ValidateLv(_validator, project, _exportParamsLv, _aeLvValidate, false);
            }).Wait();
        }
    }
}
