/*
 * Edits one K3 sheet: grids for the wage and working-time lines on the left, and on the right a
 * table with the text fields, the KV date and the numbered lines with rates (column A) and amounts
 * (column B). The constructor builds all controls once; each number box goes into _boxes with its
 * getter and input rule, so ShowValues can refresh all of them from the current sheet after every
 * edit. InitControl gives the grids their column settings and the calculation to mark dirty, and
 * SetData picks the sheet. Every edit ends in Changed, which marks the control and the calculation
 * dirty and reshows the amounts K3Data derives.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Properties;

namespace AVAKalkulation.KControls;

/// <summary>
/// K3 sheet: wages and personnel costs of the chosen sheet - the wage lines, the working-time
/// lines, the rates of the sheet with its results, numbered and named as its print shows them,
/// and the direct personnel costs.
/// </summary>
public class K3Control : AvaUserControl
{
    private DataControl? _dc;
    private KalkulationData? _cd;
    /// <summary>
    /// Null while no sheet is chosen; then every box shows 0 and is read-only, and the details
    /// panel is disabled.
    /// </summary>
    private K3Data? _k3;
    private readonly KLineGrid<K3LohnLine> gridLohn;
    private readonly KLineGrid<K3ArbeitszeitLine> gridArbeitszeit;
    private readonly TableLayoutPanel tableLayoutPanelDetails;
    private readonly SydanixTextBox textBoxBmBezeichnung;
    private readonly SydanixTextBox textBoxKvBezeichnung;
    private readonly DateTimePicker dateTimePickerKvDatum;
    private readonly Button buttonDpnk;
    /// <summary>The boxes of the sheet's lines: the value each shows, and when it takes input.</summary>
    private readonly List<(SydanixNumberTextBox box, Func<K3Data, decimal> value, Func<K3Data, bool> input)> _boxes = [];

    /// <summary>
    /// True when the shown sheet was changed since it was set.
    /// </summary>
    public bool IsDirty { get; set; }

    public K3Control()
    {
        // The price digits are read from KalkGlobals once, when the control is built; the boxes
        // made by AddBox take theirs at the same time.
        AvaDataType price = AvaDataGridView.DigitsToDataType(KalkGlobals.DigitsK3Preis, true);
        // Each column gives the property, header, data type and a flag that is false only for the
        // number and the weighted value.
        gridLohn = new KLineGrid<K3LohnLine>("gridLohn",
            (nameof(K3LohnLine.Nr), Resources.K3Control_ColNr, AvaDataType.Number0Digits, false),
            (nameof(K3LohnLine.Gruppe), Resources.K3Control_ColGruppe, AvaDataType.Text, true),
            (nameof(K3LohnLine.Bezeichnung), Resources.K3Control_ColBezeichnung, AvaDataType.Text, true),
            (nameof(K3LohnLine.KvEntgelt), Resources.K3Control_ColKvEntgelt, price, true),
            (nameof(K3LohnLine.Anzahl), Resources.K3Control_ColAnzahl, AvaDataType.Number2Digits, true),
            (nameof(K3LohnLine.Anteil), Resources.K3Control_ColAnteil, AvaDataType.Number3Digits, true),
            (nameof(K3LohnLine.GewichtWert), Resources.K3Control_ColWert, price, false));
        gridArbeitszeit = new KLineGrid<K3ArbeitszeitLine>("gridArbeitszeit",
            (nameof(K3ArbeitszeitLine.Nr), Resources.K3Control_ArbeitszeitColNr, AvaDataType.Number0Digits, false),
            (nameof(K3ArbeitszeitLine.Bezeichnung), Resources.K3Control_ArbeitszeitColBezeichnung, AvaDataType.Text, true),
            (nameof(K3ArbeitszeitLine.Zuschlag), Resources.K3Control_ArbeitszeitColZuschlag, AvaDataType.Percent2Digits, true),
            (nameof(K3ArbeitszeitLine.Stunden), Resources.K3Control_ArbeitszeitColStunden, AvaDataType.Number2Digits, true));
        // Only a changed count asks for the shares to be recomputed; other wage edits just reshow
        // values and mark dirty.
        gridLohn.LineChanged += (_, property) => LohnChanged(property == nameof(K3LohnLine.Anzahl));
        gridArbeitszeit.LineChanged += (_, _) => Changed();
        buttonDpnk = new Button { Name = "buttonDpnk", Text = Resources.K3Control_ButtonDpnk, AutoSize = true, Dock = DockStyle.Top };
        buttonDpnk.Click += (_, _) => EditDpnk();

        tableLayoutPanelDetails = new TableLayoutPanel { Name = "tableLayoutPanelDetails", Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 5 };
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
        textBoxBmBezeichnung = AddText("Bezeichnung bzw. Betriebsmittelnummer", "textBoxBmBezeichnung", k => k.BmBezeichnung, (k, v) => k.BmBezeichnung = v);
        textBoxKvBezeichnung = AddText("Kollektivvertrag (KV)", "textBoxKvBezeichnung", k => k.KvBezeichnung, (k, v) => k.KvBezeichnung = v);
        dateTimePickerKvDatum = new DateTimePicker { Name = "dateTimePickerKvDatum", Format = DateTimePickerFormat.Short, Anchor = AnchorStyles.Left };
        dateTimePickerKvDatum.ValueChanged += (_, _) =>
        {
            // Compares dates only, so setting the picker from the sheet in UpdateControl does not
            // count as an edit.
            if (_k3 == null || _k3.KvDatum.ToDateTime().Date == dateTimePickerKvDatum.Value.Date)
                return;
            _k3.KvDatum = new AvaDateTime(dateTimePickerKvDatum.Value);
            Changed();
        };
        AddRow(null, "KV-Datum", dateTimePickerKvDatum);
        // Headings over the rate column (3) and the amount column (4).
        AddHeading("A", "B");
        // The weighted wage is typed in only while the sheet has no wage lines; once it has some,
        // the box is read-only.
        AddLine("3", "Gewichtetes kollektivvertragliches Entgelt", "", k => k.L3BGewichtetesEntgelt,
            setAmount: (k, v) => k.L3BGewichtetesEntgelt = v, amountInput: k => k.LohnCol.Count == 0);
        // On lines with a rate, the percentage is entered in column A and column B shows the
        // amount the sheet derives from it, here the rate applied to B3.
        AddLine("4", "Anteil für unproduktive Zeiten", "% auf B3", k => k.L4BUnproduktiveZeitenSumme, k => k.L4UnproduktiveZeitenAnteil, (k, v) => k.L4UnproduktiveZeitenAnteil = v);
        AddLine("5", "KV-Entgelt inkl. unproduktiver Zeiten", "Σ B3 und B4", k => k.L5BKvEntgelt);
        AddLine("6", "Außerkollektivvertragliches Entgelt", "% auf B5", k => k.L6BAusserKvEntgeltSumme, k => k.L6AusserKvEntgeltAnteil, (k, v) => k.L6AusserKvEntgeltAnteil = v);
        AddLine("7", "Zulagen", "% auf B5", k => k.L7BZulagenSumme, k => k.L7ZulagenAnteil, (k, v) => k.L7ZulagenAnteil = v);
        AddLine("8", "Arbeitszeitzuschläge", "% auf B5", k => k.L8BArbeitszeitzuschlageSumme, k => k.L8ArbeitszeitzuschlaegeAnteil, (k, v) => k.L8ArbeitszeitzuschlaegeAnteil = v);
        AddLine("9", "Abgabepflichtige Aufwandsentschädigungen", "", k => k.L9BAbgabepflichtigeAufwandsentschaedigung,
            setAmount: (k, v) => k.L9BAbgabepflichtigeAufwandsentschaedigung = v);
        AddLine("10", "Abgabepflichtige Personalkosten", "Σ B5 bis B9", k => k.L10BAbgabeplichtigePersonalkosten);
        AddLine("11", "Nicht abgabepflichtige Personalkosten", "", k => k.L11BNichtAbgabepflichtigePersonalkosten,
            setAmount: (k, v) => k.L11BNichtAbgabepflichtigePersonalkosten = v);
        AddLine("12", "Direkte Personalnebenkosten", "in % auf B10", k => k.L12BDirektePersonalnebenkostenSumme, k => k.L12DirektePersonalnebenkostenAnteil, (k, v) => k.L12DirektePersonalnebenkostenAnteil = v);
        AddLine("13", "Umgelegte Personalnebenkosten", "in % auf B10", k => k.L13BUmgelegtePersonalnebenkostenSumme, k => k.L13UmgelegtePersonalnebenkostenAnteil, (k, v) => k.L13UmgelegtePersonalnebenkostenAnteil = v);
        AddLine("14", "Weitere Personalnebenkosten", "in % auf B10", k => k.L14BWeiterePersonalnebenkostenSumme, k => k.L14WeiterePersonalnebenkostenAnteil, (k, v) => k.L14WeiterePersonalnebenkostenAnteil = v);
        AddLine("15", "Personalkosten vor Zurechnungen", "Σ B10 bis B14", k => k.L15BPersonalkostenZurechnungen);
        AddLine("16", "Personalgemeinkosten", "in % auf B15", k => k.L16BPersonalgemeinkosten, k => k.L16Personalgemeinkosten, (k, v) => k.L16Personalgemeinkosten = v);
        AddLine("18", "Kosten", "Σ B15 und B16", k => k.L18Kosten);
        AddLine("19", "Personalkosten gesamt", "", k => k.L19AbPersonalkostenGesamt);
        // entered while no K2 line gives it
        AddLine("20", "Gesamtzuschlag gemäß Formblatt K2", "in % auf B18", k => k.L20BGesamtzuschlagSumme, k => k.L20GesamtzuschlagAnteil, (k, v) => k.L20GesamtzuschlagAnteil = v, k => k.K2Ref == null);
        AddLine("21", "Preise", "Σ B18 u B20", k => k.L21BPreise);
        AddLine("22", "Personalkosten gesamt (Mittellohnpreis)", "Σ B21", k => k.L22AbPersonalpreisGesamt);
        // the rest of the height below the lines
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        // RowStyles.Add alone adds no row, so the count is raised to give the last style its row.
        tableLayoutPanelDetails.RowCount++;

        var right = new Panel { Dock = DockStyle.Fill };
        right.Controls.Add(tableLayoutPanelDetails);
        right.Controls.Add(buttonDpnk);
        var left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        // New wage lines get the next free number, which also ends their default name; the second
        // delegate runs LohnChanged(true) so the shares are recomputed as after a count change.
        gridLohn.AddTo(left.Panel1, "Lohn",
            () => new K3LohnLine { Nr = K3LohnLine.GetNextFreeNumber(_k3!.LohnCol), Bezeichnung = Resources.BmLohnDefaultName + K3LohnLine.GetNextFreeNumber(_k3.LohnCol) },
            () => LohnChanged(true));
        gridArbeitszeit.AddTo(left.Panel2, "Arbeitszeit",
            () => new K3ArbeitszeitLine { Nr = _k3!.ArbeitszeitCol.GetNextFreeNumber() }, Changed);
        var split = new SplitContainer { Dock = DockStyle.Fill };
        split.Panel1.Controls.Add(left);
        split.Panel2.Controls.Add(right);
        Controls.Add(split);
    }

    public void InitControl(DataControl dc, KalkulationData cd)
    {
        _dc = dc;
        _cd = cd;
        // Column layouts come from the user settings in the program configuration.
        gridLohn.InitColumns(dc.ConfigPrg.UiP);
        gridArbeitszeit.InitColumns(dc.ConfigPrg.UiP);
    }

    /// <summary>
    /// Shows the sheet; it is not dirty afterwards.
    /// </summary>
    public void SetData(K3Data? k3)
    {
        _k3 = k3;
        UpdateControl();
        // Cleared after the refresh, so the sheet starts clean whatever the refresh triggered.
        IsDirty = false;
    }

    public void UpdateControl()
    {
        gridLohn.SetLines(_k3?.LohnCol);
        gridArbeitszeit.SetLines(_k3?.ArbeitszeitCol);
        textBoxBmBezeichnung.Text = _k3?.BmBezeichnung ?? "";
        textBoxKvBezeichnung.Text = _k3?.KvBezeichnung ?? "";
        // With no sheet the picker keeps its last date, but the panel holding it is disabled
        // below.
        if (_k3 != null)
            dateTimePickerKvDatum.Value = _k3.KvDatum.ToDateTime();
        tableLayoutPanelDetails.Enabled = _k3 != null;
        ShowValues();
        buttonDpnk.Enabled = _k3 != null && _dc != null;
    }

    /// <summary>
    /// Shows the values of the sheet's lines; the box being typed into keeps its text.
    /// </summary>
    private void ShowValues()
    {
        foreach (var (box, value, input) in _boxes)
        {
            // The focused box is skipped, so text the user is still typing is not overwritten by
            // the stored value.
            if (!box.Focused)
                box.DecimalValue = _k3 == null ? 0 : value(_k3);
            // A box takes input only while a sheet is shown and its rule agrees; boxes without a
            // setter got a rule that always returns false.
            box.ReadOnly = _k3 == null || !input(_k3);
            // Read-only result boxes are left out of the Tab order.
            box.TabStop = !box.ReadOnly;
        }
    }

    /// <summary>A row of the panel: its number, its text and its control.</summary>
    private void AddRow(string? nr, string text, Control control, int column = 3, int span = 2)
    {
        // RowCount++ yields the old count, which is the new row's index; with 4 rows the controls
        // go into row 4 and the count becomes 5.
        int row = tableLayoutPanelDetails.RowCount++;
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        if (nr != null)
            tableLayoutPanelDetails.Controls.Add(new Label { Text = nr, AutoSize = true, Anchor = AnchorStyles.Right }, 0, row);
        tableLayoutPanelDetails.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left }, 1, row);
        // The default column 3 with span 2 covers both value columns; AddText uses column 2 with
        // span 3 to also take the basis column.
        tableLayoutPanelDetails.Controls.Add(control, column, row);
        tableLayoutPanelDetails.SetColumnSpan(control, span);
    }

    private void AddHeading(string headingA, string headingB)
    {
        int row = tableLayoutPanelDetails.RowCount++;
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanelDetails.Controls.Add(new Label { Text = headingA, AutoSize = true, Anchor = AnchorStyles.None }, 3, row);
        tableLayoutPanelDetails.Controls.Add(new Label { Text = headingB, AutoSize = true, Anchor = AnchorStyles.None }, 4, row);
    }

    private SydanixTextBox AddText(string text, string name, Func<K3Data, string?> value, Action<K3Data, string> set)
    {
        var box = new SydanixTextBox { Name = name, Anchor = AnchorStyles.Left | AnchorStyles.Right };
        box.UserInputChanged += (_, _) =>
        {
            // Writes only when the text differs, with null taken as empty, so text set from the
            // sheet does not mark it dirty.
            if (_k3 == null || (value(_k3) ?? "") == box.Text)
                return;
            set(_k3, box.Text);
            Changed();
        };
        AddRow(null, text, box, 2, 3);
        return box;
    }

    /// <summary>
    /// A line of the sheet as its print has it: number, text, what its rate applies to, the rate
    /// (column A) where one is entered, and its amount (column B), which is entered on the lines
    /// without a rate that have a setter.
    /// </summary>
    private void AddLine(string nr, string text, string basis, Func<K3Data, decimal> amount,
        Func<K3Data, decimal>? rate = null, Action<K3Data, decimal>? setRate = null, Func<K3Data, bool>? rateInput = null,
        Action<K3Data, decimal>? setAmount = null, Func<K3Data, bool>? amountInput = null)
    {
        // The amount box goes in column 4; the row index is read back because AddRow has already
        // advanced RowCount.
        AddRow(nr, text, AddBox("textBoxB" + nr, amount, setAmount, amountInput, false), 4, 1);
        int row = tableLayoutPanelDetails.RowCount - 1;
        tableLayoutPanelDetails.Controls.Add(new Label { Text = basis, AutoSize = true, Anchor = AnchorStyles.Left }, 2, row);
        if (rate != null)
            tableLayoutPanelDetails.Controls.Add(AddBox("textBoxA" + nr, rate, setRate, rateInput, true), 3, row);
    }

    private SydanixNumberTextBox AddBox(string name, Func<K3Data, decimal> value, Action<K3Data, decimal>? set, Func<K3Data, bool>? input, bool percent)
    {
        // Rates use the K3 surcharge digits, amounts the K3 price digits.
        SydanixNumberTextBox box = percent
            ? new SydanixPercentTextBox { DecimalDigits = KalkGlobals.DigitsK3Zuschlag, MaxValue = 0 }
            : new SydanixNumberTextBox { DecimalDigits = KalkGlobals.DigitsK3Preis };
        box.Name = name;
        box.TextAlign = HorizontalAlignment.Right;
        box.Dock = DockStyle.Fill;
        // Input rule: no setter means never input, a setter without a rule means always input
        // while a sheet is shown.
        _boxes.Add((box, value, set == null ? _ => false : input ?? (_ => true)));
        if (set != null)
            box.UserInputChanged += (_, _) =>
            {
                // Ignores read-only boxes and unchanged values, so a value equal to the sheet's is
                // never written back or marks the sheet dirty.
                if (_k3 == null || box.ReadOnly || value(_k3) == box.DecimalValue)
                    return;
                set(_k3, box.DecimalValue);
                Changed();
            };
        return box;
    }

    /// <summary>
    /// A wage line changed; unless the sheet is weighted by hand, the shares follow the counts.
    /// </summary>
    private void LohnChanged(bool counts)
    {
        // Shares follow the counts only when the sheet is not weighted by hand; a null sheet skips
        // the recompute.
        if (counts && _k3 is { GewichtungManuell: false })
            _k3.LohnCol.ReCalcAnteil();
        // Reshows the grid so recomputed shares and weighted values appear.
        gridLohn.ShowValues();
        Changed();
    }

    private void Changed()
    {
        IsDirty = true;
        // The calculation is marked as well; before InitControl has run, only the control is.
        if (_cd != null)
            _cd.IsDirty = true;
        // Every edit can change derived amounts further down, so all boxes are refreshed.
        ShowValues();
    }

    private void EditDpnk()
    {
        if (_k3 == null || _dc == null)
            return;
        using var form = new FormK3Dpnk(_dc, _k3);
        if (form.ShowDialog(this) != DialogResult.OK)
            return;
        // Taken only on OK; the dialog's list replaces the sheet's whole list.
        _k3.DpnkCol = form.DpnkLines;
        Changed();
    }
}
