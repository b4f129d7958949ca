using LanbeVio.UiControls;
using LanbeVio.DataTypes.Ifc.Footing;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für den Ifc-Gründung Typ
///     Referenz https://technical.buildingsmart.org/standards/ifc/ifc-schema-specifications
/// </summary>
public class ComboBoxIfcFootingType : AvaComboBox<IfcFootingType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxIfcFootingType()
    {
        // English labels spell out the IFC footing enumeration names. None keeps an empty label in
        // both maps so both have the same keys.
        VocMap = new Dictionary<IfcFootingType, string>
        {
            { IfcFootingType.None, "" },
            { IfcFootingType.CaissonFoundation, "caisson foundation" },
            { IfcFootingType.FootingBeam, "footing beam" },
            { IfcFootingType.PadFooting, "pad footing" },
            { IfcFootingType.PileCap, "pile cap" },
            { IfcFootingType.StripFooting, "strip footing" },
            { IfcFootingType.UserDefined, "user defined" },
            { IfcFootingType.NotDefined, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // The whole dictionary is replaced, not merged, so this key set must match the
        // constructor's. Otherwise entries go missing after translation.
        VocMap = new Dictionary<IfcFootingType, string>
        {
            { IfcFootingType.None, "" },
            { IfcFootingType.CaissonFoundation, "Großbohrpfahl" },
            { IfcFootingType.FootingBeam, "Hohlkasten" },
            { IfcFootingType.PadFooting, "Einzelfundament" },
            { IfcFootingType.PileCap, "Pfahlkopf" },
            { IfcFootingType.StripFooting, "Streifenfundament" },
            { IfcFootingType.UserDefined, "Benutzerdefiniert" },
            { IfcFootingType.NotDefined, "Nicht definiert" }
        };
    }
}
