/*
 * A dialog that builds one new line for an Mb list, of the type given in AmBlParams.LineType, and
 * lets the user choose whether it goes before or after the current line. On Load, SetForm embeds a
 * type-specific editor control and sets the insert-place radio buttons. Nothing is collected until
 * the form closes: FormClosing calls SaveForm to fill NewItem, NewPositions and InsertBefore on
 * the shared _params, then prompts that may keep the form open, drop the item, or turn a plain
 * close into OK. Callers read _params afterwards, and a null NewItem means nothing is inserted.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using AVALibrary.MbUi;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;
using MessageBox = LanbeVio.UiControls.AvaMessageBox;
using static LanbeVio.DataTypes.Mb.Mengenberechnung;

namespace AVAAbrechnung.AmBl
{
    /// <summary>
    ///     This dialog is used to create or modify a single line (LineControl within the MB-Dtatagrid)
    /// </summary>
    public class FormNewAmBlLine : AvaForm
    {
        #region Init

        // Som kind of Global    
        private readonly AmBlParams _params;
        /// <summary>
        /// The editor for the chosen line type. It stays null when LineType matches no branch in
        /// InitTypeSpecificContent.
        /// </summary>
        private MbLineControl _mblControl;
        private readonly AbreProjectData _abreData;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private RadioButton radioButtonInsertBefore;
        private RadioButton radioButtonInsertAfter;
        private Label label1;
        private Panel panelMblControl;
        private CheckBox checkBoxFormelKatalog;

        public FormNewAmBlLine(DataControl dc, AmBlParams @params) : base(dc, "WsFormMbLineAbre", "", false)
        {
            _params = @params;
            _abreData = dc.AbreData;

            InitializeComponent();

            // Adding Cancel and Okay here takes them out of the table cells InitializeComponent
            // gave them. They end up side by side in row 2, spanning all four columns.
            var actionBar = new FlowLayoutPanel
            {
                Name = "actionBar",
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                Margin = Padding.Empty
            };

            actionBar.Controls.Add(buttonCancel);
            actionBar.Controls.Add(buttonOkay);

            tableLayoutPanel.Controls.Add(actionBar, 0, 2);
            tableLayoutPanel.SetColumnSpan(actionBar, 4);
        }
        /// <summary>
        /// Order matters here. The editor must exist before the radio buttons are set, because
        /// checking a radio button fires radioButtonInsert_CheckedChanged, which reads _mblControl.
        /// FormIsLoading stays true from InitTypeSpecificContent until this point.
        /// </summary>
        private void SetForm(AvaError ae)
        {
            // SetForm() needs to be done before any controls are visible
            InitTypeSpecificContent(ae);
            SetInsertPlaceControls();
            if (_mblControl != null)
            {
                _mblControl.FormIsLoading = false;
                _mblControl.FocusInput();
            }

            if (_mblControl is MblControlAbrePosition mblGrid)
            {
                mblGrid.RedrawGrid();
            }
        }
        /// <summary>
        /// Runs on every close attempt, including retries after a cancelled close, so the results
        /// it gathers are rebuilt each time.
        /// </summary>
        private bool SaveForm(AvaError ae)
        {
            if (_mblControl is MblControlAbrePosition mblGrid)
            {
                // Reset first so that a second SaveForm, after a cancelled close, does not add the
                // selected positions twice.
                _params.NewPositions = [];
                foreach (DataGridViewRow dr in mblGrid.SelectedRows)
                {
                    // Index -1 marks a row that is not part of the grid's row list, so there is no
                    // position to take from it.
                    if (dr.Index == -1)
                    {
                        continue;
                    }
                    // The PosIndex cell holds the key into _abreData.Positions. Each selected row
                    // then gets the grid's current Akz, Lz and variable.
                    var pos = (string)dr.Cells["PosIndex"].Value;
                    var mblAbrePosition = new MblAbrePosition(_abreData.Positions[pos] as AbrePosition, mblGrid.CurrentAkz);
                    mblAbrePosition.SetLz(mblGrid.CurrentLz?.ToString());
                    mblAbrePosition.SetVar(mblGrid.CurrentVariable);
                    _params.NewPositions.Add(mblAbrePosition);
                }
            }
            _params.NewItem = _mblControl.SaveForm(ae);
            // Formula and Zwischensumme lines force the source to AbrNurTh, whatever the caller
            // passed in.
            if (_params.NewItem is MblFormel or MblZwischensumme)
            {
                _params.MbSource = MbType.AbrNurTh;
            }
            if (_params.NewItem != null)
            {
                _params.InsertBefore = radioButtonInsertBefore.Checked;
                _params.NewItem.LineNumber = _params.CurrentLineNumber;
                // In validation mode the item is registered through LogicAmBl and its correction
                // status is worked out against the current Mb.
                if (_params.AmBl.EditMode == AmBlEditMode.Validation)
                {
                    LogicAmBl.AddLineItemInValidationMode(_params.NewItem);
                    _params.NewItem.SetCorrectionStatus(_params.Mb, ae);
                }
                _params.NewItem.LineNumber = _params.CurrentLineNumber;
            }

            if (_params.NewItem is MblFormel { IsFreieFormel: true } mblFormel
                && mblFormel.GetReferencedLines().ContainsValue(_params.Mb.GetPositionOfLine(_params.CurrentLineNumber))
                && _params.InsertBefore)
            {
                _params.NewItem = null;
                ae.OnError("Freie Formel", ErrorType.Error,
                    $"Ungültige Zeilenreferenz Z({_params.CurrentLineNumber})");
            }
            return ae.IsSuccessful(false);
        }

        #endregion

        #region Events

        /// <summary>
        /// Errors raised while building the editor are collected in ae and shown as a single report
        /// after SetForm.
        /// </summary>
        private void FormNewAmBlLine_Load(object sender, EventArgs e)
        {
            var ae = new AvaError("Neue Mb-Zeile");

            SetForm(ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Laden des Dialogs");
        }

        /// <summary>
        /// Picks the editor control and an empty starting line for each LineType. For comments and
        /// Hilfsberechnung, MbSource chooses between the plain line class and the Abre line class.
        /// </summary>
        private void InitTypeSpecificContent(AvaError ae)
        {
            MbLine mbLine = null;

            if (_params.LineType == MbLineType.Position)
            {
                Text = Resources.FormNewMbline_FormTitlePosition;
                _mblControl = new MblControlAbrePosition(MblControlAbrePosition.Mode.New, _params.AmBl, _abreData, _abreData.LzCol, null, _params.AmBlMode);
                ((MblControlAbrePosition)_mblControl).CellDoubleClick += FormNewAmBlLinePosition_CellDoubleClick;
                mbLine = new MblAbrePosition();
            }
            else if (_params.LineType == MbLineType.Kommentar)
            {
                Text = Resources.FormNewMbline_FormTitleComment;
                _mblControl = new MblControlAbreKommentar();
                mbLine = _params.MbSource == MbType.Mb
                    ? new MblKommentar()
                    : new MblAbreKommentar();
            }
            else if (_params.LineType == MbLineType.Hilfsberechnung)
            {
                Text = Resources.FormNewMbline_FormHilfsberechnung;
                _mblControl = new MblControlFormel();
                mbLine = _params.MbSource == MbType.Mb
                    ? new MblHilfsberechnung()
                    : new MblAbreHilfsberechnung();
            }
            else if (_params.LineType == MbLineType.Formel)
            {
                Text = Resources.FormNewMbline_FormTitleFormula;
                _mblControl = new MblControlFormel();
                CurrentHelpComponent = _mblControl;
                mbLine = new MblAbreFormel(true);
                CurrentHelpComponent = _mblControl;
            }
            else if (_params.LineType == MbLineType.Zwischensumme)
            {
                Text = Resources.FormNewMbline_FormTitlePartResult;
                _mblControl = new MblControlAbreZwischensumme();
                mbLine = new MblAbreZwischensumme();
            }

            if (_mblControl != null && mbLine != null)
            {
                _mblControl.FormIsLoading = true;
                _mblControl.Dock = DockStyle.Fill;
                // Only formula-type editors get the resolved position price and the Formelkatalog
                // toggle. For every other type the toggle is removed from the table.
                if (_params.LineType == MbLineType.Formel || _params.LineType == MbLineType.Hilfsberechnung)
                {
                    PositionPreis prs = _params.Mb.ResolvePositionPreis(_abreData.AbrePreise, _params.CurrentLineNumber, Dc.ConfigPrg.AmBlShowPriceNextToFormelEdit);
                    ((MblControlFormel)_mblControl).InitControl(Dc, _abreData, _params.Mb,
                        _params.CurrentLineNumber,
                        checkBoxFormelKatalog, _params.LineType == MbLineType.Hilfsberechnung, false, positionPreis: prs);
                    ((MblControlFormel)_mblControl).UpdateControl(true);
                }
                else
                {
                    _mblControl.InitControl(Dc, Dc.AbreData, _params.Mb, _params.CurrentLineNumber, false);
                    tableLayoutPanel.Controls.Remove(checkBoxFormelKatalog);
                }

                panelMblControl.Controls.Add(_mblControl);
                // The line number is set before SetForm so the editor works relative to the
                // current line.
                mbLine.LineNumber = _params.CurrentLineNumber;
                _mblControl.SetForm(mbLine);
                _mblControl.FocusInput();
                SetZwischenergebnisLines(ae);
            }
        }
        /// <summary>
        /// When exactly one direction is allowed, the other button is disabled and the allowed one
        /// is checked. When both directions or neither are allowed, "after" is the default.
        /// </summary>
        private void SetInsertPlaceControls()
        {
            if (_params.CanInsertAfterCurrentLine && !_params.CanInsertBeforeCurrentLine)
            {
                radioButtonInsertBefore.Enabled = false;
                radioButtonInsertAfter.Checked = true;
                return;
            }

            if (!_params.CanInsertAfterCurrentLine && _params.CanInsertBeforeCurrentLine)
            {
                radioButtonInsertAfter.Enabled = false;
                radioButtonInsertBefore.Checked = true;
                return;
            }

            radioButtonInsertAfter.Checked = true;
        }

        /// <summary>
        /// Only the result is set here. Validation and the chance to keep the form open happen in
        /// FormNewAmBlLine_FormClosing.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormNewAmBlLine_FormClosing(object sender, FormClosingEventArgs e)
        {
            var ae = new AvaError("Neue Mb-Zeile");
            // SaveForm runs before DialogResult is checked, so even Cancel or the window close box
            // gathers the input, which the prompt below may still keep.
            bool inputIsCorrect = SaveForm(ae);

            // On a non-OK close with valid, non-null content the user is asked whether to keep it.
            // Yes turns the close into OK, No discards the item, and Cancel keeps the dialog open.
            if (DialogResult != DialogResult.OK)
            {
                if (!inputIsCorrect || _params.NewItem == null)
                {
                    return;
                }
                switch (MessageBox.Show(Resources.FormNewMbline_QInsertNewLine, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    case DialogResult.No:
                        _params.NewItem = null;
                        break;
                    default:
                        DialogResult = DialogResult.OK;
                        break;
                }
            }

            else if (!ae.IsSuccessful(false))
            {
                // Input errors on OK keep the dialog open after the report is shown.
                ae.ShowReportWhenError(Dc, "Fehler bei der Erfassung der Eingabe", false);
                e.Cancel = true;
                return;
            }
            else
            {
                // Stays OK unless a prompt below asks the user. Yes and OK both fall through and
                // keep the item.
                var confirm = DialogResult.OK;
                if (_params.NewItem is MblFormel mblFormel && !mblFormel.Formula.Validate().IsEmpty())
                {
                    confirm = MessageBox.Show(Resources.FormNewMbline_QInsertNewLineDespiteErrors, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                }

                if (_params.NewPositions != null)
                {
                    foreach (var item in _params.NewPositions)
                    {
                        if (item is MblAbrePosition position)
                        {
                            // Positions are flagged CreatedByCorrection only in validation mode.
                            position.CreatedByCorrection = _params.EditMode == AmBlEditMode.Validation;
                        }
                    }
                }

                // An empty item is accepted without asking in validation mode and marked as a
                // correction. Otherwise the user is asked, and that answer replaces any answer to
                // the formula-error prompt above.
                if (_params.NewItem != null && _params.NewItem.NoContent())
                {
                    if (_params.EditMode == AmBlEditMode.Validation)
                    {
                        switch (_params.NewItem)
                        {
                            case MblAbreFormel mblAbreFormel:
                                mblAbreFormel.CreatedByCorrection = true;
                                break;
                            case MblAbreHilfsberechnung mblAbreHilfsberechnung:
                                mblAbreHilfsberechnung.CreatedByCorrection = true;
                                break;
                            case MblAbreKommentar mblAbreKommentar:
                                mblAbreKommentar.CreatedByCorrection = true;
                                break;
                            case MblAbreZwischensumme mblAbreZwischensumme:
                                mblAbreZwischensumme.CreatedByCorrection = true;
                                break;
                        }
                    }
                    else
                    {
                        confirm = MessageBox.Show(Resources.FormNewMbline_QInserNewLineDespiteEmpty, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    }
                }

                switch (confirm)
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                    case DialogResult.No:
                        _params.NewItem = null;
                        break;
                }
            }
            // Grid changes are committed only when the close really proceeds as OK and at least
            // one position was selected.
            if (!e.Cancel && DialogResult == DialogResult.OK)
            {
                if (_params.NewPositions?.Count > 0)
                {
                    if (_mblControl is MblControlAbrePosition mblGrid)
                    {
                        mblGrid.CommitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, and a switch fires it once for the button being
        /// unchecked and once for the one being checked. Only the checked call does any work.
        /// </summary>
        private void radioButtonInsert_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is not RadioButton { Checked: true })
            {
                return;
            }

            if (_mblControl is MblControlFormel mblControlFormel)
            {
                mblControlFormel.UpdateControl(radioButtonInsertAfter.Checked);
            }

            var ae = new AvaError("Neues Zwischenergebnis");
            SetZwischenergebnisLines(ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Zwischenergebnis");
        }

        private void SetZwischenergebnisLines(AvaError ae)
        {
            if (_params.LineType == MbLineType.Zwischensumme)
            {
                ((MblControlAbreZwischensumme)_mblControl).SetAssignedLines(_params.Mb.GetLinesForZwischenergebnis(_params.CurrentLineNumber - (radioButtonInsertBefore.Checked ? 1 : 0)), _params.Mb, ae);
            }
        }

        /// <summary>
        /// A double-click accepts the dialog only when a grid row is selected.
        /// </summary>
        private void FormNewAmBlLinePosition_CellDoubleClick(object sender, EventArgs e)
        {
            if (((MblControlAbrePosition)_mblControl).SelectedRows.Count > 0)
            {
                buttonOkay.PerformClick();
            }
        }

        private void FormNewAmBlLine_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+O or Ctrl+Enter trigger Okay, since && binds tighter than ||. KeyPreview lets
            // the form see these keys before the focused control does.
            if (e.Alt && e.KeyCode == Keys.O || e.Control && e.KeyCode == Keys.Enter)
            {
                buttonOkay.PerformClick();
            }
        }
        #endregion

        /// <summary>
        /// A formula editor that has help focus returns its own help id. In every other case,
        /// including a non-formula editor with help focus, the context falls back to
        /// NoPositionTextMb and an empty id is returned.
        /// </summary>
        public override string GetHelpIndexFromControl()
        {
            if (CurrentHelpComponent == _mblControl)
            {
                HelpContext = HelpContext.PosTextMb;
                SetHelpIndex("1");
                if (_mblControl is MblControlFormel mblFormel)
                {
                    return mblFormel.GetFormelHelpId;
                }
            }
            HelpContext = HelpContext.NoPositionTextMb;
            SetHelpIndex("1");
            return "";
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
        /// Lays out a 4-column, 3-row grid: row 0 holds the catalog toggle, label and insert-place
        /// buttons, row 1 the editor panel, and row 2 the buttons, which the constructor then moves
        /// into an action bar. Cancel's DialogResult sends closes through the non-OK branch of
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            buttonCancel = new AvaButton();
            radioButtonInsertBefore = new RadioButton();
            radioButtonInsertAfter = new RadioButton();
            label1 = new Label();
            panelMblControl = new Panel();
            checkBoxFormelKatalog = new CheckBox();
            buttonOkay = new AvaButton();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonCancel, 3, 2);
            tableLayoutPanel.Controls.Add(radioButtonInsertBefore, 2, 0);
            tableLayoutPanel.Controls.Add(radioButtonInsertAfter, 3, 0);
            tableLayoutPanel.Controls.Add(label1, 1, 0);
            tableLayoutPanel.Controls.Add(panelMblControl, 0, 1);
            tableLayoutPanel.Controls.Add(checkBoxFormelKatalog, 0, 0);
            tableLayoutPanel.Controls.Add(buttonOkay, 2, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(895, 453);
            tableLayoutPanel.TabIndex = 0;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(792, 426);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // radioButtonInsertBefore
            // 
            radioButtonInsertBefore.AutoSize = true;
            radioButtonInsertBefore.Location = new System.Drawing.Point(683, 5);
            radioButtonInsertBefore.Margin = new Padding(0, 2, 0, 2);
            radioButtonInsertBefore.Anchor = AnchorStyles.Left;
            radioButtonInsertBefore.Name = "radioButtonInsertBefore";
            radioButtonInsertBefore.Size = new System.Drawing.Size(106, 22);
            radioButtonInsertBefore.TabIndex = 2;
            radioButtonInsertBefore.TabStop = true;
            radioButtonInsertBefore.Text = "vor akt. Zeile";
            radioButtonInsertBefore.UseVisualStyleBackColor = true;
            radioButtonInsertBefore.CheckedChanged += radioButtonInsert_CheckedChanged;
            // 
            // radioButtonInsertAfter
            // 
            radioButtonInsertAfter.AutoSize = true;
            radioButtonInsertAfter.Location = new System.Drawing.Point(789, 5);
            radioButtonInsertAfter.Margin = new Padding(0, 2, 0, 2);
            radioButtonInsertAfter.Anchor = AnchorStyles.Left;
            radioButtonInsertAfter.Name = "radioButtonInsertAfter";
            radioButtonInsertAfter.Size = new System.Drawing.Size(106, 22);
            radioButtonInsertAfter.TabIndex = 3;
            radioButtonInsertAfter.TabStop = true;
            radioButtonInsertAfter.Text = "nach akt. Zeile";
            radioButtonInsertAfter.UseVisualStyleBackColor = true;
            radioButtonInsertAfter.CheckedChanged += radioButtonInsert_CheckedChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(110, 0);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(569, 30);
            label1.TabIndex = 4;
            label1.Text = "Einfüge-Ort:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelMblControl
            // 
            tableLayoutPanel.SetColumnSpan(panelMblControl, 4);
            panelMblControl.Dock = DockStyle.Fill;
            panelMblControl.Location = new System.Drawing.Point(4, 33);
            panelMblControl.Margin = new Padding(3, 3, 3, 3);
            panelMblControl.Name = "panelMblControl";
            panelMblControl.Size = new System.Drawing.Size(887, 387);
            panelMblControl.TabIndex = 5;
            // 
            // checkBoxFormelKatalog
            // 
            checkBoxFormelKatalog.Appearance = Appearance.Button;
            checkBoxFormelKatalog.AutoSize = true;
            checkBoxFormelKatalog.Anchor = AnchorStyles.Left;
            checkBoxFormelKatalog.Location = new System.Drawing.Point(3, 3);
            checkBoxFormelKatalog.Margin = new Padding(3, 2, 3, 2);
            checkBoxFormelKatalog.Name = "checkBoxFormelKatalog";
            checkBoxFormelKatalog.Size = new System.Drawing.Size(100, 24);
            checkBoxFormelKatalog.TabIndex = 6;
            checkBoxFormelKatalog.Text = "Formelkatalog";
            checkBoxFormelKatalog.UseVisualStyleBackColor = true;
            // 
            // buttonOkay
            // 
            buttonOkay.Location = new System.Drawing.Point(686, 426);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 0;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // FormNewAmBlLine
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(895, 453);
            Controls.Add(tableLayoutPanel);
            HelpButton = true;
            KeyPreview = true;
            Margin = new Padding(4, 3, 4, 3);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(625, 361);
            Name = "FormNewAmBlLine";
            Text = "Neues Mb-Objekt";
            FormClosing += FormNewAmBlLine_FormClosing;
            Load += FormNewAmBlLine_Load;
            KeyDown += FormNewAmBlLine_KeyDown;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
