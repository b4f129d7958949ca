/*
 * Holds the parent form, a long-text view and status and progress widgets as public nullable
 * fields; it has no logic.
 */
using LanbeVio.UiControls;
using AVALibrary.General;

namespace AVALibrary.Abrechnung;

public class KkControlContainer
{
    public AvaForm? Parent;

    public FormLangtextView? FormLangtext;
    public AvaStatusLabel? StatusLabel;
    public AvaStatusLabel? StatusLabelSum;
    public ToolStripProgressBar? ProgressBar;
}
