/*
 * Lets the user install a license from one of four sources: a web license given by customer number
 * and activation code, a license .dat file, existing ABIS.INF and CODEINST.EXE files, or a
 * hardlock. It then applies the choice through a LicenseInstaller built in the constructor. Each
 * radio button enables its own group of controls and disables the other groups. On load, and again
 * after every attempt, CloseOnSuccess decides whether a working license exists and the form can
 * close with OK. The customer number and license id in _dc.ConfigSys are shared state: web
 * activation writes them, every other method resets them to 0, and FormClosing saves the
 * configuration only when DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using ZentaRel;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LizenzInstall.Properties;

namespace LizenzInstall
{
    public partial class FormLizenzInstall : Form
    {
        /// <summary>
        /// Shared configuration; its ConfigSys.KundenNummer and LicenseId are read and written by
        /// several handlers.
        /// </summary>
        private readonly DataControl _dc;
        /// <summary>
        /// Holds the license state (status, activation, web/hardlock flags, found file paths) and
        /// performs every install step.
        /// </summary>
        private readonly LicenseInstaller _licInst;
        /// <summary>
        /// Controls for the .dat file source; the radio handlers switch the three groups as a
        /// whole.
        /// </summary>
        private readonly List<Control> _avaLizenzDatControls;
        private readonly List<Control> _infLizenzControls;
        private readonly List<Control> _weblizenzControls;

        /// <summary>
        /// The installer is created and its load errors are reported before InitializeComponent, so
        /// a configuration error appears before the form is built.
        /// </summary>
        public FormLizenzInstall(DataControl dc)
        {
            _dc = dc;
            var error = new AvaError("Konfiguration laden");
            _licInst = new LicenseInstaller(dc, error);
            error.ShowReportWhenError(dc, "Fehler beim Laden der Konfiguration", false);
            InitializeComponent();
            // F1 opens the help engine with a fixed topic id; setting Handled stops the default
            // help processing.
            HelpRequested += delegate(object _, HelpEventArgs e)
                {
                    new HelpEngine(null, null, "6097").CallHelpEngine(_dc, this);
                    e.Handled = true;
                };
            //Remember almost all controls in lists for quick actions like "disable all of these controls".
            _avaLizenzDatControls = new List<Control>
                {
                    labelAvaLizenzDat,
                    textBoxNewLicense,
                    buttonFileBrowserAvaLizenzDat
                };
            // Covers both file paths and both browse buttons of the existing-files source.
            _infLizenzControls = new List<Control>
                {
                    labelAbisInf,
                    labelCodeInstExe,
                    textBoxAbisInf,
                    textBoxCodeInstExe,
                    buttonFileBrowserAbisInf,
                    buttonFileBrowserCodeInst
                };
            // Web license inputs, including the activation button.
            _weblizenzControls = new List<Control>
                {
                    labelWeblizenzAktivierungscode,
                    textBoxWeblizenzAktivierungscode,
                    labelWeblizenzKundennummer,
                    textBoxWeblizenzKundennummer,
                    buttonWeblizenzActivate
                };
        }

        /// <summary>
        /// Closing inside Load ends the dialog before it is shown when the installer's
        /// ExitLicenseInstaller flag is set.
        /// </summary>
        private void FormLizenzInstall_Load(object sender, EventArgs e)
        {
            if (_licInst.ExitLicenseInstaller)
            {
                Close();
                return;
            }
            // Setting Checked raises CheckedChanged, which enables the matching control group. If
            // both flags are set, the hardlock check comes last and unchecks the web option,
            // because all radio buttons share tableLayoutPanel1.
            if (_licInst.IsUsingWeblizenz)
            {
                radioButtonWeblizenz.Checked = true;
                textBoxWeblizenzKundennummer.Text = _dc.ConfigSys.KundenNummer.ToString();
            }
            if (_licInst.IsUsingHardlock)
                radioButtonHardlock.Checked = true;
            // With canContinue true, an already valid license makes the user choose between
            // closing and reinstalling.
            CloseOnSuccess(true);
        }

        /// <summary>
        /// Sets Enabled on every control in the list.
        /// </summary>
        private static void SetControlsEnabled(List<Control> controls, bool set)
        {
            foreach (Control c in controls)
                c.Enabled = set;
        }

        /// <summary>
        /// Checks whether a valid license is installed. If not, returns false.
        /// If it is and canContinue is false, displays an MSGBox informing the user and closes the form.
        /// If it is and canContinue is true, asks the user if they wish to continue the install anyway,
        /// returning false if they do wish to continue and closing the form otherwise.
        /// </summary>
        /// <param name="canContinue">If false, always closes the form on success. If true, 
        /// asks the user on success if they wish to continue the install.</param>
        /// <returns>Whether the form is closing.</returns>
        private bool CloseOnSuccess(bool canContinue)
        {
            // Because && binds tighter than ||, there is no success in two cases: LicenseId is 0
            // and the status is not successful, or the web license is used but not activated. A
            // nonzero LicenseId skips the status test entirely.
            if (_dc.ConfigSys.LicenseId == 0 && _licInst.LicenseStatus != (int) LicenseStatus.LicenseStatusSuccessful
                || (_licInst.IsUsingWeblizenz && !_licInst.IsActivated))
                return false;
            // Answering Yes here means "continue installing" and keeps the form open by returning
            // false; answering No falls through to closing with OK.
            if (canContinue)
            {
                if (DialogResult.Yes == AvaMessageBox.Show(GetFreischaltungstext(), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
                {
                    // Only a file license that is not activated, not hardlock and not web asks to
                    // change the serial number. After GetNewSeriennumber the check runs again
                    // recursively, and that call may itself close the form; this call still
                    // returns false.
                    if (!_licInst.IsActivated && !_licInst.IsUsingHardlock && !_licInst.IsUsingWeblizenz
                        && (DialogResult.Yes == AvaMessageBox.Show(Resources.FormLizenzInstall_ConfirmRestartToChangeSn,
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo)))
                    {
                        _licInst.GetNewSeriennumber();
                        CloseOnSuccess(true);
                    }
                    return false;
                }
            }
            else
                FormUtils.ShowMessageBoxInformation(_licInst.IsUsingHardlock ? @"Der Hardlock wurde erfolgreich überprüft!" :
                    ProductConfig.Instance.ProgramName + @" wurde erfolgreich aktiviert!");
            // OK must be set before Close so FormClosing saves the configuration.
            DialogResult = DialogResult.OK;
            Close();
            return true;
        }

        /// <summary>
        /// Picks the first matching case in priority order web, hardlock, activated, then not
        /// needed, and always appends the question whether to continue.
        /// </summary>
        private string GetFreischaltungstext()
        {
            var s = new StringBuilder();
            if (_licInst.IsUsingWeblizenz)
                s.Append($"Weblizenz für {ProductConfig.Instance.ProgramName} geladen!");
            else if (_licInst.IsUsingHardlock)
                s.Append($"{ProductConfig.Instance.ProgramName} verwendet derzeit den SGLock!");
            else if (_licInst.IsActivated)
                s.Append($"{ProductConfig.Instance.ProgramName} ist bereits erfolgreich freigeschaltet!");
            else
                s.Append($"Diese Version von {ProductConfig.Instance.ProgramName} benötigt keine Freischaltung!");
            s.Append("\r\nMöchten Sie dennoch mit der Lizenzinstallation fortfahren?");
            return s.ToString();
        }

        /// <summary>
        /// SetFileFilter only presets the dialog's file name; no filter is applied.
        /// </summary>
        private void buttonFileAvaLizenzDat_Click(object sender, EventArgs e)
        {
            SetFileFilter("AVA_Lizenz.dat");
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                textBoxNewLicense.Text = openFileDialog.FileName;
        }

        private void buttonFileBrowserAbisInf_Click(object sender, EventArgs e)
        {
            SetFileFilter("ABIS.INF");
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            textBoxAbisInf.Text = openFileDialog.FileName;
            // When only one of the two paths is known, the companion file is looked up in the same
            // folder. For example, picking ABIS.INF fills CODEINST.EXE from that folder if that
            // file exists there.
            if (string.IsNullOrEmpty(textBoxCodeInstExe.Text) && !string.IsNullOrEmpty(textBoxAbisInf.Text))
            {
                var path = Path.GetDirectoryName(textBoxAbisInf.Text);
                // GetDirectoryName can return null or empty for a root path, so the combine is
                // skipped then.
                if (!string.IsNullOrEmpty(path))
                {
                    var filename = Path.Combine(path, "CODEINST.EXE");
                    if (File.Exists(filename))
                        textBoxCodeInstExe.Text = filename;
                }
            }
        }

        /// <summary>
        /// Mirror of the ABIS.INF browser, filling ABIS.INF from the folder of the chosen
        /// CODEINST.EXE.
        /// </summary>
        private void buttonFileBrowserCodeInst_Click(object sender, EventArgs e)
        {
            SetFileFilter("CODEINST.EXE");
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            textBoxCodeInstExe.Text = openFileDialog.FileName;
            if (string.IsNullOrEmpty(textBoxAbisInf.Text) && !string.IsNullOrEmpty(textBoxCodeInstExe.Text))
            {
                var path = Path.GetDirectoryName(textBoxCodeInstExe.Text);
                if (!string.IsNullOrEmpty(path))
                {
                    var filename = Path.Combine(path, "ABIS.INF");
                    if (File.Exists(filename))
                        textBoxAbisInf.Text = filename;
                }
            }
        }

        /// <summary>
        /// Applies the selected method and collects problems in one AvaError. With no radio button
        /// checked, nothing is installed and only the success check runs.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            var error = new AvaError("Lizenz anwenden");
            if (radioButtonWeblizenz.Checked)
            {
                // Uses the customer number and license id stored by a previous activation, then
                // asks the license service for the license; only a successful answer marks the
                // installer activated.
                _licInst.UpdateWeblizenzEntries(_dc.ConfigSys.LicenseId, _dc.ConfigSys.KundenNummer);
                var licHandler = new ZentaRel.ZentaRel();
                licHandler.InitializeSettings(false, true);
                if (licHandler.GetLicense((int) LicenseFunctionId.ABISpro_05_REPORT, _dc.ConfigSys.KundenNummer,
                    _dc.ConfigSys.LicenseId) !=
                    (int) LicenseStatus.LicenseStatusSuccessful)
                    error.OnError("Lizenzanfrage", ErrorType.Error, licHandler.GetCurrentMessage());
                else
                    _licInst.IsActivated = true;
            }
            else if (radioButtonAvaLizenzDat.Checked)
            {
                //other license methods are not web licenses
                _dc.ConfigSys.KundenNummer = 0;
                // Every non-web method clears the web license data both in ConfigSys and in the
                // installer, so a stale web license cannot win in CloseOnSuccess.
                _dc.ConfigSys.LicenseId = 0;
                _licInst.UpdateWeblizenzEntries(0, 0);
                // Extraction and installation share the error object, so a failed extraction is
                // reported together with the install result.
                _licInst.ExtractAvaLicence(textBoxNewLicense.Text, error);
                _licInst.InstallAvaLicense(error);
            }
            else if (radioButtonExistingLicense.Checked)
            {
                _dc.ConfigSys.KundenNummer = 0;
                _dc.ConfigSys.LicenseId = 0;
                _licInst.UpdateWeblizenzEntries(0, 0);
                _licInst.CopyAvaLicense(textBoxAbisInf.Text, textBoxCodeInstExe.Text, error);
                _licInst.InstallAvaLicense(error);
            }
            else if (radioButtonHardlock.Checked)
            {
                _dc.ConfigSys.KundenNummer = 0;
                _dc.ConfigSys.LicenseId = 0;
                _licInst.UpdateWeblizenzEntries(0, 0);
                _licInst.InstallHardlock(error);
                // Answering No leaves the dialog open without reporting errors or checking
                // success.
                if (DialogResult.No == AvaMessageBox.Show(Resources.FormLizenzInstall_ConfirmTestHardlockNow,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
            }
            // A false result from the report stops here and leaves the dialog open.
            if (!error.ShowReportWhenError(_dc, "Fehler bei der Lizenzinstallation", false))
                return;
            // canContinue is false, so on success an info message appears and the form closes with
            // OK.
            if (CloseOnSuccess(false))
                return;
            // The license still fails the check; the user may close anyway. This Close does not
            // set DialogResult to OK, so the configuration is not saved.
            if (DialogResult.Yes ==
                AvaMessageBox.Show(Resources.FormLizenzInstall_LicenceInstallFailedConfirmColse, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                Close();
                return;
            }
        }

        #region control navigation support methods
        /// <summary>
        /// Saving happens only after CloseOnSuccess set OK. Save errors are shown but do not cancel
        /// the close.
        /// </summary>
        private void FormLizenzInstall_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                var error = new AvaError("Konfiguration speichern");
                _licInst.SaveConfig(error);
                error.ShowReportWhenError(_dc, "Fehler beim Speichern der Konfiguration", false);
            }
        }

        private void SetFileFilter(string fileName)
        {
            openFileDialog.FileName = fileName;
        }

        /// <summary>
        /// CheckedChanged also fires when a button is unchecked, so only the newly checked button
        /// switches the groups.
        /// </summary>
        private void radioButtonWeblizenz_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton r && r.Checked)
            {
                SetControlsEnabled(_weblizenzControls, true);
                SetControlsEnabled(_avaLizenzDatControls, false);
                SetControlsEnabled(_infLizenzControls, false);
            }
        }

        private void radioButtonAvaLizenzDat_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton r && r.Checked)
            {
                SetControlsEnabled(_weblizenzControls, false);
                SetControlsEnabled(_avaLizenzDatControls, true);
                SetControlsEnabled(_infLizenzControls, false);
            }
        }

        private void radioButtonExistingLicense_CheckedChanged(object sender, EventArgs e)
        {
            // Tests the field instead of sender, which has the same effect for this handler.
            if (radioButtonExistingLicense.Checked)
            {
                SetControlsEnabled(_weblizenzControls, false);
                SetControlsEnabled(_avaLizenzDatControls, false);
                SetControlsEnabled(_infLizenzControls, true);

                // Prefills the paths the installer located, but only if those files exist on disk.
                if (File.Exists(_licInst.FinalSydanixInfPath))
                    textBoxAbisInf.Text = _licInst.FinalSydanixInfPath;
                if (File.Exists(_licInst.FinalCodeInstPath))
                    textBoxCodeInstExe.Text = _licInst.FinalCodeInstPath;

                var status = _licInst.LicenseStatus;
                var error = new AvaError("Lizenz installieren");
                // Runs each time this option is selected. If the files exist, the status lies in
                // the enum range from LicenseErrorFileNotFound to LicenseErrorOutdatedVersion
                // (this relies on the numeric order of those values), and the user agrees, the
                // found files are installed right away.
                if (_licInst.AreLicenseFilesExisting && status >= (int) LicenseStatus.LicenseErrorFileNotFound &&
                    status <= (int) LicenseStatus.LicenseErrorOutdatedVersion
                    && (DialogResult.Yes ==
                        AvaMessageBox.Show(Resources.FormLizenzInstall_LicenseFilesWereAutomaticallyLocatedContinue,
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                {
                    _licInst.InstallAvaLicense(error);
                    CloseOnSuccess(false);
                }
            }
        }

        private void radioButtonHardlock_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton r && r.Checked)
            {
                SetControlsEnabled(_weblizenzControls, false);
                SetControlsEnabled(_avaLizenzDatControls, false);
                SetControlsEnabled(_infLizenzControls, false);
            }
        }

        /// <summary>
        /// Validates the inputs, then activates the device and stores the customer number and
        /// license id that the Okay handler later uses for the web branch.
        /// </summary>
        private void buttonWeblizenzActivate_Click(object sender, EventArgs e)
        {
            try
            {
                var error = new AvaError("Weblizenz - Anforderung");
                // Accepts 1000 to 36000 inclusive: "999" fails, "36000" passes, and non-numeric
                // text fails TryParse.
                if (!int.TryParse(textBoxWeblizenzKundennummer.Text, out var kundennummer) ||
                    (kundennummer < 1000) || (kundennummer > 36000))
                    error.OnError("Kundennummer", ErrorType.Error, "Ungültige Kundennummer!");
                var aktivierungscode = textBoxWeblizenzAktivierungscode.Text;
                // The code must be exactly 16 characters long; errors from both checks are
                // collected before anything is sent.
                if (aktivierungscode.Length != 16)
                    error.OnError("Aktivierungscode", ErrorType.Error, "Aktivierungscode muss 16 Zeichen haben!");
                var licCheck = new ZentaRel.ZentaRel();
                // Activation is attempted only when neither check recorded an error.
                if (error.IsSuccessful(false))
                {
                    if (licCheck.ActivateDevice((int) LicenseFunctionId.ABISpro_05_REPORT,
                        kundennummer,
                        aktivierungscode) !=
                        (int) LicenseStatus.LicenseStatusSuccessful)
                        error.OnError("Aktivierung", ErrorType.Error, licCheck.GetCurrentMessage());
                    else
                    {
                        _dc.ConfigSys.KundenNummer = kundennummer;
                        _dc.ConfigSys.LicenseId = licCheck.GetCurrentLicenseId();
                    }
                }
                error.ShowReportConfirmationOrError(_dc, "Aktivierung des Geräts erfolgreich!",
                    "Fehler beim Aktivieren der Weblizenz", false);
            }
            catch (Exception ex)
            {
                // Exceptions from the license calls are shown to the user instead of propagating
                // out of the click handler.
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel is set explicitly so FormClosing skips saving the configuration.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
