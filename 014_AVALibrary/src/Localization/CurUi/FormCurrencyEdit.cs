/*
 * Dialog for editing the shared currency list. Standard currencies cannot be edited through the
 * base edit path and cannot be removed. The constructor makes sure the manager has a collection
 * and hands it to the generic list manager with the details control. On commit the edited
 * collection is written back to LocalizationManager.Currencies.
 */
using System;
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.Localization.CurUi;

[DesignerCategory("")]
public class FormCurrencyEdit : FormAvaItemListManager<Currency>
{
    private readonly FormGenericListManagerData<Currency> _data;
    /// <summary>
    /// Fresh standard set, used only to tell standard currencies apart from user-defined ones by
    /// ISO code.
    /// </summary>
    private readonly CurrencyCollection _standardCurrencies = CurrencyCollection.CreateStandardCurrencies();

    public FormCurrencyEdit(DataControl dc, Currency selectedItem) : base(dc, "")
    {
        // When the manager has no currencies yet, the standard set is stored there, so the list
        // edited here and the manager's list are the same collection.
        var currencies = LocalizationManager.Currencies ?? CurrencyCollection.CreateStandardCurrencies();
        if (LocalizationManager.Currencies == null)
            LocalizationManager.Currencies = currencies;

        // ISO codes are limited to 3 characters. Select mode is on only when a currency was passed
        // in, and that currency's Index picks the starting row.
        _data = new FormGenericListManagerData<Currency>(currencies, "Währungen", "ISO",
            "Name")
        {
            IdColInputLength = 3,
            ValidateIdCol = Validator.CheckCurrencyId,
            ValidateDataCol = Validator.CheckCurrencyName,
            WindowSize = dc.ConfigMch.WsFormCurrencyDefinition,
            SelectMode = selectedItem != null,
            AskCreateNewWhenFilled = false,
            InitialSelectedItem = selectedItem != null ? selectedItem.Index : "",
            PropertyControl = new SelectorDetailsCurrency(dc),
            ShowPropertyInButtonCol = true,
            UseListSortId = true,
            // Below the buttons the details need their fixed rows (125 px) and the row of "Aus dem
            // Internet"; the list manager's 250 px left that row a few pixels.
            MinimumFormSize = new System.Drawing.Size(500, 340)
        };
        // Column 2 is widened to the details control's width so the property panel is not clipped.
        TableLayoutPanel.ColumnStyles[2].Width = _data.PropertyControl!.Width;
        InitData(_data);
    }

    protected override void CommitData()
    {
        // The base commit runs first, so the edits are applied before the collection is published
        // to the manager.
        base.CommitData();
        LocalizationManager.Currencies = (CurrencyCollection)CurrentItems;
    }

    protected override void OnEditClick(AvaDataGridView dgv)
    {
        // User-defined currencies take the normal edit path. For a standard code only the details
        // control is unlocked.
        if (!_standardCurrencies.Contains(CurrentItem.ManagerUiKeyCol))
        {
            base.OnEditClick(dgv);
            return;
        }

        _data.PropertyControl.EnableForEditing = true;
    }

    protected override bool ValidateRemoveItem()
    {
        // Removing a standard currency is reported as an error through Ae, with its ISO code in
        // the text; Remove shows it and stops.
        if (
            _standardCurrencies.Contains(
                CurrentItem.ManagerUiKeyCol))
            Ae.OnError("Währung löschen", LanbeVio.DataTypes.Error.ErrorType.Error,
                string.Format(
                    "Standardwährung '{0}' kann nicht gelöscht werden!",
                    CurrentItem.ManagerUiKeyCol));
        return true;
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        // Uses the same config key that the constructor reads as WindowSize, so the size is
        // restored on the next open.
        Dc.ConfigMch.WsFormCurrencyDefinition = windowSize;
    }
}
