/*
 * Hands a chosen calculated price table to the external calculation program and brings the results
 * back into the project. GoToKalkulationOld runs three stages in order. PrepareCallKalkulation
 * writes the ini, the old-format files and the saved project. CallKalkulation launches Kalk.exe
 * and blocks until it exits. ConvertBackPrt reloads the table, commits it, copies its prices into
 * the project and saves. _prtCalc carries the table through all three stages. RunKalkulation with
 * an IKalkulation is a separate in-process path that merges the results into the local bidder
 * through ApplyCalculatedPrices.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AvaError = LanbeVio.DataTypes.Error.AvaError;
using ErrorType = LanbeVio.DataTypes.Error.ErrorType;

namespace LanbeVio.External
{
    public class KalkulationHandler : OldFileHandling
    {
        /// <summary>
        /// Set by GoToKalkulationOld and read by every later stage. ConvertBackPrt replaces it with
        /// the reloaded instance when one is found.
        /// </summary>
        private PreistabelleCalc _prtCalc;

        /// <summary>
        /// RunKalkulation calls RunCalculation first and reads GetProjectPreisCollection only after
        /// it returned true.
        /// </summary>
        public interface IKalkulation
        {
            bool RunCalculation();

            PositionPreisCollection GetProjectPreisCollection();
        }

        public KalkulationHandler(DataControl dc, AvaError ae) : base(dc, ae)
        {
        }

        /// <summary>
        /// The progress window is hidden while the external program runs and is shown again for the
        /// conversion back. Errors from both awaited stages go into Ae and are reported through
        /// ShowReportWhenError.
        /// </summary>
        public async void GoToKalkulationOld(PreistabelleCalc prtCalc)
        {
            _prtCalc = prtCalc;
            if (_prtCalc == null)
            {
                Ae.OnError("Preistabelle", ErrorType.Fatal, "Keine Preistabelle gewählt!");
                return;
            }

            var lop = new LengthyOperation(Dc, Ae, "Kalkulation starten");
            lop.Show();
            try
            {
                await PrepareCallKalkulation();
            }
            catch (Exception ex)
            {
                Ae.OnError(ex);
            }

            lop.Hide();

            // When preparation left errors, this returns false and nothing is launched.
            if (!Ae.ShowReportWhenError(Dc, "Fehler bei Übergang zum Modul Kalkulation", true))
                return;

            // This call blocks until the external process exits.
            CallKalkulation();

            lop.Show();

            Ae.Report(80, "Kalkulation zurückführen");

            try
            {
                // ConvertBackPrt runs whatever CallKalkulation reported.
                await ConvertBackPrt();
            }
            catch (Exception ex)
            {
                Ae.OnError(ex);
            }

            lop.Close();

            Ae.ShowReportWhenError(Dc, "Fehler bei der Rückübertragung vom Modul Kalkulation zu Sydanix-AVA", true);
        }

        private async Task ConvertBackPrt()
        {
            var ros = new ReadOldSaves(Dc, Ae);
            // The table is reloaded by name from the old save files on a worker thread and then
            // taken from Dc.Prt. If that lookup is null or not a PreistabelleCalc, the previous
            // instance is kept.
            await Task.Run(() => ros.LoadPreistabelleCalc(_prtCalc.Name));
            _prtCalc = Dc.Prt.GetPreistabelle(_prtCalc.Name, Preistabelle.Type.KalkuliertePreise) as PreistabelleCalc ?? _prtCalc;

            Dc.Prt.UpdatePreistabelle(Preistabelle.Type.KalkuliertePreise, _prtCalc);

            // If committing fails, neither the local prices nor the project save are touched.
            if (!Dc.Prt.TryCommitPreistabellenChanges(Ae))
                return;

            LogicPreistabelle.SetLocalPreisFromPreistabelle(Dc.Project, Dc.Config, _prtCalc, false);

            await FileHandler.SaveProject(Dc, Dc.Project, null, Ae, null, ProjectType.ProjectMain, false, false);
        }

        /// <summary>
        /// The ini is written first. Then up to three kinds of work run in parallel: the old-format
        /// project, one old price table file per used LB, and one old LB file per used LB. All of
        /// them must finish before the price table and the project are saved. A failed
        /// SavePreisTable copies Dc.Prt's errors into Ae and skips the project save.
        /// </summary>
        private async Task PrepareCallKalkulation()
        {
            var p = Dc.Project;

            IniHandler.SetOldProgramIniFile(Dc);

            var fileSaver = new FileSaver(Dc, Ae);

            try
            {
                var tasks = new List<Task>();

                // Skipped when the configuration says projects are already saved in the old
                // format. The same applies to price tables below.
                if (!Dc.ConfigPrg.SaveProjectsInOldFormat)
                    tasks.Add(fileSaver.WriteOemProject(p));
                if (!Dc.ConfigPrg.SavePreistabellenInOldFormat)
                    tasks.Add(
                            Task.Run(() =>
                                    {
                                        var oldAe = Ae;

                                        var wos = new WriteOldSaves(Dc, p, oldAe);
                                        foreach (var lb in _prtCalc.UsedLbs)
                                            wos.WriteOldPreistabelleCalc(_prtCalc, lb);
                                    }
                            ));

                foreach (var lb in _prtCalc.UsedLbs)
                    tasks.Add(Dc.Ptm.WriteOldLb(lb, Ae));

                // await on WhenAll rethrows the first task exception, which the catch below
                // records in Ae.
                if (tasks.Count > 0)
                    await Task.WhenAll(tasks.ToArray());

                if (!Dc.Prt.SavePreisTable(_prtCalc, _prtCalc.PreisDictionary))
                {
                    Ae.InsertErrorsFromAe(Dc.Prt.Ae);
                    return;
                }

                await FileHandler.SaveProject(Dc, Dc.Project, null, Ae, null, ProjectType.ProjectMain, true, false);
            }
            catch (Exception ex)
            {
                Ae.OnError(ex);
            }
        }

        /// <summary>
        /// Only Vollversion maps to an executable. The other named modes record a fatal error,
        /// which makes ShowReportWhenError stop the launch.
        /// </summary>
        private void CallKalkulation()
        {
            var kkName = "";
            switch (Dc.AccessControl.ProgramMode)
            {
                case AccessControlClass.LizenzMode.Vollversion:
                    kkName = "Kalk.exe";
                    break;
                case AccessControlClass.LizenzMode.Student:
                    Ae.OnError("Modul Kalkulation", ErrorType.Fatal, $"Existiert mit dieser Lizenz nicht!");
                    break;
                case AccessControlClass.LizenzMode.Schule:
                    Ae.OnError("Modul Kalkulation", ErrorType.Fatal, $"Existiert mit dieser Lizenz nicht!");
                    break;
                case AccessControlClass.LizenzMode.Demo:
                    Ae.OnError("Modul Kalkulation", ErrorType.Fatal, $"Existiert mit dieser Lizenz nicht!");
                    break;
                default:
                    break;
            }

            if (!Ae.ShowReportWhenError(Dc, "Fehler beim Starten der Kalkulation", true))
                return;

            RunKalkulation(kkName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink"),
                    GetKalkulationParameters(Dc.Project, _prtCalc),
                    Ae);
        }

        /// <summary>
        /// A missing executable is a fatal error. Otherwise the process runs with the base
        /// directory as working directory, and any start exception is recorded instead of thrown.
        /// </summary>
        private static void RunKalkulation(string kkName, string avaLinkPath, string parameters, AvaError ae)
        {
            var fileName = Path.Combine(avaLinkPath, kkName);
            if (!File.Exists(fileName))
            {
                ae.OnError("Modul Kalkulation", ErrorType.Fatal, "Kalkulationsprogramm konnte nicht gefunden werden! (Pfad : {0})", fileName);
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
                    ae.OnError("Modul Kalkulation", ErrorType.Fatal, ex.Message);
                }
            }
        }

        /// <summary>
        /// Example: Name "Haus", Leistungsverzeichnis "LV1" and table "T1" give "-katrue -p :Haus:
        /// -g :LV1: -t :T1:". With an empty Name, only the project file name and the table are
        /// passed.
        /// </summary>
        private static string GetKalkulationParameters(LvProjectData p, PreistabelleCalc ptCalc)
        {
            var sb = new StringBuilder("");
            sb.Append("-katrue ");
            sb.Append(!string.IsNullOrEmpty(p.Id.Name)
                    ? $"-p :{p.Id.Name}: -g :{p.Id.LeistungsverzeichnisName}: -t :{ptCalc.Name}:"
                    : $"-p :{p.Id.ProjektFileName}: -t :{ptCalc.Name}:");

            return sb.ToString();
        }

        /// <summary>
        /// Returns false without calculating when the module licence can't be reserved. It also
        /// returns false without applying anything when RunCalculation fails.
        /// </summary>
        public bool RunKalkulation([NotNull] IKalkulation kalk)
        {
            if (!Dc.AccessControl.ReserveLicForModule(ProgramModule.Kalkulation))
                return false;

            if (!kalk.RunCalculation())
                return false;

            ApplyCalculatedPrices(Dc.Project.LocalBieter, kalk.GetProjectPreisCollection());

            return true;
        }

        /// <summary>
        /// Applies a calculated <see cref="PositionPreisCollection"/> onto a bidder's
        /// <see cref="BieterClass.CalculationPreise"/> and the matching entries of
        /// <see cref="BieterClass.ProjectPreise"/>.
        /// </summary>
        /// <param name="bieter">Receives the new values.</param>
        /// <param name="calculated">
        /// Priced items; a copy of it becomes the new <see cref="BieterClass.CalculationPreise"/>.
        /// </param>
        /// <remarks>
        /// <para>Behaviour:</para>
        /// <list type="number">
        /// <item>Existing <c>ProjectPreise</c> rows whose Typ is
        /// <see cref="PositionPreis.Typ.IgnoredKalkulation"/> are left unchanged when a fresh
        /// price arrived for them. If no fresh price arrived, the marker is dropped and the row
        /// reverts to <see cref="PositionPreis.Typ.Normal"/>.</item>
        /// <item>Any other row whose CalculationPreise entry exists is overwritten with a fresh
        /// <see cref="PositionPreis"/> tagged <see cref="PositionPreis.Typ.Kalkulation"/>.</item>
        /// <item>Newly priced items that aren't already present as <c>ProjectPreise</c> rows are
        /// added.</item>
        /// </list>
        /// </remarks>
        public static void ApplyCalculatedPrices([NotNull] BieterClass bieter,
                [NotNull] PositionPreisCollection calculated)
        {
            // CalculationPreise is replaced by a copy, not merged, so any entry the new run lacks
            // disappears.
            bieter.CalculationPreise = (PositionPreisCollection)calculated.ItemCopy();

            // The loop iterates a snapshot because it assigns rows back into ProjectPreise.
            var existingRows = bieter.ProjectPreise.ToList();
            foreach (var existing in existingRows)
            {
                // Example: IgnoredKalkulation row A with a fresh price for A stays untouched. The
                // same row without a fresh price keeps its value and becomes Normal.
                if (existing.Herkunft == PositionPreis.Typ.IgnoredKalkulation)
                {
                    if (!bieter.CalculationPreise.Contains(existing.Index))
                        existing.Herkunft = PositionPreis.Typ.Normal;
                    continue;
                }

                // Always overwrite the row when the fit produced a price for this LG —
                // including the case where the existing row is tagged as a plain
                // "Kalkulation" entry. Otherwise a second Kalkulation run would leave
                // the row stuck on the first run's value.
                if (bieter.CalculationPreise.Contains(existing.Index))
                    bieter.ProjectPreise[existing.Index] = new PositionPreis(bieter.CalculationPreise[existing.Index])
                    {
                            Herkunft = PositionPreis.Typ.Kalkulation
                    };
            }

            // Rows handled by the first loop already exist, so this pass adds only indices that
            // had no ProjectPreise row. Example: calculated A and C with existing A adds only C.
            foreach (var newPrice in bieter.CalculationPreise)
            {
                if (bieter.ProjectPreise.Contains(newPrice.Index))
                    continue;

                bieter.ProjectPreise[newPrice.Index] = new PositionPreis(bieter.CalculationPreise[newPrice.Index])
                {
                        Herkunft = PositionPreis.Typ.Kalkulation
                };
            }
        }

    }
}
