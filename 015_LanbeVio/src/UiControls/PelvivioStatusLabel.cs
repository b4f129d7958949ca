using System;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace LanbeVio.UiControls;

/// <summary>
/// A ToolStripStatusLabel that clears its text after a configurable timeout.
/// </summary>
public class PelvivioStatusLabel : ToolStripStatusLabel
{
    /// <summary>
    /// Holds ClearTimeMs. The Windows Forms Timer rejects intervals below 1, so the value must be
    /// positive.
    /// </summary>
    private int bas;
    private readonly Timer _timer;
    private bool _suspendTextChanged;

    public int ClearTimeMs
    {
        get => bas;
        set
        {
            bas = value;
            // The constructor sets ClearTimeMs before the timer exists. The timer then takes the
            // value as its Interval.
            if(_timer != null) _timer.Interval = value;
        }
    } // ms until text is cleared
    

    public PelvivioStatusLabel()
    {
        ClearTimeMs = 3500;
        _timer = new Timer { Interval = ClearTimeMs };
        _timer.Tick += TimerOnTick;
    }

    /// <summary>
    /// Sets the text without triggering auto-clear. Use this for persistent messages
    /// that should stay until another message overwrites them.
    /// </summary>
    public void SendNonDecayMessage(string msg)
    {
        // The flag keeps OnTextChanged from restarting the timer. Stopping the timer drops any
        // pending clear.
        _suspendTextChanged = true;
        if (_timer.Enabled) _timer.Stop();
        Text = msg;
        _suspendTextChanged = false;
    }

    private void TimerOnTick(object sender, EventArgs e)
    {
        // Clearing the text runs OnTextChanged, which stops the timer, so each message clears
        // once.
        Text = "";
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        if (_suspendTextChanged) return;

        if (string.IsNullOrEmpty(Text))
        {
            _timer.Stop();
            return;
        }

        // Restarting gives every new text the full timeout.
        if (_timer.Enabled) _timer.Stop();
        _timer.Start();
    }

    /// <summary>
    /// An empty label keeps the height of one line, as on Windows: Mono measures it 0 px high, so a
    /// status strip sized to its items (in a table cell) shrank to a few pixels and then showed
    /// its messages as "…".
    /// </summary>
    public override Size GetPreferredSize(Size constrainingSize)
    {
        var size = base.GetPreferredSize(constrainingSize);
        if (string.IsNullOrEmpty(Text))
            size.Height = Math.Max(size.Height, Font.Height);
        return size;
    }

    /// <summary>
    /// Resets the fade timer without changing the text. Useful if you want the
    /// label to stay visible a bit longer (e.g. re-triggering the decay).
    /// </summary>
    public void TriggerUpdate()
    {
        if (_timer.Enabled) _timer.Stop();
        _timer.Start();
    }
}
