/*
 * Edits a LeistungsZeitraum collection with the generic list manager. The constructor sets up the
 * manager for the given collection and pre-selects an item. CommitData then writes the edited
 * items back into the original collection.
 */
namespace AVAAbrechnung.UiControls
{
    using System.ComponentModel;

    using LanbeVio;
    using LanbeVio.DataTypes.Abre;
    using LanbeVio.UiControls;

    [DesignerCategory("")]
    public class FormLeistungsZeitraumEdit : FormAvaItemListManager<LeistungsZeitraum>
    {
        private readonly FormGenericListManagerData<LeistungsZeitraum> _data;

        public FormLeistungsZeitraumEdit(DataControl dc, LeistungsZeitraumCollection lzCol, LeistungsZeitraum selectedItem) : base(dc, "")
        {
            // IDs have a fixed input length of 7 and cannot be edited. An "Alle LZ" empty key is
            // also shown, and a null selectedItem leaves no initial selection.
            _data = new FormGenericListManagerData<LeistungsZeitraum>(lzCol, "Leistungszeitraum", "LZ-ID", "Jahr-Monat")
            {
                WindowSize = dc.ConfigMch.WsFormLzEdit,
                SelectMode = false,
                InitialSelectedItem = selectedItem?.Index,
                AskCreateNewWhenFilled = false,
                DisableIdColEdit = true,
                EmptyKeyName = "Alle LZ",
                IdColInputLength = 7,
                ShowEmptyKey = true,
                IdColOnlyMode = true
            };

            InitData(_data);
        }

        protected override void CommitData()
        {
            // Indexes are renumbered before UpdateLzData receives the edited items and the
            // old-to-new map.
            CurrentItems.UpdateIndex();
            ((LeistungsZeitraumCollection)_data.OriginalItems).UpdateLzData((LeistungsZeitraumCollection)CurrentItems, _data.OldToNewMap);
        }
    }
}
