/*
 * A modal dialog lets the user pick a project in a tree browser and confirm it. The constructor
 * stores the file type and mode, builds the controls and hands the refresh button to the browser.
 * On Load, the mode sets the title and which controls stay, and the browser is then wired to the
 * search box, info panel, archive button and its events. Changing the selection enables OK, and a
 * double click presses it. After the dialog closes, callers read the path and names back from the
 * browser unless they set them first.
 */
namespace AVALibrary.ExchangeUi
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.FileOperations;
    using static LanbeVio.Logics.LogicProjectIndex;
    using LanbeVio.UiControls;
    using AVALibrary.Properties;

    public class FormProjectOpenDialog : AvaForm, ILoadOperation
    {
        private readonly AvaError _ae = new AvaError("Projekt öffnen...");
        private readonly FileType _pft;
        private readonly Mode _mode;
        private string _directoryPath;
        private string _fileName;

        private IContainer components;
        private AvaButton buttonRefreshProjects;
        private AvaButton buttonAbbrechen;
        private AvaButton buttonOK;
        private AvaButton buttonArchive;
        private AbisTextBox textboxSearch;
        private AvaButton buttonSuche;
        private TableLayoutPanel tableLayoutPanel;
        private ProjectShortInfo projectShortInfo1;
        private ProjectTreeBrowser projectTreeBrowser;
        private GroupBox groupBoxMengen;
        private RadioButton radioButtonMengeReplace;
        private RadioButton radioButtonMengeAddieren;
        /// <summary>
        /// Picks the title and layout in Load. OpenProject and MergeProject share values with
        /// ProjectOpen and ProjectMerge, so Load's checks match either name.
        /// </summary>
        public enum Mode
        {
            ProjectOpen,
            TemplateOpen,
            ProjectMerge,
            KkOpen,
            /// <summary>The names the main window uses.</summary>
            OpenProject = ProjectOpen,
            MergeProject = ProjectMerge,
        }

        public FormProjectOpenDialog(LanbeVio.DataControl dc, FileType pft, Mode mode) :
            base(dc, "WsFormProjectOpen", "220", false)
        {
            _pft = pft;
            _mode = mode;
            this.InitializeComponent();

            // Runs after InitializeComponent because the refresh button only exists from then on.
            this.DpiLayout.RegisterDpiAwareButtonImage(this.buttonRefreshProjects, new Size(16, 16));
            this.projectTreeBrowser.InitializeRefreshButton(this.buttonRefreshProjects);
        }

        public string DirectoryPath
        {
            // A value set by the caller wins; setting null falls back to the browser's current
            // directory.
            get => _directoryPath ?? this.projectTreeBrowser.DirectoryPath;
            set => _directoryPath = value;
        }

        public string FileName
        {
            // Example: a browser directory of C:\Projekte\Haus gives "Haus.ATX", the last path
            // segment with the extension replaced.
            get => _fileName ?? Path.ChangeExtension(Path.GetFileName(this.projectTreeBrowser.DirectoryPath), ".ATX");
            set => _fileName = value;
        }

        public string LvName => this.projectTreeBrowser.LvName;
        public string SelectedProjectPath => this.projectTreeBrowser.SelectedProjectPath;
        public string ProjectName => this.projectTreeBrowser.ProjectName;
        public event EventHandler UpdateRecentProjects;

        /// <summary>
        /// Addieren starts checked, so this is true unless the user picks Ersetzen, even in modes
        /// where the group box is removed.
        /// </summary>
        public bool AddMenge => this.radioButtonMengeAddieren.Checked;

        private void FormProjectOpenDialog_Load(object sender, EventArgs e)
        {
            if (_mode == Mode.ProjectMerge)
            {
                this.Text = Resources.FormProjectOpenDialog_TitleOpenProjectMerge;

                // Merge mode drops the archive button, then moves the quantity group into row 1
                // spanning rows 1–2 to fill the freed cell.
                this.tableLayoutPanel.Controls.Remove(this.buttonArchive);
                this.tableLayoutPanel.SetRow(this.groupBoxMengen, 1);
                this.tableLayoutPanel.SetRowSpan(this.groupBoxMengen, 2);
            }
            else if (_mode == Mode.TemplateOpen)
            {
                this.Text = Resources.FormProjectOpenDialog_TitleOpenTemplate;

                this.tableLayoutPanel.Controls.Remove(this.buttonArchive);
                this.tableLayoutPanel.Controls.Remove(this.groupBoxMengen);
            }
            else if (_mode == Mode.KkOpen)
            {
                this.Text = Resources.FormProjectOpenDialog_TitleAddToKostenkontrolle;

                this.tableLayoutPanel.Controls.Remove(this.buttonArchive);
                this.tableLayoutPanel.Controls.Remove(this.groupBoxMengen);
            }
            else
            {
                this.tableLayoutPanel.Controls.Remove(this.groupBoxMengen);
            }

            // This wiring happens in Load rather than the constructor, so it uses Dc's
            // configuration as it is when the dialog opens.
            this.projectTreeBrowser.InitializeControl(base.Dc, _pft, _ae, base.Dc.ConfigPrg.EnableMultipleProjectPaths);
            this.projectTreeBrowser.InitializeProjectShortInfo(this.projectShortInfo1);
            this.projectTreeBrowser.InitializeSearchBar(this.textboxSearch, this.buttonSuche);
            this.projectTreeBrowser.InitializeArchive(this.buttonArchive);
            this.projectTreeBrowser.SelectedProjectChanged += this.ProjectTreeBrowserOnSelectedProjectChanged;
            // This adds the delegate UpdateRecentProjects holds right now, so only handlers
            // subscribed before Load are forwarded; if it is null, nothing is added.
            this.projectTreeBrowser.UpdateRecentProjects += this.UpdateRecentProjects;
            this.projectTreeBrowser.NodeDoubleClick += this.ProjectTreeBrowserOnNodeDoubleClick;
        }

        private void ProjectTreeBrowserOnSelectedProjectChanged(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = this.projectTreeBrowser.SelectedItemExists;
        }

        private void ProjectTreeBrowserOnNodeDoubleClick(object sender, EventArgs e)
        {
            this.buttonOK.PerformClick();
        }

        private void FormProjectOpenDialog_Shown(object sender, EventArgs e)
        {
            this.textboxSearch.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no file at FileName and nothing selected, OK first runs the search, which may
            // produce a selection.
            if (!File.Exists(this.FileName) && !this.projectTreeBrowser.SelectedItemExists)
            {
                this.buttonSuche.PerformClick();
            }

            // Without a selection, the dialog stays open and DialogResult is left unchanged.
            if (!this.projectTreeBrowser.SelectedItemExists)
            {
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check avoids
            // disposing nothing.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOK = new AvaButton();
            this.buttonAbbrechen = new AvaButton();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.textboxSearch = new AbisTextBox();
            this.buttonSuche = new AvaButton();
            this.buttonArchive = new AvaButton();
            this.buttonRefreshProjects = new AvaButton();
            this.projectTreeBrowser = new ProjectTreeBrowser();
            this.projectShortInfo1 = new ProjectShortInfo();
            this.groupBoxMengen = new GroupBox();
            this.radioButtonMengeReplace = new RadioButton();
            this.radioButtonMengeAddieren = new RadioButton();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxMengen.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Anchor = AnchorStyles.Right;
            this.buttonOK.Location = new Point(225, 432);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "Okay";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += this.buttonOK_Click;
            //
            // buttonAbbrechen
            //
            this.buttonAbbrechen.Anchor = AnchorStyles.Right;
            this.buttonAbbrechen.DialogResult = DialogResult.Cancel;
            this.buttonAbbrechen.Location = new Point(331, 432);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.TabIndex = 4;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.textboxSearch, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOK, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.buttonAbbrechen, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.buttonSuche, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonArchive, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.projectTreeBrowser, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.projectShortInfo1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxMengen, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonRefreshProjects, 2, 3);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new Size(434, 458);
            this.tableLayoutPanel.TabIndex = 4;
            //
            // textboxSearch
            //
            this.textboxSearch.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.tableLayoutPanel.SetColumnSpan(this.textboxSearch, 2);
            this.textboxSearch.Location = new Point(3, 3);
            this.textboxSearch.Name = "textboxSearch";
            this.textboxSearch.Size = new Size(322, 24);
            this.textboxSearch.TabIndex = 1;
            //
            // buttonSuche
            //
            this.buttonSuche.Location = new Point(331, 3);
            this.buttonSuche.Name = "buttonSuche";
            this.buttonSuche.Anchor = AnchorStyles.Right;
            this.buttonSuche.TabIndex = 2;
            this.buttonSuche.Text = "Suchen";
            this.buttonSuche.UseVisualStyleBackColor = true;
            //
            // buttonArchive
            //
            this.buttonArchive.Location = new Point(331, 32);
            this.buttonArchive.Name = "buttonArchive";
            this.buttonArchive.Anchor = AnchorStyles.Right;
            this.buttonArchive.TabIndex = 5;
            this.buttonArchive.TabStop = false;
            this.buttonArchive.Text = "Archivieren";
            this.buttonArchive.UseVisualStyleBackColor = true;
            //
            // buttonRefreshProjects
            //
            this.buttonRefreshProjects.Anchor = AnchorStyles.Right;
            this.buttonRefreshProjects.Image = Resources.refresh;
            this.buttonRefreshProjects.Name = "buttonRefreshProjects";
            this.buttonRefreshProjects.Role = ButtonRole.HeaderSmall;
            this.buttonRefreshProjects.TabIndex = 11;
            this.buttonRefreshProjects.TabStop = false;
            this.buttonRefreshProjects.UseVisualStyleBackColor = true;
            //
            // projectTreeBrowser
            //
            this.tableLayoutPanel.SetColumnSpan(this.projectTreeBrowser, 3);
            this.projectTreeBrowser.Dock = DockStyle.Fill;
            this.projectTreeBrowser.Location = new Point(5, 124);
            this.projectTreeBrowser.Margin = new Padding(5, 3, 5, 3);
            this.projectTreeBrowser.Name = "projectTreeBrowser";
            this.projectTreeBrowser.Size = new Size(424, 302);
            this.projectTreeBrowser.TabIndex = 6;
            //
            // projectShortInfo1
            //
            this.tableLayoutPanel.SetColumnSpan(this.projectShortInfo1, 2);
            this.projectShortInfo1.Dock = DockStyle.Fill;
            this.projectShortInfo1.Location = new Point(5, 32);
            this.projectShortInfo1.Margin = new Padding(5, 3, 5, 3);
            this.projectShortInfo1.Name = "projectShortInfo1";
            this.tableLayoutPanel.SetRowSpan(this.projectShortInfo1, 3);
            this.projectShortInfo1.Size = new Size(318, 86);
            this.projectShortInfo1.TabIndex = 7;
            //
            // groupBoxMengen
            //
            this.groupBoxMengen.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.groupBoxMengen.Controls.Add(this.radioButtonMengeReplace);
            this.groupBoxMengen.Controls.Add(this.radioButtonMengeAddieren);
            this.groupBoxMengen.Location = new Point(331, 61);
            this.groupBoxMengen.Name = "groupBoxMengen";
            this.groupBoxMengen.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxMengen.Size = new Size(98, 57);
            this.groupBoxMengen.TabIndex = 10;
            this.groupBoxMengen.TabStop = false;
            this.groupBoxMengen.Text = "Mengen";
            //
            // radioButtonMengeReplace
            //
            this.radioButtonMengeReplace.AutoSize = true;
            this.radioButtonMengeReplace.Location = new Point(10, 37);
            this.radioButtonMengeReplace.Name = "radioButtonMengeReplace";
            this.radioButtonMengeReplace.Size = new Size(68, 19);
            this.radioButtonMengeReplace.TabIndex = 9;
            this.radioButtonMengeReplace.Text = "Ersetzen";
            this.radioButtonMengeReplace.UseVisualStyleBackColor = true;
            //
            // radioButtonMengeAddieren
            //
            this.radioButtonMengeAddieren.AutoSize = true;
            this.radioButtonMengeAddieren.Checked = true;
            this.radioButtonMengeAddieren.Location = new Point(10, 15);
            this.radioButtonMengeAddieren.Name = "radioButtonMengeAddieren";
            this.radioButtonMengeAddieren.Size = new Size(73, 19);
            this.radioButtonMengeAddieren.TabIndex = 8;
            this.radioButtonMengeAddieren.TabStop = true;
            this.radioButtonMengeAddieren.Text = "Addieren";
            this.radioButtonMengeAddieren.UseVisualStyleBackColor = true;
            //
            // FormProjectOpenDialog
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbrechen;
            this.ClientSize = new Size(434, 458);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimumSize = new Size(322, 379);
            this.Name = "FormProjectOpenDialog";
            this.Text = "Projekt öffnen ...";
            this.Load += this.FormProjectOpenDialog_Load;
            this.Shown += this.FormProjectOpenDialog_Shown;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBoxMengen.ResumeLayout(false);
            this.groupBoxMengen.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This explicit implementation lets ILoadOperation callers show the form modally through
        /// the base ShowDialog.
        /// </summary>
        DialogResult ILoadOperation.ShowDialog()
        {
            return base.ShowDialog();
        }
    }
}
