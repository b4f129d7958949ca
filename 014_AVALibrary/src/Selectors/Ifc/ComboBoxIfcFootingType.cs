/*
 * Lets the user pick an IFC footing predefined type. English texts are set in the constructor, and
 * InitTranslation overwrites VocMap with German ones. Callers see whichever assignment happened
 * last.
 */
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
        // Eight entries, with None given an empty text. The German map in InitTranslation is a
        // separate dictionary that replaces this one, so additions must be made in both places.
        VocMap = new Dictionary<IfcFootingType, string>
        {
            { IfcFootingType.None, "" },
            { IfcFootingType.CAISSON_FOUNDATION, "caisson foundation" },
            { IfcFootingType.FOOTING_BEAM, "footing beam" },
            { IfcFootingType.PAD_FOOTING, "pad footing" },
            { IfcFootingType.PILE_CAP, "pile cap" },
            { IfcFootingType.STRIP_FOOTING, "strip footing" },
            { IfcFootingType.USERDEFINED, "user defined" },
            { IfcFootingType.NOTDEFINED, "not defined" }
        };
    }

    /// <summary>
    /// Inits the translation.
    /// </summary>
    public override void InitTranslation()
    {
        // Replaces the English map wholesale; keys not repeated here would disappear after
        // translation runs.
        VocMap = new Dictionary<IfcFootingType, string>
        {
            { IfcFootingType.None, "" },
            { IfcFootingType.CAISSON_FOUNDATION, "Großbohrpfahl" },
            { IfcFootingType.FOOTING_BEAM, "Hohlkasten" },
            { IfcFootingType.PAD_FOOTING, "Einzelfundament" },
            { IfcFootingType.PILE_CAP, "Pfahlkopf" },
            { IfcFootingType.STRIP_FOOTING, "Streifenfundament" },
            { IfcFootingType.USERDEFINED, "Benutzerdefiniert" },
            { IfcFootingType.NOTDEFINED, "Nicht definiert" }
        };
    }
}
