/*
 * Runs a search dialog that narrows the positions of an LV (`_lvm`) by position number, by
 * Stichwort and by Langtext. `ActivateFilter` takes the checkbox states on the UI thread and runs
 * `FindPositions` on a pool thread. It keeps pumping messages until that work finishes, and
 * `FindPositions` reads control text back through `Invoke`. `InitData` must run before any search,
 * because `FindPositions` reads `_lvm` and the result count is read afterwards. Results are kept
 * for `GetSearchResults`, and `UpdateControlFromSearch` tells the search control, with `resetPos`
 * false after a search and true on reset or close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using AVALibrary.TextBrowser;

namespace AVALibrary.Main;

public class FormPosSearch : AvaForm
{
  readonly DataControl _dc;
  ILvManagement? _lvm;
  readonly ISearchControlPosition _searchControl;
  readonly AvaError _ae;
  /// <summary>
  /// Stays null until `InitData` creates it, and each search then replaces the whole collection.
  /// </summary>
  PositionCollection? _searchResults;
  /// <summary>
  /// Only the counts of these two collections are used: when one is empty, its column is hidden and
  /// an unmatched number is not turned into a null filter entry.
  /// </summary>
  readonly HauptgruppeCollection _hauptgruppen;
  readonly ObergruppeCollection _obergruppen;
  private System.ComponentModel.IContainer components = null;
  private Label labelLG;
  private Label labelPosition;
  private SydanixTextBox textBoxLG;
  private SydanixTextBox textBoxPosition;
  private SydanixTextBox textBoxStichwort;
  private SydanixTextBox textBoxLangText;
  private AvaButton buttonSearch;
  private SydanixTextBox textBoxULG;
  private Label labelULG;
  private AvaButton buttonReset;
  private CheckBox checkBoxPosition;
  private CheckBox checkBoxStichwort;
  private CheckBox checkBoxLangtext;
  private TableLayoutPanel tableLayoutPanel;
  private StatusStrip statusStrip1;
  private ToolStripStatusLabel statusLabel;
  private ToolStripProgressBar progressBar;
  private SydanixTextBox textBoxOg;
  private SydanixTextBox textBoxHg;
  private Label labelOg;
  private Label labelHg;
  private CheckBox checkBoxCaseSensitive;
  private CheckBox checkBoxOnlyWholeWords;

  /// <summary>
  /// Set to true during a number search on the worker thread, then overwritten after every search
  /// with whether anything was found.
  /// </summary>
  public bool IsGlobalSearchActive { get; set; }

  public FormPosSearch(DataControl dc, HauptgruppeCollection hauptgruppen, ObergruppeCollection obergruppen, ISearchControlPosition control) : base(dc, "WsFormPosSearch", "26", false)
  {
    _dc = dc;
    _searchControl = control;
    _hauptgruppen = hauptgruppen;
    _obergruppen = obergruppen;
    InitializeComponent();
    // Created after `InitializeComponent`, because that call sets `Text` from the resources.
    _ae = new AvaError(Text);
    SetVersionSpecificString();
  }

  private void FormPosSearch_Load(object sender, EventArgs e)
  {
    // Removing the controls and setting the column width to 0 collapses the column, so the LG, ULG
    // and Position columns move left.
    if (_hauptgruppen.Count <= 0)
    {
      tableLayoutPanel.Controls.Remove(labelHg);
      tableLayoutPanel.Controls.Remove(textBoxHg);
      tableLayoutPanel.ColumnStyles[1].Width = 0f;
    }

    if (_obergruppen.Count <= 0)
    {
      tableLayoutPanel.Controls.Remove(labelOg);
      tableLayoutPanel.Controls.Remove(textBoxOg);
      tableLayoutPanel.ColumnStyles[2].Width = 0f;
    }

    SetForm();
    // Preselects the HG and OG numbers that are current in the search control, or empty text when
    // none is selected.
    FillTextBoxes(_searchControl.SelectedHg?.Nummer ?? "", _searchControl.SelectedOg?.Nummer ?? "");
  }

  private void FormPosSearch_Shown(object sender, EventArgs e) {}

  public void InitData(ILvManagement lvm)
  {
    _lvm = lvm;
    _searchResults = new PositionCollection();
  }

  public PositionCollection GetSearchResults()
  {
    return _searchResults;
  }

  private void SetVersionSpecificString()
  {
    labelHg.Text = VersionSpecific.HgShort;
    labelOg.Text = VersionSpecific.OgShort;
    labelLG.Text = VersionSpecific.LgShort;
    labelULG.Text = VersionSpecific.UlgShort;
  }

  /// <summary>
  /// `FindPositions` runs on a pool thread, so control text is read on the UI thread through
  /// `Invoke`. This blocking call returns only because `ActivateFilter` keeps pumping messages.
  /// </summary>
  private string ReadText(Control control)
  {
    return (string)Invoke(new Func<string>(() => control.Text));
  }

  private PositionCollection FindPositions(bool searchPos, bool searchStichwort, bool searchLangtext,
    bool caseSensitive, bool isWholeWord)
  {
    var positionCollection = _lvm.Positions;
    // In the Abrechnung module, when Vorbemerkungen are hidden, groups without quantities are
    // removed from the starting set, so they can never appear in the results.
    if (!_dc.Config.ShowVorbemerkungenAbre &&
        _dc.CurrentModule == ProgramModule.Abrechnung)
    {
      positionCollection = positionCollection.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams(null), true);
    }

    if (searchPos)
    {
      var searchPosNum = new LogicSearch(_dc, _lvm, true, caseSensitive, isWholeWord, _ae);
      var hgText = ReadText(textBoxHg);
      var hgs = _lvm.Hauptgruppen.Where(x => x.Nummer == hgText).ToList();
      // A typed number that matches no Hauptgruppe adds a null entry instead of leaving the list
      // empty. Empty text, or an LV without Hauptgruppen, passes an empty list.
      if (_hauptgruppen.Count > 0 && hgs.Count == 0 && !string.IsNullOrEmpty(hgText))
      {
        hgs.Add(null);
      }

      var ogText = ReadText(textBoxOg);
      var ogs = _lvm.Obergruppen.Where(x => x.Nummer == ogText).ToList();
      if (_obergruppen.Count > 0 && ogs.Count == 0 && !string.IsNullOrEmpty(ogText))
      {
        ogs.Add(null);
      }

      searchPosNum.FindRecordsByNumber(hgs, ogs, ReadText(textBoxLG), ReadText(textBoxULG), ReadText(textBoxPosition), null);
      // Each ticked criterion intersects with the running set, so the criteria combine as AND. For
      // example, 200 positions, 12 number hits and 5 Stichwort hits give at most 5 positions, in
      // the order of the starting set and without duplicates.
      positionCollection = new PositionCollection(positionCollection.Intersect(searchPosNum.PosSearchResult).ToList());
      IsGlobalSearchActive = true;
    }

    if (searchStichwort)
    {
      var logicSearch = new LogicSearch(_dc, _lvm, true, caseSensitive, isWholeWord, _ae);
      logicSearch.FindRecordsByStichwort(ReadText(textBoxStichwort), null);
      positionCollection =
        new PositionCollection(positionCollection.Intersect(logicSearch.PosSearchResult).ToList());
    }

    if (searchLangtext)
    {
      var langtextSearch = new LogicSearch(_dc, _lvm, true, caseSensitive, isWholeWord, _ae);
      langtextSearch.FindRecordsByLangtext(ReadText(textBoxLangText), null);
      positionCollection =
        new PositionCollection(positionCollection.Intersect(langtextSearch.PosSearchResult).ToList());
    }

    // With no criterion ticked, the whole starting set is returned.
    return positionCollection;
  }

  private void FillTextBoxes(string selectedHg, string selectedOg)
  {
    textBoxHg.Text = selectedHg;
    textBoxOg.Text = selectedOg;
  }

  private void buttonFind_Click(object sender, EventArgs e)
  {
    ActivateFilter();
    _searchControl.UpdateControlFromSearch(false);
  }

  private void SetForm()
  {
    progressBar.Visible = false;
    statusLabel.Text = "";
    // Each input box is enabled only while its checkbox is ticked, and the five number boxes all
    // follow the Position checkbox.
    textBoxHg.Enabled = checkBoxPosition.Checked;
    textBoxOg.Enabled = checkBoxPosition.Checked;
    textBoxLG.Enabled = checkBoxPosition.Checked;
    textBoxULG.Enabled = checkBoxPosition.Checked;
    textBoxPosition.Enabled = checkBoxPosition.Checked;
    textBoxStichwort.Enabled = checkBoxStichwort.Checked;
    textBoxLangText.Enabled = checkBoxLangtext.Checked;
  }

  private void Suchen_KeyDown(object sender, KeyEventArgs e)
  {
    // F5 in any of the four boxes that hook this handler, or in the form, starts the same search
    // as the button.
    if (e.KeyCode.ToString() == "F5")
    {
      buttonSearch.Focus();
      buttonSearch.PerformClick();
    }
  }

  private void ActivateFilter()
  {
    SetForm();
    progressBar.Visible = true;
    progressBar.Text = Resources.FormPostextFilter_SatusFindingPositions;
    // The checkbox states are read here on the UI thread and passed into the task as plain values.
    var searchPos = checkBoxPosition.Checked;
    var searchStichwort = checkBoxStichwort.Checked;
    var searchLangtext = checkBoxLangtext.Checked;
    var caseSensitive = checkBoxCaseSensitive.Checked;
    var onlyWholeWords = checkBoxOnlyWholeWords.Checked;
    var task = System.Threading.Tasks.Task.Run(delegate
    {
      _searchResults = FindPositions(searchPos, searchStichwort, searchLangtext, caseSensitive, onlyWholeWords);
    });
    // A blocking `Wait` here would deadlock against the `Invoke` calls in `ReadText`. `DoEvents`
    // lets those calls run and keeps the dialog responsive.
    while (!task.IsCompleted)
    {
      System.Windows.Forms.Application.DoEvents();
    }

    statusLabel.Text = string.Format(Resources.FormPostextFilter_XPositionsFound, _searchResults.Count);
    _ae.ShowReportWhenError(Dc, Resources.FormPostextFilter_ErrorPositionSearch, false);
    progressBar.Visible = false;
    // Replaces the true set during a number search, so the flag stays on only when something was
    // found.
    IsGlobalSearchActive = _searchResults.Count > 0;
  }

  private void buttonReset_Click(object sender, EventArgs e)
  {
    Reset();
  }

  private void Reset()
  {
    textBoxHg.Text = "";
    textBoxOg.Text = "";
    textBoxLG.Text = "";
    textBoxULG.Text = "";
    textBoxPosition.Text = "";
    textBoxStichwort.Text = "";
    textBoxLangText.Text = "";
    checkBoxPosition.Checked = false;
    checkBoxStichwort.Checked = false;
    checkBoxLangtext.Checked = false;
    IsGlobalSearchActive = false;
    statusLabel.Text = "";
    // `resetPos` true separates a reset from a search, which passes false.
    _searchControl.UpdateControlFromSearch(resetPos: true);
  }

  private void checkBox_CheckedChanged(object sender, EventArgs e)
  {
    SetForm();
  }

  private void FormPosSearchFormClosing(object sender, FormClosingEventArgs e)
  {
    // Because closing calls `Reset`, the fields are cleared and the search control is told to
    // reset whenever the dialog closes.
    Reset();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  /// <summary>
  /// Lays out an 8 by 8 table. HG sits in column 1 and OG in column 2, the columns that
  /// `FormPosSearch_Load` may collapse. The Search and Reset buttons and the status strip sit in
  /// the last row.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(FormPosSearch));
    this.labelLG = new System.Windows.Forms.Label();
    this.labelPosition = new System.Windows.Forms.Label();
    this.textBoxLG = new LanbeVio.UiControls.SydanixTextBox();
    this.textBoxPosition = new LanbeVio.UiControls.SydanixTextBox();
    this.textBoxStichwort = new LanbeVio.UiControls.SydanixTextBox();
    this.textBoxLangText = new LanbeVio.UiControls.SydanixTextBox();
    this.buttonSearch = new LanbeVio.UiControls.AvaButton();
    this.textBoxULG = new LanbeVio.UiControls.SydanixTextBox();
    this.labelULG = new System.Windows.Forms.Label();
    this.buttonReset = new LanbeVio.UiControls.AvaButton();
    this.checkBoxPosition = new System.Windows.Forms.CheckBox();
    this.checkBoxStichwort = new System.Windows.Forms.CheckBox();
    this.checkBoxLangtext = new System.Windows.Forms.CheckBox();
    this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    this.textBoxOg = new LanbeVio.UiControls.SydanixTextBox();
    this.textBoxHg = new LanbeVio.UiControls.SydanixTextBox();
    this.labelOg = new System.Windows.Forms.Label();
    this.labelHg = new System.Windows.Forms.Label();
    this.statusStrip1 = new System.Windows.Forms.StatusStrip();
    this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
    this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
    this.checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
    this.checkBoxOnlyWholeWords = new System.Windows.Forms.CheckBox();
    this.tableLayoutPanel.SuspendLayout();
    this.statusStrip1.SuspendLayout();
    this.SuspendLayout();
    // 
    // labelLG
    // 
    this.labelLG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.labelLG.AutoSize = true;
    this.labelLG.Location = new System.Drawing.Point(216, 15);
    this.labelLG.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.labelLG.Name = "labelLG";
    this.labelLG.Size = new System.Drawing.Size(21, 15);
    this.labelLG.TabIndex = 3;
    this.labelLG.Text = "LG";
    // 
    // labelPosition
    // 
    this.labelPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.labelPosition.AutoSize = true;
    this.tableLayoutPanel.SetColumnSpan(this.labelPosition, 2);
    this.labelPosition.Location = new System.Drawing.Point(308, 15);
    this.labelPosition.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.labelPosition.Name = "labelPosition";
    this.labelPosition.Size = new System.Drawing.Size(50, 15);
    this.labelPosition.TabIndex = 4;
    this.labelPosition.Text = "Position";
    // 
    // textBoxLG
    // 
    this.textBoxLG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxLG.Enabled = false;
    this.textBoxLG.Location = new System.Drawing.Point(216, 35);
    this.textBoxLG.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
    this.textBoxLG.Name = "textBoxLG";
    this.textBoxLG.TabIndex = 4;
    this.textBoxLG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Suchen_KeyDown);
    // 
    // textBoxPosition
    // 
    this.tableLayoutPanel.SetColumnSpan(this.textBoxPosition, 2);
    this.textBoxPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxPosition.Enabled = false;
    this.textBoxPosition.Location = new System.Drawing.Point(308, 35);
    this.textBoxPosition.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
    this.textBoxPosition.Name = "textBoxPosition";
    this.textBoxPosition.TabIndex = 6;
    this.textBoxPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Suchen_KeyDown);
    // 
    // textBoxStichwort
    // 
    this.tableLayoutPanel.SetColumnSpan(this.textBoxStichwort, 6);
    this.textBoxStichwort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxStichwort.Enabled = false;
    this.textBoxStichwort.Location = new System.Drawing.Point(124, 63);
    this.textBoxStichwort.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
    this.textBoxStichwort.Name = "textBoxStichwort";
    this.textBoxStichwort.TabIndex = 8;
    this.textBoxStichwort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Suchen_KeyDown);
    // 
    // textBoxLangText
    // 
    this.tableLayoutPanel.SetColumnSpan(this.textBoxLangText, 6);
    this.textBoxLangText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxLangText.Enabled = false;
    this.textBoxLangText.Location = new System.Drawing.Point(124, 93);
    this.textBoxLangText.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
    this.textBoxLangText.Name = "textBoxLangText";
    this.textBoxLangText.TabIndex = 10;
    this.textBoxLangText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Suchen_KeyDown);
    // 
    // buttonSearch
    // 
    this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.buttonSearch.Location = new System.Drawing.Point(578, 175);
    this.buttonSearch.Name = "buttonSearch";
    this.buttonSearch.TabIndex = 10;
    this.buttonSearch.Text = "Suchen";
    this.buttonSearch.UseVisualStyleBackColor = true;
    this.buttonSearch.Click += new System.EventHandler(this.buttonFind_Click);
    // 
    // textBoxULG
    // 
    this.textBoxULG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxULG.Enabled = false;
    this.textBoxULG.Location = new System.Drawing.Point(262, 35);
    this.textBoxULG.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
    this.textBoxULG.Name = "textBoxULG";
    this.textBoxULG.TabIndex = 5;
    this.textBoxULG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Suchen_KeyDown);
    // 
    // labelULG
    // 
    this.labelULG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.labelULG.AutoSize = true;
    this.labelULG.Location = new System.Drawing.Point(262, 15);
    this.labelULG.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.labelULG.Name = "labelULG";
    this.labelULG.Size = new System.Drawing.Size(29, 15);
    this.labelULG.TabIndex = 12;
    this.labelULG.Text = "ULG";
    // 
    // buttonReset
    // 
    this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.buttonReset.Location = new System.Drawing.Point(472, 175);
    this.buttonReset.Name = "buttonReset";
    this.buttonReset.TabIndex = 9;
    this.buttonReset.Text = "Zurücksetzen";
    this.buttonReset.UseVisualStyleBackColor = true;
    this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
    // 
    // checkBoxPosition
    // 
    this.checkBoxPosition.AutoSize = true;
    this.checkBoxPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
    this.checkBoxPosition.Location = new System.Drawing.Point(6, 24);
    this.checkBoxPosition.Margin = new System.Windows.Forms.Padding(6, 12, 2, 2);
    this.checkBoxPosition.Name = "checkBoxPosition";
    this.tableLayoutPanel.SetRowSpan(this.checkBoxPosition, 2);
    this.checkBoxPosition.Size = new System.Drawing.Size(112, 34);
    this.checkBoxPosition.TabIndex = 1;
    this.checkBoxPosition.Text = "Position";
    this.checkBoxPosition.UseVisualStyleBackColor = true;
    this.checkBoxPosition.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
    // 
    // checkBoxStichwort
    // 
    this.checkBoxStichwort.AutoSize = true;
    this.checkBoxStichwort.Anchor = System.Windows.Forms.AnchorStyles.Left;
    this.checkBoxStichwort.Location = new System.Drawing.Point(6, 66);
    this.checkBoxStichwort.Margin = new System.Windows.Forms.Padding(6, 2, 2, 2);
    this.checkBoxStichwort.Name = "checkBoxStichwort";
    this.checkBoxStichwort.Size = new System.Drawing.Size(112, 22);
    this.checkBoxStichwort.TabIndex = 7;
    this.checkBoxStichwort.Text = "Stichwort";
    this.checkBoxStichwort.UseVisualStyleBackColor = true;
    this.checkBoxStichwort.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
    // 
    // checkBoxLangtext
    // 
    this.checkBoxLangtext.AutoSize = true;
    this.checkBoxLangtext.Anchor = System.Windows.Forms.AnchorStyles.Left;
    this.checkBoxLangtext.Location = new System.Drawing.Point(6, 96);
    this.checkBoxLangtext.Margin = new System.Windows.Forms.Padding(6, 2, 2, 2);
    this.checkBoxLangtext.Name = "checkBoxLangtext";
    this.checkBoxLangtext.Size = new System.Drawing.Size(112, 22);
    this.checkBoxLangtext.TabIndex = 9;
    this.checkBoxLangtext.Text = "Langtext";
    this.checkBoxLangtext.UseVisualStyleBackColor = true;
    this.checkBoxLangtext.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
    // 
    // tableLayoutPanel
    // 
    this.tableLayoutPanel.ColumnCount = 8;
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
    this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
    this.tableLayoutPanel.Controls.Add(this.textBoxOg, 2, 2);
    this.tableLayoutPanel.Controls.Add(this.textBoxHg, 1, 2);
    this.tableLayoutPanel.Controls.Add(this.labelOg, 2, 1);
    this.tableLayoutPanel.Controls.Add(this.labelHg, 1, 1);
    this.tableLayoutPanel.Controls.Add(this.textBoxPosition, 5, 2);
    this.tableLayoutPanel.Controls.Add(this.textBoxULG, 4, 2);
    this.tableLayoutPanel.Controls.Add(this.textBoxLG, 3, 2);
    this.tableLayoutPanel.Controls.Add(this.labelLG, 3, 1);
    this.tableLayoutPanel.Controls.Add(this.textBoxLangText, 1, 4);
    this.tableLayoutPanel.Controls.Add(this.labelPosition, 5, 1);
    this.tableLayoutPanel.Controls.Add(this.checkBoxLangtext, 0, 4);
    this.tableLayoutPanel.Controls.Add(this.labelULG, 4, 1);
    this.tableLayoutPanel.Controls.Add(this.checkBoxStichwort, 0, 3);
    this.tableLayoutPanel.Controls.Add(this.textBoxStichwort, 1, 3);
    this.tableLayoutPanel.Controls.Add(this.checkBoxPosition, 0, 1);
    this.tableLayoutPanel.Controls.Add(this.buttonSearch, 7, 7);
    this.tableLayoutPanel.Controls.Add(this.buttonReset, 6, 7);
    this.tableLayoutPanel.Controls.Add(this.statusStrip1, 0, 7);
    this.tableLayoutPanel.Controls.Add(this.checkBoxCaseSensitive, 6, 5);
    this.tableLayoutPanel.Controls.Add(this.checkBoxOnlyWholeWords, 6, 6);
    this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
    this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
    this.tableLayoutPanel.Name = "tableLayoutPanel";
    this.tableLayoutPanel.RowCount = 8;
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
    this.tableLayoutPanel.Size = new System.Drawing.Size(681, 202);
    this.tableLayoutPanel.TabIndex = 17;
    // 
    // textBoxOg
    // 
    this.textBoxOg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxOg.Enabled = false;
    this.textBoxOg.Location = new System.Drawing.Point(170, 35);
    this.textBoxOg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
    this.textBoxOg.Name = "textBoxOg";
    this.textBoxOg.TabIndex = 3;
    // 
    // textBoxHg
    // 
    this.textBoxHg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.textBoxHg.Enabled = false;
    this.textBoxHg.Location = new System.Drawing.Point(124, 35);
    this.textBoxHg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
    this.textBoxHg.Name = "textBoxHg";
    this.textBoxHg.TabIndex = 2;
    // 
    // labelOg
    // 
    this.labelOg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.labelOg.AutoSize = true;
    this.labelOg.Location = new System.Drawing.Point(170, 15);
    this.labelOg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.labelOg.Name = "labelOg";
    this.labelOg.Size = new System.Drawing.Size(24, 15);
    this.labelOg.TabIndex = 15;
    this.labelOg.Text = "OG";
    // 
    // labelHg
    // 
    this.labelHg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.labelHg.AutoSize = true;
    this.labelHg.Location = new System.Drawing.Point(124, 15);
    this.labelHg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.labelHg.Name = "labelHg";
    this.labelHg.Size = new System.Drawing.Size(24, 15);
    this.labelHg.TabIndex = 14;
    this.labelHg.Text = "HG";
    // 
    // statusStrip1
    // 
    this.tableLayoutPanel.SetColumnSpan(this.statusStrip1, 6);
    this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
    this.statusStrip1.Location = new System.Drawing.Point(0, 180);
    this.statusStrip1.Name = "statusStrip1";
    this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
    this.statusStrip1.Size = new System.Drawing.Size(469, 22);
    this.statusStrip1.TabIndex = 13;
    this.statusStrip1.Text = "statusStrip1";
    // 
    // statusLabel
    // 
    this.statusLabel.Name = "statusLabel";
    this.statusLabel.Size = new System.Drawing.Size(0, 17);
    // 
    // progressBar
    // 
    this.progressBar.Name = "progressBar";
    this.progressBar.Size = new System.Drawing.Size(117, 18);
    this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
    this.progressBar.Visible = false;
    // 
    // checkBoxCaseSensitive
    // 
    this.checkBoxCaseSensitive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.checkBoxCaseSensitive.AutoSize = true;
    this.tableLayoutPanel.SetColumnSpan(this.checkBoxCaseSensitive, 2);
    this.checkBoxCaseSensitive.Location = new System.Drawing.Point(473, 123);
    this.checkBoxCaseSensitive.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
    this.checkBoxCaseSensitive.Size = new System.Drawing.Size(199, 19);
    this.checkBoxCaseSensitive.TabIndex = 24;
    this.checkBoxCaseSensitive.Text = "Groß-/Kleinschreibung beachten";
    this.checkBoxCaseSensitive.UseVisualStyleBackColor = true;
    // 
    // checkBoxOnlyWholeWords
    // 
    this.checkBoxOnlyWholeWords.AutoSize = true;
    this.tableLayoutPanel.SetColumnSpan(this.checkBoxOnlyWholeWords, 2);
    this.checkBoxOnlyWholeWords.Location = new System.Drawing.Point(473, 149);
    this.checkBoxOnlyWholeWords.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
    this.checkBoxOnlyWholeWords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
    this.checkBoxOnlyWholeWords.Name = "checkBoxOnlyWholeWords";
    this.checkBoxOnlyWholeWords.Size = new System.Drawing.Size(160, 19);
    this.checkBoxOnlyWholeWords.TabIndex = 26;
    this.checkBoxOnlyWholeWords.Text = "Nur ganze Wörter suchen";
    this.checkBoxOnlyWholeWords.UseVisualStyleBackColor = true;
    // 
    // FormPosSearch
    // 
    this.AcceptButton = this.buttonSearch;
    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(681, 202);
    this.Controls.Add(this.tableLayoutPanel);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.MinimumSize = new System.Drawing.Size(697, 241);
    this.Name = "FormPosSearch";
    this.Text = resources.GetString("$this.Text");
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPosSearchFormClosing);
    this.Load += new System.EventHandler(this.FormPosSearch_Load);
    this.Shown += new System.EventHandler(this.FormPosSearch_Shown);
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Suchen_KeyDown);
    this.tableLayoutPanel.ResumeLayout(false);
    this.tableLayoutPanel.PerformLayout();
    this.statusStrip1.ResumeLayout(false);
    this.statusStrip1.PerformLayout();
    this.ResumeLayout(false);
  }
}
