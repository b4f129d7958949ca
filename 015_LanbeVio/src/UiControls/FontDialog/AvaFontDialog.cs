/*
 * Edits a print format's font, color and vertical spacings in a modal form with a live preview
 * label. InitData takes a mode and a format object, shows or hides the strikeout box, the spacing
 * group and the formatting group for that mode, then loads the values through the public
 * properties. Changes to font family, size list, size text, style check boxes or color lead to
 * UpdateSampleText, which rebuilds the preview label's font, and SelectedFont later reads that
 * font back. _suspendListChanged mutes family-change events while the SelectedFont setter fills
 * the controls.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Logics;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LanbeVio.UiControls.FontDialog
{
    public partial class AvaFontDialog : AvaForm
    {
        /// <summary>
        /// The family-change handler is attached after InitializeComponent, because lstFont only
        /// exists from then on.
        /// </summary>
        public AvaFontDialog(DataControl dc) : base(dc)
        {
            InitializeComponent();
            lstFont.SelectedFontFamilyChanged += new EventHandler(lstFont_SelectedFontFamilyChanged);
        }

        /// <summary>
        /// Read by the spacing getters and by UpdateSampleText to decide whether the controls and
        /// style check boxes count.
        /// </summary>
        PrintFormatObject.FontType _mode;
        /// <summary>
        /// Call this before showing the dialog. The spacing values are written to NumericUpDowns
        /// with range 0 to 80, so a value outside it throws ArgumentOutOfRangeException.
        /// </summary>
        public void InitData(PrintFormatObject.FontType mode, PrintFormatObject fpo)
        {
            _mode = mode;

            SuspendLayout();
            // The strikeout box is shown only for NormalWithStrikeout, the spacing group only for
            // the two Richtext modes, its before-text row only for Richtext, and the style group
            // only for the two Normal modes.
            this.checkBoxStrikeout.Visible = mode == PrintFormatObject.FontType.NormalWithStrikeout;
            this.groupBoxLineSpacing.Visible = _mode == PrintFormatObject.FontType.Richtext ||
                _mode == PrintFormatObject.FontType.RichtextInternal;
            this.labelSpacingBeforeText.Visible = numericUpDownBeforeText.Visible = _mode == PrintFormatObject.FontType.Richtext;
            this.groupBoxFormatting.Visible = _mode == PrintFormatObject.FontType.Normal ||
                _mode == PrintFormatObject.FontType.NormalWithStrikeout;
            ResumeLayout(false);
            PerformLayout();

            // The title is the resource string "FontTitle" followed by the format's name.
            this.Text = (new ComponentResourceManager(typeof(AvaFontDialog))).GetString("FontTitle") + fpo.Name;
            this.SelectedFont = (Font)fpo.Font;
            this.Color = fpo.Color;
            this.SpacingFront = fpo.SpacingFront;
            this.SpacingBack = fpo.SpacingBack;
            this.SpacingParagraph = fpo.SpacingParagraph;
            this.SpacingListEntry = fpo.SpacingListEntries;
            this.SpacingTableRows = fpo.SpacingTableRows;

            ResumeLayout(false);
            PerformLayout();
            this.lstFont.Refresh();
        }

        private void AvaFontDialog_Load(object sender, EventArgs e)
        {

        }

        private void CheckBox_CheckChanged(object sender, EventArgs e)
        {
            UpdateSampleText();
        }

        /// <summary>
        /// With IgnoreSizeMaximum the size comes from the typed text, because the preview is capped
        /// at 36: text "48" gives a 36 pt label but a 48 pt result.
        /// </summary>
        public Font SelectedFont
        {
            get
            {
                if (IgnoreSizeMaximum)
                {
                    int size = Logics.ConvertUtils.StringToInt(this.txtSize.Text);
                    return new Font(this.lblSampleText.Font.FontFamily, size, this.lblSampleText.Font.Style);
                }
                else
                {
                    return this.lblSampleText.Font;
                }
            }

            // The flag stops lstFont's family event from redrawing the preview halfway through.
            // Invariant culture writes 10.5f as "10.5", matching the single '.' that
            // txtSize_KeyDown allows. The final explicit TextChanged call syncs the size list and
            // redraws the preview once every field is set.
            set
            {
                _suspendListChanged = true;
                this.lstFont.AddFontToRecent(value.FontFamily);
                this.lstFont.SelectedFontFamily = value.FontFamily;
                this.checkBoxBold.Checked = value.Style.HasFlag(FontStyle.Bold);
                this.checkBoxItalic.Checked = value.Style.HasFlag(FontStyle.Italic);
                this.checkBoxUnderline.Checked = value.Style.HasFlag(FontStyle.Underline);
                this.checkBoxStrikeout.Checked = value.Style.HasFlag(FontStyle.Strikeout);
                this.txtSize.Text = value.Size.ToString(System.Globalization.CultureInfo.InvariantCulture);
                _suspendListChanged = false;
                this.txtSize_TextChanged(this.txtSize, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes straight through to the color picker; UpdateSampleText reads it for the preview
        /// ForeColor.
        /// </summary>
        public Color Color
        {
            get
            {
                return this.colorEdit.Color;
            }

            set
            {
                this.colorEdit.Color = value;
            }
        }

        /// <summary>
        /// In Normal mode the spacing getters ignore the controls and return this form's own font
        /// size (not the selected font). If that is 9 pt, this returns 9 and SpacingParagraph
        /// returns 4.5. NormalWithStrikeout still reads the controls.
        /// </summary>
        public float SpacingFront
        {
            get
            {
                if (_mode == PrintFormatObject.FontType.Normal) return this.Font.SizeInPoints;
                else return (float)this.numericUpDownBeforeText.Value;
            }

            // The float is cast to decimal, so it must lie within the control's 0 to 80 range.
            set
            {
                this.numericUpDownBeforeText.Value = (decimal)value;
            }
        }

        public float SpacingBack
        {
            get
            {
                if (_mode == PrintFormatObject.FontType.Normal) return this.Font.SizeInPoints;
                else return (float)this.numericUpDownAfterText.Value;
            }

            set
            {
                this.numericUpDownAfterText.Value = (decimal)value;
            }
        }

        public float SpacingParagraph
        {
            get
            {
                if (_mode == PrintFormatObject.FontType.Normal) return this.Font.SizeInPoints / 2;
                else return (float)this.numericUpDownParagraph.Value;
            }

            set
            {
                this.numericUpDownParagraph.Value = (decimal)value;
            }
        }

        public float SpacingListEntry
        {
            get
            {
                if (_mode == PrintFormatObject.FontType.Normal) return this.Font.SizeInPoints;
                else return (float)this.numericUpDownList.Value;
            }

            set
            {
                this.numericUpDownList.Value = (decimal)value;
            }
        }

        public float SpacingTableRows
        {
            get
            {
                if (_mode == PrintFormatObject.FontType.Normal) return this.Font.SizeInPoints;
                else return (float)this.numericUpDownTable.Value;
            }

            set
            {
                this.numericUpDownTable.Value = (decimal)value;
            }
        }

        bool _suspendListChanged = false;
        /// <summary>
        /// When true, sizes above 36 are accepted without a warning, and SelectedFont returns the
        /// typed size instead of the capped preview size.
        /// </summary>
        public bool IgnoreSizeMaximum = false;

        private void lstFont_SelectedFontFamilyChanged(object sender, EventArgs e)
        {
            if (_suspendListChanged) { return; }

            this.UpdateSampleText();
        }

        /// <summary>
        /// The null check covers ClearSelected calls from txtSize_TextChanged. Writing the text
        /// also raises TextChanged, so the preview may be rebuilt twice.
        /// </summary>
        private void lstSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstSize.SelectedItem != null)
            {
                this.txtSize.Text = this.lstSize.SelectedItem.ToString() ?? "";
                UpdateSampleText();
            }
        }

        private void txtSize_TextChanged(object sender, EventArgs e)
        {
            // The list is synced only for text of two or more characters whose integer part is an
            // item, so single-digit text such as "8" clears the selection.
            if (txtSize.Text.Length >= 2 && this.lstSize.Items.Contains(((int)txtSize.DecimalValue).ToString()))
            {
                lstSize.SelectedItem = txtSize.Text;
            }
            else
            {
                lstSize.ClearSelected();
            }

            // This skips the preview while a one-character value of 0 to 2 is typed, such as the
            // "1" of "12", which would otherwise trigger the minimum-size warning. "5" passes
            // because 5 > 2.
            if (this.txtSize.Text.Length > 1 || this.txtSize.DecimalValue > 2)
            {
                UpdateSampleText();
            }
        }

        /// <summary>
        /// Leaving the box forces the update that TextChanged skipped, so "1" is clamped to 3 here.
        /// </summary>
        private void txtSize_Leave(object sender, EventArgs e)
        {
            UpdateSampleText();
        }

        private void txtSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData includes modifiers, so only the unmodified keys listed pass. Shifted digits,
            // numpad digits and Ctrl shortcuts fall into default and are suppressed.
            switch (e.KeyData)
            {
                case Keys.Back:
                    break;
                case Keys.Return:
                    break;
                case Keys.Escape:
                    break;
                case Keys.Delete:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
                case Keys.Left:
                    break;
                case Keys.Right:
                    break;
                case Keys.OemPeriod:
                    //Prevent multiple commas
                    if (this.txtSize.Text.Contains('.')) { e.SuppressKeyPress = true; e.Handled = true; }
                    break;
                case Keys.Decimal:
                    //Prevent multiple commas
                    if (this.txtSize.Text.Contains('.')) { e.SuppressKeyPress = true; e.Handled = true; }
                    break;
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                    break;
                default:
                    e.SuppressKeyPress = true; e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Does nothing without a selected family or size text. Sizes are clamped to 3 through 36.
        /// Above 36 with IgnoreSizeMaximum, the preview silently uses 36 and the text is kept.
        /// </summary>
        private void UpdateSampleText()
        {
            if (lstFont.SelectedFontFamily == null || string.IsNullOrEmpty(this.txtSize.Text))
            {
                return;
            }

            decimal newSize = txtSize.DecimalValue;

            if (newSize > 36)
            {
                newSize = 36.0M;
                if (!IgnoreSizeMaximum)
                {
                    FormUtils.ShowMessageBoxWarning("Schriftgröße kann nicht größer als 36 pt gewählt werden");
                    // Rewriting the text re-enters through txtSize_TextChanged. "40" becomes "36",
                    // which passes the checks, so this method runs again with an in-range value.
                    this.txtSize.Text = ((int)newSize).ToString();
                }
            }
            else if (newSize < 3)
            {
                newSize = 3.0M;
                FormUtils.ShowMessageBoxWarning("Schriftgröße kann nicht kleiner als 3 pt gewählt werden");
                this.txtSize.Text = ((int)newSize).ToString();
            }

            Font originalFont = new Font(lblSampleText.Font, FontStyle.Regular);
            FontStyle style = FontStyle.Regular;

            // In Richtext modes the check boxes are hidden and the preview stays regular whatever
            // they hold.
            if (_mode == PrintFormatObject.FontType.Normal || _mode == PrintFormatObject.FontType.NormalWithStrikeout)
            {
                if (checkBoxBold.Checked) style = style | FontStyle.Bold;
                if (checkBoxItalic.Checked) style = style | FontStyle.Italic;
                if (checkBoxUnderline.Checked) style = style | FontStyle.Underline;
                if (checkBoxStrikeout.Checked) style = style | FontStyle.Strikeout;
            }

            lblSampleText.Font = new Font(lstFont.SelectedFontFamily, (float)newSize, style);
            lblSampleText.ForeColor = this.Color;

            originalFont.Dispose();
        }

        /// <summary>
        /// The OK button's DialogResult closes the form; this click only records the chosen family
        /// among the recent fonts.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.lstFont.AddSelectedFontToRecent();
        }

        /// <summary>
        /// A color change redraws the preview so ForeColor picks up the new color.
        /// </summary>
        private void colorEdit_EditValueChanged(object sender, EventArgs e)
        {
            UpdateSampleText();
        }
    }
}
