/*
 * Edits one measurement line, or a set of selected lines, on working copies and writes the copies
 * back to the originals when the form closes. On load, the original line's type picks the editing
 * control, which is then initialized, filled from the copy and docked into the panel. Okay runs
 * SaveForm to read the control back into the copy. If that fails, a flag makes the next
 * FormClosing cancel the close. Any other close also reads the control and asks whether to save.
 * Every path that is not cut short ends in CommitChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using AVALibrary.MbUi;
using AVAAbrechnung.AmBl;

namespace AVAUI.Mb;

public partial class FormEditMbLine : AvaForm
{
  /// <summary>
  /// The calculation the line belongs to; it is handed to the controls on init, and CommitChanges
  /// asks it to re-reference after a variable rename.
  /// </summary>
  private readonly Mengenberechnung _mb;
  /// <summary>
  /// The caller's line. Only CommitChanges writes to it, through Update, and the closing logic
  /// compares the working copy against it.
  /// </summary>
  private readonly MbLine _mblOrg;
  /// <summary>
  /// Working copy the control edits; SaveForm replaces it with the line the control returns.
  /// </summary>
  private MbLine _mbl;
  private readonly IMbPosManagement _mbPosManagement;

  private MbLineControl _mblControl;
  private readonly AuswertungsKennZeichenCollection _akzCol;
  /// <summary>
  /// Set when Okay fails to save, so that the next FormClosing is cancelled once and the flag is
  /// reset.
  /// </summary>
  private bool _cancelClosing;

  /// <summary>
  /// Copies of the selected lines for multi-edit, at the same indexes as _multiSelectedLinesOrg.
  /// Both stay null when no selection list is passed, which means single-line mode.
  /// </summary>
  private List<MbLine> _multiSelectedLines;
  private List<MbLine> _multiSelectedLinesOrg;

  public FormEditMbLine(DataControl dc, Mengenberechnung mb, MbLine mbl,
    List<MbLine> selectedLines, AuswertungsKennZeichenCollection? akzCol = null)
    : base(dc, "WsFormMbLine")
  {
    _mbPosManagement = dc.Project;
    _mb = mb;
    _akzCol = akzCol;
    _mblOrg = mbl;
    _mbl = mbl.Copy();
    _cancelClosing = false;

    InitializeComponent();

    SetMultiEdit(selectedLines);
  }

  private void SetMultiEdit(List<MbLine> selectedLines)
  {
    if (selectedLines == null)
      return;

    _multiSelectedLinesOrg = selectedLines;
    _multiSelectedLines = new List<MbLine>();

    foreach (MbLine mbl in selectedLines)
      _multiSelectedLines.Add(mbl.Copy());
  }

  /// <summary>
  /// Reads the control into _mbl and returns whether the AvaError reports success. If the result is
  /// a formula with validation messages and the user answers No to keeping it, _mbl is set back to
  /// the original and false is returned.
  /// </summary>
  private bool SaveForm(AvaError ae)
  {
    _mbl = _mblControl.SaveForm(ae);

    if (_mbl is IMblFormel formel)
    {
      if (!formel.Formula.Validate().IsEmpty() &&
          AvaMessageBox.Show(Properties.Resources.FormEditMbline_QSaveNotValidatedFormel,
            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
          DialogResult.No)
      {
        _mbl = _mblOrg;

        return false;
      }
    }

    return ae.IsSuccessful(false);
  }

  /// <summary>
  /// In multi-edit mode each copy is pushed into the original at the same index and the method
  /// returns, so the single line and re-referencing are skipped.
  /// </summary>
  private void CommitChanges(AvaError ae)
  {
    if (_multiSelectedLines != null)
    {
      for (int i = 0; i < _multiSelectedLines.Count; i++)
        _multiSelectedLinesOrg[i].Update(_multiSelectedLines[i]);

      return;
    }

    // Computed before Update overwrites the original's variable. Renaming "a" to "b" triggers
    // ReReference, but a change from or to an empty name does not.
    bool reReferenceNeeded = _mbl.GetVar() != _mblOrg.GetVar() &&
                        !string.IsNullOrEmpty(_mbl.GetVar()) &&
                        !string.IsNullOrEmpty(_mblOrg.GetVar());

    _mblOrg.Update(_mbl);

    if (reReferenceNeeded)
      _mb.ReReference(ae);
  }

  /// <summary>
  /// True as soon as any copy differs from its original at the same index; false in single-line
  /// mode.
  /// </summary>
  private bool MultiSelectedLinesChanged()
  {
    if (_multiSelectedLines == null)
      return false;

    for (int i = 0; i < _multiSelectedLines.Count; i++)
      if (!_multiSelectedLinesOrg[i].IsEqual(_multiSelectedLines[i]))
        return true;

    return false;
  }

  #region Form Laden und Speichern

  private void FormEditMbLine_Load(object sender, EventArgs e)
  {
    InitMbControl();
    SetMbControl();
  }

  private void InitMbControl()
  {
    // The formula-catalog row is hidden and the checkbox removed by default; only the formula and
    // auxiliary-calculation branch restores both.
    tableLayoutPanel.RowStyles[0].Height = 0;
    tableLayoutPanel.Controls.Remove(checkBoxFormelkatalog);

    // The original's line type picks the control and the window title. For a type not listed here,
    // _mblControl stays null and SetMbControl adds nothing.
    if (_mblOrg.LType == MbLineType.Position)
    {
      if (_multiSelectedLines != null)
      {
        _mblControl = new MblControlPosition(MblControlPosition.Mode.MultiEdit, _mb, _multiSelectedLines,
          _mbPosManagement, _akzCol);
        Text = Properties.Resources.FormEditMbLine_FormTitlePositionMulti;
      }
      else
      {
        _mblControl = new MblControlPosition(MblControlPosition.Mode.Edit, _mb, null, _mbPosManagement, _akzCol);
        Text = Properties.Resources.FormEditMbline_FormTitlePosition;
      }
    }
    else if (_mblOrg.LType == MbLineType.Titel)
    {
      Text = Properties.Resources.FormEditMbline_FromTitleTitle;
      _mblControl = new MblControlTitelsatz();
    }
    else if (_mblOrg.LType == MbLineType.Kommentar)
    {
      Text = Properties.Resources.FormEditMbline_FromTitleComment;
      _mblControl = new MblControlKommentar();
    }
    else if (_mblOrg.LType == MbLineType.Element)
    {
      Text = Properties.Resources.FormEditMbline_FromTitleElementFormel;
      _mblControl = new MblControlElementFormel();
    }
    else if (_mblOrg.LType == MbLineType.Formel || _mblOrg.LType == MbLineType.Hilfsberechnung)
    {
      tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(27);
      tableLayoutPanel.Controls.Add(checkBoxFormelkatalog);
      // IsHilfsberechnung decides between the auxiliary title from the form's resources and the
      // formula title.
      Text = _mb.IsHilfsberechnung(_mblOrg)
        ? new ComponentResourceManager(typeof(FormEditMbLine)).GetString("HilfsberechnungTitle")
        : Properties.Resources.FormEditMbline_FormTitleFormula;
      _mblControl = new MblControlFormel();
      CurrentHelpComponent = _mblControl;
    }
    else if (_mblOrg.LType == MbLineType.Zwischensumme)
    {
      Text = Properties.Resources.FormEditMbline_FormTitlePartResult;
      _mblControl = new MblControlAbreZwischensumme();
    }
  }

  private void SetMbControl()
  {
    if (_mblControl != null)
    {
      // Held true while the control is initialized, filled from the working copy and docked into
      // the panel, and cleared before focus moves to it.
      _mblControl.FormIsLoading = true;

      // Only the formula control receives the catalog checkbox and the auxiliary-calculation flag.
      if (_mblControl is MblControlFormel mblControlFormel)
        mblControlFormel.InitControl(Dc, Dc.Project, _mb, _mbl.LineNumber, checkBoxFormelkatalog,
          _mblOrg.LType == MbLineType.Hilfsberechnung, false, null, null);
      else
        _mblControl.InitControl(Dc, Dc.Project, _mb, _mbl.LineNumber, false);

      _mblControl.SetForm(_mbl);

      _mblControl.Dock = DockStyle.Fill;
      panelMblControl.Controls.Add(_mblControl);

      _mblControl.FormIsLoading = false;

      _mblControl.FocusInput();
    }
  }

  #endregion

  #region Form Aktionen

  /// <summary>
  /// This works across child controls because the designer sets KeyPreview, so the form sees the
  /// keys first.
  /// </summary>
  private void FormEditMbLine_KeyDown(object sender, KeyEventArgs e)
  {
    // OkayButton - Alt + O oder Ctrl + Enter
    if (e.Alt && (e.KeyCode == Keys.O) || e.Control && (e.KeyCode == Keys.Enter))
      buttonOkay.PerformClick();
  }

  private void buttonOkay_Click(object sender, EventArgs e)
  {
    AvaError ae = new AvaError(Properties.Resources.FormEditMbLine_EditLine);
    // Set before saving so that FormClosing skips the save question. On failure, _cancelClosing
    // makes that handler veto the close.
    DialogResult = DialogResult.OK;

    if (SaveForm(ae))
    {
      Close();
    }
    else
    {
      ae.ShowReportWhenError(Dc, Properties.Resources.FormEditMbLine_saveError, false);
      _cancelClosing = true;
    }
  }

  private void FormEditMbLine_FormClosing(object sender, FormClosingEventArgs e)
  {
    if (_cancelClosing)
    {
      e.Cancel = true;
      _cancelClosing = false;
    }
    else
    {
      AvaError ae = new AvaError(Properties.Resources.FormEditMbLine_EditLine);

      // Any close other than Okay (the Cancel button, Escape, the window's close box) reads the
      // control and asks before committing. An Okay close goes straight to CommitChanges.
      if (DialogResult != DialogResult.OK)
      {
        // A failed read returns without committing and without setting e.Cancel, so the form
        // closes with the originals unchanged.
        if (!SaveForm(ae))
          return;

        if (!_mblOrg.IsEqual(_mbl) || MultiSelectedLinesChanged())
        {
          if (_mbl is IMblFormel formel)
          {
            if (!formel.Formula.Validate().IsEmpty() && AvaMessageBox.Show(
                  Properties.Resources.FormEditMbline_QSaveNotValidatedFormel,
                  ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                DialogResult.No)
              return;
          }

          // Cancel keeps the form open, No closes without committing, and Yes marks the result OK
          // and falls through to commit. With no changes the question is skipped and CommitChanges
          // still runs.
          DialogResult questionResult =
            AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
              MessageBoxButtons.YesNoCancel);

          if (questionResult == DialogResult.Cancel)
          {
            e.Cancel = true;

            return;
          }

          if (questionResult == DialogResult.No)
            return;

          DialogResult = DialogResult.OK;
        }
      }

      CommitChanges(ae);
      ae.ShowReportWhenError(Dc, Properties.Resources.FormEditMbLine_saveError, false);
    }
  }

  #endregion

  #region IHelp Implementierung

  /// <summary>
  /// Returns the formula control's help id when that control is the current help component.
  /// Otherwise it switches to the main help context and returns an empty string.
  /// </summary>
  public override string GetHelpIndexFromControl()
  {
    if (CurrentHelpComponent == _mblControl)
    {
      HelpContext = HelpContext.Formel;
      SetHelpIndex("1");

      if (_mblControl is MblControlFormel formel)
        return formel.GetFormelHelpId;
    }

    HelpContext = HelpContext.Main;
    SetHelpIndex("1");

    return "";
  }

  #endregion
}
