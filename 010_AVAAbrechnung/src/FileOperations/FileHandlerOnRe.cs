/*
 * Reads and writes invoices in the A2063 exchange format and validates them before export.
 * ReadOnReFile loads a file through A2063Reader, maps it into a separate AbreProjectData via
 * ReImportA2063 and records the schema version in the import parameters. ExportOnRe builds an
 * A2063 invoice from a calculated invoice and writes it with A2063Writer. ValidateExportRechnung
 * runs the validator, optionally in fix mode, and copies each finding into the AvaError.
 */
using LanbeVio;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Logics.Validation;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.A2063.Def.Export;
using LanbeVio.FileOperations.Dtr.A2063.Def.Import;
using LanbeVio.FileOperations.Internal.Project;
using System;
using LanbeVio.FileOperations;
using LanbeVio.Logics.Validator;
using AVAAbrechnung.Logics;

namespace AVAAbrechnung.FileOperations
{
    public static class FileHandlerOnRe
    {
        public static AbreProjectData? ReadOnReFile(DataControl dc, AbreProjectData abreData, ImportParamsRechnung ip, AvaError ae)
        {
            AbreProjectData? rgAbreData = null;

            // The using block disposes the reader on every return path, including the early null
            // return.
            using (A2063Reader reader = new(ae))
            {
                // Init and Load return 0 on success. Load runs only if Init succeeded, and a
                // nonzero code from either ends the read with null.
                int retval = reader.Init();
                if (retval == 0)
                {
                    retval = reader.Load(ip.FilePath);
                }
                if (retval != 0)
                {
                    ae.OnErrorFile(ip.FilePath, ErrorType.Error, "Fehler beim Laden des Datenträgerschemas!");
                    return null;
                }

                LanbeVio.FileOperations.Dtr.A2063.Def.Import.OnRe onRe = new(reader);
                RechnungA2063 a2063 = onRe.onre();
                // The schema version of the loaded file is written back into ip for the caller.
                ip.ShortInfo.Norm = onRe.Schemaversion.FullDisplay;
                try
                {
                    ReImportA2063 fic = new(dc, abreData, ip, a2063, ae);
                    // Exceptions during mapping are reported as file errors, and the method then
                    // returns null.
                    rgAbreData = fic.ReadRechnung(ip);
                }
                catch(Exception ex)
                {
                    ae.OnErrorFile(ip.FilePath, ErrorType.Error, ex.Message);
                }
            }
            return rgAbreData;
        }

        public static int ExportOnRe(DataControl dc, AbreProjectData abreData, Rechnung r, CalculatedRechnung cre, ExportParamsAbrechnung ep, AvaError ae)
        {
            try
            {
                ReExportA2063 fec = new(dc, abreData, ep, ae);
                // The final flag is true only for a final invoice. The invoice is built before
                // the writer creates the file, so a failure while building leaves no empty file.
                RechnungA2063 rg = fec.CreateRechnung(r, cre,
                                 ep.RechnungsTyp is ReType.Schlussrechnung);
                // The using block closes the writer even if DoRechnung throws; the exception is
                // then reported through ae.
                using (A2063Writer writer = new(ep.FilePath, true, ae))
                {
                    LanbeVio.FileOperations.Dtr.A2063.Def.Export.OnRe export = new(writer, ep.A2063Version);
                    export.DoRechnung(rg, ae);
                }
            }
            catch (Exception e)
            {
                ae.OnError(e);
            }
            // Returns 1 when ae reports failure and 0 otherwise.
            return !ae.IsSuccessful(false) ? 1 : 0;
        }

        public static void ValidateExportRechnung(A2063ValidatorAbre validator, AbreProjectData abreData, ExportParamsAbrechnung ep, AvaError ae, bool doAutoCorrect)
        {
            ErrorDataCollection edc;
            // Fix mode runs only when the caller requests it and the current error list is marked
            // auto-correctable; otherwise the invoice is only checked.
            if (ae.ErrorList.IsAutoCorrectable & doAutoCorrect)
            {
                edc = AutoCorrectRechnung(validator, abreData, ep);
            }
            else
            {
                edc = validator.CheckRechnung(abreData, ep);
            }

            // Each finding is shown as a progress message and also recorded in ae.
            foreach (ErrorData e in edc)
            {
                ae.Report(e.Prefix, AvaError.ErrorTypeToProgressMessage(e.Type), e.Message);
                ae.OnError(e);
            }
        }

        private static ErrorDataCollection AutoCorrectRechnung(A2063ValidatorAbre validator, AbreProjectData abreData, ExportParamsAbrechnung ep)
        {
            // The mode change is made on the caller's ep and stays set after this call returns.
            ep.ValMode = ValidatorMode.TestAndFix;
            return validator.CheckRechnung(abreData, ep);
        }
    }
}
