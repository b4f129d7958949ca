/*
 * Edits the price-bar print settings held in a DruckParamsPositionLv and shows a live preview of
 * one sample position. SetForm copies the parameter values into the controls, and SaveForm writes
 * the controls back into the same object. SetForm must run first, because it stores the
 * DataControl and error collector that SaveForm and the preview use. Every control's change event
 * goes to OnRefreshPreview, which snapshots the parameters, saves, and re-renders only when
 * something changed. UpdatePreview may recalculate the offer on a worker thread, picks the first
 * position with a unit, and renders it into documentViewer1.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.Localization.CurUi;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi
{
    public partial class TabPreisleisten : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Bidder used for the preview calculation; when null, UpdatePreisleistenCalcAsync falls
        /// back to the project's LocalBieter.
        /// </summary>
        public BieterClass CurrentBieter;
        /// <summary>
        /// Error collector stored by SetForm and reused by the event-driven saves and previews that
        /// follow.
        /// </summary>
        private AvaError _ae;

        private DataControl _dc;
        /// <summary>
        /// _dpAus and _dpAng are the same object as _dp cast to the tender and offer subtypes, or
        /// null when it is not that kind; both are re-derived on every SetForm and SaveForm.
        /// </summary>
        private DruckParamsPositionLvAusschreibung _dpAus;
        private DruckParamsPositionLvAngebot _dpAng;
        private DruckParamsPositionLv _dp;
        /// <summary>
        /// True while SetForm fills the controls, so the change events fired by setting their
        /// values neither save a half-loaded state nor trigger a preview.
        /// </summary>
        public bool FormIsLoading { get; set; }

        /// <summary>
        /// Result of the last preview calculation; while it is null, UpdatePreview picks its sample
        /// from the raw project positions instead.
        /// </summary>
        private CalculatedLeistungsverzeichnisProjekt _clv;

        public TabPreisleisten()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Precondition: dp must be a DruckParamsPositionLv; otherwise an error is reported and the
        /// method returns before any field or control is set.
        /// </summary>
        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            this._dp = dp as DruckParamsPositionLv;
            if (this._dp is null)
            {
                ae.OnError("Tab Preisleisten", ErrorType.Error, Resources.Params_WrongParamLoaded);
                return;
            }

            this.FormIsLoading = true;
            this._dpAus = dp as DruckParamsPositionLvAusschreibung;
            this._dpAng = dp as DruckParamsPositionLvAngebot;

            // The choice-position label is only shown for tender parameters.
            this.labelPositionspreisWahl.Visible = this._dpAus is not null;

            this._dc = dc;
            this._ae = ae;
            AvaError.ShowReportWhenError(dc, "Fehler beim Initialisieren des Preisleisten-Visualisierers", this._ae, true);

            // With no price parts in the config, the layout is forced to OneLineWithoutParts in
            // the parameters themselves, and every layout option that uses parts is disabled.
            if (this._dc.Config.Preisanteile == PreisanteileMode.KeinePreisanteile)
            {
                this._dp.PrintPreisleistenArt = PreisleistenMode.OneLineWithoutParts;
                this.textBoxPreisanteil1Kz.Enabled = false;
                this.textBoxPreisanteil1Fill.Enabled = false;
                this.textBoxPreisanteil2Kz.Enabled = false;
                this.textBoxPreisanteil2Fill.Enabled = false;
                this.radioButtonPreisleisteZweiteilig.Enabled = false;
                this.radioButtonPreisleisteDreiteilig.Enabled = false;
                this.radioButtonPreisleisteEinzeilig.Enabled = false;
                this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Checked = true;
            }
            else
            {
                this.textBoxPreisanteil1Kz.Text = dp.Preisanteil1Kennzeichen;
                this.textBoxPreisanteil2Kz.Text = dp.Preisanteil2Kennzeichen;

                if (this._dpAus is not null)
                {
                    this.textBoxPreisanteil1Fill.Text = this._dpAus.Preisanteil1Leiste;
                    this.textBoxPreisanteil2Fill.Text = this._dpAus.Preisanteil2Leiste;
                }
                else
                {
                    // Only tender parameters carry the fill texts, so for any other kind the fill
                    // boxes are hidden.
                    this.textBoxPreisanteil1Fill.Visible = false;
                    this.textBoxPreisanteil2Fill.Visible = false;
                    this.labelPositionspreisWahl.Visible = false;
                }

                // For a DruckParamsPositionLv that is neither offer nor tender, no layout radio
                // gets checked, because the designer leaves all four unchecked.
                if (this._dpAng is not null || this._dpAus is not null)
                {
                    switch (this._dp.PrintPreisleistenArt)
                    {
                        case PreisleistenMode.TwoParts:
                            this.radioButtonPreisleisteZweiteilig.Checked = true;
                            break;
                        case PreisleistenMode.Multipart:
                            this.radioButtonPreisleisteDreiteilig.Checked = true;
                            break;
                        case PreisleistenMode.OneLine:
                            this.radioButtonPreisleisteEinzeilig.Checked = true;
                            break;
                        case PreisleistenMode.OneLineWithoutParts:
                            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Checked = true;
                            break;
                    }
                }
            }

            this.textBoxEinheitspreisKz.Text = dp.EinheitspreisKennzeichen;
            this.textBoxPositionspreisKz.Text = dp.PositionspreisKennzeichen;

            if (this._dpAus is not null)
            {
                this.textBoxEinheitspreisFill.Text = this._dpAus.EinheitspreisLeiste;
                // Read through the base reference, while SaveForm writes it through _dpAus; both
                // refer to the same object.
                this.textBoxPositionspreisFill.Text = this._dp.PositionspreisLeiste;
                this.textBoxWahlposPreisFill.Text = this._dpAus.WahlpospreisLeiste;
            }

            else
            {
                this.textBoxPositionspreisFill.Visible = this.textBoxWahlposPreisFill.Visible =
                    this.textBoxEinheitspreisFill.Visible = false;
            }

            // The designer limits both spin boxes to 0..80, so a stored spacing outside that range
            // makes this assignment throw.
            this.numericUpDownSpaceBeforePreisleiste.Value = this._dp.SpacingBeforePreisleiste;
            this.numericUpDownSpaceAfterPreisleiste.Value = this._dp.SpacingAfterPreisleiste;

            // The primary selector gets a currency-edit dialog and a localized manage entry, with
            // the stored currency id preselected.
            this.currencySelector.InitializeComboBox(new FormCurrencyEdit(this._dc,
                    LocalizationManager.GetCurrencyById(this._dp.Currency)), true,
                new ComponentResourceManager(typeof(TabPreisleisten)).GetString("ManageCurrencies"),
                LocalizationManager.GetCurrencyById(this._dp.Currency));
            this.currencySelector.ListUpdated += this.CurrencySelectorOnListUpdated;

            this.checkBoxPrintCurrencyInPreisleiste.Checked = this._dp.PrintCurrencyInPreisleiste;
            // Setting this fires CheckBoxSecondCurrency_CheckedChanged, which enables the
            // second-currency group; the refresh it starts returns at once because FormIsLoading
            // is still true.
            this.checkBoxSecondCurrency.Checked = this._dp.PrintSecondCurrency;

            this.currencySelectorSecondary.InitializeComboBox(LocalizationManager.Currencies,
                true, LocalizationManager.GetCurrencyById(this._dp.SecondCurrency));
            checkBoxSecondCurrencyPositionspreis.Checked = _dp.PrintSecondCurrencyPreisleisten;
            checkBoxSecondCurrencySums.Checked = _dp.PrintSecondCurrencySum;

            this.FormIsLoading = false;
        }

        /// <summary>
        /// Runs when the primary currency list is edited. The parameters are saved first, so the
        /// secondary selector is rebuilt from the updated currency list with the current
        /// SecondCurrency preselected.
        /// </summary>
        private void CurrencySelectorOnListUpdated(object sender, EventArgs e)
        {
            if (this.FormIsLoading)
            {
                return;
            }

            this.SaveForm(this._dp, this._ae);
            this.currencySelectorSecondary.InitializeComboBox(LocalizationManager.Currencies, true,
                LocalizationManager.GetCurrencyById(this._dp.SecondCurrency));
        }


        /// <summary>
        /// Also rebinds _dp to the object passed in, so later previews and saves use whichever
        /// parameters were saved last.
        /// </summary>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            this._dp = dp as DruckParamsPositionLv;
            if (this._dp is null)
            {
                ae.OnError("Tab Preisleisten", ErrorType.Error, Resources.Params_WrongParamLoaded);
                return;
            }

            this._dpAus = dp as DruckParamsPositionLvAusschreibung;
            this._dpAng = dp as DruckParamsPositionLvAngebot;

            this.labelPositionspreisWahl.Visible = this._dpAus is not null;

            // Price-part marks and fills are written only when the config uses price parts, so the
            // values loaded earlier stay untouched otherwise.
            if (this._dc.Config.Preisanteile != PreisanteileMode.KeinePreisanteile)
            {
                this._dp.Preisanteil1Kennzeichen = this.textBoxPreisanteil1Kz.Text;
                if (this._dpAus is not null)
                {
                    this._dpAus.Preisanteil1Leiste = this.textBoxPreisanteil1Fill.Text;
                }
                this._dp.Preisanteil2Kennzeichen = this.textBoxPreisanteil2Kz.Text;
                if (this._dpAus is not null)
                {
                    this._dpAus.Preisanteil2Leiste = this.textBoxPreisanteil2Fill.Text;
                }
            }

            // If no layout radio is checked, PrintPreisleistenArt keeps its previous value.
            if (this.radioButtonPreisleisteZweiteilig.Checked)
            {
                this._dp.PrintPreisleistenArt = PreisleistenMode.TwoParts;
            }
            else if (this.radioButtonPreisleisteDreiteilig.Checked)
            {
                this._dp.PrintPreisleistenArt = PreisleistenMode.Multipart;
            }
            else if (this.radioButtonPreisleisteEinzeilig.Checked)
            {
                this._dp.PrintPreisleistenArt = PreisleistenMode.OneLine;
            }
            else if (this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Checked)
            {
                this._dp.PrintPreisleistenArt = PreisleistenMode.OneLineWithoutParts;
            }

            this._dp.EinheitspreisKennzeichen = this.textBoxEinheitspreisKz.Text;
            this._dp.PositionspreisKennzeichen = this.textBoxPositionspreisKz.Text;

            if (this._dpAus is not null)
            {
                this._dpAus.EinheitspreisLeiste = this.textBoxEinheitspreisFill.Text;
                this._dpAus.PositionspreisLeiste = this.textBoxPositionspreisFill.Text;
                this._dpAus.WahlpospreisLeiste = this.textBoxWahlposPreisFill.Text;
            }

            this._dp.SpacingBeforePreisleiste = this.numericUpDownSpaceBeforePreisleiste.Value;
            this._dp.SpacingAfterPreisleiste = this.numericUpDownSpaceAfterPreisleiste.Value;

            // Both selectors need a selected currency here, since Value is dereferenced without a
            // check.
            this._dp.Currency = this.currencySelector.Value.Kennzeichen;
            this._dp.CurrencyPrint = this.currencySelector.Value.PrintAppearance;
            // An empty print appearance falls back to the currency code, so that code is printed
            // in its place.
            if (string.IsNullOrEmpty(dp.CurrencyPrint))
            {
                dp.CurrencyPrint = dp.Currency;
            }

            this._dp.PrintCurrencyInPreisleiste = this.checkBoxPrintCurrencyInPreisleiste.Checked;
            this._dp.PrintSecondCurrency = this.checkBoxSecondCurrency.Checked;
            this._dp.SecondCurrency = this.currencySelectorSecondary.Value.Kennzeichen;
            this._dp.SecondCurrencyPrint = this.currencySelectorSecondary.Value.PrintAppearance;
            if (string.IsNullOrEmpty(dp.SecondCurrencyPrint))
            {
                dp.SecondCurrencyPrint = dp.SecondCurrency;
            }

            this._dp.PrintSecondCurrencyPreisleisten = checkBoxSecondCurrencyPositionspreis.Checked;
            this._dp.PrintSecondCurrencySum = checkBoxSecondCurrencySums.Checked;
        }

        /// <summary>
        /// When the sender is this control itself, the cached _clv is reused; any other sender
        /// first triggers a new calculation.
        /// </summary>
        public async Task UpdatePreview(Control sender)
        {
            if (sender != this)
            {
                await this.UpdatePreisleistenCalcAsync();
            }

            // The sample is the first position whose unit is set, taken from the calculated result
            // when one exists.
            var pos = this._clv is not null
                ? this._clv.Positions.FirstOrDefault(pos => EinheitClass.IsSet(pos.Einheit))
                : this._dc.Project.Positions.FirstOrDefault(lp => EinheitClass.IsSet(lp.Einheit));

            if (pos is null)
            {
                this._ae.OnError("Tab Preisleisten", ErrorType.Warning,
                    "Projekt hat keine passende Position um die Vorschau zu generieren");
            }
            else
            {
                try
                {
                    // A copy is rendered so that forcing the summarized OG mode never alters the
                    // user's parameters.
                    DruckParamsPositionLv tempDp = (DruckParamsPositionLv)this._dp.Copy();
                    tempDp.PrintModeOg = PrintContentOGs.OgZusammengefasst;
                    // No output target is requested; the Wahl radio decides whether the sample is
                    // printed as a choice or contingent position.
                    AvaReport rep = ReportHandler.PrintPreise(this._dc, PrintOutputType.None,
                        this._dc.Project.CurrentVariantengruppe, pos, this._clv, this.radioButtonPreviewWahl.Checked,
                        tempDp,
                        this._ae);
                    if (rep is not null)
                    {
                        this.documentViewer1.DocumentSource = rep;
                    }
                    else
                    {
                        this._ae.OnError("Tab Preisleisten", ErrorType.Warning,
                            "Gewählter Bereich hat keine passende Position um die Vorschau zu generieren");
                    }
                }
                catch (Exception ex)
                {
                    this._ae.OnError("Tab Preisleisten", ErrorType.Error, ex.Message);
                }
            }

            // Shows the warnings and errors collected during this preview, if there are any.
            AvaError.ShowReportWhenError(this._dc, "Fehler beim Initialisieren der Preisleistenvorschau!", this._ae, true);

            (sender as TextBox)?.SelectAll();
            //Set scroll viewer to the end to see full item
            this.documentViewer1.HorizontalScroll.Value = this.documentViewer1.HorizontalScroll.Maximum;
        }

        /// <summary>
        /// Recalculates the offer for the preview without merging OGs and keeps the project
        /// structure.
        /// </summary>
        private async Task UpdatePreisleistenCalcAsync()
        {
            SettingsCalculation co = new SettingsCalculation(this._dp, this._dc.Config)
                { OgUnited = false, KeepStructure = true };

            BieterClass bieterCalc = new BieterClass(this.CurrentBieter ?? this._dc.Project.LocalBieter);
            // For tender parameters, the bidder's project prices, discounts and position discounts
            // are replaced with empty collections before calculating.
            if (this._dpAus is not null)
            {
                bieterCalc.ProjectPreise = new PositionPreisCollection();
                bieterCalc.Discounts = new NachlassCollection();
                bieterCalc.PosDiscounts = new PosDiscountCollection();
            }

            // The calculation runs on the thread pool, and _clv is assigned after the await
            // resumes.
            this._clv = await Task.Run(() => LogicProject.CalculateAngebot(this._dc.Project, this._dc.Config, bieterCalc
                , co, this._ae));
        }

        /// <summary>
        /// The second-currency group follows its checkbox, and the preview is then refreshed.
        /// </summary>
        private void CheckBoxSecondCurrency_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBoxSecondCurrency.Enabled = this.checkBoxSecondCurrency.Checked;
            this.OnRefreshPreview(sender, e);
        }

        /// <summary>
        /// Exceptions are caught and shown in a message box, since an async void event handler has
        /// no caller to pass them to.
        /// </summary>
        private async void OnRefreshPreview(object sender, EventArgs e)
        {
            try
            {
                if (this.FormIsLoading)
                {
                    return;
                }

                // Switching radio buttons raises CheckedChanged on both the old and the new one;
                // skipping the unchecked one gives one refresh per switch.
                if (sender is RadioButton { Checked: false })
                {
                    return;
                }

                // A snapshot taken before saving lets an unchanged save, such as retyping the same
                // text, skip the costly preview.
                var dpTemp = (DruckParamsPositionLv)this._dp.Copy();
                this.SaveForm(this._dp, this._ae);
                if (this._dp.IsEqual(dpTemp))
                {
                    return;
                }

                if (sender is not Control c)
                {
                    return;
                }

                await this.UpdatePreview(c);
                // After the preview is replaced, focus goes back to the control that was edited.
                c.Focus();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }
    }
}
