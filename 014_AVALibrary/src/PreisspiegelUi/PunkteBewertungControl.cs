/*
 * Edits one bidder's points score for a single award criterion: InitControl defines the value
 * grid's columns, SetControl loads the criterion and the current score into the fields, and edits
 * in the value, points or comment boxes are written back to the score object through SaveControl.
 * For manual scoring with a value-to-points map, the grid lists that map and picking a row copies
 * its value and points into the boxes. The _formIsLoading flag keeps ValueChanged and
 * KommentarChanged from firing and stops grid selection handling while SetControl fills the
 * fields. SetControl fills the grid's data table using the "Wert" and "Punkte" columns that
 * InitControl sets up, so InitControl is called first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.Properties;
using AVALibrary.RichTextEdit;

namespace AVALibrary.PreisspiegelUi;

public partial class PunkteBewertungControl : AvaUserControl
{
    /// <summary>
    /// True only while SetControl writes into the controls; SetControl clears it briefly when it
    /// has to save a corrected score.
    /// </summary>
    private bool _formIsLoading;
    private DataControl _dc = null!;
    private CalculatedSpiegel _cs = null!;
    /// <summary>
    /// Both stay null until SetControl binds a criterion; until then the input handlers do nothing
    /// and SaveControl returns true.
    /// </summary>
    private KriteriumPunkteZuschlag? _kpz;
    private ZuschlagsKriterium? _zk;

    public event EventHandler? ValueChanged;
    public event EventHandler? KommentarChanged;

    public PunkteBewertungControl()
    {
        InitializeComponent();

        textBoxKommentar.UserInputChanged += TextBoxKommentarOnUserInputChanged;
        textBoxPoints.UserInputChanged += TextBoxPointsValueOnUserInputChanged;
        textBoxValue.UserInputChanged += TextBoxPointsValueOnUserInputChanged;
    }

    /// <summary>
    /// Shared by the value and points boxes, and also called directly by SetControl and by the grid
    /// selection handler with their own sender; in every case it ends by saving and, unless
    /// loading, raising ValueChanged.
    /// </summary>
    private void TextBoxPointsValueOnUserInputChanged(object? sender, EventArgs e)
    {
        if (_zk is null || _kpz is null)
            return;
        if (sender == textBoxValue)
        {
            avaErrorProvider.SetError(textBoxPoints, Validator.CheckPunktebewertungValue(textBoxValue.Text, _zk));
            // In manual mode a typed value that is a map key pulls its points from the map, e.g.
            // map {"A": 10} and typing "A" selects row "A" and sets points to 10.
            if (_zk.ScoreCalc == PunkteBerechnung.Manuell && _zk.ValuePointMap.TryGetValue(textBoxValue.Text, out var value))
            {
                dataGridViewValueTable.SelectedIndex = textBoxValue.Text;
                textBoxPoints.DecimalValue = value;
            }
        }

        if (sender == textBoxPoints)
            avaErrorProvider.SetError(textBoxPoints, Validator.CheckPunktebewertungScore(textBoxPoints.Text, textBoxValue.Text, _zk, Globals.NfpMengen));
        // Runs even after a failed check above; SaveControl validates again and then leaves _kpz
        // unchanged.
        SaveControl();
        if (ValueChanged != null && !_formIsLoading)
            ValueChanged(this, e);
    }

    private void TextBoxKommentarOnUserInputChanged(object? sender, EventArgs e)
    {
        SaveControl();
        if (KommentarChanged != null && !_formIsLoading)
            KommentarChanged(this, e);
    }

    /// <summary>
    /// The grid is single-select keyed on "Wert", so its SelectedIndex holds a value string that
    /// can be compared with textBoxValue.Text.
    /// </summary>
    public void InitControl(DataControl dc)
    {
        _dc = dc;
        dataGridViewValueTable.InitDataTable(_dc.ConfigPrg.UiP);
        dataGridViewValueTable.InitDataColumns(new object[] { "Wert", "Punkte".AsDecimal() });
        dataGridViewValueTable.SetColumn("Wert", Resources.PunkteBewertungControl_ColWert, AvaDataType.String, 20, true);
        dataGridViewValueTable.SetColumn("Punkte", Resources.PunkteBewertungControl_ColPunkte, AvaDataType.Decimal, 20, true);
        dataGridViewValueTable.SetSingleSelect("Wert");
    }

    /// <summary>
    /// If the score has no ZuschlagsKriterium, _zk becomes null and the controls keep their
    /// previous contents.
    /// </summary>
    public void SetControl(CalculatedSpiegel cs, KriteriumPunkteZuschlag kpz, BieterSpiegel bs, Variantengruppe vg)
    {
        _cs = cs;
        _kpz = kpz;
        if (_kpz is null)
            return;
        _zk = _kpz.Kriterium as ZuschlagsKriterium;
        if (_zk is null)
            return;
        _formIsLoading = true;
        SetLayout();

        var nfpMengen = Globals.NfpMengen;
        textBoxNummer.Text = _zk.Nummer;
        textBoxName.Text = _zk.Bezeichnung;
        textBoxWeight.DecimalValue = _zk.Weighting;
        textBoxBerechnungsmodell.Text = _zk.ToString(nfpMengen);
        textBoxValueName.Text = _zk.GetValueName();
        textBoxValue.Text = _kpz.GetValue(_cs, bs, vg);
        // The value can be typed only when the point source is Custom.
        textBoxValue.ReadOnly = _zk.PointSource.Type != PunkteSource.PunkteSourceType.Custom;
        textBoxPoints.DecimalValue = _kpz.GetPoints(_cs, bs, vg, nfpMengen);
        // The value fields are hidden only in manual mode with an empty map; the value box stays
        // visible when a custom value name is set.
        textBoxValueName.Visible = _zk.ScoreCalc != PunkteBerechnung.Manuell || _zk.ValuePointMap.Count > 0;
        textBoxValue.Visible = _zk.ScoreCalc != PunkteBerechnung.Manuell || _zk.ValuePointMap.Count > 0 || !string.IsNullOrEmpty(_zk.PointSource.CustomValueName);

        // In manual mode the stored ScoreValue replaces the computed points, and only then can the
        // points be edited.
        if (_zk.ScoreCalc == PunkteBerechnung.Manuell)
            textBoxPoints.DecimalValue = _kpz.ScoreValue;
        textBoxPoints.ReadOnly = _zk.ScoreCalc != PunkteBerechnung.Manuell;
        textBoxKommentar.Text = _kpz.Kommentar;
        labelPoints.Text = $"({_zk.MinPoints.DecimalToString(nfpMengen, 0)}-{_zk.MaxPoints.DecimalToString(nfpMengen, 0)})";
        if (_zk.ValuePointMap != null)
        {
            dataGridViewValueTable.DataTable.Clear();
            dataGridViewValueTable.DataTable.BeginLoadData();
            foreach (var keyValuePair in _zk.ValuePointMap)
            {
                var row = dataGridViewValueTable.DataTable.NewRow();
                row["Wert"] = keyValuePair.Key;
                row["Punkte"] = keyValuePair.Value;
                dataGridViewValueTable.DataTable.Rows.Add(row);
            }
            dataGridViewValueTable.DataTable.EndLoadData();
            // Selects the row matching the current value, otherwise the first row; if that row's
            // points differ from the shown points, the row is copied in with loading switched off
            // so the score is saved and ValueChanged fires.
            if (dataGridViewValueTable.RowCount > 0)
            {
                dataGridViewValueTable.SelectedIndex = textBoxValue.Text;
                if (string.IsNullOrEmpty(dataGridViewValueTable.SelectedIndex))
                    dataGridViewValueTable.SelectFirstRow();
                var punkte = dataGridViewValueTable.Rows[dataGridViewValueTable.SelectedRowIndex].Cells["Punkte"].Value.ToString();
                if (punkte != textBoxPoints.Text)
                {
                    _formIsLoading = false;
                    textBoxValue.Text = dataGridViewValueTable.SelectedIndex;
                    textBoxPoints.Text = punkte;
                    TextBoxPointsValueOnUserInputChanged(textBoxPoints, new EventArgsTyped<string>(""));
                    _formIsLoading = true;
                }
                // With a filled map, value and points come only from the grid.
                textBoxValue.ReadOnly = true;
                textBoxPoints.ReadOnly = true;
            }
        }

        var avaError = new AvaError("Langtext Punktebewertung");
        avaTextControl.SetText(_dc, _zk.Langtext, _dc.ConfigPrg.UiP.FLangtext, false, avaError, new IRefItem(_zk.Bezeichnung));
        avaError.ShowReportWhenError(_dc, "Fehler beim Laden des Kriterium-Textes", false);

        _formIsLoading = false;
    }

    /// <summary>
    /// Grid row 5 is collapsed to height 0 and the grid removed unless scoring is manual with a
    /// non-empty map; otherwise the grid is added back with a DPI-scaled height of 100.
    /// </summary>
    private void SetLayout()
    {
        if (_zk!.ScoreCalc != PunkteBerechnung.Manuell || _zk.ValuePointMap.Count == 0)
        {
            tableLayoutPanel.Controls.Remove(dataGridViewValueTable);
            tableLayoutPanel.RowStyles[5].Height = 0;
        }
        else
        {
            tableLayoutPanel.Controls.Add(dataGridViewValueTable);
            tableLayoutPanel.RowStyles[5].Height = DpiLayout.ScaleHeight(100);
        }
    }

    /// <summary>
    /// Returns false without touching _kpz when either check leaves an error on the provider; an
    /// unbound control counts as saved.
    /// </summary>
    public bool SaveControl()
    {
        if (_kpz is null || _zk is null)
            return true;
        avaErrorProvider.SetError(textBoxValue, Validator.CheckPunktebewertungValue(textBoxValue.Text, _zk!));
        avaErrorProvider.SetError(textBoxPoints, Validator.CheckPunktebewertungScore(textBoxPoints.Text, textBoxValue.Text, _zk, Globals.NfpMengen));

        if (avaErrorProvider.Count > 0)
            return false;
        _kpz.ScoreValue = textBoxPoints.DecimalValue;
        _kpz.CategoryValue = textBoxValue.Text;
        _kpz.Kommentar = textBoxKommentar.Text;
        return true;
    }

    /// <summary>
    /// Ignored during loading; passes the grid as sender, so neither input check in the handler
    /// runs and only SaveControl validates.
    /// </summary>
    private void dataGridViewValueTable_SelectionChanged(object? sender, EventArgs e)
    {
        if (dataGridViewValueTable.SelectedRowsMulti.Count == 0 || _formIsLoading)
            return;
        var dataGridViewRow = dataGridViewValueTable.SelectedRowsMulti[0];
        textBoxValue.Text = dataGridViewRow.Cells["Wert"].Value.ToString();
        textBoxPoints.Text = dataGridViewRow.Cells["Punkte"].Value.ToString();
        TextBoxPointsValueOnUserInputChanged(sender, new EventArgsTyped<string>(""));
    }
}
