/*
 * Defers a caller-supplied refresh of TabControls on a form to a posted message, with at most one
 * pending request per tab. It walks the form's control tree and hooks structural events so that
 * tabs added later are found. A tab is queued when its selection, handle or visibility changes, or
 * when a control is added beneath it. Queue posts with BeginInvoke only while the form and tab
 * have handles, and the posted callback checks again before calling the delegate. A flag keeps the
 * refresh from queueing further work, and the form's Disposed event unhooks everything.
 */
namespace LanbeVio.UiControls;

internal sealed class DeferredTabDpiLayout
{
    private readonly Form _form;
    private readonly Action<TabControl> _refresh;
    private readonly HashSet<Control> _controls = [];
    private readonly HashSet<TabControl> _tabs = [];
    /// <summary>
    /// Maps a tab to the token of its posted request; a callback whose token is no longer current
    /// does nothing, so removing the entry cancels it.
    /// </summary>
    private readonly Dictionary<TabControl, object> _pending = [];
    private bool _disposed;
    /// <summary>
    /// While _refresh runs, Queue ignores calls, so events raised by the refresh itself schedule
    /// nothing.
    /// </summary>
    private bool _refreshing;

    public DeferredTabDpiLayout(Form form, Action<TabControl> refresh)
    {
        _form = form;
        _refresh = refresh;
        Observe(form);
        form.HandleCreated += OnFormHandleCreated;
        form.HandleDestroyed += OnFormHandleDestroyed;
        form.Disposed += OnFormDisposed;
    }

    public void QueueSelectedTabs()
    {
        foreach (var tab in _tabs.ToArray()) Queue(tab);
    }

    public bool HasPending => _pending.Count != 0;

    /// <summary>
    /// Posts an empty message and awaits it, repeating until nothing is pending; messages run in
    /// order, so each round trip lets earlier posted refreshes run first.
    /// </summary>
    public async Task WaitForPendingAsync(CancellationToken cancellationToken)
    {
        while (_pending.Count != 0)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var roundTrip = new TaskCompletionSource<bool>();
            _form.BeginInvoke((MethodInvoker)(() => roundTrip.TrySetResult(true)));
            await roundTrip.Task;
        }
    }

    private void Observe(Control control)
    {
        // Disposed or already known controls are skipped, so no control is hooked twice.
        if (control.IsDisposed || !_controls.Add(control)) return;
        control.Disposed += OnControlDisposed;
        // A DataGridView is a Control, but its columns/rows are not top-level WinForms controls.
        if (control is DataGridView) return;
        // Only observe structural changes.
        control.ControlAdded += OnControlAdded;
        control.ControlRemoved += OnControlRemoved;
        if (control is TabControl tab)
        {
            _tabs.Add(tab);
            tab.SelectedIndexChanged += OnTabChanged;
            tab.HandleCreated += OnTabChanged;
            tab.VisibleChanged += OnTabChanged;
            tab.HandleDestroyed += OnTabHandleDestroyed;
            Queue(tab);
        }
        foreach (Control child in control.Controls) Observe(child);
    }

    private void Unobserve(Control control)
    {
        if (!_controls.Remove(control)) return;
        control.ControlAdded -= OnControlAdded;
        control.ControlRemoved -= OnControlRemoved;
        control.Disposed -= OnControlDisposed;
        if (control is TabControl tab)
        {
            _tabs.Remove(tab);
            _pending.Remove(tab);
            tab.SelectedIndexChanged -= OnTabChanged;
            tab.HandleCreated -= OnTabChanged;
            tab.VisibleChanged -= OnTabChanged;
            tab.HandleDestroyed -= OnTabHandleDestroyed;
        }
        foreach (Control child in control.Controls) Unobserve(child);
    }

    private void OnControlAdded(object? sender, ControlEventArgs e)
    {
        Observe(e.Control);
        // A control added anywhere under a TabControl changes that tab's content, so each
        // TabControl ancestor is queued.
        for (var parent = e.Control.Parent; parent != null; parent = parent.Parent)
        {
            if (parent is TabControl tab) Queue(tab);
        }
    }

    private void OnControlRemoved(object? sender, ControlEventArgs e) => Unobserve(e.Control);
    private void OnControlDisposed(object? sender, EventArgs e) => Unobserve((Control)sender!);
    private void OnTabChanged(object? sender, EventArgs e) => Queue((TabControl)sender!);
    private void OnTabHandleDestroyed(object? sender, EventArgs e) => _pending.Remove((TabControl)sender!);
    private void OnFormHandleCreated(object? sender, EventArgs e) => QueueSelectedTabs();
    private void OnFormHandleDestroyed(object? sender, EventArgs e) => _pending.Clear();

    private void Queue(TabControl tab)
    {
        // Only a live, tracked tab that is not already pending, with handles on both it and the
        // form, is queued.
        if (_disposed || _refreshing || _form.Disposing || !_form.IsHandleCreated
            || tab.IsDisposed || tab.Disposing || !tab.IsHandleCreated
            || !_tabs.Contains(tab) || _pending.ContainsKey(tab)) return;
        var request = new object();
        _pending[tab] = request;
        // Post to the end of the current UI message cycle.
        _form.BeginInvoke(() =>
        {
            if (!_pending.TryGetValue(tab, out var current) || !ReferenceEquals(current, request)) return;
            _pending.Remove(tab);
            // Checked again because the form or tab may have changed before the message ran; a tab
            // on another form or with no selected page is skipped.
            if (_disposed || _form.IsDisposed || _form.Disposing || tab.IsDisposed || tab.Disposing
                || !tab.IsHandleCreated || tab.FindForm() != _form || tab.SelectedTab == null) return;
            try { _refreshing = true; _refresh(tab); }
            finally { _refreshing = false; }
        });
    }

    private void OnFormDisposed(object? sender, EventArgs e)
    {
        // _disposed makes pending callbacks and later queue calls do nothing, and then every
        // control and the form are unhooked.
        _disposed = true;
        _pending.Clear();
        foreach (var control in _controls.ToArray()) Unobserve(control);
        _form.HandleCreated -= OnFormHandleCreated;
        _form.HandleDestroyed -= OnFormHandleDestroyed;
        _form.Disposed -= OnFormDisposed;
    }
}
