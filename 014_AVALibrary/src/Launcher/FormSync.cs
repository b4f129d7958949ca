/*
 * Shows the local and server paths for program, projects, texts and BK index, and copies newer
 * server files into the local folders or updates the program itself. Project, text and BK-index
 * syncs go through StartOperation, which runs RunSync on a worker task while a LengthyOperation
 * dialog is shown. _lengthyOp is the shared flag: while it is set, a second sync is refused,
 * SetSyncAvailability disables the buttons and OnFormClosing keeps the form open. Progress
 * messages from the worker reach the protocol box through SyncProgressChanged, which marshals them
 * to the UI thread. The program update instead saves the system configuration, launches
 * ProgramFilesCopy.exe and exits the application.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using static DevExpress.Utils.StyleUtils;

namespace AVALibrary.Launcher;

/// <summary>
/// Synchronisation der lokalen Daten mit dem Server
/// </summary>
public partial class FormSync : AvaForm
{
	/// <summary>
	/// Selects the source path, destination path and file filter in RunSync; DownloadBkIndex also
	/// switches the recovery mode and the lock-file naming.
	/// </summary>
	private enum Operation
	{
		DownloadBkIndex,
		DownloadProjects,
		DownloadTexte
	}
	/// <summary>
	/// Non-null exactly while StartOperation is running a sync; it is set before the worker starts
	/// and cleared in its finally block.
	/// </summary>
	private LanbeVio.UiControls.LengthyOperation? _lengthyOp;

	/// <summary>
    /// Konstruktor
    /// </summary>
    public FormSync()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Konstruktor mit Datacontrol
    /// </summary>
    /// <param name="dc"></param>
    public FormSync(DataControl dc) : base(dc)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Wenn die Systemdateien aktualisiert werden müssen, dann ist RestartRequired=true
    /// </summary>
    public bool RestartRequired = false;

    /// <summary>
    /// Programmupdate
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonSyncPrg_Click(object sender, EventArgs e)
    {
        if (_lengthyOp != null)
            return;

        if(GetProgramVersion(AppDomain.CurrentDomain.BaseDirectory).CompareTo(GetProgramVersion(Dc.ConfigSys.RemoteProgramPath))>0)
        {
            if (AvaMessageBox.Show(Resources.FormSync_ConfirmInstallServerFromServerAlthoughLocalVersionIsNewer, 
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning)==DialogResult.No)

                return;
        }

        // The current base directory is stored as the program path and written to the system
        // configuration before the copy tool runs; if saving fails, the update stops here.
        Dc.ConfigSys.PathProgram = AppDomain.CurrentDomain.BaseDirectory;
        AvaError ae = new("Systemkonfiguration speichern");
        FileSaver fs = new(Dc, ae);
        fs.WriteSysConfig();
        if (!ae.ShowReportWhenError(Dc, "Fehler beim speichern der Systemkonfiguration"))
            return;

        if (Dc.ConfigPrg.ShowProgramCopyRestartWarning)
        {
            FormUtils.ShowMessageBoxWarning("Das Programm wird jetzt aktualisiert. Bitte warten Sie, bis der Kopiervorgang abgeschlossen ist, bevor Sie das Programm erneut starten!");
        }

        // Passed as the copy tool's argument; it stays empty for every program except Siel.
        var filesSelection = "";
        if (ProductConfig.Instance.Program == DataControl.ProgramCore.Siel)
        {
            filesSelection = "siGe";
        }
        using (Process copyProgram = new())
        {
            copyProgram.StartInfo.FileName = Path.Combine(Dc.ConfigSys.PathProgram, "ProgramFilesCopy.exe");
            // The runas verb only takes effect with UseShellExecute set to true, which the next
            // lines do.
            if (Dc.ConfigSys.StartProgramCopyAsAdmin)
                copyProgram.StartInfo.Verb = "runas";
            copyProgram.StartInfo.UseShellExecute = true;
            copyProgram.StartInfo.Arguments = filesSelection;

            var ae2 = new AvaError(copyProgram.StartInfo.FileName);
            // TryStart receives the info file path, the remote and local program paths, and
            // copyProgram.Start as the delegate that launches the tool. On failure the error is
            // reported and the application keeps running.
            if (!ProgramCopyStart.TryStart(Path.Combine(Globals.PathLocal, "info.pfc"),
                Dc.ConfigSys.RemoteProgramPath, Dc.ConfigSys.PathProgram,
                copyProgram.Start, ae2))
            {
                ae2.ShowReportWhenError(Dc, "Fehler beim Start der Programm-Kopier-Anwendung");
                return;
            }
        }

        // Exits only after the copy tool was started, so the copy can replace the program's files
        // once it has closed.
        RestartRequired = true;
        Application.Exit();
    }

    /// <summary>
    /// Projektupdate
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void buttonSyncProjects_Click(object sender, EventArgs e)
    {
        // The handler is async void, so the final report appears only after StartOperation has
        // finished, including its finally block.
        var ae = new AvaError("Synchronisation Projekte");
        await StartOperation(Operation.DownloadProjects, ae);
        ae.ShowReportWhenError(Dc, "Synchronisation beendet", true);
	} 

	/// <summary>
	/// Textupdate
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private async void buttonSyncTexte_Click(object sender, EventArgs e)
    {
		var ae = new AvaError("Synchronisation Texte");
		await StartOperation(Operation.DownloadTexte, ae);
		ae.ShowReportWhenError(Dc, "Synchronisation beendet", true);
    }

    private async void buttonSyncBki_Click(object sender, EventArgs e)
    {
		var ae = new AvaError("Synchronisation BKI");
		await StartOperation(Operation.DownloadBkIndex, ae);
		ae.ShowReportWhenError(Dc, "Synchronisation beendet", true);
    }

	private async Task StartOperation(Operation op, AvaError ae)
	{
		if (_lengthyOp != null)
		{
			FormUtils.ShowMessageBoxWarning("Synchronisation bereits im Gange!");
			return;
		}
		// Returns silently, which matches SetSyncAvailability keeping the BK-index button disabled
		// under the same setting.
		if (op == Operation.DownloadBkIndex && Dc.ConfigPrg.DisableChangeBkIndex)
			return;
		
		// Progress reporting must be attached before Task.Run so that RunSync's messages reach
		// SyncProgressChanged; it is removed again in finally.
		ae.InitCancelPossibility(null);
		ae.InitProgressReport(SyncProgressChanged);
		textBoxProtocol.AppendText(ae.Title + Environment.NewLine);
		using var lengthyOp = new LanbeVio.UiControls.LengthyOperation(Dc, ae);
		try
		{
			_lengthyOp = lengthyOp;
			SetSyncAvailability();
			lengthyOp.Show(this);
			// If ae.Ct is already cancelled, the task does not run and the resulting exception is
			// recorded through ae.OnError.
			await Task.Run(() => { RunSync(op, ae); }, ae.Ct);
		}
		catch (Exception exception)
		{
			ae.OnError(exception);
		}
		finally
		{
			// The flag is cleared before SetSyncAvailability runs, so the buttons are enabled
			// again and the form can close.
			lengthyOp.Close();
			_lengthyOp = null;
			ae.RemoveProgressReport(SyncProgressChanged);
			// UI updates are skipped when the form has already been disposed by the time the
			// awaited task returns.
			if (!IsDisposed)
			{
				textBoxProtocol.AppendText(ae.PrintToString(false, false) + Environment.NewLine);
				// Cancellation is checked first, then success, then failure; the three status
				// texts come from the form's resources.
				textBoxProtocol.AppendText((ae.Ct.IsCancellationRequested ? new ComponentResourceManager(typeof(FormSync)).GetString("SyncCancelled") :
					ae.IsSuccessful(false) ? new ComponentResourceManager(typeof(FormSync)).GetString("SyncCompleted") : new ComponentResourceManager(typeof(FormSync)).GetString("SyncFailed")) +
					Environment.NewLine);
				SetSyncAvailability();
			}
		}
		ae.ShowReportWhenError(Dc, "Die Synchronisation wurde nicht abgeschlossen.", false);
	}

	/// <summary>
	/// Called on the worker thread. BeginInvoke posts the append to the UI thread without blocking
	/// the worker, and IsDisposed is checked again inside because the form can be disposed between
	/// posting and running.
	/// </summary>
	private void SyncProgressChanged(object? sender, EventArgs e)
	{
		if(sender is AvaError.Progress<AeProgress> msg && IsHandleCreated && !IsDisposed)
		{
			BeginInvoke(() =>
			{
				if(!IsDisposed)
				{
					textBoxProtocol.AppendText(msg.Value.DisplayMessage+Environment.NewLine);
				}
			});
		}
	}

	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		// Closing is refused while a sync is running, so the worker never writes to a disposed
		// form through this path.
		if (_lengthyOp != null)
		{
			e.Cancel = true;
			return;
		}
		base.OnFormClosing(e);
	}
	private void SetSyncAvailability()
	{
		// activeOp is true when no sync is running. Each sync button also needs its remote path;
		// an empty RemoteTextePath, for example, keeps the text button disabled even when idle.
		var activeOp = _lengthyOp == null;
		buttonSyncPrg.Enabled = activeOp && !string.IsNullOrEmpty(Dc.ConfigSys.RemoteProgramPath);
		buttonSyncPrj.Enabled = activeOp && !string.IsNullOrEmpty(Dc.ConfigSys.RemoteProjectPath);
		buttonSyncTxt.Enabled = activeOp && !string.IsNullOrEmpty(Dc.ConfigSys.RemoteTextePath);
		buttonSyncBki.Enabled = activeOp && !Dc.ConfigPrg.DisableChangeBkIndex && !string.IsNullOrEmpty(Dc.ConfigSys.RemoteBkIndexPath);
		buttonStartAva.Enabled = activeOp;
	}
	private void RunSync(Operation op, AvaError ae)
    {
        // In both chains DownloadBkIndex is the fallback branch, so any other value uses the
        // BK-index paths and filter.
        var srcpath = op == Operation.DownloadProjects ? Dc.ConfigSys.RemoteProjectPath :
        op == Operation.DownloadTexte ? Dc.ConfigSys.RemoteTextePath : Dc.ConfigSys.RemoteBkIndexPath;
        var destpath = op == Operation.DownloadProjects ? Dc.ConfigSys.PathProjects :
        op == Operation.DownloadTexte ? Dc.ConfigSys.PathTexts : Dc.ConfigSys.PathBKindex;
        var filterfunc = op == Operation.DownloadProjects ? new Func<string, bool>(FilterProjectFiles)
        : op == Operation.DownloadTexte ? new Func<string, bool>(FilterTextFiles) : new Func<string, bool>(FilterBkiFiles);

		// BK-index syncs use RescuePath, the others AppendLog. The last argument names the lock
		// file: for BK index it is the path plus ".lock" (x.dat gives x.dat.lock), otherwise a
		// ".lock" file in the path's directory.
		var result=FileHandler.CopyNewFilesResult(op==Operation.DownloadBkIndex? RecoveryRetention.RescuePath:
			RecoveryRetention.AppendLog, ae, srcpath, destpath, filterfunc, true, null,
			path=>op==Operation.DownloadBkIndex?path+".lock":
			Path.Combine(Path.GetDirectoryName(path)!, ".lock"));
		// A NoData status is reported as information, not as an error.
		if(result.Status==PersistenceStatus.NoData)
			ae.OnInformation("Synchronisation", "Keine neuen Dateien gefunden!");
    }

    /// <summary>
    /// FilterProjectFilesHandler erlaubt alle , die in einem Verzeichnis leigen aber nicht *.lock
    /// </summary>
    /// <param name="relativePath"></param>
    /// <returns></returns>
    private  bool FilterProjectFiles(string relativePath)
    {
        // Files in the root are rejected because they have no directory part, and so are .lock
        // files. For example, P1\a.prj passes, while a.prj and P1\x.lock do not. Any exception
        // from the path functions also yields false.
        try
        {
            if (string.IsNullOrEmpty(Path.GetDirectoryName(relativePath)))
                return false;
            if(string.Compare(Path.GetExtension(relativePath), ".lock", StringComparison.OrdinalIgnoreCase)==0)
                return false;
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// FilterTextFilesHandler nur die, die entweder im Hauptverzeichnis liegen oder in einem Verzeichnis des Hauptverzeichnisses
    /// </summary>
    /// <param name="relativePath"></param>
    /// <returns></returns>
    private bool FilterTextFiles(string relativePath)
    {
        try
        {
            // Root files pass only with a four-character name, the name LB.DEF or the extension
            // .LBDef. A file in a subfolder passes when its directory path or that path's parent
            // is two characters long: AB\x and AB\CD\x pass, ABC\x does not.
            string? directoryName = Path.GetDirectoryName(relativePath);
            if (string.IsNullOrEmpty(directoryName))
            {
                if (Path.GetFileName(relativePath).Length == 4)
                    return true;
                if (string.Compare(Path.GetFileName(relativePath), "LB.DEF", StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
                if (string.Compare(Path.GetExtension(relativePath), ".LBDef", StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
                return false;
            }
            var parentDirectoryName = Path.GetDirectoryName(directoryName);
            if (string.IsNullOrEmpty(directoryName) ||
                directoryName.Length == 2 || parentDirectoryName is { Length: 2 })
                return true;

            return false;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// FilterBkiFilesHandler immer true
    /// </summary>
    /// <param name="relativePath"></param>
    /// <returns></returns>
    private bool FilterBkiFiles(string relativePath)
    {
        // Every file under the BK-index source is accepted.
        return true;
    }
    private void backgroundWorker_ProgressChanged(object? sender, ProgressChangedEventArgs e)
    {
        textBoxProtocol.AppendText(e.UserState + "\r\n");
    }

    private void backgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
    {
        // Closes the progress dialog, reports the worker's error or success, and restarts the
        // application when RestartRequired is set.
        _lengthyOp!.Close();

        if (e.Error != null)
        {
            FormUtils.ShowMessageBoxWarning(e.Error.Message);
        }
        else
        {
            FormUtils.ShowMessageBoxInformation("Erfolgreich durchgeführt!");
        }

        if (RestartRequired)
        {
            FormUtils.ShowMessageBoxInformation("Das Programm muss nun neustarten, da sich die Anwendung geändert hat!");
            Application.Restart();
        }
    }

    private void FormSync_Load(object sender, EventArgs e)
    {
        // Each program box shows the path plus the version text from GetProgramVersionString; the
        // button states are set at the end, once the configuration has been read.
        textBoxLocalPrg.Text = $"{AppDomain.CurrentDomain.BaseDirectory} ({GetProgramVersionString(AppDomain.CurrentDomain.BaseDirectory)})";
        textBoxServerPrg.Text = $"{Dc.ConfigSys.RemoteProgramPath} ({GetProgramVersionString(Dc.ConfigSys.RemoteProgramPath)})";
        textBoxLocalPrj.Text = Dc.ConfigSys.PathProjects;
        textBoxServerPrj.Text = Dc.ConfigSys.RemoteProjectPath;
        textBoxLocalTxt.Text = Dc.ConfigSys.PathTexts;
        textBoxServerTxt.Text = Dc.ConfigSys.RemoteTextePath;
        textBoxLocalBki.Text = Dc.ConfigSys.PathBKindex;
        textBoxServerBki.Text = Dc.ConfigSys.RemoteBkIndexPath;
        SetSyncAvailability();
    }

    /// <summary>
    /// Major versions 1 and 2 act as sentinels that GetProgramVersionString turns into "not found"
    /// and "not retrievable" texts.
    /// </summary>
    private static Version GetProgramVersion(string programPath)
    {
	    string pathToExe = Path.Combine(programPath, ProductConfig.Instance.ProgramName+".exe");
	    if (!File.Exists(pathToExe))
	    {
		    return new Version(1, 1, 1, 1);
	    }

	    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(pathToExe);
	    return FromFileVersionInfo(versionInfo) ?? new Version(2, 2, 2, 2);
    }

    private static string? GetProgramVersionString(string programPath)
    {
        var version = GetProgramVersion(programPath);

	    return version.Major switch
	    {
		    1 => ProductConfig.Instance.ProgramName +" nicht gefunden",
		    2 => "Versioninfo nicht abrufbar",
		    _ => version.ToString()
	    };
    }

    /// <summary>
    /// Builds the Version from the file's four version parts, major, minor, build and private.
    /// </summary>
    private static Version FromFileVersionInfo(FileVersionInfo finfo) =>
	    new (finfo.FileMajorPart, finfo.FileMinorPart, finfo.FileBuildPart, finfo.FilePrivatePart);

    private void buttonStartAVa_Click(object sender, EventArgs e)
    {
        // Only closes the form. It is also the form's AcceptButton, so Enter triggers it, and it
        // is disabled while a sync runs.
        Close();
    }
}
