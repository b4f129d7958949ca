/*
 * Shows the results of an IFC reference comparison as error rows and lets the user pick a
 * Leistungsbuch, filter IFC elements and create the selected ones in the project. On Load the
 * selector, parameter filter and content browser are linked and the comparison results are turned
 * into error rows. Changes from the selector and the browser are passed on to subscribers through
 * LbUpdated and ElementContentUpdated. The same comparison collection also feeds the browser's
 * element filter and the printed protocol.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Ifc;
using AVALibrary.LbUi;
using AVALibrary.ExchangeUi;

namespace AVAUI.Elemente
{
    public class FormMassenberechnungIfcRefresh : AvaForm
    {
        private readonly LvProjectData _project;
        /// <summary>
        /// Comparison results from the caller, read three times: by the browser's element filter,
        /// by the error grid and by the protocol print.
        /// </summary>
        private readonly IfcFileProcessedCompareResultCollection _ifhcrCol;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonOkay;
        private TableLayoutPanel tableLayoutPanelActionBar;
        private AvaButton buttonCancel;
        private LbSelector lbSelector;
        private IfcContentBrowser ifcContentBrowser;
        private AvaDataGridViewError dataGridViewError1;
        private AvaButton buttonProtocol;
        private ElementParamFilterControl elementParamFilterControl;
        /// <summary>
        /// Raised only when the browser reports non-null content, and carries just that content's
        /// Properties.
        /// </summary>
        public event EventHandler<EventArgsTyped<AvaElementPropertyCollection>> ElementContentUpdated;

        public event EventHandler LbUpdated;

        /// <summary>
        /// The project is taken from dc here, but the child controls only get Dc in Load, after the
        /// designer has built them.
        /// </summary>
        public FormMassenberechnungIfcRefresh(DataControl dc, IfcFileProcessedCompareResultCollection ifhcrCol) : base(dc, null, false)
        {
            _project = dc.Project;
            _ifhcrCol = ifhcrCol;

            InitializeComponent();
        }

        private void LbSelectorOnValueChanged(object sender, EventArgs e)
        {
            LbUpdated?.Invoke(sender, e);
        }

        private void FormMassenberechnung_Load(object sender, EventArgs e)
        {
            var error = new AvaError("3D-Massenberechnung laden");

            // The selector is set up before the browser, so InitLbSelector hands over a selector
            // that is already initialized.
            lbSelector.InitializeLbSelector(Dc, Dc.Project, Dc.Project.SelectedLb);
            lbSelector.ValueChanged += LbSelectorOnValueChanged;

            elementParamFilterControl.InitControl(Dc);
            ifcContentBrowser.InitControl(Dc, null);
            ifcContentBrowser.InitLbSelector(lbSelector);
            ifcContentBrowser.InitElementFilter(elementParamFilterControl, Dc.Project.ElementCol, _ifhcrCol);
            ifcContentBrowser.UnitedIfcContentUpdated += IfContentBrowserOnContentUpdated;

            // Each comparison result can add zero or more rows; for example, results with 3 and 0
            // errors give a 3-row grid.
            var errorCol = new ErrorDataCollection();
            foreach (var cr in _ifhcrCol)
            {
                foreach (var er in cr.ToErrorData())
                {
                    errorCol.Add(er);
                }
            }

            dataGridViewError1.InitializeControl(Dc, Dc.ConfigPrg.UiP);
            dataGridViewError1.SetErrorGrid(errorCol.ToList<IErrorContent>());

            // With no current selection the focus goes to the selector, since Bereitstellen
            // refuses to run until a Leistungsbuch is chosen.
            if (Dc.Project.SelectedLb == null)
            {
                lbSelector.Focus();
            }

            SetForm();
            error.ShowReportWhenError(Dc, "Fehler beim Initialisieren der 3D-Massenberechnung", false);
        }

        private void IfContentBrowserOnContentUpdated(object sender, EventArgsTyped<UnitedIfcContent> e)
        {
            // Subscribers are skipped when there are none, and so is an update with no content.
            if (ElementContentUpdated != null && e.Value != null)
            {
                ElementContentUpdated(sender, new EventArgsTyped<AvaElementPropertyCollection>(e.Value.Properties));
            }
        }

        private void SetForm()
        {
            ifcContentBrowser.SetForm(false);
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            if (ifcContentBrowser.SelectedLeistungsbuch == null)
            {
                FormUtils.ShowMessageBoxWarning("Leistungsbuch auswählen um fortzufahren!");
                return;
            }

            var error = new AvaError("Elemente erstellen");
            var lo = new LengthyOperation(Dc, error, "");
            lo.Show();

            int count = 0;

            // Elements are created on a pool thread; count is only set if the call returns, so it
            // stays 0 when the task faults.
            var task = Task.Run(() => count = ifcContentBrowser.CreateAllSelectedElements(_project, "", error));
            // Pumping messages while waiting keeps the form and the progress window drawn, instead
            // of blocking the UI thread.
            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }
            if (task.IsFaulted)
            {
                // GetBaseException takes the real exception out of the task's AggregateException
                // before it is recorded.
                error.OnError(task.Exception.GetBaseException());
            }

            // The browser is refreshed after creation, whether or not it failed, so it shows the
            // new project state.
            ifcContentBrowser.SetForm(false);

            error.ShowReportConfirmationOrError(Dc,
                $"{count} Element(e) erfolgreich bereitgestellt!", 
                "Fehler beim Einfügen der Elemente", false);
        }

        private void FormMassenberechnung_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void tsmiDateiIfcDateiOeffnen_Click(object sender)
        {
            var error = new AvaError("IFC-Datei öffnen");
            var ifcFileDia = new FormIfcFileDialog(Dc, _project, ifcContentBrowser, error);
            ifcFileDia.FileLoaded += FileDialogOnFileLoaded;
            ifcFileDia.ShowDialog();

            error.ShowReportWhenError(Dc, "Fehler beim Laden der IFC-Datei", false);
        }

        /// <summary>
        /// Runs after the file dialog loads a file, so the browser shows the new content.
        /// </summary>
        private void FileDialogOnFileLoaded(object sender, EventArgs e)
        {
            SetForm();
        }

        private void buttonProtocol_Click(object sender, EventArgs e)
        {
            var error = new AvaError("IFC-Referenzvergleich-Protokoll");
            // The print uses the same comparison collection that filled the error grid at Load.
            ReportHandler.PrintIfcFileHistoryComparison(Dc, _ifhcrCol, Dc.Config, error);
            error.ShowReportWhenError(Dc, "Fehler beim Drucken des IFC-Referenzvergleich-Protokolls", false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top row holds the error grid across both columns. A fixed 373-pixel left column
        /// holds the filter, and the right column holds the selector above the browser. The action
        /// bar sizes to its buttons in the last row.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanelActionBar = new TableLayoutPanel();
            buttonProtocol = new AvaButton();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            lbSelector = new LbSelector();
            ifcContentBrowser = new IfcContentBrowser();
            dataGridViewError1 = new AvaDataGridViewError();
            elementParamFilterControl = new ElementParamFilterControl();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelActionBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewError1).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 373F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 4);
            tableLayoutPanel.Controls.Add(lbSelector, 1, 1);
            tableLayoutPanel.Controls.Add(ifcContentBrowser, 1, 2);
            tableLayoutPanel.Controls.Add(dataGridViewError1, 0, 0);
            tableLayoutPanel.Controls.Add(elementParamFilterControl, 0, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel.Size = new System.Drawing.Size(1055, 789);
            tableLayoutPanel.TabIndex = 10;
            // 
            // tableLayoutPanelActionBar
            // 
            tableLayoutPanelActionBar.AutoSize = true;
            tableLayoutPanelActionBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelActionBar.ColumnCount = 3;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelActionBar, 2);
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelActionBar.Controls.Add(buttonProtocol, 0, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonOkay, 1, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelActionBar.Dock = DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 760);
            tableLayoutPanelActionBar.Margin = new Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 1;
            tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelActionBar.Size = new System.Drawing.Size(1055, 29);
            tableLayoutPanelActionBar.TabIndex = 16;
            // 
            // buttonProtocol
            // 
            buttonProtocol.Anchor = AnchorStyles.Left;
            buttonProtocol.Location = new System.Drawing.Point(3, 3);
            buttonProtocol.Name = "buttonProtocol";
            buttonProtocol.TabIndex = 14;
            buttonProtocol.Text = "Protokoll";
            buttonProtocol.UseVisualStyleBackColor = true;
            buttonProtocol.Click += buttonProtocol_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Left;
            buttonOkay.Location = new System.Drawing.Point(846, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 12;
            buttonOkay.Text = "Bereitstellen";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(952, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 13;
            buttonCancel.Text = "Schließen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // lbSelector
            // 
            lbSelector.Dock = DockStyle.Fill;
            lbSelector.Location = new System.Drawing.Point(376, 355);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = LbSelector.LbSelectorMode.ClassicDataTree;
            lbSelector.Size = new System.Drawing.Size(676, 26);
            lbSelector.TabIndex = 17;
            // 
            // ifcContentBrowser
            //
            ifcContentBrowser.Dock = DockStyle.Fill;
            ifcContentBrowser.Location = new System.Drawing.Point(378, 387);
            ifcContentBrowser.Margin = new Padding(5, 3, 5, 3);
            ifcContentBrowser.Name = "ifcContentBrowser";
            tableLayoutPanel.SetRowSpan(ifcContentBrowser, 2);
            ifcContentBrowser.Size = new System.Drawing.Size(672, 370);
            ifcContentBrowser.TabIndex = 18;
            //
            // dataGridViewError1
            //
            dataGridViewError1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewError1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridViewError1, 2);
            dataGridViewError1.Dock = DockStyle.Fill;
            dataGridViewError1.EnableCompactMode = false;
            dataGridViewError1.Location = new System.Drawing.Point(4, 3);
            dataGridViewError1.Margin = new Padding(3);
            dataGridViewError1.MultiSelect = false;
            dataGridViewError1.Name = "dataGridViewError1";
            dataGridViewError1.SelectedIndex = "";
            dataGridViewError1.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewError1.ShowCellToolTips = false;
            dataGridViewError1.Size = new System.Drawing.Size(1047, 346);
            dataGridViewError1.TabIndex = 25;
            dataGridViewError1.VirtualMode = true;
            //
            // elementParamFilterControl
            //
            elementParamFilterControl.Dock = DockStyle.Fill;
            elementParamFilterControl.Location = new System.Drawing.Point(5, 387);
            elementParamFilterControl.Margin = new Padding(5, 3, 5, 3);
            elementParamFilterControl.Name = "elementParamFilterControl";
            tableLayoutPanel.SetRowSpan(elementParamFilterControl, 2);
            elementParamFilterControl.ShowOnlyCurrentFile = false;
            elementParamFilterControl.ShowOnlyCurrentFileVisible = false;
            elementParamFilterControl.Size = new System.Drawing.Size(363, 370);
            elementParamFilterControl.TabIndex = 27;
            // 
            // FormMassenberechnungIfcRefresh
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(1055, 789);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3);
            Name = "FormMassenberechnungIfcRefresh";
            Text = "IFC - Referenzaktualisierung";
            FormClosing += FormMassenberechnung_FormClosing;
            Load += FormMassenberechnung_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelActionBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewError1).EndInit();
            ResumeLayout(false);
        }
    }
}
