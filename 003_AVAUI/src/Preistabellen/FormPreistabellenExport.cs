/*
 * Dialog that writes averaged project prices into a calculated-price table. On load, the selector
 * lists the calculated-price tables with the currently selected one preselected, and the info
 * label follows the replace or complement choice. On OK, a copy of the chosen table is filled with
 * average prices per position text from the local bidder's project prices. The copy is then stored
 * in the global table list and committed. Only after a successful commit does the form close and
 * raise UpdatePreistabelle with that copy.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AVAUI.Preistabellen;

public partial class FormPreistabellenExport : AvaForm
{
    /// <summary>
    /// Collects errors from the price calculation and the commit, and is reported to the user after
    /// saving.
    /// </summary>
    private readonly AvaError _aePreistabelle;

    /// <summary>
    ///     Speichert geänderte Preistabelle mit neue, berechneter Preistabelle
    /// </summary>
    public event EventHandler<EventArgsTyped<Preistabelle>>? UpdatePreistabelle;

    #region Constructor

    public FormPreistabellenExport(DataControl dc)
        : base(dc, "154", false)
    {
        _aePreistabelle = new AvaError("Preistabelle exportieren");
        InitializeComponent();
    }

    #endregion Constructor

    private void FormPreistabellenExport_Load(object sender, EventArgs e)
    {
        SetForm();
        priceTableSelector.InitControl(Dc, Preistabelle.Type.KalkuliertePreise, Dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.KalkuliertePreise));
    }

    private void SetForm()
    {
        var componentResourceManager = new ComponentResourceManager(typeof(FormPreistabellenExport));
        // The label text comes from the form's resource strings, so the hint always matches the
        // option that is checked.
        labelInfo.Text = componentResourceManager.GetString(radioButtonReplace.Checked ? "InfoReplace" : "InfoComplement");
    }

    /// <summary>
    /// Only the replace button is wired to this handler. That is enough, because checking
    /// complement unchecks replace and raises this event too.
    /// </summary>
    private void radioButtonReplace_CheckedChanged(object sender, EventArgs e)
    {
        SetForm();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        // HINWEIS: Wenn keine gültige Preistabelle ausgewählt ist wird auch auch
        // kein ausgewählte Preistabelle und keine aktive Preistabelle bearbeitet/überschrieben!!
        var exportPrt = (PreistabelleCalc)priceTableSelector.Value;
        // Without a selected table, nothing is copied or written. The error is recorded and the
        // dialog stays open.
        if (exportPrt == null)
        {
            _aePreistabelle.OnError("Preistabelle exportieren", ErrorType.Error, "Es muss eine Preistabelle ausgewählt werden um Preise zu exportieren!");
            return;
        }

        // Any pending validation error on the provider blocks saving.
        if (avaErrorProvider.Count == 0)
        {
            // Die Valueliste der Preistabelle wird von LocalPreis "gefüllt ..."
            var prtUpdate = new PreistabelleCalc(exportPrt);
            List<KalkulierterPreis> prc = LogicPreistabelle.GetAveragePricePerPositionstext(Dc, Dc.Project, Dc.Project.LocalBieter.ProjectPreise, _aePreistabelle);
            // The last argument is true (replace) unless complement is checked.
            LogicPreistabelle.UpdatePreistabelleFromLocalPreisCol(prtUpdate, prc, !radioButtonComplement.Checked);

            // wird in globale Preistabellenliste aktualisiert und gespeichert
            Dc.Prt.UpdatePreistabelle(Preistabelle.Type.KalkuliertePreise, prtUpdate);
            // If the commit fails, the report is shown and the dialog stays open for another
            // attempt.
            if (!Dc.Prt.TryCommitPreistabellenChanges(_aePreistabelle))
            {
                _aePreistabelle.ShowReportWhenError(Dc, "Beim Speichern der Preistabelle sind Fehler aufgetreten", false);
            }
            else
            {
                AvaError.ShowReportConfirmationOrError(Dc, "Preise in Preistabelle erfolgreich exportiert!", "Beim Speichern der Preistabelle sind Fehler aufgetreten", _aePreistabelle, true);
                Close();
                // Raised after Close, and it carries the committed copy rather than the table
                // object from the selector.
                UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(prtUpdate));
            }
        }
        else
        {
            FormUtils.ShowMessageBoxError($"Fehler erst beseitigen um Preistabelle zu speichern!");
        }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }
}
