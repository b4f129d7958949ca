using System;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace LanbeVio.UiControls;

/// <summary        >
/// Kapselt die Logik für <see cref="UserInputChanged"/>.
/// Weise einem control diese Klasse zu, dann feuert dessen Texteingabe ein <see cref="UserInputChanged"/>
/// </summary>
public class UserInputChangedLogic
{
    readonly Control _control;
    readonly Timer _idleTimer;
    string? _previousValue;
    private bool _suspendNextTextChange;
    private bool _baselineFollowsSuspendedChange;

    /// <summary>
    /// Zeit. Nachdem sie ohne Eingabe abgelaufen ist, feuert <see cref="UserInputChanged"/> 
    /// </summary>
    public int IdleTimeout { get; set; } = 3000;

    public event EventHandler<UserInputChangedEventArgs>? UserInputChanged;

    /// <param name="control">Control, z.B. Texteingabefeld</param>
    /// <param name="idleTimeout">Zeit. Nachdem sie ohne Eingabe abgelaufen ist, feuert <see cref="UserInputChanged"/>.</param>
    public UserInputChangedLogic(Control control, int idleTimeout = 3000)
    {
        // The timer is created with the start value; later changes to IdleTimeout only take effect
        // on the next keystroke.
        _control = control ?? throw new ArgumentNullException(nameof(control));
        IdleTimeout = idleTimeout;
        _idleTimer = new Timer { Interval = IdleTimeout };
        _idleTimer.Tick += IdleTimer_Tick;
        // Baseline value, so that opening with existing text does not raise the event.
        _previousValue = GetText();
        AttachEvents();

        // The timer is tied to the control's lifetime.
        _control.Disposed += (_, _) => { _idleTimer.Dispose(); };
    }

    private void AttachEvents()
    {
        _control.TextChanged += Control_TextChanged;
        _control.Leave += Control_Leave;
    }

    private string GetText()
    {
        return _control is TextBoxBase textBox ? textBox.Text : _control.Text;
    }

    private void Control_TextChanged(object? sender, EventArgs e)
    {
        if (_suspendNextTextChange)
        {
            _suspendNextTextChange = false;
            if (_baselineFollowsSuspendedChange)
                _previousValue = GetText();
            return;
        }
        // Restarting the timer on each change means the event fires only after IdleTimeout ms with
        // no typing.
        _idleTimer.Stop();
        _idleTimer.Interval = IdleTimeout;
        _idleTimer.Start();
    }

    private void Control_Leave(object? sender, EventArgs e)
    {
        _idleTimer.Stop();
        TriggerUserInputChanged(UserInputChangedTrigger.Leave);
    }

    private void IdleTimer_Tick(object? sender, EventArgs e)
    {
        _idleTimer.Stop();
        TriggerUserInputChanged(UserInputChangedTrigger.Timeout);
    }

    /// <summary>
    /// Die nächste Textänderung startet den Leerlauf-Timer nicht
    /// </summary>
    public void SuspendNextTextChange()
    {
        // Used for programmatic text changes; only the very next TextChanged is skipped.
        _suspendNextTextChange = true;
        // Text that code shows while the user is neither in the control nor has a change still to
        // report becomes the value compared with, so that typing the earlier value again is
        // reported. Text reworked while the user edits (a number box's formatting) stays input.
        _baselineFollowsSuspendedChange = !_control.Focused && GetText() == _previousValue;
    }

    /// <summary>
    /// Feuert <see cref="UserInputChanged"/>, falls sich der Text seit dem letzten Auslösen geändert hat
    /// </summary>
    public void TriggerUserInputChanged(UserInputChangedTrigger trigger = UserInputChangedTrigger.Leave)
    {
        var currentValue = GetText();
        // Only raises the event when the text differs from the last reported value, so leaving the
        // control after a timeout does not report twice.
        if (_previousValue != currentValue)
        {
            UserInputChanged?.Invoke(_control, new UserInputChangedEventArgs(currentValue, trigger));
            _previousValue = currentValue;
        }
    }
}

public class UserInputChangedEventArgs(string value, UserInputChangedTrigger trigger) : EventArgs
{
    public string Value { get; } = value;
    public UserInputChangedTrigger Trigger { get; } = trigger;
}
