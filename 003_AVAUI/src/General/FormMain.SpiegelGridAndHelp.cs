/*
 * Builds and drives the price-comparison grid of bidders and wires the surrounding bidder buttons,
 * help lookup, timers and debug box. InitDataGridSpiegel defines the grid's columns and a context
 * menu for showing or hiding amount columns, stores each toggle in Dc.ConfigPrg, and reapplies the
 * stored flags. RefreshSpiegel runs CalculateSpiegel on a background task, then rebuilds the rows,
 * and AddSpiegelRow turns one bidder's calculated summary into a row. Clicks and selection in the
 * grid copy the checkbox states into each bidder's IsActive and set
 * Dc.Project.Spiegel.CurrentBieter, and the edit and delete buttons check the selection through
 * SelectBieter before opening dialogs. The calculation timers and the help-index mapping dispatch
 * on Dc.CurrentModule and on the component under help.
 */
using System.Collections.Concurrent;
using System.Data;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.TextBrowser;
using static AVALibrary.TextBrowser.FormPositionSelection;
using AVAUI.Spiegel;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Kernel;

namespace AVAUI.General;

/// <summary>
/// Allgemeine Klasse FormMain.
/// </summary>
public partial class FormMain : AvaForm, IPosInsertCallback, ISearchControlPosition
{
    /// <summary>
    /// Erstellt und stellt die Datagridview für den Preisspiegel dar
    /// </summary>
    private void InitDataGridSpiegel()
    {
        // The column keys passed to InitDataColumns are reused by the SetColumn calls,
        // ContextMenuItems, SetColumnVisibility and the dr[...] writes in AddSpiegelRow, so
        // renaming a column means changing it in all of these places.
        dataGridViewSpiegel.EnableCompactMode = true;
        dataGridViewSpiegel.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridViewSpiegel.InitDataColumns(
        [
            "Cb".AsBool(),
            "Nr",
            "Bezeichnung",
            "LvSumme".AsDecimal(),
            "Endnachlass%".AsDecimal(),
            "Endnachlass".AsDecimal(),
            "Nettosumme".AsDecimal(),
            "USt".AsDecimal(),
            "Bruttosumme".AsDecimal(),
            "Skonto".AsDecimal(),
            "Endsumme".AsDecimal(),
            "Punktebewertung".AsDecimal()
        ]);

        // "Cb" holds each bidder's IsActive flag; UpdateBieterSelection reads it back and the
        // CellFormatting handler bolds rows where it is checked.
        dataGridViewSpiegel.SetCheckboxColumn("Cb", true, 0, false, null, "", 40);

        // AddSpiegelRow writes Nr as two-digit text, and UpdateBieterSelection and the
        // CellFormatting handler parse it back to an int.
        dataGridViewSpiegel.SetColumnNumber("Nr", Properties.Resources.FormMain_SpiegelColNr, AvaDataType.TypeInt, 5, true, DataGridViewContentAlignment.MiddleCenter, true);
        dataGridViewSpiegel.SetColumn("Bezeichnung", Properties.Resources.FormMain_SpiegelColBezeichnung, AvaDataType.TypeString, 30, true, true, true);

        dataGridViewSpiegel.SetColumnNumber("LvSumme", Properties.Resources.FormMain_SpiegelColEndsumme, AvaDataType.TypeMoney, 15, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("LvSumme", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Endnachlass%", Properties.Resources.FormMain_SpiegelColEndNachlassPercent, AvaDataType.TypePercent, 7, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Endnachlass%", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Endnachlass", Properties.Resources.FormMain_SpiegelColEndNachlass, AvaDataType.TypeMoney, 14, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Endnachlass", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Nettosumme", Properties.Resources.FormMain_SpiegelColNettosumme, AvaDataType.TypeMoney, 15, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Nettosumme", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("USt", Properties.Resources.FormMain_SpiegelColUst, AvaDataType.TypeMoney, 14, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("USt", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Bruttosumme", Properties.Resources.FormMain_SpiegelColBruttosumme, AvaDataType.TypeMoney, 15, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Bruttosumme", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Skonto", Properties.Resources.FormMain_SpiegelColSkonto, AvaDataType.TypeMoney, 14, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Skonto", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Endsumme", Properties.Resources.FormMain_SpiegelColAngebotsendsumme, AvaDataType.TypeMoney, 15, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Endsumme", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetColumnNumber("Punktebewertung", Properties.Resources.FormMain_SpiegelColPunktebewertung, AvaDataType.TypeFactor, 6, true, DataGridViewContentAlignment.MiddleRight, true);
        dataGridViewSpiegel.SetColumnContentAlignment("Punktebewertung", DataGridViewContentAlignment.MiddleRight);
        dataGridViewSpiegel.SetSingleSelect("Nr", false);

        // Only the seven amount columns are offered in the context menu; each item is keyed by its
        // column name, which the switch in DataGridViewSpiegelOnColumnVisibilityChanged matches to
        // a config flag. Cb, Nr, Bezeichnung, Endsumme and Punktebewertung cannot be hidden here.
        dataGridViewSpiegel.ContextMenuItems = new();
        dataGridViewSpiegel.ContextMenuItems.Add("LvSumme", Properties.Resources.FormMain_SpiegelColEndsumme);
        dataGridViewSpiegel.ContextMenuItems.Add("Endnachlass%", Properties.Resources.FormMain_SpiegelColEndNachlassPercent);
        dataGridViewSpiegel.ContextMenuItems.Add("Endnachlass", Properties.Resources.FormMain_SpiegelColEndNachlass);
        dataGridViewSpiegel.ContextMenuItems.Add("Nettosumme", Properties.Resources.FormMain_SpiegelColNettosumme);
        dataGridViewSpiegel.ContextMenuItems.Add("USt", Properties.Resources.FormMain_SpiegelColUst);
        dataGridViewSpiegel.ContextMenuItems.Add("Bruttosumme", Properties.Resources.FormMain_SpiegelColBruttosumme);
        dataGridViewSpiegel.ContextMenuItems.Add("Skonto", Properties.Resources.FormMain_SpiegelColSkonto);
        dataGridViewSpiegel.ColumnVisibilityChanged += DataGridViewSpiegelOnColumnVisibilityChanged;
        dataGridViewSpiegel.InitExportOutput(Dc, Properties.Resources.FormMain_DataGridSpiegelExportName);
        dataGridViewSpiegel.SetNoDataLabel(new System.ComponentModel.ComponentResourceManager(typeof(FormMain)).GetString("SpiegelNoBieter"));

        // Runs after all columns and menu items exist, so the stored Dc.ConfigPrg flags decide the
        // starting visibility.
        SetDataGridViewSpiegelVisibility();
    }

    /// <summary>
    /// Update column visibility in dgv Preisspiegel
    /// </summary>
    private void DataGridViewSpiegelOnColumnVisibilityChanged(object sender, EventArgsTyped<ToolStripMenuItem> e)
    {
        // The menu item's Name is the column key given to ContextMenuItems.Add, and its new
        // Checked state becomes the stored flag; a name matching no case changes nothing.
        switch (e.Value.Name)
        {
            case "LvSumme":
                Dc.ConfigPrg.FMainSpiegelShowLvSumme = e.Value.Checked;
                break;
            case "Endnachlass%":
                Dc.ConfigPrg.FMainSpiegelShowEndnachlassPercent = e.Value.Checked;
                break;
            case "Endnachlass":
                Dc.ConfigPrg.FMainSpiegelShowEndnachlass = e.Value.Checked;
                break;
            case "Nettosumme":
                Dc.ConfigPrg.FMainSpiegelShowNettosumme = e.Value.Checked;
                break;
            case "USt":
                Dc.ConfigPrg.FMainSpiegelShowUst = e.Value.Checked;
                break;
            case "Bruttosumme":
                Dc.ConfigPrg.FMainSpiegelShowBruttosumme = e.Value.Checked;
                break;
            case "Skonto":
                Dc.ConfigPrg.FMainSpiegelShowSkonto = e.Value.Checked;
                break;
        }
    }

    /// <summary>
    /// Setzt die Sichtbarkeit von Spalten im Preisspiegel
    /// </summary>
    private void SetDataGridViewSpiegelVisibility()
    {
        // Uses the same column-to-flag pairs as the switch above, so a new toggleable column needs
        // a menu item, a switch case and a line here.
        dataGridViewSpiegel.SetColumnVisibility("LvSumme", Dc.ConfigPrg.FMainSpiegelShowLvSumme);
        dataGridViewSpiegel.SetColumnVisibility("Endnachlass%", Dc.ConfigPrg.FMainSpiegelShowEndnachlassPercent);
        dataGridViewSpiegel.SetColumnVisibility("Endnachlass", Dc.ConfigPrg.FMainSpiegelShowEndnachlass);
        dataGridViewSpiegel.SetColumnVisibility("Nettosumme", Dc.ConfigPrg.FMainSpiegelShowNettosumme);
        dataGridViewSpiegel.SetColumnVisibility("USt", Dc.ConfigPrg.FMainSpiegelShowUst);
        dataGridViewSpiegel.SetColumnVisibility("Bruttosumme", Dc.ConfigPrg.FMainSpiegelShowBruttosumme);
        dataGridViewSpiegel.SetColumnVisibility("Skonto", Dc.ConfigPrg.FMainSpiegelShowSkonto);
    }

    /// <summary>
    /// Berechnung und Anzeige der Ergebnisse im Angebotsspiegel
    /// </summary>
    private void RefreshSpiegel()
    {
        // Without a pending update the method returns without recalculating or touching the grid.
        if (!_spiegelUpdatePending)
        {
            return;
        }

        // The first visible row is saved before the rebuild so the user's scroll position can be
        // restored afterwards.
        var scrollindex = dataGridViewSpiegel.FirstDisplayedScrollingRowIndex;

        SetFormBeforeSpiegelUpdate();

        try
        {
            // CalculateSpiegel runs on a thread-pool task while the UI thread loops on
            // Application.DoEvents, so the form keeps painting and handling input and other event
            // handlers can run before the loop ends.
            var calculate = Task.Run(CalculateSpiegel);
            while (!calculate.IsCompleted)
            {
                Application.DoEvents();
            }
        }
        catch (Exception)
        {
        }

        // The rows are rebuilt only once the calculation task has completed.
        SetDataGridViewSpiegel();

        // The saved index is restored only if it is still valid. For example, if the view was
        // scrolled to row 12 and only 10 rows remain, the default position is kept. -1 means no
        // row was displayed.
        if (scrollindex != -1 && scrollindex < dataGridViewSpiegel.RowCount)
        {
            dataGridViewSpiegel.FirstDisplayedScrollingRowIndex = scrollindex;
        }
    }

    /// <summary>
    /// Chooses the bidder's summary in a fixed order: the custom Zusammenstellung of the calculated
    /// Spiegel variant for the selected variant, then the bidder's calculated LV summary for that
    /// variant, and otherwise a new empty CalculatedZusammenstellung, so every bidder still gets a
    /// row.
    /// </summary>
    private void AddSpiegelRow(BieterSpiegel bieter)
    {
        CalculatedZusammenstellungBase zs;

        if (_cs.GetCalculatedSpiegelVariante(comboBoxVariante.Value, false).Zusammenstellung.TryGetValue(
                bieter.BieterNumber, out var customZs))
        {
            zs = customZs;
        }
        else if (_cs.CalculatedLvs.ContainsKey(bieter.BieterNumber))
        {
            zs = _cs.CalculatedLvs[bieter.BieterNumber].GetCalculatedZusammenstellung(comboBoxVariante.Value, false);
        }
        else
        {
            zs = new CalculatedZusammenstellung();
        }

        // The new row is appended at the end of the DataTable, so rows appear in the order in
        // which this method is called.
        var dr = dataGridViewSpiegel.DataTable.NewRow();

        dr["Cb"] = bieter.IsActive;
        dr["Nr"] = bieter.BieterNumber.ToString("00");
        dr["Bezeichnung"] = bieter.Name;
        dr["LvSumme"] = zs.AngebotspreisNetto.Gesamtpreis;
        // This is the signed change from the net price to the net price after end discount; for
        // example, 10,000 and 9,500 give -5.
        dr["Endnachlass%"] = GetPercentDiscount(zs.AngebotspreisNetto, zs.AngebotspreisNettoAfterEndDiscount);
        dr["Endnachlass"] = zs.EndDiscount.Gesamtpreis;
        dr["Nettosumme"] = zs.AngebotspreisNettoAfterEndDiscount.Gesamtpreis;
        // USt is derived as gross minus net after end discount; for example, 11,900 − 10,000 gives
        // 1,900.
        dr["USt"] = zs.AngebotspreisBrutto.Gesamtpreis - zs.AngebotspreisNettoAfterEndDiscount.Gesamtpreis;
        dr["Bruttosumme"] = zs.AngebotspreisBrutto.Gesamtpreis;
        dr["Skonto"] = zs.SkontoPreis.Gesamtpreis;
        dr["Endsumme"] = zs.AngebotspreisBruttoAfterSkonto.Gesamtpreis;

        // Punktebewertung is filled only when _csPunkte exists; otherwise the cell keeps the new
        // row's default.
        if (_csPunkte != null)
        {
            dr["Punktebewertung"] = _csPunkte.GetZuschlagskriterienSum(bieter, comboBoxVariante.Value);
        }

        dataGridViewSpiegel.DataTable.Rows.Add(dr);
    }

    /// <summary>
    /// Returns the percentage change of discountedPreis relative to lvPreis. It is negative when
    /// the discounted price is lower: for 2,000 and 1,800 the difference is -200, and -200 / 2,000
    /// × 100 gives -10.
    /// </summary>
    private static decimal GetPercentDiscount(ErgebnisPreis lvPreis, ErgebnisPreis discountedPreis)
    {
        var difference = discountedPreis.Gesamtpreis - lvPreis.Gesamtpreis;

        // With no difference, or with a zero base price, the result is zero directly.
        if (difference == decimal.Zero || lvPreis.Gesamtpreis == decimal.Zero)
        {
            return decimal.Zero;
        }

        // Division happens before the multiplication, in decimal, and the result is not rounded
        // here.
        return difference / lvPreis.Gesamtpreis * 100m;
    }

    private void dataGridViewSpiegel_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Every cell of a row reads that row's Cb and Nr values, so the bold style and the colour
        // apply to the whole row.
        var chbValue = dataGridViewSpiegel["Cb", e.RowIndex].Value;
        if (chbValue is true)
        {
            e.CellStyle.Font = new Font(dataGridViewSpiegel.Font, FontStyle.Bold);
        }

        // A null Nr value becomes a null string, TryParse fails, and no colour is set. Only rows
        // whose Nr parses to 98 or 99 turn blue.
        if (int.TryParse(dataGridViewSpiegel["Nr", e.RowIndex].Value?.ToString(), out var number) && number is 99 or 98)
        {
            e.CellStyle.ForeColor = Color.Blue;
        }
    }

    /// <summary>
    /// The checkbox states are copied into IsActive first, so UpdateSpiegel works with the new set
    /// of active bidders.
    /// </summary>
    private void dataGridViewSpiegel_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        UpdateBieterSelection();
        UpdateSpiegel(sender, e);
    }

    /// <summary>
    /// Bieter anklicken
    /// </summary>
    private void dataGridViewSpiegel_SelectionChanged(object sender, EventArgs e)
    {
        // Without a price comparison in the project, selection changes are ignored.
        if (Dc.Project.Spiegel == null)
        {
            return;
        }

        // CurrentBieter becomes null for virtual bidders, for other modules or when there is no
        // current cell, and this disables the edit and delete buttons.
        Dc.Project.Spiegel.CurrentBieter = GetCurrentBieter();

        var active = Dc.Project.Spiegel.CurrentBieter != null;

        buttonEditBieter.Enabled = active;
        buttonDeleteBieter.Enabled = active;

        CallFormLangtext(true, null, dataGridViewMain);
    }

    /// <summary>
    /// The dialog works on Dc.Project.Spiegel.CurrentBieter; whenever it raises FormMainUpdate,
    /// UpdateSpiegel runs, and the dialog is disposed after it closes.
    /// </summary>
    private void CallFormBieterEdit(bool fromNew)
    {
        using var fse = new FormSpiegelPreiseingabe(Dc, Dc.Project.Spiegel.CurrentBieter, fromNew);
        fse.FormMainUpdate += UpdateSpiegel;
        fse.ShowDialog();
    }

    /// <summary>
    /// Returns true when the calling action may go on. If any active bidder is required but the
    /// comparison has bidders and none is both active and non-virtual, it warns and stops. A
    /// current row bidder becomes CurrentBieter. Without one, it warns about an empty comparison or
    /// a missing selection depending on the flags. For example, the edit button passes (true,
    /// false, true): with two bidders and no row selected, it shows NoBieterSelected and returns
    /// false.
    /// </summary>
    private bool SelectBieter(bool warningIfNotSelectedSingle, bool warningIfNotSelectedAny, bool warningIfNoSpiegel)
    {
        if (warningIfNotSelectedAny && Dc.Project.Spiegel != null && Dc.Project.Spiegel.BieterDictionary.Count > 0)
        {
            if (!Dc.Project.Spiegel.BieterDictionary.Values.Any(bs =>
                    bs.IsActive && !bs.IsVirtualBieter))
            {
                FormUtils.ShowMessageBoxWarning(Properties.Resources.FormMain_NoBietersSelected);
                return false;
            }
        }

        if (GetCurrentBieter() != null)
        {
            Dc.Project.Spiegel.CurrentBieter = GetCurrentBieter();

            // The checkbox states are synced into IsActive before the active check below reads
            // them.
            UpdateBieterSelection();

            if (warningIfNotSelectedAny)
            {
                // This check counts virtual bidders too, unlike the earlier Any check, which
                // ignores them.
                if (Dc.Project.Spiegel.BieterDictionary.Values.All(bs => !bs.IsActive))
                {
                    FormUtils.ShowMessageBoxWarning(Properties.Resources.FormMain_NoBietersSelected);
                    return false;
                }
            }

            return true;
        }

        if ((Dc.Project.Spiegel == null || Dc.Project.Spiegel.BieterDictionary.Count == 0) && warningIfNoSpiegel)
        {
            FormUtils.ShowMessageBoxWarning(Properties.Resources.FormMain_PreisspiegelEmpty);
        }
        else if (warningIfNotSelectedSingle)
        {
            FormUtils.ShowMessageBoxWarning(Properties.Resources.NoBieterSelected);
        }
        else
        {
            // With no single selection required and the comparison not reported as empty, the call
            // succeeds even though no bidder is current.
            return true;
        }

        return false;
    }

    private void buttonNeuBieter_Click(object sender, EventArgs e)
    {
        // The price comparison is created for the project the first time a bidder is added.
        Dc.Project.Spiegel ??= new PreisSpiegel(Dc.Project);

        using var fse = new FormSpiegelNeuerBieter(Dc);
        if (fse.ShowDialog() == DialogResult.OK)
        {
            // After OK the grid is refreshed, and if the dialog left a current bidder, price entry
            // opens for it with fromNew set to true.
            RefreshSpiegel();

            if (Dc.Project.Spiegel.CurrentBieter != null)
            {
                CallFormBieterEdit(true);
            }
        }
    }

    private void buttonEditBieter_Click(object sender, EventArgs e)
    {
        if (!SelectBieter(true, false, true))
        {
            return;
        }

        CallFormBieterEdit(false);
    }

    private void buttonDeleteBieter_Click(object sender, EventArgs e)
    {
        if (!SelectBieter(true, false, true))
        {
            return;
        }

        // With these arguments, SelectBieter returns true only after it has set CurrentBieter from
        // a non-null row bidder, so Name can be read here.
        var confirmed = AvaMessageBox.Show(
            string.Format(Properties.Resources.FormMain_ConfirmationDeleteBieter,
                Dc.Project.Spiegel.CurrentBieter.Name),
            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (confirmed == DialogResult.Yes)
        {
            // The current bidder is removed from the project before UpdateSpiegel recalculates and
            // redraws the comparison.
            LogicProject.DeleteCurrentBieter(Dc.Project);
            UpdateSpiegel(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Preisspiegel-Auswertung.
    /// </summary>
    private void buttonAuswertung_Click(object sender, EventArgs e)
    {
        CallSpiegelAuswertung();
    }

    private PositionsLueckenDictionary GetBieterLueckenDictionary()
    {
        // The gap dictionary is returned only in the Spiegel module; in Leistungsbuch,
        // GetCurrentBieter may find a bidder but null is returned.
        if (Dc.CurrentModule == ProgramModule.Spiegel && GetCurrentBieter() != null)
        {
            return GetCurrentBieter().LueckenDictionary;
        }

        return null;
    }

    private void UpdateBieterSelection()
    {
        foreach (DataRow r in dataGridViewSpiegel.DataTable.Rows)
        {
            // Each row's Nr is parsed back to a bidder number, and rows with no matching bidder
            // are skipped. Only a Cb value of exactly true makes a bidder active; false or an
            // empty cell deactivates it.
            if (int.TryParse(r["Nr"].ToString(), out var bieterNumber) && Dc.Project.Spiegel.BieterDictionary.TryGetValue(bieterNumber, out var bieter))
            {
                bieter.IsActive = r["Cb"] is true;
            }
        }
    }

    private BieterSpiegel GetCurrentBieter()
    {
        // A bidder is looked up only in the Spiegel or Leistungsbuch module, with a current cell
        // on a real row and an existing comparison.
        if ((Dc.CurrentModule is not (ProgramModule.Spiegel or ProgramModule.Leistungsbuch)) || (dataGridViewSpiegel.CurrentCell == null || dataGridViewSpiegel.CurrentCell.RowIndex == -1 || Dc.Project.Spiegel == null))
        {
            return null;
        }

        if (int.TryParse(dataGridViewSpiegel.SelectedIndex, out var number) && Dc.Project.Spiegel.BieterDictionary.TryGetValue(number, out var currentBieter))
        {
            // Virtual bidders are never returned, so they cannot become CurrentBieter through the
            // grid.
            return currentBieter.IsVirtualBieter ? null : currentBieter;
        }

        return null;
    }

    /// <summary>
    /// Hilfe aus Dialogen
    /// </summary>
    public override string GetHelpIndexFromControl()
    {
        // The help index is the string for the first component that matches CurrentHelpComponent,
        // checked in this order. Both LV import entries share one index, and posAddControl shares
        // the index of menuProjektOpen.
        if (CurrentHelpComponent == menuProjektNew)
        {
            return "210";
        }

        if (CurrentHelpComponent == menuProjektOpen)
        {
            return "220";
        }

        if (CurrentHelpComponent == menuProjektSave)
        {
            return "230";
        }

        if (CurrentHelpComponent == menuProjektSaveAs)
        {
            return "240";
        }

        if (CurrentHelpComponent == menuProjectAppend)
        {
            return "250";
        }

        if (CurrentHelpComponent == menuProjektClose)
        {
            return "260";
        }

        if (CurrentHelpComponent == menuBearbeitenProjektdaten)
        {
            return "800";
        }

        if (CurrentHelpComponent == menuBearbeitenDeckblatt)
        {
            return "830";
        }

        if (CurrentHelpComponent == menuBearbeitenDokumente)
        {
            return "880";
        }

        if (CurrentHelpComponent == menuBearbeitenSchlusstext)
        {
            return "850";
        }

        if (CurrentHelpComponent == menuBearbeitenLuecken)
        {
            return "88";
        }

        if (CurrentHelpComponent == menuBearbeitenZuordungszeichen)
        {
            return "45";
        }

        if (CurrentHelpComponent == menuBearbeitenVariantenzusammenstellungen)
        {
            return "60";
        }

        if (CurrentHelpComponent == menuBearbeitenKostengruppen)
        {
            return "62";
        }

        if (CurrentHelpComponent == menuBearbeitenLeistungsteile)
        {
            return "59";
        }

        if (CurrentHelpComponent == menuBearbeitenAkz)
        {
            return "61";
        }

        if (CurrentHelpComponent == menuDruckenLeistungsverzeichnis)
        {
            return "91";
        }

        if (CurrentHelpComponent == menuDruckenStichwortliste)
        {
            return "76";
        }

        if (CurrentHelpComponent == menuZusaetzeLvGliederungOptimieren)
        {
            return "69";
        }

        if (CurrentHelpComponent == menuZusaetzeLvUeberpruefen)
        {
            return "71";
        }

        if (CurrentHelpComponent == menuZusaetzeLeistungsbuchAustauschen)
        {
            return "70";
        }

        if (CurrentHelpComponent == menuZusaetzeMengenberechnung)
        {
            return "114";
        }

        if (CurrentHelpComponent == menuZusaetzeMengenNullSetzen)
        {
            return "72";
        }

        if (CurrentHelpComponent == menuZusaetzeStammpositionenKopieren)
        {
            return "1232";
        }

        if (CurrentHelpComponent == menuDatenaustauschLvDatenExportA2063)
        {
            return "52";
        }

        if (CurrentHelpComponent == menuDatenaustauschLvDatenExportB2063)
        {
            return "128";
        }

        if (CurrentHelpComponent == menuDatenaustauschLvDatenExportExcel)
        {
            return "74";
        }

        if (CurrentHelpComponent == menuDatenaustauschLvDatenImportA2063)
        {
            return "77";
        }

        if (CurrentHelpComponent == menuDatenaustauschLvDatenImportB2063)
        {
            return "77";
        }

        if (CurrentHelpComponent == menuDatenaustauschLbDatenExportA2063)
        {
            return "138";
        }

        if (CurrentHelpComponent == menuDatenaustauschLbDatenImport)
        {
            return "1130";
        }

        if (CurrentHelpComponent == menuEinstellungenOgsZusammenfassen)
        {
            return "149";
        }

        if (CurrentHelpComponent == menuEinstellungenErweiterteEinstellungen)
        {
            return "152";
        }

        if (CurrentHelpComponent == menuInfoInhalt)
        {
            return "90";
        }

        if (CurrentHelpComponent == menuInfoInfo)
        {
            return "109";
        }

        if (CurrentHelpComponent == menuInfoFernwartungStarten)
        {
            return "96";
        }

        if (CurrentHelpComponent == menuInfoNachUpdatesSuchen)
        {
            return "75";
        }

        if (CurrentHelpComponent == posAddControl)
        {
            return "220";
        }

        // The PlugIn module's index applies only when none of the components above matched;
        // otherwise an empty string is returned.
        if (Dc.CurrentModule == ProgramModule.PlugIn)
        {
            return "6060";
        }

        return "";
    }

    #region Report Funtionalities

    private void PrintStichwortliste()
    {
        // A new ReportHandler is created and kept in _reportHandler for each print. The
        // AusschreibungErstellen module uses the DpAusschreibung print settings, and every other
        // module uses DpAngebot.
        _reportHandler = new ReportHandler(Dc);
        _reportHandler.PrintStichwortliste(Dc.Project, Dc.Config, Dc.Project.CurrentVariantengruppe,
            Dc.CurrentModule == ProgramModule.AusschreibungErstellen
                ? new DruckParamsPositionLvStichwortliste(Dc.Config.DpAusschreibung)
                : new DruckParamsPositionLvStichwortliste(Dc.Config.DpAngebot), _aePrint);
    }

    #endregion

    private void timerCalculation_Tick(object sender, EventArgs e)
    {
        // While loading or during a file operation the timer keeps running, so a later tick
        // retries.
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }

        // The timer is stopped before the work, so each start leads to at most one update; in
        // modules other than the three below, it is just stopped.
        timerCalculation.Stop();

        if (Dc.CurrentModule == ProgramModule.AnbotLegung)
        {
            UpdateAnbotlegung(this, e);
        }

        if (Dc.CurrentModule == ProgramModule.Spiegel)
        {
            UpdateSpiegel(this, e);
        }

        if (Dc.CurrentModule == ProgramModule.Kostenschaetzung)
        {
            UpdateKostenschaetzung(this, e);
        }
    }

    private void timerCallMb_Tick(object sender, EventArgs e)
    {
        // Same retry rule as the calculation timer: the tick is skipped while loading or during a
        // file operation, and otherwise the timer stops before a single Mengenberechnung call.
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }

        timerCallMb.Stop();

        CallMengenberechnung(null);
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
        // the grid keys a row of united Obergruppen by its united index; it gives the row's position
        PositionCollection positions = dataGridViewMain.GetLeistungsPositionsMulti();

        // The dialog reports group changes through HgChanged and OgChanged, and the main grid is
        // refreshed only when it closes with OK.
        FormCopyPositionNew formCopyPos = new(Dc, Dc.Project, positions);
        formCopyPos.HgChanged += UpdateSelectedHg;
        formCopyPos.OgChanged += UpdateSelectedOg;

        if (formCopyPos.ShowDialog() == DialogResult.OK)
        {
            RefreshDataGrid(this, EventArgs.Empty);
        }
    }

    private void AppendDebugLine(string text)
    {
        // A line break follows the text unless both the box and the text were empty.
        textBoxDebug.AppendText(text);
        if (textBoxDebug.Text.Length > 0)
        {
            textBoxDebug.AppendText("\r\n");
        }
    }

    private void InitializeDebugControls()
    {
        // The combo box is refilled from the available commands, and DropDown style lets the user
        // type a command with suggestions from the list.
        var commands = GetAvailableDebugCommands();

        comboBoxDebug.Items.Clear();
        comboBoxDebug.Items.AddRange([.. commands]);

        comboBoxDebug.DropDownStyle = ComboBoxStyle.DropDown;
        comboBoxDebug.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxDebug.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
    }
}
