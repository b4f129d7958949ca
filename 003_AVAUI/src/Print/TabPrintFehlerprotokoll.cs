/*
 * The tab keeps the chosen bidder and variant group in CurrentBieter and CurrentVg, not in the
 * DruckParams. Both SetForm and SaveForm leave dp and ae unused. SetForm rebuilds the bidder list
 * on every call, with the own prices first and then every bidder of the price comparison. It then
 * reselects CurrentBieter by reference and preselects CurrentVg among all variant groups. SaveForm
 * reads both boxes back into the two properties for the caller to use.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.Selectors;

namespace AVAUI.Print;

/// <summary>
/// Settings tab of the error protocol: the bidder whose prices are checked (the own prices or a
/// bidder of the price comparison) and the variant group the check uses.
/// </summary>
public class TabPrintFehlerprotokoll : AvaUserControl, IPrintOptionsInterface
{
    private readonly ComboBox comboBoxBieter = new() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
    private readonly ComboBoxVariante comboBoxVariante = new() { Width = 300 };

    public bool FormIsLoading { get; set; }
    /// <summary>
    /// The bidder is matched by object reference, so an equal but separate BieterClass finds no
    /// entry in the box.
    /// </summary>
    public BieterClass? CurrentBieter { get; set; }
    public Variantengruppe? CurrentVg { get; set; }

    public TabPrintFehlerprotokoll()
    {
        var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
        table.Controls.Add(new Label { Text = "Bieter", AutoSize = true }, 0, 0);
        table.Controls.Add(comboBoxBieter, 1, 0);
        table.Controls.Add(new Label { Text = "Variante", AutoSize = true }, 0, 1);
        table.Controls.Add(comboBoxVariante, 1, 1);
        Controls.Add(table);
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        FormIsLoading = true;
        // The items are cleared on every SetForm, so calling it again does not duplicate bidders.
        comboBoxBieter.Items.Clear();
        comboBoxBieter.Items.Add(new BieterItem(dc.Project.LocalBieter, "Eigene Preise"));
        // Without a price comparison, only the own prices are offered.
        foreach (var bs in dc.Project.Spiegel?.BieterDictionary.Values ?? Enumerable.Empty<BieterSpiegel>())
            comboBoxBieter.Items.Add(new BieterItem(bs, $"{bs.BieterNumber:00} - {bs.Name}"));
        // When no item matches, FirstOrDefault gives null and the box shows no selection.
        comboBoxBieter.SelectedItem = comboBoxBieter.Items.Cast<BieterItem>().FirstOrDefault(i => ReferenceEquals(i.Bieter, CurrentBieter));
        comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.All, true, false), false, CurrentVg);
        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        // If nothing is selected, the previous CurrentBieter is kept.
        CurrentBieter = (comboBoxBieter.SelectedItem as BieterItem)?.Bieter ?? CurrentBieter;
        // The variant group is taken as the box gives it, with no fallback to the previous value.
        CurrentVg = comboBoxVariante.Value;
    }

    /// <summary>
    /// The item pairs a bidder with its display text, and the combo box shows what ToString
    /// returns.
    /// </summary>
    private sealed class BieterItem(BieterClass bieter, string text)
    {
        public BieterClass Bieter { get; } = bieter;
        public override string ToString() => text;
    }
}
