/*
 * Edits a comment line (MblKommentar) that holds either free text or an image. SetForm loads the
 * line into the text box, the image attribute control and the two radio buttons. Checking a radio
 * button rebuilds the layout so that only the matching group box fills the lower row. SaveForm
 * builds a new line from the controls, and ValidateContent uses it to report an empty line as an
 * error, either silently or through a shown report.
 */
using System;
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using AVALibrary.Properties;
using LanbeVio;
using LanbeVio.DataTypes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraRichEdit;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Win;
using LanbeVio.UiControls;
using DevExpress.XtraRichEdit.API.Native;
using AVALibrary.RichTextEdit;

namespace AVALibrary.MbUi
{
    public partial class MblControlKommentar : MbLineControl
    {
        /// <summary>
        /// Kept from SetForm so that SaveForm can write the same line number back, because SaveForm
        /// creates a new object instead of changing the loaded one.
        /// </summary>
        private int _lineNumber;

        /// <summary>
        /// The getter treats anything other than a checked image button as Text; the setter leaves
        /// both buttons unchanged for any other enum value.
        /// </summary>
        MblKommentar.KommentarType KommentarType
        {
            get
            {
                if (radioButtonBild.Checked)
                {
                    return MblKommentar.KommentarType.Image;
                }
                else
                {
                    return MblKommentar.KommentarType.Text;
                }                
            }
            set
            {
                switch (value)
                {
                    case MblKommentar.KommentarType.Text:
                        this.radioButtonText.Checked = true;
                        break;
                    case MblKommentar.KommentarType.Image:
                        this.radioButtonBild.Checked = true;
                        break;
                }
            }
        }

        public MblControlKommentar()
            : base()
        {
            InitializeComponent();
        }

        public override void SetForm(MbLine mbl)
        {
            MblKommentar mblKommentar = mbl as MblKommentar;

            // Lines of any other type are ignored, and the form keeps its previous contents.
            if (mblKommentar == null)
            {
                return;
            }

            imageAttributeControl.InitControl(this.Dc, mblKommentar.Ia, Path.Combine(Globals.PathWork, "Grafik"), true);

            _lineNumber = mblKommentar.LineNumber;
            this.textBoxComment.Text = mblKommentar.Comment;
            // Checking a button raises CheckedChanged, which already calls SetLayout; the explicit
            // SetLayout below covers the case where that button was already checked and no event
            // fires.
            this.KommentarType = mblKommentar.KType;

            imageAttributeControl.SetControl();
            this.SetLayout();
        }

        private void SetLayout()
        {
            tableLayoutPanel.SuspendLayout();
            Control c;
            try
            {
                // Both boxes are removed and only the chosen one is re-added at column 0, row 1,
                // spanning both columns, so the other box is not shown.
                tableLayoutPanel.Controls.Remove(this.groupBoxKommentar);
                tableLayoutPanel.Controls.Remove(this.groupBoxImage);
                c = KommentarType == MblKommentar.KommentarType.Image ? groupBoxImage : groupBoxKommentar;
                tableLayoutPanel.Controls.Add(c, 0, 1);
                tableLayoutPanel.SetColumnSpan(c, 2);
            }
            finally
            {
                // Calling ResumeLayout in finally keeps the panel from staying suspended if the
                // swap throws.
                tableLayoutPanel.ResumeLayout(true);
            }
            RefreshDynamicLayout(c, null);
        }

        public override bool ValidateContent(bool silent)
        {
            AvaError ae = new AvaError(Resources.MblControlKommentar_CheckComment);

            // Validation works on a freshly saved copy, which also commits pending image changes.
            MbLine mbl = SaveForm(ae);

            if (mbl.IsEmpty())
            {
                ae.OnError(mbl.GetLineNumberOutput(Mb.Type), ErrorType.Error, Resources.MblControlKommentar_CommentIsEmpty);
            }

            // In silent mode only the success flag is returned; otherwise any errors are shown in
            // a report.
            if (silent)
                return ae.IsSuccessful(false);

            return ae.ShowReportWhenError(this.Dc, Resources.MblControlKommentar_InputValidationError, false);
        }

        public override void FocusInput()
        {
            textBoxComment.Focus();
        }

        public override MbLine SaveForm(AvaError ae)
        {
            imageAttributeControl.CommitChanges();
            MblKommentar mblKommentar = new MblKommentar();
            mblKommentar.LineNumber = _lineNumber;
            mblKommentar.Comment = textBoxComment.Text;
            mblKommentar.KType = this.KommentarType;
            mblKommentar.Ia = imageAttributeControl.Tia;
            return mblKommentar;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb != null)
                if (rb.Checked)
                    SetLayout();
        }
    }
}
