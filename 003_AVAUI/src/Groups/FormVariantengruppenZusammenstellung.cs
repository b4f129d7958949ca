/*
 * Lets the user pick, for each Zuordnungszeichen, one position variant per VarZusammenstellung
 * variant group, using a grid whose rows are the project's LeistungsPositions grouped by
 * Zuordnungszeichen and whose checkbox columns A to Z stand for the groups. The constructor loads
 * the groups and a snapshot of them. Load builds the columns and fills the rows from each group's
 * ZzVarDictionary, and SaveVariantengruppenFromDgv writes checked cells back into those
 * dictionaries. FillDataTable rebuilds rows only from the dictionaries, so the add button and the
 * combo box edit button save the grid first. On closing, the groups are compared with the snapshot
 * and then either committed into Dc.Project.Varianten or restored there from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;

namespace AVAUI.Groups
{
    /// <summary>
    /// Formular zur Zusammenstellung der Variantengruppen.
    /// </summary>
    public partial class FormVariantengruppenZusammenstellung : AvaForm
    {
        /// <summary>
        /// Raised by UpdateVarianten after the group list was rebuilt, and after a commit when the
        /// current group differs from the one that was current at construction.
        /// </summary>
        public event EventHandler UpdateVariantenFormMain;
        /// <summary>
        /// Raised after each commit that FormClosing performs.
        /// </summary>
        public event EventHandler UpdatePositionsFormMain;
        
        /// <summary>
        /// Variantengruppen mit den Positionen.
        /// </summary>
        private readonly VariantengruppeCollection _variantengruppen;

        /// <summary>
        /// Variantengruppen mit den Positionen.
        /// </summary>
        private readonly VariantengruppeCollection _varSpiegel;

        /// <summary>
        /// Varianten so wie sie in der Datenbank stehen.
        /// </summary>
        private readonly VariantengruppeCollection _originalVariantengruppen;

        /// <summary>
        /// Variantengruppe, um zu pruefen, ob sie sich geaendert hat.
        /// </summary>
        private readonly Variantengruppe _originalVg;

        /// <summary>
        /// Gerade ausgewaehlte Variantengruppe
        /// </summary>
        private Variantengruppe _currentVg;

        /// <summary>
        /// Formular zur Definition der Varianten.
        /// </summary>
        private readonly FormVariantenDefinition _formVarDef;

        /// <summary>
        /// True while SetForm refills the grid; dataGridView_CellCheckBoxCheckChanged returns at
        /// once during that time.
        /// </summary>
        private bool _formIsLoading;

        private readonly bool _suspendDataBindingCompleted;
        /// <summary>
        /// Set around programmatic changes so that UpdateVariante returns without acting;
        /// UpdateVarianten holds it for its whole rebuild.
        /// </summary>
        private bool _suspendVarianteChanged;

        public FormVariantengruppenZusammenstellung(DataControl dc) : base(dc, "WsFormVarZus", "60")
        {
            InitializeComponent();
            _suspendDataBindingCompleted = false;
            _suspendVarianteChanged = false;
            _formIsLoading = false;

            // Spiegel groups are not shown or edited here, but CommitData and RestoreOriginalData
            // clear Dc.Project.Varianten and append these again, so they are kept.
            _varSpiegel = [];
            foreach (var item in Variantengruppe.GetVariantenItems(Dc.Project, VarType.Spiegel, false, true))
            {
                _varSpiegel.Add(item);
            }

            _variantengruppen = [];
            foreach (var item in Variantengruppe.GetVariantenItems(Dc.Project, VarType.VarZusammenstellung, false, true))
            {
                _variantengruppen.Add(item);
            }

            // Snapshot built per group through the Variantengruppe constructor that takes a group;
            // AreVariantengruppenEqual compares against it and RestoreOriginalData rebuilds from
            // it.
            _originalVariantengruppen = [];
            foreach (var item in _variantengruppen)
            {
                _originalVariantengruppen.Add(new Variantengruppe(item));
            }
            
            _originalVg = Dc.Project.CurrentVariantengruppe;

            // The definition form receives a new collection spread from the groups rather than
            // _variantengruppen itself; SetForm later hands it another new collection.
            _formVarDef = new FormVariantenDefinition(Dc, [.. _variantengruppen], VarType.VarZusammenstellung, null, false);
            comboBoxVariante.ValueChanged += UpdateVariante;
            comboBoxVariante.ListUpdated += UpdateVarianten;
            comboBoxVariante.EditButtonBeforeClick += ComboBoxVarianteOnEditButtonBeforeClick;

            var currentVg = Dc.Project.CurrentVariantengruppe;
            // The project's current group is looked up by Nummer only when it is a
            // VarZusammenstellung; otherwise _currentVg stays null and UpdateVariante bolds no
            // header.
            if (currentVg is { VarType: VarType.VarZusammenstellung })
            {
                _currentVg = _variantengruppen[Dc.Project.CurrentVariantengruppe.Nummer];
            }
            
            _formVarDef.CurrentItem = _currentVg;
        }

        private void ComboBoxVarianteOnEditButtonBeforeClick(object sender, EventArgs e)
        {
            // Writes the checkbox state into the groups' dictionaries before the edit starts, so
            // the groups it works on match what the grid shows.
            SaveVariantengruppenFromDgv();
        }

        private void FormVariantenGruppen_Load(object sender, EventArgs e)
        {
            // The columns must exist before SetForm fills rows into them, and the combo box must
            // be initialized before SetForm reads CurrentItem from the definition form.
            InitDataGrid();
            comboBoxVariante.InitializeComboBox(_formVarDef, false, "Var", _currentVg);
            SetForm();
        }

        private void SetForm()
        {
            // Raised so that checkbox change events fired while rows are rebuilt do not run the
            // exclusivity logic.
            _formIsLoading = true;

            FillDataTable();

            _currentVg = _formVarDef.CurrentItem;
            _formVarDef.CurrentItems = new VariantengruppeCollection(_variantengruppen);

            _formIsLoading = false;
        }

        private void UpdateVariante(object sender, EventArgsTyped<Variantengruppe> e)
        {
            if (_suspendVarianteChanged)
                return;
            
            // Setting Value on the combo box could report a change again; the flag keeps this
            // method from re-entering.
            _currentVg = e.Value;
            
            _suspendVarianteChanged = true;
            comboBoxVariante.Value = _currentVg;
            _suspendVarianteChanged = false;

            var normalStyle = new DataGridViewCellStyle();
            var boldStyle = new DataGridViewCellStyle
            {
                Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold)
            };

            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                column.HeaderCell.Style = normalStyle;

                // Every header is reset first, so only the column whose name equals the current
                // group's Nummer ends up bold.
                if (_currentVg != null && column.Name == _currentVg.Nummer)
                {
                    column.HeaderCell.Style = boldStyle;
                }
            }
        }

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_suspendDataBindingCompleted)
                return;

            var greenStyle = new DataGridViewCellStyle { BackColor = System.Drawing.Color.DeepSkyBlue };
            var mediumGreenStyle = new DataGridViewCellStyle { BackColor = System.Drawing.Color.LightSkyBlue };
            var blueStyle = new DataGridViewCellStyle { BackColor = System.Drawing.Color.LimeGreen };
            var LightBlueStyle = new DataGridViewCellStyle { BackColor = System.Drawing.Color.LightGreen };
            var isBlue = false;
            var isDarkColor = false;
            string lastPos = null;
            string lastVar = null;

            // Rows arrive grouped by ZZ. A ZZ change flips between the DeepSkyBlue/LightSkyBlue
            // pair and the LimeGreen/LightGreen pair, and a Var change flips within the pair.
            // Example: rows (1,a), (1,b), (2,a) get DeepSkyBlue, LightSkyBlue, LimeGreen.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Damit die Farbe abhaengig von der Postion wechselt
                if (lastPos != row.Cells["ZZ"].Value.ToString())
                {
                    isDarkColor = !isDarkColor;
                }

                // Damit die Farbe abhaengig von der Variante wechselt
                if (lastVar != row.Cells["Var"].Value.ToString())
                {
                    isBlue = !isBlue;
                }

                // Identifizieren welche Farbe genommen wird
                row.DefaultCellStyle = isDarkColor ? isBlue ? greenStyle : mediumGreenStyle : isBlue ? blueStyle : LightBlueStyle;

                lastPos = row.Cells["ZZ"].Value.ToString();
                lastVar = row.Cells["Var"].Value.ToString();
            }
        }

        private void dataGridView_CellCheckBoxCheckChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_formIsLoading
                || e.RowIndex < 0
                || e.ColumnIndex < 0)
                return;

            // Only columns named by a single letter, A to Z, are group columns; ZZ, Position,
            // Stichwort and Var are skipped.
            if (!(dataGridView.Columns[e.ColumnIndex].Name.Length == 1 &&
                  char.IsLetter(dataGridView.Columns[e.ColumnIndex].Name[0])))
                return;

            var clickedRow = dataGridView.Rows[e.RowIndex];
            var zz = clickedRow.Cells["ZZ"].Value.ToString();
            var v = clickedRow.Cells["Var"].Value.ToString();
            var clickedOnChecked = AvaDataGridView.CellValueToBool(clickedRow.Cells[e.ColumnIndex].Value) == true;

            // Keeps each group to one variant per ZZ. Example: checking column B on row (ZZ 1, Var
            // b) sets column B to true in every other ZZ-1 row with Var b and to false in the
            // rest; unchecking clears column B in all other ZZ-1 rows. Rows of other ZZ stay
            // untouched.
            for (var i = 0; i < dataGridView.RowCount; i++)
            {
                if (i == e.RowIndex)
                    continue;
                if (dataGridView[e.ColumnIndex, i] is DataGridViewCheckBoxCell)
                {
                    //Setze alle zusammengehören Matrixelement samt den Variantenmatrix-Element abhaengig von der Angeklickten Variante
                    if (dataGridView["ZZ", i].Value?.ToString() == zz)
                    {
                        var cb = dataGridView["Var", i].Value?.ToString() == v & clickedOnChecked;
                        dataGridView[e.ColumnIndex, i].Value = cb;
                    }
                }
            }
        }

        private void SaveVariantengruppenFromDgv()
        {
            foreach (var currentVg in _variantengruppen)
            {
                if (currentVg.VarType == VarType.VarZusammenstellung)
                {
                    // Each group's dictionary is rebuilt from scratch, with every project
                    // Zuordnungszeichen mapped to an empty string until a checked row fills it.
                    currentVg.ZzVarDictionary = new SortedDictionary<string, string>();
                    
                    foreach (var zz in Dc.Project.Zuordnungszeichen)
                    {
                        currentVg.ZzVarDictionary.Add(zz.Zeichen, "");
                    }

                    // The column is found by the group's Nummer, so each group's Nummer has to
                    // name one of the grid columns.
                    var indexCol = dataGridView.Columns[currentVg.Nummer].Index;

                    for (var i = 0; i < dataGridView.RowCount; i++)
                    {
                        var dgvCell = dataGridView[indexCol, i];
                        if (dgvCell is DataGridViewCheckBoxCell)
                        {
                            if (AvaDataGridView.CellValueToBool(dgvCell.Value) == true)
                            {
                                // If several checked rows share a ZZ, the later row's Var
                                // overwrites the earlier one; with the exclusivity in
                                // dataGridView_CellCheckBoxCheckChanged they hold the same Var.
                                currentVg.ZzVarDictionary[dataGridView["ZZ", i].Value.ToString()] =
                                    dataGridView["Var", i].Value.ToString();
                            }
                        }
                    }
                }
            }
        }

        private void UpdateVarianten(object sender, EventArgs e)
        {
            _suspendVarianteChanged = true;
            // The list is rebuilt from the combo box items, keeping only VarZusammenstellung
            // groups, and the grid is then refilled for them.
            _variantengruppen.Clear();
            foreach (var item in comboBoxVariante.CurrentItems)
            {
                if (item.VarType == VarType.VarZusammenstellung)
                {
                    _variantengruppen.Add(item);
                }
            }

            SetForm();

            UpdateVariantenFormMain?.Invoke(sender, e);
            _suspendVarianteChanged = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so FormClosing commits without asking.
            DialogResult = DialogResult.OK;
            Close();
        }

        public bool IsDirty
        {
            get
            {
                // Reading this property is not side-effect free: it first writes the grid into the
                // groups' dictionaries and then compares them with the snapshot.
                SaveVariantengruppenFromDgv();
                return !AreVariantengruppenEqual();
            }
        }

        private void FormVariantengruppen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without changes nothing is written to the project, whether the form is closed with
            // OK or not.
            if (!IsDirty)
                return;

            if (DialogResult != DialogResult.OK)
            {
                // Any close other than OK, including the cancel button, asks the user: Yes
                // commits, No writes the snapshot back into the project, Cancel keeps the form
                // open.
                var result = AvaMessageBox.Show(Properties.Resources.FormVariantengruppenzusammenstellung_QSaveChangesVariantengruppe,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        CommitData();
                        // The variant update is raised only when _currentVg differs from the group
                        // that was current at construction; the position update is raised on every
                        // commit.
                        if (UpdateVariantenFormMain != null && _originalVg != _currentVg)
                            UpdateVariantenFormMain(this, EventArgs.Empty);
                        UpdatePositionsFormMain?.Invoke(this, EventArgs.Empty);
                        break;
                    case DialogResult.No:
                        RestoreOriginalData();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                CommitData();
                if (UpdateVariantenFormMain != null && _originalVg != _currentVg)
                    UpdateVariantenFormMain(this, EventArgs.Empty);
                UpdatePositionsFormMain?.Invoke(this, EventArgs.Empty);
            }
        }

        private void CommitData()
        {
            // The project list is replaced rather than merged: kept VarZusammenstellung groups
            // first, then the Spiegel groups, and only then is the index rebuilt and position
            // enabling recomputed from the new list.
            Dc.Project.Varianten.Clear();
            foreach (var item in _variantengruppen)
            {
                if (item.ManagerUiKeyCol != "")
                {
                    Dc.Project.Varianten.Add(item);
                }
            }
            foreach (var item in _varSpiegel)
            {
                Dc.Project.Varianten.Add(item);
            }

            Dc.Project.Varianten.UpdateIndex();
            LogicProject.SetEnabledPositionsFromZzVar(Dc.Project.Varianten, Dc.Project.Positions);

        }

        private void InitDataGrid()
        {

            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);

            #region dataGridView with position-matrix-elements and variant-matrix-elements

            // Initialize 'ZZ', 'Position', 'Stichwort' columns
            var columns = new List<object> { "ZZ", "Position", "Stichwort", "Var" };
            // Four text columns are followed by 26 boolean columns named A to Z, one per possible
            // group Nummer.
            for (var i = 'A'; i <= 'Z'; i++)
            {
                columns.Add(DataGridColumnExtensions.AsBool(i.ToString()));
            }

            dataGridView.InitDataColumns(columns.ToArray());

            // Generate the user-interface columns
            dataGridView.SetColumn("ZZ", Properties.Resources.FormVariantengruppenZusammenstellung_ColZz, AvaDataType.String, 40,
                isReadOnly: true);
            dataGridView.SetColumn("Position", Properties.Resources.FormVariantengruppenZusammenstellung_Col, AvaDataType.String, 90, 
                isReadOnly: true);
            dataGridView.SetColumn("Stichwort", Properties.Resources.FormVariantengruppenZusammenstellung_ColStichwort, AvaDataType.String, 70, 
                wrap: true,
                isReadOnly: true);
            dataGridView.SetColumn("Var", Properties.Resources.FormVariantengruppenZusammenstellung_ColVariante, AvaDataType.String, 35, 
                isReadOnly: true);

            // Generate the input-related columns
            for (var i = 'A'; i <= 'Z'; i++)
            {
                var buchstabe = i.ToString();
                dataGridView.SetCheckboxColumn(buchstabe,
                    triState: false,
                    headerText: buchstabe,
                    width: 35);
            }

            // Subscribed after the checkbox columns exist, so the handler can index them by
            // letter.
            dataGridView.CellCheckBoxCheckChanged += dataGridView_CellCheckBoxCheckChanged;

            dataGridView.SetMergeableColumns([new EditMergeAbleColumnInfo("ZZ", -1), new EditMergeAbleColumnInfo("Variante", -1)]);

            #endregion
        }

        private void FillDataTable()
        {
            // Um Daten effektiv zu nutzen (bezueglich Varianten-Matrix-Element) koennen nur verwendet werden, wenn diese neu geladen werden.

            dataGridView.DataTable.Rows.Clear();

            // Showing the variant-matrix-elements in the user-interface columns by making it visible
            for (var i = 'A'; i <= 'Z'; i++)
            {
                // A letter column is visible only when a group with that Nummer is currently
                // loaded; all 26 columns stay in the table.
                dataGridView.SetColumnVisibility(i.ToString(), visible: _variantengruppen.Contains(i.ToString()));
            }

            // Looping over Zuordnungszeichen on the outside keeps rows of one ZZ together, which
            // the coloring in dataGridView_DataBindingComplete and the per-ZZ exclusivity rely on.
            foreach (var zz in Dc.Project.Zuordnungszeichen)
            {
                foreach (var pos in Dc.Project.Positions.Where(pos => pos is LeistungsPosition lp && lp.Zuordnungszeichen == zz.Zeichen))
                {
                    if (pos is not LeistungsPosition lp) 
                        continue;
                    
                    var row = dataGridView.DataTable.NewRow();
                    row["ZZ"] = zz.Zeichen;
                    row["Position"] = lp.PrintPosNumber();
                    row["Stichwort"] = lp.Stichwort;
                    row["Var"] = lp.Variante;
                    
                    foreach (var vg in _variantengruppen)
                    {
                        // Example for group A with dictionary {1: b}: a ZZ-1 position with Var b
                        // gets true, Var a gets false, and a position without variant gets DBNull.
                        // A ZZ missing from the dictionary gives false.
                        if (string.IsNullOrEmpty(lp.Variante))
                        {
                            row[vg.Nummer] = DBNull.Value;
                        }
                        else
                        {
                            if (!vg.ZzVarDictionary.TryGetValue(zz.Zeichen, out var value))
                            {
                                row[vg.Nummer] = false;
                            }
                            else
                            {
                                if (lp.Variante == value)
                                {
                                    row[vg.Nummer] = true;
                                }
                                else
                                {
                                    row[vg.Nummer] = false;
                                }
                            }
                        }
                    }
                    dataGridView.DataTable.Rows.Add(row);
                }
            }
        }

        private bool AreVariantengruppenEqual()
        {
            // Groups are matched by Nummer: equal counts, every current group found and IsEqual to
            // its original, and every original still present.
            if (_variantengruppen.Count != _originalVariantengruppen.Count)
                return false;

            foreach (var currentVg in _variantengruppen)
            {
                var originalVg = _originalVariantengruppen.FirstOrDefault(vg => vg.Nummer == currentVg.Nummer);
                if (originalVg == null)
                    return false;

                if (!currentVg.IsEqual(originalVg))
                    return false;
            }

            foreach (var originalVg in _originalVariantengruppen)
            {
                if (_variantengruppen.All(vg => vg.Nummer != originalVg.Nummer))
                    return false;
            }

            return true;
        }

        private void RestoreOriginalData()
        {
            // The collection is rebuilt from fresh Variantengruppe objects built from the
            // snapshot, so later edits cannot reach the snapshot through shared references.
            _variantengruppen.Clear();
            foreach (var originalVg in _originalVariantengruppen)
            {
                _variantengruppen.Add(new Variantengruppe(originalVg));
            }

            Dc.Project.Varianten.Clear();
            foreach (var vg in _variantengruppen)
            {
                if (vg.ManagerUiKeyCol != "")
                {
                    Dc.Project.Varianten.Add(vg);
                }

            }
            foreach (var item in _varSpiegel)
            {
                Dc.Project.Varianten.Add(item);
            }

            Dc.Project.Varianten.UpdateIndex();
            LogicProject.SetEnabledPositionsFromZzVar(Dc.Project.Varianten, Dc.Project.Positions);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The grid is saved before the quick add because UpdateVarianten refills the grid from
            // the dictionaries, which would drop checkbox changes not yet saved.
            SaveVariantengruppenFromDgv();
            comboBoxVariante.QuickAdd();
            UpdateVarianten(this, e);
        }
    }
}
