/*
 * A WinForms control that lists print fonts from either a simple or an advanced collection in a
 * grid and edits the selected entries through a font dialog. Callers pass the collections in with
 * InitFonts and InitFontsAdvanced, then call SetControl, which creates the dialog, hides the mode
 * selector when no advanced collection is set, and builds and fills the grid. The radio buttons
 * decide which collection CurrentFonts and the grid use, and switching modes refills the grid. An
 * edit writes the dialog result into every selected entry and its related fonts, raises
 * ValueChanged, and rebuilds the grid while keeping the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabFormat.Components;

public class FontControl : AvaUserControl
{
  #region declarations
  public PrintFormObjectUiCollection Fonts = null;   // simple print    OWNER
  public PrintFormObjectUiCollection FontsAdvanced = null;   // advanced print  OWNER
  public event EventHandler ValueChanged;
  private ParamsUi _uip;

  private IContainer components = null;
  private AvaDataGridView dataGridView;
  private AvaButton buttonEditFonts;
  private TableLayoutPanel tableLayoutPanel;
  private GroupBox groupBoxMode;
  private RadioButton radioButtonExtended;
  private RadioButton radioButtonSimple;
  #endregion

  #region properties

  /// <summary>
  /// Follows the simple radio button. When the mode selector is hidden, the designer default leaves
  /// simple checked, so this returns Fonts.
  /// </summary>
  private PrintFormObjectUiCollection CurrentFonts
  {
    get
    {
      return radioButtonSimple.Checked ? Fonts : FontsAdvanced;
    }
  }

  /// <summary>
  /// True wenn die einfachen Einstellungen aktiv sind, sonst false
  /// </summary>
  public bool SimpleMode
  {
    get { return radioButtonSimple.Checked; }
  }

  /// <summary>
  /// Set in SetControl and read again in ApplyCustomDpiLayout, so a DPI relayout keeps the mode row
  /// hidden.
  /// </summary>
  private bool _showModeSelector = true;

  #endregion

  #region constructor
  public FontControl()
  {
    this.InitializeComponent();
    // Places the radio buttons again whenever the group box lays out, so their positions track its
    // size.
    groupBoxMode.Layout += (_, _) => AlignModeOptions();
  }

  /// <summary>
  /// Nimmt die Einstellungen auf
  /// </summary>
  public void InitFonts(PrintFormObjectUiCollection fonts)
  {
    Fonts = fonts;
  }

  /// <summary>
  /// Nimmt die Einstellungen auf
  /// </summary>
  public void InitFontsAdvanced(PrintFormObjectUiCollection fontsAdv)
  {
    FontsAdvanced = fontsAdv;
  }

  /// <summary>
  /// Konfiguriert die Daten in der DataGrid
  /// </summary>
  public void SetControl(DataControl dc, ParamsUi uip)
  {
    // The selection is saved only if SetControl has run before (_uip is set). On the first call
    // the first row is selected instead.
    var userState = _uip != null ? dataGridView.StoreUserState(AvaDataGridUserState.RMode.Selection) : null;
    this.FontDialog = new AvaFontDialog(dc);

    _uip = uip;
    // InitFontsAdvanced must be called before this point, otherwise the mode selector stays
    // hidden.
    _showModeSelector = FontsAdvanced != null;
    groupBoxMode.Visible = _showModeSelector;
    if (!_showModeSelector)
    {
      tableLayoutPanel.RowStyles[0].Height = 0f;
    }

    this.InitDataGrid();
    this.SetDataGrid();

    if (userState != null)
      dataGridView.RestoreUserState(userState);
    else
      dataGridView.SelectFirstRow();
  }
  #endregion

  #region private methods

  protected override void ApplyCustomDpiLayout()
  {
    DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 0, _showModeSelector);
    AlignModeOptions();
  }

  private void AlignModeOptions()
  {
    // Simple sits at the left edge plus 3 scaled pixels, and extended starts half the width
    // further right. Both are centred vertically, e.g. an area 30 high and a button 19 high gives
    // Top + (30-19)/2 = Top + 5.
    Rectangle modeArea = groupBoxMode.DisplayRectangle;
    foreach (RadioButton modeButton in new[] { radioButtonSimple, radioButtonExtended })
    {
      Control control = modeButton;
      Size controlSize = control.GetPreferredSize(Size.Empty);
      int left = modeArea.Left + DpiLayout.ScaleWidth(3);
      if (control == radioButtonExtended)
        left += modeArea.Width / 2;
      control.SetBounds(left, modeArea.Top + (modeArea.Height - controlSize.Height) / 2, controlSize.Width, controlSize.Height);
    }
  }

  /// <summary>
  /// Konfiguriert das DataGrid
  /// </summary>
  private void InitDataGrid()
  {
    // set datatable
    this.dataGridView.InitDataTable(_uip);
    this.dataGridView.InitDataColumns("Name", "Id", "Font");
    this.dataGridView.RowTemplate.Height = -1;

    // define hidden columns
    this.dataGridView.SetHiddenColumn("Id");

    // define visible columns
    this.dataGridView.SetColumn("Name", Resources.FontControl_ColName, AvaDataType.String, 20, true, true);
    this.dataGridView.SetColumn("Font", Resources.FontControl_ColFont, AvaDataType.String, 80, true, true);
    this.dataGridView.GetColumn("Name").DefaultCellStyle.WrapMode = DataGridViewTriState.True;
    this.dataGridView.GetColumn("Font").DefaultCellStyle.WrapMode = DataGridViewTriState.True;
    // Together with the wrap mode set above, rows grow in height to fit wrapped names and font
    // descriptions.
    this.dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
    this.dataGridView.SetMultiSelect("Id", true);
  }

  /// <summary>
  /// Befüllt das DataGrid
  /// </summary>
  private void SetDataGrid()
  {
    // Clearing first keeps a refill from duplicating rows. BeginLoadData and EndLoadData hold back
    // table notifications during the bulk add.
    this.dataGridView.DataTable.Rows.Clear();
    this.dataGridView.DataTable.BeginLoadData();

    foreach (var pfo in radioButtonSimple.Checked ? this.Fonts : this.FontsAdvanced)
    {
      DataRow row = this.dataGridView.DataTable.NewRow();
      // Stores Index, the zero-padded id, which later serves as the key for the CurrentFonts[id]
      // lookups.
      row["Id"] = pfo.Index;
      row["Name"] = pfo.Name;
      row["Font"] = pfo.ToString();
      this.dataGridView.DataTable.Rows.Add(row);
    }

    this.dataGridView.DataTable.EndLoadData();
    this.dataGridView.PerformFormat();
    // Rows were just rebuilt, so any earlier multi-selection no longer matches them.
    this.dataGridView.SelectedRowsMulti.Clear();
  }

  private void buttonEditFonts_Click(object sender, System.EventArgs e)
  {
    // Null when the grid's SelectedIndex is not a key in the current collection.
    var selectedFont = this.GetSelectedFont();
    if (selectedFont == null)
      return;

    var fontType = this.GetFontType(selectedFont);
    // The dialog receives a new PrintFormatObject built from the entry's name and settings. A null
    // result leaves everything unchanged.
    var result = SelectFont(new PrintFormatObject(selectedFont.Name, selectedFont.Pfo), fontType);
    if (result == null)
      return;

    this.ApplyFontToSelectedFonts(result);

    // SetDataGrid rebuilds the rows and clears the multi-selection, so the selection is saved
    // before it and restored after it.
    var userState = dataGridView.StoreUserState(AvaDataGridUserState.RMode.Selection);
    this.SetDataGrid();
    dataGridView.RestoreUserState(userState);
  }

  private void ApplyFontToSelectedFonts(PrintFormatObject result)
  {
    bool changed = false;
    foreach (DataGridViewRow row in this.dataGridView.Rows)
    {
      // A row counts as selected if the grid marks it selected or it is in SelectedRowsMulti.
      if (!row.Selected && !this.dataGridView.SelectedRowsMulti.Contains(row))
        continue;

      string id = row.Cells["Id"].Value.ToString();
      PrintFormatObjectUi pfo = CurrentFonts[id];
      pfo.Pfo.Update(result);
      changed = true;

      // The related fonts take the same result, so they stay in line with their meta entry.
      if (pfo.RelatedFonts == null)
        continue;

      foreach (var relatedFont in pfo.RelatedFonts)
      {
        relatedFont.Update(result);
      }
    }

    // Raised at most once per edit, and only when at least one entry was updated.
    if (changed)
      ValueChanged?.Invoke(this, EventArgs.Empty);
  }

  /// <summary>
  /// Get the font type for the selected font or the overall font type of all selected fonts if the selected font is the "allgemein" type
  /// </summary>
  private PrintFormatObject.FontType GetFontType(PrintFormatObjectUi selectedFont)
  {
    // When the focused entry is Normal, any selected Richtext or RichtextInternal entry overrides
    // it, and the last one in grid order wins. For example, selected rows Richtext then
    // RichtextInternal give RichtextInternal.
    var result = selectedFont.Ft;

    if (result == PrintFormatObject.FontType.Normal)
    {
      foreach (DataGridViewRow row in this.dataGridView.Rows)
      {
        if (!row.Selected && !this.dataGridView.SelectedRowsMulti.Contains(row))
          continue;

        string id = row.Cells["Id"].Value.ToString();
        if ((CurrentFonts[id].Ft == PrintFormatObject.FontType.Richtext) || (CurrentFonts[id].Ft == PrintFormatObject.FontType.RichtextInternal))
        {
          result = CurrentFonts[id].Ft;
        }
      }
    }

    return result;
  }

  private PrintFormatObjectUi GetSelectedFont()
  {
    return CurrentFonts.Contains(this.dataGridView.SelectedIndex) ? CurrentFonts[this.dataGridView.SelectedIndex] : null;
  }

  /// <summary>
  /// Übernimmt PrintFormatObject Eigenschaften
  /// </summary>
  private PrintFormatObject SelectFont(PrintFormatObject fpo, PrintFormatObject.FontType ft)
  {
    // Before SetControl there is no dialog, and a blank object is returned instead of null, which
    // the caller then applies to the selection.
    if (this.FontDialog == null)
      return new PrintFormatObject();

    return PrintFormatObject.HandleFontSelection(this.FontDialog, fpo, ft);
  }

  private void radioButton_CheckedChanged(object sender, EventArgs e)
  {
    var rb = sender as RadioButton;
    if (rb == null)
      return;

    // Switching modes raises CheckedChanged on both buttons. Only the newly checked one refills,
    // so the grid is rebuilt once.
    if (rb.Checked)
    {
      this.SetDataGrid();
      this.dataGridView.SelectFirstRow();
    }
  }

  private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
  {
    // Double-clicking goes through the same path as the edit button.
    this.buttonEditFonts.PerformClick();
  }

  #endregion

  #region designer

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.buttonEditFonts = new AvaButton();
    this.dataGridView = new AvaDataGridView();
    this.tableLayoutPanel = new TableLayoutPanel();
    this.groupBoxMode = new GroupBox();
    this.radioButtonExtended = new RadioButton();
    this.radioButtonSimple = new RadioButton();
    ((ISupportInitialize)this.dataGridView).BeginInit();
    this.tableLayoutPanel.SuspendLayout();
    this.groupBoxMode.SuspendLayout();
    this.SuspendLayout();
    //
    // buttonEditFonts
    //
    this.buttonEditFonts.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.buttonEditFonts.Location = new Point(3, 302);
    this.buttonEditFonts.Name = "buttonEditFonts";
    this.buttonEditFonts.Role = ButtonRole.Secondary;
    this.buttonEditFonts.TabIndex = 1;
    this.buttonEditFonts.Text = "Gewählte(n) Font(s) Bearbeiten";
    this.buttonEditFonts.UseVisualStyleBackColor = true;
    this.buttonEditFonts.Click += new EventHandler(this.buttonEditFonts_Click);
    //
    // dataGridView
    //
    this.dataGridView.AllowUserToAddRows = false;
    this.dataGridView.AllowUserToDeleteRows = false;
    this.dataGridView.AllowUserToResizeRows = false;
    this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
    this.dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
    this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.dataGridView.EnableCompactMode = false;
    this.dataGridView.Location = new Point(4, 49);
    this.dataGridView.Margin = new Padding(3, 3, 3, 3);
    this.dataGridView.MultiSelect = false;
    this.dataGridView.Name = "dataGridView";
    this.dataGridView.RowHeadersVisible = false;
    this.dataGridView.SelectedIndex = "";
    this.dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
    this.dataGridView.ShowCellErrors = false;
    this.dataGridView.ShowCellToolTips = false;
    this.dataGridView.Size = new Size(249, 247);
    this.dataGridView.TabIndex = 0;
    this.dataGridView.VirtualMode = true;
    this.dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
    //
    // tableLayoutPanel
    //
    this.tableLayoutPanel.ColumnCount = 1;
    this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    this.tableLayoutPanel.Controls.Add(this.buttonEditFonts, 0, 2);
    this.tableLayoutPanel.Controls.Add(this.dataGridView, 0, 1);
    this.tableLayoutPanel.Controls.Add(this.groupBoxMode, 0, 0);
    this.tableLayoutPanel.Dock = DockStyle.Fill;
    this.tableLayoutPanel.Location = new Point(0, 0);
    this.tableLayoutPanel.Margin = new Padding(0);
    this.tableLayoutPanel.Name = "tableLayoutPanel";
    this.tableLayoutPanel.RowCount = 3;
    this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
    this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
    this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
    this.tableLayoutPanel.Size = new Size(257, 329);
    this.tableLayoutPanel.TabIndex = 2;
    //
    // groupBoxMode
    //
    this.groupBoxMode.Controls.Add(this.radioButtonExtended);
    this.groupBoxMode.Controls.Add(this.radioButtonSimple);
    this.groupBoxMode.Dock = DockStyle.Fill;
    this.groupBoxMode.Location = new Point(4, 3);
    this.groupBoxMode.Margin = new Padding(3, 3, 3, 3);
    this.groupBoxMode.Name = "groupBoxMode";
    this.groupBoxMode.Padding = new Padding(4, 3, 4, 3);
    this.groupBoxMode.Size = new Size(249, 50);
    this.groupBoxMode.TabIndex = 2;
    this.groupBoxMode.TabStop = false;
    this.groupBoxMode.Text = "Modus";
    //
    // radioButtonExtended
    //
    this.radioButtonExtended.AutoSize = true;
    this.radioButtonExtended.Location = new Point(89, 18);
    this.radioButtonExtended.Margin = new Padding(3, 3, 3, 3);
    this.radioButtonExtended.Name = "radioButtonExtended";
    this.radioButtonExtended.Size = new Size(71, 19);
    this.radioButtonExtended.TabIndex = 1;
    this.radioButtonExtended.TabStop = true;
    this.radioButtonExtended.Text = "Erweitert";
    this.radioButtonExtended.UseVisualStyleBackColor = true;
    this.radioButtonExtended.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
    //
    // radioButtonSimple
    //
    this.radioButtonSimple.AutoSize = true;
    this.radioButtonSimple.Checked = true;
    this.radioButtonSimple.Location = new Point(7, 18);
    this.radioButtonSimple.Margin = new Padding(3, 3, 3, 3);
    this.radioButtonSimple.Name = "radioButtonSimple";
    this.radioButtonSimple.Size = new Size(64, 19);
    this.radioButtonSimple.TabIndex = 0;
    this.radioButtonSimple.TabStop = true;
    this.radioButtonSimple.Text = "Einfach";
    this.radioButtonSimple.UseVisualStyleBackColor = true;
    this.radioButtonSimple.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
    //
    // FontControl
    //
    this.AutoScaleDimensions = new SizeF(7F, 15F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.tableLayoutPanel);
    this.Margin = new Padding(3, 3, 3, 3);
    this.Name = "FontControl";
    this.Size = new Size(257, 329);
    ((ISupportInitialize)this.dataGridView).EndInit();
    this.tableLayoutPanel.ResumeLayout(false);
    this.groupBoxMode.ResumeLayout(false);
    this.groupBoxMode.PerformLayout();
    this.ResumeLayout(false);
  }

  #endregion

  /// <summary>
  /// Wraps a PrintFormatObject with a numeric id, a display name and a font type. Entries built
  /// with the second constructor carry RelatedFonts, which are updated together with Pfo.
  /// </summary>
  public class PrintFormatObjectUi : IAvaCollectionItem, IAvaSortOrder
  {
    public PrintFormatObject Pfo;
    public List<PrintFormatObject> RelatedFonts;
    public string Name;
    public int Id;
    public PrintFormatObject.FontType Ft;

    public PrintFormatObjectUi(int id, PrintFormatObject pfo, PrintFormatObject.FontType ft = default)
    {
      this.Id = id;
      this.Name = pfo.Name;
      this.Pfo = pfo;
      this.RelatedFonts = null;
      this.Ft = ft;
    }

    public PrintFormatObjectUi(int id, PrintFormatObject metaPfo, PrintFormatObject.FontType ft, List<PrintFormatObject> relatedFonts)
    {
      this.Id = id;
      this.Name = metaPfo.Name;
      this.Pfo = metaPfo;
      this.Ft = ft;
      this.RelatedFonts = relatedFonts;
    }

    public string Index
    {
      get
      {
        // Pads to two digits: 3 gives "03", 12 gives "12", and 123 stays "123".
        return (this.Id).ToString("00");
      }
    }

    public string AlternativeSortOrder
    {
      get
      {
        return this.Name;
      }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
      var ui = item as PrintFormatObjectUi;
      // Matches on name and on Pfo.IsEqual. Null or any other item type gives false.
      return (ui != null) && (ui.Name == this.Name) && (ui.Pfo.IsEqual(this.Pfo));
    }

    public override string ToString()
    {
      return this.Pfo.ToString();
    }
  }


  public class PrintFormObjectUiCollection : AvaCollection<PrintFormatObjectUi>
  {
    public PrintFormObjectUiCollection() : base(true)
    {
    }

    protected override AvaCollection<PrintFormatObjectUi> GetCollectionConstructor()
    {
      return new PrintFormObjectUiCollection();
    }

    protected override PrintFormatObjectUi Copy(PrintFormatObjectUi item)
    {
      // The copy refers to the same Pfo object and has no RelatedFonts. Name is set explicitly
      // because the constructor would otherwise take it from Pfo.Name.
      return new PrintFormatObjectUi(item.Id, item.Pfo, item.Ft) { Name = item.Name };
    }
  }
}
