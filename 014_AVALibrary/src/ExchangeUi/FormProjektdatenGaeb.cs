/*
 * Shows the GAEB project data of an LvKenndaten in a dialog and writes it back only when the user
 * confirms. The constructor builds a separate ProjektInfoGaeb from kd.GaebData for the embedded
 * control to edit, and FormClosing decides whether CommitData assigns it to _kd.GaebData. Both
 * buttons only set DialogResult and call Close, so Okay and Abbrechen both reach the closing
 * handler.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;

namespace AVALibrary.ExchangeUi;

/// <summary>
/// Form: Projektdaten fuer den Datenaustausch mit GAEB
/// </summary>
public partial class FormProjektdatenGaeb : AvaForm
{
    private readonly LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten _kd;
    private readonly LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb _projectInfoCurrent;

    public FormProjektdatenGaeb( DataControl dc, LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten kd) : base( dc )
    {
        _kd = kd;
        _projectInfoCurrent = new LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb(kd.GaebData);
        InitializeComponent();
    }

    private bool IsDirty
    {
        get
        {
            // The data counts as changed when the stored data and the edited object differ
            // according to IsEqual.
            return !_kd.GaebData.IsEqual( _projectInfoCurrent);
        }
    }

    private void FormProjektdatenGaeb_Load( object sender, EventArgs e)
    {
        // Projektdaten anzeigen
        var error = new AvaError( "Projektdaten Gaeb" );
        projektdatenGaebControl.InitControl( Dc, _projectInfoCurrent, error );
        error.ShowReportWhenError( Dc, "Validierung fehlgeschlagen!", true );
    }

    private void FormProjektdatenGaeb_FormClosing( object sender, FormClosingEventArgs e)
    {
        // If the control cannot save its input, an Okay close is blocked with a warning, while a
        // cancelling close goes ahead without committing.
        if ( !projektdatenGaebControl.SaveForm() )
        {
            // korrigieren bzw. zurueck!
            if ( DialogResult != DialogResult.Cancel )
            {
                e.Cancel = true;
                FormUtils.ShowMessageBoxWarning( "Fehler in den Projektdaten" );
            }
            return;
        }

        if ( !IsDirty && DialogResult == DialogResult.Cancel )
        {
            return;
        }

        // Cancelling with changes asks Yes/No/Cancel: Cancel keeps the form open, No closes
        // without committing, and Yes falls through to the commit below.
        if ( DialogResult == DialogResult.Cancel )
        {
            var result = AvaMessageBox.Show( Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel,
                                             MessageBoxIcon.Question );
            if ( result == DialogResult.Cancel )
            {
                e.Cancel = true;
            }

            if ( result != DialogResult.Yes )
            {
                return;
            }
        }

        // Reached on Okay and after Yes, so both of these closes
        // commit the edited data.
        DialogResult = DialogResult.OK;
        CommitData();
    }

    /// <summary>
    /// Gibt die aktuellen Daten in das Kenndaten Objekt
    /// </summary>
    private void CommitData()
    {
        // Assigns the edited object itself to the Kenndaten.
        _kd.GaebData = _projectInfoCurrent;
    }

    #region Action Buttons

    private void buttonOkay_Click( object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click( object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    #endregion
}
