namespace AVALibrary.Selectors;

/// <summary>
/// The row of the cost group and text book selectors: the button that opens the overview, the
/// number box, which can be typed in, and the read-only name box.
/// </summary>
internal static class NumberSelectorLayout
{
    /// <summary>Lays the row out in the selector; <paramref name="key"/> ("Kg", "Lb") names its controls.</summary>
    public static void Build(AvaSelectorControl selector, string key, float numberWidth, out Button button, out TextBox number, out TextBox bezeichnung)
    {
        var tableLayoutPanel = new TableLayoutPanel();
        number = new TextBox();
        bezeichnung = new TextBox();
        button = new Button();
        tableLayoutPanel.SuspendLayout();
        selector.SuspendLayout();

        tableLayoutPanel.ColumnCount = 3;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, numberWidth));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowCount = 1;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Margin = new Padding(0);
        tableLayoutPanel.Controls.Add(button, 0, 0);
        tableLayoutPanel.Controls.Add(number, 1, 0);
        tableLayoutPanel.Controls.Add(bezeichnung, 2, 0);

        button.Dock = DockStyle.Fill;
        button.Margin = new Padding(0);
        button.Name = "button" + key;
        button.Text = key.ToUpperInvariant();

        number.Dock = DockStyle.Fill;
        number.Margin = new Padding(2, 0, 2, 0);
        number.Name = "textBox" + key + "Number";

        bezeichnung.Dock = DockStyle.Fill;
        bezeichnung.Margin = new Padding(0);
        bezeichnung.Name = "textBox" + key + "Bezeichnung";
        bezeichnung.ReadOnly = true;
        bezeichnung.TabStop = false;

        selector.Controls.Add(tableLayoutPanel);
        selector.Name = key + "Selector";
        selector.Size = new Size(300, 24);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        selector.ResumeLayout(false);
    }
}
