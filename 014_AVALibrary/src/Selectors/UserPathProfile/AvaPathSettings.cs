/*
 * Shows the directories of the selected user path profile in a grid and lets the user change the
 * editable ones, either one at a time through a folder dialog or all together under a chosen base
 * directory. After construction, InitializeAvaPathSettings must be called: it stores the data
 * control and the system config, sets up the grid columns and hands the config to the profile
 * combo box. That combo box's ValueChanged handler stores the chosen profile name and rebuilds the
 * grid. Every edit is written straight into the selected profile inside _sysConfig's collection,
 * and IsDirty compares that collection and name against _dc.ConfigSys. The mode decides which rows
 * appear and whether changeable rows become clickable.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.Config.Datatypes.UserPathProfile;

using AVALibrary.RichTextEdit;

namespace AVALibrary.Selectors.UserPathProfile
{
    public class AvaPathSettings : AvaUserControl
    {
        /// <summary>
        /// Supplies the home path and the grid's table source, and its ConfigSys is the baseline
        /// that IsDirty compares against.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// Configuration being edited; SetNewPath and SetGlobalPath write into the profile in its
        /// UppCollection named by SelectedUserPathProfile.
        /// </summary>
        private LanbeVio.Config.SystemConfig _sysConfig;

        private ControlMode _mode;
        /// <summary>
        /// View modes only display paths, while Edit modes make changeable rows clickable; the Main
        /// modes add seven rows that the SiGe modes leave out. Each alias shares its value with a
        /// base member, so code cannot tell GuiAndIni from PathSelection.
        /// </summary>
        public enum ControlMode
        {
            MainView, MainEdit, SiGeView, SiGeEdit,
            /// <summary>The names the callers use: the main program edits its paths in the dialog and the INI file,</summary>
            GuiAndIni = MainEdit,
            PathSelection = MainEdit,
            /// <summary>the other programs edit them in the dialog only.</summary>
            GuiPortable = SiGeEdit,
            Global = SiGeEdit
        }

        private bool _checkBoxAlternativeProjectsVisible;
        /// <summary>
        /// Set this before InitializeAvaPathSettings, because that method reads the flag once to
        /// decide whether to collapse the bottom row.
        /// </summary>
        public bool CheckBoxAlternativeProjectsVisible
        {
            get => _checkBoxAlternativeProjectsVisible;
            set
            {
                _checkBoxAlternativeProjectsVisible = value;
                checkBoxMultipleProjectPaths.Visible = value;
            }
        }

        private bool _buttonSetPathGlobalVisible;
        /// <summary>
        /// Like CheckBoxAlternativeProjectsVisible, this is read once by InitializeAvaPathSettings
        /// to decide the height of the bottom row.
        /// </summary>
        public bool ButtonSetPathGlobalVisible
        {
            get => _buttonSetPathGlobalVisible;
            set
            {
                _buttonSetPathGlobalVisible = value;
                buttonSetPathGlobal.Visible = value;
            }
        }

        /// <summary>
        /// Has no backing field; it reads and writes the check box directly.
        /// </summary>
        public bool CheckBoxAlternativeProjectsChecked
        {
            get => checkBoxMultipleProjectPaths.Checked;
            set => checkBoxMultipleProjectPaths.Checked = value;
        }

        /// <summary>
        /// True when the edited profile collection differs from ConfigSys's or another profile is
        /// selected; only usable after InitializeAvaPathSettings, since both fields are null before
        /// it.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return !_dc.ConfigSys.UppCollection.IsEqual(_sysConfig.UppCollection) ||
                        _sysConfig.SelectedUserPathProfile != _dc.ConfigSys.SelectedUserPathProfile;
            }
        }


        public AvaPathSettings()
        {
            InitializeComponent();
        }


        public void InitializeAvaPathSettings(DataControl dc, LanbeVio.Config.SystemConfig sysConfig, ControlMode mode, bool showProfileSelector)
        {
            _dc = dc;
            _sysConfig = sysConfig;
            _mode = mode;

            // Sets the label's and the combo box's visibility in one chained assignment.
            labelUserProfile.Visible = comboBoxUserPathProfile.Visible = showProfileSelector;
            if (!showProfileSelector)
            {
                // Height 0 collapses the label and combo row so the grid moves to the top.
                tableLayoutPanel1.RowStyles[0].Height = 0;
            }

            InitDataGridPath();

            // Passes null as the initial profile when the selected name is not in the collection.
            comboBoxUserPathProfile.InitializeComboBoxUserProfile(_dc,
                                                                    _sysConfig,
                                                                    _sysConfig.UppCollection.Contains(_sysConfig.SelectedUserPathProfile) ?
                                                                        _sysConfig.UppCollection[_sysConfig.SelectedUserPathProfile] : null);

            // Row 2 holds the base-path button and the check box; it is collapsed only if both are
            // hidden at this moment, and setting the properties later does not bring it back.
            if (!ButtonSetPathGlobalVisible && !CheckBoxAlternativeProjectsVisible)
            {
                tableLayoutPanel1.RowStyles[2].Height = 0;
            }
        }


        private void InitDataGridPath()
        {
            // Defines the grid's three columns; the hidden bool column Changeable is later read by
            // the click and binding handlers.
            dataGridView.InitDataTable(_dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns(["Name", "Pfad", new Tuple<string, Type>("Changeable", typeof(bool))]);

            dataGridView.SetColumn("Name", Properties.Resources.AvaPathSettings_ColName, AvaDataType.None,
                                    ["3D-Massenberechnung",
                                     "Baukostenindex"], false, true, false);

            dataGridView.SetColumn("Pfad", Properties.Resources.AvaPathSettings_ColPfad, AvaDataType.None, 70, true, true, false, false);

            dataGridView.SetHiddenColumn("Changeable");

            dataGridView.SetSingleSelect("Name", true);
        }


        /// <summary>
        /// Rebuilds every row from the currently selected profile inside BeginLoadData/EndLoadData.
        /// Fixed paths such as program, home, backup, config, work and the INI file are never
        /// changeable. In SiGe modes the grid gets 12 rows (5 + 4 + 3); the Main modes add 7 more,
        /// for 19.
        /// </summary>
        private void FillDataGridPath()
        {
            dataGridView.DataTable.Rows.Clear();

            dataGridView.DataTable.BeginLoadData();
            var upp = _sysConfig.UppCollection[_sysConfig.SelectedUserPathProfile];

            AddNewRowPath("Programm", AppDomain.CurrentDomain.BaseDirectory, false);
            AddNewRowPath("Home", _dc.ConfigSys.PathHome, false);
            AddNewRowPath("Sicherung", LanbeVio.Globals.PathBackup, false);
            AddNewRowPath("Projekte", upp.PathProjects, true);
            AddNewRowPath("Texte", upp.PathTexts, true);

            if ((_mode == ControlMode.MainView) ||
                (_mode == ControlMode.MainEdit))
            {
                AddNewRowPath("Preise", upp.PathPrices, true);
                AddNewRowPath("Elemente", upp.PathElements, true);
                AddNewRowPath("3D-Massenberechnung", upp.PathQuantityComputation, true);
                AddNewRowPath("Kalkulation", upp.PathCalculation, true);
                AddNewRowPath("Baukostenindex", upp.PathBKindex, true);
                AddNewRowPath("Vorlagen", upp.PathTemplates, true);
            }

            AddNewRowPath("Firmen", upp.PathCompanies, true);
            AddNewRowPath("Ressourcen", upp.PathResources, true);
            AddNewRowPath("SiGe-Plan", upp.PathSecHealth, true);
            AddNewRowPath("Archiv", upp.PathArchive, true);

            if ((_mode == ControlMode.MainView) ||
                (_mode == ControlMode.MainEdit))
            {
                AddNewRowPath("Schriftverkehr", upp.PathWritings, true);
            }

            AddNewRowPath("Config", LanbeVio.Globals.PathLocal, false);
            AddNewRowPath("Work", LanbeVio.Globals.PathWork, false);

            // The INI file is always looked for directly in ConfigSys's home directory.
            AddNewRowPath("ABIS.INI", Path.Combine(_dc.ConfigSys.PathHome, "ABIS.ini"), false);
            dataGridView.DataTable.EndLoadData();
        }


        private void AddNewRowPath(string name, string path, bool changeable)
        {
            DataRow row = dataGridView.DataTable.NewRow();
            row["Name"] = name;
            row["Pfad"] = path;
            // The flag is true only when an Edit mode is active and the caller marked the row as
            // changeable, so in View modes every row is false.
            row["Changeable"] = (_mode == ControlMode.MainEdit || _mode == ControlMode.SiGeEdit) && changeable;

            dataGridView.DataTable.Rows.Add(row);
        }


        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row.
            if (e.RowIndex == -1)
            { return; }

            // Only the Pfad cell of a row flagged Changeable opens the dialog.
            if (!dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, ["Pfad"]) ||
                !(bool)dataGridView.Rows[e.RowIndex].Cells["Changeable"].Value)
            { return; }

            // A new dialog is created each time so that it opens at the path now shown in the
            // cell.
            ReinitFolderBrowserDialog(((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Value.ToString());

            if (folderBrowserDialogEx.ShowDialog() != DialogResult.OK)
            { return; }

            string newDirectory = folderBrowserDialogEx.DirectoryName;

            // The row's Name text must match a case in SetNewPath; a name with no case leaves the
            // profile unchanged, although the cell below still shows the new directory.
            SetNewPath(((DataGridView)sender).Rows[e.RowIndex].Cells["Name"].Value.ToString(), newDirectory);

            ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Value = newDirectory;
        }


        private void ReinitFolderBrowserDialog(string path)
        {
            // Replaces the field with a new dialog instance on each call.
            folderBrowserDialogEx = new FolderBrowserDialogEx
            { InitialDirectory = path };
        }


        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Replaces the Pfad cell of each changeable row with a button cell that carries the
            // same text, but only in Edit modes, so that editable paths look clickable.
            if (dataGridView.Rows.Count == 0)
            { return; }

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if ((_mode != ControlMode.MainView) &&
                    (_mode != ControlMode.SiGeView) &&
                     (bool)row.Cells["Changeable"].Value == true)
                {
                    DataGridViewButtonCell dgvBtn = new DataGridViewButtonCell { Value = dataGridView[dataGridView.GetColumn("Pfad").Index, row.Index].Value.ToString() };
                    row.Cells["Pfad"] = dgvBtn;
                }
            }
        }


        /// <summary>
        /// Maps a grid row name to the profile property it edits; names with no case are ignored.
        /// For example, the row 3D-Massenberechnung writes PathQuantityComputation.
        /// </summary>
        private void SetNewPath(string name, string newDirectoryPath)
        {
            var upp = _sysConfig.UppCollection[_sysConfig.SelectedUserPathProfile];

            switch (name)
            {
                case "Projekte":
                    upp.PathProjects = newDirectoryPath;
                    break;

                case "Texte":
                    upp.PathTexts = newDirectoryPath;
                    break;

                case "Preise":
                    upp.PathPrices = newDirectoryPath;
                    break;

                case "Elemente":
                    upp.PathElements = newDirectoryPath;
                    break;

                case "3D-Massenberechnung":
                    upp.PathQuantityComputation = newDirectoryPath;
                    break;

                case "Kalkulation":
                    upp.PathCalculation = newDirectoryPath;
                    break;

                case "Vorlagen":
                    upp.PathTemplates = newDirectoryPath;
                    break;

                case "Baukostenindex":
                    upp.PathBKindex = newDirectoryPath;
                    break;

                case "Firmen":
                    upp.PathCompanies = newDirectoryPath;
                    break;

                case "Ressourcen":
                    upp.PathResources = newDirectoryPath;
                    break;

                case "SiGe-Plan":
                    upp.PathSecHealth = newDirectoryPath;
                    break;

                case "Archiv":
                    upp.PathArchive = newDirectoryPath;
                    break;

                case "Schriftverkehr":
                    upp.PathWritings = newDirectoryPath;
                    break;
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Repaints the grid whenever the selected row changes.
            dataGridView.Refresh();
        }


        private void ComboBoxUserPathProfile_ValueChanged(object sender, EventArgsTyped<LanbeVio.Config.Datatypes.UserPathProfile.UserPathProfile> e)
        {
            // Stores the chosen profile's name first, because FillDataGridPath reads the selected
            // profile through that name.
            _sysConfig.SelectedUserPathProfile = comboBoxUserPathProfile.Value.Name;
            FillDataGridPath();
        }

        /// <summary>
        /// True when path1 is exactly the parent directory of path2, compared ignoring case.
        /// Example: with path1 C:\Data and path2 C:\Data\Texte, the parent has length 7, equal to
        /// path1's, and the first 7 characters match, so the result is true.
        /// </summary>
        private static bool GuessPathEquals(string path1, string path2)
        {
            return path1.Length == (Path.GetDirectoryName(path2) ?? "").Length
                    && path1.Equals(path2[..path1.Length], StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Scores how many global config paths sit directly inside checkDir's parent: projects add
        /// 5, texts add 7 and each other path adds 1. The candidate's own entry always matches, so
        /// the projects candidate starts at 5 and the texts candidate at 7.
        /// </summary>
        private Tuple<string, int> TryGuessGlobalPath(string checkDir)
        {
            int score = 0;
            var p = Path.GetDirectoryName(checkDir);
            if (GuessPathEquals(p, _sysConfig.PathArchive)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathBKindex)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathCompanies)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathElements)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathPrices)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathProjects)) score += 5;
            if (GuessPathEquals(p, _sysConfig.Path3dMassen)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathResources)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathSiGe)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathTemplates)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathCalculation)) score += 1;
            if (GuessPathEquals(p, _sysConfig.PathTexts)) score += 7;
            if (GuessPathEquals(p, _sysConfig.PathWritings)) score += 1;

            return new(checkDir, score);
        }

        /// <summary>
        /// Picks the best-scoring of three candidates; on a tie, OrderByDescending keeps the
        /// earlier one. A score above 5 is needed, so projects alone (5) falls back to the home
        /// path, while projects plus archive in the same base (6) returns that base.
        /// </summary>
        private string GuessGlobalPath()
        {
            Tuple<string, int>[] dirs = [
                TryGuessGlobalPath(_sysConfig.PathProjects),
                TryGuessGlobalPath(_sysConfig.PathTexts),
                TryGuessGlobalPath(_sysConfig.PathResources),
            ];

            var best = dirs.OrderByDescending(x => x.Item2).First();
            if (best.Item2 > 5) return Path.GetDirectoryName(best.Item1);
            else return _dc.ConfigSys.PathHome;
        }

        private void SetGlobalPath(string newGlobalPath)
        {
            var upp = _sysConfig.UppCollection[_sysConfig.SelectedUserPathProfile];
            // Each path becomes a subfolder of the chosen base; some folder names differ from the
            // grid row names, e.g. Massenberechnung, BkIndex, Sige and Schrift.
            upp.PathProjects = Path.Combine(newGlobalPath, "Projekte");
            upp.PathTexts = Path.Combine(newGlobalPath, "Texte");
            // The main-only paths are rewritten only in Main modes, while templates and writings
            // are rewritten in every mode.
            if (_mode == ControlMode.MainView || _mode == ControlMode.MainEdit)
            {
                upp.PathPrices = Path.Combine(newGlobalPath, "Preise");
                upp.PathElements = Path.Combine(newGlobalPath, "Elemente");
                upp.PathQuantityComputation = Path.Combine(newGlobalPath, "Massenberechnung");
                upp.PathCalculation = Path.Combine(newGlobalPath, "Kalkulation");
                upp.PathBKindex = Path.Combine(newGlobalPath, "BkIndex");
            }
            upp.PathTemplates = Path.Combine(newGlobalPath, "Vorlagen");
            upp.PathCompanies = Path.Combine(newGlobalPath, "Firmen");
            upp.PathResources = Path.Combine(newGlobalPath, "Ressourcen");
            upp.PathSecHealth = Path.Combine(newGlobalPath, "Sige");
            upp.PathArchive = Path.Combine(newGlobalPath, "Archiv");
            upp.PathWritings = Path.Combine(newGlobalPath, "Schrift");

            // Refills the grid so that the rows show the new values.
            FillDataGridPath();
        }

        private void buttonSetPathGlobal_Click(object sender, EventArgs e)
        {
            // The dialog starts at the guessed base directory; cancelling leaves the profile
            // untouched.
            ReinitFolderBrowserDialog(GuessGlobalPath());

            if (folderBrowserDialogEx.ShowDialog() != DialogResult.OK)
            { return; }

            string newGlobalPath = folderBrowserDialogEx.DirectoryName;

            SetGlobalPath(newGlobalPath);
        }

        private void AvaPathSettings_Load(object sender, EventArgs e)
        {

        }

        #region DESIGNER METHODS

        private IContainer components;
        private ComboBoxUserPathProfile comboBoxUserPathProfile;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelUserProfile;
        private FolderBrowserDialogEx folderBrowserDialogEx;
        private CheckBox checkBoxMultipleProjectPaths;
        private AvaDataGridView dataGridView;
        AvaButton buttonSetPathGlobal;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has four columns and three rows: row 0 holds the label and the combo box, row
        /// 1 the grid across all columns, and row 2 the button and the check box.
        /// InitializeAvaPathSettings collapses these rows by index.
        /// </summary>
        private void InitializeComponent()
        {
            labelUserProfile = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            checkBoxMultipleProjectPaths = new CheckBox();
            comboBoxUserPathProfile = new ComboBoxUserPathProfile();
            dataGridView = new AvaDataGridView();
            buttonSetPathGlobal = new AvaButton();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // labelUserProfile
            // 
            labelUserProfile.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelUserProfile, 2);
            labelUserProfile.Dock = DockStyle.Fill;
            labelUserProfile.Location = new Point(247, 3);
            labelUserProfile.Margin = new Padding(3);
            labelUserProfile.Name = "labelUserProfile";
            labelUserProfile.Size = new Size(84, 26);
            labelUserProfile.TabIndex = 17;
            labelUserProfile.Text = "Pfad-Profil: ";
            labelUserProfile.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 222F));
            tableLayoutPanel1.Controls.Add(checkBoxMultipleProjectPaths, 2, 2);
            tableLayoutPanel1.Controls.Add(comboBoxUserPathProfile, 3, 0);
            tableLayoutPanel1.Controls.Add(labelUserProfile, 1, 0);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonSetPathGlobal, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(556, 498);
            tableLayoutPanel1.TabIndex = 18;
            // 
            // checkBoxMultipleProjectPaths
            // 
            checkBoxMultipleProjectPaths.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(checkBoxMultipleProjectPaths, 2);
            checkBoxMultipleProjectPaths.Anchor = AnchorStyles.Left;
            checkBoxMultipleProjectPaths.Location = new Point(286, 470);
            checkBoxMultipleProjectPaths.Margin = new Padding(2);
            checkBoxMultipleProjectPaths.Name = "checkBoxMultipleProjectPaths";
            checkBoxMultipleProjectPaths.Size = new Size(268, 26);
            checkBoxMultipleProjectPaths.TabIndex = 19;
            checkBoxMultipleProjectPaths.Text = "Alternative Projektpfade immer anzeigen";
            checkBoxMultipleProjectPaths.UseVisualStyleBackColor = true;
            checkBoxMultipleProjectPaths.Visible = false;
            // 
            // comboBoxUserPathProfile
            // 
            comboBoxUserPathProfile.Dock = DockStyle.Fill;
            comboBoxUserPathProfile.Location = new Point(338, 3);
            comboBoxUserPathProfile.Margin = new Padding(3, 3, 3, 3);
            comboBoxUserPathProfile.Name = "comboBoxUserPathProfile";
            comboBoxUserPathProfile.Size = new Size(214, 26);
            comboBoxUserPathProfile.TabIndex = 16;
            comboBoxUserPathProfile.Value = null;
            comboBoxUserPathProfile.ValueChanged += ComboBoxUserPathProfile_ValueChanged;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dataGridView, 4);
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(3, 35);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowHeadersWidth = 62;
            dataGridView.RowTemplate.Height = 24;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(550, 430);
            dataGridView.TabIndex = 15;
            dataGridView.VirtualMode = true;
            dataGridView.SelectedRowChanged += dataGridView_SelectionChanged;
            dataGridView.CellContentClick += dataGridView_CellContentClick;
            dataGridView.DataBindingComplete += dataGridView_DataBindingComplete;
            // 
            // buttonSetPathGlobal
            // 
            buttonSetPathGlobal.Location = new Point(4, 471);
            buttonSetPathGlobal.Margin = new Padding(3, 3, 3, 3);
            buttonSetPathGlobal.MaximumSize = new Size(0, 0);
            buttonSetPathGlobal.Name = "buttonSetPathGlobal";
            buttonSetPathGlobal.Role = ButtonRole.Secondary;
            buttonSetPathGlobal.Anchor = AnchorStyles.Left;
            buttonSetPathGlobal.TabIndex = 20;
            buttonSetPathGlobal.Text = "Basisverzeichnispfad setzen";
            buttonSetPathGlobal.UseVisualStyleBackColor = true;
            buttonSetPathGlobal.Click += buttonSetPathGlobal_Click;
            // 
            // AvaPathSettings
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "AvaPathSettings";
            Size = new Size(556, 498);
            Load += AvaPathSettings_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }

        #endregion DESIGNER METHODS
    }
}
