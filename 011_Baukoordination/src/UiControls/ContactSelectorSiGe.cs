using LanbeVio.DataTypes.Contact;
using LanbeVio;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using Baukoordination.DataTypes;

namespace Baukoordination.UiControls;

/// <summary>
/// Company field of a measure: the name is typed or completed from the contact database; a name
/// found there carries its contact record.
/// </summary>
public class ContactSelectorSiGe : UserControl
{
    private readonly SydanixTextBox _textBox;
    private ContactManager _contactMgr;
    private ContactInfoDb? _contact;
    private bool _suppressEvent;

    public event EventHandler ContactInfoFirmaChanged;

    public ContactSelectorSiGe()
    {
        _textBox = new SydanixTextBox { Dock = DockStyle.Fill };
        _textBox.TextChanged += TextBoxOnTextChanged;
        Controls.Add(_textBox);
        Height = _textBox.Height;
    }

    public void InitControl(DataControl dc, ContactManager contactMgr)
    {
        _contactMgr = contactMgr;
        _textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        _textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
        _textBox.AutoCompleteCustomSource = contactMgr.GetAutoCompleteCollection();
    }

    public bool ReadOnly
    {
        get => _textBox.ReadOnly;
        set => _textBox.ReadOnly = value;
    }

    /// <summary>The contact of the typed company, null if the name is not in the database.</summary>
    public ContactInfoDb? Contact
    {
        get => _contact;
        set
        {
            _contact = value;
            _suppressEvent = true;
            _textBox.Text = value?.ToString() ?? "";
            _suppressEvent = false;
            ContactInfoFirmaChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Shows a company name; raiseEvent tells the form the company changed.</summary>
    public void SetTextbox(string text, bool raiseEvent)
    {
        _suppressEvent = !raiseEvent;
        _textBox.Text = text ?? "";
        _suppressEvent = false;
        if (!raiseEvent) _contact = FindContact(_textBox.Text);
    }

    /// <summary>The company as a reference of the measure.</summary>
    public SiGeSourceReferenceCompany GetSourceReferenceCpy()
    {
        return new SiGeSourceReferenceCompany { Name = _textBox.Text.Trim(), Cpy = _contact };
    }

    private ContactInfoDb? FindContact(string name)
    {
        if (_contactMgr == null || string.IsNullOrWhiteSpace(name)) return null;
        return _contactMgr.GetContact(name.Trim());
    }

    private void TextBoxOnTextChanged(object sender, EventArgs e)
    {
        if (_suppressEvent) return;
        _contact = FindContact(_textBox.Text);
        ContactInfoFirmaChanged?.Invoke(this, EventArgs.Empty);
    }
}
