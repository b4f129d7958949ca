/*
 * A settings window that edits a copy of one calculation print layout and a copy of the
 * calculation's print header. The copies go back only when Apply succeeds. Choosing a source loads
 * a fresh copy of that source's format into the page, quantity and price controls, and the font
 * buttons change font entries on that same copy through reflection. Apply first writes the control
 * values into the copy and validates the page format. Only then does it replace Dc.Config and the
 * calculation's header, so closing without applying leaves both unchanged.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat.Components;

namespace AVAKalkulation.Misc;

/// <summary>A unified popup window for the calculation print settings. The source selector decides which layout is tuned,
/// the target checklist says for which calculation sheets it applies, and the remaining tabs offer the page layout, fonts,
/// number formats and the sheet header in one place.</summary>
public sealed class FormCalcPrintSettings : AvaForm
{
    #region members

    private readonly ComponentResourceManager _resources;
    private readonly KalkulationData _data;

    private readonly ComboBox _source;
    private readonly CheckedListBox _targets;
    private readonly TabSeitenformat _page;
    private readonly CalcPrintHeaderControl _header;
    private readonly NumberSeparatorControl _numbers;
    private readonly NumberSeparatorControl _prices;

    /// <summary>
    /// Working copy of the calculation's header, bound to the header tab; it reaches _data only
    /// through a successful apply.
    /// </summary>
    private CalcPrintHeaderData _headerCopy;
    /// <summary>
    /// Copy of the selected source's format. It is replaced on every source change, so unapplied
    /// edits to the previous source are dropped.
    /// </summary>
    private LanbeVio.Config.Output.DruckParams _template;

    #endregion

    #region constructor

    /// <summary>Creates the popup window.</summary>
    /// <param name="dc">The dataControl.</param>
    /// <param name="data">The calculation whose print header is edited.</param>
    public FormCalcPrintSettings(DataControl dc, KalkulationData data) : base(dc, "6176", false)
    {
        _resources = new(typeof(FormCalcPrintSettings));
        _data = data;

        _source = new() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        _targets = new() { CheckOnClick = true, Width = 220, Height = 180 };
        _page = new() { Dock = DockStyle.Fill };
        _header = new() { Dock = DockStyle.Fill };
        _numbers = new() { Dock = DockStyle.Fill, Mode = NumberSeparatorMode.Mengen };
        _prices = new() { Dock = DockStyle.Fill, Mode = NumberSeparatorMode.Preise };

        Text = _resources.GetString("Title");
        ClientSize = new(1000, 650);
        MinimumSize = new(850, 550);

        TableLayoutPanel layout = new() { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, Padding = new(9) };
        layout.ColumnStyles.Add(new(SizeType.Absolute, 240));
        layout.ColumnStyles.Add(new(SizeType.Percent, 100));
        layout.RowStyles.Add(new(SizeType.Percent, 100));
        layout.RowStyles.Add(new(SizeType.AutoSize));

        FlowLayoutPanel left = new() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        left.Controls.Add(new Label() { AutoSize = true, Text = _resources.GetString("Source") });
        left.Controls.Add(_source);
        left.Controls.Add(new Label() { AutoSize = true, Text = _resources.GetString("Targets") });
        left.Controls.Add(_targets);
        AvaButton selectAll = new() { Text = _resources.GetString("SelectAll"), AutoSize = true };
        // Only checks items; unchecking is left to clicks on the list itself.
        selectAll.Click += (_, _) => { for (int i = 0; i < _targets.Items.Count; i++) _targets.SetItemChecked(i, true); };
        left.Controls.Add(selectAll);

        TabControl tabs = new() { Dock = DockStyle.Fill };
        AddTab(tabs, "Page", _page);
        AddTab(tabs, "Header", _header);

        FlowLayoutPanel fonts = new() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        foreach (string field in new[] { "FStandard", "FTitle", "FContent" })
        {
            AvaButton button = new() { Text = _resources.GetString(field), Width = 240, Height = 32 };
            button.Click += (_, _) => ChooseFont(field);
            fonts.Controls.Add(button);
        }
        AddTab(tabs, "Fonts", fonts);

        TableLayoutPanel numbers = new() { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
        numbers.RowStyles.Add(new(SizeType.Percent, 50));
        numbers.RowStyles.Add(new(SizeType.Percent, 50));
        numbers.Controls.Add(_numbers, 0, 0);
        numbers.Controls.Add(_prices, 0, 1);
        AddTab(tabs, "Numbers", numbers);

        layout.Controls.Add(left, 0, 0);
        layout.Controls.Add(tabs, 1, 0);

        FlowLayoutPanel buttons = new() { Name = "buttonPanel", Dock = DockStyle.Fill, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Margin = Padding.Empty };
        AvaButton close = new() { Name = "buttonClose", Text = _resources.GetString("Close"), DialogResult = DialogResult.Cancel };
        AvaButton apply = new() { Name = "buttonApply", Text = _resources.GetString("Apply") };
        apply.Click += (_, _) => ApplySettings();
        buttons.Controls.Add(close);
        buttons.Controls.Add(apply);
        // Close returns Cancel, while Apply leaves the window open, so several sources can be
        // applied one after another.
        CancelButton = close;

        layout.Controls.Add(buttons, 0, 1);
        layout.SetColumnSpan(buttons, 2);
        Controls.Add(layout);

        // Both lists get the same names in the same order, so one index means the same sheet in
        // either list and in the configured formats. All targets start checked.
        foreach (string source in new[] { "K2", "K3", "K4", "K6", "K7", "Auswertung" })
        {
            _source.Items.Add(source);
            _targets.Items.Add(source, true);
        }

        // The header copy is bound before the first source is loaded.
        _headerCopy = new(data.PrintHeader);
        _header.SetControl(_headerCopy);
        _source.SelectedIndexChanged += (_, _) => LoadSource();
        // This is set after the handler is attached, so LoadSource runs here and _template is
        // filled before any font or apply button can be used.
        _source.SelectedIndex = 0;
    }

    #endregion

    private void AddTab(TabControl tabs, string key, Control content)
    {
        TabPage tab = new(_resources.GetString(key));
        tab.Controls.Add(content);
        tabs.TabPages.Add(tab);
    }

    private void LoadSource()
    {
        // Takes the format at the selected position, for example index 2 ("K4") takes the third
        // entry. Copy() keeps control edits out of the configuration until apply.
        _template = KalkulationPrintSettings.GetFormats(Dc.Config)[_source.SelectedIndex].Copy();

        AvaError error = new(Text);
        _page.SetForm(Dc, _template, error);
        _numbers.SetControl(_template.NfpMengen);
        _prices.SetControl(_template.NfpPreise);
    }

    private void ChooseFont(string fieldName)
    {
        // Looks up a public field by its name, such as "FTitle"; if no such field holds a
        // PrintFormatObject, the click does nothing.
        FieldInfo? field = _template.GetType().GetField(fieldName);
        if (field?.GetValue(_template) is not PrintFormatObject printFormat) return;

        using FontDialog dialog = new() { Font = printFormat.Font.FontValue, ShowColor = true, Color = printFormat.Color };
        // The chosen font and color go into a new object that keeps the old name, spacings and
        // paragraph spacing; cancelling the dialog keeps the old entry.
        if (dialog.ShowDialog(this) == DialogResult.OK)
            field.SetValue(_template, new PrintFormatObject(printFormat.Name, dialog.Font, dialog.Color, printFormat.SpacingFront,
                printFormat.SpacingBack, printFormat.SpacingParagraph, printFormat.SpacingListEntries,
                printFormat.SpacingTableRows) { ParagraphSpacing = printFormat.ParagraphSpacing });
    }

    private void ApplySettings()
    {
        // With no target checked nothing is saved, not even the header.
        if (_targets.CheckedIndices.Count == 0)
        {
            FormUtils.ShowMessageBoxWarning(_resources.GetString("SelectTarget"));
            return;
        }

        AvaError error = new(Text);
        // Control values must be written into the template before it is validated, or the check
        // would see the loaded values.
        _page.SaveForm(_template, error);
        _numbers.SaveControl(_template.NfpMengen);
        _prices.SaveControl(_template.NfpPreise);
        _header.SaveControl();

        // Both the page-format check and the collected errors must pass; on failure neither the
        // configuration nor the header changes.
        if (!_template.IsPageFormatValid() || !error.IsSuccessful(false))
        {
            FormUtils.ShowMessageBoxWarning(_resources.GetString("InvalidPage"));
            return;
        }

        // Passes the checked positions, for example checks on K2 and K6 give 0 and 3, and replaces
        // the whole configuration with the result.
        Dc.Config = KalkulationPrintSettings.ApplyCommon(Dc.Config, _template, _targets.CheckedIndices.Cast<int>());
        // Stores a new copy, so further edits in this window do not change the stored header until
        // the next apply.
        _data.PrintHeader = new(_headerCopy);
    }
}
