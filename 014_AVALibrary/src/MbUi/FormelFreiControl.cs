/*
 * A WinForms control for editing a free calculation formula, a comment and an optional variable
 * name. The formula is evaluated by LogicMb.CalculateAnsatz against a FormulaVariableCollection,
 * and the quantity is shown; when a PositionPreis is set, the unit price and position price are
 * shown as well. InitControl or UpdateVariables stores the collection that listing, evaluation and
 * name validation all read, so one of them must run before SetForm or any user input. SetForm and
 * SaveForm convert line breaks in opposite directions, so stored text keeps bare "\n" while the
 * text boxes show Environment.NewLine.
 */
using LanbeVio;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using Environment = System.Environment;

namespace AVALibrary.MbUi {
    public partial class FormelFreiControl : AvaUserControl {
        /// <summary>
        /// When true, the variable check box is disabled and SetForm always ticks it.
        /// </summary>
        private bool _hilfsberechnung = false;

        private FormulaVariableCollection _variables;
        private PositionPreis _positionPreis;
        private string _einheit;
        /// <summary>
        /// InitializeComponent creates and places this box; it only displays _einheit.
        /// </summary>
        private AbisTextBox textBoxEinheit;
        private bool _hideVariableSelector = false;

        /// <summary>
        /// Read only in InitControl and ApplyCustomDpiLayout, so it must be set before InitControl
        /// to remove the variable row controls.
        /// </summary>
        public bool HideVariable { get; set; }

        /// <summary>
        /// Unlike HideVariable, a change here takes effect at once by collapsing the split
        /// container's right panel.
        /// </summary>
        public bool HideVariableSelector {
            get => _hideVariableSelector;
            set {
                _hideVariableSelector = value;
                ApplyVariableSelectorVisibility();
            }
        }

        /// <summary>
        /// Counts the errors currently set, which can be the formula error on labelErgebnis and the
        /// name error on textBoxVariable.
        /// </summary>
        public bool HasError => avaErrorProvider.Count > 0;

        public FormelFreiControl() {
            InitializeComponent();
            DpiLayout.RegisterDpiAwareButtonImage(buttonUndoKommentar, new Size(16, 16));
            DpiLayout.RegisterDpiAwareButtonImage(buttonUndoFormel, new Size(16, 16));

            // Recalculation hangs on UserInputChanged, while the designer's TextChanged handler
            // only toggles the undo button.
            textBoxFormulaContent.UserInputChanged += AvaTextBoxFormulaContentOnUserInputChanged;
            listBoxVariable.SelectedIndexChanged += ListBoxVariable_SelectedIndexChanged;
            buttonVariableHinzufuegen.Click += buttonVariableHinzufuegen_Click;
            listBoxVariable.MouseDoubleClick += ListBoxVariable_MouseDoubleClick;
        }

        /// <summary>
        /// A null price hides the price panel and shrinks the result row from 46 to 30 unscaled
        /// pixels; the unit text is taken from the price's parent.
        /// </summary>
        public void SetPositionPreis(PositionPreis positionPreis) {
            _positionPreis = positionPreis;
            _einheit = EinheitClass.ToString(positionPreis?.Parent?.Einheit, false);

            tableLayoutPanelPreis.Visible = _positionPreis != null;
            tableLayoutPanel.RowStyles[1].Height = DpiLayout.ScaleHeight(_positionPreis != null ? 46 : 30);
            UpdatePriceDisplay();
        }

        public void InitControl(FormulaVariableCollection variables, bool readOnly, bool hilfsberechnung) {
            _hilfsberechnung = hilfsberechnung;

            if (HideVariable) {
                // Row 2 collapses to zero only when the selector is hidden too; otherwise it keeps
                // 29 scaled pixels.
                tableLayoutPanel.RowStyles[2].Height = HideVariableSelector ? 0 : DpiLayout.ScaleHeight(29);
                foreach (var c in new Control[] { textBoxVariable, checkBoxVariable }) {
                    tableLayoutPanel.Controls.Remove(c);
                }
            }

            if (HideVariableSelector) {
                ApplyVariableSelectorVisibility();
            }

            // The check box stays locked in read-only mode and in auxiliary mode.
            checkBoxVariable.Enabled = !readOnly && !hilfsberechnung;

            textBoxComment.ReadOnly = readOnly;
            textBoxVariable.ReadOnly = readOnly;
            textBoxFormulaContent.ReadOnly = readOnly;
            _variables = variables;
            // Repeats the price layout from SetPositionPreis, so either method may be called
            // first.
            tableLayoutPanelPreis.Visible = _positionPreis != null;
            tableLayoutPanel.RowStyles[1].Height = DpiLayout.ScaleHeight(_positionPreis != null ? 46 : 30);
            PopulateListBox();
        }

        public void UpdateVariables(FormulaVariableCollection variables) {
            _variables = variables;
            PopulateListBox();
            UpdateResult();
        }

        /// <summary>
        /// Row heights are in scaled pixels, so they are recomputed whenever the DPI layout is
        /// reapplied.
        /// </summary>
        protected override void ApplyCustomDpiLayout() {
            ApplyVariableSelectorVisibility();
            tableLayoutPanel.RowStyles[1].Height = DpiLayout.ScaleHeight(_positionPreis != null ? 46 : 30);
            if (HideVariable) {
                tableLayoutPanel.RowStyles[2].Height = HideVariableSelector ? 0 : DpiLayout.ScaleHeight(29);
            }
        }

        private void ApplyVariableSelectorVisibility() {
            splitContainer.Panel2Collapsed = _hideVariableSelector;
        }

        public void SetForm(string rechenansatz, string variable, string kommentar) {
            // Strips "\r" and then turns each "\n" into NewLine, so "a\r\nb" and "a\nb" both show
            // as two lines.
            textBoxComment.Text = kommentar?.Replace("\r", "").Replace("\n", Environment.NewLine) ?? "";
            textBoxFormulaContent.Text = rechenansatz?.Replace("\r", "").Replace("\n", Environment.NewLine) ?? "";
            textBoxVariable.Text = variable;
            // Setting Checked raises CheckedChanged, which enables textBoxVariable to match.
            checkBoxVariable.Checked = !string.IsNullOrEmpty(variable) || _hilfsberechnung;

            UpdateResult();
        }

        /// <summary>
        /// Returns the formula with "\n" line ends. An empty comment comes back as null, and the
        /// variable comes back as "" whenever its box is disabled.
        /// </summary>
        public string SaveForm(out string variable, out string comment, out bool variableChecked) {
            comment = textBoxComment.Text.Replace(Environment.NewLine, "\n");
            if (string.IsNullOrEmpty(comment)) {
                comment = null;
            }

            variable = textBoxVariable.Enabled ? textBoxVariable.Text : "";

            variableChecked = checkBoxVariable.Checked;

            return textBoxFormulaContent.Text.Replace(Environment.NewLine, "\n");
        }

        public void FocusInput() {
            textBoxFormulaContent.Focus();
        }

        private void PopulateListBox() {
            listBoxVariable.Items.Clear();

            // The match is case-sensitive, so "PI" would still be listed; names starting with "Z("
            // are skipped as well.
            var excludedVariables = new System.Collections.Generic.HashSet<string> { "Pi", "pI", "pi" };
            foreach (FormulaVariable variable in _variables) {
                if (!excludedVariables.Contains(variable.Name) && !variable.Name.StartsWith("Z(")) {
                    listBoxVariable.Items.Add(variable);
                }
            }
        }

        private void ListBoxVariable_SelectedIndexChanged(object sender, EventArgs e) {
            if (listBoxVariable.SelectedIndex >= 0) {
                FormulaVariable variable = (FormulaVariable)listBoxVariable.SelectedItem;
                if (variable is not null) {
                    // Shows four decimals, e.g. 2.5 becomes "2.5000" with the current culture's
                    // separator.
                    textBoxVariableWert.Text = variable.GetValue().ToString("F4");
                }
            } else {
                textBoxVariableWert.Clear();
            }
        }

        private void AddSelectedVariable() {
            if (listBoxVariable.SelectedItem is FormulaVariable variable) {
                // The name is inserted at the caret without replacing any selection; e.g. "a*"
                // with the caret at 2 and the name "L" gives "a*L", with the caret moved to 3.
                int selectionStart = textBoxFormulaContent.SelectionStart;
                string newText = textBoxFormulaContent.Text.Insert(selectionStart, variable.Name);

                textBoxFormulaContent.Text = newText;
                textBoxFormulaContent.SelectionStart = selectionStart + variable.Name.Length;

                textBoxFormulaContent.Focus();
                // Called directly because the text was set from code and not typed.
                UpdateResult();
            } else {
                AvaMessageBox.Show(Resources.FormelFreiControl_PleaseSelectAVariableFromList, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonVariableHinzufuegen_Click(object sender, EventArgs e) {
            AddSelectedVariable();
        }

        private void ListBoxVariable_MouseDoubleClick(object sender, MouseEventArgs e) {
            AddSelectedVariable();
        }

        private void UpdateResult() {
            // A null result from CalculateAnsatz shows as 0; only the first error's message is
            // placed on labelErgebnis, and "" clears it.
            AvaError error = new(Resources.FormelFreiControl_FreeFormula);
            textBoxFormulaResult.DecimalValue = LogicMb.CalculateAnsatz(Resources.FormelFreiControl_CalculationApproach, textBoxFormulaContent.Text, _variables, error) ?? 0;

            ErrorData errorData = error.ErrorList.FirstOrDefault();
            avaErrorProvider.SetError(labelErgebnis, errorData?.Message ?? "");

            UpdatePriceDisplay();
        }

        /// <summary>
        /// Returns early without a price, leaving the price boxes untouched.
        /// </summary>
        private void UpdatePriceDisplay() {
            if (_positionPreis == null) {
                return;
            }

            textBoxEinheit.Text = _einheit;
            // The unit price is the total for quantity 1; the position price uses the current
            // formula result.
            textBoxEp.DecimalValue = _positionPreis.GetGesamtpreis(1, false);
            textBoxPp.DecimalValue = _positionPreis.GetGesamtpreis(textBoxFormulaResult.DecimalValue, false);
        }

        private void AvaTextBoxFormulaContentOnUserInputChanged(object sender, EventArgs e) {
            // Skipped while the list box is the active control; inserts from the list recalculate
            // on their own.
            if (ActiveControl == listBoxVariable) {
                return;
            }

            UpdateResult();
        }

        private void checkBoxVariable_CheckedChanged(object sender, EventArgs e) {
            textBoxVariable.Enabled = checkBoxVariable.Checked;
        }

        private void textBoxVariable_UserInputChanged(object sender, EventArgs e) {
            // Clears the old error first, then checks the name against the indexes of all known
            // variables.
            avaErrorProvider.SetError(textBoxVariable, "");
            ValidationError error = Validator.CheckVariableName(textBoxVariable.Text, Resources.FormelFreiControl_VariableId, _variables.Select(x => x.Index).ToArray());
            avaErrorProvider.SetError(textBoxVariable, error);
        }

        private void buttonUndoFormel_Click(object sender, EventArgs e) {
            textBoxFormulaContent.Undo();
        }

        private void textBoxFormulaContent_TextChanged(object sender, EventArgs e) {
            // The undo button is visible only while the text box can still undo.
            buttonUndoFormel.Visible = textBoxFormulaContent.CanUndo;
        }

        private void buttonUndoKommentar_Click(object sender, EventArgs e) {
            textBoxComment.Undo();
        }

        private void textBoxComment_TextChanged(object sender, EventArgs e) {
            buttonUndoKommentar.Visible = textBoxComment.CanUndo;
        }
    }
}
