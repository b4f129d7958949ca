/*
 * Dialog for editing the shared language list. The entry with the empty key is the standard
 * language: it is shown only when showDefault is true, and it cannot be removed or edited. Commit
 * publishes a copy of the list and makes the current row the selected translation language.
 */
using System;
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.Localization.LangUi;

[DesignerCategory("")]
public class FormLanguageEdit : FormAvaItemListManager<Language>
{
    public FormLanguageEdit(DataControl dc, Language? selectedItem, bool showDefault) : base(dc, "")
    {
        // Rows are keyed by ID. A passed-in language switches on select mode and preselects its
        // Id, and ShowEmptyKey lists the standard entry under an empty name.
        var data = new FormGenericListManagerData<Language>(LocalizationManager.Languages, "Sprachen", "ID",
            "Bezeichnung")
        {
            ValidateIdCol = Validator.CheckLanguageId,
            ValidateDataCol = Validator.CheckLanguageName,
            WindowSize = dc.ConfigMch.WsFormLanguageDefinition,
            SelectMode = selectedItem != null,
            AskCreateNewWhenFilled = false,
            InitialSelectedItem = selectedItem != null ? selectedItem.Id : "",
            EmptyKeyName = "",
            ShowEmptyKey = showDefault
        };

        InitData(data);
    }

    protected override void CommitData()
    {
        // The manager receives a new LanguageCollection built from the edited items, and whatever
        // row is current at commit becomes the translation language.
        base.CommitData();
        LocalizationManager.Languages = new LanguageCollection(CurrentItems);
        LocalizationManager.SelectedTranslationLanguage = CurrentItem;
    }

    protected override bool ValidateRemoveItem()
    {
        // An empty Index marks the standard entry. The error goes to Ae, and the method still
        // returns true.
        if (CurrentItem.Index == "")
            Ae.OnError("Sprache löschen", LanbeVio.DataTypes.Error.ErrorType.Error,
                "Standard kann nicht gelöscht werden!");
        return true;
    }

    protected override bool ValidateEditItem()
    {
        // Same rule as removal: the standard entry with the empty Index reports an edit error
        // through Ae.
        if (CurrentItem.Index == "")
            Ae.OnError("Sprache editieren", LanbeVio.DataTypes.Error.ErrorType.Error,
                "Standard kann nicht editiert werden!");
        return true;
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        // Uses the config key the constructor reads, so the dialog reopens at its last size.
        Dc.ConfigMch.WsFormLanguageDefinition = windowSize;
    }
}
