/*
 * Opens the editor that fits one measurement-sheet line when the form loads, and writes its result
 * back on OK. OnLoad picks the editor control and the title from the line type. For a position
 * line it also picks the edit mode from the multi-selection and the closed state of the period. It
 * also chooses what the editor works on, the line itself or a copy, and keeps that in _work.
 * ButtonOkOnClick lets the editor save, copies a returned line other than the original into it,
 * marks a correction in validation mode and commits the editor's changes before closing with OK.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.UiControls;
using AVALibrary.MbUi;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.AmBl;

/// <summary>
/// Edits a line of a measurement sheet with the editor of its type, as
/// <see cref="FormNewAmBlLine"/> creates one. A position line is changed by its editor in place
/// (in a closed period or in validation mode as a proposed change; with several lines chosen only
/// their service period and evaluation code). Any other line is edited on a copy that replaces
/// the line on OK.
/// </summary>
public class FormEditAmBlLine : AvaForm
{
    private readonly AbreAmBl _amBl;
    private readonly AmBlParams _params;
    private readonly MbLine _mbLine;
    private readonly List<MbLine> _selectedLines;
    private readonly bool _isMultiselect;
    private readonly AbreProjectData _abreData;
    private readonly Panel _panelControl;
    private readonly CheckBox _checkBoxFormelKatalog;
    /// <summary>
    /// _mblControl and _work are set only in OnLoad, so the OK handler relies on the form having
    /// loaded.
    /// </summary>
    private MbLineControl _mblControl;
    private MbLine _work;

    public FormEditAmBlLine(DataControl dc, AbreAmBl amBl, AmBlParams ip, MbLine mbLine, List<MbLine> selectedLines, bool isMultiselect)
        : base(dc, "WsFormMbLineAbre", "", false)
    {
        _amBl = amBl;
        _params = ip;
        _mbLine = mbLine;
        _selectedLines = selectedLines;
        _isMultiselect = isMultiselect;
        _abreData = dc.AbreData;

        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(640, 420);
        _panelControl = new Panel { Dock = DockStyle.Fill };
        var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
        var buttonOk = new AvaButton { Text = "OK", Size = new Size(75, 25) };
        buttonOk.Click += ButtonOkOnClick;
        _checkBoxFormelKatalog = new CheckBox { Text = "Formelkatalog", AutoSize = true, Visible = false };
        bottom.Controls.AddRange([buttonCancel, buttonOk, _checkBoxFormelKatalog]);
        Controls.Add(_panelControl);
        Controls.Add(bottom);
        CancelButton = buttonCancel;
        Load += OnLoad;
    }

    private void OnLoad(object sender, EventArgs e)
    {
        // The measurement to work with comes from the parameters and falls back to the sheet's
        // AmBr; ButtonOkOnClick resolves it the same way.
        var mb = _params.GetMb() ?? _amBl.AmBr;
        var lineNumber = _mbLine.LineNumber;

        if (_mbLine.LType == MbLineType.Position)
        {
            MblControlAbrePosition.Mode mode;
            // A null selection list compares as false here, so only the flag or a list of two or
            // more lines gives EditMulti; a single line in a closed period gives EditClosed.
            if (_isMultiselect || _selectedLines?.Count > 1)
                mode = MblControlAbrePosition.Mode.EditMulti;
            else if (_amBl.Az.IsClosed)
                mode = MblControlAbrePosition.Mode.EditClosed;
            else
                mode = MblControlAbrePosition.Mode.Edit;
            Text = mode == MblControlAbrePosition.Mode.Edit
                ? "Position bearbeiten"
                : Resources.FormEditAmBlLine_FormTitleLzAkzEditOfClosedPositions;
            // The selected lines are handed over only in the multi and closed modes; plain Edit
            // works on the one line.
            var multi = mode == MblControlAbrePosition.Mode.Edit ? null : _selectedLines;
            _mblControl = new MblControlAbrePosition(mode, _amBl, _abreData, _abreData.LzCol, multi, _params.AmBlMode);
            // The position editor changes the line itself.
            _work = _mbLine;
        }
        else
        {
            // The other editors get a copy, so cancelling leaves the line untouched.
            _work = _mbLine.Copy();
            // MbLineType is a class of named values, so the type is told apart with if/else.
            var type = _mbLine.LType;
            if (type == MbLineType.Kommentar)
            {
                Text = "Kommentar bearbeiten";
                _mblControl = new MblControlAbreKommentar();
            }
            else if (type == MbLineType.Zwischensumme)
            {
                Text = "Zwischensumme bearbeiten";
                _mblControl = new MblControlAbreZwischensumme();
            }
            else if (type == MbLineType.Formel || type == MbLineType.Hilfsberechnung)
            {
                Text = type == MbLineType.Formel ? "Formel bearbeiten" : "Hilfsberechnung bearbeiten";
                _mblControl = new MblControlFormel();
                CurrentHelpComponent = _mblControl;
            }
        }

        // A line type that none of the branches handles leaves no editor, and the dialog closes at
        // once as cancelled.
        if (_mblControl == null)
        {
            DialogResult = DialogResult.Cancel;
            Close();
            return;
        }

        // FormIsLoading stays true through initialisation and SetForm, and is reset only after the
        // editor holds the line's values.
        _mblControl.FormIsLoading = true;
        _mblControl.Dock = DockStyle.Fill;
        if (_mblControl is MblControlFormel formel)
        {
            _checkBoxFormelKatalog.Visible = true;
            // ResolvePositionPreis gets the billing prices, this line number and the configuration
            // flag for showing a price next to the formula editor.
            var prs = mb.ResolvePositionPreis(_abreData.AbrePreise, lineNumber, Dc.ConfigPrg.AmBlShowPriceNextToFormelEdit);
            // The formula editor gets the catalog checkbox made visible above and is told whether
            // the line is an auxiliary calculation.
            formel.InitControl(Dc, _abreData, mb, lineNumber, _checkBoxFormelKatalog,
                _mbLine.LType == MbLineType.Hilfsberechnung, false, null, prs);
        }
        else
        {
            _mblControl.InitControl(Dc, _abreData, mb, lineNumber, false);
        }
        // The editor goes into the panel before SetForm fills it.
        _panelControl.Controls.Add(_mblControl);
        _mblControl.SetForm(_work);
        _mblControl.FormIsLoading = false;
        _mblControl.FocusInput();
    }

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        var ae = new AvaError("Zeile bearbeiten");
        var result = _mblControl.SaveForm(ae);
        // With errors the report is shown and the dialog stays open, so the user can correct the
        // input.
        if (!ae.IsSuccessful(false))
        {
            ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Zeile", false);
            return;
        }

        // A position editor changes the line itself and may return it. Only a different line, such
        // as the saved copy, is copied into the original with Update.
        if (result != null && !ReferenceEquals(result, _mbLine))
        {
            _mbLine.Update(result);
            // A line of a sheet in validation mode keeps the change as a correction.
            if (_amBl.EditMode == AmBlEditMode.Validation)
                _mbLine.SetCorrectionStatus(_params.GetMb() ?? _amBl.AmBr, ae);
        }

        // CommitChanges runs on every successful save, also when no line was copied back.
        _mblControl.CommitChanges();
        DialogResult = DialogResult.OK;
        Close();
    }
}
