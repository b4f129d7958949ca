/*
 * Shows a position index split into Hg, Og, Lg and position-number boxes, and turns it back into a
 * PositionsIndexClass. InitData must run before SelectedPosIndex is read, because the getter uses
 * the project's groups. InitData also hides the Hg or Og column when the project has none. The Pos
 * button raises ButtonPosPress with the index string, rebuilt from the boxes at the moment of the
 * click.
 */
using System;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.Main
{
    public partial class PosSelectionControl : AvaUserControl
    {
        public PosSelectionControl()
        {
            this.InitializeComponent();
        }

        #region Eigenschaften

        public event EventHandler<EventArgsTyped<string>> ButtonPosPress;

        /// <summary>
        /// The setter writes the position box as all Ulg parts, the Grund number and the Folge
        /// number concatenated; a null value leaves the Hg and Og boxes as "".
        /// </summary>
        public PositionsIndexClass SelectedPosIndex
        {
            get => this.GetPosIndex();
            set
            {
                // Set while the boxes are written so textBox_UserInputChanged returns at once for
                // these programmatic changes.
                this._formIsSet = true;
                this.textBoxHg.Text = value?.Hauptgruppe?.Nummer ?? "";
                this.textBoxOg.Text = value?.Obergruppe?.Nummer ?? "";
                this.textBoxLg.Text = value?.Leistungsgruppe;
                this.textBoxPosNum.Text = value?.Unterleistungsgruppe + value?.UUnterleistungsgruppe + value?.UuUnterleistungsgruppe + value?.UuuUnterleistungsgruppe + value?.Grundpositionsnummer + value?.Folgepositionsnummer;
                this._formIsSet = false;
            }
        }
        #endregion

        private bool _formIsSet;
        private ILvManagement _lvm;


        public void InitData(ILvManagement lvm)
        {
            this._lvm = lvm;
            this.SetLayout();
        }

        #region Methoden

        #region Getter
        /// <summary>
        /// Hg is looked up by its number, Og by its number within that Hg, and the book comes from
        /// the Og or else from the selected book; with both Lg and position empty, an index with
        /// empty parts is returned.
        /// </summary>
        private PositionsIndexClass GetPosIndex()
        {
            AvaError ae = new AvaError("");
            Hauptgruppe hg = this._lvm.Hauptgruppen.GetHauptgruppeByNumber(this.textBoxHg.Text);
            Obergruppe og = this._lvm.Obergruppen.GetObergruppeByNumber(this.textBoxOg.Text, hg);
            Leistungsbuch lb = (og?.Leistungsbuch) ?? this._lvm.SelectedLb;
            if (string.IsNullOrEmpty(this.textBoxLg.Text) && string.IsNullOrEmpty(this.textBoxPosNum.Text))
                return new PositionsIndexClass(hg, og, lb, "", "");

            // Unlike PosAddControl, a dot separates the parts here, so "01" and "0203" give
            // "01.0203".
            return new PositionsIndexClass(new TextIndexClass(this.textBoxLg.Text + "." + this.textBoxPosNum.Text, false, lb, ae))
            {
                Hauptgruppe = hg,
                Obergruppe = og,
            };
        }
        #endregion Getter

        #endregion Methoden


        #region Events

        #region Sonstige Ereignisse

        private void buttonPos_Click(object sender, EventArgs e)
        {
            this.ButtonPosPress?.Invoke(this, new EventArgsTyped<String>(this.SelectedPosIndex.Index));
        }
        #endregion

        #region TextBoxUserInputChanged
        private void textBox_UserInputChanged(object sender, EventArgs e)
        {
            if (this._formIsSet)
                return;
        }
        #endregion


        /// <summary>
        /// Reads the group counts of the current project, so each InitData call re-decides which
        /// columns show.
        /// </summary>
        private void SetLayout()
        {
            if (this._lvm.Hauptgruppen.Count == 0)
            {
                this.tableLayoutPanel.Controls.Remove(this.textBoxHg);
                this.tableLayoutPanel.ColumnStyles[1].Width = 0;
            }
            else
            {
                this.tableLayoutPanel.Controls.Add(this.textBoxHg);
                // Adding back scales the column to 40, not the designer's 35.
                this.tableLayoutPanel.ColumnStyles[1].Width = this.DpiLayout.ScaleWidth(40);
            }

            if (this._lvm.Obergruppen.Count == 0)
            {
                this.tableLayoutPanel.Controls.Remove(this.textBoxOg);
                this.tableLayoutPanel.ColumnStyles[2].Width = 0;
            }
            else
            {
                this.tableLayoutPanel.Controls.Add(this.textBoxOg);
                this.tableLayoutPanel.ColumnStyles[2].Width = this.DpiLayout.ScaleWidth(40);
            }


        }


        #endregion
    }
}
