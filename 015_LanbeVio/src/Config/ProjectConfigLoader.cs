/*
 * Reads a project settings XML file into a ProjectConfig. It walks the root's direct children by
 * name and hands each one to a dedicated reader that builds one settings object. Print parameter
 * readers are layered: a specific reader first offers each child to the reader for its base
 * parameter type (ReadParams, then ReadDruckParams, then ReadDruckParamsPosition with its Lv,
 * Spiegel, SiGe or MbProtocol extensions). It only handles the child itself when every lower layer
 * returns false. Names no layer claims go to Ae.AddUnknownNodeErrorDebug with the file path and
 * are skipped. After the whole loop, VersionAdaption upgrades configs older than version 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using DevExpress.XtraCharts;

namespace LanbeVio.Config
{
    /// <summary>
    /// Adds the project-file element dispatch on top of XmlConfigLoader, which supplies FilePath,
    /// Doc, Ae and the primitive readers (ReadInt, ReadBool, ReadDecimal, ReadEnum, ReadParams,
    /// ReadStringList and others). One instance reads one file, and Run leaves the parsed document
    /// in the inherited Doc field.
    /// </summary>
    public class ProjectConfigLoader : XmlConfigLoader
    {
        /// <summary>
        /// Hands the file path and the AvaError instance straight to the base loader. Nothing is
        /// read until Run is called, so constructing a loader for a missing file does not fail.
        /// </summary>
        public ProjectConfigLoader(string filePath, AvaError ae) : base(filePath, ae) { }

        /// <summary>
        /// Returns the populated config, or null when the file does not exist or the document has
        /// no root element. XDocument.Load throws on XML that is not well formed, and that
        /// exception is not caught here. Children are read in document order, so when an element
        /// name appears twice, the later occurrence overwrites what the earlier one assigned.
        /// </summary>
        public ProjectConfig Run()
        {
            // The config object is created first; on either early return below it is dropped and
            // null is returned in its place.
            ProjectConfig result = new ProjectConfig();
            // The existence check happens before any parsing. Callers must therefore treat a null
            // result as "no project config" rather than as an error report.
            if (!File.Exists(FilePath)) return null;

            // Doc is an inherited field, so the parsed tree stays reachable on the loader after
            // Run returns.
            Doc = XDocument.Load(FilePath);
            // An empty document without a root element also yields null instead of an empty
            // config.
            if (Doc.Root == null) return null;

            // Only direct children of the root are dispatched here; nested structure is handled
            // inside the reader each case calls.
            foreach (XElement childEl in Doc.Root.Elements())
            {
                // Names are matched as the full XName string. A namespaced element would turn into
                // "{namespace}Local" and match no case, so it would be reported as unknown.
                switch (childEl.Name.ToString())
                {
                    // The inherited version check runs before the number is stored in
                    // result.Version, so the check sees the raw element first.
                    case "Version":
                        VersionOkOrException(childEl);
                        // The stored version decides whether VersionAdaption changes anything
                        // after the loop. For example, a file with Version 2 gets its HeaderFooter
                        // settings redistributed and its Version raised to 3.
                        result.Version = ReadInt(childEl);
                        break;
                    case "DisplayName":
                        // Plain text elements like DisplayName are stored exactly as
                        // XElement.Value returns them, with no trimming or conversion.
                        result.DisplayName = childEl.Value;
                        break;
                    case "DpAngebot":
                        result.DpAngebot = ReadDruckParamsPositionLvAngebot(childEl);
                        break;
                    case "DpAusschreibung":
                        result.DpAusschreibung = ReadDruckParamsPositionLvAusschreibung(childEl);
                        break;
                    case "DpPosSpiegel":
                        result.DpPosSpiegel = ReadDruckParamsPositionSpiegel(childEl);
                        break;
                    case "DpKostenschaetzung":
                        result.DpKostenschaetzung = ReadDruckParamsPositionKosten(childEl);
                        break;
                    // Both casings map to the same property, so either spelling loads. If both
                    // appear, the one later in the file wins.
                    case "DpAuftragsLv":
                    case "DpAuftragslv":
                        result.DpAuftragsLv = ReadDruckParamsPositionLvAuftrag(childEl);
                        break;
                    case "DpBauzeitplan":
                        result.DpBauzeitplan = ReadDruckParamsBauzeitplan(childEl);
                        break;
                    case "DpSpiegelSonderauswertung":
                        result.DpSpiegelSonderauswertung = ReadDruckParamsPositionSpiegelSonderauswertung(childEl);
                        break;
                    case "DpBieterLueckenVergleich":
                        result.DpBieterLueckenVergleich = ReadDruckParamsPositionBieterLueckenVergleich(childEl);
                        break;
                    case "DpStammdaten":
                        result.DpStammdaten = ReadDruckParamsPositionStammdaten(childEl);
                        break;
                    case "DpPreistabelle":
                        result.DpPreistabelle = ReadDruckParamsPositionPreistabelle(childEl);
                        break;
                    // "DpProtokoll" is an accepted alternative name and fills DpLvProtokoll just
                    // as "DpLvProtokoll" does.
                    case "DpProtokoll":
                    case "DpLvProtokoll":
                        result.DpLvProtokoll = ReadDruckParamsPositionLvProtokoll(childEl);
                        break;
                    case "DpPositionPunkte":
                        result.DpPositionPunkte = ReadDruckParamsPositionPunkteBewertung(childEl);
                        break;
                    case "DpMbProtokoll":
                        result.DpMbProtokoll = ReadDruckParamsMbProtocol(childEl);
                        break;
                    case "DpKalkulationKalkulationK2":
                        result.DpKalkulationKalkulationK2 = ReadDruckParamsKalkulationK2(childEl);
                        break;
                    case "DpKalkulationKalkulationK3":
                        result.DpKalkulationKalkulationK3 = ReadDruckParamsKalkulationK3(childEl);
                        break;
                    case "DpKalkulationKalkulationK4":
                        result.DpKalkulationKalkulationK4 = ReadDruckParamsKalkulationK4(childEl);
                        break;
                    case "DpKalkulationKalkulationK6":
                        result.DpKalkulationKalkulationK6 = ReadDruckParamsKalkulationK6(childEl);
                        break;
                    case "DpKalkulationKalkulationK7":
                        result.DpKalkulationKalkulationK7 = ReadDruckParamsKalkulationK7(childEl);
                        break;
                    case "DpKalkulationAuswertung":
                        result.DpKalkulationAuswertung = ReadDruckParamsKalkulationAuswertung(childEl);
                        break;
                    // Abschlagsrechnung and Einzelrechnung share one reader, but each call builds
                    // its own DruckParamsPositionAbrechnung, so the two settings never share an
                    // instance.
                    case "DpAbreAbschlagsrechnung":
                        result.DpAbreAbschlagsrechnung = ReadDruckParamsPositionAbrechnung(childEl);
                        break;
                    case "DpAbreEinzelrechnung":
                        result.DpAbreEinzelrechnung = ReadDruckParamsPositionAbrechnung(childEl);
                        break;
                    // Two element names load the same Ausmassblatt settings. Their reader extends
                    // the MbProtocol layer rather than the Position layer.
                    case "DpAbreAusmassblatt":
                    case "DpAbreAmBl":
                        result.DpAbreAusmassblatt = ReadDruckParamsAusmassblatt(childEl);
                        break;
                    case "DpSollIst":
                        result.DpSollIst = ReadDruckParamsSollIst(childEl);
                        break;
                    case "DpBkiPreisumrechnung":
                        result.DpBkiPreisumrechnung = ReadDruckParamsBkiPreisumrechnung(childEl);
                        break;
                    case "DpKostenmengenAuswertung":
                        result.DpKostenmengenAuswertung = ReadDruckParamsPositionKmA(childEl);
                        break;
                    // The SiGe schedule reuses the DpBauzeitplan reader and gets an independent
                    // DruckParamsBauzeitplan of its own.
                    case "DpSiGeBauzeitplan":
                        result.DpSiGeBauzeitplan = ReadDruckParamsBauzeitplan(childEl);
                        break;
                    // The plan, common and future SiGe Massnahmen settings are all read by
                    // ReadDruckParamsPositionSiGeMassnahmen, each into a separate object.
                    case "DpSiGeMassnahmenplan":
                        result.DpSiGeMassnahmenplan = ReadDruckParamsPositionSiGeMassnahmen(childEl);
                        break;
                    case "DpSiGeMassnahmenCommon":
                        result.DpSiGeMassnahmenCommon = ReadDruckParamsPositionSiGeMassnahmen(childEl);
                        break;
                    case "DpSiGeMassnahmenFuture":
                        result.DpSiGeMassnahmenFuture = ReadDruckParamsPositionSiGeMassnahmen(childEl);
                        break;
                    case "DpSiGePruefliste":
                        result.DpSiGePruefliste = ReadDruckParamsSiGePruefliste(childEl);
                        break;
                    // Ssa combines view state with a complete nested Sonderauswertung print set
                    // under its "Sap" child.
                    case "Ssa":
                        result.Ssa = ReadSettingsSpiegelAuswertung(childEl);
                        break;
                    case "Mro":
                        result.Mro = ReadSettingsMengenRounding(childEl);
                        break;
                    case "Srs":
                        result.Srs = ReadSettingsRechnungStandard(childEl);
                        break;
                    // This project-level HeaderFooter is the source from which VersionAdaption
                    // builds the HeaderFooter of six print sets when the file is older than
                    // version 3.
                    case "HeaderFooter":
                        result.HeaderFooter = ReadHeaderFooterInfo(childEl);
                        break;
                    case "PreisIndexes":
                        result.PreisIndexes = ReadPreisIndex(childEl);
                        break;
                    // ReadEnum writes through an out argument, so every enum-typed member filled
                    // this way on ProjectConfig must be a field, not a property.
                    case "Validator":
                        ReadEnum(childEl, out result.Validator);
                        break;
                    case "LastSelectedKalkPreistabelle":
                        result.LastSelectedKalkPreistabelle = childEl.Value;
                        break;
                    case "LastSelectedSchaetzpreistabelle":
                        result.LastSelectedSchaetzpreistabelle = childEl.Value;
                        break;
                    // Two casings of the Kg file element are accepted and fill the same string.
                    case "LastSelectedKgfile":
                    case "LastSelectedKgFile":
                        result.LastSelectedKgFile = childEl.Value;
                        break;
                    case "ContactDbFile":
                        result.ContactDbFile = childEl.Value;
                        break;
                    case "Standard3DmElementDirectoryName":
                        result.Standard3DmElementDirectoryName = childEl.Value;
                        break;
                    case "LastSelectedAvaRul":
                        result.LastSelectedAvaRul = childEl.Value;
                        break;
                    case "AutoCalcMb":
                        result.AutoCalcMb = ReadBool(childEl);
                        break;
                    case "AutoCalcKalk":
                        result.AutoCalcKalk = ReadBool(childEl);
                        break;
                    case "ShowVorbemerkungskennzeichen":
                        result.ShowVorbemerkungskennzeichen = ReadBool(childEl);
                        break;
                    case "HideVarZZControls":
                        result.HideVarZZControls = ReadBool(childEl);
                        break;
                    case "ShowEstimatedSollMenge":
                        result.ShowEstimatedSollMenge = ReadBool(childEl);
                        break;
                    case "ShowVorbemerkungen":
                        result.ShowVorbemerkungen = ReadBool(childEl);
                        break;
                    case "ShowVorbemerkungenAbre":
                        result.ShowVorbemerkungenAbre = ReadBool(childEl);
                        break;
                    case "EnableKostentraegerAufteilung":
                        result.EnableKostentraegerAufteilung = ReadBool(childEl);
                        break;
                    // User variables become a VariableCollection; see ReadVariableItem for which
                    // entries produce an item.
                    case "UserVariables":
                        result.UserVariables = ReadVariableCollection(childEl);
                        break;
                    // Taxes are read as a list of TaxItem entries. LastSelectedTaxId below is read
                    // on its own as a plain int, independently of the Ids found here.
                    case "Taxes":
                        result.Taxes = ReadTaxCollection(childEl);
                        break;
                    case "LastSelectedTaxId":
                        // Only the id is stored; no lookup into the tax list happens during
                        // loading.
                        result.LastSelectedTaxId = ReadInt(childEl);
                        break;
                    case "Currency":
                        result.Currency = childEl.Value;
                        break;
                    case "LastSelectedModul":
                        ReadEnum(childEl, out result.LastSelectedModul);
                        break;
                    case "Preisanteile":
                        ReadEnum(childEl, out result.Preisanteile);
                        break;
                    case "PreisanteilNames":
                        result.PreisanteilNames = ReadPreisanteilNames(childEl);
                        break;
                    // The A2063 export flag and the version string beside it are read
                    // independently; the string is kept as raw text.
                    case "ExportForceA2063Schema":
                        result.ExportForceA2063Schema = ReadBool(childEl);
                        break;
                    case "ExportA2063Version":
                        result.ExportA2063Version = childEl.Value;
                        break;
                    // The output path settings that follow are a flag, two location enums and two
                    // custom path strings, each read independently. The paths are not checked for
                    // existence.
                    case "OutputPathsDefinedInProjectConfig":
                        result.OutputPathsDefinedInProjectConfig = ReadBool(childEl);
                        break;
                    case "StandardDtrOutputLocation":
                        ReadEnum(childEl, out result.StandardDtrOutputLocation);
                        break;
                    case "StandardPrintOutputLocation":
                        ReadEnum(childEl, out result.StandardPrintOutputLocation);
                        break;
                    case "CustomDtrOutputPath":
                        result.CustomDtrOutputPath = childEl.Value;
                        break;
                    case "CustomPrintOutputPath":
                        result.CustomPrintOutputPath = childEl.Value;
                        break;
                    // These names are recognized and discarded, so files containing them do not
                    // raise unknown-node reports. Their values are not stored anywhere in the
                    // result.
                    case "IsDirty":
                    case "Kopfzeile1":
                    case "Kopfzeile2":
                    case "Fusszeile1":
                    case "Fusszeile2":
                        // leave out
                        break;
                    // Any other name is reported with the element and file path, then skipped; the
                    // loop goes on with the next sibling.
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }

            // Adaptation waits until every element has been read. It needs both the project-level
            // HeaderFooter and the Dp* objects, and these may appear in any order in the file.
            VersionAdaption(result);

            return result;
        }

        /// <summary>
        /// Upgrades a config older than version 3 in place. For Version below 3, it sets Version to
        /// 3 and gives each of six print sets a new HeaderFooterInfo built from the project-level
        /// HeaderFooter. The six sets are Ausschreibung, AuftragsLv, Angebot, PosSpiegel,
        /// SpiegelSonderauswertung and KostenmengenAuswertung. This overwrites whatever
        /// HeaderFooter those sets read themselves. Version 3 and above pass through unchanged.
        /// </summary>
        private static void VersionAdaption(ProjectConfig config)
        {
            if (config.Version < 3)
            {
                // Setting the version marks the object as adapted, so a second call on the same
                // object changes nothing.
                config.Version = 3;

                // Each set receives its own instance from the HeaderFooterInfo constructor instead
                // of all six holding one shared reference.
                config.DpAusschreibung.HeaderFooter = new HeaderFooterInfo(config.HeaderFooter);
                config.DpAuftragsLv.HeaderFooter = new HeaderFooterInfo(config.HeaderFooter);
                config.DpAngebot.HeaderFooter = new HeaderFooterInfo(config.HeaderFooter);
                config.DpPosSpiegel.HeaderFooter = new HeaderFooterInfo(config.HeaderFooter);
                config.DpSpiegelSonderauswertung.HeaderFooter = new HeaderFooterInfo(config.HeaderFooter);
                config.DpKostenmengenAuswertung.HeaderFooter = new HeaderFooterInfo(config.HeaderFooter);
            }
        }

        /// <summary>
        /// Reads page geometry and watermark settings into a new PageFormat. Elements that are
        /// absent keep whatever the PageFormat constructor sets. Margins and page size go through
        /// ReadDecimal, the watermark font through ReadPrintFormatObject, and the transparency
        /// through ReadInt.
        /// </summary>
        private PageFormat ReadPageFormat(XElement el)
        {
            PageFormat result = new PageFormat();
            // Every child is matched on its own, so the margins can appear in any order and a
            // missing margin is simply not assigned.
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "MarginBottom":
                        result.MarginBottom = ReadDecimal(childEl);
                        break;
                    case "MarginLeft":
                        result.MarginLeft = ReadDecimal(childEl);
                        break;
                    case "MarginRight":
                        result.MarginRight = ReadDecimal(childEl);
                        break;
                    case "MarginTop":
                        result.MarginTop = ReadDecimal(childEl);
                        break;
                    case "MirrorHorizontalMargins":
                        result.MirrorHorizontalMargins = ReadBool(childEl);
                        break;
                    case "PageHeight":
                        result.PageHeight = ReadDecimal(childEl);
                        break;
                    case "PageWidth":
                        result.PageWidth = ReadDecimal(childEl);
                        break;
                    case "IsLandscape":
                        result.IsLandscape = ReadBool(childEl);
                        break;
                    case "PrintWatermark":
                        result.PrintWatermark = ReadBool(childEl);
                        break;
                    case "WatermarkText":
                        result.WatermarkText = childEl.Value;
                        break;
                    case "FontWatermark":
                        result.FontWatermark = ReadPrintFormatObject(childEl);
                        break;
                    case "WatermarkDirection":
                        ReadEnum(childEl, out result.WatermarkDirection);
                        break;
                    // The misspelled and the corrected name both fill WatermarkTransparency; if
                    // both appear, the later one wins.
                    case "WatermarkTransperancy":
                    case "WatermarkTransparency":
                        result.WatermarkTransparency = ReadInt(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Base layer for every print parameter reader. It first offers the element to the
        /// inherited ReadParams; failing that, it matches the names common to all DruckParams. It
        /// returns true when it consumed the element and false otherwise, leaving the caller to try
        /// its own names and finally report the element. Because this layer always runs first, a
        /// derived reader cannot give one of these names a different meaning.
        /// </summary>
        private bool ReadDruckParams(XElement childEl, DruckParams result)
        {
            // Names claimed by ReadParams never reach the switch below.
            if (ReadParams(childEl, result)) return true;

            switch (childEl.Name.ToString())
            {
                case "FStandard":
                    result.FStandard = ReadPrintFormatObject(childEl);
                    return true;
                // The nested Page element is read by ReadPageFormat, which reports its own unknown
                // children.
                case "Page":
                    result.Page = ReadPageFormat(childEl);
                    return true;
                case "IndentLeftCm":
                    result.IndentLeftCm = ReadDecimal(childEl);
                    return true;
                case "IndentRightCm":
                    result.IndentRightCm = ReadDecimal(childEl);
                    return true;
                case "CustomIndentLeft":
                    result.CustomIndentLeft = ReadBool(childEl);
                    return true;
                case "CustomIndentRight":
                    result.CustomIndentRight = ReadBool(childEl);
                    return true;
                case "Startseite":
                    result.Startseite = ReadInt(childEl);
                    return true;
                // Here PrintDate is a bool flag. Inside a HeaderFooter element the same name is
                // read as a date by ReadHeaderFooterInfo.
                case "PrintDate":
                    result.PrintDate = ReadBool(childEl);
                    return true;
                case "PrintTime":
                    result.PrintTime = ReadBool(childEl);
                    return true;
                case "PrintDateContent":
                    // Enum values go through ReadEnum, whose out argument is the PrintDateContent
                    // field itself.
                    ReadEnum(childEl, out result.PrintDateContent);
                    return true;
                case "PrintSpaltenueberschrift":
                    result.PrintSpaltenueberschrift = ReadBool(childEl);
                    return true;
                case "Currency":
                    result.Currency = childEl.Value;
                    return true;
                case "CurrencyPrint":
                    result.CurrencyPrint = childEl.Value;
                    return true;
                case "PrintSecondCurrency":
                    result.PrintSecondCurrency = ReadBool(childEl);
                    return true;
                case "SecondCurrency":
                    result.SecondCurrency = childEl.Value;
                    return true;
                case "SecondCurrencyPrint":
                    result.SecondCurrencyPrint = childEl.Value;
                    return true;
                case "StichwortCapitalized":
                    result.StichwortCapitalized = ReadBool(childEl);
                    return true;
                case "PrintFormatUmbruch":
                    ReadEnum(childEl, out result.PrintFormatUmbruch);
                    return true;
                case "FirstPrintLanguage":
                    result.FirstPrintLanguage = childEl.Value;
                    return true;
                case "PrintSecondLanguage":
                    result.PrintSecondLanguage = ReadBool(childEl);
                    return true;
                case "PrintSecondLanguageHorizontal":
                    result.PrintSecondLanguageHorizontal = ReadBool(childEl);
                    return true;
                case "SecondPrintLanguage":
                    result.SecondPrintLanguage = childEl.Value;
                    return true;
                case "ResourceFileSecondLanguage":
                    result.ResourceFileSecondLanguage = childEl.Value;
                    return true;
                // Returning false rather than reporting lets the calling layer try its own names
                // before anything is flagged as unknown.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the end-summary options: bool flags for sums, discounts, tax and Skonto, page
        /// break and variants. It also reads a print flag and a background color string per level:
        /// Hg, Og, Lg, Ulg, L3 to L5 and Kg1 to Kg3.
        /// </summary>
        private SettingsEndZusammenstellung ReadSettingsEndZusammenstellung(XElement el)
        {
            SettingsEndZusammenstellung result = new SettingsEndZusammenstellung();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "PrintEndSumme":
                        result.PrintEndSumme = ReadBool(childEl);
                        break;
                    case "PrintEndZusammenstellung":
                        result.PrintEndZusammenstellung = ReadBool(childEl);
                        break;
                    case "PrintEndNachlass":
                        result.PrintEndNachlass = ReadBool(childEl);
                        break;
                    case "PrintTax":
                        result.PrintTax = ReadBool(childEl);
                        break;
                    case "PrintSkonto":
                        result.PrintSkonto = ReadBool(childEl);
                        break;
                    case "PrintSkontoVonNetto":
                        result.PrintSkontoVonNetto = ReadBool(childEl);
                        break;
                    case "PageBreakEndZusammenstellung":
                        result.PageBreakEndZusammenstellung = ReadBool(childEl);
                        break;
                    case "PrintAllVarianten":
                        result.PrintAllVarianten = ReadBool(childEl);
                        break;
                    // Background colors are stored as the element text; this reader does not parse
                    // or convert them.
                    case "BgColorHgString":
                        result.BgColorHgString = childEl.Value;
                        break;
                    case "BgColorOgString":
                        result.BgColorOgString = childEl.Value;
                        break;
                    case "BgColorLgString":
                        result.BgColorLgString = childEl.Value;
                        break;
                    case "BgColorUlgString":
                        result.BgColorUlgString = childEl.Value;
                        break;
                    case "BgColorL3String":
                        result.BgColorL3String = childEl.Value;
                        break;
                    case "BgColorL4String":
                        result.BgColorL4String = childEl.Value;
                        break;
                    case "BgColorL5String":
                        result.BgColorL5String = childEl.Value;
                        break;
                    case "BgColorKg1String":
                        result.BgColorKg1String = childEl.Value;
                        break;
                    case "BgColorKg2String":
                        result.BgColorKg2String = childEl.Value;
                        break;
                    case "BgColorKg3String":
                        result.BgColorKg3String = childEl.Value;
                        break;
                    case "PrintHg":
                        result.PrintHg = ReadBool(childEl);
                        break;
                    case "PrintOg":
                        result.PrintOg = ReadBool(childEl);
                        break;
                    case "PrintLg":
                        result.PrintLg = ReadBool(childEl);
                        break;
                    case "PrintUlg":
                        result.PrintUlg = ReadBool(childEl);
                        break;
                    case "PrintL3":
                        result.PrintL3 = ReadBool(childEl);
                        break;
                    case "PrintL4":
                        result.PrintL4 = ReadBool(childEl);
                        break;
                    case "PrintL5":
                        result.PrintL5 = ReadBool(childEl);
                        break;
                    case "PrintKg1":
                        result.PrintKg1 = ReadBool(childEl);
                        break;
                    case "PrintKg2":
                        result.PrintKg2 = ReadBool(childEl);
                        break;
                    case "PrintKg3":
                        result.PrintKg3 = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Second layer, for position-based print sets. It tries ReadDruckParams first, then
        /// handles position fonts, position filters, numbering, group sums, discounts, page breaks,
        /// Kg options and documents. For any other name it returns false, so
        /// ReadDruckParamsPositionLv, ReadDruckParamsPositionSpiegel, ReadDruckParamsPositionSiGe
        /// or a direct caller can continue.
        /// </summary>
        private bool ReadDruckParamsPosition(XElement childEl, DruckParamsPosition result)
        {
            // Going through ReadDruckParams first means common names like Page or FStandard are
            // handled identically for every position set.
            if (ReadDruckParams(childEl, result)) return true;

            switch (childEl.Name.ToString())
            {
                case "FPositionsnummer":
                    result.FPositionsnummer = ReadPrintFormatObject(childEl);
                    return true;
                case "FStichwort":
                    result.FStichwort = ReadPrintFormatObject(childEl);
                    return true;
                case "FMengeEinheit":
                    result.FMengeEinheit = ReadPrintFormatObject(childEl);
                    return true;
                case "FKommentar":
                    result.FKommentar = ReadPrintFormatObject(childEl);
                    return true;
                case "FLangtext":
                    result.FLangtext = ReadPrintFormatObject(childEl);
                    return true;
                case "PrintPositionen":
                    result.PrintPositionen = ReadBool(childEl);
                    return true;
                case "PrintUnusedPositions":
                    result.PrintUnusedPositions = ReadBool(childEl);
                    return true;
                // Both spellings are accepted and discarded. Returning true suppresses the
                // unknown-node report without storing anything.
                case "PrintUnneccessaryPositions":
                case "PrintUnnecessaryPositions":
                    return true;
                case "PosRestrictionGroupIndex":
                    result.PosRestrictionGroupIndex = childEl.Value;
                    return true;
                case "PosRestrictionEnabled":
                    result.PosRestrictionEnabled = ReadBool(childEl);
                    return true;
                case "PrintGroupHeadlines":
                    result.PrintGroupHeadlines = ReadBool(childEl);
                    return true;
                case "PrintOnlyWesentliche":
                    result.PrintOnlyWesentliche = ReadBool(childEl);
                    return true;
                case "UnderlineWesentliche":
                    result.UnderlineWesentliche = ReadBool(childEl);
                    return true;
                // The legacy separator is applied to the PosNumberFormat object present at that
                // moment. If a PosNumberFormat element comes later in the same parent, it replaces
                // that object and the separator applied here is lost. If PosNumberFormat came
                // first, this call adjusts the format just read.
                case "PosTrennzeichen":
                    result.PosTrennzeichen = childEl.Value;
                    result.PosNumberFormat.ApplyLegacySeparator(childEl.Value);
                    return true;
                // Replaces the whole PosNumberFormat object; see the PosTrennzeichen case for why
                // element order matters.
                case "PosNumberFormat":
                    result.PosNumberFormat = ReadPrintPositionNumberFormat(childEl);
                    return true;
                case "ZusatzpositionsKennzeichen":
                    result.ZusatzpositionsKennzeichen = childEl.Value;
                    return true;
                case "PrintVorbemerkungskennzeichen":
                    result.PrintVorbemerkungskennzeichen = ReadBool(childEl);
                    return true;
                case "Vorbemerkungskennzeichen":
                    result.Vorbemerkungskennzeichen = childEl.Value;
                    return true;
                case "PrintModeNummer":
                    ReadEnum(childEl, out result.PrintModeNummer);
                    return true;
                case "PrintHgInNumber":
                    result.PrintHgInNumber = ReadBool(childEl);
                    return true;
                case "PrintOgInNumber":
                    result.PrintOgInNumber = ReadBool(childEl);
                    return true;
                case "PrintModeOg":
                    ReadEnum(childEl, out result.PrintModeOg);
                    return true;
                case "PrintOgEinzelmengenOgNumber":
                    result.PrintOgEinzelmengenOgNumber = ReadBool(childEl);
                    return true;
                case "PrintModeLangtext":
                    ReadEnum(childEl, out result.PrintModeLangtext);
                    return true;
                case "PrintKommentar":
                    result.PrintKommentar = ReadBool(childEl);
                    return true;
                case "PrintNotiz":
                    result.PrintNotiz = ReadBool(childEl);
                    return true;
                case "PrintLueckentexte":
                    result.PrintLueckentexte = ReadBool(childEl);
                    return true;
                case "PrintMenge":
                    result.PrintMenge = ReadBool(childEl);
                    return true;
                case "PrintAkzMengen":
                    result.PrintAkzMengen = ReadBool(childEl);
                    return true;
                case "PrintMengeMb":
                    result.PrintMengeMb = ReadBool(childEl);
                    return true;
                case "PrintToc":
                    ReadEnum(childEl, out result.PrintToc);
                    return true;
                case "PrintTocSecondLevel":
                    result.PrintTocSecondLevel = ReadBool(childEl);
                    return true;
                // The nested end-summary settings have their own reader, which reports its unknown
                // children itself.
                case "SettingsEndZus":
                    result.SettingsEndZus = ReadSettingsEndZusammenstellung(childEl);
                    return true;
                case "PrintHgSumme":
                    result.PrintHgSumme = ReadBool(childEl);
                    return true;
                case "PrintHgZusammenstellung":
                    result.PrintHgZusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintHgNachlass":
                    result.PrintHgNachlass = ReadBool(childEl);
                    return true;
                case "PrintOgSumme":
                    result.PrintOgSumme = ReadBool(childEl);
                    return true;
                case "PrintOgZusammenstellung":
                    result.PrintOgZusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintOgNachlass":
                    result.PrintOgNachlass = ReadBool(childEl);
                    return true;
                case "PrintLgSumme":
                    result.PrintLgSumme = ReadBool(childEl);
                    return true;
                case "PrintLgZusammenstellung":
                    result.PrintLgZusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintLgNachlass":
                    result.PrintLgNachlass = ReadBool(childEl);
                    return true;
                case "PrintUlgSumme":
                    result.PrintUlgSumme = ReadBool(childEl);
                    return true;
                case "PrintUlgZusammenstellung":
                    result.PrintUlgZusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintUlgNachlass":
                    result.PrintUlgNachlass = ReadBool(childEl);
                    return true;
                case "PrintL3Summe":
                    result.PrintL3Summe = ReadBool(childEl);
                    return true;
                case "PrintL3Zusammenstellung":
                    result.PrintL3Zusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintL4Summe":
                    result.PrintL4Summe = ReadBool(childEl);
                    return true;
                case "PrintL4Zusammenstellung":
                    result.PrintL4Zusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintL5Summe":
                    result.PrintL5Summe = ReadBool(childEl);
                    return true;
                case "SummarizeNachlass":
                    result.SummarizeNachlass = ReadBool(childEl);
                    return true;
                case "PageBreakHg":
                    result.PageBreakHg = ReadBool(childEl);
                    return true;
                case "PageBreakOg":
                    result.PageBreakOg = ReadBool(childEl);
                    return true;
                case "PageBreakLg":
                    result.PageBreakLg = ReadBool(childEl);
                    return true;
                case "PageBreakUlg":
                    result.PageBreakUlg = ReadBool(childEl);
                    return true;
                case "PrintByKgs":
                    result.PrintByKgs = ReadBool(childEl);
                    return true;
                case "PrintKgL1Sum":
                    result.PrintKgL1Sum = ReadBool(childEl);
                    return true;
                case "PrintKgL1Zusammenstellung":
                    result.PrintKgL1Zusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintKgL2Sum":
                    result.PrintKgL2Sum = ReadBool(childEl);
                    return true;
                case "PrintKgL2Zusammenstellung":
                    result.PrintKgL2Zusammenstellung = ReadBool(childEl);
                    return true;
                case "PrintKgL3Sum":
                    result.PrintKgL3Sum = ReadBool(childEl);
                    return true;
                case "PrintKgBold":
                    result.PrintKgBold = ReadBool(childEl);
                    return true;
                case "PrintSumKgLevel1":
                    result.PrintSumKgLevel1 = ReadBool(childEl);
                    return true;
                case "PrintSumKgLevel2":
                    result.PrintSumKgLevel2 = ReadBool(childEl);
                    return true;
                case "PrintSumKgLevel3":
                    result.PrintSumKgLevel3 = ReadBool(childEl);
                    return true;
                case "PageBreakKg1":
                    result.PageBreakKg1 = ReadBool(childEl);
                    return true;
                case "PageBreakKg2":
                    result.PageBreakKg2 = ReadBool(childEl);
                    return true;
                case "PageBreakKg3":
                    result.PageBreakKg3 = ReadBool(childEl);
                    return true;
                case "PrintDocuments":
                    result.PrintDocuments = ReadBool(childEl);
                    return true;
                // Documents become a string list via ReadStringList, with "string" passed as the
                // item name argument.
                case "Documents":
                    result.Documents = ReadStringList(childEl, "string");
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the separator strings printed after each numbering level, from AfterHg down to
        /// AfterUuuUlg and after the Grundposition. Each is stored as the element text without
        /// conversion. This reader is shared by the Position layer and the K7 Kalkulation set.
        /// </summary>
        private PrintPositionNumberFormat ReadPrintPositionNumberFormat(XElement el)
        {
            PrintPositionNumberFormat result = new PrintPositionNumberFormat();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "AfterHg":
                        result.AfterHg = childEl.Value;
                        break;
                    case "AfterOg":
                        result.AfterOg = childEl.Value;
                        break;
                    case "AfterLg":
                        result.AfterLg = childEl.Value;
                        break;
                    case "AfterUlg":
                        result.AfterUlg = childEl.Value;
                        break;
                    case "AfterUUlg":
                        result.AfterUUlg = childEl.Value;
                        break;
                    case "AfterUuUlg":
                        result.AfterUuUlg = childEl.Value;
                        break;
                    case "AfterUuuUlg":
                        result.AfterUuuUlg = childEl.Value;
                        break;
                    case "AfterGrundposition":
                        result.AfterGrundposition = childEl.Value;
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Third layer, for LV-style documents. It tries ReadDruckParamsPosition first, then reads
        /// the four Luecken formats, HeaderFooter, cover page and closing text options, currency
        /// display, Preisleiste settings and Mb formula options. The Angebot, Ausschreibung,
        /// Kosten, Auftrag, BieterLueckenVergleich and LvProtokoll readers build on it.
        /// </summary>
        private bool ReadDruckParamsPositionLv(XElement childEl, DruckParamsPositionLv result)
        {
            // A name known to the Position or DruckParams layer returns here immediately, before
            // the LV names are checked.
            if (ReadDruckParamsPosition(childEl, result)) return true;

            switch (childEl.Name.ToString())
            {
                // Each Luecken element is passed to ReadLueckenFormatObject together with the
                // LueckenType constant that matches its name (Ab, Al, Bl or Bo).
                case "LueckenAB":
                    result.LueckenAB = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Ab);
                    return true;
                case "LueckenAL":
                    result.LueckenAL = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Al);
                    return true;
                case "LueckenBL":
                    result.LueckenBL = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Bl);
                    return true;
                case "LueckenBO":
                    result.LueckenBO = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Bo);
                    return true;
                // Each LV print set reads its own HeaderFooter. For files before version 3,
                // VersionAdaption later replaces it for Ausschreibung, AuftragsLv and Angebot.
                case "HeaderFooter":
                    result.HeaderFooter = ReadHeaderFooterInfo(childEl);
                    return true;
                case "PrintDeckblatt":
                    result.PrintDeckblatt = ReadBool(childEl);
                    return true;
                case "LimitDeckblattPages":
                    result.LimitDeckblattPages = ReadInt(childEl);
                    return true;
                case "PrintAngebotsbestimmungen":
                    result.PrintAngebotsbestimmungen = ReadBool(childEl);
                    return true;
                case "PrintLbVertragsbestimmungen":
                    result.PrintLbVertragsbestimmungen = ReadBool(childEl);
                    return true;
                case "PrintSchlusstext":
                    result.PrintSchlusstext = ReadBool(childEl);
                    return true;
                case "PrintSchlusstextPageBreak":
                    result.PrintSchlusstextPageBreak = ReadBool(childEl);
                    return true;
                case "PrintPreisbasisDate":
                    result.PrintPreisbasisDate = ReadBool(childEl);
                    return true;
                case "PrintAngebotsfrist":
                    result.PrintAngebotsfrist = ReadBool(childEl);
                    return true;
                case "PrintCurrencyInHeader":
                    result.PrintCurrencyInHeader = ReadBool(childEl);
                    return true;
                case "PrintVariantengruppe":
                    result.PrintVariantengruppe = ReadBool(childEl);
                    return true;
                case "PrintSummenvarianten":
                    result.PrintSummenvarianten = ReadBool(childEl);
                    return true;
                case "PrintUebertrag":
                    result.PrintUebertrag = ReadBool(childEl);
                    return true;
                case "PrintPreisleiste":
                    result.PrintPreisleiste = ReadBool(childEl);
                    return true;
                case "PrintPreisleistenArt":
                    ReadEnum(childEl, out result.PrintPreisleistenArt);
                    return true;
                case "SpacingBeforePreisleiste":
                    result.SpacingBeforePreisleiste = ReadDecimal(childEl);
                    return true;
                case "SpacingAfterPreisleiste":
                    result.SpacingAfterPreisleiste = ReadDecimal(childEl);
                    return true;
                case "PrintCurrencyInPreisleiste":
                    result.PrintCurrencyInPreisleiste = ReadBool(childEl);
                    return true;
                case "PrintSecondCurrencyPreisleisten":
                    result.PrintSecondCurrencyPreisleisten = ReadBool(childEl);
                    return true;
                case "PrintSecondCurrencySum":
                    result.PrintSecondCurrencySum = ReadBool(childEl);
                    return true;
                case "PrintMbCatalogueFormelComponents":
                    result.PrintMbCatalogueFormelComponents = ReadBool(childEl);
                    return true;
                case "PrintMbElementFormelComponents":
                    result.PrintMbElementFormelComponents = ReadBool(childEl);
                    return true;
                case "FMbContent":
                    result.FMbContent = ReadPrintFormatObject(childEl);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads Angebot print parameters: everything the LV layers know, plus FPreis and
        /// UseEstimatedSollMengen. HeaderLine2AutomaticFill is accepted and ignored. Most top-level
        /// Dp readers share this loop shape: the layered bool reader gets the first try, and only
        /// unclaimed names reach the local switch and then the unknown-node report.
        /// </summary>
        private DruckParamsPositionLvAngebot ReadDruckParamsPositionLvAngebot(XElement el)
        {
            DruckParamsPositionLvAngebot result = new DruckParamsPositionLvAngebot();
            foreach (XElement childEl in el.Elements())
            {
                // continue skips the local switch, so a name claimed by a lower layer is never
                // reported as unknown.
                if (ReadDruckParamsPositionLv(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    // Accepted so that older files do not produce unknown-node reports; nothing is
                    // stored.
                    case "HeaderLine2AutomaticFill":
                        // Leave out
                        break;
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "UseEstimatedSollMengen":
                        result.UseEstimatedSollMengen = ReadBool(childEl);
                        break;
                    // Only names that no layer and no local case recognizes arrive here.
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Ausschreibung parameters: the LV layers plus the Preisleiste font and the label texts of
        /// three Preisanteil columns and the unit price column.
        /// </summary>
        private DruckParamsPositionLvAusschreibung ReadDruckParamsPositionLvAusschreibung(XElement el)
        {
            DruckParamsPositionLvAusschreibung result = new DruckParamsPositionLvAusschreibung();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionLv(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    // FPreisleiste is local to this set; other sets use FPreis for their price
                    // font.
                    case "FPreisleiste":
                        result.FPreisleiste = ReadPrintFormatObject(childEl);
                        break;
                    case "Preisanteil1Leiste":
                        result.Preisanteil1Leiste = childEl.Value;
                        break;
                    case "Preisanteil2Leiste":
                        result.Preisanteil2Leiste = childEl.Value;
                        break;
                    case "Preisanteil3Leiste":
                        result.Preisanteil3Leiste = childEl.Value;
                        break;
                    case "EinheitspreisLeiste":
                        result.EinheitspreisLeiste = childEl.Value;
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Spiegel layer. It tries ReadDruckParamsPosition first, then handles comparison-report
        /// options: price fonts, overview, deviation references, bidder ordering, weighted coloring
        /// and the Summenblatt lines. It returns false for other names so
        /// ReadDruckParamsPositionSpiegelSonderauswertung can extend it. Despite its name, the
        /// parameter el is a single child element, not the container.
        /// </summary>
        private bool ReadDruckParamsPositionSpiegel(XElement el, DruckParamsPositionSpiegel result)
        {
            // The Spiegel set skips the LV layer, so HeaderFooter and PrintPreisbasisDate are
            // handled in this switch instead.
            if (ReadDruckParamsPosition(el, result)) return true;

            switch (el.Name.ToString())
            {
                case "HeaderFooter":
                    result.HeaderFooter = ReadHeaderFooterInfo(el);
                    return true;
                case "FPreis":
                    result.FPreis = ReadPrintFormatObject(el);
                    return true;
                case "FBestPreis":
                    result.FBestPreis = ReadPrintFormatObject(el);
                    return true;
                case "FMaxPreis":
                    result.FMaxPreis = ReadPrintFormatObject(el);
                    return true;
                case "FTitleOverview":
                    result.FTitleOverview = ReadPrintFormatObject(el);
                    return true;
                case "EnterPreisanteile":
                    result.EnterPreisanteile = ReadBool(el);
                    return true;
                case "EnterEinheitspreise":
                    result.EnterEinheitspreise = ReadBool(el);
                    return true;
                case "EnterPositionspreise":
                    result.EnterPositionspreise = ReadBool(el);
                    return true;
                case "PrintMittelMinMax":
                    result.PrintMittelMinMax = ReadBool(el);
                    return true;
                case "PrintEinheitspreis":
                    result.PrintEinheitspreis = ReadBool(el);
                    return true;
                case "PrintPreisanteileAbsolut":
                    result.PrintPreisanteileAbsolut = ReadBool(el);
                    return true;
                case "PrintPreisanteileRelative":
                    result.PrintPreisanteileRelative = ReadBool(el);
                    return true;
                case "CalculatePosWise":
                    result.CalculatePosWise = ReadBool(el);
                    return true;
                case "PrintPositionNachlass":
                    result.PrintPositionNachlass = ReadBool(el);
                    return true;
                case "PrintOverviewGraphic":
                    result.PrintOverviewGraphic = ReadBool(el);
                    return true;
                case "PrintOverviewTable":
                    result.PrintOverviewTable = ReadBool(el);
                    return true;
                case "PrintOverviewAllVarianten":
                    result.PrintOverviewAllVarianten = ReadBool(el);
                    return true;
                case "PrintVariantenNotiz":
                    result.PrintVariantenNotiz = ReadBool(el);
                    return true;
                case "PrintBieterNotiz":
                    result.PrintBieterNotiz = ReadBool(el);
                    return true;
                case "PrintSummenblattUseTotalDiscount":
                    result.PrintSummenblattUseTotalDiscount = ReadBool(el);
                    return true;
                case "PrintGroupSums":
                    result.PrintGroupSums = ReadBool(el);
                    return true;
                case "PrintTheoreticalMinPreis":
                    result.PrintTheoreticalMinPreis = ReadBool(el);
                    return true;
                case "PrintPositionspreisAbsolut":
                    result.PrintPositionspreisAbsolut = ReadBool(el);
                    return true;
                case "PrintPositionspreisRelative":
                    result.PrintPositionspreisRelative = ReadBool(el);
                    return true;
                case "PrintPositionspreisGraphical":
                    result.PrintPositionspreisGraphical = ReadBool(el);
                    return true;
                case "PrintPositionspreisEventual":
                    result.PrintPositionspreisEventual = ReadBool(el);
                    return true;
                // Each reference enum has a bidder number beside it; the two are read
                // independently and not compared here.
                case "PositionspreisPercentReference":
                    ReadEnum(el, out result.PositionspreisPercentReference);
                    return true;
                case "PositionspreisPercentReferenceBieterNumber":
                    result.PositionspreisPercentReferenceBieterNumber = ReadInt(el);
                    return true;
                case "PrintPositionDeviationAbsolut":
                    result.PrintPositionDeviationAbsolut = ReadBool(el);
                    return true;
                case "PrintPositionDeviationAbsolutEp":
                    result.PrintPositionDeviationAbsolutEp = ReadBool(el);
                    return true;
                case "PrintPositionDeviationRelative":
                    result.PrintPositionDeviationRelative = ReadBool(el);
                    return true;
                case "DeviationPercentReference":
                    ReadEnum(el, out result.DeviationPercentReference);
                    return true;
                case "DeviationPercentReferenceBieterNumber":
                    result.DeviationPercentReferenceBieterNumber = ReadInt(el);
                    return true;
                case "CompactLayout":
                    result.CompactLayout = ReadBool(el);
                    return true;
                case "CustomBieterDisplaySortOrder":
                    result.CustomBieterDisplaySortOrder = ReadBool(el);
                    return true;
                // The lowercase "bieterDisplayOrder" and "BieterDisplayCustomSortOrder" both fill
                // the same int list through ReadIntList.
                case "bieterDisplayOrder":
                case "BieterDisplayCustomSortOrder":
                    result.BieterDisplayCustomSortOrder = ReadIntList(el);
                    return true;
                case "PreisanteilMode":
                    ReadEnum(el, out result.PreisanteilMode);
                    return true;
                case "GraphPrintWeightedColoring":
                    result.GraphPrintWeightedColoring = ReadBool(el);
                    return true;
                // The yellow and red thresholds are two separate decimals; no ordering between
                // them is enforced here.
                case "WeightedColoringYellow":
                    result.WeightedColoringYellow = ReadDecimal(el);
                    return true;
                case "WeightedColoringRed":
                    result.WeightedColoringRed = ReadDecimal(el);
                    return true;
                case "SortAfterPrices":
                    result.SortAfterPrices = ReadBool(el);
                    return true;
                case "PrintPreisbasisDate":
                    result.PrintPreisbasisDate = ReadBool(el);
                    return true;
                case "PrintSummenblatt":
                    result.PrintSummenblatt = ReadBool(el);
                    return true;
                // Each Summenblatt statistic line (minimum, mean, maximum) gets its own
                // StatLineFormat from ReadStatLineFormat.
                case "StatLineSummenblattMinimum":
                    result.StatLineSummenblattMinimum = ReadStatLineFormat(el);
                    return true;
                case "StatLineSummenblattMittelwert":
                    result.StatLineSummenblattMittelwert = ReadStatLineFormat(el);
                    return true;
                case "StatLineSummenblattMaximum":
                    result.StatLineSummenblattMaximum = ReadStatLineFormat(el);
                    return true;
                case "PrintSummenBlattAngebotssumme":
                    result.PrintSummenBlattAngebotssumme = ReadBool(el);
                    return true;
                case "PrintSummenBlattNachlass":
                    result.PrintSummenBlattNachlass = ReadBool(el);
                    return true;
                case "PrintSummenBlattNachlassProzent":
                    result.PrintSummenBlattNachlassProzent = ReadBool(el);
                    return true;
                case "PrintSummenBlattNettosumme":
                    result.PrintSummenBlattNettosumme = ReadBool(el);
                    return true;
                case "PrintSummenBlattUmsatzsteuer":
                    result.PrintSummenBlattUmsatzsteuer = ReadBool(el);
                    return true;
                case "PrintSummenBlattBruttosumme":
                    result.PrintSummenBlattBruttosumme = ReadBool(el);
                    return true;
                // These names are accepted and dropped. Returning true stops the unknown-node
                // report, but nothing is stored. Because SpiegelSonderauswertung goes through this
                // layer, it drops them as well.
                case "PrintSummenBlattSkonto":
                case "PrintSkonto":
                    return true;
                // Elements with these names are skipped as a whole, including any children they
                // contain.
                case "StandardFonts":
                case "PreisFonts":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Container reader for DpPosSpiegel. Every child goes to the two-parameter Spiegel layer,
        /// and whatever it declines is reported, because this set has no names beyond its layers.
        /// </summary>
        private DruckParamsPositionSpiegel ReadDruckParamsPositionSpiegel(XElement el)
        {
            DruckParamsPositionSpiegel result = new DruckParamsPositionSpiegel();
            foreach (XElement childEl in el.Elements())
            {
                // This call resolves to the two-parameter overload, which is the layer; the
                // one-parameter overload builds the result.
                if (ReadDruckParamsPositionSpiegel(childEl, result))
                {
                    continue;
                }

                // Reached only when every layer down to ReadParams has declined the element.
                Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
            }
            return result;
        }

        /// <summary>
        /// Kostenschaetzung parameters: the LV layers plus a price font and flags for minimum,
        /// average and deviation prices, unit and position prices, price shares, price basis and
        /// hiding the price index.
        /// </summary>
        private DruckParamsPositionLvKosten ReadDruckParamsPositionKosten(XElement el)
        {
            DruckParamsPositionLvKosten result = new DruckParamsPositionLvKosten();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionLv(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintMinPreis":
                        result.PrintMinPreis = ReadBool(childEl);
                        break;
                    case "PrintAvgPreis":
                        result.PrintAvgPreis = ReadBool(childEl);
                        break;
                    case "PrintDevPreis":
                        result.PrintDevPreis = ReadBool(childEl);
                        break;
                    case "PrintEinheitspreis":
                        result.PrintEinheitspreis = ReadBool(childEl);
                        break;
                    case "PrintPositionspreis":
                        result.PrintPositionspreis = ReadBool(childEl);
                        break;
                    case "PrintPreisanteile":
                        result.PrintPreisanteile = ReadBool(childEl);
                        break;
                    case "PrintPreisbasis":
                        result.PrintPreisbasis = ReadBool(childEl);
                        break;
                    case "HidePreisindex":
                        result.HidePreisindex = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Auftrags-LV parameters: the LV layers plus a headline flag, price-share flag and mode,
        /// price font and UseEstimatedSollMengen. As in the Angebot reader,
        /// HeaderLine2AutomaticFill is ignored.
        /// </summary>
        private DruckParamsPositionLvAuftrag ReadDruckParamsPositionLvAuftrag(XElement el)
        {
            DruckParamsPositionLvAuftrag result = new DruckParamsPositionLvAuftrag();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionLv(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "HeaderLine2AutomaticFill":
                        // Leave out
                        break;
                    case "PrintHeadlineAuftragsLv":
                        result.PrintHeadlineAuftragsLv = ReadBool(childEl);
                        break;
                    case "PrintPreisanteile":
                        result.PrintPreisanteile = ReadBool(childEl);
                        break;
                    case "PreisanteilMode":
                        ReadEnum(childEl, out result.PreisanteilMode);
                        break;
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "UseEstimatedSollMengen":
                        result.UseEstimatedSollMengen = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Bauzeitplan parameters build directly on ReadDruckParams and bypass the Position layer.
        /// Position-related names such as FPositionsnummer, FStichwort and PrintModeNummer are
        /// therefore handled in this local switch. It also reads calendar flags, per-level content
        /// flags and colors, user-defined start and end dates, and Bauteil and Massnahmen
        /// selection. DpBauzeitplan and DpSiGeBauzeitplan both use it.
        /// </summary>
        private DruckParamsBauzeitplan ReadDruckParamsBauzeitplan(XElement el)
        {
            DruckParamsBauzeitplan result = new DruckParamsBauzeitplan();
            foreach (XElement childEl in el.Elements())
            {
                // Only the DruckParams layer is tried, so Position-layer names that are not listed
                // below are reported as unknown here.
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FPositionsnummer":
                        result.FPositionsnummer = ReadPrintFormatObject(childEl);
                        break;
                    case "FStichwort":
                        result.FStichwort = ReadPrintFormatObject(childEl);
                        break;
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FDate":
                        result.FDate = ReadPrintFormatObject(childEl);
                        break;
                    case "FBars":
                        result.FBars = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintYear":
                        result.PrintYear = ReadBool(childEl);
                        break;
                    case "PrintMonth":
                        result.PrintMonth = ReadBool(childEl);
                        break;
                    case "PrintWeek":
                        result.PrintWeek = ReadBool(childEl);
                        break;
                    case "PrintDay":
                        result.PrintDay = ReadBool(childEl);
                        break;
                    case "PrintContentL1":
                        result.PrintContentL1 = ReadBool(childEl);
                        break;
                    case "PrintContentL2":
                        result.PrintContentL2 = ReadBool(childEl);
                        break;
                    case "PrintContentL3":
                        result.PrintContentL3 = ReadBool(childEl);
                        break;
                    case "PrintContentL4":
                        result.PrintContentL4 = ReadBool(childEl);
                        break;
                    case "PrintStichwortColumn":
                        result.PrintStichwortColumn = ReadBool(childEl);
                        break;
                    case "PrintStichwortInData":
                        result.PrintStichwortInData = ReadBool(childEl);
                        break;
                    case "ShowUserDefinedDuration":
                        result.ShowUserDefinedDuration = ReadBool(childEl);
                        break;
                    // Dates go through the inherited ReadAvaDateTime and colors through ReadColor,
                    // so their text formats are defined by the base class.
                    case "UserDefinedStartDate":
                        result.UserDefinedStartDate = ReadAvaDateTime(childEl);
                        break;
                    case "UserDefinedEndDate":
                        result.UserDefinedEndDate = ReadAvaDateTime(childEl);
                        break;
                    case "ColorL1":
                        result.ColorL1 = ReadColor(childEl);
                        break;
                    case "ColorL2":
                        result.ColorL2 = ReadColor(childEl);
                        break;
                    case "ColorL3":
                        result.ColorL3 = ReadColor(childEl);
                        break;
                    case "ColorL4":
                        result.ColorL4 = ReadColor(childEl);
                        break;
                    // Handled locally because this reader bypasses ReadDruckParamsPosition, where
                    // the same name is handled for position sets.
                    case "PrintModeNummer":
                        ReadEnum(childEl, out result.PrintModeNummer);
                        break;
                    case "PrintOnlySelectedBauteile":
                        result.PrintOnlySelectedBauteile = ReadBool(childEl);
                        break;
                    case "PrintBauteileUnited":
                        result.PrintBauteileUnited = ReadBool(childEl);
                        break;
                    // SelectedBauteile is read as a string list, alongside the flags for using
                    // only selected Bauteile or uniting them.
                    case "SelectedBauteile":
                        result.SelectedBauteile = ReadStringList(childEl, "string");
                        break;
                    case "OnlyScheduledMassnahmen":
                        result.OnlyScheduledMassnahmen = ReadBool(childEl);
                        break;
                    case "OnlyUnitedMassnahmen":
                        result.OnlyUnitedMassnahmen = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sonderauswertung extends the Spiegel layer with filters. These are relative and absolute
        /// deviation thresholds with a DeviationFilterAnd flag, a deviation reference with its
        /// bidder number, and relative group sums. They also include an Eh filter, a price range
        /// and ABC analysis settings. The reader serves both DpSpiegelSonderauswertung and Ssa.Sap.
        /// </summary>
        private DruckParamsPositionSpiegelSonderauswertung ReadDruckParamsPositionSpiegelSonderauswertung(XElement el)
        {
            DruckParamsPositionSpiegelSonderauswertung result = new DruckParamsPositionSpiegelSonderauswertung();
            foreach (XElement childEl in el.Elements())
            {
                // Every Spiegel, Position and DruckParams name is accepted here, because
                // DruckParamsPositionSpiegelSonderauswertung is passed where the Spiegel layer
                // expects its base type.
                if (ReadDruckParamsPositionSpiegel(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "SwType":
                        ReadEnum(childEl, out result.SwType);
                        break;
                    case "DeviationFilterRelative":
                        result.DeviationFilterRelative = ReadBool(childEl);
                        break;
                    case "DeviationFilterRelativeValue":
                        result.DeviationFilterRelativeValue = ReadDecimal(childEl);
                        break;
                    case "DeviationFilterAbsolute":
                        result.DeviationFilterAbsolute = ReadBool(childEl);
                        break;
                    case "DeviationFilterAbsoluteValue":
                        result.DeviationFilterAbsoluteValue = ReadDecimal(childEl);
                        break;
                    case "DeviationFilterAnd":
                        result.DeviationFilterAnd = ReadBool(childEl);
                        break;
                    case "DeviationFilterReference":
                        ReadEnum(childEl, out result.DeviationFilterReference);
                        break;
                    case "DeviationFilterReferenceBieterNumber":
                        result.DeviationFilterReferenceBieterNumber = ReadInt(childEl);
                        break;
                    case "PrintRelativeSummen":
                        result.PrintRelativeSummen = ReadBool(childEl);
                        break;
                    case "PrintHgSumRel":
                        result.PrintHgSumRel = ReadBool(childEl);
                        break;
                    case "PrintOgSumRel":
                        result.PrintOgSumRel = ReadBool(childEl);
                        break;
                    case "PrintLgSumRel":
                        result.PrintLgSumRel = ReadBool(childEl);
                        break;
                    case "PrintUlgSumRel":
                        result.PrintUlgSumRel = ReadBool(childEl);
                        break;
                    case "EhFilter":
                        ReadEnum(childEl, out result.EhFilter);
                        break;
                    case "PreisbereichFilterMinPreis":
                        result.PreisbereichFilterMinPreis = ReadDecimal(childEl);
                        break;
                    case "PreisbereichFilterMaxPreis":
                        result.PreisbereichFilterMaxPreis = ReadDecimal(childEl);
                        break;
                    case "DoAbcAnalysis":
                        result.DoAbcAnalysis = ReadBool(childEl);
                        break;
                    case "FilterAbcOnlyA":
                        result.FilterAbcOnlyA = ReadBool(childEl);
                        break;
                    case "PrintAbcWeight":
                        result.PrintAbcWeight = ReadBool(childEl);
                        break;
                    // AbcAValue and AbcBValue are two independent decimals; their relation is not
                    // checked here.
                    case "AbcAValue":
                        result.AbcAValue = ReadDecimal(childEl);
                        break;
                    case "AbcBValue":
                        result.AbcBValue = ReadDecimal(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Bidder gap comparison: the LV layers plus a gap content font and CalculatePosWise.
        /// </summary>
        private DruckParamsPositionLvBieterLueckenVergleich ReadDruckParamsPositionBieterLueckenVergleich(XElement el)
        {
            DruckParamsPositionLvBieterLueckenVergleich result = new DruckParamsPositionLvBieterLueckenVergleich();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionLv(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FLueckenContent":
                        result.FLueckenContent = ReadPrintFormatObject(childEl);
                        break;
                    case "CalculatePosWise":
                        result.CalculatePosWise = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stammdaten builds on ReadDruckParamsPosition, not the LV layer. It therefore reads the
        /// four Luecken formats and PrintLbVertragsbestimmungen itself, along with overview
        /// options, Lg selection and position-kind filters.
        /// </summary>
        private DruckParamsPositionStammdaten ReadDruckParamsPositionStammdaten(XElement el)
        {
            DruckParamsPositionStammdaten result = new DruckParamsPositionStammdaten();
            foreach (XElement childEl in el.Elements())
            {
                // Skipping the LV layer also means HeaderFooter is not a known name for this set
                // and would be reported.
                if (ReadDruckParamsPosition(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    // The Luecken cases repeat those of the LV layer, with the same LueckenType
                    // constant per name.
                    case "LueckenAB":
                        result.LueckenAB = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Ab);
                        break;
                    case "LueckenAL":
                        result.LueckenAL = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Al);
                        break;
                    case "LueckenBL":
                        result.LueckenBL = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Bl);
                        break;
                    case "LueckenBO":
                        result.LueckenBO = ReadLueckenFormatObject(childEl, DataTypes.Pos.Text.Luecke.LueckenType.Bo);
                        break;
                    case "PrintOverview":
                        result.PrintOverview = ReadBool(childEl);
                        break;
                    case "PrintOverviewWithUlg":
                        result.PrintOverviewWithUlg = ReadBool(childEl);
                        break;
                    case "SelectedLgs":
                        result.SelectedLgs = ReadStringList(childEl, "string");
                        break;
                    case "PrintStandardpos":
                        result.PrintStandardpos = ReadBool(childEl);
                        break;
                    case "PrintErgaenzungspos":
                        result.PrintErgaenzungspos = ReadBool(childEl);
                        break;
                    case "PrintZusatzpos":
                        result.PrintZusatzpos = ReadBool(childEl);
                        break;
                    case "PrintOnlyLvPos":
                        result.PrintOnlyLvPos = ReadBool(childEl);
                        break;
                    case "PrintLbVertragsbestimmungen":
                        result.PrintLbVertragsbestimmungen = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Price table parameters: the Position layer plus a price font, Lg selection,
        /// position-kind filters, a Type enum and flags for price columns.
        /// </summary>
        private DruckParamsPositionPreistabelle ReadDruckParamsPositionPreistabelle(XElement el)
        {
            DruckParamsPositionPreistabelle result = new DruckParamsPositionPreistabelle();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPosition(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "SelectedLgs":
                        result.SelectedLgs = ReadStringList(childEl, "string");
                        break;
                    case "PrintStandardpos":
                        result.PrintStandardpos = ReadBool(childEl);
                        break;
                    case "PrintErgaenzungspos":
                        result.PrintErgaenzungspos = ReadBool(childEl);
                        break;
                    case "PrintZusatzpos":
                        result.PrintZusatzpos = ReadBool(childEl);
                        break;
                    case "PrintOnlyLvPos":
                        result.PrintOnlyLvPos = ReadBool(childEl);
                        break;
                    case "PrintOnlyExistingPreise":
                        result.PrintOnlyExistingPreise = ReadBool(childEl);
                        break;
                    case "Type":
                        ReadEnum(childEl, out result.Type);
                        break;
                    case "PrintPreisanteile":
                        result.PrintPreisanteile = ReadBool(childEl);
                        break;
                    case "PrintEinheitspreis":
                        result.PrintEinheitspreis = ReadBool(childEl);
                        break;
                    case "PrintDevPreis":
                        result.PrintDevPreis = ReadBool(childEl);
                        break;
                    case "PrintMinPreis":
                        result.PrintMinPreis = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// LV protocol parameters: the LV layers plus title and gap fonts. It also reads flags that
        /// choose which import, price-input, checksum, empty-value, gap, variant and position-kind
        /// checks are printed.
        /// </summary>
        private DruckParamsPositionLvProtokoll ReadDruckParamsPositionLvProtokoll(XElement el)
        {
            DruckParamsPositionLvProtokoll result = new DruckParamsPositionLvProtokoll();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionLv(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitel":
                        result.FTitel = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintDtrImportErrors":
                        result.PrintDtrImportErrors = ReadBool(childEl);
                        break;
                    case "PrintPriceInputErrors":
                        result.PrintPriceInputErrors = ReadBool(childEl);
                        break;
                    case "PrintChecksumErrors":
                        result.PrintChecksumErrors = ReadBool(childEl);
                        break;
                    case "CheckEmptyBieterluecken":
                        result.CheckEmptyBieterluecken = ReadBool(childEl);
                        break;
                    case "CheckEmptyMengen":
                        result.CheckEmptyMengen = ReadBool(childEl);
                        break;
                    case "CheckEmptyPrices":
                        result.CheckEmptyPrices = ReadBool(childEl);
                        break;
                    case "PrintStichwortluecken":
                        result.PrintStichwortluecken = ReadBool(childEl);
                        break;
                    case "PrintAusschreiberluecken":
                        result.PrintAusschreiberluecken = ReadBool(childEl);
                        break;
                    case "PrintBieterluecken":
                        result.PrintBieterluecken = ReadBool(childEl);
                        break;
                    case "PrintOptionaleBieterluecken":
                        result.PrintOptionaleBieterluecken = ReadBool(childEl);
                        break;
                    case "PrintRechenwertAuswertung":
                        result.PrintRechenwertAuswertung = ReadBool(childEl);
                        break;
                    case "FLueckentext":
                        result.FLueckentext = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintVarPositionsNew":
                        result.PrintVarPositionsNew = ReadBool(childEl);
                        break;
                    case "PrintVarPositionsRemoved":
                        result.PrintVarPositionsRemoved = ReadBool(childEl);
                        break;
                    case "PrintVarChangedMengen":
                        result.PrintVarChangedMengen = ReadBool(childEl);
                        break;
                    case "PrintProtokollWesentlich":
                        result.PrintProtokollWesentlich = ReadBool(childEl);
                        break;
                    case "PrintProtokollGarantie":
                        result.PrintProtokollGarantie = ReadBool(childEl);
                        break;
                    case "PrintProtokollRegie":
                        result.PrintProtokollRegie = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Point evaluation: the Position layer plus a rating font and flags for Eignung and
        /// Zuschlag criteria. It also reads their overview and detail options, header modes, cover
        /// page and closing text.
        /// </summary>
        private DruckParamsPositionPunkteBewertung ReadDruckParamsPositionPunkteBewertung(XElement el)
        {
            DruckParamsPositionPunkteBewertung result = new DruckParamsPositionPunkteBewertung();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPosition(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FBewertung":
                        result.FBewertung = ReadPrintFormatObject(childEl);
                        break;
                    case "CalculatePosWise":
                        result.CalculatePosWise = ReadBool(childEl);
                        break;
                    case "PrintEignungskriterien":
                        result.PrintEignungskriterien = ReadBool(childEl);
                        break;
                    case "PrintEignungskriterienLangtext":
                        result.PrintEignungskriterienLangtext = ReadBool(childEl);
                        break;
                    case "PrintZuschlagskriterien":
                        result.PrintZuschlagskriterien = ReadBool(childEl);
                        break;
                    case "PrintZuschlagskriterienLangtext":
                        result.PrintZuschlagskriterienLangtext = ReadBool(childEl);
                        break;
                    case "PrintZuschlagskriterienValueTable":
                        result.PrintZuschlagskriterienValueTable = ReadBool(childEl);
                        break;
                    case "PrintOverviewEignung":
                        result.PrintOverviewEignung = ReadBool(childEl);
                        break;
                    case "PrintOverviewEignungSumCol":
                        result.PrintOverviewEignungSumCol = ReadBool(childEl);
                        break;
                    case "PrintOverviewEignungHeaderMode":
                        ReadEnum(childEl, out result.PrintOverviewEignungHeaderMode);
                        break;
                    case "PrintDetailEignung":
                        result.PrintDetailEignung = ReadBool(childEl);
                        break;
                    case "PrintOverviewZuschlag":
                        result.PrintOverviewZuschlag = ReadBool(childEl);
                        break;
                    case "PrintOverviewZuschlagHeaderMode":
                        ReadEnum(childEl, out result.PrintOverviewZuschlagHeaderMode);
                        break;
                    case "PrintDetailZuschlag":
                        result.PrintDetailZuschlag = ReadBool(childEl);
                        break;
                    case "PrintDeckblatt":
                        result.PrintDeckblatt = ReadBool(childEl);
                        break;
                    case "LimitDeckblattPages":
                        result.LimitDeckblattPages = ReadInt(childEl);
                        break;
                    case "PrintSchlusstext":
                        result.PrintSchlusstext = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Container reader for DpMbProtocol. Like the Spiegel container, it sends every child to
        /// the two-parameter layer and reports whatever is declined.
        /// </summary>
        private DruckParamsMbProtocol ReadDruckParamsMbProtocol(XElement el)
        {
            DruckParamsMbProtocol result = new DruckParamsMbProtocol();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsMbProtocol(childEl, result))
                {
                    continue;
                }

                Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
            }
            return result;
        }

        /// <summary>
        /// MbProtocol layer. It tries ReadDruckParams first, then reads content, title, keyword,
        /// comment and sum fonts with their correction variants, and a price font. It also reads a
        /// mode, a selected Akz, line range settings, print flags and HTML background colors. It
        /// returns false for other names, which lets ReadDruckParamsAusmassblatt extend it.
        /// </summary>
        private bool ReadDruckParamsMbProtocol(XElement childEl, DruckParamsMbProtocol result)
        {
            if (ReadDruckParams(childEl, result)) return true;

            switch (childEl.Name.ToString())
            {
                case "PrintBorder":
                    result.PrintBorder = ReadBool(childEl);
                    return true;
                case "FContent":
                    result.FContent = ReadPrintFormatObject(childEl);
                    return true;
                case "FTitelsatz":
                    result.FTitelsatz = ReadPrintFormatObject(childEl);
                    return true;
                case "FStichwort":
                    result.FStichwort = ReadPrintFormatObject(childEl);
                    return true;
                case "FKommentar":
                    result.FKommentar = ReadPrintFormatObject(childEl);
                    return true;
                case "FSum":
                    result.FSum = ReadPrintFormatObject(childEl);
                    return true;
                case "FContentCorrection":
                    result.FContentCorrection = ReadPrintFormatObject(childEl);
                    return true;
                case "FStichwortCorrection":
                    result.FStichwortCorrection = ReadPrintFormatObject(childEl);
                    return true;
                case "FKommentarCorrection":
                    result.FKommentarCorrection = ReadPrintFormatObject(childEl);
                    return true;
                case "FSumCorrection":
                    result.FSumCorrection = ReadPrintFormatObject(childEl);
                    return true;
                case "FPreis":
                    result.FPreis = ReadPrintFormatObject(childEl);
                    return true;
                case "Mode":
                    ReadEnum(childEl, out result.Mode);
                    return true;
                case "SelectedAkz":
                    result.SelectedAkz = childEl.Value;
                    return true;
                // FromLine, ToLine, StartLine and LineJump are stored as plain ints without range
                // or ordering checks.
                case "FromLine":
                    result.FromLine = ReadInt(childEl);
                    return true;
                case "ToLine":
                    result.ToLine = ReadInt(childEl);
                    return true;
                case "StartLine":
                    result.StartLine = ReadInt(childEl);
                    return true;
                case "LineJump":
                    result.LineJump = ReadInt(childEl);
                    return true;
                case "PrintTitelSatz":
                    result.PrintTitelSatz = ReadBool(childEl);
                    return true;
                case "PrintTitelSatzColumn":
                    result.PrintTitelSatzColumn = ReadBool(childEl);
                    return true;
                case "PrintFormelKommentare":
                    result.PrintFormelKommentare = ReadBool(childEl);
                    return true;
                case "PrintKommentar":
                    result.PrintKommentar = ReadBool(childEl);
                    return true;
                case "PrintFormulaName":
                    result.PrintFormulaName = ReadBool(childEl);
                    return true;
                case "PrintFormulaComments":
                    result.PrintFormulaComments = ReadBool(childEl);
                    return true;
                case "PrintElementFormulaComponents":
                    result.PrintElementFormulaComponents = ReadBool(childEl);
                    return true;
                case "PrintCatalogueFormulaComponents":
                    result.PrintCatalogueFormulaComponents = ReadBool(childEl);
                    return true;
                case "PrintPreise":
                    result.PrintPreise = ReadBool(childEl);
                    return true;
                case "PageBreakTitelsatz":
                    result.PageBreakTitelsatz = ReadBool(childEl);
                    return true;
                // Background colors are kept as the raw element text.
                case "BgColorTitelHtml":
                    result.BgColorTitelHtml = childEl.Value;
                    return true;
                case "BgColorPositionHtml":
                    result.BgColorPositionHtml = childEl.Value;
                    return true;
                case "BgColorSumHtml":
                    result.BgColorSumHtml = childEl.Value;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Kalkulation K2 print set: the DruckParams layer plus five title and content fonts. The
        /// K3, K4, K6 and K7 readers follow the same pattern with their own font lists.
        /// </summary>
        private DruckParamsKalkulationK2 ReadDruckParamsKalkulationK2(XElement el)
        {
            DruckParamsKalkulationK2 result = new DruckParamsKalkulationK2();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FContent":
                        result.FContent = ReadPrintFormatObject(childEl);
                        break;
                    case "FItalicTitle":
                        result.FItalicTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FBigTitle":
                        result.FBigTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FSmallerItalicTitle":
                        result.FSmallerItalicTitle = ReadPrintFormatObject(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// K3 adds title and label fonts plus two enums, LohnGehalt and Zweck, read through
        /// ReadEnum.
        /// </summary>
        private DruckParamsKalkulationK3 ReadDruckParamsKalkulationK3(XElement el)
        {
            DruckParamsKalkulationK3 result = new DruckParamsKalkulationK3();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FBigTitle":
                        result.FBigTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FTitleBold":
                        result.FTitleBold = ReadPrintFormatObject(childEl);
                        break;
                    case "FBezeichnung":
                        result.FBezeichnung = ReadPrintFormatObject(childEl);
                        break;
                    case "FBmpl":
                        result.FBmpl = ReadPrintFormatObject(childEl);
                        break;
                    case "FTitleItalic":
                        result.FTitleItalic = ReadPrintFormatObject(childEl);
                        break;
                    case "FTitleSmaller":
                        result.FTitleSmaller = ReadPrintFormatObject(childEl);
                        break;
                    case "FItalicSmall":
                        result.FItalicSmall = ReadPrintFormatObject(childEl);
                        break;
                    // Both enums are written through out arguments into fields of the result.
                    case "LohnGehalt":
                        ReadEnum(childEl, out result.LohnGehalt);
                        break;
                    case "Zweck":
                        ReadEnum(childEl, out result.Zweck);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// K4: the DruckParams layer plus six fonts.
        /// </summary>
        private DruckParamsKalkulationK4 ReadDruckParamsKalkulationK4(XElement el)
        {
            DruckParamsKalkulationK4 result = new DruckParamsKalkulationK4();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FBigTitle":
                        result.FBigTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FContent":
                        result.FContent = ReadPrintFormatObject(childEl);
                        break;
                    case "FItalicTitle":
                        result.FItalicTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FItalicSmall":
                        result.FItalicSmall = ReadPrintFormatObject(childEl);
                        break;
                    case "FBoldTitle":
                        result.FBoldTitle = ReadPrintFormatObject(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// K6: the DruckParams layer plus six fonts, including an italic bold title.
        /// </summary>
        private DruckParamsKalkulationK6 ReadDruckParamsKalkulationK6(XElement el)
        {
            DruckParamsKalkulationK6 result = new DruckParamsKalkulationK6();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FBigTitle":
                        result.FBigTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FContent":
                        result.FContent = ReadPrintFormatObject(childEl);
                        break;
                    case "FItalicBoldTitle":
                        result.FItalicBoldTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FBoldTitle":
                        result.FBoldTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FItalicTitle":
                        result.FItalicTitle = ReadPrintFormatObject(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// K7: the DruckParams layer plus fonts, calculation layout flags, column flags and its own
        /// PosNumberFormat.
        /// </summary>
        private DruckParamsKalkulationK7 ReadDruckParamsKalkulationK7(XElement el)
        {
            DruckParamsKalkulationK7 result = new DruckParamsKalkulationK7();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FContent":
                        result.FContent = ReadPrintFormatObject(childEl);
                        break;
                    case "FStandardSmall":
                        result.FStandardSmall = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintAsKostenkalkulation":
                        result.PrintAsKostenkalkulation = ReadBool(childEl);
                        break;
                    case "PrintPositionNumberInSumLine":
                        result.PrintPositionNumberInSumLine = ReadBool(childEl);
                        break;
                    case "PrintPositionNumberTitleLine":
                        result.PrintPositionNumberTitleLine = ReadBool(childEl);
                        break;
                    case "PrintAsEinheitsmengenAusdruck":
                        result.PrintAsEinheitsmengenAusdruck = ReadBool(childEl);
                        break;
                    // PrintLohnAndSonstiges is an alternative name that fills
                    // PrintPreisanteileCol, the same flag as the current name.
                    case "PrintLohnAndSonstiges":
                    case "PrintPreisanteileCol":
                        result.PrintPreisanteileCol = ReadBool(childEl);
                        break;
                    case "PrintPreisCol":
                        result.PrintPreisCol = ReadBool(childEl);
                        break;
                    case "PrintAnsatzCol":
                        result.PrintAnsatzCol = ReadBool(childEl);
                        break;
                    case "PrintPreisEhCol":
                        result.PrintPreisEhCol = ReadBool(childEl);
                        break;
                    case "PrintZuschlagCol":
                        result.PrintZuschlagCol = ReadBool(childEl);
                        break;
                    case "PrintSumZuschlag":
                        result.PrintSumZuschlag = ReadBool(childEl);
                        break;
                    case "PrintPageBreakEveryPosition":
                        result.PrintPageBreakEveryPosition = ReadBool(childEl);
                        break;
                    // This set does not pass through ReadDruckParamsPosition, so PosNumberFormat
                    // is read here directly with the shared reader. The PosTrennzeichen legacy
                    // path does not apply.
                    case "PosNumberFormat":
                        result.PosNumberFormat = ReadPrintPositionNumberFormat(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Kalkulation evaluation: the DruckParams layer plus fonts, table selection flags, a
        /// Betriebsmittel print mode, an Eventualpositionen flag and a ResPos string.
        /// </summary>
        private DruckParamsKalkulationAuswertung ReadDruckParamsKalkulationAuswertung(XElement el)
        {
            DruckParamsKalkulationAuswertung result = new DruckParamsKalkulationAuswertung();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(childEl);
                        break;
                    case "FContent":
                        result.FContent = ReadPrintFormatObject(childEl);
                        break;
                    case "FStandardSmall":
                        result.FStandardSmall = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintTabZuschlaege":
                        result.PrintTabZuschlaege = ReadBool(childEl);
                        break;
                    case "PrintTabBetriebsmittel":
                        result.PrintTabBetriebsmittel = ReadBool(childEl);
                        break;
                    case "BetriebsmittelPrintMode":
                        ReadEnum(childEl, out result.BetriebsmittelPrintMode);
                        break;
                    case "PrintTabLeistungsgruppen":
                        result.PrintTabLeistungsgruppen = ReadBool(childEl);
                        break;
                    case "PrintTabStunden":
                        result.PrintTabStunden = ReadBool(childEl);
                        break;
                    case "PrintEventualpositionen":
                        result.PrintEventualpositionen = ReadBool(childEl);
                        break;
                    case "ResPos":
                        result.ResPos = childEl.Value;
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Billing print parameters, used for both Abschlagsrechnung and Einzelrechnung. It takes
        /// the Position layer and adds fonts for original values and prices, cover and closing text
        /// and invoice numbers. It also reads Ruecklass and calculation modes, per-level Umrechnung
        /// display enums, contract-sum display, Kostentraeger and Skonto breakdown flags and HTML
        /// background colors.
        /// </summary>
        private DruckParamsPositionAbrechnung ReadDruckParamsPositionAbrechnung(XElement el)
        {
            DruckParamsPositionAbrechnung result = new DruckParamsPositionAbrechnung();
            foreach (XElement childEl in el.Elements())
            {
                // The Abrechnung set uses the Position layer, not the LV layer, so cover page and
                // closing text flags are repeated locally below.
                if (ReadDruckParamsPosition(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "PrintSicherstellung":
                    case "PrintSkonto":
                        // Leave out
                        break;
                    case "FMengeEinheitOriginal":
                        result.FMengeEinheitOriginal = ReadPrintFormatObject(childEl);
                        break;
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "FPreisOriginal":
                        result.FPreisOriginal = ReadPrintFormatObject(childEl);
                        break;
                    case "FRechnungskommentar":
                        result.FRechnungskommentar = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintOriginalValues":
                        result.PrintOriginalValues = ReadBool(childEl);
                        break;
                    case "CompactLayout":
                        result.CompactLayout = ReadBool(childEl);
                        break;
                    case "PrintPreisanteile":
                        result.PrintPreisanteile = ReadBool(childEl);
                        break;
                    case "PrintLeistungsteil":
                        result.PrintLeistungsteil = ReadBool(childEl);
                        break;
                    case "PrintModePosPrice":
                        ReadEnum(childEl, out result.PrintModePosPrice);
                        break;
                    case "PrintDeckblatt":
                        result.PrintDeckblatt = ReadBool(childEl);
                        break;
                    case "LimitDeckblattPages":
                        result.LimitDeckblattPages = ReadInt(childEl);
                        break;
                    case "PrintSchlusstext":
                        result.PrintSchlusstext = ReadBool(childEl);
                        break;
                    case "PrintSchlusstextPageBreak":
                        result.PrintSchlusstextPageBreak = ReadBool(childEl);
                        break;
                    case "PrintPreisbasis":
                        result.PrintPreisbasis = ReadBool(childEl);
                        break;
                    case "PrintInternalRechnungsnummer":
                        result.PrintInternalRechnungsnummer = ReadBool(childEl);
                        break;
                    case "PrintExternalRechnungsnummer":
                        result.PrintExternalRechnungsnummer = ReadBool(childEl);
                        break;
                    case "PrintKommentarRechnung":
                        result.PrintKommentarRechnung = ReadBool(childEl);
                        break;
                    case "RuecklassReference":
                        ReadEnum(childEl, out result.RuecklassReference);
                        break;
                    case "UrCalcMode":
                        ReadEnum(childEl, out result.UrCalcMode);
                        break;
                    case "PrintModeRechnung":
                        ReadEnum(childEl, out result.PrintModeRechnung);
                        break;
                    case "AdeptSumsToOeNorm":
                        result.AdeptSumsToOeNorm = ReadBool(childEl);
                        break;
                    case "PosUmrechnungNoRounding":
                        result.PosUmrechnungNoRounding = ReadBool(childEl);
                        break;
                    case "ShowUrBaseSums":
                        result.ShowUrBaseSums = ReadBool(childEl);
                        break;
                    // One Umrechnung display enum exists for each of Sup levels 2 and 1, the base,
                    // Sub levels 1 to 4 and the end sum. Each is read independently.
                    case "PrintUmrechnungSupLevel2":
                        ReadEnum(childEl, out result.PrintUmrechnungSupLevel2);
                        break;
                    case "PrintUmrechnungSupLevel1":
                        ReadEnum(childEl, out result.PrintUmrechnungSupLevel1);
                        break;
                    case "PrintUmrechnung":
                        ReadEnum(childEl, out result.PrintUmrechnung);
                        break;
                    case "PrintUmrechnungSubLevel1":
                        ReadEnum(childEl, out result.PrintUmrechnungSubLevel1);
                        break;
                    case "PrintUmrechnungSubLevel2":
                        ReadEnum(childEl, out result.PrintUmrechnungSubLevel2);
                        break;
                    case "PrintUmrechnungSubLevel3":
                        ReadEnum(childEl, out result.PrintUmrechnungSubLevel3);
                        break;
                    case "PrintUmrechnungSubLevel4":
                        ReadEnum(childEl, out result.PrintUmrechnungSubLevel4);
                        break;
                    case "PrintUmrechnungEndSum":
                        ReadEnum(childEl, out result.PrintUmrechnungEndSum);
                        break;
                    case "PrintUmrechnungsprozenteOverview":
                        result.PrintUmrechnungsprozenteOverview = ReadBool(childEl);
                        break;
                    case "PrintAuftragssumme":
                        result.PrintAuftragssumme = ReadBool(childEl);
                        break;
                    case "PrintAuftragssummeNetto":
                        result.PrintAuftragssummeNetto = ReadBool(childEl);
                        break;
                    // The bool form can only ever set United: true switches AuftragsSumDisplay to
                    // United, while false leaves the current value. If AuftragsSumDisplay also
                    // appears, whichever element comes later wins. For example, United true
                    // followed by an AuftragsSumDisplay naming another mode ends with that other
                    // mode.
                    case "PrintAuftragssummenUnited":
                        if (ReadBool(childEl))
                        {
                            result.AuftragsSumDisplay = AuftragssummeDisplayMode.United;
                        }
                        break;
                    // The enum form always overwrites, including a United value set by the bool
                    // element above.
                    case "AuftragsSumDisplay":
                        ReadEnum(childEl, out result.AuftragsSumDisplay);
                        break;
                    case "PrintKostentraegerAufteilung":
                        result.PrintKostentraegerAufteilung = ReadBool(childEl);
                        break;
                    case "PrintSkontoAufteilung":
                        result.PrintSkontoAufteilung = ReadBool(childEl);
                        break;
                    case "PrintAngewiesenComponents":
                        result.PrintAngewiesenComponents = ReadBool(childEl);
                        break;
                    case "BgColorAuftragssummeHtml":
                        result.BgColorAuftragssummeHtml = childEl.Value;
                        break;
                    case "BgColorAngewiesenHtml":
                        result.BgColorAngewiesenHtml = childEl.Value;
                        break;
                    case "BgColorNettoAufAbschlagHtml":
                        result.BgColorNettoAufAbschlagHtml = childEl.Value;
                        break;
                    case "BgColorBruttoAufAbschlagHtml":
                        result.BgColorBruttoAufAbschlagHtml = childEl.Value;
                        break;
                    case "BgColorSkontoHtml":
                        result.BgColorSkontoHtml = childEl.Value;
                        break;
                    case "PrintNettoSummeAngewiesen":
                        result.PrintNettoSummeAngewiesen = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Ausmassblatt extends the MbProtocol layer, so a DruckParamsAusmassblatt is passed where
        /// a DruckParamsMbProtocol is expected. It adds quantity and content modes, a correction
        /// filter, signature and sum lines, Summenblatt columns, flags for surcharges and price
        /// conversion, and a headline flag.
        /// </summary>
        private DruckParamsAusmassblatt ReadDruckParamsAusmassblatt(XElement el)
        {
            DruckParamsAusmassblatt result = new DruckParamsAusmassblatt();
            foreach (XElement childEl in el.Elements())
            {
                // The two-parameter MbProtocol overload supplies all MbProtocol and DruckParams
                // names before the local cases.
                if (ReadDruckParamsMbProtocol(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "MengenMode":
                        ReadEnum(childEl, out result.MengenMode);
                        break;
                    case "ContentMode":
                        ReadEnum(childEl, out result.ContentMode);
                        break;
                    case "PrintOnlyCorrectedPositions":
                        result.PrintOnlyCorrectedPositions = ReadBool(childEl);
                        break;
                    case "PrintSignatureLine":
                        result.PrintSignatureLine = ReadBool(childEl);
                        break;
                    case "PrintPositionSumLine":
                        result.PrintPositionSumLine = ReadBool(childEl);
                        break;
                    case "PrintPositionAllLzSumLine":
                        result.PrintPositionAllLzSumLine = ReadBool(childEl);
                        break;
                    case "PrintPositionAllAkzSumLine":
                        result.PrintPositionAllAkzSumLine = ReadBool(childEl);
                        break;
                    case "PrintAmBlKommentarLines":
                        result.PrintAmBlKommentarLines = ReadBool(childEl);
                        break;
                    case "PrintSummenblattAmBlNumber":
                        result.PrintSummenblattAmBlNumber = ReadBool(childEl);
                        break;
                    case "PrintSummenblattAmBlName":
                        result.PrintSummenblattAmBlName = ReadBool(childEl);
                        break;
                    case "PrintSummenblattAmBlResult":
                        result.PrintSummenblattAmBlResult = ReadBool(childEl);
                        break;
                    case "ConsiderAufschlagNachlass":
                        result.ConsiderAufschlagNachlass = ReadBool(childEl);
                        break;
                    case "ConsiderPreisumrechnung":
                        result.ConsiderPreisumrechnung = ReadBool(childEl);
                        break;
                    case "PrintHeadlineTitle":
                        result.PrintHeadlineTitle = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Soll/Ist comparison: the Position layer plus quantity, price and difference fonts,
        /// Einzelrechnung and Regie filters, and column flags. It also reads threshold values for
        /// two modes chosen by IsModeSchwellwertVonBis (under/over or from/to), sort options and
        /// HTML background colors.
        /// </summary>
        private DruckParamsPositionSollIst ReadDruckParamsSollIst(XElement el)
        {
            DruckParamsPositionSollIst result = new DruckParamsPositionSollIst();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPosition(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FIstMengen":
                        result.FIstMengen = ReadPrintFormatObject(childEl);
                        break;
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "FDifferenzbetrag":
                        result.FDifferenzbetrag = ReadPrintFormatObject(childEl);
                        break;
                    case "FDifferenzbetragUnter":
                        result.FDifferenzbetragUnter = ReadPrintFormatObject(childEl);
                        break;
                    case "FDifferenzbetragUeber":
                        result.FDifferenzbetragUeber = ReadPrintFormatObject(childEl);
                        break;
                    case "IncludeEinzelrechnungen":
                        result.IncludeEinzelrechnungen = ReadBool(childEl);
                        break;
                    case "PrintRegiepositionen":
                        result.PrintRegiepositionen = ReadBool(childEl);
                        break;
                    case "PrintOnlyRegiepositionen":
                        result.PrintOnlyRegiepositionen = ReadBool(childEl);
                        break;
                    case "PrintPreisanteile":
                        result.PrintPreisanteile = ReadBool(childEl);
                        break;
                    case "PrintEinheitspreis":
                        result.PrintEinheitspreis = ReadBool(childEl);
                        break;
                    case "PrintSollMenge":
                        result.PrintSollMenge = ReadBool(childEl);
                        break;
                    case "PrintSollMengeEstimated":
                        result.PrintSollMengeEstimated = ReadBool(childEl);
                        break;
                    case "UseSollmengeEstimatedForCalculation":
                        result.UseSollmengeEstimatedForCalculation = ReadBool(childEl);
                        break;
                    case "PrintIstMengePercent":
                        result.PrintIstMengePercent = ReadBool(childEl);
                        break;
                    case "PrintSollBetrag":
                        result.PrintSollBetrag = ReadBool(childEl);
                        break;
                    case "PrintIstBetrag":
                        result.PrintIstBetrag = ReadBool(childEl);
                        break;
                    case "PrintDifferenzBetrag":
                        result.PrintDifferenzBetrag = ReadBool(childEl);
                        break;
                    case "PrintDifferenzBetragGesamtPercent":
                        result.PrintDifferenzBetragGesamtPercent = ReadBool(childEl);
                        break;
                    case "UseSchwellwertRestriction":
                        result.UseSchwellwertRestriction = ReadBool(childEl);
                        break;
                    case "IsModeSchwellwertVonBis":
                        result.IsModeSchwellwertVonBis = ReadBool(childEl);
                        break;
                    // All four threshold values are read regardless of the mode flag; no relation
                    // between them is checked here.
                    case "SchwellwertUnter":
                        result.SchwellwertUnter = ReadDecimal(childEl);
                        break;
                    case "SchwellwertUeber":
                        result.SchwellwertUeber = ReadDecimal(childEl);
                        break;
                    case "SchwellwertVon":
                        result.SchwellwertVon = ReadDecimal(childEl);
                        break;
                    case "SchwellwertBis":
                        result.SchwellwertBis = ReadDecimal(childEl);
                        break;
                    case "SortPositionsMode":
                        ReadEnum(childEl, out result.SortPositionsMode);
                        break;
                    // SortPositionsByDifferenz is an alternative name for the SortPositions flag.
                    // The sort mode comes separately from SortPositionsMode.
                    case "SortPositionsByDifferenz":
                    case "SortPositions":
                        result.SortPositions = ReadBool(childEl);
                        break;
                    case "BgColorHgHtml":
                        result.BgColorHgHtml = childEl.Value;
                        break;
                    case "BgColorOgHtml":
                        result.BgColorOgHtml = childEl.Value;
                        break;
                    case "BgColorLgHtml":
                        result.BgColorLgHtml = childEl.Value;
                        break;
                    case "BgColorUlgHtml":
                        result.BgColorUlgHtml = childEl.Value;
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// BKI price conversion: the DruckParams layer plus a header color read by ReadColor and
        /// two flags.
        /// </summary>
        private DruckParamsBkiPreisumrechnung ReadDruckParamsBkiPreisumrechnung(XElement el)
        {
            DruckParamsBkiPreisumrechnung result = new DruckParamsBkiPreisumrechnung();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParams(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "HeaderColor":
                        result.HeaderColor = ReadColor(childEl);
                        break;
                    case "PrintBki":
                        result.PrintBki = ReadBool(childEl);
                        break;
                    case "SumSameBkiLt":
                        result.SumSameBkiLt = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Kostenmengen evaluation: the Position layer plus its own HeaderFooter, price and sum
        /// fonts, and flags for Az, Lz, Akz, quantity with unit, and sums. For files before version
        /// 3, VersionAdaption replaces the HeaderFooter.
        /// </summary>
        private DruckParamsPositionKmA ReadDruckParamsPositionKmA(XElement el)
        {
            DruckParamsPositionKmA result = new DruckParamsPositionKmA();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPosition(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    // Handled locally because this set does not go through
                    // ReadDruckParamsPositionLv, where HeaderFooter is otherwise read.
                    case "HeaderFooter":
                        result.HeaderFooter = ReadHeaderFooterInfo(childEl);
                        break;
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(childEl);
                        break;
                    case "FSumme":
                        result.FSumme = ReadPrintFormatObject(childEl);
                        break;
                    case "PrintAz":
                        result.PrintAz = ReadBool(childEl);
                        break;
                    case "PrintLz":
                        result.PrintLz = ReadBool(childEl);
                        break;
                    case "PrintAkz":
                        result.PrintAkz = ReadBool(childEl);
                        break;
                    case "PrintMengeEinheit":
                        result.PrintMengeEinheit = ReadBool(childEl);
                        break;
                    case "PrintSummen":
                        result.PrintSummen = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// SiGe layer. It tries ReadDruckParamsPosition first, then a hint font, hazard and company
        /// flags, short period display, Massnahmen grouping and Bauteil selection. It returns false
        /// for other names so the Massnahmen and Pruefliste readers can add theirs.
        /// </summary>
        private bool ReadDruckParamsPositionSiGe(XElement childEl, DruckParamsPositionSiGe result)
        {
            // Every SiGe set therefore also accepts all Position and DruckParams names.
            if (ReadDruckParamsPosition(childEl, result)) return true;

            switch (childEl.Name.ToString())
            {
                case "FHinweis":
                    result.FHinweis = ReadPrintFormatObject(childEl);
                    return true;
                case "PrintGefahren":
                    result.PrintGefahren = ReadBool(childEl);
                    return true;
                case "PrintFirmen":
                    result.PrintFirmen = ReadBool(childEl);
                    return true;
                case "PrintZeitraumShort":
                    result.PrintZeitraumShort = ReadBool(childEl);
                    return true;
                case "PrintByMassnahmen":
                    result.PrintByMassnahmen = ReadBool(childEl);
                    return true;
                case "PrintOnlyUnitedMassnahmen":
                    // Leave out
                    return true;
                case "PrintOnlySelectedBauteile":
                    result.PrintOnlySelectedBauteile = ReadBool(childEl);
                    return true;
                case "PrintBauteileUnited":
                    result.PrintBauteileUnited = ReadBool(childEl);
                    return true;
                case "SelectedBauteile":
                    result.SelectedBauteile = ReadStringList(childEl, "string");
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// SiGe Massnahmen parameters, used for the plan, common and future sets. It takes the SiGe
        /// layer and adds a font per content column, layout and content flags, a page break enum
        /// and column widths as decimals.
        /// </summary>
        private DruckParamsPositionSiGeMassnahmen ReadDruckParamsPositionSiGeMassnahmen(XElement el)
        {
            DruckParamsPositionSiGeMassnahmen result = new DruckParamsPositionSiGeMassnahmen();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionSiGe(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    // Elements with these names are skipped without storing or reporting anything.
                    case "StichwortFonts":
                    case "ContentFonts":
                        break;
                    case "FBauteile":
                        result.FBauteile = ReadPrintFormatObject(childEl);
                        break;
                    case "FLeistungen":
                        result.FLeistungen = ReadPrintFormatObject(childEl);
                        break;
                    case "FGefaehrdungen":
                        result.FGefaehrdungen = ReadPrintFormatObject(childEl);
                        break;
                    case "FMassnahmen":
                        result.FMassnahmen = ReadPrintFormatObject(childEl);
                        break;
                    case "FGefahren":
                        result.FGefahren = ReadPrintFormatObject(childEl);
                        break;
                    case "FFirmen":
                        result.FFirmen = ReadPrintFormatObject(childEl);
                        break;
                    case "FBetroffeneGewerke":
                        result.FBetroffeneGewerke = ReadPrintFormatObject(childEl);
                        break;
                    case "FBestimmungen":
                        result.FBestimmungen = ReadPrintFormatObject(childEl);
                        break;
                    case "FLvPositionen":
                        result.FLvPositionen = ReadPrintFormatObject(childEl);
                        break;
                    case "FUnterlagen":
                        result.FUnterlagen = ReadPrintFormatObject(childEl);
                        break;
                    case "FBeauftragt":
                        result.FBeauftragt = ReadPrintFormatObject(childEl);
                        break;
                    case "FBauzeit":
                        result.FBauzeit = ReadPrintFormatObject(childEl);
                        break;
                    case "HorizontalLayout":
                        result.HorizontalLayout = ReadBool(childEl);
                        break;
                    case "PrintStichwort":
                        result.PrintStichwort = ReadBool(childEl);
                        break;
                    case "PrintBetroffenheitExtraTable":
                        result.PrintBetroffenheitExtraTable = ReadBool(childEl);
                        break;
                    case "PrintBetroffeneGewerke":
                        result.PrintBetroffeneGewerke = ReadBool(childEl);
                        break;
                    case "PrintBetroffeneGewerkeBetroffenheit":
                        result.PrintBetroffeneGewerkeBetroffenheit = ReadBool(childEl);
                        break;
                    case "PrintBetroffeneGewerkeFirma":
                        result.PrintBetroffeneGewerkeFirma = ReadBool(childEl);
                        break;
                    case "PrintVerantwortlich":
                        result.PrintVerantwortlich = ReadBool(childEl);
                        break;
                    case "PrintBestimmungen":
                        result.PrintBestimmungen = ReadBool(childEl);
                        break;
                    case "PrintPlaeneUnterlagen":
                        result.PrintPlaeneUnterlagen = ReadBool(childEl);
                        break;
                    case "PrintLvPositionen":
                        result.PrintLvPositionen = ReadBool(childEl);
                        break;
                    case "PrintLvPositionenStichwort":
                        result.PrintLvPositionenStichwort = ReadBool(childEl);
                        break;
                    case "PrintLangtext":
                        result.PrintLangtext = ReadBool(childEl);
                        break;
                    case "PrintHinweise":
                        result.PrintHinweise = ReadBool(childEl);
                        break;
                    case "PrintZeitraum":
                        result.PrintZeitraum = ReadBool(childEl);
                        break;
                    case "PrintZeitraumTage":
                        result.PrintZeitraumTage = ReadBool(childEl);
                        break;
                    case "PrintZeitraumAnmerkung":
                        result.PrintZeitraumAnmerkung = ReadBool(childEl);
                        break;
                    case "PrintDeckblatt":
                        result.PrintDeckblatt = ReadBool(childEl);
                        break;
                    case "PageBreak":
                        ReadEnum(childEl, out result.PageBreak);
                        break;
                    // The column widths below are read as decimals whatever UseAutoCalcMasCol
                    // says; the flag is only stored.
                    case "UseAutoCalcMasCol":
                        result.UseAutoCalcMasCol = ReadBool(childEl);
                        break;
                    case "ColWidthStichwort":
                        result.ColWidthStichwort = ReadDecimal(childEl);
                        break;
                    case "ColWidthBestimmung":
                        result.ColWidthBestimmung = ReadDecimal(childEl);
                        break;
                    case "ColWidthLvPos":
                        result.ColWidthLvPos = ReadDecimal(childEl);
                        break;
                    case "ColWidthVerantwortlich":
                        result.ColWidthVerantwortlich = ReadDecimal(childEl);
                        break;
                    case "ColWidthUnterlagen":
                        result.ColWidthUnterlagen = ReadDecimal(childEl);
                        break;
                    case "ColWidthHinweise":
                        result.ColWidthHinweise = ReadDecimal(childEl);
                        break;
                    case "ColWidthBetrGewerke":
                        result.ColWidthBetrGewerke = ReadDecimal(childEl);
                        break;
                    case "ColWidthBetrFirmen":
                        result.ColWidthBetrFirmen = ReadDecimal(childEl);
                        break;
                    case "ColWidthBetrBetroffenheit":
                        result.ColWidthBetrBetroffenheit = ReadDecimal(childEl);
                        break;
                    case "ColWidthZeitraum":
                        result.ColWidthZeitraum = ReadDecimal(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Pruefliste: the SiGe layer plus three fonts.
        /// </summary>
        private DruckParamsPositionSiGePruefliste ReadDruckParamsSiGePruefliste(XElement el)
        {
            DruckParamsPositionSiGePruefliste result = new DruckParamsPositionSiGePruefliste();
            foreach (XElement childEl in el.Elements())
            {
                if (ReadDruckParamsPositionSiGe(childEl, result))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "FLeistungen":
                        result.FLeistungen = ReadPrintFormatObject(childEl);
                        break;
                    case "FGefaehrdungen":
                        result.FGefaehrdungen = ReadPrintFormatObject(childEl);
                        break;
                    case "FMassnahmen":
                        result.FMassnahmen = ReadPrintFormatObject(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads view state for the comparison screens: a nested Sonderauswertung print set,
        /// selected tab, refresh flag, selection and scroll positions, and column widths per table.
        /// PreisSpiegel row and column indices are ints. The LastSelectedRowIndex values of the
        /// projected, single and bidder-gap tables are kept as strings.
        /// </summary>
        private SettingsSpiegelAuswertung ReadSettingsSpiegelAuswertung(XElement el)
        {
            SettingsSpiegelAuswertung result = new SettingsSpiegelAuswertung();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    // Sap is a complete Sonderauswertung parameter set, read by the same reader as
                    // DpSpiegelSonderauswertung.
                    case "Sap":
                        result.Sap = ReadDruckParamsPositionSpiegelSonderauswertung(childEl);
                        break;
                    case "SelectedTab":
                        result.SelectedTab = ReadInt(childEl);
                        break;
                    case "AutomaticRefresh":
                        result.AutomaticRefresh = ReadBool(childEl);
                        break;
                    case "PreisSpiegelLastSelectedRowIndex":
                        result.PreisSpiegelLastSelectedRowIndex = ReadInt(childEl);
                        break;
                    case "PreisSpiegelLastSelectedColIndex":
                        result.PreisSpiegelLastSelectedColIndex = ReadInt(childEl);
                        break;
                    case "PreisSpiegelScrollingRowIndex":
                        result.PreisSpiegelScrollingRowIndex = ReadInt(childEl);
                        break;
                    // Kept as text, unlike the int-valued PreisSpiegel indices above; the
                    // scrolling index of the same table is an int.
                    case "ProjectedTableLastSelectedRowIndex":
                        result.ProjectedTableLastSelectedRowIndex = childEl.Value;
                        break;
                    case "ProjectedTableScrollingRowIndex":
                        result.ProjectedTableScrollingRowIndex = ReadInt(childEl);
                        break;
                    case "SingleLastSelectedRowIndex":
                        result.SingleLastSelectedRowIndex = childEl.Value;
                        break;
                    case "SingleScrollingRowIndex":
                        result.SingleScrollingRowIndex = ReadInt(childEl);
                        break;
                    case "BieterlueckenLastSelectedRowIndex":
                        result.BieterlueckenLastSelectedRowIndex = childEl.Value;
                        break;
                    case "BieterlueckenScrollingRowIndex":
                        result.BieterlueckenScrollingRowIndex = ReadInt(childEl);
                        break;


                    // Column widths are grouped by the prefixes Ps, Pt, Ea and Bl, and each is
                    // read as an int. The SiGe reader, by contrast, reads its widths as decimals.
                    case "ColWidthPsPosition":
                        result.ColWidthPsPosition = ReadInt(childEl);
                        break;
                    case "ColWidthPsStichwort":
                        result.ColWidthPsStichwort = ReadInt(childEl);
                        break;
                    case "ColWidthPsMittel":
                        result.ColWidthPsMittel = ReadInt(childEl);
                        break;
                    case "ColWidthPsMin":
                        result.ColWidthPsMin = ReadInt(childEl);
                        break;
                    case "ColWidthPsMax":
                        result.ColWidthPsMax = ReadInt(childEl);
                        break;

                    case "ColWidthPtPosition":
                        result.ColWidthPtPosition = ReadInt(childEl);
                        break;
                    case "ColWidthPtStichwort":
                        result.ColWidthPtStichwort = ReadInt(childEl);
                        break;
                    case "ColWidthPtMenge":
                        result.ColWidthPtMenge = ReadInt(childEl);
                        break;
                    case "ColWidthPtEinheit":
                        result.ColWidthPtEinheit = ReadInt(childEl);
                        break;

                    case "ColWidthEaPosition":
                        result.ColWidthEaPosition = ReadInt(childEl);
                        break;
                    case "ColWidthEaMenge":
                        result.ColWidthEaMenge = ReadInt(childEl);
                        break;
                    case "ColWidthEaEinheit":
                        result.ColWidthEaEinheit = ReadInt(childEl);
                        break;
                    case "ColWidthEaDevRel":
                        result.ColWidthEaDevRel = ReadInt(childEl);
                        break;
                    case "ColWidthEaDevAbs":
                        result.ColWidthEaDevAbs = ReadInt(childEl);
                        break;
                    case "ColWidthEaValueEp":
                        result.ColWidthEaValueEp = ReadInt(childEl);
                        break;
                    case "ColWidthEaValue":
                        result.ColWidthEaValue = ReadInt(childEl);
                        break;
                    case "ColWidthEaValueGraph":
                        result.ColWidthEaValueGraph = ReadInt(childEl);
                        break;
                    case "ColWidthEaAbc":
                        result.ColWidthEaAbc = ReadInt(childEl);
                        break;
                    case "ColWidthEaAbcWeigth":
                        result.ColWidthEaAbcWeigth = ReadInt(childEl);
                        break;
                    case "ColWidthEaRelSum":
                        result.ColWidthEaRelSum = ReadInt(childEl);
                        break;
                    case "ColWidthEaPosDiscount":
                        result.ColWidthEaPosDiscount = ReadInt(childEl);
                        break;

                    case "ColWidthBlPosition":
                        result.ColWidthBlPosition = ReadInt(childEl);
                        break;
                    case "ColWidthBlStichwort":
                        result.ColWidthBlStichwort = ReadInt(childEl);
                        break;
                    case "ColWidthBlNummer":
                        result.ColWidthBlNummer = ReadInt(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads quantity rounding options: an enable flag, an always-up flag, per-unit permissions
        /// for Pa, Stk and Ve, a multiplier and a surcharge.
        /// </summary>
        private SettingsMengenRounding ReadSettingsMengenRounding(XElement el)
        {
            SettingsMengenRounding result = new SettingsMengenRounding();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "EnableRound":
                        result.EnableRound = ReadBool(childEl);
                        break;
                    case "RoundAlwaysUp":
                        result.RoundAlwaysUp = ReadBool(childEl);
                        break;
                    case "AllowRoundOfPa":
                        result.AllowRoundOfPa = ReadBool(childEl);
                        break;
                    case "AllowRoundOfStk":
                        result.AllowRoundOfStk = ReadBool(childEl);
                        break;
                    case "AllowRoundOfVe":
                        result.AllowRoundOfVe = ReadBool(childEl);
                        break;
                    // Two spellings of the multiplier fill the same decimal; the later element
                    // wins.
                    case "RoundMultiplier":
                    case "RoundMultiplicator":
                        result.RoundMultiplier = ReadDecimal(childEl);
                        break;
                    case "RoundAufschlag":
                        result.RoundAufschlag = ReadDecimal(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads invoice defaults for Ar, Sr and Er as RechnungSettings, plus a TextblockInfo. It
        /// also accepts legacy flat element names that write into those nested objects. Legacy
        /// cases write into result.Ar, result.Sr and result.Er as they exist at that moment, so
        /// order matters. A later Ar, Sr or Er element replaces the whole object and discards
        /// earlier legacy values. Legacy elements placed after it modify the freshly read object.
        /// </summary>
        private SettingsRechnungStandard ReadSettingsRechnungStandard(XElement el)
        {
            SettingsRechnungStandard result = new SettingsRechnungStandard();

            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    // Assigning a new RechnungSettings drops anything legacy elements earlier in
                    // the file wrote into the previous Ar object.
                    case "Ar":
                        result.Ar = ReadRechnungSetting(childEl);
                        break;
                    case "Sr":
                        result.Sr = ReadRechnungSetting(childEl);
                        break;
                    case "Er":
                        result.Er = ReadRechnungSetting(childEl);
                        break;

                    // Legacy rechnung settings
                    case "RuecklassAr":
                        // The out argument is the Ruecklass field of the Ar object currently held
                        // by result.
                        ReadEnum(childEl, out result.Ar.Ruecklass);
                        break;
                    case "RuecklassSr":
                        ReadEnum(childEl, out result.Sr.Ruecklass);
                        break;
                    case "RuecklassArValue":
                        result.Ar.RuecklassValue = ReadDecimal(childEl);
                        break;
                    case "RuecklassSrValue":
                        result.Sr.RuecklassValue = ReadDecimal(childEl);
                        break;
                    case "UseSicherstellungAr":
                        result.Ar.UseSicherstellung = ReadBool(childEl);
                        break;
                    case "UseSicherstellungSr":
                        result.Sr.UseSicherstellung = ReadBool(childEl);
                        break;
                    case "SicherstellungArText":
                        result.Ar.SicherstellungText = childEl.Value;
                        break;
                    case "SicherstellungSrText":
                        result.Sr.SicherstellungText = childEl.Value;
                        break;
                    case "SicherstellungArValue":
                        result.Ar.SicherstellungValue = ReadDecimal(childEl);
                        break;
                    case "SicherstellungSrValue":
                        result.Sr.SicherstellungValue = ReadDecimal(childEl);
                        break;
                    // A legacy SkontoData element replaces the whole Skonto object of the matching
                    // setting. UseSkonto, Skonto text and Skonto value elements then write into
                    // whichever Skonto object is current. Any of them placed before SkontoData is
                    // lost.
                    case "SkontoDataAr":
                        result.Ar.SkontoData = BieterLoader.ReadSkontoAbre(childEl, FilePath, Ae);
                        break;
                    case "SkontoDataSr":
                        result.Sr.SkontoData = BieterLoader.ReadSkontoAbre(childEl, FilePath, Ae);
                        break;
                    case "SkontoDataEr":
                        result.Er.SkontoData = BieterLoader.ReadSkontoAbre(childEl, FilePath, Ae);
                        break;
                    // Modifies the Skonto object currently attached to Ar; see the SkontoDataAr
                    // case for the order rule.
                    case "UseSkontoAr":
                        result.Ar.SkontoData.SkontoActive = ReadBool(childEl);
                        break;
                    case "UseSkontoSr":
                        result.Sr.SkontoData.SkontoActive = ReadBool(childEl);
                        break;
                    case "UseSkontoEr":
                        result.Er.SkontoData.SkontoActive = ReadBool(childEl);
                        break;
                    case "SkontoArText":
                        result.Ar.SkontoData.Text = childEl.Value;
                        break;
                    case "SkontoSrText":
                        result.Sr.SkontoData.Text = childEl.Value;
                        break;
                    case "SkontoErText":
                        result.Er.SkontoData.Text = childEl.Value;
                        break;
                    case "SkontoArValue":
                        result.Ar.SkontoData.Value = ReadDecimal(childEl);
                        break;
                    case "SkontoSrValue":
                        result.Sr.SkontoData.Value = ReadDecimal(childEl);
                        break;
                    case "SkontoErValue":
                        result.Er.SkontoData.Value = ReadDecimal(childEl);
                        break;

                    // The header text block settings are read by ReadHeaderTextblockInfo into a
                    // new object.
                    case "TextblockInfo":
                        result.TextblockInfo = ReadHeaderTextblockInfo(childEl);
                        break;

                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one RechnungSettings: Ruecklass mode and value, the Sicherstellung flag, text and
        /// value, Zahlungsziel as an int, and Skonto. SkontoData replaces the Skonto object.
        /// UseSkonto, SkontoText and SkontoValue modify whichever object is current, so they only
        /// survive when they come after SkontoData.
        /// </summary>
        private RechnungSettings ReadRechnungSetting(XElement el)
        {
            RechnungSettings result = new RechnungSettings();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Ruecklass":
                        ReadEnum(childEl, out result.Ruecklass);
                        break;
                    case "RuecklassValue":
                        result.RuecklassValue = ReadDecimal(childEl);
                        break;
                    case "UseSicherstellung":
                        result.UseSicherstellung = ReadBool(childEl);
                        break;
                    case "SicherstellungText":
                        result.SicherstellungText = childEl.Value;
                        break;
                    case "SicherstellungValue":
                        result.SicherstellungValue = ReadDecimal(childEl);
                        break;
                    case "Zahlungsziel":
                        result.Zahlungsziel = ReadInt(childEl);
                        break;
                    // Parsed by the static BieterLoader.ReadSkontoAbre, which receives FilePath
                    // and Ae for its own reporting.
                    case "SkontoData":
                        result.SkontoData = BieterLoader.ReadSkontoAbre(childEl, FilePath, Ae);
                        break;
                    // Writes into the Skonto object already held by result, not into a new one.
                    case "UseSkonto":
                        result.SkontoData.SkontoActive = ReadBool(childEl);
                        break;
                    case "SkontoText":
                        result.SkontoData.Text = childEl.Value;
                        break;
                    case "SkontoValue":
                        result.SkontoData.Value = ReadDecimal(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the invoice header text blocks: where to print them (sum sheet, normal page),
        /// which side blocks to print, and the left and right block lines as string lists.
        /// </summary>
        private HeaderTextblockInfo ReadHeaderTextblockInfo(XElement el)
        {
            HeaderTextblockInfo result = new HeaderTextblockInfo();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "PrintOnSumSheet":
                        result.PrintOnSumSheet = ReadBool(childEl);
                        break;
                    case "PrintOnNormalPage":
                        result.PrintOnNormalPage = ReadBool(childEl);
                        break;
                    case "PrintTextblockLeft":
                        result.PrintTextblockLeft = ReadBool(childEl);
                        break;
                    case "PrintTextblockRight":
                        result.PrintTextblockRight = ReadBool(childEl);
                        break;
                    case "HeaderTextblockLeft":
                        result.HeaderTextblockLeft = ReadStringList(childEl, "string");
                        break;
                    case "HeaderTextblockRight":
                        result.HeaderTextblockRight = ReadStringList(childEl, "string");
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one logo's attributes: alignment and reference enums, width and height as ints, an
        /// int Id and the Source string.
        /// </summary>
        private ImageAttributes ReadImageAttributes(XElement el)
        {
            ImageAttributes result = new ImageAttributes();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Alignment":
                        ReadEnum(childEl, out result.Alignment);
                        break;
                    case "Height":
                        result.Height = ReadInt(childEl);
                        break;
                    case "Id":
                        result.Id = ReadInt(childEl);
                        break;
                    case "Reference":
                        ReadEnum(childEl, out result.Reference);
                        break;
                    case "Source":
                        result.Source = childEl.Value;
                        break;
                    case "Width":
                        result.Width = ReadInt(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads header and footer texts, header and footer logos, a decimal footer offset factor,
        /// a print date and the AutoFillHeader2 flag. It serves the project level and several print
        /// sets; the project-level result is the source for VersionAdaption.
        /// </summary>
        private HeaderFooterInfo ReadHeaderFooterInfo(XElement el)
        {
            HeaderFooterInfo result = new HeaderFooterInfo();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Fusszeile1":
                        result.Fusszeile1 = childEl.Value;
                        break;
                    case "Fusszeile2":
                        result.Fusszeile2 = childEl.Value;
                        break;
                    case "Kopfzeile1":
                        result.Kopfzeile1 = childEl.Value;
                        break;
                    case "Kopfzeile2":
                        result.Kopfzeile2 = childEl.Value;
                        break;
                    case "LogoHeader":
                        result.LogoHeader = ReadImageAttributes(childEl);
                        break;
                    case "LogoFooter":
                        result.LogoFooter = ReadImageAttributes(childEl);
                        break;
                    case "FactorOffsetFooter":
                        result.FactorOffsetFooter = ReadDecimal(childEl);
                        break;
                    // Unlike the bool PrintDate in ReadDruckParams, this one is a date read
                    // through ReadAvaDateTime.
                    case "PrintDate":
                        result.PrintDate = ReadAvaDateTime(childEl);
                        break;
                    case "AutoFillHeader2":
                        result.AutoFillHeader2 = ReadBool(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the given array in place from index 0 with the values of children named "decimal",
        /// in document order. It returns whether exactly nArray values were read. Children with
        /// other names are reported and do not advance the index. For example, with nArray 6, six
        /// decimal children give true; five give false, with the first five slots filled and the
        /// sixth left as it was.
        /// </summary>
        private bool ReadDecimalArray(XElement el, decimal[] array, int nArray)
        {
            int nElements = 0;
            foreach (XElement childEl in el.Elements())
            {
                // The child name must be exactly "decimal"; any other name, including a namespaced
                // one, counts as unknown.
                if (childEl.Name.ToString() == "decimal")
                {
                    array[nElements++] = ReadDecimal(childEl);
                }
                else
                {
                    Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                }
            }

            // The count comparison is left to the caller, which decides how to react to a
            // mismatch.
            return nArray == nElements;
        }

        /// <summary>
        /// Reads a PreisIndex whose Values array is filled in place through ReadDecimalArray, with
        /// six decimals expected. A different count triggers SendError with a fixed message. The
        /// values already read are kept and loading continues.
        /// </summary>
        private PreisIndex ReadPreisIndex(XElement el)
        {
            PreisIndex result = new PreisIndex();
            foreach (XElement childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "Values")
                {
                    // result.Values is the array already held by the new PreisIndex; it is written
                    // into, not replaced.
                    if (!ReadDecimalArray(childEl, result.Values, 6))
                    {
                        // The error is raised once per mismatching Values element.
                        SendError("Fehler beim Lesen der Preisindizes");
                    }
                    continue;
                }
                Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
            }
            return result;
        }

        /// <summary>
        /// Reads one user variable from Value and Key, or Kennung as an alternative key name;
        /// DataType is accepted and ignored. If Value or Key is missing or empty, it returns null
        /// instead of an item. For repeated Key or Value elements, the last one wins.
        /// </summary>
        private VariableItem ReadVariableItem(XElement el)
        {
            string value = null;
            string key = null;

            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Value":
                        value = childEl.Value;
                        break;
                    case "Key":
                    case "Kennung":
                        key = childEl.Value;
                        break;
                    case "DataType":
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }


            // Both parts must be non-empty. For example, Key "a" with an empty Value takes the
            // null path below.
            if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(key))
            {
                return new VariableItem(key, value);
            }

            // The caller receives null for an incomplete entry.
            return null;
        }

        /// <summary>
        /// Collects VariableItem children in document order into a new collection. Children with
        /// other names are reported.
        /// </summary>
        private VariableCollection ReadVariableCollection(XElement el)
        {
            VariableCollection result = new VariableCollection();
            foreach (XElement childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "VariableItem")
                {
                    VariableItem item = ReadVariableItem(childEl);

                    // The item is added exactly as ReadVariableItem returned it.
                    result.Add(item);
                    continue;
                }
                Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
            }
            return result;
        }

        /// <summary>
        /// Reads one tax rate: caption text, int Id and decimal Value. Missing elements leave the
        /// TaxItem defaults.
        /// </summary>
        private TaxItem ReadTaxItem(XElement el)
        {
            TaxItem result = new TaxItem();

            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Caption":
                        result.Caption = childEl.Value;
                        break;
                    case "Id":
                        result.Id = ReadInt(childEl);
                        break;
                    case "Value":
                        result.Value = ReadDecimal(childEl);
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds each TaxItem child in document order, without checking for duplicate Ids; other
        /// names are reported.
        /// </summary>
        private TaxCollection ReadTaxCollection(XElement el)
        {
            TaxCollection result = new TaxCollection();
            foreach (XElement childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "TaxItem")
                {
                    TaxItem item = ReadTaxItem(childEl);
                    result.Add(item);
                    continue;
                }
                Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
            }
            return result;
        }

        /// <summary>
        /// Starts from an empty PreisanteilNames, so a missing Values child still yields an object.
        /// Each Values child builds a fresh PreisanteilNames from its string list; with several
        /// Values elements, only the last one is kept.
        /// </summary>
        private PreisanteilNames ReadPreisanteilNames(XElement el)
        {
            var result = new PreisanteilNames();
            foreach (XElement childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "Values")
                {
                    List<string> list = ReadStringList(childEl, "string");
                    // The list is turned into an array with ToArray, so the names keep their
                    // document order.
                    result = new PreisanteilNames()
                    {
                        Values = list.ToArray()
                    };
                    continue;
                }

                Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
            }
            return result;
        }

        /// <summary>
        /// Reads one statistic line style for the Summenblatt: visibility flag, dash style enum,
        /// int thickness, label text with its visibility flag, and an HTML color string.
        /// </summary>
        private StatLineFormat ReadStatLineFormat(XElement el)
        {
            StatLineFormat result = new StatLineFormat();
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Show":
                        result.Show = ReadBool(childEl);
                        break;
                    case "DashStyle":
                        ReadEnum(childEl, out result.DashStyle);
                        break;
                    case "Thickness":
                        result.Thickness = ReadInt(childEl);
                        break;
                    case "Text":
                        result.Text = childEl.Value;
                        break;
                    case "ShowText":
                        result.ShowText = ReadBool(childEl);
                        break;
                    case "HtmlColor":
                        result.HtmlColor = childEl.Value;
                        break;
                    default:
                        Ae.AddUnknownNodeErrorDebug(childEl, FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reports version 3 to the base loader. VersionAdaption also hard-codes 3 as the target
        /// version, so the two numbers are kept in step.
        /// </summary>
        protected override decimal GetVersion()
        {
            return new decimal(3);
        }
    }
}
