/*
 * Edits the surcharges and discounts of one invoice in the generic list manager. It adds a Typ
 * combobox (Netto/Brutto), a decimal Value and a Relative checkbox. The constructor hands the
 * manager a copy of the invoice's collection. Each row's edits are written into CurrentItem when
 * the row is left, and CommitData then replaces the invoice's collection with the edited copy. The
 * three extra columns become writable only through OnEditClick.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.UiControls;

public class FormAufschlagAbschlagList : FormAvaItemListManager<AufschlaegeAbschlaege>
{
    /// <summary>
    /// Invoice whose collection is replaced on commit.
    /// </summary>
    private readonly Rechnung _currentRechnung;

    public FormAufschlagAbschlagList(LanbeVio.DataControl dc, Rechnung r, string helpId) : base(dc, FormModeToHelpIndex(helpId))
    {
        _currentRechnung = r;
        // Working on ItemCopy keeps the invoice's own collection untouched until CommitData
        // assigns the edited copy. IDs are numeric, at most 3 characters, and filled in
        // automatically.
        var data = new FormGenericListManagerData<AufschlaegeAbschlaege>((AufschlaegeAbschlaegeCollection)r.AufschlaegeAbschlaegeCol.ItemCopy(), "Aufschläge/Abschläge", "ID", "Bezeichnung")
        {
            IdColInputLength = 3,
            IdInputMask = TextBoxInputMask.Num,
            WindowSize = dc.ConfigMch.WsFormAufschlagAbschlag,
            SelectMode = false,
            AskCreateNewWhenFilled = false,
            ShowEmptyKey = false,
            AutoFillId = true
        };
        InitData(data);
    }

    private static string FormModeToHelpIndex(string helpId)
    {
        // Null or empty helpId falls back to "6183"; any other value is passed through unchanged.
        return string.IsNullOrEmpty(helpId) ? "6183" : helpId;
    }

    /// <summary>
    /// Override CommitData to update Items and modify the AufschlaegeAbschlaege entity.
    /// </summary>
    protected override void CommitData()
    {
        // The index is refreshed before the edited collection is assigned to the invoice.
        CurrentItems.UpdateIndex();
        _currentRechnung.AufschlaegeAbschlaegeCol = (AufschlaegeAbschlaegeCollection)CurrentItems;
        base.CommitData();
    }

    protected override void InitAdditionalDvgItems(AvaDataGridView dgv)
    {
        dgv.SetColumn("Typ", Properties.Resources.FormAufschlagAbschlagList_ColTyp, AvaDataType.Text, 60, false, true, true, false);
        dgv.SetComboboxColumn("Typ", ["Netto","Brutto"], null, false);
        dgv.SetColumnNumber("Value", Properties.Resources.FormAufschlagAbschlagList_ColValue, AvaDataType.Decimal, 9, false, false);
        dgv.SetCheckboxColumn("Relative", false, 0, false, null, Properties.Resources.FormAufschlagAbschlagList_ColRelative, 40);
    }

    protected override void InitAdditionalDtColumns(DataTable dt)
    {
        dt.Columns.Add("Typ");
        dt.Columns.Add("Value", typeof(decimal));
        dt.Columns.Add("Relative", typeof(bool));
    }

    protected override void SetAdditionalDtRow(AvaDataGridView dgv, DataRow dr, AufschlaegeAbschlaege item)
    {
        // Only the displayed value is mapped from None to Net. The item itself changes only when
        // RowLeave writes the row back.
        dr["Typ"] = item.Type == PriceType.None ? PriceType.Net : item.Type; // migrate old None type to Net
        dr["Value"] = item.Value;
        dr["Relative"] = item.IsRelative;
    }

    /// <summary>
    /// Save the current row to a CurrentItem to make it available in CommitData.
    /// </summary>
    protected override void dataGridView_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
        AvaDataGridView dgv = (AvaDataGridView)sender;
        if (dgv.Rows.Count == 0) return; // avoid issues when no rows are present
        if (dgv[e.ColumnIndex, e.RowIndex].IsInEditMode) dgv.EndEdit(); // commit the edit to the cell to ensure the latest value is saved
        DataGridViewRow dr = dgv.Rows[e.RowIndex];
        // The Typ cell text is the default. If ComboBoxValues has an entry under this row's Key,
        // that entry is used instead.
        var type = dr.Cells["Typ"].Value.ToString();
        if (dgv.ComboBoxValues.ContainsKey(dr.Cells["Key"].Value.ToString()))
        {
            type = dgv.ComboBoxValues[dr.Cells["Key"].Value.ToString()];
        }
        // When parsing fails, TryParse leaves CurrentItem.Type at PriceType's default value.
        Enum.TryParse(type, out CurrentItem.Type);
        int valueIdx = dgv.GetColumn("Value").Index;

        CurrentItem.Value = dgv.GetDecimalValue(valueIdx, e.RowIndex);
        // A cell that cannot be read as a bool is stored as false.
        CurrentItem.IsRelative = AvaDataGridView.CellValueToBool(dr.Cells["Relative"].Value) ?? false;

        base.dataGridView_RowLeave(sender, e);
    }

    /// <summary>
    /// Persists the window size so the next opening restores it.
    /// </summary>
    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        Dc.ConfigMch.WsFormAufschlagAbschlag = windowSize;
    }

    /// <summary>
    /// Override OnEditClick to enable editing of additional columns when needed.
    /// </summary>
    protected override void OnEditClick(AvaDataGridView dgv)
    {
        dgv.SetColumnReadOnly("Typ", false);
        dgv.SetColumnReadOnly("Value", false);
        dgv.SetColumnReadOnly("Relative", false);
        base.OnEditClick(dgv);
    }
}
