using LanbeVio.DataTypes.Contact;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

/// <summary>
/// ComboBox of the trades (Gewerke) of the contact database; the entry with the empty key ("Alle")
/// stands for every trade.
/// </summary>
public class ComboBoxGewerke : AvaComboBox
{
  public event EventHandler ValueChanged;

  private bool _suspendEvents;

  public Gewerk Value
  {
    get => SelectedItem as Gewerk;
    set
    {
      _suspendEvents = true;
      SelectedIndex = value == null ? (Items.Count > 0 ? 0 : -1) : IndexOfGewerk(value.Index);
      _suspendEvents = false;
    }
  }

  /// <summary>
  /// Fills the list with the trades and selects the given one, or the first entry.
  /// </summary>
  public void InitializeComboBox(GewerkeCollection gewerke, Gewerk selected)
  {
    _suspendEvents = true;
    Items.Clear();
    if (gewerke != null)
      foreach (var gewerk in gewerke)
        Items.Add(gewerk);
    _suspendEvents = false;
    Value = selected;
  }

  private int IndexOfGewerk(string index)
  {
    for (var i = 0; i < Items.Count; i++)
      if (Items[i] is Gewerk gewerk && gewerk.Index == index)
        return i;
    return Items.Count > 0 ? 0 : -1;
  }

  protected override void OnSelectedIndexChanged(EventArgs e)
  {
    base.OnSelectedIndexChanged(e);
    if (!_suspendEvents)
      ValueChanged?.Invoke(this, EventArgs.Empty);
  }
}
