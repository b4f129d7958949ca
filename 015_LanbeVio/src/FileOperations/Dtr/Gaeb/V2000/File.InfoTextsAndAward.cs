/*
 * Describes, once for both reading and writing, how the GAEB information block, project
 * information, additional texts and award section map onto the file. Each handler gets its target
 * object from rw.Create, then passes rw.DoInhalt or rw.DoStruktur an ordered list of entries that
 * pair a key and a handler with a field bound through ObjectPointer.Ref.Of. Handlers nest:
 * doVergabe reaches doZusatzText, which reaches doText, doTextRTF and doExtDat. Where the two
 * directions differ, a method branches on rw.IsReader(). Free text passes through TextHelper or
 * TextHelperRTF, which convert between the stored TextContent lists and the file's text form.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics.Parser;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000;

public partial class File : IDisposable
{
    // ***********************************
    // Object
    // ***********************************

    /// <summary>
    ///  Reads a file according to <see cref="ReaderWriter"/>
    /// </summary>
    /// <param name="gaebinfo_"> Any GAEBInfo descendant </param>
    protected void doGAEBInfo(ObjectPointer.Ref<GAEBInfo> gaebinfo_)
    {
        // Every lambda below captures this instance, so it has to be obtained before DoInhalt
        // runs.
        GAEBInfo gaebinfo = rw.Create(gaebinfo_);

        rw.DoInhalt(
            ReaderWriter.Element(kVersion, doString5, ObjectPointer.Ref.Of(() => gaebinfo.version), true),

            // Versionsmonat and Versionsjahr are optional for 81 and 83
            //   and mandatory for all others, but both are always written
            ReaderWriter.Element(kVersMon, doVersMon, ObjectPointer.Ref.Of(() => gaebinfo.versdate), true),
            ReaderWriter.Element(kVersJahr, doVersJahr, ObjectPointer.Ref.Of(() => gaebinfo.versdate), true),
            ReaderWriter.Element(kDatum, doDatum, ObjectPointer.Ref.Of(() => gaebinfo.date), true),
            ReaderWriter.Element(kUhrzeit, doZeit, ObjectPointer.Ref.Of(() => gaebinfo.time)),
            ReaderWriter.Element(kProgSystem, doString60, ObjectPointer.Ref.Of(() => gaebinfo.progsystem)),
            ReaderWriter.Element(kProgName, doString60, ObjectPointer.Ref.Of(() => gaebinfo.progname)),
            ReaderWriter.Element(kZertifikat, doZertifikat, ObjectPointer.Ref.Of(() => gaebinfo.certific)),
            ReaderWriter.Element(kZeichensatz, doZeichensatz, ObjectPointer.Ref.Of(() => gaebinfo.charset), true)
        );
    }

    /// <summary>
    /// Handles the year half of the shared version date.
    /// </summary>
    protected void doVersJahr(ObjectPointer.Ref<YearMonth> dt)
    {
        // Both doVersMon and doVersJahr bind to the same gaebinfo.versdate, so this null check
        // lets whichever handler runs first create the YearMonth and the other reuse it.
        if (dt.Value == null)
        {
            rw.Create(dt); // Jahr wil always be defined, even if Mon is not
        }

        rw.JahrType(dt);
    }

    /// <summary>
    /// Handles the month half of the shared version date.
    /// </summary>
    protected void doVersMon(ObjectPointer.Ref<YearMonth> dt)
    {
        if (dt.Value == null)
        {
            rw.Create(dt); // Jahr wil always be defined, even if Mon is not
        }

        rw.MonatType(dt);
    }

    /// <summary>
    /// Certificate availability is a single flag that the file stores as the text "J".
    /// </summary>
    protected void doZertifikat(ObjectPointer.Ref<Certific?> avail_)
    {
        Certific? b = rw.CreateSimple(avail_);
        // Held in a local because StringType needs a bindable reference even when only writing a
        // constant.
        string savail = "J";

        if (rw.IsReader())
        {
            string s = null;

            // The lambda gives rw a handle to the local s so it can fill it with the text read.
            rw.StringType(ObjectPointer.Ref.Of(() => s));
            // Only an exact, case-sensitive "J" sets Available; any other text, including null,
            // leaves the value as CreateSimple left it.
            if (string.CompareOrdinal(s, "J") == 0)
            {
                avail_.Value = Certific.Available;
            }
        }
        else
        {
            // Any non-null Certific is written as "J"; null is reported through rw.Error and
            // nothing is written.
            if (b != null)
            {
                rw.StringType(ObjectPointer.Ref.Of(() => savail));
            }
            else
            {
                rw.Error(ErrorType.Error, "Wert null nicht erlaubt!");
            }
        }
    }

    protected void doZeichensatz(ObjectPointer.Ref<Charset?> cs)
    {
        rw.CreateSimple(cs);

        // For example, the key kOEM read from the file becomes Charset.OEM.
        rw.Enum(cs,
            ReaderWriter.EnumOption(kANSI, Charset.ANSI),
            ReaderWriter.EnumOption(kOEM, Charset.OEM),
            ReaderWriter.EnumOption(kUNICODE, Charset.UNICODE));

        // cs.Value.Value is read without a null check, so it depends on rw.Enum having set the
        // charset.
        rw.TestEncoding(cs.Value.Value);
    }

    protected void doPrjInfo(ObjectPointer.Ref<PrjInfo> prjinfo_)
    {
        PrjInfo prjinfo = rw.Create(prjinfo_);

        // The currency code and its label are grouped under one ReaderWriter.Bedingt entry instead
        // of being listed as separate elements.
        rw.DoInhalt(
            ReaderWriter.Element(kName, doString8, ObjectPointer.Ref.Of(() => prjinfo.nameprj), true),
            ReaderWriter.Element("Bez", doString60, ObjectPointer.Ref.Of(() => prjinfo.lblprj)),
            ReaderWriter.Element(kBeschreib, doText, ObjectPointer.Ref.Of(() => prjinfo.descrip)),
            ReaderWriter.Bedingt(
                ReaderWriter.Element(kWae, doString4, ObjectPointer.Ref.Of(() => prjinfo.cur)),
                ReaderWriter.Element(kWaeBez, doString50, ObjectPointer.Ref.Of(() => prjinfo.curlbl))
            ),
            ReaderWriter.ElementListe(kKommunikation, doKommunikation, ObjectPointer.Ref.Of(() => prjinfo.listKomm)),
            ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => prjinfo.listAddtext))
        );
    }

    protected void doZusatzText(ObjectPointer.Ref<AddText> a_)
    {
        AddText a = rw.Create(a_);

        // Choice offers plain outline text and RTF detail text as alternatives.
        rw.DoInhalt(
            ReaderWriter.Choice(true,
                ReaderWriter.Element(kText, doText, ObjectPointer.Ref.Of(() => a.outline), true),
                ReaderWriter.Element(kTextRTF, doTextRTF, ObjectPointer.Ref.Of(() => a.detail), true)
            ),
            ReaderWriter.ElementListe(kExtDat, doExtDat, ObjectPointer.Ref.Of(() => a.listExtdat))
        );
    }

    protected void doKommunikation(ObjectPointer.Ref<Kommunikation> komm_)
    {
        Kommunikation komm = rw.Create(komm_);

        // Structure fields have no keys, so their order here, frage then antwort, fixes how they
        // are laid out.
        rw.DoStruktur(
            ReaderWriter.StrukturFeld(doString80, ObjectPointer.Ref.Of(() => komm.frage), true),
            ReaderWriter.StrukturFeld(doString80, ObjectPointer.Ref.Of(() => komm.antwort)));
    }

    protected void doExtDat(ObjectPointer.Ref<ExtDat> e_)
    {
        ExtDat e = rw.Create(e_);

        rw.DoStruktur(
            ReaderWriter.StrukturFeld(doString256, ObjectPointer.Ref.Of(() => e.extdatname), true),
            ReaderWriter.StrukturFeld(doText, ObjectPointer.Ref.Of(() => e.extdatbeschr)));
    }

    /// <summary>
    /// The ref parameter lets the reader replace the caller's content list outright, so callers
    /// pass the owning field, not a copy.
    /// </summary>
    private void TextHelper(ref List<TextContent> content)
    {
        if (rw.IsReader())
        {
            string text = null;
            rw.TextType(ObjectPointer.Ref.Of(() => text));

            // The raw text read above becomes the new content list, replacing whatever the field
            // held.
            content = TextConverterImport.StringToTextContent(ref text);
        }
        else
        {
            var text = TextConverterExport.TextContentToString(content);
            // When the conversion returns null, no text is written at all.
            if (text != null)
            {
                rw.TextType(ObjectPointer.Ref.Of(() => text));
            }
        }
    }

    private void TextHelperRTF(ref List<TextContent> content)
    {
        if (rw.IsReader())
        {
            string text = null;
            rw.TextType(ObjectPointer.Ref.Of(() => text));

            // Fallback chain: text that does not look like RTF, or RTF that fails to convert, is
            // imported as plain text, and that overwrites whatever the failed RTF attempt put in
            // content.
            if (!TextConverterImport.IsRtfText(ref text) ||
                !TextConverterImport.RtfToTextContent(ref text, out content, RefItem, rw.ErrorHandler))
            {
                content = TextConverterImport.StringToTextContent(ref text);
            }
        }
        else
        {
            // RefItem and the error handler go to the RTF exporter, so conversion problems are
            // reported through rw.
            var text = TextConverterExport.TextContentToRtf(content, RefItem, rw.ErrorHandler);
            if (text != null)
            {
                rw.TextType(ObjectPointer.Ref.Of(() => text));
            }
        }
    }

    /// <summary>
    /// FText and MLText use the plain-text path; doTextRTF and both doLVText overloads use the RTF
    /// path.
    /// </summary>
    protected void doText(ObjectPointer.Ref<FText> text_)
    {
        FText text = rw.Create(text_);

        TextHelper(ref text.content);
    }

    protected void doText(ObjectPointer.Ref<MLText> text_)
    {
        MLText text = rw.Create(text_);

        TextHelper(ref text.content);
    }

    protected void doTextRTF(ObjectPointer.Ref<FText> text_)
    {
        FText text = rw.Create(text_);

        TextHelperRTF(ref text.content);
    }

    protected void doLVText(ObjectPointer.Ref<BoQText> text_)
    {
        BoQText text = rw.Create(text_);

        TextHelperRTF(ref text.content);
    }

    protected void doLVText(ObjectPointer.Ref<OutlTxt> text_)
    {
        OutlTxt text = rw.Create(text_);

        TextHelperRTF(ref text.content);
    }

    // ***********************************
    // Award
    // ***********************************

    protected void doVergabe(ObjectPointer.Ref<Award> award_)
    {
        Award award = rw.Create(award_);
        // Used as a cursor: the cnstsite and notifsite lambdas capture the variable, not its
        // value, so when BedingtListe assigns site for each entry of award.listSite, those
        // elements are redirected to that entry.
        Site site = null;

        rw.DoInhalt(
            ReaderWriter.Element(kDP, doDP, ObjectPointer.Ref.Of(() => award.dp), true),
            ReaderWriter.Objekt(kVergabeInfo, doVergabeInfo, ObjectPointer.Ref.Of(() => award.awardinfo)),
            ReaderWriter.Objekt(kAG, doAG, ObjectPointer.Ref.Of(() => award.own)),
            ReaderWriter.ObjektListe(kBedarfstraeger, doBedarfstraeger, ObjectPointer.Ref.Of(() => award.listRequester)),
            ReaderWriter.Objekt(kAN, doAN, ObjectPointer.Ref.Of(() => award.ctr)),
            ReaderWriter.BedingtListe(false, ObjectPointer.Ref.Of(() => award.listSite), ObjectPointer.Ref.Of(() => site),
                ReaderWriter.Objekt(kAusfOrt, doAusfOrt, ObjectPointer.Ref.Of(() => site.cnstsite), true),
                ReaderWriter.Objekt(kBenachOrt, doBenachOrt, ObjectPointer.Ref.Of(() => site.notifsite))
            ),
            ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => award.listAddtext)),
            ReaderWriter.Objekt(kLV, doLV, ObjectPointer.Ref.Of(() => award.boq)),
            ReaderWriter.Objekt(kLohnAend, doLohnAend, ObjectPointer.Ref.Of(() => award.wgchange))
        );
    }

    /// <summary>
    /// Maps the two-digit code in the file to a DP value, for example "83" to DP.D83 and back; only
    /// codes 80 through 86 are listed.
    /// </summary>
    protected void doDP(ObjectPointer.Ref<DP> dp) => rw.Enum(dp,
        ReaderWriter.EnumOption("80", DP.D80),
        ReaderWriter.EnumOption("81", DP.D81),
        ReaderWriter.EnumOption("82", DP.D82),
        ReaderWriter.EnumOption("83", DP.D83),
        ReaderWriter.EnumOption("84", DP.D84),
        ReaderWriter.EnumOption("85", DP.D85),
        ReaderWriter.EnumOption("86", DP.D86));
}
