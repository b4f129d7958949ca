using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVAUI.Misc;

/// <summary>
/// Keeps the numbers shown in open windows when the number format changes: the values of the
/// numeric text boxes are read under the old format, and the returned action writes them again
/// under the new one and redraws the grids.
/// </summary>
public static class NumberDisplayRefresh
{
    public static Action Capture(IEnumerable<Control> roots, ParamsUi oldUiP, ParamsUi newUiP)
    {
        var values = new List<(AvaTextBox box, decimal value)>();
        var grids = new List<DataGridView>();
        foreach (var root in roots.ToList())
            Collect(root, values, grids);

        return () =>
        {
            foreach (var (box, value) in values)
                if (!box.IsDisposed)
                    box.DecimalValue = value;
            foreach (var grid in grids)
                if (!grid.IsDisposed)
                    grid.Invalidate();
        };
    }

    private static void Collect(Control control, List<(AvaTextBox, decimal)> values, List<DataGridView> grids)
    {
        if (control is AvaTextBox box && (box.DecimalDigits > 0 || box.ForceNumber) && box.Text != "")
            values.Add((box, box.DecimalValue));
        else if (control is DataGridView grid)
            grids.Add(grid);
        foreach (Control child in control.Controls)
            Collect(child, values, grids);
    }
}
