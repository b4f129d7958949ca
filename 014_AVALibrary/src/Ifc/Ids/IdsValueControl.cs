/*
 * Edits one IdsValue in one of three modes picked by radio buttons: a plain text value, a verbal
 * restriction (a list of allowed enumeration values and patterns plus optional min and max
 * length), or a numeric restriction (optional min and max bounds, each inclusive or exclusive).
 * SetValue picks the mode from the data and fills only that mode's controls. SaveToValue later
 * writes the checked mode back into the same Value object. The event handlers keep each input
 * enabled only while its mode radio button or checkbox is active. Value must be set, normally
 * through SetValue, before SaveToValue runs, because SaveToValue writes into it directly.
 */
namespace AVALibrary.Ifc.Ids
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using LanbeVio.DataTypes.Ifc.Ids;


    public partial class IdsValueControl : LanbeVio.UiControls.AvaUserControl
    {
        public IdsValueControl()
        {
            // Builds the controls from the designer layout; Simple starts checked, so both
            // restriction panels begin disabled.
            this.InitializeComponent();
        }

        /// <summary>
        /// The object that SetValue loads and SaveToValue changes in place; assigning it directly
        /// does not refresh the controls.
        /// </summary>
        public IdsValue Value
        {
            get;
            set;
        }


        public void SetValue(IdsValue value)
        {
            // A null argument becomes an empty IdsValue, so the later member accesses and
            // SaveToValue always have an object.
            this.Value = value != null ? value : new IdsValue();

            // No restriction means Simple mode. Controls of the other modes keep whatever they
            // held before.
            if (this.Value.Restriction == null)
            {
                this.radioButtonSimple.Checked = true;
                this.textBoxSimple.Text = this.Value.SimpleValue ?? "";
                return;
            }

            // Verbal mode is chosen only when at least one enumeration or pattern exists. A
            // restriction holding only MinLength or MaxLength therefore opens in numeric mode.
            if ((this.Value.Restriction.Enumerations != null && this.Value.Restriction.Enumerations.Count > 0)
                || (this.Value.Restriction.Patterns != null && this.Value.Restriction.Patterns.Count > 0))
            {
                this.radioButtonRestrictionVerbal.Checked = true;
                // Clearing first stops items from piling up when SetValue runs again. Enumerations
                // are added before patterns, so the list shows them grouped in that order.
                this.listBoxAllowedValuesVerbal.Items.Clear();
                if (this.Value.Restriction.Enumerations != null)
                {
                    foreach (var item in this.Value.Restriction.Enumerations)
                    {
                        this.listBoxAllowedValuesVerbal.Items.Add(item);
                    }
                }
                if (this.Value.Restriction.Patterns != null)
                {
                    foreach (var item in this.Value.Restriction.Patterns)
                    {
                        this.listBoxAllowedValuesVerbal.Items.Add(item);
                    }
                }
                this.checkBoxRestrictionVerbalMinLength.Checked = this.Value.Restriction.MinLength != null;
                this.textBoxRestrictionVerbalMinLength.Text = this.Value.Restriction.MinLength != null ? this.Value.Restriction.MinLength.ToString() : "";
                this.checkBoxRestrictionVerbalMaxLength.Checked = this.Value.Restriction.MaxLength != null;
                this.textBoxRestrictionVerbalMaxLength.Text = this.Value.Restriction.MaxLength != null ? this.Value.Restriction.MaxLength.ToString() : "";
                // The annotation checkbox follows the data: it is checked exactly when at least
                // one documentation line exists.
                this.textBoxAnnotation.Lines = this.Value.Restriction.Annotation?.Documentation?.ToArray() ?? [];
                this.checkBoxAnnotation.Checked = this.textBoxAnnotation.Lines.Length > 0;
                return;
            }

            this.radioButtonRestrictionNumeric.Checked = true;

            // The Min checkbox is on if either the inclusive or the exclusive bound has text.
            this.checkBoxRestrictionNumericMin.Checked = !string.IsNullOrEmpty(this.Value.Restriction.MinInclusive?.Value) || !string.IsNullOrEmpty(this.Value.Restriction.MinExclusive?.Value);
            if (this.checkBoxRestrictionNumericMin.Checked)
            {
                // "??" tests only for null. If MinInclusive holds "" and MinExclusive holds "5",
                // the text box gets "" while the Exkl radio is selected.
                this.textBoxRestrictionNumericMin.Text = this.Value.Restriction.MinInclusive?.Value ?? this.Value.Restriction.MinExclusive?.Value ?? "";
                this.radioButtonRestrictionNumericMinInkl.Checked = !string.IsNullOrEmpty(this.Value.Restriction.MinInclusive?.Value);
                // Both radios sit in one flow panel, so checking one unchecks the other. If both
                // bounds are set, Exkl, being set last, ends up selected while the text shows the
                // inclusive value.
                this.radioButtonRestrictionNumericMinExkl.Checked = !string.IsNullOrEmpty(this.Value.Restriction.MinExclusive?.Value);
            }
            else
            {
                this.textBoxRestrictionNumericMin.Text = "";
            }

            this.checkBoxRestrictionNumericMax.Checked = !string.IsNullOrEmpty(this.Value.Restriction.MaxInclusive?.Value) || !string.IsNullOrEmpty(this.Value.Restriction.MaxExclusive?.Value);
            if (this.checkBoxRestrictionNumericMax.Checked)
            {
                this.textBoxRestrictionNumericMax.Text = this.Value.Restriction.MaxInclusive?.Value ?? this.Value.Restriction.MaxExclusive?.Value ?? "";
                this.radioButtonRestrictionNumericMaxInkl.Checked = !string.IsNullOrEmpty(this.Value.Restriction.MaxInclusive?.Value);
                this.radioButtonRestrictionNumericMaxExkl.Checked = !string.IsNullOrEmpty(this.Value.Restriction.MaxExclusive?.Value);
            }
            else
            {
                this.textBoxRestrictionNumericMax.Text = "";
            }

            // Derived from the displayed texts, e.g. Min "2.5" gives true, while Min "3" with Max
            // "10." gives false.
            this.checkBoxRestrictionNumericDecimal.Checked = this.IsDecimalWithFraction(this.textBoxRestrictionNumericMin.Text) || this.IsDecimalWithFraction(this.textBoxRestrictionNumericMax.Text);

            this.textBoxAnnotation.Lines = this.Value.Restriction.Annotation?.Documentation?.ToArray() ?? [];
            this.checkBoxAnnotation.Checked = this.textBoxAnnotation.Lines.Length > 0;
        }


        /// <summary>
        /// Returns true only if the text parses as a decimal, contains a '.' or ',' that is not the
        /// last character, and has a digit after it. For example, "1.50" is true, "1." is false,
        /// and "abc" is false because it fails the parse.
        /// </summary>
        private bool IsDecimalWithFraction(string text)
        {
            if (decimal.TryParse(text, out _))
            {
                int dotIndex = text.IndexOfAny(['.', ',']);
                if (dotIndex >= 0 && dotIndex < text.Length - 1)
                {
                    return text.Skip(dotIndex + 1).Any(char.IsDigit);
                }
                return false;
            }
            return false;
        }


        /// <summary>
        /// Rebuilds Value from the checked mode. If no mode radio is checked, Value is left
        /// unchanged.
        /// </summary>
        public void SaveToValue()
        {
            if (this.radioButtonSimple.Checked)
            {
                this.Value.SimpleValue = this.textBoxSimple.Text;
                // Dropping the restriction makes Simple mode and restriction modes mutually
                // exclusive in the saved data.
                this.Value.Restriction = null;
            }
            else if (this.radioButtonRestrictionNumeric.Checked)
            {
                this.Value.SimpleValue = null;
                // A fresh restriction replaces the old one, so earlier enumerations, patterns and
                // lengths are discarded. The bound texts are stored as typed, without numeric
                // checks. Each bound goes to the inclusive or exclusive field according to its
                // radio.
                this.Value.Restriction = new XsRestriction()
                {
                    MinInclusive = (this.checkBoxRestrictionNumericMin.Checked && this.radioButtonRestrictionNumericMinInkl.Checked) ? new XsRestriction.XsValueElement() { Value = this.textBoxRestrictionNumericMin.Text } : null,
                    MinExclusive = (this.checkBoxRestrictionNumericMin.Checked && this.radioButtonRestrictionNumericMinExkl.Checked) ? new XsRestriction.XsValueElement() { Value = this.textBoxRestrictionNumericMin.Text } : null,
                    MaxInclusive = (this.checkBoxRestrictionNumericMax.Checked && this.radioButtonRestrictionNumericMaxInkl.Checked) ? new XsRestriction.XsValueElement() { Value = this.textBoxRestrictionNumericMax.Text } : null,
                    MaxExclusive = (this.checkBoxRestrictionNumericMax.Checked && this.radioButtonRestrictionNumericMaxExkl.Checked) ? new XsRestriction.XsValueElement() { Value = this.textBoxRestrictionNumericMax.Text } : null,
                };
                // An annotation is kept only when its checkbox is on and the box has at least one
                // line. Otherwise any earlier annotation is removed.
                if (this.textBoxAnnotation.Lines.Length > 0 && this.checkBoxAnnotation.Checked)
                {
                    this.Value.Restriction.Annotation = new XsRestriction.XsAnnotation()
                    {
                        Documentation = [.. this.textBoxAnnotation.Lines]
                    };
                }
                else
                {
                    this.Value.Restriction.Annotation = null;
                }
            }
            else if (this.radioButtonRestrictionVerbal.Checked)
            {
                this.Value.SimpleValue = null;
                this.Value.Restriction =
                    new XsRestriction()
                    {
                    };
                // Items are sorted by runtime type. Each list is created only on its first
                // matching item, so it stays null when there are none. Items of other types are
                // skipped.
                foreach (var item in this.listBoxAllowedValuesVerbal.Items)
                {
                    if (item is XsEnumeration enumeration)
                    {
                        this.Value.Restriction.Enumerations ??= [];
                        this.Value.Restriction.Enumerations.Add(enumeration);
                    }
                    else
                    {
                        if (item is XsPattern pattern)
                        {
                            this.Value.Restriction.Patterns ??= [];
                            this.Value.Restriction.Patterns.Add(pattern);
                        }
                    }
                }
                if (this.checkBoxRestrictionVerbalMinLength.Checked)
                {
                    // A checked but unparsable length is saved as null, e.g. "abc" gives null
                    // while "5" gives 5.
                    this.Value.Restriction.MinLength = int.TryParse(this.textBoxRestrictionVerbalMinLength.Text, out int min) ? min : null;
                }
                else
                {
                    this.Value.Restriction.MinLength = null;
                }
                if (this.checkBoxRestrictionVerbalMaxLength.Checked)
                {
                    this.Value.Restriction.MaxLength = int.TryParse(this.textBoxRestrictionVerbalMaxLength.Text, out int max) ? max : null;
                }
                else
                {
                    this.Value.Restriction.MaxLength = null;
                }
                if (this.textBoxAnnotation.Lines.Length > 0 && this.checkBoxAnnotation.Checked)
                {
                    this.Value.Restriction.Annotation = new XsRestriction.XsAnnotation()
                    {
                        Documentation = [.. this.textBoxAnnotation.Lines]
                    };
                }
                else
                {
                    this.Value.Restriction.Annotation = null;
                }
            }
        }

        /// <summary>
        /// Each switch raises CheckedChanged twice, once on the old button and once on the new one.
        /// Only the newly checked one does the work.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is not System.Windows.Forms.RadioButton radioButton || !radioButton.Checked)
            {
                return;
            }
            this.textBoxSimple.Enabled = this.radioButtonSimple.Checked;
            this.tableLayoutPanelRestrictionVerbal.Enabled = this.radioButtonRestrictionVerbal.Checked;
            this.tableLayoutPanelRestrictionNumeric.Enabled = this.radioButtonRestrictionNumeric.Checked;
            // Disabling the annotation checkbox raises EnabledChanged, which is wired to
            // checkBoxAnnotation_CheckedChanged, so the annotation text box is disabled with it.
            this.checkBoxAnnotation.Enabled = !this.radioButtonSimple.Checked;
        }

        private void checkBoxRestrictionNumericMin_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment enables or disables the Min text box and both of its
            // inkl/exkl radios together.
            this.radioButtonRestrictionNumericMinInkl.Enabled = this.radioButtonRestrictionNumericMinExkl.Enabled = this.textBoxRestrictionNumericMin.Enabled = this.checkBoxRestrictionNumericMin.Checked;
        }

        private void checkBoxRestrictionNumericMax_CheckedChanged(object sender, EventArgs e)
        {
            this.radioButtonRestrictionNumericMaxInkl.Enabled = this.radioButtonRestrictionNumericMaxExkl.Enabled = this.textBoxRestrictionNumericMax.Enabled = this.checkBoxRestrictionNumericMax.Checked;
        }

        private void checkBoxRestrictionVerbalMinLength_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxRestrictionVerbalMinLength.Enabled = this.checkBoxRestrictionVerbalMinLength.Checked;
        }

        private void checkBoxRestrictionVerbalMaxLength_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxRestrictionVerbalMaxLength.Enabled = this.checkBoxRestrictionVerbalMaxLength.Checked;
        }

        private void checkBoxAnnotation_CheckedChanged(object sender, EventArgs e)
        {
            // Also handles EnabledChanged, so it checks Enabled too. A checked box that becomes
            // disabled in Simple mode still disables the text box.
            this.textBoxAnnotation.Enabled = this.checkBoxAnnotation.Checked && this.checkBoxAnnotation.Enabled;
        }

        private void buttonAddValueVerbal_Click(object sender, EventArgs e)
        {
            // Only the empty string is rejected. Whitespace-only entries and duplicates are
            // accepted.
            if (string.IsNullOrEmpty(this.textBoxValueVerbal.Text))
            {
                LanbeVio.UiControls.AvaMessageBox.Show("Eintrag darf nicht leer sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The Wert/Pattern radio decides whether an XsEnumeration or an XsPattern goes into
            // the list. SaveToValue later sorts the list by these two types.
            if (this.radioButtonValueVerbal.Checked)
            {
                this.listBoxAllowedValuesVerbal.Items.Add(
                    new XsEnumeration()
                    {
                        Value = this.textBoxValueVerbal.Text
                    });
            }
            else if (this.radioButtonPatternVerbal.Checked)
            {
                this.listBoxAllowedValuesVerbal.Items.Add(
                    new XsPattern()
                    {
                        Value = this.textBoxValueVerbal.Text
                    });
            }
        }

        private void buttonRemoveValueVerbal_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the click does nothing then.
            if (this.listBoxAllowedValuesVerbal.SelectedIndex >= 0)
            {
                this.listBoxAllowedValuesVerbal.Items.RemoveAt(this.listBoxAllowedValuesVerbal.SelectedIndex);
            }
        }

        private void listBoxAllowedValuesVerbal_DoubleClick(object sender, EventArgs e)
        {
            // Only pattern items open the check dialog. Double-clicking an enumeration does
            // nothing. The dialog is modal and is disposed when the block ends.
            if (this.listBoxAllowedValuesVerbal.SelectedItem is XsPattern pattern)
            {
                using var dialog = new FormPatternCheck(pattern.Value);
                dialog.ShowDialog(this);
            }
        }

        private void textBoxValueVerbal_DoubleClick(object sender, EventArgs e)
        {
            // Lets a pattern be checked before it is added, but only in Pattern mode and with
            // non-blank text.
            if (this.radioButtonPatternVerbal.Checked && !string.IsNullOrWhiteSpace(this.textBoxValueVerbal.Text))
            {
                using var dialog = new FormPatternCheck(this.textBoxValueVerbal.Text);
                dialog.ShowDialog(this);
            }
        }
    }
}
