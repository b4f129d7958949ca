namespace AVALibrary.PrintUi.TabFormat.Components;

/// <summary>
/// Chooses which neighbouring number columns a separator divides. See the member summaries.
/// </summary>
public enum NumberSeparatorMode
{
    /// <summary>
    /// Trennung von Menge, Mengeneinheit und Einzelpreis
    /// </summary>
    Mengen,
    /// <summary>
    /// Trennung von Einzelpreis und Positions-Preis
    /// </summary>
    Preise,
    /// <summary>
    /// Ein einzelnes Zahlenformat, das der Aufrufer selbst setzt und liest
    /// </summary>
    NumberFormat,
    /// <summary>
    /// The billing module's name for the price format of its price-conversion prints
    /// </summary>
    Preisumrechnung = Preise,
}
