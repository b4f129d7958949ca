/*
 * Pairs a list of gap types with an editor for the selected one. InitFormats supplies the
 * collection and must come before SetControl, which fills the list and selects the first entry.
 * Each selection change loads that entry into the fields through ShowFormat. Each later edit, or a
 * chosen colour, is written at once into the selected entry's LueckenFormatObject and announced
 * through ValueChanged. No copy is kept, so there is nothing to save or cancel at the end.
 */
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabFormat.Components;

/// <summary>
/// Edits how each gap type (Lückentyp) is shown in the long text: the replacement text, bold,
/// italic, underline and the background colour. The changes go straight into the format objects
/// handed in.
/// </summary>
public class LueckenFormatControl : AvaUserControl
{
  /// <summary>
  /// Starts empty, so SetControl works even if InitFormats was never called.
  /// </summary>
  private LueckenFormatObjectUiCollection _formats = new();
  private bool _suspend;

  private TableLayoutPanel table;
  private ListBox listBoxTypes;
  private TextBox textBoxReplacer;
  private CheckBox checkBoxBold, checkBoxItalic, checkBoxUnderline;
  private Button buttonColor;
  private Panel panelColor;

  public event EventHandler ValueChanged;

  public LueckenFormatControl()
  {
    InitializeComponent();
  }

  public void InitFormats(LueckenFormatObjectUiCollection formats)
  {
    // A null argument becomes an empty collection, which SetControl then shows as a disabled
    // editor.
    _formats = formats ?? new LueckenFormatObjectUiCollection();
  }

  public void SetControl(DataControl dc, ParamsUi uip)
  {
    listBoxTypes.Items.Clear();
    // Entries are listed in ascending Id order, not in collection order.
    foreach (var format in _formats.OrderBy(f => f.Id))
      listBoxTypes.Items.Add(format);
    // Selecting index 0 raises SelectedIndexChanged, which calls ShowFormat; an empty list calls
    // it directly with null to clear and disable the fields.
    if (listBoxTypes.Items.Count > 0)
      listBoxTypes.SelectedIndex = 0;
    else
      ShowFormat(null);
  }

  private LueckenFormatObjectUi Current => listBoxTypes.SelectedItem as LueckenFormatObjectUi;

  private void ShowFormat(LueckenFormatObjectUi format)
  {
    // Filling the fields raises TextChanged and CheckedChanged; the flag keeps Changed from
    // writing the half-loaded values back into the selected object.
    _suspend = true;
    var lfo = format?.Lfo;
    textBoxReplacer.Text = lfo?.LReplacer ?? "";
    checkBoxBold.Checked = lfo?.DisplayLueckenBold ?? false;
    checkBoxItalic.Checked = lfo?.DisplayLueckenItalic ?? false;
    checkBoxUnderline.Checked = lfo?.DisplayLueckenUnderline ?? false;
    // A null or empty HtmlBackColor shows the window colour instead of reading BackColor.
    panelColor.BackColor = lfo != null && !string.IsNullOrEmpty(lfo.HtmlBackColor) ? lfo.BackColor : SystemColors.Window;
    table.Enabled = lfo != null;
    _suspend = false;
  }

  private void Changed(object sender, EventArgs e)
  {
    var lfo = Current?.Lfo;
    // Ignores events raised while ShowFormat loads, and edits made with no entry selected.
    if (_suspend || lfo == null)
      return;
    lfo.LReplacer = textBoxReplacer.Text;
    lfo.DisplayLueckenBold = checkBoxBold.Checked;
    lfo.DisplayLueckenItalic = checkBoxItalic.Checked;
    lfo.DisplayLueckenUnderline = checkBoxUnderline.Checked;
    ValueChanged?.Invoke(this, EventArgs.Empty);
  }

  private void buttonColor_Click(object sender, EventArgs e)
  {
    var lfo = Current?.Lfo;
    if (lfo == null)
      return;
    // The dialog opens on the colour the swatch shows; Cancel leaves the object, the swatch and
    // listeners untouched.
    using var dialog = new ColorDialog { Color = panelColor.BackColor };
    if (dialog.ShowDialog(this) != DialogResult.OK)
      return;
    // The colour is stored as an HTML colour string, which ShowFormat later reads back through
    // BackColor.
    lfo.HtmlBackColor = ColorTranslator.ToHtml(dialog.Color);
    panelColor.BackColor = dialog.Color;
    ValueChanged?.Invoke(this, EventArgs.Empty);
  }

  private void InitializeComponent()
  {
    var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 70 };
    listBoxTypes = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Name = "listBoxTypes" };
    listBoxTypes.SelectedIndexChanged += (_, _) => ShowFormat(Current);
    table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
    table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    textBoxReplacer = new TextBox { Dock = DockStyle.Fill, Name = "textBoxReplacer" };
    textBoxReplacer.TextChanged += Changed;
    checkBoxBold = new CheckBox { Text = "Fett", AutoSize = true, Name = "checkBoxBold" };
    checkBoxItalic = new CheckBox { Text = "Kursiv", AutoSize = true, Name = "checkBoxItalic" };
    checkBoxUnderline = new CheckBox { Text = "Unterstrichen", AutoSize = true, Name = "checkBoxUnderline" };
    foreach (var checkBox in new[] { checkBoxBold, checkBoxItalic, checkBoxUnderline })
      checkBox.CheckedChanged += Changed;
    buttonColor = new Button { Text = "Hintergrund ...", AutoSize = true, Name = "buttonColor" };
    buttonColor.Click += buttonColor_Click;
    panelColor = new Panel { Size = new Size(24, 20), BorderStyle = BorderStyle.FixedSingle };

    table.Controls.Add(new Label { Text = "Ersatztext", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
    table.Controls.Add(textBoxReplacer, 1, 0);
    table.Controls.Add(checkBoxBold, 1, 1);
    table.Controls.Add(checkBoxItalic, 1, 2);
    table.Controls.Add(checkBoxUnderline, 1, 3);
    table.Controls.Add(panelColor, 0, 4);
    table.Controls.Add(buttonColor, 1, 4);
    table.RowCount = 5;
    split.Panel1.Controls.Add(listBoxTypes);
    split.Panel2.Controls.Add(table);
    Controls.Add(split);
    Name = "LueckenFormatControl";
    Size = new Size(220, 200);
  }

  /// <summary>
  /// A gap type's format object as a list entry.
  /// </summary>
  public class LueckenFormatObjectUi
  {
    public readonly int Id;
    public readonly LueckenFormatObject Lfo;

    public LueckenFormatObjectUi(int id, LueckenFormatObject lfo)
    {
      Id = id;
      Lfo = lfo;
    }

    /// <summary>
    /// Falls back to the Id as text when there is no format object or no type name.
    /// </summary>
    public string Name => Lfo?.LType ?? Id.ToString();

    public override string ToString() => Name;
  }

  public class LueckenFormatObjectUiCollection : List<LueckenFormatObjectUi>
  {
  }
}
