/*
 * Manages the contact manager's list of Gewerk entries through the generic list manager, either
 * for editing or, when an item is passed in, for choosing one. Edits are allowed only after an
 * asynchronous access check on the contact file and its folder reports success; until then
 * _canEdit stays false. On commit the edited collection goes back to the ContactManager and the
 * chosen item becomes its selected Gewerk. The window size is read from and written back to the
 * same config value.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    [DesignerCategory("")]
    public partial class FormGewerkeEdit : FormAvaItemListManager<Gewerk>
    {
        private readonly ContactManager _cm;
        /// <summary>
        /// False until the access callback runs, so MutationsAllowed disables changes while the
        /// check is pending.
        /// </summary>
        private bool _canEdit;

        protected override bool MutationsAllowed => _canEdit;

        public FormGewerkeEdit(DataControl dc, ContactManager cm, Gewerk selectedItem) : base(dc, "")
        {
            InitializeComponent();
            _cm = cm;
            // The list is wrapped in a new GewerkeCollection; SelectMode is on only when
            // selectedItem is given, whose Id then becomes the initial selection, otherwise the
            // empty string is passed.
            var arg = new FormGenericListManagerData<Gewerk>(new GewerkeCollection(cm.Gewerke), "Gewerke", "ID", "Bezeichnung")
            {
                ValidateIdCol = Validator.CheckGewerkeId,
                ValidateDataCol = Validator.CheckGewerkeName,
                WindowSize = dc.ConfigMch.WsFormGewerke,
                SelectMode = selectedItem != null,
                AskCreateNewWhenFilled = false,
                InitialSelectedItem = selectedItem != null ? selectedItem.Id : "",
                EmptyKeyName = "Alle",
                ShowEmptyKey = false
            };
            InitData(arg);

            // Targets are built by a lambda from cm.CurrentFilePath: modify rights on the file and
            // read rights on its folder.
            var access = new ResourceEditBinding(
                this,
                () =>
                [
                    new ResourceTarget(cm.CurrentFilePath, ResourceOperation.Modify),
                    new ResourceTarget(Path.GetDirectoryName(cm.CurrentFilePath), ResourceOperation.Read, isFolder: true)
                ],
                allowed =>
                {
                    _canEdit = allowed;
                    ApplyMutationAccess();
                    var readonlyText = new ComponentResourceManager(GetType()).GetString("DirectoryReadOnly");
                    // The suffix is removed first and appended again only when access is denied,
                    // so repeated callbacks never stack it: with title T and suffix R, denial
                    // gives T+R and a later grant gives T again.
                    if (!string.IsNullOrEmpty(readonlyText))
                        Text = Text.Replace(readonlyText, "") + (allowed ? "" : readonlyText);
                });
            // The check starts only once the form is visible; the returned task is not awaited
            // here.
            Shown += (_, _) => access.RefreshAsync();
        } 
        protected override void CommitData()
        {
            // The collection is handed to the ContactManager before the base commit, and the
            // selection is set last.
            _cm.UpdateGewerke((GewerkeCollection)CurrentItems);
            base.CommitData();
            _cm.SelectedGewerk = CurrentItem;
        }

        protected override bool ValidateRemoveItem()
        {
            // An empty Index marks the standard entry, for which an error is reported through Ae.
            if (CurrentItem.Index == "")
                Ae.OnError("Gewerk entfernen", ErrorType.Error, "Standard kann nicht gelöscht werden!");

            return true;
        }

        protected override bool ValidateEditItem()
        {
            if (CurrentItem.Index == "") 
                Ae.OnError("Gewerk editieren", ErrorType.Error, "Standard kann nicht editiert werden!");

            return true;
        }

        /// <summary>
        /// Writes back the same config value that the constructor passed in as WindowSize.
        /// </summary>
        protected override void SaveWindowSizeOnClose(string windowSize) => Dc.ConfigMch.WsFormGewerke = windowSize;
    }
}
