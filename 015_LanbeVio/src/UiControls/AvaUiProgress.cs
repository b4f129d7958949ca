/*
 * Throttles progress reports from an AvaError into UI updates. OnProgress, registered in the
 * constructor, keeps only the newest value under a lock and hands every value to the optional log.
 * A 100 ms WinForms timer then flushes the pending value to apply. Reports that arrive between
 * ticks overwrite each other, so apply sees at most one value per flush. Dispose marks the object
 * disposed, drops any pending value and unregisters the handler; after that, OnProgress and Flush
 * do nothing.
 */
namespace LanbeVio.UiControls;

public sealed class AvaUiProgress: IDisposable
{
    private readonly LanbeVio.DataTypes.Error.AvaError _error;
    private readonly Action<LanbeVio.DataTypes.Error.AeProgress> _apply;
    private readonly Action<LanbeVio.DataTypes.Error.AeProgress>? _log;
    private readonly System.Windows.Forms.Timer _timer;
    private LanbeVio.DataTypes.Error.AeProgress? _pending;
    private bool _disposed;
    private readonly object _sync = new();

    public AvaUiProgress(LanbeVio.DataTypes.Error.AvaError error,
        Action<LanbeVio.DataTypes.Error.AeProgress> apply,
        Action<LanbeVio.DataTypes.Error.AeProgress>? log = null)
    {
        _error = error;
        _apply = apply;
        _log = log;
        _timer = new() { Interval = 100 };
        _timer.Tick += OnTick;
        _error.InitProgressReport(OnProgress);
        _timer.Start();
    }

    private void OnProgress(object? sender, EventArgs e)
    {
        if (sender is not LanbeVio.DataTypes.Error.AvaError.Progress<LanbeVio.DataTypes.Error.AeProgress>
            progress) return;

        var value = progress.Value;
        lock (_sync)
        {
            if (_disposed) return;
            _pending = value;
        }
        _log?.Invoke(value);
    }

    private void OnTick(object? sender, EventArgs e)
    {
        // multiple UI Timer will not overlay, because they are further dispatched to the message queue
        Flush();
    }

    public void Flush()
    {
        LanbeVio.DataTypes.Error.AeProgress? value;
        lock (_sync)
        {
            if (_disposed) return;
            value = _pending;
            _pending = null;
        }
        
        // apply runs outside the lock, so a slow UI update does not hold up reporters that are
        // storing new values.
        if (value is not null) _apply(value);
    }

    public void Dispose()
    {
        lock (_sync)
        {
            if (_disposed) return;
            _disposed = true;
            _pending = null;
        }

        _error.RemoveProgressReport(OnProgress);
        _timer.Stop();
        _timer.Dispose();
    }
}
