/*
 * Measures text for layout. GetStringSize does all the measuring with TextRenderer, in display
 * pixels or, for GraphicsUnit.Millimeter, in tenths of a millimetre, and then adds padding. Every
 * other method passes through it, choosing unit and padding, taking the widest of several strings,
 * or scaling the width by 1.25 or 1.5. Measuring moves onto the UI thread when the first live open
 * form needs an Invoke, so worker-thread callers get the same result. The decimal and point
 * helpers convert other sizes into the same tenth-of-millimetre integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Lb;
using DalneTra;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;

namespace LanbeVio.Logics
{
    public static class PrintUtils
    {
        /// <summary>
        /// To be used for string length preparation for designer, screen
        /// </summary>
        public static Size GetStringSize(string text, Font font, GraphicsUnit gu, Int32 horizontalPadding = 12, Int32 verticalPadding = 4)
        {
            // Under Mono text is measured by pango, which is not thread-safe: a report laid out on a
            // worker thread measures on the UI thread, beside the windows' own drawing.
            var ui = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed);
            // When no form with a live handle exists, ui is null and the measuring runs on the
            // calling thread; otherwise the same call is repeated on the form's thread and its
            // result returned.
            if (ui is { InvokeRequired: true })
                return (Size)ui.Invoke(new Func<Size>(() => GetStringSize(text, font, gu, horizontalPadding, verticalPadding)));

            Size measures;

            if (gu == GraphicsUnit.Millimeter)
            {
                float dpi = GetScreenDpi();
                // Enlarging the font by 254/dpi makes the pixel result count tenths of a
                // millimetre: text one inch wide measures dpi pixels normally and 254 pixels after
                // scaling; at 96 dpi the factor is about 2.65.
                float scale = 254 / dpi;
                font = new Font(font.FontFamily, font.Size * scale, font.Style);
            }

            // NoPrefix measures an ampersand as a literal character instead of treating it as a
            // mnemonic marker.
            measures = TextRenderer.MeasureText(
                text,
                font,
                new Size(int.MaxValue, int.MaxValue),
                TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix
            );

            // Prepare return value for printing
            if (gu == GraphicsUnit.Millimeter)
            {
                // With dpi fixed at 10, the divide and multiply cancel, so this step only rounds
                // width and height up to whole units.
                float dpi = 254 / 25.4f;
                measures.Width = (int)Math.Ceiling(measures.Width / dpi * 10);
                measures.Height = (int)Math.Ceiling(measures.Height / dpi * 10);
            }

            // A zero width, as for empty text, gets no padding in either direction.
            if (measures.Width != 0)
            {
                measures.Width += horizontalPadding;
                measures.Height += verticalPadding;
            }

            return measures;
        }

        private static float GetScreenDpi()
        {
            // A Graphics made from a zero window handle refers to the screen, so DpiX is the
            // screen's horizontal resolution.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX;
            }
        }

        #region For Print
        /// <summary>
        /// To be used for string max length preparation
        /// </summary>
        public static Int32 GetStringLength(PosNumberStructureItemSize pnsItemSize, Font font)
        {

            if (pnsItemSize == null)
            {
                return 0;
            }

            // The widest of the default value and every listed value wins, each measured in tenths
            // of a millimetre with 4 units of padding on each axis.
            int maxLength = GetStringSize(pnsItemSize.GetStructureDefaultValue(), font, GraphicsUnit.Millimeter, 4, 4).Width;
            foreach (string value in pnsItemSize.Values)
            {
                int lenght = GetStringSize(value, font, GraphicsUnit.Millimeter, 4, 4).Width;
                if (lenght > maxLength)
                {
                    maxLength = lenght;
                }
            }

            return maxLength;
        }

        public static Int32 GetStringLength(string text, Font font, Int32 horizontalPadding = 12, Int32 verticalPadding = 4) => GetStringSize(text, font, GraphicsUnit.Millimeter, horizontalPadding, verticalPadding).Width;

        /// <summary>
        /// The padded width is scaled in decimal and truncated: 101 becomes 126.25 and then 126.
        /// </summary>
        public static Int32 GetStringLength125(string text, Font font) => (Int32)(GetStringSize(text, font, GraphicsUnit.Millimeter, 12, 4).Width * 1.25m);
        public static Int32 GetStringLength150(string text, Font font) => (Int32)(GetStringSize(text, font, GraphicsUnit.Millimeter, 12, 4).Width * 1.5m);

        /// <summary>
        /// The appended W widens the result by the width of one capital letter on top of the 6 by 2
        /// pixel padding.
        /// </summary>
        public static Int32 GetStringLengthDisplay(string text, Font font)
            => GetStringSize(text + "W", font, GraphicsUnit.Display, 6, 2).Width;

        /// <summary>
        /// min acts as a floor: with min 80 and a measured 50 the result is 80.
        /// </summary>
        public static Int32 GetStringLengthDisplay(string text, Font font, Int32 min)
            => Math.Max(min, GetStringLengthDisplay(text, font));

        public static Int32 GetStringLengthDisplayNoSpacing(string text, Font font)
            => GetStringSize(text, font, GraphicsUnit.Display, 12, 4).Width;

        /// <summary>
        /// An empty array yields 0; otherwise the widest entry wins, each measured as in
        /// GetStringLengthDisplay, including the extra W.
        /// </summary>
        public static Int32 GetStringLengthDisplay(string[] text, Font font)
        {
            Int32 len = 0;
            foreach (var t in text)
            {
                Int32 newLen = GetStringLengthDisplay(t, font);
                if (newLen > len)
                {
                    len = newLen;
                }
            }
            return len;
        }

        public static Int32 GetStringLengthDisplay(string[] text, Font font, Int32 min)
            => Math.Max(min, GetStringLengthDisplay(text, font));

        /// <summary>
        /// The height comes from a fixed sample string, so one font always gives one line height
        /// whatever text is later shown.
        /// </summary>
        public static Int32 GetStringHeight(Font font)
            => GetStringSize("yqpgÖÄÜTZ", font, GraphicsUnit.Millimeter, 12, 4).Height;

        public static Int32 GetStringHeightDisplay(Font font)
            => GetStringSize("yqpgÖÄÜTZ", font, GraphicsUnit.Display).Height;
        #endregion


        /// <summary>
        /// Gibt die maximale Länge der Zeichenketten zurück
        /// </summary>
        /// <param name="values">Zu messende Zeichenketten</param>
        /// <param name="font">Schriftart</param>
        public static Int32 GetMaxLengthFromListOfString(List<string> values, Font font)
        {
            if (values == null || values.Count == 0) return 0;
            // Appending 0 keeps Max defined when every entry is null, so it returns 0 then instead
            // of throwing.
            return Enumerable.Concat(
                values.Where(s => s != null)
                      .Select(s => GetStringLength(s, font)),
                new[] { 0 }
            ).Max();
        }

        /// <summary>
        /// Gibt die maximale Länge der Zeichenketten zurück
        /// </summary>
        /// <param name="values">Zu messende Zeichenketten</param>
        /// <param name="font">Schriftart</param>
        public static Int32 GetMaxLengthFromListOfString125(List<string> values, Font font)
        {
            // Same as GetMaxLengthFromListOfString, except that each width is scaled by 1.25.
            return Enumerable.Concat(
                values.Where(s => s != null)
                      .Select(s => GetStringLength125(s, font)),
                new[] { 0 }
            ).Max();
        }

        /// <summary>
        /// Gibt die maximale Länge der Zeichenketten zurück
        /// </summary>
        /// <param name="values">Zu messende Zeichenketten</param>
        /// <param name="font">Schriftart</param>
        public static Int32 GetMaxLengthFromListOfString150(List<string> values, Font font)
        {
            return Enumerable.Concat(
                values.Where(s => s != null)
                      .Select(s => GetStringLength150(s, font)),
                new[] { 0 }
            ).Max();
        }

        /// <summary>
        /// Multiplies by 10 and truncates, e.g. 2.5 becomes 25 and 2.57 also becomes 25;
        /// SizeIntToDecimal divides by 10 to go back.
        /// </summary>
        public static int DecimalToSizeInt(this decimal val)
        {
            return (int)((double)val * 10);
        }

        public static decimal SizeIntToDecimal(int val)
        {
            return val / 10.0M;
        }

        public static Int32 PointsToReport(decimal pts)
        {
            // Points go to DevExpress document units, truncated to a whole unit, then to
            // hundredths of a millimetre; dividing by 10 gives the same tenths that GetStringSize
            // uses.
            return (int)(DevExpress.Office.Utils.Units.DocumentsToHundredthsOfMillimeter((int)DevExpress.Office.Utils.Units.PointsToDocumentsF((float)pts)) / 10);
        }
    }
}
