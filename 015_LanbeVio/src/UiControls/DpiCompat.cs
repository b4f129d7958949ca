using System;
using System.Reflection;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// The DPI members that .NET Framework 4.7 added to Windows Forms and Mono's Windows Forms lacks
/// (Control.DeviceDpi, Control.DpiChangedAfterParent, Form.DpiChanged). They are reached by
/// reflection, so the controls load and run on both; without them the DPI is 96 and no DPI change
/// is raised.
/// </summary>
internal static class DpiCompat
{
    private static readonly PropertyInfo DeviceDpiProperty = typeof(Control).GetProperty("DeviceDpi");
    private static readonly EventInfo DpiChangedAfterParentEvent = typeof(Control).GetEvent("DpiChangedAfterParent");
    private static readonly EventInfo FormDpiChangedEvent = typeof(Form).GetEvent("DpiChanged");

    /// <summary>The control's DeviceDpi; 96 where Windows Forms has none.</summary>
    public static int GetDeviceDpi(this Control control) =>
        DeviceDpiProperty != null ? (int)DeviceDpiProperty.GetValue(control) : 96;

    public static void AddDpiChangedAfterParent(this Control control, EventHandler handler) =>
        DpiChangedAfterParentEvent?.AddEventHandler(control, handler);

    /// <summary>Hooks the method <paramref name="handlerName"/> of <typeparamref name="TForm"/> to Form.DpiChanged, where it exists.</summary>
    public static void AddFormDpiChanged<TForm>(TForm form, string handlerName) where TForm : Form
    {
        if (FormDpiChangedEvent == null) return;
        MethodInfo handler = typeof(TForm).GetMethod(handlerName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        FormDpiChangedEvent.AddEventHandler(form, Delegate.CreateDelegate(FormDpiChangedEvent.EventHandlerType, form, handler));
    }
}
