/*
 * Builds a group box of checkboxes for shared print options and inserts it into the last row of a
 * parent table layout. Only the option groups the caller requests are created. SetControl copies
 * the print parameters into the boxes that exist, and SaveControl writes them back. The four
 * reference-level boxes are created together, so the code checks `_hg` alone to decide whether any
 * of them exist.
 */
using System.ComponentModel;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Project;

namespace AVALibrary.PrintUi.TabPrint;

sealed class SpiegelSharedPrintOptions : GroupBox
{
    /// <summary>
    /// Each field stays null when its option group was not requested at construction.
    /// </summary>
    readonly CheckBox? _sortPrices;
    readonly CheckBox? _deviationPerUnit;
    readonly CheckBox? _hg;
    readonly CheckBox? _og;
    readonly CheckBox? _lg;
    readonly CheckBox? _ulg;

    // Add to the TableLayout, but autosize to the content, but always stretch to the whole available width
    public SpiegelSharedPrintOptions(TableLayoutPanel parent, bool includeSorting, bool includeDeviation, bool includeReferenceLevels)
    {
        Name = "sharedPrintOptions";
        // The title and option labels are read from the resources keyed by this type.
        ComponentResourceManager strings = new(typeof(SpiegelSharedPrintOptions));
        Text = strings.GetString("Title");

        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Dock = DockStyle.Top;

        TableLayoutPanel opts = new()
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Dock = DockStyle.Top,
            ColumnCount = 1,
            Margin = Padding.Empty
        };
        Controls.Add(opts);

        if (includeSorting) {
            _sortPrices = AddOption(opts, strings.GetString("SortPrices"), "sortPrices");
        }

        if (includeDeviation) {
            _deviationPerUnit = AddOption(opts, strings.GetString("DeviationPerUnit"), "deviationPerUnit");
        }

        if (includeReferenceLevels) {
            // One format string is filled with each level's short name to give four distinct
            // labels.
            _hg = AddOption(opts, string.Format(strings.GetString("ReferenceLevel"), LanbeVio.VersionSpecific.HgShort), "referenceHg");
            _og = AddOption(opts, string.Format(strings.GetString("ReferenceLevel"), LanbeVio.VersionSpecific.OgShort), "referenceOg");
            _lg = AddOption(opts, string.Format(strings.GetString("ReferenceLevel"), LanbeVio.VersionSpecific.LgShort), "referenceLg");
            _ulg = AddOption(opts, string.Format(strings.GetString("ReferenceLevel"), LanbeVio.VersionSpecific.UlgShort), "referenceUlg");
        }

        // Anhängen
        int lastRow = parent.RowCount - 1;
        // The parent's current last row receives this box and is switched to AutoSize, then a new
        // 100% row is added below it to take the leftover height. For example, with RowCount 3 the
        // box goes into row 2 and row 3 becomes the filler.
        parent.RowStyles[lastRow].SizeType = SizeType.AutoSize;
        parent.Controls.Add(this, 0, lastRow);
        // The last row is stretchable
        parent.RowCount++;
        parent.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
    }

    /// <summary>
    /// Appends the checkbox as a new autosized row at the bottom of the single-column layout.
    /// RowCount is increased first, so RowCount - 1 addresses the new row.
    /// </summary>
    static CheckBox AddOption(TableLayoutPanel layout, string? text, string name)
    {
        CheckBox chk = new()
        {
            Text = text,
            Name = name,
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(3)
        };
        layout.RowCount++;
        layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        layout.Controls.Add(chk, 0, layout.RowCount - 1);
        return chk;
    }

    public void SetControl(DruckParamsPositionSpiegelSonderauswertung dp, LvProjectData project)
    {
        if (_sortPrices != null) {
            _sortPrices.Checked = dp.SortAfterPrices;
        }

        if (_deviationPerUnit != null) {
            _deviationPerUnit.Checked = dp.PrintPositionDeviationAbsolutEp;
        }

        // A null `_hg` means no reference boxes were created, and the null-forgiving uses of the
        // other three rely on this.
        if (_hg == null) {
            return;
        }

        _hg.Checked = dp.PrintHgSumRel;
        // A box is hidden when the project has no groups of that kind, but its checked state is
        // still loaded and saved.
        _hg.Visible = project.Hauptgruppen.Count > 0;
        _og!.Checked = dp.PrintOgSumRel;
        _og.Visible = project.Obergruppen.Count > 0;
        _lg!.Checked = dp.PrintLgSumRel;
        _ulg!.Checked = dp.PrintUlgSumRel;
    }

    public void SaveControl(DruckParamsPositionSpiegelSonderauswertung dp)
    {
        if (_sortPrices != null) {
            dp.SortAfterPrices = _sortPrices.Checked;
        }

        if (_deviationPerUnit != null) {
            dp.PrintPositionDeviationAbsolutEp = _deviationPerUnit.Checked;
        }

        if (_hg == null) {
            return;
        }

        dp.PrintHgSumRel = _hg.Checked;
        dp.PrintOgSumRel = _og!.Checked;
        dp.PrintLgSumRel = _lg!.Checked;
        dp.PrintUlgSumRel = _ulg!.Checked;
    }
}
