using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    /// <summary>
    /// Shared visual metrics for AVA forms.
    /// </summary>
    public static class AvaLayout
    {
        /// <summary>
        /// Text fonts are cached per style and size in hundredths of a point, so every control
        /// asking for the same size shares one Font instance.
        /// </summary>
        public const string StandardTextFontFamily = "Segoe UI";
        public const float StandardTextFontSize = 9.5f;
        public const int ControlHeight = 24;
        public const int OptionRowHeight = 26;
        public const int StandardRowHeight = 30;
        public const int GroupSelectorLabelRowHeight = 16;
        public const int GroupSelectorHeight = 46;
        public const int MultilineOptionRowHeight = 42;
        public const int GroupBoxVerticalChromeHeight = 24;
        public const int GroupSelectorGroupColumnWidth = 53;
        public const int GroupSelectorNavigationColumnWidth = 32;
        public const int ButtonWidthNarrow = 90;
        public const int ButtonWidth = 100;
        public const int ButtonWidthWide = 140;
        public const int ButtonWidthExtraWide = 180;
        public const int SelectorButtonWidth = 80;
        public const int StandardMarginSize = 3;
        public const int GroupBoxBottomContentClearance = 3;
        public const int OptionRowVerticalMarginSize = 0;
        public const int MultilineOptionRowVerticalMarginSize = 2;
        /// <summary>Extra spacing inside a two-column action command block.</summary>
        public const int SeparatedCommandGap = 6;

        /// <summary>
        /// If user32 lacks GetDpiForSystem, the call throws and ReadSystemDpi falls back to 96.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern uint GetDpiForSystem();

        /// <summary>Shared WinForms scale factor for Windows' current desktop DPI setting.</summary>
        public static float SystemDpiScale => SystemDpi / 96.0f;

        /// <summary>
        /// Returns the system DPI, or 96 when the API is missing or reports zero. Read once at type
        /// initialization.
        /// </summary>
        private static float ReadSystemDpi()
        {
            try
            {
                uint systemDpi = GetDpiForSystem();
                if (systemDpi > 0) return systemDpi;
            }
            catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException) { }
            return 96.0f;
        }

        public static readonly Padding StandardMargin = new(StandardMarginSize);
        public static readonly Padding PenButtonMargin = new(0, StandardMarginSize, 0, StandardMarginSize);
        public static readonly Padding OptionRowMargin = new(StandardMarginSize, OptionRowVerticalMarginSize, StandardMarginSize, OptionRowVerticalMarginSize);
        public static readonly Padding GroupSelectorCellMargin = new(2, 0, 2, 2);
        public static readonly Padding GroupBoxCellMargin = new(StandardMarginSize);
        public static readonly Padding GroupBoxContentPadding = new(StandardMarginSize, StandardMarginSize, StandardMarginSize, StandardMarginSize);

        /// <summary>
        /// Returns the platform-independent 4:3 size used by the unified
        /// form-icon buttons.
        /// </summary>
        public static readonly Size IconButton = new(32, 24);

        /// <summary>
        /// Returns the platform-independent image-first command button size.
        /// </summary>
        public static readonly Size ImageActionButton = new(80, 80);

        /// <summary>
        /// Keys use hundredths of a point so nearly equal float sizes share an entry; 9.5 pt
        /// becomes key 950. Cached fonts are never disposed.
        /// </summary>
        private static readonly ConcurrentDictionary<(FontStyle Style, int SizeInHundredths), Font> StandardTextFonts = new();
        /// <summary>
        /// Declared after StandardTextFonts, so static initialization order does not matter here,
        /// but any static field initializer that reads SystemDpi must come after this line.
        /// </summary>
        private static readonly float SystemDpi = ReadSystemDpi();

        /// <summary>
        /// AVA's shared text size expressed in WinForms form pixels for the control.
        /// Pass the same control down into helper methods used during InitializeComponent.
        /// </summary>
        public static float GetStandardTextFontSize(Control control) =>
            (float)Math.Round(StandardTextFontSize * GetDpi(control) / SystemDpi, 2);

        internal static void ApplyStandardTextFonts(Control? root)
        {
            if (root is null) return;
            ApplyStandardTextFonts(root, GetStandardTextFontSize(root));
        }

        /// <summary>
        /// Walks the whole control tree with one size computed from the root, so children on
        /// another DPI still get the root's size.
        /// </summary>
        private static void ApplyStandardTextFonts(Control root, float sizeInPoints)
        {
            if (UsesStandardTextFont(root) && !IsStandardTextFont(root.Font, sizeInPoints))
            {
                // Keeps the control's existing style (bold, italic) and only swaps family and
                // size.
                root.Font = GetStandardTextFont(root.Font?.Style ?? FontStyle.Regular, sizeInPoints);
            }

            // A label of fixed size keeps room for a line of its font: Mono draws a label's
            // lines only whole, so a label lower than its font showed nothing.
            if (root is Label { AutoSize: false } label && label.Height < label.Font.Height)
            {
                label.Height = label.Font.Height;
            }

            foreach (Control child in root.Controls)
            {
                ApplyStandardTextFonts(child, sizeInPoints);
            }

            // Labels of one line and fixed size that share a width make a column of captions; the
            // standard text font under Mono is wider than the font they were laid out for, so a
            // caption that no longer fits ("Positionsprei") widens its column to it.
            foreach (var column in root.Controls.OfType<Label>().Where(l => !l.AutoSize && l.Height < 2 * l.Font.Height).GroupBy(l => l.Width).ToList())
            {
                int width = column.Max(l => l.PreferredWidth);
                if (width > column.Key)
                    foreach (var caption in column) caption.Width = width;
            }
        }

        /// <summary>
        /// Only labels, check boxes, radio buttons and plain text boxes take the shared text font.
        /// Rich text boxes keep their own.
        /// </summary>
        internal static bool UsesStandardTextFont(Control control)
        {
            if (control is Label or CheckBox or RadioButton)
            {
                return true;
            }

            return control is TextBoxBase textBox and not RichTextBox;
        }

        internal static bool IsStandardTextFont(Control? control) =>
            control is not null && IsStandardTextFont(control.Font, GetStandardTextFontSize(control));

        public static Font GetStandardTextFont(Control control) =>
            GetStandardTextFont(control?.Font?.Style ?? FontStyle.Regular, GetStandardTextFontSize(control));

        /// <summary>
        /// The tolerance of 0.01 pt matches the hundredths rounding used for the cache key.
        /// </summary>
        internal static bool IsStandardTextFont(Font? font, float sizeInPoints) =>
            font is not null &&
            font.FontFamily.Name.Equals(StandardTextFontFamily, StringComparison.OrdinalIgnoreCase) &&
            Math.Abs(font.SizeInPoints - sizeInPoints) < 0.01f;

        /// <summary>
        /// Padding is always scaled. Docking and margins change only when the group box sits in a
        /// table cell and holds at least one inner TableLayoutPanel.
        /// </summary>
        internal static void ApplyStandardGroupBoxLayout(GroupBox groupBox)
        {
            groupBox.Padding = Scale(GroupBoxContentPadding, groupBox);

            if (groupBox.Parent is not TableLayoutPanel)
            {
                return;
            }

            List<TableLayoutPanel> internalLayouts = groupBox.Controls.OfType<TableLayoutPanel>().ToList();
            if (internalLayouts.Count == 0)
            {
                return;
            }

            groupBox.Dock = DockStyle.Fill;
            groupBox.Margin = Scale(GroupBoxCellMargin, groupBox);

            foreach (TableLayoutPanel layout in internalLayouts)
            {
                layout.Dock = DockStyle.Fill;
                // Inner layouts fill the group box with no margin, so only GroupBoxContentPadding
                // separates them from the frame.
                layout.Margin = Padding.Empty;
            }
        }

        private static Font GetStandardTextFont(FontStyle style, float sizeInPoints) =>
            StandardTextFonts.GetOrAdd((style, (int)Math.Round(sizeInPoints * 100)),
                key => new Font(StandardTextFontFamily, key.SizeInHundredths / 100.0f, key.Style, GraphicsUnit.Point));

        public static Size GetButtonSize(ButtonRole role) => role switch
        {
            ButtonRole.CommandNarrow => new Size(ButtonWidthNarrow, ControlHeight),
            ButtonRole.CommandWide => new Size(ButtonWidthWide, ControlHeight),
            ButtonRole.CommandExtraWide => new Size(ButtonWidthExtraWide, ControlHeight),
            ButtonRole.Selector => new Size(SelectorButtonWidth, ControlHeight),
            ButtonRole.Icon => IconButton,
            ButtonRole.ImageAction => ImageActionButton,
            _ => new Size(ButtonWidth, ControlHeight)
        };

        /// <summary>
        /// Adds StandardMarginSize on both sides. The default 100 px button needs a 106 px cell.
        /// </summary>
        public static int GetButtonCellWidth(ButtonRole role) => GetButtonSize(role).Width + 2 * StandardMarginSize;

        /// <summary>Cell width of a command button (OK, Cancel).</summary>
        public static int GetButtonCellWidth() => GetButtonCellWidth(ButtonRole.Command);

        /// <summary>
        /// Any row height from 22 to 34 inclusive becomes 30, so rows of slightly different heights
        /// line up. Values outside that range pass through unchanged.
        /// </summary>
        public static float SnapRowHeight(float height) => height is >= 22 and <= 34
            ? StandardRowHeight
            : height;

        /// <summary>
        /// True when the table cell, not the control, sets its width or height through opposing
        /// anchors.
        /// </summary>
        internal static bool HasCellOwnedBounds(Control? control) =>
            control?.Parent is TableLayoutPanel &&
            (HasOpposingAnchors(control, AnchorStyles.Left, AnchorStyles.Right) ||
             HasOpposingAnchors(control, AnchorStyles.Top, AnchorStyles.Bottom));

        internal static int GetCenteredTableCellY(Control? control, int controlHeight, int fallbackY)
        {
            // Only undocked controls with neither Top nor Bottom anchor are centered by hand.
            // Others keep fallbackY.
            if (control?.Parent is not TableLayoutPanel layout ||
                control.Dock != DockStyle.None ||
                (control.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) != AnchorStyles.None)
            {
                return fallbackY;
            }

            TableLayoutPanelCellPosition position = layout.GetPositionFromControl(control);
            int[] rowHeights = layout.GetRowHeights();
            if (position.Row < 0 || position.Row >= rowHeights.Length) return fallbackY;

            int rowSpan = Math.Max(1, layout.GetRowSpan(control));
            int rowTop = layout.DisplayRectangle.Top + rowHeights.Take(position.Row).Sum();
            int cellHeight = rowHeights.Skip(position.Row).Take(rowSpan).Sum();
            // A 30 px row with a 24 px control gives offset 3. A control taller than its cell is
            // pinned to the row top.
            return rowTop + Math.Max(0, (cellHeight - controlHeight) / 2);
        }

        private static bool HasOpposingAnchors(Control control, AnchorStyles first, AnchorStyles second) =>
            (control.Anchor & (first | second)) == (first | second);

        /// <summary>
        /// CSS-style `1px` values advertised by WinForms have already been multiplied by
        /// the system DPI. Convert such logical values back to raw form pixels before
        /// WinForms applies its own DPI scaling.
        /// </summary>
        public static int Scale(int logicalPixels, Control? control) =>
            Math.Max(1, (int)(logicalPixels * GetScaleFactor(control) + 0.5f));

        /// <summary>
        /// Never below 96. With a scale factor of 1.5 this gives 144.
        /// </summary>
        internal static int GetDpi(Control? control) =>
            Math.Max(96, (int)(96 * GetScaleFactor(control) + 0.5f));

        /// <summary>
        /// Converts logical container padding to the raw form pixels used by WinForms
        /// for the live scaling factor. The bottom/right edges receive any division
        /// remainder, so floating-point rounding cannot leave a mismatched clearance.
        /// </summary>
        public static Padding Scale(Padding logicalPadding, Control? control)
        {
            // Totals are scaled and then split, so the pair always sums to the scaled total. At
            // 1.25, a logical 3+3 gives left 4 (3.75 rounded) and right 4 (8 − 4).
            int left = ScalePadding(logicalPadding.Left, control);
            int top = ScalePadding(logicalPadding.Top, control);

            return new Padding(
                left,
                top,
                Math.Max(0, ScalePadding(logicalPadding.Horizontal, control) - left),
                Math.Max(0, ScalePadding(logicalPadding.Vertical, control) - top));
        }

        private static int ScalePadding(int logicalPixels, Control? control) =>
            Math.Max(0, (int)(logicalPixels * GetScaleFactor(control) + 0.5f));

        private static float GetScaleFactor(Control? control)
        {
            // An AvaForm's live scale factor wins over the control's DeviceDpi. A non-positive
            // width counts as 1.
            if (control?.FindForm() is AvaForm avaForm)
            {
                return avaForm.CurrentScaleFactor.Width > 0 ? avaForm.CurrentScaleFactor.Width : 1.0f;
            }

            if (control?.GetDeviceDpi() is int dpi and > 0)
            {
                return dpi / 96.0f;
            }

            return 1.0f;
        }
    }
}
