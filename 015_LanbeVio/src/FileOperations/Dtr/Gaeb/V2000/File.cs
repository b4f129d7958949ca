/*
 * Reads and writes GAEB data through one shared ReaderWriter, using the same set of do-methods in
 * both directions; rw.IsReader() tells them which way they are running. Each method first has rw
 * create or prepare its target, then passes the target to a type handler on rw or handles the
 * value itself. Targets are ObjectPointer.Ref wrappers built from lambdas over fields or locals,
 * so one method can fill a value when reading and take it when writing. doFile and doGAEB start
 * the element tree by handing rw keyed entries named by the string constants below, and the basic
 * methods handle the leaf values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using LanbeVio.Logics.Parser;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000;

public partial class File : IDisposable
{
    /// <summary>
    /// Holds all read/write state; every do-method goes through this instance, so reading or
    /// writing depends only on the ReaderWriter passed in.
    /// </summary>
    private readonly ReaderWriter rw;

    /// <summary>
    /// Only stores the ReaderWriter; no reading or writing starts here.
    /// </summary>
    public File(ReaderWriter rwIn) => rw = rwIn;

    public void Dispose()
    {
        Dispose(true);
        // The finalizer is skipped because disposal has already run through Dispose(true).
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Does nothing here; a derived class can override it to release its own resources when
    /// disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }

    #region Basisdatentypen

    /// <summary>
    /// Composite values such as dates, times, references and the GAEB root go through rw.Create;
    /// scalar values go through rw.CreateSimple.
    /// </summary>
    public void doDatum(ObjectPointer.Ref<Def.Date> dt)
    {
        rw.Create(dt);
        rw.DateType(dt);
    }

    public void doZeit(ObjectPointer.Ref<Def.Time> dt)
    {
        rw.Create(dt);
        rw.TimeType(dt);
    }

    /// <summary>
    /// Passes maxlen straight to rw.StringType; the fixed-length helpers below only supply a
    /// constant, for example doString40 passes 40.
    /// </summary>
    public void doString(ObjectPointer.Ref<string> s, int maxlen)
    {
        rw.CreateSimple(s);
        rw.StringType(s, maxlen);
    }

    public void doString3(ObjectPointer.Ref<string> s) => doString(s, 3);

    public void doString4(ObjectPointer.Ref<string> s) => doString(s, 4);

    public void doString5(ObjectPointer.Ref<string> s) => doString(s, 5);

    public void doString8(ObjectPointer.Ref<string> s) => doString(s, 8);

    public void doString10(ObjectPointer.Ref<string> s) => doString(s, 10);

    public void doString12(ObjectPointer.Ref<string> s) => doString(s, 12);

    public void doString15(ObjectPointer.Ref<string> s) => doString(s, 15);

    public void doString20(ObjectPointer.Ref<string> s) => doString(s, 20);

    public void doString30(ObjectPointer.Ref<string> s) => doString(s, 30);

    public void doString40(ObjectPointer.Ref<string> s) => doString(s, 40);

    public void doString50(ObjectPointer.Ref<string> s) => doString(s, 50);

    public void doString60(ObjectPointer.Ref<string> s) => doString(s, 60);

    public void doString80(ObjectPointer.Ref<string> s) => doString(s, 80);

    public void doString100(ObjectPointer.Ref<string> s) => doString(s, 100);

    public void doString120(ObjectPointer.Ref<string> s) => doString(s, 120);

    public void doString256(ObjectPointer.Ref<string> s) => doString(s, 256);

    /// <summary>
    /// The integer handlers use nullable types, so an absent value can be kept as null; the
    /// positive and non-negative variants use uint?.
    /// </summary>
    protected void doInteger(ObjectPointer.Ref<int?> i)
    {
        rw.CreateSimple(i);
        rw.IntegerType(i);
    }

    protected void doPositiveInteger(ObjectPointer.Ref<uint?> i)
    {
        rw.CreateSimple(i);
        rw.PositiveIntegerType(i);
    }

    public void doNonNegativeInteger(ObjectPointer.Ref<uint?> i)
    {
        rw.CreateSimple(i);
        rw.NonNegativeIntegerType(i);
    }

    /// <summary>
    /// This overload passes 0 for both digit counts to rw.DecimalType; the overload below passes
    /// the caller's counts.
    /// </summary>
    protected void doDecimal(ObjectPointer.Ref<decimal?> d)
    {
        rw.CreateSimple(d);
        rw.DecimalType(d, 0, 0);
    }

    protected void doDecimal(ObjectPointer.Ref<decimal?> d, int stellen, int nachkomma)
    {
        rw.CreateSimple(d);
        rw.DecimalType(d, stellen, nachkomma);
    }

    /// <summary>
    /// Each helper fixes both counts, for example doDecimal_14_2 passes stellen 14 and nachkomma 2.
    /// </summary>
    protected void doDecimal_5_2(ObjectPointer.Ref<decimal?> d) => doDecimal(d, 5, 2);

    protected void doDecimal_6_4(ObjectPointer.Ref<decimal?> d) => doDecimal(d, 6, 4);

    protected void doDecimal_12_3(ObjectPointer.Ref<decimal?> d) => doDecimal(d, 12, 3);

    protected void doDecimal_14_2(ObjectPointer.Ref<decimal?> d) => doDecimal(d, 14, 2);

    protected void doDecimal_14_3(ObjectPointer.Ref<decimal?> d) => doDecimal(d, 14, 3);

    /// <summary>
    /// Handles a flag whose only written form is the single letter "J".
    /// </summary>
    protected void doJA(ObjectPointer.Ref<Def.Yes?> b)
    {
        rw.CreateSimple(b);
        // The letter sits in a local so it can be wrapped in a Ref and written through doString
        // with length 1.
        string yes = "J";
        if (rw.IsReader()) {
            string s = default;
            // Reads into the local s rather than into b, because b holds a Def.Yes? and not a
            // string.
            doString(ObjectPointer.Ref.Of(() => s), 1);
            // string.Compare returns a non-zero result for anything other than exactly "J",
            // including a null s, so each of these cases is reported.
            if (string.Compare(s, yes) != 0) {
                rw.Error(ErrorType.Error, "{0} unerwartet!", s);
            }

            // When reading, b is set to Yes even after the error above has been reported.
            b.Value = Def.Yes.Yes;
            return;
        }
        // When writing, "J" is written only if b has a value; a null value is reported as an
        // error.
        if (b.Value.HasValue) {
            doString(ObjectPointer.Ref.Of(() => yes), 1);
        }
        else {
            rw.Error(ErrorType.Error, "Wert null nicht erlaubt!");
        }
    }

    /// <summary>
    /// Works like doJA but with a bool?: reading any value sets true, and writing emits "J" only
    /// for true.
    /// </summary>
    protected void doJANEIN([NotNull] ObjectPointer.Ref<bool?> b)
    {
        rw.CreateSimple(b);
        string yes = "J";
        if (rw.IsReader()) {
            string s = default;
            
            doString(ObjectPointer.Ref.Of(() => s), 1);
            if (string.Compare(s, yes) != 0) {
                rw.Error(ErrorType.Error, "{0} unerwartet!", s);
            }

            b.Value = true;
            return;
        }
        // When writing, both false and null produce no output and no error.
        if (b.Value.HasValue) {
            if (b.Value.Value) {
                doString(ObjectPointer.Ref.Of(() => yes), 1);
            }
        }
    }

    /// <summary>
    /// Handles an OZ string. When reading, it changes a value with a separator into padded form and
    /// checks it with ozhelper.SplitOZ, reporting an error on any failure.
    /// </summary>
    protected void doOZ(ObjectPointer.Ref<string> oz)
    {
        bool wrong = false;
        rw.CreateSimple(oz);
        // Passes 0 as the length to doString, unlike the single-letter flags, which pass 1.
        doString(oz, 0);
        // The checks run only when reading and a value arrived; when writing, the string passes
        // through doString unchanged.
        if (rw.IsReader() && oz.Value != null) {
            string sIn = oz.Value;
            // '*' is looked for first; ';' is used as the separator only when no '*' occurs.
            int dummyPos = sIn.IndexOf('*');
            if (dummyPos < 0) {
                dummyPos = sIn.IndexOf(';');
            }

            if (dummyPos >= 0) {
                // A separator at the first or last position gives an empty left or right part
                // instead of calling Substring out of range.
                string left = dummyPos > 0 ? sIn.Substring(0, dummyPos) : "";
                string right = dummyPos < sIn.Length - 1 ? sIn.Substring(dummyPos + 1) : "";
                // A second separator in the right part, or a left part longer than
                // ozhelper.lngBisPos, rejects the value without padding it.
                if (right.IndexOf('*') >= 0 || right.IndexOf(';') >= 0 || left.Length > ozhelper.lngBisPos) {
                    wrong = true;
                }
                else {
                    // Pads the left part to lngBisPos and appends the rest; with lngBisPos 4,
                    // "01*0010" becomes "01  0010". ozhelper must already be assigned when
                    // reading, or lngBisPos cannot be read.
                    oz.Value = left.PadRight(ozhelper.lngBisPos) + right;
                }
            }

            if (!wrong) {
                try {
                    // Only the exception from this call is used; a Def.GaebException marks the
                    // value wrong, and other exception types are not caught here.
                    ozhelper.SplitOZ(oz.Value);
                }
                catch (Def.GaebException) {
                    wrong = true;
                }
            }

            if (wrong) {
                // The message shows the string as read, not the padded form.
                rw.Error(ErrorType.Error, "Ungültige OZ {0}!", sIn);
            }
        }
    }

    /// <summary>
    /// The reference is created first so that ri.Value exists before its idref field is wrapped and
    /// passed on.
    /// </summary>
    protected void doBezugOZ(ObjectPointer.Ref<Def.RefItem> ri)
    {
        rw.Create(ri);
        // idref goes through the OZ checks, so a reading error is reported for an item reference
        // with an unusable OZ.
        doOZ(ObjectPointer.Ref.Of(() => ri.Value.idref));
    }

    protected void doBezugOZ(ObjectPointer.Ref<RefBoQCtgy> ri)
    {
        rw.Create(ri);
        doOZ(ObjectPointer.Ref.Of(() => ri.Value.idref));
    }

    protected void doBezugOZ(ObjectPointer.Ref<RefBoQ> ri)
    {
        // Unlike the other reference overloads, a RefBoQ idref is a one-character string and does
        // not get the OZ checks.
        rw.Create(ri);
        doString(ObjectPointer.Ref.Of(() => ri.Value.idref), 1);
    }

    protected void doBezugOZ(ObjectPointer.Ref<RefLotGrp> ri)
    {
        rw.Create(ri);
        doOZ(ObjectPointer.Ref.Of(() => ri.Value.idref));
    }

    protected void doBezugAusf(ObjectPointer.Ref<Def.RefItem> ri)
    {
        rw.Create(ri);
        // The execution reference takes its idref as a plain string with length 0, with no OZ
        // checks.
        doString(ObjectPointer.Ref.Of(() => ri.Value.idref), 0);
    }
    #endregion
    #region GAEB

    /// <summary>
    /// Entry point for a whole document: one GAEB object under the kGAEB key, handled by doGAEB.
    /// </summary>
    public void doFile(ObjectPointer.Ref<GAEB> gaeb)
    {
        rw.DoInhalt(
            [
                ReaderWriter.Objekt(kGAEB, doGAEB, gaeb)
            ]);
    }

    protected void doGAEB(ObjectPointer.Ref<GAEB> gaeb_)
    {
        // Keeps the created instance so that the lambdas below refer to its fields.
        GAEB gaeb = rw.Create(gaeb_);
        // Children are listed as GAEBInfo, PrjInfo, a choice holding Vergabe, then a list of
        // ZusText, each bound to a GAEB field; ReaderWriter.Choice receives true along with the
        // Vergabe entry.
        rw.DoInhalt(
            [
                ReaderWriter.Objekt(kGAEBInfo, doGAEBInfo, ObjectPointer.Ref.Of(() => gaeb.gaebinfo)),
                ReaderWriter.Objekt(kPrjInfo, doPrjInfo, ObjectPointer.Ref.Of(() => gaeb.prjinfo)),
                ReaderWriter.Choice(true, [ReaderWriter.Objekt(kVergabe, doVergabe, ObjectPointer.Ref.Of(() => gaeb.award))]),
                ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => gaeb.listAddtext))
            ]);
    }

    #endregion

    #region Konstante Namen GAEB

    //GAEB
    public const string kGAEB = "GAEB";
    //GAEBInfo
    public const string kGAEBInfo = "GAEBInfo";
    /// <summary>
    /// Element names used as keys when entries are built for rw.
    /// </summary>
    public const string kPrjInfo = "PrjInfo";
    public const string kVersion = "Version";
    public const string kVersMon = "VersMon";
    public const string kVersJahr = "VersJahr";
    public const string kDatum = "Datum";
    public const string kUhrzeit = "Uhrzeit";
    public const string kProgSystem = "ProgSystem";
    public const string kProgName = "ProgName";
    public const string kZertifikat = "Zertifikat";
    public const string kZeichensatz = "Zeichensatz";
    public const string kANSI = "ANSI";
    public const string kOEM = "OEM";
    public const string kUNICODE = "UNICODE";
    public const string kName = "Name";
    public const string kBez = "Bez";
    public const string kBeschreib = "Beschreib";
    public const string kWae = "Wae";
    public const string kWaeBez = "WaeBez";
    public const string kKommunikation = "Kommunikation";
    /// <summary>
    /// Key for the list of additional texts that doGAEB binds to gaeb.listAddtext.
    /// </summary>
    public const string kZusText = "ZusText";
    public const string kText = "Text";
    public const string kTextRTF = "TextRTF";
    public const string kExtDat = "ExtDat";
    public const string kDP = "DP";
    public const string kVergabeInfo = "VergabeInfo";
    public const string kAG = "AG";
    public const string kBedarfstraeger = "Bedarfstraeger";
    public const string kAN = "AN";
    public const string kLV = "LV";
    public const string kLohnAend = "LohnAend";
    public const string kBauVertragInfo = "BauVertragInfo";
    public const string kArt = "Art";
    public const string kSonderArt = "SonderArt";
    public const string kAngebDatum = "AngebDatum";
    public const string kErDatum = "ErDatum";
    public const string kErUhrzeit = "ErUhrzeit";
    public const string kZusEnde = "ZusEnde";
    public const string kAbgabeOrt = "AbgabeOrt";
    public const string kAusfBeginn = "AusfBeginn";
    public const string kAusfEnde = "AusfEnde";
    public const string kAuftrNr = "AuftrNr";
    public const string kAuftrDatum = "AuftrDatum";
    public const string kAbnahmeArt = "AbnahmeArt";
    public const string kAbnahmeDatum = "AbnahmeDatum";
    public const string kGwlDauer = "GwlDauer";
    public const string kGwlEinheit = "GwlEinheit";
    public const string kGwlEnde = "GwlEnde";
    public const string kAusfProz = "AusfProz";
    public const string kGwlProz = "GwlProz";
    public const string kNaInfo = "NaInfo";
    public const string kInstHaltInfo = "InstHaltInfo";
    public const string kRahmVertrInfo = "RahmVertrInfo";
    public const string kNachtrNr = "NachtrNr";
    public const string kNachtrPhase = "NachtrPhase";
    public const string kNachtrStatus = "NachtrStatus";
    public const string kNaErsteller = "NaErsteller";
    public const string kNaGrund = "NaGrund";
    public const string kBezugsLv = "BezugsLv";
    public const string kNaDatum = "NaDatum";
    public const string kInstHaltArt = "InstHaltArt";
    public const string kBehandlArt = "BehandlArt";
    public const string kAuftrUebDat = "AuftrUebDat";
    public const string kAuftrUebUhr = "AuftrUebUhr";
    public const string kAuftrRecht = "AuftrRecht";
    public const string kTerminierung = "Terminierung";
    public const string kAufAbGebot = "AufAbGebot";
    public const string kRahmVertrBez = "RahmVertrBez";
    public const string kRahmVertrBeg = "RahmVertrBeg";
    public const string kRahmVertrDau = "RahmVertrDau";
    public const string kRahmVertrEnd = "RahmVertrEnd";
    public const string kRahmVertrDat = "RahmVertrDat";
    public const string kRahmVertrVers = "RahmVertrVers";
    public const string kAuftrGesWert = "AuftrGesWert";
    public const string kAuftrMinWert = "AuftrMinWert";
    public const string kAuftrMinZuschl = "AuftrMinZuschl";
    public const string kAuftrMaxWert = "AuftrMaxWert";
    public const string kAuftrWertSchl = "AuftrWertSchl";
    public const string kAdresse = "Adresse";
    public const string kDVNr = "DVNr";
    public const string kVergNr = "VergNr";
    public const string kDebitorNr = "DebitorNr";
    public const string kArtStaat = "ArtStaat";
    public const string kNameStaat = "NameStaat";
    public const string kName1 = "Name1";
    public const string kName2 = "Name2";
    public const string kName3 = "Name3";
    public const string kName4 = "Name4";
    public const string kStrasse = "Strasse";
    public const string kPLZ = "PLZ";
    public const string kOrt = "Ort";
    public const string kLandBez = "LandBez";
    public const string kILN = "ILN";
    public const string kKatZuord = "KatZuord";
    public const string kKatNam = "KatNam";
    public const string kKatBez = "KatBez";
    public const string kKatSchl = "KatSchl";
    public const string kAnsprPartner = "AnsprPartner";
    public const string kTelefon = "Telefon";
    public const string kFax = "Fax";
    public const string kEmail = "Email";
    public const string kUStIdent = "UStIdent";
    public const string kBank = "Bank";
    public const string kBLZ = "BLZ";
    public const string kKontoNr = "KontoNr";
    public const string kBedarfTrIdNr = "BedarfTrIdNr";
    public const string kBedarfTrName = "BedarfTrName";
    public const string kKreditorNr = "KreditorNr";
    public const string kBieterNr = "BieterNr";
    public const string kArtBranche = "ArtBranche";
    public const string kArtBevBew = "ArtBevBew";
    public const string kArtNU = "ArtNU";
    public const string kBG = "BG";
    public const string kBGBez = "BGBez";
    public const string kBGDatum = "BGDatum";
    public const string kBGNr = "BGNr";
    public const string kAusfOrt = "AusfOrt";
    public const string kBenachOrt = "BenachOrt";
    public const string kAusfOrtIdNr = "AusfOrtIdNr";
    public const string kAusfOrtName = "AusfOrtName";
    public const string kBenachOrtIdNr = "BenachOrtIdNr";
    public const string kBenachOrtName = "BenachOrtName";
    public const string kLVInfo = "LVInfo";
    public const string kLosGr = "LosGr";
    public const string kCPVSchl = "CPVSchl";
    public const string kKurzLang = "KurzLang";
    public const string kLVGlied = "LVGlied";
    public const string kAnzEPAnteile = "AnzEPAnteile";
    public const string kBezEPAnteil1 = "BezEPAnteil1";
    public const string kBezEPAnteil2 = "BezEPAnteil2";
    public const string kBezEPAnteil3 = "BezEPAnteil3";
    public const string kBezEPAnteil4 = "BezEPAnteil4";
    public const string kBezEPAnteil5 = "BezEPAnteil5";
    public const string kBezEPAnteil6 = "BezEPAnteil6";
    public const string kBezZeit = "BezZeit";
    public const string kSumme = "Summe";
    public const string kNachlassProz = "NachlassProz";
    public const string kNachlassAbs = "NachlassAbs";
    public const string kSummePsch = "SummePsch";
    public const string kSummeNachNL = "SummeNachNL";
    public const string kUSt = "USt";
    public const string kSummeBrutto = "SummeBrutto";
    public const string kTyp = "Typ";
    public const string kLaenge = "Laenge";
    public const string kHinweis = "Hinweis";
    public const string kAusfBeschr = "AusfBeschr";
    public const string kLVBereich = "LVBereich";
    public const string kPosition = "Position";
    public const string kZuschlPosition = "ZuschlPosition";
    public const string kBeschreibung = "Beschreibung";
    public const string kSTLBBau = "STLBBau";
    public const string kStLNr = "StLNr";
    public const string kTLKNr = "TLKNr";
    public const string kLangtextTA = "LangtextTA";
    public const string kLangtextTB = "LangtextTB";
    public const string kLangtext = "Langtext";
    public const string kKurztextTA = "KurztextTA";
    public const string kKurztext = "Kurztext";
    public const string kSTLBBauKat = "STLBBauKat";
    public const string kSTLBBauIdent = "STLBBauIdent";
    public const string kAusfNr = "AusfNr";
    public const string kAusfBez = "AusfBez";
    public const string kOZ = "OZ";
    /// <summary>
    /// Has the same text as kBez, so both constants name the same element.
    /// </summary>
    public const string kBezTx = "Bez";
    public const string kZZVGruppeNr = "ZZVGruppeNr";
    public const string kZZVLfdNr = "ZZVLfdNr";
    public const string kBeauftragt = "Beauftragt";
    public const string kEntf = "Entf";
    public const string kZZGruppeNr = "ZZGruppeNr";
    public const string kZZLfdNr = "ZZLfdNr";
    public const string kBedarf = "Bedarf";
    public const string kBedarfAuftr = "BedarfAuftr";
    public const string kStPos = "StPos";
    public const string kSPos = "SPos";
    public const string kEPAufgl = "EPAufgl";
    public const string kBezuschl = "Bezuschl";
    public const string kBezugBeschr = "BezugBeschr";
    public const string kBezugOZ = "BezugOZ";
    public const string kBezugAusfNr = "BezugAusfNr";
    public const string kFrMenge = "FrMenge";
    public const string kMenge = "Menge";
    public const string kMengensplit = "Mengensplit";
    public const string kAufmass = "Aufmass";
    public const string kVaMenge = "VaMenge";
    public const string kReMenge = "ReMenge";
    public const string kME = "ME";
    public const string kEP = "EP";
    public const string kEP110 = "EP110";
    public const string kEPAnteil1 = "EPAnteil1";
    public const string kEPAnteil2 = "EPAnteil2";
    public const string kEPAnteil3 = "EPAnteil3";
    public const string kEPAnteil4 = "EPAnteil4";
    public const string kEPAnteil5 = "EPAnteil5";
    public const string kEPAnteil6 = "EPAnteil6";
    public const string kEPVon = "EPVon";
    public const string kEPMittel = "EPMittel";
    public const string kEPBis = "EPBis";
    public const string kEPLohnVon = "EPLohnVon";
    public const string kEPLohnMittel = "EPLohnMittel";
    public const string kEPLohnBis = "EPLohnBis";
    public const string kGB = "GB";
    public const string kPreisInfo = "PreisInfo";
    public const string kZeit = "Zeit";
    public const string kLeitBeschr = "LeitBeschr";
    public const string kUnterBeschr = "UnterBeschr";
    public const string kProdukt = "Produkt";
    public const string kMengeProz = "MengeProz";
    public const string kUbNr = "UbNr";
    public const string kMeAng = "MeAng";
    public const string kEPAng = "EPAng";
    public const string kArtikel = "Artikel";
    public const string kMarke = "Marke";
    public const string kArtNr = "ArtNr";
    public const string kArtKurztext = "ArtKurztext";
    public const string kZuschlArt = "ZuschlArt";
    public const string kZuschlTMenge = "ZuschlTMenge";
    public const string kGBZuschl = "GBZuschl";
    public const string kZuschlag = "Zuschlag";
    public const string kLosNr = "LosNr";
    public const string kLosGrNr = "LosGrNr";
    public const string kBezBezugLohn = "BezBezugLohn";
    public const string kMindPrAnteil = "MindPrAnteil";
    public const string kLohnAendSatz = "LohnAendSatz";
    /// <summary>
    /// Key of the only entry inside the choice that doGAEB binds to gaeb.award.
    /// </summary>
    public const string kVergabe = "Vergabe";

    #endregion Konstante Namen GAEB



    public IRefItem RefItem;
    private int levelLVBereich;
    /// <summary>
    /// doOZ uses this for lngBisPos and SplitOZ when reading, so it must be assigned before any OZ
    /// is read.
    /// </summary>
    private OZHelper ozhelper = default!;
}
