using System;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Custom StatusStrip with DPI-aware font scaling support.
/// 
/// The standard ToolStripStatusLabel font is fixed at design time and doesn't
/// scale when the form's DPI changes. This control extends StatusStrip to
/// automatically sync the font and re-layout when DPI changes occur.
/// </summary>
public class PelvivioStatusStrip : StatusStrip
{
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // DPI changes arrive only after a handle exists.
        this.AddDpiChangedAfterParent(OnDpiChanged);
    }

    private void OnDpiChanged(object? sender, EventArgs e)
    {
        ApplyDpiScaling();
    }

    /// <summary>
    /// Syncs the status strip font with the parent form and triggers re-layout.
    /// </summary>
    internal void ApplyDpiScaling()
    {
        if (FindForm() is { } form)
        {
            // Labels follow the form's already scaled font, and PerformLayout re-measures them.
            // This does nothing while the strip is on no form.
            Font = form.Font;
            PerformLayout();
        }
    }
}
