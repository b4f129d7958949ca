using System.Windows.Forms;

namespace LanbeVio.FileOperations.Access
{
    /// <summary>
    /// A file or folder that a screen edits, with the operation it needs on it.
    /// </summary>
    public sealed class ResourceTarget
    {
        public ResourceTarget(string path, ResourceOperation operation, bool isFolder = false)
        {
            Path = path;
            Operation = operation;
            IsFolder = isFolder;
        }

        public string Path { get; }
        public ResourceOperation Operation { get; }
        public bool IsFolder { get; }
    }

    /// <summary>
    /// Binds a screen's edit rights to the access to its files: each refresh checks the targets
    /// the screen names at that moment and hands the result (true when every target can be
    /// attempted, and also when there is none) to the screen on its UI thread.
    /// </summary>
    public sealed class ResourceEditBinding : IDisposable
    {
        private readonly Control _owner;
        private readonly Func<IEnumerable<ResourceTarget>> _targets;
        private readonly Action<bool> _apply;
        private CancellationTokenSource _cts = new();
        private int _version;

        public ResourceEditBinding(Control owner, Func<IEnumerable<ResourceTarget>> targets, Action<bool> apply)
        {
            _owner = owner;
            _targets = targets;
            _apply = apply;
        }

        /// <summary>
        /// Checks the targets again. Only the result of the latest refresh is applied; nothing is
        /// applied once the owner is disposed or the binding is.
        /// </summary>
        public async Task RefreshAsync()
        {
            var version = Interlocked.Increment(ref _version);
            var token = _cts.Token;
            bool allowed;
            try
            {
                allowed = true;
                foreach (var target in (_targets() ?? Array.Empty<ResourceTarget>()).Where(t => !string.IsNullOrEmpty(t.Path)))
                {
                    var snapshot = await ResourceAccess.Shared.CheckAsync(target.Path, target.Operation, target.IsFolder, token);
                    if (!snapshot.CanAttempt)
                    {
                        allowed = false;
                        break;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }

            if (version != _version || token.IsCancellationRequested || _owner.IsDisposed)
                return;

            if (_owner.InvokeRequired)
                _owner.BeginInvoke(new Action(() =>
                {
                    if (!_owner.IsDisposed && version == _version)
                        _apply(allowed);
                }));
            else
                _apply(allowed);
        }

        public void Dispose()
        {
            _cts.Cancel();
            _cts.Dispose();
            _cts = new CancellationTokenSource();
            _cts.Cancel();
        }
    }
}
