/*
 * Edits one position's Mengenberechnung lines one at a time, grouped by Akz code. The constructor
 * makes working copies of the project's Mengenberechnung and Akz collection and splits the
 * position's lines by code into _mbPosAkzCol. It also keeps deep copies of those groups in
 * _mbPosAkzColOrg so changes can be detected on close. _currentAkz and _currentItem pick the shown
 * line; SetForm chooses the matching type button and editor control. Navigating, inserting and
 * switching codes first call SaveForm to write the editor back into the working list. On close,
 * CommitData writes the working copies to the project when OK was pressed or the user agrees to
 * save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.GroupUi;
using AVALibrary.MbUi;
using AVAAbrechnung.AmBl;
using AVAUI.Properties;
using DevExpress.Data.Extensions;

namespace AVAUI.Mb;

public class FormMbPos : AvaForm
{
    /// <summary>
    /// Row model for the code grid.
    /// </summary>
    public class AkzUi
    {
        public string Nummer;
        public string Bezeichnung;
        /// <summary>
        /// True only for the leading no-assignment row built by GetAkzList.
        /// </summary>
        public bool KeineZuordnung;

        /// <summary>
        /// Always puts the no-assignment row first, with an empty Nummer, then one row per entry of
        /// the collection in its order.
        /// </summary>
        public static List<AkzUi> GetAkzList(AuswertungsKennZeichenCollection auswertungsKennZeichenCol)
        {
            var akzUiList = new List<AkzUi>
            {
                new()
                {
                    Bezeichnung = Resources.FormMbPos_NoAssignment,
                    Nummer = "",
                    KeineZuordnung = true
                }
            };
            foreach (var item in auswertungsKennZeichenCol) akzUiList.Add(new AkzUi { Nummer = item.Number, Bezeichnung = item.Bezeichnung });
            return akzUiList;
        }
    }

    private readonly Position? _currentPos;
    private readonly Variantengruppe? _currentVg;
    /// <summary>
    /// Working copy of the project's Mengenberechnung for the variant group; edits reach the
    /// project only through CommitData.
    /// </summary>
    private readonly Mengenberechnung _mbWork;
    /// <summary>
    /// Working copy of the project's code collection; FormAkz edits it and CommitData copies it
    /// back.
    /// </summary>
    private readonly AuswertungsKennZeichenCollection _akzColWork;
    /// <summary>
    /// The position's lines, keyed by code. A key's group is created on demand by InsertNewItem and
    /// replaced wholesale in CommitData's merge.
    /// </summary>
    private readonly Dictionary<string, Mengenberechnung> _mbPosAkzCol;
    /// <summary>
    /// Deep copies of the groups as they were at opening, read only by FormClosing to decide
    /// whether to ask about saving.
    /// </summary>
    private readonly Dictionary<string, Mengenberechnung> _mbPosAkzColOrg;
    /// <summary>
    /// Formula variables visible at the current line. TakeNextPos adds the line being left; moving
    /// back removes the variable of the line moved to.
    /// </summary>
    private readonly FormulaVariableCollection _variables;

    private MbLine? _currentItem;
    private MbLineControl? _currentControl;

    private readonly MblControlKommentar _mblControlKommentar;
    private readonly MblControlFormel _mblControlFormel;
    private readonly MblControlAbreZwischensumme _mblControlZwischensumme;
    private readonly MblControlElementFormel _mblControlElementFormel;

    private string _currentAkz;
    /// <summary>
    /// _suspendInsertToggle, _suspendSelection and _suspendTypeSelection mute their event handlers
    /// while the code itself sets Checked or SelectedIndex.
    /// </summary>
    private bool _suspendInsertToggle;
    private bool _suspendSelection;
    private bool _suspendTypeSelection;

    private IContainer? components = null;
    private AvaButton buttonPreviousLine;
    private AvaButton buttonNextLine;
    private SydanixNumberTextBox textBoxCurrentLine;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private TableLayoutPanel tableLayoutPanelFormelControl;
    private TableLayoutPanel tableLayoutPanelLineSwitch;
    private AvaToggleButton buttonZwischensumme;
    private AvaToggleButton buttonFormel;
    private AvaToggleButton checkBoxInsert;
    private AvaButton buttonDelete;
    private AvaToggleButton checkBoxAkz;
    private Label label2;
    private Label label1;
    private SydanixMengenTextBox textBoxResultAkz;
    private SydanixMengenTextBox textBoxResultGesamt;
    private Panel panel;
    private AvaToggleButton checkBoxFormelkatalog;
    private AvaToggleButton buttonKommentar;
    private SydanixTextBox textBoxType;
    private SplitContainer splitContainer;
    private TableLayoutPanel tableLayoutPanelTopBar;
    private AvaDataGridView dataGridViewAkz;
    private TableLayoutPanel tableLayoutPanelAkzSection;
    private TableLayoutPanel tableLayoutPanelResult;
    private AvaButton buttonManageAkz;
    private AvaToggleButton buttonElementFormel;
    private TableLayoutPanel tableLayoutPanelInsertTypes;
    private TableLayoutPanel tableLayoutPanelActionBar;

    public FormMbPos(DataControl dc, Position? pos, Variantengruppe? vg = null) : base(dc, null)
    {
        InitializeComponent();
        DpiLayout.RegisterDpiAwareButtonImage(buttonPreviousLine, new Size(16, 16));
        DpiLayout.RegisterDpiAwareButtonImage(buttonNextLine, new Size(16, 16));
        DpiLayout.RegisterDpiAwareButtonImage(buttonKommentar, Resources.mb_MT_80_kommentar, Resources.mb_MT_80_kommentar_x2, AvaLayout.ImageActionButton);
        DpiLayout.RegisterDpiAwareButtonImage(buttonFormel, Resources.mb_MT_80_formel, Resources.mb_MT_80_formel_x2, AvaLayout.ImageActionButton);
        DpiLayout.RegisterDpiAwareButtonImage(buttonZwischensumme, Resources.mb_MT_80_summe, Resources.mb_MT_80_summe_x2, AvaLayout.ImageActionButton);

        // GetMb(vg) must not be null for the copy below, so an empty Mengenberechnung is created
        // first when none exists.
        if (Dc.Project.GetMb(vg) == null) Dc.Project.InitMengenberechnung(vg);

        _currentPos = pos;
        _currentVg = vg;
        _mbWork = (Mengenberechnung)Dc.Project.GetMb(vg)!.ItemCopy();
        _akzColWork = (AuswertungsKennZeichenCollection)Dc.Project.AkzCol.ItemCopy();

        var ae = new AvaError(Resources.FormMbPos_RefreshQuantityCalculation);
        // Errors from reassembly are collected in ae and shown only at the end of the constructor.
        _mbWork.ReAssemble(ae);

        // Fills _currentAkz with the code the position's lines start under and returns the
        // position's lines split by code.
        _mbPosAkzCol = _mbWork.GetMengenberechnungOfPosition(pos!, MbType.Ausschreibung, out _currentAkz);
        // ItemCopy per group, so later edits to _mbPosAkzCol leave these originals untouched for
        // the comparison on close.
        _mbPosAkzColOrg = _mbPosAkzCol.ToDictionary(kv => kv.Key, kv => (Mengenberechnung)kv.Value.ItemCopy());
        // GetLastMbLine is passed as the fallback start line for a group without lines.
        var line = _mbPosAkzCol[_currentAkz].GetFirstMbLine(_mbWork.GetLastMbLine());
        // When the start line is the last line and it belongs to another position, editing starts
        // one line after it.
        if (line == _mbWork.GetLastMbLine())
        {
            var lastPos = _mbWork.GetPositionOfLine(line)?.GetPosRef(false);
            if (lastPos != pos)
                ++line;
        }

        // Variables are taken as they stand at the start line, before any of the position's lines
        // are edited.
        _variables = _mbWork.GetCurrentVariables(line, false, null);

        // All four editor controls are created once with the same start line; SetCurrentControl
        // only swaps which one sits in the panel.
        _mblControlKommentar = new MblControlKommentar { Dock = DockStyle.Fill };
        _mblControlKommentar.InitControl(dc, Dc.Project, _mbWork, line, false);
        _mblControlFormel = new MblControlFormel { Dock = DockStyle.Fill };
        _mblControlFormel.InitControlWithToggle(dc, Dc.Project, _mbWork, line, checkBoxFormelkatalog, false, false, _variables, null);
        _mblControlZwischensumme = new MblControlAbreZwischensumme { Dock = DockStyle.Fill };
        _mblControlZwischensumme.InitControl(dc, Dc.Project, _mbWork, line, false);
        _mblControlElementFormel = new MblControlElementFormel { Dock = DockStyle.Fill };
        _mblControlElementFormel.InitControl(dc, Dc.Project, _mbWork, line, false);

        InitDataGridView();
        SetDataGridAkz();

        // Set before Load attaches the SelectedRowChanged handler, so this selection does not run
        // the save-and-switch logic.
        dataGridViewAkz.SelectedIndex = _currentAkz;

        _currentItem = _mbPosAkzCol[_currentAkz].FirstOrDefault();

        // With no line for the code yet, the form opens in insert mode; Load then creates the
        // first line.
        if (_currentItem == null)
            checkBoxInsert.Checked = true;

        UpdateZeileText();
        ae.ShowReportWhenError(Dc, Resources.FormMbPos_QuantityCalculationUpdateError, true);
    }

    /// <summary>
    /// The row heights in SetLayout are scaled pixel values, so they are recomputed here.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        SetLayout();
    }

    /// <summary>
    /// Insert mode shows the type button row at image-button height plus 6; otherwise the row is 26
    /// high when the code panel is open, else 0. Delete is disabled during insert, and the catalog
    /// toggle is shown only then.
    /// </summary>
    private void SetLayout()
    {
        tableLayoutPanelInsertTypes.Visible = checkBoxInsert.Checked;
        splitContainer.Panel1Collapsed = !checkBoxAkz.Checked;
        if (checkBoxInsert.Checked)
            tableLayoutPanelFormelControl.RowStyles[1].Height = DpiLayout.ScaleHeight(AvaLayout.ImageActionButton.Height + 6);
        else if (checkBoxAkz.Checked)
            tableLayoutPanelFormelControl.RowStyles[1].Height = DpiLayout.ScaleHeight(26);
        else
            tableLayoutPanelFormelControl.RowStyles[1].Height = 0;
        buttonDelete.Enabled = !checkBoxInsert.Checked;
        checkBoxFormelkatalog.Visible = checkBoxInsert.Checked;
    }

    private void InitDataGridView()
    {
        dataGridViewAkz.InitDataTable(Dc.ConfigPrg.UiP);

        // KeineZuordnung is a hidden bool column; selection is keyed by the Akz column, so
        // SelectedIndex carries a code number as string.
        dataGridViewAkz.InitDataColumns("Akz", "Bezeichnung", "KeineZuordnung".AsBool());
        dataGridViewAkz.SetColumn("Akz", Resources.FormMbPos_ColAkzNr, AvaDataType.LnRStrWocz, 90, false, true, false, false);
        dataGridViewAkz.SetColumn("Bezeichnung", Resources.FormMbPos_ColAkzBezeichnung, AvaDataType.LnRStrWocz, 90, true, true, false, false);
        dataGridViewAkz.SetHiddenColumn("KeineZuordnung");
        dataGridViewAkz.SetSingleSelect("Akz", true);
    }

    /// <summary>
    /// Rebuilds all rows from the working code collection; also used after FormAkz has changed it.
    /// </summary>
    private void SetDataGridAkz()
    {
        dataGridViewAkz.DataTable.Rows.Clear();
        foreach (var item in AkzUi.GetAkzList(_akzColWork))
        {
            var row = dataGridViewAkz.DataTable.NewRow();
            row["Akz"] = item.Nummer;
            row["Bezeichnung"] = item.Bezeichnung;
            row["KeineZuordnung"] = item.KeineZuordnung;
            dataGridViewAkz.DataTable.Rows.Add(row);
        }
    }

    /// <summary>
    /// Reacts only to a type button becoming checked by the user. In insert mode the new line is
    /// swapped for one of the chosen type; otherwise only the shown control changes.
    /// </summary>
    private void buttonType_CheckedChanged(object? sender, EventArgs e)
    {
        if (_suspendTypeSelection)
            return;

        if (sender is not AvaToggleButton button || !button.Checked)
            return;

        if (checkBoxInsert.Checked)
            ReplaceCurrentInsertItem(CreateItemForTypeButton(button));

        SelectTypeButton(button);
        SetCurrentControl(button);
    }

    /// <summary>
    /// Any button other than comment, subtotal or element formula yields a formula line.
    /// </summary>
    private MbLine CreateItemForTypeButton(AvaToggleButton button)
    {
        if (ReferenceEquals(button, buttonKommentar))
            return new MblKommentar();
        if (ReferenceEquals(button, buttonZwischensumme))
            return new MblZwischensumme();
        if (ReferenceEquals(button, buttonElementFormel))
            return new MblElementFormel();
        return new MblFormel(true);
    }

    /// <summary>
    /// Does nothing when the type is unchanged or the current line is not in the group. The
    /// replacement inherits LineNumber and LineExtender, so it takes the old line's place.
    /// </summary>
    private void ReplaceCurrentInsertItem(MbLine newItem)
    {
        if (_currentItem == null || newItem == null || _currentItem.LType == newItem.LType)
            return;

        var mb = _mbPosAkzCol[_currentAkz];
        var index = mb.ToList().FindIndex(item => item.Index == _currentItem.Index);
        if (index < 0)
            return;

        newItem.LineNumber = _currentItem.LineNumber;
        newItem.LineExtender = _currentItem.LineExtender;
        mb[index] = newItem;
        mb.UpdateIndex();
        _currentItem = newItem;
    }

    /// <summary>
    /// Setting all four Checked values would re-enter buttonType_CheckedChanged for each change,
    /// hence the suspend flag around them.
    /// </summary>
    private void SelectTypeButton(AvaToggleButton selectedButton)
    {
        _suspendTypeSelection = true;
        buttonKommentar.Checked = ReferenceEquals(selectedButton, buttonKommentar);
        buttonFormel.Checked = ReferenceEquals(selectedButton, buttonFormel);
        buttonZwischensumme.Checked = ReferenceEquals(selectedButton, buttonZwischensumme);
        buttonElementFormel.Checked = ReferenceEquals(selectedButton, buttonElementFormel);
        _suspendTypeSelection = false;
    }

    /// <summary>
    /// The catalog toggle is removed first and re-added to column 2 of the action bar only for the
    /// formula control. The formula help context is likewise set only there.
    /// </summary>
    private void SetCurrentControl(AvaToggleButton typeButton)
    {
        tableLayoutPanelActionBar.Controls.Remove(checkBoxFormelkatalog);
        HelpContext = HelpContext.Main;
        CurrentHelpComponent = null;
        if (ReferenceEquals(typeButton, buttonKommentar))
        {
            _currentControl = _mblControlKommentar;
        }
        else if (ReferenceEquals(typeButton, buttonFormel))
        {
            _currentControl = _mblControlFormel;
            tableLayoutPanelActionBar.Controls.Add(checkBoxFormelkatalog, 2, 0);
            HelpContext = HelpContext.Formel;
            CurrentHelpComponent = _mblControlFormel;
        }
        else if (ReferenceEquals(typeButton, buttonZwischensumme))
        {
            _currentControl = _mblControlZwischensumme;
        }
        else
        {
            _currentControl = _mblControlElementFormel;
        }

        // The panel holds exactly one editor, which is loaded with the current line and given
        // focus.
        panel.Controls.Clear();
        panel.Controls.Add(_currentControl);
        _currentControl.SetForm(_currentItem);
        _currentControl.FocusInput();
    }

    private void FormMengenberechnungPos_Load(object sender, EventArgs e)
    {
        // An existing line is shown in edit mode; with none, a new formula line is appended in
        // insert mode.
        if (_currentItem != null)
        {
            SetInsertMode(false);
            SetForm();
        }
        else
        {
            InsertNewItem(false, new AvaError(Resources.FormMbPos_RowAddDelete));
        }

        // The code panel opens when the position starts under a non-empty code or has lines under
        // more than one code.
        checkBoxAkz.Checked = !string.IsNullOrEmpty(_currentAkz) || _mbPosAkzCol.Count > 1;
        SetLayout();

        Text = string.Format(Resources.FormMengenberechnungPos_FormTitle, _currentPos?.PrintPosNumber(false, "Z"));

        UpdateResult();
        // Attached only now so the setup above cannot trigger code switching.
        dataGridViewAkz.SelectedRowChanged += AvaDataGridViewAkz_SelectionChanged;
        _currentControl?.FocusInput();
    }

    private void buttonNextLine_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormMbPos_SaveQuantityCalculation);
        if (!SaveForm(ae))
            return;

        // SaveForm may have removed an empty line and left no current line; an empty line is also
        // never advanced past.
        if (_currentItem == null || _currentItem.IsEmpty())
            return;
        TakeNextPos();

        _currentControl?.FocusInput();
        ae.ShowReportWhenError(Dc, Resources.FormMbPos_ErrorSaveQuantityCalculationRow);
    }

    private void buttonPreviousLine_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormMbPos_SaveQuantityCalculation);
        if (!SaveForm(ae))
            return;
        // On the first line there is nothing before it, so the layout and form stay as they are.
        if (!TakePreviousPos())
            return;
        SetLayout();

        SetForm();

        _currentControl?.FocusInput();
        ae.ShowReportWhenError(Dc, Resources.FormMbPos_ErrorSaveQuantityCalculationRow);
    }

    /// <summary>
    /// The line being left adds its variable to _variables so the next line can use it. Past the
    /// last line, a new line is appended in insert mode instead.
    /// </summary>
    private void TakeNextPos()
    {
        var mb = _mbPosAkzCol[_currentAkz];
        var currentIndex = _currentItem != null ? mb.ToList().FindIndex(mbl => mbl.Index == _currentItem.Index) : -1;

        AddCurrentLineVarToCollection();
        if (currentIndex >= 0 && currentIndex + 1 < mb.Count)
        {
            _currentItem = mb[currentIndex + 1];
            SetInsertMode(false);
        }
        else
        {
            InsertNewItem(false, new AvaError(Resources.FormMbPos_RowAddDelete));
            return;
        }

        SetForm();
    }

    /// <summary>
    /// The line moved back to is being re-edited, so its own variable is dropped from _variables.
    /// </summary>
    private void RemoveCurrentLineVarFromCollection()
    {
        if (_currentItem != null)
        {
            var varForVariables = _currentItem.GetVar(false);
            if (!string.IsNullOrEmpty(varForVariables))
                _variables.Remove(varForVariables);
        }
    }

    private void AddCurrentLineVarToCollection()
    {
        if (_currentItem != null)
        {
            var varForVariables = _currentItem.GetVar(false);
            // An existing variable of the same name is overwritten, not duplicated.
            if (!string.IsNullOrEmpty(varForVariables))
                _variables[varForVariables] = new FormulaVariable(varForVariables, _currentItem, _mbWork.IgnoreUpdatedValues, false);
        }
    }

    /// <summary>
    /// Returns false when the current line is the first one or not in the group.
    /// </summary>
    private bool TakePreviousPos()
    {
        var mb = _mbPosAkzCol[_currentAkz];
        var currentIndex = _currentItem != null ? mb.ToList().FindIndex(mbl => mbl.Index == _currentItem.Index) : -1;
        if (currentIndex > 0)
        {
            _currentItem = mb[currentIndex - 1];
            RemoveCurrentLineVarFromCollection();

            SetForm();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows the first line of the newly selected code, or starts a new line when that code has
    /// none.
    /// </summary>
    private void SetControl()
    {
        _currentItem = _mbPosAkzCol.TryGetValue(_currentAkz, out var mb) ? mb.FirstOrDefault() : null;
        if (_currentItem == null)
        {
            InsertNewItem(false, new AvaError(Resources.FormMbPos_RowAddDelete));
            return;
        }

        SetInsertMode(false);
        SetForm();
    }

    private void InsertNewItem(bool beforeCurrent, AvaError ae)
    {
        if (!_mbPosAkzCol.ContainsKey(_currentAkz))
            _mbPosAkzCol.Add(_currentAkz, new Mengenberechnung(MbType.Ausschreibung));

        var mb = _mbPosAkzCol[_currentAkz];
        var currentIndex = _currentItem != null ? mb.ToList().FindIndex(item => item.Index == _currentItem.Index) : -1;

        int newLineNumber;
        if (beforeCurrent && currentIndex >= 0)
        {
            newLineNumber = mb[currentIndex].LineNumber;
            for (var i = mb.Count - 1; i >= currentIndex; --i)
                mb[i].LineNumber++;
            mb.UpdateIndex();
        }
        else
        {
            newLineNumber = mb.Count > 0
                ? mb.Max(item => item.LineNumber) + 1
                : GetFirstInsertLine();
        }

        // New lines always start as formulas; the type buttons can change them while insert mode
        // is on.
        var newItem = new MblFormel(true) { LineNumber = newLineNumber };
        mb.Add(newItem);
        mb.UpdateIndex();
        mb.ReAssembleNoRenumberCalc(ae);
        _currentItem = newItem;
        SetInsertMode(true);
        SetForm();
    }

    /// <summary>
    /// The line right after the position's own Position line in the whole Mengenberechnung, or
    /// after its last line when the position has none. For example, a Position line numbered 12
    /// gives 13.
    /// </summary>
    private int GetFirstInsertLine()
    {
        var itemOfCurrentPos = _mbWork.FirstOrDefault(item =>
            item.LType == MbLineType.Position
            && ((MblPosition)item).GetPosRef(false) == _currentPos
        );

        if (itemOfCurrentPos == null)
            return _mbWork.GetLastMbLine() + 1;

        return itemOfCurrentPos.LineNumber + 1;

    }

    private void SetInsertMode(bool insertMode)
    {
        // The handler would only call SetLayout, which is called once below anyway.
        _suspendInsertToggle = true;
        checkBoxInsert.Checked = insertMode;
        _suspendInsertToggle = false;
        SetLayout();
    }

    /// <summary>
    /// Deletes without saving the editor first. Afterwards the preceding line is shown; if the
    /// first line was deleted, the new first line is shown, or a new line is inserted if the group
    /// became empty. For example, deleting index 2 of 3 leaves Count 2 and selects index 1.
    /// </summary>
    private void DeleteCurrentLine(AvaError ae)
    {
        var mb = _mbPosAkzCol[_currentAkz];
        if (_currentItem == null)
            return;

        var deletedIndex = mb.IndexOf(_currentItem);
        mb.Remove(_currentItem);
        mb.ReAssembleNoRenumberCalc(ae);

        if (deletedIndex > 0 && deletedIndex <= mb.Count)
        {
            _currentItem = mb[deletedIndex - 1];
            RemoveCurrentLineVarFromCollection();
        }
        else
        {
            if (mb.Count == 0)
            {
                InsertNewItem(false, ae);
            }
            else
            {
                _currentItem = mb[0];
                SetInsertMode(false);
            }
        }

        SetForm();
    }

    private void SetForm()
    {
        LTypeToCheckboxPress();
        UpdateZeileText();
    }

    /// <summary>
    /// Needs a group for _currentAkz. Shows the 1-based place of the current line, the group's
    /// count and its line number, with "0" when there is no line. An unmatched line falls back to
    /// place 1.
    /// </summary>
    private void UpdateZeileText()
    {
        var index = 0;

        for (var i = 0; i < _mbPosAkzCol[_currentAkz].Count; i++)
        {
            if (_currentItem != null && _mbPosAkzCol[_currentAkz][i].Index == _currentItem.Index)
            {
                index = i;
                break;
            }
        }

        textBoxCurrentLine.Text = $@"{string.Format(Resources.FormMengenberechnungPos_ZeileText, index + 1, _mbPosAkzCol[_currentAkz].Count, _currentItem?.GetLineNumberOutput(_mbWork.Type) ?? "0")}";
    }

    private void UpdateResult()
    {
        // The total box is updated only when CalculateMb returned any group. The per-code box
        // shows the selected code's value, or zero when that code has no result.
        var res = LogicMb.CalculateMb(_mbPosAkzCol, out var sum);
        if (res.Count > 0)
            textBoxResultGesamt.DecimalValue = sum;
        textBoxResultAkz.DecimalValue = res.GetValueOrDefault(dataGridViewAkz.SelectedIndex, decimal.Zero);
    }

    /// <summary>
    /// Returns whether the caller may go on. If the editor yields an empty line, that line is
    /// dropped and the previous line is shown (false), or, when none precedes it, the current line
    /// is cleared (true). Invalid content also returns false. Otherwise the editor's new line
    /// object replaces the entry with the same Index.
    /// </summary>
    private bool SaveForm(AvaError ae)
    {
        var mb = _mbPosAkzCol[_currentAkz];

        if (_currentItem != null && _currentControl != null)
        {
            var newItem = _currentControl.SaveForm(ae);
            if (newItem.IsEmpty())
            {
                var index = mb.ToList().FindIndex(mbl => mbl.Index == newItem.Index);
                mb.Remove(newItem);
                if (index > 0 && index <= mb.Count)
                {
                    _currentItem = mb[index - 1];
                    RemoveCurrentLineVarFromCollection();
                }
                else
                {
                    _currentItem = null;
                    return true;
                }

                SetForm();
                UpdateResult();
                return false;
            }

            if (!_currentControl.ValidateContent(false))
                return false;

            var itemIndex = mb.ToList().FindIndex(mbl => mbl.Index == _currentItem.Index);
            if (itemIndex >= 0)
                mb[itemIndex] = newItem;

            _currentItem = newItem;

            SetForm();
            UpdateResult();
            return true;
        }

        // With no editor shown, proceeding is allowed only if a current line exists.
        return _currentItem != null;
    }

    private void CommitData(AvaError ae)
    {
        // Groups are reassembled before the merge, looked up by each working code's Index.
        foreach (var akzKey in _akzColWork)
        {
            var exists = _mbPosAkzCol.TryGetValue(akzKey.Index, out var currTempAkzMb);
            if (exists)
                currTempAkzMb?.ReAssembleNoRenumberCalc(ae);
        }

        // Merges the per-code groups back into the working copy for this position before it
        // replaces the project's Mengenberechnung.
        LogicMb.UpdateMbByPosMb(_mbWork, _mbPosAkzCol, _currentPos, ae);

        // The working copy is stored under the variant group number, or under "" without a variant
        // group.
        Dc.Project.MbCol[_currentVg != null ? _currentVg.Nummer : ""] = _mbWork;
        Dc.Project.UpdateMb(_currentVg, ae);
        Dc.Project.AkzCol.Update(_akzColWork);
    }

    /// <summary>
    /// Maps the line type to its button, label and editor. A formula flagged IsFreieFormel gets its
    /// own label. Other line types leave the display unchanged.
    /// </summary>
    private void LTypeToCheckboxPress()
    {
        if (_currentItem == null)
            return;
        if (_currentItem.LType == MbLineType.Kommentar)
        {
            SelectTypeButton(buttonKommentar);
            textBoxType.Text = Resources.MbLineType_Kommentar;
            SetCurrentControl(buttonKommentar);
        }
        else if (_currentItem.LType == MbLineType.Element)
        {
            SelectTypeButton(buttonElementFormel);
            textBoxType.Text = Resources.MbLineType_ElementFormel;
            SetCurrentControl(buttonElementFormel);
        }
        else if (_currentItem.LType == MbLineType.Formel)
        {
            SelectTypeButton(buttonFormel);
            textBoxType.Text = Resources.MbLineType_Formel;
            if (((MblFormel)_currentItem).IsFreieFormel)
                textBoxType.Text = Resources.MbLineType_FreiFormel;
            SetCurrentControl(buttonFormel);
        }
        else if (_currentItem.LType == MbLineType.Zwischensumme)
        {
            SelectTypeButton(buttonZwischensumme);
            textBoxType.Text = Resources.MbLineType_Zwischensumme;
            SetCurrentControl(buttonZwischensumme);
        }
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Setting OK before Close lets FormClosing commit without asking.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// If SaveForm fails while the current line stays the same, an OK close is cancelled so the
    /// input can be fixed. Any other close then ends without committing.
    /// </summary>
    private void FormMengenberechnungPos_FormClosing(object sender, FormClosingEventArgs e)
    {
        var ae = new AvaError(Resources.FormMbPos_SaveQuantityCalculation);
        var itemBeforeSave = _currentItem;
        if (!SaveForm(ae) && ReferenceEquals(_currentItem, itemBeforeSave))
        {
            if (DialogResult == DialogResult.OK)
                e.Cancel = true;
            return;
        }

        if (DialogResult != DialogResult.OK)
        {
            // Without OK the user is asked only when the working copy differs from the project or
            // a code's lines differ from those at opening. No discards, Cancel keeps the dialog
            // open, and Yes commits.
            if (Dc.Project.GetMb(_currentVg)!.IsEqual(_mbWork)
                && _mbPosAkzCol.All(kv => _mbPosAkzColOrg.TryGetValue(kv.Key, out var org) ? org.IsEqual(kv.Value) : kv.Value.Count == 0))
                return;

            var result = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            if (result == DialogResult.No)
                return;
        }

        // Reached for OK, or when the user chose Yes.
        CommitData(ae);

        ae.ShowReportWhenError(Dc, Resources.FormMbPos_QuantityCalculationUpdateError);
    }

    /// <summary>
    /// The current line is saved before switching codes. If saving fails, the grid is put back on
    /// the previous code under the suspend flag, so that reset does not re-enter this handler.
    /// </summary>
    private void AvaDataGridViewAkz_SelectionChanged(object sender, EventArgs e)
    {
        if (_suspendSelection)
            return;

        var ae = new AvaError(Resources.FormMbPos_RefreshQuantityCalculation);
        if (!SaveForm(ae))
        {
            _suspendSelection = true;
            dataGridViewAkz.SelectedIndex = _currentAkz;
            _suspendSelection = false;
            ae.ShowReportWhenError(Dc, Resources.FormMbPos_ErrorProcessingInput);
        }
        else
        {
            _currentAkz = dataGridViewAkz.SelectedIndex;
            SetControl();
            SetLayout();
            UpdateZeileText();
        }
    }

    /// <summary>
    /// Changes made through SetInsertMode are skipped here because SetInsertMode calls SetLayout
    /// itself.
    /// </summary>
    private void checkBoxInsert_CheckedChanged(object sender, EventArgs e)
    {
        if (!_suspendInsertToggle)
        {
            SetLayout();
        }
    }

    private void checkBoxAkz_CheckedChanged(object sender, EventArgs e)
    {
        SetLayout();
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormMbPos_deleteRow);
        DeleteCurrentLine(ae);
        ae.ShowReportWhenError(Dc, Resources.FormMbPos_ErrorDeletingRow);
    }

    /// <summary>
    /// AutoCheck is off, so a click does not toggle the button by itself. While insert mode is on
    /// the click is ignored; otherwise the line is saved and a new one is inserted before it, which
    /// turns insert mode on.
    /// </summary>
    private void checkBoxInsert_Click(object sender, EventArgs e)
    {
        if (checkBoxInsert.Checked)
            return;

        var ae = new AvaError(Resources.FormMbPos_RowAddDelete);

        if (!SaveForm(ae))
        {
            ae.ShowReportWhenError(Dc, Resources.FormMbPos_ErrorSaveQuantityCalculation);
            return;
        }

        InsertNewItem(true, ae);
        ae.ShowReportWhenError(Dc, Resources.FormMbPos_ErrorInsertingRow);
    }

    /// <summary>
    /// FormAkz edits the working code collection directly; on OK the grid is rebuilt and the
    /// current code reselected.
    /// </summary>
    private void buttonManageAkz_Click(object sender, EventArgs e)
    {
        using var formAkz = new FormAkz(Dc, _akzColWork, [_mbWork], null, "");
        if (DialogResult.OK == formAkz.ShowDialog())
        {
            SetDataGridAkz();
            dataGridViewAkz.SelectedIndex = _currentAkz;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a top bar with the code toggle, type box and line switcher, and a split container
    /// with the code grid and the editor column. A bottom row holds the results and OK and Cancel.
    /// The insert toggle starts checked with AutoCheck off, and the element formula button is
    /// hidden.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(FormMbPos));
        buttonPreviousLine = new AvaButton();
        buttonNextLine = new AvaButton();
        textBoxCurrentLine = new SydanixNumberTextBox();
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        tableLayoutPanelFormelControl = new TableLayoutPanel();
        tableLayoutPanelInsertTypes = new TableLayoutPanel();
        buttonElementFormel = new AvaToggleButton();
        buttonZwischensumme = new AvaToggleButton();
        buttonFormel = new AvaToggleButton();
        buttonKommentar = new AvaToggleButton();
        tableLayoutPanelActionBar = new TableLayoutPanel();
        checkBoxInsert = new AvaToggleButton();
        buttonDelete = new AvaButton();
        checkBoxFormelkatalog = new AvaToggleButton();
        panel = new Panel();
        tableLayoutPanelResult = new TableLayoutPanel();
        textBoxResultGesamt = new SydanixMengenTextBox();
        label2 = new Label();
        label1 = new Label();
        textBoxResultAkz = new SydanixMengenTextBox();
        tableLayoutPanelLineSwitch = new TableLayoutPanel();
        textBoxType = new SydanixTextBox();
        checkBoxAkz = new AvaToggleButton();
        splitContainer = new SplitContainer();
        tableLayoutPanelAkzSection = new TableLayoutPanel();
        dataGridViewAkz = new AvaDataGridView();
        buttonManageAkz = new AvaButton();
        tableLayoutPanelTopBar = new TableLayoutPanel();
        tableLayoutPanelFormelControl.SuspendLayout();
        tableLayoutPanelInsertTypes.SuspendLayout();
        tableLayoutPanelActionBar.SuspendLayout();
        tableLayoutPanelResult.SuspendLayout();
        tableLayoutPanelLineSwitch.SuspendLayout();
        ((ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        tableLayoutPanelAkzSection.SuspendLayout();
        ((ISupportInitialize)dataGridViewAkz).BeginInit();
        tableLayoutPanelTopBar.SuspendLayout();
        SuspendLayout();
        // 
        // buttonPreviousLine
        // 
        buttonPreviousLine.Image = (Image)resources.GetObject("buttonPreviousLine.Image");
        buttonPreviousLine.Location = new Point(4, 3);
        buttonPreviousLine.Margin = new Padding(3, 3, 3, 3);
        buttonPreviousLine.Name = "buttonPreviousLine";
        buttonPreviousLine.Role = ButtonRole.Icon;
        buttonPreviousLine.TabIndex = 6;
        buttonPreviousLine.UseVisualStyleBackColor = true;
        buttonPreviousLine.Click += buttonPreviousLine_Click;
        // 
        // buttonNextLine
        // 
        buttonNextLine.Image = (Image)resources.GetObject("buttonNextLine.Image");
        buttonNextLine.Location = new Point(181, 3);
        buttonNextLine.Margin = new Padding(3, 3, 3, 3);
        buttonNextLine.Name = "buttonNextLine";
        buttonNextLine.Role = ButtonRole.Icon;
        buttonNextLine.TabIndex = 7;
        buttonNextLine.UseVisualStyleBackColor = true;
        buttonNextLine.Click += buttonNextLine_Click;
        // 
        // textBoxCurrentLine
        // 
        textBoxCurrentLine.Location = new Point(39, 3);
        textBoxCurrentLine.Margin = new Padding(3, 3, 3, 3);
        textBoxCurrentLine.Name = "textBoxCurrentLine";
        textBoxCurrentLine.ReadOnly = true;
        textBoxCurrentLine.Size = new Size(134, 24);
        textBoxCurrentLine.TabIndex = 77;
        textBoxCurrentLine.Text = "Zeile 1/3";
        // 
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOkay.DialogResult = DialogResult.OK;
        buttonOkay.Location = new Point(679, 480);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 14;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(785, 480);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 15;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // tableLayoutPanelFormelControl
        // 
        tableLayoutPanelFormelControl.ColumnCount = 1;
        tableLayoutPanelFormelControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelFormelControl.Controls.Add(tableLayoutPanelActionBar, 0, 0);
        tableLayoutPanelFormelControl.Controls.Add(tableLayoutPanelInsertTypes, 0, 1);
        tableLayoutPanelFormelControl.Controls.Add(panel, 0, 2);
        tableLayoutPanelFormelControl.Dock = DockStyle.Fill;
        tableLayoutPanelFormelControl.Location = new Point(0, 0);
        tableLayoutPanelFormelControl.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelFormelControl.Name = "tableLayoutPanelFormelControl";
        tableLayoutPanelFormelControl.RowCount = 3;
        tableLayoutPanelFormelControl.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelFormelControl.RowStyles.Add(new RowStyle(SizeType.Absolute, 86F));
        tableLayoutPanelFormelControl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelFormelControl.Size = new Size(583, 441);
        tableLayoutPanelFormelControl.TabIndex = 13;
        // 
        // tableLayoutPanelInsertTypes
        // 
        tableLayoutPanelInsertTypes.ColumnCount = 5;
        tableLayoutPanelInsertTypes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
        tableLayoutPanelInsertTypes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
        tableLayoutPanelInsertTypes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
        tableLayoutPanelInsertTypes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelInsertTypes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
        tableLayoutPanelInsertTypes.Controls.Add(buttonKommentar, 0, 0);
        tableLayoutPanelInsertTypes.Controls.Add(buttonFormel, 1, 0);
        tableLayoutPanelInsertTypes.Controls.Add(buttonZwischensumme, 2, 0);
        tableLayoutPanelInsertTypes.Controls.Add(buttonElementFormel, 4, 0);
        tableLayoutPanelInsertTypes.Dock = DockStyle.Fill;
        tableLayoutPanelInsertTypes.Location = new Point(0, 30);
        tableLayoutPanelInsertTypes.Margin = new Padding(0);
        tableLayoutPanelInsertTypes.Name = "tableLayoutPanelInsertTypes";
        tableLayoutPanelInsertTypes.RowCount = 1;
        tableLayoutPanelInsertTypes.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelInsertTypes.Size = new Size(583, 86);
        tableLayoutPanelInsertTypes.TabIndex = 14;
        // 
        // buttonElementFormel
        // 
        buttonElementFormel.Anchor = AnchorStyles.Left;
        buttonElementFormel.Location = new Point(500, 3);
        buttonElementFormel.Name = "buttonElementFormel";
        buttonElementFormel.Role = ButtonRole.ImageAction;
        buttonElementFormel.TabIndex = 13;
        buttonElementFormel.Text = "Element FO";
        buttonElementFormel.UseVisualStyleBackColor = true;
        buttonElementFormel.Visible = false;
        buttonElementFormel.CheckedChanged += buttonType_CheckedChanged;
        // 
        // buttonZwischensumme
        // 
        buttonZwischensumme.Image = (Image)resources.GetObject("buttonZwischensumme.Image");
        buttonZwischensumme.Location = new Point(175, 3);
        buttonZwischensumme.Name = "buttonZwischensumme";
        buttonZwischensumme.Role = ButtonRole.ImageAction;
        buttonZwischensumme.TabIndex = 10;
        buttonZwischensumme.UseVisualStyleBackColor = true;
        buttonZwischensumme.CheckedChanged += buttonType_CheckedChanged;
        // 
        // buttonFormel
        // 
        buttonFormel.Image = (Image)resources.GetObject("buttonFormel.Image");
        buttonFormel.Location = new Point(89, 3);
        buttonFormel.Name = "buttonFormel";
        buttonFormel.Role = ButtonRole.ImageAction;
        buttonFormel.TabIndex = 9;
        buttonFormel.UseVisualStyleBackColor = true;
        buttonFormel.CheckedChanged += buttonType_CheckedChanged;
        // 
        // buttonKommentar
        // 
        buttonKommentar.Image = (Image)resources.GetObject("buttonKommentar.Image");
        buttonKommentar.Location = new Point(3, 3);
        buttonKommentar.Name = "buttonKommentar";
        buttonKommentar.Role = ButtonRole.ImageAction;
        buttonKommentar.TabIndex = 8;
        buttonKommentar.UseVisualStyleBackColor = true;
        buttonKommentar.CheckedChanged += buttonType_CheckedChanged;
        // 
        // tableLayoutPanelActionBar
        // 
        tableLayoutPanelActionBar.ColumnCount = 4;
        tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelActionBar.Controls.Add(checkBoxInsert, 0, 0);
        tableLayoutPanelActionBar.Controls.Add(buttonDelete, 1, 0);
        tableLayoutPanelActionBar.Controls.Add(checkBoxFormelkatalog, 2, 0);
        tableLayoutPanelActionBar.Dock = DockStyle.Fill;
        tableLayoutPanelActionBar.Location = new Point(0, 0);
        tableLayoutPanelActionBar.Margin = new Padding(0);
        tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        tableLayoutPanelActionBar.RowCount = 1;
        tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelActionBar.Size = new Size(583, 30);
        tableLayoutPanelActionBar.TabIndex = 15;
        // 
        // checkBoxInsert
        // 
        checkBoxInsert.Anchor = AnchorStyles.Left;
        checkBoxInsert.AutoCheck = false;
        checkBoxInsert.Checked = true;
        checkBoxInsert.Location = new Point(3, 3);
        checkBoxInsert.Name = "checkBoxInsert";
        checkBoxInsert.Role = ButtonRole.Standard;
        checkBoxInsert.TabIndex = 2;
        checkBoxInsert.Text = "Einfügen";
        checkBoxInsert.UseVisualStyleBackColor = true;
        checkBoxInsert.CheckedChanged += checkBoxInsert_CheckedChanged;
        checkBoxInsert.Click += checkBoxInsert_Click;
        // 
        // buttonDelete
        // 
        buttonDelete.Anchor = AnchorStyles.Left;
        buttonDelete.Location = new Point(109, 3);
        buttonDelete.Name = "buttonDelete";
        buttonDelete.TabIndex = 3;
        buttonDelete.Text = "Löschen";
        buttonDelete.UseVisualStyleBackColor = true;
        buttonDelete.Click += buttonDelete_Click;
        // 
        // checkBoxFormelkatalog
        // 
        checkBoxFormelkatalog.Anchor = AnchorStyles.Left;
        checkBoxFormelkatalog.Location = new Point(215, 3);
        checkBoxFormelkatalog.Name = "checkBoxFormelkatalog";
        checkBoxFormelkatalog.Role = ButtonRole.Wide;
        checkBoxFormelkatalog.TabIndex = 1;
        checkBoxFormelkatalog.Text = "Formelkatalog";
        checkBoxFormelkatalog.UseVisualStyleBackColor = true;
        // 
        // panel
        // 
        panel.Dock = DockStyle.Fill;
        panel.Location = new Point(4, 119);
        panel.Margin = new Padding(3);
        panel.Name = "panel";
        panel.Size = new Size(575, 319);
        panel.TabIndex = 12;
        // 
        // tableLayoutPanelResult
        // 
        tableLayoutPanelResult.ColumnCount = 4;
        tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
        tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
        tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelResult.Controls.Add(textBoxResultGesamt, 3, 0);
        tableLayoutPanelResult.Controls.Add(label2, 2, 0);
        tableLayoutPanelResult.Controls.Add(label1, 0, 0);
        tableLayoutPanelResult.Controls.Add(textBoxResultAkz, 1, 0);
        tableLayoutPanelResult.Dock = DockStyle.Fill;
        tableLayoutPanelResult.Location = new Point(96, 477);
        tableLayoutPanelResult.Margin = new Padding(0);
        tableLayoutPanelResult.Name = "tableLayoutPanelResult";
        tableLayoutPanelResult.RowCount = 1;
        tableLayoutPanelResult.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelResult.Size = new Size(580, 30);
        tableLayoutPanelResult.TabIndex = 4;
        // 
        // textBoxResultGesamt
        // 
        textBoxResultGesamt.DecimalDigits = 3;
        textBoxResultGesamt.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxResultGesamt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxResultGesamt.Location = new Point(273, 4);
        textBoxResultGesamt.Margin = new Padding(3, 4, 3, 3);
        textBoxResultGesamt.Name = "textBoxResultGesamt";
        textBoxResultGesamt.ReadOnly = true;
        textBoxResultGesamt.TabIndex = 0;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(204, 0);
        label2.Margin = new Padding(3, 0, 3, 0);
        label2.Name = "label2";
        label2.Size = new Size(62, 30);
        label2.TabIndex = 3;
        label2.Text = "Gesamt";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(4, 0);
        label1.Margin = new Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new Size(62, 30);
        label1.TabIndex = 2;
        label1.Text = "je AKZ";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxResultAkz
        // 
        textBoxResultAkz.DecimalDigits = 3;
        textBoxResultAkz.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxResultAkz.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxResultAkz.Location = new Point(73, 4);
        textBoxResultAkz.Margin = new Padding(3, 4, 3, 3);
        textBoxResultAkz.Name = "textBoxResultAkz";
        textBoxResultAkz.ReadOnly = true;
        textBoxResultAkz.TabIndex = 1;
        // 
        // tableLayoutPanelLineSwitch
        // 
        tableLayoutPanelLineSwitch.Dock = DockStyle.Fill;
        tableLayoutPanelLineSwitch.ColumnCount = 3;
        tableLayoutPanelTopBar.SetColumnSpan(tableLayoutPanelLineSwitch, 2);
        tableLayoutPanelLineSwitch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
        tableLayoutPanelLineSwitch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelLineSwitch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
        tableLayoutPanelLineSwitch.Controls.Add(buttonPreviousLine, 0, 0);
        tableLayoutPanelLineSwitch.Controls.Add(buttonNextLine, 2, 0);
        tableLayoutPanelLineSwitch.Controls.Add(textBoxCurrentLine, 1, 0);
        tableLayoutPanelLineSwitch.Location = new Point(676, 0);
        tableLayoutPanelLineSwitch.Margin = new Padding(0);
        tableLayoutPanelLineSwitch.Name = "tableLayoutPanelLineSwitch";
        tableLayoutPanelLineSwitch.RowCount = 1;
        tableLayoutPanelLineSwitch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelLineSwitch.Size = new Size(212, 30);
        tableLayoutPanelLineSwitch.TabIndex = 87;
        // 
        // textBoxType
        // 
        textBoxType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxType.Location = new Point(99, 3);
        textBoxType.Margin = new Padding(3, 3, 3, 3);
        textBoxType.Name = "textBoxType";
        textBoxType.ReadOnly = true;
        textBoxType.Size = new Size(574, 24);
        textBoxType.TabIndex = 5;
        // 
        // checkBoxAkz
        // 
        checkBoxAkz.Checked = true;
        checkBoxAkz.Location = new Point(3, 3);
        checkBoxAkz.Anchor = AnchorStyles.Left;
        checkBoxAkz.Name = "checkBoxAkz";
        checkBoxAkz.Role = ButtonRole.Compact;
        checkBoxAkz.TabIndex = 4;
        checkBoxAkz.Text = "AKZ";
        checkBoxAkz.TextAlign = ContentAlignment.MiddleCenter;
        checkBoxAkz.UseVisualStyleBackColor = true;
        checkBoxAkz.CheckedChanged += checkBoxAkz_CheckedChanged;
        // 
        // splitContainer
        // 
        tableLayoutPanelTopBar.SetColumnSpan(splitContainer, 4);
        splitContainer.Dock = DockStyle.Fill;
        splitContainer.Location = new Point(4, 33);
        splitContainer.Margin = new Padding(3, 3, 3, 3);
        splitContainer.Name = "splitContainer";
        splitContainer.Panel1.Controls.Add(tableLayoutPanelAkzSection);
        splitContainer.Panel2.Controls.Add(tableLayoutPanelFormelControl);
        splitContainer.Size = new Size(880, 441);
        splitContainer.SplitterDistance = 292;
        splitContainer.SplitterWidth = 5;
        splitContainer.TabIndex = 14;
        // 
        // tableLayoutPanelAkzSection
        // 
        tableLayoutPanelAkzSection.ColumnCount = 1;
        tableLayoutPanelAkzSection.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelAkzSection.Controls.Add(dataGridViewAkz, 0, 1);
        tableLayoutPanelAkzSection.Controls.Add(buttonManageAkz, 0, 0);
        tableLayoutPanelAkzSection.Dock = DockStyle.Fill;
        tableLayoutPanelAkzSection.Location = new Point(0, 0);
        tableLayoutPanelAkzSection.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelAkzSection.Name = "tableLayoutPanelAkzSection";
        tableLayoutPanelAkzSection.RowCount = 2;
        tableLayoutPanelAkzSection.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelAkzSection.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelAkzSection.Size = new Size(292, 441);
        tableLayoutPanelAkzSection.TabIndex = 13;
        // 
        // dataGridViewAkz
        // 
        dataGridViewAkz.AllowUserToAddRows = false;
        dataGridViewAkz.AllowUserToDeleteRows = false;
        dataGridViewAkz.AllowUserToResizeColumns = false;
        dataGridViewAkz.AllowUserToResizeRows = false;
        dataGridViewAkz.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewAkz.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewAkz.EnableCompactMode = false;
        dataGridViewAkz.Location = new Point(4, 33);
        dataGridViewAkz.Margin = new Padding(3, 3, 3, 3);
        dataGridViewAkz.MultiSelect = false;
        dataGridViewAkz.Name = "dataGridViewAkz";
        dataGridViewAkz.RowHeadersVisible = false;
        dataGridViewAkz.SelectedIndex = "";
        dataGridViewAkz.SelectionMode = AvaSelectionMode.FullRowSelect;
        dataGridViewAkz.ShowCellToolTips = false;
        dataGridViewAkz.Size = new Size(284, 373);
        dataGridViewAkz.TabIndex = 12;
        dataGridViewAkz.VirtualMode = true;
        // 
        // buttonManageAkz
        // 
        buttonManageAkz.Location = new Point(3, 3);
        buttonManageAkz.Name = "buttonManageAkz";
        buttonManageAkz.Role = ButtonRole.Wide;
        buttonManageAkz.TabIndex = 13;
        buttonManageAkz.Text = "AKZ verwalten ...";
        buttonManageAkz.UseVisualStyleBackColor = true;
        buttonManageAkz.Click += buttonManageAkz_Click;
        // 
        // tableLayoutPanelTopBar
        // 
        tableLayoutPanelTopBar.ColumnCount = 4;
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelTopBar.Controls.Add(buttonCancel, 3, 2);
        tableLayoutPanelTopBar.Controls.Add(tableLayoutPanelLineSwitch, 2, 0);
        tableLayoutPanelTopBar.Controls.Add(splitContainer, 0, 1);
        tableLayoutPanelTopBar.Controls.Add(checkBoxAkz, 0, 0);
        tableLayoutPanelTopBar.Controls.Add(buttonOkay, 2, 2);
        tableLayoutPanelTopBar.Controls.Add(textBoxType, 1, 0);
        tableLayoutPanelTopBar.Controls.Add(tableLayoutPanelResult, 1, 2);
        tableLayoutPanelTopBar.Dock = DockStyle.Fill;
        tableLayoutPanelTopBar.Location = new Point(0, 0);
        tableLayoutPanelTopBar.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
        tableLayoutPanelTopBar.RowCount = 3;
        tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTopBar.Size = new Size(888, 507);
        tableLayoutPanelTopBar.TabIndex = 15;
        // 
        // FormMbPos
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(888, 507);
        Controls.Add(tableLayoutPanelTopBar);
        Margin = new Padding(3, 3, 3, 3);
        MinimumSize = new Size(904, 546);
        Name = "FormMbPos";
        Text = "FormMengenberechnungPos";
        FormClosing += FormMengenberechnungPos_FormClosing;
        Load += FormMengenberechnungPos_Load;
        tableLayoutPanelFormelControl.ResumeLayout(false);
        tableLayoutPanelInsertTypes.ResumeLayout(false);
        tableLayoutPanelActionBar.ResumeLayout(false);
        tableLayoutPanelResult.ResumeLayout(false);
        tableLayoutPanelResult.PerformLayout();
        tableLayoutPanelLineSwitch.ResumeLayout(false);
        tableLayoutPanelLineSwitch.PerformLayout();
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        tableLayoutPanelAkzSection.ResumeLayout(false);
        ((ISupportInitialize)dataGridViewAkz).EndInit();
        tableLayoutPanelTopBar.ResumeLayout(false);
        tableLayoutPanelTopBar.PerformLayout();
        ResumeLayout(false);
    }
}
