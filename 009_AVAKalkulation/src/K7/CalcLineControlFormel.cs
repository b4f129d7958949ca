/*
 * Edits a CalcLineRechenzeile, which holds a formula text, its computed result and a Bm reference
 * chosen in an embedded BetriebsmittelControl. The constructor fills that control's grid from the
 * KalkulationData, and InitControl then hands it the working calculation. SetForm loads a line and
 * evaluates its formula against that calculation, but it only remembers the Bm reference;
 * SetSelection must be called afterwards to mark it in the grid. Each edit of the formula
 * recalculates the read-only result box, and SaveForm builds a new line from the text and the
 * grid's current selection.
 */
using LanbeVio;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.UiControls;
using AVAKalkulation.Bm;

using LanbeVio.DataTypes.Error;

namespace AVAKalkulation.K7
{
    /// <summary>
    /// Betriebsmitteln mit Formel berechnen
    /// </summary>
    public class CalcLineControlFormel : CalcLineControl
    {
        #region Variables

        /// <summary>
        /// Position der Zeile
        /// </summary>
        private int _lineNumber;

        /// <summary>
        /// Kalkulationsdaten
        /// </summary>
        private readonly KalkulationData _cd;

        /// <summary>
        /// Das Bm was an der Zeile hinterlegt ist.
        /// </summary>
        private LanbeVio.DataTypes.Kalkulation.Bm _selectedValue;
        #endregion Variables

        #region Constructor

        /// <summary>
        /// KalculationPage
        /// </summary>
        /// <param name="DC">Datencontainer</param>
        public CalcLineControlFormel(DataControl dc, KalkulationData cd)
        {
            // The designer controls must exist before InitBmControl uses bmControl.
            InitializeComponent();
            // Assigned before InitBmControl because that method passes it on to the Bm control.
            _cd = cd;
            InitBmControl(dc);
        }
        #endregion Konstruktoren

        /// <inheritdoc />
        public override void InitControl(DataControl dc, CalcLineCol calc, int lineNumber)
        {
            base.InitControl(dc, calc, lineNumber);
            // Keeps the Bm control on the same calculation that UpdateResult evaluates formulas
            // against.
            bmControl.WorkingCalculation = calc;
        }

        #region Events

        #region Form

        /// <summary>
        /// Initialisiert das Kontrol für die Bm-Auswahl
        /// </summary>
        /// <param name="DC"></param>
        private void InitBmControl(DataControl dc)
        {

            bmControl.InitControl(dc, _cd);
            // The grid is filled once at construction, not on each SetForm.
            bmControl.AllDataToDataGrid();
        }
        #endregion Form

        /// <summary>
        /// Zeige eine Zeile im Control
        /// </summary>
        /// <param name="clc"></param>
        public override void SetForm(CalcLine clc)
        {
            // The position is taken from any line type, while the formula and Bm reference are
            // only taken from a CalcLineRechenzeile.
            _lineNumber = clc.LineNumber;
            // Cleared so that a line of another type does not leave the previous line's Bm behind
            // for SetSelection.
            _selectedValue = null;
            
            if(clc is CalcLineRechenzeile line)
            {
                // A null formula is shown as empty text, which UpdateResult turns into a result of
                // 0.
                textBoxFormulaContent.Text = line.FormelAnsatz ?? "";
                var ae = new AvaError(Properties.Resources.K7_CalculateAnsatzTitle);
                // Evaluation errors collect in ae and are shown together after the reference has
                // been stored.
                UpdateResult(textBoxFormulaContent, ae);
                
                _selectedValue = line.BmRef;
                
                ae.ShowReportWhenError(Dc, Properties.Resources.K7_CalculateAnsatzError, false);
            }
        }

        /// <summary>
        /// Call this after SetForm to push the remembered Bm into the grid selection.
        /// </summary>
        public void SetSelection()
        {
            bmControl.SelectedValue = _selectedValue;
        }

        /// <inheritdoc />
        public override CalcLine SaveForm(AvaError ae)
        {
            // The Bm reference comes from the grid's current selection, not from _selectedValue,
            // so the saved value is whatever the grid holds when this runs.
            return new CalcLineRechenzeile()
            {
                LineNumber = _lineNumber,
                FormelAnsatz = textBoxFormulaContent.Text,
                BmRef = bmControl.SelectedValue,
            };
        }
        #endregion

        public override void FocusInput()
        {
            this.textBoxFormulaContent.Focus();
        }

        #region Form Events

        /// <summary>
        /// Calculates the Ansatz and puts it in the result field.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxFormulaContent_UserInputChanged(object sender, EventArgs e)
        {
            if(sender is not SydanixTextBox textBox)
            { return; }

            // No error report is passed while typing, unlike in SetForm.
            this.UpdateResult(textBox, null);
        }

        /// <summary>
        /// Recalculates the result field and updates it with the results of the current calculation.
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="ae"></param>
        private void UpdateResult(SydanixTextBox tb, AvaError? ae)
        {
            // Empty text skips evaluation and shows 0.
            if (string.IsNullOrEmpty(tb.Text))
            {
                this.textboxResult.DecimalValue = 0M;
                return;
            }

            // Calc is the calculation stored by InitControl, so InitControl must run before a
            // non-empty formula is evaluated.
            var result = CalcLine.CalculateAnsatz(this._lineNumber.ToString(), tb.Text, Calc, ae);

            // A null result is shown as 0, the same as an empty formula.
            this.textboxResult.DecimalValue = result ?? 0;
        }

        #endregion Form Events

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            labelErgebnis = new Label();
            groupBoxBm = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            bmControl = new Bm.BetriebsmittelControl();
            groupBoxFreeFormula = new GroupBox();
            textBoxFormulaContent = new SydanixTextBox();
            textboxResult = new SydanixMengenTextBox();
            tableLayoutPanel1.SuspendLayout();
            groupBoxBm.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBoxFreeFormula.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.937F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.412035F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35.65096F));
            tableLayoutPanel1.Controls.Add(labelErgebnis, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBoxBm, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBoxFreeFormula, 2, 0);
            tableLayoutPanel1.Controls.Add(textboxResult, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(624, 337);
            tableLayoutPanel1.TabIndex = 11;
            // 
            // labelErgebnis
            // 
            labelErgebnis.AutoSize = true;
            labelErgebnis.Dock = DockStyle.Fill;
            labelErgebnis.Location = new Point(4, 307);
            labelErgebnis.Margin = new Padding(3, 0, 3, 0);
            labelErgebnis.Name = "labelErgebnis";
            labelErgebnis.Size = new Size(272, 30);
            labelErgebnis.TabIndex = 7;
            labelErgebnis.Text = "Ergebnis";
            labelErgebnis.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBoxBm
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxBm, 2);
            groupBoxBm.Controls.Add(tableLayoutPanel2);
            groupBoxBm.Dock = DockStyle.Fill;
            groupBoxBm.Location = new Point(4, 3);
            groupBoxBm.Margin = new Padding(3);
            groupBoxBm.Name = "groupBoxBm";
            groupBoxBm.Padding = new Padding(4, 3, 4, 3);
            groupBoxBm.Size = new Size(393, 301);
            groupBoxBm.TabIndex = 8;
            groupBoxBm.TabStop = false;
            groupBoxBm.Text = "Betriebsmittel";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 257F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 31F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 31F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 31F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(bmControl, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(4, 19);
            tableLayoutPanel2.Margin = new Padding(3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 273F));
            tableLayoutPanel2.Size = new Size(385, 279);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // bmControl
            // 
            tableLayoutPanel2.SetColumnSpan(bmControl, 5);
            bmControl.Dock = DockStyle.Fill;
            bmControl.Location = new Point(5, 3);
            bmControl.Margin = new Padding(5, 3, 5, 3);
            bmControl.Name = "bmControl";
            bmControl.Size = new Size(375, 273);
            bmControl.TabIndex = 1;
            // 
            // groupBoxFreeFormula
            // 
            groupBoxFreeFormula.Controls.Add(textBoxFormulaContent);
            groupBoxFreeFormula.Dock = DockStyle.Fill;
            groupBoxFreeFormula.Location = new Point(405, 3);
            groupBoxFreeFormula.Margin = new Padding(3);
            groupBoxFreeFormula.Name = "groupBoxFreeFormula";
            groupBoxFreeFormula.Padding = new Padding(4, 3, 4, 3);
            groupBoxFreeFormula.Size = new Size(215, 301);
            groupBoxFreeFormula.TabIndex = 5;
            groupBoxFreeFormula.TabStop = false;
            groupBoxFreeFormula.Text = "Rechenansatz";
            // 
            // textBoxFormulaContent
            // 
            textBoxFormulaContent.Dock = DockStyle.Fill;
            textBoxFormulaContent.Location = new Point(4, 19);
            textBoxFormulaContent.Margin = new Padding(3);
            textBoxFormulaContent.Multiline = true;
            textBoxFormulaContent.Name = "textBoxFormulaContent";
            textBoxFormulaContent.TabIndex = 4;
            textBoxFormulaContent.UserInputChanged += textBoxFormulaContent_UserInputChanged;
            // 
            // textboxResult
            // 
            textboxResult.DecimalDigits = 3;
            textboxResult.DecimalValue = 0.000M;
            textboxResult.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textboxResult.Location = new Point(284, 310);
            textboxResult.Margin = new Padding(3);
            textboxResult.Name = "textboxResult";
            textboxResult.ReadOnly = true;
            textboxResult.TabIndex = 3;
            // 
            // CalcLineControlFormel
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3);
            Name = "CalcLineControlFormel";
            Size = new Size(624, 337);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBoxBm.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            groupBoxFreeFormula.ResumeLayout(false);
            groupBoxFreeFormula.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBoxBm;
        private GroupBox groupBoxFreeFormula;
        private SydanixTextBox textBoxFormulaContent;
        private Label labelErgebnis;
        private SydanixMengenTextBox textboxResult;
        private TableLayoutPanel tableLayoutPanel2;
        private BetriebsmittelControl bmControl;
    }
}
