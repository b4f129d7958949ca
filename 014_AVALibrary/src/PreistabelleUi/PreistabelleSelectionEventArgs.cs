/*
 * Carries the price table being selected and lets handlers cancel the selection.
 */
using System.ComponentModel;
using LanbeVio.DataTypes.Preis;

namespace AVALibrary.PreistabelleUi;

public sealed class PreistabelleSelectionEventArgs : CancelEventArgs
{
  public PreistabelleSelectionEventArgs(Preistabelle value)
  {
    Value = value;
  }

  public Preistabelle Value { get; }
}
