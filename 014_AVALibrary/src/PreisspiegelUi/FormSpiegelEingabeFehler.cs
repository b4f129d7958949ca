/*
 * Shows a price whose parts, unit price and position price disagree, proposes a consistent version
 * and lets the user correct it before deciding whether it goes into the error log. The constructor
 * copies the input into CorrectedPreis and fits the parts to whichever of unit or position price
 * is editable. Load then hides unused part rows, fills the boxes and marks changed values. Every
 * edit runs through textBoxPreis_TextChanged, which recomputes the other boxes and keeps
 * _einheitspreisCurrent and _positionspreisCurrent in step. Closing is refused until the values
 * agree within a rounding tolerance, and on Yes a PriceInputError replaces any entry with the same
 * index in the shared collection.
 */
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.DataControl;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.PreisspiegelUi
{
    public partial class FormSpiegelEingabeFehler : AvaForm
    {
        /// <summary>
        /// Public and readonly as a reference, but its parts and mode change while the dialog is
        /// open.
        /// </summary>
        public readonly PreisClass CorrectedPreis;
        /// <summary>
        /// The unchanged input; it is the baseline for every "(war …)" label and supplies quantity,
        /// unit and the edit flags.
        /// </summary>
        private readonly InputPreis _inputPreis;
        private readonly PreisanteileMode _paMode;
        private readonly ErrorDataCollection _priceInputErrors;

        /// <summary>
        /// Values last placed in the unit and position boxes; FormClosing checks them against
        /// CorrectedPreis and the quantity.
        /// </summary>
        private decimal _positionspreisCurrent = 0;
        private decimal _einheitspreisCurrent = 0;
        /// <summary>
        /// Parts as last typed by the user, restored before each refit so that repeated unit or
        /// position edits start from the user's parts rather than from the previous fit.
        /// </summary>
        private PreisClass _typedPreisanteile;
        /// <summary>
        /// True while code writes to the boxes, so the change handler ignores the events this
        /// raises.
        /// </summary>
        private bool _updatingBoxes;

        public FormSpiegelEingabeFehler(DataControl dc, InputPreis inputPreis, PreisanteileMode paMode, ErrorDataCollection priceInputErrors) : base(dc)
        {
            InitializeComponent();

            _paMode = paMode;
            _inputPreis = inputPreis;
            // Two separate copies: one is edited and returned, the other keeps the typed parts.
            CorrectedPreis = new PreisClass(_inputPreis);
            _typedPreisanteile = new PreisClass(_inputPreis);
            _priceInputErrors = priceInputErrors;

            textBoxEinheitpreis.Enabled = _inputPreis.EditEinheitspreis;
            textBoxPositionspreis.Enabled = _inputPreis.EditPositionspreis;

            // The unit price wins when both prices are editable; when neither is, the parts stay
            // as they were entered.
            if (_inputPreis.EditEinheitspreis)
            {
                LogicSpiegel.AdeptPreisanteileToEinheitspreis(CorrectedPreis, _inputPreis.Einheitspreis);
            }
            else if (!_inputPreis.EditEinheitspreis && inputPreis.EditPositionspreis)
            {
                LogicSpiegel.AdeptPreisanteileToPositionspreis(CorrectedPreis, _inputPreis.Positionspreis, _inputPreis.Menge);
            }

            // Set after fitting; FormClosing sets it back to the input's mode before rounding if
            // the values disagree.
            CorrectedPreis.Mode = paMode;
        }

        private void FormPromptPreisError_Load(object sender, EventArgs e)
        {
            SetLayout();
            // The unit and position boxes raise TextChanged when SetData fills them; without the
            // guard the handler would refit the parts before the form is even shown.
            _updatingBoxes = true;
            SetData();
            _updatingBoxes = false;
            UpdateChangeLabels();
            SystemSounds.Exclamation.Play();
        }

        private void SetLayout()
        {
            // This relies on the order of the PreisanteileMode values: a mode below two parts shows
            // no part, a mode below three parts no third part.
            if (_paMode < PreisanteileMode.ZweiPreisanteile)
            {
                flowLayoutPanel1.Controls.Remove(textBoxPa1);
                flowLayoutPanel1.Controls.Remove(labelPa1);
                flowLayoutPanel1.Controls.Remove(labelWasPa1);
                flowLayoutPanel1.Controls.Remove(textBoxPa2);
                flowLayoutPanel1.Controls.Remove(labelPa2);
                flowLayoutPanel1.Controls.Remove(labelWasPa2);
            }

            if (_paMode < PreisanteileMode.DreiPreisanteile)
            {
                flowLayoutPanel1.Controls.Remove(textBoxPa3);
                flowLayoutPanel1.Controls.Remove(labelPa3);
                flowLayoutPanel1.Controls.Remove(labelWasPa3);
            }
        }

        private void SetData()
        {
            textBoxPa1.DecimalValue = CorrectedPreis.GetPreisanteil(1);
            textBoxPa2.DecimalValue = CorrectedPreis.GetPreisanteil(2);
            textBoxPa3.DecimalValue = CorrectedPreis.GetPreisanteil(3);

            _einheitspreisCurrent = CorrectedPreis.GetGesamtpreis();
            // Unrounded product, e.g. 10.50 × 4 = 42.00; it becomes the baseline that later
            // position edits are measured against.
            _positionspreisCurrent = CorrectedPreis.Gesamtpreis * _inputPreis.Menge;

            textBoxEinheitpreis.DecimalValue = _einheitspreisCurrent;
            textBoxPositionspreis.DecimalValue = _positionspreisCurrent;

            labelMenge.Text = string.Format(Resources.FormSpiegelEingabeFehler_MengeX, ConvertUtils.DecimalToString(_inputPreis.Menge, Globals.NfpMengen, 2), _inputPreis.Einheit);
        }

        private void UpdateChangeLabels()
        {
            // Each label shows the original value only where it differs from the corrected one and
            // is emptied otherwise.
            labelWasPa1.Text = _inputPreis.GetPreisanteil(1) != CorrectedPreis.GetPreisanteil(1)
                ? $"(war {_inputPreis.GetPreisanteilString(1, Globals.NfpPreise)})"
                : "";

            labelWasPa2.Text = _inputPreis.GetPreisanteil(2) != CorrectedPreis.GetPreisanteil(2)
                ? $"(war {_inputPreis.GetPreisanteilString(2, Globals.NfpPreise)})"
                : "";

            labelWasPa3.Text = _inputPreis.GetPreisanteil(3) != CorrectedPreis.GetPreisanteil(3)
                ? $"(war {_inputPreis.GetPreisanteilString(3, Globals.NfpPreise)})"
                : "";

            // Unit and position labels appear only for editable prices and compare against what
            // the boxes show now, not against CorrectedPreis.
            labelWasEhP.Text = _inputPreis.EditEinheitspreis && _inputPreis.Einheitspreis != _einheitspreisCurrent ? $"(war {ConvertUtils.DecimalToString(_inputPreis.Einheitspreis, Globals.NfpPreise)})" : "";
            labelWasPp.Text = _inputPreis.EditPositionspreis && _inputPreis.Positionspreis != _positionspreisCurrent ? $"(war {ConvertUtils.DecimalToString(_inputPreis.Positionspreis, Globals.NfpPreise)})" : "";
        }

        private void textBoxPreis_TextChanged(object sender, EventArgs e)
        {
            // The boxes set here raise TextChanged again.
            if (_updatingBoxes)
            {
                return;
            }

            _updatingBoxes = true;
            if (sender == textBoxPositionspreis || sender == textBoxEinheitpreis)
            {
                // The parts follow a typed unit or position price in the proportions last typed.
                for (var i = 1; i <= 3; i++)
                {
                    CorrectedPreis.SetPreisanteil(i, _typedPreisanteile.GetPreisanteil(i));
                }

                if (sender == textBoxPositionspreis)
                {
                    LogicSpiegel.AdeptPreisanteileToPositionspreis(CorrectedPreis, textBoxPositionspreis.DecimalValue, _inputPreis.Menge);
                    textBoxEinheitpreis.DecimalValue = CorrectedPreis.GetGesamtpreis();
                }
                else
                {
                    LogicSpiegel.AdeptPreisanteileToEinheitspreis(CorrectedPreis, textBoxEinheitpreis.DecimalValue);
                    textBoxPositionspreis.DecimalValue = CorrectedPreis.GetGesamtpreis(_inputPreis.Menge);
                }

                textBoxPa1.DecimalValue = CorrectedPreis.GetPreisanteil(1);
                textBoxPa2.DecimalValue = CorrectedPreis.GetPreisanteil(2);
                textBoxPa3.DecimalValue = CorrectedPreis.GetPreisanteil(3);
            }
            else
            {
                // A part edit takes all three parts as typed and snapshots them; e.g. parts 6.00
                // and 4.00 with quantity 3 give unit 10.00 and the position price from
                // GetGesamtpreis(3).
                CorrectedPreis.SetPreisanteil(1, textBoxPa1.DecimalValue);
                CorrectedPreis.SetPreisanteil(2, textBoxPa2.DecimalValue);
                CorrectedPreis.SetPreisanteil(3, textBoxPa3.DecimalValue);
                _typedPreisanteile = new PreisClass(CorrectedPreis);
                textBoxEinheitpreis.DecimalValue = CorrectedPreis.GetGesamtpreis();
                textBoxPositionspreis.DecimalValue = CorrectedPreis.GetGesamtpreis(_inputPreis.Menge);
            }

            // Read back from the boxes so the stored values match what is displayed with two
            // decimal digits.
            _einheitspreisCurrent = textBoxEinheitpreis.DecimalValue;
            _positionspreisCurrent = textBoxPositionspreis.DecimalValue;
            _updatingBoxes = false;

            UpdateChangeLabels();
        }

        private void FormSpiegelEingabeFehler_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the window's close box or Escape arrives as Cancel and is treated as No.
            if (DialogResult == DialogResult.Cancel)
            {
                DialogResult = DialogResult.No;
            }

            // This check runs for No as well as Yes, so even declining the log entry needs
            // consistent data.
            if (CorrectedPreis.GetGesamtpreis() != _einheitspreisCurrent || CorrectedPreis.GetGesamtpreis() * _inputPreis.Menge != _positionspreisCurrent || _einheitspreisCurrent * _inputPreis.Menge != _positionspreisCurrent)
            {
                CorrectedPreis.Mode = _inputPreis.Mode;
                CorrectedPreis.Round();
                // Tolerance 0.001, with position totals rounded to two places away from zero; e.g.
                // parts summing to 10.0004, unit 10.00 and quantity 3 give 30.0012, which rounds
                // to 30.00 and matches 30.00, so only a rounding correction is needed.
                if (IsApproxEqual(CorrectedPreis.GetGesamtpreis(), _einheitspreisCurrent, 0.001) && IsApproxEqual(Math.Round(CorrectedPreis.GetGesamtpreis() * _inputPreis.Menge, 2, MidpointRounding.AwayFromZero), _positionspreisCurrent, 0.001) && IsApproxEqual(_positionspreisCurrent, Math.Round(_einheitspreisCurrent * _inputPreis.Menge, 2, MidpointRounding.AwayFromZero), 0.001))
                {
                    CorrectedPreis.CorrectRoundingError(_einheitspreisCurrent);
                }
                else
                {
                    // Larger differences keep the dialog open until the user fixes the boxes.
                    FormUtils.ShowMessageBoxWarning("Daten richtig stellen um fortzufahren!");
                    e.Cancel = true;
                    return;
                }
            }

            if (DialogResult == DialogResult.Yes)
            {
                PriceInputError newEntry = new PriceInputError(_inputPreis, CorrectedPreis, _paMode);

                // A prompt for an index that is already logged replaces the earlier entry instead
                // of adding a second one.
                ErrorData oldEntry = _priceInputErrors.FirstOrDefault(pi => pi.Index == newEntry.Index);
                if (oldEntry != null)
                {
                    _priceInputErrors.Remove(oldEntry);
                }

                _priceInputErrors.AppendError(newEntry);
            }
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which may still cancel and keep the dialog open.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// Inclusive bound; the decimal difference is converted to double only for the comparison.
        /// </summary>
        private static bool IsApproxEqual(decimal a, decimal b, double maxDif)
        {
            return (double)Math.Abs(a - b) <= maxDif;
        }
    }
}
