/*
 * Builds a message box dialog as a form. The constructor turns the requested button set into
 * result and resource-key pairs, then lays out an optional system icon, the message label and a
 * row of buttons in a two-by-two table, and picks the accept and cancel buttons. When shown, the
 * dialog moves over its owner control if one was given, focuses the default button and plays the
 * system sound that matches the icon. Closing from the title bar is refused unless the button set
 * contains OK or Cancel, and the icon bitmap it creates is released on disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    internal sealed class AvaMessageBoxDialog : AvaForm
    {
        /// <summary>
        /// Used three ways: as the form padding, as the gap between the icon and the text, and as
        /// the gap above the button row.
        /// </summary>
        private const int DialogPadding = 12;
        /// <summary>
        /// Caps the label width; the zero height in its MaximumSize lets long text wrap onto more
        /// lines instead of widening the dialog.
        /// </summary>
        private const int MessageMaximumWidth = 560;
        private const int IconSize = 32;
        
        /// <summary>
        /// Read only when the dialog is shown, for centering; when it is null the form keeps its
        /// CenterScreen placement.
        /// </summary>
        private readonly IWin32Window _requestedOwner;
        private readonly List<AvaButton> _messageButtons = [];
        /// <summary>
        /// Set once in the constructor; YesNo gives false, so the title-bar close is refused for
        /// that set.
        /// </summary>
        private readonly bool _allowUserClose;
        private readonly MessageBoxIcon _messageIcon;
        /// <summary>
        /// Created in CreateLayout and owned by the dialog, which disposes it in Dispose.
        /// </summary>
        private Bitmap _iconBitmap;

        /// <summary>
        /// Buttons in display order, which is the order GetButtonDefinitions returns.
        /// </summary>
        internal IReadOnlyList<AvaButton> MessageButtons => _messageButtons;
        
        internal AvaMessageBoxDialog
        (
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton,
            MessageBoxOptions options,
            IWin32Window owner = null
        ) : base(false)
        {
            _requestedOwner = owner;
            _messageIcon = icon;

            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ControlBox = true;
            Font = new Font("Segoe UI", 9.5F, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(320, 140);
            Padding = new Padding(DialogPadding);
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = caption ?? string.Empty;

            // RtlReading switches both the text direction and the mirrored layout, so the icon
            // column and the buttons move to the other side.
            var rightToLeft = (options & MessageBoxOptions.RtlReading) != 0;
            RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No;
            RightToLeftLayout = rightToLeft;

            var buttonDefinitions = GetButtonDefinitions(buttons);
            // True when any button returns OK or Cancel.
            _allowUserClose = buttonDefinitions.Exists(definition => definition.Result is DialogResult.OK or DialogResult.Cancel);
            // A null message becomes empty text; RightAlign only changes how the label aligns its
            // text.
            Controls.Add(CreateLayout(text ?? string.Empty, icon, buttonDefinitions, defaultButton, (options & MessageBoxOptions.RightAlign) != 0));
        }

        private Control CreateLayout
        (
            string text,
            MessageBoxIcon icon,
            List<ButtonDefinition> buttonDefinitions,
            MessageBoxDefaultButton defaultButton,
            bool rightAlign
        )
        {
            var layout = new TableLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                ColumnCount = 2,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                RowCount = 2
            };
            // Both columns and both rows auto-size, so column 0 shrinks to nothing when no icon is
            // added.
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var label = new Label
            {
                Anchor = AnchorStyles.None,
                AutoSize = true,
                Margin = icon == MessageBoxIcon.None ? Padding.Empty : new Padding(DialogPadding, 0, 0, 0),
                MaximumSize = new Size(MessageMaximumWidth, 0),
                Text = text,
                TextAlign = rightAlign ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter
            };

            if (icon != MessageBoxIcon.None)
            {
                // GetSystemIcon returns null for values outside its four mapped icons; the
                // PictureBox is still added at 32 by 32, just without an image.
                _iconBitmap = GetSystemIcon(icon)?.ToBitmap();
                layout.Controls.Add(new PictureBox
                {
                    Image = _iconBitmap,
                    Margin = Padding.Empty,
                    Size = new Size(IconSize, IconSize),
                    SizeMode = PictureBoxSizeMode.Zoom
                }, 0, 0);
            }

            // The label and the buttons sit in column 1, with no span: Mono's table sizes its
            // auto-size columns without spanning controls, which left an icon-less box 28 pixels
            // wide. Without an icon column 0 is empty, so the label is centered across the width.
            layout.Controls.Add(label, 1, 0);

            // Anchored to the bottom right of cell (1,1); left-to-right flow with no wrapping
            // keeps every button on one row in definition order.
            var buttonsPanel = new FlowLayoutPanel
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.LeftToRight,
                Margin = new Padding(0, DialogPadding, 0, 0),
                WrapContents = false
            };

            for (var index = 0; index < buttonDefinitions.Count; index++)
            {
                var buttonDefinition = buttonDefinitions[index];
                var button = new AvaButton
                {
                    DialogResult = buttonDefinition.Result,
                    Role = ButtonRole.Command,
                    Text = AvaMessageBox.GetButtonText(buttonDefinition.ResourceKey),
                    UseVisualStyleBackColor = true
                };

                _messageButtons.Add(button);
                buttonsPanel.Controls.Add(button);

                // Escape maps to the Cancel button, or to the lone OK button of an OK-only box;
                // YesNo and AbortRetryIgnore get no CancelButton.
                if (buttonDefinition.Result == DialogResult.Cancel ||
                    buttonDefinitions.Count == 1 && buttonDefinition.Result == DialogResult.OK)
                    CancelButton = button;
            }

            // Example: YesNo with Button3 requests index 2, which is clamped to min(2, 1) = 1, the
            // No button.
            var defaultButtonIndex = GetDefaultButtonIndex(defaultButton, _messageButtons.Count);
            AcceptButton = _messageButtons[defaultButtonIndex];
            // Puts the default button first in the tab order.
            _messageButtons[defaultButtonIndex].TabIndex = 0;
            layout.Controls.Add(buttonsPanel, 1, 1);
            return layout;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after the form has auto-sized, so the Width and Height used for centering are
            // final.
            CenterOnRequestedOwner();
            (AcceptButton as Control)?.Select();
            PlayMessageSound(_messageIcon);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user-initiated close with no result yet is refused; a button click sets
            // DialogResult first, so it passes.
            if (e.CloseReason == CloseReason.UserClosing &&
                DialogResult == DialogResult.None &&
                !_allowUserClose)
            {
                e.Cancel = true;
                return;
            }

            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Set to null so a second Dispose call does not dispose it again.
                _iconBitmap?.Dispose();
                _iconBitmap = null;
            }

            base.Dispose(disposing);
        }

        private void CenterOnRequestedOwner()
        {
            // Only an undisposed Control owner is used; any other IWin32Window leaves the form
            // where StartPosition put it.
            if (_requestedOwner is not Control { IsDisposed: false } owner) return;

            var ownerBounds = owner.RectangleToScreen(owner.ClientRectangle);
            // Example: an owner client area at screen (100,100) that is 800 by 600, with a 400 by
            // 200 dialog, gives (300,300); a dialog larger than its owner gets negative offsets
            // and overhangs it.
            Location = new Point(
                ownerBounds.Left + (ownerBounds.Width - Width) / 2,
                ownerBounds.Top + (ownerBounds.Height - Height) / 2);
        }

        /// <summary>
        /// The keys are passed to AvaMessageBox.GetButtonText for the button captions; any other
        /// enum value throws.
        /// </summary>
        private static List<ButtonDefinition> GetButtonDefinitions(MessageBoxButtons buttons)
        {
            return buttons switch
            {
                MessageBoxButtons.OK =>
                [
                    new ButtonDefinition(DialogResult.OK, "ButtonOK")
                ],
                MessageBoxButtons.OKCancel =>
                [
                    new ButtonDefinition(DialogResult.OK, "ButtonOK"),
                    new ButtonDefinition(DialogResult.Cancel, "ButtonCancel")
                ],
                MessageBoxButtons.AbortRetryIgnore =>
                [
                    new ButtonDefinition(DialogResult.Abort, "ButtonAbort"),
                    new ButtonDefinition(DialogResult.Retry, "ButtonRetry"),
                    new ButtonDefinition(DialogResult.Ignore, "ButtonIgnore")
                ],
                MessageBoxButtons.YesNoCancel =>
                [
                    new ButtonDefinition(DialogResult.Yes, "ButtonYes"),
                    new ButtonDefinition(DialogResult.No, "ButtonNo"),
                    new ButtonDefinition(DialogResult.Cancel, "ButtonCancel")
                ],
                MessageBoxButtons.YesNo =>
                [
                    new ButtonDefinition(DialogResult.Yes, "ButtonYes"),
                    new ButtonDefinition(DialogResult.No, "ButtonNo")
                ],
                MessageBoxButtons.RetryCancel =>
                [
                    new ButtonDefinition(DialogResult.Retry, "ButtonRetry"),
                    new ButtonDefinition(DialogResult.Cancel, "ButtonCancel")
                ],
                _ => throw new ArgumentOutOfRangeException(nameof(buttons), buttons, null)
            };
        }

        private static int GetDefaultButtonIndex(MessageBoxDefaultButton defaultButton, int buttonCount)
        {
            var selectedIndex = defaultButton switch
            {
                MessageBoxDefaultButton.Button1 => 0,
                MessageBoxDefaultButton.Button2 => 1,
                MessageBoxDefaultButton.Button3 => 2,
                // Button4 (0x300) exists only in newer Windows Forms.
                (MessageBoxDefaultButton)0x300 => 3,
                _ => throw new ArgumentOutOfRangeException(nameof(defaultButton), defaultButton, null)
            };

            // Clamps the index to the last button, so asking for a higher button than exists never
            // indexes past the list.
            return Math.Min(selectedIndex, buttonCount - 1);
        }

        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            return icon switch
            {
                MessageBoxIcon.Error => SystemIcons.Error,
                MessageBoxIcon.Question => SystemIcons.Question,
                MessageBoxIcon.Warning => SystemIcons.Warning,
                MessageBoxIcon.Information => SystemIcons.Information,
                _ => null
            };
        }

        private static void PlayMessageSound(MessageBoxIcon icon)
        {
            // Icons without a case, including None, play no sound.
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    SystemSounds.Hand.Play();
                    break;
                case MessageBoxIcon.Question:
                    SystemSounds.Question.Play();
                    break;
                case MessageBoxIcon.Warning:
                    SystemSounds.Exclamation.Play();
                    break;
                case MessageBoxIcon.Information:
                    SystemSounds.Asterisk.Play();
                    break;
            }
        }

        /// <summary>
        /// Pairs the result a button returns with the resource key used for its caption.
        /// </summary>
        private sealed record ButtonDefinition(DialogResult Result, string ResourceKey);
    }
}
