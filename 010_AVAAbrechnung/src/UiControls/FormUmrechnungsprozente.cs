/*
 * Lets the user edit a working copy of an Umrechnungsprozente collection in a grid, and writes
 * that copy back to the caller's collection only when Okay is pressed. The constructor copies the
 * passed collection, loads the used Leistungszeitraum list and builds the Preisperioden from the
 * copy. Load sets up the labels and grid columns, then fills the grid. Adding, removing, removing
 * all and editing a start date each change the copy, rebuild the Preisperioden and refill the
 * grid, so the PP column matches the copy. Percent edits change the entry in place without a
 * refill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.GroupUi;

namespace AVAAbrechnung.UiControls;

#nullable disable

public partial class FormUmrechnungsprozente : AvaForm
{
    public event EventHandler UmrechnungsprozenteChanged;

    private readonly AbreProjectData _abreData;
    private readonly UmrechnungsprozenteCollection _pgColOrg;
    /// <summary>
    /// Working copy that every edit goes to; _pgColOrg stays untouched until CommitData.
    /// </summary>
    private readonly UmrechnungsprozenteCollection _pgCol;
    private readonly LeistungsZeitraumCollection _lzCol;
    /// <summary>
    /// Replaced by RebuildPreisperioden after each change to the copy, and read by SetDataGridView
    /// to fill the PP column.
    /// </summary>
    private PreisperiodeCollection _preisperioden;

    /// <summary>
    /// Builds a new resource manager on each call and looks the key up in this form's resources;
    /// the designer also uses it for the remove-all menu text.
    /// </summary>
    private static string UiText(string key)
    {
        return new ComponentResourceManager(typeof(FormUmrechnungsprozente)).GetString(key);
    }

    public FormUmrechnungsprozente(DataControl dc, UmrechnungsprozenteCollection pgCol)
        : base(dc)
    {
        InitializeComponent();

        _abreData = Dc.AbreData;

        _pgColOrg = pgCol;
        // Copying here is what lets Cancel discard every change made in the dialog.
        _pgCol = (UmrechnungsprozenteCollection)pgCol.ItemCopy();
        _lzCol = _abreData.GetUsedLzList();

        // The Preisperioden must exist before Load calls SetDataGridView.
        RebuildPreisperioden();
    }

    private void FormUmrechnungsprozente_Load(object sender, EventArgs e)
    {
        labelPreisbasis.Text = "Preisbasis: " + _abreData.Kenndaten.PreisbasisDate.ToShortDateString();

        leistungsteilSelector.InitializeLtSelector(Dc, false);
        leistungsteilSelector.InitData(_abreData, _abreData.SelectedLt);

        // Without two Preisanteile, the first percent field stands for the unit price and the
        // second field and its label are hidden.
        var pa2 = Dc.Config.Preisanteile == PreisanteileMode.ZweiPreisanteile;
        
        labelPa1.Text = pa2 ? Dc.Config.PreisanteilNames[0] + " %" : UiText("UnitPricePercent");
        labelPa2.Text = Dc.Config.PreisanteilNames[1] + " %";

        labelPa2.Visible = textBoxPreisanteil2.Visible = pa2;
        labelPa1.Dock = labelPa2.Dock = DockStyle.Bottom;
        
        // Replaces the designer's fixed 106-pixel widths so these two columns size to their
        // content.
        tableLayoutPanel2.ColumnStyles[1].SizeType = SizeType.AutoSize;
        tableLayoutPanel2.ColumnStyles[2].SizeType = SizeType.AutoSize;

        var labelStichtag = new Label
        {
            Name = "labelStichtag", 
            Text = UiText("DateCaption"), 
            AutoSize = true,
            Dock = DockStyle.Bottom
        };
        // Added at runtime in row 0 above the date picker in column 3.
        tableLayoutPanel2.Controls.Add(labelStichtag, 3, 0);

        InitDataGridView();
        SetDataGridView();
    }

    private void InitDataGridView()
    {
        dataGridView.InitDataTable((ParamsUi)Dc.ConfigPrg.UiP);
        // Index is hidden but acts as the row key: SetSingleSelect, SelectedIndex and GetIndex all
        // map rows back to collection entries through it.
        dataGridView.InitDataColumns("Index", "PP", "LT", "Bezeichnung", "PA1".AsDecimal(), "PA2".AsDecimal(), "StartDate");

        dataGridView.SetHiddenColumn("Index");

        dataGridView.SetColumn("LT", "LT", AvaDataType.String, 40, false, true);
        dataGridView.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 80, true);

        // Both percent columns are always created; the switch below hides PA2 when there are no
        // Preisanteile. Other modes match neither case and get no CellJumpInfo.
        for (var i = 0; i < 2; i++)
        {
            dataGridView.SetColumn("PA" + (i + 1), Dc.Config.PreisanteilNames[i] + " %", AvaDataType.Decimal6, 120, false, false);
        }

        dataGridView.SetColumn("StartDate", Properties.Resources.FormUmrechnungsprozente_ColStichtag, AvaDataType.Date, 140, false, false);
        dataGridView.SetColumn("PP", Properties.Resources.FormUmrechnungsprozente_ColPreisperiode, AvaDataType.String, 50, false, true);

        switch (Dc.Config.Preisanteile)
        {
            case PreisanteileMode.KeinePreisanteile:
                dataGridView.SetColumnVisibility("PA2", false);
                dataGridView.SetColumnHeaderText("PA1", Properties.Resources.FormUmrechnungsprozente_ColEinheitspreis + " %");
                dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
                {
                    { "PA1", new EditCellJumpInfo("PA1", "LT") }
                };
                break;
            case PreisanteileMode.ZweiPreisanteile:
                dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
                {
                    { "PA1", new EditCellJumpInfo("PA1", "PA2", false, "LT") },
                    { "PA2", new EditCellJumpInfo("PA2", "PA1", true, "LT") }
                };
                break;
        }

        dataGridView.SetSingleSelect("Index");

        dataGridView.SetDgvFormatRules("PP", new AvaDgvCellFormattingSettingsCollection
        {
            new AvaDgvCellFormattingSettings("", Color.Gray)
        });
    }

    private void SetDataGridView()
    {
        // Saved before the rows are cleared and restored after the refill, so the user's grid
        // state survives each rebuild.
        dataGridView.StoreUserState(AvaDataGridUserState.RMode.All);

        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();

        // preisperiode is carried from row to row, so a row that SetPreisperiode leaves unset
        // shows the previous row's period. lastLz is null when no Leistungszeitraum is used.
        var preisbasisDate6 = _abreData.Kenndaten.PreisbasisDate.ToDateString6("");
        var preisperiode = "";
        var lastKnownHit = false;
        var lastLz = _lzCol.LastOrDefault()?.Index;
            
        foreach (var up in _pgCol)
        {
            var row = dataGridView.DataTable.NewRow();
            
            row["Index"] = up.Index;
            row["LT"] = up.ReferenceLt.Index;
            row["Bezeichnung"] = up.ReferenceLt.Bezeichnung;
            for (var i = 0; i < 2; i++)
            {
                row["PA" + (i + 1)] = up.GetUrProzent(i + 1);
            }
            row["StartDate"] = up.StartDate.ToShortDateString();

            SetPreisperiode(ref preisperiode, up, _preisperioden, preisbasisDate6, lastLz, ref lastKnownHit);
            
            row["PP"] = preisperiode;

            dataGridView.DataTable.Rows.Add(row);
        }
            
        dataGridView.DataTable.EndLoadData();
        dataGridView.RestoreUserState();
        dataGridView.PerformFormat();

        // Remove-all is only offered when the copy holds more than one entry.
        menuRemoveAllUmrechnungsprozente.Visible = _pgCol.Count > 1;
    }

    /// <summary>
    /// Finds the first Preisperiode whose active Leistungszeitraeume contain the entry's month. If
    /// that month is the last used one, lastKnownHit is set, so later unmatched rows get the last
    /// Preisperiode. Example: row 1 matches "001" in the last used month; row 2 lies beyond every
    /// active month and becomes the last period's index. With no earlier hit, an unmatched row
    /// keeps the previous value, or "000" if none was set yet.
    /// </summary>
    private static void SetPreisperiode(ref string preisperiode, UmrechnungsprozenteEntry up, 
        PreisperiodeCollection preisperioden, string preisbasisDate6, string lastLz, ref bool lastKnownHit)
    {
        // no Preisperioden, no show
        if (preisperioden.Count == 0) return;
        // leistungsteil starts before Preisbasis, no such thing then either
        if (String.Compare(up.StartDate.ToDateString6(""), preisbasisDate6, StringComparison.Ordinal) < 0) return;
        
        // Only year and month form the key, so entries dated the 3rd and the 28th of one month map
        // to the same Leistungszeitraum.
        var lzEntry = new LeistungsZeitraum(up.StartDate.Year, up.StartDate.Month).Index;
        foreach (var pp in preisperioden)
        {
            if (!pp.ActiveLeistungszeitraeume.Contains(lzEntry)) continue;
            preisperiode = pp.Index;
            if (lastLz == lzEntry) lastKnownHit = true;
            return;
        }

        // not set, could be any beyond the last, so we're set to the last known
        if (lastKnownHit)
        {
            preisperiode = preisperioden[preisperioden.Count - 1].Index;
        }

        // not set, and no last known, before the end -> 000
        if (String.IsNullOrEmpty(preisperiode))
            preisperiode = "000";
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
        // Finishes a pending cell edit before the grid is rebuilt below.
        dataGridView.EndEdit();

        var entry = new UmrechnungsprozenteEntry
        {
            ReferenceLt = leistungsteilSelector.Value,
            StartDate = new AvaDateTime(dateTimePickerStartDate.Value, false)
        };

        entry.SetUrProzent(1, textBoxPreisanteil1.DecimalValue);
        entry.SetUrProzent(2, textBoxPreisanteil2.DecimalValue);
        
        // if the entry is already there, we allow overwriting it, but ask first 
        if (_pgCol.Contains(entry.Index) && DialogResult.Cancel == AvaMessageBox.Show(Properties.Resources.FormUmrechnungsprozente_QShouldOverwriteExistingEntry, 
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
            return;
            
        // After confirmation, assigning through the indexer stores the entry under its Index,
        // replacing any entry with the same key.
        _pgCol[entry.Index] = entry;
        
        RebuildPreisperioden();
        
        // update the UI
        SetDataGridView();
    }

    private void buttonRemove_Click(object sender, EventArgs e)
    {
        // Finishes a pending cell edit before the grid is rebuilt below.
        dataGridView.EndEdit();

        // SelectedIndex holds the hidden Index value of the selected row, or is empty when nothing
        // is selected.
        if (!String.IsNullOrEmpty(dataGridView.SelectedIndex))
        {
            _pgCol.Remove(_pgCol[dataGridView.SelectedIndex]);
            
            RebuildPreisperioden();
            
            // update the UI
            SetDataGridView();
        }
        else
        {
            FormUtils.ShowMessageBoxWarning(Properties.Resources.FormUmrechnungsprozente_SelectEntryToBeDeleted);
        }
    }
    
    private void RebuildPreisperioden()
    {
        _preisperioden = new PreisperiodeCollection(_pgCol, _lzCol, _abreData.Kenndaten.PreisbasisDate);
    }

    private void CommitData()
    {
        // Skips Update when the copy equals the original; the event is raised in both cases.
        if (!_pgColOrg.IsEqual(_pgCol))
        {
            _pgColOrg.Update(_pgCol);
        }

        UmrechnungsprozenteChanged?.Invoke(this, EventArgs.Empty);
    }

    #region events

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        CommitData();
        // Cancel only closes through its DialogResult and never reaches CommitData.
        Close();
    }

    private UmrechnungsprozenteEntry GetCurrentEntry(int rowIndex)
    {
        var index = dataGridView.GetIndex(rowIndex);
        
        // Null when the row's key is not in the copy; CellEndEdit reports that as an error.
        return !_pgCol.Contains(index) ? null : _pgCol[index];
    }

    private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        var abreError = new AvaError(Properties.Resources.FormUmrechnungsprozente_EditCell);

        var urEntry = GetCurrentEntry(e.RowIndex);
            
        if (urEntry == null)
        {
            abreError.OnError(Properties.Resources.FormUmrechnungsprozente_EditCell, ErrorType.Error, Properties.Resources.FormUmrechnungsprozente_ErrorFetchingDataObject);
        }
        else
        {
            // cast cell value
            var cellValue = dataGridView[e.ColumnIndex, e.RowIndex].Value?.ToString();

            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "PA1", "PA2"))
            {
                // Substring(2) turns the column name into the Preisanteil number, e.g. "PA2"
                // becomes 2. A parse or conversion failure is collected into abreError.
                try { urEntry.SetUrProzent(int.Parse(dataGridView.Columns[e.ColumnIndex].Name.Substring(2)), dataGridView.GetDecimalValue(e.ColumnIndex, e.RowIndex)); }
                catch (Exception t) { abreError.OnError(t); }
            }
                
            // A new start date can change the entry's key, so the collection is reindexed and the
            // grid rebuilt. This also runs when the cell is empty and no date is set. A
            // DateTime.Parse failure is caught and reported.
            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "StartDate"))
            {
                try
                {
                    if (cellValue != null)
                    {
                        var date = DateTime.Parse(cellValue);
                        urEntry.StartDate = new AvaDateTime(date, false);
                    }
                    _pgCol.UpdateIndex();
                    RebuildPreisperioden();
                    SetDataGridView();
                        
                }
                catch (Exception t)
                {
                    abreError.OnError(t);
                }
            }
        }

        // Errors collected during this edit are shown together in one report after the edit.
        abreError.ShowReportWhenError(Dc, Properties.Resources.FormUmrechnungsprozente_ErrorEditCell);
    }

    private void menuRemoveAllUmrechnungsprozente_Click(object sender, EventArgs e)
    {
        if (DialogResult.Cancel == AvaMessageBox.Show(Properties.Resources.FormUmrechnungsprozente_QShouldRemoveAllEntries, 
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
            return;
            
        // Only the working copy is cleared; the caller's collection keeps its entries unless Okay
        // is pressed.
        _pgCol.Clear();
        
        RebuildPreisperioden();
        
        SetDataGridView();
    }

    #endregion
}
