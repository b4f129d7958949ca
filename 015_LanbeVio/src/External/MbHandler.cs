/*
 * Bridges projects to the old quantity-calculation programs in the AVALink folder.
 * CallMengenberechnung converts old MB data once through mbAvaConv.exe. CallMengenberechnungOld
 * lets the user edit quantities in mbAvaNeu.exe. Both write a .MIO file and the AKZ list, then
 * launch through the private CallMengenberechnung, which rewrites the ini and runs RunOldProcess.
 * Both then run ConvertMb on a worker thread while pumping UI messages, reading the program's
 * output back into the project. Errors collect in the shared AvaError, and each step checks
 * IsSuccessful before continuing.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AvaError = LanbeVio.DataTypes.Error.AvaError;
using ErrorType = LanbeVio.DataTypes.Error.ErrorType;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LanbeVio.External
{
    public static class MbHandler
    {
        /// <summary>
        /// Returns false without doing anything when there is no old MB data, or when new MB data
        /// exists and the file version isn't 1, or when Abrechnung is the current module. Setting
        /// FileVersionRead to 2 at the end means a project that has new MB data is skipped on later
        /// calls.
        /// </summary>
        public static bool CallMengenberechnung(DataControl dc, LvProjectData project, AvaError ae)
        {
            if (!project.OldMbExisting)
                return false;

            if (project.MbExisting && project.FileVersionRead != 1)
                return false;

            if (dc.CurrentModule == ProgramModule.Abrechnung)
                return false;

            AvaMessageBox.Show(Properties.Resources.FormMain_OldMBExistingConvertNow, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            var mioPath = Path.ChangeExtension(project.ProjektFilePathWork, ".MIO");

            WriteOldSaves.WriteMio(dc, project, mioPath, ae);

            // In versions older than 11.*.*, a record list was used instead of the AKZ file.
            // Due to an incompatibility, old Leistungsverzeichnisse need to be saved in the new format before using Mengenberechnung
            var akzPath = Path.ChangeExtension(project.ProjektFilePath, ".AKZ");
            // The AKZ list is rewritten when either the .AB0 or the .AKZ file is missing next to
            // the project file.
            if (!File.Exists(Path.ChangeExtension(project.ProjektFilePath, ".AB0")) || !File.Exists(akzPath))
            {
                var wos = new WriteOldSaves(dc, project, ae);
                wos.WriteAkzList(akzPath);
            }

            // Parametereingabe bei Aufruf der Mengenberechnung in der alten Version
            var parameters = GetMbParameters(project, null);
            // Example: "-p Haus -g LV1" gets " -MA00" appended only when the project has MB data
            // and a .MA00 file exists.
            if (!project.IsMengenberechnungEmpty() && File.Exists(Path.ChangeExtension(project.ProjektFilePath, ".MA00")))
                parameters += " -MA00";

            // conv true selects mbAvaConv.exe.
            CallMengenberechnung(dc, parameters, ae, true);

            if (!ae.IsSuccessful(false))
                return false;

            var lop = new LengthyOperation(dc, ae);
            lop.Show();
            try
            {
                // The UI thread polls with DoEvents so windows stay responsive while ConvertMb
                // runs. GetResult then rethrows the task's own exception rather than an
                // AggregateException.
                var task = Task.Run(() => { ConvertMb(dc, project, ae, mioPath, akzPath); });
                while (!task.IsCompleted)
                    Application.DoEvents();
                task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            lop.Close();

            if (!ae.IsSuccessful(false))
                return false;

            project.FileVersionRead = 2;
            return true;
        }

        /// <summary>
        /// Unlike the conversion path, the AKZ list is always rewritten. Existing MB data is
        /// written to .MA00 here after its line references are turned into variable references. The
        /// program isn't started if any step so far recorded an error.
        /// </summary>
        public static void CallMengenberechnungOld(DataControl dc, LvProjectData project, AvaError ae)
        {
            if (!CanCallOldMengenberechnung(dc))
            {
                ae.OnError(Properties.Resources.ResourceManager.GetString("MbOldTitle"), ErrorType.Error,
                        Properties.Resources.ResourceManager.GetString("MbOldUnavailable"));
                return;
            }

            string parameters;
            string mioPath;

            mioPath = Path.ChangeExtension(project.ProjektFilePathWork, ".MIO");
            WriteOldSaves.WriteMio(dc, project, mioPath, ae);

            var akzPath = Path.ChangeExtension(project.ProjektFilePath, ".AKZ");
            var wos = new WriteOldSaves(dc, project, ae);
            wos.WriteAkzList(akzPath);

            parameters = GetMbParameters(project, null);
            if (!project.IsMengenberechnungEmpty())
            {
                project.GetMb().ConvertAllLineRefsToVarRefs(ae);
                var mbFile = new MbFileOut(Path.ChangeExtension(project.ProjektFilePath, ".MA00"), project);
                mbFile.Write(ae);
                mbFile.Close();

                parameters += " -MA00";
            }

            if (!ae.IsSuccessful(false))
                return;

            CallMengenberechnung(dc, parameters, ae, false);
            if (!ae.IsSuccessful(false))
                return;

            var lop = new LengthyOperation(dc, ae);
            lop.Show();
            try
            {
                var task = Task.Run(() => { ConvertMb(dc, project, ae, mioPath, akzPath); });
                while (!task.IsCompleted)
                    Application.DoEvents();
                task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            lop.Close();
        }

        /// <summary>
        /// A failed MIO delete is recorded but doesn't stop the read-back. The AKZ list is reloaded
        /// when present, and the result file is read when present. If the result file is absent,
        /// the MB taken before reading is stored back under key "" and a failure is recorded.
        /// </summary>
        private static void ConvertMb(DataControl dc, LvProjectData project, AvaError ae, string mioPath, string akzPath)
        {
            try
            {
                if (File.Exists(mioPath))
                    File.Delete(mioPath);
            }
            catch (Exception ex)
            {
                ae.OnError(Properties.Resources.ResourceManager.GetString("MbOldTitle"), ErrorType.Error, ex.Message);
            }

            Mengenberechnung mb;
            if (File.Exists(akzPath))
            {
                var ros = new ReadOldSaves(dc, ae);
                project.AkzCol = ros.ReadAkz(akzPath);
            }

            mb = project.GetMb();
            var mbFileRepFrmt = new MbFileIn(project, ae);
            var projFileName = Path.ChangeExtension(project.ProjektFilePath, ".MAO00");
            var path = Path.Combine(projFileName);
            if (File.Exists(path))
            {
                mbFileRepFrmt.Run(path);
                project.UpdateMb(null, ae);
            }
            else
            {
                if (mb != null)
                    project.MbCol[""] = mb;
                ae.OnError(Properties.Resources.ResourceManager.GetString("MbOldTitle"), ErrorType.Error,
                        Properties.Resources.ResourceManager.GetString("MbOldFailed"));
            }
        }

        /// <summary>Absolute path to the old <c>mbAvaNeu.exe</c> in the AVALink folder.</summary>
        public static string OldProgramPath =>
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink", "mbAvaNeu.exe");

        /// <summary>
        /// The old MB program can be called when the full version is licensed, the
        /// Mengenberechnung module is owned and the old MB EXE exists.
        /// </summary>
        public static bool CanCallOldMengenberechnung(DataControl dc) =>
                dc.AccessControl?.ProgramMode == AccessControlClass.LizenzMode.Vollversion
                        && dc.AccessControl.IsAnyModuleOwned(ProgramModule.Mengenberechnung)
                        && File.Exists(OldProgramPath);

        /// <summary>
        /// The ini is rewritten before each launch. Failures reach the caller only through ae,
        /// which both callers check right after this call.
        /// </summary>
        private static void CallMengenberechnung(DataControl dc, string parameters, AvaError ae, bool conv)
        {
            var avaLinkPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink");
            IniHandler.SetOldProgramIniFile(dc);

            var kkName = conv ? "mbAvaConv.exe" : "mbAvaNeu.exe";
            var fileName = Path.Combine(avaLinkPath, kkName);
            if (!File.Exists(fileName))
            {
                ae.OnError(Properties.Resources.ResourceManager.GetString("MbOldTitle"), ErrorType.Fatal,
                        Properties.Resources.ResourceManager.GetString("MbOldUnavailable"));
                return;
            }

            RunOldProcess(new ProcessStartInfo
            {
                    FileName = fileName,
                    Arguments = parameters,
                    UseShellExecute = false,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            }, ae);
        }

        /// <summary>
        /// Starts <paramref name="startInfo"/>, waits for it to exit and succeeds only when the
        /// exit code is 0. A start exception is surfaced through <paramref name="ae"/> instead of escaping.
        /// <paramref name="run"/>, when given, is used instead of starting the process and
        /// returns the exit code.
        /// </summary>
        internal static bool RunOldProcess(ProcessStartInfo startInfo, AvaError ae,
                Func<ProcessStartInfo, int> run = null)
        {
            // Example: exit code 0 returns true. Exit code 3 records MbOldFailed and returns
            // false. A start exception records MbOldStartFailed plus the exception message and
            // returns false.
            try
            {
                var exitCode = run != null ? run(startInfo) : StartAndWait(startInfo);
                if (exitCode == 0)
                    return true;

                ae.OnError(Properties.Resources.ResourceManager.GetString("MbOldTitle"), ErrorType.Error,
                        Properties.Resources.ResourceManager.GetString("MbOldFailed"));
            }
            catch (Exception ex)
            {
                ae.OnError(Properties.Resources.ResourceManager.GetString("MbOldTitle"), ErrorType.Error,
                        Properties.Resources.ResourceManager.GetString("MbOldStartFailed") + "\r\n" + ex.Message);
            }

            return false;
        }

        private static int StartAndWait(ProcessStartInfo startInfo)
        {
            using (var proc = Process.Start(startInfo))
            {
                // Process.Start returns null when no new process was started. Throwing turns that
                // into the MbOldStartFailed error in RunOldProcess.
                if (proc == null)
                    throw new InvalidOperationException(Properties.Resources.ResourceManager.GetString("MbOldStartFailed"));

                proc.WaitForExit();
                return proc.ExitCode;
            }
        }

        /// <summary>
        /// Example: Name "Haus" and Leistungsverzeichnis "LV1" give "-p Haus -g LV1". An empty Name
        /// gives "-p LV1". A position appends " -s " and its index.
        /// </summary>
        private static string GetMbParameters(LvProjectData p, DataTypes.Pos.LeistungsPosition lp)
        {
            var sb = new StringBuilder(!string.IsNullOrEmpty(p.Id.Name) ? "-p " + p.Id.Name + " -g " + p.Id.LeistungsverzeichnisName : "-p " + p.Id.LeistungsverzeichnisName);
            if (lp != null)
                sb.Append($" -s {lp.PosIndexWithoutLbWithFrontBlanks}");
            return sb.ToString();
        }
    }
}
