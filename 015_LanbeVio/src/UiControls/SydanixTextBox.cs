using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Text box of every AVA screen. <see cref="InputMask"/> filters typed characters, and
/// <see cref="UserInputChanged"/> reports the user's input after a pause in typing
/// (<see cref="DelayedTextChangedTimeout"/>) or when the focus leaves.
/// </summary>
public class SydanixTextBox : TextBox
{
    private readonly UserInputChangedLogic _userInputLogic;
    private bool _keyDown;

    /// <summary>Raised when the user changed the text, after the idle time or on leaving.</summary>
    public event EventHandler? UserInputChanged;

    public SydanixTextBox()
    {
        _userInputLogic = new UserInputChangedLogic(this);
        _userInputLogic.UserInputChanged += (_, e) => OnUserInputChanged(e);
    }

    /// <summary>Text set by code starts no idle time, so it is not reported as the user's input.</summary>
    public override string Text
    {
        get => base.Text;
        set
        {
            if ((value ?? "") != base.Text)
                _userInputLogic?.SuspendNextTextChange();
            base.Text = value;
        }
    }

    /// <summary>Characters the box accepts; None accepts any.</summary>
    [DefaultValue(TextBoxInputMask.None)]
    public TextBoxInputMask InputMask { get; set; }

    /// <summary>Milliseconds without typing before <see cref="UserInputChanged"/> fires. Default: 3000.</summary>
    [DefaultValue(3000)]
    public int DelayedTextChangedTimeout
    {
        // The base constructor may read this before the input logic exists.
        get => _userInputLogic?.IdleTimeout ?? 3000;
        set { if (_userInputLogic != null) _userInputLogic.IdleTimeout = value; }
    }

    /// <summary>
    /// Raised for a text change that no typed key made (trigger TextChanged), after a pause and on
    /// leaving; only the last two reach <see cref="UserInputChanged"/>.
    /// </summary>
    protected virtual void OnUserInputChanged(UserInputChangedEventArgs e)
    {
        if (e.Trigger != UserInputChangedTrigger.TextChanged)
            UserInputChanged?.Invoke(this, e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        // A typed key changes the text between its key-down and key-up. The number box rewrites
        // its text and selects it all on this trigger, so each typed key replaced the one before.
        if (!_keyDown)
            OnUserInputChanged(new UserInputChangedEventArgs(Text, UserInputChangedTrigger.TextChanged));
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        _keyDown = true;
        base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        _keyDown = false;
        base.OnKeyUp(e);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        // Control characters such as backspace always pass, so editing keys keep working.
        if (!char.IsControl(e.KeyChar) && !IsAllowedByMask(e.KeyChar))
        {
            e.Handled = true;
            return;
        }
        base.OnKeyPress(e);
    }

    private bool IsAllowedByMask(char c) => InputMask switch
    {
        TextBoxInputMask.IntegerNumber => char.IsDigit(c),
        TextBoxInputMask.Variable => char.IsLetterOrDigit(c) || c == '_',
        TextBoxInputMask.FileName => Array.IndexOf(Path.GetInvalidFileNameChars(), c) < 0,
        _ => true
    };

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == (Keys.Control | Keys.C))
        {
            CopyToClipboard();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>Puts the selected text on the clipboard (Ctrl+C).</summary>
    protected virtual void CopyToClipboard()
    {
        if (SelectionLength > 0)
            Clipboard.SetText(SelectedText);
    }

    /// <summary>Offers the given words while typing; null turns the suggestions off.</summary>
    public void SetAutoCompleteTextbox(IEnumerable<string>? values)
    {
        var source = new AutoCompleteStringCollection();
        if (values != null)
            source.AddRange(values.ToArray());
        AutoCompleteCustomSource = source;
        AutoCompleteSource = AutoCompleteSource.CustomSource;
        AutoCompleteMode = values != null ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
    }

    /// <summary>Gives a single-line box the standard control height at the current DPI.</summary>
    public void ResetSize()
    {
        if (!Multiline)
            Height = AvaLayout.Scale(AvaLayout.ControlHeight, this);
    }

    /// <summary>Called by the form's DPI layout.</summary>
    internal void ApplyDpiLayout() => ResetSize();
}
