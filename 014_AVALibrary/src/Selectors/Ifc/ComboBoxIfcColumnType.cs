using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc.Column;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für den Ifc-Stützen Typ
///     Referenz https://technical.buildingsmart.org/standards/ifc/ifc-schema-specifications
/// </summary>
public class ComboBoxIfcColumnType : AvaComboBox<IfcColumnType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxIfcColumnType()
    {
        // English labels are the IFC enumeration names in lower case with spaces. InitTranslation
        // swaps in German labels for the same keys.
        VocMap = new Dictionary<IfcColumnType, string>
        {
            { IfcColumnType.None, "" },
            { IfcColumnType.COLUMN, "column" },
            { IfcColumnType.PILASTER, "pilaster" },
            { IfcColumnType.USERDEFINED, "user defined" },
            { IfcColumnType.NOTDEFINED, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // Replaces the whole map, so any member added to the constructor map must also be added
        // here, or it disappears after translation.
        VocMap = new Dictionary<IfcColumnType, string>
        {
            { IfcColumnType.None, "" },
            { IfcColumnType.COLUMN, "Stütze" },
            { IfcColumnType.PILASTER, "Pfeiler" },
            { IfcColumnType.USERDEFINED, "Benutzerdefiniert" },
            { IfcColumnType.NOTDEFINED, "Nicht definiert" }
        };
    }
}
