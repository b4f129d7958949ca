/*
 * Shows the unit-priced positions of a project for one bidder in a grid and, depending on the edit
 * mode, lets the user type price parts, unit prices or position prices. SetForm must come first,
 * because it stores the data control, project, config and bidder and builds the columns;
 * ChangePreiseingabeMode then sets which price columns are editable, and SetContent supplies the
 * price and discount collections and fills the grid. Leaving a row reads the typed values and
 * checks them, opening a correction dialog on error. It then stores the price for that position
 * and for similar positions in other OGs, raises PreisChanged and schedules a sum update. The sum
 * update waits for an 800 ms timer, runs the calculation on a worker task against a copy of the
 * prices, and then writes the group and ULG sum labels on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static AVALibrary.Properties.Resources;
using AVALibrary.Selectors;

namespace AVALibrary.PreisspiegelUi;

/// <summary>
/// UserControl zum anzeigen der Preise eines Projektes
/// </summary>
public partial class AvaProjektPreiseingabe : AvaUserControl
{
    #region Attribute

    private Variantengruppe _currentVg;
    private DataControl _dc;
    private bool _editEinheitspreis;
    private bool _editPositionspreis;
    private bool _editPreisanteile;
    /// <summary>
    /// Only positions with a set unit; filled in SetForm and used as the row source and for
    /// SelectedPosition.
    /// </summary>
    private PositionCollection _preisPositions;
    private LvProjectData _project;
    private ProjectConfig _prjConfig;
    private PositionPreisCollection _positionPreise;
    private NachlassCollection _nachlaesse;
    /// <summary>
    /// Printed position numbers already in the grid; SetDataGridView resets it and SetRow uses it
    /// to skip duplicates.
    /// </summary>
    private List<string> _posNumbersInDataGrid;
    /// <summary>
    /// Written by ReadInputPrice and read by the row-leave handler and the correction dialog, so
    /// these must run in that order.
    /// </summary>
    private InputPreis _currentInputPreis;
    private ErrorDataCollection _priceInputErrors;
    /// <summary>
    /// Both calculation results are replaced by UpdateCalculation on a worker task and read by
    /// UpdateCalculationInUi after the await.
    /// </summary>
    private CalculatedLeistungsverzeichnisProjekt _clv;
    private CalculatedLeistungsverzeichnisProjekt _clvOgUnited;
    private BieterSpiegel _bieter;
    /// <summary>
    /// True while the grid is rebuilt, so row-leave events raised by clearing and reselecting rows
    /// do not write prices back.
    /// </summary>
    private bool _suspendLeave;

    #endregion

    #region Properties

    /// <summary>
    /// Gibt die aktuell ausgewählte Position zurück
    /// </summary>
    public Position SelectedPosition
    {
        get
        {
            // Returns null when nothing is selected or when the selected index is not in
            // _preisPositions; this relies on SetForm having filled _preisPositions.
            if (string.IsNullOrEmpty(dataGridView.SelectedIndex) || !_preisPositions.Contains(dataGridView.SelectedIndex))
            {
                return null;
            }
            return _preisPositions[dataGridView.SelectedIndex];
        }
    }

    #endregion

    #region Ereignisse

    /// <summary>
    /// Ereignis welches in Aufrufer behandelt werden kann für Änderungen
    /// </summary>
    public event EventHandler PreisChanged;

    #endregion

    #region Konstruktor

    public AvaProjektPreiseingabe()
    {
        InitializeComponent();
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Initialisiert den Kontrol
    /// </summary>
    /// <param name="dc">Datencontrol mit globalen Optionen</param>
    /// <param name="project">Projekt das zu verwenden ist</param>
    /// <param name="bieter">Bitter zu dem die Preise gehören</param>
    public void SetForm(DataControl dc, LvProjectData project, BieterSpiegel bieter)
    {
        _dc = dc;
        _prjConfig = dc.Config;
        _project = project;
        _bieter = bieter;
        _currentVg = project.CurrentVariantengruppe;
        // Errors are kept on the bidder, so removing or adding one here changes the bidder's error
        // list directly.
        _priceInputErrors = bieter.PreisInputErrors;

        // On the first call _editPreisanteile is still false here, so the price-part columns are
        // created read-only until ChangePreiseingabeMode runs SetPreisColumns.
        InitDataGrid();

        // Listenpositionen auslesen die Einzelpreise beinhalten.
        _preisPositions = new PositionCollection(_project.Positions.Where(lp => EinheitClass.IsSet(lp.Einheit)).ToList());

        groupSelector.InitControl(_project, GroupSelector.Mode.PreisGroupsAndMeta, project.IsOgUnitedProject);
        // Choosing another group rebuilds the grid and sum through SetContent with the collections
        // already stored.
        groupSelector.SelectedPosChanged += GroupSelectorOnSelectedPosChanged;
    }

    /// <summary>
    /// Ändert den Bearbeitungsmodus für die Eingabe
    /// </summary>
    /// <param name="editPreisanteile">Bearbeitung der Preisanteile</param>
    /// <param name="editEinheitspreis">Bearbeitung des EPs</param>
    /// <param name="editPositionspreis">Bearbeitung des GPs</param>
    public void ChangePreiseingabeMode(bool editPreisanteile, bool editEinheitspreis, bool editPositionspreis)
    {
        // Editieren der Preisanteile nur im Fremdpreismodus verwenden
        _editPreisanteile = _prjConfig.Preisanteile != PreisanteileMode.KeinePreisanteile && editPreisanteile;
        _editEinheitspreis = editEinheitspreis;
        _editPositionspreis = editPositionspreis;
        // Applies the new flags to the read-only state of the columns and rebuilds the Enter-jump
        // order; it reads _prjConfig, so it needs SetForm to have run.
        SetPreisColumns();
    }


    /// <summary>
    /// Setzen des Inhaltes
    /// </summary>
    public void SetContent(PositionPreisCollection preise, NachlassCollection nachlaesse)
    {
        _positionPreise = preise;
        _nachlaesse = nachlaesse;

        // UpdateCalculation applies the discounts only while this box is visible and checked, so a
        // project without discounts is always calculated without them.
        checkBoxNachlaesse.Visible = nachlaesse.Count > 0;

        SetDataGridView();

        UpdateGroupSum();
    }

    private void UpdateHeaderInfo(int rowIndex)
    {
        // Rows are looked up through their hidden PosIndex value; with no row or no unit, both
        // header boxes are cleared.
        var pos = SelectCurrentPos(rowIndex);
        if (pos == null || !EinheitClass.IsSet(pos.Einheit))
        {
            textBoxMenge.Text = textBoxEH.Text = "";
            return;
        }

        // The quantity comes from the project for the current variant group; the textbox shows it
        // with two decimal digits.
        textBoxMenge.DecimalValue = _project.GetLvMenge(pos, _currentVg, _project.GetUnitedOg(pos.Hauptgruppe), _dc.Config.Mro);
        textBoxEH.Text = EinheitClass.ToString(pos.Einheit, _dc.ConfigPrg.EhAntiSuperscript);
    }

    private Position SelectCurrentPos(int rowIndex)
    {
        var index = dataGridView.GetIndex(rowIndex);
        // Looks in all project positions, not only in _preisPositions; an empty PosIndex gives
        // null.
        return string.IsNullOrEmpty(index) ? null : _project.Positions[index];
    }

    private void GroupSelectorOnSelectedPosChanged(object sender, EventArgs e)
    {
        SetContent(_positionPreise, _nachlaesse);
    }

    #region DataGridView

    /// <summary>
    /// Datagrid initialisieren
    /// </summary>
    private void InitDataGrid()
    {
        dataGridView.InitDataTable(_dc.ConfigPrg.UiP);

        // Column order defines the layout: hidden PosIndex and F, then three price parts, unit
        // price, hidden quantity and position price.
        dataGridView.InitDataColumns("Position", "PosIndex", "F", "Stichwort", DataGridColumnExtensions.AsDecimal("Preisanteil1"), DataGridColumnExtensions.AsDecimal("Preisanteil2"), DataGridColumnExtensions.AsDecimal("Preisanteil3"), DataGridColumnExtensions.AsDecimal("Einheitspreis"), DataGridColumnExtensions.AsDecimal("Menge"), DataGridColumnExtensions.AsDecimal("Positionspreis"));

        dataGridView.SetColumn("Position", AvaProjektPreiseingabe_ColPosition, AvaDataType.String, _dc.Project.Positions.GetPosNumberDisplayLength(_dc.ConfigPrg.UiP, PosTyp.Folgeposition, AvaProjektPreiseingabe_ColPosition), false, true, true, true);
        dataGridView.SetHiddenColumn("PosIndex");
        dataGridView.SetColumn("Stichwort", AvaProjektPreiseingabe_ColStichwort, AvaDataType.String, 80, true, true, true);
        dataGridView.SetHiddenColumn("F");

        // Price-part captions come from PreisanteilNames[0..2], so the config must provide three
        // names; visibility depends on ShowPreisanteil for parts 1 to 3.
        SetPreisanteilColumn("Preisanteil1", 1, 11, _prjConfig.PreisanteilNames[0], !_editPreisanteile);
        SetPreisanteilColumn("Preisanteil2", 2, 11, _prjConfig.PreisanteilNames[1], !_editPreisanteile);
        SetPreisanteilColumn("Preisanteil3", 3, 11, _prjConfig.PreisanteilNames[2], !_editPreisanteile);

        dataGridView.SetColumnNumber("Einheitspreis", AvaProjektPreiseingabe_ColEinheitspreis, AvaDataType.Preis, 11, true, DataGridViewContentAlignment.MiddleRight);

        // Menge nicht anzeigen
        dataGridView.SetColumnNumber("Menge", AvaProjektPreiseingabe_ColMenge, AvaDataType.Decimal, 9, true, DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetColumnVisibility("Menge", false);

        dataGridView.SetColumnNumber("Positionspreis", AvaProjektPreiseingabe_ColPositionspreis, AvaDataType.Preis, 12, true, DataGridViewContentAlignment.MiddleRight);

        // Rows whose hidden F column holds "Na" get the ControlDarkDark formatting; SetRow writes
        // "Na" for positions outside the current calculation group.
        dataGridView.SetDgvFormatRules("F", new() { new AvaDgvCellFormattingSettings("Na", SystemColors.ControlDarkDark) });
        dataGridView.ContextMenuItems = new ContextMenuMapContainer();
        dataGridView.InitExportOutput(_dc, AvaProjektPreiseingabe_GridExportName);

        // Selection is keyed by PosIndex, which is the value SelectedIndex and GetIndex return.
        dataGridView.SetSingleSelect("PosIndex");
        dataGridView.SuspendRowLeaveWhenCellChanged = true;
    }

    private void SetPreisColumns()
    {
        dataGridView.SetColumnReadOnly("Preisanteil1", !_editPreisanteile);
        dataGridView.SetColumnReadOnly("Preisanteil2", !_editPreisanteile);
        dataGridView.SetColumnReadOnly("Preisanteil3", !_editPreisanteile);
        dataGridView.SetColumnReadOnly("Einheitspreis", !_editEinheitspreis);
        dataGridView.SetColumnReadOnly("Positionspreis", !_editPositionspreis);

        // A fresh jump table on each call keeps no entries from the previous mode; in every branch
        // below each column key is added at most once.
        dataGridView.CellJumpInfo = new();
        // Sprung am Dez-Punkt einrichten
        if (_editPreisanteile)
        {
            // Jumps chain the editable columns from left to right, and the last one points back to
            // the first with true, null. Example with three price parts and editable unit price
            // but not position price: Preisanteil1 to 2, 2 to 3, 3 to Einheitspreis, Einheitspreis
            // back to Preisanteil1.
            dataGridView.CellJumpInfo.Add("Preisanteil1", new EditCellJumpInfo("Preisanteil1", "Preisanteil2"));

            if (_prjConfig.Preisanteile == PreisanteileMode.DreiPreisanteile)
            {
                dataGridView.CellJumpInfo.Add("Preisanteil2", new EditCellJumpInfo("Preisanteil2", "Preisanteil3"));
            }

            if (_editEinheitspreis)
            {
                // Letzter editierbarer Preisanteil -> Nächste Spalte ist Einheitspreis
                if (_prjConfig.Preisanteile == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.CellJumpInfo.Add("Preisanteil3", new EditCellJumpInfo("Preisanteil3", "Einheitspreis"));
                }
                else
                {
                    // With two price parts Preisanteil2 is the last part, so its jump goes
                    // straight to the unit price; in three-part mode this key was already used
                    // above for the step to Preisanteil3.
                    dataGridView.CellJumpInfo.Add("Preisanteil2", new EditCellJumpInfo("Preisanteil2", "Einheitspreis"));
                }

                if (_editPositionspreis)
                {
                    dataGridView.CellJumpInfo.Add("Einheitspreis", new EditCellJumpInfo("Einheitspreis", "Positionspreis"));
                    dataGridView.CellJumpInfo.Add("Positionspreis", new EditCellJumpInfo("Positionspreis", "Preisanteil1", true, null));
                }
                else
                {
                    dataGridView.CellJumpInfo.Add("Einheitspreis", new EditCellJumpInfo("Einheitspreis", "Preisanteil1", true, null));
                }
            }
            else if (_editPositionspreis)
            {
                // Letzter editierbarer Preisanteil -> Nächste Spalte ist Positionspreis
                if (_prjConfig.Preisanteile == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.CellJumpInfo.Add("Preisanteil3", new EditCellJumpInfo("Preisanteil3", "Positionspreis"));
                }
                else
                {
                    dataGridView.CellJumpInfo.Add("Preisanteil2", new EditCellJumpInfo("Preisanteil2", "Positionspreis"));
                }

                dataGridView.CellJumpInfo.Add("Positionspreis", new EditCellJumpInfo("Positionspreis", "Preisanteil1", true, null));
            }
            else // also nur Preisanteile überschreibbar
            {
                // Sprung am Nachkommaspalten
                if (_prjConfig.Preisanteile == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.CellJumpInfo.Add("Preisanteil3", new EditCellJumpInfo("Preisanteil3", "Preisanteil1", true, null));
                }
                else
                {
                    dataGridView.CellJumpInfo.Add("Preisanteil2", new EditCellJumpInfo("Preisanteil2", "Preisanteil1", true, null));
                }
            }
        }
        else // also kein editieren auf Preisanteile
        {
            if (_editEinheitspreis)
            {
                // vom EH zum GP springen
                if (_editPositionspreis)
                {
                    dataGridView.CellJumpInfo.Add("Einheitspreis", new EditCellJumpInfo("Einheitspreis", "Positionspreis"));
                    dataGridView.CellJumpInfo.Add("Positionspreis", new EditCellJumpInfo("Positionspreis", "Einheitspreis", true, null));
                }
                else
                {
                    // Only the unit price is editable, so it gets an entry with no target column.
                    dataGridView.CellJumpInfo.Add("Einheitspreis", new EditCellJumpInfo("Einheitspreis", null));
                }
            }
            else if (_editPositionspreis)
            {
                dataGridView.CellJumpInfo.Add("Positionspreis", new EditCellJumpInfo("Positionspreis", null));
            }
        }

        dataGridView.ContextMenuItems.Add("Menge", AvaProjektPreiseingabe_ColMenge);
    }

    private void SetPreisanteilColumn(string colName, int nr, int digits, string paName, bool readOnly)
    {
        // nr is 1-based and only controls visibility; read-only is given by the caller.
        dataGridView.SetColumnNumber(colName, paName, AvaDataType.Preis, digits, readOnly, DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetColumnContentAlignment(colName, DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetColumnVisibility(colName, _prjConfig.ShowPreisanteil(true, nr));
    }

    /// <summary>
    /// Setzen des Datagridviews
    /// </summary>
    private void SetDataGridView()
    {
        // Set before clearing, because removing rows and selecting the first row raise row-leave
        // events, and reset only after the grid is complete.
        _suspendLeave = true;
        dataGridView.DataTable.Rows.Clear(); // Tabelle leeren
        _posNumbersInDataGrid = new();

        // Zeilen Einfügen
        dataGridView.DataTable.BeginLoadData();

        foreach (var pos in _preisPositions)
        {
            // Only positions inside the group chosen in the group selector become rows.
            if (!groupSelector.IsPosInSelectedGroup(pos))
            {
                continue;
            }

            var dr = dataGridView.DataTable.NewRow();
            // SetRow returns false for a printed number already shown, and that row is not added.
            var setRow = SetRow(dr, pos);
            if (setRow)
            {
                dataGridView.DataTable.Rows.Add(dr);
            }
        }

        var positionColumn = dataGridView.GetColumn("Position");

        dataGridView.DataTable.EndLoadData();

        // Sorting by the printed number runs only when the column exists and at least one row was
        // added.
        if (positionColumn != null && dataGridView.RowCount > 0)
        {
            dataGridView.Sort(positionColumn, System.ComponentModel.ListSortDirection.Ascending);
        }

        dataGridView.PerformFormat();
        // Selecting the first row runs SelectedRowChanged, which fills the quantity and unit
        // header.
        dataGridView.SelectFirstRow();
        _suspendLeave = false;
    }

    private bool SetRow(DataRow dr, Position pos)
    {
        dr.BeginEdit();

        dr["PosIndex"] = pos.PosIndex;


        // The number is printed in the united-OG form where GetUnitedOg says so, so positions from
        // different OGs can print the same number.
        var posNrPrint = pos.PrintPosNumber(_project.GetUnitedOg(pos.Hauptgruppe), "Z", false);

        // A duplicate returns before EndEdit; the new row is just dropped, and the first position
        // in _preisPositions order keeps the row. The price typed there is copied in the row-leave
        // handler to the positions GetSimilarPositionsInOgs returns.
        if (_posNumbersInDataGrid.Contains(posNrPrint))
        {
            return false;
        }

        _posNumbersInDataGrid.Add(posNrPrint);

        // Als Fremdposition in den LV-Daten markieren
        dr["F"] = _preisPositions.Contains(pos.PosIndex) && !_preisPositions[pos.PosIndex].IsPosInCalcGroup(_dc.Project.CurrentVariantengruppe) ? "Na" : "";

        dr["Position"] = posNrPrint;
        dr["Stichwort"] = pos.Stichwort;

        if (EinheitClass.IsSet(pos.Einheit))
        {
            SetRowPreis(dr, pos);
        }

        dr.EndEdit();
        return true;
    }

    private void SetRowPreis(DataRow dr, Position pos)
    {
        // Rounded to two decimals away from zero, e.g. 12.345 gives 12.35 and 12.344 gives 12.34;
        // ReadInputPrice rounds the same way, so display and input use the same quantity.
        var menge = Math.Round(_dc.Project.GetLvMenge(pos, _currentVg, _dc.Project.GetUnitedOg(pos.Hauptgruppe), _dc.Config.Mro), 2, MidpointRounding.AwayFromZero);

        dr["Menge"] = menge;

        // A position without a stored price still shows values, taken from a new PositionPreis for
        // it.
        var positionPreis = new PositionPreis(pos);
        if (_positionPreise.Contains(pos.PosIndex))
        {
            positionPreis = _positionPreise[pos.PosIndex];
        }

        // Price-part cells are filled only when the project uses price parts; otherwise they keep
        // their previous or empty values.
        if (_prjConfig.Preisanteile != PreisanteileMode.KeinePreisanteile)
        {
            // Preisanteile anzeigen
            for (var i = 0; i < 3; i++)
            {
                dr["Preisanteil" + (i + 1)] = positionPreis.GetPreisanteil(i + 1, 2);
            }
        }

        // Unit price is the total for quantity 1; position price is the total for the rounded
        // quantity.
        dr["Einheitspreis"] = positionPreis.GetGesamtpreis(1);
        dr["Positionspreis"] = positionPreis.GetGesamtpreis(menge);
    }

    private void dataGridView_SelectedRowChanged(object sender, EventArgs e)
    {
        UpdateHeaderInfo(dataGridView.SelectedRowIndex);
    }

    private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        // Wenn in der Positionsspreisspalte eine Position angesteuert wird, die nicht kalkulationsgruppenzugehörig
        // dann senden wir einen virtuellen ENTER-Press, um den Cursor um eine Schritt weiter zu schieben
        if (_editPositionspreis && dataGridView.GetColumn("Positionspreis").Index == e.ColumnIndex && !SelectCurrentPos(e.RowIndex).IsPosInCalcGroup(_currentVg))
        {
            SendKeys.Send("{ENTER}");
        }
    }

    private void dataGridViewPreis_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
        // Ignored while SetDataGridView rebuilds the rows.
        if (_suspendLeave)
        {
            return;
        }

        var pos = SelectCurrentPos(e.RowIndex);
        if (pos == null)
        {
            return;
        }

        // Taken before the price is stored so the same row can be rewritten with the stored values
        // at the end.
        var dr = FormUtils.DataRowFromDataGridViewRow(dataGridView.Rows[e.RowIndex]);

        ReadInputPrice(e.RowIndex);

        var correctedPreis = new PreisClass(_currentInputPreis);
        // An invalid price opens the modal correction dialog, and its corrected price replaces the
        // input.
        if (!_currentInputPreis.CheckPreis())
        {
            correctedPreis = CorrectInputPreis();
        }
        else if (_positionPreise.Contains(pos.PosIndex) && !_currentInputPreis.IsEqual(_positionPreise[pos.PosIndex]))
        {
            // Es wird kein Fehler angezeigt, daher können wir Preisfehler entfernen
            _priceInputErrors.RemoveError(pos);
        }

        // Replaces any stored price for the position with the checked or corrected one.
        _positionPreise[pos.PosIndex] = new(correctedPreis, pos);

        // Preis für ähnliche Positionen in anderen OGs kopieren
        foreach (var positionInGroup in LogicPos.GetSimilarPositionsInOgs(_project, pos))
        {
            // The same price goes to similar positions in other OGs; this also covers positions
            // that share a printed number and so have no row of their own.
            _positionPreise[positionInGroup.PosIndex] = new(correctedPreis, positionInGroup);
        }

        // Raised after the collection is updated, so handlers see the new prices.
        PreisChanged?.Invoke(this, EventArgs.Empty);

        // Only starts the timer; the labels change after the timer interval and the background
        // calculation.
        UpdateGroupSum();

        // SetRowPreis reads the price back from _positionPreise, so the row shows the corrected
        // values, including derived unit or position prices.
        dr.BeginEdit();

        // Im Datagrid die Preisinformation anzeigen
        SetRowPreis(dr, pos);

        dr.EndEdit();
    }

    private void ReadInputPrice(int rowIndex)
    {
        // The row-leave handler has already checked that the position exists, so
        // _currentInputPreis is always rebuilt for that call.
        var pos = SelectCurrentPos(rowIndex);
        if (pos == null)
        {
            return;
        }

        var menge = Math.Round(_dc.Project.GetLvMenge(pos, _currentVg, _dc.Project.GetUnitedOg(pos.Hauptgruppe), _dc.Config.Mro), 2, MidpointRounding.AwayFromZero);
        // Unit and position price are read from the grid first; the steps below replace the values
        // that are not editable in this mode.
        _currentInputPreis = new InputPreis(_editPreisanteile, _editEinheitspreis, _editPositionspreis, pos, menge, EinheitClass.ToString(pos.Einheit, _dc.ConfigPrg.EhAntiSuperscript))
        {
            Einheitspreis = dataGridView.GetDecimalValue(dataGridView.GetColumn("Einheitspreis").Index, rowIndex),
            Positionspreis = dataGridView.GetDecimalValue(dataGridView.GetColumn("Positionspreis").Index, rowIndex)
        };

        // Price parts are read only when parts exist and are editable; otherwise the InputPreis
        // keeps what its constructor set.
        if (_prjConfig.Preisanteile != PreisanteileMode.KeinePreisanteile && _editPreisanteile)
        {
            for (var i = 0; i < 3; i++)
            {
                _currentInputPreis.SetPreisanteil(i + 1, dataGridView.GetDecimalValue(dataGridView.GetColumn("Preisanteil" + (i + 1)).Index, rowIndex));
            }
        }

        // Wenn weder Einheitspreis noch Positionspreis editiert werden dürfen, sind die Preisanteile anhand
        // des Positionspreises zu berechnen. Andernfalls ist der Einheitspreis korrekt eingegeben worden.
        if (!_editPreisanteile)
        {
            // Without editable parts, part 1 holds the whole price. If the unit price is not
            // editable either, it is derived from the position price, e.g. 250 / 12.5 = 20, and a
            // quantity of 0 gives 0.
            if (!_editEinheitspreis)
            {
                // Einstufige Pauschalkalkulation
                _currentInputPreis.SetPreisanteil(1, _currentInputPreis.Menge != 0 ? _currentInputPreis.Positionspreis / _currentInputPreis.Menge : 0);
            }
            else
            {
                // Einstufige Einheitspreiskalkulation
                _currentInputPreis.SetPreisanteil(1, _currentInputPreis.Einheitspreis);
            }
        }

        // Wenn nur der Positionspreis editiert wird, dann berechne den Einheitspreis neu.
        // Hier muss allerdings darauf geachtet werden, dass die Preisanteile unangetastet bleiben,
        // da von der richtigen Eingabe der Preisanteile auszugehen ist, wenn diese editiert werden dürfen.
        if (!_editEinheitspreis)
        {
            // Must run after the price parts are set, since GetGesamtpreis(1) is computed from the
            // input price as filled so far.
            _currentInputPreis.Einheitspreis = _currentInputPreis.GetGesamtpreis(1);
        }

        // Wenn nur der Einheitspreis editiert wird, dann berechne den Positionspreis neu.
        // Hier muss allerdings darauf geachtet werden, dass die Preisanteile unangetastet bleiben,
        // da von der richtigen Eingabe der Preisanteile auszugehen ist, wenn diese editiert werden dürfen.
        if (!_editPositionspreis || !pos.IsPosInCalcGroup(_currentVg))
        {
            // Positionspreis wegen NA nicht editierbar, also auch nicht setzen
            _currentInputPreis.Positionspreis = _currentInputPreis.GetGesamtpreis(_currentInputPreis.Menge);
        }
    }

    private PreisClass CorrectInputPreis()
    {
        // The dialog is modal and disposed at the end of the method; CorrectedPreis is read before
        // that, and the dialog result is not checked.
        using var fse = new FormSpiegelEingabeFehler(_dc, _currentInputPreis, _prjConfig.Preisanteile, _priceInputErrors);
        fse.ShowDialog();
        return fse.CorrectedPreis;
    }

    #endregion

    private void checkBoxNachlaesse_CheckedChanged(object sender, EventArgs e)
    {
        // The sum depends on whether discounts are applied, so toggling the box recalculates it.
        UpdateGroupSum();
    }

    #region Gruppensumme

    /// <summary>
    /// Zeitverzögertes Updaten der Gruppensumme via Timer
    /// </summary>
    private void UpdateGroupSum()
    {
        // Calls arriving while the timer is already running lead to a single tick, so several
        // quick edits cause one calculation.
        timerUpdateGroupSum.Start();
    }

    private async void timerUpdateGroupSum_Tick(object sender, EventArgs e)
    {
        // Stopped first so each start gives one tick.
        timerUpdateGroupSum.Stop();

        // The calculation runs on a copy of the collection, so edits on the UI thread during the
        // await do not change the list being calculated.
        var calcPreise = new PositionPreisCollection();
        foreach (var preis in _positionPreise)
        {
            calcPreise.Add(preis);
        }

        await Task.Run(() => UpdateCalculation(calcPreise));

        // After the await the method continues on the UI thread, where the labels may be set.
        UpdateCalculationInUi();
    }

    private void UpdateCalculation(PositionPreisCollection positionPreise)
    {
        // A new result object on each run; UpdateCalculationInUi reads it only after this method
        // has finished.
        _clv = new();
        _clv.CalculateLeistungsverzeichnis(_project.CurrentVariantengruppe, LocalizationManager.GetCurrencyById(_prjConfig.Currency), _project.Positions, positionPreise, checkBoxNachlaesse.Visible && checkBoxNachlaesse.Checked ? _nachlaesse : new NachlassCollection(), _project.Varianten.ToDictionary(), _bieter, new SettingsCalculation(_dc.Config.Taxes, _dc.Config.Mro, _dc.Config.Currency));

        // Stays an empty, uncalculated object unless the project has OGs and the project or any HG
        // is united.
        _clvOgUnited = new();
        if (_project.Obergruppen.Count > 0)
        {
            if (_project.Hauptgruppen.Any(x => x.IsOgUnited) || _project.IsOgUnitedProject)
            {
                // OGs vereinen für den Fall, dass einzelne HGs oder das Projekt nur mit einer OG arbeitet
                var projectCopy = new LvProjectData(_project, fullCopy: true);
                var bieter = projectCopy.LocalBieter;
                var preise = new PositionPreisCollection();
                foreach (var preis in positionPreise)
                {
                    preise.Add(preis);
                }

                bieter.ProjectPreise = preise;
                LogicProject.UniteObergruppenForExport(_dc.Config, ref projectCopy, _dc.Config.Mro, new AvaError(""));

                // Same calculation as above, but on the united copy and with OgUnited set in the
                // settings.
                _clvOgUnited.CalculateLeistungsverzeichnis(projectCopy.CurrentVariantengruppe, LocalizationManager.GetCurrencyById(_prjConfig.Currency), projectCopy.Positions, projectCopy.LocalBieter.ProjectPreise, checkBoxNachlaesse.Visible && checkBoxNachlaesse.Checked ? _nachlaesse : new NachlassCollection(), projectCopy.Varianten.ToDictionary(), _bieter, new SettingsCalculation(_dc.Config.Taxes, _dc.Config.Mro, _dc.Config.Currency) { OgUnited = true });
            }
        }
    }

    private void UpdateCalculationInUi()
    {
        var pos = groupSelector.SelectedPos as LeistungsPosition;
        // The united result is used when the group selector's position belongs to a united OG;
        // with no LeistungsPosition selected, the HG passed is null.
        var unite = _project.GetUnitedOg(pos?.Hauptgruppe);
        var newClv = unite ? _clvOgUnited : _clv;

        // Default label value is the net offer price of the whole variant group, used when no
        // position is chosen below.
        var sum = newClv.GetCalculatedZusammenstellung(_currentVg).AngebotspreisNetto.GetGesamtpreisString(Globals.NfpPreise, 1, 2);

        if (unite && pos != null)
        {
            // In the united result the position lives under OG "01" with the same Leistungsbuch
            // and HG, so its index is rebuilt that way; if that index is missing, the original
            // position is kept.
            var newIndex = new PositionsIndexClass(pos)
            {
                Obergruppe = pos.Hauptgruppe != null ? new Obergruppe("01", "", pos.Leistungsbuch, pos.Hauptgruppe) : null
            };

            if (newClv.Positions.Contains(newIndex.PosIndex))
            {
                pos = newClv.Positions[newIndex.PosIndex] as LeistungsPosition;
            }
        }

        // An OG chosen in a united project without HGs falls back to the total sum.
        if (pos?.Typ == PosTyp.Og && unite && _project.Hauptgruppen.Count == 0)
        {
            // Wenn die OFFIZIELLE HG nicht angelegt ist, dann führt die Selektion einer OG zur Summenanzeige aller OGs minus Nachlässe
            pos = null;
        }

        if (pos != null)
        {
            // Sum of the chosen group position for the current variant group only.
            sum = newClv.GetSum(pos, new List<ICalcGroup> { _currentVg }).GetGesamtpreisString(Globals.NfpPreise, 1, 2);
        }

        if (pos != null)
        {
            labelGroupSum.Text = string.Format(AvaProjektPreiseingabe_CurrentGroupSum, pos.Typ.ShortDisplay, pos.PrintPosNumber(false), sum);
        }
        else
        {
            labelGroupSum.Text = string.Format(AvaProjektPreiseingabe_CurrentNettoSum, sum);
        }

        // Ulg prüfen und Summe bilden
        var initialPos = SelectCurrentPos(dataGridView.SelectedRowIndex);

        if (unite && initialPos != null)
        {
            var newIndex = new PositionsIndexClass(initialPos)
            {
                Obergruppe = initialPos.Hauptgruppe != null ? new Obergruppe("01", "", initialPos.Leistungsbuch, initialPos.Hauptgruppe) : null
            };

            if (newClv.Positions.Contains(newIndex.PosIndex))
            {
                initialPos = newClv.Positions[newIndex.PosIndex] as LeistungsPosition;
            }
        }

        // Cleared first, so it stays empty when the row has no ULG base position in the calculated
        // positions.
        labelUlgSum.Text = "";
        var ulgPos = initialPos?.GetBasePositionFromCollection(PosTyp.Ulg, newClv.Positions);
        if (ulgPos != null)
        {
            labelUlgSum.Text = string.Format(AvaProjektPreiseingabe_CurrentSum, ulgPos.Typ.ShortDisplay, ulgPos.PrintPosNumber(false), newClv.GetSum(ulgPos, new List<ICalcGroup> { _currentVg }).GetGesamtpreisString(Globals.NfpPreise, 1, 2));
        }
    }

    #endregion

    /// <summary>
    /// Erzwingt das Verlassen der aktuellen Zeile
    /// </summary>
    public void ForceLeaveRow()
    {
        // Runs the row-leave logic for the current row so a pending entry is stored without moving
        // the cursor; it does nothing when there is no current cell and is skipped while
        // _suspendLeave is set.
        var c = dataGridView.CurrentCell;
        if (c == null)
        {
            return;
        }

        dataGridViewPreis_RowLeave(this, new DataGridViewCellEventArgs(c.ColumnIndex, c.RowIndex));
    }

    #endregion
}
