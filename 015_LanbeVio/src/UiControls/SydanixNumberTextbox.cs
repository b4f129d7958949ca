using LanbeVio.Config.Output;
using LanbeVio.Logics;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Filtered TextBox für Nummerische Eingaben.
/// Zahlenwerte, die zwischen [MinValue..MaxValue] liegen.
/// Gibt den Wert als decimal zurück und speichert den Wert in der eingestellten Kultur
/// </summary>
public class SydanixNumberTextBox : SydanixTextBox
{
    // Unterdrücke Decimal-Parsing und -Formatierung in Änderungshandlern,
    // wenn ein TextBox-Update von einem @see DecimalValue-Setter kommt,
    // da der bereits formatiert wurde
    protected bool SuspendDecimalFormatting;

    // Track edit mode for proper formatting behavior
    private bool _isInEditMode = false;

    // Store the custom background color (since default behavior will override it)
    private System.Drawing.Color _customBackColor;

    #region Construction and Destruction
    /// <summary>
    /// The default colour is stored before UpdateBackColor so a disabled or read-only box still has
    /// a colour to return to.
    /// </summary>
    public SydanixNumberTextBox()
    {
        // Initialize with the default background color
        _customBackColor = TbFormat.NumberColor;

        // Apply initial background color based on state
        UpdateBackColor();
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Aktiviert/deaktiviert ReadOnly mit visuellem Feedback
    /// </summary>
    public bool ReadOnly
    {
        // Hides the base property so every change also recolours the box.
        get => base.ReadOnly;
        set
        {
            base.ReadOnly = value;
            UpdateBackColor(); // Update background color when ReadOnly changes
        }
    }

    /// <summary>
    /// Aktiviert/deaktiviert mit visuellem Feedback
    /// </summary>
    public bool Enabled
    {
        get => base.Enabled;
        set
        {
            base.Enabled = value;
            UpdateBackColor(); // Update background color when Enabled changes
        }
    }

    /// <summary>
    /// Format für Eingabe.
    /// @see LanbeVio.Config.Output.NumberFormatParams.DefaultMengenParams()
    /// </summary>
    protected virtual NumberFormatParams Nfp => Globals.NfpMengen ?? NumberFormatParams.DefaultMengenParams();

    /// <summary>
    /// Format zum Färben der TextBoxen und andere DesignParams.
    /// @see LanbeVio.Config.Output.TextBoxFormatParams.DefaultColoredParams()
    /// </summary>
    protected static TextBoxFormatParams TbFormat =>
        Globals.TbFormat ?? TextBoxFormatParams.DefaultColoredParams();
    #endregion

    #region Properties

    /// <summary>
    /// 0 means whole numbers; edit mode and the dot conversion are only used when this is above 0.
    /// </summary>
    public int DecimalDigits { get; set; }

    /// <summary>
    /// Untergrenze der Eingabe im Decimal-Format
    /// </summary>
    public decimal MinValue { get; set; }

    /// <summary>
    /// Obergrenze der Eingabe im Decimal-Format
    /// </summary>
    public decimal MaxValue { get; set; }

    /// <summary>
    /// Wert als decimal. Greift nur auf die Textbox zu.
    /// </summary>
    public virtual decimal DecimalValue
    {
        // Reads the text each time; unparsable or empty text gives 0.
        get => ParseValue(Text, out _);
        set
        {
            // The flag stops OnTextChanged from clamping or reparsing text that was just
            // formatted.
            SuspendDecimalFormatting = true;
            this.Text = FormatValue(value, DecimalDigits);
            SuspendDecimalFormatting = false;
        }
    }

    /// <summary>
    /// Hides the Text property from the designer.
    /// Users should use DecimalValue instead.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public override string Text
    {
        get => base.Text;
        set => base.Text = value;
    }

    /// <summary>
    /// Intercepts BackColor changes to implement custom conditional behavior.
    /// User-set colors are saved and used only when control is editable.
    /// Gray background is applied automatically when ReadOnly or Disabled.
    /// </summary>
    public override System.Drawing.Color BackColor
    {
        get => base.BackColor;
        set
        {
            // Save the user's preferred color
            _customBackColor = value;
            // Apply appropriate color based on current state
            UpdateBackColor();
        }
    }

    #endregion

    #region Read/Decimal conversion 

    /// <summary>
    /// Empty or whitespace text fails and returns 0.
    /// </summary>
    protected virtual decimal ParseValue(string text, out bool success)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            success = false;
            return 0m;
        }

        // Check if text contains only a single decimal separator and no thousands separators
        // Count occurrences of decimal separator (should be exactly 1)
        int decimalSepCount = text.Count(c => c == '.');

        bool HasNoLiteralSeparators_Comma = text.Contains(',') == false;
        bool HasNoLiteralSeparators_Space = !(text.Contains('\u00A0') || text.Contains(' '));
        bool HasNoLiteralSeparators = HasNoLiteralSeparators_Comma && HasNoLiteralSeparators_Space;

        // A single dot with no comma or space is the edit-mode form, for example "1234.5", and is
        // read culture-invariant; anything else goes through the configured format.
        var decimalIsPossibleByIvariantConvert = DecimalDigits > 0 &&
                                                 decimalSepCount == 1 &&
                                                 HasNoLiteralSeparators;

        if (decimalIsPossibleByIvariantConvert)
        {
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result))
            {
                success = true;
                return result;
            }
        }

        // If not, use the regular conversion method
        return ConvertUtils.StringToDecimal(text, out success, Nfp);
    }

    /// <summary>
    /// Untersucht einen Wert auf reformatierbarkeit
    /// </summary>
    /// <returns>Eine Aktion, ob ein decimal-Wert angekommen ist, der sich nach der Formatierung unterscheiden hat</returns>
    internal Action? CaptureNumberFormatRefresh()
    {
        // Don't capture anything while editing
        if (_isInEditMode)
            return null;

        // Reads the current text once; the action later writes this same value back.
        decimal dValue = ParseValue(this.Text, out var success);

        if (!success)
            return null; // invalid value can't be rearranged

        // non decimals may be reformatted already because they are not refreshed via SetNumberFormatRefresh via Leave-event
        if (DecimalDigits == 0 && Text != FormatValue(dValue, DecimalDigits))
            return null;

        // create a delayed action for user data saving first
        return () =>
            {
                // The action may run after the control is gone, so it does nothing then.
                if (this.IsDisposed || this.Disposing)
                    return;
                DecimalValue = dValue; // reformatting triggers user data saving 
            };
    }

    /// <summary>
    /// Digits sets the decimals shown, for example 3 turns 2.5 into "2.500" in the configured
    /// format.
    /// </summary>
    protected virtual string FormatValue(decimal value, int digits)
    {
        return ConvertUtils.DecimalToString(value, Nfp, digits);
    }

    protected override void CopyToClipboard()
    {
        bool success;
        // Copies only the selected part; if it is a number it goes to the clipboard in the current
        // culture, otherwise as plain text.
        var n = ParseValue(SelectedText, out success);
        if (success)
            Clipboard.SetText(n.ToString(CultureInfo.CurrentCulture));
        else
            base.CopyToClipboard();
    }
    #endregion

    #region Events
    /// <summary>
    /// Rejected keys are marked handled so they never reach the text.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        // Prüft die Eingabe, ob Zahlen(0-9), Dezimalpunkt oder Minuszeichen
        if (!IsValidNumericKey(e.KeyChar))
        {
            e.Handled = true;
            return;
        }
        else
        {
            // In edit mode, use dot instead of comma (global setting in this program)
            if (_isInEditMode && e.KeyChar == ',')
            {
                // A comma typed while editing is swallowed and a dot is inserted at the caret,
                // replacing any selection.
                e.Handled = true;

                // Insert a dot instead.
                int selectionStart = SelectionStart;
                int selectionLength = SelectionLength;

                // Remove selection if any
                if (selectionLength > 0)
                {
                    Text = Text.Remove(selectionStart, selectionLength);
                }

                // Insert a dot at caret position
                Text = Text.Insert(selectionStart, ".");

                // Reset caret position
                SelectionStart = selectionStart + 1;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }
    }

    /// <summary>
    /// While focused in edit mode, every typed change is rewritten to invariant text with a dot
    /// separator.
    /// </summary>
    protected override void OnUserInputChanged(UserInputChangedEventArgs e)
    {
        // in edit mode switch to . as dec separator on every user input
        if (e.Trigger == UserInputChangedTrigger.TextChanged)
        {
            // auch bei OnGotFocus ist leider ein OnTextChanged-Event dazwischen, um den gelöschten . zu resetten
            if (_isInEditMode && this.Focused)
            {
                // do NOT apply the decimal formatting while user is still typing
                SuspendDecimalFormatting = true;
                decimal d = ParseValue(Text, out var success);
                if (success)
                {
                    // Setting Text here fires OnTextChanged again; the flag keeps that pass from
                    // clamping.
                    this.Text = d.ToString(CultureInfo.InvariantCulture); // force . as dec sep in text for edit mode
                    this.SelectAll(); // this might be not needed in normal Ava-UserInput
                }
                SuspendDecimalFormatting = false;
            }
        }

        base.OnUserInputChanged(e);
    }

    /// <summary>
    /// Clamps to MinValue or MaxValue only outside edit mode; a limit of 0 counts as no limit, so a
    /// range ending at 0 cannot be enforced.
    /// </summary>
    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);

        // Don't change the text while editing
        if (SuspendDecimalFormatting || _isInEditMode)
            return;

        // Boundary check
        decimal dValue = ParseValue(Text, out var success);
        if (success)
        {
            // Only a parsed value is clamped; unparsable text stays as typed.
            decimal clamped = ClampToLimits(dValue);
            if (clamped != dValue)
            {
                SuspendDecimalFormatting = true;
                DecimalValue = clamped;
                SuspendDecimalFormatting = false;
            }
        }
    }

    /// <summary>
    /// Entering switches formatted text, for example "1.234,50", to the plain "1234.5" form and
    /// selects it all.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);

        // Entering = Edit mode.
        if (DecimalDigits > 0 && !ReadOnly)
        {
            _isInEditMode = true;

            SuspendDecimalFormatting = true;
            var dValue = ConvertUtils.StringToDecimal(Text, out var success, Nfp);
            // in edit mode switch to . as dec separator
            if (success)
            {
                this.Text = dValue.ToString(CultureInfo.InvariantCulture); // force . as dec sep in text for edit mode
                this.SelectAll();
            }
            SuspendDecimalFormatting = false;
        }
    }

    /// <summary>
    /// Leaving reformats the typed value for display; this is skipped while a formatting update is
    /// running.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
        if (SuspendDecimalFormatting == true)
            return;

        if (DecimalDigits > 0 && !ReadOnly)
        {
            // Edit mode ends here; the final value is clamped below, as the flag keeps
            // OnTextChanged from doing so.
            _isInEditMode = false;

            SuspendDecimalFormatting = true;
            decimal d = ClampToLimits(ParseValue(Text, out var success));
            if (success)
                DecimalValue = d;
            SuspendDecimalFormatting = false;
        }

        base.OnLeave(e);
    }
    /// <summary>
    /// A disabled box shows the formatted value, because edit mode text would otherwise stay in
    /// plain form.
    /// </summary>
    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);

        // Update background color when enabled state changes
        UpdateBackColor();

        if (Enabled || DecimalDigits <= 0 || string.IsNullOrWhiteSpace(Text))
            return; // early out: format only if Enabled==false

        decimal d = ParseValue(Text, out var success);
        if (success)
        {
            SuspendDecimalFormatting = true;
            Text = FormatValue(d, DecimalDigits);
            SuspendDecimalFormatting = false;
        }
    }

    #endregion

    #region Private stuff

    /// <summary>
    /// Updates BackColor according to current state:
    /// - Custom color when editable (Enabled=true AND ReadOnly=false)
    /// - Gray when not editable (Enabled=false OR ReadOnly=true)
    /// </summary>
    private void UpdateBackColor()
    {
        // Editable only when enabled and not read-only; otherwise the system control grey replaces
        // the stored colour.
        if (Enabled && !ReadOnly)
        {
            base.BackColor = _customBackColor;
        }
        else
        {
            base.BackColor = System.Drawing.SystemColors.Control;
        }
    }

    // Validate if a key press should be allowed
    private bool IsValidNumericKey(char keyChar)
    {
        // Allow control keys like Backspace, Delete, Enter
        if (char.IsControl(keyChar)) return true;

        // Allow digits
        if (char.IsDigit(keyChar)) return true;

        // Allow decimal point only if it's not already in the control
        if (keyChar == '.' || keyChar == ',')
            return !Text.Contains('.') && !Text.Contains(',');

        // Allow minus sign only at the beginning
        if (keyChar == '-')
            return this.SelectionStart == 0 && !Text.Contains('-');

        // Reject all other characters
        return false;
    }

    /// <summary>
    /// Gives MinValue below the lower limit and MaxValue above the upper one; a limit of 0 counts
    /// as no limit.
    /// </summary>
    private decimal ClampToLimits(decimal d)
    {
        if (MinValue != 0 && d < MinValue)
            return MinValue;
        if (MaxValue != 0 && d > MaxValue)
            return MaxValue;
        return d;
    }

    #endregion
}
