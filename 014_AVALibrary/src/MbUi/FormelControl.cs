/*
 * Lets the user edit one measurement formula in a Windows Forms control. SetForm takes a working
 * copy of the formula and renders it through SetFormInterface, either into a six-column grid or,
 * for Formel120 and Formel172, into a coordinate input control. Each finished grid edit is
 * checked, written back into the copy through SaveFormInterface, and then the grid is rendered
 * again. The result box shows Calculate() times the multiplier, and when a PositionPreis is set,
 * the unit price and position price are derived from that result. Call InitControl first, because
 * it creates _setFi, _saveFi and the coordinate control; then call SetForm, and call SaveForm to
 * get the edited copy back.
 */
namespace AVALibrary.MbUi;

using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using static LanbeVio.DataTypes.Mb.WinkelMb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Collections.Generic;

/// <summary>
/// Steuerung für Formel berechnung
/// Da die Formeln generisch sind kann die Steuerung nicht einzelne Felder setzen sondern muss mit der
/// Formel und die Ergebnis (Text) arbeiten.
/// </summary>
public class FormelControl : AvaUserControl
{
    /// <summary>
    /// Passed to the coordinate control's InitControl and to the error report shown after each grid
    /// edit.
    /// </summary>
    private DataControl _dc;
    /// <summary>
    /// Error collector labelled "Formel". It is shared with _setFi and shown via
    /// ShowReportWhenError at the end of DataGridViewCellEndEdit.
    /// </summary>
    private AvaError _ae;
    private ProgramConfig _prgConfig;
    /// <summary>
    /// The working copy made by SetForm. Rendering, cell edits and coordinate changes all act on
    /// this object, and SaveForm returns this same instance.
    /// </summary>
    private Formel? _currentFormula;
    private FormulaVariableCollection? _variables;
    private SetFormInterface _setFi;
    private SaveFormInterface _saveFi;
    /// <summary>
    /// Index values of the current variables, which CheckVariableName uses when it checks the name
    /// typed into textBoxVariable.
    /// </summary>
    private string[] _currentVariables;
    /// <summary>
    /// When true, the variable checkbox is disabled in InitControl and forced to checked in
    /// SetForm.
    /// </summary>
    private bool _hilfsberechnung;
    /// <summary>
    /// Created in InitControl in the same table cell as the grid. SetFormel120, SetFormel172 and
    /// SetFormel switch which of the two is visible.
    /// </summary>
    private CoordinateInputControl? _coordinateControl;
    private PositionPreis? _positionPreis;
    /// <summary>
    /// Unit text from the position's parent, cached by SetPositionPreis for UpdatePriceDisplay.
    /// </summary>
    private string _einheit;

    public FormelControl()
    {
        this.InitializeComponent();
    }

    public bool HideVariable { get; set; }

    /// <summary>
    /// True while the error provider holds any entry, whether from formula validation, calculation
    /// exceptions or the variable name check.
    /// </summary>
    public bool HasError
    {
        get { return this.avaErrorProvider.Count > 0; }
    }

    /// <summary>
    /// Must run before SetForm or UpdateVariables, since those use _setFi and _coordinateControl
    /// without null checks. HideVariable must already be set, because the variable controls are
    /// removed here.
    /// </summary>
    public void InitControl(DataControl dc, ProgramConfig prgConfig, bool readOnly, bool hilfsberechnung)
    {
        this._dc = dc;
        this._ae = new AvaError("Formel");
        this._prgConfig = prgConfig;
        this._hilfsberechnung = hilfsberechnung;

        this.InitDataGrid();

        if (HideVariable)
        {
            foreach (var c in new Control[] { this.textBoxVariable, this.checkBoxVariable })
            {
                this.tableLayoutPanel.Controls.Remove(c);
                this.tableLayoutPanel.RowStyles[2].Height = 0; // var wird nicht dargestellt, weil in Leistungsposition.cs gesetzt
            }
        }

        // The render interface is bound to the grid and the shared error collector, so
        // DoMb(_setFi) writes its output into the grid cells.
        this._setFi = new SetFormInterface(this.dataGridView, this._ae);
        this._saveFi = new SaveFormInterface();

        this.dataGridView.ReadOnly = readOnly;
        // The checkbox stays locked in read-only mode and for auxiliary calculations. SetForm then
        // sets its state directly.
        this.checkBoxVariable.Enabled = !readOnly && !this._hilfsberechnung;
        this.textBoxVariable.ReadOnly = readOnly;
        this.textBoxComment.ReadOnly = readOnly;
        this.tableLayoutPanelPreis.Visible = this._positionPreis is not null;
        // Row 1 holds the result and the price panel. It is 46 units high (scaled) when prices are
        // shown and 30 otherwise, the same rule that SetPositionPreis and ApplyCustomDpiLayout
        // use.
        this.tableLayoutPanel.RowStyles[1].Height = this.DpiLayout.ScaleHeight(this._positionPreis is not null ? 46 : 30);

        // CoordinateInputControl (für Formel 120)
        // Anfangs nicht sichtbar, wird in SetFormel120 sichtbar gemacht
        this._coordinateControl = new CoordinateInputControl
        {
            Visible = false,
            Dock = DockStyle.Fill
        };
        // Placed in cell (0,0) beside the grid so that toggling Visible swaps the two. It spans
        // all five layout columns like the grid.
        this.tableLayoutPanel.Controls.Add(this._coordinateControl, 0, 0);
        this.tableLayoutPanel.SetColumnSpan(this._coordinateControl, 5); // Über alle 5 Spalten
    }

    /// <summary>
    /// Column 3 holds the comment label. Its width becomes the larger of the layout's baseline
    /// width and the measured text plus horizontal margin; for example, a 70 px text with 6 px
    /// margin against an 80 px baseline gives 80.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        // das label ist hier geändert, daher muss die Spalte hier neu berechnet werden.

        int labelWidth = TextRenderer.MeasureText(this.label1.Text, this.label1.Font).Width + this.label1.Margin.Horizontal;
        this.tableLayoutPanel.ColumnStyles[3].Width = Math.Max(this.DpiLayout.GetTableLayoutColumnBaselineWidth(this.tableLayoutPanel, 3), labelWidth);
        
        // Repeats the row 1 height rule so the scaled height still matches whether the price panel
        // is visible after a DPI relayout.
        this.tableLayoutPanel.RowStyles[1].Height = this.DpiLayout.ScaleHeight(this._positionPreis is not null ? 46 : 30);

        if (HideVariable)
        {
            this.tableLayoutPanel.RowStyles[2].Height = 0; // var wird nicht dargestellt, weil in Leistungsposition.cs gesetzt
        }
    }

    /// <summary>
    /// Init DataGrid mit Default Params.
    /// </summary>
    private void InitDataGrid()
    {
        // Builds the grid table from the configured measurement UI settings, then declares column
        // FO plus five value columns named "1" to "5". Grid column indexes 1 to 5 are the ones
        // that IsAllowedChar, IsSpecialCase and HandleSpecialCases refer to.
        this.dataGridView.InitDataTable(this._prgConfig.UiPMb);

        this.dataGridView.InitDataColumns("FO", "1", "2", "3", "4", "5");

        this.dataGridView.SetColumn("FO", "FO", AvaDataType.String, 50, false, true, true, false);
        this.dataGridView.SetColumn("1", "1", AvaDataType.String, 90, true, false, true, false);
        this.dataGridView.SetColumn("2", "2", AvaDataType.String, 90, true, false, true, false);
        this.dataGridView.SetColumn("3", "3", AvaDataType.String, 90, true, false, true, false);
        this.dataGridView.SetColumn("4", "4", AvaDataType.String, 90, true, false, true, false);
        this.dataGridView.SetColumn("5", "5", AvaDataType.String, 90, true, false, true, false);

        // Cell Jumps definieren (für TAB-Navigation: von 5 zurück zu 1)
        this.dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
        {
            { "1", new EditCellJumpInfo("1", "2", false, "2") },
            { "2", new EditCellJumpInfo("2", "3", false, "3") },
            { "3", new EditCellJumpInfo("3", "4", false, "4") },
            { "4", new EditCellJumpInfo("4", "5", false, "5") },
            { "5", new EditCellJumpInfo("5", "1", true, "1") }  // Letzte Koordinatenspalte: zurück zu Spalte 1, StopAtEnd
        };
    }

    /// <summary>
    /// Zeigt die Preisangaben für eine Leistungsposition an.
    /// </summary>
    public void SetPositionPreis(PositionPreis? positionPreis)
    {
        // Can be called before or after SetForm. Passing null hides the price panel and leaves the
        // last shown price values untouched.
        this._positionPreis = positionPreis;
        this._einheit = EinheitClass.ToString(positionPreis?.Parent?.Einheit, false);
        this.tableLayoutPanelPreis.Visible = this._positionPreis is not null;
        this.tableLayoutPanel.RowStyles[1].Height = this.DpiLayout.ScaleHeight(this._positionPreis is not null ? 46 : 30);

        // Preise neu berechnen
        this.UpdatePriceDisplay();
    }

    private void UpdatePriceDisplay()
    {
        // Without a position price, the price boxes are neither filled nor cleared.
        if (this._positionPreis is null)
        {
            return;
        }

        // Einheit
        this.textBoxEinheit.Text = this._einheit;

        // Einheitspreis
        this.textBoxEp.DecimalValue = this._positionPreis.GetGesamtpreis(1m, false); // Menge 1 = Einheitspreis

        // Positionspreis
        this.textBoxPp.DecimalValue = this._positionPreis.GetGesamtpreis(this.textBoxResult.DecimalValue, false);
    }

    /// <summary>
    /// Aktualisiert die verfügbaren Variablen für Validierung.
    /// Wird aufgerufen wenn Parameter-Variablen nachträglich geändert werden.
    /// </summary>
    public void UpdateVariables(FormulaVariableCollection variables)
    {
        // Stores the collection for the CellEndEdit name check, keeps its Index values for the
        // variable name check, and passes it on to the render interface.
        this._variables = variables;
        this._currentVariables = variables.Select(x => x.Index).ToArray();
        this._setFi.SetCurrentVariables(this._variables);
    }

    /// <summary>
    /// Übergibt die Formel in der Erfassungsform und Init der Steuerung
    /// </summary>
    /// <param name="f"></param>
    /// <param name="variables">Alle Variablen für die Formel</param>
    /// <param name="variable"></param>
    /// <param name="comment"></param>
    public void SetForm(Formel f, FormulaVariableCollection variables, string variable, string comment)
    {
        // Edits act on a copy obtained from f.Copy(). The caller receives the edited formula only
        // through SaveForm.
        this._currentFormula = f.Copy();
        this.UpdateVariables(variables);

        // Variable und Kommentar aktualisieren / anzeigen
        this.textBoxVariable.Text = variable;
        // Wenn eine Variable existiert oder es eine Hilfsberechnung ist, Checkbox auf checked setzen
        this.checkBoxVariable.Checked = !string.IsNullOrEmpty(variable) || this._hilfsberechnung;
        this.textBoxComment.Text = comment;

        // Formel anzeigen (spezielle Behandlung für Formel120 und Formel172)
        if (this._currentFormula.GetType() == typeof(Formel120))
        {
            this.SetFormel120((Formel120)this._currentFormula);
        }
        else if (this._currentFormula.GetType() == typeof(Formel172))
        {
            this.SetFormel172((Formel172)this._currentFormula);
        }
        else
        {
            this.SetFormel();
        }

        // Aufruf Validate
        this.avaErrorProvider.SetError(this.textBoxResult, this._currentFormula.Validate());
    }

    /// <summary>
    /// Shows coordinate input in Xy mode and loads x, y, the absolute value of n and the
    /// multiplier. The handler is removed before it is added, so repeated SetForm calls never
    /// subscribe it twice.
    /// </summary>
    private void SetFormel120(Formel120 f120)
    {
        // DataGrid ausblenden, Koordinaten-Control einblenden
        this.dataGridView.Visible = false;
        this._coordinateControl!.Visible = true;

        // Control initialisieren
        this._coordinateControl.InitControl(this._dc, this.dataGridView.ReadOnly, 3, CoordinateMode.Xy);

        // Aktuelle Koordinaten setzen
        this._coordinateControl.SetCoordinates(f120.x, f120.y, f120.n.AbsValue);
        this._coordinateControl.SetMultiplikator(f120.Multiplikator);
        

        // Event-Handler registrieren
        this._coordinateControl.CoordinatesChanged -= this.CoordinateControl_CoordinatesChanged;
        this._coordinateControl.CoordinatesChanged += this.CoordinateControl_CoordinatesChanged;

        // Formel aufrufen um Ergebnis zu berechnen
        this._setFi.StartFormel();
        f120.DoMb(this._setFi);
        this._setFi.EndFormel();

        // Ergebnis anzeigen
        this.UpdateFormel120Result(f120);
    }

    /// <summary>
    /// Same flow as SetFormel120, but in Hs mode with the s and b arrays, and with 2 instead of 3
    /// as the third InitControl argument.
    /// </summary>
    private void SetFormel172(Formel172 f172)
    {
        this.dataGridView.Visible = false;
        this._coordinateControl!.Visible = true;

        this._coordinateControl.InitControl(this._dc, this.dataGridView.ReadOnly, 2, CoordinateMode.Hs);

        this._coordinateControl.SetCoordinates(f172.s, f172.b, f172.n.AbsValue);
        this._coordinateControl.SetMultiplikator(f172.Multiplikator);
        

        this._coordinateControl.CoordinatesChanged -= this.CoordinateControl_CoordinatesChanged;
        this._coordinateControl.CoordinatesChanged += this.CoordinateControl_CoordinatesChanged;

        this._setFi.StartFormel();
        f172.DoMb(this._setFi);
        this._setFi.EndFormel();

        this.UpdateFormel172Result(f172);
    }

    /// <summary>
    /// Wird aufgerufen, wenn die Koordinaten im CoordinateInputControl geändert wurden.
    /// </summary>
    private void CoordinateControl_CoordinatesChanged(object? sender, EventArgs e)
    {
        // Pattern matching with "is" picks the formula kind. The control's current n, arrays and
        // multiplier are written into the working copy, which is rendered again and then
        // recalculated.
        if (this._currentFormula is Formel120 f120)
        {
            // Koordinaten aus Control holen
            this._coordinateControl!.GetCoordinates(out DecimalMb[]? x, out DecimalMb[]? y, out int n);
            
            // Formel aktualisieren
            f120.n.Value = n;
            f120.x = x;
            f120.y = y;
            f120.Multiplikator = this._coordinateControl.GetMultiplikator();

            // Formel neu berechnen
            this._setFi.StartFormel();
            f120.DoMb(this._setFi);
            this._setFi.EndFormel();

            // Ergebnis aktualisieren
            this.UpdateFormel120Result(f120);
        }
        else if (this._currentFormula is Formel172 f172)
        {
            // Koordinaten aus Control holen
            this._coordinateControl!.GetCoordinates(out DecimalMb[]? s, out DecimalMb[]? b, out int n);
            
            // Formel aktualisieren
            f172.n.Value = n;
            f172.s = s;
            f172.b = b;
            f172.Multiplikator = this._coordinateControl.GetMultiplikator();

            this._setFi.StartFormel();
            f172.DoMb(this._setFi);
            this._setFi.EndFormel();

            this.UpdateFormel172Result(f172);
        }
    }

    /// <summary>
    /// Aktualisiert das Ergebnisfeld für Formel120.
    /// </summary>
    private void UpdateFormel120Result(Formel120 f120)
    {
        // Result = Calculate() × multiplier when HasMultiplier() is true and Multiplikator is set,
        // otherwise × 1. For example, 12.5 with multiplier 2 shows 25.000, since the box has 3
        // decimals. An exception puts its message on the result box instead of the validation
        // text, and the prices are refreshed either way.
        try
        {
            // Ergebnis berechnen
            this.textBoxResult.DecimalValue = f120.Calculate() *
                                         (f120.HasMultiplier() && f120.Multiplikator.IsSet ? f120.Multiplikator.CValue : 1m);

            // Validation
            this.avaErrorProvider.SetError(this.textBoxResult, f120.Validate());
        }
        catch (Exception ex)
        {
            this.avaErrorProvider.SetError(this.textBoxResult, ex.Message);
        }

        // Preise aktualisieren
        this.UpdatePriceDisplay();
    }

    /// <summary>
    /// Aktualisiert das Ergebnisfeld für Formel172.
    /// </summary>
    private void UpdateFormel172Result(Formel172 f172)
    {
        // Same calculation and error handling as UpdateFormel120Result, applied to Formel172.
        try
        {
            this.textBoxResult.DecimalValue = f172.Calculate() *
                                         (f172.HasMultiplier() && f172.Multiplikator.IsSet ? f172.Multiplikator.CValue : 1m);

            this.avaErrorProvider.SetError(this.textBoxResult, f172.Validate());
        }
        catch (Exception ex)
        {
            this.avaErrorProvider.SetError(this.textBoxResult, ex.Message);
        }

        // Preise aktualisieren
        this.UpdatePriceDisplay();
    }

    /// <summary>
    /// Grid path: shows the grid, renders the formula, applies the cell overrides, then computes
    /// the result with the same multiplier rule as the coordinate paths. It does not validate;
    /// SetForm and DataGridViewCellEndEdit call Validate afterwards.
    /// </summary>
    private void SetFormel()
    {
        // DataGrid einblenden, Koordinaten-Control ausblenden
        this.dataGridView.Visible = true;
        this._coordinateControl!.Visible = false;

        this._setFi.StartFormel();
        this._currentFormula!.DoMb(this._setFi);
        this._setFi.EndFormel();

        // Runs after EndFormel, so the values set here are the last ones written into those cells.
        this.HandleSpecialCases();

        // Result berechnen es darf hier kein Fehler kommen, Abfrage wegen Rückwertskompatibilität
        // es darf auch kein Fehler geben, da alle Mb-Formeln gleichzeitig geprüft werden
        try
        {
            this.textBoxResult.DecimalValue = this._currentFormula!.Calculate() *
                                         (this._currentFormula.HasMultiplier() && this._currentFormula.Multiplikator.IsSet ? this._currentFormula.Multiplikator.CValue : 1m);
        }
        catch (Exception ex)
        {
            this.avaErrorProvider.SetError(this.textBoxResult, ex.Message);
        }

        // Preise aktualisieren
        this.UpdatePriceDisplay();
    }

    /// <summary>
    /// Je nach Formelnummer spezielle Logik einfügen
    /// </summary>
    private void HandleSpecialCases()
    {
        // Writes the multiplier into column 5 of row 0. It shows "*" alone when the multiplier is
        // unset or equals 1, otherwise "* = " followed by the value converted with the internal
        // number format and 3 as the digit argument.
        if (this._currentFormula.HasMultiplier())
        {
            this.dataGridView[5, 0].Value = "*" + (this._currentFormula.Multiplikator.IsSet && this._currentFormula.Multiplikator.CValue != 1 ? " = " + ConvertUtils.DecimalToString(this._currentFormula.Multiplikator.CValue, NumberFormatParams.DefaultInternalFormatParams(), 3) : "");
        }

        // For Formel390, row 0 column 3 shows Neigung, and each later row r shows Typ[r - 1] in
        // column 1. This requires Typ to have at least one entry per grid row after row 0.
        if (this._currentFormula is Formel390 f390)
        {
            this.dataGridView[3, 0].Value = f390.Neigung.Value.ToString();
            foreach (DataGridViewRow r in this.dataGridView.Rows)
            {
                if (r.Index != 0)
                {
                    this.dataGridView[1, r.Index].Value = f390.Typ[r.Index - 1].Value.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Wert von Control lesen und an Formel übergeben
    /// </summary>
    public Formel SaveForm(out string variable, out string comment, out bool variableChecked)
    {
        // Aktuellen Variable abholen
        variable = this.textBoxVariable.Enabled ? this.textBoxVariable.Text : "";

        // Aktuellen Kommentar abholen
        comment = this.textBoxComment.Text;

        // Variable ist checked
        variableChecked = this.checkBoxVariable.Checked;

        // Bei Formel120: Koordinaten aus Control holen und in Formel synchronisieren
        if (this._currentFormula.GetType() == typeof(Formel120) && this._coordinateControl!.Visible)
        {
            this._coordinateControl.GetCoordinates(out DecimalMb[]? x, out DecimalMb[]? y, out int n);
            var f120 = (Formel120)this._currentFormula;
            f120.n.Value = n;
            f120.x = x;
            f120.y = y;
            f120.Multiplikator = this._coordinateControl.GetMultiplikator();
        }
        else if (this._currentFormula.GetType() == typeof(Formel172) && this._coordinateControl!.Visible)
        {
            this._coordinateControl.GetCoordinates(out DecimalMb[]? s, out DecimalMb[]? b, out int n);
            var f172 = (Formel172)this._currentFormula;
            f172.n.Value = n;
            f172.s = s;
            f172.b = b;
            f172.Multiplikator = this._coordinateControl.GetMultiplikator();
        }

        return this._currentFormula;
    }

    /// <summary>
    /// DataGridView z.Zt. des Editierens anpassen.
    /// </summary>
    private void DataGridViewCellFormatting(object? sender, DataGridViewCellFormattingEventArgs e)
    {
        // While a cell is in edit mode, the displayed decoration is stripped so the editor shows
        // only the raw entry. "x = 3.000 (a+b)" yields "a+b", taken from between " (" and the last
        // character. "x = 3.000 [m]" yields "3.000", and "x = 3.000" yields the text after " = ".
        // Any other text is shown unchanged.
        DataGridViewCell cell = this.dataGridView[e.ColumnIndex, e.RowIndex];
        if (cell.IsInEditMode)
        {
            string s = (string)cell.Value;
            var equalsIndex = s.IndexOf(" = ", StringComparison.InvariantCulture);
            var bracketIndex = s.IndexOf(" (", StringComparison.InvariantCulture);
            if (bracketIndex != -1)
            {
                e.Value = s.Substring(bracketIndex + 2, s.Length - bracketIndex - 3);
            }
            else
            {
                var unitIndex = s.IndexOf(" [", StringComparison.InvariantCulture);
                if (equalsIndex != -1)
                {
                    e.Value = unitIndex == -1 ? s.Substring(equalsIndex + 3) : s.Substring(equalsIndex + 3, unitIndex - (equalsIndex + 3));
                }
            }

            e.FormattingApplied = true;
        }
    }

    /// <summary>
    /// Formatted cell text captured by DataGridViewCellEnter. DataGridViewCellEndEdit compares
    /// against it so that unchanged cells are not written back.
    /// </summary>
    private string _saveCell;

    /// <summary>
    /// Edit im DataGridView abgeschlossen.
    /// Winkeleinheiten: ng bzw. gon = Gon; ag bzw. ° = Altgrad
    /// </summary>
    private void DataGridViewCellEndEdit(object? sender, DataGridViewCellEventArgs e)
    {
        // Flow: skip unchanged text, strip the bracket form, split off an angle unit, check the
        // entry, write it through _saveFi, handle the multiplier, apply DoMb, re-render, validate,
        // report errors.
        string s = (string)this.dataGridView[e.ColumnIndex, e.RowIndex].FormattedValue;
        if (s == this._saveCell)
        {
            // Wenn sich der Text nicht geändert hat, darf hier nichts gemacht werden!!
            return;
        }

        // Matches the formatting rule: "x = 3 (a+b)" becomes "a+b" before it is checked.
        if (s is not null && s.Contains(" = ") && s.Contains(" ("))
        {
            var index = s.IndexOf(" (", StringComparison.InvariantCulture);
            s = s.Substring(index + 2, s.Length - index - 3);
        }

        WinkelEinheit newWe = WinkelEinheit.None;

        // Check Description für Formel
        if (!string.IsNullOrEmpty(s))
        {
            // Only non-empty input is checked. Numbers lose their angle suffix here, and
            // IsAllowedChar applies the formula-specific code rules.
            newWe = ProcessWinkelEinheit(ref s, out bool isNumber);
            bool? ok = this.IsAllowedChar(ref s, e.ColumnIndex, e.RowIndex);

            // false rejects the input with a warning. null accepts it only if it is a number or a
            // known variable name. true accepts it without that lookup. A rejected input is
            // written as an empty string rather than skipped.
            if (ok == false)
            {
                FormUtils.ShowMessageBoxWarning(string.Format(Properties.Resources.FormelControl_XIsInvalidValue, s));
                s = "";
            }
            else if (ok == null && !isNumber && !this._variables!.Contains(s))
            {
                FormUtils.ShowMessageBoxWarning(string.Format(Properties.Resources.FormelControl_XIsNotAVariableOrConstantName, s));
                s = "";
            }
        }

        // When no unit suffix was typed, the configured default angle unit is used.
        var we = newWe == WinkelEinheit.None ? this._prgConfig.MbDefaultWinkelEinheit : newWe;

        // AssignValue
        this._saveFi.InitSaveValue(e.ColumnIndex, e.RowIndex, s, this._variables, we);

        // im FormelClass wird idr Identifier des letzen veränderten Wert gespeichert
        this._currentFormula.LastChangedParam = e.ColumnIndex;

        // Set Multiplikator bzw. Affin Werte
        if (this._saveFi.IsMultiplikator)
        {
            // An empty multiplier entry resets it to a new DecimalMb; otherwise the text is parsed
            // in the internal number format and marked as set.
            if (string.IsNullOrEmpty(this._saveFi.NewValue))
            {
                this._currentFormula.Multiplikator = new DecimalMb();
            }
            else
            {
                this._currentFormula.Multiplikator.Value = ConvertUtils.StringToDecimalInternal(this._saveFi.NewValue);
                this._currentFormula.Multiplikator.IsSet = true;
            }
        }

        this._currentFormula.DoMb(this._saveFi);

        // SetFormel redraws the grid, so the current cell position is saved first and restored
        // afterwards.
        int row = this.dataGridView.CurrentCell.RowIndex;
        int column = this.dataGridView.CurrentCell.ColumnIndex;
        this.SetFormel();
        this.dataGridView.CurrentCell = this.dataGridView[column, row];

        this.avaErrorProvider.SetError(this.textBoxResult, this._currentFormula.Validate());

        this._ae.ShowReportWhenError(this._dc, Properties.Resources.FormelControl_ErrorProcessingFormula, true);
    }

    /// <summary>
    /// Prüft ob value korrekt ist und liefert bei korrekten Wert true
    /// null gibt zurück wenn der Wert ein Variablen/Konstanten-Name sein kann, der zu diesem
    /// Zeitpunkt noch nicht bekannt ist (nicht vorher berechnet)
    /// </summary>
    private bool? IsAllowedChar(ref string value, int col, int row)
    {
        // Formel380 rules. Row 0 is left to the variable check by returning null. Column 1 accepts
        // G, K or P in upper case and counts the G/K/P entries in column 1 of rows 0 to row - 1 to
        // find the Typ slot. For example, if rows 1 and 2 hold G and K and row 0 holds none,
        // editing row 3 writes Typ[2]. k then counts K entries and l counts P entries.
        if (this._currentFormula is Formel380 f380)
        {
            // Achtung: in der Datagrid-Zeile sind die Spaltenindex um 1 versetzt!
            if (row == 0)
            {
                return null;
            }

            // Spalte 1 muss G,K,P sein
            if (col == 1)
            {
                value = value.ToUpper();
                if (value is "G" or "K" or "P")
                {
                    // zählen wie viele G,K,P in der Tabelle sind
                    int i = 0;
                    for (int j = 0; j < row; j++)
                    {
                        string cellValue = this.dataGridView[1, j].Value.ToString();
                        if (cellValue is "G" or "K" or "P")
                        {
                            i++;
                        }
                    }

                    f380.Typ[i].Value = value[0];
                    f380.k.Value = f380.Typ.Count(x => x.Value == 'K');
                    f380.l.Value = f380.Typ.Count(x => x.Value == 'P');

                    return true;
                }
                else
                {
                    return false;
                }
            }

            // val = Typ
            string cell = this.dataGridView[1, row - 1].Value.ToString();

            // wenn Typ K ist dann
            if (cell == "K")
            {
                // die 2. ItemTag muss L,R sein
                if (col == 2)
                {
                    value = value.ToUpper();
                    if (value is "L" or "R")
                    {
                        return true;
                    }

                    return false;
                }

                // die 3. ItemTag muss F,R,T,M sein
                if (col == 3)
                {
                    value = value.ToUpper();
                    if (value is "F" or "R" or "T" or "M")
                    {
                        return true;
                    }

                    return false;
                }

                // die 5. ItemTag muss leer, L oder R sein
                if (col == 5)
                {
                    value = value.ToUpper();
                    if (value is "" or "L" or "R")
                    {
                        return true;
                    }

                    return false;
                }
            }

            // wenn Typ P ist dann
            else if (cell == "P")
            {
                // die 2. ItemTag muss L,R sein
                if (col == 2)
                {
                    value = value.ToUpper();
                    if (value is "L" or "R")
                    {
                        return true;
                    }

                    return false;
                }

                // die 3. ItemTag muss F,T sein
                if (col == 3)
                {
                    value = value.ToUpper();
                    if (value is "F" or "T")
                    {
                        return true;
                    }

                    return false;
                }
            }
        }

        // gilt für Formel 390
        if (this._currentFormula!.Nummer == 390)
        {
            // Achtung: in der Datagrid-Zeile sind die Spaltenindex um 1 versetzt!
            if (row == 0)
            {
                if (col == 3)
                {
                    value = value.ToUpper();
                    if (value is "" or "A" or "P")
                    {
                        return true;
                    }

                    return false;
                }
            }
            else if (col == 1)
            {
                value = value.ToUpper();
                if (value is "H" or "")
                {
                    return true;
                }

                return false;
            }
        }

        return null;
    }

    /// <summary>
    /// Header cells (index -1) are ignored.
    /// </summary>
    private void DataGridViewCellEnter(object? sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == -1 || e.RowIndex == -1)
        {
            return; // Header row
        }

        DataGridViewCell cell = this.dataGridView[e.ColumnIndex, e.RowIndex];
        // Stored for the unchanged-text check in DataGridViewCellEndEdit.
        this._saveCell = (string)cell.FormattedValue;

        // der edit wird nur gestartet, wenn
        // Inhalt bereits vorhanden ist
        //        oder
        // Spezialfall
        this.dataGridView[e.ColumnIndex, e.RowIndex].ReadOnly =
            e.ColumnIndex == 0 || (string.IsNullOrEmpty(this.dataGridView[e.ColumnIndex, e.RowIndex].Value as string) && !this.IsSpecialCase(e.ColumnIndex, e.RowIndex));
    }

    /// <summary>
    /// Mirrors the Formel390 cells accepted by IsAllowedChar: row 0 column 3, and column 1 in every
    /// later row.
    /// </summary>
    private bool IsSpecialCase(int col, int row)
    {
        // für die Formel 390 ist in der ersten Zeile die Zelle 3 und
        // in den weiteren Zeilen die Zelle 1 immer schreibbar
        if (this._currentFormula!.Nummer == 390)
        {
            if (row == 0 && col == 3)
            {
                return true;
            }

            if (row > 0 && col == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Variable-Eingabe nur bei gesetzter Checkbox aktivieren
    /// </summary>
    private void checkBoxVariable_CheckedChanged(object? sender, EventArgs e)
    {
        // The variable text box is enabled only while the checkbox is checked, which also decides
        // whether SaveForm returns its text.
        this.textBoxVariable.Enabled = this.checkBoxVariable.Checked;
    }

    /// <summary>
    /// prüft ob value am Ende eine Winkeleinheit (ng, gon, ag, °) hat
    /// </summary>
    private static WinkelEinheit ProcessWinkelEinheit(ref string value, out bool isNumber)
    {
        // "100 gon" becomes value "100" with Neugrad, and "45°" becomes "45" with Altgrad. Because
        // "ng" is tested first, a suffix is cut only when the rest parses as a number. Otherwise
        // value stays unchanged and the unit reverts to None. A numeric value is returned in lower
        // case and trimmed.
        WinkelEinheit we = WinkelEinheit.None;
        var numberPart = value.ToLower();
        if (numberPart.EndsWith("ng"))
        {
            numberPart = numberPart.Substring(0, value.Length - 2).Trim();
            we = WinkelEinheit.Neugrad;
        }
        else if (numberPart.EndsWith("gon"))
        {
            numberPart = numberPart.Substring(0, value.Length - 3).Trim();
            we = WinkelEinheit.Neugrad;
        }
        else if (numberPart.EndsWith("ag"))
        {
            numberPart = numberPart.Substring(0, value.Length - 2).Trim();
            we = WinkelEinheit.Altgrad;
        }
        else if (numberPart.EndsWith('°'))
        {
            numberPart = numberPart.Substring(0, value.Length - 1).Trim();
            we = WinkelEinheit.Altgrad;
        }

        // geprüft ob der Wert ein Variablen/Konstanten-Name sein kann, der zu diesem
        // Zeitpunkt noch nicht bekannt ist (nicht vorher berechnet)
        _ = ConvertUtils.StringToDecimal(numberPart, out isNumber);
        if (isNumber)
        {
            value = numberPart;
        }
        else
        {
            we = WinkelEinheit.None;
        }

        return we;
    }

    /// <summary>
    /// Zeigt evtl. Validierungsfehler bei der Eingabe der Variable bzw. Konstante.
    /// </summary>
    private void textBoxVariable_UserInputChanged(object? sender, EventArgs e)
    {
        // Errors are cleared first, then the name check sets its result on the variable box.
        this.avaErrorProvider.ClearError();

        // The name is checked against the Index values of the current variables, taken from the
        // last SetForm or UpdateVariables call.
        ValidationError ae = Validator.CheckVariableName(this.textBoxVariable.Text, Properties.Resources.FormelControl_VariableId, this._currentVariables);
        this.avaErrorProvider.SetError(this.textBoxVariable, ae);
    }

    private IContainer components;
    private AvaDataGridView dataGridView;
    private TableLayoutPanel tableLayoutPanel;
    private SydanixMengenTextBox textBoxResult;
    private SydanixTextBox textBoxVariable;
    private Label labelErgebnis;
    private CheckBox checkBoxVariable;
    private AvaErrorProvider avaErrorProvider;
    private TableLayoutPanel tableLayoutPanelPreis;
    private SydanixPriceTextBox textBoxPp;
    private SydanixPriceTextBox textBoxEp;
    private SydanixTextBox textBoxEinheit;
    private SydanixTextBox textBoxComment;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;

    /// <summary>
    /// Disposes the designer component container, if one exists, before the base class cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: a five-column table with the grid or coordinate control in row 0, the
    /// result label, result box and price panel in row 1, and the variable checkbox, variable box,
    /// comment label and comment box in row 2. It also wires the grid's CellEndEdit, CellEnter and
    /// CellFormatting handlers, the checkbox handler and the variable input handler. InitControl
    /// and ApplyCustomDpiLayout later replace the row 1 and row 2 heights set here.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
        this.tableLayoutPanel = new TableLayoutPanel();
        this.tableLayoutPanelPreis = new TableLayoutPanel();
        this.textBoxPp = new SydanixPriceTextBox();
        this.textBoxEp = new SydanixPriceTextBox();
        this.textBoxEinheit = new SydanixTextBox();
        this.label2 = new Label();
        this.label3 = new Label();
        this.label4 = new Label();
        this.checkBoxVariable = new CheckBox();
        this.dataGridView = new AvaDataGridView();
        this.labelErgebnis = new Label();
        this.textBoxResult = new SydanixMengenTextBox();
        this.textBoxVariable = new SydanixTextBox();
        this.textBoxComment = new SydanixTextBox();
        this.label1 = new Label();
        this.avaErrorProvider = new AvaErrorProvider();
        this.tableLayoutPanel.SuspendLayout();
        this.tableLayoutPanelPreis.SuspendLayout();
        ((ISupportInitialize)this.dataGridView).BeginInit();
        ((ISupportInitialize)this.avaErrorProvider).BeginInit();
        this.SuspendLayout();

        // tableLayoutPanel
        this.tableLayoutPanel.ColumnCount = 5;
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPreis, 2, 1);
        this.tableLayoutPanel.Controls.Add(this.checkBoxVariable, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.dataGridView, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.labelErgebnis, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.textBoxResult, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.textBoxVariable, 1, 2);
        this.tableLayoutPanel.Controls.Add(this.textBoxComment, 4, 2);
        this.tableLayoutPanel.Controls.Add(this.label1, 3, 2);
        this.tableLayoutPanel.Dock = DockStyle.Fill;
        this.tableLayoutPanel.Location = new Point(0, 0);
        this.tableLayoutPanel.MinimumSize = new Size(0, 0);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 3;
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        this.tableLayoutPanel.Size = new Size(474, 404);
        this.tableLayoutPanel.TabIndex = 1;

        // tableLayoutPanelPreis
        this.tableLayoutPanelPreis.ColumnCount = 4;
        this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelPreis, 3);
        this.tableLayoutPanelPreis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
        this.tableLayoutPanelPreis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
        this.tableLayoutPanelPreis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
        this.tableLayoutPanelPreis.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanelPreis.Controls.Add(this.textBoxPp, 2, 1);
        this.tableLayoutPanelPreis.Controls.Add(this.textBoxEp, 1, 1);
        this.tableLayoutPanelPreis.Controls.Add(this.textBoxEinheit, 0, 1);
        this.tableLayoutPanelPreis.Controls.Add(this.label2, 0, 0);
        this.tableLayoutPanelPreis.Controls.Add(this.label3, 1, 0);
        this.tableLayoutPanelPreis.Controls.Add(this.label4, 2, 0);
        this.tableLayoutPanelPreis.Dock = DockStyle.Fill;
        this.tableLayoutPanelPreis.Location = new Point(170, 328);
        this.tableLayoutPanelPreis.Margin = new Padding(0);
        this.tableLayoutPanelPreis.Name = "tableLayoutPanelPreis";
        this.tableLayoutPanelPreis.RowCount = 2;
        this.tableLayoutPanelPreis.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
        this.tableLayoutPanelPreis.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanelPreis.Size = new Size(304, 46);
        this.tableLayoutPanelPreis.TabIndex = 23;

        // textBoxPp
        this.textBoxPp.BackColor = SystemColors.Control;
        this.textBoxPp.DecimalDigits = 2;
        this.textBoxPp.DecimalValue = 0.00m;
        this.textBoxPp.DelayedTextChangedTimeout = 3000;
        this.textBoxPp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxPp.InputMask = TextBoxInputMask.None;
        this.textBoxPp.Location = new Point(183, 19);
        this.textBoxPp.MaximumSize = new Size(0, 0);
        this.textBoxPp.MaxValue = 0m;
        this.textBoxPp.MinValue = 0m;
        this.textBoxPp.Name = "textBoxPp";
        this.textBoxPp.ReadOnly = true;
        this.textBoxPp.TabIndex = 15;

        // textBoxEp
        this.textBoxEp.BackColor = SystemColors.Control;
        this.textBoxEp.DecimalDigits = 2;
        this.textBoxEp.DecimalValue = 0.00m;
        this.textBoxEp.DelayedTextChangedTimeout = 3000;
        this.textBoxEp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxEp.InputMask = TextBoxInputMask.None;
        this.textBoxEp.Location = new Point(63, 19);
        this.textBoxEp.MaximumSize = new Size(0, 0);
        this.textBoxEp.MaxValue = 0m;
        this.textBoxEp.MinValue = 0m;
        this.textBoxEp.Name = "textBoxEp";
        this.textBoxEp.ReadOnly = true;
        this.textBoxEp.TabIndex = 13;

        // textBoxEinheit
        this.textBoxEinheit.DelayedTextChangedTimeout = 3000;
        this.textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxEinheit.InputMask = TextBoxInputMask.None;
        this.textBoxEinheit.Location = new Point(3, 19);
        this.textBoxEinheit.Name = "textBoxEinheit";
        this.textBoxEinheit.ReadOnly = true;
        this.textBoxEinheit.TabIndex = 14;

        // label2
        this.label2.AutoSize = true;
        this.label2.Location = new Point(3, 0);
        this.label2.Name = "label2";
        this.label2.Size = new Size(22, 15);
        this.label2.TabIndex = 16;
        this.label2.Text = "EH";

        // label3
        this.label3.AutoSize = true;
        this.label3.Location = new Point(63, 0);
        this.label3.Name = "label3";
        this.label3.Size = new Size(73, 15);
        this.label3.TabIndex = 17;
        this.label3.Text = "Einheitspreis";

        // label4
        this.label4.AutoSize = true;
        this.label4.Location = new Point(183, 0);
        this.label4.Name = "label4";
        this.label4.Size = new Size(80, 15);
        this.label4.TabIndex = 18;
        this.label4.Text = "Positionspreis";

        // checkBoxVariable
        this.checkBoxVariable.AutoSize = true;
        this.checkBoxVariable.Anchor = AnchorStyles.Left;
        this.checkBoxVariable.Location = new Point(3, 377);
        this.checkBoxVariable.Margin = new Padding(3, 2, 3, 2);
        this.checkBoxVariable.Name = "checkBoxVariable";
        this.checkBoxVariable.Size = new Size(74, 24);
        this.checkBoxVariable.TabIndex = 21;
        this.checkBoxVariable.Text = "Variable";
        this.checkBoxVariable.UseVisualStyleBackColor = true;
        this.checkBoxVariable.CheckedChanged += this.checkBoxVariable_CheckedChanged;

        // dataGridView
        this.dataGridView.AllowUserToAddRows = false;
        this.dataGridView.AllowUserToDeleteRows = false;
        this.dataGridView.AllowUserToResizeColumns = false;
        this.dataGridView.AllowUserToResizeRows = false;
        this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        columnHeadersCellStyle.BackColor = SystemColors.Control;
        columnHeadersCellStyle.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
        columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
        columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
        columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
        this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanel.SetColumnSpan(this.dataGridView, 5);
        defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultCellStyle.BackColor = SystemColors.Window;
        defaultCellStyle.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        defaultCellStyle.ForeColor = SystemColors.ControlText;
        defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
        defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
        defaultCellStyle.WrapMode = DataGridViewTriState.False;
        this.dataGridView.DefaultCellStyle = defaultCellStyle;
        this.dataGridView.Dock = DockStyle.Fill;
        this.dataGridView.EnableCompactMode = false;
        this.dataGridView.Location = new Point(3, 3);
        this.dataGridView.MultiSelect = false;
        this.dataGridView.Name = "dataGridView";
        rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeadersCellStyle.BackColor = SystemColors.Control;
        rowHeadersCellStyle.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
        rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
        this.dataGridView.RowHeadersVisible = false;
        this.dataGridView.SelectedIndex = "";
        this.dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        this.dataGridView.ShowCellToolTips = false;
        this.dataGridView.Size = new Size(468, 322);
        this.dataGridView.TabIndex = 0;
        this.dataGridView.VirtualMode = true;
        this.dataGridView.CellEndEdit += this.DataGridViewCellEndEdit;
        this.dataGridView.CellEnter += this.DataGridViewCellEnter;
        this.dataGridView.CellFormatting += this.DataGridViewCellFormatting;

        // labelErgebnis
        this.labelErgebnis.AutoSize = true;
        this.labelErgebnis.Dock = DockStyle.Fill;
        this.labelErgebnis.Location = new Point(3, 328);
        this.labelErgebnis.Name = "labelErgebnis";
        this.labelErgebnis.Size = new Size(74, 46);
        this.labelErgebnis.TabIndex = 13;
        this.labelErgebnis.Text = "Ergebnis";
        this.labelErgebnis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        // textBoxResult
        this.textBoxResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.textBoxResult.BackColor = SystemColors.Control;
        this.textBoxResult.DecimalDigits = 3;
        this.textBoxResult.DecimalValue = 0.000m;
        this.textBoxResult.DelayedTextChangedTimeout = 3000;
        this.textBoxResult.InputMask = TextBoxInputMask.None;
        this.textBoxResult.Location = new Point(83, 348);
        this.textBoxResult.Margin = new Padding(3, 4, 3, 3);
        this.textBoxResult.MaxValue = 0m;
        this.textBoxResult.MinValue = 0m;
        this.textBoxResult.Name = "textBoxResult";
        this.textBoxResult.ReadOnly = true;
        this.textBoxResult.Size = new Size(84, 24);
        this.textBoxResult.TabIndex = 11;
        this.textBoxResult.TabStop = false;

        // textBoxVariable
        this.tableLayoutPanel.SetColumnSpan(this.textBoxVariable, 2);
        this.textBoxVariable.DelayedTextChangedTimeout = 3000;
        this.textBoxVariable.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxVariable.Enabled = false;
        this.textBoxVariable.InputMask = TextBoxInputMask.None;
        this.textBoxVariable.Location = new Point(83, 378);
        this.textBoxVariable.Margin = new Padding(3, 4, 3, 3);
        this.textBoxVariable.Name = "textBoxVariable";
        this.textBoxVariable.TabIndex = 22;
        this.textBoxVariable.UserInputChanged += this.textBoxVariable_UserInputChanged;

        // textBoxComment
        this.textBoxComment.DelayedTextChangedTimeout = 3000;
        this.textBoxComment.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxComment.InputMask = TextBoxInputMask.None;
        this.textBoxComment.Location = new Point(343, 377);
        this.textBoxComment.Name = "textBoxComment";
        this.textBoxComment.TabIndex = 24;

        // label1
        this.label1.AutoSize = true;
        this.label1.Dock = DockStyle.Fill;
        this.label1.Location = new Point(263, 374);
        this.label1.Name = "label1";
        this.label1.Size = new Size(74, 30);
        this.label1.TabIndex = 25;
        this.label1.Text = "Kommentar:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        // avaErrorProvider
        this.avaErrorProvider.ContainerControl = this;

        // FormelControl
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.Name = "FormelControl";
        this.Size = new Size(474, 404);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.tableLayoutPanelPreis.ResumeLayout(false);
        this.tableLayoutPanelPreis.PerformLayout();
        ((ISupportInitialize)this.dataGridView).EndInit();
        ((ISupportInitialize)this.avaErrorProvider).EndInit();
        this.ResumeLayout(false);
    }
}
