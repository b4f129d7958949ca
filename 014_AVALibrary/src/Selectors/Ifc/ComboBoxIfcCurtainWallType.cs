using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc.CurtainWall;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für den Ifc-Vorhangfassagen-Typ
///     Referenz https://technical.buildingsmart.org/standards/ifc/ifc-schema-specifications
/// </summary>
public class ComboBoxIfcCurtainWallType : AvaComboBox<IfcCurtainWallType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxIfcCurtainWallType()
    {
        // Only None and the two generic IFC values are offered here, since no specific curtain
        // wall types are listed.
        VocMap = new Dictionary<IfcCurtainWallType, string>
        {
            { IfcCurtainWallType.None, "" },
            { IfcCurtainWallType.USERDEFINED, "user defined" },
            { IfcCurtainWallType.NOTDEFINED, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // Must keep the same three keys as the constructor map, because the dictionary is replaced
        // rather than updated.
        VocMap = new Dictionary<IfcCurtainWallType, string>
        {
            { IfcCurtainWallType.None, "" },
            { IfcCurtainWallType.USERDEFINED, "Benutzerdefiniert" },
            { IfcCurtainWallType.NOTDEFINED, "Nicht definiert" }
        };
    }
}
