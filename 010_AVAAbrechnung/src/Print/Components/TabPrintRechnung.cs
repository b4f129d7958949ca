/*
 * A WinForms user control that moves the invoice print settings between a
 * DruckParamsPositionAbrechnung object and its controls. CurrentRechnung must be set before
 * SetForm is called. SetForm stores the data control, the parameters, the structure info and the
 * summary settings, then shapes the layout (restriction row, conversion-percentage items, Hg/Og
 * rows) and copies the parameter values into the controls. SaveForm reads every control back into
 * the parameters. ApplyCustomDpiLayout reruns the same layout steps once SetForm has stored its
 * state, and the event handlers keep dependent controls enabled or disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AVAAbrechnung.Logics;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint;
using UmrechnungsprozentCalcMode = LanbeVio.Logics.Calculations.CalcEnums.UmrechnungsprozentCalcMode;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Print.Components
{
    public partial class TabPrintRechnung : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Must be set by the caller before SetForm. Its runtime type picks the AmBl collection,
        /// whether the restriction row shows, whether the Summenblatt options are available and
        /// which edit dialog opens.
        /// </summary>
        public Rechnung CurrentRechnung;
        /// <summary>
        /// Chosen in SetForm: an Einzelrechnung uses its own AmBlEzCollection, and every other
        /// invoice uses the project-wide AmBlCol.
        /// </summary>
        private AbreAmBlCollection _currentAmBlCollection;
        private DataControl _dc;
        private AbreProjectData _data;
        private DruckParamsPositionAbrechnung _dp;
        /// <summary>
        /// Created in the constructor and filled by SetStructureInfo through ref. Its HighestType
        /// decides whether the Hg and Og rows are shown, and ReInit resets it to PosTyp.None.
        /// </summary>
        private StructureInfoResult _sir;
        /// <summary>
        /// Built in SetForm. Its ColUmrechnung flag decides whether the conversion-percentage
        /// controls are part of the layout, and ApplyCustomDpiLayout does nothing while it is null.
        /// </summary>
        private ZusammenstellungControlRechnung.ZusammenstellungUiSettingsAbre _settingsAbre;
        /// <summary>
        /// Created once in the constructor and passed to FormRechnungRestriction. RrEnabled reports
        /// whether the user has switched the restriction on.
        /// </summary>
        public RechnungRestriction Rr;

        /// <summary>
        /// Both values equal designer row heights: 321 is the first row of tableLayoutPanelLeftCol
        /// and 441 is the first row of tableLayoutPanelMain.
        /// </summary>
        public const int LogicalPositionDataHeight = 321;
        public const int LogicalOptionsHeight = 441;

        /// <summary>
        /// Builds a new ComponentResourceManager on every call and looks the key up in this
        /// control's resources. ResourceManager.GetString returns null for a missing key.
        /// </summary>
        private static string UiText(string key) => new ComponentResourceManager(typeof(TabPrintRechnung)).GetString(key);

        public TabPrintRechnung()
        {
            // Must run first, because the lines below use checkBoxRechnungRestriction.
            InitializeComponent();

            // The designer gives this checkbox empty Text, so the accessible name and the tooltip
            // are its only label.
            checkBoxRechnungRestriction.AccessibleName = UiText("RestrictionName");
            var restrictionTip = new ToolTip();
            restrictionTip.SetToolTip(checkBoxRechnungRestriction, UiText("RestrictionName"));

            // The tooltip is not part of the components container, so it is disposed together with
            // this control instead.
            Disposed += (_, _) => restrictionTip.Dispose();

            // Runs after the designer has set every row height and before SetForm changes any of
            // them.
            CaptureDesignerLayoutBaseline();

            Rr = new RechnungRestriction();

            this._sir = new StructureInfoResult();
            this.FormIsLoading = false;
        }

        protected override void ApplyCustomDpiLayout()
        {
            // All four values are set by SetForm, so nothing is laid out before the first
            // successful SetForm call.
            if (_dp == null || _sir == null || _settingsAbre == null || CurrentRechnung == null)
                return;

            // Reruns the three layout steps from SetForm so the row heights are computed again
            // from DpiLayout's baseline.
            SetRestrictionLayout(CurrentRechnung is not Teilschlussrechnung);
            SetUmrechnungsprozenteItems(_settingsAbre.ColUmrechnung);
            SetLayoutPrintOptionPositionData();
        }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            // If the parameters are of the wrong type, _dp becomes null, a fatal error is reported
            // and nothing else is loaded.
            this._dp = dp as DruckParamsPositionAbrechnung;
            if (this._dp == null)
            {
                ae.OnError("Druckoptionen Rechnung", ErrorType.Fatal, Properties.Resources.Params_WrongParamLoaded);
                return;
            }
            this._dc = dc;
            this._data = this._dc.AbreData;
            this._currentAmBlCollection = this.CurrentRechnung is Einzelrechnung einzelrechnung ? einzelrechnung.AmBlEzCollection : this._data.AmBlCol;
            // Recomputes the actual quantities on the positions from the chosen collection before
            // the summary settings are built from those positions.
            AVAAbrechnung.Logics.LogicAbreProject.SetIstMenge(this._data.Positions, this._currentAmBlCollection, this._data.AkzCol, this._data.LzCol, false);

            // ColUmrechnung is true when the project has variable prices for the invoice's parent.
            this._settingsAbre = new ZusammenstellungControlRechnung.ZusammenstellungUiSettingsAbre(this._data.Positions, this._dc.ConfigPrg.UiP, PrintOutputType.Abschlagsrechnung, this._data.Discounts, this._dp.PrintOgUnited)
            {
                ColUmrechnung = this._data.HasVariablePrices(this.CurrentRechnung.Parent)
            };

            // Stays true while the values are copied into the controls and is reset at the end,
            // even when no update is required.
            this.FormIsLoading = true;
            // The restriction row is shown for every invoice type except Teilschlussrechnung.
            this.SetRestrictionLayout(this.CurrentRechnung is not Teilschlussrechnung);
            this.SetUmrechnungsprozenteItems(this._settingsAbre.ColUmrechnung);
            // The Summenblatt options button is enabled only for Abschlagsrechnung and
            // Teilschlussrechnung.
            this.buttonOptionsSummenblatt.Enabled = this.CurrentRechnung is Abschlagsrechnung || this.CurrentRechnung is Teilschlussrechnung;
            // Passes the restriction group index only when position restriction is on and an empty
            // string otherwise, together with an empty bidder list.
            LanbeVio.Logics.LogicProject.SetStructureInfo(ref this._sir, this._dc.Config, this._dp.PosRestrictionEnabled ? this._dp.PosRestrictionGroupIndex : "", this._data, new List<BieterClass>(), null, ae);
            // Values are copied only when the structure info reports that an update is required;
            // otherwise the controls keep their current state.
            if (this._sir.UpdateRequired)
            {
                this.printOptionHgNumber.SetForm(this._dp);
                this.printOptionOgNumber.SetForm(this._dp);
                this.checkBoxGroupHeadlines.Checked = this._dp.PrintGroupHeadlines;
                this.checkBoxLeistungsteil.Checked = this._dp.PrintLeistungsteil;
                // Stays unchecked and disabled whenever the configured mode is not above
                // KeinePreisanteile, so SaveForm then writes false. Example: mode
                // KeinePreisanteile with PrintPreisanteile true gives unchecked.
                this.checkBoxPreisanteile.Checked = this._dp.PrintPreisanteile && this._dc.Config.Preisanteile > LanbeVio.DataTypes.Preis.PreisanteileMode.KeinePreisanteile;
                this.checkBoxPreisanteile.Enabled = this._dc.Config.Preisanteile > LanbeVio.DataTypes.Preis.PreisanteileMode.KeinePreisanteile;
                // Any other value leaves the three radios as they are; the designer checks none of
                // them.
                switch (this._dp.PrintModePosPrice)
                {
                    case RechnungPosPricePrintMode.Compact:
                        this.radioButtonPreislineCompact.Checked = true;
                        break;
                    case RechnungPosPricePrintMode.Summarized:
                        this.radioButtonPreislineSummarized.Checked = true;
                        break;
                    case RechnungPosPricePrintMode.AllPeriods:
                        this.radioButtonPreislineAllPeriods.Checked = true;
                        break;
                }
                // Runs after structure info is loaded, because the Hg/Og rows depend on
                // HighestType.
                this.SetLayoutPrintOptionPositionData();
                // One stored mode maps to two controls: FullPrint gives Gesamtausdruck without SB
                // vorne, FullPrintSumSheetFront gives Gesamtausdruck with SB vorne. OnlySumSheet
                // leaves the SB vorne checkbox untouched.
                if (this._dp.PrintModeRechnung == RechnungPrintMode.FullPrint)
                {
                    this.radioButtonGesamtausdruck.Checked = true;
                    this.checkBoxSummenblattVorne.Checked = false;
                }
                else if (this._dp.PrintModeRechnung == RechnungPrintMode.FullPrintSumSheetFront)
                {
                    this.radioButtonGesamtausdruck.Checked = true;
                    this.checkBoxSummenblattVorne.Checked = true;
                }
                else if (this._dp.PrintModeRechnung == RechnungPrintMode.OnlySumSheet)
                {
                    this.radioButtonNurSummenblatt.Checked = true;
                }
                this.checkBoxPrintOriginalMengen.Checked = this._dp.PrintOriginalValues;
                // Comparing against original values is possible only when the collection contains
                // correction lines.
                this.checkBoxPrintOriginalMengen.Enabled = this._currentAmBlCollection.HasAnyCorrectionLines();
                this.checkBoxUmrechnungsprozenteTable.Checked = this._dp.PrintUmrechnungsprozenteOverview;
                this.checkBoxPrintInternalRechnungsnummer.Checked = this._dp.PrintInternalRechnungsnummer;
                this.checkBoxPrintExternalRechnungsnummer.Checked = this._dp.PrintExternalRechnungsnummer;
                this.checkBoxPrintKommentarRechnung.Checked = this._dp.PrintKommentarRechnung;
                this.SetRechnungsHeaderItems();
                // Any other calculation mode leaves both radios as they are.
                if (this._dp.UrCalcMode == UmrechnungsprozentCalcMode.LowestGroup)
                {
                    this.radioButtonUmrechnungsprozenteGroup.Checked = true;
                }
                else if (this._dp.UrCalcMode == UmrechnungsprozentCalcMode.Pos)
                {
                    this.radioButtonUmrechnungsprozentePosition.Checked = true;
                }
                this.checkBoxNoRounding.Checked = this._dp.PosUmrechnungNoRounding;
                checkBoxAdeptToGroupCalc.Checked = this._dp.AdeptSumsToOeNorm;
                this.checkBoxShowUrBaseSums.Checked = this._dp.ShowUrBaseSums;
                this.zusammenstellungControl.SetControl(this._dc, this._dp, this._settingsAbre);
                if (this._dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
                {
                    this.radioButtonPosNummer.Checked = true;
                }
                else if (this._dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
                {
                    this.radioButtonFortlaufendeNummer.Checked = true;
                }
                else if (this._dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber) 
                {
                    radioButtonPosnummerUndFortlaufendeNummer.Checked = true;
                }
                this.printOptionDeckblatt.SetControl(_dp);
                // Example: with PrintToc None the checkbox is off, Start is unchecked and End is
                // checked, so one of the pair is still selected if the user switches the table of
                // contents on.
                this.checkBoxTableOfContents.Checked = this._dp.PrintToc == PrintInhaltsverzeichnis.Start || this._dp.PrintToc == PrintInhaltsverzeichnis.End;
                this.radioButtonTableOfContentsStart.Checked = this._dp.PrintToc == PrintInhaltsverzeichnis.Start;
                this.radioButtonTableOfContentsEnd.Checked = this._dp.PrintToc == PrintInhaltsverzeichnis.End || this._dp.PrintToc == PrintInhaltsverzeichnis.None;
                // include "no inhaltsverzeichnis"
                this.checkBoxTableOfContentsUlg.Checked = this._dp.PrintTocSecondLevel;
                this.checkBoxSchlusstext.Checked = this._dp.PrintSchlusstext;
                this.checkBoxSchlusstextPageBreak.Checked = this._dp.PrintSchlusstextPageBreak;
                this.checkBoxSpaltenueberschrift.Checked = this._dp.PrintSpaltenueberschrift;
                this.checkBoxPrintDate.Checked = this._dp.PrintDate;
                this.checkBoxPrintTime.Checked = this._dp.PrintTime;
                this.checkBoxPreisbasis.Checked = this._dp.PrintPreisbasis;
                // Passes on the highest position type so the summary control can adjust its own
                // options.
                this.zusammenstellungControl.UpdateOptionsSetExternal(this._sir.HighestType, this._dp.PrintByKgs);
            }
            this.FormIsLoading = false;
        }

        /// <summary>
        /// Hiding sets row 0 to height 0 and removes both controls; showing restores the row's
        /// baseline height and adds them again.
        /// </summary>
        private void SetRestrictionLayout(bool set)
        {
            if (set)
            {
                tableLayoutPanelContent.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, checkBoxRechnungRestriction);

                this.tableLayoutPanelContent.Controls.Add(this.buttonRechnungRestrictions);
                this.tableLayoutPanelContent.Controls.Add(this.checkBoxRechnungRestriction);
            }
            else
            {
                tableLayoutPanelContent.RowStyles[0].Height = 0;

                this.tableLayoutPanelContent.Controls.Remove(this.buttonRechnungRestrictions);
                this.tableLayoutPanelContent.Controls.Remove(this.checkBoxRechnungRestriction);
            }
        }

        private void SetRechnungsHeaderItems()
        {
            // Uses the current culture's short date format; the text box is read-only and is
            // refreshed again after the edit dialog.
            this.textBoxRechnungsdatum.Text = this.CurrentRechnung.Rechnungsdatum.ToShortDateString();
            // Each print option is enabled only when the invoice has a non-empty value to print.
            this.checkBoxPrintInternalRechnungsnummer.Enabled = !string.IsNullOrEmpty(this.CurrentRechnung.RechnungsNumberInternal);
            this.checkBoxPrintExternalRechnungsnummer.Enabled = !string.IsNullOrEmpty(this.CurrentRechnung.RechnungsNumberExternal);
            this.checkBoxPrintKommentarRechnung.Enabled = !string.IsNullOrEmpty(this.CurrentRechnung.Kommentar);
        }


        /// <summary>
        /// When set, puts back the conversion group box, the overview checkbox and the AllPeriods
        /// radio, and relabels the Summarized radio. Otherwise it removes them and collapses row 2
        /// to 0. The flag is also passed on to the summary control.
        /// </summary>
        private void SetUmrechnungsprozenteItems(bool set)
        {
            if (set)
            {
                this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxUmrechnungsprozente);
                this.tableLayoutPanelContent.Controls.Add(this.checkBoxUmrechnungsprozenteTable);
                this.groupBoxPositionspreise.Controls.Add(this.radioButtonPreislineAllPeriods);

                this.tableLayoutPanelContent.RowStyles[2].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, checkBoxUmrechnungsprozenteTable);
                this.radioButtonPreislineSummarized.Text = Properties.Resources.TabPrintRechnung_radioButtonPreislineSummarized;
            }
            else
            {
                this.tableLayoutPanelLeftCol.Controls.Remove(this.groupBoxUmrechnungsprozente);
                this.tableLayoutPanelContent.Controls.Remove(this.checkBoxUmrechnungsprozenteTable);
                this.groupBoxPositionspreise.Controls.Remove(this.radioButtonPreislineAllPeriods);

                this.tableLayoutPanelContent.RowStyles[2].Height = 0;
                this.radioButtonPreislineSummarized.Text = Properties.Resources.TabPrintRechnung_radioButtonPreislineEpAndPp;
            }

            this.zusammenstellungControl.SetUmrechnungsprozenteItems(set);
        }

        public void ReInit(DruckParamsPositionAbrechnung dp)
        {
            // Replaces the parameters and clears HighestType without reloading any controls.
            this._dp = dp;
            this._sir.HighestType = PosTyp.None;
            this.zusammenstellungControl.ReInitControl(dp);
        }

        /// <summary>
        /// Writes every control back, whether or not SetForm actually loaded values into them.
        /// </summary>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            this._dp = dp as DruckParamsPositionAbrechnung;
            if (this._dp == null)
            {
                // The control's own Text is used as the error source.
                ae.OnError(Text, ErrorType.Fatal, Properties.Resources.Params_WrongParamLoaded);
                return;
            }
            this.printOptionHgNumber.SaveForm(this._dp);
            this.printOptionOgNumber.SaveForm(this._dp);
            this._dp.PrintGroupHeadlines = this.checkBoxGroupHeadlines.Checked;
            this._dp.PrintLeistungsteil = this.checkBoxLeistungsteil.Checked;
            this._dp.PrintPreisanteile = this.checkBoxPreisanteile.Checked;
            if (this.radioButtonPreislineCompact.Checked)
            {
                this._dp.PrintModePosPrice = RechnungPosPricePrintMode.Compact;
            }
            else if (this.radioButtonPreislineSummarized.Checked)
            {
                this._dp.PrintModePosPrice = RechnungPosPricePrintMode.Summarized;
            }
            else
            {
                // Reached whenever neither Compact nor Summarized is checked, including when the
                // AllPeriods radio has been removed from the group box.
                this._dp.PrintModePosPrice = RechnungPosPricePrintMode.AllPeriods;
            }
            if (this.radioButtonGesamtausdruck.Checked)
            {
                // Example: Gesamtausdruck with SB vorne checked saves FullPrintSumSheetFront.
                this._dp.PrintModeRechnung = this.checkBoxSummenblattVorne.Checked ? RechnungPrintMode.FullPrintSumSheetFront : RechnungPrintMode.FullPrint;
            }
            else if (this.radioButtonNurSummenblatt.Checked)
            {
                this._dp.PrintModeRechnung = RechnungPrintMode.OnlySumSheet;
            }
            this._dp.PrintOriginalValues = this.checkBoxPrintOriginalMengen.Checked;
            this._dp.PrintUmrechnungsprozenteOverview = this.checkBoxUmrechnungsprozenteTable.Checked;
            this._dp.PrintInternalRechnungsnummer = this.checkBoxPrintInternalRechnungsnummer.Checked;
            this._dp.PrintExternalRechnungsnummer = this.checkBoxPrintExternalRechnungsnummer.Checked;
            this._dp.PrintKommentarRechnung = this.checkBoxPrintKommentarRechnung.Checked;
            if (this.radioButtonUmrechnungsprozenteGroup.Checked)
            {
                _dp.UrCalcMode = UmrechnungsprozentCalcMode.LowestGroup;
            }
            else if (this.radioButtonUmrechnungsprozentePosition.Checked)
            {
                _dp.UrCalcMode = UmrechnungsprozentCalcMode.Pos;
            }
            this._dp.PosUmrechnungNoRounding = this.checkBoxNoRounding.Checked;
            this._dp.AdeptSumsToOeNorm = this.checkBoxAdeptToGroupCalc.Checked;
            this._dp.ShowUrBaseSums = this.checkBoxShowUrBaseSums.Checked;
            this.zusammenstellungControl.SaveControl();
            // Set after SaveControl, so both flags always end up false whatever that call wrote.
            this._dp.SettingsEndZus.PrintTax = false;
            this._dp.SettingsEndZus.PrintSkonto = false;
            //postions nummer
            if (this.radioButtonPosNummer.Checked)
            {
                this._dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
            }
            else if (this.radioButtonFortlaufendeNummer.Checked)
            {
                this._dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
            }
            else if (this.radioButtonPosnummerUndFortlaufendeNummer.Checked)
            {
                this._dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;
            }
            this.printOptionDeckblatt.SaveControl(this._dp);
            //inhaltsverzeichnis
            this._dp.PrintToc = PrintInhaltsverzeichnis.None;
            // The table of contents counts only when its checkbox is both checked and enabled, and
            // its enabled state follows the headlines checkbox. Example: with headlines off,
            // PrintToc stays None even if the box is checked.
            if (this.checkBoxTableOfContents.Checked && this.checkBoxTableOfContents.Enabled)
            {
                if (radioButtonTableOfContentsStart.Checked)
                {
                    this._dp.PrintToc = PrintInhaltsverzeichnis.Start;
                }
                else if (radioButtonTableOfContentsEnd.Checked)
                {
                    this._dp.PrintToc = PrintInhaltsverzeichnis.End;
                }
            }
            // The second level is saved only when some table of contents will be printed.
            this._dp.PrintTocSecondLevel = this.checkBoxTableOfContentsUlg.Checked && this._dp.PrintToc != PrintInhaltsverzeichnis.None;
            //schlusstext || Sondervereinbarungen
            this._dp.PrintSchlusstext = this.checkBoxSchlusstext.Checked;
            // The page-break option counts only while its checkbox is visible; the designer
            // creates it hidden.
            this._dp.PrintSchlusstextPageBreak = this.checkBoxSchlusstextPageBreak.Checked && this.checkBoxSchlusstextPageBreak.Visible;
            //spaltenüberschrift
            this._dp.PrintSpaltenueberschrift = this.checkBoxSpaltenueberschrift.Checked;
            //print date, time
            this._dp.PrintDate = this.checkBoxPrintDate.Checked;
            this._dp.PrintTime = this.checkBoxPrintTime.Checked;
            //preisbasis
            this._dp.PrintPreisbasis = this.checkBoxPreisbasis.Checked;
            // Takes the print appearance of the configured currency and falls back to the
            // parameters' Currency when that value is null or empty.
            this._dp.CurrencyPrint = (LocalizationManager.GetCurrencyById(_dc.Config.Currency)).PrintAppearance;
            if (string.IsNullOrEmpty(this._dp.CurrencyPrint))
            {
                this._dp.CurrencyPrint = this._dp.Currency;
            }
        }

        private void SetLayoutPrintOptionPositionData()
        {
            // Restores row 0 of the left column to its baseline first, so repeated calls subtract
            // the hidden rows only once.
            this.tableLayoutPanelLeftCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, groupBoxPositionsdaten);

            // The Hg row shows only when the highest type is Hg; the Og row shows when the highest
            // type compares at or below Og. Example: highest type Og hides the Hg row and shrinks
            // the left column by that row's baseline height.
            this.SetHgControl(_sir.HighestType == PosTyp.Hg);
            this.SetOgControl(_sir.HighestType <= PosTyp.Og);
        }

        private void buttonEditRechnung_Click(object sender, EventArgs e)
        {
            // A Schlussrechnung opens FormRechnung, and every other type opens FormEinzelRechnung,
            // which also forwards AmBl updates through UpdateAmBlControl. Both dialogs are modal.
            if (CurrentRechnung.RechnungsTyp == ReType.Schlussrechnung)
            {
                var current = new FormRechnung(_dc, CurrentRechnung);
                current.UpdateFormMain += FormOnUpdateRechnung;
                current.ShowDialog();
            }
            else
            {
                var current = new FormEinzelRechnung(_dc, CurrentRechnung);
                current.UpdateFormMain += FormOnUpdateRechnung;
                current.UpdateAmBlControl += this.UpdateAmBlControl;
                current.ShowDialog();
            }
        }

        private void FormOnUpdateRechnung(object? sender, EventArgs e)
        {
            // Refreshes the date and the enabled states after the dialog reports changes to the
            // invoice.
            this.SetRechnungsHeaderItems();
        }

        private void SetHgControl(bool set)
        {
            if (set)
            {
                this.tableLayoutPanelPositionData.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
            }
            else
            {
                // Collapses the Hg row and takes its baseline height off the enclosing left-column
                // row.
                this.tableLayoutPanelPositionData.RowStyles[0].Height = 0;
                // hide
                this.tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
            }
        }

        private void SetOgControl(bool set)
        {
            if (set)
            {
                this.tableLayoutPanelPositionData.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
            }
            else
            {
                // Collapses the Og row and takes its baseline height off the enclosing left-column
                // row.
                this.tableLayoutPanelPositionData.RowStyles[1].Height = 0;
                // hide
                this.tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
            }
        }

        private void checkBoxRestriction_CheckedChanged(object sender, EventArgs e)
        {
            // The restriction button starts disabled in the designer and follows this checkbox.
            this.buttonRechnungRestrictions.Enabled = this.checkBoxRechnungRestriction.Checked;
        }

        private void checkBoxGroupHeadlines_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the enabled state also raises EnabledChanged on the table-of-contents
            // checkbox, which updates its sub-options.
            this.checkBoxTableOfContents.Enabled = this.checkBoxGroupHeadlines.Checked;
        }

        private void buttonOptionsSummenblatt_Click(object sender, EventArgs e)
        {
            new FormRechnungSummenblatt(_dc, _dp).ShowDialog();
        }

        private void radioButtonUmrechnungsprozentePosition_CheckedChanged(object sender, EventArgs e)
        {
            // Position mode enables the no-rounding and ÖNorm options; group mode enables the
            // base-sums option. Both radios share one group box, so this handler runs on every
            // switch between them.
            checkBoxAdeptToGroupCalc.Enabled = checkBoxNoRounding.Enabled = this.radioButtonUmrechnungsprozentePosition.Checked;
            this.checkBoxShowUrBaseSums.Enabled = this.radioButtonUmrechnungsprozenteGroup.Checked;
        }

        private void buttonRechnungRestrictions_Click(object sender, EventArgs e)
        {
            // The dialog receives the shared restriction object and the invoice's parent.
            new FormRechnungRestriction(_dc, Rr, CurrentRechnung.Parent).ShowDialog();
        }

        /// <summary>
        /// True only while SetForm copies parameter values into the controls.
        /// </summary>
        public bool FormIsLoading { get; set; }
        /// <summary>
        /// Raised only by forwarding from FormEinzelRechnung.
        /// </summary>
        public event EventHandler UpdateAmBlControl;

        public bool RrEnabled => this.checkBoxRechnungRestriction.Checked;

        private void radioButtonAusdruck_CheckedChanged(object sender, EventArgs e)
        {
            // Uncheck events are ignored. This also stops recursion: unchecking the partner raises
            // its own event with Checked false.
            if (sender is not RadioButton { Checked: true })
            {
                return;
            }

            // The two radios sit in different containers, so WinForms does not make them
            // exclusive; this code unchecks the other one by hand.
            if (sender == this.radioButtonNurSummenblatt)
            {
                this.radioButtonGesamtausdruck.Checked = !this.radioButtonNurSummenblatt.Checked;
            }
            if (sender == this.radioButtonGesamtausdruck)
            {
                this.radioButtonNurSummenblatt.Checked = !this.radioButtonGesamtausdruck.Checked;
            }

            // The overview table and SB vorne apply only to a full print.
            this.checkBoxUmrechnungsprozenteTable.Enabled = this.radioButtonGesamtausdruck.Checked;
            this.checkBoxSummenblattVorne.Enabled = this.radioButtonGesamtausdruck.Checked;
        }

        private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
        {
            // The position radios and the Ulg option are enabled only while the table-of-contents
            // checkbox is both checked and enabled.
            this.radioButtonTableOfContentsEnd.Enabled = this.radioButtonTableOfContentsStart.Enabled = this.checkBoxTableOfContentsUlg.Enabled = this.checkBoxTableOfContents.Checked && this.checkBoxTableOfContents.Enabled;
        }

        private void checkBoxSchlusstext_CheckedChanged(object sender, EventArgs e)
        {
            // The page-break option can be changed only while Schlusstext is checked.
            this.checkBoxSchlusstextPageBreak.Enabled = this.checkBoxSchlusstext.Checked;
        }
    }
}
