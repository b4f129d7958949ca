/*
 * Edits an invoice in place through its fields and shows its sums in a grid. StoreFields writes
 * the fields into the invoice, and Recalculate always calls it first, then runs the calculation,
 * writes the sums into the invoice and shows them. Recalculate runs on load, on the Neu berechnen
 * button, after the surcharge dialog and before OK. OK succeeds only when the calculation reported
 * no error; it then runs the CommitChanges hook, marks the billing dirty and raises the update
 * events after closing. Any other close of an existing invoice goes through the edit session,
 * which may cancel the close.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Properties;
using AVAAbrechnung.UiControls;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung;

/// <summary>
/// Edits an invoice: dates, numbers, comment, retention, security deposit and payment target,
/// the surcharges and discounts of the invoice, and shows its sums as calculated from the
/// measured quantities. The invoice is changed in place; closing without OK restores it
/// (<see cref="RechnungEditSession"/>). Used for interim, partial-final and final invoices;
/// <see cref="FormEinzelRechnung"/> adds the measurement sheets of a single invoice.
/// </summary>
public class FormRechnung : AvaForm
{
    /// <summary>
    /// This field is protected, like LayoutMain, StoreFields and CommitChanges, so a derived form
    /// can reach it.
    /// </summary>
    protected readonly AbreProjectData AbreData;
    /// <summary>
    /// The session is created before any field has been written into the invoice; a close without
    /// OK hands it the decision about the changes.
    /// </summary>
    private readonly RechnungEditSession _session;
    /// <summary>
    /// One calculation object serves every recalculation of this form.
    /// </summary>
    private readonly RechnungEditCalculation _calculation = new();
    private readonly bool _readOnly;
    private readonly bool _isNew;

    protected readonly TableLayoutPanel LayoutMain;
    private readonly DateTimePicker _pickerDatum;
    private readonly DateTimePicker _pickerEingang;
    private readonly TextBox _textBoxNrIntern;
    private readonly TextBox _textBoxNrExtern;
    private readonly TextBox _textBoxKommentar;
    private readonly ComboBox _comboBoxRuecklass;
    private readonly NumericUpDown _numericRuecklass;
    private readonly CheckBox _checkBoxSicherstellung;
    private readonly NumericUpDown _numericSicherstellung;
    private readonly NumericUpDown _numericZahlungsziel;
    private readonly DataGridView _gridSummen;

    /// <summary>The invoice edited.</summary>
    public Rechnung Rechnung { get; }

    /// <summary>Raised after the invoice was taken over.</summary>
    public event EventHandler UpdateFormMain;

    /// <summary>Raised after a partial final invoice was taken over, as it changes the interim invoice.</summary>
    public event EventHandler UpdateTeilschlussrechnung;

    /// <param name="copy">Copies of invoices are made only of single invoices, by <see cref="FormEinzelRechnung"/>.</param>
    /// <param name="isNew">A new invoice: on cancel the caller takes it away again, so nothing is asked.</param>
    public FormRechnung(DataControl dc, Rechnung rechnung, bool copy = false, bool isNew = false) : base(dc, null, false)
    {
        _isNew = isNew;
        AbreData = dc.AbreData;
        Rechnung = rechnung;
        _session = new RechnungEditSession(rechnung, AbreData);
        // Read-only needs a closed parent and a setting that forbids editing closed ones; an
        // invoice without a parent is never read-only.
        _readOnly = rechnung.Parent?.IsClosed == true && !dc.ConfigPrg.EnableEditClosedAz;

        Text = rechnung.Title + (_readOnly ? Resources.FormRechnung_InfoSuffixClosed : "");
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(820, 520);

        // The middle row has no height in this class; the bottom row holds the buttons across both
        // columns.
        LayoutMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
        LayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 380F));
        LayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        LayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        LayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
        LayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));

        var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
        fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        // AddField puts a caption and its control into consecutive cells, so each call fills one
        // row of the two columns.
        _pickerDatum = AddDate(fields, "Rechnungsdatum", rechnung.Rechnungsdatum);
        _pickerEingang = AddDate(fields, "Rechnungseingang", rechnung.Rechnungseingang);
        _textBoxNrIntern = AddField(fields, "Rechnungsnummer intern", new TextBox { Text = rechnung.RechnungsNumberInternal ?? "" });
        _textBoxNrExtern = AddField(fields, "Rechnungsnummer extern", new TextBox { Text = rechnung.RechnungsNumberExternal ?? "" });
        _textBoxKommentar = AddField(fields, "Kommentar", new TextBox { Text = (string)rechnung.Kommentar ?? "", Multiline = true, Height = 60 });
        _comboBoxRuecklass = AddField(fields, "Rücklass", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
        // Every RuecklassCalculation value is offered; the stored one is selected by value, as the
        // items are boxed enum values.
        foreach (RuecklassCalculation value in Enum.GetValues(typeof(RuecklassCalculation)))
            _comboBoxRuecklass.Items.Add(value);
        _comboBoxRuecklass.SelectedItem = rechnung.Settings.Ruecklass;
        // NewNumber clamps the stored value into the control's range before Value is set, because
        // NumericUpDown rejects values outside it.
        _numericRuecklass = AddField(fields, "Rücklass (%)", NewNumber(rechnung.Settings.RuecklassValue, 2, 100));
        _checkBoxSicherstellung = AddField(fields, "", new CheckBox { Text = "Sicherstellung", Checked = rechnung.Settings.UseSicherstellung });
        _numericSicherstellung = AddField(fields, "Sicherstellung", NewNumber(rechnung.Settings.SicherstellungValue, 2, 1000000000));
        _numericZahlungsziel = AddField(fields, "Zahlungsziel (Tage)", NewNumber(rechnung.Settings.Zahlungsziel, 0, 3650));
        var buttonAufAbschlag = AddField(fields, "", new AvaButton { Text = "Aufschläge/Abschläge ..." });
        buttonAufAbschlag.Click += ButtonAufAbschlagOnClick;
        // In read-only mode the fields and the OK button are disabled, while Neu berechnen and
        // Abbrechen stay usable.
        fields.Enabled = !_readOnly;
        LayoutMain.Controls.Add(fields, 0, 0);

        _gridSummen = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        _gridSummen.Columns.Add("Bezeichnung", "");
        // The amount column is headed by the invoice's currency, and is empty when it has none.
        _gridSummen.Columns.Add("Betrag", Rechnung.Currency ?? "");
        _gridSummen.Columns["Betrag"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        LayoutMain.Controls.Add(_gridSummen, 1, 0);

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
        var buttonOk = new AvaButton { Text = "OK", Size = new Size(75, 25), Enabled = !_readOnly };
        buttonOk.Click += ButtonOkOnClick;
        var buttonCalc = new AvaButton { Text = "Neu berechnen", Size = new Size(110, 25) };
        buttonCalc.Click += (_, _) => Recalculate();
        buttons.Controls.AddRange([buttonCancel, buttonOk, buttonCalc]);
        LayoutMain.Controls.Add(buttons, 0, 2);
        LayoutMain.SetColumnSpan(buttons, 2);
        Controls.Add(LayoutMain);
        CancelButton = buttonCancel;

        // The sums are calculated on load, which also writes the current fields into the invoice.
        Load += (_, _) => Recalculate();
        FormClosing += OnFormClosing;
    }

    private static T AddField<T>(TableLayoutPanel panel, string caption, T control) where T : Control
    {
        panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
        control.Dock = DockStyle.Fill;
        panel.Controls.Add(control);
        return control;
    }

    /// <summary>
    /// With a maximum of 100, a value of 120 shows as 100, and a negative one as 0.
    /// </summary>
    private static NumericUpDown NewNumber(decimal value, int decimals, decimal max) =>
        new() { DecimalPlaces = decimals, Minimum = 0, Maximum = max, Value = Math.Max(0, Math.Min(max, value)) };

    private static DateTimePicker AddDate(TableLayoutPanel panel, string caption, AvaDateTime value)
    {
        var picker = AddField(panel, caption, new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true });
        if (AvaDateTime.IsValid(value))
            picker.Value = value.ToDateTime();
        picker.Checked = AvaDateTime.IsValid(value);
        return picker;
    }

    /// <summary>Writes the fields into the invoice.</summary>
    protected virtual void StoreFields()
    {
        // Read-only invoices are never written from the fields.
        if (_readOnly)
            return;
        // An unchecked date picker stores a default AvaDateTime.
        Rechnung.Rechnungsdatum = _pickerDatum.Checked ? new AvaDateTime(_pickerDatum.Value) : new AvaDateTime();
        Rechnung.Rechnungseingang = _pickerEingang.Checked ? new AvaDateTime(_pickerEingang.Value) : new AvaDateTime();
        Rechnung.RechnungsNumberInternal = _textBoxNrIntern.Text;
        Rechnung.RechnungsNumberExternal = _textBoxNrExtern.Text;
        Rechnung.Kommentar = (LargeString)_textBoxKommentar.Text;
        // The Rücklass setting keeps its value when no item is selected.
        if (_comboBoxRuecklass.SelectedItem is RuecklassCalculation ruecklass)
            Rechnung.Settings.Ruecklass = ruecklass;
        Rechnung.Settings.RuecklassValue = _numericRuecklass.Value;
        Rechnung.Settings.UseSicherstellung = _checkBoxSicherstellung.Checked;
        Rechnung.Settings.SicherstellungValue = _numericSicherstellung.Value;
        Rechnung.Settings.Zahlungsziel = (int)_numericZahlungsziel.Value;
    }

    /// <summary>Calculates the invoice from the quantities and shows its sums.</summary>
    protected bool Recalculate()
    {
        // The fields go into the invoice first, so every recalculation also changes the invoice
        // itself.
        StoreFields();
        var ae = new AvaError(Resources.FormRechnung_OpRecalcRechnung);
        CalculatedRechnung cre;
        try
        {
            // Calculate returns a tuple; only its invoice part is used here.
            cre = _calculation.Calculate(AbreData, Dc.Config, Rechnung, ae).invoice;
        }
        catch (Exception ex)
        {
            // A thrown exception is recorded and reported, the sums stay as they were, and false
            // is returned.
            ae.OnError(ex, "", true);
            ae.ShowReportWhenError(Dc, Resources.FormRechnung_ErrorOpRecalcRechnung, false);
            return false;
        }
        // The sums are written into the invoice before they are shown.
        CalculatedRechnungSummen.SetSumsToRechnung(cre.Summen, Rechnung);
        ShowSummen(cre.Summen);
        // The result follows the report: errors gathered during the calculation make it false,
        // which stops OK.
        return ae.ShowReportWhenError(Dc, Resources.FormRechnung_ErrorOpRecalcRechnung, false);
    }

    private void ShowSummen(CalculatedRechnungSummen s)
    {
        _gridSummen.Rows.Clear();
        // Sums without a value get no row, so the grid lists only the sums the calculation
        // produced, each with two decimals in the current culture.
        void Row(string caption, decimal? value)
        {
            if (value.HasValue)
                _gridSummen.Rows.Add(caption, value.Value.ToString("N2"));
        }
        Row("Gesamtanspruch netto", s.RechnungGesamtanspruchNetto?.Gesamtpreis);
        Row("Gesamtanspruch brutto", s.RechnungGesamtanspruchBrutto?.Gesamtpreis);
        Row(Resources.FormRechnung_Haftruecklass, s.Ruecklass?.Gesamtpreis);
        Row(Resources.FormRechnung_Deckungsruecklass, s.SicherstellungRuecklass?.Gesamtpreis);
        Row("Direktanspruch brutto", s.RechnungssummeDirektanspruchBrutto?.Gesamtpreis);
        Row("Bereits angewiesen", s.RechnungssummeBereitsAngewiesen?.Gesamtpreis);
        Row(Resources.FormRechnung_AnweisbarerBetrag, s.RechnungssummeNeuAnweisbarBrutto?.Gesamtpreis);
        Row(Resources.FormRechnung_Rechnungsbetrag, s.RechnungsbetragBrutto?.Gesamtpreis);
        Row("Skonto", s.RechnungsbetragSkonto?.Gesamtpreis);
        Row(Resources.FormRechnung_BetragInklSkonto, s.RechnungsbetragInklSkontoBrutto?.Gesamtpreis);
    }

    private void ButtonAufAbschlagOnClick(object sender, EventArgs e)
    {
        // The surcharge dialog works on the invoice itself, and the sums are recalculated however
        // it was closed.
        using var form = new FormAufschlagAbschlagList(Dc, Rechnung, "");
        form.ShowDialog(this);
        Recalculate();
    }

    /// <summary>Takes further parts of the invoice over before it is stored.</summary>
    protected virtual void CommitChanges()
    {
    }

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        // OK goes no further while the recalculation fails or reports errors.
        if (!Recalculate())
            return;
        CommitChanges();
        // The billing is marked dirty on every successful OK, whether or not anything changed.
        AbreData.IsDirty = true;
        DialogResult = DialogResult.OK;
        Close();
        // Both events fire after Close; the second fires only for a partial final invoice.
        UpdateFormMain?.Invoke(this, EventArgs.Empty);
        if (Rechnung is Teilschlussrechnung)
            UpdateTeilschlussrechnung?.Invoke(this, EventArgs.Empty);
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // After OK nothing is restored, and a new invoice is left to its caller.
        if (DialogResult == DialogResult.OK || _isNew)
            return;
        // Closing without OK restores the invoice as it was; with changes the user confirms.
        StoreFields();
        // StoreFields has just written the fields, so the session also sees edits that were not
        // yet recalculated. When TryDiscard returns false the close is cancelled and the form
        // stays open.
        if (!_session.TryDiscard(() => AvaMessageBox.Show("Die Änderungen an der Rechnung verwerfen?",
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            e.Cancel = true;
    }
}
