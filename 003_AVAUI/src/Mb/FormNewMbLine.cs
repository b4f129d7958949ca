/*
 * Shows a dialog that builds one new Mb line of the type given in the passed InsertParams and lets
 * the user place it before or after the current line. On Load, SetForm creates a type-specific
 * line control inside panelMblControl, sets the insert-place radio buttons and, for formulas, the
 * window title. On every close, FormClosing runs SaveForm to write NewItem, NewPositions and
 * InsertBefore back into that same InsertParams object. Confirmation prompts can then discard
 * NewItem or keep the dialog open, and the caller's object holds whatever result remains.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using static LanbeVio.DataTypes.Mb.Mengenberechnung;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.UiControls;
using AVALibrary.MbUi;
using AVAAbrechnung.AmBl;
using AVAUI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AVAUI.Mb;

public partial class FormNewMbLine : AvaForm
{
    #region FIELDs

    /// <summary>
    /// Acts as both input (line type, Mb, current line number, allowed insert places) and output
    /// (NewItem, NewPositions, InsertBefore).
    /// </summary>
    private readonly InsertParams _insertParams;
    private readonly IMbPosManagement _mpm;

    /// <summary>
    /// Optional; it is only handed to the position control.
    /// </summary>
    private readonly AuswertungsKennZeichenCollection? _akzCol;

    /// <summary>
    /// Stays null until Load, and stays null if LineType matches none of the five handled types.
    /// </summary>
    private MbLineControl? _mblControl;
    #endregion


    #region initialization

    /// <summary>
    /// Only stores its arguments and builds the controls; the type-specific content waits for the
    /// Load event.
    /// </summary>
    public FormNewMbLine(DataControl dc, InsertParams insertParams, AuswertungsKennZeichenCollection? akzCol = null)
        : base(dc, "WsFormMbLine", "", false)
    {
        _insertParams = insertParams;
        _akzCol = akzCol;
        _mpm = dc.Project;

        InitializeComponent();
    }

    /// <summary>
    /// The order matters: the control must exist before the radio buttons are set, and the formula
    /// title depends on the radio state. FormIsLoading is set to true in InitTypeSpecificContent
    /// and cleared here once everything is initialised.
    /// </summary>
    private void SetForm(AvaError ae)
    {
        InitTypeSpecificContent(ae);

        SetInsertPlaceControls();

        UpdateFormulaTitle();

        if (_mblControl != null)
        {
            _mblControl.FormIsLoading = false;
            _mblControl.FocusInput();
        }

        if (_mblControl is MblControlPosition pos)
            pos.RedrawGrid();
    }

    /// <summary>
    /// Runs on every close, including Cancel, so the closing handler can decide what to keep. The
    /// position control also returns a list of every selected grid row as MblPosition objects
    /// tagged with its current AKZ.
    /// </summary>
    private bool SaveForm(AvaError ae)
    {
        //Positionsmb
        if (_mblControl is MblControlPosition mbc)
        {
            _insertParams.NewPositions = new List<object>();
            foreach (DataGridViewRow dgvr in mbc.SelectedRows)
            {
                if (dgvr.Index != -1)
                {
                    string posIndex = (string)dgvr.Cells["PosIndex"].Value;
                    var pos = Dc.Project.Positions[posIndex];
                    var blpos = new MblPosition(pos, mbc.CurrentAkz);

                    _insertParams.NewPositions.Add(blpos);
                    // Gets the same value on each pass; it also has to be set here because
                    // NewPositions are inserted at the chosen place.
                    _insertParams.InsertBefore = radioButtonInsertBefore.Checked;
                }
            }
        }

        _insertParams.NewItem = _mblControl!.SaveForm(ae);
        if (_insertParams.NewItem != null)
        {
            _insertParams.NewItem.LineNumber = _insertParams.CurrentLineNumber;
            _insertParams.InsertBefore = radioButtonInsertBefore.Checked;
        }

        // A free formula inserted before the current line cannot reference the position on that
        // line, so NewItem is cleared and an error is recorded.
        if (_insertParams.NewItem is MblFormel { IsFreieFormel: true } mblF &&
            mblF.GetReferencedLines().ContainsValue(_insertParams.Mb.GetPositionOfLine(_insertParams.CurrentLineNumber)) && _insertParams.InsertBefore)
        {
            _insertParams.NewItem = null;
            ae.OnError("Freie Formel", ErrorType.Error, string.Format(Resources.FormNewMbLine_InvalidRowReference, _insertParams.CurrentLineNumber));
        }

        return ae.IsSuccessful(false);
    }

    #endregion

    private void FormNewMbLine_Load(object sender, EventArgs e)
    {
        // Errors from initialisation are collected and shown together in one report after SetForm.
        var ae = new AvaError(Resources.FormNewMbLine_NewRow);
        SetForm(ae);
        ae.ShowReportWhenError(Dc, Resources.FormNewMbLine_ErrorLoadingDialog);
    }

    /// <summary>
    /// Each line type picks the window title, the editor control and an empty template line that is
    /// loaded into that control. Only the formula control becomes the help component.
    /// </summary>
    private void InitTypeSpecificContent(AvaError ae)
    {
        MbLine? m = null;
        if (_insertParams.LineType == MbLineType.Position)
        {
            Text = Resources.FormNewMbline_FormTitlePosition;
            // This control's DoubleClick event on a grid cell can confirm the dialog directly.
            _mblControl = new MblControlPosition(MblControlPosition.Mode.SingleLineEdit, _insertParams.Mb, null!, _mpm, _akzCol);
            ((MblControlPosition)_mblControl).CellDoubleClick += FormNewMblinePosition_CellDoubleClick;

            m = new MblPosition();
        }
        else if (_insertParams.LineType == MbLineType.Titel)
        {
            Text = Resources.FormNewMbline_FormTitleTitle;
            _mblControl = new MblControlTitelsatz();

            m = new MblTitel();
        }
        else if (_insertParams.LineType == MbLineType.Kommentar)
        {
            Text = Resources.FormNewMbline_FormTitleComment;
            _mblControl = new MblControlKommentar();

            m = new MblKommentar();
        }
        else if (_insertParams.LineType == MbLineType.Formel)
        {
            Text = Resources.FormNewMbline_FormTitleFormula;
            _mblControl = new MblControlFormel();
            CurrentHelpComponent = _mblControl;

            m = new MblFormel(true);
        }
        else if (_insertParams.LineType == MbLineType.Zwischensumme)
        {
            Text = Resources.FormNewMbline_FormTitlePartResult;
            _mblControl = new MblControlAbreZwischensumme();

            m = new MblZwischensumme();
        }

        if (_mblControl != null)
        {
            _mblControl.FormIsLoading = true;
            _mblControl.Dock = DockStyle.Fill;
            if (_insertParams.LineType == MbLineType.Formel)
            {
                ((MblControlFormel)_mblControl).InitControl(Dc, Dc.Project, _insertParams.Mb, _insertParams.CurrentLineNumber, checkBoxFormelKatalog, false);
                ((MblControlFormel)_mblControl).UpdateControl(true); //initial sorgt dafür dass es beim ersten Aufruf korrekt gesetzt ist
            }
            else
            {
                _mblControl.InitControl(Dc, Dc.Project, _insertParams.Mb, _insertParams.CurrentLineNumber);
                // Only the formula control uses the Formelkatalog toggle, so for all other types
                // it is removed from the layout.
                tableLayoutPanel.Controls.Remove(checkBoxFormelKatalog);
            }

            panelMblControl.Controls.Add(_mblControl);
            // m is set in the same branches that create the control, so it is not null here.
            _mblControl.SetForm(m!);
            _mblControl.FocusInput();

            SetZwischenergebnisLines(ae);
        }
    }

    /// <summary>
    /// If only one place is allowed, the other radio button is disabled. If both or neither are
    /// allowed, "after" is checked. Setting Checked raises radioButtonInsert_CheckedChanged, which
    /// recomputes the formula context and the intermediate-result lines.
    /// </summary>
    private void SetInsertPlaceControls()
    {
        if (_insertParams.CanInsertAfterCurrentLine && !_insertParams.CanInsertBeforeCurrentLine)
        {
            radioButtonInsertBefore.Enabled = false;
            radioButtonInsertAfter.Checked = true;
            return;
        }
        if (!_insertParams.CanInsertAfterCurrentLine && _insertParams.CanInsertBeforeCurrentLine)
        {
            radioButtonInsertAfter.Enabled = false;
            radioButtonInsertBefore.Checked = true;
            return;
        }

        radioButtonInsertAfter.Checked = true;
    }

    /// <summary>
    /// Nothing is saved here; closing goes through FormNewMbLine_FormClosing, which may still
    /// cancel the close.
    /// </summary>
    private void buttonOkay_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// A close that is not OK (Cancel, Escape, window close) asks about valid, non-empty input.
    /// Cancel keeps the dialog open, No discards the item, and Yes upgrades the close to OK.
    /// </summary>
    private void FormNewMbLine_FormClosing(object sender, FormClosingEventArgs e)
    {
        var ae = new AvaError(Resources.FormNewMbLine_NewRow);
        var success = SaveForm(ae);


        if (DialogResult != DialogResult.OK)
        {
            if (success && _insertParams.NewItem != null && !_insertParams.NewItem.IsEmpty())
            {
                var result = AvaMessageBox.Show(Resources.FormNewMbline_QInsertNewLine, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel)
                    e.Cancel = true;
                else if (result == DialogResult.No)
                    _insertParams.NewItem = null;
                else
                    DialogResult = DialogResult.OK; //eigentlich no action als diese zu schließen
            }
        }
        else
        {
            // On OK, any error keeps the dialog open after the report is shown.
            if (!ae.IsSuccessful(false))
            {
                ae.ShowReportWhenError(Dc, Resources.FormNewMbLine_ErrorCapturingInput, false);
                e.Cancel = true;
                return;
            }

            var result = DialogResult.OK;

            //Warnungen bei Formelzeilen, da sonst falsche Berechnung sehr wahrscheinlich
            if (_insertParams.NewItem is MblFormel mblF && !mblF.Formula.Validate().IsEmpty())
                result = AvaMessageBox.Show(Resources.FormNewMbline_QInsertNewLineDespiteErrors, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            // If a formula both fails validation and is empty, this second question replaces the
            // answer to the first.
            if (_insertParams.NewItem != null && _insertParams.NewItem.IsEmpty())
                result = AvaMessageBox.Show(Resources.FormNewMbline_QInserNewLineDespiteEmpty, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

            if (result == DialogResult.Cancel)
                e.Cancel = true;
            else if (result == DialogResult.No)
                _insertParams.NewItem = null;
        }

    }

    /// <summary>
    /// Both radio buttons share this handler, and it acts only for the button that became checked,
    /// so one toggle runs the update once.
    /// </summary>
    private void radioButtonInsert_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is not RadioButton rb || !rb.Checked)
            return;

        var ae = new AvaError(Resources.FormNewMbLine_NewIntermediateResult);
        //fkt im aktuellen Kontext updaten zB wenn davor gelöscht wurde und man sich im neuen Kontext befindet
        if (_mblControl is MblControlFormel mblControl)
        {
            mblControl.UpdateControl(radioButtonInsertAfter.Checked);
            UpdateFormulaTitle();
        }

        SetZwischenergebnisLines(ae);
        ae.ShowReportWhenError(Dc, Resources.FormNewMbLine_ErrorIntermediateResult);
    }

    private void UpdateFormulaTitle()
    {
        if (_mblControl is not MblControlFormel)
            return;

        //wenn in der selben Zeile alter und neuer Inhalt falsch sind im Titel wird die neue Formel is Eingabefeld ausgegeben deshalb shiften um Eindruck zu erhalten, dass eine neue Zeile geschaffen wird
        var line = _insertParams.CurrentLineNumber - (radioButtonInsertBefore.Checked ? 1 : 0);
        if (_insertParams.Mb.GetPositionOfLine(line) == null)
            Text = new ComponentResourceManager(typeof(FormNewMbLine)).GetString("HilfsberechnungTitle");
        else
            Text = Resources.FormNewMbline_FormTitleFormula;
    }

    private void SetZwischenergebnisLines(AvaError ae)
    {
        if (_insertParams.LineType == MbLineType.Zwischensumme)
        {
            ((MblControlAbreZwischensumme)_mblControl!).SetAssignedLines(_insertParams.Mb.GetLinesForZwischenergebnis(_insertParams.CurrentLineNumber - (radioButtonInsertBefore.Checked ? 1 : 0)), _insertParams.Mb, ae);
        }
    }

    /// <summary>
    /// Confirms the dialog only when at least one position row is selected.
    /// </summary>
    private void FormNewMblinePosition_CellDoubleClick(object? sender, EventArgs e)
    {
        if (((MblControlPosition)_mblControl!).SelectedRows.Count > 0)
            buttonOkay.PerformClick();
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so either Alt+O or Ctrl+Enter clicks Okay.
    /// </summary>
    private void FormNewMbline_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Alt && e.KeyCode == Keys.O || e.Control && e.KeyCode == Keys.Enter)
            buttonOkay.PerformClick();
    }

    /// <summary>
    /// CurrentHelpComponent is set only for formulas, so the formula help context and ID apply only
    /// then. Otherwise the method falls through to the main context and returns an empty string.
    /// </summary>
    public override string GetHelpIndexFromControl()
    {
        if (CurrentHelpComponent == _mblControl)
        {
            HelpContext = HelpContext.Formel;
            SetHelpIndex("1");

            if (_mblControl is MblControlFormel formel)
                return formel.GetFormelHelpId;
        }

        HelpContext = HelpContext.Main;
        SetHelpIndex("1");
        return "";
    }
}
