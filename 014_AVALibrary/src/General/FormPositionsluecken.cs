/*
 * Builds a three-part editor (gap selector on top, long text filling the middle, gap control above
 * the button bar) and wires Load and OK; nothing is loaded in the constructor. On Load the gap
 * control and selector are initialised, LogicLuecken.InitLuecken builds the list of gap positions,
 * and the selector jumps to the requested position. Problems found while loading are collected in
 * _ae and reported once afterwards. OK takes the selector's data, groups every position of the LV
 * by its united index, and hands both to the matching LogicLuecken save method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using AVALibrary.RichTextEdit;
using AVALibrary.RichTextEdit.Luecken;
using AVALibrary.Selectors;
using static LanbeVio.Logics.LogicLuecken;

namespace AVALibrary.General;

/// <summary>
/// Fills the gaps (Lücken) of the given positions: the selector steps through positions and gaps,
/// the long text shows the gap in place and the gap control takes its value. Which gaps are open
/// follows the access mode. OK writes the values into the positions, or, with a bidder's gap
/// dictionary, into that bidder's gaps and variables.
/// </summary>
public class FormPositionsluecken : AvaForm
{
    private readonly ILvManagement _lvm;
    private readonly PositionCollection _positions;
    private readonly PositionsLueckenDictionary? _bieterLuecken;
    private readonly BieterClass? _bieter;
    private readonly Positionsluecke.Access _access;
    private readonly Position? _selectedPosition;
    private readonly AvaError _ae = new("Positionslücken");
    /// <summary>
    /// Stays empty until Load has run.
    /// </summary>
    private List<LueckenPosition> _lic = [];

    private readonly LueckenSelector _lueckenSelector = new() { Dock = DockStyle.Top };
    private readonly DevXEditor _langtextView = new() { Dock = DockStyle.Fill };
    private readonly AvaLueckenControl _lueckenControl = new() { Dock = DockStyle.Bottom, Height = 160 };

    public FormPositionsluecken(DataControl dc, ILvManagement lvm, PositionCollection positions, Positionsluecke.Access access)
        : this(dc, lvm, positions, null, null, access, null)
    {
    }

    public FormPositionsluecken(DataControl dc, ILvManagement lvm, PositionCollection positions, PositionsLueckenDictionary? bieterLuecken,
        BieterClass? bieter, Positionsluecke.Access access, Position? selectedPosition) : base(dc, null, false)
    {
        _lvm = lvm;
        _positions = positions;
        _bieterLuecken = bieterLuecken;
        _bieter = bieter;
        _access = access;
        _selectedPosition = selectedPosition;

        Text = bieter == null ? "Positionslücken" : $"Positionslücken - {bieter.Name}";
        ClientSize = new Size(900, 640);
        StartPosition = FormStartPosition.CenterParent;
        var buttonOk = new AvaButton { Text = "OK", Width = 110, Dock = DockStyle.Right };
        var buttonCancel = new AvaButton { Text = "Abbrechen", Width = 110, Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
        // Both buttons dock right, and the control added last docks first, so Abbrechen ends up
        // rightmost with OK to its left.
        bar.Controls.Add(buttonOk);
        bar.Controls.Add(buttonCancel);
        // Docking follows the reverse of the add order: the bar takes the bottom first, then the
        // gap control above it, then the selector at the top, and the long text view, added first,
        // fills what is left.
        Controls.Add(_langtextView);
        Controls.Add(_lueckenSelector);
        Controls.Add(_lueckenControl);
        Controls.Add(bar);
        CancelButton = buttonCancel;
        buttonOk.Click += buttonOk_Click;
        // The controls are initialised only when the form loads, not here.
        Load += FormPositionsluecken_Load;
    }

    private void FormPositionsluecken_Load(object sender, EventArgs e)
    {
        _lueckenControl.InitControl(Dc);
        _lueckenSelector.InitializeControl(Dc, _langtextView, _lueckenControl, _access, _ae);
        _lic = LogicLuecken.InitLuecken(Dc, _lvm, _positions, _bieterLuecken, _bieter, _access, _ae);
        // The long text shows the bidder's values, or else the positions' own ones.
        _lueckenSelector.SetControl(_lic, _bieterLuecken ?? new PositionsLueckenDictionary(_positions, false));
        // With no preselected position, or when the selector does not find its index, the
        // selector's default start is used instead.
        if (_selectedPosition == null || !_lueckenSelector.SetToPosition(_selectedPosition.PosIndex))
            _lueckenSelector.SetPosition();
        // Reports everything collected in _ae during loading, under the window title.
        _ae.ShowReportWhenError(Dc, Text);
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        var data = _lueckenSelector.SaveForm();
        // Positions of united Obergruppen share their gaps, found by their united index.
        var ogUnited = new SortedDictionary<string, PositionCollection>();
        // Walks all positions of the LV, not only the edited ones, so that every position sharing
        // a united index lands in the same collection.
        foreach (Position pos in _lvm.Positions)
        {
            if (!ogUnited.TryGetValue(pos.UnitedPosIndex, out var col))
                ogUnited.Add(pos.UnitedPosIndex, col = []);
            col.Add(pos);
        }

        // Kept in a local because the project save takes the collection by ref.
        var positions = _lvm.Positions;
        if (_bieterLuecken != null)
            LogicLuecken.SaveLueckenToBieterDictionaries(data, positions, _bieterLuecken, (_bieter as BieterSpiegel)?.Variables ?? new VariableCollection(), ogUnited);
        else
            LogicLuecken.SaveLueckenToProjectPositions(data, ref positions, ogUnited);

        DialogResult = DialogResult.OK;
        Close();
    }
}
