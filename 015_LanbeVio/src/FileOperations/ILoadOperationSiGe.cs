/*
 * A load dialog that also exposes a default Leistungsbuch, together with a status label and a
 * progress bar for feedback.
 */
#nullable disable
using System.Windows.Forms;
using LanbeVio.DataTypes.Lb;
using LanbeVio.UiControls;

namespace LanbeVio.FileOperations
{
    public interface ILoadOperationSiGe : ILoadOperation
    {
        Leistungsbuch DefaultLbForOldFormat { get; }
        AvaStatusLabel StatusLabel { get; }
        ToolStripProgressBar ProgressBar { get; }
    }
}
