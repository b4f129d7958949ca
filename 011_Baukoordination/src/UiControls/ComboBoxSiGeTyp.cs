using LanbeVio.UiControls;
using Baukoordination.DataTypes;

namespace Baukoordination.UiControls;

/// <summary>
/// Choice of the kind of a measure row (work, hazard, measure) in the measure details.
/// </summary>
public class ComboBoxSiGeTyp : AvaComboBox<SiGeItem.ContentType>
{
    public ComboBoxSiGeTyp()
    {
        VocMap = new Dictionary<SiGeItem.ContentType, string>
        {
            { SiGeItem.ContentType.Leistung, "Leistung" },
            { SiGeItem.ContentType.Gefaehrdung, "Gefährdung" },
            { SiGeItem.ContentType.Massnahme, "Maßnahme" },
        };
    }
}
