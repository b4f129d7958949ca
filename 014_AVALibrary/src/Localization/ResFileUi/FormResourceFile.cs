/*
 * Dialog for managing resource files, keyed by file name, with a "Standard" entry under the empty
 * key. A ResourceEditBinding checks whether the resource definition file and the resources
 * directory can be modified. Its callback turns list mutations and importing on or off and marks
 * the title as read-only. Renamed files are loaded lazily from their original name at commit, and
 * the edited collection is then published to LocalizationManager.ResFiles. Removed files are only
 * queued for deletion, and only after the user confirms.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.Localization.ResFileUi;

[DesignerCategory("")]
public class FormResourceFile : FormAvaItemListManager<ResourceFile>
{
    private bool _canEdit;
    /// <summary>
    /// Starts false, so the list stays read-only until the binding's callback reports access.
    /// </summary>
    protected override bool MutationsAllowed => _canEdit;

    public FormResourceFile(DataControl dc, string selectedResource) : base(dc, "")
    {
        var data = new FormGenericListManagerData<ResourceFile>(LocalizationManager.ResFiles,
            "Ressourcen-Dateien", "Datei", "Sprache")
        {
            WindowSize = dc.ConfigMch.WsFormResourceFiles,
            SelectMode = true,
            InitialSelectedItem = selectedResource,
            IdColInputLength = 80,
            IdColForceUpperCase = false,
            IdColOnlyMode = true,
            IdColName = "Datei",
            EmptyKeyName = "Standard",
            ShowEmptyKey = true,
            ValidateIdCol = Validator.CheckResourceFileBezeichnung,
            ShowPropertyInButtonCol = true
        };

        InitData(data);

        SelectorDetailsResourceFile formDetails = new(dc);
        // The targets are the avaRes.Def file in the resources directory and the directory itself,
        // both checked for modification.
        ResourceEditBinding resSpecific = new(this,
            () =>
            [
                new ResourceTarget(
                    Path.Combine(dc.ConfigSys.PathResources, "avaRes.Def"),
                    ResourceOperation.Modify, false),
                new ResourceTarget(dc.ConfigSys.PathResources, ResourceOperation.Modify, true)
            ],
            allowed =>
            {
                _canEdit = allowed;
                ApplyMutationAccess();

                // The read-only marker is stripped before it is appended, so repeated callbacks
                // never stack it. For example, the title "Ressourcen-Dateien" plus a marker M
                // becomes "Ressourcen-DateienM" when denied and goes back to the plain title when
                // allowed again.
                var systemResourceManager = new ComponentResourceManager(GetType());
                var dirReadOnlyText = systemResourceManager.GetString("DirectoryReadOnly");
                if (!string.IsNullOrEmpty(dirReadOnlyText))
                    // ReSharper disable once LocalizableElement
                    Text = Text.Replace(dirReadOnlyText, "") + (allowed ? "" : dirReadOnlyText);

                formDetails.CanImport = allowed;
            });
        // Access is checked once the form is shown, so until then the form keeps the locked state.
        Shown += (_, _) => resSpecific.RefreshAsync();

        data.PropertyControl = formDetails;
        formDetails.FileImported += FormDetailsOnFileImported;

        // The preselected entry is replaced with a new ResourceFile built from the manager's full
        // resource file.
        if (CurrentItems.Contains(selectedResource))
            CurrentItems[selectedResource] = new ResourceFile(LocalizationManager.GetResourceFile(selectedResource));
    }

    private void FormDetailsOnFileImported(object sender, EventArgsTyped<ResourceFile> e)
    {
        // An imported file is added through the same path as a new item and the grid is then
        // refreshed.
        OnNewItem(e.Value);
        SetDataGrid(null);
    }

    protected override void CommitData()
    {
        // Only entries that were renamed and never loaded need their content read. They are read
        // from the original name, with the standard entry's content passed to the reader.
        foreach (var itm in CurrentItems)
            if (!itm.IsLoaded && !string.IsNullOrEmpty(itm.OriginalIndex))
            {
                var itmToLoad = new ResourceFile(itm) { Bezeichnung = itm.OriginalIndex };
                AvaError ae = new ("Ressourcendatei laden");
                var data = new LocalizationLoader(Dc.ConfigSys.PathResources, ae)
                    .ReadResourceFile(itmToLoad.FilePath, LocalizationManager.ResFiles[""].Content);
                
                // A read error aborts the whole commit with the error report as the message,
                // before ResFiles is replaced.
                if (!ae.IsSuccessful())
                    throw new IOException(ae.PrintToString());
                itm.Content = data.Content;
                itm.IsLoaded = true;
            }

        // Keys are refreshed after renames, and only then is the collection handed to the manager.
        CurrentItems.UpdateIndex();
        LocalizationManager.ResFiles = (ResourceFileCollection)CurrentItems;
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        Dc.ConfigMch.WsFormResourceFiles = windowSize;
    }

    protected override void OnNewItem(ResourceFile e)
    {
        // The item is stored as a copy tied to the resources path. An unloaded item gets a copy of
        // the standard file's translations as its content.
        CurrentItems[e.Index] = new ResourceFile(e, Dc.ConfigSys.PathResources);

        if (!e.IsLoaded)
        {
            CurrentItems[e.Index].IsLoaded = true;
            CurrentItems[e.Index].Content =
                (PrintTranslationCollection)PrintTranslationCollection.PopulateStandardFile().Content.ItemCopy();
        }
    }

    protected override bool OnUpdateItem(EventArgsTypedUpdate<ResourceFile> e)
    {
        if (e.ExistingValue.Index != e.NewValue.Index)
        {
            // The first name is kept across several renames. For example, A renamed to B gives
            // OriginalIndex A, and then B renamed to C still gives A, so commit loads from A.
            e.NewValue.OriginalIndex = string.IsNullOrEmpty(e.ExistingValue.OriginalIndex)
                ? e.ExistingValue.Index
                : e.ExistingValue.OriginalIndex;
            e.NewValue.IsChanged = true;
        }

        CurrentItems[e.NewValue.Index] = e.NewValue;
        return true;
    }

    protected override void OnRemoveItem(ResourceFile e)
    {
        // Files that do not exist on disk are skipped. For existing files the deletion is queued
        // only after the user answers Yes.
        if (!File.Exists(e.FilePath)) return;
        if (DialogResult.Yes ==
            AvaMessageBox.Show(AVALibrary.Properties.Resources.FormResourceFile_QDeleteFileFromDrive,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
            LocalizationManager.QueueResourceFileDeletion(e.FilePath);
    }

    protected override bool ValidateRemoveItem()
    {
        // The empty key is the "Standard" entry. The error goes to Ae while true is returned.
        if (CurrentItem.Index == "")
            Ae.OnError("Resourcen-Datei löschen", ErrorType.Error,
                "Standard kann nicht gelöscht werden!");
        return true;
    }

    protected override bool ValidateEditItem()
    {
        // The standard entry cannot be edited, and this is reported the same way as for removal.
        if (CurrentItem.Index == "")
            Ae.OnError("Resourcen-Datei editieren", ErrorType.Error,
                "Standard kann nicht editiert werden!");
        return true;
    }
}
