/*
 * Runs a dialog that inserts a set of new positions into a billing project, stepping through those
 * with a set unit one at a time. If none has a unit, Load keeps only group positions that already
 * have unit-bearing positions beneath them in the project, removes the others and closes at once.
 * Otherwise the selectors and the position control are wired up, and every navigation first
 * validates and stores the multiple code of the current position. Closing with OK checks copies of
 * the positions for a duplicate PosIndex and then commits group, Leistungsteil, code and price
 * records into the project. Any other close hands the positions back to UnCommitData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVAAbrechnung.Logics;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.UiControls
{
    public class FormAbrePositionNew : AvaForm
    {
        /// <summary>
        /// Project data whose Positions, AbrePreise and OriginalAbrePreise collections this dialog
        /// edits directly.
        /// </summary>
        private readonly AbreProjectData _abreData;
        /// <summary>
        /// Copy of AbrePreise taken in the constructor only in copy mode, before anything changes;
        /// it stays null otherwise and is read only in copy-mode branches of CommitData.
        /// </summary>
        private readonly PositionPreisCollection _positionPreisBackup;
        /// <summary>
        /// Positions passed in by the caller; Load may reduce them to group positions, and
        /// CommitData and UnCommitData work on all of them.
        /// </summary>
        private readonly PositionCollection _positions;
        private Position _currentPos;
        /// <summary>
        /// Unit-bearing subset of _positions, in their original order; _currentIndex indexes this
        /// list, not _positions.
        /// </summary>
        private readonly List<Position> _positionsToShow;
        private int _currentIndex;
        /// <summary>
        /// In copy mode positions stay in the project before commit, prices are copied from the
        /// source index, and UnCommitData does nothing.
        /// </summary>
        private readonly bool _copy;

        private IContainer? components = null;
        private AbrePositionControl abrePositionControl;
        private HgSelector hgSelector;
        private OgSelector ogSelector;
        private AbisMengenTextBox textBoxMenge;
        private Label label1;
        private AvaButton buttonLuecken;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel;
        private AbisTextBox textBoxPosition;
        private Label label2;
        private Label label3;
        private AbisTextBox textBoxEinheit;
        private Label label4;
        private AbisTextBox textBoxStichwort;
        private TableLayoutPanel tableLayoutPanelMfkz;
        private AbisTextBox textBoxMFKZ;
        private Label labelMfv;
        private AbisTextBox textBoxNextPreviousPos;
        private AvaButton buttonPrevPos;
        private AvaButton buttonNextPos;
        private LeistungsteilSelector ltSelector;

        public event EventHandler? UpdateAmBl;
        public event EventHandler? HgOgChanged;
        /// <summary>
        /// Validated multiple code per position instance; positions never shown keep their own
        /// Mehrfachkennzahl through GetValueOrDefault.
        /// </summary>
        private readonly Dictionary<Position, string> _mehrfachkennzahlen = [];

        public FormAbrePositionNew(DataControl dc, AbreProjectData abreData, PositionCollection positions, bool copy) : base(dc, "WsFormAbrePositionNew", "6181")
        {
            _abreData = abreData;
            _positions = positions;

            _positionsToShow = [.. _positions.Where(x => EinheitClass.IsSet(x.Einheit))];
            // Null when no position has a unit; Load then closes before anything reads
            // _currentPos.
            _currentPos = _positionsToShow.FirstOrDefault()!;
            _currentIndex = 0;

            _copy = copy;
            if (_copy)
                _positionPreisBackup = (PositionPreisCollection)_abreData.AbrePreise.ItemCopy();
            InitializeComponent();
        }

        private void FormAbrePosNew_Load(object sender, EventArgs e)
        {
            // No unit-bearing position to edit, so the dialog only tidies up and never becomes
            // visible for input.
            if (_positionsToShow.Count == 0)
            {
                //Es wurde nur neue Grundposition/En angelegt
                var groups = _positions.Where(group => !_copy &&
                    group.Typ >= PosTyp.Hg &&
                    group.Typ <= PosTyp.Grundposition &&
                    _abreData.Positions.Any(pos => EinheitClass.IsSet(pos.Einheit) &&
                        pos.GetBasePositionPosIndexString(group.Typ) == group.PosIndex)).ToList();
                // In copy mode groups is always empty, so every passed position is removed and the
                // dialog ends with Cancel.
                var ungroups = _positions.Except(groups).ToList();
                foreach (var position in ungroups)
                {
                    _abreData.Positions.Remove(position);
                    // Prices are removed only outside copy mode, matching UnCommitData.
                    if (!_copy)
                        _abreData.AbrePreise.Remove(position.Index);
                }
                _abreData.Positions.UpdateIndex();
                _positions.Clear();
                foreach (var position in groups)
                {
                    _positions.Add(position);
                }
                _positions.UpdateIndex();
                // OK tells the caller that group positions remain in _positions.
                DialogResult = groups.Count > 0 ? DialogResult.OK : DialogResult.Cancel;
                Close();
                return;
            }
            foreach (var position in _positionsToShow)
            {
                if (position is AbrePosition ap)
                    ap.IsCustomInsert = true;
            }
            // Must run before the selectors are initialised, because it may take them out of the
            // panel.
            SetLayoutHgOg();
            hgSelector.InitControl(Dc);
            hgSelector.InitData(_abreData);
            hgSelector.HgUpdated += HgSelectorOnHgUpdated;
            ogSelector.InitControl(Dc);
            ogSelector.InitData(_abreData);
            ogSelector.OgUpdated += OgSelectorOnOgUpdated;

            abrePositionControl.InitControl(Dc, null, textBoxMenge, textBoxEinheit);
            abrePositionControl.InitData(_abreData);
            abrePositionControl.InsertMode = true;
            // Starts at zero; the real quantity is shown only when the box gets focus.
            textBoxMenge.DecimalValue = decimal.Zero;

            ltSelector.InitializeLtSelector(Dc, false);
            ltSelector.InitData(_abreData, _abreData.SelectedLt);

            SetForm();

            textBoxMenge.GotFocus += textBoxMenge_GotFocus;
            textBoxMenge.LostFocus += textBoxMenge_LostFocus;
            abrePositionControl.FocusInput();
        }

        /// <summary>
        /// Refreshes every displayed value from _currentPos; for example index 1 of 5 positions
        /// enables both buttons and shows "2/5".
        /// </summary>
        private void SetForm()
        {
            buttonNextPos.Enabled = _currentIndex < _positionsToShow.Count - 1;
            buttonPrevPos.Enabled = _currentIndex > 0;

            abrePositionControl.Positions = [_currentPos];
            textBoxPosition.Text = _currentPos.PrintPosNumber(_abreData.GetUnitedOg(_currentPos.Hauptgruppe), "Z", false);
            textBoxStichwort.Text = _currentPos.Stichwort;
            // Shows the code already entered for this position if it was visited, otherwise its
            // stored value.
            textBoxMFKZ.Text = _mehrfachkennzahlen.GetValueOrDefault(_currentPos, _currentPos.Mehrfachkennzahl);

            textBoxEinheit.Text = _currentPos.Einheit.ToString();
            abrePositionControl.SetPosition(_currentPos, true, true);

            textBoxNextPreviousPos.Text = $@"{_currentIndex + 1}/{_positionsToShow.Count}";
            abrePositionControl.SetControl(true);
            abrePositionControl.SetPositionFlags();

            buttonLuecken.Enabled = _currentPos.ArePosLueckenAvailable(LogicLuecken.GetCurrentLueckenAccess(Dc));
        }

        /// <summary>
        /// Writes the dialog's choices into each position and returns how many were added to the
        /// project. Without copy mode each position is removed and re-added, so it counts as new.
        /// </summary>
        private int CommitData()
        {
            LogicProject.RemoveUnnecessaryProjectPositions(_positions, new AvaError("silent"));
            var newPositions = 0;
            foreach (var position in _positions)
            {
                // Taken before the group fields change, because the index update below can give
                // the position a new Index, while the price lookups need the old one.
                var oldPos = position.Copy();
                if (!_copy)
                    _abreData.Positions.Remove(position);

                position.Mehrfachkennzahl = _mehrfachkennzahlen.GetValueOrDefault(position, position.Mehrfachkennzahl);
                position.Hauptgruppe = hgSelector.Value;
                position.Obergruppe = ogSelector.Value;
                // "01" is used when no Leistungsteil is selected.
                position.Leistungsteil = ltSelector.Value?.Index ?? "01";
                // Indexes are updated before the Contains and price checks, so those checks use
                // the index from the new group.
                _abreData.UpdateCollectionIndexes();

                if (!_abreData.Positions.Contains(position))
                {
                    // A position that is not an AbrePosition and not yet in the project is not
                    // added, not counted, and skips the structure repair below.
                    if (position is not AbrePosition pos)
                        continue;

                    newPositions++;
                    _abreData.Positions.Add(pos);
                    if (EinheitClass.IsSet(position.Einheit))
                    {
                        pos.IstMenge = new MengeClass();
                        if (_copy)
                        {
                            // The source position's price record is copied, re-parented to the new
                            // position and added only under indexes that do not exist yet.
                            if (_abreData.AbrePreise.Contains(oldPos.Index))
                            {
                                var posPreis = _abreData.AbrePreise[oldPos.Index].Copy();
                                posPreis.Parent = position;
                                if (!_abreData.OriginalAbrePreise.Contains(position.Index))
                                    _abreData.OriginalAbrePreise.Add(new PositionPreis(posPreis));
                                if (!_abreData.AbrePreise.Contains(position.Index))
                                    _abreData.AbrePreise.Add(posPreis);
                            }

                            // Puts the source index's entry back to the value it had when the
                            // dialog opened.
                            if (_positionPreisBackup.Contains(oldPos.Index))
                                _abreData.AbrePreise[oldPos.Index] = _positionPreisBackup[oldPos.Index];
                        }
                        else
                        {
                            // Outside copy mode fresh price records are built from the position
                            // itself.
                            if (!_abreData.AbrePreise.Contains(position.Index))
                                _abreData.AbrePreise.Add(new PositionPreisIndexed(new PositionPreis(position)));
                            if (!_abreData.OriginalAbrePreise.Contains(position.Index))
                                _abreData.OriginalAbrePreise.Add(new PositionPreis(position));
                        }
                    }
                }

                if (_copy) // the preis repair depends on the position tree structure, and must therefore occur every time a position is added
                    LogicItemLoad.RepairPositionStructureInProject(Dc, _abreData, _abreData.Positions, new AvaError("silent"), true);
            }
            // Final reindexing, so callers see consistent indexes for both the passed positions
            // and the project.
            _positions.UpdateIndex();
            _abreData.UpdateCollectionIndexes();
            return newPositions;
        }

        /// <summary>
        /// Takes the passed positions and their prices back out of the project. In copy mode it
        /// returns at once.
        /// </summary>
        private void UnCommitData()
        {
            if (_copy)
                return;

            foreach (Position position in _positions)
            {
                _abreData.Positions.Remove(position);
                if (_abreData.AbrePreise.Contains(position.Index))
                {
                    _abreData.AbrePreise.Remove(position.Index);
                }
            }
        }

        private void SetLayoutHgOg()
        {
            if (_abreData.Hauptgruppen.Count == 0)
            {
                // wenn es keine HGs gibt, soll das GUI-Element der Auswahl entsprechend deaktiviert bzw nicht sichtbar sein
                tableLayoutPanel.Controls.Remove(hgSelector);
                // Rows 0 and 1 are the rows where InitializeComponent places the Hauptgruppe and
                // Obergruppe selectors.
                tableLayoutPanel.RowStyles[0].Height = 0f;
            }

            if (_abreData.Obergruppen.Count == 0)
            {
                // wenn es keine OGs gibt, soll das GUI-Element der Auswahl entsprechend deaktiviert bzw nicht sichtbar sein
                tableLayoutPanel.Controls.Remove(ogSelector);
                tableLayoutPanel.RowStyles[1].Height = 0f;
            }
        }

        /// <summary>
        /// Stores the chosen Hauptgruppe, then treats the first Obergruppe belonging to it as the
        /// new Obergruppe selection, possibly null, so the two stay consistent.
        /// </summary>
        private void HgSelectorOnHgUpdated(object? sender, EventArgsTyped<Hauptgruppe> e)
        {
            hgSelector.UpdateHauptgruppe(this, e);
            _abreData.SelectedHg = e.Value;
            OgSelectorOnOgUpdated(sender, new EventArgsTyped<Obergruppe>(_abreData.Obergruppen.FirstOrDefault(o => o.HauptgruppeParent == hgSelector.Value)!));
        }

        private void OgSelectorOnOgUpdated(object? sender, EventArgsTyped<Obergruppe> e)
        {
            _abreData.SelectedOg = e.Value;
            ogSelector.UpdateObergruppe(this, e);
            // Raised for every Obergruppe change, including the one caused by a Hauptgruppe
            // change.
            HgOgChanged?.Invoke(this, EventArgs.Empty);
        }

        private void buttonNextPos_Click(object sender, EventArgs e)
        {
            if (_positionsToShow.Count <= _currentIndex + 1)
                return;
            // An invalid multiple code keeps the form on the current position.
            if (!SaveMehrfachkennzahl())
                return;

            _currentIndex++;
            _currentPos = _positionsToShow[_currentIndex];
            SetForm();
        }

        private void buttonPrevPos_Click(object sender, EventArgs e)
        {
            if (_currentIndex < 1)
                return;

            if (!SaveMehrfachkennzahl())
                return;

            _currentIndex--;
            _currentPos = _positionsToShow[_currentIndex];
            SetForm();
        }

        /// <summary>
        /// Replaces the displayed value with the unrounded quantity so the user edits the exact
        /// figure.
        /// </summary>
        private void textBoxMenge_GotFocus(object? sender, EventArgs e)
        {
            if (!textBoxMenge.Enabled || textBoxMenge.ReadOnly)
                return;

            textBoxMenge.DecimalValue = abrePositionControl.MengeNotRounded;
            textBoxMenge.SelectAll();
        }

        private void textBoxMenge_LostFocus(object? sender, EventArgs e)
        {
            // An unchanged value, or a missing current position, leaves all quantities untouched.
            if (textBoxMenge.DecimalValue == abrePositionControl.MengeNotRounded || _currentPos == null)
                return;

            foreach (Position position in abrePositionControl.Positions)
            {
                if (!EinheitClass.IsSet(position.Einheit))
                    continue;

                // The entered value is a total; the part not entered here is subtracted. For
                // example an entry of 10 with a non-input sum of 4 sets 6.
                var positionMengeGesamt = position.GetSumNonInput(null);
                var positionAlreadySet = textBoxMenge.DecimalValue - positionMengeGesamt;

                if (position is AbrePosition posAb)
                    posAb.SetGesamtmenge(positionAlreadySet, _abreData.ZusatzauftragCol.Contains(_abreData.SelectedZa) ? _abreData.ZusatzauftragCol[_abreData.SelectedZa] : null);
            }

            // The position display is rebuilt so the control shows the new quantity.
            abrePositionControl.SetPosition(_currentPos, true, true);
            abrePositionControl.SetControl(true);
        }

        private void FormAbrePositionNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Load already closed the form without showing anything, so there is nothing to
            // validate or undo.
            if (_positionsToShow.Count == 0)
                return;

            if (DialogResult != DialogResult.OK)
            {
                UnCommitData();
                return;
            }

            // An invalid multiple code keeps the dialog open and commits nothing.
            if (!SaveMehrfachkennzahl())
            {
                e.Cancel = true;
                return;
            }

            //Validierungen
            AvaError error = new("Einfügen der Positionen");
            var hgOgPairs = new HashSet<string>();
            foreach (var posInEdit in _positions)
            {
                // Checks run on copies carrying the dialog's values, so a failed check leaves the
                // real positions unchanged.
                var pos = posInEdit.Copy();
                pos.Hauptgruppe = hgSelector.Value;
                pos.Obergruppe = ogSelector.Value;
                pos.Mehrfachkennzahl = _mehrfachkennzahlen.GetValueOrDefault(posInEdit, posInEdit.Mehrfachkennzahl);
                pos.Leistungsteil = ltSelector.Value?.Index ?? "01";

                // A PosIndex repeated among the inserted positions is an error. A match in the
                // project is also an error, except the position itself outside copy mode, since it
                // is already in the project.
                if (!hgOgPairs.Add(pos.PosIndex) || _abreData.Positions.Any(existing => existing.PosIndex == pos.PosIndex && (_copy || existing != posInEdit)))
                    error.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Error, $"Position ist im LV bereits vorhanden!");
            }

            // When this call returns false the close is cancelled and nothing is committed.
            if (!error.ShowReportWhenError(Dc, "Fehler beim Einfügen der Position"))
            {
                e.Cancel = true;
                return;
            }

            var newPositions = CommitData();
            // Runs after the commit so it sees the inserted positions, and it reports into the
            // same error object.
            LogicAbreProject.ResolveMbPositionen(_abreData, error);

            UpdateAmBl?.Invoke(this, EventArgs.Empty);
            // Messages from ResolveMbPositionen replace the success count message.
            if (error.ErrorList.Count > 0)
                error.ShowReportMessages(Dc, "Informationen beim Einfügen der Position", "Fehler beim Einfügen der Position");
            else
            {
                FormUtils.ShowMessageBoxInformation($@"{newPositions} Positionen eingefügt");
            }
        }

        /// <summary>
        /// Opens the gap editor only when the position has a gap with full access or a short-text
        /// gap exists. SetForm then refreshes the display.
        /// </summary>
        private void buttonLuecken_Click(object sender, EventArgs e)
        {
            if (!SaveMehrfachkennzahl())
                return;

            var access = Positionsluecke.Access.All;
            if (!_currentPos.Positionsluecken.Any(pl => pl.IsLueckeAvailable(access)))
            {
                var texte = Dc.Ptm.GetPositionstext(_abreData, _currentPos, new AvaError("silent"), false);
                if (texte?.GetContentObject(_currentPos.ContentId).KurztextlueckeExists != true)
                    return;
            }

            using var form = new FormPositionsluecken(Dc, _abreData, [_currentPos], access);
            form.ShowDialog();
            SetForm();
        }

        /// <summary>
        /// Validates the single uppercase character in the code box against the current position.
        /// On failure it shows the message, focuses the box and returns false without storing.
        /// </summary>
        private bool SaveMehrfachkennzahl()
        {
            var error = A2063Validator.CheckMfv(textBoxMFKZ.Text, _currentPos);
            if (!error.IsEmpty())
            {
                FormUtils.ShowMessageBoxError(error.Message);
                textBoxMFKZ.Focus();
                return false;
            }
            _mehrfachkennzahlen[_currentPos] = textBoxMFKZ.Text;
            return true;
        }

        /// <summary>
        /// All checks and the commit happen in FormClosing. The Cancel button closes with Cancel
        /// through its DialogResult, which leads to UnCommitData.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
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
        /// Builds a nine-row, five-column table layout. Rows 0 and 1 hold the selectors that
        /// SetLayoutHgOg may collapse, and the Cancel button works through CancelButton and its
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormAbrePositionNew));
            label1 = new Label();
            buttonLuecken = new AvaButton();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            ltSelector = new LeistungsteilSelector();
            textBoxNextPreviousPos = new AbisTextBox();
            tableLayoutPanelMfkz = new TableLayoutPanel();
            textBoxMFKZ = new AbisTextBox();
            labelMfv = new Label();
            textBoxStichwort = new AbisTextBox();
            label4 = new Label();
            textBoxEinheit = new AbisTextBox();
            label2 = new Label();
            hgSelector = new HgSelector();
            ogSelector = new OgSelector();
            textBoxMenge = new AbisMengenTextBox();
            abrePositionControl = new AbrePositionControl();
            textBoxPosition = new AbisTextBox();
            label3 = new Label();
            buttonPrevPos = new AvaButton();
            buttonNextPos = new AvaButton();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelMfkz.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label1, 2);
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 120);
            label1.Name = "label1";
            label1.Size = new Size(129, 30);
            label1.TabIndex = 4;
            label1.Text = "Menge";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // buttonLuecken
            // 
            buttonLuecken.Location = new Point(403, 498);
            buttonLuecken.Name = "buttonLuecken";
            buttonLuecken.TabIndex = 6;
            buttonLuecken.Text = "Lücken";
            buttonLuecken.UseVisualStyleBackColor = true;
            buttonLuecken.Click += buttonLuecken_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Location = new Point(297, 528);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 10;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(403, 528);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(ltSelector, 0, 7);
            tableLayoutPanel.Controls.Add(textBoxNextPreviousPos, 1, 8);
            tableLayoutPanel.Controls.Add(tableLayoutPanelMfkz, 5, 2);
            tableLayoutPanel.Controls.Add(textBoxStichwort, 2, 3);
            tableLayoutPanel.Controls.Add(label4, 3, 4);
            tableLayoutPanel.Controls.Add(textBoxEinheit, 4, 4);
            tableLayoutPanel.Controls.Add(label2, 0, 2);
            tableLayoutPanel.Controls.Add(buttonCancel, 4, 8);
            tableLayoutPanel.Controls.Add(hgSelector, 0, 0);
            tableLayoutPanel.Controls.Add(ogSelector, 0, 1);
            tableLayoutPanel.Controls.Add(textBoxMenge, 2, 4);
            tableLayoutPanel.Controls.Add(label1, 0, 4);
            tableLayoutPanel.Controls.Add(buttonOkay, 3, 8);
            tableLayoutPanel.Controls.Add(abrePositionControl, 0, 5);
            tableLayoutPanel.Controls.Add(textBoxPosition, 2, 2);
            tableLayoutPanel.Controls.Add(label3, 0, 3);
            tableLayoutPanel.Controls.Add(buttonPrevPos, 0, 8);
            tableLayoutPanel.Controls.Add(buttonNextPos, 2, 8);
            tableLayoutPanel.Controls.Add(buttonLuecken, 4, 7);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 9;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(506, 555);
            tableLayoutPanel.TabIndex = 8;
            // 
            // ltSelector
            // 
            tableLayoutPanel.SetColumnSpan(ltSelector, 4);
            ltSelector.Dock = DockStyle.Fill;
            ltSelector.Location = new Point(3, 498);
            ltSelector.Name = "ltSelector";
            ltSelector.Size = new Size(394, 24);
            ltSelector.TabIndex = 78;
            // 
            // textBoxNextPreviousPos
            // 
            textBoxNextPreviousPos.DelayedTextChangedTimeout = 3000;
            textBoxNextPreviousPos.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxNextPreviousPos.InputMask = TextBoxInputMask.None;
            textBoxNextPreviousPos.Location = new Point(38, 528);
            textBoxNextPreviousPos.Name = "textBoxNextPreviousPos";
            textBoxNextPreviousPos.ReadOnly = true;
            textBoxNextPreviousPos.TabIndex = 75;
            // 
            // tableLayoutPanelMfkz
            // 
            tableLayoutPanelMfkz.ColumnCount = 2;
            tableLayoutPanelMfkz.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 74F));
            tableLayoutPanelMfkz.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMfkz.Controls.Add(textBoxMFKZ, 1, 0);
            tableLayoutPanelMfkz.Controls.Add(labelMfv, 0, 0);
            tableLayoutPanelMfkz.Dock = DockStyle.Fill;
            tableLayoutPanelMfkz.Location = new Point(400, 60);
            tableLayoutPanelMfkz.Margin = new Padding(0);
            tableLayoutPanelMfkz.Name = "tableLayoutPanelMfkz";
            tableLayoutPanelMfkz.RowCount = 1;
            tableLayoutPanelMfkz.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMfkz.Size = new Size(106, 30);
            tableLayoutPanelMfkz.TabIndex = 67;
            // 
            // textBoxMFKZ
            // 
            textBoxMFKZ.CharacterCasing = CharacterCasing.Upper;
            textBoxMFKZ.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxMFKZ.ForeColor = SystemColors.WindowText;
            textBoxMFKZ.Location = new Point(77, 3);
            textBoxMFKZ.MaxLength = 1;
            textBoxMFKZ.Name = "textBoxMFKZ";
            textBoxMFKZ.TabIndex = 3;
            // 
            // labelMfv
            // 
            labelMfv.AutoSize = true;
            labelMfv.Dock = DockStyle.Fill;
            labelMfv.Location = new Point(2, 2);
            labelMfv.Margin = new Padding(2, 2, 0, 2);
            labelMfv.Name = "labelMfv";
            labelMfv.Size = new Size(72, 26);
            labelMfv.TabIndex = 35;
            labelMfv.Text = "MehrfachKZ";
            labelMfv.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxStichwort
            // 
            textBoxStichwort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.SetColumnSpan(textBoxStichwort, 2);
            textBoxStichwort.Location = new Point(138, 93);
            textBoxStichwort.Name = "textBoxStichwort";
            textBoxStichwort.ReadOnly = true;
            textBoxStichwort.Size = new Size(259, 24);
            textBoxStichwort.TabIndex = 66;
            textBoxStichwort.TabStop = false;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(353, 127);
            label4.Margin = new Padding(4, 7, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(43, 15);
            label4.TabIndex = 65;
            label4.Text = "Einheit";
            // 
            // textBoxEinheit
            // 
            textBoxEinheit.DelayedTextChangedTimeout = 3000;
            textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEinheit.InputMask = TextBoxInputMask.None;
            textBoxEinheit.Location = new Point(404, 125);
            textBoxEinheit.Margin = new Padding(4, 5, 4, 3);
            textBoxEinheit.Name = "textBoxEinheit";
            textBoxEinheit.ReadOnly = true;
            textBoxEinheit.TabIndex = 64;
            textBoxEinheit.TabStop = false;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label2, 2);
            label2.Location = new Point(81, 66);
            label2.Margin = new Padding(4, 6, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(50, 15);
            label2.TabIndex = 61;
            label2.Text = "Position";
            // 
            // hgSelector
            // 
            hgSelector.AllowCreateNew = true;
            tableLayoutPanel.SetColumnSpan(hgSelector, 5);
            hgSelector.Dock = DockStyle.Fill;
            hgSelector.Location = new Point(3, 3);
            hgSelector.Name = "hgSelector";
            hgSelector.Size = new Size(500, 24);
            hgSelector.TabIndex = 1;
            // 
            // ogSelector
            // 
            ogSelector.AllowCreateNew = true;
            tableLayoutPanel.SetColumnSpan(ogSelector, 5);
            ogSelector.Dock = DockStyle.Fill;
            ogSelector.IgnoreOgZusammengefasst = true;
            ogSelector.Location = new Point(3, 33);
            ogSelector.Name = "ogSelector";
            ogSelector.Size = new Size(500, 24);
            ogSelector.TabIndex = 2;
            // 
            // textBoxMenge
            // 
            textBoxMenge.BackColor = Color.FromArgb(230, 255, 230);
            textBoxMenge.DecimalDigits = 3;
            textBoxMenge.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxMenge.DelayedTextChangedTimeout = 3000;
            textBoxMenge.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxMenge.InputMask = TextBoxInputMask.None;
            textBoxMenge.Location = new Point(138, 123);
            textBoxMenge.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxMenge.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxMenge.Name = "textBoxMenge";
            textBoxMenge.TabIndex = 4;
            // 
            // abrePositionControl
            // 
            tableLayoutPanel.SetColumnSpan(abrePositionControl, 5);
            abrePositionControl.Dock = DockStyle.Fill;
            abrePositionControl.FormIsCurrentlySet = false;
            abrePositionControl.InsertMode = false;
            abrePositionControl.Location = new Point(5, 153);
            abrePositionControl.Margin = new Padding(5, 3, 5, 3);
            abrePositionControl.MengeNotRounded = new decimal(new int[] { 0, 0, 0, 0 });
            abrePositionControl.Name = "abrePositionControl";
            abrePositionControl.Positions = null;
            abrePositionControl.Size = new Size(496, 309);
            abrePositionControl.TabIndex = 5;
            // 
            // textBoxPosition
            // 
            textBoxPosition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.SetColumnSpan(textBoxPosition, 2);
            textBoxPosition.Location = new Point(138, 63);
            textBoxPosition.Name = "textBoxPosition";
            textBoxPosition.ReadOnly = true;
            textBoxPosition.Size = new Size(259, 24);
            textBoxPosition.TabIndex = 60;
            textBoxPosition.TabStop = false;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label3.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label3, 2);
            label3.Location = new Point(74, 96);
            label3.Margin = new Padding(4, 6, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(57, 15);
            label3.TabIndex = 62;
            label3.Text = "Stichwort";
            // 
            // buttonPrevPos
            // 
            buttonPrevPos.Image = (Image)resources.GetObject("buttonPrevPos.Image");
            buttonPrevPos.Location = new Point(3, 528);
            buttonPrevPos.Name = "buttonPrevPos";
            buttonPrevPos.Role = ButtonRole.Navigation;
            buttonPrevPos.TabIndex = 7;
            buttonPrevPos.UseVisualStyleBackColor = true;
            buttonPrevPos.Click += buttonPrevPos_Click;
            // 
            // buttonNextPos
            // 
            buttonNextPos.Image = (Image)resources.GetObject("buttonNextPos.Image");
            buttonNextPos.Location = new Point(138, 528);
            buttonNextPos.Name = "buttonNextPos";
            buttonNextPos.Role = ButtonRole.Navigation;
            buttonNextPos.TabIndex = 8;
            buttonNextPos.UseVisualStyleBackColor = true;
            buttonNextPos.Click += buttonNextPos_Click;
            // 
            // FormAbrePositionNew
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(506, 555);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            MinimumSize = new Size(522, 594);
            Name = "FormAbrePositionNew";
            Text = "Neue Abrechnungsposition";
            FormClosing += FormAbrePositionNew_FormClosing;
            Load += FormAbrePosNew_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelMfkz.ResumeLayout(false);
            tableLayoutPanelMfkz.PerformLayout();
            ResumeLayout(false);
        }
    }
}
