/*
 * Contract for a position-options detail control. InitControl hands it DataControl and the host's
 * quantity button and text boxes, InitData an ILvManagement, and SetPosition one position together
 * with flags. Events report grid updates, quantity-calculation requests and price changes, and two
 * layout heights are exposed.
 */
#region

using LanbeVio;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;

#endregion

namespace AVALibrary.General;

public interface IPosOptionsDetailControl
{
    PositionCollection Positions { get; set; }

    decimal MengeNotRounded { get; set; }

    event EventHandler<EventArgsTyped<PositionCollection>>? GridPositionsUpdated;

    event EventHandler<EventArgsTyped<Obergruppe>>? CallMengenberechnungPos;

    event EventHandler? PreisChanged;

    void InitControl(DataControl dc, Button buttonOgMenge, AbisMengenTextBox tbMenge, AbisTextBox tbEinheit);
    void InitData(ILvManagement lvm);
    void OnLoad();
    void SetControl(bool einheitEnabled);
    void SetPosition(Position pos, bool enabled, bool determined);
    void ApplyDynamicLayoutState();
    int VisibleLayoutHeight { get; }
    void ManualLeave();

    bool FormIsCurrentlySet { get; set; }

    int LogicalLayoutHeight { get; }
}
