/*
 * Edits a collection of Zusatzauftrag items in a grid-based list manager. The constructor
 * configures the list data (column names, a 1–999 number check, the empty key shown as a named
 * row) and passes it to InitData. Override hooks add a boolean LockSollMengen column, show it as
 * the first, editable checkbox column and write checkbox changes back to CurrentItems. Removal is
 * refused for number 0 and when LogicAbreData reports the order as in use. CommitData reindexes
 * the edited items and updates the original collection from them through OldToNewMap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.UiControls
{
    [DesignerCategory("")]
    public class FormZusatzauftrag : FormAvaItemListManager<Zusatzauftrag>
    {
        private readonly FormGenericListManagerData<Zusatzauftrag> _data;
        private IContainer components;

        public FormZusatzauftrag(DataControl dc, ZusatzAuftragCol zaCol, Zusatzauftrag selectedItem = null) : base(dc, "6185")
        {
            InitializeComponent();

            _data = new FormGenericListManagerData<Zusatzauftrag>(zaCol, "Aufträge", "Key", "Value")
            {
                WindowSize = dc.ConfigMch.WsFormZusatzauftrag,
                SelectMode = false,
                InitialSelectedItem = selectedItem?.Index,
                AskCreateNewWhenFilled = false,
                DisableIdColEdit = true,
                EmptyKeyName = "Hauptauftrag",
                ShowEmptyKey = true,
                PropertyControl = null,
                IdInputMask = TextBoxInputMask.Number,
                ShowPropertyInButtonCol = true,
                IdColInputLength = 4,
                IdColName = "ZA-Nr.",
                DataColName = "Bezeichnung",
                ValidateIdCol = (number, prefix) =>
                {
                    // Accepts only integer text from 1 to 999: "42" passes, while "0", "1000",
                    // "12a" and empty text fail.
                    if (!int.TryParse(number, out int i) || i < 1 || i > 999)
                        return new ValidationError(UiText("InvalidNumber"), prefix);
                    // The success case returns an error object that carries only the prefix and no
                    // message.
                    return new ValidationError { Prefix = prefix };
                }
            };
            InitData(_data);
        }

        private static string UiText(string key)
        {
            // A new resource manager is built on every lookup; if the key is missing, GetString
            // returns null despite the null-forgiving operator.
            var manager = new System.ComponentModel.ComponentResourceManager(typeof(FormZusatzauftrag));
            return manager.GetString(key)!;
        }

        protected override void InitAdditionalDtColumns(DataTable dt)
        {
            dt.Columns.Add(new DataColumn("LockSollMengen", typeof(bool)));
        }

        protected override void InitAdditionalDvgItems(AvaDataGridView dgv)
        {
            // The checkbox is editable (readOnly false) and starts unchecked.
            dgv.SetCheckboxColumn("LockSollMengen", false, readOnly: false, headerText: "MS", width: 40);
            dgv.SetColumnToolTip("LockSollMengen", "SOLL-Mengen sperren");

            // Checkbox column first
            dgv.GetColumn("LockSollMengen")!.DisplayIndex = 0;
            dgv.GetColumn("Key")!.DisplayIndex = 1;
            dgv.GetColumn("Caption")!.DisplayIndex = 2;

            dgv.ActiveRowChanged += DgvOnActiveRowChanged;
        }

        private void DgvOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            // Rows are keyed by item key; a null checkbox state is stored as false.
            foreach (KeyValuePair<string, bool?> kvp in e.ChangedRows)
                CurrentItems[kvp.Key].LockZusatzauftragMengen = kvp.Value ?? false;
        }

        protected override void SetAdditionalDtRow(AvaDataGridView dgv, DataRow dr, Zusatzauftrag item)
        {
            // The row with an empty index gets no checkbox state set.
            if (string.IsNullOrEmpty(item.Index))
                return;

            dgv.SetRowActive(dr, item.Index, 0, item.LockZusatzauftragMengen);
        }

        protected override bool ValidateRemoveItem()
        {
            // Having no selection is treated like number 0, so both show the protected warning.
            if (CurrentItem == null || CurrentItem.Number == 0)
            {
                FormUtils.ShowMessageBoxWarning(UiText("MainOrderProtected"));
                return false;
            }

            int curr;
            // curr is filled by the check and is shown in the warning together with the order
            // number.
            if (LogicAbreData.CanRemoveZusatzauftrag(Dc.AbreData, CurrentItem, out curr))
                return true;
            FormUtils.ShowMessageBoxWarning(string.Format(UiText("OrderInUse"), CurrentItem.Number, curr));
            return false;
        }

        protected override void SaveWindowSizeOnClose(string windowSize)
        {
            Dc.ConfigMch.WsFormZusatzauftrag = windowSize;
        }

        protected override void CommitData()
        {
            // Refreshes the index of the edited items before the original collection is updated
            // from them.
            CurrentItems.UpdateIndex();
            ((ZusatzAuftragCol)_data.OriginalItems).UpdateAuftragsnummerCol((ZusatzAuftragCol)CurrentItems, _data.OldToNewMap!);
        }

        #region internal Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Text = "FormAuftragsnummerEdit";
        }

        #endregion internal Methods
    }
}
