using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;

namespace AVAAbrechnung.Print;

/// <summary>
/// Print dialog of billing (invoice, planned-versus-actual comparison): the print options on tabs,
/// "Drucken" stores them and prints; a second click while a report is built is turned away.
/// </summary>
public abstract class FormPrintOptions : AvaForm
{
    private readonly string _busyMessage;
    private readonly string _settingsError;
    private bool _busy;
    protected readonly TabControl Tabs = new() { Dock = DockStyle.Fill };

    protected FormPrintOptions(DataControl dc, string busyMessage, string settingsError) : base(dc, null, false)
    {
        _busyMessage = busyMessage;
        _settingsError = settingsError;
        StartPosition = FormStartPosition.CenterParent;
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
        var buttonOk = new AvaButton { Text = "Drucken", Size = new Size(75, 25) };
        buttonOk.Click += ButtonOkOnClick;
        buttons.Controls.AddRange([buttonCancel, buttonOk]);
        Controls.Add(Tabs);
        Controls.Add(buttons);
        CancelButton = buttonCancel;
    }

    /// <summary>The title of the error report of a printout.</summary>
    protected abstract string PrintTitle { get; }

    /// <summary>Takes the tabs' options into the project settings; false when they hold errors.</summary>
    protected abstract bool StoreChanges(AvaError ae);

    /// <summary>Calculates and prints with the stored options and opens the preview.</summary>
    protected abstract void Print(AvaError ae);

    protected T AddTab<T>(string caption, T control) where T : Control
    {
        var page = new TabPage(caption);
        control.Dock = DockStyle.Fill;
        page.Controls.Add(control);
        Tabs.TabPages.Add(page);
        return control;
    }

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        if (_busy)
        {
            FormUtils.ShowMessageBoxError(_busyMessage);
            return;
        }
        var ae = new AvaError(PrintTitle);
        if (!StoreChanges(ae))
        {
            ae.ShowReportWhenError(Dc, _settingsError, false);
            return;
        }

        _busy = true;
        try
        {
            Print(ae);
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError(ex.Message);
        }
        finally
        {
            _busy = false;
        }
    }
}
