namespace AVAAbrechnung.Print.Components;

/// <summary>
/// Tab für den "Angebot"-Ausdruck (LV-Abre).
/// </summary>
public class TabPrintLvAngebotAbre : AVALibrary.PrintUi.TabPrint.TabPrintLvAngebot
{
    /// <summary>
    /// Passt Oberfläche an Projektart an
    /// </summary>
    protected override void SetLayoutPrintOptionContentAbrechnung()
    {
        // Variant selectors are always removed on this tab. The estimated target quantity option
        // stays usable only when some position carries such a quantity.
        RemoveVariantenSelectors();
        checkBoxUseEstimatedSollMengen.Enabled = Logics.LogicAbreProject.EstimatedSollmengeExists(Dc!.AbreData.Positions);

        // Dc was already dereferenced above, so it must be non-null here.
        if (Dc.AbreData.ZusatzauftragCol.Count == 0)
        {
            // Falls keine Zusatzaufträge da sind, nichts anzeigen
            RemoveZusatzauftragSelector();
        }
    }
}
