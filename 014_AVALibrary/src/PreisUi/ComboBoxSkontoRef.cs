using LanbeVio.DataTypes;
using LanbeVio.UiControls;

namespace AVALibrary.PreisUi;

/// <summary>
/// ComboBox for the sum a discount for early payment (Skonto) is computed from.
/// </summary>
public class ComboBoxSkontoRef : AvaComboBox<SkontoReference>
{
  public ComboBoxSkontoRef()
  {
    VocMap = new Dictionary<SkontoReference, string>
    {
      { SkontoReference.None, "" },
      { SkontoReference.GesamtSumme, "Gesamtsumme" },
      { SkontoReference.GesamtSummeNachRuecklass, "Gesamtsumme nach Rücklass" },
      { SkontoReference.Rechnungsbetrag, "Rechnungsbetrag" },
    };
  }
}
