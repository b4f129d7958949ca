/*
 * Lets the user pick an IFC beam predefined type in a combo box. The constructor fills VocMap with
 * English texts for each enum value. InitTranslation then swaps in a map with German texts, so the
 * labels come from whichever of the two ran last.
 */
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc.Beam;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für den Ifc-Träger Typ
///     Referenz https://technical.buildingsmart.org/standards/ifc/ifc-schema-specifications
/// </summary>
public class ComboBoxIfcBeamType : AvaComboBox<IfcBeamType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxIfcBeamType()
    {
        // InitTranslation assigns a whole new dictionary instead of editing this one. Any key
        // added here but not there is therefore missing from the map after translation, and the
        // reverse also holds.
        VocMap = new Dictionary<IfcBeamType, string>
        {
            { IfcBeamType.None, "" },
            { IfcBeamType.BEAM, "beam" },
            { IfcBeamType.JOIST, "joist" },
            { IfcBeamType.HOLLOWCORE, "hollow core" },
            { IfcBeamType.LINTEL, "lintel" },
            { IfcBeamType.SPANDREL, "spandrel" },
            { IfcBeamType.T_BEAM, "T-beam" },
            { IfcBeamType.USERDEFINED, "user defined" },
            { IfcBeamType.NOTDEFINED, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // Replaces the map object outright, with one German text for each of the nine keys the
        // constructor uses, including the empty text for None.
        VocMap = new Dictionary<IfcBeamType, string>
        {
            { IfcBeamType.None, "" },
            { IfcBeamType.BEAM, "Balken" },
            { IfcBeamType.JOIST, "Unterzug" },
            { IfcBeamType.HOLLOWCORE, "Hohlprofil-Balken" },
            { IfcBeamType.LINTEL, "Sturz" },
            { IfcBeamType.SPANDREL, "Querbalken" },
            { IfcBeamType.T_BEAM, "T-Balken" },
            { IfcBeamType.USERDEFINED, "Benutzerdefiniert" },
            { IfcBeamType.NOTDEFINED, "Nicht definiert" }
        };
    }
}
