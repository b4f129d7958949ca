/*
 * Enum-like set of the point-calculation modes, built on AvaEnumType with a name, a full display
 * text and a short display text. Each static property creates a new instance on every access.
 * AllTypes lists the five modes in a fixed order, and GetAllTypes reaches that list through a
 * temporary instance.
 */
namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

[Serializable]
public class PunkteBerechnung : AvaEnumType
{
    #region Constructors

    public PunkteBerechnung() : base()
    {
    }

    private PunkteBerechnung(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay)
    { }

    #endregion       
    
    #region Implementation of AvaEnumType

    /// <summary>
    /// Gives the five modes in a fixed order: Manuell, Punktemalus, SkalierungBestwert,
    /// SkalierungMinMax, VerhaeltnisBestwert.
    /// </summary>
    public override List<AvaEnumType> AllTypes =>
    [
        Manuell,
        Punktemalus,
        SkalierungBestwert,
        SkalierungMinMax,
        VerhaeltnisBestwert
    ];
    
    #endregion

    /// <summary>
    /// Creates a throwaway instance only to read AllTypes.
    /// </summary>
    public static List<AvaEnumType> GetAllTypes()
    {
        return new PunkteBerechnung().AllTypes;
    }
    
    #region Enums

    /// <summary>
    /// Each getter builds a new object from its name, full text and short code.
    /// </summary>
    public static PunkteBerechnung Manuell => new PunkteBerechnung("Manuell", "Manuelle Punkteeingabe", "M");
    public static PunkteBerechnung Punktemalus => new PunkteBerechnung("Punktemalus", "Punktemalus pro Prozent Abweichung von Bestwert", "P");
    public static PunkteBerechnung SkalierungBestwert => new PunkteBerechnung("SkalierungBestwert", "Lin. Skalierung zwischen null und bestem Wert", "SB");
    public static PunkteBerechnung SkalierungMinMax => new PunkteBerechnung("SkalierungMinMax", "Lin. Skalierung zwischen schlechtesten und bestem Wert", "SM");
    public static PunkteBerechnung VerhaeltnisBestwert => new PunkteBerechnung("VerhaeltnisBestwert", "Verhältnis zu Bestwert", "VB");

    #endregion

    #region overrides

    /// <summary>
    /// String conversion gives the long German description, not the name or the short code.
    /// </summary>
    public override string ToString()
    {
        return FullDisplay;
    }

    #endregion
}
