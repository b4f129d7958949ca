/*
 * Loads and saves the print format settings of one print parameter object. SetForm casts the given
 * DruckParams to DruckParamsPositionSiGePruefliste, wraps its four fonts in PrintFormatObject
 * fields, hands them to fontControl and sets the checkboxes. SaveForm writes those same font
 * fields and the checkbox states back. It reads the fonts created by SetForm, so SetForm must have
 * run on this control first.
 */
namespace Baukoordination.UiControls.Print
{
    using LanbeVio;
    using LanbeVio.Config;
    using LanbeVio.Config.Datatypes;
    using LanbeVio.Config.Output;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.UiControls;
    using AVALibrary.PrintUi.TabFormat.Components;
    using Baukoordination.Properties;

    // ReSharper disable once InconsistentNaming
    public partial class TabFormatSiGePruefliste : AvaUserControl, AVALibrary.PrintUi.IPrintOptionsInterface
    {
        /// <summary>
        /// Set to true while SetForm fills the controls, and reset to false at its end.
        /// </summary>
        public bool FormIsLoading { get; set; }

        public TabFormatSiGePruefliste()
        {
            InitializeComponent();
            this.CaptureDesignerLayoutBaseline();
            FormIsLoading = false;
        }

        /// <summary>
        /// Logical pixel sizes equal to the designer's absolute values. ApplyCustomDpiLayout scales
        /// them to the current DPI.
        /// </summary>
        public const int LogicalFontColumnWidth = 305;
        public const int LogicalFontGroupHeight = 276;

        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();
            // Replaces the absolute sizes set in InitializeComponent. Column 0 is the 305-wide
            // font column, and row 0 is the 276-high font group.
            this.tableLayoutPanelMain.ColumnStyles[0].Width = AvaLayout.Scale(LogicalFontColumnWidth, this);
            this.tableLayoutPanelLeft.RowStyles[0].Height = AvaLayout.Scale(LogicalFontGroupHeight, this);
            this.tableLayoutPanelTextFormat.RowStyles[1].Height = AvaLayout.Scale(26, this);
            // Rows 0 to 2 hold the three page-break checkboxes at 26 each. Row 3 is percent-sized
            // and needs no scaling.
            for (var i = 0; i < 3; i++)
                this.tableLayoutPanelPageBreak.RowStyles[i].Height = AvaLayout.Scale(26, this);
        }

        public bool IsFuture = false;
        private PrintFormatObject _fontStandard;
        private PrintFormatObject _fontLeistung;
        private PrintFormatObject _fontGefaehrdung;
        private PrintFormatObject _fontMassnahme;
        private DruckParamsPositionSiGePruefliste _dp;

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            // A parameter object of another type makes _dp null. The error is then reported and no
            // control is touched.
            _dp = dp as DruckParamsPositionSiGePruefliste;
            IsFuture = false;

            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
                return;
            }

            // Form Init

            FormIsLoading = true;

            // Schriften class Init
            _fontStandard = new PrintFormatObject(_dp.FStandard.Name, _dp.FStandard);
            // Each font gets its own wrapper, keyed by the name of the stored font. The ids 1 to 4
            // below tell them apart inside fontControl.
            _fontLeistung = new PrintFormatObject(_dp.FLeistungen.Name, _dp.FLeistungen);
            _fontGefaehrdung = new PrintFormatObject(_dp.FGefaehrdungen.Name, _dp.FGefaehrdungen);
            _fontMassnahme = new PrintFormatObject(_dp.FMassnahmen.Name, _dp.FMassnahmen);

            // Template Control
            fontControl.InitFonts(
                new FontControl.PrintFormObjectUiCollection
                {
                    new(1, _fontStandard, PrintFormatObject.FontType.Regular) { Name = "Standard" },
                    new(2, _fontLeistung, PrintFormatObject.FontType.Regular) { Name = "Leistung"},
                    new(3, _fontGefaehrdung, PrintFormatObject.FontType.Regular) { Name = "Gefährdung"},
                    new(4, _fontMassnahme, PrintFormatObject.FontType.Regular) { Name = "Maßnahme" },
                });
            // Runs after InitFonts so the control already holds the four fonts.
            fontControl.SetControl(dc, dc.ConfigPrg.UiPSiGe);

            // Additional Controls
            checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
            // PageBreakLg belongs to the Leistung checkbox and PageBreakUlg to the Gefährdung one,
            // and SaveForm uses the same pairing.
            checkBoxPageBreakLeistung.Checked = _dp.PageBreakLg;
            checkBoxPageBreakGefaehrdung.Checked = _dp.PageBreakUlg;

            FormIsLoading = false;
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            // _dp is replaced by the object passed here, which need not be the one given to
            // SetForm.
            _dp = dp as DruckParamsPositionSiGePruefliste;

            if (_dp == null)
            {
                ae.OnError(@"Tab Format", ErrorType.Error,
                    Resources.TabPrint_WrongConfigurationObjectLoaded);
                return;
            }

            // Text
            _dp.FStandard = _fontStandard;
            // These are the wrapper objects that were handed to fontControl, so _dp receives their
            // current state.
            _dp.FGefaehrdungen = _fontGefaehrdung;
            _dp.FLeistungen = _fontLeistung;
            _dp.FMassnahmen = _fontMassnahme;
            
            // Objects & Additional settings
            _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
            _dp.PageBreakLg = checkBoxPageBreakLeistung.Checked;
            _dp.PageBreakUlg = checkBoxPageBreakGefaehrdung.Checked;
        }
    }
}
