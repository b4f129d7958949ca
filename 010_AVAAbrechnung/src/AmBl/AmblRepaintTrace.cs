/*
 * Writes a size- and time-limited diagnostic log of layout, paint, size, visibility, focus and
 * child-add events for an AmBlControl, all its descendants and its ancestor chain, but only when a
 * marker file exists in the temp folder. Attach hooks each control once, and every hook feeds
 * Record, which counts occurrences per control-and-operation key and queues a sampled detail line.
 * A one-second timer calls Flush on a pool thread, which writes queued lines, per-interval counts
 * and a UI-thread heartbeat. Dispose, also triggered by the root's disposal, unhooks everything.
 */
using System.Diagnostics;

namespace AVAAbrechnung.AmBl;

/// <summary>Bounded, opt-in diagnostic for repeated AMBL layout/paint/size events.</summary>
internal sealed class AmblRepaintTrace : IDisposable, IMessageFilter
{
    /// <summary>
    /// Budget for bytes counted by Write; once reached, queued lines stop draining and the trace
    /// finishes at the end of that flush.
    /// </summary>
    const long MaximumBytes = 10 * 1024 * 1024;
    /// <summary>
    /// Guards the counters, queue and writer, because Record runs on the UI thread while Flush runs
    /// on a timer thread.
    /// </summary>
    readonly object _sync = new();
    readonly AmBlControl _root;
    readonly StreamWriter _writer;
    /// <summary>
    /// _totals holds cumulative counts that drive sampling; _interval holds counts since the last
    /// flush and is cleared by each Flush.
    /// </summary>
    readonly Dictionary<string, long> _totals = [], _interval = [];
    readonly Queue<string> _pending = new();
    readonly HashSet<Control> _attached = [];
    readonly Dictionary<Control, string> _ids = [];
    readonly List<Action> _detach = [];
    /// <summary>
    /// Lets PreFilterMessage attribute a WM_PAINT to the control whose window handle it targets.
    /// </summary>
    readonly Dictionary<IntPtr, Control> _handles = [];
    readonly Stopwatch _clock = Stopwatch.StartNew();
    readonly System.Threading.Timer _timer;
    /// <summary>
    /// _lastUiResponse is the clock time at which the last heartbeat ran on the UI thread; it is
    /// read and written only through Interlocked.
    /// </summary>
    long _bytes, _lastUiResponse;
    /// <summary>
    /// Set to 1 while a heartbeat BeginInvoke is outstanding, so a stalled UI thread never
    /// accumulates more than one.
    /// </summary>
    int _heartbeatPending;
    /// <summary>
    /// _finished stops recording and flushing after the limit or an IOException, yet handlers stay
    /// attached until Dispose.
    /// </summary>
    bool _disposed, _finished;

    internal static string EnableFile => Path.Combine(Path.GetTempPath(), "abisava-ambl-trace.enabled");
    internal string LogPath { get; }

    internal static AmblRepaintTrace Start(AmBlControl root)
    {
        // Returns null when the marker file is absent or construction throws, so callers must
        // tolerate a null trace.
        if (!File.Exists(EnableFile)) return null;
        try { return new AmblRepaintTrace(root); } catch (Exception) { return null; }
    }

    private AmblRepaintTrace(AmBlControl root)
    {
        _root = root;
        // Timestamp, process id and a GUID make the name unique, which FileMode.CreateNew
        // requires.
        LogPath = Path.Combine(Path.GetTempPath(), $"abisava-ambl-trace-{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Environment.ProcessId}-{Guid.NewGuid():N}.log");
        _writer = new StreamWriter(new FileStream(LogPath, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite), new System.Text.UTF8Encoding(true));
        _writer.WriteLine($"AMBL repaint trace | {DateTime.Now:O} | PID {Environment.ProcessId} | .NET {Environment.Version} | UI thread {Environment.CurrentManagedThreadId}");
        _writer.WriteLine("Assembly: " + typeof(AmBlControl).Assembly.Location + " | DPI experiment: " + Environment.GetEnvironmentVariable("ABISAVA_DPI_EXPERIMENT"));
        _writer.WriteLine("Counts are per interval; DETAIL samples are first 2 occurrences and powers of two per control/event. Limit: 10 MB / 10 minutes.");
        _writer.Flush();
        Application.AddMessageFilter(this);
        AttachTree(root);
        // The parent chain can appear after construction, so Load and ParentChanged rerun
        // AttachAncestors; Attach's duplicate check keeps already-hooked ancestors from being
        // hooked twice.
        root.Load += OnRootAttached;
        root.ParentChanged += OnRootAttached;
        root.Disposed += OnRootDisposed;
        AttachAncestors();
        _timer = new System.Threading.Timer(Flush, null, 1000, 1000);
    }

    private void OnRootAttached(object sender, EventArgs e) => AttachAncestors();

    private void OnRootDisposed(object sender, EventArgs e) => Dispose();

    private void AttachAncestors()
    {
        for (Control control = _root.Parent; control != null; control = control.Parent) Attach(control);
        Record(_root, "Attached", true);
    }

    private void AttachTree(Control control)
    {
        Attach(control);
        foreach (Control child in control.Controls) AttachTree(child);
    }

    private void Attach(Control control)
    {
        // The id uses the set's count after adding, so the root gets "1:", e.g.
        // "1:AmBlControl/name".
        if (!_attached.Add(control)) return;
        string id = $"{_attached.Count}:{control.GetType().Name}/{control.Name}";
        _ids[control] = id;
        PaintEventHandler paint = (_, e) => Record(control, "Paint", false, $"clip={e.ClipRectangle}", id);
        InvalidateEventHandler invalidated = (_, e) => Record(control, "Invalidated", true, $"rect={e.InvalidRect}", id);
        LayoutEventHandler layout = (_, e) => Record(control, "Layout", true, "affected=" + e.AffectedControl?.Name + "/" + e.AffectedProperty, id);
        EventHandler size = (_, _) => Record(control, "SizeChanged", true, null, id);
        EventHandler visible = (_, _) => Record(control, "VisibleChanged", true, null, id);
        EventHandler focus = (_, _) => Record(control, "FocusChanged", true, null, id);
        ControlEventHandler added = (_, e) =>
        {
            Record(control, "ControlAdded", true, e.Control?.GetType().Name, id);
            if (e.Control != null) AttachTree(e.Control);
        };
        // Captured per control so HandleDestroyed removes the entry that HandleCreated added.
        IntPtr trackedHandle = IntPtr.Zero;
        EventHandler handleCreated = (_, _) =>
        {
            trackedHandle = control.Handle;
            _handles[trackedHandle] = control;
        };
        EventHandler handleDestroyed = (_, _) =>
        {
            _handles.Remove(trackedHandle);
            trackedHandle = IntPtr.Zero;
        };
        control.HandleCreated += handleCreated;
        control.HandleDestroyed += handleDestroyed;
        // HandleCreated will not fire for an existing handle, so it is registered here directly.
        if (control.IsHandleCreated) handleCreated(control, EventArgs.Empty);
        control.Paint += paint;
        control.Invalidated += invalidated;
        control.Layout += layout;
        control.SizeChanged += size;
        control.VisibleChanged += visible;
        control.GotFocus += focus;
        // Gaining and losing focus share one handler and therefore one counter key.
        control.LostFocus += focus;
        control.ControlAdded += added;
        _detach.Add(() =>
        {
            control.HandleCreated -= handleCreated;
            control.HandleDestroyed -= handleDestroyed;
            control.Paint -= paint;
            control.Invalidated -= invalidated;
            control.Layout -= layout;
            control.SizeChanged -= size;
            control.VisibleChanged -= visible;
            control.GotFocus -= focus;
            control.LostFocus -= focus;
            control.ControlAdded -= added;
        });
        if (control is DataGridView grid)
        {
            DataGridViewBindingCompleteEventHandler binding = (_, _) => Record(grid, "DataBindingComplete", true, null, id);
            grid.DataBindingComplete += binding;
            _detach.Add(() => grid.DataBindingComplete -= binding);
        }
        Record(control, "Initial", false, null, id);
    }

    public bool PreFilterMessage(ref Message message)
    {
        const int WM_PAINT = 0x000F;
        if (message.Msg == WM_PAINT && _handles.TryGetValue(message.HWnd, out Control control))
            Record(control, "Queued WM_PAINT", false);
        // Returning false lets every message continue to normal dispatch; the filter only
        // observes.
        return false;
    }

    internal void Mark(string operation) => Record(_root, operation, true);

    private void Record(Control control, string operation, bool stack, string detail = null, string id = null)
    {
        lock (_sync)
        {
            if (_disposed || _finished) return;
            // The key combines id and operation, e.g. "3:Panel/top Paint"; controls without an id
            // fall back to their Name.
            string key = (id ?? _ids.GetValueOrDefault(control, control.Name)) + " " + operation;
            long total = _totals.GetValueOrDefault(key) + 1;
            _totals[key] = total;
            _interval[key] = _interval.GetValueOrDefault(key) + 1;
            // Counts are always kept, but details are sampled: totals 1, 2, 4, 8, 16 pass, while
            // 3, 5, 6, 7 are skipped. Details are also dropped while 512 lines wait.
            if (_pending.Count >= 512 || (total > 2 && (total & (total - 1)) != 0)) return;
            string detailText = $"parent={control.Parent?.Name} bounds={control.Bounds} client={control.ClientSize} visible={control.Visible} focused={control.Focused} dpi={control.DeviceDpi}";
            if (control is DataGridView grid)
                detailText += $" rows={grid.RowCount} columns={grid.ColumnCount}";
            // StackTrace(2, true) skips Record and its immediate caller, the hooking lambda or
            // Mark.
            _pending.Enqueue($"{_clock.ElapsedMilliseconds,8}ms T{Environment.CurrentManagedThreadId} DETAIL {key} #{total} {detailText} {detail}" + (stack ? Environment.NewLine + new StackTrace(2, true) : ""));
        }
    }

    private void Flush(object state)
    {
        lock (_sync)
        {
            if (_disposed || _finished) return;
            try
            {
                while (_pending.Count > 0 && _bytes < MaximumBytes) Write(_pending.Dequeue());
                Write($"{_clock.ElapsedMilliseconds,8}ms COUNTS " + string.Join(" | ", _interval.OrderByDescending(x => x.Value).Select(x => $"{x.Key}={x.Value}")));
                _interval.Clear();
                // Age is time since the UI thread last ran a heartbeat; a growing age with
                // pending=1 shows the UI thread is not processing posted work.
                Write($"{_clock.ElapsedMilliseconds,8}ms UI heartbeat age={_clock.ElapsedMilliseconds - Interlocked.Read(ref _lastUiResponse)}ms pending={_heartbeatPending}");
                _writer.Flush();
                if (_bytes >= MaximumBytes || _clock.Elapsed.TotalMinutes >= 10)
                {
                    // Written directly rather than through Write, so the notice appears even
                    // though the budget is exhausted.
                    _writer.WriteLine("TRACE LIMIT REACHED; restart the application for a new trace.");
                    _writer.Flush(); _finished = true; _pending.Clear(); return;
                }
            }
            catch (IOException) { _finished = true; return; }
        }

        // Dispose passes true, so no heartbeat is posted during teardown; timer ticks pass null.
        if (state is bool forced && forced) return;
        if (_root.IsHandleCreated && !_root.IsDisposed && Interlocked.CompareExchange(ref _heartbeatPending, 1, 0) == 0)
        {
            try { _root.BeginInvoke(new Action(() => { Interlocked.Exchange(ref _lastUiResponse, _clock.ElapsedMilliseconds); Interlocked.Exchange(ref _heartbeatPending, 0); })); }
            catch (InvalidOperationException) { Interlocked.Exchange(ref _heartbeatPending, 0); }
        }
    }

    private void Write(string line)
    {
        if (_bytes >= MaximumBytes) return;
        _writer.WriteLine(line);
        // Adds two bytes for the line ending; the UTF-8 count is an estimate of file growth
        // excluding the BOM.
        _bytes += System.Text.Encoding.UTF8.GetByteCount(line) + 2;
    }

    public void Dispose()
    {
        // The timer is stopped first, so no tick races the final forced flush.
        _timer?.Dispose();
        Flush(true);
        lock (_sync)
        {
            // Repeated Dispose calls end here; their Flush(true) also returns early because
            // _disposed is set.
            if (_disposed) return;
            _disposed = true;
            _writer.Dispose();
        }
        Application.RemoveMessageFilter(this);
        _handles.Clear();
        _root.Load -= OnRootAttached;
        _root.ParentChanged -= OnRootAttached;
        _root.Disposed -= OnRootDisposed;
        // Each stored action removes the exact delegates Attach added, including DataGridView
        // binding handlers.
        foreach (Action detach in _detach) detach();
        _detach.Clear(); _attached.Clear(); _ids.Clear();
    }
}
