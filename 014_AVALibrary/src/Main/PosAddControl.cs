/*
 * Provides a one-row entry strip with a Pos button, an Lg box, a position box and a "+" button,
 * for adding a position or position text by typing its index. InitControl must run before any
 * handler or RefreshControl, because they dereference _dc and _lvm without a check. "+" (or Enter
 * in the position box) joins the Lg and position text into a text index and looks up its text. The
 * Mode then decides between inserting a position into the project, raising PositionstextAdded, or
 * raising CallFormPosSelection so the host opens a selection. Problems are gathered in one
 * AvaError and reported after the attempt.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.LogicPos;
using LanbeVio.UiControls;

namespace AVALibrary.Main
{
    public partial class PosAddControl : AVALibrary.Selectors.AvaSelectorControl
    {
        public PosAddControl()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so that the controls it reads already exist.
            this.CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Raised by the Pos button, and by CallPositionAdd when no text was found in
        /// InsertLeistungsposition or Dynamic mode.
        /// </summary>
        public event EventHandler<PositionstextAuswahlEventArgs> CallFormPosSelection;
        /// <summary>
        /// Raised only in InsertLeistungsposition mode, carrying the collection that
        /// InsertPositionFromBrowser returned.
        /// </summary>
        public event EventHandler<EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>> LpPositionAdded;
        public event EventHandler<EventArgsTyped<Positionstext>> PositionstextAdded;


        /// <summary>
        /// Set by InitControl; _lvm alone can later be swapped by InitData.
        /// </summary>
        private DataControl _dc;
        private ILvManagement _lvm;
        private Mode _mode;

        protected override void ApplySelectorDpiLayout()
        {
            // Only the absolute columns and the row are rescaled; column 2 is a percent column and
            // takes the remaining width.
            this.tableLayoutPanel.ColumnStyles[0].Width = this.DpiLayout.ScaleWidth(80);
            this.tableLayoutPanel.ColumnStyles[1].Width = this.DpiLayout.ScaleWidth(40);
            this.tableLayoutPanel.ColumnStyles[3].Width = this.DpiLayout.ScaleWidth(AvaLayout.IconButton.Width);
            this.tableLayoutPanel.RowStyles[0].Height = this.DpiLayout.ScaleHeight(24);
            this.buttonAddPosition.Margin = System.Windows.Forms.Padding.Empty;
        }

        /// <summary>
        /// Chosen once in InitControl and read by CallPositionAdd's switch, which has no case for
        /// InsertNumber, so in that mode the lookup runs but nothing is raised or inserted.
        /// </summary>
        public enum Mode
        {
            InsertPositionstext,
            InsertLeistungsposition,
            InsertNumber,
            /// <summary>Adds the text when the index has one, else opens the selection.</summary>
            Dynamic
        }

        public void InitControl(DataControl dc, Mode mode)
        {
            this._dc = dc;
            this._lvm = dc.Project;
            this._mode = mode;
            if (this._mode == Mode.InsertNumber)
            {
                // Nothing in this class sets the button visible again, so a later call with
                // another mode keeps it hidden.
                this.buttonAddPosition.Visible = false;
            }
        }

        /// <summary>
        /// Replaces only the project; _dc and _mode stay as InitControl left them.
        /// </summary>
        public void InitData(ILvManagement lvm)
        {
            this._lvm = lvm;
        }

        #region Events

        #region Sonstige Ereignisse

        private void buttonPos_Click(object sender, EventArgs e)
        {
            this.CallFormPosSelection?.Invoke(this, new PositionstextAuswahlEventArgs(this.textBoxLg.Text, this.GetUlgFromTextBox()));
        }

        /// <summary>
        /// Returns the leading Ulg part of the position text, or "" when no book is selected or the
        /// text is shorter than that part; with an Ulg length of 2, "0203" gives "02", "02" gives
        /// "02" and "0" gives "".
        /// </summary>
        private String GetUlgFromTextBox()
        {
            if (this._lvm.SelectedLb == null)
                return "";
            var ulgLength = this._lvm.SelectedLb.Structure.GetStructureLength(LanbeVio.DataTypes.Pos.Enums.PosTyp.Ulg);
            if (this.textBoxPos.Text.Length < ulgLength)
                return "";
            else if (this.textBoxPos.Text.Length != ulgLength)
                return this.textBoxPos.Text.Remove(ulgLength);
            else
                return this.textBoxPos.Text;
        }


        private void buttonAddPosition_Click(object sender, EventArgs e)
        {
            // The Lg text is saved before the add and written back on success, so the next
            // position can be typed under the same group with the cursor in the position box.
            AvaError ae = new AvaError("Position einfügen");
            var lg = this.textBoxLg.Text;

            this.CallPositionAdd(ae);

            if (ae.IsSuccessful(false))
            {
                this.SetLg(lg);
                this.textBoxPos.Focus();
            }
            // Runs whether or not the add succeeded.
            ae.ShowReportWhenError(this._dc, "Position einfügen fehlgeschlagen", true);
        }

        private void CallPositionAdd(AvaError ae)
        {
            // When both the Lg text and the book are missing, the Lg message is the one reported.
            if (this._lvm.SelectedLb == null || string.IsNullOrEmpty(this.textBoxLg.Text))
            {
                ae.OnError("Position hinzufügen", ErrorType.Warning, string.IsNullOrEmpty(this.textBoxLg.Text) ? "Keine Leistungsgruppe gewählt" : "Kein Leistungsbuch gewählt");
                return;
            }

            // Lg and position text are joined without a separator, so "01" and "0203" give
            // "010203".
            TextIndexClass txtIndex = new TextIndexClass(this.textBoxLg.Text + this.textBoxPos.Text, false, this._lvm.SelectedLb, ae);
            // A null result means no text exists for the index and selects the fallback branches
            // below.
            Positionstext posText = this._dc.Ptm.GetPositionstext(this._lvm, txtIndex, ae);
            switch (this._mode)
            {
                case Mode.InsertLeistungsposition:
                    {
                        // The selected Hg and Og go into the index, so the duplicate check below
                        // is made against that combined index.
                        var posIndex = new PositionsIndexClass(txtIndex){ Hauptgruppe = this._lvm.SelectedHg, Obergruppe = this._lvm.SelectedOg };
                        // The used books are gathered once and passed either to the insert or to
                        // the selection form.
                        var allBuchs = _lvm.Positions.GetUsedLBs();
                        var existing = _lvm.Positions.Contains(posIndex.PosIndex);
                        if (existing)
                        {
                            ae.OnError("Position hinzufügen", ErrorType.Warning, "Position existiert bereits");
                            return;
                        }
                        else if (posText != null)
                        {
                            // The text found above is inserted: the project's own text where it has
                            // one (as the browser's "z" row), else the book's.
                            var origin = _lvm.Zusatzpositionen.Contains(txtIndex.TextIndex) ? LanbeVio.DataTypes.Pos.Enums.ContentOrigin.DifferentZusatz : LanbeVio.DataTypes.Pos.Enums.ContentOrigin.Normal;
                            // Inserts under the book of the found text rather than the selected
                            // book; a missing Kg or Lt selection is passed as "".
                            var insertedPos = new PosInserter(this._dc, this._lvm, ae).InsertPositionFromBrowser(
                                _lvm, posText, _lvm.SelectedHg, _lvm.SelectedOg, posText.Leistungsbuch, allBuchs,
                            KostengruppenManager.SelectedKg?.Index ?? "", _lvm.SelectedLt?.Index ?? "", _lvm.GetUnitedOg(_lvm.SelectedHg), 0, this._dc.SelectedTaxId, origin);
                            this.LpPositionAdded?.Invoke(this, new EventArgsTyped<LanbeVio.DataTypes.Pos.PositionCollection>(insertedPos));
                        }
                        else
                        {
                            // With no text found, the selection is opened for a new text built
                            // from the typed index.
                            this.CallFormPosSelection?.Invoke(this, new PositionstextAuswahlEventArgs(new Positionstext(txtIndex), 0, default, null, allBuchs));
                        }

                        break;
                    }
                case Mode.InsertPositionstext:
                    {
                        if (posText == null)
                        {
                            // Not finding the text is only a warning; no event is raised.
                            ae.OnError("Position hinzufügen", ErrorType.Warning, "Position nicht gefunden!");
                            return;
                        }
                        this.PositionstextAdded?.Invoke(this, new EventArgsTyped<Positionstext>(posText));
                        break;
                    }
                case Mode.Dynamic:
                    {
                        // Unlike InsertLeistungsposition, this mode neither checks for duplicates
                        // nor inserts anything.
                        if (posText != null)
                            this.PositionstextAdded?.Invoke(this, new EventArgsTyped<Positionstext>(posText));
                        else
                            this.CallFormPosSelection?.Invoke(this, new PositionstextAuswahlEventArgs(new Positionstext(txtIndex), 0, default, null, _lvm.Positions.GetUsedLBs()));
                        break;
                    }
            }
        }


        private void textBoxPos_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the same path as clicking "+".
            if (e.KeyCode == Keys.Enter)
            {
                this.buttonAddPosition.PerformClick();
            }
        }
        #endregion
        #endregion

        #region Methoden

        public void PerformClick()
        {
            // Forwards to the Pos button, so callers open the selection rather than adding.
            this.buttonPos.PerformClick();
        }

        public void RefreshControl()
        {
            // Disabled only while an Hg is selected without an Og; no Hg selected, or both
            // selected, enables it.
            this.Enabled = this._lvm.SelectedHg == null || this._lvm.SelectedOg != null;
            this.textBoxLg.Text = "";
            this.textBoxPos.Text = "";
            // Without a selected book both boxes are disabled, and CallPositionAdd would reject
            // the input anyway.
            this.textBoxLg.Enabled = this.textBoxPos.Enabled = this._lvm.SelectedLb != null;
            this.textBoxLg.MaxLength = this._lvm.SelectedLb != null ? this._lvm.SelectedLb.Structure.GetStructureLength(LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg) : 2;
            // The position box allows the structure's length up to Folgeposition minus the length
            // up to Lg; with totals of 7 and 2 it allows 5 characters, and the fixed 2 and 5 apply
            // without a book.
            this.textBoxPos.MaxLength = this._lvm.SelectedLb != null ? this._lvm.SelectedLb.Structure.GetStructureTotalLength(LanbeVio.DataTypes.Pos.Enums.PosTyp.Folgeposition) - this._lvm.SelectedLb.Structure.GetStructureTotalLength(LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg) : 5;
        }
        public void SetLg(String lg)
        {
            this.textBoxLg.Text = lg;
        }
        #endregion
    }
}
