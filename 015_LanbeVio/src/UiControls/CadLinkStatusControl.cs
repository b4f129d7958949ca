/*
 * Shows the state of a CadAvaMailSlot link in a bottom-docked panel with two direction buttons,
 * five image buttons for presentation commands and a status label. Bind attaches the link and
 * subscribes RefreshState to its StateChanged event. RefreshState, posted to the constructing
 * thread when needed, derives each button's Enabled and Checked state from the link and shows the
 * buttons only while the link is available. ArrangeControls flows the visible buttons into rows
 * with the label below them; GetPreferredSize uses it to measure and OnLayout to place. Show,
 * isolate, xray and colorize clicks are raised as events, while reset and direction clicks go to
 * the link.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.External;

namespace LanbeVio.UiControls;

public sealed class CadLinkStatusControl:Panel
{
    private readonly CadLinkDirectionButton _toAva=new(){Text=CadLinkUiText.Get("ToAva"),AccessibleName=CadLinkUiText.Get("ToAvaHelp")};
    private readonly CadLinkDirectionButton _toCad=new(){Text=CadLinkUiText.Get("ToCad"),AccessibleName=CadLinkUiText.Get("ToCadHelp")};
    /// <summary>
    /// AutoSize is off because ArrangeControls sets the label's bounds itself, with the wrapped
    /// height measured for its width.
    /// </summary>
    private readonly Label _status=new(){AutoSize=false,TextAlign=ContentAlignment.TopRight,Margin=new Padding(3,3,3,4)};
    // Do not call Control.InvokeRequired before the handle exists: that creates the handle on a worker thread.
    private readonly int _uiThread=Environment.CurrentManagedThreadId;
    private readonly CadLinkImageButton _show=new(CadLinkSymbol.Show);
    private readonly CadLinkImageButton _isolate=new(CadLinkSymbol.Isolate){AccessibleName=CadLinkUiText.Get("Isolate")};
    private readonly CadLinkImageButton _xray=new(CadLinkSymbol.Xray){AccessibleName=CadLinkUiText.Get("Xray")};
    private readonly CadLinkImageButton _colors=new(CadLinkSymbol.Colors){AccessibleName=CadLinkUiText.Get("Colors")};
    private readonly CadLinkImageButton _reset=new(CadLinkSymbol.Reset);
    private readonly ToolTip _toolTips=new();
    private CadAvaMailSlot _link;
    private DataControl _dc;
    private bool _controlsAvailable;
    public event Action<string> ShowRequested;
    public event Action ColorizeRequested;
    public CadLinkStatusControl()
    {
        AutoSize=true;AutoSizeMode=AutoSizeMode.GrowAndShrink;Dock=DockStyle.Bottom;
        Controls.AddRange(new Control[]{_toAva,_toCad,_show,_isolate,_xray,_colors,_reset,_status});
        foreach(CadLinkImageButton button in new[]{_show,_isolate,_xray,_colors,_reset})
        {
            // The help key is the button's Symbol text followed by Help, and the tooltip shows the
            // accessible name, a colon and that help.
            string help=CadLinkUiText.Get(button.Symbol+"Help");
            button.AccessibleDescription=help;
            _toolTips.SetToolTip(button,button.AccessibleName+": "+help);
        }
        // Status text may wrap to a different number of lines, so each change lays out the panel
        // again.
        _status.TextChanged+=(_,_)=>PerformLayout();
        _show.Click+=(_,_)=>ShowRequested?.Invoke("highlight");
        _isolate.Click+=(_,_)=>ShowRequested?.Invoke("isolate");
        _xray.Click+=(_,_)=>ShowRequested?.Invoke("xray");
        _colors.Click+=(_,_)=>ColorizeRequested?.Invoke();
        _reset.Click+=(_,_)=>_link?.ResetPresentation();
        // The first argument picks the direction (true with CadToAva, false with AvaToCad) and the
        // second negates its current flag, so each click toggles it.
        _toAva.Click+=(_,_)=>
            _link?.SetDirection(true,!_link.CadToAva);
        _toCad.Click+=(_,_)=>
            _link?.SetDirection(false,!_link.AvaToCad);
        // With no link yet, this shows the fallback status text and hides the buttons.
        RefreshState();
    }

    /// <summary>
    /// The previous link's handler is removed before the new one is added, so at most the current
    /// link is subscribed; passing null unbinds.
    /// </summary>
    public void Bind(CadAvaMailSlot link,DataControl dc=null)
    {
        if(_link!=null)_link.StateChanged-=RefreshState;
        _link=link;_dc=dc;
        if(_link!=null)_link.StateChanged+=RefreshState;
        RefreshState();
    }

    private void RefreshState()
    {
        if(IsDisposed||Disposing)return;
        // Calls from another thread are posted again with BeginInvoke. Without a handle they are
        // dropped, since OnHandleCreated refreshes anyway, and an InvalidOperationException from
        // BeginInvoke is ignored.
        if(Environment.CurrentManagedThreadId!=_uiThread)
        {
            if(IsHandleCreated)
            {
                try{BeginInvoke(new System.Action(RefreshState));}
                catch(InvalidOperationException){}
            }
            return;
        }
        // The == true comparisons turn a null link into false; sending to Ava needs a connected
        // and available link, while sending to CAD needs only availability.
        _toAva.Enabled=_link?.IsConnected==true&&_link.IsAvailable;_toCad.Enabled=_link?.IsAvailable==true;
        _toAva.Checked=_link?.CadToAva==true;_toCad.Checked=_link?.AvaToCad==true;
        _show.Enabled=_link!=null;
        _isolate.Enabled=_link?.IsAvailable==true&&_link.Features.Contains("isolate");
        _xray.Enabled=_link?.IsAvailable==true&&_link.Features.Contains("xray");
        _colors.Enabled=_link?.IsAvailable==true&&_link.Features.Contains("colorize");
        _reset.Enabled=_link?.IsConnected==true;
        _status.Text=_link?.Status??"CAD nicht verbunden";
        _toolTips.SetToolTip(_status,_status.Text);
        SetControlAvailability(_link?.IsAvailable==true);
        _toAva.AccessibleDescription=_toCad.AccessibleDescription=_status.Text;
    }

    internal void SetControlAvailability(bool available)
    {
        _controlsAvailable=available;
        SuspendLayout();
        foreach(Control control in Controls) if(control is Button)control.Visible=available;
        ResumeLayout(performLayout:true);PerformLayout();
    }

    internal Label StatusAnzeige=>_status;
    /// <summary>
    /// With buttons shown, one direction button plus its margins is enough because rows wrap.
    /// Otherwise the width is the one-line status width, measured through GetPreferredSize with
    /// width 0 and capped at 200, so text 320 wide yields 200.
    /// </summary>
    internal int MinimumContentWidth=>_controlsAvailable?_toAva.Width+_toAva.Margin.Horizontal
        :Math.Min(200,GetPreferredSize(Size.Empty).Width);

    public override Size GetPreferredSize(Size proposedSize)
        =>ArrangeControls(proposedSize.Width,apply:false);

    /// <summary>
    /// Computes the layout for availableWidth, sets bounds only when apply is true, and returns the
    /// panel size; a width of 0 or less means the natural width.
    /// </summary>
    private Size ArrangeControls(int availableWidth,bool apply)
    {
        if(_status==null)return Size.Empty;
        var buttons=_controlsAvailable
            ?new Control[]{_toAva,_toCad,_show,_isolate,_xray,_colors,_reset}
            :Array.Empty<Control>();
        var sizes=buttons.Select(button=>button.AutoSize?button.GetPreferredSize(Size.Empty):button.Size).ToArray();
        int requiredWidth=buttons.Select((button,i)=>sizes[i].Width+button.Margin.Horizontal).Sum()
            +Padding.Horizontal;
        if(!_controlsAvailable&&_status.Parent==this)
        {
            requiredWidth=TextRenderer.MeasureText(_status.Text,_status.Font).Width
                +_status.Margin.Horizontal+Padding.Horizontal;
        }
        // Example: seven buttons 40 wide with 3-pixel side margins and no padding give a natural
        // width of 7 × 46 = 322.
        int width=Math.Max(1,availableWidth>0?availableWidth:requiredWidth);
        int x=Padding.Left,y=Padding.Top,rowHeight=0,bottom=y;
        for(int i=0;i<buttons.Length;i++)
        {
            var button=buttons[i];
            var preferred=sizes[i];
            int buttonWidth=preferred.Width+button.Margin.Horizontal;
            // The first button on a row never wraps, even if it is wider than the row, so every
            // button gets placed.
            if(x>Padding.Left&&x+buttonWidth>width-Padding.Right)
            {
                x=Padding.Left;y+=rowHeight;rowHeight=0;
            }
            var bounds=new Rectangle(x+button.Margin.Left,y+button.Margin.Top,preferred.Width,
                preferred.Height);
            if(apply)button.Bounds=bounds;
            x+=buttonWidth;rowHeight=Math.Max(rowHeight,preferred.Height+button.Margin.Vertical);
            bottom=Math.Max(bottom,bounds.Bottom+button.Margin.Bottom);
        }
        // When the label has another parent, only the button rows count.
        if(_status.Parent!=this)return new Size(width,bottom+Padding.Bottom);
        // Span the row from the horizontal padding edge to the opposite edge.
        int statusX=Padding.Left;
        int statusWidth=Math.Max(1,width-Padding.Right-statusX-_status.Margin.Horizontal);
        // Height is measured word-wrapped at the label width, so long status text makes the panel
        // taller.
        int statusHeight=TextRenderer.MeasureText(_status.Text,_status.Font,
            new Size(statusWidth,int.MaxValue),TextFormatFlags.TextBoxControl|TextFormatFlags.WordBreak)
                .Height;
        var statusBounds=new Rectangle(statusX+_status.Margin.Left,bottom+_status.Margin.Top,
            statusWidth,statusHeight);
        if(apply)_status.Bounds=statusBounds;
        return new Size(width,Math.Max(bottom,statusBounds.Bottom+_status.Margin.Bottom)+Padding.Bottom);
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        ArrangeControls(ClientSize.Width,apply:true);
    }

    /// <summary>
    /// Catches up on refreshes that were dropped while no handle existed.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e);RefreshState(); }
    protected override void Dispose(bool disposing)
    {
        if(disposing){_toolTips.Dispose();_status.Dispose();}
        if(disposing&&_link!=null)_link.StateChanged-=RefreshState;
        base.Dispose(disposing);
    }
}
