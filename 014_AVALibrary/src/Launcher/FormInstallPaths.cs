/*
 * Two first-launch dialogs that each close through FormClosing, because their OK buttons only set
 * DialogResult. When a dialog is closed any other way, the user is asked to confirm the cancel.
 * FormInstallPaths sets up a path settings control in a mode chosen by program kind. Its OK close
 * passes only when the current user path profile is complete. FormInstallRegistry prefills the
 * program path, data path and serial number, checks the data path and serial on OK, and then hands
 * both to the ConfigLoadHandler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using AVALibrary.Selectors.UserPathProfile;

namespace AVALibrary.Launcher
{
    /// <summary>
    /// Start-Dialog, bei dem die erreichbaren Pfade eingegeben werden müssen
    /// </summary>
    public class FormInstallPaths : AvaForm
    {
        private IContainer components;
        private AvaPathSettings avaPathSettings1;
        private AvaButton buttonOk;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelWelcome;
        private PictureBox pictureBoxLogo;

        /// <summary>
        /// Startformular
        /// </summary>
        /// <param name="dc"></param>
        public FormInstallPaths(DataControl dc ) : base(dc)
        {
            InitializeComponent();
        }

        private void FormInstall_Load(object sender, EventArgs e)
        {
            this.Text = string.Format(Resources.FormInstallFirstLaunch_FormTitle, ProductConfig.Instance.ProgramName);
            labelWelcome.Text = string.Format(Resources.FormInstallPaths_WelcomeText, ProductConfig.Instance.ProgramName);

            // GuiAndIni is used for the Ava program and GuiPortable for any other. The last
            // argument is true only when UppCollection holds more than one profile: two profiles
            // give true, one gives false.
            avaPathSettings1.InitializeAvaPathSettings(Dc, Dc.ConfigSys, ProductConfig.Instance.Program == DataControl.ProgramCore.Ava ? AvaPathSettings.ControlMode.GuiAndIni : AvaPathSettings.ControlMode.GuiPortable, Dc.ConfigSys.UppCollection.Count > 1);

            // This replaces the logo that InitializeComponent assigned; every other program keeps
            // that default.
            if (ProductConfig.Instance.Program == DataControl.ProgramCore.SigPlan)
            {
                pictureBoxLogo.Image = Resources.SiGeplanLogo;
            }
        }
        private void FormInstall_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without OK counts as cancel, including the title bar close button (which
            // leaves DialogResult None under Mono). Answering No keeps the dialog open, and the
            // return skips validation so a confirmed cancel always closes.
            if (DialogResult != DialogResult.OK)
            {
                if (AvaMessageBox.Show(string.Format(Resources.FormInstall_FirstLaunch_ConfirmCancel, ProductConfig.Instance.ProgramName), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                return;
            }

            // This is reached only on OK. A failed check cancels the close, so the dialog stays
            // open until the paths are complete or the user confirms a cancel.
            if (!ValidateInput())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Errors are gathered into an AvaError report, and the report shows them. FormClosing
        /// cancels the close when this returns false.
        /// </summary>
        private bool ValidateInput()
        {
            var rep = new AvaError("Programm-Initialisierung");
            
            // we must have a valid current pathprofile
            if (!Dc.ConfigSys.GetCurrentUserPathProfile().IsComplete())
                rep.OnError("Pfad-Einstellungen", ErrorType.Error, "Es müssen alle Pfade angegeben werden, um fortzufahren!");
            
            return rep.ShowReportWhenError(Dc, "Programm kann nicht fortfahren!");
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Validation runs in FormClosing, not here, so every route that closes the form meets
            // the same check. Setting the result closes the modal dialog; a Close() after it would
            // close it a second time under Mono, where a refused close resets the result to None.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.avaPathSettings1 = new AvaPathSettings();
            this.buttonOk = new AvaButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBoxLogo = new PictureBox();
            this.labelWelcome = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // avaPathSettings1
            // 
            this.avaPathSettings1.ButtonSetPathGlobalVisible = true;
            this.avaPathSettings1.CheckBoxAlternativeProjectsChecked = false;
            this.avaPathSettings1.CheckBoxAlternativeProjectsVisible = false;
            this.tableLayoutPanel1.SetColumnSpan(this.avaPathSettings1, 2);
            this.avaPathSettings1.Dock = DockStyle.Fill;
            this.avaPathSettings1.Location = new Point(5, 79);
            this.avaPathSettings1.Margin = new Padding(5, 3, 5, 3);
            this.avaPathSettings1.MinimumSize = new Size(0, 0);
            this.avaPathSettings1.Name = "avaPathSettings1";
            this.avaPathSettings1.Size = new Size(688, 278);
            this.avaPathSettings1.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(595, 363);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Anchor = AnchorStyles.Left;
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Okay";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLogo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.avaPathSettings1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelWelcome, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(698, 390);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = Resources.sydanix_ava2016_icon50x50;
            this.pictureBoxLogo.Location = new Point(596, 3);
            this.pictureBoxLogo.Margin = new Padding(3, 3, 3, 3);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(98, 70);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxLogo.TabIndex = 13;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelWelcome
            // 
            this.labelWelcome.AutoSize = true;
            this.labelWelcome.Location = new Point(6, 6);
            this.labelWelcome.Margin = new Padding(6, 6, 4, 0);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new Size(428, 60);
            this.labelWelcome.TabIndex = 2;
            this.labelWelcome.Text = "Willkommen zu SYDANIX AVA!\r\n\r\nHier können Sie die jeweiligen Standardpfade einrichten.\r\nDiese sind später im Programm unter Einstellungen auch nachträglich änderbar.\r\n";
            // 
            // FormInstallPaths
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(698, 390);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(3, 3, 3, 3);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(549, 347);
            this.Name = "FormInstallPaths";
            this.Text = "SYDANIX AVA einrichten ...";
            this.FormClosing += new FormClosingEventHandler(this.FormInstall_FormClosing);
            this.Load += new EventHandler(this.FormInstall_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }



    /// <summary>
    /// Start-Dialog, der ausgeführt wird, wenn noch keine Registry-Entry existiert oder diese geändert werden soll.
    /// </summary>
    public class FormInstallRegistry : AvaForm
    {
        /// <summary>
        /// Set once by the constructor and read in SetForm to pick the title text and enable the
        /// browse button. The data path box is read-only, so that button is the only way to change
        /// it here.
        /// </summary>
        private readonly bool _homePathChangeEnabled;
        /// <summary>
        /// Receives the data path and serial number in SaveForm, and only after an OK close passes
        /// validation.
        /// </summary>
        private readonly ConfigLoadHandler _cl;
        private IContainer components;
        private SydanixTextBox textBoxHomePath;
        private SydanixTextBox textBoxProgramPath;
        private SydanixTextBox textBoxSerialnumber;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label labelTitle;
        private AvaButton buttonOk;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBoxLogo;
        private AvaButton buttonChangeHomePath;

        /// <summary>
        /// Startformular
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="cl">Config-Handler</param>
        /// <param name="homePathChangeEnabled">Homepfad kann geändert werden, da Programmpfad ungleich Homepfad</param>
        public FormInstallRegistry(DataControl dc, ConfigLoadHandler cl, bool homePathChangeEnabled = false) : base(dc)
        {
            InitializeComponent();
            
            // Assigned after InitializeComponent but first read in the Load handler, which runs
            // only when the form is shown.
            _homePathChangeEnabled = homePathChangeEnabled;
            _cl = cl;
        }

        private void SetForm()
        {
            // text
            labelTitle.Text += _homePathChangeEnabled ? "Bitte geben Sie Datenpfad und Seriennummer an!" : "Bitte geben Sie die neue Seriennummer an!";

            // felder
            buttonChangeHomePath.Enabled = _homePathChangeEnabled;
            // Without a stored serial, the box gets a prefix built from the major version of the
            // assembly holding DataControl; major 4 gives "AV400-". Either way this overwrites the
            // designer text.
            textBoxSerialnumber.Text = string.IsNullOrEmpty(Dc.ConfigSys.Seriennummer) ? "AV" + typeof(DataControl).Assembly.GetName().Version.Major + "00-" : Dc.ConfigSys.Seriennummer;
            // Shown read-only, so the program path is never saved or validated.
            textBoxProgramPath.Text = AppDomain.CurrentDomain.BaseDirectory;
            textBoxHomePath.Text = Dc.ConfigSys.PathHome;

            if (ProductConfig.Instance.Program == DataControl.ProgramCore.SigPlan)
            {
                pictureBoxLogo.Image = Resources.SiGeplanLogo;
            }
        }

        private void buttonChangeHomePath_Click(object sender, EventArgs e)
        {
            // The browser opens at whatever the data path box currently holds.
            var fbd = new RichTextEdit.FolderBrowserDialogEx
            {
                InitialDirectory = textBoxHomePath.Text
            };

            // A cancelled browse leaves the path unchanged.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                textBoxHomePath.Text = fbd.DirectoryName;
            }
        }

        /// <summary>
        /// Both checks always run, so one report can list an empty data path and an invalid serial
        /// together.
        /// </summary>
        private bool ValidateInput()
        {
            var rep = new AvaError("Programm-Initialisierung");

            if (string.IsNullOrEmpty(textBoxHomePath.Text))
                rep.OnError("Datenpfad", ErrorType.Error, "Es muss ein gültiger Pfad angegeben werden");

            if (!Schutz.SchutzHandler.IsSerienNumberValid(textBoxSerialnumber.Text))
                rep.OnError("Seriennummer", ErrorType.Error, "Es muss eine gültige Seriennummer angegeben werden");

            // The result is captured before the report is shown, and that captured value is
            // returned.
            var isSuccessful = rep.IsSuccessful();

            AvaError.ShowReportWhenError(Dc, "Programm kann nicht fortfahren!", rep);

            return isSuccessful;
        }

        /// <summary>
        /// Called only from FormClosing after ValidateInput returns true. Nothing is written when
        /// the dialog is cancelled or validation fails.
        /// </summary>
        private void SaveForm()
        {
            _cl.SetHomePath(textBoxHomePath.Text);
            _cl.SetSerialNumber(textBoxSerialnumber.Text);
        }

        /// <summary>
        /// The title text, field values and logo are filled here, not in the constructor.
        /// </summary>
        private void FormNoRegistry_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        private void FormNoRegistry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, and the title bar close button (DialogResult None under Mono), only ask for
            // confirmation. Nothing is saved on this path.
            if (DialogResult != DialogResult.OK)
            {
                if (AvaMessageBox.Show(string.Format(Resources.FormInstall_FirstLaunch_ConfirmCancel, ProductConfig.Instance.ProgramName), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // An OK close that fails validation is cancelled, and nothing is saved.
                if (ValidateInput())
                {
                    SaveForm();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // closes the modal dialog through FormClosing (see FormInstallPaths.buttonOk_Click)
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormInstallRegistry));
            this.textBoxHomePath = new SydanixTextBox();
            this.textBoxProgramPath = new SydanixTextBox();
            this.textBoxSerialnumber = new SydanixTextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.labelTitle = new Label();
            this.buttonOk = new AvaButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBoxLogo = new PictureBox();
            this.buttonChangeHomePath = new AvaButton();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxHomePath
            // 
            this.textBoxHomePath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxHomePath.Location = new Point(110, 109);
            this.textBoxHomePath.Margin = new Padding(3, 3, 3, 3);
            this.textBoxHomePath.Name = "textBoxHomePath";
            this.textBoxHomePath.ReadOnly = true;
            this.textBoxHomePath.TabIndex = 0;
            // 
            // textBoxProgramPath
            // 
            this.textBoxProgramPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxProgramPath.Location = new Point(110, 79);
            this.textBoxProgramPath.Margin = new Padding(3, 3, 3, 3);
            this.textBoxProgramPath.Name = "textBoxProgramPath";
            this.textBoxProgramPath.ReadOnly = true;
            this.textBoxProgramPath.TabIndex = 1;
            // 
            // textBoxSerialnumber
            // 
            this.textBoxSerialnumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSerialnumber.Location = new Point(110, 139);
            this.textBoxSerialnumber.Margin = new Padding(3, 3, 3, 3);
            this.textBoxSerialnumber.Name = "textBoxSerialnumber";
            this.textBoxSerialnumber.TabIndex = 2;
            this.textBoxSerialnumber.Text = "AV3900-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(6, 112);
            this.label1.Margin = new Padding(6, 6, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(96, 24);
            this.label1.TabIndex = 3;
            this.label1.Text = "Datenpfad";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(6, 82);
            this.label2.Margin = new Padding(6, 6, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(96, 24);
            this.label2.TabIndex = 4;
            this.label2.Text = "Programmpfad";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(6, 142);
            this.label3.Margin = new Padding(6, 6, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(96, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Seriennummer";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.labelTitle, 2);
            this.labelTitle.Location = new Point(6, 6);
            this.labelTitle.Margin = new Padding(6, 6, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(144, 30);
            this.labelTitle.TabIndex = 7;
            this.labelTitle.Text = "Willkommen zu SYDANIX AVA!\r\n\r\n";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(471, 191);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Anchor = AnchorStyles.Left;
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "Okay";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxProgramPath, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSerialnumber, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxHomePath, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLogo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonChangeHomePath, 2, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(574, 218);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = Resources.sydanix_ava2016_icon50x50;
            this.pictureBoxLogo.Location = new Point(472, 3);
            this.pictureBoxLogo.Margin = new Padding(3, 3, 3, 3);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(98, 70);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxLogo.TabIndex = 14;
            this.pictureBoxLogo.TabStop = false;
            // 
            // buttonChangeHomePath
            // 
            this.buttonChangeHomePath.Image = (Image)resources.GetObject("buttonChangeHomePath.Image");
            this.buttonChangeHomePath.Location = new Point(472, 109);
            this.buttonChangeHomePath.Margin = new Padding(3, 3, 3, 3);
            this.buttonChangeHomePath.Name = "buttonChangeHomePath";
            this.buttonChangeHomePath.Role = ButtonRole.Browse;
            this.buttonChangeHomePath.TabIndex = 15;
            this.buttonChangeHomePath.UseVisualStyleBackColor = true;
            this.buttonChangeHomePath.Click += new EventHandler(this.buttonChangeHomePath_Click);
            // 
            // FormInstallRegistry
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(574, 218);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(3, 3, 3, 3);
            this.MinimumSize = new Size(590, 257);
            this.Name = "FormInstallRegistry";
            this.Text = "SYDANIX AVA - Benutzerinstallation";
            this.FormClosing += new FormClosingEventHandler(this.FormNoRegistry_FormClosing);
            this.Load += new EventHandler(this.FormNoRegistry_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
