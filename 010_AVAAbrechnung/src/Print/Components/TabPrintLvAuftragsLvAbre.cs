namespace AVAAbrechnung.Print.Components;

/// <summary>
/// Tab für den "Leistungsverzeichnis mit Auftragsmengen"-Ausdruck (LV-Abre).
/// </summary>
public class TabPrintLvAuftragsLvAbre : AVALibrary.PrintUi.TabPrint.TabPrintLvAuftragsLv
{
    /// <summary>
    /// Passt Oberfläche an Projektart an
    /// </summary>
    protected override void SetLayoutPrintOptionContentAbrechnung()
    {
        // PrintLvAuftragsLv
        RemoveVariantenSelectors();
        // Both variant and bidder selectors are always removed on this tab. Estimated target
        // quantities can only be chosen when a position has one.
        RemoveBieterSelector();
        checkBoxUseEstimatedSollMengen.Enabled = Logics.LogicAbreProject.EstimatedSollmengeExists(Dc!.AbreData.Positions);
        // Dc must already be non-null here, since it was dereferenced above.
        if (Dc.AbreData.ZusatzauftragCol.Count == 0)
        {
            // Falls keine Zusatzaufträge da sind, nichts anzeigen
            RemoveZusatzauftragSelector();
        }
    }
}
