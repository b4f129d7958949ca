using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

public sealed class AvaLoadingContext
{
    private readonly Action<string> _report;
    /// <summary>
    /// Captures the creating thread. Construct this on the form's UI thread, because RunUiStepAsync
    /// rejects any other thread.
    /// </summary>
    private readonly int _threadId = Environment.CurrentManagedThreadId;

    public CancellationToken CancellationToken { get; }

    internal AvaLoadingContext(Action<string> report, CancellationToken cancellationToken)
    {
        _report = report;
        CancellationToken = cancellationToken;
    }

    public async Task RunUiStepAsync(string message, Action action)
    {
        if (Environment.CurrentManagedThreadId != _threadId)
        {
            throw new InvalidOperationException("UI loading steps must run on the form's UI thread.");
        }

        CancellationToken.ThrowIfCancellationRequested();
        _report(message);

        // Allow Windows to process the status label's paint message before the
        // next blocking designer/grid initialization step.
        await Task.Delay(15, CancellationToken);
        // Cancellation is checked again after the delay, so a cancel during the yield skips the
        // action.
        CancellationToken.ThrowIfCancellationRequested();

        var timer = Stopwatch.StartNew();
        // An exception from a window message's handler is thrown after the action, so that the load
        // fails as for any other.
        using (var messageErrors = new MessageErrorCapture())
        {
            try
            {
                action();
            }
            finally
            {
                // Timing is logged even when the action throws.
                Trace.WriteLine($"AVA loading: {message} ({timer.ElapsedMilliseconds} ms)");
            }
            messageErrors.ThrowIfCaught();
        }

        CancellationToken.ThrowIfCancellationRequested();
    }
}

/// <summary>
/// An exception in a handler that a window message runs (handle created, resize, ...) does not
/// reach the code that caused the message under Mono: its message loop hands it to
/// Application.ThreadException. This keeps the first one while it is alive.
/// </summary>
internal sealed class MessageErrorCapture : IDisposable
{
    private Exception? _error;

    public MessageErrorCapture() => Application.ThreadException += Keep;

    private void Keep(object sender, ThreadExceptionEventArgs e) => _error ??= e.Exception;

    public void ThrowIfCaught()
    {
        if (_error != null)
            ExceptionDispatchInfo.Capture(_error).Throw();
    }

    public void Dispose() => Application.ThreadException -= Keep;
}
