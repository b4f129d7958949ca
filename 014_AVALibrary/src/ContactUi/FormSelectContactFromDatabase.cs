/*
 * Dialog for picking a company, and optionally a person, from the contact database. On Load it
 * loads contacts from the given file through the ContactManager, then wires the list control to
 * the trade combo box and the filter. After OK, the caller reads SelectedCompany and
 * SelectedPerson, which come straight from the list control.
 */
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

public partial class FormSelectContactFromDatabase : AvaForm
{
    private readonly ContactManager _cm;
    private readonly string _file;

    public FormSelectContactFromDatabase(DataControl dc, ContactManager cm, string file) : base(dc,
        "WsFormContactDbSelectContact")
    {
        _cm = cm;
        _file = file;
        InitializeComponent();
    }

    public ContactInfoDb? SelectedCompany => firmenDbControl.SelectedFirma;

    public ContactInfoPersonDb? SelectedPerson => firmenDbControl.SelectedPerson;

    /// <summary>
    /// Because this is async void, the list control is set up only after LoadContacts finishes, and
    /// any exception from it is not caught here.
    /// </summary>
    private async void FormSelectContactFromDatabase_Load(object sender, EventArgs e)
    {
        await _cm.LoadContacts(_file);
        firmenDbControl.InitControl(comboBoxGewerke, filterControl, null, _cm);
        firmenDbControl.SetForm();
    }

    private void FormSelectContactFromDatabase_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    /// <summary>
    /// Setting OK again and closing ends the dialog with OK.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }
}
