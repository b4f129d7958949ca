/*
 * The dialog builds two grids from lists fixed in the constructor. The chosen bidders are the rows
 * of both grids in the same order, and the criteria are the columns, each column's Tag holding its
 * criterion. SaveForm depends on this layout: row i is _bieter[i], column 0 holds the name, and
 * each later column's Tag tells which criterion it writes. Nothing reaches the bidders before OK,
 * so Cancel discards all grid edits. The variant box only passes the chosen variant group on
 * through UpdateSelectedVariante.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.UiControls;
using AVALibrary.Selectors;
using AVAUI.Properties;

namespace AVAUI.Spiegel;

/// <summary>
/// Entry of the bidders' points: per active, not virtual bidder whether it meets each suitability
/// criterion, and its score for each award criterion whose points are entered (not taken from the
/// price).
/// OK writes the entries into the bidders' criteria points and refreshes the price comparison.
/// </summary>
public class FormKriterienPunkteEingabe : AvaForm
{
    private readonly PreisSpiegel _ps;
    private readonly Vergabebestimmungen _vb;
    /// <summary>
    /// Row i of both grids belongs to the bidder at index i here.
    /// </summary>
    private readonly List<BieterSpiegel> _bieter;
    /// <summary>
    /// Award criteria whose points come from another source get no column and are left alone.
    /// </summary>
    private readonly List<Kriterium> _zuschlagCustom;
    private readonly DataGridView dataGridViewEignung = new() { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
    private readonly DataGridView dataGridViewZuschlag = new() { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
    private readonly ComboBoxVariante comboBoxVariante = new() { Dock = DockStyle.Top };

    public event EventHandler<EventArgsTyped<Variantengruppe?>>? UpdateSelectedVariante;
    public event EventHandler? UpdateSpiegel;

    public FormKriterienPunkteEingabe(DataControl dc, PreisSpiegel ps, Vergabebestimmungen vb) : base(dc)
    {
        _ps = ps;
        _vb = vb;
        // Inactive and virtual bidders get no row, and their stored points stay as they are.
        _bieter = ps.BieterDictionary.Values.Where(bs => bs.IsActive && !bs.IsVirtualBieter).ToList();
        _zuschlagCustom = vb.Zuschlagskriterien
            .Where(k => k is ZuschlagsKriterium zk && zk.PointSource.Type == PunkteSource.PunkteSourceType.Custom).ToList();
        Text = "Punktebewertung";
        Size = new System.Drawing.Size(750, 450);
        StartPosition = FormStartPosition.CenterParent;

        var tabs = new TabControl { Dock = DockStyle.Fill };
        // A tab without criteria shows a message instead of its grid, but SetForm still builds
        // that grid, and SaveForm still walks it.
        tabs.TabPages.Add(CreatePage("Eignungskriterien", dataGridViewEignung, vb.Eignungskriterien.Count == 0
            ? Resources.FormKriterienPunkteEingabe_EignungskriterienNoData : null));
        tabs.TabPages.Add(CreatePage("Zuschlagskriterien", dataGridViewZuschlag, _zuschlagCustom.Count == 0
            ? Resources.FormKriterienPunkteEingabe_ZuschlagskriterienNoData : null));
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
        var buttonOk = new AvaButton { Text = Resources.Okay };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        Controls.Add(tabs);
        Controls.Add(comboBoxVariante);
        Controls.Add(buttons);
        CancelButton = buttonCancel;
        // The handler saves, then asks for the price comparison to be refreshed, and only then
        // closes.
        buttonOk.Click += (_, _) =>
        {
            SaveForm();
            UpdateSpiegel?.Invoke(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        };
        // The project's current variant group is preselected.
        comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.Spiegel, true, false), false,
            dc.Project.CurrentVariantengruppe);
        comboBoxVariante.ValueChanged += (_, e) => UpdateSelectedVariante?.Invoke(this, new EventArgsTyped<Variantengruppe?>(e.Value));
        // Unlike the other dialogs, the grids are filled in the constructor, not on Load.
        SetForm();
    }

    private static TabPage CreatePage(string title, DataGridView grid, string? noData)
    {
        var page = new TabPage(title);
        if (noData != null)
            page.Controls.Add(new Label { Text = noData, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        else
            page.Controls.Add(grid);
        return page;
    }

    private void SetForm()
    {
        // Column 0 holds the read-only bidder name, so criterion columns start at index 1.
        dataGridViewEignung.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.FormKriterienPunkteEingabe_EignungskriterienColBieter, ReadOnly = true });
        foreach (var k in _vb.Eignungskriterien)
            dataGridViewEignung.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = $"{k.Nummer} {k.Bezeichnung}", Tag = k });
        dataGridViewZuschlag.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.FormKriterienPunkteEingabe_ZuschlagskriterienColBieter, ReadOnly = true });
        foreach (var k in _zuschlagCustom)
            dataGridViewZuschlag.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = $"{k.Nummer} {k.Bezeichnung}", Tag = k, ValueType = typeof(decimal) });

        foreach (var bs in _bieter)
        {
            var name = $"{bs.BieterNumber:00} - {bs.Name}";
            var eignung = new List<object> { name };
            // A box is checked only when the bidder has an entry for the criterion and its Value
            // is true; a missing entry shows unchecked.
            eignung.AddRange(_vb.Eignungskriterien.Select(k =>
                (object)(bs.Eignungskriterien.Contains(k.Index) && ((KriteriumPunkteEignung)bs.Eignungskriterien[k.Index]).Value)));
            dataGridViewEignung.Rows.Add(eignung.ToArray());
            var zuschlag = new List<object> { name };
            // A missing score entry shows as 0.
            zuschlag.AddRange(_zuschlagCustom.Select(k =>
                (object)(bs.Zuschlagskriterien.Contains(k.Index) ? ((KriteriumPunkteZuschlag)bs.Zuschlagskriterien[k.Index]).ScoreValue : 0m)));
            dataGridViewZuschlag.Rows.Add(zuschlag.ToArray());
        }
    }

    /// <summary>Writes the grids into the bidders' criteria points, adding entries that are missing.</summary>
    public void SaveForm()
    {
        // EndEdit commits a cell still being edited; without it, the last typed value or click
        // would not reach the cell values read below.
        dataGridViewEignung.EndEdit();
        dataGridViewZuschlag.EndEdit();
        for (var row = 0; row < _bieter.Count; row++)
        {
            var bs = _bieter[row];
            // every award criterion gets its entry, the price criterion too, whose points are computed
            bs.Zuschlagskriterien.InitZuschlagsKriterien(_vb.Zuschlagskriterien);
            for (var col = 1; col < dataGridViewEignung.Columns.Count; col++)
            {
                var k = (Eignungskriterium)dataGridViewEignung.Columns[col].Tag;
                if (!bs.Eignungskriterien.Contains(k.Index))
                    bs.Eignungskriterien.Add(new KriteriumPunkteEignung(k));
                ((KriteriumPunkteEignung)bs.Eignungskriterien[k.Index]).Value = dataGridViewEignung.Rows[row].Cells[col].Value is true;
            }
            // Entries missing for a scored criterion are created before the value is written, like
            // the suitability entries above.
            for (var col = 1; col < dataGridViewZuschlag.Columns.Count; col++)
            {
                var k = (ZuschlagsKriterium)dataGridViewZuschlag.Columns[col].Tag;
                if (!bs.Zuschlagskriterien.Contains(k.Index))
                    bs.Zuschlagskriterien.Add(new KriteriumPunkteZuschlag(k));
                ((KriteriumPunkteZuschlag)bs.Zuschlagskriterien[k.Index]).ScoreValue =
                    Convert.ToDecimal(dataGridViewZuschlag.Rows[row].Cells[col].Value ?? 0m);
            }
        }
    }
}
