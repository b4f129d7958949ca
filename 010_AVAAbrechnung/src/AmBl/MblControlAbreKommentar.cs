/*
 * Edits one comment line, either as text or as image, and rebuilds it on save. SetForm loads an
 * MblKommentar, remembers whether it was the MblAbreKommentar subtype and its line number, then
 * SetLayout shows only the group box for the selected type. Switching radio buttons re-runs
 * SetLayout. SaveForm commits image edits and builds a new line of the remembered subtype, which
 * ValidateContent checks for emptiness.
 */
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using AVALibrary.MbUi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;

namespace AVAAbrechnung.AmBl
{
    public partial class MblControlAbreKommentar : MbLineControl
    {
        /// <summary>
        /// The getter reports Image only when the Bild button is checked, otherwise Text; the
        /// setter leaves both buttons unchanged for any other type value.
        /// </summary>
        private MblKommentar.KommentarType KommentarType { 
            get => radioButtonBild.Checked ? MblKommentar.KommentarType.Image : MblKommentar.KommentarType.Text;
            set
            {
                if (value == MblKommentar.KommentarType.Text)
                    radioButtonText.Checked = true;
                else if (value == MblKommentar.KommentarType.Image)
                    radioButtonBild.Checked = true;
            }
        }

        /// <summary>
        /// Set in SetForm so SaveForm returns the same subtype that was loaded.
        /// </summary>
        private bool _abreKommentar;

        private int _lineNumber;

        public MblControlAbreKommentar()
        {
            InitializeComponent();
        }

        public override void SetForm(MbLine mbl)
        {
            // Lines of any other type leave the form untouched.
            if (mbl is not MblKommentar cast) return;

            imageAttributeControl.InitControl(Dc, cast.Ia, Path.Combine(Globals.PathWork, "Grafik"), true);

            _abreKommentar = mbl is MblAbreKommentar;
            _lineNumber = mbl.LineNumber;
            textBoxComment.Text = cast.Comment;
            // Checking a button here can already trigger radioButton_CheckedChanged; the final
            // SetLayout still runs, so layout and enabled states reflect ReadOnly either way.
            KommentarType = cast.KType;

            imageAttributeControl.SetControl();

            textBoxComment.ReadOnly = ReadOnly;
            imageAttributeControl.ReadOnly = ReadOnly;

            SetLayout();
        }

        private void SetLayout()
        {
            tableLayoutPanel.SuspendLayout();
            Control info;
            try
            {
                // Both boxes are removed and only the matching one is re-added in row 1, spanning
                // both columns, so the other box is hidden.
                tableLayoutPanel.Controls.Remove(groupBoxKommentar);
                tableLayoutPanel.Controls.Remove(groupBoxImage);

                info = KommentarType == MblKommentar.KommentarType.Image ? groupBoxImage : groupBoxKommentar;
                tableLayoutPanel.Controls.Add(info, 0, 1);
                tableLayoutPanel.SetColumnSpan(info, 2);

                radioButtonText.Visible = true;
                radioButtonBild.Visible = true;

                radioButtonText.Enabled = !ReadOnly;
                radioButtonBild.Enabled = !ReadOnly;
            }
            finally
            {
                tableLayoutPanel.ResumeLayout(true);
            }

            // Runs after ResumeLayout so the shown box has its final size.
            RefreshDynamicLayout(info, null);
        }

        public override bool ValidateContent(bool silent)
        {
            var ae = new AvaError("Kommentar überprüfen");

            // SaveForm serves as a snapshot of the current input and also commits pending image
            // changes.
            var mbLine = SaveForm(ae);
            if (mbLine.IsEmpty())
                ae.OnError(mbLine.GetLineNumberOutput(MbType.Kommentar), ErrorType.Error, "Kommentar ist leer!");

            // With silent set, only the result is returned; otherwise errors are shown in a
            // report.
            return silent ? ae.IsSuccessful() : ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe");
        }

        public override void FocusInput()
        {
            textBoxComment.Focus();
        }

        public override MbLine SaveForm(AvaError ae)
        {
            // Commits before Tia is read so edits in the image control are not lost.
            imageAttributeControl.CommitChanges();

            if (!_abreKommentar)
                return new MblKommentar
                {
                    LineNumber = _lineNumber,
                    Comment = textBoxComment.Text,
                    KType = KommentarType,
                    Ia = imageAttributeControl.Tia
                };

            return new MblAbreKommentar
            {
                LineNumber = _lineNumber,
                Comment = textBoxComment.Text,
                KType = KommentarType,
                Ia = imageAttributeControl.Tia
            };
        }

        private void radioButton_CheckedChanged(object? sender, EventArgs e)
        {
            // A switch raises the event on both buttons; only the newly checked one re-runs
            // SetLayout.
            if (sender is RadioButton radioButton && radioButton.Checked)
            {
                SetLayout();
            }
        }
    }
}
