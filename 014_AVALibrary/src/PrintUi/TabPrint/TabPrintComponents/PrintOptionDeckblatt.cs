/*
 * Binds the cover page switch and its page limit to several print parameter types that all share
 * these properties. Each SetControl overload feeds the private Set, which hides the limit controls
 * when it is given no limit. The matching SaveControl writes the check box, plus the limit where
 * the type keeps one. The limit controls are enabled only while the cover page is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

/// <summary>
/// Print option for the cover page (taken from the project's .docx cover file): whether it is
/// printed and, where the printout allows it, how many of its pages (0 = all).
/// </summary>
public class PrintOptionDeckblatt : AvaUserControl
{
    private FlowLayoutPanel flowLayoutPanel;
    private CheckBox checkBoxDeckblatt;
    private Label labelLimit;
    private NumericUpDown numericUpDownLimit;

    public PrintOptionDeckblatt()
    {
        InitializeComponent();
    }

    public void SetControl(DruckParamsPositionLv dp) => Set(dp.PrintDeckblatt, dp.LimitDeckblattPages);
    /// <summary>
    /// A tuple assignment writes both properties; the limit is saved even when the check box is
    /// off.
    /// </summary>
    public void SaveControl(DruckParamsPositionLv dp) => (dp.PrintDeckblatt, dp.LimitDeckblattPages) = (checkBoxDeckblatt.Checked, Limit);

    public void SetControl(DruckParamsPositionPunkteBewertung dp) => Set(dp.PrintDeckblatt, dp.LimitDeckblattPages);
    public void SaveControl(DruckParamsPositionPunkteBewertung dp) => (dp.PrintDeckblatt, dp.LimitDeckblattPages) = (checkBoxDeckblatt.Checked, Limit);

    public void SetControl(DruckParamsPositionAbrechnung dp) => Set(dp.PrintDeckblatt, dp.LimitDeckblattPages);
    public void SaveControl(DruckParamsPositionAbrechnung dp) => (dp.PrintDeckblatt, dp.LimitDeckblattPages) = (checkBoxDeckblatt.Checked, Limit);

    /// <summary>
    /// The measure plans keep no page limit, so only the switch is shown.
    /// </summary>
    public void SetControl(DruckParamsPositionSiGeMassnahmen dp) => Set(dp.PrintDeckblatt, null);
    /// <summary>
    /// Only the switch is written, so the hidden limit box's value is never stored for this type.
    /// </summary>
    public void SaveControl(DruckParamsPositionSiGeMassnahmen dp) => dp.PrintDeckblatt = checkBoxDeckblatt.Checked;

    /// <summary>
    /// Integral, because the box has no decimal places.
    /// </summary>
    private int Limit => (int)numericUpDownLimit.Value;

    private void Set(bool print, int? limit)
    {
        checkBoxDeckblatt.Checked = print;
        // Limit controls are visible only when a limit is passed in.
        labelLimit.Visible = numericUpDownLimit.Visible = limit.HasValue;
        // A null limit shows 0, and values are clamped to 0 through 999; for example, 1200 shows
        // as 999.
        numericUpDownLimit.Value = Math.Max(numericUpDownLimit.Minimum, Math.Min(numericUpDownLimit.Maximum, limit ?? 0));
        // Called explicitly because setting Checked to an unchanged value raises no
        // CheckedChanged.
        UpdateEnabled();
    }

    private void UpdateEnabled()
    {
        labelLimit.Enabled = numericUpDownLimit.Enabled = checkBoxDeckblatt.Checked;
    }

    private void InitializeComponent()
    {
        flowLayoutPanel = new FlowLayoutPanel();
        checkBoxDeckblatt = new CheckBox();
        labelLimit = new Label();
        numericUpDownLimit = new NumericUpDown();
        flowLayoutPanel.SuspendLayout();
        SuspendLayout();

        flowLayoutPanel.Dock = DockStyle.Fill;
        flowLayoutPanel.Margin = new Padding(0);
        flowLayoutPanel.WrapContents = true;
        flowLayoutPanel.Name = "flowLayoutPanel";
        flowLayoutPanel.Controls.Add(checkBoxDeckblatt);
        flowLayoutPanel.Controls.Add(labelLimit);
        flowLayoutPanel.Controls.Add(numericUpDownLimit);

        checkBoxDeckblatt.AutoSize = true;
        checkBoxDeckblatt.Name = "checkBoxDeckblatt";
        checkBoxDeckblatt.Text = "Deckblatt drucken";
        checkBoxDeckblatt.CheckedChanged += (_, _) => UpdateEnabled();

        labelLimit.AutoSize = true;
        labelLimit.Margin = new Padding(3, 6, 0, 0);
        labelLimit.Name = "labelLimit";
        labelLimit.Text = "Seiten (0 = alle):";

        numericUpDownLimit.Minimum = 0;
        numericUpDownLimit.Maximum = 999;
        numericUpDownLimit.Name = "numericUpDownLimit";
        numericUpDownLimit.Size = new Size(50, 23);

        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(flowLayoutPanel);
        Margin = new Padding(0);
        Name = "PrintOptionDeckblatt";
        Size = new Size(205, 21);
        flowLayoutPanel.ResumeLayout(false);
        flowLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }
}
