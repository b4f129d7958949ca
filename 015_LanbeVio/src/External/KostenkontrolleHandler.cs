/*
 * Launches the external cost-control program matching the licence mode and writes a .kkX transfer
 * file of cost estimates. GoToKostenkontrolle writes the old-program ini first and then runs the
 * program, blocking until it exits. WriteKkXFile is independent of that launch. It computes the
 * project's cost estimate and writes one fixed-layout line per Leistungsgruppe position.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using AvaError = LanbeVio.DataTypes.Error.AvaError;
using ErrorType = LanbeVio.DataTypes.Error.ErrorType;

namespace LanbeVio.External
{
    public class KostenkontrolleHandler : OldFileHandling
    {
        /// <summary>
        /// Replaces the extension of the project's work file path to name the transfer file.
        /// </summary>
        public const string DataTransferFileExtension = ".kkX";

        public KostenkontrolleHandler(DataControl dc, AvaError ae) : base(dc, ae)
        {
            _dc = dc;
        }

        private readonly DataControl _dc;

        public void GoToKostenkontrolle()
        {
            PerpareCallKostenkontrolle(_dc);
            CallKostenkontrolle();
        }

        private static void PerpareCallKostenkontrolle(DataControl dc)
        {
            IniHandler.SetOldProgramIniFile(dc);
        }

        /// <summary>
        /// Each licence mode has its own executable; an unknown mode leaves the name empty.
        /// </summary>
        private void CallKostenkontrolle()
        {
            string kkName;
            switch (_dc.AccessControl.ProgramMode)
            {
                case AccessControlClass.LizenzMode.Vollversion:
                    kkName = "kosten.exe";
                    break;
                case AccessControlClass.LizenzMode.Student:
                    kkName = "kostenStud.exe";
                    break;
                case AccessControlClass.LizenzMode.Schule:
                    kkName = "kostenSchul.exe";
                    break;
                case AccessControlClass.LizenzMode.Demo:
                    kkName = "kostenDemo.exe";
                    break;
                default:
                    kkName = "";
                    break;
            }

            RunKostenkontrolle(kkName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink"),
                    GetKostenkontrolleParameters(_dc.Project),
                    Ae);
        }

        /// <summary>
        /// A missing executable or a start exception is recorded as a fatal error. Otherwise the
        /// call blocks until the process exits.
        /// </summary>
        private static void RunKostenkontrolle(string kkName, string avaLinkPath, string parameters, AvaError ae)
        {
            var fileName = Path.Combine(avaLinkPath, kkName);
            if (!File.Exists(fileName))
            {
                ae.OnError("Modul Kostenkontrolle", ErrorType.Fatal, "Programm Kostenkontrolle konnte nicht gefunden werden! (Pfad : {0})", fileName);
            }
            else
            {
                try
                {
                    using (var proc = new Process {StartInfo = {FileName = fileName, Arguments = parameters, UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory}})
                    {
                        proc.Start();
                        proc.WaitForExit();
                    }
                }
                catch (Exception ex)
                {
                    ae.OnError("Modul Kostenkontrolle", ErrorType.Fatal, ex.Message);
                }
            }
        }

        /// <summary>
        /// The estimate for the whole project is calculated once before the file is opened. The
        /// file is created or overwritten next to ProjektFilePathWork. Only positions whose Typ is
        /// Lg and that are LeistungsPosition produce a line. Write failures are recorded with
        /// ErrorType.Error, not Fatal.
        /// </summary>
        public static void WriteKkXFile(DataControl dc, LvProjectData project, AvaError ae)
        {
            var cKostenschaetzung = LogicProject.CalculateKostenschaetzung(dc, project, dc.Config,
                    new Config.Settings.SettingsCalculation(dc.Config.Taxes, dc.Config.Mro, dc.Config.Currency), ae);

            try
            {
                using (var sw = new StreamWriter(Path.ChangeExtension(project.ProjektFilePathWork, DataTransferFileExtension)))
                {
                    foreach (var position in project.Positions.Where(lp => lp.Typ == PosTyp.Lg))
                    {
                        if (position is not LeistungsPosition lp)
                            continue;

                        WriteKkXLine(sw, cKostenschaetzung.GetPreis(lp, dc.Project.CurrentVariantengruppe));
                    }
                }
            }
            catch (Exception ex)
            {
                ae.OnError("Modul Kostenkontrolle", ErrorType.Error, ex.Message);
            }
        }

        /// <summary>
        /// The line layout is the Hauptgruppe number, the Obergruppe number and the
        /// Leistungsgruppe, passed through ForceStringLength with widths 2, 2 and 3. These are
        /// followed by the total. A missing group contributes an empty string.
        /// </summary>
        private static void WriteKkXLine(StreamWriter sw, DataTypes.Preis.Kostenschaetzung.SchaetzErgebnisPreis sep)
        {
            var sb = new StringBuilder();
            sb.Append(ForceStringLength(sep.ParentPos.Hauptgruppe != null
                            ? sep.ParentPos.Hauptgruppe.Nummer
                            : "", 2, false));
            sb.Append(ForceStringLength(sep.ParentPos.Obergruppe != null ? sep.ParentPos.Obergruppe.Nummer : "", 2, false));
            sb.Append(ForceStringLength(sep.ParentPos.Leistungsgruppe, 3, false));
            // A missing MittelPreis writes zero. The number has no group separator and uses "." as
            // the decimal separator.
            sb.Append((sep.MittelPreis?.Gesamtpreis ?? decimal.Zero).DecimalToString(new Config.Output.NumberFormatParams {GroupSeparator = "", DecimalSeparator = "."}));

            sw.WriteLine(sb);
        }

        /// <summary>
        /// Example: Name "Haus" gives "-kktrue -p :Haus:". An empty Name uses the
        /// Leistungsverzeichnis name instead.
        /// </summary>
        private static string GetKostenkontrolleParameters(LvProjectData p)
        {
            var sb = new StringBuilder("");
            sb.Append("-kktrue ");
            sb.Append(!string.IsNullOrEmpty(p.Id.Name) ? "-p :" + p.Id.Name + ":" : "-p :" + p.Id.LeistungsverzeichnisName + ":");

            return sb.ToString();
        }
    }
}
