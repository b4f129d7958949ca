using System;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;

namespace LanbeVio.UiControls;

/// <summary>
/// Custom RichTextBox, directly inherited from <see cref="RichTextBox"/>.
/// Adds spell-check highlighting and a user-input notification.
/// </summary>
public class PelvivioRichTextBox : RichTextBox
{ 
    private ISpellChecker? _spellChecker;
    private readonly UserInputChangedLogic _userInputLogic;
    private ControlSpellCheckLogic? _spellCheckLogic;
    
    /// <summary>
    /// Raised on user input.
    /// </summary>
    public event EventHandler? UserInputChanged;
    
    #region Properties
    
    /// <summary>Idle timeout in milliseconds before UserInputChanged fires after a text change. Default: 3000 ms.</summary>
    public int UserInputIdleTimeout
    {
        // These checks cover the time before the constructor creates the input logic. Until then
        // the getter reports 3000 and set values are dropped.
        get => _userInputLogic?.IdleTimeout ?? 3000;
        set { if (_userInputLogic != null) _userInputLogic.IdleTimeout = value; }
    }

    public ISpellChecker? SpellChecker
    {
        get => _spellChecker;
        set
        {
            // The previous logic is disposed before it is replaced. Null turns highlighting off. A
            // new checker highlights the current text at once.
            _spellChecker = value;
            _spellCheckLogic?.Dispose();
            _spellCheckLogic = _spellChecker != null
                ? new ControlSpellCheckLogic(this, () => _spellChecker)
                : null;
            _spellCheckLogic?.HighlightMisspelledWords();
        }
    }
    #endregion

    /// <summary>Re-runs the spell-check highlighting of the text.</summary>
    public void HighlightMisspelledWords() => _spellCheckLogic?.HighlightMisspelledWords();

    public PelvivioRichTextBox()
    {
        BorderStyle = BorderStyle.FixedSingle;
        // The 3000 ms default matches the getter's fallback in UserInputIdleTimeout.
        _userInputLogic = new UserInputChangedLogic(this, 3000);
        _userInputLogic.UserInputChanged += (s, e) =>
        {
            OnUserInputChanged(e);
        };
    }
    
    /// <summary>
    /// Raises the UserInputChanged event.
    /// </summary>
    /// <param name="e">The event arguments, including the type of the input.</param>
    protected virtual void OnUserInputChanged(UserInputChangedEventArgs e)
    {
        UserInputChanged?.Invoke(this, e);
    }
    
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            _spellCheckLogic?.Dispose();
        base.Dispose(disposing);
    }
}
