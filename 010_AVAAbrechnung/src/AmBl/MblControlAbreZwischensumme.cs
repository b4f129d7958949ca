/*
 * Edits one subtotal line of a quantity calculation. SetForm loads an MblZwischensumme into the
 * title, variable and result boxes. SetAssignedLines hands the line its assigned lines and shows
 * the recomputed result. SaveForm builds a new MblAbreZwischensumme from the inputs, and
 * ValidateContent runs SaveForm and warns when the line is empty. Variable names are checked as
 * they are typed against the variables known at this line.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics.Validator;
using AVALibrary.MbUi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AVAAbrechnung.AmBl;

public partial class MblControlAbreZwischensumme : MbLineControl
{
    /// <summary>
    /// Set by SetForm only when it receives an MblZwischensumme; while null, SetAssignedLines does
    /// nothing.
    /// </summary>
    private MblZwischensumme? _mblZs;
    private int _lineNumber;

    /// <summary>
    /// Variable indices known at this line, used as existing names by the live name check; empty
    /// until SetAssignedLines runs.
    /// </summary>
    private string[] _currentVariables = [];

    public MblControlAbreZwischensumme()
    {
        InitializeComponent();
    }

    public void SetAssignedLines(List<MbLine> assignedLines, Mengenberechnung mb, AvaError ae)
    {
        if (_mblZs == null) return;

        _currentVariables = mb.GetCurrentVariables(_lineNumber).Select(x => x.Index).ToArray();

        _mblZs.SetAssignedLines(null);

        foreach (MbLine mbLine in assignedLines)
        {
            _mblZs.SetAssignedLines(mbLine);
        }

        // The result is recomputed only after all lines are passed in, then shown via
        // GetResult(false).
        _mblZs.UpdateResult(mb, mb.IgnoreUpdatedValues, ae);
        textBoxFormulaResult.DecimalValue = _mblZs.GetResult(false);
    }

    public override void SetForm(MbLine? mbl)
    {
        _mblZs = mbl as MblZwischensumme;
        if (_mblZs == null) return;

        _lineNumber = _mblZs.LineNumber;

        textBoxTitle.Text = _mblZs.Title;

        textBoxVariable.Text = _mblZs.GetVar(true);
        // The check box follows the stored variable: ticked only when its text is non-empty.
        checkBoxVariable.Checked = !string.IsNullOrEmpty(textBoxVariable.Text);

        textBoxFormulaResult.DecimalValue = _mblZs.GetResult(false);

        // ReadOnly comes from the base control and locks all three inputs.
        textBoxTitle.ReadOnly = ReadOnly;
        checkBoxVariable.Enabled = !ReadOnly;
        textBoxVariable.ReadOnly = ReadOnly;
    }

    public override bool ValidateContent(bool silent)
    {
        var ae = new AvaError("Zwischensumme überprüfen");

        MbLine mbl = SaveForm(ae);
        if (mbl.IsEmpty())
        {
            ae.OnError(mbl.GetLineNumberOutput(MbType.Abrechnung), ErrorType.Warning, "Zwischensumme ist leer!");
        }

        // With silent set, only the success flag is returned and no report is shown.
        return silent ? ae.IsSuccessful(false) : ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
    }

    /// <summary>
    /// Aus dem Form-Objekt extrahiert, das vom Dialog verwendet wurde, eine neue Instanz von MblAbreZwischensumme und gibt das zurück
    /// </summary>
    /// <returns>MblAbreZwischensumme</returns>
    public override MbLine SaveForm(AvaError ae)
    {
        // An unticked box disables the text box, so the variable is saved as empty; a name error
        // goes into ae, but the object is still returned.
        string varText = textBoxVariable.Enabled ? textBoxVariable.Text : "";
        if (varText != "")
        {
            Check_VarName(varText, ae);
        }

        // Only line number, title and variable are carried over; the result is not copied.
        var mblZs = new MblAbreZwischensumme()
        {
            LineNumber = _lineNumber,
            Title = textBoxTitle.Text
        };
        mblZs.SetVar(varText);
        return mblZs;
    }

    #region RaiseEvents

    private void checkBoxVariable_CheckedChanged(object sender, EventArgs e)
    {
        textBoxVariable.Enabled = checkBoxVariable.Checked;
    }

    private void textBoxVariable_UserInputChanged(object sender, EventArgs e)
    {
        avaErrorProvider.ClearError();
        var err = Validator.CheckVariableName(textBoxVariable.Text, "Variablenbezeichnung", _currentVariables);
        avaErrorProvider.SetError(textBoxVariable, err);
    }
    #endregion
}
