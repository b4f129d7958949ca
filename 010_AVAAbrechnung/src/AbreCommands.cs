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
    UpdateLangtext
}
