using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.UiControls;

namespace AVAUI.Elemente;

/// <summary>
/// The elements window of the main window (button "Elemente"): the global element library, the
/// project's elements and the 3D quantity calculation from IFC files, one tab each. It hands the
/// changes of positions, groups and text book on to the main window, and the main window's group
/// changes on to the project element list.
/// </summary>
public class FormElemente : AvaForm
{
    private readonly GlobalElementLibControl _globalElementLibControl = new() { Dock = DockStyle.Fill };
    private readonly ProjectElementListControl _projectElementListControl = new() { Dock = DockStyle.Fill };
    private readonly MassenberechnungsControl _massenberechnungsControl = new() { Dock = DockStyle.Fill };
    private readonly AvaStatusLabel _statusLabel = new() { Spring = true, TextAlign = ContentAlignment.MiddleLeft };

    public event EventHandler ProjectPositionsUpdated;
    public event EventHandler LbUpdated;
    public event EventHandler<EventArgsTyped<Obergruppe>> OgUpdated;
    public event EventHandler<EventArgsTyped<Hauptgruppe>> HgUpdated;

    public FormElemente(DataControl dc) : base(dc, null, false)
    {
        Text = "Elemente";
        ClientSize = new Size(1100, 720);
        StartPosition = FormStartPosition.CenterParent;

        var tabControl = new TabControl { Dock = DockStyle.Fill };
        AddPage(tabControl, "Projektelemente", _projectElementListControl);
        AddPage(tabControl, "Elementbibliothek", _globalElementLibControl);
        AddPage(tabControl, "3D-Massenberechnung", _massenberechnungsControl);
        var statusStrip = new StatusStrip();
        statusStrip.Items.Add(_statusLabel);
        Controls.Add(tabControl);
        Controls.Add(statusStrip);

        Load += FormElemente_Load;
        FormClosing += FormElemente_FormClosing;
    }

    private static void AddPage(TabControl tabControl, string text, Control content)
    {
        var page = new TabPage(text);
        page.Controls.Add(content);
        tabControl.TabPages.Add(page);
    }

    private void FormElemente_Load(object sender, EventArgs e)
    {
        _projectElementListControl.InitControl(Dc);
        _globalElementLibControl.InitControl(Dc, Dc.Project.SelectedLb);
        _massenberechnungsControl.InitControl(Dc, _statusLabel);
        _massenberechnungsControl.SetControl();

        // An element changed in the library or created from the quantity calculation is shown in
        // the project list; a newly loaded IFC file becomes known to the quantity calculation.
        _globalElementLibControl.ElementChanged += _projectElementListControl.ElementUpdated;
        _massenberechnungsControl.ElementUpdated += _projectElementListControl.ElementUpdated;
        _globalElementLibControl.NewFileLoaded += (_, _) => _massenberechnungsControl.UpdateKnownFiles();
        _projectElementListControl.NewFileLoaded += (_, _) => _massenberechnungsControl.UpdateKnownFiles();

        // The senders stay the text-book selectors, which the main window reads the choice from.
        _globalElementLibControl.LbUpdated += (s, args) => LbUpdated?.Invoke(s, args);
        _massenberechnungsControl.LbUpdated += (s, args) => LbUpdated?.Invoke(s, args);
        _projectElementListControl.ProjectPositionsUpdated += (s, args) => ProjectPositionsUpdated?.Invoke(s, args);
        _projectElementListControl.OgUpdated += (s, args) => OgUpdated?.Invoke(s, args);
        _projectElementListControl.HgUpdated += (s, args) => HgUpdated?.Invoke(s, args);
    }

    private void FormElemente_FormClosing(object sender, FormClosingEventArgs e)
    {
        _massenberechnungsControl.SaveControl();
        _globalElementLibControl.CloseControl();
    }

    public void UpdateHg(object sender, EventArgsTyped<Hauptgruppe> e) => _projectElementListControl.UpdateHg(sender, e);

    public void UpdateOg(object sender, EventArgsTyped<Obergruppe> e) => _projectElementListControl.UpdateOg(sender, e);
}
