using System.Runtime.InteropServices;

namespace LanbeVio;

/// <summary>
/// Hands a file path from a second copy of the program to the running one: the second copy sends
/// it with WM_COPYDATA, the main window reads it in its WndProc and opens the file.
/// </summary>
public class MessageHelper
{
    public const int WM_COPYDATA = 0x004A;
    public const int HWND_BROADCAST = 0xFFFF;

    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)] public string lpData;
    }

    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam);

    /// <summary>
    /// Sends <paramref name="message"/> to the window (or, with <see cref="HWND_BROADCAST"/>, to
    /// all top-level windows). Returns the receiver's answer; 0 when nothing could be sent.
    /// </summary>
    public static int SendWindowsStringMessage(int hWnd, int wParam, string message)
    {
        var cds = new COPYDATASTRUCT
        {
            dwData = (IntPtr)100,
            cbData = System.Text.Encoding.Default.GetByteCount(message ?? "") + 1,
            lpData = message ?? ""
        };
        try
        {
            return SendMessage((IntPtr)hWnd, WM_COPYDATA, wParam, ref cds);
        }
        catch (Exception e) when (e is DllNotFoundException or EntryPointNotFoundException)
        {
            return 0;
        }
    }
}
