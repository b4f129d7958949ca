/*
 * A Windows Forms dialog with one row per installable extra: cover and closing-text templates, two
 * service descriptions (LbHt, LbHb), Kostengruppen, SiGe templates and sample projects. The
 * FormMode given to the constructor decides which rows are collapsed to zero height and which
 * buttons are removed on load. Every button click goes through StartOperation. It checks the
 * action with LogicExtras, shows a LengthyOperation window, runs InstallExtra on a thread-pool
 * task while pumping UI messages, then shows success or error text in the status label. All of
 * these share one AvaError per operation, and _lengthyOperation blocks a second start.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.Misc
{
    public class FormExtrasInstall : AvaForm
    {
        private IContainer components;

        /// <summary>
        /// _mode is readonly and set only here; _logicExtras is built from the same DataControl
        /// that the base form receives.
        /// </summary>
        public FormExtrasInstall(DataControl dc, FormMode mode = FormMode.Main)
            : base(dc, null, false)
        {
            _mode = mode;
            InitializeComponent();
            _logicExtras = new LogicExtras(dc);
        }

        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            // Column 1 holds the buttons; its width replaces the designer's fixed 106 with a
            // scaled button-cell width.
            tableLayoutPanel1.ColumnStyles[1].Width =
                AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.SecondLine), this);

            // Rows 0–5 are the six action rows and row 8 holds the status strip and close button;
            // row 6 (percent filler) and row 7 (zero height) are left unchanged.
            for(var i = 0; i <= 5; i++)
                tableLayoutPanel1.RowStyles[i].Height = AvaLayout.Scale(30, this);
            tableLayoutPanel1.RowStyles[8].Height = AvaLayout.Scale(30, this);

            // Must run after the loop above, because resetting rows 0–5 to 30 would reopen the
            // rows hidden for the current mode.
            ApplyModeRows();
        }

        /// <summary>
        /// Main collapses row 4 (SiGe templates). SiGe collapses rows 0, 1 and 3 (templates, LbHt,
        /// Kostengruppen). Any other value changes nothing.
        /// </summary>
        private void ApplyModeRows()
        {
            if(_mode == FormMode.Main)
            {
                tableLayoutPanel1.RowStyles[4].Height = 0;
            }
            else if(_mode == FormMode.SiGe)
            {
                tableLayoutPanel1.RowStyles[0].Height = 0;
                tableLayoutPanel1.RowStyles[1].Height = 0;
                tableLayoutPanel1.RowStyles[3].Height = 0;
            }
        }

        private void FormExtrasInstall_Load(object sender, EventArgs e)
        {
            if(_mode == FormMode.Main)
            {
                ApplyModeRows();
                // The hidden row's button is also removed so it can't be reached by Tab, and the
                // form shrinks by one scaled row of 29 units.
                tableLayoutPanel1.Controls.Remove(buttonSiGeTemplates);
                Height -= DpiLayout.ScaleHeight(29);
                return;
            }

            if(_mode == FormMode.SiGe)
            {
                ApplyModeRows();
                // Three buttons are removed here, so the height shrinks by three scaled rows of
                // 30, 90 units in all.
                tableLayoutPanel1.Controls.Remove(buttonTemplatesDeckblattSchlusstext);
                tableLayoutPanel1.Controls.Remove(buttonLbHt);
                tableLayoutPanel1.Controls.Remove(buttonKostengruppen);
                Height -= DpiLayout.ScaleHeight(30);
                Height -= DpiLayout.ScaleHeight(30);
                Height -= DpiLayout.ScaleHeight(30);
                return;
            }
        }

        private void buttonTemplatesDeckblattSchlusstext_Click(object sender, EventArgs e)
        {
            StartOperation(LogicExtras.Action.InstallTemplates);
        }

        private void buttonLbHt_Click(object sender, EventArgs e)
        {
            StartOperation(LogicExtras.Action.InstallLbHt);
        }

        private void buttonLbHb_Click(object sender, EventArgs e)
        {
            StartOperation(LogicExtras.Action.InstallLbHb);
        }

        private void buttonKostengruppen_Click(object sender, EventArgs e)
        {
            StartOperation(LogicExtras.Action.InstallKgs);
        }

        private void buttonSiGeTemplates_Click(object sender, EventArgs e)
        {
            StartOperation(LogicExtras.Action.InstallSigeTemplates);
        }

        private void buttonExampleProjects_Click(object sender, EventArgs e)
        {
            StartOperation(LogicExtras.Action.InstallSampleProjects);
        }

        /// <summary>
        /// Validation runs first, so a rejected action never shows the progress window or the busy
        /// warning.
        /// </summary>
        private void StartOperation(LogicExtras.Action action)
        {
            if(!_logicExtras.ValidateExtraInstall(action, false))
                return;
            // Application.DoEvents below lets clicks reach this method again mid-run; a non-null
            // _lengthyOperation means an install is still running.
            if(_lengthyOperation != null)
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormExtrasInstall_OperationInProgress);
                return;
            }
            // A fresh AvaError per run carries progress, cancellation and errors, and InstallExtra
            // reads it through the _ae field.
            _ae = new AvaError(Resources.FormExtrasInstall_FormTitle);
            _ae.InitCancelPossibility(null);
            _lengthyOperation = new LengthyOperation(Dc, _ae, Resources.FormExtrasInstall_FormTitle);
            _lengthyOperation.Show();
            try
            {
                // The install runs off the UI thread; the polling loop keeps the form and the
                // LengthyOperation window responsive until the task finishes.
                var t = Task.Run(
                                 async () =>
                                 {
                                     await InstallExtra(action);
                                 });
                while(!t.IsCompleted)
                    Application.DoEvents();
                // The window is closed and the busy flag cleared before GetResult, so a thrown
                // install error still frees the form for the next operation.
                _lengthyOperation.Close();
                _lengthyOperation = null;
                // GetAwaiter().GetResult rethrows the task's own exception, not an
                // AggregateException, into the catch below.
                t.GetAwaiter().GetResult();
            }
            catch(Exception ex)
            {
                _ae.OnError(ex, "", true);
            }
            // Runs after success and failure alike; the success and error texts come from the two
            // lookups below, and _ae decides which one is shown.
            _ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, GetActionSuccess(action), GetActionError(action), false);
        }

        /// <summary>
        /// Actions without a case get an empty string; GetActionSuccess follows the same rule.
        /// </summary>
        private static string GetActionError(LogicExtras.Action action)
        {
            switch(action)
            {
            case LogicExtras.Action.InstallLbHt:
                return Resources.FormExtrasInstall_InstallLbHtError;
            case LogicExtras.Action.InstallLbHb:
                return Resources.FormExtrasInstall_InstallLbHbError;
            case LogicExtras.Action.InstallKgs:
                return Resources.FormExtrasInstall_InstallKostengruppenError;
            case LogicExtras.Action.InstallSampleProjects:
                return Resources.FormExtrasInstall_InstallSampleProjectError;
            case LogicExtras.Action.InstallTemplates:
                return Resources.FormExtrasInstall_InstallTemplatesError;
            case LogicExtras.Action.InstallSigeTemplates:
                return Resources.FormExtrasInstall_InstallSiGeTemplatesError;
            default:
                return "";
            }
        }

        private static string GetActionSuccess(LogicExtras.Action action)
        {
            switch(action)
            {
            case LogicExtras.Action.InstallLbHt:
                return Resources.FormExtrasInstall_InstallLbHtSuccess;
            case LogicExtras.Action.InstallLbHb:
                return Resources.FormExtrasInstall_InstallLbHbSuccess;
            case LogicExtras.Action.InstallKgs:
                return Resources.FormExtrasInstall_InstallKostengruppenSuccess;
            case LogicExtras.Action.InstallSampleProjects:
                return Resources.FormExtrasInstall_InstallSampleProjectSuccess;
            case LogicExtras.Action.InstallTemplates:
                return Resources.FormExtrasInstall_InstallTemplatesSuccess;
            case LogicExtras.Action.InstallSigeTemplates:
                return Resources.FormExtrasInstall_InstallSiGeTemplatesSuccess;
            default:
                return "";
            }
        }

        /// <summary>
        /// Each case first reports progress 5 with its caption. Only the two LB installs are
        /// awaited; the other calls run synchronously on the task thread. An unlisted action does
        /// nothing.
        /// </summary>
        private async Task InstallExtra(LogicExtras.Action action)
        {
            switch(action)
            {
            case LogicExtras.Action.InstallLbHt:
                _ae.Report(5, Resources.FormExtrasInstall_InstallLbHt);
                await _logicExtras.InstallLbHt(_ae);
                break;
            case LogicExtras.Action.InstallLbHb:
                _ae.Report(5, Resources.FormExtrasInstall_InstallLbHb);
                await _logicExtras.InstallLbHb(_ae);
                break;
            case LogicExtras.Action.InstallKgs:
                _ae.Report(5, Resources.FormExtrasInstall_InstallKgs);
                _logicExtras.InstallKostengruppen(_ae);
                break;
            case LogicExtras.Action.InstallSampleProjects:
                _ae.Report(5, Resources.FormExtrasInstall_InstallSampleProject);
                _logicExtras.InstallSampleProjects(_ae);
                break;
            case LogicExtras.Action.InstallTemplates:
                _ae.Report(5, Resources.FormExtrasInstall_InstallTemplates);
                _logicExtras.CopyTemplates(_ae);
                break;
            case LogicExtras.Action.InstallSigeTemplates:
                _ae.Report(5, Resources.FormExtrasInstall_InstallSiGeTemplates);
                _logicExtras.InstallSiGePlan(_ae);
                break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has nine rows: six absolute action rows of 30, a percent filler, a zero-height
        /// row and a status row of 30. Close is both the CancelButton and DialogResult.Cancel, so
        /// Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            LabelInstallTemplates = new Label();
            LabelInstallLbHb = new Label();
            LabelInstallLbHt = new Label();
            LabelKostengruppen = new Label();
            LabelInstallSampleProjects = new Label();
            LabelSige = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            buttonExampleProjects = new AvaButton();
            buttonSiGeTemplates = new AvaButton();
            buttonKostengruppen = new AvaButton();
            buttonLbHb = new AvaButton();
            buttonLbHt = new AvaButton();
            buttonTemplatesDeckblattSchlusstext = new AvaButton();
            buttonClose = new AvaButton();
            statusStrip1 = new StatusStrip();
            statusLabel = new AvaStatusLabel();
            tableLayoutPanel1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            //
            // LabelInstallTemplates
            //
            LabelInstallTemplates.AutoSize = true;
            LabelInstallTemplates.Dock = DockStyle.Fill;
            LabelInstallTemplates.Location = new System.Drawing.Point(6, 2);
            LabelInstallTemplates.Margin = new Padding(6, 2, 2, 2);
            LabelInstallTemplates.Name = "LabelInstallTemplates";
            LabelInstallTemplates.Size = new System.Drawing.Size(350, 26);
            LabelInstallTemplates.TabIndex = 19;
            LabelInstallTemplates.Text = "Vorlagen für Deckblatt und Schlusstext";
            LabelInstallTemplates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabelInstallLbHb
            //
            LabelInstallLbHb.AutoSize = true;
            LabelInstallLbHb.Dock = DockStyle.Fill;
            LabelInstallLbHb.Location = new System.Drawing.Point(6, 62);
            LabelInstallLbHb.Margin = new Padding(6, 2, 2, 2);
            LabelInstallLbHb.Name = "LabelInstallLbHb";
            LabelInstallLbHb.Size = new System.Drawing.Size(350, 26);
            LabelInstallLbHb.TabIndex = 20;
            LabelInstallLbHb.Text = "Leistungsbeschreibung Hochbau 23";
            LabelInstallLbHb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabelInstallLbHt
            //
            LabelInstallLbHt.AutoSize = true;
            LabelInstallLbHt.Dock = DockStyle.Fill;
            LabelInstallLbHt.Location = new System.Drawing.Point(6, 32);
            LabelInstallLbHt.Margin = new Padding(6, 2, 2, 2);
            LabelInstallLbHt.Name = "LabelInstallLbHt";
            LabelInstallLbHt.Size = new System.Drawing.Size(350, 26);
            LabelInstallLbHt.TabIndex = 21;
            LabelInstallLbHt.Text = "Leistungsbeschreibung Haustechnik 14";
            LabelInstallLbHt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabelKostengruppen
            //
            LabelKostengruppen.AutoSize = true;
            LabelKostengruppen.Dock = DockStyle.Fill;
            LabelKostengruppen.Location = new System.Drawing.Point(6, 92);
            LabelKostengruppen.Margin = new Padding(6, 2, 2, 2);
            LabelKostengruppen.Name = "LabelKostengruppen";
            LabelKostengruppen.Size = new System.Drawing.Size(350, 26);
            LabelKostengruppen.TabIndex = 23;
            LabelKostengruppen.Text = "Kostengruppen";
            LabelKostengruppen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabelInstallSampleProjects
            //
            LabelInstallSampleProjects.AutoSize = true;
            LabelInstallSampleProjects.Dock = DockStyle.Fill;
            LabelInstallSampleProjects.Location = new System.Drawing.Point(6, 152);
            LabelInstallSampleProjects.Margin = new Padding(6, 2, 2, 2);
            LabelInstallSampleProjects.Name = "LabelInstallSampleProjects";
            LabelInstallSampleProjects.Size = new System.Drawing.Size(350, 26);
            LabelInstallSampleProjects.TabIndex = 22;
            LabelInstallSampleProjects.Text = "Sydanix-Musterprojekt";
            LabelInstallSampleProjects.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabelSige
            //
            LabelSige.AutoSize = true;
            LabelSige.Dock = DockStyle.Fill;
            LabelSige.Location = new System.Drawing.Point(6, 122);
            LabelSige.Margin = new Padding(6, 2, 2, 2);
            LabelSige.Name = "LabelSige";
            LabelSige.Size = new System.Drawing.Size(350, 26);
            LabelSige.TabIndex = 24;
            LabelSige.Text = "SIGE - Vorlagen";
            LabelSige.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(buttonExampleProjects, 1, 5);
            tableLayoutPanel1.Controls.Add(buttonSiGeTemplates, 1, 4);
            tableLayoutPanel1.Controls.Add(buttonKostengruppen, 1, 3);
            tableLayoutPanel1.Controls.Add(buttonLbHb, 1, 2);
            tableLayoutPanel1.Controls.Add(buttonLbHt, 1, 1);
            tableLayoutPanel1.Controls.Add(LabelInstallTemplates, 0, 0);
            tableLayoutPanel1.Controls.Add(LabelInstallSampleProjects, 0, 5);
            tableLayoutPanel1.Controls.Add(LabelKostengruppen, 0, 3);
            tableLayoutPanel1.Controls.Add(LabelSige, 0, 4);
            tableLayoutPanel1.Controls.Add(LabelInstallLbHt, 0, 1);
            tableLayoutPanel1.Controls.Add(LabelInstallLbHb, 0, 2);
            tableLayoutPanel1.Controls.Add(buttonTemplatesDeckblattSchlusstext, 1, 0);
            tableLayoutPanel1.Controls.Add(buttonClose, 1, 8);
            tableLayoutPanel1.Controls.Add(statusStrip1, 0, 8);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 9;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(464, 228);
            tableLayoutPanel1.TabIndex = 25;
            //
            // buttonExampleProjects
            //
            buttonExampleProjects.Anchor = AnchorStyles.None;
            buttonExampleProjects.Location = new System.Drawing.Point(361, 153);
            buttonExampleProjects.Name = "buttonExampleProjects";
            buttonExampleProjects.TabIndex = 30;
            buttonExampleProjects.Text = "Kopieren";
            buttonExampleProjects.UseVisualStyleBackColor = true;
            buttonExampleProjects.Click += buttonExampleProjects_Click;
            //
            // buttonSiGeTemplates
            //
            buttonSiGeTemplates.Anchor = AnchorStyles.None;
            buttonSiGeTemplates.Location = new System.Drawing.Point(361, 123);
            buttonSiGeTemplates.Name = "buttonSiGeTemplates";
            buttonSiGeTemplates.TabIndex = 29;
            buttonSiGeTemplates.Text = "Kopieren";
            buttonSiGeTemplates.UseVisualStyleBackColor = true;
            buttonSiGeTemplates.Click += buttonSiGeTemplates_Click;
            //
            // buttonKostengruppen
            //
            buttonKostengruppen.Anchor = AnchorStyles.None;
            buttonKostengruppen.Location = new System.Drawing.Point(361, 93);
            buttonKostengruppen.Name = "buttonKostengruppen";
            buttonKostengruppen.TabIndex = 28;
            buttonKostengruppen.Text = "Kopieren";
            buttonKostengruppen.UseVisualStyleBackColor = true;
            buttonKostengruppen.Click += buttonKostengruppen_Click;
            //
            // buttonLbHb
            //
            buttonLbHb.Anchor = AnchorStyles.None;
            buttonLbHb.Location = new System.Drawing.Point(361, 63);
            buttonLbHb.Name = "buttonLbHb";
            buttonLbHb.TabIndex = 27;
            buttonLbHb.Text = "Einlesen";
            buttonLbHb.UseVisualStyleBackColor = true;
            buttonLbHb.Click += buttonLbHb_Click;
            //
            // buttonLbHt
            //
            buttonLbHt.Anchor = AnchorStyles.None;
            buttonLbHt.Location = new System.Drawing.Point(361, 33);
            buttonLbHt.Name = "buttonLbHt";
            buttonLbHt.TabIndex = 26;
            buttonLbHt.Text = "Einlesen";
            buttonLbHt.UseVisualStyleBackColor = true;
            buttonLbHt.Click += buttonLbHt_Click;
            //
            // buttonTemplatesDeckblattSchlusstext
            //
            buttonTemplatesDeckblattSchlusstext.Anchor = AnchorStyles.None;
            buttonTemplatesDeckblattSchlusstext.Location = new System.Drawing.Point(361, 3);
            buttonTemplatesDeckblattSchlusstext.Name = "buttonTemplatesDeckblattSchlusstext";
            buttonTemplatesDeckblattSchlusstext.TabIndex = 25;
            buttonTemplatesDeckblattSchlusstext.Text = "Kopieren";
            buttonTemplatesDeckblattSchlusstext.UseVisualStyleBackColor = true;
            buttonTemplatesDeckblattSchlusstext.Click += buttonTemplatesDeckblattSchlusstext_Click;
            //
            // buttonClose
            //
            buttonClose.Anchor = AnchorStyles.None;
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Location = new System.Drawing.Point(363, 201);
            buttonClose.Name = "buttonClose";
            buttonClose.TabIndex = 31;
            buttonClose.Text = "Schließen";
            buttonClose.UseVisualStyleBackColor = true;
            //
            // statusStrip1
            //
            statusStrip1.Items.AddRange(new ToolStripItem[] { statusLabel });
            statusStrip1.Location = new System.Drawing.Point(0, 206);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(1, 0, 16, 0);
            statusStrip1.Size = new System.Drawing.Size(358, 22);
            statusStrip1.TabIndex = 33;
            statusStrip1.Text = "statusStrip";
            //
            // statusLabel
            //
            statusLabel.ClearTimeMs = 3500;
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new System.Drawing.Size(0, 17);
            //
            // FormExtrasInstall
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new System.Drawing.Size(464, 228);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormExtrasInstall";
            Text = "Extras installieren";
            Load += FormExtrasInstall_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
        }

        private Label LabelInstallTemplates;
        private Label LabelInstallLbHb;
        private Label LabelInstallLbHt;
        private Label LabelKostengruppen;
        private Label LabelInstallSampleProjects;
        private Label LabelSige;
        private TableLayoutPanel tableLayoutPanel1;
        private AvaButton buttonExampleProjects;
        private AvaButton buttonSiGeTemplates;
        private AvaButton buttonKostengruppen;
        private AvaButton buttonLbHb;
        private AvaButton buttonLbHt;
        private AvaButton buttonTemplatesDeckblattSchlusstext;
        private AvaButton buttonClose;
        private StatusStrip statusStrip1;
        private AvaStatusLabel statusLabel;

        /// <summary>
        /// Modes are compared with ==, so Einzelprogramm, which has SiGe's value, follows every
        /// SiGe branch.
        /// </summary>
        public enum FormMode
        {
            Main,
            SiGe,
            /// <summary>The single program (Baukoordination): the same rows as SiGe.</summary>
            Einzelprogramm = SiGe
        }

        private AvaError _ae;
        private readonly LogicExtras _logicExtras;
        /// <summary>
        /// Non-null only between Show and Close inside StartOperation; it serves as the busy flag.
        /// </summary>
        private LengthyOperation _lengthyOperation;
        private readonly FormMode _mode;
    }
}
