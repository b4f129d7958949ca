/*
 * Edits one number format with three inputs: a thousands separator list, a decimal separator list
 * and a digits box. Mode decides whether the Params overloads of SetControl and SaveControl read
 * NfpMengen or NfpPreise, and it also picks the default caption. Each stored separator string is
 * mapped to a list index through fixed tables, and the chosen index is mapped back to a string
 * when saving. AllowSettingDecimalDigit shows or hides the digits row and controls whether the
 * digits are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabFormat.Components;

/// <summary>
/// Edits a number format (quantities or prices): the thousands separator, the decimal separator
/// and, where allowed, the number of decimal digits.
/// </summary>
public class NumberSeparatorControl : AvaUserControl
{
    /// <summary>
    /// The index in this table is the combo box index. The space entry stores a non-breaking space,
    /// so a thousands group is not split across lines.
    /// </summary>
    private static readonly (string Text, string Value)[] GroupSeparators =
    [
        ("keines", ""),
        ("Punkt (1.000)", "."),
        ("Leerzeichen (1 000)", "\u00A0"),
        ("Apostroph (1'000)", "'"),
        ("Komma (1,000)", ","),
    ];

    private static readonly (string Text, string Value)[] DecimalSeparators =
    [
        ("Komma (0,5)", ","),
        ("Punkt (0.5)", "."),
    ];

    private GroupBox groupBox;
    private TableLayoutPanel tableLayoutPanel;
    private ComboBox comboBoxGroup;
    private ComboBox comboBoxDecimal;
    private NumericUpDown numericUpDownDigits;
    private Label labelDigits;
    private NumberSeparatorMode _mode;
    private bool _allowSettingDecimalDigit;
    /// <summary>
    /// Null means no caption was set, so Mode supplies the caption.
    /// </summary>
    private string? _caption;

    public NumberSeparatorControl()
    {
        InitializeComponent();
        // The property setters run here after the controls exist, so the default caption and the
        // collapsed digits row are in place before any caller changes them.
        Mode = NumberSeparatorMode.Mengen;
        AllowSettingDecimalDigit = false;
    }

    /// <summary>
    /// Picks the default caption (quantities or prices) unless a caption has been set.
    /// </summary>
    [DefaultValue(NumberSeparatorMode.Mengen)]
    public NumberSeparatorMode Mode
    {
        get => _mode;
        set
        {
            _mode = value;
            // An explicit caption wins; otherwise Preise gives the price caption, and every other
            // mode gives the quantity caption.
            groupBox.Text = _caption ?? (value == NumberSeparatorMode.Preise ? "Zahlenformat Preise" : "Zahlenformat Mengen");
        }
    }

    public string Caption
    {
        get => groupBox.Text;
        // Setting a caption also stores it in _caption, so later Mode changes keep it.
        set => groupBox.Text = _caption = value;
    }

    [DefaultValue(false)]
    public bool AllowSettingDecimalDigit
    {
        get => _allowSettingDecimalDigit;
        set
        {
            _allowSettingDecimalDigit = value;
            labelDigits.Visible = numericUpDownDigits.Visible = value;
            // A zero-height row collapses the hidden digits row, and RequiredHeight shrinks with
            // it.
            tableLayoutPanel.RowStyles[2].Height = value ? 29f : 0f;
        }
    }

    /// <summary>
    /// The height the control needs for its rows, so a parent layout can size its row.
    /// </summary>
    public int RequiredHeight => (int)Math.Ceiling(tableLayoutPanel.RowStyles.Cast<RowStyle>().Sum(r => r.Height)) + groupBox.Padding.Vertical + 24;

    public void SetControl(NumberFormatParams nfp)
    {
        comboBoxGroup.SelectedIndex = IndexOf(GroupSeparators, nfp.GroupSeparator);
        comboBoxDecimal.SelectedIndex = IndexOf(DecimalSeparators, nfp.DecimalSeparator);
        // Clamps to the box's 0 to 6 range; for example, 8 digits show as 6 and a negative value
        // shows as 0.
        numericUpDownDigits.Value = Math.Max(numericUpDownDigits.Minimum, Math.Min(numericUpDownDigits.Maximum, nfp.DecimalDigits));
    }

    /// <summary>
    /// Shows the quantity or the price format of a parameter set, as Mode picks it.
    /// </summary>
    public void SetControl(Params p, NumberFormatParams defaults = null)
    {
        // Fallback order: the format chosen by Mode, then the given defaults, then a new
        // NumberFormatParams.
        SetControl(SelectedFormat(p) ?? defaults ?? new NumberFormatParams());
    }

    public void SaveControl(Params p)
    {
        var nfp = SelectedFormat(p);
        // If the selected format is null, nothing is written.
        if (nfp != null) SaveControl(nfp);
    }

    private NumberFormatParams SelectedFormat(Params p) => Mode == NumberSeparatorMode.Preise ? p.NfpPreise : p.NfpMengen;

    /// <summary>
    /// Writes the choice into the given format; the digits only when they may be set here.
    /// </summary>
    public void SaveControl(NumberFormatParams nfp)
    {
        // An index of -1 (unknown separator loaded, nothing picked) leaves the stored separator
        // unchanged.
        if (comboBoxGroup.SelectedIndex >= 0) nfp.GroupSeparator = GroupSeparators[comboBoxGroup.SelectedIndex].Value;
        if (comboBoxDecimal.SelectedIndex >= 0) nfp.DecimalSeparator = DecimalSeparators[comboBoxDecimal.SelectedIndex].Value;
        // Without the digits row, the stored digit count is kept even though SetControl loaded it.
        if (AllowSettingDecimalDigit) nfp.DecimalDigits = (int)numericUpDownDigits.Value;
    }

    /// <summary>
    /// A plain space counts as the non-breaking space; an unknown separator selects nothing.
    /// </summary>
    private static int IndexOf((string Text, string Value)[] items, string? value)
    {
        // For example, a stored " " maps to the non-breaking entry at index 2, so a later save
        // writes the non-breaking space.
        if (value == " ") value = "\u00A0";
        // Null matches the empty "keines" entry at index 0. A value in neither table returns -1,
        // which leaves the combo box empty.
        return Array.FindIndex(items, i => i.Value == (value ?? ""));
    }

    private void InitializeComponent()
    {
        groupBox = new GroupBox();
        tableLayoutPanel = new TableLayoutPanel();
        comboBoxGroup = new ComboBox();
        comboBoxDecimal = new ComboBox();
        numericUpDownDigits = new NumericUpDown();
        labelDigits = new Label();
        groupBox.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();

        groupBox.Dock = DockStyle.Fill;
        groupBox.Name = "groupBox";
        groupBox.Controls.Add(tableLayoutPanel);

        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanel.RowCount = 3;
        for (int i = 0; i < 3; i++)
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
        tableLayoutPanel.Controls.Add(new Label { Text = "Tausender:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        tableLayoutPanel.Controls.Add(comboBoxGroup, 1, 0);
        tableLayoutPanel.Controls.Add(new Label { Text = "Dezimal:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
        tableLayoutPanel.Controls.Add(comboBoxDecimal, 1, 1);
        tableLayoutPanel.Controls.Add(labelDigits, 0, 2);
        tableLayoutPanel.Controls.Add(numericUpDownDigits, 1, 2);

        comboBoxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxGroup.Dock = DockStyle.Fill;
        comboBoxGroup.Name = "comboBoxGroup";
        comboBoxGroup.Items.AddRange(GroupSeparators.Select(s => (object)s.Text).ToArray());

        comboBoxDecimal.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxDecimal.Dock = DockStyle.Fill;
        comboBoxDecimal.Name = "comboBoxDecimal";
        comboBoxDecimal.Items.AddRange(DecimalSeparators.Select(s => (object)s.Text).ToArray());

        labelDigits.AutoSize = true;
        labelDigits.Anchor = AnchorStyles.Left;
        labelDigits.Name = "labelDigits";
        labelDigits.Text = "Nachkommastellen:";

        numericUpDownDigits.Minimum = 0;
        numericUpDownDigits.Maximum = 6;
        numericUpDownDigits.Name = "numericUpDownDigits";
        numericUpDownDigits.Size = new Size(50, 23);

        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBox);
        Name = "NumberSeparatorControl";
        Size = new Size(234, 114);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        groupBox.ResumeLayout(false);
        ResumeLayout(false);
    }
}
