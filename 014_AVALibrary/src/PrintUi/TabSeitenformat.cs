/*
 * Loads a DruckParams page format into the page tab's controls with SetForm and writes them back
 * with SaveForm, which reports margins that leave no printable width. Paper size choice,
 * orientation and the width and height boxes are kept consistent by OnPaperChanged and
 * OnOrientationChanged. These handlers change each other's controls, so the shared _updating flag
 * stops such programmatic changes from reacting again or raising PageValuesChanged. That event
 * also stays silent while FormIsLoading is true, which it is until the caller clears it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi;

/// <summary>
/// Page tab of the print dialogs: paper size and orientation, margins (optionally mirrored), the
/// first page number and the watermark of a print parameter set.
/// </summary>
public class TabSeitenformat : AvaUserControl
{
    /// <summary>
    /// Sizes are in millimetres, in portrait (width not greater than height). The last entry marks
    /// custom sizes, and its width and height are never applied.
    /// </summary>
    private static readonly (string Name, decimal Width, decimal Height)[] PaperSizes =
    [
        ("A4", 210M, 297M),
        ("A3", 297M, 420M),
        ("A5", 148M, 210M),
        ("Letter", 215.9M, 279.4M),
        ("Benutzerdefiniert", 0M, 0M),
    ];

    private TableLayoutPanel tableLayoutPanel;
    private ComboBox comboBoxPaper;
    private NumericUpDown numericWidth, numericHeight;
    private RadioButton radioPortrait, radioLandscape;
    private NumericUpDown numericTop, numericBottom, numericLeft, numericRight;
    private CheckBox checkBoxMirror;
    private NumericUpDown numericStartseite;
    private CheckBox checkBoxWatermark;
    private TextBox textBoxWatermark;
    private ComboBox comboBoxWatermarkDirection;
    private NumericUpDown numericTransparency;
    /// <summary>
    /// True while code, not the user, sets values; paper, orientation and page change handlers then
    /// skip their work.
    /// </summary>
    private bool _updating;

    /// <summary>
    /// Raised when a page value (size, orientation or a margin) changes, unless the form is still
    /// loading; the dialogs then recompute what depends on the printable width.
    /// </summary>
    public event EventHandler? PageValuesChanged;

    /// <summary>
    /// While true, changes raise no PageValuesChanged.
    /// </summary>
    public bool FormIsLoading { get; set; } = true;

    /// <summary>
    /// Whether the margins may be mirrored on even pages (double-sided printing).
    /// </summary>
    public bool AllowMarginMirror
    {
        get => checkBoxMirror.Visible;
        set => checkBoxMirror.Visible = value;
    }

    public TabSeitenformat()
    {
        InitializeComponent();
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        // Set before the combo box and radio buttons change, so their handlers neither rewrite the
        // size boxes nor raise PageValuesChanged.
        _updating = true;
        try
        {
            // A missing Page is shown with a new PageFormat's defaults, but it is not stored in
            // dp.
            var page = dp.Page ?? new PageFormat();
            // The paper size is looked up without regard to orientation.
            decimal w = Math.Min(page.PageWidth, page.PageHeight), h = Math.Max(page.PageWidth, page.PageHeight);
            // For example, a landscape 297 x 210 page gives w 210 and h 297, which matches A4.
            int paper = Array.FindIndex(PaperSizes, p => p.Width == w && p.Height == h);
            // A size matching no table entry selects the custom entry, which enables the width and
            // height boxes.
            comboBoxPaper.SelectedIndex = paper >= 0 ? paper : PaperSizes.Length - 1;
            // The actual width and height are loaded after the paper choice, so they override
            // anything the paper entry implied.
            SetValue(numericWidth, page.PageWidth);
            SetValue(numericHeight, page.PageHeight);
            radioLandscape.Checked = page.IsLandscape;
            radioPortrait.Checked = !page.IsLandscape;
            SetValue(numericTop, page.MarginTop);
            SetValue(numericBottom, page.MarginBottom);
            SetValue(numericLeft, page.MarginLeft);
            SetValue(numericRight, page.MarginRight);
            // A hidden mirror option always loads as unchecked.
            checkBoxMirror.Checked = AllowMarginMirror && page.MirrorHorizontalMargins;
            SetValue(numericStartseite, dp.Startseite);
            checkBoxWatermark.Checked = page.PrintWatermark;
            textBoxWatermark.Text = page.WatermarkText ?? "";
            comboBoxWatermarkDirection.SelectedItem = page.WatermarkDirection;
            // Clamped to the box's range of 0 to 100.
            SetValue(numericTransparency, page.GetWatermarkTransparencyPercent());
            UpdateEnabled();
        }
        finally
        {
            // In finally, so an exception while loading cannot leave the handlers switched off.
            _updating = false;
        }
    }

    /// <summary>
    /// Writes the page values into dp.Page. Margins that leave no printable width are reported
    /// through ae.
    /// </summary>
    public void SaveForm(DruckParams dp, AvaError ae)
    {
        // Creates Page if it is missing, so the values always have a place to go.
        dp.Page ??= new PageFormat();
        var page = dp.Page;
        page.PageWidth = numericWidth.Value;
        page.PageHeight = numericHeight.Value;
        page.IsLandscape = radioLandscape.Checked;
        page.MarginTop = numericTop.Value;
        page.MarginBottom = numericBottom.Value;
        page.MarginLeft = numericLeft.Value;
        page.MarginRight = numericRight.Value;
        page.MirrorHorizontalMargins = AllowMarginMirror && checkBoxMirror.Checked;
        dp.Startseite = (int)numericStartseite.Value;
        page.PrintWatermark = checkBoxWatermark.Checked;
        page.WatermarkText = textBoxWatermark.Text;
        // With nothing selected, the stored watermark direction is kept.
        if (comboBoxWatermarkDirection.SelectedItem is PrintEnums.WatermarkDirection direction)
            page.WatermarkDirection = direction;
        page.SetWatermarkTransparencyPercent(numericTransparency.Value);

        // The check runs after all values are written; an invalid format stays in dp and is only
        // reported through ae.
        if (!dp.IsPageFormatValid())
        {
            ae.OnError("Seitenformat", ErrorType.Error, "Die Seitenränder und Einzüge lassen keinen Platz für den Druck.");
        }
    }

    private static void SetValue(NumericUpDown n, decimal value)
    {
        // Clamps into the box's range; for example, a 250 mm margin shows as 200.
        n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, value));
    }

    private void UpdateEnabled()
    {
        // Only the last paper entry counts as custom.
        bool custom = comboBoxPaper.SelectedIndex == PaperSizes.Length - 1;
        numericWidth.Enabled = numericHeight.Enabled = custom;
        textBoxWatermark.Enabled = comboBoxWatermarkDirection.Enabled = numericTransparency.Enabled = checkBoxWatermark.Checked;
    }

    private void OnPaperChanged()
    {
        // The custom entry and an empty selection leave the size boxes as they are.
        if (!_updating && comboBoxPaper.SelectedIndex >= 0 && comboBoxPaper.SelectedIndex < PaperSizes.Length - 1)
        {
            var p = PaperSizes[comboBoxPaper.SelectedIndex];
            _updating = true;
            // The table holds portrait sizes, so landscape swaps them; for example, A3 in
            // landscape gives 420 x 297.
            SetValue(numericWidth, radioLandscape.Checked ? p.Height : p.Width);
            SetValue(numericHeight, radioLandscape.Checked ? p.Width : p.Height);
            _updating = false;
        }
        UpdateEnabled();
        OnPageValueChanged();
    }

    /// <summary>
    /// Switching the orientation swaps width and height.
    /// </summary>
    private void OnOrientationChanged()
    {
        if (_updating) return;
        bool landscape = radioLandscape.Checked;
        // Swaps only when the size disagrees with the chosen orientation and is not square. For
        // example, 210 x 297 with landscape checked gives false != true, so it becomes 297 x 210.
        if (landscape != numericWidth.Value > numericHeight.Value && numericWidth.Value != numericHeight.Value)
        {
            _updating = true;
            var w = numericWidth.Value;
            SetValue(numericWidth, numericHeight.Value);
            SetValue(numericHeight, w);
            _updating = false;
        }
        OnPageValueChanged();
    }

    private void OnPageValueChanged()
    {
        // Programmatic changes and loading never notify listeners.
        if (_updating || FormIsLoading) return;
        PageValuesChanged?.Invoke(this, EventArgs.Empty);
    }

    private NumericUpDown NewNumeric(string name, decimal max, int decimals = 1)
    {
        var n = new NumericUpDown { Name = name, Minimum = 0, Maximum = max, DecimalPlaces = decimals, Size = new Size(70, 23) };
        // Every box made here, including the size boxes, raises PageValuesChanged on change; the
        // start page and transparency boxes are not made here and do not.
        n.ValueChanged += (_, _) => OnPageValueChanged();
        return n;
    }

    private void AddRow(string label, params Control[] controls)
    {
        // The post-increment gives the old RowCount as this row's index, so rows go in call order
        // starting at 0.
        int row = tableLayoutPanel.RowCount++;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
        var flow = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, Margin = new Padding(0), WrapContents = false };
        flow.Controls.AddRange(controls);
        tableLayoutPanel.Controls.Add(flow, 1, row);
    }

    private static Label MakeLabel(string text) => new() { Text = text, AutoSize = true, Margin = new Padding(3, 6, 3, 0) };

    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, Name = "tableLayoutPanel", ColumnCount = 2, AutoScroll = true };
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        SuspendLayout();

        comboBoxPaper = new ComboBox { Name = "comboBoxPaper", DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(150, 23) };
        comboBoxPaper.Items.AddRange(PaperSizes.Select(p => (object)p.Name).ToArray());
        comboBoxPaper.SelectedIndexChanged += (_, _) => OnPaperChanged();
        numericWidth = NewNumeric("numericWidth", 2000M);
        numericHeight = NewNumeric("numericHeight", 2000M);
        radioPortrait = new RadioButton { Name = "radioPortrait", Text = "Hochformat", AutoSize = true, Checked = true };
        radioLandscape = new RadioButton { Name = "radioLandscape", Text = "Querformat", AutoSize = true };
        radioLandscape.CheckedChanged += (_, _) => OnOrientationChanged();
        numericTop = NewNumeric("numericTop", 200M);
        numericBottom = NewNumeric("numericBottom", 200M);
        numericLeft = NewNumeric("numericLeft", 200M);
        numericRight = NewNumeric("numericRight", 200M);
        checkBoxMirror = new CheckBox { Name = "checkBoxMirror", Text = "Ränder auf geraden Seiten spiegeln", AutoSize = true };
        numericStartseite = new NumericUpDown { Name = "numericStartseite", Minimum = 1, Maximum = 9999, Size = new Size(70, 23) };
        checkBoxWatermark = new CheckBox { Name = "checkBoxWatermark", Text = "Wasserzeichen drucken", AutoSize = true };
        checkBoxWatermark.CheckedChanged += (_, _) => UpdateEnabled();
        textBoxWatermark = new TextBox { Name = "textBoxWatermark", Size = new Size(220, 23) };
        comboBoxWatermarkDirection = new ComboBox { Name = "comboBoxWatermarkDirection", DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(110, 23) };
        comboBoxWatermarkDirection.Items.AddRange(Enum.GetValues(typeof(PrintEnums.WatermarkDirection)).Cast<object>().ToArray());
        numericTransparency = new NumericUpDown { Name = "numericTransparency", Minimum = 0, Maximum = 100, DecimalPlaces = 0, Size = new Size(60, 23) };

        AddRow("Papier:", comboBoxPaper);
        AddRow("Größe (mm):", numericWidth, MakeLabel("x"), numericHeight);
        AddRow("Ausrichtung:", radioPortrait, radioLandscape);
        AddRow("Rand oben/unten (mm):", numericTop, numericBottom);
        AddRow("Rand links/rechts (mm):", numericLeft, numericRight);
        AddRow("", checkBoxMirror);
        AddRow("Erste Seitennummer:", numericStartseite);
        AddRow("", checkBoxWatermark);
        AddRow("Wasserzeichen:", textBoxWatermark);
        AddRow("Richtung/Transparenz %:", comboBoxWatermarkDirection, numericTransparency);

        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Name = "TabSeitenformat";
        Size = new Size(523, 429);
        ResumeLayout(false);
    }
}
