/*
 * Reads the program-wide settings XML into a ProgramConfig. Run loads the document from FilePath
 * into the base class's Doc and walks the root's direct children once, in document order. Each
 * child is routed by element name either to an inherited single-value reader (ReadBool, ReadInt,
 * ReadEnum or the raw text) or to one of the private Read* methods, each of which builds and
 * returns a fresh settings object from its element's children. The nested readers all switch on
 * the child's name, assign the matching property, and pass any unrecognised child with FilePath to
 * Ae.AddUnknownNodeErrorDebug, so unknown markup is reported but loading goes on. The UI readers
 * share ReadParamsUi, whose bool tells them whether it consumed a child before they try their own
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls.DataGrid;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.Config
{
    /// <summary>
    /// Loader for one program configuration file. Construct it with the path and the error sink,
    /// then call Run. Run is the only public entry point here and loads the file again on every
    /// call.
    /// </summary>
    public class ProgramConfigLoader : XmlConfigLoader
    {
        /// <summary>
        /// Stores the path and the AvaError sink in the base class. Nothing is read until Run is
        /// called.
        /// </summary>
        public ProgramConfigLoader(string filePath, AvaError ae) : base(filePath, ae)
        {
        }



        /// <summary>
        /// Returns a populated ProgramConfig, or null when the file does not exist or the loaded
        /// document has no root element, so callers must handle null. Malformed XML is not caught
        /// here, so the exception from XDocument.Load reaches the caller. Settings the file does
        /// not mention keep whatever value new ProgramConfig() gives them.
        /// </summary>
        public ProgramConfig Run()
        {
            // Created before the existence checks, so on the two null paths it is simply dropped.
            ProgramConfig result = new ProgramConfig();

            // A missing file is not reported through Ae. The method just returns null.
            if (!File.Exists(FilePath)) return null;

            // Assigned to the inherited Doc property rather than a local, so the loaded document
            // stays on the loader after Run returns.
            Doc = XDocument.Load(FilePath);

            // Returns null here too, rather than an empty default config.
            if (Doc.Root == null) return null;

            // Only direct children of the root are examined, in file order. When an element name
            // appears twice, the later occurrence overwrites the earlier one for every plain
            // assignment below.
            foreach (XElement child in Doc.Root.Elements())
            {

                // Name.ToString() gives the bare local name only for elements without a namespace.
                // A namespaced element turns into the {namespace}local form, matches none of these
                // cases and ends up in the default branch.
                switch (child.Name.ToString())
                {
                    case "Version":
                        // The version element is not copied into the result. It is only handed to
                        // the inherited VersionOkOrException check.
                        VersionOkOrException(child);
                        break;
                    case "DisplayName":
                        // child.Value is the joined text of the element and all its descendants,
                        // stored as-is without trimming.
                        result.DisplayName = child.Value;
                        break;
                    case "DisableBackgroundImagesFormMain":
                        // ReadBool is the inherited parser used for every flag in this switch. How
                        // text other than a plain boolean is treated is decided there, not here.
                        result.DisableBackgroundImagesFormMain = this.ReadBool(child);
                        break;
                    case "UseClosedXmlApi":
                        result.UseClosedXmlApi = this.ReadBool(child);
                        break;
                    case "EnableMultipleProjectPaths":
                        result.EnableMultipleProjectPaths = this.ReadBool(child);
                        break;
                    case "EnableBetaUpdate":
                        result.EnableBetaUpdate = this.ReadBool(child);
                        break;
                    case "EhAntiSuperscript":
                        result.EhAntiSuperscript = this.ReadBool(child);
                        break;
                    case "EnableProjectArchive":
                        result.EnableProjectArchive = this.ReadBool(child);
                        break;
                    case "AllowTranslations":
                        result.AllowTranslations = this.ReadBool(child);
                        break;
                    // Older boolean form of the A2063 override setting. The enum case below writes
                    // the same field, so whichever of the two elements appears later in the file
                    // decides the final value.
                    case "A2063AllowLocalOverridenPositions":
                        bool old = this.ReadBool(child);
                        // Example: when ReadBool returns true, old is true and the field becomes
                        // A2063PosOverride.Enabled. Any element ReadBool reads as false gives
                        // A2063PosOverride.Deactivated.
                        result.A2063PositionOverriding = old ? A2063PosOverride.Enabled : A2063PosOverride.Deactivated;
                        break;
                    case "A2063PositionOverriding":
                        // out requires ReadEnum to assign the field before it returns normally. So
                        // this element always overwrites the field, including any value set
                        // earlier by the legacy boolean.
                        this.ReadEnum(child, out result.A2063PositionOverriding);
                        break;
                    case "AllowFreeStructure":
                        result.AllowFreeStructure = this.ReadBool(child);
                        break;
                    case "DisableInsertSelectedPositionsQuestionDialog":
                        result.DisableInsertSelectedPositionsQuestionDialog = this.ReadBool(child);
                        break;
                    case "EnableEditStandardPos":
                        result.EnableEditStandardPos = this.ReadBool(child);
                        break;
                    case "EnableEditStandardLb":
                        result.EnableEditStandardLb = this.ReadBool(child);
                        break;
                    case "NewPosDefaultProjektpos":
                        result.NewPosDefaultProjektpos = this.ReadBool(child);
                        break;
                    case "NewPosSuggestsEinheit":
                        result.NewPosSuggestsEinheit = this.ReadBool(child);
                        break;
                    case "PreferEinheitspreisInput":
                        result.PreferEinheitspreisInput = this.ReadBool(child);
                        break;
                    case "UseBruttoPreisKosten":
                        result.UseBruttoPreisKosten = this.ReadBool(child);
                        break;
                    case "SaveTexteInOldFormat":
                        // The three Save*InOldFormat flags are read independently, and nothing
                        // here makes them agree.
                        result.SaveTexteInOldFormat = this.ReadBool(child);
                        break;
                    case "SavePreistabellenInOldFormat":
                        result.SavePreistabellenInOldFormat = this.ReadBool(child);
                        break;
                    case "SaveProjectsInOldFormat":
                        result.SaveProjectsInOldFormat = this.ReadBool(child);
                        break;
                    case "LockPreisspiegelLvDatenImport":
                        result.LockPreisspiegelLvDatenImport = this.ReadBool(child);
                        break;
                    case "ReportPdfConvertImagesToJpeg":
                        result.ReportPdfConvertImagesToJpeg = this.ReadBool(child);
                        break;
                    case "ShowGrundpositionLangtextInStichwort":
                        result.ShowGrundpositionLangtextInStichwort = this.ReadBool(child);
                        break;
                    case "StandardDtrOutputLocation":
                        // Same out-parameter pattern as A2063PositionOverriding. The location
                        // choice and CustomDtrOutputPath are read independently, with no check
                        // here that they fit together.
                        this.ReadEnum(child, out result.StandardDtrOutputLocation);
                        break;
                    case "StandardPrintOutputLocation":
                        this.ReadEnum(child, out result.StandardPrintOutputLocation);
                        break;
                    case "CustomDtrOutputPath":
                        // Stored as raw text. This loader does not check that the path exists.
                        result.CustomDtrOutputPath = child.Value;
                        break;
                    case "CustomPrintOutputPath":
                        result.CustomPrintOutputPath = child.Value;
                        break;
                    case "RecentProjectCount":
                        // Taken as ReadInt returns it, with no bound applied, unlike AutoSaveMin
                        // right below.
                        result.RecentProjectCount = this.ReadInt(child);
                        break;
                    case "AutoSaveMin":
                        // Clamped to at least 1: a stored 0 or -5 becomes 1, while 10 stays 10. So
                        // this loader never hands out a value below 1 for this setting.
                        result.AutoSaveMin = Math.Max(1, this.ReadInt(child));
                        break;
                    case "ShowEnterpriseConfig":
                        result.ShowEnterpriseConfig = this.ReadBool(child);
                        break;
                    case "PrivateLbInfoJournalEnabled":
                        result.PrivateLbInfoJournalEnabled = this.ReadBool(child);
                        break;
                    case "DisableChangeBkIndex":
                        result.DisableChangeBkIndex = this.ReadBool(child);
                        break;
                    case "ShowProgramCopyRestartWarning":
                        result.ShowProgramCopyRestartWarning = this.ReadBool(child);
                        break;
                    case "HideSimilarLbWarning":
                        result.HideSimilarLbWarning = this.ReadBool(child);
                        break;
                    case "UserVariables":
                        // Replaces the whole collection, so if UserVariables occurs twice only the
                        // second block's variables survive.
                        result.UserVariables = ReadUserVariables(child);
                        break;
                    // Two element names feed the same field, and if both are present the later one
                    // wins. The same alias pattern is used for MbLineJump,
                    // EnableEditSollMengenHauptauftrag and the AmBl line settings.
                    case "MbLineStart":
                    case "MbStartZeile":
                        result.MbLineStart = this.ReadInt(child);
                        break;
                    case "MbZeilensprung":
                    case "MbLineJump":
                        result.MbLineJump = this.ReadInt(child);
                        break;
                    case "MbDefaultWinkelEinheit":
                        this.ReadEnum(child, out result.MbDefaultWinkelEinheit);
                        break;
                    case "MbShowKommentar":
                        result.MbShowKommentar = this.ReadBool(child);
                        break;
                    case "KalkCalcWithRoundedValues":
                        result.KalkCalcWithRoundedValues = this.ReadBool(child);
                        break;
                    case "KalkDigitsK2Zuschlag":
                        // The Kalk digit counts are stored exactly as ReadInt returns them,
                        // without any range check.
                        result.KalkDigitsK2Zuschlag = this.ReadInt(child);
                        break;
                    case "KalkDigitsK3Preis":
                        result.KalkDigitsK3Preis = this.ReadInt(child);
                        break;
                    case "KalkDigitsK3Zuschlag":
                        result.KalkDigitsK3Zuschlag = this.ReadInt(child);
                        break;
                    case "KalkDigitsK4Preis":
                        result.KalkDigitsK4Preis = this.ReadInt(child);
                        break;
                    case "KalkDigitsK4Zuschlag":
                        result.KalkDigitsK4Zuschlag = this.ReadInt(child);
                        break;
                    case "KalkDigitsK6Preis":
                        result.KalkDigitsK6Preis = this.ReadInt(child);
                        break;
                    case "KalkDigitsK6Zuschlag":
                        result.KalkDigitsK6Zuschlag = this.ReadInt(child);
                        break;
                    case "KalkDigitsK7Rechenzeile":
                        result.KalkDigitsK7Rechenzeile = this.ReadInt(child);
                        break;
                    case "KalkDigitsK7Preis":
                        result.KalkDigitsK7Preis = this.ReadInt(child);
                        break;
                    case "EbwsLogin":
                        // A login whose Username is guest comes back from ReadLoginInfo as an
                        // empty EurobauLoginInfo.
                        result.EbwsLogin = ReadLoginInfo(child);
                        break;
                    case "ShowGermanIfcTranslations":
                        result.ShowGermanIfcTranslations = this.ReadBool(child);
                        break;
                    case "ShowIfcGuidInsteadOfUniversalGuid":
                        result.ShowIfcGuidInsteadOfUniversalGuid = this.ReadBool(child);
                        break;
                    case "AlwaysUseOldAbre":
                        result.AlwaysUseOldAbre = this.ReadBool(child);
                        break;
                    case "EnableEditSollMengen":
                    case "EnableEditSollMengenHauptauftrag":
                        result.EnableEditSollMengenHauptauftrag = this.ReadBool(child);
                        break;
                    case "EnableEditAbrePreise":
                        result.EnableEditAbrePreise = this.ReadBool(child);
                        break;
                    case "EnableDeleteAbrePositions":
                        result.EnableDeleteAbrePositions = this.ReadBool(child);
                        break;
                    case "EnableEditClosedAz":
                        result.EnableEditClosedAz = this.ReadBool(child);
                        break;
                    case "AmblStartZeile":
                    case "AmBlLineStart":
                        // AmblStartZeile and AmBlLineStart differ in case and both are listed,
                        // because the switch compares names exactly and case-sensitively.
                        result.AmBlLineStart = this.ReadInt(child);
                        break;
                    case "AmblZeilensprung":
                    case "AmBlLineJump":
                        result.AmBlLineJump = this.ReadInt(child);
                        break;
                    case "AmBlShowKommentar":
                        result.AmBlShowKommentar = this.ReadBool(child);
                        break;
                    case "AmBlShowPriceNextToFormelEdit":
                        result.AmBlShowPriceNextToFormelEdit = this.ReadBool(child);
                        break;
                    case "DisableImportLtAdaptation":
                        result.DisableImportLtAdaptation = this.ReadBool(child);
                        break;
                    case "MinimumTextColWidth":
                        // Stored without clamping.
                        result.MinimumTextColWidth = this.ReadInt(child);
                        break;
                    case "TemplatePreSiGe":
                        // Template names are kept as raw text and not looked up here.
                        result.TemplatePreSiGe = child.Value;
                        break;
                    case "TemplatePreSiGeFuture":
                        result.TemplatePreSiGeFuture = child.Value;
                        break;
                    case "UiP":
                        // The three UI parameter groups each have their own reader, but all of
                        // them pass every child through ReadParamsUi first.
                        result.UiP = ReadUiP(child);
                        break;
                    case "UiPMb":
                        result.UiPMb = ReadUiPMb(child);
                        break;
                    case "UiPSiGe":
                        result.UiPSiGe = ReadUiPSiGe(child);
                        break;
                    case "UiTbFormat":
                        result.UiTbFormat = ReadTextboxFormatParams(child);
                        break;
                    case "ExcelImportDataModels":
                        result.ExcelImportDataModels = ReadExcelImportDataModelCollection(child);
                        break;
                    case "PosNumberFormatting":
                        result.PosNumberFormatting = ReadPosNumberDotSettings(child);
                        break;
                    case "FMainShowPosition":
                        // Every FMainShow* element is parsed into its own new
                        // ColumnShown<ProgramModule>, so no two column settings share a list
                        // object.
                        result.FMainShowPosition = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPositionsindex":
                        result.FMainShowPositionsindex = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowTextindex":
                        result.FMainShowTextindex = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowRefElements":
                        result.FMainShowRefElements = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowTyp":
                        result.FMainShowTyp = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowHerkunft":
                        result.FMainShowHerkunft = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPositionsart":
                        result.FMainShowPositionsart = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowStichwort":
                        result.FMainShowStichwort = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowAltPosOnOff":
                        result.FMainShowAltPosOnOff = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowMenge":
                        result.FMainShowMenge = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowEinheit":
                        result.FMainShowEinheit = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowZzVar":
                        result.FMainShowZzVar = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowLuecken":
                        result.FMainShowLuecken = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowWesentliche":
                        result.FMainShowWesentliche = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowGarantie":
                        result.FMainShowGarantie = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowRegie":
                        result.FMainShowRegie = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowKostengruppe":
                        result.FMainShowKostengruppe = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowLeistungsteil":
                        result.FMainShowLeistungsteil = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowAngTyp":
                        result.FMainShowAngTyp = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowDiscount":
                        result.FMainShowDiscount = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPreisanteile":
                        result.FMainShowPreisanteile = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowEinheitspreis":
                        result.FMainShowEinheitspreis = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPositionspreis":
                        result.FMainShowPositionspreis = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowKosTyp":
                        result.FMainShowKosTyp = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPreisanteileKs":
                        result.FMainShowPreisanteileKs = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowMinPreis":
                        result.FMainShowMinPreis = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowMittelpreis":
                        result.FMainShowMittelpreis = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPreisStreuung":
                        result.FMainShowPreisStreuung = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPositionspreisKs":
                        result.FMainShowPositionspreisKs = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowPreisHistoryKs":
                        result.FMainShowPreisHistoryKs = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainShowTax":
                        result.FMainShowTax = ReadColumnShownProgramModule(child);
                        break;
                    case "FMainSpiegelShowLvSumme":
                        // The FMainSpiegel* settings are plain booleans, not ColumnShown values.
                        result.FMainSpiegelShowLvSumme = this.ReadBool(child);
                        break;
                    case "FMainSpiegelShowEndnachlassPercent":
                        result.FMainSpiegelShowEndnachlassPercent = this.ReadBool(child);
                        break;
                    case "FMainSpiegelShowEndnachlass":
                        result.FMainSpiegelShowEndnachlass = this.ReadBool(child);
                        break;
                    case "FMainSpiegelShowNettosumme":
                        result.FMainSpiegelShowNettosumme = this.ReadBool(child);
                        break;
                    case "FMainSpiegelShowUst":
                        result.FMainSpiegelShowUst = this.ReadBool(child);
                        break;
                    case "FMainSpiegelShowBruttosumme":
                        result.FMainSpiegelShowBruttosumme = this.ReadBool(child);
                        break;
                    case "FMainSpiegelShowSkonto":
                        result.FMainSpiegelShowSkonto = this.ReadBool(child);
                        break;
                    case "EnableVirtualBieterMin":
                        result.EnableVirtualBieterMin = this.ReadBool(child);
                        break;
                    case "EnableVirtualBieterAvg":
                        result.EnableVirtualBieterAvg = this.ReadBool(child);
                        break;
                    case "FLbBrowserShowStichwort":
                        // Browser column settings use the LbBrowserMode variant of ColumnShown,
                        // parsed by the reader near the end of this file.
                        result.FLbBrowserShowStichwort = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowEinheit":
                        result.FLbBrowserShowEinheit = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowLuecken":
                        result.FLbBrowserShowLuecken = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowBild":
                        result.FLbBrowserShowBild = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowSprache":
                        result.FLbBrowserShowSprache = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowEinheitspreis":
                        result.FLbBrowserShowEinheitspreis = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowMinPreis":
                        result.FLbBrowserShowMinPreis = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowMittelpreis":
                        result.FLbBrowserShowMittelpreis = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowPreisanteile":
                        result.FLbBrowserShowPreisanteile = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowPreisanteileKs":
                        result.FLbBrowserShowPreisanteileKs = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowPreise":
                        result.FLbBrowserShowPreise = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowPreisIndexes":
                        result.FLbBrowserShowPreisIndexes = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowPreisstreuung":
                        result.FLbBrowserShowPreisstreuung = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "FLbBrowserShowHistoryButton":
                        result.FLbBrowserShowHistoryButton = ReadColumnShownLbBrowserMode(child);
                        break;
                    case "IfcProjectDataTransferInfo":
                        result.IfcProjectDataTransferInfo = ReadIfcProjectDataTransferInfo(child);
                        break;
                    case "DisableMbPosDeleteWarning":
                        result.DisableMbPosDeleteWarning = this.ReadBool(child);
                        break;
                    case "DisableAmBlPosDeleteWarning":
                        result.DisableAmBlPosDeleteWarning = this.ReadBool(child);
                        break;
                    case "ShowColEingang":
                        // The ShowCol* flags are plain booleans, independent of the ColumnShown
                        // column settings above.
                        result.ShowColEingang = this.ReadBool(child);
                        break;
                    case "ShowColFaelligkeit":
                        result.ShowColFaelligkeit = this.ReadBool(child);
                        break;
                    case "ShowColZahlungsziel":
                        result.ShowColZahlungsziel = this.ReadBool(child);
                        break;
                    case "ShowColKumRechnungsbetrag":
                        result.ShowColKumRechnungsbetrag = this.ReadBool(child);
                        break;
                    case "ShowColKumSteuer":
                        result.ShowColKumSteuer = this.ReadBool(child);
                        break;
                    case "ShowColKumEntgelt":
                        result.ShowColKumEntgelt = this.ReadBool(child);
                        break;
                    case "DefaultFontSettings":
                        result.DefaultFontSettings = ReadDefaultFontSettings(child);
                        break;
                    // Recognised names that are ignored. These elements store nothing and skip the
                    // unknown-node report, so files that still contain them load without messages.
                    case "UiPAmBl":
                        break;
                    case "DisableDoubleBuffering":
                        break;
                    case "SecureFormMode":
                        break;
                    case "UseMicrosoftExcelApi":
                        break;
                    case "EnableThirdPricepart":
                        break;
                    case "MbNachkommastellen":
                        break;
                    case "PreferOldAbre":
                        break;
                    default:
                        // Any other name is reported through Ae and skipped. The loop then
                        // continues with the next sibling, so one unknown element never stops
                        // loading.
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }

            return result;
        }


        /// <summary>
        /// Builds the transfer list from ProjectDataTransferItem children, keeping at most one item
        /// per Index. The first item with a given Index is kept, and each later non-empty item with
        /// that Index is reported as an error and dropped. Items whose IsEmpty() is true are
        /// dropped with no report at all.
        /// </summary>
        private ProjectDataTransferItemCollection ReadIfcProjectDataTransferInfo(XElement el)
        {
            ProjectDataTransferItemCollection result = new ProjectDataTransferItemCollection();

            foreach (XElement child in el.Elements())
            {
                if (child.Name.ToString() == "ProjectDataTransferItem")
                {
                    // Each item is parsed fully before the duplicate check, so unknown children
                    // inside a rejected item are still reported.
                    ProjectDataTransferItem values = ReadProjectDataTransferItem(child);

                    // Example: three non-empty items with Index values a, b, a give a collection
                    // holding the first a and b, plus one error for the second a.
                    if (!values.IsEmpty() && !result.Contains(values.Index))
                    {
                        result.Add(values);
                    }
                    else if (!values.IsEmpty())
                    {
                        // The message receives child.Value, which is the joined text of the item's
                        // Property and Target children, not the parsed object.
                        Ae.OnErrorFile(this.FilePath, ErrorType.Error, "Ungültiges ProjectDataTransferItem {0}", child.Value);
                    }
                }
                else
                {
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                }
            }

            return result;
        }

        /// <summary>
        /// Property and Target are copied as raw text. A missing one keeps the value a new
        /// ProjectDataTransferItem starts with, and that is what the caller's IsEmpty check then
        /// sees.
        /// </summary>
        private ProjectDataTransferItem ReadProjectDataTransferItem(XElement el)
        {
            ProjectDataTransferItem result = new ProjectDataTransferItem();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "Property":
                        result.Property = child.Value;
                        break;
                    case "Target":
                        result.Target = child.Value;
                        break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the default print formats. The F* children each go through ReadPrintFormatObject,
        /// and the four Luecken* children go through ReadLueckenFormatObject with the LueckenType
        /// matching their suffix. NfpMengen and NfpPreise go through ReadNumberFormatParams.
        /// </summary>
        private DefaultFontSettings ReadDefaultFontSettings(XElement el)
        {
            DefaultFontSettings result = new DefaultFontSettings();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "FStandard":
                        result.FStandard = ReadPrintFormatObject(child); break;
                    case "FPositionsnummer":
                        result.FPositionsnummer = ReadPrintFormatObject(child); break;
                    case "FStichwort":
                        result.FStichwort = ReadPrintFormatObject(child); break;
                    case "FMengeEinheit":
                        result.FMengeEinheit = ReadPrintFormatObject(child); break;
                    case "FLangtext":
                        result.FLangtext = ReadPrintFormatObject(child); break;
                    case "FKommentar":
                        result.FKommentar = ReadPrintFormatObject(child); break;
                    case "FPreisleiste":
                        result.FPreisleiste = ReadPrintFormatObject(child); break;
                    case "FPreis":
                        result.FPreis = ReadPrintFormatObject(child); break;
                    case "FBestPreis":
                        result.FBestPreis = ReadPrintFormatObject(child); break;
                    case "FMaxPreis":
                        result.FMaxPreis = ReadPrintFormatObject(child); break;
                    case "FLueckentext":
                        result.FLueckentext = ReadPrintFormatObject(child); break;
                    case "FPunkte":
                        result.FPunkte = ReadPrintFormatObject(child); break;
                    case "FTitle":
                        result.FTitle = ReadPrintFormatObject(child); break;
                    case "FBerechnungszeile":
                        result.FBerechnungszeile = ReadPrintFormatObject(child); break;
                    case "FBerechnungssumme":
                        result.FBerechnungssumme = ReadPrintFormatObject(child); break;
                    case "FBerechnungskommentar":
                        result.FBerechnungskommentar = ReadPrintFormatObject(child); break;
                    case "FBauzeitDatum":
                        result.FBauzeitDatum = ReadPrintFormatObject(child); break;
                    case "FBauzeitBalken":
                        result.FBauzeitBalken = ReadPrintFormatObject(child); break;
                    case "LueckenAB":
                        // The suffix of the element name selects the LueckenType passed along: AB
                        // with Ab, AL with Al, BL with Bl and BO with Bo.
                        result.LueckenAB = ReadLueckenFormatObject(child, Luecke.LueckenType.Ab); break;
                    case "LueckenAL":
                        result.LueckenAL = ReadLueckenFormatObject(child, Luecke.LueckenType.Al); break;
                    case "LueckenBL":
                        result.LueckenBL = ReadLueckenFormatObject(child, Luecke.LueckenType.Bl); break;
                    case "LueckenBO":
                        result.LueckenBO = ReadLueckenFormatObject(child, Luecke.LueckenType.Bo); break;
                    case "NfpMengen":
                        result.NfpMengen = ReadNumberFormatParams(child); break;
                    case "NfpPreise":
                        result.NfpPreise = ReadNumberFormatParams(child); break;
                    // Both separators are accepted and ignored. They are neither stored nor
                    // reported as unknown.
                    case "DecimalSeparator":
                    case "GroupSeparator":
                        break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }

            return result;
        }


        /// <summary>
        /// Collects VariableItem children in file order. Items that ReadVariableItem rejects by
        /// returning null are skipped without a report, while other element names are reported as
        /// unknown.
        /// </summary>
        private VariableCollection ReadUserVariables(XElement el)
        {
            VariableCollection result = new VariableCollection();

            foreach (XElement child in el.Elements())
            {
                if (child.Name.ToString() == "VariableItem")
                {
                    VariableItem variable = ReadVariableItem(child);
                    // This loop does not filter duplicate keys. What happens to a repeated key is
                    // up to VariableCollection.Add.
                    if (variable != null) result.Add(variable);
                }
                else
                {
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a VariableItem only when both a key and a value were found with non-empty text;
        /// otherwise it returns null.
        /// </summary>
        private VariableItem ReadVariableItem(XElement el)
        {
            string value = null, key = null;

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "Value":
                        value = child.Value;
                        break;
                    // Key and Kennung are aliases. If both appear, the text of the later element
                    // is used.
                    case "Key":
                    case "Kennung":
                        key = child.Value;
                        break;
                    // DataType is accepted but ignored, so every variable is built from its text
                    // value alone.
                    case "DataType":
                        break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }

            // Example: a VariableItem with only a Key child leaves value null and returns null.
            // With Key x and Value 1 it returns new VariableItem("x", "1").
            return !string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(key) ? new VariableItem(key, value) : null;
        }

        /// <summary>
        /// Reads the login block for the external service. EncPassword is copied as stored text and
        /// not processed here.
        /// </summary>
        private EurobauLoginInfo ReadLoginInfo(XElement el)
        {
            EurobauLoginInfo result = new EurobauLoginInfo();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "Username":
                        result.Username = child.Value;
                        break;
                    case "EncPassword":
                        result.EncPassword = child.Value;
                        break;
                    case "SvdVersion":
                        result.SvdVersion = child.Value;
                        break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }

            // A guest login is discarded. The object holding the read values is replaced by a
            // fresh EurobauLoginInfo, so a stored Username of guest gives the same result as an
            // empty login block. The comparison is exact and case-sensitive.
            if (result.Username == "guest")
                result = new EurobauLoginInfo();

            return result;
        }

        /// <summary>
        /// Shared handler for elements common to all UI parameter groups. It returns true when it
        /// consumed childEl and false to tell the caller to try its own names. The inherited
        /// ReadParams gets the first chance, so a name it handles is never seen by this switch or
        /// by the callers.
        /// </summary>
        private  bool ReadParamsUi(XElement childEl, ParamsUi result)
        {
            if (this.ReadParams(childEl, result))
                return true;

            switch (childEl.Name.ToString())
            {
                case "FLangtext":
                    result.FLangtext = this.ReadPrintFormatObject(childEl);
                    return true;
                case "FKommentar":
                    result.FKommentar = this.ReadPrintFormatObject(childEl);
                    return true;
                case "FMainWindow":
                    result.FMainWindow = this.ReadPrintFormatObject(childEl);
                    return true;
                case "ShowGridMainWindows":
                    result.ShowGridMainWindows = this.ReadBool(childEl);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds the main UI parameters. Each child is first offered to ReadParamsUi and only then
        /// matched against the main-view names below.
        /// </summary>
        private ParamsUiMain ReadUiP(XElement el)
        {
            ParamsUiMain result = new();

            foreach (XElement child in el.Elements())
            {
                if (this.ReadParamsUi(child, result))
                    continue;

                switch (child.Name.ToString())
                {
                    case "GridFormattingHeadline":
                        // Skipped without storing anything or reporting it.
                        continue;
                    case "LueckenAB":
                        result.LueckenAB = this.ReadLueckenFormatObject(child, Luecke.LueckenType.Ab);
                        continue;
                    case "LueckenAL":
                        result.LueckenAL = this.ReadLueckenFormatObject(child, Luecke.LueckenType.Al);
                        continue;
                    case "LueckenBL":
                        result.LueckenBL = this.ReadLueckenFormatObject(child, Luecke.LueckenType.Bl);
                        continue;
                    case "LueckenBO":
                        result.LueckenBO = this.ReadLueckenFormatObject(child, Luecke.LueckenType.Bo);
                        continue;
                    // Each of the five GridFormat*Settings entries gets its own
                    // AvaDgvCellFormattingSettings. A missing entry keeps whatever value
                    // ParamsUiMain was constructed with.
                    case "GridFormatLvSettings":
                        result.GridFormatLvSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                    case "GridFormatHgSettings":
                        result.GridFormatHgSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                    case "GridFormatOgSettings":
                        result.GridFormatOgSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                    case "GridFormatLgSettings":
                        result.GridFormatLgSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                    case "GridFormatUlgSettings":
                        result.GridFormatUlgSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue; ;
                }

                // Reached only when neither ReadParamsUi nor the switch handled the child, because
                // every handled case uses continue to jump to the next element.
                this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
            }

            return result;
        }

        /// <summary>
        /// Same structure as ReadUiP for the Mb group. Common elements go through ReadParamsUi,
        /// then the Mb grid formats are each read into their own AvaDgvCellFormattingSettings.
        /// </summary>
        private ParamsUiMb ReadUiPMb(XElement el)
        {
            ParamsUiMb result = new();

            foreach (XElement child in el.Elements())
            {
                if (this.ReadParamsUi(child, result))
                    continue;

                switch (child.Name.ToString())
                {
                    case "GridFormatElementHilfsberechnung":
                    // Both names are accepted and ignored, with no report.
                    case "GridFormattingSettings": continue;
                    case "GridFormatTitel":
                        result.GridFormatTitel = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatPosition":
                        result.GridFormatPosition = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatReferenz":
                        result.GridFormatReferenz = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatKommentar":
                        result.GridFormatKommentar = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatZwischenergebnis":
                        result.GridFormatZwischenergebnis = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatElementFormelMain":
                        result.GridFormatElementFormelMain = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatElementFormelComponent":
                        result.GridFormatElementFormelComponent = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatTitelAuto":
                        result.GridFormatTitelAuto = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatPositionAuto":
                        result.GridFormatPositionAuto = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatFormelAuto":
                        result.GridFormatFormelAuto = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatKommentarAuto":
                        result.GridFormatKommentarAuto = ReadAvaDgvCellFormattingSettings(child); continue;
                    case "GridFormatTitelValidated":
                        result.GridFormatTitelValidated = ReadAvaDgvCellFormattingSettings(child); continue;
                }

                this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
            }

            return result;
        }

        /// <summary>
        /// Same structure again for the SiGe group, which has three grid formats of its own.
        /// </summary>
        private ParamsUiSiGe ReadUiPSiGe(XElement el)
        {
            ParamsUiSiGe result = new();
            foreach (XElement child in el.Elements())
            {
                if (this.ReadParamsUi(child, result))
                    continue;

                switch (child.Name.ToString())
                {
                    // Container name accepted without effect.
                    case "GridSiGeFormattingSettings":
                        continue;
                    case "GridFormatLeistungSettings":
                        result.GridFormatLeistungSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                    case "GridFormatGefaehrdungSettings":
                        result.GridFormatGefaehrdungSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                    case "GridFormatMassnahmeSettings":
                        result.GridFormatMassnahmeSettings = ReadAvaDgvCellFormattingSettings(child);
                        continue;
                }

                this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
            }
            return result;
        }

        /// <summary>
        /// Reads the textbox number formatting. The Html*Color entries are kept as raw strings, so
        /// colour text is not validated here.
        /// </summary>
        private TextBoxFormatParams ReadTextboxFormatParams(XElement el)
        {
            TextBoxFormatParams result = new();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "HtmlPreisColor":
                        result.HtmlPreisColor = child.Value;
                        break;
                    case "ShowCurrencySymbol":
                        // ShowCurrencySymbol and CurrencySymbolPreis are read independently, so
                        // the symbol text is kept even when the flag is false.
                        result.ShowCurrencySymbol = this.ReadBool(child);
                        break;
                    case "CurrencySymbolPreis":
                        result.CurrencySymbolPreis = child.Value;
                        break;
                    case "HtmlMengenColor":
                        result.HtmlMengenColor = child.Value;
                        break;
                    case "HtmlPercentColor":
                        result.HtmlPercentColor = child.Value;
                        break;
                    case "ShowPercentSymbol":
                        result.ShowPercentSymbol = this.ReadBool(child);
                        break;
                    case "HtmlNumberColor":
                        result.HtmlNumberColor = child.Value;
                        break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads one grid cell format. Key and the two HTML colours are taken as raw text and
        /// FStyle through ReadEnum, while ColRestriction is accepted and ignored.
        /// </summary>
        private AvaDgvCellFormattingSettings ReadAvaDgvCellFormattingSettings(XElement el)
        {
            AvaDgvCellFormattingSettings result = new();

            foreach (XElement child in el.Elements())
            {
            switch (child.Name.ToString())
            {
                case "Key":
                    result.Key = child.Value;
                    break;
                case "BgColorHtml":
                    result.BgColorHtml = child.Value;
                    break;
                case "ForeColorHtml":
                    result.ForeColorHtml = child.Value;
                    break;
                case "FStyle":
                    this.ReadEnum(child, out result.FStyle);
                    break;
                case "ColRestriction":
                    break;
                default:
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                    break;
            }
            }

            return result;
        }

        /// <summary>
        /// Collects import profiles in file order. child.Name == "ExcelImportDataModel" converts
        /// the string to an XName without a namespace, so it matches the same elements as the
        /// Name.ToString() checks used elsewhere.
        /// </summary>
        private ExcelImportDataModelCollection ReadExcelImportDataModelCollection(XElement el)
        {
            ExcelImportDataModelCollection result = new();

            foreach (XElement child in el.Elements())
            {
                if (child.Name == "ExcelImportDataModel")
                {
                    ExcelImportDataModel item = ReadExcelImportDataModel(child);
                    // ReadExcelImportDataModel always returns a new object, so every
                    // ExcelImportDataModel element adds one entry, even an empty one. Profile
                    // names are not checked for duplicates here.
                    result.Add(item);
                }
                else
                {
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one Excel import profile. The column map, second language and LB structure are
        /// delegated to their own readers, and each replaces the previous object whole if its
        /// element repeats.
        /// </summary>
        private ExcelImportDataModel ReadExcelImportDataModel(XElement el)
        {
            ExcelImportDataModel result = new();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "ProfileName":
                        result.ProfileName = child.Value; break;
                    case "Type":
                        this.ReadEnum(child, out result.Type); break;
                    case "CreateLv":
                        result.CreateLv = this.ReadBool(child); break;
                    case "SelectedLbNumber":
                        result.SelectedLbNumber = child.Value; break;
                    case "Map":
                        result.Map = ReadColMapCollection(child); break;
                    case "IgnorierteZeilen":
                        // Stored as read, with no check that the count is non-negative.
                        result.IgnorierteZeilen = this.ReadInt(child); break;
                    case "UsePreisIndexFormTable":
                        result.UsePreisIndexFormTable = this.ReadBool(child); break;
                    case "SecondLanguage":
                        result.SecondLanguage = ReadLanguage(child); break;
                    case "UseSecondLanguage":
                        result.UseSecondLanguage = this.ReadBool(child); break;
                    case "Bezeichnung":
                        result.Bezeichnung = child.Value; break;
                    case "Kennung":
                        result.Kennung = child.Value; break;
                    case "Versionsnummer":
                        result.Versionsnummer = this.ReadInt(child); break;
                    case "Datum":
                        // Datum is not parsed here. Its text goes into AvaDateTime.StoreString,
                        // and interpreting it is left to that type.
                        result.Datum = new AvaDateTime { StoreString = child.Value }; break;
                    case "Herausgeber":
                        result.Herausgeber = child.Value; break;
                    case "NewLbPosIsStandardPos":
                        result.NewLbPosIsStandardPos = this.ReadBool(child); break;
                    case "UserDefinedStructure":
                        result.UserDefinedStructure = this.ReadBool(child); break;
                    case "Structure":
                        result.Structure = ReadLbStructure(child); break;
                    case "PreisOriginProject":
                        result.PreisOriginProject = child.Value; break;
                    case "PreisOriginLv":
                        result.PreisOriginLv = child.Value; break;
                    case "PreisOriginBieter":
                        result.PreisOriginBieter = child.Value; break;
                    case "SelectedIndexes":
                        // Passes "string" as the second argument to ReadStringList, the same call
                        // shape the ColumnShown readers use with an enum type name.
                        result.SelectedIndexes = this.ReadStringList(child, "string"); break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Collects ColMap entries in file order without removing duplicates.
        /// </summary>
        private ExcelImportDataModel.ColMapCollection ReadColMapCollection(XElement el)
        {
            ExcelImportDataModel.ColMapCollection result = new ExcelImportDataModel.ColMapCollection();

            foreach (XElement child in el.Elements())
            {
                if (child.Name == "ColMap")
                {
                    ExcelImportDataModel.ColMap item = ReadColMap(child);
                    result.Add(item);
                }
                else
                {
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the two column numbers of one mapping. ColInDefintion is matched exactly as
        /// spelled, so a file has to use that spelling.
        /// </summary>
        private ExcelImportDataModel.ColMap ReadColMap(XElement el)
        {
            ExcelImportDataModel.ColMap result = new ExcelImportDataModel.ColMap();

            foreach (XElement child in el.Elements())
            {

                switch (child.Name.ToString())
                {
                    case "ColInDefintion":
                        result.ColInDefintion = this.ReadInt(child); break;
                    case "ColInDgv":
                        result.ColInDgv = this.ReadInt(child); break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the four text properties of a language. None of them is validated.
        /// </summary>
        private Language ReadLanguage(XElement el)
        {
            Language result = new Language();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "Id":
                        result.Id = child.Value; break;
                    case "Bezeichnung":
                        result.Bezeichnung = child.Value; break;
                    case "ManagerUiKeyCol":
                        result.ManagerUiKeyCol = child.Value; break;
                    case "ManagerUiDataCol":
                        result.ManagerUiDataCol = child.Value; break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the structure flags and the Gliederung text. IsStructureWrong is taken as stored,
        /// not recomputed from Gliederung.
        /// </summary>
        private LbStructure ReadLbStructure(XElement el)
        {
            LbStructure result = new LbStructure();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "AllowFlexibleStructure":
                        result.AllowFlexibleStructure = this.ReadBool(child); break;
                    case "IsStructureWrong":
                        result.IsStructureWrong = this.ReadBool(child); break;
                    case "Gliederung":
                        result.Gliederung = child.Value; break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Four independent booleans, each read with ReadBool. Any subset may be present, and
        /// absent ones keep the constructor's value.
        /// </summary>
        private PosNumberDotSettings ReadPosNumberDotSettings(XElement el)
        {
            PosNumberDotSettings result = new PosNumberDotSettings();

            foreach (XElement child in el.Elements())
            {
                switch (child.Name.ToString())
                {
                    case "DotAfterSuper2": result.DotAfterSuper2 = this.ReadBool(child); break;
                    case "DotAfterSuper1": result.DotAfterSuper1 = this.ReadBool(child); break;
                    case "DotAfterSub1": result.DotAfterSub1 = this.ReadBool(child); break;
                    case "DotAfterSub2": result.DotAfterSub2 = this.ReadBool(child); break;
                    default:
                        this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                        break;
                }
            }
            return result;
        }


        /// <summary>
        /// Reads a visibility setting made of a Default flag and a NotDefault list of ProgramModule
        /// values. List entries are parsed with Enum.TryParse, which here is case-sensitive and
        /// also accepts numeric strings. Names that fail are logged through SendDebugWarning and
        /// skipped, and a repeated value is kept only once, at its first position.
        /// </summary>
        private ColumnShown<ProgramModule> ReadColumnShownProgramModule(XElement el)
        {
            ColumnShown<ProgramModule> result = new ColumnShown<ProgramModule>();

            foreach (XElement child in el.Elements())
            {
                // Default and NotDefault may appear in either order, and each is applied as it is
                // met.
                if (child.Name.ToString() == "Default")
                {
                    result.Default = this.ReadBool(child);
                }
                else if (child.Name.ToString() == "NotDefault")
                {                    
                    // The second argument is the enum's type name, "ProgramModule".
                    List<string> boxText = this.ReadStringList(child, typeof(ProgramModule).Name);
                    List<ProgramModule> box = new List<ProgramModule>();
                    foreach (string s in boxText)
                    {
                        // On failure TryParse sets enumVal to the enum's default, but that value
                        // is never added.
                        if (!System.Enum.TryParse(s, out ProgramModule enumVal))
                        {
                            this.SendDebugWarning("Ungültiges {0} {1}", typeof(ProgramModule).Name, s);
                        }
                        else
                        {
                            // Example: a list A, B, A where A and B are valid names gives box =
                            // [A, B]. An unknown name C produces one warning and no entry.
                            if (!box.Contains(enumVal)) box.Add(enumVal);
                        }
                    }
                    // Assigned whole, so a second NotDefault element replaces the first list
                    // instead of merging with it. An empty or all-invalid list still replaces it
                    // with an empty one.
                    result.NotDefault = box;
                }
                else
                {
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                }
            }

            return result;
        }

        /// <summary>
        /// Same logic as ReadColumnShownProgramModule, but for LbBrowserMode. Only the enum type
        /// and the warning text differ.
        /// </summary>
        private ColumnShown<LbBrowserMode> ReadColumnShownLbBrowserMode(XElement el)
        {
            ColumnShown<LbBrowserMode> result = new ColumnShown<LbBrowserMode>();

            foreach (XElement child in el.Elements())
            {
                if (child.Name.ToString() == "Default")
                {
                    result.Default = this.ReadBool(child);
                }
                else if (child.Name.ToString() == "NotDefault")
                {
                    List<string> boxText = this.ReadStringList(child, typeof(LbBrowserMode).Name);
                    List<LbBrowserMode> box = new List<LbBrowserMode>();
                    foreach (string s in boxText)
                    {
                        // Unlike the ProgramModule reader, this warning has fixed text with only
                        // the rejected name inserted.
                        if (!System.Enum.TryParse(s, out LbBrowserMode enumVal))
                        {
                            this.SendDebugWarning("Invalid LbBrowserMode {0}", s);
                        }
                        else
                        {
                            if (!box.Contains(enumVal)) box.Add(enumVal);
                        }
                    }
                    result.NotDefault = box;
                }
                else
                {
                    this.Ae.AddUnknownNodeErrorDebug(child, this.FilePath);
                }
            }

            return result;
        }
        /// <summary>
        /// Reports 2 as this loader's version to the base class.
        /// </summary>
        protected override decimal GetVersion()
        {
            return 2;
        }
    }
}
