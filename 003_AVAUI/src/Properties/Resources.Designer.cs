namespace AVAUI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AVAUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static byte[] _3DMB_3DMassenberechnung_120x50 {
            get {
                object obj = ResourceManager.GetObject("3DMB_3DMassenberechnung_120x50", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] _3DMB_Elementbibliothek_1020x50 {
            get {
                object obj = ResourceManager.GetObject("3DMB_Elementbibliothek_1020x50", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] _3DMB_Projektelemte_120x50 {
            get {
                object obj = ResourceManager.GetObject("3DMB_Projektelemte_120x50", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static string AbisInternal_ABX {
            get {
                return ResourceManager.GetString("AbisInternal_ABX", resourceCulture);
            }
        }
        internal static string AbisInternal_ATX {
            get {
                return ResourceManager.GetString("AbisInternal_ATX", resourceCulture);
            }
        }
        internal static string AbisInternal_Cfg {
            get {
                return ResourceManager.GetString("AbisInternal_Cfg", resourceCulture);
            }
        }
        internal static string AbisInternal_CfgOld {
            get {
                return ResourceManager.GetString("AbisInternal_CfgOld", resourceCulture);
            }
        }
        internal static string AbisInternal_Mbx {
            get {
                return ResourceManager.GetString("AbisInternal_Mbx", resourceCulture);
            }
        }
        internal static byte[] ava_1_ausschreibung_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_1_ausschreibung_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_1_massenberechnung_B {
            get {
                object obj = ResourceManager.GetObject("ava_1_massenberechnung_B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_2_angebotlegung_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_2_angebotlegung_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_3_angebotsprüfung_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_3_angebotsprüfung_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_4_kostenschätzung_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_4_kostenschätzung_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_5_abrechnung_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_5_abrechnung_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_6_mengenberechnung_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_6_mengenberechnung_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] ava_7_kostenkontrolle_BG2025 {
            get {
                object obj = ResourceManager.GetObject("ava_7_kostenkontrolle_BG2025", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap ava_lücke_16 {
            get {
                object obj = ResourceManager.GetObject("ava_lücke_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ava_variable_16 {
            get {
                object obj = ResourceManager.GetObject("ava_variable_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        internal static string DefaultCancelButton {
            get {
                return ResourceManager.GetString("DefaultCancelButton", resourceCulture);
            }
        }
        internal static string DefaultCloseButton {
            get {
                return ResourceManager.GetString("DefaultCloseButton", resourceCulture);
            }
        }
        internal static string DefaultQApplyChanges {
            get {
                return ResourceManager.GetString("DefaultQApplyChanges", resourceCulture);
            }
        }
        internal static string DefaultQSaveChanges {
            get {
                return ResourceManager.GetString("DefaultQSaveChanges", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap eb_bereitstellen {
            get {
                object obj = ResourceManager.GetObject("eb_bereitstellen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_einfügen {
            get {
                object obj = ResourceManager.GetObject("eb_einfügen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_einfügen_1 {
            get {
                object obj = ResourceManager.GetObject("eb_einfügen_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_einfügen_2 {
            get {
                object obj = ResourceManager.GetObject("eb_einfügen_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_import {
            get {
                object obj = ResourceManager.GetObject("eb_import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_kopieren {
            get {
                object obj = ResourceManager.GetObject("eb_kopieren", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_korrektur {
            get {
                object obj = ResourceManager.GetObject("eb_korrektur", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_korrektur_1 {
            get {
                object obj = ResourceManager.GetObject("eb_korrektur_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_löschen {
            get {
                object obj = ResourceManager.GetObject("eb_löschen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_neu {
            get {
                object obj = ResourceManager.GetObject("eb_neu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_neu_1 {
            get {
                object obj = ResourceManager.GetObject("eb_neu_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eb_schließen {
            get {
                object obj = ResourceManager.GetObject("eb_schließen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string EinheitspreisDefault {
            get {
                return ResourceManager.GetString("EinheitspreisDefault", resourceCulture);
            }
        }
        internal static string ExcelIsNotInstalledFunctionNotAvaiable {
            get {
                return ResourceManager.GetString("ExcelIsNotInstalledFunctionNotAvaiable", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap ExportReportData_10565 {
            get {
                object obj = ResourceManager.GetObject("ExportReportData_10565", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Find_16x16 {
            get {
                object obj = ResourceManager.GetObject("Find_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Find_32x32 {
            get {
                object obj = ResourceManager.GetObject("Find_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string FixErrorsInOrderToContinue {
            get {
                return ResourceManager.GetString("FixErrorsInOrderToContinue", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_ConfigurationLoadedSuccessfully {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_ConfigurationLoadedSuccessfully", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_ConfigurationLoadingFailed {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_ConfigurationLoadingFailed", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_FilterAllConfig {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_FilterAllConfig", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_FilterAllConfigSave {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_FilterAllConfigSave", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_FilterProjectConfig {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_FilterProjectConfig", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_LoadingHardlock {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_LoadingHardlock", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_PrintPunktCaption {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_PrintPunktCaption", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_QChangePathSettingsAndRestart {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_QChangePathSettingsAndRestart", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_QSettingsRequireRestart {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_QSettingsRequireRestart", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_QUseThisProfileAsStandard {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_QUseThisProfileAsStandard", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_ResetedProjectandProgramToFactorySettings {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_ResetedProjectandProgramToFactorySettings", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_TitleConfigurationEditing {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_TitleConfigurationEditing", resourceCulture);
            }
        }
        internal static string FormAdvancedOptions_TitleModuleSpecific {
            get {
                return ResourceManager.GetString("FormAdvancedOptions_TitleModuleSpecific", resourceCulture);
            }
        }
        internal static string FormAdvancedOptionsPrint_ConfirmApplyFontsToDruckParams {
            get {
                return ResourceManager.GetString("FormAdvancedOptionsPrint_ConfirmApplyFontsToDruckParams", resourceCulture);
            }
        }
        internal static string FormAdvancedOptionsPrint_XFontsSuccessfullyApplied {
            get {
                return ResourceManager.GetString("FormAdvancedOptionsPrint_XFontsSuccessfullyApplied", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_ColDuration {
            get {
                return ResourceManager.GetString("FormBauzeitplan_ColDuration", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_ColEnde {
            get {
                return ResourceManager.GetString("FormBauzeitplan_ColEnde", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_ColPosition {
            get {
                return ResourceManager.GetString("FormBauzeitplan_ColPosition", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_ColStart {
            get {
                return ResourceManager.GetString("FormBauzeitplan_ColStart", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_ColStichwort {
            get {
                return ResourceManager.GetString("FormBauzeitplan_ColStichwort", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_QDateTakeover {
            get {
                return ResourceManager.GetString("FormBauzeitplan_QDateTakeover", resourceCulture);
            }
        }
        internal static string FormBauzeitplan_QDurationTakeover {
            get {
                return ResourceManager.GetString("FormBauzeitplan_QDurationTakeover", resourceCulture);
            }
        }
        internal static string FormDatenuebergabeAbrechnungOld_AbreExportInformation {
            get {
                return ResourceManager.GetString("FormDatenuebergabeAbrechnungOld_AbreExportInformation", resourceCulture);
            }
        }
        internal static string FormEditMbLine_EditLine {
            get {
                return ResourceManager.GetString("FormEditMbLine_EditLine", resourceCulture);
            }
        }
        internal static string FormEditMbline_FormTitleFormula {
            get {
                return ResourceManager.GetString("FormEditMbline_FormTitleFormula", resourceCulture);
            }
        }
        internal static string FormEditMbline_FormTitlePartResult {
            get {
                return ResourceManager.GetString("FormEditMbline_FormTitlePartResult", resourceCulture);
            }
        }
        internal static string FormEditMbline_FormTitlePosition {
            get {
                return ResourceManager.GetString("FormEditMbline_FormTitlePosition", resourceCulture);
            }
        }
        internal static string FormEditMbLine_FormTitlePositionMulti {
            get {
                return ResourceManager.GetString("FormEditMbLine_FormTitlePositionMulti", resourceCulture);
            }
        }
        internal static string FormEditMbline_FromTitleComment {
            get {
                return ResourceManager.GetString("FormEditMbline_FromTitleComment", resourceCulture);
            }
        }
        internal static string FormEditMbline_FromTitleElementFormel {
            get {
                return ResourceManager.GetString("FormEditMbline_FromTitleElementFormel", resourceCulture);
            }
        }
        internal static string FormEditMbline_FromTitleTitle {
            get {
                return ResourceManager.GetString("FormEditMbline_FromTitleTitle", resourceCulture);
            }
        }
        internal static string FormEditMbline_QSaveNotValidatedFormel {
            get {
                return ResourceManager.GetString("FormEditMbline_QSaveNotValidatedFormel", resourceCulture);
            }
        }
        internal static string FormEditMbLine_saveError {
            get {
                return ResourceManager.GetString("FormEditMbLine_saveError", resourceCulture);
            }
        }
        internal static string FormElementBrowser_ConfirmDeletionOfElement {
            get {
                return ResourceManager.GetString("FormElementBrowser_ConfirmDeletionOfElement", resourceCulture);
            }
        }
        internal static string FormElementBrowser_FileFilterElementImport {
            get {
                return ResourceManager.GetString("FormElementBrowser_FileFilterElementImport", resourceCulture);
            }
        }
        internal static string FormElementBrowser_GrundwertAndDefinedRatios {
            get {
                return ResourceManager.GetString("FormElementBrowser_GrundwertAndDefinedRatios", resourceCulture);
            }
        }
        internal static string FormElementBrowser_HasIfcFileLinked {
            get {
                return ResourceManager.GetString("FormElementBrowser_HasIfcFileLinked", resourceCulture);
            }
        }
        internal static string FormElementBrowser_NothingSelected {
            get {
                return ResourceManager.GetString("FormElementBrowser_NothingSelected", resourceCulture);
            }
        }
        internal static string FormElementEdit_CaptionElementIsGlobal {
            get {
                return ResourceManager.GetString("FormElementEdit_CaptionElementIsGlobal", resourceCulture);
            }
        }
        internal static string FormElementEdit_CaptionInsertInGlobal {
            get {
                return ResourceManager.GetString("FormElementEdit_CaptionInsertInGlobal", resourceCulture);
            }
        }
        internal static string FormElementEdit_CaptionSaveGlobal {
            get {
                return ResourceManager.GetString("FormElementEdit_CaptionSaveGlobal", resourceCulture);
            }
        }
        internal static string FormElementEdit_FormTitle_CopyElement {
            get {
                return ResourceManager.GetString("FormElementEdit_FormTitle_CopyElement", resourceCulture);
            }
        }
        internal static string FormElementEdit_FormTitle_CreateNewElement {
            get {
                return ResourceManager.GetString("FormElementEdit_FormTitle_CreateNewElement", resourceCulture);
            }
        }
        internal static string FormElementEdit_FormTitle_EditGlobalElement {
            get {
                return ResourceManager.GetString("FormElementEdit_FormTitle_EditGlobalElement", resourceCulture);
            }
        }
        internal static string FormElementEdit_FormTitle_EditProjectElement {
            get {
                return ResourceManager.GetString("FormElementEdit_FormTitle_EditProjectElement", resourceCulture);
            }
        }
        internal static string FormElementLuecken_ColBezeichnung {
            get {
                return ResourceManager.GetString("FormElementLuecken_ColBezeichnung", resourceCulture);
            }
        }
        internal static string FormElementLuecken_ColWert {
            get {
                return ResourceManager.GetString("FormElementLuecken_ColWert", resourceCulture);
            }
        }
        internal static string FormElementLuecken_GridNoData {
            get {
                return ResourceManager.GetString("FormElementLuecken_GridNoData", resourceCulture);
            }
        }
        internal static string FormElementNew_ColEinheit {
            get {
                return ResourceManager.GetString("FormElementNew_ColEinheit", resourceCulture);
            }
        }
        internal static string FormElementNew_ColFaktor {
            get {
                return ResourceManager.GetString("FormElementNew_ColFaktor", resourceCulture);
            }
        }
        internal static string FormElementNew_ColMCode {
            get {
                return ResourceManager.GetString("FormElementNew_ColMCode", resourceCulture);
            }
        }
        internal static string FormElementNew_ColName {
            get {
                return ResourceManager.GetString("FormElementNew_ColName", resourceCulture);
            }
        }
        internal static string FormElementNew_ColPosition {
            get {
                return ResourceManager.GetString("FormElementNew_ColPosition", resourceCulture);
            }
        }
        internal static string FormElementNew_ColStichwort {
            get {
                return ResourceManager.GetString("FormElementNew_ColStichwort", resourceCulture);
            }
        }
        internal static string FormElementNew_ColWert {
            get {
                return ResourceManager.GetString("FormElementNew_ColWert", resourceCulture);
            }
        }
        internal static string FormElementNew_ConfirmResetIfcContent {
            get {
                return ResourceManager.GetString("FormElementNew_ConfirmResetIfcContent", resourceCulture);
            }
        }
        internal static string FormElementNew_LabelDetailTitle {
            get {
                return ResourceManager.GetString("FormElementNew_LabelDetailTitle", resourceCulture);
            }
        }
        internal static string FormElementNew_NoElementPositionsSelectedConfirmContinue {
            get {
                return ResourceManager.GetString("FormElementNew_NoElementPositionsSelectedConfirmContinue", resourceCulture);
            }
        }
        internal static string FormElementNew_QOverwriteExistingGlobalElement {
            get {
                return ResourceManager.GetString("FormElementNew_QOverwriteExistingGlobalElement", resourceCulture);
            }
        }
        internal static string FormElementNew_RefElementXDescription {
            get {
                return ResourceManager.GetString("FormElementNew_RefElementXDescription", resourceCulture);
            }
        }
        internal static string FormElementNew_RefElementXNotes {
            get {
                return ResourceManager.GetString("FormElementNew_RefElementXNotes", resourceCulture);
            }
        }
        internal static string FormGaebImport_ColEinheit {
            get {
                return ResourceManager.GetString("FormGaebImport_ColEinheit", resourceCulture);
            }
        }
        internal static string FormGaebImport_ColKostengruppe {
            get {
                return ResourceManager.GetString("FormGaebImport_ColKostengruppe", resourceCulture);
            }
        }
        internal static string FormGaebImport_ColMenge {
            get {
                return ResourceManager.GetString("FormGaebImport_ColMenge", resourceCulture);
            }
        }
        internal static string FormGaebImport_ColNumber {
            get {
                return ResourceManager.GetString("FormGaebImport_ColNumber", resourceCulture);
            }
        }
        internal static string FormGaebImport_ColText {
            get {
                return ResourceManager.GetString("FormGaebImport_ColText", resourceCulture);
            }
        }
        internal static string FormGaebImportStructure_UseX {
            get {
                return ResourceManager.GetString("FormGaebImportStructure_UseX", resourceCulture);
            }
        }
        internal static string FormHauptgruppe_ColLb {
            get {
                return ResourceManager.GetString("FormHauptgruppe_ColLb", resourceCulture);
            }
        }
        internal static string FormHauptgruppe_ColName {
            get {
                return ResourceManager.GetString("FormHauptgruppe_ColName", resourceCulture);
            }
        }
        internal static string FormKgFiles_FileFilter {
            get {
                return ResourceManager.GetString("FormKgFiles_FileFilter", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_ChecksumCheckedSuccessfully {
            get {
                return ResourceManager.GetString("FormKontrollsummen_ChecksumCheckedSuccessfully", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_CheckSumCheckFailed {
            get {
                return ResourceManager.GetString("FormKontrollsummen_CheckSumCheckFailed", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_CheckSumInitFail {
            get {
                return ResourceManager.GetString("FormKontrollsummen_CheckSumInitFail", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_ColKontrollpreis {
            get {
                return ResourceManager.GetString("FormKontrollsummen_ColKontrollpreis", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_ColLvPreis {
            get {
                return ResourceManager.GetString("FormKontrollsummen_ColLvPreis", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_ColPosition {
            get {
                return ResourceManager.GetString("FormKontrollsummen_ColPosition", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_ColStichwort {
            get {
                return ResourceManager.GetString("FormKontrollsummen_ColStichwort", resourceCulture);
            }
        }
        internal static string FormKontrollSummen_QSaveKontrollsummenDespiteError {
            get {
                return ResourceManager.GetString("FormKontrollSummen_QSaveKontrollsummenDespiteError", resourceCulture);
            }
        }
        internal static string FormKontrollsummen_XxUmsatzsteuer {
            get {
                return ResourceManager.GetString("FormKontrollsummen_XxUmsatzsteuer", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColEinheit {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColEinheit", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColMenge {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColMenge", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColMittelpreis {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColMittelpreis", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColPosition {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColPosition", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColPosTyp {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColPosTyp", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColStichwort {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColStichwort", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_ColSuffixPreisindex {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_ColSuffixPreisindex", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_QApplyIndexToChildPositions {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_QApplyIndexToChildPositions", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_TitleExportFromKostenschaetzung {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_TitleExportFromKostenschaetzung", resourceCulture);
            }
        }
        internal static string FormKostenschaetzungExport_TitleExportFromSpiegel {
            get {
                return ResourceManager.GetString("FormKostenschaetzungExport_TitleExportFromSpiegel", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ConfirmDeletionOfEignungskriterium {
            get {
                return ResourceManager.GetString("FormKriterienManager_ConfirmDeletionOfEignungskriterium", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ConfirmDeletionOfZuschlagskriterium {
            get {
                return ResourceManager.GetString("FormKriterienManager_ConfirmDeletionOfZuschlagskriterium", resourceCulture);
            }
        }
        internal static string FormKriterienManager_EignungColName {
            get {
                return ResourceManager.GetString("FormKriterienManager_EignungColName", resourceCulture);
            }
        }
        internal static string FormKriterienManager_EignungColNr {
            get {
                return ResourceManager.GetString("FormKriterienManager_EignungColNr", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ZuschlagColGewichtung {
            get {
                return ResourceManager.GetString("FormKriterienManager_ZuschlagColGewichtung", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ZuschlagColMaximum {
            get {
                return ResourceManager.GetString("FormKriterienManager_ZuschlagColMaximum", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ZuschlagColMinimum {
            get {
                return ResourceManager.GetString("FormKriterienManager_ZuschlagColMinimum", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ZuschlagColName {
            get {
                return ResourceManager.GetString("FormKriterienManager_ZuschlagColName", resourceCulture);
            }
        }
        internal static string FormKriterienManager_ZuschlagColNr {
            get {
                return ResourceManager.GetString("FormKriterienManager_ZuschlagColNr", resourceCulture);
            }
        }
        internal static string FormKriterienNewZulassung_TitleEdit {
            get {
                return ResourceManager.GetString("FormKriterienNewZulassung_TitleEdit", resourceCulture);
            }
        }
        internal static string FormKriterienNewZulassung_TitleNew {
            get {
                return ResourceManager.GetString("FormKriterienNewZulassung_TitleNew", resourceCulture);
            }
        }
        internal static string FormKriterienNewZuschlag_TitleEdit {
            get {
                return ResourceManager.GetString("FormKriterienNewZuschlag_TitleEdit", resourceCulture);
            }
        }
        internal static string FormKriterienNewZuschlag_TitleNew {
            get {
                return ResourceManager.GetString("FormKriterienNewZuschlag_TitleNew", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_EignungskriterienColBieter {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_EignungskriterienColBieter", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_EignungskriterienNoData {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_EignungskriterienNoData", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_KommentarColKommentar {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_KommentarColKommentar", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_KommentarColNr {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_KommentarColNr", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_KommentarNoData {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_KommentarNoData", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_ZuschlagskriterienColBieter {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_ZuschlagskriterienColBieter", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_ZuschlagskriterienColSumme {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_ZuschlagskriterienColSumme", resourceCulture);
            }
        }
        internal static string FormKriterienPunkteEingabe_ZuschlagskriterienNoData {
            get {
                return ResourceManager.GetString("FormKriterienPunkteEingabe_ZuschlagskriterienNoData", resourceCulture);
            }
        }
        internal static string FormLangtextView_ErrorNoPositionSelected {
            get {
                return ResourceManager.GetString("FormLangtextView_ErrorNoPositionSelected", resourceCulture);
            }
        }
        internal static string FormLangtextView_ErrorStructureNoLt {
            get {
                return ResourceManager.GetString("FormLangtextView_ErrorStructureNoLt", resourceCulture);
            }
        }
        internal static string FormLangtextView_ErrorTextNotFound {
            get {
                return ResourceManager.GetString("FormLangtextView_ErrorTextNotFound", resourceCulture);
            }
        }
        internal static string FormLangtextView_FormTitle {
            get {
                return ResourceManager.GetString("FormLangtextView_FormTitle", resourceCulture);
            }
        }
        internal static string FormLangtextView_FormTitleError {
            get {
                return ResourceManager.GetString("FormLangtextView_FormTitleError", resourceCulture);
            }
        }
        internal static string FormLbExport_FileSavedAsX {
            get {
                return ResourceManager.GetString("FormLbExport_FileSavedAsX", resourceCulture);
            }
        }
        internal static string FormLbExport_LbXIsValidated {
            get {
                return ResourceManager.GetString("FormLbExport_LbXIsValidated", resourceCulture);
            }
        }
        internal static string FormLbExport_StatusLbExporting {
            get {
                return ResourceManager.GetString("FormLbExport_StatusLbExporting", resourceCulture);
            }
        }
        internal static string FormLbImport_NotEmptyFolderWillBeClearedWhenContinuing {
            get {
                return ResourceManager.GetString("FormLbImport_NotEmptyFolderWillBeClearedWhenContinuing", resourceCulture);
            }
        }
        internal static string FormLbImportExport_FileFilter {
            get {
                return ResourceManager.GetString("FormLbImportExport_FileFilter", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchImport_backgroundWorkerLBImport_RunWorkerCompleted_Leistungsbuch_fertig_eingelesen_ {
            get {
                return ResourceManager.GetString("FormLeistungsbuchImport_backgroundWorkerLBImport_RunWorkerCompleted_Leistungsbuch_fertig_eingelesen_", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchImport_LbAlreadyExistingUnderThisNumber {
            get {
                return ResourceManager.GetString("FormLeistungsbuchImport_LbAlreadyExistingUnderThisNumber", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchImport_UpdateForm_Abbrechen {
            get {
                return ResourceManager.GetString("FormLeistungsbuchImport_UpdateForm_Abbrechen", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchImport_UpdateForm_Schließen {
            get {
                return ResourceManager.GetString("FormLeistungsbuchImport_UpdateForm_Schließen", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchManipulate_ConfirmLbAustauschen {
            get {
                return ResourceManager.GetString("FormLeistungsbuchManipulate_ConfirmLbAustauschen", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchManipulate_TitleCopyZPositions {
            get {
                return ResourceManager.GetString("FormLeistungsbuchManipulate_TitleCopyZPositions", resourceCulture);
            }
        }
        internal static string FormLeistungsbuchManipulate_TitleExchangeLbNumber {
            get {
                return ResourceManager.GetString("FormLeistungsbuchManipulate_TitleExchangeLbNumber", resourceCulture);
            }
        }
        internal static string FormLvExport_AutoCorrection {
            get {
                return ResourceManager.GetString("FormLvExport_AutoCorrection", resourceCulture);
            }
        }
        internal static string FormLvExport_Cancel {
            get {
                return ResourceManager.GetString("FormLvExport_Cancel", resourceCulture);
            }
        }
        internal static string FormLvExport_Close {
            get {
                return ResourceManager.GetString("FormLvExport_Close", resourceCulture);
            }
        }
        internal static string FormLvExport_DataValidation {
            get {
                return ResourceManager.GetString("FormLvExport_DataValidation", resourceCulture);
            }
        }
        internal static string FormLvExport_ExportLV {
            get {
                return ResourceManager.GetString("FormLvExport_ExportLV", resourceCulture);
            }
        }
        internal static string FormLvExport_FormTitleExport {
            get {
                return ResourceManager.GetString("FormLvExport_FormTitleExport", resourceCulture);
            }
        }
        internal static string FormLvExport_IgnoredPreisanteilChangeForProject {
            get {
                return ResourceManager.GetString("FormLvExport_IgnoredPreisanteilChangeForProject", resourceCulture);
            }
        }
        internal static string FormLvExport_MsgExportCancel {
            get {
                return ResourceManager.GetString("FormLvExport_MsgExportCancel", resourceCulture);
            }
        }
        internal static string FormLvExport_MsgExportFail {
            get {
                return ResourceManager.GetString("FormLvExport_MsgExportFail", resourceCulture);
            }
        }
        internal static string FormLvExport_MsgExportSuccess {
            get {
                return ResourceManager.GetString("FormLvExport_MsgExportSuccess", resourceCulture);
            }
        }
        internal static string FormLvExport_NonAutocorrectableErrors {
            get {
                return ResourceManager.GetString("FormLvExport_NonAutocorrectableErrors", resourceCulture);
            }
        }
        internal static string FormLvExport_QCommitChangesToProjectKenndaten {
            get {
                return ResourceManager.GetString("FormLvExport_QCommitChangesToProjectKenndaten", resourceCulture);
            }
        }
        internal static string FormLvExport_SaveFileDialogTitle {
            get {
                return ResourceManager.GetString("FormLvExport_SaveFileDialogTitle", resourceCulture);
            }
        }
        internal static string FormLvExport_WriteDateFile {
            get {
                return ResourceManager.GetString("FormLvExport_WriteDateFile", resourceCulture);
            }
        }
        internal static string FormLvImport_AdditionalBieters {
            get {
                return ResourceManager.GetString("FormLvImport_AdditionalBieters", resourceCulture);
            }
        }
        internal static string FormLvImport_ImportFailed {
            get {
                return ResourceManager.GetString("FormLvImport_ImportFailed", resourceCulture);
            }
        }
        internal static string FormLvImport_ImportingOfTendererXWasCanceled {
            get {
                return ResourceManager.GetString("FormLvImport_ImportingOfTendererXWasCanceled", resourceCulture);
            }
        }
        internal static string FormLvImport_KsLabelAllPrices {
            get {
                return ResourceManager.GetString("FormLvImport_KsLabelAllPrices", resourceCulture);
            }
        }
        internal static string FormLvImport_KsLabelComplementPrices {
            get {
                return ResourceManager.GetString("FormLvImport_KsLabelComplementPrices", resourceCulture);
            }
        }
        internal static string FormLvImport_KsLabelImportPricedata {
            get {
                return ResourceManager.GetString("FormLvImport_KsLabelImportPricedata", resourceCulture);
            }
        }
        internal static string FormLvImport_openFileDialogTitle {
            get {
                return ResourceManager.GetString("FormLvImport_openFileDialogTitle", resourceCulture);
            }
        }
        internal static string FormLvImport_ProgressInitializingImportFileX {
            get {
                return ResourceManager.GetString("FormLvImport_ProgressInitializingImportFileX", resourceCulture);
            }
        }
        internal static string FormLvImport_ProgressStartingImportOfFileX {
            get {
                return ResourceManager.GetString("FormLvImport_ProgressStartingImportOfFileX", resourceCulture);
            }
        }
        internal static string FormLvImport_TendererWasAddedUnderNumberX {
            get {
                return ResourceManager.GetString("FormLvImport_TendererWasAddedUnderNumberX", resourceCulture);
            }
        }
        internal static string FormLvImport_TendererXWasUpdatedByMedium {
            get {
                return ResourceManager.GetString("FormLvImport_TendererXWasUpdatedByMedium", resourceCulture);
            }
        }
        internal static string FormLvImportExport_FormTitleImport {
            get {
                return ResourceManager.GetString("FormLvImportExport_FormTitleImport", resourceCulture);
            }
        }
        internal static string FormLvImportExport_MsgImportSuccess {
            get {
                return ResourceManager.GetString("FormLvImportExport_MsgImportSuccess", resourceCulture);
            }
        }
        internal static string FormLvImportExport_MsgValidationFail {
            get {
                return ResourceManager.GetString("FormLvImportExport_MsgValidationFail", resourceCulture);
            }
        }
        internal static string FormLvImportExport_MsgValidationSuccess {
            get {
                return ResourceManager.GetString("FormLvImportExport_MsgValidationSuccess", resourceCulture);
            }
        }
        internal static string FormLvImportUnknownOrigin_ColPosition {
            get {
                return ResourceManager.GetString("FormLvImportUnknownOrigin_ColPosition", resourceCulture);
            }
        }
        internal static string FormLvImportUnknownOrigin_ColStichwort {
            get {
                return ResourceManager.GetString("FormLvImportUnknownOrigin_ColStichwort", resourceCulture);
            }
        }
        internal static string FormLvImportUnknownOrigin_ColTyp {
            get {
                return ResourceManager.GetString("FormLvImportUnknownOrigin_ColTyp", resourceCulture);
            }
        }
        internal static string FormMain_AutosaveSavedAtTimestamp {
            get {
                return ResourceManager.GetString("FormMain_AutosaveSavedAtTimestamp", resourceCulture);
            }
        }
        internal static string FormMain_AutoUpdateNotInitialised {
            get {
                return ResourceManager.GetString("FormMain_AutoUpdateNotInitialised", resourceCulture);
            }
        }
        internal static string FormMain_CalculateCostEstimation {
            get {
                return ResourceManager.GetString("FormMain_CalculateCostEstimation", resourceCulture);
            }
        }
        internal static string FormMain_CalculateLv {
            get {
                return ResourceManager.GetString("FormMain_CalculateLv", resourceCulture);
            }
        }
        internal static string FormMain_CallFormVariantengruppenzusammenstellungError {
            get {
                return ResourceManager.GetString("FormMain_CallFormVariantengruppenzusammenstellungError", resourceCulture);
            }
        }
        internal static string FormMain_CallMbOldErrorInTransaction {
            get {
                return ResourceManager.GetString("FormMain_CallMbOldErrorInTransaction", resourceCulture);
            }
        }
        internal static string FormMain_CallMbOldTitle {
            get {
                return ResourceManager.GetString("FormMain_CallMbOldTitle", resourceCulture);
            }
        }
        internal static string FormMain_CanceldProjectImport {
            get {
                return ResourceManager.GetString("FormMain_CanceldProjectImport", resourceCulture);
            }
        }
        internal static string FormMain_ConfirmationDeleteBieter {
            get {
                return ResourceManager.GetString("FormMain_ConfirmationDeleteBieter", resourceCulture);
            }
        }
        internal static string FormMain_ConfirmResetOverridesOfXPositions {
            get {
                return ResourceManager.GetString("FormMain_ConfirmResetOverridesOfXPositions", resourceCulture);
            }
        }
        internal static string FormMain_DataGridSpiegelExportName {
            get {
                return ResourceManager.GetString("FormMain_DataGridSpiegelExportName", resourceCulture);
            }
        }
        internal static string FormMain_DebugErrorPrintMenge {
            get {
                return ResourceManager.GetString("FormMain_DebugErrorPrintMenge", resourceCulture);
            }
        }
        internal static string FormMain_DebugErrorPrintPositionComparinson {
            get {
                return ResourceManager.GetString("FormMain_DebugErrorPrintPositionComparinson", resourceCulture);
            }
        }
        internal static string FormMain_DebugErrorPrintPreisleiste {
            get {
                return ResourceManager.GetString("FormMain_DebugErrorPrintPreisleiste", resourceCulture);
            }
        }
        internal static string FormMain_DebugErrorPrintPrices {
            get {
                return ResourceManager.GetString("FormMain_DebugErrorPrintPrices", resourceCulture);
            }
        }
        internal static string FormMain_DebugErrorPrintPriceSummary {
            get {
                return ResourceManager.GetString("FormMain_DebugErrorPrintPriceSummary", resourceCulture);
            }
        }
        internal static string FormMain_DebugGeneratedRandomPricesForBieter {
            get {
                return ResourceManager.GetString("FormMain_DebugGeneratedRandomPricesForBieter", resourceCulture);
            }
        }
        internal static string FormMain_DebugGeneratedRandomQuantities {
            get {
                return ResourceManager.GetString("FormMain_DebugGeneratedRandomQuantities", resourceCulture);
            }
        }
        internal static string FormMain_DebugOperaitionFailed {
            get {
                return ResourceManager.GetString("FormMain_DebugOperaitionFailed", resourceCulture);
            }
        }
        internal static string FormMain_DebugOperaitionSuccessful {
            get {
                return ResourceManager.GetString("FormMain_DebugOperaitionSuccessful", resourceCulture);
            }
        }
        internal static string FormMain_DebugRandomPricesGenerated {
            get {
                return ResourceManager.GetString("FormMain_DebugRandomPricesGenerated", resourceCulture);
            }
        }
        internal static string FormMain_DeletePositions {
            get {
                return ResourceManager.GetString("FormMain_DeletePositions", resourceCulture);
            }
        }
        internal static string FormMain_DeletePositionsFail {
            get {
                return ResourceManager.GetString("FormMain_DeletePositionsFail", resourceCulture);
            }
        }
        internal static string FormMain_DeletePositionsSuccess {
            get {
                return ResourceManager.GetString("FormMain_DeletePositionsSuccess", resourceCulture);
            }
        }
        internal static string FormMain_ErrorCalculationOffer {
            get {
                return ResourceManager.GetString("FormMain_ErrorCalculationOffer", resourceCulture);
            }
        }
        internal static string FormMain_ErrorCalculationPriceComparison {
            get {
                return ResourceManager.GetString("FormMain_ErrorCalculationPriceComparison", resourceCulture);
            }
        }
        internal static string FormMain_ErrorExportingToAccounting {
            get {
                return ResourceManager.GetString("FormMain_ErrorExportingToAccounting", resourceCulture);
            }
        }
        internal static string FormMain_ErrorInitializingSearch {
            get {
                return ResourceManager.GetString("FormMain_ErrorInitializingSearch", resourceCulture);
            }
        }
        internal static string FormMain_ErrorLoadingExternalFileX {
            get {
                return ResourceManager.GetString("FormMain_ErrorLoadingExternalFileX", resourceCulture);
            }
        }
        internal static string FormMain_ErrorProjectLoaded {
            get {
                return ResourceManager.GetString("FormMain_ErrorProjectLoaded", resourceCulture);
            }
        }
        internal static string FormMain_ErrorProjectSaved {
            get {
                return ResourceManager.GetString("FormMain_ErrorProjectSaved", resourceCulture);
            }
        }
        internal static string FormMain_ErrorReplacingProjectZPositonsWithStandardZPositions {
            get {
                return ResourceManager.GetString("FormMain_ErrorReplacingProjectZPositonsWithStandardZPositions", resourceCulture);
            }
        }
        internal static string FormMain_ErrorSavingEnvironmentVariables {
            get {
                return ResourceManager.GetString("FormMain_ErrorSavingEnvironmentVariables", resourceCulture);
            }
        }
        internal static string FormMain_ErrorStartingAccounting {
            get {
                return ResourceManager.GetString("FormMain_ErrorStartingAccounting", resourceCulture);
            }
        }
        internal static string FormMain_ErrorStartingKalkulation {
            get {
                return ResourceManager.GetString("FormMain_ErrorStartingKalkulation", resourceCulture);
            }
        }
        internal static string FormMain_ErrorStartingKostenkontrolle {
            get {
                return ResourceManager.GetString("FormMain_ErrorStartingKostenkontrolle", resourceCulture);
            }
        }
        internal static string FormMain_ErrorStartingQuantityComputation {
            get {
                return ResourceManager.GetString("FormMain_ErrorStartingQuantityComputation", resourceCulture);
            }
        }
        internal static string FormMain_FormTitle {
            get {
                return ResourceManager.GetString("FormMain_FormTitle", resourceCulture);
            }
        }
        internal static string FormMain_FunctionOnlyAvailableInFullVersion {
            get {
                return ResourceManager.GetString("FormMain_FunctionOnlyAvailableInFullVersion", resourceCulture);
            }
        }
        internal static string FormMain_GrandTotal {
            get {
                return ResourceManager.GetString("FormMain_GrandTotal", resourceCulture);
            }
        }
        internal static string FormMain_GrandTotalCostEstimationAndExpectedMinimum {
            get {
                return ResourceManager.GetString("FormMain_GrandTotalCostEstimationAndExpectedMinimum", resourceCulture);
            }
        }
        internal static string FormMain_ImportProject {
            get {
                return ResourceManager.GetString("FormMain_ImportProject", resourceCulture);
            }
        }
        internal static string FormMain_LoadAssociatedFile {
            get {
                return ResourceManager.GetString("FormMain_LoadAssociatedFile", resourceCulture);
            }
        }
        internal static string FormMain_LoadPositiontext {
            get {
                return ResourceManager.GetString("FormMain_LoadPositiontext", resourceCulture);
            }
        }
        internal static string FormMain_LoadProject {
            get {
                return ResourceManager.GetString("FormMain_LoadProject", resourceCulture);
            }
        }
        internal static string FormMain_Msg_NewProjectCreated {
            get {
                return ResourceManager.GetString("FormMain_Msg_NewProjectCreated", resourceCulture);
            }
        }
        internal static string FormMain_Msg_ProjectInserted {
            get {
                return ResourceManager.GetString("FormMain_Msg_ProjectInserted", resourceCulture);
            }
        }
        internal static string FormMain_Msg_ProjectLoaded {
            get {
                return ResourceManager.GetString("FormMain_Msg_ProjectLoaded", resourceCulture);
            }
        }
        internal static string FormMain_Msg_ProjectRestored {
            get {
                return ResourceManager.GetString("FormMain_Msg_ProjectRestored", resourceCulture);
            }
        }
        internal static string FormMain_NewProject {
            get {
                return ResourceManager.GetString("FormMain_NewProject", resourceCulture);
            }
        }
        internal static string FormMain_NoBietersSelected {
            get {
                return ResourceManager.GetString("FormMain_NoBietersSelected", resourceCulture);
            }
        }
        internal static string FormMain_NoLocalSchaetzpreiseExisting {
            get {
                return ResourceManager.GetString("FormMain_NoLocalSchaetzpreiseExisting", resourceCulture);
            }
        }
        internal static string FormMain_OgZusammenfassen_OperationFailed {
            get {
                return ResourceManager.GetString("FormMain_OgZusammenfassen_OperationFailed", resourceCulture);
            }
        }
        internal static string FormMain_OgZusammenfassen_QApplyInAllHgs {
            get {
                return ResourceManager.GetString("FormMain_OgZusammenfassen_QApplyInAllHgs", resourceCulture);
            }
        }
        internal static string FormMain_OnlyShowCurrentXxStructure {
            get {
                return ResourceManager.GetString("FormMain_OnlyShowCurrentXxStructure", resourceCulture);
            }
        }
        internal static string FormMain_OperationAlreadyInProgress {
            get {
                return ResourceManager.GetString("FormMain_OperationAlreadyInProgress", resourceCulture);
            }
        }
        internal static string FormMain_OperationLoadProjectStatusText {
            get {
                return ResourceManager.GetString("FormMain_OperationLoadProjectStatusText", resourceCulture);
            }
        }
        internal static string FormMain_OperationNewProjectStatusText {
            get {
                return ResourceManager.GetString("FormMain_OperationNewProjectStatusText", resourceCulture);
            }
        }
        internal static string FormMain_OperationRestoreProjectStatusText {
            get {
                return ResourceManager.GetString("FormMain_OperationRestoreProjectStatusText", resourceCulture);
            }
        }
        internal static string FormMain_PreisspiegelEmpty {
            get {
                return ResourceManager.GetString("FormMain_PreisspiegelEmpty", resourceCulture);
            }
        }
        internal static string FormMain_PreistabellenExport_FailPricesCantBeSaveInLocalLb {
            get {
                return ResourceManager.GetString("FormMain_PreistabellenExport_FailPricesCantBeSaveInLocalLb", resourceCulture);
            }
        }
        internal static string FormMain_PrintErrorHeadlineList {
            get {
                return ResourceManager.GetString("FormMain_PrintErrorHeadlineList", resourceCulture);
            }
        }
        internal static string FormMain_PrintExport {
            get {
                return ResourceManager.GetString("FormMain_PrintExport", resourceCulture);
            }
        }
        internal static string FormMain_ProgramLaunch {
            get {
                return ResourceManager.GetString("FormMain_ProgramLaunch", resourceCulture);
            }
        }
        internal static string FormMain_QRestartApplicaiton {
            get {
                return ResourceManager.GetString("FormMain_QRestartApplicaiton", resourceCulture);
            }
        }
        internal static string FormMain_QSaveAndGoToAvaAlt {
            get {
                return ResourceManager.GetString("FormMain_QSaveAndGoToAvaAlt", resourceCulture);
            }
        }
        internal static string FormMain_ResetMengenError {
            get {
                return ResourceManager.GetString("FormMain_ResetMengenError", resourceCulture);
            }
        }
        internal static string FormMain_ResetMengenSuccess {
            get {
                return ResourceManager.GetString("FormMain_ResetMengenSuccess", resourceCulture);
            }
        }
        internal static string FormMain_ResetMengenTitle {
            get {
                return ResourceManager.GetString("FormMain_ResetMengenTitle", resourceCulture);
            }
        }
        internal static string FormMain_ResetOverridenPositionNonExisting {
            get {
                return ResourceManager.GetString("FormMain_ResetOverridenPositionNonExisting", resourceCulture);
            }
        }
        internal static string FormMain_ResetOverridenPositionsTitle {
            get {
                return ResourceManager.GetString("FormMain_ResetOverridenPositionsTitle", resourceCulture);
            }
        }
        internal static string FormMain_SaveEnvironmentVariables {
            get {
                return ResourceManager.GetString("FormMain_SaveEnvironmentVariables", resourceCulture);
            }
        }
        internal static string FormMain_SaveProject {
            get {
                return ResourceManager.GetString("FormMain_SaveProject", resourceCulture);
            }
        }
        internal static string FormMain_SaveProjectError {
            get {
                return ResourceManager.GetString("FormMain_SaveProjectError", resourceCulture);
            }
        }
        internal static string FormMain_SearchPosition {
            get {
                return ResourceManager.GetString("FormMain_SearchPosition", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColAngebotsendsumme {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColAngebotsendsumme", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColBezeichnung {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColBezeichnung", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColBruttosumme {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColBruttosumme", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColEndNachlass {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColEndNachlass", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColEndNachlassPercent {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColEndNachlassPercent", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColEndsumme {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColEndsumme", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColNettosumme {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColNettosumme", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColNr {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColNr", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColPunktebewertung {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColPunktebewertung", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColSkonto {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColSkonto", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelColUst {
            get {
                return ResourceManager.GetString("FormMain_SpiegelColUst", resourceCulture);
            }
        }
        internal static string FormMain_SpiegelInputErrors {
            get {
                return ResourceManager.GetString("FormMain_SpiegelInputErrors", resourceCulture);
            }
        }
        internal static string FormMain_StartAccounting {
            get {
                return ResourceManager.GetString("FormMain_StartAccounting", resourceCulture);
            }
        }
        internal static string FormMain_StartQuantityComputation {
            get {
                return ResourceManager.GetString("FormMain_StartQuantityComputation", resourceCulture);
            }
        }
        internal static string FormMain_StructureUnitedIsCanceled {
            get {
                return ResourceManager.GetString("FormMain_StructureUnitedIsCanceled", resourceCulture);
            }
        }
        internal static string FormMain_SuccessProjectSaved {
            get {
                return ResourceManager.GetString("FormMain_SuccessProjectSaved", resourceCulture);
            }
        }
        internal static string FormMain_ValidaitionOfProjectNotSuccessful {
            get {
                return ResourceManager.GetString("FormMain_ValidaitionOfProjectNotSuccessful", resourceCulture);
            }
        }
        internal static string FormMain_ValidaitionOfProjectSuccessful {
            get {
                return ResourceManager.GetString("FormMain_ValidaitionOfProjectSuccessful", resourceCulture);
            }
        }
        internal static string FormMain_XPositionsRemovedFromTrashBin {
            get {
                return ResourceManager.GetString("FormMain_XPositionsRemovedFromTrashBin", resourceCulture);
            }
        }
        internal static string FormMain_XProjectZPositionsReplacedByStandardZPositions {
            get {
                return ResourceManager.GetString("FormMain_XProjectZPositionsReplacedByStandardZPositions", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_ColAkz {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_ColAkz", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_ColEinheit {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_ColEinheit", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_ColPosition {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_ColPosition", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_ColStichwort {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_ColStichwort", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_ColZ {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_ColZ", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_ConfirmPositionsXYDontExistAdd {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_ConfirmPositionsXYDontExistAdd", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_EditLine {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_EditLine", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_PositionsUpdated {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_PositionsUpdated", resourceCulture);
            }
        }
        internal static string FormMbEditHgOg_PositionUpdateError {
            get {
                return ResourceManager.GetString("FormMbEditHgOg_PositionUpdateError", resourceCulture);
            }
        }
        internal static string FormMbMain_cannotDeleteElementRow {
            get {
                return ResourceManager.GetString("FormMbMain_cannotDeleteElementRow", resourceCulture);
            }
        }
        internal static string FormMbMain_ColAkz {
            get {
                return ResourceManager.GetString("FormMbMain_ColAkz", resourceCulture);
            }
        }
        internal static string FormMbMain_ColEinheit {
            get {
                return ResourceManager.GetString("FormMbMain_ColEinheit", resourceCulture);
            }
        }
        internal static string FormMbMain_ColErgebnis {
            get {
                return ResourceManager.GetString("FormMbMain_ColErgebnis", resourceCulture);
            }
        }
        internal static string FormMbMain_ColKommentar {
            get {
                return ResourceManager.GetString("FormMbMain_ColKommentar", resourceCulture);
            }
        }
        internal static string FormMbMain_ColNr {
            get {
                return ResourceManager.GetString("FormMbMain_ColNr", resourceCulture);
            }
        }
        internal static string FormMbMain_ColText {
            get {
                return ResourceManager.GetString("FormMbMain_ColText", resourceCulture);
            }
        }
        internal static string FormMbMain_ColTyp {
            get {
                return ResourceManager.GetString("FormMbMain_ColTyp", resourceCulture);
            }
        }
        internal static string FormMbMain_ColVar {
            get {
                return ResourceManager.GetString("FormMbMain_ColVar", resourceCulture);
            }
        }
        internal static string FormMbMain_copyRow {
            get {
                return ResourceManager.GetString("FormMbMain_copyRow", resourceCulture);
            }
        }
        internal static string FormMbMain_DeleteError {
            get {
                return ResourceManager.GetString("FormMbMain_DeleteError", resourceCulture);
            }
        }
        internal static string FormMbMain_deleteNewPositions {
            get {
                return ResourceManager.GetString("FormMbMain_deleteNewPositions", resourceCulture);
            }
        }
        internal static string FormMbMain_DeleteOperationCancelled {
            get {
                return ResourceManager.GetString("FormMbMain_DeleteOperationCancelled", resourceCulture);
            }
        }
        internal static string FormMbMain_deleteRow {
            get {
                return ResourceManager.GetString("FormMbMain_deleteRow", resourceCulture);
            }
        }
        internal static string FormMbMain_EditRow {
            get {
                return ResourceManager.GetString("FormMbMain_EditRow", resourceCulture);
            }
        }
        internal static string FormMbMain_ErrorDeletingNewlyCreatedPositions {
            get {
                return ResourceManager.GetString("FormMbMain_ErrorDeletingNewlyCreatedPositions", resourceCulture);
            }
        }
        internal static string FormMbMain_ErrorMovingCopyingRows {
            get {
                return ResourceManager.GetString("FormMbMain_ErrorMovingCopyingRows", resourceCulture);
            }
        }
        internal static string FormMbMain_GridNoData {
            get {
                return ResourceManager.GetString("FormMbMain_GridNoData", resourceCulture);
            }
        }
        internal static string FormMbMain_ManipulateQuantityCalculation {
            get {
                return ResourceManager.GetString("FormMbMain_ManipulateQuantityCalculation", resourceCulture);
            }
        }
        internal static string FormMbMain_MenuBearbeiten_ChangeSupL2L1 {
            get {
                return ResourceManager.GetString("FormMbMain_MenuBearbeiten_ChangeSupL2L1", resourceCulture);
            }
        }
        internal static string FormMbMain_QDeleteLinesFromTitle {
            get {
                return ResourceManager.GetString("FormMbMain_QDeleteLinesFromTitle", resourceCulture);
            }
        }
        internal static string FormMbMain_QSortMengenberechnungByPositions {
            get {
                return ResourceManager.GetString("FormMbMain_QSortMengenberechnungByPositions", resourceCulture);
            }
        }
        internal static string FormMbMain_QuantityCalculationSuccessfullyReordered {
            get {
                return ResourceManager.GetString("FormMbMain_QuantityCalculationSuccessfullyReordered", resourceCulture);
            }
        }
        internal static string FormMbMain_QuantityCalculationUpdateError {
            get {
                return ResourceManager.GetString("FormMbMain_QuantityCalculationUpdateError", resourceCulture);
            }
        }
        internal static string FormMbMain_RefreshQuantityCalculation {
            get {
                return ResourceManager.GetString("FormMbMain_RefreshQuantityCalculation", resourceCulture);
            }
        }
        internal static string FormMbMain_RemoveComments {
            get {
                return ResourceManager.GetString("FormMbMain_RemoveComments", resourceCulture);
            }
        }
        internal static string FormMbMain_RemoveUnusedPositions {
            get {
                return ResourceManager.GetString("FormMbMain_RemoveUnusedPositions", resourceCulture);
            }
        }
        internal static string FormMbMain_RowMovedCopied {
            get {
                return ResourceManager.GetString("FormMbMain_RowMovedCopied", resourceCulture);
            }
        }
        internal static string FormMbMain_TitleCopyMove {
            get {
                return ResourceManager.GetString("FormMbMain_TitleCopyMove", resourceCulture);
            }
        }
        internal static string FormMbMain_TitleMain {
            get {
                return ResourceManager.GetString("FormMbMain_TitleMain", resourceCulture);
            }
        }
        internal static string FormMbMain_UpdatingEvaluationMetrics {
            get {
                return ResourceManager.GetString("FormMbMain_UpdatingEvaluationMetrics", resourceCulture);
            }
        }
        internal static string FormMbPos_ColAkzBezeichnung {
            get {
                return ResourceManager.GetString("FormMbPos_ColAkzBezeichnung", resourceCulture);
            }
        }
        internal static string FormMbPos_ColAkzNr {
            get {
                return ResourceManager.GetString("FormMbPos_ColAkzNr", resourceCulture);
            }
        }
        internal static string FormMbPos_deleteRow {
            get {
                return ResourceManager.GetString("FormMbPos_deleteRow", resourceCulture);
            }
        }
        internal static string FormMbPos_ErrorDeletingRow {
            get {
                return ResourceManager.GetString("FormMbPos_ErrorDeletingRow", resourceCulture);
            }
        }
        internal static string FormMbPos_ErrorInsertingRow {
            get {
                return ResourceManager.GetString("FormMbPos_ErrorInsertingRow", resourceCulture);
            }
        }
        internal static string FormMbPos_ErrorProcessingInput {
            get {
                return ResourceManager.GetString("FormMbPos_ErrorProcessingInput", resourceCulture);
            }
        }
        internal static string FormMbPos_ErrorSaveQuantityCalculation {
            get {
                return ResourceManager.GetString("FormMbPos_ErrorSaveQuantityCalculation", resourceCulture);
            }
        }
        internal static string FormMbPos_ErrorSaveQuantityCalculationRow {
            get {
                return ResourceManager.GetString("FormMbPos_ErrorSaveQuantityCalculationRow", resourceCulture);
            }
        }
        internal static string FormMbPos_NoAssignment {
            get {
                return ResourceManager.GetString("FormMbPos_NoAssignment", resourceCulture);
            }
        }
        internal static string FormMbPos_QuantityCalculationUpdateError {
            get {
                return ResourceManager.GetString("FormMbPos_QuantityCalculationUpdateError", resourceCulture);
            }
        }
        internal static string FormMbPos_QuantityCalculationUpdateError1 {
            get {
                return ResourceManager.GetString("FormMbPos_QuantityCalculationUpdateError1", resourceCulture);
            }
        }
        internal static string FormMbPos_RefreshQuantityCalculation {
            get {
                return ResourceManager.GetString("FormMbPos_RefreshQuantityCalculation", resourceCulture);
            }
        }
        internal static string FormMbPos_RowAddDelete {
            get {
                return ResourceManager.GetString("FormMbPos_RowAddDelete", resourceCulture);
            }
        }
        internal static string FormMbPos_SaveQuantityCalculation {
            get {
                return ResourceManager.GetString("FormMbPos_SaveQuantityCalculation", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_ErrorInPrintSettings {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_ErrorInPrintSettings", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_ErrorLoadingPrintSettings {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_ErrorLoadingPrintSettings", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_ErrorPrintingQuantityCalculationLog {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_ErrorPrintingQuantityCalculationLog", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_ErrorPrintingQuantityCalculationLog1 {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_ErrorPrintingQuantityCalculationLog1", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_ErrorSavingPrintSettings {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_ErrorSavingPrintSettings", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_InvalidPageFormat {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_InvalidPageFormat", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_PrintQuantityCalculationLog {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_PrintQuantityCalculationLog", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_PrintSettings {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_PrintSettings", resourceCulture);
            }
        }
        internal static string FormMbPrintProtokoll_PrintViewAlreadyInProgress {
            get {
                return ResourceManager.GetString("FormMbPrintProtokoll_PrintViewAlreadyInProgress", resourceCulture);
            }
        }
        internal static string FormMbVerschiebenKopieren_SelectedLineText {
            get {
                return ResourceManager.GetString("FormMbVerschiebenKopieren_SelectedLineText", resourceCulture);
            }
        }
        internal static string FormMbVerschiebenKopieren_SuffixPlusAdditional {
            get {
                return ResourceManager.GetString("FormMbVerschiebenKopieren_SuffixPlusAdditional", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_ConfirmRemoveComments {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_ConfirmRemoveComments", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_ConfirmRemoveEmptyFormulas {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_ConfirmRemoveEmptyFormulas", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_ConfirmRemoveNotUsedPositions {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_ConfirmRemoveNotUsedPositions", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_QRemoveAllEmptyCommentLines {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_QRemoveAllEmptyCommentLines", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_QRemoveAllEmptyFormulas {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_QRemoveAllEmptyFormulas", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_QRemoveNotUsedPositionlines {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_QRemoveNotUsedPositionlines", resourceCulture);
            }
        }
        internal static string FormMengenberechnungMain_StatusLabelDefaultText {
            get {
                return ResourceManager.GetString("FormMengenberechnungMain_StatusLabelDefaultText", resourceCulture);
            }
        }
        internal static string FormMengenberechnungPos_FormTitle {
            get {
                return ResourceManager.GetString("FormMengenberechnungPos_FormTitle", resourceCulture);
            }
        }
        internal static string FormMengenberechnungPos_ZeileText {
            get {
                return ResourceManager.GetString("FormMengenberechnungPos_ZeileText", resourceCulture);
            }
        }
        internal static string FormNewMbLine_ErrorCapturingInput {
            get {
                return ResourceManager.GetString("FormNewMbLine_ErrorCapturingInput", resourceCulture);
            }
        }
        internal static string FormNewMbLine_ErrorIntermediateResult {
            get {
                return ResourceManager.GetString("FormNewMbLine_ErrorIntermediateResult", resourceCulture);
            }
        }
        internal static string FormNewMbLine_ErrorLoadingDialog {
            get {
                return ResourceManager.GetString("FormNewMbLine_ErrorLoadingDialog", resourceCulture);
            }
        }
        internal static string FormNewMbline_FormTitleComment {
            get {
                return ResourceManager.GetString("FormNewMbline_FormTitleComment", resourceCulture);
            }
        }
        internal static string FormNewMbline_FormTitleFormula {
            get {
                return ResourceManager.GetString("FormNewMbline_FormTitleFormula", resourceCulture);
            }
        }
        internal static string FormNewMbline_FormTitlePartResult {
            get {
                return ResourceManager.GetString("FormNewMbline_FormTitlePartResult", resourceCulture);
            }
        }
        internal static string FormNewMbline_FormTitlePosition {
            get {
                return ResourceManager.GetString("FormNewMbline_FormTitlePosition", resourceCulture);
            }
        }
        internal static string FormNewMbline_FormTitleTitle {
            get {
                return ResourceManager.GetString("FormNewMbline_FormTitleTitle", resourceCulture);
            }
        }
        internal static string FormNewMbLine_FreeFormula {
            get {
                return ResourceManager.GetString("FormNewMbLine_FreeFormula", resourceCulture);
            }
        }
        internal static string FormNewMbLine_InvalidRowReference {
            get {
                return ResourceManager.GetString("FormNewMbLine_InvalidRowReference", resourceCulture);
            }
        }
        internal static string FormNewMbLine_NewIntermediateResult {
            get {
                return ResourceManager.GetString("FormNewMbLine_NewIntermediateResult", resourceCulture);
            }
        }
        internal static string FormNewMbLine_NewRow {
            get {
                return ResourceManager.GetString("FormNewMbLine_NewRow", resourceCulture);
            }
        }
        internal static string FormNewMbline_QInserNewLineDespiteEmpty {
            get {
                return ResourceManager.GetString("FormNewMbline_QInserNewLineDespiteEmpty", resourceCulture);
            }
        }
        internal static string FormNewMbline_QInsertNewLine {
            get {
                return ResourceManager.GetString("FormNewMbline_QInsertNewLine", resourceCulture);
            }
        }
        internal static string FormNewMbline_QInsertNewLineDespiteErrors {
            get {
                return ResourceManager.GetString("FormNewMbline_QInsertNewLineDespiteErrors", resourceCulture);
            }
        }
        internal static string FormObergruppe_ColLb {
            get {
                return ResourceManager.GetString("FormObergruppe_ColLb", resourceCulture);
            }
        }
        internal static string FormObergruppe_ColName {
            get {
                return ResourceManager.GetString("FormObergruppe_ColName", resourceCulture);
            }
        }
        internal static string FormObergruppeNeu_LeistungsbuchNotValid {
            get {
                return ResourceManager.GetString("FormObergruppeNeu_LeistungsbuchNotValid", resourceCulture);
            }
        }
        internal static string FormObergruppenMengen_ColElementmenge {
            get {
                return ResourceManager.GetString("FormObergruppenMengen_ColElementmenge", resourceCulture);
            }
        }
        internal static string FormObergruppenMengen_ColMenge {
            get {
                return ResourceManager.GetString("FormObergruppenMengen_ColMenge", resourceCulture);
            }
        }
        internal static string FormObergruppenMengen_ColMengenberechnung {
            get {
                return ResourceManager.GetString("FormObergruppenMengen_ColMengenberechnung", resourceCulture);
            }
        }
        internal static string FormObergruppenMengen_ColOk {
            get {
                return ResourceManager.GetString("FormObergruppenMengen_ColOk", resourceCulture);
            }
        }
        internal static string FormObergruppenMengen_ColRaumbuch {
            get {
                return ResourceManager.GetString("FormObergruppenMengen_ColRaumbuch", resourceCulture);
            }
        }
        internal static string FormObergruppenMengenElement_GridExportName {
            get {
                return ResourceManager.GetString("FormObergruppenMengenElement_GridExportName", resourceCulture);
            }
        }
        internal static string FormObergruppenMengenElement_Title {
            get {
                return ResourceManager.GetString("FormObergruppenMengenElement_Title", resourceCulture);
            }
        }
        internal static string FormParGldImport_ConfirmCancelImport {
            get {
                return ResourceManager.GetString("FormParGldImport_ConfirmCancelImport", resourceCulture);
            }
        }
        internal static string FormParGldImport_FormTitleImportParameterlisteGliederung {
            get {
                return ResourceManager.GetString("FormParGldImport_FormTitleImportParameterlisteGliederung", resourceCulture);
            }
        }
        internal static string FormPositionNew_CheckBox_ChangeInLb {
            get {
                return ResourceManager.GetString("FormPositionNew_CheckBox_ChangeInLb", resourceCulture);
            }
        }
        internal static string FormPositionNew_Checkbox_InsertInLb {
            get {
                return ResourceManager.GetString("FormPositionNew_Checkbox_InsertInLb", resourceCulture);
            }
        }
        internal static string FormPositionNew_FormTitle_EditPosition {
            get {
                return ResourceManager.GetString("FormPositionNew_FormTitle_EditPosition", resourceCulture);
            }
        }
        internal static string FormPositionNew_FormTitle_NewPosition {
            get {
                return ResourceManager.GetString("FormPositionNew_FormTitle_NewPosition", resourceCulture);
            }
        }
        internal static string FormPositionNew_NoHigherNumberAvailable {
            get {
                return ResourceManager.GetString("FormPositionNew_NoHigherNumberAvailable", resourceCulture);
            }
        }
        internal static string FormPositionNew_NoPosnumberAvailable {
            get {
                return ResourceManager.GetString("FormPositionNew_NoPosnumberAvailable", resourceCulture);
            }
        }
        internal static string FormPositionNew_PositionSaveErrorsOccured {
            get {
                return ResourceManager.GetString("FormPositionNew_PositionSaveErrorsOccured", resourceCulture);
            }
        }
        internal static string FormPositionNew_PositionSaveWarningsOccured {
            get {
                return ResourceManager.GetString("FormPositionNew_PositionSaveWarningsOccured", resourceCulture);
            }
        }
        internal static string FormPositionOptions_Gesamtmenge {
            get {
                return ResourceManager.GetString("FormPositionOptions_Gesamtmenge", resourceCulture);
            }
        }
        internal static string FormPositionOptions_VersionSpecifcMengen {
            get {
                return ResourceManager.GetString("FormPositionOptions_VersionSpecifcMengen", resourceCulture);
            }
        }
        internal static string FormPositionSelection_ButtonNewPos {
            get {
                return ResourceManager.GetString("FormPositionSelection_ButtonNewPos", resourceCulture);
            }
        }
        internal static string FormPositionSelection_HeaderInsertPosInElement {
            get {
                return ResourceManager.GetString("FormPositionSelection_HeaderInsertPosInElement", resourceCulture);
            }
        }
        internal static string FormPositionSelection_HeaderInsertPosInProject {
            get {
                return ResourceManager.GetString("FormPositionSelection_HeaderInsertPosInProject", resourceCulture);
            }
        }
        internal static string FormPositionSelection_HeaderPositionAsTemplate {
            get {
                return ResourceManager.GetString("FormPositionSelection_HeaderPositionAsTemplate", resourceCulture);
            }
        }
        internal static string FormPositionSelection_QStandardPositionNotEditableContinueAsZusatzposition {
            get {
                return ResourceManager.GetString("FormPositionSelection_QStandardPositionNotEditableContinueAsZusatzposition", resourceCulture);
            }
        }
        internal static string FormPreiseingabeProtokoll_ColEinheitspreis {
            get {
                return ResourceManager.GetString("FormPreiseingabeProtokoll_ColEinheitspreis", resourceCulture);
            }
        }
        internal static string FormPreiseingabeProtokoll_ColKorrigierterPreis {
            get {
                return ResourceManager.GetString("FormPreiseingabeProtokoll_ColKorrigierterPreis", resourceCulture);
            }
        }
        internal static string FormPreiseingabeProtokoll_ColPositionspreis {
            get {
                return ResourceManager.GetString("FormPreiseingabeProtokoll_ColPositionspreis", resourceCulture);
            }
        }
        internal static string FormPreiseingabeProtokoll_ColSuffixPreisanteil {
            get {
                return ResourceManager.GetString("FormPreiseingabeProtokoll_ColSuffixPreisanteil", resourceCulture);
            }
        }
        internal static string FormPreisImport_StatusFinishedImport {
            get {
                return ResourceManager.GetString("FormPreisImport_StatusFinishedImport", resourceCulture);
            }
        }
        internal static string FormPreisImport_StatusPreparingTable {
            get {
                return ResourceManager.GetString("FormPreisImport_StatusPreparingTable", resourceCulture);
            }
        }
        internal static string FormPreistabellenCopyNewLb_Title_EstPriceTable {
            get {
                return ResourceManager.GetString("FormPreistabellenCopyNewLb_Title_EstPriceTable", resourceCulture);
            }
        }
        internal static string FormPreistabellenCopyNewLb_TitleCalculatedPriceTabel {
            get {
                return ResourceManager.GetString("FormPreistabellenCopyNewLb_TitleCalculatedPriceTabel", resourceCulture);
            }
        }
        internal static string FormPreistabellenImport_HeaderImport {
            get {
                return ResourceManager.GetString("FormPreistabellenImport_HeaderImport", resourceCulture);
            }
        }
        internal static string FormPreistabellenVerwaltung_QCompletePreissFromTable {
            get {
                return ResourceManager.GetString("FormPreistabellenVerwaltung_QCompletePreissFromTable", resourceCulture);
            }
        }
        internal static string FormPreistabellenVerwaltung_QSavePreisTable {
            get {
                return ResourceManager.GetString("FormPreistabellenVerwaltung_QSavePreisTable", resourceCulture);
            }
        }
        internal static string FormPreistabellenVerwaltung_SaveChangesToPreiss {
            get {
                return ResourceManager.GetString("FormPreistabellenVerwaltung_SaveChangesToPreiss", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColAktiv {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColAktiv", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColEinheit {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColEinheit", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColMenge {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColMenge", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColPosition {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColPosition", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColPosTyp {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColPosTyp", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColStichwort {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColStichwort", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColVariante {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColVariante", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ColZuordnungszeichen {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ColZuordnungszeichen", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ConfirmDeletionSnapshot {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ConfirmDeletionSnapshot", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ErrorLoadingPriceTable {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ErrorLoadingPriceTable", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ErrorSaveBieterPrice {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ErrorSaveBieterPrice", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_ErrorSavePriceTable {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_ErrorSavePriceTable", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_QSaveChangesToBieterPrices {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_QSaveChangesToBieterPrices", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_QSaveChangesToPreistabelleCalc {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_QSaveChangesToPreistabelleCalc", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_RemovedPreisSnapshotSuccess {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_RemovedPreisSnapshotSuccess", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_TitlePriceTable {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_TitlePriceTable", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_XPricesInRange {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_XPricesInRange", resourceCulture);
            }
        }
        internal static string FormPreisumrechnung_XXPricesUpdated {
            get {
                return ResourceManager.GetString("FormPreisumrechnung_XXPricesUpdated", resourceCulture);
            }
        }
        internal static string FormPrintSpiegel_DisplayableBieterOnOnePage {
            get {
                return ResourceManager.GetString("FormPrintSpiegel_DisplayableBieterOnOnePage", resourceCulture);
            }
        }
        internal static string FormPrintSpiegelSonderauswertung_TitleAbcAnalyse {
            get {
                return ResourceManager.GetString("FormPrintSpiegelSonderauswertung_TitleAbcAnalyse", resourceCulture);
            }
        }
        internal static string FormPrintSpiegelSonderauswertung_TitleAbweichungsanalyse {
            get {
                return ResourceManager.GetString("FormPrintSpiegelSonderauswertung_TitleAbweichungsanalyse", resourceCulture);
            }
        }
        internal static string FormPrintSpiegelSonderauswertung_TitlePauschalpositionen {
            get {
                return ResourceManager.GetString("FormPrintSpiegelSonderauswertung_TitlePauschalpositionen", resourceCulture);
            }
        }
        internal static string FormPrintSpiegelSonderauswertung_TitlePreisbereichsanalyse {
            get {
                return ResourceManager.GetString("FormPrintSpiegelSonderauswertung_TitlePreisbereichsanalyse", resourceCulture);
            }
        }
        internal static string FormPrintSpiegelSonderauswertung_TitleSummenanteile {
            get {
                return ResourceManager.GetString("FormPrintSpiegelSonderauswertung_TitleSummenanteile", resourceCulture);
            }
        }
        internal static string FormProjectSaveDialog_QConfirmOverwriteExistingProject {
            get {
                return ResourceManager.GetString("FormProjectSaveDialog_QConfirmOverwriteExistingProject", resourceCulture);
            }
        }
        internal static string FormResetIndex_ColPosition {
            get {
                return ResourceManager.GetString("FormResetIndex_ColPosition", resourceCulture);
            }
        }
        internal static string FormResetIndex_ColStichwort {
            get {
                return ResourceManager.GetString("FormResetIndex_ColStichwort", resourceCulture);
            }
        }
        internal static string FormResetIndex_ColSuffixPreisindex {
            get {
                return ResourceManager.GetString("FormResetIndex_ColSuffixPreisindex", resourceCulture);
            }
        }
        internal static string FormResetIndex_ConfirmResetPreisindex {
            get {
                return ResourceManager.GetString("FormResetIndex_ConfirmResetPreisindex", resourceCulture);
            }
        }
        internal static string FormResetIndex_LastIndexReset {
            get {
                return ResourceManager.GetString("FormResetIndex_LastIndexReset", resourceCulture);
            }
        }
        internal static string FormResetIndex_QApplyOnPositionsBelow {
            get {
                return ResourceManager.GetString("FormResetIndex_QApplyOnPositionsBelow", resourceCulture);
            }
        }
        internal static string FormServerConfig_buttonOkay_SelectSavePath {
            get {
                return ResourceManager.GetString("FormServerConfig_buttonOkay_SelectSavePath", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_BieterlueckenColArt {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_BieterlueckenColArt", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_BieterlueckenColNumber {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_BieterlueckenColNumber", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_BieterlueckenColPosition {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_BieterlueckenColPosition", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_BieterlueckenColStichwort {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_BieterlueckenColStichwort", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_dataGridSpeigelNoData {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_dataGridSpeigelNoData", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_LoadError {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_LoadError", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColAktiv {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColAktiv", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColArt {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColArt", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColEinheit {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColEinheit", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColMenge {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColMenge", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColPosition {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColPosition", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColPrefixMax {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColPrefixMax", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColPrefixMin {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColPrefixMin", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColPrefixMittel {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColPrefixMittel", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColStichwort {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColStichwort", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColSuffixAbcWeight {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColSuffixAbcWeight", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColSuffixAbwAbs {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColSuffixAbwAbs", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColSuffixAbwRel {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColSuffixAbwRel", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColSuffixPosNachlass {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColSuffixPosNachlass", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ProjectedColSuffixRelSum {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ProjectedColSuffixRelSum", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_ReCalcStatusStarted {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_ReCalcStatusStarted", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColAbcCategory {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColAbcCategory", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColAbcWeight {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColAbcWeight", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColAbwAbsolut {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColAbwAbsolut", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColAbwRelative {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColAbwRelative", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColArt {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColArt", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColEinheit {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColEinheit", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColGraphicalValue {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColGraphicalValue", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColMenge {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColMenge", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColNachlass {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColNachlass", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColPosition {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColPosition", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColRelativeSum {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColRelativeSum", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColRelativeValue {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColRelativeValue", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SingleColStichwort {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SingleColStichwort", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SpiegelColArt {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SpiegelColArt", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SpiegelColMaxPreis {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SpiegelColMaxPreis", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SpiegelColMinPreis {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SpiegelColMinPreis", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SpiegelColMittelpreis {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SpiegelColMittelpreis", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SpiegelColPosition {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SpiegelColPosition", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SpiegelColStichwort {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SpiegelColStichwort", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColAngebotspreis {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColAngebotspreis", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColBieter {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColBieter", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColBrutto {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColBrutto", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColDeltaPnl {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColDeltaPnl", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColLvSumme {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColLvSumme", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColNachlassAbsolut {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColNachlassAbsolut", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColNachlassRelativ {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColNachlassRelativ", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColNetto {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColNetto", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColNr {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColNr", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_SummaryColSkonto {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_SummaryColSkonto", resourceCulture);
            }
        }
        internal static string FormSpiegelAuswertung_Title {
            get {
                return ResourceManager.GetString("FormSpiegelAuswertung_Title", resourceCulture);
            }
        }
        internal static string FormSpiegelNeuerBieter_AskContinueOverwriteImportedProject {
            get {
                return ResourceManager.GetString("FormSpiegelNeuerBieter_AskContinueOverwriteImportedProject", resourceCulture);
            }
        }
        internal static string FormSpiegelNeuerBieter_FormTitleNew {
            get {
                return ResourceManager.GetString("FormSpiegelNeuerBieter_FormTitleNew", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColAktiv {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColAktiv", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColEh {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColEh", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColG {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColG", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColMenge {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColMenge", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColP {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColP", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColPosition {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColPosition", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColR {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColR", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColStichwort {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColStichwort", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColV {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColV", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColW {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColW", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ColZz {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ColZz", resourceCulture);
            }
        }
        internal static string FormSpiegelVariante_ConfirmApplyVariantentemplate {
            get {
                return ResourceManager.GetString("FormSpiegelVariante_ConfirmApplyVariantentemplate", resourceCulture);
            }
        }
        internal static string FormStatistics_ColName {
            get {
                return ResourceManager.GetString("FormStatistics_ColName", resourceCulture);
            }
        }
        internal static string FormStatistics_ColProzent {
            get {
                return ResourceManager.GetString("FormStatistics_ColProzent", resourceCulture);
            }
        }
        internal static string FormStatistics_ColValue {
            get {
                return ResourceManager.GetString("FormStatistics_ColValue", resourceCulture);
            }
        }
        internal static string FormStatistics_GirdExportName {
            get {
                return ResourceManager.GetString("FormStatistics_GirdExportName", resourceCulture);
            }
        }
        internal static string FormTexteErsetzen_ColEinheit {
            get {
                return ResourceManager.GetString("FormTexteErsetzen_ColEinheit", resourceCulture);
            }
        }
        internal static string FormTexteErsetzen_ColPosition {
            get {
                return ResourceManager.GetString("FormTexteErsetzen_ColPosition", resourceCulture);
            }
        }
        internal static string FormTexteErsetzen_ColStichwort {
            get {
                return ResourceManager.GetString("FormTexteErsetzen_ColStichwort", resourceCulture);
            }
        }
        internal static string FormTexteErsetzen_ColType {
            get {
                return ResourceManager.GetString("FormTexteErsetzen_ColType", resourceCulture);
            }
        }
        internal static string FormTranslationHgOg_ColOriginal {
            get {
                return ResourceManager.GetString("FormTranslationHgOg_ColOriginal", resourceCulture);
            }
        }
        internal static string FormTranslationHgOg_ColPosition {
            get {
                return ResourceManager.GetString("FormTranslationHgOg_ColPosition", resourceCulture);
            }
        }
        internal static string FormTranslationHgOg_ColTranslation {
            get {
                return ResourceManager.GetString("FormTranslationHgOg_ColTranslation", resourceCulture);
            }
        }
        internal static string FormTranslationPosition_QConfirmOverwriteTranslation {
            get {
                return ResourceManager.GetString("FormTranslationPosition_QConfirmOverwriteTranslation", resourceCulture);
            }
        }
        internal static string FormVariantendefinition_FormTitle_VarAusschreibung {
            get {
                return ResourceManager.GetString("FormVariantendefinition_FormTitle_VarAusschreibung", resourceCulture);
            }
        }
        internal static string FormVariantendefinition_FormTitle_VarSpiegel {
            get {
                return ResourceManager.GetString("FormVariantendefinition_FormTitle_VarSpiegel", resourceCulture);
            }
        }
        internal static string FormVariantendefinition_QConfirmVarDeletion {
            get {
                return ResourceManager.GetString("FormVariantendefinition_QConfirmVarDeletion", resourceCulture);
            }
        }
        internal static string FormVariantendefinition_StandardVariantCantBeChanged {
            get {
                return ResourceManager.GetString("FormVariantendefinition_StandardVariantCantBeChanged", resourceCulture);
            }
        }
        internal static string FormVariantendefinition_StandardVariantCantBeRemoved {
            get {
                return ResourceManager.GetString("FormVariantendefinition_StandardVariantCantBeRemoved", resourceCulture);
            }
        }
        internal static string FormVariantenDefinitionFromGroup_ColAktiv {
            get {
                return ResourceManager.GetString("FormVariantenDefinitionFromGroup_ColAktiv", resourceCulture);
            }
        }
        internal static string FormVariantenDefinitionFromGroup_ColBezeichnung {
            get {
                return ResourceManager.GetString("FormVariantenDefinitionFromGroup_ColBezeichnung", resourceCulture);
            }
        }
        internal static string FormVariantenDefinitionFromGroup_ColId {
            get {
                return ResourceManager.GetString("FormVariantenDefinitionFromGroup_ColId", resourceCulture);
            }
        }
        internal static string FormVariantenDefinitionFromGroup_ColVerwendet {
            get {
                return ResourceManager.GetString("FormVariantenDefinitionFromGroup_ColVerwendet", resourceCulture);
            }
        }
        internal static string FormVariantengruppenZusammenstellung_Col {
            get {
                return ResourceManager.GetString("FormVariantengruppenZusammenstellung_Col", resourceCulture);
            }
        }
        internal static string FormVariantengruppenZusammenstellung_ColStichwort {
            get {
                return ResourceManager.GetString("FormVariantengruppenZusammenstellung_ColStichwort", resourceCulture);
            }
        }
        internal static string FormVariantengruppenZusammenstellung_ColVariante {
            get {
                return ResourceManager.GetString("FormVariantengruppenZusammenstellung_ColVariante", resourceCulture);
            }
        }
        internal static string FormVariantengruppenZusammenstellung_ColZz {
            get {
                return ResourceManager.GetString("FormVariantengruppenZusammenstellung_ColZz", resourceCulture);
            }
        }
        internal static string FormVariantengruppenzusammenstellung_QSaveChangesVariantengruppe {
            get {
                return ResourceManager.GetString("FormVariantengruppenzusammenstellung_QSaveChangesVariantengruppe", resourceCulture);
            }
        }
        internal static string FormZuordnungszeichen_ColUsedCount {
            get {
                return ResourceManager.GetString("FormZuordnungszeichen_ColUsedCount", resourceCulture);
            }
        }
        internal static string FormZuordnungszeichen_ColUsedCountContextMenuEntry {
            get {
                return ResourceManager.GetString("FormZuordnungszeichen_ColUsedCountContextMenuEntry", resourceCulture);
            }
        }
        internal static string FUCKYOLO123 {
            get {
                return ResourceManager.GetString("FUCKYOLO123", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap gaebItem_blue {
            get {
                object obj = ResourceManager.GetObject("gaebItem_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap gaebItem_green {
            get {
                object obj = ResourceManager.GetObject("gaebItem_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap gaebItem_orange {
            get {
                object obj = ResourceManager.GetObject("gaebItem_orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap gaebItem_pink {
            get {
                object obj = ResourceManager.GetObject("gaebItem_pink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap gaebItem_purple {
            get {
                object obj = ResourceManager.GetObject("gaebItem_purple", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap gaebItem_yellow {
            get {
                object obj = ResourceManager.GetObject("gaebItem_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string General_QCancelOperation {
            get {
                return ResourceManager.GetString("General_QCancelOperation", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_ElementPositionColEinheit {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_ElementPositionColEinheit", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_ElementPositionColFactor {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_ElementPositionColFactor", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_ElementPositionColMCode {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_ElementPositionColMCode", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_ElementPositionColPosition {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_ElementPositionColPosition", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_ElementPositionColStichwort {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_ElementPositionColStichwort", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_PropertiesColName {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_PropertiesColName", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_PropertiesColValue {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_PropertiesColValue", resourceCulture);
            }
        }
        internal static string GlobalElementLibControl_PropertiesGridNoData {
            get {
                return ResourceManager.GetString("GlobalElementLibControl_PropertiesGridNoData", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap kdb_kontakt_anzeigen {
            get {
                object obj = ResourceManager.GetObject("kdb_kontakt_anzeigen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap lücke_16 {
            get {
                object obj = ResourceManager.GetObject("lücke_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string MassenberechnungsControl_ElementTemplateComboboxNoElements {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_ElementTemplateComboboxNoElements", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_ErrorElementReferenceRefresh {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_ErrorElementReferenceRefresh", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_ErrorInitControl {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_ErrorInitControl", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_ErrorLoadingElementTemplate {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_ErrorLoadingElementTemplate", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_ErrorSelectElementToProceed {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_ErrorSelectElementToProceed", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_ErrorSelectLbToProceed {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_ErrorSelectLbToProceed", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_OpenIfcFileErrors {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_OpenIfcFileErrors", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_OpenIfcFileMessages {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_OpenIfcFileMessages", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_OpenIfcFileTitle {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_OpenIfcFileTitle", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_RootDirectoryCaption {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_RootDirectoryCaption", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_StatusErrorProvidingElements {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_StatusErrorProvidingElements", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_StatusXNewElementsProvided {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_StatusXNewElementsProvided", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_SuccessElementReferenceRefresh {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_SuccessElementReferenceRefresh", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_TitleElementRefrenceRefresh {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_TitleElementRefrenceRefresh", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_TitleInitControl {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_TitleInitControl", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_TitleMultiCreateElements {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_TitleMultiCreateElements", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_TitleSingleCreateElement {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_TitleSingleCreateElement", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_UnloadAllIfcFilesErrors {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_UnloadAllIfcFilesErrors", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_UnloadAllIfcFilesSuccess {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_UnloadAllIfcFilesSuccess", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_UnloadAllIfcFilesTitle {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_UnloadAllIfcFilesTitle", resourceCulture);
            }
        }
        internal static string MassenberechnungsControl_WarningChangesDetectedWhileReimporting {
            get {
                return ResourceManager.GetString("MassenberechnungsControl_WarningChangesDetectedWhileReimporting", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_berechnen {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_berechnen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_berechnen_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_berechnen_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_formel {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_formel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_formel_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_formel_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_kommentar {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_kommentar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_kommentar_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_kommentar_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_position {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_position", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_position_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_position_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_speichern_beenden {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_speichern_beenden", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_speichern_beenden_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_speichern_beenden_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_summe {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_summe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_summe_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_summe_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_titel {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_titel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap mb_MT_80_titel_x2 {
            get {
                object obj = ResourceManager.GetObject("mb_MT_80_titel_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string MbLineType_ElementFormel {
            get {
                return ResourceManager.GetString("MbLineType_ElementFormel", resourceCulture);
            }
        }
        internal static string MbLineType_Formel {
            get {
                return ResourceManager.GetString("MbLineType_Formel", resourceCulture);
            }
        }
        internal static string MbLineType_FreiFormel {
            get {
                return ResourceManager.GetString("MbLineType_FreiFormel", resourceCulture);
            }
        }
        internal static string MbLineType_Kommentar {
            get {
                return ResourceManager.GetString("MbLineType_Kommentar", resourceCulture);
            }
        }
        internal static string MbLineType_Zwischensumme {
            get {
                return ResourceManager.GetString("MbLineType_Zwischensumme", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Next_16x16 {
            get {
                object obj = ResourceManager.GetObject("Next_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Next_32x32 {
            get {
                object obj = ResourceManager.GetObject("Next_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string NoBieterSelected {
            get {
                return ResourceManager.GetString("NoBieterSelected", resourceCulture);
            }
        }
        internal static string NoPricetableSelected {
            get {
                return ResourceManager.GetString("NoPricetableSelected", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap OpenFile_16x16 {
            get {
                object obj = ResourceManager.GetObject("OpenFile_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap OpenFile_32x32 {
            get {
                object obj = ResourceManager.GetObject("OpenFile_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PenColor_16x16 {
            get {
                object obj = ResourceManager.GetObject("PenColor_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PenColor_32x32 {
            get {
                object obj = ResourceManager.GetObject("PenColor_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap posauswahl_element {
            get {
                object obj = ResourceManager.GetObject("posauswahl_element", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap posauswahl_normal {
            get {
                object obj = ResourceManager.GetObject("posauswahl_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap posauswahl_uebernehmen {
            get {
                object obj = ResourceManager.GetObject("posauswahl_uebernehmen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string PositionspreisDefault {
            get {
                return ResourceManager.GetString("PositionspreisDefault", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Prev_16x16 {
            get {
                object obj = ResourceManager.GetObject("Prev_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Prev_32x32 {
            get {
                object obj = ResourceManager.GetObject("Prev_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ProjectElementListControl_ColElement {
            get {
                return ResourceManager.GetString("ProjectElementListControl_ColElement", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_ColGw {
            get {
                return ResourceManager.GetString("ProjectElementListControl_ColGw", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_ColMenge {
            get {
                return ResourceManager.GetString("ProjectElementListControl_ColMenge", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_LabelAvailableProjectElements {
            get {
                return ResourceManager.GetString("ProjectElementListControl_LabelAvailableProjectElements", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_PeColBt {
            get {
                return ResourceManager.GetString("ProjectElementListControl_PeColBt", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_PeColElement {
            get {
                return ResourceManager.GetString("ProjectElementListControl_PeColElement", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_PeColIC {
            get {
                return ResourceManager.GetString("ProjectElementListControl_PeColIC", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_PeColPos {
            get {
                return ResourceManager.GetString("ProjectElementListControl_PeColPos", resourceCulture);
            }
        }
        internal static string ProjectElementListControl_PeColVerw {
            get {
                return ResourceManager.GetString("ProjectElementListControl_PeColVerw", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_kontaktdaten {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_kontaktdaten", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_kontaktdaten_x2 {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_kontaktdaten_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_lücke {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_lücke", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_lücke_x2 {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_lücke_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_nachlässe {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_nachlässe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_nachlässe_x2 {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_nachlässe_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_preiskontrolle {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_preiskontrolle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_preiskontrolle_x2 {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_preiskontrolle_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_preisumrechnung {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_preisumrechnung", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PSP_MT_80_preisumrechnung_x2 {
            get {
                object obj = ResourceManager.GetObject("PSP_MT_80_preisumrechnung_x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Q_SetAllInputMengenToZero {
            get {
                return ResourceManager.GetString("Q_SetAllInputMengenToZero", resourceCulture);
            }
        }
        internal static string Q_SetAllMengenberechnungToZero {
            get {
                return ResourceManager.GetString("Q_SetAllMengenberechnungToZero", resourceCulture);
            }
        }
        internal static string Q_SetAllMengenToZero {
            get {
                return ResourceManager.GetString("Q_SetAllMengenToZero", resourceCulture);
            }
        }
        internal static string Q_SetAllPricesToZero {
            get {
                return ResourceManager.GetString("Q_SetAllPricesToZero", resourceCulture);
            }
        }
        internal static string Q_SetGroupXInputMengenToZero {
            get {
                return ResourceManager.GetString("Q_SetGroupXInputMengenToZero", resourceCulture);
            }
        }
        internal static string Q_SetGroupXMengenberechnungToZero {
            get {
                return ResourceManager.GetString("Q_SetGroupXMengenberechnungToZero", resourceCulture);
            }
        }
        internal static string Q_SetGroupXMengenToZero {
            get {
                return ResourceManager.GetString("Q_SetGroupXMengenToZero", resourceCulture);
            }
        }
        internal static string QSaveChangesDiscount {
            get {
                return ResourceManager.GetString("QSaveChangesDiscount", resourceCulture);
            }
        }
        internal static string QSaveChangesPrintOptions {
            get {
                return ResourceManager.GetString("QSaveChangesPrintOptions", resourceCulture);
            }
        }
        internal static string QSaveChangesSiGePosition {
            get {
                return ResourceManager.GetString("QSaveChangesSiGePosition", resourceCulture);
            }
        }
        internal static string QSaveChangesToBieter {
            get {
                return ResourceManager.GetString("QSaveChangesToBieter", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string RemoveXxLevel {
            get {
                return ResourceManager.GetString("RemoveXxLevel", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Reset_16x16 {
            get {
                object obj = ResourceManager.GetObject("Reset_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Save_6530 {
            get {
                object obj = ResourceManager.GetObject("Save_6530", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Spiegel_QAdjustKriteriumWeight {
            get {
                return ResourceManager.GetString("Spiegel_QAdjustKriteriumWeight", resourceCulture);
            }
        }
        internal static string StructureDashMengen {
            get {
                return ResourceManager.GetString("StructureDashMengen", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap tm {
            get {
                object obj = ResourceManager.GetObject("tm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string XxStructureUnited {
            get {
                return ResourceManager.GetString("XxStructureUnited", resourceCulture);
            }
        }
        internal static string ZKriterium_Preisbewertung {
            get {
                return ResourceManager.GetString("ZKriterium_Preisbewertung", resourceCulture);
            }
        }
        internal static string Okay {
            get {
                return ResourceManager.GetString("Okay", resourceCulture);
            }
        }
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        internal static string FormTitleStandardCalculationHousebuilding {
            get {
                return ResourceManager.GetString("FormTitleStandardCalculationHousebuilding", resourceCulture);
            }
        }
        internal static string ExcelInitializationFailed {
            get {
                return ResourceManager.GetString("ExcelInitializationFailed", resourceCulture);
            }
        }
    }
}
