/*
 * Lets the user pick what Spiegel percentages refer to, using a fixed item layout: index 0 is the
 * mean price, 1 is Positionsbester, 2 is Bestbieter, and every index from 3 on holds a
 * BieterSpiegel object. SetValue and SaveValue translate between that layout and a
 * PercentReference plus a bidder number, and InitializeComboBox uses both to keep the selection
 * across a refill.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;

using Resources = AVALibrary.Properties.Resources;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting percentage reference for Spiegel (percentage) calculations.
/// Choices: Mittelpreis, Positionsbester, Bestbieter, [individual bidder names from BieterSpiegel list].
/// </summary>
public class ComboBoxPercentReference : ComboBox
{
  public void InitializeComboBox(List<BieterSpiegel> bieterList)
  {
    // The selection is read before Items.Clear wipes it. If the saved bidder is missing from the
    // new list, SetValue falls back to index 0.
    SaveValue(out CalculatedSpiegelPosition.PercentReference selectedReference, out int selectedIndex);
    Items.Clear();
    Items.Add(Resources.ResourceManager.GetString("PercentReference_Mittelpreis"));
    Items.Add("Positionsbester");
    Items.Add("Bestbieter");
    foreach (BieterSpiegel bieter in bieterList)
      Items.Add(bieter);
    SetValue(selectedReference, selectedIndex);
  }

  public void SetValue(CalculatedSpiegelPosition.PercentReference reference, int bieterNumber)
  {
    SelectedIndex = -1;
    if (reference == CalculatedSpiegelPosition.PercentReference.Positionsbester)
      SelectedIndex = 1;
    else if (reference == CalculatedSpiegelPosition.PercentReference.Bestbieter)
      SelectedIndex = 2;
    else if (reference == CalculatedSpiegelPosition.PercentReference.Custom)
    {
      // The loop does not stop at a match, so when two bidders share a number the later one is
      // selected.
      for (int i = 3; i < Items.Count; i++)
      {
        if (Items[i] is BieterSpiegel bs && bs.BieterNumber == bieterNumber)
        {
          SelectedIndex = i;
        }
      }
    }

    if (SelectedIndex == -1)
      SelectedIndex = 0;
  }

  public void SaveValue(out CalculatedSpiegelPosition.PercentReference reference, out int customBieterNumber)
  {
    // These defaults stand when nothing maps, so with SelectedIndex -1 the result is Mittelwert
    // and -1. For example, index 4 holding bidder number 7 gives Custom and 7.
    customBieterNumber = -1;
    reference = CalculatedSpiegelPosition.PercentReference.Mittelwert;
    switch (SelectedIndex)
    {
      case 0:
        reference = CalculatedSpiegelPosition.PercentReference.Mittelwert;
        break;
      case 1:
        reference = CalculatedSpiegelPosition.PercentReference.Positionsbester;
        break;
      case 2:
        reference = CalculatedSpiegelPosition.PercentReference.Bestbieter;
        break;
      default:
      {
        if (SelectedIndex != -1)
        {
          if (Items[SelectedIndex] is BieterSpiegel bs)
          {
            reference = CalculatedSpiegelPosition.PercentReference.Custom;
            customBieterNumber = bs.BieterNumber;
          }
        }

        break;
      }
    }
  }
}
