using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// A two-state button that toggles between checked and unchecked states on each click.
/// Inherits from <see cref="AvaButton"/>. Use this instead of <c>AvaButton</c> with
/// manual toggle logic for simple enable/disable switches or preference toggles.
/// </summary>
public class PelvivioToggleButton : AvaButton
{
    private bool _checked;

    public event EventHandler? CheckedChanged;
    #region Properties

    /// <summary>Gets or sets whether the button is in the checked state.</summary>
    [DefaultValue(false)]
    public bool Checked
    {
        get => _checked;
        set
        {
            // Assigning the current value raises no event.
            if (_checked == value) return;
            _checked = value;
            
            OnCheckedChanged(EventArgs.Empty);
        }
    }
    /// <summary>When true, clicking the button automatically toggles <see cref="Checked"/>.</summary>
    [DefaultValue(true)]
    public bool AutoCheck { get; set; } = true;
    #endregion
    #region Events

    protected override void OnClick(EventArgs e)
    {
        // Checked flips before base.OnClick, so Click handlers already see the new state.
        if (AutoCheck)
            Checked = !Checked;
        base.OnClick(e);
    }

    protected virtual void OnCheckedChanged(EventArgs e)
    {
        CheckedChanged?.Invoke(this, e);
        // Repaints so the button shows its new state.
        Invalidate();
    }

    #endregion
    
}
