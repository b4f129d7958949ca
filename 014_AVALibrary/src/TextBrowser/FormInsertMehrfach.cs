/*
 * Shows a dialog in one of two modes, chosen by the constructor. Mehrfachposition mode asks for a
 * one-character Mfv to insert an already existing position again. Vorlageluecken mode only asks
 * which filled gaps of a template position to take over. On Load the grid columns are built, then
 * SetControl fills labels and rows for the mode. ValidateMfv runs on each text change and decides
 * whether OK is enabled. OK stores the checked gap type numbers and, in Mehrfachposition mode, the
 * Mfv in Result, then closes with DialogResult.OK; cancelling leaves Result null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using static LanbeVio.Logics.LogicPos;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.TextBrowser
{
    public class FormInsertMehrfach : AvaForm
    {
        private readonly Position _basePos;
        /// <summary>
        /// Set only by the Mehrfachposition constructor and null otherwise; it is read only on
        /// paths that first check for Mehrfachposition mode.
        /// </summary>
        private readonly PositionCollection _positions;
        private readonly string _suggestedMfv;
        private readonly FormMode _formMode;
        private readonly A2063Validator _validator = new A2063Validator();

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelMain;
        private Label labelPrompt;
        private TableLayoutPanel tableLayoutPanelMfv;
        private Label labelMfv;
        private AbisTextBox textBoxMfv;
        private AvaDataGridView dataGridViewLuecken;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private AvaErrorProvider avaErrorProvider;
        private PictureBox pictureBox;
        private Label labelDgv;

        /// <summary>
        /// Assigned only in buttonOkay_Click, so callers should read it only after the dialog
        /// returned DialogResult.OK.
        /// </summary>
        public LanbeVio.Logics.LogicPos.PosInserter.MehrfachpositionInsertResult Result { get; private set; }

        /// <summary>
        /// Mehrfachposition mode: suggestedMfv is written into the text box at load and validated
        /// against positions.
        /// </summary>
        public FormInsertMehrfach(LanbeVio.DataControl dc, Position basePos, string suggestedMfv, PositionCollection positions)
            : base(dc)
        {
            _basePos = basePos;
            _positions = positions;
            _suggestedMfv = suggestedMfv;
            _formMode = FormMode.Mehrfachposition;
            InitializeComponent();
        }

        /// <summary>
        /// Vorlageluecken mode: no Mfv is asked for, so _positions and _suggestedMfv stay null.
        /// </summary>
        public FormInsertMehrfach(LanbeVio.DataControl dc, Position templatePos)
            : base(dc)
        {
            _basePos = templatePos;
            _formMode = FormMode.Vorlageluecken;
            InitializeComponent();
        }

        /// <summary>
        /// InitDataGrid must run first, because SetDataGridView writes into the columns "Aktiv",
        /// "TypNummer" and "Text" that it creates.
        /// </summary>
        private void FormInsertMehrfach_Load(object sender, EventArgs e)
        {
            InitDataGrid();
            SetControl(_suggestedMfv);
        }

        /// <summary>
        /// Row 1 holds the Mfv panel; the designer gives it height 0, and here it gets a scaled 30
        /// in Mehrfachposition mode and stays 0 in template mode.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();
            tableLayoutPanelMain.RowStyles[1].SizeType = SizeType.Absolute;
            tableLayoutPanelMain.RowStyles[1].Height = _formMode == FormMode.Vorlageluecken ? 0 : DpiLayout.ScaleHeight(30);
        }

        private void SetControl(string suggestedMfv)
        {
            if (_formMode == FormMode.Vorlageluecken)
            {
                Text = Resources.FormInsertMehrfach_TitleVorlage;
                pictureBox.Image = SystemIcons.Question.ToBitmap();
                labelPrompt.Text = string.Format(Resources.FormInsertMehrfach_PromptVorlage, _basePos.PrintPosNumber(false, "Z"));
                labelDgv.Text = Resources.FormInsertMehrfach_LabelLuecken;
                tableLayoutPanelMfv.Visible = false;
                buttonOkay.Enabled = true;
            }
            else
            {
                Text = Resources.FormInsertMehrfach_Title;
                pictureBox.Image = SystemIcons.Warning.ToBitmap();
                labelPrompt.Text = string.Format(Resources.FormInsertMehrfach_Prompt, _basePos.PrintPosNumber(false, "Z"));
                labelDgv.Text = Resources.FormInsertMehrfach_LabelLuecken;
                tableLayoutPanelMfv.Visible = true;
                textBoxMfv.Text = suggestedMfv;
                // Setting Text raises TextChanged only when the value changes, so a null or empty
                // suggestion would not validate without this explicit call.
                ValidateMfv();
            }
            SetDataGridView();
        }

        private void InitDataGrid()
        {
            dataGridViewLuecken.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewLuecken.InitDataColumns("Aktiv".AsBool(), "TypNummer", "Text");
            dataGridViewLuecken.SetCheckboxColumn("Aktiv");
            dataGridViewLuecken.SetColumn("TypNummer", Resources.FormInsertMehrfach_ColTyp, AvaDataType.String, 60, false, true, true, false);
            dataGridViewLuecken.SetColumn("Text", Resources.FormInsertMehrfach_ColInhalt, AvaDataType.String, 60, true, true, true, false);
            dataGridViewLuecken.SetColumnWrap("Text");
            dataGridViewLuecken.SetNoDataLabel("Keine Lücken");
        }

        private void SetDataGridView()
        {
            var ae = new AvaError("Lückentexte laden");

            dataGridViewLuecken.DataTable.BeginLoadData();
            // Bidder gaps and empty gaps are skipped; every remaining gap becomes one row, checked
            // by default.
            foreach (var pl in _basePos.Positionsluecken.Where(pl => !pl.IsBieterluecke && !pl.IsEmpty()))
            {
                // Stays empty when the gap has no text, so the row still appears with a blank
                // content cell.
                string plText = "";
                LargeString largeString = pl.Text;
                if (largeString != null)
                {
                    // Errors from converting the text are collected in ae rather than thrown,
                    // so one bad gap does not stop the list from loading; they are reported
                    // together at the end.
                    plText = LanbeVio.AvaText.Global.InternalToPlaintextWithLineBreaks(largeString, new LanbeVio.AvaText.ParseParams(new LanbeVio.Logics.Parser.IRefItem { CustomRef = pl.TypeNum }, ae));
                }
                var row = dataGridViewLuecken.DataTable.NewRow();
                row["Aktiv"] = true;
                row["TypNummer"] = pl.TypeNum;
                row["Text"] = plText;
                dataGridViewLuecken.DataTable.Rows.Add(row);
            }

            // The keyword gap is listed under the pseudo type number "StwL", so it ends up in
            // SelectedLueckenTypeNums like any other gap.
            if (!string.IsNullOrEmpty(_basePos.Stichwortluecke))
            {
                var row = dataGridViewLuecken.DataTable.NewRow();
                row["Aktiv"] = true;
                row["TypNummer"] = "StwL";
                row["Text"] = _basePos.Stichwortluecke;
                dataGridViewLuecken.DataTable.Rows.Add(row);
            }
            dataGridViewLuecken.DataTable.EndLoadData();

            bool hasEntries = dataGridViewLuecken.DataTable.Rows.Count > 0;
            labelDgv.Visible = hasEntries;
            dataGridViewLuecken.Visible = hasEntries;

            // With no rows, the label and grid are taken out of the layout and their row is
            // collapsed. The window then shrinks to a scaled 150 pixels high, leaving only the
            // prompt, the Mfv row and the buttons.
            if (!hasEntries)
            {
                var controls = new List<Control> { labelDgv, dataGridViewLuecken };
                foreach (Control control in controls)
                {
                    tableLayoutPanelMain.Controls.Remove(control);
                }
                tableLayoutPanelMain.RowStyles[3] = new RowStyle(SizeType.Percent, 0f);
                ClientSize = new System.Drawing.Size(ClientSize.Width, DpiLayout.ScaleHeight(150));
            }

            // Conversion errors collected in ae during the loop are shown here as one report,
            // after the grid is filled.
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Lückentexte", false);
        }

        /// <summary>
        /// Template mode always allows OK. An empty Mfv disables OK without showing an error.
        /// Otherwise the CheckMfv result is put on the error provider, and OK is enabled only if
        /// the provider then holds no errors.
        /// </summary>
        private void ValidateMfv()
        {
            if (_formMode == FormMode.Vorlageluecken)
            {
                buttonOkay.Enabled = true;
                return;
            }

            avaErrorProvider.ClearError();
            if (string.IsNullOrEmpty(textBoxMfv.Text))
            {
                buttonOkay.Enabled = false;
                return;
            }

            var valResult = A2063Validator.CheckMfv(textBoxMfv.Text, _basePos, _positions);
            avaErrorProvider.SetError(textBoxMfv, valResult);
            buttonOkay.Enabled = avaErrorProvider.Count == 0;
        }

        private void textBoxMfv_TextChanged(object sender, EventArgs e)
        {
            ValidateMfv();
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // Validation runs again so that the decision uses the text as it is at the moment of
            // clicking.
            ValidateMfv();
            if (!buttonOkay.Enabled) return;

            if (_formMode == FormMode.Mehrfachposition)
            {
                var mfv = textBoxMfv.Text;
                // The text box allows only one uppercased character, so this matches exactly one
                // letter A to Z. If no existing position has a letter Mfv, a warning is shown.
                // Example: existing Mfvs "1" and "2", input "A", so the warning appears; choosing
                // Cancel returns and the dialog stays open.
                if (mfv != null && mfv.Length == 1 && mfv[0] >= 'A' && mfv[0] <= 'Z')
                {
                    if (!_positions.Any(pos =>
                    {
                        var posMfv = ((PositionsIndexClass)pos).Mehrfachkennzahl;
                        return posMfv != null && posMfv.Length == 1 && posMfv[0] >= 'A' && posMfv[0] <= 'Z';
                    }))
                    {
                        // The warning text comes from this form's own resource set, not from the
                        // shared Resources class used elsewhere.
                        var res = new System.ComponentModel.ComponentResourceManager(typeof(FormInsertMehrfach));
                        string warningText = res.GetString("AlphabeticMfvWarning");
                        if (AvaMessageBox.Show(this, warningText, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                            return;
                    }
                }
            }

            // Only rows whose Aktiv cell holds a boxed true count; false or DBNull cells are left
            // out.
            var selected = dataGridViewLuecken.DataTable.Rows
                .Cast<DataRow>()
                .Where(r => r["Aktiv"] is true)
                .Select(r => r["TypNummer"]?.ToString())
                .Where(s => s != null)
                .ToList();

            Result = new LanbeVio.Logics.LogicPos.PosInserter.MehrfachpositionInsertResult
            {
                Mfv = _formMode == FormMode.Mehrfachposition ? textBoxMfv.Text : null,
                SelectedLueckenTypeNums = selected
            };

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Disposes designer components before the base form releases its own resources.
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
        /// The main grid has five rows: icon and prompt, Mfv panel, grid label, grid (which takes
        /// the remaining height), and buttons. The Mfv text box has MaxLength 1 and uppercase
        /// casing, which the letter check in buttonOkay_Click relies on.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelMain = new TableLayoutPanel();
            buttonCancel = new AvaButton();
            buttonOkay = new AvaButton();
            labelPrompt = new Label();
            tableLayoutPanelMfv = new TableLayoutPanel();
            labelMfv = new Label();
            textBoxMfv = new AbisTextBox();
            labelDgv = new Label();
            dataGridViewLuecken = new AvaDataGridView();
            pictureBox = new PictureBox();
            avaErrorProvider = new AvaErrorProvider();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelMfv.SuspendLayout();
            ((ISupportInitialize)dataGridViewLuecken).BeginInit();
            ((ISupportInitialize)pictureBox).BeginInit();
            ((ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // tableLayoutPanelMain
            tableLayoutPanelMain.ColumnCount = 4;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
            tableLayoutPanelMain.Controls.Add(buttonCancel, 3, 4);
            tableLayoutPanelMain.Controls.Add(buttonOkay, 2, 4);
            tableLayoutPanelMain.Controls.Add(labelPrompt, 1, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMfv, 1, 1);
            tableLayoutPanelMain.Controls.Add(labelDgv, 0, 2);
            tableLayoutPanelMain.Controls.Add(dataGridViewLuecken, 0, 3);
            tableLayoutPanelMain.Controls.Add(pictureBox, 0, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 5;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 46f));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanelMain.Size = new System.Drawing.Size(560, 340);
            tableLayoutPanelMain.TabIndex = 0;
            // buttonCancel
            buttonCancel.Location = new Point(457, 313);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // buttonOkay
            buttonOkay.Location = new Point(351, 313);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.Anchor = AnchorStyles.Left;
            buttonOkay.TabIndex = 5;
            buttonOkay.Text = "OK";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // labelPrompt
            tableLayoutPanelMain.SetColumnSpan(labelPrompt, 3);
            labelPrompt.Dock = DockStyle.Fill;
            labelPrompt.Location = new Point(53, 0);
            labelPrompt.Name = "labelPrompt";
            labelPrompt.Size = new System.Drawing.Size(504, 46);
            labelPrompt.TabIndex = 0;
            labelPrompt.Text = "Die Position existiert bereits im LV! Wollen Sie die Position als Mehrfachposition einfügen?";
            labelPrompt.TextAlign = ContentAlignment.MiddleLeft;
            // tableLayoutPanelMfv
            tableLayoutPanelMfv.ColumnCount = 3;
            tableLayoutPanelMain.SetColumnSpan(tableLayoutPanelMfv, 3);
            tableLayoutPanelMfv.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90f));
            tableLayoutPanelMfv.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            tableLayoutPanelMfv.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelMfv.Controls.Add(labelMfv, 0, 0);
            tableLayoutPanelMfv.Controls.Add(textBoxMfv, 1, 0);
            tableLayoutPanelMfv.Dock = DockStyle.Fill;
            tableLayoutPanelMfv.Location = new Point(50, 46);
            tableLayoutPanelMfv.Margin = new Padding(0);
            tableLayoutPanelMfv.Name = "tableLayoutPanelMfv";
            tableLayoutPanelMfv.RowCount = 1;
            tableLayoutPanelMfv.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelMfv.Size = new System.Drawing.Size(510, 30);
            tableLayoutPanelMfv.TabIndex = 1;
            // labelMfv
            labelMfv.AutoSize = true;
            labelMfv.Dock = DockStyle.Fill;
            labelMfv.Location = new Point(3, 0);
            labelMfv.Name = "labelMfv";
            labelMfv.Size = new System.Drawing.Size(84, 30);
            labelMfv.TabIndex = 0;
            labelMfv.Text = "Mfv:";
            labelMfv.TextAlign = ContentAlignment.MiddleRight;
            // textBoxMfv
            textBoxMfv.CharacterCasing = CharacterCasing.Upper;
            textBoxMfv.Location = new Point(93, 3);
            textBoxMfv.MaxLength = 1;
            textBoxMfv.Name = "textBoxMfv";
            textBoxMfv.Size = new System.Drawing.Size(34, 24);
            textBoxMfv.TabIndex = 1;
            textBoxMfv.TextChanged += textBoxMfv_TextChanged;
            // labelDgv
            tableLayoutPanelMain.SetColumnSpan(labelDgv, 2);
            labelDgv.Dock = DockStyle.Fill;
            labelDgv.Location = new Point(0, 76);
            labelDgv.Margin = new Padding(0);
            labelDgv.Name = "labelDgv";
            labelDgv.Size = new System.Drawing.Size(348, 24);
            labelDgv.TabIndex = 2;
            labelDgv.Text = "Ausgefüllte Lücken von der Basisposition übernehmen:";
            labelDgv.TextAlign = ContentAlignment.BottomLeft;
            // dataGridViewLuecken
            dataGridViewLuecken.AllowUserToAddRows = false;
            dataGridViewLuecken.AllowUserToDeleteRows = false;
            dataGridViewLuecken.AllowUserToResizeColumns = false;
            dataGridViewLuecken.AllowUserToResizeRows = false;
            dataGridViewLuecken.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewLuecken.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanelMain.SetColumnSpan(dataGridViewLuecken, 4);
            dataGridViewLuecken.Dock = DockStyle.Fill;
            dataGridViewLuecken.EnableCompactMode = false;
            dataGridViewLuecken.Location = new Point(3, 103);
            dataGridViewLuecken.MultiSelect = false;
            dataGridViewLuecken.Name = "dataGridViewLuecken";
            dataGridViewLuecken.RowHeadersVisible = false;
            dataGridViewLuecken.SelectedIndex = "";
            dataGridViewLuecken.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewLuecken.Size = new System.Drawing.Size(554, 204);
            dataGridViewLuecken.TabIndex = 3;
            dataGridViewLuecken.VirtualMode = true;
            // pictureBox
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Location = new Point(3, 3);
            pictureBox.Name = "pictureBox";
            tableLayoutPanelMain.SetRowSpan(pictureBox, 2);
            pictureBox.Size = new System.Drawing.Size(44, 70);
            pictureBox.TabIndex = 7;
            pictureBox.TabStop = false;
            // avaErrorProvider
            avaErrorProvider.ContainerControl = this;
            // FormInsertMehrfach
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(560, 340);
            Controls.Add(tableLayoutPanelMain);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormInsertMehrfach";
            Text = "Mehrfachposition einfügen";
            Load += FormInsertMehrfach_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMfv.ResumeLayout(false);
            tableLayoutPanelMfv.PerformLayout();
            ((ISupportInitialize)dataGridViewLuecken).EndInit();
            ((ISupportInitialize)pictureBox).EndInit();
            ((ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Set once in the constructor; it selects labels, icon, validation and the shape of
        /// Result.
        /// </summary>
        private enum FormMode { Mehrfachposition, Vorlageluecken }
    }
}
