using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using Schutz;
using System;
using System.Windows.Forms;

namespace LizenzInstall;

public partial class FormInstallRegistry : AvaForm
{
    private readonly bool _homePathChangeEnabled;
    private readonly ConfigLoadHandler _cl;

    public FormInstallRegistry(DataControl dc, ConfigLoadHandler cl, bool homePathChangeEnabled ) : base(dc, null, false)
    {
        InitializeComponent();
        _homePathChangeEnabled = homePathChangeEnabled;
        _cl = cl;
    }

    private void SetForm()
    {
        labelTitle.Text = string.Format(Properties.Resources.FormInstallRegistry_WelcomeToX, ProductConfig.Instance.ProgramName);
        // The prompt is appended to the welcome text and asks for the data path only when that
        // path may be changed.
        labelTitle.Text += _homePathChangeEnabled ? "Bitte geben Sie Datenpfad und Seriennummer an!" : "Bitte geben Sie die neue Seriennummer an!" ;

        buttonChangeHomePath.Enabled = _homePathChangeEnabled;
        // With no stored serial, the box is prefilled with a prefix built from the core assembly's
        // major version. For example, version 39.x gives "AV3900-".
        textBoxSerialnumber.Text = string.IsNullOrEmpty(Dc.ConfigSys.Seriennummer) ? $"AV{typeof(DataControl).Assembly.GetName().Version!.Major}00-" : Dc.ConfigSys.Seriennummer;
        textBoxProgramPath.Text = AppDomain.CurrentDomain.BaseDirectory;

        textBoxHomePath.Text = Dc.ConfigSys.PathHome;
    }

    private void buttonChangeHomePath_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog fbd = new()
        {
            SelectedPath = textBoxHomePath.Text
        };

        // Only OK replaces the path; cancelling keeps the previous one.
        if (fbd.ShowDialog() == DialogResult.OK)
            textBoxHomePath.Text = fbd.SelectedPath;
    }

    private bool ValidateInput()
    {
        AvaError ae = new("Programm-Initialisierung");
        if (string.IsNullOrEmpty(textBoxHomePath.Text))
            ae.OnError("Datenpfad", ErrorType.Fatal, "Es muss ein gültiger Pfad angegeben werden");
        if(!SchutzHandler.IsSerienNumberValid(textBoxSerialnumber.Text))
            ae.OnError("Seriennummer", ErrorType.Fatal, "Es muss eine gültige Seriennummer angegeben werden");

        // Both checks run first, so one report lists every invalid field.
        bool success = ae.IsSuccessful(true);
        AvaError.ShowReportWhenError(Dc, "Programm kann nicht fortfahren!", ae, true);
        return success;
    }

    private void SaveForm()
    {
        _cl.SetHomePath(textBoxHomePath.Text);
        _cl.SetSerialNumber(textBoxSerialnumber.Text);
    }

    private void FormNoRegistry_Load(object sender, EventArgs e)
    {
        SetForm();
    }

    /// <summary>
    /// Saving happens here, not in the OK click. OK must pass validation, or the form stays open.
    /// Any other close (the title bar button leaves DialogResult None under Mono) only asks for
    /// confirmation and never saves.
    /// </summary>
    private void FormNoRegistry_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (DialogResult != DialogResult.OK)
        {
            if (AvaMessageBox.Show(
                string.Format(Properties.Resources.FormInstallRegistry_ConfirmAbortionOfSetup, ProductConfig.Instance.ProgramName), ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                e.Cancel = true;

            return;
        }

        if (ValidateInput())
            SaveForm();
        else
            e.Cancel = true;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // Setting the result closes the modal dialog; a Close() after it would close it a second
        // time under Mono, where a refused close resets the result to None.
        DialogResult = DialogResult.OK;
    }
}
