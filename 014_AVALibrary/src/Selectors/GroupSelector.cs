/*
 * A WinForms control that lets the user pick one group of a bill-of-quantities structure through
 * four cascading combo boxes (HG, OG, LG, ULG) and previous/next buttons. A read-only box shows
 * the keyword of the picked entry. InitControl fills the top level from either a position
 * collection or a position-text collection. Each combo's SelectedIndexChanged handler clears and
 * reloads the combos below it, then calls UpdateSelectedLp and UpdateForm. UpdateSelectedLp builds
 * an index from the combo texts, looks it up in the collection, stores the result in SelectedPos
 * and raises SelectedPosChanged. A set of suspend flags lets loading and button navigation change
 * combos without running every handler or raising intermediate events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors
{
  public class GroupSelector : AvaUserControl
  {
    /// <summary>
    /// Holds a Position (possibly a LeistungsPosition built on the fly, not taken from the
    /// collection) or a Positionstext, matching _dataType; null when the combos name no existing
    /// entry.
    /// </summary>
    public object SelectedPos;
    /// <summary>
    /// Holds a PositionCollection or a PositionstextCollection depending on _dataType; index
    /// lookups in UpdateSelectedLp and the counts in UpdateForm use this full set.
    /// </summary>
    private object _positions;
    /// <summary>
    /// Filtered subset of _positions used only to decide which group numbers appear in the combos.
    /// </summary>
    private object _positionsShown;
    private int _logicalLabelRowHeight = 16;
    private HauptgruppeCollection _hauptgruppen;
    private ObergruppeCollection _obergruppen;
    /// <summary>
    /// Fallback Leistungsbuch for building lookup indexes when no Obergruppe is selected.
    /// </summary>
    private Leistungsbuch _selectedLb;
    /// <summary>
    /// Level the selection currently stands at; UpdateSelectedLp uses it to choose which index to
    /// build, and the buttons use it to decide where to move.
    /// </summary>
    private PosTyp _selectedTyp;
    /// <summary>
    /// While true, UpdateSelectedLp and ChangeToEmpty still update SelectedPos but raise no event,
    /// so button navigation can step several combos and announce only the final result.
    /// </summary>
    private bool _suspendPosChangeEvent;
    /// <summary>
    /// Each of these flags makes the matching combo handler return at once; they are set only
    /// around loading a child combo in AllGroups mode.
    /// </summary>
    private bool _suspendHgIndexChanged;
    private bool _suspendOgIndexChanged;
    private bool _suspendLgIndexChanged;
    private bool _suspendUlgIndexChanged;
    private Mode _mode;
    private DataType _dataType;
    /// <summary>
    /// Used by GetUnitedOg when a position has no Hauptgruppe, and required by LoadLg, LoadUlg and
    /// UpdateSelectedLp before the merged "01" Obergruppe entry is honoured.
    /// </summary>
    private bool _ogUnitedFromProject;
    /// <summary>
    /// Controls whether the ULG column has width and whether the handlers and buttons take the ULG
    /// combo into account.
    /// </summary>
    public bool EnableUlg { get; set; }
    public event EventHandler SelectedPosChanged;
    /// <summary>
    /// Last SelectedPos announced through SelectedPosChanged; compared by reference to suppress
    /// repeated events for the same object.
    /// </summary>
    private object _lastSelectedPos;
    /// <summary>
    /// Set by UpdateSelectedLp when the merged "01" Obergruppe is chosen, and read by
    /// IsPosInSelectedGroup to switch to field-wise matching.
    /// </summary>
    private bool _unitedOgSelected;
    /// <summary>
    /// Copy of the value given to Enabled; the handlers and UpdateForm consult it before enabling
    /// any combo or button.
    /// </summary>
    private bool _controlEnabled;
    private System.ComponentModel.IContainer components;
    public ComboBox ComboBoxHG;
    public ComboBox ComboBoxOG;
    public ComboBox ComboBoxLG;
    public ComboBox ComboBoxULG;
    private Label labelHg;
    private Label labelLg;
    private Label labelOg;
    private AvaButton buttonNextGroup;
    private AvaButton buttonPrevGroup;
    private SydanixTextBox textBoxStw;
    private TableLayoutPanel tableLayoutPanel;
    private Label labelStichwort;
    private Label labelUlg;

    [System.ComponentModel.DefaultValue(16)]
    public int LogicalLabelRowHeight
    {
      get => _logicalLabelRowHeight;
      set
      {
        // Non-positive and unchanged values are ignored, so setting 0 keeps the previous height.
        if (value <= 0 || value == _logicalLabelRowHeight)
          return;
        _logicalLabelRowHeight = value;
        if (tableLayoutPanel == null)
          return;
        // Writes the value as given; ApplyCustomDpiLayout later writes the DPI-scaled height into
        // the same row style.
        tableLayoutPanel.RowStyles[0].Height = value;
        tableLayoutPanel.PerformLayout();
      }
    }
    public bool Enabled
    {
      set
      {
        _controlEnabled = value;
        // UpdateForm then recomputes both buttons and the HG/OG combos from the data, so these
        // assignments only stick for the LG and ULG combos.
        buttonNextGroup.Enabled = buttonPrevGroup.Enabled = ComboBoxHG.Enabled = ComboBoxOG.Enabled = ComboBoxLG.Enabled = ComboBoxULG.Enabled = value;
        UpdateForm();
      }
    }
    public string SelectedIndex
    {
      get
      {
        // Returns an empty string when nothing is selected or SelectedPos is of the other data
        // type.
        if (_dataType == DataType.Position)
          return (SelectedPos as Position)?.PosIndexWithoutLb ?? "";
        if (_dataType == DataType.Positionstext)
          return (SelectedPos as Positionstext)?.TextIndexWithoutLb ?? "";
        return "";
      }
    }
    public bool HideStichwort
    {
      // Reports hidden when the keyword box is not in the layout panel.
      get => !tableLayoutPanel.Controls.Contains(textBoxStw);
      set
      {
        var controls = new Control[] { textBoxStw, labelStichwort };
        if (value)
        {
          foreach (var control in controls)
            tableLayoutPanel.Controls.Remove(control);
        }
        else
        {
          foreach (var control in controls)
            tableLayoutPanel.Controls.Add(control);
        }
        ApplySemanticColumnWidths();
      }
    }

    public GroupSelector()
    {
      InitializeComponent();
      // Both navigation buttons get a 16x16 logical image with a 32x32 variant for higher DPI.
      DpiLayout.RegisterDpiAwareButtonImage(buttonPrevGroup, Properties.Resources.Prev_16x16, Properties.Resources.Prev_32x32, new System.Drawing.Size(16, 16));
      DpiLayout.RegisterDpiAwareButtonImage(buttonNextGroup, Properties.Resources.Next_16x16, Properties.Resources.Next_32x32, new System.Drawing.Size(16, 16));
      ApplySemanticColumnWidths();
    }

    protected override void ApplyCustomDpiLayout()
    {
      // Rescales margins, row heights and column widths after a DPI change. With the defaults, the
      // label row is 16 and the combo row 30, so a top-docked control is 46 logical units high,
      // matching the designer size.
      Margin = AvaLayout.Scale(AvaLayout.GroupSelectorCellMargin, this);
      tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalLabelRowHeight);
      tableLayoutPanel.RowStyles[1].Height = DpiLayout.ScaleHeight(30);
      ApplySemanticColumnWidths();
      foreach (var label in new[] { labelHg, labelOg, labelLg, labelUlg, labelStichwort })
        label.Margin = AvaLayout.Scale(new Padding(3, 0, 3, 0), label);
      if (Dock == DockStyle.Top)
        Height = DpiLayout.ScaleHeight(LogicalLabelRowHeight + 30);
      tableLayoutPanel.PerformLayout();
    }

    private void ApplySemanticColumnWidths()
    {
      // Columns 1 to 3 hold HG, OG and LG; column 4 is ULG and shrinks to zero when ULG is off;
      // column 5 is the next button. Column 0 and the percent-sized keyword column 6 are left as
      // designed.
      foreach (var index in new[] { 1, 2, 3 })
        tableLayoutPanel.ColumnStyles[index].Width = DpiLayout.ScaleWidth(53);
      tableLayoutPanel.ColumnStyles[4].Width = EnableUlg ? DpiLayout.ScaleWidth(53) : 0;
      tableLayoutPanel.ColumnStyles[5].Width = DpiLayout.ScaleWidth(32);
    }

    public void InitControl(PositionstextCollection positions, Mode mode, bool enableUlg)
    {
      _dataType = DataType.Positionstext;
      // Text mode has no Hauptgruppen or Obergruppen, so only the LG level (and ULG if enabled) is
      // filled; _hauptgruppen and _obergruppen are not reassigned here.
      _mode = mode;
      _positions = positions;
      //Positionen, die keine Mengen fuehren, auslassen...
      _positionsShown = new PositionstextCollection(positions.Where(pt => pt.GetEinheit().IsSet()).ToList());
      // Set before LoadLg so that the LG handler triggered by loading knows whether to fill ULG.
      EnableUlg = enableUlg;
      ApplySemanticColumnWidths();
      _ogUnitedFromProject = false;
      _selectedLb = positions.Where(p => p.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).FirstOrDefault();
      _controlEnabled = true;
      _unitedOgSelected = false;
      SetSettingSpecificStrings();
      // Clearing every suspend flag lets the cascade started by LoadLg run through its handlers
      // normally.
      _suspendPosChangeEvent = _suspendHgIndexChanged = _suspendOgIndexChanged = _suspendLgIndexChanged = _suspendUlgIndexChanged = false;
      // With no shown texts the combos are not reloaded.
      if (((PositionstextCollection)_positionsShown).Count != 0)
        LoadLg();
      if (!EnableUlg)
      {
        // Looks up the ULG column from the combo's cell and fixes its width to zero, so the hidden
        // level takes no space.
        var columnIdnex = tableLayoutPanel.GetColumn(ComboBoxULG);
        tableLayoutPanel.ColumnStyles[columnIdnex] = new ColumnStyle(SizeType.Absolute, 0);
      }
      UpdateForm();
    }

    public void InitControl(IGroupSelector nm, Mode mode, bool ogUnitedFromProject = false, bool enableUlg = false)
    {
      InitControl(nm.Hauptgruppen, nm.Obergruppen, nm.Positions, mode, ogUnitedFromProject, enableUlg);
    }

    private void InitControl(HauptgruppeCollection hauptgruppen, ObergruppeCollection obergruppe, PositionCollection positions, Mode mode, bool ogUnitedFromProject, bool enableUlg)
    {
      _dataType = DataType.Position;
      _mode = mode;
      _hauptgruppen = hauptgruppen;
      _obergruppen = obergruppe;
      // Outside AllGroups the positions first pass through
      // LogicProject.RemoveNoMengenOrBieterLueckenGroupsFromPosCollection, and only those with a
      // set unit are shown; AllGroups shows a copy of every position.
      _positions = mode == Mode.AllGroups ? positions : LogicProject.RemoveNoMengenOrBieterLueckenGroupsFromPosCollection(positions, false, new MengenSelectParams(null), true);
      _positionsShown = mode == Mode.AllGroups ? new PositionCollection(((PositionCollection)_positions).ToList()) : new PositionCollection(((PositionCollection)_positions).Where(p => p.Einheit.IsSet()).ToList());
      _ogUnitedFromProject = ogUnitedFromProject;
      _selectedLb = positions.Where(p => p.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).FirstOrDefault();
      EnableUlg = enableUlg;
      ApplySemanticColumnWidths();
      _controlEnabled = true;
      _unitedOgSelected = false;
      SetSettingSpecificStrings();
      _suspendPosChangeEvent = _suspendHgIndexChanged = _suspendOgIndexChanged = _suspendLgIndexChanged = _suspendUlgIndexChanged = false;
      if (((PositionCollection)_positionsShown).Count != 0)
      {
        // The top combo is chosen by which levels exist: no Obergruppen starts at LG, Obergruppen
        // without Hauptgruppen starts at OG, otherwise at HG.
        if (_obergruppen.Count == 0)
        {
          LoadLg();
          if (ComboBoxLG.Items.Count > 0)
            ComboBoxLG.SelectedIndex = 0;
          _selectedTyp = PosTyp.Lg;
        }
        else if (_hauptgruppen.Count == 0)
        {
          LoadOg();
          // _obergruppen is non-empty in this branch, so First() has an element; its Leistungsbuch
          // replaces the one taken from the positions.
          _selectedLb = _obergruppen.First().Leistungsbuch;
          if (ComboBoxOG.Items.Count > 0)
            ComboBoxOG.SelectedIndex = 0;
          // Assigned after loading, so it overrides whatever level the triggered handlers left.
          _selectedTyp = PosTyp.Og;
        }
        else
        {
          LoadHg();
          _selectedLb = _obergruppen.First().Leistungsbuch;
          if (ComboBoxHG.Items.Count > 0)
            ComboBoxHG.SelectedIndex = 0;
          _selectedTyp = PosTyp.Hg;
        }
      }
      if (!EnableUlg)
      {
        var columnIdnex = tableLayoutPanel.GetColumn(ComboBoxULG);
        tableLayoutPanel.ColumnStyles[columnIdnex] = new ColumnStyle(SizeType.Absolute, 0);
      }
      UpdateForm();
    }
    private void SetSettingSpecificStrings()
    {
      (labelHg.Text, labelOg.Text) = (VersionSpecific.HgShort, VersionSpecific.OgShort);
      labelLg.Text = VersionSpecific.LgShort;
      labelUlg.Text = VersionSpecific.UlgShort;
    }
    public void SelectPosition(PositionsIndexClass pi)
    {
      // Relies on PosTyp ordering Hg < Og < Lg < Ulg; deeper types are ignored.
      if (pi.Typ > PosTyp.Ulg)
        return;
      // Only combos that have a selection are set back to their first entry, so that the later
      // top-down selections trigger reloads of the child combos for the target path.
      if (ComboBoxHG.SelectedIndex != -1)
        ComboBoxHG.SelectedIndex = 0;
      if (ComboBoxOG.SelectedIndex != -1)
        ComboBoxOG.SelectedIndex = 0;
      if (ComboBoxLG.SelectedIndex != -1)
        ComboBoxLG.SelectedIndex = 0;
      if (ComboBoxULG.SelectedIndex != -1)
        ComboBoxULG.SelectedIndex = 0;
      if (pi.Typ >= PosTyp.Hg && pi.Hauptgruppe != null)
        ComboBoxHG.SelectedIndex = ComboBoxHG.FindString(pi.Hauptgruppe.Nummer);
      if (pi.Typ >= PosTyp.Og && pi.Obergruppe != null)
        ComboBoxOG.SelectedIndex = ComboBoxOG.FindString(pi.Obergruppe.Nummer);
      if (pi.Typ >= PosTyp.Lg)
        ComboBoxLG.SelectedIndex = ComboBoxLG.FindString(pi.Leistungsgruppe);
      if (pi.Typ == PosTyp.Ulg)
        ComboBoxULG.SelectedIndex = ComboBoxULG.FindString(pi.Unterleistungsgruppe);
    }
    /// <summary>
    /// A position without a Hauptgruppe takes the project-wide flag; otherwise the Hauptgruppe's
    /// own setting decides.
    /// </summary>
    bool GetUnitedOg(Hauptgruppe hg) => hg == null ? _ogUnitedFromProject : hg.IsOgUnited;
    public bool IsPosInSelectedGroup(Position pos)
    {
      // With no Position selected, every position counts as in the group.
      if (!(SelectedPos is Position sp)) return true;
      // When the merged Obergruppe is selected, Obergruppe numbers are ignored, because all of
      // them are shown as "01".
      if (pos.Obergruppe != null && GetUnitedOg(sp.Hauptgruppe) && _unitedOgSelected)
      {
        // && binds tighter than ||: an empty selected LG accepts all positions; otherwise LG must
        // match, and ULG must match unless the selected ULG is empty.
        if (sp.Hauptgruppe == pos.Hauptgruppe || sp.Hauptgruppe == null)
          return string.IsNullOrEmpty(sp.Leistungsgruppe) || sp.Leistungsgruppe == pos.Leistungsgruppe && (string.IsNullOrEmpty(sp.Unterleistungsgruppe) || sp.Unterleistungsgruppe == pos.Unterleistungsgruppe);
        return false;
      }
      var pi = sp.PosIndexWithoutLb;
      // Prefix match on the index text, so selecting a group also accepts every position beneath
      // it; a null selected index accepts all.
      return pi == null || pos.PosIndexWithoutLb.StartsWith(pi);
    }
    private static void LoadComboBox<T>(ComboBox comboBox, IEnumerable<T> items, Func<T, string> selector, bool insertEmptyItem = false)
    {
      comboBox.Items.Clear();
      foreach (var value in items)
        comboBox.Items.Add(selector(value));
      // The blank first entry stands for "no selection at this level" and ends up selected by the
      // next statement.
      if (insertEmptyItem)
        comboBox.Items.Insert(0, "");
      if (comboBox.Items.Count > 0)
        comboBox.SelectedIndex = 0;
    }
    private void LoadHg()
    {
      var hgItems = _hauptgruppen.Where(hg =>
        ((PositionCollection)_positionsShown).Any(pos => pos.Hauptgruppe == hg))
       .Select(hg => hg.Nummer).ToList();
      // Blank entry only in PreisGroupsAndMeta mode with at least two Hauptgruppen; e.g. three
      // Hauptgruppen give "", then the three numbers.
      var insertEmptyItem = hgItems.Count > 1 && _mode == Mode.PreisGroupsAndMeta;
      LoadComboBox(ComboBoxHG, hgItems, hg => hg, insertEmptyItem);
    }
    private void LoadOg()
    {
      List<string> ogItems;
      // If the current Hauptgruppe merges its Obergruppen, the combo offers the single entry "01".
      if (GetUnitedOg(_hauptgruppen.GetHauptgruppeByNumber(ComboBoxHG.Text)))
        ogItems = new List<string> { "01" };
      else
        ogItems = _obergruppen.Where(og => ((PositionCollection)_positionsShown).Any(pos => pos.Obergruppe == og) && (og.HauptgruppeParent == null || og.HauptgruppeParent.Nummer == ComboBoxHG.Text)).Select(og => og.Nummer).ToList();
      // Example: AllGroups with Hauptgruppen present and one Obergruppe gives a blank plus that
      // number; AllGroups without Hauptgruppen never gets a blank.
      var insertEmptyItem = (ogItems.Count > 1 || _mode == Mode.AllGroups) && (_hauptgruppen.Count > 0 || _mode != Mode.AllGroups);
      LoadComboBox(ComboBoxOG, ogItems, item => item, insertEmptyItem);
      ComboBoxOG.Enabled = ComboBoxOG.Items.Count != 0;
    }
    private void LoadLg()
    {
      var lgItems = new List<string>();
      if (_dataType == DataType.Position)
      {
        // Keeps positions under the current HG and OG text, or under any Obergruppe when the
        // merged "01" is chosen and merging applies; positions without HG or OG pass those tests.
        lgItems = ((PositionCollection)_positionsShown).Where(p => (p.Hauptgruppe == null || p.Hauptgruppe.Nummer == ComboBoxHG.Text) &&
                                              (p.Obergruppe == null || p.Obergruppe.Nummer == ComboBoxOG.Text || (_ogUnitedFromProject && GetUnitedOg(p.Hauptgruppe) && ComboBoxOG.Text == "01"))
                                              && !string.IsNullOrEmpty(p.Leistungsgruppe)).Select(p => p.Leistungsgruppe).Distinct().ToList();
      }
      else if (_dataType == DataType.Positionstext)
      {
        // Text mode has no higher levels, so every non-empty Leistungsgruppe is offered.
        lgItems = ((PositionstextCollection)_positionsShown).Where(pt =>
            !string.IsNullOrEmpty(pt.Leistungsgruppe))
          .Select(pt => pt.Leistungsgruppe)
          .Distinct().ToList();
      }
      lgItems.Sort();
      // A null _obergruppen makes the lifted comparison false, so in AllGroups mode it counts as
      // having no Obergruppen.
      var insertEmptyItem = (lgItems.Count > 1 || _mode == Mode.AllGroups) && (_obergruppen?.Count > 0 || _mode != Mode.AllGroups);
      LoadComboBox(ComboBoxLG, lgItems, item => item, insertEmptyItem);
      ComboBoxLG.Enabled = ComboBoxLG.Items.Count != 0;
    }
    private void LoadUlg()
    {
      var ulgItems = new List<string>();
      if (_dataType == DataType.Position)
      {
        ulgItems = ((PositionCollection)_positionsShown).Where(lp =>
        {
          if (lp.Hauptgruppe == null || lp.Hauptgruppe.Nummer == ComboBoxHG.Text)
          {
            if (lp.Obergruppe == null || lp.Obergruppe.Nummer == ComboBoxOG.Text || _ogUnitedFromProject && GetUnitedOg(lp.Hauptgruppe) && ComboBoxOG.Text == "01")
            {
              return lp.Leistungsgruppe == ComboBoxLG.Text;
            }
          }
          return false;
        }).Where(p => !string.IsNullOrEmpty(p.Unterleistungsgruppe)).Select(p => p.Unterleistungsgruppe).Distinct().ToList();
      }
      else if (_dataType == DataType.Positionstext)
      {
        ulgItems = ((PositionstextCollection)_positionsShown).Where(pt =>
            pt.Leistungsgruppe == ComboBoxLG.Text)
          .Where(pt => !string.IsNullOrEmpty(pt.Unterleistungsgruppe))
          .Select(pt => pt.Unterleistungsgruppe)
          .Distinct().ToList();
      }
      ulgItems.Sort();
      // Blank entry whenever in AllGroups mode or there are at least two Unterleistungsgruppen.
      var insertEmptyItem = _mode == Mode.AllGroups || ulgItems.Count > 1;
      LoadComboBox(ComboBoxULG, ulgItems, item => item, insertEmptyItem);
    }
    private void UpdateSelectedLp()
    {
      Hauptgruppe selHauptgruppe = null;
      Obergruppe selObergruppe = null;
      // Null in text mode; the Hauptgruppe/Obergruppe lookups below then stay null, which keeps
      // the Hg and Og branches from running.
      var poscollection = _positions as PositionCollection;
      if (_dataType == DataType.Position && poscollection != null)
      {
        selHauptgruppe = _hauptgruppen.GetHauptgruppeByNumber(ComboBoxHG.Text);
        selObergruppe = _obergruppen.GetObergruppeByNumber(ComboBoxOG.Text, selHauptgruppe);
        _unitedOgSelected = false;
        if (_ogUnitedFromProject && GetUnitedOg(selHauptgruppe) && ComboBoxOG.Text == "01")
        {
          // Under the merged "01" the real Obergruppe is taken from the first OG-type position of
          // the current Hauptgruppe.
          selObergruppe = ((PositionsIndexClass)poscollection.First(pos => pos.Typ == PosTyp.Og && pos.Hauptgruppe == selHauptgruppe)).Obergruppe;
          _unitedOgSelected = true;
          if (string.IsNullOrEmpty(ComboBoxLG.Text) && string.IsNullOrEmpty(ComboBoxULG.Text))
          {
            // With LG and ULG blank, a LeistungsPosition that is not part of the collection is
            // built to stand for the merged Obergruppe, and the method returns early.
            SelectedPos = new LeistungsPosition(selHauptgruppe, selObergruppe, selObergruppe.Leistungsbuch)
            {
              Stichwort = string.Format(AVALibrary.Properties.Resources.StructureUnited, VersionSpecific.OgPlural)
            };
            if (!_suspendPosChangeEvent)
            {
              if (SelectedPos != _lastSelectedPos || _lastSelectedPos == null)
              {
                _lastSelectedPos = SelectedPos;
                SelectedPosChanged?.Invoke(this, EventArgs.Empty);
              }
            }
            return;
          }
        }
      }
      //Da nicht alle relevanten Angebską¤stze in dieser Struktur pass-genau vorliegen, tricksen wir ein klein bisschen
      //und nehmen den jeweils hšherwertigen Schlźssel, wenn der untergeordnete noch nicht angelegt ist (wegen Text komplett).
      var auxLb = selObergruppe == null ? _selectedLb : selObergruppe.Leistungsbuch;
      // Uses the Obergruppe's Leistungsbuch when one is selected, otherwise _selectedLb. At HG or
      // OG level, SelectedPos is replaced only if the built index exists, so a missing group
      // leaves the previous value.
      if (_selectedTyp == PosTyp.Hg && selHauptgruppe != null)
      {
        var currentPosIndex = new PositionsIndexClass(selHauptgruppe, null, null, "", "");
        if (poscollection.Contains(currentPosIndex.PosIndex))
          SelectedPos = poscollection[currentPosIndex.PosIndex];
      }
      else if (_selectedTyp == PosTyp.Og && selObergruppe != null)
      {
        var currentPosIndex = new PositionsIndexClass(selHauptgruppe, selObergruppe, auxLb, "", "");
        if (poscollection.Contains(currentPosIndex.PosIndex))
          SelectedPos = poscollection[currentPosIndex.PosIndex];
      }
      else if (_dataType == DataType.Position && poscollection != null)
      {
        var currentPos = new PositionsIndexClass(selHauptgruppe, selObergruppe, auxLb, ComboBoxLG.Text, ComboBoxULG.Text);
        // At LG/ULG level, a missing index clears SelectedPos unless a LeistungsPosition with the
        // same text index exists.
        SelectedPos = poscollection.Contains(currentPos.PosIndex) ? poscollection[currentPos.PosIndex] : null;
        if (SelectedPos == null)
        {
          var auxCurrentPos = poscollection.FirstOrDefault(pos => pos.TextIndex == currentPos.TextIndex) as LeistungsPosition;
          if (auxCurrentPos != null) //dann gibt's aber dazu eine Leistungsposition, aus der heraus wir sie erstellen kšnnen :-)
          {
            // A new LeistungsPosition is made from the built index and filled from the one found
            // by text index.
            var lp = new LeistungsPosition(currentPos);
            SelectedPos = lp;
            if (poscollection.Any(pos => pos.TextIndex == lp.TextIndex))
              lp.UpdateLeistungspositionPerLeistungsposition(auxCurrentPos);
          }
        }
      }
      else if (_dataType == DataType.Positionstext)
      {
        if (_positions is PositionstextCollection ptCollection)
        {
          // Text lookups always use the Projektzusatz origin and only the Leistungsbuch, LG and
          // ULG parts.
          var currentPos = new LanbeVio.DataTypes.Pos.Text.TextIndexClass(auxLb, ComboBoxLG.Text, ComboBoxULG.Text, PosHerkunft.Projektzusatz, "", "", "", "", "");
          SelectedPos = ptCollection.Contains(currentPos.TextIndex) ? ptCollection[currentPos.TextIndex] : null;
        }
      }
      // Raised when the reference differs from the last announced one, or when nothing has been
      // announced yet; a suspended call does not update _lastSelectedPos.
      if (!_suspendPosChangeEvent)
      {
        if (SelectedPos != _lastSelectedPos || _lastSelectedPos == null)
        {
          _lastSelectedPos = SelectedPos;
          SelectedPosChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }
    private void comboBoxULG_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_suspendUlgIndexChanged)
        return;
      // A blank ULG means the selection stands at LG level.
      _selectedTyp = string.IsNullOrEmpty(ComboBoxULG.Text) ? PosTyp.Lg : PosTyp.Ulg;
      UpdateSelectedLp();
      UpdateForm();
    }
    private void comboBoxLG_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_suspendLgIndexChanged)
        return;
      // The ULG combo is emptied before LG is evaluated, so a stale ULG never combines with a new
      // LG.
      ComboBoxULG.Enabled = _controlEnabled;
      ComboBoxULG.Items.Clear();
      ComboBoxULG.Text = "";
      if (!string.IsNullOrEmpty(ComboBoxLG.Text))
      {
        _selectedTyp = PosTyp.Lg;
        if (EnableUlg)
        {
          // In AllGroups mode the ULG handler is skipped while LoadUlg selects its first entry;
          // otherwise it runs and already resolves the selection.
          _suspendUlgIndexChanged = _mode == Mode.AllGroups;
          LoadUlg();
          _suspendUlgIndexChanged = false;
        }
      }
      else
      {
        // Blank LG moves the level up to Og; with no Obergruppen there is nothing above, so the
        // selection is cleared.
        _selectedTyp = PosTyp.Og;
        if (_obergruppen == null || _obergruppen.Count == 0)
          ChangeToEmpty();
        ComboBoxULG.Enabled = false;
      }
      UpdateSelectedLp();
      UpdateForm();
    }
    private void ChangeToEmpty()
    {
      SelectedPos = null;
      // Clears SelectedPos, but raises the event only when something was announced before.
      if (SelectedPosChanged != null && !_suspendPosChangeEvent)
      {
        if (_lastSelectedPos != null)
        {
          SelectedPosChanged(this, EventArgs.Empty);
        }
      }
    }
    private void comboBoxOG_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_suspendOgIndexChanged)
        return;
      // Changing OG invalidates both lower levels, so their items and texts are cleared before LG
      // is reloaded.
      ComboBoxULG.Enabled = false;
      ComboBoxLG.Enabled = _controlEnabled;
      ComboBoxULG.Items.Clear();
      ComboBoxULG.Text = "";
      ComboBoxLG.Items.Clear();
      ComboBoxLG.Text = "";
      if (!string.IsNullOrEmpty(ComboBoxOG.Text))
      {
        _suspendLgIndexChanged = _mode == Mode.AllGroups;
        LoadLg();
        _suspendLgIndexChanged = false;
        // If LoadLg left LG blank, the selection stands at OG level; otherwise the LG handler,
        // when it ran, set the level.
        if (string.IsNullOrEmpty(ComboBoxLG.Text))
          _selectedTyp = PosTyp.Og;
      }
      else
      {
        _selectedTyp = PosTyp.Hg;
        // Blank OG means HG level; with no Hauptgruppen the selection is cleared.
        if (_hauptgruppen.Count == 0)
          ChangeToEmpty();
        ComboBoxLG.Enabled = false;
      }
      UpdateSelectedLp();
      UpdateForm();
    }
    private void comboBoxHG_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_suspendHgIndexChanged)
        return;
      ComboBoxULG.Enabled = false;
      ComboBoxLG.Enabled = false;
      ComboBoxOG.Enabled = _controlEnabled;
      ComboBoxULG.Items.Clear();
      ComboBoxULG.Text = "";
      ComboBoxLG.Items.Clear();
      ComboBoxLG.Text = "";
      ComboBoxOG.Items.Clear();
      ComboBoxOG.Text = "";
      // Every HG change starts at HG level; the OG handler triggered by LoadOg may move it down
      // again.
      _selectedTyp = PosTyp.Hg;
      if (!string.IsNullOrEmpty(ComboBoxHG.Text))
      {
        _suspendOgIndexChanged = _mode == Mode.AllGroups;
        LoadOg();
        _suspendOgIndexChanged = false;
      }
      else
      {
        ChangeToEmpty();
        ComboBoxOG.Enabled = false;
      }
      UpdateSelectedLp();
      UpdateForm();
    }
    private void UpdateForm()
    {
      if (_dataType == DataType.Position)
      {
        // The merged Obergruppe shows the resource text instead of a keyword.
        if (SelectedPos is Position position && position.Typ == PosTyp.Og && GetUnitedOg(position.Hauptgruppe) && ComboBoxOG.Text == "01")
        {
          textBoxStw.Text = string.Format(AVALibrary.Properties.Resources.StructureUnited, VersionSpecific.OgPlural);
        }
        else
        {
          // In position mode, SelectedPos is a Position or null, so the cast cannot fail here.
          textBoxStw.Text = ((Position)SelectedPos)?.Stichwort ?? "";
        }
      }
      else if (_dataType == DataType.Positionstext)
      {
        textBoxStw.Text = (SelectedPos as Positionstext)?.GetKurztext() ?? "";
      }
      var positionCollection = _positions as PositionCollection;
      var positionTextCollection = _positions as PositionstextCollection;
      // Prev is off when disabled, when every combo is at its first entry or unset, when the top
      // existing level is at its first entry, or when there is at most one LG-type entry and no
      // higher or ULG level to move through.
      if (!_controlEnabled || ComboBoxHG.SelectedIndex <= 0 && ComboBoxOG.SelectedIndex <= 0 && ComboBoxLG.SelectedIndex <= 0 && (!EnableUlg || ComboBoxULG.SelectedIndex <= 0) ||
          ((_hauptgruppen == null || _hauptgruppen.Count == 0) && ComboBoxOG.SelectedIndex == 0 && ComboBoxLG.SelectedIndex <= 0) ||
           ((_obergruppen == null || _obergruppen.Count == 0) && ComboBoxLG.SelectedIndex == 0 && (!EnableUlg || ComboBoxULG.SelectedIndex <= 0)) ||
          (positionCollection != null && positionCollection.Count(pos => pos.Typ == PosTyp.Lg) <= 1 && (_obergruppen == null || _obergruppen.Count == 0) && !EnableUlg) ||
          (positionTextCollection != null && positionTextCollection.Count(pos => pos.Typ == PosTyp.Lg) <= 1 && !EnableUlg))
      {
        buttonPrevGroup.Enabled = false;
      }
      else
      {
        buttonPrevGroup.Enabled = _controlEnabled;
      }
      // Next is off when disabled, when the collection is empty, or when every existing level is
      // at its last entry; ULG counts only when enabled and the level is Ulg, and levels without
      // groups are skipped.
      if (!_controlEnabled || (positionCollection != null && positionCollection.Count == 0) ||
          (positionTextCollection != null && positionTextCollection.Count == 0) ||
          ((EnableUlg && _selectedTyp == PosTyp.Ulg && ComboBoxULG.SelectedIndex == ComboBoxULG.Items.Count - 1) || !EnableUlg) && ComboBoxLG.SelectedIndex == ComboBoxLG.Items.Count - 1 &&
          ((_hauptgruppen == null || _hauptgruppen.Count == 0) || ComboBoxHG.SelectedIndex == ComboBoxHG.Items.Count - 1) &&
          ((_obergruppen == null || _obergruppen.Count == 0) || ComboBoxOG.SelectedIndex == ComboBoxOG.Items.Count - 1)
          )
      {
        buttonNextGroup.Enabled = false;
      }
      else
      {
        buttonNextGroup.Enabled = _controlEnabled;
      }
      // The HG and OG combos are enabled only when there are at least two groups to choose from,
      // overriding what the handlers set.
      ComboBoxHG.Enabled = _hauptgruppen?.Count > 1 && _controlEnabled;
      ComboBoxOG.Enabled = _obergruppen?.Count > 1 && _controlEnabled;
    }
    private void buttonPrevGroup_Click(object sender, EventArgs e)
    {
      // Steps back from the deepest level that can move. Handlers run during the combo changes but
      // raise no event, and the final UpdateSelectedLp raises at most one.
      if (EnableUlg && ComboBoxULG.SelectedIndex > 0)
      {
        _suspendPosChangeEvent = true;
        ComboBoxULG.SelectedIndex--;
        _suspendPosChangeEvent = false;
        // ULG index 0 is the blank or first entry, so reaching it treats the selection as LG
        // level.
        _selectedTyp = ComboBoxULG.SelectedIndex == 0 ? PosTyp.Lg : PosTyp.Ulg;
        UpdateSelectedLp();
      }
      else if (ComboBoxLG.SelectedIndex > 0 || ComboBoxOG.Items.Count == 0)
      {
        _suspendPosChangeEvent = true;
        // Guarded so that an unset LG (-1) is not decremented further.
        if (ComboBoxLG.SelectedIndex > -1)
          ComboBoxLG.SelectedIndex--;
        if (ComboBoxLG.SelectedIndex > 0 || ComboBoxOG.Items.Count == 0)
        {
          _selectedTyp = PosTyp.Lg;
          if (EnableUlg)
          {
            // Stepping back into an LG lands on its last ULG, mirroring forward order.
            ComboBoxULG.SelectedIndex = ComboBoxULG.Items.Count - 1;
            _selectedTyp = PosTyp.Ulg;
          }
        }
        else
        {
          _selectedTyp = PosTyp.Og;
        }
        _suspendPosChangeEvent = false;
        UpdateSelectedLp();
      }
      else if (ComboBoxOG.SelectedIndex > 0 || ComboBoxHG.Items.Count == 0)
      {
        _suspendPosChangeEvent = true;
        // Decrementing OG runs its handler, which reloads LG; the reloaded LG and ULG are then set
        // to their last entries.
        if (ComboBoxOG.SelectedIndex > -1)
          ComboBoxOG.SelectedIndex--;
        if (ComboBoxOG.SelectedIndex > 0 || ComboBoxHG.Items.Count == 0)
        {
          ComboBoxLG.SelectedIndex = ComboBoxLG.Items.Count - 1;
          _selectedTyp = PosTyp.Lg;
          if (EnableUlg)
          {
            ComboBoxULG.SelectedIndex = ComboBoxULG.Items.Count - 1;
            _selectedTyp = PosTyp.Ulg;
          }
        }
        else
        {
          _selectedTyp = PosTyp.Hg;
        }
        _suspendPosChangeEvent = false;
        UpdateSelectedLp();
      }
      else if (ComboBoxHG.SelectedIndex >= 0)
      {
        _suspendPosChangeEvent = true;
        if (ComboBoxHG.SelectedIndex > -1)
          ComboBoxHG.SelectedIndex--;
        // The HG handler reloads OG first, so these pick the last entries of the new lists.
        ComboBoxOG.SelectedIndex = ComboBoxOG.Items.Count - 1;
        ComboBoxLG.SelectedIndex = ComboBoxLG.Items.Count - 1;
        _selectedTyp = PosTyp.Lg;
        if (EnableUlg)
        {
          ComboBoxULG.SelectedIndex = ComboBoxULG.Items.Count - 1;
          _selectedTyp = PosTyp.Ulg;
        }
        _suspendPosChangeEvent = false;
        UpdateSelectedLp();
      }
    }
    private void buttonNextGroup_Click(object sender, EventArgs e)
    {
      // Moving down from a blank child level: if the current level is itself blank, its first real
      // entry (index 1, after the blank) is chosen; otherwise the child gets its first real entry.
      if (_selectedTyp == PosTyp.Hg && ComboBoxOG.Items.Count > 0 && string.IsNullOrEmpty(ComboBoxOG.Text))
      {
        if (string.IsNullOrEmpty(ComboBoxHG.Text) && ComboBoxHG.Items.Count > 0)
          ComboBoxHG.SelectedIndex = 1;
        else
        {
          _selectedTyp = PosTyp.Og;
          // Index 0 is used when no blank exists, as in AllGroups without Hauptgruppen, or when
          // the list has only one entry.
          ComboBoxOG.SelectedIndex = (_mode == Mode.AllGroups && _hauptgruppen.Count == 0) || ComboBoxOG.Items.Count == 1 ? 0 : 1;
        }
      }
      else if (_selectedTyp == PosTyp.Og && ComboBoxLG.Items.Count > 0 && string.IsNullOrEmpty(ComboBoxLG.Text))
      {
        if (string.IsNullOrEmpty(ComboBoxOG.Text) && ComboBoxOG.Items.Count > 0)
          ComboBoxOG.SelectedIndex = 1;
        else
        {
          _selectedTyp = PosTyp.Lg;
          ComboBoxLG.SelectedIndex = (_mode == Mode.AllGroups && _obergruppen.Count == 0) || ComboBoxLG.Items.Count == 1 ? 0 : 1;
        }
      }
      else if (EnableUlg && _selectedTyp == PosTyp.Lg && ComboBoxULG.Items.Count > 0 && string.IsNullOrEmpty(ComboBoxULG.Text))
      {
        if (string.IsNullOrEmpty(ComboBoxLG.Text) && ComboBoxLG.Items.Count > 0)
          ComboBoxLG.SelectedIndex = 1;
        else
        {
          _selectedTyp = PosTyp.Ulg;
          // Picks the first real ULG entry, or index 0 when only one entry exists.
          ComboBoxULG.SelectedIndex = ComboBoxULG.Items.Count == 1 ? 0 : 1;
        }
      }
      else if (EnableUlg && ComboBoxULG.SelectedIndex < ComboBoxULG.Items.Count - 1)
      {
        // Otherwise the deepest level that is not yet at its last entry is advanced. Its handler
        // runs with events enabled, so SelectedPosChanged is raised there, not by a call here.
        ComboBoxULG.SelectedIndex++;
        _selectedTyp = PosTyp.Ulg;
      }
      else if (ComboBoxLG.SelectedIndex < ComboBoxLG.Items.Count - 1)
      {
        // Lower combos are reset quietly first, so the event comes only from the advancing combo.
        // If no level can advance, the level becomes None.
        _suspendPosChangeEvent = true;
        if (EnableUlg && ComboBoxULG.Items.Count > 0)
          ComboBoxULG.SelectedIndex = 0;
        _suspendPosChangeEvent = false;
        ComboBoxLG.SelectedIndex++;
        _selectedTyp = PosTyp.Lg;
      }
      else if (ComboBoxOG.SelectedIndex < ComboBoxOG.Items.Count - 1)
      {
        _suspendPosChangeEvent = true;
        if (EnableUlg && ComboBoxULG.Items.Count > 0)
          ComboBoxULG.SelectedIndex = 0;
        if (ComboBoxLG.Items.Count > 0)
          ComboBoxLG.SelectedIndex = 0;
        _suspendPosChangeEvent = false;
        ComboBoxOG.SelectedIndex++;
        _selectedTyp = PosTyp.Og;
      }
      else if (ComboBoxHG.SelectedIndex < ComboBoxHG.Items.Count - 1)
      {
        _suspendPosChangeEvent = true;
        if (EnableUlg && ComboBoxULG.Items.Count > 0)
          ComboBoxULG.SelectedIndex = 0;
        if (ComboBoxLG.Items.Count > 0)
          ComboBoxLG.SelectedIndex = 0;
        if (ComboBoxOG.Items.Count > 0)
          ComboBoxOG.SelectedIndex = 0;
        _suspendPosChangeEvent = false;
        // The level assigned after each increment overrides the one the handler set.
        ComboBoxHG.SelectedIndex++;
        _selectedTyp = PosTyp.Hg;
      }
      else
        _selectedTyp = PosTyp.None;
    }

    /// <summary>
    /// Disposes the designer container before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: a 7-column, 2-row table with labels in row 0 and controls in row 1. The
    /// columns hold prev, HG, OG, LG, ULG, next and the keyword box. Both buttons start disabled
    /// until UpdateForm runs.
    /// </summary>
    private void InitializeComponent()
    {
      ComboBoxLG = new AvaComboBox();
      ComboBoxHG = new AvaComboBox();
      ComboBoxOG = new AvaComboBox();
      labelHg = new Label();
      labelLg = new Label();
      labelOg = new Label();
      buttonNextGroup = new AvaButton();
      buttonPrevGroup = new AvaButton();
      textBoxStw = new SydanixTextBox();
      tableLayoutPanel = new TableLayoutPanel();
      labelStichwort = new Label();
      ComboBoxULG = new AvaComboBox();
      labelUlg = new Label();
      tableLayoutPanel.SuspendLayout();
      SuspendLayout();
      // 
      // ComboBoxLG
      // 
      ComboBoxLG.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ComboBoxLG.DropDownStyle = ComboBoxStyle.DropDownList;
      ComboBoxLG.FlatStyle = FlatStyle.Flat;
      ComboBoxLG.FormattingEnabled = true;
      ComboBoxLG.Location = new System.Drawing.Point(129, 22);
      ComboBoxLG.Margin = new Padding(0, 2, 0, 2);
      ComboBoxLG.Name = "ComboBoxLG";
      ComboBoxLG.TabIndex = 10;
      ComboBoxLG.SelectedIndexChanged += comboBoxLG_SelectedIndexChanged;
      // 
      // ComboBoxHG
      // 
      ComboBoxHG.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ComboBoxHG.DropDownStyle = ComboBoxStyle.DropDownList;
      ComboBoxHG.FlatStyle = FlatStyle.Flat;
      ComboBoxHG.FormattingEnabled = true;
      ComboBoxHG.Location = new System.Drawing.Point(35, 22);
      ComboBoxHG.Margin = new Padding(0, 2, 0, 2);
      ComboBoxHG.Name = "ComboBoxHG";
      ComboBoxHG.TabIndex = 8;
      ComboBoxHG.SelectedIndexChanged += comboBoxHG_SelectedIndexChanged;
      // 
      // ComboBoxOG
      // 
      ComboBoxOG.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ComboBoxOG.DropDownStyle = ComboBoxStyle.DropDownList;
      ComboBoxOG.FlatStyle = FlatStyle.Flat;
      ComboBoxOG.FormattingEnabled = true;
      ComboBoxOG.Location = new System.Drawing.Point(82, 22);
      ComboBoxOG.Margin = new Padding(0, 2, 0, 2);
      ComboBoxOG.Name = "ComboBoxOG";
      ComboBoxOG.TabIndex = 9;
      ComboBoxOG.SelectedIndexChanged += comboBoxOG_SelectedIndexChanged;
      // 
      // labelHg
      // 
      labelHg.AutoSize = true;
      labelHg.Dock = DockStyle.Bottom;
      labelHg.Location = new System.Drawing.Point(35, 2);
      labelHg.Margin = new Padding(3, 0, 3, 0);
      labelHg.Name = "labelHg";
      labelHg.Size = new System.Drawing.Size(41, 14);
      labelHg.TabIndex = 11;
      labelHg.Text = "HG";
      // 
      // labelLg
      // 
      labelLg.AutoSize = true;
      labelLg.Dock = DockStyle.Bottom;
      labelLg.Location = new System.Drawing.Point(129, 2);
      labelLg.Margin = new Padding(3, 0, 3, 0);
      labelLg.Name = "labelLg";
      labelLg.Size = new System.Drawing.Size(41, 14);
      labelLg.TabIndex = 13;
      labelLg.Text = "LG";
      // 
      // labelOg
      // 
      labelOg.AutoSize = true;
      labelOg.Dock = DockStyle.Bottom;
      labelOg.Location = new System.Drawing.Point(82, 2);
      labelOg.Margin = new Padding(3, 0, 3, 0);
      labelOg.Name = "labelOg";
      labelOg.Size = new System.Drawing.Size(41, 14);
      labelOg.TabIndex = 12;
      labelOg.Text = "OG";
      // 
      // buttonNextGroup
      // 
      buttonNextGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left;
      buttonNextGroup.Enabled = false;
      buttonNextGroup.Location = new System.Drawing.Point(223, 22);
      buttonNextGroup.Margin = new Padding(0, 2, 0, 2);
      buttonNextGroup.Name = "buttonNextGroup";
      buttonNextGroup.Role = ButtonRole.FormSecondary;
      buttonNextGroup.TabIndex = 15;
      buttonNextGroup.UseVisualStyleBackColor = true;
      buttonNextGroup.Click += buttonNextGroup_Click;
      // 
      // buttonPrevGroup
      // 
      buttonPrevGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left;
      buttonPrevGroup.Enabled = false;
      buttonPrevGroup.Location = new System.Drawing.Point(3, 22);
      buttonPrevGroup.Margin = new Padding(0, 2, 0, 2);
      buttonPrevGroup.Name = "buttonPrevGroup";
      buttonPrevGroup.Role = ButtonRole.FormSecondary;
      buttonPrevGroup.TabIndex = 14;
      buttonPrevGroup.UseVisualStyleBackColor = true;
      buttonPrevGroup.Click += buttonPrevGroup_Click;
      // 
      // textBoxStw
      // 
      textBoxStw.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textBoxStw.Location = new System.Drawing.Point(291, 22);
      textBoxStw.Margin = new Padding(3, 2, 2, 2);
      textBoxStw.Name = "textBoxStw";
      textBoxStw.ReadOnly = true;
      textBoxStw.TabIndex = 16;
      // 
      // tableLayoutPanel
      // 
      tableLayoutPanel.ColumnCount = 7;
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel.Controls.Add(buttonPrevGroup, 0, 1);
      tableLayoutPanel.Controls.Add(textBoxStw, 6, 1);
      tableLayoutPanel.Controls.Add(labelHg, 1, 0);
      tableLayoutPanel.Controls.Add(buttonNextGroup, 5, 1);
      tableLayoutPanel.Controls.Add(ComboBoxHG, 1, 1);
      tableLayoutPanel.Controls.Add(ComboBoxLG, 3, 1);
      tableLayoutPanel.Controls.Add(labelOg, 2, 0);
      tableLayoutPanel.Controls.Add(labelLg, 3, 0);
      tableLayoutPanel.Controls.Add(ComboBoxOG, 2, 1);
      tableLayoutPanel.Controls.Add(labelStichwort, 6, 0);
      tableLayoutPanel.Controls.Add(ComboBoxULG, 4, 1);
      tableLayoutPanel.Controls.Add(labelUlg, 4, 0);
      tableLayoutPanel.Dock = DockStyle.Fill;
      tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      tableLayoutPanel.Margin = new Padding(0);
      tableLayoutPanel.Name = "tableLayoutPanel";
      tableLayoutPanel.RowCount = 2;
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
      tableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
      tableLayoutPanel.Size = new System.Drawing.Size(492, 46);
      tableLayoutPanel.TabIndex = 17;
      // 
      // labelStichwort
      // 
      labelStichwort.AutoSize = true;
      labelStichwort.Dock = DockStyle.Bottom;
      labelStichwort.Location = new System.Drawing.Point(291, 2);
      labelStichwort.Margin = new Padding(3, 0, 3, 0);
      labelStichwort.Name = "labelStichwort";
      labelStichwort.Size = new System.Drawing.Size(198, 14);
      labelStichwort.TabIndex = 18;
      labelStichwort.Text = "Gruppe";
      // 
      // ComboBoxULG
      // 
      ComboBoxULG.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      ComboBoxULG.DropDownStyle = ComboBoxStyle.DropDownList;
      ComboBoxULG.FlatStyle = FlatStyle.Flat;
      ComboBoxULG.FormattingEnabled = true;
      ComboBoxULG.Location = new System.Drawing.Point(176, 22);
      ComboBoxULG.Margin = new Padding(0, 2, 0, 2);
      ComboBoxULG.Name = "ComboBoxULG";
      ComboBoxULG.TabIndex = 19;
      ComboBoxULG.SelectedIndexChanged += comboBoxULG_SelectedIndexChanged;
      // 
      // labelUlg
      // 
      labelUlg.AutoSize = true;
      labelUlg.Dock = DockStyle.Bottom;
      labelUlg.Location = new System.Drawing.Point(176, 2);
      labelUlg.Margin = new Padding(3, 0, 3, 0);
      labelUlg.Name = "labelUlg";
      labelUlg.Size = new System.Drawing.Size(41, 14);
      labelUlg.TabIndex = 20;
      labelUlg.Text = "ULG";
      // 
      // GroupSelector
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel);
      Margin = new Padding(2, 0, 2, 2);
      Name = "GroupSelector";
      Size = new System.Drawing.Size(492, 46);
      tableLayoutPanel.ResumeLayout(false);
      tableLayoutPanel.PerformLayout();
      ResumeLayout(false);
    }
    /// <summary>
    /// Only AllGroups and PreisGroupsAndMeta are tested in this control, so PreisGroups behaves as
    /// the case that is neither.
    /// </summary>
    public enum Mode
    {
      /// <summary>
      /// Preisgruppen und Metagruppen
      /// </summary>
      PreisGroupsAndMeta,

      /// <summary>
      /// Preisgruppen, Metagruppen, Textgruppen
      /// </summary>
      AllGroups,
      PreisGroups,
      /// <summary>The names the page-break dialog uses.</summary>
      All = AllGroups,
      /// <summary>
      /// An alias shares the underlying value, so Root compares equal to PreisGroups in every mode
      /// check.
      /// </summary>
      Root = PreisGroups,
      /// <summary>The names the billing module uses: price and meta groups, and the price groups of the sheets.</summary>
      Both = PreisGroupsAndMeta,
      /// <summary>
      /// Sheets equals PreisGroups, so it takes the same paths in this control.
      /// </summary>
      Sheets = PreisGroups
    }
    /// <summary>
    /// Chooses which collection type _positions holds and which branches the loaders,
    /// UpdateSelectedLp and UpdateForm take.
    /// </summary>
    public enum DataType
    {
      Position,
      Positionstext
    }
  }
}
