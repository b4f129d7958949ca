/*
 * Lets the user remove project-local estimated prices for positions that the selected estimate
 * price table also prices. On load, the grid columns are created and the table is taken from the
 * selector. Every entry of Dc.Project.ProjektSchaetzpreise is then classified by GetEstPreisDiff
 * against its master position text and that table, and only entries with a table price become
 * rows. Changing the selector reloads the grid and passes the new table on through
 * UpdatePreistabelle. On OK, the checked rows are mapped back to project entries, which are
 * removed from ProjektSchaetzpreise; UpdateFormMain is raised and the form closes. _preisTable is
 * shared by loading, classification and row building.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis;
using static LanbeVio.DataTypes.Preis.Preistabelle;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.PreistabelleUi;

namespace AVAUI.Preistabellen;

public partial class FormPreistabellenReplaceLocalPreise : AvaForm 
{
    #region Variablen

    /// <summary>
    /// Table the local prices are compared with. It stays null until load, and also whenever the
    /// selector's value is not a PreistabelleEst, in which case no row is built.
    /// </summary>
    private PreistabelleEst _preisTable;

    #endregion

    #region Konstruktor + Laden

    /// <summary>
    /// Result of GetEstPreisDiff. It combines three facts: whether the master text store has the
    /// position, whether the table's price is missing, equal to or different from the local mean
    /// price, and whether the master text equals the project text. The names double as keys for the
    /// row colour rules in InitDataGridPosition.
    /// </summary>
    public enum EstPreisDiff
    {
        NotInStamm = 0,
        NoPreisStammEqual,
        NoPreisStammDiff,
        PreisEqualStammDiff,
        PreisEqualStammEqual,
        PreisDiffStammEqual,
        PreisDiffStammDiff
    }

    //Events

    public event EventHandler<EventArgsTyped<Preistabelle>> UpdatePreistabelle;
    /// <summary>
    /// Raised only after OK has removed at least one local price.
    /// </summary>
    public event EventHandler UpdateFormMain;


    public FormPreistabellenReplaceLocalPreise(DataControl dc)
        : base(dc, "") 
    {
        InitializeComponent();
        _preisTable = null;
    }

    /// <summary>
    /// Columns are created first because SetForm fills rows into them. SetForm overwrites
    /// _preisTable with the selector's Value, so the selector decides the table in use. Errors are
    /// collected in ae and reported once at the end.
    /// </summary>
    private void FormPreistabellenExport_Load(object sender, EventArgs e)
    {
        AvaError ae = new AvaError("Lokale Schätzpreise ersetzen");
        InitDataGridPosition();
        _preisTable =
            Dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.Schaetzpreise) as PreistabelleEst;
        priceTableSelector.InitControl(Dc, Preistabelle.Type.Schaetzpreise, _preisTable );
        priceTableSelector.UpdatePreistabelle += PriceTableSelectorOnUpdatePreistabelle;
        this.SetForm(ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Schätzpreise");
    }

    /// <summary>
    /// Reloads the grid for the newly chosen table, then forwards that table to subscribers of
    /// UpdatePreistabelle.
    /// </summary>
    private void PriceTableSelectorOnUpdatePreistabelle(object sender,
        EventArgsTyped<Preistabelle> e)
    {
        _preisTable = e.Value as PreistabelleEst;
        AvaError ae = new AvaError("Lokale Schätzpreise ersetzen");
        this.SetDataGridPosition(ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Schätzpreise");
       UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(_preisTable));
    }

    #endregion

    #region Methoden

    private void InitDataGridPosition()
    {
        ComponentResourceManager res =
            new ComponentResourceManager(typeof(FormPreistabellenReplaceLocalPreise));
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns( [
            DataGridColumnExtensions.AsBool("Cb"), "Position", "T", "EstPreisDiff", "PosIndex",
            "Stichwort",
            DataGridColumnExtensions.AsDecimal("Menge"), "Einheit", DataGridColumnExtensions.AsDecimal("MittelpreisLokal"),
            DataGridColumnExtensions.AsDecimal("MittelpreisPrt") ]);
        
        // Checkbox marking which local prices to remove; each row's initial value comes from
        // GetActiveFromEpd.
        dataGridView.SetCheckboxColumn("Cb", true, 0, false, null, "", 40);
        dataGridView.SetColumn("Position", res.GetString("ColPosition"), AvaDataType.String, 90, false, true, true);
        dataGridView.SetColumn("T", res.GetString("ColPosTyp"), AvaDataType.String, 20, false, true, true);
        // EstPreisDiff is hidden but drives the row colours set below; PosIndex is the column
        // given to SetSingleSelect.
        dataGridView.SetHiddenColumn("EstPreisDiff");
        dataGridView.SetHiddenColumn("PosIndex");
        dataGridView.SetColumn("Stichwort", res.GetString("ColStichwort"), AvaDataType.String, 80, true, true, true);
        dataGridView.SetColumnNumber("Menge", res.GetString("ColMenge"), AvaDataType.Decimal, 9, true,
            DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetColumn("Einheit", res.GetString("ColEinheit"), AvaDataType.String, 55, false, true, true);
        dataGridView.SetColumnNumber("MittelpreisLokal", res.GetString("ColMittelpreisLokal"), AvaDataType.Price, 11,
            true, DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetColumnNumber("MittelpreisPrt", res.GetString("ColMittelpreisPrt"), AvaDataType.Price, 11,
             true, DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetSingleSelect("PosIndex");
        
        //Rowformat
        dataGridView.SetDgvFormatRules("EstPreisDiff", new AvaDgvCellFormattingSettingsCollection()
        {
            new AvaDgvCellFormattingSettings("NotInStamm", Color.Gray),
            new AvaDgvCellFormattingSettings("NoPreisStammDiff", Color.Pink, Color.Gray, false),
            new AvaDgvCellFormattingSettings("PreisEqualStammDiff", Color.Pink, SystemColors.ControlText,false),
            new AvaDgvCellFormattingSettings("PreisDiffStammEqual", Color.Empty, Color.DarkViolet,false),
            new AvaDgvCellFormattingSettings("PreisDiffStammDiff", Color.Pink, Color.DarkViolet, false)
        });
        
        dataGridView.SetNoDataLabel("Keine ersetzbaren lokalen Schätzpreise vorhanden!");
    }

    private void SetForm(AvaError ae)
    {
        _preisTable =
            priceTableSelector.Value as PreistabelleEst;
        SetDataGridPosition(ae);
    }
    ///<summary>
    ///Lädt Daten in DataGridView 
    ///</summary>
    private void SetDataGridPosition(AvaError ae)
    {
        // Clearing first makes every call a full reload, so switching tables leaves no rows from
        // the previous table.
        dataGridView.DataTable.Rows.Clear();
        // BeginLoadData schaltet Benachrichtigungen und Indexierung für die Spalten und
        // Überprüfung von Einschränkungen aus
        dataGridView.DataTable.BeginLoadData();

        foreach (SchaetzDatenPreis sdp in Dc.Project.ProjektSchaetzpreise)
        {
            // Entries that are not SchaetzDatenPreisProjekt arrive as null and are skipped in
            // AddDataRow.
            AddDataRow(sdp as SchaetzDatenPreisProjekt, ae);
        }
        // EndLoadData ruft Benachrichtigungen und Indizierung und Constraindchecking ein,
        // die mit BeginLoadData ausgeschaltet wurden 
        dataGridView.DataTable.EndLoadData();
        dataGridView.PerformFormat();
    }

    private void AddDataRow( SchaetzDatenPreisProjekt sdpp, AvaError ae)
    {
        var pos = sdpp?.ParentPos;
        if (pos == null)
            return;
        var epd = GetEstPreisDiff(sdpp, _preisTable, ae);
        // Only entries that have a master text and a table price are listed. Because a null table
        // always yields a NoPreis state, this return also guarantees _preisTable is non-null for
        // the dictionary lookup below.
        if (epd is EstPreisDiff.NotInStamm or EstPreisDiff.NoPreisStammEqual
                or EstPreisDiff.NoPreisStammDiff)
            return;
        var row = dataGridView.DataTable.NewRow();
        
        row["Cb"] = GetActiveFromEpd( epd);
        row["Position"] = pos.PrintPosNumber(false,"Z",false);
        row["T"] = pos.Herkunft.ShortDisplay;
        row["EstPreisDiff"] = epd;
        row["PosIndex"] = pos.PosIndex; 
        row["Stichwort"] = pos.Stichwort;
        row["Menge"] = pos.GetSum(Dc.Config.Mro, Dc.Project.CurrentVariantengruppe);
        row["Einheit"] = EinheitClass.ToString(pos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
        row["MittelpreisLokal"] = sdpp.MittelPreis.GetGesamtpreis(1);

        // Shows the table price adjusted by the entry's PreisIndex and the configured index list;
        // the cell is empty when the table has no entry under the position's TextIndex.
        if (_preisTable.PreisDictionary.Contains(pos.TextIndex))
        {
            row["MittelpreisPrt"] = 
                SchaetzDatenPreis.GetIndexedPreis(_preisTable.PreisDictionary[pos.TextIndex].MittelPreis,
                    _preisTable.PreisDictionary[pos.TextIndex].PreisIndex, Dc.Config.PreisIndexes)
                .GetGesamtpreis(1);
        }
        else row["MittelpreisPrt"] = "";
        dataGridView.DataTable.Rows.Add(row);
    }

    /// <summary>
    /// Of the states that reach a row, only PreisDiffStammEqual yields true. Example: a local mean
    /// of 120 against a table price of 100 with equal texts gives PreisDiffStammEqual and a checked
    /// box. With 100 on both sides it is PreisEqualStammEqual and unchecked.
    /// </summary>
    private static bool GetActiveFromEpd(EstPreisDiff epd)
    {
        if (epd is EstPreisDiff.NotInStamm or EstPreisDiff.PreisEqualStammDiff
                or EstPreisDiff.PreisEqualStammEqual or EstPreisDiff.PreisDiffStammDiff)

            return false;
        return true;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        //Ersetzxn
        if (!dataGridView.EndEdit())
            return;
        // Entries are collected before any removal, so the row-to-entry lookup still runs against
        // the unchanged list.
        var localEstPreise = GetSelectedLocalPreise();
        if (localEstPreise.Count>0)
        {
             foreach (var sdpp in localEstPreise)
            {
                Dc.Project.ProjektSchaetzpreise.Remove(sdpp);
            }
            
            UpdateFormMain?.Invoke(this,EventArgs.Empty);
            this.Close();
        }
        else
        {
            // Nothing checked: warn and keep the form open.
            FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormPreistabellenReplaceLocalPreise))
                .GetString("NoPricesSelected"));
            return;
        }

    }

    private List<SchaetzDatenPreisProjekt> GetSelectedLocalPreise()
    {
        var res = new List<SchaetzDatenPreisProjekt>();
        foreach (DataGridViewRow dgvr in dataGridView.Rows)
        {
            object cellValue = dgvr.Cells["Cb"].Value;
            if (cellValue is bool b && b)
            {
                // The value GetIndex returns for the row is used directly as the key into
                // ProjektSchaetzpreise; entries that are not SchaetzDatenPreisProjekt are skipped.
                var index = dataGridView.GetIndex(dgvr.Index);
                var sdpp = Dc.Project.ProjektSchaetzpreise[index] as SchaetzDatenPreisProjekt;
                if (sdpp!=null)
                    res.Add(sdpp);
            }

        }

        return res;
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private EstPreisDiff GetEstPreisDiff(SchaetzDatenPreisProjekt sdpp,
        PreistabelleEst preisTable, AvaError ae)
    {
        // Without a master text there is nothing to compare, so the entry is NotInStamm and its
        // row is never built.
        var posStamm = Dc.Ptm.GetPositionstextStamm( sdpp.ParentPos, ae);
        if (posStamm is null)
            return EstPreisDiff.NotInStamm;
        // The texts count as equal when IsPositionstextEqual returns 0 or more.
        var equalPosText = posStamm.IsPositionstextEqual(Dc.Ptm.GetPositionstext(Dc.Project, sdpp.ParentPos, ae),
            false, true) > -1;

        // A missing table, or one with no entry under the master text's TextIndex, gives a NoPreis
        // state, which AddDataRow drops.
        if (preisTable is null || !preisTable.PreisDictionary.Contains( posStamm.TextIndex))
        {
            //kein Preis evtl. verschiedene Stichwörter
            if (!equalPosText)
                return EstPreisDiff.NoPreisStammDiff;
            return EstPreisDiff.NoPreisStammEqual;
        }

        // A table entry without a mean price counts as 0, so it matches only a local total of
        // exactly 0.
        decimal preis = preisTable.PreisDictionary[ posStamm.TextIndex].GetMittelPreisGesamt(null, 1)
            ?.Gesamtpreis ?? 0;
        // Exact decimal comparison: 100.00 and 100.001 count as different prices.
        if (preis == sdpp.MittelPreis.Gesamtpreis)
        {
            if (!equalPosText)
                return EstPreisDiff.PreisEqualStammDiff;
            return EstPreisDiff.PreisEqualStammEqual;
        }

        if (!equalPosText)
            return EstPreisDiff.PreisDiffStammDiff;
        return EstPreisDiff.PreisDiffStammEqual;
    }

    #endregion

}
