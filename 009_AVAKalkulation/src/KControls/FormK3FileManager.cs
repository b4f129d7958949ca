/*
 * List manager dialog over a KalkulationData's K3 sheets. It runs in select mode, uses the sheet
 * name as the only id column and preselects the given sheet. On commit it writes the edited list
 * back, chooses the selected sheet, refreshes all K3 references through Bm and reports any errors,
 * then keeps working on ItemCopy of the list. New and copied sheets get the next free number as
 * Id, and removing a sheet renumbers the list.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using System.Linq;

namespace AVAKalkulation.KControls
{
    public class FormK3FileManager : FormAvaItemListManager<K3Data>
    {
        private readonly KalkulationData _cd;

        public FormK3FileManager(DataControl dc, KalkulationData cd, K3Data? selectedK3)
            : base(dc, "1")
        {
            _cd = cd;
            FormGenericListManagerData<K3Data> listManagerData = new(_cd.K3Col, "K3-Blätter", "Name", "")
            {
                SelectMode = true,
                InitialSelectedItem = selectedK3?.Index ?? "",
                IdColInputLength = 80,
                IdColOnlyMode = true,
                IdColForceUpperCase = false,
                UseListSortId = true
            };
            InitData(listManagerData);
        }

        protected override void CommitData()
        {
            CurrentItems.UpdateIndex();
            _cd.K3Col = (K3DataCol)CurrentItems;
            // If the current item is missing from the committed list, the first sheet is taken
            // instead, or null when the list is empty.
            _cd.SelectedK3 = CurrentItem != null && _cd.K3Col.Contains(CurrentItem.Index) ? _cd.K3Col[CurrentItem.Index] : _cd.K3Col.FirstOrDefault();
            AvaError error = new("K3-Verknüpfungen aktualisieren");
            _cd.Bm.RefreshAllRefs(_cd, error);
            _ = error.ShowReportWhenError(Dc, "K3-Verknüpfungen aktualisieren", false);
            CurrentItems = CurrentItems.ItemCopy();
        }

        protected override void AddNewItem(string id, string bezeichnung)
        {
            base.AddNewItem(id, bezeichnung);
            CurrentItem.Id = CurrentItems.GetNextFreeNumber(1);
        }

        protected override void AddCopyItem(K3Data item, string newId)
        {
            base.AddCopyItem(item, newId);
            CurrentItem.Id = CurrentItems.GetNextFreeNumber(1);
        }

        protected override void OnRemoveItem(K3Data ci)
        {
            base.OnRemoveItem(ci);
            CurrentItems.ReNumberList();
        }
    }
}
