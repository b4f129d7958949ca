/*
 * Appends timestamped lines about an LV export to a UTF-8 log file and times named stages. Measure
 * writes a START line and returns a handle whose Dispose writes the matching END line with the
 * elapsed milliseconds. Writes are serialized by one lock. Exceptions are caught and dropped; if
 * opening fails, the writer stays null and later calls write nothing.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace LanbeVio.FileOperations.Dtr;

public sealed class LvExportTrace : IDisposable
{
    private readonly object _sync = new();
    private readonly Stopwatch _elapsed = Stopwatch.StartNew();
    private StreamWriter _writer;

    public LvExportTrace(string filePath)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            // FileShare.ReadWrite lets other readers open the file while it is being written, and
            // AutoFlush writes each line out at once.
            _writer = new StreamWriter(new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), new UTF8Encoding(false))
            {
                AutoFlush = true
            };
            Write($"BEGIN export; version={typeof(LvExportTrace).Assembly.GetName().Version}; process={Environment.ProcessId}");
        }
        catch (Exception) { }
    }

    /// <summary>
    /// One file per process id under the local application data folder, so parallel processes write
    /// separate logs.
    /// </summary>
    public static LvExportTrace Start() => new(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sydanix-Software", "Diagnostics", $"lv-export-{Environment.ProcessId}.log"));
    public IDisposable Measure(string stage) { Write("START " + stage); return new Stage(this, stage); }
    /// <summary>
    /// Each line holds the ISO 8601 round-trip time, the milliseconds since this trace was created,
    /// the thread id and then the message; Invariant keeps the number formatting
    /// culture-independent.
    /// </summary>
    public void Write(string message) { lock (_sync) { try { _writer?.WriteLine(FormattableString.Invariant($"{DateTimeOffset.Now:O} +{_elapsed.ElapsedMilliseconds}ms [thread {Environment.CurrentManagedThreadId}] {message}")); } catch (Exception) { } } }
    /// <summary>
    /// Write takes _sync again on the same thread, which Monitor allows; _writer is set to null in
    /// finally, so any later Write is dropped.
    /// </summary>
    public void Dispose() { lock (_sync) { try { Write("END export"); _writer?.Dispose(); } catch (Exception) { } finally { _writer = null; } } }

    private sealed class Stage(LvExportTrace trace, string name) : IDisposable
    {
        private readonly Stopwatch _elapsed = Stopwatch.StartNew();
        public void Dispose() => trace.Write("END " + name + "; elapsedMs=" + _elapsed.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
    }
}
