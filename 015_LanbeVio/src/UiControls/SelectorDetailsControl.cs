using System;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Details panel of a <see cref="FormAvaItemListManager{T}"/> (FormGenericListManagerData.PropertyControl):
/// shows the properties of the current item and writes them back. Subclasses fill
/// <see cref="SetForm"/> and <see cref="SaveForm"/>.
/// </summary>
public class SelectorDetailsControl<T> : AvaUserControl
{
    private bool _enableForEditing;

    /// <summary>Raised when the panel changed the item list, so the manager redraws its grid.</summary>
    public event EventHandler ValueUpdated;

    /// <summary>Item shown by the panel.</summary>
    public T CurrentItem { get; protected set; }

    /// <summary>Edits in the panel that the manager has not saved yet.</summary>
    public bool IsDirty { get; set; }

    /// <summary>Whether the panel's fields can be edited; the panel is read-only until Edit is used.</summary>
    public bool EnableForEditing
    {
        get => _enableForEditing;
        set
        {
            _enableForEditing = value;
            SetControlsEnabled(value);
        }
    }

    /// <summary>Keeps the panel enabled outside edit mode too.</summary>
    public bool AlwaysEnabled { get; set; }

    /// <summary>Shows <paramref name="item"/>, editable or not.</summary>
    public virtual void SetForm(T item, bool enableForEditing)
    {
        CurrentItem = item;
        EnableForEditing = enableForEditing;
    }

    /// <summary>Writes the panel's fields into <paramref name="item"/>.</summary>
    public virtual void SaveForm(T item)
    {
    }

    /// <summary>Enables or disables the fields; by default the whole panel.</summary>
    protected virtual void SetControlsEnabled(bool set)
    {
        Enabled = set || AlwaysEnabled;
    }

    /// <summary>Called by the manager when it shows the panel.</summary>
    public virtual void OnLoad()
    {
    }

    /// <summary>Called by the manager when it closes.</summary>
    public virtual void OnClose()
    {
    }
}
