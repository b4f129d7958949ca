namespace AVAKalkulation.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AVAKalkulation.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static global::System.Drawing.Bitmap ava_7_kalkulation_A {
            get {
                object obj = ResourceManager.GetObject("ava_7_kalkulation_A", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ava_druckvorschau_16 {
            get {
                object obj = ResourceManager.GetObject("ava_druckvorschau_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BetriebsmittelControl_ColBezeichnung {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColBezeichnung", resourceCulture);
            }
        }

        internal static string BetriebsmittelControl_ColEinheit {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColEinheit", resourceCulture);
            }
        }

        internal static string BetriebsmittelControl_ColEurobauNr {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColEurobauNr", resourceCulture);
            }
        }

        internal static string BetriebsmittelControl_ColGesamt {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColGesamt", resourceCulture);
            }
        }
        
        internal static string BetriebsmittelControl_ColLohn {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColLohn", resourceCulture);
            }
        }

        internal static string BetriebsmittelControl_ColName {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColName", resourceCulture);
            }
        }
        
        internal static string BetriebsmittelControl_ColPreis {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColPreis", resourceCulture);
            }
        }
        
        internal static string BetriebsmittelControl_ColSonstiges {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColSonstiges", resourceCulture);
            }
        }
        
        internal static string BetriebsmittelControl_ColZuschlagLohn {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColZuschlagLohn", resourceCulture);
            }
        }

        internal static string BetriebsmittelControl_ColZuschlagSonstiges {
            get {
                return ResourceManager.GetString("BetriebsmittelControl_ColZuschlagSonstiges", resourceCulture);
            }
        }
        
        internal static string BmControl_QConfirmDeletionOfX {
            get {
                return ResourceManager.GetString("BmControl_QConfirmDeletionOfX", resourceCulture);
            }
        }
        
        internal static string BmGeraetDefaultName {
            get {
                return ResourceManager.GetString("BmGeraetDefaultName", resourceCulture);
            }
        }
        
        internal static string BmLoadedError {
            get {
                return ResourceManager.GetString("BmLoadedError", resourceCulture);
            }
        }
        
        internal static string BmLoadedSuccess {
            get {
                return ResourceManager.GetString("BmLoadedSuccess", resourceCulture);
            }
        }
        
        internal static string BmLoadTitle {
            get {
                return ResourceManager.GetString("BmLoadTitle", resourceCulture);
            }
        }
        
        internal static string BmLohnDefaultName {
            get {
                return ResourceManager.GetString("BmLohnDefaultName", resourceCulture);
            }
        }
        
        internal static string BmMaterialDefaultName {
            get {
                return ResourceManager.GetString("BmMaterialDefaultName", resourceCulture);
            }
        }
        
        internal static string BmNachunternehmerDefaultName {
            get {
                return ResourceManager.GetString("BmNachunternehmerDefaultName", resourceCulture);
            }
        }
        
        internal static string BmSavedError {
            get {
                return ResourceManager.GetString("BmSavedError", resourceCulture);
            }
        }
        
        internal static string BmSavedSuccess {
            get {
                return ResourceManager.GetString("BmSavedSuccess", resourceCulture);
            }
        }
        
        internal static string BmSaveTitle {
            get {
                return ResourceManager.GetString("BmSaveTitle", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_DetailColAnsatz {
            get {
                return ResourceManager.GetString("CalcImportControl_DetailColAnsatz", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_DetailColNr {
            get {
                return ResourceManager.GetString("CalcImportControl_DetailColNr", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_DetailColRef {
            get {
                return ResourceManager.GetString("CalcImportControl_DetailColRef", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_DetailColText {
            get {
                return ResourceManager.GetString("CalcImportControl_DetailColText", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_DetailColTyp {
            get {
                return ResourceManager.GetString("CalcImportControl_DetailColTyp", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_DetailGridNoData {
            get {
                return ResourceManager.GetString("CalcImportControl_DetailGridNoData", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColEinheit {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColEinheit", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColGesamt {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColGesamt", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColLohn {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColLohn", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColMenge {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColMenge", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColPos {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColPos", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColSonstiges {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColSonstiges", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColStichwort {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColStichwort", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7ColZeilen {
            get {
                return ResourceManager.GetString("CalcImportControl_K7ColZeilen", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbColEinheit {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbColEinheit", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbColEinheitspreis {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbColEinheitspreis", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbColPosnummer {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbColPosnummer", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbColStichwort {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbColStichwort", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailAnsatz {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailAnsatz", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailGeraet {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailGeraet", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailLohn {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailLohn", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailMaterial {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailMaterial", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailResult {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailResult", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailStamm {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailStamm", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailText {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailText", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7EbDetailZeileNr {
            get {
                return ResourceManager.GetString("CalcImportControl_K7EbDetailZeileNr", resourceCulture);
            }
        }
        
        internal static string CalcImportControl_K7GridNoData {
            get {
                return ResourceManager.GetString("CalcImportControl_K7GridNoData", resourceCulture);
            }
        }
        
        internal static string CalcLoadedError {
            get {
                return ResourceManager.GetString("CalcLoadedError", resourceCulture);
            }
        }
        
        internal static string CalcLoadedSuccess {
            get {
                return ResourceManager.GetString("CalcLoadedSuccess", resourceCulture);
            }
        }
        
        internal static string CalcLoadTitle {
            get {
                return ResourceManager.GetString("CalcLoadTitle", resourceCulture);
            }
        }
        
        internal static string CalcSavedError {
            get {
                return ResourceManager.GetString("CalcSavedError", resourceCulture);
            }
        }
        
        internal static string CalcSavedSuccess {
            get {
                return ResourceManager.GetString("CalcSavedSuccess", resourceCulture);
            }
        }
        
        internal static string CalcSaveTitle {
            get {
                return ResourceManager.GetString("CalcSaveTitle", resourceCulture);
            }
        }
        
        internal static string CalculationNewlyInitialized {
            get {
                return ResourceManager.GetString("CalculationNewlyInitialized", resourceCulture);
            }
        }
        
        internal static string DelteK2Line {
            get {
                return ResourceManager.GetString("DelteK2Line", resourceCulture);
            }
        }
        
        internal static string FileFilter_BM {
            get {
                return ResourceManager.GetString("FileFilter_BM", resourceCulture);
            }
        }
        
        internal static string FileFilter_K2 {
            get {
                return ResourceManager.GetString("FileFilter_K2", resourceCulture);
            }
        }
        
        internal static string FileFilter_K3 {
            get {
                return ResourceManager.GetString("FileFilter_K3", resourceCulture);
            }
        }
        
        internal static string FileFilter_K4 {
            get {
                return ResourceManager.GetString("FileFilter_K4", resourceCulture);
            }
        }
        
        internal static string FileFilter_K6 {
            get {
                return ResourceManager.GetString("FileFilter_K6", resourceCulture);
            }
        }
        
        internal static string FormBmDetail_QSaveChanges {
            get {
                return ResourceManager.GetString("FormBmDetail_QSaveChanges", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_AcdLoadTitle {
            get {
                return ResourceManager.GetString("FormCalcMain_AcdLoadTitle", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_BmColInitalized {
            get {
                return ResourceManager.GetString("FormCalcMain_BmColInitalized", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColEinheit {
            get {
                return ResourceManager.GetString("FormCalcMain_ColEinheit", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColEinheitspreis {
            get {
                return ResourceManager.GetString("FormCalcMain_ColEinheitspreis", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColK7 {
            get {
                return ResourceManager.GetString("FormCalcMain_ColK7", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColLohn {
            get {
                return ResourceManager.GetString("FormCalcMain_ColLohn", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColMenge {
            get {
                return ResourceManager.GetString("FormCalcMain_ColMenge", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColPosition {
            get {
                return ResourceManager.GetString("FormCalcMain_ColPosition", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColPositionspreis {
            get {
                return ResourceManager.GetString("FormCalcMain_ColPositionspreis", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColSonstiges {
            get {
                return ResourceManager.GetString("FormCalcMain_ColSonstiges", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ColStichwort {
            get {
                return ResourceManager.GetString("FormCalcMain_ColStichwort", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ConfirmDiscardCurrentCalculation {
            get {
                return ResourceManager.GetString("FormCalcMain_ConfirmDiscardCurrentCalculation", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_ConfrimResetK3 {
            get {
                return ResourceManager.GetString("FormCalcMain_ConfrimResetK3", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_FileFilterAcd {
            get {
                return ResourceManager.GetString("FormCalcMain_FileFilterAcd", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_K2SheetInitialized {
            get {
                return ResourceManager.GetString("FormCalcMain_K2SheetInitialized", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_K3ColInitialized {
            get {
                return ResourceManager.GetString("FormCalcMain_K3ColInitialized", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_K4SheetInitialized {
            get {
                return ResourceManager.GetString("FormCalcMain_K4SheetInitialized", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_K6SheetInitialized {
            get {
                return ResourceManager.GetString("FormCalcMain_K6SheetInitialized", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_OnCalcImportQShouldReplacePositionCalcByImportedCalc {
            get {
                return ResourceManager.GetString("FormCalcMain_OnCalcImportQShouldReplacePositionCalcByImportedCalc", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmCreateNewEmptyBmDespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmCreateNewEmptyBmDespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmCreateNewEmptyK2DespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmCreateNewEmptyK2DespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmCreateNewEmptyK4DespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmCreateNewEmptyK4DespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmLoadBmDespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmLoadBmDespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmLoadCalcDespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmLoadCalcDespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmLoadK2DespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmLoadK2DespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmLoadK4DespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmLoadK4DespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QConfirmLoadK6DespiteContentExists {
            get {
                return ResourceManager.GetString("FormCalcMain_QConfirmLoadK6DespiteContentExists", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QSaveChanges {
            get {
                return ResourceManager.GetString("FormCalcMain_QSaveChanges", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_QSaveK3Sheet {
            get {
                return ResourceManager.GetString("FormCalcMain_QSaveK3Sheet", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_StatusString {
            get {
                return ResourceManager.GetString("FormCalcMain_StatusString", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_SuffixTestAccess {
            get {
                return ResourceManager.GetString("FormCalcMain_SuffixTestAccess", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_UpdateK2References {
            get {
                return ResourceManager.GetString("FormCalcMain_UpdateK2References", resourceCulture);
            }
        }
        
        internal static string FormCalcMain_XK7SheetsImportedSuccessfully {
            get {
                return ResourceManager.GetString("FormCalcMain_XK7SheetsImportedSuccessfully", resourceCulture);
            }
        }
        
        internal static string FormCalcOptions_QSaveChanges {
            get {
                return ResourceManager.GetString("FormCalcOptions_QSaveChanges", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_EditComment {
            get {
                return ResourceManager.GetString("FormEditCalcLine_EditComment", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_EditFormula {
            get {
                return ResourceManager.GetString("FormEditCalcLine_EditFormula", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_EditVariable {
            get {
                return ResourceManager.GetString("FormEditCalcLine_EditVariable", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_EditZwischensumme {
            get {
                return ResourceManager.GetString("FormEditCalcLine_EditZwischensumme", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_QSaveChanges {
            get {
                return ResourceManager.GetString("FormEditCalcLine_QSaveChanges", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_SaveLineError {
            get {
                return ResourceManager.GetString("FormEditCalcLine_SaveLineError", resourceCulture);
            }
        }
        
        internal static string FormEditCalcLine_SaveLineTitle {
            get {
                return ResourceManager.GetString("FormEditCalcLine_SaveLineTitle", resourceCulture);
            }
        }
        
        internal static string FormK3Dpnk_ColAktiv {
            get {
                return ResourceManager.GetString("FormK3Dpnk_ColAktiv", resourceCulture);
            }
        }
        
        internal static string FormK3Dpnk_ColBezeichnung {
            get {
                return ResourceManager.GetString("FormK3Dpnk_ColBezeichnung", resourceCulture);
            }
        }
        
        internal static string FormK3Dpnk_ColNr {
            get {
                return ResourceManager.GetString("FormK3Dpnk_ColNr", resourceCulture);
            }
        }
        
        internal static string FormK3Load_NoNameForSavingProvided {
            get {
                return ResourceManager.GetString("FormK3Load_NoNameForSavingProvided", resourceCulture);
            }
        }
        
        internal static string FormK3Load_QConfirmReplaceK3ByLoadedK3 {
            get {
                return ResourceManager.GetString("FormK3Load_QConfirmReplaceK3ByLoadedK3", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineCopyError {
            get {
                return ResourceManager.GetString("FormK7_CalcLineCopyError", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineCopySuccess {
            get {
                return ResourceManager.GetString("FormK7_CalcLineCopySuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineCopyTitle {
            get {
                return ResourceManager.GetString("FormK7_CalcLineCopyTitle", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineDeleteError {
            get {
                return ResourceManager.GetString("FormK7_CalcLineDeleteError", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineDeleteSuccess {
            get {
                return ResourceManager.GetString("FormK7_CalcLineDeleteSuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineDeleteTitle {
            get {
                return ResourceManager.GetString("FormK7_CalcLineDeleteTitle", resourceCulture);
            }
        }
        
        internal static string FormK7_CalclineInsertError {
            get {
                return ResourceManager.GetString("FormK7_CalclineInsertError", resourceCulture);
            }
        }
        
        internal static string FormK7_CalclineInsertSuccess {
            get {
                return ResourceManager.GetString("FormK7_CalclineInsertSuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_CalclineInsertTitle {
            get {
                return ResourceManager.GetString("FormK7_CalclineInsertTitle", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineLoadedError {
            get {
                return ResourceManager.GetString("FormK7_CalcLineLoadedError", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineLoadedSuccess {
            get {
                return ResourceManager.GetString("FormK7_CalcLineLoadedSuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineLoadedTitle {
            get {
                return ResourceManager.GetString("FormK7_CalcLineLoadedTitle", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineMoveError {
            get {
                return ResourceManager.GetString("FormK7_CalcLineMoveError", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineMoveSuccess {
            get {
                return ResourceManager.GetString("FormK7_CalcLineMoveSuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_CalcLineMoveTitle {
            get {
                return ResourceManager.GetString("FormK7_CalcLineMoveTitle", resourceCulture);
            }
        }
        
        internal static string FormK7_ColAnsatz {
            get {
                return ResourceManager.GetString("FormK7_ColAnsatz", resourceCulture);
            }
        }
        
        internal static string FormK7_ColErgebnis {
            get {
                return ResourceManager.GetString("FormK7_ColErgebnis", resourceCulture);
            }
        }
        
        internal static string FormK7_ColGesamt {
            get {
                return ResourceManager.GetString("FormK7_ColGesamt", resourceCulture);
            }
        }
        
        internal static string FormK7_ColLohn {
            get {
                return ResourceManager.GetString("FormK7_ColLohn", resourceCulture);
            }
        }
        
        internal static string FormK7_ColNr {
            get {
                return ResourceManager.GetString("FormK7_ColNr", resourceCulture);
            }
        }
        
        internal static string FormK7_ColRef {
            get {
                return ResourceManager.GetString("FormK7_ColRef", resourceCulture);
            }
        }
        
        internal static string FormK7_ColSonstiges {
            get {
                return ResourceManager.GetString("FormK7_ColSonstiges", resourceCulture);
            }
        }
        
        internal static string FormK7_ColText {
            get {
                return ResourceManager.GetString("FormK7_ColText", resourceCulture);
            }
        }
        
        internal static string FormK7_ColTyp {
            get {
                return ResourceManager.GetString("FormK7_ColTyp", resourceCulture);
            }
        }
        
        internal static string FormK7_ConfirmResetK7 {
            get {
                return ResourceManager.GetString("FormK7_ConfirmResetK7", resourceCulture);
            }
        }
        
        internal static string FormK7_K7ResetErrors {
            get {
                return ResourceManager.GetString("FormK7_K7ResetErrors", resourceCulture);
            }
        }
        
        internal static string FormK7_K7ResetSuccess {
            get {
                return ResourceManager.GetString("FormK7_K7ResetSuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_ResetK7Title {
            get {
                return ResourceManager.GetString("FormK7_ResetK7Title", resourceCulture);
            }
        }
        
        internal static string FormK7_UpdateDataGridError {
            get {
                return ResourceManager.GetString("FormK7_UpdateDataGridError", resourceCulture);
            }
        }
        
        internal static string FormK7_UpdateDataGridSuccess {
            get {
                return ResourceManager.GetString("FormK7_UpdateDataGridSuccess", resourceCulture);
            }
        }
        
        internal static string FormK7_UpdateDataGridTitle {
            get {
                return ResourceManager.GetString("FormK7_UpdateDataGridTitle", resourceCulture);
            }
        }
        
        internal static string FormK7Import_WarningConfirmedWhileNothingSelected {
            get {
                return ResourceManager.GetString("FormK7Import_WarningConfirmedWhileNothingSelected", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_CommitChangesFailed {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_CommitChangesFailed", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_CommitChangesTitle {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_CommitChangesTitle", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_InvalidPageFormat {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_InvalidPageFormat", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_K7PageFormat {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_K7PageFormat", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_PrintOperationAlreadyInProgress {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_PrintOperationAlreadyInProgress", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_PrintoperationError {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_PrintoperationError", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_PrintoperationTitle {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_PrintoperationTitle", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_PrintOptionsError {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_PrintOptionsError", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_PrintOptionsTitle {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_PrintOptionsTitle", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_QSaveChanges {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_QSaveChanges", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_SaveFormError {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_SaveFormError", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_SaveFormTitle {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_SaveFormTitle", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_SetFormError {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_SetFormError", resourceCulture);
            }
        }
        
        internal static string FormK7PrintProtokoll_SetFormTitle {
            get {
                return ResourceManager.GetString("FormK7PrintProtokoll_SetFormTitle", resourceCulture);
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
        
        internal static string FormNewCalcLine_NewComment {
            get {
                return ResourceManager.GetString("FormNewCalcLine_NewComment", resourceCulture);
            }
        }
        
        internal static string FormNewCalcLine_NewFormula {
            get {
                return ResourceManager.GetString("FormNewCalcLine_NewFormula", resourceCulture);
            }
        }
        
        internal static string FormNewCalcLine_NewVariable {
            get {
                return ResourceManager.GetString("FormNewCalcLine_NewVariable", resourceCulture);
            }
        }
        
        internal static string FormNewCalcLine_NewZwischensumme {
            get {
                return ResourceManager.GetString("FormNewCalcLine_NewZwischensumme", resourceCulture);
            }
        }
        
        internal static string FormNewCalcLine_QDiscardChanges {
            get {
                return ResourceManager.GetString("FormNewCalcLine_QDiscardChanges", resourceCulture);
            }
        }
        
        internal static string FormNewCalcLine_QInsertDespiteEmpty {
            get {
                return ResourceManager.GetString("FormNewCalcLine_QInsertDespiteEmpty", resourceCulture);
            }
        }
        
        internal static string FormPrintOptions_ErrorPrintingKSheet {
            get {
                return ResourceManager.GetString("FormPrintOptions_ErrorPrintingKSheet", resourceCulture);
            }
        }
        
        internal static string FormPrintOptions_QSaveChangesToPrintSettings {
            get {
                return ResourceManager.GetString("FormPrintOptions_QSaveChangesToPrintSettings", resourceCulture);
            }
        }
        
        internal static string FormPrintOptions_TitlePrintKSheet {
            get {
                return ResourceManager.GetString("FormPrintOptions_TitlePrintKSheet", resourceCulture);
            }
        }
        
        internal static string K2DefaultLineName {
            get {
                return ResourceManager.GetString("K2DefaultLineName", resourceCulture);
            }
        }
        
        internal static string K2LoadedError {
            get {
                return ResourceManager.GetString("K2LoadedError", resourceCulture);
            }
        }
        
        internal static string K2LoadedSuccess {
            get {
                return ResourceManager.GetString("K2LoadedSuccess", resourceCulture);
            }
        }
        
        internal static string K2LoadTitle {
            get {
                return ResourceManager.GetString("K2LoadTitle", resourceCulture);
            }
        }
        
        internal static string K2RefRefreshSuccess {
            get {
                return ResourceManager.GetString("K2RefRefreshSuccess", resourceCulture);
            }
        }
        
        internal static string K2SavedError {
            get {
                return ResourceManager.GetString("K2SavedError", resourceCulture);
            }
        }
        
        internal static string K2SavedSuccess {
            get {
                return ResourceManager.GetString("K2SavedSuccess", resourceCulture);
            }
        }
        
        internal static string K2SaveTitle {
            get {
                return ResourceManager.GetString("K2SaveTitle", resourceCulture);
            }
        }
        
        internal static string K3Control_ArbeitszeitColBezeichnung {
            get {
                return ResourceManager.GetString("K3Control_ArbeitszeitColBezeichnung", resourceCulture);
            }
        }
        
        internal static string K3Control_ArbeitszeitColNr {
            get {
                return ResourceManager.GetString("K3Control_ArbeitszeitColNr", resourceCulture);
            }
        }
        
        internal static string K3Control_ArbeitszeitColStunden {
            get {
                return ResourceManager.GetString("K3Control_ArbeitszeitColStunden", resourceCulture);
            }
        }
        
        internal static string K3Control_ArbeitszeitColZuschlag {
            get {
                return ResourceManager.GetString("K3Control_ArbeitszeitColZuschlag", resourceCulture);
            }
        }
        
        internal static string K3Control_ButtonDpnk {
            get {
                return ResourceManager.GetString("K3Control_ButtonDpnk", resourceCulture);
            }
        }
        
        internal static string K3Control_ColAnteil {
            get {
                return ResourceManager.GetString("K3Control_ColAnteil", resourceCulture);
            }
        }
        
        internal static string K3Control_ColAnzahl {
            get {
                return ResourceManager.GetString("K3Control_ColAnzahl", resourceCulture);
            }
        }
        
        internal static string K3Control_ColBezeichnung {
            get {
                return ResourceManager.GetString("K3Control_ColBezeichnung", resourceCulture);
            }
        }
        
        internal static string K3Control_ColGruppe {
            get {
                return ResourceManager.GetString("K3Control_ColGruppe", resourceCulture);
            }
        }
        
        internal static string K3Control_ColKvEntgelt {
            get {
                return ResourceManager.GetString("K3Control_ColKvEntgelt", resourceCulture);
            }
        }
        
        internal static string K3Control_ColNr {
            get {
                return ResourceManager.GetString("K3Control_ColNr", resourceCulture);
            }
        }
        
        internal static string K3Control_ColWert {
            get {
                return ResourceManager.GetString("K3Control_ColWert", resourceCulture);
            }
        }
        
        internal static string K3LoadedError {
            get {
                return ResourceManager.GetString("K3LoadedError", resourceCulture);
            }
        }
        
        internal static string K3LoadedSuccess {
            get {
                return ResourceManager.GetString("K3LoadedSuccess", resourceCulture);
            }
        }
        
        internal static string K3LoadTitle {
            get {
                return ResourceManager.GetString("K3LoadTitle", resourceCulture);
            }
        }
        
        internal static string K3SavedError {
            get {
                return ResourceManager.GetString("K3SavedError", resourceCulture);
            }
        }
        
        internal static string K3SavedSuccess {
            get {
                return ResourceManager.GetString("K3SavedSuccess", resourceCulture);
            }
        }
        
        internal static string K3SaveTitle {
            get {
                return ResourceManager.GetString("K3SaveTitle", resourceCulture);
            }
        }
        
        internal static string K3xxLoadTitle {
            get {
                return ResourceManager.GetString("K3xxLoadTitle", resourceCulture);
            }
        }
        
        internal static string K4DefaultLineName {
            get {
                return ResourceManager.GetString("K4DefaultLineName", resourceCulture);
            }
        }
        
        internal static string K4LoadedError {
            get {
                return ResourceManager.GetString("K4LoadedError", resourceCulture);
            }
        }
        
        internal static string K4LoadedSuccess {
            get {
                return ResourceManager.GetString("K4LoadedSuccess", resourceCulture);
            }
        }
        
        internal static string K4LoadTitle {
            get {
                return ResourceManager.GetString("K4LoadTitle", resourceCulture);
            }
        }
        
        internal static string K4SavedError {
            get {
                return ResourceManager.GetString("K4SavedError", resourceCulture);
            }
        }
        
        internal static string K4SavedSuccess {
            get {
                return ResourceManager.GetString("K4SavedSuccess", resourceCulture);
            }
        }
        
        internal static string K4SaveTitle {
            get {
                return ResourceManager.GetString("K4SaveTitle", resourceCulture);
            }
        }
        
        internal static string K6DefaultLineName {
            get {
                return ResourceManager.GetString("K6DefaultLineName", resourceCulture);
            }
        }
        
        internal static string K6LoadedError {
            get {
                return ResourceManager.GetString("K6LoadedError", resourceCulture);
            }
        }
        
        internal static string K6LoadedSuccess {
            get {
                return ResourceManager.GetString("K6LoadedSuccess", resourceCulture);
            }
        }
        
        internal static string K6LoadTitle {
            get {
                return ResourceManager.GetString("K6LoadTitle", resourceCulture);
            }
        }
        
        internal static string K6SavedError {
            get {
                return ResourceManager.GetString("K6SavedError", resourceCulture);
            }
        }
        
        internal static string K6SavedSuccess {
            get {
                return ResourceManager.GetString("K6SavedSuccess", resourceCulture);
            }
        }
        
        internal static string K6SaveTitle {
            get {
                return ResourceManager.GetString("K6SaveTitle", resourceCulture);
            }
        }
        
        internal static string K7_CalculateAnsatzError {
            get {
                return ResourceManager.GetString("K7_CalculateAnsatzError", resourceCulture);
            }
        }
        
        internal static string K7_CalculateAnsatzTitle {
            get {
                return ResourceManager.GetString("K7_CalculateAnsatzTitle", resourceCulture);
            }
        }
        
        internal static byte[] kalk_80_betriebsmittel {
            get {
                object obj = ResourceManager.GetObject("kalk_80_betriebsmittel", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_betriebsmittel_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_betriebsmittel_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] kalk_80_geraetepreis {
            get {
                object obj = ResourceManager.GetObject("kalk_80_geraetepreis", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_geraetepreis_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_geraetepreis_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] kalk_80_materialpreis {
            get {
                object obj = ResourceManager.GetObject("kalk_80_materialpreis", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_materialpreis_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_materialpreis_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] kalk_80_personalpreis {
            get {
                object obj = ResourceManager.GetObject("kalk_80_personalpreis", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_personalpreis_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_personalpreis_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] kalk_80_position {
            get {
                object obj = ResourceManager.GetObject("kalk_80_position", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_position_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_position_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] kalk_80_speichern {
            get {
                object obj = ResourceManager.GetObject("kalk_80_speichern", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_speichern_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_speichern_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] kalk_80_zuschlaege {
            get {
                object obj = ResourceManager.GetObject("kalk_80_zuschlaege", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap kalk_80_zuschlaege_x2 {
            get {
                object obj = ResourceManager.GetObject("kalk_80_zuschlaege_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string KControlErrorKNameAlreadyExists {
            get {
                return ResourceManager.GetString("KControlErrorKNameAlreadyExists", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap next {
            get {
                object obj = ResourceManager.GetObject("next", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_kommentar {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_kommentar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_kommentar_x2 {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_kommentar_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_rechenzeile {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_rechenzeile", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_rechenzeile_x2 {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_rechenzeile_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_variable {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_variable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_variable_x2 {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_variable_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_zwischensumme {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_zwischensumme", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap preisermittlung_80_zwischensumme_x2 {
            get {
                object obj = ResourceManager.GetObject("preisermittlung_80_zwischensumme_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap prev {
            get {
                object obj = ResourceManager.GetObject("prev", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap searchIcon {
            get {
                object obj = ResourceManager.GetObject("searchIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
