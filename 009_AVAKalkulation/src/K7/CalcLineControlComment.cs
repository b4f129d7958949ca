/*
 * Edits one comment line of a K7 calculation in a multiline text box. SetForm copies the position
 * and text from a CalcLineKommentar into the control, and SaveForm builds a new CalcLineKommentar
 * from them. ValidateContent runs SaveForm and records an error when the built line is empty.
 * Depending on the silent flag, it either only returns the result or shows the report through the
 * shared data container.
 */
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;

namespace AVAKalkulation.K7
{
    public class CalcLineControlComment : CalcLineControl
    {
        #region Members

        /// <summary>
        /// Position der Zeile
        /// </summary>
        int _lineNumber;

        #endregion Members

        public CalcLineControlComment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zeige eine Zeile im Control
        /// </summary>
        /// <param name="cLine"></param>
        public override void SetForm(CalcLine cLine)
        {
            // Any other line type leaves the control unchanged, so the position and text from the
            // previous call stay in place.
            if (cLine is not CalcLineKommentar line) return;

            // Kept only so SaveForm can write the same position back; it is not shown to the user.
            _lineNumber = line.LineNumber;
            textBoxComment.Text = line.Kommentar;
        }

        /// <inheritdoc/>
        public override bool ValidateContent(bool silent)
        {
            var ae = new AvaError("Kommentar überprüfen");
            // Validation checks a freshly built line instead of the text box, so it tests exactly
            // what SaveForm would return.
            var curCalc = SaveForm(ae);
            
            if (curCalc.IsEmpty())
            {
                // The line number, as a string, is used as the key of the error entry.
                ae.OnError(curCalc.LineNr.ToString(), ErrorType.Error, "Kommentar ist leer!");
            }

            // Silent mode only returns the outcome; otherwise the report is shown using Dc, which
            // InitControl sets.
            if (silent)
            {
                return ae.IsSuccessful(false);
            }
            return ae.ShowReportWhenError(this.Dc, "Fehler bei der Eingabe des Kommentars", false);
        }

        /// <inheritdoc />
        public override CalcLine? SaveForm(AvaError ae)
        {
            // The error report is not used here, and a new object is returned on every call, even
            // when the text is empty.
            return new CalcLineKommentar
            {
                LineNumber = _lineNumber,
                Kommentar = textBoxComment.Text
            };
        }

        public override void FocusInput()
        {
            this.textBoxComment.Focus();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxKommentar = new GroupBox();
            textBoxComment = new SydanixTextBox();
            groupBoxKommentar.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxKommentar
            // 
            groupBoxKommentar.Controls.Add(textBoxComment);
            groupBoxKommentar.Dock = DockStyle.Fill;
            groupBoxKommentar.Location = new Point(0, 0);
            groupBoxKommentar.Name = "groupBoxKommentar";
            groupBoxKommentar.Size = new Size(341, 261);
            groupBoxKommentar.TabIndex = 0;
            groupBoxKommentar.TabStop = false;
            groupBoxKommentar.Text = "Kommentar";
            // 
            // textBoxComment
            // 
            textBoxComment.AcceptsReturn = true;
            textBoxComment.Dock = DockStyle.Fill;
            textBoxComment.Location = new Point(3, 16);
            textBoxComment.Multiline = true;
            textBoxComment.Name = "textBoxComment";
            textBoxComment.TabIndex = 0;
            // 
            // CalcLineControlComment
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxKommentar);
            Name = "CalcLineControlComment";
            Size = new Size(341, 261);
            groupBoxKommentar.ResumeLayout(false);
            groupBoxKommentar.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private GroupBox groupBoxKommentar;
        private SydanixTextBox textBoxComment;
    }
}
