/*
 * Manages the variant groups of one kind, price mirror (Spiegel) or tender compilation
 * (VarZusammenstellung), in the generic list-manager grid, and writes the edited list back into a
 * source collection on commit. The constructor snapshots the project's groups of both kinds and
 * sets validation, key length and, for Spiegel, a details panel whose buttons open sub-dialogs.
 * Add, update and remove events from the base manager are passed on to project logic, and new keys
 * come from GetNextFreeNumber (1–999) or GetNextFreeChar (A–Z). CommitData joins the edited list
 * with the snapshot of the other kind so that the source keeps both. The _createdButNotAdded flag
 * links ShowFormSpiegelVariante to GetNextFreeId when the dialog for a new Spiegel variant is
 * cancelled.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using AVAUI.Properties;
using AVAUI.Spiegel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;

namespace AVAUI.Groups
{
    public class FormVariantenDefinition : FormAvaItemListManager<Variantengruppe>
    {
        /// <summary>
        /// Whatever handlers this event has when a Spiegel dialog opens are attached to that
        /// dialog's UpdatePositionen, so subscribers here receive its position updates.
        /// </summary>
        public event EventHandler UpdatePositions;
        /// <summary>
        /// Snapshots taken once in the constructor; CommitData adds back the kind not being edited,
        /// so that _vgColSource.Update does not lose those groups.
        /// </summary>
        private readonly VariantengruppeCollection _vgColVarZus, _vgColSpiegel;
        private readonly VarType _vt;
        private readonly VariantengruppeCollection _vgColSource;
        /// <summary>
        /// Set when the dialog for a new Spiegel variant is cancelled and its row removed, so
        /// GetNextFreeId recomputes the freed number; QuickAdd clears it after its own dialog.
        /// </summary>
        private bool _createdButNotAdded;
        /// <summary>
        /// Unscaled minimum size of 449 x 227 for the Spiegel layout; it is scaled to the current
        /// DPI in ApplyCustomDpiLayout.
        /// </summary>
        private static readonly Size _minimumSpiegelFormSize = new Size(953 - 504, 604 - 377);

        #region Windows.Forms.Form

        public FormVariantenDefinition(DataControl dc, VariantengruppeCollection vgColSource, VarType vt, string selectedItem, bool showEmptyKey) : base(dc, vt == VarType.Spiegel ? "340" : "221")
        {
            _vt = vt;
            _vgColSource = vgColSource;

            // Both snapshots are read with the same arguments whatever showEmptyKey is; only the
            // grid list below follows showEmptyKey.
            _vgColVarZus = [];
            foreach (Variantengruppe vg in Variantengruppe.GetVariantenItems(dc.Project, VarType.VarZusammenstellung, false, true))
            {
                var localVg = vg;
                _vgColVarZus.Add(localVg);
            }

            _vgColSpiegel = [];
            foreach (Variantengruppe vg in Variantengruppe.GetVariantenItems(dc.Project, VarType.Spiegel, false, true))
            {
                var localVg = vg;
                _vgColSpiegel.Add(localVg);
            }

            // An instance is needed because the VarZusammenstellung description check is an
            // instance method, while the other checks used here are static.
            var validator = Validator.InitializeValidator(Dc, Ae);

            // Passing a selectedItem switches the manager into select mode and makes that key the
            // initial selection.
            FormGenericListManagerData<Variantengruppe> managerData = new(Variantengruppe.GetVariantenItems(dc.Project, _vt, showEmptyKey, true),
                "Variantengruppen",
                "Zeichen",
                "Bezeichnung")
            {
                WindowSize = dc.ConfigMch.WsFormVarDef,
                SelectMode = selectedItem != null,
                AskCreateNewWhenFilled = false,
                InitialSelectedItem = selectedItem,
                ShowPropertyInButtonCol = true,
                ShowEmptyKey = showEmptyKey
            };
            // Spiegel keys may be up to 20 characters long and get a details panel whose Akz, Kg
            // and Notiz buttons open the dialogs handled below.
            if (_vt == VarType.Spiegel)
            {
                managerData.MinimumFormSize = _minimumSpiegelFormSize;
                managerData.IdColName = new ComponentResourceManager(typeof(FormVariantenDefinition)).GetString("SpiegelIdColName");
                managerData.ValidateIdCol = Validator.CheckVariantengruppenZeichenSpiegel;
                managerData.ValidateDataCol = Validator.CheckVariantengruppenBezeichnungSpiegel;
                managerData.IdColInputLength = 20;
                SelectorDetailsVariantengruppe detailsView = new(dc, vt);
                detailsView.ButtonAkzClicked += DetailsOnButtonAkzClicked;
                detailsView.ButtonKgClicked += DetailsOnButtonKgClicked;
                detailsView.ButtonNotizClicked += DetailsOnButtonNotizClicked;
                managerData.PropertyControl = detailsView;
            }
            if (_vt == VarType.VarZusammenstellung)
            {
                managerData.ValidateIdCol = Validator.CheckVariantengruppenZeichenVarZusammenstellung;
                managerData.ValidateDataCol = validator.CheckVariantengruppenBezeichnungVarZz;
                // A one-character key fits the A–Z letters handed out by GetNextFreeChar.
                managerData.IdColInputLength = 1;
            }

            // The handlers are registered before InitData, so they are already in place when the
            // base manager starts raising events.
            UpdateItem += OnUpdateItem;
            AddItem += OnAddItem;
            RemoveItem += OnRemoveItem;
            InitData(managerData);
        }

        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            if (_vt == VarType.Spiegel)
            {
                // The Spiegel minimum size is set again after the base layout, scaled to the
                // current DPI.
                MinimumSize = new Size(DpiLayout.ScaleWidth(_minimumSpiegelFormSize.Width), DpiLayout.ScaleHeight(_minimumSpiegelFormSize.Height));
            }
        }

        #endregion

        private void DetailsOnButtonKgClicked(object sender, EventArgs e)
        {
            CallFormVariantenDefinitionGroup(FormVariantenDefinitionFromGroup.FormMode.Kg);
        }

        private void DetailsOnButtonNotizClicked(object sender, EventArgs e)
        {
            // The row with an empty key is treated as the standard variant and is rejected with a
            // warning.
            if (CurrentItem.ManagerUiKeyCol == "")
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormVariantendefinition_StandardVariantCantBeChanged);
                return;
            }

            if (CurrentItem.VarType == VarType.Spiegel)
            {
                using FormBeschreibung formBeschreibung = new(Dc, "Beschreibung Variante", CurrentItems[CurrentItem.ManagerUiKeyCol].Notiz);
                formBeschreibung.LangtextUpdated += F_LangtextUpdated;
                formBeschreibung.ShowDialog();
            }
        }

        private void F_LangtextUpdated(object sender, EventArgsTyped<LanbeVio.DataTypes.Pos.Text.LargeString> e)
        {
            // The dialog is modal, so CurrentItem still points to the group whose note was opened.
            CurrentItems[CurrentItem.ManagerUiKeyCol].Notiz = e.Value;
        }

        private void CallFormVariantenDefinitionGroup(FormVariantenDefinitionFromGroup.FormMode mode)
        {
            using FormVariantenDefinitionFromGroup form1 = new(Dc, (VariantengruppeCollection)CurrentItems, mode);
            form1.CreateVarianteBySelectedItems += FormOnCreateVarianteBySelectedItems;
            form1.ShowDialog();
        }

        private void FormOnCreateVarianteBySelectedItems(object sender, EventArgsTyped<List<string>> e)
        {
            // Creates a new Spiegel variant from the keys chosen in the dialog, then sets each
            // position's state in it. In Akz mode, for a position with a unit, a quantity, an
            // entry in the quantity sums and a nonzero input sum, the AKZ sums of the chosen keys
            // are added up. Example: keys A and B with sums 3 and 2 give 5, so a position whose
            // unrounded total is 8 gets input quantity 5 in the new variant. If neither key has a
            // sum, the position is disabled. In Kg mode a position stays enabled only if it is a
            // LeistungsPosition whose Kostengruppe was chosen.
            var fm = (FormVariantenDefinitionFromGroup)sender;

            var varBezeichnung = fm.VgBezeichnung;
            // With no description entered, one is built from the chosen keys.
            if (string.IsNullOrEmpty(varBezeichnung))
            {
                varBezeichnung = CreateBezeichnungFromList(e.Value);
            }
            // The following lines treat CurrentItem as the newly added group.
            AddNewItem(fm.VgNumber, varBezeichnung);
            CurrentItem.VarType = VarType.Spiegel;

            // Quantity sums per position, keyed by PosIndex, read once before the loop.
            var mbSum = Dc.Project.GetMb().MbToPosList(false);
            foreach (Position position in Dc.Project.Positions)
            {
                if (EinheitClass.IsSet(position.Einheit) && position.Menge != null)
                {
                    if (fm.Mode == FormVariantenDefinitionFromGroup.FormMode.Akz) // condition for Akz
                    {
                        if (mbSum.ContainsKey(position.PosIndex))
                        {
                            // Positions with a zero input sum are skipped and keep their default
                            // state in the new variant.
                            if (position.GetSum(new MengenSelectParams{Type = MType.Input}) == 0)
                            {
                                continue;
                            }
                            decimal sum = default;
                            foreach (string kg in e.Value)
                            {
                                if (mbSum[position.PosIndex].GetAkzSums().ContainsKey(kg))
                                {
                                    sum += mbSum[position.PosIndex].GetAkzSums()[kg];
                                }
                            }
                            if (sum == 0)
                            {
                                position.SetEnabled(CurrentItem, false);
                            }
                            else
                            {
                                // The quantity is written only when it differs from the position's
                                // unrounded total.
                                if (sum != position.GetSumNotRounded())
                                {
                                    position.SetMenge(MType.Input, sum, CurrentItem);
                                }
                            }
                        }
                    }
                    else if (fm.Mode == FormVariantenDefinitionFromGroup.FormMode.Kg) // condition for Kg
                    {
                        position.SetEnabled(CurrentItem, position is LeistungsPosition leistungsPosition && e.Value.Contains(leistungsPosition.Kostengruppe));
                    }
                }
            }

            // Refreshes the grid so the new variant shows up.
            SetDataGrid();
        }

        /// <summary>
        /// Joins the items with ", " and stops before the first item that makes the Spiegel key
        /// check report an error, returning the last accepted string. Example: ["300", "410"] gives
        /// "300, 410" if that passes. If the first item already fails, or the list is empty, the
        /// result is "".
        /// </summary>
        private static string CreateBezeichnungFromList(List<string> list)
        {
            StringBuilder sb = new();
            foreach (string item in list)
            {
                string lastCreatedString = sb.ToString();
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(item);
                if (!Validator.CheckVariantengruppenZeichenSpiegel(sb.ToString(), "").IsEmpty())
                {
                    return lastCreatedString;
                }
            }
            return sb.ToString();
        }

        private void DetailsOnButtonAkzClicked(object sender, EventArgs e)
        {
            CallFormVariantenDefinitionGroup(FormVariantenDefinitionFromGroup.FormMode.Akz);
        }

        /// <summary>
        /// Returns null when no item is current (an empty list) or the given collection has no
        /// variant with the current item's number.
        /// </summary>
        public Variantengruppe GetVariante(VariantengruppeCollection vg)
        {
            if (CurrentItem != null && vg.Contains(CurrentItem.Nummer))
            {
                return vg[CurrentItem.Nummer];
            }
            return null;
        }

        protected override void OnLoad()
        {
            // The number is computed first and replaced by a letter for VarZusammenstellung; for
            // Spiegel the project gets a PreisSpiegel if it has none.
            var nextFreeNumber = GetNextFreeNumber();
            if (_vt == VarType.Spiegel)
            {
                Dc.Project.Spiegel ??= new PreisSpiegel(Dc.Project);
                Text = Resources.FormVariantendefinition_FormTitle_VarSpiegel;
            }
            else if (_vt == VarType.VarZusammenstellung)
            {
                Text = Resources.FormVariantendefinition_FormTitle_VarAusschreibung;
                nextFreeNumber = GetNextFreeChar().ToString();
            }
            SetKey(nextFreeNumber);
            SetCaption(nextFreeNumber);
        }

        protected override void InitAdditionalDtColumns(DataTable dt)
        {
            // Extra column that holds each group's Active flag.
            dt.Columns.Add(new DataColumn("Aktiv", typeof(bool)));
        }

        protected override void InitAdditionalDvgItems(AvaDataGridView dgv)
        {
            dgv.SetCheckboxColumn("Aktiv", false, 1, false, null, "", 40);
            // Moves the checkbox column in front of the key and caption columns.
            dgv.GetColumn("Aktiv").DisplayIndex = 0;
            dgv.GetColumn("Key").DisplayIndex = 1;
            dgv.GetColumn("Caption").DisplayIndex = 2;
            dgv.ActiveRowChanged += DgvOnActiveRowChanged;
        }

        private void DgvOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            // Each changed row's key is used to look up its group and store the new, possibly
            // null, state in Active.
            foreach (KeyValuePair<string, bool?> changedRow in e.ChangedRows)
            {
                CurrentItems[changedRow.Key].Active = changedRow.Value;
            }
        }

        protected override void SetAdditionalDtRow(AvaDataGridView dgv, DataRow dr, Variantengruppe item)
        {
            // Rows without an Index get no checkbox state.
            if (string.IsNullOrEmpty(item.Index))
            {
                return;
            }

            dgv.SetRowActive(dr, item.Index, 0, item.Active);
        }

        protected override void OnEditClick(AvaDataGridView dgv)
        {
            if (CurrentItem.ManagerUiKeyCol == "")
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormVariantendefinition_StandardVariantCantBeChanged);
                return;
            }

            // Spiegel variants are edited in their own dialog instead of the base grid editing.
            if (CurrentItem.VarType == VarType.Spiegel)
            {
                ShowFormSpiegelVariante(false);
                return;
            }
            base.OnEditClick(dgv);
        }

        protected override void AfterAddClick()
        {
            // Presets the key and caption of the next entry; for Spiegel, GetNextFreeId also opens
            // the dialog for the new variant.
            var itemNumber = GetNextFreeId();
            SetKey(itemNumber);
            SetCaption(itemNumber);
        }

        private string GetNextFreeId()
        {
            // The number is taken before the Spiegel dialog opens; if that dialog is cancelled and
            // the row removed, it is taken again.
            var nextId = GetNextFreeNumber();
            if (_vt == VarType.Spiegel)
            {
                ShowFormSpiegelVariante(true);
                CurrentItem.VarType = VarType.Spiegel;
                if (_createdButNotAdded)
                {
                    nextId = GetNextFreeNumber();
                    _createdButNotAdded = false;
                }
            }
            else
            {
                // For VarZusammenstellung the base add step runs first, then a letter key is used.
                base.AfterAddClick();
                nextId = GetNextFreeChar().ToString();
            }
            return nextId;
        }

        public override void QuickAdd()
        {
            // Spiegel uses the plain number because GetNextFreeId would open the dialog before the
            // item exists; here the dialog opens after AddNewItem.
            var freeNumber = _vt == VarType.Spiegel ? GetNextFreeNumber() : GetNextFreeId();
            ValidateAddItem(freeNumber, freeNumber);
            // Adding goes on only when ShowReportWhenError returns true for the errors that
            // ValidateAddItem collected in Ae.
            if (!AvaError.ShowReportWhenError(Dc, "Fehler beim Hinzufügen eines neuen Eintrags!", Ae))
            {
                return;
            }
            // The free number serves as both key and caption.
            AddNewItem(freeNumber, freeNumber);
            if (_vt == VarType.Spiegel)
            {
                CurrentItem.VarType = VarType.Spiegel;
                ShowFormSpiegelVariante(true);
                // Cleared so a cancel inside this call does not carry over into a later
                // GetNextFreeId.
                _createdButNotAdded = false;
            }
            base.QuickAdd();
        }

        private void ShowFormSpiegelVariante(bool newItem)
        {
            // The dialog gets a copy of the current list plus every VarZusammenstellung group of
            // the project, without the group being edited.
            VariantengruppeCollection vgToProvide = (VariantengruppeCollection)CurrentItems.ItemCopy();
            foreach (Variantengruppe ausVg in Dc.Project.Varianten.Where(v => v.VarType == VarType.VarZusammenstellung))
            {
                vgToProvide.Add(ausVg);
            }
            vgToProvide.Remove(CurrentItem);
            using FormSpiegelVariante f = new(Dc, Dc.Project.Positions, CurrentItem, newItem, vgToProvide);
            f.UpdateVariantengruppe += FormVarSpiegelOnUpdateVariantengruppe;
            f.UpdatePositionen += UpdatePositions;
            // Cancelling the dialog for a new variant removes the row just added and sets the flag
            // read by GetNextFreeId.
            if (f.ShowDialog() == DialogResult.Cancel & newItem)
            {
                _createdButNotAdded = true;
                Remove();
            }
        }

        private void FormVarSpiegelOnUpdateVariantengruppe(object sender, EventArgsTypedUpdate<Variantengruppe> e)
        {
            // The edited group replaces the entry under its old number, then the grid is
            // refreshed.
            CurrentItems[e.ExistingValue.Nummer] = e.NewValue;
            SetDataGrid();
        }

        private void OnRemoveItem(object sender, EventArgsTyped<Variantengruppe> e)
        {
            // A null value is ignored; otherwise the group is removed from the project.
            if (e.Value == null)
            {
                return;
            }

            LogicProject.RemoveVarFromProject(Dc.Project, e.Value);
        }

        private void OnAddItem(object sender, EventArgsTyped<Variantengruppe> e)
        {
            // The type is forced to the kind this form edits. For VarZusammenstellung each of the
            // project's Zuordnungszeichen is updated with the new group, and the errors collected
            // meanwhile are cleared from Ae, so none of them is reported.
            e.Value.VarType = _vt;
            if (e.Value.VarType == VarType.VarZusammenstellung)
            {
                foreach (ZuordnungsZeichen zz in Dc.Project.Zuordnungszeichen)
                {
                    LogicProject.UpdateVariantengruppeColWithZuordnungszeichen(zz, Dc.Project, e.Value, Ae);
                }
                Ae.Clear();
            }
        }

        private void OnUpdateItem(object sender, EventArgsTypedUpdate<Variantengruppe> e)
        {
            // If either the old or the new value is missing, the project is left unchanged.
            if (e.ExistingValue == null || e.NewValue == null)
            {
                return;
            }
            LogicProject.UpdateVarInProject(Dc.Project, e.ExistingValue, e.NewValue);
        }

        protected override void CommitData()
        {
            base.CommitData();
            VariantengruppeCollection vgColNew = [];
            foreach (Variantengruppe item in CurrentItems)
            {
                // The empty-key standard row is never written back.
                if (item.ManagerUiKeyCol != "")
                {
                    vgColNew.Add(item);
                }
            }
            // Editing VarZusammenstellung adds back every Spiegel group in the snapshot; editing
            // Spiegel adds back the VarZusammenstellung groups whose key is not empty.
            if (_vt == VarType.VarZusammenstellung)
            {
                foreach (Variantengruppe vg in _vgColSpiegel)
                {
                    vgColNew.Add(vg);
                }
            }
            else if (_vt == VarType.Spiegel)
            {
                foreach (Variantengruppe vg in _vgColVarZus)
                {
                    if (vg.ManagerUiKeyCol != "")
                    {
                        vgColNew.Add(vg);
                    }
                }
            }
            _vgColSource.Update(vgColNew);
        }

        protected override void SaveWindowSizeOnClose(string windowSize)
        {
            Dc.ConfigMch.WsFormVarDef = windowSize;
        }

        protected override bool ValidateRemoveItem()
        {
            // For the standard row an error is recorded in Ae; any other row needs a Yes in the
            // confirmation, and No returns false.
            if (CurrentItem.ManagerUiKeyCol == "")
            {
                Ae.OnError("Variante löschen", ErrorType.Error, Resources.FormVariantendefinition_StandardVariantCantBeRemoved);
            }
            else if (DialogResult.No == AvaMessageBox.Show(string.Format(Resources.FormVariantendefinition_QConfirmVarDeletion, CurrentItem.ManagerUiKeyCol),
                  ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
            {
                return false;
            }
            return true;
        }

        protected override void AfterRemoveItem()
        {
            // After a removal the key and caption are preset to the lowest free number.
            var nextFreeNumber = GetNextFreeNumber();
            SetKey(nextFreeNumber);
            SetCaption(nextFreeNumber);
        }

        private char GetNextFreeChar()
        {
            // Tries 'A' through 'Z' (65–90) and returns the first letter no group uses as its
            // Nummer; '0' when all 26 are taken.
            for (var i = 65; i <= 90; i++)
            {
                var c = Convert.ToChar(i);
                if (!CurrentItems.Any(vg => vg.Nummer == c.ToString()))
                {
                    return c;
                }
            }
            return '0';
        }

        private string GetNextFreeNumber()
        {
            // Returns the lowest number from 1 to 999 that no group uses, compared as a string;
            // for example, groups "1", "2" and "4" give "3". "0" when all are taken.
            for (var i = 1; i <= 999; i++)
            {
                if (!CurrentItems.Any(vg => vg.Nummer == i.ToString()))
                {
                    return i.ToString();
                }
            }
            return "0";
        }
    }
}
