/*
 * Builds a GAEB XML award document from an LV project and writes it to Ep's file path, as either a
 * 3.1 or a later schema version. Run resets the per-export state, filters the positions, and then
 * builds the tree top-down in ErstelleGaeb: GAEB info, project info, then the award with its
 * parties, sites, and BoQ. The BoQ body is built by walking the flat, ordered position list with
 * one shared cursor, _posindex. LvListe and NeueGrundposition advance that cursor, and
 * NeuerBereich recurses into LvListe for each nested group. Ids come from a running counter, and
 * prices and totals are only written for the phases that HatPreise accepts.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LvType = LanbeVio.DataTypes.Project.Enums.LvType;
using System;
using System.Collections.Generic;
using System.Linq;
using Address = LanbeVio.FileOperations.Dtr.Gaeb.Def.Address;

internal class LvExportGaebXml32 : LvExporter
{
    /// <summary>
    /// Controls how a Grundposition with a long text is exported. AlsHinweistext makes it a remark.
    /// AlsAusfuehrungsbeschreibung makes it a PerfDescr that its Folgepositionen reference.
    /// InPositionEinfuegen appends its long text to each Folgeposition's description.
    /// </summary>
    public enum GrundPositionExport
    {
        AlsHinweistext,
        AlsAusfuehrungsbeschreibung,
        InPositionEinfuegen,
    }

    /// <summary>
    /// Created once per exporter with the same AvaError, so string and enum conversion problems are
    /// reported through Ae.
    /// </summary>
    private readonly Helper _helper;
    private GrundPositionExport _gposexport;
    /// <summary>
    /// Running counter behind NextId. Run resets it to 0xA0000000, so the BoQ, which asks first,
    /// gets "A0000000" and every later category, remark, item or PerfDescr gets the next hex value.
    /// </summary>
    private uint _id;
    /// <summary>
    /// Number of price components, copied from Ep in ErstellePreisanteile. It must be set before
    /// SetPreise runs, which holds because the BoQ info is built before the body.
    /// </summary>
    private int _preisanteile;
    private DP _aktDp;
    private PositionCollection _listPos;
    /// <summary>
    /// Shared cursor into _listPos. LvListe and NeueGrundposition both advance it, so every
    /// position is consumed exactly once in list order.
    /// </summary>
    private int _posindex;
    /// <summary>
    /// Numbers PerfDescr entries. Run starts it at 1 and each new description increments it.
    /// </summary>
    private int _perfno;
    /// <summary>
    /// Maps each Zuordnungszeichen to the numeric alternative group number written to items. It is
    /// filled by ZzAufbereiten before the body is built.
    /// </summary>
    private SortedDictionary<string, uint> _zzAbbildung;

    public LvExportGaebXml32(DataControl dc, LvProjectData project, CalculatedLeistungsverzeichnisProjekt clv, ExportParamsLv ep, AvaError ae)
        : base(dc, project, clv, ep, ae)
    {
        _helper = new Helper(ae);
    }

    /// <summary>
    /// The resets come before ErstelleGaeb because every builder reads these fields, and they let
    /// the same exporter run again from a clean start.
    /// </summary>
    public override void Run(LvType lvType)
    {
        _id = 0xA0000000/*2684354560*/;
        _preisanteile = 0;
        _aktDp = Ep.GaebType;
        _posindex = 0;
        _listPos = FilterPositions();
        _perfno = 0x01;
        _gposexport = GrundPositionExport.AlsAusfuehrungsbeschreibung;
        // For D84 the text export mode in Ep is forced to None, so no outline or detail text is
        // written and remarks are judged empty by that mode.
        if (_aktDp is DP.D84)
            Ep.TextExport = TextExportMode.None;
        var gaeb = ErstelleGaeb();
        WriteFile(gaeb);
    }

    /// <summary>
    /// The check of the ordinal numbers that the GAEB 90 and GAEB 2000 writers make (OZHelper) on
    /// the breakdown this export writes: what they would stop on is reported as an error.
    /// </summary>
    internal static void CheckOrdnungszahl(LvProjectData project, ExportParamsLv ep, AvaError ae)
    {
        // Dc and Clv are passed as null, which works because FilterPositions and
        // ErstelleLvGliederung only read Project, Ep, Ae, _listPos and static DataControl
        // structure lengths.
        var export = new LvExportGaebXml32(null, project, null, ep, ae) { _aktDp = ep.GaebType };
        export._listPos = export.FilterPositions();
        try
        {
            // The OZHelper is built only for its checks; the result is discarded. A GaebException
            // from it becomes an error entry instead of escaping, while problems that
            // ErstelleLvGliederung finds itself are reported to Ae directly.
            _ = new Utils.OZHelper(ep.FileFormat == DataExchangeFileFormat.Gaeb90 ? Utils.OZHelper.FileFormat.f90 : Utils.OZHelper.FileFormat.f2000, export.ErstelleLvGliederung());
        }
        catch (GaebException e)
        {
            ae.OnError("Erstelle LV-Gliederung", ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// For D84, positions and groups without quantities or with bidder gaps are removed, using
    /// Ep.Mro for quantity selection. For every other phase the project's full position list is
    /// used unchanged.
    /// </summary>
    protected PositionCollection FilterPositions()
    {
        var listpos = Project.Positions;
        if (_aktDp is DP.D84)
            listpos = LogicProject.RemoveNoMengenOrBieterLueckenGroupsFromPosCollection(Project.Positions, true, new MengenSelectParams() { Mro = Ep.Mro }, true);
        return listpos;
    }

    protected virtual void WriteFile(GAEB gaeb)
    {
        // Schema 3.1 goes through the separate GaebXml31Export writer. Any other version uses the
        // Writer/File pair, which are disposed at the end of the else block.
        if (Ep.GaebVersion == GAEB.Schema.Version.E3_1)
        {
            GaebXml31Export.Write(FilePath, gaeb, _aktDp, _helper.TextExportModeToOutlCompl(Ep.TextExport), 2, Ae);
        }
        else
        {
            using var w = new Writer(FilePath, true, Ae);
            using var f = new File(w, _aktDp, _helper.TextExportModeToOutlCompl(Ep.TextExport), Ep.GaebVersion, 2);
            f.tgGAEB(ref gaeb);
        }
    }

    private string NextId()
    {
        // The id is formatted before the increment, so the value returned is the one that was
        // current. For example, with _id = 0xA0000005 the result is "A0000005" and _id becomes
        // 0xA0000006.
        var id = GetIdFormat(_id);
        _id++;
        return id;
    }

    /// <summary>
    /// Virtual so a derived exporter can change the textual form of ids. The default is eight
    /// upper-case hex digits.
    /// </summary>
    protected virtual string GetIdFormat(uint id)
    {
        return $"{id:X8}";
    }

    /// <summary>
    /// Null items are skipped and the list is created only on the first real item, so content lists
    /// that would be empty stay null.
    /// </summary>
    private static void AddToTextContent(ref List<TextContent> content, TextContent ct)
    {
        if (ct != null)
        {
            if (content == null)
                content = new List<TextContent>();
            content.Add(ct);
        }
    }

    /// <summary>
    /// A null string gives null. Otherwise the text becomes one MLText holding one paragraph with a
    /// single span.
    /// </summary>
    private static MLText StringToMlText(string s)
    {
        MLText text = null;
        if (s != null)
        {
            var txt = new TextContent.Span() { text = s };
            var para = new TextContent.Paragraph();
            AddToTextContent(ref para.content, txt);
            text = new MLText();
            AddToTextContent(ref text.content, para);
        }
        return text;
    }

    private GAEB ErstelleGaeb()
    {
        return new GAEB()
        {
            gaebinfo = ErstelleGaebInfo(),
            prjinfo = ErstellePrjInfo(),
            award = ErstelleAward()
        };
    }

    private GAEBInfo ErstelleGaebInfo()
    {
        return new GAEBInfo()
        {
            version = Ep.GaebVersion.ShortDisplay,
            versdate = Ep.GaebVersion.VersionDate,
            date = new Def.Date() { dt = DateTime.Now },
            time = new Def.Time() { dt = DateTime.Now },
            progsystem = _helper.SetString(Dc.ProgramSystem + " " + DataControl.Version, nameof(GAEBInfo.progsystem), 60),
            progname = _helper.SetString(Dc.ProgramSystem, nameof(GAEBInfo.progname), 60)
        };
    }

    private PrjInfo ErstellePrjInfo()
    {
        return _helper.ProjektInfoGaebToPrjInfo(Project.Kenndaten.GaebData, Project.Id.Name);
    }

    /// <summary>
    /// The award parts are created in initializer order, and the BoQ is built last. Because the BoQ
    /// takes the first NextId value, it gets "A0000000".
    /// </summary>
    private Award ErstelleAward()
    {
        var award = new Award()
        {
            dp = _aktDp,
            awardinfo = ErstelleAwardInfo(),
            own = GetAuftraggeber(),
            ctr = GetBieter(),
            listRequester = GetBedarfstraeger(),
            listSite = GetOrte()
        };
        // Standing contract terms go at award level only when the project has no Obergruppen.
        // Otherwise NeuerBereich attaches them to each Og category.
        if (Project.Obergruppen.Count == 0)
            AddLbBestimmungen(ref award.listAddtext);
        award.boq = ErstelleLv();
        return award;
    }

    private Address GetAddress(LanbeVio.DataTypes.Contact.Address komm)
    {
        return new Address()
        {
            street = _helper.SetString(komm.Strasse, nameof(Address.street), 40, true),
            pcode = _helper.SetString(komm.Postleitzahl, nameof(Address.pcode), 20, true),
            city = _helper.SetString(komm.Ort, nameof(Address.city), 40, true),
            country = _helper.SetString(komm.Land, nameof(Address.country), 40),
            phone = _helper.SetString(komm.TelefonNummer, nameof(Address.phone), 20),
            fax = _helper.SetString(komm.FaxNummer, nameof(Address.fax), 20),
            email = _helper.SetString(komm.EmailAdresse, nameof(Address.email), 256)
        };
    }

    /// <summary>
    /// An empty contact gives a null address. Name lines that are null or empty are written as null
    /// so that empty elements are left out.
    /// </summary>
    private Address GetAddress(ContactInfoGaeb cig)
    {
        if (cig.IsEmpty())
            return null;
        var adresse = GetAddress(cig.Adressdaten);
        adresse.name1 = string.IsNullOrEmpty(cig.NameArray[0]) ? null : cig.NameArray[0];
        adresse.name2 = string.IsNullOrEmpty(cig.NameArray[1]) ? null : cig.NameArray[1];
        adresse.name3 = string.IsNullOrEmpty(cig.NameArray[2]) ? null : cig.NameArray[2];
        adresse.name4 = string.IsNullOrEmpty(cig.NameArray[3]) ? null : cig.NameArray[3];
        adresse.iln = _helper.SetString(cig.IlnNummer, nameof(Address.iln), 20);
        adresse.listCtlgassign = _helper.GaebCatalogueAssignColToListCtlgAssign(cig.GaebCatalogueAssign);
        adresse.contact = _helper.SetString(string.IsNullOrEmpty(cig.Ansprechpartner) ? null : cig.Ansprechpartner, nameof(cig.Ansprechpartner), 40);
        adresse.vatid = _helper.SetString(cig.VatId, nameof(cig.VatId), 80);
        adresse.listBank = _helper.BankAccountsToListBank(cig.BankAccounts);
        return adresse;
    }

    /// <summary>
    /// Returns null when the client data is empty, so no OWN element is written. Its extra address
    /// info becomes an AddText tagged "Auftraggeber-Zusatzinfos".
    /// </summary>
    private OWN GetAuftraggeber()
    {
        var auftraggeber = Project.Kenndaten.GaebData.Auftraggeber;
        if (auftraggeber.IsEmpty())
            return null;
        var own = new OWN()
        {
            address = GetAddress(auftraggeber),
            dpno = _helper.SetString(auftraggeber.VergabeNumber, nameof(OWN.dpno), 60),
            acctrecno = _helper.SetString(auftraggeber.DebitorenNumber, nameof(OWN.acctrecno), 20)
        };
        _helper.AddTextToAddText(ref own.listAddtext, auftraggeber.Adressdaten.Zusatzinfo, new IRefItem("Auftraggeber-Zusatzinfos"));
        return own;
    }

    /// <summary>
    /// Mirrors GetAuftraggeber for the bidder. Each enum-like field is converted through _helper,
    /// and the extra info is tagged "Bieter-Zusatzinfos".
    /// </summary>
    private CTR GetBieter()
    {
        var bieter = Project.Kenndaten.GaebData.Bieter;
        if (bieter.IsEmpty())
            return null;
        var ctr = new CTR()
        {
            address = GetAddress(bieter),
            dpno = _helper.SetString(bieter.DvNumber, nameof(CTR.dpno), 60),
            awardno = _helper.SetString(bieter.VergabeNumber, nameof(CTR.awardno), 60),
            acctspayno = _helper.SetString(bieter.KreditorenNumber, nameof(CTR.acctspayno), 20),
            bidderno = _helper.SetString(bieter.BieterNumber, nameof(CTR.bidderno), 8),
            sectortype = _helper.BrancheToSectorType(bieter.Branche),
            prefbidtype = _helper.BevorzugterBewerberToPrefBidType(bieter.BevorzugterBewerber),
            sctype = _helper.ArtDerLeistungToScType(bieter.ArtDerLeistung),
            insas = _helper.BerufsgenossenschaftToInsas(bieter.Berufsgenossenschaft)
        };
        _helper.AddTextToAddText(ref ctr.listAddtext, bieter.Adressdaten.Zusatzinfo, new IRefItem("Bieter-Zusatzinfos"));
        return ctr;
    }

    private List<Requester> GetBedarfstraeger()
    {
        var bedarfstraeger = Project.Kenndaten.GaebData.Bedarfstraeger;
        // All() is true for an empty list too, so both "no requesters" and "only empty requesters"
        // give null rather than an empty list.
        if (bedarfstraeger.All(b => b.IsEmpty()))
            return null;
        var requester = new List<Requester>();
        foreach (var bstraeger in bedarfstraeger)
        {
            if (!bstraeger.IsEmpty())
            {
                var requ = new Requester()
                {
                    address = GetAddress(bstraeger),
                    requestidno = bstraeger.BedarfstraegerId,
                    requestname = bstraeger.BedarfstraegerName
                };
                requester.Add(requ);
            }
        }
        return requester;
    }

    /// <summary>
    /// Non-empty construction sites come first, in their stored order, followed by the notification
    /// site when it is set. The method returns null instead of an empty list when none qualify.
    /// </summary>
    private List<Site> GetOrte()
    {
        var cnstsites = Project.Kenndaten.GaebData.Ausfuehrungsorte;
        var notifsite = Project.Kenndaten.GaebData.Benachrichtungsort;
        var listOrte = new List<Site>();
        foreach (var cnst in cnstsites)
        {
            if (!cnst.IsEmpty())
                listOrte.Add(GetOrt(cnst, true));
        }
        if (!notifsite.IsEmpty())
            listOrte.Add(GetOrt(notifsite, false));
        return listOrte.Count == 0 ? null : listOrte;
    }

    /// <summary>
    /// The cnst flag picks which of the two site elements is filled; the other stays null. The two
    /// kinds differ only in element type and AddText tag.
    /// </summary>
    private Site GetOrt(SiteGaeb sg, bool cnst)
    {
        var site = new Site();
        if (cnst)
        {
            site.cnstsite = new CnstSite()
            {
                address = GetAddress(sg),
                cnstsiteidno = sg.SiteId,
                cnstsitename = sg.SiteName
            };
            _helper.AddTextToAddText(ref site.cnstsite.listAddtext, sg.Adressdaten.Zusatzinfo, new IRefItem("Ausführungsort"));
        }
        else
        {
            site.notifsite = new NotifSite()
            {
                address = GetAddress(sg),
                notifsiteidno = sg.SiteId,
                notifsitename = sg.SiteName
            };
            _helper.AddTextToAddText(ref site.notifsite.listAddtext, sg.Adressdaten.Zusatzinfo, new IRefItem("Benachrichtigungsort"));
        }
        return site;
    }

    private AwardInfo ErstelleAwardInfo()
    {
        var awardinfo = new AwardInfo();
        var vinfo = Project.Kenndaten.GaebData.VergabeInfo;
        // new Guid(string) throws a FormatException for text that is not a GUID. The GUID is only
        // parsed when LvGuid is non-empty.
        if (!string.IsNullOrEmpty(vinfo.LvGuid))
            awardinfo.ptboqid = new Guid(vinfo.LvGuid);
        awardinfo.cat = _helper.VergabeartToCat(vinfo.VergabeArt);
        awardinfo.specialtype = _helper.VergabeArtSpezialToSpecialType(vinfo.VergabeArtSpezial);
        // Both the currency code and its label take the same Currency value, limited to 4 and 50
        // characters respectively.
        awardinfo.cur = _helper.SetString(vinfo.Currency, nameof(AwardInfo.cur), 4);
        awardinfo.curlbl = _helper.SetString(vinfo.Currency, nameof(AwardInfo.curlbl), 50);
        awardinfo.biddate = Helper.AvaDateTimeToDate(vinfo.Angebotsdatum);
        awardinfo.opendate = Helper.AvaDateTimeToDate(vinfo.Eroeffnungstermin);
        awardinfo.opentime = Helper.AvaDateTimeToTime(vinfo.Eroeffnungstermin);
        awardinfo.evalend = Helper.AvaDateTimeToDate(vinfo.Zuschlagsfrist);
        awardinfo.submloc = _helper.SetString(vinfo.Abgabeort, nameof(AwardInfo.submloc), 60);
        awardinfo.cnststart = Helper.AvaDateTimeToDate(vinfo.AusfuehrungBeginn);
        awardinfo.cnstend = Helper.AvaDateTimeToDate(vinfo.AusfuehrungEnde);
        awardinfo.contrno = _helper.SetString(vinfo.Auftragsnummer, nameof(AwardInfo.contrno), 20);
        awardinfo.contrdate = Helper.AvaDateTimeToDate(vinfo.Auftragsdatum);
        awardinfo.accepttype = _helper.SetString(vinfo.Abnahmeart, nameof(AwardInfo.accepttype), 60);
        awardinfo.acceptdate = Helper.AvaDateTimeToDate(vinfo.Abnahmedatum);
        // Convert.ToUInt32 throws an OverflowException for negative or too-large values, so the
        // warranty duration must fit an unsigned 32-bit integer.
        awardinfo.warrdur = Convert.ToUInt32(vinfo.GewaehrleistungDauer);
        awardinfo.warrunit = _helper.ZeitEinheitGeweahrleistungToWarrUnit(vinfo.GewaehrleistungZeitEinheit);
        awardinfo.warrend = Helper.AvaDateTimeToDate(vinfo.GewaehrleistungEnde);
        awardinfo.performpcnt = vinfo.Ausfuehrungsbuergschaft;
        awardinfo.warrantpcnt = vinfo.Abrechnungsbuergschaft;
        awardinfo.listCoinfo = Helper.NachtragInformationentoCoInfo(vinfo.NachtragsInfo);
        return awardinfo;
    }

    private BoQ ErstelleLv()
    {
        return new BoQ()
        {
            id = NextId(),
            boqinfo = ErstelleLvInfo(),
            boqbody = ErstelleLvListe()
        };
    }

    /// <summary>
    /// The breakdown is built before ErstellePreisanteile runs. Totals for the whole LV are added
    /// only when the phase carries prices.
    /// </summary>
    private BoQInfo ErstelleLvInfo()
    {
        var projgaeb = Project.Kenndaten.GaebData;
        var boqinfo = new BoQInfo()
        {
            name = _helper.SetString(projgaeb.LvName, nameof(BoQInfo.name), 20),
            lblboq = _helper.SetString(projgaeb.LvBezeichnung, nameof(BoQInfo.lblboq), 60),
            listCPVcode = _helper.CpvListToListCpvCode(projgaeb.CpvList),
            date = Helper.AvaDateTimeToDate(projgaeb.LvBearbeitungsStand),
            outlcompl = _helper.TextExportModeToOutlCompl(Ep.TextExport),
            boqbkdn = ErstelleLvGliederung(),
        };
        ErstellePreisanteile(boqinfo);
        if (HatPreise())
            boqinfo.totals = GetLvPreis();
        return boqinfo;
    }

    /// <summary>
    /// Every level is written as non-numeric and left-aligned, and the given length becomes the
    /// level's fixed number of characters.
    /// </summary>
    private BoQBkdn NeueGliederungsebene(string bezeichnung, int length, BoQBkdnType type)
    {
        return new BoQBkdn()
        {
            type = type,
            lblboqbkdn = _helper.SetString(bezeichnung, nameof(BoQBkdn.lblboqbkdn), 40),
            length = (uint)length,
            num = false,
            alignment = Alignment.left
        };
    }

    /// <summary>
    /// Hg and Og levels are added only when the project uses them, with their global structure
    /// lengths. Then one level is added per LG depth, using the longest length among the distinct
    /// used Leistungsbuch structures. For example, two books with Lg lengths 2 and 3 give one Lg
    /// level of length 3, plus the warning about a varying structure. The item level length is the
    /// maximum Grundposition length plus the maximum Folgeposition length, e.g. 3 + 2 = 5.
    /// </summary>
    private List<BoQBkdn> ErstelleLvGliederung()
    {
        var bkdns = new List<BoQBkdn>();
        if (Project.Hauptgruppen.Count > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.Hg.ShortDisplay, DataControl.HgStructure.Length, BoQBkdnType.BoQLevel));
        if (Project.Obergruppen.Count > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.Og.ShortDisplay, DataControl.OgStructure.Length, BoQBkdnType.BoQLevel));

        var listLt = new List<Leistungsbuch>();
        foreach (var diffLb in Project.Positions.GetUsedLBs())
        {
            // Books are grouped by structure, so several books sharing one structure count once
            // and do not trigger the warning.
            if (listLt.All(lb => lb.Structure != diffLb.Structure))
            {
                listLt.Add(diffLb);
            }
        }
        // With no used book, a fatal error is reported and only the Hg and Og levels are returned.
        if (listLt.Count == 0)
        {
            Ae.OnError("Erstelle LV-Gliederung", ErrorType.Fatal, "Kein Leistungsbuch im Projekt gefunden!");
            return bkdns;
        }
        else if (listLt.Count > 1)
            Ae.OnError("Erstelle LV-Gliederung", ErrorType.Warning, "Veränderliche Struktur kann zu Fehlern bei Fremdsoftware und dem Wiedereinlesen führen!");
        var lg = listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.Lg));
        var ulg = listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.Ulg));
        var uulg = listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.UUlg));
        var uuulg = listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.UuUlg));
        var uuuulg = listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.UuuUlg));
        if (lg > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.Lg.ShortDisplay, lg, BoQBkdnType.BoQLevel));
        if (ulg > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.Ulg.ShortDisplay, ulg, BoQBkdnType.BoQLevel));
        if (uulg > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.UUlg.ShortDisplay, uulg, BoQBkdnType.BoQLevel));
        if (uuulg > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.UuUlg.ShortDisplay, uuulg, BoQBkdnType.BoQLevel));
        if (uuuulg > 0)
            bkdns.Add(NeueGliederungsebene(PosTyp.UuuUlg.ShortDisplay, uuuulg, BoQBkdnType.BoQLevel));
        var posnr = listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.Grundposition)) + listLt.Max(lb => lb.Structure.GetStructureLength(PosTyp.Folgeposition));
        bkdns.Add(NeueGliederungsebene(PosTyp.UngeteiltePosition.ShortDisplay, posnr, BoQBkdnType.Item));
        // A one-character Index level is added only when some exported position carries a
        // Mehrfachkennzahl; NeuePosition writes that value as rnoindex.
        if (_listPos.Any(pos => !string.IsNullOrEmpty(pos.Mehrfachkennzahl)))
            bkdns.Add(NeueGliederungsebene("Index", 1, BoQBkdnType.Index));
        return bkdns;
    }

    /// <summary>
    /// Does nothing for zero components. For each component, an empty configured name falls back to
    /// the default PreisanteilNames entry, while the component type is chosen by the configured
    /// name alone: Lohn gives Wages, Sonstiges gives Miscellaneous, and anything else gives
    /// Unknown.
    /// </summary>
    private void ErstellePreisanteile(BoQInfo bi)
    {
        _preisanteile = (int)Ep.Preisanteile;
        if (_preisanteile > 0)
        {
            bi.noupcomps = (uint)_preisanteile;
            // A single component is written as noupcomps 0, while counts of two or more are
            // written as they are.
            if (bi.noupcomps == 0x01)
                bi.noupcomps = 0;
            for (var i = 0; i < _preisanteile; i++)
            {
                var name = Ep.PreisanteilNames[i];
                if (string.IsNullOrEmpty(name))
                    name = new PreisanteilNames()[i];
                bi.lblupcomp[i] = new LblUPComp() { name = _helper.SetString(name, "lblupcomp_name", 20, true) };
                if (string.Compare(Ep.PreisanteilNames[i], "Lohn", StringComparison.OrdinalIgnoreCase) == 0)
                    bi.lblupcomp[i].type = UpCompType.Wages;
                else if (string.Compare(Ep.PreisanteilNames[i], "Sonstiges", StringComparison.OrdinalIgnoreCase) == 0)
                    bi.lblupcomp[i].type = UpCompType.Miscellaneous;
                else
                    bi.lblupcomp[i].type = UpCompType.Unknown;
            }
        }
    }

    /// <summary>
    /// When every Zeichen parses as an unsigned integer, each maps to its own value, e.g. {"2","5"}
    /// maps to 2 and 5. Otherwise they are numbered 1, 2, 3 in enumeration order, e.g. {"A","B"}
    /// maps to 1 and 2. A repeated Zeichen keeps the number of its last occurrence, and an empty
    /// collection leaves the map empty.
    /// </summary>
    private void ZzAufbereiten()
    {
        _zzAbbildung = new SortedDictionary<string, uint>();
        if (Project.Zuordnungszeichen != null)
        {
            var numerisch = true;
            foreach (var zz in Project.Zuordnungszeichen)
            {
                if (uint.TryParse(zz.Zeichen, out _))
                    continue;
                numerisch = false;
                break;
            }
            uint i = 0;
            foreach (var zz in Project.Zuordnungszeichen)
            {
                if (numerisch)
                    uint.TryParse(zz.Zeichen, out i);
                else
                    i++;
                _zzAbbildung[zz.Zeichen] = i;
            }
        }
    }

    /// <summary>
    /// The Zuordnungszeichen map must exist before any item is written, so it is prepared here
    /// first. Starting LvListe at PosTyp.None lets the walk take every position until the list
    /// ends.
    /// </summary>
    private BoQBody ErstelleLvListe()
    {
        ZzAufbereiten();
        BoQBody body = null;
        LvListe(ref body, PosTyp.None);
        return body;
    }

    /// <summary>
    /// The body is created lazily, so a category or BoQ with no children keeps a null body.
    /// </summary>
    private static void AppendToBoQBody(ref BoQBody body, object obj)
    {
        if (obj != null)
        {
            if (body == null)
                body = new BoQBody();
            if (body.listObj == null)
                body.listObj = new List<object>();
            body.listObj.Add(obj);
        }
    }

    /// <summary>
    /// Consumes positions from the shared cursor until one is found whose type is not deeper than
    /// postyp, which belongs to an outer level. For example, inside an Lg an Ulg nests below it,
    /// but the next Lg stops this call and is handled by the caller. Group types open a category
    /// that recurses on its own type.
    /// </summary>
    private void LvListe(ref BoQBody body, PosTyp postyp)
    {
        while (_posindex < _listPos.Count)
        {
            var pos = _listPos[_posindex];
            var typ = pos.Typ;
            // The check happens before the cursor moves, so the stopping position stays unconsumed
            // for the caller's loop.
            if (postyp >= typ)
                break;
            _posindex++;
            if (typ == PosTyp.Hg)
            {
                NeuerBereich(ref body, pos, pos.Hauptgruppe.Nummer);
                continue;
            }
            if (typ == PosTyp.Og)
            {
                NeuerBereich(ref body, pos, pos.Obergruppe.Nummer);
                continue;
            }
            if (typ == PosTyp.Lg)
            {
                NeuerBereich(ref body, pos, pos.Leistungsgruppe);
                continue;
            }
            if (typ == PosTyp.Ulg)
            {
                NeuerBereich(ref body, pos, pos.Unterleistungsgruppe);
                continue;
            }
            if (typ == PosTyp.UUlg)
            {
                NeuerBereich(ref body, pos, pos.UUnterleistungsgruppe);
                continue;
            }
            if (typ == PosTyp.UuUlg)
            {
                NeuerBereich(ref body, pos, pos.UuUnterleistungsgruppe);
                continue;
            }
            if (typ == PosTyp.UuuUlg)
            {
                NeuerBereich(ref body, pos, pos.UuuUnterleistungsgruppe);
                continue;
            }
            if (typ == PosTyp.Grundposition)
            {
                NeueGrundposition(ref body, pos);
                continue;
            }
            if (typ == PosTyp.UngeteiltePosition)
            {
                // An undivided position is padded with zeros to the Folgeposition width. For
                // example, Grundposition "012" with a Folgeposition length of 2 gives "01200",
                // which fits the item level length from ErstelleLvGliederung.
                var posnr = pos.Grundpositionsnummer + new string('0', pos.Leistungsbuch.Structure.GetStructureLength(PosTyp.Folgeposition));
                NeuePosition(ref body, posnr, pos);
                continue;
            }
            if (typ == PosTyp.Folgeposition)
            {
                var posnr = pos.Grundpositionsnummer + pos.Folgepositionsnummer;
                NeuePosition(ref body, posnr, pos);
                continue;
            }
        }
    }

    /// <summary>
    /// Builds a category in a fixed order. Og categories first get the Leistungsbuch terms as a
    /// remark. Lg and deeper groups with a long text get an untitled remark. Then the recursive
    /// walk adds the children, and totals follow when prices apply. Children are appended to the
    /// category before the category itself goes into the parent body.
    /// </summary>
    private void NeuerBereich(ref BoQBody body, Position pos, string nummer)
    {
        var ctgy = new BoQCtgy()
        {
            id = NextId(),
            rnopart = nummer,
            lbltx = StringToMlText(pos.Stichwort)
        };
        if (pos.Typ == PosTyp.Og)
            AddLbBestimmungen(ref ctgy.boqbody, pos);
        if (pos.Typ >= PosTyp.Lg)
        {
            var ds = Dc.Ptm.GetPositionstext(Project, pos, Ae, false)?.GetLangtext(pos.ContentId) ?? "";
            var lang = string.IsNullOrEmpty(ds) ? null : ds;
            if (!string.IsNullOrEmpty(lang))
                NeuerHinweistext(ref ctgy.boqbody, pos, null, true);
        }
        LvListe(ref ctgy.boqbody, pos.Typ);
        if (HatPreise())
            ctgy.totals = GetPreis(pos);
        AppendToBoQBody(ref body, ctgy);
    }

    private Totals GetPreis(Position pos)
    {
        // Sums the group for the current Vg only, together with the discount stored for this
        // position.
        return GetPreis(Clv.GetSum(pos,[Ep.CurrentVg]), Clv.GetDiscount(pos));
    }

    /// <summary>
    /// total and totalnet start as the net price. With discount entries, totalnet and totafterdisc
    /// become total minus the absolute discount, e.g. 1000 - 50 = 950. VAT amounts from all
    /// configured taxes are summed, and totalgross is totalnet plus that sum.
    /// </summary>
    private Totals GetPreis(LanbeVio.DataTypes.Preis.Angebot.ErgebnisPreis ep, Nachlass nl)
    {
        var totals = new Totals();
        totals.total = totals.totalnet = ep.Gesamtpreis;
        if (nl.Entries.Count > 0)
        {
            var d84equivalent = nl.SummarizeNachlassToOneRelativeNachlass(ep, 1).GetEqualValueIfNotZero();
            totals.discountpcnt = d84equivalent != 0 ? d84equivalent : null;
            if (d84equivalent == 0)
                Ae.Report(nl.Parent?.PrintPrefix(false, "Z") ?? "Gesamtsumme", MsgTypeId.Warning, "{0} : die unterschiedlicher  können nicht als relativer Nachlass in den GAEB-Datenträger geschrieben werden! Es wird stattdessen ein absoluter Nachlass geschrieben", nl.PrintNachlass(Dc.Config, true));
            // The summarized relative discount is written with its sign flipped, and it is null
            // when it comes out as zero.
            totals.discountpcnt = d84equivalent != 0 ? d84equivalent * -1 : null;
            totals.discountamt = nl.GetErgebnisNachlass(ep, NachlassCalcMode.Normal, 1).Gesamtpreis;
            totals.totalnet = totals.totafterdisc = totals.total.Value - totals.discountamt.Value;
        }
        // A single VAT rate goes on the totals. With several rates, SetPreise puts the rate on
        // each item instead.
        if (Ep.Taxes.Count == 1)
            totals.vat = Ep.Taxes.First().Value;
        var vatamount = 0M;
        foreach (PreisClass preis in ep.GetTotalTax(Ep.Taxes, LanbeVio.DataTypes.Preis.Angebot.ErgebnisPreis.TaxMode.Normal).Values)
        {
            vatamount += preis.Gesamtpreis;
        }
        totals.vatamount = vatamount;
        totals.totalgross = totals.totalnet.Value + totals.vatamount;
        return totals;
    }

    private Totals GetLvPreis()
    {
        // Uses the whole-LV summary's net offer price and the discount stored for null, which is
        // the overall discount.
        return GetPreis(((CalculatedLeistungsverzeichnis)Clv).GetCalculatedZusammenstellung((ICalcGroup)null).AngebotspreisNetto, Clv.GetDiscount(null));
    }

    private void NeuerHinweistext(ref BoQBody body, Description desc)
    {
        var remark = new Remark()
        {
            id = NextId(),
            description = desc
        };
        // A remark is only appended when its description has content for the current outline mode
        // and D84 flag.
        if (!remark.IsEmpty(_helper.TextExportModeToOutlCompl(Ep.TextExport), Ep.IsD84GaebType))
            AppendToBoQBody(ref body, remark);
    }

    private void NeuerHinweistext(ref BoQBody body, Position pos, string addtext, bool noTitle)
    {
        NeuerHinweistext(ref body, GetDescription(pos, addtext, noTitle));
    }

    /// <summary>
    /// Called with the cursor just past a Grundposition. It returns true when none of the directly
    /// following Folgepositionen has a unit, including when there are none, so the Grundposition is
    /// then treated as a preliminary note.
    /// </summary>
    private bool IstVorbemerkung()
    {
        for (var i = _posindex; i < _listPos.Count; i++)
        {
            if (_listPos[i].Typ != PosTyp.Folgeposition)
                break;
            if (EinheitClass.ToEinheitTyp(_listPos[i].Einheit) != EinheitTyp.None)
                return false;
        }
        return true;
    }
    /// <summary>
    /// A Grundposition without a long text produces nothing, and its Folgepositionen are later
    /// handled by LvListe as plain Folgepositionen. Otherwise it becomes a remark or feeds its
    /// Folgepositionen, depending on _gposexport and IstVorbemerkung.
    /// </summary>
    private void NeueGrundposition(ref BoQBody body, Position pos)
    {
        var langtext = GetLangtext(pos, null);
        if (string.IsNullOrEmpty(langtext))
            return;
        // On the remark path the cursor is not advanced, so the following Folgepositionen are
        // exported by LvListe without a reference or added text.
        if (_gposexport is GrundPositionExport.AlsHinweistext || IstVorbemerkung())
        {
            NeuerHinweistext(ref body, pos, null, false);
            return;
        }
        RefItem refausf = null;
        string addtext = null;
        switch (_gposexport)
        {
            case GrundPositionExport.AlsAusfuehrungsbeschreibung:
                refausf = NeueAusfuehrungsbeschreibung(ref body, pos);
                break;
            case GrundPositionExport.InPositionEinfuegen:
                // With InPositionEinfuegen, the Grundposition's long text is passed as addtext,
                // which GetLangtext appends to each Folgeposition's own long text.
                addtext = GetLangtext(pos, null);
                break;
        }
        // Consumes only the run of Folgepositionen directly after the Grundposition, so each one
        // shares the same PerfDescr reference or added text.
        while (_posindex < _listPos.Count)
        {
            var p = _listPos[_posindex];
            if (p.Typ != PosTyp.Folgeposition)
                break;
            _posindex++;
            var posnr = p.Grundpositionsnummer + p.Folgepositionsnummer;
            NeuePosition(ref body, posnr, p, refausf, addtext);
        }
    }

    /// <summary>
    /// The PerfDescr takes the same id as the returned reference. A blank label falls back to a
    /// text naming the Grundposition number. Without a description nothing is appended and null is
    /// returned, so the items then carry no refperfno.
    /// </summary>
    private RefItem NeueAusfuehrungsbeschreibung(ref BoQBody body, Position pos)
    {
        var r = new RefItem
        {
            idref = NextId()
        };
        var pd = new PerfDescr()
        {
            id = r.idref,
            perfno = (uint)_perfno++,
            perflbl = _helper.SetString(pos.Stichwort, nameof(PerfDescr.perflbl), 55)
        };
        if (string.IsNullOrWhiteSpace(pd.perflbl))
            pd.perflbl = $"entspricht Grundposition {pos.PrintPosNumber(false, "", false)}";
        var descr = GetDescription(pos, null);
        if (descr != null)
        {
            pd.listDescription = [descr];
            AppendToBoQBody(ref body, pd);
            return r;
        }
        return null;
    }

    /// <summary>
    /// A position without a set unit is written as a remark instead of an item. A lump-sum unit
    /// becomes "psch" with quantity 1. Any other unit writes its GAEB XML 3.2 unit and the quantity
    /// summed with Ep.Mro.
    /// </summary>
    private void NeuePosition(ref BoQBody body, string nummer, Position pos, RefItem refausf = null, string addtext = null)
    {
        var menge = 1;
        if (!EinheitClass.IsSet(pos.Einheit))
        {
            NeuerHinweistext(ref body, pos, addtext, false);
            return;
        }
        RefItem rausf = null;
        // A fresh RefItem is created for each item so that items do not share one reference
        // object.
        if (refausf != null)
            rausf = new RefItem() { idref = refausf.idref };
        var item = new Item()
        {
            refperfno = rausf,
            id = NextId(),
            rnopart = nummer,
            description = GetDescription(pos, addtext)
        };
        if (!string.IsNullOrEmpty(pos.Mehrfachkennzahl))
            item.rnoindex = pos.Mehrfachkennzahl;
        if (EinheitClass.ToEinheitTyp(pos.Einheit) is EinheitTyp.Pa)
        {
            item.qu = "psch";
            item.qty = item.predqty = menge;
            item.lumpsumitem = true;
        }
        else
        {
            item.qu = EinheitClass.ToString(pos.Einheit, Norm.GaebXml32);
            item.qty = pos.Menge.GetSum(pos.Einheit, Ep.Mro);
            item.predqty = item.qty;
            if (pos is LeistungsPosition lp)
            {
                // A Wahlposition takes its group number from the Zuordnungszeichen map and its
                // variant as the serial number. A plain position with a Zuordnungszeichen gets
                // serial 0. Looking up a Zeichen that is not in _zzAbbildung throws
                // KeyNotFoundException.
                if (pos.Art == PosArt.Wahlposition)
                {
                    item.alngroupno = _zzAbbildung[lp.Zuordnungszeichen];
                    item.alnserno = Convert.ToUInt32(lp.Variante);
                }
                else if (pos.Art == PosArt.Eventualposition)
                {
                    item.provis = Provis.WithoutTotal;
                }
                else if (!string.IsNullOrEmpty(lp.Zuordnungszeichen))
                {
                    item.alngroupno = _zzAbbildung[lp.Zuordnungszeichen];
                    item.alnserno = 0;
                }
                if (lp.IsWesentlichePosition)
                    item.keyit = true;
            }
            if (pos.IsRegiePosition)
                item.hourit = true;
        }
        SetPreise(item, pos);
        AppendToBoQBody(ref body, item);
    }

    /// <summary>
    /// For a lump-sum item, qty is 1 and menge is the real quantity, so up is the price of the
    /// whole quantity. For example, 5 units at 10 give up 50 and it GetGesamtpreis(1·5). For other
    /// items menge is 1, so up is the unit price and it is the price of qty.
    /// </summary>
    private void SetPreise(Item item, Position pos)
    {
        var isPauschalPos = item.lumpsumitem is true;
        if (_preisanteile >= 2)
            item.upbkdn = true;
        if (HatPreise() && Clv.ContainsPreis(pos.PosIndex))
        {
            var preis = Clv.GetPreis(pos, false, true);
            var menge = isPauschalPos ? pos.Menge.GetSum(pos.Einheit, Ep.Mro) : 1;
            item.up = preis.GetGesamtpreis(menge, false);
            if (_preisanteile >= 2)
            {
                item.upcomp1 = preis.GetPreisanteil(1, 2) * menge;
                item.upcomp2 = preis.GetPreisanteil(2, 2) * menge;
                if (_preisanteile == 3)
                    item.upcomp3 = preis.GetPreisanteil(3, 2) * menge;
            }
            // A total is only written for items that are not an alternative variant (serial null
            // or 0) and not a provisional item without total, and only when a quantity is set.
            if (item.alnserno is null or 0 &&
                item.provis is null or Provis.WithTotal &&
                item.qty != null)
                item.it = preis.GetGesamtpreis(item.qty.Value * menge, false);
            // With more than one tax rate, the item takes the rate selected by its TaxId. That
            // index must exist in Ep.Taxes.
            if (Ep.Taxes.Count > 1)
                item.vat = Ep.Taxes[pos.TaxId].Value;
        }
    }

    /// <summary>
    /// Only the phases D82, D84, D85 and D86 carry prices. Any other phase writes no prices or
    /// totals.
    /// </summary>
    private bool HatPreise()
    {
        var haspreis = false;
        switch (_aktDp)
        {
            case DP.D82:
            case DP.D84:
            case DP.D85:
            case DP.D86:
                haspreis = true;
                break;
        }
        return haspreis;
    }

    /// <summary>
    /// When addtext is given it is appended after the long text, or used alone when there is no
    /// long text. For example, "A" with addtext "B" gives "AB".
    /// </summary>
    private string GetLangtext(Position pos, string addtext)
    {
        var lang = Dc.Ptm.GetPositionstext(Project, pos, Ae, false).GetLangtext(pos.ContentId);
        if (addtext != null)
        {
            if (lang == null)
                lang = addtext;
            else
                lang += addtext;
        }
        return lang;
    }

    /// <summary>
    /// A trailing '*' on the short text is removed and, for a LeistungsPosition, adds an owner text
    /// complement with mark 1 filled from Stichwortluecke. An empty gap gives an empty complement
    /// body flagged as empty. For example, "Mauerwerk*" becomes the outline text "Mauerwerk"
    /// followed by the complement. Other position types get no outline text.
    /// </summary>
    private static OutlineText FromKurztext(Position pos, string kurztext)
    {
        OutlineText outl = null;
        if (!string.IsNullOrEmpty(kurztext))
        {
            var isstrikethrough = false;
            if (kurztext[^1] == '*')
            {
                isstrikethrough = true;
                kurztext = kurztext.Remove(kurztext.Length - 1);
            }
            if (pos is LeistungsPosition lp)
            {
                if (isstrikethrough || !string.IsNullOrEmpty(kurztext))
                {
                    outl = new OutlineText()
                    {
                        outltxt = new OutlTxt()
                        {
                            content = new List<TextContent>()
                        }
                    };
                    if (!string.IsNullOrEmpty(kurztext))
                    {
                        var ml = StringToMlText(kurztext);
                        outl.outltxt.content.Add(ml);
                    }
                    if (isstrikethrough)
                    {
                        outl.outltsa = true;
                        var komp = new TextComplement()
                        {
                            id = Guid.NewGuid(),
                            marklbl = 1,
                            kind = AttKind.Owner,
                            empty = Helper.BoolToYes(string.IsNullOrEmpty(lp.Stichwortluecke)),
                            complbody = StringToMlText(lp.Stichwortluecke)
                        };
                        komp.complbody ??= new MLText();
                        outl.outltxt.content.Add(komp);
                    }
                }
            }
        }
        return outl;
    }

    /// <summary>
    /// Only the first used Leistungsbuch's standing terms are written at award level.
    /// </summary>
    private void AddLbBestimmungen(ref List<AddText> listAddtext)
    {
        var lb = Project.Positions.GetUsedLBs().FirstOrDefault();
        if (lb != null)
            _helper.AddTextToAddText(ref listAddtext, lb.LbBestimmungen, new IRefItem("Ständige Vetragsbestimmungen"));
    }

    /// <summary>
    /// The terms of the Og's own Leistungsbuch are parsed with the shared ParseParams, tagged
    /// "Lb-Bestimmungen", and added as a detail-text remark when parsing yields content.
    /// </summary>
    private void AddLbBestimmungen(ref BoQBody body, Position og)
    {
        FTextTC outltext = null;
        if (og.Leistungsbuch != null)
        {
            ParseParams.RefItem = new IRefItem("Lb-Bestimmungen");
            AvaText.Gaeb.Export.FromInternal(og.Leistungsbuch.LbBestimmungen, ParseParams, out outltext);
        }
        if (outltext != null && outltext.content != null)
        {
            var para = new Description
            {
                id = Guid.NewGuid(),
                completetext = new()
                {
                    detailtxt = new()
                    {
                        content = [outltext],
                    }
                }
            };
            this.NeuerHinweistext(ref body, para);
        }
    }

    /// <summary>
    /// The gaps and reference are set on the shared ParseParams before the long text is parsed,
    /// because FromInternal reads them. Outline text is left out when noTitle is set or the mode is
    /// None or Langtext. Detail text, compltsa and compltsb are filled only for KurzundLangtext or
    /// Langtext. A description that is empty for the current mode is returned as null.
    /// </summary>
    private Description GetDescription(Position pos, string addtext, bool noTitle = false)
    {
        Description descr = null;
        var kurztext = pos.Stichwort;
        var langtext = GetLangtext(pos, addtext);
        ParseParams.ListLuecken = pos.Positionsluecken;
        ParseParams.RefItem = new IRefItem(pos);
        if (!string.IsNullOrEmpty(kurztext) || !string.IsNullOrEmpty(langtext))
        {
            descr = new Description
            {
                id = Guid.NewGuid(),
                completetext = new()
            };
            if (noTitle || Ep.TextExport is TextExportMode.None or TextExportMode.Langtext)
                descr.completetext.outlinetext = null;
            else
                descr.completetext.outlinetext = FromKurztext(pos, kurztext);
            if (Ep.TextExport is TextExportMode.KurzundLangtext or TextExportMode.Langtext)
                AvaText.Gaeb.Export.FromInternal(langtext, ParseParams, out descr.completetext.detailtxt, out descr.completetext.compltsa, out descr.completetext.compltsb);

        }
        if (descr != null && descr.IsEmpty(_helper.TextExportModeToOutlCompl(Ep.TextExport), Ep.IsD84GaebType))
            return null;
        return descr;
    }
}
