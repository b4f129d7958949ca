/*
 * Offers two ways in. HandleProjectClosing is a static gate before closing: it lets FileHandler
 * settle a changed project first and opens the dialog only when that call asks for a save under a
 * name. In the dialog, ProjectTreeBrowser fills the project and LV combos from the project paths,
 * and buttonOK_Click saves asynchronously. The _saving flag links the click to FormClosing: while
 * a save is awaited, closing is refused, so the dialog stays open until the save returns.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using static LanbeVio.Logics.LogicProjectIndex;

namespace AVALibrary.ExchangeUi
{
    /// <summary>
    /// Saves the open project under a project and LV name that are typed or picked from the
    /// existing projects of the project path; also decides what happens to a changed project
    /// before it is closed.
    /// </summary>
    public class FormProjectSaveDialog : AvaForm
    {
        private readonly ProjectName _projectId;
        private readonly IAbrechnungCommands _abre;
        private readonly FileType _fileType;
        /// <summary>
        /// Given to the tree browser for its errors; the save itself reports into a collector of
        /// its own.
        /// </summary>
        private readonly AvaError _ae = new("Projekt speichern");
        /// <summary>
        /// Set from just before the save until it finishes; it blocks both a second click and
        /// closing.
        /// </summary>
        private bool _saving;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private ProjectTreeBrowser projectTreeBrowser;
        private Label labelProject;
        private Label labelLv;
        private ComboBox comboBoxProject;
        private ComboBox comboBoxLv;
        private Button buttonOK;
        private Button buttonCancel;

        public FormProjectSaveDialog(DataControl dc, ProjectName projectId, IAbrechnungCommands abre, FileType fileType)
            : base(dc, "WsFormProjectSave", "221", false)
        {
            _projectId = projectId;
            _abre = abre;
            _fileType = fileType;
            InitializeComponent();
        }

        public event EventHandler UpdateRecentProjects;

        /// <summary>
        /// Before a project is closed: a changed project is saved, discarded or the close is
        /// cancelled as the user answers; a project without a proper name is saved through this
        /// dialog. True when the project may be closed.
        /// </summary>
        public static bool HandleProjectClosing(DataControl dc, FileType fileType, IAbrechnungCommands abre)
        {
            // With no open project there is nothing to save, so closing is allowed.
            if (dc.Project == null)
                return true;

            var ae = new AvaError("Projekt schließen");
            // Three outcomes: null means the save failed and closing is refused, true means the
            // project may close, false means the save-as dialog decides.
            var result = FileHandler.CloseDirtyProject(dc, dc.Project, abre, ae);
            if (result == null)
            {
                ae.ShowReportWhenError(dc, "Das Projekt wurde nicht gespeichert.", false);
                return false;
            }

            if (result == true)
                return true;

            using var dialog = new FormProjectSaveDialog(dc, dc.Project.Id, abre, fileType);
            // Closing is allowed only when the dialog saved; cancelling keeps the project open.
            return dialog.ShowDialog() == DialogResult.OK;
        }

        private void FormProjectSaveDialog_Load(object sender, EventArgs e)
        {
            projectTreeBrowser.InitComboboxControls(comboBoxProject, comboBoxLv);
            projectTreeBrowser.InitializeControl(Dc, _fileType, _ae, Dc.ConfigPrg.EnableMultipleProjectPaths);
            projectTreeBrowser.UpdateRecentProjects += (s, args) => UpdateRecentProjects?.Invoke(s, args);
            if (_projectId != null)
            {
                // Fills the combo only when the browser left it empty, so the browser's selection
                // wins.
                if (string.IsNullOrEmpty(comboBoxProject.Text))
                    comboBoxProject.Text = _projectId.Name ?? "";
                // The default LV name is not prefilled, so the user has to enter a real LV name.
                if (string.IsNullOrEmpty(comboBoxLv.Text) && _projectId.LeistungsverzeichnisName != VersionSpecific.DefaultLvName)
                    comboBoxLv.Text = _projectId.LeistungsverzeichnisName ?? "";
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            // Ignores a second click or Enter press that arrives while a save is awaited.
            if (_saving)
                return;

            // Trimmed, so names of blanks only count as empty and are rejected.
            var name = comboBoxProject.Text.Trim();
            var lv = comboBoxLv.Text.Trim();
            if (name.Length == 0 || lv.Length == 0)
            {
                FormUtils.ShowMessageBoxWarning("Bitte geben Sie einen Projekt- und einen LV-Namen ein.");
                return;
            }

            var target = new ProjectName
            {
                Name = name,
                LeistungsverzeichnisName = lv,
                AvaProjectPath = projectTreeBrowser.SelectedProjectPath
            };

            _saving = true;
            buttonOK.Enabled = false;
            try
            {
                var ae = new AvaError("Projekt speichern");
                var saved = await FileHandler.SaveProjectAs(Dc, target, _abre, ae);
                // The form may have been disposed during the await; no control is touched after
                // that.
                if (IsDisposed)
                    return;
                // An error report or a false result keeps the dialog open for another try.
                if (!ae.ShowReportWhenError(Dc, "Fehler beim Speichern des Projekts", false) || !saved)
                    return;

                UpdateRecentProjects?.Invoke(this, EventArgs.Empty);
                // Mono asks FormClosing at once when the result is set, so the guard ends first
                _saving = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            finally
            {
                // Cleared on every path, so a failed save leaves the button usable for a retry.
                _saving = false;
                if (!IsDisposed)
                    buttonOK.Enabled = true;
            }
        }

        private void FormProjectSaveDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While saving, every close is refused, including the Cancel button and Escape.
            if (_saving)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel = new TableLayoutPanel();
            projectTreeBrowser = new ProjectTreeBrowser();
            labelProject = new Label();
            labelLv = new Label();
            comboBoxProject = new ComboBox();
            comboBoxLv = new ComboBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Controls.Add(projectTreeBrowser, 0, 0);
            tableLayoutPanel.SetColumnSpan(projectTreeBrowser, 4);
            tableLayoutPanel.Controls.Add(labelProject, 0, 1);
            tableLayoutPanel.Controls.Add(comboBoxProject, 1, 1);
            tableLayoutPanel.Controls.Add(labelLv, 0, 2);
            tableLayoutPanel.Controls.Add(comboBoxLv, 1, 2);
            tableLayoutPanel.Controls.Add(buttonOK, 2, 2);
            tableLayoutPanel.Controls.Add(buttonCancel, 3, 2);

            projectTreeBrowser.Dock = DockStyle.Fill;
            projectTreeBrowser.Name = "projectTreeBrowser";

            labelProject.Anchor = AnchorStyles.Left;
            labelProject.AutoSize = true;
            labelProject.Text = "Projekt:";
            labelLv.Anchor = AnchorStyles.Left;
            labelLv.AutoSize = true;
            labelLv.Text = "LV:";

            comboBoxProject.Dock = DockStyle.Fill;
            comboBoxProject.Name = "comboBoxProject";
            comboBoxLv.Dock = DockStyle.Fill;
            comboBoxLv.Name = "comboBoxLv";

            buttonOK.Dock = DockStyle.Fill;
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "Speichern";
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Abbrechen";

            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(640, 480);
            Controls.Add(tableLayoutPanel);
            Name = "FormProjectSaveDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Projekt speichern unter";
            Load += FormProjectSaveDialog_Load;
            FormClosing += FormProjectSaveDialog_FormClosing;
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
