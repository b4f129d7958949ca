/*
 * Asks the user for a name during a backup or restore and hands it back through the shared
 * callback object passed in by the caller. The constructor resets that callback and marks it
 * cancelled, so the result counts as accepted only after a non-empty name is confirmed with Okay.
 * On load, the default name, label and title are adjusted to the backup type. Okay writes the name
 * and clears the cancel flag, while Abbrechen leaves it set.
 */
using LanbeVio;
using LanbeVio.FileOperations.Backup;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AVALibrary.Misc
{
    /// <summary>
    /// Form um nach einem Backup der Datenbank dem Backup einen anderen Namen zu geben.
    /// </summary>
    public class FormBackupRestoreSetName : AvaForm
    {
        /// <summary>
        /// The caller keeps this object and reads SelectedName and IsCancelled from it after the
        /// dialog closes.
        /// </summary>
        private readonly LanbeVio.FileOperations.Backup.BackupRestoreLogic.BackUpRestoreFormCallback _backUpRestoreFormCallback;
        private readonly BackupType _initialBt;

        public FormBackupRestoreSetName(DataControl dc, LanbeVio.FileOperations.Backup.BackupRestoreLogic.BackUpRestoreFormCallback backUpRestoreFormCallback, BackupType bt) : base(dc, null, false)
        {
            InitializeComponent();
            _backUpRestoreFormCallback = backUpRestoreFormCallback;
            // Resetting first and then setting IsCancelled means that closing by Escape or any
            // other path reports cancellation.
            _backUpRestoreFormCallback.Reset();
            _backUpRestoreFormCallback.IsCancelled = true;
            _initialBt = bt;
        }

        /// <summary>
        ///     Lädt die Formulardaten
        /// </summary>
        private void FormBackupRestoreSetName_Load(object sender, EventArgs e)
        {
            if(_initialBt == BackupType.ContactDb)
            {
                // The literal has no directory part, so GetFileName returns it unchanged as the
                // suggested default.
                textBoxNameNew.Text = Path.GetFileName(@"AvaCompanies.cbd");
                textBoxNameNew.SelectAll();
            }
            // These types start with an empty field and a project-folder caption; other types
            // besides ContactDb keep the designer texts.
            if (_initialBt == BackupType.AvaAltImport || _initialBt==BackupType.ProjectFiles || _initialBt == BackupType.ProjectFilesSiGe)
            {
                textBoxNameNew.Text = "";
                textBoxNameNew.SelectAll();
                titleLabel.Text = Resources.FormBackupRestoreSetName_ProjectName;
                Text = Resources.FormBackupRestoreSetName_SetProjectFolder;
            }
                
        }

        /// <summary>
        ///     Übernimmt den eingegebenen Namen und schließt das Formular
        /// </summary>
        private void SaveButtonClick(object sender, EventArgs e)
        {
            // The name is stored before the check, so an empty input leaves SelectedName empty,
            // IsCancelled still true and the form open. Whitespace-only input passes the check.
            _backUpRestoreFormCallback.SelectedName = textBoxNameNew.Text;
            if(string.IsNullOrEmpty(_backUpRestoreFormCallback.SelectedName))
            {
                FormUtils.ShowMessageBoxError(Resources.FormBackupRestoreSetName_NameCantBeEmpty);
                return;
            }
            _backUpRestoreFormCallback.IsCancelled = false;
            Close();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel and is the form's CancelButton, so
            // Escape runs this handler too.
            _backUpRestoreFormCallback.IsCancelled = true;
            Close();
        }
        private void InitializeComponent()
        {
            titleLabel = new Label();
            textBoxNameNew = new AbisTextBox();
            buttonOkay = new AvaButton();
            cancelButton = new AvaButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            titleLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            titleLabel.AutoSize = true;
            titleLabel.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            titleLabel.Location = new System.Drawing.Point(4, 41);
            titleLabel.Margin = new Padding(3, 0, 3, 0);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size(157, 15);
            titleLabel.TabIndex = 0;
            titleLabel.Text = "Name für Kontaktdatenbank";
            textBoxNameNew.Location = new System.Drawing.Point(4, 59);
            textBoxNameNew.Margin = new Padding(3, 3, 3, 3);
            textBoxNameNew.Name = "textBoxNameNew";
            textBoxNameNew.Size = new System.Drawing.Size(288, 24);
            textBoxNameNew.TabIndex = 1;
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(210, 115);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 4;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += SaveButtonClick;
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(316, 115);
            cancelButton.Name = "cancelButton";
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Abbrechen";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += CancelButtonClick;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(titleLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(textBoxNameNew, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonOkay, 0, 2);
            tableLayoutPanel1.Controls.Add(cancelButton, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(419, 142);
            tableLayoutPanel1.TabIndex = 6;
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(419, 142);
            ControlBox = false;
            this.Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBackupRestoreSetName";
            Text = "Neuen Dateinamen setzen";
            Load += FormBackupRestoreSetName_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;

        #endregion

        #region Steuerelemente
        private Label titleLabel;
        private AbisTextBox textBoxNameNew;
        private AvaButton buttonOkay;
        private AvaButton cancelButton;
        private TableLayoutPanel tableLayoutPanel1;
        #endregion
    }
}
