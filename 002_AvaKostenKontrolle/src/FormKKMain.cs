/*
 * Builds a standalone window around the cost-control control. The constructor wires a file menu
 * whose entries forward list commands to the control, a status strip whose labels and progress bar
 * the control writes to later, and a close guard. On load it makes sure a project exists and
 * passes the status items to the control through a container. Only after that does it issue the
 * Init command, so menu commands always reach an initialised control.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using AVALibrary.Abrechnung;

namespace AVAKostenKontrolle;

/// <summary>
/// The window of the cost-control program: it hosts <see cref="KostenKontrolleControl"/> for the
/// loaded project, with the list commands in its file menu.
/// </summary>
public class FormKKMain : AvaForm
{
    private readonly KostenKontrolleControl _kkControl = new KostenKontrolleControl();
    private readonly AvaStatusLabel _statusLabel = new AvaStatusLabel();
    private readonly AvaStatusLabel _statusLabelSum = new AvaStatusLabel();
    private readonly ToolStripProgressBar _progressBar = new ToolStripProgressBar();

    public FormKKMain(DataControl dc) : base(dc, null, true)
    {
        Text = "Kostenkontrolle";
        Size = new Size(1000, 700);

        var menu = new MenuStrip();
        var datei = new ToolStripMenuItem("&Datei");
        datei.DropDownItems.Add("LV hinzufügen ...", null, (_, _) => _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemAdd));
        datei.DropDownItems.Add("Alle LVs des Projekts hinzufügen", null, (_, _) => _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemAddAll));
        datei.DropDownItems.Add("LV entfernen", null, (_, _) => _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemRemove));
        datei.DropDownItems.Add(new ToolStripSeparator());
        datei.DropDownItems.Add("Beenden", null, (_, _) => Close());
        menu.Items.Add(datei);

        var status = new StatusStrip();
        _statusLabel.Spring = true;
        status.Items.AddRange(new ToolStripItem[] { _statusLabel, _statusLabelSum, _progressBar });

        _kkControl.Dock = DockStyle.Fill;
        // Docked controls are laid out in reverse order of addition, so the fill control added
        // first gets the space left over after the status strip and menu dock to the edges.
        Controls.Add(_kkControl);
        Controls.Add(status);
        Controls.Add(menu);
        MainMenuStrip = menu;

        Load += FormKKMain_Load;
        // Closing is cancelled whenever CommitEdit reports false, so the window stays open while
        // an edit cannot be committed.
        FormClosing += (_, e) => e.Cancel = !_kkControl.CommitEdit();
    }

    private void FormKKMain_Load(object? sender, EventArgs e)
    {
        // Without a loaded project an empty one takes the added LVs.
        if (Dc.Project == null)
        {
            var ae = new AvaError("Kostenkontrolle");
            // The new project is created on Dc before InitControl runs, so the control starts with
            // a project to add LVs to. Errors are collected in ae and shown once as a report.
            FileHandler.NewProject(Dc, ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Anlegen des Projekts");
        }

        _kkControl.InitControl(Dc, new KkControlContainer
        {
            Parent = this,
            StatusLabel = _statusLabel,
            StatusLabelSum = _statusLabelSum,
            ProgressBar = _progressBar
        });
        _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.Init);
    }
}
