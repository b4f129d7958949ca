/*
 * Edits one currency's print appearance, fixed-rate flag and conversion ratio inside the generic
 * selector details panel. SetForm copies a Currency into the controls and SaveForm writes them
 * back; SetControlsEnabled, which runs after each load and each toggle of the fixed-rate box,
 * decides what may be edited. The internet button calls GetExchangeRateAsync, which reads a JSON
 * rates table from the configured server, and puts the returned text into the ratio box. Failures
 * are recorded on an AvaError and shown to the user rather than thrown.
 */
using LanbeVio.DataTypes.Localization;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using LanbeVio.Logics;
using System.Text.Json;
using System;
using System.Threading.Tasks;
using LanbeVio.DataTypes.Error;
using RestSharp;

namespace AVALibrary.Localization.CurUi
{
    public partial class SelectorDetailsCurrency : SelectorDetailsControl<Currency>
    {
        private readonly LanbeVio.DataControl _dc;

        public SelectorDetailsCurrency(LanbeVio.DataControl dc)
        {
            _dc = dc;
            InitializeComponent();
            // Subscribed after InitializeComponent, so the designer's initial Checked = true does
            // not fire the handler.
            this.checkBoxFixedConvertionRatio.CheckedChanged += CheckBoxFixedConvertionRatio_CheckedChanged;
        }

        protected override void SetControlsEnabled(bool set)
        {
            base.SetControlsEnabled(set);
            // Standard currencies may not change their fixed-rate flag.
            this.checkBoxFixedConvertionRatio.Enabled = CurrentItem != null && !CurrentItem.IsStandard && set;
            // For example, a non-primary currency with the box unchecked in edit mode gets an
            // editable ratio and button; checking the box disables both.
            bool setConversionRatio = CurrentItem != null && !CurrentItem.IsPrimary && !checkBoxFixedConvertionRatio.Checked && set;
            this.textBoxConvertionRatio.Enabled = setConversionRatio;
            this.buttonFromInternet.Enabled = setConversionRatio;
        }

        public override void SaveForm(Currency param)
        {
            param.PrintAppearance = this.textBoxPrintAppearance.Text;
            // The primary currency's ratio is never overwritten from the form.
            if (!param.IsPrimary)
            {
                // The ratio is kept only when the currency was already fixed and the box is still
                // checked.
                if (!param.FixedConversionRatio || !checkBoxFixedConvertionRatio.Checked)
                {
                    // the value of the entry field is only applicable if it is user-defined.
                    // it is not applicable when the exch rate is already user-defined
                    param.ConversionRatio = this.textBoxConvertionRatio.DecimalValue;
                }
            }
            // Written last, so the check at 192 still sees the stored flag.
            param.FixedConversionRatio = checkBoxFixedConvertionRatio.Checked;
        }

        public override void SetForm(Currency cur, bool enableForEditing)
        {
            base.SetForm(cur, enableForEditing);
            this.textBoxPrintAppearance.Text = cur.PrintAppearance;
            // Setting Checked fires the handler only if the value changes, so 208 reapplies the
            // enabled state in every case.
            this.checkBoxFixedConvertionRatio.Checked = cur.FixedConversionRatio;
            this.textBoxConvertionRatio.DecimalValue = cur.ConversionRatio;
            SetControlsEnabled(EnableForEditing);
        }

        #region GUI_Handling 

        private void CheckBoxFixedConvertionRatio_CheckedChanged(object sender, EventArgs e)
        {
            SetControlsEnabled(EnableForEditing);
        }

        private async void ButtonFromInternet_Click(object sender, EventArgs e)
        {
            // Guards against a click reaching the handler while the button is disabled.
            if (!this.buttonFromInternet.Enabled)
            {
                return;
            }

            // Captured so a reply for a currency the user has since left is discarded at 237.
            var currentItem = CurrentItem;
            try
            {
                AvaError ae = new(Resources.SelectorDetailsCurrency_TitleCurrencyExchangeRate);
                ae.InitCancelPossibility(null);
                LengthyOperation lop = new(_dc, ae, "");
                lop.Show();
                var taskExchangeRate = GetExchangeRateAsync(CurrentItem.Kennzeichen, ae);
                try
                {
                    await taskExchangeRate;
                    lop.Close();
                    // The text box is filled only when no error was recorded, the same item is
                    // still shown and the ratio is still editable.
                    if (ae.IsSuccessful(false) && CurrentItem == currentItem && buttonFromInternet.Enabled)
                    {
                        textBoxConvertionRatio.Text = taskExchangeRate.Result;
                    }
                }
                catch (Exception ex)
                {
                    lop.Close();
                    ae.OnError(Resources.SelectorDetailsCurrency_TitleCurrencyExchangeRate, ErrorType.Error, ex.Message);
                }
                // Shows a success or error report on both paths.
                ae.ShowReportConfirmationOrError(_dc, Resources.SelectorDetailsCurrency_StatusExchangeRateSuccess, Resources.SelectorDetailsCurrency_StatusExchangeRateError, false);
            }
            catch (Exception exc)
            {
                FormUtils.ShowMessageBoxError(exc.Message);
            }
        }

        /// <summary>
        /// The exchange-rate service (setting "ExchangeRateServerAddress" of the program's .config
        /// file); by default the stand-in server on this machine (stubs/Servers).
        /// </summary>
        public static string ExchangeRateServerAddress { get; set; } =
            System.Configuration.ConfigurationManager.AppSettings["ExchangeRateServerAddress"] ?? "http://localhost:8765/";

        public static async Task<string> GetExchangeRateAsync(string to, AvaError ae)
        {
            // The rates table is requested from a fixed path appended to the configured address.
            var client = new RestClient(ExchangeRateServerAddress + "v6/latest/EUR");
            var request = new RestRequest();
            var res = await client.ExecuteAsync(request);
            if (res.IsSuccessful && res.Content != null)
            {
                try
                {
                    using var doc = JsonDocument.Parse(res.Content);
                    // Looks up the currency code inside the "rates" object.
                    if (doc.RootElement.TryGetProperty("rates", out var rates) && rates.TryGetProperty(to, out var rate))
                    {
                        // Formats with four decimals using the NfpMengen number format.
                        return ConvertUtils.DecimalToString(rate.GetDecimal(), LanbeVio.Globals.NfpMengen, 4);
                    }
                    else
                    {
                        ae.OnError(Resources.SelectorDetailsCurrency_TitleCurrencyExchangeRate, ErrorType.Error, Resources.SelectorDetailsCurrency_ExchangeRateWebNoAnswer);
                        // A reply without "rates" or without the code gives "1" plus an error on
                        // ae.
                        return "1";
                    }
                }
                catch (Exception ex) 
                {
                    ae.OnError(Resources.SelectorDetailsCurrency_TitleCurrencyExchangeRate, ErrorType.Error, ex.Message);
                    return "1";
                }
            }
            // Reached when the request failed or returned no content, and reported as Fatal.
            ae.OnError(Resources.SelectorDetailsCurrency_TitleCurrencyExchangeRate, ErrorType.Fatal, res.ErrorMessage ?? "Fehler beim Abrufen des Wechselkurses");
            return "1";
        }

        #endregion GUI_Handling
    }
}
