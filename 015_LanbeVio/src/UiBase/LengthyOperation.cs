using LanbeVio.DataTypes.Error;

namespace LanbeVio.UiControls;

/// <summary>
/// Small window without frame buttons that shows while a long operation runs: its title, the
/// latest progress message of the operation's error log and a progress bar. With a cancellable
/// log (<see cref="AvaError.InitCancelPossibility"/>) it offers a cancel button.
/// </summary>
public class LengthyOperation : Form
{
    private readonly AvaError _ae;
    private readonly Label _message;
    private readonly ProgressBar _progressBar;
    private readonly AvaUiProgress _progress;

    public LengthyOperation(DataControl dc, AvaError ae, string title = "")
    {
        _ae = ae;
        Text = string.IsNullOrEmpty(title) ? ProductConfig.Instance.ProgramName : title;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ControlBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        TopMost = true;
        ClientSize = new Size(ScaleLogical(380), ScaleLogical(ae?.Cts != null ? 110 : 80));

        _message = new Label { Dock = DockStyle.Top, Height = ScaleLogical(36), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 8, 0), Text = Text };
        _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = ScaleLogical(20), Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
        Controls.Add(_progressBar);
        Controls.Add(_message);
        if (ae?.Cts != null)
        {
            var cancel = new Button { Text = AvaMessageBox.GetButtonText("ButtonCancel"), Dock = DockStyle.Bottom, Height = ScaleLogical(28) };
            cancel.Click += (_, _) =>
            {
                ae.Cts.Cancel();
                cancel.Enabled = false;
            };
            Controls.Add(cancel);
        }

        if (ae != null) _progress = new AvaUiProgress(ae, ShowProgress);
    }

    private void ShowProgress(AeProgress progress)
    {
        if (IsDisposed) return;
        if (!string.IsNullOrEmpty(progress.Message)) _message.Text = progress.Message;
        if (progress.Percentage is > 0 and <= 100)
        {
            _progressBar.Style = ProgressBarStyle.Blocks;
            _progressBar.Value = progress.Percentage;
        }
    }

    /// <summary>Shows a message of the caller's own, beside the log's progress messages.</summary>
    public void ReportProgress(string message)
    {
        if (IsDisposed) return;
        _message.Text = message;
        _message.Refresh();
    }

    /// <summary>
    /// Closes the window as Close closes a modeless window on Windows. Mono ignores that Close
    /// while a modal dialog is the active window (the dialog the operation runs from, once the
    /// window manager gives it the focus back), and the window stayed up after the operation.
    /// </summary>
    public new void Close() => Dispose();

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        Refresh();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) _progress?.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>Logical (96 dpi) pixels in pixels of the screen.</summary>
    private static int ScaleLogical(int logicalPixels)
    {
        using var g = Graphics.FromHwnd(IntPtr.Zero);
        return (int)Math.Round(logicalPixels * g.DpiY / 96f);
    }
}
