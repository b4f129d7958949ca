/*
 * Lets the user pick an IFC covering predefined type. The constructor assigns English texts, and
 * InitTranslation later assigns a separate dictionary of German texts for the same keys. Only one
 * map is live at a time: the second assignment replaces the first.
 */
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc.Covering;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für den Ifc-Covering-Typ
///     Referenz https://technical.buildingsmart.org/standards/ifc/ifc-schema-specifications
/// </summary>
public class ComboBoxIfcCoveringType : AvaComboBox<IfcCoveringType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxIfcCoveringType()
    {
        // Thirteen entries: None with an empty text, ten specific covering kinds, then the
        // user-defined and not-defined values. Any key added here must also be added to the map in
        // InitTranslation, since that map is built independently and replaces this one.
        VocMap = new Dictionary<IfcCoveringType, string>
        {
            { IfcCoveringType.None, "" },
            { IfcCoveringType.CEILING, "ceiling" },
            { IfcCoveringType.FLOORING, "flooring" },
            { IfcCoveringType.CLADDING, "cladding" },
            { IfcCoveringType.ROOFING, "roofing" },
            { IfcCoveringType.MOLDING, "molding" },
            { IfcCoveringType.SKIRTINGBOARD, "skirting board" },
            { IfcCoveringType.INSULATION, "insulation" },
            { IfcCoveringType.MEMBRANE, "membrane" },
            { IfcCoveringType.SLEEVING, "sleeving" },
            { IfcCoveringType.WRAPPING, "wrapping" },
            { IfcCoveringType.USERDEFINED, "user defined" },
            { IfcCoveringType.NOTDEFINED, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // German map with the same thirteen keys. Assigning a new dictionary means nothing from
        // the English map survives, including any key left out here.
        VocMap = new Dictionary<IfcCoveringType, string>
        {
            { IfcCoveringType.None, "" },
            { IfcCoveringType.CEILING, "Decke" },
            { IfcCoveringType.FLOORING, "Boden" },
            { IfcCoveringType.CLADDING, "Verschalung" },
            { IfcCoveringType.ROOFING, "Dach" },
            { IfcCoveringType.MOLDING, "Ausformung" },
            { IfcCoveringType.SKIRTINGBOARD, "Leiste" },
            { IfcCoveringType.INSULATION, "Dämmung" },
            { IfcCoveringType.MEMBRANE, "Membran" },
            { IfcCoveringType.SLEEVING, "Hülse" },
            { IfcCoveringType.WRAPPING, "Umhüllung" },
            { IfcCoveringType.USERDEFINED, "Benutzerdefiniert" },
            { IfcCoveringType.NOTDEFINED, "Nicht definiert" }
        };
    }
}
