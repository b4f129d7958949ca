/*
 * Shows a three-state checkbox that starts indeterminate and draws its text in a dimmed colour
 * while indeterminate. When ReadOnly is set, clicks are dropped before the base handler runs, so
 * the user cannot change the state, but code still can.
 */
using System.ComponentModel;

namespace LanbeVio.UiControls;

public class AvaTriStateCheckBox: CheckBox
{
    [Category(nameof(Appearance))]
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public bool ReadOnly { get; set; }

    public AvaTriStateCheckBox()
    {
        ThreeState = true;
        CheckState = CheckState.Indeterminate;
    }

    protected override void OnClick(EventArgs e)
    {
        if(ReadOnly == false) base.OnClick(e);
    }

    protected override void OnCheckStateChanged(EventArgs e)
    {
        // base.OnCheckStateChanged is called, so CheckStateChanged subscribers are
        // notified.
        ForeColor = base.CheckState == CheckState.Indeterminate ? SystemColors.ControlDark : SystemColors.ControlText;
        base.OnCheckStateChanged(e);
    }
}
