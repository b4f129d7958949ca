/*
 * Shows a dialog for entering one bidder's prices in a price comparison, working on a copy of the
 * bidder passed in. The price grid and every sub-dialog (contact data, gap texts, discounts, price
 * conversion, price check, input protocol, description) read and change that copy. On closing,
 * pending grid edits are forced into the copy and the checkbox settings are saved to the config.
 * If the user pressed OK, or confirms saving pending changes, and no validation error is shown,
 * the bidder number and currency go onto the copy, the copy is written back into the original, and
 * FormMainUpdate is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.UiControls;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using AVALibrary.ContactUi;
using AVALibrary.General;
using AVALibrary.PreisUi;
using AVAUI.Properties;
using AVALibrary.Localization.CurUi;
using AVALibrary.PreisspiegelUi;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Error;

namespace AVAUI.Spiegel
{
    public partial class FormSpiegelPreiseingabe : AvaForm
    {
        #region global variable

        /// <summary>
        /// Changed only in CommitData, through Update with the edited copy, so cancelling leaves it
        /// untouched.
        /// </summary>
        private readonly BieterSpiegel _bieterOriginal;   // the 'real' Bieter
        /// <summary>
        /// Built with the copy constructor from the passed bidder; the grid and all sub-dialogs
        /// edit this object.
        /// </summary>
        private readonly BieterSpiegel _bieter;           // a substitute bieter where all the changes are applied to...
        /// <summary>
        /// Compares the copy, the parsed bidder number and the selected currency with the original;
        /// it needs SaveForm to have run first and the currency selector to hold a value, as
        /// FormClosing ensures.
        /// </summary>
        public bool IsDirty => !_bieter.IsEqual(_bieterOriginal) || _currentBieterNumber != _bieterOriginal.BieterNumber ||
            _bieter.Currency != currencySelector.Value.Kennzeichen;

        /// <summary>
        /// Set only in SaveForm from the number text box; if the text does not parse as an int, the
        /// previous value is kept.
        /// </summary>
        private int _currentBieterNumber;
        /// <summary>
        /// When true, FormMainUpdate is raised even if the dialog closes without saving.
        /// </summary>
        private readonly bool _fromNew;

        #endregion


        /// <summary>
        /// The designer creates no components container, so one is made here; the tooltip is then
        /// disposed with the form by Dispose.
        /// </summary>
        public FormSpiegelPreiseingabe(DataControl dc, BieterSpiegel bieter, bool fromNew) : base(dc, "WsFormSpiegelPreiseingabe", "211", true)
        {
            InitializeComponent();

            if (components == null)
            {
                components = new Container();
            }

            ToolTip toolTip = new ToolTip(components);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSpiegelPreiseingabe));
            buttonKontaktdaten.Text = buttonKontaktdaten.AccessibleName = resources.GetString("buttonKontaktdatenAction");
            toolTip.SetToolTip(buttonKontaktdaten, buttonKontaktdaten.AccessibleName);
            buttonLueckentext.Text = buttonLueckentext.AccessibleName = resources.GetString("buttonLueckentextAction");
            toolTip.SetToolTip(buttonLueckentext, buttonLueckentext.AccessibleName);
            buttonDiscount.Text = buttonDiscount.AccessibleName = resources.GetString("buttonDiscountAction");
            toolTip.SetToolTip(buttonDiscount, buttonDiscount.AccessibleName);
            buttonPreisumrechnung.Text = buttonPreisumrechnung.AccessibleName = resources.GetString("buttonPreisumrechnungAction");
            toolTip.SetToolTip(buttonPreisumrechnung, buttonPreisumrechnung.AccessibleName);
            buttonCheckPreis.Text = buttonCheckPreis.AccessibleName = resources.GetString("buttonCheckPreisAction");
            toolTip.SetToolTip(buttonCheckPreis, buttonCheckPreis.AccessibleName);

            _bieterOriginal = bieter;
            _bieter = new BieterSpiegel(bieter);
            _fromNew = fromNew;
        }
        #region events

        /// <summary>
        /// Raised with this form and null arguments after data is committed, or on a discarded
        /// close when opened for a new bidder.
        /// </summary>
        public event EventHandler FormMainUpdate;

        private void FormSpiegelPreiseingabe_Load(object sender, EventArgs e)
        {
            // The grid is bound to the copy, so price edits never touch the original before
            // commit.
            avaProjektPreiseingabe.SetForm(Dc, Dc.Project, _bieter);
            avaProjektPreiseingabe.SetContent(_bieter.ProjectPreise, _bieter.Discounts);
            avaProjektPreiseingabe.ChangePreiseingabeMode(checkBoxPreisanteile.Checked, checkBoxEinheitspreis.Checked,
                checkBoxPositionsPreis.Checked);
            avaProjektPreiseingabe.ForceLeaveRow();
            avaProjektPreiseingabe.PreisChanged += AvaProjektPreiseingabeOnPreisChanged;

            // SetForm changes checkbox states after the mode was applied above, which fires
            // Preiseingabe_CheckedChanged and re-applies the mode with the configured values.
            SetForm();
            SetControls();
            ScaleRibbonButtons();
        }

        private void AvaProjektPreiseingabeOnPreisChanged(object sender, EventArgs eventArgs)
        {
            SetControls();
        }

        private void SetControls()
        {
            // The protocol button is hidden while the copy has no recorded price input errors.
            buttonInputProtocol.Visible = _bieter.PreisInputErrors.Count > 0;
        }

        private void SetForm()
        {
            // The "00" format pads single digits, e.g. 7 becomes "07".
            textBoxBieterNr.Text = _bieter.BieterNumber.ToString("00");
            textBoxBieterName.Text = _bieter.Name;
            currencySelector.InitializeComboBox(new FormCurrencyEdit(Dc, LocalizationManager.GetCurrencyById(_bieter.Currency)), true,
                new ComponentResourceManager(typeof(FormSpiegelPreiseingabe)).GetString("ManageCurrencies"),
                LocalizationManager.GetCurrencyById(_bieter.Currency));

            // Without price parts the checkbox is hidden, and the assignment below keeps it
            // unchecked even if the config asks for price parts.
            if (Dc.Config.Preisanteile == PreisanteileMode.KeinePreisanteile)
            {
                checkBoxPreisanteile.Checked = false;
                checkBoxPreisanteile.Visible = false;
            }

            checkBoxEinheitspreis.Checked = Dc.Config.DpPosSpiegel.EnterEinheitspreise;
            checkBoxPreisanteile.Checked = Dc.Config.Preisanteile != PreisanteileMode.KeinePreisanteile &&
                Dc.Config.DpPosSpiegel.EnterPreisanteile;
            checkBoxPositionsPreis.Checked = Dc.Config.DpPosSpiegel.EnterPositionspreise;
            // Enabled only if at least one project position has gaps open to bidders.
            buttonLueckentext.Enabled =
                0 < LogicLuecken.PositionsWithAvailableLuecken(Dc.Project, Positionsluecke.Access.Bieterluecken, new PositionsLueckenDictionary(Dc.Project.Positions, false),
                    Dc.Project.Positions).Count;
        }

        private void Preiseingabe_CheckedChanged(object sender, EventArgs e)
        {
            avaProjektPreiseingabe.ChangePreiseingabeMode(checkBoxPreisanteile.Checked, checkBoxEinheitspreis.Checked,
                checkBoxPositionsPreis.Checked);
        }

        private void buttonKontaktdaten_Click(object sender, EventArgs e)
        {
            CallContactBieter();
        }

        private void CallContactBieter()
        {
            // The contact dialog edits the copy; HandleContactChange then refreshes the name box
            // from it.
            using (FormContactDetailsBieter f = new FormContactDetailsBieter(Dc, _bieter, textBoxBieterName.Text,
                FormContactDetailsBieter.FormMode.SpiegelBieterEdit, ValidatorType.WZeProjekt, Dc.Config.ContactDbFile))
            {
                f.UpdateEntry += HandleContactChange;
                f.ShowDialog();
            }
        }

        private void HandleContactChange(object sender, EventArgsTyped<string> e)
        {
            textBoxBieterName.Text = _bieter.Name;
        }

        /// <summary>
        /// Only sets the result and closes; saving, validation and possible cancellation happen in
        /// FormSpiegelPreiseingabe_FormClosing.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveForm()
        {
            // The input-mode choices are written to the config on every close, whether or not the
            // bidder is saved.
            Dc.Config.DpPosSpiegel.EnterEinheitspreise = checkBoxEinheitspreis.Checked;
            Dc.Config.DpPosSpiegel.EnterPreisanteile = checkBoxPreisanteile.Checked;
            Dc.Config.DpPosSpiegel.EnterPositionspreise = checkBoxPositionsPreis.Checked;

            if (int.TryParse(textBoxBieterNr.Text, out int numb))
            {
                _currentBieterNumber = numb;
            }
        }

        /// <summary>
        /// Order matters: number and currency are put on the copy before it is copied into the
        /// original, and the bidder index is rebuilt afterwards because the number may have
        /// changed.
        /// </summary>
        private void CommitData()
        {
            _bieter.BieterNumber = _currentBieterNumber;
            _bieter.Currency = currencySelector.Value.Kennzeichen;
            _bieterOriginal.Update(_bieter);
            Dc.Project.Spiegel.UpdateIndexBieterDictionary();
        }

        private void buttonLueckentext_Click(object sender, EventArgs e)
        {
            using (FormPositionsluecken f = new FormPositionsluecken(Dc, Dc.Project, Dc.Project.Positions, _bieter.LueckenDictionary, _bieter, LogicLuecken.GetCurrentLueckenAccess(Dc, null), avaProjektPreiseingabe.SelectedPosition))
            {
                f.ShowDialog();
            }
        }

        private void textBoxBieterNr_TextChanged(object sender, EventArgs e)
        {
            // Sets or clears the error for the number box; the error count decides in FormClosing
            // whether the form may close.
            avaErrorProvider.SetError(textBoxBieterNr,
                Validator.CheckBieterNumber(Dc.Project.Spiegel, textBoxBieterNr.Text, "", _bieter.BieterNumber));
        }

        private void buttonDiscount_Click(object sender, EventArgs e)
        {
            using (FormNachlass f = new FormNachlass(Dc, Dc.Project, _bieter))
            {
                // Leaving the row first pushes a pending grid edit into the copy before the
                // discount dialog reads it; the grid is reloaded afterwards to show changed
                // discounts.
                avaProjektPreiseingabe.ForceLeaveRow();
                f.ShowDialog();
                avaProjektPreiseingabe.SetContent(_bieter.ProjectPreise, _bieter.Discounts);
            }
        }

        private void buttonPreisumrechnung_Click(object sender, EventArgs e)
        {
            using (FormPreisumrechnung f = new FormPreisumrechnung(Dc, _bieter, Dc.Project.CurrentVariantengruppe))
            {
                avaProjektPreiseingabe.ForceLeaveRow();
                // The conversion dialog reloads the grid through UpdatePrices while it is still
                // open.
                f.UpdatePrices += FormPreisumrechnungOnUpdatePrices;
                f.ShowDialog();
            }
        }

        private void buttonCheckPreis_Click(object sender, EventArgs e)
        {
            using (FormKontrollsummen f = new FormKontrollsummen(Dc, _bieter))
            {
                avaProjektPreiseingabe.ForceLeaveRow();
                f.ShowDialog();
            }
        }

        private void FormPreisumrechnungOnUpdatePrices(object sender, EventArgs e)
        {
            avaProjektPreiseingabe.SetContent(_bieter.ProjectPreise, _bieter.Discounts);
        }

        private void FormSpiegelPreiseingabe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pending grid edits must reach the copy before IsDirty compares it with the original.
            avaProjektPreiseingabe.ForceLeaveRow();

            SaveForm();

            // OK saves without asking; otherwise the question appears only when something changed,
            // and a No answer or an unchanged bidder takes the else branch.
            if (DialogResult == DialogResult.OK || (IsDirty && AvaMessageBox.Show(Resources.QSaveChangesToBieter,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // Any shown validation error cancels the close, so the form stays open and nothing
                // is committed.
                if (avaErrorProvider.Count > 0)
                {
                    FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormSpiegelPreiseingabe))
                        .GetString("FixErrorsFirst"));
                    e.Cancel = true;
                    return;
                }

                CommitData();
                FormMainUpdate?.Invoke(this, null);
            }
            else
            {
                if (_fromNew)
                {
                    FormMainUpdate?.Invoke(this, null);
                }
            }
        }

        private void buttonInputProtocol_Click(object sender, EventArgs e)
        {
            using (FormPreiseingabeProtokoll f = new FormPreiseingabeProtokoll(Dc, _bieter))
            {
                f.ShowDialog();
            }

            // The protocol dialog may change the error list, so the button visibility is
            // refreshed.
            SetControls();
        }

        private void buttonNotiz_Click(object sender, EventArgs e)
        {
            using (FormBeschreibung f = new FormBeschreibung(Dc, "Beschreibung Bieter", _bieter.Notiz))
            {
                f.LangtextUpdated += F_LangtextUpdated;
                f.ShowDialog();
            }
        }

        private void F_LangtextUpdated(object sender, EventArgsTyped<LargeString> e)
        {
            // Stored only on the copy; it reaches the original with the rest in CommitData.
            _bieter.Notiz = e.Value;
        }

        protected override void ApplyCustomDpiLayout()
        {
            ScaleRibbonButtons();
        }

        private void ScaleRibbonButtons()
        {
            // Rounds 80 times the horizontal scale factor to the nearest pixel, e.g. a factor of
            // 1.5 gives 120.5 and so 120.
            int targetSize = (int)(80f * DpiLayout.ScaleFactor.Width + 0.5f);
            ScaleButton(buttonKontaktdaten, "PSP_MT_80_kontaktdaten", targetSize);
            ScaleButton(buttonLueckentext, "PSP_MT_80_lücke", targetSize);
            ScaleButton(buttonDiscount, "PSP_MT_80_nachlässe", targetSize);
            ScaleButton(buttonPreisumrechnung, "PSP_MT_80_preisumrechnung", targetSize);
            ScaleButton(buttonCheckPreis, "PSP_MT_80_preiskontrolle", targetSize);
        }

        private void ScaleButton(Button btn, string resourceKey, int targetSize)
        {
            btn.Size = new Size(targetSize, targetSize);
            // Clearing the designer's background image leaves only the scaled image on the button.
            btn.BackgroundImage = null;
            var rm = Resources.ResourceManager;
            // Above a scale factor of 1 the "_x2" variant of the resource is used; if that key
            // gives no image, the button keeps its current image.
            string finalKey = DpiLayout.ScaleFactor.Width > 1f ? resourceKey + "_x2" : resourceKey;
            if (rm.GetObject(finalKey) is Image src)
            {
                btn.Image = new Bitmap(src, targetSize, targetSize);
            }
        }
        #endregion
    }
}
