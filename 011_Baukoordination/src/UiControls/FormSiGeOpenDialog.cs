using LanbeVio;
using LanbeVio.DataTypes.Lb;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using AVALibrary;
using Baukoordination.Properties;

namespace Baukoordination.UiControls;

/// <summary>
/// Open dialog of a SiGe plan: a file dialog on the projects folder. Plans of the old text format
/// (.sg) ask for the catalogue their positions refer to, the current one preselected.
/// </summary>
public class FormSiGeOpenDialog : ILoadOperationSiGe, ILoadOperation
{
    private readonly LoadFileDialogAdapter _adapter;

    public FormSiGeOpenDialog(DataControl dc, Leistungsbuch selectedLb, AvaStatusLabel statusLabel, ToolStripProgressBar progressBar)
    {
        _adapter = new LoadFileDialogAdapter(dc, new OpenFileDialog
        {
            Filter = Resources.FormSiGe_FileFilter,
            InitialDirectory = dc.ConfigSys.PathProjects
        }, statusLabel, progressBar)
        {
            InitialLb = selectedLb
        };
    }

    public string FileName
    {
        get => _adapter.FileName;
        set => _adapter.FileName = value;
    }

    public string DirectoryPath
    {
        get => _adapter.DirectoryPath;
        set => _adapter.DirectoryPath = value;
    }

    public Leistungsbuch DefaultLbForOldFormat => _adapter.DefaultLbForOldFormat;

    public AvaStatusLabel StatusLabel => _adapter.StatusLabel;

    public ToolStripProgressBar ProgressBar => _adapter.ProgressBar;

    public DialogResult ShowDialog() => _adapter.ShowDialog();
}
