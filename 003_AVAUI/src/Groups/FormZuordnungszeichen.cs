/*
 * Shows the project's Zuordnungszeichen as an editable list, with "ZZ" as the id column and
 * "Bezeichnung" as the data column, built on the generic item-list manager. The constructor sets
 * up validators, window size and select mode, subscribes the edit handlers and only then calls
 * InitData. Renames are passed on to the project, and adds and removes refresh the variant group
 * columns. CommitData writes the edited list back into the project, and the grid gains a read-only
 * usage count per entry.
 */
using System.Data;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;
using DataControl = LanbeVio.DataControl;

namespace AVAUI.Groups;

public class FormZuordnungszeichen : FormAvaItemListManager<ZuordnungsZeichen>
{
    public FormZuordnungszeichen(DataControl dc, string selectedItem) : base(dc, "45")
    {
        var data = new FormGenericListManagerData<ZuordnungsZeichen>(dc.Project.Zuordnungszeichen, "Zuordnungszeichen",
            "ZZ", "Bezeichnung");
        var validator = Validator.InitializeValidator(dc, Ae);
        data.ValidateIdCol = validator.CheckZuordnungszeichenZeichen;
        data.ValidateDataCol = validator.CheckZuordnungszeichenBezeichnung;
        data.WindowSize = dc.ConfigMch.WsFormZzEingabe;
        // Select mode is on only when a selected item is passed; null opens the list for plain
        // editing.
        data.SelectMode = selectedItem != null;
        data.InitialSelectedItem = selectedItem;

        UpdateItem += OnUpdateItem;
        // Add and remove share one handler, which updates the Zuordnungszeichen column of every
        // variant group in the project.
        AddItem += OnZzUpdated;
        RemoveItem += OnZzUpdated;

        InitData(data);
    }

    private void OnZzUpdated(object sender, EventArgsTyped<ZuordnungsZeichen> e)
    {
        foreach (var varg in Dc.Project.Varianten)
            LogicProject.UpdateVariantengruppeColWithZuordnungszeichen(e.Value, Dc.Project, varg, Ae);
    }

    private void OnUpdateItem(object sender, EventArgsTypedUpdate<ZuordnungsZeichen> e)
    {
        // Both the previous and the edited value are passed, so the project can be updated from
        // the old entry to the new one.
        LogicProject.UpdateZzInProject(Dc.Project, e.ExistingValue, e.NewValue);
    }

    protected override void CommitData()
    {
        Dc.Project.Zuordnungszeichen = new ZuordnungsZeichenCollection(CurrentItems);
        // The index is rebuilt on the newly assigned collection, so it must run after the
        // assignment.
        Dc.Project.Zuordnungszeichen.UpdateIndex();
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        Dc.ConfigMch.WsFormZzEingabe = windowSize;
    }

    protected override bool ValidateRemoveItem()
    {
        if (LogicProject.GetCountOfZzUsage(Dc.Project, GetOriginalItem()) > 0)
            Ae.OnError("Zuordnungszeichen löschen", ErrorType.Error,
                "Das Zuordnungszeichen kann nicht gelöscht werden, da es verwendet wird!");
        return true;
    }

    protected override void InitAdditionalDtColumns(DataTable dt)
    {
        // Typed as decimal to fit the up-down grid column, hence the cast in SetAdditionalDtRow.
        dt.Columns.Add("UsedCount", typeof(decimal));
    }

    protected override void InitAdditionalDvgItems(AvaDataGridView dataGridView)
    {
        dataGridView.SetColumn("UsedCount", Resources.FormZuordnungszeichen_ColUsedCount,
            AvaDataType.TypeUpDown, readOnly: true);
        dataGridView.ContextMenuItems = new ContextMenuMapContainer();
        dataGridView.ContextMenuItems.Add("UsedCount",
            Resources.FormZuordnungszeichen_ColUsedCountContextMenuEntry);
    }

    protected override void SetAdditionalDtRow(AvaDataGridView dgv, DataRow dr, ZuordnungsZeichen zz)
    {
        // The count is read from the project for each row, e.g. an entry used three times shows 3.
        dr["UsedCount"] = (decimal)LogicProject.GetCountOfZzUsage(Dc.Project, zz);
    }
}
