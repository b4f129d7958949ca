/*
 * Launches an external billing program (abre.exe, or abreDemo.exe in read-only mode) from the
 * AVALink folder beside the application, and writes the exchange file it can read. GoToAbrechnung
 * first writes the old program ini file. It then picks a call mode from the project file and
 * builds command-line arguments. It blocks until the program exits. CreateNewAbrechnung stores the
 * bidder, variant group, format, price basis and OG flag in the shared _ep and exports on a worker
 * thread. It validates before writing. The arguments read _ep.FileFormat and _ep.CurrentBieter, so
 * they reflect whatever an earlier CreateNewAbrechnung stored, or the constructor's A2063 default.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.FileOperations.Access;
using LanbeVio.UiControls;

using LanbeVio.DataTypes;

namespace LanbeVio.External;

public class AbrechnungsHandler
{
    private readonly ExportParamsLv       _ep;
    private readonly DataControl          _dc;
    private readonly AvaError _ae;
         
    public AbrechnungsHandler(DataControl dc, AvaError ae)
    {
        _dc = dc;
        // Starts as an A2063 export of the contract LV; FileFormat stays A2063 until
        // CreateNewAbrechnung sets another format.
        _ep = new ExportParamsLv(_dc, _dc.Project, _dc.Config, DataExchangeFileFormat.A2063)
        {
            LvType         = LvType.Vertrag
        };
        _ae = ae;

    }


    /// <summary>
    /// Mode precedence: an existing ".AB0" file wins. Otherwise NewProject needs isNew and at least
    /// one position. Every other case is BlankAbrechnung.
    /// </summary>
    public void GoToAbrechnung(bool isNew)
    {
        AbrechnungsCallMode mode = AbrechnungsCallMode.BlankAbrechnung;
        PrepareCallAbrechnung(_dc);
        // Example: project file "Bau.lv" is checked as "Bau.AB0" in the same folder.
        if (File.Exists(Path.ChangeExtension(_dc.Project.Id.ProjektFilePath, ".AB0")))
            mode = AbrechnungsCallMode.ExistingProject;
        else if (isNew && _dc.Project.Positions.Count > 0)
            mode = AbrechnungsCallMode.NewProject;

        // Owning the Mengenberechnung module turns into the "-mtrue" argument; otherwise "-mfalse"
        // is passed.
        CallAbrechnung(mode, _ep.FileFormat, _dc.AccessControl.IsAnyModuleOwned(ProgramModule.Mengenberechnung));
    }

    private static void PrepareCallAbrechnung(DataControl dc)
    {
        IniHandler.SetOldProgramIniFile(dc);
    }

    /// <summary>
    /// Validation and export errors go to _ae. An unsupported format throws inside the task, so it
    /// surfaces through the returned Task.
    /// </summary>
    public Task CreateNewAbrechnung(AvaDateTime preisbasis, BieterClass bs, Variantengruppe vg,
        DataExchangeFileFormat norm, bool ogZusammengefasst)
    {
        _ep.CurrentBieter = bs;
        _ep.CurrentVg = vg;
        _ep.FileFormat = norm;
        _ep.Preisbasis = preisbasis;
        _ep.OgUnited = ogZusammengefasst;
        _ep.A2063AllowLocalOverridenPositions = true;
        // The export runs on the thread pool, so _ep and _ae are used off the calling thread.
        return Task.Run(ExportAbrechnungsDtr);
    }

    private enum AbrechnungsCallMode
    {
        ExistingProject = 1,
        NewProject      = 2,
        BlankAbrechnung = 3
    }

    private void CallAbrechnung(AbrechnungsCallMode mode, DataExchangeFileFormat norm,
        bool isMengenberechnungAvailable)
    {
        _ep.FileFormat = norm;
        // Read-only mode starts the demo executable instead of the full one.
        string abreName = _dc.ReadOnlyMode ? "abreDemo.exe" : "abre.exe";
        RunAbrechnung(abreName,
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink"),
            GetAbrechnungParameters(_dc.Project, mode, isMengenberechnungAvailable),
            _ae);
    }

    private void ExportAbrechnungsDtr()
    {
        // Read-only mode exports under the Demo license mode; otherwise the current program mode
        // is used.
        LvProjectData      projectForExport = LvExporter.ArrangeProjectForExport(
            _dc.ReadOnlyMode ? AccessControlClass.LizenzMode.Demo : _dc.AccessControl.ProgramMode, _dc.Project,
            _dc.Config, _ep, _ae);
        // Only B2063 and A2063 have a validator; any other format throws before anything is
        // written.
        Logics.Validator.Validator validator = _ep.FileFormat switch
        {
            DataExchangeFileFormat.B2063 => Logics.Validator.Validator.InitializeValidator(_dc, ValidatorType.B2063, _ae),
            DataExchangeFileFormat.A2063 => Logics.Validator.Validator.InitializeValidator(_dc, ValidatorType.A2063, _ae),
            _                            => throw new InvalidOperationException("Ungültiges Austauschformat!")
        };
        if (_ep.FileFormat == DataExchangeFileFormat.B2063)
            projectForExport.Kenndaten.B2063Data.Bieter = _ep.CurrentBieter.Name;
        projectForExport.Kenndaten.PreisbasisDate = _ep.Preisbasis;
        // The file name matches the "-d abrechnung.onlv/dtn" argument built in
        // GetAbrechnungParameters.
        _ep.FilePath = Path.Combine(Globals.PathWork, "abrechnung.onlv");
        if (_ep.FileFormat == DataExchangeFileFormat.B2063) _ep.FilePath = Path.ChangeExtension(_ep.FilePath, "dtn");
        LvExporter.ValidateLv(validator, projectForExport, _ep, _ae, true);
        // Export also proceeds when errors were found but can all be auto-corrected; otherwise one
        // fatal error is recorded and nothing is written.
        if (_ae.IsSuccessful() || _ae.ErrorList.IsAutoCorrectable)
            LvExporter.ExportLv(_dc, projectForExport, _ep, _ae);
        else
            _ae.OnError("Modul Abrechnung", ErrorType.Fatal,
                "Fehler im Projekt machen einen Export in die Abrechnung nicht möglich!");
    }

    /// <summary>
    /// Blocks the caller until the program exits. Standard output is read to the end before
    /// waiting, and a missing executable is reported to ae instead of thrown.
    /// </summary>
    private static void RunAbrechnung(string abreName, string avaLinkPath, string parameters, AvaError ae)
    {
        string abrePath = Path.Combine(avaLinkPath, abreName);
        if (!File.Exists(abrePath))
        {
            ae.OnError("Modul Abrechnung", ErrorType.Fatal,
                "Programm Abrechnung konnte nicht gefunden werden! (Pfad : {0})", new[] { abrePath });
            return;
        }
        Process proc = new()
        {
            StartInfo =
            {
                FileName         = abrePath,
                Arguments        = parameters,
                UseShellExecute  = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            }
        };
        proc.Start();
        proc.StandardOutput.ReadToEnd();
        proc.WaitForExit();
        proc.Dispose();
    }

    private string GetAbrechnungParameters(LvProjectData p, AbrechnungsCallMode mode, bool enableMb)
    {
        StringBuilder paramStr = new("");
        // Example: a new project named P with LV name L and a 2.5 bidder discount gives -mtrue -p
        // "P" -g "L" -d abrechnung.onlv -s followed by 2.5 formatted with 4 decimals.
        paramStr.Append(enableMb ? "-mtrue " : "-mfalse ");
        // ExistingProject passes only the project names. BlankAbrechnung passes only the -m flag,
        // and just NewProject goes on to add the data file and discount.
        if (mode == AbrechnungsCallMode.ExistingProject || mode == AbrechnungsCallMode.NewProject)
            paramStr.Append(!string.IsNullOrEmpty(p.Id.Name)
                ? "-p \"" + p.Id.Name + "\" -g \"" + p.Id.LeistungsverzeichnisName + "\""
                : "-p \"" + p.Id.LeistungsverzeichnisName + "\"");
        // Only a new project gets the -d data file and -s discount arguments.
        if (mode != AbrechnungsCallMode.NewProject) return paramStr.ToString();
        paramStr.Append(
            $" -d abrechnung.{(_ep.FileFormat == DataExchangeFileFormat.A2063 ? "onlv" : "dtn")}");
        // No bidder, or a discount of exactly zero, leaves out the -s argument.
        if (_ep.CurrentBieter != null
            && _ep.CurrentBieter.SkontoData.Value != decimal.Zero)
            paramStr.Append(
                $" -s {ConvertUtils.DecimalToString(_ep.CurrentBieter.SkontoData.Value, NumberFormatParams.DefaultInternalFormatParams(), 4)}");

        return paramStr.ToString();
    }
}
