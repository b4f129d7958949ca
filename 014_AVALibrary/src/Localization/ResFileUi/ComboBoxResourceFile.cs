using LanbeVio;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.Localization.ResFileUi;

/// <summary>
/// ComboBox of the resource files (print text translations); read-only blocks the choice.
/// </summary>
public class ComboBoxResourceFile : AvaComboBoxManageable<ResourceFile>
{
    private bool _readOnly;

    public bool ReadOnly
    {
        get => _readOnly;
        set
        {
            _readOnly = value;
            Enabled = !value;
        }
    }

    /// <summary>Fills the list with the resource files and selects the given one.</summary>
    public ResourceFile InitializeComboBoxResourceFiles(DataControl dc, bool orderBySortId, ResourceFile selected)
    {
        return InitializeComboBox(LocalizationManager.ResFiles, orderBySortId, selected);
    }
}
