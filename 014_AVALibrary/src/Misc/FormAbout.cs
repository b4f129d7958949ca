/*
 * Builds the info dialog in code: a label with program name, assembly version, customer number and
 * licence kind, above a bar with two buttons. The licence button opens the licence dialog modally
 * and re-raises its leave-application and module-switch events as this form's own, so the caller
 * only subscribes here. In main-program mode the info dialog closes itself once the licence dialog
 * returns; in single-program mode it stays open.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;

namespace AVALibrary.Misc;

/// <summary>
/// The info dialog of the help menu: program name, version, customer number and licence kind. Its
/// licence button shows the licence dialog for information: the seat this client holds stays
/// and closing it returns to the program.
/// </summary>
public class FormAbout : AvaForm
{
    /// <summary>
    /// Decides only whether the info dialog closes after the licence dialog has been shown.
    /// </summary>
    public enum FormMode
    {
        Hauptprogramm,
        Einzelprogramm
    }

    private readonly FormMode _mode;

    public event EventHandler<LeaveApplicationEventArgs> LeaveApplication;

    public event EventHandler<EventArgsTypedUpdate<ProgramModule>> ModuleSwitch;

    public FormAbout(DataControl dc, FormMode mode = FormMode.Hauptprogramm) : base(dc, null, false)
    {
        _mode = mode;
        Text = "Info";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(460, 230);

        // GetEntryAssembly can return null when there is no managed entry point, and then this
        // library's own version is shown.
        var version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
        // If the access control is null, the customer number and licence kind lines show no value
        // instead of failing.
        var info = new Label
        {
            Dock = DockStyle.Fill,
            Padding = new Padding(12),
            Font = new Font(Font.FontFamily, 10f),
            Text = $"{ProductConfig.Instance.ProgramName}{Environment.NewLine}{Environment.NewLine}" +
                   $"Version: {version}{Environment.NewLine}" +
                   $"Kundennummer: {dc.AccessControl?.GetKundenNummer()}{Environment.NewLine}" +
                   $"Lizenzart: {dc.AccessControl?.ProgramMode}"
        };
        var buttonLicence = new AvaButton { Text = "Lizenzen...", Width = 120, Dock = DockStyle.Right };
        var buttonClose = new AvaButton { Text = "Schließen", Width = 120, Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(6) };
        bar.Controls.Add(buttonLicence);
        bar.Controls.Add(buttonClose);
        Controls.Add(info);
        Controls.Add(bar);
        CancelButton = buttonClose;
        buttonLicence.Click += buttonLicence_Click;
    }

    private void buttonLicence_Click(object sender, EventArgs e)
    {
        using var form = new FormLicense(Dc, Dc.CurrentModule, true);
        // Both events are re-raised with this form as the sender.
        form.LeaveApplication += (s, args) => LeaveApplication?.Invoke(this, args);
        form.ModuleSwitch += (s, args) => ModuleSwitch?.Invoke(this, args);
        form.ShowDialog(this);
        if (_mode == FormMode.Hauptprogramm)
            Close();
    }
}
