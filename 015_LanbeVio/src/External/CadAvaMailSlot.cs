using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace LanbeVio.External;

/// <summary>
/// Link to a running CAD program through Windows mailslots: sends the GUIDs of the elements the
/// user selects so the CAD shows them. The CAD program opens the mailslot
/// <see cref="CadSlotName"/>; while it does not (or on a system without mailslots) the link
/// reports itself as not available and sends nothing.
/// </summary>
public class CadAvaMailSlot
{
    /// <summary>What the CAD does with the sent elements.</summary>
    public enum GuidOperation
    {
        New,
        Add,
        Remove,

        NEW = New
    }

    public const string CadSlotName = @"\\.\mailslot\Sydanix\CadLink";

    private const uint GenericWrite = 0x40000000;
    private const uint FileShareRead = 0x00000001;
    private const uint OpenExisting = 3;

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern SafeFileHandle CreateFile(string name, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template);

    /// <summary>Raised when connection, availability or direction change.</summary>
    public event Action StateChanged;

    /// <summary>Features the CAD announced (highlight, isolate, xray, colorize).</summary>
    public HashSet<string> Features { get; } = new(StringComparer.OrdinalIgnoreCase) { "highlight" };

    /// <summary>True once a message reached the CAD's mailslot.</summary>
    public bool IsConnected { get; private set; }

    /// <summary>True while the CAD's mailslot can be opened.</summary>
    public bool IsAvailable => TryOpen(out var handle) && Close(handle);

    public bool CadToAva { get; private set; } = true;
    public bool AvaToCad { get; private set; } = true;

    public string Status => IsAvailable ? IsConnected ? "CAD verbunden" : "CAD bereit" : "CAD nicht verbunden";

    /// <summary>Switches one direction of the link (CAD to AVA or AVA to CAD).</summary>
    public void SetDirection(bool cadToAva, bool enabled)
    {
        if (cadToAva) CadToAva = enabled;
        else AvaToCad = enabled;
        StateChanged?.Invoke();
    }

    /// <summary>Asks the CAD to show the model as it was before the link marked anything.</summary>
    public bool ResetPresentation() => Send("RESET");

    /// <summary>
    /// Sends the elements to the CAD. <paramref name="feature"/> names how the CAD shows them.
    /// </summary>
    public bool SendSelection(IEnumerable<Guid> guids, GuidOperation operation = GuidOperation.New, bool selected = false, string feature = "highlight")
    {
        if (!AvaToCad || guids == null) return false;
        var list = guids.Distinct().ToList();
        if (list.Count == 0) return false;
        return Send($"SELECT;{operation.ToString().ToUpperInvariant()};{(selected ? 1 : 0)};{feature ?? "highlight"};{string.Join(",", list)}");
    }

    private bool Send(string message)
    {
        if (!TryOpen(out var handle)) return false;
        using (handle)
        using (var fs = new FileStream(handle, FileAccess.Write))
        {
            var bytes = Encoding.UTF8.GetBytes(message);
            fs.Write(bytes, 0, bytes.Length);
        }
        if (!IsConnected)
        {
            IsConnected = true;
            StateChanged?.Invoke();
        }
        return true;
    }

    private static bool TryOpen(out SafeFileHandle handle)
    {
        handle = null;
        if (Environment.OSVersion.Platform != PlatformID.Win32NT) return false;
        try
        {
            handle = CreateFile(CadSlotName, GenericWrite, FileShareRead, IntPtr.Zero, OpenExisting, 0, IntPtr.Zero);
            if (!handle.IsInvalid) return true;
            handle.Dispose();
            handle = null;
            return false;
        }
        catch (Exception e) when (e is DllNotFoundException or EntryPointNotFoundException)
        {
            return false;
        }
    }

    private static bool Close(SafeFileHandle handle)
    {
        handle.Dispose();
        return true;
    }
}
