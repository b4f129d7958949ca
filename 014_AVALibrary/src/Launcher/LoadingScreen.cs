/*
 * Splash form that carries program startup from configuration loading to a final OK or Cancel
 * result. On Load, on the UI thread, it loads configuration, shows the serial-number and
 * install-path dialogs when needed, runs remote sync and the auto-update check. On Shown, the
 * license check and environment loading run on a pool thread while the UI thread warms up drawing,
 * skin, rich-edit and bar components, and then the spell checker. Progress reports from the shared
 * AvaError are queued for the log and marshalled onto the UI thread for the protocol control.
 * Close requests made during startup are deferred through a flag that every warm-up step checks.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using AutoUpdate;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes.UserPathProfile;
using LanbeVio.DataTypes.Error;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSpellChecker;
using LanbeVio.FileOperations.Access;
using AVALibrary.Misc;
using AVALibrary.Properties;
using LanbeVio.UiControls.RichEdit;
using AzfExtractor;
using LanbeVio;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.Drawing.Imaging;
using Image = System.Drawing.Image;

namespace AVALibrary.Launcher
{
    public class LoadingScreen : AvaForm
    {
        #region //Fields / Properties/Konstruktor/Dispose
        /// <summary>
        /// Created only after startup succeeds in LoadingScreen_Shown. OnFormClosed disposes it
        /// unless DialogResult is OK, so on OK it stays alive and is left in this public field.
        /// </summary>
        public FormNews FormNews;
        /// <summary>
        /// Set only by NewsRecieved, after the news form has actually been shown.
        /// </summary>
        public bool NewsShown;
        /// <summary>
        /// True from the start of LoadingScreen_Shown until both warm-ups finish. While it is set,
        /// OnFormClosing cancels every close and ReportProgress leaves its messages queued instead
        /// of flushing them.
        /// </summary>
        private bool _startupInProgress;
        /// <summary>
        /// Set by OnFormClosing when a close is refused during startup. ContinueWarmupAsync stops
        /// the warm-ups on it, and LoadingScreen_Shown later closes the form with Cancel.
        /// </summary>
        private bool _closeRequested;
        /// <summary>
        /// Filled by ReportProgress, which can run on the StartProgram pool thread, and drained in
        /// FIFO order by FlushStartupLog. The concurrent queue lets producers and the UI thread
        /// share it without locks.
        /// </summary>
        private readonly ConcurrentQueue<(string Message, string LogFileBase)> _startupMessages = new();

        /// <summary>
        /// The error and progress collector shared by every startup step: license, environment,
        /// FileSaver and logger setup. Its IsSuccessful result decides which later steps run.
        /// </summary>
        protected readonly AvaError Ae = new AvaError("Programmstart");

        public LoadingScreen(DataControl dc) : base(dc)
        {
            InitializeComponent();
            // Routes each Ae.Report call to ReportProgress. OnFormClosed removes this handler
            // again.
            Ae.InitProgressReport(ReportProgress);
        }

        /// <summary>
        /// Task.Delay(1) returns control to the message loop, so paint, input and close requests
        /// are handled between warm-up steps. A close request sets _closeRequested, and the false
        /// result then makes the caller return early.
        /// </summary>
        private async Task<bool> ContinueWarmupAsync()
        {
            await Task.Delay(1);
            return !_closeRequested && !IsDisposed;
        }

        /// <summary>
        /// Runs on the UI thread, since each await resumes on the WinForms context, in parallel
        /// with StartProgram. Each block uses a component once before real use: GDI+ and fonts, the
        /// skin list, rich-edit export and import and image insertion, and a bar manager on a
        /// hidden form.
        /// </summary>
        private async Task PrimeComponentsAsync()
        {
            if (!await ContinueWarmupAsync()) return;
            // Only the GDI+ and font work goes to a pool thread; the DevExpress controls below are
            // created on the UI thread.
            await Task.Run(() =>
             {
                 using var iconProbe = new Bitmap(1, 1);
                 using var iconContext = Graphics.FromImage(iconProbe);
                 iconContext.Clear(Color.White);
                 // Each FontFamily object from the Families array is disposed after enumeration.
                 foreach (var family in FontFamily.Families) family.Dispose();
             });
            if (!await ContinueWarmupAsync()) return;

            UserLookAndFeel.Default.SetSkinStyle("Office 2019 Colorful");
            // The value is discarded; reading Skins only forces the skin collection to load.
            _ = SkinManager.Default.Skins;
            if (!await ContinueWarmupAsync()) return;

            using (var richEdit = new RichEditControl())
            {
                richEdit.CreateNewDocument();
                richEdit.Document.AppendText("Prime");
                using (var ms = new MemoryStream())
                {
                    richEdit.SaveDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                    if (!await ContinueWarmupAsync()) return;
                    // One stream serves all three export formats. SetLength(0) empties it before
                    // each new save.
                    ms.SetLength(0);
                    richEdit.SaveDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.Html);
                    if (!await ContinueWarmupAsync()) return;
                    ms.SetLength(0);
                    richEdit.SaveDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.PlainText);
                }
                if (!await ContinueWarmupAsync()) return;
                richEdit.HtmlText = "<p>Programmstart</p>";
                if (!await ContinueWarmupAsync()) return;
                using (var image = new Bitmap(1, 1))
                {
                    using (var context = Graphics.FromImage(image)) context.Clear(Color.Transparent);
                    using var pngStream = new MemoryStream();
                    image.Save(pngStream, ImageFormat.Png);
                    // Image.Save leaves the position at the end of the stream, so it is rewound
                    // for FromStream to read the PNG from the start.
                    pngStream.Position = 0;
                    var documentImage = richEdit.Document.Images.Insert(richEdit.Document.Range.End, DocumentImageSource.FromStream(pngStream));
                    documentImage.Size = new Size(10, 10);
                    richEdit.Document.Delete(documentImage.Range);
                }
                // Empties the document before the using block disposes the control.
                richEdit.Document.Delete(richEdit.Document.Range);
            }
            if (!await ContinueWarmupAsync()) return;

            // The form, the bar manager and the two buttons exist only for ForceInitialize and are
            // disposed at the end of the method.
            using var primeForm = new XtraForm();
            using var barManager = new DevExpress.XtraBars.BarManager();
            barManager.Form = primeForm;
            var primeBar = new DevExpress.XtraBars.Bar(barManager, "PrimeBar");
            barManager.Bars.Add(primeBar);
            var primeUndo = new DevExpress.XtraBars.BarButtonItem(barManager, "Prime1");
            var primeRedo = new DevExpress.XtraBars.BarButtonItem(barManager, "Prime2");
            primeBar.AddItem(primeUndo);
            primeBar.AddItem(primeRedo);
            barManager.ForceInitialize();
        }

        /// <summary>
        /// Called only after StartProgram has succeeded and no close was requested. Dictionaries
        /// that are not yet loaded are loaded on a pool thread. Then both rich-text control types
        /// are bound to the shared Dc.SpellChecker, which is left in AsYouType mode after the
        /// temporary controls are disposed.
        /// </summary>
        private async Task PrimeSpellCheckerDrawingAsync()
        {
            Ae.Report(90, "Initialisiere Rechtschreibprüfung");
            // Taking an array on the UI thread means the pool thread works on a snapshot and never
            // enumerates the live collection.
            var dictionaries = Dc.SpellChecker.Dictionaries.Cast<DictionaryBase>().ToArray();
            await Task.Run(() =>
             {
                 foreach (var dictionary in dictionaries)
                     if (!dictionary.Loaded) dictionary.Load();
             });
            // force first UI events
            if (!await ContinueWarmupAsync()) return;
            using (var primeBox = new AvaRichTextBox { Text = "Ausschreibung Prüffehlerwort" })
            {
                primeBox.SpellChecker = Dc.SpellChecker;
                if (!await ContinueWarmupAsync()) return;
                using (var primeEdit = new RichEditControl { SpellChecker = Dc.SpellChecker })
                {
                    primeEdit.CreateNewDocument();
                    primeEdit.Document.AppendText("Ausschreibung");
                    // The mode is set on the application-wide checker, so the change stays in
                    // effect after these controls are gone.
                    Dc.SpellChecker.SpellCheckMode = SpellCheckMode.AsYouType;
                }
            }
        }

        /// <summary>
        /// Called from StartProgram on a pool thread and only after InitSchutz succeeded. Overrides
        /// run off the UI thread and should not touch this form's controls directly.
        /// </summary>
        protected virtual void OpenEnvironment()
        {
            FileHandler.OpenEnvironmentMain(Dc, Ae);
        }

        //prüft Lizenzschutz

        protected virtual bool InitSchutz(DataControl dc)
        {
            // On failure the system config is still written, with the machine config, without
            // which the next start would discard it and ask for the paths again; false makes
            // StartProgram stop before the environment is opened.
            Dc.AccessControl = new LanbeVio.Licensing.AccessControlClass(Dc, Ae);
            if (!Ae.IsSuccessful())
            {
                var fs = new FileSaver(dc, Ae);
                fs.WriteSysConfig();
                fs.WriteMchConfig();
                return false;
            }
            return true;
        }
        #endregion

        #region //KontrollEreignisse
        /// <summary>
        /// Runs before the form is shown. A fresh user install shows the registry dialog in
        /// first-launch mode, reads the serial from the registry, runs the update check and then
        /// asks for paths. An existing install loads the config, may ask for the serial again, may
        /// sync, runs the update check and asks for paths when needed. Cancelling a required dialog
        /// ends the process through Environment.Exit(0).
        /// </summary>
        private void LoadingScreen_Load(object sender, EventArgs e)
        {
            var cLoad = new ConfigLoadHandler(Dc, Ae, true);
            pictureBox1.Image = SetLoadingScreenBgImage();

            if (cLoad.CheckNeedForUserInstall())
            {
                if (new FormInstallRegistry(Dc, cLoad, true).ShowDialog() == DialogResult.Cancel) Environment.Exit(0);

                cLoad.FirstLaunch = true;
                cLoad.LoadConfig();

                Dc.ConfigSys.Seriennummer = cLoad.GetSeriennummerFromRegistry();
                cLoad.SerialNumberDeprecated = false;
                // A false result means RunAutoUpdate has already closed the form, so no more
                // dialogs are shown.
                if (!RunAutoUpdate()) return;
                if (InitFormInstallPath().ShowDialog() == DialogResult.Cancel) Environment.Exit(0);
            }
            else
            {
                //Wenn die Namen vom Datenverzeichnis oder Seriennummer etc nicht übereinstimmen: FormInstallRegistry mit Label SerienNummerDeprecated öffnen
                cLoad.LoadConfig();
                if (cLoad.SerialNumberDeprecated)
                {
                    if (new FormInstallRegistry(Dc, cLoad).ShowDialog() == DialogResult.Cancel)
                    {
                        // Before exiting, a pending request to enter the serial number on the next
                        // launch is cleared and the sys config is written, so that request does
                        // not outlive this cancel.
                        if (Dc.ConfigSys.EnterSeriennummerOnNextLaunch)
                        {
                            Dc.ConfigSys.EnterSeriennummerOnNextLaunch = false;
                            var fs = new FileSaver(Dc, Ae);
                            fs.WriteSysConfig();
                        }
                        Environment.Exit(0);
                    }
                    // Copied to ConfigSys.PrioritizeSeriennummerFromConfig further down, and only
                    // when Ae reports success.
                    cLoad.PrioritizeSerialNumberFromConfig = true;
                    Dc.ConfigSys.Seriennummer = cLoad.GetSeriennummerFromRegistry();
                    cLoad.SerialNumberDeprecated = false;
                }
                else if (string.IsNullOrEmpty(Dc.ConfigSys.Seriennummer))
                {
                    // A serial number already stored in the config is kept; the registry value is
                    // read only when the config has none.
                    Dc.ConfigSys.Seriennummer = cLoad.GetSeriennummerFromRegistry();
                }

                //FormSync
                if (Dc.ConfigSys.UseRemoteSync)
                {
                    var fs = new FormSync(Dc);
                    fs.ShowDialog();
                    // When sync needs a restart, the form closes without a DialogResult being set,
                    // and Load returns before the update check.
                    if (fs.RestartRequired)
                    {
                        Close();
                        return;
                    }
                }

                //AutoUpdate
                if (!RunAutoUpdate()) return;

                // The path dialog is shown when config loading requested folder initialization or
                // the active user path profile is incomplete.
                if (cLoad.FolderInit || !Dc.ConfigSys.GetCurrentUserPathProfile().IsComplete())
                {
                    if (InitFormInstallPath().ShowDialog() == DialogResult.Cancel) Environment.Exit(0);
                    Dc.ConfigSys.CreatedByLicInstaller = false;
                }
            }

            // The first-launch dialog, the flag updates, logger setup and the old ini file run
            // only when no error has been recorded so far. The protocol control is made read-only
            // in either case.
            if (Ae.IsSuccessful())
            {
                if (cLoad.FirstLaunch && InitFormFirstLaunch().ShowDialog() == DialogResult.Cancel) Environment.Exit(0);
                Dc.ConfigSys.EnterSeriennummerOnNextLaunch = false;
                if (cLoad.PrioritizeSerialNumberFromConfig) Dc.ConfigSys.PrioritizeSeriennummerFromConfig = true;

                Dc.InitializeAbisErrorLogger(Ae);

                IniHandler.SetOldProgramIniFile(Dc);
            }
            // Progress text is added only through Document.AppendText, so users cannot edit the
            // protocol.
            avaRichEditProtocol.ReadOnly = true;
        }

        /// <summary>
        /// Load calls these virtual factories, so a derived loading screen can supply its own
        /// dialogs and background image.
        /// </summary>
        protected virtual FormInstallPaths InitFormInstallPath()
        {
            return new FormInstallPaths(Dc);
        }
        protected virtual FormInstallFirstLaunch InitFormFirstLaunch()
        {
            return new FormInstallFirstLaunch(Dc);
        }
        protected virtual Image SetLoadingScreenBgImage()
        {
            // The resource image is scaled to the current form width.
            return DpiLayout.ScaleImage(Resources.setup_hg_ava_2025.ByteArrayToImage(), Width);
        }

        /// <summary>
        /// Copies the persisted rollback flag into the updater that RunAutoUpdate has just created.
        /// It then subscribes so that every later change is written back to the config. Returns
        /// early when there is no updater.
        /// </summary>
        protected void InitPendingRollback()
        {
            if (Dc.AutoUpdate == null) return;
            Dc.AutoUpdate.PendingRollback = Dc.ConfigSys.PendingUpdateRollback;
            Dc.AutoUpdate.PendingRollbackChanged += PersistPendingRollback;
        }

        private void PersistPendingRollback(object sender, EventArgs e)
        {
            // Every change rewrites the whole sys config file right away.
            Dc.ConfigSys.PendingUpdateRollback = Dc.AutoUpdate.PendingRollback;
            new FileSaver(Dc, Ae).WriteSysConfig();
        }

        /// <summary>
        /// Creates a new updater each time it is called and stores it in Dc. When
        /// TestUpdate_ProgStart returns true, the sys and prg configs are saved, any errors are
        /// reported and the form is closed. The false result then tells Load to stop.
        /// </summary>
        protected virtual bool RunAutoUpdate()
        {
            Dc.AutoUpdate = new AvaAutoUpdate(IniHandler.GetAvaLinkIniPath(), AppDomain.CurrentDomain.BaseDirectory, Dc.ConfigSys.PathHome, Dc.ConfigPrg.EnableBetaUpdate, "AVA");
            InitPendingRollback();
            if (Dc.AutoUpdate.TestUpdate_ProgStart())
            {
                var fs = new FileSaver(Dc, Ae);
                fs.WriteSysConfig();
                fs.WritePrgConfig();

                AvaError.ShowReportWhenError(Dc, "Fehler bei der Initialisierung der Konfiguration", Ae);
                Close();
                return false;
            }
            return true;
        }
        #endregion //-----------------------------------------------------------------------------------------
        /// <summary>
        /// StartProgram runs on a pool thread while the UI thread primes components. The inner
        /// finally awaits the worker even if priming throws, and a worker exception replaces a
        /// priming exception. Spelling warm-up errors are only logged. Clearing _startupInProgress
        /// lets a deferred close go through.
        /// </summary>
        private async void LoadingScreen_Shown(object sender, EventArgs e)
        {
            _startupInProgress = true;
            try
            {
                try
                {
                    var stopwatch = Stopwatch.StartNew();
                    var startProgramTask = Task.Run(StartProgram);
                    try
                    {
                        await PrimeComponentsAsync();
                    }
                    finally
                    {
                        await startProgramTask;
                    }

                    // During startup ReportProgress leaves messages queued, so the worker phase's
                    // messages are written to the log here in one pass.
                    FlushStartupLog();
                    Dc.WriteLog($"Environment and component warm-up: {stopwatch.ElapsedMilliseconds} ms", "StartupTiming");
                    // Spelling warm-up needs the environment that StartProgram loaded, so it is
                    // skipped when startup failed or a close is pending.
                    if (!_closeRequested && !IsDisposed && Ae.IsSuccessful())
                    {
                        stopwatch.Restart();
                        try
                        {
                            await PrimeSpellCheckerDrawingAsync();
                        }
                        catch (Exception warmupException)
                        {
                            Dc.WriteLog(warmupException.ToString(), "StartupWarmup");
                        }
                        Dc.WriteLog($"Spelling warm-up: {stopwatch.ElapsedMilliseconds} ms", "StartupTiming");
                    }
                }
                finally
                {
                    _startupInProgress = false;
                }

                // A close requested during startup was refused in OnFormClosing; here it is
                // carried out with a Cancel result.
                if (_closeRequested || IsDisposed)
                {
                    if (!IsDisposed)
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    return;
                }

                FormNews = new FormNews(Dc);
                FormNews.NewsRecieved += NewsRecieved;
                FormNews.InitForm(DataControl.Version, Dc.SpecialVersion);
                // Switches the bar from the marquee animation to a full, static bar to show that
                // loading has finished.
                progressBar.MarqueeAnimationSpeed = 0;
                progressBar.Style = ProgressBarStyle.Blocks;
                progressBar.Value = progressBar.Maximum;

                // A true result from the error report leads to OK, a false result to Cancel.
                if (AvaError.ShowReportWhenError(Dc, "Beim Laden der Umgebungsdateien sind Fehler aufgetreten!", Ae))
                {
                    // Repaints the form before the final progress message is appended.
                    Update();
                    Ae.Report(100, "Ladevorgang abgeschlossen!");

                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception startupException)
            {
                // Any exception from startup or priming ends in Cancel. The message box is skipped
                // when the user had already asked to close.
                if (IsDisposed) return;
                if (!_closeRequested) FormUtils.ShowMessageBoxError(startupException.Message);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        #region //Benachrichtigungen
        private void NewsRecieved(object sender, EventArgs eventArgs)
        {
            // Shows the news form only while it is neither disposed nor being disposed.
            if (FormNews is not { IsDisposed: false, Disposing: false }) return;
            FormNews.Show();
            NewsShown = true;
        }
        #endregion

        #region //Dispose
        /// <summary>
        /// A close attempted during startup, by the user or by code, is cancelled and recorded.
        /// LoadingScreen_Shown then carries it out once the background work is done.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_startupInProgress)
            {
                _closeRequested = true;
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unhooking first keeps later Ae reports from reaching this closed form. The final
            // flush then writes every message that is still queued.
            Ae.RemoveProgressReport(ReportProgress);
            FlushStartupLog();
            if (DialogResult != DialogResult.OK) FormNews?.Dispose();
            base.OnFormClosed(e);
        }
        #endregion
        #region //Methoden
        /// <summary>
        /// Runs on a pool thread in a fixed order: license check, then environment, then template
        /// files. A failed license check returns before the environment is opened. Template errors
        /// are recorded in Ae as a warning instead of being thrown.
        /// </summary>
        private void StartProgram()
        {
            Ae.Report(5, "Überprüfe Lizenzen");
            if (!InitSchutz(Dc)) return;

            OpenEnvironment();
            try
            {
                InitTemplateFiles();
            }
            catch (Exception e)
            {
                Ae.OnError("Programmstart", ErrorType.Warning, "Vorlagenschutz konnte nicht initialisiert werden: " + e.Message);
            }
        }

        protected virtual void InitTemplateFiles()
        {
            // Sends the template and SiGe target paths, each with the file list read from its .azf
            // resource, to Dc.InitVorlagenFiles.
            Dc.InitVorlagenFiles(Globals.PathTemplates, Program.GetFileList(SystemConfig.GetResSourcePath("templates.azf")), Globals.PathSiGe, Program.GetFileList(SystemConfig.GetResSourcePath("sige.azf")));
        }

        /// <summary>
        /// Writes each queued message to the log file named by its base, then flushes the logger
        /// when one exists.
        /// </summary>
        private void FlushStartupLog()
        {
            while (_startupMessages.TryDequeue(out var message))
            {
                Dc.WriteLog(message.Message, message.LogFileBase);
            }
            Dc.Logger?.Flush();
        }

        /// <summary>
        /// Can be called from any thread. Every report is queued for the log, even when the form is
        /// already gone. The control update is posted with BeginInvoke. Once startup is over, the
        /// posted callback flushes the queue immediately; during startup the messages wait for
        /// LoadingScreen_Shown.
        /// </summary>
        private void ReportProgress(object sender, EventArgs e)
        {
            if (sender is not AvaError.Progress<AeProgress> progressReport) return;
            var progress = progressReport.Value;
            _startupMessages.Enqueue((progress.Message, "Startup" + progress.Id.ToString()));

            // The handle can still be destroyed between this check and BeginInvoke. The filtered
            // catch below handles that case.
            if (IsDisposed || Disposing || !IsHandleCreated) return;
            try
            {
                BeginInvoke(() =>
                {
                    if (IsDisposed || Disposing) return;
                    if (!_startupInProgress) FlushStartupLog();
                    if ((int)progress.Id != -2 && (int)progress.Id != -4) // Punkt und Leerzeichen nicht anzeigen. für spätere erweiterung mit KomressionsFortschritt gedacht.
                        avaRichEditProtocol.Document.AppendText(progress.Message + "\r\n");
                });
            }
            catch (InvalidOperationException) when (IsDisposed || Disposing || !IsHandleCreated)
            {
                // The form can close while a background startup report is queued.
            }
        }
        #endregion

        #region //Code generated by the Microsoft Windows Forms Designer ----------
        /// <summary>
        /// Disposes the designer's component container; the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Für Designersupport erforderliche Methode - Ändern Sie
        /// den Inhalt dieser Methode nicht mit dem Code-Editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            progressBar = new System.Windows.Forms.ProgressBar();
            imageList1 = new System.Windows.Forms.ImageList(components);
            pictureBox1 = new System.Windows.Forms.PictureBox();
            avaRichEditProtocol = new AvaRichEditControl();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(13, 543);
            progressBar.Margin = new System.Windows.Forms.Padding(2);
            progressBar.MarqueeAnimationSpeed = 30;
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(330, 22);
            progressBar.Step = 5;
            progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            progressBar.TabIndex = 1;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox1.ErrorImage = null;
            pictureBox1.InitialImage = null;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(376, 591);
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            pictureBox1.WaitOnLoad = true;
            // 
            // avaRichEditProtocol
            // 
            avaRichEditProtocol.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            avaRichEditProtocol.HideSelection = false;
            avaRichEditProtocol.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            avaRichEditProtocol.Location = new System.Drawing.Point(14, 390);
            avaRichEditProtocol.Margin = new System.Windows.Forms.Padding(3);
            avaRichEditProtocol.Name = "avaRichEditProtocol";
            avaRichEditProtocol.SelectedText = "";
            avaRichEditProtocol.SelectionLength = 0;
            avaRichEditProtocol.SelectionStart = 0;
            avaRichEditProtocol.Size = new System.Drawing.Size(330, 135);
            avaRichEditProtocol.TabIndex = 4;
            // 
            // LoadingScreen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(376, 591);
            Controls.Add(avaRichEditProtocol);
            Controls.Add(progressBar);
            Controls.Add(pictureBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Margin = new System.Windows.Forms.Padding(3);
            Name = "LoadingScreen";
            Text = "de";
            Load += LoadingScreen_Load;
            Shown += LoadingScreen_Shown;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Receives every displayed progress message through ReportProgress.
        /// </summary>
        private AvaRichEditControl avaRichEditProtocol;
        #endregion
    }
}
