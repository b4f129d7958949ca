//LanbeVio.FileOperations.Dtr.Gaeb.Xml.Helper.cs
using LanbeVio.AvaText;
using LanbeVio.AvaText.Gaeb;
using static LanbeVio.AvaText.ImageHandler;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics.Parser;
using AvaSchutz;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

public class Helper
{

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="ae">Der Fehlerhandler</param>
    public Helper(AvaError ae)
    {
        _ae = ae;

        _textExportOutlCompl = new Dictionary<TextExportMode, OutlCompl>()
    {
      {
        TextExportMode.Kurztext,
        OutlCompl.OutTxt
      },
      {
        TextExportMode.KurzundLangtext,
        OutlCompl.AllTxt
      },
      {
        TextExportMode.Langtext,
        OutlCompl.DetailTxt
      }
    };

        _vergabeartCat = new Dictionary<ProjektInfoGaeb.Vergabeart, Def.Cat>()
    {
      {
        ProjektInfoGaeb.Vergabeart.OffenesVerfahren,
        Def.Cat.OpenProc
      },
      {
        ProjektInfoGaeb.Vergabeart.NichtoffenesVerfahren,
        Def.Cat.ClosedProc
      },
      {
        ProjektInfoGaeb.Vergabeart.Verhandlungsverfahren,
        Def.Cat.NegProc
      },
      {
        ProjektInfoGaeb.Vergabeart.OeffentlicheAusschreibung,
        Def.Cat.OpenCall
      },
      {
        ProjektInfoGaeb.Vergabeart.BeschraenkteAusschreibung,
        Def.Cat.SelectCall
      },
      {
        ProjektInfoGaeb.Vergabeart.FreihaendigeVergabe,
        Def.Cat.NegCont
      },
      {
        ProjektInfoGaeb.Vergabeart.InternationaleNatoAusschreibung,
        Def.Cat.IntNATO
      },
      {
        ProjektInfoGaeb.Vergabeart.BeschraenkteAusschreibungNachOeffentlichenTeilnahmewettbewerb,
        Def.Cat.SelectCallPostOpen
      },
      {
        ProjektInfoGaeb.Vergabeart.VerhandlungsverfahrenMitVerbekanntmachung,
        Def.Cat.NegProcOpen
      },
      {
        ProjektInfoGaeb.Vergabeart.WettbewerblicherDialog,
        Def.Cat.CompetDialog
      }
    };

        _vergabeArtSpezailSpecialType = new Dictionary<ProjektInfoGaeb.VergabeArtSpezial, Def.SpecialType>()
    {
      {
        ProjektInfoGaeb.VergabeArtSpezial.Instandhaltung,
        Def.SpecialType.Maint
      },
      {
        ProjektInfoGaeb.VergabeArtSpezial.Rahmenvertrag,
        Def.SpecialType.MastAgree
      },
      {
        ProjektInfoGaeb.VergabeArtSpezial.RahmenvertragfuerInstandhaltung,
        Def.SpecialType.MastMaintAgree
      }
    };

        _zeitEinheitGewaehrliestungWarrUnit = new Dictionary<ProjektInfoGaeb.ZeitEinheitGewaehrleistung, Def.WarrUnit>()
    {
      {
        ProjektInfoGaeb.ZeitEinheitGewaehrleistung.Jahre,
        Def.WarrUnit.Years
      },
      {
        ProjektInfoGaeb.ZeitEinheitGewaehrleistung.Monate,
        Def.WarrUnit.Months
      }
    };

        _brancheSectorType = new Dictionary<ProjektInfoGaeb.Branche, Def.SectorType>()
    {
      {
        ProjektInfoGaeb.Branche.Crafts,
        Def.SectorType.Crafts
      },
      {
        ProjektInfoGaeb.Branche.Industry,
        Def.SectorType.Industry
      },
      {
        ProjektInfoGaeb.Branche.Dealer,
        Def.SectorType.Dealer
      },
      {
        ProjektInfoGaeb.Branche.UtilityComp,
        Def.SectorType.UtilityComp
      },
      {
        ProjektInfoGaeb.Branche.Other,
        Def.SectorType.Other
      }
    };

        _bevorzugterBewerberPrefBidType = new Dictionary<ProjektInfoGaeb.BevorzugterBewerber, Def.PrefBidType>()
    {
      {
        ProjektInfoGaeb.BevorzugterBewerber.DisplPers,
        Def.PrefBidType.DisplPers
      },
      {
        ProjektInfoGaeb.BevorzugterBewerber.Refugee,
        Def.PrefBidType.Refugee
      },
      {
        ProjektInfoGaeb.BevorzugterBewerber.Persecutee,
        Def.PrefBidType.Persecutee
      },
      {
        ProjektInfoGaeb.BevorzugterBewerber.WrkShopForDis,
        Def.PrefBidType.WrkShopForDis
      },
      {
        ProjektInfoGaeb.BevorzugterBewerber.WrkShopForBli,
        Def.PrefBidType.WrkShopForBli
      },
      {
        ProjektInfoGaeb.BevorzugterBewerber.Other,
        Def.PrefBidType.Other
      }
    };

        _artDerLeistungScType = new Dictionary<ProjektInfoGaeb.ArtDerLeistung, Def.SCType>()
    {
      {
        ProjektInfoGaeb.ArtDerLeistung.InHouseWrk,
        Def.SCType.InHouseWrk
      },
      {
        ProjektInfoGaeb.ArtDerLeistung.DespInHouseCap,
        Def.SCType.DespInHouseCap
      },
      {
        ProjektInfoGaeb.ArtDerLeistung.LackOfInHouseCap,
        Def.SCType.LackOfInHouseCap
      }
    };
    }

    /// <summary>
    /// Fehlerhandler
    /// </summary>

    private readonly AvaError _ae;

    /// <summary>
    /// Dictionary TextExportMode to OutlCompl
    /// </summary>
    private readonly Dictionary<TextExportMode, OutlCompl> _textExportOutlCompl;

    /// <summary>
    /// Dictionary Vergabeart to Cat
    /// </summary>
    private readonly Dictionary<ProjektInfoGaeb.Vergabeart, Cat> _vergabeartCat;

    /// <summary>
    /// Dictionary VergabeArtSpezial to SpecialType
    /// </summary>
    private readonly Dictionary<ProjektInfoGaeb.VergabeArtSpezial, SpecialType> _vergabeArtSpezailSpecialType;

    /// <summary>
    /// Dictionary ZeitEinheitGewaehrleistung to WarrUnit
    /// </summary>
    private readonly Dictionary<ProjektInfoGaeb.ZeitEinheitGewaehrleistung, WarrUnit> _zeitEinheitGewaehrliestungWarrUnit;

    /// <summary>
    /// Dictionary Branche to SectorType
    /// </summary>
    private readonly Dictionary<ProjektInfoGaeb.Branche, SectorType> _brancheSectorType;

    /// <summary>
    /// Dictionary BevorzugterBewerber to PrefBidType
    /// </summary>
    private readonly Dictionary<ProjektInfoGaeb.BevorzugterBewerber, PrefBidType> _bevorzugterBewerberPrefBidType;

    /// <summary>
    /// Dictionary ArtDerLeistung to SCType
    /// </summary>
    private readonly Dictionary<ProjektInfoGaeb.ArtDerLeistung, SCType> _artDerLeistungScType;

    /// <summary>
    /// Ueberfuehrt einen TextExportMode in einen OutlCompl
    /// </summary>
    public OutlCompl TextExportModeToOutlCompl(TextExportMode tem)
    {
        // Modes without an entry, such as None, fall back to exporting all text.
        if (!_textExportOutlCompl.TryGetValue(tem, out var oc))
            return OutlCompl.AllTxt;

        return oc;
    }

    /// <summary>
    /// Ueberfuehrt einen OutlCompl in einen TextExportMode
    /// </summary>
    public TextExportMode OutlComplToTextExportMode(OutlCompl oc)
    {
        // The reverse lookup scans the dictionary values; it relies on each value occurring only
        // once, otherwise First returns whichever pair is enumerated first. An unmatched value
        // gives None, whereas the forward direction falls back to AllTxt.
        if (!_textExportOutlCompl.Any(x => x.Value == oc))
            return TextExportMode.None;
        return _textExportOutlCompl.First(x => x.Value == oc).Key;
    }

    /// <summary>
    /// Ueberfuehrt eine Vergabeart in einen Cat
    /// </summary>
    public Cat? VergabeartToCat(ProjektInfoGaeb.Vergabeart va)
    {
        // Categories without a mapping, including None, give null so the optional element can be
        // left out of the export.
        if (!_vergabeartCat.TryGetValue(va, out var cat))
            return null;

        return cat;
    }

    /// <summary>
    /// Ueberfuehrt einen Cat in eine Vergabeart
    /// </summary>
    public ProjektInfoGaeb.Vergabeart CatToVergabeart(Cat? cat)
    {
        // A null cat matches no entry and therefore gives None; the same pattern applies to all
        // reverse lookups below.
        if (!_vergabeartCat.Any(x => x.Value == cat))
            return ProjektInfoGaeb.Vergabeart.None;
        return _vergabeartCat.First(x => x.Value == cat).Key;
    }

    /// <summary>
    /// Ueberfuehrt einen VergabeArtSpezial in einen SpecialType
    /// </summary>
    public SpecialType? VergabeArtSpezialToSpecialType(ProjektInfoGaeb.VergabeArtSpezial vas)
    {
        if (!_vergabeArtSpezailSpecialType.TryGetValue(vas, out var st))
            return null;

        return st;
    }

    /// <summary>
    /// Ueberfuehrt einen SpecialType in einen VergabeArtSpezial
    /// </summary>
    public ProjektInfoGaeb.VergabeArtSpezial SpecialTypeToVergabeArtSpezial(SpecialType? st)
    {
        if (!_vergabeArtSpezailSpecialType.Any(x => x.Value == st))
            return ProjektInfoGaeb.VergabeArtSpezial.None;
        return _vergabeArtSpezailSpecialType.First(x => x.Value == st).Key;
    }

    /// <summary>
    /// Ueberfuehrt einen ZeitEinheitGeweahrleistung in einen WarrUnit
    /// </summary>
    public WarrUnit? ZeitEinheitGeweahrleistungToWarrUnit(ProjektInfoGaeb.ZeitEinheitGewaehrleistung zegl)
    {
        if (!_zeitEinheitGewaehrliestungWarrUnit.TryGetValue(zegl, out var wt))
            return null;

        return wt;
    }

    /// <summary>
    /// Ueberfuehrt einen WarrUnit in einen ZeitEinheitGewaehrleistung
    /// </summary>
    public ProjektInfoGaeb.ZeitEinheitGewaehrleistung WarrUnitToZeitEinheitGewaehrleistung(WarrUnit? wt)
    {
        if (!_zeitEinheitGewaehrliestungWarrUnit.Any(x => x.Value == wt))
            return ProjektInfoGaeb.ZeitEinheitGewaehrleistung.None;
        return _zeitEinheitGewaehrliestungWarrUnit.First(x => x.Value == wt).Key;
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung einer ProjektInfoGaeb-Datenklasse in eine PrjInfo_Data-Datenklasse der OA86-Schnittstelle
    /// </summary>
    /// <param name="pig">Die Datenklasse ProjektInfoGaeb</param>
    /// <param name="projectName">Der Name des Projektes, falls der Name nicht aus dem IfcDtr stammt</param>
    /// <returns>Die Datenklasse PrjInfo_Data</returns>
    public PrjInfo ProjektInfoGaebToPrjInfo(ProjektInfoGaeb pig, string projectName)
    {
        // The internal project name wins; the passed projectName is used only when it is null or
        // empty. upfracdig is fixed at 2.
        var pi = new PrjInfo
        {
            nameprj = !string.IsNullOrEmpty(pig.ProjektName) ? pig.ProjektName : projectName,
            lblprj = pig.ProjektBezeichnung,
            descrip = null,
            cur = pig.Currency,
            curlbl = pig.Currency,
            bidcommperm = pig.EnableBieterKommentar,
            alterbidperm = BoolToYes(pig.EnableNebenangebot),
            upfracdig = 2,
        };
        // The reference item names the source in error reports raised while converting the
        // description text.
        var pp = new ParseParams(
            new IRefItem("Projektbeschreibung"),
            _ae
        );
        // descrip is set to null above and only filled here from the converted description.
        Export.FromInternal(pig.ProjektBeschreibung, pp, out pi.descrip);
        // The extra text is appended to listAddtext, which stays null when the text is empty.
        AddTextToAddText(ref pi.listAddtext, pig.ZusatzText, new IRefItem("Projektzusatztext"));
        return pi;
    }

    /// <summary>
    /// Helper-Funktion zur Erstellung eines internen Textes aus der AddText-Liste, die zur AVA gehört.
    /// </summary>
    /// <param name="listAddText">Die Textliste</param>
    /// <returns>Der interne Text</returns>
    public static string ListAddTextToInternal(List<AddText> listAddText, ParseParams pp)
    {
        var wi = new WriterInternal(pp);
        // A null list yields the writer's output with nothing parsed into it.
        if (listAddText is not null)
        {
            var pi = new ParserInternal(wi);
            foreach (var addText in listAddText)
            {
                string t;
                // Outline and detail are parsed in that order into the same writer, so every entry
                // contributes its short text followed by its long text.
                t = (string)Import.ToInternal(addText.outline, pp);
                pi.Parse(t, false);
                t = (string)Import.ToInternal(addText.detail, pp);
                pi.Parse(t, false);
            }
        }
        return wi.GetString();
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung einer PrjInfo-Datenklasse der OA86-Schnittstelle in eine ProjektInfoGaeb-Datenklasse
    /// </summary>
    /// <param name="pi">Die Datenklasse PrjInfo</param>
    /// <param name="lvkd">Die bereits vorhandene Kennwerte-Instanz. Die Elemente dieser Datenklasse werden bei Konvertierung nicht berührt.</param>
    /// <returns>Die Datenklasse ProjektInfoGaeb</returns>
    public ProjektInfoGaeb PrjInfoToProjektInfoGaeb(PrjInfo pi, LvKenndaten lvkd)
    {
        var pp = new ParseParams(
            new IRefItem("Projektinfo"),
            _ae
        );
        // The LvKenndaten instance is handed to the constructor and its own values are not changed
        // here.
        return new ProjektInfoGaeb(lvkd)
        {
            ProjektName = pi.nameprj,
            ProjektBezeichnung = pi.lblprj,
            ProjektBeschreibung = Import.ToInternal(pi.descrip, pp),
            Currency = pi.cur,
            EnableBieterKommentar = pi.bidcommperm is true,
            EnableNebenangebot = pi.alterbidperm is Yes.Yes,
            ZusatzText = ListAddTextToInternal(pi.listAddtext, pp)
        };
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung einer AwardInfo-Datenklasse der OA86-Schnittstelle in eine Vergabeinformation-Datenklasse
    /// </summary>
    /// <param name="ai">Die Datenklasse AwardInfo</param>
    /// <returns>Die Datenklasse Vergabeinformation</returns>
    public VergabeinformationGaeb AwardInfoToVergabeinformationGaeb(AwardInfo ai)
    {
        return new VergabeinformationGaeb
        {
            VergabeArt = CatToVergabeart(ai.cat),
            VergabeArtSpezial = SpecialTypeToVergabeArtSpezial(ai.specialtype),
            Currency = ai.cur,
            Angebotsdatum = DateTimeToAvaDateTime(ai.biddate, null),
            Eroeffnungstermin = DateTimeToAvaDateTime(ai.opendate, ai.opentime),
            Zuschlagsfrist = DateTimeToAvaDateTime(ai.evalend, null),
            Abgabeort = ai.submloc,
            AusfuehrungBeginn = DateTimeToAvaDateTime(ai.cnststart, null),
            AusfuehrungEnde = DateTimeToAvaDateTime(ai.cnstend, null),
            Auftragsnummer = ai.contrno,
            Auftragsdatum = DateTimeToAvaDateTime(ai.contrdate, null),
            Abnahmeart = ai.accepttype,
            Abnahmedatum = DateTimeToAvaDateTime(ai.acceptdate, null),
            GewaehrleistungDauer = Convert.ToInt32(ai.warrdur),
            GewaehrleistungZeitEinheit = WarrUnitToZeitEinheitGewaehrleistung(ai.warrunit),
            GewaehrleistungEnde = DateTimeToAvaDateTime(ai.warrend, null),
            Ausfuehrungsbuergschaft = ai.performpcnt ?? default,
            Abrechnungsbuergschaft = ai.warrantpcnt ?? default,
            NachtragsInfo = CoInfoToNachtragsInformationen(ai.listCoinfo)
        };
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung einer Nachtrag-Datenklasse in eine CoInfo-Datenklasse der OA86-Schnittstelle
    /// </summary>
    /// <param name="niList">Die Liste der Nachtrag-Datenklassen, welche zu konvertieren sind</param>
    /// <returns>Die Liste der CoInfo-Datenklassen</returns>
    public static List<COInfo> NachtragInformationentoCoInfo(List<NachtragsInformation> niList)
    {
        var coList = new List<COInfo>();
        // Any exception, for example a null list, is swallowed and whatever was collected before
        // it is kept.
        try
        {
            foreach (var ni in niList)
            {
                coList.Add(new COInfo
                {
                    cono = (uint)ni.Nummer,
                });
            }
        }
        catch { }
        // An empty result is returned as null, so callers must handle null rather than an empty
        // list.
        if (coList.Count != 0)
        {
            return coList;
        }
        return null;
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung aus einnr CoInfo-Datenklasse der OA86-Schnittstelle in eine Nachtrag-Datenklasse
    /// </summary>
    /// <param name="coList">Die Liste der CoInfo-Datenklassen</param>
    /// <returns>Die Liste der Nachtrag-Datenklassen</returns>
    public static List<NachtragsInformation> CoInfoToNachtragsInformationen(List<COInfo> coList)
    {
        var niList = new List<NachtragsInformation>();
        // A null coList is swallowed as well, in which case an empty list is returned, unlike the
        // opposite direction, which returns null.
        try
        {
            foreach (var co in coList)
            {
                niList.Add(new NachtragsInformation
                {
                    Nummer = (int)co.cono.GetValueOrDefault(),
                });
            }
        }
        catch { }
        return niList;
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung der AvaDateTime-Datenklase in die Date-Datenklasse der OA86-Schnittstelle
    /// </summary>
    /// <param name="adt">Die AvaDateTime-Instanze</param>
    /// <returns>Die Date-Instanze</returns>
    public static Date AvaDateTimeToDate(AvaDateTime adt)
    {
        // An invalid or missing date gives null so the optional date element is left out.
        if (adt is null || !adt.IsValid())
            return null;
        return new Date
        {
            dt = adt.ToDateTime()
        };
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung der AvaDateTime-Datenklase in die Time-Datenklasse der OA86-Schnittstelle
    /// </summary>
    /// <param name="adt">Die AvaDateTime-Instanze</param>
    /// <returns>Die Time-Instanze</returns>
    public static Time AvaDateTimeToTime(AvaDateTime adt)
    {
        if (adt is null || !adt.IsValid())
            return null;
        // The full DateTime is stored; the Time type is expected to use only the time part.
        return new Time
        {
            dt = adt.ToDateTime()
        };
    }

    /// <summary>
    /// Helper-Funktion zur Konvertierung der Date- und Time-Datenklasse der OA86-Schnittstelle in eine AvaDateTime-Datenklasse
    /// </summary>
    /// <param name="date">Die Date-Instanz</param>
    /// <param name="time">Die Time-Instanz</param>
    /// <returns>Die AvaDateTime-Instanz</returns>
    public static AvaDateTime DateTimeToAvaDateTime(Date date, Time time)
    {
        // A missing date yields an AvaDateTime built with false rather than null, so callers
        // always get an instance; a time without a date is dropped.
        if (date == null)
        {
            return new AvaDateTime(false);
        }
        if (time != null)
        {
            // This writes the combined value back into the passed Date instance, so the caller's
            // Date object is changed as a side effect. Only hour, minute and second are added, so
            // a date of 2024-05-03 00:00 with a time of 10:30:15 becomes 2024-05-03 10:30:15; any
            // time of day already in date.dt is kept and the time is added on top.
            date.dt = date.dt.Add(new TimeSpan(time.dt.Hour, time.dt.Minute, time.dt.Second));
            // The true flag is only passed when a time was supplied, false otherwise.
            return new AvaDateTime(date.dt, true);
        }
        return new AvaDateTime(date.dt, false);
    }

    /// <summary>
    /// Kontrolliert eine Text oder String auf Max-Länge und meldet einen Fehler an den Fehlerhandler
    /// </summary>
    /// <param name="s">Der <see cref="string">String</see></param>
    /// <param name="item">Der Name des Items, für welches der Fehler auftritt</param>
    /// <param name="maxlen">Die maximale Länge</param>
    /// <param name="req">true, wenn ein leerer Eintrag als Fehler gemeldet wird; false sonst</param>
    public string SetString(string s, string item, int maxlen, bool req = false)
    {
        // Null and empty strings both come back as null, so the exported element is left out
        // rather than written empty; only with req set is this reported as fatal.
        if (string.IsNullOrEmpty(s))
        {
            if (req)
                _ae.OnError(item, ErrorType.Fatal, "Leerer Eintrag nicht erlaubt!");
            return null;
        }
        // A string exactly maxlen long is returned unchanged with no report.
        if (s.Length <= maxlen)
            return s;
        // Truncation keeps the first maxlen characters; with maxlen 12 a 15-character value loses
        // its last 3 characters, and only a warning is reported, not a fatal error.
        s = s[..maxlen];
        _ae.OnError(item, ErrorType.Warning, "Übertretung der Maximallänge wurde abgeschnitten!");
        return s;
    }

    /// <summary>
    /// Hilfsfunktion um einen bool in ein Yes? umzuwandeln
    /// </summary>
    /// <param name="b">Der bool</param>
    /// <returns>Das Yes?</returns>
    public static Yes? BoolToYes(bool b)
    {
        // False maps to null rather than an explicit No, so the element is left out of the export.
        if (b)
            return Yes.Yes;
        return default;
    }

    /// <summary>
    /// Hilfsfunktion um einen bool in ein Certific umzuwandeln
    /// </summary>
    /// <param name="b">Der bool</param>
    /// <returns>Das Certific</returns>
    public static Certific? BoolToCertific(bool b)
    {
        // False maps to null, so the certificate element is left out.
        if (b)
            return Certific.Available;
        return default;
    }

    /// <summary>
    /// Fuegt einen Texten zu einer AddText-Collection hinzu
    /// </summary>
    /// <param name="addText">Die bestehende AddText-Collection oder null</param>
    /// <param name="content">Der interne Text</param>
    /// <param name="refItem">Der RefItem-Ref fuer den internen Text</param>
    public void AddTextToAddText(ref List<AddText> addText, LargeString content, IRefItem refItem)
    {
        var pp = new ParseParams(refItem, _ae);
        Export.FromInternal(content, pp, out FText ft);
        // Only a text with content is added; the list is created lazily, so a null list passed by
        // ref stays null when there is nothing to add.
        if (ft != null && ft.content != null)
        {
            // Only detail is filled here; outline stays unset.
            var at = new AddText
            {
                detail = ft,
            };
            addText ??= [];
            addText.Add(at);
        }
    }

    /// <summary>
    /// Konvertiert eine GaebCatalogueAssignCollection-Collection über eine Liste von CtlgAssign in eine CtlgAssign-Collection der OA86xml-Schnittstelle.
    /// Wird nichts gefunden, wird NULL returniert.
    /// </summary>
    /// <param name="cigGaebCatalogueAssign">Die GaebCatalogueAssign-Collection</param>
    /// <returns>Ein CtlgAssignCollection oder null</returns>
    public List<CtlgAssign> GaebCatalogueAssignColToListCtlgAssign(GaebCatalogueAssignCollection cigGaebCatalogueAssign)
    {
        var lCtlgAssign = new List<CtlgAssign>();
        // The collection must not be null; an empty one produces null.
        foreach (var gca in cigGaebCatalogueAssign)
        {
            var bk = new CtlgAssign
            {
                ctlgid = SetString(gca.Id, nameof(CtlgAssign) + "_Id", 100),
                ctlgcode = SetString(gca.Key, nameof(CtlgAssign) + "_Code", 100)
            };
            lCtlgAssign.Add(bk);
        }
        if (lCtlgAssign.Count != 0)
        {
            return lCtlgAssign;
        }
        return null;
    }

    /// <summary>
    /// Konvertiert eine BankAccounts-Collection über eine Liste von Bank in eine Bank-Collection der OA86xml-Schnittstelle.
    /// Wird nichts gefunden, wird NULL returniert.
    /// </summary>
    /// <param name="cigBankAccounts">Die BankAccounts-Collection</param>
    /// <returns>Ein Bank oder null</returns>
    public List<Bank> BankAccountsToListBank(BankAccountCollection cigBankAccounts)
    {
        var lBank = new List<Bank>();
        foreach (var ba in cigBankAccounts)
        {
            var b = new Bank
            {
                acctno = SetString(ba.KontoNr, nameof(Bank) + "_KontoNr", 20),
                bic = SetString(ba.Bic, nameof(Bank) + "_Bic", 12),
                brno = SetString(ba.Blz, nameof(Bank) + "_Blz", 30),
                iban = SetString(ba.Iban, nameof(Bank) + "_Iban", 34),
                lblbank = SetString(ba.Bankname, nameof(Bank) + "_Bankname", 80)
            };
            lBank.Add(b);
        }
        // No accounts means null, so the bank element is left out entirely.
        if (lBank.Count != 0)
        {
            return lBank;
        }
        return null;
    }

    /// <summary>
    /// Ueberfuehrt einen Branche in einen SectorType
    /// </summary>
    public SectorType? BrancheToSectorType(ProjektInfoGaeb.Branche bgBranche)
    {
        if (!_brancheSectorType.TryGetValue(bgBranche, out var st))
            return null;

        return st;
    }

    /// <summary>
    /// Ueberfuehrt einen SectorType in einen Branche
    /// </summary>
    public ProjektInfoGaeb.Branche SectorTypeToBranche(SectorType? st)
    {
        if (!_brancheSectorType.Any(x => x.Value == st))
            return ProjektInfoGaeb.Branche.None;
        return _brancheSectorType.First(x => x.Value == st).Key;
    }

    /// <summary>
    /// Ueberfuehrt einen BevorzugterBewerber in einen PrefBidType
    /// </summary>
    public PrefBidType? BevorzugterBewerberToPrefBidType(ProjektInfoGaeb.BevorzugterBewerber bgBevorzugterBewerber)
    {
        if (!_bevorzugterBewerberPrefBidType.TryGetValue(bgBevorzugterBewerber, out var pbt))
            return null;

        return pbt;
    }

    /// <summary>
    /// Ueberfuehrt einen PrefBidType in einen BevorzugterBewerber
    /// </summary>
    public ProjektInfoGaeb.BevorzugterBewerber PrefBidTypeToBevorzugterBewerber(PrefBidType? pbt)
    {
        if (!_bevorzugterBewerberPrefBidType.Any(x => x.Value == pbt))
            return ProjektInfoGaeb.BevorzugterBewerber.None;
        return _bevorzugterBewerberPrefBidType.First(x => x.Value == pbt).Key;
    }

    /// <summary>
    /// Ueberfuehrt einen ArtDerLeistung in einen SCType
    /// </summary>
    public SCType? ArtDerLeistungToScType(ProjektInfoGaeb.ArtDerLeistung bgArtDerLeistung)
    {
        if (!_artDerLeistungScType.TryGetValue(bgArtDerLeistung, out var sct))
            return null;

        return sct;
    }

    /// <summary>
    /// Ueberfuehrt einen SCType in einen ArtDerLeistung
    /// </summary>
    public ProjektInfoGaeb.ArtDerLeistung ScTypeToArtDerLeistung(SCType? sct)
    {
        if (!_artDerLeistungScType.Any(x => x.Value == sct))
            return ProjektInfoGaeb.ArtDerLeistung.None;
        return _artDerLeistungScType.First(x => x.Value == sct).Key;
    }

    /// <summary>
    /// Konvertiert ein Instanz der Klasse Berufsgenossenschaft über InsAs in eine InsAs-Instanz der OA86xml-Schnittstelle.
    /// </summary>
    /// <param name="bg">Eine Berufsgenossenschaft-Instanz</param>
    /// <returns>Ein InsAs oder null</returns>
    public InsAs BerufsgenossenschaftToInsas(Berufsgenossenschaft bg)
    {
        // An empty entry gives null, so no InsAs element is written.
        if (bg.IsEmpty())
            return null;
        var ia = new InsAs
        {
            insasdate = AvaDateTimeToDate(bg.MitgliedSince),
            insasname = SetString(bg.Bezeichnung, "InsAs_Name", 60),
            insasno = SetString(bg.Mitgliedsnummer, "InsAs_No", 20)
        };
        return ia;
    }

    /// <summary>
    /// Konvertiert eine CpvList-Collection über eine Liste von CPVCode in eine CodCodeList-Collection der OA86xml-Schnittstelle.
    /// Wird nichts gefunden, wird NULL returniert.
    /// </summary>
    /// <param name="pigCpvList">Eine CommonProcurementVocabulary-Collection-Instanz</param>
    /// <returns>Ein CPVCodes oder null</returns>
    public List<CPVCode> CpvListToListCpvCode(CommonProcurementVocabularyCollection pigCpvList)
    {
        var lCpvCode = new List<CPVCode>();
        foreach (var cpv in pigCpvList)
        {
            var cc = new CPVCode
            {
                cpvno = SetString(cpv.Number, nameof(CPVCode) + "_No", 12),
                cpvtext = SetString(cpv.Text, nameof(CPVCode) + "_Text", 100)
            };
            lCpvCode.Add(cc);
        }
        // An empty CPV collection gives null rather than an empty list.
        if (lCpvCode.Count > 0)
        {
            return lCpvCode;
        }
        return null;
    }

}
