/*
 * Edits a variable calc line. SetForm loads a CalcLineVariable into the boxes, SaveForm builds a
 * new line from them, and ValidateContent checks that rebuilt line. Each user edit of the Ansatz
 * text recalculates the read-only value box, so the saved value is the result of the last
 * recalculation.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.UiControls;
using System;
using System.Windows.Forms;
using static AVAKalkulation.Properties.Resources;

namespace AVAKalkulation.K7
{
    /// <summary>
    /// User control for editing a calc line of type <see cref="CalcLineVariable"/>
    /// </summary>
    public partial class CalcLineControlVariable : AVAKalkulation.K7.CalcLineControl
    {
        /// <summary>
        /// Line number from the last successful SetForm, kept because no box shows it. It is 0
        /// until then, and it goes into saved lines and into the Ansatz calculation.
        /// </summary>
        private int _lineNumber;
        private CalcLineVariable? _cLineVar;

        /// <summary>
        /// Construtor
        /// </summary>
        public CalcLineControlVariable()
        {
            InitializeComponent();
        }

        /// <inheritdoc/>
        public override void SetForm(CalcLine calc)
        {
            _cLineVar = calc as CalcLineVariable;
            // Any other line type leaves the boxes and the line number unchanged.
            if (_cLineVar is not CalcLineVariable cVar) return; // return when casting not succeeds

            _lineNumber = cVar.LineNumber;
            textBoxVariable.Text = cVar.Variable;
            textBoxBezeichnung.Text = cVar.Bezeichnung;
            textBoxAnsatz.Text = cVar.Ansatz;
            textBoxValue.DecimalValue = cVar.Value;
        }

        /// <inheritdoc/>
        public override bool ValidateContent(bool silent)
        {
            AvaError ae = new("Variable prüfen");

            CalcLine calc = SaveForm(ae); // save internal to append error to error instance...

            if (calc.IsEmpty())
                ae.OnError(calc.LineNr, ErrorType.Fatal, "Wert ist leer!");

            // Silent mode returns only the success flag; otherwise a report is shown when errors
            // were recorded.
            if (silent) return ae.IsSuccessful(false);

            return ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
        }

        /// <inheritdoc/>
        public override CalcLine SaveForm(AvaError ae)
        {
            // The variable is upper-cased here as well, and the value is taken from the read-only
            // box that the Ansatz handler fills.
            return new CalcLineVariable()
            {
                LineNumber = _lineNumber,
                Bezeichnung = textBoxBezeichnung.Text,
                Variable = textBoxVariable.Text.ToUpper(),
                FormelAnsatz = textBoxAnsatz.Text,
                Value = textBoxValue.DecimalValue,
            };
        }

        /// <inheritdoc/>
        public override void FocusInput() => this.textBoxVariable.Focus();

        private void textBoxAnsatz_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not SydanixTextBox tb) return;

            AvaError ae = new(K7_CalculateAnsatzTitle);

            // A null result from the calculation is shown as 0, and any errors gathered in ae are
            // reported right after.
            textBoxValue.DecimalValue = CalcLine.CalculateAnsatz(_lineNumber.ToString(), tb.Text, Calc, ae) ?? 0;

            ae.ShowReportWhenError(Dc, K7_CalculateAnsatzError, false);
        }
    }
}
