/*
 * Builds a printable position report on top of ReportPositionsBase: a page header with optional
 * price basis, deadline and currency labels, per-position detail sub-bands for long text,
 * comments, notes, second-language text, quantity calculations and quantity/price strips, and
 * summary bands per group and at the end. Most output is decided at print time in BeforePrint
 * handlers, which read the current position through Id and cancel bands that have no data for it.
 * SubPrePositionOnBeforePrint sets _currentPos, and the label and rich-text handlers of the same
 * band read it. _alreadyPrintedLbBestimmungen lets later positions refer back to contract terms
 * that were already printed. GenerateReport initializes the bands and creates the document before
 * adding closing text, the table of contents and attached documents.
 */
using LanbeVio.AvaText.Documents;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace LanbeVio.Reporting.MainReports
{
    /// <summary>
    ///     Report des Leistungsverzeichnisses mit all seinen Funktionen
    /// </summary>
    [DesignerCategory("")]
    public class ReportLeistungsverzeichnis : ReportPositionsBase
    {
        #region Constructors

        /// <summary>
        ///     Initialisiert eine neue Instanz des <see cref="ReportLeistungsverzeichnis"></see> Typs.
        /// </summary>
        /// <param name="ptData">Druckdaten</param>
        public ReportLeistungsverzeichnis(PositionReportDataLv ptData) : base(ptData)
        {
            // Data and Layout come from the base class; casting them once here gives the handlers
            // typed access to the Lv-specific data and layout without casting on every print
            // event.
            _data = (PositionReportDataLv)Data;
            _layout = (LayoutParamsPositionLv)Layout!;
            Name = Resource.GetString("Title_Leistungsverzeichnis", PrintResourceLanguage.First)!;
            // Starts empty for each instance, so cross-references only point to terms printed in
            // this report.
            _alreadyPrintedLbBestimmungen = new ();
            _currentPos = null;
            _ignoreNextVorbestimmungen = false;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Clone the current instance of the "ReportLeistungsverzeichnis" class.
        /// </summary>
        /// <returns>A new instance of the "ReportLeistungsverzeichnis" class that is a clone of the current instance.</returns>
        public override ReportSingle Generate()
        {
            // Builds a fresh report over the same _data object, so per-print state such as
            // _alreadyPrintedLbBestimmungen, _currentPos and _ignoreNextVorbestimmungen starts out
            // reset.
            return new ReportLeistungsverzeichnis(_data);
        }

        protected override void InitHeader(GroupHeaderBand groupheader)
        {
            // The first header row starts below two standard lines and three spacings; for
            // example, with HeightStandardLine 20 and SpacingY 5 it starts at 2*20 + 3*5 = 55.
            CurrentYPosition = 2 * Layout.HeightStandardLine + 3 * Layout.SpacingY;

            // Price basis and deadline share one row, using the left and right halves of the
            // workspace. The row is used only if at least one of the two is printed.
            if (_layout.PrintPreisbasisDate || _layout.PrintAngebotsfrist)
            {
                if (_layout.PrintPreisbasisDate)
                {
                    PageHeader!.Controls.Add(InitHeaderFooterLabelDynamic("Preisbasis",
                        new Point(0, CurrentYPosition), Layout.WorkspaceWidth / 2, TextAlignment.MiddleLeft));
                }

                if (_layout.PrintAngebotsfrist)
                {
                    PageHeader!.Controls.Add(InitHeaderFooterLabelDynamic("Angebotsfrist",
                        new Point(Layout.WorkspaceWidth / 2, CurrentYPosition), Layout.WorkspaceWidth / 2,
                        TextAlignment.MiddleRight));
                }

                // The next row is taken only when the price basis/deadline row was used; otherwise
                // the currency label sits at the first Y position.
                CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
            }

            if (_layout.PrintCurrencyInHeader)
            {
                // The currency label is right-aligned against the workspace edge: its X is
                // WorkspaceWidth minus LengthCurrencyHeader.
                PageHeader!.Controls.Add(InitHeaderFooterLabelDynamic("CurrencyPrint",
                    new Point(Layout.WorkspaceWidth - _layout.LengthCurrencyHeader, CurrentYPosition),
                    _layout.LengthCurrencyHeader, TextAlignment.MiddleRight));
            }
        }

        protected override void InitPositionHeader(SubBand subPrePosition)
        {
            // Without this option the pre-position band gets no controls and no handler, so no
            // contract terms are printed at all.
            if (!_layout.PrintLbVertragsbestimmungen)
            {
                return;
            }

            // The band's BeforePrint sets _currentPos and may cancel the whole band. The label and
            // rich-text handlers below depend on that value.
            subPrePosition.BeforePrint += SubPrePositionOnBeforePrint;

            // The heading label spans the workspace minus the left and right indents.
            var label = InitStaticLabel("", new Size(Layout.WorkspaceWidth - Layout.IndentLeft - Layout.IndentRight,
                _layout.HeightStichwortLine), _layout.FontInfoStichwort, TextAlignment.MiddleLeft);
            label.Location = new Point(Layout.IndentLeft, 0);
            label.TextAlignment = TextAlignment.MiddleLeft;
            label.BeforePrint += LabelVertragsbestimmungenOnBeforePrint;

            var rtLbBestimmungen = InitRichTextBox("", RichTextMode.LbBestimmungen, _layout.FontInfoLangtext);
            // The rich text sits one standard line plus spacing below the top of the band, under
            // the heading label.
            rtLbBestimmungen.Location = new Point(Layout.IndentLeft, Layout.HeightStandardLine + Layout.SpacingY);
            rtLbBestimmungen.Size = new Size(_layout.LengthLangtext, Layout.HeightStandardLine);
            rtLbBestimmungen.BeforePrint += RichtextVertragsbestimmungenOnBeforePrint;

            subPrePosition.Controls.AddRange(new XRControl[] { label, rtLbBestimmungen });
        }

        private void SubPrePositionOnBeforePrint(object? sender, CancelEventArgs e)
        {
            // Id is used as an index into PositionsPrint; it must hold a value whenever this band
            // prints.
            _currentPos = _data.PositionsPrint[(int)Id!.Value];
            // Only the first Lg position after an Og prints the terms. Og, Lg A (prints, flag
            // set), Lg B (cancelled), Og (cancelled, flag cleared), Lg C (prints). Positions of
            // any other type are cancelled without touching the flag.
            if (_currentPos.Typ != PosTyp.Lg || _ignoreNextVorbestimmungen)
            {
                if (_currentPos.Typ == PosTyp.Og)
                {
                    _ignoreNextVorbestimmungen = false;
                }

                e.Cancel = true;
                return;
            }

            _ignoreNextVorbestimmungen = true;
        }

        private void RichtextVertragsbestimmungenOnBeforePrint(object? sender, CancelEventArgs e)
        {
            // _currentPos was set by SubPrePositionOnBeforePrint for this position.
            var lbNr = _currentPos.LbNumber;
            // The full terms print at most once per LB number in a report. The band is cancelled
            // if the number is empty, if no terms are stored for it, or if they were already
            // printed.
            if (string.IsNullOrEmpty(lbNr) || !_data.LeistungsbuchVorbestimmungen.TryGetValue(lbNr, out var rtf) ||
                _alreadyPrintedLbBestimmungen.ContainsKey(lbNr))
            {
                e.Cancel = true;
                return;
            }

            ((XRRichText)sender!).Rtf = rtf;
            // Builds the section text that later references point to: "A - B" from HgWithText "A"
            // and OgWithText "B", or just "B" when HgWithText is empty.
            var hgWithTextOgWithText = _currentPos.HgWithText;
            if (!string.IsNullOrEmpty(hgWithTextOgWithText))
            {
                hgWithTextOgWithText += " - ";
            }

            hgWithTextOgWithText += _currentPos.OgWithText;


            if (!_alreadyPrintedLbBestimmungen.ContainsKey(lbNr))
            {
                // Records where these terms first appeared. On a later position with the same LB
                // number, the rich text is cancelled and the label handler finds this entry and
                // prints a "see section" reference with this text.
                _alreadyPrintedLbBestimmungen.Add(lbNr, hgWithTextOgWithText);
            }
        }

        private void LabelVertragsbestimmungenOnBeforePrint(object? sender, CancelEventArgs e)
        {
            var lbNr = _currentPos.LbNumber;
            // Unlike the rich text, the label is not cancelled for already printed numbers. It
            // switches to the reference text instead.
            if (string.IsNullOrEmpty(lbNr) || !_data.LeistungsbuchVorbestimmungen.ContainsKey(lbNr))
            {
                e.Cancel = true;
                return;
            }

            var label = (XRLabel)sender!;

            // The resource string is formatted with the LB number and either the recorded section
            // text (reference form) or the position's LbBezeichnung (name form).
            label.Text = _alreadyPrintedLbBestimmungen.TryGetValue(lbNr, out var linkText1)
                ? string.Format(Resource.GetString("Staendige_Vertragsbestimmungen_LB_X_siehe_Abschnitt_Y",
                        PrintResourceLanguage.First), lbNr,
                    linkText1)
            : string.Format(Resource.GetString("Staendige_Vertragsbestimmungen_LB_X_Name",
                    PrintResourceLanguage.First), lbNr,
                _currentPos.LbBezeichnung);
        }

        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            // The text bands always come first, so quantity and price content follows the long
            // text and comments.
            var subBands = AddLangtextKommentar();

            // All quantity and price content sits under PrintMenge, so with PrintMenge off only
            // the text bands are returned.
            if (_layout.LayoutParamsPreisleiste == null || !_layout.PrintPreisleiste && !_layout.PrintMenge)
            {
                return subBands;
            }

            if (_layout.PrintMenge)
            {
                // The quantity calculation subreport is added only when the option is set and
                // calculation data exists at all. Each position is then checked separately in its
                // BeforePrint.
                if (_layout.PrintMengeMb && _data.Mengenberechnung != null)
                {
                    var sbMengenberechnung = InitTextSubBand();
                    var rptMb =
                        new ReportMengenberechnungSimple(_data.AvaRp, Resource, _layout.Mengenberechnung, Ae);

                    rptMb.InitializeReport();
                    var mbXrSubReport = InitSubReport(rptMb, sbMengenberechnung.Controls);
                    // Left-aligned and framed on all four sides with a border width of 1.
                    mbXrSubReport.Left = 0;
                    mbXrSubReport.BorderWidth = 1f;
                    mbXrSubReport.Borders = BorderSide.All;

                    mbXrSubReport.BeforePrint += (sender, e) =>
                    {
                        var xrsubreport = (XRSubreport)sender;
                        var posId = (int)Id!.Value;
                        // Positions without an entry in Mengenberechnung cancel the subreport, so
                        // no empty frame is printed. Otherwise the subreport receives that
                        // position's data before it prints.
                        if (!_data.Mengenberechnung.TryGetValue(posId, out var dataCollection))
                        {
                            e.Cancel = true;
                            return;
                        }

                        ((ReportMengenberechnungSimple)xrsubreport.ReportSource).SetData(dataCollection.Data);
                    };

                    subBands.Add(sbMengenberechnung);
                }

                // Any one of these three options selects the separate quantity/price strip.
                // Otherwise a compact quantity/unit subreport is placed inside the position line
                // itself.
                if (_layout.PrintPreisleiste || _layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen ||
                    _layout.PrintAkzMengen)
                {
                    subBands.Add(AddPreisleisteMenge());
                    // A spacer follows the strip only when a nonzero spacing is configured. Its
                    // handler drops it for positions without a unit.
                    if (_layout.LayoutParamsPreisleiste.SpacingAfterPreisleiste != 0)
                    {
                        var subBand = InitSpaceSubBand(_layout.LayoutParamsPreisleiste.SpacingAfterPreisleiste);
                        subBand.BeforePrint += SbSpaceAfterPreisleisteOnBeforePrint;

                        subBands.Add(subBand);
                    }
                }
                else
                {
                    // The subreport gets all MengeEinheit values as its data source and receives
                    // the current Id through the PosId parameter binding.
                    var mengeEinheit = new ReportMengeEinheit(_data.AvaRp, Resource, Ae, _layout.MengeEinheit)
                    {
                        DataSource = _data.MengeEinheit.Values.ToList()
                    };
                    mengeEinheit.InitializeReport([]);
                    var xrSubMengeEinheit = InitSubReport(mengeEinheit, sbPosLine.Controls);

                    xrSubMengeEinheit.ParameterBindings.Add(new ParameterBinding("PosId", Id));

                    // Right-aligned: its left edge is the workspace width minus the subreport's
                    // own width.
                    xrSubMengeEinheit.Left = _layout.WorkspaceWidth - _layout.MengeEinheit.WorkspaceWidth;

                    var xrLabel = GetStichwortLabelFromPosLineSubband(sbPosLine);
                    if (xrLabel != null)
                    {
                        // The Stichwort label is narrowed so it ends before the quantity/unit
                        // block. For example, LengthStichwort 120, subreport width 40 and spacing
                        // 5 give a width of 75.
                        xrLabel.Width = _layout.LengthStichwort - _layout.MengeEinheit.WorkspaceWidth -
                                        _layout.SpacingStichwortMenge;
                    }

                    if (_layout.PrintSecondLanguage)
                    {
                        // The second-language Stichwort label in the position line is narrowed the
                        // same way, if it exists.
                        var xrLabelScndLang = GetStichwortLabelFromPosLineSubband(sbPosLine, true);
                        if (xrLabelScndLang != null)
                        {
                            xrLabelScndLang.Width = _layout.LengthStichwort -
                                                    _layout.MengeEinheit.WorkspaceWidth - _layout.SpacingStichwortMenge;
                        }
                    }
                }
            }

            return subBands;
        }

        private SubBand AddPreisleisteMenge()
        {
            var subBandPl = InitTextSubBand();
            // The strip is kept together on one page only in the OnlyPreisleisten protected-break
            // mode.
            subBandPl.KeepTogether = _layout.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.OnlyPreisleisten;
            var rptMep = new ReportMengeEinheitPreis(_data, _layout, Resource, Ae);
            var xrSubMep = InitSubReport(rptMep, subBandPl.Controls);
            rptMep.InitializeReport();
            rptMep.Name = "srMengePreis";
            // The data source is not set here; it is assigned per position in
            // XrReportMengePreisOnBeforePrint.
            rptMep.BeforePrint += XrReportMengePreisOnBeforePrint;

            xrSubMep.ParameterBindings.Add(new ParameterBinding("PosId", Id));

            // Right-aligned: its left edge is WorkspaceWidth minus LengthMengePreis.
            xrSubMep.Left = _layout.WorkspaceWidth - _layout.LengthMengePreis;
            return subBandPl;
        }

        private void XrReportMengePreisOnBeforePrint(object? sender, CancelEventArgs cancelEventArgs)
        {
            if (sender is ReportMengeEinheitPreis reportMep)
            {
                // Unlike other handlers, which index PositionsPrint by Id, this one selects the
                // positions whose own Id equals the current Id.
                reportMep.DataSource = _data.PositionsPrint.Where(p => p.Id == (int)Id!.Value).ToList();
            }
        }

        protected List<SubBand> AddLangtextKommentar()
        {
            var listSubBands = new List<SubBand>();
            // With no long text, notes or gap texts, nothing is added, even if comments are
            // enabled.
            if (_layout.PrintModeLangtext == PrintContentLangtext.NoLangtext
                && !_layout.PrintNotiz && !_layout.PrintLueckentexte)
            {
                return listSubBands;
            }

            // Bands are added in this order: comment before, long text, comment after, note, then
            // the vertical second-language block.
            if (_layout.PrintKommentar)
            {
                var subbandKommentarPre = InitTextSubBand();
                var rtKommentarPre = InitRichTextBox("KommentarPre", RichTextMode.KommentarPre, _layout.FontInfoKommentar);
                subbandKommentarPre.Controls.Add(rtKommentarPre);

                if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
                {
                    var rtKommentarPreScdLng = InitRichTextBox("KommentarPreScdLang", RichTextMode.KommentarPreScdLng,
                        _layout.FontInfoKommentar);
                    // In horizontal second-language mode, the second column starts to the right of
                    // the first. For example, Left 0, LengthLangtext 400 and SpacingX 10 place it
                    // at 410.
                    rtKommentarPreScdLng.Left = rtKommentarPre.Left + _layout.LengthLangtext + _layout.SpacingX;
                    subbandKommentarPre.Controls.Add(rtKommentarPreScdLng);
                }

                listSubBands.Add(subbandKommentarPre);
            }

            // The long-text band is added for FullLangtext, OnlyZPos or gap texts; any other mode
            // adds no long-text band here.
            if (_layout.PrintModeLangtext == PrintContentLangtext.FullLangtext ||
                _layout.PrintModeLangtext == PrintContentLangtext.OnlyZPos ||
                _layout.PrintLueckentexte)
            {
                var subbandLangtext = InitTextSubBand();
                var rtLangtext = InitRichTextBox("Langtext", RichTextMode.Langtext, _layout.FontInfoLangtext);
                subbandLangtext.Controls.Add(rtLangtext);

                if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
                {
                    var rtLangtextScdLng = InitRichTextBox("LangtextScdLang", RichTextMode.LangtextScdLng,
                        _layout.FontInfoLangtext);
                    rtLangtextScdLng.Left = rtLangtext.Left + _layout.LengthLangtext + _layout.SpacingX;
                    subbandLangtext.Controls.Add(rtLangtextScdLng);
                }

                listSubBands.Add(subbandLangtext);
            }

            if (_layout.PrintKommentar)
            {
                var subBandPost = InitTextSubBand();
                var rtKommentarPost = InitRichTextBox("KommentarPost", RichTextMode.KommentarPost,
                    _layout.FontInfoKommentar);
                subBandPost.Controls.Add(rtKommentarPost);
                listSubBands.Add(subBandPost);

                if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
                {
                    var rtKommentarPostScTxt = InitRichTextBox("KommentarPostScdLang",
                        RichTextMode.KommentarPostScdLng, _layout.FontInfoKommentar);
                    rtKommentarPostScTxt.Left = rtKommentarPost.Left + _layout.LengthLangtext + _layout.SpacingX;
                    subBandPost.Controls.Add(rtKommentarPostScTxt);
                }
            }

            if (_layout.PrintNotiz)
            {
                var subBandNotiz = InitTextSubBand();
                var rtNotiz = InitRichTextBox("Notiz", RichTextMode.Notiz, _layout.FontInfoKommentar);

                subBandNotiz.Controls.Add(rtNotiz);
                listSubBands.Add(subBandNotiz);
            }

            // In vertical mode, the second language gets its own bands below the first-language
            // ones: Stichwort, comment before, long text and comment after. No note band is added
            // for it.
            if (_layout.PrintSecondLanguage && !_layout.PrintSecondLanguageHorizontal)
            {
                var sbandLblStichwindOrtscndlang = InitStichwortLabel("StichwortScdLang",
                    _layout.LengthFullPosNumber);

                var sbSwScondlng = InitTextSubBand();
                sbSwScondlng.Controls.Add(sbandLblStichwindOrtscndlang);
                listSubBands.Add(sbSwScondlng);
                // The Stichwort band is cancelled for positions whose second-language Stichwort is
                // empty.
                sbSwScondlng.BeforePrint += SbStichwortScndLangOnBeforePrint;

                if (_layout.PrintKommentar)
                {
                    var sbPreScndLang = InitTextSubBand();
                    var rtKommentarPreScdLng = InitRichTextBox("KommentarPreScdLang",
                        RichTextMode.KommentarPreScdLng, _layout.FontInfoKommentar);
                    sbPreScndLang.Controls.Add(rtKommentarPreScdLng);

                    listSubBands.Add(sbPreScndLang);
                }

                if (_layout.PrintModeLangtext == PrintContentLangtext.FullLangtext ||
                    _layout.PrintModeLangtext == PrintContentLangtext.OnlyZPos ||
                    _layout.PrintLueckentexte)
                {
                    var sbLangtextScndLang = InitTextSubBand();
                    var rtLangtextScdLng = InitRichTextBox("LangtextScdLang", RichTextMode.LangtextScdLng,
                        _layout.FontInfoLangtext);
                    sbLangtextScndLang.Controls.Add(rtLangtextScdLng);

                    listSubBands.Add(sbLangtextScndLang);
                }

                if (_layout.PrintKommentar)
                {
                    var sbPostScndLang = InitTextSubBand();
                    var rtKommentarPostScTxt = InitRichTextBox("KommentarPostScdLang",
                        RichTextMode.KommentarPostScdLng, _layout.FontInfoKommentar);
                    sbPostScndLang.Controls.Add(rtKommentarPostScTxt);

                    listSubBands.Add(sbPostScndLang);
                }
            }

            return listSubBands;
        }

        protected override List<SubBand> AddFooterContent(int level)
        {
            // A host band is returned even when there are no summaries; it then stays empty.
            var sbZusHost = InitTextSubBand();

            // Layout.PrintEndSumme wurde hier zunächst nicht verwendet, da es sonst  bei OG Vorlage bis zum OG Ende einsummiert wird, sollte aber STicHwort Zusammenstellung sein
            if (_data.Zusammenstellungen != null)
            {

                // The host band decides per group whether to print. Both the cancel path and
                // AfterPrint call SwitchToParentId.
                sbZusHost.BeforePrint += ZusHostBandOnBeforePrint;
                sbZusHost.AfterPrint += ZusHostBandOnAfterPrint;

                // First-currency summary; the optional second-currency summary goes into the same
                // host band and is moved below it at print time.
                InitZusammenstellungsSubreport(level, sbZusHost, false);
                if (_layout.PrintSecondCurrency && _layout.PrintSecondCurrencySum)
                {
                    InitZusammenstellungsSubreport(level, sbZusHost, true);
                }
            }

            return [sbZusHost];
        }

        protected override void AddContentToReportFooter(ReportFooterBand rfb)
        {
            // The end summary needs summary data, PrintEndSumme and at least one printed position.
            if (_data.Zusammenstellungen != null && _layout.PrintEndSumme && _data.PositionsPrint.Count > 0)
            {
                var sbZusHostEnd = InitTextSubBand();
                sbZusHostEnd.BeforePrint += ZusHostBandOnBeforePrint;
                sbZusHostEnd.AfterPrint += ZusHostBandOnAfterPrint;
                // Level 0 selects the end-summary variant in InitZusammenstellungsSubreport.
                InitZusammenstellungsSubreport(0, sbZusHostEnd, false);
                if (_layout.PrintSecondCurrency && _layout.PrintSecondCurrencySum)
                {
                    InitZusammenstellungsSubreport(0, sbZusHostEnd, true);
                }

                // Optionally starts the end summary on a new page.
                sbZusHostEnd.PageBreak = _layout.PageBreakEndZusammenstellung ? PageBreak.BeforeBand : PageBreak.None;
                rfb.SubBands.Add(sbZusHostEnd);
            }

            // Inline closing text requires that no page break was requested, that the file exists
            // and that the output type is one of the three listed Lv types. The page-break variant
            // is handled in GenerateReport.
            var printSchlusstext = _layout.PrintSchlusstext 
                                 && !_layout.PrintSchlusstextPageBreak 
                                 && File.Exists(_data.SchlusstextPath) 
                                 && _data.Ptt is PrintOutputType.LvAusschreibung or PrintOutputType.LvAngebot or PrintOutputType.LvAuftrag;
            
            if (printSchlusstext)
            {
                rfb.SubBands.Add(PrintSchlusstext(_data.SchlusstextPath, _layout.FontInfoLangtext));
            }
        }

        /// <summary>
        ///     Initialisiert den Bericht
        /// </summary>
        public override void GenerateReport()
        {
            // Bands are built and the document is created first; closing text on its own page, the
            // table of contents and inserted documents are handled only after that.
            InitializeReport([]);
            CreateDocument();
            if (_layout.PrintSchlusstext && _layout.PrintSchlusstextPageBreak)
            {
                AddSchlusstext(RichTextDocumentHandler.PrintOutputTypeToTarget(_data.Ptt));
            }

            ReportHelper.PrintTableOfContents(this, _data, _layout.PrintToc);
            ReportHelper.InsertDocuments(this, _layout.PrintDocuments, _layout.Documents!);
        }

        private void InitZusammenstellungsSubreport(int level, SubBand zusHostBand, bool secondCurrency)
        {
            ReportZusammenstellungBase rptZus;
            // Level 0 builds the end summary, which also receives the tax count; every other level
            // builds a group summary.
            if (level == 0)
            {
                rptZus = ReportHandler.CreateEndZusammenstellung(AvaRp, ((PositionReportDataLv)Data).Structure.MaxLevel, ((PositionReportDataLv)Data).Taxes.Count,
                    _layout.PrintPreisleistenArt == PreisleistenMode.Multipart, _layout.Zusammenstellung, Resource, Ae);
            }
            else
            {
                rptZus = ReportHandler.CreateGroupZusammenstellung(AvaRp, ((PositionReportDataLv)Data).Structure.MaxLevel,
                    _layout.PrintPreisleistenArt == PreisleistenMode.Multipart, _layout.Zusammenstellung, Resource, Ae);
            }

            rptZus.InitializeReport(level);
            var xrSubZusammenstellung = InitSubReport(rptZus, zusHostBand.Controls);
            // The subreport gets its data per print in Zusammenstellung_BeforePrint, keyed by Id
            // or by -1 for end summaries.
            xrSubZusammenstellung.BeforePrint += Zusammenstellung_BeforePrint;

            if (secondCurrency)
            {
                // This tag marks the second-currency subreport for Zusammenstellung_BeforePrint.
                xrSubZusammenstellung.Tag = "2ndCur";
            }
        }

        #endregion

        #region Eventhandler

        private void SbSpaceAfterPreisleisteOnBeforePrint(object? sender, CancelEventArgs e)
        {
            // Skips the spacer after the price strip for positions that have no unit.
            var hasMenge = _data.PositionsPrint[(int)Id!.Value].HasEinheit;
            if (!hasMenge)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hides the base class member of the same name. The band prints for Id -1 when -1 is a
        /// summary key, or when Id is a summary key and PrintSumLevel is set for that position's
        /// level. Any other case cancels the band and switches to the parent Id.
        /// </summary>
        new private void ZusHostBandOnBeforePrint(object? sender, CancelEventArgs e)
        {
            var levelsus = _data.Zusammenstellungen!;
            if ((int)Id!.Value == -1 && _data.Zusammenstellungen.Contains(-1))
            {
                return;
            }


            if (levelsus.Contains((int)Id.Value))
            {
                var pd = _data.PositionsPrint[(int)Id.Value];

                if (_data.Sp.PrintSumLevel[pd.Level])
                {
                    return;
                }
            }

            e.Cancel = true;
            SwitchToParentId();
        }

        private void ZusHostBandOnAfterPrint(object? sender, EventArgs eventArgs)
        {
            // After a printed summary the Id also moves to the parent, matching the cancel path in
            // ZusHostBandOnBeforePrint.
            SwitchToParentId();
        }

        // wird pro Subreport aufgerufen
        private void Zusammenstellung_BeforePrint(object? sender, CancelEventArgs e)
        {
            var xrSubreport = (XRSubreport)sender!;

            // End-summary subreports always read the entry under key -1; all others read the entry
            // for the current Id.
            bool isEnd =
                xrSubreport.ReportSource is ReportZusammenstellungSingleEnd
                    or ReportZusammenstellungMultiColEnd;

            var listZus = _data.Zusammenstellungen!;

            // Tag is null for first-currency subreports, so the string comparison is simply false
            // there.
            if ((string)xrSubreport.Tag! == "2ndCur")
            {
                // The second-currency summary is moved down by its own height, for example to Top
                // 60 for a height of 60, and reads from ZusammenstellungenCur2.
                xrSubreport.Top = xrSubreport.Height;
                listZus = _data.ZusammenstellungenCur2;
            }

            ((ReportZusammenstellungBase)xrSubreport.ReportSource).InitDataSource(listZus[isEnd ? -1 : (int)Id!.Value]);
        }

        private void SbStichwortScndLangOnBeforePrint(object? sender, CancelEventArgs e)
        {
            // Cancels the second-language Stichwort band when the position has no second-language
            // Stichwort.
            if (string.IsNullOrEmpty(_data.PositionsPrint[(int)Id!.Value].StichwortScdLang))
            {
                e.Cancel = true;
            }
        }

        private void SbMb_BeforePrint(object? sender, CancelEventArgs e)
        {
            // Cancels the band when no quantity calculation exists for the current Id.
            if ((!_data.Mengenberechnung.ContainsKey((int)Id!.Value)))
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Private

        private readonly LayoutParamsPositionLv _layout;
        private readonly PositionReportDataLv _data;
        /// <summary>
        /// Maps an LB number to the "Hg - Og" section text where its terms were first printed.
        /// </summary>
        private readonly SortedList<string, string> _alreadyPrintedLbBestimmungen;
        /// <summary>
        /// Set by SubPrePositionOnBeforePrint and read by the label and rich-text handlers of the
        /// same band.
        /// </summary>
        private PositionData? _currentPos;
        /// <summary>
        /// Set after an Lg position prints terms and cleared at the next Og, so only the first Lg
        /// of each group prints them.
        /// </summary>
        private bool _ignoreNextVorbestimmungen;

        #endregion
    }
}
