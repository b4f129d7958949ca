/*
 * Binds the header date options of a DruckParams to a date check box, a time check box and two
 * radio buttons. SetForm loads them, and SaveForm writes them back. Time and date kind stay
 * disabled while no date is printed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

/// <summary>
/// Print option for the date in the page header: whether a date is printed, with or without the
/// time, and whether it is the print date or the date of the project's last edit.
/// </summary>
public class PrintOptionDate : AvaUserControl
{
    private TableLayoutPanel tableLayoutPanel;
    private CheckBox checkBoxDate;
    private CheckBox checkBoxTime;
    private RadioButton radioButtonPrintDate;
    private RadioButton radioButtonBearbeitungsstand;

    public PrintOptionDate()
    {
        InitializeComponent();
    }

    public void SetForm(DruckParams dp)
    {
        checkBoxDate.Checked = dp.PrintDate;
        checkBoxTime.Checked = dp.PrintTime;
        radioButtonBearbeitungsstand.Checked = dp.PrintDateContent == PE.PrintDateMode.Bearbeitungsstand;
        // Every mode other than Bearbeitungsstand is shown as the print date.
        radioButtonPrintDate.Checked = !radioButtonBearbeitungsstand.Checked;
        // Setting Checked to its current value raises no CheckedChanged, so the enabled state is
        // refreshed here explicitly.
        UpdateEnabled();
    }

    public void SaveForm(DruckParams dp)
    {
        dp.PrintDate = checkBoxDate.Checked;
        dp.PrintTime = checkBoxTime.Checked;
        // The two radio buttons map back onto exactly these two modes, so any other stored mode is
        // saved as PrintDate.
        dp.PrintDateContent = radioButtonBearbeitungsstand.Checked ? PE.PrintDateMode.Bearbeitungsstand : PE.PrintDateMode.PrintDate;
    }

    /// <summary>
    /// Time and date kind only matter while a date is printed.
    /// </summary>
    private void UpdateEnabled()
    {
        checkBoxTime.Enabled = radioButtonPrintDate.Enabled = radioButtonBearbeitungsstand.Enabled = checkBoxDate.Checked;
    }

    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        checkBoxDate = new CheckBox();
        checkBoxTime = new CheckBox();
        radioButtonPrintDate = new RadioButton();
        radioButtonBearbeitungsstand = new RadioButton();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();

        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanel.RowCount = 3;
        for (int i = 0; i < 3; i++)
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
        tableLayoutPanel.Controls.Add(checkBoxDate, 0, 0);
        tableLayoutPanel.Controls.Add(checkBoxTime, 1, 0);
        tableLayoutPanel.Controls.Add(radioButtonPrintDate, 0, 1);
        tableLayoutPanel.SetColumnSpan(radioButtonPrintDate, 2);
        tableLayoutPanel.Controls.Add(radioButtonBearbeitungsstand, 0, 2);
        tableLayoutPanel.SetColumnSpan(radioButtonBearbeitungsstand, 2);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Margin = new Padding(0);
        tableLayoutPanel.Name = "tableLayoutPanel";

        checkBoxDate.AutoSize = true;
        checkBoxDate.Name = "checkBoxDate";
        checkBoxDate.Text = "Datum drucken";
        checkBoxDate.CheckedChanged += (_, _) => UpdateEnabled();

        checkBoxTime.AutoSize = true;
        checkBoxTime.Name = "checkBoxTime";
        checkBoxTime.Text = "mit Uhrzeit";

        radioButtonPrintDate.AutoSize = true;
        radioButtonPrintDate.Checked = true;
        radioButtonPrintDate.Name = "radioButtonPrintDate";
        radioButtonPrintDate.Text = "Druckdatum";

        radioButtonBearbeitungsstand.AutoSize = true;
        radioButtonBearbeitungsstand.Name = "radioButtonBearbeitungsstand";
        radioButtonBearbeitungsstand.Text = "Bearbeitungsstand";

        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(0);
        Name = "PrintOptionDate";
        Size = new Size(173, 83);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }
}
