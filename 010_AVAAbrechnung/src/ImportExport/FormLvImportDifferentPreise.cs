/*
 * Shows each price conflict from an import as a grid row (position number, short text, current and
 * new total price) so the user can tick which new prices to accept. The Load handler first defines
 * the grid columns and then fills one row per conflict, with every checkbox unticked.
 * AcceptedKonflikte later reads the ticks back by matching each conflict's printed position number
 * against the grid rows. OK closes the dialog with DialogResult.OK, while the cancel button
 * returns Cancel.
 */
using System.ComponentModel;
using AVAAbrechnung.Properties;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.ImportExport;

/// <summary>
/// Zeigt Preiskonflikte an und ermöglicht die Übernahme der neuen Preise.
/// </summary>
public class FormLvImportDifferentPreise : AvaForm
{
    #region CONSTRUCTORS

    public FormLvImportDifferentPreise(DataControl dc, List<PreisKonflikt> konflikte)
        : base(dc, null, false)
    {
        _konflikte = konflikte;
        InitializeComponent();
    }

    #endregion

    #region FIELDS

    /// <summary>
    /// Rows are built from this list in order, and AcceptedKonflikte filters the same list, so it
    /// only ever returns conflicts passed in here.
    /// </summary>
    private readonly List<PreisKonflikt> _konflikte;
    private IContainer? components = null;
    private AvaDataGridView dataGridView;
    private Label label1;
    private TableLayoutPanel tableLayoutPanel1;
    private AvaButton buttonOk;
    private AvaButton buttonCancel;
    private Label label2;
    private PictureBox pictureBox1;

    #endregion

    #region PUBLIC PROPERTIES

    /// <summary>
    /// Konflikte, die vom Benutzer zur Übernahme bestätigt wurden.
    /// </summary>
    public IReadOnlyList<PreisKonflikt> AcceptedKonflikte => _konflikte
        .Where(k => GetCbState(k))
        .ToList();

    #endregion

    #region EVENT HANDLER

    /// <summary>
    /// The columns must exist before FillDataGrid adds rows, so InitDataGrid runs first.
    /// </summary>
    private void FormLvImportDifferentPreise_Load(object sender, EventArgs e)
    {
        pictureBox1.Image = SystemIcons.Warning.ToBitmap();
        InitDataGrid();
        FillDataGrid();
    }

    private void InitDataGrid()
    {
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns("Cb".AsBool(), "PosNummer", "Kurztext", "ExistingPreis", "NewPreis");
        dataGridView.SetSingleSelect("PosNummer", true);
        dataGridView.SetCheckboxColumn("Cb", true, 0, false, null, "", 40, true, false);
        dataGridView.SetColumn("PosNummer", Resources.FormLvImportDifferentPreise_ColPosition, AvaDataType.Text,
            Dc.AbreData.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition,
                Resources.FormLvImportDifferentPreise_ColPosition), false, true, true, false);
        dataGridView.SetColumn("Kurztext", Resources.FormLvImportDifferentPreise_ColKurztext, AvaDataType.Text, 160,
            true, true, true, false);
        dataGridView.SetColumnNumber("ExistingPreis", "Aktueller Preis");
        dataGridView.SetColumnNumber("NewPreis", "Neuer Preis");
        dataGridView.InitExportOutput(Dc, "Preiskonflikte");
    }

    private void FillDataGrid()
    {
        // Clearing first means a repeated fill does not duplicate rows, and
        // BeginLoadData/EndLoadData hold back DataTable notifications while rows are added.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();
        foreach (var konflikt in _konflikte)
        {
            AddDataRow(konflikt);
        }

        dataGridView.DataTable.EndLoadData();
        dataGridView.PerformFormat();
    }

    private void AddDataRow(PreisKonflikt k)
    {
        var nfp = Globals.NfpPreise;
        var nr = dataGridView.DataTable.NewRow();
        nr["Cb"] = false;
        // This must use the same PrintPosNumber arguments as GetCbState, because the printed text
        // is the only key linking a row back to its conflict.
        nr["PosNummer"] = ((TextIndexClass)k.Existing.Parent).PrintPosNumber(false, "Z", false);
        nr["Kurztext"] = k.Existing.Parent.GetStichwortWithLuecke();
        nr["ExistingPreis"] = ((PreisClass)k.Existing).GetGesamtpreisString(nfp, 1, 2);
        nr["NewPreis"] = ((PreisClass)k.Incoming).GetGesamtpreisString(nfp, 1, 2);
        dataGridView.DataTable.Rows.Add(nr);
    }

    /// <summary>
    /// Returns the tick of the first row whose position number matches, so conflicts sharing a
    /// number share that row's state; with no matching row, such as before Load has run, it returns
    /// false.
    /// </summary>
    private bool GetCbState(PreisKonflikt k)
    {
        var posNr = ((TextIndexClass)k.Existing.Parent).PrintPosNumber(false, "Z", false);
        foreach (DataGridViewRow row in dataGridView.Rows)
        {
            if (row.Cells["PosNummer"].Value?.ToString() == posNr)
            {
                // The cast relies on AddDataRow having set every Cb cell to a bool.
                return (bool)row.Cells["Cb"].Value;
            }
        }

        return false;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // A caller seeing OK can then read AcceptedKonflikte.
        DialogResult = DialogResult.OK;
        Close();
    }

    #endregion

    #region PROTECTED METHODS

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Lays out a 3-column, 4-row table with the icon and labels at the top, the grid spanning all
    /// columns in the stretching third row, and the buttons in the last row; it also wires up the
    /// Load and OK handlers.
    /// </summary>
    private void InitializeComponent()
    {
        dataGridView = new AvaDataGridView();
        label1 = new Label();
        tableLayoutPanel1 = new TableLayoutPanel();
        label2 = new Label();
        buttonCancel = new AvaButton();
        buttonOk = new AvaButton();
        pictureBox1 = new PictureBox();
        ((ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        ((ISupportInitialize)pictureBox1).BeginInit();
        SuspendLayout();
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridView, 3);
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(2, 68);
        dataGridView.Margin = new Padding(2);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.ReadOnly = true;
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridView.RowTemplate.Height = 24;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(507, 350);
        dataGridView.TabIndex = 0;
        dataGridView.VirtualMode = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(label1, 2);
        label1.Dock = DockStyle.Fill;
        label1.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
        label1.Location = new Point(54, 2);
        label1.Margin = new Padding(2);
        label1.Name = "label1";
        label1.Size = new Size(455, 42);
        label1.TabIndex = 1;
        label1.Text = "Preisabweichungen übernehmen\r\n\r\n";
        label1.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(label1, 1, 0);
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 2);
        tableLayoutPanel1.Controls.Add(label2, 1, 1);
        tableLayoutPanel1.Controls.Add(buttonCancel, 2, 3);
        tableLayoutPanel1.Controls.Add(buttonOk, 1, 3);
        tableLayoutPanel1.Controls.Add(pictureBox1, 0, 0);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(511, 450);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // label2
        // 
        label2.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(label2, 2);
        label2.Dock = DockStyle.Fill;
        label2.Font = new Font("Segoe UI", 9.5F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label2.Location = new Point(55, 46);
        label2.Name = "label2";
        label2.Size = new Size(453, 20);
        label2.TabIndex = 5;
        label2.Text = "Hinweis: Preisänderungen bei Zusatzaufträgen sind gemäß ÖNORM nicht zulässig.";
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(408, 423);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 3;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonOk
        // 
        buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOk.Location = new Point(302, 424);
        buttonOk.Name = "buttonOk";
        buttonOk.TabIndex = 2;
        buttonOk.Text = "Übernehmen";
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += buttonOk_Click;
        // 
        // pictureBox1
        // 
        pictureBox1.Dock = DockStyle.Fill;
        pictureBox1.Location = new Point(3, 3);
        pictureBox1.Name = "pictureBox1";
        tableLayoutPanel1.SetRowSpan(pictureBox1, 2);
        pictureBox1.Size = new Size(46, 60);
        pictureBox1.TabIndex = 6;
        pictureBox1.TabStop = false;
        // 
        // FormLvImportDifferentPreise
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(511, 450);
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(527, 489);
        Name = "FormLvImportDifferentPreise";
        Text = "Abweichende Preise";
        Load += FormLvImportDifferentPreise_Load;
        ((ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((ISupportInitialize)pictureBox1).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
