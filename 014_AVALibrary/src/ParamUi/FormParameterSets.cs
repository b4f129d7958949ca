/*
 * A list-manager dialog for the sets of one ParameterList, edited through the id column only (up
 * to 60 characters, case kept). Before the base dialog receives the collection, each set's current
 * Bezeichnung is saved into OrgBezeichnung. Adding, copying and removing sets all renumber the
 * collection's Ids. CommitData writes the edited collection back to the list and renumbers once
 * more. The window size is kept in the machine configuration.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ParamUi
{
    [DesignerCategory("")]
    public class FormParameterSets : FormAvaItemListManager<ParameterSet>
    {
        #region Field

        private readonly ParameterList _pl;

        #endregion

        #region Construktor

        public FormParameterSets(DataControl dc, ParameterList pl, ParameterSet? selectedItem) : base(dc, "")
        {
            _pl = pl;
            // Copy for changing Bezeichnung
            foreach (ParameterSet item in  pl.ParameterSets)
            {
                // Runs for every set before InitData, so OrgBezeichnung holds the name each set
                // had when the dialog opened.
                item.OrgBezeichnung = item.Bezeichnung;
            }
            // The initial selection is taken from the passed set's Index. Names are checked by the
            // KP parameter-set validator.
            var data = new FormGenericListManagerData<ParameterSet>(pl.ParameterSets, "ParameterSets", "Bezeichnung", null)
            {
                WindowSize = dc.ConfigMch.WsFormParametersets,
                SelectMode = true,
                InitialSelectedItem = selectedItem?.Index ?? "",
                IdColOnlyMode = true,
                IdColInputLength = 60, IdColWidth = 90,
                IdColForceUpperCase = false,
                ValidateIdCol = Validator.CheckKpParameterListenSetBezeichnung,
                ShowPropertyInButtonCol = true,
                UseListSortId = true,
            };
            InitData(data);
        }

        #endregion

        #region Event-Processing

        protected override void SaveWindowSizeOnClose(string windowSize)
        {
            Dc.ConfigMch.WsFormParametersets = windowSize;
        }

        protected override void CommitData()
        {
            base.CommitData();
            // CurrentItems is cast back to ParameterSetCol, so the working collection must be of
            // that type. It replaces the list's sets after the base commit has run.
            _pl.ParameterSets = (ParameterSetCol)CurrentItems;
            _pl.ParameterSets.RenumberIDs();
        }

        protected override void AddNewItem(string id, string bezeichnung)
        {
            base.AddNewItem(id, bezeichnung);
            // The new item's Id is set to the item count (3 if it makes the third item) before the
            // whole collection is renumbered.
            CurrentItem.Id = CurrentItems.Count;
            ((ParameterSetCol)CurrentItems).RenumberIDs();
        }

        protected override void AddCopyItem(ParameterSet item, string newId)
        {
            base.AddCopyItem(item, newId);
            CurrentItem.Id = CurrentItems.Count;
            ((ParameterSetCol)CurrentItems).RenumberIDs();
        }

        protected override void OnRemoveItem(ParameterSet ci)
        {
            // Renumbering after the base removal recomputes the remaining Ids without the removed
            // set.
            base.OnRemoveItem(ci);
            ((ParameterSetCol)CurrentItems).RenumberIDs();
        }
        #endregion

    }
}
