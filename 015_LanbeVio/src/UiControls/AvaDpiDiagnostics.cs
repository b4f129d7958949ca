/*
 * Writes font, DPI and bounds snapshots of a control tree to a log file in the temp folder, only
 * when the environment variable is "1". Log writes one header line for the root: time, stage,
 * thread DPI awareness, system DPI, drawing DPI, form DPI and screen. Append then walks every
 * descendant and lists the ones that use the standard text font, are buttons or are grids,
 * indented by depth. Native and handle-dependent queries return placeholders when the user32 entry
 * points or a window handle are missing. Whole entries are dropped on I/O or access errors, and
 * file writes are serialized through a lock.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Opt-in DPI evidence surface. Enabled with ABISAVA_DPI_LOG=1 and writes only
/// Font/DPI/bounds state to %TEMP%, so clinical values never enter the log.
/// </summary>
public static partial class AvaDpiDiagnostics
{
    /// <summary>
    /// Read once when the type initializes, so setting the variable later in the process has no
    /// effect.
    /// </summary>
    public static readonly bool Enabled = string.Equals(
        Environment.GetEnvironmentVariable("ABISAVA_DPI_LOG"),
        "1",
        StringComparison.Ordinal);

    /// <summary>
    /// The lock keeps concurrent callers from interleaving their entries in the file.
    /// </summary>
    private static readonly object Sync = new();
    private static readonly string LogPath = Path.Combine(
        Path.GetTempPath(),
        "SydanixAva-AzDpi.log");

    public static void Log(string stage, Control root)
    {
        if (!Enabled || root == null)
            return;

        try
        {
            var text = new StringBuilder();
            // Uses the root itself when it is a form, otherwise its containing form; formDpi is 0
            // unless that form is an AvaForm.
            var form = root as Form ?? root.FindForm();
            text.Append(DateTime.Now.ToString("HH:mm:ss.fff"))
                .Append(" | ").Append(stage)
                .Append(" | root=").Append(Describe(root))
                .Append(" | awareness=").Append(ThreadAwareness())
                .Append(" | systemDpi=").Append(SafeSystemDpi())
                .Append(" | drawingDpi=").Append(SafeDrawingDpi(root))
                .Append(" | formDpi=").Append(form is AvaForm avaForm ? avaForm.GetCurrentDpi() : 0)
                .Append(" | screen=").Append(SafeScreenName(root))
                .AppendLine();
            // Children start at depth 1, which is two spaces of indentation.
            Append(text, root, 1);

            lock (Sync)
            {
                // Appends, so the file keeps growing across calls and runs.
                File.AppendAllText(LogPath, text.ToString());
            }
        }
        catch (IOException)
        {
            // Telemetry must never change production flow.
        }
        catch (UnauthorizedAccessException)
        {
            // Temp is normally writable; keep the diagnostic non-fatal anyway.
        }
    }

    [DllImport("user32.dll")]
    private static extern uint GetDpiForWindow(IntPtr hwnd);

    [DllImport("user32.dll")]
    private static extern uint GetDpiForSystem();

    [DllImport("user32.dll")]
    private static extern IntPtr GetThreadDpiAwarenessContext();

    [DllImport("user32.dll")]
    private static extern uint GetAwarenessFromDpiAwarenessContext(IntPtr context);

    private static string ThreadAwareness()
    {
        try
        {
            var awareness = GetAwarenessFromDpiAwarenessContext(GetThreadDpiAwarenessContext());
            // Awareness values 0 to 3 get names; any other value prints as "Unknown" followed by
            // the number, for example "Unknown5".
            return awareness switch
            {
                0 => "Unaware",
                1 => "System",
                2 => "PerMonitor",
                3 => "UnawareGdiScaled",
                _ => "Unknown" + awareness
            };
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
        {
            // Older Windows versions cannot expose this metadata.
            return "?";
        }
    }

    private static void Append(StringBuilder text, Control control, int depth)
    {
        // Skipped controls still have their children visited, so the indentation shows true
        // nesting depth.
        foreach (Control child in control.Controls)
        {
            if (IsInteresting(child))
            {
                text.Append(' ', depth * 2).Append(Describe(child)).AppendLine();
            }

            Append(text, child, depth + 1);
        }
    }

    private static bool IsInteresting(Control control)
    {
        return AvaLayout.UsesStandardTextFont(control)
            || control is Button or DataGridView;
    }

    private static string Describe(Control control)
    {
        var font = control.Font;
        // The invariant culture keeps '.' as the decimal separator, and 0.### prints 8.25 as
        // "8.25" and 9.0 as "9".
        return FormattableString.Invariant(
            $"{control.GetType().Name} '{control.Name}' font={font?.FontFamily.Name} size={font?.SizeInPoints:0.###} style={font?.Style} height={font?.Height} expected={AvaLayout.GetStandardTextFontSize(control):0.###} deviceDpi={control.GetDeviceDpi()} nativeDpi={NativeDpi(control)} bounds={control.Bounds} standard={AvaLayout.IsStandardTextFont(control)}{DescribeGlyph(control)}");
    }

    /// <summary>
    /// Check boxes and radio buttons also report the size of their glyph; controls without a
    /// window report nothing, so no handle is created for the log.
    /// </summary>
    private static string DescribeGlyph(Control control)
    {
        if (control is not (CheckBox or RadioButton) || !control.IsHandleCreated) return "";
        using var graphics = control.CreateGraphics();
        // The unchecked normal state is used as the reference glyph size.
        var size = control is CheckBox
            ? CheckBoxRenderer.GetGlyphSize(graphics, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal)
            : RadioButtonRenderer.GetGlyphSize(graphics, System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal);
        return FormattableString.Invariant($" glyph={size.Width}x{size.Height}");
    }

    private static uint NativeDpi(Control control)
    {
        try
        {
            // The handle check comes first because reading Handle would create a window.
            return control.IsHandleCreated ? GetDpiForWindow(control.Handle) : 0;
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
        {
            return 0;
        }
    }

    private static uint SafeSystemDpi()
    {
        try
        {
            return GetDpiForSystem();
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
        {
            // Falls back to 96, the Windows baseline DPI, when the API is unavailable.
            return 96;
        }
    }

    private static float SafeDrawingDpi(Control control)
    {
        try
        {
            // Returns 0 without a handle so that CreateGraphics does not create one.
            if (!control.IsHandleCreated)
                return 0;
            using var graphics = control.CreateGraphics();
            return graphics.DpiY;
        }
        catch (Exception ex) when (ex is InvalidOperationException or ArgumentException
            or ExternalException)
        {
            return 0;
        }
    }

    private static string SafeScreenName(Control control)
    {
        try
        {
            if (!control.IsHandleCreated)
                return "?";
            // Reports the device name of the screen holding the control, or "?" when there is no
            // handle yet.
            return Screen.FromControl(control).DeviceName;
        }
        catch (Exception ex) when (ex is InvalidOperationException or ArgumentException)
        {
            return "?";
        }
    }
}
