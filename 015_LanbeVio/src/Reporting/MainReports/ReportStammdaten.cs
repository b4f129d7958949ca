/*
 * Prints a catalogue of positions per Leistungsbuch, each position line showing its unit at the
 * right edge and followed by text sub-bands for comments, long text, notes and optionally a second
 * language. When enabled, a header before each position prints the Leistungsbuch's standing
 * contract provisions. The header band's BeforePrint stores the current position in _currentPos,
 * and the heading label and rich text handlers read that field to decide whether to print.
 * GenerateReport runs the whole build, adds a table of contents unless an overview is requested,
 * and finalises.
 */
using System.ComponentModel;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

public class ReportStammdaten : ReportPositionsBase
{
    private readonly LayoutParamsPositionStammdaten _layout;
    private readonly PositionReportDataPosStammdaten _data;
    /// <summary>
    /// Set per position by SubPrePositionOnBeforePrint; the provision label and rich text read it
    /// while their band prints.
    /// </summary>
    private PositionData? _currentPos;

    public ReportStammdaten(PositionReportDataPosStammdaten posData) : base(posData)
    {
        _data = posData;
        _layout = (LayoutParamsPositionStammdaten)Layout;
        var posData1 = posData.PositionsPrint.FirstOrDefault();
        // With no positions the report keeps whatever Name the base gave it.
        if (posData1 != null)
        {
            // Name is built from the first position only, e.g. heading text, then "12:
            // Erdarbeiten" for LbNumber 12.
            Name = $"{posData.Resource.GetString("Heading_Leistungsbuch", PrintResourceLanguage.First)} {posData1.LbNumber}: {posData1.LbBezeichnung}";
        }
    }

    public override ReportSingle Generate() {
        // Returns a new report over the same data, so a fresh copy can be built without reusing
        // this instance's bands.
        return new ReportStammdaten(_data);
    }

    protected override void InitPositionHeader(SubBand subPrePosition)
    {
        // When provisions are off, the pre-position band gets no controls and no handler, so
        // _currentPos is never set.
        if (!_layout.PrintLbVertragsbestimmungen) return;

        subPrePosition.BeforePrint += SubPrePositionOnBeforePrint;

        var labelTitle = InitStaticLabel("", new Size(Layout.WorkspaceWidth - Layout.IndentLeft - Layout.IndentRight, _layout.HeightStichwortLine),
            _layout.FontInfoStichwort, TextAlignment.MiddleLeft);
        labelTitle.Location = new Point(Layout.IndentLeft, 0);
        labelTitle.TextAlignment = TextAlignment.MiddleLeft;
        labelTitle.BeforePrint += LabelVertragsbestimmungenOnBeforePrint;

        var richtextContent = InitRichTextBox("", RichTextMode.LbBestimmungen, _layout.FontInfoLangtext);
        // The provision text starts one standard line plus one spacing below the heading label.
        richtextContent.Location = new Point(Layout.IndentLeft, Layout.HeightStandardLine + Layout.SpacingY);
        richtextContent.Size = new Size(_layout.LengthLangtext, Layout.HeightStandardLine);
        richtextContent.BeforePrint += RichtextVertragsbestimmungenOnBeforePrint;

        subPrePosition.Controls.AddRange(labelTitle, richtextContent);
    }

    /// <summary>
    /// Cancels printing when the position has no Leistungsbuch number or no provision text is
    /// stored for it; otherwise puts the stored RTF into the control.
    /// </summary>
    private void RichtextVertragsbestimmungenOnBeforePrint(object sender, CancelEventArgs e)
    {
        var lbNumber = _currentPos.LbNumber;
        if (string.IsNullOrEmpty(lbNumber) || !_data.LeistungsbuchVorbestimmungen.TryGetValue(lbNumber, out var lbBestimmungText)) 
        {
            e.Cancel = true;
            return;
        }

        ((XRRichText)sender).Rtf = lbBestimmungText;
    }
    
    /// <summary>
    /// Uses the same checks as the rich text handler, so the heading and the text are either both
    /// printed or both hidden for a position.
    /// </summary>
    private void LabelVertragsbestimmungenOnBeforePrint(object sender, CancelEventArgs e)
    {
        var lbNumber = _currentPos.LbNumber;
        if (string.IsNullOrEmpty(lbNumber) || !_data.LeistungsbuchVorbestimmungen.ContainsKey(lbNumber)) 
        {
            e.Cancel = true;
            return;
        }

        ((XRLabel)sender).Text = string.Format(Resource.GetString("Staendige_Vertragsbestimmungen_LB_X_Name", PrintResourceLanguage.First), lbNumber, _currentPos.LbBezeichnung);
    }

    protected override List<SubBand>? AddDetailContent(SubBand sbPosLine)
    {
        var mengeEinheitLabel = InitDynamicLabel("Einheit", new Size(_layout.MengeEinheit.LengthEinheit, _layout.HeightPosLine),
            _layout.FontInfoMengeEinheit, TextAlignment.MiddleRight);
        // Right-aligns the unit column, leaving SpacingX between it and the workspace edge.
        mengeEinheitLabel.Location = new Point(_layout.WorkspaceWidth - _layout.MengeEinheit.LengthEinheit - _layout.SpacingX);
        sbPosLine.Controls.Add(mengeEinheitLabel);
        
        var stichwortLabel = GetStichwortLabelFromPosLineSubband(sbPosLine);
        // Narrows the keyword so it stops before the unit column; e.g. LengthStichwort 1000,
        // LengthEinheit 150 and spacing 20 give 830.
        if (stichwortLabel != null) stichwortLabel.Width = _layout.LengthStichwort - _layout.MengeEinheit.LengthEinheit - _layout.SpacingStichwortMenge;
                    
        // LANGTEXT / KOMMENTAR (how to print, in normal mode or horizontally as table)
        return AddLangtextKommentar();
    }

    /// <summary>
    /// Builds the text sub-bands below a position line in print order: comment before, long text,
    /// comment after, note, then the vertical second-language block. In horizontal second-language
    /// mode each second-language text sits beside its first-language text, offset by LengthLangtext
    /// plus SpacingX.
    /// </summary>
    protected List<SubBand> AddLangtextKommentar()
    {
        var subBands = new List<SubBand>();
        // This early return also drops comments, notes and the second-language block, not only the
        // long text.
        if (_layout.PrintModeLangtext == PrintContentLangtext.NoLangtext) return subBands;

        if (_layout.PrintKommentar)
        {
            var sbKommentarPre = AvaReport.InitTextSubBand();

            var kommentarPre = InitRichTextBox("KommentarPre", RichTextMode.KommentarPre, _layout.FontInfoKommentar);
            sbKommentarPre.Controls.Add(kommentarPre);

            if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
            {
                var kommentarPreScdLang = InitRichTextBox("KommentarPreScdLang", RichTextMode.KommentarPreScdLng, _layout.FontInfoKommentar);
                kommentarPreScdLang.Left = kommentarPre.Left + _layout.LengthLangtext + _layout.SpacingX;
                sbKommentarPre.Controls.Add(kommentarPreScdLang);
            }

            subBands.Add(sbKommentarPre);
        }

        //LANGTEXT
        if (_layout.PrintModeLangtext == PrintContentLangtext.FullLangtext ||
            _layout.PrintModeLangtext == PrintContentLangtext.OnlyZPos)
        {
            var sbLangtext = AvaReport.InitTextSubBand();

            var langtext = InitRichTextBox("Langtext", RichTextMode.Langtext, _layout.FontInfoLangtext);
            sbLangtext.Controls.Add(langtext);

            if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
            {
                var langtextScdLang = InitRichTextBox("LangtextScdLang", RichTextMode.LangtextScdLng, _layout.FontInfoLangtext);
                langtextScdLang.Left = langtext.Left + _layout.LengthLangtext + _layout.SpacingX;
                sbLangtext.Controls.Add(langtextScdLang);
            }

            subBands.Add(sbLangtext);
        }

        //KOMMENTAR
        if (_layout.PrintKommentar)
        {
            var sbKommentarPost = AvaReport.InitTextSubBand();

            var kommentarPost = InitRichTextBox("KommentarPost", RichTextMode.KommentarPost, _layout.FontInfoKommentar);
            sbKommentarPost.Controls.Add(kommentarPost);
            subBands.Add(sbKommentarPost);

            if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
            {
                var kommentarPostScdLang = InitRichTextBox("KommentarPostScdLang", RichTextMode.KommentarPostScdLng, _layout.FontInfoKommentar);
                kommentarPostScdLang.Left = kommentarPost.Left + _layout.LengthLangtext + _layout.SpacingX;
                sbKommentarPost.Controls.Add(kommentarPostScdLang);
            }
        }

        //NOTIZ
        if (_layout.PrintNotiz)
        {
            // Notes use the comment font and have no second-language counterpart in either layout.
            var sbNotiz = AvaReport.InitTextSubBand();

            var notiz = InitRichTextBox("Notiz", RichTextMode.Notiz, _layout.FontInfoKommentar);
            sbNotiz.Controls.Add(notiz);
            subBands.Add(sbNotiz);
        }

        //Seite 2 Sprachversion
        //Zeilenweise anordnen (also nicht als Tabelle und 2.Sprache in einem Kommentar-SubBand)
        if (_layout.PrintSecondLanguage && !_layout.PrintSecondLanguageHorizontal)
        {
            var stichwortScdLang = InitStichwortLabel("StichwortScdLang", _layout.LengthFullPosNumber);
            var sbStichwortScdLang = AvaReport.InitTextSubBand();
            sbStichwortScdLang.Controls.Add(stichwortScdLang);
            subBands.Add(sbStichwortScdLang);
            // Hides the second-language keyword band for positions whose second-language keyword
            // is empty.
            sbStichwortScdLang.BeforePrint += SbStichwortScndLangOnBeforePrint;

            if (_layout.PrintKommentar)
            {
                var sbKommentarPreScdLang = AvaReport.InitTextSubBand();
                var kommPreScdLang = InitRichTextBox("KommentarPreScdLang", RichTextMode.KommentarPreScdLng, _layout.FontInfoKommentar);
                sbKommentarPreScdLang.Controls.Add(kommPreScdLang);
                subBands.Add(sbKommentarPreScdLang);
            }

            if (_layout.PrintModeLangtext == PrintContentLangtext.FullLangtext ||
                _layout.PrintModeLangtext == PrintContentLangtext.OnlyZPos ||
                _layout.PrintLueckentexte)
            {
                var sbLangtextScdLang = AvaReport.InitTextSubBand();
                var langtextScdLang = InitRichTextBox("LangtextScdLang", RichTextMode.LangtextScdLng, _layout.FontInfoLangtext);
                sbLangtextScdLang.Controls.Add(langtextScdLang);
                subBands.Add(sbLangtextScdLang);
            }

            if (_layout.PrintKommentar)
            {
                var sbKommentarPostScdLang = AvaReport.InitTextSubBand();
                var kommPostScdLang = InitRichTextBox("KommentarPostScdLang", RichTextMode.KommentarPostScdLng, _layout.FontInfoKommentar);
                sbKommentarPostScdLang.Controls.Add(kommPostScdLang);
                subBands.Add(sbKommentarPostScdLang);
            }
        }

        return subBands;
    }
    #region GENERATION

    public override void GenerateReport()
    {
        InitializeReport();
        CreateDocument();
        // The table of contents is added after CreateDocument and only when no overview is
        // printed; PrintToc is passed on to the helper.
        if (!_layout.PrintOverview)
        {
            ReportHelper.PrintTableOfContents(this, _data, _layout.PrintToc);
        }
        FinalizeReport();
    }

    private void SbStichwortScndLangOnBeforePrint(object sender, CancelEventArgs e)
    {
        var stichwortliste = (PositionReportData)Data;

        // Id is taken as the index of the current position in PositionsPrint.
        if (string.IsNullOrEmpty(stichwortliste.PositionsPrint[(int)Id!.Value].StichwortScdLang))
        {
            e.Cancel = true;
        }
    }

    private void SubPrePositionOnBeforePrint(object? sender, CancelEventArgs e)
    {
        // Must run before the band's provision controls print, as their handlers read _currentPos.
        _currentPos = _data.PositionsPrint[(int)Id!.Value];
    }
    #endregion
}
