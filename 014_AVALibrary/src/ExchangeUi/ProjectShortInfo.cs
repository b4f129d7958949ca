/*
 * A WinForms control that shows short details for a selected project item: one or two name lines,
 * the last-write date of the item's folder, and a third line computed in the background.
 * SetInfoProject fills the quick lines and copies the path and names into fields. It then starts
 * the BackgroundWorker, whose DoWork builds an AdditionalProjectInfo from those fields.
 * RunWorkerCompleted then writes Line3 on the UI thread. SetEmpty hides all lines and shows a
 * resource-text placeholder instead.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AVALibrary.Properties;
using LanbeVio.UiControls;
using static LanbeVio.Logics.LogicProjectIndex;

namespace AVALibrary.ExchangeUi
{
    public class ProjectShortInfo : AvaUserControl
    {
        readonly Label _emptyInfoLabel;
        string _projectPath;
        string _projectName;
        string _lvName;
        AdditionalProjectInfo? _additionalContent;

        private IContainer components;
        private GroupBox InformationenGroupBox;
        private Panel panelInfo;
        private TableLayoutPanel tableLayoutPanelInfo;
        private Label ZuletztBearbeitetLabel;
        private Label Line2;
        private Label Line1;
        private Label Line3;
        private BackgroundWorker bgWorker;

        public ProjectShortInfo()
        {
            InitializeComponent();
            // The placeholder goes in row 4, the fifth row, which InitializeComponent declares but
            // leaves unused after rows 0–3.
            _emptyInfoLabel = new Label { AutoSize = true, Dock = DockStyle.Fill, Text = new ComponentResourceManager(typeof(ProjectShortInfo)).GetString("EmptyInfoText"), Padding = new Padding(3) };
            tableLayoutPanelInfo.Controls.Add(_emptyInfoLabel, 0, 4);
            // Starting empty keeps the designer's placeholder texts "1.", "2." and "3." from ever
            // showing.
            SetEmpty();
        }

        public void SetEmpty()
        {
            Line1.Text = "";
            Line1.Visible = Line2.Visible = Line3.Visible = ZuletztBearbeitetLabel.Visible = false;
            _emptyInfoLabel.Visible = true;
            _emptyInfoLabel.BringToFront();
            Line2.Text = "";
            Line3.Text = "";
            ZuletztBearbeitetLabel.Text = "";
            // Scrolling back to the top means the next content does not open part-way down the
            // panel.
            panelInfo.AutoScrollPosition = Point.Empty;
        }

        public void SetInfoProject(FileItem selectedItem, string projectPath)
        {
            if (selectedItem is null)
            {
                SetEmpty();
                return;
            }
            _emptyInfoLabel.Visible = false;
            Line1.Visible = Line2.Visible = Line3.Visible = ZuletztBearbeitetLabel.Visible = true;
            panelInfo.AutoScrollPosition = Point.Empty;
            // Level-0 items show only LvName. Deeper items show the project name with LvName below
            // it.
            if (selectedItem.Level == 0)
            {
                Line1.Text = selectedItem.LvName;
                Line2.Text = "";
            }
            else
            {
                Line1.Text = selectedItem.ProjectName;
                Line2.Text = selectedItem.LvName;
            }
            try
            {
                // The date comes from the directory part of the item's Name under projectPath. For
                // example, "sub/x.dat" gives projectPath/sub. A bare file name gives an empty
                // part, so projectPath itself is used. Any exception shows the not-available text.
                ZuletztBearbeitetLabel.Text = string.Format(Resources.ProjectShortInfo_LabelLastEdited, 
                    Directory.GetLastWriteTime(
                        Path.Combine(projectPath, Path.GetDirectoryName(selectedItem.Name) ?? string.Empty)).ToShortDateString()
                    );
            }
            catch
            {
                ZuletztBearbeitetLabel.Text = Resources.ProjectShortInfo_DateNotAvailable;
            }
            // DoWork reads these fields on the worker thread, so they must be set before
            // RunWorkerAsync.
            _projectPath = projectPath;
            _projectName = selectedItem.ProjectName;
            _lvName = selectedItem.LvName;
            // RunWorkerAsync throws while the worker is busy. Pumping messages lets the previous
            // run finish and its completion handler run first.
            while (bgWorker.IsBusy)
            {
                Application.DoEvents();
            }
            bgWorker.RunWorkerAsync();
        }

        private void bgWorker_DoWork(object? sender, DoWorkEventArgs e)
        {
            _additionalContent = new AdditionalProjectInfo(_projectPath, _projectName, _lvName);
        }

        private void bgWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            // On an error or a missing result, Line3 is cleared. A count of zero also leaves it
            // blank.
            if (e.Error != null || _additionalContent is null)
            {
                Line3.Text = "";
                return;
            }
            Line3.Text = _additionalContent.SpiegelBieterCount == 0
                ? ""
                : string.Format("{0} Bieter im Preisspiegel", _additionalContent.SpiegelBieterCount);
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
            InformationenGroupBox = new GroupBox();
            panelInfo = new Panel();
            tableLayoutPanelInfo = new TableLayoutPanel();
            ZuletztBearbeitetLabel = new Label();
            Line2 = new Label();
            Line1 = new Label();
            Line3 = new Label();
            bgWorker = new BackgroundWorker();
            InformationenGroupBox.SuspendLayout();
            panelInfo.SuspendLayout();
            tableLayoutPanelInfo.SuspendLayout();
            SuspendLayout();
            // 
            // InformationenGroupBox
            // 
            InformationenGroupBox.Controls.Add(panelInfo);
            InformationenGroupBox.Padding = new Padding(3);
            InformationenGroupBox.Dock = DockStyle.Fill;
            InformationenGroupBox.Location = new Point(0, 0);
            InformationenGroupBox.Margin = new Padding(6);
            InformationenGroupBox.Name = "InformationenGroupBox";
            InformationenGroupBox.Size = new Size(228, 97);
            InformationenGroupBox.TabIndex = 4;
            InformationenGroupBox.TabStop = false;
            InformationenGroupBox.Text = "Informationen";
            // 
            // ZuletztBearbeitetLabel
            // 
            ZuletztBearbeitetLabel.AutoSize = true;
            ZuletztBearbeitetLabel.Dock = DockStyle.Fill;
            ZuletztBearbeitetLabel.Margin = new Padding(3, 0, 3, 0);
            ZuletztBearbeitetLabel.Location = new Point(6, 62);
            ZuletztBearbeitetLabel.Name = "ZuletztBearbeitetLabel";
            ZuletztBearbeitetLabel.Size = new Size(92, 13);
            ZuletztBearbeitetLabel.TabIndex = 3;
            ZuletztBearbeitetLabel.Text = "Zuletzt bearbeitet:";
            // 
            // Line2
            // 
            Line2.AutoSize = true;
            Line2.Dock = DockStyle.Fill;
            Line2.Margin = new Padding(3, 0, 3, 0);
            Line2.Location = new Point(6, 33);
            Line2.Name = "Line2";
            Line2.Size = new Size(16, 13);
            Line2.TabIndex = 1;
            Line2.Text = "2.";
            // 
            // Line1
            // 
            Line1.AutoSize = true;
            Line1.Dock = DockStyle.Fill;
            Line1.Margin = new Padding(3, 0, 3, 0);
            Line1.Location = new Point(6, 20);
            Line1.Name = "Line1";
            Line1.Size = new Size(16, 13);
            Line1.TabIndex = 0;
            Line1.Text = "1.";
            // 
            // Line3
            // 
            Line3.AutoSize = true;
            Line3.Dock = DockStyle.Fill;
            Line3.Margin = new Padding(3, 0, 3, 0);
            Line3.Location = new Point(6, 46);
            Line3.Name = "Line3";
            Line3.Size = new Size(16, 13);
            Line3.TabIndex = 4;
            Line3.Text = "3.";
            // 
            // panelInfo
            // 
            panelInfo.AutoScroll = true;
            panelInfo.Controls.Add(tableLayoutPanelInfo);
            panelInfo.Dock = DockStyle.Fill;
            panelInfo.Margin = new Padding(0);
            panelInfo.Name = "panelInfo";
            // 
            // tableLayoutPanelInfo
            // 
            tableLayoutPanelInfo.AutoSize = true;
            tableLayoutPanelInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelInfo.ColumnCount = 1;
            tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelInfo.Controls.Add(Line1, 0, 0);
            tableLayoutPanelInfo.Controls.Add(Line2, 0, 1);
            tableLayoutPanelInfo.Controls.Add(Line3, 0, 2);
            tableLayoutPanelInfo.Controls.Add(ZuletztBearbeitetLabel, 0, 3);
            tableLayoutPanelInfo.Dock = DockStyle.Top;
            tableLayoutPanelInfo.Margin = new Padding(0);
            tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            tableLayoutPanelInfo.RowCount = 5;
            tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // 
            // bgWorker
            // 
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            // 
            // ProjectShortInfo
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(InformationenGroupBox);
            Name = "ProjectShortInfo";
            Size = new Size(228, 97);
            panelInfo.ResumeLayout(false);
            panelInfo.PerformLayout();
            tableLayoutPanelInfo.ResumeLayout(false);
            tableLayoutPanelInfo.PerformLayout();
            InformationenGroupBox.ResumeLayout(false);
            InformationenGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
