using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.Config.Datatypes;

public static class PrintEnums
{
    /// <summary>
    /// The members keep their implicit numbers, so new entries go at the end to keep stored or
    /// compared values stable.
    /// </summary>
    public enum PrintOutputType
    {
        None,
        All,
        Common,
        Einheit,

        Abschlagsrechnung,
        Einzelrechnung,
        Regierechnung,
        Teilschlussrechnung,
        Schlussrechnung,
        Ausmassblatt,
        Bauzeitplan,
        Error,
        LvAusschreibung,
        LvAngebot,
        Kalkulation,
        Kostenschaetzung,
        Spiegel,
        LvAuftrag,
        SollIstVergleich,
        BkiPreisumrechnung,
        KostenMengenAuswertung,
        SpiegelSonderauswertung,
        Stichwortliste,
        Bieterlueckenvergleich,
        Stammdaten,
        Preistabelle,
        Protokolle,
        PunkteBewertung,
        SiGeMassnahmenplan,
        SiGeMassnahmenCommon,
        SiGeMassnahmenFuture,
        SektionsProtokoll,
        Mengenberechnung
    }

    public enum PrintContentNummerierung
    {
        PosNumber,
        PosNummerAndForNumber,
        ForNummer,
        NoNumber,

        // Names the coordination module's print forms use: hierarchical (the position number),
        // continued (the running number), none.
        Hierarchical = PosNumber,
        Hierachisch = PosNumber,
        Mehrstellig = PosNumber,
        Continued = ForNummer,
        Fortlaufend = ForNummer,
        LaufendeNummer = ForNummer,
        Einstellig = ForNummer,
        None = NoNumber,
        Keine = NoNumber
    }

    public enum PrintContentLangtext
    {
        NoLangtext,
        OnlyZPos,
        FullLangtext
    }
    /// <summary>
    /// The explicit numbers here and in the enums below fix their stored integer values; do not
    /// renumber them.
    /// </summary>
    public enum PrintContentOGs
    {
        OgGetrennt = 0,
        OgZusammengefasst = 1,
        OgZusammengefasstWithEinzelmengen = 2,

        // Names the billing module (010) uses.
        ShortWithMenge = 3,
    }
    public enum PrintFormatGeschuetzterUmbruch
    {
        None,
        WholePosition,
        OnlyPreisleisten,

        // Names the billing module (010) uses.
        DeactivateLayout,
        Titelsatz,
    }
    public enum PrintInhaltsverzeichnis
    {
        None,
        Start,
        End
    }
    public enum ColHeaderMode
    {
        Number,
        Name
    }

    /// <summary>
    /// Serializable because the chosen output path is kept in the settings.
    /// </summary>
    [Serializable]
    public enum StandardOutputPath
    {
        ProjectFolder,
        Dokumente,
        Custom
    }

    public enum EinheitFilter
    {
        None,
        Pa,
        Stk
    }

    public enum PrintProtokoll
    {
        None,
        Fehlerprotokoll,
        Lueckenprotokoll,
        Variantenvergleich,
        WesentlichePositionen,
        GarntiemengenPositionen,
        Regiepositionen
    }

    public enum PrintResourceLanguage
    {
        First,
        Second,
        Both
    }

    public enum PrintSollIstSortMode
    {
        Differenz,
        IstPercent,

        // Names the billing module (010) uses.
        VonLinks,
        VonOben,
    }

    public enum DeckungsRuecklassReference
    {
        None,
        Brutto,
        Netto
    }

    /// <summary>
    /// The members run in steps of half a line: none, half, one, one and a half, two.
    /// </summary>
    public enum PrintParagraphIndent
    {
        None,
        Half,
        One,
        OnePointFive,
        Two
    }

    /// <summary>
    /// Starts at 1, so a default of 0 is not a member of this enum.
    /// </summary>
    public enum PrintDateMode
    {
        PrintDate = 1,
        Bearbeitungsstand = 2
    }

    public enum AuftragssummeDisplayMode
    {
        United = 0,
        MainAndZusatz = 1,
        Detailed = 2,

        // Names the billing module (010) uses.
        AnGroupOnly = 3,
        AnGroupPlusSum = 4,
        Auftrag = 5,
        Umsetzung = 6,
    }
    public enum SiGePrintType
    {
        Massnahmenplan,
        GemeinsameMassnahmen,
        ZukuenftigeMassnahmen,

        // Names the coordination module's print forms and reports use for the same three: the
        // plan with its schedule, the measures shared by several works, the future works.
        SiGe = Massnahmenplan,
        Local = Massnahmenplan,
        BZP = Massnahmenplan,
        SiGeCommon = GemeinsameMassnahmen,
        MassnahmenCommon = GemeinsameMassnahmen,
        MassnahmenplanCommon = GemeinsameMassnahmen,
        EGV = GemeinsameMassnahmen,
        SiGePlan = GemeinsameMassnahmen,
        Betroffenheiten = GemeinsameMassnahmen,
        Future = ZukuenftigeMassnahmen,
        MassnahmenFuture = ZukuenftigeMassnahmen,
        FutureMassnahmen = ZukuenftigeMassnahmen,
        MassnahmenzukunftPlanung = ZukuenftigeMassnahmen,
        ZZP = ZukuenftigeMassnahmen
    }

    public enum RechnungPrintMode
    {
        FullPrint,
        FullPrintSumSheetFront,
        OnlySumSheet,

        // Names the billing module (010) uses.
        NormalPositionen,
    }

    public enum AusmassblattContentMode
    {
        CurrentAz = 0,
        AllAz = 1,
        Custom = 2
    }

    public enum AusmassblattMengenMode
    {
        All = 0,
        Corrected = 1,
        Original = 2,

        // Names the billing module (010) uses.
        None = 3,
        OriginalPlusCorrigiert = 4,
        OriginalSumme = 5,
        PerGroup = 6,
        Updated = 7,
        UpdatedSumme = 8,
        Correction = Corrected,
    }

    /// <summary>
    /// The last member has a trailing comma, so new members can be added after it.
    /// </summary>
    public enum PreisleistenMode
    {
        OneLineWithoutParts = 0,
        OneLine = 1,
        TwoParts = 2,
        Multipart = 3,
    }

    public enum RechnungPosPricePrintMode
    {
        Compact,
        Summarized,  // auf GFs zusammenfassen
        AllPeriods,  // je Abrechnungszeitraum

        // Names the billing module (010) uses.
        AllowOnlyPreisUmrechnungen,
        AllowPreisUmrechnungenOnly,
        Keine,
        MitEinzelpreisen,
        PrintSummeIfNull,
        Standard,
    }

    public enum UmrechnungDisplayMode
    {
        None,
        Summarized, // Faktoren-Gesamt-Umrechnung angeben
        Periods,  // Umrechnung je Faktoren eines Abrechnungszeitraums angeben
        Full,  // je Abrechnungszeitraum UND je Faktor angeben

        // Names the billing module (010) uses.
        OnlyDifferences,
        OnlyPre,
        PreAndDifferences,
        ShowMaxUR,
        ShowPreisperiodenUR,
        ShowTotalUR,
    }

    public enum PunkteKriterienMode
    {
        Vergabekriterien,
        PunkteAuswertung
    }

    public enum SpiegelSonderauswertungType
    {
        None,
        Abweichungsanalyse,
        Summenanteile,
        Preisbereich,
        EinheitFilter,
        AbcAnalyse
    }
    public enum MbProtocolMode
    {
        Position,
        Sum,
        Number,

        // Names other versions of the print forms and reports use (the mode is not stored in the
        // project config, so these only matter in code).
        /// <summary>The standard listing, by position number.</summary>
        Default = Position,
        Pos = Position,
        /// <summary>By the number of the executed position (radio button "by position number").</summary>
        ExecPosNo = Position,
        /// <summary>By line number (radio button "by line number").</summary>
        PosNo = Number,
        LineNumber = Number,
        /// <summary>The whole project's calculation at once, in line order.</summary>
        Project = Number,
        Summenblatt = Sum,

        // Names the billing module (010) uses. Its print dialog sets the three listings by the
        // names above and its report reads them by these.
        AmBlSorted,
        Collection = Sum,
        CompactAmBl = Position,
        Detail = Number,
        Mengenermittlung,
        OnlyFrom,
        OzNrAmBlNr,
        ByLineNumber = Number,
        ByPosnumber = Position,
        Summary = Sum,
    }
    public enum WatermarkDirection
    {
        Horizontal,
        Diagonal,
        Vertical
    }

    /// <summary>
    /// Rückgabe des Umrechnungs-Displaymodus (Darstellung und Umfang der Angabe von Umrechungen im Ausdruck)
    /// in Abhängigkeit von der Position, in der die Umrechnung ausgegeben werden soll.
    /// Dies soll dabei helfen, dass Umrechnungen nur an den Positionen gedruckt werden, an denen sie auch wirklich relevant
    /// sind (z.B. Sammelposition am oberen Ende einer Gruppe, nicht an jeder Position der Gruppe oder in jedem Zwischenitem)
    /// </summary>
    /// <param name="typ">PosTyp der Position</param>
    /// <param name="dp">DruckParamsPositionAbrechnung-Objekt mit aktuellen Values</param>
    /// <returns>UmrechnungDisplayMode</returns>
    public static UmrechnungDisplayMode TypToUmrechnungDisplayMode(PosTyp typ, DruckParamsPositionAbrechnung dp)
    {
        // Maps each group level to its own setting: Hg and Og are the levels above Lg, and Ulg to
        // UuuUlg are the four levels below it. PosTyp.None stands for the end sum.
        if (typ == PosTyp.Hg)
        {
            return dp.PrintUmrechnungSupLevel2;
        }
        else if (typ == PosTyp.Og)
        {
            return dp.PrintUmrechnungSupLevel1;
        }
        else if (typ == PosTyp.Lg)
        {
            return dp.PrintUmrechnung;
        }
        else if (typ == PosTyp.Ulg)
        {
            return dp.PrintUmrechnungSubLevel1;
        }
        else if (typ == PosTyp.UUlg)
        {
            return dp.PrintUmrechnungSubLevel2;
        }
        else if (typ == PosTyp.UuUlg)
        {
            return dp.PrintUmrechnungSubLevel3;
        }
        else if (typ == PosTyp.UuuUlg)
        {
            return dp.PrintUmrechnungSubLevel4;
        }
        else if (typ == PosTyp.None)
        {
            return dp.PrintUmrechnungEndSum;
        }

        // Any other type, including single positions, prints no conversion.
        return UmrechnungDisplayMode.None;
    }

    /// <summary>
    /// Every output type except None shows the common settings.
    /// </summary>
    public static bool ShowCommonForFilter(PrintOutputType filter)
    {
        switch(filter)
        {
            case PrintOutputType.None:
                return false;

            default:
                return true;
        }
    }

    public static bool ShowEinheitForFilter(PrintOutputType filter)
    {
        switch (filter)
        {
            // The types listed here have no unit filter, so the unit settings are hidden for them.
            case PrintOutputType.None:
            case PrintOutputType.Error:
                // Berichte ohne Einheitenfilter
            case PrintOutputType.Bauzeitplan:
            case PrintOutputType.PunkteBewertung:
            case PrintOutputType.SiGeMassnahmenplan:
            case PrintOutputType.SiGeMassnahmenCommon:
            case PrintOutputType.SiGeMassnahmenFuture:
            case PrintOutputType.SektionsProtokoll:

            case PrintOutputType.Protokolle:
                return false;

            default:
                return true;
        }
    }
}
