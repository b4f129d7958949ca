/*
 * Lets the user edit the one-character separators that follow each level of a printed position
 * number, and shows a live preview of the result. SetControl stores a format and a level
 * structure, then Rebuild lays out one caption per present level with a text box between
 * neighbouring levels. Each text box writes straight into the shared _format and redraws the
 * preview. GetFormat or SaveControl reads the edited format back out. After every layout change
 * the control measures how tall it needs to be and raises RequiredHeightChanged, so a host can
 * size its table row through ApplyRequiredHeight.
 */
namespace AVALibrary.PrintUi;

using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.UiControls;
using LanbeVio.Reporting.Logics;
using System.ComponentModel;
using System.Linq;
using System.Text;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio;
using System.Resources;

public class PositionNumberFormatControl : AvaUserControl
{
    /// <summary>
    /// Format being edited. Editor TextChanged handlers write into it directly, so it always
    /// matches the text boxes.
    /// </summary>
    private PrintPositionNumberFormat _format;
    /// <summary>
    /// Set only by the DruckParamsPosition overload of SetControl; while non-null, OnVisibleChanged
    /// re-reads the HG/OG flags from it.
    /// </summary>
    private DruckParamsPosition? _positionParams;
    /// <summary>
    /// Guards against re-entry, because resizing the group box inside UpdateRequiredHeight can
    /// raise size events that call it again.
    /// </summary>
    private bool _isUpdatingRequiredHeight;

    public event EventHandler? RequiredHeightChanged;

    /// <summary>
    /// Names the separator that follows a level. Folgeposition has no entry because nothing follows
    /// it.
    /// </summary>
    private enum Gap
    {
        Hg,
        Og,
        Lg,
        Ulg,
        UUlg,
        UuUlg,
        UuuUlg,
        Grundposition
    }

    /// <summary>
    /// Starts at 48, the same floor UpdateRequiredHeight enforces.
    /// </summary>
    public int RequiredHeight { get; private set; } = 48;

    private readonly GroupBox _groupBox = new();
    private readonly FlowLayoutPanel _flow = new();
    private readonly Label _preview = new();
    private readonly Dictionary<Gap, AbisTextBox> _editors = [];
    /// <summary>
    /// Levels from the last Rebuild, in display order. Parts with Enabled false are left out of the
    /// preview.
    /// </summary>
    private List<(string Caption, Gap? Gap, string Value, bool Enabled)> _parts = [];
    private bool _includeHgInNumber = true;
    private bool _includeOgInNumber = true;

    /// <summary>
    /// WinForms docks later-added controls first, so _flow ends up above _preview inside the group
    /// box.
    /// </summary>
    public PositionNumberFormatControl()
    {
        var resources = new ComponentResourceManager(typeof(PositionNumberFormatControl));
        // German text is the fallback when the resource lookup returns null.
        _groupBox.Text = resources.GetString("Title") ?? "Positionsnummern-Trennzeichen";
        _groupBox.Dock = DockStyle.Top;
        _groupBox.Padding = new Padding(3, 3, 3, 3);

        _flow.Dock = DockStyle.Top;
        _flow.AutoSize = true;
        _flow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _flow.WrapContents = true;
        _flow.Padding = new Padding(3, 0, 3, 0);

        _preview.Dock = DockStyle.Top;
        _preview.AutoSize = true;
        _preview.Padding = new Padding(3, 0, 3, 0);

        _groupBox.Controls.Add(_preview);
        _groupBox.Controls.Add(_flow);
        Controls.Add(_groupBox);
        MinimumSize = new Size(0, 48);
        Height = 48;
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        UpdateRequiredHeight();
    }

    protected override void ApplyCustomDpiLayout()
    {
        UpdateRequiredHeight();
    }

    /// <summary>
    /// Each time the control becomes visible it re-reads the HG/OG flags, then forces layout so the
    /// preferred sizes used for the height are current.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        if (!Visible)
        {
            return;
        }

        if (_positionParams != null)
        {
            UpdateGroupNumberAvailability();
        }

        _groupBox.PerformLayout();
        _flow.PerformLayout();
        UpdateRequiredHeight();
    }

    /// <summary>
    /// The OG level counts as part of the number only when it is printed in the number and not
    /// printed united.
    /// </summary>
    public void SetControl(DruckParamsPosition dp, PosNumberPrintStructure structure, ILvManagement lvm)
    {
        dp.PosNumberFormat ??= new PrintPositionNumberFormat();
        _positionParams = dp;
        _includeHgInNumber = dp.PrintHgInNumber;
        _includeOgInNumber = dp.PrintOgInNumber && !dp.PrintOgUnited;
        SetControlInternal(dp.PosNumberFormat, structure, lvm);
    }

    public void SaveControl(DruckParamsPosition dp)
    {
        dp.PosNumberFormat = GetFormat();
    }

    /// <summary>
    /// Without print params, HG and OG are always treated as included, and clearing _positionParams
    /// stops OnVisibleChanged from overriding that.
    /// </summary>
    public void SetControl(PrintPositionNumberFormat format, PosNumberPrintStructure structure, ILvManagement? lvm)
    {
        _positionParams = null;
        _includeHgInNumber = true;
        _includeOgInNumber = true;
        SetControlInternal(format, structure, lvm);
    }

    private void SetControlInternal(PrintPositionNumberFormat format, PosNumberPrintStructure structure, ILvManagement? lvm)
    {
        _format = format ?? new PrintPositionNumberFormat();
        // Preview level lengths come from the selected LB, else the first LB used by a position,
        // else the first local LB; all null when lvm is null.
        Leistungsbuch? previewLb = lvm?.SelectedLb ??
                          lvm?.Positions.GetUsedLBs().FirstOrDefault() ??
                          lvm?.LocalLBs?.FirstOrDefault();

        Rebuild(structure, previewLb?.Structure);
    }

    /// <summary>
    /// Pushes the current editor texts into _format once more before building the returned format
    /// from it.
    /// </summary>
    public PrintPositionNumberFormat GetFormat()
    {
        if (_format == null)
            return new PrintPositionNumberFormat();

        foreach (var (gap, editor) in _editors)
            SetSeparator(gap, editor.Text);

        return new PrintPositionNumberFormat(_format);
    }

    /// <summary>
    /// Adds rows and row styles until index row exists, then fixes that row's height; for example
    /// RequiredHeight 64 with a 3+3 margin gives 70.
    /// </summary>
    public void ApplyRequiredHeight(TableLayoutPanel? tableLayout, int row)
    {
        if (tableLayout == null || row < 0)
            return;

        tableLayout.RowCount = Math.Max(tableLayout.RowCount, row + 1);

        while (tableLayout.RowStyles.Count <= row)
            tableLayout.RowStyles.Add(new RowStyle());

        tableLayout.RowStyles[row].SizeType = SizeType.Absolute;
        tableLayout.RowStyles[row].Height = RequiredHeight + Margin.Vertical;
    }

    /// <summary>
    /// Levels are always considered in the fixed order HG, OG, LG, ULG, UULG, UuULG, UuuULG, GPOS,
    /// FPOS.
    /// </summary>
    private void Rebuild(PosNumberPrintStructure structure, LbStructure? previewStructure)
    {
        _flow.SuspendLayout();
        _flow.Controls.Clear();
        _editors.Clear();

        List<(string Caption, Gap? Gap, string Value, bool Enabled)> parts = [];
        if (structure.HgCount > 0)
        {
            // HG and OG are listed whenever the structure has them; when excluded they stay
            // visible with a disabled editor, but the preview skips them.
            parts.Add((VersionSpecific.HgShort, Gap.Hg, "01", _includeHgInNumber));
        }

        if (structure.OgCount > 0)
        {
            parts.Add((VersionSpecific.OgShort, Gap.Og, "01", _includeOgInNumber));
        }

        // Lower levels appear if either the print structure or the preview LB defines a length for
        // them.
        if (HasStructureItem(structure.StructureL1.Length, previewStructure, PosTyp.Lg))
        {
            parts.Add((VersionSpecific.LgShort, Gap.Lg, GetPreviewValue(previewStructure, PosTyp.Lg), true));
        }

        if (HasStructureItem(structure.StructureL2.Length, previewStructure, PosTyp.Ulg))
        {
            parts.Add((VersionSpecific.UlgShort, Gap.Ulg, GetPreviewValue(previewStructure, PosTyp.Ulg), true));
        }

        if (HasStructureItem(structure.StructureL3.Length, previewStructure, PosTyp.UUlg))
        {
            parts.Add(("UULG", Gap.UUlg, GetPreviewValue(previewStructure, PosTyp.UUlg), true));
        }

        if (HasStructureItem(structure.StructureL4.Length, previewStructure, PosTyp.UuUlg))
        {
            parts.Add(("UuULG", Gap.UuUlg, GetPreviewValue(previewStructure, PosTyp.UuUlg), true));
        }

        if (HasStructureItem(structure.StructureL5.Length, previewStructure, PosTyp.UuuUlg))
        {
            parts.Add(("UuuULG", Gap.UuuUlg, GetPreviewValue(previewStructure, PosTyp.UuuUlg), true));
        }

        if (HasStructureItem(structure.StructureGrundposition.Length, previewStructure, PosTyp.Grundposition))
        {
            parts.Add(("GPOS", Gap.Grundposition, GetPreviewValue(previewStructure, PosTyp.Grundposition), true));
        }

        if (HasStructureItem(structure.StructureFolgeposition.Length, previewStructure, PosTyp.Folgeposition))
        {
            parts.Add(("FPOS", null, GetPreviewValue(previewStructure, PosTyp.Folgeposition), true));
        }

        // An editor follows a caption only when that level has a Gap and is not the last part. For
        // LG, GPOS, FPOS this gives "LG [box] GPOS [box] FPOS", and a lone LG gets no box.
        for (var i = 0; i < parts.Count; i++)
        {
            _flow.Controls.Add(CreateLevelLabel(parts[i].Caption));
            if (parts[i].Gap is { } gap && i < parts.Count - 1)
            {
                _flow.Controls.Add(CreateEditor(gap));
            }
        }

        _flow.ResumeLayout();
        // _parts must be set before UpdatePreview, which reads it.
        _parts = parts;
        UpdatePreview();
        UpdateRequiredHeight();
    }

    private Label CreateLevelLabel(string caption)
    {
        return new Label
        {
            AutoSize = true,
            Margin = new Padding(3, 6, 0, 3),
            Text = caption
        };
    }

    /// <summary>
    /// Each gap is added at most once per Rebuild, since _editors is cleared first and every level
    /// appears once.
    /// </summary>
    private AbisTextBox CreateEditor(Gap gap)
    {
        var editor = new AbisTextBox
        {
            Enabled = IsSeparatorAvailable(gap),
            MaxLength = 1,
            Text = GetSeparator(gap),
            Width = 28,
            Margin = new Padding(2, 2, 2, 2),
            TextAlign = HorizontalAlignment.Center
        };

        editor.TextChanged += (_, _) =>
        {
            SetSeparator(gap, editor.Text);
            UpdatePreview();
        };

        _editors.Add(gap, editor);
        return editor;
    }

    /// <summary>
    /// Falls back to "A" for Folgeposition and "01" for every other level when no default value is
    /// available.
    /// </summary>
    private static string GetPreviewValue(LbStructure? structure, PosTyp typ)
    {
        string? value = structure?.GetItem(typ)?.GetStructureDefaultValue();
        if (string.IsNullOrEmpty(value))
        {
            return typ == PosTyp.Folgeposition ? "A" : "01";
        }

        return value;
    }

    /// <summary>
    /// With no preview structure the null-conditional comparison is false, so only the print
    /// structure length decides.
    /// </summary>
    private static bool HasStructureItem(int structureLength, LbStructure? previewStructure, PosTyp typ)
    {
        return structureLength > 0 || previewStructure?.GetItem(typ)?.Length > 0;
    }

    /// <summary>
    /// Appends the separator that follows a visible part only when another visible part comes after
    /// it. With HG excluded, LG "01" and GPOS "01" and "." after LG, the preview reads "01.01" and
    /// HG's separator is dropped.
    /// </summary>
    private void UpdatePreview()
    {
        var preview = new StringBuilder();
        var visibleParts = _parts.Where(part => part.Enabled).ToList();
        for (var i = 0; i < visibleParts.Count; i++)
        {
            (_, Gap? gap, var value, _) = visibleParts[i];
            preview.Append(value);

            if (i < visibleParts.Count - 1 && gap is { } separatorGap && _editors.TryGetValue(separatorGap, out var editor))
            {
                preview.Append(editor.Text);
            }
        }

        var resources = new ComponentResourceManager(typeof(PositionNumberFormatControl));
        _preview.Text = string.Format(resources.GetString("Preview") ?? "Vorschau: {0}", preview);
    }

    /// <summary>
    /// Tuples in the list are values, so each changed tuple is written back by index.
    /// </summary>
    private void UpdateGroupNumberAvailability()
    {
        _includeHgInNumber = _positionParams!.PrintHgInNumber;
        _includeOgInNumber = _positionParams.PrintOgInNumber && !_positionParams.PrintOgUnited;

        foreach (var (gap, editor) in _editors)
        {
            editor.Enabled = IsSeparatorAvailable(gap);
        }

        foreach (var i in Enumerable.Range(0, _parts.Count))
        {
            (var caption, Gap? gap, var value, var enabled) = _parts[i];
            if (gap == Gap.Hg)
            {
                enabled = _includeHgInNumber;
            }

            if (gap == Gap.Og)
            {
                enabled = _includeOgInNumber;
            }

            _parts[i] = (caption, gap, value, enabled);
        }

        UpdatePreview();
    }

    private bool IsSeparatorAvailable(Gap gap)
    {
        return gap switch
        {
            Gap.Hg => _includeHgInNumber,
            Gap.Og => _includeOgInNumber,
            _ => true
        };
    }

    /// <summary>
    /// Skips the calculation until the group box has a real width. Chrome is the group box height
    /// not used by its content area, such as the caption and border. For example, chrome 20, flow
    /// 29 and preview 15 give 64; totals below 48 are raised to 48.
    /// </summary>
    private void UpdateRequiredHeight()
    {
        if (_isUpdatingRequiredHeight || _groupBox.DisplayRectangle.Width <= 0)
        {
            return;
        }

        _isUpdatingRequiredHeight = true;
        try
        {
            var contentWidth = _groupBox.DisplayRectangle.Width;
            var flowHeight = _flow.GetPreferredSize(new Size(contentWidth, 0)).Height;
            _flow.Height = flowHeight;

            var previewHeight = _preview.GetPreferredSize(new Size(contentWidth, 0)).Height;
            var chrome = _groupBox.Height - _groupBox.DisplayRectangle.Height;
            var requiredHeight = Math.Max(48, chrome + flowHeight + previewHeight);
            _groupBox.Height = requiredHeight;
            MinimumSize = new Size(0, requiredHeight);
            // The event fires only when the value actually changes, though the group box height
            // and MinimumSize are still reapplied.
            if (RequiredHeight == requiredHeight)
            {
                return;
            }

            RequiredHeight = requiredHeight;
            RequiredHeightChanged?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            _isUpdatingRequiredHeight = false;
        }
    }

    /// <summary>
    /// The default arm returns an empty separator for any value outside the named gaps.
    /// </summary>
    private string GetSeparator(Gap gap)
    {
        return gap switch
        {
            Gap.Hg => _format.AfterHg,
            Gap.Og => _format.AfterOg,
            Gap.Lg => _format.AfterLg,
            Gap.Ulg => _format.AfterUlg,
            Gap.UUlg => _format.AfterUUlg,
            Gap.UuUlg => _format.AfterUuUlg,
            Gap.UuuUlg => _format.AfterUuuUlg,
            Gap.Grundposition => _format.AfterGrundposition,
            _ => ""
        };
    }

    /// <summary>
    /// A gap that matches no case leaves _format unchanged.
    /// </summary>
    private void SetSeparator(Gap gap, string value)
    {
        switch (gap)
        {
            case Gap.Hg:
                _format.AfterHg = value;
                break;
            case Gap.Og:
                _format.AfterOg = value;
                break;
            case Gap.Lg:
                _format.AfterLg = value;
                break;
            case Gap.Ulg:
                _format.AfterUlg = value;
                break;
            case Gap.UUlg:
                _format.AfterUUlg = value;
                break;
            case Gap.UuUlg:
                _format.AfterUuUlg = value;
                break;
            case Gap.UuuUlg:
                _format.AfterUuuUlg = value;
                break;
            case Gap.Grundposition:
                _format.AfterGrundposition = value;
                break;
        }
    }
}
