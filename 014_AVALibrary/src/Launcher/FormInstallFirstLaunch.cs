/*
 * Welcome dialog whose title and text are filled with the program name on Load. Weiter closes the
 * dialog with OK, and the extras button opens the extras installer modally. Any other way of
 * closing asks for confirmation first.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.UiControls;
using AVALibrary.Misc;
using AVALibrary.Properties;

namespace AVALibrary.Launcher
{
    /// <summary>
    /// Shown once at the first start after the paths are set: welcomes the user and offers the
    /// extras (text books, templates, sample project) of this program. Cancel ends the start after
    /// a confirmation, as in the path dialog.
    /// </summary>
    public class FormInstallFirstLaunch : AvaForm
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelWelcome;
        private Button buttonExtras;
        private Button buttonOk;
        private Button buttonCancel;

        public FormInstallFirstLaunch(DataControl dc) : base(dc)
        {
            InitializeComponent();
        }

        private void FormInstallFirstLaunch_Load(object sender, EventArgs e)
        {
            Text = string.Format(Resources.FormInstallFirstLaunch_FormTitle, ProductConfig.Instance.ProgramName);
            labelWelcome.Text = string.Format(Resources.FormInstallPaths_WelcomeText, ProductConfig.Instance.ProgramName);
        }

        private void buttonExtras_Click(object sender, EventArgs e)
        {
            // The main extras mode is used for the Ava program core, and the SiGe mode for every
            // other core.
            var mode = ProductConfig.Instance.Program == DataControl.ProgramCore.Ava
                ? FormExtrasInstall.FormMode.Main
                : FormExtrasInstall.FormMode.SiGe;
            using var form = new FormExtrasInstall(Dc, mode);
            form.ShowDialog(this);
        }

        /// <summary>
        /// Answering Yes lets the form close with a result other than OK; answering No cancels the
        /// closing and keeps the form open.
        /// </summary>
        private void FormInstallFirstLaunch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the title bar's close button (DialogResult None under Mono) ask first.
            if (DialogResult != DialogResult.OK &&
                AvaMessageBox.Show(string.Format(Resources.FormInstall_FirstLaunch_ConfirmCancel, ProductConfig.Instance.ProgramName),
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container together with the form.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row layout. The welcome label spans all three columns of the filling top
        /// row. The fixed 35-pixel bottom row holds the extras button on the left and Weiter and
        /// Abbrechen in two 110-pixel columns.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel = new TableLayoutPanel();
            labelWelcome = new Label();
            buttonExtras = new Button();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Controls.Add(labelWelcome, 0, 0);
            tableLayoutPanel.SetColumnSpan(labelWelcome, 3);
            tableLayoutPanel.Controls.Add(buttonExtras, 0, 1);
            tableLayoutPanel.Controls.Add(buttonOk, 1, 1);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 1);

            labelWelcome.Dock = DockStyle.Fill;
            labelWelcome.TextAlign = ContentAlignment.MiddleLeft;
            labelWelcome.Name = "labelWelcome";

            buttonExtras.Anchor = AnchorStyles.Left;
            buttonExtras.AutoSize = true;
            buttonExtras.Name = "buttonExtras";
            buttonExtras.Text = "Extras installieren ...";
            buttonExtras.Click += buttonExtras_Click;

            buttonOk.Dock = DockStyle.Fill;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "Weiter";

            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Abbrechen";

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(520, 180);
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormInstallFirstLaunch";
            StartPosition = FormStartPosition.CenterScreen;
            Load += FormInstallFirstLaunch_Load;
            FormClosing += FormInstallFirstLaunch_FormClosing;
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
