/*
 * Builds a one-row price strip for a single position. InitMainReport keeps only the data row whose
 * PosId equals the PosId parameter, then lays out static captions and data-bound price labels left
 * to right in one detail band. The fields _currentPositionX/_currentPositionY act as a shared pen:
 * DefaultLabelValues reads it when a label is created, and the builders advance it afterwards, so
 * each label must be created before the pen moves. Page width comes from the layout and page
 * height from the final pen Y. At print time, position-price labels swap their text for an
 * optional-item marker.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    [DesignerCategory("")]
    public sealed class ReportPreisleiste : AvaReport
    {
        /// <summary>
        /// Supplies every size, spacing, caption, font and the mode; the same object is also passed
        /// to the base constructor.
        /// </summary>
        private LayoutParamsPreisleiste _lpp;

        public ReportPreisleiste(AvaReportParams avaRp, LanbeVio.DataTypes.Localization.AvaResource resource, LanbeVio.DataTypes.Error.AvaError ae, LayoutParamsPreisleiste layout)
            : base(avaRp, layout, resource, ae)
        {
            _lpp = layout;
        }
        /// <summary>
        /// Horizontal pen for the next control, in tenths of a millimetre (the labels' Dpi of 254).
        /// InitMainReport resets it, and it advances by width plus spacing after each control.
        /// </summary>
        private int _currentPositionX;
        /// <summary>
        /// Only CreateEpPpPart moves the vertical pen, by one line height plus SpacingY, and
        /// InitMainReport uses the result as the page height.
        /// </summary>
        private int _currentPositionY;
        /// <summary>
        /// Hidden filter parameter, created in InitReportFields with default 0, and compared
        /// against the PosId column.
        /// </summary>
        public Parameter PosId;

        protected override void InitMainReport()
        {
            base.InitMainReport();
            // Resetting the pen makes the layout start at the origin each time the report is
            // initialised.
            _currentPositionX = 0;
            _currentPositionY = 0;

            // Only rows whose PosId column matches the parameter reach the detail band; because
            // PrintOnEmptyDataSource is false, nothing prints when no row matches.
            this.FilterString = "[PosId] = ?PosId";
            this.Margins = new DevExpress.Drawing.DXMargins(0.0f, 0.0f, 0.0f, 0.0f);
            this.PaperKind = DXPaperKind.Custom;
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.CanGrow = false;

            DetailBand db = InitDetailBand();
            Bands.AddRange(new Band[] { db });

            // Every listed mode ends with one CreateEpPpPart call. OneLine first places the
            // individual price parts on the same row, so its currency label comes from
            // CreateOneLinePreisanteile and CreateEpPpPart skips it. A mode not listed adds no
            // controls and leaves the page height at 0.
            switch (_lpp.Mode)
            {
                case PreisleistenMode.TwoParts:
                    CreateEpPpPart(db);
                    break;
                case PreisleistenMode.Multipart:
                    CreateEpPpPart(db);
                    break;
                case PreisleistenMode.OneLine:
                    CreateOneLinePreisanteile(db);
                    CreateEpPpPart(db);
                    break;
                case PreisleistenMode.OneLineWithoutParts:
                    CreateEpPpPart(db);
                    break;
            }
            PageWidth = _lpp.PageWidth;
            // This must run after the switch, because the height is the pen Y the builders leave
            // behind: one HeightStandardLine plus SpacingY, e.g. 50 + 10 = 60.
            PageHeight = _currentPositionY;
        }

        protected override void InitReportFields()
        {
            PosId = new Parameter() { Visible = false, Name = "PosId", Value = 0 };
            Parameters.Add(PosId);
        }

        /// <summary>
        /// Places caption/value pairs for parts 1 and 2, and for part 3 only when
        /// IsPreisanteil3Existing. Each caption uses its own length, each value is
        /// LengthPreisleiste wide, and SpacingX separates them; Y never changes, so everything
        /// shares one row.
        /// </summary>
        private void CreateOneLinePreisanteile(DetailBand detail)
        {
            if (_lpp.PrintCurrencyInPreisleiste)
            {
                detail.Controls.Add(InitCurrencyLabel());
                _currentPositionX += _lpp.LengthCurrency + _lpp.SpacingCurrency;
            }
            //Ep-Preis
            detail.Controls.Add(InitLabelStatic(_lpp.Preisanteil1Kennzeichen, _lpp.LengthPreisanteil1));
            _currentPositionX += _lpp.LengthPreisanteil1 + _lpp.SpacingX;

            detail.Controls.Add(InitPreisLineLabel("Preisanteil1"));
            _currentPositionX += _lpp.LengthPreisleiste + _lpp.SpacingX;

            //Pp-Preis
            detail.Controls.Add(InitLabelStatic(_lpp.Preisanteil2Kennzeichen, _lpp.LengthPreisanteil2));
            _currentPositionX += _lpp.LengthPreisanteil2 + _lpp.SpacingX;

            detail.Controls.Add(InitPreisLineLabel("Preisanteil2"));
            _currentPositionX += _lpp.LengthPreisleiste + _lpp.SpacingX;

            if (_lpp.IsPreisanteil3Existing)
            {
                //Einmal-Preis
                detail.Controls.Add(InitLabelStatic(_lpp.Preisanteil3Kennzeichen, _lpp.LengthPreisanteil3));
                _currentPositionX += _lpp.LengthPreisanteil3 + _lpp.SpacingX;

                detail.Controls.Add(InitPreisLineLabel("Preisanteil3"));
                _currentPositionX += _lpp.LengthPreisleiste + _lpp.SpacingX;
            }

        }

        /// <summary>
        /// Adds the unit-price caption and total, then the position-price caption (omitted in
        /// Multipart) and the position price, then moves the pen down one row. Currency goes before
        /// the caption in OneLineWithoutParts and between caption and value in TwoParts/Multipart.
        /// Example, TwoParts without currency, LengthEinheitspreis 150, SpacingX 20,
        /// LengthPreisleiste 300, offset 0, LengthPositionspreis 150: caption at 0, total at 170,
        /// next caption at 490, position price at 660.
        /// </summary>
        private void CreateEpPpPart(DetailBand detail)
        {
            // Währungskennung
            if (_lpp.PrintCurrencyInPreisleiste && _lpp.Mode == PreisleistenMode.OneLineWithoutParts)
            {
                detail.Controls.Add(InitCurrencyLabel());
                _currentPositionX += _lpp.LengthCurrency + _lpp.SpacingCurrency;
            }

            // Ep-Preis
            detail.Controls.Add(InitLabelStatic(_lpp.EinheitspreisKennzeichen, _lpp.LengthEinheitspreis + _lpp.SpacingX));
            _currentPositionX += _lpp.LengthEinheitspreis + _lpp.SpacingX;

            if (_lpp.PrintCurrencyInPreisleiste)
            {
                if (_lpp.Mode == PreisleistenMode.Multipart || _lpp.Mode == PreisleistenMode.TwoParts)
                {
                    detail.Controls.Add(InitCurrencyLabel());
                    _currentPositionX += _lpp.LengthCurrency + _lpp.SpacingCurrency;
                }
            }

            detail.Controls.Add(InitPreisLineLabel("Gesamtpreis"));
            // MultipartPositionsPreisOffset adds extra space before the position-price part in
            // every mode that reaches this line.
            _currentPositionX += _lpp.LengthPreisleiste + _lpp.SpacingX + _lpp.MultipartPositionsPreisOffset;

            // Pp-Preis
            if (_lpp.Mode != PreisleistenMode.Multipart)
            {
                detail.Controls.Add(InitLabelStatic(_lpp.PositionspreisKennzeichen, _lpp.LengthPositionspreis + _lpp.SpacingX));
                _currentPositionX += _lpp.LengthPositionspreis + _lpp.SpacingX;
            }
            else
            {
                // Multipart has no position-price caption, so only the gap is kept.
                _currentPositionX += _lpp.SpacingX;
            }
            detail.Controls.Add(InitPositionPreisLineLabel("Positionspreis"));
            _currentPositionX += _lpp.LengthPreisleiste;

            _currentPositionY += _lpp.HeightStandardLine + _lpp.SpacingY;
        }

        /// <summary>
        /// Binds the label's Text to the named column of the current data row; the position is the
        /// pen at call time.
        /// </summary>
        private XRLabel InitLabelDynamic(string dataBindName, int length)
        {
            XRLabel label = DefaultLabelValues();
            label.Size = new Size(length, _lpp.HeightStandardLine);
            label.DataBindings.AddRange([new XRBinding("Text", null, dataBindName)]);
            return label;
        }

        private XRLabel InitLabelStatic(string caption, int lengthCaption)
        {
            XRLabel label = DefaultLabelValues();
            label.Size = new Size(lengthCaption, _lpp.HeightStandardLine);
            label.Text = caption;
            return label;
        }

        /// <summary>
        /// Template for every label. Location captures the pen as it stands, and Dpi 254 makes all
        /// sizes and positions tenths of a millimetre. CanGrow false keeps each label at the line
        /// height.
        /// </summary>
        private XRLabel DefaultLabelValues()
        {
            return new XRLabel
            {
                Dpi = 254f,
                Font = _lpp.FontInfoPreis.Font.FontValue,
                ForeColor = _lpp.FontInfoPreis.Color,
                Location = new Point(_currentPositionX, _currentPositionY),
                CanGrow = false,
                TextAlignment = TextAlignment.MiddleLeft
            };
        }

        private XRLabel InitCurrencyLabel()
        {
            XRLabel label = InitLabelDynamic("Currency", _lpp.LengthCurrency);
            label.TextAlignment = TextAlignment.MiddleRight;
            return label;
        }

        private XRLabel InitPreisLineLabel(string dataBindName)
        {
            XRLabel label = InitLabelDynamic(dataBindName, _lpp.LengthPreisleiste);
            label.TextAlignment = TextAlignment.MiddleRight;
            return label;
        }

        private XRLabel InitPositionPreisLineLabel(string dataBindName)
        {
            XRLabel label = InitPreisLineLabel(dataBindName);
            label.BeforePrint += PosPreisLabel_BeforePrint;
            return label;
        }

        /// <summary>
        /// Runs for each printed row. When the row's IsOptional column is true, the bound price is
        /// replaced by WahlpositionPreisLine, aligned bottom right; otherwise the bound text prints
        /// unchanged.
        /// </summary>
        private void PosPreisLabel_BeforePrint(object sender, CancelEventArgs e)
        {
            if (!(bool)GetCurrentColumnValue("IsOptional")) return;
            XRControl label = (XRLabel)sender;
            label.Text = _lpp.WahlpositionPreisLine;
            label.TextAlignment = TextAlignment.BottomRight;
        }
    }
}
