/*
 * Runs the file update as soon as the window is first shown and writes every log message into the
 * text box. Run blocks inside the Shown handler, so the close button stays disabled until copying
 * has finished.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ProgramFilesCopy
{
    public partial class FormProgramCopy : Form
    {
        /// <summary>
        /// Only passed on to the copier, where it picks which program name the closing message asks
        /// the user to restart.
        /// </summary>
        private bool _siGe;
        
        public FormProgramCopy(bool siGe)
        {
            _siGe = siGe;
            InitializeComponent();
        }

        private void FormProgramCopy_Shown(object sender, EventArgs e)
        {
            textBoxOutput.Clear();
            var copier = new ProgramFilesCopy.ProgramFilesCopier();
            buttonClose.Enabled = false;
            copier.Run(_siGe, AppendOutput);
            buttonClose.Enabled = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AppendOutput(string msg)
        {
            // When called from another thread, the message is re-sent through Invoke so the text
            // box is only touched on its own thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(AppendOutput), msg);
                return;
            }
            textBoxOutput.AppendText(msg + Environment.NewLine);
        }
    }
}
