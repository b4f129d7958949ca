/*
 * Links the price-table format tab to a DruckParamsPositionPreistabelle object. SetForm copies its
 * fields into the controls and SaveForm writes them back; both report a fatal error and stop if
 * the passed parameters are of another type. SetForm also sets up the font control with five font
 * entries and shows the configured number of price-share rows. The start-page row is re-centered
 * whenever its group box lays out and when DPI changes, and the price-share rows are resized on
 * DPI changes. ReInit reuses the DataControl stored by the last SetForm, so SetForm must have run
 * first.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Properties;
using static LanbeVio.Config.Datatypes.PrintEnums;
using static LanbeVio.Config.Datatypes.PrintFormatObject;

namespace AVALibrary.PrintUi.TabFormat
{
    public partial class TabFormatPreistabelle : AvaUserControl, IPrintOptionsInterface
    {
        private DataControl _dc;
        private DruckParamsPositionPreistabelle _dp;

        public bool FormIsLoading { get; set; }
        /// <summary>
        /// Defaults to 3 and is replaced in SetForm by the configured price-share count.
        /// </summary>
        private int _preisanteilCount = 3;
        
        public TabFormatPreistabelle()
        {
            InitializeComponent();

            // The designer docks the start-page table to fill the group box; this handler undocks
            // it and re-centers it on every layout pass of the box.
            groupBoxStartseite.Layout += (_, _) => CenterStartPageControls();
            CaptureDesignerLayoutBaseline();
        }
        
        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dc = dc;
            var tempDp = dp as DruckParamsPositionPreistabelle;
            _dp = tempDp;
            
            // On a wrong parameter type the controls keep their old values, but _dc has already
            // been replaced.
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Fatal,
                    Resources.Params_WrongParamLoaded);
                return;
            }

            FormIsLoading = true;

            // Schriftdialog für Preistabelle
            FontDialog = new AvaFontDialog(dc);
            
            // Preisanteile
            SetPreisanteilPart((int)dc.Config.Preisanteile);

            // Stichwort in Großbuchstaben
            checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
            
            // Zusatzpositionskennzeichen
            textBoxZusatzpositionkennzeichen.Text = _dp.ZusatzpositionsKennzeichen;
            
            // Only WholePosition ticks the box; any other stored mode shows it unticked.
            if (_dp.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.WholePosition)
                checkBoxGeschuetzterSeitenumbruch.Checked = true;
            else
                checkBoxGeschuetzterSeitenumbruch.Checked = false;

            // Startseite
            textBoxStartseite.DecimalValue = _dp.Startseite;

            // Preisanteile
            textBoxPa1.Text = _dp.Preisanteil1Kennzeichen;
            textBoxPa2.Text = _dp.Preisanteil2Kennzeichen;
            textBoxPa3.Text = _dp.Preisanteil3Kennzeichen;

            // Einzug
            einzugControl.SetControl(_dp);

            // Tausendertrenner Preise
            numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

            // PrintForm
            InitFonts();
            
            fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);
            
            FormIsLoading = false;
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            // SaveForm rebinds _dp to the passed object, so later start-page edits write into that
            // object.
            var tempDp = dp as DruckParamsPositionPreistabelle;
            _dp = tempDp;
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Fatal,
                    Resources.Params_WrongParamLoaded);
                return;
            }
            
            _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
            _dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;

            // The box shows protection of whole positions; a stored mode the box does not show
            // (the default OnlyPreisleisten, which the price table prints like None) stays while
            // the box is left unticked.
            if (checkBoxGeschuetzterSeitenumbruch.Checked != (_dp.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.WholePosition))
                _dp.PrintFormatUmbruch = checkBoxGeschuetzterSeitenumbruch.Checked
                    ? PrintFormatGeschuetzterUmbruch.WholePosition
                    : PrintFormatGeschuetzterUmbruch.None;

            // The decimal-to-int cast drops the fraction, so 2.9 is stored as 2.
            _dp.Startseite = (int)textBoxStartseite.DecimalValue;

            _dp.Preisanteil1Kennzeichen = textBoxPa1.Text;
            _dp.Preisanteil2Kennzeichen = textBoxPa2.Text;
            _dp.Preisanteil3Kennzeichen = textBoxPa3.Text;
            
            // Einzug
            einzugControl.SaveControl(_dp);

            // 1000er Trenner
            numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);
        }

        #region Fonts

        private void InitFonts()
        {
            // Passes five of _dp's fonts to the font control, with ids 1 to 5 in display order.
            var ui = new FontControl.PrintFormObjectUiCollection
            {
                new(1, _dp.FStandard, FontType.Normal)
                    { Name = "Standard" },
                new(2, _dp.FPositionsnummer, FontType.Normal)
                    { Name = "Positionsnummer" },
                new(3, _dp.FStichwort, FontType.Normal)
                    { Name = "Stichwort" },
                new(4, _dp.FMengeEinheit, FontType.Normal)
                    { Name = "Menge / Einheit" },
                new(5, _dp.FPreis, FontType.Normal)
                    { Name = "Preis" }
            };
            
            fontControl.InitFonts(ui);
        }

        #endregion

        public void ReInit(DruckParamsPositionPreistabelle dp, AvaError ae)
        {
            _dp = dp;
            
            // Uses the DataControl kept from the previous SetForm call.
            SetForm(_dc, _dp, ae);
        }
        
        protected override void ApplyCustomDpiLayout()
        {
            CenterStartPageControls();
            ApplyPreisanteilLayout();
        }

        private void CenterStartPageControls()
        {
            tableLayoutPanelStarseit.Dock = DockStyle.None;

            int horizontalPadding = DpiLayout.ScaleWidth(3);
            int height = DpiLayout.ScaleHeight(30);
            // For example, a client height of 46 and a row height of 30 at 100 % scaling give top
            // = 8, and a width of 235 gives a 229-pixel-wide row starting at x = 3.
            int top = (groupBoxStartseite.ClientSize.Height - height) / 2;

            tableLayoutPanelStarseit.SetBounds(
                horizontalPadding,
                top,
                Math.Max(0, groupBoxStartseite.ClientSize.Width - horizontalPadding * 2),
                height);
        }

        private void SetPreisanteilPart(int paCount)
        {
            _preisanteilCount = paCount;
            ApplyPreisanteilLayout();
        }

        private void ApplyPreisanteilLayout()
        {
            // Layout of both panels is suspended so that the row-height changes are applied in a
            // single pass when layout resumes.
            tableLayoutPanelMiddleCol.SuspendLayout();
            tableLayoutPanelPreisanteile.SuspendLayout();

            bool showPreisanteile = _preisanteilCount >= 2;
            bool secondRow = _preisanteilCount >= 3;
            // Counts above 3 are capped at 3; a count of 5 lays out like 3.
            int visibleRows = Math.Min(_preisanteilCount, 3);

            groupBoxPreisanteile.Visible = showPreisanteile;
            labelPa3.Visible = textBoxPa3.Visible = secondRow;
            tableLayoutPanelPreisanteile.RowStyles[2].Height = secondRow ? DpiLayout.ScaleHeight(30) : 0;
            // Count 1 hides the group and collapses the row to 0. Count 2 gives 2*30+24+6 = 90
            // before scaling, with the third price-share row at height 0. Count 3 gives 120.
            tableLayoutPanelMiddleCol.RowStyles[2].Height = _preisanteilCount < 2
                ? 0
                : DpiLayout.ScaleHeight(visibleRows * 30 + 24 + 6);

            tableLayoutPanelPreisanteile.ResumeLayout(true);
            tableLayoutPanelMiddleCol.ResumeLayout(true);
        }

        private void textBoxStartseite_TextChanged(object sender, EventArgs e)
        {
            // TryParse writes straight into _dp.Startseite, so _dp must already be set; on success
            // the Convert call parses the same text again.
            if (int.TryParse(textBoxStartseite.Text, out _dp.Startseite))
            {
                _dp.Startseite =
                    Convert.ToInt32(textBoxStartseite.Text);
            }
            else
            {
                // Empty, non-numeric or overflowing text is replaced by "1". This raises
                // TextChanged again, which then stores 1.
                textBoxStartseite.Text = "1";
            }
        }
    }
}
