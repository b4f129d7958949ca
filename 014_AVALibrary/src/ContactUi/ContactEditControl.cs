/*
 * Shows a row of up to three icon buttons that let the user open a contact's details, fill the
 * contact from the contact database, or write it into the database. InitControl must run before
 * any button is used: it stores the data control, contact manager, company and person objects, and
 * an optional short-text box that every handler shares. The details and import paths both end in
 * HandleContactChange, which raises ContactChanged and writes a display string into the text box.
 * The export path merges the edited contact into a matching database record or adds a new one,
 * then commits asynchronously.
 */
using System.Diagnostics.CodeAnalysis;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.ContactUi;

public partial class ContactEditControl : AvaUserControl
{
    /// <summary>
    /// Unscaled width of each of the first three icon columns. It is always passed through
    /// DpiLayout.ScaleWidth before use.
    /// </summary>
    private const int CompactIconColumnWidth = 32;

    public bool AllowImport
    {
        get => buttonImport.Visible;
        set => buttonImport.Visible = value;
    }

    public bool AllowExport
    {
        get => buttonExport.Visible;
        set => buttonExport.Visible = value;
    }

    public bool ShowContactEdit
    {
        get => _showContactEdit;
        // Setting false hides the edit button and also collapses column 0 to width 0, so import
        // and export move left. The value is kept in the field so ApplyCompactLayout preserves it
        // on a DPI re-layout.
        set
        {
            _showContactEdit = value;
            buttonEdit.Visible = value;
            tableLayoutPanel.ColumnStyles[0].Width = value ? DpiLayout.ScaleWidth(CompactIconColumnWidth) : 0;
        }
    }
    /// <summary>
    /// Starts true because ApplyCompactLayout reads it in the constructor before the
    /// ShowContactEdit setter has run.
    /// </summary>
    private bool _showContactEdit = true;
    public event EventHandler? ContactChanged;

    private DataControl _dc = null!;
    private ContactManager _cm = null!;
    private SydanixTextBox? _contactTextBox;
    private BieterClass? _bieter = null;
    private ContactInfoFirma _cif = null!;
    private ContactInfoPerson _cip = null!;
    private string _title = null!;
    private ValidatorType _vt = ValidatorType.BaseEntry;
    private string _file = null!;

    /// <summary>
    /// Read-only state is stored only as the import button's Enabled flag. The setter disables
    /// import and export together, while the edit button stays usable so details can still be
    /// opened; the dialog then gets ReadOnly.
    /// </summary>
    public bool ReadOnly
    {
        get => !buttonImport.Enabled;
        set => buttonImport.Enabled = buttonExport.Enabled = !value;
    }

    /// <summary>
    /// The getter yields "" when no text box was given. The setter needs InitControl to have been
    /// called with a text box.
    /// </summary>
    public override string Text
    {
        get => _contactTextBox is null ? "" : _contactTextBox.Text;
        set => _contactTextBox!.Text = value;
    }

    /// <summary>
    /// The layout runs after InitializeComponent so the designer's fixed 32-pixel columns are
    /// replaced by DPI-scaled widths.
    /// </summary>
    public ContactEditControl()
    {
        InitializeComponent();
        ApplyCompactLayout();

        AllowImport = true;
        AllowExport = true;
        ShowContactEdit = true;
    }

    protected override void ApplyCustomDpiLayout()
    {
        ApplyCompactLayout();
    }

    private void ApplyCompactLayout()
    {
        buttonEdit.Margin = Padding.Empty;
        buttonImport.Margin = Padding.Empty;
        buttonExport.Margin = Padding.Empty;

        tableLayoutPanel.ColumnStyles[0].Width = _showContactEdit ? DpiLayout.ScaleWidth(CompactIconColumnWidth) : 0;
        tableLayoutPanel.ColumnStyles[1].Width = DpiLayout.ScaleWidth(CompactIconColumnWidth);
        tableLayoutPanel.ColumnStyles[2].Width = DpiLayout.ScaleWidth(CompactIconColumnWidth);
    }

    /// <summary>
    /// Company and person are held by reference and changed in place by the import and export
    /// paths. The handler is removed from any earlier text box first, so calling this again neither
    /// leaves the old box wired nor subscribes twice.
    /// </summary>
    public void InitControl(DataControl dc, ContactInfoFirma company, ContactInfoPerson person, string title, ValidatorType vt,
        string file, SydanixTextBox? contactShortText = null)
    {
        if (_contactTextBox is not null)
            _contactTextBox.UserInputChanged -= textBox_UserInputChanged;

        _dc = dc;
        _cm = dc.ContactMgr;
        _cif = company;
        _cip = person;
        _title = title;
        _file = file;
        _contactTextBox = contactShortText;
        _vt = vt;

        if (_contactTextBox is not null)
            _contactTextBox.UserInputChanged += textBox_UserInputChanged;
    }
    /// <summary>
    /// The export button is shown only when the control is not read-only and the typed text is
    /// non-empty. For example, clearing the box hides export.
    /// </summary>
    private void textBox_UserInputChanged(object? sender, EventArgs e)
    {
        if (sender is not SydanixTextBox textBox)
            return;

        AllowExport = !ReadOnly && (!string.IsNullOrEmpty(textBox.Text));
    }

    /// <summary>
    /// A null bidder returns without touching any state, so an earlier initialisation stays in
    /// effect. A non-null bidder makes CallContactDetails open the bidder dialog instead of the
    /// plain one.
    /// </summary>
    public void InitControl(DataControl dc, BieterClass? bieter, ValidatorType vt, string file, SydanixTextBox? contactShortText = null)
    {
        if (bieter is null)
            return;

        _bieter = bieter;
        InitControl(dc, bieter.Company, bieter.Person, "Bieter", vt, file, contactShortText);
    }

    private void AdvEditControl_Load(object sender, EventArgs e)
    {
    }
    private void buttonEdit_Click(object sender, EventArgs e)
    {
        CallContactDetails();
    }

    private void buttonImport_Click(object sender, EventArgs e)
    {
        CallImportContactFromDb();
    }

    private void buttonExport_Click(object sender, EventArgs e)
    {
        CallExportContactToDb();
    }


    /// <summary>
    /// Which dialog opens depends only on whether a bidder was set. Both dialogs report edits
    /// through HandleContactChange.
    /// </summary>
    private void CallContactDetails()
    {
        // Typed short text, if a contact text box is present, is written into company and
        // person first, so the dialog opens with it.
        if (_contactTextBox is not null)
            FormUtils.SaveShortContact(_contactTextBox.Text, _cif, _cip);
        if (_bieter is null)
            using (FormContactDetails dlg = new(_cif, _cip, Text, _title, _vt))
            {
                dlg.ReadOnly = ReadOnly;
                dlg.UpdateEntry += HandleContactChange;
                dlg.ShowDialog();
            }
        else
            using (FormContactDetailsBieter dlg = new(_dc, _bieter, Text, FormContactDetailsBieter.FormMode.BieterEdit, _vt, _file))
            {
                dlg.ReadOnly = ReadOnly;
                dlg.UpdateEntry += HandleContactChange;
                dlg.ShowDialog();
            }
    }
    /// <summary>
    /// ContactChanged fires even without a text box. The event's string replaces the box text, and
    /// export is shown if that text is non-empty.
    /// </summary>
    private void HandleContactChange(object? sender, EventArgsTyped<string> e)
    {
        ContactChanged?.Invoke(this, EventArgs.Empty);

        if (_contactTextBox is null)
            return;

        _contactTextBox.Text = e.Value;
        AllowExport = !string.IsNullOrEmpty(_contactTextBox.Text);
    }

    /// <summary>
    /// On OK the selected company and person are copied into the shared objects. The display text
    /// is the company name, or the person's full name when the company name is empty.
    /// </summary>
    private void CallImportContactFromDb()
    {
        using FormSelectContactFromDatabase dlg = new(_dc, _cm, _file);
        dlg.ShowDialog();
        if (dlg.DialogResult == DialogResult.OK)
        {
            _cif.UpdateFromDb(dlg.SelectedCompany!);
            _cip.UpdateFromDb(dlg.SelectedPerson!);

            HandleContactChange(this, new EventArgsTyped<string>(!string.IsNullOrEmpty(_cif.Name) ? _cif.Name : _cip.FullName));
        }
    }

    private async void CallExportContactToDb()
    {
        if (_contactTextBox is not null)
            FormUtils.SaveShortContact(_contactTextBox.Text, _cif, _cip);

        // A fresh database record is built from the current company plus exactly one person, and
        // the export dialog edits that record.
        ContactInfoDb newContact = new();
        newContact.UpdateData(_cif);
        newContact.Personen.Add(new ContactInfoPersonDb(_cip));

        using FromContactDbDetails dlg = new(_dc, _cm.Contacts, newContact, _cm.Gewerke);

        dlg.ShowDialog();
        if (dlg.DialogResult != DialogResult.OK)
            return;

        // From here on, _cif and _cip hold the dialog's data and remain the objects passed to InitControl.
        _cif.UpdateFromDb(newContact);

        // The dialog may leave no persons on the record, in which case the shared person is
        // cleared.
        if (newContact.Personen.Count > 0)
            _cip.UpdateFromDb(newContact.Personen[0]);
        else
            _cip.ResetContent();

        // A record found under the dialog's index is merged; otherwise the new record is added.
        ContactInfoDb? dbCompany = _cm.GetContact(newContact.Index);
        if (dbCompany is not null)
        {
            // Changes go into this copy and are then applied with UpdateContact(dbCompany,
            // oldCompany).
            ContactInfoDb oldCompany = new(dbCompany);
            ContactInfoPersonDb? dbPerson = oldCompany.Personen.FirstOrDefault(x => x.Index == _cip.Index);

            ContactInfoFirma oldFirma = new();
            bool changePossible = false;

            oldFirma.UpdateFromDb(dbCompany);

            // The user is asked only when the company is non-empty and differs from the stored
            // one. Yes merges, No moves on to the person, and Cancel returns without committing,
            // though _cif and _cip keep the dialog's data.
            if (!_cif.IsEmpty() && !oldFirma.IsEqual(_cif))
            {
                var checkResult = AvaMessageBox.Show(string.Format(Resources.ContactEditControl_QCompleteCompanyContentWithData, oldCompany),
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (checkResult == DialogResult.Yes)
                {
                    oldCompany.UpdateData(_cif);
                    _cm.UpdateContact(dbCompany, oldCompany);
                    changePossible = true;
                }
                if (checkResult == DialogResult.Cancel)
                    return;
            }

            if (!_cip.IsEmpty())
            {
                // A person not yet on the record is appended without asking.
                if (dbPerson is null)
                {
                    oldCompany.Personen.Add(new ContactInfoPersonDb(_cip));
                    _cm.UpdateContact(dbCompany, oldCompany);
                    changePossible = true;
                }
                else
                {
                    ContactInfoPerson oldPerson = new();
                    oldPerson.UpdateFromDb(dbPerson);

                    if (!oldPerson.IsEqual(_cip))
                    {
                        var checkResult = AvaMessageBox.Show(string.Format(Resources.ContactEditControl_CompletePersonWithData, dbPerson), ProductConfig.Instance.ProgramName,
                            MessageBoxButtons.YesNoCancel);
                        if (checkResult == DialogResult.Yes)
                        {
                            dbPerson.Update(_cip);
                            changePossible = true;
                        }
                        if (checkResult == DialogResult.Cancel)
                            return;
                    }
                }

                if (changePossible)
                    _cm.UpdateContact(dbCompany, oldCompany);
            }
        }
        else
        {
            // An empty first person is dropped so no blank person is stored.
            if (newContact.Personen.Count > 0 && newContact.Personen[0].IsEmpty())
                newContact.Personen.Remove(newContact.Personen[0]);

            _cm.AddContact(newContact);
        }

        // The commit runs on every path that reaches here, even when nothing changed. A failed
        // commit shows an error report.
        bool result = await _cm.TryCommitChangesAsync();
        if (!result)
            _cm.Ae.ShowReportWhenError(_dc, "Die Kontakte wurden nicht gespeichert.", false);
    }
}
