/*
 * A dialog that lists every Obergruppe sharing the current position's Hauptgruppe and
 * Leistungsbuch. For each group it shows whether a copy of the position exists there, with its
 * Input, Mengenberechnung, Element and Raumbuch sums. On Load the grid columns are built and then
 * filled. Entering a positive Menge ticks a row. OK writes quantities to existing copies, creates
 * copies for newly ticked groups, deletes copies of unticked rows, prunes project positions,
 * raises both update events and closes. All steps work on _lvm.Positions and report into the
 * shared _ae error collector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.GroupUi
{
    public class FormObergruppenMengen : AvaForm
    {
        public event EventHandler LvPositionsUpdated;

        public event EventHandler FormPosUpdate;

        /// <summary>
        /// Raised with the group of a double-clicked Mengenberechnung cell. SetForm runs as soon as
        /// Invoke returns, so anything a handler changes before returning shows in the reloaded
        /// grid.
        /// </summary>
        public event EventHandler<EventArgsTyped<Obergruppe>> CallFormMengenberechnungPos;

        /// <summary>
        /// Its Hauptgruppe and Leistungsbuch choose which groups get rows. Its TextIndex and
        /// Mehrfachkennzahl complete each row's PosIndex.
        /// </summary>
        private readonly Position _currentPos;

        private readonly ILvManagement _lvm;

        /// <summary>
        /// Passed to every GetSum and SetMenge call. Null selects the subtracting branch in
        /// buttonOK_Click.
        /// </summary>
        private readonly ICalcGroup _calcGroup;

        /// <summary>
        /// Collects errors from index building and deletions; SetForm shows a report from it after
        /// each load.
        /// </summary>
        private readonly AvaError _ae = new AvaError(string.Format(AVALibrary.Properties.Resources.FormObergruppenMengenElement_Title, VersionSpecific.OgShort));

        private IContainer components;
        private AvaButton buttonCancel;
        private AvaButton buttonOK;
        private AvaDataGridView dataGridView;
        private Label label6;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private SydanixTextBox textBoxEinheit;
        private SydanixTextBox textBoxStichwort;
        private SydanixTextBox textBoxPosNumber;

        public FormObergruppenMengen(DataControl dc, ILvManagement lvm, Position pos, ICalcGroup calcGroup)
            : base(dc)
        {
            _lvm = lvm;
            _currentPos = pos;
            _calcGroup = calcGroup;

            // A VarZusammenstellung variant group is replaced by null, so its quantities are read
            // and written exactly as when no calc group is given.
            if (_calcGroup is Variantengruppe varGroup && varGroup.VarType == VarType.VarZusammenstellung)
            {
                _calcGroup = null;
            }

            InitializeComponent();
            Text = string.Format(AVALibrary.Properties.Resources.FormObergruppenMengenElement_Title, VersionSpecific.OgShort);
        }

        /// <summary>
        /// InitDataGrid must come first, because SetForm fills the DataTable it creates and sorts
        /// by its "Obergruppe" column.
        /// </summary>
        private void FormObergruppenMengen_Load(object sender, EventArgs e)
        {
            InitDataGrid();
            SetForm();
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable((ParamsUi)Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("OK".AsBool(), "PosIndex", "OG", "Obergruppe", "Menge".AsDecimal(), "Mengenberechnung".AsDecimal(), "Elementmenge".AsDecimal(), "Raumbuch".AsDecimal());
            // PosIndex stays hidden but is the row key for single selection and for the position
            // lookups in buttonOK_Click.
            dataGridView.SetColumnVisibility("PosIndex", false);
            dataGridView.SetColumn("OK", AVALibrary.Properties.Resources.FormObergruppenMengen_ColOk, AvaDataType.Boolean, 25, false, false, false, false);
            // OG holds og.Index and is what the double-click handler uses to find the group again.
            dataGridView.SetHiddenColumn("OG");
            dataGridView.SetColumn("Obergruppe", VersionSpecific.OgShort, AvaDataType.String, 30, true, true, true, false);
            dataGridView.SetColumn("Menge", AVALibrary.Properties.Resources.FormObergruppenMengen_ColMenge, AvaDataType.Decimal, 85, false, false, true, false);
            dataGridView.SetColumn("Mengenberechnung", AVALibrary.Properties.Resources.FormObergruppenMengen_ColMengenberechnung, AvaDataType.Formula, 110, false, true, true, false);
            dataGridView.SetColumn("Elementmenge", AVALibrary.Properties.Resources.FormObergruppenMengen_ColElementmenge, AvaDataType.Decimal, 85, false, true, true, false);
            dataGridView.SetColumn("Raumbuch", AVALibrary.Properties.Resources.FormObergruppenMengen_ColRaumbuch, AvaDataType.Decimal, 85, false, true, true, false);
            dataGridView.SetSingleSelect("PosIndex", true);

            EditCellJumpInfo ecji = new EditCellJumpInfo("Menge", "OK");

            dataGridView.CellJumpInfo.Add("Menge", ecji);

            dataGridView.ContextMenuItems = new ContextMenuMapContainer();

            dataGridView.InitExportOutput(Dc, string.Format(AVALibrary.Properties.Resources.FormObergruppenMengenElement_GridExportName, VersionSpecific.OgShort));
        }

        /// <summary>
        /// Rebuilds the header boxes and all grid rows from the current LV state. It runs on Load
        /// and again after each Mengenberechnung double-click.
        /// </summary>
        private void SetForm()
        {
            // Without a position nothing is filled, so the grid stays empty and OK only runs the
            // cleanup steps.
            if (_currentPos == null)
            {
                return;
            }

            textBoxPosNumber.Text = ConvertUtils.LeistungsPositionToDgvPosition(Dc, _lvm, _currentPos, _lvm.GetUnitedOg(_currentPos.Hauptgruppe), new List<string>(), _ae);
            textBoxEinheit.Text = EinheitClass.ToString(_currentPos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            textBoxStichwort.Text = _currentPos.Stichwort;

            // Clearing first keeps a reload after a double-click from duplicating rows.
            dataGridView.DataTable.Rows.Clear();

            // Groups that already hold a copy of the position; these rows are ticked and show real
            // sums.
            ObergruppeCollection ogs = Obergruppe.GetListOfOGsWithPosition(_lvm.Obergruppen, _lvm.Positions, _currentPos);

            foreach (Obergruppe og in _lvm.Obergruppen)
            {
                // Only sibling groups under the same Hauptgruppe and Leistungsbuch are offered.
                if (og.HauptgruppeParent == _currentPos.Hauptgruppe && og.Leistungsbuch == _currentPos.Leistungsbuch)
                {
                    DataRow newRow = dataGridView.DataTable.NewRow();
                    // The copy's index is built by concatenation. For example, parent "01", group
                    // "02", TextIndex "0010" and an empty Mehrfachkennzahl give "01020010". With
                    // no parent the prefix is empty.
                    var posIndex = (og.HauptgruppeParent != null ? og.HauptgruppeParent.Nummer : "") + og.Nummer + _currentPos.TextIndex + _currentPos.Mehrfachkennzahl;

                    newRow["PosIndex"] = posIndex;
                    newRow["OG"] = og.Index;
                    newRow["Obergruppe"] = og.Nummer + " " + og.Bezeichnung;

                    if (ogs.Contains(og))
                    {
                        Position pos = _lvm.Positions[posIndex];

                        newRow["OK"] = true;
                        // Each column reads one MType sum with the default rounding, limited to
                        // _calcGroup when one is set.
                        newRow["Menge"] = pos.GetSum(LanbeVio.Config.Settings.SettingsMengenRounding.DefaultCalcRounding, _calcGroup, null, null, MType.Input);
                        newRow["Mengenberechnung"] = pos.GetSum(LanbeVio.Config.Settings.SettingsMengenRounding.DefaultCalcRounding, _calcGroup, null, null, MType.Mengenberechnung);
                        newRow["Elementmenge"] = pos.GetSum(LanbeVio.Config.Settings.SettingsMengenRounding.DefaultCalcRounding, _calcGroup, null, null, MType.Element);
                        newRow["Raumbuch"] = pos.GetSum(LanbeVio.Config.Settings.SettingsMengenRounding.DefaultCalcRounding, _calcGroup, null, null, MType.Raumbuch);
                    }
                    else
                    {
                        // Groups without a copy start unticked, with zero in all four quantity
                        // columns.
                        newRow["OK"] = false;
                        newRow["Menge"] = "0";
                        newRow["Mengenberechnung"] = "0";
                        newRow["Elementmenge"] = "0";
                        newRow["Raumbuch"] = "0";
                    }

                    dataGridView.DataTable.Rows.Add(newRow);
                }
            }

            // The sort is by the text "Nummer Bezeichnung", so rows follow the group number
            // compared as a string.
            var ogCol = dataGridView.Columns["Obergruppe"];
            if (ogCol != null)
            {
                dataGridView.Sort(ogCol, ListSortDirection.Ascending);
            }

            FormatDataGrid();

            AvaError.ShowReportWhenError(Dc, "Laden der Positionen fehlgeschlagen", _ae, true);
        }

        /// <summary>
        /// Colours every cell of a row gray when the text of the row's OK value is empty, and black
        /// otherwise. It is rerun after clicks and edits so the colours follow the tick.
        /// </summary>
        private void FormatDataGrid()
        {
            DataGridViewCellStyle black = new DataGridViewCellStyle { ForeColor = Color.Black };
            DataGridViewCellStyle gray = new DataGridViewCellStyle { ForeColor = Color.Gray };

            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                for (int j = 0; j < dataGridView.Rows[i].Cells.Count; j++)
                {
                    dataGridView[j, i].Style = dataGridView["OK", i].Value.ToString() == "" ? gray : black;
                }
            }
        }

        /// <summary>
        /// First pass handles ticked grid rows; a second pass over the DataTable deletes copies in
        /// unticked rows.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Cells["OK"].Value.ToString() == "True") //checks whether the checked box is true
                {
                    // The group is found from the first two characters of the display text. "03
                    // Rohbau" gives "03", which matches only while group numbers are two
                    // characters long.
                    var og = _lvm.Obergruppen.GetObergruppeByNumber(row.Cells["Obergruppe"].Value.ToString().Substring(0, 2), _currentPos.Hauptgruppe);
                    var ogIndex = row.Cells["PosIndex"].Value.ToString();

                    if (_lvm.Positions.Contains(ogIndex))
                    {
                        var pos = _lvm.Positions[ogIndex];
                        var normal = dataGridView.GetDecimalValue(dataGridView.GetColumn("Menge").Index, row.Index);
                        var comp = dataGridView.GetDecimalValue(dataGridView.GetColumn("Mengenberechnung").Index, row.Index);
                        var ele = dataGridView.GetDecimalValue(dataGridView.GetColumn("Elementmenge").Index, row.Index);
                        var raum = dataGridView.GetDecimalValue(dataGridView.GetColumn("Raumbuch").Index, row.Index);

                        // Without a calc group the other three sums are taken out of the entered
                        // Menge. For example, Menge 10, Mengenberechnung 3, Elementmenge 2 and
                        // Raumbuch 1 store an input of 4. With a calc group the entered value is
                        // stored unchanged for that group.
                        if (_calcGroup == null)
                        {
                            pos.SetMenge(MType.Input, normal - comp - ele - raum, null);
                        }
                        else
                        {
                            pos.SetMenge(MType.Input, normal, _calcGroup);
                        }
                    }
                    else
                    {
                        // A new copy starts from the current position, is moved to the group, and
                        // loses its element references and quantities before the entered Menge is
                        // set.
                        Position p = _currentPos.Copy();
                        p.Obergruppe = og;
                        p.ReferencedElements.Clear();
                        p.Menge = new MengeClass();
                        p.SetMenge(MType.Input, dataGridView.GetDecimalValue(dataGridView.GetColumn("Menge").Index, row.Index), _calcGroup);
                        _lvm.Positions.Add(p);

                        // The estimate price is carried over only when the current position has
                        // one and the copy's index has none yet.
                        if (_lvm is LvProjectData projectData && !projectData.ProjektSchaetzpreise.Contains(p.PosIndex) && projectData.ProjektSchaetzpreise.Contains(_currentPos.PosIndex))
                        {
                            projectData.ProjektSchaetzpreise.Add(new SchaetzDatenPreisProjekt(projectData.ProjektSchaetzpreise[_currentPos.PosIndex], p));
                        }

                        var relatedIndexes = new List<string>();

                        // Related indexes of the current position are collected for the target
                        // group. Each one that exists is copied, moved to the group and added only
                        // if its new index is still free.
                        LogicItemLoad.FindRelatedIndexes(_currentPos.PosIndex, _currentPos.Leistungsbuch, _currentPos.Hauptgruppe, og, relatedIndexes);

                        foreach (var relatedIndex in relatedIndexes.Where((s) => _lvm.Positions.Contains(s)))
                        {
                            var re = new LeistungsPosition(_lvm.Positions[relatedIndex]);

                            re.Obergruppe = og;
                            p = re;

                            if (!_lvm.Positions.Contains(p.PosIndex))
                            {
                                _lvm.Positions.Add(p);
                            }
                        }

                        // Adds a position indexed only by Hauptgruppe, group and Leistungsbuch
                        // with empty remaining parts when the group has none yet.
                        if (!_lvm.Positions.Contains(new PositionsIndexClass(_currentPos.Hauptgruppe, og, _currentPos.Leistungsbuch, "", "").PosIndex))
                        {
                            p = new LeistungsPosition(_currentPos.Hauptgruppe, og, _currentPos.Leistungsbuch);
                            _lvm.Positions.Add(p);
                        }
                    }
                }
            }

            // Positions are gathered first and removed in one call rather than inside the loop
            // over rows.
            var removePosList = new List<Position>();

            foreach (DataRow row in dataGridView.DataTable.Rows)
            {
                var posIndex = row["PosIndex"].ToString();

                // An unticked row whose index still exists in the LV marks a copy to delete; this
                // includes copies that existed before the dialog opened.
                if (row["OK"].ToString() == "False" && _lvm.Positions.Contains(posIndex))
                {
                    removePosList.Add(_lvm.Positions[posIndex]);
                }
            }

            if (removePosList.Count > 0)
            {
                LogicItemDelete.DeletePositionen(removePosList, _lvm, _ae);
            }

            // A second pass removes whatever RemoveUnnecessaryProjectPositions returns after the
            // edits above.
            removePosList = LogicProject.RemoveUnnecessaryProjectPositions(_lvm.Positions, _ae);
            if (removePosList.Count > 0)
            {
                LogicItemDelete.DeletePositionen(removePosList, _lvm, _ae);
            }

            // Both events fire only after all additions and deletions are done, so listeners see
            // the final state.
            LvPositionsUpdated?.Invoke(this, EventArgs.Empty);

            FormPosUpdate?.Invoke(this, EventArgs.Empty);

            Close();
        }

        private void FormObergruppenMengen_Shown(object sender, EventArgs e)
        {
            // Editing starts in the Menge cell of the first ticked row, if there is one.
            var firstTicked = dataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(row => row.Cells["OK"].Value.ToString() == "True");
            if (firstTicked == null)
            {
                return;
            }
            // BeginEdit(true) selects the cell's whole content, so typing replaces the shown
            // quantity.
            dataGridView.CurrentCell = firstTicked.Cells["Menge"];
            dataGridView.BeginEdit(true);
        }

        /// <summary>
        /// Clicking cell content such as the OK box recolours the rows.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            FormatDataGrid();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The edited Menge is written back as the parsed decimal. A positive value ticks the
            // row, while zero or a negative value leaves the tick as it was.
            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Menge"))
            {
                var normal = dataGridView.GetDecimalValue(dataGridView.GetColumn("Menge").Index, e.RowIndex);

                dataGridView[e.ColumnIndex, e.RowIndex].Value = normal;

                if (normal > 0)
                {
                    dataGridView.Rows[e.RowIndex].Cells["OK"].Value = true;
                }
            }
            FormatDataGrid();
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row. Only a ticked row's Mengenberechnung cell reacts,
            // because only then is there a copy to calculate for.
            if (e.RowIndex >= 0 && dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Mengenberechnung") && (bool)dataGridView.Rows[e.RowIndex].Cells["OK"].Value)
            {
                Obergruppe og = _lvm.Obergruppen.GetObergruppeByNumber(dataGridView.Rows[e.RowIndex].Cells["OG"].Value.ToString(), _currentPos.Hauptgruppe);

                if (og != null)
                {
                    CallFormMengenberechnungPos?.Invoke(sender, new EventArgsTyped<Obergruppe>(og));
                    SetForm();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then lets the base
        /// form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header row with position number, Stichwort and Einheit, the grid
        /// across both columns, and OK and Cancel below. OK is the AcceptButton, so Enter runs
        /// buttonOK_Click. Cancel closes with DialogResult.Cancel without touching the LV.
        /// </summary>
        private void InitializeComponent()
        {
            buttonCancel = new AvaButton();
            buttonOK = new AvaButton();
            dataGridView = new AvaDataGridView();
            label6 = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            textBoxEinheit = new SydanixTextBox();
            textBoxStichwort = new SydanixTextBox();
            textBoxPosNumber = new SydanixTextBox();
            ((ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(615, 321);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 23;
            buttonCancel.TabStop = false;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(509, 321);
            buttonOK.Name = "buttonOK";
            buttonOK.TabIndex = 22;
            buttonOK.Text = "Okay";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.BackgroundColor = SystemColors.Window;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dataGridView, 2);
            dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView.EnableCompactMode = false;
            dataGridView.GridColor = SystemColors.Window;
            dataGridView.Location = new Point(3, 30);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.ScrollBars = ScrollBars.Vertical;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(712, 284);
            dataGridView.TabIndex = 21;
            dataGridView.VirtualMode = true;
            dataGridView.CellContentClick += dataGridView1_CellContentClick;
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            dataGridView.CellEndEdit += dataGridView1_CellEndEdit;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(3, 5);
            label6.Margin = new Padding(3, 5, 3, 0);
            label6.Name = "label6";
            label6.Size = new Size(47, 13);
            label6.TabIndex = 20;
            label6.Text = "Position:";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonCancel, 1, 2);
            tableLayoutPanel1.Controls.Add(buttonOK, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanel1.Size = new Size(718, 347);
            tableLayoutPanel1.TabIndex = 24;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 2);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70f));
            tableLayoutPanel2.Controls.Add(textBoxEinheit, 3, 0);
            tableLayoutPanel2.Controls.Add(textBoxStichwort, 2, 0);
            tableLayoutPanel2.Controls.Add(label6, 0, 0);
            tableLayoutPanel2.Controls.Add(textBoxPosNumber, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Size = new Size(718, 27);
            tableLayoutPanel2.TabIndex = 25;
            // 
            // textBoxEinheit
            // 
            textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEinheit.Location = new Point(651, 3);
            textBoxEinheit.Name = "textBoxEinheit";
            textBoxEinheit.ReadOnly = true;
            textBoxEinheit.TabIndex = 23;
            // 
            // textBoxStichwort
            // 
            textBoxStichwort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxStichwort.Location = new Point(218, 3);
            textBoxStichwort.Name = "textBoxStichwort";
            textBoxStichwort.ReadOnly = true;
            textBoxStichwort.TabIndex = 22;
            // 
            // textBoxPosNumber
            // 
            textBoxPosNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPosNumber.Location = new Point(68, 3);
            textBoxPosNumber.Name = "textBoxPosNumber";
            textBoxPosNumber.ReadOnly = true;
            textBoxPosNumber.TabIndex = 21;
            // 
            // FormObergruppenMengen
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(718, 347);
            Controls.Add(tableLayoutPanel1);
            HelpButton = true;
            MinimizeBox = false;
            MinimumSize = new Size(0, 0);
            Name = "FormObergruppenMengen";
            Load += FormObergruppenMengen_Load;
            Shown += FormObergruppenMengen_Shown;
            ((ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
