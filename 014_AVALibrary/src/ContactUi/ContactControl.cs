/*
 * Edits one company and one person through a single set of text boxes, and three radio buttons
 * decide how those boxes are read back. SetForm loads both objects under the _suspend flag so that
 * change events do not mark the form dirty, picks the kind from the data, and enables the boxes
 * for that kind. SaveFirma and SavePerson then build results from the boxes: the address boxes go
 * to the company, or to the person when it is a private person. IsDirty tracks user edits and is
 * cleared by SaveForm or by an initial SetForm.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

/// <summary>
/// Edits a contact: the kind (company, private person or no entry), the company with its
/// address, and one person. With "company", several persons can be kept (MultiPersonEnabled);
/// with "person" the company name stays empty and the address is the person's.
/// </summary>
public class ContactControl : AvaUserControl
{
  private enum ContactKind { Firma, Person, NoEntry }

  public event EventHandler ContactTypeChanged;

  private ValidatorType _validatorType;
  /// <summary>
  /// Set while code fills the boxes, so that TextChanged and CheckedChanged do not count as user
  /// edits.
  /// </summary>
  private bool _suspend;
  private bool _readOnly;
  /// <summary>
  /// Kept so that fields the form does not show are copied into the company that SaveFirma returns.
  /// </summary>
  private ContactInfoFirma _firma = new();

  private TableLayoutPanel table;
  private FlowLayoutPanel panelKind;
  private RadioButton radioButtonFirma;
  private RadioButton radioButtonPerson;
  private RadioButton radioButtonNoEntry;
  private TextBox textBoxFirma, textBoxStrasse, textBoxPlz, textBoxOrt, textBoxLand, textBoxTelefon, textBoxFax,
    textBoxEmail, textBoxWebsite, textBoxUid, textBoxVorname, textBoxNachname, textBoxPersonTelefon, textBoxPersonEmail;

  public ContactControl()
  {
    InitializeComponent();
  }

  public bool IsDirty { get; private set; }

  /// <summary>
  /// True only for the company kind, so hosts offer several persons only in that case.
  /// </summary>
  public bool MultiPersonEnabled => radioButtonFirma.Checked;

  public bool ReadOnly
  {
    get => _readOnly;
    set
    {
      _readOnly = value;
      foreach (var textBox in TextBoxes)
        textBox.ReadOnly = value;
      // Locking the radio panel fixes the kind, and with it the enabled state of the boxes, while
      // the control is read-only.
      panelKind.Enabled = !value;
    }
  }

  public void InitValidator(ValidatorType validatorType)
  {
    _validatorType = validatorType;
  }

  public void HideRadiobuttonNoEntry(bool hide)
  {
    radioButtonNoEntry.Visible = !hide;
    // A hidden "no entry" choice cannot stay selected, so the selection falls back to company.
    // This raises Kind_CheckedChanged, which marks the form dirty and fires ContactTypeChanged.
    if (hide && radioButtonNoEntry.Checked)
      radioButtonFirma.Checked = true;
  }

  /// <summary>
  /// Shows the company and the person; the kind follows from what they hold.
  /// </summary>
  public void SetForm(ContactInfoFirma firma, ContactInfoPerson person, bool initial)
  {
    _suspend = true;
    _firma = firma ?? new ContactInfoFirma();
    var address = _firma.Adressdaten ?? new Address();
    // The company name wins, then a non-empty person, then "no entry" if that choice is visible.
    // For example, an empty company name and an empty person with "no entry" hidden give the
    // company kind.
    var kind = !string.IsNullOrEmpty(_firma.FirmenName) ? ContactKind.Firma
      : person != null && !person.IsEmpty() ? ContactKind.Person
      : radioButtonNoEntry.Visible ? ContactKind.NoEntry : ContactKind.Firma;
    radioButtonFirma.Checked = kind == ContactKind.Firma;
    radioButtonPerson.Checked = kind == ContactKind.Person;
    radioButtonNoEntry.Checked = kind == ContactKind.NoEntry;

    textBoxFirma.Text = _firma.FirmenName ?? "";
    // The person's address replaces the company's only for a private person whose address is not
    // empty; in every other case the company address is shown.
    if (kind == ContactKind.Person && person?.Adressdaten != null && !person.Adressdaten.IsEmpty())
      address = person.Adressdaten;
    textBoxStrasse.Text = address.Strasse ?? "";
    textBoxPlz.Text = address.Postleitzahl ?? "";
    textBoxOrt.Text = address.Ort ?? "";
    textBoxLand.Text = address.Land ?? "";
    textBoxTelefon.Text = address.TelefonNummer ?? "";
    textBoxFax.Text = address.FaxNummer ?? "";
    textBoxEmail.Text = address.EmailAdresse ?? "";
    textBoxWebsite.Text = address.WebsiteAdresse ?? "";
    textBoxUid.Text = _firma.VatId ?? "";
    _suspend = false;
    // SetFormPerson sets and clears _suspend itself, so it is called after the flag has been reset
    // here.
    SetFormPerson(person);
    // A non-initial load keeps an earlier dirty state; the radio changes above were muted by
    // _suspend, so only edits made before this call count.
    if (initial)
      IsDirty = false;
    // The enabled states are applied explicitly here because the muted radio events did not apply
    // them.
    ApplyKind();
  }

  public void SetFormPerson(ContactInfoPerson person)
  {
    _suspend = true;
    textBoxVorname.Text = person?.Vorname ?? "";
    textBoxNachname.Text = person?.Nachname ?? "";
    textBoxPersonTelefon.Text = person?.Adressdaten?.TelefonNummer ?? "";
    textBoxPersonEmail.Text = person?.Adressdaten?.EmailAdresse ?? "";
    _suspend = false;
  }

  public void SetFirmaName(string name)
  {
    if (radioButtonPerson.Checked)
      textBoxNachname.Text = name ?? "";
    else
      textBoxFirma.Text = name ?? "";
  }

  /// <summary>
  /// The company as entered; empty for a private person or no entry.
  /// </summary>
  public ContactInfoFirma SaveFirma()
  {
    // Starts from a copy of the loaded company so that unshown fields survive; for a person or "no
    // entry", ResetContent empties that copy.
    var firma = new ContactInfoFirma(_firma);
    if (!radioButtonFirma.Checked)
    {
      firma.ResetContent();
      return firma;
    }

    firma.FirmenName = textBoxFirma.Text.Trim();
    firma.VatId = textBoxUid.Text.Trim();
    firma.Adressdaten = ReadAddress(firma.Adressdaten);
    return firma;
  }

  /// <summary>
  /// Writes the person into the given object; a private person also gets the address.
  /// </summary>
  public void SavePerson(ContactInfoPerson person)
  {
    if (person == null)
      return;
    if (radioButtonNoEntry.Checked)
    {
      person.ResetContent();
      return;
    }

    person.Vorname = textBoxVorname.Text.Trim();
    person.Nachname = textBoxNachname.Text.Trim();
    // Only a private person takes the full address from the boxes. For a company contact, the
    // person's own address is copied and only phone and e-mail are changed.
    var address = radioButtonPerson.Checked ? ReadAddress(person.Adressdaten) : new Address(person.Adressdaten ?? new Address());
    // For a private person, an empty person phone falls back to the main phone box: with the
    // person phone empty and the main phone filled, the main number is stored. E-mail below works
    // the same way. For a company contact, the person boxes are taken as they are, even when
    // empty.
    address.TelefonNummer = radioButtonPerson.Checked && string.IsNullOrEmpty(textBoxPersonTelefon.Text)
      ? textBoxTelefon.Text.Trim() : textBoxPersonTelefon.Text.Trim();
    address.EmailAdresse = radioButtonPerson.Checked && string.IsNullOrEmpty(textBoxPersonEmail.Text)
      ? textBoxEmail.Text.Trim() : textBoxPersonEmail.Text.Trim();
    person.Adressdaten = address;
  }

  /// <summary>
  /// Saves the company first, creates a person if none was passed, and clears IsDirty; the caller
  /// receives the results through the refs.
  /// </summary>
  public void SaveForm(ref ContactInfoFirma firma, ref ContactInfoPerson person)
  {
    firma = SaveFirma();
    person ??= new ContactInfoPerson();
    SavePerson(person);
    IsDirty = false;
  }

  private Address ReadAddress(Address original)
  {
    // Copies the original so that address fields without a box are kept; a null original starts
    // from an empty address.
    var address = new Address(original ?? new Address())
    {
      Strasse = textBoxStrasse.Text.Trim(),
      Postleitzahl = textBoxPlz.Text.Trim(),
      Ort = textBoxOrt.Text.Trim(),
      Land = textBoxLand.Text.Trim(),
      TelefonNummer = textBoxTelefon.Text.Trim(),
      FaxNummer = textBoxFax.Text.Trim(),
      EmailAdresse = textBoxEmail.Text.Trim(),
      WebsiteAdresse = textBoxWebsite.Text.Trim()
    };
    return address;
  }

  /// <summary>
  /// Builds a new array on every call, in field order; ReadOnly and ApplyKind walk it.
  /// </summary>
  private IEnumerable<TextBox> TextBoxes => new[]
  {
    textBoxFirma, textBoxStrasse, textBoxPlz, textBoxOrt, textBoxLand, textBoxTelefon, textBoxFax, textBoxEmail,
    textBoxWebsite, textBoxUid, textBoxVorname, textBoxNachname, textBoxPersonTelefon, textBoxPersonEmail
  };

  private void ApplyKind()
  {
    var noEntry = radioButtonNoEntry.Checked;
    // Company name and VAT id are enabled only for a company. All other boxes depend on "no entry"
    // alone, so a private person keeps the address boxes.
    textBoxFirma.Enabled = textBoxUid.Enabled = radioButtonFirma.Checked;
    foreach (var textBox in TextBoxes.Where(t => t != textBoxFirma && t != textBoxUid))
      textBox.Enabled = !noEntry;
  }

  private void Kind_CheckedChanged(object sender, EventArgs e)
  {
    // Each switch fires this twice, once for the button being unchecked and once for the one being
    // checked; reacting only to the checked one handles the switch once.
    if (_suspend || sender is not RadioButton { Checked: true })
      return;
    IsDirty = true;
    ApplyKind();
    ContactTypeChanged?.Invoke(this, EventArgs.Empty);
  }

  private void TextBox_TextChanged(object sender, EventArgs e)
  {
    if (!_suspend)
      IsDirty = true;
  }

  /// <summary>
  /// Puts a label in column 0 and the box in column 1 of the given row, and wires the box into the
  /// dirty tracking.
  /// </summary>
  private TextBox AddField(string label, int row)
  {
    var textBox = new TextBox { Dock = DockStyle.Fill };
    textBox.TextChanged += TextBox_TextChanged;
    table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
    table.Controls.Add(textBox, 1, row);
    return textBox;
  }

  private void InitializeComponent()
  {
    table = new TableLayoutPanel();
    panelKind = new FlowLayoutPanel();
    radioButtonFirma = new RadioButton { Text = "Firma", AutoSize = true, Checked = true };
    radioButtonPerson = new RadioButton { Text = "Privatperson", AutoSize = true };
    radioButtonNoEntry = new RadioButton { Text = "Keine Angabe", AutoSize = true };
    SuspendLayout();

    foreach (var radioButton in new[] { radioButtonFirma, radioButtonPerson, radioButtonNoEntry })
    {
      radioButton.CheckedChanged += Kind_CheckedChanged;
      panelKind.Controls.Add(radioButton);
    }
    panelKind.Dock = DockStyle.Fill;
    panelKind.AutoSize = true;

    table.Dock = DockStyle.Fill;
    table.ColumnCount = 2;
    table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    table.Controls.Add(panelKind, 0, 0);
    table.SetColumnSpan(panelKind, 2);
    var row = 1;
    textBoxFirma = AddField("Firma", row++);
    textBoxStrasse = AddField("Straße", row++);
    textBoxPlz = AddField("PLZ", row++);
    textBoxOrt = AddField("Ort", row++);
    textBoxLand = AddField("Land", row++);
    textBoxTelefon = AddField("Telefon", row++);
    textBoxFax = AddField("Fax", row++);
    textBoxEmail = AddField("E-Mail", row++);
    textBoxWebsite = AddField("Website", row++);
    textBoxUid = AddField("UID-Nummer", row++);
    textBoxVorname = AddField("Vorname", row++);
    textBoxNachname = AddField("Nachname", row++);
    textBoxPersonTelefon = AddField("Telefon Person", row++);
    textBoxPersonEmail = AddField("E-Mail Person", row++);
    table.RowCount = row;
    for (var i = 0; i < row; i++)
      table.RowStyles.Add(new RowStyle(SizeType.AutoSize));

    Controls.Add(table);
    Name = "ContactControl";
    Size = new Size(420, 420);
    ResumeLayout(false);
  }
}
