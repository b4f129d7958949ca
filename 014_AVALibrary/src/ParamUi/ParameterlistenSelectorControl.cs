/*
 * Shows the parameter lists taken from service books and from a list collection, lets the user
 * pick one, and displays it in a virtual grid as a tree of rows: one list row, one row per
 * parameter set, and one row per parameter. Each row's Id encodes its level as '|'-separated
 * parts, and selection handling, the detail panel, the SelectedParameter lookup and the active-row
 * handler all parse these Ids. InitControl must run before SetData, because it creates the grid's
 * columns and gives the detail controls the DataControl. Changing the combo selection reloads the
 * grid, and grid selection changes raise the list, set and selection notifications.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Lb;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using ParameterList = LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterList;
using ParameterListCol = LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterListCol;
using ParameterDef = LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterDef;
using ParameterSet = LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterSet;
using Translations = AVALibrary.Properties.Resources;

namespace AVALibrary.ParamUi
{
    public partial class ParameterlistenSelectorControl : AvaUserControl
    {
        public EventHandler<EventArgsTyped<ParameterList>>? SelectedParameterlistChanged;
        public EventHandler<EventArgsTyped<ParameterSet>>? SelectedParameterSetChanged;
        public EventHandler<EventArgsTyped<ParameterList>>? SelectedListChanged;
        public EventHandler ActiveRowsChanged;
        public EventHandler SelectionChanged;
        /// <summary>
        /// This is the Id of the selected grid row: "List" for the list row, "List|Set" for a set
        /// row and "List|Set|Parameter" for a parameter row.
        /// </summary>
        public string SelectedIndex => dataGridView.SelectedIndex;

        /// <summary>
        /// Resolves the selected grid row back to a parameter object. It returns null when no list
        /// is loaded, no row is selected, the row is not a parameter row, or the list has no such
        /// parameter.
        /// </summary>
        public ParameterDef SelectedParameter
        {
            get
            {
                if (_currentParameterList == null || string.IsNullOrEmpty(dataGridView.SelectedIndex))
                    return null;
                var parts = dataGridView.SelectedIndex.Split('|');
                // One or two parts means the list row or a set row is selected, and neither
                // carries a parameter.
                if (parts.Length < 3)
                    return null;
                // The grid Id holds only the parameter's Kennung, so the lookup key is rebuilt
                // from the list Kennung and that Kennung.
                string index = ParameterDef.GetIndex(_currentParameterList.Kennung, parts[2]);
                if (!_currentParameterList.Parameters.Contains(index))
                    return null;
                return _currentParameterList.Parameters[index];
            }
        }

        private bool _showDetailPanel;
        public bool ShowDetailPanel
        {
            get { return _showDetailPanel; }
            set
            {
                _showDetailPanel = value;
                ApplyDetailPanelVisibility();
            }
        }

        private bool _editable;
        /// <summary>
        /// Setting this always forces the detail panel on and refreshes the detail control, so that
        /// its ReadOnly flag follows the new value.
        /// </summary>
        public bool Editable
        {
            get => _editable;
            set
            {
                _editable = value;
                _showDetailPanel = true;
                ApplyDetailPanelVisibility();
                UpdateDetailControl();
            }
        }

        private readonly ParameterDetailControl _parameterDetailControl;
        private readonly ParameterListenDetail _parameterListenDetail;
        /// <summary>
        /// The flat row list built from the current parameter list, in grid order; PopulateGrid
        /// copies it into the grid.
        /// </summary>
        private List<ParameterListeUiData> _data;
        /// <summary>
        /// The list and set last reported through the change events, compared by reference so each
        /// event fires only when the value really changes.
        /// </summary>
        private ParameterList _lastSelectedParameterList;
        private ParameterSet _lastSelectedSet;
        /// <summary>
        /// The list whose rows the grid currently shows; null until SetData or the combo box loads
        /// one.
        /// </summary>
        private ParameterList _currentParameterList;
        /// <summary>
        /// Service book lists come first and the collection's lists after them, in the same order
        /// as the combo box items.
        /// </summary>
        private List<ParameterListComboItem> _comboItems;

        public ParameterlistenSelectorControl()
        {
            InitializeComponent();
            // The grid's active-row changes are copied onto the parameters' AddParam flags in
            // AvaDataGridViewOnActiveRowChanged.
            dataGridView.ActiveRowChanged += AvaDataGridViewOnActiveRowChanged;
            comboBoxParameterlists.SelectedIndexChanged += ComboBoxParameterLists_SelectedIndexChanged;
            _parameterDetailControl = parameterDetailControl1;
            _parameterListenDetail = parameterListenDetail1;
            _showDetailPanel = true;
            // The combo box starts hidden; SetData removes it from the layout when there is at
            // most one list to choose from.
            comboBoxParameterlists.Visible = false;
            ApplyDetailPanelVisibility();
        }

        #region Data & init
        private LanbeVio.DataControl _dc = null;

        /// <summary>
        /// Prepares the grid columns and the list detail control; SetData and UpdateDetailControl
        /// depend on the grid table and on _dc that are set here.
        /// </summary>
        public void InitControl(LanbeVio.DataControl dc)
        {
            _dc = dc;
            dataGridView.InitDataTable((ParamsUi)dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("Id", "Kennung", "Bezeichnung");
            dataGridView.SetHiddenColumn("Id");
            dataGridView.SetColumn("Kennung", Translations.ParameterlistenSelectorControl_ColKennung,
                AvaDataType.Text, ["__Kennung__"], false, true, true);
            dataGridView.SetColumn("Bezeichnung", Translations.ParameterlistenSelectorControl_ColBezeichnung,
                AvaDataType.Text, 120, true, true, true, false);
            // Single selection is keyed on the hidden Id column, so the grid's SelectedIndex is
            // the row's encoded Id string.
            dataGridView.SetSingleSelect("Id", true);
            dataGridView.SetNoDataLabel("Keine Parameter definiert");
            _parameterListenDetail.InitControl(dc, ParameterListenDetail.Mode.ParameterManagement);
        }
        #endregion

        // --------------------
        //   SetData
        // --------------------
        public void SetData(ParameterListCol plCol, List<Leistungsbuch> lbList, ParameterDef preSelectedParameter = null)
        {
            // Rebuilds the combo items on every call, so lists from an earlier call are dropped.
            _comboItems = [];

            if (lbList != null)
            {
                foreach (var lb in lbList)
                {
                    if (lb?.ParameterList != null)
                    {
                        // The combo text shows the service book's version number together with the
                        // list Kennung.
                        string version = lb.Kenndaten.VersionsNummer.ToString();
                        string displayText = string.Format(Translations.ParameterlistenSelectorControl_LeistungsbuchXParameterListYEntry, version,
                            lb.ParameterList.Kennung);
                        _comboItems.Add(new() { ParameterList = lb.ParameterList, IsLbList = true, DisplayText = displayText });
                    }
                }
            }

            if (plCol != null)
            {
                foreach (var pl in plCol)
                {
                    _comboItems.Add(new()
                    {
                        ParameterList = pl,
                        IsLbList = false,
                        DisplayText = pl.Kennung + " - " + pl.Bezeichnung
                    });
                }
            }

            comboBoxParameterlists.Items.Clear();
            comboBoxParameterlists.Items.AddRange(_comboItems.ToArray());

            // If the preselected parameter names a list, the combo opens on that list; otherwise
            // this is -1 and the first item is used.
            int selectedIndex = GetPreSelectedComboIndex(preSelectedParameter);

            // With two or more lists the user must choose, so the combo becomes a fixed drop-down,
            // and setting SelectedIndex lets ComboBoxParameterLists_SelectedIndexChanged load the
            // grid.
            if (_comboItems.Count > 1)
            {
                comboBoxParameterlists.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxParameterlists.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
            }
            else
            {
                // With zero or one list the combo box row is taken out of the layout and its
                // height set to 0, leaving the whole area to the grid and detail panel.
                tableLayoutPanel.Controls.Remove(comboBoxParameterlists);
                tableLayoutPanel.RowStyles[0].Height = 0.0F;

                // A single list is loaded straight away because no combo event will do it; with no
                // items, neither the current list nor the grid is changed.
                if (_comboItems.Count == 1)
                {
                    _currentParameterList = _comboItems[0].ParameterList;
                    _data = ParameterListeUiData.InitData(_currentParameterList);
                    PopulateGrid();
                    UpdateDetailControl();
                }
            }

            // Without a preselected parameter, any earlier grid selection is cleared and the
            // detail panel is hidden.
            if (preSelectedParameter == null)
            {
                dataGridView.CleanSelection();
                UpdateDetailControl();
            }
            else
            {
                SelectParameterInGrid(preSelectedParameter);
            }
        }

        private int GetPreSelectedComboIndex(ParameterDef preSelectedParameter)
        {
            if (preSelectedParameter == null || string.IsNullOrEmpty(preSelectedParameter.ListId))
                return -1;
            // Compares the list Kennung ignoring case and returns the first match, or -1 when none
            // matches.
            return _comboItems.FindIndex(x =>
                x.ParameterList != null &&
                string.Equals(x.ParameterList.Kennung, preSelectedParameter.ListId,
                    StringComparison.InvariantCultureIgnoreCase));
        }

        private void SelectParameterInGrid(ParameterDef preSelectedParameter)
        {
            if (preSelectedParameter == null || _currentParameterList == null)
                return;
            // Selection happens only when the preselected parameter belongs to the list currently
            // in the grid.
            if (!string.Equals(_currentParameterList.Kennung, preSelectedParameter.ListId,
                StringComparison.InvariantCultureIgnoreCase))
                return;

            string setBezeichnung = preSelectedParameter.Set?.Bezeichnung;
            // Parameters without a set are grouped in InitData under the "not defined" set name,
            // so the same name is used here to rebuild a matching row Id.
            if (string.IsNullOrEmpty(setBezeichnung))
            {
                setBezeichnung = ParameterSet.NichtDefiniert.Bezeichnung;
            }

            // For example, ListId "L1", set "S" and Kennung "P1" give "L1|S|P1", the same Id that
            // InitData gives that parameter's row.
            var rowId = $"{preSelectedParameter.ListId}|{setBezeichnung}|{preSelectedParameter.Kennung}";
            dataGridView.SelectedIndex = rowId;
        }

        // --------------------
        //   UI logic
        // --------------------
        private void ComboBoxParameterLists_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxParameterlists.SelectedItem is not ParameterListComboItem selected)
                return;

            _currentParameterList = selected.ParameterList;
            _data = ParameterListeUiData.InitData(_currentParameterList);
            // Clearing these makes the next grid selection in the new list raise
            // SelectedParameterlistChanged and SelectedParameterSetChanged again.
            _lastSelectedParameterList = null;
            _lastSelectedSet = null;

            PopulateGrid();
            SelectedListChanged?.Invoke(this, new EventArgsTyped<ParameterList>(_currentParameterList));

            UpdateDetailControl();
        }

        private void ApplyDetailPanelVisibility()
        {
            // Collapsing Panel2 hides both detail controls and gives the splitter's full width to
            // the grid.
            splitContainer1.Panel2Collapsed = !_showDetailPanel;
        }

        private void PopulateGrid()
        {
            // BeginLoadData and EndLoadData wrap the row adds so the table suspends notifications
            // and constraints during the bulk load.
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            foreach (var parameterUiData in _data)
            {
                var row = dataGridView.DataTable.NewRow();
                // The list row's Id is the list Kennung; a null Kennung becomes an empty string
                // here.
                row["Id"] = parameterUiData.Id ?? "";
                row["Kennung"] = parameterUiData.Kennung;
                row["Bezeichnung"] = parameterUiData.Bezeichnung;
                dataGridView.DataTable.Rows.Add(row);
            }

            dataGridView.DataTable.EndLoadData();
        }

        // --------------------
        //   SelectionChanged
        // --------------------
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Every exit path refreshes the detail control and raises SelectionChanged, even when
            // nothing can be resolved.
            string selectedIndex = dataGridView.SelectedIndex;
            if (string.IsNullOrEmpty(selectedIndex))
            {
                UpdateDetailControl();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (_currentParameterList == null)
            {
                UpdateDetailControl();

                SelectionChanged?.Invoke(this, EventArgs.Empty);
                return;
            }

            var parts = selectedIndex.Split('|');
            // A row whose first Id part does not match the current list, compared ignoring case,
            // is treated as if nothing were selected.
            if (parts.Length == 0 || !string.Equals(parts[0], _currentParameterList.Kennung,
                StringComparison.InvariantCultureIgnoreCase))
            {
                UpdateDetailControl();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
                return;
            }

            ParameterSet parameterSet = null;
            if (parts.Length >= 2)
            {
                string setId = parts[1];
                // The second Id part is the set name, used as the key into ParameterSets; if it is
                // not found, the set is reported as null.
                if (!string.IsNullOrEmpty(setId) && _currentParameterList.ParameterSets.Contains(setId))
                {
                    parameterSet = _currentParameterList.ParameterSets[setId];
                }
            }

            // Raised once for each newly loaded list, on the first grid selection that follows.
            if (!ReferenceEquals(_lastSelectedParameterList, _currentParameterList))
            {
                _lastSelectedParameterList = _currentParameterList;
                SelectedParameterlistChanged?.Invoke(this, new(_currentParameterList));
            }

            // Also raised when the set becomes null, for example when moving from a set row to the
            // list row.
            if (!ReferenceEquals(_lastSelectedSet, parameterSet))
            {
                _lastSelectedSet = parameterSet;
                SelectedParameterSetChanged?.Invoke(this, new(parameterSet));
            }

            UpdateDetailControl();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateDetailControl()
        {
            var selectedIndex = dataGridView.SelectedIndex;
            // With no selection or no list loaded, both detail controls are hidden.
            if (string.IsNullOrEmpty(selectedIndex) || _currentParameterList == null)
            {
                _parameterDetailControl.Visible = false;
                _parameterListenDetail.Visible = false;
                return;
            }

            int itemLength = selectedIndex.Split('|').Length;
            switch (itemLength)
            {
                // A parameter row that resolves to a parameter shows the parameter editor, which
                // is read-only unless Editable is set.
                case 3 when SelectedParameter != null:
                    _parameterDetailControl.Visible = true;
                    _parameterListenDetail.Visible = false;
                    _parameterDetailControl.ReadOnly = !_editable;
                    _parameterDetailControl.SetControl(_dc, ParameterDetailControl.Mode.Edit, _currentParameterList,
                        SelectedParameter);
                    break;
                // The list row, set rows, and parameter rows that cannot be resolved all show the
                // list detail for the current list.
                default:
                    _parameterDetailControl.Visible = false;
                    _parameterListenDetail.Visible = true;
                    _parameterListenDetail.ReadOnly = !_editable;
                    _parameterListenDetail.SetForm(_currentParameterList);
                    break;
            }
        }

        private void AvaDataGridViewOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            if (_currentParameterList == null)
                return;
            // Each changed row with a value sets AddParam on the matching parameters; rows without
            // a value are skipped.
            bool changes = false;
            foreach (var item in e.ChangedRows)
            {
                if (item.Value != null)
                {
                    var key = item.Key;
                    var lastPipe = key.LastIndexOf('|');
                    // The key is split at its last '|': "L1|S" gives list "L1" and set "S", "L1"
                    // gives list "L1" and no set, and "L1|S|P1" gives list "L1|S", which matches
                    // no list Kennung and is ignored.
                    var listKennung = lastPipe > 0 ? key.Substring(0, lastPipe) : key;
                    var setBezeichnung = lastPipe > 0 ? key.Substring(lastPipe + 1) : null;
                    // Unlike the selection code, this list Kennung comparison is case-sensitive.
                    if (_currentParameterList.Kennung == listKennung)
                    {
                        foreach (var parameter in _currentParameterList.Parameters)
                        {
                            // With no set part the whole list is meant, so every parameter
                            // matches; otherwise only parameters whose set name, or the "not
                            // defined" name when it is empty, equals the key's set part.
                            if (string.IsNullOrEmpty(setBezeichnung) || setBezeichnung == (string.IsNullOrEmpty(parameter.Set?.Bezeichnung)
                                    ? ParameterSet.NichtDefiniert.Bezeichnung
                                    : parameter.Set.Bezeichnung))
                            {
                                parameter.AddParam = item.Value.Value;
                                changes = true;
                            }
                        }
                    }
                }
            }

            // Raised at most once per grid notification, however many rows or parameters changed.
            if (changes)
                ActiveRowsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Da das ComboBox-Item eine zusätzliche Eigenschaft für den DisplayText hat, muss ToString() überschrieben werden.
        /// </summary>
        private class ParameterListComboItem
        {
            public ParameterList ParameterList { get; set; }
            /// <summary>
            /// Marks a list that came from a service book rather than from the list collection.
            /// </summary>
            public bool IsLbList { get; set; }
            public string DisplayText { get; set; }

            /// <summary>
            /// Anzeige des Items in der Combobox muss separat gesetzt werden.
            /// </summary>
            public override string ToString() => DisplayText;
        }

        private class ParameterListeUiData
        {
            public string Id;
            public string Kennung;
            public string Bezeichnung;

            /// <summary>
            /// Builds the grid rows for one list: a list row, then for each set a set row followed
            /// by its parameter rows.
            /// </summary>
            public static List<ParameterListeUiData> InitData(ParameterList pl)
            {
                var plui = new List<ParameterListeUiData>();
                // A null list or a list without parameters gives no rows at all, not even the list
                // row.
                if (pl == null || pl.Parameters.Count == 0)
                    return plui;

                var parameterlistenData = new ParameterListeUiData()
                {
                    Id = pl.Kennung,
                    Kennung = pl.Kennung,
                    Bezeichnung = pl.Bezeichnung
                };
                plui.Add(parameterlistenData);
                // Parameters without a set fall into the group with key "", which sorts before the
                // named sets.
                var groups = pl.Parameters.GroupBy(p => p.Set?.Bezeichnung ?? "").OrderBy(g => g.Key);
                foreach (var group in groups)
                {
                    // The empty group is shown and keyed under the "not defined" set name,
                    // matching SelectParameterInGrid and the active-row handler.
                    var setName = string.IsNullOrEmpty(group.Key) ? ParameterSet.NichtDefiniert.Bezeichnung : group.Key;
                    var row = new ParameterListeUiData()
                    {
                        Id = pl.Kennung + "|" + setName,
                        Kennung = "",
                        Bezeichnung = setName
                    };
                    plui.Add(row);
                    // Within a set, parameters are ordered by Id, not by Kennung or Bezeichnung.
                    foreach (var parameter in group.OrderBy(p => p.Id))
                    {
                        // The symbol marks the parameter's Kategorie; categories not checked below
                        // keep the plain bullet.
                        var symbol = "•";
                        if (parameter.Kategorie == KpKategorie.Zahl)
                        {
                            symbol = "🔢";
                        }
                        else
                        if (parameter.Kategorie == KpKategorie.Einzeilig)
                        {
                            symbol = "📝";
                        }
                        else
                        if (parameter.Kategorie == KpKategorie.Mehrzeilig)
                        {
                            symbol = "📄";
                        }
                        else
                        if (parameter.Kategorie == KpKategorie.Janein)
                        {
                            symbol = "☑\uFE0F";
                        }
                        else
                        if (parameter.Kategorie == KpKategorie.Datum)
                        {
                            symbol = "📅";
                        }

                        // The parameter's Kennung becomes the third Id part, which
                        // SelectedParameter uses to look the parameter up again.
                        var paramterData = new ParameterListeUiData()
                        {
                            Id = pl.Kennung + "|" + setName + "|" + parameter.Kennung,
                            Kennung = parameter.Kennung,
                            Bezeichnung = symbol + " " + parameter.Bezeichnung
                        };
                        plui.Add(paramterData);
                    }
                }

                return plui;
            }
        }
    }
}
