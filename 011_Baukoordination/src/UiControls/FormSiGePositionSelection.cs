using LanbeVio;
using LanbeVio.DataTypes.Lb;
using AVALibrary.TextBrowser;

namespace Baukoordination.UiControls;

/// <summary>
/// The position selection in its SiGe mode, opened from a measure's LV positions; the catalogue
/// chosen there and the positions picked go back to the measure.
/// </summary>
public class FormSiGePositionSelection : FormPositionSelection
{
    /// <summary>Group (LG) chosen in the selection; the measure's position field follows it.</summary>
    public event EventHandler<EventArgsTyped<string>> SelectedLgUpdate;

    public FormSiGePositionSelection(DataControl dc, Leistungsbuch lb)
        : base(dc, dc.Project, lb, null, PosSelectionMode.SiGePos)
    {
    }
}
