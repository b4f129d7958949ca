/*
 * Lets the user choose restrictions, sort ranks and pricing options, merges the matching
 * Aufmaßblätter into per-position sums on a worker thread, and shows the result in a grid with a
 * total; printing and Excel export work from the last result. Load copies the Zusatzauftrag
 * collection, builds the position/LZ/AKZ lists for the selector and then triggers Apply. Checkbox
 * changes and the restriction dialog rebuild those lists and trigger Apply again. Apply runs are
 * serialized through _applyRunning and _applyPending, so clicks during a run merge into one
 * follow-up run. SaveSettings copies the UI state into _currentSettings, which both the grid fill
 * and the print path read.
 */
namespace AVAAbrechnung.KostenMengen;

using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;
using LanbeVio.Config.Output;
using System.Data;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

public partial class FormKostenmengenAuswertung : AvaForm
{
    /// <summary>
    /// One instance is handed to the selector, the AmBl collection builder, the report data and the
    /// restriction dialog, so all of them work with the same restriction object.
    /// </summary>
    private readonly RechnungRestriction _rr;
    /// <summary>
    /// These three lists come from GetExistingPosLzAkzLists for the current source collection and
    /// are handed to the selector. They are recomputed whenever the source set changes.
    /// </summary>
    private List<string>? _existingPositions;
    private List<string>? _existingLz;
    private List<string>? _existingAkz;
    /// <summary>
    /// Result of the last merge that was not discarded. Its AmBr feeds the grid and the print
    /// report.
    /// </summary>
    private AbreAmBl? _amBlSums;
    /// <summary>
    /// Set only when the restriction dialog returns OK. It replaces the full collection only while
    /// checkBoxAmBlRestriction is checked.
    /// </summary>
    private AbreAmBlCollection? _currentRestrictedAmBlCol;
    /// <summary>
    /// Working copy that the Zusatzauftrag selector edits. It is assigned in Load, so SaveSettings
    /// depends on Load having reached that point.
    /// </summary>
    private ZusatzAuftragCol _zaCol = null!;
    private readonly KmaSettings _currentSettings;
    /// <summary>
    /// True while the apply loop in buttonApply_Click runs. _applyPending records clicks that
    /// arrive meanwhile, and _hasCurrentResult controls whether print and export are enabled.
    /// </summary>
    private bool _applyRunning;
    private bool _applyPending;
    private bool _hasCurrentResult;

    /// <summary>
    /// Creates a resource manager for this form on each call and returns the localized string for
    /// the key. The key is assumed to exist.
    /// </summary>
    private static string UiText(string key) => new System.ComponentModel.ComponentResourceManager(typeof(FormKostenmengenAuswertung)).GetString(key)!;

    /// <summary>
    /// Load enables the checkbox only when any Einzelrechnung exists. Exclusive Regie mode
    /// overrides the checkbox, so Einzelrechnungen are then left out.
    /// </summary>
    private bool IncludeEinzelrechnung => checkBoxIncludeEinzelrechnungen.Enabled && checkBoxIncludeEinzelrechnungen.Checked && !this.ExclusiveRegie;
    private bool IncludeRegie => checkBoxIncludeRegiepositionen.Checked && checkBoxIncludeRegiepositionen.Enabled;
    /// <summary>
    /// Depends on IncludeRegie, so unchecking the include box ends exclusive mode even if the
    /// exclusive box is still checked.
    /// </summary>
    private bool ExclusiveRegie => this.IncludeRegie && checkBoxExclusiveRegiepositionen.Checked;

    public FormKostenmengenAuswertung(DataControl dc)
        : base(dc, "WsFormKostenmengenauswertung", "6178", false)
    {
        this.InitializeComponent();
        this.checkBoxAmBlRestriction.AccessibleName = UiText("RestrictSheets");
        // The arrow images are registered with a 16x16 logical size so they are scaled to the
        // current DPI.
        this.DpiLayout.RegisterDpiAwareButtonImage(this.buttonSortUp, Resources.up, logicalImageSize: new Size(16, 16));
        this.DpiLayout.RegisterDpiAwareButtonImage(this.buttonSortDown, Resources.down, logicalImageSize: new Size(16, 16));
        this._rr = new RechnungRestriction();
        this._currentSettings = new KmaSettings();
    }

    /// <summary>
    /// Because this is an async void handler, any exception is caught here; the progress bar is
    /// hidden and print/export stay off.
    /// </summary>
    private async void FormKostenmengenauswertung_Load(object sender, System.EventArgs e)
    {
        try
        {
            // Shows the marquee and disables print/export until the first result exists.
            this.SetLoadControls(true);
            this.statusLabel.Text = Resources.FormKostenmengenAuswertung_StatusInitControls;
            // Replaces the designer's string entries with KmSortRank values, which GetSortRank
            // needs.
            this.InitListBox();
            this.checkBoxIncludeEinzelrechnungen.Enabled = this.Dc.AbreData.AzCol.ContainsAnyEinzelrechnung();
            this.checkBoxIncludeRegiepositionen.Enabled = this.Dc.AbreData.AzCol.ContainsAnyRegierechnung();

            // Each pricing option is enabled only when the data has discounts or conversion
            // percentages to apply.
            this.checkBoxConsiderNachlassAufschlag.Enabled = this.Dc.AbreData.Discounts.Count > 0;
            this.checkBoxConsiderPreisumrechnung.Enabled = this.Dc.AbreData.Umrechnungsprozente.Count > 0;

            this.InitDataGridView();
            // The collection copy and the three lists are built off the UI thread. The fields are
            // read only after the await, back on the UI thread.
            await Task.Run(
                () =>
                {
                    this._zaCol = (ZusatzAuftragCol)this.Dc.AbreData.ZusatzauftragCol.ItemCopy();
                    this.Dc.AbreData.AmBlCol.GetExistingPosLzAkzLists(
                        out this._existingPositions,
                        out this._existingLz,
                        out this._existingAkz);
                });

            // The selector needs the lists computed just above, so it is initialised only after
            // the await.
            this.kostenMengenSelector.InitControl(this.Dc, this._rr, this._existingPositions, this._existingLz, this._existingAkz);
            this.kostenMengenSelector.SetControl();
            this.zusatzauftragSelector.InitControl(this.Dc);

            this.zusatzauftragSelector.InitData(this._zaCol, this.Dc.AbreData.SelectedZa);

            // The first computation goes through the button, so the running/pending guard applies
            // to it as well.
            this.buttonApply.PerformClick();
        }
        catch (Exception)
        {
            this.SetLoadControls(false);
        }
    }

    /// <summary>
    /// While loading, print and export are off; afterwards they are enabled only if the last apply
    /// produced a result.
    /// </summary>
    private void SetLoadControls(bool set)
    {
        this.progressBar.Visible = set;
        this.buttonPrint.Enabled = !set && this._hasCurrentResult;
        this.buttonExcelExport.Enabled = !set && this._hasCurrentResult;
    }

    private void InitListBox()
    {
        this.listBoxSort.Items.Clear();
        foreach (AvaEnumType kmSortRank in KmSortRank.PosNumber.AllTypes)
        {
            this.listBoxSort.Items.Add(kmSortRank);
        }
    }

    /// <summary>
    /// List order is priority order, top item first. Items that are not KmSortRank are skipped.
    /// </summary>
    private List<KmSortRank> GetSortRank()
    {
        List<KmSortRank> sortList = [];

        foreach (object? item in this.listBoxSort.Items)
        {
            if (item is KmSortRank sortRank)
            {
                sortList.Add(sortRank);
            }
        }

        return sortList;
    }

    private void buttonSortUp_Click(object sender, EventArgs e)
    {
        MoveSelectedItemUp(this.listBoxSort);
    }

    private void buttonSortDown_Click(object sender, EventArgs e)
    {
        MoveSelectedItemDown(this.listBoxSort);
    }

    /// <summary>
    /// Index 0 and -1 (no selection) fail the check. For example, the item at 2 is removed,
    /// reinserted at 1 and reselected there.
    /// </summary>
    private static void MoveSelectedItemUp(ListBox listBox)
    {
        int selectedIndex = listBox.SelectedIndex;
        if (selectedIndex > 0)
        {
            object? selectedItem = listBox.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            listBox.Items.RemoveAt(selectedIndex);
            listBox.Items.Insert(selectedIndex - 1, selectedItem);
            listBox.SelectedIndex = selectedIndex - 1;
        }
    }

    /// <summary>
    /// With no selection, the index is -1 and passes the check, but SelectedItem is null, so the
    /// method returns. The last item fails the check.
    /// </summary>
    private static void MoveSelectedItemDown(ListBox listBox)
    {
        int selectedIndex = listBox.SelectedIndex;
        if (selectedIndex < listBox.Items.Count - 1)
        {
            object? selectedItem = listBox.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            listBox.Items.RemoveAt(selectedIndex);
            listBox.Items.Insert(selectedIndex + 1, selectedItem);
            listBox.SelectedIndex = selectedIndex + 1;
        }
    }

    private void listBoxSort_MouseDown(object sender, MouseEventArgs e)
    {
        if (this.listBoxSort.SelectedItem == null)
        {
            return;
        }

        // Starts a move drag of the selected item. DoDragDrop does not return until the drag ends.
        this.listBoxSort.DoDragDrop(this.listBoxSort.SelectedItem, DragDropEffects.Move);
    }

    private void listBoxSort_DragOver(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Move;
    }

    private void listBoxSort_DragDrop(object sender, DragEventArgs e)
    {
        // Drop coordinates arrive in screen space and are converted to list coordinates before the
        // hit test.
        Point point = this.listBoxSort.PointToClient(new Point(e.X, e.Y));
        int index = this.listBoxSort.IndexFromPoint(point);

        // If dropped outside, append to end.
        if (index < 0)
        {
            index = this.listBoxSort.Items.Count - 1;
        }

        // Only KmSortRank data is accepted; any other payload yields null and leaves the list
        // unchanged.
        object? draggedItem = e.Data?.GetData(typeof(KmSortRank));
        if (draggedItem != null)
        {
            this.listBoxSort.Items.Remove(draggedItem);
            this.listBoxSort.Items.Insert(index, draggedItem);
        }
    }

    /// <summary>
    /// Index is a hidden key that is used for single selection and for the default sort. Sample
    /// strings such as "000", "0000-0000" and "Pausch" set column widths, while Menge and Preis are
    /// decimal columns.
    /// </summary>
    private void InitDataGridView()
    {
        this.dataGridViewKm.InitDataTable(this.Dc.ConfigPrg.UiP);
        this.dataGridViewKm.InitDataColumns("Index", "Position", "AZ", "AmBl", "LZ", "AKZ", "Stichwort", "Menge".AsDecimal(), "Einheit", "Preis".AsDecimal());
        this.dataGridViewKm.SetHiddenColumn("Index");
        // Width comes from the longest displayed Folgeposition number, compared with the header
        // text.
        this.dataGridViewKm.SetColumn(
            "Position",
            Resources.FormKostenmengenAuswertung_ColPosition,
            AvaDataType.String,
            this.Dc.AbreData.Positions.GetPosNumberDisplayLength(this.Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.FormKostenmengenAuswertung_ColPosition),
            false,
            true,
            false);
        this.dataGridViewKm.SetColumn(
            "AZ",
            Resources.FormKostenmengenAuswertung_ColAz,
            AvaDataType.String,
            new[] { "000" },
            false,
            true,
            false);
        this.dataGridViewKm.SetColumn("AmBl", Resources.FormKostenmengenAuswertung_ColAmbl, AvaDataType.String, 80, false);
        this.dataGridViewKm.SetColumn(
            "LZ",
            Resources.FormKostenmengenAuswertung_ColLz,
            AvaDataType.String,
            new[] { "0000-0000" },
            false,
            true,
            false);
        this.dataGridViewKm.SetColumn("AKZ", Resources.FormKostenmengenAuswertung_ColAkz, AvaDataType.String, 80, false);
        this.dataGridViewKm.SetColumn(
            "Stichwort",
            Resources.FormKostenmengenAuswertung_ColStichwort,
            AvaDataType.String,
            90,
            true,
            true,
            false,
            false);
        this.dataGridViewKm.SetColumnNumber("Menge", Resources.FormKostenmengenAuswertung_ColMenge, AvaDataType.Menge, 9, true, false);
        this.dataGridViewKm.SetColumn(
            "Einheit",
            Resources.FormKostenmengenAuswertung_ColEinheit,
            AvaDataType.String,
            new[] { "Pausch" },
            false,
            true,
            false);
        this.dataGridViewKm.SetColumnNumber("Preis", Resources.FormKostenmengenAuswertung_ColPreis, AvaDataType.Preis, 11, true, false);

        this.dataGridViewKm.SetSingleSelect("Index");
        this.dataGridViewKm.InitExportOutput(this.Dc, Resources.FormKostenmengenAuswertung_ExportTitle);
    }

    /// <summary>
    /// The AmBl column is shown only when sorting by Aufmaßblatt.
    /// </summary>
    private void SetColumVisibility()
    {
        this.dataGridViewKm.SetColumnVisibility("AmBl", this.checkBoxSortByAmbl.Checked);
    }

    /// <summary>
    /// Rebuilds all rows from _amBlSums.AmBr using the current settings and _rr, and collects
    /// problems in ae. BeginLoadData/EndLoadData wrap the bulk insert. Cells with no Az, AmBl, Akz
    /// or Menge stay empty.
    /// </summary>
    private void SetDataGridView(AvaError ae)
    {
        this.dataGridViewKm.DataTable!.Rows.Clear();
        this.dataGridViewKm.DataTable.BeginLoadData();

        KmDataCollection kmDataCollection = KmDataCollection.InitFromAmBr(this.Dc, this._amBlSums!.AmBr!, this._currentSettings, this._rr, ae);
        foreach (KmData kmData in kmDataCollection)
        {
            DataRow r = this.dataGridViewKm.DataTable.NewRow();
            r["Index"] = kmData.Index;
            r["Position"] = kmData.PosNumber;
            if (kmData.Az != null)
            {
                r["AZ"] = kmData.Az.Index;
            }
            if (kmData.AmBl != null)
            {
                r["AmBl"] = kmData.AmBl.Index;
            }
            r["LZ"] = kmData.Lz!;
            if (kmData.Akz != null)
            {
                r["AKZ"] = kmData.Akz.Index;
            }
            r["Stichwort"] = kmData.Stichwort!;
            if (kmData.Menge.HasValue)
            {
                r["Menge"] = kmData.Menge;
            }
            r["Einheit"] = kmData.Einheit?.ToString() ?? "";
            // A row without a quantity is priced as one unit; for example, Menge null calls
            // GetGesamtpreis(1).
            r["Preis"] = kmData.Preis.GetGesamtpreis(kmData.Menge ?? decimal.One);

            this.dataGridViewKm.DataTable.Rows.Add(r);
        }

        this.dataGridViewKm.DataTable.EndLoadData();
        // Sorting by Index shows rows in collection order and replaces any column sort the user
        // applied.
        this.dataGridViewKm.Sort(this.dataGridViewKm.GetColumn("Index"), System.ComponentModel.ListSortDirection.Ascending);

        this.textBoxGesamtpreis.Text = string.Format(Resources.FormKostenmengenAuswertung_GesamtX, kmDataCollection.TotalSum.GetGesamtpreisString(this.Dc.ConfigPrg.UiP));
    }

    /// <summary>
    /// SaveControl runs before _rr.AllowedAz is read below.
    /// </summary>
    private void SaveSettings()
    {
        this.kostenMengenSelector.SaveControl();
        // Uses the last allowed AZ as an int, or the current AZ id when AllowedAz is null.
        this._currentSettings.LastAz = this._rr.AllowedAz != null ? this._rr.AllowedAz.Last().StringToInt() : this.Dc.AbreData.CurrentAz.Id;
        this._currentSettings.SortRanks = this.GetSortRank();
        this._currentSettings.SortByAmBl = this.checkBoxSortByAmbl.Checked;
        this._currentSettings.RestrictAmBl = this.checkBoxAmBlRestriction.Checked;
        this._currentSettings.NoRounding = this.checkBoxNoRounding.Checked;
        this._currentSettings.ConsiderNachlassAufschlag = this.checkBoxConsiderNachlassAufschlag.Checked;
        this._currentSettings.ConsiderPreisumrechnung = this.checkBoxConsiderPreisumrechnung.Checked;
        this._currentSettings.OnlySums = this.checkBoxOnlySums.Checked;
        this._currentSettings.IncludeEinzelrechnungen = this.IncludeEinzelrechnung;
        this._currentSettings.IncludeRegiepositionen = this.IncludeRegie;
        this._currentSettings.ExclusiveRegiepositionen = this.ExclusiveRegie;
        // A null ActiveCalcGroups stands for all groups. Otherwise the list holds the active
        // groups, and null entries stay null.
        if (this._zaCol.All(z => z.Applied) && this.zusatzauftragSelector.HauptauftragActive)
        {
            // Empty - calc every ZA
            this._currentSettings.ActiveCalcGroups = null;
        }
        else
        {
            this._currentSettings.ActiveCalcGroups = this._zaCol
                .GetActiveList(this.zusatzauftragSelector.HauptauftragActive)
                .Select(group =>
                {
                    // Entries are mapped by Index back to the live collection, so the settings
                    // refer to the real groups and not the working copy.
                    return group == null ? null : (ICalcGroup)this.Dc.AbreData.ZusatzauftragCol[group.Index];
                })
                .ToList();
        }
    }

    /// <summary>
    /// A click during a run only sets _applyPending. The loop then runs again, so clicks 2 and 3
    /// during run A lead to exactly one run B. Looping stops once the form is disposed.
    /// </summary>
    private async void buttonApply_Click(object sender, EventArgs e)
    {
        if (this._applyRunning)
        {
            this._applyPending = true;
            return;
        }

        this._applyRunning = true;
        try
        {
            do
            {
                this._applyPending = false;
                await this.RunApplyAsync();
            }
            while (this._applyPending && !this.IsDisposed && !this.Disposing);
        }
        finally
        {
            this._applyRunning = false;
        }
    }

    private async Task RunApplyAsync()
    {
        try
        {
            this._hasCurrentResult = false;
            this.SetLoadControls(true);
            AvaError ae = new(UiText("CalculationTitle"));

            this.statusLabel.SendNonDecayMessage(UiText("Updating"));
            // Save our current settings
            bool restrictAmBl = this.checkBoxAmBlRestriction.Checked;
            bool sortByAmBl = this.checkBoxSortByAmbl.Checked;
            // Settings and _rr are brought up to date before the source collection is built from
            // them.
            SaveSettings();

            // The spread copies the restricted collection into a new one for the worker.
            AbreAmBlCollection sources = restrictAmBl && this._currentRestrictedAmBlCol != null
                ? [.. this._currentRestrictedAmBlCol]
                : this.Dc.AbreData.GetAmBlCollectionFull(this.IncludeEinzelrechnung, this.ExclusiveRegie, this.IncludeRegie, this._rr);

            AbreAmBl currentAmBlSum = await Task.Run(() =>
            {
                return Logics.LogicAmBl.MergeAllPosition(
                    sources,
                    AusmassblattMengenMode.PerGroup,
                    ae,
                    sortByAmBl,
                    true);
            });

            // A newer request or a closed form makes this result stale. It is dropped without
            // touching the grid, and finally still runs.
            if (this._applyPending || this.IsDisposed || this.Disposing)
            {
                return;
            }

            this._amBlSums = currentAmBlSum;
            this.SetColumVisibility();
            this.SetDataGridView(ae);
            // Print and export stay disabled when the merge produced no AmBr.
            this._hasCurrentResult = this._amBlSums?.AmBr != null;

            ae.ShowReportConfirmationInStatusOrError(
                this.Dc,
                this.statusLabel,
                UiText("Updated"),
                UiText("UpdateError"),
                false);
        }
        catch (Exception)
        {
            // Abort
        }
        finally
        {
            // Controls are not touched once the form is being or has been disposed.
            if (!this.IsDisposed && !this.Disposing)
            {
                this.SetLoadControls(false);
            }
        }
    }

    private void buttonExcelExport_Click(object sender, EventArgs e)
    {
        // The file name is the project's export name with "-Auswertung" appended.
        DataGridViewExporter.ExportDataGridToExcel(
            this.Dc,
            this.dataGridViewKm,
            this.Dc.AbreData.Id.ExportFilename + "-Auswertung");
    }

    private void buttonClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void checkBoxIncludeEinzelrechnungen_CheckedChanged(object sender, EventArgs e)
    {
        ReInitKostenMengenSelector();
    }

    private void checkBoxRegieInclude_CheckedChanged(object sender, EventArgs e)
    {
        // The exclusive box is usable only while the include box is both checked and enabled.
        this.checkBoxExclusiveRegiepositionen.Enabled = this.checkBoxIncludeRegiepositionen.Checked && this.checkBoxIncludeRegiepositionen.Enabled;
        ReInitKostenMengenSelector();
    }

    private void checkBoxExclusiveRegiepositionen_CheckedChanged(object sender, EventArgs e)
    {
        ReInitKostenMengenSelector();
    }

    private void checkBoxAmBlRestriction_CheckedChanged(object sender, EventArgs e)
    {
        // The dialog button is usable only while the restriction is on.
        this.buttonRestrictAmbl.Enabled = this.checkBoxAmBlRestriction.Checked;
        ReInitKostenMengenSelector();
    }

    /// <summary>
    /// Builds the full collection, but uses the dialog's selection instead when the restriction is
    /// checked and a selection exists. It then refreshes the selector's lists and re-applies.
    /// </summary>
    private void ReInitKostenMengenSelector()
    {
        AbreAmBlCollection col = this.Dc.AbreData.GetAmBlCollectionFull(this.IncludeEinzelrechnung, this.ExclusiveRegie, this.IncludeRegie, this._rr);
        if (this.checkBoxAmBlRestriction.Checked && this._currentRestrictedAmBlCol != null)
        {
            col = this._currentRestrictedAmBlCol;
        }

        col.GetExistingPosLzAkzLists(out this._existingPositions, out this._existingLz, out this._existingAkz);
        this.kostenMengenSelector.InitControl(this.Dc, this._rr, this._existingPositions, this._existingLz, this._existingAkz);
        this.kostenMengenSelector.SetControl();
        // If an apply is running, this click only marks a follow-up run as pending.
        this.buttonApply.PerformClick();
    }

    private void buttonRestrictAmBl_Click(object sender, EventArgs e)
    {
        // The dialog receives the current AZ and Regie/Einzelrechnung filters. A previous
        // selection is preselected, and only OK replaces it.
        FormKostenmengenAuswertungAmBlRestriction form = new(
            this.Dc,
            this._rr.AllowedAz,
            this.IncludeRegie,
            this.ExclusiveRegie,
            this.IncludeEinzelrechnung);

        if (this._currentRestrictedAmBlCol != null)
        {
            form.SetSelectedAmBl(this._currentRestrictedAmBlCol);
        }

        if (form.ShowDialog() == DialogResult.OK)
        {
            this._currentRestrictedAmBlCol = form.AmBlCollection;
            this.ReInitKostenMengenSelector();
        }
    }

    private void buttonPrint_Click(object sender, EventArgs e)
    {
        // Printing is refused while computing or when no merge result is available.
        if (this._applyRunning || !this._hasCurrentResult || this._amBlSums?.AmBr == null)
        {
            this.statusLabel.SendNonDecayMessage(UiText("StillCalculating"));
            return;
        }

        AvaError ae = new(UiText("PrintCalculationTitle"));
        // Report data is rebuilt from the stored AmBr with freshly saved settings. Options changed
        // since the last apply therefore reach the report, while the merged sums stay those of the
        // last apply.
        this.SaveSettings();
        KmDataCollection reportData = KmDataCollection.InitFromAmBr(this.Dc, this._amBlSums.AmBr!, this._currentSettings, this._rr, ae);
        // When this returns false, printing stops.
        if (!ae.ShowReportWhenError(this.Dc, UiText("PrintCalculationError"), false))
        {
            return;
        }

        FormPrintKostenmengenAuswertung form = new(
            this.Dc,
            reportData,
            this._currentSettings,
            this.Dc.Config.DpKostenmengenAuswertung);
        form.ShowDialog();
    }
}
