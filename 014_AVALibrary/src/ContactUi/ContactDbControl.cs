/*
 * Shows the manager's companies, filtered by a trade combo box and a filter text, together with
 * the persons of the selected company. The combo box, the filter control and the trade editor are
 * supplied from outside through InitControl. Their events all lead to SetForm, which rebuilds the
 * company list and then the person list. This control owns the trade editor form and disposes it
 * when it is replaced or when the control itself is disposed.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

/// <summary>
/// The list of the contact database: the companies that match the chosen trade and the filter
/// text (company, place, phone, e-mail or one of the persons), and the persons of the selected
/// company. With a trade editor, "Gewerke ..." opens it and refreshes the trades afterwards.
/// </summary>
public class ContactDbControl : AvaUserControl
{
  private ContactManager _cm;
  private ComboBoxGewerke _comboBoxGewerke;
  private FilterControl _filterControl;
  private FormGewerkeEdit _gewerkeEdit;

  private IContainer components;
  private SplitContainer splitContainer;
  private ListView listViewFirmen;
  private ListBox listBoxPersonen;
  private Button buttonGewerke;

  public ContactDbControl()
  {
    InitializeComponent();
  }

  public ContactInfoDb SelectedFirma =>
    listViewFirmen.SelectedItems.Count > 0 ? listViewFirmen.SelectedItems[0].Tag as ContactInfoDb : null;

  public ContactInfoPersonDb SelectedPerson => listBoxPersonen.SelectedItem as ContactInfoPersonDb;

  /// <summary>
  /// Safe to call again in the sense that handlers are detached from the previous combo box and
  /// filter control before the new ones are attached, so one source never triggers SetForm twice.
  /// The trade button is shown only when an editor is given.
  /// </summary>
  public void InitControl(ComboBoxGewerke comboBoxGewerke, FilterControl filterControl, FormGewerkeEdit gewerkeEdit, ContactManager cm)
  {
    _cm = cm;
    _gewerkeEdit = gewerkeEdit;
    buttonGewerke.Visible = gewerkeEdit != null;

    if (_comboBoxGewerke != null)
      _comboBoxGewerke.ValueChanged -= OnFilterChanged;
    _comboBoxGewerke = comboBoxGewerke;
    if (_comboBoxGewerke != null)
      _comboBoxGewerke.ValueChanged += OnFilterChanged;

    if (_filterControl != null)
      _filterControl.FilterTextChanged -= OnFilterTextChanged;
    _filterControl = filterControl;
    if (_filterControl != null)
      _filterControl.FilterTextChanged += OnFilterTextChanged;

    InitGewerkeCombobox();
  }

  /// <summary>
  /// Fills the trade combo box again; a new trade editor replaces the current one.
  /// </summary>
  public void InitGewerkeCombobox(FormGewerkeEdit gewerkeEdit = null)
  {
    if (gewerkeEdit != null && gewerkeEdit != _gewerkeEdit)
    {
      // The old editor is disposed because this control owns it; passing the current editor again
      // keeps it.
      _gewerkeEdit?.Dispose();
      _gewerkeEdit = gewerkeEdit;
      buttonGewerke.Visible = true;
    }
    // The null-conditional calls let this run before a manager has been set.
    _comboBoxGewerke?.InitializeComboBox(_cm?.Gewerke, _cm?.SelectedGewerk);
  }

  /// <summary>
  /// Fills the company list again and keeps the selected company (or the manager's selected
  /// one) selected.
  /// </summary>
  public void SetForm()
  {
    if (_cm == null)
      return;

    // Remembers the company by Index rather than by object, so the selection survives a rebuilt
    // list. With nothing selected, the manager's selected contact is used instead.
    var keep = SelectedFirma?.Index ?? _cm.SelectedContact?.Index;
    listViewFirmen.BeginUpdate();
    listViewFirmen.Items.Clear();
    // Sorted by display text, ignoring case, under the current culture.
    foreach (var firma in _cm.Contacts.Where(Fits).OrderBy(c => c.ToString(), StringComparer.CurrentCultureIgnoreCase))
    {
      var item = new ListViewItem(firma.ToString()) { Tag = firma };
      item.SubItems.Add(firma.Adressdaten?.Ort ?? "");
      // Trades with an empty Index are left out of the column, and a null trade list shows
      // nothing.
      item.SubItems.Add(string.Join(", ", (firma.Gewerke ?? new GewerkeCollection(false)).Where(g => g.Index != "").Select(g => g.Bezeichnung)));
      listViewFirmen.Items.Add(item);
      if (keep != null && firma.Index == keep)
        item.Selected = true;
    }

    // If the kept company was filtered out, the first row is selected instead; an empty list
    // selects nothing.
    if (listViewFirmen.SelectedItems.Count == 0 && listViewFirmen.Items.Count > 0)
      listViewFirmen.Items[0].Selected = true;
    listViewFirmen.EndUpdate();
    // Runs once more after the rebuild so that the person list matches the final selection, and is
    // cleared when no company is selected.
    SetPersons();
  }

  /// <summary>
  /// A company fits when it belongs to the chosen trade ("Alle" takes all) and the filter text
  /// is found in one of its fields or persons.
  /// </summary>
  private bool Fits(ContactInfoDb firma)
  {
    var gewerk = _comboBoxGewerke?.Value;
    // An empty trade Index stands for all trades. Otherwise, a company without trades, or without
    // this trade, is left out.
    if (gewerk != null && gewerk.Index != "" && (firma.Gewerke == null || !firma.Gewerke.Contains(gewerk.Index)))
      return false;

    if (_filterControl == null)
      return true;

    var texts = new List<string>
    {
      firma.ToString(), firma.Adressdaten?.Ort ?? "", firma.Adressdaten?.Strasse ?? "",
      firma.Adressdaten?.TelefonNummer ?? "", firma.Adressdaten?.EmailAdresse ?? ""
    };
    // Persons are matched by full name only. Null entries are skipped, but Personen itself is used
    // directly and must not be null.
    texts.AddRange(firma.Personen.Where(p => p != null).Select(p => p.FullName ?? ""));
    return _filterControl.FilterFits(texts.ToArray());
  }

  private void SetPersons()
  {
    listBoxPersonen.Items.Clear();
    var firma = SelectedFirma;
    if (firma == null)
      return;
    // Empty persons are not listed, and the first listed person is selected.
    foreach (var person in firma.Personen.Where(p => p != null && !p.IsEmpty()))
      listBoxPersonen.Items.Add(person);
    if (listBoxPersonen.Items.Count > 0)
      listBoxPersonen.SelectedIndex = 0;
  }

  private void OnFilterChanged(object sender, EventArgs e) => SetForm();

  private void OnFilterTextChanged(object sender, EventArgsTyped<string> e) => SetForm();

  private void listViewFirmen_SelectedIndexChanged(object sender, EventArgs e) => SetPersons();

  private void buttonGewerke_Click(object sender, EventArgs e)
  {
    if (_gewerkeEdit == null || _gewerkeEdit.IsDisposed)
      return;
    // Only an OK result reloads the trade combo box and then the company list, whose trade column
    // and filter depend on the trades.
    if (_gewerkeEdit.ShowDialog(this) == DialogResult.OK)
    {
      InitGewerkeCombobox();
      SetForm();
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      components?.Dispose();
      _gewerkeEdit?.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    components = new Container();
    splitContainer = new SplitContainer();
    listViewFirmen = new ListView();
    listBoxPersonen = new ListBox();
    buttonGewerke = new Button();
    ((ISupportInitialize)splitContainer).BeginInit();
    splitContainer.Panel1.SuspendLayout();
    splitContainer.Panel2.SuspendLayout();
    splitContainer.SuspendLayout();
    SuspendLayout();

    splitContainer.Dock = DockStyle.Fill;
    splitContainer.Name = "splitContainer";
    splitContainer.Panel1.Controls.Add(listViewFirmen);
    splitContainer.Panel2.Controls.Add(listBoxPersonen);
    splitContainer.Panel2.Controls.Add(buttonGewerke);
    splitContainer.SplitterDistance = 420;

    listViewFirmen.Dock = DockStyle.Fill;
    listViewFirmen.FullRowSelect = true;
    listViewFirmen.HideSelection = false;
    listViewFirmen.MultiSelect = false;
    listViewFirmen.View = View.Details;
    listViewFirmen.Columns.Add("Firma", 200);
    listViewFirmen.Columns.Add("Ort", 100);
    listViewFirmen.Columns.Add("Gewerke", 120);
    listViewFirmen.Name = "listViewFirmen";
    listViewFirmen.SelectedIndexChanged += listViewFirmen_SelectedIndexChanged;

    listBoxPersonen.Dock = DockStyle.Fill;
    listBoxPersonen.IntegralHeight = false;
    listBoxPersonen.Name = "listBoxPersonen";

    buttonGewerke.Dock = DockStyle.Bottom;
    buttonGewerke.Name = "buttonGewerke";
    buttonGewerke.Text = "Gewerke ...";
    buttonGewerke.Visible = false;
    buttonGewerke.Click += buttonGewerke_Click;

    Controls.Add(splitContainer);
    Name = "ContactDbControl";
    Size = new Size(640, 360);
    splitContainer.Panel1.ResumeLayout(false);
    splitContainer.Panel2.ResumeLayout(false);
    ((ISupportInitialize)splitContainer).EndInit();
    splitContainer.ResumeLayout(false);
    ResumeLayout(false);
  }
}
