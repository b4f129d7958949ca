using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.General;

namespace AVAAbrechnung.AmBl;

/// <summary>
/// Simple DTO to pass around all menus and controls of the main form that might require a change of state
/// </summary>
public class AmBlControlContainer
{
    /// <summary>
    /// All members are optional except FormLangtext, so code using this container has to check each
    /// one for null.
    /// </summary>
    public AvaForm? Parent;

    public ToolStripMenuItem? MenuChangeHgOg;
    public ToolStripMenuItem? MenuCollapseExpandTitles;
    public ToolStripMenuItem? MenuHideEmptyTitles;
    public ToolStripMenuItem? MenuRemoveEmptyFormulas;
    public ToolStripMenuItem? MenuRemoveNotUsedPositions;
    public ToolStripMenuItem? MenuRemoveEmptyComments;
    public ToolStripMenuItem? MenuSwitchEditModus;
    public ToolStripMenuItem? MenuAmBlOptions;

    public AvaStatusLabel? StatusLabel;
    public ToolStripProgressBar? ProgressBar;

    /// <summary>
    /// Declared non-nullable, so it must be assigned before the container is handed on.
    /// </summary>
    public FormLangtextView FormLangtext = null!;
}
