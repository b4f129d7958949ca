namespace AVAAbrechnung;

/// <summary>
/// Commands für die Abrechnung
/// </summary>
public enum AbreCommands
{
    /// <summary>
    /// None is 0, the default of an unset command; values follow declaration order, so inserting a
    /// member renumbers all later ones.
    /// </summary>
    None,
    AbrechnungsmengenDialog,
    AkzDialog,
    AuftraegeDialog,
    InitialiseAbrechnung,
    ProjektKenndatenDialog,
    LeistungsteilDialog,
    NachlaesseAufschlaegeDialog,
    UmrechnungsprozenteDialog,
    RechnungsbetraegeDialog,
    BkIndex,
    Kostenmengen,
    DatenaustauschRechnungImport,
    DatenaustauschRechnungExport,
    DatenaustauschLvImport,
    DatenaustauschLvExport,
    PrintLvDialog,
    PrintAuftragsLvDialog,
    PrintSollIstVergleichDialog,
    PrintRechnung,
    PrintAmBlProtocol,
    PosEdit,
    RechnungsSettings,
    ReInitDataGrid,
    SwitchViewOption,
    SollIstVergleich,
    UpdateLangtext,

    // The commands below are the names under which the main window sends its menu and key
    // commands; each is handled like the dialog command of the same meaning above.
    AbreEdit,
    AbreLvExport,
    AbreRebuildGridAndRow,
    AbreRefreshLiefRechData,
    AbreShowPosText,
    Abrechnungsmengen,
    Akz,
    Aufmassblatt,
    Auftraegesedit,
    BaukostenindexÄnderungBerechnen,
    KostenMengenAuswertung,
    Leistungsteile,
    NachlassAufschlagBearbeiten,
    OnCalculationParameterChanged,
    PrintAuftragslv,
    PrintLv,
    ProjektdatenErfassung,
    Rechnungsvergleich,
    Umrechnungsprozente
}
