/*
 * A WinForms user control that shows one formula line of a quantity calculation. It displays a
 * title, the computed result, the formula text, a comment, an optional variable name, and a grid
 * with one row per model element and one column per value column. InitControl must run before
 * SetForm: it prepares the grid and stores the CAD mail slot and the variable indexes for this
 * line number. SetForm rebuilds the grid and fills the fields. SaveForm writes only the variable
 * name and comment back into the same line object, and ValidateContent calls SaveForm and then
 * reports errors. Selecting a grid row, or using the context menu entry, sends element GUIDs
 * through the mail slot.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Text;
using AVALibrary.Properties;
using LanbeVio.External;
using LanbeVio.Logics.Ifc;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;

namespace AVALibrary.MbUi {
    /// <inheritdoc />
    public class MblControlElementFormel : MbLineControl {
        /// <summary>
        /// Set by SetForm. It stays null if SetForm gets a line of another type, and then the
        /// context menu and selection handlers do nothing.
        /// </summary>
        private MblElementFormel? _mblEf;
        private CadAvaMailSlot? _mailSlot;
        /// <summary>
        /// Index values of the variables that GetCurrentVariables returned in InitControl. They are
        /// passed to Validator.CheckVariableName on each edit of the variable box.
        /// </summary>
        private string[] _currentVariables;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelErgebnis;
        private SydanixMengenTextBox textBoxFormulaResult;
        private System.Windows.Forms.CheckBox checkBoxVariable;
        private SydanixTextBox textBoxVariable;
        private SydanixTextBox textBoxTitle;
        private AvaDataGridView dataGridViewDetails;
        private System.Windows.Forms.Label label2;
        private SydanixTextBox textBoxFormel;
        private System.Windows.Forms.Label label3;
        private SydanixTextBox textBoxKommentar;
        private AvaErrorProvider avaErrorProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        public MblControlElementFormel() {
            InitializeComponent();
            // InitializeComponent never creates components, so it is created here. That gives the
            // context menu a container, and Dispose frees it.
            if (components == null) components = new System.ComponentModel.Container();

            var cm = new System.Windows.Forms.ContextMenuStrip(components);
            cm.Items.Add(new System.ComponentModel.ComponentResourceManager(typeof(MblControlElementFormel)).GetString("CadShow")!,
                null, (_, _) => {
                    if (_mblEf == null) return;

                    // Takes the components of all value columns, skipping columns without any.
                    // Distinct removes repeats: two columns over elements A and B yield A, B, A,
                    // B, which becomes A, B.
                    var guidList = _mblEf.McValues
                        .Where(v => v.Components != null)
                        .SelectMany(v => v.Components!)
                        .Select(c => c.IfcGuid)
                        .Distinct()
                        .ToArray();

                    _mailSlot?.SendSelection(guidList);
                });

            dataGridViewDetails.ContextMenuStrip = cm;
        }

        /// <inheritdoc />
        public override void InitControl(DataControl dc, ILvManagement igm, Mengenberechnung mb, int lineNumber, bool readOnly = false) {
            base.InitControl(dc, igm, mb, lineNumber, readOnly);

            InitDataGrid();

            _mailSlot = dc.M3dCadCom;
            _currentVariables = mb.GetCurrentVariables(lineNumber).Select(x => x.Index).ToArray()!;
        }

        private void InitDataGrid() {
            dataGridViewDetails.InitDataTable(Dc.ConfigPrg.UiP);

            // Menüs setzen
            dataGridViewDetails.ContextMenuItems = new ContextMenuMapContainer();
            dataGridViewDetails.InitExportOutput(Dc, "Detailtabelle");
            dataGridViewDetails.ClipboardColumn = "Guid";

            dataGridViewDetails.SetSingleSelect("Index");

            dataGridViewDetails.SelectedRowChanged += DataGridViewDetailsOnSelectionChanged;
        }

        private void DataGridViewDetailsOnSelectionChanged(object? sender, EventArgs e) {
            // Rows map to the components of the first value column in order, the same order
            // SetDataGridViewDetail uses to build them. Negative indexes and indexes past that
            // column's count are ignored. Otherwise only the selected element's GUID is sent, with
            // selected set to true.
            if (_mblEf?.McValues.Count > 0 &&
                _mblEf.McValues.First().Components != null &&
                dataGridViewDetails.SelectedRowIndex >= 0 &&
                dataGridViewDetails.SelectedRowIndex < _mblEf.McValues.First().Components!.Count) {
                _mailSlot?.SendSelection(new[] {
                        _mblEf.McValues.First()
                            .Components[dataGridViewDetails.SelectedRowIndex].IfcGuid
                },
                    selected: true);
            }
        }

        /// <summary>
        /// The Index, Guid and Name cells come from the first value column. Each further cell goes
        /// under the value column's Reference, so SetForm must add those columns before this method
        /// runs.
        /// </summary>
        private void SetDataGridViewDetail(MassenCodeComponentCollection aep) {
            dataGridViewDetails.DataTable.Rows.Clear();

            // The row count comes from the first value column. Each value column must have at
            // least that many components, in the same element order, or the inner loop indexes
            // past its end. An empty collection leaves the grid without rows.
            if (!aep.Any()) return;
            var elementCount = aep.First().Components!.Count;

            for (int n = 0; n < elementCount; n++) {
                var dr = dataGridViewDetails.DataTable.NewRow();
                // Joins Reference, a bar and the row number, so reference "A" at row 2 gives
                // "A|2". This is the hidden column that InitDataGrid passed to SetSingleSelect.
                dr["Index"] = aep.First().Reference + "|" + n;
                dr["Guid"] = aep.First().Components![n].IfcGuid.ToIfcGuid();
                dr["Name"] = aep.First().Components![n].Name;

                foreach (var mcc in aep) {
                    dr[mcc.Reference] = mcc.Components![n].Value!;
                }

                dataGridViewDetails.DataTable.Rows.Add(dr);
            }
        }

        /// <inheritdoc />
        public override void SetForm(MbLine mbl) {
            _mblEf = mbl as MblElementFormel;
            if (_mblEf == null) return;

            // Columns are rebuilt on each call because the value columns differ per line. The
            // three fixed columns come first, then one column per value column. Two value columns
            // with the same Reference make DataTable.Columns.Add throw.
            dataGridViewDetails.DataTable.Columns.Clear();
            dataGridViewDetails.InitDataColumns(["Index", "Guid", "Name"]);
            dataGridViewDetails.SetHiddenColumn("Index");
            dataGridViewDetails.SetColumn("Guid", "GUID", default, 180, false, true, true, false);
            dataGridViewDetails.SetColumn("Name", "Name", readOnly:true, noSortWhenFloat: true);

            foreach (var mcc in _mblEf.McValues) {
                dataGridViewDetails.DataTable.Columns.Add(mcc.Reference);
                dataGridViewDetails.SetColumn(mcc.Reference, mcc.Reference, readOnly:true, noSortWhenFloat: true);
            }

            SetDataGridViewDetail(_mblEf.McValues);

            // Element name followed by the parent prefix of the position in brackets. The title is
            // empty when either reference is missing.
            textBoxTitle.Text = _mblEf.RefElement != null && _mblEf.RefElementPosition != null
                ? _mblEf.RefElement.BaseElement.Name + " (" + _mblEf.RefElementPosition.ParentPt.PrintPrefix(zusatzKennzeichen: "Z") + ")"
                : "";
            textBoxTitle.ReadOnly = true;

            textBoxVariable.Text = _mblEf.GetVar();
            // Checked is true only when a variable name is stored. A change raises CheckedChanged,
            // which enables the variable box that the designer leaves disabled.
            checkBoxVariable.Checked = !string.IsNullOrEmpty(textBoxVariable.Text);

            textBoxFormulaResult.DecimalValue = _mblEf.GetResult();
            textBoxFormel.Text = _mblEf.FormulaContent;
            textBoxFormel.ReadOnly = true;

            textBoxKommentar.Text = _mblEf.GetKommentar();
        }

        /// <inheritdoc />
        public override bool ValidateContent(bool silent) {
            var ae = new AvaError(Resources.MblControlElementFormel_CheckElementSum);
            // SaveForm writes the variable and comment into the line before the emptiness check.
            // Validation therefore commits the edits even when silent is true.
            var mbl = SaveForm(ae); // Setzt Werte
            if (mbl.IsEmpty()) {
                ae.OnError(mbl.GetLineNumberOutput(Mb.Type), ErrorType.Error, Resources.MblControlElementFormel_ElementSumIsEmpty);
            }

            // In silent mode the result comes back without a report being shown.
            if (silent) return ae.IsSuccessful(false);

            return ae.ShowReportWhenError(Dc, Resources.MblControlElementFormel_InputValidationError);
        }

        /// <inheritdoc />
        public override MbLine SaveForm(AvaError ae) {
            // An unchecked box disables textBoxVariable, so an empty name is saved and any stored
            // variable is cleared, even if text remains in the box.
            var var = textBoxVariable.Enabled ? textBoxVariable.Text : "";
            // SetVar runs whatever Check_VarName records in ae. The caller judges success from ae.
            if (var != "") Check_VarName(var, ae);
            _mblEf.SetVar(var);
            _mblEf.SetKommentar(textBoxKommentar.Text);

            return _mblEf;
        }

        private void checkBoxVariable_CheckedChanged(object sender, EventArgs e) {
            textBoxVariable.Enabled = checkBoxVariable.Checked;
        }

        private void textBoxVariable_UserInputChanged(object? sender, EventArgs e) {
            // The error is cleared and set again on each input, so the shown error always matches
            // the current text.
            avaErrorProvider.ClearError();

            var vE = Validator.CheckVariableName(textBoxVariable.Text, Resources.MblControlElementFormel_VariableId, _currentVariables);
            avaErrorProvider.SetError(textBoxVariable, vE);
        }

        /// <summary>
        /// Three columns of 93 px, 257 px and the rest, in five rows. The grid sits in the third
        /// column and spans rows 2 and 3, beside the formula and comment boxes.
        /// </summary>
        private void InitializeComponent() {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            dataGridViewDetails = new AvaDataGridView();
            label1 = new System.Windows.Forms.Label();
            labelErgebnis = new System.Windows.Forms.Label();
            textBoxFormulaResult = new SydanixMengenTextBox();
            textBoxTitle = new SydanixTextBox();
            label2 = new System.Windows.Forms.Label();
            textBoxFormel = new SydanixTextBox();
            checkBoxVariable = new System.Windows.Forms.CheckBox();
            textBoxVariable = new SydanixTextBox();
            label3 = new System.Windows.Forms.Label();
            textBoxKommentar = new SydanixTextBox();
            avaErrorProvider = new AvaErrorProvider();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 257F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(dataGridViewDetails, 2, 2);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(labelErgebnis, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxFormulaResult, 1, 1);
            tableLayoutPanel1.Controls.Add(textBoxTitle, 1, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Controls.Add(textBoxFormel, 1, 2);
            tableLayoutPanel1.Controls.Add(checkBoxVariable, 0, 4);
            tableLayoutPanel1.Controls.Add(textBoxVariable, 1, 4);
            tableLayoutPanel1.Controls.Add(label3, 0, 3);
            tableLayoutPanel1.Controls.Add(textBoxKommentar, 1, 3);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(527, 302);
            tableLayoutPanel1.TabIndex = 11;
            // 
            // dataGridViewDetails
            // 
            dataGridViewDetails.AllowUserToAddRows = false;
            dataGridViewDetails.AllowUserToDeleteRows = false;
            dataGridViewDetails.AllowUserToResizeRows = false;
            dataGridViewDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewDetails.EnableCompactMode = false;
            dataGridViewDetails.Location = new System.Drawing.Point(354, 63);
            dataGridViewDetails.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            dataGridViewDetails.MultiSelect = false;
            dataGridViewDetails.Name = "dataGridViewDetails";
            dataGridViewDetails.RowHeadersVisible = false;
            tableLayoutPanel1.SetRowSpan(dataGridViewDetails, 2);
            dataGridViewDetails.SelectedIndex = "";
            dataGridViewDetails.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewDetails.ShowCellToolTips = false;
            dataGridViewDetails.Size = new System.Drawing.Size(169, 206);
            dataGridViewDetails.TabIndex = 20;
            dataGridViewDetails.VirtualMode = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(4, 0);
            label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(85, 30);
            label1.TabIndex = 8;
            label1.Text = "Bezeichnung";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelErgebnis
            // 
            labelErgebnis.AutoSize = true;
            labelErgebnis.Dock = System.Windows.Forms.DockStyle.Fill;
            labelErgebnis.Location = new System.Drawing.Point(4, 30);
            labelErgebnis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            labelErgebnis.Name = "labelErgebnis";
            labelErgebnis.Size = new System.Drawing.Size(85, 30);
            labelErgebnis.TabIndex = 14;
            labelErgebnis.Text = "Ergebnis";
            labelErgebnis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFormulaResult
            // 
            textBoxFormulaResult.DecimalDigits = 3;
            textBoxFormulaResult.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxFormulaResult.InputMask = TextBoxInputMask.None;
            textBoxFormulaResult.Location = new System.Drawing.Point(97, 33);
            textBoxFormulaResult.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxFormulaResult.Name = "textBoxFormulaResult";
            textBoxFormulaResult.ReadOnly = true;
            textBoxFormulaResult.Size = new System.Drawing.Size(132, 24);
            textBoxFormulaResult.TabIndex = 15;
            // 
            // textBoxTitle
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxTitle, 2);
            textBoxTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTitle.InputMask = TextBoxInputMask.None;
            textBoxTitle.Location = new System.Drawing.Point(97, 3);
            textBoxTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxTitle.Name = "textBoxTitle";
            textBoxTitle.TabIndex = 18;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(4, 60);
            label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(85, 106);
            label2.TabIndex = 21;
            label2.Text = "Formel";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFormel
            // 
            textBoxFormel.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxFormel.InputMask = TextBoxInputMask.None;
            textBoxFormel.Location = new System.Drawing.Point(97, 63);
            textBoxFormel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxFormel.Multiline = true;
            textBoxFormel.Name = "textBoxFormel";
            textBoxFormel.TabIndex = 22;
            // 
            // checkBoxVariable
            // 
            checkBoxVariable.AutoSize = true;
            checkBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxVariable.Location = new System.Drawing.Point(4, 275);
            checkBoxVariable.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxVariable.Name = "checkBoxVariable";
            checkBoxVariable.Size = new System.Drawing.Size(85, 24);
            checkBoxVariable.TabIndex = 16;
            checkBoxVariable.Text = "Variable";
            checkBoxVariable.UseVisualStyleBackColor = true;
            checkBoxVariable.CheckedChanged += checkBoxVariable_CheckedChanged;
            // 
            // textBoxVariable
            // 
            textBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxVariable.Enabled = false;
            textBoxVariable.InputMask = TextBoxInputMask.AsciiOnly;
            textBoxVariable.Location = new System.Drawing.Point(97, 275);
            textBoxVariable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxVariable.Name = "textBoxVariable";
            textBoxVariable.TabIndex = 17;
            textBoxVariable.UserInputChanged += textBoxVariable_UserInputChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Left;
            label3.Location = new System.Drawing.Point(4, 166);
            label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(70, 106);
            label3.TabIndex = 23;
            label3.Text = "Kommentar";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxKommentar
            // 
            textBoxKommentar.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxKommentar.InputMask = TextBoxInputMask.None;
            textBoxKommentar.Location = new System.Drawing.Point(97, 169);
            textBoxKommentar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxKommentar.Multiline = true;
            textBoxKommentar.Name = "textBoxKommentar";
            textBoxKommentar.TabIndex = 24;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // MblControlElementFormel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            Name = "MblControlElementFormel";
            Size = new System.Drawing.Size(527, 302);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// components holds the context menu created in the constructor, so disposing it frees the
        /// menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
