/*
 * Edits a subtotal calc line. SetForm copies the title, variable, result and line number from a
 * CalcLineZwischensumme into the boxes, and SaveForm builds a new line from the boxes.
 * ValidateContent checks that rebuilt line, either silently or with an error dialog.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.UiControls;
using System.Windows.Forms;
using static AVAKalkulation.Properties.Resources;

namespace AVAKalkulation.K7
{
    /// <summary>
    /// User control for editing a calc line of type <see cref="CalcLineZwischensumme"/>
    /// </summary>
    public partial class CalcLineControlZwischensumme : AVAKalkulation.K7.CalcLineControl
    {
        /// <summary>
        /// Line number from the last successful SetForm, kept because no box shows it; it is 0
        /// until then.
        /// </summary>
        private int _lineNumber;
        private CalcLineZwischensumme? _cLineZSum;

        /// <summary>
        /// Constructor
        /// </summary>
        public CalcLineControlZwischensumme()
        {
            InitializeComponent();
        }

        /// <inheritdoc/>
        public override void SetForm(CalcLine calc)
        {
            _cLineZSum = calc as CalcLineZwischensumme;
            // Other line types leave the boxes and the line number unchanged.
            if (_cLineZSum is not CalcLineZwischensumme cZSum) return; // return when casting not succeeds

            _lineNumber = cZSum.LineNumber;
            textBoxName.Text = cZSum.Title;
            textBoxVariable.Text = cZSum.Variable;
            textBoxFormulaResult.DecimalValue = cZSum.Result;
        }

        /// <inheritdoc/>
        public override bool ValidateContent(bool silent)
        {
            AvaError ae = new("Check value");

            CalcLine calc = SaveForm(ae); // save internal to append error to error instance...

            if (calc.IsEmpty())
                ae.OnError(calc.LineNr, ErrorType.Fatal, "Value is empty");

            // In silent mode only the success flag is returned; otherwise a report is shown when
            // errors were recorded.
            if (silent) return ae.IsSuccessful(false);

            return ae.ShowReportWhenError(Dc, "Input error!", false);
        }

        /// <inheritdoc/>
        public override CalcLine SaveForm(AvaError ae)
        {
            // Only the line number, the title and the upper-cased variable are carried over; the
            // result box is displayed but not written back into the line.
            return new CalcLineZwischensumme()
            {
                LineNumber = _lineNumber,
                Title = textBoxName.Text,
                Variable = textBoxVariable.Text.ToUpper(),
            };
        }

        /// <inheritdoc/>
        public override void FocusInput() => this.textBoxName.Focus();
    }
}
