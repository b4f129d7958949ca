/*
 * Lets the user pick an IFC building element proxy predefined type. The constructor sets English
 * texts in VocMap. The InitTranslation override replaces that map wholesale with German texts, so
 * the second assignment decides what each enum value reads as.
 */
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc.BuildingElementProxy;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für den Ifc-BuildingElementProxy-Typ
///     Referenz https://technical.buildingsmart.org/standards/ifc/ifc-schema-specifications
/// </summary>
public class ComboBoxIfcBuildingElementProxyType : AvaComboBox<IfcBuildingElementProxyType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxIfcBuildingElementProxyType()
    {
        // Eight entries, with None mapped to an empty string. Because InitTranslation builds a
        // fresh dictionary rather than updating this one, a value listed only here would be lost
        // once translation runs. Both maps must be kept in step by hand.
        VocMap = new Dictionary<IfcBuildingElementProxyType, string>
        {
            { IfcBuildingElementProxyType.None, "" },
            { IfcBuildingElementProxyType.COMPLEX, "complex" },
            { IfcBuildingElementProxyType.ELEMENT, "element" },
            { IfcBuildingElementProxyType.PARTIAL, "partial" },
            { IfcBuildingElementProxyType.PROVISIONFORVOID, "provision for void" },
            { IfcBuildingElementProxyType.PROVISIONFORSPACE, "provision for space" },
            { IfcBuildingElementProxyType.USERDEFINED, "user defined" },
            { IfcBuildingElementProxyType.NOTDEFINED, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // German replacement map with the same eight keys as the constructor. Assigning it
        // discards the English map entirely rather than merging into it.
        VocMap = new Dictionary<IfcBuildingElementProxyType, string>
        {
            { IfcBuildingElementProxyType.None, "" },
            { IfcBuildingElementProxyType.COMPLEX, "Komplex" },
            { IfcBuildingElementProxyType.ELEMENT, "Element" },
            { IfcBuildingElementProxyType.PARTIAL, "Teildefinition" },
            { IfcBuildingElementProxyType.PROVISIONFORVOID, "Durchbruchsanforderung" },
            { IfcBuildingElementProxyType.PROVISIONFORSPACE, "Platznutzungsanforderung" },
            { IfcBuildingElementProxyType.USERDEFINED, "Benutzerdefiniert" },
            { IfcBuildingElementProxyType.NOTDEFINED, "Nicht definiert" }
        };
    }
}
