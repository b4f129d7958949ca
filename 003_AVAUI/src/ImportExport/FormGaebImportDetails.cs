/*
 * Shows a GaebUiItem's number, outline and detail text in read-only boxes; TriggerForm overwrites
 * all three on every call, so one window can show item after item.
 */
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;

namespace AVAUI.ImportExport;

/// <summary>
/// Non-modal detail window of the GAEB import: number, short text, outline and detail text of the
/// entry selected in FormGaebImport.
/// </summary>
public class FormGaebImportDetails : AvaForm
{
    private readonly TextBox _number = new() { Dock = DockStyle.Top, ReadOnly = true };
    private readonly TextBox _outline = new() { Dock = DockStyle.Top, ReadOnly = true, Multiline = true, Height = 60, ScrollBars = ScrollBars.Vertical };
    private readonly TextBox _detail = new() { Dock = DockStyle.Fill, ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical };

    public FormGaebImportDetails(DataControl dc) : base(dc, "WsFormGaebImportDetails", null)
    {
        Text = "GAEB-Import - Details";
        Size = new System.Drawing.Size(500, 400);
        ShowInTaskbar = false;
        // The control added last is docked first, so _number sits at the very top, _outline below
        // it, and _detail fills the remaining space.
        Controls.Add(_detail);
        Controls.Add(_outline);
        Controls.Add(_number);
    }

    public void TriggerForm(GaebUiItem item)
    {
        _number.Text = item.DisplayNumber;
        // Without an outline the short text is shown, and with neither the box is emptied rather
        // than keeping the previous item's text.
        _outline.Text = item.OutlineText ?? item.Text ?? "";
        _detail.Text = item.DetailText ?? "";
    }
}
