using System;
using System.Linq;

using LanbeVio;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;

using Translation = AVALibrary.Properties.Resources;

namespace AVALibrary.Selectors;

public partial class ComboBoxSpiegelBieter : AvaUserControl
{
  private LvProjectData _project;

  public ComboBoxSpiegelBieter()
  {
    InitializeComponent();
  }

  /// <summary>
  /// SelectedItem (either Spiegelbieter or local bieter) .
  /// </summary>
  public BieterClass Value { get; private set; }

  /// <summary>
  /// Also shows virtual bieters in ComboBox.
  /// </summary>
  public bool ShowVirtualBieters { get; set; } = false;

  /// <summary>
  /// Occurs, when SelectedItem is changed; returns local- or Spiegelbieter.
  /// </summary>
  public event EventHandler<EventArgsTyped<BieterClass>> SelectedBieterChanged;

  /// <summary>
  /// Populates ComboBox with local-/ and Spiegelbieter and sets the corresponding Value.
  /// </summary>
  /// <param name="project"></param>
  /// <param name="fromSpiegel">If false, or if no Spiegelbieter was found, local bieter is selected</param>
  /// <param name="showLocalBieter">Shows "Angebotslegung" as first entry</param>
  /// <param name="currentBieter">Sets the ComboBox value</param>
  /// <returns>Value</returns>
  public BieterClass InitializeComboBox(LvProjectData project, bool fromSpiegel, bool showLocalBieter = true,
    BieterClass currentBieter = null)
  {
    _project = project;
    Value = null;
    comboBox.Items.Clear();

    // Only active bidders qualify, virtual ones only with ShowVirtualBieters; if none qualify, no
    // Spiegel entries are added.
    if (project.Spiegel is not null && project.Spiegel.BieterDictionary.Any(b =>
          b.Value.IsActive && (ShowVirtualBieters || !b.Value.IsVirtualBieter)))
    {
      foreach (BieterSpiegel bieter in project.Spiegel.BieterDictionary.Where(b =>
                 b.Value.IsActive && (ShowVirtualBieters || !b.Value.IsVirtualBieter)).Select(bi => bi.Value))
      {
        // Entry text is the two-digit number plus an optional name, e.g. "07 - " plus the name;
        // the handler parses the first two characters back.
        comboBox.Items.Add(bieter.BieterNumber.ToString("00") + (!string.IsNullOrEmpty(bieter.Name) ? " - " + bieter.Name : ""));
        // Without currentBieter the Spiegel's current bidder is preselected, otherwise
        // currentBieter.
        if (currentBieter == null && project.Spiegel.CurrentBieter == bieter)
          Value = bieter;
        else if (currentBieter == bieter)
          Value = bieter;
      }

      // Falls back to the first qualifying bidder.
      if (Value == null)
        Value = project.Spiegel.BieterDictionary.Values.FirstOrDefault(b =>
          b.IsActive && (ShowVirtualBieters || !b.IsVirtualBieter));
    }

    if (showLocalBieter)
    {
      // Inserted after the bidders, so it shifts every bidder index by one.
      comboBox.Items.Insert(0, Translation.ComboBox_BieterAnbotslegung);
      // The local bidder wins when fromSpiegel is false or no Spiegel bidder was found.
      if (!fromSpiegel || Value == null)
      {
        Value = project.LocalBieter;
        // Setting SelectedIndex raises SelectedIndexChanged, which recomputes Value from the text
        // and fires SelectedBieterChanged.
        comboBox.SelectedIndex = 0;
      }
    }

    if (project.Spiegel is not null && Value != project.LocalBieter)
    {
      if (Value is BieterSpiegel spiegel)
      {
        // FindString matches by prefix, so the two-digit number locates the bidder's entry.
        int number = comboBox.FindString(spiegel.BieterNumber.ToString("00"));
        if (number != -1)
          comboBox.SelectedIndex = number;
      }
    }

    // Disabled when nothing or only the local entry is listed.
    comboBox.Enabled = comboBox.Items.Count != (showLocalBieter ? 1 : 0);
    return Value;
  }

  private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    Value = null;
    if (comboBox.Text == Translation.ComboBox_BieterAnbotslegung)
    {
      Value = _project.LocalBieter;
    }
    else if (_project.Spiegel is not null && !string.IsNullOrEmpty(comboBox.Text))
    {
      // The bidder is looked up by the number in the first two characters of the entry text.
      Value = _project.Spiegel.BieterDictionary.Values.FirstOrDefault(bs =>
        bs.BieterNumber.ToString("00") == comboBox.Text.Substring(0, 2));
    }

    // Raised even when Value is null.
    SelectedBieterChanged?.Invoke(this, new EventArgsTyped<BieterClass>(Value));
  }
}
