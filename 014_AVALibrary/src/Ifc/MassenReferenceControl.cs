/*
 * Lets the user choose between free quantity entry and an IFC object as the source of the parent's
 * current element, and shows that element's IFC reference. SetControl must run first: it stores
 * the parent and sets the radio buttons and text from the element's current and previous IFC
 * content, with _formIsLoading silencing the change handler meanwhile. Switching to IFC restores
 * the previous content or asks the host to open the calculation form, and reverts to free entry if
 * neither yields content. Hosts then learn the choice through IfcSourceChanged, while the edit
 * button, a text double-click and refresh raise the other two events.
 */
using System;
using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.Ifc;
using LanbeVio;

namespace AVALibrary.Ifc;

public partial class MassenReferenceControl : AvaUserControl
{
    /// <summary>
    /// Set by SetControl; the radio handler dereferences it, so SetControl must run before the user
    /// can switch the source.
    /// </summary>
    private MassenControl _parent;
    /// <summary>
    /// While true, radioButton_CheckedChanged returns at once, so Checked changes made by code
    /// raise no events.
    /// </summary>
    private bool _formIsLoading;

    #region Public Properties



    public bool ShowRefreshIfc
    {
        // Visibility is read from the width of column 3 alone.
        get => tableLayoutPanel.ColumnStyles[3].Width > 0;
        set
        {
            // Width 0 collapses columns 3 and 4; true gives each of them 30.
            tableLayoutPanel.ColumnStyles[3].Width = value ? 30 : 0;
            tableLayoutPanel.ColumnStyles[4].Width = value ? 30 : 0;
        }
    }



    #endregion Public Properties

    #region Constructors

    public MassenReferenceControl() => InitializeComponent();

    #endregion Constructors

    #region Public delegates

    public event EventHandler<EventArgsTyped<bool>> IfcSourceChanged;

    public event EventHandler CallFormMassenberechnung;

    public event EventHandler RefreshIfcValues;

    #endregion

    #region Public Methods

    public void SetControl(MassenControl parent)
    {
        _parent = parent;
        _formIsLoading = true;
        // UpdateControl sets Checked, which fires CheckedChanged; the flag set above makes that
        // handler return early.
        UpdateControl(_parent.CurrentElement.IfcContent, _parent.CurrentElement.PreviousIfcContent);
        _formIsLoading = false;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Setzt den gesamten Steuerelementeblock neu
    /// </summary>
    private void UpdateControl(LanbeVio.DataTypes.Ifc.UnitedIfcContent uic,
                               LanbeVio.DataTypes.Ifc.UnitedIfcContent previousUic)
    {
        if (uic == null)
        {
            // With no current IFC content the box still shows the previous reference, if there is
            // one.
            textBoxIfcref.Text = previousUic != null ? previousUic.ReferenceDisplay : "";
            ShowRefreshIfc = false;
            radioButtonFreieEingabe.Checked = true;
        }
        else
        {
            textBoxIfcref.Text = uic.ReferenceDisplay;
            ShowRefreshIfc = true;
            radioButtonIFC.Checked = true;
        }
    }

    /// <summary>
    /// Wired to radioButtonIFC only, but both buttons share one panel, so this runs whenever the
    /// IFC button is checked or unchecked.
    /// </summary>
    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (_formIsLoading)
            return;

        if (radioButtonIFC.Checked)
        {
            // The host's handler may set IfcContent, which is why the check below reads it again
            // afterwards.
            if (_parent.CurrentElement.PreviousIfcContent == null)
                CallFormMassenberechnung?.Invoke(this, EventArgs.Empty);
            else
                _parent.CurrentElement.IfcContent = _parent.CurrentElement.PreviousIfcContent;

            // Still null means no previous content existed and the form returned no result.
            if (_parent.CurrentElement.IfcContent == null)
            {
                //Wenn kein IFC Element angewählt wurde wird geprüft ob ein früheres Element vorhanden...
                //sofern nun ein frühers IFC Element übernommen wurde bleibt der Focus auf IFC Objekt

                //kein früheres IFC Element vorhanden wird Form Massenberechung geöffnet
                //mit Rückkehr ohne Ergebnis bleibt es bei der Anfangsauswahl "Freie Massen"

                _formIsLoading = true;
                radioButtonFreieEingabe.Checked = true;
                _formIsLoading = false;
                return;
            }
        }

        // The payload is true when free entry is now selected and false when IFC is.
        IfcSourceChanged?.Invoke(this, new EventArgsTyped<bool>(radioButtonFreieEingabe.Checked));
    }

    private void textBoxIfcRef_MouseDoubleClick(object sender, MouseEventArgs e) =>
        CallFormMassenberechnungIfcEdit();

    private void buttonRefresh_Click(object sender, EventArgs e) => RefreshIfcValues?.Invoke(this, EventArgs.Empty);

    private void buttonEdit_Click(object sender, EventArgs e) => CallFormMassenberechnungIfcEdit();

    private void CallFormMassenberechnungIfcEdit()
    {
        // Editing is offered only while the IFC source is selected.
        if ((CallFormMassenberechnung != null) && radioButtonIFC.Checked)
            CallFormMassenberechnung(this, EventArgs.Empty);
    }

    #endregion Private Methods

    #region Non Public Methods

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion Non Public Methods
}
