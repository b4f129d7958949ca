/*
 * Extends the WinForms text box with mask filtering, numeric clamping and a delayed change
 * notification. Keystrokes and whole-text edits are checked against RegexMask. A rejected edit is
 * rolled back to _previousValue, and numeric text can be clamped to MinValue/MaxValue. Each edit
 * restarts a timer, and when the timer fires or focus leaves, OnCheckInput raises UserInputChanged
 * only if the text differs from _previousValue. The two suspend flags let programmatic writes
 * bypass OnTextChanged's checks or keep the _previousValue baseline unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using LanbeVio.Logics;
using DevExpress.Utils.Drawing.Helpers;
using TextBox = System.Windows.Forms.TextBox;

namespace LanbeVio.UiControls
{
	public class AvaTextBox : TextBox
	{
		private readonly Timer _mDelayedTextChangedTimer;

		private IButtonControl _acceptButton;

		private string _previousValue;

		private bool _suspendNextTextChange;

		private bool _suspendPreviousValueChange;
		private AvaErrorProvider _aep;

		public event EventHandler UserInputChanged;

		public int DecimalDigits { get; set; }

		public bool ForceNumber { get; set; }

		public string RegexMask { get; set; }

		public decimal MinValue { get; set; }

		public decimal MaxValue { get; set; }

		public bool RegexMaskDropWarningShown
		{
			get => _aep != null;
			// Setting true creates the error provider and false discards it, so warnings are shown
			// only while an instance exists; every _aep call is null-conditional for that reason.
			set => _aep = value ? new AvaErrorProvider {RightToLeft = true} : null;
		}

		public string RegexMaskDropWarningMessage { get; set; }

		public override string Text
		{
			get => base.Text;
			set
			{
				// Truncates to MaxLength, e.g. MaxLength 5 turns "abcdefg" into "abcde".
				if (value != null && value.Length > MaxLength)
					value = value[..MaxLength];
				// Set only when the text really changes, so the TextChanged raised by this write
				// skips the mask, clamp and timer logic in OnTextChanged.
				_suspendNextTextChange = (value ?? "") != base.Text;
				// While clamping or reformatting, the baseline is kept, so the later OnCheckInput
				// still sees the user's change.
				if (!_suspendPreviousValueChange)
					_previousValue = value;
				base.Text = value;
			}
		}

		public decimal DecimalValue
		{
			get => ConvertUtils.StringToDecimal(Text);
			set
			{
				// Ignored unless the box is numeric, i.e. DecimalDigits > 0 or ForceNumber is set.
				if (DecimalDigits == 0 && !ForceNumber)
					return;
				_suspendNextTextChange = true;
				Text = ConvertUtils.DecimalToString(value, DecimalDigits);
			}
		}

		public int DelayedTextChangedTimeout
		{
			get => _mDelayedTextChangedTimer.Interval;
			set => _mDelayedTextChangedTimer.Interval = value;
		}

		public AvaTextBox()
		{
			_mDelayedTextChangedTimer = new Timer();
			_mDelayedTextChangedTimer.Tick += HandleDelayedTextChangedTimerTick;
			_suspendNextTextChange = false;
			_previousValue = "";
			DelayedTextChangedTimeout = 3000;
			DecimalDigits = 0;
			RegexMaskDropWarningMessage = "Zeichen nicht erlaubt!";
			KeyDown += AvaTextBox_KeyDown;
		}

		/// <summary>
		/// Ctrl+C and Ctrl+X are handled here and marked handled, replacing the default copy; cut
		/// clears the selection only when editable.
		/// </summary>
		private void AvaTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				ConvertPotentialNumberToClipboard();
				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.X)
			{
				ConvertPotentialNumberToClipboard();
				if (!ReadOnly && Enabled)
					SelectedText = "";
				e.Handled = true;
			}
		}

		/// <summary>
		/// A selection that parses as a number is copied reformatted in the current culture;
		/// anything else is copied unchanged.
		/// </summary>
		private void ConvertPotentialNumberToClipboard()
		{
			if (string.IsNullOrEmpty(SelectedText))
				return;
			decimal res = ConvertUtils.StringToDecimal(SelectedText, out var ok);
			if (ok)
				Clipboard.SetText(res.ToString(CultureInfo.CurrentCulture));
			else
				Clipboard.SetText(SelectedText);
		}

		protected override void Dispose(bool disposing)
		{
			if (_mDelayedTextChangedTimer != null)
			{
				_mDelayedTextChangedTimer.Stop();
				if (disposing)
					_mDelayedTextChangedTimer.Dispose();
			}

			base.Dispose(disposing);
		}

		protected virtual void OnCheckInput(EventArgsTyped<string> e)
		{
			// After the check, the baseline becomes the current text, so a second tick or leave
			// without edits raises nothing.
			if (UserInputChanged != null && !ReadOnly && _previousValue != e.Value)
				UserInputChanged(this, e);
			_previousValue = Text;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Each typed character is tested alone, so the mask must match single characters; a
			// rejected key is swallowed and the caret moves to the end, and any exception from the
			// pattern is ignored.
			if (!string.IsNullOrEmpty(RegexMask) && !IsCommandKey(e.KeyChar))
				try
				{
					if (Regex.IsMatch(e.KeyChar.ToString(), RegexMask) == false)
					{
						_aep?.ClearError();
						e.Handled = true;
						Select(Text.Length, 0);
						_aep?.SetError(this, RegexMaskDropWarningMessage);
					}
				}
				catch (Exception)
				{
				}

			base.OnKeyPress(e);
		}
		/// <summary>
		/// Control characters such as backspace, and also space, are none of letter, digit, symbol
		/// or punctuation, so they bypass the mask.
		/// </summary>
		private static bool IsCommandKey(char eKeyChar)
		{
			return !char.IsLetterOrDigit(eKeyChar) && !char.IsSymbol(eKeyChar) && !char.IsPunctuation(eKeyChar);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (_suspendNextTextChange)
			{
				_suspendNextTextChange = false;
				return;
			}

			_aep?.ClearError();
			// The whole text is rechecked to catch pastes; restoring _previousValue goes through
			// the Text setter, so the nested TextChanged is skipped.
			if (RegexMask != null && string.IsNullOrEmpty(Text) == false && Regex.IsMatch(Text, RegexMask) == false)
			{
				Text = _previousValue;
				_aep?.SetError(this, RegexMaskDropWarningMessage);
			}

			_suspendPreviousValueChange = true;
			// A bound of 0 means no bound; with MaxValue 100, typing 150 becomes 100 formatted
			// with DecimalDigits.
			if (ForceNumber && decimal.TryParse(Text, out var num))
				if ((MinValue != 0) && (num < MinValue))
					Text = ConvertUtils.DecimalToString(MinValue, DecimalDigits);
				else if ((MaxValue != 0) && (num > MaxValue))
					Text = ConvertUtils.DecimalToString(MaxValue, DecimalDigits);
			_suspendPreviousValueChange = false;

			// Restarting the timer on every edit debounces UserInputChanged until typing pauses
			// for DelayedTextChangedTimeout.
			if (_mDelayedTextChangedTimer.Enabled)
				_mDelayedTextChangedTimer.Stop();
			_mDelayedTextChangedTimer.Start();
			base.OnTextChanged(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			// On leave, numeric text is reformatted to DecimalDigits without moving the baseline.
			if (DecimalDigits > 0 && !ReadOnly)
			{
				_suspendPreviousValueChange = true;
				DecimalValue = ConvertUtils.StringToDecimal(Text);
				_suspendPreviousValueChange = false;
			}

			if (_mDelayedTextChangedTimer.Enabled)
				_mDelayedTextChangedTimer.Stop();
			OnCheckInput(new EventArgsTyped<string>(Text));
			base.OnLeave(e);
			// Restores the form's accept button that OnEnter removed for multiline boxes.
			if (!Multiline || _acceptButton == null)
				return;
			if (GetParent(this) is Form f)
				f.AcceptButton = _acceptButton;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (!Multiline)
				return;
			// Removes the form's accept button while a multiline box has focus, so Enter inserts a
			// line break.
			if (GetParent(this) is Form f && f.AcceptButton != null)
			{
				_acceptButton = f.AcceptButton;
				f.AcceptButton = null;
			}
		}

		/// <summary>
		/// Returns the topmost ancestor, not the immediate parent.
		/// </summary>
		private static Control GetParent(Control c)
		{
			return c.Parent != null ? GetParent(c.Parent) : c;
		}

		private void HandleDelayedTextChangedTimerTick(object sender, EventArgs e)
		{
			((Timer) sender).Stop();
			OnCheckInput(new EventArgsTyped<string>(Text));
		}

		protected override void WndProc(ref Message m)
		{
			// For read-only boxes with a non-default ForeColor, the control paints itself between
			// BeginPaint and EndPaint, drawing the text in ForeColor; all other messages go to the
			// base handler.
			if (m.Msg == 0x000F /*WM_PAINT*/ && ReadOnly && ForeColor != SystemColors.WindowText)
			{
				var ps = new NativeMethods.PAINTSTRUCT();
				using (var g = Graphics.FromHdc(NativeMethods.BeginPaint(m.HWnd, ref ps)))
				{
					g.Clear(BackColor);
					TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, BackColor, TextFormatFlags.Default);
				}

				NativeMethods.EndPaint(m.HWnd, ref ps);
			}
			else
			{
				base.WndProc(ref m);
			}
		}
	}
}
