/*
 * Shows a print-settings dialog for a Bauzeitplan and turns the chosen settings into a report
 * preview. The form edits a working DruckParamsBauzeitplan and a ProjectConfig, each built from
 * the values passed in. Its tabs are filled from them on load and read back before each preview or
 * close. The module decides which data set, content tab and config slot are used: SiGe data for
 * Prj264, otherwise the Ava data. A preview validates the settings, rebuilds the print data,
 * commits the settings to Dc.Config and builds the report on a background task. Closing with
 * unsaved edits asks whether to commit them.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Bauzeit;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;
using Baukoordination.DataTypes;
using Baukoordination.Properties;
using Baukoordination.Reporting;
using Baukoordination.UiControls.Print;

namespace Baukoordination
{
    public class FormPrintBauzeitplan : AvaForm
    {
        private readonly ProgramModule _currentModule;
        private readonly ProjectConfig _projectConfig;
        /// <summary>
        /// Baseline that IsDirty compares against; CommitChanges moves it to the committed
        /// parameters.
        /// </summary>
        private DruckParamsBauzeitplan _dpOrg;
        private List<BauzeitData>? _printData;
        /// <summary>
        /// Working parameters that the tabs read from and write into.
        /// </summary>
        private DruckParamsBauzeitplan _dp;
        /// <summary>
        /// Non-null only while a report is being built; buttonPdf_Click uses it to refuse a second
        /// run.
        /// </summary>
        private LengthyOperation? _lengthyOp;
        /// <summary>
        /// Written by CreateReport on the worker task and read after the await.
        /// </summary>
        private AvaReport? _report;
        /// <summary>
        /// Set only by the SiGe overload of SetData, together with _bauteile; the Prj264 paths
        /// dereference both with !.
        /// </summary>
        private SiGeItemProjektCollection? _siGeData;
        /// <summary>
        /// Set only by the Ava overload of SetData; the paths for other modules dereference it with
        /// !.
        /// </summary>
        private BauzeitItemCollection? _avaData;
        private SiGeBauteilCollection? _bauteile;

        /// <summary>
        /// Header/footer edits land in _projectConfig, so they count as changes just as parameter
        /// edits do.
        /// </summary>
        private bool IsDirty => !_projectConfig.IsEqual(Dc.Config)
                                || !_dpOrg.IsEqual(_dp);

        public FormPrintBauzeitplan(DataControl dc, DruckParamsBauzeitplan dp) : base(dc, "207")
        {
            _dpOrg = dp;
            _dp = new DruckParamsBauzeitplan(dp);
            _currentModule = dc.CurrentModule;

            InitializeComponent();
            _printData = [];
            _projectConfig = new ProjectConfig(dc.Config);
        }

        /// <summary>
        /// The SetData overload matching the module must be called before the form loads, because
        /// GetTotalDuration reads its fields without null checks.
        /// </summary>
        public void SetData(BauzeitItemCollection dataSet)
        {
            _avaData = dataSet;

            _printData = ReportDataCreatorSiGe.CreateBauzeitplan(dataSet, _dp);
        }

        public void SetData(SiGeItemProjektCollection dataSet, SiGeBauteilCollection bauteile)
        {
            _siGeData = dataSet;
            _bauteile = bauteile;

            _printData = ReportDataCreatorSiGe.CreateBauzeitplan(dataSet, _bauteile, _dp);
        }

        /// <summary>
        /// Works out the time span of the whole data with any user-defined duration ignored, so the
        /// content tab can show the full range. For Prj264 it rebuilds the print data with
        /// ShowUserDefinedDuration switched off. For other modules it wraps each raw item in a
        /// BauzeitData.
        /// </summary>
        private List<BauzeitData.ZeitAbschnitt> GetTotalDuration()
        {
            var newParams = new DruckParamsBauzeitplan(_dp) { ShowUserDefinedDuration = false };

            return BauzeitData.ZeitAbschnitt.GetZeitAbschnitteFromBauzeitList(_currentModule == ProgramModule.Prj264
                ? ReportDataCreatorSiGe.CreateBauzeitplan(_siGeData!, _bauteile!, newParams)
                : _avaData!.Select(item => new BauzeitData(item)).ToList());
        }

        /// <summary>
        /// Only the content tab of the current module is filled, matching the page that Load keeps.
        /// Errors from all tabs collect in ae and are reported together.
        /// </summary>
        private void SetForm(AvaError ae)
        {
            var totalDurations = GetTotalDuration();

            if (_currentModule == ProgramModule.Prj264)
            {
                tabPrintBauzeitSiGe.SetForm(Dc, _dp, ae);
                tabPrintBauzeitSiGe.UpdateDateTime(totalDurations, ae);
            }
            else
            {
                tabPrintBauzeitAva.SetForm(Dc, _dp, ae);
                tabPrintBauzeitAva.UpdateDateTime(totalDurations, ae);
            }
            tabFormatBauzeit.SetForm(Dc, _dp, ae);
            tabKopfFusszeile.SetForm(Dc, _projectConfig.HeaderFooter, false, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);
            tabDrucktexte.SetForm(Dc, _dp, ae);

            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", false);
        }

        /// <summary>
        /// Mirror of SetForm: each tab writes its values back into _dp, or into _projectConfig for
        /// header and footer. This has to run before IsDirty or ValidateInput, which read those
        /// objects.
        /// </summary>
        private void SaveForm(AvaError ae)
        {
            if (_currentModule == ProgramModule.Prj264)
            {
                tabPrintBauzeitSiGe.SaveForm(_dp, ae);
            }
            else
            {
                tabPrintBauzeitAva.SaveForm(_dp, ae);
            }
            tabFormatBauzeit.SaveForm(_dp, ae);
            tabKopfFusszeile.SaveForm(_projectConfig.HeaderFooter);
            tabSeitenformat.SaveForm(_dp, ae);
            tabDrucktexte.SaveForm(_dp, ae);
        }

        /// <summary>
        /// Stores _dp in the config slot of the current module and hands Dc.Config a new
        /// ProjectConfig built from _projectConfig. The committed object then becomes the baseline,
        /// and editing continues on a fresh instance.
        /// </summary>
        private void CommitChanges()
        {
            // Counterpart of the CancelCommitData call in FormClosing.
            TabDrucktexte.CommitData();

            if (Dc.CurrentModule == ProgramModule.Prj264)
            {
                _projectConfig.DpSiGeBauzeitplan = _dp;
            }
            else
            {
                _projectConfig.DpBauzeitplan = _dp;
            }
            Dc.Config = new ProjectConfig(_projectConfig);

            _dpOrg = _dp;
            _dp = new DruckParamsBauzeitplan(_dp); // somehow original wird überschrieben

            AvaError ae = new("Druckeinstellungen laden");
            // The format tab is re-bound to the new _dp instance so its later edits don't reach
            // the committed object.
            tabFormatBauzeit.ReInit(_dp, ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", false);
        }

        private void FormPrintBauzeitplan_Load(object? sender, EventArgs e)
        {
            if (_currentModule == ProgramModule.Prj264)
            {
                // Only the content tab for the current module stays; SetForm fills just that one.
                // It is chosen before the first tab goes, so it shows (Mono shows no page in place
                // of a removed selected one).
                tabControlPrintOptions.SelectedTab = tabPageContentSiGe;
                tabControlPrintOptions.TabPages.Remove(tabPageContentAva);
            }
            else
            {
                tabControlPrintOptions.TabPages.Remove(tabPageContentSiGe);
            }

            AvaError ae = new("Druckeinstellungen laden");

            SetForm(ae);

            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", false);
        }

        /// <summary>
        /// Replaces the fixed 106 and 30 pixel sizes from the designer with values scaled for the
        /// current DPI.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            // PS: Man könnte das in den Designer spezifizieren, aber da müsste man es vorher rausrechnen bzw. spezifizieren dass es DPI-unabhängig ist, was einiges umständlicher macht
            tableLayoutPanel1.ColumnStyles[1].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(), this);
            tableLayoutPanel1.ColumnStyles[2].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(), this);
            tableLayoutPanel1.RowStyles[1].Height = AvaLayout.Scale(30, this);
        }

        private void buttonCancel_Click(object? sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The steps run in a fixed order. Tab values are saved first so validation sees them.
        /// Print data is rebuilt from the validated _dp, and the settings are committed. Only then
        /// does the report get built off the UI thread.
        /// </summary>
        private async void buttonPdf_Click(object? sender, EventArgs e)
        {
            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxWarning("Operation bereits im Gange!");
                return;
            }

            AvaError ae = new("Druckeinstellungen speichern");

            SaveForm(ae);

            if (!ValidateInput(ae))
            {
                return;
            }

            _printData = Dc.CurrentModule == ProgramModule.Prj264
                ? ReportDataCreatorSiGe.CreateBauzeitplan(_siGeData!, _bauteile!, _dp)
                : ReportDataCreatorSiGe.CreateBauzeitplan(_avaData!, _dp);

            CommitChanges();

            // The progress window shares ae, so errors raised while the report is built end up in
            // the same report.
            _lengthyOp = new LengthyOperation(Dc, ae);
            _lengthyOp.Show();

            await Task.Run(() => CreateReport(ae));

            _lengthyOp.Close();
            _lengthyOp = null;

            // The preview opens only when ShowReportWhenError returns true; ValidateInput treats
            // false as blocking errors.
            if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken des Bauzeitplans", true))
            {
                ReportHandler.LaunchReportPreview(Dc, _report!, "BZP");
            }
        }

        /// <summary>
        /// Both checks always run, so a bad date range and a bad page format are reported together.
        /// Dates are checked only when ShowUserDefinedDuration is set, and equal dates pass because
        /// the test is a strict &gt;. For example, a start on the 10th with an end on the 5th
        /// fails.
        /// </summary>
        private bool ValidateInput(AvaError ae)
        {
            if (_dp.ShowUserDefinedDuration && _dp.UserDefinedStartDate.ToDateTime() > _dp.UserDefinedEndDate.ToDateTime())
            {
                ae.OnError("Ausdruck Bauzeitplan", ErrorType.Error, "Startdatum muss vor Enddatum liegen!");
            }

            if (!_dp.IsPageFormatValid())
            {
                ae.OnError("Ausdruck Bauzeitplan", ErrorType.Error, "Ungültiges Seitenformat!");
            }

            if (!ae.ShowReportWhenError(Dc, "Fehler bei den Druckeinstellungen", false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread through Task.Run.
        /// </summary>
        private void CreateReport(AvaError ae)
        {
            _report = ReportHandler.PrintBauzeitplan(_printData!, Dc, _dp, ae);
        }

        /// <summary>
        /// Also runs when the Abbrechen button calls Close. SaveForm comes first so IsDirty
        /// compares the latest tab values.
        /// </summary>
        private void FormPrintBauzeitplan_FormClosing(object? sender, FormClosingEventArgs e)
        {
            AvaError ae = new("Druckoptionen speichern");

            SaveForm(ae);

            ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen", true);

            if (IsDirty)
            {
                // Yes commits the edits, No drops them, and Cancel keeps the dialog open.
                DialogResult res = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

                if (res == DialogResult.Yes)
                {
                    CommitChanges();
                }
                else if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Runs on every close path except Cancel, which keeps the dialog open.
            TabDrucktexte.CancelCommitData();
        }

        #region Designer
        private AvaButton buttonCancel = null!;
        private AvaButton buttonPdf = null!;
        private System.ComponentModel.IContainer? components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelDisplayableBieterCols;
        /// <summary>
        /// Both content pages are added here; Load removes the one that doesn't match the module.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlPrintOptions = null!;
        private System.Windows.Forms.TabPage tabPageContentAva = null!;
        private TabPrintBauzeitAva tabPrintBauzeitAva = null!;
        private System.Windows.Forms.TabPage tabPageFormat = null!;
        private TabFormatBauzeit tabFormatBauzeit = null!;
        private System.Windows.Forms.TabPage tabPageSeite = null!;
        private TabSeitenformat tabSeitenformat = null!;
        private System.Windows.Forms.TabPage tabPageDrucktexte = null!;
        private TabDrucktexte tabDrucktexte = null!;
        private System.Windows.Forms.TabPage tabPageContentSiGe;
        private TabPrintBauzeitSiGe tabPrintBauzeitSiGe;
        private System.Windows.Forms.TabPage tabPageHeaderFooter;
        private TabKopfFusszeile tabKopfFusszeile;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose.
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
            buttonCancel = new AvaButton();
            buttonPdf = new AvaButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tabControlPrintOptions = new TabControl();
            tabPageContentAva = new TabPage();
            tabPrintBauzeitAva = new TabPrintBauzeitAva();
            tabPageContentSiGe = new TabPage();
            tabPrintBauzeitSiGe = new TabPrintBauzeitSiGe();
            tabPageFormat = new TabPage();
            tabFormatBauzeit = new TabFormatBauzeit();
            tabPageHeaderFooter = new TabPage();
            tabKopfFusszeile = new TabKopfFusszeile();
            tabPageSeite = new TabPage();
            tabSeitenformat = new TabSeitenformat();
            tabPageDrucktexte = new TabPage();
            tabDrucktexte = new TabDrucktexte();
            labelDisplayableBieterCols = new Label();
            tableLayoutPanel1.SuspendLayout();
            tabControlPrintOptions.SuspendLayout();
            tabPageContentAva.SuspendLayout();
            tabPageContentSiGe.SuspendLayout();
            tabPageFormat.SuspendLayout();
            tabPageHeaderFooter.SuspendLayout();
            tabPageSeite.SuspendLayout();
            tabPageDrucktexte.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ForeColor = SystemColors.ControlText;
            buttonCancel.Location = new Point(591, 534);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 32;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonPdf
            // 
            buttonPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPdf.ForeColor = SystemColors.ControlText;
            buttonPdf.Location = new Point(485, 534);
            buttonPdf.Name = "buttonPdf";
            buttonPdf.TabIndex = 31;
            buttonPdf.Text = "Seitenansicht";
            buttonPdf.UseVisualStyleBackColor = true;
            buttonPdf.Click += buttonPdf_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(buttonPdf, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 1);
            tableLayoutPanel1.Controls.Add(tabControlPrintOptions, 0, 0);
            tableLayoutPanel1.Controls.Add(labelDisplayableBieterCols, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(694, 561);
            tableLayoutPanel1.TabIndex = 33;
            // 
            // tabControlPrintOptions
            // 
            tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);
            tabControlPrintOptions.Controls.Add(tabPageContentAva);
            tabControlPrintOptions.Controls.Add(tabPageContentSiGe);
            tabControlPrintOptions.Controls.Add(tabPageFormat);
            tabControlPrintOptions.Controls.Add(tabPageHeaderFooter);
            tabControlPrintOptions.Controls.Add(tabPageSeite);
            tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
            tabControlPrintOptions.Dock = DockStyle.Fill;
            tabControlPrintOptions.Location = new Point(4, 3);
            tabControlPrintOptions.Margin = new Padding(3, 3, 3, 3);
            tabControlPrintOptions.Name = "tabControlPrintOptions";
            tabControlPrintOptions.SelectedIndex = 0;
            tabControlPrintOptions.Size = new Size(686, 525);
            tabControlPrintOptions.TabIndex = 1;
            // 
            // tabPageContentAva
            // 
            tabPageContentAva.Controls.Add(tabPrintBauzeitAva);
            tabPageContentAva.Location = new Point(4, 24);
            tabPageContentAva.Margin = new Padding(3, 3, 3, 3);
            tabPageContentAva.Name = "tabPageContentAva";
            tabPageContentAva.Padding = new Padding(4, 3, 4, 3);
            tabPageContentAva.Size = new Size(678, 443);
            tabPageContentAva.TabIndex = 2;
            tabPageContentAva.Text = "Inhalt";
            tabPageContentAva.UseVisualStyleBackColor = true;
            // 
            // tabPrintBauzeitAva
            // 
            tabPrintBauzeitAva.Dock = DockStyle.Fill;
            tabPrintBauzeitAva.FormIsLoading = false;
            tabPrintBauzeitAva.Location = new Point(4, 3);
            tabPrintBauzeitAva.Margin = new Padding(5, 3, 5, 3);
            tabPrintBauzeitAva.Name = "tabPrintBauzeitAva";
            tabPrintBauzeitAva.Size = new Size(670, 437);
            tabPrintBauzeitAva.TabIndex = 0;
            // 
            // tabPageContentSiGe
            // 
            tabPageContentSiGe.Controls.Add(tabPrintBauzeitSiGe);
            tabPageContentSiGe.Location = new Point(4, 24);
            tabPageContentSiGe.Margin = new Padding(3, 3, 3, 3);
            tabPageContentSiGe.Name = "tabPageContentSiGe";
            tabPageContentSiGe.Padding = new Padding(4, 3, 4, 3);
            tabPageContentSiGe.Size = new Size(679, 438);
            tabPageContentSiGe.TabIndex = 4;
            tabPageContentSiGe.Text = "Inhalt";
            tabPageContentSiGe.UseVisualStyleBackColor = true;
            // 
            // tabPrintBauzeitSiGe
            // 
            tabPrintBauzeitSiGe.Dock = DockStyle.Fill;
            tabPrintBauzeitSiGe.FormIsLoading = false;
            tabPrintBauzeitSiGe.Location = new Point(4, 3);
            tabPrintBauzeitSiGe.Margin = new Padding(5, 3, 5, 3);
            tabPrintBauzeitSiGe.Name = "tabPrintBauzeitSiGe";
            tabPrintBauzeitSiGe.Size = new Size(671, 432);
            tabPrintBauzeitSiGe.TabIndex = 0;
            // 
            // tabPageFormat
            // 
            tabPageFormat.Controls.Add(tabFormatBauzeit);
            tabPageFormat.Location = new Point(4, 24);
            tabPageFormat.Margin = new Padding(3, 3, 3, 3);
            tabPageFormat.Name = "tabPageFormat";
            tabPageFormat.Padding = new Padding(4, 3, 4, 3);
            tabPageFormat.Size = new Size(679, 438);
            tabPageFormat.TabIndex = 0;
            tabPageFormat.Text = "Format";
            tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabFormatBauzeit
            // 
            tabFormatBauzeit.Dock = DockStyle.Fill;
            tabFormatBauzeit.FormIsLoading = false;
            tabFormatBauzeit.Location = new Point(4, 3);
            tabFormatBauzeit.Margin = new Padding(5, 3, 5, 3);
            tabFormatBauzeit.Name = "tabFormatBauzeit";
            tabFormatBauzeit.Size = new Size(671, 432);
            tabFormatBauzeit.TabIndex = 0;
            // 
            // tabPageHeaderFooter
            // 
            tabPageHeaderFooter.Controls.Add(tabKopfFusszeile);
            tabPageHeaderFooter.Location = new Point(4, 24);
            tabPageHeaderFooter.Margin = new Padding(3, 3, 3, 3);
            tabPageHeaderFooter.Name = "tabPageHeaderFooter";
            tabPageHeaderFooter.Padding = new Padding(4, 3, 4, 3);
            tabPageHeaderFooter.Size = new Size(679, 438);
            tabPageHeaderFooter.TabIndex = 5;
            tabPageHeaderFooter.Text = "Kopf/Fußzeile";
            tabPageHeaderFooter.UseVisualStyleBackColor = true;
            // 
            // tabKopfFusszeile
            // 
            tabKopfFusszeile.Dock = DockStyle.Fill;
            tabKopfFusszeile.Location = new Point(4, 3);
            tabKopfFusszeile.Margin = new Padding(5, 3, 5, 3);
            tabKopfFusszeile.Name = "tabKopfFusszeile";
            tabKopfFusszeile.Size = new Size(671, 432);
            tabKopfFusszeile.TabIndex = 0;
            // 
            // tabPageSeite
            // 
            tabPageSeite.Controls.Add(tabSeitenformat);
            tabPageSeite.Location = new Point(4, 24);
            tabPageSeite.Margin = new Padding(3, 3, 3, 3);
            tabPageSeite.Name = "tabPageSeite";
            tabPageSeite.Padding = new Padding(4, 3, 4, 3);
            tabPageSeite.Size = new Size(679, 438);
            tabPageSeite.TabIndex = 1;
            tabPageSeite.Text = "Seite";
            tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabSeitenformat
            // 
            tabSeitenformat.AllowMarginMirror = false;
            tabSeitenformat.Dock = DockStyle.Fill;
            tabSeitenformat.FormIsLoading = false;
            tabSeitenformat.Location = new Point(4, 3);
            tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
            tabSeitenformat.Name = "tabSeitenformat";
            tabSeitenformat.Size = new Size(523, 429);
            tabSeitenformat.TabIndex = 0;
            // 
            // tabPageDrucktexte
            // 
            tabPageDrucktexte.Controls.Add(tabDrucktexte);
            tabPageDrucktexte.Location = new Point(4, 24);
            tabPageDrucktexte.Margin = new Padding(3, 3, 3, 3);
            tabPageDrucktexte.Name = "tabPageDrucktexte";
            tabPageDrucktexte.Size = new Size(679, 438);
            tabPageDrucktexte.TabIndex = 3;
            tabPageDrucktexte.Text = "Drucktexte";
            tabPageDrucktexte.UseVisualStyleBackColor = true;
            // 
            // tabDrucktexte
            // 
            tabDrucktexte.AutoSize = true;
            tabDrucktexte.Dock = DockStyle.Fill;
            tabDrucktexte.FormIsLoading = false;
            tabDrucktexte.Location = new Point(0, 0);
            tabDrucktexte.Margin = new Padding(5, 3, 5, 3);
            tabDrucktexte.Name = "tabDrucktexte";
            tabDrucktexte.Size = new Size(679, 438);
            tabDrucktexte.TabIndex = 0;
            // 
            // labelDisplayableBieterCols
            // 
            labelDisplayableBieterCols.AutoSize = true;
            labelDisplayableBieterCols.Location = new Point(10, 483);
            labelDisplayableBieterCols.Margin = new Padding(10, 6, 4, 0);
            labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
            labelDisplayableBieterCols.Size = new Size(0, 15);
            labelDisplayableBieterCols.TabIndex = 33;
            // 
            // FormPrintBauzeitplan
            // 
            AcceptButton = buttonPdf;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(694, 561);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 3, 3, 3);
            Name = "FormPrintBauzeitplan";
            Text = "Bauzeitplan drucken";
            FormClosing += FormPrintBauzeitplan_FormClosing;
            Load += FormPrintBauzeitplan_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabControlPrintOptions.ResumeLayout(false);
            tabPageContentAva.ResumeLayout(false);
            tabPageContentSiGe.ResumeLayout(false);
            tabPageFormat.ResumeLayout(false);
            tabPageHeaderFooter.ResumeLayout(false);
            tabPageSeite.ResumeLayout(false);
            tabPageDrucktexte.ResumeLayout(false);
            tabPageDrucktexte.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
